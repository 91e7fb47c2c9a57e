using System.Xml;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// Description: Encapsulates values (amplitude, phase, etc.) that are applicable to source.
	/// Date Created: 10/17/2005
	/// </summary>
	public class SourceStateValues : BusinessBase
	{
		/// <summary>
		/// Each value defaults to zero until set or read from XML.
		/// </summary>
		double m_dfAmplitude = 0.0;
		double m_dfPhase = 0.0;
		double m_dfFrequency = 0.0;
		int m_iHarmonic = 0;

		/// <summary>
		/// Gets or sets the amplitude.
		/// </summary>
		/// <value>The amplitude.</value>
		[XmlAttribute]
		public double Amplitude
		{
			get { return m_dfAmplitude; }
			set { m_dfAmplitude = value; }
		}
		/// <summary>
		/// Gets or sets the Phase.
		/// </summary>
		/// <value>The Phase.</value>
		[XmlAttribute]
		public double Phase
		{
			get { return m_dfPhase; }
			set { m_dfPhase = value; }
		}
		/// <summary>
		/// Gets or sets the Frequency.
		/// </summary>
		/// <value>The Frequency.</value>
		[XmlAttribute]
		public double Frequency
		{
			get { return m_dfFrequency; }
			set { m_dfFrequency = value; }
		}
		/// <summary>
		/// Gets or sets the Harmonic.
		/// </summary>
		/// <value>The Harmonic.</value>
		[XmlAttribute]
		public int Harmonic
		{
			get { return m_iHarmonic; }
			set { m_iHarmonic = value; }
		}

		#region Parent Accessors	
	
		/// <summary>
		/// Gets or sets the Parent.
		/// </summary>
		/// <value>The Parent.</value>
		[XmlIgnore]
		public StateSimulationState ParentState
		{
			// The cast throws if the stored parent is not a StateSimulationState.
			get { return (StateSimulationState)this._Parent; }
			set { this._Parent = value; }
		}

		#endregion
	}
}
