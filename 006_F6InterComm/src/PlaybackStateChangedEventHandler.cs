namespace F6InterComm
{
	/// <summary>
	/// Event handler delegate for the playback state changed event.
	/// </summary>
	public delegate void PlaybackStateChangedEventHandler(object sender, PlaybackStateChangedEventArgs e);
}
