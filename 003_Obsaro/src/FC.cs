/*
 * Keeps a named, serializable list of DO objects for one FC, adding a DO only when no held DO has
 * the same Name. It gives index access by position and removal by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    [Serializable]
    public class FC
    {
        private string sFCName;
        public FC(string FCName)
        {

            sFCName = FCName;
        }

        public string Name
        {
            get
            {
                return sFCName;
            }
            set
            {
                sFCName = value;
            }
        }

        /// <summary>
        /// Insertion order is kept, so indexer positions follow the order in which DOs were added.
        /// </summary>
        List<DO> _DOs= new List<DO>();
        /// <summary>
        /// The item is skipped if this exact instance is already held or any held DO shares its
        /// Name.
        /// </summary>
        public void AddDO(DO item)
        {
            if (!_DOs.Contains(item))
            {
                foreach (DO existingDO in _DOs)
                {
                    if (existingDO.Name == item.Name)
                        return;
                }
                _DOs.Add(item);
            }
        }
        /// <summary>
        /// Get returns null and set does nothing when Index is at or past Count; for example, Index
        /// 3 with three DOs held.
        /// </summary>
        public DO this[int Index]
        {
            get
            {
                if (_DOs.Count > Index)
                    return _DOs[Index];
                else
                    return null;
            }
            set
            {
                if (_DOs.Count > Index)
                    _DOs[Index] = value;
            }
        }
        public void AddDO(string DOName)
        {
            foreach (DO existingDO in _DOs)
            {
                if (existingDO.Name == DOName)
                    return;
            }
            _DOs.Add(new DO(DOName));
        }

        public void RemoveDO(string DOName)
        {
            foreach (DO existingDO in _DOs)
            {
                if (existingDO.Name == DOName)
                {
                    // Returning right after Remove ends the foreach, since continuing over a
                    // changed list throws InvalidOperationException. Only the first DO with that
                    // name is removed.
                    _DOs.Remove(existingDO);
                    return;
                }
            }
        }
    }
}
