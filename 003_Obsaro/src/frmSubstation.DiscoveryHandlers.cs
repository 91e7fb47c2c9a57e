/*
 * Keeps the substation dataset grid in step with datasets reported by discovery, and handles the
 * menu, tree and form events around it. oDiscvInstnce_DiscoverNewDataset takes the disCoverobj
 * lock and marshals all grid work onto the UI thread with Invoke. There it either merges an
 * incoming GOOSE dataset into a row that already shows the same control block, dataset name and
 * application ID, or appends a new row. getOUIName and getIeeeVal turn a MAC into a "word (MAC)"
 * label by scanning manuf.txt, and refillDataset strips such a label back to the bare MAC.
 * GStaticVars._IsSubstationMsgGridBusy is raised while the grid is being changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System.Threading;
using LicenseMan;
using System.Linq;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Called with each dataset the discovery instance reports. Datasets whose IsDisplayed flag
        /// is already set are skipped at once, so a dataset object is put into the grid at most
        /// once through this path.
        /// </summary>
        private void oDiscvInstnce_DiscoverNewDataset(DataSet dataset, string IEDName, string LDName)
        {
            try
            {
                if (dataset.IsDisplayed)
                    return;
                
                // The lock serializes concurrent discovery callbacks. Each call holds it for at
                // least the 100 ms sleep, plus the whole UI-thread update below.
                lock (disCoverobj)
                {
                    System.Threading.Thread.Sleep(100);

                    // Stays -1 unless the GOOSE match loop finds a row. The final else branch of
                    // the GOOSE path reads that row's check boxes back into the dataset.
                    int itemRowIndex = -1;
                    // The flag is raised before the grid is touched. It is lowered after Invoke
                    // returns, or in either catch handler.
                    GStaticVars._IsSubstationMsgGridBusy = true;
                    // Control.Invoke runs the lambda synchronously on the UI thread, so the
                    // discovery thread waits here while still holding the lock. Exceptions thrown
                    // inside the lambda are rethrown on this thread and reach the catch handlers
                    // below.
                    Invoke((MethodInvoker)(() =>
                    {
                        // Pairs with EndUpdate near the end of the lambda. If the lambda throws,
                        // the catch handlers call EndUpdate instead.
                        syncGrdDataset.BeginUpdate();

                        // Datasets with ISGoose set are matched against existing rows before a row
                        // is added. All other datasets always get a new row in the else branch,
                        // with no duplicate check.
                        if (dataset.ISGoose)
                        {
                            bool bAlreadyAdded = false;

                            // Grid rows are 1-based, so the loop runs from 1 to RowCount
                            // inclusive. The column 0 Tag of each row holds the DataSet placed
                            // there when the row was built.
                            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
                            {
                                DataSet dtSet = syncGrdDataset[i, 0].Tag as DataSet;
                                if (dtSet != null)
                                {
                                    // Exact match: same source MAC, and the same control block
                                    // ref, dataset name and application ID in the row text.
                                    // Nothing is refilled; the row is only remembered so its check
                                    // boxes can be read back below.
                                    if (dtSet.SourceMACAddress == dataset.SourceMACAddress &&
                                    syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Text == dataset.ControlBlockRef &&
                                    syncGrdDataset[i, macroDataset_name].Text == dataset.DataSetName &&
                                    syncGrdDataset[i, macroGOOSE_Application_ID].Text == dataset.ApplicationID)
                                    {
                                        bAlreadyAdded = true;
                                        itemRowIndex = i;
                                        break;
                                    }
                                    else if (syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Text == dataset.ControlBlockRef &&
                                        syncGrdDataset[i, macroDataset_name].Text == dataset.DataSetName &&
                                        syncGrdDataset[i, macroGOOSE_Application_ID].Text == dataset.ApplicationID)
                                    {
                                        // The row's entry in the GOOSE list is keyed by the source
                                        // MAC it had before the refill below.
                                        string rowSourceMAC = dtSet.SourceMACAddress;
                                        // Same control block, dataset name and application ID but
                                        // a different source MAC. No candidate list is passed, so
                                        // the row keeps its own dataset object and only its MAC
                                        // fields are rewritten to the incoming MAC.
                                        syncGrdDataset[i, 0].Tag = refillDataset(dataset.SourceMACAddress, dtSet, null);

                                        StringCollection sourceMACList = new StringCollection();
                                        // The key passed here is control block ref + dataset name
                                        // + application ID. The number of MACs returned decides
                                        // whether the cell becomes a drop-down or plain text.
                                        List<string> strMACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);
                                        // With several MACs, the cell becomes an exclusive combo
                                        // box holding one label per MAC, with the first label
                                        // shown. The row's text is then coloured maroon to mark
                                        // it.
                                        if (strMACList.Count > 1)
                                        {
                                            foreach (string str in strMACList)
                                            {
                                                sourceMACList.Add(getOUIName(str));
                                            }

                                            syncGrdDataset[i, macroSource_MAC_Address].CellType = "ComboBox";
                                            syncGrdDataset[i, macroSource_MAC_Address].ChoiceList = sourceMACList;
                                            if (sourceMACList.Count > 0)
                                            {
                                                syncGrdDataset[i, macroSource_MAC_Address].Text = sourceMACList[0];
                                            }
                                            syncGrdDataset[i, macroSource_MAC_Address].ExclusiveChoiceList = true;

                                            // Colouring covers columns 0 up to, but not including,
                                            // macroQuality_Value.
                                            for (int j = 0; j < macroQuality_Value; j++)
                                            {
                                                syncGrdDataset[i, j].TextColor = Color.Maroon;
                                            }

                                            // The parent window's live data is refreshed only when
                                            // live items exist. A failure here is logged and does
                                            // not stop the row update.
                                            if (m_GlobalVars.m_LiveDataItems.Count > 0)
                                            {
                                                try
                                                {
                                                    ((frmParent)this.ParentForm.ParentForm).liveDataRefresh();
                                                }
                                                catch (Exception exp2)
                                                {
                                                    LogUtils.Instance.WriteToLog(exp2.Message + "\t" + exp2.StackTrace);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A cell whose current text starts with the fixed
                                            // prefix has that text handed, together with the first
                                            // listed MAC, to the parent window's
                                            // refillSourceMACAddress before the cell is
                                            // overwritten.
                                            if (!string.IsNullOrEmpty(syncGrdDataset[i, macroSource_MAC_Address].Text)
                                            && syncGrdDataset[i, macroSource_MAC_Address].Text.Substring(0, 8) == "AB-CD-EF")
                                            {
                                                ((frmParent)this.ParentForm.ParentForm).refillSourceMACAddress(strMACList[0], syncGrdDataset[i, macroSource_MAC_Address].Text);
                                            }
                                            // With one MAC, the cell shows that MAC's label as
                                            // plain text.
                                            syncGrdDataset[i, macroSource_MAC_Address].Text = getOUIName(strMACList[0]);

                                            if (m_GlobalVars.m_LiveDataItems.Count > 0)
                                            {
                                                try
                                                {
                                                    // Only this single-MAC branch sets
                                                    // reloadLiveDataTabular before asking for the
                                                    // refresh.
                                                    m_GlobalVars.reloadLiveDataTabular = true;
                                                    ((frmParent)this.ParentForm.ParentForm).liveDataRefresh();
                                                }
                                                catch (Exception exp2)
                                                {
                                                    LogUtils.Instance.WriteToLog(exp2.Message + "\t" + exp2.StackTrace);
                                                }
                                            }
                                        }
                                
                                        // Convert.ToInt32 on a bool gives 1 or 0, which is the
                                        // form the checkbox columns use. The incoming dataset's
                                        // test mode replaces the row's value.
                                        syncGrdDataset[i, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                                        bAlreadyAdded = true;
                                        itemRowIndex = i;
                                        // The row's entry under its former source MAC is removed
                                        // from the GOOSE list once the dataset has been merged into
                                        // it, unless that MAC is a discovered sender's, which keeps it.
                                        if(m_GlobalVars.m_GooseIEDList.Contains(dataset.ControlBlockRef + dataset.DataSetName + rowSourceMAC)
                                            && m_GlobalVars.FindDataSetInCollection(dataset.ControlBlockRef, dataset.DataSetRef, dataset.ApplicationID, rowSourceMAC) == null)
                                            m_GlobalVars.m_GooseIEDList.Remove(dataset.ControlBlockRef + dataset.DataSetName + rowSourceMAC);
                                        // Stops at the first row that matches, so later duplicate
                                        // rows are never looked at.
                                        break;
                                    
                                    }
                                }
                            }

                            // Appending works by growing RowCount and then filling the last row.
                            // For example, with RowCount 4 the count becomes 5 and row 5 is
                            // filled.
                            if (!bAlreadyAdded)
                            {
                                // IsDisplayed is set before the row is filled, so a later report
                                // of the same object returns early at the top.
                                dataset.IsDisplayed = true;
                                syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                                int intRowIndex = syncGrdDataset.RowCount;

                                StringCollection sourceMACList = new StringCollection();
                                // The MAC list is built the same way as in the merge branch above:
                                // several MACs give a maroon exclusive combo box, one MAC gives
                                // plain text.
                                List<string> strMACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);
                                if (strMACList.Count > 1)
                                {
                                    foreach (string str in strMACList)
                                    {
                                        sourceMACList.Add(getOUIName(str));
                                    }

                                    syncGrdDataset[intRowIndex, macroSource_MAC_Address].CellType = "ComboBox";
                                    syncGrdDataset[intRowIndex, macroSource_MAC_Address].ChoiceList = sourceMACList;
                                    if (sourceMACList.Count > 0)
                                    {
                                        syncGrdDataset[intRowIndex, macroSource_MAC_Address].Text = sourceMACList[0];
                                    }
                                    syncGrdDataset[intRowIndex, macroSource_MAC_Address].ExclusiveChoiceList = true;

                                    for (int i = 0; i < macroQuality_Value; i++)
                                    {
                                        syncGrdDataset[intRowIndex, i].TextColor = Color.Maroon;
                                    }
                                }
                                else
                                {
                                    syncGrdDataset[intRowIndex, macroSource_MAC_Address].Text = getOUIName(strMACList[0]);
                                }
                                // The destination MAC is upper-cased before the label lookup.
                                syncGrdDataset[intRowIndex, macroDestin_MAC_Address].Text = getOUIName(dataset.DestMACAddress.ToUpper());
                                // isGoose chooses the type text "GOOSE" or "R-GOOSE". For the
                                // first, the IP and multicast columns show "-" instead of
                                // addresses.
                                syncGrdDataset[intRowIndex, macroGOOSE_Type].Text = dataset.isGoose ? "GOOSE" : "R-GOOSE";
                                if (dataset.isGoose)
                                {
                                    syncGrdDataset[intRowIndex, macroSource_IP_Address].Text = "-";
                                    syncGrdDataset[intRowIndex, macroMulticast_Group_Address].Text = "-";
                                }
                                else
                                {
                                    syncGrdDataset[intRowIndex, macroSource_IP_Address].Text = dataset.SrcIPAddress;
                                    syncGrdDataset[intRowIndex, macroMulticast_Group_Address].Text = dataset.MulticastAddress;
                                }
                                syncGrdDataset[intRowIndex, macro_IED_Name].Text = dataset.IEDName;
                                syncGrdDataset[intRowIndex, macroLD_Name].Text = dataset.LDName;
                                syncGrdDataset[intRowIndex, macroGOOSE_Ctrl_block_ref].Text = dataset.ControlBlockRef;
                                syncGrdDataset[intRowIndex, macroDataset_name].Text = dataset.DataSetName;
                                // The dataset name cell carries DataSetRef in its Tag, in addition
                                // to the name shown as text.
                                syncGrdDataset[intRowIndex, macroDataset_name].Tag = dataset.DataSetRef;
                                syncGrdDataset[intRowIndex, macroGOOSE_Application_ID].Text = dataset.ApplicationID;
                                // Fill VLANID & VLANPriority as provided in the Config XML file. It will be modified when the values are discovered.
                                if (!dataset.IsDiscovered)
                                {
                                    // RemoveLeadingZero is applied only to configured values.
                                    // Discovered values are written as they arrive.
                                    syncGrdDataset[intRowIndex, macroVLAN_ID].CellValue = RemoveLeadingZero(dataset.VLANID);
                                    syncGrdDataset[intRowIndex, macroVLAN_Priority].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                                }
                                else
                                {
                                    syncGrdDataset[intRowIndex, macroVLAN_ID].CellValue = dataset.VLANID;
                                    syncGrdDataset[intRowIndex, macroVLAN_Priority].CellValue = dataset.VLANPriority;
                                }

                                syncGrdDataset[intRowIndex, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                                syncGrdDataset[intRowIndex, macroShow_Live_Data].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                                syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].CellValue = Convert.ToInt32(dataset.EnableGooseSim);

                                // The same variable is reused for the quality column's fixed
                                // choice list of four entries.
                                sourceMACList = new StringCollection();

                                sourceMACList.Add("Select");
                                sourceMACList.Add("Set All Bits 1");
                                sourceMACList.Add("Set All Bits 0");
                                sourceMACList.Add("Edit");

                                syncGrdDataset[intRowIndex, macroQuality_Value].CellType = "ComboBox";
                                syncGrdDataset[intRowIndex, macroQuality_Value].ChoiceList = sourceMACList;
                                syncGrdDataset[intRowIndex, macroQuality_Value].ExclusiveChoiceList = true;

                                // For discovered datasets, the PC simulation cell is greyed,
                                // disabled and cleared. This overrides the value written from
                                // EnableGooseSim a few lines up.
                                if (dataset.IsDiscovered)
                                {
                                    syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].BackColor = System.Drawing.Color.Gainsboro;
                                    syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].Enabled = false;
                                    syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].CellValue = false;
                                }

                                // Cell Tags carry extra data: the application ID cell holds the
                                // ISGoose flag, and the control block cell holds SeqNo.
                                syncGrdDataset[intRowIndex, macroGOOSE_Application_ID].Tag = dataset.ISGoose;
                                syncGrdDataset[intRowIndex, macroGOOSE_Ctrl_block_ref].Tag = dataset.SeqNo;
                                dataset.IsDisplayed = true;
                                // The match loop at the top reads this Tag back to compare source
                                // MACs on later reports.
                                syncGrdDataset[intRowIndex, 0].Tag = dataset;

                                try
                                {
                                    // Even-numbered rows (2, 4, 6 ...) get a WhiteSmoke background
                                    // across the columns before macroQuality_Value, giving
                                    // alternating shading.
                                    if (intRowIndex % 2 == 0)
                                    {
                                        for (int i = 0; i < macroQuality_Value; i++)
                                        {
                                            syncGrdDataset[intRowIndex, i].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }
                                }
                                catch (Exception excep)
                                {
                                    LogUtils.Instance.WriteToLog(excep.Message + "\t" + excep.StackTrace);
                                }
                            }
                            else
                            {
                                // The checkbox columns are read back into the dataset: a cell
                                // value of "1" gives true and anything else gives false.
                                // CellValue must not be null here, or ToString throws.
                                dataset.TestMode = (syncGrdDataset[itemRowIndex, macroSimulate_Mode].CellValue.ToString() == "1") ? true : false;
                                dataset.ShowLiveData = (syncGrdDataset[itemRowIndex, macroShow_Live_Data].CellValue.ToString() == "1") ? true : false;
                                dataset.EnableGooseSim = (syncGrdDataset[itemRowIndex, macroEnable_PC_Simulation].CellValue.ToString() == "1") ? true : false;
                                dataset.GNSelect = (syncGrdDataset[itemRowIndex, macroSelect_all_GN].CellValue.ToString() == "1") ? true : false;
                                dataset.GPSelect = (syncGrdDataset[itemRowIndex, macroSelect_all_GP].CellValue.ToString() == "1") ? true : false;
                            }
                        }
                        else
                        {
                            // In the non-GOOSE path, every report adds a row. The source MAC combo
                            // box holds only the label of the dataset's own MAC.
                            dataset.IsDisplayed = true;
                            int intRowIndex = syncGrdDataset.RowCount;
                            syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                            intRowIndex = syncGrdDataset.RowCount;

                            StringCollection sourceMACList = new StringCollection();
                            sourceMACList.Add(getOUIName(dataset.SourceMACAddress));
                            syncGrdDataset[intRowIndex, macroSource_MAC_Address].CellType = "ComboBox";
                            syncGrdDataset[intRowIndex, macroSource_MAC_Address].ChoiceList = sourceMACList;
                            if (sourceMACList.Count > 0)
                            {
                                syncGrdDataset[intRowIndex, macroSource_MAC_Address].Text = sourceMACList[0];
                            }
                            syncGrdDataset[intRowIndex, macroSource_MAC_Address].ExclusiveChoiceList = true;
                            syncGrdDataset[intRowIndex, macroDestin_MAC_Address].Text = getOUIName(dataset.DestMACAddress.ToUpper());
                            syncGrdDataset[intRowIndex, macroGOOSE_Type].Text = dataset.isGoose ? "GOOSE" : "R-GOOSE";
                            if (dataset.isGoose)
                            {
                                syncGrdDataset[intRowIndex, macroSource_IP_Address].Text = "-";
                                syncGrdDataset[intRowIndex, macroMulticast_Group_Address].Text = "-";
                            }
                            else
                            {
                                syncGrdDataset[intRowIndex, macroSource_IP_Address].Text = dataset.SrcIPAddress;
                                syncGrdDataset[intRowIndex, macroMulticast_Group_Address].Text = dataset.MulticastAddress;
                            }
                            syncGrdDataset[intRowIndex, macro_IED_Name].Text = dataset.IEDName;
                            syncGrdDataset[intRowIndex, macroLD_Name].Text = dataset.LDName;
                            syncGrdDataset[intRowIndex, macroGOOSE_Ctrl_block_ref].Text = dataset.ControlBlockRef;
                            syncGrdDataset[intRowIndex, macroDataset_name].Text = dataset.DataSetName;
                            syncGrdDataset[intRowIndex, macroDataset_name].Tag = dataset.DataSetRef;
                            syncGrdDataset[intRowIndex, macroGOOSE_Application_ID].Text = dataset.ApplicationID;

                            // Fill VLANID & VLANPriority as provided in the Config XML file. It will be modified when the values are discovered.
                            if (!dataset.IsDiscovered)
                            {
                                syncGrdDataset[intRowIndex, macroVLAN_ID].CellValue = RemoveLeadingZero(dataset.VLANID);
                                syncGrdDataset[intRowIndex, macroVLAN_Priority].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                            }
                            else
                            {
                                syncGrdDataset[intRowIndex, macroVLAN_ID].CellValue = dataset.VLANID;
                                syncGrdDataset[intRowIndex, macroVLAN_Priority].CellValue = dataset.VLANPriority;
                            }

                            // Unlike the GOOSE path, no value is written to the PC simulation
                            // column. Its cell is disabled for every row added here.
                            syncGrdDataset[intRowIndex, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                            syncGrdDataset[intRowIndex, macroShow_Live_Data].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                            syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].Enabled = false;

                            sourceMACList = new StringCollection();
                            sourceMACList.Add("Select");
                            sourceMACList.Add("Set All Bits 1");
                            sourceMACList.Add("Set All Bits 0");
                            sourceMACList.Add("Edit");

                            syncGrdDataset[intRowIndex, macroQuality_Value].CellType = "ComboBox";
                            syncGrdDataset[intRowIndex, macroQuality_Value].ChoiceList = sourceMACList;
                            syncGrdDataset[intRowIndex, macroQuality_Value].ExclusiveChoiceList = true;

                            // The application ID cell's Tag is set to false directly, rather than
                            // copied from the dataset.
                            syncGrdDataset[intRowIndex, macroGOOSE_Application_ID].Tag = false;
                            syncGrdDataset[intRowIndex, macroGOOSE_Ctrl_block_ref].Tag = dataset.SeqNo;

                            if (!dataset.IsDisplayed)
                                dataset.IsDisplayed = true;

                            // Only discovered datasets also get the grey background. Configured
                            // ones keep a disabled cell with the normal colour.
                            if (dataset.IsDiscovered)
                            {
                                syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].BackColor = System.Drawing.Color.Gainsboro;
                                syncGrdDataset[intRowIndex, macroEnable_PC_Simulation].Enabled = false;
                            }
                            syncGrdDataset[intRowIndex, 0].Tag = dataset;

                            try
                            {
                                if (intRowIndex % 2 == 0)
                                {
                                    for (int i = 0; i < macroQuality_Value; i++)
                                    {
                                        syncGrdDataset[intRowIndex, i].BackColor = System.Drawing.Color.WhiteSmoke;
                                    }
                                }
                            }
                            catch (Exception excep)
                            {
                                LogUtils.Instance.WriteToLog(excep.Message + "\t" + excep.StackTrace);
                            }
                        }

                        // EndUpdate ends the batch started at the top, and Refresh repaints the
                        // grid with the new or changed rows.
                        syncGrdDataset.EndUpdate();
                        syncGrdDataset.Refresh();
                    }));

                    // This is reached only when no exception occurred. On an exception the
                    // catch handlers lower the flag.
                    GStaticVars._IsSubstationMsgGridBusy = false;
                }
            }
            catch (NullReferenceException exp)
            {
                // A NullReferenceException is written to both the log file and the application
                // log. Other exceptions go to the log file only. These recovery calls run on the
                // discovery thread, not through Invoke.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                try
                {
                    // EndUpdate is wrapped on its own so that a failure there is only logged and
                    // the busy flag is still lowered.
                    syncGrdDataset.EndUpdate();
                }
                catch (Exception rer)
                {
                    LogUtils.Instance.WriteToLog(rer.Message + "\t" + rer.StackTrace);
                }
                GStaticVars._IsSubstationMsgGridBusy = false;
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-oDiscvInstnce_DiscoverNewDataset", exp.Message, AppLog.LogTypes.AppError);
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                try
                {
                    syncGrdDataset.EndUpdate();
                }
                catch (Exception rer)
                {
                    LogUtils.Instance.WriteToLog(rer.Message + "\t" + rer.StackTrace);
                }
                GStaticVars._IsSubstationMsgGridBusy = false;
            }
            finally
            {
                // DoEvents runs on every exit path, including the early return for datasets
                // already displayed.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Refills added dataset information with current window GOOSE source address
        /// </summary>
        private DataSet refillDataset(string sourceMACAddress, DataSet dtSt, List<DataSet> dtStLst)
        {
            // Returns the passed dataset, changed in place, unless a list is given and the dataset
            // has no DAs or DOs. In that case, the first list entry with the same control block
            // ref, dataset name and application ID that does have items is returned and changed
            // instead.
            DataSet result = dtSt;

            if (dtStLst != null)
            {
                if (result.DAs.Count + result.DOs.Count == 0)
                {
                    foreach (DataSet candidate in dtStLst)
                    {
                        if (candidate.ControlBlockRef == dtSt.ControlBlockRef && candidate.DataSetName == dtSt.DataSetName && candidate.ApplicationID == dtSt.ApplicationID)
                        {
                            if (candidate.DAs.Count + candidate.DOs.Count > 0)
                            {
                                result = candidate;
                                break;
                            }
                        }
                    }
                }
            }

            // Strips a label such as "Vendor (00-11-22-33-44-55)" made by getOUIName. Splitting on
            // '(' gives "00-11-22-33-44-55)", and removing ")" and trimming leaves the bare MAC.
            if (sourceMACAddress.Contains("("))
            {
                try
                {
                    sourceMACAddress = sourceMACAddress.Split('(')[1].Replace(")", "").Trim();
                }
                catch (Exception exp1)
                {
                    LogUtils.Instance.WriteToLog(exp1.Message + "\t" + exp1.StackTrace);
                }
            }

            // An empty MAC leaves the dataset untouched. Otherwise the MAC is written to the
            // dataset itself and to the Dataset of every DA reached below.
            if (!string.IsNullOrEmpty(sourceMACAddress))
            {
                result.SourceMACAddress = sourceMACAddress;

                // DAs are reached at three levels: under each DO, under each DO's InnerDO entries
                // (one level deep), and directly in the dataset's DAs.
                foreach (var dataObject in result.DOs)
                {
                    foreach (var da in dataObject.DAs)
                    {
                        da.Dataset.SourceMACAddress = sourceMACAddress;
                    }

                    foreach (var innerDO in dataObject.InnerDO)
                    {
                        foreach (var innerDA in innerDO.DAs)
                        {
                            innerDA.Dataset.SourceMACAddress = sourceMACAddress;
                        }
                    }
                }

                foreach (var item in result.DAs)
                {                  
                    item.Dataset.SourceMACAddress = sourceMACAddress;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns "firstword (MAC)" taken from the first manuf.txt line that matches the MAC's
        /// first three octets. Without a match, the input is returned unchanged. Null or empty
        /// input is returned as is.
        /// </summary>
        private string getOUIName(string strSourceMAC)
        {
            if (string.IsNullOrEmpty(strSourceMAC))
                return strSourceMAC;

            string strOUI = strSourceMAC;
            try
            {
                // MACs starting with the fixed prefix skip the lookup. Input shorter than eight
                // characters makes Substring throw, and the outer catch then returns the input
                // upper-cased.
                if (strSourceMAC.Substring(0, 8) == "AB-CD-EF")
                {
                    return strSourceMAC;
                }

                // Dashes become colons to match the file. For example, "00-11-22-33-44-55" becomes
                // "00:11:22:33:44:55", and its first eight characters "00:11:22" are searched for.
                string strTmpMAC = strSourceMAC.Replace('-', ':');
                // The whole file is read on every call. If it is missing or unreadable, the outer
                // catch returns the input upper-cased.
                foreach (var item in System.IO.File.ReadAllLines(Application.StartupPath + "\\manuf.txt"))
                {
                    // A candidate line is at least ten characters long, has ':' at index 2, and
                    // contains the eight-character prefix somewhere in the line.
                    if (item.Length >= 10)
                    {
                        char[] arrChars = item.ToCharArray();
                        if (arrChars[2] == ':' && item.Contains(strTmpMAC.ToUpper().Substring(0, 8)))
                        {
                            // For lines carrying the marker, longer prefixes are tried through
                            // getIeeeVal: first 15 characters ("00:11:22:33:44:"), then 11
                            // ("00:11:22:33"). If both fail, the result is an empty string, not
                            // the MAC.
                            if (item.Contains("IeeeRegi"))
                            {
                                strOUI = getIeeeVal(strTmpMAC.ToUpper().Substring(0, 15), strSourceMAC.ToUpper());
                                if (strOUI != string.Empty)
                                    break;

                                strOUI = getIeeeVal(strTmpMAC.ToUpper().Substring(0, 11), strSourceMAC.ToUpper());
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // The label is the first space-separated word of the line's
                                    // second tab field, followed by the original MAC in
                                    // parentheses, so "00:11:22<tab>Vendor Name" gives "Vendor
                                    // (00-11-22-33-44-55)". A line without a tab throws, is
                                    // logged, and ends the scan with the input unchanged.
                                    string strOUIValue = item.Split('\t')[1];
                                    strOUI = strOUIValue.Split(' ')[0].Trim();
                                    strOUI = strOUI + " (" + strSourceMAC + ")";
                                    break;
                                }
                                catch (Exception exp1)
                                {
                                    LogUtils.Instance.WriteToLog(exp1.Message + "\t" + exp1.StackTrace);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                strOUI = strSourceMAC.ToUpper();
            }

            return strOUI;
        }

        /// <summary>
        /// Returns "firstword (actualMACAddress)" from the first manuf.txt line containing
        /// macAddress anywhere. It returns an empty string when no line matches or when reading or
        /// splitting fails.
        /// </summary>
        private string getIeeeVal(string macAddress, string actualMACAddress)
        {
            string returnVal = string.Empty;
            try
            {
                foreach (var item in System.IO.File.ReadAllLines(Application.StartupPath + "\\manuf.txt"))
                {
                    if (item.Contains(macAddress))
                    {
                        string strOUIValue = item.Split('\t')[1];
                        returnVal = strOUIValue.Split(' ')[0].Trim();
                        returnVal = returnVal + " (" + actualMACAddress + ")";
                        break;
                    }
                }
            }
            catch (Exception exp1)
            {
                LogUtils.Instance.WriteToLog(exp1.Message + "\t" + exp1.StackTrace);
            }
            return returnVal;
        }

        #region Events

        /// <summary>
        /// The global discovery flag is written first, and then the discovery instance is told to
        /// update its thread state from it.
        /// </summary>
        private void ckbRecvNewItem_CheckedChanged(object sender, EventArgs e)
        {
            m_GlobalVars.bDiscoverNewDataset = ckbRecvNewItem.Checked;
            m_GlobalVars.m_DiscvInstnce.SetAddNewlyDiscoveredMessageThreadState();
        }

        private void tlstvDataset_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {            
        }

        private void tlstvDataset_ButtonClick(object Sender, ButtonClickArg evnts)
        {            
        }

        /// <summary>
        /// Only column 2 is handled. Before the drop-down opens, its values are replaced with
        /// GetTypeValues of the node's DA DataType. A Tag that is not a DA gives null, and the
        /// resulting exception is logged.
        /// </summary>
        private void tlstvDataItems_BeforeDropDown(object sender, DropDownIndexChangeArg e)
        {
            try
            {
                if (e.Node == null)
                    return;

                if (e.Node.Tag == null)
                    return;

                if (e.ColIndex == 2)
                {                    
                    tlstvDataItems.Columns[2].DropDownValues = GetTypeValues((e.Node.Tag as DA).DataType);
                }
            }
            catch (Exception excp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_BeforeDropDown", excp.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        /// <summary>
        /// In WinForms, unchecking a checked box raises CheckedChanged, which also passes the
        /// change to the discovery instance. The flag is then cleared explicitly before AddNewIED
        /// runs.
        /// </summary>
        private void addIEDToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                ckbRecvNewItem.Checked = false;
                m_GlobalVars.bDiscoverNewDataset = false;
                AddNewIED();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-addIEDToolStripMenuItem_Click_1", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// With no grid selection, or a current row without a DataSet Tag, the dialog opens in
        /// add-new-IED mode. Otherwise it opens for the current row's IED name only. On success,
        /// the data item tree is cleared and refreshed.
        /// </summary>
        private void getCapabilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                {
                    // This branch clears the discovery flag but leaves the check box as it is.
                    // Only the branch for an existing dataset also unchecks it.
                    m_GlobalVars.bDiscoverNewDataset = false;
                    List<string> lstConfigIPAddress = ((frmParent)this.ParentForm.ParentForm).GetConfigredIEDIP();
                    frmAddIED frmAdd = new frmAddIED(m_GlobalVars, lstConfigIPAddress);
                    frmAdd._frmSubstation = this;
                    frmAdd.bIsAddNewIED = true;
                    frmAdd.bLoadGoose = bLoadGoose;
                    frmAdd.m_GlobalVars = this.m_GlobalVars;
                    frmAdd.ShowDialog();
                    if (frmAdd.bIsSuccess)
                    {
                        tlstvDataItems.Nodes.Clear();
                        tlstvDataItems.RefreshControl();
                    }
                }
                else
                {
                    // The row comes from CurrentCell, not from the selection ranges tested above.
                    DataSet dtSet = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                    if (dtSet == null)
                    {
                        List<string> lstConfigIPAddress = ((frmParent)this.ParentForm.ParentForm).GetConfigredIEDIP();
                        frmAddIED frmAdd = new frmAddIED(m_GlobalVars, lstConfigIPAddress);
                        frmAdd._frmSubstation = this;
                        frmAdd.bIsAddNewIED = true;
                        frmAdd.bLoadGoose = bLoadGoose;
                        frmAdd.m_GlobalVars = this.m_GlobalVars;
                        frmAdd.ShowDialog();
                        if (frmAdd.bIsSuccess)
                        {
                            tlstvDataItems.Nodes.Clear();
                            tlstvDataItems.RefreshControl();
                        }
                    }
                    else
                    {
                        List<string> lstConfigIPAddress = ((frmParent)this.ParentForm.ParentForm).GetConfigredIEDIP();
                        frmAddIED frmAdd = new frmAddIED(m_GlobalVars, lstConfigIPAddress);
                        frmAdd._frmSubstation = this;
                        frmAdd.bIsAddNewIED = false;
                        frmAdd.bLoadGoose = bLoadGoose;
                        frmAdd.sIEDNames = new string[] { dtSet.IEDName };
                        frmAdd.m_GlobalVars = this.m_GlobalVars;
                        ckbRecvNewItem.Checked = false;
                        m_GlobalVars.bDiscoverNewDataset = false;
                        frmAdd.ShowDialog();
                        if (frmAdd.bIsSuccess)
                        {
                            tlstvDataItems.Nodes.Clear();
                            tlstvDataItems.RefreshControl();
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
        /// Aborts the runtime config thread and forces a garbage collection. Failures are logged
        /// and do not cancel the close.
        /// </summary>
        private void frmSubstation_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_GlobalVars.m_RuntimeConfigHelper.AbortRuntineThread();

                GC.Collect();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-frmSubstation_FormClosing", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// The button in column 10 deletes the node's DA. The IED search first records which IED
        /// holds a logical device with the DA's LD name; that IED is later marked as modified by
        /// the user.
        /// </summary>
        private void tlstvDataItems_ButtonClick(object Sender, ButtonClickArg evnts)
        {
            try
            {
                if (evnts.ColIndex == 10 && evnts.Node.Tag != null)
                {
                    DA delDa = evnts.Node.Tag as DA;

                    if (delDa == null)
                        return;

                    string IEDName = delDa.Dataset.IEDName;
                    string LDName = delDa.Dataset.LDName;
                    IED selectedIED = null;
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        if (ied.Name.Equals(IEDName))
                        {
                            foreach (LogicalDevice logicalDevice in ied)
                            {
                                if (logicalDevice.LDName.Equals(LDName))
                                {
                                    selectedIED = ied;
                                    // The break exits only the logical-device loop, so the IED
                                    // loop keeps going and the last matching IED in IEDColl is the
                                    // one kept.
                                    break;
                                }
                            }
                        }
                    }
                    // The confirmation shows how many GN and GP entries the DA carries before
                    // anything is deleted.
                    if (MessageBox.Show(sDeleteItemMSg1 + "\n\t" + delDa.GNCount + " GN(s) " + sDeleteItemMSg2 + "\n\t" + delDa.GPCount + " GP(s) " + sDeleteItemMSg2 + "\n\n " + sDeleteItemMSg3 + "?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DataSet thatDataSet = delDa.Dataset;
                        if (thatDataSet == null)
                        {
                            // When the DA has no dataset link, the dataset is looked up by control
                            // block ref, dataset ref and application ID.
                            thatDataSet = m_GlobalVars.IEDColl.FindDataSet(delDa.ControlBlockRef, delDa.DatasetRef, delDa.ApplicationID);
                        }
                        // Order of steps: related config is deleted, item indexes are updated
                        // using the DA's DADOIndex, and then the DA is removed from its parent DO
                        // or from the dataset's top-level DAs.
                        DeleteAllConfigOfDA(delDa);
                        if (thatDataSet != null)
                        {
                            UpdateItemIndex(thatDataSet, delDa.DADOIndex, false);
                        }
                        if (delDa.ParentDO == null)
                        {
                            thatDataSet.DAs.Remove(delDa);
                        }
                        else
                        {
                            delDa.ParentDO.RemoveDA(delDa);
                        }
                        // Top-level tree nodes are removed directly. Child nodes are removed
                        // through their parent node.
                        if (evnts.Node.ParentNode == null)
                        {
                            tlstvDataItems.RemoveNode(evnts.Node);
                        }
                        else
                        {
                            tlstvDataItems.RemoveNode(evnts.Node.ParentNode, evnts.Node);
                        }

                        // DataItemCount counts only the dataset's top-level DAs. The current grid
                        // row's Tag is then pointed at this dataset.
                        thatDataSet.DataItemCount = thatDataSet.DAs.Count;
                        syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = thatDataSet;

                        try
                        {
                            if (selectedIED != null)
                                selectedIED.IsModifiedByUser = true;
                        }
                        catch (Exception excp)
                        {
                            m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_ButtonClick -Pos 1", excp.Message, AppLog.LogTypes.AppError);
                        }
                    }                    
                }
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_ButtonClick-Pos 2", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        private void newIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Base and BaseConcurrent licence types get a warning instead of AddNewIED. Unlike
                // the other add-IED menu item, this path leaves discovery switched on.
                if (LicenseKey.LicType != License.Base && LicenseKey.LicType != License.BaseConcurrent)
                {
                    AddNewIED();
                }
                else
                {
                    MessageBox.Show("Not licensed to add this feature", "61850 TesT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-newIEDToolStripMenuItem_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }
    }
}
