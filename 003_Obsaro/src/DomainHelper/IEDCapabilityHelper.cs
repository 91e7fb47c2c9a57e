using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Net.Sockets;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Obsaro.DomainHelper;
using System.Linq;

namespace Obsaro.DomainHelper
{
  
    [Serializable()]
    public class IEDCapabilityHelper
    {
        #region Global Declarartions
        /// <summary>
        /// Signature of status notifications: a message text and a progress value; GetIEDCapability
        /// sends values from 0 up to 100.
        /// </summary>
        public delegate void StatusEventHandler(string strStatus, int barPosition);
        /// <summary>
        /// Null until a handler subscribes through OnNewStatus; the remote branch of
        /// GetIEDCapability and StatusCallBack invoke it without a null check, so those paths need
        /// a subscriber.
        /// </summary>
        private StatusEventHandler StatusEvent_NewStatus; // notify other layer about new status

        /// <summary>
        /// Delegate handed to the native library as the status callback; kept in a field so it
        /// stays reachable while native code may still call it.
        /// </summary>
        private delCallBackForStatus m_DelRegStatus;
        private delRegisterStatusCallBack _RegisterStatusCallBack;
        private IntPtr PntrGetCallBacksFunctionStatus;

        /// <summary>
        /// Win32 loader functions used to load IEC61850dll from the startup folder at run time and
        /// resolve its exports by their decorated names.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        [DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        [DllImport("IEC61850dll.dll", EntryPoint = "localConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int cdll_getlocalConfiguration(string scl_path, string ipAddr, string serverName, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain, string IEDName, string APName);
        /// <summary>
        /// When true, GetIEDCapability and the leaf, logical device and report converters copy user
        /// settings from m_GlobalVars.tempIED onto the objects they build.
        /// </summary>
        public bool IsCapabiltyReq;
        /// <summary>
        /// Public subscription point for progress messages, fed both by managed code and by the
        /// native status callback.
        /// </summary>
        public event StatusEventHandler OnNewStatus
        {
            add { StatusEvent_NewStatus += value; }
            remove { StatusEvent_NewStatus -= value; }
        }

        /// <summary>
        /// Optional worker; when set, the domain loop and ReportProgress raise progress reports and
        /// update GStaticVars.sStatusBarDisplayText.
        /// </summary>
        public BackgroundWorker m_bgWrkr = null;
        GlobalVariables m_GlobalVars = null;
        /// <summary>
        /// Set by the dataset conversion when a dataset read now was already present in another IED
        /// of the global collection.
        /// </summary>
        bool m_bReplaceIED = false;
        bool m_bIsComparison = false;
        System.Collections.ArrayList TempArrAvailableDADOs = new System.Collections.ArrayList();
        string m_RepeatingIEDName = "";
        // Used for UI status display
        string sReadingDataset = "";
        /// <summary>
        /// Filled by SetCultureInfo from the frmBrowse resources; they stay empty strings when
        /// loading fails, and ReportProgress then shows only the item name after the colon.
        /// </summary>
        string sReadingLeaves = "";
        string sReadingCB = "";
        string sReadingBRCB = "";
        string sReadingURCB = "";
        string sReadingLD = "";
        string sMsg = "";
        string sMsgPart2 = "";
        /// <summary>
        /// Module handle of IEC61850dll shared by all methods; zero means not loaded. Most methods
        /// load into it and release it in a finally block, and Terminate frees whatever is still
        /// held.
        /// </summary>
        IntPtr m_PDSDll = IntPtr.Zero;
        /// <summary>
        /// Set when a capability read fails or the library could not be freed; reset at the start
        /// of each GetIEDCapability call.
        /// </summary>
        public bool m_HasError = false;
        /// <summary>
        /// Return code of the most recent native call; the checks in this class treat zero as
        /// success.
        /// </summary>
        public int iResult = -1;
        IntPtr strIEDName;
        /// <summary>
        /// Source MAC of the device being read: a generated address for local reads, or the value
        /// reported by the native ping callback for remote reads.
        /// </summary>
        string srcMACAddress = string.Empty;
        /// <summary>
        /// IP given to the last GetIEDCapability call; used as the source IP of non-GOOSE datasets.
        /// </summary>
        string srcIPAddress = string.Empty;

        /// <summary>
        /// Delegate given to the native ping code for MAC reports; held in a field so it stays
        /// reachable during the ping.
        /// </summary>
        private delCallBackForMAC m_DelGetMAC;
        private IntPtr PntrGetCallBacksForMAC;
        private delMACAddressCallBack _MACCallBack;

        /// <summary>
        /// Set by getMACCallBack and polled by getMacAddressBYPing to end the ping loop early.
        /// </summary>
        private bool macAddressFound;


        private delCallBackForStartPing _startPing;
        private IntPtr PntrGetCallBackStartPing;

        private delCallBackForStopPing _stopPing;
        private IntPtr PntrGetCallBackStopPing;

        /// <summary>
        /// Selects which native struct layout ConvertIntPtrToCSClassObj reads; DOMAIN_INFO and
        /// XML_DOMAIN have no branch there, so passing them adds nothing.
        /// </summary>
        public enum StructType
        {
            DOMAIN_INFO,
            XML_RCB_INFO,
            XML_URCB_INFO,
            XML_LEAF,
            XML_DATSET,
            GOCBINFO,
            XML_DOMAIN
        };

        #endregion
        #region Delegate Declaration
        /// <summary>
        /// Managed signatures for the native exports. Delegates without an UnmanagedFunctionPointer
        /// attribute use the platform default, which is StdCall on Windows, so only Cdecl exports
        /// need the attribute; a convention that does not match the export corrupts the stack on
        /// return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DelGetOrgDomainConfiguration(string srvrName, string domName, [MarshalAs(UnmanagedType.Struct)] ref XML_DOMAIN_Struct domain);
        private delegate int DelFreeMemory([MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain);
        private delegate int DelDeleteIEDConfig(string ServerName);
        /// <summary>
        /// remoteConfiguration writes the server name into the caller's unmanaged buffer
        /// strIEDName, whose usable size is passed as iedSize.
        /// </summary>
        private delegate int DelRemoteConfiguration(string serverName, string ipAddr, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain, IntPtr strIEDName, int iedSize);
        private delegate int DelGetInitialConfig(string dll_version, string dirNameToFill);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelLocalConfiguration(string scl_path, string ipAddr, string serverName, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain, string IEDName, string APName,IntPtr IP);
        private delegate int DelSetIEDIPAddress(int ServerIndex, int EnableIED, string IPAddress);
        private delegate int DelFree61850Client();
        private delegate int DelMACLocal(string nwCardName, IntPtr srcMAC, IntPtr err, int errSize);
        private delegate int DelMACRemote(string nwCardName, IntPtr srcMAC, IntPtr err, int errSize, string ipAddr);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterStatusCallBack(delCallBackForStatus RegCallBack);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delMACAddressCallBack(delCallBackForMAC MACAddressCallBack);
        private delegate int DelRemoteFileSave();
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelSetDomainConfiguration(IntPtr GOCBINFOs);
        #endregion

        /// <summary>
        /// Creates the IEC61850 folder under the application data path up front because Config.xml
        /// and the *-Tree.xml files read later live there.
        /// </summary>
        public IEDCapabilityHelper(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            SetCultureInfo();

            if (!Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
            {
                Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");
            }
        }

        /// <summary>
        /// Loads the localised status labels; any failure is logged and leaves the fields as they
        /// were.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string resource = GStaticVars.GetLanguageResourceFile("frmBrowse");
                System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(resource, typeof(frmParent).Assembly);
                sReadingDataset = res_man.GetString("Status3");
                sReadingLeaves = res_man.GetString("Status4");
                sReadingCB = res_man.GetString("Status5");
                sReadingBRCB = res_man.GetString("Status6");
                sReadingURCB = res_man.GetString("Status7");
                sReadingLD = res_man.GetString("Status8");
                sMsg = res_man.GetString("Status2");
                sMsgPart2 = res_man.GetString("ErrMsg120");
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Syncs IED server indexes from Config.xml and returns the names of IEDs left without a
        /// configuration as a comma-terminated list such as "IED1,IED2,". When the file is missing
        /// every IED name is returned once and nothing is written. Otherwise the file is deleted
        /// right after loading and recreated at the end from the edited in-memory document.
        /// </summary>
        public string ResetServerIndex1()
        {
            string inputIED = "";
            XmlDocument xmlDocConfig = null;
            if (File.Exists(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml"))
            {
                xmlDocConfig = new XmlDocument();
                xmlDocConfig.Load(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");

                File.Delete(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            else
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    // Skips names already in the list, so each IED name appears once.
                    if (!inputIED.Contains(ied.Name + ","))
                    {
                        inputIED = inputIED + ied.Name + ",";
                    }
                }
                return inputIED;
            }
            // Selects every Server element under ClientConfig/IEDConfig regardless of XML
            // namespace.
            string commonxpath = @"/*[local-name()='ClientConfig']
                            /*[local-name()='IEDConfig']
                            /*[local-name()='Server']";
            XmlNodeList xmlNodes = null;
            XmlAttribute xmlConfig = null;
            if (xmlDocConfig != null)
            {
                xmlNodes = xmlDocConfig.SelectNodes(commonxpath);
                if (xmlNodes != null)
                {
                    /*Update the config status for server index less than 1000 */
                    String serverIndex = "0";
                    string strhasConfig = "NO";
                    string strIEDName = "";
                    // For each Server entry, the first IED whose name and IP both equal the
                    // entry's attributes takes its Index and is marked configured.
                    foreach (XmlNode xmlNode in xmlNodes)
                    {
                        strhasConfig = "NO";
                        strIEDName = "";
                        bool bIPMatch = false;
                        if (xmlNode.Attributes["name"] != null)
                        {
                            if (xmlNode.Attributes["IP"].Value != null)
                            {
                                foreach (IED CurIED in m_GlobalVars.IEDColl)
                                {
                                    if (CurIED.Name.Equals(xmlNode.Attributes["name"].Value) && CurIED.IPAddress.Equals(xmlNode.Attributes["IP"].Value))
                                    {
                                        serverIndex = xmlNode.Attributes["Index"].Value;
                                        int serverIndexID = -1;
                                        // TryParse leaves 0 on failure and 0 passes the check, so
                                        // a non-numeric Index sets ServerIndex to 0; only a parsed
                                        // negative number keeps the old index.
                                        int.TryParse(serverIndex, out serverIndexID);
                                        if (serverIndexID > -1)
                                        {
                                            CurIED.ServerIndex = serverIndexID;
                                        }
                                        strhasConfig = "YES";
                                        bIPMatch = true;
                                        CurIED.HasConfiguration = true;
                                        break;
                                    }
                                    else
                                    {
                                        strhasConfig = "NO";
                                        // Overwritten for each non-matching IED, so after a loop
                                        // without a match it holds the name of the last IED in the
                                        // collection.
                                        strIEDName = CurIED.Name;
                                    }
                                }
                            }
                        }
                        // With no match, that last-examined IED is marked unconfigured and added
                        // to the returned list; if the entry had no name attribute, strIEDName is
                        // empty and the collection is looked up with an empty key.
                        if (strhasConfig.Equals("NO") && !bIPMatch)
                        {
                            IED ied = m_GlobalVars.IEDColl[strIEDName];
                            if (ied != null)
                                ied.HasConfiguration = false;
                            if (!inputIED.Contains(strIEDName + ","))
                            {
                                inputIED = inputIED + strIEDName + ",";
                            }

                        }
                        // Writes YES or NO into the entry's config attribute, when it exists, to
                        // record whether a loaded IED matched it.
                        xmlConfig = xmlNode.Attributes["config"];
                        if (xmlConfig != null)
                            xmlConfig.InnerText = strhasConfig;
                    }

                }
                // Puts each tag on its own line: "<a><b /></a>" becomes "<a><b/></a>" and then
                // '<a>', '<b/>' and '</a>' on separate lines, followed by a trailing newline.
                string strFormatted = xmlDocConfig.InnerXml;
                strFormatted = strFormatted.Replace(" >", ">");
                strFormatted = strFormatted.Replace(" />", "/>");
                strFormatted = strFormatted.Replace("><", ">\n<");
                strFormatted += Environment.NewLine;

                // Recreates the Config.xml that was deleted after loading.
                StreamWriter sw = new StreamWriter(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                sw.Write(strFormatted);
                sw.Flush();
                sw.Close();
                return inputIED;
            }
            else
                return "File not found";

        }
        /// <summary>
        /// Same contract as ResetServerIndex1 but driven by the IED list: every Server entry is
        /// first marked NO, then each IED is looked up by both name and IP. IEDs without an entry
        /// lose EnableRuntime and HasConfiguration and are returned in the comma-terminated list;
        /// matched entries get YES and give their Index to the IED. GetIEDCapability calls this
        /// before every read.
        /// </summary>
        public string ResetServerIndex()
        {
            string inputIED = "";
            XmlDocument xmlDocConfig = null;
            if (File.Exists(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml"))
            {
                xmlDocConfig = new XmlDocument();
                xmlDocConfig.Load(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");

                File.Delete(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            else
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    if (!inputIED.Contains(ied.Name + ","))
                    {
                        inputIED = inputIED + ied.Name + ",";
                    }
                }
                return inputIED;
            }
            string XMLPath = @"/*[local-name()='ClientConfig']
                            /*[local-name()='IEDConfig']
                            /*[local-name()='Server']";

            XmlNode xmNode = null;
            XmlNodeList xmlNodes = null;
            XmlAttribute xmlConfig = null;

            if (xmlDocConfig != null)
            {
                xmlNodes = xmlDocConfig.SelectNodes(XMLPath);
                if (xmlNodes != null)
                {
                    // Clearing every entry first means entries that no current IED matches end up
                    // NO.
                    foreach (XmlNode xmlNode in xmlNodes)
                    {
                        xmlConfig = xmlNode.Attributes["config"];
                        if (xmlConfig != null)
                            xmlConfig.InnerText = "NO";
                    }
                }

                String serverIndex = "0";
                String strXpath = "";
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    strXpath = XMLPath + "[@name='" + ied.Name + "'][@IP='" + ied.IPAddress + "']";
                    xmNode = xmlDocConfig.SelectSingleNode(strXpath);
                    if (xmNode == null)
                    {
                         if (ied != null)
                         {
                             ied.EnableRuntime = false;
                             ied.HasConfiguration = false;
                         }
                        if (!inputIED.Contains(ied.Name + ","))
                        {
                            inputIED = inputIED + ied.Name + ",";
                        }
                        continue;
                    }
                    else
                    {
                        // As in ResetServerIndex1, a non-numeric Index yields 0 and is applied.
                        serverIndex = xmNode.Attributes["Index"].Value;
                        int serverIndexID = -1;
                        int.TryParse(serverIndex, out serverIndexID);
                        if (serverIndexID > -1)
                        {
                            ied.ServerIndex = serverIndexID;
                        }
                        ied.HasConfiguration = true;
                        xmlConfig = xmNode.Attributes["config"];
                        if (xmlConfig != null)
                            xmlConfig.InnerText = "YES";
                        continue;
                    }

                }
                string strFormatted = xmlDocConfig.InnerXml;
                strFormatted = strFormatted.Replace(" >", ">");
                strFormatted = strFormatted.Replace(" />", "/>");
                strFormatted = strFormatted.Replace("><", ">\n<");
                strFormatted += Environment.NewLine;

                StreamWriter sw = new StreamWriter(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                sw.Write(strFormatted);
                sw.Flush();
                sw.Close();
                return inputIED;
            }
            else
                return "File not found";

        }
        /// <summary>
        /// Looks up the Server entry by name only, ignoring the IP, copies its Index into
        /// ied.ServerIndex, marks the entry YES and returns true. When no entry exists or the
        /// document is null, ied.HasConfiguration becomes false and the result is false; a match
        /// leaves HasConfiguration unchanged. The document is edited in memory only; saving it is
        /// up to the caller.
        /// </summary>
        public bool SetServerIndex(IED ied, XmlDocument xmlDocConfig)
        {
            string commonxpath = @"/*[local-name()='ClientConfig']
                            /*[local-name()='IEDConfig']
                            /*[local-name()='Server']";
            string xpath = "";
            XmlNode xmlNode = null;
            XmlAttribute xmlConfig = null;
            if (xmlDocConfig != null)
            {
                xpath = commonxpath + "[@name='" + ied.Name + "']";
                xmlNode = xmlDocConfig.SelectSingleNode(xpath);

                if (xmlNode != null)
                {
                    String serverIndex = xmlNode.Attributes["Index"].Value;
                    int serverIndexID = -1;
                    int.TryParse(serverIndex, out serverIndexID);
                    if (serverIndexID > -1)
                    {
                        ied.ServerIndex = serverIndexID;
                    }
                    xmlConfig = xmlNode.Attributes["config"];
                    if (xmlConfig != null)
                        xmlConfig.InnerText = "YES";
                    return true;
                }

            }

            if (xmlNode != null)
            {
                xmlConfig = xmlNode.Attributes["config"];
                if (xmlConfig != null)
                    xmlConfig.InnerText = "NO";
            }
            ied.HasConfiguration = false;
            return false;
        }
        /// <summary>
        /// Applies SetServerIndex to every IED from a freshly loaded Config.xml. The document is
        /// not saved, so only the IED objects change; a missing file does nothing and errors are
        /// logged.
        /// </summary>
        public void SetServerIndex()
        {
            try
            {
                XmlDocument xmlDocConfig = null;
                if (File.Exists(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml"))
                {
                    xmlDocConfig = new XmlDocument();
                    xmlDocConfig.Load(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        SetServerIndex(ied, xmlDocConfig);
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Loads the library, runs the initial configuration and passes the GOCB pointer of
        /// DomainStruct to setDomainConfiguration. The library is not released here; the handle
        /// stays in m_PDSDll until Terminate or another method frees it. The native return value is
        /// discarded and only SEH and external exceptions are caught.
        /// </summary>
        public void SetDomainConfiguration(DOM_Set_Struct DomainStruct)
        {
            IntPtr PntrMAC;
            try
            {
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero)
                    return;
                // GetInitailDetails has to run after loading and before the export call, since it
                // resolves its own export through m_PDSDll.
                GetInitailDetails();
                PntrMAC = GetProcAddress(m_PDSDll, "_setDomainConfiguration@4");
                if (PntrMAC == IntPtr.Zero)
                    return;
                DelSetDomainConfiguration setDomainConfiguration = (DelSetDomainConfiguration)Marshal.GetDelegateForFunctionPointer(PntrMAC, typeof(DelSetDomainConfiguration));
                setDomainConfiguration(DomainStruct.GOCBs);
            }
            catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
            catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); }
        }
        /// <summary>
        /// Sends one IP assignment per server: element i of the three parallel arrays forms one
        /// call, so they must be equally long and ServerIndex and EnableID must hold integers. A
        /// non-zero native result only adds a warning to the application log and the method still
        /// returns true; parse or index failures are caught and give false. The finally block frees
        /// the library and then blocks the thread for three seconds.
        /// </summary>
        public bool SetIEDIPAddress(String[] ServerIndex, String[] EnableID, String[] IPaddress)
        {
            try
            {
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero) return false;

                GetInitailDetails();
                IntPtr pntr = GetProcAddress(m_PDSDll, "_SetIPAdress@12");
                if (pntr == IntPtr.Zero) return false;
                {
                    DelSetIEDIPAddress setIEDIPAddress = (DelSetIEDIPAddress)Marshal.GetDelegateForFunctionPointer(pntr, typeof(DelSetIEDIPAddress));

                    iResult = -1;
                    for (int Index = 0; Index < ServerIndex.Length; Index++)
                    {
                        iResult = setIEDIPAddress(int.Parse(ServerIndex[Index]), int.Parse(EnableID[Index]), IPaddress[Index]);
                        if (iResult != 0)
                        {
                            m_GlobalVars._ApplicationLog.AddNewLog("Set IP to IED", "Could not set IP '" + IPaddress[Index] + "' to IED ", AppLog.LogTypes.Warning);
                        }
                    }
                    return true;
                }
            }
            catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return false; }
            catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); return false; }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return false; }
            finally
            {
                if (m_PDSDll != IntPtr.Zero)
                {
                    FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(3000);
                }
            }
        }
        /// <summary>
        /// Asks the native library to delete the stored configuration for a server name. Returns 1
        /// for a null name without loading anything, -4 when the library or export cannot be found,
        /// -1 after any exception, and otherwise the native result. The finally block frees the
        /// library, waits five seconds and forces a garbage collection; if FreeLibrary fails the
        /// handle is cleared so later code treats the library as unloaded.
        /// </summary>
        public int DeleteIEDConfiguration(string IEDName)
        {
            IntPtr PntrMAC;
            try
            {
                if (IEDName == null) return 1;
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");

                if (m_PDSDll == IntPtr.Zero) return -4;

                GetInitailDetails();

                PntrMAC = GetProcAddress(m_PDSDll, "_deleteServerConfiguration@4");

                if (PntrMAC == IntPtr.Zero) return -4;
                {
                    DelDeleteIEDConfig DelConfig = (DelDeleteIEDConfig)Marshal.GetDelegateForFunctionPointer(PntrMAC, typeof(DelDeleteIEDConfig));

                    iResult = -1;
                    iResult = DelConfig(IEDName);
                    return iResult;
                }
            }
            catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return -1; }
            catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); return -1; }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return -1; }
            finally
            {
                if (m_PDSDll != IntPtr.Zero)
                {
                    bool bFreeRslt = FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(5000);
                    System.GC.Collect();
                    if (!bFreeRslt)
                    {
                        m_PDSDll = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Releases a library handle still held, for example after SetDomainConfiguration; the
        /// handle field keeps its old value after the call.
        /// </summary>
        public void Terminate()
        {
            try
            {
                if (m_PDSDll != IntPtr.Zero)
                {
                    FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(3000);
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Calls the native GetInitialConfig with an empty version string and the application data
        /// path, storing the code in iResult. It needs m_PDSDll to be loaded; when the export is
        /// missing nothing happens.
        /// </summary>
        private void GetInitailDetails()
        {
            try
            {
                IntPtr pntrinitial = GetProcAddress(m_PDSDll, "_GetInitialConfig@8");

                if (pntrinitial == IntPtr.Zero) return;
                {
                    DelGetInitialConfig getInitialconfig = (DelGetInitialConfig)Marshal.GetDelegateForFunctionPointer(pntrinitial, typeof(DelGetInitialConfig));
                    string strAppObj = GStaticVars.AppDataPath;
                    string strDllversion = "";
                    iResult = getInitialconfig(strDllversion, strAppObj);
                }
            }
            catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
            catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        /// <summary>
        /// Finds the MAC for an IP by running arp -a for it and cutting the output at '-'
        /// characters. The input is parsed as an IP first, so only a well-formed address reaches
        /// the command line; any failure returns an empty string.
        /// </summary>
        public String GetMacAddress(string ipAddress)
        {

            string macAddressResult = string.Empty;

            try
            {
                System.Net.IPAddress parsedAddress;
                if (!System.Net.IPAddress.TryParse(ipAddress, out parsedAddress))
                {
                    return "";
                }
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "arp";
                startInfo.Arguments = "-a " + parsedAddress.ToString();
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                process.StartInfo = startInfo;
                process.Start();
                string result = process.StandardOutput.ReadToEnd();
                // The MAC is rebuilt from fixed pieces: the last two characters of piece 3, pieces
                // 4 to 7 whole and the first two characters of piece 8. For "x --- y
                // 00-1a-2b-3c-4d-5e z" the pieces are "x ", "", "", " y 00", "1a", "2b", "3c",
                // "4d" and "5e z", giving "00-1a-2b-3c-4d-5e".
                string[] cmdOutput = result.Split('-');

                if (cmdOutput.Length >= 8)
                {
                    macAddressResult = cmdOutput[3].Substring(Math.Max(0, cmdOutput[3].Length - 2)) + "-" + cmdOutput[4] + "-" + cmdOutput[5] + "-" + cmdOutput[6] + "-" + cmdOutput[7] + "-" + cmdOutput[8].Substring(0, 2);
                    return macAddressResult;
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Shows an unhandled AppDomain exception in a message box; GetIEDCapability subscribes it
        /// each time it runs.
        /// </summary>
        private static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            System.Windows.Forms.MessageBox.Show("Handler caught : " + e.Message);
        }

        /// <summary>
        /// Calls the native Free61850Client through the current m_PDSDll handle to release client
        /// state before a new read; a missing export or any exception is silently ignored.
        /// </summary>
        private void free61850Client()
        {
            try
            {

                IntPtr pntrFree61850Client = GetProcAddress(m_PDSDll, "_Free61850Client@0");
                if (pntrFree61850Client == IntPtr.Zero) return;
                {
                    DelFree61850Client getFree61850Client = (DelFree61850Client)Marshal.GetDelegateForFunctionPointer(pntrFree61850Client, typeof(DelFree61850Client));
                    iResult = -1;
                    iResult = getFree61850Client();
                }

            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Reads one IED and returns it with its logical devices, or null on failure with
        /// m_HasError set. Local mode reads FileName through localConfiguration; remote mode
        /// queries ServerName at IP through remoteConfiguration and may replace IEDName with the
        /// name the server reports. IsComparison leaves global dataset and IED collections
        /// untouched, bGooseOnly skips report control blocks, MinMaxTimeList supplies GOOSE MinTime
        /// and MaxTime, and isServerAt equal to 1 replaces APName with serverAtValue.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
        public IED GetIEDCapability(string FileName, string ServerName, string IEDName, string APName, string IP, bool ServerNameExist, bool Local, bool bGooseOnly, bool IsComparison, XmlNodeList MinMaxTimeList, int isServerAt, string serverAtValue)
        {

            // Per-call fields are reset first because they carry results across calls on the same
            // instance.
            srcMACAddress = string.Empty;
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
            srcIPAddress = IP;

            m_bReplaceIED = false;
            m_RepeatingIEDName = "";
            m_bIsComparison = IsComparison;
            m_HasError = false;

            try
            {
                DOMAIN_NAME_Struct DomainStruct = new DOMAIN_NAME_Struct();
                //Free 61850Client before loading IED
                free61850Client();


                IntPtr pntrInit;
                // Failing to load here returns null without setting m_HasError.
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero) return null;

                //Free 61850Client before loading IED
                free61850Client();
                // Order matters: the status callback is registered, the native side is initialised
                // with the data path and Config.xml is synced with the IED list, all before the
                // configuration call that fills DomainStruct.
                RegStatusCallBacks();
                GetInitailDetails();
                ResetServerIndex();

                if (Local)
                {
                    try
                    {
                        pntrInit = GetProcAddress(m_PDSDll, "_localConfiguration@32");
                        if (pntrInit == IntPtr.Zero) return null;

                        // http://msdn.microsoft.com/en-us/library/ms173254.aspx
                        DelLocalConfiguration localConfiguration = (DelLocalConfiguration)Marshal.GetDelegateForFunctionPointer(pntrInit, typeof(DelLocalConfiguration));

                        // Local reads get a generated MAC from getDefaultMACAddress, which
                        // advances the stored default on each call.
                        srcMACAddress = getDefaultMACAddress();

                        // The 20-byte unmanaged buffer receives the IP from the native call, and
                        // IP is replaced by its ANSI content right after the call.
                        byte[] bTmp = new byte[257]; //0 to 256
                        IntPtr floatArrPntr = System.Runtime.InteropServices.Marshal.AllocHGlobal(20);
                        Marshal.Copy(floatArrPntr, bTmp, 0, 20);
                        if (isServerAt == 1)
                        {
                            APName = serverAtValue;
                        }
                        iResult = localConfiguration(FileName, IP, ServerName, 3, ref DomainStruct, IEDName, APName, floatArrPntr);

                        IP = Marshal.PtrToStringAnsi(floatArrPntr);

                        // On failure the library is freed early and a failed release clears the
                        // handle; iResult stays non-zero, so the check after both branches returns
                        // null.
                        if (iResult != 0)
                        {

                            bool bFreeRslt = false;
                            if (m_PDSDll != IntPtr.Zero)
                            {
                                bFreeRslt = FreeLibrary(m_PDSDll);
                                System.Threading.Thread.Sleep(3000);
                            }
                            if (!bFreeRslt)
                            {
                                m_PDSDll = IntPtr.Zero;
                            }
                        }
                    }
                    catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); m_HasError = true; return null; }
                    catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); m_HasError = true; return null; }
                }

                else
                {
                    try
                    {
                        // Invoked without a null check, so a subscriber to OnNewStatus is required
                        // on this path.
                        StatusEvent_NewStatus("Fetching IED Information from " + IP, 0);

                        // Cleared so that a failed read leaves no earlier server name; it is set
                        // again only after success.
                        m_GlobalVars._ServerName = string.Empty;
                        pntrInit = GetProcAddress(m_PDSDll, "_remoteConfiguration@24");

                        if (pntrInit == IntPtr.Zero) return null;

                        iResult = -1;

                        // 257 zero bytes are copied into unmanaged memory and 256 is passed as the
                        // usable size, one less than the buffer, for the server name the call
                        // writes back.
                        byte[] byArr = new byte[257];
                        IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(byArr.Length);
                        Marshal.Copy(byArr, 0, intPtr, 257);

                        DelRemoteConfiguration remoteConfiguration = (DelRemoteConfiguration)Marshal.GetDelegateForFunctionPointer(
                                                               pntrInit, typeof(DelRemoteConfiguration));

                        iResult = remoteConfiguration(ServerName, IP, 3, ref DomainStruct, intPtr, 256);

                        if (iResult == 0)
                        {
                            // The name reported by the server replaces the requested one when
                            // non-empty and becomes IEDName for the domain prefix stripping and
                            // the objects built below.
                            ServerName = Marshal.PtrToStringAnsi(intPtr);
                            if (!string.IsNullOrEmpty(ServerName))
                                IEDName = ServerName;
                            // Runs the native ping to learn srcMACAddress; when nothing was
                            // reported a fixed fallback address is used instead.
                            getMacAddressBYPing(IP);
                            StatusEvent_NewStatus("Filling Information for IED: " + IEDName,80);



                            if (String.IsNullOrEmpty(srcMACAddress))
                                srcMACAddress = "AB-CD-EF-00-00-00";

                            if (!m_GlobalVars._SrcMACAddress.Keys.Contains(ServerName + IP))
                            {
                                m_GlobalVars._SrcMACAddress.Add(ServerName + IP, srcMACAddress);
                            }
                            else
                            {
                                m_GlobalVars._SrcMACAddress[ServerName + IP] = srcMACAddress;
                            }
                            m_GlobalVars._ServerName = ServerName;
                        }
                    }
                    catch (SEHException ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); m_HasError = true; return null; }
                    catch (ExternalException ex1) { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); m_HasError = true; return null; }
                }

                // Covers both modes: a non-zero native result ends the read with null and
                // m_HasError set.
                if (iResult != 0)
                {
                    m_HasError = true;
                    return null;
                }

                if (!Local)
                {
                    // A remote IED stored under the same name-plus-IP key is removed so the new
                    // read replaces it.
                    if (m_GlobalVars.IEDColl[ServerName + IP] != null)
                    {
                        m_GlobalVars.IEDColl.RemoveIED(ServerName + IP);
                    }
                }
                if (!IsComparison)
                {
                    List<DataSet> DataSetList = null;
                    // Outside comparison mode, datasets in the global collection from an earlier
                    // read of the same IED and source MAC are removed before new ones are added.
                    if ((DataSetList = m_GlobalVars._DatasetCollection.Where(x => x.IEDName.Equals(ServerName) && x.SourceMACAddress.Equals(srcMACAddress)).ToList<DataSet>()) != null)
                    {
                        foreach (DataSet dataset in DataSetList)
                        {
                            m_GlobalVars._DatasetCollection.Remove(dataset);
                        }
                    }
                }

                // Per-server folder where remote discovery writes goose_info.xml, read later by
                // the dataset conversion.
                String strFldrPath = GStaticVars.AppDataPath + "\\IEDBrowse\\" + ServerName;

                if (!Local)
                {
                    // Remote discovery runs only when a stored Tree.xml for this server already
                    // lists an RG functional constraint.
                    if (HasRGOOSEData(ServerName))
                    {
                        createRGOOSECB(IP, strFldrPath);
                    }
                }

                XML_DOMAIN_Struct XMLDom = new XML_DOMAIN_Struct();
                IntPtr IntPtrDomains;
                IntPtrDomains = DomainStruct.Domains;

                // A null or non-positive domain pointer means nothing was returned, so the read
                // ends with null.
                if ((Int32)IntPtrDomains <= 0)
                {
                    return null;
                }

                IED CS_Class = new IED(IEDName, "", IP);

                // Copies EnableRuntime from tempIED when the names match.
                if (IsCapabiltyReq)
                    UpdateIEDConfig(CS_Class);

                string commonstr = "", deviceName = "";

                // Walks the native array of XML_DOMAIN_Struct, reading one element and moving the
                // pointer by the marshalled struct size each time.
                for (int iCurDom = 0; iCurDom < DomainStruct.iNoOfDoms; iCurDom++)
                {

                    XMLDom = (XML_DOMAIN_Struct)Marshal.PtrToStructure(IntPtrDomains, typeof(XML_DOMAIN_Struct));
                    
                    IntPtrDomains = (IntPtr)(IntPtrDomains.ToInt32() + Marshal.SizeOf(XMLDom));

                    if (m_bgWrkr != null)
                    {
                        m_bgWrkr.ReportProgress(1);
                        GStaticVars.sStatusBarDisplayText = "Reading Logical device: " + XMLDom.domName;
                    }

                    // Every domain struct is also kept in the global domain collection.
                    m_GlobalVars.m_DomStructColl.AddDomain(XMLDom);
                   
                    deviceName = XMLDom.domName;

                    // Strips the IED name prefix from the domain name, ignoring case: IEDName
                    // "IED1" and domain "ied1LD0" give device name "LD0". A domain no longer than
                    // the IED name, or with a different prefix, keeps its full name.
                    if (XMLDom.domName.Length > IEDName.Length)
                    {
                        commonstr = XMLDom.domName.Substring(0, IEDName.Length);
                        if (commonstr.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            deviceName = XMLDom.domName.Substring(IEDName.Length);
                        }
                    }

                    XMLDom.SrvrName = IEDName;

                    LogicalDevice _logicDevice = new LogicalDevice(IEDName, XMLDom.domName, XMLDom.NoOfDataSets, XMLDom.NoOfVars,
                        XMLDom.NoOfBRCBs, XMLDom.NoOfURCBs, XMLDom.NoOfGOCBs, XMLDom.SrvrName, XMLDom.ServerIndex, XMLDom.DomainIndex, true);

                    
                    if (IsCapabiltyReq)
                        UpdateLDConfig(_logicDevice);

                    // The IED takes the server index of each domain in turn, so the last domain's
                    // index remains; the Tree.xml paths below use it.
                    CS_Class.ServerIndex = XMLDom.ServerIndex;
                    // LDName has to hold the stripped name before ConvertXMLToCSClassObj runs,
                    // because its XPath selects the LD by it.
                    _logicDevice.LDName = deviceName;

                    if (!Local)
                    {
                        // Remote reads also pull leaves from the stored Tree.xml for this server
                        // index.
                        ConvertXMLToCSClassObj(CS_Class.ServerIndex, IEDName, XMLDom.domName, ref _logicDevice, IP);
                    }

                    //get goose and eth datasets from discovery
                    _logicDevice.FileName = GStaticVars.AppDataPath + "\\IEC61850\\" + IEDName + "-" + CS_Class.ServerIndex + "-Tree.xml";

                     // GOCBs are converted first because the dataset conversion looks up each
                     // dataset's control block in _logicDevice.GOCBs; datasets converted earlier
                     // would find none.
                     ConvertIntPtrToCSClassObj(XMLDom.GOCBs, StructType.GOCBINFO, XMLDom.NoOfGOCBs, ref _logicDevice, false, 0, Local, MinMaxTimeList, APName, srcMACAddress, strFldrPath, IP, CS_Class.ServerIndex, FileName);

                    if (!bGooseOnly)
                    {
                        ConvertIntPtrToCSClassObj(XMLDom.BRCBs, StructType.XML_RCB_INFO, XMLDom.NoOfBRCBs, ref _logicDevice, false, 0, Local, null, APName, srcMACAddress, strFldrPath, IP, CS_Class.ServerIndex, FileName);
                        ConvertIntPtrToCSClassObj(XMLDom.URCBs, StructType.XML_URCB_INFO, XMLDom.NoOfURCBs, ref _logicDevice, false, 0, Local, null, APName, srcMACAddress, strFldrPath, IP, CS_Class.ServerIndex, FileName);
                    }

                    ConvertIntPtrToCSClassObj(XMLDom.DatSets, StructType.XML_DATSET, XMLDom.NoOfDataSets, ref _logicDevice, false, 0, Local, null, APName, srcMACAddress, strFldrPath, IP,CS_Class.ServerIndex,FileName);

                    
                    //get information on IP address to multicast
                    try
                    {
                        // The goose_info file for a local configuration file is kept in a folder
                        // named after the file and its extension. For example "Sub.scd" uses
                        // "FileBrowse\Sub_SCD\goose_info.xml".
                        string goose_infoFileName = GStaticVars.AppDataPath + "\\FileBrowse\\" + System.IO.Path.GetFileNameWithoutExtension(FileName) + "_" + System.IO.Path.GetExtension(FileName).ToUpper().Replace(".", "") + "\\goose_info.xml";

                        // Only local reads use goose_info.xml here; remote R-GOOSE data is merged
                        // during dataset conversion.
                        if (Local)
                        {
                            if (File.Exists(goose_infoFileName))
                            {
                                string exprGCB = string.Empty;
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.Load(goose_infoFileName);

                                string commonPath = @"/*[local-name()='SCL']/*[local-name()='IED'][@Name = '" + _logicDevice.IEDName + "']";

                                XmlNodeList GCBNodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='GCB']");
                                // For every dataset, finds the first GCB element whose Name, appID
                                // and datSet equal its ControlBlockRef, ApplicationID and
                                // DataSetRef.
                                for (int i = 0; i < _logicDevice.Datasets.Count; i++)
                                {
                                    foreach (XmlNode _LN in GCBNodes)
                                    {
                                        if (_LN.Attributes.GetNamedItem("Name").Value == _logicDevice.Datasets[i].ControlBlockRef &&
                                            _LN.Attributes.GetNamedItem("appID").Value == _logicDevice.Datasets[i].ApplicationID &&
                                            _LN.Attributes.GetNamedItem("datSet").Value == _logicDevice.Datasets[i].DataSetRef)
                                        {
                                            exprGCB = commonPath + "/*[local-name()='GCB'][@Name = '" + _logicDevice.Datasets[i].ControlBlockRef + "'][@appID = '" + _logicDevice.Datasets[i].ApplicationID + "'][@datSet = '" + _logicDevice.Datasets[i].DataSetRef + "']";
                                            // R-GOOSE datasets are flagged as not GOOSE, matching
                                            // GOCB references and the dataset's own control block
                                            // reference get "$GO$" replaced by "$RG$", and the
                                            // source and multicast IPs come from the IP_IGMPv3Src
                                            // and IP children.
                                            if (_LN.Attributes.GetNamedItem("Type").Value == "R-GOOSE")
                                            {
                                                _logicDevice.Datasets[i].isGoose = false;

                                                foreach (GOCBINFO item in _logicDevice.GOCBs)
                                                {
                                                    // The GOCB match rebuilds the control block
                                                    // reference as IED name, LD name, "/" and GOCBRef,
                                                    // so it runs before the dataset's reference is
                                                    // renamed below.
                                                    if (_logicDevice.Datasets[i].ApplicationID == item.GOID && _logicDevice.Datasets[i].DataSetRef == item.DataSet && _logicDevice.Datasets[i].ControlBlockRef == _logicDevice.IEDName + _logicDevice.LDName + "/" + item.GOCBRef)
                                                    {
                                                        item.GOCBRef = item.GOCBRef.Replace("$GO$", "$RG$");
                                                    }

                                                }
                                                exprGCB = commonPath + "/*[local-name()='GCB'][@Name = '" + _logicDevice.Datasets[i].ControlBlockRef + "'][@appID = '" + _logicDevice.Datasets[i].ApplicationID + "'][@datSet = '" + _logicDevice.Datasets[i].DataSetRef + "']";
                                                
                                                XmlNodeList mcastIDnode = xmlDoc.SelectNodes(exprGCB + "[@Type='R-GOOSE']" + "/*[local-name()='IP_IGMPv3Src']");
                                                if (mcastIDnode.Count > 0) _logicDevice.Datasets[i].SrcIPAddress = mcastIDnode[0].Attributes["Name"].Value;

                                                mcastIDnode = xmlDoc.SelectNodes(exprGCB + "[@Type='R-GOOSE']" + "/*[local-name()='IP']");
                                                if (mcastIDnode.Count > 0) _logicDevice.Datasets[i].MulticastAddress = mcastIDnode[0].Attributes["Name"].Value;

                                                _logicDevice.Datasets[i].ControlBlockRef = _logicDevice.Datasets[i].ControlBlockRef.Replace("$GO$", "$RG$");

                                                if (Local)
                                                {
                                                    // A destination MAC is first requested from the
                                                    // discovery instance through a 25-byte native
                                                    // buffer; if still empty or all zeros it is derived
                                                    // from the multicast IP with IPtoMAC.
                                                    if (String.IsNullOrEmpty(_logicDevice.Datasets[i].DestMACAddress))
                                                    {
                                                        byte[] byMacAdd = new byte[25];
                                                        IntPtr intPtrMacAdd = System.Runtime.InteropServices.Marshal.AllocHGlobal(byMacAdd.Length);
                                                        Marshal.Copy(intPtrMacAdd, byMacAdd, 0, 25);
                                                        _logicDevice.Datasets[i].DestMACAddress = m_GlobalVars.m_DiscvInstnce.getDestMAC(_logicDevice.Datasets[i].MulticastAddress, intPtrMacAdd);
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(_logicDevice.Datasets[i].DestMACAddress) || _logicDevice.Datasets[i].DestMACAddress == "00-00-00-00-00-00")
                                                {
                                                    if (!string.IsNullOrEmpty(_logicDevice.Datasets[i].MulticastAddress))
                                                    {
                                                        _logicDevice.Datasets[i].DestMACAddress = m_GlobalVars.m_DiscvInstnce.IPtoMAC(_logicDevice.Datasets[i].MulticastAddress);
                                                    }
                                                }
                                            }
                                            try
                                            {

                                                // MinTime and MaxTime are read for every matched
                                                // GCB, GOOSE or R-GOOSE; a missing Name attribute is
                                                // logged and skips only these two values.
                                                XmlNodeList minTimenode = xmlDoc.SelectNodes(exprGCB + "/*[local-name()='MinTime']");
                                                if (minTimenode.Count > 0) _logicDevice.Datasets[i].MinTime = minTimenode[0].Attributes["Name"].Value;

                                                XmlNodeList maxTimenode = xmlDoc.SelectNodes(exprGCB + "/*[local-name()='MaxTime']");
                                                if (maxTimenode.Count > 0) _logicDevice.Datasets[i].MaxTime = maxTimenode[0].Attributes["Name"].Value;
                                            }
                                            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }

                                            // Only the first matching GCB is used per dataset.
                                            break;
                                        }
                                    }

                                }


                            }



                        }
                    }
                    catch (Exception ex1)
                    { LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace); }

                    try
                    {
                        // Progress runs from 80 towards 100 in integer steps of 20 divided by the
                        // domain count: three domains give 86, 92 and 98, one gives 100, and more
                        // than 20 give a step of 0. Exceptions from subscribers are ignored.
                        if (StatusEvent_NewStatus != null)
                            StatusEvent_NewStatus("Filling Information for IED: " + IEDName + "\nFilling Information for LD: " + _logicDevice + "(" + (iCurDom + 1) + " out of " + (int)DomainStruct.iNoOfDoms + ")", 80 + ((iCurDom + 1) * (20 / (int)DomainStruct.iNoOfDoms)));
                    }
                     catch { }
                    // Short pause per domain before the device is added to the IED.
                    System.Threading.Thread.Sleep(10);
                    CS_Class.Add(_logicDevice);
                }

                // Runtime is off for every newly read IED, replacing whatever UpdateIEDConfig
                // copied earlier.
                CS_Class.EnableRuntime = false;

                //Take care of IED that have a same IED name bug different IP address
                if (m_bReplaceIED)
                {
                    if (m_RepeatingIEDName.Length > 0)
                    {
                        if (!IsComparison)
                        {
                            IED ied = m_GlobalVars.IEDColl[m_RepeatingIEDName];
                            if (ied != null)
                                m_GlobalVars.IEDColl.RemoveIED(ied);
                        }
                    }
                }

                if (StatusEvent_NewStatus != null)
                    StatusEvent_NewStatus(CS_Class.Name + " Finishing", 100);
                
                try
                {
                    //Free structures
                    IntPtr pntrFreeLeaves = GetProcAddress(m_PDSDll, "_freeConfiguration@4");
                    // Native memory behind DomainStruct is released only after every domain has
                    // been marshalled into managed objects; exceptions from this step are ignored.
                    if (pntrFreeLeaves == IntPtr.Zero) return null;
                    DelFreeMemory free_memory = (DelFreeMemory)Marshal.GetDelegateForFunctionPointer(pntrFreeLeaves, typeof(DelFreeMemory));
                    iResult = free_memory(ref DomainStruct);
                }
                catch (Exception ex) { }
                return CS_Class;
            }
            catch(Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); m_HasError = true; return null; }
            finally
            {
                // The library is freed on every exit path; a failed release sets m_HasError even
                // when CS_Class is returned, so callers check both.
                if (m_PDSDll != IntPtr.Zero)
                {
                    bool bFreeRslt = FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(1000);
                    System.GC.Collect();
                    if (!bFreeRslt)
                    {
                        m_HasError = true;
                        m_PDSDll = IntPtr.Zero;
                    }
                }
                // tempIED serves only to copy settings during this read; outside comparison mode
                // it is dropped afterwards together with the configured leaf names.
                if (!IsComparison)
                {
                    m_GlobalVars.tempIED = null;
                    m_GlobalVars._ConfiguredLeafNames.Clear();
                }
            }
        }

        /// <summary>
        /// Looks through stored *-Tree.xml files whose names start with ServerName for any FC
        /// element named RG. The file pattern is a prefix, so "IED1" also matches
        /// "IED10-0-Tree.xml". A read error ends the search with false, since a hit leaves the loop
        /// immediately.
        /// </summary>
        private bool HasRGOOSEData(string ServerName)
        {
            bool bHasRGOOSE = false;
            try
            {

                DirectoryInfo di = new DirectoryInfo(GStaticVars.AppDataPath + "\\IEC61850");
                FileInfo[] rgInfo = di.GetFiles(ServerName + "*-Tree.xml");

                foreach (FileInfo fi in rgInfo)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(GStaticVars.AppDataPath + "\\IEC61850\\" + fi.Name);
                    string commonPath = @"/*[local-name()='SCL']/*[local-name()='IED']/*[local-name()='LD']/*[local-name()='LN']/*[local-name()='FC'][@Name = 'RG']";

                    XmlNodeList RGOOSEnode = xmlDoc.SelectNodes(commonPath);

                    if (RGOOSEnode.Count > 0)
                    {
                        bHasRGOOSE = true;
                        break;
                    }
                }
            }
            catch { }

            return bHasRGOOSE;
        }

        /// <summary>
        /// Replaces the server's browse folder with a fresh one and has remote discovery fill it
        /// for IP; the guard keeps any deletion inside the IEDBrowse folder of the application data
        /// path.
        /// </summary>
        private void createRGOOSECB(string IP, string strFldrPath)
        {
            if (!IsInsideFolder(strFldrPath, GStaticVars.AppDataPath + "\\IEDBrowse"))
            {
                LogUtils.Instance.WriteToLog("R-GOOSE folder is outside the browse folder: " + strFldrPath);
                return;
            }

            if (Directory.Exists(strFldrPath))
            {
                // Deletes the whole folder and its contents so that goose_info.xml and other files
                // from an earlier browse of this server cannot mix with the new discovery output.
                Directory.Delete(strFldrPath, true);
            }

            System.Threading.Thread.Sleep(1);
            Directory.CreateDirectory(strFldrPath);

            // Discovery output lands in strFldrPath, where the dataset conversion and
            // getMultiCastIP read goose_info.xml.
            m_GlobalVars.m_RemoteIEDDiscovery.GetRemoteIEDInfo(IP, strFldrPath);
        }

        /// <summary>
        /// Returns true only for paths strictly below baseFolder after full-path normalisation.
        /// With base C:\Data\IEDBrowse, C:\Data\IEDBrowse\IED1 gives true; the base itself gives
        /// false because fullBase ends with a separator; C:\Data\IEDBrowseX\a and
        /// C:\Data\IEDBrowse\..\x give false. An empty server name yields the base itself, so that
        /// folder is left alone.
        /// </summary>
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds R-GOOSE control blocks from the RG elements of goose_info.xml for one LD, adding
        /// each to logicalDevice.GOCBs and counting it in XMLDom.NoOfGOCBs. Each value is the Name
        /// attribute of a child element, empty when the child is missing. MinTime and MaxTime go
        /// through Convert.ToInt32, so an empty or non-numeric value throws and the empty catch
        /// ends the whole scan; NdsCom "0" maps to false, anything else to true.
        /// </summary>
        private void GetRGOOSECBs(string IP, string strFldrPath, IED _IED, ref LogicalDevice logicalDevice, ref XML_DOMAIN_Struct XMLDom)
        {
            try
            {
                GOCBINFO gocbRG = null;

                if (File.Exists(strFldrPath + "\\goose_info.xml"))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strFldrPath + "\\goose_info.xml");

                    string commonPath = @"/*[local-name()='SCL']/*[local-name()='IED'][@Name = '" + logicalDevice.IEDName + "']/*[local-name()='LD'][@Name = '" + logicalDevice.LDName + "']";

                    XmlNodeList LNnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']");

                    foreach (XmlNode _LN in LNnodes)
                    {
                        // For each LN with a positive NUM_RG, every RG under any LN of the LD is
                        // read.
                        if (Convert.ToInt32(_LN.Attributes.GetNamedItem("NUM_RG").Value) > 0)
                        {

                            XmlNodeList RGOOSEnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG']");

                            foreach (XmlNode _RGOOSE in RGOOSEnodes)
                            {
                                String xmlRGName = _RGOOSE.Attributes["Name"].Value;

                                String xmlDatSet = "";

                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='DATASET_REF']").Count > 0)
                                {
                                    xmlDatSet = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='DATASET_REF']")[0].Attributes["Name"].Value;
                                }


                                String xmlGOID = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='GOID']").Count > 0)
                                {
                                    xmlGOID = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='GOID']")[0].Attributes["Name"].Value;
                                }



                                String xmlDataSet = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='DATASET']").Count > 0)
                                {
                                    xmlDataSet = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='DATASET']")[0].Attributes["Name"].Value;
                                }



                                String xmlVID = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='VID']").Count > 0)
                                {
                                    xmlVID = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='VID']")[0].Attributes["Name"].Value;
                                }


                                String xmlpriority = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='PRIORITY']").Count > 0)
                                {
                                    xmlpriority = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='PRIORITY']")[0].Attributes["Name"].Value;
                                }


                                String xmlappid = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='APPID']").Count > 0)
                                {
                                    xmlappid = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='APPID']")[0].Attributes["Name"].Value;
                                }


                                String xmlConfrev = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='ConfRev']").Count > 0)
                                {
                                    xmlConfrev = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='ConfRev']")[0].Attributes["Name"].Value;
                                }


                                String xmlMinTime = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='MinTime']").Count > 0)
                                {
                                    xmlMinTime = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='MinTime']")[0].Attributes["Name"].Value;
                                }


                                String xmlMaxTime = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='MaxTime']").Count > 0)
                                {
                                    xmlMaxTime = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='MaxTime']")[0].Attributes["Name"].Value;
                                }


                                String xmlNdsCom = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='NdsCom']").Count > 0)
                                {
                                    xmlNdsCom = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='NdsCom']")[0].Attributes["Name"].Value;
                                }


                                String xmlIP = "";
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='IP']").Count > 0)
                                {
                                    xmlIP = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + xmlRGName + "']/*[local-name()='IP']")[0].Attributes["Name"].Value;
                                }

                                gocbRG = new GOCBINFO(xmlRGName, xmlGOID, xmlDataSet, xmlVID, xmlpriority, "", xmlappid, xmlConfrev, Convert.ToInt32(xmlMaxTime), Convert.ToInt32(xmlMinTime), 2, xmlNdsCom == "0" ? false : true, "s", "s", "R-GOOSE", xmlIP, xmlDatSet);
                                logicalDevice.GOCBs.Add(gocbRG);
                                XMLDom.NoOfGOCBs = XMLDom.NoOfGOCBs + 1;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Hands out a new local source MAC on each call by incrementing the decimal value of the
        /// last two characters of the stored default: "AB-CD-EF-00-00-05" becomes
        /// "AB-CD-EF-00-00-06" and is stored back. With no default yet, the fixed start address is
        /// stored and returned as is. Past 99 the suffix grows to three digits, and a non-decimal
        /// suffix makes Convert throw, giving an empty string.
        /// </summary>
        private String getDefaultMACAddress()
        {
            try
            {
                string defMACAddr = m_GlobalVars.DefaultMACAddress;

                if (String.IsNullOrEmpty(m_GlobalVars.DefaultMACAddress))
                {
                    m_GlobalVars.DefaultMACAddress = defMACAddr = "AB-CD-EF-00-00-00";
                    return defMACAddr;
                }

                int iTempMacVal = Convert.ToInt32(defMACAddr.Substring(defMACAddr.Length - 2));
                iTempMacVal = iTempMacVal + 1;

                defMACAddr = defMACAddr.Substring(0, 15) + iTempMacVal.ToString().PadLeft(2, '0');
                m_GlobalVars.DefaultMACAddress = defMACAddr;

                return defMACAddr;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Registers getMACCallBack with the native initializePing export; returns false when the
        /// export is missing or registration throws. The delegate is kept in m_DelGetMAC so it
        /// stays reachable while native code holds it.
        /// </summary>
        private bool MACAddressCallBack()
        {
            try
            {
                m_DelGetMAC = new delCallBackForMAC(getMACCallBack);
                
                PntrGetCallBacksForMAC = GetProcAddress(m_PDSDll, "_initializePing@4");
                if (PntrGetCallBacksForMAC == IntPtr.Zero)
                    return false;
                _MACCallBack = (delMACAddressCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForMAC, typeof(delMACAddressCallBack));
                _MACCallBack(m_DelGetMAC);
                return true;

            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return false; }
        }

        /// <summary>
        /// Native MAC report: marks the search done even for an empty report and keeps the part
        /// before the first '|' in upper case, so "00-1a-2b-3c-4d-5e|x" gives "00-1A-2B-3C-4D-5E".
        /// </summary>
        private void getMACCallBack(string MACAddress)
        {
            try
            {
                macAddressFound = true;

                if (!String.IsNullOrEmpty(MACAddress))
                {
                    srcMACAddress = MACAddress.Split('|')[0].ToUpper();
                }
            }
            catch { ; }

        }

        private List<String> readNetworkInfo(string interfaceName)
        {
            List<String> arrAdapter = new List<String>();

            try
            {
                foreach (NetworkInterface netInt in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if ((netInt.NetworkInterfaceType == NetworkInterfaceType.Ethernet) ||
                        (netInt.NetworkInterfaceType == NetworkInterfaceType.Wireless80211))
                    {
                        IPInterfaceProperties properties = netInt.GetIPProperties();
                        PhysicalAddress NetworkCardAddress = netInt.GetPhysicalAddress();

                        foreach (UnicastIPAddressInformation addr in properties.UnicastAddresses)
                        {
                            if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                if (addr.IPv4Mask != null)
                                {
                                    arrAdapter.Add(addr.Address + ":" + addr.IPv4Mask);
                                }
                            }
                        }
                    }
                }
            }
            catch (NetworkInformationException) { }
            return arrAdapter;
        }

        /// <summary>
        /// Learns the device MAC: the native ping module is started for IP on the selected card
        /// while managed pings create traffic, and getMACCallBack sets srcMACAddress and
        /// macAddressFound. The stop export is called whenever the callback was registered, even if
        /// the start export was not found. All errors are swallowed, leaving srcMACAddress as it
        /// was.
        /// </summary>
        private void getMacAddressBYPing(string IP)
        {
            try
            {
                if (MACAddressCallBack())
                {
                    PntrGetCallBackStartPing = GetProcAddress(m_PDSDll, "_start_ping_sub@8");
                    if (PntrGetCallBackStartPing != IntPtr.Zero)
                    {
                        _startPing = (delCallBackForStartPing)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartPing, typeof(delCallBackForStartPing));

                        macAddressFound = false;

                        // Entries of the network list only decide how many attempts run: every
                        // entry containing ':' triggers one, and each uses the same card id.
                        string[] Network = m_GlobalVars.getAvailableNetworkIDs();

                        foreach (String strNetwork in Network)
                        {
                            if (strNetwork.Split(':').Length > 1)
                            {
                                String selectedNWID = string.Empty;

                                // The card id is the second ':'-separated part of the current card
                                // string, so "Card:ID" gives "ID"; without ':' an empty id is
                                // passed.
                                if (GStaticVars.sCurrentNetworkCardID.Split(':').Length > 1)
                                    selectedNWID = GStaticVars.sCurrentNetworkCardID.Split(':')[1];

                                _startPing(IP, Marshal.StringToHGlobalAnsi(selectedNWID.Trim()));
                                Ping p = new Ping();
                                // Up to 10 pings with a 1-second timeout each. The loop ends
                                // early once the native callback reports a MAC. Each network entry
                                // then waits another 5 seconds before the flag is checked again.
                                for (int i = 0; i < 10; i++)
                                {
                                    p.Send(IP, 1000);
                                    if (macAddressFound)
                                        break;
                                }
                                System.Threading.Thread.Sleep(5000);
                                if (macAddressFound)
                                    break;
                            }
                        }
                    }
                    PntrGetCallBackStopPing = GetProcAddress(m_PDSDll, "_stop_ping_sub@0");
                    if (PntrGetCallBackStopPing != IntPtr.Zero)
                    {
                        _stopPing = (delCallBackForStopPing)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopPing, typeof(delCallBackForStopPing));
                        _stopPing();
                    }
                }
            }
            catch {; }
        }

        private List<String> listIPAddresses(List<String> networkInfoList)
        {
            List<String> arrIPAddresses = new List<String>();

            try
            {
                IPSegment _IPSegment = null;

                string IP = "", iNetMask = "";
                List<string> arrTemp = new List<string>();

                foreach (String item in networkInfoList)
                {
                    IP = item.Split(':')[0];

                    try
                    {
                        string[] a = IP.Split('.');

                        if (!arrTemp.Contains(a[0] + "." + a[1] + "." + a[2]))
                        {
                            arrIPAddresses.Add(a[0] + "." + a[1] + "." + a[2]);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch { }

                    iNetMask = item.Split(':')[1];

                    if (!String.IsNullOrEmpty(iNetMask))
                    {
                        _IPSegment = new IPSegment(IP, iNetMask);

                        foreach (UInt32 addr in _IPSegment.Hosts())
                        {
                            /*Exclude those IP with only 3 dots and ignore loopback address*/
                            if (IpHelpers.ToIpString(addr).Split('.').Length > 3)
                            {
                                arrIPAddresses.Add(IpHelpers.ToIpString(addr));
                            }
                        }
                    }
                }

            }
            catch { }


            return arrIPAddresses;
        }

        /// <summary>
        /// Reads Size consecutive native structs starting at Pntr and adds what they describe to
        /// _LogiDevice, choosing the layout by StrType; a null or non-positive pointer adds
        /// nothing. Each dataset entry calls this method again with XML_LEAF and its own leaf
        /// pointer, passing the index of the new dataset in _LogiDevice.Datasets. Datasets also go
        /// into the global dataset collection, replacing an earlier entry with the same references
        /// and source MAC.
        /// </summary>
        private void ConvertIntPtrToCSClassObj(IntPtr Pntr, StructType StrType, Int32 Size, ref LogicalDevice _LogiDevice, bool IsLeefToDataSet, int DataSetIndex, bool Local, XmlNodeList MinMaxTimeList, string accessPoint, string srcMACAddress, string xmlFilePath, string srcIP, int ServerIndex, string fileName)
        {
            IntPtr ptr = Pntr;
            if (ptr.ToInt32() > 0)
            {
                if (StrType == StructType.XML_DATSET)
                {
                    XML_DATSET_Struct dataset;
                    string sLDeviceName = _LogiDevice.DomainName;
                    string DataSetName = "";
                    int iDataSetCount = 0;
                    string DataSetRef = "";
                    string ControlBlockRef = "";
                    DataSet _dset = null;
                    string head = "";
                    List<DataSet> source = null;

                    for (int iddset = 0; iddset < Size; iddset++)
                    {
                        dataset = (XML_DATSET_Struct)Marshal.PtrToStructure(ptr, typeof(XML_DATSET_Struct));
                        // GOCBs whose DataSet equals the full reference "domain/name" belong to
                        // this dataset; the query is lazy and runs again each time it is counted
                        // or indexed.
                        IEnumerable<GOCBINFO> _GOCBCollection = (from gocb in _LogiDevice.GOCBs.Cast<GOCBINFO>()
                                                                 where gocb.DataSet.Equals(sLDeviceName + "/" + dataset.DataSetName)
                                                                 select gocb);

                        DataSetName = dataset.DataSetName;
                        // Takes the text after the first '$': "LLN0$DS1" gives DataSetName "DS1"
                        // and no prefix, and a name ending in '$' keeps its full form. A name
                        // without '$', such as "DS1", gets the prefix "LNN0$", so DataSetRef
                        // becomes "domain/LNN0$DS1".
                        if (dataset.DataSetName.Contains("$"))
                        {
                            if (dataset.DataSetName.Length > dataset.DataSetName.IndexOf("$") + 1)
                            {
                                DataSetName = dataset.DataSetName.Substring(dataset.DataSetName.IndexOf("$") + 1);
                            }
                            head = "";
                        }
                        else
                        {
                            DataSetName = dataset.DataSetName;
                            head = "LNN0$";
                        }

                        if (dataset.DataSetName.Length > 0)
                        {
                            DataSetRef = _LogiDevice.DomainName + "/" + head + dataset.DataSetName;
                        }
                        else
                        {
                            DataSetRef = "";
                        }

                        // One DataSet is created per control block that uses this dataset.
                        if ((from gocb in _GOCBCollection
                             select gocb).Count() > 0)
                        {
                            for (int xd = 0; xd < (from gocb in _GOCBCollection
                                                   select gocb).Count(); xd++)
                            {

                                ControlBlockRef = _LogiDevice.DomainName + "/" + _GOCBCollection.ElementAt(xd).GOCBRef;

                                // A dataset with the same control block, dataset reference, GOID
                                // and source MAC elsewhere in the global IED collection is
                                // deleted, its name is appended to
                                // frmGOOSEEditorMain.repeatingstations and m_bReplaceIED is set.
                                DataSet repeatDataset = m_GlobalVars.IEDColl.FindDataSet(ControlBlockRef, DataSetRef, _GOCBCollection.ElementAt(xd).GOID, srcMACAddress);
                                if (repeatDataset != null)
                                {
                                    frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + dataset.DataSetName + "\n";
                                    m_GlobalVars.IEDColl.DeleteDataSet(repeatDataset, m_GlobalVars);
                                    m_bReplaceIED = true;
                                }

                                
                                // Skips control blocks for which this device already holds the
                                // dataset.
                                if (_LogiDevice.FindDataSet(ControlBlockRef, DataSetRef, _GOCBCollection.ElementAt(xd).GOID) == null)
                                {
                                    String gooseSrcIP = string.Empty;
                                    bool bNonRGOOSE = true;
                                    // Remote reads check goose_info.xml for an RG element named
                                    // IED name + LD name + "/" + GOCBRef; a hit marks the dataset
                                    // as R-GOOSE and takes the Name of its IP child as source IP.
                                    if (!Local)
                                    {
                                        try
                                        {
                                            string goose_infoFileName = xmlFilePath + "\\goose_info.xml";
                                            if (File.Exists(goose_infoFileName))
                                            {
                                                

                                                XmlDocument xmlDoc = new XmlDocument();
                                                xmlDoc.Load(goose_infoFileName);
                                                string RefCPath = _LogiDevice.IEDName + _LogiDevice.LDName + "/" + _GOCBCollection.ElementAt(xd).GOCBRef;
                                                string commonPath = @"/*[local-name()='SCL']/*[local-name()='IED'][@Name = '" + _LogiDevice.IEDName + "']/*[local-name()='LD'][@Name = '" + _LogiDevice.LDName + "']";

                                                XmlNodeList LNnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']");

                                                foreach (XmlNode _LN in LNnodes)
                                                {

                                                    bool bRGfound = false;
                                                    if (Convert.ToInt32(_LN.Attributes.GetNamedItem("NUM_RG").Value) > 0)
                                                    {

                                                        XmlNodeList RGOOSEnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG']");

                                                        foreach (XmlNode _RGOOSE in RGOOSEnodes)
                                                        {
                                                            if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + RefCPath + "']").Count > 0)
                                                            {
                                                                bNonRGOOSE = false;

                                                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + RefCPath + "']/*[local-name()='IP']").Count > 0)
                                                                {
                                                                    gooseSrcIP = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + RefCPath + "']/*[local-name()='IP']")[0].Attributes["Name"].Value;
                                                                }
                                                                bRGfound = true;
                                                                break;
                                                            }
                                                        }

                                                    }

                                                    if (bRGfound)
                                                        break;
                                                }



                                            }
                                        }
                                        catch { }
                                    }
                                    if (gooseSrcIP == string.Empty)
                                    {
                                        gooseSrcIP = "0.0.0.0";
                                    }

                                    _dset = new DataSet(DataSetName, ControlBlockRef, _GOCBCollection.ElementAt(xd).GOID,
                                        dataset.NoOfDv,
                                        dataset.DataSetIndex, _GOCBCollection.ElementAt(xd).VLANID, _GOCBCollection.ElementAt(xd).VLANPriority, _GOCBCollection.ElementAt(xd).MACAddress,
                                        _GOCBCollection.ElementAt(xd).AppID,
                                        _LogiDevice.IEDName, _LogiDevice.LDName, DataSetRef, true, _GOCBCollection.ElementAt(xd).ConfigRev, _GOCBCollection.ElementAt(xd).MaxTime.ToString(),
                                        _GOCBCollection.ElementAt(xd).MinTime.ToString(), _GOCBCollection.ElementAt(xd).Multipler.ToString(), srcMACAddress, 2000, bNonRGOOSE, gooseSrcIP, srcIP);

                                


                                    _LogiDevice.Datasets.Add(_dset);

                                    // Only the first earlier entry with the same dataset
                                    // reference, control block and source MAC is removed before
                                    // the new one is added.
                                    source = (from x in m_GlobalVars._DatasetCollection
                                              where (x.DataSetRef.Equals(DataSetRef) && x.ControlBlockRef.Equals(ControlBlockRef) && x.SourceMACAddress.Equals(srcMACAddress))
                                              select x).ToList<DataSet>();

                                    if (source.Count() > 0)
                                    {
                                        m_GlobalVars._DatasetCollection.Remove(source[0]);
                                    }
                                    m_GlobalVars._DatasetCollection.Add(_dset);
                                    // iDataSetCount counts only the datasets added in this call,
                                    // so it equals the new dataset's position in
                                    // _LogiDevice.Datasets only when that list was empty when this
                                    // call began.
                                    ConvertIntPtrToCSClassObj(dataset.Leaves, StructType.XML_LEAF, dataset.NoOfDv, ref _LogiDevice, true, iDataSetCount, Local, null, accessPoint, srcMACAddress, xmlFilePath, srcIP, ServerIndex, fileName);
                                    _LogiDevice.HasGooseDataset = true;
                                    iDataSetCount++;
                                    ReportProgress(iddset, sReadingDataset + ": " + dataset.DataSetName, 2);
                                }
                            }
                        }
                        else
                        {
                            // For datasets with no control block of matching full reference, a
                            // GOCB whose DataSet equals the short name is used when present;
                            // otherwise defaults apply (MaxTime 1200, MinTime 1, type GOOSE, empty
                            // references).
                            bool bSrcGOOSE = false;
                            GOCBINFO curGOCB = null;
                            string GOCBRef = "", GOID = "", VLANID = "", VLANPriority = "", MacAdd = "", APPID = "",
                                 ConfigRev = "0", MaxTime = "1200", MinTime = "1", GOOSEType = "GOOSE", destIPAddr = string.Empty;

                            foreach (GOCBINFO item in _LogiDevice.GOCBs)
                            {
                                if (item.DataSet == DataSetName)
                                {
                                    bSrcGOOSE = true;
                                    curGOCB = item;
                                    break;
                                }
                            }

                            /*If source GOOSEs contain named control block*/
                            if (curGOCB != null)
                            {
                                GOCBRef = curGOCB.GOCBRef;
                                GOID = curGOCB.GOID;
                                APPID = curGOCB.AppID;
                                VLANID = curGOCB.VLANID;
                                VLANPriority = curGOCB.VLANPriority;
                                ConfigRev = curGOCB.ConfigRev;
                                MaxTime = curGOCB.MaxTime.ToString();
                                MinTime = curGOCB.MinTime.ToString();
                                GOOSEType = curGOCB.GOType;
                                destIPAddr = curGOCB.DestIP;


                            }
                            // The destination IP of the control block is kept both as MacAdd and
                            // as MulticastAddress.
                            if (!String.IsNullOrEmpty(destIPAddr))
                            {
                                MacAdd = destIPAddr.Trim();
                            }
                            _dset = new DataSet(DataSetName, GOCBRef, GOID,
                                dataset.NoOfDv, dataset.DataSetIndex,
                                VLANID, VLANPriority, MacAdd, APPID, _LogiDevice.IEDName, _LogiDevice.LDName, DataSetRef,
                                bSrcGOOSE, ConfigRev, MaxTime, MinTime, "2", srcMACAddress, 2000, GOOSEType == "GOOSE"? true: false);

                            // Only non-GOOSE types take the IP given to GetIEDCapability as their
                            // source IP.
                            if (!String.IsNullOrEmpty(srcIPAddress) && GOOSEType != "GOOSE")
                            {
                                _dset.SrcIPAddress = srcIPAddress;
                            }

                            _dset.MulticastAddress = destIPAddr;

                                _LogiDevice.Datasets.Add(_dset);
                            source = (from x in m_GlobalVars._DatasetCollection
                                      where (x.DataSetRef.Equals(DataSetRef) && x.ControlBlockRef.Equals(ControlBlockRef) && x.SourceMACAddress.Equals(srcMACAddress))
                                      select x).ToList<DataSet>();

                            if (source.Count() > 0)
                            {
                                m_GlobalVars._DatasetCollection.Remove(source[0]);
                            }

                            m_GlobalVars._DatasetCollection.Add(_dset);

                            ConvertIntPtrToCSClassObj(dataset.Leaves, StructType.XML_LEAF, dataset.NoOfDv, ref _LogiDevice, true, iDataSetCount, Local, null, accessPoint, srcMACAddress, xmlFilePath, srcIP, ServerIndex, fileName);
                            iDataSetCount++;
                        }


                        // Moves to the next dataset struct after its leaves have been read.
                        ptr = (IntPtr)(ptr.ToInt32() + Marshal.SizeOf(dataset));
                    }
                }
                else
                {
                    if (StrType == StructType.XML_LEAF)
                    {
                        List<LEAF> leafCollection = new List<LEAF>();
                        // Stored leaves of every LD of tempIED are loaded once per call as the
                        // source for UpdateLeafConfig.
                        if (IsCapabiltyReq && m_GlobalVars.tempIED != null)
                        {
                            foreach (LogicalDevice Un_LogiDevice in m_GlobalVars.tempIED)
                            {
                                leafCollection.AddRange(m_GlobalVars.readLeavesFromFile(m_GlobalVars.tempIED.Name, m_GlobalVars.tempIED.ServerIndex, Un_LogiDevice.LDName, m_GlobalVars.tempIED.IPAddress));
                            }
                        }
                        LEAFNOD_Struct Leaves;
                        LEAF Leaf;
                        
                        for (int i = 0; i < Size; i++)
                        {
                            Leaves = (LEAFNOD_Struct)Marshal.PtrToStructure(ptr, typeof(LEAFNOD_Struct));
                            ptr = (IntPtr)(ptr.ToInt32() + Marshal.SizeOf(Leaves));
                            Leaf = new LEAF();


                            if (IsLeefToDataSet)
                            {
                                // Dataset leaves get a dotted path of LD name and leaf name, so LD
                                // "LD0" and "LLN0$ST$Mod" give "LD0.LLN0.ST.Mod"; the full leaf
                                // path joins IED name, LD name and the LeafName set by
                                // AddLEAFValues.
                                Leaf.AddLEAFValues(Leaves.Name, Leaves.IEC61850type, Leaves.SCADAtype, Leaves.DrvrName, Leaves.LDName + "." + Leaves.Name.Replace("$", "."), "", Leaves.LDName, srcIP);
                                Leaf._fullLeafPath = _LogiDevice.IEDName + Leaves.LDName + Leaf.LeafName;
                                // DataSetIndex has to point at the dataset created just before
                                // this recursive call.
                                _LogiDevice.Datasets[DataSetIndex].Leaves.Add(Leaf);
                            }
                            else
                            {
                                Leaf.AddLEAFValues(_LogiDevice, Leaves.Name, Leaves.IEC61850type, Leaves.SCADAtype, Leaves.DrvrName, srcIP);
                                if (IsCapabiltyReq)
                                    UpdateLeafConfig(Leaf, leafCollection);

                            }
                            // Sleeps 12 ms on every 500th leaf, counting from the first.
                            ReportProgress(i, sReadingLeaves + ": " + Leaves.Name, 500);
                        }

                    }
                    else if (StrType == StructType.GOCBINFO)
                    {

                        GOCBINFO_Struct GOCBInfo;
                        GOCBINFO GOCB;
                        String strMACID = "";
                        String[] macidarr = null;
                       
                        string sAppID = "";
                       
                        for (int i = 0; i < Size; i++)
                        {
                            GOCBInfo = (GOCBINFO_Struct)Marshal.PtrToStructure(ptr, typeof(GOCBINFO_Struct));
                            // Normalises the MAC text: fewer than six '-' parts give all zeros;
                            // otherwise each part is left-padded to two characters, so
                            // "1-c-cd-1-0-1" becomes "01-0c-cd-01-00-01" with case kept, and more
                            // than six parts are all joined.
                            strMACID = GOCBInfo.mac_id;
                            macidarr = strMACID.Split('-');
                            strMACID = "";
                            if (macidarr == null)
                            {
                                strMACID = "00-00-00-00-00-00";
                            }
                            else if (macidarr.Length < 6)
                            {
                                strMACID = "00-00-00-00-00-00";
                            }
                            else
                            {
                                foreach (var item in macidarr)
                                {
                                    if (strMACID.Length == 0)
                                        strMACID += item.PadLeft(2, '0');
                                    else
                                        strMACID = strMACID + "-" + item.PadLeft(2, '0');
                                }

                            }
                            // APPID and VLAN id become uppercase hexadecimal without padding: 4096
                            // gives "1000" and 10 gives "A".
                            sAppID = String.Format("{0:X}", GOCBInfo.app_id);
                            String VLANID = String.Format("{0:X}", GOCBInfo.vlan_id);
                            // New control blocks start with MaxTime 1200 and MinTime 1 unless
                            // MinMaxTimeList overrides them below.
                            GOCB = new GOCBINFO(GOCBInfo.GOCBRef, GOCBInfo.GOID, GOCBInfo.DataSet,
                                VLANID, GOCBInfo.vlan_prior.ToString(),
                                strMACID, sAppID,
                                GOCBInfo.Config_Rev.ToString(),
                                1200, 1, 2, Convert.ToBoolean(GOCBInfo.Ndscom),"s","s","GOOSE","");
                            _LogiDevice.GOCBs.Add(GOCB);

                            ptr = (IntPtr)(ptr.ToInt32() + Marshal.SizeOf(GOCBInfo));

                            if (MinMaxTimeList != null)
                            {
                                try
                                {
                                    // Nodes whose parent's cbName equals the text after the last
                                    // '$' of GOCBRef apply, so "LLN0$GO$gcb01" matches cbName
                                    // "gcb01". Empty text gives 1 or 1200 and an empty unit gives
                                    // "ms"; a missing unit or cbName attribute or non-numeric text
                                    // throws, is logged and skips the remaining nodes of this
                                    // block.
                                    IEnumerable<XmlNode> _bb = (from oneNode in MinMaxTimeList.Cast<XmlNode>()
                                        where oneNode.ParentNode.Attributes["cbName"].Value.Equals(GOCBInfo.GOCBRef.Substring(GOCBInfo.GOCBRef.LastIndexOf('$') + 1))
                                                                select oneNode);

                                    if ((from nd in _bb
                                         select nd).Count() > 0)
                                    {
                                        for (int inode = 0; inode < (from nd in _bb
                                                                     select nd).Count(); inode++)
                                        {
                                            if ((from nd in _bb
                                                 select nd).ElementAt(inode).Name.Equals("MinTime"))
                                            {
                                                GOCB.MinTime = int.Parse(((from nd in _bb
                                                                           select nd).ElementAt(inode).InnerText.Length == 0 ? "1" : (from nd in _bb
                                                                                                                                      select nd).ElementAt(inode).InnerText));
                                                GOCB.MinTimeUnit = ((from nd in _bb
                                                                     select nd).ElementAt(inode).Attributes["unit"].Value.Length == 0 ? "ms" : (from nd in _bb
                                                                                                                                                select nd).ElementAt(inode).Attributes["unit"].Value);
                                            }
                                            else if ((from nd in _bb
                                                      select nd).ElementAt(inode).Name.Equals("MaxTime"))
                                            {
                                                GOCB.MaxTime = int.Parse(((from nd in _bb
                                                                           select nd).ElementAt(inode).InnerText.Length == 0 ? "1200" : (from nd in _bb
                                                                                                                                         select nd).ElementAt(inode).InnerText));
                                                GOCB.MaxTimeUnit = ((from nd in _bb
                                                                     select nd).ElementAt(inode).Attributes["unit"].Value.Length == 0 ? "ms" : (from nd in _bb
                                                                                                                                                select nd).ElementAt(inode).Attributes["unit"].Value);
                                            }
                                        }
                                    }
                                }catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
                            }


                            ReportProgress(i, sReadingCB + ": " + GOCBInfo.GOCBRef, 4);
                        }
                    }
                    else if (StrType == StructType.XML_RCB_INFO)
                    {
                        string DataSetName = "";
                        RCB_INFO rx;
                        RCBINFO_Struct curInfo;
                        
                        for (int i = 0; i < Size; i++)
                        {
                            curInfo = (RCBINFO_Struct)Marshal.PtrToStructure(ptr, typeof(RCBINFO_Struct));

                            if (curInfo.DataSet.Length > 0)
                            {
                                DataSetName = curInfo.DataSet;
                            }
                            else
                            {
                                DataSetName = "";
                            }

                            // Enable is true only for the text "true" in any letter case; the
                            // stored reference gets the domain name and '/' in front.
                            rx = new RCB_INFO(curInfo.BuffTm, curInfo.IngPd, curInfo.Buffered, curInfo.OptFlds,
                            curInfo.TrigOpts, curInfo.Enable.ToLower().Equals("true") ? true : false,
                            _LogiDevice.DomainName + "/" + curInfo.RCBRef, curInfo.RptID, DataSetName,
                                curInfo.RCBRef, ServerIndex);
                            _LogiDevice.BRCBs.Add(rx);
                            ptr = (IntPtr)(ptr.ToInt32() + Marshal.SizeOf(curInfo));

                            // Settings of the stored report with the same reference replace the
                            // values just read.
                            if (IsCapabiltyReq)
                                UpdateRCBConfig(_LogiDevice, rx, true);

                            ReportProgress(i, sReadingBRCB + ": " + curInfo.RCBRef, 4);

                        }

                    }
                    else if (StrType == StructType.XML_URCB_INFO)
                    {
                        string DataSetName = "";
                        RCB_INFO rx;
                        RCBINFO_Struct curInfo;
                       
                        for (int i = 0; i < Size; i++)
                        {
                            curInfo = (RCBINFO_Struct)Marshal.PtrToStructure(ptr, typeof(RCBINFO_Struct));

                            if (curInfo.DataSet.Length > 0)
                            {
                                DataSetName = curInfo.DataSet;
                            }
                            else
                            {
                                DataSetName = "";
                            }

                            rx = new RCB_INFO(curInfo.BuffTm, curInfo.IngPd, curInfo.Buffered, curInfo.OptFlds,
                            curInfo.TrigOpts, curInfo.Enable.ToLower().Equals("true") ? true : false,
                            _LogiDevice.DomainName + "/" + curInfo.RCBRef, curInfo.RptID, DataSetName,
                                curInfo.RCBRef, ServerIndex);
                            _LogiDevice.URCBs.Add(rx);

                            if (IsCapabiltyReq)
                                UpdateRCBConfig(_LogiDevice, rx, false);

                            ptr = (IntPtr)(ptr.ToInt32() + Marshal.SizeOf(curInfo));
                            ReportProgress(i, sReadingURCB + ":" + curInfo.RCBRef, 4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Tag attribute of the first child of any DATASET under the LD in the stored
        /// Tree.xml whose Name equals LeafName, or an empty string when none matches or anything
        /// fails.
        /// </summary>
        private String GetLDName(string IEDname, string LDname, int ServerIndex, string LeafName)
        { 
            string LDNameFound=string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(GStaticVars.AppDataPath + "\\IEC61850\\" + IEDname + "-" + ServerIndex + "-Tree.xml");
                string commonPath = @"/*[local-name()='IED'][@Name = '" + IEDname + "']/*[local-name()='LD'][@Name = '" + LDname + "']/*[local-name()='Datasets']/*[local-name()='DATASET']";

                XmlNodeList DSnodes = xmlDoc.SelectNodes(commonPath);
                bool bFound = false;
                foreach (XmlNode curDS in DSnodes)
                {
                if(bFound){break;}
                 foreach (XmlNode _XN in curDS.ChildNodes)
                 {
                     if(bFound){break;}
                     if (_XN.Attributes["Name"].Value == LeafName)
                     {
                         LDNameFound = _XN.Attributes["Tag"].Value;
                         bFound = true;
                     }
                 }
                }
            }
            catch { ;}
            return LDNameFound;                
        }
        /// <summary>
        /// Adds leaves for the LD from the stored Tree.xml of this server index, selecting the LD
        /// by _LogiDevice.LDName, which must already hold the device name. Each LN element becomes
        /// a LEAF whose full path joins IED, LD, "$" and leaf name, so "IED1", "LD0" and "Mod" give
        /// "IED1LD0$Mod"; child elements go to fillingLeaves. A missing file or attribute ends the
        /// work silently.
        /// </summary>
        public void ConvertXMLToCSClassObj(int serverIndex, string IEDName, string domainName, ref LogicalDevice _LogiDevice, string srcIP)
        {
            List<LEAF> leafCollection = new List<LEAF>();
            try
            {
                if (IsCapabiltyReq && m_GlobalVars.tempIED != null)
                {
                    foreach (LogicalDevice Un_LogiDevice in m_GlobalVars.tempIED)
                    {
                        leafCollection.AddRange(m_GlobalVars.readLeavesFromFile(m_GlobalVars.tempIED.Name, m_GlobalVars.tempIED.ServerIndex, Un_LogiDevice.LDName, m_GlobalVars.tempIED.IPAddress));
                    }
                }
                LEAF Leaf = new LEAF();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(GStaticVars.AppDataPath + "\\IEC61850\\" + IEDName + "-" + serverIndex + "-Tree.xml");
                string commonPath = @"/*[local-name()='IED'][@Name = '" + IEDName + "']/*[local-name()='LD'][@Name = '" + _LogiDevice.LDName + "']";

                XmlNodeList LNnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']");


                foreach (XmlNode LN in LNnodes)
                {

                    Leaf = new LEAF();
                    Leaf.AddLEAFValues(LN.Attributes["Leaf"].Value, LN.Attributes["IEC61850type"].Value, LN.Attributes["SCADAtype"].Value, LN.Attributes["drvrName"].Value, srcIP);
                    Leaf.IEDName = LN.Attributes["IED"].Value;
                    Leaf.LDName = LN.Attributes["LD"].Value;
                    Leaf._fullLeafPath = LN.Attributes["IED"].Value + LN.Attributes["LD"].Value + "$" + LN.Attributes["Leaf"].Value;

                    if (IsCapabiltyReq)
                        UpdateLeafConfig(Leaf, leafCollection);

                    if (LN.ChildNodes.Count > 0)
                    {
                        fillingLeaves(LN.ChildNodes, ref _LogiDevice, srcIP);
                    }
                }
                xmlDoc = null;
            }
            catch { }
        }

        /// <summary>
        /// Recursive part of the Tree.xml walk, applying the same handling to each child element
        /// and its descendants; the tempIED leaf list is loaded from files again at every level.
        /// </summary>
        private void fillingLeaves(XmlNodeList childNodes, ref LogicalDevice _LogiDevice, string srcIP)
        {
            List<LEAF> leafCollection = new List<LEAF>();
            try
            {
                if (IsCapabiltyReq && m_GlobalVars.tempIED != null)
                {
                    foreach (LogicalDevice Un_LogiDevice in m_GlobalVars.tempIED)
                    {
                        leafCollection.AddRange(m_GlobalVars.readLeavesFromFile(m_GlobalVars.tempIED.Name, m_GlobalVars.tempIED.ServerIndex, Un_LogiDevice.LDName, m_GlobalVars.tempIED.IPAddress));
                    }
                }

                LEAF Leaf;
                foreach (XmlNode LN in childNodes)
                {
                    Leaf = new LEAF();
                    Leaf.AddLEAFValues(LN.Attributes["Leaf"].Value, LN.Attributes["IEC61850type"].Value, LN.Attributes["SCADAtype"].Value, LN.Attributes["drvrName"].Value, srcIP);
                    Leaf.IEDName = LN.Attributes["IED"].Value;
                    Leaf.LDName = LN.Attributes["LD"].Value;
                    Leaf._fullLeafPath = LN.Attributes["IED"].Value + LN.Attributes["LD"].Value + "$" + LN.Attributes["Leaf"].Value;


                    if (IsCapabiltyReq)
                        UpdateLeafConfig(Leaf, leafCollection);


                    if (LN.ChildNodes.Count > 0)
                    {
                        fillingLeaves(LN.ChildNodes, ref _LogiDevice, srcIP);
                    }
                }
            }
            catch { }
        }

        public String getMultiCastIP(String ServerName, String GOCBRef, String IEDName, String LDName)
        {
            string IPAddr = string.Empty;

            try
            {
                string strFldrPath = GStaticVars.AppDataPath + "\\IEDBrowse\\" + ServerName;

                if (File.Exists(strFldrPath + "\\goose_info.xml"))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strFldrPath + "\\goose_info.xml");

                    string commonPath = @"/*[local-name()='SCL']/*[local-name()='IED'][@Name = '" + IEDName + "']/*[local-name()='LD'][@Name = '" + LDName + "']";

                    XmlNodeList LNnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']");

                    foreach (XmlNode _LN in LNnodes)
                    {

                        bool bRGfound = false;
                        if (Convert.ToInt32(_LN.Attributes.GetNamedItem("NUM_RG").Value) > 0)
                        {

                            XmlNodeList RGOOSEnodes = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG']");

                            foreach (XmlNode _RGOOSE in RGOOSEnodes)
                            {
                                if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + GOCBRef + "']").Count > 0)
                                {
                                    if (xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + GOCBRef + "']/*[local-name()='IP']").Count > 0)
                                    {
                                        IPAddr = xmlDoc.SelectNodes(commonPath + "/*[local-name()='LN']/*[local-name()='RG'][@Name = '" + GOCBRef + "']/*[local-name()='IP']")[0].Attributes["Name"].Value;
                                    }
                                    bRGfound = true;
                                    break;
                                }
                            }

                        }

                        if (bRGfound)
                            break;
                    }

                }
            }
            catch { }


            if (string.IsNullOrEmpty(IPAddr))
            {
                IPAddr = "0.0.0.0";
            }
            return IPAddr;
        }

        /// <summary>
        /// Copies display and configuration flags and the label from the first stored leaf with the
        /// same LeafName. Matching is by name only, so equal names in different LDs take the first
        /// stored one; nothing happens without tempIED or stored leaves.
        /// </summary>
        private void UpdateLeafConfig(LEAF _leaf, List<LEAF> leafCollection)
        {
            if (m_GlobalVars.tempIED == null)
                return;
            if (leafCollection.Count == 0)
                return;
            var result = from c in leafCollection.Cast<LEAF>() where c.LeafName.Equals(_leaf.LeafName) select c;
            if (result == null)
                return;

            if (result.Count() > 0)
            {
                _leaf._RuntimeLiveDataDispIndex = result.ElementAt(0)._RuntimeLiveDataDispIndex;
                _leaf._RuntimeLiveDataWatchDispIndex = result.ElementAt(0)._RuntimeLiveDataWatchDispIndex;
                _leaf._bConfiguredWidget = result.ElementAt(0)._bConfiguredWidget;
                _leaf._bConfiguredUML = result.ElementAt(0)._bConfiguredUML;
                _leaf._bConfiguredTrend = result.ElementAt(0)._bConfiguredTrend;
                _leaf._bConfigureComtrade = result.ElementAt(0)._bConfigureComtrade;
                _leaf._ShowLiveData = result.ElementAt(0)._ShowLiveData;

                _leaf.Label = result.ElementAt(0).Label;
            }

        }

        /// <summary>
        /// Copies EnableRuntime only when tempIED has the same name.
        /// </summary>
        private void UpdateIEDConfig(IED _CurIED)
        {
            if (m_GlobalVars.tempIED == null)
                return;
            if (!_CurIED.Name.Equals(m_GlobalVars.tempIED.Name))
                return;

            _CurIED.EnableRuntime = m_GlobalVars.tempIED.EnableRuntime;
        }
        /// <summary>
        /// Copies the report enable and live data flags from the first stored LD with the same
        /// domain name.
        /// </summary>
        private void UpdateLDConfig(LogicalDevice logDv)
        {
            if (m_GlobalVars.tempIED == null)
                return;

            foreach (LogicalDevice Un_LogiDevice in m_GlobalVars.tempIED)
            {
                if (Un_LogiDevice.DomainName.Equals(logDv.DomainName))
                {
                    logDv.IsAllBRCBEnabled = Un_LogiDevice.IsAllBRCBEnabled;
                    logDv.IsAllURCBEnabled = Un_LogiDevice.IsAllURCBEnabled;
                    logDv.AllReportEnabled = Un_LogiDevice.AllReportEnabled;
                    logDv.AllReportShowLiveData = Un_LogiDevice.AllReportShowLiveData;
                    logDv.IsAllBRCBShowLiveData = Un_LogiDevice.IsAllBRCBShowLiveData;
                    logDv.IsAllURCBShowLiveData = Un_LogiDevice.IsAllURCBShowLiveData;

                    break;
                }
            }
        }

        /// <summary>
        /// Copies enable, option and live data settings from stored reports with the same reference
        /// in the stored LD of the same domain name, searching BRCBs or URCBs by IsBRCB. Every
        /// matching stored report is applied in turn, so the last one wins.
        /// </summary>
        private void UpdateRCBConfig(LogicalDevice logDv, RCB_INFO rcbInf, bool IsBRCB)
        {
            if (m_GlobalVars.tempIED == null)
                return;

            foreach (LogicalDevice Un_LogiDevice in m_GlobalVars.tempIED)
            {
                if (Un_LogiDevice.DomainName.Equals(logDv.DomainName))
                {
                    if (IsBRCB)
                    {
                        foreach (RCB_INFO Un_rcbInf in Un_LogiDevice.BRCBs)
                        {
                            if (rcbInf.RcbRef.Equals(Un_rcbInf.RcbRef))
                            {
                                rcbInf.Enable = Un_rcbInf.Enable;
                                rcbInf.ModifiedOptFlds = Un_rcbInf.ModifiedOptFlds;
                                rcbInf.ModifiedTrigOpts = Un_rcbInf.ModifiedTrigOpts;
                                rcbInf.OptFlds = Un_rcbInf.OptFlds;
                                rcbInf.TrigOpts = Un_rcbInf.TrigOpts;
                                rcbInf.ShowLiveData = Un_rcbInf.ShowLiveData;
                            }
                        }
                    }
                    else
                    {
                        foreach (RCB_INFO Un_rcbInf in Un_LogiDevice.URCBs)
                        {
                            if (rcbInf.RcbRef.Equals(Un_rcbInf.RcbRef))
                            {
                                rcbInf.Enable = Un_rcbInf.Enable;
                                rcbInf.ModifiedOptFlds = Un_rcbInf.ModifiedOptFlds;
                                rcbInf.ModifiedTrigOpts = Un_rcbInf.ModifiedTrigOpts;
                                rcbInf.OptFlds = Un_rcbInf.OptFlds;
                                rcbInf.TrigOpts = Un_rcbInf.TrigOpts;
                                rcbInf.ShowLiveData = Un_rcbInf.ShowLiveData;
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Raises a progress report of 10 and updates the status text when a worker is set, then
        /// sleeps 12 ms when iCnt is a multiple of SleepIntrvel: with 4, items 0, 4 and 8 pause.
        /// SleepIntrvel must not be zero.
        /// </summary>
        private void ReportProgress(Int32 iCnt, string Text, int SleepIntrvel)
        {
            if (m_bgWrkr != null)
            {
                m_bgWrkr.ReportProgress(10);
                GStaticVars.sStatusBarDisplayText = Text;
            }
            if (iCnt % SleepIntrvel == 0)
            {
                System.Threading.Thread.Sleep(12);
            }
        }
        #region Register for Status

        /// <summary>
        /// Status callback layout that the native library calls with the Cdecl convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStatus(string statusValue, int statusPerc);

        /// <summary>
        /// Registers StatusCallBack with InitializeRemoteConfiguration, loading the library first
        /// if no handle is held; returns false when the export is missing or registration throws.
        /// </summary>
        private bool RegStatusCallBacks()
        {
            try
            {
                m_DelRegStatus = new delCallBackForStatus(StatusCallBack);
                if (m_PDSDll == IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                }
                PntrGetCallBacksFunctionStatus = GetProcAddress(m_PDSDll, "_InitializeRemoteConfiguration@4");
                if (PntrGetCallBacksFunctionStatus == IntPtr.Zero)
                    return false;
                _RegisterStatusCallBack = (delRegisterStatusCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFunctionStatus, typeof(delRegisterStatusCallBack));
                _RegisterStatusCallBack(m_DelRegStatus);
                return true;
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); return false; }
        }

        /// <summary>
        /// Forwards non-empty native status text to OnNewStatus subscribers; with no subscriber or
        /// a failing handler the exception is swallowed.
        /// </summary>
        private void StatusCallBack(string statusString, int percVal)
        {
            if (string.IsNullOrEmpty(statusString))
            {
                return;
            }
            try
            {
                StatusEvent_NewStatus(statusString, percVal);
            }
            catch { ;}
        }
        #endregion

        #region Register for MAC Address

        /// <summary>
        /// Each convention has to match how the native side calls or exports the function: the MAC
        /// callback is Cdecl, start_ping is StdCall and stop_ping is Cdecl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForMAC(string MACAddress);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void delCallBackForStartPing(string IPAddress, IntPtr netWrkPtr);

        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopPing();

        #endregion
    }
    
}
