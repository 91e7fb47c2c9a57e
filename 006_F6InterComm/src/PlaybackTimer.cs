/*
 * Adds a start sample number, defaulting to 1 and left out of XML, to the base timer.
 */
using System.Xml.Serialization;

namespace F6InterComm
{
	public class PlaybackTimer : TimerBase
	{		
		private int m_iStartSample = 1;

		[XmlIgnore]
		public int StartSample
		{
			get {return m_iStartSample;}
			set {m_iStartSample = value;}
		}
	}
}
