// Business Class: ComtradeChannelBase
// Date Created:      3/3/2005

using System.Xml.Serialization;
using System.Drawing;

namespace F6InterComm
{
    /// <summary>
    /// Description: Encapsulates the operation of ChannelBase for comtrade source tests.
    /// Date Created: 3/3/2005
    /// </summary>
    public abstract class ComtradeChannelBase : ChannelBase
    {
        int _Number;
		bool m_bInUse;

        /// <summary>
        /// Gets the channel number.
        /// </summary>
        /// <value>The number.</value>
        [XmlAttribute]
        public int ChannelNumber
        {
            get { return _Number; }
            set { _Number = value; }
        }

        /// <summary>
        /// Defaults to an empty string, so string comparisons here never see null.
        /// </summary>
        private string _Name = string.Empty;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute]
        public string ChannelName
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _PhaseName = string.Empty;
        /// <summary>
        /// Gets or sets the name of the phase.
        /// </summary>
        /// <value>The name of the phase.</value>
        [XmlAttribute]
        public string ChannelPhase
        {
            get { return _PhaseName; }
            set { _PhaseName = value; }
        }

		private string _CircuitComponent = string.Empty;
		/// <summary>
		/// Gets or sets the circuit component.
		/// </summary>
		/// <value>The circuit component.</value>
		[XmlAttribute]
		public string CircuitComponent
		{
			get { return _CircuitComponent; }
			set { _CircuitComponent = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ComtradeChannelBase"/> is in use.
		/// </summary>
		/// <value><c>true</c> if in use; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool InUse
		{
			get { return m_bInUse; }
			set { m_bInUse = value; }
		}

		/// <summary>
        /// sets the default color for analog tests as follows:
        /// V/I Phase A = red
        /// V/I Phase B = Yellow
        /// V/I Phase C = Blue
        /// </summary>
        /// <param name="eNaming">The phase naming scheme</param>
        public void SetDefaultSourceColor(EPhaseNaming eNaming)
        {
            //for analog test use the following as default color for sources
            if (this._PhaseName == "A") //phase A
            {
                this.DefaultColor = Color.Red;
            }
            else if (this._PhaseName == "B") //Phase B
            {
                this.DefaultColor = Color.Yellow;
            }
            else //Phase C
            {
                this.DefaultColor = Color.Blue;
            }
        }
    }
}
