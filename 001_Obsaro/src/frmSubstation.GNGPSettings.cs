/*
 * Handles clicks, key presses and drop-down closes on the substation dataset grid and turns them
 * into changes on the shared model in m_GlobalVars.IEDColl. The DataSet for each data row is kept
 * in the Tag of column 0; handlers read it, look the matching object up again in IEDColl, change
 * it, and usually write the result back to the Tag. Ticking the GN or GP column adds every DA of
 * the row's dataset to GNAvailable or GPAvailable, and unticking removes them. The row those
 * helpers act on is passed through the field lSubStationGrid_RowIndex, so it must be set before
 * they are called. Most paths end by moving the current cell to column 1 and selecting the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using System.Linq;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {


        /// <summary>
        /// Runs for a check-box click at a grid row and column. It first resolves the row's DataSet
        /// and, for non-GSSE rows, copies the row's source MAC into it. It then updates the one
        /// flag that belongs to the clicked column. Whatever the column, it finishes by saving the
        /// dataset back into the row Tag and into IEDColl, and by refreshing any GN/GP
        /// configuration items that point at it.
        /// </summary>
        void cellCheckBoxClick(int rowindex, int colIndex)
        {

            try
            {
                if (rowindex <= 1)
                {
                    return;   // exclude the button on the "header" row...
                }
                // Stored for other handlers before any lookup, so this row counts as selected even
                // if the method returns early below.
                _iSubstationSelectedRow = rowindex;
                // The Tag on column 0 is the only link from a grid row to its model object; rows
                // without a DataSet there are ignored.
                DataSet _DataSet = syncGrdDataset[rowindex, 0].Tag as DataSet;
                if (_DataSet == null)
                {
                    return;
                }

                // From here on, any exception reaches the catch below, which also restores the
                // cursor.
                this.Cursor = Cursors.WaitCursor;
                string sourceMAC = string.Empty;
                // GSSE rows carry the marker "(GSSE)" as their dataset reference and have no
                // source MAC to copy, so they skip the MAC handling and are found by IED name
                // alone.
                if (_DataSet.DataSetRef != "(GSSE)")
                {
                    // An empty MAC cell leaves sourceMAC empty, and the copy loop below is then
                    // skipped.
                    sourceMAC = syncGrdDataset[rowindex, macroSource_MAC_Address].Text.Trim();
                    // When the cell shows a value in parentheses, only the text inside is kept.
                    // For example "Sub1 (abc)" splits into "Sub1 " and "abc)", and removing ")"
                    // and trimming gives "abc".
                    if (sourceMAC.Contains("("))
                    {
                        try
                        {
                            sourceMAC = sourceMAC.Split('(')[1].Replace(")", "").Trim();
                        }
                        catch { }
                    }

                    //>>PATCH // Sometimes the GridControl has bad data mapped to the 
                    //           rows.  This triggers the CheckedChange event when the dataset isn't actually in 
                    //           that row and causes an exception.  We switched to Find the dataset by a key formed
                    //           with combination of values from the selected row.
                    _DataSet = m_GlobalVars.IEDColl.FindDataSet(
                                                     _DataSet.ControlBlockRef,
                                                     _DataSet.DataSetRef,
                                                     _DataSet.ApplicationID,
                                                     _DataSet.IEDName,
                                                     _DataSet.LDName);
                    //<<PATCH
                    if (!string.IsNullOrEmpty(sourceMAC))
                    {
                        // Each DA reaches the MAC through its own Dataset reference, so the value
                        // is written to the dataset and then again through every DA at each level
                        // the loops visit.
                        _DataSet.SourceMACAddress = sourceMAC;
                        // Covers DAs under top-level DOs and under their direct inner DOs; deeper
                        // levels are not visited here.
                        foreach (DO _DO in _DataSet.DOs)
                        {
                            foreach (DA _DA in _DO.DAs)
                            {
                                _DA.Dataset.SourceMACAddress = sourceMAC;
                            }

                            foreach (DO _iDO in _DO.InnerDO)
                            {
                                foreach (DA _iDA in _iDO.DAs)
                                {
                                    _iDA.Dataset.SourceMACAddress = sourceMAC;
                                }
                            }
                        }
                        // DAs held directly on the dataset, outside any DO, get the same MAC.
                        foreach (DA _DA in _DataSet.DAs)
                        {
                            _DA.Dataset.SourceMACAddress = sourceMAC;
                        }
                    }
                }
                else
                {
                    // GSSE datasets are matched on the IED name only, so the control block,
                    // application ID and MAC play no part.
                    _DataSet = m_GlobalVars.IEDColl.FindGSSEDataSet(_DataSet.IEDName);
                }

                // When neither lookup finds a match, the object from the row Tag is used, so every
                // branch below has a dataset to work on.
                if (_DataSet == null)
                {
                    _DataSet = syncGrdDataset[rowindex, 0].Tag as DataSet;
                }


                // Only one of these column branches runs per click. A click in any other column
                // still goes through the save steps after the branches.
                if (colIndex == macroShow_Live_Data)
                {
                    // Set before the live-data list changes, so the tabular live-data view knows
                    // it must rebuild.
                    m_GlobalVars.reloadLiveDataTabular = true;
                    // A cell value of "1" sets ShowLiveData false; any other value, such as "0",
                    // sets it true. The GN, GP, simulate and PC simulation columns below read
                    // their flags the same way.
                    _DataSet.ShowLiveData = (syncGrdDataset[rowindex, macroShow_Live_Data].CellValue.ToString() == "1" ? false : true);
                    // Passes the new flag and the global live-data list so the dataset can update
                    // its entries in that list.
                    _DataSet.SetLiveDataToItems(_DataSet.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);

                    // The same four steps appear after the GN and GP branches: drop the selection,
                    // end the current cell edit, move the current cell to column 1 of this row,
                    // and highlight columns 1 to macroQuality_Value.
                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(rowindex, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(rowindex, 1, rowindex, macroQuality_Value), true);

                    // The key must be built as ControlBlockRef + DataSetName + ApplicationID, the
                    // same order removeLiveDataItems uses. The control block column supplies the control block
                    // part.
                    if (!_DataSet.ShowLiveData)
                    {
                        //second option - cycle the LiveDataItem collection doing a string comparison
                        removeLiveDataItems(syncGrdDataset[rowindex, macroGOOSE_Ctrl_block_ref].Text.Trim() + _DataSet.DataSetName + _DataSet.ApplicationID);
                    }
                    (this.ParentForm.ParentForm as frmParent).refillLiveData();
                }
                else if (colIndex == macroSimulate_Mode)
                {
                    // Only the dataset's TestMode flag changes here; it reaches IEDColl through
                    // SetDataSet below.
                    _DataSet.TestMode = (syncGrdDataset[rowindex, macroSimulate_Mode].CellValue.ToString() == "1" ? false : true);
                }
                else if (colIndex == macroEnable_PC_Simulation)
                {
                    // When the cell is disabled, EnableGooseSim keeps its stored value, but
                    // EnablePCSimulation below is still called with the state read from the cell.
                    if (syncGrdDataset[rowindex, colIndex].Enabled)	//if enabled then we can set the dataset state. Otherwise, we're just stopping the simulation
                        _DataSet.EnableGooseSim = (syncGrdDataset[rowindex, macroEnable_PC_Simulation].CellValue.ToString() == "1" ? false : true);

                    // The second argument is computed from the cell again rather than taken from
                    // EnableGooseSim, so it is passed even when the stored flag was not updated.
                    m_GlobalVars.IEDColl.EnablePCSimulation(_DataSet, (syncGrdDataset[rowindex, macroEnable_PC_Simulation].CellValue.ToString() == "1" ? false : true));
                }
                else if (colIndex == macroSelect_all_GN) // if GC, GN, GP or GS then select the memebers for infointerchange
                {
                    // Must be set before SetGNCheckValue, which reads the row from this field
                    // rather than from a parameter. The GP branch sets it for the same reason.
                    lSubStationGrid_RowIndex = rowindex;

                    // The stored GNSelect is then passed on, so the helper adds or removes the
                    // dataset's DAs according to it.
                    _DataSet.GNSelect = (syncGrdDataset[rowindex, macroSelect_all_GN].CellValue.ToString() == "1" ? false : true);
                    SetGNCheckValue(_DataSet.GNSelect);

                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(rowindex, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(rowindex, 1, rowindex, macroQuality_Value), true);
                }
                else if (colIndex == macroSelect_all_GP) // if GC, GN, GP or GS then select the memebers for infointerchange
                {
                    lSubStationGrid_RowIndex = rowindex;

                    _DataSet.GPSelect = (syncGrdDataset[rowindex, macroSelect_all_GP].CellValue.ToString() == "1" ? false : true);
                    SetGPCheckValue(_DataSet.GPSelect);

                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(rowindex, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(rowindex, 1, rowindex, macroQuality_Value), true);
                }

                // Writing the resolved object back means later clicks on this row start from the
                // IEDColl instance, not from whatever the row held before.
                syncGrdDataset[rowindex, 0].Tag = _DataSet;

                // This reads TestMode after the branch above, so a click in the simulate column
                // passes the value it has just set.
                bool bOldTestModeSetting = _DataSet.TestMode;

                // Stores the dataset in IEDColl before setGNGPDtSet points the configuration items
                // at the same object.
                m_GlobalVars.IEDColl.SetDataSet(_DataSet, bOldTestModeSetting);
                setGNGPDtSet(_DataSet);
                this.Cursor = Cursors.Default;
            }
            catch (Exception exp)
            {
                // The wait cursor set above is reset here because no finally block does it.
                this.Cursor = Cursors.Default;

                // The error is logged and not rethrown, so a failed click leaves the grid as it
                // was with no message to the user.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataset_CheckedChange", exp.Message,
                    AppLog.LogTypes.AppError);
            }
        }


        /// <summary>
        /// Removes every live-data item whose key equals cmprStr. An item's key joins its DA's
        /// ControlBlockRef, its dataset's DataSetName and its ApplicationID with no separator.
        /// </summary>
        private void removeLiveDataItems(string cmprStr)
        {
            try
            {
                // The list is walked from the end so that RemoveAt never shifts an index still to
                // be visited. With three items, the loop sees indices 2, 1 and 0, and the loop
                // ends when index reaches 0.
                int index = m_GlobalVars.m_LiveDataItems.Count;
                while (index-- > 0)
                {
                    LiveDataItem _item = m_GlobalVars.m_LiveDataItems[index];
                    // With no separator, the joined parts must match exactly as a whole. For
                    // example "CB1" + "DS" + "1" and "CB" + "1DS" + "1" both give "CB1DS1".
                    string compareStr = _item.Da.ControlBlockRef + _item.Da.Dataset.DataSetName + _item.Da.Dataset.ApplicationID;
                    if (cmprStr.Equals(compareStr))
                    {
                        // There is no break here, so every matching item is removed, not just the
                        // first.
                        m_GlobalVars.m_LiveDataItems.RemoveAt(index);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Makes the first matching GP configuration item and the first matching GN configuration
        /// item refer to dtSet, so that edits made through the grid are visible to them. Any
        /// exception, such as a null key field, is swallowed.
        /// </summary>
        private void setGNGPDtSet(DataSet dtSet)
        {
            try
            {
                // Items are compared on application ID, control block, dataset reference and
                // source MAC, and all four must match.
                for (int index = 0; index < m_GlobalVars.IEDColl.GPConfItems.Count; index++)
                {
                    DataSet alreadyInGPAvailDsSet = m_GlobalVars.IEDColl.GPConfItems[index].Da.Dataset;
                    // Only the incoming MAC is upper-cased. A stored "0A-1B" therefore matches an
                    // incoming "0a-1b" or "0A-1B", while a stored "0a-1b" matches neither.
                    if (dtSet.ApplicationID.Equals(alreadyInGPAvailDsSet.ApplicationID) && dtSet.ControlBlockRef.Equals(alreadyInGPAvailDsSet.ControlBlockRef) &&
                        alreadyInGPAvailDsSet.DataSetRef.Equals(dtSet.DataSetRef) && alreadyInGPAvailDsSet.SourceMACAddress.Equals(dtSet.SourceMACAddress.ToUpper()))
                    {
                        // The item keeps its DA and only swaps the dataset that DA points to.
                        m_GlobalVars.IEDColl.GPConfItems[index].Da.Dataset = dtSet;
                        // At most one GP item is updated; a second item with the same keys keeps
                        // its old dataset.
                        break;
                    }
                }

                // The GN list uses the same four keys and also stops at its first match.
                for (int index = 0; index < m_GlobalVars.IEDColl.GNConfItems.Count; index++)
                {
                    DataSet alreadyInGNAvailDsSet = m_GlobalVars.IEDColl.GNConfItems[index].Da.Dataset;

                    if (dtSet.ApplicationID.Equals(alreadyInGNAvailDsSet.ApplicationID) && dtSet.ControlBlockRef.Equals(alreadyInGNAvailDsSet.ControlBlockRef) &&
                        alreadyInGNAvailDsSet.DataSetRef.Equals(dtSet.DataSetRef) && alreadyInGNAvailDsSet.SourceMACAddress.Equals(dtSet.SourceMACAddress.ToUpper()))
                    {
                        m_GlobalVars.IEDColl.GNConfItems[index].Da.Dataset = dtSet;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles key presses on the data-item tree. Ctrl+V pastes clipboard lines as labels for
        /// the DAs and redraws the tree; any other key redraws the tree for the current grid row
        /// and reselects the row stored in lSubStationGrid_RowIndex.
        /// </summary>
        private void tlstvDataItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //check for 'ctrl+v'
                if (e.KeyChar == (char)22)
                {
                    string paste = Clipboard.GetText();
                    // Each line becomes the label of one tree node, in node order.
                    string[] list = paste.Split('\n');
                    if (list.Length > 0)
                    {
                        int itemIndex = 0;
                        // Labels go to top-level nodes only, and each node's Tag must be a DA.
                        // With three lines and five nodes, the first three nodes are relabelled
                        // and the loop stops when itemIndex reaches 3; with five lines and three
                        // nodes, the last two lines are unused.
                        foreach (TreeListNode n in tlstvDataItems.Nodes)
                        {
                            if (list.Length == itemIndex)
                                break;
                            (n.Tag as DA).DefaultLabel = list[itemIndex];
                            itemIndex++;
                        }
                    }
                    // The tree is emptied and rebuilt from the dataset so that the new labels are
                    // shown through the normal display path.
                    tlstvDataItems.Nodes.Clear();
                    // The row comes from the grid's current cell here, not from
                    // lSubStationGrid_RowIndex.
                    DataSet dSet = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;

                    if (dSet == null)
                    {
                        // This lookup also passes the source MAC text, while the non-paste path below
                        // matches on the first three values only.
                        dSet = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroGOOSE_Ctrl_block_ref].Text,
                            //it can happen that dataset version is null for some reason, so we check it here to prevent an exception
                            syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroDataset_name].Tag != null ? syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroDataset_name].Tag.ToString() : string.Empty,
                            //but all other parameters are required to make a valid match
                            syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroGOOSE_Application_ID].Text, syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroSource_MAC_Address].Text);
                    }
                    // If no dataset is found, the tree stays empty after the Clear above.
                    if (dSet != null)
                    {
                        m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, dSet, 1, 1, null);
                    }
                }
                else
                {
                    // Other keys rebuild the tree from the current row's dataset without clearing
                    // it first, and they do not touch any labels.
                    DataSet dSet = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                    if (dSet == null)
                    {
                        dSet = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroGOOSE_Ctrl_block_ref].Text,
                            //it can happen that dataset version is null for some reason, so we check it here to prevent an exception
                            syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroDataset_name].Tag != null ? syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroDataset_name].Tag.ToString() : string.Empty,
                            //but all other parameters are required to make a valid match
                            syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroGOOSE_Application_ID].Text);
                    }
                    if (dSet != null)
                    {
                        m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, dSet, 1, 1, null);
                    }

                    // After the redraw, the selection moves to lSubStationGrid_RowIndex, which can
                    // differ from the current row used above, and covers columns 1 to
                    // macroShow_Live_Data.
                    tlstvDataItems.RefreshControl();
                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(lSubStationGrid_RowIndex, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(lSubStationGrid_RowIndex, 1, lSubStationGrid_RowIndex, macroShow_Live_Data), true);
                }
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Removes from GNAvailable and GPAvailable the entries that match DAs of dtset not flagged
        /// as configured. It visits direct DAs, DAs of top-level DOs and DAs of their inner DOs. A
        /// null dtset does nothing, and errors are logged.
        /// </summary>
        private void deleteGNGPSettings(DataSet dtset)
        {
            try
            {
                if (dtset != null)
                {
                    // DAs are visited in IndexInDataset order, though each removal depends only on
                    // whether a match is found.
                    if (dtset.DAs.Count > 0)
                    {
                        foreach (DA _DA in dtset.DAs.OrderBy(dta => dta.IndexInDataset))
                        {
                            foreach (DA _gnDA in m_GlobalVars.IEDColl.GNAvailable)
                            {
                                // Entries are matched on control block, dataset reference,
                                // application ID and DADOIndex rather than by object identity. A
                                // DA whose GNConfigured flag is true keeps its GN entry.
                                if (_DA.ControlBlockRef == _gnDA.ControlBlockRef && _DA.DatasetRef == _gnDA.DatasetRef &&
                                   _DA.ApplicationID == _gnDA.ApplicationID && _DA.DADOIndex == _gnDA.DADOIndex && _DA.GNConfigured == false)
                                {
                                    // Leaving the loop right after Remove means the loop does not
                                    // go on over the list it has just changed. Only the first
                                    // matching entry is removed for each DA.
                                    m_GlobalVars.IEDColl.GNAvailable.Remove(_gnDA);
                                    break;
                                }
                            }

                            foreach (DA _gpDA in m_GlobalVars.IEDColl.GPAvailable)
                            {
                                if (_DA.ControlBlockRef == _gpDA.ControlBlockRef && _DA.DatasetRef == _gpDA.DatasetRef &&
                                   _DA.ApplicationID == _gpDA.ApplicationID && _DA.DADOIndex == _gpDA.DADOIndex && _DA.GPConfigured == false)
                                {
                                    m_GlobalVars.IEDColl.GPAvailable.Remove(_gpDA);
                                    break;
                                }
                            }
                        }
                    }
                    // Runs even when the dataset has no direct DAs, because DOs are checked
                    // separately.
                    foreach (DO _DO in dtset.DOs)
                    {
                        foreach (DA _DA in _DO.DAs)
                        {
                            foreach (DA _gnDA in m_GlobalVars.IEDColl.GNAvailable)
                            {
                                if (_DA.ControlBlockRef == _gnDA.ControlBlockRef && _DA.DatasetRef == _gnDA.DatasetRef &&
                                   _DA.ApplicationID == _gnDA.ApplicationID && _DA.DADOIndex == _gnDA.DADOIndex && _DA.GNConfigured == false)
                                {
                                    m_GlobalVars.IEDColl.GNAvailable.Remove(_gnDA);
                                    break;
                                }
                            }

                            foreach (DA _gpDA in m_GlobalVars.IEDColl.GPAvailable)
                            {
                                if (_DA.ControlBlockRef == _gpDA.ControlBlockRef && _DA.DatasetRef == _gpDA.DatasetRef &&
                                   _DA.ApplicationID == _gpDA.ApplicationID && _DA.DADOIndex == _gpDA.DADOIndex && _DA.GPConfigured == false)
                                {
                                    m_GlobalVars.IEDColl.GPAvailable.Remove(_gpDA);
                                    break;
                                }
                            }
                        }
                        // Only one level of inner DOs is searched here.
                        if (_DO.InnerDO.Count > 0)
                        {
                            foreach (DO _inDO in _DO.InnerDO)
                            {
                                foreach (DA _DA in _inDO.DAs)
                                {
                                    foreach (DA _gnDA in m_GlobalVars.IEDColl.GNAvailable)
                                    {
                                        if (_DA.ControlBlockRef == _gnDA.ControlBlockRef && _DA.DatasetRef == _gnDA.DatasetRef &&
                                           _DA.ApplicationID == _gnDA.ApplicationID && _DA.DADOIndex == _gnDA.DADOIndex && _DA.GNConfigured == false)
                                        {
                                            m_GlobalVars.IEDColl.GNAvailable.Remove(_gnDA);
                                            break;
                                        }
                                    }

                                    foreach (DA _gpDA in m_GlobalVars.IEDColl.GPAvailable)
                                    {
                                        if (_DA.ControlBlockRef == _gpDA.ControlBlockRef && _DA.DatasetRef == _gpDA.DatasetRef &&
                                           _DA.ApplicationID == _gpDA.ApplicationID && _DA.DADOIndex == _gpDA.DADOIndex && _DA.GPConfigured == false)
                                        {
                                            m_GlobalVars.IEDColl.GPAvailable.Remove(_gpDA);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Adds or removes every DA of the dataset at row lSubStationGrid_RowIndex in GNAvailable,
        /// setting each DA's GNConfigured flag to match. It then redraws the item tree and
        /// reselects the row. The caller must set lSubStationGrid_RowIndex first. Any exception is
        /// swallowed.
        /// </summary>
        private void SetGNCheckValue(bool checkValue)
        {
            try
            {
                // As a single GN tick does, this asks the F6 input page to refill its list.
                GNConfigModified = true;
                // The helper reads the row from the shared field; it takes no row index as a
                // parameter.
                DataSet _DataSet = syncGrdDataset[lSubStationGrid_RowIndex, 0].Tag as DataSet;
                if (_DataSet == null)
                {
                    // Used only when the row has no tagged dataset. The match then uses the control
                    // block, dataset and application ID columns.
                    _DataSet = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Ctrl_block_ref].Text,
                        //it can happen that dataset version is null for some reason, so we check it here to prevent an exception
                        syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag != null ? syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag.ToString() : string.Empty,
                        //but all other parameters are required to make a valid match
                        syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Application_ID].Text);
                }
                if (_DataSet != null)
                {
                    // The same add-or-remove step is applied at four levels: direct DAs, DAs of
                    // top-level DOs, DAs of inner DOs, and DAs of the inner DOs' own inner DOs.
                    if (_DataSet.DAs.Count > 0)
                    {
                        foreach (DA _DA in _DataSet.DAs.OrderBy(dta => dta.IndexInDataset))
                        {
                            // When ticking, a DA already in GNAvailable is skipped and keeps its
                            // flag, so ticking twice adds no duplicate.
                            if (checkValue)
                            {
                                if (!m_GlobalVars.IEDColl.GNAvailable.Contains(_DA))
                                {
                                    _DA.GNConfigured = true;
                                    m_GlobalVars.IEDColl.GNAvailable.Add(_DA);
                                }
                            }
                            else
                            {
                                // When unticking, the flag is cleared and the DA is removed
                                // whether or not it was listed.
                                _DA.GNConfigured = false;
                                m_GlobalVars.IEDColl.GNAvailable.Remove(_DA);
                            }
                        }
                    }
                    // DO-level DAs are processed even when the dataset has no direct DAs.
                    foreach (DO _DO in _DataSet.DOs)
                    {
                        foreach (DA _DA in _DO.DAs)
                        {
                            if (checkValue)
                            {
                                if (!m_GlobalVars.IEDColl.GNAvailable.Contains(_DA))
                                {
                                    _DA.GNConfigured = true;
                                    m_GlobalVars.IEDColl.GNAvailable.Add(_DA);
                                }
                            }
                            else
                            {
                                _DA.GNConfigured = false;
                                m_GlobalVars.IEDColl.GNAvailable.Remove(_DA);
                            }
                        }

                        if (_DO.InnerDO.Count > 0)
                        {
                            foreach (DO _inDO in _DO.InnerDO)
                            {
                                foreach (DA _DA in _inDO.DAs)
                                {
                                    if (checkValue)
                                    {
                                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(_DA))
                                        {
                                            _DA.GNConfigured = true;
                                            m_GlobalVars.IEDColl.GNAvailable.Add(_DA);
                                        }
                                    }
                                    else
                                    {
                                        _DA.GNConfigured = false;
                                        m_GlobalVars.IEDColl.GNAvailable.Remove(_DA);
                                    }
                                }
                                //Get Inner of inner dos also
                                foreach (DO _inner_InnerDO in _inDO.InnerDO)
                                {
                                    foreach (DA _DA in _inner_InnerDO.DAs)
                                    {
                                        if (checkValue)
                                        {
                                            if (!m_GlobalVars.IEDColl.GNAvailable.Contains(_DA))
                                            {
                                                _DA.GNConfigured = true;
                                                m_GlobalVars.IEDColl.GNAvailable.Add(_DA);
                                            }
                                        }
                                        else
                                        {
                                            _DA.GNConfigured = false;
                                            m_GlobalVars.IEDColl.GNAvailable.Remove(_DA);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The tree is redrawn only when a dataset was found; the refresh and reselect
                    // below run in either case.
                    m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, _DataSet, 1, 1, null);
                }
                tlstvDataItems.RefreshControl();
                syncGrdDataset.Selections.Clear();
                syncGrdDataset.CurrentCell.Deactivate(true);
                syncGrdDataset.CurrentCell.Activate(lSubStationGrid_RowIndex, 1);
                // The selection here runs to macroEnable_PC_Simulation, while the GP helper
                // selects up to macroQuality_Value.
                syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(lSubStationGrid_RowIndex, 1, lSubStationGrid_RowIndex, macroEnable_PC_Simulation), true);
            }
            catch { }
        }

        /// <summary>
        /// Works the same way as SetGNCheckValue, but on GPAvailable and each DA's GPConfigured
        /// flag. It also reads its row from lSubStationGrid_RowIndex and swallows any exception.
        /// </summary>
        private void SetGPCheckValue(bool checkValue)
        {
            try
            {
                // Set before the lookup, so it is raised even when no dataset is found for the
                // row.
                GPConfigModified = true;
                // When the Tag is empty, the dataset is found from the control block column, the
                // dataset-name cell's Tag and the application ID column.
                DataSet _DataSet = syncGrdDataset[lSubStationGrid_RowIndex, 0].Tag as DataSet;
                if (_DataSet == null)
                {
                    _DataSet = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Ctrl_block_ref].Text,
                        //it can happen that dataset version is null for some reason, so we check it here to prevent an exception
                        syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag != null ? syncGrdDataset[lSubStationGrid_RowIndex, macroDataset_name].Tag.ToString() : string.Empty,
                        //but all other parameters are required to make a valid match
                        syncGrdDataset[lSubStationGrid_RowIndex, macroGOOSE_Application_ID].Text);
                }

                // The four levels and the no-duplicate rule are the same as in SetGNCheckValue.
                if (_DataSet != null)
                {
                    if (_DataSet.DAs.Count > 0)
                    {
                        foreach (DA _DA in _DataSet.DAs.OrderBy(dta => dta.IndexInDataset))
                        {
                            if (checkValue)
                            {
                                if (!m_GlobalVars.IEDColl.GPAvailable.Contains(_DA))
                                {
                                    _DA.GPConfigured = true;
                                    m_GlobalVars.IEDColl.GPAvailable.Add(_DA);
                                }
                            }
                            else
                            {
                                _DA.GPConfigured = false;
                                m_GlobalVars.IEDColl.GPAvailable.Remove(_DA);
                            }
                        }
                    }
                    foreach (DO _DO in _DataSet.DOs)
                    {
                        foreach (DA _DA in _DO.DAs)
                        {
                            if (checkValue)
                            {
                                if (!m_GlobalVars.IEDColl.GPAvailable.Contains(_DA))
                                {
                                    _DA.GPConfigured = true;
                                    m_GlobalVars.IEDColl.GPAvailable.Add(_DA);
                                }
                            }
                            else
                            {
                                _DA.GPConfigured = false;
                                m_GlobalVars.IEDColl.GPAvailable.Remove(_DA);
                            }
                        }

                        if (_DO.InnerDO.Count > 0)
                        {
                            foreach (DO _inDO in _DO.InnerDO)
                            {
                                foreach (DA _DA in _inDO.DAs)
                                {
                                    if (checkValue)
                                    {
                                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(_DA))
                                        {
                                            _DA.GPConfigured = true;
                                            m_GlobalVars.IEDColl.GPAvailable.Add(_DA);
                                        }
                                    }
                                    else
                                    {
                                        _DA.GPConfigured = false;
                                        m_GlobalVars.IEDColl.GPAvailable.Remove(_DA);
                                    }
                                }
                                //Get Inner of inner DOs also
                                foreach (DO _inner_InnerDO in _inDO.InnerDO)
                                {
                                    foreach (DA _DA in _inner_InnerDO.DAs)
                                    {
                                        if (checkValue)
                                        {
                                            if (!m_GlobalVars.IEDColl.GPAvailable.Contains(_DA))
                                            {
                                                _DA.GPConfigured = true;
                                                m_GlobalVars.IEDColl.GPAvailable.Add(_DA);
                                            }
                                        }
                                        else
                                        {
                                            _DA.GPConfigured = false;
                                            m_GlobalVars.IEDColl.GPAvailable.Remove(_DA);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Redraws the item tree so the new GP state is shown for the row's dataset.
                    m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, _DataSet, 1, 1, null);
                }

                tlstvDataItems.RefreshControl();
                syncGrdDataset.Selections.Clear();
                syncGrdDataset.CurrentCell.Deactivate(true);
                syncGrdDataset.CurrentCell.Activate(lSubStationGrid_RowIndex, 1);
                // Leaves the current cell in column 1 and selects the row up to
                // macroQuality_Value.
                syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(lSubStationGrid_RowIndex, 1, lSubStationGrid_RowIndex, macroQuality_Value), true);
            }
            catch { }
        }

        /// <summary>
        /// This handles only the quality drop-down column on data rows (row 2 and below).
        /// </summary>
        private void syncGrdDataset_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            // Any exception is swallowed, and the finally block restores the cursor on every path,
            // including the early returns.
            try
            {
                if (syncGrdDataset.CurrentCell == null) return;
                if (syncGrdDataset.CurrentCell.ColIndex != macroQuality_Value || syncGrdDataset.CurrentCell.RowIndex < 2) return;

                // Recorded before the Tag check, so the row counts as selected even if it has no
                // dataset.
                _iSubstationSelectedRow = syncGrdDataset.CurrentCell.RowIndex;

                // The Tag object is used only for its keys; the dataset is then looked up again in
                // IEDColl by control block, dataset reference and application ID.
                DataSet _DataSet = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                if (_DataSet == null)
                    return;
                this.Cursor = Cursors.WaitCursor;
                // Unlike the check-box handler, this lookup does not fall back to the Tag object
                // when it finds nothing.
                _DataSet = m_GlobalVars.IEDColl.FindDataSet(_DataSet.ControlBlockRef,
                                                    _DataSet.DataSetRef,
                                                    _DataSet.ApplicationID);
                if (_DataSet == null)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                // This cell text is captured before the dialog opens, and it is written back if
                // the user declines.
                string selectedQulityValue = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, syncGrdDataset.CurrentCell.ColIndex].Text;
                // Stores the row in the shared field that the grid helpers read.
                lSubStationGrid_RowIndex = syncGrdDataset.CurrentCell.RowIndex;

                // A change is offered only when the drop-down value is not the placeholder
                // "Select" and differs from _CurrentQualityValue. Choosing the same value again
                // opens no dialog.
                if (!syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Select") &&
                    syncGrdDataset.CurrentCell.Renderer.GetCellValue().ToString() != _CurrentQualityValue)
                {
                    // The new quality is applied only after the user confirms.
                    if (MessageBox.Show(qulaityChangeConfirm, frmParent.confirmMsgTitle,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        setQualityVal();
                    }
                    else
                    {
                        // On No, the captured text is written back to the cell, and the current
                        // cell moves to column 1 of the same row.
                        syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, macroQuality_Value].Text = selectedQulityValue;
                        syncGrdDataset.CurrentCell.Deactivate(true);
                        // Activating column 1 moves the current cell out of the quality column.
                        syncGrdDataset.CurrentCell.Activate(syncGrdDataset.CurrentCell.RowIndex, 1);
                        syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(syncGrdDataset.CurrentCell.RowIndex, 1, syncGrdDataset.CurrentCell.RowIndex, macroQuality_Value), true);
                    }
                }
            }
            catch { }
            finally { this.Cursor = Cursors.Default; }
        }
    }
}
