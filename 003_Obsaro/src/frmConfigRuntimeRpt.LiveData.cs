/*
 * Connects the grid of report control blocks with the tree of dataset items on the report
 * configuration form. A click on a grid row takes the RCB_INFO stored in that row's column 0 tag
 * and looks up the matching entry in the shared m_GlobalVars._ReportBlockCollection. The match is
 * on control block reference, IED name and source MAC address, and the result is shown through
 * showRCBblock and LoadItemValues. Checkbox clicks in grid column 8 enable or disable the report,
 * and clicks in column 9 flip its live data flag, which is written back to the collection and the
 * row tag. Grid clicks also set lRCB_INFO and lGridRow, which tlstvDataItems_CheckedChange later
 * uses to push item-level live data checks into the same block, so a row must be clicked before
 * tree checks are saved. The remaining helpers spread live data flags through tree nodes and clear
 * or reload the grid and tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Syncfusion.Windows.Forms.Grid;

using System.Linq.Expressions;

namespace Obsaro
{
    public partial class frmConfigRuntimeRpt : Form
    {
        #region Tree View and live data Events

        /// <summary>
        /// Handles a check change in the data item tree. The event delivers Checked as a string, so
        /// only the exact text "True" counts as checked. The new state goes to the node's DA and to
        /// every DA in the selected block's dataset with the same leaf path and control block
        /// reference, then to matching dataset leaves and to the block itself.
        /// </summary>
        private void tlstvDataItems_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {
            try
            {
                if (evnts.Node == null)
                {
                    return;
                }

                // A node with no tag carries no data attribute, so the change is dropped before
                // anything is touched.
                if (evnts.Node.Tag == null)
                {
                    return;
                }

                // Only column 3 of the tree is acted on; check changes in any other column are
                // ignored.
                if (evnts.ColIndex == 3)
                {
                    (evnts.Node.Tag as DA).SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                    // The entry key is needed to write the changed block back into the shared
                    // collection at the end. Here the match is on control block reference, IED
                    // name and source MAC address.
                    int index = m_GlobalVars._ReportBlockCollection.Where(x => x.Value.RCBInfo.RcbRef.Equals(lRCB_INFO.RcbRef)
                                                                                       && x.Value.RCBInfo.Datset.IEDName.Equals(lRCB_INFO.Datset.IEDName) && x.Value.RCBInfo.Datset.SourceMACAddress.Equals(lRCB_INFO.Datset.SourceMACAddress)).FirstOrDefault().Key;
                    // The walk looks at the DAs of each top-level DO and of DOs nested up to three
                    // levels below it. DAs in deeper DOs are not visited by these loops.
                    foreach (DO dObj in lRCB_INFO.Datset.DOs)
                    {
                        foreach (DA ds in dObj.DAs)
                        {
                            // Both the leaf path and the control block reference must match. The
                            // same leaf reached through another block's dataset keeps its own
                            // flag.
                            if (ds.SclLeaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath && ds.Dataset.ControlBlockRef == (evnts.Node.Tag as DA).Dataset.ControlBlockRef)
                            {
                                ds.SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                            }
                        }

                        foreach (DO innerDO in dObj.InnerDO)
                        {
                            foreach (DO innerinnerDO in innerDO.InnerDO)
                            {
                                foreach (DA ds in innerinnerDO.DAs)
                                {
                                    if (ds.SclLeaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath && ds.Dataset.ControlBlockRef == (evnts.Node.Tag as DA).Dataset.ControlBlockRef)
                                    {
                                        ds.SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                                    }
                                }

                                foreach (DO deepInnerDO in innerinnerDO.InnerDO)
                                {
                                    foreach (DA ds in deepInnerDO.DAs)
                                    {
                                        if (ds.SclLeaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath && ds.Dataset.ControlBlockRef == (evnts.Node.Tag as DA).Dataset.ControlBlockRef)
                                        {
                                            ds.SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                                        }
                                    }
                                }
                            }

                            foreach (DA ds in innerDO.DAs)
                            {
                                if (ds.SclLeaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath && ds.Dataset.ControlBlockRef == (evnts.Node.Tag as DA).Dataset.ControlBlockRef)
                                {
                                    ds.SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                                }
                            }
                        }
                    }

                    foreach (DA ds in lRCB_INFO.Datset.DAs)
                    {
                        if (ds.SclLeaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath && ds.Dataset.ControlBlockRef == (evnts.Node.Tag as DA).Dataset.ControlBlockRef)
                        {
                            ds.SclLeaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                        }
                    }

                    // Dataset leaves are matched on path alone; there is no control block check at
                    // this level.
                    foreach (LEAF leaf in lRCB_INFO.Datset.Leaves)
                    {
                        if (leaf._fullLeafPath == (evnts.Node.Tag as DA).SclLeaf._fullLeafPath)
                        {
                            leaf._ShowLiveData = evnts.Checked == "True" ? true : false;
                        }
                    }

                    // The block-level flag takes the state of the item just toggled, whatever the
                    // block's other items hold.
                    lRCB_INFO.ShowLiveData = evnts.Checked == "True" ? true : false;
                    // If no collection entry matched, FirstOrDefault returned a default pair whose
                    // key is 0, and that key is the one used here.
                    m_GlobalVars._ReportBlockCollection[index].RCBInfo = lRCB_INFO;
                    // Storing the block in the row tag keeps the grid row and the shared
                    // collection holding the same updated object for later clicks.
                    syncGrdDataset[lGridRow, 0].Tag = lRCB_INFO;
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the log with its stack trace; the user sees nothing
                // and the change stops where it failed.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the leaves of every logical device of the IED from file. It then sets the live
        /// data flag on each leaf whose name contains the name of any leaf in the selected dataset.
        /// The match is a substring test, so a dataset leaf named "Pos" selects every file leaf
        /// whose name contains "Pos".
        /// </summary>
        private void SetLiveData(DataSet SelDataset, LogicalDevice ld, IED ied, bool ShowLiveData)
        {
            try
            {
                List<LEAF> allLeaves = new List<LEAF>();
                // Enumerating the IED yields its logical devices; each one's leaves are read by
                // IED name, server index, LD name and IP address.
                foreach (LogicalDevice logicalDevice in ied)
                {
                    allLeaves.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, logicalDevice.LDName, ied.IPAddress));
                }

                // The query is deferred and only runs when the loop below enumerates it, which
                // happens after the null check on SelDataset.
                var leaves = allLeaves.Cast<LEAF>().Where(lf => SelDataset.Leaves.Any(ds => lf.LeafName.Contains(ds.LeafName)));

                if (SelDataset == null)
                {
                    return;
                }

                foreach (LEAF lf in leaves)
                {
                    lf._ShowLiveData = ShowLiveData;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Applies a live data check made on a tree node. Unchecking first clears column 4 and the
        /// leaf flag on every ancestor, while checking leaves ancestors alone. The node's own leaf
        /// then takes the flag. The state is pushed down to all descendant nodes only if an IED
        /// with the leaf's name and server index is found and has the leaf's logical device.
        /// </summary>
        private void SetLeafLiveData(TreeListNode SelNode, bool ShowLiveData)
        {
            try
            {
                // A node tagged with anything other than a LEAF gives null here. Its ancestors are
                // still unchecked below, but nothing under it changes.
                LEAF sclLeaf = SelNode.Tag as LEAF;
                if (!ShowLiveData)
                {
                    if (SelNode.ParentNode != null)
                    {
                        // Ancestors are written with the boolean false, while descendants get the
                        // strings "1" or "0" in the same column.
                        SelNode.ParentNode.SetColumnValue(4, false);
                        LEAF ParentLeaf = SelNode.ParentNode.Tag as LEAF;
                        if (ParentLeaf != null)
                        {
                            ParentLeaf._ShowLiveData = false;
                        }
                        // The parent was cleared just above, so the recursive walk starts from it
                        // and clears the grandparent and everything higher.
                        if (SelNode.ParentNode.ParentNode != null)
                        {
                            UnCheckLeafParentNode(SelNode.ParentNode);
                        }
                    }
                }
                if (sclLeaf == null)
                {
                    return;
                }
                sclLeaf._ShowLiveData = ShowLiveData;
                IED ied = null;
                // An IED must match both the leaf's IED name and its server index; the first such
                // IED in the collection is used.
                foreach (IED objIED in m_GlobalVars._61850ClientIEDColl)
                {
                    if (sclLeaf.IEDName.Equals(objIED.Name))
                    {
                        if (objIED.ServerIndex.Equals(sclLeaf.ServerIndex))
                        {
                            ied = objIED;
                            break;
                        }
                    }
                }

                if (ied == null)
                {
                    return;
                }
                // The logical device is looked up by the leaf's LD name and then by the IED name
                // joined in front of it. For IED "IED1" and LD "LD0", that means "LD0" then
                // "IED1LD0". If neither exists, descendants stay as they were even though the
                // leaf's own flag has already been set.
                LogicalDevice ld = ied[sclLeaf.LDName];
                if (ld == null)
                {
                    ld = ied[sclLeaf.IEDName + sclLeaf.LDName];
                    if (ld == null)
                    {
                        return;
                    }
                }

                if (SelNode.ChildNode.Count == 0)
                {
                    return;
                }

                int irowcol = 0;
                LEAF leaf = null;
                foreach (TreeListNode childNode in SelNode.ChildNode)
                {
                    // Children without a LEAF tag are skipped together with their whole subtree.
                    leaf = childNode.Tag as LEAF;
                    if (leaf != null)
                    {
                        leaf._ShowLiveData = ShowLiveData;
                        childNode.SetColumnValue(4, (ShowLiveData ? "1" : "0"));
                        // The counter is tested before it increments, so messages are pumped at
                        // the 1st, 101st, 201st child and so on, keeping the form responsive on
                        // large trees. DoEvents lets other queued events, clicks included, run in
                        // the middle of this loop.
                        if ((irowcol++ % 100) == 0)
                        {
                            Application.DoEvents();
                        }
                        // Only direct children count toward the pump interval; deeper nodes are
                        // handled by the recursive helper, which never pumps messages.
                        if (childNode.ChildNode.Count > 0)
                        {
                            SetLeafInnerNodeLiveData(childNode, ShowLiveData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets column 4 on the node and, when it carries a LEAF, its flag, then recurses into each
        /// child. A node without a LEAF still gets its column set but stops the descent, leaving
        /// its children as they were.
        /// </summary>
        private void SetLeafInnerNodeLiveData(TreeListNode ParentNode, bool ShowLiveData)
        {
            if (ParentNode == null)
            {
                return;
            }
            ParentNode.SetColumnValue(4, (ShowLiveData ? "1" : "0"));
            LEAF leaf = ParentNode.Tag as LEAF;
            if (leaf == null)
            {
                return;
            }
            leaf._ShowLiveData = ShowLiveData;
            if (ParentNode.ChildNode.Count > 0)
            {
                foreach (TreeListNode childNode in ParentNode.ChildNode)
                {
                    SetLeafInnerNodeLiveData(childNode, ShowLiveData);
                }
            }
        }

        /// <summary>
        /// Walks upward through ParentNode links, clearing column 4 and the leaf flag of each
        /// ancestor. It stops at the first node whose parent is null, which is itself cleared.
        /// </summary>
        private void UnCheckLeafParentNode(TreeListNode ChildNode)
        {
            if (ChildNode.ParentNode != null)
            {
                ChildNode.ParentNode.SetColumnValue(4, false);
                LEAF ParentLeaf = ChildNode.ParentNode.Tag as LEAF;
                if (ParentLeaf != null)
                {
                    ParentLeaf._ShowLiveData = false;
                }
                if (ChildNode.ParentNode.ParentNode != null)
                {
                    UnCheckLeafParentNode(ChildNode.ParentNode);
                }
            }
        }

        private void tlstvDataset_ButtonClick(object Sender, ButtonClickArg evnts)
        {
        }

        /// <summary>
        /// Widens the second layout column to 320 when it is collapsed to 0 and then fills the
        /// detail fields. A null block leaves both the panel and the fields untouched.
        /// </summary>
        private void showRCBblock(RCB_INFO rcbInf)
        {
            if (rcbInf == null)
            {
                return;
            }
            if (gradientTableLayoutPanel1.ColumnStyles[1].Width == 0)
                gradientTableLayoutPanel1.ColumnStyles[1].Width = 320;

            LoadItemValues(rcbInf);
        }

        /// <summary>
        /// Copies a block's settings into the detail controls. OptFlds and TrigOpts are read as
        /// character sequences, one position per checkbox in a fixed order, and any character other
        /// than '0' counts as set. For example, OptFlds "0110000010" checks sequence number, report
        /// timestamp and configuration revision. If OptFlds is not exactly 10 long, or TrigOpts not
        /// exactly 6, the matching checkboxes keep their previous state.
        /// </summary>
        private void LoadItemValues(RCB_INFO selRCBInf)
        {

            // The sub sequence number box is always hidden here, although its checked state is
            // still loaded from position 9 below.
            ckbOptFldSubSeqNo.Visible = false;

            if (selRCBInf == null)
            {
                // A null block clears the text and check values but leaves the entry ID and
                // overflow boxes' texts and visibility as they were.
                clearAllFields();
                return;
            }

            // A Buffered value of 0 hides the entry ID and buffer overflow boxes and labels them
            // with sReserver; any other value shows them with their own labels.
            if (selRCBInf.Buffered == 0)
            {
                ckbOptFldRsrvd2nEntryID.Text = sReserver;
                ckbOptFldRsrvd3BffrOverlw.Text = sReserver;
                ckbOptFldRsrvd2nEntryID.Enabled = false;
                ckbOptFldRsrvd2nEntryID.Visible = false;
                ckbOptFldRsrvd3BffrOverlw.Visible = false;
            }
            else
            {
                ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
                ckbOptFldRsrvd2nEntryID.Enabled = true;
                ckbOptFldRsrvd3BffrOverlw.Enabled = true;
                ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
                ckbOptFldRsrvd2nEntryID.Visible = true;
                ckbOptFldRsrvd3BffrOverlw.Visible = true;
            }
            ckbEnableRpt.Text = sEnableRpt;

            RCB_INFO selRCB = selRCBInf;
            txtBuffTime.Text = selRCB.BuffTm.ToString();
            txtDFRef.Text = selRCB.DataSetRef;
            txtRptID.Text = selRCB.RptID;
            txtIntgrityPrd.Text = selRCB.IngPd.ToString();
            txtCBRef.Text = selRCB.RcbRef;

            RCB_INFO objRCB = selRCBInf;

            // Position 6 maps to the entry ID box and position 7 to the buffer overflow box, so
            // their checked state is loaded even while they are hidden.
            if (objRCB.OptFlds.Length == 10)
            {
                for (int i = 0; i < objRCB.OptFlds.Length; i++)
                {
                    if (i == 0)
                    {
                        ckbOptFldReserved1.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 1)
                    {
                        ckbOptFldSeqNo.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 2)
                    {
                        ckbOptFldRptTimeStamp.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 3)
                    {
                        ckbOptFldReasonForInclude.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 4)
                    {
                        ckbOptFldDatasetName.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 5)
                    {
                        ckbOptFldDataRef.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 6)
                    {
                        ckbOptFldRsrvd2nEntryID.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 7)
                    {
                        ckbOptFldRsrvd3BffrOverlw.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 8)
                    {
                        ckbOptFldConfigRev.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                    else if (i == 9)
                    {
                        ckbOptFldSubSeqNo.Checked = (objRCB.OptFlds[i] == '0' ? false : true);
                    }
                }
            }

            if (objRCB.TrigOpts.Length == 6)
            {
                for (int i = 0; i < objRCB.TrigOpts.Length; i++)
                {
                    if (i == 0)
                    {
                        ckbTrgrOptReserved.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                    else if (i == 1)
                    {
                        ckbTrgrOptDataChange.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                    else if (i == 2)
                    {
                        ckbTrgrOptQualChange.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                    else if (i == 3)
                    {
                        ckbTrgrOptDataUpdate.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                    else if (i == 4)
                    {
                        ckbTrgrOptIntegrity.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                    else if (i == 5)
                    {
                        ckbTrgrOptGI.Checked = (objRCB.TrigOpts[i] == '0' ? false : true);
                    }
                }
            }

        }

        /// <summary>
        /// Empties the five text boxes and unchecks every option and trigger checkbox. Visibility
        /// and texts set by LoadItemValues are not reset.
        /// </summary>
        public void clearAllFields()
        {
            txtBuffTime.Text = "";
            txtDFRef.Text = "";
            txtRptID.Text = "";
            txtIntgrityPrd.Text = "";
            txtCBRef.Text = "";
            ckbOptFldReserved1.Checked = false;
            ckbOptFldSeqNo.Checked = false;
            ckbOptFldRptTimeStamp.Checked = false;
            ckbOptFldReasonForInclude.Checked = false;
            ckbOptFldDatasetName.Checked = false;
            ckbOptFldDataRef.Checked = false;
            ckbOptFldRsrvd2nEntryID.Checked = false;
            ckbOptFldRsrvd3BffrOverlw.Checked = false;
            ckbOptFldConfigRev.Checked = false;
            ckbOptFldSubSeqNo.Checked = false;
            ckbTrgrOptReserved.Checked = false;
            ckbTrgrOptDataChange.Checked = false;
            ckbTrgrOptQualChange.Checked = false;
            ckbTrgrOptDataUpdate.Checked = false;
            ckbTrgrOptIntegrity.Checked = false;
            ckbTrgrOptGI.Checked = false;
        }

        /// <summary>
        /// Only the configured logical device list is emptied; the grid and tree keep their
        /// contents.
        /// </summary>
        public void ClearAllConfig()
        {
            m_ConfiguredLDs.Clear();
        }

        /// <summary>
        /// Setting RowCount to 1 drops every block row; elsewhere in this class rows with an index
        /// below 2 are never treated as blocks.
        /// </summary>
        public void ClearAllGrid()
        {
            try
            {
                tlstvDataItems.Nodes.Clear();
                syncGrdDataset.RowCount = 1;
                syncGrdDataset.Refresh();
                tlstvDataItems.RefreshControl();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Clears the tree and grid the same way ClearAllGrid does, then refills the grid from
        /// every IED in the client collection. An exception from one IED stops the remaining ones,
        /// but the cursor is still restored because its reset sits after the catch.
        /// </summary>
        public void ReLoadReportItems()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                tlstvDataItems.Nodes.Clear();

                syncGrdDataset.RowCount = 1;
                syncGrdDataset.Refresh();
                tlstvDataItems.RefreshControl();

                foreach (IED iED in m_GlobalVars._61850ClientIEDColl)
                {
                    FillReportBlocksInGrid(iED);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Acts only when IsIED is true; with false, nothing changes. Rows are scanned from the
        /// last down to row 2 and compared on the IED name in each row's block tag, so removing a
        /// row does not shift the rows still to be visited. The whole tree is cleared afterwards.
        /// </summary>
        public void RemoveNode(string NodeText, bool IsIED)
        {
            try
            {
                if (IsIED)
                {
                    for (int irowindex = syncGrdDataset.RowCount; irowindex > 1; irowindex--)
                    {
                        if ((syncGrdDataset[irowindex, 0].Tag as RCB_INFO).Datset.IEDName.Equals(NodeText))
                        {
                            syncGrdDataset.Rows.RemoveRange(irowindex, irowindex);
                        }
                    }

                    tlstvDataItems.Nodes.Clear();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Toggling this box rebuilds the whole grid from the client IED collection.
        /// </summary>
        private void ckbRecvNewItem_CheckedChanged(object sender, EventArgs e)
        {
            ReLoadReportItems();
        }

        /// <summary>
        /// Any error while expanding or collapsing is swallowed without logging; the finally block
        /// restores the cursor in every case.
        /// </summary>
        private void ckbDatasetExpand_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (ckbDatasetExpand.Checked)
                    {
                        tlstvDataItems.ExpandAll();
                    }
                    else
                    {
                        tlstvDataItems.CollapseAll();
                    }
                }
                catch
                {
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region Grid and Treeview Controls Events

        private void tlstvReports_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For columns below 8, a click on a block row selects columns 1 to 11 of that row, and a
        /// click on row 0 sorts by the clicked column; columns 8 and up are left to the checkbox
        /// handler. For any block row it then records the row's block, looks up the shared copy and
        /// shows its details.
        /// </summary>
        private void syncGrdDataset_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                if (e.ColIndex < 8)
                {
                    if (e.RowIndex > 1)
                    {
                        syncGrdDataset.Selections.Clear();
                        syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 11), true);
                    }
                    else if (e.RowIndex == 0)
                    {
                        GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdDataset);
                    }
                }

                if (e.RowIndex <= 1)
                {
                    return;
                }

                RCB_INFO rcbInf = syncGrdDataset[e.RowIndex, 0].Tag as RCB_INFO;

                #region Code to get update RCBInof from ReportGroup collection
                // lRCB_INFO keeps the row tag object itself, not the shared copy found below;
                // tlstvDataItems_CheckedChange edits this object and writes it back.
                lRCB_INFO = rcbInf;
                if (rcbInf == null)
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                int intval;
                // The shared copy is matched on control block reference, IED name and source MAC address. If no
                // entry matches, the row tag itself is shown.
                for (intval = 0; intval < m_GlobalVars._ReportBlockCollection.Count; intval++)
                {
                    KeyValuePair<int, ReportBlockItem> rptblockItem = m_GlobalVars._ReportBlockCollection.ElementAt(intval);
                    ReportBlockItem rptBlockItem = rptblockItem.Value;
                    if (rptBlockItem.RCBInfo.RcbRef.Equals(rcbInf.RcbRef) && rptBlockItem.RCBInfo.Datset.IEDName.Equals(rcbInf.Datset.IEDName) && rptBlockItem.RCBInfo.Datset.SourceMACAddress.Equals(rcbInf.Datset.SourceMACAddress))
                    {
                        rcbInf = rptBlockItem.RCBInfo;
                        break;
                    }
                }
                if (rcbInf == null)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                #endregion

                // Deactivating the current cell and then activating column 1 of the clicked row
                // moves the current cell onto that row.
                syncGrdDataset.CurrentCell.Deactivate(true);
                syncGrdDataset.CurrentCell.Activate(e.RowIndex, 1);

                syncGrdDataset.Selections.Clear();
                syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 11), true);

                showRCBblock(rcbInf);
                afterSelectionofRCB();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void syncGrdDataset_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
        }
        #endregion

        #region DS Edit

        /// <summary>
        /// Looks for another grid row, from index 1 with rowIndex skipped, whose key equals
        /// cmpString and whose column clmIndex holds "1". The key is columns 1 and 2, then column 3
        /// with its last stringSeparator part dropped, then columns 4 and 5, all joined with no
        /// separators.
        /// </summary>
        private bool checkInstanceAlreadyExists(int rowIndex, string cmpString, int clmIndex)
        {
            bool match = false;

            for (int i = 1; i < syncGrdDataset.RowCount; i++)
            {
                if (i != rowIndex)
                {
                    string joinedRefParts = "";
                    string[] syncRefVal = syncGrdDataset[i, 3].CellValue.ToString().Split(stringSeparator, StringSplitOptions.None);
                    // If column 3 splits into "X", "Y" and "Z", this gives "XY": the separators
                    // are left out and the last part is dropped. With no separator present, the
                    // result is empty.
                    for (int k = 0; k < syncRefVal.Length - 1; k++)
                    {
                        if (joinedRefParts == "")
                        {
                            joinedRefParts = syncRefVal[k];
                        }
                        else
                        {
                            joinedRefParts += syncRefVal[k];
                        }
                    }

                    // CellValue is compared to the string "1" with Equals, so a cell holding a
                    // boolean or number never counts as a match.
                    if ((syncGrdDataset[i, 1].CellValue.ToString() + syncGrdDataset[i, 2].CellValue.ToString()
                        + joinedRefParts + syncGrdDataset[i, 4].CellValue.ToString() + syncGrdDataset[i, 5].CellValue.ToString()) == cmpString
                            && (syncGrdDataset[i, clmIndex].CellValue).Equals("1"))
                    {
                        match = true;
                        break;
                    }
                }
            }

            return match;
        }

        #endregion

        /// <summary>
        /// Handles checkbox clicks on block rows. The row's IED and LD names are read from columns
        /// 1 and 2, and the row tag is kept in rcbInf_Data. The tag is then replaced by the shared
        /// copy and its fields are loaded. The handler treats each cell value as the state before
        /// the click, so "0" or "False" means the box is being turned on.
        /// </summary>
        private void syncGrdDataset_CheckBoxClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                if (e.RowIndex > 1)
                {
                    string IEDName = syncGrdDataset[e.RowIndex, 1].Text;
                    string LD = syncGrdDataset[e.RowIndex, 2].Text;
                    RCB_INFO rcbInf = rcbInf_Data = syncGrdDataset[e.RowIndex, 0].Tag as RCB_INFO;

                    if (rcbInf == null)
                    {
                        return;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    #region Code to get update RCBInof from ReportGroup collection

                    // Unlike the cell click handler, a block with no matching shared entry ends
                    // the handler here instead of falling back to the row tag.
                    rcbInf = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.RcbRef.Equals(rcbInf.RcbRef)
                        && x.RCBInfo.Datset.IEDName.Equals(rcbInf.Datset.IEDName) && x.RCBInfo.Datset.SourceMACAddress.Equals(rcbInf.Datset.SourceMACAddress)).Select(x => x.RCBInfo).FirstOrDefault();
                    if (rcbInf == null)
                    {
                        return;
                    }

                    LoadItemValues(rcbInf);
                    #endregion

                    #region Enable Disable Report Code

                    if (e.ColIndex == 8)
                    {
                        if (syncGrdDataset[e.RowIndex, 8].CellValue.Equals("0") || syncGrdDataset[e.RowIndex, 8].CellValue.ToString() == "False")
                        {
                            string tempRptId = "";
                            string[] rptId = syncGrdDataset[e.RowIndex, 3].CellValue.ToString().Split(stringSeparator, StringSplitOptions.None);

                            for (int i = 0; i < rptId.Length - 1; i++)
                            {
                                if (tempRptId == "")
                                {
                                    tempRptId = rptId[i];
                                }
                                else
                                {
                                    tempRptId += rptId[i];
                                }
                            }
                        }

                        // Turning a report on requires the client to be scanning. Setting e.Cancel
                        // on any refusal or failed call keeps the checkbox from changing.
                        if (syncGrdDataset[e.RowIndex, e.ColIndex].CellValue.Equals("0") || syncGrdDataset[e.RowIndex, e.ColIndex].CellValue.ToString().ToLower().Equals("false"))
                        {
                            if (!m_GlobalVars.IsReportScanning)
                            {
                                MessageBox.Show("Please start client before enabling reports", "Client Scanning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                e.Cancel = true;
                                return;
                            }

                            if (!EnableReport(rcbInf, true))
                            {
                                MessageBox.Show("Found issue in enabling reports", "Client Scanning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                e.Cancel = true;
                                return;
                            }
                        }
                        else
                        {
                            if (!DisableReport(rcbInf, false))
                            {
                                MessageBox.Show("Found issue in disabling reports", "Client Scanning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                e.Cancel = true;
                                return;
                                
                            }
                        }

                        // The IED is looked up by the dataset's IED name first and then by the
                        // text in grid column 1.
                        IED selIed = m_GlobalVars._61850ClientIEDColl[rcbInf.Datset.IEDName];
                        if (selIed == null)
                        {
                            selIed = m_GlobalVars._61850ClientIEDColl[IEDName];
                        }
                        if (selIed == null)
                        {
                            return;
                        }
                        foreach (LogicalDevice ld in selIed)
                        {
                            if (rcbInf.Datset.LDName != "")
                            {
                                if (!ld.LDName.Equals(rcbInf.Datset.LDName))
                                {
                                    continue;
                                }
                                break;
                            }
                            else
                            {
                                if (ld.LDName.Equals(LD))
                                {
                                    break;
                                }
                            }
                        }
                        // The row tag is replaced with the shared copy so later clicks and tree
                        // edits work on the same object.
                        syncGrdDataset[e.RowIndex, 0].Tag = rcbInf;
                    }

                    #endregion

                    #region Switch live data session


                    else if (e.ColIndex == 9)
                    {
                        if (syncGrdDataset[e.RowIndex, 9].CellValue.Equals("0") || syncGrdDataset[e.RowIndex, 9].CellValue.ToString() == "False")
                        {
                            string tempRptId = "";
                            string[] rptId = syncGrdDataset[e.RowIndex, 3].CellValue.ToString().Split(stringSeparator, StringSplitOptions.None);

                            for (int i = 0; i < rptId.Length - 1; i++)
                            {
                                if (tempRptId == "")
                                {
                                    tempRptId = rptId[i];
                                }
                                else
                                {
                                    tempRptId += rptId[i];
                                }
                            }
                        }

                        // A cell showing "1" or "true" means live data is being turned off,
                        // anything else turns it on. The new value goes to the block, to its
                        // dataset items and back into the shared collection. If no entry matches,
                        // FirstOrDefault yields key 0 and that key is used.
                        if (syncGrdDataset[e.RowIndex, e.ColIndex].CellValue.Equals("1") || syncGrdDataset[e.RowIndex, e.ColIndex].CellValue.ToString().ToLower().Equals("true"))
                        {
                            rcbInf.ShowLiveData = false;
                        }
                        else
                        {
                            rcbInf.ShowLiveData = true;
                        }
                        SetLiveDataToItems(rcbInf.ShowLiveData, rcbInf.Datset);
                        int index = m_GlobalVars._ReportBlockCollection.Where(x => x.Value.RCBInfo.RcbRef.Equals(rcbInf.RcbRef)
                            && x.Value.RCBInfo.Datset.IEDName.Equals(rcbInf.Datset.IEDName) && x.Value.RCBInfo.Datset.SourceMACAddress.Equals(rcbInf.Datset.SourceMACAddress)).FirstOrDefault().Key;
                        m_GlobalVars._ReportBlockCollection[index].RCBInfo = rcbInf;
                        syncGrdDataset[e.RowIndex, 0].Tag = rcbInf;
                        // lGridRow lets tlstvDataItems_CheckedChange write its updates back to
                        // this same row's tag.
                        lGridRow = e.RowIndex;
                        syncGrdDataset.CurrentCell.Deactivate(true);
                        syncGrdDataset.CurrentCell.Activate(e.RowIndex, 1);

                        syncGrdDataset.Selections.Clear();
                        syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 11), true);
                    }

                    // lLiveDataCheck is set on every checkbox click as the inverse of column 9's
                    // value read here. After a column 9 click it therefore equals the new
                    // ShowLiveData.
                    if (syncGrdDataset[e.RowIndex, 9].CellValue.Equals("1") || syncGrdDataset[e.RowIndex, 9].CellValue.ToString().ToLower().Equals("true"))
                    {

                        lLiveDataCheck = false;
                    }

                    else
                    {
                        lLiveDataCheck = true;
                    }

                    // The details are reloaded so the panel reflects the block after the enable or
                    // live data change.
                    LoadItemValues(rcbInf);
                    #endregion
                }

                // Runs for every checkbox click, including clicks on rows 0 and 1 that skip all of
                // the above.
                afterSelectionofRCB();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            this.Cursor = Cursors.Default;
        }
    }
}
