/*
 * Fills the substation message grid with one row per GOOSE or R-GOOSE dataset of the configured
 * IEDs, reading each IED's leaves from files and working out source and destination MAC addresses
 * on the way. AddDatasetInListView holds a lock on syncGrdDataset while it walks
 * m_GlobalVars.IEDColl, and LoadingSource decides which IEDs are shown and how names, MACs and
 * simulation cells are set. For each logical-device dataset with a control block it either updates
 * a grid row that already has the same control block, dataset name and APPID, or appends a new
 * row; each GSSE dataset then gets its own appended row. Shared state in m_GlobalVars (the GOOSE
 * IED key list, the MAC dictionaries, live data items) is read and changed as the rows are built.
 * Progress goes through the optional BackgroundWorker, and the grid update is ended on the UI
 * thread through Invoke, which also selects the first data row and clears the busy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro
{
    /// <summary>
    /// Substation class 
    /// </summary>
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Method to addin the dataset in listview
        /// </summary>
        /// <param name="BgWrkrIEDCapability"></param>
        public void AddDatasetInListView(System.ComponentModel.BackgroundWorker BgWrkrIEDCapability,
                                         bool ShowAllLDs, string LoadingSource, string AccessPointName, string iedName, string ipAddress, string filePath)
        {                        
            #region ADD DATA TO LIST----------------------------
           
            // oIED is declared outside the loop and cleared for each configured IED before its
            // client match is searched.
            IED oIED = null;
          
            // Everything up to the end section runs inside this try. If any step throws, the error
            // is logged, the rest of the load is abandoned, and control still falls through to the
            // UpdateGrid section below.
            try
            {

                System.Threading.Thread.Sleep(100);
                // The lock on the grid object is held for the whole walk over all IEDs, so other
                // code that locks the same object waits until every row is built. The goto below
                // leaves the lock block, which releases the lock.
                lock (syncGrdDataset)
                {
                    // A Discovery load cuts the grid down to one row, so any earlier rows are
                    // dropped and the first new row gets index 2, the row that the end section
                    // activates and selects.
                    if (LoadingSource == "Discovery" )
                    {
                        syncGrdDataset.RowCount = 1;
                       
                    }
                    // The checkbox is cleared and its handler is called directly with null sender
                    // and arguments, so that handler's logic runs now, before the grid is filled,
                    // and not only when the user clicks.
                    ckbRecvNewItem.Checked = false;
                    ckbRecvNewItem_CheckedChanged(null, null);
                   
                    // This busy flag is set here and is cleared only inside the Invoke at the end
                    // of the method.
                    GStaticVars._IsSubstationMsgGridBusy = true;
                    // BeginUpdate holds back repainting while the rows are written. The matching
                    // EndUpdate is in the UpdateGrid section, and also in the catch block.
                    syncGrdDataset.BeginUpdate();
                    // When there is no IED collection, nothing is loaded. The jump goes straight
                    // to the end section, which still ends the update, refreshes the grid and
                    // clears the busy flag.
                    if (m_GlobalVars.IEDColl == null)
                    {
                        goto UpdateGrid;
                    }


                    // Each configured IED is visited in collection order. Rows are appended after
                    // those already in the grid, so the order of the collection is the order of
                    // the rows.
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        // For an SCLFile load only the IED whose access point and name both equal
                        // the arguments is processed. SequenceEqual on two strings compares them
                        // character by character. Every other source processes all IEDs.
                        if ((LoadingSource == "SCLFile") && ((ied.AccessPointName.SequenceEqual(AccessPointName) == false)
                           || ied.Name != iedName))
                        {
                            continue;
                        }
                        System.Threading.Thread.Sleep(100);
                        ied.IsDisplayed = true;
                        // LeavesList gathers the leaves read from file for all logical devices of
                        // the chosen IED. The whole list is later passed to GetLeafStruct for each
                        // leaf of each dataset.
                        List<LEAF> LeavesList = new List<LEAF>();
                        // An IED without configuration reads its leaves through its own name,
                        // server index, logical-device names and IP address.
                        if (!ied.HasConfiguration)
                        {
                            foreach (LogicalDevice logDev in ied)
                            {
                                LeavesList.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, logDev.LDName, ied.IPAddress));
                            }
                        }
                        else
                        {
                            oIED = null;
                            // Outside SCLFile loads the client IED must match on both name and IP
                            // address, and the first match is taken.
                            if (LoadingSource != "SCLFile")
                            {
                                foreach (IED iedItem in m_GlobalVars._61850ClientIEDColl)
                                {

                                    if (iedItem.Name == ied.Name && iedItem.IPAddress == ied.IPAddress)
                                    {
                                        oIED = iedItem;
                                        break;
                                    }
                                }

                            }
                            else
                            {
                                // In an SCLFile load the client IED is matched on name and access
                                // point. This loop has no break, so when several client IEDs
                                // match, the last one wins.
                                foreach (IED iedItem in m_GlobalVars._61850ClientIEDColl)
                                {
                                    if (iedItem.Name == ied.Name
                                    && iedItem.AccessPointName.SequenceEqual(AccessPointName))
                                    {
                                        oIED = iedItem;
                                    }
                                }
                            }
                            // The client IED's leaves are used only when its name also equals the
                            // iedName argument. For example, a configured IED named Y during a
                            // call with iedName X finds a client IED Y, but Y differs from X, so
                            // the leaves are read from the configured IED instead.
                            if ((oIED != null) && oIED.Name == iedName)
                            {
                                foreach (LogicalDevice logDev in oIED)
                                {
                                    LeavesList.AddRange(m_GlobalVars.readLeavesFromFile(oIED.Name, oIED.ServerIndex, logDev.LDName, oIED.IPAddress));
                                }

                            }
                            else
                            {
                                foreach (LogicalDevice oLogDev in ied)
                                {
                                    LeavesList.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, oLogDev.LDName, ied.IPAddress));
                                }
                            }
                        }
                        // RowIndex starts at the current row count. It is replaced with the new
                        // last row each time a row is appended.
                        int RowIndex = syncGrdDataset.RowCount;
                        int colIndex = 0;
                        // The datasets always come from the configured IED, not from the client
                        // IED that may have supplied the leaves.
                        foreach (LogicalDevice logDev in ied)
                        {
                            for (int xCnt = 0; xCnt < logDev.Datasets.Count; xCnt++)
                            {
                                // During SCL file loading and project loading, a dataset with no
                                // DAs and no DOs is skipped completely: it gets no row, no leaf
                                // processing and is not marked displayed.
                                if ((LoadingSource == "SCLFileLoading" || LoadingSource == "ProjectLoading")
                                    && logDev.Datasets[xCnt].DAs.Count + logDev.Datasets[xCnt].DOs.Count == 0)
                                    continue;

                                colIndex = 2;

                                // Only datasets with a control block get MAC resolution, renaming
                                // and a grid row. Datasets without one only have their leaves
                                // processed further down.
                                if (logDev.Datasets[xCnt].HasControlBlock)
                                {
                                    if (string.IsNullOrEmpty(logDev.Datasets[xCnt].SourceMACAddress))
                                    {
                                        try
                                        {
                                            if (m_GlobalVars._SrcMACAddress.ContainsKey(logDev.Datasets[xCnt].IEDName + ipAddress))
                                                if (!string.IsNullOrEmpty(m_GlobalVars._SrcMACAddress[logDev.Datasets[xCnt].IEDName + ipAddress]))
                                                    logDev.Datasets[xCnt].SourceMACAddress = m_GlobalVars._SrcMACAddress[logDev.Datasets[xCnt].IEDName + ipAddress];
                                        }
                                        catch (Exception exp)
                                        {
                                            LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                                        }
                                    }
                                    // FindDataSet is given the source MAC as resolved so far. The
                                    // defaults and GOOSE-list overrides further down have not been
                                    // applied yet at this point.
                                    m_GlobalVars.IEDColl.FindDataSet(logDev.Datasets[xCnt].ControlBlockRef, logDev.Datasets[xCnt].DataSetRef, logDev.Datasets[xCnt].ApplicationID, logDev.Datasets[xCnt].SourceMACAddress);                                                                
                                // checkDatasetExist runs only for sources other than the SCL file
                                // and project loads, such as Discovery.
                                if (LoadingSource != "SCLFile" && LoadingSource != "SCLFileLoading" && LoadingSource != "ProjectLoading")
                                    {
                                        checkDatasetExist(logDev.Datasets[xCnt]);
                                    }
                                
                                // An empty IED name is filled from the LD name, and the LD name is
                                // then cleared. For example, IED "" and LD "P1LD0" become IED
                                // "P1LD0" and LD "". No identifier is set in this case.
                                if (logDev.Datasets[xCnt].IEDName == "")
                                    {
                                        logDev.Datasets[xCnt].IEDName = logDev.Datasets[xCnt].LDName;
                                        logDev.Datasets[xCnt].LDName = "";
                                    }
                                    else
                                    {
                                        // For Discovery, IEDIdentifier keeps the IED name as it
                                        // was before any swap. When the IED name equals the LD
                                        // name, the LD name is cleared. For example, both "P1"
                                        // become IED "P1" and LD "".
                                        if (LoadingSource == "Discovery")
                                        {
                                            logDev.Datasets[xCnt].IEDIdentifier = logDev.Datasets[xCnt].IEDName;
                                            if (string.IsNullOrEmpty(logDev.Datasets[xCnt].IEDName) || logDev.Datasets[xCnt].IEDName.Equals(logDev.Datasets[xCnt].LDName))
                                            {
                                                logDev.Datasets[xCnt].IEDName = logDev.Datasets[xCnt].LDName;
                                                logDev.Datasets[xCnt].LDName = "";
                                            }
                                            logDev.Datasets[xCnt].IEDIdentifierChanged = true;
                                            logDev.LoadingSource = "Discovery";
                                        }
                                        else if ((LoadingSource == "SCLFile") || (LoadingSource == "ProjectLoading") || LoadingSource == "SCLFileLoading")
                                        {
                                            // Only IED names longer than three characters get an
                                            // IEDIdentifier and the same name swap. For example,
                                            // "IED" (3 characters) is left as it is. Every dataset
                                            // from these sources has its live data linked through
                                            // SetLiveDataToItems.
                                            if (logDev.Datasets[xCnt].IEDName.Length > 3)
                                            {
                                                logDev.Datasets[xCnt].IEDIdentifier = logDev.Datasets[xCnt].IEDName;
                                                if (string.IsNullOrEmpty(logDev.Datasets[xCnt].IEDName) || logDev.Datasets[xCnt].IEDName.Equals(logDev.Datasets[xCnt].LDName))
                                                {
                                                    logDev.Datasets[xCnt].IEDName = logDev.Datasets[xCnt].LDName;
                                                    logDev.Datasets[xCnt].LDName = "";
                                                }
                                                logDev.Datasets[xCnt].IEDIdentifierChanged = true;
                                                logDev.Datasets[xCnt].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems,m_GlobalVars);
                                            }
                                            else
                                            {
                                                logDev.Datasets[xCnt].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                                            }
                                            // The logical device records SCLFile as
                                            // "SCLFileLoading". Both ProjectLoading and
                                            // SCLFileLoading are recorded as "ProjectLoading".
                                            if (LoadingSource == "SCLFile")
                                                logDev.LoadingSource = "SCLFileLoading";
                                            else
                                                logDev.LoadingSource = "ProjectLoading";
                                        }
                                    }
                                // If the source MAC is still blank, an SCLFile load uses
                                // DefaultMACAddress. Other sources try _SrcMACAddress again under
                                // the IED name plus ipAddress key and leave the MAC blank when the
                                // key is missing.
                                if (string.IsNullOrWhiteSpace(logDev.Datasets[xCnt].SourceMACAddress))
                                {
                                    if (LoadingSource == "SCLFile")
                                    {
                                        logDev.Datasets[xCnt].SourceMACAddress = m_GlobalVars.DefaultMACAddress;
                                    }
                                    else
                                    {
                                        if (m_GlobalVars._SrcMACAddress.Keys.Contains(logDev.Datasets[xCnt].IEDName + ipAddress))
                                        {
                                            logDev.Datasets[xCnt].SourceMACAddress = m_GlobalVars._SrcMACAddress[logDev.Datasets[xCnt].IEDName + ipAddress];
                                        }
                                    }
                                }
                                // Entries in m_GooseIEDList are control block ref + dataset name +
                                // source MAC joined together. The first entry that contains this
                                // dataset's prefix and is longer than prefix plus current MAC
                                // replaces the MAC with the rest of that entry. For example,
                                // prefix "CB1DS1" with an empty MAC and the entry "CB1DS1X" gives
                                // the MAC "X".
                                foreach (string item in m_GlobalVars.m_GooseIEDList)
                                {
                                    if (item.Contains(logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName))
                                    {
                                        if (item.Length > (logDev.Datasets[xCnt].ControlBlockRef +
                                            logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].SourceMACAddress).Length)
                                        {
                                            logDev.Datasets[xCnt].SourceMACAddress = item.Replace(logDev.Datasets[xCnt].ControlBlockRef
                                                + logDev.Datasets[xCnt].DataSetName, "");
                                            break;
                                        }
                                    }
                                }
                                // The key with the MAC as now resolved is added to the list only
                                // once, so repeated loads of the same dataset do not add
                                // duplicates.
                                if (!m_GlobalVars.m_GooseIEDList.Contains(logDev.Datasets[xCnt].ControlBlockRef +
                                    logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].SourceMACAddress))
                                {
                                    m_GlobalVars.m_GooseIEDList.Add(logDev.Datasets[xCnt].ControlBlockRef +
                                        logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].SourceMACAddress);
                                }

                                // One choice list is built per dataset. It is shared by the
                                // update-row branch and the new-row branch, and at most one of
                                // them fills it.
                                System.Collections.Specialized.StringCollection choiceMACLst = new System.Collections.Specialized.StringCollection();

                                bool isDupeRowValuesFound = false;
                                List<string> sourceMacList = new List<string>();
                                // Every existing row is scanned. Only rows whose column 0 Tag
                                // holds a DataSet take part in the comparison, so rows without
                                // that Tag are never treated as matches.
                                for (int RwIndx = 1; RwIndx <= syncGrdDataset.RowCount; RwIndx++)
                                {
                                    DataSet ds = syncGrdDataset[RwIndx, 0].Tag as DataSet;
                                    if (ds != null)
                                    {
                                        // A row with the same source MAC, control block ref,
                                        // dataset name and APPID counts as already shown and is
                                        // left as it is. A row that matches on everything except
                                        // the MAC is updated in place below instead of getting a
                                        // new row.
                                        if (ds.SourceMACAddress == logDev.Datasets[xCnt].SourceMACAddress && syncGrdDataset[RwIndx, macroGOOSE_Ctrl_block_ref].Text ==
                                            logDev.Datasets[xCnt].ControlBlockRef
                                            && syncGrdDataset[RwIndx, macroDataset_name].Text == logDev.Datasets[xCnt].DataSetName &&
                                            syncGrdDataset[RwIndx, macroGOOSE_Application_ID].Text == logDev.Datasets[xCnt].ApplicationID)
                                        {
                                            isDupeRowValuesFound = true;
                                        }
                                        else if (syncGrdDataset[RwIndx, macroGOOSE_Ctrl_block_ref].Text ==
                                            logDev.Datasets[xCnt].ControlBlockRef
                                            && syncGrdDataset[RwIndx, macroDataset_name].Text == logDev.Datasets[xCnt].DataSetName &&
                                            syncGrdDataset[RwIndx, macroGOOSE_Application_ID].Text == logDev.Datasets[xCnt].ApplicationID)
                                        {
                                            if (syncGrdDataset[RwIndx, 0].Tag == null)
                                            {
                                                syncGrdDataset[RwIndx, 0].Tag = refillDataset(logDev.Datasets[xCnt].SourceMACAddress, ds, logDev.Datasets);
                                            }

                                            // The MAC list is looked up under control block ref +
                                            // dataset name + APPID, the same key that MACList
                                            // entries are stored under further down.
                                            sourceMacList = getMACList(logDev.Datasets[xCnt].SourceMACAddress, logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID);
                                            // When a project load finds several source MACs, the
                                            // source MAC cell becomes a fixed combo of OUI names
                                            // with the first one selected. The columns before the
                                            // quality value are then turned maroon to mark the
                                            // row.
                                            if ((LoadingSource == "ProjectLoading") && sourceMacList.Count > 1)
                                            {
                                                foreach (string sMAC in sourceMacList)
                                                {
                                                    choiceMACLst.Add(getOUIName(sMAC));
                                                }
                                                syncGrdDataset[RwIndx, macroSource_MAC_Address].CellType = "ComboBox";
                                                syncGrdDataset[RwIndx, macroSource_MAC_Address].ChoiceList = choiceMACLst;
                                                if (choiceMACLst.Count > 0)
                                                {
                                                    syncGrdDataset[RwIndx, macroSource_MAC_Address].Text =
                                                        choiceMACLst[0];
                                                }
                                                syncGrdDataset[RwIndx, macroSource_MAC_Address].ExclusiveChoiceList = true;
                                                for (int i = 0; i < macroQuality_Value; i++)
                                                {
                                                    syncGrdDataset[RwIndx, i].TextColor = Color.Maroon;
                                                }
                                            }
                                            else if (sourceMacList.Count > 0)
                                            {
                                                // Otherwise, if the cell shows a MAC starting with
                                                // "AB-CD-EF", the form two parent levels up is told
                                                // to refill it with the first listed MAC. The cell
                                                // then shows that MAC in OUI-name form.
                                                if (syncGrdDataset[RwIndx, macroSource_MAC_Address].Text.Substring(0, 8) == "AB-CD-EF")
                                                {
                                                    ((frmParent)this.ParentForm.ParentForm).refillSourceMACAddress(sourceMacList[0],
                                                        syncGrdDataset[RwIndx, macroSource_MAC_Address].Text);
                                                }
                                                syncGrdDataset[RwIndx, macroSource_MAC_Address].Text =
                                                 getOUIName(sourceMacList[0]);
                                            }


                                            // The simulate-mode checkbox of the matched row
                                            // follows the dataset's TestMode flag.
                                            syncGrdDataset[RwIndx, macroSimulate_Mode].CellValue = Convert.ToInt32(logDev.Datasets[xCnt].TestMode);

                                            isDupeRowValuesFound = true;
                                            // Once a row is updated, the key of control block ref
                                            // + dataset name without any MAC is removed from
                                            // m_GooseIEDList if it is there. Either way, the scan
                                            // stops at this first updated row.
                                            if (!m_GlobalVars.m_GooseIEDList.Contains(logDev.Datasets[xCnt].ControlBlockRef +
                                            logDev.Datasets[xCnt].DataSetName))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                m_GlobalVars.m_GooseIEDList.Remove(logDev.Datasets[xCnt].ControlBlockRef +
                                            logDev.Datasets[xCnt].DataSetName);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // A new row is appended only when no row matched in either way.
                                if (!isDupeRowValuesFound)
                                {
                                    // This counts newly shown messages for the GOOSE editor.
                                    frmGOOSEEditorMain.iNewlyMessageCnt += 1;
                                    syncGrdDataset.RowCount += 1;
                                    // The new row's index equals the new row count. For example,
                                    // five rows become six and the dataset is written to row 6.
                                    RowIndex = syncGrdDataset.RowCount;
                                    sourceMacList = getMACList(logDev.Datasets[xCnt].SourceMACAddress, logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID);
                                    // Project and SCL file loads use the combo for several MACs.
                                    // If there are none, the fixed default MAC text is shown. That
                                    // text is added once to macValueLst and stored in MACList as a
                                    // one-entry list under the same key used for getMACList.
                                    if (LoadingSource == "ProjectLoading" || LoadingSource == "SCLFileLoading")
                                    {
                                        if (sourceMacList.Count > 1)
                                        {
                                            foreach (string sMAC in sourceMacList)
                                            {
                                                choiceMACLst.Add(getOUIName(sMAC));
                                            }
                                            syncGrdDataset[RowIndex, macroSource_MAC_Address].CellType = "ComboBox";
                                            syncGrdDataset[RowIndex, macroSource_MAC_Address].ChoiceList = choiceMACLst;
                                            if (choiceMACLst.Count > 0)
                                            {
                                                syncGrdDataset[RowIndex, macroSource_MAC_Address].Text = choiceMACLst[0];
                                            }
                                            syncGrdDataset[RowIndex, macroSource_MAC_Address].ExclusiveChoiceList = true;
                                            for (int i = 0; i < macroQuality_Value; i++)
                                            {
                                                syncGrdDataset[RowIndex, i].TextColor = Color.Maroon;
                                            }
                                        }
                                        else
                                        {
                                            if (sourceMacList.Count > 0)
                                            {
                                                syncGrdDataset[RowIndex, macroSource_MAC_Address].Text = getOUIName(sourceMacList[0]);
                                            }
                                            else
                                            {
                                                List<string> sMACLst = new List<string>();
                                                sMACLst.Add("AB-CD-EF-00-00-00");
                                                if (!m_GlobalVars.macValueLst.Contains("AB-CD-EF-00-00-00"))
                                                {
                                                    m_GlobalVars.macValueLst.Add("AB-CD-EF-00-00-00");
                                                }
                                                // An existing key keeps its list, so the load goes
                                                // on.
                                                if (!m_GlobalVars.MACList.ContainsKey(logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID))
                                                    m_GlobalVars.MACList.Add(logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID, sMACLst);
                                                syncGrdDataset[RowIndex, macroSource_MAC_Address].Text = "AB-CD-EF-00-00-00";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other sources never build a combo. The first listed MAC
                                        // is shown even when there are several, and the default
                                        // MAC text is used when there are none.
                                        if (sourceMacList.Count > 0)
                                        {
                                            syncGrdDataset[RowIndex, macroSource_MAC_Address].Text = getOUIName(sourceMacList[0]);
                                        }
                                        else
                                        {
                                            List<string> sMACLst = new List<string>();
                                            sMACLst.Add("AB-CD-EF-00-00-00");
                                            if (!m_GlobalVars.macValueLst.Contains("AB-CD-EF-00-00-00"))
                                            {
                                                m_GlobalVars.macValueLst.Add("AB-CD-EF-00-00-00");
                                            }
                                            if (!m_GlobalVars.MACList.ContainsKey(logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID))
                                                m_GlobalVars.MACList.Add(logDev.Datasets[xCnt].ControlBlockRef + logDev.Datasets[xCnt].DataSetName + logDev.Datasets[xCnt].ApplicationID, sMACLst);
                                            syncGrdDataset[RowIndex, macroSource_MAC_Address].Text = "AB-CD-EF-00-00-00";
                                        }
                                    }

                                    // A control block ref containing "$RG$" marks an R-GOOSE
                                    // dataset. In Discovery, an empty source IP is taken from the
                                    // ipAddress argument, and an empty multicast address is asked
                                    // from getMultiCastIP using the iedName argument and the
                                    // dataset's control block, IED and LD names.
                                    if (logDev.Datasets[xCnt].ControlBlockRef.Contains("$RG$"))
                                    {
                                        logDev.Datasets[xCnt].isGoose = false;
                                        if (LoadingSource == "Discovery")
                                        {
                                            if (String.IsNullOrEmpty(logDev.Datasets[xCnt].SrcIPAddress))
                                            {
                                                logDev.Datasets[xCnt].SrcIPAddress = ipAddress;
                                            }
                                            if (String.IsNullOrEmpty(logDev.Datasets[xCnt].MulticastAddress))
                                            {
                                                logDev.Datasets[xCnt].MulticastAddress =
                                                    m_GlobalVars.m_IEDCapabilityHlpr.getMultiCastIP(iedName, logDev.Datasets[xCnt].ControlBlockRef,
                                                    logDev.Datasets[xCnt].IEDName, logDev.Datasets[xCnt].LDName);
                                            }
                                        }
                                    }

                                    // The message type is set again here for every source, not
                                    // only Discovery. A plain GOOSE row loses any source IP it
                                    // had.
                                    if (logDev.Datasets[xCnt].ControlBlockRef.Contains("$RG$"))
                                    {
                                        logDev.Datasets[xCnt].isGoose = false;
                                    }
                                    else
                                    {
                                        logDev.Datasets[xCnt].isGoose = true;
                                    }
                                    if (logDev.Datasets[xCnt].isGoose)
                                    {
                                        logDev.Datasets[xCnt].SrcIPAddress = string.Empty;
                                    }
                                syncGrdDataset[RowIndex, macroGOOSE_Type].Text = logDev.Datasets[xCnt].isGoose ? "GOOSE" : "R-GOOSE";


                                // For R-GOOSE the destination MAC is worked out from the multicast
                                // address through IPtoMAC. A GOOSE dataset whose destination MAC
                                // is the all-zero text takes it from the first destMACStructLst
                                // entry whose gocbRef equals the dataset's APPID. With no match it
                                // stays unchanged.
                                if (!logDev.Datasets[xCnt].isGoose)
                                {
                                    logDev.Datasets[xCnt].DestMACAddress = m_GlobalVars.m_DiscvInstnce.IPtoMAC(logDev.Datasets[xCnt].MulticastAddress);
                                }
                                else if (logDev.Datasets[xCnt].DestMACAddress.ToUpper() == "00-00-00-00-00-00")
                                {
                                    foreach (destMACStruct dmstruct in m_GlobalVars.destMACStructLst)
                                    {
                                        if (dmstruct.gocbRef == logDev.Datasets[xCnt].ApplicationID)
                                        {
                                            logDev.Datasets[xCnt].DestMACAddress = dmstruct.destMAC;
                                            break;
                                        }
                                    }
                                }
                                syncGrdDataset[RowIndex, macroDestin_MAC_Address].Text =
                                    getOUIName(logDev.Datasets[xCnt].DestMACAddress.ToUpper());
                                    // GOOSE rows show "-" in the source IP and multicast columns,
                                    // because those columns only apply to R-GOOSE.
                                    if (logDev.Datasets[xCnt].isGoose)
                                    {
                                        syncGrdDataset[RowIndex, macroSource_IP_Address].Text = "-";
                                        syncGrdDataset[RowIndex, macroMulticast_Group_Address].Text = "-";
                                    }
                                    else
                                    {
                                        syncGrdDataset[RowIndex, macroSource_IP_Address].Text = logDev.Datasets[xCnt].SrcIPAddress;
                                        syncGrdDataset[RowIndex, macroMulticast_Group_Address].Text = logDev.Datasets[xCnt].MulticastAddress;
                                    }
                                    // These identity columns are the ones the duplicate scan
                                    // compares, so rows added here are matched by the later
                                    // datasets and IEDs of the same load.
                                    syncGrdDataset[RowIndex, macro_IED_Name].Text = logDev.Datasets[xCnt].IEDName;
                                    syncGrdDataset[RowIndex, macroLD_Name].Text = logDev.Datasets[xCnt].LDName;
                                    syncGrdDataset[RowIndex, macroGOOSE_Ctrl_block_ref].Text = logDev.Datasets[xCnt].ControlBlockRef;
                                    syncGrdDataset[RowIndex, macroDataset_name].Text = logDev.Datasets[xCnt].DataSetName;
                                    syncGrdDataset[RowIndex, macroDataset_name].Tag = logDev.Datasets[xCnt].DataSetRef;
                                    syncGrdDataset[RowIndex, macroGOOSE_Application_ID].Text = logDev.Datasets[xCnt].ApplicationID;
                                    // Discovered datasets show "-" for VLAN ID and priority. All
                                    // others show their values passed through RemoveLeadingZero.
                                    if (logDev.Datasets[xCnt].IsDiscovered)
                                    {
                                        syncGrdDataset[RowIndex, macroVLAN_ID].CellValue = "-";
                                        syncGrdDataset[RowIndex, macroVLAN_Priority].CellValue = "-";
                                    }
                                    else
                                    {
                                        syncGrdDataset[RowIndex, macroVLAN_ID].CellValue = RemoveLeadingZero(logDev.Datasets[xCnt].VLANID);
                                        syncGrdDataset[RowIndex, macroVLAN_Priority].CellValue = RemoveLeadingZero(logDev.Datasets[xCnt].VLANPriority);
                                    }
                                    syncGrdDataset[RowIndex, macroSimulate_Mode].CellValue = Convert.ToInt32(logDev.Datasets[xCnt].TestMode);
                                    syncGrdDataset[RowIndex, macroShow_Live_Data].CellValue = Convert.ToInt32(logDev.Datasets[xCnt].ShowLiveData);
                                    // PC simulation is switched off, unchecked and greyed out for
                                    // project, SCL file and Discovery loads, and whenever
                                    // ShowGooseSim is already false. It therefore stays available
                                    // only for other sources, such as SCLFile, when ShowGooseSim
                                    // is true.
                                    if (LoadingSource == "ProjectLoading" ||LoadingSource == "SCLFileLoading" ||  LoadingSource=="Discovery" || !logDev.Datasets[xCnt].ShowGooseSim)
                                    {
                                        logDev.Datasets[xCnt].ShowGooseSim = false;
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].Enabled = false;
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].CellValue = false;
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].ReadOnly = true;
                                    }
                                    //Enable_PC_Simulation
                                    syncGrdDataset[RowIndex, macroEnable_PC_Simulation].Tag = filePath;
                                    // The GN and GP select columns follow the dataset flags. The
                                    // APPID and control block cells also use their Tag to store
                                    // the ISGoose flag and the sequence number.
                                    syncGrdDataset[RowIndex, macroSelect_all_GN].CellValue =Convert.ToInt32(logDev.Datasets[xCnt].GNSelect);
                                    syncGrdDataset[RowIndex, macroSelect_all_GP].CellValue = Convert.ToInt32(logDev.Datasets[xCnt].GPSelect);
                                    syncGrdDataset[RowIndex, macroGOOSE_Application_ID].Tag = logDev.Datasets[xCnt].ISGoose;
                                    syncGrdDataset[RowIndex, macroGOOSE_Ctrl_block_ref].Tag = logDev.Datasets[xCnt].SeqNo;
                                    // Column 0's Tag holds the DataSet object returned by
                                    // refillDataset. This is the Tag that the duplicate scan reads
                                    // for every later dataset.
                                    if (syncGrdDataset[RowIndex, 0].Tag == null)
                                    {

                                        syncGrdDataset[RowIndex, 0].Tag = refillDataset(logDev.Datasets[xCnt].SourceMACAddress, logDev.Datasets[xCnt], logDev.Datasets);
                                    }
                                    syncGrdDataset[RowIndex, macroTag].Tag = 0;
                                    System.Collections.Specialized.StringCollection costumCBoxLst =
                                        new System.Collections.Specialized.StringCollection();

                                    // The quality value cell becomes a fixed-choice combo with
                                    // four actions, starting at "Select".
                                    costumCBoxLst.Add("Select");
                                    costumCBoxLst.Add("Set All Bits 1");
                                    costumCBoxLst.Add("Set All Bits 0");
                                    costumCBoxLst.Add("Edit");
                                    syncGrdDataset[RowIndex, macroQuality_Value].CellType = "ComboBox";
                                    syncGrdDataset[RowIndex, macroQuality_Value].ChoiceList = costumCBoxLst;
                                    syncGrdDataset[RowIndex, macroQuality_Value].ExclusiveChoiceList = true;
                                    // Discovered datasets always get the PC simulation cell greyed
                                    // out and disabled, even when the branch above left it
                                    // enabled.
                                    if (logDev.Datasets[xCnt].IsDiscovered)
                                    {
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                                        syncGrdDataset[RowIndex, macroEnable_PC_Simulation].Enabled = false;
                                    }
                                    try
                                    {
                                        // Rows whose index divides evenly by
                                        // macroSource_MAC_Address get a WhiteSmoke background up
                                        // to the PC simulation column. A colouring error is only
                                        // logged and does not stop the load.
                                        if (RowIndex % macroSource_MAC_Address == 0)
                                        {
                                            for (int i = 0; i < macroEnable_PC_Simulation; i++)
                                            {
                                                syncGrdDataset[RowIndex, i].BackColor = Color.WhiteSmoke;
                                            }
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                                    }
                                }
                                }

                                // Every dataset that was not skipped earlier is marked displayed,
                                // whether it got a new row, updated a row, or had no control block
                                // at all.
                                logDev.Datasets[xCnt].IsDisplayed = true;
                                DADOIndex = 0;

                                // Each leaf is resolved by GetLeafStruct against the full leaf
                                // list of the IED. It is given its own leaf name and _ldInst, the
                                // logical device's LD and IED names, and the loading source.
                                for (int DAIdx = 0; DAIdx < logDev.Datasets[xCnt].Leaves.Count; DAIdx++)
                                {
                                    GetLeafStruct(LeavesList, logDev.Datasets[xCnt], logDev.Datasets[xCnt].Leaves[DAIdx].LeafName, logDev.LDName, logDev.Datasets[xCnt].Leaves[DAIdx]._ldInst, LoadingSource, logDev.IEDName);
                                }

                                Thread.Sleep(5);
                            }
                            
                            // After each logical device, while the worker has not completed, the
                            // status text becomes sManudispStatus followed by the server and LD
                            // names. For example, server "S1" and LD "LD0" give ":S1,LD0." after
                            // it, and a progress of 13 is reported.
                            if (!bBgWrkrCompleted)
                            {
                                Thread.Sleep(1);
                                GStaticVars.sStatusBarDisplayText =
                                  sManudispStatus + ":" + logDev.ServerName + "," + logDev.LDName + ".";
                                if (BgWrkrIEDCapability != null)
                                {
                                    BgWrkrIEDCapability.ReportProgress(13);
                                }
                            }
                        }

                        // GSSE datasets of the IED each get a new row with no duplicate check,
                        // unlike the logical device datasets above. They are written column by
                        // column by advancing colIndex from 2, so this block depends on the grid
                        // columns staying in this order: source MAC, message type, source IP,
                        // multicast group, IED, LD, control block, dataset, APPID, VLAN ID, VLAN
                        // priority, simulate, live data, PC simulation.
                        for (int GSSECnt = 0; GSSECnt < ied.GSSEDatasets.Count; GSSECnt++)
                        {


                            syncGrdDataset.RowCount += 1;
                            // colIndex is the running column index for this GSSE row. It restarts
                            // at 2 so the first write goes to the source MAC column.
                            colIndex = 2;
                            RowIndex = syncGrdDataset.RowCount;
                            System.Collections.Specialized.StringCollection choiceMACLst = new System.Collections.Specialized.StringCollection();
                            // GSSE rows use the same MAC key as the dataset rows but never fall
                            // back to the default MAC. With no MAC listed, the cell is left empty.
                            List<string> sourceMacList = getMACList(ied.GSSEDatasets[GSSECnt].SourceMACAddress, ied.GSSEDatasets[GSSECnt].ControlBlockRef + ied.GSSEDatasets[GSSECnt].DataSetName + ied.GSSEDatasets[GSSECnt].ApplicationID);
                            if (sourceMacList.Count > 1)
                            {
                                foreach (string sMAC in sourceMacList)
                                {
                                    choiceMACLst.Add(getOUIName(sMAC));
                                }
                                syncGrdDataset[RowIndex, colIndex].CellType = "ComboBox";
                                syncGrdDataset[RowIndex, colIndex].ChoiceList = choiceMACLst;
                                if (choiceMACLst.Count > 0)
                                {
                                    syncGrdDataset[RowIndex, colIndex].Text = choiceMACLst[0];
                                }
                                // The post-increment moves colIndex past the source MAC column
                                // whichever branch runs, so the message type always lands in the
                                // next column.
                                syncGrdDataset[RowIndex, colIndex++].ExclusiveChoiceList = true;
                                for (int i = 0; i < macroQuality_Value; i++)
                                {
                                    syncGrdDataset[RowIndex, i].TextColor = Color.Maroon;
                                }
                            }
                            else
                            {
                                syncGrdDataset[RowIndex, colIndex++].Text = sourceMacList.Count > 0 ? getOUIName(sourceMacList[0]) : string.Empty;
                            }
                            // The message type follows the GSSE dataset's own isGoose flag, which
                            // is not worked out again here.
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].isGoose ? "GOOSE" : "R-GOOSE";


                            // Both branches advance colIndex by two, so the IED name always lands
                            // in the same column.
                            if (ied.GSSEDatasets[GSSECnt].isGoose)
                            {
                                syncGrdDataset[RowIndex, colIndex++].Text = "-";
                                syncGrdDataset[RowIndex, colIndex++].Text = "-";
                            }
                            else
                            {
                                syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].SrcIPAddress;
                                syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].MulticastAddress;
                            }
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].IEDName;
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].LDName;
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].ControlBlockRef;
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].DataSetName;
                            // The dataset reference is written to the named column directly
                            // because colIndex is only advanced by the Text writes.
                            syncGrdDataset[RowIndex, macroDataset_name].Tag = ied.GSSEDatasets[GSSECnt].DataSetRef;
                            syncGrdDataset[RowIndex, colIndex++].Text = ied.GSSEDatasets[GSSECnt].ApplicationID;
                            syncGrdDataset[RowIndex, colIndex++].CellValue = RemoveLeadingZero(ied.GSSEDatasets[GSSECnt].VLANID);
                            syncGrdDataset[RowIndex, colIndex++].CellValue = RemoveLeadingZero(ied.GSSEDatasets[GSSECnt].VLANPriority);
                            syncGrdDataset[RowIndex, colIndex++].CellValue = Convert.ToInt32(ied.GSSEDatasets[GSSECnt].TestMode);
                            syncGrdDataset[RowIndex, colIndex++].CellValue = Convert.ToInt32(ied.GSSEDatasets[GSSECnt].ShowLiveData);
                            // This disables the PC simulation column, which is the last column
                            // colIndex reaches.
                            syncGrdDataset[RowIndex, colIndex++].Enabled = false;
                            // GSSE rows always store false in the APPID Tag, where dataset rows
                            // store their ISGoose flag.
                            syncGrdDataset[RowIndex, macroGOOSE_Application_ID].Tag = false;
                            syncGrdDataset[RowIndex, macroGOOSE_Ctrl_block_ref].Tag = ied.GSSEDatasets[GSSECnt].SeqNo;
                            // The GSSE dataset object is stored in column 0 directly, without
                            // going through refillDataset.
                            syncGrdDataset[RowIndex, 0].Tag = ied.GSSEDatasets[GSSECnt];
                            syncGrdDataset[RowIndex, macroTag].Tag = 0;
                            syncGrdDataset[RowIndex, macroEnable_PC_Simulation].BackColor = Color.Gainsboro;
                            syncGrdDataset[RowIndex, macroEnable_PC_Simulation].Enabled = false;
                            if (!ied.GSSEDatasets[GSSECnt].IsDisplayed)
                            {
                                ied.GSSEDatasets[GSSECnt].IsDisplayed = true;
                            }
                            try
                            {
                                // GSSE rows are striped on even indices across the columns before
                                // the quality value.
                                if (RowIndex % 2 == 0)
                                {
                                    for (int i = 0; i < macroQuality_Value; i++)
                                    {
                                        syncGrdDataset[RowIndex, i].BackColor = Color.WhiteSmoke;
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                            }
                        }

                        // After each IED the status text changes and a progress of 1 is reported,
                        // separate from the per-logical-device reports above.
                        GStaticVars.sStatusBarDisplayText = "Configuring report control blocks";
                        if (BgWrkrIEDCapability != null)
                        {
                            BgWrkrIEDCapability.ReportProgress(1);
                        }
                    }
    
                    
                }
            }
            catch (Exception exp)
            {
                // On failure, the error is logged, the grid update is ended on the UI thread and
                // an application log entry is written. Errors inside this handling are only
                // logged, and execution then carries on into the UpdateGrid section.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                try
                {
                    Invoke(new MethodInvoker(delegate
                        {                            
                          syncGrdDataset.EndUpdate();                            
                        }));
                    m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview"
                                                , "Unhandled Exception", AppLog.LogTypes.AppError);
                }
                catch(Exception np)
                {
                    LogUtils.Instance.WriteToLog(np.Message + "\t" + np.StackTrace);
                }
            }

            #endregion
            #region Update TIME---------------------------------
            // This section is reached in three ways: after a normal load, through the jump when
            // there is no IED collection, and after the catch block.
            UpdateGrid:
            try
            {
                // Invoke runs the grid work on the form's UI thread, and the calling thread waits
                // until it has finished.
                Invoke(new MethodInvoker(delegate
                {
                    syncGrdDataset.EndUpdate();
                    syncGrdDataset.Refresh();

                    // With rows present, the current cell moves to row 2, column 1, and columns 1
                    // to macroQuality_Value of row 2 are selected. Row 2 is the first row added
                    // after a Discovery reset.
                    if (syncGrdDataset.RowCount > 0)
                    {
                        syncGrdDataset.CurrentCell.Deactivate(true);
                        syncGrdDataset.CurrentCell.Activate(2, 1);

                        syncGrdDataset.Selections.SelectRange(
                             GridRangeInfo.Cells(2, 1, 2, macroQuality_Value), true);
                    }
                    // The busy flag set at the start is cleared only here, after the grid has been
                    // refreshed.
                    GStaticVars._IsSubstationMsgGridBusy = false;
                }));
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            #endregion
        }
    }
}
