namespace F6InterComm
{
    // Defines a delegate for the Instrument State Changed Event Handler
    public delegate void InstrumentStateChangedEventHandler(object sender, InstrumentStateChangedEventArgs e);
}
