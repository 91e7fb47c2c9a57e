// **Filename: * F6xTimerResult.cs
// **Description: * TimerResult for AIM
// ********** Revision History ************
// * Initial creation: * 04/06/2005
// ***********************************************************

using System;

namespace F6InterComm
{
	/// <summary>
	/// The F6xTimerResult class provides encapsulation for timer result data.
	/// </summary>
	[Serializable]
	public class F6xTimerResult
	{
		/// <summary>
		/// enums type to store Timer state (reset, Running, stopped)
		/// </summary>
		public enum FTimerState
		{
			/// <summary>
			/// Reset is 0, so a new F6xTimerResult starts in TimerReset. The later members count on
			/// from 1 and 2.
			/// </summary>
			TimerReset = 0,
			TimerRunning,
			TimerStopped
		};

		/// <summary>
		/// class default constructor
		/// </summary>
		public F6xTimerResult()
		{
		}

		private string _SenseSource;
		/// <summary>
		/// A 64-bit value, so long timer readings do not overflow.
		/// </summary>
		private long _TimerValue;
		private F6xTimerResult.FTimerState _TimerState;

        /// <summary>
        /// Gets or sets the SenseSource
        /// </summary>
		public string SenseSource
		{
			get { return _SenseSource; }
			set { _SenseSource = value; }
		}

        /// <summary>
        /// Gets or sets the TimerValue
        /// </summary>
		public long TimerValue
		{
			get { return _TimerValue; }
			set { _TimerValue = value; }
		}

        /// <summary>
        /// Gets or sets the TimerState
        /// </summary>
		public F6xTimerResult.FTimerState TimerState
		{
			get { return _TimerState; }
			set { _TimerState = value; }
		}

	}
}
