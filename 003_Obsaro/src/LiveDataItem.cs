/*
 * Holds the latest received live value for one DA, along with its timestamps, quality, numbering,
 * source address and simulate flag, as plain get/set properties with no validation. Both
 * constructors bind the item to a DA and set IsNew to 1. Clone produces a field-by-field copy. The
 * class is marked Serializable, and two fields are OptionalField so that streams written without
 * them still deserialize.
 */
namespace Obsaro {
	using System;

	[Serializable()]
	public class LiveDataItem:ICloneable {	
		
		#region Class Data
		private int iItemNo = 0;
		//Item ID of the DA, TO be used for mapping DA to Material
		private int iStateNo = 0;
		private int iSequenceNo = 0;
		private int iMSgItemNo = 0;//goose msg item id
		private int iIsNew = 0;//1 RYG
		private int iItemIndex = 0;

		/// <summary>
		/// When deserializing data that lacks this field, the formatter skips it and it stays at
		/// the bool default, false.
		/// </summary>
		[System.Runtime.Serialization.OptionalField]
		private bool _SimulateBit;
		
		private string sLiveDataValue = string.Empty;
		private string sTimeStamp = string.Empty;
		private string sQuality = string.Empty;
		private string sTimeofLastChange = string.Empty;
		private string sTimeLastRecieved = string.Empty;
		/// <summary>
		/// Formatter deserialization does not run field initializers, so for data written without
		/// this field srcIPAddress comes back null rather than an empty string.
		/// </summary>
		[System.Runtime.Serialization.OptionalField]
		private string _srcIPAddress = string.Empty;//Source IP Address of the item received, gooe/GOOSE/MMS value

		#endregion

		#region Class Methods
		/// <summary>
		/// The setter stores whatever it is given, including null; nothing in this class checks the
		/// DA.
		/// </summary>
		private DA _DA;		
		public DA Da 
		{
			get
			{
				return _DA;
			}
			set
			{
				_DA=value;
			}
		}
		
		public int ItemNo //same as DA.ID..DA being added to the dataset and also added as an item to the LiveDataItems Collection, keep the same numbering
		{
			get 
			{
				return iItemNo;			
			}
			set
			{				
				iItemNo = value;
			}
		}

		public int ItemIndex //Same as itemNo, The numbering of each DA would be easy this way
		{
			get 
			{
				return iItemIndex;			
			}
			set
			{				
				iItemIndex = value;
			}
		}

		public string LiveDataValue 
		{
			get 
			{
				return sLiveDataValue;			
			}
			set
			{				
				sLiveDataValue = value;
			}

		}

		public string TimeStamp 
		{
			get 
			{
				return sTimeStamp;			
			}
			set
			{				
				sTimeStamp = value;
			}
		}
		public string Quality 
		{
			get 
			{
				return sQuality;			
			}

			set
			{				
				sQuality = value;
			}
		}
		public string TimeofLastChange 
		{
			get 
			{
				return sTimeofLastChange;			
			}
			set
			{				
				sTimeofLastChange = value;
			}
		}
		public string srcIPAddress 
		{
			get 
			{
				return _srcIPAddress;			
			}
			set
			{				
				_srcIPAddress = value;
			}
		}
		public int StateNo 
		{
			get 
			{
				return iStateNo;			
			}
			set
			{				
				iStateNo = value;
			}

		}

		public bool SimulateBit
		{
			get
			{
				return _SimulateBit;
			}
			set
			{
				_SimulateBit=value;
			}
		}
		public int SequenceNo
		{
			get 
			{
				return iSequenceNo;			
			}
			set
			{				
				iSequenceNo = value;
			}
		}
		public string TimeLastRecieved 
		{
			get 
			{
				return sTimeLastRecieved;			
			}
			set
			{				
				sTimeLastRecieved = value;
			}
		}

		public int MSgItemNo 
		{
			get 
			{
				return iMSgItemNo;			
			}
			set
			{				
				iMSgItemNo = value;
			}
		}
		public int IsNew
		{
			get 
			{
				return iIsNew;			
			}
			set
			{				
				iIsNew = value;
			}
		}
		#endregion Class Methods

		#region CTor/DTor

		/// <summary>
		/// Like the one-argument constructor, this sets only Da and IsNew; every other field keeps
		/// its initial value of 0, empty string or false.
		/// </summary>
		public LiveDataItem(DA	DA,LiveDataItems ParentColl) 
		{				
			this.Da = DA;
            this.IsNew = 1; // new item
		}

	    public LiveDataItem(DA DA)
	    {
            this.Da = DA;
            this.IsNew = 1; // new item
	    }

		#endregion CTor/DTor

		#region ICloneable Members

		/// <summary>
		/// Starts from the one-argument constructor and then overwrites every field, IsNew
		/// included, so a source item whose IsNew is 0 yields a clone with 0, not the constructor's
		/// 1.
		/// </summary>
		public object Clone()
		{			
			LiveDataItem liveDataItem= new LiveDataItem(this.Da);			
			liveDataItem.Da=this.Da;
			liveDataItem.IsNew=this.IsNew;
			liveDataItem.ItemIndex=this.ItemIndex;
			liveDataItem.ItemNo=this.ItemNo;
			liveDataItem.LiveDataValue=this.LiveDataValue;
			liveDataItem.MSgItemNo=this.MSgItemNo;
			liveDataItem.Quality=this.Quality;
			liveDataItem.SequenceNo=this.SequenceNo;
			liveDataItem.StateNo=this.StateNo;
			liveDataItem.TimeLastRecieved=this.TimeLastRecieved;
			liveDataItem.TimeofLastChange=this.TimeofLastChange;
			liveDataItem.TimeStamp=this.TimeStamp;
			liveDataItem.srcIPAddress=this.srcIPAddress;
			liveDataItem.SimulateBit=this.SimulateBit;
			return liveDataItem;
		}

		#endregion ICloneable Members
	}
}
