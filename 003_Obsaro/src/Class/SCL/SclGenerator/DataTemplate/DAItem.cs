// DAItem: a DA entry of an SCL DOType (DOType.DA), with its functional constraint and trigger
// options; written from its callers in DOType, like BDAItem beside it.
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    public class DAItem : DataTypeAttributeBase
    {
        public DAItem(string name, string type, string btype, LNodeType parentLNode)
            : base()
        {
            this.name = name;
            this.type = type;
            bType = btype;
            AddEnumType(parentLNode);
        }
        public DAItem()
            : base()
        {
        }

        [XmlAttribute]
        public string fc { get; set; }

        [XmlAttribute]
        public bool dchg { get; set; }

        [XmlAttribute]
        public bool qchg { get; set; }

        [XmlAttribute]
        public bool dupd { get; set; }

        void AddEnumType(LNodeType parentLNode)
        {
            if (this.bType == null)
                return;
            if (!this.bType.Equals("Enum"))
                return;
            parentLNode.AddEnumTypeNodeFromExtern(type);
        }
    }
}
