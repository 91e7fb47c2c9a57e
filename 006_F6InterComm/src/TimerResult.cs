// Business Class: TimerResult
// Date Created:      4/4/2005

using System;


namespace F6InterComm
{
    /// <summary>
    /// Business Class TimerResult provides encapsulation for 
    /// the TimerResult element type.
    /// </summary>
    /// <history>
    /// </history>
    /// <remarks>
    /// Class: TimerResult 
    /// ChildClasses   : 
    /// MasterClass    : 
    /// Garbage Collect: GC Clean
    /// </remarks>
    public class TimerResult : BusinessBase
    {
        #region Private Members

        long m_lActualValue = 0;
        long m_lError = 0;
        /// <summary>
        /// A new result starts as Undefined until a test writes an outcome.
        /// </summary>
        EResult m_eResult = EResult.Undefined;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the actual time.
        /// </summary>
        /// <value>The actual value.</value>
        [System.Xml.Serialization.XmlAttribute]
        public long ActualValue
        {
            get { return m_lActualValue; }
            set { m_lActualValue = value; }
        }
        
		/// <summary>
		/// Local and UTC timestamps are stored as text, so their format is whatever the writer
		/// used. Both default to an empty string, never null.
		/// </summary>
		private string m_sActualValueLocalTime = String.Empty;
		/// <summary>
		/// Gets or sets the actual value local time.
		/// </summary>
		/// <value>The actual value local time.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public string ActualValueLocalTime
		{
			get { return m_sActualValueLocalTime; }
			set { m_sActualValueLocalTime = value; }
		}

		private string m_sActualValueUTCTime = String.Empty;
		/// <summary>
		/// Gets or sets the actual value UTC time.
		/// </summary>
		/// <value>The actual value UTC time.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public string ActualValueUTCTime
		{
			get { return m_sActualValueUTCTime; }
			set { m_sActualValueUTCTime = value; }
		}

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        [System.Xml.Serialization.XmlAttribute]
        public long Error
        {
            // This is the timer's own measured error, separate from the command error codes.
            get { return m_lError; }
            set { m_lError = value; }
        }
        /// <summary>
        /// Stores the actual result value
        /// </summary>
        /// <value>The result.</value>
        [System.Xml.Serialization.XmlAttribute]
        public EResult ResultType
        {
            get { return m_eResult; }
            set { m_eResult = value; }
        }
        #endregion

        #region Parent Accessors
	
        /// <summary>
        /// Gets the parent timer object
        /// </summary>
        /// <value>The parent test timer.</value>
        [System.Xml.Serialization.XmlIgnore]
        public TimerBase Timer
        {
            get { return (TimerBase)this._Parent; }
            set { this._Parent = value; }
        }

		#endregion
    }
}
