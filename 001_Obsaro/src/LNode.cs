/*
 * Models a named node that owns three lists of child items: FC, DO and DA objects. Each list has
 * two adders, one taking an existing object and one building a new one from a name. Each adder
 * silently skips an item whose name is already present. Each list also has a remover that deletes
 * by name. Only the DA list is exposed directly, through the DAs property, and changes made
 * through it bypass those checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    [Serializable()]
    public class LNode
    {
        public LNode(string LNName)
        {
            this.sLNName = LNName;
        }

        /// <summary>
        /// Leaves Name null until the setter is used.
        /// </summary>
        public LNode()
        {

        }
        string sLNName;
        public string Name
        {
            get { return sLNName; }
            set { sLNName = value; }
        }


        List<FC> _FCs = new List<FC>();
        #region FCs
        /// <summary>
        /// Skips the item if the list already Contains it or if any held FC has an equal Name, and
        /// returns without a signal either way. Example: with an FC named "ST" held, adding a
        /// different FC object named "ST" leaves the list at one entry.
        /// </summary>
        public void AddFC(FC item)
        {
            if (!_FCs.Contains(item))
            {
                foreach (FC ci in _FCs)
                {
                    if (ci.Name == item.Name)
                        return;
                }
                _FCs.Add(item);
            }
        }
        /// <summary>
        /// An index at or above Count makes the getter return null and the setter do nothing. A
        /// negative index passes the check and reaches List&lt;T&gt;, which throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FC this[int Index]
        {
            get
            {
                if (_FCs.Count > Index)
                    return _FCs[Index];
                else
                    return null;
            }
            set
            {
                if (_FCs.Count > Index)
                    _FCs[Index] = value;
            }
        }
        /// <summary>
        /// Builds a new FC only when no held FC has this name, so repeated calls with one name add
        /// it once.
        /// </summary>
        public void AddFC(string FCName)
        {
            foreach (FC item in _FCs)
            {
                if (item.Name == FCName)
                    return;
            }
            _FCs.Add(new FC(FCName));
        }
        /// <summary>
        /// Walks backwards so RemoveAt cannot shift entries the loop has not yet visited. Every FC
        /// with the name is removed, and an unknown name leaves the list unchanged.
        /// </summary>
        public void RemoveFC(string FCName)
        {
            for (int i = _FCs.Count - 1; i >= 0; i--)
            {
                if (_FCs[i].Name == FCName)
                    _FCs.RemoveAt(i);
            }
        }


        List<DO> _DOs = new List<DO>();
        /// <summary>
        /// Same rules as AddFC(FC): a held instance or a matching name means nothing is added.
        /// </summary>
        public void AddDO(DO item)
        {
            if (!_DOs.Contains(item))
            {
                foreach (DO di in _DOs)
                {
                    if (di.Name == item.Name)
                        return;
                }
                _DOs.Add(item);
            }
        }
        /// <summary>
        /// Out-of-range handling matches the FC indexer: at or above Count gives null.
        /// </summary>
        public DO GetDO(int Index)
        {
            if (_DOs.Count > Index)
                return _DOs[Index];
            else
                return null;
        }
        public void AddDO(string DOName)
        {
            foreach (DO item in _DOs)
            {
                if (item.Name == DOName)
                    return;
            }
            _DOs.Add(new DO(DOName));
        }
        public void RemoveDO(string DOName)
        {
            for (int i = _DOs.Count - 1; i >= 0; i--)
            {
                if (_DOs[i].Name == DOName)
                    _DOs.RemoveAt(i);
            }
        }

        List<DA> _DAs = new List<DA>();

        /// <summary>
        /// Returns the live list, so items added through it skip AddDA's duplicate-name check.
        /// Assigning a list replaces the one that AddDA and RemoveDA work on.
        /// </summary>
        public List<DA> DAs
        {
            get { return _DAs; }
            set { _DAs = value; }
        }
        public void AddDA(DA item)
        {
            if (!_DAs.Contains(item))
            {
                foreach (DA da in _DAs)
                {
                    if (da.Name == item.Name)
                        return;
                }
                _DAs.Add(item);
            }
        }
        public DA this[string DAName]
        {
            get
            {

                return null;
            }
            set
            {

            }

        }
        public void AddDA(string DAName)
        {
            foreach (DA item in _DAs)
            {
                if (item.Name == DAName)
                    return;
            }
            _DAs.Add(new DA(DAName));
        }
        /// <summary>
        /// Removes every DA whose Name matches, scanning from the end for the same reason as
        /// RemoveFC.
        /// </summary>
        public void RemoveDA(string DAName)
        {
            for (int i = _DAs.Count - 1; i >= 0; i--)
            {
                if (_DAs[i].Name == DAName)
                    _DAs.RemoveAt(i);
            }
        }
        #endregion
    }
}
