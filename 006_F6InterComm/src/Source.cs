/*
 * Describes one output source of a test. The config and the linked recording channel are held as
 * references that XML skips, and they are stored through ConfigChannelID and ComtradeChannelID.
 * After loading, PostProcessDeserialization resolves those IDs back into objects from the parent
 * test. Static helpers map a name to a source kind and list the channel IDs offered for each kind.
 * SetDefaultSourceColor chooses a phase colour from the channel ID's second character.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace F6InterComm
{
	public class Source : InstrumentChannelBase
	{
		public const double MIN_FREQUENCY =      0.0010000;
		public const double MAX_FREQUENCY =   2200.0000000;

		private SourceConfig m_oConfig;
		private string m_sConfigChannelID;
		private bool m_bRecordingEnabled;
		private bool m_bForceDCSource;
		private bool m_bUseHighestRange;
		private int[] m_aiResults;
		private int m_iRecordedRange;
		private AnalogChannel m_oComtradeChannel;
		private Guid m_oComtradeChannelID;
		private double m_dfDefaultFrequency;

		[XmlIgnore]
		public ESource SourceType	{ get { return Config.SourceType; } }
		[XmlIgnore]
		public SourceConfig Config
		{
			get {return m_oConfig;}
			set
			{
				m_oConfig = value;
				// Setting the object also overwrites the stored ID, and null clears it, so the two
				// never drift apart.
				m_sConfigChannelID = value == null ? null : value.ChannelID;
			}
		}
		[XmlAttribute]
		public string ConfigChannelID
		{
			get {return m_sConfigChannelID;}
			set {m_sConfigChannelID = value;}
		}
		[XmlAttribute]
		public bool RecordingEnabled
		{
			get {return m_bRecordingEnabled;}
			set {m_bRecordingEnabled = value;}
		}
		[XmlAttribute]
		public bool ForceDCSource
		{
			get {return m_bForceDCSource;}
			set {m_bForceDCSource = value;}
		}
		[XmlAttribute]
		public bool UseHighestRange
		{
			get {return m_bUseHighestRange;}
			set {m_bUseHighestRange = value;}
		}
		[XmlElement("r")]
		public int[] Results
		{
			get {return m_aiResults;}
			set {m_aiResults = value;}
		}
		[XmlAttribute]
		public int RecordedRange
		{
			get {return m_iRecordedRange;}
			set {m_iRecordedRange = value;}
		}
		[XmlAttribute]
		public double DefaultFrequency 
		{
			get {return m_dfDefaultFrequency;}
			set {m_dfDefaultFrequency = value;}
		}
		[XmlIgnore]
		public AnalogChannel ComtradeChannel
		{
			get {return m_oComtradeChannel;}
			set
			{
				m_oComtradeChannel = value;
				// As with Config, the stored Guid follows the object, and null becomes Guid.Empty.
				m_oComtradeChannelID = value == null ? Guid.Empty : value.Id;
			}
		}
		[XmlAttribute]
		public Guid ComtradeChannelID
		{
			get {return m_oComtradeChannelID;}
			set {m_oComtradeChannelID = value;}
		}
		/// <summary>
		/// Recomputed on every call by searching the parent test's Sources list.
		/// </summary>
		public int Index { get { return ParentTest.Sources.IndexOf(this); } }
		public bool IsVoltageSource	{ get { return SourceType == ESource.Voltage; } }
		/// <summary>
		/// Transient sources count as current sources.
		/// </summary>
		public bool IsCurrentSource	{ get { return SourceType == ESource.Current || SourceType == ESource.Transient; } }
		/// <summary>
		/// Depends only on the ForceDCSource flag, not on the source kind.
		/// </summary>
		public bool IsDCSource { get { return ForceDCSource; } }		
		
		/// <summary>
		/// Only the first character counts, case-sensitively: "V1" is Voltage, "v1" is Undefined.
		/// 'U', any other letter, null and empty all give Undefined.
		/// </summary>
		public static ESource GetSourceType(string sName)
		{
			if(sName != null && sName != string.Empty)
			{
				switch(sName[0])
				{
					case 'U':		break;
					case 'V':		return ESource.Voltage;		
					case 'I':		return ESource.Current;
					case 'T':		return ESource.Transient;
					case 'B':		return ESource.Battery;
				}
			}
	
			return ESource.Undefined;
		}

		/// <summary>
		/// "-" entries act as separators. Kinds without a list, such as Battery, return null.
		/// </summary>
		public static string[] GetChannelIDChoices(ESource eSource)
		{
			switch(eSource)
			{
				case ESource.Voltage:		return new string[] { "VA", "VB", "VC", "VN", "-", "VR", "VS", "VT", "-", "VP", "VY", "-", "V1", "V2", "V3", "V4", "V5", "V6", "V0" };
				case ESource.Current:		return new string[] { "I1", "I2", "I3", "I4", "I5", "I6", "I7", "I8", "I9", "I0", "-", "IA", "IB", "IC", "IN", "-", "IR", "IS", "IT", "-", "IP", "IY" };
				case ESource.Transient:		return new string[] {"T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9", "T0", "-", "TA", "TB", "TC", "TN", "-", "TR", "TS", "TT", "-", "TP", "TY"};
				default :                   return null;
			}
		}
		
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static StringCollection GetChannelIDChoiceList(ESource eSource)
		{
			StringCollection oResult = new StringCollection();
			string[] aChoices = GetChannelIDChoices(eSource);
			
			if(aChoices != null)
			{
				foreach(string sChoice in aChoices)
				{
					if(sChoice != "-")	// Not a seperator
						oResult.Add(sChoice);
				}
			}
	
			return oResult;
		}
		
		public string Description { get { return ChannelID; } }

		public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
		{
			// The base runs first. oParent must be a TestBase, or the cast throws.
			base.PostProcessDeserialization(oRoot, oParent);
			
			TestBase oTest = (TestBase)oParent;

			// If no config matches, the setter also resets ConfigChannelID to null, so the loaded
			// ID is lost.
			Config = oTest.FindSourceConfig(ConfigChannelID);
			
			// Only playback tests resolve the recording channel; for other tests the deserialized
			// Guid stays unresolved.
			if(oTest is PlaybackTest)
				ComtradeChannel = ((PlaybackTest)oTest).FindAnalogChannel(ComtradeChannelID);
		}

		/// <summary>
		/// IDs that are null or shorter than two characters use index 3. Otherwise the uppercased
		/// second character decides: "IB" gives 2 under RYB naming and 1 otherwise, "V4" gives 1
		/// under P048 and 0 otherwise, and "VC" falls to the default of 2.
		/// </summary>
		public void SetDefaultSourceColor(EPhaseNaming ePhaseNaming)
		{
            if (m_sChannelID == null || m_sChannelID.Length < 2)
            {
                DefaultColor = s_aPHASE_COLOR[3];
                return;
            }

            switch(m_sChannelID.ToUpper()[1])
			{
				case '1':
				case '0':
				case '7':
				case 'A':
                case 'R':
					DefaultColor = s_aPHASE_COLOR[0];
					break;
                case 'S': 
                case 'Y': 
                case '2': 
					DefaultColor = s_aPHASE_COLOR[1];
					break;
				case '4':
					DefaultColor = s_aPHASE_COLOR[ePhaseNaming == EPhaseNaming.P048 ? 1 : 0];
					break;
				case '8':
					DefaultColor = s_aPHASE_COLOR[ePhaseNaming == EPhaseNaming.P048 ? 2 : 0];
					break;
				case 'B':
					DefaultColor = s_aPHASE_COLOR[ePhaseNaming == EPhaseNaming.RYB ? 2 : 1];
					break;
				default:
					DefaultColor = s_aPHASE_COLOR[2];
					break;
			}
		}
	}
}
