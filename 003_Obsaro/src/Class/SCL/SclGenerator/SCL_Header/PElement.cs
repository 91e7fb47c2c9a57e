using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    /// <summary>
    /// One P entry of an Address element: the address kind as the type attribute and the value as
    /// text. The SCL names of the kinds use '-' where the enum names use '_', so MAC_Address is
    /// written as "MAC-Address" and OSI_TSEL as "OSI-TSEL".
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class PElement
    {
        private string _type;
        private string _value;

        public PElement()
        {
        }

        public PElement(PTypeEnum ptype, string value)
        {
            _type = ptype.ToString().Replace('_', '-');
            _value = value;
        }

        [XmlAttribute]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlText]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
