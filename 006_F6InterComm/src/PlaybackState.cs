/*
 * Represents a test state that plays back a range of recorded samples, with its bounds, loop count
 * and transition mode stored as XML attributes. It also maps its position in the parent test to a
 * position counted among active states only, which it reports as its recording trigger index.
 */
using System;
using System.Xml.Serialization;
using log4net;

namespace F6InterComm
{
	public class PlaybackState : State
	{
		// ********************************************************
		// * PROPERTIES
		// ********************************************************
		[XmlAttribute]
		public int StartSample
		{
			get { return m_ixStartSample; }
			set { m_ixStartSample = value; }
		}

		[XmlAttribute]
		public int EndSample
		{
			get { return m_ixEndSample; }
			set { m_ixEndSample = value; }
		}

		[XmlAttribute]
		public int TransitionLoopCount
		{
			get { return m_icLoopCount; }
			set { m_icLoopCount = value; }
		}

		[XmlAttribute]
		public EPBTransitionMode TransitionMode
		{
			get { return m_eTransitionMode; }
			set { m_eTransitionMode = value; }
		}

		public bool IsActive
		{
			// A state whose EndSample is 0 (the default) or negative counts as inactive and is
			// skipped when active positions are counted.
			get { return EndSample > 0; }
		}

        /// <summary>
        /// Counts the active states before the first state whose Index reaches iIndex. Example:
        /// Index values 0..3, with active flags T,F,T,T and iIndex 3, give 2. The foreach cast
        /// assumes every state in the test is a PlaybackState and throws otherwise.
        /// </summary>
        public static int IndexToActiveIndex(TestBase oTest, int iIndex)
        {
            int index = 0;
            foreach (PlaybackState oState in oTest.States)
            {
                if (oState.IsActive)
                {
                    if (oState.Index >= iIndex) break;
                    index++;
                }
            }
            return index;
        }

        public override int RecordingTriggerIndex
        {
            // The recording trigger uses active-only numbering, so inactive states in front of
            // this one do not shift it.
            get { return IndexToActiveIndex(ParentTest, Index); }
        }
        

		int m_ixStartSample;
		int m_ixEndSample;
		/// <summary>
		/// A new state defaults to a loop count of 1.
		/// </summary>
		int m_icLoopCount = 1;
		EPBTransitionMode m_eTransitionMode;
	}
}
