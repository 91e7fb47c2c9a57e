/*
 * Connects a native GOOSE/R-GOOSE library, loaded from RGOOSE.dll, to the application's model of
 * IEDs, logical devices and datasets. Native exports are found by name with
 * LoadLibrary/GetProcAddress and called through marshalled delegates. InitializeGOOSE_RGOOSE
 * registers the managed callbacks, StartDiscoveryEx and startIGMP start native capture, and
 * joinIGMP, leaveIGMP and issueIGMPJoin manage multicast group membership. Each captured message
 * arrives in readGOOSEData on a native thread and is queued; a worker running GOOSEDataProcess
 * drains the queue, matches or creates datasets, parses payloads into data objects and attributes,
 * and writes values. Results go out through events, some of them through a second worker that
 * drains a queue of new datasets, and shared state lives in GlobalVariables and GStaticVars.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data;

namespace Obsaro
{
	 /// <summary>
	 /// Owns the native library handles, the marshalled delegates, the two message queues and the
	 /// two worker threads. issueIGMPJoin does not call joinIGMP and leaveIGMP on this instance
	 /// directly; it reaches them through m_GlobalVars.m_DiscvInstnce.
	 /// </summary>
	 [Serializable()]
    public class DiscoveryHelper
    {
        #region Declaration

        /// <summary>
        /// Raised by UpdateLiveDataValueEx with the live item's index, the sender MAC and the
        /// dataset's control block, name and application ID, each trimmed.
        /// </summary>
        public delegate void LiveDataUpdateEventHandler(int ItemIndex, string srcMACAddress, string ctrlBlockRef, string dataSetName, string applicationID);
        /// <summary>
        /// Raised for each attribute whose value UpdateDataItemValuesEx has just written.
        /// </summary>
        public delegate void TrendnWidgetItemUpdateEventHandler(DA DAItem);
        /// <summary>
        /// Raised from SendNewlyAddedMsgToSubstation for each dataset taken off the new-dataset
        /// queue, with the dataset's IED and LD names.
        /// </summary>
        public delegate void DiscoverNewDatasetEventHandler(DataSet dataset, string IEDName, string LDName);
        /// <summary>
        /// Raised with a control block reference, source IP and multicast destination, either
        /// directly from the native R-GOOSE callback or by GOOSEDataProcess during a source scan.
        /// </summary>
        public delegate void SrcIPScanEventHandler(string gcRef, string srcIP, string destIP);
        /// <summary>
        /// OnNewIEDDiscovered and OnNewLDeviceDiscovered are raised by CreateIEDnLD when it adds a
        /// new IED or logical device to the collection.
        /// </summary>
        public delegate void DiscoverNewIEDEventHandler(IED IED);
        public delegate void DiscoverNewLDeviceEventHandler(LogicalDevice LD, string IEDName);
        private const int s_SLEEP_DELAY_ON_NODISCOVERY_ms = 10;

        /// <summary>
        /// These events are raised on worker or native callback threads rather than the UI thread,
        /// so Windows Forms handlers have to marshal to the UI thread before touching controls.
        /// </summary>
        public event LiveDataUpdateEventHandler LiveDataUpdated;
        public event TrendnWidgetItemUpdateEventHandler TrendnWidgetItemValueUpdated;
        public event DiscoverNewDatasetEventHandler OnNewDatasetDiscovered;
        public event SrcIPScanEventHandler OnNewSrcIPScan;
        public event DiscoverNewIEDEventHandler OnNewIEDDiscovered;        
        public event DiscoverNewLDeviceEventHandler OnNewLDeviceDiscovered;

        /// <summary>
        /// Library path under the application's startup folder; every on-demand LoadLibrary call in
        /// this class uses it.
        /// </summary>
        private string DLLPath = Application.StartupPath + "\\RGOOSE.dll";
        /// <summary>
        /// Main module handle used for nearly all export lookups. Zero means the library is not
        /// loaded, and several methods load it on demand; freeGOOSEMemory unloads it and sets it
        /// back to zero.
        /// </summary>
        private IntPtr m_PDSDll = System.IntPtr.Zero;
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Second handle to the same library path, used by startIGMP(string). LoadLibrary on a
        /// module that is already loaded returns the same handle and raises its reference count.
        /// </summary>
        private IntPtr m_PDSDll_IGMP = System.IntPtr.Zero;
        private StreamWriter m_LogStreamWriter;
        private StreamWriter m_ErrorLogStrmWriter;
        /// <summary>
        /// Set by StartLogging and cleared by StopLogging. GOOSEDataProcess checks it before
        /// starting a thread to log each discovered or updated dataset.
        /// </summary>
        private bool m_IsLogEnabled;

        /// <summary>
        /// Of these, only RAW_APPIDN (12) and RAW_MAC (11) are used, as the isRGOOSE argument of
        /// the native join and leave calls, together with RAW_COUNT (13). RAW_COUNT is the number
        /// of characters UpdateDataItemValuesEx trims from a line, which equals the length of
        /// "|RT_STR_END,0".
        /// </summary>
        private const int RAW_TYPE = 0, RAW_APPID = 1, RAW_GCR = 2, RAW_DSR = 3, RAW_TIMES = 4, RAW_STATE = 5
            , RAW_SEQ = 6, RAW_TSTMD = 7, RAW_CONFIGREV = 8, RAW_NDFLG = 9, RAW_PHASE = 10, RAW_MAC = 11, RAW_APPIDN = 12, RAW_COUNT = 13;

        /// <summary>
        /// Datasets found by GOOSEDataProcess wait here until SendNewlyAddedMsgToSubstation raises
        /// OnNewDatasetDiscovered for them. Both sides lock the queue object itself, and 10 is only
        /// the initial capacity.
        /// </summary>
        private Queue<DataSet> _newlyAddedDatasetCollection = new Queue<DataSet>(10);
        public bool bAddNewDataset = true;
       
        #endregion

        #region Loading DLL
        /// <summary>
        /// Win32 loader functions used to load the native library and find its exports by name at
        /// run time.
        /// </summary>
        [DllImport("kernel32")]
		public static extern IntPtr LoadLibrary(string lpLibFileName);

		[DllImport("kernel32")]
		public static extern bool FreeLibrary(IntPtr hLibModule);

		[DllImport("kernel32")]
		public static extern IntPtr GetProcAddress(IntPtr hModule,
		  [MarshalAs(UnmanagedType.LPStr)] String lpProcName);

        #endregion

        #region Constructor
        /// <summary>
        /// Opens three log files in the application data folder. A new StreamWriter replaces any
        /// existing file of the same name, so each run starts with fresh logs, and AutoFlush writes
        /// every line to disk immediately. If opening a file fails, the error is reported and
        /// construction still completes; any writer not opened by then stays null.
        /// </summary>
        public DiscoveryHelper(GlobalVariables GlobalVars)
        {
            try
            {
                m_GlobalVars = GlobalVars;
                m_LogStreamWriter = new StreamWriter(GStaticVars.AppDataPath + "\\Discovery.log");
                m_LogStreamWriter.AutoFlush = true;
                m_LogStreamWriter.WriteLine("Data Discovery, begin: {0}\n\n", DateTime.Now);

                m_ErrorLogStrmWriter = new StreamWriter(GStaticVars.AppDataPath + "\\ErrorLog.log");
                m_ErrorLogStrmWriter.AutoFlush = true;
                m_ErrorLogStrmWriter.WriteLine("Error Log, begin: {0}\n\n", DateTime.Now);
                
                writer = new System.IO.StreamWriter(GStaticVars.AppDataPath + "\\MellaRenDiscovery.log");
                writer.AutoFlush = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery Start", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Closes the three log writers when the instance is collected. The whole block is skipped
        /// when the discovery log writer was never opened.
        /// </summary>
        ~DiscoveryHelper()
        {
            if (m_LogStreamWriter != null)
            {
                try
                {
                    m_LogStreamWriter.Flush();
                    m_LogStreamWriter.Close();
                    m_LogStreamWriter.Dispose();
                    m_ErrorLogStrmWriter.Flush();
                    m_ErrorLogStrmWriter.Close();
                    m_ErrorLogStrmWriter.Dispose();
                    writer.Close();
                    writer.Dispose();

                    GC.SuppressFinalize(this);
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    m_GlobalVars._ApplicationLog.AddNewLog("Discovery Exit", ex.Message, AppLog.LogTypes.AppError);
                }
            }
        }

       
        /// <summary>
        /// Replaces the GlobalVariables reference that all discovery state is read from and written
        /// to.
        /// </summary>
        public void UpdateGlobal(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
        }

        public bool GetLoggingStatus()
        {
            return m_IsLogEnabled;
        }

        #endregion

        #region From the Discovery.cpp

        /// <summary>
        /// Loads the native library if needed and calls its get_network_devices export, which
        /// writes the device list as an ANSI string into a 5030-byte unmanaged buffer; the size
        /// passed to it is 5000. Returns an empty string when the library or the export cannot be
        /// found, and null when an exception occurs, so callers must handle both results.
        /// </summary>
        public string GetNetworkIDs()
        {
            try
            {
                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                    m_GlobalVars._ApplicationLog.AddNewLog("Goose dll path: " + DLLPath, "Goose dll" , AppLog.LogTypes.Info);

                    if (m_PDSDll == System.IntPtr.Zero)
                    {
                        m_GlobalVars._ApplicationLog.AddNewLog("Get network ids", "Unable to load MellaRen dll", AppLog.LogTypes.Error);
                        return "";
                    }
                }

                // The export is looked up again on every call instead of being cached.
                System.IntPtr PDSDll = GetProcAddress(m_PDSDll, "get_network_devices");
                if (PDSDll == System.IntPtr.Zero)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Get network ids", "Unable to load the DGGetNetworkCardIDStr method from MellaRen dll", AppLog.LogTypes.Error);
                    return "";
                }

                delGetNetworkIDs GetNetworkIDs = (delGetNetworkIDs)Marshal.GetDelegateForFunctionPointer(PDSDll, typeof(delGetNetworkIDs));
                Byte[] bytes = new Byte[5030];
                int count;

                for (count = 0; count < bytes.Length; count++)
                {
                    bytes[count] = 1;
                }
                bytes[5029] = 0;

                System.IntPtr pstr = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(pstr, bytes, 0, 5030);
                GetNetworkIDs(pstr, 5000);
                string str = Marshal.PtrToStringAnsi(pstr);

                return str;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery-Get network ids", ex.Message, AppLog.LogTypes.AppError);
                return null;
            }
        }

        /// <summary>
        /// Signature of get_network_devices: an output buffer pointer and its size. The int result
        /// is not read, and with no calling-convention attribute the platform default applies.
        /// </summary>
        private delegate int delGetNetworkIDs(IntPtr networkIDIntPtr, int ptrSize);
       
        #endregion

        #region IGMP
        private IntPtr PntrGetMACFromIP;
        private delForGetMACFromIP _IPtoMAC;
        /// <summary>
        /// Converts a multicast IP to MAC text through the multicast_IP_to_MAC export, which writes
        /// into a 25-byte unmanaged buffer; the result is trimmed. Any failure, whether a missing
        /// export or an exception, produces an empty string.
        /// </summary>
        internal string IPtoMAC(string strDestinationIP)
        {
            string strDestinationMAC = string.Empty;
            try
            {
                Byte[] bytes = new Byte[25];
                System.IntPtr pstr = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(pstr, bytes, 0, 25);

                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                }

                PntrGetMACFromIP = GetProcAddress(m_PDSDll, "multicast_IP_to_MAC");
                if (PntrGetMACFromIP == System.IntPtr.Zero)
                {
                    return strDestinationMAC;
                }
                _IPtoMAC = (delForGetMACFromIP)Marshal.GetDelegateForFunctionPointer(PntrGetMACFromIP, typeof(delForGetMACFromIP));
                _IPtoMAC(strDestinationIP, pstr);


                strDestinationMAC = Marshal.PtrToStringAnsi(pstr).Trim();
            }
            catch
            { }
            return strDestinationMAC;
        }

        /// <summary>
        /// The IP is marshalled as an ANSI string, and the native side writes the MAC text into the
        /// buffer pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delForGetMACFromIP(string strIPAddress, IntPtr ptrMACAddress);

        #endregion

        #region OnGetNetworkCardIDStr

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate string delDGGetNetworkCardIDStr();

        #endregion

        #region Setting Network ID

        /// <summary>
        /// Checks that a network card has been selected before scanning. The error text defaults to
        /// English and is replaced by DiscoveryHelperString1 from the language resource file when
        /// that file loads; a resource failure keeps the default. Only an empty card ID shows the
        /// error and returns false, and any other value returns true.
        /// </summary>
        public bool setNetworkID()
        {
            string netEmptyString = "Could not continue scanning. Network card not found.";
            string netStr = GStaticVars.sCurrentNetworkCardID;

            try
            {
                System.Resources.ResourceManager resManager;
                string fileLoc = GStaticVars.GetLanguageResourceFile("Message_Labels");
                resManager = new System.Resources.ResourceManager(fileLoc, typeof(frmParent).Assembly);
                netEmptyString = resManager.GetString("DiscoveryHelperString1");
            }
            catch { }
            
            if (netStr.Length == 0 && netStr.Length < 2)
            {
                MessageBox.Show(netEmptyString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            netStr = netStr.Substring(netStr.IndexOf(": ") + 2);
            return true;
        }
        #endregion
        #region Datasets with discovered messages

        /// <summary>
        /// Starts the discovery worker threads only while frmParent reports that discovery is
        /// running, and ignores any error.
        /// </summary>
        public void SetAddNewlyDiscoveredMessageThreadState()
        {
            try
            {
                if (frmParent.m_IsDiscovering)
                {
                    startDiscoveryThread();
                }
            }
            catch { }
        }
        #endregion



        #region Set GOOSE and Start And Stop Discovery

        /// <summary>
        /// The two callback delegates are stored in fields so that they stay reachable. The native
        /// library holds only function pointers to them, and those pointers would become invalid if
        /// the delegates were collected.
        /// </summary>
        private delCallBackForGOOSEData m_DelReadGOOSEData;
        private IntPtr PntrGetCallBacksForReadGOOSEData;
        private delReadGOOSEDataCallBack _ReadGOOSEDataCallBack;
        private delCallBackForRGOOSEData m_DelReadRGOOSEData;
        private IntPtr PntrGetCallBacksForReadRGOOSEData;
        private delReadRGOOSEDataCallBack _ReadRGOOSEDataCallBack;

        /// <summary>
        /// Registers readGOOSEData through init_goose and readRGOOSEData through init_igmp so the
        /// native library can push captured messages into this class; this must happen before
        /// StartDiscoveryEx. Returns false when an export is missing, and if init_goose is the
        /// missing one, the R-GOOSE callback is not registered either. Exceptions are swallowed and
        /// the method then returns true.
        /// </summary>
        public bool InitializeGOOSE_RGOOSE()
        {
            bool retVal = true;
            try
            {
                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                }

                if (m_PDSDll_IGMP == System.IntPtr.Zero)
                {
                    m_PDSDll_IGMP = LoadLibrary(this.DLLPath);
                }

                m_DelReadGOOSEData = new delCallBackForGOOSEData(readGOOSEData);
                PntrGetCallBacksForReadGOOSEData = GetProcAddress(m_PDSDll, "init_goose");
                if (PntrGetCallBacksForReadGOOSEData == System.IntPtr.Zero)
                {
                    return false;
                }
                _ReadGOOSEDataCallBack = (delReadGOOSEDataCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForReadGOOSEData, typeof(delReadGOOSEDataCallBack));
                _ReadGOOSEDataCallBack(m_DelReadGOOSEData);

                m_DelReadRGOOSEData = new delCallBackForRGOOSEData(readRGOOSEData);
                PntrGetCallBacksForReadRGOOSEData = GetProcAddress(m_PDSDll, "init_igmp");
                if (PntrGetCallBacksForReadRGOOSEData == System.IntPtr.Zero)
                {
                    return false;
                }
                _ReadRGOOSEDataCallBack = (delReadRGOOSEDataCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForReadRGOOSEData, typeof(delReadRGOOSEDataCallBack));
                _ReadRGOOSEDataCallBack(m_DelReadRGOOSEData);
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Starts native capture on the selected card by calling start_goose_thread with both
        /// subscription flags set to 1. It does not load the library itself, so
        /// InitializeGOOSE_RGOOSE or another loader has to run first. Returns false when the export
        /// is missing, the card ID is empty or an exception occurs.
        /// </summary>
        public bool StartDiscoveryEx()
        {
            try
            {
#region SetGOOSESubscription

                PntrStartGOOSESubscription = GetProcAddress(m_PDSDll, "start_goose_thread");
                if (PntrStartGOOSESubscription == System.IntPtr.Zero)
                {
                    return false;
                }

                _startGOOSESubscription = (delForStartGOOSESubscription)Marshal.GetDelegateForFunctionPointer(PntrStartGOOSESubscription, typeof(delForStartGOOSESubscription));
                string netEmptyString = "Could not continue scanning. Network card not found.";
                string netStr = GStaticVars.sCurrentNetworkCardID;

                if (netStr.Length == 0 && netStr.Length < 2)
                {
                    MessageBox.Show(netEmptyString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Keeps only the text after the first ": ". For example, "Adapter 1:
                // \Device\NPF_X" becomes "\Device\NPF_X". With no ": " present, IndexOf returns
                // -1, so Substring(1) just drops the first character. joinIGMP, leaveIGMP and
                // startIGMP() strip the card label the same way.
                netStr = netStr.Substring(netStr.IndexOf(": ") + 2);

                _startGOOSESubscription(netStr, 1, 1);
                return true;

#endregion
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        private IntPtr PntrStartGOOSESubscription;
        private IntPtr PntrStartRGOOSE;
        private delForStartGOOSESubscription _startGOOSESubscription;
        private delForStartRGOOSE _startRGOOSE;

        /// <summary>
        /// StdCall signatures for the start exports; string arguments go to native code as ANSI by
        /// default.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delForStartGOOSESubscription(string networkCard,int goose_sub, int rgoose_sub);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delForStartRGOOSE(string networkCard);

        #endregion

        #region GooseLogging

        /// <summary>
        /// Working lists rebuilt on every issueIGMPJoin call: the groups to leave first, then the
        /// groups to join.
        /// </summary>
        private List<IGMPItem> itemToJoin = new List<IGMPItem>();
        private List<IGMPItem> itemToLeave = new List<IGMPItem>();
        /// <summary>
        /// Plain-text IGMP log that writeLog appends to.
        /// </summary>
        private string logFilePath = GStaticVars.AppDataPath + "\\IGMPDataLog.txt";

        /// <summary>
        /// Appends a line by reading the whole log and writing it back with a newline and the new
        /// text, so each call takes time in proportion to the file's size. Any I/O error is
        /// ignored.
        /// </summary>
        private void writeLog(string str1)
        {
            try
            {
                string existingText = string.Empty;
                if (File.Exists(logFilePath))
                {
                    StreamReader logReader = new StreamReader(logFilePath);
                    existingText = logReader.ReadToEnd();
                    logReader.Close();
                }

                StreamWriter logWriter = new StreamWriter(logFilePath);
                logWriter.Write(existingText + "\n" + str1);
                logWriter.Close();
            }
            catch { }
        }

        /// <summary>
        /// Re-sends IGMPv3 membership for the configured groups. While GOOSE discovery is running,
        /// each subscribed item in IGMPSubItem is matched by multicast IP against F6IGMPGroupLst: a
        /// leave is queued for every item with a matching group, then a join is built for every
        /// item using the union of the item's and the group's sources. All leaves are sent before
        /// any join. When discovery is not running, every F6 group is left and then rejoined with
        /// its own sources.
        /// </summary>
        public void issueIGMPJoin()
        {                       
            try
            {
                itemToJoin.Clear();
                itemToLeave.Clear();

                if (m_GlobalVars.IsGooseDiscovering)
                {
                    bool sourceExist;

                    foreach (IGMPItem inItem in m_GlobalVars.IGMPSubItem)
                    {
                        sourceExist = false;

                        foreach (F6IGMPGroup inGrp in m_GlobalVars.F6IGMPGroupLst)
                        {
                            if (inGrp.multicastIP == inItem.multiIPAddress)
                            {
                                sourceExist = true;

                                // The group's sources are added into the item's own list, so
                                // IGMPSubItem is changed in place, and the queued leave holds that
                                // same list object.
                                foreach (string src in inGrp.srcIP)
                                {
                                    if (!inItem.srcIPAddress.Contains(src))
                                    {
                                        inItem.srcIPAddress.Add(src);
                                    }
                                }                                
                                break;
                            }
                        }

                        if (sourceExist)
                        {
                            IGMPItem lItem = new IGMPItem();
                            lItem.multiIPAddress = inItem.multiIPAddress;
                            lItem.srcIPAddress = inItem.srcIPAddress;
                            itemToLeave.Add(lItem);
                        }
                    }

                    // Because the first loop already merged the group sources into each item,
                    // tempSrcIP usually ends up equal to the item's list. An item with no matching
                    // group leaves tempSrcIP empty and joins with its own sources. For example, an
                    // item with source A and a group with sources A and B produce a join for A and
                    // B.
                    foreach (IGMPItem ilItem in m_GlobalVars.IGMPSubItem)
                    {
                        List<string> tempSrcIP = new List<string>();
                        foreach (F6IGMPGroup uiItem in m_GlobalVars.F6IGMPGroupLst)
                        {
                            if (uiItem.multicastIP == ilItem.multiIPAddress)
                            {
                                foreach (string ip in ilItem.srcIPAddress)
                                {
                                    tempSrcIP.Add(ip);
                                }

                                foreach (string ip in uiItem.srcIP)
                                {
                                    if (!tempSrcIP.Contains(ip))
                                    {
                                        tempSrcIP.Add(ip);
                                    }
                                }
                                break;
                            }
                        }

                        IGMPItem jItem = new IGMPItem();
                        jItem.multiIPAddress = ilItem.multiIPAddress;

                        if (tempSrcIP.Count > 0)
                        {
                            jItem.srcIPAddress = tempSrcIP;
                        }
                        else
                        {
                            jItem.srcIPAddress = ilItem.srcIPAddress;
                        }

                        itemToJoin.Add(jItem);
                    }
                    
                    foreach (IGMPItem leaveItem in itemToLeave)
                    {
                        m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, leaveItem.multiIPAddress, leaveItem.srcIPAddress, false);
                    }

                    // leaveIGMP adds every group it leaves to IGMPLeaveList. Clearing the list
                    // here, before the joins, means none of those groups stays marked as left.
                    m_GlobalVars.IGMPLeaveList.Clear();

                    foreach (IGMPItem joinItem in itemToJoin)
                    {
                        // In joinIGMP, _IssueNew true becomes addNewSrc 1, and isIGMP false
                        // becomes RAW_MAC (11).
                        m_GlobalVars.m_DiscvInstnce.joinIGMP(GStaticVars.sCurrentNetworkCardID, joinItem.multiIPAddress, joinItem.srcIPAddress, true, false);
                    }
                }
                else
                {
                    foreach (F6IGMPGroup item in m_GlobalVars.F6IGMPGroupLst)
                    {
                        m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, item.multicastIP, item.srcIP, false);
                        m_GlobalVars.m_DiscvInstnce.joinIGMP(GStaticVars.sCurrentNetworkCardID, item.multicastIP, item.srcIP, true, false);
                    }
                }
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #region live data discovery
        /// <summary>
        /// Starts the native IGMP thread on the selected card through start_igmp_thread, using the
        /// main handle. A missing export is skipped without notice and the method still returns
        /// true. Returns false only for an empty card ID or an exception, and IGMPLeaveList is
        /// cleared whenever the start step is reached.
        /// </summary>
        public bool startIGMP()
        {
            try
            {
                string netEmptyString = "Could not continue scanning. Network card not found.";
                string netStr = GStaticVars.sCurrentNetworkCardID;

                if (netStr.Length == 0 && netStr.Length < 2)
                {
                    MessageBox.Show(netEmptyString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                netStr = netStr.Substring(netStr.IndexOf(": ") + 2);

                PntrStartRGOOSE = GetProcAddress(m_PDSDll, "start_igmp_thread");
                if (PntrStartRGOOSE != System.IntPtr.Zero)
                {                   
                    _startRGOOSE = (delForStartRGOOSE)Marshal.GetDelegateForFunctionPointer(PntrStartRGOOSE, typeof(delForStartRGOOSE));

                    _startRGOOSE(netStr);
                }

                m_GlobalVars.IGMPLeaveList.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same start call, but the device string is passed exactly as given, without stripping the
        /// ": " label. The lookup uses the second handle, m_PDSDll_IGMP, which is loaded on demand,
        /// and all errors are ignored.
        /// </summary>
        public void startIGMP(string snID)
        {
            try
            {
                if (m_PDSDll_IGMP == System.IntPtr.Zero)
                {
                    m_PDSDll_IGMP = LoadLibrary(this.DLLPath);
                }

                PntrStartRGOOSE = GetProcAddress(m_PDSDll_IGMP, "start_igmp_thread");
                if (PntrStartRGOOSE != System.IntPtr.Zero)
                {
                    _startRGOOSE = (delForStartRGOOSE)Marshal.GetDelegateForFunctionPointer(PntrStartRGOOSE, typeof(delForStartRGOOSE));
                    _startRGOOSE(snID);
                }
            }
            catch { }
        }
        #endregion

        #region joinIGMP
        /// <summary>
        /// Sends an IGMPv3 join through join_IGMP_v3_group. Each non-empty source IP is copied into
        /// unmanaged memory as an ANSI string, and the pointer array is passed with its count; a
        /// null source list sends a join with no sources. The group is first removed from
        /// IGMPLeaveList. Returns true whenever the native call returns, whatever its result code,
        /// which only goes to the IGMP log; returns false for a missing export or an exception.
        /// </summary>
        internal bool joinIGMP(string networkCard, string ipAddress, List<string> lstSrcItem, bool _IssueNew, bool isIGMP)
        {
            try
            {
                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                }

                PntrJoinIGMP = GetProcAddress(m_PDSDll, "join_IGMP_v3_group");
                if (PntrJoinIGMP == System.IntPtr.Zero)
                {
                    return false;
                }

                _joinIGMP = (delForJoinIGMP)Marshal.GetDelegateForFunctionPointer(PntrJoinIGMP, typeof(delForJoinIGMP));
                networkCard = networkCard.Substring(networkCard.IndexOf(": ") + 2);

                List<IntPtr> lstPntr = new List<IntPtr>();
                string strSrc = string.Empty;
                if (lstSrcItem != null)
                {
                    foreach (string src in lstSrcItem)
                    {
                        if (!string.IsNullOrEmpty(src))
                        {
                            IntPtr pntrSrc = Marshal.StringToHGlobalAnsi(src);
                            lstPntr.Add(pntrSrc);
                            strSrc = strSrc + " " + src;
                        }
                    }
                }

                if (m_GlobalVars.IGMPLeaveList.Contains(ipAddress))
                {
                    m_GlobalVars.IGMPLeaveList.Remove(ipAddress);
                }
               
                // The flags become integers: _IssueNew true gives 1, otherwise 0; isIGMP true
                // gives RAW_APPIDN (12), false gives RAW_MAC (11). For example, issueIGMPJoin
                // passes true and false, which yields 1 and 11.
                int addNewSrcVal = 0;
                if (_IssueNew)
                {
                    addNewSrcVal = 1;
                }

                int isRGOOSEVal = RAW_APPIDN;
                if (!isIGMP)
                {
                    isRGOOSEVal = RAW_MAC;
                }

                int returnVal = _joinIGMP(networkCard, ipAddress, lstPntr.ToArray(), lstPntr.Count, addNewSrcVal, isRGOOSEVal);
                writeLog("Join query send. MulitcastIP: " + ipAddress + " SourceIP: " + strSrc + " ReturnVal:" + returnVal + " AddNewSrcVal: " + addNewSrcVal + " Time: " + DateTime.Now);

                return true;
            }
            catch
            {
                return false;
            }
        }

        #region calldelegates

        private IntPtr PntrJoinIGMP;
        private IntPtr PntrGetCallBackStopGoose;
        private IntPtr PntrGetCallBackStopRGoose;

        private delForJoinIGMP _joinIGMP;
        private delCallBackForStopGoose _stopGoose;
        private delCallBackForStopRGoose _stopRGoose;

        /// <summary>
        /// StdCall signature of join_IGMP_v3_group; its int return value is only written to the
        /// log.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int delForJoinIGMP(string networkCard, string multiCastIPAddress, IntPtr[] srcIPAddress, int srcIPCount, int addNewSrc, int isRGOOSE);
        

        /// <summary>
        /// Tells the native library to stop capture with both flags set to 1. It then waits up to
        /// 100 ms for the queue worker, aborts it and clears readThread, so that the next callback
        /// or startDiscoveryThread creates a new worker. Errors while stopping the worker are
        /// ignored; the method returns false only when the export is missing or the native call
        /// throws.
        /// </summary>
        internal bool stopGoose()
        {
            try
            {
                PntrGetCallBackStopGoose = GetProcAddress(m_PDSDll, "stop_goose_thread");
                if (PntrGetCallBackStopGoose == System.IntPtr.Zero)
                {
                    return false;
                }
                _stopGoose = (delCallBackForStopGoose)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopGoose, typeof(delCallBackForStopGoose));
                _stopGoose(1, 1);

                try
                {
                    if (readThread != null)
                    {
                        readThread.Join(100);
                        readThread.Abort();
                        readThread = null;
                    }
                }
                catch
                {
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Stops the native IGMP thread through stop_igmp_thread on the main handle. Returns false
        /// when the export is missing or an exception occurs.
        /// </summary>
        internal bool stopIGMP()
        {
            try
            {
                PntrGetCallBackStopRGoose = GetProcAddress(m_PDSDll, "stop_igmp_thread");
                if (PntrGetCallBackStopRGoose == System.IntPtr.Zero)
                {
                    return false;
                }
                _stopRGoose = (delCallBackForStopRGoose)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopRGoose, typeof(delCallBackForStopRGoose));
                _stopRGoose();

                return true;
            }
            catch
            {
                return false;
            }
        }

     
        #endregion

        #endregion

        #region leaveIGMP
        /// <summary>
        /// Sends an IGMPv3 leave for a group through leave_IGMP_v3_group; the native call receives
        /// a null source array with a count of zero. The group is added to IGMPLeaveList once, and
        /// the request is logged before it is sent. isIGMP_Callback selects RAW_APPIDN (12) when
        /// true and RAW_MAC (11) when false.
        /// </summary>
        internal bool leaveIGMP(string networkCard, string ipAddress, List<string> lstSrcItem, bool isIGMP_Callback)
        {
            try
            {
                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                }

                PntrLeaveIGMP = GetProcAddress(m_PDSDll, "leave_IGMP_v3_group");
                if (PntrLeaveIGMP == System.IntPtr.Zero)
                {
                    return false;
                }

                _leaveIGMP = (delForLeaveIGMP)Marshal.GetDelegateForFunctionPointer(PntrLeaveIGMP, typeof(delForLeaveIGMP));
                networkCard = networkCard.Substring(networkCard.IndexOf(": ") + 2);

                if (!m_GlobalVars.IGMPLeaveList.Contains(ipAddress))
                {
                    m_GlobalVars.IGMPLeaveList.Add(ipAddress);
                }

                writeLog("Leave query send. MulitcastIP: " + ipAddress + " Time: " + DateTime.Now);

                int isRGOOSEVal = RAW_APPIDN;
                if (!isIGMP_Callback)
                {
                    isRGOOSEVal = RAW_MAC;
                }

                _leaveIGMP(networkCard, ipAddress, null, 0, isRGOOSEVal);

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region call back delegates

        private IntPtr PntrLeaveIGMP;
        private delForLeaveIGMP _leaveIGMP;

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delForLeaveIGMP(string networkCard, string multiCastIPAddress, IntPtr[] srcIPAddress, int srcIPCount, int isRGOOSE);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForLeaveRGOOSE(string multicastIP);

        /// <summary>
        /// Shape of the callback that init_igmp registers: control block reference, source IP and
        /// multicast address, handled by readRGOOSEData.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForRGOOSEData(string gcRef, string srcIP, string multiCastAddress);

        /// <summary>
        /// Callback that init_goose registers for each captured message; readGOOSEData copies every
        /// argument into a GOOSEDataStruct. GOOSEDataProcess treats goose_type 1 as GOOSE (isGoose)
        /// and tests for goose_type 2 in its source-IP and IGMP checks.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForGOOSEData(string GOID, bool GOID_pres, uint confRev, string dataSetRef, string gcRef, bool needsCommissioning, int numDataEntries, uint stNum, uint sqNum, bool test, uint timeToLive, int vlan, int priority, string rem_mac, string loc_mac, string msgTimeStamp, string data_in_string, string appID, int goose_type, string srcIP, string multiCastAddress);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopGoose(int goose_sub, int rgoose_sub);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopRGoose();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForTimeallowedToLiveData(string appID, string dataSetRef, string gcRef, string rem_mac, int minTime, int maxTime, int multiplier);

        /// <summary>
        /// Signatures of init_goose and init_igmp. Each takes a managed callback, which the
        /// marshaller passes to native code as a function pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadGOOSEDataCallBack(delCallBackForGOOSEData ReadGOOSECallBack);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadRGOOSEDataCallBack(delCallBackForRGOOSEData ReadRGOOSECallBack);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadTimeAllowedToLiveCallBack(delCallBackForTimeallowedToLiveData ReadTimeAllowedToLiveCallBack);

        #endregion

        #region readGOOSEData

        /// <summary>
        /// Forwards the native R-GOOSE callback directly to OnNewSrcIPScan on the native thread;
        /// the data is dropped if nothing is subscribed.
        /// </summary>
        private void readRGOOSEData(string gcRef, string srcIP, string multiCastAddress)
        {
            if (this.OnNewSrcIPScan != null)
            {
                OnNewSrcIPScan(gcRef, srcIP, multiCastAddress);
            }
        }

        /// <summary>
        /// Runs on the native capture thread for each message. The message is dropped unless a join
        /// has been issued or GOOSE discovery is on; otherwise the arguments are copied into a
        /// GOOSEDataStruct and queued under the queue's lock. This lets the native thread return
        /// quickly while parsing happens on readThread.
        /// </summary>
        private void readGOOSEData(string GOID, bool GOID_pres, uint confRev, string dataSetRef, string gcRef, bool needsCommissioning, int numDataEntries, uint stNum, uint sqNum, bool test, uint timeToLive, int vlan, int priority, string rem_mac, string loc_mac, string msgTimeStamp, string data_in_string, string AppID, int goose_type, string srcIP, string multiCastAddress)
        {
            if (!m_GlobalVars.issuedJoin && !m_GlobalVars.IsGooseDiscovering)
            {
                return;
            }

            GOOSEDataStruct tmpGoose = new GOOSEDataStruct();
            tmpGoose.GOID = GOID;
            tmpGoose.GOID_pres = GOID_pres;
            tmpGoose.confRev = confRev;
            tmpGoose.dataSetRef = dataSetRef;
            tmpGoose.gcRef = gcRef;
            tmpGoose.needsCommissioning = needsCommissioning;
            tmpGoose.numDataEntries = numDataEntries;
            tmpGoose.stNum = stNum;
            tmpGoose.sqNum = sqNum;
            tmpGoose.test = test;
            tmpGoose.timeToLive = timeToLive;
            tmpGoose.vlan = vlan;
            tmpGoose.priority = priority;
            tmpGoose.rem_mac = rem_mac;
            tmpGoose.loc_mac = loc_mac;
            tmpGoose.msgTimeStamp = msgTimeStamp;
            tmpGoose.data_in_string = data_in_string;
            tmpGoose.AppID = AppID;
            tmpGoose.goose_type = goose_type;
            tmpGoose.srcIP = srcIP;
            tmpGoose.multiCastAddress = multiCastAddress;

            lock (GOOSEDataQueue)
            {
                GOOSEDataQueue.Enqueue(tmpGoose);

                // The worker is created on demand when a message is queued and no worker exists,
                // including after stopGoose has cleared readThread.
                if (readThread == null)
                {
                    readThread = new Thread(GOOSEDataProcess);
                    readThread.Start();
                }
            }
        }

        /// <summary>
        /// Unloads the main library handle, waits 3 seconds, then sets the handle to zero so that
        /// the next method that loads on demand reloads the library. m_PDSDll_IGMP is not touched.
        /// </summary>
        public void freeGOOSEMemory()
        {
            try
            {
                if (m_PDSDll != System.IntPtr.Zero)
                {
                    FreeLibrary(m_PDSDll);
                    System.Threading.Thread.Sleep(3000);
                }
                m_PDSDll = System.IntPtr.Zero;
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }          

        #endregion

        #endregion

        #region  Logging

       
        private delegate void LogNewGooseItemEventHandler(DataSet GooseDataset);
        private event LogNewGooseItemEventHandler OnNewGooseItemLogged;
        public void StartLogging()
        {
            m_IsLogEnabled = true;
        }

        /// <summary>
        /// Prevents further per-dataset logging threads from starting and flushes the discovery log
        /// writer.
        /// </summary>
        public void StopLogging()
        {
            m_IsLogEnabled = false;
            if (m_LogStreamWriter != null)
            {
                m_LogStreamWriter.Flush();
            }
        }

        /// <summary>
        /// Runs on its own short-lived thread, started by GOOSEDataProcess. If the logged-items
        /// store reports that it is busy, the dataset is skipped rather than waited for. Otherwise
        /// a deep copy is stored, so later live updates to the original do not change the logged
        /// snapshot, and OnNewGooseItemLogged is raised with that copy.
        /// </summary>
        private void LogDatasets(DataSet NewDataset)
        {
            try
            {
                if (NewDataset != null)
                {
                    if (m_GlobalVars._GooseLoggedItems.IsBusy)
                    {
                        return;
                    }

                    DataSet _DataSetToLog = CloneForLogging(NewDataset);

                    m_GlobalVars._GooseLoggedItems.AddItem(_DataSetToLog);

                    if (this.OnNewGooseItemLogged != null)
                    {
                        this.OnNewGooseItemLogged.Invoke(_DataSetToLog);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery -Log dataset, create events", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Makes a deep copy by serializing to memory with BinaryFormatter and deserializing back.
        /// Every type reachable from the dataset must be serializable, or Serialize throws;
        /// LogDatasets catches and logs that exception.
        /// </summary>
        private DataSet CloneForLogging(DataSet daSet)
        {
            using (System.IO.MemoryStream memStrm = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Serialize(memStrm, daSet);
                memStrm.Position = 0;

                return (DataSet)bin.Deserialize(memStrm);
            }
        }

       
        #endregion

        #region UpdateDataItems/CreateIEDnLD

        



        /// <summary>
        /// Finds or creates the IED for a discovered dataset and, when CreateLD is true, its
        /// logical device, returning both through the ref parameters; the caller in this class
        /// passes iedTemp as null. First, any IED in the collection without a MAC address is given
        /// the filler AB-CD-EF-00-00-00, which later checks recognise by its first eight
        /// characters.
        /// </summary>
        private void CreateIEDnLD(ref IED iedTemp, string IEDName, string MACAddress, ref LogicalDevice LDTemp, string LDName, bool CreateLD)
        {
            try
            {
                bool _IedFound = false;

                foreach (IED inIED in this.m_GlobalVars.IEDColl)
                {
                    if (string.IsNullOrEmpty(inIED.MACAddress))
                    {
                        inIED.MACAddress = "AB-CD-EF-00-00-00";
                    }

                    if (inIED.Name == IEDName)
                    {
                        iedTemp = inIED;
                        _IedFound = true;
                        break;
                    }
                }

                // No IED has this exact name, so a new one is created. An existing IED that still
                // has the filler MAC is adopted instead when the discovered name equals its name
                // followed by one of its LD names. For example, an existing IED P1 with logical
                // device LD0 and a discovered name P1LD0 give the suffix LD0: P1 is adopted, its
                // MAC is replaced by the sender's, and an empty LDName becomes LD0.
                if (iedTemp == null)
                {
                    iedTemp = new IED(IEDName, MACAddress, "");
                    iedTemp.HasConfiguration = false;

                    foreach (IED inIED in this.m_GlobalVars.IEDColl)
                    {
                        // IEDNameTemp starts as LDName and is replaced by the suffix only when the
                        // existing IED's name is contained in the discovered name.
                        string IEDNameTemp = LDName;
                        try
                        {
                            if (IEDName.Contains(inIED.Name) && IEDName.Length >= inIED.Name.Length)
                            {
                                IEDNameTemp = IEDName.Substring(inIED.Name.Length, IEDName.Length - inIED.Name.Length);
                            }
                        }
                        catch { }

                        if (!string.IsNullOrEmpty(IEDNameTemp) && inIED.GetLdByLDName(IEDNameTemp) != null
							&& inIED.Name + IEDNameTemp == IEDName && inIED.MACAddress.Substring(0,8) == "AB-CD-EF")
                        {
                            inIED.MACAddress = MACAddress;
                            iedTemp = inIED;

                            if (string.IsNullOrEmpty(LDName))
                            {
                                LDName = IEDNameTemp;
                            }

                            _IedFound = true;
                            break;
                        }
                    }
                }
                // Only a newly created IED gets here. Its access point defaults to S1 before it is
                // added to the collection and announced.
                if (!_IedFound)
                {
                    if (string.IsNullOrEmpty(iedTemp.AccessPointName))
                    {
                        iedTemp.AccessPointName = "S1";
                    }
                    this.m_GlobalVars.IEDColl.AddIED(iedTemp, iedTemp.AccessPointName);
                    if (this.OnNewIEDDiscovered != null)
                    {
                        OnNewIEDDiscovered(iedTemp);
                    }
                }

                // The LD is looked up by name on the chosen IED. If it is missing, it is created
                // with indexes from the IED count minus one and the IED's current LD count, then
                // added and announced.
                if (CreateLD)
                {
                    LDTemp = iedTemp.GetLdByLDName(LDName);
                    if (LDTemp == null)
                    {
                        LDTemp = new LogicalDevice(IEDName, LDName, 0, 0, 0, 0, 0, IEDName, m_GlobalVars.IEDColl.Count - 1, iedTemp.Count, false);
                        iedTemp.Add(LDTemp);
                        if (this.OnNewLDeviceDiscovered != null)
                        {
                            OnNewLDeviceDiscovered(LDTemp, IEDName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Create IED. LD name from Dataset CB", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// True when UIDisplayConfiguration holds an attribute with the same control block, dataset
        /// and application ID that also has a trend, widget or HasComtradeConfigured setting.
        /// </summary>
        private bool checkForDAItem(DA _DA)
        {
            bool _daExists = false;

            foreach (DA tmpDA in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == tmpDA.ControlBlockRef && _DA.DatasetRef == tmpDA.DatasetRef && _DA.ApplicationID == tmpDA.ApplicationID)
                {
                    if (tmpDA.HasTrendConfigured || tmpDA.HasWidgetConfigured || tmpDA.HasComtradeConfigured)
                    {
                        _daExists = true;
                        break;
                    }
                }
            }

            return _daExists;
        }

        /// <summary>
        /// Uses the same three-key match as checkForDAItem but does not require any display
        /// setting.
        /// </summary>
        private bool checkForLiveDataDAItem(DA _DA)
        {
            bool _daExists = false;

            foreach (DA tmpDA in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == tmpDA.ControlBlockRef && _DA.DatasetRef == tmpDA.DatasetRef && _DA.ApplicationID == tmpDA.ApplicationID)
                {
                    _daExists = true;
                    break;
                }
            }

            return _daExists;
        }

       
        /// <summary>
        /// Static lock shared by all instances, so live-data updates run one at a time.
        /// </summary>
        private static readonly object livedataObj = new object();
        /// <summary>
        /// Copies one attribute's new value and message details into its LiveDataItem, if one
        /// exists, and raises LiveDataUpdated with the item's index. TimeofLastChange changes only
        /// when the value text differs from the stored one, so repeated identical values keep the
        /// earlier change time. The event is raised while the lock is held, which blocks other
        /// updates until the handlers return. Returns false when there is no live item or an error
        /// occurs.
        /// </summary>
        private bool UpdateLiveDataValueEx(DA da, string Value, string[] asSplit, int stateNo, string timeStamp, string arrivalTime, int seqNo, bool simBit, string srcIP, string srcMACAddress)
        {
            try
            {
                lock (livedataObj)
                {
                    LiveDataItem _liveDataItem = m_GlobalVars.m_LiveDataItems.FindByDA(da);
                    if (_liveDataItem != null)
                    {
                        if (_liveDataItem.LiveDataValue != Value)
                        {
                            _liveDataItem.TimeofLastChange = timeStamp;
                        }
                        _liveDataItem.LiveDataValue = Value;
                        _liveDataItem.TimeStamp = timeStamp;
                        _liveDataItem.TimeLastRecieved = arrivalTime;
                        _liveDataItem.StateNo = stateNo;
                        _liveDataItem.SequenceNo = seqNo;
                        _liveDataItem.SimulateBit = simBit;
                        
                        if (this.LiveDataUpdated != null)
                        {
                            LiveDataUpdated(_liveDataItem.ItemIndex, srcMACAddress.Trim(), da.Dataset.ControlBlockRef.Trim()
                                            ,da.Dataset.DataSetName.Trim(), da.Dataset.ApplicationID.Trim());
                        }
                        return true;
                    }
                }

                return false;             
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery - update Data item values", ex.Message, AppLog.LogTypes.AppError);
                return false;
            }
        }

        /// <summary>
        /// Writes a message's payload values into the dataset's attributes in order. Two passes
        /// flatten the payload lines into a list of "type,value" tokens with the structure markers
        /// removed, and the n-th usable token goes to dataset.FindDA(n). Each write raises
        /// TrendnWidgetItemValueUpdated and, while live data is active, updates the matching
        /// live-data item. All errors are swallowed, and attributes already updated keep their new
        /// values.
        /// </summary>
        private void UpdateDataItemValuesEx(string[] aSplit, DataSet dataset, string strStateChageNo, string timeStamp, 
                                            string arrivalTime, int seqNo, bool testBit, string srcIP, string srcMACAddress)
        {
            try
            {
                string[] asSplit = aSplit;

                List<string> lstTemp = new List<string>();
                foreach (string strRaw in asSplit)
                {
                    if (!string.IsNullOrEmpty(strRaw))
                    {
                        string line = strRaw.ToString();
                        // A line with four consecutive start markers first loses its first 45
                        // characters, which are three "|RT_STR_START,0" groups of 15 characters
                        // each.
                        if (strRaw.Contains("|RT_STR_START,0|RT_STR_START,0|RT_STR_START,0|RT_STR_START,0|"))
                        {
                            line = line.Substring(45, line.Length - 45);
                        }
                        if (line.Contains("|RT_STR_START,0|RT_STR_START,0|"))
                        {
                            // With two leading markers, 15 characters (one "|RT_STR_START,0"
                            // group) are removed from the front and RAW_COUNT (13) from the end,
                            // the length of "|RT_STR_END,0". The rest is then split on the end
                            // marker.
                            line = line.Substring(15, line.Length - 15);
                            line = line.Substring(0, line.Length - RAW_COUNT);
                            string[] parts = line.Split(new string[] { "|RT_STR_END,0|" }, StringSplitOptions.None);
                            foreach (string part in parts)
                            {
                                lstTemp.Add(part);
                            }
                        }
                        else if (strRaw.Contains("|RT_STR_START,0|"))
                        {
                            line = line.Substring(0, line.Length - RAW_COUNT);
                            string[] parts = line.Split(new string[] { "|RT_STR_END,0|" }, StringSplitOptions.None);
                            foreach (string part in parts)
                            {
                                lstTemp.Add(part);
                            }
                        }
                        else
                        {
                            lstTemp.Add(strRaw);
                        }
                    }
                }

                // If every input line was empty, the original array is kept.
                if (lstTemp.Count > 0)
                {
                    asSplit = lstTemp.ToArray();
                }



                int iDParsed = 0;
                string val = "";
                DA _DA = null;

                DateTime TimeAtWhichItemChanges = DateTime.Now;
                List<string> lstNewSplit = new List<string>();
                foreach (string strRaw in asSplit)
                {
                    string line = strRaw;
                    bool isSubString = false;
                    // Second pass: when a line contains a marker, 16 characters (the length of
                    // "|RT_STR_START,0|") or 14 (the length of "|RT_STR_END,0|") are cut from the
                    // front or back. Each piece is then split on "|", and empty or marker tokens
                    // are dropped.
                    if (line.Contains("RT_STR_START") && line.Length > 16)
                    {
                        line = line.Substring(16, line.Length - 16);
                        isSubString = true;
                    }
                    if (line.Contains("RT_STR_END") && line.Length > 14)
                    {
                        line = line.Substring(0, line.Length - 14);
                        isSubString = true;
                    }

                    if (isSubString)
                    {
                        foreach (string token in line.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(token) && !token.Contains("STR_END") && !token.Contains("STR_START"))
                            {
                                lstNewSplit.Add(token);
                            }
                        }
                    }
                    else if (line.Contains('|'))
                    {
                        foreach (string token in line.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(token) && !token.Contains("STR_END") && !token.Contains("STR_START"))
                            {
                                lstNewSplit.Add(token);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(line) && !line.Contains("STR_END") && !line.Contains("STR_START"))
                        {
                            lstNewSplit.Add(line);
                        }
                    }

                }
                asSplit = lstNewSplit.ToArray();
                    // iDParsed advances only when an attribute was found and the token is not
                    // empty. Once FindDA returns null, every remaining token is skipped.
                    for (int i = 0; i < asSplit.Length; i++)
                    {
                        _DA = dataset.FindDA(iDParsed);

                        if (_DA != null && asSplit[i] != "")
                        {
                            iDParsed++;
                            // The token is split at commas into type text and value text, and
                            // GetDataType turns that text into a DA type to compare with the
                            // attribute's declared type.
                            string[] seperator = asSplit[i].Replace("|", "").Split(new char[] { ',' });
                            if (seperator.Length > 1)
                            {
                                DA.DataTypes currentType = m_GlobalVars.GetDataType(seperator[0], seperator[1], "", "");

                                // When the incoming type differs from the declared type, Bitstring
                                // and Quality are treated as interchangeable, and CodedEnum
                                // accepts any incoming type. In those cases the lower-cased value
                                // is stored and also becomes the default if none is set yet; other
                                // mismatches fall through with no special handling.
                                if (_DA.DataType != currentType)
                                {
                                    if (_DA.DataType == DA.DataTypes.Bitstring && currentType == DA.DataTypes.Quality)
                                    {
                                        if (string.IsNullOrEmpty(_DA.DefaultValue))
                                        {
                                            _DA.DefaultValue = seperator[1].ToLower();
                                        }
                                        _DA.LiveValue = seperator[1].ToLower();
                                    }
                                    else if (currentType == DA.DataTypes.Bitstring && _DA.DataType == DA.DataTypes.Quality)
                                    {
                                        if (string.IsNullOrEmpty(_DA.DefaultValue))
                                        {
                                            _DA.DefaultValue = seperator[1].ToLower();
                                        }
                                        _DA.LiveValue = seperator[1].ToLower();
                                    }
                                    else if (_DA.DataType == DA.DataTypes.CodedEnum)
                                    {
                                        if (string.IsNullOrEmpty(_DA.DefaultValue))
                                        {
                                            _DA.DefaultValue = seperator[1].ToLower();
                                        }
                                        _DA.LiveValue = seperator[1].ToLower();
                                    }
                                }

                                // Boolean text is normalised: true becomes 1 and false becomes 0
                                // in any letter case, while other values keep their original case.
                                // A token without a comma leaves val unchanged from the previous
                                // token.
                                val = seperator[1].ToLower() == "true" ? "1" : (seperator[1].ToLower() == "false" ? "0" : seperator[1]);
                            }

                            // The first value ever received for an attribute becomes its default.
                            if (string.IsNullOrEmpty(_DA.DefaultValue))
                            {
                                _DA.DefaultValue = val;                                
                            }

                            _DA.LiveValue = val;
                            // All attributes in one message share the same TimeStamp, taken once
                            // before the loop, while ArrivalTime is read separately for each
                            // attribute.
                            _DA.TimeStamp = TimeAtWhichItemChanges;
                            _DA.ArrivalTime = DateTime.Now;
                            _DA.Dataset.SourceMACAddress = srcMACAddress;

                            try
                            {
                                // The event is raised whether or not integrity items are included.
                                if (m_GlobalVars._includeIntegrityItems)
                                {
                                    if (this.TrendnWidgetItemValueUpdated != null)
                                    {
                                        this.TrendnWidgetItemValueUpdated(_DA);
                                    }
                                }
                                else
                                {
                                    if (this.TrendnWidgetItemValueUpdated != null)
                                    {
                                        this.TrendnWidgetItemValueUpdated(_DA);
                                    }
                                }

                                if(m_GlobalVars.LiveDataActive)
                                {
                                    // The live-data item receives the raw value text from the
                                    // token, not the normalised 1/0 form.
                                    UpdateLiveDataValueEx(_DA, seperator[1], asSplit, Convert.ToInt32(strStateChageNo), timeStamp, arrivalTime, seqNo, testBit, srcIP, srcMACAddress);
                                }
                            }
                            catch { }                        
                        }
                    }
            }
            catch { }
        }

        /// <summary>
        /// Builds a dataset's structure from payload lines. Each line is split on "|": a token
        /// containing RT_STR_START opens a data object (top level when none is open, otherwise
        /// nested in the current one), RT_STR_END returns to the parent, and any other token of the
        /// form "name,value" becomes an attribute. A marker takes effect only when the token after
        /// it is not empty. DOs and DAs share one running DADOIndex, and NoOfDv counts the
        /// attributes. The dataset's items are cleared at the start of each line, so the items from
        /// the last line are what remain.
        /// </summary>
        private void AddDataItemsEx(string[] strSplit, DataSet dataset)
        {
            try
            {
                foreach (string str in strSplit)
                {
                    DO _DO = null;
                    DA _DA = null;
                    string preFix = "DO";
                    int DOorDAIndex = 0;
                    dataset.ClearDataItems();
                    int iCounter = 0;
                    string[] asSplit = str.Split(new char[] { '|' });

                    for (int i = 0; i < asSplit.Length; i++)
                    {
                        if (asSplit[i] != "")
                        {
                            if (asSplit[i].Contains("RT_STR_START"))
                            {
                                if (asSplit[i + 1] != "")
                                {                                   
                                    // For example, the tokens RT_STR_START,0 and x,1 create DO1
                                    // with DADOIndex 0 and, inside it, attribute x with value 1
                                    // and DADOIndex 1. Nested DOs are named from the current DO's
                                    // inner count plus one.
                                    if (_DO == null || iCounter == 0)
                                    {
                                        _DO = new DO("DO" + (dataset.DOs.Count + 1));
                                        dataset.AddDO(_DO);
                                    }
                                    else
                                    {
                                        _DO = _DO.AddDO(preFix + (_DO.InnerDO.Count + 1));
                                    }
                                    _DO.DADOIndex = DOorDAIndex++;
                                    iCounter++;
                                }
                            }
                            else if (asSplit[i].Contains("RT_STR_END"))
                            {
                                if (asSplit[i + 1] != "")
                                {
                                    if (_DO.ParentDO != null)
                                    {
                                        _DO = _DO.ParentDO;
                                    }
                                    iCounter--;
                                }
                            }
                            else
                            {
                                if (asSplit[i] != "\n")
                                {
                                    if (_DO == null || iCounter == 0)
                                    {
                                        string[] arrDAIndex = asSplit[i].ToString().Split(new char[] { ',' });
                                        _DA = new DA(arrDAIndex[0], m_GlobalVars.GetDataType(arrDAIndex[0], arrDAIndex[1], "", ""), arrDAIndex[1], dataset);
                                        _DA.DADOIndex = DOorDAIndex++;
                                        dataset.AddDA(_DA);
                                        dataset.NoOfDv++;
                                    }

                                    else
                                    {
                                        string[] daIndex = asSplit[i].Split(new char[] { ',' });
                                        _DA = new DA(daIndex[0], m_GlobalVars.GetDataType(daIndex[0], daIndex[1], "", ""), daIndex[1], dataset);
                                        _DA.DADOIndex = DOorDAIndex++;
                                        _DO.AddDA(_DA);
                                        dataset.NoOfDv++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Add data items", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Structure parser for a flat token array. Only arrays longer than 14 are processed, and
        /// tokens are read as name/value pairs from index 17. A name of SuS opens a data object and
        /// SuE closes one; any other name becomes an attribute whose value is the next token. For
        /// example, starting at index 17, SuS, x, a, 5 opens DO1 and adds attribute a with value 5
        /// inside it.
        /// </summary>
        private void AddDataItems(string[] asSplit, DataSet dataset)
        {
            try
            {
                DO _DO = null;
                DA _DA = null;
                string preFix = "DO";
                int DOorDAIndex = 0;

                if (asSplit.Length > 14)
                {
                    dataset.ClearDataItems();
                    int iCounter = 0;
                    for (int i = 17; i < asSplit.Length - 1; i += 2)
                    {
                        if (asSplit[i] != "")
                        {
                            if (asSplit[i] == "SuS")
                            {
                                if (asSplit[i + 1] != "")
                                {
                                    if (_DO == null || iCounter == 0)
                                    {
                                        _DO = new DO("DO" + (dataset.DOs.Count + 1));
                                        dataset.AddDO(_DO);
                                    }
                                    else
                                    {
                                        _DO = _DO.AddDO(preFix + (_DO.InnerDO.Count + 1));
                                    }
                                    _DO.DADOIndex = DOorDAIndex++;
                                    iCounter++;
                                }
                            }
                            else if (asSplit[i] == "SuE")
                            {
                                if (asSplit[i + 1] != "")
                                {
                                    if (_DO.ParentDO != null)
                                    {
                                        _DO = _DO.ParentDO;
                                    }
                                    iCounter--;
                                }
                            }
                            else
                            {
                                if (_DO == null || iCounter == 0)
                                {
                                    _DA = new DA(asSplit[i], m_GlobalVars.GetDataType(asSplit[i], asSplit[i + 1], "", ""), asSplit[i + 1], dataset);
                                    _DA.DADOIndex = DOorDAIndex++;
                                    dataset.AddDA(_DA);
                                    dataset.NoOfDv++;
                                }

                                else
                                {
                                    _DA = new DA(asSplit[i], m_GlobalVars.GetDataType(asSplit[i], asSplit[i + 1], "", ""), asSplit[i + 1], dataset);
                                    _DA.DADOIndex = DOorDAIndex++;
                                    _DO.AddDA(_DA);
                                    dataset.NoOfDv++;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Add data items", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Maps a one-character two-bit state to its number and bit pair: "-" gives 0 (00), O gives
        /// 1 (01), C gives 2 (10) and T gives 3 (11). Case is ignored, and any other input returns
        /// an empty string.
        /// </summary>
        private string EncodeBitPairVal(string val)
        {
            string outVal = "";

            switch (val.ToUpper())
            {
                case "-":
                    outVal = "0 (00)";
                    break;
                case "O":
                    outVal = "1 (01)";
                    break;
                case "C":
                    outVal = "2 (10)";
                    break;
                case "T":
                    outVal = "3 (11)";
                    break;
            }

            return outVal;
        }


        #endregion

        #region Get Destination MAC

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delForGetMAC(string srcIPAddress, System.IntPtr macPtr);
        private IntPtr PntrGetMAC;
        private delForGetMAC _GetMAC;
        /// <summary>
        /// Performs the same conversion as IPtoMAC through multicast_IP_to_MAC, but the caller
        /// provides and owns the output buffer. Returns an empty string when the export is missing
        /// or anything fails.
        /// </summary>
        internal string getDestMAC(string srcIP, System.IntPtr macPtr)
        {
            string destMac = string.Empty;

            try
            {
                if (m_PDSDll == System.IntPtr.Zero)
                {
                    m_PDSDll = LoadLibrary(this.DLLPath);
                }

                PntrGetMAC = GetProcAddress(m_PDSDll, "multicast_IP_to_MAC");
                if (PntrGetMAC == System.IntPtr.Zero)
                {
                    return "";
                }
                _GetMAC = (delForGetMAC)Marshal.GetDelegateForFunctionPointer(PntrGetMAC, typeof(delForGetMAC));
                _GetMAC(srcIP, macPtr);

                destMac = Marshal.PtrToStringAnsi(macPtr).Trim();
            }
            catch
            {
            }

            return destMac;
        }

        #endregion

        #region Free GOOSE

        private IntPtr PntrGetCallBackFreeGoose;
        private delCallBackForFreeGoose _freeGoose;
       
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForFreeGoose();

        /// <summary>
        /// Calls the library's on_UI_exit export if it exists, using the current handle without
        /// loading the library. Does nothing when the export is missing, and errors are ignored.
        /// </summary>
        internal void freeGoose()
        {
            try
            {
                PntrGetCallBackFreeGoose = GetProcAddress(m_PDSDll, "on_UI_exit");
                if (PntrGetCallBackFreeGoose == System.IntPtr.Zero)
                {
                    return;
                }
                _freeGoose = (delCallBackForFreeGoose)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackFreeGoose, typeof(delCallBackForFreeGoose));
                _freeGoose();                
            }
            catch { }
        }

        #endregion
        #region Get GOOSE Data

        #region Global Variables

        /// <summary>
        /// Hand-off queue from readGOOSEData to GOOSEDataProcess. Enqueue and Dequeue run under a
        /// lock on the queue object itself.
        /// </summary>
        private Queue<GOOSEDataStruct> GOOSEDataQueue = new Queue<GOOSEDataStruct>();
        /// <summary>
        /// Third log writer, opened in the constructor and closed in the finalizer.
        /// </summary>
        StreamWriter writer;
        /// <summary>
        /// Worker thread running GOOSEDataProcess; null means no worker exists. readGOOSEData,
        /// startDiscoveryThread and stopGoose check or reset it.
        /// </summary>
        private Thread readThread=null;
        private ThreadStart thLogMessage;
        
        private Thread _thdSendNewlyAddedMsgToSubstation = null;

        #endregion

        /// <summary>
        /// Becomes true on the first startDiscoveryThread call, and nothing in this class sets it
        /// back, so later calls return without starting anything.
        /// </summary>
        private bool stratDiscoveryThreadStatus = false;
        /// <summary>
        /// Starts the new-dataset announcer thread and the message worker, each only if it does not
        /// already exist.
        /// </summary>
        private void startDiscoveryThread()
        {
            try
            {
                if (!stratDiscoveryThreadStatus)
                {
                    stratDiscoveryThreadStatus = true;
                    if (_thdSendNewlyAddedMsgToSubstation == null)
                    {
                        _thdSendNewlyAddedMsgToSubstation = new Thread(SendNewlyAddedMsgToSubstation);
                        _thdSendNewlyAddedMsgToSubstation.Start();
                    }
                    
                    if (readThread == null)
                    {
                        readThread = new Thread(GOOSEDataProcess);
                        readThread.Start();
                    }               
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loops without end, checking the new-dataset queue every 2 ms. While
        /// GStaticVars._IsSubstationMsgGridBusy is set, it retries every millisecond without taking
        /// a dataset; otherwise it takes one under the lock and raises OnNewDatasetDiscovered on
        /// this thread. An exception ends the loop and is logged.
        /// </summary>
        private void SendNewlyAddedMsgToSubstation()
        {
            try
            {
                DataSet newDS = null;
                while (true)
                {
                    if (_newlyAddedDatasetCollection.Count > 0)
                    {
                        if (GStaticVars._IsSubstationMsgGridBusy)
                        {
                            Thread.Sleep(1);
                            continue;
                        }

                        lock (_newlyAddedDatasetCollection)
                        {
                            newDS = _newlyAddedDatasetCollection.Dequeue();
                        }

                        if (OnNewDatasetDiscovered != null)
                        {
                            OnNewDatasetDiscovered.Invoke(newDS, newDS.IEDName, newDS.LDName);
                        }
                    }
                    Thread.Sleep(2);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
       
        /// <summary>
        /// Worker loop that processes queued messages one at a time. For each message it parses the
        /// application ID, reports R-GOOSE senders during a source scan, and decides whether to
        /// continue. It then looks up the dataset by control block, dataset reference, GOID and
        /// source MAC. A known dataset has its header and values refreshed; an unknown one is
        /// rebuilt from a stored dataset or from the payload, attached to an IED and LD through
        /// CreateIEDnLD, announced and filled with values. An error skips only the current message.
        /// </summary>
        private void GOOSEDataProcess()
        {
            while (true)
            {
                try
                {
                    #region variables
         
                    string GOID;
                    bool GOID_pres;
                    UInt32 confRev;
                    string dataSetRef;
                    string gcRef;
                    bool needsCommissioning;
                    int numDataEntries;
                    uint stNum;
                    uint sqNum;
                    bool test;
                    uint timeToLive;
                    int vlan;
                    int priority;
                    string rem_mac;
                    string loc_mac;
                    string msgTimeStamp;
                    string data_in_string;
                    string AppID;
                    int goose_type;
                    string srcIP;
                    string multiCastAddress;

                    // Checks the queue every 100 ms while it is empty.
                    if (GOOSEDataQueue.Count == 0)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }

                    GOOSEDataStruct tmpGoose;
                    lock (GOOSEDataQueue)
                    {
                        // If more than 100 messages are waiting, all of them are discarded. The
                        // Dequeue that follows then throws on the empty queue, the outer catch
                        // absorbs the exception, and the loop resumes after its 5 ms pause.
                        if (GOOSEDataQueue.Count > 100)
                        {
                            GOOSEDataQueue.Clear();
                        }

                        tmpGoose = GOOSEDataQueue.Dequeue();
                    }

                    GOID = tmpGoose.GOID;
                    GOID_pres = tmpGoose.GOID_pres;
                    confRev = tmpGoose.confRev;
                    dataSetRef = tmpGoose.dataSetRef;
                    gcRef = tmpGoose.gcRef;
                    needsCommissioning = tmpGoose.needsCommissioning;
                    numDataEntries = tmpGoose.numDataEntries;
                    stNum = tmpGoose.stNum;
                    sqNum = tmpGoose.sqNum;
                    test = tmpGoose.test;
                    timeToLive = tmpGoose.timeToLive;
                    vlan = tmpGoose.vlan;
                    priority = tmpGoose.priority;
                    rem_mac = tmpGoose.rem_mac;
                    loc_mac = tmpGoose.loc_mac;
                    msgTimeStamp = tmpGoose.msgTimeStamp;
                    data_in_string = tmpGoose.data_in_string;
                    AppID = tmpGoose.AppID;
                    goose_type = tmpGoose.goose_type;
                    srcIP = tmpGoose.srcIP;
                    multiCastAddress = tmpGoose.multiCastAddress;

                    // Messages with no payload text are skipped.
                    if (string.IsNullOrEmpty(data_in_string))
                    {
                        continue;
                    }

                    IED tmpIEDNew = null;
                    LogicalDevice tmpLogicalDeviveNew = null;                   
                    string stateChangeTime = stNum.ToString();

                    #endregion

                    DataSet DtSetTmp = null;
                    
                    #region non iec 61850 condition

                    // AppID is parsed as decimal first, then as hexadecimal: 4096 stays 4096,
                    // while 1A0F fails the decimal parse and becomes 6671. Text that fails both
                    // parses throws to the outer catch, and the message is dropped.
                    int applicationID = 0;
                    try
                    {
                        applicationID = Convert.ToInt32(AppID);
                    }
                    catch
                    {
                        applicationID = Convert.ToInt32(AppID, 16);
                    }

                    // During a source-IP scan, each R-GOOSE message (type 2) sent to a listed
                    // destination reports its sender through OnNewSrcIPScan.
                    if (goose_type == 2 && m_GlobalVars.startScanSrcIP && m_GlobalVars.destIPList.Contains(multiCastAddress))
                    {
                        OnNewSrcIPScan(gcRef,srcIP, multiCastAddress);
                    }

                    // After a join, an R-GOOSE message whose multicast and source pair is in
                    // discoverIGMPLst turns on new-dataset discovery and makes sure the worker
                    // threads are running. Any other message is dropped here when GOOSE discovery
                    // is off.
                    if (m_GlobalVars.issuedJoin && goose_type == 2 && checkDiscoveredIGMP(multiCastAddress, srcIP))
                    {
                        if (!m_GlobalVars.bDiscoverNewDataset)
                        {
                            m_GlobalVars.bDiscoverNewDataset = true;
                        }
                        startDiscoveryThread();
                    }
                    else if (!m_GlobalVars.IsGooseDiscovering)
                    {
                        continue;
                    }
                    
                    #endregion

                    #region Data Set update
                    //
                    //checks gc reference, dataset reference,appid and remote mac aagainst all the datasets
                    //
                    DtSetTmp = m_GlobalVars.FindDataSetInCollection(gcRef, dataSetRef, GOID, rem_mac.Replace(':','-'));

                    // A stored dataset counts as found only if its control block, name and source
                    // MAC key is in m_GooseIEDList. A found dataset with no data objects or
                    // attributes is also treated as not found when the payload has content, so it
                    // is rebuilt by the path below.
                    if (DtSetTmp != null)
                    {
                        if (!m_GlobalVars.m_GooseIEDList.Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
                        {
                            DtSetTmp = null;
                        }

                        if (DtSetTmp != null && DtSetTmp.DAs.Count + DtSetTmp.DOs.Count == 0 && !string.IsNullOrEmpty(data_in_string.Trim()))
                        {
                            DtSetTmp = null;
                        }
                    }


                    #endregion

                        #region Dataset not found, new dataset or edit
                        
                        if (DtSetTmp == null)
                        {
                           
                            // Key made of control block, dataset name and GOID, where the dataset
                            // name is the part after the last "$"; for example, a reference X$DS1
                            // contributes DS1. The key is looked up in MACList.
                            string value = gcRef + (dataSetRef.Contains('$') ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef) + GOID;
                            //
                            //if the dataset is newly added or has an inclusion rule, go to this block
                            //
                            if (m_GlobalVars.bDiscoverNewDataset
                               ||
                               (!m_GlobalVars.bDiscoverNewDataset && m_GlobalVars.MACList.ContainsKey(value)))
                            {
                                // The IED name is the first element that GetIEDName returns for
                                // the control block. The LD name passed on from here is always
                                // empty.
                                object[] IEDName = GlobalVariables.GetIEDName(gcRef);

                                string _IEDName = "IED", _LDName = "LD";

                                _IEDName = (string)IEDName[0];
                                _LDName = "";
                                bool disc = false;

                                // if value exist in the macList then fetch the dataset from GlobalVars.Dataset.
                                // if the rule contains 1 value and its with some ied name.
                                if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(value))
                                {
                                    // An existing dataset in _DatasetCollection with the same key
                                    // is reused. The stored instance itself is used when MACList
                                    // has exactly one entry and that entry's first MAC starts with
                                    // the AB-CD-EF filler; otherwise a clone is used. In both
                                    // cases its MAC addresses are taken from this message, and no
                                    // new structure is parsed.
                                    foreach (DataSet ds in m_GlobalVars._DatasetCollection)
                                    {
                                        if ((ds.ControlBlockRef + ds.DataSetName + ds.ApplicationID).Equals(gcRef + (dataSetRef.Contains('$') ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef) + GOID))
                                        {
                                            if (m_GlobalVars.MACList.Count == 1 && m_GlobalVars.MACList[value][0].Substring(0, 8) == "AB-CD-EF")
                                            {
                                                DtSetTmp = ds;
                                            }
                                            else
                                            {
                                                DtSetTmp = (DataSet)ds.Clone();
                                            }
                                            DtSetTmp.DestMACAddress = loc_mac.Replace(':', '-');
                                            DtSetTmp.SourceMACAddress = rem_mac.Replace(':', '-');                                                                                       
                                            disc = true;
                                            break;
                                        }
                                    }
                                }

                                if (_IEDName != "")
                                {
                                    if (!disc)
                                    {
                                        // A new dataset is built from the message header: the VLAN
                                        // is stored as hexadecimal text, the name uses the part
                                        // after the last "$", and type 1 messages are flagged as
                                        // GOOSE. Its structure is then parsed from the payload
                                        // split on Environment.NewLine.
                                        DtSetTmp = new DataSet(dataSetRef.Contains('$') ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef, gcRef, GOID, 0, 0, vlan.ToString("X"), priority.ToString(), loc_mac.Replace(':', '-'), applicationID.ToString(), _IEDName, _LDName, dataSetRef, true, confRev.ToString(), "1200", "1", "2", rem_mac.Replace(':', '-'), (int)timeToLive, goose_type == 1 ? true : false);
                                        DtSetTmp.IsDiscovered = true;
                                        DtSetTmp.HasControlBlock = true;
                                        DtSetTmp.SeqNo = (int)sqNum;
                                        DtSetTmp.TestMode = test;
                                        DtSetTmp.SimulateBit = test;
                                        DtSetTmp.ConfigRev = confRev.ToString();
                                        DtSetTmp.NeedCommissioning = needsCommissioning;
                                        DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
                                        DtSetTmp.MsgTimeStamp = msgTimeStamp;
                                        DtSetTmp.StateChangeNo = stNum.ToString();
                                        DtSetTmp.TimeAllowedtoLeave = (int)timeToLive;
                                        if (goose_type != 1 && !string.IsNullOrEmpty(srcIP))
                                        {
                                            DtSetTmp.SrcIPAddress = srcIP;
                                        }
                                        DtSetTmp.MulticastAddress = multiCastAddress;

                                        AddDataItemsEx(data_in_string.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None), DtSetTmp);                                        
                                    }

                                    // Makes sure the IED and logical device exist. The dataset is
                                    // then appended to that LD with its position as DataSetIndex
                                    // and added to the global collection if it is not already
                                    // there.
                                    CreateIEDnLD(ref tmpIEDNew, _IEDName, rem_mac.Replace(':','-'), ref tmpLogicalDeviveNew, _LDName, true);

                                    DtSetTmp.DataSetIndex = tmpLogicalDeviveNew.Datasets.Count;
                                    tmpLogicalDeviveNew.Datasets.Add(DtSetTmp);
                                    if (!m_GlobalVars._DatasetCollection.Contains(DtSetTmp))
                                    {
                                        m_GlobalVars._DatasetCollection.Add(DtSetTmp);
                                    }
                                   
                                    tmpLogicalDeviveNew.HasGooseDataset = true;
                                    tmpLogicalDeviveNew.NoOfDataSets++;

                                    if (this.OnNewDatasetDiscovered != null)
                                    {
                                        //
                                        //Add the dataset to the list only if the dataset is newly added.(selected in the DB view)
                                        if (m_GlobalVars.bDiscoverNewDataset || !checkDataSetExist(DtSetTmp))
                                        {
                                            lock (_newlyAddedDatasetCollection)
                                            {
                                                _newlyAddedDatasetCollection.Enqueue(DtSetTmp);
                                            }

                                            if(!m_GlobalVars.m_GooseIEDList.Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
                                            {
                                                m_GlobalVars.m_GooseIEDList.Add(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress);
                                            }

                                            #region Log Discovery Data

                                            // Logging runs on a new thread for each dataset. The
                                            // closure captures this iteration's DtSetTmp, so the
                                            // thread logs whatever the dataset holds at the moment
                                            // it runs.
                                            if (m_IsLogEnabled && DtSetTmp != null)
                                                {
                                                    this.thLogMessage = new ThreadStart(delegate()
                                                    {
                                                        LogDatasets(DtSetTmp);
                                                    });

                                                    new System.Threading.Thread(this.thLogMessage).Start();
                                                }

                                            #endregion
                                        }
                                    }

                                    #region Update Data Items

                                    try
                                    {
                                        if (m_GlobalVars.IsGooseDiscovering)
                                        {
                                            // Values are written right after creation. The payload
                                            // is split on "\n" rather than Environment.NewLine,
                                            // and the sender MAC is passed upper-cased with
                                            // dashes.
                                            string[] strSplits = data_in_string.Split(new string[] { "\n" }, StringSplitOptions.None);
                                                UpdateDataItemValuesEx(strSplits, DtSetTmp, stateChangeTime, msgTimeStamp, DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"), (int)sqNum, test, srcIP, rem_mac.Replace(':','-').ToUpper());
                                        }
                                    }
                                    catch
                                    { }

                                    #endregion
                                }
                            }
                        }
                        #endregion
                        #region Dataset found, update 
                        else
                        {
                            // continue skips this message, and the thread keeps processing
                            // the ones after it.
                            if (!m_GlobalVars.IsGooseDiscovering)
                            {
                                 continue;
                            }
                            // Refreshes the header fields from this message, then writes the
                            // payload values. The state number is passed as text and converted
                            // back with Convert.ToInt32 for live data.
                            string strStateChageNo = stNum.ToString();
                            DtSetTmp.SeqNo = (int)sqNum;                            
                            DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
                            DtSetTmp.MsgTimeStamp = msgTimeStamp;
                            DtSetTmp.StateChangeNo = stNum.ToString();
                            DtSetTmp.SimulateBit = test;                            
                            // Type 1 is GOOSE; for any other type, a non-empty source IP is
                            // recorded.
                            DtSetTmp.isGoose = (goose_type == 1 ? true : false);
                            if (!DtSetTmp.isGoose && !string.IsNullOrEmpty(srcIP))
                            {
                                DtSetTmp.SrcIPAddress = srcIP;
                            }
                            DtSetTmp.MulticastAddress = multiCastAddress;
                            DtSetTmp.TimeAllowedtoLeave = (int)timeToLive;

                            string[] strSplits = data_in_string.Split(new string[] { "\n" }, StringSplitOptions.None);
                            UpdateDataItemValuesEx(strSplits, DtSetTmp, stateChangeTime, msgTimeStamp, DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"), (int)sqNum, test, srcIP, rem_mac.Replace(':', '-').ToUpper());

                            #region Log Discovery Data

                            if (m_IsLogEnabled && DtSetTmp != null)
                            {
                                this.thLogMessage = new ThreadStart(delegate()
                                {
                                    LogDatasets(DtSetTmp);
                                });

                                new System.Threading.Thread(this.thLogMessage).Start();
                            }
                            #endregion
                        }                      
                    }
                    #endregion
                catch
                { }
                // The 5 ms pause after every message limits this worker to at most about 200
                // messages per second.
                Thread.Sleep(5);
            }
        }

        #endregion

		#region GOOSE Data Collection

        private void timeAllowedToLive(string appID, string dataSetRef, string gcRef, string rem_mac, int minTime, int maxTime, int multiplier)
        {
            DataSet DtSetTmp = null;
            DtSetTmp = m_GlobalVars.FindDataSetInCollection(gcRef, dataSetRef, appID, rem_mac.Replace(':', '-'));
        }

        #endregion

        #region Track Discovered Message

            /// <summary>
            /// True when discoverIGMPLst has an entry whose multicast address and source IP both
            /// exactly equal the given strings.
            /// </summary>
            private bool checkDiscoveredIGMP(string multiCastAddress, string srcIP)
                {
                    bool isPresent = false;

                    foreach (dicoverIGMP item in m_GlobalVars.discoverIGMPLst)
                    {
                        if (item.multiIPAddress == multiCastAddress && item.srcIPAddress == srcIP)
                        {
                            isPresent = true;
                            break;
                        }
                    }

                    return isPresent;
                }

            #endregion

            #region Check Dataset Exist

            /// <summary>
            /// True when deleteGOOSEList holds a dataset matching on control block, application ID,
            /// dataset name, source MAC and source IP; any exception gives false. GOOSEDataProcess
            /// uses it to decide whether a dataset may be announced again while new-dataset
            /// discovery is off.
            /// </summary>
            private bool checkDataSetExist(DataSet dataSet)
            {
                bool retVal = false;

                try
                {
                    foreach (DataSet deletedSet in m_GlobalVars.deleteGOOSEList)
                    {
                        if (deletedSet.ControlBlockRef == dataSet.ControlBlockRef && deletedSet.ApplicationID == dataSet.ApplicationID
                            && deletedSet.DataSetName == dataSet.DataSetName && deletedSet.SourceMACAddress == dataSet.SourceMACAddress
                            && deletedSet.SrcIPAddress == dataSet.SrcIPAddress)
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
                catch
                { }

                return retVal;
            }
            #endregion
    }
}
