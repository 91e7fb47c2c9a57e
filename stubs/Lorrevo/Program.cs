// Stand-in for the maker's Lorrevo.exe, the SV (IEC 61850-9-2) simulator the main program starts
// ("smvsim"/"smvsimc" with an SCL file and the line frequency, "sl Simulation"): it shows what it
// was started with (SimulatorWindow) and publishes nothing.
using System;

namespace StandIn
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SimulatorWindow.Run("Lorrevo (stand-in)", args);
        }
    }
}
