/*
 * Test type for recording runs that adds an enable-timers XML attribute and never asks for
 * transient modules for any source.
 */
using System.Xml.Serialization;
using log4net;

namespace F6InterComm
{
	// *********************************************************
	// * 
	// * TEST PLAN FOR RECORDING  
	// *
	// *********************************************************

	/// <summary>
	/// RecordingTest class.  
	/// </summary>
	public class RecordingTest : TestBase
	{
		// **********************************************
		// * METHODS
		// **********************************************

        public override bool RequiresTransient(int ixSource)
        {
            // Because this returns false, GetChannelID upgrades a current source in a recording
            // test only when ForceTransient is set.
            return false;
        }

		[XmlAttribute("enable-timers")]
		public bool EnableTimers
		{
			get { return m_bEnableTimers; }
			set { m_bEnableTimers = value; }
		}
		bool m_bEnableTimers;
	}
}
