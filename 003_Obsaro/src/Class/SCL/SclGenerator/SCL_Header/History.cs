/*
 * Holds one change-history entry for an SCL header, which XmlSerializer writes as six
 * normalizedString attributes in the SCL namespace. Each field starts with a fixed default, so an
 * entry made with the parameterless constructor already describes a first new-SCL record without
 * the caller setting anything.
 */
namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    using System.Xml.Serialization;

    /// <remarks/>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class History
    {
        private string _version = "1";
        private string _revision = "1";
        /// <summary>
        /// This default is a fixed literal, not the current time, so every entry built with
        /// defaults carries this same text until when is assigned.
        /// </summary>
        private string _when = "17/04/2013 11:37:48 AM";
        private string _who = "engineer";
        /// <summary>
        /// This default is empty rather than null, so what is still written as an empty attribute
        /// instead of being left out.
        /// </summary>
        private string _what = "";
        private string _why = "New SCL";

        public History()
        {
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string why
        {
            get { return _why; }
            set { _why = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string when
        {
            get { return _when; }
            set { _when = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string who
        {
            get { return _who; }
            set { _who = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string what
        {
            get { return _what; }
            set { _what = value; }
        }
    }
}
