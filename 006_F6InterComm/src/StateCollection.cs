using System;

namespace F6InterComm
{
	/// <summary>
	///		Contains a collection of State objects.
	/// </summary>
	public class StateCollection : BusinessCollectionBase
	{
		/// <summary>
		/// Type-specific subscript.
		/// </summary>
		public State this[int index]
		{
			// The cast throws InvalidCastException if a non-State item was added through the base
			// collection.
			get { return (State)List[index]; }
		}

		/// <summary>
		/// Type-specific Add (replaces inherited Add()).
		/// </summary>
		public void Add(State item)
		{
			List.Add(item);
		}

		/// <summary>
		/// Type-specific AddRange (replaces inherited AddRange()).
		/// </summary>
		public void AddRange(StateCollection items)
		{
			// The cast goes through the base overload so that this call does not recurse into
			// itself.
			base.AddRange((BusinessCollectionBase)items);
		}

		/// <summary>
		/// Type-specific CopyTo (replaces inherited CopyTo()).
		/// </summary>
		public void CopyTo(State[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Type-specific IndexOf (replaces inherited IndexOf()).
		/// </summary>
		public int IndexOf(State item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Type-specific Insert (replaces inherited Insert()).
		/// </summary>
		public void Insert(int index, State item)
		{
			List.Insert(index, item);
		}

		/// <summary>
		/// Type-specific Remove (replaces inherited Remove()).
		/// </summary>
		public void Remove(State item)
		{
			List.Remove(item);
		}

		/// <summary>
		/// Type-specific Contains (replaces inherited Contains()).
		/// </summary>
		public bool Contains(State item)
		{
			return List.Contains(item);
		}
	}
}
