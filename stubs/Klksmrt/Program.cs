// Stand-in for the maker's Klksmrt.exe, the GOOSE and IEC 61850 server simulator the main program
// starts ("s"/"sc" with a GOOSE simulation folder or file, "smv"/"smvsim", "sl Simulation"): it
// shows what it was started with (SimulatorWindow) and publishes nothing.
using System;

namespace StandIn
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SimulatorWindow.Run("Klksmrt (stand-in)", args);
        }
    }
}
