/*
 * MergeColumn describes a run of columns as text plus a start and end index. MergeColumns keeps
 * these in a list with no duplicates. Both indexes begin at 1. Each setter checks the new value
 * against the other index, so the order of assignments matters. A rejected value shows an error
 * box and leaves the property as it was.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Obsaro
{
    public class MergeColumn
    {
        string _Text;
        /// <summary>
        /// Together with _EndIndex this starts at 1, so a new instance always spans a single
        /// column, 1 to 1.
        /// </summary>
        int _StartIndex=1;
        int _EndIndex=1;

        public MergeColumn()
        {
            
        }
        public int StartIndex
        {
            get
            {
                return _StartIndex;
            }
            // A value above EndIndex is refused. To move a new instance to 3..5, set EndIndex = 5
            // first and then StartIndex = 3. Setting StartIndex = 3 first fails, because 3 > 1.
            set
            {
                if (value > EndIndex)
                {
                    MessageBox.Show("Please enter the Start Index less than End Index", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (value < 1)
                {
                    MessageBox.Show("Please enter the Start Index greater than '0' ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _StartIndex=value;
            }
        }
        public int EndIndex
        {
            get
            {
                return _EndIndex;
            }
            // The lower bound is the current StartIndex, so widening to the right always works,
            // but an EndIndex below StartIndex is refused.
            set
            {
                if (value < StartIndex)
                {
                    MessageBox.Show("Please enter the end Index greater than start Index", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (value < 1)
                {
                    MessageBox.Show("Please enter the Start Index greater than '0' ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _EndIndex=value;
            }
        }
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text=value;
            }

        }
    }

    /// <summary>
    /// Keeps MergeColumn items in CollectionBase's inner list, which the indexer, Add and both
    /// RemoveCol overloads use.
    /// </summary>
    public class MergeColumns : System.Collections.CollectionBase
    {
        public MergeColumn this[int Index]
        {
            get
            {
                // The as cast returns null instead of throwing if the stored item is not a
                // MergeColumn.
                return List[Index] as MergeColumn;
            }
            set
            {
                List[Index] = value;
            }
        }
        public void Add(MergeColumn item)
        {
            // MergeColumn does not override Equals, so Contains compares references. Two different
            // instances with the same indexes can both be added.
            if (!List.Contains(item))
            {
                List.Add(item);
            }
        }
        public void RemoveCol(MergeColumn item)
        {
            if (List.Contains(item))
            {
                List.Remove(item);
            }
        }
        public void RemoveCol(int Index)
        {
            // An index at or past Count is ignored. A negative index still reaches RemoveAt, which
            // throws.
            if (List.Count > Index)
            {
                List.RemoveAt(Index);
            }
        }

    }
}
