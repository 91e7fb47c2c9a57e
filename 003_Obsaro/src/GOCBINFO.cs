using System;

namespace Obsaro
{
    /// <summary>
    /// This class contains all the GOOSE(GSSE) control block details 
    /// </summary>
    [Serializable]
    public class GOCBINFO : ICloneable
    {
        private string _GOCBRef;
        private string _GOID;
        private string _DataSet;
        private string sVLANID;
        private string sVLANPriority;
        private string sMACAddress;
        private string _sAppID;
        private string _ConfigRev;
        private int _MinTime;
        private int _MaxTime;
        /// <summary>
        /// The "ms" units and the multiplier of 2 apply only to the parameterless constructor. The
        /// parameterized constructor overwrites all three with its arguments, so passing null units
        /// leaves them null.
        /// </summary>
        private String _MinTimeUnit = "ms";
        private String _MaxTimeUnit = "ms";
        private int _Multipler = 2;
        private string _type;
        private string _desc;
        private bool _bNeedCommissioning;
        private bool _fixedOffs;


        /// <summary>
        /// Constructor
        /// </summary>
        public GOCBINFO()
        {
            
        }

        /// <summary>
        /// Parameterized Constuctor
        /// </summary>
        /// <param name="GOCBRef"></param>
        /// <param name="GOID"></param>
        /// <param name="DataSet"></param>
        /// <param name="VLANID"></param>
        /// <param name="VLANPriority"></param>
        /// <param name="MACAddress"></param>
        /// <param name="AppID"></param>
        /// <param name="ConfigRev"></param>
        /// <param name="MaxTime"></param>
        /// <param name="MinTime"></param>
        /// <param name="Multipler"></param>
        /// <param name="NeedComm"></param>
        /// <param name="MinTmeUnit"></param>
        /// <param name="MaxTmeUnit"></param>
        public GOCBINFO(string GOCBRef
            , string GOID
            , string DataSet
            , string VLANID
            , string VLANPriority
            , string MACAddress
            , string AppID
            , string ConfigRev
            , int MaxTime
            , int MinTime
            , int Multipler
            , bool NeedComm
            , String MinTmeUnit
            , String MaxTmeUnit)
        {
            this.GOCBRef = GOCBRef;
            this.GOID = GOID;
            this.DataSet = DataSet;
            this.VLANID = VLANID;
            this.VLANPriority = VLANPriority;
            this.MACAddress = MACAddress;
            this.AppID = AppID;
            this.ConfigRev = ConfigRev;
            // The signature takes MaxTime before MinTime, but the values are assigned here by
            // name. Callers must pass arguments in signature order, not in the order used here.
            this.MinTime = MinTime;
            this.MaxTime = MaxTime;
            this.Multipler = Multipler;
            this.NeedCommissioning = NeedComm;
            this.MinTimeUnit = MinTmeUnit;
            this.MaxTimeUnit = MaxTmeUnit;
        }

        /// <summary>
        /// Parameterized Constuctor of a GOOSE or R-GOOSE control block
        /// </summary>
        /// <param name="GOType">"GOOSE" or "R-GOOSE"</param>
        /// <param name="DestIP">destination IP address of an R-GOOSE block</param>
        /// <param name="DataSetRef">dataset reference of an R-GOOSE block</param>
        public GOCBINFO(string GOCBRef, string GOID, string DataSet, string VLANID, string VLANPriority, string MACAddress,
            string AppID, string ConfigRev, int MaxTime, int MinTime, int Multipler, bool NeedComm, String MinTmeUnit,
            String MaxTmeUnit, string GOType, string DestIP, string DataSetRef = "")
            : this(GOCBRef, GOID, DataSet, VLANID, VLANPriority, MACAddress, AppID, ConfigRev, MaxTime, MinTime, Multipler,
                NeedComm, MinTmeUnit, MaxTmeUnit)
        {
            this.GOType = GOType;
            this.DestIP = DestIP;
            this.DataSetRef = DataSetRef;
        }

        /// <summary>
        /// Gets or Sets the control block type, "GOOSE" or "R-GOOSE"
        /// </summary>
        public string GOType { get; set; }

        /// <summary>
        /// Gets or Sets the destination IP address of an R-GOOSE control block
        /// </summary>
        public string DestIP { get; set; }

        /// <summary>
        /// Gets or Sets the dataset reference of an R-GOOSE control block
        /// </summary>
        public string DataSetRef { get; set; }

        /// <summary>
        /// Gets the control block name    
        /// </summary>
        public string GOCBName
        {
            get
            {
                // Returns the text after the last '$'. For example, "LD0/LLN0$GO$gcb01" gives
                // "gcb01". A reference ending in '$' or containing no '$' is returned whole. A
                // null GOCBRef throws here.
                if (this.GOCBRef.Contains("$"))
                {
                    int iPos = this.GOCBRef.LastIndexOf('$') + 1;
                    if (this.GOCBRef.Length > iPos)
                        return this.GOCBRef.Substring(iPos);
                }
                return GOCBRef;
            }
        }

        /// <summary>
        /// Get or Sets the Need Commissioning of the IED
        /// </summary>
        public bool NeedCommissioning
        {
            get
            {
                return _bNeedCommissioning;
            }
            set
            {
                _bNeedCommissioning = value;
            }
        }

        /// <summary>
        /// Gets or Set the Mac Address of control block
        /// </summary>
        public string MACAddress
        {
            get
            {
                return sMACAddress;
            }
            set
            {
                sMACAddress = value;
            }
        }

        /// <summary>
        /// Gets or Sets the minimum tme 
        /// </summary>
         public int MinTime
        {
            get
            {
                return _MinTime;
            }
            set
            {
                _MinTime = value;
            }
        }

         /// <summary>
         /// Gets or Sets the minimum time unit
         /// </summary>
         public String MinTimeUnit
        {
            get
            {
                return _MinTimeUnit;
            }
            set
            {
                _MinTimeUnit = value;
            }
        }

         /// <summary>
         /// Gets or Sets the Multiplier
         /// </summary>
         public int Multipler
         {
             get
             {
                 return _Multipler;
             }
             set
             {
                 _Multipler = value;
             }
         }

         /// <summary>
         /// Gets or Sets the Maximus time
         /// </summary>
         public int MaxTime
         {
             get
             {
                 return _MaxTime;
             }
             set
             {
                 _MaxTime = value;
             }
         }

         /// <summary>
         /// Gets or Sets the maximus time unit
         /// </summary>
         public String MaxTimeUnit
         {
             get
             {
                 return _MaxTimeUnit;
             }
             set
             {
                 _MaxTimeUnit = value;
             }
         }

         /// <summary>
         /// Gets or Sets the configuration revision
         /// </summary>
         public string ConfigRev
         {
             get
             {
                 return _ConfigRev;
             }
             set
             {
                 _ConfigRev = value;
             }
         }

         /// <summary>
         /// Gets or Sets the Application Id
         /// </summary>
         public string AppID
         {
             get
             {
                 return _sAppID;
             }
             set
             {
                 _sAppID = value;
             }
         }

         /// <summary>
         /// Gets or Sets the VLAN id
         /// </summary>
         public string VLANID
         {
             get
             {
                 return sVLANID;
             }
             set
             {
                 sVLANID = value;
             }
         }

         /// <summary>
         /// Gets or Sets the VLAN Priority
         /// </summary>
         public string VLANPriority
         {
             get
             {
                 return sVLANPriority;
             }
             set
             {
                 sVLANPriority = value;
             }
         }

         /// <summary>
         /// Gets or sets the control block reference
         /// </summary>
         public string GOCBRef
         {
             get
             {
                 return _GOCBRef;
             }
             set
             {
                 _GOCBRef = value;
             }
         }

         /// <summary>
         /// Gets or Sets the GOOSE id
         /// </summary>
         public string GOID
         {
             get
             {
                 return _GOID;
             }
             set
             {
                 _GOID = value;
             }
         }

         /// <summary>
         /// Gets or Sets the data set of a control block
         /// </summary>
         public string DataSet
         {
             get
             {
                 return _DataSet;
             }
             set
             {
                 _DataSet = value;
             }
         }

         /// <summary>
         /// Gets or Sets the protocol type of a contorl block
         /// </summary>
         public string GOOSEType
         {
             get
             {
                 return _type;
             }
             set
             {
                 _type = value;
             }
         }

         /// <summary>
         /// Gets or Sets the fixed offset of a control block
         /// </summary>
         public bool fixedOffs
         {
             get
             {
                 return _fixedOffs;
             }
             set
             {
                 _fixedOffs = value;
             }
         }

         /// <summary>
         /// Gets or Sets the description of a control block
         /// </summary>
         public string Description
         {
             get
             {
                 return _desc;
             }
             set
             {
                 _desc = value;
             }
         }

        /// <summary>
        /// Gets or sets whether the Application ID is hexadecimal
        /// </summary>
        public bool HexAppID { get; set; }

        /// <summary>
        /// Creates a copy of the current control block
        /// </summary>
        /// <returns>Object instance of current control block</returns>
        public object Clone()
        {
            // Only the constructor values are passed. GOOSEType, Description, fixedOffs and
            // HexAppID are not passed, so the copy holds their default values.
            return new GOCBINFO(GOCBRef, GOID, DataSet, VLANID, VLANPriority, MACAddress, AppID, ConfigRev, MaxTime, MinTime, Multipler, NeedCommissioning, MinTimeUnit, MaxTimeUnit, GOType, DestIP, DataSetRef);
        }
    }
}
