using System;
using System.Xml;
using System.Xml.Serialization;

namespace F6InterComm
{
    /// <summary>
    /// A test that replays a COMTRADE recording through the sources and wired outputs; its settings
    /// are stored by XmlSerializer.
    /// </summary>
    public class PlaybackTest : TestBase
    {
        /// <summary>
        /// Set and gets the comtrade for this test.
        /// </summary>
        [XmlElement("comtrade")]
        public Comtrade Comtrade
        {
            set { m_oComtrade = value; }
            get { return m_oComtrade; }
        }
        /// <summary>
        /// Starts with an empty Comtrade so channel lookups and colour setup never see a null
        /// before deserialization fills it.
        /// </summary>
        private Comtrade m_oComtrade = new Comtrade();
        
        /// <summary>
        /// The run mode when playback is run.
        /// </summary>
        private EPlaybackRunMode m_ePlaybackRunMode;

        /// <summary>
        /// Sets and gets the run mode when playback is run.
        /// </summary>
        [XmlAttribute("playback-run-mode")]
        public EPlaybackRunMode PlaybackRunMode
        {
            set { m_ePlaybackRunMode = value; }
            get { return m_ePlaybackRunMode; }
        }

        /// <summary>
        /// Set and gets a boolean that indicates whether or not to include states 
        /// in the results file and run report.
        /// </summary>
        private bool m_bIncludeStates = true;
        /// <summary>
        /// Defaults to true; the field initializer stands when the XML has no include-states
        /// attribute.
        /// </summary>
        [XmlAttribute("include-states")]
        public bool IncludeStates
        {
            set { m_bIncludeStates = value; }
            get { return m_bIncludeStates; }
        }

        /// <summary>
        /// Initializes the channel colors.
        /// </summary>
        public override void InitializeChannelColors()
        {
            // The base colours are set first so the assignments below win for the COMTRADE
            // channels.
            base.InitializeChannelColors();

            // One counter spans analog and then digital channels, so digital channels continue the
            // palette after the last analog one instead of restarting at its first entry.
            int colorIndex = 0;
            EPhaseNaming phaseNaming = ParentPlan.SessionPreferences.PhaseNaming;
            bool useCustomChannelColors = ParentPlan.SessionPreferences.UseCustomChannelColors;

            foreach (AnalogChannel channel in Comtrade.AnalogChannels)
            {
                channel.UseCustomColor = useCustomChannelColors;
                // The modulo wraps the palette; with 8 colours, the tenth channel (index 9) gets
                // the colour at index 1.
                channel.CustomColor = s_CUSTOM_COLORS[colorIndex % s_CUSTOM_COLORS.Length];
                channel.SetDefaultSourceColor(phaseNaming);
                colorIndex++;
            }
            foreach (DigitalChannel channel in Comtrade.DigitalChannels)
            {
                channel.UseCustomColor = useCustomChannelColors;
                channel.CustomColor = s_CUSTOM_COLORS[colorIndex % s_CUSTOM_COLORS.Length];
                channel.SetDefaultSourceColor(phaseNaming);
                colorIndex++;
            }
        }

        /// <summary>
        /// Checks whether the test requires a transient for the given source.
        /// </summary>
        /// <param name="ixSource">the source index</param>
        /// <returns>true if we require a transient, false if not</returns>
        public override bool RequiresTransient(int ixSource)
        {
            // ixSource must be a valid index into Sources; an out-of-range value throws.
            Source src = Sources[ixSource];

            // voltage sources don't care
            if (src.IsVoltageSource) return false;

            // check the message rms value versus the range
            double messageRms = Math.Sqrt(2.0) / 2.0 * src.ComtradeChannel.TestMaximum;
            // A current source needs a transient only when that RMS exceeds its configured maximum
            // range.
            if (messageRms <= src.Config.MaxRange) return false;

            // yes
            return true;
        }

        /// <summary>
        /// Gets an analog channel by specifying its unique id.
        /// </summary>
        /// <param name="oChannelID">the unique channel id</param>
        /// <returns>the corresponding channel or null if not found</returns>
        public AnalogChannel FindAnalogChannel(Guid oChannelID)
        {
            // Returns the first match; a duplicate id would hide later channels.
            foreach (AnalogChannel oChannel in Comtrade.AnalogChannels)
            {
                if (oChannel.Id == oChannelID)
                {
                    return oChannel;
                }
            }

            // not found
            return null;
        }

        /// <summary>
        /// Gets an analog channel by specifying its channel name.
        /// </summary>
        /// <param name="sName">the unique channel name</param>
        /// <returns>the corresponding channel or null if not found</returns>
        public AnalogChannel FindAnalogChannelByName(String sName)
        {
            foreach (AnalogChannel oChannel in Comtrade.AnalogChannels)
            {
                // The name comparison is ordinal and case-sensitive, and a null name matches only
                // a channel whose name is null.
                if (oChannel.ChannelName == sName)
                {
                    return oChannel;
                }
            }
            // not found
            return null;
        }

        /// <summary>
        /// Gets a digital channel by specifying its unique id.
        /// </summary>
        /// <param name="oChannelID">the unique channel id</param>
        /// <returns>the corresponding channel or null if not found</returns>
        public DigitalChannel FindDigitalChannel(Guid oChannelID)
        {
            foreach (DigitalChannel oChannel in Comtrade.DigitalChannels)
            {
                if (oChannel.Id == oChannelID)
                {
                    return oChannel;
                }
            }

            // not found
            return null;
        }

        /// <summary>
        /// Gets a digital channel by specifying its channel name.
        /// </summary>
        /// <param name="sName">the unique channel name</param>
        /// <returns>the corresponding channel or null if not found</returns>
        public DigitalChannel FindDigitalChannelByName(String sName)
        {
            foreach (DigitalChannel oChannel in Comtrade.DigitalChannels)
            {
                if (oChannel.ChannelName == sName)
                {
                    return oChannel;
                }
            }
            // not found
            return null;
        }

        /// <summary>
        /// Gets the number of enabled sources.
        /// </summary>
        public int NumEnabledSources
        {
            get
            {
                int numEnabled = 0;
                foreach (Source source in Sources)
                {
                    // A source counts as enabled when a COMTRADE channel is mapped to it, whatever
                    // its other settings are.
                    if (source.ComtradeChannel != null) numEnabled++;
                }
                return numEnabled;
            }
        }

        /// <summary>
        /// Gets the number of enabled wired outputs.
        /// </summary>
        public int NumEnabledWiredOutputs
        {
            get
            {
                int numEnabled = 0;
                foreach (WiredOutput output in WiredOutputs)
                {
                    // A wired output counts as enabled when a COMTRADE channel is mapped to it.
                    if (output.ComtradeChannel != null) numEnabled++;
                }
                return numEnabled;
            }
        }

        /// <summary>
        /// Gets the list of child objects under this object.
        /// </summary>
        [XmlIgnore]
        public override object[] Children
        {
            get
            {
                // Adds the Comtrade after the base children so tree walks also reach the
                // recording.
                return AddChildren(base.Children, new object[] {
                    m_oComtrade
                });
            }
        }

    }
}
