using System;

namespace F6InterComm
{
    /// <summary>
    /// Arguments of the delegates in ZeusDelegates.cs that carry no data.
    /// </summary>
    public class BatteryOnEventArgs : EventArgs
    {
    }

    public class DisplayBatteryStatusEventArgs : EventArgs
    {
    }

    public class UnitsChangedEventArgs : EventArgs
    {
    }
}
