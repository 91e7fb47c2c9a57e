/*
 * Plain data holders that XmlSerializer maps to XML attributes in the SCL namespace. One class
 * carries max, maxAttributes and modify as raw strings, and the other carries a single client
 * flag. Neither class validates or converts its values, so whatever is set is written out as it
 * is.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    /// <remarks/>
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceWithMaxMaxAtrModify
    {
        /// <summary>
        /// These are kept as strings rather than numbers, so any text, even non-numeric text,
        /// reaches the attribute unchanged. A null value leaves the attribute out of the serialized
        /// XML.
        /// </summary>
        private string _max;
        private string _maxAttrib;
        private string _modify;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string maxAttributes
        {
            get { return _maxAttrib; }
            set { _maxAttrib = value; }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string modify
        {
            get { return _modify; }
            set { _modify = value; }
        }
    }

    /// <remarks/>
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceWithMaxAndClient
    {

        private bool clientField;

        /// <remarks/>
        public ServiceWithMaxAndClient()
        {
            // The flag starts as true, so a newly built instance serializes client="true" unless a
            // caller clears it.
            this.clientField = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool client
        {
            get
            {
                return this.clientField;
            }
            set
            {
                this.clientField = value;
            }
        }
    }
}
