using System;

namespace F6InterComm
{
	using System;

	/// <summary>
	/// Represents a strongly typed collection of <see cref="WiredOutput"/> objects.
	/// </summary>
	public class WiredOutputCollection : BusinessCollectionBase
	{
		/// <summary>
		///  Returns an <see cref="WiredOutput" />object at the specified index.
		/// </summary>
		public WiredOutput this[int index]  
		{
            get { return (WiredOutput)this.List[index]; }
        }

		/// <summary>
		/// Adds a  <see cref="WiredOutput" /> to the end of the collection.
		/// </summary>
		/// <param name="item">The  <see cref="WiredOutput" />
		/// to be added to the end of this collection. </param>
		public void Add(WiredOutput item)  
		{
			this.List.Add(item);
		}
		/// <summary>
		/// Adds a range of objects to the end of the collection.
		/// </summary>
		/// <param name="items"> Source of items to add to this collection.</param>
        public void AddRange(WiredOutputCollection items)
        {
            base.AddRange(items);
        }                
		/// <summary>
		/// Copies the contents of this collection to an array
		/// </summary>
		/// <param name="array">Array to contain the contents of this collection</param>
		/// <param name="index"> Starting array position.</param>
		public void CopyTo(WiredOutput[] array, int index) 
		{
			this.List.CopyTo(array, index);
		}
		/// <summary>
		/// Searches for the specified object and returns the zero-based index of 
		/// the first occurrence within the entire collection.
		/// </summary>
		/// <param name="item"> The  <see cref="WiredOutput" />
		/// object to locate in this collection.</param>
		/// <returns>
		/// If found its position  or if not present,it returns a value of -1.
		/// </returns>
		public int IndexOf(WiredOutput item)  
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an item  to this collection at the specified position.
		/// </summary>
		/// <param name="index"> The zero-based index at which item 
		/// should be inserted.</param>
		/// <param name="item">The  <see cref="WiredOutput" />
		/// object to insert.</param>
		public void Insert(int index, WiredOutput item)  
		{
			this.List.Insert(index, item);
		}

		/// <summary>
		/// Removes an item from this collection.
		/// </summary>
		/// <param name="item">The <see cref="WiredOutput" />
		/// object to remove from this collection.</param>
		public void Remove(WiredOutput item)  
		{
			this.List.Remove(item);
		}
		public bool Contains(WiredOutput item) 
		{
			return List.Contains(item);
		}

        public String GetFirstUnusedOutput()
        {
            // Scans LP1..LP16 and returns the first name no output uses, or an empty string when
            // all 16 are taken.
            for (int i = 0; i < 16; i++)
            {
                String compareWith = String.Format("LP{0}",i+1);
                bool used = false;
                foreach (WiredOutput wiredOutput in this)
                {
                    if (compareWith == wiredOutput.ChannelID)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                    return compareWith;
            }
            return "";
        }

	}
}
