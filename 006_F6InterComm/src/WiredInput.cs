/*
 * Holds one recorded input channel of a test for XML persistence: recording switches and range,
 * input type, normal digital state, the recorded digital and analog samples, two calibration
 * points, a CT/VT ratio and units. Digital samples live in DigitalResults but reach XML only
 * through CompressedDigitalResults, whose getter encodes them and whose setter decodes them.
 * HardwareChannelIndex turns a channel ID such as "LN3" into a zero-based index, and Index gives
 * the position among the parent test's wired inputs. CtVtRatio and CalibrationPoint are small
 * holders serialized as XML attributes.
 */
using System;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Wired input of a test: recording settings, results and calibration.
	/// </summary>
	public class WiredInput : InstrumentChannelBase
	{
		[System.Xml.Serialization.XmlAttribute("analog-recording-enabled")]
		public bool AnalogRecordingEnabled
		{
			get { return m_bAnalogRecordingEnabled; }
			set { m_bAnalogRecordingEnabled = value; }
		}
		private bool m_bAnalogRecordingEnabled = false;

		[System.Xml.Serialization.XmlAttribute("digital-recording-enabled")]
		public bool DigitalRecordingEnabled
		{
			get { return m_bDigitalRecordingEnabled; }
			set { m_bDigitalRecordingEnabled = value; }
		}
		private bool m_bDigitalRecordingEnabled = false;

		[System.Xml.Serialization.XmlAttribute("analog-recording-range")]
		public EAnalogRange AnalogRecordingRange
		{
			get { return m_eAnalogRecordingRange; }
			set { m_eAnalogRecordingRange = value; }
		}
		private EAnalogRange m_eAnalogRecordingRange;


        [System.Xml.Serialization.XmlAttribute("input-type")]
        public EWiredInput InputType
        {
            get { return m_eInputType; }
            set { m_eInputType = value; }
        }
        EWiredInput m_eInputType;

        [System.Xml.Serialization.XmlAttribute("comtrade-digital-channel-normal-state")]
        public EDigitalState NormalDigitalState
        {
            get { return m_eNormalState; }
            set { m_eNormalState = value; }
        }
        EDigitalState m_eNormalState;

		[System.Xml.Serialization.XmlIgnore]
        public bool[] DigitalResults
		{
			get { return m_abResults; }
			set { m_abResults = value; }
		}
		private bool[] m_abResults = null;

		/// <summary>
		/// The getter encodes DigitalResults on every read, and the setter replaces DigitalResults
		/// with the decoded array. The XML element "d" is therefore the only stored copy of the
		/// digital samples.
		/// </summary>
		[System.Xml.Serialization.XmlElement("d")]
		public int[] CompressedDigitalResults
		{
			get { return DigitalRunLengthEncode( m_abResults ); }
			set { m_abResults = DigitalRunLengthDecode( value ); }
		}

		[System.Xml.Serialization.XmlElement("a")]
		public int[] AnalogResults
		{
			get { return m_aiResults; }
			set { m_aiResults = value; }
		}
		private int[] m_aiResults = null;

		public int HardwareChannelIndex
		{
			get { return AsIndex( ChannelID ); }
		}

		/// <summary>
		/// Recomputed on every read from the parent test's WiredInputs, so it shifts when inputs
		/// are inserted or removed before this one. ParentTest must be set before this is read.
		/// </summary>
		public int Index
		{
			get { return ParentTest.WiredInputs.IndexOf( this ); }
		}

		/// <summary>
		/// Trims the ID and, when it starts with "LN", parses the rest as a one-based number, so
		/// "LN3" gives 2 and " LN10 " gives 9. IDs without the prefix, or with a non-numeric rest
		/// such as "LNx", fall back to 0, the same index as "LN1". A null ID throws from Trim,
		/// outside the try.
		/// </summary>
		private static int AsIndex( string sID )
		{
			int iIndex = 0;
			string sTemp = sID.Trim();
			if ( sTemp.StartsWith( "LN" ) )
			{
				try
				{
					iIndex = Int32.Parse( sTemp.Substring( 2 ) ) - 1;
				}
				catch
				{
				}
			}
			return iIndex;
		}

        /// <summary>
        /// Formats as "ChannelID (Label)", for example "LN2 (Trip)".
        /// </summary>
        public string Description
        {
            get { return string.Format("{0} ({1})", ChannelID, Label); }
        }

		[System.Xml.Serialization.XmlElement("high-scale-point")]
		public CalibrationPoint HighReference
		{
			get { return m_dfHighReference; }
			set { m_dfHighReference = value; }
		}

		[System.Xml.Serialization.XmlElement("low-scale-point")]
		public CalibrationPoint LowReference
		{
			get { return m_dfLowReference; }
			set { m_dfLowReference = value; }
		}

		[System.Xml.Serialization.XmlElement("vt-ct-ratio")]
		public CtVtRatio CtVtRatio
		{
			get { return m_ocCtVtRatio; }
			set { m_ocCtVtRatio = value; }
		}

		[System.Xml.Serialization.XmlAttribute("units")]
		public string Units
		{
			get { return m_sUnits; }
			set { m_sUnits = value; }
		}

		/// <summary>
		/// By default, sensor 0.0 is paired with value 0.0 and sensor 1.0 with value 1.0, with a
		/// 1:1 ratio and units "V", until XML or a caller replaces them.
		/// </summary>
		private CalibrationPoint m_dfLowReference = new CalibrationPoint(0.0, 0.0);
		private CalibrationPoint m_dfHighReference = new CalibrationPoint(1.0, 1.0);
		private CtVtRatio m_ocCtVtRatio = new CtVtRatio();
		private string m_sUnits = "V";

		public WiredInput()
		{
		}
	}

	public class CtVtRatio
	{
		[System.Xml.Serialization.XmlAttribute("primary")]
		public double Primary
		{
			get { return m_decPri; }
			set { m_decPri = value; }
		}

		[System.Xml.Serialization.XmlAttribute("secondary")]
		public double Secondary
		{
			get { return m_decSec; }
			set { m_decSec = value; }
		}

		private double m_decPri = 1.0;
		private double m_decSec = 1.0;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, and this one chains to the
		/// two-argument form with a 1:1 ratio.
		/// </summary>
		public CtVtRatio() : this( 1.0, 1.0 ) {}

		public CtVtRatio(double d1, double d2)
		{
			m_decPri = d1;
			m_decSec = d2;
		}
	}

	public class CalibrationPoint
	{
		private double m_decSensor;

		private double m_decValue;

		[System.Xml.Serialization.XmlAttribute("sensor-value")]
		public double Sensor
		{
			get { return m_decSensor; }
			set { m_decSensor = value; }
		}

		[System.Xml.Serialization.XmlAttribute("domain-value")]
		public double Value
		{
			get { return m_decValue; }
			set { m_decValue = value; }
		}

		/// <summary>
		/// Parameterless form for XmlSerializer; both values start at 0.0.
		/// </summary>
		public CalibrationPoint()
		{
		}

		public CalibrationPoint(double decSensor, double decValue)
		{
			m_decSensor = decSensor;
			m_decValue = decValue;
		}
	}
}
