/*
 * Typed wrapper that keeps SourceStateValues items in the inherited List, casting on read and
 * passing each add, insert, remove, search and copy straight through to that list.
 */
using System;

namespace F6InterComm
{
	/// <summary>
	/// Summary description for SourceStateValuesCollection.
	/// </summary>
	public class SourceStateValuesCollection : BusinessCollectionBase
	{
		//-----Indexer-------------------------------------------------------------
		public SourceStateValues this[int index]
		{
			get {return (SourceStateValues) List[index];}
			// The setter replaces the item at index without setting the new item's parent state.
			set {List[index] = value;}
		}
		
		//-------------------------------------------------------------------------
		//-----Methods
		//-------------------------------------------------------------------------
		public void Add(SourceStateValues item) { List.Add(item); }
		/// <summary>
		/// Unlike the other members, this goes through the base class's AddRange rather than List.
		/// </summary>
		public void AddRange(SourceStateValuesCollection items) { base.AddRange(items); }
		public void CopyTo(SourceStateValues[] array, int index) { List.CopyTo(array, index); }
		public int IndexOf(SourceStateValues item) { return List.IndexOf(item); }
		public void Insert(int index, SourceStateValues item) { List.Insert(index, item); }
		public void Remove(SourceStateValues item) { List.Remove(item); }
		public bool Contains(SourceStateValues item) { return List.Contains(item); }
	}
}
