/*
 * Wraps a native client library loaded at run time from the application folder, turning each of
 * its exports into a managed call. The constructor loads the library, runs its init export, then
 * hands it two managed callbacks. The first takes incoming reports and queues them into shared
 * GlobalVariables queues; the second takes disconnect notices and raises OnDisconnectionStatus.
 * Every public operation looks up its export by name on each call, converts the address to a
 * matching delegate and invokes it, returning false or an empty string when the export is missing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

namespace Obsaro
{
    [Serializable]
    public class RunTimeHelper
    {
        public delegate void NewReportEventHandler();


        public event NewReportEventHandler OnNewReportFound;

        /// <summary>
        /// Signature of OnDisconnectionStatus; it receives the device index and message text
        /// exactly as the native disconnect callback passes them to DiscIndCallback.
        /// </summary>
        public delegate void DisconnectionEventHandler(int iedIndex, string Message);


        public event DisconnectionEventHandler OnDisconnectionStatus;

        #region Delegates
        /// <summary>
        /// Each delegate in this region mirrors one native export or callback and uses the C
        /// calling convention, with string parameters marshalled as ANSI text, the default for
        /// delegates without a CharSet. Any change must match the native signature exactly, or
        /// arguments and the stack are read wrongly.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForAddIED(int id, string ipAddress);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForCancel(int id, string domainName, string leafName, string passingValue, string orCat, string test, string orIdent, int numCtrl);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForChangeIP(int id, string ipAddress);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForConnect(int id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForConnectionStatus(int id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForDisableReport(int id, string dom_name, string rcb_name);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForDisconnect(int id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForDisconnectIndication(int iedIndx, string message);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForDllInit();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForDllPost();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForEnableReport(int id, string dom_name, string rcb_name, string sTrgOps, string sOptFlds, int integrityPeriod);
        /// <summary>
        /// Besides its returned string, the native side writes the value into dataBuffer, and the
        /// GetData wrappers read only that buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate string delCallBackForGetData(int id, string domainName, string leafName, IntPtr dataBuffer, int Tag, int Length);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate string delCallBackForGetDataEx(int id, string domainName, string leafName, IntPtr dataBuffer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate string delCallBackForGetStructData(int id, string domainName, string leafName, IntPtr dataBuffer);
        /// <summary>
        /// Argument order must match both the native report callback and AddToRptCallBack, which
        /// copies each value into the ReportStruct property of the same role.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForRegisterRpt(int iedIndx, string domName, string rptName, string RptID, string gReportStringDataBuff, string SqNum, string TimeOfEntry, string BufOvfl, string ConfRev, string DatSetName, string EntryID, string reason);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForRemoveIED(int id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForSelect(int id, string domainName, string leafName);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSetDataEx(int id, string domainName, string leafName, IntPtr dataBuffer, IntPtr errorBuffer);
        /// <summary>
        /// doWithCT is a bool, which default marshalling passes as a 4-byte Win32 BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForxOperate(int id, string domainName, string leafName, IntPtr data, IntPtr addcause, string orCat, string interlockCheck, string synchrocheck, string test, int timeInSec, bool doWithCT, string orIdent, int numCtrl);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForxSelectWithValue(int id, string domainName, string leafOper, string leafSBOw, IntPtr data, IntPtr addcause, string orCat, string interlockCheck, string synchrocheck, string test, int timeInSec, string orIdent, int numCtrl);

        /// <summary>
        /// Unlike the other delegates, the two registration exports use the stdcall convention;
        /// each takes a managed callback delegate that the marshaller turns into a native function
        /// pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterDisConIndicationCallBack(delCallBackForDisconnectIndication RegDisConCallBack);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterRptCallBack(delCallBackForRegisterRpt RegCallBack);
        #endregion


        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);


        private delCallBackForRegisterRpt m_DelRegRpt;
        private GCHandle m_GCHanldeRegRptDel;
        /// <summary>
        /// Module handle returned by LoadLibrary; it is zero until LoadRunTimeDll succeeds, and
        /// every export lookup below goes through it.
        /// </summary>
        private IntPtr RunTime_DllPntr;
        private IntPtr PntrGetCallBacksFunctionCall = System.IntPtr.Zero;

        private delRegisterRptCallBack _RegisterRptCallBack;

        private delCallBackForDisconnectIndication m_DelDisConIndication;

        private IntPtr PntrGetCallBackDisConIndication = System.IntPtr.Zero;
        private delRegisterDisConIndicationCallBack _DisConIndicationCallBack;

        /// <summary>
        /// Each Pntr and _x pair holds the last looked-up address and delegate for one export; both
        /// are overwritten on every call of the matching wrapper, so they work as scratch storage
        /// rather than a cache.
        /// </summary>
        private IntPtr PntrxDllInit = System.IntPtr.Zero;
        private delCallBackForDllInit _xDllInit;
        private IntPtr PntrxDllPost = System.IntPtr.Zero;
        private delCallBackForDllPost _xDllPost;
        private IntPtr PntrxAddIed = System.IntPtr.Zero;
        private delCallBackForAddIED _xAddIed;
        private IntPtr PntrxRemoveIed = System.IntPtr.Zero;
        private delCallBackForRemoveIED _xRemoveIed;
        private IntPtr PntrxGetDataEx = System.IntPtr.Zero;
        private delCallBackForGetDataEx _xGetDataEx;
        private IntPtr PntrxGetData = System.IntPtr.Zero;
        private delCallBackForGetData _xGetData;
        private IntPtr PntrxGetStructData = System.IntPtr.Zero;
        private delCallBackForGetStructData _xGetStructData;
        private IntPtr PntrxSetDataEx = System.IntPtr.Zero;
        private delCallBackForSetDataEx _xSetDataEx;
        private IntPtr PntrxConnect = System.IntPtr.Zero;
        private delCallBackForConnect _xConnect;
        private IntPtr PntrxDisconnect = System.IntPtr.Zero;
        private delCallBackForDisconnect _xDisconnect;
        private IntPtr PntrxChangeIp = System.IntPtr.Zero;
        private delCallBackForChangeIP _xChangeIp;
        private IntPtr PntrxSelect = System.IntPtr.Zero;
        private delCallBackForSelect _xSelect;
        private IntPtr PntrxCancel = System.IntPtr.Zero;
        private delCallBackForCancel _xCancel;
        private IntPtr PntrSelectWithValue = System.IntPtr.Zero;
        private delCallBackForxSelectWithValue _xSelectWithValue;
        private IntPtr PntrOperate = System.IntPtr.Zero;
        private delCallBackForxOperate _xOperate;
        private IntPtr PntrxGetConnectionStatus = System.IntPtr.Zero;
        private delCallBackForConnectionStatus _xGetConnectionStatus;
        private IntPtr PntrxEnableReport = System.IntPtr.Zero;
        private delCallBackForEnableReport _xEnableReport;
        private IntPtr PntrxDisableReport = System.IntPtr.Zero;
        private delCallBackForDisableReport _xDisableReport;
        /// <summary>
        /// Supplies the shared report queues and the dataset list read by AddToRptCallBack, plus
        /// the application log used in the finalizer.
        /// </summary>
        GlobalVariables m_GlobalVars;

        /// <summary>
        /// Order matters: the library must be loaded before the two registration steps look up
        /// their exports through RunTime_DllPntr. The results of the three steps are not checked
        /// here; only an exception is logged.
        /// </summary>
        public RunTimeHelper(GlobalVariables GlobalVars)
        {
            try
            {
                m_GlobalVars = GlobalVars;
                InitializeDriver();
                RegReportCallBacks();
                RegDisconnectIndicationCallBack();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        ~RunTimeHelper()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("RunTimeHelper Exit", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Creates the report delegate, keeps it reachable, then passes it to the library so the
        /// library can call AddToRptCallBack for each report. Returns false when the export is
        /// missing or any step throws, logging the exception.
        /// </summary>
        private bool RegReportCallBacks()
        {
            try
            {
                m_DelRegRpt = new delCallBackForRegisterRpt(AddToRptCallBack);
                //Below code is used to keep delegate in memory as unmanage code will execute it and might get flase exception if GC has killed the callback.
                m_GCHanldeRegRptDel = GCHandle.Alloc(m_DelRegRpt);

                // xSetReportCallBack must exist in the loaded module; without it no report ever
                // reaches the managed queues.
                PntrGetCallBacksFunctionCall = GetProcAddress(RunTime_DllPntr, "xSetReportCallBack");
                if (PntrGetCallBacksFunctionCall == System.IntPtr.Zero)
                {
                    return false;
                }
                _RegisterRptCallBack = (delRegisterRptCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFunctionCall, typeof(delRegisterRptCallBack));
                _RegisterRptCallBack(m_DelRegRpt);
                return true;
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Registers DiscIndCallback with the library through xSetDisconnectIndicationCallback,
        /// returning false when the export is missing or a step throws.
        /// </summary>
        private bool RegDisconnectIndicationCallBack()
        {
            try
            {

                // This delegate is held by the m_DelDisConIndication field, so it stays reachable
                // for as long as this object does.
                m_DelDisConIndication = new delCallBackForDisconnectIndication(DiscIndCallback);

                PntrGetCallBackDisConIndication = GetProcAddress(RunTime_DllPntr, "xSetDisconnectIndicationCallback");
                if (PntrGetCallBackDisConIndication == System.IntPtr.Zero)
                {
                    return false;
                }
                _DisConIndicationCallBack = (delRegisterDisConIndicationCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackDisConIndication, typeof(delRegisterDisConIndicationCallBack));
                _DisConIndicationCallBack(m_DelDisConIndication);
                return true;
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs when the library delivers a report. Every report goes into ReportStructQueue; the
        /// same object is also put into the live-data and annunciator queues, but only when the
        /// report's dataset is listed in ReportLEAFStructLst.
        /// </summary>
        private void AddToRptCallBack(int iedIndx,
                                        string domName,
                                        string rptName,
                                        string rptID,
                                        string gReportStringDataBuff_,
                                    string SqNum,
                            string TimeOfEntry,
                            string BufOvfl,
                            string ConfRev,
                            string DatSetName,
                            string EntryID, string reason)
        {
            ReportStruct rptStruct = new ReportStruct();
            rptStruct.iedIndx = iedIndx;
            rptStruct.domName = domName;
            rptStruct.rptName = rptName;
            rptStruct.RptID = rptID;
            rptStruct.gReportStringDataBuff = gReportStringDataBuff_;
            rptStruct.SqNum = SqNum;
            rptStruct.TimeOfEntry = TimeOfEntry;
            rptStruct.BufOvfl = BufOvfl;
            rptStruct.ConfRev = ConfRev;
            rptStruct.DatSetName = DatSetName;
            rptStruct.EntryID = EntryID;
            rptStruct.reason = reason;

            m_GlobalVars.ReportStructQueue.Enqueue(rptStruct);

            // With an empty list the first test already fails and no search runs; otherwise a
            // match needs an entry whose dtSetName equals DatSetName by exact, case-sensitive
            // string comparison.
            if (m_GlobalVars.ReportLEAFStructLst.Count > 0 && m_GlobalVars.ReportLEAFStructLst.Where(leafStruct => leafStruct.dtSetName == DatSetName).Count() > 0)
            {
                // The queues are bounded by clearing them outright. A queue holding 101 entries is
                // emptied and then receives this report, leaving 1, while one holding exactly 100
                // is kept and grows to 101. Each queue is checked on its own, so the two can be
                // cleared at different times.
                if (m_GlobalVars.ReportLiveDataQueue.Count > 100)
                {
                    m_GlobalVars.ReportLiveDataQueue.Clear();
                }
                if (m_GlobalVars.ReportAnnunciatorQueue.Count > 100)
                {
                    m_GlobalVars.ReportAnnunciatorQueue.Clear();
                }
                m_GlobalVars.ReportLiveDataQueue.Enqueue(rptStruct);
                m_GlobalVars.ReportAnnunciatorQueue.Enqueue(rptStruct);
            }
        }

        /// <summary>
        /// Forwards the library's disconnect notice to subscribers; the null check drops a notice
        /// without error when nobody has subscribed.
        /// </summary>
        private void DiscIndCallback(int iedIndx, string message)
        {
            if (OnDisconnectionStatus != null)
            {
                OnDisconnectionStatus(iedIndx, message);
            }
        }

        /// <summary>
        /// Returns -1 when the library cannot be loaded or an exception occurs, else 0 once it is
        /// loaded, whatever DllInitialize reports.
        /// </summary>
        private int InitializeDriver()
        {
            int ReturnValue = 0;
            try
            {
                LoadRunTimeDll();
                if (RunTime_DllPntr == System.IntPtr.Zero) //failed to load library
                {
                    return -1;
                }
                DllInitialize();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Looks up and calls xDllInit; any exception is swallowed and shows up only as false.
        /// </summary>
        private bool DllInitialize()
        {
            try
            {
                PntrxDllInit = GetProcAddress(RunTime_DllPntr, "xDllInit");
                if (PntrxDllInit == System.IntPtr.Zero)
                {
                    return false;
                }
                _xDllInit = (delCallBackForDllInit)Marshal.GetDelegateForFunctionPointer(PntrxDllInit, typeof(delCallBackForDllInit));
                _xDllInit();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Calls the library's xDllPost export. The module itself stays loaded, since FreeLibrary
        /// is called only from LoadRunTimeDll.
        /// </summary>
        public bool DllRelease()
        {
            PntrxDllPost = GetProcAddress(RunTime_DllPntr, "xDllPost");
            if (PntrxDllPost == System.IntPtr.Zero)
            {
                return false;
            }
            _xDllPost = (delCallBackForDllPost)Marshal.GetDelegateForFunctionPointer(PntrxDllPost, typeof(delCallBackForDllPost));
            _xDllPost();
            return true;
        }

        /// <summary>
        /// The native export returns nothing, so true only means the export was found and called,
        /// not that the device was accepted.
        /// </summary>
        public bool AddIED(int id, string ipAddress)
        {
            PntrxAddIed = GetProcAddress(RunTime_DllPntr, "xAddIed");
            if (PntrxAddIed == System.IntPtr.Zero)
            {
                return false;
            }
            _xAddIed = (delCallBackForAddIED)Marshal.GetDelegateForFunctionPointer(PntrxAddIed, typeof(delCallBackForAddIED));
            _xAddIed(id, ipAddress);
            return true;
        }

        public bool RemoveIED(int id)
        {
            PntrxRemoveIed = GetProcAddress(RunTime_DllPntr, "xRemoveIed");
            if (PntrxRemoveIed == System.IntPtr.Zero)
            {
                return false;
            }
            _xRemoveIed = (delCallBackForRemoveIED)Marshal.GetDelegateForFunctionPointer(PntrxRemoveIed, typeof(delCallBackForRemoveIED));
            _xRemoveIed(id);
            return true;
        }

        /// <summary>
        /// Gets the leaf value from Server
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Server Domain Name</param>
        /// <param name="leafName">Leaf Name whose value to be fetched</param>
        /// <returns></returns>
        public string GetData(int id, string domainName, string leafName)
        {
            // A missing export yields an empty string, which a caller cannot tell apart from an
            // empty value.
            PntrxGetDataEx = GetProcAddress(RunTime_DllPntr, "xGetDataEx");
            if (PntrxGetDataEx == System.IntPtr.Zero)
            {
                return "";
            }
            _xGetDataEx = (delCallBackForGetDataEx)Marshal.GetDelegateForFunctionPointer(PntrxGetDataEx, typeof(delCallBackForGetDataEx));
            Byte[] m_buffer = new Byte[1 + 1024];
            // The buffer is 1 + 1024 = 1025 bytes of unmanaged memory, which the library fills and
            // which is freed once the text has been read.
            IntPtr dataBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            Marshal.Copy(dataBuffer, m_buffer, 0, 1 + 1024);
            // The native return string is ignored; the result comes only from what this call
            // writes into dataBuffer, read as a null-terminated ANSI string.
            _xGetDataEx(id, domainName, leafName, dataBuffer);
            // Trim removes surrounding white space, so a value made only of spaces is returned as
            // an empty string.
            string str = Marshal.PtrToStringAnsi(dataBuffer).Trim();
            Marshal.FreeHGlobal(dataBuffer);
            return str;
        }

        /// <summary>
        /// Gets value of the Leaf based upon the BasicDataTag
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Server Domain Name</param>
        /// <param name="leafName">Leaf Name whose value to be fetched</param>
        /// <param name="leafTag">Base Tag of the Leaf</param>
        /// <param name="leafLength">Length of the leaf (Boolean=1 or Integer=1 or BitString=2)</param>
        /// <returns></returns>
        public string GetData(int id, string domainName, string leafName, int leafTag, int leafLength)
        {
            // Same buffer flow as the three-argument overload, but through xGetData, which also
            // receives the leaf's basic data tag and length as plain integers.
            PntrxGetData = GetProcAddress(RunTime_DllPntr, "xGetData");
            if (PntrxGetData == System.IntPtr.Zero)
            {
                return "";
            }
            _xGetData = (delCallBackForGetData)Marshal.GetDelegateForFunctionPointer(PntrxGetData, typeof(delCallBackForGetData));
            Byte[] m_buffer = new Byte[1 + 1024];
            IntPtr dataBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            Marshal.Copy(dataBuffer, m_buffer, 0, 1 + 1024);
            _xGetData(id, domainName, leafName, dataBuffer, leafTag, leafLength);
            string str = Marshal.PtrToStringAnsi(dataBuffer).Trim();
            Marshal.FreeHGlobal(dataBuffer);
            return str;
        }

        /// <summary>
        /// Gets hierarchical data from device
        /// </summary>
        /// <param name="id">Server ID for which data needs to be fetched</param>
        /// <param name="domainName">Domain Name</param>
        /// <param name="leafName">Leaf Name</param>
        /// <returns></returns>
        public string GetStructData(int id, string domainName, string leafName)
        {
            // Unlike the GetData overloads, any exception here is swallowed and gives an empty
            // string, the same result as a missing export or an empty value.
            string str = string.Empty;
            try
            {
                PntrxGetStructData = GetProcAddress(RunTime_DllPntr, "xGetStructData");
                if (PntrxGetStructData == System.IntPtr.Zero)
                {
                    return "";
                }
                _xGetStructData = (delCallBackForGetStructData)Marshal.GetDelegateForFunctionPointer(PntrxGetStructData, typeof(delCallBackForGetStructData));
                Byte[] m_buffer = new Byte[1 + 1024];
                IntPtr dataBuffer = Marshal.AllocHGlobal(m_buffer.Length);
                Marshal.Copy(dataBuffer, m_buffer, 0, 1 + 1024);
                _xGetStructData(id, domainName, leafName, dataBuffer);
                str = Marshal.PtrToStringAnsi(dataBuffer).Trim();
                Marshal.FreeHGlobal(dataBuffer);
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Sets data for requested leaf
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Domain Name</param>
        /// <param name="leafName">Leaf Name</param>
        /// <param name="data">Data (i.e. .In Float -> float.ToString())</param>
        /// <returns>false when the device rejected the write (the library filled the error buffer)</returns>
        public bool SetData(int id, string domainName, string leafName, string data)
        {
            PntrxSetDataEx = GetProcAddress(RunTime_DllPntr, "xSetDataEx");
            if (PntrxSetDataEx == System.IntPtr.Zero)
            {
                return false;
            }
            _xSetDataEx = (delCallBackForSetDataEx)Marshal.GetDelegateForFunctionPointer(PntrxSetDataEx, typeof(delCallBackForSetDataEx));
            Byte[] m_buffer = new Byte[1 + 1024];
            IntPtr errorBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            // Copying the zeroed managed array into errorBuffer makes it start as an empty string,
            // so any text found there after the call was written by the library.
            Marshal.Copy(m_buffer, 0, errorBuffer, 1 + 1024);
            // data is handed over as an ANSI copy placed in unmanaged memory.
            _xSetDataEx(id, domainName, leafName, Marshal.StringToHGlobalAnsi(data), errorBuffer);
            // Success is decided only by the error buffer: if the library writes any non-blank
            // message the method returns false, and if it writes nothing or only spaces it returns
            // true.
            if (Marshal.PtrToStringAnsi(errorBuffer).Trim() != "")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Connects to sever. Server Information should have already added to DLL by using AddIED command
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <returns></returns>
        public bool Connect(int id)
        {
            PntrxConnect = GetProcAddress(RunTime_DllPntr, "xConnect");
            if (PntrxConnect == System.IntPtr.Zero)
            {
                return false;
            }
            _xConnect = (delCallBackForConnect)Marshal.GetDelegateForFunctionPointer(PntrxConnect, typeof(delCallBackForConnect));
            // Only a native result of exactly 0 counts as success; any other value, negative or
            // positive, becomes false and the code itself is lost.
            if (_xConnect(id) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Call this function to disconnect from the server
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <returns></returns>
        public bool Disconnect(int id)
        {
            PntrxDisconnect = GetProcAddress(RunTime_DllPntr, "xDisconnect");
            if (PntrxDisconnect == System.IntPtr.Zero)
            {
                return false;
            }
            _xDisconnect = (delCallBackForDisconnect)Marshal.GetDelegateForFunctionPointer(PntrxDisconnect, typeof(delCallBackForDisconnect));
            if (_xDisconnect(id) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes the ip of the server
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="ipAddress">New Ip to be set for the server</param>
        /// <returns></returns>
        public bool ChangeIp(int id, string ipAddress)
        {
            // As with AddIED, the export returns nothing, so true only confirms the call was made.
            PntrxChangeIp = GetProcAddress(RunTime_DllPntr, "xChangeIp");
            if (PntrxChangeIp == System.IntPtr.Zero)
            {
                return false;
            }
            _xChangeIp = (delCallBackForChangeIP)Marshal.GetDelegateForFunctionPointer(PntrxChangeIp, typeof(delCallBackForChangeIP));
            _xChangeIp(id, ipAddress);
            return true;
        }

        /// <summary>
        /// Executes the select command for the Leaf
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Domain Name</param>
        /// <param name="leafName">Leaf Name</param>
        /// <returns></returns>
        public bool Select(int id, string domainName, string leafName)
        {
            PntrxSelect = GetProcAddress(RunTime_DllPntr, "xSelect");
            if (PntrxSelect == System.IntPtr.Zero)
            {
                return false;
            }
            _xSelect = (delCallBackForSelect)Marshal.GetDelegateForFunctionPointer(PntrxSelect, typeof(delCallBackForSelect));
            Byte[] m_buffer = new Byte[1 + 1024];
            IntPtr ErrorBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            Marshal.Copy(ErrorBuffer, m_buffer, 0, 1 + 1024);
            // The result depends only on the integer from xSelect: true for 0, false otherwise.
            if (_xSelect(id, domainName, leafName) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// All control parameters pass through unchanged, and the method returns true only when
        /// xCancel returns 0.
        /// </summary>
        public bool Cancel(int id, string domainName, string leafName, string passingValue, string orCat, string testVal, string orIdent, int numCtrl)
        {
            PntrxCancel = GetProcAddress(RunTime_DllPntr, "xCancel");
            if (PntrxCancel == System.IntPtr.Zero)
            {
                return false;
            }
            _xCancel = (delCallBackForCancel)Marshal.GetDelegateForFunctionPointer(PntrxCancel, typeof(delCallBackForCancel));
            if (_xCancel(id, domainName, leafName, passingValue, orCat, testVal, orIdent, numCtrl) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Executes SolidCommand_Ctrl_SBOW operation
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Domain Name</param>
        /// <param name="leafName">Leaf Name</param>
        /// <param name="data">Data to be written to device</param>
        /// <param name="orCat">origin category</param>
        /// <param name="interlockCheck"> 'true' = Check; 'false' = 'Don't check</param>
        /// <param name="synchroCheck">'true' = Check; 'false' = 'Don't check</param>
        /// <param name="testVal">If boolean -> When it is TRUE (case insensitive) Test flag bit will be set</param>
        /// <param name="timeInSec">Control timeout value in seconds</param>
        /// <param name="addCause">Additional Cause</param>
        /// <returns>true when the device accepted the command; otherwise false</returns>
        public bool SelectWithValue(int id, string domainName, string leafName, string data, string orCat, string interlockCheck, string synchroCheck, string testVal, int timeInSec, ref string addCause, string orIdent, int numCtrl)
        {
            PntrSelectWithValue = GetProcAddress(RunTime_DllPntr, "xSelectWithValue");
            if (PntrSelectWithValue == System.IntPtr.Zero)
            {
                return false;
            }

            _xSelectWithValue = (delCallBackForxSelectWithValue)Marshal.GetDelegateForFunctionPointer(PntrSelectWithValue, typeof(delCallBackForxSelectWithValue));
            Byte[] m_buffer = new Byte[1 + 1024];
            IntPtr addcauseBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            Marshal.Copy(addcauseBuffer, m_buffer, 0, 1 + 1024);
            // The single leafName is expanded into two object references by appending fixed
            // suffixes: for leafName X the library receives X$Oper and X$SBOw, so callers pass the
            // control object without either suffix.
            int returnValue = _xSelectWithValue(id, domainName, leafName + "$Oper", leafName + "$SBOw", Marshal.StringToHGlobalAnsi(data), addcauseBuffer, orCat, interlockCheck, synchroCheck, testVal, timeInSec, orIdent, numCtrl);
            // addCause is always overwritten, so its incoming value is never read. On success it
            // becomes empty, and on failure it holds the trimmed text the library left in
            // addcauseBuffer, which may itself be empty.
            if (returnValue == 0)
            {
                addCause = "";
            }
            else
            {
                addCause = Marshal.PtrToStringAnsi(addcauseBuffer).Trim();
            }
            if (returnValue != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Executes SolidCommand_Ctrl_Write operation
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="domainName">Domain Name</param>
        /// <param name="leafName">Leaf Name</param>
        /// <param name="data">Data to be written to device</param>
        /// <param name="orCat">origin category</param>
        /// <param name="interlockCheck"> 'true' = Check; 'false' = 'Don't check</param>
        /// <param name="synchroCheck">'true' = Check; 'false' = 'Don't check</param>
        /// <param name="testVal">If boolean -> When it is TRUE (case insensitive) Test flag bit will be set</param>
        /// <param name="timeInSec">Control timeout value in seconds</param>
        /// <param name="addCause">Additional Cause</param>
        /// <returns>true when the device accepted the command; otherwise false</returns>
        public bool Operate(int id, string domainName, string leafName, string data, string orCat, string interlockCheck, string synchroCheck, string testVal, int timeInSec, ref string addCause, bool doWithCT, string orIdent, int numCtrl)
        {
            PntrOperate = GetProcAddress(RunTime_DllPntr, "xOperate");
            if (PntrOperate == System.IntPtr.Zero)
            {
                return false;
            }

            _xOperate = (delCallBackForxOperate)Marshal.GetDelegateForFunctionPointer(PntrOperate, typeof(delCallBackForxOperate));
            Byte[] m_buffer = new Byte[1 + 1024];
            IntPtr addcauseBuffer = Marshal.AllocHGlobal(m_buffer.Length);
            Marshal.Copy(addcauseBuffer, m_buffer, 0, 1 + 1024);
            // Unlike SelectWithValue, leafName is passed as given with no suffix, and doWithCT
            // goes through as an extra flag. addCause follows the same success and failure rule as
            // in SelectWithValue.
            int returnValue = _xOperate(id, domainName, leafName, Marshal.StringToHGlobalAnsi(data), addcauseBuffer, orCat, interlockCheck, synchroCheck, testVal, timeInSec, doWithCT, orIdent, numCtrl);
            if (returnValue == 0)
            {
                addCause = "";
            }
            else
            {
                addCause = Marshal.PtrToStringAnsi(addcauseBuffer).Trim();
            }
            if (returnValue != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the connection status of the Server with the client
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <returns></returns>
        public bool GetConnectionStatus(int id)
        {
            // Returns true only when xGetConnectionStatus returns 0. A missing export also gives
            // false, so a caller cannot tell an unresolved export from a nonzero native status.
            PntrxGetConnectionStatus = GetProcAddress(RunTime_DllPntr, "xGetConnectionStatus");
            if (PntrxGetConnectionStatus == System.IntPtr.Zero)
            {
                return false;
            }
            _xGetConnectionStatus = (delCallBackForConnectionStatus)Marshal.GetDelegateForFunctionPointer(PntrxGetConnectionStatus, typeof(delCallBackForConnectionStatus));
            if (_xGetConnectionStatus(id) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Subscribes to Report
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="dom_name">Domain Name</param>
        /// <param name="rcb_name">Leaf Name</param>
        /// <param name="sTrgOps">Trigger Option</param>
        /// <param name="sOptFlds">Option Fields</param>
        /// <param name="integrityPeriod">Integrity Period</param>
        /// <returns></returns>
        public bool EnableReport(int id, string dom_name, string rcb_name, string sTrgOps, string sOptFlds, int integrityPeriod)
        {
            // Reports enabled here arrive later through AddToRptCallBack, not as a return value;
            // this method only tells whether xEnableReport returned 0.
            PntrxEnableReport = GetProcAddress(RunTime_DllPntr, "xEnableReport");
            if (PntrxEnableReport == System.IntPtr.Zero)
            {
                return false;
            }
            _xEnableReport = (delCallBackForEnableReport)Marshal.GetDelegateForFunctionPointer(PntrxEnableReport, typeof(delCallBackForEnableReport));
            if (_xEnableReport(id, dom_name, rcb_name, sTrgOps, sOptFlds, integrityPeriod) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unsubscribes from Report
        /// </summary>
        /// <param name="id">Server ID</param>
        /// <param name="dom_name">Domain Name</param>
        /// <param name="rcb_name">Leaf Name</param>
        /// <returns></returns>
        public bool DisableReport(int id, string dom_name, string rcb_name)
        {
            // Returns true only on a native result of 0; reports already queued in GlobalVariables
            // by AddToRptCallBack stay where they are.
            PntrxDisableReport = GetProcAddress(RunTime_DllPntr, "xDisableReport");
            if (PntrxDisableReport == System.IntPtr.Zero)
            {
                return false;
            }
            _xDisableReport = (delCallBackForDisableReport)Marshal.GetDelegateForFunctionPointer(PntrxDisableReport, typeof(delCallBackForDisableReport));
            if (_xDisableReport(id, dom_name, rcb_name) != 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Can be called again to reload. A previously loaded module is released first, followed by
        /// a 100 ms pause before the new load.
        /// </summary>
        public bool LoadRunTimeDll()
        {
            try
            {
                if (RunTime_DllPntr != System.IntPtr.Zero)
                {
                    FreeLibrary(RunTime_DllPntr);
                    System.Threading.Thread.Sleep(100);
                }
                RunTime_DllPntr = System.IntPtr.Zero;

                // Loads the fixed name pClient from the application's startup folder; LoadLibrary
                // appends .dll when the name has no extension. After a reload each wrapper
                // resolves its export against the new handle on its next call, while the callbacks
                // registered by the constructor are not sent again.
                RunTime_DllPntr = LoadLibrary(Application.StartupPath + "\\pClient");
                if (RunTime_DllPntr == System.IntPtr.Zero)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

    }
}
