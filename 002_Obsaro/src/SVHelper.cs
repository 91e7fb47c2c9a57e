#region Using Directives
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.IO;
using System.Linq;
using ObsaroTestInterfaceCommonLibrary;
using System.Text;
using System.Diagnostics;
#endregion

namespace Obsaro
{
    /// <summary>
    /// One instance holds the library handle, the resolved export delegates and the session state:
    /// file names, trigger flags, the reader thread and the callback delegates. Most wrapper
    /// methods look up their export again on every call rather than caching it. With no library
    /// loaded, each method returns its failure value or does nothing.
    /// </summary>
    [Serializable]
    public class SVHelper : IDisposable
    {
        #region DelegateDeclarations

        // SV File Delegate Declarations
        public delegate void fPointer(string statusValue);
        /// <summary>
        /// Carries the text raised through OnNewStatus: buffer and trigger notices, "Reset",
        /// percentage lines from parseStatusData and the COMTRADE messages from statusDisplay and
        /// GenerateCFGFile.
        /// </summary>
        public delegate void StatusEventHandler(string strStatus);
        /// <summary>
        /// q_index is the stream index the library passes to AddToSampledValueList, forwarded
        /// unchanged to subscribers.
        /// </summary>
        public delegate void DiscoverNewDatasetEventHandler(SVDataSet svDataSet, int indexVal);
        public delegate void delRealTimeSVUpdated(int q_index, int SmpCnt, int SmpRate, Byte[] mArray, int sec, int fraction);

        /// <summary>
        /// The registration exports here are declared stdcall, while the callbacks passed to them
        /// are declared cdecl below. Each attribute must match how the native function was built,
        /// or the stack is left unbalanced after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delStatusFeedbackCallBack(delCallBackForStatusFeedback ReadSVCallBack);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterSVCallBack(delCallBackForRegisterSV RegCallBack);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterStatusCallBack(delCallBackForStatus RegCallBack);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadSVFileCallBack(delCallBackForReadSVFile ReadSVCallBack);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadSVDataCallBack(delCallBackForReadSVData ReadSVCallBack);

        /// <summary>
        /// Receives the status words the library sends after InitializePCAPloading;
        /// readStatusFeedback acts only on "SV_PLOT_STOP".
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delCallBackForStatusFeedback(string statusFeedback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool delForSVRead(SV_DATA_ARRAY[] svArray);

        // Sampled Value Scanning Delegate Declarations
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartSV();
        /// <summary>
        /// network_card_name is an ANSI string pointer. error_message is a caller-owned buffer of
        /// error_message_size bytes that the library fills with text when it fails. Callers
        /// allocate 257 bytes and pass 256, leaving room for the terminating zero.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSVScanning(IntPtr network_card_name, IntPtr error_message, uint error_message_size, bool subscribeOutMACAddress);
        /// <summary>
        /// subscribeOutMACAddress carries m_GlobalVars._MACRangeEnabled; LoadSVCallBack passes the
        /// loopback address and an empty third string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForLoadSV(string networkid, string ipaddress, string nullValue, bool subscribeOutMACAddress);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForHardStopSVReading();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForFreeReqSVList();
        /// <summary>
        /// savingSVpackets passes file_size as 0 and reads error_message back as an ANSI string
        /// after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSavingSVpackets(string file_name, string file_path, uint file_size, IntPtr error_message, uint error_message_size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopScanning();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSV();
        /// <summary>
        /// filePath names the PCAP to plot. Any error text lands in the error_message buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartPlotFromPCAP(string filePath, IntPtr error_message, uint error_message_size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopPlotFromPCAP();

        /// <summary>
        /// Each IntPtr array holds one ANSI string per stream, in the same stream order.
        /// streamCount is the only length the library receives, so every array must have at least
        /// that many entries. typeLst carries the per-stream delay text built in startSniffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartSniffer(IntPtr[] svLst, IntPtr[] cnlLst, IntPtr[] macLst, IntPtr[] smplRateLst,
            string[] typeLst, int streamCount, int delay, IntPtr errMsg, int errLength,int buffLimit);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopSniffer();

        /// <summary>
        /// ptrJitterInfo is a caller buffer of JitterInfo_Size bytes for the library to fill.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnJitterinfo(IntPtr ptrJitterInfo, uint JitterInfo_Size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnSinEquation(IntPtr[] xPtrLst, IntPtr[] yPtrLst, int ptrCount, IntPtr returnPtr, uint eqnSize);
        /// <summary>
        /// ptrCFGinfo receives up to CFGinfo_size bytes of text. getCFGInfo passes 1024 over a
        /// 1025-byte allocation and a separate 256-byte error buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnCFGinfo(IntPtr ptrCFGinfo, uint CFGinfo_size, IntPtr error_message, uint error_message_size);
        /// <summary>
        /// getSamplePerSecondInfo passes a 1024-byte size over a 1025-byte allocation and reads the
        /// result as ANSI text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnSamplePerSecond(IntPtr ptrSVinfo, uint SVinfo_size);

        /// <summary>
        /// strPCapPath is the capture to convert; file_name and file_path name the COMTRADE output.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartComtrade(string strPCapPath, string file_name, string file_path, IntPtr error_message, uint error_message_size);

        /// <summary>
        /// scaleFactor and offSetFactor hold one ANSI number string per stream, streamCount long;
        /// startSniffer passes testDuration after rounding it to an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForScaleFactor(IntPtr[] scaleFactor, IntPtr[] offSetFactor, int streamCount, int timeDuration, int testDuration);
        /// <summary>
        /// startSniffer passes 1 with a null delay array, or 0 with one delay per entry of its
        /// delayLst.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForAlignCOMTRADE(int isAlignCOMTRADE, int[] delayLst);
        /// <summary>
        /// chnlSelect, chnlValue and chnlCdtn carry 24 entries per SV stream, laid out stream after
        /// stream. numSVstream tells the library how many 24-entry groups to read; 0 with zero
        /// times clears the SV trigger.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSetSvTrigger(int preTriggerTime, int postTriggerTime, int[] chnlSelect, double[] chnlValue, int[] chnlCdtn, int numSVstream);
        /// <summary>
        /// Each pointer and int array holds one entry per GOOSE condition, and
        /// number_of_goose_trigger gives how many entries the library reads.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
         public delegate void delCallBackForSetGOOSETrigger(int preTriggerTime, int postTriggerTime,IntPtr[] gcRef,
         IntPtr[] dataSetRef ,IntPtr[]  rem_mac,int[]  position_two,int[]  triggerCondition,int[]  variableType, IntPtr[]  val, int number_of_goose_trigger);

        //GOOSE delegates
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartGoose(IntPtr network_card_name, IntPtr error_message, uint error_message_size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopGoose();

        /// <summary>
        /// One PCAP stream summary as the library lays it out. Field order, the fixed string and
        /// array sizes and Pack = 4 must match the native struct byte for byte. getSVIDList steps
        /// through the native array by Marshal.SizeOf of this struct, so any size change shifts
        /// every entry after the first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
        public struct PCAPSV_Struct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public String svID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public String svDataset;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String dMAC;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String sMAC;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String svTime;
            public int NoOfChannels;
            public int smplRate;
            public int numASDU;
            /// <summary>
            /// ByValArray fields are copied as exactly SizeConst elements. When read from native
            /// memory they come back with that length; when written back they must hold that many
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] maxPtr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] minPtr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public String appId;
            public int vlanID;
            public int priority;
        }

        /// <summary>
        /// Filled by returnSVIDlistFromPcap with an entry count and the address of the first
        /// PCAPSV_Struct in a contiguous native array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
        private struct PCAP_SVID_List
        {
            public UInt32 iNoOfPcap_SVID;
            public IntPtr PCAP_SVID;
        }

        /// <summary>
        /// The struct is passed by reference so the library can write the count and array address
        /// into this caller's local copy.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delReturnSVIDlistFromPcap(string filePath,[MarshalAs(UnmanagedType.Struct)]  ref PCAP_SVID_List PCAP_SVID_list, IntPtr error_message, uint error_message_size);
        
        /// <summary>
        /// The callback delegates handed to native code are kept in fields so they stay reachable
        /// as long as this instance does. A delegate collected while the library still holds its
        /// function pointer would leave the library calling freed code.
        /// </summary>
        delCallBackForStatusFeedback m_DelStatusFeedback;
        IntPtr PntrGetCallBacksForStatusFeedback = IntPtr.Zero;
        delStatusFeedbackCallBack _StatusFeedbackCallBack;
        delReturnSVIDlistFromPcap _returnSVIDList;
        IntPtr PntrReturnSVIDList = IntPtr.Zero;

        delCallBackForReadSVFile m_DelReadSV;
        /// <summary>
        /// ReadSVCallBacks allocates this GCHandle on each call to hold the file-read delegate;
        /// m_GCHanldeRegSVDel is used the same way by RegSVCallBacks.
        /// </summary>
        GCHandle m_GCHanldeReadSVDel;
        delReadSVFileCallBack _ReadSVCallBack;
        IntPtr PntrGetCallBacksForReadSVFile = IntPtr.Zero;

        delCallBackForReadSVData m_DelReadSVData;
        IntPtr PntrGetCallBacksForReadSVData = IntPtr.Zero;
        delReadSVDataCallBack _ReadSVDataCallBack;

        delCallBackForRegisterSV m_DelRegSV;
        GCHandle m_GCHanldeRegSVDel;
        IntPtr PntrGetCallBacksFunctionCall = IntPtr.Zero;
        delRegisterSVCallBack _RegisterSVCallBack;

        delCallBackForStatus m_DelRegStatus;
        delRegisterStatusCallBack _RegisterStatusCallBack;
        IntPtr PntrGetCallBacksFunctionStatus = IntPtr.Zero;

        delCallBackForLoadSV _LoadSVCallBack;
        IntPtr PntrGetCallBacksLoadFunctionCall = IntPtr.Zero;

        #endregion DelegateDeclarations

        /// <summary>
        /// Length of the timeStamps and dataSeriesA arrays.
        /// </summary>
        private const int sampleSize = 240;
        /// <summary>
        /// Shared application state. It holds the SV item selection, the sample queues and the
        /// instance named m_SVScanInstnce, which the status paths update.
        /// </summary>
        public GlobalVariables m_GlobalVars;
        private Queue<string> m_DiscvMsgQueue;
        private delForSVRead DelSVRead;
        private IntPtr PntrGetSVData = IntPtr.Zero;
        /// <summary>
        /// bufferOver and trgrHit are set on m_GlobalVars.m_SVScanInstnce by statusDisplay and
        /// readStatusFeedback, and cleared there by startSniffer at the start of each session.
        /// </summary>
        public bool bufferOver;
        public bool trgrHit;
        /// <summary>
        /// Compared in GenerateCFGFile against preTrigger * 1000 to decide whether the trigger and
        /// start lines get the computed trigger time.
        /// </summary>
        public int triggerTime;
        /// <summary>
        /// Runs dataProcess. startSniffer replaces it for each session, and statusDisplay joins and
        /// aborts it when the capture reports "DAT:0".
        /// </summary>
        private Thread readThread;
        public StreamWriter SVSampleWriter1;
        private int _SampleCounter;
        private SVOrginObject svOrg;
        /// <summary>
        /// Loop flag for dataProcess. startSniffer sets it before starting the thread, and
        /// statusDisplay clears it on "DAT:0".
        /// </summary>
        private bool startDataProcess;
        private double xFactor;
        private StreamWriter SVSampleWriter;
        private frmSVTrend m_frmSVTrend;

        private SVDataSet _svDataSet;
        private delCallBackForReadSV _readSVCallBack;
        IntPtr PntrGetCallBacksReadSV = IntPtr.Zero;
        /// <summary>
        /// Static, so all instances share these two names. savingSVpackets sets both for
        /// readSVPckts, and GenerateCFGFile replaces filePath with its Documents folder.
        /// statusDisplay deletes a DAT file under whatever filePath holds at that moment.
        /// </summary>
        private static string fileName = string.Empty;
        private static string filePath = string.Empty;

        delCallBackForStartPlotFromPCAP _startPCAPSVCallBack;
        IntPtr PntrGetCallBackStartSV = IntPtr.Zero;

        delCallBackForStopPlotFromPCAP _stopPCAPSVCallBack;
        IntPtr PntrGetCallBackStopSV = IntPtr.Zero;

        delReturnCFGinfo _returnCFGinfo;
        IntPtr PntrReturnCFGinfo = IntPtr.Zero;

        delReturnSamplePerSecond _returnSVinfo;
        IntPtr PntrReturnSVinfo = IntPtr.Zero;

        /// <summary>
        /// Base name of the COMTRADE output. startSVComtrade sets it, startSniffer clears it, and
        /// statusDisplay uses it for the DAT deletion and the CFG name.
        /// </summary>
        string cfgFileName = string.Empty;
        /// <summary>
        /// Recorded when startSniffer starts a session, or taken from
        /// m_GlobalVars._ComTradeStartTime when GOOSE capture runs alongside, and passed to
        /// GenerateCFGFile.
        /// </summary>
        DateTime snifferStartTime = DateTime.Now;
        StreamWriter _Writer1;
        double timeVal1 = 0;
        double timeVal2 = 0;
        double timeVal3 = 0;
        List<string> lstSVID = new List<string>();
        System.Timers.Timer tmrSample = new System.Timers.Timer(1);
        /// <summary>
        /// Last sample-rate string given to startSniffer. GenerateCFGFile uses it as the CFG sample
        /// rate, or 4800 when it is empty.
        /// </summary>
        string plottingSmplRate = string.Empty;
        string strJitter = string.Empty;

        /// <summary>
        /// Static value returned by getSmplRate(); nothing in this class assigns it.
        /// </summary>
        static int mSmplRate = 0;
        List<string> scaleFactorList = new List<string>();
        List<string> offSetList = new List<string>();
        /// <summary>
        /// Static index sets shared across instances, queried by getQualityValue, getRefTimePresent
        /// and getSmplRatePresent, and emptied by listReset and clearAll.
        /// </summary>
        private static List<int> qualityValue = new List<int>();
        private static List<int> refTimePresent = new List<int>();
        private static List<int> smplRatePresent = new List<int>();
        /// <summary>
        /// Keys of the form "svID_MAC". In dataProcess, a key's position plus one becomes the
        /// stream index.
        /// </summary>
        List<string> svMACLst = new List<string>();
        List<string> svList=new List<string>();
        DateTime lDateTime = DateTime.Now;

        private List<string> demoSVIDLst = new List<string>();
        public bool drawStart = true;
        private DateTime nextDataTime = DateTime.Now;
        private DateTime[] timeStamps = new DateTime[sampleSize];
        private double[] dataSeriesA = new double[sampleSize];

        #region Imported Function Declarations

        /// <summary>
        /// Windows appends ".dll" when the given name has no extension, so the paths in LoadSVDll
        /// and LoadClientDll name the DLL without it.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hLibModule);

        /// <summary>
        /// CharSet.Ansi because GetProcAddress takes export names as narrow strings.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        #endregion Imported Function Declarations

        #region Events

        /// <summary>
        /// Handlers run on whatever thread the native callback or the reader thread uses, not on
        /// the UI thread.
        /// </summary>
        public event StatusEventHandler OnNewStatus;
        public event DiscoverNewDatasetEventHandler OnNewDatasetDiscovered;
        public event delRealTimeSVUpdated RealTimeSVUpdated;

        #endregion Events

        #region Public Methods
        /// <summary>
        /// Builds the trend form and a discovery queue with initial capacity 10001. An exception is
        /// logged and leaves the instance partly built, with later fields possibly null.
        /// </summary>
        public SVHelper(GlobalVariables GlobalVars)
        {
            try
            {
                m_GlobalVars = GlobalVars;

                m_frmSVTrend = new frmSVTrend(m_GlobalVars);

                m_DiscvMsgQueue = new Queue<string>(10001);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The finalizer only suppresses further finalization. Dispose is empty, so neither of them
        /// frees the loaded library or the GCHandles; LoadSVDll's FreeLibrary before a reload is
        /// the only release in this class.
        /// </summary>
        ~SVHelper()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("SV Discovery Exit", ex.Message, AppLog.LogTypes.AppError);
            }
        }


        /// <summary>
        /// Brings up live capture in a fixed order: load the library, register discovery and data
        /// callbacks, start scanning, register the status callback, then clear the static index
        /// sets. The first failed step returns -1 and skips the rest. Any exception is logged and
        /// also gives -1, and 0 means every step succeeded.
        /// </summary>
        private int InitializeDriver(bool isTriggered)
        {
            try
            {
                LoadSVDll();
                svList.Clear();
                // LoadSVDll's own result is not checked; the zero-handle test here is what ends
                // the chain when the library failed to load.
                if (SV_DllPntr == IntPtr.Zero)
                    return -1;

                // Callbacks are registered before scanning starts, so frames the library reports
                // right after startSVscanning already have a managed target.
                if (!RegSVCallBacks())
                    return -1;
                if (!ReadSVCallBacksNew())
                    return -1;
                // StartSVSubscription returns true even when the library writes error text, so
                // only a missing export or an exception stops the chain here.
                if (!StartSVSubscription(isTriggered))
                    return -1;
                if (!RegStatusCallBacks())
                    return -1;
                listReset();
                
                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }

        delCallBackForGetSVArrayPtr _getSVArrayPtrSVCallBack;
        IntPtr PntrGetCallBackStartGetSVArray = IntPtr.Zero;
        SV_DATA_STRUCT svDataStruct;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForGetSVArrayPtr(IntPtr arryPtr);

        /// <summary>
        /// Resolves getSVarrayPtr and hands it a native copy of a freshly built SV_DATA_STRUCT.
        /// Returns false if the export is missing or anything throws, and true otherwise.
        /// </summary>
        public bool getSVArrayPtr()
        {
            bool sSuccess = true;
            try
            {
                PntrGetCallBackStartGetSVArray = GetProcAddress(SV_DllPntr, "getSVarrayPtr");

                if (PntrGetCallBackStartGetSVArray == IntPtr.Zero)
                {
                    return false;
                }

                _getSVArrayPtrSVCallBack = (delCallBackForGetSVArrayPtr)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStartGetSVArray, typeof(delCallBackForGetSVArrayPtr));

                svDataStruct = new SV_DATA_STRUCT();

                // Fills 600 slots, so svArray must be at least that long or the indexer throws and
                // the method returns false.
                for (int counter = 0; counter < 600; counter++)
                {
                    SV_DATA_ARRAY _svArray = new SV_DATA_ARRAY();
                    svDataStruct.svArray[counter] = _svArray;
                }

                // The native block is sized from the managed struct and filled by StructureToPtr.
                // The pointer goes to the library and is not freed here, so the block stays valid
                // for the library after this call returns.
                IntPtr pnt_one = Marshal.AllocHGlobal(Marshal.SizeOf(svDataStruct));
                Marshal.StructureToPtr(svDataStruct, pnt_one, false);
                
                _getSVArrayPtrSVCallBack(pnt_one);
                
                return sSuccess;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        

        /// <summary>
        /// Like InitializeDriver, but for replaying a PCAP: it registers the status-feedback
        /// callback first and does not start network scanning. It returns 0 on success and -1 on
        /// the first failure or any exception.
        /// </summary>
        public int InitializeDriverPCAP()
        {
            try
            {
                LoadSVDll();
                svList.Clear();
                if (SV_DllPntr == IntPtr.Zero)
                    return -1;
                // Its bool result does not stop the chain; a missing InitializePCAPloading export
                // just leaves readStatusFeedback unregistered.
                statusFeedbackCallBacks();
                if (!RegSVCallBacks())
                    return -1;
                if (!ReadSVCallBacksNew())
                    return -1;
                if (!RegStatusCallBacks())
                    return -1;
                listReset();

                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// These lists are static, so clearing them here affects every instance.
        /// </summary>
        private void listReset()
        {
            qualityValue.Clear();
            refTimePresent.Clear();
            smplRatePresent.Clear();
        }

        delCallBackForSVScanning _startSVScanning;
        IntPtr PntrGetCallBackStartSVScanning = IntPtr.Zero;
        /// <summary>
        /// Runs InitializeDriver on the instance held in m_GlobalVars.m_SVScanInstnce rather than
        /// necessarily on this one. It maps that instance's 0 to true and anything else, or an
        /// exception, to false.
        /// </summary>
        public bool startScanning(bool isTriggered)
        {
            try
            {
                int intStatus = m_GlobalVars.m_SVScanInstnce.InitializeDriver(isTriggered);
                if (intStatus == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }


        #region Start Sniffer

        delCallBackForStartComtrade _startSVComtrade;
        IntPtr PntrGetCallBackStartSVComtrade = IntPtr.Zero;

        /// <summary>
        /// Converts a capture to COMTRADE via the convertPCAPtoCOMTRADE export. It returns false
        /// when no PCAP can be found, the export is missing or an exception occurs. If the library
        /// reports an error, the text is shown and the plot reset, but cfgFileName is still
        /// recorded and true returned.
        /// </summary>
        public bool startSVComtrade(string strPCapPath, string strFileName,string strFilePath)
        {
            try
            {
                // If the named PCAP is missing but "<path>\<name>0.PCAP" exists, that file is
                // copied to "<path>\<name>.PCAP" and the "0" file deleted. For example, Run10.PCAP
                // becomes Run1.PCAP. If neither file exists, the user sees a reset and the method
                // returns false.
                if (File.Exists(strPCapPath) == false)
                {
                    if (File.Exists(strFilePath + "\\" + strFileName + "0.PCAP") == false)
                    {
                        Thread.Sleep(10);
                        statusDisplay("No PCAP to generate COMTRADE file, resetting plot");
                        parseStatusData("Reset");
                        return false;
                    }
                    else
                    {
                        // File.Copy does not overwrite, so an existing "<name>.PCAP" makes this
                        // throw and the outer catch return false. A failed delete of the source is
                        // only logged.
                        File.Copy(strFilePath + "\\" + strFileName + "0.PCAP", strFilePath + "\\" + strFileName + ".PCAP");
                        try
                        {
                            File.Delete(strFilePath + "\\" + strFileName + "0.PCAP");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                        statusDisplay("No Trigger found, COMTRADE will have data of full test duration");
                    }
                }
                
                // The zero bytes are copied into the native buffer first, so an error slot the
                // library leaves untouched reads back as an empty string.
                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(buff1, 0, pntr_one, 257);

                PntrGetCallBackStartSVComtrade = GetProcAddress(SV_DllPntr, "convertPCAPtoCOMTRADE");
                if (PntrGetCallBackStartSVComtrade == IntPtr.Zero)
                    return false;

                _startSVComtrade = (delCallBackForStartComtrade)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStartSVComtrade, typeof(delCallBackForStartComtrade));

                // The library receives strPCapPath unchanged, not the copied file's name.
                _startSVComtrade(strPCapPath, strFileName, strFilePath, pntr_one, 256);
                

                // Any non-blank text in the error buffer counts as a failure report.
                if (string.IsNullOrEmpty(Marshal.PtrToStringAnsi(pntr_one).Trim())==false)
                {
                    statusDisplay(Marshal.PtrToStringAnsi(pntr_one));
                    parseStatusData("Reset");
                }

                // Stored for statusDisplay, which appends ".CFG" for GenerateCFGFile and ".DAT"
                // when deleting an empty capture.
                cfgFileName = strFileName;

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        int displayCounter = 0;
        bool plotWithTrigger = false;
        internal int preTrigger = 0;
        internal int postTrigger = 0;

        /// <summary>
        /// Handles every status string from the library. "SUCCESS" is ignored before the counter
        /// moves. "BUFFER:0" sets bufferOver, and text containing "TRIGGER:" sets trgrHit, both on
        /// the shared scan instance and both forwarded to OnNewStatus. Exactly "Total:0|DAT:-1"
        /// deletes the empty DAT file and resets the plot, and a second field of exactly "DAT:0"
        /// finishes the session by generating the CFG files. Exceptions are swallowed, in which
        /// case displayCounter is not incremented.
        /// </summary>
        private void statusDisplay(string statusValue)
        {
            try
            {
                if (statusValue == "SUCCESS")
                    return;
                // The 3 ms sleep comes before the flag is set; readStatusFeedback uses the same
                // sequence for "SV_PLOT_STOP".
                if (statusValue == "BUFFER:0")
                {
                    Thread.Sleep(3);
                    m_GlobalVars.m_SVScanInstnce.bufferOver = true;
                    if (OnNewStatus != null)
                    {
                        OnNewStatus(statusValue);
                    }
                }
                else if (statusValue.Contains("TRIGGER:"))
                {
                    m_GlobalVars.m_SVScanInstnce.trgrHit = true;
                    if (OnNewStatus != null)
                    {
                        OnNewStatus(statusValue);
                    }
                }
                // displayCounter starts at 0 and is only ever set to 100 or incremented, so this
                // branch runs for the first counted status of the instance's life only. After that
                // the counter cycles between 100 and 200.
                if (displayCounter == 0)
                {
                    parseStatusData(statusValue);
                }
                else if (statusValue == "Total:0|DAT:-1")
                {
                    // Deletes "<filePath>\<cfgFileName>.DAT" when the folder and file exist.
                    // Errors are ignored so the reset below still happens.
                    try
                    {
                        if (Directory.Exists(filePath))
                        {
                            if (File.Exists(filePath + "\\" + cfgFileName + ".DAT"))
                                File.Delete(filePath + "\\" + cfgFileName + ".DAT");
                        }
                    }
                    catch
                    {
                    }

                    parseStatusData("Reset");
                }
                else
                {
                    // A status with "DAT" but no '|' throws on Split('|')[1]; the outer catch ends
                    // the call without incrementing the counter.
                    if (statusValue.Contains("DAT"))
                    {
                        if (statusValue.Split('|')[1].Equals("DAT:0"))
                        {
                            try
                            {
                                // Clearing the flag lets dataProcess leave its loop. The join
                                // gives it up to 100 ms before the abort, and a null thread throws
                                // into the empty catch.
                                startDataProcess = false;
                                readThread.Join(100);
                                readThread.Abort();
                            }
                            catch
                            {

                            }
                            // The one-second pause comes before the percentage report and CFG
                            // generation that follow. For "Total:50|DAT:0", parseStatusData
                            // reports (0 / 2) / 50 = 0 %.
                            Thread.Sleep(1000);
                            parseStatusData(statusValue);
                            if (OnNewStatus != null)
                            {
                                OnNewStatus("COMTRADE CFG File Generating");
                            }
                            // When GOOSE capture runs alongside, the COMTRADE start time from
                            // m_GlobalVars replaces the time recorded by startSniffer.
                            if (m_GlobalVars.startalongwithGOOSE)
                                snifferStartTime = m_GlobalVars._ComTradeStartTime;
                            // The status string itself is passed on, because GenerateCFGFile reads
                            // the sample count, time of day and per-stream min/max fields from it.
                            GenerateCFGFile(cfgFileName + ".CFG", snifferStartTime, 60,statusValue);
                        }
                        else
                        {
                            // Caps the counter so it cannot grow without bound; it drops back to
                            // 100, never to 0.
                            if (displayCounter >= 200)
                            {
                                displayCounter = 100;
                            }
                        }
                    }
                    else
                    {
                        if (displayCounter >= 200)
                        {
                            displayCounter = 100;
                        }
                    }
                }
                displayCounter = displayCounter + 1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes "&lt;name&gt;_Data.CFG" and a "&lt;name&gt;_Quality.CFG" copy into
        /// Documents\Obsaro\ComtradeFile\&lt;name&gt;. Channels come from the '|'-separated status
        /// string. Field 1 is the sample count and field 2 the time of day. Each later field is one
        /// stream "svID,x,min,max,...", up to a field equal to "JITTER". Only channels listed in
        /// SVItemLst are included.
        /// </summary>
        private void GenerateCFGFile(string strFileNme, DateTime logTime, int lineFreq,string strValue)
        {
            // Nested try blocks let a bad field stop channel parsing without losing the header. A
            // missing _Data.DAT, however, throws into the outer catch and nothing is written or
            // reported.
            try
            {
                int iCount = 0;
                CFGObject cfgObject;
                List<CFGObject> cfgList = new List<CFGObject>();
                string values = string.Empty;
                string tVal = string.Empty;
                string[] arrValues;
                // Removes every ".CFG" from the name. For example, "Run1.CFG" gives "Run1", and
                // the folder becomes Documents\Obsaro\ComtradeFile\Run1.
                string strFileWithoutExtn = strFileNme.Replace(".CFG", "");
                // Assigns the static filePath, so later DAT deletions in statusDisplay use this
                // folder.
                filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "Obsaro" + "\\" + "ComtradeFile" + "\\" + strFileWithoutExtn;
                // iCount starts as the number of lines in the DAT file and is replaced below only
                // if status field 1 parses as an integer.
                string[] lineCount = File.ReadAllLines(filePath + "\\" + strFileWithoutExtn + "_Data.DAT");
                iCount = lineCount.Count();
                try
                {
                    // An empty DAT file makes this index throw, which skips all channel parsing
                    // and leaves cfgList empty.
                    string sss = lineCount[0];
                    int testData = sss.Split(',').Count();


                    // Field 0 is skipped. Fields 1 and 2 are the count and time, and later fields
                    // are streams until one equals "JITTER".
                    arrValues = strValue.Split('|');
                    try
                    {
                        for (int i = 0; i < arrValues.Length; i++)
                        {
                            if (i != 0)
                            {
                                if (i == 1)
                                {
                                    try
                                    {
                                        // Called from statusDisplay, field 1 is "DAT:0", which
                                        // int.Parse rejects, so iCount keeps the DAT file's line
                                        // count.
                                        iCount = int.Parse(arrValues[i]);
                                        continue;
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                                else if (i == 2)
                                {
                                    try
                                    {
                                        DateTime time = DateTime.Now;
                                        // Produces "dd/MM/yyyy,<field 2>" with today's date. This
                                        // becomes the start and trigger line unless the trigger
                                        // path below replaces it; tVal keeps the raw time for that
                                        // path.
                                        values = time.ToString("dd/MM/yyyy") + "," + arrValues[2];
                                        tVal = arrValues[2];
                                        continue;
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                                else if (arrValues[i] == "JITTER")
                                {
                                    break;
                                }
                                else
                                {
                                    // A stream field has the svID at 0, a second identifier at 1,
                                    // then min/max pairs. The eight named channels use pairs 2-3
                                    // through 16-17, so a full field has 18 values.
                                    string[] temp = arrValues[i].Split(',');
                                    // At least four values are required, enough for one min/max
                                    // pair. A field that is shorter than 18 values but has a later
                                    // channel selected throws on the missing index, and the catch
                                    // below then stops parsing all later fields, keeping the
                                    // channels already added.
                                    if (temp.Length > 3)
                                    {


                                        // Channel names are "<svID>_<second>_<phase>.Amp" or
                                        // ".Vol", with both parts trimmed. For example, "SV1, 7,
                                        // ..." gives "SV1_7_IA.Amp", and the channel is kept only
                                        // if that exact name is in SVItemLst.
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_IA.Amp") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_IA.Amp";
                                            cfgObject.minValue = Convert.ToDouble(temp[2].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[3].Trim());
                                            cfgObject.scalefactor = 0.001;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_IB.Amp") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_IB.Amp";
                                            cfgObject.minValue = Convert.ToDouble(temp[4].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[5].Trim());
                                            cfgObject.scalefactor = 0.001;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_IC.Amp") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_IC.Amp";
                                            cfgObject.minValue = Convert.ToDouble(temp[6].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[7].Trim());
                                            cfgObject.scalefactor = 0.001;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_IN.Amp") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_IN.Amp";
                                            cfgObject.minValue = Convert.ToDouble(temp[8].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[9].Trim());
                                            cfgObject.scalefactor = 0.001;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_VA.Vol") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_VA.Vol";
                                            cfgObject.minValue = Convert.ToDouble(temp[10].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[11].Trim());
                                            cfgObject.scalefactor = 0.01;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_VB.Vol") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_VB.Vol";
                                            cfgObject.minValue = Convert.ToDouble(temp[12].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[13].Trim());
                                            cfgObject.scalefactor = 0.01;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_VC.Vol") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_VC.Vol";
                                            cfgObject.minValue = Convert.ToDouble(temp[14].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[15].Trim());
                                            cfgObject.scalefactor = 0.01;
                                            cfgList.Add(cfgObject);
                                        }
                                        if (checkSVSelection(temp[0].Trim() + "_" + temp[1].Trim() + "_VN.Vol") == true)
                                        {
                                            cfgObject = new CFGObject();
                                            cfgObject.SVID = temp[0].Trim() + "_" + temp[1].Trim() + "_VN.Vol";
                                            cfgObject.minValue = Convert.ToDouble(temp[16].Trim());
                                            cfgObject.maxValue = Convert.ToDouble(temp[17].Trim());
                                            cfgObject.scalefactor = 0.01;
                                            cfgList.Add(cfgObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    

                    // This fallback runs only when no named channel was selected. It treats each
                    // min/max pair as a generic "Channel<n>".
                    if (cfgList.Count == 0)
                    {
                        try
                        {
                            for (int i = 0; i < arrValues.Length; i++)
                            {
                                if (i != 0)
                                {
                                    if (i == 1)
                                    {
                                        try
                                        {
                                            iCount = int.Parse(arrValues[i]);
                                            continue;
                                        }
                                        catch
                                        {
                                            continue;
                                        }
                                    }
                                    else if (i == 2)
                                    {
                                        try
                                        {
                                            DateTime time = DateTime.Now;
                                            values = time.ToString("dd/MM/yyyy") + "," + arrValues[2];
                                            tVal = arrValues[2];
                                            continue;
                                        }
                                        catch
                                        {
                                            continue;
                                        }
                                    }
                                    else if (arrValues[i] == "JITTER")
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        string[] temp = arrValues[i].Split(',');
                                        if (temp.Length > 3)
                                        {

                                            // The number of channels is (values - 2) / 2. For
                                            // example, 10 values give Channel1 to Channel4.
                                            for (int j = 0; j < (temp.Length - 2) / 2; j++)
                                            {
                                                DateTime time = DateTime.Now;
                                                values = time.ToShortDateString() + "," + temp[1];
                                                int t = 0;

                                                // These names are built without Trim, unlike the
                                                // named path, so SVItemLst entries must match the
                                                // raw text including any spaces.
                                                if (checkSVSelection(temp[0] + "_" + temp[1] + "_" + "Channel" + (j + 1)) == true)
                                                {
                                                    cfgObject = new CFGObject();
                                                    cfgObject.SVID = temp[0] + "_" + temp[1] + "_" + "Channel" + (j + 1); ;
                                                    cfgObject.minValue = Convert.ToDouble(temp[t + 2].Trim());
                                                    t++;
                                                    cfgObject.maxValue = Convert.ToDouble(temp[t + 2].Trim());
                                                    t++;
                                                    cfgObject.scalefactor = 1;
                                                    cfgList.Add(cfgObject);
                                                }
                                            }
                                        }


                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                }
                catch
                {
                }


                // Fixed header values. The station name and the channel lines below use them
                // unchanged.
                string st = "Obsaro_61850TesT_Tool";
                string rev_year = "1";
                string TT = "1999";
                string id = "";
                string ph = "";
                string ccbm = "";
                double multFactor = 1;
                double dataFactor = 1;
                float timebase = 1;
                double minV = -500;
                double maxV = 500;
                int trig_smpl = 1;
                int file_smpl = 1;
                string time_qlty = "P";
                int t_Lines = cfgList.Count;
                string line_freq = lineFreq.ToString();
                int file_sub_time = 1;
                float sample_rate = 0;
                string file_format = "ASCII";
                float multiplier = 1;
                StringBuilder builder1 = new StringBuilder();
                // The first CFG line holds the station name, a device id and the COMTRADE revision
                // year, in that order.
                builder1.Append(string.Format("{0}, {1}, {2}" + Environment.NewLine, st, rev_year, TT));
                // Every channel is written as analog. For example, three selected channels give
                // "3, 3A, 0D".
                builder1.Append(string.Format("{0}, {1}, {2}" + Environment.NewLine, t_Lines, (cfgList.Count).ToString() + "A", "0D"));
                string triggerTime = string.Empty;
                string strStartTime = string.Empty;

                // plotWithTrigger is copied from startSniffer's isTriggered argument.
                if (plotWithTrigger)
                {
                    try
                    {
                        int year = DateTime.Now.Year;
                        int month = DateTime.Now.Month;
                        int day = DateTime.Now.Day;
                        // tVal is "hh:mm:ss.<fraction>". For example, "10:15:30.250000" gives 10,
                        // 15, 30 and 250000 / 1000 = 250 ms.
                        int hour = Convert.ToInt32(tVal.Split(':')[0]);
                        int minute = Convert.ToInt32(tVal.Split(':')[1]);
                        int second = Convert.ToInt32(tVal.Split(':')[2].Split('.')[0]);
                        // A time without '.' or a fraction of 1,000,000 or more throws here or in
                        // the DateTime constructor, and the catch falls back to values for both
                        // lines.
                        int millisecs = Convert.ToInt32(tVal.Split(':')[2].Split('.')[1]) / 1000;
                        DateTime time = new DateTime(year, month, day, hour, minute, second, millisecs);
                        
                        // preTrigger is scaled by 1000 before comparing with triggerTime. For
                        // example, preTrigger 2 with triggerTime 5000 passes (2000 <= 5000), while
                        // triggerTime 1500 falls back to values.
                        if ((preTrigger*1000) <= this.triggerTime)
                        {
                            // The comma in the format puts date and time in separate CFG fields,
                            // as in values.
                            triggerTime = time.ToString("dd/MM/yyyy,hh:mm:ss.ffff");
                            // Adds preTrigger as milliseconds; for example, 2 moves 10:15:30.250
                            // to 10:15:30.252.
                            time = time.AddMilliseconds(preTrigger);
                            strStartTime = time.ToString("dd/MM/yyyy,hh:mm:ss.ffff");
                        }
                        else
                        {
                            // values already has the "date,time" form; it is empty if status field
                            // 2 was never reached.
                            strStartTime = values;
                            triggerTime = values;
                        }
                    }
                    catch
                    {
                        strStartTime = triggerTime = values;
                    }
                }
                else
                {
                    strStartTime = triggerTime = values;
                }
                // Writes one analog line per selected channel, in the order the channels were
                // collected.
                for (int i = 0; i < cfgList.Count; i++)
                {
                    cfgObject = cfgList[i];
                    if (cfgObject != null)
                    {
                        minV = cfgObject.minValue;
                        maxV = cfgObject.maxValue;
                        if (cfgObject.maxValue > 10000)
                        {
                            multFactor = (double)Math.Ceiling(Convert.ToDouble(cfgObject.maxValue) / 10000);
                        }
                        else if (cfgObject.maxValue >= 0)
                        {
                            if (cfgObject.maxValue > 1000)
                            {
                                multFactor = 1;
                            }
                            else if (cfgObject.maxValue > 100)
                            {
                                multFactor = .1;
                            }
                            else if (cfgObject.maxValue > 10)
                            {
                                multFactor = .01;
                            }
                            else
                            {
                                multFactor = .001;
                            }
                        }
                        else
                        {
                            double my_mult = .1;
                            while (my_mult > 0 && cfgObject.maxValue < my_mult)
                            {
                                my_mult *= .1;
                            }
                            multFactor = .001 * my_mult;
                        }

                        // The multiplier written to the CFG is the object's scalefactor: 0.001 for
                        // currents, 0.01 for voltages and 1 for generic channels.
                        multFactor = cfgObject.scalefactor;
                    }
                    // Offset b is 0, so the CFG maps a stored value v to v * multiplier.
                    dataFactor = 0;
                    builder1.Append((i + 1) + ",");
                    string strSVId = string.Empty;
                    // id defaults to "IA" and ph to "A". Names containing "Amp" or "Vol" replace
                    // them below.
                    if (m_GlobalVars.SVItemLst.Count > 0)
                    {
                        try
                        {
                           
                            strSVId = cfgObject.SVID;
                            id = "IA";
                            ph = "A";
                            if (strSVId.Contains("Amp") || strSVId.Contains("Vol"))
                            {
                                // Takes the second of the last six characters. For example,
                                // "SV1_7_IA.Amp" ends in "IA.Amp", giving "A", and "VN.Vol" gives
                                // "N". A name of one character throws, and the catch keeps the
                                // defaults.
                                id = strSVId.Substring(Math.Max(0, strSVId.Length - 6))[1].ToString();

                                if (strSVId.Contains("Amp"))
                                {
                                    ph = "A";
                                }
                                else if (strSVId.Contains("Vol"))
                                {
                                    ph = "V";
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // By position these fill the COMTRADE analog fields: index, channel id, phase
                    // (id), circuit component (empty), unit (ph, A or V), multiplier a, offset b,
                    // skew, min, max, primary, secondary and P/S.
                    builder1.Append(string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}", strSVId, id, ccbm, ph, multFactor, dataFactor, timebase, minV, maxV, trig_smpl, file_smpl, time_qlty));
                    builder1.Append(Environment.NewLine);
                }

                // Uses the last sample rate given to startSniffer, or 4800 when none was given. A
                // non-numeric rate throws into the outer catch and no file is written.
                if (string.IsNullOrEmpty(plottingSmplRate) == false)
                {
                    sample_rate = (float)Convert.ToDouble(plottingSmplRate.ToString());
                }
                else
                {
                    sample_rate = 4800;
                }
                // The line frequency is sample_rate / 80, rounded, replacing the lineFreq
                // argument. For example, 4800 gives 60 and 4000 gives 50.
                line_freq = (Math.Round((Convert.ToDouble(sample_rate / 80)), 0)).ToString();
                builder1.Append(string.Format("{0}\r\n{1}" + Environment.NewLine, line_freq, file_sub_time));
                // Writes sample rate and last sample number, then the trigger-time line, the
                // start-time line and the "ASCII" file type, followed below by the time multiplier
                // 1.
                builder1.Append(string.Format("{0}, {1}\r\n{2}\r\n{3}\r\n{4}" + Environment.NewLine, sample_rate, iCount, triggerTime, strStartTime, file_format));
                builder1.Append(string.Format("{0}" + Environment.NewLine, multiplier));
                // The folder exists because the DAT file was just read from it; any existing
                // _Data.CFG is overwritten.
                using (StreamWriter writer = new StreamWriter(filePath + "\\" + strFileWithoutExtn + "_Data.CFG"))
                {
                    writer.AutoFlush = true;
                    writer.Write(builder1.ToString());
                    writer.Flush();
                    writer.Close();
                }

                // The completion event is raised before the quality copy is made, so a failure
                // there is not reported.
                if (OnNewStatus != null)
                {
                    OnNewStatus("COMTRADE File Generated : " + strFileWithoutExtn + "_Data.CFG");
                }

                try
                {
                    string sourceFile = filePath + "\\" + strFileWithoutExtn + "_Data.CFG";
                    // Path.GetExtension gives ".CFG", so "Run1_Data.CFG" gets the companion
                    // "Run1_Quality.CFG".
                    string newFileCFG = filePath + "\\" + strFileWithoutExtn + "_Quality" + Path.GetExtension(sourceFile);
                    try
                    {
                        System.IO.File.Copy(sourceFile, newFileCFG);
                    }
                    catch
                    {
                    }
                    StringBuilder builder1_new = new StringBuilder();
                    string[] lines = File.ReadAllLines(newFileCFG);
                    foreach (var line in lines)
                    {
                        string tLine = string.Empty;
                        if (line.Contains("Obsaro_61850TesT_Tool"))
                        {
                            tLine = "Obsaro_61850TesT_Tool-Quality";
                        }
                        // Only analog channel lines have more than six comma fields; header, rate,
                        // time and type lines are copied unchanged.
                        if (line.Split(',').Length > 6)
                        {
                            string[] lineDetails = line.Split(',');
                            int lindex = 0;
                            foreach (string lVal in lineDetails)
                            {
                                string val_to_Print = lVal;
                                // Index 1 gets "_Quality" appended, the unit at 4 becomes "Q", min
                                // at 8 becomes "0" and max at 9 becomes "16383". The fields are
                                // rejoined with ", " and keep their original leading spaces.
                                switch (lindex)
                                {
                                    case 1:
                                        val_to_Print = lVal + "_Quality";
                                        break;
                                    case 4:
                                        val_to_Print = "Q";
                                        break;
                                    case 8:
                                        val_to_Print = "0";
                                        break;
                                    case 9:
                                        val_to_Print = "16383";
                                        break;
                                }
                                if (tLine == string.Empty)
                                {
                                    tLine = val_to_Print;
                                }
                                else
                                {
                                    tLine += ", " + val_to_Print;
                                }
                                lindex++;
                            }
                        }
                        else
                        {
                            tLine = line;
                        }
                        builder1_new.Append(tLine);
                        builder1_new.Append(Environment.NewLine);
                    }
                    // Overwrites the quality copy in place. Read or write errors go to the empty
                    // catch, leaving the data CFG untouched.
                    File.WriteAllText(newFileCFG, builder1_new.ToString());
                }
                catch
                {
                }
            }
            catch
            {
            }
           
        }

        /// <summary>
        /// Checks with a case-sensitive exact match against m_GlobalVars.SVItemLst. An empty list
        /// or an exception gives false.
        /// </summary>
        private bool checkSVSelection(string SVItemNme)
        {
            bool sSuccess = false;
            try
            {
                for (int iCount = 0; iCount < m_GlobalVars.SVItemLst.Count; iCount++)
                {
                    if (m_GlobalVars.SVItemLst[iCount].Equals(SVItemNme))
                    {
                        sSuccess = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return sSuccess;
        }

        /// <summary>
        /// "Reset" is forwarded after a 10 ms pause. Any other value must look like "&lt;6-char
        /// tag&gt;&lt;duration&gt;|&lt;DAT:n or Text:n&gt;" and produces a percentage message.
        /// Parse failures and a zero duration throw into the empty catch, so no event is raised for
        /// them.
        /// </summary>
        private void parseStatusData(string statusValue)
        {
            try
            {
                if (statusValue == "Reset")
                {
                    Thread.Sleep(10);
                    if (OnNewStatus != null)
                    {
                        OnNewStatus("Reset");
                    }
                }
                else
                {
                    string[] arrValues = statusValue.Split('|');
                    // Drops the six-character tag. For example, "Total:120" gives a duration of
                    // 120.
                    int fileDuration = int.Parse(arrValues[0].Substring(6, arrValues[0].Length - 6));
                    int filePer = 0;
                    int fileWheel = 0;
                    // "Text:" has five characters and "DAT:" four, so "DAT:480" gives 480. A
                    // second field with neither tag leaves the value at 0.
                    if (arrValues[1].Contains("Text"))
                    {
                        fileWheel = int.Parse(arrValues[1].Substring(5, arrValues[1].Length - 5));
                    }
                    else if (arrValues[1].Contains("DAT"))
                    {
                        fileWheel = int.Parse(arrValues[1].Substring(4, arrValues[1].Length - 4));
                    }
                    // The division is integer-only. For example, (480 / 2) / 120 gives "2 %", and
                    // (100 / 2) / 120 gives "0 %".
                    filePer = (fileWheel / 2) / fileDuration;
                    if (OnNewStatus != null)
                    {
                        OnNewStatus("COMTRADE File Generating " + filePer + " %");
                    }
                }
            }
            catch
            {
            }

        }

        #endregion

        /// <summary>
        /// Configures a capture session in a fixed order: look up five exports, send the stream
        /// configuration, then triggers, scaling and COMTRADE alignment, and finally start
        /// dataProcess. A missing export returns false before anything is sent. Error text from
        /// SVplotConfiguration shows a message box and returns false before triggers, scaling or
        /// the thread are set up. Exceptions are logged and give false.
        /// </summary>
        public bool startSniffer(List<string> macAddLst, List<string> svIDLst, List<string> cnlLst, List<string> smplRateLst, 
            string strJitterConfig,List<string> scaleFactorLst,List<string> offSetLst,int timeDuration, double testDuration,configTrigger trgrConfig,bool isTriggered,
            bool isAlignedSmplCount,List<int> delayLst,List<string> _svMACLst)
        {
            try
            {
                scaleFactorList = scaleFactorLst;
                offSetList = offSetLst;
                // Flags on the shared scan instance are cleared so a previous session's buffer-end
                // or trigger state does not carry into this one.
                m_GlobalVars.m_SVScanInstnce.bufferOver = false;
                m_GlobalVars.m_SVScanInstnce.trgrHit = false;
                plotWithTrigger = isTriggered;
                lSourceTimeStamp = frmSVTrend.getTimeStamp();
                svMACLst = _svMACLst;
                PntrGetCallBacksStartSnifferCall = GetProcAddress(SV_DllPntr, "SVplotConfiguration");
                if (PntrGetCallBacksStartSnifferCall == IntPtr.Zero)
                    return false;

                _StartSnifferCallBack = (delCallBackForStartSniffer)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksStartSnifferCall, typeof(delCallBackForStartSniffer));

                PntrGetCallBacksSetSVTriggerCall = GetProcAddress(SV_DllPntr, "setSvTriggerCondition");
                if (PntrGetCallBacksSetSVTriggerCall == IntPtr.Zero)
                    return false;

                _SetSvTriggerCallBack = (delCallBackForSetSvTrigger)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksSetSVTriggerCall, typeof(delCallBackForSetSvTrigger));

                PntrGetCallBacksSetGOOSETriggerCall = GetProcAddress(SV_DllPntr, "setGooseTriggerCondition");
                if (PntrGetCallBacksSetGOOSETriggerCall == IntPtr.Zero)
                    return false;

                _SetGOOSETriggerCallBack = (delCallBackForSetGOOSETrigger)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksSetGOOSETriggerCall, typeof(delCallBackForSetGOOSETrigger));

                PntrGetCallBacksScaleFactorCall = GetProcAddress(SV_DllPntr, "setScaleFactorAndOffset");
                if (PntrGetCallBacksScaleFactorCall == IntPtr.Zero)
                    return false;

                _ScaleFactorCallBack = (delCallBackForScaleFactor)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksScaleFactorCall, typeof(delCallBackForScaleFactor));

                PntrGetCallBacksAlignCOMTRADE = GetProcAddress(SV_DllPntr, "alignCOMTRADEusingSampleCount");
                if (PntrGetCallBacksAlignCOMTRADE == IntPtr.Zero)
                    return false;

                _AlignCOMTRADECallBack = (delCallBackForAlignCOMTRADE)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksAlignCOMTRADE, typeof(delCallBackForAlignCOMTRADE));
                strJitter = strJitterConfig;
                timeVal1 = 0;
                timeVal2 = 0;
                timeVal3 = 0;
                plottingSmplRate = string.Empty;
                List<IntPtr> macLst = new List<IntPtr>();

                foreach (string macAdd in macAddLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(macAdd);
                    macLst.Add(pnt_one);
                }

                List<IntPtr> scaleFactorvalLst = new List<IntPtr>();

                foreach (string scaleFactorval in scaleFactorLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(scaleFactorval);
                    scaleFactorvalLst.Add(pnt_one);
                }


                List<IntPtr> offSetFactorLst = new List<IntPtr>();

                foreach (string offsetval in offSetLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(offsetval);
                    offSetFactorLst.Add(pnt_one);
                }

                List<IntPtr> svLst = new List<IntPtr>();

                foreach (string svID in svIDLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(svID);
                    svLst.Add(pnt_one);
                }

                List<IntPtr> cnlList = new List<IntPtr>();
                foreach (string cnlVal in cnlLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(cnlVal);
                    cnlList.Add(pnt_one);
                }

                List<IntPtr> smplRateList = new List<IntPtr>();
                foreach (string rateVal in smplRateLst)
                {
                    // The loop overwrites each time, so plottingSmplRate ends as the last rate.
                    // For example, ["4000", "4800"] leaves "4800", and an empty list leaves it
                    // empty.
                    plottingSmplRate = rateVal;
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(rateVal);
                    smplRateList.Add(pnt_one);
                }

                // One "1" per stream is sent in the typeLst position.
                int delayValue = 1;
                List<string> delayInSmplrate = new List<string>();
                for (int count = 0; count < svIDLst.Count; count++)
                {
                    delayInSmplrate.Add(delayValue.ToString());
                }
                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);
                // Passes streamCount = svIDLst.Count, delay 1, a 256-byte error buffer and buffer
                // limit 500. The MAC, channel and rate lists should have as many entries as
                // svIDLst.
                _StartSnifferCallBack(svLst.ToArray(), cnlList.ToArray(), macLst.ToArray(), smplRateList.ToArray(), delayInSmplrate.ToArray(), svIDLst.Count,
                    1, pntr_one, 256, 500);
                lstSVID = svIDLst;
                if (string.IsNullOrEmpty(Marshal.PtrToStringAnsi(pntr_one).Trim()) == false)
                {
                    MessageBox.Show(Marshal.PtrToStringAnsi(pntr_one), "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                #region trigger

                // With a null trgrConfig no trigger call is made at all, not even the clearing
                // call below.
                if (trgrConfig != null)
                {
                    // A zero count replaces the list with an empty one, so the loops below ignore
                    // entries left in it.
                    if (trgrConfig.numGOOSEStream == 0)
                    {
                        trgrConfig.gooseTrigger = new List<gooseTriggerSet>();
                    }
                    if (trgrConfig.numSVStream == 0)
                    {
                        trgrConfig.svTrigger = new List<svTriggerSet>();
                    }
                    List<int> chnlSelect = new List<int>();
                    List<double> chnlValue = new List<double>();
                    List<int> chnlCdtn = new List<int>();

                    List<IntPtr> macLst1 = new List<IntPtr>();
                    List<IntPtr> svIdLst = new List<IntPtr>();
                    int totalSvSet = 0;
                    foreach (svTriggerSet SVstream in trgrConfig.svTrigger)
                    {
                        // Each SV trigger stream contributes exactly 24 slots, so
                        // channelsSelected, f_wave and triggerCondition need at least 24 entries
                        // each.
                        for (int trgIndex = 0; trgIndex < 24; trgIndex++)
                        {
                            string chCheck = SVstream.channelsSelected[trgIndex];
                            // Only the exact text "1" selects a channel. Other channels get zeros
                            // to keep the 24-slot stride; with two streams, the second stream's
                            // first channel sits at index 24.
                            if (chCheck != "1")
                            {
                                chnlSelect.Add(0);
                                chnlValue.Add(0);
                                chnlCdtn.Add(0);
                                continue;
                            }
                            chnlSelect.Add(Convert.ToInt32(SVstream.channelsSelected[trgIndex]));
                            chnlValue.Add(Convert.ToDouble(SVstream.f_wave[trgIndex]));
                            chnlCdtn.Add(Convert.ToInt32(SVstream.triggerCondition[trgIndex]));
                        }
                        totalSvSet = totalSvSet + 24;
                        macLst1.Add(Marshal.StringToHGlobalAnsi(SVstream.macAddress));
                        svIdLst.Add(Marshal.StringToHGlobalAnsi(SVstream.svID));
                    }

                    // An untriggered session sends zero times and a stream count of 0, which
                    // clears any SV trigger in the library.
                    if (isTriggered == false)
                    {
                        _SetSvTriggerCallBack(0, 0, chnlSelect.ToArray(), chnlValue.ToArray(), chnlCdtn.ToArray(), 0);
                    }
                    else
                    {
                        // The stream count sent is svTrigger.Count, so the library reads 24
                        // entries per stream.
                        if (trgrConfig.numSVStream != 0)
                        {
                            _SetSvTriggerCallBack(trgrConfig.preTriggerTime, trgrConfig.postTriggerTime, chnlSelect.ToArray(), chnlValue.ToArray(),
                                chnlCdtn.ToArray(), trgrConfig.svTrigger.Count);
                        }

                        // Only the first gooseTriggerSet is used. Its own noGooseTrgr gives the
                        // number of GOOSE conditions.
                        if ((trgrConfig.gooseTrigger.Count > 0) &&
                            (trgrConfig.gooseTrigger[0].noGooseTrgr != 0))
                        {
                            List<IntPtr> gooseRefLst = new List<IntPtr>();
                            foreach (string gooseVal in trgrConfig.gooseTrigger[0].gooseRef)
                            {
                                gooseRefLst.Add(Marshal.StringToHGlobalAnsi(gooseVal));
                            }

                            List<IntPtr> dataSetLst = new List<IntPtr>();
                            foreach (string dSet in trgrConfig.gooseTrigger[0].datasetRef)
                            {
                                dataSetLst.Add(Marshal.StringToHGlobalAnsi(dSet));
                            }

                            List<IntPtr> remMacLst = new List<IntPtr>();
                            foreach (string rWord in trgrConfig.gooseTrigger[0].datasetRef)
                            {
                                remMacLst.Add(Marshal.StringToHGlobalAnsi(rWord));
                            }

                            List<IntPtr> macVal = new List<IntPtr>();
                            foreach (string macUrl in trgrConfig.gooseTrigger[0].macAddress)
                            {
                                macVal.Add(Marshal.StringToHGlobalAnsi(macUrl));
                            }

                            List<IntPtr> gValue = new List<IntPtr>();
                            foreach (string gVal in trgrConfig.gooseTrigger[0].trgVal)
                            {
                                gValue.Add(Marshal.StringToHGlobalAnsi(gVal));
                            }

                            _SetGOOSETriggerCallBack(trgrConfig.preTriggerTime, trgrConfig.postTriggerTime,
                                 gooseRefLst.ToArray(), dataSetLst.ToArray(), macVal.ToArray(), trgrConfig.gooseTrigger[0].position2.ToArray(), trgrConfig.gooseTrigger[0].triggerCndtn.ToArray(),
                                 trgrConfig.gooseTrigger[0].variableType.ToArray(), gValue.ToArray(), trgrConfig.gooseTrigger[0].noGooseTrgr);

                        }

                    }
                }

                #endregion

                // Convert.ToInt32 rounds to the nearest integer with halves to even, so a
                // testDuration of 2.5 becomes 2 and 3.5 becomes 4.
                _ScaleFactorCallBack(scaleFactorvalLst.ToArray(), offSetFactorLst.ToArray(), svIDLst.Count, timeDuration,Convert.ToInt32( testDuration));

                try
                {
                    // Sample-count alignment is requested only when it is enabled and delays
                    // exist. Otherwise the delays are sent with flag 0. A null delayLst throws
                    // into the empty catch and skips alignment.
                    if (isAlignedSmplCount && delayLst.Count>0)
                    {
                        _AlignCOMTRADECallBack(1, null);
                    }
                    else
                    {
                        _AlignCOMTRADECallBack(0, delayLst.ToArray());
                    }
                }
                catch
                {

                }

                // Cleared so statusDisplay has no stale output name until startSVComtrade sets a
                // new one.
                cfgFileName = string.Empty;
                snifferStartTime = DateTime.Now;
                listReset();
                // The flag is set before the thread starts so dataProcess does not exit on its
                // first check.
                startDataProcess = true;
                readThread = new Thread(dataProcess);
                readThread.Start();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        delCallBackForSavingSVpackets _SavingSVpacketsCallBack;
        IntPtr PntrGetCallBacksSavingSVpackets = IntPtr.Zero;

        delCallBackForFreeReqSVList _FreeReqSVListCallBack;
        IntPtr PntrGetCallBacksFreeReqSVList = IntPtr.Zero;


        delCallBackForHardStopSVReading _HardStopSVReadingCallBack;
        IntPtr PntrGetCallBacksHardStopSVReading = IntPtr.Zero;
        delCallBackForStopScanning _stopScanningCallBack;
        IntPtr PntrGetCallBacksStopSVScanning = IntPtr.Zero;
        delCallBackForStopSniffer _StopSnifferCallBack;
        IntPtr PntrGetCallBacksStopSnifferCall = IntPtr.Zero;

        /// <summary>
        /// Records fileName and filePath in the statics read by readSVPckts, then starts packet
        /// saving through startSavingSVpackets. Error text from the library shows a message box and
        /// returns false.
        /// </summary>
        public bool savingSVpackets(string strFileName, string strFilePath,string cmbName,bool isTriggered)
        {
            try
            {
                fileName = strFileName;
                filePath = strFilePath;
                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);

                PntrGetCallBacksSavingSVpackets = GetProcAddress(SV_DllPntr, "startSavingSVpackets");
                if (PntrGetCallBacksSavingSVpackets == IntPtr.Zero)
                    return false;

                _SavingSVpacketsCallBack = (delCallBackForSavingSVpackets)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksSavingSVpackets, typeof(delCallBackForSavingSVpackets));

                _SavingSVpacketsCallBack(strFileName, strFilePath, 0 , pntr_one, 256);

                if (string.IsNullOrEmpty(Marshal.PtrToStringAnsi(pntr_one).Trim()) == false)
                {
                    MessageBox.Show(Marshal.PtrToStringAnsi(pntr_one), frmParent.confirmMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        /// <summary>
        /// Calls the freeReqestedSVIDlist export; returns false only if it is missing or the call
        /// throws.
        /// </summary>
        public bool freeReqSVList()
        {
            try
            {
                PntrGetCallBacksFreeReqSVList = GetProcAddress(SV_DllPntr, "freeReqestedSVIDlist");
                if (PntrGetCallBacksFreeReqSVList == IntPtr.Zero)
                    return false;

                _FreeReqSVListCallBack = (delCallBackForFreeReqSVList)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksFreeReqSVList, typeof(delCallBackForFreeReqSVList));

                _FreeReqSVListCallBack();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Calls the stopReadingSVfile export; isTriggered is not used.
        /// </summary>
        public bool HardStopSVReading(bool isTriggered)
        {
            try
            {
                PntrGetCallBacksHardStopSVReading = GetProcAddress(SV_DllPntr, "stopReadingSVfile");
                if (PntrGetCallBacksHardStopSVReading == IntPtr.Zero)
                    return false;

                _HardStopSVReadingCallBack = (delCallBackForHardStopSVReading)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksHardStopSVReading, typeof(delCallBackForHardStopSVReading));

                _HardStopSVReadingCallBack();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Calls the stopsSavingSVpackets export.
        /// </summary>
        public bool stopScanning(bool isTriggered)
        {
            try
            {
                PntrGetCallBacksStopSVScanning = GetProcAddress(SV_DllPntr, "stopsSavingSVpackets");
                if (PntrGetCallBacksStopSVScanning == IntPtr.Zero)
                    return false;

                _stopScanningCallBack = (delCallBackForStopScanning)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksStopSVScanning, typeof(delCallBackForStopScanning));

                _stopScanningCallBack();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Calls the stopSVscanning export. A missing export or an exception just returns, the
        /// exception after being logged.
        /// </summary>
        public void stopSniffer()
        {
            try
            {
                PntrGetCallBacksStopSnifferCall = GetProcAddress(SV_DllPntr, "stopSVscanning");
                if (PntrGetCallBacksStopSnifferCall == IntPtr.Zero)
                    return;

                _StopSnifferCallBack = (delCallBackForStopSniffer)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksStopSnifferCall, typeof(delCallBackForStopSniffer));

                _StopSnifferCallBack();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void tmrSample_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
         
        }
        #endregion

        #region Load Dll
        IntPtr SV_DllPntr = IntPtr.Zero;
        IntPtr Client_DllPntr = IntPtr.Zero;

        /// <summary>
        /// Loads the Client library from the application folder. A previously loaded handle is
        /// freed first and followed by a 500 ms pause. The handle is zeroed before reloading, so a
        /// failed load leaves it at zero and returns false.
        /// </summary>
        public bool LoadClientDll()
        {
            try
            {
                if (Client_DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(Client_DllPntr);
                    Thread.Sleep(500);
                }
                Client_DllPntr = IntPtr.Zero;
                Client_DllPntr = LoadLibrary((Application.StartupPath + "\\Client"));
                if (Client_DllPntr == IntPtr.Zero)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same reload sequence as LoadClientDll. Every export lookup in this class uses the handle
        /// set here.
        /// </summary>
        public bool LoadSVDll()
        {
            try
            {
                if (SV_DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(SV_DllPntr);
                    Thread.Sleep(500);
                }
                SV_DllPntr = IntPtr.Zero;
                // Loading again after FreeLibrary gives a new handle, so delegates resolved from
                // the old one must not be called afterwards.
                SV_DllPntr = LoadLibrary((Application.StartupPath + "\\GSServer"));
                if (SV_DllPntr == IntPtr.Zero)
                    return false;
                // Set only on a successful load.
                m_GlobalVars._AlreadyLoaded = true;
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Registers readStatusFeedback through InitializePCAPloading for PCAP replay. The delegate
        /// is stored in m_DelStatusFeedback to keep it reachable.
        /// </summary>
        public bool statusFeedbackCallBacks()
        {
            try
            {
                m_DelStatusFeedback = new delCallBackForStatusFeedback(readStatusFeedback);

                PntrGetCallBacksForStatusFeedback = GetProcAddress(SV_DllPntr, "InitializePCAPloading");
                if (PntrGetCallBacksForStatusFeedback == IntPtr.Zero)
                    return false;

                _StatusFeedbackCallBack = (delStatusFeedbackCallBack)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksForStatusFeedback, typeof(delStatusFeedbackCallBack));

                _StatusFeedbackCallBack(m_DelStatusFeedback);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }
        /// <summary>
        /// Maps the replay end word "SV_PLOT_STOP" onto the same bufferOver flag and "BUFFER:0"
        /// event that live capture uses.
        /// </summary>
        private void readStatusFeedback(string status)
        {
            try
            {
                if (status.Equals("SV_PLOT_STOP"))
                {
                    Thread.Sleep(3);
                    m_GlobalVars.m_SVScanInstnce.bufferOver = true;
                    if (OnNewStatus != null)
                    {
                        OnNewStatus("BUFFER:0");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks returnSVIDlistFromPcap to summarise the streams in a PCAP file. Returns null when
        /// the export is missing, the returned array address is not positive or anything throws;
        /// otherwise returns one struct per reported entry, possibly none.
        /// </summary>
        public List<PCAPSV_Struct> getSVIDList(String pCapFile)
        {
            String output = string.Empty;
            List<PCAPSV_Struct> lInvstLst = new List<PCAPSV_Struct>();
            

            try
            {
                PCAP_SVID_List _PCAP_SVID_list;
                _PCAP_SVID_list = new PCAP_SVID_List();

                byte[] buff1 = new byte[257];
                PntrReturnSVIDList = GetProcAddress(SV_DllPntr, "returnSVIDlistFromPcap");
                if (PntrReturnSVIDList == IntPtr.Zero)
                    return null;
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);
                _returnSVIDList = (delReturnSVIDlistFromPcap)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrReturnSVIDList, typeof(delReturnSVIDlistFromPcap));
                // The library writes the count and array address into _PCAP_SVID_list; the error
                // buffer is not read afterwards.
                _returnSVIDList(pCapFile,ref _PCAP_SVID_list, pntr_one, 256);
                IntPtr inside_pnt_one = _PCAP_SVID_list.PCAP_SVID;
                if (inside_pnt_one.ToInt32() <= 0)
                {
                    return null;
                }
                PCAPSV_Struct tLine;
                // Reads iNoOfPcap_SVID entries. Entry k is read from the array base plus k times
                // the struct size.
                for (int i = 0; i < _PCAP_SVID_list.iNoOfPcap_SVID; i++)
                {
                    tLine = (PCAPSV_Struct)Marshal.PtrToStructure(inside_pnt_one, typeof(PCAPSV_Struct));
                    // Moves to the next element by the marshalled struct size, which must equal
                    // the native element size.
                    inside_pnt_one = (IntPtr)((Int32)inside_pnt_one + Marshal.SizeOf(tLine));
                    lInvstLst.Add(tLine);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }

            return lInvstLst;
        }


        /// <summary>
        /// Registers readSVPckts, the one-sample-per-call handler, through initializeSV.
        /// </summary>
        private bool ReadSVCallBacks()
        {
            try
            {
                m_DelReadSV = new delCallBackForReadSVFile(readSVPckts);

                m_GCHanldeReadSVDel = GCHandle.Alloc(m_DelReadSV);

                PntrGetCallBacksForReadSVFile = GetProcAddress(SV_DllPntr, "initializeSV");
                if (PntrGetCallBacksForReadSVFile == IntPtr.Zero)
                    return false;

                _ReadSVCallBack = (delReadSVFileCallBack)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksForReadSVFile, typeof(delReadSVFileCallBack));

                _ReadSVCallBack(m_DelReadSV);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Registers readSVDataPacktArray, the block handler, through initializeSVex. Both
        /// initialisers call this one.
        /// </summary>
        private bool ReadSVCallBacksNew()
        {
            try
            {
                m_DelReadSVData = new delCallBackForReadSVData(readSVDataPacktArray);

                PntrGetCallBacksForReadSVData = GetProcAddress(SV_DllPntr, "initializeSVex");
                if (PntrGetCallBacksForReadSVData == IntPtr.Zero)
                    return false;

                _ReadSVDataCallBack = (delReadSVDataCallBack)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksForReadSVData, typeof(delReadSVDataCallBack));

                _ReadSVDataCallBack(m_DelReadSVData);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Registers AddToSampledValueList through RegisterSmvCallBackNew for stream discovery.
        /// </summary>
        private bool RegSVCallBacks()
        {
            try
            {
                m_DelRegSV = new delCallBackForRegisterSV(AddToSampledValueList);

                m_GCHanldeRegSVDel = GCHandle.Alloc(m_DelRegSV);

                PntrGetCallBacksFunctionCall = GetProcAddress(SV_DllPntr, "RegisterSmvCallBackNew");
                if (PntrGetCallBacksFunctionCall == IntPtr.Zero)
                    return false;

                _RegisterSVCallBack = (delRegisterSVCallBack)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksFunctionCall, typeof(delRegisterSVCallBack));

                _RegisterSVCallBack(m_DelRegSV);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStatus(string statusValue);

        /// <summary>
        /// Null or empty status strings are dropped here, so statusDisplay never sees them.
        /// </summary>
        private void StatusCallBack(string statusString)
        {
            if (String.IsNullOrEmpty(statusString))
                return;
            try
            {
                statusDisplay(statusString);
            }
            catch
            {
            }
        }
       
        /// <summary>
        /// Registers StatusCallBack through InitalizeStatus; the delegate is stored in
        /// m_DelRegStatus to keep it reachable.
        /// </summary>
        private bool RegStatusCallBacks()
        {
            try
            {
                m_DelRegStatus = new delCallBackForStatus(StatusCallBack);

                PntrGetCallBacksFunctionStatus = GetProcAddress(SV_DllPntr, "InitalizeStatus");
                if (PntrGetCallBacksFunctionStatus == IntPtr.Zero)
                    return false;

                _RegisterStatusCallBack = (delRegisterStatusCallBack)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksFunctionStatus, typeof(delRegisterStatusCallBack));

                _RegisterStatusCallBack(m_DelRegStatus);

                return true;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Starts subscription through loadSVsubscription on the network card named in GStaticVars.
        /// The loopback address, an empty third string and the MAC-range flag are passed. The
        /// export's int result is not checked.
        /// </summary>
        private bool LoadSVCallBack()
        {
            try
            {
                PntrGetCallBacksLoadFunctionCall = GetProcAddress(SV_DllPntr, "loadSVsubscription");
                if (PntrGetCallBacksLoadFunctionCall == IntPtr.Zero)
                    return false;

                _LoadSVCallBack = (delCallBackForLoadSV)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksLoadFunctionCall, typeof(delCallBackForLoadSV));


                string sName = "";
                string[] sSplitData = { ":" };
                // Takes the part after the first colon. For example, "eth:card0" gives "card0",
                // "a:b:c" gives "b", and text without a colon is used whole after trimming.
                string[] sVal = GStaticVars.sCurrentNetworkCardID_forSV.Split(sSplitData, StringSplitOptions.None);
                if (sVal.Length > 1)
                {
                    sName = sVal[1].Trim();
                }
                else
                {
                    sName = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }
                if (!m_GlobalVars._MACRangeEnabled)
                    _LoadSVCallBack(sName, "127.0.0.1", "", false);
                else
                    _LoadSVCallBack(sName, "127.0.0.1", "", true);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Starts live scanning through startSVscanning on the same card name as LoadSVCallBack.
        /// Error text is shown in a message box but still returns true; only a missing export or an
        /// exception gives false.
        /// </summary>
        public bool StartSVSubscription(bool isTriggered)
        {
            try
            {
                PntrGetCallBackStartSVScanning = GetProcAddress(SV_DllPntr, "startSVscanning");
                if (PntrGetCallBackStartSVScanning == IntPtr.Zero)
                    return false;

                _startSVScanning = (delCallBackForSVScanning)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStartSVScanning, typeof(delCallBackForSVScanning));
                String sName = "";
                string[] sSplitData = { ":" };
                string[] sVal = GStaticVars.sCurrentNetworkCardID_forSV.Split(sSplitData, StringSplitOptions.None);
                if (sVal.Length > 1)
                {
                    sName = sVal[1].Trim();
                }
                else
                {
                    sName = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }

               
                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);

                // The card name crosses as an ANSI HGlobal string.
                IntPtr pnt = Marshal.StringToHGlobalAnsi(sName);
                if (!m_GlobalVars._MACRangeEnabled)
                    _startSVScanning(pnt, pntr_one, 256, false);
                else
                    _startSVScanning(pnt, pntr_one, 256, true);
                if (string.IsNullOrEmpty(Marshal.PtrToStringAnsi(pntr_one).Trim()) == false)
                {
                    MessageBox.Show(Marshal.PtrToStringAnsi(pntr_one), frmParent.confirmMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// These three look up index membership in the static lists shared by all instances.
        /// </summary>
        public static bool getQualityValue(int Index)
        {
            if (qualityValue.Contains(Index))
            {
                return true;
            }
            return false;


        }
        public static bool getRefTimePresent(int Index)
        {
            if (refTimePresent.Contains(Index))
            {
                return true;
            }
            return false;
        }
        public static bool getSmplRatePresent(int Index)
        {
            if (smplRatePresent.Contains(Index))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Besides the static index sets, empties the sample-rate collections in m_GlobalVars.
        /// </summary>
        public void clearAll()
        {
            qualityValue.Clear();
            refTimePresent.Clear();
            smplRatePresent.Clear();
            m_GlobalVars.SmplRateCollection.Clear();
            m_GlobalVars.SmplCollectionDisplay.Clear();
        }

        /// <summary>
        /// Set by startSniffer from frmSVTrend.getTimeStamp at the start of each session.
        /// </summary>
        private bool lSourceTimeStamp;

        /// <summary>
        /// _queueLock serialises readSVPckts so two end-of-data callbacks cannot run
        /// startSVComtrade at the same time.
        /// </summary>
        private object _queueLock = new object();
        private object _svLock = new object();

        /// <summary>
        /// Discovery callback for each received stream frame. It does nothing without a subscriber
        /// or with additional SV display disabled. The first time a (svID, source MAC) pair is
        /// seen, a dataset is created, stored, announced and entered in SmplCollectionDisplay with
        /// value 1; later frames re-announce the stored dataset.
        /// </summary>
        private void AddToSampledValueList(string svID,bool DatSetPres,string DatSet,
            ushort SmpCnt, char SmpSynch, bool RefrTmPres,
            uint sec, uint fraction, uint quality, bool SmpRatePres,
            ushort SmpRate, IntPtr lArray, ushort SmpLen, string multi_cast,
            string source_mac, string n, int q_index, int ASDU, 
            string AppID, int vlanID, int priority
            )
        {
            try
            {
                if (OnNewDatasetDiscovered!= null)
                {
                    // This test comes after the subscriber check, so the setting is read only when
                    // someone listens.
                    if (!m_GlobalVars._IsAdditionalSVDisplayEnabled)
                        return;
                    // Looks up the dataset by svID and source MAC, so the same svID from two
                    // senders gives two datasets.
                    SVDataSet svDataSet = findSVDataSet(svID, source_mac);

                    if (svDataSet == null)
                    {
                        _svDataSet = new SVDataSet(svID,q_index,DatSet,SmpCnt,SmpRate,SmpLen,multi_cast,source_mac,sec,fraction,SmpSynch,ASDU,AppID,vlanID,priority);
                        m_GlobalVars._SVDatasetCollection.Add(_svDataSet);

                        OnNewDatasetDiscovered(_svDataSet, q_index);
                        // The key is svID and MAC joined with no separator; for example, "SV1" and
                        // "AA" give "SV1AA".
                        if (!m_GlobalVars.SmplCollectionDisplay.ContainsKey(svID + source_mac))
                        {
                            m_GlobalVars.SmplCollectionDisplay.Add(svID + source_mac, 1);
                        }
                    }
                    else
                    {
                        OnNewDatasetDiscovered(svDataSet, q_index);
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls startReadingSVfile; isTriggered is not used.
        /// </summary>
        public bool readSVFromFile(bool isTriggered)
        {
            bool sSuccess = true;
            try
            {
                PntrGetCallBacksReadSV = GetProcAddress(SV_DllPntr, "startReadingSVfile");
                if (PntrGetCallBacksReadSV == IntPtr.Zero)
                    return false;

                _readSVCallBack = (delCallBackForReadSV)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBacksReadSV, typeof(delCallBackForReadSV));

                _readSVCallBack();
                return sSuccess;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Starts plotting a PCAP through startPlotFromPCAP. Only a missing export or an exception
        /// gives false; text the library writes into the error buffer is not inspected here.
        /// </summary>
        public bool startPCAPSVFromFile(string filePath)
        {
            bool sSuccess = true;
            try
            {
                PntrGetCallBackStartSV = GetProcAddress(SV_DllPntr, "startPlotFromPCAP");
                if (PntrGetCallBackStartSV == IntPtr.Zero)
                    return false;

                _startPCAPSVCallBack = (delCallBackForStartPlotFromPCAP)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStartSV, typeof(delCallBackForStartPlotFromPCAP));

                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);

                _startPCAPSVCallBack(filePath, pntr_one, 256);
                return sSuccess;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Calls stopPlotFromPCAP. A missing export or an exception just returns, the exception
        /// after being logged.
        /// </summary>
        public void stopPCAPSVFromFile()
        {
            try
            {
                PntrGetCallBackStopSV = GetProcAddress(SV_DllPntr, "stopPlotFromPCAP");
                if (PntrGetCallBackStopSV == IntPtr.Zero)
                    return;

                _stopPCAPSVCallBack = (delCallBackForStopPlotFromPCAP)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStopSV, typeof(delCallBackForStopPlotFromPCAP));

                _stopPCAPSVCallBack();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fetches up to 1024 bytes of configuration text from returnCFGinfo and returns it
        /// trimmed. A missing export or an exception gives an empty string, and the error buffer is
        /// not read.
        /// </summary>
        public string getCFGInfo()
        {
            string cfgInfo = string.Empty;
            try
            {
                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);

                byte[] buff2 = new byte[1025];
                IntPtr pntr_two = Marshal.AllocHGlobal(buff2.Length);
                Marshal.Copy(pntr_two, buff2, 0, 1025);

                PntrReturnCFGinfo = GetProcAddress(SV_DllPntr, "returnCFGinfo");
                if (PntrReturnCFGinfo == IntPtr.Zero)
                    return cfgInfo;

                _returnCFGinfo = (delReturnCFGinfo)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrReturnCFGinfo, typeof(delReturnCFGinfo));

                _returnCFGinfo(pntr_two, 1024, pntr_one, 256);
                cfgInfo = Marshal.PtrToStringAnsi(pntr_two).Trim();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return cfgInfo;
            }
            return cfgInfo;
        }

        /// <summary>
        /// Fetches up to 1024 bytes of per-stream rate text from returnSamplePerSecond, returned
        /// trimmed, or an empty string on failure.
        /// </summary>
        public string getSamplePerSecondInfo()
        {
            string svInfo = string.Empty;
            try
            {
                byte[] buff1 = new byte[1025];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 1025);

                PntrReturnSVinfo = GetProcAddress(SV_DllPntr, "returnSamplePerSecond");
                if (PntrReturnSVinfo == IntPtr.Zero)
                    return svInfo;

                _returnSVinfo = (delReturnSamplePerSecond)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrReturnSVinfo, typeof(delReturnSamplePerSecond));

                _returnSVinfo(pntr_one, 1024);
                svInfo = Marshal.PtrToStringAnsi(pntr_one).Trim();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return svInfo;
            }
            return svInfo;
        }

        /// <summary>
        /// Only svIDLst is used. The thread is a foreground thread, so it keeps the process alive
        /// until demoLoop returns.
        /// </summary>
        public void startDemo(List<string> macAddLst, List<string> svIDLst, List<string> cnlLst, List<string> smplRateLst)
        {
            demoSVIDLst = svIDLst;
            Thread demoThread = new Thread(demoLoop);
            demoThread.Start();
        }

        /// <summary>
        /// Runs 15000 iterations with a 1 ms sleep each, so it lasts at least about 15 seconds. The
        /// counter wraps from 4000 to 0. It publishes the demo SV list as lstSVID before looping.
        /// </summary>
        private void demoLoop()
        {
            int loopCounter = 0;
            uint smplCounter = 0;
            lstSVID = demoSVIDLst;
            while (true)
            {
                smplCounter++;
                if (smplCounter > 4000)
                {
                    smplCounter = 0;
                }
                loopCounter++;
                if (loopCounter > 15000)
                {
                    return;
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Block callback from initializeSVex. Each pointer addresses itemCount floats, which are
        /// copied into managed arrays before the callback returns. For example, an itemCount of 80
        /// gives 24 channel arrays of 80 plus six metadata arrays of 80. The result is queued on
        /// SVOrginObjectList for dataProcess, and any failure is logged and the block dropped.
        /// </summary>
        private void readSVDataPacktArray(IntPtr wave1, IntPtr wave2, IntPtr wave3, IntPtr wave4,
            IntPtr wave5, IntPtr wave6, IntPtr wave7, IntPtr wave8, IntPtr wave9, IntPtr wave10, IntPtr wave11, IntPtr wave12,
            IntPtr wave13, IntPtr wave14, IntPtr wave15, IntPtr wave16, IntPtr wave17, IntPtr wave18, IntPtr wave19, IntPtr wave20, IntPtr wave21,
            IntPtr wave22, IntPtr wave23, IntPtr wave24, IntPtr RefrTmPres, IntPtr sec, IntPtr fraction, IntPtr dataStatus, IntPtr SampleCount, string SVID, string MACAddress, IntPtr timeVal, UInt32 itemCount)
        {
            try
            {
                int count = (int)itemCount;
                // The wave pointers are listed in channel order, so channel n is waveLst[n - 1].
                IntPtr[] wavePtrs = { wave1, wave2, wave3, wave4, wave5, wave6, wave7, wave8, wave9, wave10, wave11, wave12,
                    wave13, wave14, wave15, wave16, wave17, wave18, wave19, wave20, wave21, wave22, wave23, wave24 };
                List<float[]> waveLst = new List<float[]>();
                foreach (IntPtr wavePtr in wavePtrs)
                {
                    waveLst.Add(convertIntPtrToCollection(wavePtr, count));
                }

                // The metadata pointers are read as floats too, with the same itemCount length.
                svOrg = new SVOrginObject(waveLst, convertIntPtrToCollection(RefrTmPres, count), convertIntPtrToCollection(sec, count),
                    convertIntPtrToCollection(fraction, count), convertIntPtrToCollection(dataStatus, count), convertIntPtrToCollection(SampleCount, count),
                    SVID, MACAddress, convertIntPtrToCollection(timeVal, count), itemCount);
                // The enqueue runs on the library's callback thread while dataProcess dequeues on
                // the reader thread.
                m_GlobalVars.SVOrginObjectList.Enqueue(svOrg);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies itemCount floats from native memory. A zero pointer or a failed copy leaves the
        /// array zero-filled rather than failing the caller. An itemCount that became negative when
        /// cast from UInt32 throws in the array allocation, outside the try.
        /// </summary>
        private float[] convertIntPtrToCollection(IntPtr intPtr, int itemCount)
        {
            float[] values = new float[itemCount];
            try
            {
                Marshal.Copy(intPtr, values, 0, itemCount);
            }
            catch
            {
            }
            return values;
        }

        /// <summary>
        /// Per-sample callback from initializeSV. Only dataStatus == 1 is acted on: it creates the
        /// folder in the static filePath if needed and starts COMTRADE conversion of
        /// "&lt;filePath&gt;\&lt;fileName&gt;.PCAP". Channel values and other statuses are ignored.
        /// </summary>
        private void readSVPckts(float wave1, float wave2, float wave3, float wave4,
           float wave5, float wave6, float wave7, float wave8, float wave9, float wave10, float wave11, float wave12,
            float wave13, float wave14, float wave15, float wave16, float wave17, float wave18, float wave19, float wave20, float wave21,
            float wave22, float wave23, float wave24, string SVID, bool RefrTmPres, UInt32 sec, UInt32 fraction, UInt32 dataStatus, string MACAddress, UInt32 SampleCount)
        {
            try
            {
                lock (_queueLock)
                {
                    // fileName and filePath must already be set by savingSVpackets, since this
                    // path reads the static values set there.
                    if (dataStatus == 1)
                    {
                        string strFilePath = filePath;
                        if (!Directory.Exists(strFilePath))
                        {
                            Directory.CreateDirectory(strFilePath);
                        }
                        string strFileName = fileName;
                        startSVComtrade(strFilePath + "\\" + strFileName + ".PCAP", strFileName, strFilePath);
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reader-thread loop that moves queued blocks to per-stream queues until startDataProcess
        /// is cleared.
        /// </summary>
        private void dataProcess()
        {
            while (startDataProcess)
            {
                try
                {
                    // The sleep only pauses; the dequeue below is still attempted, and any
                    // exception it raises is swallowed before the next pass.
                    if (m_GlobalVars.SVOrginObjectList.Count == 0)
                    {
                        Thread.Sleep(1);
                    }
                    SVOrginObject svObject = m_GlobalVars.SVOrginObjectList.Dequeue();
                    if (svObject != null)
                    {
                        // The key "svID_MAC" is looked up in svMACLst, and the index is position
                        // plus one. For example, with ["A_01", "B_02"], stream "B" from MAC "02"
                        // gives 2, and an unknown stream gives 0.
                        int streamIndex = svMACLst.FindIndex(svMAC => svMAC.Equals(svObject.SVID + "_" + svObject.MACAddress)) + 1;
                        bool dataFlag = false;
                        // The block's sample rate comes from the SVMapping entry with the same
                        // index, or 0 if none matches.
                        SVRuntimeValue runtimeValue = new SVRuntimeValue(streamIndex, 0, 0, ref svObject.svChnlVal, 0, 0, false, getSmplRate(streamIndex), 0, svObject.timeAxis, dataFlag, svObject.dataCount);
                        // Only indices 1 to 3 have queues. Blocks for unknown streams or a fourth
                        // or later stream are dropped.
                        switch (streamIndex)
                        {
                            case 1:
                                m_GlobalVars.ValueChangesList.Enqueue(runtimeValue);
                                break;
                            case 2:
                                m_GlobalVars.ValueChangesList2.Enqueue(runtimeValue);
                                break;
                            case 3:
                                m_GlobalVars.ValueChangesList3.Enqueue(runtimeValue);
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Linear search for the first dataset with matching svID and source MAC; null if none.
        /// </summary>
        private SVDataSet findSVDataSet(string svID, string srcMACAdd)
        {
            SVDataSet svDataSet = null;
            foreach (SVDataSet _svDataSet in m_GlobalVars._SVDatasetCollection)
            {
                if ((_svDataSet.svID == svID) && (_svDataSet.SourceMACAdd == srcMACAdd))
                {
                    svDataSet = _svDataSet;
                    break;
                }
            }
            return svDataSet;
        }

        public static int getSmplRate()
        {
            return mSmplRate;
        }
        /// <summary>
        /// Returns the rate of the first SVMapping whose index matches, or 0 if none matches.
        /// </summary>
        private int getSmplRate(int qIndex)
        {
            int pSmplRate = 0;
            foreach (SVMapping mapSVMap in m_GlobalVars._SVMapping)
            {
                if (mapSVMap._svIndex == qIndex)
                {
                    pSmplRate = mapSVMap._svRate;
                    break;
                }
            }
            return pSmplRate;
        }

        /// <summary>
        /// Adds a fixed sample dataset once and announces it with index 1. It calls
        /// OnNewDatasetDiscovered without a null check, so it needs a subscriber.
        /// </summary>
        private void TestSetup()
        {
            SVDataSet svDataSetInfo = new SVDataSet("SvSample", 1, "", 10, 2400, 64, "df-df-df-fd-ss", "df-dd-fd-sf-ds", 422300, 32, Convert.ToChar(0x00), 1, "", 0,0);
            if (!m_GlobalVars._SVDatasetCollection.Contains(svDataSetInfo))
            {
                m_GlobalVars._SVDatasetCollection.Add(svDataSetInfo);
                OnNewDatasetDiscovered(svDataSetInfo, 1);
            }
        }
        /// <summary>
        /// Builds a sample dataset whose byte array holds the four bytes of the first number of a
        /// random permutation of 1 to 100.
        /// </summary>
        private SVDataSet setSampleData()
        {
            Random lRandom = new Random();

            int[] Numbers = Enumerable.Range(1, 100).OrderBy(i => lRandom.Next()).ToArray();
            Byte[] lArray = BitConverter.GetBytes(Numbers[0]);
            Buffer.BlockCopy(Numbers, 0, lArray, 0, lArray.Length);

            SVDataSet m_SVData = new SVDataSet("SvSample", 1, 4000, 2400, "df-dd-fd-sf-ds",lArray, DateTime.Now);

            return m_SVData;
        
        }

        #region IDisposable Members

        /// <summary>
        /// Empty, so disposing releases nothing; see the finalizer note above.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Per-sample callback shape: one value for each of 24 channels plus stream identity,
        /// timing, a status word, the MAC and the sample count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSVFile(float wave1, float wave2, float wave3, float wave4,
           float wave5, float wave6, float wave7, float wave8, float wave9, float wave10, float wave11, float wave12,
            float wave13, float wave14, float wave15, float wave16, float wave17, float wave18, float wave19, float wave20, float wave21,
            float wave22, float wave23, float wave24, string SVID, bool RefrTmPres, UInt32 sec, UInt32 fraction, UInt32 isInterpolated, string macAddress, UInt32 smplCount);

        /// <summary>
        /// Block callback shape: 24 channel arrays and five metadata arrays of itemCount values
        /// each, the stream's svID and MAC, and a time-axis array of the same length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSVData(IntPtr wave1, IntPtr wave2, IntPtr wave3, IntPtr wave4,
            IntPtr wave5, IntPtr wave6, IntPtr wave7, IntPtr wave8, IntPtr wave9, IntPtr wave10, IntPtr wave11, IntPtr wave12,
            IntPtr wave13, IntPtr wave14, IntPtr wave15, IntPtr wave16, IntPtr wave17, IntPtr wave18, IntPtr wave19, IntPtr wave20, IntPtr wave21,
            IntPtr wave22, IntPtr wave23, IntPtr wave24, IntPtr RefrTmPres, IntPtr sec, IntPtr fraction, IntPtr dataStatus, IntPtr SampleCount, string SVID, string MACAddress,IntPtr timeAxis,UInt32 itemCount);

        /// <summary>
        /// Discovery callback shape. The parameters bind by position to AddToSampledValueList, so
        /// the order here fixes which native argument lands in which parameter there.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForRegisterSV(string svID, bool DatSetPres, string DatSet,
           UInt16 SmpCnt, char SmpSynch, bool RefrTmPres,
           UInt32 sec, UInt32 fraction, UInt32 quality, bool SmpRatePres,
           UInt16 SmpRate, IntPtr lArray, UInt16 SmpLen, string source_mac, string multi_cast, string n, int q_index,int nASDU,string AppID, int vlanID,int priority);

        delCallBackForStartSniffer _StartSnifferCallBack;
        IntPtr PntrGetCallBacksStartSnifferCall = IntPtr.Zero;

        delCallBackForSetGOOSETrigger _SetGOOSETriggerCallBack;
        IntPtr PntrGetCallBacksSetGOOSETriggerCall = IntPtr.Zero;

        delCallBackForScaleFactor _ScaleFactorCallBack;
        IntPtr PntrGetCallBacksScaleFactorCall = IntPtr.Zero;

        delCallBackForAlignCOMTRADE _AlignCOMTRADECallBack;
        IntPtr PntrGetCallBacksAlignCOMTRADE = IntPtr.Zero;
        delCallBackForSetSvTrigger _SetSvTriggerCallBack;
        IntPtr PntrGetCallBacksSetSVTriggerCall = IntPtr.Zero;

        /// <summary>
        /// Sends the SV ID, source MAC and destination MAC filter lists from m_GlobalVars to
        /// setSVfilter as ANSI pointer arrays, each with its own count. The strings are allocated
        /// before the export lookup. A missing export or any exception returns silently.
        /// </summary>
        public void setSVFilter()
        {
            try
            {
                List<IntPtr> macLst = new List<IntPtr>();
                foreach (string macAdd in m_GlobalVars.SrcMACFltrLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(macAdd);
                    macLst.Add(pnt_one);
                }
                List<IntPtr> svIdLst = new List<IntPtr>();
                foreach (string svId in m_GlobalVars.SVIDFltrLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(svId);
                    svIdLst.Add(pnt_one);
                }
                List<IntPtr> dstMacLst = new List<IntPtr>();
                foreach (string macAddD in m_GlobalVars.DestMACFltrLst)
                {
                    IntPtr pnt_one = Marshal.StringToHGlobalAnsi(macAddD);
                    dstMacLst.Add(pnt_one);
                }
                PntrSetSVfilter = GetProcAddress(SV_DllPntr, "setSVfilter");
                if (PntrSetSVfilter == IntPtr.Zero)
                    return;

                _setSVfilter = (delSetSVfilter)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrSetSVfilter, typeof(delSetSVfilter));

                _setSVfilter(svIdLst.ToArray(), m_GlobalVars.SVIDFltrLst.Count, macLst.ToArray(), m_GlobalVars.SrcMACFltrLst.Count,
                    dstMacLst.ToArray(), m_GlobalVars.DestMACFltrLst.Count);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls freeSVIDlist; failures are silent.
        /// </summary>
        public void setSVFree()
        {
            try
            {
                PntrSetSVFree = GetProcAddress(SV_DllPntr, "freeSVIDlist");
                if (PntrSetSVFree == IntPtr.Zero)
                    return;

                _setSVFree = (delSetSVFree)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrSetSVFree, typeof(delSetSVFree));

                _setSVFree();
            }
            catch
            {
            }
            
        }

        IntPtr PntrSetSVfilter = IntPtr.Zero;
        IntPtr PntrSetSVFree = IntPtr.Zero;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delSetSVfilter(IntPtr[] ptrSVID,  int SVID_Size, IntPtr[] ptrSMAC, int SMAC_Size,IntPtr[] ptrDMAC,  int DMAC_Size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delSetSVFree();

        delSetSVfilter _setSVfilter;
        delSetSVFree _setSVFree;

        IntPtr PntrGetCallBackStartGoose = IntPtr.Zero;
        delCallBackForStartGoose _startGoose;
        IntPtr PntrGetCallBackStopGoose = IntPtr.Zero;
        delCallBackForStopGoose _stopGoose;

        /// <summary>
        /// Starts GOOSE subscription through start_goose_sub on the card name derived as in
        /// StartSVSubscription. Error text is shown in a message box but still returns true; a
        /// missing export or an exception gives false without logging.
        /// </summary>
        internal bool startGoose()
        {
            try
            {
                PntrGetCallBackStartGoose = GetProcAddress(SV_DllPntr, "start_goose_sub");
                if (PntrGetCallBackStartGoose == IntPtr.Zero)
                    return false;

                _startGoose = (delCallBackForStartGoose)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStartGoose, typeof(delCallBackForStartGoose));
                String sName = "";
                string[] sSplitData = { ":" };
                string[] sVal = GStaticVars.sCurrentNetworkCardID_forSV.Split(sSplitData, StringSplitOptions.None);
                if (sVal.Length > 1)
                {
                    sName = sVal[1].Trim();
                }
                else
                {
                    sName = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }


                byte[] buff1 = new byte[257];
                IntPtr pntr_one = Marshal.AllocHGlobal(buff1.Length);
                Marshal.Copy(pntr_one, buff1, 0, 257);

                IntPtr pnt = Marshal.StringToHGlobalAnsi(sName);
                if (!m_GlobalVars._MACRangeEnabled)
                    _startGoose(pnt, pntr_one, 256);
                else
                    _startGoose(pnt, pntr_one, 256);
                if (string.IsNullOrEmpty(Marshal.PtrToStringAnsi(pntr_one).Trim()) == false)
                {
                    MessageBox.Show(Marshal.PtrToStringAnsi(pntr_one), frmParent.confirmMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Calls stop_goose_sub; returns false without logging if the export is missing or the call
        /// throws.
        /// </summary>
        internal bool stopGoose()
        {
            try
            {
                PntrGetCallBackStopGoose = GetProcAddress(SV_DllPntr, "stop_goose_sub");
                if (PntrGetCallBackStopGoose == IntPtr.Zero)
                    return false;

                _stopGoose = (delCallBackForStopGoose)
                           Marshal.GetDelegateForFunctionPointer(
                           PntrGetCallBackStopGoose, typeof(delCallBackForStopGoose));
                _stopGoose();
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
