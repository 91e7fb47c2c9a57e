#region Using directive

using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using System.Net.Sockets;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator;
using Obsaro.Class.SCL.SclGenerator.IEDDetails.Service;
using Obsaro.Class.SCL.SclGenerator.IEDDetails;

#endregion

namespace Obsaro
{
    public partial class frmWidgetConf : Form
    {
        //This method is used to clear all fileds
        #region clear fields

        private void ClearFields()
        {
            // Detaches the preview widget and its three display bindings, then resets the stored
            // entry for the current cell. m_iWidgetRowPos and m_iWidgetColPos must already point
            // at that cell.
            try
            {
                propertyGrid1.SelectedObject = new WidgetEmptyPropertyWindow(m_WidgetCntnr);
                grpBxPreview.Controls.Remove(m_WidgetCntnr);
                if (m_WidgetCntnr.DisplayVal1.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal1.DataItem = null;
                }
                if (m_WidgetCntnr.DisplayVal2.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal2.DataItem = null;
                }
                if (m_WidgetCntnr.DisplayVal3.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal3.DataItem = null;
                }
                clearSingleWidgetInfo();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Resets entry 2 onward of the current cell's list to the empty-cell defaults. Slot 2
        /// holding "21" is the marker that every other handler reads as a blank cell. Slots 0 and 1
        /// are not touched here.
        /// </summary>
        private void clearSingleWidgetInfo()
        {
            try
            {

                // Once slot 2 is "21", MouseDown refuses to start a drag from this cell and
                // MouseUp treats it as a blank drop target.
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][2] = "21";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][3] = "0";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][5] = "0";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][6] = "Black";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][7] = "Gray";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][8] = "SteelBlue";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][9] = "SlateGray";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][10] = "0";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][11] = "0";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][12] = "0";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][18] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][23] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][24] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][25] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][26] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][27] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][28] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][29] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][30] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][31] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][32] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][33] = "";
                // Slots 34 to 36 and 42 to 43 default to "true". These values match the blank
                // template that ArrangeTempArray builds.
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][34] = "true";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][35] = "true";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][36] = "true";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][41] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][42] = "true";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][43] = "true";
                // Slots 37 to 40 are written a second time with the same values, so these lines do
                // not change the result.
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = "";
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = "";
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a drag only when the press lands on a cell that is not blank ("21"). With Ctrl
        /// held, bHitCtrl is set and the drop becomes a copy, so the source cell is kept.
        /// </summary>
        private void grdAnnuanciationView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left && Control.ModifierKeys != Keys.Control)
                {
                    DataGridView.HitTestInfo info = grdAnnuanciationView.HitTest(e.X, e.Y);
                   
                    // The hit test must be a Cell before the row and column are used as indexes.
                    // Headers return -1, which would throw here.
                    if ((info.Type == DataGridViewHitTestType.Cell) && (m_WidgetItemsColl[info.RowIndex, info.ColumnIndex][2].ToString() != "21"))
                    {
                        bHitLeft = true;
                        bHitCtrl = false;
                        iCurCellColNum = info.ColumnIndex;
                        iCurCellRowNum = info.RowIndex;
                    }
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Left && Control.ModifierKeys == Keys.Control)
                {
                    DataGridView.HitTestInfo info = grdAnnuanciationView.HitTest(e.X, e.Y);
                    
                    if ((info.Type == DataGridViewHitTestType.Cell) && (m_WidgetItemsColl[info.RowIndex, info.ColumnIndex][2].ToString() != "21"))
                    {
                        bHitLeft = true;
                        bHitCtrl = true;
                        iCurCellColNum = info.ColumnIndex;
                        iCurCellRowNum = info.RowIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// While a drag is active, the cell under the pointer is selected so the user sees the drop
        /// target. Positions outside any cell are ignored.
        /// </summary>
        private void grdAnnuanciationView_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bHitLeft)
                {
                    this.Cursor = Cursors.Hand;
                    DataGridView.HitTestInfo curCell = grdAnnuanciationView.HitTest(e.X, e.Y);
                    if (curCell.Type == DataGridViewHitTestType.Cell)
                    {
                        grdAnnuanciationView.Rows[curCell.RowIndex].Cells[curCell.ColumnIndex].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Ends a drag. A drop on the source cell does nothing. A copy (Ctrl) onto an occupied cell
        /// is refused. Otherwise the grid is flattened, rearranged and written back.
        /// </summary>
        private void grdAnnuanciationView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (bHitLeft == true)
                {
                    // The flag is cleared before any early return, so a cancelled drop cannot
                    // leave the drag active.
                    bHitLeft = false;
                    bool IsDestnBlank = false;
                    this.Cursor = Cursors.Default;
                    DataGridView.HitTestInfo curCell = grdAnnuanciationView.HitTest(e.X, e.Y);
                    if (curCell.Type == DataGridViewHitTestType.Cell)
                    {
                        if (iCurCellColNum == curCell.ColumnIndex && iCurCellRowNum == curCell.RowIndex)
                        {
                            return;
                        }
                        if (m_WidgetItemsColl[curCell.RowIndex, curCell.ColumnIndex][2].ToString() == "21")
                        {
                            IsDestnBlank = true;
                        }
                        // A Ctrl-drag may only target a blank cell. If the copy were allowed here,
                        // it would overwrite the widget in the destination.
                        if (!IsDestnBlank == true && bHitCtrl == true)
                        {
                            MessageBox.Show(clrDest, Warning);
                            bHitLeft = bHitCtrl = false;
                            return;
                        }
                        grdAnnuanciationView.Rows[curCell.RowIndex].Cells[curCell.ColumnIndex].Selected = true;
                        // Cell colours are set ahead of time to match the result.
                        // CopyWidgetTempToItems sets them again from slot 2.
                        grdAnnuanciationView.Rows[iCurCellRowNum].Cells[iCurCellColNum].Style.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
                        grdAnnuanciationView.Rows[curCell.RowIndex].Cells[curCell.ColumnIndex].Style.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        CopyWidgetItemsToTemp(m_WidgetItemsColl, m_TempWidgetItems);
                        ArrangeTempArray(iCurCellRowNum, iCurCellColNum, curCell.RowIndex, curCell.ColumnIndex, IsDestnBlank);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Flattens the grid into Destination in row-major order. For example, with 4 columns, cell
        /// (1,2) goes to index 6. Destination must hold at least Rows*Columns lists, each as long
        /// as the source lists, because entries are assigned by index and never added.
        /// </summary>
        private void CopyWidgetItemsToTemp(ArrayList[,] Source, ArrayList[] Destination)
        {
            try
            {
                int iCounter = 0;
                for (int Row = 0; Row < grdAnnuanciationView.Rows.Count; Row++)
                {
                    for (int Col = 0; Col < grdAnnuanciationView.Columns.Count; Col++)
                    {
                        for (int Index = 0; Index < m_WidgetItemsColl[Row, Col].Count; Index++)
                        {
                            Destination[iCounter][Index] = Source[Row, Col][Index];
                        }
                        iCounter++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The reverse of CopyWidgetItemsToTemp, using the same row-major order. While copying, it
        /// recolours each cell: cells whose slot 2 is "21" get the blank colour, all others get the
        /// occupied colour.
        /// </summary>
        private void CopyWidgetTempToItems()
        {
            try
            {
                int iCounter = 0;
                for (int Row = 0; Row < grdAnnuanciationView.Rows.Count; Row++)
                {
                    for (int Col = 0; Col < grdAnnuanciationView.Columns.Count; Col++)
                    {
                        for (int Index = 0; Index < m_WidgetItemsColl[Row, Col].Count; Index++)
                        {
                            m_WidgetItemsColl[Row, Col][Index] = m_TempWidgetItems[iCounter][Index];


                            if (Index == 2)
                            {
                                if (m_WidgetItemsColl[Row, Col][Index].ToString() != "21")
                                {
                                    grdAnnuanciationView.Rows[Row].Cells[Col].Style.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                                }
                                else
                                {
                                    grdAnnuanciationView.Rows[Row].Cells[Col].Style.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
                                }
                            }
                        }
                        iCounter++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Moves or copies the widget at the source cell to the destination cell in the flat array.
        /// The flat index is row*ColumnCount+col, so this must match the order used by
        /// CopyWidgetItemsToTemp.
        /// </summary>
        private void ArrangeTempArray(int SourceRow, int SourceCol, int DestnRow, int DestnCol, bool IsDestnBlank)
        {
            try
            {
                int iSource = SourceRow * grdAnnuanciationView.ColumnCount + SourceCol;
                int iDestn = DestnRow * grdAnnuanciationView.ColumnCount + DestnCol;
                // Temp begins as a full blank entry. This gives it the same length as a cell list,
                // so the indexed writes below stay in range.
                ArrayList Temp = new ArrayList();

                Temp.Add(SourceRow);
                Temp.Add(SourceCol);
                Temp.Add((int)WidgetContainer.eWidgetType.None);
                Temp.Add("0");//this is the Value of the widget

                Temp.Add("");
                Temp.Add("0");

                Temp.Add("SteelBlue");
                Temp.Add("Gray");
                Temp.Add("SteelBlue");
                Temp.Add("SlateGray");

                Temp.Add("0");
                Temp.Add("0");
                Temp.Add("0");

                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");

                Temp.Add("true");
                Temp.Add("true");
                Temp.Add("true");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("true");
                Temp.Add("true");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");
                Temp.Add("");

                // When the destination is occupied, the source widget is lifted out and every
                // entry between source and destination shifts one step toward the gap. The widget
                // then lands at the destination, and the order of the others is kept. For example,
                // moving index 2 to index 5 shifts entries 3, 4 and 5 down to 2, 3 and 4, and
                // places the widget at 5.
                if (IsDestnBlank == false)
                {
                    if (iSource < iDestn)
                    {
                        for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                        {
                            Temp[Index] = m_TempWidgetItems[iSource][Index];
                        }
                        // The loop runs forward so each entry is read before it is overwritten.
                        // Running it backward would copy the same entry all the way along.
                        for (int Row = iSource; Row < iDestn; Row++)
                        {
                            for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                            {
                                m_TempWidgetItems[Row][Index] = m_TempWidgetItems[Row + 1][Index];
                            }
                        }
                        for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                        {
                            m_TempWidgetItems[iDestn][Index] = Temp[Index];
                        }
                    }
                    else if (iSource > iDestn)
                    {
                        for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                        {
                            Temp[Index] = m_TempWidgetItems[iSource][Index];
                        }
                        // This loop runs backward for the same reason as the forward loop above.
                        for (int Row = iSource; Row > iDestn; Row--)
                        {
                            for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                            {
                                m_TempWidgetItems[Row][Index] = m_TempWidgetItems[Row - 1][Index];
                            }
                        }
                        for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                        {
                            m_TempWidgetItems[iDestn][Index] = Temp[Index];
                        }
                    }
                }
                else
                {
                    // When the destination is blank, the widget is copied there directly. For a
                    // plain move, the source is then marked blank with "21"; a Ctrl copy leaves
                    // the source unchanged.
                    for (int Index = 0; Index < m_TempWidgetItems[iSource].Count; Index++)
                    {
                        m_TempWidgetItems[iDestn][Index] = m_TempWidgetItems[iSource][Index];
                    }
                    if (bHitCtrl == false)
                    {
                        m_TempWidgetItems[iSource][2] = "21";
                    }
                }
                CopyWidgetTempToItems();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks for confirmation before closing unless bCanClose is set or the global hard-stop
        /// flag is on. Answering No cancels the close.
        /// </summary>
        private void frmWidgetConf_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bCanClose && !m_GlobalVars.hardStop)
            {
                if (MessageBox.Show(sCloseMsg1, Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion


        #region Button Click Events
        #region Clear

        private void btnClearACell_Click(object sender, EventArgs e)
        {

            string str2 = "Do you want to clear the cells?";
            try
            {
                // The English text is kept as the fallback when the localized resource cannot be
                // loaded.
                string strTemp = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager rm = new ResourceManager(strTemp, typeof(frmParent).Assembly);
                str2 = rm.GetString("frmWidgetConfString2");
            }
            catch
            {

            }
            if (MessageBox.Show(str2, Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                clearCell();
            }
        }

        /// <summary>
        /// Clears the cell at m_iWidgetRowPos and m_iWidgetColPos, the cell last selected through
        /// CellClick.
        /// </summary>
        private void clearCell()
        {
            try
            {
                ClearFields();
                grdAnnuanciationView.Rows[m_iWidgetRowPos].Cells[m_iWidgetColPos].Style.BackColor = SystemColors.InactiveCaptionText;
                if (m_WidgetCntnr != null)
                {
                    grpBxPreview.Controls.Remove(m_WidgetCntnr);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnClearConf_Click(object sender, EventArgs e)
        {
            string str2 = "Do you want to clear all the cells?";
            try
            {
                string strTemp = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager rm = new ResourceManager(strTemp, typeof(frmParent).Assembly);
                str2 = rm.GetString("frmWidgetConfString3");
            }
            catch
            {

            }
            if (MessageBox.Show(str2, Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                clearAll();
            }
        }

        /// <summary>
        /// Rebuilds the whole item array, paints every cell blank and detaches the preview. It then
        /// sets bCanClose, so closing the form no longer asks for confirmation.
        /// </summary>
        private void clearAll()
        {
            try
            {
                InitailizeWidgetItemsArray();
                for (int iRow = 0; iRow < grdAnnuanciationView.Rows.Count; iRow++)
                {
                    for (int iCol = 0; iCol < grdAnnuanciationView.Columns.Count; iCol++)
                    {
                        grdAnnuanciationView.Rows[iRow].Cells[iCol].Style.BackColor = SystemColors.InactiveCaptionText;
                    }
                }
                ClearFields();
                if (m_WidgetCntnr.DisplayVal1.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal1.DataItem = null;
                }
                if (m_WidgetCntnr.DisplayVal2.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal2.DataItem = null;
                }
                if (m_WidgetCntnr.DisplayVal3.DataItem != null)
                {
                    m_WidgetCntnr.DisplayVal3.DataItem = null;
                }
                if (grpBxPreview.Controls.Count > 0)
                {
                    grpBxPreview.Controls.Remove(m_WidgetCntnr);
                }
                bCanClose = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        #endregion



        /// <summary>
        /// Selecting the "Create New Config..." text runs the selection handler. If that text is
        /// already showing, the handler is called directly, since setting the same text again would
        /// not fire it.
        /// </summary>
        private void btnAddNewFile_Click(object sender, EventArgs e)
        {
            txtCreateNewFileName.Text = "";

            if (cmbFileName.Text == sCreateNewConfig)
            {
                cmbFileName_SelectedIndexChanged(null, null);
            }
            else
            {
                cmbFileName.Text = sCreateNewConfig;
            }
        }

        private void btnFileNameCancel_Click(object sender, EventArgs e)
        {
            cmbFileName.Text = "";
            grpBxNewFileName.Visible = false;
            cmbFileName.Focus();
            gBox_List.Visible = true;
        }

        #endregion

        #region Grid_Resizing

        /// <summary>
        /// Spreads the available width and height evenly over the columns and rows. The division is
        /// integer, so the remainder is dropped. For example, width 500 over 3 columns gives 166
        /// each. One pixel is taken off each row height.
        /// </summary>
        public void SetGridSize()
        {
            grdAnnuanciationView.Dock = DockStyle.Fill;
            // An empty grid returns early, which also avoids dividing by zero.
            if (grdAnnuanciationView.Rows.Count == 0 || grdAnnuanciationView.Columns.Count == 0)
            {
                return;
            }
            for (int j = 0; j < grdAnnuanciationView.Columns.Count; j++)
            {
                grdAnnuanciationView.Columns[j].Width = (int)Math.Truncate((double)(grdAnnuanciationView.Width / grdAnnuanciationView.Columns.Count));
            }
            for (int i = 0; i < grdAnnuanciationView.Rows.Count; i++)
            {
                grdAnnuanciationView.Rows[i].Height = (int)(Math.Truncate((double)(grdAnnuanciationView.Height / grdAnnuanciationView.Rows.Count)) - 1);
            }
        }

        #endregion

        #region set default data grid cells

        /// <summary>
        /// Resizes the grid to nRows by nCols. Cells that are removed have their stored entries
        /// reset first, so stale widgets cannot reappear when the grid grows again.
        /// </summary>
        private void setDefDatGrdCells(int nRows, int nCols)
        {
            // First, if reducing the number of wiget columns, send widget to preview (0,0), and clean out the old data
            if (nCols < grdAnnuanciationView.ColumnCount)
            {
                // Columns are removed from the last one down, so the remaining column indexes stay
                // valid while the loop runs.
                for (int col = grdAnnuanciationView.ColumnCount - 1; col >= nCols; col--)
                {
                    for (int row = 0; row < grdAnnuanciationView.RowCount; row++)
                    {
                        DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(col, row);
                        this.grdAnnuanciationView_CellClick(null, args);
                        // Set these sparingly to a clean state.  Cleaning out the array items is dependant
                        // on these being part of our target data source.
                        m_iWidgetColPos = col;
                        m_iWidgetRowPos = row;
                        clearSingleWidgetInfo();
                    }


                    grdAnnuanciationView.Columns.RemoveAt(col);
                    
                }
                // The cursor is reset to (0,0) because the cell it last pointed at may no longer
                // exist.
                m_iWidgetColPos = 0;
                m_iWidgetRowPos = 0;

            }
            // if we are increasing the number of widget columns, just add the appropriate number of columns
            else
            {
                for (int col = grdAnnuanciationView.ColumnCount; col < nCols; col++)
                {
                   grdAnnuanciationView.Columns.Add("column" + col, "");
                }
            }

            // if we are decreasing the number of widget rows, clean out
            // bottom row's old data.
            if (nRows < grdAnnuanciationView.RowCount)
            {
                // Rows are removed from the bottom up, for the same index reason as the columns.
                for (int row = grdAnnuanciationView.RowCount - 1; row >= nRows; row--)
                {
                    
                    for (int col = 0; col < grdAnnuanciationView.ColumnCount; col++)
                    {                       
                        // Set these sparingly to a clean state.  Cleaning out the array items is dependant
                        // on these being part of our target data source.                      
                        m_iWidgetColPos = col;
                        m_iWidgetRowPos = row;
                        clearSingleWidgetInfo();
                    }

                    grdAnnuanciationView.Rows.RemoveAt(row);

                }
                m_iWidgetColPos = 0;
                m_iWidgetRowPos = 0;

            }
            // if we are increasing the number of widget rows, just add more rows
            else if (nRows > grdAnnuanciationView.RowCount)
            {   
                 grdAnnuanciationView.Rows.Add(nRows - grdAnnuanciationView.RowCount); 
            }
            
            SetGridSize();
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Applies the row and column counts to the selected configuration. Shrinking below the
        /// saved size asks for confirmation, because cells outside the new bounds lose their data.
        /// Afterwards, cell (0,0) is selected.
        /// </summary>
        private void btnGridSetOk_Click(object sender, EventArgs e)
        {
            try
            {
                int nRows, nCols = 1;

                if (cmbFileName.SelectedItem == null)
                {
                    MessageBox.Show(enterFilename + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The placeholder entry and an empty name do not count as configurations.
                if (cmbFileName.SelectedItem.ToString().Equals(sCreateNewConfig) || cmbFileName.Text.Trim().Equals(""))
                {
                    MessageBox.Show(enterFilename + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                _fileload = false;
                try
                {
                    activateConfiguration();
                }
                catch
                {
                }

                nRows = Convert.ToInt32(txtBoxRow.Value);
                nCols = Convert.ToInt32(txtBoxColumn.Value);
                if (dictRowCol.ContainsKey(cmbFileName.Text))
                {
                    // The saved size is stored as "rows,cols". For example, "4,6" means 4 rows and
                    // 6 columns.
                    if (nRows < int.Parse(dictRowCol[cmbFileName.Text].Split(new char[] { ',' })[0]) || nCols < int.Parse(dictRowCol[cmbFileName.Text].Split(new char[] { ',' })[1]))
                    {
                        string str = "Any saved data will be discarded. Continue?";
                        try
                        {
                            string strTemp = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager rm = new ResourceManager(strTemp, typeof(frmParent).Assembly);
                            str = rm.GetString("frmWidgetConfString4");
                        }
                        catch
                        {

                        }
                        if (MessageBox.Show(str, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    dictRowCol[cmbFileName.Text] = nRows + "," + nCols;
                }
                setDefDatGrdCells(nRows, nCols);
                m_GlobalVars.annuciatorRow = nRows;
                m_GlobalVars.annuciatorColumn = nCols;
                // The size is stored again from the actual grid, so the dictionary matches what
                // setDefDatGrdCells produced.
                dictRowCol[cmbFileName.Text] = grdAnnuanciationView.RowCount + "," + grdAnnuanciationView.ColumnCount;
                grdAnnuanciationView.Rows[0].Cells[0].Selected = true;
                DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(0, 0);
                this.grdAnnuanciationView_CellClick(null, args);
                gridSettingCheck = true;
            }
            catch
            {

            }
        }

        #endregion

        #region other events
        private void rBtnGoose_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtCreateNewFileName.Text = "";
        }
        private void lblHelp_Click(object sender, EventArgs e)
        {
            frmHelp manual = new frmHelp();
            ApplicationContainer appCntrUsrManual = new ApplicationContainer();
            appCntrUsrManual.Name = "appCntrUsrManl";
            appCntrUsrManual.Dock = DockStyle.Fill;
            string str = "\\\\61850 TesT v3 Help.chm::/annunciator_panel_configuration.htm";
            appCntrUsrManual.HostApp("hh.exe", Application.StartupPath + str, out intPtr);
            manual.Controls.Add(appCntrUsrManual);
            manual.Show();
        }
        #endregion

        #region Database Events

        private void btnDeleteConfig_Click(object sender, EventArgs e)
        {
            btnDeleteFile_Click(null, null);
        }

        #endregion

        private void grdAnnuanciationView_SizeChanged(object sender, EventArgs e)
        {
            SetGridSize();
        }

        #region Panel Configuration

        private void btnEditName_Click(object sender, EventArgs e)
        {
            if (cmbFileName.SelectedItem == null)
            {
                string msg = "Please select a configuration name to edit";
                try
                {
                    string strTemp = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(strTemp, typeof(frmParent).Assembly);
                    msg = rm.GetString("frmWidgetConfString5");
                }
                catch
                {

                }
                MessageBox.Show(msg, "Rename", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The placeholder entry cannot be renamed.
            if (!(cmbFileName.SelectedItem.ToString().Equals(sCreateNewConfig)))
            {
                grpBxNewFileName.Visible = true;
                gBox_List.Visible = false;
                writeFile();
                btnCreateNewFileOK.Text = "Edit";
                txtCreateNewFileName.Text = cmbFileName.Text;
                txtCreateNewFileName.Focus();
            }
        }


        #endregion

        private void propertyGrid1_Click(object sender, EventArgs e)
        {
            if (propertyGrid1.SelectedGridItem == null || propertyGrid1.SelectedGridItem.Value == null)
            {
                return;
            }
            string sValue = propertyGrid1.SelectedGridItem.Value.ToString();

#if DEBUG
            MessageBox.Show(sValue);
#endif
        }

        private void propertyGrid1_MouseHover(object sender, EventArgs e)
        {
        }

        #region Properties
        private enum eValueFor : int
        {
            Widget,
            Display1,
            Display2,
            Display3
        }
        public static GlobalVariables m_stcGlobalVars = null;
        public static frmSelectGooseDataItem.DisplayType m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
        public static bool m_IsWidgetDataitemPropertySel = false;
        public static bool m_bIsGoose = true;
        #endregion

    }
}
