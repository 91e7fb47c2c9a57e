using System.Xml.Serialization;
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    /// <summary>
    /// Information on the alterations allowed to the default values for this service (Goose,DataSet..)..
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceConfLNs
    {
        private string _fixLnInst;
        private string _fixPrefix;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceConfLNs()
        {
            // Both flags are strings holding "false" rather than bools, so the attribute text is
            // written exactly as stored. Per the summaries, any value other than "true" leaves
            // prefix and inst open to change by the configuration tool.
            this._fixPrefix = this._fixLnInst = "false";
        }

        /// <summary>
        /// If it has not a value of "true", the prefix attribute of an LN may be modified by the System configuration tool.
        /// </summary>
        [XmlAttribute]
        public string fixPrefix
        {
            get
            {
                return _fixPrefix;
            }
            set
            {
                this._fixPrefix = value;
            }
        }

        /// <summary>
        /// If it has not a value of "true", the inst attribute of an LN may be modified by the System configuration tool
        /// </summary>
        [XmlAttribute]
        public string fixLnInst
        {
            get
            {
                return this._fixLnInst;
            }
            set
            {
                this._fixLnInst = value;
            }
        }

    }

    /// <summary>
    /// Information on the alterations allowed to the default values for this service (Sampled Values..)..
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceSMVSettings
    {
        private decimal[] smpRateField;

        private string svIDField;

        private string optFieldsField;

        private string smpRateField1;

        private string cbNameField;

        private string datSetField;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceSMVSettings()
        {
            // Every attribute starts as "Fix". smpRateField is not set here and stays null, so no
            // SmpRate elements are written until an array is assigned.
            this.svIDField = "Fix";

            this.optFieldsField = "Fix";

            this.smpRateField1 = "Fix";

            this.cbNameField = "Fix";

            this.datSetField = "Fix";

        }

        [XmlAttribute]
        public string cbName
        {
            get
            {
                return this.cbNameField;
            }
            set
            {
                this.cbNameField = value;
            }
        }

        [XmlAttribute]
        public string datSet
        {
            get
            {
                return this.datSetField;
            }
            set
            {
                this.datSetField = value;
            }
        }

        /// <summary>
        /// SmpRate and smpRate differ only in case. SmpRate is the repeated element list, smpRate
        /// the attribute. Renaming either changes the XML that is produced.
        /// </summary>
        [XmlElement("SmpRate")]
        public decimal[] SmpRate
        {
            get
            {
                return this.smpRateField;
            }
            set
            {
                this.smpRateField = value;
            }
        }

        [XmlAttribute()]
        public string svID
        {
            get
            {
                return this.svIDField;
            }
            set
            {
                this.svIDField = value;
            }
        }

        [XmlAttribute()]
        public string optFields
        {
            get
            {
                return this.optFieldsField;
            }
            set
            {
                this.optFieldsField = value;
            }
        }

        [XmlAttribute()]
        public string smpRate
        {
            get
            {
                return this.smpRateField1;
            }
            set
            {
                this.smpRateField1 = value;
            }
        }
    }
  
}
