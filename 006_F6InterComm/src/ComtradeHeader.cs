using System;
using System.Xml;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// The Comtrade COMmon format for TRAnsient Data Exchange Commtrade Header Information.
	/// </summary>
	public class ComtradeHeader : BusinessBase
	{
		#region Private Members

		private DateTimeFormater _DateTimeFormater = new DateTimeFormater();

		private string _StationName = string.Empty;					// comtrade station name in short text format
		private string _RecordingDevice = string.Empty;				// recording device id comtrade
		private int _LineFrequency;									// Power transmission line frequency in Hz
		private DateTime _FirstSampleDateTime;						// date and time of the first data sample recorded
		private int _FirstSampleTimeFraction;						// fraction for the _FirstSampleDateTime
		private DateTime _TriggerDateTime;							// the trigger date and time
		private int _TriggerTimeFraction;							// the time fraction for the trigger time
		private int _ComtradeVersion;								// the comtrade revision year: 1991 or 1999
		private string _ExtensionDescription = string.Empty;		// the description about the Comtrade Extention
		private string _ExtensionType = string.Empty;				// the Extention type
		private string _ExtensionVersion = string.Empty;			// the Extention version
		private string _ExtensionText = string.Empty;				// the Extention text
		private string _HeaderText = string.Empty;					// the Comtrade header text
		private double _TimeStampMultiplier;						// a factor by which the sample timestamps must be multiplied to get values in micro-seconds
		private string _FirstSampleDateTimeComposite;				// a concatenation of FirstSampleDateTime and FirstSampleTimeFraction in Comtrade String Format
		private string _triggerDateTimeComposite;					// a concatenation of TriggerDateTime and TriggerTimeFraction in Comtrade String Format
		private ComtradeSampleRateCollection m_cComtradeSampleRates = new ComtradeSampleRateCollection();	// a collections of comtrade sample rates

		#endregion Private Members

		#region Non Persistent Properties

		/// <summary>
		/// A concatenation of FirstSampleDateTime and FirstSampleTimeFraction in Comtrade String Format
		/// </summary>
		[XmlIgnore]
		public string FirstSampleDateTimeComposite
		{
			get
			{
				_FirstSampleDateTimeComposite = _DateTimeFormater.ConvertSQLDateToComtrade(FirstSampleDateTime);
				// A zero fraction is left out, so the string then has no "." part.
				if ( FirstSampleTimeFraction != 0 )
				{
					_FirstSampleDateTimeComposite += "." + _DateTimeFormater.ConvertSQLFractionToComtrade(FirstSampleTimeFraction);
				}
				return _FirstSampleDateTimeComposite;
			}
			set
			{
				string[] arTmp = new string[2] ;
				// Without a ".", the second element stays null and only the date part is set. The
				// fraction is left as it was.
				if ( value.IndexOf(Convert.ToChar(".")) != -1 )
				{
					arTmp = value.Split(Convert.ToChar("."));
				}
				else
				{
					arTmp[0] = value;
				}
				FirstSampleDateTime = this._DateTimeFormater.ConvertComtradeDateToSQL(arTmp[0]);
				if ( arTmp[1] != null )
				{
					FirstSampleTimeFraction = this._DateTimeFormater.ConvertComtradeFractionToSQL(arTmp[1]);
				}
			}
		}

		/// <summary>
		/// A concatenation of TriggerDateTime and TriggerTimeFraction in Comtrade String Format.
		/// </summary>
		[XmlIgnore]
		public string TriggerDateTimeComposite
		{
			get
			{
				_triggerDateTimeComposite = _DateTimeFormater.ConvertSQLDateToComtrade(TriggerDateTime) + "." + 
					_DateTimeFormater.ConvertSQLFractionToComtrade(TriggerTimeFraction);
				return _triggerDateTimeComposite;
			}
			set
			{
				string[] arTmp = new string[2] ;
				// Only the text before the first "." is the date; a second "." would make an extra
				// part, which is ignored.
				arTmp = value.Split(Convert.ToChar("."));
				TriggerDateTime = this._DateTimeFormater.ConvertComtradeDateToSQL(arTmp[0]);
				if ( arTmp.Length > 1 )
				{
					TriggerTimeFraction =_DateTimeFormater.ConvertComtradeFractionToSQL(arTmp[1]);
				}
			}
		}
		#endregion Non Persistent properties

		#region Persistent Properties
		/// <summary>
		/// comtrade station name in short text format
		/// </summary>
		[XmlAttribute]
		public string StationName
		{
			get{return this._StationName;}
			set{this._StationName = value;}
		}

		/// <summary>
		/// recording device id from comtrade
		/// </summary>
		[XmlAttribute]
		public string RecordingDevice
		{
			get{return this._RecordingDevice;}
			set{this._RecordingDevice = value;}
		}

		/// <summary>
		/// Power transmission line frequency in Hz
		/// </summary>
		[XmlAttribute]
		public int LineFrequency
		{
			get{return this._LineFrequency;}
			set{this._LineFrequency = value;}
		}

		/// <summary>
		/// date and time of the first data sample recorded
		/// </summary>
		[XmlAttribute]
		public DateTime FirstSampleDateTime
		{
			get{return this._FirstSampleDateTime;}
			set{this._FirstSampleDateTime = value;}
		}

		/// <summary>
		/// Fraction of the second for the FirstSampleDateTime.
		/// </summary>
		[XmlAttribute]
		public int FirstSampleTimeFraction
		{
			get{return this._FirstSampleTimeFraction;}
			set{this._FirstSampleTimeFraction = value;}
		}

		/// <summary>
		/// the trigger date and time
		/// </summary>
		[XmlAttribute]
		public DateTime TriggerDateTime
		{
			get{return this._TriggerDateTime;}
			set{this._TriggerDateTime = value;}
		}

		/// <summary>
		/// The trigger time fraction. The time fraction for the TriggerDateTime
		/// </summary>
		[XmlAttribute]
		public int TriggerTimeFraction
		{
			get{return this._TriggerTimeFraction;}
			set{this._TriggerTimeFraction = value;}
		}

		/// <summary>
		/// the comtrade revision year: 1991 or 1999
		/// </summary>
		[XmlAttribute]
		public int ComtradeVersion
		{
			get{return this._ComtradeVersion;}
			set{this._ComtradeVersion = value;}
		}

		/// <summary>
		/// The extension description for the Comtrade Extention
		/// </summary>
		[XmlAttribute]
		public string ExtensionDescription
		{
			get{return this._ExtensionDescription;}
			set{this._ExtensionDescription = value;}
		}

		/// <summary>
		/// The extension type for the Extention type
		/// </summary>
		[XmlAttribute]
		public string ExtensionType
		{
			get{return this._ExtensionType;}
			set{this._ExtensionType = value;}
		}

		/// <summary>
		/// The Extension version
		/// </summary>
		[XmlAttribute]
		public string ExtensionVersion
		{
			get{return this._ExtensionVersion;}
			set{this._ExtensionVersion = value;}
		}

		/// <summary>
		/// The extension text field.  An extra special field.
		/// </summary>
		[XmlAttribute]
		public string ExtensionText
		{
			get{return this._ExtensionText;}
			set{this._ExtensionText = value;}
		}

		/// <summary>
		/// The comtrade header text field.
		/// </summary>
		[XmlAttribute]
		public string HeaderText
		{
			get{return this._HeaderText;}
			set{this._HeaderText = value;}
		}

		/// <summary>
		/// The value by which to multiple the timestamps to get µs. Typically "10".
		/// </summary>
		/// <example>
		/// One Hundred Samples:
		/// 1,A1,1000,,,,1.0000,0.0000,P,,8750,9,175 <br></br>
		/// 100,Sample Chan A,.....				      <br></br>
		/// ...					                      <br></br>
		/// 1098 * 10 = 10980 µs				      <br></br>
		/// </example>
		[XmlAttribute]
		public double TimeStampMultiplier
		{
			get{return this._TimeStampMultiplier;}
			set{this._TimeStampMultiplier = value;}
		}

		// get or set the comtrade sample rate collection
		[XmlElement("ComtradeSampleRate")]
		public ComtradeSampleRateCollection ComtradeSampleRates
		{
			get{return this.m_cComtradeSampleRates;}
			set
			{
				// The setter copies the items into the existing collection instead of replacing
				// it, so the collection object and its place in Children stay the same.
				this.m_cComtradeSampleRates.Clear();
				this.m_cComtradeSampleRates.AddRange(value);
			}
		}
		#endregion Persistent Properties

		# region Non Persistent Object Properties
		/// <summary>
		/// Retrieves the Comtrade object that owns this Comtrade Header.
		/// </summary>
		[XmlIgnore]
		public Comtrade ParentComtrade
		{
			get{return (Comtrade)this._Parent;}
			set{this._Parent = value;}
		}

		[XmlIgnore]
		public override Object[] Children
		{
			get{return base.AddChildren(base.Children, new object[]{this.m_cComtradeSampleRates});}
		}

		#endregion Non Persistent Object Properties
		#region Non Persistent - Calculated Properties

		/// <summary>
		/// The sample count of the associated data records.
		/// </summary>
		public int SampleCount
		{
			get
			{
				// With no sample rates, the count is zero, and TotalDuration is then 0.
				if (this.ComtradeSampleRates.Count == 0)
					return 0;
				else
				{
					// return the last sample's end sample. (we have the most data at the last sample.)
					return this.ComtradeSampleRates[this.ComtradeSampleRates.Count-1].EndSample;
				}
			}
		}

		/// <summary>
		/// The maximum sample rate.  Meaning, the sample rate that has the highest fidelity of data collection.
		/// </summary>
		public int MaxSampleRate
		{
			get
			{
				int max = 0;

				foreach (ComtradeSampleRate csr in this.ComtradeSampleRates)
				{
					// Each rate is cut to an int, so 1200.5 Hz is reported as 1200.
					max = (int)Math.Max(max, csr.Rate);
				}

				return max;
			}
		}

		/// <summary>
		/// The total duration of the file.
		/// </summary>
		public int TotalDuration
		{
			get{return GetTrueTimeStamp(SampleCount);}
		}
		#endregion Non Persistent - Calculated Properties

		#region Public Methods
		/// <summary>
		/// Translates the timestamp, usually as µs-per-sample, into the actual time at a given sample.
		/// </summary>
		/// <param name="iSampleNumber">The sample number.</param>
		/// <returns>The actual time associated with a given sample time.</returns>
		/// <remarks>
		/// Concatenates all of the childen times together.
		/// </remarks>
		public int GetTrueTimeStamp(int iSampleNumber)
		{
			double duration = 0.0;
			int iPrevSample = 0;
			
			foreach (ComtradeSampleRate cSR in ComtradeSampleRates)
			{
				bool bBreak = false;
				int iDelta = cSR.EndSample - iPrevSample;

                // In the segment holding the sample, only the samples before it count, minus one;
                // a whole earlier segment adds (EndSample - previous EndSample) / Rate.
                if (iSampleNumber <= cSR.EndSample+1)
				{
					iDelta = iSampleNumber - iPrevSample -1;
					bBreak = true;
				}

				// A segment with a zero rate divides by zero and gives infinity, or NaN when
				// iDelta is also zero.
				duration += iDelta / cSR.Rate;

				iPrevSample = cSR.EndSample;

				if(bBreak)
				{
					break;
				}
			}

			// Seconds are turned into whole microseconds; with one 1000 Hz segment ending at 100,
			// sample 51 gives 50 / 1000 s = 50000.
			return (int)Math.Round(duration * 1000000);
		}

		#endregion Public Methods

	} 
}
