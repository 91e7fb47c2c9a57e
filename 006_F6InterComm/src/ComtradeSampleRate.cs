using System.Xml;
using System.Xml.Serialization;

namespace F6InterComm
{
	public class ComtradeSampleRate : BusinessBase
	{
		/// <summary>
		/// EndSample closes a run of samples at this rate; SampleCount and GetTrueTimeStamp read
		/// these rates in collection order.
		/// </summary>
		private int	_EndSample;		// the endsample of the one sample rate in comtrade file
		private double _Rate;		// the data sampling rates in Hz
		/// <summary>
		/// The XML name of this field does not match its use; it is stored as it is and nothing
		/// shown reads it.
		/// </summary>
		private int	_RateMultiplier;	// the sample number that the new rate start to take effect

		/// <summary>
		/// The last sample in the data file associated with this sample rate.
		/// </summary>
		/// <remarks>
		/// The sample number represents "the last sample number associated with
		/// the sample rate given in this line" (from COMTRADE standard).
		/// </remarks>
		[XmlAttribute]
		public int EndSample
		{
			get{return this._EndSample;}
			set{this._EndSample = value;}
		}

		/// <summary>
		/// The data sampling rate in Hz
		/// </summary>
		[XmlAttribute]
		public double Rate
		{
			get{return this._Rate;}
			set{this._Rate = value;}
		}

		/// <summary>
		/// The point in time where the sampling rate takes effect.
		/// </summary>
		[XmlAttribute]
		public int RateMultiplier
		{
			get{return  this._RateMultiplier;}
			set{this._RateMultiplier = value;}
		}

		/// <summary>
		/// Retrieves the parent header of this sample rate.
		/// </summary>
		[XmlIgnore]
		public ComtradeHeader ParentHeader
		{
			// The cast throws if the parent is not a ComtradeHeader.
			get{return (ComtradeHeader)this._Parent;}
			set{this._Parent = value;}
		}
	}
}
