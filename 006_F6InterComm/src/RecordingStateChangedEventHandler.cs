namespace F6InterComm
{
	/// <summary>
	/// Event handler delegate for the recording state changed event.
	/// </summary>
	public delegate void RecordingStateChangedEventHandler(object sender, RecordingStateChangedEventArgs e);
}
