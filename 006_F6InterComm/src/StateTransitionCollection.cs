/*
 * Typed wrapper over BusinessCollectionBase that holds StateTransition items and adds typed add,
 * insert, search and copy members.
 */
using System;
using System.Collections.Generic;

namespace F6InterComm
{
    public class StateTransitionCollection : BusinessCollectionBase
    {
        /// <summary>
        /// Get-only; to replace an item, use Remove and Insert.
        /// </summary>
        public StateTransition this[int index]
        {
            get { return (StateTransition)List[index]; }
        }

        public void Add(StateTransition item)
        {
            List.Add(item);
        }
        public void AddRange(StateTransitionCollection items)
        {
            // Passes the whole source collection to the base AddRange.
            base.AddRange(items);
        }
        public void CopyTo(StateTransition[] array, int index)
        {
            List.CopyTo(array, index);
        }
        public int IndexOf(StateTransition item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, StateTransition item)
        {
            List.Insert(index, item);
        }
        public void Remove(StateTransition item)
        {
            List.Remove(item);
        }
        public Boolean Contains(StateTransition item)
        {
            return List.Contains(item);
        }
    }
}
