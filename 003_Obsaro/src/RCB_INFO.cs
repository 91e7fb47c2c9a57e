using System;


namespace Obsaro
{
    /// <summary>
    /// Class containing report control block information
    /// </summary>

    //Class is used for logging and because of this must be serializable
    [Serializable]
    public class RCB_INFO : ICloneable
    {

        private int _iBuffTm;               // Buffer time - in ms
        private int _iIngPd;                // Integrity time - in ms
        /// <summary>
        /// Held as an int, not a bool, and passed through to clones as it is.
        /// </summary>
        private int _iBuffered;             
        private int _iServerIndex;          // Index of server for this RCB

        private string _sOptFlds;           // Optional fields

        private string _sTrigOpts;          // Trigger options

        private string _sModifiedOptFlds;

        private string _sModifiedTrigOpts;

        private bool _bEnable;              // Enable report control

        private string _sRcbRef;            // Report Control Block Reference on Server

        private string _sRcbRefFromDll;     // Report Control Block Reference 

        private string _sRptID;             // Report ID

        private string _sDataSetRef;        // Data Set Reference


        /// <summary>
        /// Kept as a string; a new instance reports "0" until ConfigRev is set.
        /// </summary>
        private string _sConfigRev="0";      // Configuration revision. Default 0

        // Duplicate of the field in TestState classs
        // onlu difference is that in this case the field is an index
        private int _iShowLiveDataIndex = -1;
        private bool _bShowLiveData;
        /// <summary>
        /// Set after construction, not through the constructor; Clone copies it explicitly.
        /// </summary>
        private int _iIndexed;
        private string _desc;


        private ReportHeader _reportHeader;
        private DataSet _dataset;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="BuffTm"></param>
        /// <param name="IngPd"></param>
        /// <param name="Buffered"></param>
        /// <param name="OptFlds"></param>
        /// <param name="TrigOpts"></param>
        /// <param name="Enable"></param>
        /// <param name="RcbRef"></param>
        /// <param name="RptID"></param>
        /// <param name="DataSet"></param>
        public RCB_INFO

        (
        int BuffTm,
        int  IngPd,
        int  Buffered,
        string OptFlds,
        string TrigOpts,
        bool Enable,
        string RcbRef,
        string RptID,
        string DataSet,
        string rcbRefFromDll,
        int serverIndex

        )
        {

            _iBuffTm = BuffTm;
            _iIngPd = IngPd;
            _iBuffered = Buffered;
            _sOptFlds = OptFlds;
            // The modified copies start equal to the values the report was created with and can
            // then be changed separately through their own properties.
            _sModifiedOptFlds = OptFlds;
            _sTrigOpts = TrigOpts;
            _sModifiedTrigOpts = TrigOpts;
            _bEnable = Enable;
            _sRcbRef = RcbRef;
            _sRptID = RptID;
            _sDataSetRef = DataSet;
            _sRcbRefFromDll = rcbRefFromDll;
            _iServerIndex = serverIndex;

        }

        /// <summary>
        /// The property name is spelled Datset; callers use this spelling.
        /// </summary>
        public DataSet Datset
        {
            get { return _dataset;}
            set { _dataset = value; }
        }

        public ReportHeader Header
        {
            get { return _reportHeader;}
            set { _reportHeader = value; }
        }

        public bool ShowLiveData
        {
            get { return _bShowLiveData; }
            set { _bShowLiveData = value; }
        }

        public int BuffTm
        {
            get { return _iBuffTm; }
            set { _iBuffTm = value; }
        }

        public int IngPd
        {
            get { return _iIngPd;    }
            set { _iIngPd = value;   }
        }

        public int Buffered
        {
            get { return _iBuffered; }
            set { _iBuffered = value; }
        }

        //Index of the server that contains this RCB
        //Index is in the m_arServer array
        ///Used to display in the list of RCBs and also 
        /// in the datase logging feature
        public int ServerIndex
        {
            get { return _iServerIndex;}
            set { _iServerIndex = value; }
        }

        public string OptFlds
        {
            get { return _sOptFlds;}
            set { _sOptFlds = value; }
        }


        public string TrigOpts
        {
            get { return _sTrigOpts;  }
            set { _sTrigOpts = value; }
        }


        public string ModifiedOptFlds
        {
            get { return _sModifiedOptFlds; }
            set { _sModifiedOptFlds = value; }
        }


        public string ModifiedTrigOpts
        {
            get { return _sModifiedTrigOpts;   }
            set { _sModifiedTrigOpts = value;  }
        }

        public bool Enable
        {
            get { return _bEnable;}
            set { _bEnable = value; }
        }

        public string RcbRef
        {
            get { return _sRcbRef;    }
            set { _sRcbRef = value;   }
        }

        public string RcbRefFromDll
        {
            get { return _sRcbRefFromDll; }
            set { _sRcbRefFromDll = value; }
        }


        public string RptID
        {
            get { return _sRptID;  }
            set { _sRptID = value; }
        }

        public string DataSetRef
        {
            get { return _sDataSetRef;}
            set { _sDataSetRef = value; }
        }
        public string ConfigRev
        {
            get { return _sConfigRev; }
            set { _sConfigRev = value; }
        }

        public int Indexed
        {
            get { return _iIndexed;}
            set { _iIndexed = value; }
        }

        public string Description
        {
            get { return _desc; }
            set { _desc =value; }
        }

        public int IndexInShowLiveData
        {
            get { return _iShowLiveDataIndex; }
            set { _iShowLiveDataIndex = value; }
        }

        /// <summary>
        /// Returns a new RCB_INFO with the same values. Header and Datset are copied deeply, so a
        /// logged copy does not change when the live object does; null header or dataset stay null
        /// in the copy.
        /// </summary>
        public object Clone()
        {
           
            // The constructor sets ModifiedOptFlds and ModifiedTrigOpts from OptFlds and TrigOpts;
            // the modified values and ShowLiveData are copied below.
            RCB_INFO retInfo = new RCB_INFO(_iBuffTm, _iIngPd, _iBuffered, _sOptFlds, _sTrigOpts,
                                           _bEnable, _sRcbRef, _sRptID, _sDataSetRef, _sRcbRefFromDll, 
                                            _iServerIndex);

            retInfo.Description = _desc;
            retInfo.Indexed = _iIndexed;
            retInfo.ConfigRev = _sConfigRev;
            // ConfigRev, Description, Indexed and IndexInShowLiveData are not constructor
            // arguments and must be copied here, or the clone would get "0", null, 0 and -1.
            retInfo.IndexInShowLiveData = _iShowLiveDataIndex;
            retInfo.ModifiedOptFlds = _sModifiedOptFlds;
            retInfo.ModifiedTrigOpts = _sModifiedTrigOpts;
            retInfo.ShowLiveData = _bShowLiveData;

            if (_reportHeader!=null)
                retInfo.Header = (ReportHeader)_reportHeader.Clone();

            if (_dataset!=null)
                retInfo.Datset = CloneForLogging(_dataset);

            return retInfo;
        }

        //Create a deep clone of the Dataset for logging purposes.
        //The Dataset is stored in the Test State objec, and then serialized.
        //So each time a test is read from file, the dataset is recreated instead of keeping 
        //two compies of the same information in memory
        private DataSet CloneForLogging(DataSet daSet)
        {
            // Stays null if serialization fails, and callers then get null instead of an
            // exception.
            DataSet newDataSet = null;

            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    // BinaryFormatter needs DataSet and every object it reaches to be
                    // serializable, or Serialize throws and the catch below returns null.
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                    // Deep clone the dataset
                    bf.Serialize(ms, daSet);
                    // Rewind after writing, or Deserialize would start reading at the end of the
                    // stream.
                    ms.Position = 0;

                    // Load the cloned dataset into the new pq object
                    newDataSet = (DataSet)bf.Deserialize(ms);
                }
            }
            catch { }

            return newDataSet;
        }//CloneForLogging
    }
}
