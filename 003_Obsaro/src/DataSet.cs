/*
 * Holds one dataset's settings and the tree of items it carries. The settings are names,
 * references, application IDs, MAC/VLAN and IP addressing, timing strings and display or
 * simulation flags. The items are top-level DAs, DOs whose inner DOs nest to any depth, LNodes and
 * LEAF entries. The methods walk that tree to flatten it, to find a DA by IndexInDataset, and to
 * push each DA's ShowLiveData state into a LiveDataItems collection and the UIDisplayConfiguration
 * list of a GlobalVariables object. Clone copies the settings but shares the item lists, while
 * CloneForLogging copies DOs and DAs. Every list has a public setter, so callers can swap a list
 * out from under any instance that shares it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// Serializable with ICloneable. Fields marked OptionalField can be absent from a serialized
    /// stream without failing deserialization.
    /// </summary>
    [Serializable]
    public class DataSet : ICloneable
    {
        /// <summary>
        /// Records where the dataset came from. No constructor sets it, so it stays at the Scl
        /// default unless a caller assigns DatasetSource.
        /// </summary>
        public enum DataSetSrc
        {
            Goose,
            Scl,
            userDefined
        }
        private DataSetSrc _datasetSource = DataSetSrc.Scl;

        private string sIEDName = string.Empty;

        private string sLDName = string.Empty;

        private string sDataSetName = string.Empty;

        private string sDataSetRef = string.Empty;

        private string sStateChangeNumer = string.Empty;

        private int iSeqNo;

        private int iTimeAllowedToLeave;

        private string sIEDIdentifier = string.Empty;

        private bool sIEDIdentifierChanged;

        private bool sIEDNameSplit;

        private int iNoOfDv;

        private bool bTestMode;

        /// <summary>
        /// If a stream lacks this field it deserializes as false. SimulateBit exposes it.
        /// </summary>
        [OptionalField]
        private bool _SimBit;

        private bool bShowLiveData;

        private DateTime _MsgArraivalTime;

        private string _MsgTimeStamp;

        private int iDataSetIndex;

        private int iDataItemCount;

        /// <summary>
        /// The three timing values are kept as text with these defaults. Constructors that take
        /// MinTime, MaxTime and Multipler overwrite them with whatever is passed, null included,
        /// and nothing here parses them.
        /// </summary>
        private string sMinTime = "1";

        private string sMaxTime = "1200";

        private string sMultipler = "2";

        private string sControlBlockRef = string.Empty;

        private string sApplicationID = string.Empty;

        private string sAccessPoint = string.Empty;

        private string sGooseAPPID = string.Empty;

        private string sVLANID = string.Empty;

        private string sVLANPriority = string.Empty;

        /// <summary>
        /// With a formatter that skips constructors, as BinaryFormatter does, a stream without this
        /// field leaves it null rather than string.Empty.
        /// </summary>
        [OptionalField]
        private string srcIPAddress = string.Empty;

        [OptionalField]
        private string multicastAddress = string.Empty;

        /// <summary>
        /// Backs isGoose and is separate from bISGoose, which backs ISGoose; the two flags are
        /// never synchronised. With a formatter that skips constructors, a stream missing this
        /// field leaves it false, not true.
        /// </summary>
        [OptionalField]
        private bool _isGOOSE = true;

        /// <summary>
        /// Exposed as DestMACAddress. Constructors take the MACAddress argument here.
        /// </summary>
        private string sMACAddress = string.Empty;

        private string sSrcMACAddress = string.Empty;

        private List<DA> _DAs = new List<DA>();

        private List<LNode> _LNodes = new List<LNode>();

        private List<DO> _DOs = new List<DO>();

        /// <summary>
        /// Has no initializer, but each constructor assigns a new empty list, so Leaves is non-null
        /// on constructed instances.
        /// </summary>
        private List<LEAF> _Leaves;

        private string sConfigRev = "";

        private bool bIsDisplayed = false;

        private bool bNeedCommissioning = false;

        private bool bHasControlBlock = false;

        private bool bGNSelect = false;

        private bool bGPSelect = false;

        private bool bEnableGooseSim = false;

        private bool bEnableSmvSim = false;

        private bool bISGoose = true;

        private string sPhaseID = "";

        private bool bIsDiscovered;

        private List<DA> BasicDAItems = new List<DA>();

        /// <summary>
        /// Nothing in this class assigns it, so ReportLeaves stays null until a caller sets it.
        /// </summary>
        private List<LEAF> _reportLeaves;

        /// <summary>
        /// Starts as New. The CompareStatus setter locks the value once it reaches NewDataset.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;

        private bool bShowGooseSim = true;

        #region Constructors

        /// <summary>
        /// Minimal constructor. Every field not set here keeps its initializer, which is why Clone
        /// and CloneForLogging use it and then copy the rest by hand.
        /// </summary>
        public DataSet(string DataSetName, int NoOfDv, int DataSetIndex)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            _Leaves = new List<LEAF>();
        }

        /// <summary>
        /// Adds the control block reference and application ID. DataSetRef stays empty.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            _Leaves = new List<LEAF>();
        }

        /// <summary>
        /// DataSetRef is taken from DataSetName, not from a separate argument. APPID goes straight
        /// into the GooseAPPID field. This is the only constructor that sets AccessPoint, and
        /// HasControlBlock stays false.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex,
            string VLANID, string VLANPriority, string MACAddress, string APPID, string IEDName, string LDName,
            string ConfigRev, string MaxTime, string MinTime, string Multipler, string AccessPoint)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            DestMACAddress = MACAddress;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.IEDName = IEDName;
            this.AccessPoint = AccessPoint;
            this.LDName = LDName;
            sGooseAPPID = APPID;
            this.ConfigRev = ConfigRev;
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            _Leaves = new List<LEAF>();
            DataSetRef = DataSetName;
        }

        /// <summary>
        /// The parameter _isGOOSE hides the field of the same name. The line isGoose = _isGOOSE
        /// therefore passes the argument through the property into the field. Unlike the previous
        /// constructor, DataSetRef comes from its own DatasetRef argument and AccessPoint is left
        /// empty.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex,
            string VLANID, string VLANPriority, string MACAddress, string APPID, string IEDName, string LDName,
            string DatasetRef, bool HasControlbolck, string ConfigRev, string MaxTime, string MinTime, string Multipler,
            string SourceMACAddress, int TimeAllowedToLve, bool _isGOOSE, string multiCastIP, string srcIPAddress)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            DestMACAddress = MACAddress;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.IEDName = IEDName;
            this.LDName = LDName;
            HasControlBlock = HasControlbolck;
            sGooseAPPID = APPID;
            this.ConfigRev = ConfigRev;
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            sSrcMACAddress = SourceMACAddress;
            TimeAllowedtoLeave = TimeAllowedToLve;
            _Leaves = new List<LEAF>();
            DataSetRef = DatasetRef;
            isGoose = _isGOOSE;
            MulticastAddress = multiCastIP;
            SrcIPAddress = srcIPAddress;
        }

        /// <summary>
        /// Same as the overload above minus the multicast and source IP arguments, which stay
        /// string.Empty.
        /// </summary>
        public DataSet(string DataSetName, string ControlBlockRef, string ApplicationID, int NoOfDv, int DataSetIndex,
            string VLANID, string VLANPriority, string MACAddress, string APPID, string IEDName, string LDName,
            string DatasetRef, bool HasControlbolck, string ConfigRev, string MaxTime, string MinTime, string Multipler,
            string SourceMACAddress, int TimeAllowedToLve, bool _isGOOSE)
        {
            this.DataSetName = DataSetName;
            this.NoOfDv = NoOfDv;
            this.DataSetIndex = DataSetIndex;
            this.ControlBlockRef = ControlBlockRef;
            this.ApplicationID = ApplicationID;
            DestMACAddress = MACAddress;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.IEDName = IEDName;
            this.LDName = LDName;
            HasControlBlock = HasControlbolck;
            sGooseAPPID = APPID;
            this.ConfigRev = ConfigRev;
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            sSrcMACAddress = SourceMACAddress;
            TimeAllowedtoLeave = TimeAllowedToLve;
            _Leaves = new List<LEAF>();
            DataSetRef = DatasetRef;
            isGoose = _isGOOSE;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Once the value is NewDataset, later assignments are ignored. For example, setting
        /// NewDataset and then New leaves NewDataset. A fresh instance starts at New, so its first
        /// assignment always takes effect.
        /// </summary>
        public IEDs.CompareStatuses CompareStatus
        {
            get { return _CompareStatus; }
            set { if (_CompareStatus != IEDs.CompareStatuses.NewDataset) { _CompareStatus = value; } }
        }

        /// <summary>
        /// Null by default; see the field.
        /// </summary>
        public List<LEAF> ReportLeaves
        {
            get { return _reportLeaves; }
            set { _reportLeaves = value; }
        }

        /// <summary>
        /// Replacing the list changes only this instance. Clone gives its copy a new list when it
        /// clones leaves.
        /// </summary>
        public List<LEAF> Leaves
        {
            get { return _Leaves; }
            set { _Leaves = value; }
        }

        public bool IsDisplayed
        {
            get { return bIsDisplayed; }
            set { bIsDisplayed = value; }
        }

        /// <summary>
        /// Backed by bISGoose, independent of isGoose. Both Clone and CloneForLogging copy this
        /// one.
        /// </summary>
        public bool ISGoose
        {
            get { return bISGoose; }
            set { bISGoose = value; }
        }

        public bool HasControlBlock
        {
            get { return bHasControlBlock; }
            set { bHasControlBlock = value; }
        }

        /// <summary>
        /// Separate from ApplicationID. The long constructors fill it from their APPID argument.
        /// </summary>
        public string GooseAPPID
        {
            get { return sGooseAPPID; }
            set { sGooseAPPID = value; }
        }

        public string DestMACAddress
        {
            get { return sMACAddress; }
            set { sMACAddress = value; }
        }

        public string SourceMACAddress
        {
            get { return sSrcMACAddress; }
            set { sSrcMACAddress = value; }
        }

        public string PhaseID
        {
            get { return sPhaseID; }
            set { sPhaseID = value; }
        }

        public DataSetSrc DatasetSource
        {
            get { return _datasetSource; }
            set { _datasetSource = value; }
        }

        public string Multipler
        {
            get { return sMultipler; }
            set { sMultipler = value; }
        }

        public string MaxTime
        {
            get { return sMaxTime; }
            set { sMaxTime = value; }
        }

        public string MinTime
        {
            get { return sMinTime; }
            set { sMinTime = value; }
        }

        /// <summary>
        /// The add, insert and remove methods never change this count. It is only what callers
        /// assign, and it need not equal DAs.Count.
        /// </summary>
        public int DataItemCount
        {
            get { return iDataItemCount; }
            set { iDataItemCount = value; }
        }

        public bool NeedCommissioning
        {
            get { return bNeedCommissioning; }
            set { bNeedCommissioning = value; }
        }

        public string ConfigRev
        {
            get { return sConfigRev; }
            set { sConfigRev = value; }
        }

        public bool IEDNameSplit
        {
            get { return sIEDNameSplit; }
            set { sIEDNameSplit = value; }
        }

        public string DataSetName
        {
            get { return sDataSetName; }
            set { sDataSetName = value; }
        }

        public string DataSetRef
        {
            get { return sDataSetRef; }
            set { sDataSetRef = value; }
        }

        /// <summary>
        /// Kept as a string while SeqNo is an int. Both are plain storage here.
        /// </summary>
        public string StateChangeNo
        {
            get { return sStateChangeNumer; }
            set { sStateChangeNumer = value; }
        }

        public int SeqNo
        {
            get { return iSeqNo; }
            set { iSeqNo = value; }
        }

        /// <summary>
        /// Backed by _isGOOSE, not bISGoose. CloneForLogging does not copy it, so a logging copy
        /// reads true from the field initializer.
        /// </summary>
        public bool isGoose
        {
            get { return _isGOOSE; }
            set { _isGOOSE = value; }
        }

        public string SrcIPAddress
        {
            get { return srcIPAddress; }
            set { srcIPAddress = value; }
        }

        public string MulticastAddress
        {
            get { return multicastAddress; }
            set { multicastAddress = value; }
        }

        public int TimeAllowedtoLeave
        {
            get { return iTimeAllowedToLeave; }
            set { iTimeAllowedToLeave = value; }
        }
        public bool TestMode
        {
            get { return bTestMode; }
            set { bTestMode = value; }
        }
        /// <summary>
        /// Backs the OptionalField _SimBit, so old serialized data reads false.
        /// </summary>
        public bool SimulateBit
        {
            get { return _SimBit; }
            set { _SimBit = value; }
        }
        public bool GNSelect
        {
            get { return bGNSelect; }
            set { bGNSelect = value; }
        }

        public bool GPSelect
        {
            get { return bGPSelect; }
            set { bGPSelect = value; }
        }

        public string IEDName
        {
            get { return sIEDName; }
            set { sIEDName = value; }
        }

        public string IEDIdentifier
        {
            get { return sIEDIdentifier; }
            set { sIEDIdentifier = value; }
        }

        public string LDName
        {
            get { return sLDName; }
            set { sLDName = value; }
        }

        public bool IEDIdentifierChanged
        {
            get { return sIEDIdentifierChanged; }
            set { sIEDIdentifierChanged = value; }
        }


        public string AccessPoint
        {
            get { return sAccessPoint; }
            set { sAccessPoint = value; }
        }

        public string ApplicationID
        {
            get { return sApplicationID; }
            set { sApplicationID = value; }
        }

        public string ControlBlockRef
        {
            get { return sControlBlockRef; }
            set { sControlBlockRef = value; }
        }

        /// <summary>
        /// Set by every constructor. It is not derived from the number of DAs or DOs held.
        /// </summary>
        public int NoOfDv
        {
            get { return iNoOfDv; }
            set { iNoOfDv = value; }
        }

        public int DataSetIndex
        {
            get { return iDataSetIndex; }
            set { iDataSetIndex = value; }
 
        }
        public string VLANID
        {
            get { return sVLANID; }
            set { sVLANID = value; }
        }
        public string VLANPriority
        {
            get { return sVLANPriority; }
            set { sVLANPriority = value; }
        }
        /// <summary>
        /// Dataset-level flag. Only the SetLiveDataToItems overload that takes a bool writes it.
        /// The other overloads read each DA's own ShowLiveData instead.
        /// </summary>
        public bool ShowLiveData
        {
            get { return bShowLiveData; }
            set { bShowLiveData = value; }
        }

        public DateTime MsgArraivalTime
        {
            get { return _MsgArraivalTime; }
            set { _MsgArraivalTime = value; }
        }

        /// <summary>
        /// No initializer, so it is null until assigned.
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

        #region DA/DO/LNode Methods

        /// <summary>
        /// Flattens the tree depth-first. Top-level DAs come first, then each DO's own DAs followed
        /// by its inner DOs' DAs. For example, DAs [a], DO1 {[b], inner {[c]}}, DO2 {[d]} gives a,
        /// b, c, d. The array is new but holds the same DA objects.
        /// </summary>
        public DA[] GetAllDaItems()
        {
            List<DA> allDaList = new List<DA>(10);
            allDaList.AddRange(DAs.ToArray());
            foreach (var doItem in _DOs)
            {
                allDaList.AddRange(doItem.DAs.ToArray());
                // Only a shortcut, since the helper's loop does nothing on an empty InnerDO.
                // InnerDO must not be null.
                if (doItem.InnerDO.Count > 0)
                {
                    GetAllDAsInDO(allDaList, doItem);
                }
            }

            return allDaList.ToArray();
        }

        /// <summary>
        /// Appends into the caller's list rather than returning one, so the result keeps the
        /// pre-order of the walk: each inner DO's DAs come before those of its own inner DOs.
        /// </summary>
        private void GetAllDAsInDO(List<DA> daColl, DO doItm)
        {
            ///// If DO has inner DO collection
            foreach (DO subdoItem in doItm.InnerDO)
            {
                daColl.AddRange(subdoItem.DAs.ToArray());
                if (subdoItem.InnerDO.Count > 0)
                {
                    GetAllDAsInDO(daColl, subdoItem);
                }
            }
        }

        #region DA

        /// <summary>
        /// Clone hands this same list to its copy, so adding to or clearing either affects both.
        /// </summary>
        public List<DA> DAs
        {
            get { return _DAs; }
            set { _DAs = value; }
        }

        /// <summary>
        /// Uses List.Contains, which compares through DA's Equals. An item that already matches is
        /// ignored without notice.
        /// </summary>
        public void AddDA(DA item)
        {
            if (!_DAs.Contains(item))
            {
                _DAs.Add(item);
            }
        }
        /// <summary>
        /// When Index falls inside the list, every DA with IndexInDataset &gt;= Index gets both
        /// IndexInDataset and DADOIndex raised by one. The new item then takes Index for both and
        /// goes in at list position Index. For example, indexes 0, 1, 2 with Index 1 become 0, 2, 3
        /// plus the new 1. When Index &gt;= Count, only DADOIndex is set and the item is appended.
        /// </summary>
        public void InsertDA(int Index, DA item)
        {
            if (!_DAs.Contains(item))
            {
                if (_DAs.Count > Index)
                {
                    // The query is lazy, so Count() and ElementAt re-run it on every pass. That
                    // still works: raising an index keeps each matched DA at or above Index, so
                    // the sequence does not change during the loop.
                    IEnumerable<DA> daCollection = _DAs.Cast<DA>().Where<DA>(da => da.IndexInDataset >= Index);

                    if (daCollection != null && daCollection.Count() > 0)
                    {
                        for (int loopCount = 0; loopCount < daCollection.Count(); loopCount++)
                        {
                            daCollection.ElementAt<DA>(loopCount).IndexInDataset += 1;
                            daCollection.ElementAt<DA>(loopCount).DADOIndex += 1;
                        }
                    }

                    item.DADOIndex = Index;
                    item.IndexInDataset = Index;
                    _DAs.Insert(Index, item);
                }
                else
                {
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
        /// Skips the add when a top-level DA already has this Name. DAs inside DOs are not checked.
        /// The new DA receives this dataset through its constructor.
        /// </summary>
        public void AddDA(string DAName)
        {
            foreach (DA item in _DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            this._DAs.Add(new DA(DAName, this));
        }

        /// <summary>
        /// Same name-only duplicate check as the overload above, with the data type passed on.
        /// </summary>
        public void AddDA(string DAName, DA.DataTypes Type)
        {
            foreach (DA item in _DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            this._DAs.Add(new DA(DAName, Type, this));
        }

        /// <summary>
        /// Same name-only duplicate check, with the SCL text passed on.
        /// </summary>
        public void AddDA(string DAName, DA.DataTypes Type, string SCLDetails)
        {
            foreach (DA item in _DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            this._DAs.Add(new DA(DAName, Type, SCLDetails, this));
        }

        /// <summary>
        /// Sets IndexInDataset after construction. Unlike InsertDA, it does not renumber other DAs
        /// and leaves DADOIndex alone.
        /// </summary>
        public void AddDA(string DAName, DA.DataTypes Type, string SCLDetails, int ItemIndex)
        {
            foreach (DA item in _DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            DA newDA = new DA(DAName, Type, SCLDetails, this);
            newDA.IndexInDataset = ItemIndex;
            this._DAs.Add(newDA);
        }

        /// <summary>
        /// Returns the first DA whose IndexInDataset equals ItemIndex. It searches top-level DAs
        /// first, then each DO in order, checking the DO's direct DAs before its inner DO tree. It
        /// returns null when nothing matches.
        /// </summary>
        public DA FindDA(int ItemIndex)
        {
            IEnumerable<DA> lstDa = DAs.Cast<DA>().Where<DA>(da => da.IndexInDataset == ItemIndex);
            DA ResultDA = null;

            if (lstDa.Count() > 0)
            {
                return lstDa.ElementAt<DA>(0);
            }
            else
            {
                foreach (DO Dos in DOs)
                {
                    lstDa = Dos.DAs.Cast<DA>().Where<DA>(da => da.IndexInDataset == ItemIndex);

                    if (lstDa.Count() > 0)
                    {
                        return lstDa.ElementAt<DA>(0);
                    }
                    else
                    {
                        if (Dos.InnerDO.Count > 0)
                        {
                            // The helper's return value is ignored. The match arrives through the
                            // ref ResultDA, which stays null if none is found.
                            FindInnerDA(Dos, ItemIndex, ref ResultDA);
                            if (ResultDA != null)
                                return ResultDA;
                        }
                    }

                }
            }

            return null;
        }
        /// <summary>
        /// Returns a non-null DA only when ParentDO's own DAs match. Deeper matches are reported
        /// through ResultDA. The loop keeps going after a match, so if several inner DOs hold the
        /// index, ResultDA ends as the one visited last.
        /// </summary>
        private DA FindInnerDA(DO ParentDO, int ItemIndex, ref DA ResultDA)
        {
            IEnumerable<DA> lstDa = ParentDO.DAs.Cast<DA>().Where<DA>(da => da.IndexInDataset == ItemIndex);

            if (lstDa.Count() > 0)
            {
                ResultDA = lstDa.ElementAt<DA>(0);
                if (ResultDA != null)
                    return lstDa.ElementAt<DA>(0); ;
            }

            foreach (DO Dos in ParentDO.InnerDO)
            {
                FindInnerDA(Dos, ItemIndex, ref ResultDA);
            }

            return null;
        }

        /// <summary>
        /// Mirrors each DA's existing ShowLiveData flag. Top-level DAs go in IndexInDataset order,
        /// and DO DAs go in list order. A true flag adds a LiveDataItem, and a false flag calls
        /// RemoveByDA.
        /// </summary>
        public void SetLiveDataToItems(LiveDataItems LiveDataColl, GlobalVariables m_GlobalVars)
        {

            if (DAs.Count > 0)
            {
                foreach (DA item in DAs.OrderBy(dta => dta.IndexInDataset))
                {
                    setUIDisplayValue(item.ShowLiveData, item, m_GlobalVars);

                    if (item.ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }
                }
            }

            foreach (DO Do in DOs)
            {
                foreach (DA item in Do.DAs)
                {
                    setUIDisplayValue(item.ShowLiveData, item, m_GlobalVars);

                    if (item.ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }



                }
                if (Do.InnerDO.Count > 0)
                {
                    // Inner DOs go through the overload without GlobalVariables. Their DAs update
                    // LiveDataColl but are not recorded in UIDisplayConfiguration.
                    SetLiveDataToInnerItems(Do, LiveDataColl);
                }
            }
        }

        /// <summary>
        /// Forces one flag onto the dataset and onto every DA at every depth. It records each DA in
        /// the UI configuration and then adds it to or removes it from LiveDataColl.
        /// </summary>
        public void SetLiveDataToItems(bool ShowLiveData, LiveDataItems LiveDataColl, GlobalVariables m_GlobalVars)
        {
            this.ShowLiveData = ShowLiveData;

            if (DAs.Count > 0)
            {
                foreach (DA item in DAs.OrderBy(dta => dta.IndexInDataset))
                {
                    item.ShowLiveData = ShowLiveData;
                    setUIDisplayValue(ShowLiveData, item, m_GlobalVars);

                    if (ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }
                }
            }

            foreach (DO Do in DOs)
            {
                foreach (DA item in Do.DAs)
                {
                    item.ShowLiveData = ShowLiveData;
                    setUIDisplayValue(ShowLiveData, item, m_GlobalVars);

                    if (ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }

                }
                if (Do.InnerDO.Count > 0)
                {
                    SetLiveDataToInnerItems(Do, ShowLiveData, LiveDataColl, m_GlobalVars);
                }
            }
        }
        /// <summary>
        /// Looks for a configuration entry with the same ControlBlockRef, DatasetRef, ApplicationID
        /// and DADOIndex, and updates the first one found. If none matches and the flag is true,
        /// the DA is added. If none matches and the flag is false, nothing is recorded.
        /// </summary>
        public void setUIDisplayValue(bool _ShowLiveData, DA _DA, GlobalVariables m_GlobalVars)
        {
            bool boolAvailable = false;
            foreach (var singleItem in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == singleItem.ControlBlockRef && _DA.DatasetRef == singleItem.DatasetRef
                    && _DA.ApplicationID == singleItem.ApplicationID && _DA.DADOIndex == singleItem.DADOIndex)
                {
                    boolAvailable = true;
                    singleItem.ShowLiveData = _ShowLiveData;
                    break;
                }
            }

            if (!boolAvailable)
            {
                if (_ShowLiveData)
                {
                    // DA is a reference type, since it is assigned null elsewhere. _TempDA is
                    // therefore the caller's DA itself: the list stores that object, and setting
                    // the flag here also changes it.
                    DA _TempDA = _DA;
                    _TempDA.ShowLiveData = _ShowLiveData;
                    m_GlobalVars.UIDisplayConfiguration.Add(_TempDA);
                }
            }
        }

        /// <summary>
        /// Top-level attributes match on ApplicationID, ControlBlockRef, DatasetRef and DADOIndex, and only
        /// the first match in IndexInDataset order is marked. Direct DO attributes match only on
        /// ==. Inner DOs go back to the three-key match.
        /// </summary>
        public void SetHasTrendConfiguration(bool HasTrendConfig, DA _da)
        {

            foreach (DA item in DAs.OrderBy(dta => dta.IndexInDataset))
            {
                if (_da.ApplicationID == item.ApplicationID &&
                    _da.ControlBlockRef == item.ControlBlockRef &&
                    _da.DatasetRef == item.DatasetRef &&
                    _da.DADOIndex == item.DADOIndex)
                {
                    item.HasTrendConfigured = HasTrendConfig;
                    break;
                }
            }

            foreach (DO Do in DOs)
            {
                foreach (DA item in Do.DAs)
                {
                    if (item == _da)
                    {
                        item.HasTrendConfigured = HasTrendConfig;
                        break;
                    }
                }
                if (Do.InnerDO.Count > 0)
                {
                    // Calls the trend overload (DO, bool, DA), not a live-data one, despite the
                    // method name.
                    SetLiveDataToInnerItems(Do, HasTrendConfig, _da);
                }
            }
        }

        /// <summary>
        /// Within each DO it marks only the first DA matching the three keys. DADOIndex is ignored
        /// here, so any DA of the same control block, dataset and application qualifies. Recursion
        /// still visits every inner DO, so one DA per nested DO can be marked.
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, bool HasTrendConfig, DA _da)
        {
            foreach (DA item in ParentDO.DAs)
            {
                if (_da.ApplicationID == item.ApplicationID &&
                    _da.ControlBlockRef == item.ControlBlockRef &&
                    _da.DatasetRef == item.DatasetRef)
                {
                    item.HasTrendConfigured = HasTrendConfig;
                    break;
                }
            }

            if (ParentDO.InnerDO.Count > 0)
            {
                foreach (DO Do in ParentDO.InnerDO)
                {
                    SetLiveDataToInnerItems(Do, HasTrendConfig, _da);
                }
            }
        }
        /// <summary>
        /// Each recursive call has its own try. An exception in a child subtree ends only that
        /// subtree's walk, and the parent moves on to the next inner DO. DAs already processed keep
        /// their new state, and the caller gets no error.
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, bool ShowLiveData, LiveDataItems LiveDataColl, GlobalVariables m_GlobalVars)
        {
            try
            {
                foreach (DA item in ParentDO.DAs)
                {
                    item.ShowLiveData = ShowLiveData;
                    setUIDisplayValue(ShowLiveData, item, m_GlobalVars);

                    if (ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }
                }
                if (ParentDO.InnerDO.Count > 0)
                {
                    foreach (DO Do in ParentDO.InnerDO)
                    {
                        SetLiveDataToInnerItems(Do, ShowLiveData, LiveDataColl, m_GlobalVars);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Like the overload above that takes GlobalVariables but without it: no
        /// UIDisplayConfiguration update, and top-level DAs are visited in list order rather than
        /// sorted.
        /// </summary>
        public void SetLiveDataToItems(LiveDataItems LiveDataColl)
        {

            foreach (DA item in DAs)
            {
                if (item.ShowLiveData)
                {
                    LiveDataColl.Add(new LiveDataItem(item));
                }
                else
                {
                    LiveDataColl.RemoveByDA(item);
                }
            }

            foreach (DO Do in DOs)
            {
                foreach (DA item in Do.DAs)
                {
                    if (item.ShowLiveData)
                    {
                        LiveDataColl.Add(new LiveDataItem(item));
                    }
                    else
                    {
                        LiveDataColl.RemoveByDA(item);
                    }
                }
                if (Do.InnerDO.Count > 0)
                {
                    SetLiveDataToInnerItems(Do, LiveDataColl);
                }
            }


        }

        /// <summary>
        /// Recurses through every inner DO level, syncing each DA's own flag into LiveDataColl.
        /// </summary>
        private void SetLiveDataToInnerItems(DO ParentDO, LiveDataItems LiveDataColl)
        {
            foreach (DA item in ParentDO.DAs)
            {
                if (item.ShowLiveData)
                {
                    LiveDataColl.Add(new LiveDataItem(item));
                }
                else
                {
                    LiveDataColl.RemoveByDA(item);
                }
            }

            if (ParentDO.InnerDO.Count > 0)
            {
                foreach (DO Do in ParentDO.InnerDO)
                {
                    SetLiveDataToInnerItems(Do, LiveDataColl);
                }
            }
        }

        /// <summary>
        /// Empties both lists in place. Any Clone sharing these lists loses its items too. LNodes
        /// and Leaves are left untouched.
        /// </summary>
        public void ClearDataItems()
        {
            DAs.Clear();
            DOs.Clear();

        }

        /// <summary>
        /// Removes every top-level DA with this Name. DAs inside DOs are untouched, and the
        /// remaining IndexInDataset values are not renumbered.
        /// </summary>
        public void RemoveDA(string DAName)
        {
            this._DAs.RemoveAll(item => item.Name == DAName);
        }

        #endregion

        #region DO

        public List<DO> DOs
        {
            get { return _DOs; }
            set { _DOs = value; }
        }

        /// <summary>
        /// Treats a DO as a duplicate only when both Name and DA count match. A DO with a known
        /// name but a different number of DAs is still added.
        /// </summary>
        public void AddDO(DO item)
        {
            foreach (DO DoObj in _DOs)
            {
                if (DoObj.Name == item.Name && DoObj.DAs.Count == item.DAs.Count)
                {
                    return;
                }
            }

            this._DOs.Add(item);
        }

        /// <summary>
        /// Returns null for Index &gt;= Count. A negative Index reaches the List indexer, which
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public DO GetDO(int Index)
        {
            if (_DOs.Count > Index)
                return _DOs[Index];
            else
                return null;
        }

        /// <summary>
        /// Searches by the == operator and returns -1 when the DO is not in the list.
        /// </summary>
        public int IndexofDO(DO _do)
        {
            for (int index = 0; index < DOs.Count; index++)
            {
                if (DOs[index] == _do)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Name-only duplicate check, unlike the DO overload that also compares DA counts.
        /// </summary>
        public void AddDO(string DOName)
        {
            foreach (DO item in _DOs)
            {
                if (item.Name == DOName)
                {
                    return;
                }
            }

            this._DOs.Add(new DO(DOName));
        }

        /// <summary>
        /// Removes every DO with this Name, including its nested items.
        /// </summary>
        public void RemoveDO(string DOName)
        {
            this._DOs.RemoveAll(item => item.Name == DOName);
        }

        #endregion

        #region LNode

        /// <summary>
        /// Rejects the item if Contains already matches it or if an existing LNode has the same
        /// Name.
        /// </summary>
        public void AddLNode(LNode item)
        {
            if (!_LNodes.Contains(item))
            {
                foreach (LNode lnItem in _LNodes)
                {
                    if (lnItem.Name == item.Name)
                    {
                        return;
                    }
                }

                this._LNodes.Add(item);
            }
        }

        public List<LNode> LNodes
        {
            get { return _LNodes; }
            set { _LNodes = value; }
        }

        /// <summary>
        /// Unlike the string indexer, this one maps to LNodes. The getter returns null when Index
        /// &gt;= Count. The setter silently ignores such an index instead of adding.
        /// </summary>
        public LNode this[int Index]
        {
            get
            {
                if (_LNodes.Count > Index)
                    return _LNodes[Index];
                else
                    return null;
            }
            set
            {
                if (_LNodes.Count > Index)
                    _LNodes[Index] = value;
            }
        }

        /// <summary>
        /// Adds a new LNode unless one with this name exists.
        /// </summary>
        public void AddLNode(string LNodeName)
        {
            foreach (LNode LnOde in _LNodes)
            {
                if (LnOde.Name == LNodeName)
                {
                    return;
                }
            }

            this._LNodes.Add(new LNode(LNodeName));
        }

        /// <summary>
        /// Removes every LNode with this name.
        /// </summary>
        public void RemoveLNode(string LNodeName)
        {
            this._LNodes.RemoveAll(Item => Item.Name == LNodeName);
        }

        #endregion

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy shares the DOs, DAs and LNodes lists with this instance, so edits to them show
        /// in both. Only leaves not marked user-defined are cloned one by one. If there are none,
        /// the copy keeps the empty list its constructor made. ReportLeaves, AccessPoint and the
        /// identifier fields are not carried over.
        /// </summary>
        public object Clone()
        {
            DataSet _DataSetCopy = new DataSet(DataSetName, NoOfDv, DataSetIndex);
            _DataSetCopy.DataSetName = DataSetName;
            _DataSetCopy.NoOfDv = NoOfDv;
            _DataSetCopy.DataSetIndex = DataSetIndex;
            _DataSetCopy.ControlBlockRef = ControlBlockRef;
            _DataSetCopy.ApplicationID = ApplicationID;
            _DataSetCopy.DestMACAddress = DestMACAddress;
            _DataSetCopy.VLANID = VLANID;
            _DataSetCopy.VLANPriority = VLANPriority;
            _DataSetCopy.IEDName = IEDName;
            _DataSetCopy.LDName = LDName;
            _DataSetCopy.HasControlBlock = HasControlBlock;
            _DataSetCopy.GooseAPPID = GooseAPPID;
            _DataSetCopy.ConfigRev = ConfigRev;
            _DataSetCopy.MinTime = MinTime;
            _DataSetCopy.MaxTime = MaxTime;
            _DataSetCopy.Multipler = Multipler;
            // The copy starts at New, so this assignment always takes effect and carries
            // NewDataset over as well.
            _DataSetCopy.CompareStatus = CompareStatus;
            _DataSetCopy.DataItemCount = DataItemCount;
            _DataSetCopy.DataSetIndex = DataSetIndex;
            _DataSetCopy.DatasetSource = DatasetSource;
            _DataSetCopy.EnableGooseSim = EnableGooseSim;
            _DataSetCopy.EnableSmvSim = EnableSmvSim;
            _DataSetCopy.HasControlBlock = HasControlBlock;
            _DataSetCopy.IsDisplayed = IsDisplayed;
            _DataSetCopy.ISGoose = ISGoose;
            // The same list reference, shared with the copy.
            _DataSetCopy.LNodes = LNodes;
            _DataSetCopy.MsgArraivalTime = MsgArraivalTime;
            _DataSetCopy.MsgTimeStamp = MsgTimeStamp;
            _DataSetCopy.NeedCommissioning = NeedCommissioning;
            _DataSetCopy.PhaseID = PhaseID;
            _DataSetCopy.SeqNo = SeqNo;
            _DataSetCopy.SourceMACAddress = SourceMACAddress;
            _DataSetCopy.ShowLiveData = ShowLiveData;
            _DataSetCopy.StateChangeNo = StateChangeNo;
            _DataSetCopy.TestMode = TestMode;
            _DataSetCopy.DataSetRef = DataSetRef;
            _DataSetCopy.isGoose = isGoose;
            _DataSetCopy.TimeAllowedtoLeave = TimeAllowedtoLeave;
            _DataSetCopy.SimulateBit = SimulateBit;
            _DataSetCopy.SrcIPAddress = SrcIPAddress;
            _DataSetCopy.MulticastAddress = MulticastAddress;
            // For example, three leaves with one user-defined give a copy holding two cloned
            // leaves. The originals are not shared.
            IEnumerable<LEAF> natveUsrDefLeaf = Leaves.Where<LEAF>(x => x._isUserDefined == false);
            if (natveUsrDefLeaf != null && natveUsrDefLeaf.Count() > 0)
            {
                _DataSetCopy.Leaves = natveUsrDefLeaf.Select(f => (LEAF)f.Clone()).ToList();
            }
            // These null checks matter only if a caller has set the lists to null. Otherwise the
            // copy shares both lists by reference.
            if (DOs != null)
                _DataSetCopy.DOs = DOs;
            if (DAs != null)
                _DataSetCopy.DAs = DAs;

            return _DataSetCopy;

        }


        #endregion
        #region ICloneable to Logging the data

        /// <summary>
        /// Unlike Clone, it copies DOs and DAs through their own CloneForLogging, so changes to the
        /// copy's item lists do not reach this instance. LNodes is still shared, and Leaves stays
        /// the empty list from the constructor. SourceMACAddress, isGoose, TimeAllowedtoLeave,
        /// SimulateBit and the IP addresses are not copied and keep their defaults.
        /// </summary>
        public DataSet CloneForLogging()
        {
            DataSet _DataSetCopy = new DataSet(DataSetName, NoOfDv, DataSetIndex);
            _DataSetCopy.DataSetName = DataSetName;
            _DataSetCopy.NoOfDv = NoOfDv;
            _DataSetCopy.DataSetIndex = DataSetIndex;
            _DataSetCopy.ControlBlockRef = ControlBlockRef;
            _DataSetCopy.ApplicationID = ApplicationID;
            _DataSetCopy.DestMACAddress = DestMACAddress;
            _DataSetCopy.VLANID = VLANID;
            _DataSetCopy.VLANPriority = VLANPriority;
            _DataSetCopy.IEDName = IEDName;
            _DataSetCopy.LDName = LDName;
            _DataSetCopy.HasControlBlock = HasControlBlock;
            _DataSetCopy.GooseAPPID = GooseAPPID;
            _DataSetCopy.ConfigRev = ConfigRev;
            _DataSetCopy.MinTime = MinTime;
            _DataSetCopy.MaxTime = MaxTime;
            _DataSetCopy.Multipler = Multipler;
            _DataSetCopy.CompareStatus = CompareStatus;
            _DataSetCopy.DataItemCount = DataItemCount;
            _DataSetCopy.DataSetIndex = DataSetIndex;
            _DataSetCopy.DatasetSource = DatasetSource;
            _DataSetCopy.EnableGooseSim = EnableGooseSim;
            _DataSetCopy.EnableSmvSim = EnableSmvSim;
            _DataSetCopy.HasControlBlock = HasControlBlock;
            _DataSetCopy.IsDisplayed = IsDisplayed;
            _DataSetCopy.ISGoose = ISGoose;
            _DataSetCopy.LNodes = LNodes;
            _DataSetCopy.MsgArraivalTime = MsgArraivalTime;
            _DataSetCopy.MsgTimeStamp = MsgTimeStamp;
            _DataSetCopy.NeedCommissioning = NeedCommissioning;
            _DataSetCopy.PhaseID = PhaseID;
            _DataSetCopy.SeqNo = SeqNo;
            _DataSetCopy.ShowLiveData = ShowLiveData;
            _DataSetCopy.StateChangeNo = StateChangeNo;
            _DataSetCopy.TestMode = TestMode;
            _DataSetCopy.DataSetRef = DataSetRef;
            // There is no null check as in Clone, so DOs and DAs must be non-null here.
            _DataSetCopy.DOs = DOs.Select<DO, DO>(f => f.CloneForLogging()).ToList();
            _DataSetCopy.DAs = DAs.Select<DA, DA>(f => f.CloneForLogging()).ToList();

            return _DataSetCopy;
        }


        #endregion

        #region Delete Native Leaves

        /// <summary>
        /// Renames the leaves added by the user so that their item names point to GGIO1$ST$.
        /// </summary>
        /// <param name="ldvce">Logical device of the leaves.</param>
        public void DeleteNativeLeaves(LogicalDevice ldvce)
        {
            // get all the leaves added by the user 
            List<LEAF> lstUserDefinedLeaves = Leaves.Where<LEAF>(x=>x._isUserDefined == true).ToList<LEAF>();

            // we handle only leaves listed under GGIO1$ST$ only
            if (lstUserDefinedLeaves.Count <= 0)
                return;

            // change the _itemName to GGIO1$ST$XXX
            lstUserDefinedLeaves.ForEach(x => { x._itemName = "GGIO1$ST$" + x.LeafName.Split('$')[2]; });
        }
        #endregion
    }
}
