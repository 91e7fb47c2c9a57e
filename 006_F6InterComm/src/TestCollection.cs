using System;

namespace F6InterComm
{
	/// <summary>
	///		Contains a collection of TestBase objects.
	/// </summary>
	public class TestCollection : BusinessCollectionBase
	{
		/// <summary>
		/// Type-specific subscript.
		/// </summary>
		public TestBase this[int index]
		{
			// The cast throws if an item that is not a TestBase was added through the base
			// collection.
			get { return (TestBase)List[index]; }
		}

		/// <summary>
		/// Type-specific Add (replaces inherited Add()).
		/// </summary>
		public void Add(TestBase item)
		{
			List.Add(item);
		}

		/// <summary>
		/// Type-specific AddRange (replaces inherited AddRange()).
		/// </summary>
		public void AddRange(TestCollection items)
		{
			// The cast goes through the base overload so that this call does not recurse into
			// itself.
			base.AddRange((BusinessCollectionBase)items);
		}

		/// <summary>
		/// Type-specific CopyTo (replaces inherited CopyTo()).
		/// </summary>
		public void CopyTo(TestBase[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Type-specific IndexOf (replaces inherited IndexOf()).
		/// </summary>
		public int IndexOf(TestBase item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Type-specific Insert (replaces inherited Insert()).
		/// </summary>
		public void Insert(int index, TestBase item)
		{
			List.Insert(index, item);
		}

		/// <summary>
		/// Type-specific Remove (replaces inherited Remove()).
		/// </summary>
		public void Remove(TestBase item)
		{
			List.Remove(item);
		}

		/// <summary>
		/// Type-specific Contains (replaces inherited Contains()).
		/// </summary>
		public bool Contains(TestBase item)
		{
			return List.Contains(item);
		}
	}
}
