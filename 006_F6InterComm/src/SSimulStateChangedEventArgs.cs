using System;

namespace F6InterComm
{
    /// <summary>
    /// Carries the state number a state simulation has reached.
    /// </summary>
    public class SSimulStateChangedEventArgs : EventArgs
    {
        public int SSimulCurrentState { get; set; }
    }
}
