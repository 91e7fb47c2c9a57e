using System;
using System.Xml.Serialization;
using F6InterComm;

namespace F6InterComm
{
    /// <summary>
    /// Per-source terminal and range settings; only the channel, position and span are written to
    /// XML.
    /// </summary>
    public class SourceConfig
    {
        // *** Member Variables ***
        private string m_sChannelID;                    // which source we're talking about (F6 defined)
        private string m_sStandardRating;               // What the F6 rating for standard configuration is (i.e. 300V)
        private string m_sTransientRating;              // What the F6 rating for transient configuration is (i.e. 1200V)
        private string m_sStandardRanges;               // What the standard ranges are, in V (e.g. "300,150,75,38")
        private string m_sTransientRanges;              // What the transient ranges are, in V (e.g. "1600,800,400,200")
        private int m_iTerminalPosition;                // First terminal index (0 - 11) for the source
        private int m_iTerminalSpan = 1;                // Number of slots that this source consumes on the F6
        private double m_dMaxRange;                     // The maximum standard range
        private double m_dMaxTransientRange;            // The maximum transient range

        // *** Properties ***
        [XmlAttribute]
        public string ChannelID
        {
            get { return m_sChannelID; }
            set { m_sChannelID = value; }
        }

        public ESource SourceType
        {
            // Worked out from ChannelID each time it is read, so it is never stored.
            get { return Source.GetSourceType(this.ChannelID); }
        }

        [XmlAttribute]
        public int TerminalPosition
        {
            get { return m_iTerminalPosition; }
            set { m_iTerminalPosition = value; }
        }

        [XmlAttribute]
        public int TerminalSpan
        {
            get { return m_iTerminalSpan; }
            set { m_iTerminalSpan = value; }
        }

        [XmlIgnore]
        public string StandardRating
        {
            get { return m_sStandardRating; }
            set { m_sStandardRating = value; }
        }

        [XmlIgnore]
        public string TransientRating
        {
            get { return m_sTransientRating; }
            set { m_sTransientRating = value; }
        }

        [XmlIgnore]
        public string StandardRanges
        {
            get { return m_sStandardRanges; }
            set { m_sStandardRanges = value; }
        }

        [XmlIgnore]
        public string TransientRanges
        {
            get { return m_sTransientRanges; }
            set { m_sTransientRanges = value; }
        }

        [XmlIgnore]
        public double MaxRange
        {
            get { return m_dMaxRange; }
            set { m_dMaxRange = value; }
        }

        [XmlIgnore]
        public double MaxTransientRange
        {
            get { return m_dMaxTransientRange; }
            set { m_dMaxTransientRange = value; }
        }

        [XmlIgnore]
        public string Pins
        {
            get 
            {
                // Terminals are shown numbered from 1. Example: position 3 with span 2 shows "4 -
                // 5"; span 1 shows "4".
                if (TerminalSpan != 1)
                    return String.Format("{0} - {1}", TerminalPosition + 1, TerminalPosition + TerminalSpan);
                else
                    return String.Format("{0}", TerminalPosition + 1);
            }
        }
    }
}
