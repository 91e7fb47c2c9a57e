/*
 * Typed TimerBase wrapper over BusinessCollectionBase. Each member forwards to the base List, or
 * to the base class for AddRange, and items are cast back to TimerBase on read.
 */
using System;

namespace F6InterComm
{
    /// <summary>
    /// Collection of timers.
    /// </summary>
    public class TimerCollection : F6InterComm.BusinessCollectionBase
    {
        /// <summary>
        /// The indexer is read-only, so items are changed only through Insert and Remove, not by
        /// assignment.
        /// </summary>
        public TimerBase this[int index]
        {
            get { return (TimerBase)List[index]; }
        }

        public void Add(TimerBase item)
        {
            List.Add(item);
        }

        public void AddRange(TimerCollection items)
        {
            base.AddRange(items);
        }

        public void CopyTo(TimerBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(TimerBase item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, TimerBase item)
        {
            List.Insert(index, item);
        }

        public void Remove(TimerBase item)
        {
            List.Remove(item);
        }

        public bool Contains(TimerBase item)
        {
            return List.Contains(item);
        }
    }
}
