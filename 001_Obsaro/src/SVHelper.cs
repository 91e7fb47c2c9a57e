/*
 * Wraps a native sampled-value driver library that is loaded at run time with LoadLibrary and
 * driven through exports fetched with GetProcAddress and turned into typed delegates. Managed
 * callbacks are handed to the library for three kinds of input: discovery of new streams, arrays
 * of decoded samples, and status strings. The sample callback queues each batch in a global queue,
 * and a worker thread started by startSniffer routes each batch to one of three per-stream plot
 * queues. Status strings drive progress reports and stop that worker once a DAT:0 status arrives;
 * the same final status text is then used to write a COMTRADE configuration file and a quality
 * variant of it. Nearly every call needs the library loaded first by InitializeDriver or
 * InitializeDriverPCAP, and startSniffer must run before the worker can map samples to streams.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Linq;
using System.Timers;

namespace Obsaro
{
    /// <summary>
    /// Marked serializable, yet it holds native handles, delegates, a thread and stream writers.
    /// startScanning and the status handlers act on the instance stored in
    /// m_GlobalVars.m_SVScanInstnce rather than on this one, so that shared instance is the one
    /// whose driver and flags matter.
    /// </summary>
    [Serializable]
    public class SVHelper : IDisposable
    {
        #region Fields
        const int sampleSize = 240;


        /// <summary>
        /// Shared application state: the selected SV item names, the sample queues, the stream
        /// mappings and the instance reached as m_SVScanInstnce all come from here.
        /// </summary>
        public GlobalVariables m_GlobalVars;
        /// <summary>
        /// Created in the constructor with an initial capacity of 10001.
        /// </summary>
        private Queue<string> m_DiscvMsgQueue;

        private delForSVRead DelSVRead = null;
        private IntPtr PntrGetSVData = new IntPtr();

        /// <summary>
        /// Static, so every instance shares the capture name and folder. savingSVpackets sets both
        /// and readSVPckts reads them to find the PCAP. GenerateCFGFile then overwrites filePath
        /// with the COMTRADE output folder, which the Total:0|DAT:-1 branch of statusDisplay uses
        /// to find the .DAT file.
        /// </summary>
        private static string fileName = string.Empty;
        private static string filePath = string.Empty;

        public event StatusEventHandler OnNewStatus;
        public event DiscoverNewDatasetEventHandler OnNewDatasetDiscovered;
        public event delRealTimeSVUpdated RealTimeSVUpdated;

        // holds handles to SV.Dll mods
        private IntPtr SV_DllPntr = new IntPtr();
        /// <summary>
        /// Set on the shared instance when the driver reports BUFFER:0 or the PCAP feedback reports
        /// SV_PLOT_STOP, and cleared by startSniffer.
        /// </summary>
        public bool bufferOver = false;
        public bool trgrHit = false;
        /// <summary>
        /// Compared with preTrigger * 1000 in GenerateCFGFile to choose between separate start and
        /// trigger times and a single shared time.
        /// </summary>
        public int triggerTime;

        /// <summary>
        /// Static index lists shared by all instances and read through getQualityValue,
        /// getRefTimePresent and getSmplRatePresent; listReset empties them at every driver start
        /// and sniffer start.
        /// </summary>
        static List<int> qualityValue = new List<int>();
        static List<int> refTimePresent = new List<int>();
        static List<int> smplRatePresent = new List<int>();

        /// <summary>
        /// Runs dataProcess. It is created and started by startSniffer, then joined for up to 100
        /// ms and aborted by statusDisplay when the final DAT:0 status arrives.
        /// </summary>
        private Thread readThread;


        /// <summary>
        /// Base name of the COMTRADE output. startSVComtrade sets it, startSniffer empties it, and
        /// statusDisplay builds the .CFG and .DAT names from it.
        /// </summary>
        private string cfgFileName = string.Empty;
        private DateTime snifferStartTime = DateTime.Now;

        /// <summary>
        /// Holds the SVID list last passed to startSniffer.
        /// </summary>
        private List<string> lstSVID = new List<string>();
        private System.Timers.Timer tmrSample = new System.Timers.Timer(1d);
        /// <summary>
        /// startSniffer sets this to the last entry of its sample rate list. GenerateCFGFile writes
        /// it as the sampling rate and falls back to 4800 when it is empty.
        /// </summary>
        private string plottingSmplRate = string.Empty;
        private string strJitter = string.Empty;
        private List<string> scaleFactorList = new List<string>();
        private List<string> offSetList = new List<string>();
        /// <summary>
        /// Entries are SVID_MAC keys. dataProcess uses a sample's key position plus one as its
        /// stream index, so the order of this list decides which plot queue receives each stream.
        /// </summary>
        private List<string> svMACLst = new List<string>();
        private List<string> svList = new List<string>();
        private DateTime lDateTime = DateTime.Now;
        /// <summary>
        /// Serialises readSVPckts, so concurrent end-of-data notifications run their COMTRADE
        /// conversions one after another.
        /// </summary>
        private object _queueLock = new object();
        private object _svLock = new object();
        private List<string> demoSVIDLst = new List<string>();
        public bool drawStart = true;
        private DateTime nextDataTime = DateTime.Now;
        /// <summary>
        /// Both buffers are fixed at sampleSize elements.
        /// </summary>
        private DateTime[] timeStamps = new DateTime[sampleSize];
        private double[] dataSeriesA = new double[sampleSize];

        private StreamWriter _Writer1;
        /// <summary>
        /// Last batch built by readSVDataPacktArray before it was queued.
        /// </summary>
        private SVOrginObject svOrg;
        /// <summary>
        /// Loop flag for dataProcess. It is set true just before the worker starts and false when
        /// statusDisplay sees DAT:0, which ends the loop at its next check.
        /// </summary>
        private bool startDataProcess;
        private double xFactor;
        private StreamWriter SVSampleWriter;
        private frmSVTrend m_frmSVTrend;

        /// <summary>
        /// Delegate and raw pointer for getSVarrayPtr, filled by getSVArrayPtr.
        /// </summary>
        private delCallBackForGetSVArrayPtr _getSVArrayPtrSVCallBack;
        private IntPtr PntrGetCallBackStartGetSVArray = new IntPtr();
        private SV_DATA_STRUCT svDataStruct;


        #region Delegate for callback function to Initialize SV Driver
        //-----------------------------------------
        //| SV driver Initialization CallBacks  |
        //-----------------------------------------
        // Callback prototype for starting the SV scanning on a network card.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSVScanning(IntPtr network_card_name, IntPtr error_message, uint error_message_size, bool subscribeOutMACAddress);

        /// <summary>
        /// Each export is fetched into a raw pointer field and converted into a typed delegate
        /// field. The wrappers below repeat the lookup on every call, so each call uses the library
        /// that is loaded at that moment.
        /// </summary>
        private delCallBackForSVScanning _startSVScanning;
        private IntPtr PntrGetCallBackStartSVScanning = new IntPtr();
        #endregion

        #region Delegate for callback function to convert PCAP to COMTRADE
        //-----------------------------------------
        //| Initialize Comtrade PCAP conversion  |
        //-----------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartComtrade(string strPCapPath, string file_name, string file_path, IntPtr error_message, uint error_message_size);

        /// <summary>
        /// Converter export: takes the PCAP path, base name, output folder and an error buffer with
        /// its usable size.
        /// </summary>
        private delCallBackForStartComtrade _startSVComtrade;
        private IntPtr PntrGetCallBackStartSVComtrade = new IntPtr();

        public StreamWriter SVSampleWriter1 = null;
        #endregion




        #region Delegate for callback function to Start SVplotConfiguration
        // Callback prototype for the sniffer configuration.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartSniffer(IntPtr[] svLst, IntPtr[] cnlLst, IntPtr[] macLst, IntPtr[] smplRateLst, string[] typeLst, int streamCount, int delay, IntPtr errMsg, int errLength, int buffLimit);
 

        /// <summary>
        /// Delegate for SVplotConfiguration. The four IntPtr arrays hold ANSI strings allocated by
        /// startSniffer, one per stream, and streamCount tells the library how many entries to read
        /// from each array.
        /// </summary>
        private delCallBackForStartSniffer _StartSnifferCallBack;
        private IntPtr PntrGetCallBacksStartSnifferCall = new IntPtr();
        #endregion


        #region Delegate for callback function to scale factor and offset configuration
        // Callback prototype for the scale factor and offset configuration.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForScaleFactor(IntPtr[] scaleFactor, IntPtr[] offSetFactor, int streamCount, int timeDuration, int testDuration);


        /// <summary>
        /// Scale factors and offsets travel as ANSI strings, one per stream, together with the
        /// stream count and the two durations.
        /// </summary>
        private delCallBackForScaleFactor _ScaleFactorCallBack;
        private IntPtr PntrGetCallBacksScaleFactorCall = new IntPtr();
        #endregion

        #region Delegate for callback function to Align COMTRADE w.r.t. number of samples
        // Callback prototype for the Align COMTRADE to set number of samples.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForAlignCOMTRADE(int isAlignCOMTRADE, int[] delayLst);


        /// <summary>
        /// startSniffer calls this either with 1 and no array, or with 0 and the per-stream delay
        /// list.
        /// </summary>
        private delCallBackForAlignCOMTRADE _AlignCOMTRADECallBack;
        private IntPtr PntrGetCallBacksAlignCOMTRADE = new IntPtr();
        #endregion


        #region Delegate for callback function to SV trigger configuration
        // Callback prototype for the SV trigger configuration.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSetSvTrigger(int preTriggerTime, int postTriggerTime, int[] chnlSelect, double[] chnlValue, int[] chnlCdtn, int numSVstream);


        /// <summary>
        /// Takes 24 entries per SV stream in each of the three parallel arrays, so numSVstream
        /// streams need arrays of 24 * numSVstream elements.
        /// </summary>
        private delCallBackForSetSvTrigger _SetSvTriggerCallBack;
        private IntPtr PntrGetCallBacksSetSVTriggerCall = new IntPtr();
        #endregion

        #region Delegate for callback function to GOOSE trigger configuration
        // Callback prototype for the goose trigger configuration.

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSetGOOSETrigger(int preTriggerTime, int postTriggerTime, IntPtr[] gcRef, IntPtr[] dataSetRef, IntPtr[] rem_mac, int[] position_two, int[] triggerCondition, int[] variableType, IntPtr[] val, int number_of_goose_trigger);

        /// <summary>
        /// GOOSE trigger export: parallel arrays of references, MACs, positions, conditions, types
        /// and values, with number_of_goose_trigger giving how many entries to read from each.
        /// </summary>
        private delCallBackForSetGOOSETrigger _SetGOOSETriggerCallBack;
        private IntPtr PntrGetCallBacksSetGOOSETriggerCall = new IntPtr();
        #endregion
        #region Plot Refresh Counter
        /// <summary>
        /// Counts the status strings handled by statusDisplay; only a count of zero sends a status
        /// straight to parseStatusData.
        /// </summary>
        private int displayCounter = 0;
        #endregion

        /// <summary>
        /// Copied from the isTriggered argument of startSniffer. It decides whether trigger
        /// conditions reach the library and whether GenerateCFGFile computes separate start and
        /// trigger times.
        /// </summary>
        private bool plotWithTrigger;
        /// <summary>
        /// preTrigger is added in milliseconds to the trigger time written by GenerateCFGFile; both
        /// values are set outside the code shown here.
        /// </summary>
        internal int preTrigger = 0;
        internal int postTrigger = 0;
        #region Delegate for callback function to Saving SV packets
        // Callback prototype for the start saving of SV packets.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForSavingSVpackets(string file_name, string file_path, uint file_size, IntPtr error_message, uint error_message_size);

        /// <summary>
        /// Starts packet saving with a name, a folder, a size argument and an error buffer.
        /// </summary>
        private delCallBackForSavingSVpackets _SavingSVpacketsCallBack;
        private IntPtr PntrGetCallBacksSavingSVpackets = new IntPtr();
        #endregion

        #region Delegate for callback function to Freeing Requested SVID list.
        // Callback prototype for freeing the requested SVID list.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForFreeReqSVList();

        private delCallBackForFreeReqSVList _FreeReqSVListCallBack;
        private IntPtr PntrGetCallBacksFreeReqSVList = new IntPtr();
        #endregion

        #region Delegate for callback function to stop reading SV File Completely
        // Callback prototype for stopping the SV file reading.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForHardStopSVReading();

        /// <summary>
        /// The int result of stopReadingSVfile is not examined by HardStopSVReading.
        /// </summary>
        private delCallBackForHardStopSVReading _HardStopSVReadingCallBack;
        private IntPtr PntrGetCallBacksHardStopSVReading = new IntPtr();
        #endregion

        #region Delegate for stop scanning
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopScanning();

        private delCallBackForStopScanning _stopScanningCallBack;
        private IntPtr PntrGetCallBacksStopSVScanning = new IntPtr();
        #endregion

        #region Delegate for callback function to Stop Sniffer
        // Callback prototype for stopping the sniffer.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopSniffer();

        private delCallBackForStopSniffer _StopSnifferCallBack;
        private IntPtr PntrGetCallBacksStopSnifferCall = new IntPtr();
        #endregion

        #region Delegate for callback function to return status feedback Information
        //-----------------------------------------
        //| Initialize PCAP Converter into Feedback|
        //-----------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delCallBackForStatusFeedback(string statusFeedback);

        /// <summary>
        /// Kept in a field so the delegate stays reachable while the library holds a pointer to it;
        /// statusFeedbackCallBacks registers it.
        /// </summary>
        private delCallBackForStatusFeedback m_DelStatusFeedback = null;
        private IntPtr PntrGetCallBacksForStatusFeedback = new IntPtr();
        private delStatusFeedbackCallBack _StatusFeedbackCallBack;

        /// <summary>
        /// The registration exports use StdCall while the callbacks they receive use Cdecl; each
        /// attribute has to match the library's own declaration.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delStatusFeedbackCallBack(delCallBackForStatusFeedback ReadSVCallBack);
        #endregion

        #region Delegate for retrieve SVID List in PCAP file
        private delReturnSVIDlistFromPcap _returnSVIDList;
        private IntPtr PntrReturnSVIDList = new IntPtr();

        /// <summary>
        /// The library fills the struct with a count and a pointer to that many contiguous
        /// PCAPSV_Struct records, and it writes any error text into the buffer passed with it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delReturnSVIDlistFromPcap(string filePath, [MarshalAs(UnmanagedType.Struct)] ref PCAP_SVID_List PCAP_SVID_list, IntPtr error_message, uint error_message_size);
        #endregion

        #region Delegate for callback function to Read SV Data stored in SVFile.sv
        // Callback prototype for the read SV packets stored in SVData.sv file.
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadSVFileCallBack(delCallBackForReadSVFile ReadSVCallBack);
        /// <summary>
        /// Per-sample callback carrying 24 channel values as floats plus the stream identity and
        /// time fields; readSVPckts, the method bound to it, acts only on the end-of-data status.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSVFile(float wave1, float wave2, float wave3, float wave4, float wave5, float wave6, float wave7, float wave8, float wave9, float wave10, float wave11, float wave12, float wave13, float wave14, float wave15, float wave16, float wave17, float wave18, float wave19, float wave20, float wave21, float wave22, float wave23, float wave24, string SVID, bool RefrTmPres, uint sec, uint fraction, uint isInterpolated, string macAddress, uint smplCount);



        private delReadSVFileCallBack _ReadSVCallBack;
        private delCallBackForReadSVFile m_DelReadSV;
        /// <summary>
        /// A GCHandle taken on the delegate in ReadSVCallBacks keeps it from being collected while
        /// native code may still call it.
        /// </summary>
        System.Runtime.InteropServices.GCHandle m_GCHanldeReadSVDel;
        private IntPtr PntrGetCallBacksForReadSVFile = new IntPtr();
        #endregion
        #region Callback for reading sv File in new driver
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delReadSVDataCallBack(delCallBackForReadSVData ReadSVCallBack);
        /// <summary>
        /// Batch callback in which each IntPtr points at itemCount 32-bit floats, one array per
        /// channel and one per time or status field; readSVDataPacktArray copies each array into a
        /// managed array of that length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSVData(IntPtr wave1, IntPtr wave2, IntPtr wave3, IntPtr wave4, IntPtr wave5, IntPtr wave6, IntPtr wave7, IntPtr wave8, IntPtr wave9, IntPtr wave10, IntPtr wave11, IntPtr wave12, IntPtr wave13, IntPtr wave14, IntPtr wave15, IntPtr wave16, IntPtr wave17, IntPtr wave18, IntPtr wave19, IntPtr wave20, IntPtr wave21, IntPtr wave22, IntPtr wave23, IntPtr wave24, IntPtr RefrTmPres, IntPtr sec, IntPtr fraction, IntPtr dataStatus, IntPtr SampleCount, string SVID, string MACAddress, IntPtr timeAxis, uint itemCount);


        private delReadSVDataCallBack _ReadSVDataCallBack;
        private delCallBackForReadSVData m_DelReadSVData;
        private IntPtr PntrGetCallBacksForReadSVData = new IntPtr();
        #endregion
        #region Delegate for Track Value Changes
        /// <summary>
        /// Discovery callback raised for received frames. Marshaling binds arguments by position,
        /// not by name, so the parameter order of the bound method decides which value each
        /// parameter receives.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForRegisterSV(string svID, bool DatSetPres, string DatSet, ushort SmpCnt, char SmpSynch, bool RefrTmPres, uint sec, uint fraction, uint quality, bool SmpRatePres, ushort SmpRate, IntPtr lArray, ushort SmpLen, string source_mac, string multi_cast, string n, int q_index, int nASDU, string AppID, int vlanID, int priority);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterSVCallBack(delCallBackForRegisterSV RegCallBack);
        private IntPtr PntrGetCallBacksFunctionCall = new IntPtr();
        /// <summary>
        /// Keeps the discovery delegate reachable while the library holds it.
        /// </summary>
        System.Runtime.InteropServices.GCHandle m_GCHanldeRegSVDel;
        private delCallBackForRegisterSV m_DelRegSV;
        private delRegisterSVCallBack _RegisterSVCallBack;
        #endregion
        #region Delegate for Track Status 

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStatus(string statusValue);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delRegisterStatusCallBack(delCallBackForStatus RegCallBack);


        private delCallBackForStatus m_DelRegStatus;
        private delRegisterStatusCallBack _RegisterStatusCallBack;

        private IntPtr PntrGetCallBacksFunctionStatus = new IntPtr();
        #endregion
        #region Delegate to Load SV
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int delCallBackForLoadSV(string networkid, string ipaddress, string nullValue, bool subscribeOutMACAddress);
        private delCallBackForLoadSV _LoadSVCallBack;
        private IntPtr PntrGetCallBacksLoadFunctionCall = new IntPtr();

        /// <summary>
        /// Last data set created by AddToSampledValueList.
        /// </summary>
        private SVDataSet _svDataSet;
        private bool lSourceTimeStamp;
        private int _SampleCounter = 0;
        #endregion
        #region SV Delegate for callback function to Read SV Data stored in (SVFile.sv)

        //----------------------------------------------------------
        //| SV driver call back to Read SV Packets from (SVFile.sv)|
        //----------------------------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool delForSVRead(SV_DATA_ARRAY[] svArray);

        /// <summary>
        /// Receives the unmanaged block prepared by getSVArrayPtr.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForGetSVArrayPtr(IntPtr arryPtr);
        #endregion
        #region Delegate for callback function to read sv from file
        //-----------------------------------------
        //| Initialize to read SV or PCAP file   |
        //-----------------------------------------

        // Callback prototype for the start SV to read File.
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForReadSV();

        public delegate void fPointer(string statusValue);

        private delCallBackForReadSV _readSVCallBack;
        private IntPtr PntrGetCallBacksReadSV = new IntPtr();
        #endregion

        #region Delegate for callback function to plot from PCAP file
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartPlotFromPCAP(string filePath, IntPtr error_message, uint error_message_size);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopPlotFromPCAP();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartSV();

        private delCallBackForStartPlotFromPCAP _startPCAPSVCallBack;
        private IntPtr PntrGetCallBackStartSV = new IntPtr();

        private delCallBackForStopPlotFromPCAP _stopPCAPSVCallBack;
        private IntPtr PntrGetCallBackStopSV = new IntPtr();
        #endregion

        #region CFG info and sample per second
        private delReturnCFGinfo _returnCFGinfo;
        private IntPtr PntrReturnCFGinfo = new IntPtr();

        private delReturnSamplePerSecond _returnSVinfo;
        private IntPtr PntrReturnSVinfo = new IntPtr();
        #endregion
        #region Delegates for dll Interface

        // Define the signature of a delegate.
        // The signature for handling new status messages posted by the driver
        public delegate void StatusEventHandler(string strStatus);

        // Define the signature of a delegate.
        // The signature for handling new Datasets discovered.
        public delegate void DiscoverNewDatasetEventHandler(SVDataSet svDataSet, int indexVal);

        public delegate void delRealTimeSVUpdated(int q_index, int SmpCnt, int SmpRate, byte[] mArray, int sec, int fraction);
        #endregion

        #endregion

        #region Native Methods
        /// <summary>
        /// Loads a native library.
        /// </summary>
        /// <param name="lpLibFileName"></param>
        /// <returns>returns the module handle</returns>
        [System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        /// <summary>
        /// Frees a native library.
        /// </summary>
        /// <param name="hLibModule"></param>
        /// <returns>returns bool</returns>
        [System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        /// <summary>
        /// Returns the address of an exported function.
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="lpProcName"></param>
        /// <returns>returns IntPtr</returns>
        [System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        #endregion

        /// <summary>
        /// Stores the shared globals, creates the trend form at once and sizes the discovery
        /// message queue. A failure is logged, and any field not yet assigned stays null.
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
        /// Loads the driver, registers the callbacks and starts the SV scanning.
        /// </summary>
        /// <returns>returns 0 on success, -1 on failure</returns>
        private int InitializeDriver(bool isTriggered)
        {
            try
            {
                // The steps run in a fixed order, and the first one that fails returns -1 without
                // undoing the ones before it: load, discovery callback, batch callback, start
                // scanning, status callback, then clearing the static index lists.
                LoadSVDll();
                svList.Clear();
                // The bool from LoadSVDll is not checked here; the handle is tested instead, and
                // it stays zero when loading fails.
                if (SV_DllPntr == IntPtr.Zero)
                {
                    return -1;
                }


                if (!RegSVCallBacks())
                {
                    return -1;
                }

                if (!ReadSVCallBacksNew())
                {
                    return -1;
                }
                if (!StartSVSubscription(isTriggered))
                {
                    return -1;
                }

                if (!RegStatusCallBacks())
                {
                    return -1;
                }

                listReset();

                return 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return -1;
            }
        }

        #region For New SV Driver For Optimization purpose
        /// <summary>
        /// Fills svArray slots 0 to 599 with fresh SV_DATA_ARRAY values and marshals a copy of the
        /// struct into a newly allocated unmanaged block, then passes that pointer to
        /// getSVarrayPtr. StructureToPtr copies, so later changes to svDataStruct in managed code
        /// do not reach the block. svArray must hold at least 600 elements, or the loop throws and
        /// false is returned.
        /// </summary>
        public bool getSVArrayPtr()
        {
            bool _retFlag = true;
            try
            {
                PntrGetCallBackStartGetSVArray = GetProcAddress(SV_DllPntr, "getSVarrayPtr");
                if (PntrGetCallBackStartGetSVArray == IntPtr.Zero)
                {
                    return false;
                }
                _getSVArrayPtrSVCallBack = (delCallBackForGetSVArrayPtr)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartGetSVArray, typeof(delCallBackForGetSVArrayPtr)); ;
                svDataStruct = new SV_DATA_STRUCT();
                SV_DATA_ARRAY sVDataArray;
                for (int i = 0; i < 600; i++)
                {
                    sVDataArray = new SV_DATA_ARRAY();
                    svDataStruct.svArray[i] = sVDataArray;
                }
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(svDataStruct)); ;
                Marshal.StructureToPtr(svDataStruct, intPtr, false);
                _getSVArrayPtrSVCallBack(intPtr);
                return _retFlag;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion For New Driver SV
        // PCAP COnverter
        public int InitializeDriverPCAP()
        {
            try
            {
                // Same sequence as InitializeDriver but for offline PCAP work: no scanning starts,
                // and the PCAP feedback callback is registered first. Its result is ignored, so a
                // missing InitializePCAPloading export does not stop the remaining steps.
                LoadSVDll();
                svList.Clear();
                if (SV_DllPntr == IntPtr.Zero)
                {
                    return -1;
                }


                statusFeedbackCallBacks();

                if (!RegSVCallBacks())
                {
                    return -1;
                }
                if (!ReadSVCallBacksNew())
                {
                    return -1;
                }


                if (!RegStatusCallBacks())
                {
                    return -1;
                }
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
        /// Clears only the static index lists; clearAll also empties the global sample collections.
        /// </summary>
        private void listReset()
        {
            qualityValue.Clear();
            refTimePresent.Clear();
            smplRatePresent.Clear();
        }

        /// <summary>
        /// Starts the SV scanning.
        /// </summary>
        /// <returns>returns bool</returns>
        public bool startScanning(bool isTriggered)
        {
            try
            {

                // Goes through the shared instance in m_GlobalVars rather than this one, so the
                // driver handle and callbacks belong to that instance; a result of 0 maps to true.
                int _RetVal = m_GlobalVars.m_SVScanInstnce.InitializeDriver(isTriggered);

                if (_RetVal == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }

      

       
        /// <summary>
        /// Converts the captured PCAP file into COMTRADE.
        /// </summary>
        /// <returns>returns bool</returns>
        public bool startSVComtrade(string strPCapPath,string strFileName, string strFilePath)
        {
            try
            {
                // When the expected PCAP is absent, a capture saved as <name>0.PCAP in the folder
                // means no trigger fired. That file is copied to <name>.PCAP and the original
                // removed, so the COMTRADE covers the whole test. If neither file exists, a Reset
                // status ends the run and false is returned.
                if (!File.Exists(strPCapPath))
                {
                    if (!File.Exists(strFilePath + "\\" + strFileName + "0.PCAP"))
                    {
                        Thread.Sleep(10);
                        statusDisplay("No PCAP to generate COMTRADE file, resetting plot");
                        parseStatusData("Reset");
                        return false;
                    }
                    else
                    {
                        File.Copy(strFilePath + "\\" + strFileName + "0.PCAP", strFilePath + "\\" + strFileName + ".PCAP");
                        try
                        {
                            // A failed delete is only logged, because the copy has already been
                            // made.
                            File.Delete(strFilePath + "\\" + strFileName + "0.PCAP");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                        statusDisplay("No Trigger found, COMTRADE will have data of full test duration");
                    }
                }
              
                // A 257-byte unmanaged block receives the error text, and the library is told its
                // size is 256, which leaves one spare byte.
                byte[] str_list_helloWorldDll = new byte[257];
                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);
                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);

                PntrGetCallBackStartSVComtrade = GetProcAddress(SV_DllPntr, "convertPCAPtoCOMTRADE");
                if (PntrGetCallBackStartSVComtrade == IntPtr.Zero)
                {
                    return false;
                }

                _startSVComtrade = (delCallBackForStartComtrade)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartSVComtrade, typeof(delCallBackForStartComtrade)); ;
                _startSVComtrade(strPCapPath, strFileName, strFilePath, intPtr, 256);

                // Non-blank error text is shown as a status and followed by Reset. The method
                // still records the name and returns true once the converter has been called.
                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(intPtr).Trim()))
                {
                    statusDisplay(Marshal.PtrToStringAnsi(intPtr));
                    parseStatusData("Reset");
                }
                // statusDisplay later uses this name to delete a stale .DAT file or to name the
                // .CFG file.
                cfgFileName = strFileName;
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Handles each status string delivered by the status callback. SUCCESS is dropped without
        /// being counted. BUFFER:0 and any TRIGGER: text set flags on the shared instance and are
        /// forwarded, then still go through the counter logic below. Example: the first status ever
        /// seen goes to parseStatusData; a later Total:0|DAT:-1 deletes the stale .DAT file and
        /// resets; a later Total:120|DAT:0 stops the worker, waits one second, reports progress and
        /// writes the CFG file.
        /// </summary>
        private void statusDisplay(string statusValue)
        {
            try
            {
                if (statusValue == "SUCCESS")
                {
                    return;
                }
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
                if (displayCounter == 0)
                {
                    parseStatusData(statusValue);
                }
                else if (statusValue == "Total:0|DAT:-1")
                {
                    try
                    {

                        // Failures while deleting are ignored, so the Reset that follows is still
                        // sent.
                        if (Directory.Exists(filePath))
                        {
                            if (File.Exists(filePath + "\\" + cfgFileName + ".DAT"))
                            {
                                File.Delete(filePath + "\\" + cfgFileName + ".DAT");
                            }
                        }
                    }
                    catch
                    {
                    }
                    parseStatusData("Reset");

                }
                else
                {
                    // Split('|')[1] needs a second segment. A status that contains DAT but has no
                    // '|' throws here; the outer catch swallows the exception, and displayCounter
                    // is not advanced for that call.
                    if (statusValue.Contains("DAT") && statusValue.Split('|')[1].Equals("DAT:0"))
                    {
                        try
                        {
                            // Clearing the flag lets dataProcess leave its loop, and the join
                            // gives it up to 100 ms before Abort. The empty catch also covers the
                            // case where no reader thread was ever created.
                            startDataProcess = false;
                            readThread.Join(100);
                            readThread.Abort();

                        }
                        catch
                        {
                        }
                        Thread.Sleep(1000);
                        parseStatusData(statusValue);
                        if (OnNewStatus != null)
                        {
                            OnNewStatus("COMTRADE CFG File Generating");
                        }
                        // When GOOSE capture runs alongside, the start time passed on is taken
                        // from m_GlobalVars._ComTradeStartTime.
                        if (m_GlobalVars.startalongwithGOOSE)
                        {
                            snifferStartTime = m_GlobalVars._ComTradeStartTime;
                        }
                        // A line frequency of 60 is passed, but GenerateCFGFile computes the
                        // frequency it writes from the sample rate.
                        GenerateCFGFile(cfgFileName + ".CFG", snifferStartTime, 60, statusValue);
                    }
                    else if (displayCounter >= 200)
                    {
                        displayCounter = 100;
                    }

                }
                displayCounter++;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes &lt;name&gt;_Data.CFG next to &lt;name&gt;_Data.DAT under
        /// Documents\Obsaro\ComtradeFile\&lt;name&gt;. The final status string is split on '|':
        /// segment 1 is the sample count, segment 2 the time, and each later segment up to a
        /// literal JITTER describes one stream as comma fields, an SVID, a second field, then min
        /// and max pairs. Only channels named in m_GlobalVars.SVItemLst become CFG channels, and a
        /// _Quality copy is derived from the finished file. Every failure is swallowed.
        /// </summary>
        private void GenerateCFGFile(string strFileNme, DateTime logTime, int lineFreq, string strValue)
        {
            try
            {
                CFGObject cfgObj;

                string[] channelWaveFormArray;


                int lineCount = 0;

                List<CFGObject> cfgList = new List<CFGObject>();
                string strFileName = strFileNme.Replace(".CFG", "");
                filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Obsaro\ComtradeFile\" + strFileName;


                // Reads the data file to seed lineCount. A missing file throws, and the outer
                // catch ends the method with nothing written.
                string[] collectionSMV = System.IO.File.ReadAllLines(filePath + "\\" + strFileName + "_Data.DAT");

                lineCount = collectionSMV.Count<string>();
                string dateTime = string.Empty, sDateTime = string.Empty;

                try
                {
                    // Reads the first data row; an empty .DAT file throws here, the channel
                    // parsing is skipped, and the CFG is written with no channels.
                    int columnCount = collectionSMV[0].Split(',').Count<string>();

                    string[] strStatusArray = strValue.Split('|');
                    try
                    {
                        for (int i = 0; i < strStatusArray.Length; i++)
                        {
                            if (i != 0)
                            {
                                if (i == 1)
                                {
                                    try
                                    {
                                        // The sample count from segment 1 replaces the row count
                                        // of the file; a value that is not an integer leaves the
                                        // row count in place.
                                        lineCount = Int32.Parse(strStatusArray[i]);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (i == 2)
                                {
                                    try
                                    {
                                        // dateTime becomes today's date in dd/MM/yyyy, a comma and
                                        // the status time, which is what the time rows of the CFG
                                        // use; sDateTime keeps the bare time for the trigger
                                        // calculation.
                                        dateTime = DateTime.Now.ToString("dd/MM/yyyy") + "," + strStatusArray[2];
                                        sDateTime = strStatusArray[2];
                                    }
                                    catch
                                    {
                                    }

                                }
                                else
                                {
                                    if (strStatusArray[i] == "JITTER")
                                    {
                                        break;
                                    }
                                    channelWaveFormArray = strStatusArray[i].Split(',');
                                    // Fixed-phase naming: IA, IB, IC and IN (current, scale 0.001)
                                    // and VA, VB, VC and VN (voltage, scale 0.01) take their min
                                    // and max from field pairs 2-3 through 16-17. Only Length > 3
                                    // is checked, so a selected channel whose pair is missing
                                    // throws, and the catch abandons every remaining segment.
                                    if (channelWaveFormArray.Length > 3)
                                    {
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IA.Amp"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IA.Amp";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[2].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[3].Trim());
                                            cfgObj.scalefactor = 0.001;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IB.Amp"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IB.Amp";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[4].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[5].Trim());
                                            cfgObj.scalefactor = 0.001;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IC.Amp"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IC.Amp";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[6].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[7].Trim());
                                            cfgObj.scalefactor = 0.001;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IN.Amp"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_IN.Amp";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[8].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[9].Trim());
                                            cfgObj.scalefactor = 0.001;
                                            cfgList.Add(cfgObj);

                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VA.Vol"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VA.Vol";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[10].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[11].Trim());
                                            cfgObj.scalefactor = 0.01;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VB.Vol"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VB.Vol";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[12].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[13].Trim());
                                            cfgObj.scalefactor = 0.01;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VC.Vol"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VC.Vol";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[14].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[15].Trim());
                                            cfgObj.scalefactor = 0.01;
                                            cfgList.Add(cfgObj);
                                        }
                                        if (checkSVSelection(channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VN.Vol"))
                                        {
                                            cfgObj = new CFGObject();
                                            cfgObj.SVID = channelWaveFormArray[0].Trim() + "_" + channelWaveFormArray[1].Trim() + "_VN.Vol";
                                            cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[16].Trim());
                                            cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[17].Trim());
                                            cfgObj.scalefactor = 0.01;
                                            cfgList.Add(cfgObj);
                                        }

                                    }

                                }
                            }
                        }
                    }
                    catch
                    {
                    }



                    // Fallback used when no fixed-phase name matched: each field pair after the
                    // first two becomes <field0>_<field1>_ChannelN with scale 1. Example:
                    // sv1,m1,-5,5,-9,9 has (6-2)/2 = 2 pairs, giving Channel1 from -5 to 5 and
                    // Channel2 from -9 to 9. Unlike the first pass, fields 0 and 1 are not
                    // trimmed.
                    if (cfgList.Count == 0)
                    {
                        try
                        {
                            for (int i = 0; i < strStatusArray.Length; i++)
                            {
                                if (i != 0)
                                {
                                    if (i == 1)
                                    {
                                        try
                                        {
                                            lineCount = Int32.Parse(strStatusArray[i]);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else if (i == 2)
                                    {
                                        try
                                        {
                                            dateTime = DateTime.Now.ToString("dd/MM/yyyy") + "," + strStatusArray[2];
                                            sDateTime = strStatusArray[2];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        if (strStatusArray[i] == "JITTER")
                                        {
                                            break;
                                        }
                                        channelWaveFormArray = strStatusArray[i].Split(',');
                                        if (channelWaveFormArray.Length > 3)
                                        {
                                            // index counts the fields used after the first two. An
                                            // unselected channel still advances it by 2, so later
                                            // pairs stay aligned with their channel numbers.
                                            int index = 0;
                                            for (int j = 0; j < ((channelWaveFormArray.Length - 2) / 2); j++)
                                            {
                                                // Replaces dateTime for each channel with the short
                                                // date, a comma and field 1 of the segment.
                                                dateTime = DateTime.Now.ToShortDateString() + "," + channelWaveFormArray[1];
                                                if (checkSVSelection(channelWaveFormArray[0] + "_" + channelWaveFormArray[1] + "_Channel" + (j + 1)))
                                                {

                                                    cfgObj = new CFGObject();
                                                    cfgObj.SVID = channelWaveFormArray[0] + "_" + channelWaveFormArray[1] + "_Channel" + (j + 1);
                                                    cfgObj.minValue = Convert.ToDouble(channelWaveFormArray[(index + 2)].Trim());
                                                    index++;
                                                    cfgObj.maxValue = Convert.ToDouble(channelWaveFormArray[(index + 2)].Trim());
                                                    index++;
                                                    cfgObj.scalefactor = 1;
                                                    cfgList.Add(cfgObj);

                                                }
                                                else
                                                {
                                                    index += 2;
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


                // Fixed CFG header values. minVal, maxVal and primaryVal are reassigned for every
                // channel in the loop below.
                string stationName = "Obsaro_61850TesT_Tool";
                string revYear = "1";
                string totalChannels = "1999";
                string digitalAll = "";
                string channelUnit = "";
                string channelUnit1 = "";
                Double primaryVal = 1;
                Double secondaryVal = 1;
                Double minVal = -500;
                Double maxVal = 500;
                int defaultMultiplier = 1;
                int defaultOffSet = 1;
                string defaultPS = "P";

                string noOfCfgChannels = cfgList.Count.ToString();
                string freq = lineFreq.ToString();
                int nrates = 1;
                float sampleRate = 0;
                string timeCode = "ASCII";
                float localTimeCode = 1;
                StringBuilder sb = new StringBuilder();



                // The first CFG row holds the station name, the revision and a field fixed at
                // 1999. The second gives the channel count as total, analog with an A suffix, and
                // zero digital; three channels give 3, 3A, 0D.
                sb.Append(string.Format("{0}, {1}, {2}" + Environment.NewLine, stationName, revYear, totalChannels));
                sb.Append(string.Format("{0}, {1}, {2}" + Environment.NewLine, (cfgList.Count), (cfgList.Count) + "A", "0D"));
                string newDateTime = string.Empty;
                string newDateTime1 = string.Empty;
                // In triggered mode sDateTime, for example 10:15:30.123456, becomes today at
                // 10:15:30 plus 123456/1000 = 123 ms. If preTrigger * 1000 does not exceed
                // triggerTime, the start row uses that time and the trigger row adds preTrigger
                // milliseconds to it. Otherwise, or on a parse error, both rows use dateTime.
                if (plotWithTrigger)
                {
                    try
                    {
                        DateTime dDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(sDateTime.Split(':')[0]), Convert.ToInt32(sDateTime.Split(':')[1]), Convert.ToInt32((sDateTime.Split(':')[2].Split('.')[0])), Convert.ToInt32((sDateTime.Split(':')[2].Split('.')[1])) / 1000);
                        if ((preTrigger * 1000) <= triggerTime)
                        {
                            newDateTime = dDateTime.ToString("dd/MM/yyyy,hh:mm:ss.ffff");
                            dDateTime = dDateTime.AddMilliseconds(preTrigger);
                            newDateTime1 = dDateTime.ToString("dd/MM/yyyy,hh:mm:ss.ffff");
                        }
                        else
                        {
                            newDateTime1 = dateTime;
                            newDateTime = dateTime;
                        }

                    }
                    catch
                    {
                        newDateTime1 = newDateTime = dateTime;
                    }

                }
                else
                {
                    newDateTime1 = newDateTime = dateTime;
                }

                // One analog channel row per selected channel, in parsing order, numbered from 1.
                for (int i = 0; i < cfgList.Count; i++)
                {
                    cfgObj = cfgList[i];
                    if (cfgObj != null)
                    {
                        minVal = cfgObj.minValue;
                        maxVal = cfgObj.maxValue;
                        if (cfgObj.maxValue > 10000)
                        {
                            primaryVal = Math.Ceiling(Convert.ToDouble(cfgObj.maxValue / 10000));
                        }
                        else if (cfgObj.maxValue >= 0)
                        {
                            if (cfgObj.maxValue > 1000)
                            {
                                primaryVal = 1;
                            }
                            else if (cfgObj.maxValue > 100)
                            {
                                primaryVal = 0.1;
                            }
                            else if (cfgObj.maxValue > 10)
                            {
                                primaryVal = 0.01;
                            }
                            else
                            {
                                primaryVal = 0.001;
                            }
                        }
                        else
                        {
                            Double checkLimit = 0.1;

                            while (checkLimit > 0 && cfgObj.maxValue < checkLimit)
                            {
                                checkLimit = checkLimit * 0.1;
                            }
                            primaryVal = 0.001 * checkLimit;

                        }
                        // The primary factor written is the channel's scale factor from parsing:
                        // 0.001 for current, 0.01 for voltage, 1 for generic channels.
                        primaryVal = cfgObj.scalefactor;
                    }
                    // The secondary factor is written as 0 for every channel.
                    secondaryVal = 0;
                    sb.Append((i + 1) + ",");
                    string checkSVID = string.Empty;
                    if (m_GlobalVars.SVItemLst.Count > 0)
                    {
                        //for getting column's name 
                        try
                        {
                            checkSVID = cfgObj.SVID;
                            channelUnit = "IA";
                            channelUnit1 = "A";
                            if (checkSVID.Contains("Amp") || checkSVID.Contains("Vol"))
                            {
                                // For fixed-phase names the phase letter is the second of the last
                                // six characters. Example: sv1_m1_VN.Vol ends in VN.Vol, which
                                // gives N with unit V. Generic ChannelN names keep IA and A.
                                channelUnit = checkSVID.Substring(Math.Max(0, checkSVID.Length - 6))[1].ToString();
                                if (checkSVID.Contains("Amp"))
                                {
                                    channelUnit1 = "A";

                                }
                                else if (checkSVID.Contains("Vol"))
                                {
                                    channelUnit1 = "V";
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    sb.Append(string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}", checkSVID, channelUnit, digitalAll, channelUnit1, primaryVal, secondaryVal, defaultMultiplier, minVal, maxVal, defaultOffSet, nrates, defaultPS));
                    sb.Append(Environment.NewLine);

                }
                // The sample rate comes from the last configured stream, else 4800. The frequency
                // row is the rate divided by 80 and rounded: 4800 gives 60 and 4000 gives 50.
                if (!string.IsNullOrEmpty(plottingSmplRate))
                {
                    sampleRate = (float)Convert.ToDouble(plottingSmplRate);
                }
                else
                {
                    sampleRate = 4800;
                }
                freq = (Math.Round(Convert.ToDouble((sampleRate / 80)), 0)).ToString();
                sb.Append(string.Format("{0}" + System.Environment.NewLine + "{1}" + System.Environment.NewLine, freq, 1));
                // Next come the rate and sample count row, the start time row, the trigger time
                // row, the ASCII file type and a time multiplier of 1.
                sb.Append(string.Format("{0}, {1}" + System.Environment.NewLine + "{2}" + System.Environment.NewLine + "{3}" + System.Environment.NewLine + "{4}" + System.Environment.NewLine, sampleRate, lineCount, newDateTime, newDateTime1, timeCode));
                sb.Append(string.Format("{0}" + Environment.NewLine, localTimeCode));

                // The using block closes the file before it is read again for the quality copy.
                StreamWriter _Writer1 = new StreamWriter(filePath + "\\" + strFileName + "_Data.CFG");
                using (_Writer1)
                {
                    _Writer1.AutoFlush = true;
                    _Writer1.Write(sb.ToString());
                    _Writer1.Flush();
                    _Writer1.Close();
                }
                if (OnNewStatus != null)
                {
                    OnNewStatus("COMTRADE File Generated : " + strFileName + "_Data.CFG");
                }

                try
                {
                    // The quality variant copies the CFG to <name>_Quality.CFG and rewrites every
                    // row with more than six comma fields. Field 1, the channel name, gets
                    // _Quality appended; field 4, the unit, becomes Q; fields 8 and 9, min and
                    // max, become 0 and 16383. Shorter rows are kept as they are.
                    string cfgFileURL = filePath + "\\" + strFileName + "_Data.CFG";
                    string pLResult = filePath + "\\" + strFileName + "_Quality" + Path.GetExtension(cfgFileURL);
                    try
                    {
                        System.IO.File.Copy(cfgFileURL, pLResult);//Copy Data to final x file
                    }
                    catch
                    {
                    }
                    StringBuilder egDaw = new StringBuilder();
                    string[] all = System.IO.File.ReadAllLines(pLResult);
                    foreach (string s in all)
                    {
                        string value = string.Empty;
                        if (s.Contains("Obsaro_61850TesT_Tool"))
                        {
                            value = "Obsaro_61850TesT_Tool-Quality";
                        }
                        if (s.Split(',').Length > 6)
                        {
                            string[] channeInfoArray = s.Split(',');

                            int ind = 0;
                            foreach (string si in channeInfoArray)
                            {
                                string strValueSgn;
                                strValueSgn = si;
                                switch (ind)
                                {
                                    case 1:
                                        strValueSgn = si + "_Quality";
                                        break;
                                    case 4:
                                        strValueSgn = "Q";
                                        break;
                                    case 8:
                                        strValueSgn = "0";
                                        break;
                                    case 9:
                                        strValueSgn = "16383";
                                        break;
                                }

                                if (value == string.Empty)
                                {
                                    value = strValueSgn;
                                }
                                else
                                {
                                    value = value + ", " + strValueSgn;
                                }
                                ind++;
                            }
                        }
                        else
                        {
                            value = s;
                        }
                        egDaw.Append(value);
                        egDaw.Append(System.Environment.NewLine);
                    }
                    System.IO.File.WriteAllText(pLResult, egDaw.ToString());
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
        /// Exact, case-sensitive match against m_GlobalVars.SVItemLst; with an empty list nothing
        /// is selected, and GenerateCFGFile writes no channels.
        /// </summary>
        private bool checkSVSelection(string SVItemNme)
        {
            bool _retFlag = false;
            try
            {
                for (int i = 0; i < m_GlobalVars.SVItemLst.Count; i++)
                {

                    if (m_GlobalVars.SVItemLst[i].Equals(SVItemNme))
                    {
                        _retFlag = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return _retFlag;
        }

        /// <summary>
        /// Parses a progress status such as Total:100|DAT:400. The total is the number after the
        /// six-character Total: prefix, and the amount read follows Text: or DAT:. Progress is
        /// (read / 2) / total in integer arithmetic, so the example gives 200 / 100 = 2 %. A zero
        /// total or malformed text throws, and nothing is reported.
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

                    string[] strStatusArray = statusValue.Split('|');
                    int totalSample = Int32.Parse(strStatusArray[0].Substring(6, (strStatusArray[0].Length - 6)));
                    int durationRead = 0;
                    int statusPer = 0;
                    if (strStatusArray[1].Contains("Text"))
                    {
                        durationRead = Int32.Parse(strStatusArray[1].Substring(5, (strStatusArray[1].Length - 5)));
                    }
                    else if (strStatusArray[1].Contains("DAT"))
                    {
                        durationRead = Int32.Parse(strStatusArray[1].Substring(4, (strStatusArray[1].Length - 4)));
                    }
                    statusPer = ((durationRead / 2) / totalSample);
                    if (OnNewStatus != null)
                    {
                        OnNewStatus("COMTRADE File Generating " + statusPer + " %");
                    }
                }
            }
            catch
            {
            }

        }



        /// <summary>
        /// Configures the library for live capture and starts the worker. All five configuration
        /// exports are looked up first, so a missing one returns false before anything is sent.
        /// svIDLst, cnlLst, macAddLst and smplRateLst go out as parallel ANSI string arrays in list
        /// order, and their length is taken from svIDLst.Count, so the other three lists need at
        /// least that many entries.
        /// </summary>
        public bool startSniffer(List<string> macAddLst, List<string> svIDLst, List<string> cnlLst, List<string> smplRateLst, string strJitterConfig, List<string> scaleFactorLst, List<string> offSetLst, int timeDuration, double testDuration, configTrigger trgrConfig, bool isTriggered, bool isAlignedSmplCount, List<int> delayLst, List<string> _svMACLst)
        {
            try
            {

                scaleFactorList = scaleFactorLst;
                offSetList = offSetLst;

                // The flags are reset on the shared instance, which is the one statusDisplay sets.
                m_GlobalVars.m_SVScanInstnce.bufferOver = false;
                m_GlobalVars.m_SVScanInstnce.trgrHit = false;
                plotWithTrigger = isTriggered;
                // This value is stored in the field. dataProcess reads it for each queued
                // sample.
                lSourceTimeStamp = frmSVTrend.getTimeStamp();
                svMACLst = _svMACLst;
                PntrGetCallBacksStartSnifferCall = GetProcAddress(SV_DllPntr, "SVplotConfiguration");
                if (PntrGetCallBacksStartSnifferCall == IntPtr.Zero)
                {
                    return false;
                }

                _StartSnifferCallBack = (delCallBackForStartSniffer)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksStartSnifferCall, typeof(delCallBackForStartSniffer)); ;


                PntrGetCallBacksSetSVTriggerCall = GetProcAddress(SV_DllPntr, "setSvTriggerCondition");
                if (PntrGetCallBacksSetSVTriggerCall == IntPtr.Zero)
                {
                    return false;
                }

                _SetSvTriggerCallBack = (delCallBackForSetSvTrigger)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksSetSVTriggerCall, typeof(delCallBackForSetSvTrigger)); ;

                PntrGetCallBacksSetGOOSETriggerCall = GetProcAddress(SV_DllPntr, "setGooseTriggerCondition");
                if (PntrGetCallBacksSetGOOSETriggerCall == IntPtr.Zero)
                {
                    return false;
                }

                _SetGOOSETriggerCallBack = (delCallBackForSetGOOSETrigger)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksSetGOOSETriggerCall, typeof(delCallBackForSetGOOSETrigger));

                //scale factor
                PntrGetCallBacksScaleFactorCall = GetProcAddress(SV_DllPntr, "setScaleFactorAndOffset");
                if (PntrGetCallBacksScaleFactorCall == IntPtr.Zero)
                {
                    return false;
                }

                _ScaleFactorCallBack = (delCallBackForScaleFactor)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksScaleFactorCall, typeof(delCallBackForScaleFactor));

                //Align COMTRADE
                PntrGetCallBacksAlignCOMTRADE = GetProcAddress(SV_DllPntr, "alignCOMTRADEusingSampleCount");
                if (PntrGetCallBacksAlignCOMTRADE == IntPtr.Zero)
                {
                    return false;
                }

                _AlignCOMTRADECallBack = (delCallBackForAlignCOMTRADE)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksAlignCOMTRADE, typeof(delCallBackForAlignCOMTRADE));

                strJitter = strJitterConfig;
                // Resets the time accumulators and the rate that GenerateCFGFile later writes.
                timeVal1 = timeVal2 = timeVal3 = 0;
                plottingSmplRate = string.Empty;
                List<IntPtr> macIntPtrLst = new List<IntPtr>();
                IntPtr macIntPtr;
                foreach (string mac in macAddLst)
                {
                    macIntPtr = Marshal.StringToHGlobalAnsi(mac);
                    macIntPtrLst.Add(macIntPtr);
                }

                List<IntPtr> scaleFactorIntPtrLst = new List<IntPtr>();
                IntPtr scaleFactorIntPtr;
                foreach (string scaleFactor in scaleFactorLst)
                {
                    scaleFactorIntPtr = Marshal.StringToHGlobalAnsi(scaleFactor);
                    scaleFactorIntPtrLst.Add(scaleFactorIntPtr);
                }

                List<IntPtr> offSetIntPtrLst = new List<IntPtr>();
                IntPtr offSetIntPtr;
                foreach (string offSet in offSetLst)
                {
                    offSetIntPtr = Marshal.StringToHGlobalAnsi(offSet);
                    offSetIntPtrLst.Add(offSetIntPtr);
                }




                List<IntPtr> svIDIntPtrLst = new List<IntPtr>();
                IntPtr svIDIntPtr;
                foreach (string svId in svIDLst)
                {
                    svIDIntPtr = Marshal.StringToHGlobalAnsi(svId);
                    svIDIntPtrLst.Add(svIDIntPtr);
                }

                List<IntPtr> cnlIntPtrLst = new List<IntPtr>();
                IntPtr cnlIntPtr;
                foreach (string cnl in cnlLst)
                {
                    cnlIntPtr = Marshal.StringToHGlobalAnsi(cnl);
                    cnlIntPtrLst.Add(cnlIntPtr);
                }


                string smplRt;
                List<IntPtr> smplRtIntPtrLst = new List<IntPtr>();
                IntPtr smplRtIntPtr;
                foreach (string smplRate in smplRateLst)
                {
                    plottingSmplRate = smplRate;
                    smplRt = smplRate;

                    smplRtIntPtr = Marshal.StringToHGlobalAnsi(smplRt);
                    smplRtIntPtrLst.Add(smplRtIntPtr);
                }
                // Each stream gets the type string 1, one entry per SVID.
                int delay = 1;

                List<string> strTypeLst = new List<string>();
                for (int i = 0; i < svIDLst.Count; i++)
                {
                    strTypeLst.Add(delay.ToString());
                }

                byte[] str_list_helloWorldDll = new byte[257];

                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);

                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);
                // After the type array come the stream count taken from svIDLst, a delay of 1, the
                // error buffer with 256 usable bytes and a buffer limit of 500.
                _StartSnifferCallBack(svIDIntPtrLst.ToArray(), cnlIntPtrLst.ToArray(), macIntPtrLst.ToArray(), smplRtIntPtrLst.ToArray(), strTypeLst.ToArray(), svIDLst.Count, 1, intPtr, 256, 500);
                lstSVID = svIDLst;

                // Non-blank error text is shown in a dialog and ends setup before any trigger,
                // scale or alignment call, so the worker is not started.
                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(intPtr).Trim()))

                {
                    System.Windows.Forms.MessageBox.Show(Marshal.PtrToStringAnsi(intPtr), "Configuration Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }

                #region Trigger Configuration Here
                // Trigger sets whose stream count is zero are replaced by empty lists, so the
                // loops below see nothing for them.
                if (trgrConfig != null)
                {
                    if (trgrConfig.numGOOSEStream == 0)
                    {
                        trgrConfig.gooseTrigger = new List<gooseTriggerSet>();
                    }
                    if (trgrConfig.numSVStream == 0)
                    {
                        trgrConfig.svTrigger = new List<svTriggerSet>();
                    }
                    List<int> chnlSelectLst = new List<int>();
                    List<Double> chnlValueLst = new List<double>();
                    List<int> chnlCdtnLst = new List<int>();
                    List<IntPtr> svIDPtrLst = new List<IntPtr>();
                    List<IntPtr> macAddPtrLst = new List<IntPtr>();
                    int chnlCount = 0;

                    // Each SV trigger adds exactly 24 entries to each array. A channel flagged "1"
                    // adds 1, its threshold and its condition code; any other flag adds three
                    // zeros. Two streams therefore give arrays of 48 entries.
                    foreach (var svTrgr in trgrConfig.svTrigger)
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            if (svTrgr.channelsSelected[i] != "1")
                            {
                                chnlSelectLst.Add(0);
                                chnlValueLst.Add(0);
                                chnlCdtnLst.Add(0);
                                continue;
                            }
                            else
                            {
                                chnlSelectLst.Add(Convert.ToInt32(svTrgr.channelsSelected[i]));
                                chnlValueLst.Add(Convert.ToDouble(svTrgr.f_wave[i]));
                                chnlCdtnLst.Add(Convert.ToInt32(svTrgr.triggerCondition[i]));
                                continue;
                            }
                        }
                        chnlCount += 24;

                        macAddPtrLst.Add(Marshal.StringToHGlobalAnsi(svTrgr.macAddress));
                        svIDPtrLst.Add(Marshal.StringToHGlobalAnsi(svTrgr.svID));
                    }
                    // Untriggered runs still call the export, with zero times and a zero stream
                    // count.
                    if (!plotWithTrigger)
                    {
                        _SetSvTriggerCallBack(0, 0, chnlSelectLst.ToArray(), chnlValueLst.ToArray(), chnlCdtnLst.ToArray(), 0);
                    }
                    else
                    {
                        if (trgrConfig.numSVStream != 0)
                        {
                            // The stream count is the number of SV trigger sets, which matches the
                            // 24-entry blocks built above because both come from svTrigger.
                            _SetSvTriggerCallBack(trgrConfig.preTriggerTime, trgrConfig.postTriggerTime, chnlSelectLst.ToArray(), chnlValueLst.ToArray(), chnlCdtnLst.ToArray(), trgrConfig.svTrigger.Count);
                        }
                        // Only the first GOOSE trigger set is sent. Its own count noGooseTrgr gives
                        // the number of entries in each of its lists.
                        if (trgrConfig.gooseTrigger.Count > 0)
                        {
                            if (trgrConfig.gooseTrigger[0].noGooseTrgr != 0)
                            {

                                // Each GOOSE list is marshaled into its own array of ANSI strings,
                                // in list order.
                                List<IntPtr> gcRef = new List<IntPtr>();
                                foreach (string s in trgrConfig.gooseTrigger[0].gooseRef)
                                {
                                    gcRef.Add(Marshal.StringToHGlobalAnsi(s));
                                }
                                List<IntPtr> dataSetRef = new List<IntPtr>();
                                List<IntPtr> dataPath = new List<IntPtr>();
                                foreach (string s in trgrConfig.gooseTrigger[0].datasetRef)
                                {
                                    dataSetRef.Add(Marshal.StringToHGlobalAnsi(s));
                                }
                                foreach (string s in trgrConfig.gooseTrigger[0].datasetRef)
                                {
                                    dataPath.Add(Marshal.StringToHGlobalAnsi(s));
                                }

                                List<IntPtr> dataRcvdMacAddress = new List<IntPtr>();
                                foreach (string s in trgrConfig.gooseTrigger[0].macAddress)
                                {
                                    dataRcvdMacAddress.Add(Marshal.StringToHGlobalAnsi(s));
                                }

                                List<IntPtr> dataTrgVal = new List<IntPtr>();
                                foreach (string s in trgrConfig.gooseTrigger[0].trgVal)
                                {
                                    dataTrgVal.Add(Marshal.StringToHGlobalAnsi(s));
                                }
                                // The dataset references are sent in the dataSetRef position. The
                                // GOOSE lists must be index-aligned, with at least noGooseTrgr
                                // entries each.
                                _SetGOOSETriggerCallBack(trgrConfig.preTriggerTime, trgrConfig.postTriggerTime, gcRef.ToArray(), dataPath.ToArray(), dataRcvdMacAddress.ToArray(), trgrConfig.gooseTrigger[0].position2.ToArray(), trgrConfig.gooseTrigger[0].triggerCndtn.ToArray(), trgrConfig.gooseTrigger[0].variableType.ToArray(), dataTrgVal.ToArray(), trgrConfig.gooseTrigger[0].noGooseTrgr);

                            }
                        }

                    }

                }

                #endregion
                // Scale factors and offsets go out as parallel string arrays, one per stream, and
                // testDuration is rounded to a whole number by Convert.ToInt32.
                _ScaleFactorCallBack(scaleFactorIntPtrLst.ToArray(), offSetIntPtrLst.ToArray(), svIDLst.Count, timeDuration, Convert.ToInt32(testDuration));
                try
                {
                    // Aligned mode with delays passes 1 and no array; otherwise it passes 0 and
                    // the delay list. Exceptions from this call, including a null list, are
                    // ignored.
                    if (isAlignedSmplCount && delayLst.Count > 0)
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
                // Resets the COMTRADE name, stamps the start time and clears the index lists
                // before the worker begins draining the global sample queue.
                cfgFileName = string.Empty;
                snifferStartTime = DateTime.Now;
                listReset();

                startDataProcess = true;
                readThread = new Thread(new ThreadStart(dataProcess));
                readThread.Start();
                return true;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Stores the capture name and folder in the static fields that readSVPckts reads later. It
        /// then asks the library to start writing packets with a size argument of 0; error text is
        /// shown in a dialog and false is returned.
        /// </summary>
        public bool savingSVpackets(string strFileName, string strFilePath, string cmbName, bool isTriggered)
        {
            try
            {
                fileName = strFileName;
                filePath = strFilePath;
                byte[] str_list_helloWorldDll = new byte[257];

                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);

                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);


                PntrGetCallBacksSavingSVpackets = GetProcAddress(SV_DllPntr, "startSavingSVpackets");

                if (PntrGetCallBacksSavingSVpackets == IntPtr.Zero)
                {
                    return false;
                }

                _SavingSVpacketsCallBack = (delCallBackForSavingSVpackets)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksSavingSVpackets, typeof(delCallBackForSavingSVpackets)); ;
                //Start Saving SV packets
                _SavingSVpacketsCallBack(strFileName, strFilePath, 0, intPtr, 256);

                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(intPtr).Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(Marshal.PtrToStringAnsi(intPtr), frmParent.confirmMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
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
        /// Calls freeReqestedSVIDlist; false means the export was missing or the call threw.
        /// </summary>
        public bool freeReqSVList()
        {
            try
            {
                //Free Requested SVID list.

                PntrGetCallBacksFreeReqSVList = GetProcAddress(SV_DllPntr, "freeReqestedSVIDlist");

                if (PntrGetCallBacksFreeReqSVList == IntPtr.Zero)
                {
                    return false;
                }

                _FreeReqSVListCallBack = (delCallBackForFreeReqSVList)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFreeReqSVList, typeof(delCallBackForFreeReqSVList)); ;
                _FreeReqSVListCallBack();

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        #region "Stop sv file reading->HardStopSVReading"
        /// <summary>
        /// Stops the SV file reading.
        /// </summary>
        /// <returns>returns  BOOL</returns>
        public bool HardStopSVReading(bool isTriggered)
        {
            try
            {
                // Calls stopReadingSVfile, discarding its int result; true means only that the
                // call was made.
                PntrGetCallBacksHardStopSVReading = GetProcAddress(SV_DllPntr, "stopReadingSVfile");

                if (PntrGetCallBacksHardStopSVReading == IntPtr.Zero)
                {
                    return false;
                }

                _HardStopSVReadingCallBack = (delCallBackForHardStopSVReading)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksHardStopSVReading, typeof(delCallBackForHardStopSVReading)); ;
                _HardStopSVReadingCallBack();

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion
        #region "Stop saving sv packets->stopScanning"
        /// <summary>
        /// Stops saving the SV packets.
        /// </summary>
        /// <returns>returns  BOOL</returns>
        public bool stopScanning(bool isTriggered)
        {
            try
            {

                // Calls the stopsSavingSVpackets export; false means the export was missing or the
                // call threw.
                PntrGetCallBacksStopSVScanning = GetProcAddress(SV_DllPntr, "stopsSavingSVpackets");

                if (PntrGetCallBacksStopSVScanning == IntPtr.Zero)
                {
                    return false;
                }

                _stopScanningCallBack = (delCallBackForStopScanning)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksStopSVScanning, typeof(delCallBackForStopScanning)); ;
                _stopScanningCallBack();

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        #endregion

        public void stopSniffer()
        {
            try
            {
                // Calls stopSVscanning; a missing export returns quietly and other failures are
                // only logged.
                PntrGetCallBacksStopSnifferCall = GetProcAddress(SV_DllPntr, "stopSVscanning");

                if (PntrGetCallBacksStopSnifferCall == IntPtr.Zero)
                {
                    return;
                }

                _StopSnifferCallBack = (delCallBackForStopSniffer)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksStopSnifferCall, typeof(delCallBackForStopSniffer));
                _StopSnifferCallBack();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        private void tmrSample_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        #region "Load SV.Dll"
        /// <summary>
        /// Loads the SV driver library.
        /// </summary>
        /// <returns>returns BOOL</returns>
        public bool LoadSVDll()
        {
            try
            {
                // Any previously loaded copy is freed, followed by a 500 ms pause, before the
                // library is loaded again from the application folder. Pointers and delegates
                // fetched from the old handle no longer point into a loaded module after this.
                if (SV_DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(SV_DllPntr);
                    System.Threading.Thread.Sleep(500);
                }
                SV_DllPntr = IntPtr.Zero;

                SV_DllPntr = LoadLibrary(Application.StartupPath + @"\Server");

                if (SV_DllPntr == IntPtr.Zero)
                {
                    return false;
                }

                // Records in the shared globals that a load succeeded.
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
        public bool statusFeedbackCallBacks()
        {
            try
            {
                // The SV Trend page's Browse comes here before any start has loaded the library.
                if (SV_DllPntr == IntPtr.Zero) LoadSVDll();
                // The field keeps this delegate reachable for as long as this object lives.
                m_DelStatusFeedback = new delCallBackForStatusFeedback(readStatusFeedback);
                PntrGetCallBacksForStatusFeedback = GetProcAddress(SV_DllPntr, "InitializePCAPloading");
                if (PntrGetCallBacksForStatusFeedback == IntPtr.Zero)
                {
                    return false;
                }

                _StatusFeedbackCallBack = (delStatusFeedbackCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForStatusFeedback, typeof(delStatusFeedbackCallBack)); ;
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
        /// Turns SV_PLOT_STOP from the PCAP feedback into the same BUFFER:0 signal that live status
        /// produces, after setting bufferOver on the shared instance; other strings are ignored.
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
        #region To Return SVID List
        /// <summary>
        /// Returns null when the export is missing, when the returned pointer is not positive, or
        /// on any exception. Otherwise it reads iNoOfPcap_SVID records laid end to end, stepping by
        /// the marshaled size of PCAPSV_Struct; a count of zero gives an empty list.
        /// </summary>
        public List<PCAPSV_Struct> getSVIDList(string pCapFile)
        {
            string strRetValue = string.Empty;
            List<PCAPSV_Struct> getSVList = new List<PCAPSV_Struct>();
            try
            {
                PCAP_SVID_List pcapSVIDList = new PCAP_SVID_List();
                PCAPSV_Struct pcapStruct;
                byte[] str_list_helloWorldDll = new byte[257];
                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);
                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);

                PntrReturnSVIDList = GetProcAddress(SV_DllPntr, "returnSVIDlistFromPcap");
                if (PntrReturnSVIDList == IntPtr.Zero)
                {
                    return null;
                }

                _returnSVIDList = (delReturnSVIDlistFromPcap)Marshal.GetDelegateForFunctionPointer(PntrReturnSVIDList, typeof(delReturnSVIDlistFromPcap)); ;
                _returnSVIDList(pCapFile, ref pcapSVIDList, intPtr, 256);

                IntPtr inPtrTmp = pcapSVIDList.PCAP_SVID;
                if (inPtrTmp.ToInt32() <= 0)
                {
                    return null;
                }

                for (int lCounter = 0; lCounter < pcapSVIDList.iNoOfPcap_SVID; lCounter++)
                {
                    pcapStruct = (PCAPSV_Struct)Marshal.PtrToStructure(inPtrTmp, typeof(PCAPSV_Struct));
                    inPtrTmp = (IntPtr)((Int32)inPtrTmp + Marshal.SizeOf(pcapStruct));
                    getSVList.Add(pcapStruct);
                }


            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
            return getSVList;
        }
        #endregion
        #region Register Callbacks
        /// <summary>
        /// Function for Registring Callbacks
        /// </summary>
        private bool ReadSVCallBacks()
        {
            try
            {

                // Binds readSVPckts to initializeSV, and the GCHandle keeps the delegate reachable
                // while native code holds it.
                m_DelReadSV = new delCallBackForReadSVFile(readSVPckts);
                m_GCHanldeReadSVDel = System.Runtime.InteropServices.GCHandle.Alloc(m_DelReadSV);

                PntrGetCallBacksForReadSVFile = GetProcAddress(SV_DllPntr, "initializeSV");

                if (PntrGetCallBacksForReadSVFile == IntPtr.Zero)
                {
                    return false;
                }

                _ReadSVCallBack = (delReadSVFileCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForReadSVFile, typeof(delReadSVFileCallBack)); ;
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
        /// Function for Registring Callbacks with new Driver
        /// </summary>
        private bool ReadSVCallBacksNew()
        {
            try
            {

                // Binds readSVDataPacktArray to initializeSVex. No GCHandle is taken for this
                // delegate, so the field reference is what keeps it reachable.
                m_DelReadSVData = new delCallBackForReadSVData(readSVDataPacktArray);
                PntrGetCallBacksForReadSVData = GetProcAddress(SV_DllPntr, "initializeSVex");
                if (PntrGetCallBacksForReadSVData == IntPtr.Zero)
                {
                    return false;
                }

                _ReadSVDataCallBack = (delReadSVDataCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForReadSVData, typeof(delReadSVDataCallBack)); ;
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
        /// Function to Register Function Pointer to dll
        /// </summary>
        private bool RegSVCallBacks()
        {
            try
            {

                // Binds AddToSampledValueList to RegisterSmvCallBackNew and keeps the delegate
                // alive with a GCHandle.
                m_DelRegSV = new delCallBackForRegisterSV(AddToSampledValueList);
                m_GCHanldeRegSVDel = System.Runtime.InteropServices.GCHandle.Alloc(m_DelRegSV);
                PntrGetCallBacksFunctionCall = GetProcAddress(SV_DllPntr, "RegisterSmvCallBackNew");
                if (PntrGetCallBacksFunctionCall == IntPtr.Zero)
                {
                    return false;
                }
                _RegisterSVCallBack = (delRegisterSVCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFunctionCall, typeof(delRegisterSVCallBack)); ;
                _RegisterSVCallBack(m_DelRegSV);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Function callback for register Status
        /// </summary>
        /// <param name="statusString">Status String</param>
        private void StatusCallBack(string statusString)
        {
            // Null or empty status strings are dropped before they reach statusDisplay.
            if (String.IsNullOrEmpty(statusString))
            {
                return;
            }
            try
            {
                statusDisplay(statusString);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Function for Register Function Pointer to dll
        /// </summary>
        private bool RegStatusCallBacks()
        {
            try
            {

                // Binds StatusCallBack to InitalizeStatus; the field keeps the delegate reachable.
                m_DelRegStatus = new delCallBackForStatus(StatusCallBack);
                PntrGetCallBacksFunctionStatus = GetProcAddress(SV_DllPntr, "InitalizeStatus");
                if (PntrGetCallBacksFunctionStatus == IntPtr.Zero)
                {
                    return false;
                }

                _RegisterStatusCallBack = (delRegisterStatusCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksFunctionStatus, typeof(delRegisterStatusCallBack));
                _RegisterStatusCallBack(m_DelRegStatus);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }
        #endregion
        #region Load SV Subscription
        /// <summary>
        /// Loads the SV subscription on the current network card.
        /// </summary>
        private bool LoadSVCallBack()
        {
            try
            {

                // Uses the text after the first colon of the network card id when there is one, so
                // card:NIC-A gives NIC-A; text without a colon is used whole after trimming. The
                // loopback address and an empty third argument are fixed, and the MAC range
                // setting chooses the final flag.
                PntrGetCallBacksLoadFunctionCall = GetProcAddress(SV_DllPntr, "loadSVsubscription");

                if (PntrGetCallBacksLoadFunctionCall == IntPtr.Zero)
                {
                    return false;
                }

                _LoadSVCallBack = (delCallBackForLoadSV)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksLoadFunctionCall, typeof(delCallBackForLoadSV)); ;

                string networkCardIP = "";
                var parts = GStaticVars.sCurrentNetworkCardID_forSV.Split(new string[] { ":" }, StringSplitOptions.None);
                if (parts.Length > 1)
                {
                    networkCardIP = parts[1].Trim();
                }
                else
                {
                    networkCardIP = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }

                if (!m_GlobalVars._MACRangeEnabled)
                {
                    _LoadSVCallBack(networkCardIP, "127.0.0.1", "", false);
                }
                else
                {
                    _LoadSVCallBack(networkCardIP, "127.0.0.1", "", true);
                }
                return true;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }
        #endregion
        #region To Start SV Subscription
        /// <summary>
        /// Starts the SV subscription on the current network card.
        /// </summary>
        public bool StartSVSubscription(bool isTriggered)
        {
            try
            {

                // Parses the card id the same way as LoadSVCallBack. Error text from
                // startSVscanning is shown in a dialog, but true is still returned once the call
                // has been made.
                PntrGetCallBackStartSVScanning = GetProcAddress(SV_DllPntr, "startSVscanning");

                if (PntrGetCallBackStartSVScanning == IntPtr.Zero)
                {
                    return false;
                }

                _startSVScanning = (delCallBackForSVScanning)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartSVScanning, typeof(delCallBackForSVScanning)); ;

                string networkCardIP = "";
                var parts = GStaticVars.sCurrentNetworkCardID_forSV.Split(new string[] { ":" }, StringSplitOptions.None);
                if (parts.Length > 1)
                {
                    networkCardIP = parts[1].Trim();
                }
                else
                {
                    networkCardIP = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }
                byte[] str_list_helloWorldDll = new byte[257];
                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);
                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);

                IntPtr _inPtr = Marshal.StringToHGlobalAnsi(networkCardIP);
                if (!m_GlobalVars._MACRangeEnabled)
                {
                    _startSVScanning(_inPtr, intPtr, 256, false);
                }
                else
                {
                    _startSVScanning(_inPtr, intPtr, 256, true);
                }
                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(intPtr).Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(Marshal.PtrToStringAnsi(intPtr), frmParent.confirmMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }

        }
        #endregion
        #region Status lists
        /// <summary>
        /// To Return QualityValue
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public static bool getQualityValue(int Index)
        {
            // Linear membership test; true means the index is in the shared list, which listReset
            // and clearAll empty.
            if (qualityValue.Contains(Index))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// To Return refTimePresent
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public static bool getRefTimePresent(int Index)
        {
            if (refTimePresent.Contains(Index))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// To Return SmplRatePresent
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public static bool getSmplRatePresent(int Index)
        {
            if (smplRatePresent.Contains(Index))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Also empties the two global sample collections, one of which AddToSampledValueList
        /// fills.
        /// </summary>
        public void clearAll()
        {
            qualityValue.Clear();
            refTimePresent.Clear();
            smplRatePresent.Clear();
            m_GlobalVars.SmplRateCollection.Clear();
            m_GlobalVars.SmplCollectionDisplay.Clear();
        }
        #endregion

        #region SV Callback
        /// <summary>
        /// SV Callback
        /// </summary>
        /// <param name="svID">SV ID</param>
        /// <param name="DatSetPres">Dataset Pres</param>
        /// <param name="DatSet">Dataset</param>
        /// <param name="SmpCnt">Sample Count</param>
        /// <param name="SmpSynch">Sample Sync</param>
        /// <param name="RefrTmPres">Reference Time Present</param>
        /// <param name="sec">Seconds</param>
        /// <param name="fraction">Franction</param>
        /// <param name="quality">Quality</param>
        /// <param name="SmpRatePres">Sample Rate</param>
        /// <param name="SmpRate">Sample Rate</param>
        /// <param name="lArray">Integer Array</param>
        /// <param name="SmpLen">Sample Length</param>
        /// <param name="multi_cast">Multicast</param>
        /// <param name="source_mac">Source MAC</param>
        /// <param name="n">SV Name</param>
        /// <param name="q_index">Queue index</param>
        private void AddToSampledValueList(string svID, bool DatSetPres, string DatSet, ushort SmpCnt, char SmpSynch, bool RefrTmPres, uint sec, uint fraction, uint quality, bool SmpRatePres, ushort SmpRate, IntPtr lArray, ushort SmpLen, string multi_cast, string source_mac, string n, int q_index, int ASDU, string AppID, int vlanID, int priority)
        {
            // Does nothing unless OnNewDatasetDiscovered has a subscriber and additional SV
            // display is enabled. Streams are keyed by SVID plus source MAC. The first frame of a
            // stream creates an SVDataSet, stores it, raises the event and records the key with 1
            // in SmplCollectionDisplay; later frames raise the event again with the stored object.
            // Frames from sv1 on two MACs therefore give two data sets.
            try
            {

                if (OnNewDatasetDiscovered != null)
                {
                    if (!m_GlobalVars._IsAdditionalSVDisplayEnabled)
                    {
                        return;
                    }

                    SVDataSet svDataSetObj = findSVDataSet(svID, source_mac);

                    if (svDataSetObj == null)
                    {
                        _svDataSet = new SVDataSet(svID, q_index, DatSet, SmpCnt, SmpRate, SmpLen, multi_cast, source_mac, sec, fraction, SmpSynch, ASDU, AppID, vlanID, priority);
                        m_GlobalVars._SVDatasetCollection.Add(_svDataSet);

                        if (OnNewDatasetDiscovered != null)
                            OnNewDatasetDiscovered(_svDataSet, q_index);

                        if (!m_GlobalVars.SmplCollectionDisplay.ContainsKey(svID + source_mac))
                            m_GlobalVars.SmplCollectionDisplay.Add(svID + source_mac, 1);
                    }
                    else
                    {
                        if (OnNewDatasetDiscovered != null)
                            OnNewDatasetDiscovered(svDataSetObj, q_index);
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion

        #region "Read SV File->readSVFromFile"
        /// <summary>
        /// Starts reading the SV file.
        /// </summary>
        /// <returns>returns  BOOL</returns>
        public bool readSVFromFile(bool isTriggered)
        {
            bool _retFlag = true;
            try
            {
                // Calls startReadingSVfile; true means the export was found and called.
                PntrGetCallBacksReadSV = GetProcAddress(SV_DllPntr, "startReadingSVfile");

                if (PntrGetCallBacksReadSV == IntPtr.Zero)
                {
                    return false;
                }

                _readSVCallBack = (delCallBackForReadSV)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksReadSV, typeof(delCallBackForReadSV)); ;
                _readSVCallBack();

                return _retFlag;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region "Start plot from pcap file->startPCAPSVFromFile"
        /// <summary>
        /// Starts plotting from a PCAP file.
        /// </summary>
        /// <returns>returns  BOOL</returns>
        public bool startPCAPSVFromFile(string filePath)
        {
            bool _retFlag = true;
            try
            {
                // Passes the PCAP path and an error buffer with 256 usable bytes to
                // startPlotFromPCAP. The buffer is not read afterwards, so true means only that
                // the call was made.
                PntrGetCallBackStartSV = GetProcAddress(SV_DllPntr, "startPlotFromPCAP");

                if (PntrGetCallBackStartSV == IntPtr.Zero)
                {
                    return false;
                }

                _startPCAPSVCallBack = (delCallBackForStartPlotFromPCAP)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartSV, typeof(delCallBackForStartPlotFromPCAP)); ;


                byte[] str_list_helloWorldDll = new byte[257];

                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);

                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);
                _startPCAPSVCallBack(filePath, intPtr, 256);

                return _retFlag;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion
        #region "Stop plot from pcap file->stopPCAPSVFromFile"
        /// <summary>
        /// Stops plotting from a PCAP file.
        /// </summary>
        public void stopPCAPSVFromFile()
        {
            try
            {
                // Calls stopPlotFromPCAP; a missing export returns quietly and other failures are
                // logged.
                PntrGetCallBackStopSV = GetProcAddress(SV_DllPntr, "stopPlotFromPCAP");

                if (PntrGetCallBackStopSV == IntPtr.Zero)
                {
                    return;
                }

                _stopPCAPSVCallBack = (delCallBackForStopPlotFromPCAP)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopSV, typeof(delCallBackForStopPlotFromPCAP)); ;

                _stopPCAPSVCallBack();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion
        #region Function for reading CFG Info
        public string getCFGInfo()
        {
            string _strRetValue = string.Empty;
            try
            {
                // Lets the library fill 1024 bytes of a 1025-byte block with the CFG text and 256
                // bytes of a 257-byte block with error text. Only the CFG text is read back,
                // trimmed; a missing export or an exception gives an empty string.
                byte[] str_list_helloWorldDll = new byte[257];

                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);

                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);

                byte[] cfgInfoCharLst = new byte[1025];

                IntPtr cfgInfoIntPtr = Marshal.AllocHGlobal(cfgInfoCharLst.Length);

                Marshal.Copy(cfgInfoIntPtr, cfgInfoCharLst, 0, 1025);



                PntrReturnCFGinfo = GetProcAddress(SV_DllPntr, "returnCFGinfo");

                if (PntrReturnCFGinfo == IntPtr.Zero)
                {
                    return _strRetValue;
                }

                _returnCFGinfo = (delReturnCFGinfo)Marshal.GetDelegateForFunctionPointer(PntrReturnCFGinfo, typeof(delReturnCFGinfo)); ;

                _returnCFGinfo(cfgInfoIntPtr, 1024, intPtr, 256);

                _strRetValue = Marshal.PtrToStringAnsi(cfgInfoIntPtr).Trim();


            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return _strRetValue;
            }
            return _strRetValue;
        }
        #endregion

        #region Function for reading SamplePerSecond
        public string getSamplePerSecondInfo()
        {
            string _strRetValue = string.Empty;
            try
            {

                // Same pattern as getCFGInfo with a single 1024-byte window and no error buffer; a
                // missing export or an exception gives an empty string.
                byte[] samplePerSecondCharLst = new byte[1025];

                IntPtr samplePerSecondIntPtr = Marshal.AllocHGlobal(samplePerSecondCharLst.Length);

                Marshal.Copy(samplePerSecondIntPtr, samplePerSecondCharLst, 0, 1025);

                PntrReturnSVinfo = GetProcAddress(SV_DllPntr, "returnSamplePerSecond");

                if (PntrReturnSVinfo == IntPtr.Zero)
                {
                    return _strRetValue;
                }

                _returnSVinfo = (delReturnSamplePerSecond)Marshal.GetDelegateForFunctionPointer(PntrReturnSVinfo, typeof(delReturnSamplePerSecond)); ;

                _returnSVinfo(samplePerSecondIntPtr, 1024);

                _strRetValue = Marshal.PtrToStringAnsi(samplePerSecondIntPtr).Trim();


            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return _strRetValue;
            }
            return _strRetValue;
        }
        #endregion

        #region Demo
        public void startDemo(List<string> macAddLst, List<string> svIDLst, List<string> cnlLst, List<string> smplRateLst)
        {
            demoSVIDLst = svIDLst;
            Thread demoThread = new Thread(new ThreadStart(demoLoop));
            demoThread.Start();
        }

        private void demoLoop()
        {
            int loopCount = 0;
            uint sampleCounter = 0;
            lstSVID = demoSVIDLst;
            while (true)
            {
                sampleCounter++;
                if (sampleCounter > 4000)
                {
                    sampleCounter = 0;
                }
                loopCount++;
                if (loopCount > 15000)
                {
                    return;
                }
                Thread.Sleep(1);
            }
        }
        #endregion

        #region SV data callbacks
        /// <summary>
        /// Copies itemCount floats from each of the 24 channel pointers and from the time, status,
        /// count and time-axis pointers into managed arrays. It then queues one SVOrginObject on
        /// m_GlobalVars.SVOrginObjectList for dataProcess. Every field, including seconds and
        /// counts, is read as a 32-bit float.
        /// </summary>
        private void readSVDataPacktArray(IntPtr wave1, IntPtr wave2, IntPtr wave3, IntPtr wave4, IntPtr wave5, IntPtr wave6, IntPtr wave7, IntPtr wave8, IntPtr wave9, IntPtr wave10, IntPtr wave11, IntPtr wave12, IntPtr wave13, IntPtr wave14, IntPtr wave15, IntPtr wave16, IntPtr wave17, IntPtr wave18, IntPtr wave19, IntPtr wave20, IntPtr wave21, IntPtr wave22, IntPtr wave23, IntPtr wave24, IntPtr RefrTmPres, IntPtr sec, IntPtr fraction, IntPtr dataStatus, IntPtr SampleCount, string SVID, string MACAddress, IntPtr timeVal, uint itemCount)
        {
            try
            {
                IntPtr[] wavePtrArray = new IntPtr[] { wave1, wave2, wave3, wave4, wave5, wave6, wave7, wave8, wave9, wave10, wave11, wave12, wave13, wave14, wave15, wave16, wave17, wave18, wave19, wave20, wave21, wave22, wave23, wave24 };
                List<float[]> waveLst = new List<float[]>();
                foreach (IntPtr wavePtr in wavePtrArray)
                {
                    waveLst.Add(convertIntPtrToCollection(wavePtr, (int)itemCount));
                }
                svOrg = new SVOrginObject(waveLst, convertIntPtrToCollection(RefrTmPres, (int)itemCount), convertIntPtrToCollection(sec, (int)itemCount), convertIntPtrToCollection(fraction, (int)itemCount), convertIntPtrToCollection(dataStatus, (int)itemCount), convertIntPtrToCollection(SampleCount, (int)itemCount), SVID, MACAddress, convertIntPtrToCollection(timeVal, (int)itemCount), itemCount);
                m_GlobalVars.SVOrginObjectList.Enqueue(svOrg);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns itemCount zeros if the copy fails, as it does for a null pointer. A negative
        /// count, which a uint above int.MaxValue becomes after the cast, throws before the try and
        /// is caught by the caller.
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
        /// Only a dataStatus of 1 does anything: it creates the capture folder if needed and
        /// converts &lt;fileName&gt;.PCAP in it to COMTRADE while holding _queueLock. Every other
        /// sample is dropped.
        /// </summary>
        private void readSVPckts(float wave1, float wave2, float wave3, float wave4, float wave5, float wave6, float wave7, float wave8, float wave9, float wave10, float wave11, float wave12, float wave13, float wave14, float wave15, float wave16, float wave17, float wave18, float wave19, float wave20, float wave21, float wave22, float wave23, float wave24, string SVID, bool RefrTmPres, uint sec, uint fraction, uint dataStatus, string MACAddress, uint SampleCount)
        {
            try
            {
                lock (_queueLock)
                {
                    if (dataStatus == 1)
                    {
                        string pcapPath = filePath;
                        if (!Directory.Exists(pcapPath))
                        {
                            Directory.CreateDirectory(pcapPath);
                        }
                        string pcapName = fileName;
                        startSVComtrade(pcapPath + "\\" + pcapName + ".PCAP", pcapName, pcapPath);
                        return;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        static int mSmplRate = 0;
        /// <summary>
        /// Returns the sample rate.
        /// </summary>
        /// <returns></returns>
        public static int getSmplRate()
        {
            return mSmplRate;
        }
        /// <summary>
        /// Return the Smpl Rate
        /// </summary>
        /// <param name="qIndex"></param>
        /// <returns></returns>
        private int getSmplRate(int qIndex)
        {
            // Returns the rate of the first _SVMapping entry whose index matches, or 0 when none
            // matches.
            int svRate = 0;
            foreach (SVMapping svMapObj in m_GlobalVars._SVMapping)
            {
                if (svMapObj._svIndex == qIndex)
                {
                    svRate = svMapObj._svRate;
                    break;
                }
            }
            return svRate;
        }
        private void TestSetup()
        {
            SVDataSet svDataSetObj = new SVDataSet("SvSample", 1, "", 10, 2400, 64, "df-df-df-fd-ss", "df-dd-fd-sf-ds", 422300, 32, '\0', 1, "", 0, 0);

            if (!m_GlobalVars._SVDatasetCollection.Contains(svDataSetObj))
            {
                m_GlobalVars._SVDatasetCollection.Add(svDataSetObj);
                OnNewDatasetDiscovered(svDataSetObj, 1);

            }

        }

        private SVDataSet setSampleData()
        {
            Random lRandom = new Random();
            int[] x = Enumerable.Range(1, 100).OrderBy(i => lRandom.Next()).ToArray();
            byte[] byteArray = BitConverter.GetBytes(x[0]);
            Buffer.BlockCopy(x, 0, byteArray, 0, byteArray.Length);
            return new SVDataSet("SvSample", 1, 4000, 2400, "df-dd-fd-sf-ds", byteArray, DateTime.Now);
        }

        #region Set SV Filter
        /// <summary>
        /// Sends three filter lists as ANSI string arrays with their counts, in the order SVIDs,
        /// source MACs, destination MACs. A missing export or any error is ignored without a
        /// message.
        /// </summary>
        public void setSVFilter()
        {
            try
            {
                List<IntPtr> strSrcMACPtr = new List<IntPtr>();
                IntPtr srcMACIntPtr;
                foreach (string srcMAC in m_GlobalVars.SrcMACFltrLst)
                {
                    srcMACIntPtr = Marshal.StringToHGlobalAnsi(srcMAC);
                    strSrcMACPtr.Add(srcMACIntPtr);
                }
                List<IntPtr> strSVIDPtr = new List<IntPtr>();
                IntPtr svIDIntPtr;
                foreach (string svId in m_GlobalVars.SVIDFltrLst)
                {
                    svIDIntPtr = Marshal.StringToHGlobalAnsi(svId);
                    strSVIDPtr.Add(svIDIntPtr);
                }
                List<IntPtr> strDestMACPtr = new List<IntPtr>();
                IntPtr destMACIntPtr;
                foreach (string destMAC in m_GlobalVars.DestMACFltrLst)
                {
                    destMACIntPtr = Marshal.StringToHGlobalAnsi(destMAC);
                    strDestMACPtr.Add(destMACIntPtr);
                }
                PntrSetSVfilter = GetProcAddress(SV_DllPntr, "setSVfilter");

                if (PntrSetSVfilter == IntPtr.Zero)
                {
                    return;
                }

                _setSVfilter = (delSetSVfilter)Marshal.GetDelegateForFunctionPointer(PntrSetSVfilter, typeof(delSetSVfilter)); ;

                _setSVfilter(strSVIDPtr.ToArray(), m_GlobalVars.SVIDFltrLst.Count, strSrcMACPtr.ToArray(), m_GlobalVars.SrcMACFltrLst.Count, strDestMACPtr.ToArray(), m_GlobalVars.DestMACFltrLst.Count);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls freeSVIDlist; a missing export or any error is ignored.
        /// </summary>
        public void setSVFree()
        {
            try
            {
                PntrSetSVFree = GetProcAddress(SV_DllPntr, "freeSVIDlist");

                if (PntrSetSVFree == IntPtr.Zero)
                {
                    return;
                }

                _setSVFree = (delSetSVFree)Marshal.GetDelegateForFunctionPointer(PntrSetSVFree, typeof(delSetSVFree)); ;

                _setSVFree();
            }
            
            catch
            {
            }
        }
        
        #endregion

        public void Dispose()
        {
        }

      
        
        #region Callback for setting the SV filter
        /// <summary>
        /// Each pointer array is paired with its own element count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delSetSVfilter(IntPtr[] ptrSVID, int SVID_Size, IntPtr[] ptrSMAC, int SMAC_Size, IntPtr[] ptrDMAC, int DMAC_Size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delSetSVFree();

        private delSetSVfilter _setSVfilter;
        private IntPtr PntrSetSVfilter = new IntPtr();

        private delSetSVFree _setSVFree;
        private IntPtr PntrSetSVFree = new IntPtr();
        #endregion

        #region To Start Goose Subscription

        private IntPtr PntrGetCallBackStartGoose = new IntPtr();
        /// <summary>
        /// Parses the card id the same way as StartSVSubscription, then calls start_goose_sub with
        /// an error buffer of 256 usable bytes. Error text is shown in a dialog, and true is
        /// returned once the call has been made.
        /// </summary>
        internal bool startGoose()
        {
            try
            {

                PntrGetCallBackStartGoose = GetProcAddress(SV_DllPntr, "start_goose_sub");

                if (PntrGetCallBackStartGoose == IntPtr.Zero)
                {
                    return false;
                }

                _startGoose = (delCallBackForStartGoose)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStartGoose, typeof(delCallBackForStartGoose)); ;

                string networkCardIP = "";
                var parts = GStaticVars.sCurrentNetworkCardID_forSV.Split(new string[] { ":" }, StringSplitOptions.None);
                if (parts.Length > 1)
                {
                    networkCardIP = parts[1].Trim();
                }
                else
                {
                    networkCardIP = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }
                byte[] str_list_helloWorldDll = new byte[257];
                IntPtr intPtr = Marshal.AllocHGlobal(str_list_helloWorldDll.Length);
                Marshal.Copy(intPtr, str_list_helloWorldDll, 0, 257);

                IntPtr _inPtr = Marshal.StringToHGlobalAnsi(networkCardIP);
                if (!m_GlobalVars._MACRangeEnabled)
                {
                    _startGoose(_inPtr, intPtr, 256);
                }
                else
                {
                    _startGoose(_inPtr, intPtr, 256);
                }
                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(intPtr).Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(Marshal.PtrToStringAnsi(intPtr), frmParent.confirmMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private IntPtr PntrGetCallBackStopGoose = new IntPtr();
        /// <summary>
        /// Calls stop_goose_sub; false means the export was missing or the call threw.
        /// </summary>
        internal bool stopGoose()
        {
            try
            {
                PntrGetCallBackStopGoose = GetProcAddress(SV_DllPntr, "stop_goose_sub");

                if (PntrGetCallBackStopGoose == IntPtr.Zero)
                {
                    return false;
                }

                _stopGoose = (delCallBackForStopGoose)Marshal.GetDelegateForFunctionPointer(PntrGetCallBackStopGoose, typeof(delCallBackForStopGoose)); ;

                _stopGoose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Time accumulators that startSniffer resets to zero.
        /// </summary>
        double timeVal1 = 0, timeVal2 = 0, timeVal3 = 0;

        /// <summary>
        /// Worker loop started by startSniffer. It sleeps 1 ms whenever the global queue is empty
        /// and routes each sample by stream: the index is the position of SVID_MAC in svMACLst plus
        /// one, so an unknown stream gets 0. With svMACLst [sv1_m1, sv2_m2], a sample from sv2 on
        /// m2 gets 2 and goes to ValueChangesList2. Only indexes 1 to 3 have queues, and exceptions
        /// are swallowed so the loop runs until startDataProcess is cleared.
        /// </summary>
        private void dataProcess()
        {
            while (startDataProcess)
            {
                try
                {
                    if (m_GlobalVars.SVOrginObjectList.Count == 0)
                    {
                        Thread.Sleep(1);
                        continue;
                    }
                    SVOrginObject svObject;
                    svObject = m_GlobalVars.SVOrginObjectList.Dequeue();
                    if (svObject != null)
                    {
                        int qrIndex = -2;
                        qrIndex = svMACLst.FindIndex(a => a.Equals(svObject.SVID + "_" + svObject.MACAddress)) + 1;
                        // Reads the field on every pass, so a value set by a later startSniffer
                        // call applies from the next sample.
                        bool lSourceTimeStamp = this.lSourceTimeStamp;
                        // Each runtime value carries the stream's rate from _SVMapping and the
                        // sample's own time axis and count; the other numeric arguments are zero.
                        SVRuntimeValue sVRuntimeValue = new SVRuntimeValue(qrIndex, 0, 0, ref svObject.svChnlVal, 0, 0, false,
                            getSmplRate(qrIndex), 0, svObject.timeAxis, lSourceTimeStamp, svObject.dataCount);
                        switch (qrIndex)
                        {
                            
                            case 1:
                                m_GlobalVars.ValueChangesList.Enqueue(sVRuntimeValue);
                                break;
                            case 2:
                                m_GlobalVars.ValueChangesList2.Enqueue(sVRuntimeValue);
                                break;
                            case 3:
                                m_GlobalVars.ValueChangesList3.Enqueue(sVRuntimeValue);
                                break;
                                default:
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
        /// Linear scan that returns the first data set whose SVID and source MAC both match
        /// exactly, or null.
        /// </summary>
        private SVDataSet findSVDataSet(string svID, string srcMACAdd)
        {
            SVDataSet svDataSetObj = null;
            foreach (SVDataSet item in m_GlobalVars._SVDatasetCollection)
            {
                if (item.svID == svID && item.SourceMACAdd == srcMACAdd)
                {
                    svDataSetObj = item;
                    break;
                }
            }
            return svDataSetObj;
        }

        #region Struct
        /// <summary>
        /// Matches the native record field by field with 4-byte packing: ANSI strings in fixed-size
        /// buffers, three ints, two 96-byte raw blocks, the app ID buffer and two ints. Changing
        /// any size or the order shifts every later field and the stride that getSVIDList steps by.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        public struct PCAPSV_Struct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public string svID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public string svDataset;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string dMAC;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string sMAC;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string svTime;

            public Int32 NoOfChannels;
            public Int32 smplRate;
            public Int32 numASDU;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] maxPtr;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] minPtr;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string appId;

            public Int32 vlanID;
            public Int32 priority;

        }

        /// <summary>
        /// A record count followed by a pointer to the first record, filled by
        /// returnSVIDlistFromPcap through a ref argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct PCAP_SVID_List
        {
            public uint iNoOfPcap_SVID;
            public IntPtr PCAP_SVID;
        }
        #endregion Struct

        #region Callback for reading CFG Info
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnCFGinfo(IntPtr ptrCFGinfo, UInt32 CFGinfo_size, IntPtr error_message, UInt32 error_message_size);
        #endregion

        #region Callback for reading SamplePerSecond
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnSamplePerSecond(IntPtr ptrSVinfo, UInt32 SVinfo_size);
        #endregion
        #region Callback for GlobalFilter
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnJitterinfo(IntPtr ptrJitterInfo, UInt32 JitterInfo_Size);
        #endregion
        #region Callback for sine equation
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delReturnSinEquation(IntPtr[] xPtrLst, IntPtr[] yPtrLst, int ptrCount, IntPtr returnPtr, uint eqnSize);
        #endregion

        #region Goose
        /// <summary>
        /// Starts GOOSE subscription on a network card, with an error buffer and its usable size.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStartGoose(IntPtr network_card_name, IntPtr error_message, uint error_message_size);

        private delCallBackForStartGoose _startGoose;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delCallBackForStopGoose();

        private delCallBackForStopGoose _stopGoose;
        #endregion
    }
}
