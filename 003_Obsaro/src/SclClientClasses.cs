/*
 * Calls the EnablePTP or DisablePTP export of Server.dll in the application's startup folder.
 * NapaHelper declares both as static P/Invoke entry points. NapatechHelper instead loads the DLL
 * on first use, resolves the export by name with GetProcAddress and calls it through a delegate
 * from Marshal.GetDelegateForFunctionPointer.
 */
using System;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Obsaro;



namespace Obsaro
{
    [Serializable]
    public class NapaHelper
    {
        [DllImport("Server.dll")]
        public static extern IntPtr EnablePTP(string lpLibFileName);

        [DllImport("Server.dll")]
        public static extern IntPtr DisablePTP(string lpLibFileName);
    }

    [Serializable]
    public class NapatechHelper
    {

        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        /// <summary>
        /// Module handle returned by LoadLibrary, stored so that later calls reuse it instead of
        /// loading again.
        /// </summary>
        private IntPtr m_PDSDll = IntPtr.Zero;
        private string DLLPath = System.Windows.Forms.Application.StartupPath + "\\Server.dll";
        private GlobalVariables m_GlobalVars;

        /// <summary>
        /// Passes filePath to EnablePTP when enablePTP is true and to DisablePTP otherwise,
        /// skipping the call if the export is not found. The native return value is discarded and
        /// the method returns 0 in every case. Exceptions on the disable path are not caught here.
        /// </summary>
        public int enable_disablePTP(bool enablePTP, string filePath)
        {
            int retunVal;
            retunVal = 0;

            if (m_PDSDll == IntPtr.Zero)
            {
                m_PDSDll = LoadLibrary(DLLPath);
            }
            if (enablePTP)
            {
                try
                {
                    // Looks up the EnablePTP export by name and invokes it
                    // with the same path. Any exception on this path is swallowed.
                    IntPtr IPTPAddress = GetProcAddress(m_PDSDll, "EnablePTP");
                    if (IPTPAddress != IntPtr.Zero)
                    {
                        DelEnablePTP _delmethod = (DelEnablePTP)Marshal.GetDelegateForFunctionPointer(IPTPAddress, typeof(DelEnablePTP));
                        _delmethod(filePath);
                    }
                }
                catch
                {
                    // Enable PTP not found in Napa dll so ignore.
                }
            }
            else
            {
                IntPtr IPTPAddress = GetProcAddress(m_PDSDll, "DisablePTP");
                if (IPTPAddress != IntPtr.Zero)
                {
                    DelDisablePTP _delmethod = (DelDisablePTP)Marshal.GetDelegateForFunctionPointer(IPTPAddress, typeof(DelDisablePTP));
                    _delmethod(filePath);
                }
            }
            return retunVal;
        }
        /// <summary>
        /// Managed signatures that the export addresses are converted to; they must match the
        /// native functions for the call to work.
        /// </summary>
        delegate int DelDisablePTP(string filePath);
        delegate int DelEnablePTP(string filePath);

    }
}
