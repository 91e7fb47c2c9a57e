/*
 * Declares a P/Invoke binding to the NvAPI_Initialize export of nvapi.dll, which returns an int
 * status.
 */
using System.Runtime.InteropServices;


namespace Obsaro.Class.SV_Helper
{
    internal class OptimusEnabler
    {
        [DllImport("nvapi.dll", EntryPoint = "NvAPI_Initialize")]
        public static extern int NvAPI_Initialize();
    }
}
