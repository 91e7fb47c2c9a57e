namespace F6InterComm
{
    // Defines a delegate for the Online Changed Event Handler
    public delegate void OnlineChangedEventHandler(object sender, OnlineChangedEventArgs e);
}
