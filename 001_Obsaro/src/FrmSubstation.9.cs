/*
 * Builds the GOOSE dataset views of a substation window. AddDatasetInListView fills a tree list
 * with one IED's logical devices and control-block datasets. While doing so it matches each one by
 * name against a second IED, sets CompareStatus on both sides, and appends one line per difference
 * to a StringBuilder that it returns. AddNewDatasetInListView appends a single dataset as a new
 * row of the syncGrdDataset grid, writing its fields into fixed columns and marking it IsDisplayed
 * so that a repeat call for the same dataset adds nothing. RemoveLeadingZero trims leading zeros
 * from the VLAN values that row shows, and each of the three methods catches its own exceptions
 * and logs them instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// to add ied name to datasets treelistview
        /// </summary>
        /// <param name="DatasetLstVeiw"></param>
        /// <param name="IEDToDisplay"></param>
        /// <param name="IEDCompareTo"></param>
        /// <returns></returns>
        public System.Text.StringBuilder AddDatasetInListView(TreelistVew DatasetLstVeiw, IED IEDToDisplay, IED IEDCompareTo)
        {
            // The tree is built as one IED node, then one LDNode per logical device that has GOOSE
            // datasets, then one DatasetNode per dataset that has a control block, nested in that
            // order.
            TreeListNode IEDNode, LDNode, DatasetNode, dsNode = null;

            // Every difference found is appended here as one line ending in Environment.NewLine
            // and starting with sLogURN or sDefURN; the caller receives this builder even when an
            // exception cut the walk short.
            StringBuilder compareResults = new StringBuilder();

            // Reset for each logical device; it becomes true only when IEDCompareTo holds an LD
            // with the same combined IED and LD name, and every dataset comparison below runs only
            // when it is true.
            bool bIsFound = false;

            // Holds the partner dataset from IEDCompareTo for the dataset being processed; it is
            // never reset between datasets, so the item comparison further down checks bIsFound as
            // well as ds.
            DataSet ds = null;
            LogicalDevice LD;

            // Collects the leaves of every logical device of IEDToDisplay once, up front, so each
            // GetLeafStruct call receives the leaves of the whole IED rather than only those of
            // the dataset's own LD.
            List<LEAF> leaves = new List<LEAF>();
            DO innerDOComp = null;
            string sLogURN, sDefURN;
            // Every result line starts with one of these prefixes: "1||" marks field and data-type
            // mismatches on matched datasets, while "0||" marks an IED name difference, a missing
            // LD, a new dataset or an item-count difference.
            sLogURN = "1||"; sDefURN = "0||";
            try
            {
                // Clearing first means each call replaces the tree shown for any earlier IED
                // instead of adding to it.
                DatasetLstVeiw.Nodes.Clear();
                DatasetLstVeiw.BeginUpdate();
                IEDToDisplay.IsDisplayed = true;
                IEDNode = new TreeListNode(DatasetLstVeiw, IEDToDisplay.Name, (int)ETreeImageKey.IEDIcon); // root node home which contains multiple IEDS. 
                IEDNode.Tag = "IED";
                IEDNode.EnableNode = false;
                // IED names are compared case-insensitively under the current culture; a
                // difference is reported but does not stop the walk, and both IEDs then keep
                // whatever CompareStatus they already had.
                if (!IEDToDisplay.Name.Equals(IEDCompareTo.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    compareResults.Append(sDefURN + GStaticVars.sIEDmsg1 + ", " + GStaticVars.sIEDMsg3 + "= " + IEDToDisplay.Name + " " + GStaticVars.sIEDMsg2 + " = " + IEDCompareTo.Name + Environment.NewLine);
                }
                else
                {
                    // Only an exact name match, ignoring case, marks both IEDs OK.
                    IEDCompareTo.CompareStatus = IEDs.CompareStatuses.OK;
                    IEDToDisplay.CompareStatus = IEDs.CompareStatuses.OK;
                }
                //4144 - run filters in a single loop
                foreach (LogicalDevice Lde in IEDToDisplay)
                {
                    leaves.AddRange(Lde.Leaves);
                }
                foreach (LogicalDevice LTD in IEDToDisplay)
                {
                    bIsFound = false;
                    // Logical devices without a GOOSE dataset get no node, are never matched
                    // against IEDCompareTo and add no GSSE entries below.
                    if (LTD.HasGooseDataset)
                    {
                        LDNode = new TreeListNode(DatasetLstVeiw, IEDNode, IEDToDisplay.Name + LTD.LDName, (int)ETreeImageKey.LogicalDevice);
                        LDNode.Tag = "LogicalDevice";
                        LTD.IsDisplayed = true;
                        LDNode.EnableNode = false;
                        LD = null;
                        foreach (LogicalDevice LDI in IEDCompareTo)
                        {
                            // Matching joins IED name and LD name on both sides, so "IED1"+"LD0"
                            // on the displayed side matches "ied1"+"LD0" on the compared side
                            // because case is ignored; the first match wins and marks both LDs OK.
                            if ((IEDToDisplay.Name + LTD.LDName).Equals(IEDCompareTo.Name + LDI.LDName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                bIsFound = true;
                                LD = LDI;
                                LDI.CompareStatus = IEDs.CompareStatuses.OK;
                                LTD.CompareStatus = IEDs.CompareStatuses.OK;
                                break;
                            }
                        }
                        // An LD missing from IEDCompareTo is marked Error; its datasets still get
                        // nodes, but none of them is compared, because the comparison branch
                        // requires bIsFound.
                        if (!bIsFound)//name mismatch in LD
                        {
                            compareResults.Append(sDefURN + GStaticVars.sLDMsg1 + ", LD '" + IEDToDisplay.Name + LTD.LDName + "' ." + GStaticVars.sLDMsg2 + Environment.NewLine);
                            LTD.CompareStatus = IEDs.CompareStatuses.Error;
                        }
                        // The LD node colour is taken from the LD status right after matching and
                        // before its datasets are walked, so dataset results never change it.
                        m_GlobalVars.SetNodeBackColor(LDNode, LTD.CompareStatus);
                        // iVlanId1 and iVlanId2 are scratch parse targets reused by every numeric
                        // field check, not only the VLAN ID, and bNeedMisMatchUpdate is reassigned
                        // by each check before it is read.
                        int iVlanId1, iVlanId2;
                        bool bNeedMisMatchUpdate = false;
                        string s_destMacTemp1 = "", s_destMacTemp2 = "";
                        for (int s = 0; s < LTD.Datasets.Count; s++)
                        {
                            if (LTD.Datasets[s].HasControlBlock)
                            {
                                // The twelve node columns are, in order: control block ref,
                                // dataset name, application ID, GOOSE APPID, VLAN ID, VLAN
                                // priority, destination MAC, NeedCommissioning, ConfigRev,
                                // MinTime, Multipler, MaxTime.
                                DatasetNode = new TreeListNode(DatasetLstVeiw, LDNode, LTD.Datasets[s].DataSetName, (int)ETreeImageKey.Dataset, new string[] { LTD.Datasets[s].ControlBlockRef, LTD.Datasets[s].DataSetName, LTD.Datasets[s].ApplicationID, LTD.Datasets[s].GooseAPPID, LTD.Datasets[s].VLANID, LTD.Datasets[s].VLANPriority, LTD.Datasets[s].DestMACAddress, LTD.Datasets[s].NeedCommissioning.ToString(), LTD.Datasets[s].ConfigRev, LTD.Datasets[s].MinTime, LTD.Datasets[s].Multipler, LTD.Datasets[s].MaxTime });
                                // Dataset nodes carry the DataSet object itself as their tag,
                                // while the IED and LD nodes carry type strings.
                                DatasetNode.Tag = LTD.Datasets[s];                                
                                // A dataset already flagged IsDisplayed keeps its node but skips
                                // comparison, leaf lookup and colouring; setting the flag here
                                // limits a second pass over the same object to building the node.
                                if (!LTD.Datasets[s].IsDisplayed)
                                {
                                    LTD.Datasets[s].IsDisplayed = true;
                                    if (bIsFound)
                                    {
                                        // The status is set to OK first and then overwritten by
                                        // each later check, so the final value is the last problem
                                        // found; for example, a field Warning is replaced by
                                        // CountMismatch or ErrorInItem from the item checks below.
                                        LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.OK;
                                        // The partner is looked up in the matched LD by control
                                        // block ref, dataset ref and application ID; no match
                                        // means the dataset exists only on the displayed IED, so
                                        // it is reported as NewDataset and gets no further field
                                        // checks.
                                        ds = LD.FindDataSet(LTD.Datasets[s].ControlBlockRef, LTD.Datasets[s].DataSetRef, LTD.Datasets[s].ApplicationID);
                                        if (ds == null)
                                        {
                                            LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.NewDataset;
                                            compareResults.Append(sDefURN + GStaticVars.sDtstMsg1 + ". '" + LTD.Datasets[s].DataSetRef + "' " + GStaticVars.sDtstMsg2 + " '" + IEDToDisplay.Name + LTD.LDName + "'" + Environment.NewLine);

                                        }
                                        else
                                        {
                                            // Comparison device is OK
                                            ds.CompareStatus = IEDs.CompareStatuses.OK;
                                            // Colons become hyphens on both sides before
                                            // comparing, so "01:0C:CD:01:00:01" and
                                            // "01-0c-cd-01-00-01" count as equal; the message
                                            // still shows the raw values.
                                            s_destMacTemp1 = LTD.Datasets[s].DestMACAddress; if (LTD.Datasets[s].DestMACAddress.Contains(":")) { s_destMacTemp1 = LTD.Datasets[s].DestMACAddress.Replace(':', '-'); }
                                            s_destMacTemp2 = ds.DestMACAddress; if (ds.DestMACAddress.Contains(":")) { s_destMacTemp2 = ds.DestMACAddress.Replace(':', '-'); }
                                            if (!s_destMacTemp1.Equals(s_destMacTemp2, StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' " + GStaticVars.sDtstMac + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].DestMACAddress + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.DestMACAddress + Environment.NewLine);
                                                ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;

                                            }
                                            // added for, 4137
                                            if (!LTD.Datasets[s].VLANID.Equals(ds.VLANID, StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].VLANID, out iVlanId1) && int.TryParse(ds.VLANID, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }

                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' VLan ID " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].VLANID + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.VLANID + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            // VLAN priority uses the same culture-aware,
                                            // case-insensitive string step as the VLAN ID,
                                            // followed by the integer step.
                                            if (!LTD.Datasets[s].VLANPriority.Equals(ds.VLANPriority, StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].VLANPriority, out iVlanId1) && int.TryParse(ds.VLANPriority, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }

                                                }
                                                if (bNeedMisMatchUpdate)
                                                {

                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' VLan Priority " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].VLANPriority + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.VLANPriority + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            // Multipler, MaxTime and MinTime use plain Equals, so
                                            // case matters in the string step, unlike the VLAN
                                            // comparisons; the integer step still treats "10" and
                                            // "010" as equal.
                                            if (!LTD.Datasets[s].Multipler.Equals(ds.Multipler))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].Multipler, out iVlanId1) && int.TryParse(ds.Multipler, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }
                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' " + GStaticVars.sDtstMultpler + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].Multipler + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.Multipler + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            if (!LTD.Datasets[s].MaxTime.Equals(ds.MaxTime))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].MaxTime, out iVlanId1) && int.TryParse(ds.MaxTime, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }
                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' " + GStaticVars.sDtstMaxTime + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].MaxTime + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.MaxTime + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            if (!LTD.Datasets[s].MinTime.Equals(ds.MinTime))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].MinTime, out iVlanId1) && int.TryParse(ds.MinTime, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }
                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "' " + GStaticVars.sDtstMinTime + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].MinTime + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.MinTime + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            // NeedCommissioning is compared directly, with no
                                            // parse step, and any difference is reported as a
                                            // warning.
                                            if (LTD.Datasets[s].NeedCommissioning != ds.NeedCommissioning)
                                            {
                                                compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "'  " + GStaticVars.sDtstNeedComm + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].NeedCommissioning + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.NeedCommissioning + Environment.NewLine);
                                                ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                            }
                                            // Both GOOSE APPIDs are upper-cased before the first
                                            // comparison, so "00ab" and "00AB" match; other
                                            // differences go to int.TryParse, which accepts only
                                            // decimal digits, so an APPID such as "1A" is always
                                            // reported.
                                            if (!LTD.Datasets[s].GooseAPPID.ToUpper().Equals(ds.GooseAPPID.ToUpper()))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].GooseAPPID, out iVlanId1) && int.TryParse(ds.GooseAPPID, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }
                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "'  " + GStaticVars.sDtstGooseAPPID + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].GooseAPPID + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.GooseAPPID + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                            // ConfigRev follows the same two-step rule: "2" and
                                            // "02" count as equal, while different revisions set a
                                            // Warning rather than an error status.
                                            if (!LTD.Datasets[s].ConfigRev.Equals(ds.ConfigRev))
                                            {
                                                bNeedMisMatchUpdate = true;
                                                if (int.TryParse(LTD.Datasets[s].ConfigRev, out iVlanId1) && int.TryParse(ds.ConfigRev, out iVlanId2))
                                                {
                                                    if (iVlanId1 != iVlanId2)
                                                    {
                                                        bNeedMisMatchUpdate = true;
                                                    }
                                                    else
                                                    {
                                                        bNeedMisMatchUpdate = false;
                                                    }
                                                }
                                                if (bNeedMisMatchUpdate)
                                                {
                                                    compareResults.Append(sLogURN + GStaticVars.sDtstMismatchMsg1 + ", Dataset '" + ds.DataSetRef + "'  " + GStaticVars.sDtstConfigRev + " " + GStaticVars.sDtstMismatchMsg2 + "--" + GStaticVars.sDtstMismatchMsg3 + " = " + LTD.Datasets[s].ConfigRev + ". " + GStaticVars.sDtstMismatchMsg4 + " = " + ds.ConfigRev + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.Warning;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.Warning;
                                                }
                                            }
                                        }

                                    }
                                    //4144
                                    DADOIndex = 0;
                                    // GetLeafStruct is called once for each leaf name of the
                                    // dataset, with the IED-wide leaves list, the dataset and the
                                    // LD name; DADOIndex is set to zero just before for each
                                    // dataset, and this runs whether or not the LD was matched.
                                    for (int i = 0; i < LTD.Datasets[s].Leaves.Count;i++ )
                                    {
                                        GetLeafStruct(leaves, LTD.Datasets[s], LTD.Datasets[s].Leaves[i].LeafName, LTD.LDName);
                                    }

                                    // Item checks run only for a dataset matched in IEDCompareTo;
                                    // ds alone is not enough, since it can still hold the partner
                                    // of an earlier dataset.
                                    if (bIsFound && ds != null)
                                    {
                                        // Count differences for DAs and for DOs are reported
                                        // separately at the top level; the loops below still
                                        // compare, position by position, the items that both sides
                                        // have.
                                        if (LTD.Datasets[s].DAs.Count != ds.DAs.Count)
                                        {
                                            compareResults.Append(sDefURN + GStaticVars.sItmCntMismatchMsg1 + ". '" + LTD.Datasets[s].DataSetRef + "'-- " + GStaticVars.sItmCntMismatchMsg3 + " = " + LTD.Datasets[s].DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ds.DAs.Count + Environment.NewLine);
                                            ds.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                            LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                        }
                                        if (LTD.Datasets[s].DOs.Count != ds.DOs.Count)
                                        {
                                            compareResults.Append(sDefURN + GStaticVars.sItmCntMismatchMsg2 + ". '" + LTD.Datasets[s].DataSetRef + "'-- " + GStaticVars.sItmCntMismatchMsg3 + " = " + LTD.Datasets[s].DOs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ds.DOs.Count + Environment.NewLine);
                                            ds.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                            LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                        }
                                        // Top-level DAs are paired by index. With 5 DAs here and 3
                                        // in ds, items 0 to 2 are type-checked, while items 3 and
                                        // 4 get no status of their own, their absence being
                                        // covered by the count message.
                                        for (int pt = 0; pt < LTD.Datasets[s].DAs.Count; pt++)
                                        {
                                            if (pt < ds.DAs.Count)
                                            {
                                                if (LTD.Datasets[s].DAs[pt].DataType != ds.DAs[pt].DataType)
                                                {
                                                    // The position in the message is IndexInDataset plus
                                                    // one, so the first item is reported as 1.
                                                    compareResults.Append(sLogURN + GStaticVars.sTypeMismatchMsg1 + ",  Dataset  '" + LTD.Datasets[s].DataSetRef + "' " + GStaticVars.sTypeMismatchMsg2 + " " + (LTD.Datasets[s].DAs[pt].IndexInDataset + 1) + " " + GStaticVars.sTypeMismatchMsg3 + "-- " + GStaticVars.sTypeMismatchMsg4 + " = " + LTD.Datasets[s].DAs[pt].DataType + ", " + GStaticVars.sTypeMismatchMsg5 + " = " + ds.DAs[pt].DataType + Environment.NewLine);
                                                    ds.DAs[pt].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                    LTD.Datasets[s].DAs[pt].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                    // A type mismatch marks both items TypeMismatch and
                                                    // both datasets ErrorInItem, which overrides any
                                                    // earlier Warning or CountMismatch on the datasets;
                                                    // a later matching item does not set the dataset
                                                    // back.
                                                    ds.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.ErrorInItem;

                                                }
                                                else
                                                {
                                                    LTD.Datasets[s].DAs[pt].CompareStatus = IEDs.CompareStatuses.OK;
                                                    ds.DAs[pt].CompareStatus = IEDs.CompareStatuses.OK;
                                                }

                                            }
                                        }
                                        // Top-level DOs are also paired by index; for each pair
                                        // the DA count, the inner DO count and the per-DA types
                                        // are checked, and a count difference also marks both DO
                                        // objects CountMismatch.
                                        for (int pt = 0; pt < LTD.Datasets[s].DOs.Count; pt++)
                                        {

                                            innerDOComp = LTD.Datasets[s].DOs[pt];
                                            if (pt < ds.DOs.Count)
                                            {

                                                // DA count differences inside a DO pair use the same
                                                // opening text as the top-level DA count message and
                                                // add the DO name.
                                                if (innerDOComp.DAs.Count != ds.DOs[pt].DAs.Count)
                                                {
                                                    compareResults.Append(sDefURN + GStaticVars.sItmCntMismatchMsg1 + ". '" + LTD.Datasets[s].DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + innerDOComp.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + innerDOComp.DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ds.DOs[pt].DAs.Count + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    innerDOComp.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    ds.DOs[pt].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                }
                                                if (innerDOComp.InnerDO.Count != ds.DOs[pt].InnerDO.Count)
                                                {
                                                    compareResults.Append(sDefURN + GStaticVars.sItmCntMismatchMsg2 + " '" + LTD.Datasets[s].DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + innerDOComp.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + innerDOComp.InnerDO.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ds.DOs[pt].InnerDO.Count + Environment.NewLine);
                                                    ds.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    innerDOComp.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                    ds.DOs[pt].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                                                }
                                                // Nested DAs are paired by index under the same
                                                // guard as the top-level ones, so extra DAs on the
                                                // displayed side are left unchecked.
                                                for (int pte = 0; pte < innerDOComp.DAs.Count; pte++)
                                                {

                                                    if (pte < ds.DOs[pt].DAs.Count)
                                                    {
                                                        if (innerDOComp.DAs[pte].DataType != ds.DOs[pt].DAs[pte].DataType)
                                                        {
                                                            // Unlike the top-level DA message, this one takes
                                                            // the item position from the compared dataset's DA
                                                            // rather than from the displayed one.
                                                            compareResults.Append(sLogURN + GStaticVars.sTypeMismatchMsg1 + ",  Dataset  '" + ds.DataSetRef + "' " + GStaticVars.sTypeMismatchMsg2 + " " + (ds.DOs[pt].DAs[pte].IndexInDataset + 1) + " " + GStaticVars.sTypeMismatchMsg3 + "-- " + GStaticVars.sTypeMismatchMsg4 + " = " + innerDOComp.DAs[pte].DataType + ", " + GStaticVars.sTypeMismatchMsg5 + " = " + ds.DOs[pt].DAs[pte].DataType + Environment.NewLine);
                                                            innerDOComp.DAs[pte].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                            ds.DOs[pt].DAs[pte].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                                            ds.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                            LTD.Datasets[s].CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                                        }
                                                        else
                                                        {
                                                            innerDOComp.DAs[pte].CompareStatus = IEDs.CompareStatuses.OK;
                                                            ds.DOs[pt].DAs[pte].CompareStatus = IEDs.CompareStatuses.OK;
                                                        }

                                                    }

                                                }
                                                // Only DOs that contain nested DOs recurse;
                                                // CheckMisMatchInDO receives both DOs, both
                                                // datasets, both prefixes and the builder by ref, so
                                                // its messages land in the same result.
                                                if (innerDOComp.InnerDO.Count > 0)
                                                {
                                                    CheckMisMatchInDO(innerDOComp, ds.DOs[pt], ref compareResults, LTD.Datasets[s], ds, sDefURN, sLogURN);
                                                }

                                            }
                                        }
                                    }
                                    // Colour is applied after all checks, so the node shows the
                                    // dataset's final status.
                                    m_GlobalVars.SetNodeBackColor(DatasetNode, LTD.Datasets[s].CompareStatus);
                                }
                            }
                        }
                        // This loop sits inside the per-LD block, so it runs once for each LD that
                        // has GOOSE datasets and, on each pass, adds one "(GSSE)" node per GSSE
                        // dataset under the IED node, with five columns instead of twelve.
                        foreach (DataSet DS in IEDToDisplay.GSSEDatasets)
                        {
                            DS.IsDisplayed = true;
                            DatasetNode = new TreeListNode(DatasetLstVeiw, IEDNode, "(GSSE)", (int)ETreeImageKey.LogicalDevice, new string[] { DS.ControlBlockRef, DS.DataSetName, DS.ApplicationID, DS.VLANID, DS.VLANPriority });
                            DatasetNode.Tag = DS;
                        }

                    }
                }
                // The IED node and all its children are attached to the view only after the whole
                // walk completes; an exception skips this line.
                DatasetLstVeiw.Nodes.AddNode(IEDNode);
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, and the caller gets whatever lines were
                // appended before the failure.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview", ex.Message, AppLog.LogTypes.AppError);
            }
            // EndUpdate sits outside the try block, so it runs even when the walk throws.
            DatasetLstVeiw.EndUpdate();
            return compareResults;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataset"></param>
        public void AddNewDatasetInListView(DataSet dataset)
        {
            try
            {
                // Null and already-shown datasets return before the busy flag is raised, so these
                // early exits leave _IsSubstationMsgGridBusy untouched.
                if (dataset == null) return;
                if (dataset.IsDisplayed) return;
                int currentRow = 0, i = 0;
                // The flag stays true while the row is filled and is cleared only in the selection
                // step or in the outer catch.
                GStaticVars._IsSubstationMsgGridBusy = true;

                // Fields are written from column 2 onward in a fixed order, and the hard-coded
                // indexes 6, 7, 9, 12 and 15 below depend on that order: 2 source, 3 IED, 4 LD, 5
                // control block, 6 dataset name, 7 application ID, 8 VLAN ID, 9 VLAN priority, 10
                // test, 11 live data, 12 GOOSE simulation.
                i = 2;//Start from third column.
                // Growing RowCount by one and using the new count as the index writes into the row
                // just added, because GridControl rows start at 1 with row 0 as the header; with 4
                // rows, RowCount becomes 5 and row 5 is filled.
                syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                currentRow = syncGrdDataset.RowCount;
                // GOOSE and non-GOOSE rows fill columns 2 to 7 the same way; they differ in the
                // VLAN columns, the simulation column, the column 9 tag and the column 7 tag,
                // which only GOOSE rows set.
                if (dataset.ISGoose)
                {
                    StringCollection sl = new StringCollection();
                    // getMACList receives the source MAC and a key built from control block ref,
                    // dataset name and application ID. More than one address makes the source cell
                    // a locked drop-down of OUI names with maroon row text, one address makes it
                    // plain text, and an empty list makes mc[0] throw into the outer catch.
                    List<string> mc = new List<string>(getMACList(dataset.SourceMACAddress, (dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID)));
                    if (mc.Count > 1)
                    {
                        foreach (string ll in mc) { sl.Add(getOUIName(ll)); }
                        syncGrdDataset[currentRow, i].CellType = "ComboBox";
                        syncGrdDataset[currentRow, i].ChoiceList = sl;
                        if (sl.Count > 0) syncGrdDataset[currentRow, i].Text = sl[0];
                        // ExclusiveChoiceList limits the cell to the listed names, and the i++
                        // here moves to column 3, just as the plain-text branch does.
                        syncGrdDataset[currentRow, i++].ExclusiveChoiceList = true;
                        // Columns 0 to 14 are recoloured; column 15, the action drop-down, keeps
                        // its own text colour.
                        for (int j = 0; j < 15; j++)
                        {
                            syncGrdDataset[currentRow, j].TextColor = Color.Maroon;
                        }
                    }
                    else
                    {
                        syncGrdDataset[currentRow, i++].Text = getOUIName(mc[0]);
                    }
                    syncGrdDataset[currentRow, i++].Text = dataset.IEDName;
                    syncGrdDataset[currentRow, i++].Text = dataset.LDName;
                    syncGrdDataset[currentRow, i++].Text = dataset.ControlBlockRef;//ControlBlock Label
                    syncGrdDataset[currentRow, i++].Text = dataset.DataSetName;//Dataset Name
                    // Column 7 carries DataSetRef as its tag and ApplicationID as its text, which
                    // is written next.
                    syncGrdDataset[currentRow, 7].Tag = dataset.DataSetRef;//Dataset Ref
                    syncGrdDataset[currentRow, i++].Text = dataset.ApplicationID;


                    // Discovered datasets show "-" in both VLAN columns; others show the values
                    // with leading zeros removed, so "005" appears as "5".
                    if (dataset.IsDiscovered)
                    {
                        syncGrdDataset[currentRow, i++].CellValue = "-";
                        syncGrdDataset[currentRow, i++].CellValue = "-";
                    }
                    else
                    {
                        syncGrdDataset[currentRow, i++].CellValue = RemoveLeadingZero(dataset.VLANID);
                        syncGrdDataset[currentRow, i++].CellValue = RemoveLeadingZero(dataset.VLANPriority);//Vlan Priority
                    }
                    // Each boolean is stored as 1 or 0 in columns 10 to 12.
                    syncGrdDataset[currentRow, i++].CellValue = Convert.ToInt32(dataset.TestMode);//Test
                    syncGrdDataset[currentRow, i++].CellValue = Convert.ToInt32(dataset.ShowLiveData); //Live Data
                    syncGrdDataset[currentRow, i++].CellValue = Convert.ToInt32(dataset.EnableGooseSim); //Simuate GOOSEs
                     dataset.IsDisplayed = true;

                    // The tags hold the row's back-references: the dataset object in column 0, the
                    // GOOSE flag in column 9 and the sequence number in column 6; the non-GOOSE
                    // branch stores false in column 9.
                    syncGrdDataset[currentRow, 0].Tag = dataset;
                    syncGrdDataset[currentRow, 9].Tag = dataset.ISGoose;
                    syncGrdDataset[currentRow, 6].Tag = dataset.SeqNo;
                    StringCollection Ownerchoices1 = new StringCollection();
                    Ownerchoices1.Add("Select");
                    Ownerchoices1.Add("Set All Bits 1");
                    Ownerchoices1.Add("Set All Bits 0");
                    Ownerchoices1.Add("Edit");
                    // Column 15 gets the same four-entry drop-down in both branches.
                    syncGrdDataset[currentRow, 15].CellType = "ComboBox";
                    syncGrdDataset[currentRow, 15].ChoiceList = Ownerchoices1;

                    // Column 12 is greyed out and disabled for discovered GOOSE datasets;
                    // non-GOOSE rows always get the same treatment further down.
                    if (dataset.IsDiscovered)
                    {
                        syncGrdDataset[currentRow, 12].BackColor = Color.Gainsboro;
                        syncGrdDataset[currentRow, 12].Enabled = false;
                    }
                }
                else
                {
                    // This collection first holds the OUI names for the source drop-down and is
                    // then replaced by a new one for the action list, so the two cells never share
                    // a collection.
                    StringCollection Ownerchoices1 = new StringCollection();
                    List<string> mc = new List<string>(getMACList(dataset.SourceMACAddress, (dataset.ControlBlockRef + dataset.DataSetName + dataset.ApplicationID)));
                    if (mc.Count > 1)
                    {
                        foreach (string ll in mc) { Ownerchoices1.Add(getOUIName(ll)); }
                        syncGrdDataset[currentRow, i].CellType = "ComboBox";
                        syncGrdDataset[currentRow, i].ChoiceList = Ownerchoices1;
                        if (Ownerchoices1.Count > 0) syncGrdDataset[currentRow, i].Text = Ownerchoices1[0];
                        syncGrdDataset[currentRow, i++].ExclusiveChoiceList = true;

                        for (int j = 0; j < 15; j++)
                        {
                            syncGrdDataset[currentRow, j].TextColor = Color.Maroon;
                        }
                    }
                    else
                    {
                        syncGrdDataset[currentRow, i++].Text = getOUIName(mc[0]);
                    }
                    syncGrdDataset[currentRow, i++].Text = dataset.IEDName;
                    syncGrdDataset[currentRow, i++].Text = dataset.LDName;
                    syncGrdDataset[currentRow, i++].Text = dataset.ControlBlockRef;//ControlBlock Label
                    syncGrdDataset[currentRow, i++].Text = dataset.DataSetName;//Dataset Name
                    syncGrdDataset[currentRow, i++].Text = dataset.ApplicationID;
                    // Non-GOOSE rows always show "-" in both VLAN columns, whatever values the
                    // dataset holds.
                    syncGrdDataset[currentRow, i++].CellValue = "-"; //VLanID
                    syncGrdDataset[currentRow, i++].CellValue = "-";//Vlan Priority
                    syncGrdDataset[currentRow, i++].CellValue = Convert.ToInt32(dataset.TestMode);//Test
                    syncGrdDataset[currentRow, i++].CellValue = Convert.ToInt32(dataset.ShowLiveData); //Live Data
                     // Column 12 receives no value on a non-GOOSE row; it is only disabled.
                     syncGrdDataset[currentRow, i++].Enabled = false; //Simuate GOOSEs
                     dataset.IsDisplayed = true;


                    syncGrdDataset[currentRow, 0].Tag = dataset;
                    syncGrdDataset[currentRow, 9].Tag = false;
                    syncGrdDataset[currentRow, 6].Tag = dataset.SeqNo;
                    Ownerchoices1 = new StringCollection();
                    Ownerchoices1.Add("Select");
                    Ownerchoices1.Add("Set All Bits 1");
                    Ownerchoices1.Add("Set All Bits 0");
                    Ownerchoices1.Add("Edit");
                    syncGrdDataset[currentRow, 15].CellType = "ComboBox";
                    syncGrdDataset[currentRow, 15].ChoiceList = Ownerchoices1;
                    syncGrdDataset[currentRow, 12].BackColor = Color.Gainsboro;
                    syncGrdDataset[currentRow, 12].Enabled = false;
                }

                try
                {
                    // Rows with even numbers get a WhiteSmoke background on columns 0 to 14;
                    // errors here are swallowed so that colouring cannot stop the selection step.
                    if (currentRow % 2 == 0)
                    {
                        for (int j = 0; j < 15; j++)
                            syncGrdDataset[currentRow, j].BackColor = Color.WhiteSmoke;
                    }
                }
                catch (Exception)
                {
                }
                // RowCount is at least one after the increment, so this block runs on every
                // successful pass: it moves the current cell to column 1 of the new row, selects
                // columns 2 to 11, and clears the busy flag.
                if (syncGrdDataset.RowCount > 0)
                {
                    syncGrdDataset.Selections.Clear();
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(currentRow, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(currentRow, 2, currentRow, 11), true);
                    GStaticVars._IsSubstationMsgGridBusy = false;
                }
            }
            catch (Exception ex)
            {
                // Clearing the flag here as well keeps it from staying set after a failure partway
                // through the row.
                GStaticVars._IsSubstationMsgGridBusy = false;
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Add dataset in treelistview", ex.Message, AppLog.LogTypes.AppError);
            }

        }
        /// <summary>
        /// Removes leading "0" characters one at a time and returns at the first non-zero
        /// character: "007" becomes "07", then "7", and "7" is returned. An all-zero string such as
        /// "000" ends as "", so "0" is returned; strings of length 0 or 1 come back unchanged, and
        /// a null input makes str.Length throw, which is logged before null is returned.
        /// </summary>
        private string RemoveLeadingZero(string str)
        {
            string RetVal = str;
            try
            {
                if (str.Length > 1)
                {
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (str.Substring(i, 1) == "0")
                        {
                            // Each step cuts the original str after position i rather than
                            // trimming RetVal further; this gives the same result, because the
                            // loop stops at the first non-zero character.
                            RetVal = str.Substring(i + 1);
                        }
                        else
                        { return RetVal; }
                    }
                    // Reached only when every character was "0", which leaves RetVal empty.
                    if (RetVal == "")
                        return "0";
                    else
                        return RetVal;
                }
                else
                    return RetVal;
            }
            catch (Exception ex)
            {
                // The error is written with its stack trace and the input is handed back as it
                // came, so a caller never sees an exception from here.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return RetVal;
            }
        }
    }
    
}
