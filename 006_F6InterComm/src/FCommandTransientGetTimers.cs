using System;

namespace F6InterComm
{
	/// <summary>
	/// Returns all timers found in the transient analog data.
	/// </summary>
    public class FCommandTransientGetTimers : FCommand
    {
        // F6xTransientprotocolResponse -> F6xprotocolResponseSize = 4
        private readonly int F6xprotocolResponseSize = 4;
        // F6xTimerResultCommandPart ->  F6xTimerResultSize = 14;
        private readonly int F6xTimerResultSize = 14;

        private TimerResultCollection1 _TimerResults;
        public Int32 NumberOfTimers
        {
            get { return _TimerResults.Count; }
        }
        public TimerResultCollection1 TimerResults
        {
            get { return _TimerResults; }
        }

        public F6xTimerResult GetTimerResult(Int32 index)
        {
            return _TimerResults[index];
        }


		/// <summary>
		/// Constructor
		/// </summary>
		public FCommandTransientGetTimers() : base()
        {
            m_eCommand = F6xCommandNumber.F6xTransientGetTimers;
            _TimerResults = new TimerResultCollection1();
        }

		protected override byte[] BuildCommand()
		{
            F6xTransientGetTimersCommand command;
			
			command.Command = (byte)m_eCommand;
						
			return CreateCommandPart(command);
		}

        /// <summary>
        /// Timer records start right after the header, e.g. timer 2 is read from offsets 4 + 14*2 =
        /// 32 to 45.
        /// </summary>
        protected override void ParseResponse(byte[] responseData)
        {
            // try to parse the basic response
            F6xTransientprotocolResponse basicResponse =
                (F6xTransientprotocolResponse)CreateCommandResponse(responseData, typeof(F6xTransientprotocolResponse));

            // Check if there are no errors
            m_iError = basicResponse.Error;

            // try to parse the additional response
            Int16 numOfTimers = basicResponse.NumberOfTimers;
            // Cleared first so a repeated call does not add to the results of an earlier one.
            _TimerResults.Clear();

            // Array.Copy throws if responseData holds fewer bytes than 4 + 14 × numOfTimers; a
            // negative count gives no results.
            if (numOfTimers != 0)
            {
                // One buffer is reused for every record, which works because each record is
                // extracted into a new structure.
                byte[] resultByteArray = new byte[F6xTimerResultSize];

                for (int i = 0; i < numOfTimers; i++)
                {
                    // fill the ResultByteArray for the current timer with the data in rawResponseData
                    Array.Copy(responseData,
                        F6xprotocolResponseSize + F6xTimerResultSize * i,
                        resultByteArray, 0, F6xTimerResultSize);
                    // create a TimerResult and fill it from the ResultByteArray    
                    F6xTimerResult timerResult = new F6xTimerResult();
                    F6xTimerResultCommandPart resultStructure = new F6xTimerResultCommandPart();
                    resultStructure = (F6xTimerResultCommandPart)
                        (RawDataManagement.ExtractStructure(resultByteArray, resultStructure.GetType()));
                    timerResult.SenseSource = RawDataManagement.ByteArrayToString(resultStructure.SenseSource);
                    timerResult.TimerValue = resultStructure.TimerValue;
                    timerResult.TimerState = (F6xTimerResult.FTimerState)resultStructure.TimerState;
                    TimerResults.Add(timerResult);
                }
            }
        }
    }
}
