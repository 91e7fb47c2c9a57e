using System;

namespace F6InterComm
{
	/// <summary>
	/// Description: Encapsulates the collection of Attachment
	/// Date Created: 4/4/2005
	/// </summary>
	public class AttachmentCollection : BusinessCollectionBase
	{
		/// <summary>
		/// Gets the attachment at the specified index.
		/// </summary>
		/// <value></value>
		public Attachment this[int index]
		{
			// Read-only indexer. Changes go through Add, Insert and Remove.
			get {return (Attachment) List[index];}
		}
		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Add(Attachment item) 
		{ 
			List.Add(item); 		
		}
		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="items">The items.</param>
		public void AddRange(AttachmentCollection items) 
		{ 
			// Used by the Notebook.Attachments setter after it clears the list.
			base.AddRange(items);
		}
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="index">The index.</param>
		public void CopyTo(Attachment[] array, int index) 
		{ 
			// The array needs room for Count items from index.
			List.CopyTo(array, index); 
		}
		/// <summary>
		/// Indexes of.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public int IndexOf(Attachment item) 
		{ 
			// Returns -1 if the attachment is absent.
			return List.IndexOf(item); 
		}
		/// <summary>
		/// Inserts the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		public void Insert(int index, Attachment item) 
		{ 
			List.Insert(index, item); 
		}
		/// <summary>
		/// Removes the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public void Remove(Attachment item) 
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
		public bool Contains(Attachment item) 
		{ 
			return List.Contains(item);
		}
	}
}
