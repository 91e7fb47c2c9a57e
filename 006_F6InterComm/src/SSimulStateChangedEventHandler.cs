namespace F6InterComm
{
    // Defines a delegate for the SSimul State Changed Event Handler
    public delegate void SSimulStateChangedEventHandler(object sender, SSimulStateChangedEventArgs e);
}
