/*
 * Requests the instrument's timer list and unpacks the reply into a typed collection. BuildCommand
 * sends only the command byte. ParseResponse reads the error code and the timer count from the
 * reply header, then slices out the fixed-size timer records that follow it. Each record is
 * converted to an F6xTimerResult and stored in _TimerResults, which the count, indexer and
 * collection properties read afterwards.
 */
using System;
using System.Collections;
using F6InterComm;

namespace F6InterComm
{
	public class FCommandGetTimers : F6InterComm.FCommand
	{
		/// <summary>
		/// Number of bytes ahead of the first timer record in the reply; record i starts at this
		/// offset plus i times the record size.
		/// </summary>
		private readonly int F6xGetTimersResponseSize = 4;
		/// <summary>
		/// Length of one packed timer record copied out of the reply.
		/// </summary>
		private readonly int F6xTimerResultSize = 14;

        private TimerResultCollection1 _TimerResults;

        public int NumberOfTimers
        {
            get
            {
                return _TimerResults.Count;
            }
        }
        public TimerResultCollection1 TimerResults
        {
            get
            {
                return _TimerResults;
            }
        }
        public F6xTimerResult GetTimerResult(int index)
        {
            return _TimerResults[index];
        }

		public FCommandGetTimers()
		{
			m_eCommand = F6xCommandNumber.F6xProtestGetTimers;
			_TimerResults = new TimerResultCollection1();
		}

		protected override byte[] BuildCommand()
		{
			F6xProtestGetTimersCommand command;
			command.Command = (byte)m_eCommand;
			return CreateCommandPart(command);
        }

		// Parse Get Timers response
		protected override void ParseResponse(byte[] responseData)
		{
			F6xProtestGetTimersResponse response = (F6xProtestGetTimersResponse)CreateCommandResponse(responseData, typeof(F6xProtestGetTimersResponse));
			m_iError = response.Error;

			short numberOfTimers = response.NumberOfTimers;

			// Results from any earlier response are dropped, so after each parse the collection
			// holds only the timers of the latest reply.
			_TimerResults.Clear();

			if (numberOfTimers != 0)
			{
				// Extract timer results
				byte[] TimerResultBytes = new byte[F6xTimerResultSize];

				// Extract complete number of timers
				for (int i = 0; i < numberOfTimers; ++i)
				{
					// Extract bytes for current timer result
					Array.Copy(responseData, F6xGetTimersResponseSize + (F6xTimerResultSize * i), TimerResultBytes, 0, F6xTimerResultSize);

					// For timer i the slice starts at 4 + 14 * i, so the third timer (i = 2)
					// occupies bytes 32 through 45 of the reply.
					F6xTimerResult currentTimerResult = new F6xTimerResult();						// F6x specific timer
					F6xTimerResultCommandPart extractedTimerResult = new F6xTimerResultCommandPart();
					extractedTimerResult = (F6xTimerResultCommandPart)RawDataManagement.ExtractStructure(TimerResultBytes, extractedTimerResult.GetType());

					currentTimerResult.SenseSource = RawDataManagement.ByteArrayToString(extractedTimerResult.SenseSource);
					currentTimerResult.TimerValue = extractedTimerResult.TimerValue;
					// The raw state value is cast to the FTimerState member with the same numeric
					// value.
					currentTimerResult.TimerState = (F6xTimerResult.FTimerState)extractedTimerResult.TimerState;

					_TimerResults.Add(currentTimerResult);
				}
            }
		}
	}
    /// <summary>
    /// Typed list of F6xTimerResult over CollectionBase; the indexer casts stored objects back to
    /// F6xTimerResult, and Add returns the position of the new item.
    /// </summary>
    [Serializable()]
    public class TimerResultCollection1 : System.Collections.CollectionBase
    {
        public F6xTimerResult this[int index]
        {
            get
            {
                return (F6xTimerResult)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(F6xTimerResult newTimerResult)
        {
            return List.Add(newTimerResult);
        }

        public void Insert(int index, F6xTimerResult newTimerResult)
        {
            List.Insert(index, newTimerResult);
        }

        public void Remove(F6xTimerResult timerResult)
        {
            List.Remove(timerResult);

        }

        public bool Contains(F6xTimerResult testTimerResult)
        {

            return List.Contains(testTimerResult);
        }
    }
}
