using System;

namespace F6InterComm
{
    // Defines a delegate for the Operation Complete Event Handler
    public delegate void OperationCompleteEventHandler(object sender, EventArgs e);
}
