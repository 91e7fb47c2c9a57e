using System;

namespace F6InterComm
{
    /// <summary>
    /// Carries whether the instrument is now online.
    /// </summary>
    public class OnlineChangedEventArgs : EventArgs
    {
        public bool OnlineStatus { get; set; }
    }
}
