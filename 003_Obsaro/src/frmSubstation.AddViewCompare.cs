/*
 * Handles the substation window's dataset grid actions: adding user-defined data items to the
 * selected dataset, creating a dataset, opening a dataset's detail editor, comparing its IED and
 * rebuilding the data item tree. Every handler starts from the current row of syncGrdDataset,
 * whose column 0 Tag holds that row's DataSet object. Changes made in the dialogs are pushed into
 * three places: the grid cells, the shared IED collection in m_GlobalVars (datasets, GOOSE control
 * blocks, live-data and GN/GP lists), and, for GOOSE edits with simulation enabled, an SCL file
 * whose path sits in a grid cell's Tag. Exceptions are caught per handler and written to the
 * application log or LogUtils instead of reaching the user.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Appends one or more manually defined data items to the dataset on the current grid row.
        /// The item count, type and name come from frmAddDataItemConfirm, and each new item is
        /// registered in the GN/GP and live-data lists as the dataset's flags require.
        /// </summary>
        private void btnAddNewSubStnDataItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // A row must be selected, and its Tag must hold a DataSet; otherwise the user is
                // told to pick a dataset and nothing changes.
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                {
                    MessageBox.Show(strPlzSelectDataSet + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DataSet ds = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                if ((ds == null))
                {
                    MessageBox.Show(strPlzSelectDataSet + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Prefers the dataset instance held in the IED collection, found by control block,
                // dataset reference and application ID, so new items land in the shared model. It
                // falls back to the grid's own object when the collection has no match.
                DataSet selectedDataset = m_GlobalVars.IEDColl.FindDataSet(ds.ControlBlockRef, ds.DataSetRef, ds.ApplicationID);
                if(selectedDataset == null)
                {
                    selectedDataset = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                }

                int index = 0, totalItems = 1;

                // The dialog is given the current item count, and its index field is disabled, so
                // the user cannot choose where items are inserted.
                frmAddDataItemConfirm dlg = new frmAddDataItemConfirm(selectedDataset.DataItemCount);

                dlg.iIndex = 0;
                dlg.bIndexEnable = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    index = dlg.iIndex;
                    totalItems = dlg.iTotalItems;
                    DA.DataTypes dType = dlg.iDataType;
                    Object obj = 0;
                    DA da = null;
                    IED ied = null;
                    LogicalDevice ld = null;

                    for (int i = 0; i < totalItems; i++)
                    {
                        // obj is reset on every pass. Quality items start from a string of zeros,
                        // and every other type starts from the integer 0.
                        obj = 0;
                        if (dType == DA.DataTypes.Quality)
                            obj = "0000000000000";

                        // The LD is first taken from the IED's indexer, then replaced by the first
                        // logical device whose LDName is equal. If the loop finds none, the
                        // indexer's result stands. A null LD ends the handler, and items added on
                        // earlier passes stay in place.
                        ied = m_GlobalVars.IEDColl[selectedDataset.IEDName];
                        ld = ied[selectedDataset.LDName];
                        foreach (LogicalDevice logicalDevice in ied)
                        { 
                            if( logicalDevice.LDName.Equals(selectedDataset.LDName))
                            {
                                ld = logicalDevice;
                                break;
                            }
                        }

                        if(ld == null)
                            return;

                        da = new DA((dlg.sItemName.Length > 0 ? dlg.sItemName : ("Itm" + index)), dType, obj, selectedDataset, true,ld);
                        da.IsAddedManually = true;
                        da.ItemSource = DA.ItemSrc.userDefined;

                        // Both indexes take the count before AddDA, so the new item is numbered at
                        // the end of the list. For a dataset holding 5 DAs, the first added item
                        // gets index 5 and the next gets 6.
                        da.DADOIndex = selectedDataset.DAs.Count;
                        da.IndexInDataset = selectedDataset.DAs.Count;
                        selectedDataset.AddDA(da);
                        da.ShowLiveData = selectedDataset.ShowLiveData;

                        // An item goes into the GN or GP available list only when the dataset has
                        // that selection flag set, and only once. Its matching Configured flag is
                        // set at the same time.
                        if(!m_GlobalVars.IEDColl.GNAvailable.Contains(da) && selectedDataset.GNSelect)
                        {
                            da.GNConfigured = true;
                            m_GlobalVars.IEDColl.GNAvailable.Add(da);
                        }

                        if(!m_GlobalVars.IEDColl.GPAvailable.Contains(da) && selectedDataset.GPSelect)
                        {
                            da.GPConfigured = true;
                            m_GlobalVars.IEDColl.GPAvailable.Add(da);
                        }

                        // The row Tag is pointed at selectedDataset, so later grid actions work on
                        // the collection's instance rather than a separate copy.
                        syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = selectedDataset;

                        // The item is added to the live-data list only when the dataset shows live
                        // data and the list does not already contain an equivalent entry.
                        if (da.ShowLiveData && !m_GlobalVars.m_LiveDataItems.Contain(new LiveDataItem(da)))
                            m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(da));
                    }

                    // The row is remembered before the selection is cleared. The current cell is
                    // then deactivated and reactivated, and columns 1 to 17 of the same row are
                    // selected again, so the updated dataset stays selected.
                    int currentSelRow = syncGrdDataset.CurrentCell.RowIndex;

                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);

                    syncGrdDataset.CurrentCell.Activate(currentSelRow, 1);
                    syncGrdDataset.Selections.SelectRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(currentSelRow, 1, currentSelRow, 17), true);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnAddNewSubStnDataItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
            finally { Cursor = Cursors.Default; }
        }
        /// <summary>
        /// Creates a dataset through frmMessageType, shows it in the list view and records it in
        /// the GOOSE IED list.
        /// </summary>
        private void newDatasetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmMessageType dlg = new frmMessageType(m_GlobalVars);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg._datset != null)
                    {
                        AddNewDatasetInListView(dlg._datset);
                        // The list key joins control block reference, dataset name and source MAC
                        // with no separator. The Contains check keeps each combination from being
                        // added twice.
                        if(!m_GlobalVars.m_GooseIEDList.Contains(dlg._datset.ControlBlockRef + dlg._datset.DataSetName + dlg._datset.SourceMACAddress) )
                            m_GlobalVars.m_GooseIEDList.Add(dlg._datset.ControlBlockRef + dlg._datset.DataSetName + dlg._datset.SourceMACAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-newDatasetToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Opens the detail editor for the current row's dataset. GOOSE datasets go to
        /// frmGooseMsgEdit, and the grid, IED MAC, collection and optional simulation file are
        /// updated from its result. Other datasets go to frmGSEMsgConf, and its result is copied
        /// into the grid and into the matching control block and dataset entry.
        /// </summary>
        private void btnViewDetail_Click(object sender, EventArgs e)
        {
            try
            {
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                {
                    
                    MessageBox.Show(sViewMsg + ".", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int curRow = syncGrdDataset.CurrentCell.RowIndex;

                if(syncGrdDataset[curRow, 0].Tag == null)
                {// this can occur if any blank row exist in dataset list

                    return;
                }

                // The Tag may hold something other than a DataSet, in which case the cast yields
                // null and the handler returns.
                DataSet currentDataSet = syncGrdDataset[curRow, 0].Tag as DataSet;

                if (currentDataSet == null)
                    return;

                DataSet editedDataset = null;
                // Both values stay "0" unless the GOOSE dialog is confirmed. Only the non-GOOSE
                // branch sets editedDataset, and the control block below takes them only for a GOOSE
                // dataset, so the placeholder "0" is never written into it.
                String ied_Name = "0";
                String appd_ID = "0";
                if (currentDataSet.ISGoose)
                {
                    string src_Mac_Address = String.Empty;

                    // The source MAC is read from the first DA's dataset. If there are no direct
                    // DAs, it is read from the first DA of the first DO. It stays empty when
                    // neither exists.
                    if (currentDataSet.DAs.Count > 0 )
                    {
                        src_Mac_Address = currentDataSet.DAs[0].Dataset.SourceMACAddress;
                    }
                    else if (currentDataSet.DOs.Count > 0 && currentDataSet.DOs[0].DAs.Count > 0)
                    {
                        src_Mac_Address = currentDataSet.DOs[0].DAs[0].Dataset.SourceMACAddress;
                    }

                    // This lookup narrows on six keys (IED, LD and source MAC besides the usual
                    // three), so a dataset published by several sources resolves to the right
                    // instance.
                    DataSet detailDataset = m_GlobalVars.IEDColl.FindDataSet(currentDataSet.ControlBlockRef, currentDataSet.DataSetRef, currentDataSet.ApplicationID, currentDataSet.IEDName, currentDataSet.LDName, src_Mac_Address);
                    
                    if(detailDataset == null)
                    {
                        try
                        {
                            if(((string.IsNullOrEmpty(currentDataSet.SourceMACAddress.Trim())) && !string.IsNullOrEmpty(syncGrdDataset[curRow, macroSource_MAC_Address].Text.Trim())) )
                            {
                                // Takes the MAC from a cell text of the form "Name
                                // (AA:BB:CC:DD:EE:FF)". Splitting on '(' keeps
                                // "AA:BB:CC:DD:EE:FF)", lowercasing and turning ')' into a space
                                // gives "aa:bb:cc:dd:ee:ff " and Trim removes the space. Text
                                // without '(' throws, and that is logged only.
                                currentDataSet.SourceMACAddress = syncGrdDataset[curRow, macroSource_MAC_Address].Text.Trim().Split('(')[1].ToLower().Replace(')',' ').Trim();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
                        }

                        // When the collection has no match, the grid's own dataset, possibly with
                        // its MAC filled in above, is edited instead.
                        detailDataset = currentDataSet;
                    }

                    GOCBINFO currentGOCBINFO = getGOCBINFO(detailDataset);

                    // The key joins control block reference, dataset name and application ID. The
                    // name is the segment after the first '$' of DataSetRef when one exists; for
                    // example "LLN0$DS1" gives "DS1". Otherwise DataSetName is used.
                    String datasetName = detailDataset.ControlBlockRef + (detailDataset.DataSetRef.Contains('$') ? detailDataset.DataSetRef.Split('$')[1].Trim() : detailDataset.DataSetName) + detailDataset.ApplicationID;
                    String orgDataSetName = detailDataset.ControlBlockRef + detailDataset.DataSetName;

                    // The simulate flag is true for any Simulate Mode cell value other than "0".
                    // Source IP and multicast address are passed from their grid cells as shown.
                    frmGooseMsgEdit dlg = new frmGooseMsgEdit(m_GlobalVars, true, 
                                                                currentGOCBINFO, 
                                                                (syncGrdDataset[curRow, macroSimulate_Mode].CellValue.ToString() == "0" ? false : true),
                                                                this.ParentForm.ParentForm as frmParent,
                                                                datasetName, orgDataSetName,
                                                                 syncGrdDataset[curRow, macroGOOSE_Type].CellValue.ToString()
                        , syncGrdDataset[curRow, macroSource_IP_Address].CellValue.ToString(), syncGrdDataset[curRow, macroMulticast_Group_Address].CellValue.ToString());

                    dlg.sHeartBeat = m_GlobalVars.InstrumntHeartBeat.ToString();
                    dlg.dataset = detailDataset;
                    dlg.bIsNew = false;
                    dlg._IEds = this.m_GlobalVars.IEDColl;
                    dlg.setSimuFlag = true;
                    dlg.gooseConfigEdit = new GOOSEEditConfig();

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // When the dialog clears setSimuFlag, the simulation file path stored in
                        // the Enable PC Simulation cell's Tag is dropped. Otherwise the edits are
                        // written to that file. Any failure there, a missing Tag included, is
                        // ignored.
                        if (!dlg.setSimuFlag)
                        {
                            syncGrdDataset[curRow, macroEnable_PC_Simulation].Tag = null;
                        }
                        else
                        {
                            try
                            {
                                updateSimFile(dlg.gooseConfigEdit,syncGrdDataset[curRow, macroEnable_PC_Simulation].Tag.ToString());
                            }
                            catch
                            {}
                        }

                        DataSet receivedDataSet = dlg.dataset;
                        // The dataset returned by the dialog replaces the row's Tag, and the cells
                        // below are refreshed from it.
                        syncGrdDataset[curRow, 0].Tag = receivedDataSet;

                        List<string> macs = new List<string>();
                        
                        try
                        {
                            datasetName = receivedDataSet.ControlBlockRef + receivedDataSet.DataSetName + receivedDataSet.ApplicationID;
                            // A key missing from MACList throws, which leaves macs empty. In that
                            // case the source MAC cell is left as it is.
                            macs = m_GlobalVars.MACList[datasetName];
                        } 
                        catch{}

                        StringCollection sc = new StringCollection();
                        // With more than one known source MAC, the cell becomes an exclusive combo
                        // box listing each MAC's OUI name, preset to the first. Columns 0 up to
                        // macroQuality_Value are drawn in maroon to mark the row.
                        if (macs.Count > 1)
                        {
                            foreach(string mac in macs)
                            {
                                sc.Add(getOUIName(mac));
                            } 
                                
                            syncGrdDataset[curRow, macroSource_MAC_Address].CellType = "ComboBox";
                            syncGrdDataset[curRow, macroSource_MAC_Address].ChoiceList = sc;
                            if (sc.Count > 0)
                                syncGrdDataset[curRow, macroSource_MAC_Address].Text = sc[0];
                            syncGrdDataset[curRow, macroSource_MAC_Address].ExclusiveChoiceList = true;
                            for (int i = 0; i < macroQuality_Value; i++)
                            {
                                syncGrdDataset[curRow, i].TextColor = System.Drawing.Color.Maroon;
                            }
                        }
                        else if (macs.Count > 0)
                            syncGrdDataset[curRow, macroSource_MAC_Address].Text = getOUIName(macs[0]);


                        // Every IED whose name equals the dataset's IED name takes the edited
                        // source MAC, not just the first one found.
                        foreach (IED ied in m_GlobalVars.IEDColl)
                        {
                            if (ied.Name == receivedDataSet.IEDName)
                            {
                                ied.MACAddress = receivedDataSet.SourceMACAddress;
                            }
                        }

                        syncGrdDataset[curRow, macroDestin_MAC_Address].Text = getOUIName(receivedDataSet.DestMACAddress.ToUpper());

                        syncGrdDataset[curRow, macroSource_IP_Address].Text = receivedDataSet.SrcIPAddress;
                        syncGrdDataset[curRow, macroMulticast_Group_Address].Text = receivedDataSet.MulticastAddress;
                        // Stores the edited dataset back into the IED collection, together with
                        // its test mode.
                        m_GlobalVars.IEDColl.SetDataSet(receivedDataSet,receivedDataSet.TestMode);

                        // ied_Name holds the dialog's VlanId. Below, it becomes the control
                        // block's VLANID for GOOSE datasets.
                        ied_Name = dlg.VlanId;
                        // The APPID is read as decimal and rewritten as uppercase hex. For
                        // example, "4096" becomes "1000" and "255" becomes "FF". Text that is not
                        // a decimal integer throws and ends the handler in the outer catch.
                        appd_ID = Convert.ToString(Convert.ToInt32(dlg.AppId, 10), 16).ToUpper();
                    }
                }
                else
                {
                    frmGSEMsgConf dlg = new frmGSEMsgConf();

                    dlg.sHeartBeat = m_GlobalVars.InstrumntHeartBeat.ToString();
                    // GSSE datasets are found by application ID alone. editedDataset is set only
                    // when the user confirms.
                    dlg.dataset = m_GlobalVars.IEDColl.FindGSSEDataSet(currentDataSet.ApplicationID);

                    dlg.bIsNew = false;
                    dlg._IEds = this.m_GlobalVars.IEDColl;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        editedDataset = dlg.dataset;
                    }
                }
                {
                    if (editedDataset != null)
                    {
                        syncGrdDataset[curRow, macroSource_IP_Address].Text = editedDataset.SrcIPAddress;
                        syncGrdDataset[curRow, macroMulticast_Group_Address].Text = editedDataset.MulticastAddress;
                        syncGrdDataset[curRow, macro_IED_Name].Text = editedDataset.IEDName;
                        if (editedDataset.ISGoose)//Goose, for SVC do not need to set LDName, since SVC do not DataSet and LDName
                            syncGrdDataset[curRow, macroLD_Name].Text = editedDataset.LDName;
                        syncGrdDataset[curRow, macroGOOSE_Ctrl_block_ref].Text = editedDataset.ControlBlockRef;
                        syncGrdDataset[curRow, macroDataset_name].Text = editedDataset.DataSetName;
                        if (editedDataset.ISGoose)
                            syncGrdDataset[curRow, macroGOOSE_Application_ID].Text = editedDataset.ApplicationID;
                        syncGrdDataset[curRow, macroVLAN_ID].Text = editedDataset.VLANID;
                        syncGrdDataset[curRow, macroVLAN_Priority].Text = editedDataset.VLANPriority;

                        // Test mode is written back as "1" or "0", the same encoding the GOOSE
                        // branch reads from this cell.
                        if (editedDataset.TestMode)
                            syncGrdDataset[curRow, macroSimulate_Mode].CellValue = "1";
                        else
                            syncGrdDataset[curRow, macroSimulate_Mode].CellValue = "0";

                        syncGrdDataset[curRow, 0].Tag = editedDataset;

                        // Walks IED, then LD, then control block and dataset list. bFoundDataset
                        // makes each outer loop break as soon as the dataset has been replaced.
                        bool bFoundDataset = false;
                        DataSet ds = null;
                        foreach (IED ied in m_GlobalVars.IEDColl)
                        {
                            if (ied.Name.Equals(editedDataset.IEDName))
                            {
                                foreach (LogicalDevice ld in ied)
                                {
                                    if (ld.LDName.Equals(editedDataset.LDName))
                                    {
                                        foreach (GOCBINFO gocbInfo in ld.GOCBs)
                                        {
                                            // Control blocks are matched on the dataset's values
                                            // from before the edit: DataSet equal to its
                                            // DataSetRef and GOID equal to its ApplicationID,
                                            // ignoring case. This lets a block be found even when
                                            // the edit renamed either value.
                                            if ((gocbInfo.DataSet.Equals(currentDataSet.DataSetRef, StringComparison.CurrentCultureIgnoreCase)
                                               && gocbInfo.GOID.Equals(currentDataSet.ApplicationID, StringComparison.CurrentCultureIgnoreCase))
                                                )
                                            {
                                                if (editedDataset.ISGoose)
                                                    gocbInfo.AppID = appd_ID;

                                                // int.TryParse sets intVal to 0 whenever parsing
                                                // fails, so MinTime, MaxTime or Multipler text that
                                                // is empty or non-numeric is stored as 0, not -1.
                                                int intVal = -1;
                                                int.TryParse(editedDataset.MinTime, out intVal);
                                                gocbInfo.MinTime = intVal;
                                                int.TryParse(editedDataset.MaxTime, out intVal);
                                                gocbInfo.MaxTime = intVal;
                                                int.TryParse(editedDataset.Multipler, out intVal);
                                                gocbInfo.Multipler = intVal;

                                                gocbInfo.ConfigRev = editedDataset.ConfigRev;
                                                gocbInfo.NeedCommissioning = editedDataset.NeedCommissioning;

                                                gocbInfo.MACAddress = editedDataset.DestMACAddress;

                                                gocbInfo.DataSet = editedDataset.DataSetRef;
                                                if (editedDataset.ISGoose)
                                                    gocbInfo.GOID = editedDataset.ApplicationID;

                                                if (editedDataset.ISGoose)
                                                    gocbInfo.VLANID = ied_Name;
                                                gocbInfo.VLANPriority = editedDataset.VLANPriority;
                                                break;// break foreach (GOCBINFO gocbInfo in ld.GOCBs)
                                            }
                                        }

                                        // The dataset entry is matched on the pre-edit application
                                        // ID, control block and dataset reference, then replaced
                                        // in the LD's list by the edited object.
                                        for (int dsCount = 0; dsCount < ld.Datasets.Count; dsCount++)
                                        {
                                            ds = ld.Datasets[dsCount];
                                            if (ds.ApplicationID.Equals(currentDataSet.ApplicationID, StringComparison.CurrentCultureIgnoreCase)
                                               && ds.ControlBlockRef.Equals(currentDataSet.ControlBlockRef, StringComparison.CurrentCultureIgnoreCase)
                                               && ds.DataSetRef.Equals(currentDataSet.DataSetRef, StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                ld.Datasets[dsCount] = editedDataset;

                                                bFoundDataset = true;
                                                break;// break for (dsCount)
                                            }
                                        }

                                        if (bFoundDataset)
                                            break;// break foreach (LogicalDevice ld in ied)
                                    }
                                }
                                if (bFoundDataset)
                                    break;// break foreach (IED ied in m_GlobalVars.IEDColl)
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnViewDetail_Click", ex.Message, AppLog.LogTypes.AppError);
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Writes the edited message settings (addresses, VLAN, APPID, MinTime, MaxTime) back into
        /// the SCL file at filePath. Only GOOSE elements whose ldInst and cbName match the edit are
        /// changed.
        /// </summary>
        private void updateSimFile(GOOSEEditConfig gooseEditConfig, string filePath)
        {
            // With no IED name there is nothing to match, so the file is left untouched.
            if (string.IsNullOrEmpty(gooseEditConfig.IEDName))
                return;

            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            if (!File.Exists(filePath))
                return;
            try
            {
                doc.Load(filePath);

                // local-name() matches the SCL elements whatever namespace the file uses.
                XmlNodeList xnl = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");

                for (int i = 0; i < xnl.Count; i++)
                {
                    // XPath positions start at 1, hence i+1. The path selects this subnetwork's
                    // ConnectedAP elements for the edited IED.
                    string xPath = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']["+(i+1)+"]/*[local-name()='ConnectedAP'][@iedName = '" + gooseEditConfig.IEDName + "']";

                    XmlNodeList xnlSNModel = doc.SelectNodes(xPath);
                    for (int j = 0; j < xnlSNModel.Count; j++)
                    {
                        // This query only checks that the matching GOOSE element exists under the
                        // ConnectedAP. The edits below walk the ConnectedAP's children again and
                        // match ldInst and cbName by hand.
                        XmlNodeList testForLD = doc.SelectNodes(xPath + "/*[local-name()='GSE'][@ldInst = '" + gooseEditConfig.LDName + "'][@cbName = '" + gooseEditConfig.GCRef + "']");
                        if (testForLD.Count > 0)
                        {
                            testForLD = xnlSNModel.Item(j).ChildNodes;
                            for (int xCount = 0; xCount < testForLD.Count; xCount++)
                            {
                                // A ConnectedAP-level Address is changed only for non-GOOSE edits.
                                // Its first P element typed "IP" takes the source IP.
                                if (testForLD[xCount].Name == "Address")
                                {
                                    if(!gooseEditConfig.isGOOSE)
                                    {
                                        XmlNodeList xNodeList = testForLD[xCount].ChildNodes;
                                        foreach (XmlNode xNode in xNodeList)
                                        {
                                            if (xNode.Attributes["type"].Value == "IP")
                                            {
                                                xNode.InnerText = gooseEditConfig.SourceIP;//update here
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (testForLD[xCount].Name == "GSE" && testForLD[xCount].Attributes["ldInst"].Value == gooseEditConfig.LDName && testForLD[xCount].Attributes["cbName"].Value == gooseEditConfig.GCRef)
                                {
                                    foreach (XmlNode xNode in testForLD[xCount].ChildNodes)
                                    {
                                        if (xNode.Name == "Address")
                                        {
                                            foreach (XmlNode x1Node in xNode.ChildNodes)
                                            {
                                                // Each address P is tested against two separate
                                                // chains, VLAN-ID or VLAN-PRIORITY and then APPID or
                                                // IP, so all four types can be updated in one pass.
                                                // IP changes only for non-GOOSE edits.
                                                if (x1Node.Attributes["type"].Value == "VLAN-ID")
                                                {
                                                    x1Node.InnerText = gooseEditConfig.VLANID;
                                                }
                                                else if (x1Node.Attributes["type"].Value == "VLAN-PRIORITY")
                                                {
                                                    x1Node.InnerText = gooseEditConfig.VLANPriority;
                                                }
                                                if (x1Node.Attributes["type"].Value == "APPID")
                                                {
                                                    x1Node.InnerText = gooseEditConfig.AppID;
                                                }
                                                else if ((!gooseEditConfig.isGOOSE) && x1Node.Attributes["type"].Value == "IP")
                                                {
                                                    x1Node.InnerText = gooseEditConfig.DestIP;
                                                }
                                            }
                                        }
                                        else if (xNode.Name == "MinTime")
                                        {
                                            xNode.InnerText = gooseEditConfig.MinTime;//update here
                                        }
                                        else if (xNode.Name == "MaxTime")
                                        {
                                            xNode.InnerText = gooseEditConfig.MaxTime;//update here
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Saving sits in finally, so it also runs when an exception in the edits was
                // swallowed by the empty catch.
                doc.Save(filePath);
              
            }
        }
        /// <summary>
        /// Has no body, so double-clicking the dataset tree does nothing here.
        /// </summary>
        private void tlstvDataset_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the first GOOSE control block, in collection order, whose IED name, LD name,
        /// dataset reference and GOID (compared with ApplicationID, ignoring case) fit the dataset.
        /// It returns null when none match or when an exception is logged.
        /// </summary>
        private GOCBINFO getGOCBINFO(DataSet dataSet)
        {
            GOCBINFO gocbInfo = null;
            try
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    if (ied.Name.Equals(dataSet.IEDName))
                    {
                        foreach (LogicalDevice ld in ied)
                        {
                            if (ld.LDName.Equals(dataSet.LDName))
                            {
                                foreach (GOCBINFO var in ld.GOCBs)
                                {
                                    if ((var.DataSet.Equals(dataSet.DataSetRef, StringComparison.CurrentCultureIgnoreCase)
                                       && var.GOID.Equals(dataSet.ApplicationID, StringComparison.CurrentCultureIgnoreCase))
                                        )
                                    {
                                        gocbInfo = var;
                                        break;
                                    }
                                }
                            }
                            // These checks stop the LD and IED loops once a block is found, so a
                            // later match cannot replace the first.
                            if (gocbInfo != null)
                                break;
                        }
                    }
                    if (gocbInfo != null)
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return gocbInfo;
        }

        /// <summary>
        /// Has no body, so toggling this checkbox has no effect here.
        /// </summary>
        private void ckbDatasetExpand_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the IED comparison dialog for the IED that owns the current row's dataset. It
        /// warns instead when no row is selected or the row holds no dataset.
        /// </summary>
        private void btnCopareIED_Click(object sender, EventArgs e)
        {
            if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
            {
                // The English text is a fallback for when the language resource file cannot be
                // loaded. The localized string replaces it only when the lookup does not throw.
                string sMessage = "Please select a dataset from the list to compare IEDs.";
                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager Msg_Rmgr = new ResourceManager(resourceFile, typeof(frmParent).Assembly);

                    sMessage = Msg_Rmgr.GetString("frmSubstationString2");

                }
                catch (Exception ex)
                { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }

                MessageBox.Show(sMessage, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataSet currentDataSet = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
            if ((currentDataSet == null))
            {
                string sMessage = "Internal error. Dataset memory corrupted. Need to reload the IED";
                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager Msg_Rmgr = new ResourceManager(resourceFile, typeof(frmParent).Assembly);

                    sMessage = Msg_Rmgr.GetString("frmSubstationString3");

                }
                catch (Exception ex)
                { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
                } 
                
                MessageBox.Show(sMessage, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The IED is looked up by the dataset's IED name first. If that fails, the search
            // falls back to an IED owning a logical device whose DomainName equals that name.
            IED ied = m_GlobalVars.IEDColl[currentDataSet.IEDName];

            if (ied == null)
            {
                foreach (IED ied1 in m_GlobalVars.IEDColl)
                {
                    foreach (LogicalDevice ld in ied1)
                    {
                        if (ld.DomainName.Equals(currentDataSet.IEDName))
                        { 
                            ied = ied1;
                            break;
                        }
					} 
				}
            }

            // When no IED is found, no dialog opens and the user gets no message.
            if(ied != null)
            {
                frmIEDCompareContainer dlg = new frmIEDCompareContainer(m_GlobalVars, ied);
                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// Clears the data item tree and rebuilds it, with all logical devices included or not
        /// according to the checkbox. Failures are logged and the tree is left as far as it got.
        /// </summary>
        private void ckbAddAllLDs_CheckedChanged(object sender, EventArgs e)
        {
            try{
                this.tlstvDataItems.Nodes.Clear();
                this.tlstvDataItems.RefreshControl();
                AddDatasetInListView(null, ckbAddAllLDs.Checked, "", "", "", "", "");
            }catch(Exception ex){
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

    }
}
