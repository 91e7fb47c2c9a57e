/*
 * Fills the substation dataset grid with rows for the GOOSE control-block datasets and the GSSE
 * datasets of the loaded IEDs, and reconciles each dataset with rows already present.
 * AddDatasetInListView walks every IED in the collection, or for an SCL file only the IED matching
 * the access point and name. For each IED it gathers the leaves and repairs each dataset's names
 * and source MAC. It then either merges the dataset into a row with the same control block,
 * dataset name and application ID, or appends a new row. getMACList keeps the shared per-GOOSE MAC
 * lists in m_GlobalVars that feed the MAC cell, and checkDatasetExist removes an older row and its
 * configured items when a live source brings the same dataset again. The row work runs under a
 * lock on syncGrdDataset after BeginUpdate, and the closing EndUpdate, refresh and selection are
 * marshalled to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Misc_Classes;
using Obsaro.IED_Configurator;
using Obsaro.Helpers;
using System.Threading;
using System.Linq;
using System.Reflection;
using Obsaro.ComTrade;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Progress is reported through BgWrkrIEDCapability when one is given. ipAddress completes
        /// the IEDName+ipAddress key for the source MAC lookups, and AccessPointName with iedName
        /// narrow an SCLFile load to one IED.
        /// </summary>
        public void AddDatasetInListView(
            System.ComponentModel.BackgroundWorker BgWrkrIEDCapability,
            bool ShowAllLDs,
            string LoadingSource,
            string AccessPointName,
            string iedName,
            string ipAddress)
        {
            // _lastRow tracks the newest appended row: it starts at 2 and is set to RowCount each
            // time a row is added, so the even/odd shading below uses the new row's index.
            int _lastRow = 2;
            try
            {
                // The lock serializes callers that fill this grid, so the row scans and appends
                // below see a RowCount that no other caller of this lock is changing.
                lock (syncGrdDataset)
                {
                    if (LoadingSource == "Discovery")
                    {
                        // Discovery rebuilds the list, so the grid is cut back to its first row
                        // before rows are added again; other sources keep their existing rows and
                        // merge into them.
                        syncGrdDataset.RowCount = 1;
                    }

                    // Setting Checked to false raises CheckedChanged only when it was true, so the
                    // handler is also called directly to make its effect run in every case.
                    this.ckbRecvNewItem.Checked = false;
                    ckbRecvNewItem_CheckedChanged(null, null);
                    // The busy flag stays set until the UI-thread block at the end clears it; that
                    // block runs on the normal path and after the catch alike.
                    GStaticVars._IsSubstationMsgGridBusy = true;
                    // BeginUpdate holds repainting while rows are added; EndUpdate is called on
                    // the UI thread in the closing block, and also from the catch.
                    syncGrdDataset.BeginUpdate();
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        // An SCL file load handles only the IED whose access point and name match
                        // the arguments; every other source walks all IEDs in the collection.
                        if (LoadingSource == "SCLFile")
                        {
                            if (ied.AccessPointName != AccessPointName || ied.Name != iedName)
                            {
                                continue;
                            }
                        }
                        // Each IED pauses 100 ms before it is processed, so a load of 10 IEDs
                        // spends at least one second sleeping.
                        System.Threading.Thread.Sleep(100);
                        ied.IsDisplayed = true;
                        // AllLeavesInIED gathers every leaf of the IED's logical devices and is
                        // passed to GetLeafStruct below when a dataset is expanded.
                        List<LEAF> AllLeavesInIED = new List<LEAF>();
                        if (ied.HasConfiguration == true)
                        {
                            IED ClientIED = null;
                            // A configured IED takes its leaves from the matching client-layer IED
                            // when one exists. Outside SCL loading, the match is on name and IP
                            // address and stops at the first hit. In SCL loading, the match is on
                            // name and access point, and the last match wins because that loop
                            // does not break.
                            if (LoadingSource != "SCLFile")
                            {
                                foreach (IED iedLayer in m_GlobalVars._61850ClientIEDColl)
                                {
                                    if (iedLayer.Name == ied.Name && iedLayer.IPAddress == ied.IPAddress)
                                    {
                                        ClientIED = iedLayer;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (IED iedLayer in m_GlobalVars._61850ClientIEDColl)
                                {
                                    if (iedLayer.Name == ied.Name && iedLayer.AccessPointName == AccessPointName)
                                    {
                                        ClientIED = iedLayer;
                                    }
                                }
                            }
                            // Without a matching client IED, the configured IED's own logical
                            // devices supply the leaves, just as for an IED with no configuration.
                            if (ClientIED != null)
                            {
                                foreach (LogicalDevice logicalDevice in ClientIED)
                                {
                                    AllLeavesInIED.AddRange(logicalDevice.Leaves);
                                }
                            }
                            else
                            {
                                foreach (LogicalDevice logicalDevice in ied)
                                {
                                    AllLeavesInIED.AddRange(logicalDevice.Leaves);
                                }
                            }
                        }
                        else
                        {
                            foreach (LogicalDevice logicalDevice in ied)
                            {
                                AllLeavesInIED.AddRange(logicalDevice.Leaves);
                            }
                        }
                        int j = 0;
                        int k = 0;
                        // Rows are built from the IED itself, not from the client-layer copy; only
                        // the leaves came from the client layer.
                        foreach (LogicalDevice logicalDevice in ied)
                        {
                            // j is the column cursor: it is reset to 2 (source MAC) for each
                            // dataset and walks columns 2 to 11 as a new row is written.
                            for (k = 0; k < logicalDevice.Datasets.Count; k++)
                            {
                                j = 2;
                                // Only datasets with a control block get a grid row; the leaf
                                // expansion after this block runs for every dataset.
                                if (logicalDevice.Datasets[k].HasControlBlock == true)
                                {
                                    // For CSD Published by TESLA Device sometimes MAC Address getting Null so fill it by Client API answer.
                                    if (string.IsNullOrEmpty(logicalDevice.Datasets[k].SourceMACAddress))
                                    {
                                        try
                                        {
                                            if (string.IsNullOrEmpty(m_GlobalVars._SrcMACAddress[logicalDevice.Datasets[k].IEDName + ipAddress]) == false)
                                                logicalDevice.Datasets[k].SourceMACAddress = m_GlobalVars._SrcMACAddress[logicalDevice.Datasets[k].IEDName + ipAddress];
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    //Map the DataSet to the IEDs in Client of Tpoology
                                    m_GlobalVars.IEDColl.FindDataSet(logicalDevice.Datasets[k].ControlBlockRef, logicalDevice.Datasets[k].DataSetRef, logicalDevice.Datasets[k].ApplicationID,
                                                                    logicalDevice.Datasets[k].SourceMACAddress);

                                    // Live sources first remove an older grid row for the same
                                    // dataset through checkDatasetExist, which may also copy that
                                    // row's MAC into this dataset; file and project loads keep
                                    // their existing rows.
                                    if (LoadingSource != "SCLFile" && LoadingSource != "SCLFileLoading" && LoadingSource != "ProjectLoading")
                                        checkDatasetExist(logicalDevice.Datasets[k]);

                                    if (logicalDevice.Datasets[k].IEDName == "")
                                    {
                                        logicalDevice.Datasets[k].IEDName = logicalDevice.Datasets[k].LDName; // As No IED Name is found, LD Name is treated as IED Name
                                        logicalDevice.Datasets[k].LDName = ""; // No LD Name is if no IED Name is found
                                    }
                                    else
                                    {
                                        // Discovery keeps the received name as IEDIdentifier
                                        // before any swap. When IEDName equals LDName, for example
                                        // both "P1", the name stays in IEDName and LDName becomes
                                        // empty.
                                        if (LoadingSource == "Discovery")
                                        {
                                            logicalDevice.Datasets[k].IEDIdentifier = logicalDevice.Datasets[k].IEDName;

                                            if ((string.IsNullOrEmpty(logicalDevice.Datasets[k].IEDName) == true) || (logicalDevice.Datasets[k].IEDName.Equals(logicalDevice.Datasets[k].LDName) == true))
                                            {
                                                logicalDevice.Datasets[k].IEDName = logicalDevice.Datasets[k].LDName;
                                                logicalDevice.Datasets[k].LDName = "";
                                            }

                                            logicalDevice.Datasets[k].IEDIdentifierChanged = true;
                                            logicalDevice.LoadingSource = "Discovery";
                                        }
                                        else if (LoadingSource == "SCLFile" || LoadingSource == "ProjectLoading")
                                        {
                                            // The length test splits names: "IED1" (4 characters)
                                            // takes the tag branch, which records IEDIdentifier
                                            // and sets IEDIdentifierChanged, while "P1" skips it.
                                            // Both branches push live data items.
                                            if (logicalDevice.Datasets[k].IEDName.Length > 3)//DatasetTag is placed in place of IED Name here, instead of Name append TAG 
                                            {
                                                // If Dataset TAG is there, then TAG is considered and it should not be empty as the coding considers the TAG also. If TAG is empty, after TAG, 8 tab char will be added in UI, which is not needed.
                                                logicalDevice.Datasets[k].IEDIdentifier = logicalDevice.Datasets[k].IEDName;
                                                if ((string.IsNullOrEmpty(logicalDevice.Datasets[k].IEDName) == true) || (logicalDevice.Datasets[k].IEDName.Equals(logicalDevice.Datasets[k].LDName) == true))
                                                {
                                                    logicalDevice.Datasets[k].IEDName = logicalDevice.Datasets[k].LDName;
                                                    logicalDevice.Datasets[k].LDName = "";
                                                }

                                                logicalDevice.Datasets[k].IEDIdentifierChanged = true;
                                                logicalDevice.Datasets[k].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                                            }
                                            else
                                            {
                                                logicalDevice.Datasets[k].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                                            }
                                            // The logical device remembers the load as
                                            // "SCLFileLoading" for an SCL file and as
                                            // "ProjectLoading" for a project.
                                            logicalDevice.LoadingSource = LoadingSource == "SCLFile" ? "SCLFileLoading" : "ProjectLoading";
                                        }
                                    }
                                    //for GOOSEs noTOPO (By default need to fill the Source MAC Address as AB-CD-EF-00-00-00
                                    if (string.IsNullOrWhiteSpace(logicalDevice.Datasets[k].SourceMACAddress))
                                    {
                                        // This fallback runs after the name handling above, so the
                                        // _SrcMACAddress key uses the possibly swapped IEDName.
                                        // SCL file loads take DefaultMACAddress instead of the
                                        // lookup.
                                        if (LoadingSource == "SCLFile")
                                        {
                                            logicalDevice.Datasets[k].SourceMACAddress = m_GlobalVars.DefaultMACAddress;
                                        }
                                        else if (m_GlobalVars._SrcMACAddress.Keys.Contains(logicalDevice.Datasets[k].IEDName + ipAddress))
                                            logicalDevice.Datasets[k].SourceMACAddress = m_GlobalVars._SrcMACAddress[logicalDevice.Datasets[k].IEDName + ipAddress];
                                    }

                                    // m_GooseIEDList holds keys of ControlBlockRef + DataSetName +
                                    // SourceMACAddress. An entry that contains this dataset's
                                    // control block and name, and is longer than its full key,
                                    // supplies the MAC. With an empty current MAC, the entry
                                    // "CB1DS1" + "00-11-22-33-44-55" yields the MAC
                                    // "00-11-22-33-44-55" once Replace strips every "CB1DS1".
                                    foreach (string IEDMACKey in m_GlobalVars.m_GooseIEDList)
                                    {
                                        if (IEDMACKey.Contains(logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName) == true)
                                        {
                                            if (IEDMACKey.Length > (logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].SourceMACAddress).Length)
                                            { // To fill Source MAC Address for GOOSE received before SCD
                                                logicalDevice.Datasets[k].SourceMACAddress = IEDMACKey.Replace((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName), "");
                                                break;
                                            }
                                        }
                                    }// To Fill the Source MAC Address for Not found GOOSEs 
                                    // The full three-part key is registered so that a later GOOSE
                                    // or a later load can find this dataset together with its MAC.
                                    if (!m_GlobalVars.m_GooseIEDList.Contains((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].SourceMACAddress)))
                                    {
                                        m_GlobalVars.m_GooseIEDList.Add((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].SourceMACAddress));
                                    }
                                    StringCollection MACCollection = new StringCollection();
                                    bool blnFound = false;
                                    List<string> MACAddresses = new List<string>();
                                    // Scans every grid row for this dataset. Column 0's Tag holds
                                    // the row's dataset object, and columns 5, 6 and 7 hold the
                                    // control block, dataset name and application ID.
                                    for (int Num = 1; Num <= syncGrdDataset.RowCount; Num++)
                                    {
                                        DataSet GoosePro = syncGrdDataset[Num, 0].Tag as DataSet;
                                        if (GoosePro != null)
                                        {
                                            // An exact match on the MAC plus those three columns
                                            // means the row already shows this dataset. The scan
                                            // carries on, so a later row with the same three
                                            // columns but another MAC can still be merged below.
                                            if (GoosePro.SourceMACAddress == logicalDevice.Datasets[k].SourceMACAddress && syncGrdDataset[Num, 5].Text == logicalDevice.Datasets[k].ControlBlockRef && syncGrdDataset[Num, 6].Text == logicalDevice.Datasets[k].DataSetName && syncGrdDataset[Num, 7].Text == logicalDevice.Datasets[k].ApplicationID)
                                            {
                                                blnFound = true;
                                            }
                                            else if (syncGrdDataset[Num, 5].Text == logicalDevice.Datasets[k].ControlBlockRef && syncGrdDataset[Num, 6].Text == logicalDevice.Datasets[k].DataSetName && syncGrdDataset[Num, 7].Text == logicalDevice.Datasets[k].ApplicationID)
                                            {
                                                if (syncGrdDataset[Num, 0].Tag == null)
                                                    syncGrdDataset[Num, 0].Tag = refillDataset(logicalDevice.Datasets[k].SourceMACAddress, GoosePro, logicalDevice.Datasets);

                                                // getMACList merges this MAC into the shared list
                                                // for the control block + name + application ID key
                                                // and returns that list.
                                                MACAddresses = getMACList(logicalDevice.Datasets[k].SourceMACAddress, (logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].ApplicationID));
                                                // A project load with more than one known MAC turns
                                                // the MAC cell into a fixed-choice combo of OUI
                                                // names, shows the first one, and colors columns 0
                                                // to 14 maroon to mark the row.
                                                if (LoadingSource == "ProjectLoading" && MACAddresses.Count > 1)
                                                {
                                                    foreach (string MAC in MACAddresses)
                                                    {
                                                        MACCollection.Add(getOUIName(MAC));
                                                    }
                                                    syncGrdDataset[Num, 2].CellType = "ComboBox";
                                                    syncGrdDataset[Num, 2].ChoiceList = MACCollection;
                                                    if (MACCollection.Count > 0)
                                                        syncGrdDataset[Num, 2].Text = MACCollection[0];
                                                    syncGrdDataset[Num, 2].ExclusiveChoiceList = true;
                                                    for (int iColor = 0; iColor < 15; iColor++)
                                                        syncGrdDataset[Num, iColor].TextColor = Color.Maroon;
                                                }
                                                else if (MACAddresses.Count > 0)
                                                {
                                                    // When the cell still shows a placeholder AB-CD-EF
                                                    // MAC, the grandparent frmParent receives the new
                                                    // MAC and the old cell text through
                                                    // refillSourceMACAddress before the cell is
                                                    // overwritten.
                                                    if (syncGrdDataset[Num, 2].Text.Substring(0, 8) == "AB-CD-EF")
                                                    {
                                                        ((frmParent)this.ParentForm.ParentForm).refillSourceMACAddress(MACAddresses[0], syncGrdDataset[Num, 2].Text);
                                                    }
                                                    syncGrdDataset[Num, 2].Text = getOUIName(MACAddresses[0]);
                                                }

                                                // Column 10 takes the latest TestMode of the merged
                                                // dataset.
                                                syncGrdDataset[Num, 10].CellValue = Convert.ToInt32(logicalDevice.Datasets[k].TestMode);
                                                blnFound = true;
                                                // The two-part key without a MAC is dropped once the
                                                // row is merged, and the break ends the scan at the
                                                // first merged row.
                                                if (m_GlobalVars.m_GooseIEDList.Contains((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName)))
                                                    m_GlobalVars.m_GooseIEDList.Remove((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName));
                                                break;
                                            }
                                        }
                                    }

                                    // No row matched, so a row is appended and filled from column
                                    // 2 on. After the MAC cell, columns 3 to 11 take the IED name,
                                    // LD name, control block, dataset name, application ID, VLAN
                                    // ID, VLAN priority, test mode and live-data flag.
                                    if (!blnFound)
                                    {
                                        syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                                        _lastRow = syncGrdDataset.RowCount;

                                        MACAddresses = getMACList(logicalDevice.Datasets[k].SourceMACAddress, (logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].ApplicationID));
                                        // The same MAC-cell rule applies as for a merged row,
                                        // except that j is advanced in each branch so the next
                                        // value lands in column 3.
                                        if (LoadingSource == "ProjectLoading" && MACAddresses.Count > 1)
                                        {
                                            foreach (string MAC in MACAddresses)
                                            {
                                                MACCollection.Add(getOUIName(MAC));
                                            }
                                            syncGrdDataset[_lastRow, j].CellType = "ComboBox";
                                            syncGrdDataset[_lastRow, j].ChoiceList = MACCollection;
                                            if (MACCollection.Count > 0)
                                                syncGrdDataset[_lastRow, j].Text = MACCollection[0];
                                            syncGrdDataset[_lastRow, j++].ExclusiveChoiceList = true;
                                            for (int iColor = 0; iColor < 15; iColor++)
                                                syncGrdDataset[_lastRow, iColor].TextColor = Color.Maroon;
                                        }
                                        else if (MACAddresses.Count > 0)
                                            syncGrdDataset[_lastRow, j++].Text = getOUIName(MACAddresses[0]);
                                        else
                                        {
                                            // An empty MAC list falls back to the placeholder
                                            // AB-CD-EF-00-00-00; getMACList returns an empty list
                                            // when it throws, for example on a null or short MAC.
                                            // The placeholder is added once to macValueLst and is
                                            // stored under the three-part key only if that key is
                                            // new.
                                            List<string> mac = new List<string>();
                                            mac.Add("AB-CD-EF-00-00-00");
                                            if (!m_GlobalVars.macValueLst.Contains("AB-CD-EF-00-00-00"))
                                            {
                                                m_GlobalVars.macValueLst.Add("AB-CD-EF-00-00-00");
                                            }
                                            // An existing key keeps its list, so the load goes
                                            // on.
                                            if (!m_GlobalVars.MACList.ContainsKey(logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].ApplicationID))
                                                m_GlobalVars.MACList.Add((logicalDevice.Datasets[k].ControlBlockRef + logicalDevice.Datasets[k].DataSetName + logicalDevice.Datasets[k].ApplicationID), mac);
                                            syncGrdDataset[_lastRow, j++].Text = "AB-CD-EF-00-00-00";
                                        }

                                        syncGrdDataset[_lastRow, j++].Text = logicalDevice.Datasets[k].IEDName;
                                        syncGrdDataset[_lastRow, j++].Text = logicalDevice.Datasets[k].LDName;
                                        syncGrdDataset[_lastRow, j++].Text = logicalDevice.Datasets[k].ControlBlockRef;
                                        syncGrdDataset[_lastRow, j++].Text = logicalDevice.Datasets[k].DataSetName;
                                        // Column 7's Tag keeps DataSetRef, while its text shows
                                        // the application ID.
                                        syncGrdDataset[_lastRow, 7].Tag = logicalDevice.Datasets[k].DataSetRef;
                                        syncGrdDataset[_lastRow, j++].Text = logicalDevice.Datasets[k].ApplicationID;
                                        // Discovered datasets show "-" in the VLAN ID and VLAN
                                        // priority columns instead of values.
                                        if (logicalDevice.Datasets[k].IsDiscovered)
                                        {
                                            syncGrdDataset[_lastRow, j++].CellValue = "-";
                                            syncGrdDataset[_lastRow, j++].CellValue = "-";
                                        }
                                        else
                                        {
                                            syncGrdDataset[_lastRow, j++].CellValue = RemoveLeadingZero(logicalDevice.Datasets[k].VLANID);
                                            syncGrdDataset[_lastRow, j++].CellValue = RemoveLeadingZero(logicalDevice.Datasets[k].VLANPriority);
                                        }
                                        syncGrdDataset[_lastRow, j++].CellValue = Convert.ToInt32(logicalDevice.Datasets[k].TestMode);
                                        syncGrdDataset[_lastRow, j++].CellValue = Convert.ToInt32(logicalDevice.Datasets[k].ShowLiveData);
                                        // The GOOSE simulation column 12 is greyed, disabled,
                                        // unchecked and read-only for SCLFileLoading or Discovery
                                        // sources, or when ShowGooseSim is already false.
                                        // ShowGooseSim is then forced to false to match.
                                        if (LoadingSource == "SCLFileLoading" || LoadingSource == "Discovery" || logicalDevice.Datasets[k].ShowGooseSim == false)
                                        {
                                            logicalDevice.Datasets[k].ShowGooseSim = false;
                                            syncGrdDataset[_lastRow, 12].BackColor = Color.Gainsboro;
                                            syncGrdDataset[_lastRow, 12].Enabled = false;
                                            syncGrdDataset[_lastRow, 12].CellValue = false;
                                            syncGrdDataset[_lastRow, 12].ReadOnly = true;
                                        }
                                        syncGrdDataset[_lastRow, 13].CellValue = Convert.ToInt32(logicalDevice.Datasets[k].GNSelect);
                                        syncGrdDataset[_lastRow, 14].CellValue = Convert.ToInt32(logicalDevice.Datasets[k].GPSelect);
                                        // Hidden per-row state: column 9's Tag holds ISGoose,
                                        // column 6's Tag holds SeqNo, column 0's Tag holds the
                                        // dataset object from refillDataset, and column 1's Tag
                                        // starts at 0.
                                        syncGrdDataset[_lastRow, 9].Tag = logicalDevice.Datasets[k].ISGoose;
                                        syncGrdDataset[_lastRow, 6].Tag = logicalDevice.Datasets[k].SeqNo;
                                        if (syncGrdDataset[_lastRow, 0].Tag == null)
                                            syncGrdDataset[_lastRow, 0].Tag = refillDataset(logicalDevice.Datasets[k].SourceMACAddress, logicalDevice.Datasets[k], logicalDevice.Datasets);
                                        syncGrdDataset[_lastRow, 1].Tag = 0;
                                        // Column 15 gets the bit-action combo; MACCollection is
                                        // reused as a fresh list for these four fixed choices.
                                        MACCollection = new StringCollection();
                                        MACCollection.Add("Select");
                                        MACCollection.Add("Set All Bits 1");
                                        MACCollection.Add("Set All Bits 0");
                                        MACCollection.Add("Edit");
                                        syncGrdDataset[_lastRow, 15].CellType = "ComboBox";
                                        syncGrdDataset[_lastRow, 15].ChoiceList = MACCollection;
                                        syncGrdDataset[_lastRow, 15].ExclusiveChoiceList = true;
                                        if (logicalDevice.Datasets[k].IsDiscovered)
                                        {
                                            syncGrdDataset[_lastRow, 12].BackColor = Color.Gainsboro;
                                            syncGrdDataset[_lastRow, 12].Enabled = false;
                                        }
                                        try
                                        {
                                            // Rows with an even index get a WhiteSmoke background
                                            // in columns 0 to 14, so row 4 is shaded and row 5 is
                                            // not; column 15 is never shaded. Any exception here
                                            // is ignored.
                                            if (_lastRow % 2 == 0)
                                            {
                                                for (int grdVal = 0; grdVal < 15; grdVal++)
                                                {
                                                    syncGrdDataset[_lastRow, grdVal].BackColor = Color.WhiteSmoke;
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                // Each dataset's leaves are expanded only once, because
                                // IsDisplayed blocks a second expansion on a later call. DADOIndex
                                // is reset to 0 before the leaf names are passed, one at a time,
                                // to GetLeafStruct along with all leaves of the IED and the LD
                                // name.
                                if (logicalDevice.Datasets[k].IsDisplayed == false)
                                {
                                    logicalDevice.Datasets[k].IsDisplayed = true;

                                    DADOIndex = 0;
                                    for (int LeafNum = 0; LeafNum < logicalDevice.Datasets[k].Leaves.Count; LeafNum++)
                                    {
                                        GetLeafStruct(AllLeavesInIED, logicalDevice.Datasets[k], logicalDevice.Datasets[k].Leaves[LeafNum].LeafName, logicalDevice.LDName);
                                    }
                                }
                            }
                            // While bBgWrkrCompleted is false, each logical device sets the status
                            // text to sManudispStatus followed by its server and LD names, and
                            // reports progress 13.
                            if (bBgWrkrCompleted == false)
                            {
                                System.Threading.Thread.Sleep(1);
                                GStaticVars.sStatusBarDisplayText = sManudispStatus + ":" + logicalDevice.ServerName + "," + logicalDevice.LDName + ".";
                                if (BgWrkrIEDCapability != null)
                                    BgWrkrIEDCapability.ReportProgress(13);
                            }
                        }
                        // GSSE datasets are always added as new rows, with no duplicate check.
                        // An empty MAC list leaves the source MAC cell empty.
                        for (int GSSERow = 0; GSSERow < ied.GSSEDatasets.Count; GSSERow++)
                        {
                            syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                            j = 2;
                            _lastRow = syncGrdDataset.RowCount;
                            StringCollection MACCollection = new StringCollection();
                            List<string> MACAddresses = getMACList(ied.GSSEDatasets[GSSERow].SourceMACAddress, (ied.GSSEDatasets[GSSERow].ControlBlockRef + ied.GSSEDatasets[GSSERow].DataSetName + ied.GSSEDatasets[GSSERow].ApplicationID));
                            if (MACAddresses.Count > 1)
                            {
                                foreach (string MAC in MACAddresses)
                                {
                                    MACCollection.Add(getOUIName(MAC));
                                }
                                syncGrdDataset[_lastRow, j].CellType = "ComboBox";
                                syncGrdDataset[_lastRow, j].ChoiceList = MACCollection;
                                if (MACCollection.Count > 0)
                                    syncGrdDataset[_lastRow, j].Text = MACCollection[0];
                                syncGrdDataset[_lastRow, j++].ExclusiveChoiceList = true;
                                for (int iColor = 0; iColor < 15; iColor++)
                                    syncGrdDataset[_lastRow, iColor].TextColor = Color.Maroon;
                            }
                            else
                                syncGrdDataset[_lastRow, j++].Text = MACAddresses.Count > 0 ? getOUIName(MACAddresses[0]) : string.Empty;
                            syncGrdDataset[_lastRow, j++].Text = ied.GSSEDatasets[GSSERow].IEDName;
                            syncGrdDataset[_lastRow, j++].Text = ied.GSSEDatasets[GSSERow].LDName;
                            syncGrdDataset[_lastRow, j++].Text = ied.GSSEDatasets[GSSERow].ControlBlockRef;
                            syncGrdDataset[_lastRow, j++].Text = ied.GSSEDatasets[GSSERow].DataSetName;
                            syncGrdDataset[_lastRow, 7].Tag = ied.GSSEDatasets[GSSERow].DataSetRef;
                            syncGrdDataset[_lastRow, j++].Text = ied.GSSEDatasets[GSSERow].ApplicationID;
                            syncGrdDataset[_lastRow, j++].CellValue = RemoveLeadingZero(ied.GSSEDatasets[GSSERow].VLANID);
                            syncGrdDataset[_lastRow, j++].CellValue = RemoveLeadingZero(ied.GSSEDatasets[GSSERow].VLANPriority);
                            syncGrdDataset[_lastRow, j++].CellValue = Convert.ToInt32(ied.GSSEDatasets[GSSERow].TestMode);
                            syncGrdDataset[_lastRow, j++].CellValue = Convert.ToInt32(ied.GSSEDatasets[GSSERow].ShowLiveData);
                            // j is 12 here, so this disables the GOOSE simulation column, which is
                            // also greyed below. Column 9's Tag is false because these rows are
                            // GSSE.
                            syncGrdDataset[_lastRow, j++].Enabled = false;
                            syncGrdDataset[_lastRow, 9].Tag = false;
                            syncGrdDataset[_lastRow, 6].Tag = ied.GSSEDatasets[GSSERow].SeqNo;
                            syncGrdDataset[_lastRow, 0].Tag = ied.GSSEDatasets[GSSERow];
                            syncGrdDataset[_lastRow, 1].Tag = 0;
                            syncGrdDataset[_lastRow, 12].BackColor = Color.Gainsboro;
                            syncGrdDataset[_lastRow, 12].Enabled = false;

                            // GSSE datasets are only marked as displayed; no leaf expansion is
                            // done for them.
                            if (ied.GSSEDatasets[GSSERow].IsDisplayed == false)
                            {
                                ied.GSSEDatasets[GSSERow].IsDisplayed = true;
                            }
                            try
                            {
                                if (_lastRow % 2 == 0)
                                {
                                    for (int grdVal = 0; grdVal < 15; grdVal++)
                                    {
                                        syncGrdDataset[_lastRow, grdVal].BackColor = Color.WhiteSmoke;
                                    }
                                }
                            }
                            catch { }
                        }
                        // After each IED's rows, the status text is set and progress 1 is
                        // reported.
                        GStaticVars.sStatusBarDisplayText = "Configuring report control blocks";
                        if (BgWrkrIEDCapability != null)
                            BgWrkrIEDCapability.ReportProgress(1);
                    }
                }
            }
            catch
            {
                // Any exception inside the lock ends the load for all remaining IEDs: updates are
                // ended on the UI thread and an application error is logged. The closing block
                // below still runs afterwards.
                try
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        syncGrdDataset.EndUpdate();
                    });
                    m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview", "Unhandled Exception", AppLog.LogTypes.AppError);
                }
                catch { }
            }
            try
            {
                // On the UI thread, repainting resumes and the grid refreshes. Cell (row 2, column
                // 1) becomes current with row 2's columns 1 to 11 selected, and the busy flag is
                // cleared. A failing Invoke is ignored.
                this.Invoke((MethodInvoker)delegate ()
                {
                    syncGrdDataset.EndUpdate();
                    syncGrdDataset.Refresh();

                    if (syncGrdDataset.RowCount > 0)
                    {
                        syncGrdDataset.CurrentCell.Deactivate(true);
                        syncGrdDataset.CurrentCell.Activate(2, 1);
                        syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(2, 1, 2, 11), true);
                    }
                    GStaticVars._IsSubstationMsgGridBusy = false;
                });
            }
            catch { }
        }

        /// <summary>
        /// Maintains two shared lists and returns the one for this key. m_GlobalVars.MACList maps a
        /// GOOSE key (control block + dataset name + application ID) to its known source MACs.
        /// macValueLst lists every MAC seen.
        /// </summary>
        private List<string> getMACList(string macAddress, string GooseIdentifier)
        {
            List<string> macAddresses = new List<string>();
            try
            {
                // A placeholder MAC (prefix AB-CD-EF) never changes a stored list: the key's
                // existing list is returned as is, or a new list holding only the placeholder is
                // stored. Any exception, such as one from a null or shorter-than-eight-character
                // MAC, is swallowed, and the list built so far is returned; it is empty when the
                // first Substring throws.
                if (macAddress.Substring(0, 8) == "AB-CD-EF")
                {
                    if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(GooseIdentifier))
                        macAddresses = m_GlobalVars.MACList[GooseIdentifier];
                    else
                    {
                        macAddresses.Add(macAddress);
                        m_GlobalVars.MACList.Add(GooseIdentifier, macAddresses);
                    }
                    foreach (string newMacAdd in macAddresses)
                    {
                        if (!m_GlobalVars.macValueLst.Contains(newMacAdd))
                            m_GlobalVars.macValueLst.Add(newMacAdd);
                    }

                }
                else
                {
                    if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(GooseIdentifier))
                    {
                        // A real MAC replaces the stored list with its real entries plus this MAC.
                        // Stored [AB-CD-EF-00-00-00, 00-11-22-33-44-55] with MAC 00-11-22-33-44-66
                        // becomes [00-11-22-33-44-55, 00-11-22-33-44-66], and passing the same MAC
                        // again leaves the list unchanged.
                        List<string> tmpMacAddress = m_GlobalVars.MACList[GooseIdentifier];
                        foreach (string tmpMac in tmpMacAddress)
                        {
                            if (tmpMac.Substring(0, 8) != "AB-CD-EF")
                                macAddresses.Add(tmpMac);
                        }
                        if (!macAddresses.Contains(macAddress))
                            macAddresses.Add(macAddress);
                        m_GlobalVars.MACList[GooseIdentifier] = macAddresses;
                    }
                    else
                    {
                        macAddresses.Add(macAddress);
                        m_GlobalVars.MACList.Add(GooseIdentifier, macAddresses);
                    }
                    // Every MAC in the returned list is added once to macValueLst.
                    foreach (string newMacAdd in macAddresses)
                    {
                        if (!m_GlobalVars.macValueLst.Contains(newMacAdd))
                            m_GlobalVars.macValueLst.Add(newMacAdd);
                    }
                }
            }
            catch { }
            return macAddresses;
        }

        /// <summary>
        /// For a dataset arriving from a live source, finds a grid row showing the same control
        /// block, application ID and dataset name, and removes it with its configured items so the
        /// caller then adds a fresh row. At most one row is removed, since the method returns after
        /// the first match.
        /// </summary>
        private void checkDatasetExist(DataSet dataSet)
        {
            for (int RowNum = 1; RowNum <= syncGrdDataset.RowCount; RowNum++)
            {
                if (syncGrdDataset[RowNum, 0].Tag != null)
                {
                    DataSet storedDataSet = syncGrdDataset[RowNum, 0].Tag as DataSet;
                    // A stored dataset without a MAC borrows one from its first DA's dataset, or
                    // else from the first DA of its first DO; with neither, it is set to an empty
                    // string. This change stays even when the row does not match.
                    if (string.IsNullOrEmpty(storedDataSet.SourceMACAddress))
                    {
                        string macAdd = string.Empty;
                        if (storedDataSet.DAs.Count > 0)
                        {
                            macAdd = storedDataSet.DAs[0].Dataset.SourceMACAddress;
                        }
                        else if (storedDataSet.DOs.Count > 0 && storedDataSet.DOs[0].DAs.Count > 0)
                        {
                            macAdd = storedDataSet.DOs[0].DAs[0].Dataset.SourceMACAddress;
                        }

                        storedDataSet.SourceMACAddress = macAdd;
                    }

                    if (storedDataSet.ControlBlockRef == dataSet.ControlBlockRef && storedDataSet.ApplicationID == dataSet.ApplicationID && storedDataSet.DataSetName == dataSet.DataSetName)
                    {
                        // An incoming dataset without a MAC takes the stored one; when both have
                        // MACs and they differ, the row is treated as a different source and
                        // skipped.
                        if (string.IsNullOrEmpty(dataSet.SourceMACAddress))
                        {
                            dataSet.SourceMACAddress = storedDataSet.SourceMACAddress;
                        }
                        else
                        {
                            if (dataSet.SourceMACAddress != storedDataSet.SourceMACAddress)
                            {
                                continue;
                            }
                        }

                        // The old row's configured items and GN/GP settings are deleted and its
                        // three-part key is dropped from m_GooseIEDList before the grid row itself
                        // is removed.
                        DeleteConfiguredItems(storedDataSet);
                        deleteGNGPSettings(storedDataSet);
                        if (m_GlobalVars.m_GooseIEDList.Contains(storedDataSet.ControlBlockRef + storedDataSet.DataSetName + storedDataSet.SourceMACAddress))
                        {
                            m_GlobalVars.m_GooseIEDList.Remove(storedDataSet.ControlBlockRef + storedDataSet.DataSetName + storedDataSet.SourceMACAddress);
                        }
                        m_GlobalVars.IEDColl.getIED(storedDataSet.ControlBlockRef, storedDataSet.DataSetRef, storedDataSet.ApplicationID, storedDataSet.IEDName);
                        syncGrdDataset.Rows.RemoveRange(RowNum, RowNum);
                        // Live data items are then set from the incoming dataset's ShowLiveData.
                        dataSet.SetLiveDataToItems(dataSet.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                        return;
                    }
                }
            }
        }
    }
}
