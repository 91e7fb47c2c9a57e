/*
 * Drives a native client driver library loaded from the application folder: each export is found
 * by its decorated name through GetProcAddress and called through a matching delegate. The
 * expected order of calls is InitializeDriver, then MappAppVars and MapReportBlocks, then
 * StartRuntime. InitializeDriver loads the library, registers the managed callbacks and
 * initializes the driver. StartRuntime runs the driver on its own thread and starts updateThread
 * to drain the value queue, and StopRunTime stops the driver, ends the threads and frees the
 * library. Values come back through native callbacks: polled values (reportIdentifier -1) are
 * queued for updateThread, and reported values go straight to RuntimeValUpdated, stamped with
 * buffer time and reason flags from the last report header callback. Reads, writes and control
 * operations use the same export lookup and turn the driver's numeric causes into text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace Obsaro
{
    [Serializable]
    public class RuntimeConfigHelper : IDisposable
    {
        //data types in model so along with ACSI types following three types are added to map matching data types
        private const int DIGITAL = 1;
        private const int ANALOG = 2;
        private const int LONG = 3;
        private const int FLOAT = 4;
        private const int STRING = 5;
        /// <summary>
        /// A coded enum arrives as its integer in AnalogVal; for example, AnalogVal 3 becomes
        /// DefaultValue "3".
        /// </summary>
        private const int CODEDENUM = 8;
        /// <summary>
        /// OTHER carries either a number or text: GetItemValue takes AnalogVal when it is nonzero
        /// and StrLongValue otherwise.
        /// </summary>
        private const int OTHER = 6;

        #region Structure Definitions

        #endregion Structure Definitions

        #region Structure Maps For Marshalling
        #endregion Structure Maps For Marshalling

        #region Constructors / Destructors
        /// <summary>
        /// Keeps the shared GlobalVariables, which supplies the data type lookup, the report block
        /// collection, the log collectors and the OPC start setting used later.
        /// </summary>
        public RuntimeConfigHelper(GlobalVariables GlobalVars)
        {
            _GlobalVars = GlobalVars;
        }
        /// <summary>
        /// Runs the same teardown as Dispose: a runtime thread that is neither aborted nor stopped
        /// is aborted, then the library is freed. Both steps happen only when StartRuntime has
        /// created the thread. Errors are logged, not thrown, because an exception escaping a
        /// finalizer ends the process.
        /// </summary>
        ~RuntimeConfigHelper()
        {
            if (thrdStartRunTime != null)
            {
                try
                {
                    if (thrdStartRunTime.ThreadState != ThreadState.Aborted && thrdStartRunTime.ThreadState != ThreadState.Stopped)
                    {
                        thrdStartRunTime.Abort();
                    }
                    FreePDSLibrary();
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Same steps as the finalizer. It does not touch the OPC or update threads, and it leaves
        /// the library loaded when the runtime thread was never created.
        /// </summary>
        public void Dispose()
        {
            if (thrdStartRunTime != null)
            {
                try
                {
                    if (thrdStartRunTime.ThreadState != ThreadState.Aborted && thrdStartRunTime.ThreadState != ThreadState.Stopped)
                    {
                        thrdStartRunTime.Abort();
                    }
                    FreePDSLibrary();
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Returns 1000 when bInitialized is already true and Reload is false, and -1001 when the
        /// library won't load. A nonzero CreateCallBacks status is returned as it is. Returns -1002
        /// when the init export is missing, -1 on an exception, and otherwise whatever the native
        /// init returns.
        /// </summary>
        public int InitializeDriver(bool Reload)
        {
            try
            {
                if (bInitialized == true && Reload == false)  // Don't allow multiple inits
                    return 1000;

                // LoadPDSDll frees any module already loaded, so a reload starts from a fresh
                // module; the one-second pause follows the load before the handle is checked.
                LoadPDSDll();
                Thread.Sleep(1000);

                if (PDS_DllPntr == IntPtr.Zero)
                    return -1001;

                // Callbacks are handed to the library before the client driver init call, and a
                // nonzero status stops initialization there.
                int status = CreateCallBacks();

                if (status != 0)
                    return status;


                // Get The InitializeClientDriver Function 
                IntPtr InitClntProcAddr = GetProcAddress(PDS_DllPntr, "_InitializeClientDriver@8");
                if (InitClntProcAddr == IntPtr.Zero)
                    return -1002;

                // Stdcall exports carry decorated names, where the number after @ is the byte
                // count of the arguments: 8 here for an int and a string pointer in a 32-bit
                // process.
                DelInitializeClientDriver InitClntDlgt =
                   (DelInitializeClientDriver)Marshal.GetDelegateForFunctionPointer(InitClntProcAddr,
                            typeof(DelInitializeClientDriver));

                // Called with an argument count of zero and an empty argument string.
                int iRetVal = InitClntDlgt(0,"");

                return iRetVal;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Win32 module functions used to load the driver library, resolve its exports and release
        /// it. GetProcAddress takes an ANSI export name, hence CharSet.Ansi on its import.
        /// </summary>
        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        /// <summary>
        /// Frees any loaded module first, with half-second pauses around FreeLibrary, then loads
        /// RunTime from the startup folder. LoadLibrary appends .dll when the name has no
        /// extension. Returns false and leaves PDS_DllPntr zero when loading fails.
        /// </summary>
        public bool LoadPDSDll()
        {
            if (PDS_DllPntr != IntPtr.Zero)
            {
                Thread.Sleep(500);
                FreeLibrary(PDS_DllPntr);
                Thread.Sleep(500);
            }
            PDS_DllPntr = IntPtr.Zero;
            PDS_DllPntr = LoadLibrary(Application.StartupPath + "\\RunTime");
            Thread.Sleep(500);
            if (PDS_DllPntr == IntPtr.Zero)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Loads the library only if no handle is held, unlike LoadPDSDll, which always reloads;
        /// returns IntPtr.Zero when loading fails.
        /// </summary>
        public IntPtr GetPDSDllPointer()
        {
            if (PDS_DllPntr == IntPtr.Zero)
            {
                PDS_DllPntr = LoadLibrary(Application.StartupPath + "\\RunTime");
            }
            if (PDS_DllPntr == IntPtr.Zero)
            {                
                return IntPtr.Zero;
            }
            return PDS_DllPntr;
        }
        /// <summary>
        /// RuntimeValUpdated is raised on the driver's callback thread for reported values, on
        /// updateThread for polled values, and on a worker thread in RecieveRuntimeValues. Handlers
        /// therefore run off the UI thread.
        /// </summary>
        public event delRuntimeValueUpdated RuntimeValUpdated;
        /// <summary>
        /// Raised from the report header callback with the report block's RCB_INFO, after its
        /// Header has been replaced.
        /// </summary>
        public event delUpdateReportHeader onReportHeaderUpdated;
        /// <summary>
        /// ConnValUpdated and DisconnValUpdated are raised from the connection callbacks. With no
        /// subscriber the call throws, the exception is logged and the callback returns -1.
        /// </summary>
        public event delConnectionValueUpdated ConnValUpdated;
        public event delDisconnectionValueUpdated DisconnValUpdated;

        #endregion Constructors / Destructors

        #region Inits
        /// <summary>
        /// Creates one delegate per callback and keeps it in a field, rooted by a GCHandle. The
        /// native library keeps only function pointers, so without a managed reference the garbage
        /// collector could collect a delegate whose pointer is still in use. Returns -1003 when the
        /// registration export is missing, else that export's result.
        /// </summary>
        private int CreateCallBacks()
        {
            m_DelRuntimeVals = new DelCallBackForRuntimeValues(CallBackFuncForRuntimeValues);
            m_GCHanldeRptValDel = GCHandle.Alloc(m_DelRuntimeVals);

            m_DelCallBackWrtVals = new DelCallBackForWriteValues(CallBackFuncForWriteValues);
            m_GCHanldeWriteValDel = GCHandle.Alloc(m_DelCallBackWrtVals);

            m_DelCallBackRptHeader = new DelCallBackForReportHeader(CallBackFuncForRptHeader);
            m_GCHanldeRptHeaderDel = GCHandle.Alloc(m_DelCallBackRptHeader);

            m_DelCallBackRptEndIndication = new DelCallBackForReportEnd(CallBackFuncForRptEndIndication);
            m_GCHanldeRptEndIndicationDel = GCHandle.Alloc(m_DelCallBackRptEndIndication);

            m_DelCallBackForConnStatus = new DelCallBackForConnectionStatus(CallBackFuncForConnectionStatus);
            m_GCHanldeConnStatusDel = GCHandle.Alloc(m_DelCallBackForConnStatus);

            m_DelCallBackForDisconnStatus = new DelCallBackForDisconnectionStatus(CallBackFuncForDisconnectionStatus);
            m_GCHanldeDisconnStatusDel = GCHandle.Alloc(m_DelCallBackForDisconnStatus);

            // Get the Init function
            DelGetCallBacks GetCallBckDlgt = null;
            IntPtr GetCallBackProcAddr = IntPtr.Zero;
            // The @28 suffix matches seven 4-byte arguments: six callback pointers and the data
            // path string from GStaticVars.AppDataPath.
            GetCallBackProcAddr = GetProcAddress(PDS_DllPntr, "_GetCallBacks@28");
            if (GetCallBackProcAddr == IntPtr.Zero)
                return -1003;
            GetCallBckDlgt =
                (DelGetCallBacks)Marshal.GetDelegateForFunctionPointer(GetCallBackProcAddr, 
                        typeof(DelGetCallBacks));

            // call function.
            return GetCallBckDlgt(m_DelRuntimeVals, m_DelCallBackRptHeader, m_DelCallBackRptEndIndication, 
                m_DelCallBackWrtVals, GStaticVars.AppDataPath, m_DelCallBackForConnStatus, m_DelCallBackForDisconnStatus);
        }
        /// <summary>
        /// Hands the app structure to the library by reference, so native code can read and fill
        /// it. -1004 means no library is loaded, -1005 that the export is missing.
        /// </summary>
        public int MappAppVars(ref APP_STRUCT AppMapStruct)
        {
            if (PDS_DllPntr == IntPtr.Zero)
                return -1004;

            //Get The MapAppDLl Function 
            IntPtr MapAppDllProcAddr = GetProcAddress(PDS_DllPntr, "_mapAppDLL@4");
            if (MapAppDllProcAddr == IntPtr.Zero)
                return -1005;

            DelMapAppDll MapAppDllDlgt =
               (DelMapAppDll)Marshal.GetDelegateForFunctionPointer(MapAppDllProcAddr,
                        typeof(DelMapAppDll));

            return MapAppDllDlgt(ref AppMapStruct);
        }
        /// <summary>
        /// Registers one report control block with the library. The header and end callbacks later
        /// look up _ReportBlockCollection by the rptCntrlBlckID they receive. Uses the same -1004
        /// and -1005 codes as MappAppVars.
        /// </summary>
        public int MapReportBlocks(string reportBlockRef, int rptType, int serverIndex, int domainIndx, int rptControlBlockID)
        {
            if (PDS_DllPntr == IntPtr.Zero)
                return -1004;

            IntPtr MapReportBlocksProcAddr = GetProcAddress(PDS_DllPntr, "_mapReportControlBlock@20");
            if (MapReportBlocksProcAddr == IntPtr.Zero)
                return -1005;

            DelMapReportBlocks MapReportBlocksDlgt =
               (DelMapReportBlocks)Marshal.GetDelegateForFunctionPointer(MapReportBlocksProcAddr,
                        typeof(DelMapReportBlocks));

            return MapReportBlocksDlgt(reportBlockRef, rptType, serverIndex, domainIndx, rptControlBlockID);
        }
        /// <summary>
        /// Does nothing without a loaded library. Starts the driver on thrdStartRunTime so the
        /// caller returns at once, and clears the pause flag so value callbacks pass values on. It
        /// also starts updateThread to drain ValueChanges.
        /// </summary>
        public void StartRuntime()
        {
            try
            {
                if (PDS_DllPntr == IntPtr.Zero)
                    return;

                thrdStartRunTime = new Thread(new ThreadStart(CallStartRuntime));
                thrdStartRunTime.Start();

                bStopSendingRpt = false;


                // updateThread forwards queued polled values to handlers away from the driver's
                // callback thread.
                updateThread = new Thread(ReportValueReceived);

                // The queue is replaced with an empty one here, so records queued before this
                // assignment are dropped.
                ValueChanges = new Queue<RunTimeReportData>();
                updateThread.Start();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Like StartRuntime, it returns quietly without a library; the OPC export runs on its own
        /// thread with the _StartWithOPCServer setting.
        /// </summary>
        public void StartOPCServer()
        {
            try
            {
                if (PDS_DllPntr == IntPtr.Zero)
                    return;
                thrdStartOPCServer = new Thread(new ThreadStart(CallStartOPCServer));
                thrdStartOPCServer.Start();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Thread body for thrdStartRunTime: it resolves and calls the start export, returning
        /// silently if the export is missing. Any exception is logged, because an exception
        /// escaping a thread body would end the process.
        /// </summary>
        private void CallStartRuntime()
        {
            try
            {
                // Get The startClientDriver Function 
                IntPtr startclntProcAddr = GetProcAddress(PDS_DllPntr, "_StartClientDriver@0");
                if (startclntProcAddr == IntPtr.Zero)
                    return;

                DelStartClientDriver startclntDlgt =
                   (DelStartClientDriver)Marshal.GetDelegateForFunctionPointer(startclntProcAddr,
                            typeof(DelStartClientDriver));

                startclntDlgt();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Thread body for thrdStartOPCServer; it passes _StartWithOPCServer as the single int
        /// argument and logs any exception.
        /// </summary>
        private void CallStartOPCServer()
        {
            try
            {
                // Get The StartOPCServer Function 
                IntPtr startOpcProcAddr = GetProcAddress(PDS_DllPntr, "_Set_OPCenable@4");
                if (startOpcProcAddr == IntPtr.Zero)
                    return;

                DelStartOPCServer startclntDlgt =
                   (DelStartOPCServer)Marshal.GetDelegateForFunctionPointer(startOpcProcAddr,
                            typeof(DelStartOPCServer));

                startclntDlgt(_GlobalVars._StartWithOPCServer);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        #endregion Inits

        #region Driver Variables
        /// <summary>
        /// _IntegrityCheck and _DataChangeCheck hold the reason of the last report header and are
        /// copied onto reported value leaves. _DataInUse is true while a runtime value callback
        /// runs, and the header callback skips its update then.
        /// </summary>
        private bool _IntegrityCheck = false;
        private bool _DataChangeCheck = false;
        private bool _DataInUse = false;
        #endregion Driver Variables

        #region Public methods
        /// <summary>
        /// Sets the pause flag first, so value callbacks arriving while the driver stops return
        /// early, then pumps window messages. Without a library it returns there. Otherwise it
        /// calls the stop export, waits a second, releases the runtime value delegate and ends
        /// updateThread, then joins the remaining threads and frees the library.
        /// </summary>
        public void StopRunTime()
        {
            try
            {
                bStopSendingRpt = true;
                bIsRunTimeRunning = false;
                Application.DoEvents();

                if (PDS_DllPntr == IntPtr.Zero)
                    return;

                // Get The StopClientDriver Function 
                IntPtr StopClntProcAddr = GetProcAddress(PDS_DllPntr, "_stopClientDriver@0");
                if (StopClntProcAddr == IntPtr.Zero)
                    return;

                DelStopRuntime StopClntDlgt =
                   (DelStopRuntime)Marshal.GetDelegateForFunctionPointer(StopClntProcAddr,
                            typeof(DelStopRuntime));

                

                // Stop is called while the delegate handle is still held and the library still
                // loaded, so the driver can still call back into managed code while it stops.
                StopClntDlgt();

                Thread.Sleep(1000);
                Application.DoEvents();
                try
                {
                    // Freeing the handle lets the runtime value delegate be collected;
                    // m_DelRuntimeVals is cleared half a second later, so no field keeps the
                    // delegate either.
                    m_GCHanldeRptValDel.Free();
                    Thread.Sleep(500);
                    m_DelRuntimeVals = null;

                    // updateThread loops forever, so it ends only by Abort after the one-second
                    // join. Setting it to null makes AbortRuntineThread skip it.
                    updateThread.Join(1000);
                    updateThread.Abort();
                    if (updateThread != null)
                    {
                        updateThread = null;
                    }
               }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // The driver and OPC threads are joined before the library is freed. Each join
                // waits up to 10 seconds before the thread is aborted.
                AbortRuntineThread();
                // The library is unloaded last, after the threads that call into it have been
                // joined or aborted.
                FreePDSLibrary();
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the three threads in turn, so if all three hang the call can take up to 30
        /// seconds in total. A thread that has already finished lets Join return at once.
        /// </summary>
        public void AbortRuntineThread()
        {
            try
            {
                if (thrdStartRunTime != null)
                {
                    thrdStartRunTime.Join(10000);
                    if (thrdStartRunTime != null)
                        thrdStartRunTime.Abort();
                }

                if (thrdStartOPCServer != null)
                {
                    thrdStartOPCServer.Join(10000);
                    if (thrdStartOPCServer != null)
                        thrdStartOPCServer.Abort();
                }

                if (updateThread != null)
                {
                    updateThread.Join(10000);
                    if (updateThread != null)
                        updateThread.Abort();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Clears PDS_DllPntr after FreeLibrary, so methods that check the handle return their
        /// error codes instead of calling through a released module. A second call does nothing.
        /// </summary>
        public void FreePDSLibrary()
        {
            try
            {
                if (PDS_DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(PDS_DllPntr);
                    PDS_DllPntr = IntPtr.Zero;
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Writes the leaf's DefaultValue to the server through the write export. Returns -1007
        /// when the export is missing and 2001 when the driver reports 1. Cause text written by the
        /// driver replaces the return value; otherwise the driver's return stands. Any exception,
        /// for example from parsing the value, returns the current iRetVal, which is -1 before the
        /// call.
        /// </summary>
        public int WriteValueToServer(LEAF leaf, bool cmdFromIssueCmd)
        {
            int iRetVal=-1;
            try
            {
                // Get The WriteOperation Function 
                IntPtr writeProcAddr = IntPtr.Zero;
                writeProcAddr = GetProcAddress(PDS_DllPntr, "_WriteOperation@36");
                if (writeProcAddr == IntPtr.Zero)
                    return -1007;

                DelWriteOperation writeDlgt =
                   (DelWriteOperation)Marshal.GetDelegateForFunctionPointer(writeProcAddr,
                            typeof(DelWriteOperation));


                // Defaults for each typed slot. GetTypeAndValueToWrite fills only the slot that
                // matches the data type, and the other slots are sent with these defaults.
                int iDataType = 0;
                bool bDigitalVal = false;
                int sAnalogVal = 0;
                float fFloatVal = 0.0F;
                string strStrValue = "0";
                string strStrLongValue = "";

                GetTypeAndValueToWrite(leaf, ref iDataType, ref bDigitalVal, ref sAnalogVal, ref
                    fFloatVal, ref strStrValue, ref strStrLongValue);

                // Mode 1 marks a command issued through the command path and 2 any other write;
                // the mode is also stored on the leaf.
                if (cmdFromIssueCmd)
                    leaf._iOperationMode = 1;
                else
                    leaf._iOperationMode = 2;

                // A zeroed 32-byte buffer receives the driver's additional cause as ANSI text.
                // Because it starts zeroed, an untouched buffer reads as an empty string.
                byte[] byteaddcause = new byte[32];
                IntPtr addcauseptr = Marshal.AllocHGlobal(byteaddcause.Length);
                Marshal.Copy(byteaddcause, 0, addcauseptr, 32);
                iRetVal = writeDlgt(leaf._iOperationMode, leaf._DllPntr,
                    iDataType, Convert.ToInt32(bDigitalVal),
                    sAnalogVal, fFloatVal, strStrValue, strStrLongValue, addcauseptr);

                // Non-empty cause text overrides the return value: "122" gives 122. Text that is
                // not a 16-bit integer throws and lands in the empty catch.
                if(!string.IsNullOrEmpty(Marshal.PtrToStringAnsi(addcauseptr).Trim()))
                    iRetVal=Convert.ToInt16(Marshal.PtrToStringAnsi(addcauseptr));
                // A result of 1 is reported to callers as 2001.
                if (iRetVal == 1)
                {
                    return 2001;
                }
            }
            catch
            {
            }

            return iRetVal;
        }

        /// <summary>
        /// Runs a control operation on the leaf with the given timeout and returns an empty string
        /// on success or "Dll error". The two numeric results come back through 32-byte ANSI
        /// buffers and are also turned into text; for example, write "122" gives "Success" and
        /// command "10" gives "Blocked-by-interlocking".
        /// </summary>
        public string WriteControlOperation(LEAF leaf, int timeOut,
            ref int writeResult, ref int cmdResult, ref string writeStatus, ref string cmdStatus)
        {
            try
            {
                if (PDS_DllPntr == IntPtr.Zero)
                    return "Dll error";

                // Get The controlprocAddr Function 
                IntPtr controlProcAddr = IntPtr.Zero;
                controlProcAddr = GetProcAddress(PDS_DllPntr, "_ControlOperation@16");
                if (controlProcAddr == IntPtr.Zero)
                    return "Dll error";

                DelControlOperation cntrldlgt =
                   (DelControlOperation)Marshal.GetDelegateForFunctionPointer(controlProcAddr,
                            typeof(DelControlOperation));

                if (cntrldlgt != null)
                {
                    IntPtr writeResultptr;
                    byte[] bytewritecause = new byte[32];
                    writeResultptr = Marshal.AllocHGlobal(bytewritecause.Length);
                    Marshal.Copy(writeResultptr, bytewritecause, 0, 32);

                    IntPtr cmdResultptr;
                    byte[] byteaddaddcause = new byte[32];
                    cmdResultptr = Marshal.AllocHGlobal(byteaddaddcause.Length);
                    Marshal.Copy(cmdResultptr, byteaddaddcause, 0, 32);


                    // The driver fills the two buffers with the write cause and the command cause;
                    // both are read back as ANSI strings and trimmed.
                    cntrldlgt(leaf._DllPntr, writeResultptr, cmdResultptr, timeOut);
                    string writeres = Marshal.PtrToStringAnsi(writeResultptr).Trim();
                    string cmdres = Marshal.PtrToStringAnsi(cmdResultptr).Trim();

                    // Convert.ToInt16 throws on text that is not a 16-bit integer, including an
                    // empty string. The catch then logs and returns "Dll error", and any ref
                    // result not yet assigned keeps its old value.
                    writeResult = Convert.ToInt16(writeres);
                    cmdResult = Convert.ToInt16(cmdres);

                    writeStatus = getWriteAddCause(Convert.ToInt16(writeres));
                    cmdStatus = getControlAddCause(Convert.ToInt16(cmdres));
                    return "";
                }
                else
                {
                    return "Dll error";
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                _GlobalVars._ApplicationLog.AddNewLog("WriteControlOperation", ex);
                return "Dll error";
            }
        }

        /// <summary>
        /// return control/operation status
        /// </summary>
        /// <param name="addCause"></param>
        /// <returns></returns>
        private string getControlAddCause(int addCause)
        {
            string returnString = string.Empty;
            try
            {
                // Codes 0 to 27 map to named control causes and 122 to Success; any other code,
                // such as 28 or -1, gives "Unknown error".
                switch (addCause)
                {
                    case 0: returnString = "Unknown"; break;
                    case 1: returnString = "Not-supported"; break;
                    case 2: returnString = "Blocked-by-switching-hierarchy"; break;
                    case 3: returnString = "Select-failed"; break;
                    case 4: returnString = "Invalid-position"; break;
                    case 5: returnString = "Position-reached"; break;
                    case 6: returnString = "Parameter-change-in-execution"; break;
                    case 7: returnString = "Step-limit"; break;
                    case 8: returnString = "Blocked-by-Mode"; break;
                    case 9: returnString = "Blocked-by-process"; break;
                    case 10: returnString = "Blocked-by-interlocking"; break;
                    case 11: returnString = "Blocked-by-synchrocheck"; break;
                    case 12: returnString = "Command-already-in-execution"; break;
                    case 13: returnString = "Blocked-by-health"; break;
                    case 14: returnString = "1-of-n-control"; break;
                    case 15: returnString = "Abortion-by-cancel"; break;
                    case 16: returnString = "Time-limit-over"; break;
                    case 17: returnString = "Abortion-by-trip"; break;
                    case 18: returnString = "Object-not-selected"; break;
                    case 19: returnString = "Object-already-selected"; break;
                    case 20: returnString = "No-access-authority"; break;
                    case 21: returnString = "Ended-with-overshoot"; break;
                    case 22: returnString = "Abortion-due-to-deviation"; break;
                    case 23: returnString = "Abortion-by-communication-loss"; break;
                    case 24: returnString = "Blocked-by-command"; break;
                    case 25: returnString = "None"; break;
                    case 26: returnString = "Inconsistent-parameters"; break;
                    case 27: returnString = "Locked-by-other-client"; break;
                    case 122: returnString = "Success"; break;
                    default: returnString = "Unknown error"; break;
                }
            }
            catch { }
            return returnString;
        }

        /// <summary>
        /// return write status
        /// </summary>
        /// <param name="addCause"></param>
        /// <returns></returns>
        private string getWriteAddCause(int addCause)
        {
            string returnString = string.Empty;
            try
            {
                // Codes 0 to 11 and 122 have names; anything else, such as 12, gives "Unknown
                // error".
                switch (addCause)
                {
                    case 0: returnString = "Object invalidated"; break;
                    case 1: returnString = "Hardware fault."; break;
                    case 2: returnString = "Temporarily unavailable"; break;
                    case 3: returnString = "Object access denied"; break;
                    case 4: returnString = "Object undefined"; break;
                    case 5: returnString = "Invalid address"; break;
                    case 6: returnString = "Unsupported type"; break;
                    case 7: returnString = "Inconsistent"; break;
                    case 8: returnString = "Inconsistent attributes"; break;
                    case 9: returnString = "Access unsupported"; break;
                    case 10: returnString = "Object non-existent"; break;
                    case 11: returnString = "Object value invalid"; break;
                    case 122: returnString = "Success"; break;
                    default: returnString = "Unknown error"; break;
                }

            }
            catch { }
            return returnString;
        }
        /// <summary>
        /// Asks the driver to read the leaf through its native pointer. Returns -1 for a null leaf,
        /// -1008 for no library or a missing export, and -2 on an exception.
        /// </summary>
        public int ReadTagValue(LEAF leaf)
        {
            try
            {
                if (leaf == null)
                    return -1;
                if (PDS_DllPntr == IntPtr.Zero)
                    return -1008;

                // Get The ReadOperation Function 
                IntPtr realTimeDataProcAddr = IntPtr.Zero;
                realTimeDataProcAddr = GetProcAddress(PDS_DllPntr, "_ReadOperation@4");
                if (realTimeDataProcAddr == IntPtr.Zero)
                    return -1008;

                DelReadTagValue readDlgt =
                   (DelReadTagValue)Marshal.GetDelegateForFunctionPointer(realTimeDataProcAddr,typeof(DelReadTagValue));

                // The driver's result is returned unchanged.
                return readDlgt(leaf._DllPntr);


            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                _GlobalVars._ApplicationLog.AddNewLog("ReadTagValue", ex);
                return -2;
            }
        }
        /// <summary>
        /// Picks the driver data type code from the leaf's IEC61850_Type and parses DefaultValue
        /// into the matching slot. Boolean text "0" or "false" in any case gives false and any
        /// other text gives true, so both "1" and "on" write true. Integer and UInt go through
        /// int.Parse and Float through float.Parse with the current culture. Long stays text, and
        /// other types are sent as a string. A parse failure throws to the caller.
        /// </summary>
        private void GetTypeAndValueToWrite(LEAF ValueItem, ref int iDataType, ref bool bDigitalVal, ref int
            sAnalogVal, ref float fFloatVal, ref string strStrValue, ref string strStrLongValue)
        {
            switch (_GlobalVars.GetDataType(ValueItem.IEC61850_Type))
            {
                case DA.DataTypes.Boolean:
                    iDataType = DIGITAL;
                    if (ValueItem.DefaultValue.Equals("0") || ValueItem.DefaultValue.ToLower().Equals("false"))
                        bDigitalVal = false;
                    else
                        bDigitalVal = true;
                    break;
                case DA.DataTypes.Integer:
                case DA.DataTypes.UInt:
                    iDataType = ANALOG;
                    sAnalogVal = int.Parse(ValueItem.DefaultValue);
                    break;
                case DA.DataTypes.Long://int64
                    iDataType = LONG;
                    strStrLongValue = ValueItem.DefaultValue;
                    break;
                case DA.DataTypes.Float:
                    iDataType = FLOAT;
                    fFloatVal = float.Parse(ValueItem.DefaultValue);
                    break;
                default:
                    iDataType = STRING;
                    strStrValue = ValueItem.DefaultValue;
                    break;
            }
        }
        #endregion Public methods

        #region Delegated functions for callbacks

        /// <summary>
        /// Managed event signatures: value, quality and time leaves for a runtime update, the
        /// report block info for a header, and server name and index for connection changes.
        /// </summary>
        public delegate void delRuntimeValueUpdated(LEAF ValueItem, LEAF QualityItem, LEAF TimeStampItem);
        public delegate void delUpdateReportHeader(RCB_INFO rcbInf);
        public delegate void delConnectionValueUpdated(string srvrName,int srvrIndex);
        public delegate void delDisconnectionValueUpdated(string srvrName,int srvrIndex); 


        #endregion Delegated functions for callbacks

        #region Driver Callback function definitions
        // Signature must be cdecl to match with DLL callback convention
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForConnectionStatus(string ServerName, int ServerIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForDisconnectionStatus(string ServerName, int ServerIndex);
        /// <summary>
        /// Delivered when a report ends, with the ID of its report control block.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForReportEnd(int rptCntrlBlckID);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForReportHeader(ref REPORT_HEADER rptHeaderStruct, int reportIdentifier, int rptCntrlBlckID);
        /// <summary>
        /// Each runtime value arrives with all typed slots filled in, and DataType chooses which
        /// slot GetItemValue reads. The three address arguments are turned into LEAF objects by
        /// Converter&lt;LEAF&gt;. UpdatedValueType 1 says quality and time are present, and
        /// reportIdentifier -1 marks a polled value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForRuntimeValues(ref IntPtr ObjValAddress, int DataType, bool DigitalVal, short AnalogVal, float FloatVal, string StrValue, string StrLongValue, ref IntPtr ObjQualAddress, string QualVal, ref IntPtr ObjTimeAddress, string TimeStampVal, int UpdatedValueType, int reportIdentifier);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DelCallBackForWriteValues(ref IntPtr ObjValAddress, IntPtr DataType, IntPtr DigitalVal, IntPtr AnalogVal, IntPtr FloatVal, IntPtr StrValue, IntPtr StrLongValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DelControlOperation(IntPtr ptr, IntPtr wrtCausePtr, IntPtr cmdCausePtr, int timeOut);
        /// <summary>
        /// Registration and driver-control exports use StdCall, while callbacks use Cdecl. Each
        /// attribute has to match the convention of the function at the other end, or the stack is
        /// left unbalanced after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelGetCallBacks(DelCallBackForRuntimeValues ReadCallBckPtr, DelCallBackForReportHeader RptCallBack, DelCallBackForReportEnd RptCallBackEndIndication, DelCallBackForWriteValues WriteCallBckPtr, string LocalPath, DelCallBackForConnectionStatus ConnectionStatus, DelCallBackForDisconnectionStatus DisconnectionStatus);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelInitializeClientDriver(int argc, string srgs);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelMapAppDll([MarshalAs(UnmanagedType.Struct)] ref APP_STRUCT AppStruct);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelMapReportBlocks(string sRptControlBlockReference, int rptType, int srvrIndx, int domIndx, int rptControlBlockID);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DelReadTagValue(IntPtr ptr);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelStartClientDriver();
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelStartOPCServer(int startwithOPC);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DelStopRuntime();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DelWriteOperation(int Mode, IntPtr ptr, int DataType, int DigitalVal, int AnalogVal, float FloatVal, string StrValue, string StrLongValue, IntPtr addCause);
        /// <summary>
        /// Runs on the driver's thread: it parses the time stamp, builds the value, quality and
        /// time leaves from the native addresses, and copies the values into parent report items.
        /// Polled values are queued for updateThread, while reported ones raise RuntimeValUpdated
        /// directly. Returns 4 while paused, and -1006 when a reported value has no leaf but a
        /// subscriber exists.
        /// </summary>
        public int CallBackFuncForRuntimeValues(ref IntPtr ObjValAddress, int DataType,
                                               bool DigitalVal, short AnalogVal, float FloatVal, string StrValue, string StrLongValue,
                                               ref IntPtr ObjQualAddress, string QualVal, ref IntPtr ObjTimeAddress,
                                               string TimeStampVal, int UpdatedValueType, int reportIdentifier)
        {
                // Set for the whole callback, so CallBackFuncForRptHeader does not replace the
                // header, buffer time or reason flags while a value is being stamped with them.
                _DataInUse = true;

                if (bStopSendingRpt)
                    return 4;
                #region Value Calculation Methodology
                LEAF _ValueItem = null;
                LEAF _QualItem = null;
                LEAF _TimeItem = null;
                DateTime _TimeStamp;
                DateTime _ArrivalTime;

                _TimeStamp = DateTime.Now;
                _ArrivalTime = DateTime.Now;
                try
                {
                    // The driver's time is parsed as dd-MM-yy HH:mm:ss.fff; null, or text in
                    // another form, falls back to the current local time.
                    if (TimeStampVal != null)
                        _TimeStamp = DateTime.ParseExact(TimeStampVal.ToString(), "dd-MM-yy HH:mm:ss.fff", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
                catch
                {
                    _TimeStamp = DateTime.Now;
                }
                // Formatting as yyyy/MM/dd HH:mm:ss.fff and parsing back drops precision below a
                // millisecond; ToUniversalTime then treats the parsed value as local time.
                _TimeStamp = Convert.ToDateTime(_TimeStamp.ToString("yyyy/MM/dd HH:mm:ss.fff")).ToUniversalTime();

                if (ObjValAddress != IntPtr.Zero)
                {                    
                    _ValueItem = GetItemValue(ref ObjValAddress, DataType, DigitalVal, AnalogVal, FloatVal, StrValue, StrLongValue);

                    // Reported values get the buffer time and the integrity and data-change flags
                    // from the last header callback, but only when the leaf has parent report
                    // items.
                    if (reportIdentifier > -1)
                    {
                        if (_ValueItem != null && _ValueItem._parentDAForRptItem != null)
                        {
                            // Every data attribute listed in _parentDAForRptItem receives the same
                            // DefaultValue as the value leaf.
                            _ValueItem._parentDAForRptItem.ForEach(x => x.DefaultValue = _ValueItem.DefaultValue);

                            _ValueItem._TimeStamp = _TimeStamp;
                            _ValueItem._ArrivalTime = _ArrivalTime;
                            _ValueItem._BufferTime = _TempBufferTime;
                            _ValueItem._integrityData = _IntegrityCheck;
                            _ValueItem._datachangeCheck = _DataChangeCheck;
                        }
                    }
                }

                // UpdatedValueType 1 means quality and time addresses come with the value; for
                // other types those leaves stay null.
                if (UpdatedValueType == 1)
                {
                    if (ObjQualAddress != IntPtr.Zero)
                    {
                        string qualVal = QualVal;
                        _QualItem = GetItemValue(ref ObjQualAddress, qualVal);
                        if (reportIdentifier > -1)
                        {
                            if (_QualItem != null && _QualItem._parentDAForRptItem != null)
                            {
                                _QualItem._parentDAForRptItem.ForEach(x => x.DefaultValue = qualVal);
                            }
                        }
                    }

                    if (ObjTimeAddress != IntPtr.Zero)
                    {
                        _TimeItem = GetItemValue(ref ObjTimeAddress, TimeStampVal);
                        if (reportIdentifier > -1)
                        {
                            if (_TimeItem != null && _TimeItem._parentDAForRptItem != null)
                            {
                                _TimeItem._parentDAForRptItem.ForEach(x => x.DefaultValue = _TimeItem.DefaultValue);
                            }
                        }
                    }
                }

                if (reportIdentifier == -1)
                {
                    // A polled value has no report header: its time stamp stands for the buffer
                    // time, so that each value keeps its own time (COMTRADE, trend).
                    if (_ValueItem != null) { _ValueItem._TimeStamp = _ValueItem._BufferTime = _TimeStamp; _ValueItem._ArrivalTime = _ArrivalTime; }
                    // The record goes to ValueChanges for updateThread rather than to handlers on
                    // the driver's thread.
                    RunTimeReportData rptData = new RunTimeReportData(_ValueItem, _QualItem, _TimeItem, reportIdentifier);
                    try
                    {
                        lock (ValueChangesLock)
                            ValueChanges.Enqueue(rptData);
                    }
                    catch { }
                }
                else
                {
                    if (RuntimeValUpdated != null)
                    {
                        if (_ValueItem == null)
                            return -1006;
                        // Handlers are called only for leaves on a display (an index above -1), in
                        // a trend, widget, COMTRADE or UML setup, or feeding parent report items;
                        // other values go no further.
                        if (_ValueItem._IEDDetailsWindWatchDispIndex > -1 || _ValueItem._IEDDetailsWindDispIndex > -1 || _ValueItem._RuntimeLiveDataDispIndex > -1 ||
                            _ValueItem._RuntimeLiveDataWatchDispIndex > -1 || _ValueItem._bConfiguredTrend || _ValueItem._bConfiguredWidget || _ValueItem._bConfigureComtrade ||
                            _ValueItem._bConfiguredUML || _ValueItem._parentDAForRptItem != null)
                           
                        {
                            RuntimeValUpdated(_ValueItem, _QualItem, _TimeItem);
                        }
                    }
                    if (!bExitingApplication && EnablePollingLog && reportIdentifier == -1)
                    {
                        // Add Value Item to log file
                        thLogItem = new ThreadStart(() => LogRimeItems(_ValueItem, _QualItem, _TimeItem));
                        new Thread(thLogItem).Start();
                    }
                    // COMTRADE logging starts a new thread for each such value, and that thread
                    // asks GlobalVariables to log.
                    if (EnableComTrade && _ValueItem != null && _ValueItem._EnableComTradeLog)
                    {
                        // Add Value Item to log file
                        new Thread(new ThreadStart(LogComTradeVals)).Start();
                    }
                }
            _DataInUse = false;
            #endregion Value Calculation Methodology
            return 0;
        }
        /// <summary>
        /// Body of updateThread: it checks ValueChanges every 200 ms while the queue is empty, and
        /// otherwise takes one record at a time. Each record passes the same display filter as the
        /// direct path before RuntimeValUpdated is raised. The loop never returns; StopRunTime and
        /// AbortRuntineThread end it by Abort.
        /// </summary>
        private void ReportValueReceived()
        {
            while (true)
            {
                if (ValueChanges.Count > 0)
                {
                    try
                    {
                        // The native callback thread enqueues into this Queue concurrently, so
                        // both sides take the same lock.
                        RunTimeReportData objectValue;
                        lock (ValueChangesLock)
                            objectValue = ValueChanges.Dequeue();
                        // A null record is skipped without the pause further down.
                        if (objectValue == null)
                            continue;
                        if (RuntimeValUpdated != null)
                        {
                            if (objectValue.objValueLeaf != null)
                            {
                                if (objectValue.objValueLeaf._IEDDetailsWindWatchDispIndex > -1 ||
                                    objectValue.objValueLeaf._IEDDetailsWindDispIndex > -1 ||
                                    objectValue.objValueLeaf._RuntimeLiveDataDispIndex > -1 ||
                                    objectValue.objValueLeaf._RuntimeLiveDataWatchDispIndex > -1 ||
                                    objectValue.objValueLeaf._bConfiguredTrend  || objectValue.objValueLeaf._bConfiguredWidget ||
                                    objectValue.objValueLeaf._bConfigureComtrade || objectValue.objValueLeaf._bConfiguredUML ||
                                    objectValue.objValueLeaf._parentDAForRptItem != null)
                                {
                                    RuntimeValUpdated(objectValue.objValueLeaf, objectValue.objQualityLeaf, objectValue.objTimeLeaf);
                                }
                            }
                        }
                        // Polling log entries are written on a new thread per record, and only
                        // while the application isn't exiting.
                        if (!bExitingApplication && EnablePollingLog && objectValue.objReportIdentifier == -1)
                        {
                            // Add Value Item to log file
                            thLogItem = new ThreadStart(() => LogRimeItems(objectValue.objValueLeaf, objectValue.objQualityLeaf, objectValue.objTimeLeaf));
                            new Thread(thLogItem).Start();
                        }
                        if (EnableComTrade && objectValue.objValueLeaf._EnableComTradeLog)
                        {
                            // Add Value Item to log file
                            new Thread(new ThreadStart(LogComTradeVals)).Start();
                        }

                        // Pauses 50 ms whenever the remaining count is a multiple of 100: with 200
                        // or 100 records left, and also once the queue is empty, since 0 % 100 is
                        // 0.
                        if (ValueChanges.Count % 100 == 0)
                            Thread.Sleep(50);


                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }
                else
                    Thread.Sleep(200);
            }
        }
        /// <summary>
        /// Registered with the driver, but it ignores its arguments and returns 0.
        /// </summary>
        public int CallBackFuncForWriteValues(ref IntPtr ObjValAddress, IntPtr DataType,
                                              IntPtr DigitalVal, IntPtr AnalogVal, IntPtr FloatVal, IntPtr StrValue, IntPtr StrLongValue)
        {

            return 0;
        }
        /// <summary>
        /// Skipped while a value callback is running or when the ID is unknown. Otherwise it
        /// replaces the block's Header. When a handler is subscribed, it raises
        /// onReportHeaderUpdated and then sets the buffer time and reason flags for the values that
        /// follow.
        /// </summary>
        public int CallBackFuncForRptHeader(ref REPORT_HEADER rptHeaderStruct, int reportIdentifier, int rptCntrlBlckID)
        {
            try
            {
                if (_GlobalVars._ReportBlockCollection.ContainsKey(rptCntrlBlckID) && !_DataInUse)
                {
                    _GlobalVars._ReportBlockCollection[rptCntrlBlckID].RCBInfo.Header = new ReportHeader(rptHeaderStruct);

                    if (onReportHeaderUpdated != null)
                    {
                        onReportHeaderUpdated(_GlobalVars._ReportBlockCollection[rptCntrlBlckID].RCBInfo);
                        
                        // The entry time counts days and milliseconds from the base date here: day
                        // 2 with ms 1500 gives that base plus two days and 1.5 seconds.
                        _TempBufferTime = new DateTime(1984, 1, 1);
                        _TempBufferTime = _TempBufferTime.AddDays(rptHeaderStruct.TimeOfEntry.day);
                        _TempBufferTime = _TempBufferTime.AddMilliseconds(rptHeaderStruct.TimeOfEntry.ms);
                        
                        // Reason is matched by substring in upper case, so one header can set both
                        // flags when its reason contains both INTEGRITY and DCHG.
                        if (rptHeaderStruct.Reason.ToUpper().Contains("INTEGRITY"))
                            _IntegrityCheck = true;
                        else
                            _IntegrityCheck = false;

                        if (rptHeaderStruct.Reason.ToUpper().Contains("DCHG"))
                            _DataChangeCheck = true;
                        else
                            _DataChangeCheck = false;

                    }

                }
                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Queues a clone of the block's info for the report log when runtime logging is on; a
        /// report that ends while the logger is busy is not logged. The clone keeps the logged copy
        /// apart from the Header that the next report replaces.
        /// </summary>
        public int CallBackFuncForRptEndIndication(int rptCntrlBlckID)
        {
            try
            {
                if (EnableRunTimeLog && !_GlobalVars._ReportLoggedItems.IsBusy && _GlobalVars._ReportBlockCollection.ContainsKey(rptCntrlBlckID))
                {
                    _GlobalVars._ReportLoggedItems.AddItem((RCB_INFO)_GlobalVars._ReportBlockCollection[rptCntrlBlckID].RCBInfo.Clone());
                }

                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Returns 0 after ConnValUpdated runs, and -1 if the handler threw or none is subscribed.
        /// </summary>
        public int CallBackFuncForConnectionStatus(string strServerName, int srvrIndex)
        {
            try
            {
                ConnValUpdated(strServerName, srvrIndex);
                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Same as the connection callback, for DisconnValUpdated.
        /// </summary>
        public int CallBackFuncForDisconnectionStatus(string strServerName, int srvrIndex)
        {
            try
            {
                DisconnValUpdated(strServerName, srvrIndex);
                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        #endregion Driver Callback function definitions

        #region Private methods
        /// <summary>
        /// Adds a clone of the value leaf with the quality and time text (empty when those leaves
        /// are missing), stamped with the current time. Nothing is added when the collector is busy
        /// or there is no value leaf. The clone keeps the logged entry fixed while the same leaf
        /// keeps updating.
        /// </summary>
        private void LogRimeItems(LEAF _ValueItem, LEAF _QualItem, LEAF _TimeItem)
        {
            if (_ValueItem != null)
            {
                if (!_GlobalVars._RuntimeLoggedItems.IsBusy)
                    _GlobalVars._RuntimeLoggedItems.AddItem(new RuntimeLogItem((LEAF)_ValueItem.Clone(), _QualItem != null ? _QualItem.DefaultValue : "",
                        _TimeItem != null ? _TimeItem.DefaultValue : "", DateTime.Now));
            }
        }
        private void LogComTradeVals()
        {
            _GlobalVars.LogComTradeVals();
        }

        /// <summary>
        /// Converts a native address to its LEAF and sets DefaultValue to the given text; returns
        /// null when the conversion gives nothing.
        /// </summary>
        private LEAF GetItemValue(ref IntPtr ObjAddress, string strValue)
        {
            Converter<LEAF> lF = new Converter<LEAF>();
            LEAF _ValueItem = lF.ConvertFromIntPtr(ObjAddress);

            if (_ValueItem == null)
                return null;
            _ValueItem.DefaultValue = strValue;
            return _ValueItem;
        }

        /// <summary>
        /// Converts only, leaving DefaultValue as it was.
        /// </summary>
        private LEAF GetItemValue(ref IntPtr ObjAddress)
        {
            Converter<LEAF> lF = new Converter<LEAF>();
            LEAF _ValueItem = lF.ConvertFromIntPtr(ObjAddress);

            if (_ValueItem == null)
                return null;

            return _ValueItem;
        }
        /// <summary>
        /// Stores the slot chosen by DataType as text in DefaultValue: DIGITAL gives "True" or
        /// "False", ANALOG the short, and FLOAT uses current culture formatting. A DataType with no
        /// case, such as 7, leaves DefaultValue unchanged.
        /// </summary>
        private LEAF GetItemValue(ref IntPtr ObjAddress, int DataType,
                                               bool DigitalVal, short AnalogVal, float FloatVal, string StrValue, string StrLongValue)
        {
            Converter<LEAF> lF = new Converter<LEAF>();
            LEAF _ValueItem = lF.ConvertFromIntPtr(ObjAddress);

            if (_ValueItem == null)
                return null;
            //store value in DefaultValue
            switch (DataType)
            {
                case DIGITAL:
                    _ValueItem.DefaultValue = DigitalVal.ToString(); break;
                case ANALOG:
                    _ValueItem.DefaultValue = AnalogVal.ToString(); break;
                case LONG:
                    _ValueItem.DefaultValue = StrLongValue.ToString(); break;
                case FLOAT:
                    _ValueItem.DefaultValue = FloatVal.ToString(); break;
                case STRING:
                    _ValueItem.DefaultValue = StrValue; break;
                case OTHER:
                    {
                        if (AnalogVal != 0)
                            _ValueItem.DefaultValue=AnalogVal.ToString();
                        else
                            _ValueItem.DefaultValue=StrLongValue;
                    } break;
            }
            if (DataType == CODEDENUM)
            {
                _ValueItem.DefaultValue = AnalogVal.ToString();
            }
            return _ValueItem;
        }
		
		/// <summary>
		/// Reports bIsRunTimeRunning, which StopRunTime clears.
		/// </summary>
		public bool IsRunTimeRunning
        {
            get { return bIsRunTimeRunning; }
        }

        /// <summary>
        /// Pause and resume only toggle bStopSendingRpt: the driver keeps running, and value
        /// callbacks return early while paused.
        /// </summary>
        public void PauseRunTime()
        {
            bStopSendingRpt = true;
        }

        public void ResumeRunTime()
        {
            bStopSendingRpt = false;
        }

        /// <summary>
        /// Alternative value callback that hands its work to a new thread per call and returns 0 at
        /// once. The addresses are copied into ints first, because a lambda cannot capture ref
        /// parameters; ToInt32 keeps them as 32-bit values.
        /// </summary>
        public int CallBackFuncForRuntimeValues_ForThread(ref IntPtr ObjValAddress, int DataType, 
                                               bool DigitalVal, short AnalogVal, float FloatVal, string StrValue, string StrLongValue,
                                               ref IntPtr ObjQualAddress, short QualVal, ref IntPtr ObjTimeAddress, 
                                               string TimeStampVal, int UpdatedValueType, int reportIdentifier)
        {
            try
            {
                int ptrVal = 0;
                int ptrQual = 0;
                int ptrTime = 0;

                if (ObjValAddress != IntPtr.Zero)
                    ptrVal = ObjValAddress.ToInt32();

                if (UpdatedValueType == 1)
                {
                    if (ObjQualAddress != IntPtr.Zero)
                        ptrQual = ObjQualAddress.ToInt32();

                    if (ObjTimeAddress != IntPtr.Zero)
                        ptrTime = ObjTimeAddress.ToInt32();

                }

                tdSrtRecRuntimeValues = new ThreadStart(() =>
            RecieveRuntimeValues(ptrVal, DataType, DigitalVal, AnalogVal, FloatVal, StrValue, StrLongValue, ptrQual, QualVal, ptrTime, TimeStampVal, UpdatedValueType, reportIdentifier));

                new Thread(tdSrtRecRuntimeValues).Start();

                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Thread body for the alternative callback. It rebuilds IntPtrs from the ints and builds
        /// the leaves as the main callback does, but without time stamps or report header data.
        /// RuntimeValUpdated is raised for both polled and reported values.
        /// </summary>
        private void RecieveRuntimeValues(int ObjValAddress, int DataType,
                                               bool DigitalVal, short AnalogVal, float FloatVal, string StrValue, string StrLongValue,
                                               int ObjQualAddress, short QualVal, int ObjTimeAddress, string TimeStampVal, int UpdatedValueType, int reportIdentifier)
        {
            if (bStopSendingRpt)
                return;
            #region Value Calculation Methodology

            LEAF _ValueItem = null;
            LEAF _QualItem = null;
            LEAF _TimeItem = null;

            if (ObjValAddress != 0)
            {
                IntPtr _Val = new IntPtr(ObjValAddress);
                _ValueItem = GetItemValue(ref _Val, DataType, DigitalVal, AnalogVal, FloatVal, StrValue, StrLongValue);
                if (reportIdentifier > -1)
                {
                    if (_ValueItem != null && _ValueItem._parentDAForRptItem != null)
                        _ValueItem._parentDAForRptItem.ForEach(x => x.DefaultValue = _ValueItem.DefaultValue);

                }
            }

            if (UpdatedValueType == 1)
            {
                if (ObjQualAddress != 0)
                {
                    IntPtr _Qual = new IntPtr(ObjQualAddress);
                    // Quality arrives as a short and is stored as 13 binary digits: 5 becomes
                    // 0000000000101.
                    string qualVal = Convert.ToString(QualVal, 2).PadLeft(13, '0');
                    _QualItem = GetItemValue(ref _Qual, qualVal);

                    if (reportIdentifier > -1)
                    {
                        if (_QualItem != null && _QualItem._parentDAForRptItem != null)
                            _QualItem._parentDAForRptItem.ForEach(x => x.DefaultValue = qualVal);
                    }
                }

                if (ObjTimeAddress != 0)
                {
                    IntPtr _Time = new IntPtr(ObjTimeAddress);
                    _TimeItem = GetItemValue(ref _Time, TimeStampVal);

                    if (reportIdentifier > -1)
                    {
                        if (_TimeItem != null && _TimeItem._parentDAForRptItem != null)
                            _TimeItem._parentDAForRptItem.ForEach(x => x.DefaultValue = _TimeItem.DefaultValue);
                    }
                }
            }

            if (RuntimeValUpdated != null)
            {
                if (_ValueItem == null)
                    return;
                if (_ValueItem._IEDDetailsWindWatchDispIndex > -1 || _ValueItem._IEDDetailsWindDispIndex > -1 || _ValueItem._RuntimeLiveDataDispIndex > -1 ||
                    _ValueItem._RuntimeLiveDataWatchDispIndex > -1 || _ValueItem._bConfiguredTrend || _ValueItem._bConfiguredWidget || _ValueItem._bConfigureComtrade ||
                    _ValueItem._bConfiguredUML || _ValueItem._parentDAForRptItem != null)
                {
                    RuntimeValUpdated(_ValueItem, _QualItem, _TimeItem);
                }
            }

            // Logging on this path depends on EnableRunTimeLog, not EnablePollingLog.
            if (!bExitingApplication && EnableRunTimeLog)
            {
                thLogItem = new ThreadStart(() => LogRimeItems(_ValueItem, _QualItem, _TimeItem));
                new Thread(thLogItem).Start();
            }
            if (EnableComTrade && _ValueItem._EnableComTradeLog)
            {
                // Add Value Item to log file
                new Thread(new ThreadStart(LogComTradeVals)).Start();
            }

            #endregion Value Calculation Methodology
        }
        #endregion private methods


        #region member variables
        private GlobalVariables _GlobalVars;
        /// <summary>
        /// Polled value records waiting for updateThread; enqueue and dequeue both take
        /// ValueChangesLock.
        /// </summary>
        Queue<RunTimeReportData> ValueChanges = new Queue<RunTimeReportData>();
        private readonly object ValueChangesLock = new object();
        //// Creating CallBack tables
        private DelCallBackForRuntimeValues m_DelRuntimeVals;
        /// <summary>
        /// The delegate fields hold the exact instances whose pointers the driver received, so
        /// those instances stay reachable for as long as the fields keep them.
        /// </summary>
        private DelCallBackForWriteValues m_DelCallBackWrtVals;
        private DelCallBackForReportHeader m_DelCallBackRptHeader;
        private DelCallBackForReportEnd m_DelCallBackRptEndIndication;
        private DelCallBackForConnectionStatus m_DelCallBackForConnStatus;
        private DelCallBackForDisconnectionStatus m_DelCallBackForDisconnStatus;

        //delegate Create Callback functions
        private GCHandle m_GCHanldeRptValDel;
        /// <summary>
        /// GCHandles that root the callback delegates; StopRunTime frees m_GCHanldeRptValDel.
        /// </summary>
        private GCHandle m_GCHanldeWriteValDel;
        private GCHandle m_GCHanldeRptHeaderDel;
        private GCHandle m_GCHanldeRptEndIndicationDel;
        private GCHandle m_GCHanldeConnStatusDel;
        private GCHandle m_GCHanldeDisconnStatusDel;
        

        /// <summary>
        /// Module handle of the driver library; zero means not loaded, and most methods check it
        /// before resolving an export.
        /// </summary>
        private IntPtr PDS_DllPntr = IntPtr.Zero;        
        /// <summary>
        /// thrdStartRunTime runs the driver start export, thrdStartOPCServer the OPC export, and
        /// updateThread the queue loop.
        /// </summary>
        private Thread thrdStartRunTime=null;
        private Thread thrdStartOPCServer = null;
        private Thread updateThread = null;

        /// <summary>
        /// InitializeDriver checks this to refuse a second init without Reload.
        /// </summary>
        public bool bInitialized = false;
        /// <summary>
        /// EnableRunTimeLog gates report end logging and the logging in RecieveRuntimeValues.
        /// EnablePollingLog gates polled value logging, and EnableComTrade gates COMTRADE logging
        /// for leaves that enable it.
        /// </summary>
        public bool EnableRunTimeLog = false;
        public bool EnableComTrade = false;
        public bool EnablePollingLog = false;
        private bool bExitingApplication = false;
        /// <summary>
        /// Buffer time stamped onto reported values; it holds the construction time until the first
        /// report header arrives.
        /// </summary>
        private DateTime _TempBufferTime = DateTime.Now;

        private bool bIsRunTimeRunning = false;
        /// <summary>
        /// True while paused or stopping; value callbacks return early when it is set.
        /// </summary>
        private bool bStopSendingRpt = false;

        private ThreadStart tdSrtRecRuntimeValues;
        /// <summary>
        /// thLogItem is overwritten each time a log thread starts; a thread already started keeps
        /// its own delegate.
        /// </summary>
        private ThreadStart thLogItem;

        #endregion member variables
}
}
