/*
 * Shows datasets in the substation window's grid and handles the menu, button and tree-list
 * actions around them. A discovery callback takes a lock and runs its grid work on the UI thread
 * through Invoke, setting a shared busy flag while it does so. It either appends a row for a new
 * dataset or merges a newly seen GOOSE sender into a matching row. Each grid row keeps its DataSet
 * in the Tag of column 0, and later handlers read it back through the current cell's row. Source
 * MAC cells show a vendor name looked up in manuf.txt by getOUIName and getIeeeVal. A pending list
 * in m_GooseIEDList, keyed by ControlBlockRef + DataSetName + source MAC, gains keys when the user
 * creates a dataset and loses them when a discovered sender is merged into that dataset's row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Its Checked state is copied into m_GlobalVars.bDiscoverNewDataset by its CheckedChanged
        /// handler, and the add-IED actions clear it before opening their dialogs.
        /// </summary>
        private CheckBox ckbRecvNewItem;
        /// <summary>
        /// Tree list of a dataset's items: column 2 opens a data-type dropdown, the button in
        /// column 10 deletes the node's DA, and it is cleared after frmAddIED reports success.
        /// </summary>
        private TreelistVew tlstvDataItems;
        /// <summary>
        /// One dataset per row, counted from row 1. The Tags hold the DataSet in column 0, the
        /// sequence number in column 6, the DataSetRef in column 7 and a GOOSE/non-GOOSE flag in
        /// column 9. Column 15 holds a fixed action combo.
        /// </summary>
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdDataset;
        int DADOIndex = 0;
        /// <summary>
        /// Passed to every frmAddIED opened from this window.
        /// </summary>
        public bool bLoadGoose = false;

        /// <summary>
        /// Shared application state used throughout: the IED collection, GN/GP lists, live-data
        /// items, the GOOSE pending list, the discovery flag, the discovery instance and the
        /// application log.
        /// </summary>
        public GlobalVariables m_GlobalVars;  
   
        #region Variables to support Globalization
        /// <summary>
        /// Pieces of the delete-confirmation text: MSg1 opens it, MSg2 follows both the GN count
        /// and the GP count, and MSg3 comes before the closing "?".
        /// </summary>
        string sDeleteItemMSg3 = "";
        string sDeleteItemMSg2 = "";
        /// <summary>
        /// Shown when the add-item button is pressed with no dataset row selected.
        /// </summary>
        string strPlzSelectDataSet = "";
        string sDeleteItemMSg1 = "";
       
        public string[] DataTypes = new string[] { "BOOLEAN", "INTEGER", "UNSIGNED", "FLOAT", 
                                                      "TIMESTAMP", "QUALITY", "STRING", "OCTET", "TERMINAL STATUS" };
        #endregion

        /// <summary>
        /// handler for the new dataset discovery event
        /// </summary>
        /// <param name="dataset"></param>  
        private static readonly Object disCoverobj = new Object();


        /// <summary>
        /// Discovery callback. A dataset already shown returns at once. A GOOSE dataset is matched
        /// against rows by control block (column 5), dataset name (column 6) and application ID
        /// (column 7). A match with the same source MAC only records the row. A match with a
        /// different MAC merges the sender into that row. No match appends a new row. For a matched
        /// row, the grid's check states are copied back onto the incoming object. A non-GOOSE
        /// dataset is appended without any duplicate search.
        /// </summary>
        private void oDiscvInstnce_DiscoverNewDataset(DataSet dataset, string IEDName, string LDName)
        {
            try
            {
                // IsDisplayed is set to true whenever a row is appended below, so a later callback
                // with the same object ends here.
                if (dataset.IsDisplayed)
                {
                    // dataset is already displayed as part of browse IED as send its values as dicovery msg, no need to propogate to GUI.
                    return;
                }
               
                // The static lock serializes discovery callbacks. Invoke waits until the UI thread
                // has finished the delegate, so the lock is held for the whole grid update.
                lock (disCoverobj)
                {
                    int itemRowIndex = -1;
                    // Raised before the grid work and lowered after Invoke returns. The catch
                    // block lowers it too, so an exception does not leave it set.
                    GStaticVars._IsSubstationMsgGridBusy = true;
                    // The grid is a WinForms control, so every change to it is marshalled onto the
                    // UI thread. Invoke is synchronous, which lets itemRowIndex and the flag be
                    // handled in order.
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Suppresses repainting while cells change. EndUpdate below, or in the
                        // catch block, balances it.
                        syncGrdDataset.BeginUpdate();
                        bool isExistingItem = false;
                        if (dataset.ISGoose)
                        {
                            isExistingItem = false;
                            // Rows are scanned from 1 through RowCount inclusive. Row 0 is the
                            // header and is not read.
                            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
                            {
                                // Rows whose Tag is not a DataSet are skipped.
                                DataSet existDs = syncGrdDataset[i, 0].Tag as DataSet;
                                if (existDs != null)
                                {
                                    // All four keys match, including the source MAC, so the same
                                    // sender was seen again; only its row index is kept for the
                                    // copy-back below.
                                    if (existDs.SourceMACAddress == dataset.SourceMACAddress &&
                                        syncGrdDataset[i, 5].Text == dataset.ControlBlockRef &&
                                        syncGrdDataset[i, 6].Text == dataset.DataSetName &&
                                        syncGrdDataset[i, 7].Text == dataset.ApplicationID)
                                    {
                                        //this item is only for display. It will not be updated or configured.
                                        isExistingItem = true;
                                        // Used after the loop by the existing-row branch to read
                                        // columns 10 to 14.
                                        itemRowIndex = i;
                                        break;
                                    }
                                    else if (syncGrdDataset[i, 5].Text == dataset.ControlBlockRef &&
                                        syncGrdDataset[i, 6].Text == dataset.DataSetName &&
                                        syncGrdDataset[i, 7].Text == dataset.ApplicationID)
                                    {

                                        // The row's entry in the pending list is keyed by the
                                        // source MAC it had before this refill.
                                        string rowSourceMAC = existDs.SourceMACAddress;
                                        //refill the previous data
                                        syncGrdDataset[i, 0].Tag = refillDataset(dataset.SourceMACAddress, existDs, null);
                                        // Before this point the row's DataSet has been given the
                                        // incoming source MAC by refillDataset, and its earlier
                                        // MAC was saved in rowSourceMAC for the pending-list check
                                        // further down.
                                        StringCollection strCollSourceMACList = null;
                                        // getMACList is asked for the senders known for this
                                        // control block + dataset name + application ID key,
                                        // passing the new MAC. Its count decides between a choice
                                        // list and plain text for column 2.
                                        List<string> MACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);
                                        // With more than one sender, column 2 becomes a drop-down
                                        // of vendor-labelled MACs with the first one selected, and
                                        // the row's text is turned maroon.
                                        if (MACList.Count > 1)
                                        {
                                            strCollSourceMACList = new StringCollection();
                                            foreach (string sourceMac in MACList)
                                            {
                                                strCollSourceMACList.Add(getOUIName(sourceMac));
                                            }
                                            syncGrdDataset[i, 2].CellType = "ComboBox";
                                            syncGrdDataset[i, 2].ChoiceList = strCollSourceMACList;

                                            if (strCollSourceMACList.Count > 0)
                                            {
                                                syncGrdDataset[i, 2].Text = strCollSourceMACList[0];
                                            }
                                            // Limits the cell to the listed senders, so free text
                                            // cannot be typed in.
                                            syncGrdDataset[i, 2].ExclusiveChoiceList = true;

                                            // Recolours columns 0 to 14; the action column 15
                                            // keeps its colour.
                                            for (int l = 0; l < 15; l++)
                                            {
                                                syncGrdDataset[i, l].TextColor = Color.Maroon;
                                            }

                                            // The live view is refreshed only when live items
                                            // exist. The reload flag is set before the parent
                                            // refresh is called, and any failure, including a
                                            // parent chain that is not frmParent, is swallowed.
                                            if (m_GlobalVars.m_LiveDataItems.Count > 0)
                                            {
                                                try
                                                {
                                                    m_GlobalVars.reloadLiveDataTabular = true;
                                                    (ParentForm.ParentForm as frmParent).liveDataRefresh();
                                                }
                                                catch { }
                                            }
                                        }
                                        else
                                        {
                                            if (syncGrdDataset[i, 2].Text.Substring(0, 8) == "AB-CD-EF")
                                            {
                                                (ParentForm.ParentForm as frmParent).refillSourceMACAddress(MACList[0], syncGrdDataset[i, 2].Text);
                                            }
                                            // getOUIName returns an AB-CD-EF address unchanged,
                                            // and otherwise "Vendor (MAC)" or the MAC itself.
                                            syncGrdDataset[i, 2].Text = getOUIName(MACList[0]);

                                            if (m_GlobalVars.m_LiveDataItems.Count > 0)
                                            {
                                                try
                                                {
                                                    m_GlobalVars.reloadLiveDataTabular = true;
                                                    (ParentForm.ParentForm as frmParent).liveDataRefresh();
                                                }
                                                catch { }
                                            }
                                        }
                                        // The incoming frame's test mode replaces the row's
                                        // test-mode checkbox.
                                        syncGrdDataset[i, 10].CellValue = Convert.ToInt32(dataset.TestMode);
                                        isExistingItem = true;
                                        itemRowIndex = i;

                                        // Once a configured GOOSE entry is seen on the network,
                                        // its ControlBlockRef + DataSetName + former source MAC
                                        // key is dropped from the pending list, unless that MAC is
                                        // a discovered sender's, which keeps its key.
                                        if (m_GlobalVars.m_GooseIEDList.Contains(dataset.ControlBlockRef + dataset.DataSetName + rowSourceMAC)
                                            && m_GlobalVars.FindDataSetInCollection(dataset.ControlBlockRef, dataset.DataSetRef, dataset.ApplicationID, rowSourceMAC) == null)
                                        {
                                            // Example: control block "CB1", dataset "DS1" and
                                            // previous MAC "00-11-22-33-44-55" give the key
                                            // "CB1DS1" + "00-11-22-33-44-55". The lookup above
                                            // uses DataSetRef, while this key uses DataSetName.
                                            m_GlobalVars.m_GooseIEDList.Remove(dataset.ControlBlockRef + dataset.DataSetName + rowSourceMAC);
                                        }

                                        // Only the first matching row is merged.
                                        break;
                                    }
                                }
                            }
                            // No row matched, so a new GOOSE row is appended.
                            if (!isExistingItem)
                            {
                                // Marked before the row is filled, so that a repeated callback for
                                // this object returns at the top.
                                dataset.IsDisplayed = true;
                                // RowCount grows first and the new last index becomes the target
                                // row: a grid with 4 rows gets row 5.
                                syncGrdDataset.RowCount++;
                                int rwCount = syncGrdDataset.RowCount;
                                // clmnIndex is advanced after each write, so the values land in
                                // columns 2 to 12 in the order listed in the column comment below.
                                // Column 1 is not written here.
                                int clmnIndex = 2;

                                //List of columns
                                //0: Row selection
                                //1: Sequence no
                                //2: Source MAC Address
                                //3: IEDName
                                //4: LD_Name
                                //5: ControlBlockRef
                                //6: DataSetName
                                //7: AppID
                                //8: VLAN ID
                                //9: VLAN Priority
                                //10: Test Mode
                                //11: LiveData
                                //12: EnaGooseSim
                                //13:GN
                                //14:GP

                                StringCollection strCollSourceMACList = null;
                                // The same sender lookup as in the merge branch decides between a
                                // choice list and plain text for column 2.
                                List<string> MACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);
                                if (MACList.Count > 1)
                                {
                                    strCollSourceMACList = new StringCollection();
                                    foreach (string sourceMac in MACList)
                                    {
                                        strCollSourceMACList.Add(getOUIName(sourceMac));
                                    }
                                    syncGrdDataset[rwCount, clmnIndex].CellType = "ComboBox";
                                    syncGrdDataset[rwCount, clmnIndex].ChoiceList = strCollSourceMACList;

                                    if (strCollSourceMACList.Count > 0)
                                    {
                                        syncGrdDataset[rwCount, clmnIndex].Text = strCollSourceMACList[0];
                                    }
                                    // The post-increment moves on to column 3, which takes the IED
                                    // name.
                                    syncGrdDataset[rwCount, clmnIndex++].ExclusiveChoiceList = true;

                                    for (int l = 0; l < 15; l++)
                                    {
                                        syncGrdDataset[rwCount, l].TextColor = Color.Maroon;
                                    }
                                }
                                else
                                {
                                    syncGrdDataset[rwCount, clmnIndex++].Text = getOUIName(MACList[0]);
                                }
                                syncGrdDataset[rwCount, clmnIndex++].Text = dataset.IEDName;
                                syncGrdDataset[rwCount, clmnIndex++].Text = dataset.LDName;
                                syncGrdDataset[rwCount, clmnIndex++].Text = dataset.ControlBlockRef;
                                syncGrdDataset[rwCount, clmnIndex++].Text = dataset.DataSetName;
                                // Column 7 carries the DataSetRef in its Tag while its Text,
                                // written next, holds the application ID.
                                syncGrdDataset[rwCount, 7].Tag = dataset.DataSetRef;
                                syncGrdDataset[rwCount, clmnIndex++].Text = dataset.ApplicationID;
                                // Configured datasets pass their VLAN ID and priority through
                                // RemoveLeadingZero, while discovered ones are stored as received.
                                if (!dataset.IsDiscovered)
                                {
                                    syncGrdDataset[rwCount, clmnIndex++].CellValue = RemoveLeadingZero(dataset.VLANID);
                                    syncGrdDataset[rwCount, clmnIndex++].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                                }
                                else
                                {
                                    syncGrdDataset[rwCount, clmnIndex++].CellValue = dataset.VLANID;
                                    syncGrdDataset[rwCount, clmnIndex++].CellValue = dataset.VLANPriority;
                                }
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = Convert.ToInt32(dataset.TestMode);
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = Convert.ToInt32(dataset.EnableGooseSim);

                                // The collection variable is reused for column 15's fixed action
                                // list: Select, Set All Bits 1, Set All Bits 0 and Edit.
                                strCollSourceMACList = new StringCollection();
                                strCollSourceMACList.Add("Select");
                                strCollSourceMACList.Add("Set All Bits 1");
                                strCollSourceMACList.Add("Set All Bits 0");
                                strCollSourceMACList.Add("Edit");
                                syncGrdDataset[rwCount, 15].CellType = "ComboBox";
                                syncGrdDataset[rwCount, 15].ChoiceList = strCollSourceMACList;
                                syncGrdDataset[rwCount, 15].ExclusiveChoiceList = true;

                                // For discovered datasets the simulation column 12 is greyed,
                                // disabled and unchecked, so it cannot be toggled in the grid.
                                if (dataset.IsDiscovered)
                                {
                                    syncGrdDataset[rwCount, 12].BackColor = Color.Gainsboro;
                                    syncGrdDataset[rwCount, 12].Enabled = false;
                                    syncGrdDataset[rwCount, 12].CellValue = false;

                                }
                                // Column 9's Tag records that this row is a GOOSE row; non-GOOSE
                                // rows store false there.
                                syncGrdDataset[rwCount, 9].Tag = dataset.ISGoose;
                                syncGrdDataset[rwCount, 6].Tag = dataset.SeqNo;

                                dataset.IsDisplayed = true;
                                // The grid keeps this same object. The merge loop and the item,
                                // delete and capability handlers all read it back from here.
                                syncGrdDataset[rwCount, 0].Tag = dataset;
                                try
                                {
                                    // Even-numbered rows are shaded in columns 0 to 14, so row 6
                                    // is shaded and row 5 is not. Colouring failures are ignored.
                                    if ((rwCount % 2) == 0)
                                    {
                                        for (int k = 0; k < 15; k++)
                                        {
                                            syncGrdDataset[rwCount, k].BackColor = Color.WhiteSmoke;
                                        }
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                // A known sender's row keeps the user's settings: each checkbox
                                // cell in columns 10 to 14 is copied onto the incoming object. A
                                // value of "1" becomes true and anything else becomes false.
                                dataset.TestMode = (syncGrdDataset[itemRowIndex, 10].CellValue.ToString() == "1") ? true : false;
                                dataset.ShowLiveData = (syncGrdDataset[itemRowIndex, 11].CellValue.ToString() == "1") ? true : false;
                                dataset.EnableGooseSim = (syncGrdDataset[itemRowIndex, 12].CellValue.ToString() == "1") ? true : false;
                                dataset.GNSelect = (syncGrdDataset[itemRowIndex, 13].CellValue.ToString() == "1") ? true : false;
                                dataset.GPSelect = (syncGrdDataset[itemRowIndex, 14].CellValue.ToString() == "1") ? true : false;
                            }
                        }
                        else
                        {
                            // Non-GOOSE datasets always get a new row, with no duplicate search.
                            dataset.IsDisplayed = true;
                            int rwCount = syncGrdDataset.RowCount;
                            int clmnIndex = 2;
                            syncGrdDataset.RowCount++;
                            rwCount = syncGrdDataset.RowCount;
                            // Configuration via SCD file. Single source with out any virtual MAC Address.
                            StringCollection strCollSourceMACList = new StringCollection();
                            strCollSourceMACList.Add(getOUIName(dataset.SourceMACAddress));
                            syncGrdDataset[rwCount, clmnIndex].CellType = "ComboBox";
                            syncGrdDataset[rwCount, clmnIndex].ChoiceList = strCollSourceMACList;
                            if (strCollSourceMACList.Count > 0)
                            {
                                syncGrdDataset[rwCount, clmnIndex].Text = strCollSourceMACList[0];
                            }
                            syncGrdDataset[rwCount, clmnIndex++].ExclusiveChoiceList = true;
                            
                            // From here the writes run on from column 3: IED name, control block,
                            // dataset name, application ID, VLAN ID and priority, test mode and
                            // live data. The next cell is then disabled. No LD name is written on
                            // this path.
                            syncGrdDataset[rwCount, clmnIndex++].Text = dataset.IEDName;
                            syncGrdDataset[rwCount, clmnIndex++].Text = dataset.ControlBlockRef;
                            syncGrdDataset[rwCount, clmnIndex++].Text = dataset.DataSetName;
                            syncGrdDataset[rwCount, 7].Tag = dataset.DataSetRef;

                            syncGrdDataset[rwCount, clmnIndex++].Text = dataset.ApplicationID;
                            if (!dataset.IsDiscovered)
                            {
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = RemoveLeadingZero(dataset.VLANID);
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                            }
                            else
                            {
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = dataset.VLANID;
                                syncGrdDataset[rwCount, clmnIndex++].CellValue = dataset.VLANPriority;
                            }
                            syncGrdDataset[rwCount, clmnIndex++].CellValue = Convert.ToInt32(dataset.TestMode);
                            syncGrdDataset[rwCount, clmnIndex++].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                            // Disables the cell that follows live data, so it cannot be edited on
                            // non-GOOSE rows.
                            syncGrdDataset[rwCount, clmnIndex++].Enabled = false;

                            strCollSourceMACList = new StringCollection();
                            strCollSourceMACList.Add("Select");
                            strCollSourceMACList.Add("Set All Bits 1");
                            strCollSourceMACList.Add("Set All Bits 0");
                            strCollSourceMACList.Add("Edit");
                            syncGrdDataset[rwCount, 15].CellType = "ComboBox";
                            syncGrdDataset[rwCount, 15].ChoiceList = strCollSourceMACList;
                            syncGrdDataset[rwCount, 15].ExclusiveChoiceList = true;

                            // Flags the row as non-GOOSE in column 9's Tag.
                            syncGrdDataset[rwCount, 9].Tag = false;
                            syncGrdDataset[rwCount, 6].Tag = dataset.SeqNo;

                            if (!dataset.IsDisplayed)
                            {
                                dataset.IsDisplayed = true;
                            }

                            // Discovered rows have column 12 greyed and disabled, as on the GOOSE
                            // path, but its value is left unchanged here.
                            if (dataset.IsDiscovered)
                            {
                                syncGrdDataset[rwCount, 12].BackColor = Color.Gainsboro;
                                syncGrdDataset[rwCount, 12].Enabled = false;
                            }

                            // Stores the dataset for later handlers.
                            syncGrdDataset[rwCount, 0].Tag = dataset;
                            try
                            {
                                if ((rwCount % 2) == 0)
                                {
                                    for (int k = 0; k < 15; k++)
                                    {
                                        syncGrdDataset[rwCount, k].BackColor = Color.WhiteSmoke;
                                    }
                                }
                            }
                            catch { }
                        }
                        // Ends the batched update, then repaints once.
                        syncGrdDataset.EndUpdate();
                        syncGrdDataset.Refresh();
                    });
                    // Cleared only after the UI-thread work has completed, because Invoke blocks
                    // until then.
                    GStaticVars._IsSubstationMsgGridBusy = false;
                }


            }
            catch (Exception ex)
            {
                // Errors go both to the file log and, with the handler name, to the application
                // log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);

                try
                {
                    // Balances BeginUpdate if the failure came after it. A second failure here is
                    // only logged.
                    syncGrdDataset.EndUpdate();
                }
                catch (Exception ex1)
                {
                    LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace);
                }
                GStaticVars._IsSubstationMsgGridBusy = false;
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-oDiscvInstnce_DiscoverNewDataset", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Refill received dataset as discovery msg only holds DADOs. Need to refill DADOs to complete dataset.
        /// </summary>
        /// <param name="dtSt"></param>
        /// <returns></returns>
        private DataSet refillDataset(string sourceMACAddress, DataSet dtSt, List<DataSet> dtStLst)
        {
            // Returns a dataset carrying the given source MAC. If a list is given and dtSt has no
            // DAs or DOs, the first list entry with the same control block, dataset name and
            // application ID and at least one item is used instead. Otherwise dtSt itself is
            // updated and returned. The discovery handler passes null, so only the MAC step
            // applies there.
            DataSet dtStNew = dtSt;
            if (dtStLst != null && (dtStNew.DAs.Count + dtStNew.DOs.Count) == 0)
            {
                foreach (DataSet dsItem in dtStLst)
                {
                    if (dsItem.ControlBlockRef == dtSt.ControlBlockRef && dsItem.DataSetName == dtSt.DataSetName && dsItem.ApplicationID == dtSt.ApplicationID
                        && (dsItem.DAs.Count + dsItem.DOs.Count) > 0)
                    {
                        dtStNew = dsItem;
                        break;
                    }
                }
            }

            #region set source address

            // Strips a vendor label: "Vendor (00-11-22-33-44-55)" splits on '(' into
            // "00-11-22-33-44-55)", and removing ")" and trimming leaves "00-11-22-33-44-55".
            // Parse failures keep the input.
            if (sourceMACAddress.Contains("("))
            {
                try
                {
                    sourceMACAddress = sourceMACAddress.Split('(')[1].Replace(")", "").Trim();
                }
                catch { }
            }
            #endregion

            // A null or empty MAC leaves the dataset and its items unchanged.
            if (!string.IsNullOrEmpty(sourceMACAddress))
            {
                // The MAC is written to the dataset and to the Dataset reference of every DA
                // beneath it. The loops cover DAs in each DO, DAs in each DO's inner DOs one level
                // down, and the dataset's own DAs.
                dtStNew.SourceMACAddress = sourceMACAddress;

                foreach (DO oDo in dtStNew.DOs)
                {
                    foreach (DA oDA in oDo.DAs)
                    {
                        oDA.Dataset.SourceMACAddress = sourceMACAddress;
                    }

                    foreach (DO oInnedro in oDo.InnerDO)
                    {
                        foreach (DA oDA in oInnedro.DAs)
                        {
                            oDA.Dataset.SourceMACAddress = sourceMACAddress;
                        }
                    }
                }

                foreach (DA da in dtStNew.DAs)
                {
                    da.Dataset.SourceMACAddress = sourceMACAddress;
                }
            }
            return dtStNew;
        }

        /// <summary>
        /// Turns a dash-separated MAC into "Vendor (MAC)" using manuf.txt in the startup folder.
        /// Example: "00-11-22-33-44-55" becomes "00:11:22:33:44:55". The first line with a colon at
        /// index 2 that contains "00:11:22" is used. If that line contains "IeeeRegi", the longer
        /// prefixes "00:11:22:33:44:" and then "00:11:22:33:" are looked up through getIeeeVal.
        /// </summary>
        private string getOUIName(string strSourceMAC)
        {

            // Addresses starting with AB-CD-EF are returned unchanged, with no file lookup.
            if (strSourceMAC.Substring(0, 8) == "AB-CD-EF")
            {
                return strSourceMAC;
            }

            string strtmpSrcMacAdress = strSourceMAC.Replace('-', ':');
            // Stays the plain input MAC when no line matches or the name cannot be parsed.
            string strRet = strSourceMAC;

            try
            {
                foreach (string p in File.ReadAllLines(Application.StartupPath + "\\manuf.txt"))
                {
                    if (p.Length >= 10)
                    {
                        char[] strchrd = p.ToCharArray();
                        // A colon at index 2 keeps only lines that begin with a colon-separated
                        // prefix. Lines shorter than 10 characters were skipped above, so index 2
                        // always exists here.
                        if (strchrd[2] == ':' && p.Contains(strtmpSrcMacAdress.ToUpper().Substring(0, 8)))
                        {
                            if (p.Contains("IeeeRegi"))
                            {
                                strRet = getIeeeVal(strtmpSrcMacAdress.ToUpper().Substring(0, 15), strSourceMAC.ToUpper());
                                if (strRet == string.Empty)
                                {
                                    strRet = getIeeeVal(strtmpSrcMacAdress.ToUpper().Substring(0, 11), strSourceMAC.ToUpper());
                                }
                            }
                            else
                            {
                                try
                                {
                                    // The vendor name is the first space-separated word of the
                                    // second tab-separated field.
                                    string strtmpTemp = p.Split('\t')[1];

                                    strRet = strtmpTemp.Split(' ')[0].Trim();
                                    strRet = strRet + " (" + strSourceMAC + ")";
                                }
                                catch { }
                            }
                            // Only the first matching line is used.
                            break;
                        }
                    }
                }
            }
            catch
            {
                // A missing or unreadable file yields the input in upper case.
                strRet = strSourceMAC.ToUpper();
            }
            return strRet;
        }

        /// <summary>
        /// Scans manuf.txt for the first line containing the given prefix anywhere in it. From that
        /// line it returns "Name (actualMACAddress)", using the same tab and space parsing as
        /// getOUIName. It returns an empty string when no line matches, the name cannot be parsed
        /// or the file cannot be read.
        /// </summary>
        private string getIeeeVal(string macAddress, string actualMACAddress)
        {
            string strRet = string.Empty;
            try
            {
                foreach (string p in File.ReadAllLines(Application.StartupPath + "\\manuf.txt"))
                {
                    if (p.Contains(macAddress))
                    {
                        try
                        {
                            string strtmpTemp = p.Split('\t')[1];

                            strRet = strtmpTemp.Split(' ')[0].Trim();
                            strRet = strRet + " (" + actualMACAddress + ")";
                        }
                        catch { }
                        break;
                    }
                }
            }
            catch { }
            return strRet;
        }
        /// <summary>
        /// The flag is written first and the discovery instance is then asked to apply the new
        /// state.
        /// </summary>
        private void ckbRecvNewItem_CheckedChanged(object sender, EventArgs e)
        {

            m_GlobalVars.bDiscoverNewDataset = this.ckbRecvNewItem.Checked;
            m_GlobalVars.m_DiscvInstnce.SetAddNewlyDiscoveredMessageThreadState();

        }
        private void tlstvDataset_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {
        }
        private void tlstvDataset_ButtonClick(object Sender, ButtonClickArg evnts)
        {

        }
        /// <summary>
        /// Before the column-2 dropdown opens, its values are rebuilt from the node's DA data type.
        /// Nodes with no Tag are ignored, and other failures are logged.
        /// </summary>
        private void tlstvDataItems_BeforeDropDown(object sender, DropDownIndexChangeArg e)
        {
            try
            {
                if (e.Node == null) return;
                if (e.Node.Tag == null) return;
                if (e.ColIndex == 2)
                    tlstvDataItems.Columns[2].DropDownValues = GetTypeValues((e.Node.Tag as DA).DataType);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_BeforeDropDown", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Discovery of new items is switched off, both on the checkbox and on the flag, before the
        /// add-IED flow starts.
        /// </summary>
        private void addIEDToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                ckbRecvNewItem.Checked = false;
                m_GlobalVars.bDiscoverNewDataset = false;
                AddNewIED();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-addIEDToolStripMenuItem_Click_1", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// With no selection, or a selected row without a DataSet, this opens frmAddIED to add a
        /// new IED. Otherwise it opens frmAddIED for the selected row's IED. After a successful
        /// dialog the tree list is cleared. Errors go only to the file log.
        /// </summary>
        private void getCapabilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                {
                    m_GlobalVars.bDiscoverNewDataset = false;

                    frmAddIED objNewIED = new frmAddIED(m_GlobalVars);
                    objNewIED._frmSubstation = this;
                    objNewIED.bIsAddNewIED = true;
                    objNewIED.bLoadGoose = bLoadGoose;
                    objNewIED.m_GlobalVars = m_GlobalVars;
                    objNewIED.ShowDialog();
                    if (objNewIED.bIsSuccess)
                    {
                        tlstvDataItems.Nodes.Clear();
                        tlstvDataItems.RefreshControl();
                    }
                }
                else
                {
                    // The row comes from the current cell rather than the selection range.
                    DataSet dataset = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                    if (dataset == null)
                    {
                        frmAddIED objNewIED = new frmAddIED(m_GlobalVars);
                        objNewIED._frmSubstation = this;
                        objNewIED.bIsAddNewIED = true;
                        objNewIED.bLoadGoose = bLoadGoose;
                        objNewIED.m_GlobalVars = m_GlobalVars;
                        objNewIED.ShowDialog();
                        if (objNewIED.bIsSuccess)
                        {
                            tlstvDataItems.Nodes.Clear();
                            tlstvDataItems.RefreshControl();
                        }
                        return;
                    }

                    frmAddIED objFrm = new frmAddIED(m_GlobalVars);
                    objFrm._frmSubstation = this;
                    objFrm.bIsAddNewIED = false;
                    objFrm.bLoadGoose = bLoadGoose;
                    objFrm.sIEDNames = new string[] { dataset.IEDName };
                    objFrm.m_GlobalVars = m_GlobalVars;
                    ckbRecvNewItem.Checked = false;
                    m_GlobalVars.bDiscoverNewDataset = false;
                    objFrm.ShowDialog();
                    if (objFrm.bIsSuccess)
                    {
                        tlstvDataItems.Nodes.Clear();
                        tlstvDataItems.RefreshControl();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Aborts the runtime configuration thread and forces a collection. Errors are logged, and
        /// closing is not cancelled.
        /// </summary>
        private void frmSubstation_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {    
                m_GlobalVars.m_RuntimeConfigHelper.AbortRuntineThread();
                GC.Collect();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-frmSubstation_FormClosing", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Deletes the DA behind a node when its column-10 button is pressed. After confirmation,
        /// the DA's configuration is removed, other items are re-indexed, and the DA is taken out
        /// of its dataset or parent DO. The node is then removed, and the grid row's DataSet and
        /// the owning IED's modified flag are updated.
        /// </summary>
        private void tlstvDataItems_ButtonClick(object Sender, ButtonClickArg evnts)
        {
            try
            {
                if (evnts.ColIndex == 10 && evnts.Node.Tag != null)
                {
                    //find the LD from the deleted DO.
                    DA oDA = evnts.Node.Tag as DA;
                    if (oDA == null)
                        return;

                    string strIEDName = oDA.Dataset.IEDName;
                    string strLDName = oDA.Dataset.LDName;
                    IED oIED=null;

                    // Finds the IED that has the DA's IED name and a logical device with its LD
                    // name. The break leaves only the LD loop, so later IEDs are still scanned and
                    // the last match is kept.
                    foreach (IED oIEDI in m_GlobalVars.IEDColl)
                    {
                        if (oIEDI.Name.Equals(strIEDName))
                        {
                            foreach (LogicalDevice oLD in oIEDI)
                            {
                                if (oLD.LDName.Equals(strLDName))
                                {
                                    oIED = oIEDI;
                                    break;
                                }
                            }
                        }
                    }

                    string strExtraMsg ="";

                    // The prompt lists the DA's GN and GP counts. strExtraMsg is empty here.
                    // Answering No leaves everything unchanged.
                    if (MessageBox.Show(sDeleteItemMSg1 + "\n\t"+oDA.GNCount+" GN(s) "+sDeleteItemMSg2+"\n\t"+oDA.GPCount+" GP(s) "+sDeleteItemMSg2+strExtraMsg+"\n\n "+sDeleteItemMSg3+"?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    DataSet oDataSet = oDA.Dataset;

                    if (oDataSet == null)
                    {
                        // A DA without a Dataset reference is resolved through the IED collection
                        // by control block, dataset reference and application ID.
                        oDataSet = m_GlobalVars.IEDColl.FindDataSet(oDA.ControlBlockRef, oDA.DatasetRef, oDA.ApplicationID);
                    }

                    // Configuration is removed while the DA is still attached to its dataset or
                    // DO.
                    DeleteAllConfigOfDA(oDA);
                    
                    // Update Item Index for other items.
                    if (oDataSet != null)
                    {
                        // Called with the removed DA's DADOIndex before the removal itself.
                        this.UpdateItemIndex(oDataSet, oDA.DADOIndex, false);
                    }

                    if (oDA.ParentDO == null)
                    {
                        oDataSet.DAs.Remove(oDA);
                    }
                    else
                    {
                        oDA.ParentDO.RemoveDA(oDA);
                    }

                    if (evnts.Node.ParentNode == null)
                    {
                        tlstvDataItems.RemoveNode(evnts.Node);
                    }
                    else
                    {
                        tlstvDataItems.RemoveNode(evnts.Node.ParentNode, evnts.Node);
                    }
                    // Counts only the dataset's direct DAs: removing one of 3 direct DAs leaves 2,
                    // and DAs held under DOs are not counted.
                    oDataSet.DataItemCount = oDataSet.DAs.Count;
                    // The updated dataset is written back to the current row, which is assumed to
                    // be the row whose items are shown in the tree.
                    syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = oDataSet;
                    
                    try
                    {
                        if (oIED != null)
                        {
                            oIED.IsModifiedByUser = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_ButtonClick -Pos 1", ex.Message, AppLog.LogTypes.AppError);

                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_ButtonClick-Pos 2", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        private void newIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any license type other than Base or BaseConcurrent may add an IED; those two get
                // a warning instead.
                if (LicenseMan.LicenseKey.LicType != LicenseMan.License.Base && LicenseMan.LicenseKey.LicType != LicenseMan.License.BaseConcurrent)
                {
                    AddNewIED();
                }
                else
                {
                    MessageBox.Show("Not licensed to add this feature", "61850 TesT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-newIEDToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Adds user-defined DAs to the selected row's dataset. A confirmation dialog supplies the
        /// count, type and name. The new items join the GN/GP lists and the live-data list when the
        /// dataset selects them, and the row is reselected afterwards. The wait cursor is reset in
        /// finally, which also covers the early returns.
        /// </summary>
        private void btnAddNewSubStnDataItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count==0)
                {
                    MessageBox.Show(strPlzSelectDataSet + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                DataSet oSelectedDataset = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                if (oSelectedDataset == null)
                {
                    MessageBox.Show(strPlzSelectDataSet + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Re-resolved through the IED collection, so the new items go onto the instance
                // that FindDataSet returns rather than directly onto the grid's Tag object.
                oSelectedDataset = m_GlobalVars.IEDColl.FindDataSet(oSelectedDataset.ControlBlockRef, oSelectedDataset.DataSetRef, oSelectedDataset.ApplicationID);

                int iItemIndex = 0;
                int iTotalItems = 1;

                // The dialog is seeded with the current item count, its index starts at 0, and
                // index editing is disabled.
                frmAddDataItemConfirm frmAddItemSubstn = new frmAddDataItemConfirm(oSelectedDataset.DataItemCount);
                frmAddItemSubstn.iIndex = 0;
                frmAddItemSubstn.bIndexEnable = false;
                if (frmAddItemSubstn.ShowDialog() == DialogResult.OK)
                {
                    iItemIndex = frmAddItemSubstn.iIndex;
                    iTotalItems = frmAddItemSubstn.iTotalItems;

                    DA.DataTypes iGPType = (DA.DataTypes)frmAddItemSubstn.iDataType;
                    
                    object strd = 0;
                    DA oNewDA = null;

                    IED oIED=null;
                    LogicalDevice oLD = null;

                    for (int i = 0; i < iTotalItems; i++)
                    {

                        strd = 0;

                        // Quality items start from a string of zeros; every other type starts from
                        // 0.
                        if (iGPType == DA.DataTypes.Quality)
                        {
                            strd = "0000000000000";
                        }

                        oIED = m_GlobalVars.IEDColl[oSelectedDataset.IEDName];

                        // The indexer result is overridden whenever the scan below finds a logical
                        // device with the same name.
                        oLD = oIED[oSelectedDataset.LDName];
                        foreach (LogicalDevice oLDTmp in oIED)
                        {
                            if (oLDTmp.LDName.Equals(oSelectedDataset.LDName))
                            {
                                oLD = oLDTmp;
                                break;
                            }
                        }

                        if (oLD == null)
                        {
                            // A missing logical device stops the loop; items added in earlier
                            // passes stay.
                            return;
                        }
                        oNewDA = new DA(frmAddItemSubstn.sItemName.Length > 0 ? frmAddItemSubstn.sItemName : "Itm" + iItemIndex, iGPType, strd, oSelectedDataset, true, oLD);
                        oNewDA.IsAddedManually = true;
                        oNewDA.ItemSource = DA.ItemSrc.userDefined;
                        // Both indexes take the direct DA count before the add: a dataset with 4
                        // DAs gives index 4, and the next pass gets 5.
                        oNewDA.DADOIndex = oSelectedDataset.DAs.Count;
                        oNewDA.IndexInDataset = oSelectedDataset.DAs.Count;
                        oSelectedDataset.AddDA(oNewDA);
                        oNewDA.ShowLiveData = oSelectedDataset.ShowLiveData;

                        // The Contains checks keep a DA from entering the GN or GP list twice.
                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(oNewDA) && oSelectedDataset.GNSelect)
                        {
                            oNewDA.GNConfigured = true;
                            m_GlobalVars.IEDColl.GNAvailable.Add(oNewDA);                       
                        }
                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(oNewDA) && oSelectedDataset.GPSelect)
                        {
                            oNewDA.GPConfigured = true;
                            m_GlobalVars.IEDColl.GPAvailable.Add(oNewDA);
                        }

                        syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = oSelectedDataset;
                        // A new LiveDataItem is built for the check and another for the add, so
                        // the duplicate test depends on how Contain compares items.
                        if (oNewDA.ShowLiveData && !m_GlobalVars.m_LiveDataItems.Contain(new LiveDataItem(oNewDA)))
                        {
                            m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(oNewDA));
                        }

                    }
                    int iSelectedRow = syncGrdDataset.CurrentCell.RowIndex;

                    // Clears and reactivates the row, then selects columns 1 to 14 of it.
                    syncGrdDataset.Selections.Clear();

                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(iSelectedRow, 1);
                    syncGrdDataset.Selections.SelectRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(iSelectedRow, 1, iSelectedRow, 14), true);

                }

            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnAddNewSubStnDataItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens frmMessageType. On OK with a dataset, the dataset is added to the list view and
        /// its key is recorded in the pending GOOSE list.
        /// </summary>
        private void newDatasetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmMessageType objNwBrwLoad = new frmMessageType(m_GlobalVars);
                if (objNwBrwLoad.ShowDialog() == DialogResult.OK)
                {
                    if (objNwBrwLoad._datset != null)
                    {
                        AddNewDatasetInListView(objNwBrwLoad._datset);
                        // The pending-list key here is ControlBlockRef + DataSetName +
                        // SourceMACAddress. The discovery handler removes it by the same key
                        // when it merges a discovered sender into this row.
                        if (!m_GlobalVars.m_GooseIEDList.Contains(objNwBrwLoad._datset.ControlBlockRef + objNwBrwLoad._datset.DataSetName + objNwBrwLoad._datset.SourceMACAddress))
                        {
                            // Example: "CB1", "DS1" and "00-11-22-33-44-55" give the key
                            // "CB1DS100-11-22-33-44-55". The Contains check means a repeated
                            // dataset does not add the key twice.
                            m_GlobalVars.m_GooseIEDList.Add(objNwBrwLoad._datset.ControlBlockRef + objNwBrwLoad._datset.DataSetName + objNwBrwLoad._datset.SourceMACAddress);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-newDatasetToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }
    }
}
