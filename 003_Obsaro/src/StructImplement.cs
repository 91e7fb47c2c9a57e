/*
 * Groups runs of equal values in one column of a Syncfusion grid by inserting disabled brace rows,
 * "{" before a run and "}" after it, and shading each closed run with two alternating colors. The
 * constructor fixes the first column of the structure and the last column that shading reaches.
 * AddNewBraces scans one column, and each time it inserts a row it advances its loop counter and
 * row total past that row. InactiveRow disables each inserted row, and PaintColumn colors a run
 * once its "}" is placed. For an inner column, a run can close on an empty cell only when the
 * column to its left already holds a "}" on that row, so outer columns need their braces before
 * inner ones are processed.
 */
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;


namespace Obsaro
{
    /// <summary>
    /// Every row insertion and every shading change goes through the single grid passed to the
    /// constructor.
    /// </summary>
    class StructImplement
    {
        private GridControl SyncGridControl;
        /// <summary>
        /// A column equal to this index is treated as the outermost level. For any inner column,
        /// the shading of columns from here up to the one before it is copied onto each inserted
        /// row.
        /// </summary>
        private int iStrartColIndex;
        private int iEndColIndex;

        /// <summary>
        /// This Constructor
        /// </summary>
        /// <param name="SyncGridControl"></param>
        /// <param name="StrartColIndex"></param>
        public StructImplement(GridControl SyncGridControl, int StrartColIndex)
        {
            this.SyncGridControl = SyncGridControl;
            iStrartColIndex = StrartColIndex;
            // Shading spans nine columns from the start, so a start of 3 gives an end of 11, and
            // painting column 5 covers columns 5 to 11.
            iEndColIndex = StrartColIndex + 8;
        }

        /// <summary>
        /// This function will Add the new braces in grd control at the required index
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <param name="Color1"></param>
        /// <param name="Color2"></param>
        public void AddNewBraces(int ColIndex, Color Color1, Color Color2)
        {
            try
            {
                // The row total grows by one for each inserted row, so the loop still reaches the
                // data rows that the insertions pushed down.
                int iTotalRows = SyncGridControl.RowCount;
                // ioldcolor keeps the last nonempty value seen and ocurcolor the brace state,
                // where "}" means no group is open. iStartColorRw is the row of the open "{",
                // ocurcolr the last shade used, and bStart whether a group is open.
                string ioldcolor = "";
                string ocurcolor = "}";
                int iStartColorRw = 0;
                // LightBlue is only a seed: the first toggle gives Color1, or Color2 when Color1
                // is LightBlue itself.
                Color ocurcolr = Color.LightBlue;
                bool bStart = false;

                for (int i = 0; i < iTotalRows; i++)
                {
                    // Data begins at grid row 2, so cell i+2 is the current data row.
                    if (SyncGridControl[i + 2, ColIndex].Text.Length > 0)
                    {
                        if (SyncGridControl[i + 2, ColIndex].Text != ioldcolor)
                        {
                            // A "0" only closes the open group and opens no new one; with no group
                            // open it changes nothing.
                            if (SyncGridControl[i + 2, ColIndex].Text == "0")
                            {
                                if (bStart)
                                {
                                    //Insert New Row
                                    SyncGridControl.Rows.InsertRange(i + 2, 1);
                                    InactiveRow(i + 2);
                                    SyncGridControl[i + 2, ColIndex].Text = "}";
                                    if (ColIndex != iStrartColIndex)
                                    {
                                        for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                        {
                                            // The brace row takes the outer columns' shading from
                                            // the row above, so outer groups look unbroken across
                                            // it.
                                            SyncGridControl[i + 2, n].BackColor = SyncGridControl[i + 1, n].BackColor;
                                        }
                                    }
                                    if (ocurcolr == Color1)
                                        ocurcolr = Color2;
                                    else
                                        ocurcolr = Color1;
                                    PaintColumn(ocurcolr, iStartColorRw, i + 2, ColIndex);
                                    // After skipping the inserted row, i+2 points at the "0" row
                                    // again, which is then read into ioldcolor.
                                    i++;
                                    iTotalRows++;
                                    bStart = false;
                                    ioldcolor = SyncGridControl[i + 2, ColIndex].Text;
                                    ocurcolor = "}";
                                }

                            }
                            else
                            {
                                // A new nonzero value either opens the first group or closes the
                                // current group and opens the next one.
                                ioldcolor = SyncGridControl[i + 2, ColIndex].Text;
                                //Insert New Row
                                SyncGridControl.Rows.InsertRange(i + 2, 1);
                                InactiveRow(i + 2);
                                if (ocurcolor == "}")
                                {
                                    SyncGridControl[i + 2, ColIndex].Text = "{";
                                    iStartColorRw = i + 2;
                                    if (ColIndex != iStrartColIndex)
                                    {
                                        for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                        {
                                            SyncGridControl[i + 2, n].BackColor = SyncGridControl[i + 1, n].BackColor;
                                        }
                                    }
                                    
                                    ocurcolor = "{";
                                    i++;
                                    iTotalRows++;
                                    bStart = true;
                                }
                                else
                                {
                                    // For example, with values A, A, B from row 2, a "{" goes into
                                    // row 2 and A sits in rows 3 and 4. B then reaches row 5, so
                                    // this "}" goes into row 5, rows 2 to 5 are painted, a "{"
                                    // goes into row 6 and B moves to row 7.
                                    SyncGridControl[i + 2, ColIndex].Text = "}";
                                    if (ColIndex != iStrartColIndex)
                                    {
                                        for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                        {
                                            SyncGridControl[i + 2, n].BackColor = SyncGridControl[i + 1, n].BackColor;
                                        }
                                    }
                                    if (ocurcolr == Color1)
                                        ocurcolr = Color2;
                                    else
                                        ocurcolr = Color1;
                                    PaintColumn(ocurcolr, iStartColorRw, i + 2, ColIndex);
                                    SyncGridControl.Rows.InsertRange(i + 3, 1);
                                    InactiveRow(i + 3);
                                    SyncGridControl[i + 3, ColIndex].Text = "{";
                                    if (ColIndex != iStrartColIndex)
                                    {
                                        for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                        {
                                            SyncGridControl[i + 3, n].BackColor = SyncGridControl[i + 2, n].BackColor;
                                        }
                                    }
                                    ocurcolor = "{";
                                    iStartColorRw = i + 3;
                                    // Both inserted rows are skipped, so the next pass starts on
                                    // the row after the value that opened the new group.
                                    i = i + 2;
                                    iTotalRows = iTotalRows + 2;
                                    bStart = true;
                                }
                            }
                        }
                        else
                        {
                            // An equal value continues the run, so no row is inserted.
                            ioldcolor = SyncGridControl[i + 2, ColIndex].Text;
                        }
                    }
                    else
                    {
                        // Empty cells never update ioldcolor, so a value after a gap is compared
                        // with the value before the gap.
                        if (ColIndex != iStrartColIndex)
                        {
                            // An empty cell in a nested column closes the open group when the outer
                            // column holds "}" on this row and the previous row is not "0". This
                            // way an inner group ends together with its outer one.
                            if (bStart && SyncGridControl[i + 2, ColIndex - 1].Text == "}" && SyncGridControl[i + 1, ColIndex].Text != "0")
                            {
                                ocurcolor = "}";
                                //Insert New Row
                                SyncGridControl.Rows.InsertRange(i + 2, 1);
                                InactiveRow(i + 2);
                                SyncGridControl[i + 2, ColIndex].Text = "}";
                                if (ColIndex != iStrartColIndex)
                                {
                                    for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                    {
                                        SyncGridControl[i + 2, n].BackColor = SyncGridControl[i + 1, n].BackColor;
                                    }
                                }
                                if (ocurcolr == Color1)
                                    ocurcolr = Color2;
                                else
                                    ocurcolr = Color1;
                                PaintColumn(ocurcolr, iStartColorRw, i + 2, ColIndex);
                                i++;
                                iTotalRows++;
                                bStart = false;
                            }
                        }
                        else
                        {
                            // In the outermost column, an empty cell closes a group only if one is
                            // open.
                            if (ocurcolor == "{")
                            {
                                // This checks the grid's last row in this column; when it holds
                                // "0", the empty cell leaves the group open.
                                if (SyncGridControl[SyncGridControl.RowCount, ColIndex].Text != "0")
                                {
                                    ocurcolor = "}";
                                    //Insert New Row
                                    SyncGridControl.Rows.InsertRange(i + 2, 1);
                                    InactiveRow(i + 2);
                                    SyncGridControl[i + 2, ColIndex].Text = "}";
                                    if (ColIndex != iStrartColIndex)
                                    {
                                        for (int n = iStrartColIndex; n <= ColIndex - 1; n++)
                                        {
                                            SyncGridControl[i + 2, n].BackColor = SyncGridControl[i + 1, n].BackColor;
                                        }
                                    }
                                    if (ocurcolr == Color1)
                                        ocurcolr = Color2;
                                    else
                                        ocurcolr = Color1;
                                    PaintColumn(ocurcolr, iStartColorRw, i + 2, ColIndex);
                                    i++;
                                    iTotalRows++;
                                    bStart = false;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the scan and is logged with its stack trace, and rows
                // inserted before it stay in the grid.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Paint the Required Here
        /// </summary>
        /// <param name="oCurColor">out color</param>
        /// <param name="iStartColorRw">Start Scan Row Index</param>
        /// <param name="EndColorRw"></param>
        /// <param name="ColIndex"></param>
        private void PaintColumn(Color oCurColor, int iStartColorRw
            , int EndColorRw, int ColIndex)
        {
            // Both ends are inclusive, so the "{" and "}" rows take the run's color too.
            for (int nrow=iStartColorRw; nrow<=EndColorRw; nrow++)
            {
                Color oldcolr = SyncGridControl[nrow, ColIndex].BackColor;
                // Every column from ColIndex to iEndColIndex is recolored, so an inner column's
                // shade overwrites the outer shade on those rows.
                for (int ncol = ColIndex; ncol <= iEndColIndex; ncol++)
                {
                    SyncGridControl[nrow, ncol].BackColor = oCurColor;
                    Color oCurrentColr = SyncGridControl[nrow, ncol-1].BackColor;
                }

            }
        }

        /// <summary>
        /// Inactive Row
        /// </summary>
        /// <param name="RowIndx"></param>
        private void InactiveRow(int RowIndx)
        {
            //Inactive Row
            GridRangeStyle oStyle = new GridRangeStyle();
            // The disabled range covers columns 0 to 19 of the brace row, which sets it apart from
            // data rows.
            oStyle.Range = GridRangeInfo.Cells(RowIndx, 0, RowIndx, 19);
            oStyle.StyleInfo.Enabled = false;
            // The style is registered as a range style on the grid, which keeps the range and its
            // settings there after the local style object is disposed.
            SyncGridControl.RangeStyles.Add(oStyle);
            SyncGridControl[RowIndx, 19].Description = "";
            oStyle.Dispose();
           
        }



    }
}
