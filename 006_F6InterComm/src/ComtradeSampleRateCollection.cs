using System;

namespace F6InterComm
{
	/// <summary>
	/// Description: Encapsulates the collection of SampleRate
	/// Date Created: 4/4/2005
	/// </summary>
	public class ComtradeSampleRateCollection : BusinessCollectionBase
	{
		/// <summary>
		/// Gets the SampleRate at the specified index.
		/// </summary>
		/// <value></value>
		public ComtradeSampleRate this[int index]
		{
			// Read-only indexer. Items are changed only through Insert and Remove.
			get {return (ComtradeSampleRate) List[index];}
		}
		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Add(ComtradeSampleRate item) 
		{ 
			// Duplicates and nulls are accepted as-is.
			List.Add(item); 		
		}
		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="items">The items.</param>
		public void AddRange(ComtradeSampleRateCollection items) 
		{ 
			// Delegates to the base class, so any parent linking the base does applies here too.
			base.AddRange(items);
		}
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="index">The index.</param>
		public void CopyTo(ComtradeSampleRate[] array, int index) 
		{ 
			// The target array needs room for Count items starting at index.
			List.CopyTo(array, index); 
		}
		/// <summary>
		/// Indexes of.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public int IndexOf(ComtradeSampleRate item) 
		{ 
			// Returns -1 when the item is absent.
			return List.IndexOf(item); 
		}
		/// <summary>
		/// Inserts the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		public void Insert(int index, ComtradeSampleRate item) 
		{ 
			List.Insert(index, item); 
		}
		/// <summary>
		/// Removes the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Remove(ComtradeSampleRate item) 
		{ 
			List.Remove(item);
		}
		/// <summary>
		/// Determines whether [contains] [the specified item].
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>
		/// 	<c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(ComtradeSampleRate item) 
		{ 
			return List.Contains(item);
		}
	}
}
