using System;

namespace F6InterComm
{
    /// <summary>
    /// Carries the new state of the instrument link.
    /// </summary>
    public class InstrumentStateChangedEventArgs : EventArgs
    {
        public FInstrument.InstrumentState NewInstrumentState { get; set; }
    }
}
