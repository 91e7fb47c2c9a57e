/*
 * Drives a native IEC 61850 client library, loaded at run time from the application folder, and
 * turns the device model it returns into the program's IED, logical device, dataset, leaf, GOOSE
 * control block and report control block objects. GetIEDCapability loads the library, registers a
 * status callback and initialises the library with the application data folder. It then refreshes
 * server indexes from Config.xml, reads either a local configuration file or a remote server, and
 * walks the returned native arrays through ConvertIntPtrToCSClassObj. The other native calls share
 * the handle in m_PDSDll: SetIEDIPAddress and DeleteIEDConfiguration free it when done, while
 * SetDomainConfiguration leaves it loaded for Terminate. Progress reaches the UI through the
 * OnNewStatus event and an optional BackgroundWorker, and the ResetServerIndex and SetServerIndex
 * methods keep each IED's ServerIndex and HasConfiguration in step with the Server entries of
 * Config.xml.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace Obsaro.DomainHelper
{
    /// <summary>
    /// Holds one native library handle, callback delegates and per-read state in instance fields,
    /// so one read at a time should run per instance.
    /// </summary>
    [Serializable]
    public class IEDCapabilityHelper
    {
        #region Structures

        /// <summary>
        /// Names the kinds of native record arrays. ConvertIntPtrToCSClassObj has branches for
        /// XML_LEAF, XML_DATSET, GOCBINFO, XML_RCB_INFO and XML_URCB_INFO only, so passing
        /// DOMAIN_INFO or XML_DOMAIN converts nothing.
        /// </summary>
        public enum StructType
        {
            DOMAIN_INFO = 0,
            XML_RCB_INFO = 1,
            XML_URCB_INFO = 2,
            XML_LEAF = 3,
            XML_DATSET = 4,
            GOCBINFO = 5,
            XML_DOMAIN = 6
        }

        #endregion

        #region Delegates

        /// <summary>
        /// The delegates below are bound to exports found with GetProcAddress. Those without an
        /// UnmanagedFunctionPointer attribute use the platform default, which is StdCall on Windows
        /// and matches the "_name@N" decorated export names looked up in this class.
        /// </summary>
        private delegate int DelDeleteIEDConfig(string ServerName);

        private delegate int DelFree61850Client();

        private delegate int DelGetInitialConfig(string dll_version, string dirNameToFill);

        /// <summary>
        /// Cdecl here differs from the StdCall used by the other configuration delegates, so this
        /// delegate cannot be swapped for a StdCall export without changing the attribute.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DelGetOrgDomainConfiguration(string srvrName, string domName, [MarshalAs(UnmanagedType.Struct)] ref XML_DOMAIN_Struct domain);

        /// <summary>
        /// Seven 4-byte arguments (three strings, an int, a struct reference and two strings) make
        /// 28 bytes of stack, which is why the matching export is looked up as
        /// "_localConfiguration@28".
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelLocalConfiguration(String scl_path, string ipAddr, string serverName, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain,string IEDName,string APName);

        private delegate int DelMACLocal(string nwCardName, IntPtr srcMAC, IntPtr err, int errSize);

        private delegate int DelMACRemote(string nwCardName, IntPtr srcMAC, IntPtr err, int errSize, string ipAddr);

        private delegate int DelRemoteConfiguration(string serverName, string ipAddr, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain, IntPtr strIEDName, int iedSize);

        private delegate int DelRemoteFileSave();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelSetDomainConfiguration(IntPtr GOCBINFOs);

        private delegate int DelSetIEDIPAddress(int ServerIndex, int EnableIED, string IPAddress);
        /// <summary>
        /// Registers a status callback with the library. The callback itself is declared Cdecl, so
        /// the library calls back into managed code with that convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterStatusCallBack(delCallBackForStatus RegCallBack);
        /// <summary>
        /// Signature the native library uses to report a status text and a percentage.
        /// StatusCallBack is the method bound to it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStatus(string statusValue, int statusPerc);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delMACAddressCallBack(delCallBackForMAC MACAddressCallBack);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForMAC(string MACAddress);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void delCallBackForStartPing(string IPAddress);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopPing();
        

        #endregion

        #region Event Handlers
        /// <summary>
        /// Signature of OnNewStatus subscribers: a status line and a progress value.
        /// GetIEDCapability passes values from 0 to 100.
        /// </summary>
        public delegate void StatusEventHandler(string strStatus, int barPosition);
        #endregion Using Directives

        #region StatusCallBack

        private StatusEventHandler st;
        /// <summary>
        /// Add and remove are marked Synchronized, so they lock on this instance while changing the
        /// delegate chain. Raising the event reads the field st without that lock.
        /// </summary>
        public event StatusEventHandler OnNewStatus
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { st += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { st -= value; }
        } 
        #endregion

        #region GetStatusString callback Integration


        /// <summary>
        /// Win32 loader functions. LoadLibrary returns a zero handle on failure, and each method
        /// here checks for IntPtr.Zero before resolving exports.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hLibModule);

        /// <summary>
        /// The export name is sent as ANSI text. The names passed in this class carry StdCall
        /// decoration, for example "_GetInitialConfig@8" for two 4-byte arguments.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);


        /// <summary>
        /// Static binding to the undecorated "localConfiguration" export with cdecl and ANSI
        /// strings. GetIEDCapability instead resolves the decorated "_localConfiguration@28" export
        /// at run time through the loaded handle.
        /// </summary>
        [DllImport("IEC61850dll.dll", EntryPoint = "localConfiguration", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int cdll_getlocalConfiguration(string scl_path, string ipAddr, string serverName, int reconfig, [MarshalAs(UnmanagedType.Struct)] ref DOMAIN_NAME_Struct domain,String IEDName,String APName);
        /// <summary>
        /// The status delegate is held in a field so the garbage collector keeps it alive while the
        /// native library holds the function pointer made from it. A local variable could be
        /// collected and leave the library calling freed code.
        /// </summary>
        IEDCapabilityHelper.delCallBackForStatus m_DelRegStatus;
        delRegisterStatusCallBack _RegisterStatusCallBack;
        IntPtr PntrGetCallBacksFunctionStatus = IntPtr.Zero;
        /// <summary>
        /// When true, GetIEDCapability copies user settings from m_GlobalVars.tempIED onto the
        /// freshly read IED, logical devices, leaves and report control blocks.
        /// </summary>
        public Boolean IsCapabiltyReq = false;
        /// <summary>
        /// Optional worker. When set, reading progress is posted through it and the text goes to
        /// GStaticVars.sStatusBarDisplayText.
        /// </summary>
        public System.ComponentModel.BackgroundWorker m_bgWrkr;

        /// <summary>
        /// Loads the library only if no handle is held yet, resolves the registration export, and
        /// hands it the StatusCallBack delegate. It returns false if the export is missing or any
        /// exception is thrown (the exception is logged), and true once the library has the
        /// callback.
        /// </summary>
        private Boolean RegStatusCallBacks()
        {
            try
            {

                

                // The delegate is stored in m_DelRegStatus before being passed to native code,
                // which keeps it reachable for as long as this instance lives.
                m_DelRegStatus = new delCallBackForStatus(StatusCallBack);
                if (m_PDSDll == IntPtr.Zero)
                {
                    string s = Application.StartupPath + @"\IEC61850dll";
                    m_PDSDll = LoadLibrary(s);

                }

                // The "@4" suffix matches the one delegate argument passed to this export.
                PntrGetCallBacksFunctionStatus = GetProcAddress(m_PDSDll, "_InitializeRemoteConfiguration@4");
                if (PntrGetCallBacksFunctionStatus == IntPtr.Zero)
                {

                    return false;
                }

                _RegisterStatusCallBack = (delRegisterStatusCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFunctionStatus, typeof(delRegisterStatusCallBack));
                _RegisterStatusCallBack(m_DelRegStatus);


                return true;
            }
            catch (Exception er)
            {

                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Entry point called by the native library. Null or empty status text is dropped, and any
        /// subscriber exception is swallowed so it does not unwind into the native caller.
        /// </summary>
        private void StatusCallBack(String statusString, int percVal)
        {

            if (String.IsNullOrEmpty(statusString))
            {
                return;
            }

            try
            {
                // Subscribers may be absent, so the chain is checked before it is invoked.
                if (st != null)
                {
                    st(statusString, percVal);
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Shared application state: the IED collection, the dataset collection, the domain list,
        /// the source MAC map and the temporary IED whose settings are copied across.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        private ArrayList TempArrAvailableDADOs = new ArrayList();

        /// <summary>
        /// Set by the dataset conversion when a dataset read from the device matches one already
        /// held by another IED. GetIEDCapability then removes the IED named in m_RepeatingIEDName.
        /// </summary>
        private bool m_bReplaceIED;
        
        /// <summary>
        /// Copy of the IsComparison argument. The comparison mode skips the removal of stored
        /// datasets and the clean-up of temporary global state.
        /// </summary>
        private bool m_bIsComparison;
        /// <summary>
        /// Set to true by GetIEDCapability whenever it returns null because of a native or managed
        /// failure, or when freeing the library fails.
        /// </summary>
        public bool m_HasError;
        /// <summary>
        /// Last return code from a native export. Zero is treated as success by GetIEDCapability
        /// and SetIEDIPAddress.
        /// </summary>
        public int iResult;

        private IntPtr strIEDName;

        /// <summary>
        /// Source MAC address tagged onto every dataset of the current read. Local reads use a
        /// generated address, and remote reads use the one reported through getMACCallBack.
        /// </summary>
        string srcMACAddress = string.Empty;
        delCallBackForMAC m_DelGetMAC;
        IntPtr PntrGetCallBacksForMAC = IntPtr.Zero;
        delMACAddressCallBack _MACCallBack;
        /// <summary>
        /// Raised by getMACCallBack to end the ping loop in getMacAddressBYPing. It is reset to
        /// false before each ping session starts.
        /// </summary>
        Boolean macAddressFound = false;
        delCallBackForStartPing _startPing;
        IntPtr PntrGetCallBackStartPing = IntPtr.Zero;
        delCallBackForStopPing _stopPing;
        IntPtr PntrGetCallBackStopPing = IntPtr.Zero;
        /// <summary>
        /// Cleared at the start of each GetIEDCapability call. A non-empty value, together with
        /// m_bReplaceIED, names the IED to drop at the end of the read.
        /// </summary>
        string m_RepeatingIEDName = "";

        /// <summary>
        /// Localised prefixes for progress texts, filled by SetCultureInfo. They stay empty if
        /// resource loading fails, so messages then begin with ": ".
        /// </summary>
        string sReadingDataset = "";
        string sReadingLeaves = "";
        string sReadingCB = "";
        string sReadingBRCB = "";
        string sReadingURCB = "";
        string sReadingLD = "";
        string sMsg = "";
        string sMsgPart2 = "";

        /// <summary>
        /// Handle of the native library. It is shared by every method here, so each load replaces
        /// the previous value.
        /// </summary>
        IntPtr m_PDSDll = IntPtr.Zero;

        /// <summary>
        /// The IEC61850 folder under the application data path is created up front because
        /// Config.xml is read and rewritten there.
        /// </summary>
        public IEDCapabilityHelper(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            SetCultureInfo();
            if (!System.IO.Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
            { System.IO.Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850"); }
        }
        /// <summary>
        /// Reads the status strings from the resource file chosen for the current language. A
        /// failure is logged and leaves the strings empty, and the constructor then completes
        /// normally.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {

                String frmResourcesFile = GStaticVars.GetLanguageResourceFile("frmBrowse");
                System.Resources.ResourceManager rmFrmWFEManageIED = new System.Resources.ResourceManager(frmResourcesFile, typeof(frmParent).Assembly);

                sReadingDataset = rmFrmWFEManageIED.GetString("Status3");
                sReadingLeaves = rmFrmWFEManageIED.GetString("Status4");
                sReadingCB = rmFrmWFEManageIED.GetString("Status5");
                sReadingBRCB = rmFrmWFEManageIED.GetString("Status6");
                sReadingURCB = rmFrmWFEManageIED.GetString("Status7");
                sReadingLD = rmFrmWFEManageIED.GetString("Status8");
                sMsg = rmFrmWFEManageIED.GetString("Status2");
                sMsgPart2 = rmFrmWFEManageIED.GetString("ErrMsg120");



            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }

        }

        /// <summary>
        /// Matches each Server node of Config.xml against IEDColl by name and IP, sets ServerIndex
        /// and HasConfiguration on matches, and writes YES or NO into each node's config attribute.
        /// It returns the unmatched names as a comma-terminated list, for example "IED2,IED5,".
        /// When the file is absent, every IED name is returned instead.
        /// </summary>
        public String ResetServerIndex1()
        {
            String sMissingIEDs = String.Empty;

            XmlDocument xmlDocConfig = null;
            // The file is loaded into memory and deleted, then rewritten at the same path once the
            // attributes are updated.
            if (System.IO.File.Exists(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml"))
            {
                xmlDocConfig = new XmlDocument();
                xmlDocConfig.Load(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                System.IO.File.Delete(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            else
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    // The check on the name plus a comma keeps a name from being added twice to
                    // the list.
                    if (!sMissingIEDs.Contains(ied.Name + ","))
                        sMissingIEDs = sMissingIEDs + ied.Name + ",";
                }
                return sMissingIEDs;
            }

            // The line break and spaces sit between XPath tokens, where whitespace is allowed, so
            // the expression still selects Server elements under IEDConfig under the root
            // ClientConfig, matched by local name whatever namespace they use.
            string xPath = "/*[local-name()='ClientConfig']\r\n                            /*[local-name()='IEDConfig']\r\n                            /*[local-name()='Server']";
            XmlNodeList xNodeList = null;
            XmlAttribute attrib = null;
            if (xmlDocConfig != null)
            {
                xNodeList = xmlDocConfig.SelectNodes(xPath);
                if (xNodeList != null)
                {
                    string index = "0";
                    string configStatus = "NO";
                    String sIEDName = "";

                    foreach (XmlNode serv in xNodeList)
                    {
                        configStatus = "NO";
                        sIEDName = "";
                        bool isExactMatch = false;
                        if (serv.Attributes["name"] != null && serv.Attributes["IP"].Value != null)
                        {
                            foreach (IED ied in m_GlobalVars.IEDColl)
                            {
                                if (ied.Name.Equals(serv.Attributes["name"].Value) && ied.IPAddress.Equals(serv.Attributes["IP"].Value))
                                {
                                    // int.TryParse sets n to 0 when parsing fails, so an Index of
                                    // "abc" gives ServerIndex 0, while "-3" parses to -3 and
                                    // leaves ServerIndex unchanged.
                                    index = serv.Attributes["Index"].Value;
                                    int n = -1;
                                    int.TryParse(index, out n);
                                    if (n > -1)
                                        ied.ServerIndex = n;
                                    configStatus = "YES";
                                    isExactMatch = true;
                                    ied.HasConfiguration = true;
                                    break;
                                }
                                else
                                {
                                    configStatus = "NO";
                                    sIEDName = serv.Attributes["name"].Value;
                                }
                            }
                        }
                        // sIEDName holds the name from the XML node when no IED matched it. When
                        // IEDColl is empty, it stays "".
                        if (configStatus.Equals("NO") && !isExactMatch)
                        {
                            IED _ied = m_GlobalVars.IEDColl[sIEDName] as IED;
                            if (_ied != null)
                            { _ied.HasConfiguration = false; }
                            if (!sMissingIEDs.Contains(sIEDName + ","))
                                sMissingIEDs = sMissingIEDs + sIEDName + ",";
                        }
                        
                        // A node without a config attribute keeps its content. Only the in-memory
                        // flag of the matching IED changes.
                        attrib = serv.Attributes["config"];
                        if (attrib != null)
                        {
                            attrib.InnerText = configStatus;
                        }
                    }
                }

                // Tidies the serialised XML before saving. For example "<a><b /></a>" becomes
                // "<a>\n<b/>\n</a>" followed by a line ending.
                string sXmlText = xmlDocConfig.InnerXml;
                sXmlText = sXmlText.Replace(" >", ">");
                sXmlText = sXmlText.Replace(" />", "/>");
                sXmlText = sXmlText.Replace("><", ">\n<");
                sXmlText = sXmlText + Environment.NewLine;

                System.IO.StreamWriter sw = new System.IO.StreamWriter(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                sw.Write(sXmlText);
                sw.Flush();
                sw.Close();

                return sMissingIEDs;
            }
            return "File not found";
        }


        /// <summary>
        /// Same contract as ResetServerIndex1, but driven by the IED collection. Every config
        /// attribute is first set to NO, then each IED looks up its node by both name and IP. A
        /// found node gets YES and sets ServerIndex and HasConfiguration. A missing node clears
        /// EnableRuntime and HasConfiguration and adds the name to the returned list.
        /// </summary>
        public String ResetServerIndex()
        {
            String sMissingIEDs = String.Empty;

            XmlDocument xmlDocConfig = null;
            if (System.IO.File.Exists(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml"))
            {
                xmlDocConfig = new XmlDocument();
                xmlDocConfig.Load(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                System.IO.File.Delete(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            else
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    if (!sMissingIEDs.Contains(ied.Name + ","))
                        sMissingIEDs = sMissingIEDs + ied.Name + ",";
                }
                return sMissingIEDs;
            }

			string xPath = "/*[local-name()='ClientConfig']\r\n                            /*[local-name()='IEDConfig']\r\n                            /*[local-name()='Server']";
            XmlNodeList xNodeList = null;
            XmlNode attrib = null;
            XmlAttribute att = null;
            if (xmlDocConfig != null)
            {
                xNodeList = xmlDocConfig.SelectNodes(xPath);
                if (xNodeList != null)
                {
                    // Starting every node at NO means a Server entry that no IED in the collection
                    // claims ends up marked NO.
                    foreach(XmlNode n in xNodeList)
                    {
                        att = n.Attributes["config"];
                        if(att != null)
                        {
                            att.InnerText = "NO";
                        }                        
                    }
                }

                string index = "0";
                string sXmlIedPath = "";
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    sXmlIedPath = xPath + "[@name='" + ied.Name + "'][@IP='" + ied.IPAddress + "']";
                    attrib = xmlDocConfig.SelectSingleNode(sXmlIedPath);
                    if (null == attrib)
                    {
                        if (ied != null) 
                        {
                            ied.EnableRuntime = false;
                            ied.HasConfiguration = false;
                        }
                        if (!sMissingIEDs.Contains(ied.Name + ","))
                            sMissingIEDs = sMissingIEDs + ied.Name + ",";
                    }
                    else
                    {
                        // Same parsing rule as above: a non-numeric Index becomes 0 through
                        // TryParse, and a negative one leaves ServerIndex as it was.
                        index = attrib.Attributes["Index"].Value;
                        int n = -1;
                        int.TryParse(index, out n);                        
                        if (n > -1)
                        {
                            ied.ServerIndex = n;
                        }
                        ied.HasConfiguration = true;
                        att = attrib.Attributes["config"];
                        if (att != null)
                        {
                            att.InnerText = "YES";
                        }                        
                    }
                }
                // Same text tidy-up and rewrite as in ResetServerIndex1, so both methods leave
                // Config.xml with one tag per line.
                string sXmlText = xmlDocConfig.InnerXml;
                sXmlText = sXmlText.Replace(" >", ">");
                sXmlText = sXmlText.Replace(" />", "/>");
                sXmlText = sXmlText.Replace("><", ">\n<");
                sXmlText = sXmlText + Environment.NewLine;

                System.IO.StreamWriter sw = new System.IO.StreamWriter(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
                sw.Write(sXmlText);
                sw.Flush();
                sw.Close();

                return sMissingIEDs;
            }
            return "File not found";
        }

        /// <summary>
        /// Looks up the Server node by name only, ignoring IP. On a hit it sets ServerIndex, marks
        /// config YES in the given document and returns true without touching HasConfiguration. On
        /// a miss or a null document it clears HasConfiguration and returns false. Saving the
        /// document is left to the caller.
        /// </summary>
        public bool SetServerIndex(IED ied,XmlDocument xmlDocConfig)
        {
			
			
            string xPath = "/*[local-name()='ClientConfig']\r\n                            /*[local-name()='IEDConfig']\r\n                            /*[local-name()='Server']";
            string xmlIedPath = "";
            XmlNode attrib = null;
            XmlAttribute att = null;
            
            if (xmlDocConfig != null)
            {

                xmlIedPath = xPath + "[@name='" + ied.Name + "']";
                attrib = xmlDocConfig.SelectSingleNode(xmlIedPath );
                if (attrib != null)
                {
                    string index = attrib.Attributes["Index"].Value;
                    int n = -1;
                    int.TryParse(index, out n);                        
                    if (n > -1)
                    {
                        ied.ServerIndex = n;
                    }
                    att = attrib.Attributes["config"];
                    if (att != null)
                    {
                        att.InnerText = "YES";
                    }
                    return true;
                }
            }
            if (attrib != null)
            {
                att = attrib.Attributes["config"];
                if (att != null)
                {
                    att.InnerText = "NO";
                }
            }
            ied.HasConfiguration = false;
            return false;
        }

        /// <summary>
        /// Loads Config.xml, applies the two-argument overload to every IED in the collection, and
        /// logs any exception. The attribute edits stay in the loaded document and are not written
        /// back to the file here.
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
            catch (Exception err)
            {
                LogUtils.Instance.WriteToLog(err.Message + "\t" + err.StackTrace);
            }
        }

        /// <summary>
        /// Loads the library, runs GetInitailDetails, and passes the GOCBs pointer of the given
        /// structure to the domain export. A missing library or export makes the method return
        /// silently. The handle stays in m_PDSDll, which Terminate can free.
        /// </summary>
        public void SetDomainConfiguration(DOM_Set_Struct DomainStruct)
        {
            try
            {
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero)
                { return; }
                GetInitailDetails();
                IntPtr PntrGetInitalDetails = GetProcAddress(m_PDSDll, "_setDomainConfiguration@4");
                if (PntrGetInitalDetails == IntPtr.Zero)
                { return; }
                DelSetDomainConfiguration b = (DelSetDomainConfiguration)Marshal.GetDelegateForFunctionPointer(PntrGetInitalDetails, typeof(DelSetDomainConfiguration));
                b.Invoke(DomainStruct.GOCBs);
            }
            catch (SEHException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
            catch (ExternalException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
        }

        /// <summary>
        /// Sends one IP setting per entry of three parallel string arrays, with the loop length
        /// taken from ServerIndex. A non-zero native result only logs a warning, so true means the
        /// loop finished. A non-numeric index or flag, or a shorter array, raises an exception that
        /// is logged and turned into false.
        /// </summary>
        public Boolean SetIEDIPAddress(String[] ServerIndex, String[] EnableID, String[] IPaddress)
        {
            try
            {
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero)
                { return false; }
                GetInitailDetails();
                IntPtr PntrStoreIED = GetProcAddress(m_PDSDll, "_SetIPAdress@12");
                if (PntrStoreIED == IntPtr.Zero)
                { return false; }
                DelSetIEDIPAddress b = (DelSetIEDIPAddress)Marshal.GetDelegateForFunctionPointer(PntrStoreIED, typeof(DelSetIEDIPAddress));

                iResult = -1;
				
                for (int n = 0; n < ServerIndex.Length; ++n)
                {
                    // The index and enable flag are parsed from text as decimal integers, so "1"
                    // and "0" become 1 and 0 for the native call.
                    iResult = b(int.Parse(ServerIndex[n]), int.Parse(EnableID[n]), IPaddress[n]);
                    if (iResult != 0)
                    {
                        m_GlobalVars._ApplicationLog.AddNewLog("Set IP to IED", "Could not set IP '" + IPaddress[n] + "' to IED ", AppLog.LogTypes.Warning);
                    }
                }
                return true;
            }
            catch (SEHException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return false;
            }
            catch (ExternalException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return false;
            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return false;
            }
            finally
            {
                // The library is freed on every exit path once loaded. The sleep gives the native
                // side time to wind down before another load.
                if (m_PDSDll != IntPtr.Zero)
                {
                    FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// Return codes: 1 for a null name, -4 when the library or export cannot be found, -1 for
        /// any exception, and otherwise the native result.
        /// </summary>
        public int DeleteIEDConfiguration(string IEDName)
        {
            try
            {
                if (IEDName == null)
                { return 1; }
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero)
                { return -4; }
               
                GetInitailDetails();
                IntPtr PntrDeleteIED = GetProcAddress(m_PDSDll, "_deleteServerConfiguration@4");
                if (PntrDeleteIED == IntPtr.Zero)
                { return -4; }
                DelDeleteIEDConfig b = (DelDeleteIEDConfig)Marshal.GetDelegateForFunctionPointer(PntrDeleteIED, typeof(DelDeleteIEDConfig));

                iResult = -1;
                iResult = b(IEDName);
                return iResult;
            }
            catch (SEHException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return -1;
            }
            catch (ExternalException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return -1;
            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return -1;
            }
            finally
            {
                // After freeing, the method waits, forces a collection and clears the handle only
                // when FreeLibrary reported failure.
                if (m_PDSDll != IntPtr.Zero)
                {
                    Boolean hasFreed = FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(5000);
                    GC.Collect();
                    if (!hasFreed)
                    { m_PDSDll = System.IntPtr.Zero; }
                }
            }
        }

        /// <summary>
        /// Frees whatever handle m_PDSDll holds and waits. The field keeps its old value
        /// afterwards.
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
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
        }
        /// <summary>
        /// Requires m_PDSDll to be loaded. It calls the initial configuration export with an empty
        /// version string and the application data folder, stores the result in iResult and logs
        /// exceptions without rethrowing.
        /// </summary>
        private void GetInitailDetails()
        {
            try
            {
                IntPtr PntrGetInitalDetails = GetProcAddress(m_PDSDll, "_GetInitialConfig@8");
                if (PntrGetInitalDetails == IntPtr.Zero)
                { return; }
                DelGetInitialConfig b = (DelGetInitialConfig)Marshal.GetDelegateForFunctionPointer(PntrGetInitalDetails, typeof(DelGetInitialConfig));

                string dir = GStaticVars.AppDataPath;
                string version = "";
                iResult = b(version, dir);
            }
            catch (SEHException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
            catch (ExternalException er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
        }

        /// <summary>
        /// Resolves a MAC address from the system ARP table. The IP is validated first, so only a
        /// parsed address string is placed in the arp arguments. An invalid IP, an unexpected
        /// output shape or any exception yields "".
        /// </summary>
        public string GetMacAddress(string ipAddress)
        {
            string macAddress = string.Empty;
            try
            {
                System.Net.IPAddress parsedAddress;
                if (!System.Net.IPAddress.TryParse(ipAddress, out parsedAddress))
                {
                    return "";
                }
                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.StartInfo.FileName = "arp";
                pProcess.StartInfo.Arguments = "-a " + parsedAddress.ToString();
                pProcess.StartInfo.UseShellExecute = false;
                pProcess.StartInfo.RedirectStandardOutput = true;
                pProcess.StartInfo.CreateNoWindow = true;
                pProcess.Start();
                string strOutput = pProcess.StandardOutput.ReadToEnd();
                // The indices used below assume three '-' characters come before the MAC in the
                // arp output. Piece 3 then ends with the first octet, pieces 4 to 7 are the middle
                // octets, and piece 8 starts with the last octet, which gives for example
                // "00-1a-2b-3c-4d-5e".
                string[] substrings = strOutput.Split('-');
                if (substrings.Length >= 8)
                {
                    macAddress = substrings[3].Substring(Math.Max(0, substrings[3].Length - 2))
                               + "-" + substrings[4] + "-" + substrings[5] + "-" + substrings[6] + "-" + substrings[7] + "-" + substrings[8].Substring(0, 2);
                    return macAddress;
                }
                return "";
            }
            catch
            {                
                return "";
            }            
        }

        /// <summary>
        /// Shows the message of any unhandled exception in the application domain. GetIEDCapability
        /// subscribes it at the start of each read.
        /// </summary>
        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            MessageBox.Show("Handler caught : " + e.Message);
        }


        #region RemoteRelated

        /// <summary>
        /// Calls a parameterless export through the current handle and stores its result in
        /// iResult. iResult is -1 if the export is missing, and any exception is swallowed.
        /// </summary>
        public void GetRemoteFile()
        {
            try
            {
                iResult = -1;
                // In order to get pointer to the function to be executed we just call //GetProcAddr
                IntPtr PntrRemoteFileSave = GetProcAddress(m_PDSDll, "jdoe");
                if (PntrRemoteFileSave == IntPtr.Zero)
                { return; }
                DelRemoteFileSave b = (DelRemoteFileSave)Marshal.GetDelegateForFunctionPointer(PntrRemoteFileSave, typeof(DelRemoteFileSave));
                iResult = b();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the library to release its client state. If the export is missing nothing happens,
        /// and exceptions are shown in a message box.
        /// </summary>
        private void free61850Client()
        {
            try
            {
                IntPtr PntrFreeLib = GetProcAddress(m_PDSDll, "_Free61850Client@0");
                if (PntrFreeLib == IntPtr.Zero)
                { return; }
                DelFree61850Client b = (DelFree61850Client)Marshal.GetDelegateForFunctionPointer(PntrFreeLib, typeof(DelFree61850Client));
                iResult = -1;
                iResult = b();
            }
            catch (Exception err)
            { MessageBox.Show(err.Message); }
        }

        /// <summary>
        /// Reads the full device model either from a configuration file (Local) or from a live
        /// server at IP, and returns it as a new IED with its logical devices. It returns null and
        /// sets m_HasError on failure. Unless IsComparison is set, it also replaces stored datasets
        /// of the same device and clears the temporary global IED state when done.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
        public IED GetIEDCapability(string FileName, string ServerName, string IEDName, string APName, string IP, Boolean ServerNameExist, Boolean Local, Boolean bGooseOnly, Boolean IsComparison,XmlNodeList MinMaxTimeList)
        {
            // Per-read state is reset first because the conversion methods and callbacks write
            // into these fields.
            srcMACAddress = string.Empty;
            AppDomain MyDomain = AppDomain.CurrentDomain;
            MyDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);

            m_bReplaceIED = false;
            m_RepeatingIEDName = "";
            
            m_bIsComparison = IsComparison;
            m_HasError = false;
            try
            {
                DOMAIN_NAME_Struct domain = new DOMAIN_NAME_Struct();
                // This call runs before the new load, so it uses whatever handle an earlier
                // operation left in m_PDSDll. The second call below uses the fresh handle.
                free61850Client();
                m_PDSDll = LoadLibrary(Application.StartupPath + "\\IEC61850dll");
                if (m_PDSDll == IntPtr.Zero)
                {
                    return null;
                }
				
                free61850Client();
                // The status callback, the initial configuration and the Config.xml refresh all
                // run before the device is read, so progress reaches subscribers and ServerIndex
                // values are current.
                RegStatusCallBacks();
                GetInitailDetails();
                ResetServerIndex();

                if (Local)
                {
                    try
                    {
                        IntPtr PntrRetrLocalInf = GetProcAddress(m_PDSDll, "_localConfiguration@28");
                        if (PntrRetrLocalInf == IntPtr.Zero)
                        { return null; }
                        DelLocalConfiguration b = (DelLocalConfiguration)Marshal.GetDelegateForFunctionPointer(PntrRetrLocalInf, typeof(DelLocalConfiguration));

                        srcMACAddress = getDefaultMACAddress();

                        // A file read has no device to ask, so a generated MAC from
                        // getDefaultMACAddress tags its datasets. The literal 3 is passed through
                        // as the reconfig argument.
                        iResult = b(FileName, IP, ServerName, 3, ref domain, IEDName, APName);
                        // On a non-zero result the library is freed here, and the iResult check
                        // further down then returns null.
                        if (iResult != 0)
                        {
                            Boolean hasFreed = false;
                            if (m_PDSDll != IntPtr.Zero)
                            {
                                hasFreed = FreeLibrary(m_PDSDll);
                                System.Threading.Thread.Sleep(3000);
                            }
                            if (!hasFreed)
                            { m_PDSDll = IntPtr.Zero; }
                        }
                    }
                    catch (SEHException er)
                    {
                        LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                        m_HasError = true;
                        return null;
                    }
                    catch (ExternalException er)
                    {
                        LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                        m_HasError = true;
                        return null;
                    }

                }
                else
                {
                    try
                    {
                        // The remote branch reports 0% on entry and 80% once the server has
                        // answered and the MAC is known.
                        if (st != null)
                        {
                            st("Fetching IED Information from " + IP, 0);
                        }

                        m_GlobalVars._ServerName = string.Empty;

                        IntPtr PntrRetrRemoteInf = GetProcAddress(m_PDSDll, "_remoteConfiguration@24");
                        if (PntrRetrRemoteInf == IntPtr.Zero)
                        { return null; }
                        iResult = -1;
                    // A 257-byte native buffer receives the server name, and the library is told
                    // it may use 256 bytes, leaving room for the terminating zero. The copy below
                    // writes the zeroed array into the new buffer to initialise the native
                    // memory. The buffer is not freed in this method.
                    byte[] ied = new byte[257];
                    IntPtr strservername = Marshal.AllocHGlobal(ied.Length);
                    Marshal.Copy(ied, 0, strservername, 257);
                        DelRemoteConfiguration b = (DelRemoteConfiguration)Marshal.GetDelegateForFunctionPointer(PntrRetrRemoteInf, typeof(DelRemoteConfiguration));
                        iResult = b(ServerName, IP, 3, ref domain,strservername,256);

                    // The name written by the library replaces IEDName when it is non-empty, so
                    // the IED is named as the server reports itself.
                    ServerName = Marshal.PtrToStringAnsi(strservername);
                    if (!String.IsNullOrEmpty(ServerName))
                    {
                        IEDName = ServerName;
                    }
                    // The MAC must be known before the map update below and before datasets are
                    // built, because both use srcMACAddress.
                    getMacAddressBYPing(IP);
                    if (st != null)
                    {
                        st("Filling Information for IED: " + IEDName, 80);
                    }

                    if (!m_GlobalVars._SrcMACAddress.Keys.Contains(ServerName + IP))
                        m_GlobalVars._SrcMACAddress.Add(ServerName + IP, srcMACAddress);
                    else
                        m_GlobalVars._SrcMACAddress[ServerName + IP] = srcMACAddress;

                    m_GlobalVars._ServerName = ServerName;

                    }
                    catch (SEHException er)
                    {
                        LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                        m_HasError = true;
                        return null;
                    }
                    catch (ExternalException er)
                    {
                        LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                        m_HasError = true;
                        return null;
                    }
                }

                // Both branches leave the native result in iResult, so any non-zero code ends the
                // read with null.
                if (iResult != 0)
                {
                    m_HasError = true;
                    return null;
                }

                // A remote IED stored under the same name-plus-IP key is dropped first, so the new
                // read replaces it.
                if (!Local && m_GlobalVars.IEDColl[(ServerName + IP)] != null)
                { m_GlobalVars.IEDColl.RemoveIED(ServerName + IP); }
                
                if (!IsComparison)
                {
                    //Remove all the datasets for tht particular device.
                    List<DataSet> DatasetList = null;

                    // Only datasets whose IED name and source MAC both match are removed, so the
                    // same IED name seen from another device keeps its datasets.
                    DatasetList = m_GlobalVars._DatasetCollection.Where(x => x.IEDName.Equals(ServerName) && x.SourceMACAddress.Equals(srcMACAddress)).ToList();
                    foreach (DataSet dSet in DatasetList)
                    { m_GlobalVars._DatasetCollection.Remove(dSet); }
                }
                XML_DOMAIN_Struct domstr = new XML_DOMAIN_Struct();

                // The library returns an array of iNoOfDoms domain records. A zero or negative
                // pointer means there is nothing to read, and the method returns null without
                // setting m_HasError.
                IntPtr ptrDomain = domain.Domains;
                if (ptrDomain.ToInt32() <= 0)
                { return null; }

                IED _iedname = new IED(IEDName, "", IP);


                if (IsCapabiltyReq)
                {
                    UpdateIEDConfig(_iedname);
                }

                String sIEDCompareStr = "";
                String sLDCompareStr = "";


                for (int i = 0; i < (int)domain.iNoOfDoms; i++)
                {
                    domstr = (XML_DOMAIN_Struct)Marshal.PtrToStructure(ptrDomain, typeof(XML_DOMAIN_Struct));
                    // Records are read one after another, with the pointer advanced by the managed
                    // size of one domain structure each time.
                    ptrDomain = (IntPtr)(ptrDomain.ToInt32() + Marshal.SizeOf(domstr));

                    if (m_bgWrkr != null)
                    {
                        m_bgWrkr.ReportProgress(1);
                        GStaticVars.sStatusBarDisplayText = "Reading Logical device: " + domstr.domName;
                    }


                    m_GlobalVars.m_DomStructColl.AddDomain(domstr);

                    sLDCompareStr = domstr.domName;

                    // A domain name that begins with the IED name (case-insensitive) has that
                    // prefix removed for the LD name, so IEDName "IED1" and domain "IED1LD0" give
                    // LDName "LD0". A domain "LD0" stays "LD0".
                    if (domstr.domName.Length > IEDName.Length)
                    {
                        sIEDCompareStr = domstr.domName.Substring(0, IEDName.Length);
                        if (sIEDCompareStr.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                            sLDCompareStr = domstr.domName.Substring(IEDName.Length);
                    }
                    domstr.SrvrName = IEDName;


                    LogicalDevice _logiDev = new LogicalDevice(IEDName, domstr.domName, domstr.NoOfDataSets, domstr.NoOfVars, domstr.NoOfBRCBs, domstr.NoOfURCBs, domstr.NoOfGOCBs, domstr.SrvrName, domstr.ServerIndex, domstr.DomainIndex, true);

                    if (IsCapabiltyReq)
                    {
                        UpdateLDConfig(_logiDev);
                    }

                    _iedname.ServerIndex = domstr.ServerIndex;

                    _logiDev.LDName = sLDCompareStr;

                    //Do Conversions here
                    ConvertIntPtrToCSClassObj(domstr.Leaves, StructType.XML_LEAF, domstr.NoOfVars, ref _logiDev, false, 0, Local,null,APName,srcMACAddress);
                    // GOOSE control blocks are converted before datasets because the dataset step
                    // looks up each dataset's control blocks in _logiDev.GOCBs.
                    ConvertIntPtrToCSClassObj(domstr.GOCBs, StructType.GOCBINFO, domstr.NoOfGOCBs, ref _logiDev, false, 0, Local, MinMaxTimeList, APName, srcMACAddress);


                    // In GOOSE-only mode, buffered and unbuffered report control blocks are
                    // skipped. Leaves, GOOSE blocks and datasets are still read.
                    if (!bGooseOnly)
                    {
                        ConvertIntPtrToCSClassObj(domstr.BRCBs, StructType.XML_RCB_INFO, domstr.NoOfBRCBs, ref _logiDev, false, 0, Local, null, APName, srcMACAddress);
                        ConvertIntPtrToCSClassObj(domstr.URCBs, StructType.XML_URCB_INFO, domstr.NoOfURCBs, ref _logiDev, false, 0, Local, null, APName, srcMACAddress);
                    }

                    ConvertIntPtrToCSClassObj(domstr.DatSets, StructType.XML_DATSET, domstr.NoOfDataSets, ref _logiDev, false, 0, Local, null, APName, srcMACAddress);
                     

                    try
                    {
                        if (st != null)
                        {
                            // Progress runs from 80 to 100 in integer steps of 20 / iNoOfDoms.
                            // With 3 domains the step is 6, giving 86, 92 and 98. With more than
                            // 20 domains the step is 0 and the bar stays at 80 until the final
                            // 100.
                            st("Filling Information for IED: " + IEDName + "\n" + "Filling Information for LD: " + _logiDev + "(" + (i + 1) + " out of " + (int)domain.iNoOfDoms + ")", 80 + (i + 1) * (20 / (int)domain.iNoOfDoms));
                        }
                    }
                    catch { }
                    Thread.Sleep(10);
                    _iedname.Add(_logiDev);

                }


                _iedname.EnableRuntime = true;

                // The IED named in m_RepeatingIEDName is removed only outside comparison mode, and
                // only after a dataset of this read matched one already stored.
                if (m_bReplaceIED && !string.IsNullOrEmpty(m_RepeatingIEDName) && !IsComparison)
                {
                    IED iedtoRemove = m_GlobalVars.IEDColl[m_RepeatingIEDName] as IED;

                    if (iedtoRemove != null)
                    {
                        m_GlobalVars.IEDColl.RemoveIED(iedtoRemove);
                    }
                }
                if (st != null)
                {
                    st(_iedname.Name + " Finishing", 100);
                }


                return _iedname;

            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                m_HasError = true;
                return null;
            }
            finally
            {

                // The library is freed on every exit. If FreeLibrary fails, the handle is cleared
                // and m_HasError is set even when an IED was returned.
                if (m_PDSDll != IntPtr.Zero)
                {
                    Boolean hasFreed = FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(1000);
                    GC.Collect();
                    if (!hasFreed)
                    {
                        m_HasError = true; 
                        m_PDSDll = System.IntPtr.Zero;
                    }
                }
                // Outside comparison mode, the settings source tempIED and the configured leaf
                // names are cleared, so the next read does not copy stale settings.
                if (!IsComparison)
                {
                    m_GlobalVars.tempIED = null;
                    m_GlobalVars._ConfiguredLeafNames.Clear();
                }
            }
        }
        /// <summary>
        /// Produces a distinct MAC for each file-based read by incrementing the last two characters
        /// as a decimal number. The first call stores "AB-CD-EF-00-00-00", and the next ones give
        /// "...-01", then "...-02". If the stored ending is not decimal digits, the conversion
        /// throws and "" is returned.
        /// </summary>
        private string getDefaultMACAddress()
        {
            try
            {
                string mac = m_GlobalVars.DefaultMACAddress;
                if (string.IsNullOrEmpty(m_GlobalVars.DefaultMACAddress))
                {
                    m_GlobalVars.DefaultMACAddress = mac = "AB-CD-EF-00-00-00";

                    return mac;
                }
                
                int n = Convert.ToInt32(mac.Substring(mac.Length - 2)) + 1;
                mac = mac.Substring(0, 15) + n.ToString().PadLeft(2, '0');
                m_GlobalVars.DefaultMACAddress = mac;
                return mac;

            }
            catch 
            {
                return "";
            }
                            
        }
        /// <summary>
        /// Registers getMACCallBack with the library's ping export. The delegate is kept in
        /// m_DelGetMAC so it stays alive while native code holds it. It returns false if the export
        /// is missing or registration throws.
        /// </summary>
        private bool MACAddressCallBack()
        {
            try
            {
                m_DelGetMAC = new delCallBackForMAC(getMACCallBack);
                PntrGetCallBacksForMAC = GetProcAddress(m_PDSDll, "_initializePing@4");                
                if (PntrGetCallBacksForMAC == IntPtr.Zero)
                {
                    return false;
                }

                _MACCallBack = (delMACAddressCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForMAC, typeof(delMACAddressCallBack));

                _MACCallBack(m_DelGetMAC);                
                return true;
            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Receives the MAC text from the library and keeps the part before the first '|',
        /// upper-cased, so "00-1a-2b-3c-4d-5e|x" becomes "00-1A-2B-3C-4D-5E". The found flag is set
        /// even for empty text, which ends the ping loop and leaves srcMACAddress unchanged.
        /// </summary>
        private void getMACCallBack(String MACAddress)
        {
            try
            {
                macAddressFound = true;
                if (!string.IsNullOrEmpty(MACAddress))
                    srcMACAddress = (MACAddress.Split('|')[0]).ToUpper();
            }
            catch
            { }
        }
        /// <summary>
        /// Starts the library's ping capture for IP, then sends ICMP echoes until the MAC callback
        /// fires, and finally stops the capture. Exceptions are shown in a message box.
        /// </summary>
        private void getMacAddressBYPing(string IP)
        {
            try
            {
                if (MACAddressCallBack() == true) // setting callBack
                {
                    String sNetworkINfo = "";


                    string[] delimiter = { ":" };
                    // For a card id such as "Name: X", the text after the first ':' is used,
                    // trimmed to "X". Without a ':', the whole id is trimmed.
                    string[] value = GStaticVars.sCurrentNetworkCardID.Split(delimiter, StringSplitOptions.None);
                    if (value.Length > 1)
                    {
                        sNetworkINfo = value[1].Trim();
                    }
                    else
                    {
                        sNetworkINfo = GStaticVars.sCurrentNetworkCardID.Trim();
                    }

                    byte[] err = new byte[257];
                    IntPtr pntrerr = Marshal.AllocHGlobal(err.Length);
                    Marshal.Copy(pntrerr, err, 0, 257);

                    macAddressFound = false;
                    PntrGetCallBackStartPing = GetProcAddress(m_PDSDll, "_start_ping_sub@4");
                    if (PntrGetCallBackStartPing != IntPtr.Zero)
                    {
                        _startPing = (delCallBackForStartPing)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartPing, typeof(delCallBackForStartPing));
                        IntPtr nwCardInfo = Marshal.StringToHGlobalAnsi(sNetworkINfo);
                        _startPing(IP);

                        System.Net.NetworkInformation.Ping pinger = new System.Net.NetworkInformation.Ping();
                        // Up to 3000 pings with a 1000 ms timeout each. The loop ends as soon as
                        // getMACCallBack sets macAddressFound.
                        for (int i = 0; i < 3000; i++)
                        {
                            pinger.Send(IP, 1000);
                            if (macAddressFound)
                                break;
                        }

                        // The stop export is resolved and called only when the start export was
                        // found, so a capture is stopped only after it was started.
                        PntrGetCallBackStopPing = GetProcAddress(m_PDSDll, "_stop_ping_sub@0");
                        if (PntrGetCallBackStopPing != IntPtr.Zero)
                        {
                            _stopPing = (delCallBackForStopPing)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopPing, typeof(delCallBackForStopPing));
                            _stopPing();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "\n" + er.StackTrace);
            }
        }
        /// <summary>
        /// Reads Size consecutive native records of the given kind starting at Pntr and adds the
        /// converted objects to _LogiDevice. For datasets it recurses into the leaf branch with
        /// IsLeefToDataSet true, so leaves land in the dataset at DataSetIndex instead of the
        /// device's own leaf list.
        /// </summary>
        private void ConvertIntPtrToCSClassObj(IntPtr Pntr, StructType StrType, int Size, ref LogicalDevice _LogiDevice, Boolean IsLeefToDataSet, int DataSetIndex, Boolean Local, XmlNodeList MinMaxTimeList,String accessPoint, String srcMACAddress)
        {
            IntPtr pntr = Pntr;
            if (pntr.ToInt32() <= 0)
            { return; }
            	// Counts datasets added in this call and is passed as the leaf target index. It
            	// matches their positions in _LogiDevice.Datasets only when that list starts
            	// empty, which holds for the new LogicalDevice built by GetIEDCapability.
            	int iDScnt = 0;

            if (StrType == StructType.XML_DATSET)
            {
                                
                IEnumerable<GOCBINFO> _GoCbs ;
                string dataset_name = "";
                string modifiedString = "", sDatasetRef = "", sControlBlockRef = "";
                DataSet DSet = null;
                for (int i = 0; i < Size; i++)
                {
                    XML_DATSET_Struct dataset = (XML_DATSET_Struct)Marshal.PtrToStructure(pntr, typeof(XML_DATSET_Struct));
                     string sLDeviceName=_LogiDevice.DomainName;
                    // Finds the device's control blocks whose DataSet is "<domain>/<dataset
                    // name>". The query is deferred, so each Count and ElementAt below runs it
                    // again over GOCBs.
                    _GoCbs = from gocb in _LogiDevice.GOCBs.Cast<GOCBINFO>() where gocb.DataSet.Equals(sLDeviceName+"/"+dataset.DataSetName) select gocb;
                    dataset_name = dataset.DataSetName;
                    // The display name is the part after the first '$', so "LLN0$DS1" gives "DS1".
                    // A name without '$' is kept, and the prefix "LNN0$" is added to its reference
                    // instead.
                    if (dataset.DataSetName.Contains("$"))
                    {
                        if (dataset.DataSetName.Length > dataset.DataSetName.IndexOf("$") + 1)
                        {
                            dataset_name = dataset.DataSetName.Substring(dataset.DataSetName.IndexOf("$") + 1);
                        }
                        modifiedString = "";
                    }
                    else
                    {
                        dataset_name = dataset.DataSetName;
                        modifiedString = "LNN0$";
                    }
                    // For domain "IED1LD0", "LLN0$DS1" gives the reference "IED1LD0/LLN0$DS1" and
                    // "DS1" gives "IED1LD0/LNN0$DS1". An empty name gives an empty reference.
                    if(dataset.DataSetName.Length>0)
                    {
                        sDatasetRef = _LogiDevice.DomainName + "/" + modifiedString + dataset.DataSetName;
                    }
                    else
                    {
                        sDatasetRef="";
                    }
                    // One DataSet object is made per control block that uses the dataset, so a
                    // dataset sent by two control blocks yields two entries, each with its own
                    // leaves.
                    if (_GoCbs.Count() > 0)
                    {     
                        for(int j=0; j < _GoCbs.Count();j++)
                        {
                            sControlBlockRef = _LogiDevice.DomainName+ "/" + _GoCbs.ElementAt(j).GOCBRef;
                            // An existing dataset with the same control block reference, dataset
                            // reference, GOID and source MAC anywhere in the IED collection is
                            // deleted. Its name is then recorded in the editor's repeated-station
                            // text, and the IED is marked for replacement.
                            DSet = m_GlobalVars.IEDColl.FindDataSet(sControlBlockRef, sDatasetRef, _GoCbs.ElementAt(j).GOID,srcMACAddress);
                            if (DSet != null)
                            {
                                // Repeating IED's Name
                                frmGOOSEEditorMain.repeatingstations += dataset.DataSetName + "\n";
                                 m_GlobalVars.IEDColl.DeleteDataSet(DSet, m_GlobalVars);
                                m_bReplaceIED = true;
                            }
                            else
                            {
                                frmGOOSEEditorMain.iNewlyMessageCnt++;
                            }
                            // Skips a second entry for the same control block, reference and GOID
                            // within this logical device.
                            if (_LogiDevice.FindDataSet(sControlBlockRef, sDatasetRef, _GoCbs.ElementAt(j).GOID) == null)
                            {
                                DSet = new DataSet(dataset_name, sControlBlockRef, _GoCbs.ElementAt(j).GOID, dataset.NoOfDv, dataset.DataSetIndex, _GoCbs.ElementAt(j).VLANID, _GoCbs.ElementAt(j).VLANPriority, _GoCbs.ElementAt(j).MACAddress, _GoCbs.ElementAt(j).AppID, _LogiDevice.IEDName, _LogiDevice.LDName, sDatasetRef, true, _GoCbs.ElementAt(j).ConfigRev, _GoCbs.ElementAt(j).MaxTime.ToString(), _GoCbs.ElementAt(j).MinTime.ToString(), _GoCbs.ElementAt(j).Multipler.ToString(),srcMACAddress,2000);

                                _LogiDevice.Datasets.Add(DSet);

                                // Only the first global entry with the same dataset reference,
                                // control block reference and source MAC is removed before the new
                                // one is added.
                                var DSets = m_GlobalVars._DatasetCollection.Where(x => x.DataSetRef.Equals(sDatasetRef) && 
                                x.ControlBlockRef.Equals(sControlBlockRef) && x.SourceMACAddress.Equals(srcMACAddress)).ToList();
                                if(DSets.Count>0)
                                    m_GlobalVars._DatasetCollection.Remove(DSets[0]);
                                m_GlobalVars._DatasetCollection.Add(DSet);

                                // The new dataset's leaves are read into Datasets[iDScnt], which
                                // is the entry just added when the list started empty.
                                ConvertIntPtrToCSClassObj(dataset.Leaves, StructType.XML_LEAF, dataset.NoOfDv, ref _LogiDevice, true, iDScnt, Local,null,accessPoint,srcMACAddress);
                                _LogiDevice.HasGooseDataset = true;
                                iDScnt++;

                                ReportProgress(i, sReadingDataset + ": " + dataset.DataSetName, 2);
                            }
                        }
                    }
                    else
                    {
                        // A dataset with no GOOSE control block is still stored, with empty
                        // control block fields and fixed default timing texts.
                        DSet = new DataSet(dataset_name, "", "", dataset.NoOfDv, dataset.DataSetIndex, "", "", "", "", _LogiDevice.IEDName, _LogiDevice.LDName, sDatasetRef, false,  "0", "1200", "1", "2",srcMACAddress,2000);
                        _LogiDevice.Datasets.Add(DSet);
                        var DSets = m_GlobalVars._DatasetCollection.Where(x => x.DataSetRef.Equals(sDatasetRef) &&
                                x.ControlBlockRef.Equals(sControlBlockRef) && x.SourceMACAddress.Equals(srcMACAddress)).ToList();

                        if (DSets.Count > 0)
                            m_GlobalVars._DatasetCollection.Remove(DSets[0]);

                        m_GlobalVars._DatasetCollection.Add(DSet);
                        ConvertIntPtrToCSClassObj(dataset.Leaves, StructType.XML_LEAF, dataset.NoOfDv, ref _LogiDevice, true, iDScnt, Local, null, accessPoint, srcMACAddress);
                        iDScnt++;
                      }
                    // Advances by one dataset record after all control blocks for it have been
                    // handled.
                    pntr = (IntPtr)(pntr.ToInt32() + Marshal.SizeOf(dataset));
                }
                
            }
            // Leaves from every logical device of tempIED are gathered once, so each device-level
            // leaf can copy the saved settings of a leaf with the same name.
            if (StrType == StructType.XML_LEAF)
            {
                List<LEAF> configuredLeaves = new List<LEAF>();

                if (IsCapabiltyReq && m_GlobalVars.tempIED!=null)
                {
                    foreach (LogicalDevice lgDv in m_GlobalVars.tempIED)
                    {
                        configuredLeaves.AddRange(lgDv.Leaves);
                    }
                }

                for (int i = 0; i < Size; i++)
                {
                    LEAFNOD_Struct leaf = (LEAFNOD_Struct)Marshal.PtrToStructure(pntr, typeof(LEAFNOD_Struct));
                    pntr = (IntPtr)(pntr.ToInt32() + Marshal.SizeOf(leaf));
                    LEAF _leaf = new LEAF();
                    if (IsLeefToDataSet)
                    {
                        // Dataset leaves get a dotted path of the LD name and the leaf name with
                        // '$' replaced, so LD "LD0" and leaf "MMXU1$MX$TotW" give
                        // "LD0.MMXU1.MX.TotW".
                        _leaf.AddLEAFValues(leaf.Name, leaf.IEC61850type, leaf.SCADAtype, leaf.DrvrName,  _LogiDevice.LDName + "." + leaf.Name.Replace("$", "."), "", leaf.LDName);
                        _leaf._fullLeafPath = _LogiDevice.IEDName+_LogiDevice.LDName+ _leaf.LeafName;
                        _LogiDevice.Datasets[DataSetIndex].Leaves.Add(_leaf);
                    }
                    else
                    {
                        _leaf.AddLEAFValues(_LogiDevice, leaf.Name, leaf.IEC61850type, leaf.SCADAtype, leaf.DrvrName);
                        _LogiDevice.Leaves.Add(_leaf);

                        // Saved settings are copied only onto device-level leaves. Dataset leaves
                        // keep the defaults from AddLEAFValues.
                        if (IsCapabiltyReq)
                        {
                            UpdateLeafConfig(_leaf,configuredLeaves);
                        }
                        
                      
                    }
                    // With an interval of 500, the progress helper sleeps 12 ms only at leaf
                    // indexes 0, 500, 1000 and so on.
                    ReportProgress(i, sReadingLeaves + ": " + leaf.Name, 500);
                    
                }

            }
            if (StrType == StructType.GOCBINFO)
            {

                GOCBINFO newGO = null;
                for (int i = 0; i < Size; i++)
                {
                    GOCBINFO_Struct GOCBInfo = (GOCBINFO_Struct)Marshal.PtrToStructure(pntr, typeof(GOCBINFO_Struct));

                    // Normalises the MAC text to six two-digit groups, padding each with a leading
                    // zero, so "1-c-cd-1-0-1" becomes "01-0c-cd-01-00-01". Letter case is kept.
                    // Fewer than six groups gives "00-00-00-00-00-00".
                    string sTempMAC = GOCBInfo.mac_id;

                    string[] octets = sTempMAC.Split("-".ToCharArray());
                    sTempMAC = "";

                    if (octets == null)
                        sTempMAC = "00-00-00-00-00-00";
                    else if (octets.Length < 6)
                        sTempMAC = "00-00-00-00-00-00";
                    else
                        foreach (string octet in octets)
                        {
                            if (sTempMAC.Length == 0)
                                sTempMAC += octet.PadLeft(2, '0');
                            else
                                sTempMAC = sTempMAC + "-" + octet.PadLeft(2, '0');
                        }

                    // The APPID and VLAN ID are formatted as upper-case hexadecimal without a
                    // prefix, so an app_id of 12289 becomes "3001".
                    String appID = string.Format("{0:X}", GOCBInfo.app_id);
                    String vlanID = string.Format("{0:X}", GOCBInfo.vlan_id);

                    newGO = new GOCBINFO(GOCBInfo.GOCBRef, GOCBInfo.GOID, GOCBInfo.DataSet, vlanID, GOCBInfo.vlan_prior.ToString(), sTempMAC, appID, GOCBInfo.Config_Rev.ToString(), 1200, 1, 2, Convert.ToBoolean(GOCBInfo.Ndscom),"s","s");
                    // The object is added before the XML timing is applied, and the updates below
                    // change the same instance held in GOCBs.
                    _LogiDevice.GOCBs.Add(newGO);
                    pntr = (IntPtr)(pntr.ToInt32() + Marshal.SizeOf(GOCBInfo));
                    if (MinMaxTimeList != null)
                    {
                        try
                        {
                            // Timing nodes are matched by their parent's cbName attribute against
                            // the part of GOCBRef after its last '$', so "LLN0$GO$gcb01" matches
                            // cbName "gcb01".
                            IEnumerable<XmlNode> lstExactNodes = MinMaxTimeList.Cast<XmlNode>().Where(nd => nd.ParentNode.Attributes["cbName"].Value.Equals(GOCBInfo.GOCBRef.Substring(GOCBInfo.GOCBRef.LastIndexOf('$')+1)));
                            if (lstExactNodes.Count() > 0)
                            {
                                for (int k = 0; k < lstExactNodes.Count(); k++)
                                {
                                    if (lstExactNodes.ElementAt(k).Name.Equals("MinTime"))
                                    {
                                        // Empty timing text falls back to 1 for MinTime and 1200
                                        // for MaxTime, and an empty unit falls back to "ms". A
                                        // non-numeric value or a missing attribute throws, is
                                        // logged, and stops the timing update for this control
                                        // block.
                                        newGO.MinTime = int.Parse(lstExactNodes.ElementAt(k).InnerText.Length == 0 ? "1" : lstExactNodes.ElementAt(k).InnerText);
                                            newGO.MinTimeUnit = lstExactNodes.ElementAt(k).Attributes["unit"].Value.Length == 0 ? "ms" : lstExactNodes.ElementAt(k).Attributes["unit"].Value;
                                    }
                                    else if (lstExactNodes.ElementAt(k).Name.Equals("MaxTime"))
                                    {
                                        newGO.MaxTime = int.Parse(lstExactNodes.ElementAt(k).InnerText.Length == 0 ? "1200" : lstExactNodes.ElementAt(k).InnerText);
                                        newGO.MaxTimeUnit = lstExactNodes.ElementAt(k).Attributes["unit"].Value.Length == 0 ? "ms" : lstExactNodes.ElementAt(k).Attributes["unit"].Value;
                                    }
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            LogUtils.Instance.WriteToLog(err.Message + "\t" + err.StackTrace);
                        }
                       
                    }
                    ReportProgress(i, sReadingCB + ": " + GOCBInfo.GOCBRef, 4);
                }

            }
            // Buffered report control blocks. The reference is prefixed with the domain name, and
            // the Enable text counts as true only when it equals "true" ignoring case, so "True"
            // enables while "1" does not.
            if (StrType == StructType.XML_RCB_INFO)
            {

                string sDataSetRef = "";
                RCB_INFO _Rcb = null;

                for (int i = 0; i < Size; i++)
                {
                    RCBINFO_Struct Reports = (RCBINFO_Struct)Marshal.PtrToStructure(pntr, typeof(RCBINFO_Struct));
                    if (Reports.DataSet.Length > 0)
                    {
                        sDataSetRef = Reports.DataSet;
                    }
                    else
                    {
                        sDataSetRef = "";
                    }
                    _Rcb = new RCB_INFO(Reports.BuffTm, Reports.IngPd, Reports.Buffered, Reports.OptFlds, Reports.TrigOpts,
                        ((Reports.Enable.ToLower().Equals("true") ? 1 : 0) == 1), _LogiDevice.DomainName + "/" + Reports.RCBRef, Reports.RptID, 
                        sDataSetRef, Reports.RCBRef);

                    _LogiDevice.BRCBs.Add(_Rcb);
                    pntr = (IntPtr)(pntr.ToInt32() + Marshal.SizeOf(Reports));
                    // Saved settings are looked up among tempIED's buffered blocks, selected by
                    // the true flag.
                    if (IsCapabiltyReq)
                    {
                        UpdateRCBConfig(_LogiDevice, _Rcb, true);
                    }
                    
                    ReportProgress(i, sReadingBRCB + ": " + Reports.RCBRef, 4);
                }

            }
            // Same conversion as the buffered branch, but the blocks go to URCBs and saved
            // settings are looked up among tempIED's unbuffered blocks.
            if (StrType == StructType.XML_URCB_INFO)
            {
                string sDataSetRef = "";
                RCB_INFO _Rcb = null;
                for (int i = 0; i < Size; i++)
                {
                    RCBINFO_Struct Reports = (RCBINFO_Struct)Marshal.PtrToStructure(pntr, typeof(RCBINFO_Struct));
                    if (Reports.DataSet.Length > 0)
                    { sDataSetRef = Reports.DataSet; }
                    else
                    { sDataSetRef = ""; }
                        _Rcb = new RCB_INFO(Reports.BuffTm, Reports.IngPd, Reports.Buffered, Reports.OptFlds, Reports.TrigOpts,
                        ((Reports.Enable.ToLower().Equals("true") ? 1 : 0)==1), _LogiDevice.DomainName + "/" + Reports.RCBRef, Reports.RptID, sDataSetRef, Reports.RCBRef);
                    _LogiDevice.URCBs.Add(_Rcb);
                    if (IsCapabiltyReq)
                    {
                        UpdateRCBConfig(_LogiDevice, _Rcb, false);
                    }
                    
                    pntr = (IntPtr)(pntr.ToInt32() + Marshal.SizeOf(Reports));
                    ReportProgress(i, sReadingURCB + ":" + Reports.RCBRef, 4);
                }

            }
        }

        /// <summary>
        /// Copies display and configuration flags and the label from the first saved leaf with the
        /// same LeafName. It does nothing when tempIED is null or no saved leaves exist.
        /// </summary>
        private void UpdateLeafConfig(LEAF _leaf, List<LEAF> leafCollection)
        {
            if (m_GlobalVars.tempIED == null)
                return;

            if (leafCollection.Count == 0)
                return;

            IEnumerable<LEAF> lstLeaves = from cnfigLF in leafCollection.Cast<LEAF>() where cnfigLF.LeafName.Equals(_leaf.LeafName) select cnfigLF;
            if (lstLeaves != null)
            {
                if (lstLeaves.Count() > 0)
                {
                    _leaf._RuntimeLiveDataDispIndex = lstLeaves.ElementAt(0)._RuntimeLiveDataDispIndex;
                    _leaf._RuntimeLiveDataWatchDispIndex = lstLeaves.ElementAt(0)._RuntimeLiveDataWatchDispIndex;
                    _leaf._bConfiguredWidget = lstLeaves.ElementAt(0)._bConfiguredWidget;
                    _leaf._bConfiguredUML = lstLeaves.ElementAt(0)._bConfiguredUML;
                    _leaf._bConfiguredTrend = lstLeaves.ElementAt(0)._bConfiguredTrend;
                    _leaf._bConfigureComtrade = lstLeaves.ElementAt(0)._bConfigureComtrade;
                    _leaf._ShowLiveData = lstLeaves.ElementAt(0)._ShowLiveData;
                    _leaf.Label = lstLeaves.ElementAt(0).Label;
                }
            }
        }

        /// <summary>
        /// The runtime enable flag is carried over only when the new IED has the same name as
        /// tempIED.
        /// </summary>
        private void UpdateIEDConfig(IED _CurIED)
        {
            if (m_GlobalVars.tempIED == null)
                return;
            if (!_CurIED.Name.Equals(m_GlobalVars.tempIED.Name))
                return;

            _CurIED.EnableRuntime = m_GlobalVars.tempIED.EnableRuntime ;
        }

        /// <summary>
        /// Copies the device-wide report settings from the first saved logical device with the same
        /// domain name.
        /// </summary>
        private void UpdateLDConfig(LogicalDevice logDv)
        {
            if (m_GlobalVars.tempIED == null)
                return;

            foreach (LogicalDevice ld in m_GlobalVars.tempIED)
            {
                if (ld.DomainName.Equals(logDv.DomainName))
                { 
                    logDv.IsAllBRCBEnabled = ld.IsAllBRCBEnabled;
                    logDv.IsAllURCBEnabled = ld.IsAllURCBEnabled;
                    logDv.AllReportEnabled = ld.AllReportEnabled;
                    logDv.AllReportShowLiveData = ld.AllReportShowLiveData;
                    logDv.IsAllBRCBShowLiveData = ld.IsAllBRCBShowLiveData;
                    logDv.IsAllURCBShowLiveData = ld.IsAllURCBShowLiveData;
                    break;
                }
            }
        }

        /// <summary>
        /// Within the first saved logical device with a matching domain name, every block with the
        /// same reference copies its settings onto rcbInf. If several match, the last one wins.
        /// </summary>
        private void UpdateRCBConfig(LogicalDevice logDv, RCB_INFO rcbInf, Boolean IsBRCB)
        {
            if (m_GlobalVars.tempIED == null)
                return;

            foreach (LogicalDevice ld in m_GlobalVars.tempIED)
            {
                if (ld.DomainName.Equals(logDv.DomainName))
                {
                    if (IsBRCB)
                    {
                        foreach (RCB_INFO rcb in ld.BRCBs)
                        {
                            if (rcbInf.RcbRef.Equals(rcb.RcbRef))
                            {
                                rcbInf.Enable = rcb.Enable;
                                rcbInf.ModifiedOptFlds = rcb.ModifiedOptFlds;
                                rcbInf.ModifiedTrigOpts = rcb.ModifiedTrigOpts;
                                rcbInf.OptFlds = rcb.OptFlds;
                                rcbInf.TrigOpts = rcb.TrigOpts;
                                rcbInf.ShowLiveData = rcb.ShowLiveData;
                            }
                        }
                    }
                    else
                    {
                        foreach (RCB_INFO rcb in ld.URCBs)
                        {
                            if (rcbInf.RcbRef.Equals(rcb.RcbRef))
                            {
                                rcbInf.Enable = rcb.Enable;
                                rcbInf.ModifiedOptFlds = rcb.ModifiedOptFlds;
                                rcbInf.ModifiedTrigOpts = rcb.ModifiedTrigOpts;
                                rcbInf.OptFlds = rcb.OptFlds;
                                rcbInf.TrigOpts = rcb.TrigOpts;
                                rcbInf.ShowLiveData = rcb.ShowLiveData;
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Posts progress through the worker when one is set, and sleeps 12 ms when iCnt is a
        /// multiple of SleepIntrvel. For example an interval of 4 sleeps at 0, 4, 8 and so on.
        /// SleepIntrvel must be non-zero.
        /// </summary>
        private void ReportProgress(int iCnt, string Text, int SleepIntrvel)
        {
            if (m_bgWrkr != null)
            {
                m_bgWrkr.ReportProgress(10);
                GStaticVars.sStatusBarDisplayText = Text;
            }
            if (iCnt % SleepIntrvel == 0)
            {
                Thread.Sleep(12);
            }
        }


        #endregion



    }
}
