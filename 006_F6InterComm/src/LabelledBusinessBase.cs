/*
 * Adds a label, serialized as the label attribute and empty rather than null by default.
 */
namespace F6InterComm
{
    using System.Xml.Serialization;

    public abstract class LabelledBusinessBase : BusinessBase
    {
        private string m_sLabel = string.Empty;

        [XmlAttribute("label")]
        public string Label
        {
            get
            {
                return this.m_sLabel;
            }
            set
            {
                this.m_sLabel = value;
            }
        }
    }
}
