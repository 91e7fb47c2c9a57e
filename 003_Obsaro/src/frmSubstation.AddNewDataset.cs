/*
 * Keeps the substation window's dataset grid in step with received datasets, adding one row per
 * dataset and tearing down an existing row when a control block shows up again. Each row keeps its
 * DataSet object in the Tag of column 0. AddNewDatasetInListView writes that Tag and
 * checkDatasetExist reads it back to find the row to remove. IsDisplayed on the dataset and
 * GStaticVars._IsSubstationMsgGridBusy are shared state: the first stops a dataset from getting
 * two rows, and the second is raised while a row is being filled. RemoveLeadingZero formats the
 * VLAN columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Linq;

using System.Net.NetworkInformation;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using System.Threading;

using ThrdList = System.Collections.Generic.List<System.Threading.Thread>;

using Obsaro;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Looks for a grid row whose control block reference, GOOSE ID and dataset name match
        /// goCBInfo and whose source MAC agrees with dataSet. It clears that row's configured
        /// items, GNGP settings and GOOSE list key, removes the row, then reapplies live data for
        /// dataSet. Only the first matching row is handled, because the method returns right after
        /// it.
        /// </summary>
        private void checkDatasetExist(DataSet dataSet, GOCBINFO goCBInfo)
        {
            // Grid rows are 1-based here, so the loop runs through RowCount inclusive. Rows with
            // no Tag in column 0 are skipped.
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                if (syncGrdDataset[i, 0].Tag != null)
                {
                    DataSet lGDataset = syncGrdDataset[i, 0].Tag as DataSet;
                    // A row dataset with no source MAC borrows one from its first data attribute:
                    // first from a direct DA, otherwise from the first DA of the first DO. If
                    // neither exists, it gets an empty string, so the MAC comparison below still
                    // has a value.
                    if (String.IsNullOrEmpty(lGDataset.SourceMACAddress))
                    {
                        string lStrGooseMAC = string.Empty;
                        if (lGDataset.DAs.Count > 0)
                        {
                            lStrGooseMAC = lGDataset.DAs[0].Dataset.SourceMACAddress;
                        }
                        else if (lGDataset.DOs.Count > 0 && lGDataset.DOs[0].DAs.Count > 0)
                        {
                            lStrGooseMAC = lGDataset.DOs[0].DAs[0].Dataset.SourceMACAddress;
                        }
                        lGDataset.SourceMACAddress = lStrGooseMAC;
                    }
                    // A row matches only when all three grid texts equal the control block fields
                    // exactly, so the comparison is case- and whitespace-sensitive.
                    if (goCBInfo.GOCBRef == syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Text &&
                        goCBInfo.GOID == syncGrdDataset[i, macroGOOSE_Application_ID].Text &&
                        goCBInfo.DataSet == syncGrdDataset[i, macroDataset_name].Text)
                    {
                        // If the incoming dataset has no MAC yet, it adopts the row's MAC and the
                        // match counts. If both have MACs and they differ, the row belongs to
                        // another publisher of the same control block, and the search goes on.
                        if (String.IsNullOrEmpty(dataSet.SourceMACAddress))
                        {
                            dataSet.SourceMACAddress = lGDataset.SourceMACAddress;
                        }
                        else if (dataSet.SourceMACAddress != lGDataset.SourceMACAddress)
                        {
                            continue;
                        }
                        // Configured items and GNGP settings are cleared before the row is
                        // removed, while lGDataset is still reachable through the grid.
                        DeleteConfiguredItems(lGDataset);
                        deleteGNGPSettings(lGDataset);
                        // The GOOSE list key is ControlBlockRef + DataSetName + SourceMACAddress.
                        // It must be built the same way as wherever the key was added, or the
                        // entry stays behind.
                        if (m_GlobalVars.m_GooseIEDList.Contains(lGDataset.ControlBlockRef + lGDataset.DataSetName + lGDataset.SourceMACAddress))
                        {
                            m_GlobalVars.m_GooseIEDList.Remove(lGDataset.ControlBlockRef + lGDataset.DataSetName + lGDataset.SourceMACAddress);
                        }
                        m_GlobalVars.IEDColl.getIED(lGDataset.ControlBlockRef, lGDataset.DataSetRef, lGDataset.ApplicationID, lGDataset.IEDName);
                        // With from and to both equal to i, the range covers just the matched row.
                        syncGrdDataset.Rows.RemoveRange(i, i);
                        dataSet.SetLiveDataToItems(dataSet.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one grid row for a dataset and fills it according to its kind. The ISGoose
        /// branch handles GOOSE and R-GOOSE, the second branch handles any other dataset not named
        /// "(GSSE)", and the last branch handles GSSE. It then stripes the row and selects it.
        /// Exceptions are logged to the application log rather than thrown.
        /// </summary>
        public void AddNewDatasetInListView(DataSet dataset)
        {
            try
            {

                if (dataset == null)
                {
                    return;
                }

                // IsDisplayed is set once a row is built, so calling this again with the same
                // object adds no duplicate row.
                if (dataset.IsDisplayed)
                {
                    return;
                }

                int ListPtr = 0;

                // The busy flag is cleared only in the selection block at the end or in the outer
                // catch.
                GStaticVars._IsSubstationMsgGridBusy = true;
                // The new row's index equals the new RowCount because rows are 1-based. For
                // example, growing from 4 to 5 rows gives ListPtr 5.
                syncGrdDataset.RowCount += 1;
                ListPtr = syncGrdDataset.RowCount;

                if (dataset.ISGoose)
                {
                    StringCollection lSCMACList = new StringCollection();
                    // getMACList is keyed by ControlBlockRef + DataSetName + ApplicationID. Unlike
                    // the GOOSE list key, this one uses the application ID and not the MAC.
                    List<string> sourceMACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);

                    // The GOOSE label follows isGoose, while this branch is chosen by ISGoose, so
                    // a dataset here can still show as R-GOOSE.
                    syncGrdDataset[ListPtr, macroGOOSE_Type].Text = dataset.isGoose ? "GOOSE" : "R-GOOSE";
                    // When one control block is seen from several source MACs, the cell becomes a
                    // locked combo box listing the raw MACs with the first one selected. Columns
                    // before the quality column are drawn in maroon to flag the row.
                    if (sourceMACList.Count > 1)
                    {
                        foreach (var macID in sourceMACList)
                        {
                            lSCMACList.Add(macID);
                        }
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].CellType = "ComboBox";
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].ChoiceList = lSCMACList;
                        if (lSCMACList.Count > 0)
                        {
                            syncGrdDataset[ListPtr, macroSource_MAC_Address].Text = lSCMACList[0];
                        }
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].ExclusiveChoiceList = true;
                        for (int i = 0; i < macroQuality_Value; i++)
                        {
                            syncGrdDataset[ListPtr, i].TextColor = Color.Maroon;
                        }
                    }
                    else
                    {
                        // With a single source MAC, the cell shows getOUIName of the first list
                        // entry instead of a combo box.
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].Text = getOUIName(sourceMACList[0]);
                    }
                    syncGrdDataset[ListPtr, macroDestin_MAC_Address].Text = getOUIName(dataset.DestMACAddress.ToUpper());
                    // Plain GOOSE has no IP layer, so both IP columns show "-". Otherwise the
                    // source IP and multicast group are shown.
                    if (dataset.isGoose)
                    {
                        syncGrdDataset[ListPtr, macroSource_IP_Address].Text = "-";
                        syncGrdDataset[ListPtr, macroMulticast_Group_Address].Text = "-";
                    }
                    else
                    {
                        syncGrdDataset[ListPtr, macroSource_IP_Address].Text = dataset.SrcIPAddress;
                        syncGrdDataset[ListPtr, macroMulticast_Group_Address].Text = dataset.MulticastAddress;
                    }

                    syncGrdDataset[ListPtr, macro_IED_Name].Text = dataset.IEDName;
                    syncGrdDataset[ListPtr, macroLD_Name].Text = dataset.LDName;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Text = dataset.ControlBlockRef;
                    syncGrdDataset[ListPtr, macroDataset_name].Text = dataset.DataSetName;
                    // The dataset name cell also carries DataSetRef in its Tag. Only this branch
                    // sets it.
                    syncGrdDataset[ListPtr, macroDataset_name].Tag = dataset.DataSetRef;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Text = dataset.ApplicationID;

                    // Discovered datasets show "-" for VLAN fields. Others show VLAN ID and
                    // priority with leading zeros stripped, for example "005" becomes "5".
                    if (dataset.IsDiscovered)
                    {
                        syncGrdDataset[ListPtr, macroVLAN_ID].CellValue = "-";
                        syncGrdDataset[ListPtr, macroVLAN_Priority].CellValue = "-";
                    }
                    else
                    {
                        syncGrdDataset[ListPtr, macroVLAN_ID].CellValue = RemoveLeadingZero(dataset.VLANID);
                        syncGrdDataset[ListPtr, macroVLAN_Priority].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                    }

                    // The three flags are stored as 0 or 1 through Convert.ToInt32 on each bool.
                    syncGrdDataset[ListPtr, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                    syncGrdDataset[ListPtr, macroShow_Live_Data].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].CellValue = Convert.ToInt32(dataset.EnableGooseSim);

                    dataset.IsDisplayed = true;
                    // Column 0 Tag holds the dataset object that checkDatasetExist reads back. The
                    // application ID Tag holds the ISGoose flag, true here and false in the other
                    // branches. The control block Tag holds SeqNo.
                    syncGrdDataset[ListPtr, 0].Tag = dataset;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Tag = dataset.ISGoose;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Tag = dataset.SeqNo;

                    // The quality column becomes a combo box with four fixed actions, and "Select"
                    // is the first entry.
                    lSCMACList = new StringCollection();
                    lSCMACList.Add("Select");
                    lSCMACList.Add("Set All Bits 1");
                    lSCMACList.Add("Set All Bits 0");
                    lSCMACList.Add("Edit");
                    syncGrdDataset[ListPtr, macroQuality_Value].CellType = "ComboBox";
                    syncGrdDataset[ListPtr, macroQuality_Value].ChoiceList = lSCMACList;
                    // Discovered datasets get the PC simulation cell greyed out and disabled.
                    // Other datasets in this branch keep it enabled.
                    if (dataset.IsDiscovered)
                    {
                        syncGrdDataset[ListPtr, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                        syncGrdDataset[ListPtr, macroEnable_PC_Simulation].Enabled = false;
                    }
                }
                else if (dataset.DataSetName != "(GSSE)")
                {
                    StringCollection lSCMACList = new StringCollection();
                    // Same multi-MAC handling as the GOOSE branch, except that the combo box
                    // entries pass through getOUIName instead of being raw MACs.
                    List<string> sourceMACList = getMACList(dataset.SourceMACAddress, dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID);
                    if (sourceMACList.Count > 1)
                    {
                        foreach (var macID in sourceMACList)
                        {
                            lSCMACList.Add(getOUIName(macID));
                        }
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].CellType = "ComboBox";
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].ChoiceList = lSCMACList;
                        if (lSCMACList.Count > 0)
                        {
                            syncGrdDataset[ListPtr, macroSource_MAC_Address].Text = lSCMACList[0];
                        }
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].ExclusiveChoiceList = true;

                        for (int i = 0; i < macroQuality_Value; i++)
                        {
                            syncGrdDataset[ListPtr, i].TextColor = Color.Maroon;
                        }
                    }
                    else
                    {
                        syncGrdDataset[ListPtr, macroSource_MAC_Address].Text = getOUIName(sourceMACList[0]);
                    }
                    syncGrdDataset[ListPtr, macroGOOSE_Type].Text = dataset.isGoose ? "GOOSE" : "R-GOOSE";
                    syncGrdDataset[ListPtr, macroDestin_MAC_Address].Text = getOUIName(dataset.DestMACAddress.ToUpper());
                    if (dataset.isGoose)
                    {
                        syncGrdDataset[ListPtr, macroSource_IP_Address].Text = "-";
                        syncGrdDataset[ListPtr, macroMulticast_Group_Address].Text = "-";
                    }
                    else
                    {
                        syncGrdDataset[ListPtr, macroSource_IP_Address].Text = dataset.SrcIPAddress;
                        syncGrdDataset[ListPtr, macroMulticast_Group_Address].Text = dataset.MulticastAddress;
                    }

                    syncGrdDataset[ListPtr, macro_IED_Name].Text = dataset.IEDName;
                    syncGrdDataset[ListPtr, macroLD_Name].Text = dataset.LDName;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Text = dataset.ControlBlockRef;
                    syncGrdDataset[ListPtr, macroDataset_name].Text = dataset.DataSetName;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Text = dataset.ApplicationID;
                    // This branch always shows "-" for VLAN and always disables PC simulation,
                    // whatever IsDiscovered is.
                    syncGrdDataset[ListPtr, macroVLAN_ID].CellValue = "-";
                    syncGrdDataset[ListPtr, macroVLAN_Priority].CellValue = "-";
                    syncGrdDataset[ListPtr, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                    syncGrdDataset[ListPtr, macroShow_Live_Data].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].Enabled = false;

                    dataset.IsDisplayed = true;
                    syncGrdDataset[ListPtr, 0].Tag = dataset;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Tag = false;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Tag = dataset.SeqNo;

                    lSCMACList = new StringCollection();
                    lSCMACList.Add("Select");
                    lSCMACList.Add("Set All Bits 1");
                    lSCMACList.Add("Set All Bits 0");
                    lSCMACList.Add("Edit");
                    syncGrdDataset[ListPtr, macroQuality_Value].CellType = "ComboBox";
                    syncGrdDataset[ListPtr, macroQuality_Value].ChoiceList = lSCMACList;
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].Enabled = false;
                }
                else
                {
                    StringCollection lSCMACList = new StringCollection();
                    // GSSE rows leave both MAC columns and both IP columns unset and show VLAN
                    // fields trimmed by RemoveLeadingZero.
                    syncGrdDataset[ListPtr, macroGOOSE_Type].Text = "GSSE";
                    syncGrdDataset[ListPtr, macro_IED_Name].Text = dataset.IEDName;
                    syncGrdDataset[ListPtr, macroLD_Name].Text = dataset.LDName;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Text = dataset.ControlBlockRef;
                    syncGrdDataset[ListPtr, macroDataset_name].Text = dataset.DataSetName;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Text = dataset.ApplicationID;
                    syncGrdDataset[ListPtr, macroVLAN_ID].CellValue = RemoveLeadingZero(dataset.VLANID);
                    syncGrdDataset[ListPtr, macroVLAN_Priority].CellValue = RemoveLeadingZero(dataset.VLANPriority);
                    syncGrdDataset[ListPtr, macroSimulate_Mode].CellValue = Convert.ToInt32(dataset.TestMode);
                    syncGrdDataset[ListPtr, macroShow_Live_Data].CellValue = Convert.ToInt32(dataset.ShowLiveData);
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].Enabled = false;
                          
                    dataset.IsDisplayed = true;
                    syncGrdDataset[ListPtr, 0].Tag = dataset;
                    syncGrdDataset[ListPtr, macroGOOSE_Application_ID].Tag = false;
                    syncGrdDataset[ListPtr, macroGOOSE_Ctrl_block_ref].Tag = dataset.SeqNo;

                    lSCMACList = new StringCollection();
                    lSCMACList.Add("Select");
                    lSCMACList.Add("Set All Bits 1");
                    lSCMACList.Add("Set All Bits 0");
                    lSCMACList.Add("Edit");
                    syncGrdDataset[ListPtr, macroQuality_Value].CellType = "ComboBox";
                    syncGrdDataset[ListPtr, macroQuality_Value].ChoiceList = lSCMACList;
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                    syncGrdDataset[ListPtr, macroEnable_PC_Simulation].Enabled = false;
                }
                // Striping has its own try, so a failure here is logged and does not skip the
                // selection step below.
                try
                {
                    // Even-numbered rows get a WhiteSmoke background on the columns before the
                    // quality column, so rows 2, 4, 6 are shaded.
                    if (ListPtr % 2 == 0)
                    {

                        for (int i = 0; i < macroQuality_Value; i++)
                        {
                            syncGrdDataset[ListPtr, i].BackColor = Color.WhiteSmoke;
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }

                // RowCount was just incremented, so this block runs on every successful path and
                // is what normally clears the busy flag.
                if (syncGrdDataset.RowCount > 0)
                {
                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    // The current cell is deactivated before the new row is activated, so focus
                    // moves to column 1 of the added row.
                    syncGrdDataset.CurrentCell.Activate(ListPtr, 1);
                    // The selection spans columns 2 through the quality column of the new row
                    // only.
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(ListPtr, 2, ListPtr, macroQuality_Value), true);
                    GStaticVars._IsSubstationMsgGridBusy = false;
                }
            }
            catch (Exception Ex)
            {
                // The flag is cleared here too, so an exception while building the row does not
                // leave the grid marked busy.
                GStaticVars._IsSubstationMsgGridBusy = false;
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Strips leading '0' characters from a numeric string but keeps a single "0" when every
        /// character is zero. Strings of length 0 or 1 are returned unchanged. A null input makes
        /// str.Length throw; the exception is logged and null comes back.
        /// </summary>
        private string RemoveLeadingZero(string str)
        {
            string trimmed = str;
            try
            {
                if (str.Length > 1)
                {
                    // Each zero found moves the kept remainder one character forward, and the
                    // first non-zero character stops the scan. Tracing "007": the first '0' gives
                    // "07", the second '0' gives "7", then '7' stops the loop.
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (str.Substring(i,1) == "0")
                        {
                            trimmed = str.Substring(i + 1);
                        }
                        else break;
                    }
                    // An all-zero input such as "000" trims to "", which is turned into "0" so the
                    // cell is never blank.
                    return (trimmed == "") ? "0" : trimmed;
                }
                
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return trimmed;
        }        
    }
}
