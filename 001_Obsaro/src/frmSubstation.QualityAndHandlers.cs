/*
 * Sets GOOSE quality values from the substation grid and handles a few other form events.
 * setQualityVal reads the action picked in the current grid cell: set all bits to 1, set all to 0,
 * or edit them in the frmFormat dialog. It writes the encoded 13-bit quality string as the default
 * value of every Quality-typed DA in the row's DataSet, then redraws the tree list view and resets
 * the grid selection. The other handlers open the UML tool, block the space key in grid cells,
 * copy the MMS checkbox into the shared globals, and gate the receive-new-item checkbox on GOOSE
 * discovery.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region bit string formatting
        
        /// <summary>
        /// Uses lSubStationGrid_RowIndex as the row being edited. It reads that row's DataSet from
        /// the Tag of column 0, but it reads the chosen action from the grid's current cell.
        /// </summary>
        private void setQualityVal()
        {
            // Any exception from the lookup, the dialog or the grid calls is caught and dropped,
            // so DA values already set before it stay as they are.
            try
            {
                
                DataSet lTempDataset = syncGrdDataset[lSubStationGrid_RowIndex, 0].Tag as DataSet;
                // The starting text is replaced on each of the three paths that go on, and any
                // other choice returns before this value is used.
                string lCurrCellValue = syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, this.syncGrdDataset.CurrentCell.ColIndex].Text; ;
               
                // The row tag may hold no DataSet, so it is looked up from the control block, dataset and application ID columns. If
                // that also yields null, only the tree refresh and selection reset run.
                if (lTempDataset == null)
                    lTempDataset = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Ctrl_block_ref].Text, syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag != null ? syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag.ToString() : "", syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Application_ID].Text);
                
                // When the renderer value is none of the three menu texts, the final else returns
                // at once. The grid, the DAs and the tree are left unchanged.
                if (this.syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Set All Bits 1"))
                    lCurrCellValue = FormattingBits.EncodeQualityBits("1111111111111");
                else if (this.syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Set All Bits 0"))
                    lCurrCellValue = FormattingBits.EncodeQualityBits("0000000000000");
                else if (this.syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Edit"))
                {
                    string lCurrentVal = this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, this.syncGrdDataset.CurrentCell.ColIndex].Text;
                    // The dialog always opens with the all-zero encoding, whatever the cell held
                    // before. On OK, the result is read from the static GStaticVars.strBitFormat
                    // and not from the form.
                    frmFormat lFormatForm = new frmFormat(FormattingBits.EncodeQualityBits("0000000000000"));
                    if (lFormatForm.ShowDialog() == DialogResult.OK)
                        lCurrCellValue = GStaticVars.strBitFormat;
                    else
                    {
                        // On cancel, the text read before the dialog is written back to the quality column
                        // and the row is reselected up to that column.
                        this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, macroQuality_Value].Text = lCurrentVal;

                        this.syncGrdDataset.CurrentCell.Deactivate(true);
                        // Column 1 becomes the active cell again, so the row is reselected from
                        // column 1 to the quality column.
                        this.syncGrdDataset.CurrentCell.Activate(this.syncGrdDataset.CurrentCell.RowIndex, 1);
                        this.syncGrdDataset.Selections.SelectRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(this.syncGrdDataset.CurrentCell.RowIndex, 1, this.syncGrdDataset.CurrentCell.RowIndex, macroQuality_Value), true);

                        return;
                    }
                }
                else
                    return;

                // When no DataSet was found, the cell text is not written, and only the refresh
                // and selection reset below take effect.
                if (lTempDataset != null)
                {
                    foreach (DA lCurrDA in lTempDataset.DAs)
                    {
                        // Matching is done on the DataType's string form, so only DAs whose type
                        // prints exactly "Quality" are changed.
                        if (lCurrDA.DataType.ToString().Equals("Quality"))
                            lCurrDA.DefaultValue = lCurrCellValue;
                    }

                    foreach (DO lCurrDo in lTempDataset.DOs)
                    {
                        foreach (DA lCurrInnerDA in lCurrDo.DAs)
                        {
                            if (lCurrInnerDA.DataType.ToString().Equals("Quality"))
                                lCurrInnerDA.DefaultValue = lCurrCellValue;
                        }
                        // Only one level of inner DOs is visited, so DAs in any InnerDO of an
                        // inner DO keep their old value.
                        if (lCurrDo.InnerDO.Count > 0)
                        {
                            foreach (DO lCurrInnerDo in lCurrDo.InnerDO)
                            {
                                foreach (DA lCurrInnerDA in lCurrInnerDo.DAs)
                                {
                                    if (lCurrInnerDA.DataType.ToString().Equals("Quality"))
                                        lCurrInnerDA.DefaultValue = lCurrCellValue;
                                }
                            }
                        }
                    }
                    // The cell is updated only after every matching DA is set, so the grid and the
                    // DataSet show the same value.
                    this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, this.syncGrdDataset.CurrentCell.ColIndex].Text = lCurrCellValue;
                    m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, lTempDataset, 1, 1, null);
                }
                tlstvDataItems.RefreshControl();

                // Reset back to the normal selection
                this.syncGrdDataset.Selections.Clear();
                this.syncGrdDataset.CurrentCell.Deactivate(true);
                // The selection goes back to lSubStationGrid_RowIndex, which can differ from the
                // current cell's row used earlier.
                this.syncGrdDataset.CurrentCell.Activate(this.lSubStationGrid_RowIndex, 1);
                this.syncGrdDataset.Selections.SelectRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(this.lSubStationGrid_RowIndex, 1, this.lSubStationGrid_RowIndex, macroQuality_Value), true);
            
            }
            catch 
            {
            }
        }
        
        #endregion

      #region UML Definition Events

        private void btnParseUML_Click(object sender, System.EventArgs e)
        {
            // The UML tool shares m_GlobalVars with this form. It is shown modeless, so this form
            // stays usable while it is open.
            frmUMLTool uml = new frmUMLTool(this.m_GlobalVars);
            uml.Show();
        }

        #endregion

        #region TreeListView Events
        
        private void tlstvDataItems_SelectedIndexChange(object Sender, SelectIndexChangeArg evnts)
        {
        }
        #endregion

        #region Syncfusion Grid 
        
        private void syncGrdDataset_CurrentCellKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // SuppressKeyPress stops the space from reaching the cell as a KeyPress, so it cannot
            // type into or toggle the cell.
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
                e.SuppressKeyPress = true;
        }
        #endregion

        #region new Item recv event
        private void chkEnableMMS_CheckedChanged(object sender, EventArgs e)
        {
            // The form keeps no copy of its own, so the global flag always holds the checkbox's
            // latest state.
            m_GlobalVars.enableMMS = this.chkEnableMMS.Checked;
        }
        #endregion

        private void syncGrdDataset_QueryCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e)
        {

        }

        private void syncGrdDataset_SaveCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e)
        {
          
        }

        private void tlstvDataItems_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void gooseTmr_Tick(object sender, EventArgs e)
        {
            // On each tick while discovery is off, the checkbox is cleared and locked. When
            // discovery is on, it is only enabled again, and its checked state is left as it was.
            if (!m_GlobalVars.IsGooseDiscovering)
            {
                this.ckbRecvNewItem.Checked = this.ckbRecvNewItem.Enabled = false;
                return;
            }

            this.ckbRecvNewItem.Enabled = true;
        }

        private void syncGrdDataset_Click(object sender, EventArgs e)
        {

        }

    }
}
