/*
 * Defines a serializable timer configuration record plus two typed collections. The record holds a
 * name, the state number that enables the timer, a sense contact and a start sample. One
 * collection of configurations sits directly on CollectionBase; the other, of results, sits on the
 * business collection base. The types only store values.
 */
using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	#region Timer Configurations
	[Serializable()]
	public class TimerConfiguration
	{	
		public enum FTimerState
		{
			TimerReset,
			TimerRunning,
			TimerStopped
		}

		private string _Name;
		private int _EnableAtStateNumber;
		private ObsaroColF6000Constants.F6xSenseContact _SenseContact;
		private long _StartAtSample;		

		public TimerConfiguration()
		{
		}

		public string Name
		{
			set
			{
				_Name = value;
			}
			get
			{
				return _Name;
			}
		}
	
		public int EnableAtStateNumber
		{
			set
			{
				_EnableAtStateNumber = value;
			}

			get
			{
				return _EnableAtStateNumber;
			}
		}
	
		public ObsaroColF6000Constants.F6xSenseContact SenseContact
		{
			set
			{
				_SenseContact = value;
			}

			get
			{
				return _SenseContact;
			}
			
		}

		public long StartAtSample
		{
			set
			{
				_StartAtSample = value;
			}

			get
			{
				return _StartAtSample;
			}
		}
	}
	#endregion

	#region Timer Collections

	/// <summary>
	/// Unlike TimerResultCollection, this one has a settable indexer, and Add returns the new
	/// item's position.
	/// </summary>
	[Serializable()]
	public class TimerConfigurationCollection : System.Collections.CollectionBase 
	{

		public TimerConfigurationCollection()
		{
		}

		// Allows addition to the collection
		public int Add(TimerConfiguration newTimerConfiguration)
		{
			// Returns the zero-based index where the item landed. CollectionBase rejects a null
			// item with ArgumentNullException.
			return(List.Add(newTimerConfiguration));
		}

		public TimerConfiguration this[int index]  
		{
			get  
			{
				return((TimerConfiguration)List[index]);
			}

			set  
			{
				List[index] = value;
			}
		}

		// Allows insertion into the collection
		public void Insert(int index, TimerConfiguration newTimerConfiguration)
		{
			List.Insert(index, newTimerConfiguration);
		}

		// Allows removal from the collection
		public void Remove(TimerConfiguration timerConfiguration)
		{
			// CollectionBase removes the first equal item and throws ArgumentException when none
			// is found.
			List.Remove(timerConfiguration);
		}

		public bool Contains(TimerConfiguration testTimerConfiguration) 
		{
			return(List.Contains(testTimerConfiguration));
		}
	}
	#endregion

	/// <summary>
	/// Read-only indexer; items change only through Add, AddRange, Insert and Remove.
	/// </summary>
	public class TimerResultCollection : BusinessCollectionBase
	{
		public TimerResult this[int index] 
		{
			get 
			{
				return (TimerResult)List[index];
			}
		}

		public void Add(TimerResult item) 
		{
			List.Add(item);
		}
	
		public void AddRange(TimerResultCollection items)
		{
			base.AddRange(items);
		}

		public void CopyTo(TimerResult[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(TimerResult item) 
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TimerResult item) 
		{
			List.Insert(index, item);
		}

		public void Remove(TimerResult item) 
		{
			List.Remove(item);
		}

		public bool Contains(TimerResult item) 
		{
			return List.Contains(item);
		}
	}
}
