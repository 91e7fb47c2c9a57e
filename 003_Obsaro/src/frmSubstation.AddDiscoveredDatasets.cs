/*
 * Fills the substation form's data set grid with rows for the GOOSE and R-GOOSE control blocks of
 * the loaded IEDs, plus rows for each IED's GSSE data sets, and keeps the shared MAC history in
 * step. AddDatasetInListView_Discovery walks the IEDs under a lock on the grid and gathers their
 * leaves. It matches each control block to its data set and normalizes names and addresses. For
 * live sources it removes an older matching row through checkDatasetItemExist, then writes the new
 * row, with fillMACInfo and getMACList choosing the source MAC. Rows and data sets are linked
 * through cell tags, above all the data set object in column 0 that the removal helpers read back,
 * while m_GlobalVars.MACList is keyed by control block reference, data set name and application
 * ID. The grid stays in BeginUpdate until EndUpdate runs on the UI thread through Invoke, after
 * which the busy flag is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using System.Collections.Specialized;
using System.Threading;
using System.Reflection;
using System.Net;
using System.Windows.Forms.DataVisualization.Charting;
using Obsaro;
using System.Linq;
using System.Drawing;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Adding datasets to grid
        /// </summary>
        /// <param name="BgWrkrIEDCapability">Default value null</param>
        /// <remarks></remarks>
        public void AddDatasetInListView_Discovery(System.ComponentModel.BackgroundWorker BgWrkrIEDCapability, bool ShowAllLDs, string LoadingSource, string AccessPointName, string iedName, string ipAddress, string filePath)
        {
            // The invoker is built near the end and run with Invoke so that EndUpdate, refresh and
            // selection happen on the form's UI thread, while the scan itself reports progress
            // through the background worker passed in.
            MethodInvoker AddDatasetInListView_Discovery_MethodInvoker = null;
            try
            {
                IED clientIED = null;
                List<LEAF> leavesCollection;
                // Locking on the grid object serializes this fill with any other code that locks
                // the same grid; the whole IED scan, including the 100 ms pauses, runs while the
                // lock is held.
                lock (syncGrdDataset)
                {
                    int colIndex = 0, k = 0;
                    bool itemExist = false;

                    // For a discovery pass RowCount is cut back to 1, so earlier data rows go and
                    // the first row added below gets index 2 (RowCount 1 → 2); other sources
                    // append after the rows already there.
                    if (LoadingSource == "Discovery")
                    {
                        syncGrdDataset.RowCount = 1;
                    }
                    // Unchecking the box and calling its handler directly applies the unchecked
                    // state at once; the handler receives null sender and event args, so it must
                    // not rely on them.
                    ckbRecvNewItem.Checked = false;
                    ckbRecvNewItem_CheckedChanged(null, null);
                    // The busy flag stays set until the delegate at the end clears it after
                    // EndUpdate; this BeginUpdate is paired with that EndUpdate so the grid does
                    // not repaint on every row insert.
                    GStaticVars._IsSubstationMsgGridBusy = true;
                    syncGrdDataset.BeginUpdate();
                    // For each IED the leaves are gathered first, then a row is written for each
                    // matched control block of each logical device, then the IED's GSSE rows.
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        int ldCount = 0, i;
                        string datasetRef = string.Empty;
                        // SequenceEqual on two strings compares them character by character, so
                        // for an SCL file load only an IED whose access point and name both equal
                        // the arguments is processed; IED "A1" on access point "S1" is skipped
                        // when the arguments are "S2" and "A1". Other sources process every IED.
                        if (LoadingSource == "SCLFile" && !(((ied.AccessPointName.SequenceEqual(AccessPointName))) &&
                            (!(ied.Name != iedName))))
                        {
                            continue;

                        }
                        // Pauses the calling thread 100 ms per processed IED, so ten IEDs add
                        // about one second to the fill.
                        Thread.Sleep(100);
                        ied.IsDisplayed = true;
                        // leavesCollection is rebuilt per IED and holds the leaves of all its
                        // logical devices as returned by readLeavesFromFile; it is the pool handed
                        // to GetLeafStruct for each data set leaf further down.
                        leavesCollection = new List<LEAF>();
                        clientIED = null;
                        // Without configuration the IED's own logical devices supply the leaves;
                        // with configuration a matching client IED is preferred, and the IED's own
                        // devices are the fallback when none matches.
                        if (ied.HasConfiguration == false)
                        {
                            foreach (LogicalDevice ld in ied)
                            {
                                leavesCollection.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress));
                            }
                        }
                        else
                        {
                            if (LoadingSource != "SCLFile")
                            {
                                // Outside SCL loading a client IED matches on name and IP address,
                                // and the first match wins because of the break.
                                foreach (IED selected_IED in m_GlobalVars._61850ClientIEDColl)
                                {
                                    if ((selected_IED.Name == ied.Name) && (selected_IED.IPAddress == ied.IPAddress))
                                    {
                                        clientIED = selected_IED;
                                        break;
                                    }
                                }
                            }
                            else
                            {

                                // For SCL loading the match is on name and access point name;
                                // there is no break, so when several client IEDs match, the last
                                // one in the collection is used.
                                foreach (IED selected_IED in m_GlobalVars._61850ClientIEDColl)
                                {
                                    if ((selected_IED.Name == ied.Name) &&
                                        (selected_IED.AccessPointName == AccessPointName))
                                    {
                                        clientIED = selected_IED;
                                    }
                                }
                            }
                            if (clientIED != null)
                            {
                                foreach (LogicalDevice rld in clientIED)
                                {
                                    leavesCollection.AddRange(m_GlobalVars.readLeavesFromFile(clientIED.Name, clientIED.ServerIndex, rld.LDName, clientIED.IPAddress));
                                }
                            }
                            else
                            {
                                foreach (LogicalDevice ld in ied)
                                {
                                    leavesCollection.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress));
                                }
                            }
                        }

                        // These are reset for each IED; i later holds the grid row being written
                        // and colIndex the GSSE column cursor.
                        i = 0;
                        colIndex = 0;
                        k = 0;
                        bool gsseRowsAdded = false;
                            // Each logical device is handled in turn: its control blocks first,
                            // then, for the first device only, the IED's GSSE rows, then a status
                            // and progress update.
                            foreach (LogicalDevice iedLD in ied)
                            {
                                // Each GOOSE control block is matched to one of the device's data
                                // sets by reference; a block with no matching data set adds no
                                // row.
                                for (ldCount = 0; ldCount < iedLD.GOCBs.Count; ldCount++)
                                {
                                    k = 0;
                                    datasetRef = iedLD.GOCBs[ldCount].DataSet;
                                    // A bare data set name is expanded to a full reference so it
                                    // can be compared with DataSetRef: IED "IED1", device "LD0"
                                    // and data set "DS1" give "IED1LD0/LLN0$DS1". A name already
                                    // containing "$" is used as it is.
                                    if (!(datasetRef.Contains("$")))
                                    {
                                        datasetRef =
                                            ied.Name + iedLD.LDName + "/LLN0$" + datasetRef;
                                    }
                                    // k ends at the position of the matching data set. If nothing
                                    // matches, k equals Datasets.Count and the control block is
                                    // skipped.
                                    foreach (DataSet ds in iedLD.Datasets)
                                    {
                                        if (ds.DataSetRef == datasetRef)
                                        {
                                            break;
                                        }
                                        k = k + 1;
                                    }
                                    if (k == iedLD.Datasets.Count)
                                    {
                                        continue;
                                    }

                                    // colIndex is used as a column cursor by the GSSE loop further down.
                                    // Column 2 is where that loop writes its first value.
                                    colIndex = 2;
                                    // Only data sets flagged as having a control block are
                                    // normalized and shown; others go straight to the progress
                                    // report.
                                    if (iedLD.Datasets[k].HasControlBlock == true)
                                    {
                                        if (string.IsNullOrEmpty(iedLD.Datasets[k].SourceMACAddress))
                                        {
                                            try
                                            {
                                                if (!string.IsNullOrEmpty(m_GlobalVars._SrcMACAddress[iedLD.Datasets[k].IEDName + ipAddress]))
                                                {
                                                    iedLD.Datasets[k].SourceMACAddress = m_GlobalVars._SrcMACAddress[iedLD.Datasets[k].IEDName + ipAddress];
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                            }
                                        }
                                        m_GlobalVars.IEDColl.FindDataSet(iedLD.Datasets[k].ControlBlockRef, iedLD.Datasets[k].DataSetRef,
                                        iedLD.Datasets[k].ApplicationID, iedLD.Datasets[k].SourceMACAddress);

                                        /* check for duplicate Items -- */
                                        if (LoadingSource != "SCLFile" && LoadingSource != "SCLFileLoading" && LoadingSource != "ProjectLoading")
                                        {

                                            checkDatasetItemExist(iedLD.Datasets[k], iedLD.GOCBs[ldCount]);
                                            
                                        }


                                        // An empty IED name means the name is held in LDName, so
                                        // it is moved over and LDName cleared; in the discovery
                                        // branch a null name is caught by the IsNullOrEmpty test
                                        // instead.
                                        if (iedLD.Datasets[k].IEDName == "")
                                            {
                                                iedLD.Datasets[k].IEDName = iedLD.Datasets[k].LDName;
                                                iedLD.Datasets[k].LDName = "";
                                            }
                                            else if (LoadingSource == "Discovery")
                                            {
                                                // Discovery keeps the IED name as IEDIdentifier
                                                // before any swap, swaps when the IED and LD names
                                                // are equal, marks the identifier as changed and
                                                // records "Discovery" on the logical device.
                                                iedLD.Datasets[k].IEDIdentifier = iedLD.Datasets[k].IEDName;
                                                if ((string.IsNullOrEmpty(iedLD.Datasets[k].IEDName))
                                                    || (iedLD.Datasets[k].IEDName.Equals(iedLD.Datasets[k].LDName)))
                                                {
                                                    iedLD.Datasets[k].IEDName = iedLD.Datasets[k].LDName;
                                                    iedLD.Datasets[k].LDName = "";
                                                }
                                                iedLD.Datasets[k].IEDIdentifierChanged = true;
                                                iedLD.LoadingSource = "Discovery";
                                            }
                                            else if (LoadingSource == "SCLFile" || LoadingSource == "ProjectLoading")
                                            {
                                                // Names longer than three characters get the same
                                                // identifier handling as discovery and shorter ones
                                                // skip it; both paths push the data set's values
                                                // into the shared live data items.
                                                if (iedLD.Datasets[k].IEDName.Length > 3)
                                                {
                                                    iedLD.Datasets[k].IEDIdentifier = iedLD.Datasets[k].IEDName;
                                                    if ((string.IsNullOrEmpty(iedLD.Datasets[k].IEDName))
                                                        || (iedLD.Datasets[k].IEDName.Equals(iedLD.Datasets[k].LDName)))
                                                    {
                                                        iedLD.Datasets[k].IEDName = iedLD.Datasets[k].LDName;
                                                        iedLD.Datasets[k].LDName = "";
                                                    }
                                                    iedLD.Datasets[k].IEDIdentifierChanged = true;
                                                    iedLD.Datasets[k].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                                                }
                                                else
                                                {
                                                    iedLD.Datasets[k].SetLiveDataToItems(m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                                                }
                                                // The logical device records its source: an SCL file
                                                // load is stored as "SCLFileLoading", a project load
                                                // as "ProjectLoading".
                                                if (LoadingSource == "SCLFile")
                                                {
                                                    iedLD.LoadingSource = "SCLFileLoading";
                                                }
                                                else
                                                {
                                                    iedLD.LoadingSource = "ProjectLoading";
                                                }
                                            }


                                            // A source MAC still blank here gets DefaultMACAddress
                                            // for SCL file loads; other sources take it from
                                            // _SrcMACAddress only after checking that the key
                                            // exists, so a missing key leaves it blank.
                                            if (string.IsNullOrWhiteSpace(iedLD.Datasets[k].SourceMACAddress))
                                            {
                                                if (LoadingSource == "SCLFile")
                                                {
                                                    iedLD.Datasets[k].SourceMACAddress = m_GlobalVars.DefaultMACAddress;
                                                }
                                                else
                                                {
                                                    if (m_GlobalVars._SrcMACAddress.Keys.Contains(iedLD.Datasets[k].IEDName + ipAddress))
                                                    {
                                                        iedLD.Datasets[k].SourceMACAddress = m_GlobalVars._SrcMACAddress[iedLD.Datasets[k].IEDName + ipAddress];
                                                    }
                                                }
                                            }



                                            StringCollection macCollection = new StringCollection();
                                            
                                            itemExist = false;
                                            List<string> sMACList = new List<string>();
                                            itemExist = itemVerification(iedLD.Datasets[k],iedLD.GOCBs[ldCount]);

                                            
                                            if (itemExist == false)
                                            {
                                                // Growing RowCount by one and using the new count as
                                                // the index fills the last row, e.g. RowCount 5
                                                // becomes 6 and row 6 is written. fillMACInfo runs
                                                // first; the GOOSE flag it may set is overwritten
                                                // just below, while the addresses it sets feed the
                                                // cells written next.
                                                syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                                                i = syncGrdDataset.RowCount;
                                                fillMACInfo(iedLD.Datasets[k],iedLD.GOCBs[ldCount],LoadingSource,i,ipAddress);
                                                // A control block reference containing "$RG$" marks
                                                // R-GOOSE and any other reference is treated as
                                                // GOOSE; this flag decides both the type column and
                                                // whether the IP columns are filled.
                                                if(iedLD.GOCBs[ldCount].GOCBRef.Contains("$RG$"))
                                                {
                                                    iedLD.Datasets[k].isGoose = false;
                                                }
                                                else
                                                {
                                                    iedLD.Datasets[k].isGoose = true;
                                                }

                                                syncGrdDataset[i, macroGOOSE_Type].Text = iedLD.Datasets[k].isGoose ? "GOOSE" : "R-GOOSE";
                                                // Both MAC cells are upper-cased and passed through
                                                // getOUIName for display; this replaces the source
                                                // MAC text that fillMACInfo wrote into the cell.
                                                syncGrdDataset[i, macroSource_MAC_Address].Text = getOUIName(iedLD.Datasets[k].SourceMACAddress.ToUpper());
                                                syncGrdDataset[i, macroDestin_MAC_Address].Text = getOUIName(iedLD.Datasets[k].MulticastAddress.ToUpper());
                                                // GOOSE rows show "-" in both IP columns. R-GOOSE
                                                // rows show the data set's source IP, or the
                                                // ipAddress argument when the data set has none, and
                                                // put DestMACAddress in the multicast group column.
                                                if (iedLD.Datasets[k].isGoose)
                                                {
                                                    syncGrdDataset[i, macroSource_IP_Address].Text = "-";
                                                    syncGrdDataset[i, macroMulticast_Group_Address].Text = "-";
                                                }
                                                else
                                                {
                                                    if (string.IsNullOrEmpty(iedLD.Datasets[k].SrcIPAddress) && !string.IsNullOrEmpty(ipAddress))
                                                    {
                                                        syncGrdDataset[i, macroSource_IP_Address].Text = ipAddress;
                                                    }
                                                    else
                                                    {
                                                        syncGrdDataset[i, macroSource_IP_Address].Text = iedLD.Datasets[k].SrcIPAddress;
                                                    }
                                                    syncGrdDataset[i, macroMulticast_Group_Address].Text = iedLD.Datasets[k].DestMACAddress;
                                                }

                                                syncGrdDataset[i, macro_IED_Name].Text = iedLD.Datasets[k].IEDName;
                                                syncGrdDataset[i, macroLD_Name].Text = iedLD.Datasets[k].LDName;
                                                string goCBRef;
                                                goCBRef = iedLD.GOCBs[ldCount].GOCBRef;
                                                // The control block reference is qualified with the
                                                // IED and LD names when it is not already:
                                                // "LLN0$GO$gcb01" with "IED1" and "LD0" becomes
                                                // "IED1LD0/LLN0$GO$gcb01". It is stored back on the
                                                // data set so later lookups compare the same full
                                                // form the grid shows.
                                                if (!(goCBRef.Contains(iedLD.IEDName + iedLD.LDName + "/")))
                                                {
                                                    goCBRef = iedLD.IEDName + iedLD.LDName + "/" + goCBRef;
                                                }
                                                iedLD.Datasets[k].ControlBlockRef = goCBRef; ;                                               
                                                syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Text = goCBRef;
                                                // The cell shows the short data set name while its
                                                // Tag carries the full reference.
                                                syncGrdDataset[i, macroDataset_name].Text = iedLD.Datasets[k].DataSetName;
                                                syncGrdDataset[i, macroDataset_name].Tag = iedLD.Datasets[k].DataSetRef;
                                                // The data set's application ID is replaced by the
                                                // control block's GOOSE ID, so the row and the data
                                                // set agree.
                                                iedLD.Datasets[k].ApplicationID = iedLD.GOCBs[ldCount].GOID;
                                                syncGrdDataset[i, macroGOOSE_Application_ID].Text =
                                                    iedLD.GOCBs[ldCount].GOID;
                                                // Discovered data sets show "-" in both VLAN cells;
                                                // others show their stored values through
                                                // RemoveLeadingZero.
                                                if (iedLD.Datasets[k].IsDiscovered == true)
                                                {
                                                    syncGrdDataset[i, macroVLAN_ID].CellValue = "-";
                                                    syncGrdDataset[i, macroVLAN_Priority].CellValue =
                                                        "-";
                                                }
                                                else
                                                {
                                                    syncGrdDataset[i, macroVLAN_ID].CellValue = RemoveLeadingZero(iedLD.Datasets[k].VLANID);
                                                    syncGrdDataset[i, macroVLAN_Priority].CellValue =
                                                        RemoveLeadingZero(iedLD.Datasets[k].VLANPriority);
                                                }
                                                // The check box columns take integer cell values, so
                                                // the data set's flags are converted with
                                                // Convert.ToInt32.
                                                syncGrdDataset[i, macroSimulate_Mode].CellValue =
                                                    Convert.ToInt32(iedLD.Datasets[k].TestMode);
                                                syncGrdDataset[i, macroShow_Live_Data].CellValue =
                                                    Convert.ToInt32(iedLD.Datasets[k].ShowLiveData);
                                                // PC simulation is locked (grey, disabled,
                                                // unchecked, read-only) for SCL loading and
                                                // discovery, and whenever the data set does not
                                                // already allow it; ShowGooseSim is forced false so
                                                // the data set matches the cell.
                                                if (LoadingSource == "SCLFileLoading" || LoadingSource == "Discovery" ||
                                                    (!(iedLD.Datasets[k].ShowGooseSim)))
                                                {
                                                    iedLD.Datasets[k].ShowGooseSim = false;
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].BackColor =
                                                        Color.Gainsboro;
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].Enabled = false;
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].CellValue = false;
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].ReadOnly = true;
                                                }


                                                syncGrdDataset[i, macroSelect_all_GN].CellValue = Convert.ToInt32(
                                                    iedLD.Datasets[k].GNSelect);
                                                syncGrdDataset[i, macroSelect_all_GP].CellValue = Convert.ToInt32(
                                                    iedLD.Datasets[k].GPSelect);

                                                /* To check if it's a GOOSE or SV*/
                                                syncGrdDataset[i, macroGOOSE_Application_ID].Tag = iedLD.Datasets[k].ISGoose;
                                                // The control block cell's Tag holds the sequence
                                                // number, and column 0 holds the data set object
                                                // that checkDatasetItemExist, checkDatasetExist and
                                                // fillMACInfo read back with "as DataSet". Column 0
                                                // is filled only when empty, so an existing tag is
                                                // kept.
                                                syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Tag = iedLD.Datasets[k].SeqNo;
                                                if (syncGrdDataset[i, 0].Tag == null)
                                                {
                                                    syncGrdDataset[i, 0].Tag = refillDataset(iedLD.Datasets[k].SourceMACAddress, iedLD.Datasets[k], iedLD.Datasets);
                                                }
                                                syncGrdDataset[i, macroTag].Tag = 0;


                                                // The quality column becomes a combo box with four
                                                // fixed choices, and ExclusiveChoiceList limits
                                                // entries to those choices.
                                                macCollection = new StringCollection();
                                                macCollection.Add("Select");
                                                macCollection.Add("Set All Bits 1");
                                                macCollection.Add("Set All Bits 0");
                                                macCollection.Add("Edit");
                                                syncGrdDataset[i, macroQuality_Value].CellType = "ComboBox"; syncGrdDataset[i, macroQuality_Value].ChoiceList = macCollection; syncGrdDataset[i, macroQuality_Value].ExclusiveChoiceList = true;


                                                // Discovered data sets also get the PC simulation
                                                // cell greyed and disabled, even when the earlier
                                                // test left it enabled.
                                                if (iedLD.Datasets[k].IsDiscovered == true)
                                                {
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].BackColor = System.Drawing.Color.Gainsboro;
                                                    syncGrdDataset[i, macroEnable_PC_Simulation].Enabled = false;
                                                }
                                                
                                                // An exception while shading the row is logged and
                                                // does not stop the fill.
                                                try
                                                {
                                                    if ((i % macroSource_MAC_Address) == 0)
                                                    {
                                                        for (int cnt = 0; cnt < macroEnable_PC_Simulation; cnt++)
                                                        {
                                                            syncGrdDataset[i, cnt].BackColor = System.Drawing.Color.WhiteSmoke;
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                                }
                                            }

                                            // IsDisplayed keeps a data set's leaves from being
                                            // resolved twice when several control blocks point to
                                            // it; the continue also skips the progress report for
                                            // this block.
                                            if (iedLD.Datasets[k].IsDisplayed == true)
                                            {
                                                continue;
                                            }
                                            iedLD.Datasets[k].IsDisplayed = true;
                                            // DADOIndex is reset before each data set's leaf pass,
                                            // and each leaf is handed to GetLeafStruct with the
                                            // leaf pool, the LD and IED names and the loading
                                            // source.
                                            DADOIndex = 0;
                                            for (int DACount = 0; DACount < iedLD.Datasets[k].Leaves.Count;DACount++ )
                                            {
                                                GetLeafStruct(leavesCollection, iedLD.Datasets[k], iedLD.Datasets[k].Leaves[DACount].LeafName,
                                                iedLD.LDName, iedLD.Datasets[k].Leaves[DACount]._ldInst, LoadingSource, iedLD.IEDName);
                                            }
                                        }
                                        // While the background work is not marked complete, each
                                        // control block updates the status bar text with the
                                        // server and LD names and reports progress 13.
                                        // ReportProgress throws when the worker's
                                        // WorkerReportsProgress is false, and the outer catch
                                        // would then end the fill.
                                        if (!bBgWrkrCompleted)
                                        {
                                            Thread.Sleep(1);
                                            GStaticVars.sStatusBarDisplayText =(sManudispStatus+":"+iedLD.ServerName +","+ iedLD.LDName + ".");
                                            if (BgWrkrIEDCapability != null)
                                            {
                                                BgWrkrIEDCapability.ReportProgress(13);
                                            }
                                        }
                                    }

                                    // GSSE data sets belong to the IED, not to a logical device,
                                    // so their rows are added only while handling the first
                                    // logical device.
                                    for (int idx = 0; !gsseRowsAdded && idx < ied.GSSEDatasets.Count; idx++)
                                    {
                                        // Each GSSE row is appended at the end, as the GOOSE rows
                                        // are, and colIndex is reset to 2 so that the first cell
                                        // written is the source MAC.
                                        syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                                        colIndex = 2;
                                        i = syncGrdDataset.RowCount;
                                        StringCollection macCollection = new StringCollection();
                                        // When a sender has more than one candidate MAC, the cell
                                        // becomes a combo box and the row text turns maroon.
                                        // An empty list leaves the source MAC cell empty.
                                        List<string> sMACList = getMACList(ied.GSSEDatasets[idx].SourceMACAddress, ied.GSSEDatasets[idx].ControlBlockRef + ied.GSSEDatasets[idx].DataSetName + ied.GSSEDatasets[idx].ApplicationID);
                                        // The MAC history key is the control block reference, data
                                        // set name and application ID joined together, the same
                                        // key fillMACInfo uses.
                                        if (sMACList.Count > 1)
                                        {
                                            foreach (string macVal in sMACList)
                                            {
                                                macCollection.Add(getOUIName(macVal));
                                            }

                                            // From here on, colIndex moves one column to the right after
                                            // each write. The order of these writes has to match
                                            // the grid's column order, starting at column 2.
                                            syncGrdDataset[i, colIndex].CellType = "ComboBox";
                                            syncGrdDataset[i, colIndex].ChoiceList = macCollection;
                                            if (macCollection.Count > 0)
                                            {
                                                syncGrdDataset[i, colIndex].Text = macCollection[0];
                                            }
                                            syncGrdDataset[i, colIndex++].ExclusiveChoiceList = true;
                                            for (int indx = 0; indx < macroQuality_Value; indx++)
                                            {
                                                syncGrdDataset[i, indx].TextColor = System.Drawing.Color.Maroon;
                                            }
                                        }
                                        else
                                        {
                                            syncGrdDataset[i, colIndex++].Text =
                                            sMACList.Count > 0 ? getOUIName(sMACList[0]) : string.Empty;
                                        }

                                        // The type cell follows isGoose; GOOSE rows then get "-"
                                        // in the two IP cells, while R-GOOSE rows get the source
                                        // IP and multicast address.
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].isGoose ? "GOOSE" : "R-GOOSE";
                                        if (ied.GSSEDatasets[idx].isGoose == true)
                                        {
                                            syncGrdDataset[i, colIndex++].Text = "-";
                                            syncGrdDataset[i, colIndex++].Text = "-";
                                        }

                                        else
                                        {
                                            syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].SrcIPAddress;
                                            syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].MulticastAddress;
                                        }
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].IEDName; ;
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].LDName;
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].ControlBlockRef;
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].DataSetName;
                                        // The data set reference is stored as a tag on the
                                        // dataset-name column by its fixed index, apart from the
                                        // colIndex cursor.
                                        syncGrdDataset[i, macroDataset_name].Tag = ied.GSSEDatasets[idx].DataSetRef;
                                        syncGrdDataset[i, colIndex++].Text = ied.GSSEDatasets[idx].ApplicationID;
                                        syncGrdDataset[i, colIndex++].CellValue =
                                            RemoveLeadingZero(ied.GSSEDatasets[idx].VLANID);
                                        syncGrdDataset[i, colIndex++].CellValue =
                                            RemoveLeadingZero(ied.GSSEDatasets[idx].VLANPriority);
                                        // The test mode and live data flags are written as integer
                                        // cell values, as in the GOOSE rows.
                                        syncGrdDataset[i, colIndex++].CellValue =
                                            Convert.ToInt32(ied.GSSEDatasets[idx].TestMode);
                                        syncGrdDataset[i, colIndex++].CellValue =
                                            Convert.ToInt32(ied.GSSEDatasets[idx].ShowLiveData);
                                        
                                        syncGrdDataset[i, colIndex++].Enabled = false;
                                        // In GOOSE rows this tag holds the data set's ISGoose
                                        // value; GSSE rows get false. Column 0 holds the GSSE
                                        // entry from the IED.
                                        syncGrdDataset[i, macroGOOSE_Application_ID].Tag = false;
                                        syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].Tag = ied.GSSEDatasets[idx].SeqNo;
                                        syncGrdDataset[i, 0].Tag = ied.GSSEDatasets[idx];
                                        syncGrdDataset[i, macroTag].Tag = 0;
                                       
                                        // PC simulation is greyed and disabled for every GSSE row.
                                        syncGrdDataset[i, macroEnable_PC_Simulation].BackColor = System.Drawing.Color.Gainsboro;
                                        syncGrdDataset[i, macroEnable_PC_Simulation].Enabled = false;
                                        if (ied.GSSEDatasets[idx].IsDisplayed == false)
                                        {
                                            ied.GSSEDatasets[idx].IsDisplayed = true;
                                        }
                                        try
                                        {
                                            // Even row indexes are shaded WhiteSmoke for all
                                            // columns before macroQuality_Value, so rows 2 and 4
                                            // are shaded and row 3 is not; errors are logged and
                                            // the row is kept.
                                            if ((i % 2) == 0)
                                            {
                                                for (int cnt = 0; cnt < macroQuality_Value; cnt++)
                                                {
                                                    syncGrdDataset[i, cnt].BackColor = System.Drawing.Color.WhiteSmoke;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                        }
                                    }
                                    // The flag is set after the first logical device even when the
                                    // IED has no GSSE data sets, and it is reset for the next IED.
                                    gsseRowsAdded = true;

                                    // After each logical device the status text changes to report
                                    // control block configuration and progress 1 is reported.
                                    GStaticVars.sStatusBarDisplayText = "Configuring report control blocks";
                                    if (BgWrkrIEDCapability != null)
                                    {
                                        BgWrkrIEDCapability.ReportProgress(1);
                                    }
                                }

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the scan is logged and ends the fill for all remaining
                // IEDs; the lock is released on the way out, and the separate try below still ends
                // the grid update.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            try
            {
                if (AddDatasetInListView_Discovery_MethodInvoker == null)
                {
                    AddDatasetInListView_Discovery_MethodInvoker = delegate()
                    {
                        // After EndUpdate and Refresh, if rows exist, focus moves to row 2 column
                        // 1 and row 2 is selected from column 1 through macroQuality_Value; after
                        // a discovery reset, row 2 is the first data row.
                        syncGrdDataset.EndUpdate();
                        syncGrdDataset.Refresh();
                        if (syncGrdDataset.RowCount > 0)
                        {
                            syncGrdDataset.CurrentCell.Deactivate(true);
                            syncGrdDataset.CurrentCell.Activate(2, 1);
                            syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(2, 1, 2, macroQuality_Value), true);
                        }
                        GStaticVars._IsSubstationMsgGridBusy = false;
                    };
                }

                // Invoke blocks the calling thread until the UI thread has run the delegate; an
                // exception from it is logged.
                Invoke(AddDatasetInListView_Discovery_MethodInvoker);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Sets the source MAC text of a newly added row from the MAC history in
        /// m_GlobalVars.MACList and, for discovery, fills the data set's IP and multicast fields.
        /// Any exception is swallowed by the empty catch.
        /// </summary>
        private void fillMACInfo(DataSet dataSet,GOCBINFO gOCBINFO, string LoadingSource, int rwIndx, string ipAddress)
        {
            try
            {
                List<string> sMACList = new List<string>();
                DataSet dsSet = syncGrdDataset[rwIndx, 0].Tag as DataSet;
                // The text already in the row's source MAC cell is what getMACList merges into the
                // history for this row's key.
                String macAddress = syncGrdDataset[rwIndx, macroSource_MAC_Address].Text;
                string controlBlockRef = dataSet.ControlBlockRef;
                string dataSetName = dataSet.DataSetName;
                string applicationID = dataSet.ApplicationID;
                StringCollection macCollection = new StringCollection();
                // Key example: "IED1LD0/LLN0$GO$gcb01" + "DS1" + "APP1" gives
                // "IED1LD0/LLN0$GO$gcb01DS1APP1".
                sMACList = getMACList(macAddress, controlBlockRef + dataSetName + applicationID);
                // Only project loading turns several known MACs into a combo box, showing the
                // first choice and colouring the row's text maroon; other sources show only the
                // first MAC.
                if ((LoadingSource == "ProjectLoading") && (sMACList.Count > 1))
                {
                    foreach (string mac in sMACList)
                    {
                        macCollection.Add(getOUIName(mac));
                    }
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].CellType = "ComboBox";
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].ChoiceList = macCollection;
                    if (macCollection.Count > 0)
                    {
                        syncGrdDataset[rwIndx, macroSource_MAC_Address].Text = macCollection[0];
                    }
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].ExclusiveChoiceList = true;
                    for (int indx = 0; indx < macroQuality_Value; indx++)
                    {
                        syncGrdDataset[rwIndx, indx].TextColor = System.Drawing.Color.Maroon;
                    }
                }
                else if (sMACList.Count > 0)
                {
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].Text = getOUIName(sMACList[0]);
                }
                else if ((LoadingSource == "Discovery") && (!string.IsNullOrEmpty(dataSet.SourceMACAddress)))
                {
                    List<string> sNewMAC = new List<string>();
                    sNewMAC.Add(dataSet.SourceMACAddress);                    
                    if (!(m_GlobalVars.MACList.ContainsKey(controlBlockRef + dataSetName + applicationID)))
                    {
                        m_GlobalVars.MACList.Add(controlBlockRef + dataSetName + applicationID, sNewMAC);                        
                    }
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].Text = dataSet.SourceMACAddress;
                }
                else
                {
                    // When nothing else supplies a MAC, the row shows the fixed address
                    // AB-CD-EF-00-00-00; it is added once to macValueLst and becomes the key's
                    // MACList entry when the key is new. getMACList handles addresses beginning
                    // with "AB-CD-EF" separately from others.
                    List<string> NewMAC = new List<string>();
                    NewMAC.Add("AB-CD-EF-00-00-00");

                    if (!(m_GlobalVars.macValueLst.Contains("AB-CD-EF-00-00-00")))
                    {
                        m_GlobalVars.macValueLst.Add("AB-CD-EF-00-00-00");                        
                    }
                   

                    if (!(m_GlobalVars.MACList.ContainsKey(controlBlockRef + dataSetName + applicationID)))
                    {
                        m_GlobalVars.MACList.Add(controlBlockRef + dataSetName + applicationID, NewMAC);                       
                    }
                    syncGrdDataset[rwIndx, macroSource_MAC_Address].Text = "AB-CD-EF-00-00-00";
                    
                }

                // Discovery fills the data set's network fields only when the row's source IP or
                // multicast cell is empty. The source IP becomes the ipAddress argument, "$GO$"
                // blocks clear both addresses and are marked GOOSE, and "$RG$" blocks get a
                // multicast address from IPtoMAC applied to the row's destination MAC text.
                if (LoadingSource == "Discovery")
                {
                    if ((String.IsNullOrEmpty(syncGrdDataset[rwIndx, macroSource_IP_Address].Text)) ||
                        (String.IsNullOrEmpty(syncGrdDataset[rwIndx, macroMulticast_Group_Address].Text)))
                    {
                        dataSet.SrcIPAddress = ipAddress;
                        if (controlBlockRef.Contains("$GO$"))
                        {
                            dataSet.MulticastAddress = dataSet.SrcIPAddress = "";
                            dataSet.isGoose = true;
                        }
                        else
                        {
                            dataSet.isGoose = false;
                        }
                        if (controlBlockRef.Contains("$RG$"))
                        {
                            dataSet.MulticastAddress = m_GlobalVars.m_DiscvInstnce.IPtoMAC(syncGrdDataset[rwIndx, macroDestin_MAC_Address].Text.ToUpper());
                        }
                    }
                }
            }
            catch
            { }
        }
        private bool itemVerification(DataSet dataSet,GOCBINFO gOCBINFO)
        {
            return false;
        }
        /// <summary>
        /// Scans the grid for a row that carries a data set object and matches the control block's
        /// qualified reference, GOOSE ID and data set reference. The first such row with a
        /// compatible MAC is removed along with its configured items, GN/GP settings and GOOSE list
        /// entry. Exceptions are swallowed by the empty catch.
        /// </summary>
        private void checkDatasetItemExist(DataSet dataSet, GOCBINFO goCBInfo)
        {
            try
            {

                for (int rwIndx = 1; rwIndx <= syncGrdDataset.RowCount; rwIndx++)
                {
                    if (syncGrdDataset[rwIndx, 0].Tag != null)
                    {
                        DataSet dsSet = syncGrdDataset[rwIndx, 0].Tag as DataSet;
                        String srcMacAddress = syncGrdDataset[rwIndx, macroSource_MAC_Address].Text;
                        String Identifier = syncGrdDataset[rwIndx, macroGOOSE_Ctrl_block_ref].Text;   /* control-blockreference */
                        String datasetRef = syncGrdDataset[rwIndx, macroDataset_name].Text;
                        String applicationID = syncGrdDataset[rwIndx, macroGOOSE_Application_ID].Text;
                        // The row's data set text and the block's data set are both qualified with
                        // the row's IED and LD names, so "DS1" on a row for "IED1"/"LD0" compares
                        // as "IED1LD0/LLN0$DS1".
                        if (!(datasetRef.Contains("$")))
                        {
                            datasetRef =
                                syncGrdDataset[rwIndx, macro_IED_Name].Text + syncGrdDataset[rwIndx, macroLD_Name].Text + "/LLN0$" + datasetRef;
                        }
                        string goCBRef = goCBInfo.GOCBRef; ;
                        if (!(goCBRef.Contains(syncGrdDataset[rwIndx, macro_IED_Name].Text + syncGrdDataset[rwIndx, macroLD_Name].Text + "/")))
                        {
                            goCBRef =
                                syncGrdDataset[rwIndx, macro_IED_Name].Text + syncGrdDataset[rwIndx, macroLD_Name].Text + "/" + goCBRef;
                        }
                        string goDataSet = goCBInfo.DataSet;
                        if (!(goDataSet.Contains("$")))
                        {
                            goDataSet =
                                syncGrdDataset[rwIndx, macro_IED_Name].Text + syncGrdDataset[rwIndx, macroLD_Name].Text + "/LLN0$" + goDataSet;
                        }
                        // On a match, an empty MAC on the new data set is taken from the row. A
                        // non-empty MAC that differs from the row data set's MAC means another
                        // sender with the same block, so that row is kept and the scan goes on.
                        if ((goCBRef == Identifier) && (goCBInfo.GOID == applicationID) && (goDataSet == datasetRef))
                        {
                            if (String.IsNullOrEmpty(dataSet.SourceMACAddress))
                            {
                                dataSet.SourceMACAddress = srcMacAddress;
                            }
                            else
                            {
                                if (dataSet.SourceMACAddress != dsSet.SourceMACAddress)
                                {
                                    continue;
                                }
                            }
                            DeleteConfiguredItems(dsSet);
                            deleteGNGPSettings(dsSet);

                            // The GOOSE list key is built from the block's unqualified GOCBRef and
                            // DataSet plus the row's MAC, so an entry is removed only if it was
                            // stored in that same form.
                            if (m_GlobalVars.m_GooseIEDList.Contains(goCBInfo.GOCBRef + goCBInfo.DataSet + dsSet.SourceMACAddress))
                            {
                                m_GlobalVars.m_GooseIEDList.Remove(goCBInfo.GOCBRef + goCBInfo.DataSet + dsSet.SourceMACAddress);
                            }

                            m_GlobalVars.IEDColl.getIED(dsSet.ControlBlockRef, dsSet.DataSetRef, dsSet.ApplicationID, dsSet.IEDName);
                            // After the row is removed the loop stops, so a call removes at most
                            // one row; the new data set's live data items are then set from its
                            // ShowLiveData flag.
                            syncGrdDataset.Rows.RemoveRange(rwIndx, rwIndx);
                            dataSet.SetLiveDataToItems(dataSet.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);                            
                            break;
                        }
                    }

                }
            }
            catch
            { }

        }

        /// <summary>
        /// Returns the known source MACs for a GOOSE identifier and updates MACList and
        /// macValueLst. An address longer than 8 characters that starts with "AB-CD-EF" reuses the
        /// stored list, or stores a one-item list when the key is new. Any other address drops the
        /// stored "AB-CD-EF" entries, adds itself if not present and replaces the stored list.
        /// </summary>
        List<string> getMACList(string macAddress, string GooseIdentifier)
        {
            List<string> macColl = new List<string>();
            try
            {
                if ((macAddress.Length > 8) && (macAddress.Substring(0, 8) == "AB-CD-EF"))
                {
                    if ((m_GlobalVars.MACList.Count > 0) && (m_GlobalVars.MACList.ContainsKey(GooseIdentifier)))
                    {
                        // The stored list itself is returned, not a copy, so a caller that changes
                        // it also changes MACList.
                        macColl = m_GlobalVars.MACList[GooseIdentifier];
                    }
                    else
                    {
                        macColl.Add(macAddress);
                        m_GlobalVars.MACList.Add(GooseIdentifier, macColl);
                    }
                    foreach (string mac in macColl)
                    {
                        if (!(m_GlobalVars.macValueLst.Contains(mac)))
                        {
                            m_GlobalVars.macValueLst.Add(mac);
                        }
                    }
                }
                else
                {
                    // Example: stored ["AB-CD-EF-00-00-00"] and incoming "00-11-22-33-44-55" leave
                    // ["00-11-22-33-44-55"] both stored and returned.
                    if ((m_GlobalVars.MACList.Count > 0) && (m_GlobalVars.MACList.ContainsKey(GooseIdentifier)))
                    {
                        List<string> macList = m_GlobalVars.MACList[GooseIdentifier];
                        foreach (string mac in macList)
                        {
                            if (mac.Substring(0, 8) != "AB-CD-EF")
                            {
                                macColl.Add(mac);
                            }
                        }
                        if (!String.IsNullOrEmpty(macAddress) && !macColl.Contains(macAddress))
                        {
                            macColl.Add(macAddress);
                        }
                        m_GlobalVars.MACList[GooseIdentifier] = macColl;
                    }
                    else
                    {
                        // An empty address with no history stores nothing and returns an empty
                        // list, which callers show as a blank cell or fall back from; a null
                        // address throws at the length test and returns through the catch with an
                        // empty list.
                        if (!String.IsNullOrEmpty(macAddress))
                        {
                            macColl.Add(macAddress);
                            m_GlobalVars.MACList.Add(GooseIdentifier, macColl);
                        }
                    }
                    // macValueLst gains each returned MAC once, with no duplicates.
                    foreach (string mac in macColl)
                    {
                        if (!(m_GlobalVars.macValueLst.Contains(mac)))
                        {
                            m_GlobalVars.macValueLst.Add(mac);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return macColl;
        }
        /// <summary>
        /// Removes a grid row the way checkDatasetItemExist does, but matches the row's data set
        /// object directly on ControlBlockRef, ApplicationID and DataSetName. There is no
        /// try/catch, so exceptions reach the caller.
        /// </summary>
        private void checkDatasetExist(DataSet dataSet)
        {

            for (int rwIndx = 1; rwIndx <= syncGrdDataset.RowCount; rwIndx++)
            {
                if (syncGrdDataset[rwIndx, 0].Tag != null)
                {
                    DataSet dsSet = syncGrdDataset[rwIndx, 0].Tag as DataSet;

                    // A row data set without its own MAC takes one from its first data attribute's
                    // data set, or else from the first attribute of its first data object; when
                    // neither exists it gets an empty string.
                    if (String.IsNullOrEmpty(dsSet.SourceMACAddress))
                    {
                        string macAddress = string.Empty;
                        if (dsSet.DAs.Count > 0)
                        {
                            macAddress = dsSet.DAs[0].Dataset.SourceMACAddress;
                        }
                        else
                        {
                            if ((dsSet.DOs.Count > 0) && (dsSet.DOs[0].DAs.Count > 0))
                            {
                                macAddress = dsSet.DOs[0].DAs[0].Dataset.SourceMACAddress;
                            }

                        }
                        dsSet.SourceMACAddress = macAddress;
                        
                    }

                    // On a match, an empty MAC on the new data set is copied from the row's data
                    // set; a different non-empty MAC leaves the row in place and the scan
                    // continues.
                    if (dsSet.ControlBlockRef == dataSet.ControlBlockRef && dsSet.ApplicationID == dataSet.ApplicationID && dsSet.DataSetName == dataSet.DataSetName)
                    {
                        if (String.IsNullOrEmpty(dataSet.SourceMACAddress))
                        {
                            dataSet.SourceMACAddress = dsSet.SourceMACAddress;
                        }
                        else
                        {
                            if (dataSet.SourceMACAddress != dsSet.SourceMACAddress)
                            {
                                continue;
                            }
                        }
                        DeleteConfiguredItems(dsSet);
                        deleteGNGPSettings(dsSet);

                        // This GOOSE list key uses the row data set's ControlBlockRef, DataSetName
                        // and MAC, not the unqualified control block fields that
                        // checkDatasetItemExist uses.
                        if (m_GlobalVars.m_GooseIEDList.Contains(dsSet.ControlBlockRef + dsSet.DataSetName + dsSet.SourceMACAddress))
                        {
                            m_GlobalVars.m_GooseIEDList.Remove(dsSet.ControlBlockRef + dsSet.DataSetName +  dsSet.SourceMACAddress);
                        }

                        m_GlobalVars.IEDColl.getIED(dsSet.ControlBlockRef, dsSet.DataSetRef, dsSet.ApplicationID, dsSet.IEDName);
                        // The first matching row is removed and the loop stops, then the new data
                        // set's live data items are set from its ShowLiveData flag.
                        syncGrdDataset.Rows.RemoveRange(rwIndx, rwIndx);
                        dataSet.SetLiveDataToItems(dataSet.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                        break;
                    }
                }
            }
        }
    }
}
