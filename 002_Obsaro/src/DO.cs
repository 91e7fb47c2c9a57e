/*
 * Builds a serializable tree of DO nodes, each holding child DOs and a list of DA attributes, with
 * links back through ParentDO. The add methods set those parent links. Child lookups and removals
 * by name ignore case, while DA name checks use exact == matching. Clone and CloneForLogging make
 * shallow copies: the lists are new, but they hold the same child and DA objects. Each copy points
 * at the original's parent but is not added to that parent's InnerDO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Obsaro
{
    [System.Serializable]
    public class DO :ICloneable
    {
        public IEDs.CompareStatuses CompareStatus
        {
            get { return _CompareStatus; }
            set { _CompareStatus = value; }
        }

        /// <summary>
        /// The setter only assigns the link; it does not add this node to the parent's InnerDO
        /// list.
        /// </summary>
        private DO _ParentDO = null;
        public DO ParentDO
        {
            get { return _ParentDO; }
            set { _ParentDO = value; }
        }

        /// <summary>
        /// Starts at 0 and is carried over by both clone methods; nothing else in this class reads
        /// it.
        /// </summary>
        private int iDADOIndex = 0;
        public int DADOIndex
        {
            get { return iDADOIndex; }
            set { iDADOIndex = value; }
        }

        private string sDOName;
        private string sDOID;
        /// <summary>
        /// Every new DO starts as New; neither clone method copies this field, so copies report New
        /// again.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        private List<DO> _InnerDO = new List<DO>();
        private List<DA> _DAs = new List<DA>();
        LEAF _sclLeaf;

        /// <summary>
        /// DOID starts equal to the name, but the two are separate fields, so a later Name change
        /// leaves DOID as it was.
        /// </summary>
        public DO(string DOName)
        {
            sDOName = DOName;
            this.DOID = DOName;
        }

        public string DOID
        {
            get { return this.sDOID; }
            set { this.sDOID = value; }
        }
        public string Name
        {
            get { return this.sDOName; }
            set { this.sDOName = value; }
        }

        public List<DO> InnerDO
        {
            set { this._InnerDO = value; }
            get { return this._InnerDO; }
        }

        public LEAF SclLeaf
        {
            set { this._sclLeaf = value; }
            get { return this._sclLeaf; }
        }

        /// <summary>
        /// Out-of-range reads return null and out-of-range writes are ignored. A negative index
        /// passes the Count check, for example Count 2 &gt; -1, so List then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DO this[int Index]
        {
            get
            {
                if (this._InnerDO.Count > Index)
                {
                    return this._InnerDO[Index];
                }
                else
                    return null;
            }
            set
            {
                if (this._InnerDO.Count > Index)
                {
                    this._InnerDO[Index] = value;
                }
            }
        }

        /// <summary>
        /// Returns the first child whose name matches ignoring case, so "pos" finds "Pos"; returns
        /// null when none matches. A child with a null Name makes Equals throw.
        /// </summary>
        public DO this[string DoName]
        {
            get
            {
                foreach (DO item in this._InnerDO)
                {
                    if (item.Name.Equals(DoName, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a new DO to contorl/status/setting
        /// </summary>
        /// <param name="DOName"></param>
        public DO AddDO(string DOName)
        {
            foreach (DO item in this._InnerDO)
            {
                if (item.Name.Equals(DOName, StringComparison.OrdinalIgnoreCase) == true)
                {
                }
            }
            // A new child is created and appended each time, whatever names already exist, and is
            // returned to the caller already parented to this node.
            DO newDO=new DO(DOName);
            newDO._ParentDO = this;
            _InnerDO.Add(newDO);
            return newDO;
        }

        /// <summary>
        /// Contains skips a node already in the list; DO does not override Equals, so this is a
        /// reference check. An item that already has a parent keeps it, even though it is now also
        /// listed here.
        /// </summary>
        public void AddDO(DO item)
        {
            if (!_InnerDO.Contains(item))
            {
                 if (item.ParentDO == null)
                    item._ParentDO = this;
                _InnerDO.Add(item);
            }
        }

        /// <summary>
        /// Compares references, not names; returns -1 when the node is not a direct child.
        /// </summary>
        public int IndexofDO(DO _do)
        {
            for (int i = 0; i < this.InnerDO.Count; i++)
            {
                if (this.InnerDO[i] == _do)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes only the first child whose name matches ignoring case. The break is required
        /// because changing the list inside foreach would throw InvalidOperationException on the
        /// next step.
        /// </summary>
        public void RemoveDO(string DOName)
        {
            foreach (DO item in this._InnerDO)
            {
                if (item.Name.Equals(DOName, StringComparison.OrdinalIgnoreCase) == true)
                {
                    this._InnerDO.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Indexes at or past Count are ignored, so nothing is removed.
        /// </summary>
        public void RemoveDOAt(int Index)
        {
            if (this._InnerDO.Count > Index)
            {
                this._InnerDO.RemoveAt(Index);
            }
        }

        public List<DA> DAs
        {
            set { this._DAs = value; }
            get { return this._DAs; }
        }

        /// <summary>
        /// Unlike AddDO(DO), this always overwrites the DA's ParentDO, even when the DA already had
        /// a parent.
        /// </summary>
        public void AddDA(DA item)
        {
            if (!_DAs.Contains(item))
            {
                item.ParentDO = this;
                this._DAs.Add(item);
            }
        }
        /// <summary>
        /// A name that already exists, matched case-sensitively, makes the method return without
        /// adding and without telling the caller.
        /// </summary>
        public void AddDA(string DAName, DataSet dataset)
        {
            foreach (DA item in this._DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            DA daItem = new DA(DAName, dataset);
            daItem.ParentDO = this;
            this._DAs.Add(daItem);
        }

        /// <summary>
        /// Same duplicate-name rule as the overload above; a new DA is built with the given data
        /// type.
        /// </summary>
        public void AddDA(string DAName, DA.DataTypes Type, DataSet dataset)
        {
            foreach (DA item in this._DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            DA daItem = new DA(DAName,Type, dataset);
            daItem.ParentDO = this;
            this._DAs.Add(daItem);
        }
        /// <summary>
        /// Same duplicate-name rule; the SCL details string is passed to the DA constructor
        /// unchanged.
        /// </summary>
        public void AddDA(string DAName, DA.DataTypes Type, string SCLDetails, DataSet dataset)
        {
            foreach (DA item in this._DAs)
            {
                if (item.Name == DAName)
                {
                    return;
                }
            }

            DA daItem = new DA(DAName, Type, SCLDetails, dataset);
            daItem.ParentDO = this;
            this._DAs.Add(daItem);
        }

        /// <summary>
        /// Name matching is case-sensitive here, unlike RemoveDO. The break stops after the first
        /// removal, before foreach can fail on the changed list.
        /// </summary>
        public void RemoveDA(string DAName)
        {
            foreach (DA item in this._DAs)
            {
                if (item.Name == DAName)
                {
                    this._DAs.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first entry that == matches the given DA; nothing happens if none matches.
        /// </summary>
        public void RemoveDA(DA _da)
        {
            foreach (DA item in this._DAs)
            {
                if (item == _da)
                {
                    this._DAs.Remove(item);
                    break;
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The copy gets new lists holding the same child and DA objects, so changes to a shared
        /// child show in both trees. CompareStatus and SclLeaf are not copied.
        /// </summary>
        public object Clone()
        {
            DO clonedDO = new DO(this.Name);

            if (this.ParentDO != null)
            {
                clonedDO.ParentDO = this.ParentDO;
            }
            clonedDO.DADOIndex = this.DADOIndex;
            clonedDO.DOID = this.DOID;
            // The list properties have public setters, so these checks cover a list that was
            // replaced with null.
            if (InnerDO != null)
            {
                clonedDO.InnerDO = this.InnerDO.ToList();
            }
            if (DAs != null)
            {
                clonedDO.DAs = this.DAs.ToList();
            }

            return clonedDO;
        }

        #endregion


        /// <summary>
        /// Copies the same fields as Clone, but returns the DO type directly and assigns ParentDO
        /// even when it is null.
        /// </summary>
        public DO CloneForLogging()
        {
            DO clonedDO = new DO(this.Name);
            clonedDO.ParentDO = this.ParentDO;
            clonedDO.DADOIndex = this.DADOIndex;
            clonedDO.DOID = this.DOID;
            if (InnerDO != null)
            {
                clonedDO.InnerDO = this.InnerDO.ToList();
            }
            if (DAs != null)
            {
                clonedDO.DAs = this.DAs.ToList();
            }

            return clonedDO;
        }
    }


}
