// EnumType and EnumItem: an SCL DataTypeTemplates EnumType with its EnumVal entries, as the
// template file is read and written (DataTypeTemplate, LNodeType) and as the annunciator panel
// builds it; written from those callers.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    public class EnumType
    {
        [XmlAttribute]
        public string id { get; set; }

        [XmlElement("EnumVal")]
        public List<EnumItem> EnumVal { get; set; }
    }

    public class EnumItem
    {
        [XmlAttribute]
        public string ord { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
