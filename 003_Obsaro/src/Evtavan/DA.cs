/*
 * Holds one named data item with its data type, default and live values, display label and a set
 * of flags, and can optionally be attached to a DataSet and to a parent DO. Every constructor that
 * takes a DataSet reads and post-increments that set's DataItemCount, so each such construction
 * uses up the next position in the set. The name-only constructor leaves the item detached, with
 * index -1. Several read-only properties forward to the attached DataSet and return an empty
 * string when there is none. Clone and CloneForLogging build copies through the name-only
 * constructor, so copying never moves the set's counter.
 */
using System;
using System.Xml.Serialization;
using Obsaro.GOW.Utilities;

namespace Evtavan
{
    [Serializable]
    public class DA : ICloneable
    {
        #region Enums
        /// <summary>
        /// Members take implicit values in declaration order, so inserting or reordering entries
        /// changes the numeric value of every later member wherever that number is stored.
        /// </summary>
        public enum DataTypes
        {
            Boolean,
            BooleanArray,
            Quality,
            Bitstring,
            Integer,
            UInt,
            CodedEnum,
            UTCTimeStamp,
            BinaryTime,
            GeneralTime,//Uncertain time
            UnRecognized,
            Float,
            Long,
            String,
            OctetString,
            VisibleString,
            ArrayStart,
            ArrayEnd,
            RTMAXPRIMTAG,
            RTBCD,
            RTUTF8STRING,
            TimeStamp,
            Originator,
            BitPair,
            Enum,
            DNA,
            Ust

        };

        public enum ItemSrc
        {
            Goose,
            Scl,
            userDefined
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Set by the typed constructors together with _originDataType; only the DataType setter
        /// can later make the two differ.
        /// </summary>
        private DataTypes _DataType;
        private string sDAName = string.Empty; //All the leaf nodes of DA i.e Quality_badReference. Name will be "badReference"
        private string sDefaultValue = string.Empty; //All the leaf nodes of DA i.e Quality_badReference. Value will be the value of the "badReference"
        private string sLiveValue = string.Empty;
        private string sDefaultLabel = string.Empty;
        private string sSCLDetails = string.Empty;
        /// <summary>
        /// Stays -1 when the name-only constructor is used; otherwise it holds the DataItemCount
        /// value read at construction.
        /// </summary>
        private int iIndexInDataset = -1;
        private bool bShowLiveData;
        private bool bGNConfigured;
        private bool bGPConfigured;
        private int iGNCount;
        private int iGPCount;
        private int iDADOIndex;
        /// <summary>
        /// New until something assigns a different compare status.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        private DataTypes _originDataType;
        private ItemSrc _ItmSrc = ItemSrc.Scl;
        private bool _isAddedToLDLeafList = false;
        /// <summary>
        /// Both times start as the local clock reading at construction, not as an empty value.
        /// </summary>
        private DateTime _TimeStamp = DateTime.Now;
        private DateTime _ArrivalTime = DateTime.Now;
        private bool bHasTrendConfigured;
        private bool bHasWidgetConfigured;
        private bool bHasComtradeConfigured;

        private DO _ParentDO;

        private DataSet _Dataset = null;
        private LEAF _sclLeaf;
        private bool _isAddedManually;
        #endregion

        #region Public Members
        
        public DataSet Dataset
        {
            get
            {
                return _Dataset;
            }
            set
            {
                _Dataset = value;
            }
        }

        /// <summary>
        /// When a DataSet is attached and its ISGoose is false, this returns the name CodedEnum
        /// whatever DataType holds. Only without a DataSet, or with a goose set, does it return the
        /// actual DataType name.
        /// </summary>
        public string DisplayDataType
        {
            get
            {
                // The null check comes first, so a detached item never reads ISGoose.
                if (Dataset != null && !Dataset.ISGoose)
                    return DataTypes.CodedEnum.ToString();
                return DataType.ToString();
            }
        }
        /// <summary>
        /// This property gives the ParentDO of this DA
        /// </summary>
        public DO ParentDO
        {
            get { return _ParentDO; }
            set { _ParentDO = value; }
        }
        public DataTypes DataType { get { return _DataType; } set { _DataType = value; } }
        /// <summary>
        /// Typed constructors set this to the same value as DataType. Keeping it separate lets
        /// DataType be reassigned later while the type given at construction is kept.
        /// </summary>
        public DataTypes OriginDataType { get { return _originDataType; } set { _originDataType = value; } }
        public bool IsAddedManually { get { return _isAddedManually; } set { _isAddedManually = value; } }

        public bool HasTrendConfigured { get { return bHasTrendConfigured; } set { bHasTrendConfigured = value; } }
        public bool HasComtradeConfigured { get { return bHasComtradeConfigured; } set { bHasComtradeConfigured = value; } }
        public bool HasWidgetConfigured { get { return bHasWidgetConfigured; } set { bHasWidgetConfigured = value; } }
        public int IndexInDataset { get{return iIndexInDataset;} set{iIndexInDataset = value;} }
        public int DADOIndex { get { return iDADOIndex; } set { iDADOIndex = value; } }

        /// <summary>
        /// ApplicationID, ControlBlockRef and DatasetRef all read through to the attached DataSet
        /// and give an empty string, not null, when none is attached.
        /// </summary>
        public string ApplicationID
        {
            get
            {
                if (Dataset != null)
                    return Dataset.ApplicationID;
                return string.Empty;
            }
        }

        public string ControlBlockRef
        {
            get
            {
                if (Dataset != null)
                    return Dataset.ControlBlockRef;
                return string.Empty;
            }
        }

        public string DatasetRef
        {
            get
            {
                if (Dataset != null)
                    return Dataset.DataSetRef;
                return string.Empty;
            }
            // Without an attached DataSet the assigned value is dropped and later reads still
            // return empty.
            set
            {
                if (Dataset != null)
                    Dataset.DataSetRef = value;
            }
        }

        public string Name
        {
            get { return sDAName; }
            set { sDAName = value; }
        }
        public string DefaultLabel
        {
            get { return sDefaultLabel; }
            set { sDefaultLabel = value; }
        }
        public string DefaultValue
        {
            get { return sDefaultValue; }
            set { sDefaultValue = value; }
        }
        public string LiveValue
        {
            get { return sLiveValue; }
            set { sLiveValue = value; }
        }
        public string SCLDetails
        {
            get { return sSCLDetails; }
            set { sSCLDetails = value; }
        }
        public bool ShowLiveData
        {
            get { return bShowLiveData; }
            set { bShowLiveData = value; }
        }
        public bool GNConfigured
        {
            get { return bGNConfigured; }
            set { bGNConfigured = value; }
        }
        public bool GPConfigured { get { return bGPConfigured; } set { bGPConfigured = value; } }
        public int GPCount { get { return iGPCount; } set { iGPCount = value; } }
        public int GNCount { get { return iGNCount; } set { iGNCount = value; } }
        public IEDs.CompareStatuses CompareStatus { get { return _CompareStatus; } set { _CompareStatus = value; } }
        public ItemSrc ItemSource { get { return _ItmSrc; } set { _ItmSrc = value; } }
        public bool IsAddedToLDLeafList{ get { return _isAddedToLDLeafList; } set { _isAddedToLDLeafList = value; } }
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }
        public DateTime ArrivalTime
        {
            get { return _ArrivalTime; }
            set { _ArrivalTime = value; }
        }

        public LEAF SclLeaf
        {
            get { return _sclLeaf; }
            set { _sclLeaf = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a detached item with the default type, empty strings, index -1, no DataSet and
        /// no ParentDO. Both clone methods build on this constructor.
        /// </summary>
        public DA(string DAName)
        {
            sDAName = DAName;
        }
        public DA(string DAName, DataSet Dataset)
        {
            sDAName = DAName;
            // Reads the count before incrementing it: a set at count 3 gives this item index 3 and
            // is left at 4. A null DataSet throws NullReferenceException here, before any DataSet
            // is assigned.
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        public DA(string DAName, DataTypes DataType, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        public DA(string DAName, DataTypes DataType, string SCLDetails, string DefaultValue, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue;
            sSCLDetails = SCLDetails;
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        public DA(string DAName, DataTypes DataType, string SCLDetails, string DefaultValue, string DefaultLabel, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue;
            sSCLDetails = SCLDetails;
            sDefaultLabel = DefaultLabel;
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        public DA(string DAName, DataTypes DataType, string SCLDetails, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sSCLDetails = SCLDetails;
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        public DA(string DAName, DataTypes DataType, object DefaultValue, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            // The value is kept as text through ToString, so a null DefaultValue throws
            // NullReferenceException before the index is taken.
            sDefaultValue = DefaultValue.ToString();
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Sets the same fields as the four-argument object constructor above and takes one index
        /// from the set in the same way.
        /// </summary>
        public DA(string DAName, DataTypes DataType, object DefaultValue, DataSet Dataset, bool addNativeLeaf, LogicalDevice parentLD)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue.ToString();
            iIndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null when there is no ParentDO. Otherwise it follows the ParentDO links upward
        /// and returns the last DO whose ParentDO is null. If the direct parent has no parent, that
        /// parent is the result.
        /// </summary>
        public DO FindTopParentDO()
        {
            if (ParentDO != null)
            {
                DO TopParentDO = null;
                FindParentDOofDO(ParentDO, ref TopParentDO);
                return TopParentDO;
            }
            return null;
        }
        /// <summary>
        /// For a chain DA→A→B where B.ParentDO is null: called with A, it sets ResultDO to B and
        /// recurses with B. B has no parent, so ResultDO stays B. Recursion depth grows with the
        /// chain length, and the chain must end in a null ParentDO for the call to return.
        /// </summary>
        private void FindParentDOofDO(DO _do, ref DO ResultDO)
        {
            if (_do.ParentDO != null)
            {
                ResultDO = _do.ParentDO;
                FindParentDOofDO(ResultDO, ref ResultDO);
            }
            else
            {
                ResultDO = _do;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy keeps the original's IndexInDataset and does not touch DataItemCount, so the
        /// original and the clone report the same position. ParentDO is shared by reference.
        /// Dataset is replaced by the result of DataSet.Clone(). ShowLiveData, the GN/GP flags and
        /// counts, the trend, widget and comtrade flags, and SclLeaf are not copied and keep their
        /// constructor defaults.
        /// </summary>
        public object Clone()
        {
            DA _da = new DA(sDAName);
            _da.DataType = this.DataType;
            _da.OriginDataType = this.OriginDataType;
            _da.DefaultValue = this.DefaultValue;
            _da.DefaultLabel = this.DefaultLabel;
            _da.LiveValue = this.LiveValue;
            _da.SCLDetails = this.SCLDetails;
            _da.IndexInDataset = this.IndexInDataset;//Added for DA counting
            _da.DADOIndex = this.DADOIndex;
            _da.CompareStatus = this.CompareStatus;
            _da.TimeStamp = this.TimeStamp;
            _da.ArrivalTime = this.ArrivalTime;
            // Without a ParentDO the clone keeps null, so FindTopParentDO on the clone also
            // returns null.
            if (this.ParentDO != null)
                _da.ParentDO = this.ParentDO;
            // A detached original gives a detached clone, whose ApplicationID, ControlBlockRef and
            // DatasetRef then read as empty.
            if (this.Dataset != null)
                _da.Dataset = (DataSet)this.Dataset.Clone();
            _da.ItemSource = this.ItemSource;
            _da.IsAddedToLDLeafList = this.IsAddedToLDLeafList;
            _da.IsAddedManually = _isAddedManually;
            return _da;
        }

        #endregion

        /// <summary>
        /// Copies the value, type, label, index and status fields, but leaves ParentDO and Dataset
        /// null. The copy therefore reports empty forwarded references and CodedEnum is never
        /// forced by DisplayDataType. TimeStamp and ArrivalTime are not copied, so they hold the
        /// time of this call rather than the original's times.
        /// </summary>
        public DA CloneForLogging()
        {
            DA _da = new DA(sDAName);
            _da.DataType = this.DataType;
            _da.OriginDataType = this.OriginDataType;
            _da.DefaultValue = this.DefaultValue;
            _da.LiveValue = this.LiveValue;
            _da.DefaultLabel = this.DefaultLabel;
            _da.SCLDetails = this.SCLDetails;
            _da.IndexInDataset = this.IndexInDataset;//Added for DA counting
            _da.DADOIndex = this.DADOIndex;
            _da.CompareStatus = this.CompareStatus;
            _da.ItemSource = this.ItemSource;
            _da.IsAddedToLDLeafList = this.IsAddedToLDLeafList;
            _da.IsAddedManually = _isAddedManually;
            return _da;
        }
    }
}
