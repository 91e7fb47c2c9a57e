/*
 * Declares the event handler signatures for battery changes and status display, colour changes and
 * unit changes. Most follow the sender/EventArgs pattern, but ColorChangedEventHandler passes the
 * changed object and its new colour directly.
 */
using System;

namespace F6InterComm
{
    public delegate void BatteryChangedEventHandler(Object sender, EventArgs e);

    public delegate void BatteryOffEventHandler(Object sender, EventArgs e);

    public delegate void BatteryOnEventHandler(Object sender, BatteryOnEventArgs e);

    public delegate void ColorChangedEventHandler(IColorizable oSource, System.Drawing.Color oNewColor);

    public delegate void DisplayBatteryStatusEventHandler(Object sender, DisplayBatteryStatusEventArgs e);

    public delegate void UnitsChangedEventHandler(Object sender, UnitsChangedEventArgs e);
}
