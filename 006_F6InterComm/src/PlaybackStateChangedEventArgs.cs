using System;

namespace F6InterComm
{
	/// <summary>
	/// Carries the signal and sample a playback download has reached.
	/// </summary>
	public class PlaybackStateChangedEventArgs : EventArgs
	{
		public int CurrentSignal { get; set; }
		public int CurrentSample { get; set; }
	}
}
