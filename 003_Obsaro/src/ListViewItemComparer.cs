/*
 * Orders ListView rows by the text of a single column. Compare first checks that both arguments
 * are ListViewItems with a sub-item at the column index. It then takes the two texts, swapping
 * them for any sort order other than Ascending, and passes them to CompareVals. CompareVals reads
 * them according to the column type given to the constructor. Numeric or date text that cannot be
 * parsed is logged, and the two rows then compare as equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// It implements the non-generic IComparer, so it can be assigned to
    /// ListView.ListViewItemSorter, and each call receives two rows as objects.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        // To Manage Sorting of Columns Values.
        public enum ColValueType
        {
            AlphaNumeric,
            Numeric,
            Date
        }

        // Set Column Value Type
        ColValueType ColType;

        // Initialize SortType
        private SortOrder _SortOrder;

        /// <summary>
        /// This is a zero-based sub-item index. Sub-item 0 holds the item's own text, so 0 sorts by
        /// the first column.
        /// </summary>
        private int ColIndex = 0;

        /// <summary>
        /// Column, value type and order are fixed for each instance, so changing the sort column or
        /// direction needs a new comparer.
        /// </summary>
        public ListViewItemComparer(ColValueType ColType, SortOrder Sortorder, int ColIndex)
        {
            this.ColType = ColType;
            this._SortOrder = Sortorder;
            this.ColIndex = ColIndex;
        }
        public int Compare(object x, object y)
        {
            string X = "";
            string Y = "";
            // A null argument, a non-ListViewItem or a row that lacks the column returns -1, so x
            // is placed first in either sort order.
            if (x == null || y == null)
            {
                return -1;
            }
            ListViewItem itemX = x as ListViewItem;
            if (itemX == null)
            {
                return -1;
            }
            ListViewItem itemY = y as ListViewItem;
            if (itemY == null)
            {
                return -1;
            }
            if (itemX.SubItems.Count <= ColIndex)
            {
                return -1;
            }
            if (itemX.SubItems[ColIndex] == null)
            {
                return -1;
            }
            if (itemY.SubItems.Count <= ColIndex)
            {
                return -1;
            }
            if (itemY.SubItems[ColIndex] == null)
            {
                return -1;
            }

            // For Descending or None, the two texts are swapped, so the ascending result from
            // CompareVals comes out reversed. For example, "a" against "b" yields 1 instead of -1.
            if (_SortOrder == SortOrder.Ascending)
            {
                X = itemX.SubItems[ColIndex].Text;
                Y = itemY.SubItems[ColIndex].Text;
            }
            else
            {
                Y = itemX.SubItems[ColIndex].Text;
                X = itemY.SubItems[ColIndex].Text;
            }

            return CompareVals(X, Y);
        }

        /// <summary>
        /// To compare Values in each two rows cell 
        /// </summary>
        /// <param name="sItemValX"></param>
        /// <param name="sItemValY"></param>
        /// <returns>return 1 if X is greater than Y and return -1 if Y is greater than X</returns>
        private int CompareVals(string sItemValX, string sItemValY)
        {
            int iRetVal = 0;

            switch (ColType)
            {
                case ColValueType.AlphaNumeric:
                    // This is a culture-sensitive comparison under the current culture.
                    iRetVal = string.Compare(sItemValX, sItemValY);
                    break;
                case ColValueType.Date:
                    try
                    {
                        DateTime dTimeX;
                        // Parsing tries the current culture first, and only then the fixed
                        // month-first, 12-hour pattern under the invariant culture.
                        bool bRetVal = DateTime.TryParse(sItemValX, out dTimeX);
                        if (!bRetVal)
                        {
                            // If this exact parse also fails, it throws FormatException, which is
                            // caught below.
                            dTimeX = DateTime.ParseExact(sItemValX, "MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                        }
                        DateTime dTimeY;
                        bRetVal = DateTime.TryParse(sItemValY, out dTimeY);
                        if (!bRetVal)
                        {
                            dTimeY = DateTime.ParseExact(sItemValY, "MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                        }
                        iRetVal = DateTime.Compare(dTimeX, dTimeY);
                    }
                    catch (Exception ex)
                    {
                        // After a parse failure iRetVal is still 0, so the two rows count as
                        // equal.
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                    break;
                case ColValueType.Numeric:
                    try
                    {
                        // Compares the integer before the first space, so "12 ms" is read as 12.
                        // Equal values return 0. A value with no space, or one that
                        // is not numeric, throws, and the result then stays 0.
                        if (int.Parse(sItemValX.Substring(0, sItemValX.IndexOf(" "))) > int.Parse(sItemValY.Substring(0, sItemValY.IndexOf(" "))))
                        {
                            iRetVal = 1;
                        }
                        else if (int.Parse(sItemValX.Substring(0, sItemValX.IndexOf(" "))) < int.Parse(sItemValY.Substring(0, sItemValY.IndexOf(" "))))
                        {
                            iRetVal = -1;
                        }

                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                    break;
            }
            return iRetVal;
        }
    }
}
