/*
 * Compares the dataset configuration of one IED against a second IED, fills a tree list with the
 * first IED's logical devices and datasets, and returns a text report. Every line of that report
 * starts with an error prefix or a warning prefix. CheckMisMatchInDO carries the same positional
 * checks down through nested DO levels. Results are stored twice: as lines in the report and as
 * CompareStatus values on the compared objects, which are then passed to SetNodeBackColor to color
 * the tree nodes. When a dataset is dropped, the delete helpers walk its DAs and nested DOs and
 * remove every GN, GP and live-data entry tied to each DA. Other helpers write an empty server XML
 * file, open the add-IED dialog and shift stored item indices inside a dataset.
 */
#region
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using static Obsaro.AppLog;
using Syncfusion.Windows;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;


#endregion

namespace Obsaro
{
    /// <summary>
    /// Summary description for frmSubstation.
    /// </summary>
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Function to add the loaded datasets to the treelist view control.
        /// </summary>
        /// <param name="DatasetLstVeiw"> Treelist view references(this is the one on which  the info will be populated)</param>
        /// <param name="IEDToDisplay"></param>
        /// <param name="IEDCompareTo"></param>
        /// <returns> A StringBuilder Reference containing the comparison results</returns>
        public StringBuilder AddDatasetInListView(TreelistVew DatasetLstVeiw, IED IEDToDisplay, IED IEDCompareTo)
        {
            // The report grows across the whole method and is returned in every case. If an
            // exception cuts the comparison short, the caller receives whatever lines were
            // appended before the failure.
            StringBuilder strBldrCompareResult = new StringBuilder();
            // Any exception inside this block is logged and swallowed, so the method never throws
            // to its caller. EndUpdate sits after the catch, so it still runs when a failure is
            // logged.
            try
            {
                // Clearing first drops nodes left from an earlier comparison. The new IED node is
                // added to the control's node collection only at the very end, after all of its
                // children have been created.
                DatasetLstVeiw.Nodes.Clear();
                DatasetLstVeiw.BeginUpdate();
                TreeListNode IEDNode, LDNode, DSNode, GSSENode;
                bool bIsLDExist = false;               
                // IsDisplayed is set here on the IED, and further down on each LD with a GOOSE
                // dataset, each dataset with a control block and each GSSE dataset. On datasets
                // the flag also decides whether the field comparison runs.
                IEDToDisplay.IsDisplayed = true;
                IEDNode = new TreeListNode(DatasetLstVeiw, IEDToDisplay.Name, 4);
                IEDNode.Tag = "IED";
                IEDNode.EnableNode = false;
                DataSet ControlDataset = null;
                LogicalDevice ControlCompareLDevice = null;
                // Missing IED, LD or dataset entries and count mismatches use the error prefix.
                // Differences in single fields and in DA data types use the warning prefix.
                string sErrorIndex = "0||";
                string sWarningIndex = "1||";


                // IED names are compared case-insensitively under the current culture. A mismatch
                // adds one error line, leaves both CompareStatus values as they were, and still
                // lets the comparison continue. Only when the names match are both IEDs set to OK.
                if (!IEDToDisplay.Name.Equals(IEDCompareTo.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    strBldrCompareResult.Append(sErrorIndex + GStaticVars.sIEDmsg1 + ", " + GStaticVars.sIEDMsg3 + "= " + IEDToDisplay.Name + " " + GStaticVars.sIEDMsg2 + " = " + IEDCompareTo.Name + Environment.NewLine);
                }
                else
                {
                    IEDCompareTo.CompareStatus = IEDs.CompareStatuses.OK;
                    IEDToDisplay.CompareStatus = IEDs.CompareStatuses.OK;
                    
                }
                // Leaves for every logical device of the displayed IED are read once, before any
                // node is built, into one combined list. That same list is then passed to
                // GetLeafStruct for each leaf of each dataset below.
                List<LEAF> leavesList = new List<LEAF>();
                foreach (LogicalDevice LDev in IEDToDisplay)
                {
                    leavesList.AddRange(m_GlobalVars.readLeavesFromFile(IEDToDisplay.Name, IEDToDisplay.ServerIndex, LDev.LDName,IEDToDisplay.IPAddress));
                }
                // These scratch variables are shared by all the field checks. Each check that
                // finds differing text parses both sides into srcValue and destValue.
                int srcValue, destValue;
                bool valuesDiffer;
                string destMAC, srcMAC;
                DO tempDO = null;
                // Only logical devices whose HasGooseDataset is true get a node and are compared.
                // Any other LD is skipped completely, including the GSSE loop nested inside this
                // block.
                foreach (LogicalDevice displayLD in IEDToDisplay)
                {
                    bIsLDExist = false;
                    if (displayLD.HasGooseDataset)
                    {
                       
                            LDNode = new TreeListNode(DatasetLstVeiw, IEDNode, IEDToDisplay.Name + displayLD.LDName, 2); 
                            LDNode.Tag = "LogicalDevice";
                            displayLD.IsDisplayed = true;
                            LDNode.EnableNode = false;
                            ControlCompareLDevice = null;
                            // The counterpart LD is found by joining the IED name and the LD name
                            // on each side and comparing the results case-insensitively. For
                            // example, "P1" + "LD0" matches "p1" + "ld0". The first match ends the
                            // search, and both LDs are marked OK.
                            foreach (LogicalDevice compareToLD in IEDCompareTo)
                            {
                                if ((IEDToDisplay.Name + displayLD.LDName).Equals(IEDCompareTo.Name + compareToLD.LDName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    bIsLDExist = true;
                                    ControlCompareLDevice = compareToLD;
                                    compareToLD.CompareStatus = IEDs.CompareStatuses.OK;
                                    displayLD.CompareStatus = IEDs.CompareStatuses.OK;
                                    break;
                                }
                            }
                            // When no counterpart exists, the LD is marked Error and
                            // ControlCompareLDevice stays null. For that reason every lookup and
                            // comparison against the other IED below is guarded by bIsLDExist.
                            if (!bIsLDExist)
                            {
                                strBldrCompareResult.Append(sErrorIndex + GStaticVars.sLDMsg1 + ", LD '" + IEDToDisplay.Name + displayLD.LDName + "' ." + GStaticVars.sLDMsg2 + Environment.NewLine);
                                displayLD.CompareStatus = IEDs.CompareStatuses.Error;
                            }
                            // The LD node is colored from the LD status as it stands at this
                            // point. Dataset results found later never change an LD's
                            // CompareStatus in this method.
                            m_GlobalVars.SetNodeBackColor(LDNode, displayLD.CompareStatus);
                            // These scratch values are reset for each logical device; every field
                            // check below sets valuesDiffer again before reading it.
                            srcValue = 0;
                            destValue = 0;
                            valuesDiffer = false;
                            destMAC = "";
                            srcMAC = "";
                            

                            // Only datasets with HasControlBlock are shown and compared. Each one
                            // gets a node whose column values are its control block and
                            // communication settings, and whose Tag holds the dataset object
                            // itself.
                            for (int i = 0; i < displayLD.Datasets.Count; i++)
                            {
                                if (displayLD.Datasets[i].HasControlBlock)
                                {
                                    //Add the dataset nodes
                                    DSNode = new TreeListNode(DatasetLstVeiw, LDNode, displayLD.Datasets[i].DataSetName, 6,
                                                              displayLD.Datasets[i].ControlBlockRef,
                                                              displayLD.Datasets[i].DataSetName,
                                                              displayLD.Datasets[i].ApplicationID,
                                                              displayLD.Datasets[i].GooseAPPID,
                                                              displayLD.Datasets[i].VLANID,
                                                              displayLD.Datasets[i].VLANPriority,
                                                              displayLD.Datasets[i].DestMACAddress,
                                                              displayLD.Datasets[i].NeedCommissioning.ToString(),
                                                              displayLD.Datasets[i].ConfigRev,
                                                              displayLD.Datasets[i].MinTime,
                                                              displayLD.Datasets[i].Multipler,
                                                              displayLD.Datasets[i].MaxTime);

                                    DSNode.Tag = displayLD.Datasets[i];
                                    // The field comparison runs only while the dataset is not yet
                                    // marked displayed. If the same dataset object comes through a
                                    // later call, this block is skipped. The node, the leaf walk
                                    // and the structural comparison still run in that case.
                                    if(!displayLD.Datasets[i].IsDisplayed)
                                    {
                                        
                                         displayLD.Datasets[i].IsDisplayed = true;
                                         if (bIsLDExist)
                                         {
                                             // The status starts at OK, and each check that finds
                                             // a difference overwrites it. The last check to fire
                                             // therefore decides the dataset's final status.
                                             displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.OK;
                                            //search for the dataset
                                            ControlDataset = ControlCompareLDevice.FindDataSet(displayLD.Datasets[i].ControlBlockRef, displayLD.Datasets[i].DataSetRef, displayLD.Datasets[i].ApplicationID);
                                            if (ControlDataset == null)
                                            {
                                                //display there is a mismach in the dataset
                                                displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.NewDataset;
                                                strBldrCompareResult.Append(sErrorIndex + GStaticVars.sDtstMsg1 + ". '" + displayLD.Datasets[i].DataSetRef + "' " + GStaticVars.sDtstMsg2 + " '" + IEDToDisplay.Name + displayLD.LDName + "'" + Environment.NewLine);
                                            }
                                            else
                                            {
                                                // The counterpart starts at OK and, like the
                                                // displayed dataset, is set to Warning by any field
                                                // check that reports a difference.
                                                ControlDataset.CompareStatus = IEDs.CompareStatuses.OK;
                                                // MAC texts are normalized by turning colons into
                                                // dashes, then compared case-insensitively. For
                                                // example, "AA:bb" becomes "AA-bb", which equals
                                                // "aa-BB", so no warning is written. A real
                                                // difference writes a warning that shows both
                                                // original, un-normalized strings.
                                                srcMAC = displayLD.Datasets[i].DestMACAddress;
                                                if (displayLD.Datasets[i].DestMACAddress.Contains(":"))
                                                    srcMAC = displayLD.Datasets[i].DestMACAddress.Replace(':', '-');

                                                destMAC = ControlDataset.DestMACAddress;
                                                if (ControlDataset.DestMACAddress.Contains(":"))
                                                    destMAC = ControlDataset.DestMACAddress.Replace(':', '-');

                                                if (!srcMAC.Equals(destMAC, StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' " + GStaticVars.sDtstMac + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].DestMACAddress + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.DestMACAddress + Environment.NewLine);
                                                    ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                                // VLAN ID uses a two-stage test. First, texts that
                                                // differ only in letter case count as equal.
                                                // Otherwise, both texts are parsed as Int32, and if
                                                // both parse to the same number the difference is
                                                // ignored. Example: "0100" against "100" parses to
                                                // 100 and 100, so no warning. "100" against "x100"
                                                // fails to parse and is reported.
                                                if (!displayLD.Datasets[i].VLANID.Equals(ControlDataset.VLANID, StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].VLANID, out srcValue) && Int32.TryParse(ControlDataset.VLANID, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' VLan ID " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].VLANID + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.VLANID + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                                // VLAN priority goes through the same two-stage test
                                                // as VLAN ID: a case-insensitive text match first,
                                                // then an Int32 comparison when both sides parse.
                                                if (!displayLD.Datasets[i].VLANPriority.Equals(ControlDataset.VLANPriority, StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].VLANPriority, out srcValue) && Int32.TryParse(ControlDataset.VLANPriority, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' VLan Priority " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].VLANPriority + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.VLANPriority + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;

                                                    }
                                                }
                                                // The multiplier text is compared exactly, so case
                                                // matters, before the same Int32 fallback applies.
                                                // "05" against "5" parses to 5 and 5 and is treated
                                                // as equal. Text that does not parse on either side
                                                // is always reported when it differs.
                                                if (!displayLD.Datasets[i].Multipler.Equals(ControlDataset.Multipler))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].Multipler, out srcValue) && Int32.TryParse(ControlDataset.Multipler, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' " + GStaticVars.sDtstMultpler + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].Multipler + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.Multipler + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                                // MaxTime uses an exact text compare followed by the
                                                // numeric fallback. Int32.TryParse accepts leading
                                                // and trailing white space, so "1000" and " 1000"
                                                // parse to the same value and produce no warning.
                                                if (!displayLD.Datasets[i].MaxTime.Equals(ControlDataset.MaxTime))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].MaxTime, out srcValue) && Int32.TryParse(ControlDataset.MaxTime, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' " + GStaticVars.sDtstMaxTime + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].MaxTime + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.MaxTime + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                                // MinTime is checked the same way as MaxTime: an
                                                // exact text compare first, then an Int32 comparison
                                                // when both sides parse.
                                                if (!displayLD.Datasets[i].MinTime.Equals(ControlDataset.MinTime))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].MinTime, out srcValue) && Int32.TryParse(ControlDataset.MinTime, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "' " + GStaticVars.sDtstMinTime + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].MinTime + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.MinTime + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                                // NeedCommissioning is compared directly, with no
                                                // parsing step. Any difference writes a warning that
                                                // shows both values.
                                                if (displayLD.Datasets[i].NeedCommissioning != ControlDataset.NeedCommissioning)
                                                {
                                                    strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "'  " + GStaticVars.sDtstNeedComm + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].NeedCommissioning + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.NeedCommissioning + Environment.NewLine);
                                                    ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                                // GooseAPPID is compared after upper-casing both
                                                // texts, so a difference only in letter case is
                                                // ignored. The numeric fallback reads decimal digits
                                                // only. "0012" and "12" therefore match, but texts
                                                // containing letters fail to parse and are reported
                                                // whenever their upper-cased forms differ.
                                                if (!displayLD.Datasets[i].GooseAPPID.ToUpper().Equals(ControlDataset.GooseAPPID.ToUpper()))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].GooseAPPID, out srcValue) && Int32.TryParse(ControlDataset.GooseAPPID, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "'  " + GStaticVars.sDtstGooseAPPID + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].GooseAPPID + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.GooseAPPID + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                                // ConfigRev is compared as exact text with the same
                                                // numeric fallback. For example, "01" against "1"
                                                // parses to 1 and 1 and produces no warning.
                                                if (!displayLD.Datasets[i].ConfigRev.Equals(ControlDataset.ConfigRev))
                                                {
                                                    valuesDiffer = true;
                                                    if (Int32.TryParse(displayLD.Datasets[i].ConfigRev, out srcValue) && Int32.TryParse(ControlDataset.ConfigRev, out destValue))
                                                    {
                                                        if (srcValue != destValue)
                                                            valuesDiffer = true;
                                                        else
                                                            valuesDiffer = false;
                                                    }
                                                    if (valuesDiffer)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ControlDataset.DataSetRef + "'  " + GStaticVars.sDtstConfigRev + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + displayLD.Datasets[i].ConfigRev + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ControlDataset.ConfigRev + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.Warning;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.Warning;
                                                    }
                                                }
                                            }
                                        }

                                    #region DA VALUES
                                    // The form's DADOIndex counter is reset to zero for each
                                    // dataset. Only then are the dataset's leaves passed one by
                                    // one, in list order, to GetLeafStruct together with the
                                    // combined leavesList.
                                    DADOIndex = 0;
                                    for (int j = 0; j < displayLD.Datasets[i].Leaves.Count; j++)
                                    {
                                        GetLeafStruct(leavesList, displayLD.Datasets[i], displayLD.Datasets[i].Leaves[j].LeafName, displayLD.LDName, displayLD.Datasets[i].Leaves[j]._ldInst,"",displayLD.IEDName);
                                    }
                                    #endregion

                                    #region Compare Dataset properties
                                    // The structural checks need both a matched LD and a non-null
                                    // ControlDataset. Counts are checked before types, so a type
                                    // mismatch found later replaces a CountMismatch status with
                                    // ErrorInItem.
                                    if (bIsLDExist)
                                    {
                                        if (ControlDataset != null)
                                        {
                                            // A count difference is reported as an error. The
                                            // positional type comparison below still runs over the
                                            // range that both lists share.
                                            if (displayLD.Datasets[i].DAs.Count != ControlDataset.DAs.Count)
                                            {
                                                strBldrCompareResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg1 + ". '" + displayLD.Datasets[i].DataSetRef + "'-- " + GStaticVars.sItmCntMismatchMsg3 + " = " + displayLD.Datasets[i].DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ControlDataset.DAs.Count + Environment.NewLine);
                                                ControlDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                            }
                                            if (displayLD.Datasets[i].DOs.Count != ControlDataset.DOs.Count)
                                            {
                                                strBldrCompareResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg2 + ". '" + displayLD.Datasets[i].DataSetRef + "'-- " + GStaticVars.sItmCntMismatchMsg3 + " = " + displayLD.Datasets[i].DOs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ControlDataset.DOs.Count + Environment.NewLine);
                                                displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                            }

                                            // DAs are paired by position, and positions past the
                                            // end of the counterpart list get no status at all.
                                            // Example: 5 DAs against 3 compares indices 0 to 2 and
                                            // leaves 3 and 4 untouched. The count error above has
                                            // already reported that gap.
                                            for (int j = 0; j < displayLD.Datasets[i].DAs.Count; j++)
                                            {
                                                if (j < ControlDataset.DAs.Count)
                                                {
                                                    // A type mismatch marks both DAs TypeMismatch and
                                                    // both datasets ErrorInItem. The reported position
                                                    // is IndexInDataset plus one, so the DA at index 0
                                                    // is reported as item 1.
                                                    if (displayLD.Datasets[i].DAs[j].DataType != ControlDataset.DAs[j].DataType)
                                                    {
                                                        strBldrCompareResult.Append(sWarningIndex + GStaticVars.sTypeMismatchMsg1 + ",  Dataset  '" + displayLD.Datasets[i].DataSetRef + "' " + GStaticVars.sTypeMismatchMsg2 + " " + (displayLD.Datasets[i].DAs[j].IndexInDataset + 1) + " " + GStaticVars.sTypeMismatchMsg3 + "-- " + GStaticVars.sTypeMismatchMsg4 + " = " + displayLD.Datasets[i].DAs[j].DataType + ", " + GStaticVars.sTypeMismatchMsg5 + " = " + ControlDataset.DAs[j].DataType + Environment.NewLine);
                                                        ControlDataset.DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                        displayLD.Datasets[i].DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                    }
                                                    else
                                                    {
                                                        displayLD.Datasets[i].DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                                                        ControlDataset.DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                                                    }
                                                }
                                            }
                                            // DOs are paired by position in the same way. For each
                                            // pair, the DA count is checked, then the inner-DO
                                            // count, then the DA types, and finally nested levels
                                            // are handed to CheckMisMatchInDO.
                                            for (int j = 0; j < displayLD.Datasets[i].DOs.Count; j++)
                                            {
                                                tempDO = displayLD.Datasets[i].DOs[j];
                                                if (j < ControlDataset.DOs.Count)
                                                {
                                                    if (tempDO.DAs.Count != ControlDataset.DOs[j].DAs.Count)
                                                    {
                                                        strBldrCompareResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg1 + ". '" + displayLD.Datasets[i].DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + tempDO.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + tempDO.DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ControlDataset.DOs[j].DAs.Count + Environment.NewLine);                                                      
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        tempDO.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        ControlDataset.DOs[j].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                            
                                                    }
                                                    if (tempDO.InnerDO.Count != ControlDataset.DOs[j].InnerDO.Count)
                                                    {
                                                        strBldrCompareResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg2 + " '" + displayLD.Datasets[i].DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + tempDO.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + tempDO.InnerDO.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ControlDataset.DOs[j].InnerDO.Count + Environment.NewLine);
                                                        ControlDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        tempDO.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                        ControlDataset.DOs[j].CompareStatus = IEDs.CompareStatuses.CountMismatch;

                                                    }

                                                    for (int DAIndex = 0; DAIndex < tempDO.DAs.Count; DAIndex++)
                                                    {
                                                        if (DAIndex < ControlDataset.DOs[j].DAs.Count)
                                                        {
                                                            // In this DO-level check, the position shown in the
                                                            // warning comes from the counterpart DA's
                                                            // IndexInDataset plus one. The top-level DA check
                                                            // above takes it from the displayed DA instead.
                                                            if (tempDO.DAs[DAIndex].DataType != ControlDataset.DOs[j].DAs[DAIndex].DataType)
                                                            {
                                                                strBldrCompareResult.Append(sWarningIndex + GStaticVars.sTypeMismatchMsg1 + ",  Dataset  '" + ControlDataset.DataSetRef + "' " + GStaticVars.sTypeMismatchMsg2 + " " + (ControlDataset.DOs[j].DAs[DAIndex].IndexInDataset + 1) + " " + GStaticVars.sTypeMismatchMsg3 + "-- " + GStaticVars.sTypeMismatchMsg4 + " = " + tempDO.DAs[DAIndex].DataType + ", " + GStaticVars.sTypeMismatchMsg5 + " = " + ControlDataset.DOs[j].DAs[DAIndex].DataType + Environment.NewLine);
                                                                tempDO.DAs[DAIndex].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                                ControlDataset.DOs[j].DAs[DAIndex].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                                ControlDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                                displayLD.Datasets[i].CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                            }
                                                            else
                                                            {
                                                                tempDO.DAs[DAIndex].CompareStatus = IEDs.CompareStatuses.OK;
                                                                ControlDataset.DOs[j].DAs[DAIndex].CompareStatus = IEDs.CompareStatuses.OK;
                                                            }
                                                        }
                                                    }
                                                    // Recursion is entered only when the displayed DO
                                                    // has inner DOs. CheckMisMatchInDO itself stops at
                                                    // the end of the shorter inner list.
                                                    if(tempDO.InnerDO.Count > 0)
                                                        CheckMisMatchInDO(tempDO, ControlDataset.DOs[j], ref strBldrCompareResult, displayLD.Datasets[i], ControlDataset, sErrorIndex, sWarningIndex);

                                                }
                                            }
                                        }
                                    }
                                    // The dataset node is colored only after every check has run,
                                    // so the color reflects the last status written. For example,
                                    // a VLAN warning followed by a DA type mismatch shows as
                                    // ErrorInItem.
                                    m_GlobalVars.SetNodeBackColor(DSNode, displayLD.Datasets[i].CompareStatus);
                                    #endregion

                                }
                                }
                            }


                            // This loop sits inside the logical-device loop, so it runs once for
                            // each LD that passed HasGooseDataset. Each pass attaches nodes for
                            // all of the IED's GSSE datasets directly under the IED node, tags
                            // them with the dataset and marks them displayed. No comparison is
                            // made for GSSE datasets.
                            foreach (DataSet GSSEDataset in IEDToDisplay.GSSEDatasets)
                            {
                                GSSEDataset.IsDisplayed = true;
                                GSSENode = new TreeListNode(DatasetLstVeiw, IEDNode,
                                                            "(GSSE)", 2, GSSEDataset.ControlBlockRef,
                                                            GSSEDataset.DataSetName,
                                                            GSSEDataset.ApplicationID,
                                                            GSSEDataset.VLANID,
                                                            GSSEDataset.VLANPriority);
                                GSSENode.Tag = GSSEDataset;

                            }
                    }
                }
                // Adding the IED node last means its subtree is complete when it reaches the
                // control. If an exception occurs earlier, this line is not reached.
                DatasetLstVeiw.Nodes.AddNode(IEDNode);

            }
            catch (Exception e)
            {
                // Only the exception message is logged, under a fixed context label. The caller
                // still receives the report built so far.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview", e.Message, LogTypes.AppError);

            }
            // This call pairs with the BeginUpdate near the top, and it runs whether or not an
            // exception was logged.
            DatasetLstVeiw.EndUpdate();
            return strBldrCompareResult;
        }
      
        /// <summary>
        /// Function to compare the inner Dataset DO items and contro block DO iterms
        /// </summary>
        /// <param name="ParentDO">Dataset Dataobject which in iterated recursively</param>
        /// <param name="ComapreParentDO">Parent control block Dataobject corresponung to the dataset DO</param>
        /// <param name="strBldrResult">Comaprison results</param>
        /// <param name="SrcDataset">Source (Goose) dataset</param>
        /// <param name="DestDataset">Control block dataset</param>
        /// <param name="sErrorIndex">Error Indicator</param>
        /// <param name="sWarningIndex">No Error indicator</param>
        private void CheckMisMatchInDO(DO ParentDO, DO ComapreParentDO, ref StringBuilder strBldrResult, DataSet SrcDataset, DataSet DestDataset, string sErrorIndex, string sWarningIndex)
        {
            // Inner DOs of the two parents are paired by position, up to the length of the shorter
            // list. For each pair, count differences in DAs or inner DOs add error lines and type
            // differences add warning lines. Statuses are set on both datasets, both DOs and the
            // DAs, and then the method recurses into the next level. With three nesting levels on
            // the displayed side, the method runs three levels deep.
            DO innerDO = null;
            for (int i = 0; i < ParentDO.InnerDO.Count; i++)
            {
                // Inner DOs past the end of the counterpart list are skipped at this level. Their
                // parent's inner-count check has already reported the difference.
                if (i < ComapreParentDO.InnerDO.Count)
                {
                    innerDO = ParentDO.InnerDO[i];
                    // A DA count difference at this level marks both datasets and both inner DOs
                    // CountMismatch.
                    if (innerDO.DAs.Count != ComapreParentDO.InnerDO[i].DAs.Count)
                    {
                        strBldrResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg1 + " '" + SrcDataset.DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + innerDO.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + innerDO.DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ComapreParentDO.InnerDO[i].DAs.Count + Environment.NewLine);
                        SrcDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        DestDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        innerDO.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        ComapreParentDO.InnerDO[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                    }
                    // An inner-DO count difference is reported as an error and marks the same four
                    // objects CountMismatch. Recursion below still covers the overlapping part.
                    if (innerDO.InnerDO.Count != ComapreParentDO.InnerDO[i].InnerDO.Count)
                    {
                        strBldrResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg2 + " '" + SrcDataset.DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + innerDO.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + innerDO.InnerDO.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ComapreParentDO.InnerDO[i].InnerDO.Count + Environment.NewLine);
                        SrcDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        DestDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        innerDO.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        ComapreParentDO.InnerDO[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;

                    }

                    // DAs are type-compared by position. Matching types set OK on both DAs. A
                    // mismatch sets TypeMismatch on both DAs and ErrorInItem on both datasets,
                    // replacing any CountMismatch written just above.
                    for (int j = 0; j < innerDO.DAs.Count; j++)
                    {
                        if (j < ComapreParentDO.InnerDO[i].DAs.Count)
                        {
                            if (innerDO.DAs[j].DataType != ComapreParentDO.InnerDO[i].DAs[j].DataType)
                            {
                                // The dataset reference in this warning is taken from the DA's own
                                // DatasetRef, not from SrcDataset.
                                strBldrResult.Append(sWarningIndex + GStaticVars.sTypeMismatchMsg1+",  Dataset  '" + innerDO.DAs[j].DatasetRef + "' "+GStaticVars.sTypeMismatchMsg2+" " + (innerDO.DAs[j].IndexInDataset + 1) + " "+GStaticVars.sTypeMismatchMsg3+"-- "+GStaticVars.sTypeMismatchMsg4+" = " + innerDO.DAs[j].DataType + ", "+GStaticVars.sTypeMismatchMsg5+" = " + ComapreParentDO.InnerDO[i].DAs[j].DataType + Environment.NewLine);
                                SrcDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                DestDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                innerDO.DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                ComapreParentDO.InnerDO[i].DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                            }
                            else
                            {
                                innerDO.DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                                ComapreParentDO.InnerDO[i].DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                            }
                        }
                    }
                    // The same StringBuilder and the same two datasets are passed down unchanged,
                    // so every nested level reports into one report and marks the same pair of
                    // datasets.
                    if (innerDO.InnerDO.Count > 0)
                        CheckMisMatchInDO(innerDO, ComapreParentDO.InnerDO[i], ref strBldrResult, SrcDataset, DestDataset, sErrorIndex, sWarningIndex);
                }
            }
        }

        /// <summary>
        /// Function to create the for each Substation
        /// </summary>
        /// <param name="sFileName">Name of the substation</param>
        private void CreateServerFile(string sFileName)
        {
            // XmlTextWriter creates the file, or truncates an existing one, and writes indented
            // UTF-8. Close ends the element that is still open, so the result is an XML
            // declaration followed by an empty ServerConfig root. Failures such as a bad path or
            // denied access are logged and not rethrown.
            try
            {
                XmlTextWriter writer = new XmlTextWriter(sFileName, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("ServerConfig");
                writer.Close();

            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Create server file", e.Message, LogTypes.AppError);

            }
        }

        /// <summary>
        /// Function to delete all the configurations of the given DA
        /// </summary>
        /// <param name="_da">DA for which we need to delet eall its configurations</param>
        private void DeleteAllConfigOfDA(DA _da)
        {
            try
            {
                // These arrays hold the configuration items found for the DA. They are filled
                // before any removal, so the assigned entries on the forms can still be removed
                // item by item.
                GNConfigItem[] GNConfItem = null;
                GPConfigItem[] GPConfItem = null;

                //Check for configuredGN items
                GNConfItem = m_GlobalVars.IEDColl.GNConfItems.FindByDA(_da);
                if (GNConfItem != null)
                {
                    if (GNConfItem.Length > 0)
                    {
                        for (int i = 0; i < GNConfItem.Length; i++)
                        {
                            // The collection removal is done by DA and is repeated once per found
                            // item, while the form removal uses each specific item from the array.
                            m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(_da);
                            _frmInputConf.RemoveGNAssignedItems(GNConfItem[i]);
                        }
                    }
                }
                // Once the assigned GN entries are gone, the DA is removed from the input form's
                // available list and then from GNAvailable. This runs even when no GN items were
                // found.
                _frmInputConf.RemoveGNAvailableItems(_da);
                m_GlobalVars.IEDColl.GNAvailable.Remove(_da);
                //Check for configured GP items
                GPConfItem = m_GlobalVars.IEDColl.GPConfItems.FindByDA(_da);
                if (GPConfItem != null)
                {
                    if (GPConfItem.Length > 0)
                    {
                        for (int i = 0; i < GPConfItem.Length; i++)
                        {
                            m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(_da);
                            _frmOutputConf.RemoveGPAssignedItems(GPConfItem[i]);
                        }
                    }
                }
                _frmOutputConf.RemoveGPAvailableItems(_da);
                m_GlobalVars.IEDColl.GPAvailable.Remove(_da);
                
                // Live-data entries for the DA are removed last, after both the GN and the GP
                // configuration.
                m_GlobalVars.m_LiveDataItems.RemoveByDA(_da);
            }
            catch (Exception e)
            {
                // A failure is logged and swallowed. A caller that loops over many DAs therefore
                // moves on to the next DA instead of stopping.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteAllConfigOfDA", e.Message, LogTypes.AppError);

            }
        }

        /// <summary>
        /// Recursive function to Delet eall configurations from the inner DOs
        /// </summary>
        /// <param name="ParentDo">The Dataset DO</param>
        private void DeleteAllConfigFromInnerDOs(DO ParentDo)
        {
            try
            {
                // DAs at this level are cleared first, then each inner DO is handled recursively.
                // Every DA anywhere below the starting DO thus gets DeleteAllConfigOfDA. For a DO
                // with 2 DAs and one inner DO holding 3 DAs, the call is made 5 times.
                for (int i = 0; i < ParentDo.DAs.Count; i++)
                {
                    DeleteAllConfigOfDA(ParentDo.DAs[i]);
                }
                for (int j = 0; j < ParentDo.InnerDO.Count; j++)
                {
                    DeleteAllConfigFromInnerDOs(ParentDo.InnerDO[j]);
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteAllConfigFromInnerDOs", e.Message, LogTypes.AppError);

            }
        }

        /// <summary>
        /// Function to delet all the OE - Operating Equipment . If we uncheck a dataset from substation window
        /// </summary>
        /// <param name="dataset">Dataset which has been unchecked</param>
        private void DeleteConfiguredItems(DataSet dataset)
        {
            // Removal starts with the DAs held directly in the dataset, then moves through each DO
            // tree. Because each callee catches its own exceptions, one failing DA does not stop
            // the rest.
            try
            {
                for (int i = 0; i < dataset.DAs.Count; i++)
                {
                    DeleteAllConfigOfDA(dataset.DAs[i]);
                }
                for (int j = 0; j < dataset.DOs.Count; j++)
                {
                    DeleteAllConfigFromInnerDOs(dataset.DOs[j]);
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteConfiguredItems", e.Message, LogTypes.AppError);

            }
        }

        /// <summary>
        /// Function to get another IED out of the SCL when the IED is already displayed in substation widnow
        /// </summary>
        private void AddNewIED()
        {
            try
            {
                // New-item reception is switched off and the discovery flag is cleared before the
                // dialog opens.
                ckbRecvNewItem.Checked = false;
                m_GlobalVars.bDiscoverNewDataset = false;
                // The list comes from the parent of this form's ParentForm, cast to frmParent. It
                // is handed to the dialog's constructor, and the dialog also gets this form, the
                // global variables and the bLoadGoose setting.
                List<String> myList = (this.ParentForm.ParentForm as frmParent).GetConfigredIEDIP();
                
                frmAddIED _tempFrmAddIED = new frmAddIED(m_GlobalVars,myList);
                _tempFrmAddIED._frmSubstation = this;
                _tempFrmAddIED.bIsAddNewIED = true;
                _tempFrmAddIED.bLoadGoose = bLoadGoose;
                _tempFrmAddIED.m_GlobalVars = m_GlobalVars;
                // ShowDialog is modal, so the lines below run only after the dialog has closed.
                _tempFrmAddIED.ShowDialog();
                // Only a successful add clears the data-items tree and refreshes the control.
                // Otherwise that tree is left unchanged.
                if (_tempFrmAddIED.bIsSuccess)
                {
                    tlstvDataItems.Nodes.Clear();
                    tlstvDataItems.RefreshControl();
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddNewIED", e.Message, LogTypes.AppError);
            }
        }

        /// <summary>
        /// Function to update the DA DO index
        /// </summary>
        /// <param name="dataset">Dataset for which the do index hsve to be added upadted</param>
        /// <param name="StartIndex">Index from which it needs to iterate</param>
        /// <param name="Increment">IF true Index will be incremented , other wise decremented</param>
        private void UpdateItemIndex(DataSet dataset, int StartIndex, bool Increment)
        {
            try
            {
                    // Every DA whose DADOIndex is at or after StartIndex moves by one, and its
                    // IndexInDataset moves with it. Example: DADOIndex values 0, 1, 2, 3 with
                    // StartIndex 2 and Increment false become 0, 1, 1, 2.
                    for (int da = 0; da < dataset.DAs.Count; da++)
                    {
                        if (dataset.DAs[da].DADOIndex >= StartIndex)
                        {
                            if (Increment)
                            {
                                dataset.DAs[da].DADOIndex += 1;
                                dataset.DAs[da].IndexInDataset += 1;
                            }
                            else
                            {
                                dataset.DAs[da].DADOIndex -= 1;
                                dataset.DAs[da].IndexInDataset -= 1;
                            }
                        }
                    }
                    // Only DADOIndex is shifted on DOs. IndexInDataset is left untouched for them.
                    for (int doIndex = 0; doIndex < dataset.DOs.Count; doIndex++)
                    {
                        if (dataset.DOs[doIndex].DADOIndex >= StartIndex)
                        {
                            if (Increment)
                            {
                                dataset.DOs[doIndex].DADOIndex += 1;
                            }
                            else
                            {
                                dataset.DOs[doIndex].DADOIndex -= 1;
                            }
                        }
                        // This call is made for every DO, including those before StartIndex, so
                        // nested items are tested against StartIndex by their own indices rather
                        // than their parent's.
                        UpdateItemIndexFromInnerDOs(dataset.DOs[doIndex], StartIndex, Increment);
                    }
                    dataset.NoOfDv -= 1;
                
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-UpdateItemIndex", e.Message, LogTypes.AppError);
            }
        }
    }
}
