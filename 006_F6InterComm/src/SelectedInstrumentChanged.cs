/*
 * Delegate type whose handlers receive a connection flag and an EF6xHardwareOptions value.
 */
namespace F6InterComm
{
    public delegate void SelectedInstrumentChangedEventHandler(bool bIsConnected,
                                        EF6xHardwareOptions eOptions);
}
