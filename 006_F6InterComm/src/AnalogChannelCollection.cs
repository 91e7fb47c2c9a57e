using System;
using System.Collections;

namespace F6InterComm
{
	/// <summary>
	/// Represents a strongly typed collection of <see cref="AnalogChannel"/> objects.
	/// </summary>
	public class AnalogChannelCollection : BusinessCollectionBase
	{
		/// <summary>
		/// Returns an array of voltage sources.
		/// </summary>
		/// <param name="bOnlyIncludeChannelsInUse">Flag specifying to include all sources or
		/// only sources that are currently  enabled.</param>
		/// <returns>An array of channels, empty if no channels of that type are present.</returns>
		public AnalogChannel [] GetVoltageChannels(bool bOnlyIncludeChannelsInUse)
		{
			// Voltage channels in collection order; passing true drops channels that are not in
			// use.
			ArrayList oList = new ArrayList();

			foreach (AnalogChannel oChannel in this)	
				if (oChannel.IsVoltage)
					if (!bOnlyIncludeChannelsInUse || oChannel.InUse)
						oList.Add(oChannel);
					
			// The typed ToArray always returns an array, empty when nothing matches, never null.
			return ((AnalogChannel [])oList.ToArray(typeof(AnalogChannel)));
		}

		/// <summary>
		/// Returns an array of current sources.
		/// </summary>
		/// <param name="bOnlyIncludeChannelsInUse">Flag specifying to include all sources or
		/// only sources that are currently  enabled.</param>
		/// <returns>An array of channels, empty if no channels of that type are present.</returns>
		public AnalogChannel [] GetCurrentChannels(bool bOnlyIncludeChannelsInUse)
		{
			// Current channels in collection order, filtered by InUse the same way as voltage
			// channels.
			ArrayList oList = new ArrayList();

			foreach (AnalogChannel oChannel in this)	
				if (oChannel.IsCurrent)
					if (!bOnlyIncludeChannelsInUse || oChannel.InUse)
						oList.Add(oChannel);
					
			return ((AnalogChannel [])oList.ToArray(typeof(AnalogChannel)));
		}
		/// <summary>
		/// Returns an array of Analog sources.
		/// </summary>
		/// <param name="bOnlyIncludeChannelsInUse">Flag specifying to include all sources or
		/// only sources that are currently  enabled.</param>
		/// <returns>An array of channels, empty if no channels of that type are present.</returns>
		public AnalogChannel [] GetAnalogChannels(bool bOnlyIncludeChannelsInUse)
		{
			// Every channel regardless of type; only the InUse flag filters.
			ArrayList oList = new ArrayList();

			foreach (AnalogChannel oChannel in this)	
				if (!bOnlyIncludeChannelsInUse || oChannel.InUse)
					oList.Add(oChannel);
					
			return ((AnalogChannel [])oList.ToArray(typeof(AnalogChannel)));
		}
		/// <summary>
		///  Returns an <see cref="AnalogChannel" />object at the specified index.
		/// </summary>
		public AnalogChannel this[int index]  
		{
			get  
			{
				// The cast throws InvalidCastException if a non-AnalogChannel was stored through
				// the base list.
				return (AnalogChannel) this.List[index];
			}
		}

		/// <summary>
		/// Adds a  <see cref="AnalogChannel" /> to the end of the collection.
		/// </summary>
		/// <param name="item">The  <see cref="AnalogChannel" />
		/// to be added to the end of this collection. </param>
		public void Add(AnalogChannel item)  
		{
			this.List.Add(item);
		}
		/// <summary>
		/// Adds a range of objects to the end of the collection.
		/// </summary>
		/// <param name="items"> Source of items to add to this collection.</param>
		public void AddRange(AnalogChannelCollection items) 
		{
			// Items are appended in the source collection's order.
			base.AddRange(items);
		}
		/// <summary>
		/// Copies the contents of this collection to an array
		/// </summary>
		/// <param name="array">Array to contain the contents of this collection</param>
		/// <param name="index"> Starting array position.</param>
		public void CopyTo(AnalogChannel[] array, int index) 
		{
			this.List.CopyTo(array, index);
		}
		/// <summary>
		/// Searches for the specified object and returns the zero-based index of 
		/// the first occurrence within the entire collection.
		/// </summary>
		/// <param name="item"> The  <see cref="AnalogChannel" />
		/// object to locate in this collection.</param>
		/// <returns>
		/// If found its position  or if not present,it returns a value of -1.
		/// </returns>
		public int IndexOf(AnalogChannel item)  
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an item  to this collection at the specified position.
		/// </summary>
		/// <param name="index"> The zero-based index at which item 
		/// should be inserted.</param>
		/// <param name="item">The  <see cref="AnalogChannel" />
		/// object to insert.</param>
		public void Insert(int index, AnalogChannel item)  
		{
			this.List.Insert(index, item);
		}

		/// <summary>
		/// Removes an item from this collection.
		/// </summary>
		/// <param name="item">The <see cref="AnalogChannel" />
		/// object to remove from this collection.</param>
		public void Remove(AnalogChannel item)  
		{
			this.List.Remove(item);
		}
		public bool Contains(AnalogChannel item) 
		{
			return List.Contains(item);
		}
        /// <summary>
        /// Converts the Analog Channels to 
        /// an array of AnalogChannel objects.
        /// </summary>
        /// <returns>
        /// An array with same number and order of AnalogChannel 
        /// objects as contained in this collection.
        /// Returns empty array if the collection is empty.
        /// </returns>
        public AnalogChannel[] ToArray()
        {
            // Sized from the current count, so the copy is a snapshot; channels added later are
            // not in it.
            AnalogChannel[] ans = new AnalogChannel[this.List.Count];
            this.CopyTo(ans, 0);
            return ans;
        }
	}
}
