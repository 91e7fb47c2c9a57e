using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// A Recording Model is essentially a global data set containing
	/// to convert hardware based F6x Recordings to F6xFs data.
	/// </summary>
	public class RecordingModel : BusinessBase
	{
        /// <summary>
        /// Defaults to an immediate trigger so Trigger and TriggerDescription are never null on a
        /// new model.
        /// </summary>
        private RecordingTrigger m_oTrigger = new RecordingTriggerImmediate();
		private bool m_bRecordingEnabled;
		private bool m_bHasResults;
		/// <summary>
		/// Pretrigger and Duration are both in microseconds, the same unit as
		/// MicroSecondsPerSample.
		/// </summary>
		private long m_lPretrigger; // microseconds
		private long m_lDuration; // microseconds
		private ESampling m_eSampling;

		/// <summary>Recordings status flag. </summary>
		[XmlAttribute("has-results")]
		public bool HasResults
		{
			get { return m_bHasResults; }
			set { m_bHasResults = value; }
		}

		/// <summary>Recording On/Off flag. </summary>
		[XmlAttribute("recording-enabled")]
		public bool RecordingEnabled
		{
			get { return m_bRecordingEnabled; }
			set { m_bRecordingEnabled = value; }
		}

		/// <summary>Pretrigger portion of the recording in Microseconds </summary>
		[XmlAttribute("pre-trigger-microsseconds")]
		public long Pretrigger
		{
			get { return m_lPretrigger; }
			set { m_lPretrigger = value; }
		}

		/// <summary>Total duration of the recording in Microseconds </summary>
		[XmlAttribute("duration-microseconds")]
		public long Duration
		{
			get { return m_lDuration; }
			set { m_lDuration = value; }
		}

		/// <summary>Recording sampling rate. </summary>
		[XmlAttribute("sample-rate")]
		public ESampling Sampling
		{
			get { return m_eSampling; }
			set { m_eSampling = value; }
		}

		/// <summary>
		/// Each concrete trigger type gets its own element so XML serialization can restore the
		/// subtype.
		/// </summary>
		[XmlElement(typeof(RecordingTriggerState))]
		[XmlElement(typeof(RecordingTriggerAnalog))]
		[XmlElement(typeof(RecordingTriggerDigital))]
		[XmlElement(typeof(RecordingTriggerSource))]
		[XmlElement(typeof(RecordingTriggerImmediate))]
		public RecordingTrigger Trigger
		{ 
		    get { return m_oTrigger; }
		    set { m_oTrigger = value; }
		}

		/// <summary>
		/// This is not intended to be called by the end user.
		/// This should be called by the Parent Object,
		/// since it merely references its Parent.
		/// </summary>
		[XmlIgnore]
		public TestBase ParentTest
		{
			get { return (TestBase) _Parent; }
            set { _Parent = value; }
		}

		/// <summary>
		/// Returns the sample rate in microseconds per sample.
		/// </summary>
		/// <value>The sample rate in microseconds per sample.</value>
		public int MicroSecondsPerSample
		{
			get
			{
				// Sampling values other than the three listed give 0.
				int ans = 0;
				switch (this.Sampling)
				{
					case ESampling.K10 : ans = 100; break;
					case ESampling.K5 : ans = 200; break;
					case ESampling.K2 : ans = 500; break;
				}
				return ans;
			}
		}
		/// <summary>
		/// Returns the sample count calculated by:
		/// Math.Ceiling(Duration / MicroSecondsPerSample);
		/// </summary>
		public int SampleCount
		{
			get
			{
				// Rounds up, so 1050 us at K10 (100 us per sample) gives 11 samples; with 0 us per
				// sample the double division gives infinity and the int cast does not give a
				// usable count.
				return (int) Math.Ceiling(
					(double) this.m_lDuration 
					/ (double) this.MicroSecondsPerSample);
			}
		}
        /// <summary>
        /// Returns a string descripbing the nature of the recording trigger.
        /// </summary>
        public String TriggerDescription
        {
            get
            {
                switch (Trigger.RecordingTriggerType)
                {
                    case ERecordingTrigger.Immediate:
                        return "Recording Type";
                    case ERecordingTrigger.Analog:
                    // Analog and digital triggers share the wired-input base type, so one cast
                    // serves both.
                    case ERecordingTrigger.Digital:
                        return ((RecordingTriggerWiredInput)Trigger).WiredInput.Description;
                    case ERecordingTrigger.Source:
                        return ((RecordingTriggerSource)Trigger).Source.Description;
                    case ERecordingTrigger.State:
                        return ((RecordingTriggerState)Trigger).State.Description;
                }
                // Trigger types not listed here give null.
                return null;
            }
        }

        /// <summary>
        /// Returns an array containing (by reference) the Children of this test.  Note that this array does
        /// not include the parent of this object.  The Children are the objects of *this* object, and not other.
        /// For the Recording model, a Trigger must be initialized to something.
        /// 
        /// Further, the local variable is the type of the other model classes, i.e.
        /// RecordingTrigger instead of RecordingTriggerNone or RecordingTriggerSource; thus,
        /// The compiler cannot cast one to the other even if they are the same type, so the assignment
        /// by reference must be performed manually.
        /// </summary>
        public override object[] Children
        {
            get
            {
                // The trigger is added as a child by reference so the parent walk reaches it.
                return base.AddChildren(base.Children, new object[] { m_oTrigger });
            }
        }
	}
}
