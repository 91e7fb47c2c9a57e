/*
 * Holds the descriptive values of one data attribute as plain get/set properties, with no logic or
 * validation, so the object can be written with XmlSerializer. Only name, type, bType and id map
 * to XML attributes. GlobalVars, pre, desc and Originaltype are marked XmlIgnore and exist only in
 * memory next to the serialized values.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator
{
    /// <summary>
    /// this is the base class for the DataAttribute property.
    /// </summary>
    [XmlType]
    public class DataTypeAttributeBase
    {
        /// <summary>
        /// Backing fields start null and nothing here sets defaults, so an unassigned attribute
        /// stays null and XmlSerializer leaves it out of the element.
        /// </summary>
        private string nameField;
        private string bTypeField;
        private string preField;
        private string typeField;
        /// <summary>
        /// Backs Originaltype, which is XmlIgnore, so this second type value stays in memory and
        /// only type reaches the XML.
        /// </summary>
        private string orinalTypeField;
        private string _desc;
        private string _id;
        private GlobalVariables _globalVars;

        /// <summary>
        /// The shared settings object travels with the attribute but is kept out of the XML.
        /// </summary>
        [XmlIgnore]
        public GlobalVariables GlobalVars
        {
            get { return _globalVars; }
            set { _globalVars = value; }
        }

        /// <summary>
        /// Initializes a new instance of DataTypeAttributeBase.
        /// </summary>
        public DataTypeAttributeBase()
        {

        }

        /// <summary>
        /// Gets or sets the name property.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Gets or sets the name type.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Gets or sets the btype data type.
        /// </summary>
        [XmlAttribute]
        public string bType
        {
            get
            {
                return this.bTypeField;
            }
            set
            {
                this.bTypeField = value;
            }
        }

        /// <summary>
        /// pre is kept in memory only and is never written as an XML attribute.
        /// </summary>
        [XmlIgnore]
        public string pre
        {
            get
            {
                return this.preField;
            }
            set
            {
                this.preField = value;
            }
        }

        /// <summary>
        /// id is written as a plain XML attribute, without the normalizedString data type that name
        /// and type carry.
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlIgnore]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        [XmlIgnore] 
        public string Originaltype
        {
            get { return orinalTypeField; }
            set { orinalTypeField = value; }
        }
    }
}
