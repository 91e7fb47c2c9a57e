/*
 * Sets or clears the live-data flag across an object's attributes, nested objects and leaves, and
 * drives the dataset grid of the runtime report form. A button click or double-click on a row
 * looks up the configured report block and shows it, and fillConfiguration ticks the enable and
 * live-data columns from those blocks. Both rely on column 0's Tag holding the row's RCB_INFO.
 * Both match a block in m_GlobalVars._ReportBlockCollection on RCB reference, IED name and source
 * MAC address.
 */
using Syncfusion.Windows.Forms.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmConfigRuntimeRpt
    {
        /// <summary>
        /// Walks in this order: the direct attributes of ParentDO, then each child object's
        /// attributes with one level of their dataset contents, then inner objects at any depth,
        /// then the leaves. A null ParentDO does nothing, and any exception is logged rather than
        /// rethrown, so items visited before it keep the new value.
        /// </summary>
        private void SetLiveDataToItems(bool liveDataStatus, DataSet ParentDO)
        {
            try
            {
                if (ParentDO != null)
                {
                    // Stores the logical device name in the lValue field before the walk.
                    lValue = ParentDO.LDName;
                    foreach (DA DAItem in ParentDO.DAs)
                    {
                        DAItem.ShowLiveData = DAItem.SclLeaf._ShowLiveData = liveDataStatus;
                    }
                    foreach (DO DOItem in ParentDO.DOs)
                    {
                        foreach (DA DAItem in DOItem.DAs)
                        {
                            // The attribute and its SCL leaf get the same value so the two stay
                            // in step.
                            DAItem.ShowLiveData = DAItem.SclLeaf._ShowLiveData = liveDataStatus;
                            // Dataset attributes are set through setLiveDataToDAs, which does not
                            // go into their own datasets, so the walk stops one level down.
                            if (DAItem.Dataset.DAs.Count > 0)
                            {
                                setLiveDataToDAs(liveDataStatus, DAItem.Dataset.DAs);
                            }
                            foreach (DO DatasetDO in DAItem.Dataset.DOs)
                            {
                                // This loop walks the attributes of each object in the attribute's
                                // dataset.
                                foreach (DA DAChildItem in DatasetDO.DAs)
                                {
                                    DAChildItem.ShowLiveData = DAChildItem.SclLeaf._ShowLiveData = liveDataStatus;
                                    if (DAChildItem.Dataset.DAs.Count > 0)
                                    {
                                        setLiveDataToDAs(liveDataStatus, DAChildItem.Dataset.DAs);
                                    }
                                }
                            }
                        }
                        // The first level of inner objects is handled here, and deeper levels go
                        // through setInnerDOs.
                        foreach (DO innerDOItem in DOItem.InnerDO)
                        {
                            foreach (DA DAItem in innerDOItem.DAs)
                            {
                                DAItem.ShowLiveData = DAItem.SclLeaf._ShowLiveData = liveDataStatus;
                            }
                            if (innerDOItem.InnerDO.Count > 0)
                            {
                                setInnerDOs(liveDataStatus, innerDOItem.InnerDO);
                            }
                        }
                    }
                    foreach (LEAF attb in ParentDO.Leaves)
                    {
                        attb._ShowLiveData = liveDataStatus;
                    }
                }
            }
            catch (System.StackOverflowException ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the flag on each listed attribute and on its SCL leaf, with no recursion into the
        /// attributes' datasets.
        /// </summary>
        private void setLiveDataToDAs(bool liveDataStatus, List<DA> lDAs)
        {
            foreach (DA item in lDAs)
            {
                item.ShowLiveData = item.SclLeaf._ShowLiveData = liveDataStatus;
            }
        }

        /// <summary>
        /// Recurses through each chain of inner objects and stops where an object's InnerDO list is
        /// empty.
        /// </summary>
        private void setInnerDOs(bool liveDataStatus, List<DO> _do)
        {
            foreach (DO doInner in _do)
            {
                foreach (DA DAItem in doInner.DAs)
                {
                    DAItem.ShowLiveData = DAItem.SclLeaf._ShowLiveData = liveDataStatus;
                }
                if (doInner.InnerDO.Count > 0)
                {
                    setInnerDOs(liveDataStatus, doInner.InnerDO);
                }
            }
        }

        private void syncGrdDataset_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            // Make sure that header is not clicked
            if (e.RowIndex <= 1) return;
            // Rows whose column 0 has no RCB_INFO tag are not populated and are ignored.
            var rcbInf = this.syncGrdDataset[e.RowIndex, 0].Tag as RCB_INFO;
            // make sure the cell clicked is actually populated
            if (rcbInf == null) return;

            // Change curosr to wait cursor
            this.Cursor = Cursors.WaitCursor;

            // Get the setting from TMTReportBlocks
            rcbInf = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.RcbRef.Equals(rcbInf.RcbRef) && x.RCBInfo.Datset.IEDName.Equals(rcbInf.Datset.IEDName) && x.RCBInfo.Datset.SourceMACAddress.Equals(rcbInf.Datset.SourceMACAddress)).Select(x => x.RCBInfo).FirstOrDefault();

            // if the rcb is not yet configured then simply return
            if (rcbInf == null)
            {
                // Restores the cursor on this early return so the wait cursor does not remain.
                this.Cursor = Cursors.Default;
                return;
            }

            // Moving the current cell to column 1 and selecting columns 1 to 11 highlights the
            // whole clicked row; for a click on row 5 the range is (5,1) to (5,11).
            syncGrdDataset.CurrentCell.Deactivate(true);
            syncGrdDataset.CurrentCell.Activate(e.RowIndex, 1);
            syncGrdDataset.Selections.Clear();
            syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 11), true);

            //Show the report block for scrolling elements and Data objects
            showRCBblock(rcbInf);

            // Revert cursor to default. 
            this.Cursor = Cursors.Default;
        }


        private void syncGrdDataset_CellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            // Routes the double-click through the button handler with a null sender, so the same
            // header check on rows 0 and 1 still applies.
            syncGrdDataset_CellButtonClicked(null, new GridCellButtonClickedEventArgs(e.RowIndex, e.ColIndex, 1, null));
        }


        private void syncGrdDataset_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing every key press keeps typing from changing grid cells.
            e.SuppressKeyPress = true;
        }

      

        /// <summary>
        /// Ticks columns 8 (enable) and 9 (live data) for every grid row from row 1 on whose block
        /// is configured. Cells are only set to 1, never cleared, so existing ticks stay. Any
        /// exception is swallowed silently.
        /// </summary>
        internal void fillConfiguration()
        {
            try
            {
                for (int i = 1; i < syncGrdDataset.RowCount; i++)
                {
                    var rcbInf = this.syncGrdDataset[i, 0].Tag as RCB_INFO;
                    if (rcbInf != null)
                    {
                        // Get the setting from TMTReportBlocks
                        rcbInf = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.RcbRef.Equals(rcbInf.RcbRef) && x.RCBInfo.Datset.IEDName.Equals(rcbInf.Datset.IEDName) && x.RCBInfo.Datset.SourceMACAddress.Equals(rcbInf.Datset.SourceMACAddress)).Select(x => x.RCBInfo).FirstOrDefault();
                        // Rows whose RCB has no configured block are left unchanged.
                        if (rcbInf == null) continue;
                        // if enable then find the relevant row of the grid
                        if (rcbInf.Enable)
                        {
                            syncGrdDataset[i, 8].CellValue = 1;
                        }
                        if (rcbInf.ShowLiveData)
                        {
                            syncGrdDataset[i, 9].CellValue = 1;
                        }
                    }
                }
            }
            catch
            { }
        }
    }
}
