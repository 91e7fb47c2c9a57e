/*
 * Models a sampled-value control block for SCL XML: six string attributes plus an optional SmvOpts
 * child element. The convenience constructor takes the multicast flag as a bool and converts it to
 * text once. After that, every attribute, including the rate and the ASDU count, is plain text
 * passed through unchanged.
 */
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.SMVControl
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class SampledValueControlElem {
        private string _name;
        private string _datSet;
        private string _smvID;
        /// <summary>
        /// Rate and ASDU count are stored as text, so no numeric range is checked and whatever
        /// string the caller supplies is what gets serialized.
        /// </summary>
        private string _smpRate;
        private string _nofASDU;
        private string _multicast;
        private SmvOptsElem _SmvOpts;
        public SampledValueControlElem() { }
        /// <summary>
        /// This constructor never sets SmvOpts, so no SmvOpts child is written unless a caller
        /// assigns it later.
        /// </summary>
        public SampledValueControlElem(string nameVal, string datasetval, string smvid, string smprte, string nofASdu, bool multicst) {
            _name = nameVal;
            _datSet = datasetval;
            _smvID = smvid;
            _smpRate = smprte;
            _nofASDU = nofASdu;
            // Written in the lower-case form XmlSerializer uses for bool attributes.
            _multicast = System.Xml.XmlConvert.ToString(multicst);
        }

        [System.Xml.Serialization.XmlAttribute]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string datSet {
            get { return _datSet; }
            set { _datSet = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string smvID {
            get { return _smvID; }
            set { _smvID = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string smpRate {
            get { return _smpRate; }
            set { _smpRate = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string nofASDU {
            get { return _nofASDU; }
            set { _nofASDU = value; }
        }

        /// <summary>
        /// Because multicast is a string, a value set directly here skips the bool conversion and
        /// is written verbatim, for example "True" rather than "true".
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string multicast {
            get { return _multicast; }
            set { _multicast = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public SmvOptsElem SmvOpts {
            get { return _SmvOpts; }
            set { _SmvOpts = value; }
        }
    }
}
