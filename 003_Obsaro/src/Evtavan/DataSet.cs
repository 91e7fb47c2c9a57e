/*
 * Models one dataset: string, number and flag settings (names, references, multicast and VLAN
 * fields, timing strings, display and simulation flags) plus lists of leaves, data attributes
 * (DAs), data objects (DOs) and logical nodes. DOs nest further DOs through InnerDO, so the
 * lookup, collection and flag-setting methods walk the top-level DAs first, then each DO's DAs
 * followed by its inner DOs depth-first. Add methods skip items already present by identity or,
 * for the name overloads, by Name. Clone shares the DA, DO and LNode lists with the copy, while
 * CloneForLogging rebuilds DAs and DOs item by item but still shares LNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evtavan
{
    #region DataSet
    [Serializable]
    public class DataSet : ICloneable
    {
        public enum DataSetSrc { Goose, Scl, userDefined };
        /// <summary>
        /// Defaults to Scl; no constructor sets it, so only the DatasetSource setter or a clone
        /// changes it.
        /// </summary>
        private DataSetSrc _datasetSource = DataSetSrc.Scl;
        private string sIEDName = string.Empty;
        private string sLDName = string.Empty;
        private string sDataSetName = string.Empty;
        /// <summary>
        /// Starts as New; once it reaches NewDataset the CompareStatus setter refuses every later
        /// value.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        private string sDataSetRef = string.Empty;
        private string sStateChangeNumer = string.Empty;
        private int iSeqNo;
        private string sIEDIdentifier = string.Empty;
        private bool sIEDIdentifierChanged;
        private int iTimeAllowedToLeave;
        private bool sIEDNameSplit;

        /// <summary>
        /// Stays 0 unless a constructor or the NoOfDv setter supplies it; nothing here derives it
        /// from the DA or DO counts.
        /// </summary>
        private int iNoOfDv;
        /// <summary>
        /// MinTime, MaxTime and Multipler keep these string defaults under the two shortest
        /// constructors; the two longest overwrite all three with their arguments, which may be any
        /// string since nothing here parses them.
        /// </summary>
        private string sMinTime = "1";
        private string sMaxTime = "1200";
        private string sMultipler = "2";
        private bool bTestMode;
        private string sControlBlockRef = string.Empty;
        private string sApplicationID = string.Empty;
        private string sAccessPoint = string.Empty;
        private bool bGNSelect;
        private bool bGPSelect;
        private string sGooseAPPID = string.Empty;
        private string sVLANID = string.Empty;
        private string sVLANPriority = string.Empty;
        private string sMACAddress = string.Empty;
        private string sSrcMACAddress = string.Empty;
        private bool bShowLiveData;
        private DateTime _MsgArraivalTime;
        private string _MsgTimeStamp;
        /// <summary>
        /// Starts true, like bISGoose; neither clone method copies it, so a copy always starts with
        /// true.
        /// </summary>
        private bool bShowGooseSim = true;

        private int iDataSetIndex;
        private int iDataItemCount;
        /// <summary>
        /// Each constructor creates an empty list here, so Leaves is non-null until a caller
        /// assigns null through the setter; Clone replaces it only when the source has
        /// non-user-defined leaves.
        /// </summary>
        private List<LEAF> _Leaves;
        /// <summary>
        /// These three lists start empty at declaration; Clone hands the same list objects to the
        /// copy, so adding, removing or clearing through either object changes both.
        /// </summary>
        private List<DA> _DAs = new List<DA>();
        private List<LNode> _LNodes = new List<LNode>();
        private List<DO> _DOs = new List<DO>();
        private bool bIsDisplayed;

        private string sConfigRev = string.Empty;
        private bool bNeedCommissioning;
        
        private bool bISGoose = true;
        private string sPhaseID = string.Empty;
        private bool bHasControlBlock;
        private bool bEnableGooseSim;
        private bool bEnableSmvSim;
        private bool bIsDiscovered;
        private List<DA> BasicDAItems = new List<DA>();
        /// <summary>
        /// No constructor or clone method sets this, so ReportLeaves is null until assigned.
        /// </summary>
        private List<LEAF> _reportLeaves;
        public List<LEAF> ReportLeaves
        {
            get { return _reportLeaves; }
            set { _reportLeaves = value; }
        }
        #region Constructor

        /// <summary>
        /// Both clone methods build their copy through this constructor and then set the remaining
        /// properties one by one.
        /// </summary>
        public DataSet(string DataSetName, int NoOfDv, int DataSetIndex)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            // Only the leaf list is created here; DAs, DOs and LNodes come from their field
            // initialisers.
            _Leaves = new List<LEAF>();
        }

        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID,
                        int NoOfDv, int DataSetIndex)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            _Leaves = new List<LEAF>();
        }
        
        /// <summary>
        /// DataSetRef is taken from DataSetName here, while HasControlBlock, SourceMACAddress and
        /// TimeAllowedtoLeave keep their defaults; the APPID argument goes to GooseAPPID and the
        /// ApplicationID argument to the separate ApplicationID property.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex,
            string VLANID, string VLANPriority, string MACAddress, string APPID, string IEDName, string LDName, string ConfigRev,
                        string MaxTime, string MinTime, string Multipler, string AccessPoint)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            this.DestMACAddress = MACAddress;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.IEDName = IEDName;
            this.AccessPoint = AccessPoint;
            this.LDName = LDName;
            this.GooseAPPID = APPID;
            this.ConfigRev = ConfigRev;
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            _Leaves = new List<LEAF>();
            this.DataSetRef = DataSetName;
        }

        /// <summary>
        /// Unlike the previous overload, DataSetRef comes from its own argument and the
        /// control-block flag, source MAC and TimeAllowedtoLeave are set, but AccessPoint is not
        /// and stays empty.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex,
            string VLANID, string VLANPriority, string MACAddress, string APPID, string IEDName, string LDName,
            string DatasetRef, bool HasControlbolck, string ConfigRev,
            string MaxTime, string MinTime, string Multipler, string SourceMACAddress,int TimeAllowedToLve)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            this.DestMACAddress = MACAddress;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.IEDName = IEDName;
            this.LDName = LDName;
            this.HasControlBlock = HasControlbolck;
            this.GooseAPPID = APPID;
            this.ConfigRev = ConfigRev;
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            this.SourceMACAddress = SourceMACAddress;
            this.TimeAllowedtoLeave = TimeAllowedToLve;
            _Leaves = new List<LEAF>();
            this.DataSetRef = DatasetRef;
        }

        #endregion
        #region Properties

         /// <summary>
         /// To Set the status of the DATASET
         /// </summary>
         public IEDs.CompareStatuses CompareStatus
         {
             get { return _CompareStatus; }
             set
             {
                 // The guard checks the current value, not the new one: setting NewDataset is
                 // accepted, after which a later set to New or any other status is ignored.
                 if (_CompareStatus != IEDs.CompareStatuses.NewDataset)
                 {
                     _CompareStatus = value;
                 }
             }
         }
        /// <summary>
        /// Represents the leaves of a DataSet
        /// </summary>
        public List<LEAF> Leaves
        {
            get { return _Leaves; }
            set { _Leaves = value; }
        }
        /// <summary>
        /// Shows what page the Dataset is Displayed
        /// </summary>
        public bool IsDisplayed
        {
            get { return bIsDisplayed; }
            set { bIsDisplayed = value; }
        }
        /// <summary>
        /// Returns if the source of Data is GOOSE or Report
        /// </summary>
        public bool ISGoose
        {
            get { return bISGoose; }
            set { bISGoose = value; }
        }
        /// <summary>
        /// Flag to indicate that the dataset has a control block or not
        /// </summary>
        public bool HasControlBlock
        {
            get { return bHasControlBlock; }
            set { bHasControlBlock = value; }
        }
        /// <summary>
        /// AppID of the GOOSE sent on Publish
        /// </summary>
        public string GooseAPPID
        {
            get { return sGooseAPPID; }
            set { sGooseAPPID = value; }
        }
        /// <summary>
        /// MACAddress of the GOOSE sent, makes GOOSE a multi cast
        /// </summary>
        public string DestMACAddress
        {
            // Backed by sMACAddress; the two longest constructors fill it from their MACAddress
            // argument.
            get { return sMACAddress; }
            set { sMACAddress = value; }
        }
        /// <summary>
        /// Source MAC Address on which GOOSE's are published
        /// </summary>
        public string SourceMACAddress
        {
            get { return sSrcMACAddress; }
            set { sSrcMACAddress = value; }
        }
        /// <summary>
        /// Phase ID of the IED for which these Dataset is Valid
        /// </summary>
        public string PhaseID
        {
            get { return sPhaseID; }
            set { sPhaseID = value; }
        }
        /// <summary>
        /// Source of the Dataset 
        /// </summary>
        public DataSetSrc DatasetSource
        {
            get { return _datasetSource; }
            set { _datasetSource = value; }
        }
        /// <summary>
        /// Parameter that controls the Multiplication factor 
        /// </summary>
        public string Multipler
        {
            get { return sMultipler; }
            set { sMultipler = value; }
        }
        /// <summary>
        /// Maximum time Vaid in between GOOSE Messages
        /// </summary>
        public string MaxTime
        {
            get { return sMaxTime; }
            set { sMaxTime = value; }
        }
        /// <summary>
        /// Minimum Time Valid in between GOOSE Messages
        /// </summary>
        public string MinTime
        {
            get { return sMinTime; }
            set { sMinTime = value; }
        }
        /// <summary>
        /// Total no. of DataItems in Dataset
        /// </summary>
        public int DataItemCount
        {
            get { return iDataItemCount; }
            set { iDataItemCount = value; }
        }
        /// <summary>
        /// Flag to indicate commissioning state
        /// </summary>
        public bool NeedCommissioning
        {
            get { return bNeedCommissioning; }
            set { bNeedCommissioning = value; }
        }
        /// <summary>
        /// Config rev in the Dataset
        /// </summary>
        public string ConfigRev
        {
            get { return sConfigRev; }
            set { sConfigRev = value; }
        }
        /// <summary>
        /// Falg to indicate IED Name is splitted
        /// </summary>
        public bool IEDNameSplit
        {
            get { return sIEDNameSplit; }
            set { sIEDNameSplit = value; }
        }
        /// <summary>
        /// Name of the Dataset
        /// </summary>
        public string DataSetName
        {
            get { return sDataSetName; }
            set { sDataSetName = value; }
        }
        /// <summary>
        /// Reference to be used for passing to <paramref name="DataSet"/> 
        /// in MMS IdentifierDescription request.
        /// </summary>
        public string DataSetRef
        {
            get { return sDataSetRef; }
            set { sDataSetRef = value; }
        }
        /// <summary>
        /// State Number
        /// </summary>
        public string StateChangeNo
        {
            get { return sStateChangeNumer; }
            set { sStateChangeNumer = value; }
        }
        /// <summary>
        /// Sequence in the GOOSE
        /// </summary>
        public int SeqNo
        {
            get { return iSeqNo; }
            set { iSeqNo = value; }
        }
        /// <summary>
        /// Time allowed in a state
        /// </summary>
        public int TimeAllowedtoLeave
        {
            get { return iTimeAllowedToLeave; }
            set { iTimeAllowedToLeave = value; }
        }
        /// <summary>
        /// Indicate if test bit is enabled
        /// </summary>
        public bool TestMode
        {
            get { return bTestMode; }
            set { bTestMode = value; }
        }
        /// <summary>
        /// Indiacates the shield open/close state
        /// </summary>
        public bool GNSelect
        {
            get { return bGNSelect; }
            set { bGNSelect = value; }
        }
        /// <summary>
        /// Indicate Ground open/close state
        /// </summary>
        public bool GPSelect
        {
            get { return bGPSelect; }
            set { bGPSelect = value; }
        }
        /// <summary>
        /// Name of the IED
        /// </summary>
        public string IEDName
        {
            get { return sIEDName; }
            set { sIEDName = value; }
        }
        /// <summary>
        /// Identifier of the IED at SubStation Level
        /// </summary>
        public string IEDIdentifier
        {
            get { return sIEDIdentifier; }
            set { sIEDIdentifier = value; }
        }
        /// <summary>
        /// Logical Device Name of IED
        /// </summary>
        public string LDName
        {
            get { return sLDName; }
            set { sLDName = value; }
        }
        /// <summary>
        /// Flag to indicate IED Identifier has changed
        /// </summary>
        public bool IEDIdentifierChanged
        {
            get { return sIEDIdentifierChanged; }
            set { sIEDIdentifierChanged = value; }
        }
        /// <summary>
        /// AccessPoint for the DataSet
        /// </summary>
        public string AccessPoint
        {
            get { return sAccessPoint; }
            set { sAccessPoint = value; }
        }
        /// <summary>
        /// Returns the APPID of the GOOSE Message
        /// </summary>
        public string ApplicationID
        {
            get { return sApplicationID; }
            set { sApplicationID = value; }
        }
        /// <summary>
        /// Identifies the Control Block(LGOS) for the DataSet. 
        /// Usefull when passign to MMS Services.
        /// </summary>
        public string ControlBlockRef
        {
            get { return sControlBlockRef; }
            set { sControlBlockRef = value; }
        }
        /// <summary>
        /// Gives the no. of DataItems in the  Dataset
        /// </summary>
        public int NoOfDv
        {
            get { return iNoOfDv; }
            set { iNoOfDv = value; }
        }
        /// <summary>
        /// Index of the Dataset
        /// </summary>
        public int DataSetIndex
        {
            get { return iDataSetIndex; }
            set { iDataSetIndex = value; }
        }
        /// <summary>
        /// VLAN-ID for the Goose Messages
        /// </summary>
        public string VLANID
        {
            get { return sVLANID; }
            set { sVLANID = value; }
        }
        /// <summary>
        /// Priority of GOOSE Messages
        /// </summary>
        public string VLANPriority
        {
            get { return sVLANPriority; }
            set { sVLANPriority = value; }
        }
        /// <summary>
        /// Flag to indicate Live Data values to be shown
        /// </summary>
        public bool ShowLiveData
        {
            get { return bShowLiveData; }
            set { bShowLiveData = value; }
        }
        /// <summary>
        /// Arraival time of the Message from the Source
        /// </summary>
        public DateTime MsgArraivalTime
        {
            get { return _MsgArraivalTime; }
            set { _MsgArraivalTime = value; }
        }
        /// <summary>
        /// Message Timestamp from the source
        /// </summary>
        public string MsgTimeStamp
        {
            get { return _MsgTimeStamp; }
            set { _MsgTimeStamp = value; }
        }

        public bool EnableGooseSim
        {
            get { return bEnableGooseSim; }
            set { bEnableGooseSim = value; }
        }
        public bool EnableSmvSim
        {
            get { return bEnableSmvSim; }
            set { bEnableSmvSim = value; }
        }
        public bool IsDiscovered
        {
            get { return bIsDiscovered; }
            set { bIsDiscovered = value; }
        }
        public bool ShowGooseSim
        {
            get { return bShowGooseSim; }
            set { bShowGooseSim = value; }
        }

        #endregion
        #region Data Attributes and Inner DO  Methods

        /// <summary>
        /// Returns all the Data Attributes within the Dataset
        /// </summary>        
        public DA[] GetAllDaItems()
        {
            // The result lists the top-level DAs, then for each DO in list order its own DAs
            // followed by those of its inner DOs, depth first; e.g. DAs [a], DO X with DAs [b] and
            // inner DO Y with DAs [c] gives [a, b, c]. The capacity 10 is only a starting size.
            List<DA> daitms = new List<DA>(10);
            daitms.AddRange(DAs.ToArray());
            foreach (DO doitm in _DOs)
            {
                daitms.AddRange(doitm.DAs.ToArray());
                // Skipping the call when there are no inner DOs changes nothing in the result;
                // GetAllDAsInDO would add nothing either.
                if (doitm.InnerDO.Count > 0)
                {
                    GetAllDAsInDO(daitms, doitm);
                }               
            }
            return daitms.ToArray();
        }
        /// <summary>
        /// Gets all DAs in the dataset (recursive func to get DeAs within inner Dos)
        /// </summary>
        /// <param name="daColl"></param>
        /// <param name="doItm"></param>
        /// <returns></returns>
        private void GetAllDAsInDO(List<DA> daColl, DO doItm)
        {            
            // Pre-order walk: an inner DO's DAs are appended before descending into its own inner
            // DOs, so a parent's items always precede its children's. The list is filled in place
            // and nothing is returned.
            foreach (DO innerItm in doItm.InnerDO)
            {
                daColl.AddRange(innerItm.DAs.ToArray());
                if (innerItm.InnerDO.Count > 0)
                {
                    GetAllDAsInDO(daColl, innerItm);
                }
            }
            return;
        }
        /// <summary>
        /// DataAttributes Within the DataSet
        /// </summary>
        public List<DA> DAs
        {
            get { return _DAs; }
            set { _DAs = value; }
        }
        /// <summary>
        /// Add a DA to the Dataset item
        /// </summary>
        public void AddDA(DA item)
        {            
            // List.Contains compares with DA's Equals, so passing an item already held leaves the
            // list unchanged; a different DA with the same Name is still added, unlike with the
            // name-based overloads.
            if (!_DAs.Contains(item))
            {               
                _DAs.Add(item);
            }
        }
        /// <summary>
        /// Insert a DA in a particular index. If the Collection currently 
        /// has more no of items than index, new item need to be created and all downstream
        /// indexes are to be incremented
        /// </summary>
        public void InsertDA(int Index, DA item)
        {            
            if (!_DAs.Contains(item))
            {
                // The branch is decided by list length while the shift is decided by
                // IndexInDataset, so list order must match IndexInDataset for both to agree.
                // Example: DAs with IndexInDataset 0, 1, 2 and Index 1: the DAs at 1 and 2 become
                // 2 and 3, and the new item gets 1 and is inserted at list position 1.
                if (_DAs.Count > Index)
                {
                    // The Where query is lazy and re-run by every Count() and ElementAt() call;
                    // the selected set stays stable only because incremented values remain at or
                    // above Index, so each matching DA is bumped exactly once. The repeated scans
                    // make the loop quadratic in the list size.
                    var ItmNeedToBeModified = _DAs.Cast<DA>().Where<DA>(da => da.IndexInDataset >= Index);
                    if (ItmNeedToBeModified != null && ItmNeedToBeModified.Count() > 0)
                    {
                        for (int i = 0; i < ItmNeedToBeModified.Count(); i++)
                        {
                            ItmNeedToBeModified.ElementAt(i).IndexInDataset++;
                            ItmNeedToBeModified.ElementAt(i).DADOIndex++;
                        }
                    }
                    item.DADOIndex = Index;
                    item.IndexInDataset = Index;
                    _DAs.Insert(Index, item);
                }
                else
                {
                    // When Index is at or past the end the item is appended and only DADOIndex is
                    // set, so IndexInDataset keeps whatever value the item already had.
                    item.DADOIndex = Index;
                    _DAs.Add(item);
                }                
            }
        }
        
        public DA this[string DAName]
        {
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// To Add a DA with the Name. This has been modified to the Overloaded Methods
        /// </summary>
        /// <param name="DAName"></param>
        public void AddDA(string DAName)
        {
            // Duplicates are checked by Name against the top-level DAs only; a DA of that name
            // inside a DO does not block the add. The new DA receives this dataset as a
            // constructor argument.
            foreach (DA cDA in _DAs)
            {
                if (cDA.Name == DAName)
                {
                    return ;
                }
            }
            _DAs.Add(new DA(DAName, this));
        }
        /// <summary>
        /// To Add a DA with the Name and Type. This has been modified to the Overloaded Methods
        /// </summary>
        /// <param name="DAName"></param>
        public void AddDA(string DAName, DA.DataTypes Type)
        {
            // Same Name check as the single-argument overload; the type is passed on to the new
            // DA.
            foreach (DA cDA in _DAs)
            {
                if (cDA.Name == DAName)
                {
                    return;
                }
            }
            _DAs.Add(new DA(DAName, Type, this));
        }
        /// <summary>
        /// To Add a DA to the Dataset
        /// </summary>        
        public void AddDA(string DAName, DA.DataTypes Type,string SCLDetails)
        {
            foreach (DA cDA in _DAs)
            {
                if (cDA.Name == DAName)
                {
                    return;
                }
            }
            _DAs.Add(new DA(DAName, Type, SCLDetails, this));
        }
        /// <summary>
        /// To Add a DA to the Dataset
        /// </summary>        
        public void AddDA(string DAName, DA.DataTypes Type, string SCLDetails, int ItemIndex)
        {
            foreach (DA cDA in _DAs)
            {
                if (cDA.Name == DAName)
                {
                    return;
                }
            }
            _DAs.Add(new DA(DAName, Type, SCLDetails, this));
        }
        /// <summary>
        /// Search for the DA by the IndexInDataset present
        /// </summary>        
        public DA FindDA(int ItemIndex)
        {
            // Search order: top-level DAs, then for each DO in turn its own DAs and then its inner
            // DOs recursively; the first DA whose IndexInDataset equals ItemIndex wins, and null
            // comes back when none matches.
            IEnumerable<DA> itms = from DA Da
                                   in DAs
                                   where Da.IndexInDataset == ItemIndex
                                   select Da;
            // FindInnerDA reports a nested match only through this ref variable; its return value
            // is ignored here.
            DA resDa = null;
            if (itms.Count() > 0)
            {
                // ElementAt(0) re-runs the query and takes the first matching top-level DA in list
                // order.
                return itms.ElementAt(0);                
            }
            else
            {
                foreach (DO cDO in DOs)
                {
                    IEnumerable<DA> resDAs = from DA Da
                                     in cDO.DAs
                                     where Da.IndexInDataset == ItemIndex
                                     select Da;
                    if (resDAs.Count() > 0)
                    {
                        return resDAs.ElementAt(0);
                    }
                    // Only reached when the DO's own DAs held no match, so a direct DA of a DO
                    // takes precedence over those of its inner DOs.
                    if (cDO.InnerDO.Count > 0)
                    {
                        FindInnerDA(cDO, ItemIndex, ref resDa);
                        if (resDa != null)
                        {
                            return resDa;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Internal Function to search for an item in the Sub items(DO)
        /// </summary>        
        private DA FindInnerDA(DO ParentDO, int ItemIndex, ref DA ResultDA)
        {            
            // Sets ResultDA and returns on a match among this DO's own DAs; otherwise it recurses
            // into each inner DO and returns null, leaving any deeper match in ResultDA for the
            // caller to read.
            IEnumerable<DA> itms = from DA Da
                                   in ParentDO.DAs
                                   where Da.IndexInDataset == ItemIndex
                                   select Da;
            if (itms.Count() > 0)
            {
                ResultDA = itms.ElementAt(0);
                if (ResultDA != null)
                {
                    return itms.ElementAt(0);
                }
            }           

            foreach (DO cDO in ParentDO.InnerDO)
            {
                FindInnerDA(cDO, ItemIndex, ref ResultDA);
            }
            return null;
        }
        /// <summary>
        /// To Set the Trends Configuration  to DataAttributes        
        /// </summary>
        public void SetHasTrendConfiguration(bool HasTrendConfig,DA _da)
        {
            // Top-level DAs are matched by equal ApplicationID, ControlBlockRef and DatasetRef,
            // visited in IndexInDataset order, and only the first match is updated. Within DOs the
            // direct DAs are matched by reference (==) instead, again first match per DO, while
            // inner DOs go back to the three-field match.
            foreach (DA cDA in DAs.OrderBy(dta => dta.IndexInDataset))
            {
                if (_da.ApplicationID == cDA.ApplicationID)
                {
                    if (_da.ControlBlockRef == cDA.ControlBlockRef)
                    {
                        if (_da.DatasetRef == cDA.DatasetRef)
                        {
                            cDA.HasTrendConfigured = HasTrendConfig;
                            // The break ends only this top-level loop; the DO walk below still
                            // runs, so DAs at both levels can be updated in one call.
                            break;
                        }
                    }
                }
            }
            foreach (DO cDO in DOs)
            {
                foreach (DA cDA in cDO.DAs)
                {
                    if (cDA == _da)
                    {
                        cDA.HasTrendConfigured = HasTrendConfig;
                        break;
                    }
                }
                if (cDO.InnerDO.Count > 0)
                {
                    // With a bool and a DA as arguments this resolves to the trend overload, not
                    // the live-data overload of the same name.
                    SetLiveDataToInnerItems(cDO, HasTrendConfig, _da);
                }
            }           
        }
        /// <summary>
        /// To Set the Trend configuration to Inner DataItems
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, bool HasTrendConfig,DA _da)
        {
            // Updates at most one DA per DO level, the first whose three reference fields equal
            // those of _da, then still recurses into every inner DO.
            foreach (DA cDA in ParentDO.DAs)
            {
                if (_da.ApplicationID == cDA.ApplicationID)
                {
                    if (_da.ControlBlockRef == cDA.ControlBlockRef)
                    {
                        if (_da.DatasetRef == cDA.DatasetRef)
                        {
                            cDA.HasTrendConfigured = HasTrendConfig;
                            break;
                        }
                    }
                }
            }
            if (ParentDO.InnerDO.Count > 0)
            {
                foreach (DO cDO in ParentDO.InnerDO)
                {
                    SetLiveDataToInnerItems(cDO, HasTrendConfig, _da);
                }
            }
        }
        /// <summary>
        /// To Set the Live Data to DataAttributes in the Dateset
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, bool ShowLiveData,LiveDataItems LiveDataColl)
        {
            // Sets ShowLiveData on every DA in this DO and all inner DOs, adding a new
            // LiveDataItem for each when true and removing each by DA when false.
            foreach (DA cDA in ParentDO.DAs)
            {
                cDA.ShowLiveData = ShowLiveData;
                if (ShowLiveData)
                {
                    LiveDataColl.Add(new LiveDataItem(cDA));
                }
                else
                {
                    LiveDataColl.RemoveByDA(cDA);
                }
            }
            if (ParentDO.InnerDO.Count > 0)
            {
                foreach (DO cDO in ParentDO.InnerDO)
                {
                    SetLiveDataToInnerItems(cDO, ShowLiveData, LiveDataColl);
                }
            }
        }   

        /// <summary>
        ///  To Set the Live Data to DataAttributes in the Dateset
        /// </summary>
        public void SetLiveDataToItems(LiveDataItems LiveDataColl)
        {
            // Unlike the overload above, this reads each DA's existing ShowLiveData flag instead
            // of setting it and brings LiveDataColl in line: a new LiveDataItem is built for every
            // flagged DA on each call, and unflagged DAs are removed by DA. Top-level DAs come
            // first, then each DO's DAs and its inner DOs.
            foreach (DA cDa in DAs)
            {
                if (cDa.ShowLiveData)
                {                    
                    LiveDataColl.Add(new LiveDataItem(cDa));
                }
                else
                {
                    LiveDataColl.RemoveByDA(cDa);
                }
            }
            foreach (DO cDO in DOs)
            {
                foreach (DA cDA in cDO.DAs)
                {
                    if (cDA.ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(cDA));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(cDA);
                    }
                }
                if (cDO.InnerDO.Count > 0)
                {
                    // The two-argument call selects the flag-reading recursion below, not the one
                    // that overwrites ShowLiveData.
                    SetLiveDataToInnerItems(cDO, LiveDataColl);
                }
            }
        }
        /// <summary>
        /// To enable the Live Data for all the Data Attributes inside the Dataset        
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, LiveDataItems LiveDataColl)
        {
            // Same add-or-remove rule as SetLiveDataToItems, applied to every DO below the
            // caller's DO.
            foreach (DA cDA in ParentDO.DAs)
            {
                if (cDA.ShowLiveData)
                {
                    LiveDataColl.Add(new LiveDataItem(cDA));
                }
                else
                {
                    LiveDataColl.RemoveByDA(cDA);
                }
            }
            if (ParentDO.InnerDO.Count > 0)
            {
                foreach (DO cDO in ParentDO.InnerDO)
                {
                    SetLiveDataToInnerItems(cDO, LiveDataColl);
                }
            }
        }  
        /// <summary>
        /// To Clear the DAs and DOs available in the Dataset
        /// </summary>
        public void ClearDataItems()
        {
            // Clears the existing list objects in place, so a copy made by Clone, which shares
            // them, loses its DAs and DOs too. LNodes and Leaves are kept.
            DAs.Clear();
            DOs.Clear();
        }
        /// <summary>
        /// To Remove a DA wiht DAName    
        /// </summary>
        public void RemoveDA(string DAName)
        {
            // Removes only the first top-level DA with that Name; returning right after Remove
            // matters, since continuing the foreach over the changed list would throw
            // InvalidOperationException.
            foreach (DA cDA in _DAs)
            {
                if (cDA.Name == DAName)
                {
                    _DAs.Remove(cDA);
                    return;
                }
            }
        }

	    #endregion
        #region Dataset Oject Methods

        /// <summary>
        ///  Data Objects within the Dataset
        /// </summary>
        public List<DO> DOs
        {
            get { return _DOs; }
            set { _DOs = value; }
        }
        /// <summary>
        /// To Add a DO to the Dataset
        /// </summary>
        /// <param name="item"></param>
        public void AddDO(DO item)
        {
            // Identity check via Contains; the name overload instead rejects any DO with an equal
            // Name.
            if (!_DOs.Contains(item))
            {                
                _DOs.Add(item);
            }
        }
        /// <summary>
        /// Returns the DO at a Given Index
        /// </summary>        
        public DO GetDO(int Index)
        {
            // An index at or past the end gives null, but a negative index passes this test and
            // the List indexer then throws ArgumentOutOfRangeException.
            if (_DOs.Count > Index)
            {
                return _DOs[Index];
            }
            else
            {
                return null;
            }
        }
        public int IndexofDO(DO _do)
        {
            // Linear scan comparing with ==; returns the first position, or -1 when the DO is
            // absent.
            for (int i = 0; i < DOs.Count; i++)
            {
                if (DOs[i]==_do)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// To Add a DO with the Name
        /// </summary>        
        public void AddDO(string DOName)
        {
            foreach (DO cDo in _DOs)
            {
                if (cDo.Name == DOName)
                {
                    return;
                }
            }
            // The new DO is created from the name alone, unlike the DA name overloads, which also
            // pass this dataset.
            _DOs.Add(new DO(DOName));
        }
        /// <summary>
        /// To Remove a DO with name DOName
        /// </summary>        
        public void RemoveDO(string DOName)
        {
            foreach (DO cDo in _DOs)
            {
                if (cDo.Name == DOName)
                {
                    // Same first-match-and-return pattern as RemoveDA, which keeps the foreach
                    // from running over a modified list.
                    _DOs.Remove(cDo);
                    return;
                }
            }
        }
        #endregion
        #region LNode Methods

        public void AddLNode(LNode item)
        {
           
            // Rejects the same instance and also any other LNode with an equal Name, so names stay
            // unique among LNodes added through the Add overloads.
            if (!_LNodes.Contains(item))
            {
                foreach (LNode cLnode in _LNodes)
                {
                    if (cLnode.Name == item.Name)
                    {
                        return;
                    }
                }
                _LNodes.Add(item);
            }
        }

        /// <summary>
        /// Logical Nodes() in the Dataset
        /// </summary>
        public List<LNode> LNodes
        {
            get { return _LNodes; }
            set { _LNodes = value; }
        }

        /// <summary>
        /// Returns the Lnode at a Given Index
        /// </summary>        
        public LNode this[int Index]
        {
            get 
            {
                // Reading past the end yields null and writing past the end is silently ignored,
                // so the indexer never grows the list; a negative index throws from List.
                if (_LNodes.Count > Index)
                {
                    return _LNodes[Index];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (_LNodes.Count > Index)
                {
                    _LNodes[Index] = value;
                }
            }
        }
        /// <summary>
        /// To Add a LNode from the LNodeName
        /// </summary>        
        public void AddLNode(string LNodeName)
        {
            foreach (LNode cLnode in _LNodes)
            {
                if (cLnode.Name == LNodeName)
                {
                    return;
                }
            }
            // Adds a new LNode only when no existing one has this Name, the same rule the
            // instance-based overload applies.
            _LNodes.Add(new LNode(LNodeName));
        }
        /// <summary>
        /// To remove a LNode with the LnodeName
        /// </summary>        
        public void RemoveLNode(string LNodeName)
        {
            foreach (LNode cLnode in _LNodes)
            {
                if (cLnode.Name == LNodeName)
                {
                    _LNodes.Remove(cLnode);
                    return;
                }
            }
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {

            // Scalar settings are copied, but LNodes, DOs and DAs are assigned by reference, so
            // the copy and the source share those lists. AccessPoint, SourceMACAddress,
            // TimeAllowedtoLeave, IEDIdentifier, IEDIdentifierChanged, IEDNameSplit, GNSelect,
            // GPSelect, IsDiscovered, ShowGooseSim and ReportLeaves are not carried over and keep
            // their defaults.
            DataSet DSet = new DataSet(this.DataSetName, this.NoOfDv, this.DataSetIndex);
            DSet.DataSetName = this.DataSetName;
            DSet.NoOfDv = this.NoOfDv;
            DSet.DataSetIndex = this.DataSetIndex;
            DSet.ControlBlockRef = this.ControlBlockRef;
            DSet.ApplicationID = this.ApplicationID;
            DSet.DestMACAddress = this.DestMACAddress;
            DSet.VLANID = this.VLANID;
            DSet.VLANPriority = this.VLANPriority;
            DSet.IEDName = this.IEDName;
            DSet.LDName = this.LDName;
            DSet.HasControlBlock = this.HasControlBlock;
            DSet.GooseAPPID = this.GooseAPPID;
            DSet.ConfigRev = this.ConfigRev;
            DSet.MinTime = this.MinTime;
            DSet.MaxTime = this.MaxTime;
            DSet.Multipler = this.Multipler;
            // Works because the new object starts at New; a source in NewDataset passes that state
            // on, and the copy then rejects further status changes as well.
            DSet.CompareStatus = this.CompareStatus;
            DSet.DataItemCount = this.DataItemCount;
            DSet.DataSetIndex = this.DataSetIndex;
            DSet.DatasetSource = this.DatasetSource;
            DSet.EnableGooseSim = this.EnableGooseSim;
            DSet.EnableSmvSim = this.EnableSmvSim;
            DSet.HasControlBlock = this.HasControlBlock;
            DSet.IsDisplayed = this.IsDisplayed;
            DSet.ISGoose = this.ISGoose;
            DSet.LNodes = this.LNodes;
            DSet.MsgArraivalTime = this.MsgArraivalTime;
            DSet.MsgTimeStamp = this.MsgTimeStamp;
            DSet.NeedCommissioning = this.NeedCommissioning;
            DSet.PhaseID = this.PhaseID;
            DSet.SeqNo = this.SeqNo;
            DSet.ShowLiveData = this.ShowLiveData;
            DSet.StateChangeNo = this.StateChangeNo;
            DSet.TestMode = this.TestMode;
            DSet.DataSetRef = this.DataSetRef;
      
            // User-defined leaves are dropped; the others are each passed through LEAF.Clone. When
            // no leaf qualifies, the copy keeps the empty list its constructor made.
            var lLeaf = this.Leaves.Where(x=>x._isUserDefined == false);
            if (lLeaf != null && lLeaf.Count() > 0)
            {
                DSet.Leaves = (from LEAF rLeaf in lLeaf
                 select (LEAF)rLeaf.Clone()).ToList();
            }

            // DOs and DAs are null only if a caller assigned null; otherwise the copy receives the
            // very same list objects.
            if (this.DOs != null)
            {
                DSet.DOs = DOs;                
            }
            if (this.DAs != null)
            {
                DSet.DAs = DAs;                          
            }           
            return DSet;
        }
        
        /// <summary>
        /// Copies the same scalar set as Clone, with the same omissions, but Leaves stay empty and
        /// the DO and DA lists are new lists built from each item's CloneForLogging; LNodes is
        /// still shared with the source.
        /// </summary>
        public DataSet CloneForLogging()
        {                     
            DataSet DSet = new DataSet(this.DataSetName, this.NoOfDv, this.DataSetIndex);
            DSet.DataSetName = this.DataSetName;
            DSet.NoOfDv = this.NoOfDv;
            DSet.DataSetIndex = this.DataSetIndex;
            DSet.ControlBlockRef = this.ControlBlockRef;
            DSet.ApplicationID = this.ApplicationID;
            DSet.DestMACAddress = this.DestMACAddress;
            DSet.VLANID = this.VLANID;
            DSet.VLANPriority = this.VLANPriority;
            DSet.IEDName = this.IEDName;
            DSet.LDName = this.LDName;
            DSet.HasControlBlock = this.HasControlBlock;
            DSet.GooseAPPID = this.GooseAPPID;
            DSet.ConfigRev = this.ConfigRev;
            DSet.MinTime = this.MinTime;
            DSet.MaxTime = this.MaxTime;
            DSet.Multipler = this.Multipler;
            DSet.CompareStatus = this.CompareStatus;
            DSet.DataItemCount = this.DataItemCount;
            DSet.DataSetIndex = this.DataSetIndex;
            DSet.DatasetSource = this.DatasetSource;
            DSet.EnableGooseSim = this.EnableGooseSim;
            DSet.EnableSmvSim = this.EnableSmvSim;
            DSet.HasControlBlock = this.HasControlBlock;
            DSet.IsDisplayed = this.IsDisplayed;
            DSet.ISGoose = this.ISGoose;
            DSet.LNodes = this.LNodes;
            DSet.MsgArraivalTime = this.MsgArraivalTime;
            DSet.MsgTimeStamp = this.MsgTimeStamp;
            DSet.NeedCommissioning = this.NeedCommissioning;
            DSet.PhaseID = this.PhaseID;
            DSet.SeqNo = this.SeqNo;
            DSet.ShowLiveData = this.ShowLiveData;
            DSet.StateChangeNo = this.StateChangeNo;
            DSet.TestMode = this.TestMode;
            DSet.DataSetRef = this.DataSetRef;
            
            // There is no null check here, unlike in Clone: a null DOs or DAs makes the query
            // throw ArgumentNullException.
            DSet.DOs = (from DO rDos in this.DOs
                                   select rDos.CloneForLogging()).ToList();

            // Each DA's CloneForLogging result fills a fresh list, so later Add or Remove calls on
            // the copy do not change the source's list.
            DSet.DAs = (from DA rDas in this.DAs
                                    select rDas.CloneForLogging()).ToList();
            return DSet;
        }
        #endregion

        /// <summary>
        /// For each user-defined leaf, builds the key GGIO1$ST$ plus the third '$'-separated
        /// segment of its LeafName, then removes from the logical device every leaf whose LeafName
        /// contains that key. Only the logical device's list changes; this dataset's Leaves stay as
        /// they are.
        /// </summary>
        public void DeleteNativeLeaves(LogicalDevice ldvce)
        {
            var lUserDefinedLeaves = Leaves.Where(x => x._isUserDefined);
            // The let clause assigns the key to each leaf's _itemName as a side effect. Example:
            // LeafName A$B$C$D gives GGIO1$ST$C. A LeafName with fewer than three segments makes
            // Split(...)[2] throw IndexOutOfRangeException.
            var lData = (from LEAF x in lUserDefinedLeaves.ToList()
             let lm = x._itemName = "GGIO1$ST$" + x.LeafName.Split('$')[2] select x).Select(z=>z._itemName).ToArray();
             List<LEAF> lL = new List<LEAF>();
            foreach (var l in lData)
            {
                // Matching is by substring, so the key GGIO1$ST$C also matches a leaf named
                // GGIO1$ST$C1. ToList takes a snapshot first, so removing from ldvce.Leaves does
                // not disturb the inner loop.
                lL = ldvce.Leaves.Where(x => x.LeafName.Contains(l)).ToList();
                foreach (LEAF x in lL)
                {
                    ldvce.Leaves.Remove(x);
                }
            }
        }
    }
    #endregion
}
