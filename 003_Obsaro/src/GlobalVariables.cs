/*
 * Holds the application's shared state in one serializable object. Other code reads and writes its
 * public fields directly: IED collections, dataset and leaf lists, GOOSE, SV, report and COMTRADE
 * buffers, filter lists, widget and trend XML documents, and many flags. The constructor builds
 * channel names, makes sure the app-data folder exists, creates the settings and log helpers,
 * copies stored settings into GStaticVars and loads enum definitions from MapFile.xml. Lookup
 * helpers turn a pipe-separated item string into a DA or LEAF through IEDColl and per-IED Tree.xml
 * files. The tree-list builders walk dataset members in DADOIndex order and share the iItemCount
 * and liveDataItem fields, so one display call should finish before another starts.
 */
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using Obsaro.DomainHelper;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Xml;
using System.Collections;
using System.Resources;
using Obsaro;
using System.Drawing;


namespace Obsaro
{
    /// <summary>
    /// Serializable covers every instance field declared below. The static log-path strings belong
    /// to the type, not to any instance, so they are not part of an instance's serialized state.
    /// </summary>
    [Serializable]
    public class GlobalVariables
    {

        #region Singleton Methodes

        #region Public Methods
        /// <summary>
        /// Returns the first dataset in _DatasetCollection that matches all four inputs, or null.
        /// The Contains checks run in different directions. The stored ApplicationID and
        /// ControlBlockRef must contain the given text, while the given DatasetRef must contain the
        /// stored DataSetRef. The source MAC must be exactly equal. Example: a stored
        /// ControlBlockRef "IED1LD0/LLN0$GO$gcb01" matches the argument "gcb01", and a stored
        /// DataSetRef "DS1" matches the argument "IED1LD0/LLN0$DS1".
        /// </summary>
        public DataSet FindDataSetInCollection(string ControlBlockRef, string DatasetRef,string ApplicationID, string srcMACAddress)
        {
            IEnumerable<DataSet> _controlDataSetMatch = _DatasetCollection.Where(x => x.ApplicationID.Contains(ApplicationID)
                && x.ControlBlockRef.Contains(ControlBlockRef) && x.SourceMACAddress.Equals(srcMACAddress) &&
                                         DatasetRef.Contains(x.DataSetRef));

            // Count() runs the whole filter, and ElementAt(0) runs it again. When several datasets
            // match, list order decides, so the earliest added wins.
            if (_controlDataSetMatch.Count() > 0)
            {
                return _controlDataSetMatch.ElementAt(0);
            }
            return null;
        }
        #endregion
        #region Public Variables


        /// <summary>
        /// Main IED collection. GetAssignedDataItem, GetAssignedLeafItem and SearchForIED search
        /// this one, not the client collection below.
        /// </summary>
        public IEDs IEDColl = new IEDs();
        /// <summary>
        /// Separate IED collection that FillLDNames reads when it gathers leaves for every logical
        /// device of a named IED.
        /// </summary>
        public IEDs _61850ClientIEDColl = new IEDs();

        /// <summary>
        /// The Common Domain Structures Collection
        /// </summary>
        public DomainStructCollection m_DomStructColl = new DomainStructCollection();

        /// <summary>
        /// Temp IED used for holding during SCL generation process
        /// </summary>
        public IED tempIED;

        /// <summary>
        /// To Keep all the device IPs
        /// </summary>
        public Dictionary<string, string> m_CnfiguredDeviceList = new Dictionary<string, string>();

        /// <summary>
        /// Temp List for holding Un-Subscribed GCB Names
        /// </summary>
        public StringCollection m_GNChannelItems;

        /// <summary>
        /// Temp List for holding Subscribed GCB Names
        /// </summary>
        public StringCollection m_GPChannelItems;

        /// <summary>
        /// LiveDataItems hodling the Configured items
        /// </summary>
        public LiveDataItems m_LiveDataItems;

        /// <summary>
        /// Second LiveDataItems instance, created in the constructor next to m_LiveDataItems. The
        /// two are distinct objects, so changes to one do not show in the other.
        /// </summary>
        public LiveDataItems m_tempLiveDataItems;

        /// <summary>
        /// IGMP Discovery variable
        /// </summary>
        public DiscoveryHelper m_DiscvInstnce;

        /// <summary>
        /// SV Discovery variable
        /// </summary>
        public SVHelper m_SVScanInstnce;

        /// <summary>
        /// Runtime variable
        /// </summary>
        public RunTimeHelper m_RunTimeHelperInstnce;

        public bool issuedJoin = false;

        /// <summary>
        /// Starts as null and is replaced by an empty dictionary in the constructor, so it is never
        /// null after construction.
        /// </summary>
        public Dictionary<string, string> ARPTable;

        /// <summary>
        /// Temporary collection to fill from the Select multiple iedWindow
        /// </summary>
        public List<string> SelectedIEDLst = new List<string>();

        /// <summary>
        /// To contain destination IP List
        /// </summary>
        public List<string> destIPList = new List<string>();

        public List<dicoverIGMP> discoverIGMPLst = new List<dicoverIGMP>();

        /// <summary>
        /// Holding all the sources IP collected from Engin Plugin
        /// </summary>
        public List<F6SrcInfo> F6SrcInfoLst = new List<F6SrcInfo>();

        /// <summary>
        /// To Keep all the unique IPs
        /// </summary>
        public List<IGMPItem> IGMPSubItem = new List<IGMPItem>();

        /// <summary>
        /// Contain notes from RichText UI
        /// </summary>
        public String sNoteContent = String.Empty;

        public String DefaultInstrumentName = "";

        public bool bDiscoverNewDataset = false;

        public bool bSVDiscoverNewDataset = false;

        public bool bEnableRuntimeCalBack = true;

        public bool _loadedFileNotGCX_GSX = false;

        public bool enableMMS = false;

        public string _ServerName = string.Empty;

        public string _DiscoveryMsg = string.Empty;

        /// <summary>
        /// Backing delegate for the OnNewStatusFound event. Subscribers are combined into it under
        /// a lock on this instance.
        /// </summary>
        private GlobalVariables.SendNewStatusEventHandler mh;

        public Dictionary<string, string> _SrcMACAddress = new Dictionary<string, string>();

        public string DefaultMACAddress = string.Empty;

        public List<displayTextConfig> displayTextList = new List<displayTextConfig>();

        public List<String> _ComFEDEList = new List<string>();

        public List<StreamChannel> _SVChannels = new List<StreamChannel>();

        public List<accessPointStrct> accessPointLst = new List<accessPointStrct>();

        public bool _IsAdditionalSVDisplayEnabled = true;

        public List<String> SVIDFltrLst = new List<string>(); // sv id filters

        public List<String> SrcMACFltrLst = new List<string>();

        public List<String> DestMACFltrLst = new List<string>();

        public List<LEAF> clientWatchLst = new List<LEAF>();

        public Dictionary<string, List<LEAF>> clntWatchCol = new Dictionary<string, List<LEAF>>();

        public Dictionary<string, List<string>> MACList = new Dictionary<string, List<string>>();

        public List<TreeNode> clientTreeNodeLst = new List<TreeNode>();

        public List<string> macValueLst = new List<string>();

        public List<WidgetDataItem> m_WidgetDataItems = new List<WidgetDataItem>();

        public List<string> m_GooseIEDList = new List<string>();

        public List<DA> UIDisplayConfiguration = new List<DA>();

        public List<ComTradeItem> m_ComTradeBuffer = new List<ComTradeItem>();

        public List<ComTradeItem> m_ComTradeLogBuffer = new List<ComTradeItem>();

        public List<ComTradeItem> m_ComTradeSVBuffer = new List<ComTradeItem>();

        public List<LEAF> m_ComTradeLeaves = new List<LEAF>();

        public List<DA> m_ComTradeDAs = new List<DA>();

        public List<int> RunTimeSeverIndexList = new List<int>();

        public Boolean _ComtradeLogRunning = false;

        public DateTime _ComTradeStartTime;

        public bool _FileSavingPending = false;

        public bool _IOSavingPending = false;

        public bool _DisplayLiveData = false;

        public bool _includeIntegrityItems = false;

        public bool _AllowAnySourceIP = false;

        public AppSettingFileHelper _ApplicationSettings;

        public bool bRGOOSESimWarningMsg = false;

        public RuntimeConfigHelper m_RuntimeConfigHelper;

        public bool _IsVersion2Loaded = false;

        public bool InstrumentSimulateBit = false;

        public bool _AlreadyLoaded = false;

        public bool sSchemaEdition2Select = false;

        public bool hardStop = false;

        public DomainHelper.IEDCapabilityHelper m_IEDCapabilityHlpr;

        public DomainHelper.RemoteIEDDiscovery m_RemoteIEDDiscovery;

        public frmParent m_ParentForm;

        public bool reloadLiveDataTabular = false;

        public IntPtr GOOSESimIntPtr;

        public IntPtr SVSimIntPtr;

        public IntPtr ServerSimIntPtr;

        public Boolean startScanSrcIP = false;

        public bool checkFirstScanning = false;

        public int bufferCount = 0;

        public Boolean _SVPlottingStarted = false;

        public AppLog _ApplicationLog;

        public GOOSELogItems _GooseLoggedItems;

        public RuntimeLogItems _RuntimeLoggedItems;

        public ReportLogItems _ReportLoggedItems;

        public List<ListViewItem> _SclFileGenMsgItems;

        public string _CurrentFilePath = "";

        public string F6150Status = "";

        public string gsx_gcxFileLoadError = "";

        public List<string> SCLErrorCollection = new List<string>();

        public int helpFileProcessID = 0;

        public bool FromClearMessages = false;

        public bool LiveDataActive = false;

        public bool includeGooseVariables = false;

        public int datCount = 0;

        public int annuciatorRow = 0;

        public int annuciatorColumn = 0;

        public XmlDocument XmlDocForGooseWidget = null;

        public XmlDocument constXmlDoc = null;

        public XmlDocument XmlDocForRuntimeWidget = null;

        public string _ActivateGooseWidgetFile = "";

        public string _ActivateRuntimeWidgetFile = "";

        public XmlDocument XmlDocForGooseTrend = null;

        public XmlDocument XmlDocForRuntimeTrend = null;

        public XmlDocument XmlDocForSVTrend = null;

        public string _ActivateGooseTrendFile = "";

        public string _ActivateRuntimeTrendFile = "";

        public string _ActivateSVTrendFile = "";

        public List<ConfiguredLeafInfo> _ConfiguredLeafNames = new List<ConfiguredLeafInfo>();

        public bool _MACRangeEnabled = true;

        public int InstrumntHeartBeat = -2;

        public int InstrumntTestModeBit = -2;

        public int InstrumntPublishingBit = -2;

        public bool F6DeviceSettingsChange = false;

        public Queue<ReportStruct> ReportStructQueue = new Queue<ReportStruct>();

        public Queue<ReportStruct> ReportLiveDataQueue = new Queue<ReportStruct>();

        public Queue<ReportStruct> ReportAnnunciatorQueue = new Queue<ReportStruct>();

        public List<RptLEAFStruct> ReportLEAFStructLst = new List<RptLEAFStruct>();

        public List<F6IGMPGroup> F6IGMPGroupLst = new List<F6IGMPGroup>();

        public List<String> IGMPLeaveList = new List<string>();

        /// <summary>
        /// Starts at the executable's folder. The constructor writes the saved-path setting to
        /// GStaticVars.sLastSavedFolder, not to this field, so this value stays at the startup path
        /// unless other code changes it.
        /// </summary>
        public string LastSCLSavedFolder = Application.StartupPath;

        public Queue<SVOrginObject> SVOrginObjectList = new Queue<SVOrginObject>();

        /// <summary>
        /// These three queues are independent instances of the same element type. Values queued on
        /// one are not visible through the others.
        /// </summary>
        public Queue<SVRuntimeValue> ValueChangesList = new Queue<SVRuntimeValue>();
        public Queue<SVRuntimeValue> ValueChangesList2 = new Queue<SVRuntimeValue>();
        public Queue<SVRuntimeValue> ValueChangesList3 = new Queue<SVRuntimeValue>();

        public List<SVMapping> _SVMapping = new List<SVMapping>();

        public List<destMACStruct> destMACStructLst = new List<destMACStruct>();

        public Dictionary<string, TriggerStruct> tgrLst = new Dictionary<string, TriggerStruct>();

        public Dictionary<string, gooseTriggerSet> gooseTgrLst = new Dictionary<string, gooseTriggerSet>();

        /// <summary>
        /// Captured once, when the object is constructed. commonComTradeStartTime below is set the
        /// same way, so both hold the construction time until reassigned.
        /// </summary>
        public DateTime SVStartDateTime = System.DateTime.Now;

        public string SVFileName = string.Empty;

        public List<string> SVItemLst = new List<string>();

        public List<LossSVObject> SVLossObjLst = new List<LossSVObject>();

        /// <summary>
        /// Initial capacity 10 is only a sizing hint; the list grows as needed.
        /// FindDataSetInCollection searches this list in insertion order.
        /// </summary>
        public List<DataSet> _DatasetCollection = new List<DataSet>(10);

        public List<SVDataSet> _SVDatasetCollection = new List<SVDataSet>();

        public Dictionary<string, DelaySettings> _SVDelay = new Dictionary<string, DelaySettings>();

        public int packtRecevMS = 0;

        public Dictionary<string, int> SmplRateCollection = new Dictionary<string, int>();

        public Dictionary<string, int> SmplCollectionDisplay = new Dictionary<string, int>();

        public bool plotFromPCAP = false;

        public DateTime commonComTradeStartTime = DateTime.Now;

        public Dictionary<string, string> splitterIEDCollection = new Dictionary<string, string>();

        public bool _UMLFileloaded = false;

        public Boolean startalongwithGOOSE = false;

        public int SVSmplRate;

        public Dictionary<string, string> macUpdateCollection = new Dictionary<string, string>();

        public object tempValue;

        public int svLineFrequency = 60;

        public List<string> igmpFullList = new List<string>();

        public bool lInvalidSCLElemnets = false;

        #endregion

        #region SCLGeneratorCommonVariables

        public bool fromSCLGeneration = false;

        public List<string> clientIEDCollection;

        public Boolean IsGooseDiscovering = false;

        public Boolean IsReportScanning = false;

        public Boolean IsSVScanning = false;

        public Boolean IsSVDefaultFileLoaded = false;

        public Boolean breakerCtrler = false;

        public bool valueChanged = false;

        public int _StartWithOPCServer = 0;

        public bool gooseLoggingStarted = false;

        public bool _UMLModeStatus = false;

        /// <summary>
        /// AddReportBlockToCollection assigns its keys as 0 for the first entry and then one more
        /// than the current highest key.
        /// </summary>
        public Dictionary<int, ReportBlockItem> _ReportBlockCollection = new Dictionary<int, ReportBlockItem>(10);



        #endregion

        #region Singleton Methodes

        /// <summary>
        /// Replaced with a fresh list on every LogComTradeVals call, so each ComTradeItem gets its
        /// own analog list rather than a shared one.
        /// </summary>
        private List<float> analogVals = null;


        private List<float> digitalVals = null;


        /// <summary>
        /// LogComTradeVals appends the time of each row it stores to this list, in step with
        /// m_ComTradeBuffer.
        /// </summary>
        List<DateTime> timeVals = new List<DateTime>();


        /// <summary>
        /// These log paths are static, so all GlobalVariables instances share them, and they start
        /// empty.
        /// </summary>
        public static string gooseLogPath = "";


        public static string reportLogPath = "";


        public static string pollingLogPath = "";


        public static string timeBaseLogPath = "";


        #endregion

        /// <summary>
        /// Working enum definitions keyed by the id attribute from MapFile.xml. refillEnumValues
        /// can rebuild this dictionary from temp_enumCollection.
        /// </summary>
        public Dictionary<string, EnumHandler> enumCollection = new Dictionary<string, EnumHandler>();
        /// <summary>
        /// Holds clones of each handler loaded by fillEnumValues. Edits made through
        /// enumCollection's handlers therefore leave these copies as they were loaded.
        /// </summary>
        public Dictionary<string, EnumHandler> temp_enumCollection = new Dictionary<string, EnumHandler>();

        // Store the collection of reports in session
        public Dictionary<string, string> _InstrumentIPList = new Dictionary<string, string>();
        public List<string> selectedIED = new List<string>();
        public List<string> _ReportBlockList = new List<string>();

        // To delete the configured GOOSE from tree
        public List<DataSet> deleteGOOSEList = new List<DataSet>();

        #region Constructors

        /// <summary>
        /// The order of steps matters. The channel lists are built first, and the app-data path is
        /// set in GStaticVars before any helper is created, because the leaf and log readers in
        /// this class build file paths from GStaticVars.AppDataPath. The enum map is loaded last.
        /// </summary>
        public GlobalVariables()
        {
            InitializeItems();
            SetAppDataPath();
            _ApplicationSettings = new AppSettingFileHelper();
            _GooseLoggedItems = new GOOSELogItems();
            _RuntimeLoggedItems = new RuntimeLogItems(this);
            _ReportLoggedItems = new ReportLogItems();
            _ApplicationLog = new AppLog();
            m_LiveDataItems = new LiveDataItems();
            m_tempLiveDataItems = new LiveDataItems();
            ARPTable = new Dictionary<string, string>();
            clientIEDCollection = new List<string>();

            // GetAvailableInstrument runs before the default name is read. The fallback below then
            // looks at GStaticVars._SavedDevices.
            _ApplicationSettings.GetAvailableInstrument();
            DefaultInstrumentName = _ApplicationSettings.GetDefaultInstrumentName();

            // When the settings return an empty default instrument name, the first key of
            // _SavedDevices (in dictionary enumeration order) is used instead. With no saved
            // devices, the name stays empty.
            if (DefaultInstrumentName.Length == 0 && GStaticVars._SavedDevices.Count > 0)
            {
                DefaultInstrumentName = GStaticVars._SavedDevices.Keys.ElementAt(0);
            }
            GStaticVars.sLastSavedFolder = _ApplicationSettings.GetLastSavedSCLPath();
            // The boolean chooses which stored network card ID is returned: true is written to
            // sCurrentNetworkCardID, and false to sCurrentNetworkCardID_forSV.
            GStaticVars.sCurrentNetworkCardID = _ApplicationSettings.GetCurrentNetworkCardID(true);
            GStaticVars.sCurrentNetworkCardID_forSV = _ApplicationSettings.GetCurrentNetworkCardID(false);
            //##########---Start temp variables---##########
            GStaticVars.sCurrentNetworkCardID_forSV = _ApplicationSettings.GetCurrentNetworkCardID(false);
            GStaticVars.sCurrentNetworkCardID_forSV = _ApplicationSettings.GetCurrentNetworkCardID(false);
            //##########---Done temp variables---##########
            GStaticVars._IsClientCheck = _ApplicationSettings.GetClientCheck();
            GStaticVars._IsServerSimulator = _ApplicationSettings.GetServerCheck();
            // Runs after every settings read. Its own catch means a missing or malformed
            // MapFile.xml does not stop construction.
            fillEnumValues();
        }

        /// <summary>
        /// Function for fill enum values from Enum xml file into corresponding Array.
        /// </summary>
        public void fillEnumValues()
        {
            // Every failure here ends the whole load silently: a missing MapFile.xml, an EnumType
            // without id, a child without ord, or a duplicate ord inside one EnumType. Both
            // dictionaries are cleared first, so after a failure enumCollection holds only the
            // entries added before the error, and temp_enumCollection holds copies only if the
            // failure came during the copy loop.
            try
            {
                enumCollection.Clear();
                temp_enumCollection.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                // The map file is read from the executable's folder, not from the app-data folder
                // used by the leaf files.
                xmlDoc.Load(Application.StartupPath + "\\MapFile.xml");
                // local-name() matches element names whatever their namespace, so the root must be
                // named Enum and its direct children EnumType, with or without a namespace.
                String xpath = "/*[local-name()='Enum']/*[local-name()='EnumType']";


                if (xmlDoc != null && xmlDoc.SelectNodes(xpath) != null)
                {
                    XmlNodeList enumNodes = xmlDoc.SelectNodes(xpath);
                    if (enumNodes == null)
                        return;
                    String enumId = String.Empty;
                    String enumSubId = String.Empty;
                    String enumDescription = String.Empty;

                    foreach (XmlNode enumNode in enumNodes)
                    {
                        // The id attribute is required. If it is missing, Attributes["id"] is null
                        // and reading Value throws, which ends the whole load through the outer
                        // catch.
                        enumId = enumNode.Attributes["id"].Value;
                        try
                        {
                            if (enumNode.Attributes["subid"] != null)
                                enumSubId = enumNode.Attributes["subid"].Value;
                        }
                        catch { }
                        
                        // The description is reset for each EnumType, so a node without desc gets
                        // an empty description rather than the previous node's text.
                        enumDescription = string.Empty;
                        if (enumNode.Attributes["desc"] != null)
                            enumDescription = enumNode.Attributes["desc"].Value ;
                        Dictionary<String, String> enuValPairs = new Dictionary<string, string>();


                        foreach (XmlNode enuValNode in enumNode.ChildNodes)
                        {
                            // Each child contributes one ordinal-to-text pair, with the text
                            // trimmed. Example: a child with ord="1" and text " on " adds the pair
                            // "1" → "on". Dictionary.Add throws when the same ord appears twice in
                            // one EnumType.
                            enuValPairs.Add(enuValNode.Attributes["ord"].Value, enuValNode.InnerText.Trim());
                        }//end-foreach(XmlNode enuValNode  

                        EnumHandler curEnumHandler = new EnumHandler(enumId, enumSubId, enuValPairs, enumDescription);
                        // When the same id appears more than once, the first definition is kept
                        // and later ones are skipped without error.
                        if (!enumCollection.ContainsKey(enumId))
                        {
                            enumCollection.Add(enumId, curEnumHandler);
                        }
                    }//end-foreach(XmlNode enumNode  

                    // Runs only after every EnumType has been read, so temp_enumCollection
                    // receives clones of the final set of handlers, one per key.
                    foreach (KeyValuePair<String, EnumHandler> curkey in enumCollection)
                    {
                        temp_enumCollection.Add(curkey.Key, (EnumHandler)curkey.Value.Clone());
                    }
                }//end-if(xmlDoc != null && xmlDoc.SelectNodes(xpath) != null) 
            }
            catch { }
        }

        /// <summary>
        /// Returns the network IDs reported by the discovery helper, split on the "|||" separator
        /// with empty pieces dropped. Example: "A|||B|||" gives ["A","B"]. It returns null for a
        /// null or empty string, for a string made only of separators, and for any exception.
        /// m_DiscvInstnce must be assigned first: it is not created in the constructor, and a null
        /// reference lands in the catch and returns null.
        /// </summary>
        public string[] getAvailableNetworkIDs()
        {
            try
            {
                string strAvailableNetworkIDs = m_DiscvInstnce.GetNetworkIDs();
                if (strAvailableNetworkIDs == null)
                    return null;
                if (strAvailableNetworkIDs.Length == 0)
                    return null;
                // RemoveEmptyEntries drops the empty piece after a trailing separator and between
                // doubled separators, so the array holds only non-empty IDs.
                string[] networkIDLst = strAvailableNetworkIDs.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
                if (networkIDLst.Length == 0)
                    return null;
                return networkIDLst;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Changes nothing when a network card ID is already set. It picks the first reported ID
        /// only when the current ID is the empty string.
        /// </summary>
        public void setDefaultNetworkID()
        {
            if (GStaticVars.sCurrentNetworkCardID == "")
            {
                // A null result from getAvailableNetworkIDs, from no IDs or an error, leaves the
                // card ID empty and writes no log entry.
                string[] NetworkIDs = getAvailableNetworkIDs();
                if (NetworkIDs != null && NetworkIDs.Length > 0)
                {
                    GStaticVars.sCurrentNetworkCardID = NetworkIDs[0];
                    _ApplicationLog.AddNewLog("Discovery Start", "Assigned " + GStaticVars.sCurrentNetworkCardID + " default network ID", AppLog.LogTypes.Info);
                }
            }
        }

        /// <summary>
        /// Maps a type name to a DA data type with exact, case-sensitive matching, so "boolean"
        /// falls through to UnRecognized. Unlike the one-argument overload, the bit-string names
        /// never map to Bitstring here. They become Quality, CodedEnum, TimeStamp or UTCTimeStamp
        /// depending on VarName, scadaType and the length of Value. This overload also accepts
        /// spaced names such as "Bit String" and "Unsigned Integer".
        /// </summary>
        public DA.DataTypes GetDataType(String Type, string Value, string VarName, string scadaType)
        {
            DA.DataTypes oRetType = DA.DataTypes.UnRecognized;
            switch (Type)
            {
                case "RT_ARR_START":
                    oRetType = DA.DataTypes.ArrayStart;
                    break;

                case "RT_BOOL":
                case "Boolean":
                case "Bool":
                case "Boo":
                    oRetType = DA.DataTypes.Boolean;
                    break;

                case "RT_BIT_STRING":
                case "Bitstring":
                case "BitString":
                case "Bit String":
                case "BSt":
                case "Bst":
                    // When VarName is empty, both the quality and the scadaType checks are
                    // skipped, and only Value decides the result. VarName and Value must not be
                    // null, because their Length is read.
                    if (VarName.Length > 0)
                    {
                        // Compares only the last character of VarName, ignoring case. "q" and "Q"
                        // give Quality, while "stVal" does not. The break leaves the outer switch
                        // at once.
                        if (VarName.Substring(VarName.Length - 1).Equals("q", StringComparison.CurrentCultureIgnoreCase))
                        {
                            oRetType = DA.DataTypes.Quality;
                            break;
                        }
                        //default these to codedenum for scada
                        if (scadaType == "ANALOG")
                        {
                            // Reached only when VarName is non-empty and does not end in q. The
                            // scadaType comparison is case-sensitive, so "analog" does not match
                            // "ANALOG".
                            oRetType = DA.DataTypes.CodedEnum;
                            break;
                        }
                    }
                    // The remaining bit-string cases are classified by the character count of
                    // Value.
                    switch (Value.Length)
                    {
                        // Exactly 13 characters gives TimeStamp, whatever the characters are.
                        case 13:
                            oRetType = DA.DataTypes.TimeStamp;
                            break;
                        // With 15 characters, a '-' anywhere gives TimeStamp, and a value without
                        // one gives UTCTimeStamp.
                        case 15:
                            if (Value.Contains("-"))
                                oRetType = DA.DataTypes.TimeStamp;
                            else
                                oRetType = DA.DataTypes.UTCTimeStamp;
                            break;
                        // Any other length, including 0, gives UTCTimeStamp, so an empty Value
                        // yields UTCTimeStamp here.
                        default:
                            oRetType = DA.DataTypes.UTCTimeStamp;
                            break;
                    }
                    break;

                case "Quality":
                case "Qua":
                    oRetType = DA.DataTypes.Quality;
                    break;

                case "RT_INTEGER":
                case "Integer":
                case "Int":
                    oRetType = DA.DataTypes.Integer;
                    break;

                case "RT_LONG":
                case "Long":
                case "LONG":
                    oRetType = DA.DataTypes.Long;
                    break;

                case "RT_UNSIGNED":
                case "UInt":
                case "Unsigned Integer":
                case "Uin":
                case "UIn":
                    oRetType = DA.DataTypes.UInt;
                    break;

                case "RT_FLOATING_POINT":
                case "Float":
                case "Flo":
                case "Ana":
                case "Analog":
                    oRetType = DA.DataTypes.Float;
                    break;

                case "Bpa":
                case "CodedEnum":
                case "Coded Enum":
                case "CODEDENUM":
                case "DNA":
                case "USt":
                case "Ust":
                    oRetType = DA.DataTypes.CodedEnum;
                    break;

                case "RT_OCTET_STRING":
                case "OctetString":
                case "Octet String":
                case "Ost":
                case "OSt":
                    oRetType = DA.DataTypes.OctetString;
                    break;

                case "RT_VISIBLE_STRING":
                case "VisibleString":
                case "Visible String":
                case "VSt":
                case "Vst":
                    oRetType = DA.DataTypes.VisibleString;
                    break;

                case "TSP":
                case "TimeStamp":
                    oRetType = DA.DataTypes.TimeStamp;
                    break;

                case "Ori":
                    oRetType = DA.DataTypes.Originator;
                    break;

                case "BitPair":
                case "Bit Pair":
                    oRetType = DA.DataTypes.BitPair;
                    break;

                case "RT_GENERAL_TIME":
                case "GeneralTime":
                case "General Time":
                    oRetType = DA.DataTypes.GeneralTime;
                    break;

                case "RT_BINARY_TIME":
                case "BinaryTime":
                case "Binary Time":
                    oRetType = DA.DataTypes.BinaryTime;
                    break;

                case "RT_BCD":
                case "BCD":
                    oRetType = DA.DataTypes.RTBCD;
                    break;

                case "RT_BOOLEANARRAY":
                    oRetType = DA.DataTypes.BooleanArray;
                    break;

                case "RT_UTF8_STRING":
                case "String":
                case "UTF String":
                    oRetType = DA.DataTypes.RTUTF8STRING;
                    break;

                case "UTC":
                case "Utc":
                case "utc":
                case "UTC Time":
                case "RT_UTC_TIME":
                case "UTCTimeStamp":
                    oRetType = DA.DataTypes.UTCTimeStamp;
                    break;

                case "RT_MAX_PRIM_TAG":
                    oRetType = DA.DataTypes.RTMAXPRIMTAG;
                    break;

                case "RT_ARR_END":
                    oRetType = DA.DataTypes.ArrayEnd;
                    break;

                case "UNDEFINED":
                case "UnRecognized":
                    oRetType = DA.DataTypes.UnRecognized;
                    break;

                // Unlisted names, and names that differ only in case, give UnRecognized, the same
                // value the explicit "UNDEFINED" and "UnRecognized" cases return.
                default:
                    oRetType = DA.DataTypes.UnRecognized;
                    break;
            }
            return oRetType;
        }

        /// <summary>
        /// Sets GStaticVars.AppDataPath to a fixed folder name under the user's local application
        /// data folder, and creates the folder if it is missing. Directory.CreateDirectory also
        /// creates any missing parent folders. On failure, the error is logged and shown in a modal
        /// message box rather than rethrown, so the constructor continues.
        /// </summary>
        public void SetAppDataPath()
        {
            try
            {
                // The path is stored in GStaticVars before the directory check. If creation fails,
                // AppDataPath still points at the folder that could not be created.
                GStaticVars.AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5";

                if (!Directory.Exists(GStaticVars.AppDataPath))
                {
                    Directory.CreateDirectory(GStaticVars.AppDataPath);
                }
            }
            catch (Exception ex)
            {
                // "System error" is the fallback text. It is used when the localized string cannot
                // be loaded, because the inner catch swallows any resource failure.
                String resultMsg = "System error";
                try
                {
                    String langRes = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(langRes, typeof(frmParent).Assembly);
                    resultMsg = resManager.GetString("AppSettingsString1");
                }
                catch { }

                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                // Shows a modal dialog, so it blocks the calling thread until the user closes it.
                // This can happen during construction.
                MessageBox.Show(resultMsg + ".\n" + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetSchemaEdition2Value(Boolean lValue)
        {
            sSchemaEdition2Select = lValue;
        }

        public Boolean GetSchemaEdition2Value()
        {
            return sSchemaEdition2Select;
        }

        /// <summary>
        /// Simpler type-name mapping. Bit-string names always give Bitstring, with no inspection of
        /// name or value. It lacks several spaced and short names the four-argument overload
        /// accepts, such as "Bool", "Bit String", "Unsigned Integer", "Coded Enum", "Octet String",
        /// "Visible String", "General Time", "Binary Time", "BCD", "UTF String" and "UTC Time", so
        /// those give UnRecognized here.
        /// </summary>
        public DA.DataTypes GetDataType(String Type)
        {
            DA.DataTypes oRetType = DA.DataTypes.UnRecognized;
            switch (Type)
            {
                case "RT_ARR_START":
                    oRetType = DA.DataTypes.ArrayStart;
                    break;

                case "RT_BOOL":
                case "Boolean":
                case "Boo":
                    oRetType = DA.DataTypes.Boolean;
                    break;

                case "RT_BIT_STRING":
                case "Bitstring":
                case "BitString":
                case "BSt":
                case "Bst":
                    // Here every bit-string spelling maps to Bitstring. The four-argument overload
                    // never returns Bitstring for these names.
                    oRetType = DA.DataTypes.Bitstring;
                    break;

                case "Quality":
                case "Qua":
                    oRetType = DA.DataTypes.Quality;
                    break;

                case "RT_INTEGER":
                case "Integer":
                case "Int":
                    oRetType = DA.DataTypes.Integer;
                    break;

                case "RT_LONG":
                case "Long":
                case "LONG":
                    oRetType = DA.DataTypes.Long;
                    break;

                case "RT_UNSIGNED":
                case "UInt":
                case "Uin":
                case "UIn":
                    oRetType = DA.DataTypes.UInt;
                    break;

                case "RT_FLOATING_POINT":
                case "Float":
                case "Flo":
                case "Ana":
                case "Analog":
                    oRetType = DA.DataTypes.Float;
                    break;

                case "Bpa":
                case "CodedEnum":
                case "CODEDENUM":
                case "DNA":
                case "USt":
                case "Ust":
                    oRetType = DA.DataTypes.CodedEnum;
                    break;

                case "RT_OCTET_STRING":
                case "OctetString":
                case "Ost":
                case "OSt":
                    oRetType = DA.DataTypes.OctetString;
                    break;

                case "RT_VISIBLE_STRING":
                case "VisibleString":
                case "VSt":
                case "Vst":
                    oRetType = DA.DataTypes.VisibleString;
                    break;

                case "TSP":
                case "TimeStamp":
                    oRetType = DA.DataTypes.TimeStamp;
                    break;

                case "Ori":
                    oRetType = DA.DataTypes.Originator;
                    break;

                case "BitPair":
                case "Bit Pair":
                    oRetType = DA.DataTypes.BitPair;
                    break;

                case "RT_GENERAL_TIME":
                case "GeneralTime":
                    oRetType = DA.DataTypes.GeneralTime;
                    break;

                case "RT_BINARY_TIME":
                case "BinaryTime":
                    oRetType = DA.DataTypes.BinaryTime;
                    break;

                case "RT_BCD":
                    oRetType = DA.DataTypes.RTBCD;
                    break;

                case "RT_BOOLEANARRAY":
                    oRetType = DA.DataTypes.BooleanArray;
                    break;

                case "RT_UTF8_STRING":
                case "String":
                    oRetType = DA.DataTypes.RTUTF8STRING;
                    break;

                case "UTC":
                case "Utc":
                case "utc":
                case "RT_UTC_TIME":
                case "UTCTimeStamp":
                    oRetType = DA.DataTypes.UTCTimeStamp;
                    break;

                case "RT_MAX_PRIM_TAG":
                    oRetType = DA.DataTypes.RTMAXPRIMTAG;
                    break;

                case "RT_ARR_END":
                    oRetType = DA.DataTypes.ArrayEnd;
                    break;

                case "UNDEFINED":
                case "UnRecognized":
                    oRetType = DA.DataTypes.UnRecognized;
                    break;

                default:
                    oRetType = DA.DataTypes.UnRecognized;
                    break;
            }
            return oRetType;
        }

        /// <summary>
        /// Builds a ResourceManager for the embedded resource
        /// "Obsaro.LangaugeResource.&lt;ObjName&gt;.&lt;Language&gt;" in frmParent's assembly.
        /// Example: ObjName "Message_Labels" with Value "SP" gives
        /// "Obsaro.LangaugeResource.Message_Labels.Spanish". The constructor does not look up the
        /// resource. A missing one surfaces as MissingManifestResourceException when a string is
        /// first requested.
        /// </summary>
        public static ResourceManager GetResourceManager(string ObjName, string Value)
        {
            string resFilename = "";
            // The codes are compared exactly. Lower-case "en", or any code other than EN, SP, PG
            // or FR, falls to the English branch at the end.
            if (Value == "EN")
            {
                resFilename = "Obsaro.LangaugeResource." + ObjName + ".English";
            }
            else if (Value == "SP")
            {
                resFilename = "Obsaro.LangaugeResource." + ObjName + ".Spanish";
            }
            else if (Value == "PG")
            {
                resFilename = "Obsaro.LangaugeResource." + ObjName + ".Portuguese";
            }
            else if (Value == "FR")
            {
                resFilename = "Obsaro.LangaugeResource." + ObjName + ".French";
                // Only the French branch writes GStaticVars.Langauge (to 3). The other branches
                // leave whatever value is already there.
                GStaticVars.Langauge = 3;
            }
            else
            {
                // Unknown or empty codes resolve to the English resource.
                resFilename = "Obsaro.LangaugeResource." + ObjName + ".English";
            }

            return new System.Resources.ResourceManager(resFilename, typeof(frmParent).Assembly);
        }

        /// <summary>
        /// To convert and return the collection of saved IEDs, this function converts the dic. into 
        /// stringcollection to be added to drop down components.
        /// </summary>
        /// <returns></returns>
        public static StringCollection GetSavedDevicesForDropDown()
        {
            // Returns an empty collection, never null, when _SavedDevices is null or empty.
            StringCollection savedIEDDevList = new StringCollection();

            if (GStaticVars._SavedDevices != null)
            {
                foreach (KeyValuePair<string, string> curItem in GStaticVars._SavedDevices)
                {
                    // Each key must hold at least two comma-separated parts, and the second part
                    // is shown. Example: key "A,B" adds "B". A key without a comma makes [1] throw
                    // IndexOutOfRangeException, which is not caught here and reaches the caller.
                    savedIEDDevList.Add(curItem.Key.Split(new char[] { ',' })[1]);
                }
            }
            return savedIEDDevList;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method is used to initialize all the items required for the data model
        /// </summary>
        private void InitializeItems()
        {
            try
            {
                // The null check keeps the lists from being rebuilt. Within the constructor they
                // are built exactly once per instance.
                if (m_GNChannelItems == null) //set G nodes only once
                {
                    m_GNChannelItems = new StringCollection();
                    m_GPChannelItems = new StringCollection();
                    // Fills both lists in step with 1024 names each: GN1 to GN1024 and GP1 to
                    // GP1024. The numbering starts at 1, not 0.
                    for (int i = 1; i <= 1024; i++)
                    {
                        m_GNChannelItems.Add("GN" + i.ToString());
                        m_GPChannelItems.Add("GP" + i.ToString());
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Returns a two-element array of IED name and LD name taken from one table row. The row
        /// must have the columns "LDeviceName", "IEDName" and "Cotrolblock Name"; a missing column
        /// throws, and the catch returns the array with null entries. When IEDName is filled in, it
        /// is used as given and the control-block text is ignored. Otherwise both names are derived
        /// from the control-block reference.
        /// </summary>
        public String[] GetIEDName(DataRow oDRwDataSet)
        {
            string IEDName = "";
            string LDName = "";
            string GCRef = "";
            string IEDNameTemp = "";
            int len = 0;
            int ModLen = 0;
            string[] retStringArr = new string[2];
            try
            {
                // A non-empty LDeviceName always wins. The derived LD name below is only computed
                // when this column is empty.
                if (oDRwDataSet["LDeviceName"].ToString() != "")
                {
                    LDName = oDRwDataSet["LDeviceName"].ToString();
                }
                // When the row carries an IED name, LDName is whatever LDeviceName held, which may
                // be the empty string, and no derivation runs.
                if (oDRwDataSet["IEDName"].ToString() != "")
                {
                    IEDName = oDRwDataSet["IEDName"].ToString();
                }
                else
                {
                    // Only the part before the first '/' is used. Example: "ABC_LD0/LLN0$GO$gcb01"
                    // gives "ABC_LD0".
                    GCRef = oDRwDataSet["Cotrolblock Name"].ToString();
                    if (GCRef.Contains("/"))
                    {
                        IEDNameTemp = GCRef.Substring(0, GCRef.IndexOf("/"));
                    }
                    else
                    {
                        IEDNameTemp = GCRef;
                    }
                    //DominationName
                    len = IEDNameTemp.Length;
                    // The split point follows a fixed priority: the last '_', then the last '-',
                    // then the last '.'. The IED part excludes the separator. Example: "ABC_LD0"
                    // gives IED "ABC". With "A-B_C", '_' wins even though '-' comes earlier.
                    if (IEDNameTemp.Contains("_"))
                    {
                        IEDName = IEDNameTemp.Substring(0, IEDNameTemp.LastIndexOf("_"));
                    }
                    else if (IEDNameTemp.Contains("-"))
                    {
                        IEDName = IEDNameTemp.Substring(0, IEDNameTemp.LastIndexOf("-"));
                    }
                    else if (IEDNameTemp.Contains("."))
                    {
                        IEDName = IEDNameTemp.Substring(0, IEDNameTemp.LastIndexOf("."));
                    }
                    else
                    {
                        try
                        {
                            // With no separator, the text is cut in half, rounding down. Example:
                            // "RELAYLD" (7 characters) gives ModLen 3 and IED "REL". A
                            // one-character or empty text is used whole.
                            if (len > 1)
                            {
                                ModLen = len / 2;
                                IEDName = IEDNameTemp.Substring(0, ModLen);
                            }
                            else
                            {
                                IEDName = IEDNameTemp;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            IEDName = IEDNameTemp;
                        }

                    }
                    // Runs only when the row has no LD name. It uses the same separator priority
                    // as the IED split, so the two parts always cover the whole text.
                    if (oDRwDataSet["LDeviceName"].ToString() == "")
                    {

                        if (IEDNameTemp.Contains("_"))
                        {
                            // The LD part keeps the separator as its first character. Example:
                            // "ABC_LD0" gives LD "_LD0", and "RELAYLD" gives "AYLD" through the
                            // halving branch.
                            LDName = IEDNameTemp.Substring(IEDNameTemp.LastIndexOf("_"));
                        }
                        else if (IEDNameTemp.Contains("-"))
                        {
                            LDName = IEDNameTemp.Substring(IEDNameTemp.LastIndexOf("-"));
                        }
                        else if (IEDNameTemp.Contains("."))
                        {
                            LDName = IEDNameTemp.Substring(IEDNameTemp.LastIndexOf("."));
                        }
                        else
                        {
                            try
                            {
                                if (len > 1)
                                {
                                    // Reuses the ModLen computed in the IED branch. Both branches
                                    // take the no-separator path under the same conditions, so the
                                    // cut point is identical.
                                    LDName = IEDNameTemp.Substring(ModLen);
                                }
                                else
                                {
                                    LDName = IEDNameTemp;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                LDName = IEDNameTemp;
                            }

                        }
                    }
                }
                retStringArr[0] = IEDName;
                retStringArr[1] = LDName;
                return retStringArr;
            }
            catch (Exception ex)
            {
                // On any failure, the partly filled array is returned. Entries not yet assigned
                // are null rather than empty strings.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return retStringArr;
            }
        }

        /// <summary>
        /// Returns the text before the first '/' as element 0 and always "" as element 1. Example:
        /// "IED1LD0/LLN0$GO$gcb01" gives ["IED1LD0",""]. Text without '/' is returned whole.
        /// </summary>
        public static String[] GetIEDName(String GCRef)
        {
            string IEDName = "";
            string IEDNameTemp = "";
            string[] retStringArr = new string[2];
            retStringArr[0] = "";
            retStringArr[1] = "";
            try
            {
                IEDName = GCRef;
                // A null GCRef throws at Contains. The catch then returns ["",""], because both
                // entries were set to empty before the try.
                if (IEDName.Contains("/"))
                {
                    IEDNameTemp = IEDName.Substring(0, IEDName.IndexOf("/"));
                }
                else
                {
                    IEDNameTemp = IEDName;
                }
                retStringArr[0] = IEDNameTemp;
                retStringArr[1] = "";
                return retStringArr;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return retStringArr;
            }

        }

        /// <summary>
        /// Builds one COMTRADE sample row from the current values of m_ComTradeLeaves and
        /// m_ComTradeDAs. Boolean-type items go to the digital list as 1 or 0, and all others are
        /// parsed as floats into the analog list. The row is stamped with the time of the last item
        /// read. Example: a Boolean leaf "1", a float leaf "12.5" and an integer DA "3" give
        /// digital [1] and analog [12.5, 3]. float.Parse is outside any catch, so a non-numeric
        /// value reaches the caller.
        /// </summary>
        public void LogComTradeVals()
        {
            bool isValsAdded = false;
            analogVals = new List<float>();
            digitalVals = new List<float>();
            DateTime curTime = DateTime.Now;

            // Leaves are read before DAs, so leaf values come first in each list.
            if (m_ComTradeLeaves != null)
            {
                try
                {
                    // Relies on LEAF's own comparison to order items. A sort failure is logged,
                    // and the loop then runs over the list in its current order.
                    m_ComTradeLeaves.Sort(); //need to sort by _TimeStampFiltered
                }
                catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }

                foreach (LEAF curLeaf in m_ComTradeLeaves)
                {

                    string strCurVal = "";
                    // A null value is recorded as "0", and the row time is left unchanged for that
                    // item. A non-null value moves curTime to this leaf's time, so the last leaf
                    // with a value sets the time.
                    if (curLeaf.DefaultValue != null)
                    {
                        strCurVal = curLeaf.DefaultValue;
                        curTime = curLeaf._TimeStamp;
                        // Leaves not yet marked ready to plot use their buffer time converted to
                        // local time instead of _TimeStamp.
                        if (!curLeaf._readyToPlot)
                        {
                            curTime = curLeaf._BufferTime.ToLocalTime();
                        }
                    }
                    else strCurVal = "0";
                    // The type test is a case-insensitive substring match on "BOOL". Only a value
                    // of exactly "1" counts as 1, so "true" or "01" record 0.
                    if (curLeaf.IEC61850_Type.ToUpper().Contains("BOOL"))
                    {
                        if (curLeaf.DefaultValue == "1")
                        {
                            digitalVals.Add(1);
                        }
                        else digitalVals.Add(0);
                    }
                    else analogVals.Add(float.Parse(strCurVal));
                    isValsAdded = true;
                }//end foreach(LEAF curListVal in m_ComTradeLeaves)
            }//end    if(m_ComTradeLeaves != null)
            // Resetting the flag here means a row is stored only when the DA loop below adds at
            // least one value. Leaf values collected above are then carried in that same row.
            isValsAdded = false;

            if (m_ComTradeDAs != null)
            {
                try
                {
                    m_ComTradeDAs.Sort(); //need to sort by _TimeStampFiltered
                }
                catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }

                foreach (DA curDA in m_ComTradeDAs)
                {
                    string strCurVal = "";
                    if (curDA.DefaultValue != null)
                    {
                        strCurVal = curDA.DefaultValue;
                        curTime = curDA.TimeStamp;
                    }
                    else strCurVal = "0";
                    // Uses the enum name of DataType, so Boolean and BooleanArray both go to the
                    // digital list.
                    if (curDA.DataType.ToString().ToUpper().Contains("BOOL"))
                    {
                        if (curDA.DefaultValue == "1")
                        {
                            digitalVals.Add(1);
                        }
                        else digitalVals.Add(0);
                    }
                    else analogVals.Add(float.Parse(strCurVal));
                    isValsAdded = true;
                }//end foreach(DA curDA in m_ComTradeDAs)
            }//end    if(m_ComTradeDAs != null) 
            // At most one ComTradeItem is added per call, and its time is also appended to
            // timeVals so the two stay in step.
            if (isValsAdded)
            {
                ComTradeItem oErrorItem = new ComTradeItem(analogVals, digitalVals);
                // curTime holds the time of the last DA with a value. If no item had a value, it
                // is the DateTime.Now taken at the start of the call.
                oErrorItem.RecDateTime = curTime;
                timeVals.Add(curTime);
                m_ComTradeBuffer.Add(oErrorItem);
            }//end if(isValsAdded)

        }

        /// <summary>
        /// Removes from text the longest leading run that matches other character by character.
        /// Example: other "IED1LD0", text "IED1LD0/LLN0$DS1" gives "/LLN0$DS1". text must have at
        /// least one character left at each comparison; reading rest[0] on an empty string throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string removeCommon(string other, string text)
        {
            string rest = text;
            foreach (char letter in other.ToCharArray())
            {
                // Stops at the first mismatch, so only a common prefix is removed and nothing
                // after it is compared.
                if (rest[0] == letter)
                {
                    rest = rest.Substring(1);
                }
                else break;
            }
            return rest;
        }

        /// <summary>
        /// Resolves a pipe-separated item string to one DA. Field 0 and fields 1–2 are passed to
        /// IEDColl.FindDataSet, field 3 is parsed as the DA index, and field 4 (when present) is a
        /// source MAC. The MAC can be replaced through macUpdateCollection or MACList before
        /// lookup. Any exception is logged and gives null, as does a string with fewer than four
        /// fields.
        /// </summary>
        public DA GetAssignedDataItem(String DatasetItemInfo, GlobalVariables _GlobalVars)
        {
            String[] ItemInfo;
            try
            {
                ItemInfo = DatasetItemInfo.Split(new Char[] { '|' });

                // The check is on field 0 only: it must split on '-' into more than two parts.
                // Example: "IED1LD0" has one part, so the fixed hyphenated field is appended.
                if (!(ItemInfo.Count() > 0 && (ItemInfo[0].Split(new Char[] { '-' }).Length > 2)))
                {
                    // Appends an extra last field and re-splits. The string then contains
                    // "AB-CD-EF", which sends it through the MAC mapping branch below.
                    DatasetItemInfo += "|AB-CD-EF-00-00-00";
                    ItemInfo = DatasetItemInfo.Split(new Char[] { '|' });
                }

                string strMACAdd = string.Empty;
                // This branch also catches strings that already carried a field containing
                // "AB-CD-EF", not only those appended above.
                if (DatasetItemInfo.Contains("AB-CD-EF"))
                {
                    // refValue is field 1 with the leading run shared with field 0 removed.
                    // MACList keys are built as field 0 + refValue + field 2.
                    string refValue = removeCommon(ItemInfo[0], ItemInfo[1]);
                    string refValue2 = string.Empty;
                    // refValue2 is the text after the first '$' in field 1, when there is one.
                    // Example: "IED1LD0/LLN0$DS1" gives "DS1". It is used as a second key variant.
                    if (ItemInfo[1].Split(new Char[] { '$' }).Length > 1)
                    {
                        refValue2 = ItemInfo[1].Split(new Char[] { '$' })[1];
                    }
                    // macUpdateCollection is keyed by field 1, and its value is "old|new". When
                    // old equals field 4, the new MAC is used; otherwise field 4 is kept. Field 4
                    // must exist here, or indexing throws and the catch returns null.
                    if (macUpdateCollection.Count > 0 && macUpdateCollection.ContainsKey(ItemInfo[1]))
                    {
                        string[] refDosAry = macUpdateCollection[ItemInfo[1]].Split(new Char[] { '|' });
                        if (refDosAry[0] == ItemInfo[4])
                        {
                            strMACAdd = refDosAry[1];
                        }
                        else
                        {
                            strMACAdd = ItemInfo[4];
                        }
                    }
                    else if (ItemInfo.Length > 3 && MACList.ContainsKey(ItemInfo[0] + refValue + ItemInfo[2]))
                    {
                        // The first MAC stored under the key is used. The refValue key is tried
                        // before the refValue2 variant.
                        strMACAdd = MACList[ItemInfo[0] + refValue + ItemInfo[2]][0];
                    }
                    else if (ItemInfo.Length > 3 && MACList.ContainsKey(ItemInfo[0] + refValue2 + ItemInfo[2]))
                    {
                        strMACAdd = MACList[ItemInfo[0] + refValue2 + ItemInfo[2]][0];
                    }
                    else if (ItemInfo.Length > 4)
                    {
                        // Last fallback inside the mapping branch: the MAC as written in field 4.
                        strMACAdd = ItemInfo[4];
                    }
                }//end-if(DatasetItemInfo.Contains("AB-CD-EF")) 
                else if (ItemInfo.Length > 4)
                {
                    // Without the mapping marker, field 4 is taken as given. When there is no
                    // fifth field, strMACAdd stays empty and the lookup below ignores MACs.
                    strMACAdd = ItemInfo[4];
                }

                // At least four fields are needed, because field 3 is the DA index.
                if (ItemInfo.Length > 3)
                {
                    DataSet olkdataSet = null;
                    try
                    {
                        // With a MAC, the dataset matching that MAC is tried first.
                        if (!string.IsNullOrEmpty(strMACAdd))
                        {
                            olkdataSet = _GlobalVars.IEDColl.FindDataSet(ItemInfo[0], ItemInfo[1], ItemInfo[2], strMACAdd);
                            if (olkdataSet == null)
                            {
                                // When no dataset has that MAC, the MAC-less match is cloned and
                                // the clone is tagged with the MAC. A null MAC-less result makes
                                // Clone throw, which the catch below turns into a plain MAC-less
                                // lookup.
                                olkdataSet = (DataSet)_GlobalVars.IEDColl.FindDataSet(ItemInfo[0],
                                                                    ItemInfo[1], ItemInfo[2]).Clone();
                                olkdataSet.SourceMACAddress = strMACAdd;

                                // Sets SourceMACAddress on the Dataset referenced by each DA
                                // reached: the dataset's own DAs, the DAs of each DO, and the DAs
                                // of each DO's inner DOs. The walk goes only one inner-DO level
                                // deep.
                                foreach (DA curItem in olkdataSet.DAs)
                                {
                                    curItem.Dataset.SourceMACAddress = strMACAdd;
                                }
                                foreach (DO curItem in olkdataSet.DOs)
                                {
                                    foreach (DA curItem1 in curItem.DAs)
                                    {
                                        curItem1.Dataset.SourceMACAddress = strMACAdd;
                                    }
                                    foreach (DO curItem2 in curItem.InnerDO)
                                    {
                                        foreach (DA curItem3 in curItem2.DAs)
                                        {
                                            curItem3.Dataset.SourceMACAddress = strMACAdd;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            olkdataSet = _GlobalVars.IEDColl.FindDataSet(ItemInfo[0],
                                                                   ItemInfo[1], ItemInfo[2]);
                        }
                    }
                    catch
                    {
                        // Any failure in the MAC path falls back to a lookup by fields 0–2 only,
                        // ignoring MAC.
                        olkdataSet = _GlobalVars.IEDColl.FindDataSet(ItemInfo[0],
                                                                   ItemInfo[1], ItemInfo[2]);
                    }
                    if (olkdataSet != null)
                    {
                        // Field 3 must be a non-empty integer. Int32.Parse throws on other text,
                        // and the outer catch then returns null.
                        if ((ItemInfo.Length > 3) && (ItemInfo[3].Length > 0))
                        {
                            return olkdataSet.FindDA(Int32.Parse(ItemInfo[3]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Reached when there are fewer than four fields, when no dataset is found, when field
            // 3 is empty, or after a logged exception.
            return null;
        }

        public LEAF GetAssignedLeafItem(String DatasetItemInfo, GlobalVariables _GlobalVars)
        {
            try
            {
                // The code passes field 1 to findLeafInIedFile as the LD name and field 2 as the
                // leaf name. In the fallback, fields 0–2 go to FindDataSet and field 3 is the DA
                // index.
                String[] ItemInfo = DatasetItemInfo.Split(new Char[] { '|' });
                //ItemInfo[0] -> IED/IED + LDName,
                //ItemInfo[1] -> Dataset Name
                //ItemInfo[2] -> Leaf Name
                if (ItemInfo.Length > 3)
                {
                    // Looks the IED up by field 0 as a name first.
                    IED curIED = _GlobalVars.IEDColl[ItemInfo[0]];
                    string ldName = String.Empty;
                    if (curIED == null && ItemInfo[0].Contains("/"))
                    {
                        // When the name lookup yields null, the text before '/' is matched against
                        // each IED name joined with each of its LD names (see SearchForIED). The
                        // LD name found there is not used afterwards.
                        curIED = SearchForIED(_GlobalVars, ItemInfo[0].Split(new char[] { '/' }).First(), ref ldName);
                    }

                    if (curIED == null)
                        return null;

                    // Reads the IED's Tree.xml file from disk on every call, so each lookup pays
                    // for a file load.
                    LEAF curLeaf = _GlobalVars.findLeafInIedFile(curIED.Name, curIED.ServerIndex, ItemInfo[1], ItemInfo[2], curIED.IPAddress);

                    if (curLeaf == null)
                    {
                        // Fallback through the in-memory dataset. A null dataset, DA or SclLeaf
                        // throws here, and the catch returns null.
                        DataSet olkdataSet = _GlobalVars.IEDColl.FindDataSet(ItemInfo[0], ItemInfo[1], ItemInfo[2]);
                        DA oFounddt = olkdataSet.FindDA(Int32.Parse(ItemInfo[3]));
                        curLeaf = oFounddt.SclLeaf;
                        // Copies the DA's current value into its SclLeaf. The returned leaf is the
                        // DA's own object, so the value change stays on it.
                        curLeaf.DefaultValue = oFounddt.DefaultValue;
                    }
                    if (curLeaf != null)
                    {
                        return curLeaf;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Also reached when there are fewer than four fields or after a logged exception.
            return null;
        }

        /// <summary>
        /// Linear scan over IEDColl that returns the first IED whose name joined directly with one
        /// of its LD names equals iedPlusLdName, and reports that LD name through ldName. Example:
        /// IED "RELAY1" with LD "LD0" matches "RELAY1LD0". Because the join has no separator,
        /// "AB"+"CLD" and "A"+"BCLD" both match "ABCLD", and IEDColl order decides.
        /// </summary>
        private IED SearchForIED(GlobalVariables _GlobalVars, string iedPlusLdName, ref string ldName)
        {
            IED oRetIED = null;
            for (int i = 0; i < _GlobalVars.IEDColl.Count; i++)
            {
                string iedName = _GlobalVars.IEDColl[i].Name;

                foreach (LogicalDevice curLD in _GlobalVars.IEDColl[i].GetLDs())
                {
                    // Exact, case-sensitive comparison of the concatenation.
                    if ((iedName + curLD.LDName) == iedPlusLdName)
                    {
                        oRetIED = _GlobalVars.IEDColl[i];
                        ldName = curLD.LDName;
                        // Breaks the LD loop. The check after it breaks the IED loop, so the first
                        // match is final.
                        break;
                    }
                }
                if (oRetIED != null)
                    break;
            }
            return oRetIED;
        }

        /// <summary>
        /// True when any widget item's Dataitem equals da under ==. Count() walks every widget item
        /// even after a match.
        /// </summary>
        public Boolean IsDaConfiguredForWidget(DA da)
        {
            IEnumerable<WidgetDataItem> result = (from WidgetDataItem tm in m_WidgetDataItems
                                                  where tm.Dataitem == da
                                                  select tm);
            if (result != null && result.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Embeds a form as a borderless, fill-docked child of a tab page.
        /// </summary>
        public void AddSubFormsInTab(TabPageAdv TabPage, Form frm)
        {
            // TopLevel must be false before the form is added to another control's Controls;
            // WinForms refuses to parent a top-level form.
            frm.TopLevel = false;
            frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            frm.Text = string.Empty;
            frm.Dock = DockStyle.Fill;
            TabPage.Controls.Add(frm);
            // Show is needed because an embedded form is not made visible just by being added to
            // the tab.
            frm.Show();
        }
        /// <summary>
        /// Hands out the private EnumTypes list itself, so callers' changes affect the stored list.
        /// The setter replaces it outright.
        /// </summary>
        public List<EnumType> EnumCollections
        {
            get { return EnumTypes; }
            set { EnumTypes = value; }
        }

        /// <summary>
        /// Adds the report control blocks of the given IED to the report block collection
        /// </summary>
        /// <param name="iedToAdd"></param>
        public void AddReportBlockToCollection(IED iedToAdd)
        {
            // Datasets from every LD of the IED are gathered first, so a control block can be
            // linked to a dataset defined in another LD of the same IED.
            List<DataSet> allDatasets = new List<DataSet>(10);
            foreach (LogicalDevice curLD in iedToAdd)
            {
                allDatasets.AddRange(curLD.Datasets.ToArray());
            }

            foreach (LogicalDevice curLD in iedToAdd)
            {
                //BRCB Collection
                foreach (RCB_INFO curRCB in curLD.BRCBs)
                {
                    // The key is one more than the largest existing key, or 0 for an empty
                    // collection, so keys stay unique after removals. The fourth argument is the
                    // current Count, which differs from the key once keys have gaps. Example: with
                    // keys {0,1,5}, the new key is 6 and Count is 3. The last argument is 1 for
                    // buffered blocks and 0 for unbuffered ones.
                    _ReportBlockCollection.Add(_ReportBlockCollection.Keys.Count == 0 ? 0 : _ReportBlockCollection.Keys.Max() + 1, 
                        new ReportBlockItem(curRCB, curLD.ServerIndex, curLD.DomainIndex, _ReportBlockCollection.Count, 1));
                    
                    // The dataset link is an exact, case-sensitive DataSetRef match, and the first
                    // match in LD order wins. When none matches, the block's Datset is left
                    // unchanged.
                    IEnumerable<DataSet> olkdataSet = allDatasets.Where(x => x.DataSetRef.Equals(curRCB.DataSetRef));
                    if (olkdataSet.Count() > 0)
                    {
                        curRCB.Datset = olkdataSet.ElementAt(0);
                    }
                }

                //URCB Collection
                foreach (RCB_INFO curRCB in curLD.URCBs)
                {
                    // Same numbering and linking as the buffered loop, with 0 as the final
                    // argument.
                    _ReportBlockCollection.Add(_ReportBlockCollection.Keys.Count == 0 ? 0 : _ReportBlockCollection.Keys.Max() + 1, new ReportBlockItem(curRCB, curLD.ServerIndex, curLD.DomainIndex, _ReportBlockCollection.Count, 0));
                    IEnumerable<DataSet> olkdataSet = allDatasets.Where(x => x.DataSetRef.Equals(curRCB.DataSetRef));
                    if (olkdataSet.Count() > 0)
                    {
                        curRCB.Datset = olkdataSet.ElementAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tlstvDataItem"></param>
        /// <param name="parentDataset"></param>
        /// <param name="parentFormIndex"></param>
        /// <param name="orginalIndex"></param>
        public void DisplayDatasetItemInTreeListView(TreelistVew tlstvDataItem, DataSet parentDataset, Int32 parentFormIndex, Int32 orginalIndex, Dictionary<string, TreeListNode> _dicLeafTreeNodeMapping)
        {
            // Fills the tree list with one row per DA and one header per DO of the dataset. DAs
            // and DOs share one position counter, iDODAIndex, matched against DADOIndex.
            // parentFormIndex selects the column layout: 1 editable values, 2 compare colours, 3
            // labels, 4 live data, 5 live data treated as 4, 6 type only. DO rows are built by
            // GetDOs with orginalIndex as their layout selector.
            TreeListNode tLNode = null;
            DataSet dataSet = null;
            IEnumerable<DA> DAByRefEnum = null;
            IEnumerable<DO> DOByRefEnum = null;
            DA da = null;
            DO dO = null;
            int iDAIndex = 0;
            int iDOIndex = 0;
            int iDODAIndex = 0;
            int j;
            // iItemCount is a field shared with GetDOs, so it is reset here at the start of every
            // display.
            iItemCount = 1;
            // A null dataset only refreshes the control. Nodes already in the list stay, because
            // nothing is cleared here.
            if (parentDataset == null)
            {
                tlstvDataItem.RefreshControl();
                return;
            }
            dataSet = parentDataset;
            TreeListNode dsNode = new TreeListNode(tlstvDataItem, dataSet.DataSetName);
            DAByRefEnum = null;
            DOByRefEnum = null;
            da = null;
            dO = null;
            iDAIndex = 0;
            iDOIndex = 0;
            iDODAIndex = 0;

            // Column types are set before any row is added. Form 1 shows an editable drop-down
            // value column only for GOOSE datasets, and forms 2, 3 and 5 make column 2 static.
            if (parentFormIndex == 1)
            {
                if (dataSet.ISGoose)
                {
                    tlstvDataItem.Columns[1].ColumnType = TreeListColumn.TreeListColumnType.ComboBox;
                }
                else
                {
                    tlstvDataItem.Columns[1].ColumnType = TreeListColumn.TreeListColumnType.Static;
                }
            }
            else if (parentFormIndex == 2)
            {
                tlstvDataItem.Columns[2].ColumnType = TreeListColumn.TreeListColumnType.Static;
            }
            else if (parentFormIndex == 3)
            {
                tlstvDataItem.Columns[2].ColumnType = TreeListColumn.TreeListColumnType.Static;
            }
            else if (parentFormIndex == 4)
            {
                tlstvDataItem.Columns[2].ColumnType = TreeListColumn.TreeListColumnType.TextBox;
            }
            else if (parentFormIndex == 5)
            {
                // Form 5 clears liveDataItem and from here on takes the form-4 path for DA rows.
                liveDataItem = false;
                tlstvDataItem.Columns[2].ColumnType = TreeListColumn.TreeListColumnType.Static;
                parentFormIndex = 4;
            }
            else if (parentFormIndex == 6)
            {
                tlstvDataItem.Columns[1].ColumnType = TreeListColumn.TreeListColumnType.Static;
            }
            // Runs once per DA and DO of the dataset, not once per position. A position with no
            // matching DA or DO still uses up an iteration, so gaps in DADOIndex can leave
            // trailing members unshown.
            for (j = 0; j < dataSet.DAs.Count + dataSet.DOs.Count; j++)
            {
                tLNode = null;
                // The closure reads iDODAIndex when enumerated. Count() and ElementAt() both run
                // while the counter is unchanged, so they see the same position.
                DAByRefEnum = dataSet.DAs.Cast<DA>().Where(x => x.DADOIndex == iDODAIndex);
                if (DAByRefEnum.Count() > 0)
                {
                    //ForVisibleString
                    da = DAByRefEnum.ElementAt(0);
                    int iIconIndex = GetIconIndex(da.DataType);
                    // A two-character Bitstring value permanently changes the DA's type to
                    // CodedEnum on the shared model object. DefaultValue must not be null here.
                    if (da.DataType.ToString() == "Bitstring" && da.DefaultValue.Length == 2)
                    {
                        da.DataType = DA.DataTypes.CodedEnum;
                    }

                    // Rewrites the leaf's dotted reference with its first '.' turned into '/'.
                    // Example: "IED1LD0.LLN0.Mod.stVal" gives "IED1LD0/LLN0.Mod.stVal". The result
                    // is stored on the DA.
                    if ((da.SclLeaf != null) && (!string.IsNullOrEmpty(da.SclLeaf.SCLDetails)))
                    {
                        string strRef = string.Empty;
                        string[] strAry = da.SclLeaf.SCLDetails.Split(new Char[] { '.' });
                        for (int iAry = 0; iAry < strAry.Length; iAry++)
                        {
                            if (iAry == 0)
                                strRef = strAry[iAry];
                            else if (iAry == 1)
                                strRef = strRef + "/" + strAry[iAry];
                            else
                                strRef = strRef + "." + strAry[iAry];
                        }
                        da.SCLDetails = strRef;
                    }

                    // Form 1 has nine columns: type, value, reference, label, GN flag, GN count,
                    // GP flag, GP count and live flag. Negative GN/GP counts show as "0".
                    // Non-GOOSE datasets always show "CodedEnum" as the type text.
                    if (parentFormIndex == 1)
                    {
                        String strDefVal = da.DefaultValue;
                        // Two-bit values are rewritten for display as "decimal (binary)" and
                        // stored back on the DA. Example: "10" becomes "2 (10)". Values already
                        // rewritten, or outside 0–3, match no case and stay as they are, so
                        // repeated calls do not change them again.
                        if (da.DataType.ToString() == "CodedEnum")
                        {
                            switch (da.DefaultValue)
                            {
                                case "0":
                                case "00":
                                    strDefVal = "0 (00)";
                                    break;
                                case "1":
                                case "01":
                                    strDefVal = "1 (01)";
                                    break;
                                case "2":
                                case "10":
                                    strDefVal = "2 (10)";
                                    break;
                                case "3":
                                case "11":
                                    strDefVal = "3 (11)";
                                    break;
                            }
                            da.DefaultValue = strDefVal;
                        }
                        //for bitstring allow gooses to send bit pairs, otherwise will be in scada point it complains
                        else if (da.DataType.ToString() == "DNA")
                        {
                            switch (da.DefaultValue)
                            {
                                case "0":
                                case "00":
                                    strDefVal = "0 (00)";
                                    break;
                                case "1":
                                case "01":
                                    strDefVal = "1 (01)";
                                    break;
                                case "2":
                                case "10":
                                    strDefVal = "2 (10)";
                                    break;
                                case "3":
                                case "11":
                                    strDefVal = "3 (11)";
                                    break;
                            }
                            da.DefaultValue = strDefVal;
                        }

                        // DNA rows use the rewritten local value. Other rows read da.DefaultValue,
                        // which for CodedEnum already holds the rewritten text.
                        if (da.DataType.ToString() == "DNA")
                        {
                            tLNode = new TreeListNode(tlstvDataItem, ((da.IndexInDataset + 1).ToString() + "  -  " + da.Name),
                                new String[] { 
                                    dataSet.ISGoose ? da.DataType.ToString() : "CodedEnum", 
                                    (da.DataType == DA.DataTypes.Quality) ? FormattingBits.EncodeQualityBits(strDefVal) : ((da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(strDefVal) : strDefVal),
                                    da.SCLDetails,
                                    da.DefaultLabel,
                                    da.GNConfigured ? "1" : "0",
                                    da.GNCount>= 0?da.GNCount.ToString():"0",
                                    da.GPConfigured ? "1" : "0",
                                    da.GPCount>=0?da.GPCount.ToString():"0",
                                    da.ShowLiveData ? "1" : "0"});
                        }
                        else
                        {
                            // Quality values are shown through EncodeQualityBits and booleans
                            // through FormatBoolean. Other types show the raw value.
                            tLNode = new TreeListNode(tlstvDataItem, ((da.IndexInDataset + 1).ToString() + "  -  " + da.Name),
                                new String[] { 
                                    dataSet.ISGoose ? da.DataType.ToString() : "CodedEnum", 
                                    (da.DataType == DA.DataTypes.Quality) ? FormattingBits.EncodeQualityBits(da.DefaultValue) : ((da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(da.DefaultValue) : da.DefaultValue),
                                    da.SCLDetails,
                                    da.DefaultLabel,
                                    da.GNConfigured ? "1" : "0",
                                    da.GNCount>= 0?da.GNCount.ToString():"0",
                                    da.GPConfigured ? "1" : "0",
                                    da.GPCount>=0?da.GPCount.ToString():"0",
                                    da.ShowLiveData ? "1" : "0"});
                        }
                    }
                    else if (parentFormIndex == 6)
                    {
                        // Form 6 shows only the type column.
                        tLNode = new TreeListNode(tlstvDataItem, ((da.IndexInDataset + 1).ToString() + "  -  " + da.Name),
                            new String[] { dataSet.ISGoose ? da.DataType.ToString() : "CodedEnum" });
                    }
                    else if (parentFormIndex == 2)
                    {
                        // Form 2 is the compare view: a 1-based index label with a type icon, then
                        // reference and type columns. The row colour comes from CompareStatus.
                        tLNode = new TreeListNode(tlstvDataItem, ((da.IndexInDataset + 1)).ToString(), (iIconIndex),
                            new String[] { 
                                da.SCLDetails,
                                dataSet.ISGoose ? da.DataType.ToString() : "CodedEnum" });
                        SetNodeBackColor(tLNode, da.CompareStatus);
                    }
                    else if (parentFormIndex == 3)
                    {
                        // Form 3 needs a linked leaf for its label and live flag. Without one, an
                        // empty row showing only the type is added.
                        if (da.SclLeaf != null)
                        {
                            tLNode = new TreeListNode(tlstvDataItem, da.SCLDetails, iIconIndex, new String[] { 
                                da.SclLeaf.Label, da.DataType.ToString(),
                             da.ShowLiveData?"1":"0"
                            });
                        }
                        else
                        {
                            // The unlinked row's live flag is always "0".
                            tLNode = new TreeListNode(tlstvDataItem, "", iIconIndex, new String[] { "", da.DataType.ToString(), "0" });
                        }
                    }
                    else if (parentFormIndex == 4)
                    {
                        // Form 4 adds a row only for DAs marked for live display, either on the DA
                        // or on its leaf. Other DAs produce no node.
                        if (da.ShowLiveData)
                        {
                            // Values of DAs named "t" are reformatted to "yyyy/MM/dd HH:mm:ss.fff"
                            // and written back to the DA. When a direct parse fails, the first two
                            // space-separated parts are parsed instead and converted to universal
                            // time. The direct path keeps the parsed time as is.
                            if (da.Name.Equals("t"))
                            {
                                try
                                {
                                    da.DefaultValue = Convert.ToDateTime(da.DefaultValue).ToString("yyyy/MM/dd HH:mm:ss.fff");
                                }
                                catch
                                {
                                    // Any failure of the second parse is ignored, and the value
                                    // stays as it was.
                                    try
                                    {
                                        string[] value;
                                        value = da.DefaultValue.Split(stringSeparator, StringSplitOptions.None);
                                        da.DefaultValue = (Convert.ToDateTime(value[0] + " " + value[1])).ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                                    }
                                    catch { }
                                }
                            }
                            // The first column shows the reformatted reference when a leaf is
                            // linked, otherwise the DA name.
                            tLNode = new TreeListNode(tlstvDataItem, (da.SclLeaf != null ? da.SCLDetails : da.Name), iIconIndex, new String[] { da.DataType.ToString(), (da.SclLeaf != null ? da.SclLeaf.Label : ""), (da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(da.DefaultValue) : da.DefaultValue });
                            try
                            {
                                // Registers the node under the leaf's full path. A duplicate path
                                // or a null leaf throws inside Add and is ignored, so the first
                                // node added for a path is kept.
                                _dicLeafTreeNodeMapping.Add(da.SclLeaf._fullLeafPath, tLNode);
                            }
                            catch { }
                        }
                        else if (da.SclLeaf._ShowLiveData)
                        {
                            // Reached when the DA itself is not marked live. da.SclLeaf must be
                            // non-null here, since its flag is read with no catch in this method.
                            string strDefVal = "";
                            strDefVal = da.DefaultValue;
                            // Normalises coded values to two-bit text for display only; unlike
                            // form 1, nothing is written back. Example: "2" shows as "10".
                            if (da.DataType.ToString() == "CodedEnum")
                            {
                                switch (da.DefaultValue)
                                {
                                    case "0":
                                    case "00":
                                        strDefVal = "00";
                                        break;
                                    case "1":
                                    case "01":
                                        strDefVal = "01";
                                        break;
                                    case "2":
                                    case "10":
                                        strDefVal = "10";
                                        break;
                                    case "3":
                                    case "11":
                                        strDefVal = "11";
                                        break;
                                    // Any other coded value, including one already shown as "2
                                    // (10)", is displayed as "00".
                                    default:
                                        strDefVal = "00";
                                        break;
                                }
                            }
                            // Quality and boolean values are formatted from the normalised text,
                            // and all other types show it unchanged.
                            string strDisplValue = strDefVal;
                            if (da.DataType == DA.DataTypes.Quality)
                            {
                                strDisplValue = FormattingBits.EncodeQualityBits(strDefVal);
                            }
                            else if (da.DataType == DA.DataTypes.Boolean)
                            {
                                strDisplValue = FormattingBits.FormatBoolean(strDefVal);
                            }
                            tLNode = new TreeListNode(tlstvDataItem, (da.SclLeaf != null ? da.SCLDetails : da.Name), iIconIndex, new String[] { da.DataType.ToString(), da.SclLeaf.Label, strDisplValue });
                            // Checks ContainsKey instead of catching, so an existing mapping for
                            // the path is kept.
                            if (!_dicLeafTreeNodeMapping.ContainsKey(da.SclLeaf._fullLeafPath))
                                _dicLeafTreeNodeMapping.Add(da.SclLeaf._fullLeafPath, tLNode);
                        }
                    }
                    if (tLNode != null)
                    {
                        tLNode.Tag = da;
                    }
                    // In form 4, a node is added only when a live row was built. In every other
                    // form, the row is added unconditionally.
                    if (parentFormIndex == 4)
                    {
                        if (da.ShowLiveData || da.SclLeaf._ShowLiveData)
                        {
                            tlstvDataItem.Nodes.AddNode(tLNode);
                        }
                    }
                    else
                    {
                        tlstvDataItem.Nodes.AddNode(tLNode);
                    }
                    // One DA consumes one position, so the counter moves to the next DADOIndex.
                    iItemCount++;
                    iDAIndex++;
                    iDODAIndex++;
                }
                else
                {
                    //for DO
                    if (dataSet.DOs.Count > iDOIndex)
                    {
                        // Looks for a DO at the current position only while some DOs have not been
                        // shown yet.
                        DOByRefEnum = dataSet.DOs.Cast<DO>().Where(_Indo => _Indo.DADOIndex == iDODAIndex);
                        if (DOByRefEnum.Count() > 0)
                        {
                            dO = DOByRefEnum.ElementAt(0);
                            iDODAIndex++;
                            // The flag is cleared before each DO. GetDOs sets it when any child is
                            // live, and that decides whether the DO header is added in the live
                            // layouts.
                            liveDataItem = false;
                            // The counter is passed by reference. Positions used by the DO's
                            // children are consumed inside GetDOs, and the loop resumes after
                            // them. Example: a DA at 0, a DO at 1 with children at 2 and 3, and a
                            // DA at 4 take three iterations and end at position 5.
                            GetDOs(tlstvDataItem, dO, ref iDODAIndex, orginalIndex, _dicLeafTreeNodeMapping);
                            iDOIndex++;
                        }
                        else
                        {
                            // No DA or DO at this position, so it is skipped.
                            iDODAIndex++;
                        }
                    }
                    else
                    {
                        iDODAIndex++;
                    }
                }
            }

            tLNode = null;
            // The control is refreshed once after every row has been added.
            tlstvDataItem.RefreshControl();
        }

        /// <summary>
        /// Icon indices come from the fixed image index fields. Types not listed, such as
        /// VisibleString, share the string icon, as do Bitstring and BitPair.
        /// </summary>
        public int GetIconIndex(DA.DataTypes Type)
        {
            switch (Type)
            {
                case DA.DataTypes.Float:
                    return iFImageIndex;
                case DA.DataTypes.Integer:
                    return iIImageIndex;
                case DA.DataTypes.UTCTimeStamp:
                case DA.DataTypes.GeneralTime:
                    return iTImageIndex;
                case DA.DataTypes.Bitstring:
                case DA.DataTypes.BitPair:
                    return iSImageIndex;
                case DA.DataTypes.Quality:
                    return iQImageIndex;
                case DA.DataTypes.Boolean:
                    return iBImageIndex;
                case DA.DataTypes.OctetString:
                    return iOImageIndex;
                case DA.DataTypes.CodedEnum:
                case DA.DataTypes.DNA:
                case DA.DataTypes.Ust:
                    return iEImageIndex;
                // Any unlisted type uses the same icon as Bitstring.
                default:
                    return iSImageIndex;
            }
        }

        /// <summary>
        /// Case-insensitive substring tests checked in a fixed order, so the first match wins.
        /// Example: "RT_FLOATING_POINT" contains both "float" and "int" and gets the float icon,
        /// while "RT_INTEGER" gets the integer icon.
        /// </summary>
        public int GetIconIndex(String DataType)
        {
            String DataTypeVal = DataType.ToLower();
            // Runs before the "int" test, so float type names are not taken for integers.
            if (DataTypeVal.Contains("float"))
            {
                return iFImageIndex;
            }
            // Integer
            else if (DataTypeVal.Contains("int"))
            {
                return iIImageIndex;
            }
            //Timestamp
            else if (DataTypeVal.Contains("time"))
            {
                return iTImageIndex;
            }
            //Bitstring
            else if (DataTypeVal.Contains("bit_string"))
            {
                return iSImageIndex;
            }
            //Quality
            else if (DataTypeVal.Contains("quality"))
            {
                return iQImageIndex;
            }
            //Boolean
            else if (DataTypeVal.Contains("bool"))
            {
                return iBImageIndex;
            }
            //Octet string
            else if (DataTypeVal.Contains("oct"))
            {
                return iOImageIndex;
            }
            //Enumerations
            else if (DataTypeVal.Contains("dna") || DataTypeVal.Contains("ust") || DataTypeVal.Contains("coded"))
            {
                // Text matching none of the tests, such as "RT_VISIBLE_STRING", gets the string
                // icon.
                return iEImageIndex;
            }
            else
            {
                return iSImageIndex;
            }
        }

        /// <summary>
        /// Builds a top-level DO header node and one child row per DA of the DO, in DADOIndex
        /// order. Nested DOs are handed to the overload that takes a parent node. The header is
        /// added to the list only after its children are built. In the live layouts 4 and 5, it is
        /// added only when liveDataItem is set. Any exception is logged to both logs, and the
        /// header is then not added.
        /// </summary>
        private void GetDOs(TreelistVew tlstvDataItems, DO Do, ref int iDODAIndex, Int32 parentFormIndex, Dictionary<string, TreeListNode> _dicLeafTreeNodeMapping)
        {
            try
            {
                int iDAIndex = 0, iDOIndex = 0, j = 0;
                // The header has no parent node. Child rows attach to it through their
                // constructor, so only the header needs adding to the list.
                TreeListNode tLInnerDO = new TreeListNode(tlstvDataItems, Do.Name, iDOImageIndex);
                if (parentFormIndex == 2)
                {
                    SetNodeBackColor(tLInnerDO, Do.CompareStatus);
                }
                // Headers are disabled, expanded and grey, so they cannot be edited and their
                // children show at once.
                tLInnerDO.EnableNode = false;
                tLInnerDO.Expand = true;
                tLInnerDO.EnableDropDownBox = false;
                tLInnerDO.EnableTextBox = false;
                tLInnerDO.BackColor = SystemColors.ControlLight;
                TreeListNode tLDAChild = null;
                IEnumerable<DA> DAByRefEnum = null;
                IEnumerable<DO> DOByRefEnum = null;
                DA da = null;
                DO dO = null;
                int iTempiDODAIndex = 0;
                string strItemCount = "";
                // One iteration per child DA or inner DO. The shared counter decides which child,
                // if any, is shown at each step.
                for (j = 0; j < Do.DAs.Count + Do.InnerDO.Count; j++)
                {
                    // The counter is copied into a local before the filter is built, so the
                    // filters read the position fixed for this iteration.
                    iTempiDODAIndex = iDODAIndex;
                    DAByRefEnum = Do.DAs.Cast<DA>().Where(x => x.DADOIndex == iTempiDODAIndex);
                    if (DAByRefEnum.Count() > 0)
                    {
                        da = DAByRefEnum.ElementAt(0);
                        tLDAChild = null;

                        //for bitstring allow gooses to send bit pairs, otherwise will be in scada point it complains
                        if (da.DataType == DA.DataTypes.Bitstring && da.DefaultValue.Length == 2)
                        {
                            // A two-character Bitstring becomes CodedEnum and its value is
                            // rewritten without a space, e.g. "10" becomes "2(10)". Both changes
                            // are made on the DA. This happens in every layout here, while the
                            // nested overload converts only in form 1.
                            da.DataType = DA.DataTypes.CodedEnum;
                            switch (da.DefaultValue)
                            {
                                case "00":
                                    da.DefaultValue = "0(00)";
                                    break;
                                case "01":
                                    da.DefaultValue = "1(01)";
                                    break;
                                case "10":
                                    da.DefaultValue = "2(10)";
                                    break;
                                case "11":
                                    da.DefaultValue = "3(11)";
                                    break;
                                // Any other two-character value, such as "1x", is written as
                                // "0(00)".
                                default:
                                    da.DefaultValue = "0(00)";
                                    break;
                            }
                        }

                        int iIconIndex = GetIconIndex(da.DataType);

                        // The row label is the 1-based index in the dataset, followed by the DA
                        // name when it has one. Example: index 4 with name "stVal" gives "5 -
                        // stVal".
                        if (da.Name != "")
                            strItemCount = (da.IndexInDataset + 1).ToString() + " - " + da.Name;
                        else
                            strItemCount = (da.IndexInDataset + 1).ToString();

                        if ((da.SclLeaf != null) && (!string.IsNullOrEmpty(da.SclLeaf.SCLDetails)))
                        {
                            string strRef = string.Empty;
                            string[] strAry = da.SclLeaf.SCLDetails.Split(new Char[] { '.' });
                            for (int iAry = 0; iAry < strAry.Length; iAry++)
                            {
                                if (iAry == 0)
                                    strRef = strAry[iAry];
                                else if (iAry == 1)
                                    strRef = strRef + "/" + strAry[iAry];
                                else
                                    strRef = strRef + "." + strAry[iAry];
                            }
                            da.SCLDetails = strRef;
                        }

                        // Same nine form-1 columns as the dataset-level rows. Here the type text
                        // is always the DA's own type, not "CodedEnum" for non-GOOSE datasets.
                        if (parentFormIndex == 1)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, strItemCount,
                                new String[] { 
                                    da.DataType.ToString(), 
                                    (da.DataType == DA.DataTypes.Quality) ? FormattingBits.EncodeQualityBits(da.DefaultValue) : ((da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(da.DefaultValue) : da.DefaultValue),
                                    (da.SCLDetails != "") ? da.SCLDetails : "",
                                    da.DefaultLabel,
                                    da.GNConfigured ? "1" : "0",
                                    da.GNCount >= 0 ? da.GNCount.ToString() : "0",
                                    da.GPConfigured ? "1" : "0",
                                    da.GPCount >= 0 ? da.GPCount.ToString() : "0",
                                    da.ShowLiveData ? "1" : "0"});
                        }
                        else if (parentFormIndex == 6)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, strItemCount,
                            new String[] { da.DataType.ToString() });
                        }
                        else if (parentFormIndex == 2)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, ((da.IndexInDataset + 1)).ToString(), iIconIndex,
                                new String[] { 
                                da.SCLDetails,
                                da.DataType.ToString() });
                            SetNodeBackColor(tLDAChild, da.CompareStatus);
                        }
                        else if (parentFormIndex == 3)
                        {
                            // Form 3 reads the leaf's label and live flag without a null check. A
                            // DA without a leaf throws, and the catch ends this DO's rows.
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, da.Name, iIconIndex, new String[] { 
                                da.SclLeaf.Label, da.DataType.ToString(), 
                            da.SclLeaf._ShowLiveData?"1":"0"});
                        }
                        else if (parentFormIndex == 4 || parentFormIndex == 5)
                        {
                            // Only DAs whose leaf is marked live get a row in the live layouts.
                            if (da.SclLeaf._ShowLiveData)
                            {
                                // Setting this field also affects the caller. Once any child is
                                // live, the header is added, including headers of outer DOs that
                                // share the flag.
                                liveDataItem = true;
                                if (da.Name.Equals("t"))
                                {
                                    try
                                    {
                                        da.DefaultValue = Convert.ToDateTime(da.DefaultValue).ToString("yyyy/MM/dd HH:mm:ss.fff");
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            string[] value;
                                            value = da.DefaultValue.Split(stringSeparator, StringSplitOptions.None);
                                            da.DefaultValue = (Convert.ToDateTime(value[0] + " " + value[1])).ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                                        }
                                        catch { }
                                    }
                                }
                                // The value is trimmed here, and quality values are then encoded
                                // from the untrimmed original. The nested overload does not trim.
                                string oDefVal = da.DefaultValue.Trim();
                                if (da.DataType == DA.DataTypes.Quality)
                                {
                                    oDefVal = FormattingBits.EncodeQualityBits(da.DefaultValue);
                                }

                                tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, da.Name, iIconIndex, new String[] { da.DataType.ToString(), da.SclLeaf.Label, (da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(oDefVal) : oDefVal });
                                // The first node registered for a leaf path is kept, and later
                                // duplicates are not mapped.
                                if (!_dicLeafTreeNodeMapping.ContainsKey(da.SclLeaf._fullLeafPath))
                                    _dicLeafTreeNodeMapping.Add(da.SclLeaf._fullLeafPath, tLDAChild);
                            }
                        }

                        if (tLDAChild != null)
                        {
                            tLDAChild.Tag = da;
                        }
                        iItemCount++;
                        iDAIndex++;
                        // Moves the shared counter past this DA. Because it is passed by
                        // reference, the caller continues from here.
                        iDODAIndex = iDODAIndex + 1;
                    }
                    else
                    {
                        //for InnerDO
                        if (Do.InnerDO.Count > iDOIndex)
                        {
                            // Looks for an inner DO at this position. Its own children then
                            // consume the following positions inside the nested call.
                            DOByRefEnum = Do.InnerDO.Cast<DO>().Where(_Indo => _Indo.DADOIndex == iTempiDODAIndex);
                            if (DOByRefEnum.Count() > 0)
                            {
                                dO = DOByRefEnum.ElementAt(0);
                                iDODAIndex = iDODAIndex + 1;
                                // The nested call attaches the inner DO's header under this header
                                // and advances the counter past all its children.
                                GetDOs(tlstvDataItems, ref tLInnerDO, dO, ref iDODAIndex, parentFormIndex, _dicLeafTreeNodeMapping);
                                iDOIndex++;
                            }
                            else
                            {
                                iDODAIndex = iDODAIndex + 1;
                            }
                        }
                    }
                }//End for (j = 0; j < Do.DAs.Count + Do.InnerDO.Count; j++)

                // In the live layouts, the header is added only when liveDataItem is true. The
                // flag may have been set by an inner DO, so a header can appear because of a
                // nested live item.
                if (parentFormIndex == 4 || parentFormIndex == 5)
                {
                    if (liveDataItem)
                    {
                        tlstvDataItems.Nodes.AddNode(tLInnerDO);
                    }

                }
                else
                {
                    tlstvDataItems.Nodes.AddNode(tLInnerDO);
                }
            }
            catch (System.Exception ex)
            {
                // Logs to both the file log and the application log. The header built so far is
                // dropped.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                _ApplicationLog.AddNewLog("Substation window-GetDOs, Second method", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Appends the leaves of every LD of the named client IED to m_LeavesInAllLDs. The list is
        /// not cleared first, so repeated calls add the same leaves again. An unknown IED name
        /// changes nothing.
        /// </summary>
        private void FillLDNames(string IEDName)
        {
            IED curIED = _61850ClientIEDColl[IEDName];

            if (curIED == null)
                return;

            foreach (LogicalDevice curLD in curIED.GetLDs())
            {
                // Each LD triggers its own load of the IED's Tree.xml through readLeavesFromFile.
                m_LeavesInAllLDs.AddRange(readLeavesFromFile(curIED.Name, curIED.ServerIndex, curLD.LDName, curIED.IPAddress));
            }
        }

        /// <summary>
        /// Depth-first walk that adds each child element and then its descendants to leafList, so
        /// parents come before their children. Each recursion level has its own catch. A bad
        /// element stops the rest of its own level, keeps what was already added and logs the
        /// error, and the calling level moves on to its next sibling.
        /// </summary>
        private void fillingLeaves(XmlNodeList childNodes, ref List<LEAF> leafList, string srcIP)
        {
            try
            {
                foreach (XmlNode curChild in childNodes)
                {
                    LEAF newLeaf = new LEAF();
                    // Leaf, IEC61850type, SCADAtype, drvrName, IED and LD are required attributes.
                    // Tag and LD are optional in this call, and '$' is turned into '.' in both.
                    newLeaf.AddLEAFValues(curChild.Attributes["Leaf"].Value, curChild.Attributes["IEC61850type"].Value,
                        curChild.Attributes["SCADAtype"].Value, curChild.Attributes["drvrName"].Value,
                        curChild.Attributes["Tag"] != null ? curChild.Attributes["Tag"].Value.Replace("$", ".") : "",
                        "",
                        curChild.Attributes["LD"] != null ? curChild.Attributes["LD"].Value.Replace("$", ".") : "",
                        srcIP);
                    newLeaf.IEDName = curChild.Attributes["IED"].Value;
                    newLeaf.LDName = curChild.Attributes["LD"].Value;
                    try
                    {
                        if (curChild.Attributes["el_tag"] != null)
                            newLeaf.Tag = curChild.Attributes["el_tag"].Value;
                        if (curChild.Attributes["el_len"] != null)
                            newLeaf.Length = curChild.Attributes["el_len"].Value;
                    }
                    catch { }

                    // The full path is the IED name, the LD name, a '$' and the leaf name.
                    // Example: "RELAY1", "LD0", "MMXU1$MX$A" give "RELAY1LD0$MMXU1$MX$A". The tree
                    // builders use this string as their node mapping key.
                    newLeaf._fullLeafPath = curChild.Attributes["IED"].Value + curChild.Attributes["LD"].Value + '$' + curChild.Attributes["Leaf"].Value;

                    leafList.Add(newLeaf);
                    if (curChild.ChildNodes.Count > 0)
                    {
                        // Recurses only into elements that have children. Text content counts as a
                        // child node too.
                        fillingLeaves(curChild.ChildNodes, ref leafList, srcIP);
                    }//end    if(curChild.ChildNodes.Count > 0)                   
                }//end foreach(XmlNode curChild in childNodes)
            }
            catch (Exception ex)
            {
                // The message and stack trace are joined with the literal characters "/n", not a
                // line break.
                _ApplicationLog.AddNewLog("Filling Leaves", ex.Message + "/n" + ex.StackTrace, AppLog.LogTypes.AppError);
            }
        }


        /// <summary>
        /// Loads the flat list of leaves for one LD from the IED's Tree.xml: each LN element,
        /// followed depth-first by its descendants. Any failure, including a missing file, is
        /// swallowed, and the leaves collected so far are returned. The result is an empty list,
        /// never null.
        /// </summary>
        public List<LEAF> readLeavesFromFile(string IEDname, Int32 ServerIndex, string LDname, string srcIP)
        {
            List<LEAF> leafList = new List<LEAF>();
            try
            {
                LEAF newLeaf;
                //Get final list of LEAFs from file 
                XmlDocument xmlDoc = new XmlDocument();
                // The file is AppDataPath\IEC61850\<IED>-<ServerIndex>-Tree.xml. Example: IED
                // "RELAY1" with server index 0 gives "RELAY1-0-Tree.xml".
                xmlDoc.Load(GStaticVars.AppDataPath + "\\" + "IEC61850" + "\\" + IEDname + "-" + ServerIndex + "-" + "Tree.xml");

                // Selects the IED root element with a matching Name and its LD child with a
                // matching Name. The comparison is exact and case-sensitive.
                String xpath = "/*[local-name()='IED'][@Name = '" + IEDname + "']/*[local-name()='LD'][@Name = '" + LDname + "']";
                XmlNodeList leafList1 = xmlDoc.SelectNodes(xpath + "/*[local-name()='LN']");


                // LN attributes follow the same rules as in fillingLeaves, except that LD is
                // required here.
                foreach (XmlNode curKey in leafList1)
                {
                    newLeaf = new LEAF();
                    newLeaf.AddLEAFValues(curKey.Attributes["Leaf"].Value, curKey.Attributes["IEC61850type"].Value,
                        curKey.Attributes["SCADAtype"].Value, curKey.Attributes["drvrName"].Value,
                        curKey.Attributes["Tag"] != null ? curKey.Attributes["Tag"].Value.Replace("$", ".") : "",
                        "",
                        curKey.Attributes["LD"].Value, srcIP);
                    newLeaf.SrcIP = srcIP;
                    newLeaf.IEDName = curKey.Attributes["IED"].Value;
                    newLeaf.LDName = curKey.Attributes["LD"].Value;
                    try
                    {
                        if (curKey.Attributes["el_tag"] != null)
                            newLeaf.Tag = curKey.Attributes["el_tag"].Value;
                        if (curKey.Attributes["el_len"] != null)
                            newLeaf.Length = curKey.Attributes["el_len"].Value;
                    }
                    catch { }

                    // Same path format as fillingLeaves, so leaves read either way map to the same
                    // keys.
                    newLeaf._fullLeafPath = curKey.Attributes["IED"].Value + curKey.Attributes["LD"].Value + '$' + curKey.Attributes["Leaf"].Value;
                    leafList.Add(newLeaf);
                    if (curKey.ChildNodes.Count > 0)
                    {
                        // Descendants are added right after their LN, keeping the whole tree in
                        // one pre-order list.
                        fillingLeaves(curKey.ChildNodes, ref leafList, srcIP);
                    }//end    if(curChild.ChildNodes.Count > 0)
                }//end foreach(XmlNode curChild in childNodes)
            }
            catch { }
            // Partial on failure: leaves read before an error stay in the list.
            return leafList;
        }

        /// <summary>
        /// Finds one leaf by name inside one LD of the IED's Tree.xml and returns a new LEAF filled
        /// from it, or null. Only the first LD element with a matching name is searched, even when
        /// the leaf is absent there. A missing file or other exception also gives null.
        /// </summary>
        public LEAF findLeafInIedFile(string IEDname, Int32 ServerIndex, string LDName, string LeafName, string srcIP)
        {
            LEAF curLeaf=null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(GStaticVars.AppDataPath + "\\" + "IEC61850" + "\\" + IEDname + "-" + ServerIndex + "-" + "Tree.xml");
                // Matches the IED root element by its Name attribute, then lists its LD children.
                String xpath = "/*[local-name()='IED'][@Name = '" + IEDname + "']";
                XmlNodeList leafList = xmlDoc.SelectNodes(xpath + "/*[local-name()='LD']");
                bool itemFound = false;
                foreach (XmlNode curKey in leafList)
                {
                    if (itemFound)
                        break;

                    // Every LD element must have a Name attribute. One without it throws, and the
                    // method returns null.
                    if (curKey.Attributes["Name"].Value == LDName)
                    {
                        //to have lesf out side of LD so keep the IEDNAne also as IED
                        curLeaf = new LEAF();
                        curLeaf.SrcIP = srcIP;
                        curLeaf.IEDName = IEDname;
                        curLeaf.LDName = curKey.Attributes["Name"].Value;
                        // leafItemFound is a field shared with findLeaf, so it must be cleared
                        // before each search.
                        leafItemFound = false;

                        if (curKey.ChildNodes.Count > 0)
                        {
                            findLeaf(curKey.ChildNodes, LeafName, srcIP, ref curLeaf);                            
                        }//end    if(curChild.ChildNodes.Count > 0)
                        // A LEAF built but never filled is dropped, so callers get null rather
                        // than a half-empty leaf.
                        if (!leafItemFound)
                            curLeaf = null;
                        // The loop stops after the first matching LD whether or not the leaf was
                        // found.
                        break;
                    }//end if(curKey.Attributes["Name"].Value == LDName)
                }//end foreach(XmlNode curChild in childNodes)
            }
            catch { }
            return curLeaf;
        }

        /// <summary>
        /// Depth-first, pre-order search for the first element whose Leaf attribute equals
        /// LeafName. The shared leafItemFound field stops every recursion level: each level checks
        /// it at the top of its loop. A child without a Leaf attribute ends that level's search
        /// silently through the empty catch.
        /// </summary>
        private void findLeaf(XmlNodeList childNodes, string LeafName, string srcIP, ref LEAF _Leaf)
        {
            try
            {
                foreach (XmlNode curChild in childNodes)
                {
                    // After a nested call finds the leaf, this check breaks the enclosing level on
                    // its next iteration.
                    if (leafItemFound)
                        break;
                    // Exact, case-sensitive comparison. The element itself is checked before its
                    // children.
                    if (curChild.Attributes["Leaf"].Value == LeafName)
                    {
                        // Uses the five-argument AddLEAFValues, so no Tag or LD text is passed,
                        // unlike the list readers. el_tag and el_len still set Tag and Length when
                        // present.
                        _Leaf.AddLEAFValues(curChild.Attributes["Leaf"].Value, curChild.Attributes["IEC61850type"].Value,
                            curChild.Attributes["SCADAtype"].Value, curChild.Attributes["drvrName"].Value, srcIP);
                        try
                        {
                            if (curChild.Attributes["el_tag"] != null)
                            _Leaf.Tag = curChild.Attributes["el_tag"].Value;
                            if (curChild.Attributes["el_len"] != null)
                            _Leaf.Length = curChild.Attributes["el_len"].Value;
                        }
                        catch { }

                        _Leaf._fullLeafPath = curChild.Attributes["IED"].Value + curChild.Attributes["LD"].Value + '$' + curChild.Attributes["Leaf"].Value;
                        leafItemFound = true;
                        break;
                    }//if (curChild.Attributes["Leaf"].Value == LeafName)                    
                    if (curChild.ChildNodes.Count > 0)
                    {
                        // Children are searched only when the element itself did not match.
                        findLeaf(curChild.ChildNodes, LeafName, srcIP, ref _Leaf);
                    }//end    if(curChild.ChildNodes.Count > 0)                   
                }//end foreach(XmlNode curChild in childNodes)
            }
            catch { }
        }

        /// <summary>
        /// Like readLeavesFromFile, but returns only the LN elements directly under the LD, without
        /// descending into their children. It uses the five-argument AddLEAFValues. Failures give
        /// the list collected so far.
        /// </summary>
        public List<LEAF> readLnFromFile(string IEDname, Int32 ServerIndex, string LDname, string srcIP)
        {
            List<LEAF> leafList = new List<LEAF>();
            try
            {
                LEAF newLeaf = new LEAF();
                //Get final list of LEAFs from file 
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(GStaticVars.AppDataPath + "\\" + "IEC61850" + "\\" + IEDname + "-" + ServerIndex + "-" + "Tree.xml");
                // The path ends at LN, so deeper elements are not selected.
                String xpath = "/*[local-name()='IED'][@Name = '" + IEDname + "']/*[local-name()='LD'][@Name = '" + LDname + "']/*[local-name()='LN']";
                XmlNodeList leafList1 = xmlDoc.SelectNodes(xpath);


                foreach (XmlNode curKey in leafList1)
                {
                    newLeaf = new LEAF();
                    // Leaf, IEC61850type, SCADAtype, drvrName, IED and LD must all be present on
                    // each LN, or the rest of the list is lost to the catch.
                    newLeaf.AddLEAFValues(curKey.Attributes["Leaf"].Value, curKey.Attributes["IEC61850type"].Value,
                        curKey.Attributes["SCADAtype"].Value, curKey.Attributes["drvrName"].Value, srcIP);
                    newLeaf.IEDName = curKey.Attributes["IED"].Value;
                    newLeaf.LDName = curKey.Attributes["LD"].Value;
                    try
                    {
                        if (curKey.Attributes["el_tag"] != null)
                            newLeaf.Tag = curKey.Attributes["el_tag"].Value;
                        if (curKey.Attributes["el_len"] != null)
                            newLeaf.Length = curKey.Attributes["el_len"].Value;
                    }
                    catch { }

                    newLeaf._fullLeafPath = curKey.Attributes["IED"].Value + curKey.Attributes["LD"].Value + '$' + curKey.Attributes["Leaf"].Value;
                    leafList.Add(newLeaf);
                }//end foreach(XmlNode curChild in childNodes)
            }
            catch { }
            return leafList;
        }

        /// <summary>
        /// Nested form of the DO builder. The header is created under the given parent node and is
        /// never added to the list directly, since the parent carries it. Differences from the
        /// top-level overload: Bitstring values become CodedEnum only in form 1, their text is not
        /// rewritten, GN/GP counts are shown even when negative, and live values are not trimmed.
        /// </summary>
        private void GetDOs(TreelistVew tlstvDataItems, ref TreeListNode node, DO Do, ref int iDODAIndex, Int32 parentFormIndex, Dictionary<string, TreeListNode> _dicLeafTreeNodeMapping)
        {
            try
            {
                int iDAIndex = 0, iDOIndex = 0, j = 0;
                // Attaching through the parent node's constructor is what places this DO's rows
                // inside the enclosing DO.
                TreeListNode tLInnerDO = new TreeListNode(tlstvDataItems, node, Do.Name, iDOImageIndex);
                if (parentFormIndex == 2)
                {
                    SetNodeBackColor(tLInnerDO, Do.CompareStatus);
                }
                tLInnerDO.EnableNode = false;
                tLInnerDO.Expand = true;
                tLInnerDO.EnableDropDownBox = false;
                tLInnerDO.EnableTextBox = false;
                tLInnerDO.BackColor = SystemColors.ControlLight;
                TreeListNode tLDAChild = null;
                IEnumerable<DA> DAByRefEnum = null;
                IEnumerable<DO> DOByRefEnum = null;
                DA da = null;
                DO dO = null;
                int iTempiDODAIndex = 0;
                string strItemCount = "";
                // Same position walk as the top-level overload. Inner DOs recurse into this same
                // method, so any depth of nesting is handled.
                for (j = 0; j < Do.DAs.Count + Do.InnerDO.Count; j++)
                {
                    iTempiDODAIndex = iDODAIndex;
                    DAByRefEnum = Do.DAs.Cast<DA>().Where(x => x.DADOIndex == iTempiDODAIndex);
                    if (DAByRefEnum.Count() > 0)
                    {
                        da = DAByRefEnum.ElementAt(0);
                        tLDAChild = null;
                        int iIconIndex = GetIconIndex(da.DataType);
                        if (da.Name != "")
                            strItemCount = (da.IndexInDataset + 1).ToString() + " - " + da.Name;
                        else
                            strItemCount = (da.IndexInDataset + 1).ToString();

                        if ((da.SclLeaf != null) && (!string.IsNullOrEmpty(da.SclLeaf.SCLDetails)))
                        {
                            string strRef = string.Empty;
                            string[] strAry = da.SclLeaf.SCLDetails.Split(new Char[] { '.' });
                            for (int iAry = 0; iAry < strAry.Length; iAry++)
                            {
                                if (iAry == 0)
                                    strRef = strAry[iAry];
                                else if (iAry == 1)
                                    strRef = strRef + "/" + strAry[iAry];
                                else
                                    strRef = strRef + "." + strAry[iAry];
                            }
                            da.SCLDetails = strRef;
                        }

                        if (parentFormIndex == 1)
                        {
                            //for bitstring allow gooses to send bit pairs, otherwise will be in scada point it complains
                            if (da.DataType.ToString() == "Bitstring" && da.DefaultValue.Length == 2)
                            {
                                // Only the type changes here, e.g. "10" keeps its text. Form 1
                                // then shows the raw two-character value.
                                da.DataType = DA.DataTypes.CodedEnum;
                            }
                            // The counts are written as they are, so a negative GN or GP count
                            // appears as a negative number.
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, strItemCount,
                                new String[] { 
                                    da.DataType.ToString(), 
                                    (da.DataType == DA.DataTypes.Quality) ? FormattingBits.EncodeQualityBits(da.DefaultValue) : ((da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(da.DefaultValue) : da.DefaultValue),                                    
                                    da.SCLDetails,
                                    da.DefaultLabel,
                                    da.GNConfigured ? "1" : "0",
                                    da.GNCount.ToString(),
                                    da.GPConfigured ? "1" : "0",
                                    da.GPCount.ToString(),
                                    da.ShowLiveData ? "1" : "0"});
                        }
                        else if (parentFormIndex == 6)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, strItemCount,
                            new String[] { da.DataType.ToString() });
                        }
                        else if (parentFormIndex == 2)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, ((da.IndexInDataset + 1)).ToString(), iIconIndex,
                                new String[] { 
                                da.SCLDetails,
                                da.DataType.ToString() });
                            SetNodeBackColor(tLDAChild, da.CompareStatus);
                        }
                        else if (parentFormIndex == 3)
                        {
                            tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, da.Name, iIconIndex, new String[] { 
                            da.SclLeaf.Label, da.DataType.ToString(), 
                            da.SclLeaf._ShowLiveData?"1":"0"});
                        }
                        else if (parentFormIndex == 4 || parentFormIndex == 5)
                        {
                            if (da.SclLeaf._ShowLiveData)
                            {
                                liveDataItem = true;
                                if (da.Name.Equals("t"))
                                {
                                    try
                                    {
                                        da.DefaultValue = Convert.ToDateTime(da.DefaultValue).ToString("yyyy/MM/dd HH:mm:ss.fff");
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            string[] value;
                                            value = da.DefaultValue.Split(stringSeparator, StringSplitOptions.None);
                                            da.DefaultValue = (Convert.ToDateTime(value[0] + " " + value[1])).ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                                        }
                                        catch { }
                                    }
                                }
                                string oDefVal = da.DefaultValue;
                                if (da.DataType == DA.DataTypes.Quality)
                                {
                                    oDefVal = FormattingBits.EncodeQualityBits(da.DefaultValue);
                                }
                                tLDAChild = new TreeListNode(tlstvDataItems, tLInnerDO, da.Name, iIconIndex, new String[] { da.DataType.ToString(), da.SclLeaf.Label, (da.DataType == DA.DataTypes.Boolean) ? FormattingBits.FormatBoolean(oDefVal) : oDefVal });
                                if (!_dicLeafTreeNodeMapping.ContainsKey(da.SclLeaf._fullLeafPath))
                                    _dicLeafTreeNodeMapping.Add(da.SclLeaf._fullLeafPath, tLDAChild);
                            }
                        }

                        if (tLDAChild != null)
                        {
                            tLDAChild.Tag = da;
                        }
                        iItemCount++;
                        iDAIndex++;
                        iDODAIndex = iDODAIndex + 1;
                    }
                    else
                    {
                        //for InnerDO
                        if (Do.InnerDO.Count > iDOIndex)
                        {
                            DOByRefEnum = Do.InnerDO.Cast<DO>().Where(_Indo => _Indo.DADOIndex == iTempiDODAIndex);
                            if (DOByRefEnum.Count() > 0)
                            {
                                dO = DOByRefEnum.ElementAt(0);
                                iDODAIndex = iDODAIndex + 1;
                                // Recursion passes this header as the new parent, building one
                                // tree level per nested DO.
                                GetDOs(tlstvDataItems, ref tLInnerDO, dO, ref iDODAIndex, parentFormIndex, _dicLeafTreeNodeMapping);
                                iDOIndex++;
                            }
                            else
                            {
                                iDODAIndex = iDODAIndex + 1;
                            }
                        }
                    }
                }//End for (j = 0; j < Do.DAs.Count + Do.InnerDO.Count; j++)

            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                _ApplicationLog.AddNewLog("Substation window-GEt DOs, First method", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Colours a row by comparison result: new items light blue, errors red, item errors and
        /// count mismatches tomato, warnings and type mismatches yellow. Any other status leaves
        /// the current colour unchanged.
        /// </summary>
        public void SetNodeBackColor(TreeListNode tlNode, IEDs.CompareStatuses CompStatus)
        {
            switch (CompStatus)
            {
                case IEDs.CompareStatuses.New:
                case IEDs.CompareStatuses.NewDataset:
                    tlNode.BackColor = System.Drawing.Color.LightBlue;
                    break;
                case IEDs.CompareStatuses.Error:
                    tlNode.BackColor = System.Drawing.Color.Red;
                    break;
                case IEDs.CompareStatuses.ErrorInItem:
                case IEDs.CompareStatuses.CountMismatch:
                    tlNode.BackColor = System.Drawing.Color.Tomato;
                    break;
                case IEDs.CompareStatuses.Warning:
                case IEDs.CompareStatuses.TypeMismatch:
                    tlNode.BackColor = System.Drawing.Color.Yellow;
                    break;

            }
        }

        /// <summary>
        /// Reads the configuration client log file
        /// </summary>
        /// <returns></returns>
        public string GetLastIEDLogDetails()
        {
            // Returns the whole text of the "Config Client.log" file under AppDataPath\IEC61850. A
            // missing file, or any read error, gives an empty string rather than an exception.
            try
            {
                // Built from GStaticVars.AppDataPath, so SetAppDataPath must have run first. The
                // constructor does this.
                String logFilePath = GStaticVars.AppDataPath + "\\" + "IEC61850" + "\\" + "Config Client" + ".log";
                if (!File.Exists(logFilePath))
                {
                    return "";
                }
                // Reads the whole file into memory at once.
                StreamReader oReader = new StreamReader(logFilePath);
                string strVal = "";
                if (oReader != null)
                {
                    strVal = oReader.ReadToEnd();
                }
                oReader.Close();
                return strVal;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// Appends one two-column list item: the message, then the log type's enum name. The list
        /// is created on first use.
        /// </summary>
        public void AddMessageToSclFileGenMsgItems(string msg, AppLog.LogTypes logtype)
        {
            // Lazy creation; the constructor does not create this list. The initial capacity of
            // 100 only sizes the first allocation.
            if (_SclFileGenMsgItems == null)
            {
                _SclFileGenMsgItems = new List<ListViewItem>(100);
            }
            // Message order follows call order, and no limit is applied to the number of items.
            _SclFileGenMsgItems.Add(new ListViewItem(new String[] { msg, logtype.ToString() }));
        }

        /// <summary>
        /// Restores enumCollection from fresh clones of the handlers saved by fillEnumValues,
        /// undoing edits made through the working dictionary. An error stops the copy partway and
        /// is swallowed, leaving only the entries copied so far.
        /// </summary>
        internal void refillEnumValues()
        {
            enumCollection.Clear();
            try
            {
                // The source keys are unique dictionary keys, so Add cannot hit a duplicate after
                // the Clear above.
                foreach (KeyValuePair<string, EnumHandler> curKey in temp_enumCollection)
                {
                    enumCollection.Add(curKey.Key, (EnumHandler)curKey.Value.Clone());
                }
            }
            catch { }
        }

        /// <summary>
        /// The image indices are fixed, from 1 (quality) to 8 (octet string). The GetIconIndex
        /// overloads return them. iItemCount is reset by DisplayDatasetItemInTreeListView and
        /// advanced by both GetDOs overloads.
        /// </summary>
        private int iItemCount = 1, iQImageIndex = 1, iTImageIndex = 2,
       iSImageIndex = 3, iBImageIndex = 4, iEImageIndex = 5,
       iFImageIndex = 6, iIImageIndex = 7, iOImageIndex = 8;

        /// <summary>
        /// Icon index used for every DO header node. It keeps its default value unless assigned
        /// elsewhere.
        /// </summary>
        private int iDOImageIndex;

        /// <summary>
        /// Shared between the tree builders. DisplayDatasetItemInTreeListView clears it before each
        /// DO, and the GetDOs overloads set it when a live child is built.
        /// </summary>
        private bool liveDataItem;

        /// <summary>
        /// Set by findLeaf when a match is found, and cleared by findLeafInIedFile before each
        /// search, so searches must not overlap.
        /// </summary>
        private bool leafItemFound;

        /// <summary>
        /// A single space, used to split a timestamp into date and time parts when the direct
        /// DateTime conversion fails.
        /// </summary>
        private string[] stringSeparator = new string[] { " " };

        /// <summary>
        /// Backing list for the EnumCollections property.
        /// </summary>
        private List<EnumType> EnumTypes = new List<EnumType>();

        #endregion

        /// <summary>
        /// Collects leaves across calls to FillLDNames. Nothing in this class clears it.
        /// </summary>
        private List<LEAF> m_LeavesInAllLDs = new List<LEAF>();

        #region Public Events

        /// <summary>
        /// Custom add/remove accessors lock on this instance while handlers are combined into or
        /// removed from mh.
        /// </summary>
        public event SendNewStatusEventHandler OnNewStatusFound
        {
            add
            {
                // Locks on the instance itself, so any other code that locks this object contends
                // with subscription changes.
                lock (this)
                {
                    this.mh += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.mh -= value;
                }
            }
        }
        #endregion
        /// <summary>
        /// Handlers receive an integer progress value and a status text.
        /// </summary>
        public delegate void SendNewStatusEventHandler(int ProgressVal, string Status);
        #endregion

    }
}
