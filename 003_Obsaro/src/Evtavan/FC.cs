/*
 * Holds a named list of DO items and keeps their names unique when items are added. Both AddDO
 * overloads skip an item whose Name matches one already held, the indexer reads or replaces by
 * position, and RemoveDO drops the first item with a given name.
 */
namespace Evtavan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]    
    public class FC
    {
        private string sFCName;
        private List<DO> _DOs = new List<DO>();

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

        public void AddDO(DO item)
        {
            // The Contains check catches the same item, and the loop then rejects a different item
            // whose Name is already present, so this method never adds a second entry with an
            // existing name.
            if (!_DOs.Contains(item))
            {
                foreach (DO temp in _DOs)
                {
                    if (temp.Name == item.Name)
                        return;
                }

                _DOs.Add(item);
            }
        }

        public DO this[int Index]
        {
            get
            {
                // An index at or beyond Count returns null instead of throwing. The setter
                // likewise ignores it, and it stores the value without any name check.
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
            foreach (DO temp in _DOs)
            {
                if (temp.Name == DOName)
                    return;
            }
            _DOs.Add(new DO(DOName));
        }

        public void RemoveDO(string DOName)
        {
            foreach (DO temp in _DOs)
            {
                if (temp.Name == DOName)
                {
                    // Returning right after Remove matters, because continuing the foreach over a
                    // changed list would make the enumerator throw. A name that is absent changes
                    // nothing.
                    _DOs.Remove(temp);
                    return;
                }
            }
        }
    }
}
