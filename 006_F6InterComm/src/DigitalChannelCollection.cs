/*
 * Typed wrapper over the business list for DigitalChannel items, with a lookup that can keep only
 * the channels flagged as in use.
 */
using System;
using System.Collections;

namespace F6InterComm
{
	public class DigitalChannelCollection : BusinessCollectionBase
	{
		/// <summary>
		/// When the flag is false every channel is returned; when true, only those with InUse set.
		/// Collection order is kept, and an empty collection gives an empty array.
		/// </summary>
		public DigitalChannel[] GetDigitalChannels(bool bOnlyIncludeChannelsInUse)
		{
			ArrayList oResultList = new ArrayList();
			
			foreach(DigitalChannel digitalChannel in this)
			{
				if(bOnlyIncludeChannelsInUse == false || digitalChannel.InUse)
				{
					oResultList.Add(digitalChannel);
				}
			}
			
			return (DigitalChannel[])(oResultList.ToArray(typeof(DigitalChannel)));
		}		

		public DigitalChannel this[int index] 
		{
			get 
			{
				return (DigitalChannel)List[index];
			}
		}

		public void Add(DigitalChannel item) 
		{
			List.Add(item);
		}
	
		public void AddRange(DigitalChannelCollection items)
		{
			base.AddRange(items);
		}

		public void CopyTo(DigitalChannel[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(DigitalChannel item) 
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, DigitalChannel item) 
		{
			List.Insert(index, item);
		}

		public void Remove(DigitalChannel item) 
		{
			List.Remove(item);
		}

		public bool Contains(DigitalChannel item) 
		{
			return List.Contains(item);
		}

		/// <summary>
		/// The array is new and sized to the current count, so resizing it leaves the collection
		/// alone, but the channel objects are shared.
		/// </summary>
		public DigitalChannel[] ToArray()
		{
			DigitalChannel[] aResultsArray = new DigitalChannel[List.Count];
			
			CopyTo(aResultsArray, 0);
			
			return aResultsArray;
		}
	}
}
