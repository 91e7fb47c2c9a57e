using System;

namespace F6InterComm
{
	/// <summary>
	/// Carries the recording state and the number of samples recorded so far.
	/// </summary>
	public class RecordingStateChangedEventArgs : EventArgs
	{
		public FInstrument.RecordingState NewRecordingState { get; set; }
		public int SamplesRecorded { get; set; }
	}
}
