// Collection Class: SourceConfigurationCollection
// Date Created   : 2006/10/9

using System;
using System.Reflection;
using System.Collections;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Summary description for SourceConfigurationCollection.
	/// </summary>
	[Serializable]
	public class SourceConfigurationCollection : CollectionBase
	{
		//-----Indexer-------------------------------------------------------------
        /// <summary>
        /// Gets or sets a <see cref="SourceConfigurationCollection"/> in this collection.
        /// In C#, this property allows you to use indexat (&ltobject&gt) notation.
        /// </summary>
		public SourceConfiguration this[int index]
		{
			// Throws ArgumentOutOfRangeException for an index outside 0..Count-1. The cast throws
			// if the slot holds another type.
			get { return (SourceConfiguration)base.List[index]; }
			set { base.List[index] = value; }
		}

		//-------------------------------------------------------------------------
		//-----Methods
		//-------------------------------------------------------------------------
		/// <summary>
		/// Adds a <see cref="SourceConfigurationCollection"/> item to the collection.
		/// </summary>
		public Int32 Add(SourceConfiguration newSourceConfiguration)
		{
			// Returns the index at which the item was stored. Duplicates and nulls are not
			// rejected.
			return base.List.Add(newSourceConfiguration);
		}
		/// <summary>
		/// Adds a range of <see cref="SourceConfiguration"/> objects to the collection.
		/// </summary>
		public void AddRange(SourceConfigurationCollection sourceConfigurations)
		{
			if (sourceConfigurations == null)
				throw new ArgumentNullException("sourceConfigurations");

			// Items are appended in source order, so existing indexes stay valid.
			foreach(SourceConfiguration sourceConfiguration in sourceConfigurations)
				this.Add(sourceConfiguration);
		}
		/// <summary>
		/// Inserts a <see cref="SourceConfigurationCollection"/> item at the specified collection index location.
		/// </summary>
		public void Insert(Int32 index, SourceConfiguration newSourceConfiguration)
		{
			List.Insert(index, newSourceConfiguration);
		}
		/// <summary>
		/// Removes the first occurrence of the <see cref="SourceConfigurationCollection"/> item from the collection.
		/// </summary>
		public void Remove(SourceConfiguration sourceConfiguration)
		{
			List.Remove(sourceConfiguration);
		}

		/// <summary>
		/// Indicates whether the collection contains the specified <see cref="SourceConfigurationCollection"/> item.
		/// </summary>
		public bool Contains(SourceConfiguration testSourceConfiguration)
		{
			return List.Contains(testSourceConfiguration);
		}

        //---Get SourceConfiguration
		public SourceConfiguration GetSourceConfiguration (string sourceLabel)
		{
			foreach (SourceConfiguration setting in this)
			{
				if (setting.SourceLabel == sourceLabel)
				{
					return setting;
				}
			}
			// A missing label is logged and then thrown as ArgumentException. Callers get an
			// exception, never null.
			ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
			ArgumentException ex = new ArgumentException("Error");
			log.Error(ex.ToString());
			throw ex;
		}

		/// <summary>
		/// Throws through GetSourceConfiguration when no entry has the label, leaving nothing
		/// changed.
		/// </summary>
		public void SetConfiguratedRange(string sourceLabel, int range)
		{
			SourceConfiguration setting = GetSourceConfiguration ( sourceLabel);
			setting.ConfiguredRange = range;
		}

		/// <summary>
		/// The argument named range is stored as the resolution.
		/// </summary>
		public void SetConfiguratedResolution(string sourceLabel, int range)
		{
			SourceConfiguration setting = GetSourceConfiguration ( sourceLabel);
			setting.ConfiguredResolution= range;
		}

	}
}
