using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;
namespace Obsaro
{
    /// <summary>
    /// Holds the information about data attribute.
    /// </summary>
    [Serializable]
    public class DA : ICloneable
    {
        private string sDAName = string.Empty;
        private DataTypes _DataType;
        private DataTypes _originDataType;
        public enum ItemSrc
        {
            Goose, Scl, userDefined
        }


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
            GeneralTime,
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
        }

        private string sDefaultValue = string.Empty;
        private string sLiveValue = string.Empty;
        private string sSCLDetails = string.Empty;
        private string sDefaultLabel = string.Empty;
        /// <summary>
        /// -1 marks a DA that has not taken a slot in a dataset, as after the name-only constructor
        /// or a clone.
        /// </summary>
        private int iIndexInDataset = -1;
        [OptionalField]
        private Color _daColor;

        /// <summary>
        /// Runs before the fields are read back, so a stream saved without the optional colour
        /// field leaves the colour Black, not an empty Color.
        /// </summary>
        [OnDeserializing]
        void SetCountryRegionDefault(StreamingContext sc)
        {
            _daColor = Color.Black;
        }
        /// <summary>
        /// Stores the color of the DA
        /// </summary>
        public Color daColor
        {
            get
            {
                return _daColor;
            }
            set
            {
                _daColor = value;
            }
        }

        /// <summary>
        /// Initizes new instance of DA class.
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        public DA(string DAName)
        {
            // Leaves Dataset null and IndexInDataset at -1, and does not touch any dataset's
            // DataItemCount.
            sDAName = DAName;
        }

        /// <summary>
        /// Initizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataSet Dataset)
        {
            sDAName = DAName;
            // Post-increment: the DA takes the current count as its index, then the count
            // advances. A count of 3 gives index 3 and leaves the count at 4. A null Dataset
            // throws here.
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="SCLDetails">SCL Details of Data attribute (should be in format:  fc.doName.doDaName)</param>
        /// <param name="DefaultValue">Deault value</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, string SCLDetails, string DefaultValue, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue;
            sSCLDetails = SCLDetails;
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="SCLDetails">SCL Details of Data attribute (should be in format:  fc.doName.doDaName)</param>
        /// <param name="DefaultValue">Deault value</param>
        /// <param name="DefaultLabel">Default label</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, string SCLDetails, string DefaultValue, string DefaultLabel, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue;
            sSCLDetails = SCLDetails;
            sDefaultLabel = DefaultLabel;
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="SCLDetails">SCL Details of Data attribute (should be in format:  fc.doName.doDaName)</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, string SCLDetails, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sSCLDetails = SCLDetails;
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="DefaultValue">Default Value</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, object DefaultValue, DataSet Dataset)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            // A null DefaultValue throws NullReferenceException here.
            sDefaultValue = DefaultValue.ToString();
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        /// <summary>
        /// Initiaizes new instance of DA class
        /// </summary>
        /// <param name="DAName">Name of the Data Attribute</param>
        /// <param name="DataType">Type of the Data Attribute</param>
        /// <param name="DefaultValue">Default Value</param>
        /// <param name="Dataset">Dataset to which DA belongs.</param>
        public DA(string DAName, DataTypes DataType, object DefaultValue, DataSet Dataset, bool addNativeLeaf, LogicalDevice parentLD)
        {
            sDAName = DAName;
            _DataType = DataType;
            _originDataType = DataType;
            sDefaultValue = DefaultValue.ToString();
            this.IndexInDataset = Dataset.DataItemCount++;
            this.Dataset = Dataset;
        }

        private bool bShowLiveData = false;
        private bool bGNConfigured = false;
        private bool bGPConfigured = false;
        private int iGNCount = 0;
        private int iGPCount = 0;
        private int iDADOIndex = 0;
        private bool bHasTrendConfigured = false;
        private bool bHasWidgetConfigured = false;
        private bool bHasComtradeConfigured = false;
        DO _ParentDO;
        private DataSet _Dataset;

        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        private ItemSrc _ItmSource = ItemSrc.Scl;
        /// <summary>
        /// Both times start as the local clock reading taken when the object is built.
        /// </summary>
        private DateTime _TimeStamp = DateTime.Now;
        private DateTime _ArrivalTime = DateTime.Now;
        private bool _isAddedToLDLeafList = false;
        private LEAF _sclLeaf;
        private bool _isAddedManually;
        public DataSet Dataset
        {
            get { return _Dataset; }
            set { _Dataset = value; }
        }
        /// <summary>
        /// Returns the data type text to display
        /// </summary>
        public string DisplayDataType
        {
            get
            {
                // Any DA in a non-GOOSE dataset shows "CodedEnum" whatever its DataType. With no
                // dataset, or a GOOSE one, the enum name is shown.
                if (Dataset != null)
                {
                    if (Dataset.ISGoose == false)
                        return "CodedEnum";
                }
                return DataType.ToString();
            }
        }
        /// <summary>
        /// Gets/Sets Parent DO of this DA
        /// </summary>
        public DO ParentDO
        {
            get { return _ParentDO; }
            set { _ParentDO = value; }
        }

        /// <summary>
        /// Gets/Sets the type of the DA
        /// </summary>
        [DisplayName("Data Type")]
        public DataTypes DataType { get { return _DataType; } set { _DataType = value; } }
        public DataTypes OriginDataType { get { return _originDataType; } set { _originDataType = value; } }
        public bool IsAddedManually { get { return _isAddedManually; } set { _isAddedManually = value; } }
        public bool HasTrendConfigured
        {
            get { return bHasTrendConfigured; }
            set { bHasTrendConfigured = value; }
        }
        public bool HasComtradeConfigured
        {
            get { return bHasComtradeConfigured; }
            set { bHasComtradeConfigured = value; }
        }
        public bool HasWidgetConfigured
        {
            get { return bHasWidgetConfigured; }
            set { bHasWidgetConfigured = value; }
        }
        /// <summary>
        /// Index key of DA in the dataset
        /// </summary>
        public int IndexInDataset
        {
            get { return iIndexInDataset; }
            set { iIndexInDataset = value; }
        }

        public int DADOIndex
        {
            get { return iDADOIndex; }
            set { iDADOIndex = value; }
        }

        /// <summary>
        /// Application ID of Dataset to which DA belongs.
        /// </summary>
        [DisplayName("Application ID")]
        public string ApplicationID
        {
            get
            {
                if (Dataset != null)
                    return Dataset.ApplicationID;
                else
                    return "";
            }
        }
        /// <summary>
        /// Control Block reference of Dataset to which DA belongs.
        /// </summary>
        [DisplayName("Control Block Reference")]
        public string ControlBlockRef
        {
            get
            {
                if (Dataset != null)
                    return Dataset.ControlBlockRef;
                else
                    return "";
            }
        }

        /// <summary>
        /// Dataset reference of Dataset to which DA belongs.
        /// </summary>
        [DisplayName("Dataset Reference")]
        public string DatasetRef
        {
            get
            {
                if (Dataset != null)
                    return Dataset.DataSetRef;
                else
                    return "";
            }
            set
            {
                // Unlike the getter, this does not check for a null Dataset and throws when there
                // is none.
                Dataset.DataSetRef = value;
            }
        }

        /// <summary>
        /// Name of the Data Attribute
        /// </summary>
        public string Name { get { return sDAName; } set { sDAName = value; } }
        /// <summary>
        /// Default label
        /// </summary>
        public string DefaultLabel
        {
            get { return sDefaultLabel; }
            set
            {
                sDefaultLabel = value;
            }
        }
        /// <summary>
        /// Default value of the newly created DA.
        /// </summary>
        public string DefaultValue
        {
            get { return sDefaultValue; }
            set { sDefaultValue = value; }
        }
        /// <summary>
        /// Live Value of the data attribute
        /// </summary>
        public string LiveValue
        {
            get { return sLiveValue; }
            set { sLiveValue = value; }
        }
        /// <summary>
        /// SCL Details of Data attribute (should be in format:  fc.doName.doDaName) 
        /// </summary>
        public string SCLDetails
        {
            // The getter rewrites the stored value in place. Once the rewritten value holds a '/',
            // later reads return it unchanged.
            get
            {
                //if the SCLDetails do not contain '/' will consider this is the new format
                if (!this.sSCLDetails.Contains('/') && this.sSCLDetails.Contains('('))
                {
                    string newfrmt = string.Empty;
                    // "CO.CSWI1.Pos.Oper(ctlVal)" splits into CO, CSWI1, Pos and Oper(ctlVal), and
                    // ends as "CO/CSWI1.ctlVal.Pos.Oper".
                    string[] spd = this.sSCLDetails.Split('.');
                    for (int i = 0; i < spd.Length; i++)
                    {
                        if (i == 0)//setting fc
                        {
                            newfrmt = spd[i];
                        }
                        else if (i == 1)//setting ln/do1.do2
                        {
                            newfrmt = newfrmt + '/' + spd[i];
                        }
                        else if (i == 2) //setting daReal.ctlModel
                        {
                            //without a bracket for ctlModel the last part is not in the new format
                            if (!spd[spd.Length - 1].Contains('('))
                            {
                                break;
                            }
                            else
                            {
                                // Only segments 0, 1 and 2 and the last one are used. Any segments
                                // between the third and the last are left out.
                                string[] ctlDa = spd[spd.Length - 1].Replace('(', ' ').Replace(')', ' ').Trim().Split(' ');
                                // With no text inside the brackets, only the text before '(' is
                                // appended after segment 2.
                                if (ctlDa.Length > 1)
                                {
                                    newfrmt = newfrmt + '.' + ctlDa[1];
                                }
                                newfrmt = newfrmt + '.' + spd[i];
                                newfrmt = newfrmt + '.' + ctlDa[0];
                            }
                            break;
                        }
                    }
                    this.sSCLDetails = newfrmt;
                }
                return sSCLDetails;
            }
            set { sSCLDetails = value; }
        }

        /// <summary>
        /// Whether live data is shown for this data item
        /// </summary>
        public bool ShowLiveData
        {
            get { return bShowLiveData; }
            set { bShowLiveData = value; }
        }
        /// <summary>
        /// Has this data item been configured for goose
        /// </summary>
        public bool GNConfigured
        {
            get { return bGNConfigured; }
            set { bGNConfigured = value; }
        }
        /// <summary>
        /// Has this data item been configured to be sent to publisher parameter expression
        /// </summary>
        public bool GPConfigured
        {
            get { return bGPConfigured; }
            set { bGPConfigured = value; }
        }
        public int GPCount
        {
            get { return iGPCount; }
            set { iGPCount = value; }
        }
        public int GNCount
        {
            get { return iGNCount; }
            set { iGNCount = value; }
        }
        public IEDs.CompareStatuses CompareStatus
        {
            get { return this._CompareStatus; }
            set { this._CompareStatus = value; }
        }
        /// <summary>
        /// Gets / Sets  the Source of the Item 
        /// </summary>
        public ItemSrc ItemSource
        {
            get
            {
                return this._ItmSource;
            }
            set { this._ItmSource = value; }
        }
        /// <summary>
        /// Gets/ Sets whether the Item has been added to the LD leaf list
        /// </summary>
        public bool IsAddedToLDLeafList
        {
            get
            {
                return this._isAddedToLDLeafList;
            }
            set { this._isAddedToLDLeafList = value; }
        }
        public DateTime TimeStamp
        {
            get
            {
                return this._TimeStamp;
            }
            set
            {
                this._TimeStamp = value;
            }
        }
        public DateTime ArrivalTime
        {
            get
            {
                return this._ArrivalTime;
            }
            set
            {
                this._ArrivalTime = value;
            }
        }
        public LEAF SclLeaf
        {
            get { return _sclLeaf; }
            set { _sclLeaf = value; }
        }

        /// <summary>
        /// Searches for the Top Parent(A DO which has ParentDO as null) of this instance
        /// </summary>
        /// <returns>Top Parent(A DO which has ParentDO as null) of this instance</returns>
        public DO FindTopParentDO()
        {
            if (this.ParentDO != null)
            {
                DO ResultDO = null;
                FindParentDOofDO(this.ParentDO, ref ResultDO);
                return ResultDO;
            }
            return null;
        }

        private void FindParentDOofDO(DO _do, ref DO ResultDO)
        {
            if (_do.ParentDO != null)
            {
                ResultDO = _do.ParentDO;
                // _do has already been read, so writing the parent into ResultDO through ref does
                // not affect this step.
                FindParentDOofDO(ResultDO, ref ResultDO);
            }
            else
                ResultDO = _do;
        }

        /// <summary>
        /// Clones the DA.
        /// </summary>
        /// <returns>cloned instance of the DA</returns>
        public object Clone()
        {
            // The name-only constructor is used so that cloning does not bump the source dataset's
            // DataItemCount. The index is copied instead.
            DA _newDA = new DA(this.sDAName);
            _newDA.DataType = this.DataType;
            _newDA.OriginDataType = this.OriginDataType;
            _newDA.DefaultValue = this.DefaultValue;
            _newDA.DefaultLabel = this.DefaultLabel;
            _newDA.LiveValue = this.LiveValue;
            // Reading SCLDetails also rewrites the source's stored value if it is in the bracket
            // form.
            _newDA.SCLDetails = this.SCLDetails;
            _newDA.IndexInDataset = this.IndexInDataset;
            _newDA.DADOIndex = this.DADOIndex;
            _newDA.CompareStatus = this.CompareStatus;
            _newDA.TimeStamp = this.TimeStamp;
            _newDA.ArrivalTime = this.ArrivalTime;
            // The clone shares the same ParentDO object but gets its own Dataset from
            // DataSet.Clone.
            if (this.ParentDO != null)
                _newDA.ParentDO = this.ParentDO;
            if (this.Dataset != null)
                _newDA.Dataset = (DataSet)this.Dataset.Clone();
            // Colour, live-data, GN/GP, trend, widget and Comtrade flags and SclLeaf are not
            // copied, so they keep their defaults.
            _newDA.ItemSource = this.ItemSource;
            _newDA.IsAddedToLDLeafList = this.IsAddedToLDLeafList;
            _newDA.IsAddedManually = this._isAddedManually;
            return _newDA;
        }

        /// <summary>
        /// Clones the DA object for logging
        /// </summary>
        /// <returns></returns>
        public DA CloneForLogging()
        {
            DA _newDA = new DA(this.sDAName);
            _newDA.DataType = this.DataType;
            _newDA.OriginDataType = this.OriginDataType;
            _newDA.DefaultValue = this.DefaultValue;
            _newDA.LiveValue = this.LiveValue;
            _newDA.DefaultLabel = this.DefaultLabel;
            _newDA.SCLDetails = this.SCLDetails;
            _newDA.IndexInDataset = this.IndexInDataset;
            _newDA.DADOIndex = this.DADOIndex;
            _newDA.CompareStatus = this.CompareStatus;
            _newDA.ItemSource = this.ItemSource;
            _newDA.IsAddedToLDLeafList = this.IsAddedToLDLeafList;
            _newDA.IsAddedManually = this._isAddedManually;
            return _newDA;
        }
    }
}
