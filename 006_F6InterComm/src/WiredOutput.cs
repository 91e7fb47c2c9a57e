/*
 * Wired output channel of a test, with enable, record and invert flags and an optional link to a
 * digital channel. The link is serialized only as the channel's Guid. After deserialization, when
 * the parent is a playback test, that Guid is looked up and turned back into the channel object.
 */
namespace F6InterComm
{
    using System;

    using System.Xml.Serialization;

    public class WiredOutput : InstrumentChannelBase
    {
        private bool m_bEnabled = false;
        private bool m_bIsRecorded = false;
        private bool m_bInvert = false;
        private DigitalChannel m_oComtradeChannel = null;
        /// <summary>
        /// Kept in step with ComtradeChannel by its setter; stays empty while no channel is linked.
        /// </summary>
        private Guid m_oComtradeChannelID = Guid.Empty;

        [XmlAttribute]
        public bool Enabled
        {
            get
            {
                return this.m_bEnabled;
            }
            set
            {
                this.m_bEnabled = value;
            }
        }

        [XmlAttribute]
        public bool IsRecorded
        {
            get
            {
                return this.m_bIsRecorded;
            }
            set
            {
                this.m_bIsRecorded = value;
            }
        }

        [XmlAttribute("invert")]
        public bool IsInvert
        {
            get
            {
                return this.m_bInvert;
            }
            set
            {
                this.m_bInvert = value;
            }
        }

        /// <summary>
        /// Position in the parent test's WiredOutputs, recomputed on each read; needs ParentTest
        /// set.
        /// </summary>
        public int Index
        {
            get
            {
                return this.ParentTest.WiredOutputs.IndexOf(this);
            }
        }

        [XmlIgnore]
        public DigitalChannel ComtradeChannel
        {
            get
            {
                return m_oComtradeChannel;
            }
            set
            {
                m_oComtradeChannel = value;
                // Setting the channel also updates the serialized ID; a null channel resets the ID
                // to empty.
                m_oComtradeChannelID =
                        (value == null)? Guid.Empty : value.Id;
            }
        }

        [XmlAttribute]
        public Guid ComtradeChannelID
        {
            get
            {
                return this.m_oComtradeChannelID;
            }
            set
            {
                this.m_oComtradeChannelID = value;
            }
        }

        public override void
        PostProcessDeserialization(
            BusinessBase oRoot,
            BusinessBase oParent)
        {
            // The base call runs first, so the parent link and child walk are done before the
            // lookup.
            base.PostProcessDeserialization(
                oRoot,
                oParent);

            // The cast throws if the parent is not a test. Only playback tests resolve the link;
            // the lookup result, even null, replaces the channel and, through the setter, the
            // stored ID.
            TestBase oParentTest = (TestBase) oParent;
            if (oParentTest is PlaybackTest)
            {
                this.ComtradeChannel =
                    ((PlaybackTest) oParentTest).FindDigitalChannel(ComtradeChannelID);
            }
        }
    }
}
