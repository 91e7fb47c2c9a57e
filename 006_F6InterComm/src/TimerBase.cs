using System;
using System.Xml.Serialization;
using log4net;
using System.Collections.Generic;

namespace F6InterComm
{
	/// <summary>
	///		TimerBase is the base class for all timers.  Test results are compared to the 
	///		expected result to determine pass or fail status.
	/// </summary>
    public class TimerBase : LabelledBusinessBase
    {
        #region Constructor Region
        public TimerBase()
            : base()
        {
        }
        #endregion
        #region ExpectedTime Property
        
        /// <summary>
		///		ExpectedTime is the estimated time for an event to occur.  
		///		It is given in resolution of seconds.
		/// </summary>
		[XmlAttribute]
		public long ExpectedTime
		{
			get { return m_lExpectedTime; }
			set { m_lExpectedTime = value; }
		}
		private long m_lExpectedTime = 0;

        #endregion
        #region Tolerance property
		
        /// <summary>
		///		Tolerance is how much actual time can diverge from the expected time
		///		and still be considered a pass.
		/// </summary>
		[XmlElement("percent-tolerance", typeof(TolerancePercent)),
		XmlElement("absolute-tolerance", typeof(ToleranceAbsolute))]
		public Tolerance Tolerance 
		{
			get { return m_oTolerance; }
			set { m_oTolerance = value; }
		}
		private Tolerance		m_oTolerance = null;
        #endregion
        #region Trigger Property

        /// <summary>
		///		Trigger is the wired input which will cause timer to start.
		/// </summary>
		[XmlIgnore]
		public WiredInput Trigger
		{
			get 
			{ 
                return m_oTrigger; }
			set 
			{
				m_oTrigger = value;
				m_oTriggerId = ( value == null ) ? System.Guid.Empty : value.Id;
			}
		}

		private WiredInput		m_oTrigger = null;

        #endregion
        #region TriggerId Property

        /// <summary>
		///		TriggerId is the Guid of the trigger.
		/// </summary>
		[XmlAttribute]
		public System.Guid TriggerId
		{
			get { return m_oTriggerId; }
			set { m_oTriggerId = value; }
		}
        private System.Guid m_oTriggerId = System.Guid.Empty;
        #endregion
        #region IsPulse Property

        /// <summary>
		///		IsPulse is true when the trigger type is a pulse.
		/// </summary>
		public bool IsPulse
		{
			// Pulse events are the two three-step sequences that return to their starting state.
			get { return 
				( m_eEvent == ETriggerEvent.OffOpen_OnClose_OffOpen ) ||
				( m_eEvent == ETriggerEvent.OnClose_OffOpen_OnClose ); }
		}
        #endregion
        #region Event Property
        		
        /// <summary>
		///		Event is the event that should trigger the timer.
		/// </summary>
		[XmlAttribute]
		public ETriggerEvent Event
		{
			get { return m_eEvent; }
			set { m_eEvent = value; }
		}

        #endregion
        #region Results property
		
        /// <summary>
		///		Results is the list of recorded timer results.
		/// </summary>
		[XmlIgnore]
		public TimerResultCollection Results 
		{
			get { return m_cResult; }
			set 
			{
				// The existing collection object is kept and refilled, so outside references to
				// Results stay valid; passing Results itself clears it before copying, which
				// leaves it empty.
				m_cResult.Clear();
				m_cResult.AddRange(value);
			}
		}
		private TimerResultCollection m_cResult = new TimerResultCollection();
        #endregion
        #region Result Property

        /// <summary>
		///		Result is the last timer result record.
		/// </summary>
		[XmlIgnore]
        public TimerResult Result
        {
            get
            {
                if (m_cResult.Count > 0)
                    return m_cResult[m_cResult.Count - 1];
                else
                    return null;
            }
        }

        #endregion
        #region ParentTest property 	
        
        /// <summary>
		///		ParentTest is the containing test.
		/// </summary>
		[XmlIgnore]
		public TestBase ParentTest
		{
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}
        #endregion

        private ETriggerEvent	m_eEvent = ETriggerEvent.OffOpen_OnClose;

        private void AddResult(TimerResult oResult)
		{
			m_cResult.Add (oResult);
			oResult.Timer = this;
		}

		/// <summary>
		///		EvaluateTimerResult evaluates the most recent timer result
		///		in the Results collection.
		/// </summary>
		public void EvaluateTimerResult()
		{
			// Only the most recent result is evaluated; earlier entries keep their stored verdict.
			if (Result == null)
				return;
			// Operation and NoOperation are final outcomes and are not re-judged against the
			// tolerance.
			if ((Result.ResultType == EResult.Operation) || (Result.ResultType == EResult.NoOperation))
				return;
			Result.ResultType = EResult.Fail;

			double dPlusTolerance = 0.0;
			double dMinusTolerance = 0.0;
			// Tolerance must be set. If it is null this throws; if the type is neither case, both
			// bounds stay at zero.
			switch (Tolerance.ToleranceType)
			{
				case ETolerance.Absolute:
					ToleranceAbsolute oToleranceAbsolute = Tolerance as ToleranceAbsolute;
					dPlusTolerance = ExpectedTime + oToleranceAbsolute.PlusTolerance;
					dMinusTolerance = ExpectedTime - oToleranceAbsolute.MinusTolerance;
					break;

				case ETolerance.Percent:
					TolerancePercent oTolerancePercent = Tolerance as TolerancePercent;
					// For example, ExpectedTime 100 with +10%/-5% gives a window from 95 to 110.
					dPlusTolerance = ExpectedTime * (1 + (oTolerancePercent.PlusTolerance / 100.0));
					dMinusTolerance = ExpectedTime * (1 - (oTolerancePercent.MinusTolerance / 100.0));
					break;
			}
			// The small margin keeps values exactly on a bound from failing through floating-point
			// error.
			dPlusTolerance +=  .00005;				// Rounding
			dMinusTolerance -= .00005;

            // The lower bound is clamped at zero, since a negative time cannot occur.
            if (dMinusTolerance < 0.0)
            {
                dMinusTolerance = 0.0;
            }

			if ((Result.ActualValue <= dPlusTolerance) && 
				(Result.ActualValue >= dMinusTolerance))
				Result.ResultType = EResult.Pass;
            
            
			// The signed error is stored on pass and on fail; a positive value means the event
			// came later than expected.
			Result.Error = ( Result.ActualValue - ExpectedTime );
		}
		/// <summary>
		///		PostProcessDeserialization sets trigger to the wired input identified by TriggerId
		/// </summary>
		/// <param name="oRoot"></param>
		/// <param name="oParent"></param>
		public override void PostProcessDeserialization (BusinessBase oRoot, BusinessBase oParent)
		{
			base.PostProcessDeserialization (oRoot, oParent);
            
			TestBase oTest = (TestBase)oParent;
			// If no wired input has the stored ID, Trigger becomes null and TriggerId resets to
			// Guid.Empty.
			Trigger = oTest.FindWiredInput(TriggerId);
		}
	}
}
