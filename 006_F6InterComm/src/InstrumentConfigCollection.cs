using System;

namespace F6InterComm
{
	/// <summary>
	/// Represents a strongly typed collection of <see cref="InstrumentConfiguration"/> objects.
	/// </summary>
	public class InstrumentConfigCollection : BusinessCollectionBase
	{
		/// <summary>
		///  Returns an <see cref="InstrumentConfiguration" />object at the specified index.
		/// </summary>
		public InstrumentConfiguration this[int index]  
		{
			get  
			{
				// The cast throws if the list holds another type.
				return (InstrumentConfiguration) this.List[index];
			}
		}

		/// <summary>
		/// Adds a  <see cref="InstrumentConfiguration" /> to the end of the collection.
		/// </summary>
		/// <param name="item">The  <see cref="InstrumentConfiguration" />
		/// to be added to the end of this collection. </param>
		public void Add(InstrumentConfiguration item)  
		{
			this.List.Add(item);
		}
		/// <summary>
		/// Adds a range of objects to the end of the collection.
		/// </summary>
		/// <param name="items"> Source of items to add to this collection.</param>
		public void AddRange(InstrumentConfigCollection items) 
		{
			// Items are appended in the source collection's order.
			base.AddRange(items);
		}
		/// <summary>
		/// Copies the contents of this collection to an array
		/// </summary>
		/// <param name="array">Array to contain the contents of this collection</param>
		/// <param name="index"> Starting array position.</param>
		public void CopyTo(InstrumentConfiguration[] array, int index) 
		{
			this.List.CopyTo(array, index);
		}
		/// <summary>
		/// Searches for the specified object and returns the zero-based index of 
		/// the first occurrence within the entire collection.
		/// </summary>
		/// <param name="item"> The  <see cref="InstrumentConfiguration" />
		/// object to locate in this collection.</param>
		/// <returns>
		/// If found its position  or if not present,it returns a value of -1.
		/// </returns>
		public int IndexOf(InstrumentConfiguration item)  
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an item  to this collection at the specified position.
		/// </summary>
		/// <param name="index"> The zero-based index at which item 
		/// should be inserted.</param>
		/// <param name="item">The  <see cref="InstrumentConfiguration" />
		/// object to insert.</param>
		public void Insert(int index, InstrumentConfiguration item)  
		{
			this.List.Insert(index, item);
		}

		/// <summary>
		/// Removes an item from this collection.
		/// </summary>
		/// <param name="item">The <see cref="InstrumentConfiguration" />
		/// object to remove from this collection.</param>
		public void Remove(InstrumentConfiguration item)  
		{
			this.List.Remove(item);
		}
		public bool Contains(InstrumentConfiguration item) 
		{
			return List.Contains(item);
		}
	}
}
