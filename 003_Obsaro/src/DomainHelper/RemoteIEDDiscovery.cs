/*
 * Calls into the native IEC61850Client library in the application startup folder. Each method
 * loads the library on first use, looks up an export with GetProcAddress and wraps it in a cdecl
 * delegate through Marshal.GetDelegateForFunctionPointer. FileLoading hands an SCL file to the
 * library together with an output folder under AppDataPath\FileBrowse. GetRemoteIEDInfo asks the
 * library to query a device by IP address and write its XML into a given folder. Both methods
 * empty and recreate their target folder before the native call, and both catch and ignore every
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;
using System.Threading;

namespace Obsaro.DomainHelper
{
    [Serializable]
    public class RemoteIEDDiscovery
    {
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hLibModule);

        [DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        /// <summary>
        /// Module handle shared by all calls. Zero means the library is not loaded, and the load
        /// methods only call LoadLibrary while it is zero.
        /// </summary>
        private IntPtr m_PDSDll = IntPtr.Zero;

        GlobalVariables m_GlobalVars;
        delInitializeClient _delInitializeClient;
        IntPtr PntrInitializeClient;

        delFileLoading _delLoadFile;
        IntPtr PntrFileLoad;
        delRemoteIEDInfo _delRemoteIED;
        IntPtr PntrGetRemoteIED;
        delFreeClient _delFreeClient;
        IntPtr PntrFreeClient;
        delUninitializeClient _delUninitializeClient;
        IntPtr PntrUninitializeClient;

        public RemoteIEDDiscovery(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
        }

        /// <summary>
        /// Returns without invoking anything if the export cannot be found. Otherwise it calls the
        /// export once with no arguments, each time LoadDLL runs.
        /// </summary>
        public void LoadDLL()
        {
            if (m_PDSDll == IntPtr.Zero)
            {
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850Client");
            }
            PntrInitializeClient = GetProcAddress(m_PDSDll, "get_scl_info");
            if (PntrInitializeClient == IntPtr.Zero)
                return;
            _delInitializeClient = (delInitializeClient)Marshal.GetDelegateForFunctionPointer(PntrInitializeClient, typeof(delInitializeClient));
            _delInitializeClient.Invoke();
        }

        public void FileLoading(string filePath, string strExten, bool isVersion2)
        {
            try
            {
                if (m_PDSDll == IntPtr.Zero)
                {
                    LoadDLL();
                }
                PntrFileLoad = GetProcAddress(m_PDSDll, "get_scl_info");
                if (PntrFileLoad == IntPtr.Zero)
                    return;
                _delLoadFile = (delFileLoading)Marshal.GetDelegateForFunctionPointer(PntrFileLoad, typeof(delFileLoading));
                // Builds the output folder from the file name without its extension plus the given
                // extension. For example, "C:\x\Bay.scd" with "scd" gives
                // AppDataPath\FileBrowse\Bay_scd.
                string fldrPath = (GStaticVars.AppDataPath) + "\\FileBrowse\\" + Path.GetFileNameWithoutExtension(filePath) + "_" + strExten;
                if (Directory.Exists(fldrPath)) Directory.Delete(fldrPath, true);
                Thread.Sleep(2);
                Directory.CreateDirectory(fldrPath);
                // Passes 2 when isVersion2 is true and 1 otherwise. The last argument is always 1.
                _delLoadFile.Invoke(filePath, ((isVersion2) ? 2 : 1), fldrPath, 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns -1 when the export is missing or any exception occurs. Otherwise it returns
        /// whatever the native function returns, after the XML folder has been emptied and
        /// recreated.
        /// </summary>
        public int GetRemoteIEDInfo(string srcIP, string xmlFldrPath)
        {
            int stat = -1;
            try
            {
                if (m_PDSDll == IntPtr.Zero)
                {
                    LoadDLL();
                }
                PntrGetRemoteIED = GetProcAddress(m_PDSDll, "get_remote_ied_info");
                if (PntrGetRemoteIED == IntPtr.Zero)
                    return stat;
                _delRemoteIED = (delRemoteIEDInfo)Marshal.GetDelegateForFunctionPointer(PntrGetRemoteIED, typeof(delRemoteIEDInfo));
                if (Directory.Exists(xmlFldrPath)) Directory.Delete(xmlFldrPath, true);
                Directory.CreateDirectory(xmlFldrPath);
                stat = _delRemoteIED.Invoke(srcIP, xmlFldrPath);
            }
            catch
            {
            }
            return stat;
        }
        public void freeClient()
        {

        }

        /// <summary>
        /// These signatures must match the native exports exactly, because a mismatch in argument
        /// count or types is not detected when the delegate is created.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void delFileLoading(string filePath, int isVersion2, string fldrPath, int tagVal);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int delFreeClient();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void delInitializeClient();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int delRemoteIEDInfo(string strIP, string xmlPath);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int delUninitializeClient();
    }
}
