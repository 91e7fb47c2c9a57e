/*
 * Describes one sub data object of a data template and how it is written to XML. accessControl
 * becomes a normalizedString attribute, while XmlSerializer ignores transient and GlobalVars.
 * Constructors fill name, type and transient as given and may ask the parent LNodeType to register
 * an enum type. ContainInList checks an array for an item with the same name and type.
 */
using System.Xml.Serialization;
using System.Linq;
using System;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute()]
    public class SDOItem : DataTypeAttributeBase
    {
        private string accessControlField;  // (R/RW/W)

        private string transientField;
        GlobalVariables _globalVars;

        [System.Xml.Serialization.XmlIgnore()]
        public GlobalVariables GlobalVars
        {
            get
            {
                return _globalVars;
            }
            set
            {
                _globalVars = value;
            }
        }
        public SDOItem()
            : base()
        {
            // This is the default when no transient value is given; the name-and-type constructors
            // do not chain here, so they leave it null.
            transientField = "false";
        }

        public SDOItem(string name, string type, string transient, LNodeType parentLNod)
            : base()
        {
            this.transientField = transient;
            this.name = name;
            this.type = type;
            AddEnumType(parentLNod);
        }
        public SDOItem(string name, string type, LNodeType parentLNod)
            : base()
        {
            this.name = name;
            this.type = type;
            AddEnumType(parentLNod);
        }
        public SDOItem(string name, LNodeType parentLNod)
            : base()
        {
            this.name = name;
        }

        void AddEnumType(LNodeType parentLNode)
        {
            // Registration happens only for bType "Enum"; a null bType returns before Equals could
            // throw.
            if (this.bType == null)
                return;
            if (!this.bType.Equals("Enum"))
                return;
            parentLNode.AddEnumTypeNodeFromExtern(type);
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "normalizedString")]
        public string accessControl
        {
            get
            {
                return this.accessControlField;
            }
            set
            {
                this.accessControlField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string transient
        {
            get
            {
                return this.transientField;
            }
            set
            {
                this.transientField = value;
            }
        }
        public bool ContainInList(SDOItem[] SDOIitems)
        {
            if (SDOIitems != null)
            {
                // Two null types count as equal. bType is not compared, unlike
                // BDAItem.ContainInList, and a null array gives false.
                if (SDOIitems.Count(f => f.name.Equals(this.name) && (f.type != null ? f.type.Equals(this.type) : this.type == null)) > 0)
                    return true;
            }
            return false;
        }
    }
}
