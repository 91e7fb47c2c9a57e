/*
 * Models one report-enabled element of an SCL file for XML serialization, in the SCL namespace set
 * on the type. The max and desc values become XML attributes and ClientLN becomes a child element.
 * The second constructor stores max and desc as given, then passes the report control block info
 * to CreateClientLN.
 */
using Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl
{
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class RptEnabledElem
    {
        string _desc;
        string _max;
        ClientLNElem _ClientLN;
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when reading
        /// XML, so this one stays even though it sets nothing.
        /// </summary>
        public RptEnabledElem()
        {
        }

        /// <summary>
        /// The parameter order is max, then desc, then rcb, which differs from the property order
        /// below.
        /// </summary>
        public RptEnabledElem(string maxval, string descval, RCB_INFO rcb)
        {
            _max = maxval;
            _desc = descval;
            CreateClientLN(rcb);
        }

        [XmlAttribute]
        public string max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        [XmlAttribute]
        public string desc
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

        [XmlElement]
        public ClientLNElem ClientLN
        {
            get
            {
                return _ClientLN;
            }
            set
            {
                _ClientLN=value;
            }
        }

        void CreateClientLN(RCB_INFO rcb)
        { }
    }
}
