/*
 * Describes one basic data attribute of a data template by name, type and basic type. The full
 * constructor stores these and, when the basic type is "Enum", asks the parent LNodeType to add an
 * enum type node named by type. ContainInList tests whether an equal item is already in an array.
 */
using System.Xml.Serialization;
using System.Linq;
using System;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    using System.Xml.Serialization;

    public class BDAItem : DataTypeAttributeBase
    {
        public BDAItem(string name, string type, string btype, LNodeType parentLNode)
            : base()
        {
            this.name = name;
            this.type = type;
            bType = btype;
            AddEnumType(parentLNode);
        }
        public BDAItem()
            : base()
        {
        }

        void AddEnumType(LNodeType parentLNode)
        {
            if (this.bType == null)
                return;
            if (!this.bType.Equals("Enum"))
                return;
            parentLNode.AddEnumTypeNodeFromExtern(type);
        }

        public bool ContainInList(BDAItem[] bdaTypeNode)
        {
            if (bdaTypeNode != null)
            {
                // A list entry with a null bType matches whatever bType this item has.
                if (bdaTypeNode.Count(f => f.name.Equals(this.name) && (f.type != null ? f.type.Equals(this.type) : f.type == null) && (f.bType == null || f.bType.Equals(this.bType))) > 0)
                    return true;
            }
            return false;
        }
    }
}
