/*
 * Channel owned by a test: the parent link set during post-deserialization is exposed as
 * ParentTest, and ChannelID is serialized as the channel-id attribute.
 */
namespace F6InterComm
{
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public abstract class InstrumentChannelBase : ChannelBase
    {
        protected string m_sChannelID = string.Empty;

        [XmlIgnore]
        public TestBase ParentTest
        {
            get
            {
                // The cast throws when the parent is some other non-null type.
                return (TestBase) _Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        [XmlAttribute("channel-id")]
        public string ChannelID
        {
            get
            {
                return this.m_sChannelID;
            }
            set
            {
                this.m_sChannelID = value;
            }
        }
    }
}
