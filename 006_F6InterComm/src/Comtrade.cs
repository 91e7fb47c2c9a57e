/*
 * Holds one recording: a header, digital and analog channels, test messages and an optional
 * per-sample timestamp array, each mapped to an XML element. SetSampleInterval resamples every
 * channel onto an evenly spaced grid. Analog values are linearly interpolated between neighbouring
 * source samples, and digital values take the nearer neighbour. It then drops TimeStamps and
 * replaces the header's sample-rate list with a single fixed rate. Duration and GetTimeStamp read
 * TimeStamps when the header's MaxSampleRate is zero and the header otherwise, so the array must
 * be filled in that case.
 */
using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	public class Comtrade : BusinessBase
	{
		private ComtradeHeader m_oComtradeHeader = new ComtradeHeader();
		private DigitalChannelCollection m_cDigitalChannels = new DigitalChannelCollection();
		private AnalogChannelCollection m_cAnalogChannels = new AnalogChannelCollection();
		private TestMessageCollection m_cTestMessages = new TestMessageCollection();
		private int[] m_aiTimeStamps;

		[XmlElement("Header")]
		public ComtradeHeader ComtradeHeader
		{
			get {return m_oComtradeHeader;}
			set {m_oComtradeHeader = value;}
		}
		
		[XmlElement("DigitalChannel")]
		public DigitalChannelCollection DigitalChannels
		{
			get {return m_cDigitalChannels;}
			// Copies into the existing collection instead of swapping the reference, so the
			// instance handed to Children stays the same one.
			set 
			{
				m_cDigitalChannels.Clear();
				m_cDigitalChannels.AddRange(value);
			}
		}

		[XmlElement("AnalogChannel")]
		public AnalogChannelCollection AnalogChannels
		{
			get {return m_cAnalogChannels;}
			set
			{
				m_cAnalogChannels.Clear();
				m_cAnalogChannels.AddRange(value);
			}
		}

		[XmlElement("test-message")]
		public TestMessageCollection TestMessages
		{
			get {return m_cTestMessages;}
			set
			{
				m_cTestMessages.Clear();
				m_cTestMessages.AddRange(value);
			}
		}

		[XmlElement("TimeStamps")]
		public int[] TimeStamps
		{
			get {return m_aiTimeStamps;}
			set {m_aiTimeStamps = value;}
		}

		[XmlIgnore]
		public override object[] Children 
		{
			get 
			{
				return this.AddChildren(base.Children, 
					new Object[] {m_oComtradeHeader, m_cDigitalChannels, m_cAnalogChannels, m_cTestMessages});
			}
		}

		/// <summary>
		/// Requires a non-empty TimeStamps when MaxSampleRate is zero, since it reads the last
		/// entry.
		/// </summary>
		public int Duration 
		{
			get 
			{
				if(this.ComtradeHeader.MaxSampleRate == 0)
					return TimeStamps[TimeStamps.Length-1];
				return this.ComtradeHeader.TotalDuration;
			}
		}

		public void SetSampleInterval(int iInterval)
		{
			// Both ends are counted: Duration 1000 and iInterval 250 give 5 samples, at 0, 250,
			// 500, 750 and 1000. An iInterval of zero throws DivideByZeroException here.
			int icSample = Duration/iInterval + 1;

			foreach(AnalogChannel analogChannel in AnalogChannels)
				SetAnalogSampleInterval(analogChannel, iInterval, icSample);
			foreach(DigitalChannel digitalChannel in DigitalChannels)
				SetDigitalSampleInterval(digitalChannel, iInterval, icSample);
			// Channels must be resampled before this point, because the helpers still read
			// TimeStamps and the old rate list.
			TimeStamps = null;
			this.ComtradeHeader.ComtradeSampleRates.Clear();
			ComtradeSampleRate oSample = new ComtradeSampleRate();
			oSample.EndSample = icSample;
			// For example, an interval of 250 gives a rate of 4000.
			oSample.Rate = 1000000.0/iInterval;
			oSample.ParentHeader = this.ComtradeHeader;
			this.ComtradeHeader.ComtradeSampleRates.Add(oSample);
		}

		public int GetTimeStamp(int iSampleNumber)
		{
			// Sample numbers are 1-based, so sample 1 reads TimeStamps[0].
			if(this.ComtradeHeader.MaxSampleRate == 0)
				return TimeStamps[iSampleNumber - 1];
			return this.ComtradeHeader.GetTrueTimeStamp(iSampleNumber);
		}

		/// <summary>
		/// Walks consecutive source samples and emits every grid point that falls in each segment.
		/// For example, values 10 at t=0 and 30 at t=100 with interval 50 give 10, 20 and 30.
		/// iNextSample carries over between segments, so each grid point is written once.
		/// </summary>
		private void SetAnalogSampleInterval(AnalogChannel Channel, int iInterval, int icSamples)
		{
			int[] aiOldData = Channel.Data;
			int[] aiNewData = new int[icSamples];
			int icSource = this.ComtradeHeader.SampleCount;
			int iOldTimeStamp = 0;
			int iSampleRateIndex = 0;
			ComtradeSampleRate oSampleRate = this.ComtradeHeader.ComtradeSampleRates[0];
			int iNextSample = 0;
			int iDestSampleCount = 0;

			for(int i = 1; i < icSource; i++)
			{
				int iNextTimeStamp;
				if(oSampleRate.Rate == 0)
					iNextTimeStamp = TimeStamps[i];
				else
					iNextTimeStamp = this.ComtradeHeader.GetTrueTimeStamp(i + 1);

				// The timestamp of sample i is already taken from the old rate before moving on to
				// the next rate entry.
				if(i == oSampleRate.EndSample)
					oSampleRate = this.ComtradeHeader.ComtradeSampleRates[++iSampleRateIndex];

				//I'm going to assume that aiOldData[0] is valid..
				double dLastValue = aiOldData[i-1];
				double dCurrentValue = aiOldData[i];
				int iDelta = iNextTimeStamp - iOldTimeStamp;

				for(; iNextSample <= iNextTimeStamp;)
				{
					double dValue = dLastValue + ((dCurrentValue - dLastValue)*(iNextSample - iOldTimeStamp))/(iDelta);
					// Math.Round defaults to banker's rounding, so 20.5 becomes 20 and 21.5
					// becomes 22.
					aiNewData[iDestSampleCount++] = (int)Math.Round(dValue);
					iNextSample += iInterval;
				}

				iOldTimeStamp = iNextTimeStamp;
			}

			Channel.Data = aiNewData;
		}

		/// <summary>
		/// Nearest-neighbour counterpart of the analog resampler. In segment 0..100, a point at 50
		/// fails the strict less-than test, so ties take bEnd.
		/// </summary>
		private void SetDigitalSampleInterval(DigitalChannel Channel, int iInterval, int icSamples)
		{
			bool[] abOldData = Channel.Data;
			bool[] abNewData = new bool[icSamples];
			int icSource = this.ComtradeHeader.SampleCount;
			int iOldTimeStamp = 0;
			int iSampleRateIndex = 0;
			ComtradeSampleRate oSampleRate = this.ComtradeHeader.ComtradeSampleRates[0];
			int iCurrentSample = 0;
			int iDestSampleCount = 0;

			for(int i = 1; i < icSource; i++)
			{
				int iNextTimeStamp;
				if(oSampleRate.Rate == 0)
					iNextTimeStamp = TimeStamps[i];
				else
					iNextTimeStamp = this.ComtradeHeader.GetTrueTimeStamp(i + 1);

				if(i == oSampleRate.EndSample)
					oSampleRate = this.ComtradeHeader.ComtradeSampleRates[++iSampleRateIndex];

				bool bStart = abOldData[i-1];
				bool bEnd = abOldData[i];

				for(; iCurrentSample <= iNextTimeStamp;)
				{
					bool bValue;
					if(iCurrentSample - iOldTimeStamp < iNextTimeStamp - iCurrentSample)
						bValue = bStart;
					else
						bValue = bEnd;
					abNewData[iDestSampleCount++] = bValue;
					iCurrentSample += iInterval;
				}
				iOldTimeStamp = iNextTimeStamp;
			}

			Channel.Data = abNewData;
		}
	}

	
}
