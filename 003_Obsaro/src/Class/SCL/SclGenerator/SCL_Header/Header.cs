using System.Xml.Serialization;
using System.Xml.Schema;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    /// <summary>
    /// This class is created to store the Scl header information for all the SCL file trasactions
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class Header
    {
        /// <summary>
        /// Character string (maximal 28 numerals/ characters/ underscore) which distinguishes the file on an engineering project level. Shall be unique within the domain of a substation project.
        /// </summary>
        private string _id;
        /// <summary>
        /// version number of the file. The first version of a file has the number 1, the second has 2 and so on.
        /// </summary>
        private string _version;
        /// <summary>
        /// revision number of the file; shall start with 'A', the next 'B' and so on, in alphabetical order.
        /// </summary>
        private string _revision;
        /// <summary>
        /// Naming structure used in the file.
        /// </summary>
        private string _nameStructure;
        /// <summary>
        /// description of the content of the file. The "Text" element shall not exceed 1024 characters per line and 10000 characters in total.
        /// </summary>
        private string _text;
        /// <summary>
        /// ldentification of the tool /system by which the SCL file was created. The formalbrm is: <Manufacturer>_<ToolName>_<?>
        /// </summary>
        private string _toolid;

        //XmlArray for history
        private History[] _history;


        /// <summary>
        /// Parameterized Construction for Header
        /// </summary>
        /// <param name="id">Character string (maximal 28 numerals/ characters/ underscore) which distinguishes the file on an engineering project level. Shall be unique within the domain of a substation project.</param>
        /// <param name="version">version number of the file. The first version of a file has the number 1, the second has 2 and so on.</param>
        /// <param name="revision">revision number of the file; shall start with 'A', the next 'B' and so on, in alphabetical order.</param>
        /// <param name="nameStruct">Naming structure used in the file.</param>
        /// <param name="text">description of the content of the file. The "Text" element shall not exceed 1024 characters per line and 10000 characters in total.</param>
        /// <param name="toolid">ldentification of the tool /system by which the SCL file was created. The format is: <Manufacturer>_<ToolName>_<?>.</param>
        public Header(string id, string version, string revision, string nameStruct, string text, string toolid)
        {
            // Values are stored as given. None of the rules in the summaries (28-character id,
            // numeric version, alphabetical revision, Text length limits) are checked here, so
            // callers must supply conforming values.
            this._id = id;
            this._version = version;
            this._revision = revision;
            this._nameStructure = nameStruct;
            this._text = text;
            this._toolid = toolid;

            // Both constructors seed History with one empty History entry, so a header written
            // without further setup still produces a History element holding a single Hitem.
            this._history = new History[1];
            this._history[0] = new History();
        }

        /// <summary>
        /// Non-Parameterized Construction for Header
        /// </summary>
        public Header()
        {
            // Same seeding as the parameterized constructor. XmlSerializer assigns the array it
            // builds when it reads a History element, so this default entry only remains when the
            // element is absent from the file.
            this._history = new History[1];
            this._history[0] = new History();
        }

        /// <summary>
        /// Character string (maximal 28 numerals/ characters/ underscore) which distinguishes the file on an engineering project level. Shall be unique within the domain of a substation project.
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// version number of the file. The first version of a file has the number 1, the second has 2 and so on.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string version
        {
            get
            {
                return this._version;
            }

            set
            {
                this._version = value;
            }
        }

        /// <summary>
        /// revision number of the file; shall start with 'A', the next 'B' and so on, in alphabetical order
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string revision
        {
            get
            {
                return this._revision;
            }

            set
            {
                this._revision = value;
            }
        }

        /// <summary>
        /// ldentification of the tool /system by which the SCL file was created. The format is: <Manufacturer>_<ToolName>_<?>
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string toolID
        {
            get
            {
                return this._toolid;
            }

            set
            {
                this._toolid = value;
            }
        }

        /// <summary>
        /// Naming structure used in the file.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string nameStructure
        {
            get
            {
                return this._nameStructure;
            }

            set
            {
                this._nameStructure = value;
            }
        }

        /// <summary>
        /// description of the content of the file. The "Text" element shall not exceed 1024 characters per line and 10000 characters in total.
        /// </summary>
        [XmlElement(Namespace = "http://www.iec.ch/61850/2003/SCL", IsNullable = false)]
        public string Text
        {
            // Text is written as a child element, not an attribute. Because IsNullable is false, a
            // null Text leaves the element out rather than writing a nil marker.
            get
            {
                return this._text;
            }

            set
            {
                this._text = value;
            }
        }

        /// <summary>
        /// Hitem(History Item) which contains history of activities
        /// </summary>
        [XmlArrayItem("Hitem", Namespace = "http://www.iec.ch/61850/2003/SCL", IsNullable = false)]
        public History[] History
        {
            // Each array entry becomes one Hitem element inside History. A null array writes no
            // History element at all.
            get
            {
                return this._history;
            }

            set
            {
                this._history = value;
            }
        }
    }
}
