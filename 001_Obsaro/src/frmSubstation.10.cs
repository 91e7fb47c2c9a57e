/*
 * Compares and maintains the IED data model behind the substation window, where a dataset holds
 * DAs and DOs, and each DO holds its own DAs and nested inner DOs. CheckMisMatchInDO compares a
 * source DO tree with a target tree, matching children by position. It writes error and warning
 * lines into one shared StringBuilder and sets compare statuses on both sides. Deleting a dataset
 * first calls DeleteConfiguredItems, which reaches DeleteAllConfigOfDA for every DA at every
 * depth, and then removes the dataset from the global IED collection and from the grid. All
 * methods except CheckMisMatchInDO catch their own exceptions and write them to the application
 * log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Resources;


namespace Obsaro
{
	/// <summary>
	/// Summary description for frmSubstation.
	/// </summary>
	public partial class frmSubstation : System.Windows.Forms.Form
	{
        private static readonly Object disCoverobj = new Object();

        /// <summary>
        /// This function checks if the destination data items match with source
        /// </summary>
        /// <param name="ParentDO">object of source dataobject</param>
        /// <param name="ComapreParentDO">object of target dataobject</param>
        /// <param name="strBldrResult">String builder to return result as string</param>
        /// <param name="SrcDataset">source dataset</param>
        /// <param name="DestDataset">target dataset</param>
        /// <param name="sErrorIndex">error message index to be appended</param>
        /// <param name="sWarningIndex">warning message index to be appended</param>
        private void CheckMisMatchInDO(DO ParentDO, DO ComapreParentDO, ref System.Text.StringBuilder strBldrResult, DataSet SrcDataset, DataSet DestDataset, string sErrorIndex, string sWarningIndex)
        {
            // Children are paired only by position: child i of ParentDO is compared with child i
            // of ComapreParentDO. If the source has 3 inner DOs and the target has 2, only indices
            // 0 and 1 are compared. The loop runs over the source count, so extra target children
            // are never visited.
            DO SourceDo = null;
            for (int i = 0; i < ParentDO.InnerDO.Count; i++)
            {
                if (i < ComapreParentDO.InnerDO.Count)
                {
                    SourceDo = ParentDO.InnerDO[i];
                    // A different DA count is reported with the error prefix. Both datasets and
                    // both DOs are marked CountMismatch, but the check goes on to the per-DA loop
                    // below.
                    if (SourceDo.DAs.Count != ComapreParentDO.InnerDO[i].DAs.Count)
                    {
                        strBldrResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg1 + " '" + SrcDataset.DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + SourceDo.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + SourceDo.DAs.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ComapreParentDO.InnerDO[i].DAs.Count + System.Environment.NewLine);
                        SrcDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        DestDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        SourceDo.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        ComapreParentDO.InnerDO[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                    }
                    // A different count of inner DOs is handled the same way as a DA count
                    // mismatch. Recursion below still runs over the pairs that exist on both
                    // sides.
                    if (SourceDo.InnerDO.Count != ComapreParentDO.InnerDO[i].InnerDO.Count)
                    {
                        strBldrResult.Append(sErrorIndex + GStaticVars.sItmCntMismatchMsg2 + " '" + SrcDataset.DataSetRef + "'--" + GStaticVars.sCountMismatchMsg2 + " '" + SourceDo.Name + "' " + GStaticVars.sItmCntMismatchMsg3 + " = " + SourceDo.InnerDO.Count + ", " + GStaticVars.sItmCntMismatchMsg4 + " = " + ComapreParentDO.InnerDO[i].InnerDO.Count + System.Environment.NewLine);
                        SrcDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        DestDataset.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        SourceDo.CompareStatus = IEDs.CompareStatuses.CountMismatch;
                        ComapreParentDO.InnerDO[i].CompareStatus = IEDs.CompareStatuses.CountMismatch;
                    }
                    // DAs are compared only up to the shorter list. With 4 source DAs and 3 target
                    // DAs, j runs 0 to 2, and the fourth source DA keeps whatever status it had
                    // before.
                    for (int j = 0; j < SourceDo.DAs.Count; j++)
                    {
                        if (j < ComapreParentDO.InnerDO[i].DAs.Count)
                        {
                            if (SourceDo.DAs[j].DataType != ComapreParentDO.InnerDO[i].DAs[j].DataType)
                            {
                                // A type mismatch is written with the warning prefix. The position
                                // shown is IndexInDataset + 1, so a stored index of 0 prints as 1.
                                strBldrResult.Append(sWarningIndex + GStaticVars.sTypeMismatchMsg1 + ",  Dataset  '" + SourceDo.DAs[j].DatasetRef + "' " + GStaticVars.sTypeMismatchMsg2 + " " + (SourceDo.DAs[j].IndexInDataset + 1) + " " + GStaticVars.sTypeMismatchMsg3 + "-- " + GStaticVars.sTypeMismatchMsg4 + " = " + SourceDo.DAs[j].DataType.ToString() + ", " + GStaticVars.sTypeMismatchMsg5 + " = " + ComapreParentDO.InnerDO[i].DAs[j].DataType.ToString() + System.Environment.NewLine);
                                // This assignment overwrites the dataset statuses. A CountMismatch
                                // set above becomes ErrorInItem as soon as any DA pair differs in
                                // type.
                                SrcDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                DestDataset.CompareStatus = IEDs.CompareStatuses.ErrorInItem;
                                SourceDo.DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                                ComapreParentDO.InnerDO[i].DAs[j].CompareStatus = IEDs.CompareStatuses.TypeMismatch;
                            }
                            else
                            {
                                // Matching types set both DAs to OK, replacing any status left
                                // from an earlier comparison.
                                SourceDo.DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                                ComapreParentDO.InnerDO[i].DAs[j].CompareStatus = IEDs.CompareStatuses.OK;
                            }
                        }
                    }
                    // Recursion reuses the same StringBuilder and dataset objects, so messages
                    // from every depth build up in one result. The dataset statuses hold whatever
                    // was assigned last.
                    if (SourceDo.InnerDO.Count > 0)
                    {
                        this.CheckMisMatchInDO(SourceDo, ComapreParentDO.InnerDO[i], ref strBldrResult, SrcDataset, DestDataset, sErrorIndex, sWarningIndex);
                    }
                }
            }
        }

        private void CreateServerFile(string sFileName)
        {
            try
            {
                // XmlTextWriter creates the file, or overwrites it if it exists, encoded as UTF-8.
                // Close also closes the open ServerConfig element, so the file ends up with an XML
                // declaration and an empty root. If it fails, the error is logged and nothing is
                // thrown.
                System.Xml.XmlTextWriter xWriter = new XmlTextWriter(sFileName, System.Text.Encoding.UTF8);
                xWriter.Formatting = System.Xml.Formatting.Indented;
                xWriter.WriteStartDocument();
                xWriter.WriteStartElement("ServerConfig");
                xWriter.Close();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Create server file", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Removes everything tied to one DA in this order: the GN configured items and the GN
        /// available entry, then the same for GP, then the live data items. Each removal goes to
        /// both the global collection and the matching input or output form. An exception skips the
        /// remaining steps for this DA, but callers still continue with the next DA.
        /// </summary>
        private void DeleteAllConfigOfDA(DA _da)
        {
            try
            {
                GNConfigItem[] gnitem = null;
                GPConfigItem[] gpitem = null;
                // The configured items are looked up before anything is removed, because the input
                // form needs each found item to drop its assigned entry.
                gnitem = m_GlobalVars.IEDColl.GNConfItems.FindByDA(_da);
                if (gnitem != null && gnitem.Length > 0)
                {
                    for (int ig = 0; ig < gnitem.Length; ig++)
                    {
                        m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(_da);
                        this._frmInputConf.RemoveGNAssignedItems(gnitem[ig]);
                    }
                }
                this._frmInputConf.RemoveGNAvailableItems(_da);
                m_GlobalVars.IEDColl.GNAvailable.Remove(_da);
                // The GP (output) side follows the same pattern as the GN (input) side, using the
                // output form.
                gpitem = m_GlobalVars.IEDColl.GPConfItems.FindByDA(_da);
                if (gpitem != null && gpitem.Length > 0)
                {
                    for (int ig = 0; ig < gpitem.Length; ig++)
                    {
                        m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(_da);
                        this._frmOutputConf.RemoveGPAssignedItems(gpitem[ig]);
                    }
                }
                this._frmOutputConf.RemoveGPAvailableItems(_da);
                m_GlobalVars.IEDColl.GPAvailable.Remove(_da);
                m_GlobalVars.m_LiveDataItems.RemoveByDA(_da);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteAllConfigOfDA", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Depth-first: this DO's own DAs are cleaned first, then each inner DO is cleaned
        /// recursively.
        /// </summary>
        private void DeleteAllConfigFromInnerDOs(DO ParentDo)
        {
            try
            {
                for (int i = 0; i < ParentDo.DAs.Count; i++)
                {
                    this.DeleteAllConfigOfDA(ParentDo.DAs[i]);
                }
                for (int i = 0; i < ParentDo.InnerDO.Count; i++)
                {
                    this.DeleteAllConfigFromInnerDOs(ParentDo.InnerDO[i]);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteAllConfigFromInnerDOs", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Top-level DAs are cleaned first, then every DO tree, so every DA reachable from the
        /// dataset is handled.
        /// </summary>
        private void DeleteConfiguredItems(DataSet dataset)
        {
            try
            {
                for (int i = 0; i < dataset.DAs.Count; i++)
                {
                    this.DeleteAllConfigOfDA(dataset.DAs[i]);
                }
                for (int i = 0; i < dataset.DOs.Count; i++)
                {
                    this.DeleteAllConfigFromInnerDOs(dataset.DOs[i]);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-DeleteConfiguredItems", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// to add a new IED to the substation
        /// </summary>
        private void AddNewIED()
        {
            try
            {
                // Receiving new items and dataset discovery are both switched off before the modal
                // dialog opens.
                ckbRecvNewItem.Checked = false;
                m_GlobalVars.bDiscoverNewDataset = false;
                frmAddIED newIED = new frmAddIED(m_GlobalVars);
                newIED._frmSubstation = this;
                newIED.bIsAddNewIED = true;
                newIED.bLoadGoose = this.bLoadGoose;
                newIED.m_GlobalVars = m_GlobalVars;
                // ShowDialog blocks until the dialog closes. The dialog holds a reference back to
                // this form and shares the same m_GlobalVars.
                newIED.ShowDialog();
                if (newIED.bIsSuccess)
                {
                    // The data item tree is cleared and redrawn only when the dialog reports
                    // success.
                    this.tlstvDataItems.Nodes.Clear();
                    this.tlstvDataItems.RefreshControl();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddNewIED", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// to update the dataitem index after delete of a dataitem
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="StartIndex"></param>
        /// <param name="Increment"></param>
        private void UpdateItemIndex(DataSet dataset, int StartIndex, bool Increment)
        {
            // Any DA or DO whose DADOIndex is at or above StartIndex moves by one, up when
            // Increment is true and down when it is false. DAs also move their IndexInDataset. For
            // example, StartIndex 3 with Increment false turns indexes 3 and 4 into 2 and 3, and
            // leaves 0 to 2 unchanged.
            try
            {
                for (int i = 0; i < dataset.DAs.Count; i++)
                {
                    if (dataset.DAs[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            dataset.DAs[i].DADOIndex += 1;
                            dataset.DAs[i].IndexInDataset += 1;
                        }
                        else
                        {
                            dataset.DAs[i].DADOIndex -= 1;
                            dataset.DAs[i].IndexInDataset -= 1;
                        }
                    }
                }

                for (int i = 0; i < dataset.DOs.Count; i++)
                {
                    if (dataset.DOs[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            dataset.DOs[i].DADOIndex += 1;
                        }
                        else
                        {
                            dataset.DOs[i].DADOIndex -= 1;
                        }
                    }
                    // Each DO is searched recursively whether or not it moved itself, because
                    // nested items can have indexes past StartIndex even when their parent does
                    // not.
                    this.UpdateItemIndexFromInnerDOs(dataset.DOs[i], StartIndex, Increment);
                }
                dataset.NoOfDv -= 1;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-UpdateItemIndex", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Applies the same shift rule to one DO's DAs and inner DOs, and then recurses into each
        /// inner DO.
        /// </summary>
        private void UpdateItemIndexFromInnerDOs(DO ParentDo, int StartIndex, bool Increment)
        {
            try
            {
                for (int i = 0; i < ParentDo.DAs.Count; i++)
                {
                    if (ParentDo.DAs[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            ParentDo.DAs[i].DADOIndex += 1;
                            ParentDo.DAs[i].IndexInDataset += 1;
                        }
                        else
                        {
                            ParentDo.DAs[i].DADOIndex -= 1;
                            ParentDo.DAs[i].IndexInDataset -= 1;
                        }
                    }
                }
                for (int i = 0; i < ParentDo.InnerDO.Count; i++)
                {
                    if (ParentDo.InnerDO[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            ParentDo.InnerDO[i].DADOIndex += 1;
                        }
                        else
                        {
                            ParentDo.InnerDO[i].DADOIndex -= 1;
                        }
                    }
                    this.UpdateItemIndexFromInnerDOs(ParentDo.InnerDO[i], StartIndex, Increment);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-UpdateItemIndexFromInnerDOs", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// This method will delete the selected dataset from the list and will clear the data item tree view.
        /// </summary>
        private void DeleteDataset()
        {
            try
            {
                // With no selection, a localized warning is shown. If the resource lookup fails,
                // the English text set just before it is used.
                if (this.syncGrdDataset.Selections == null || this.syncGrdDataset.Selections.Count == 0)
                {
                    string str = "Please select a dataset to delete.";
                    try
                    {
                        string filename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager oRm = new ResourceManager(filename, typeof(frmParent).Assembly);
                        str = oRm.GetString("frmSubstationMethodsString2");
                    }
                    catch { }
                    System.Windows.Forms.MessageBox.Show(str, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The row comes from the current cell, not from the Selections collection checked
                // above.
                int iDatasetSel = this.syncGrdDataset.CurrentCell.RowIndex;
                int iDatasetCol = this.syncGrdDataset.CurrentCell.ColIndex;

                // Rows with no Tag carry no dataset and are ignored without asking.
                if (syncGrdDataset[iDatasetSel, 0].Tag == null)
                {
                    return;
                }
                if (MessageBox.Show(this.DatItemDelete, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataSet dset = syncGrdDataset[iDatasetSel, 0].Tag as DataSet;
                    if (dset != null)
                    {
                        // If the dataset has no source MAC, one is taken from the text of grid
                        // column 2. For text like "Name (XY)", the part after the first '(' is
                        // taken, ')' is replaced, and the result is trimmed and lower-cased,
                        // giving "xy". Text without '(' is used as it is.
                        if (string.IsNullOrEmpty(dset.SourceMACAddress.Trim()) && !string.IsNullOrEmpty(syncGrdDataset[iDatasetSel, 2].Text.Trim()))
                        {
                            if (syncGrdDataset[iDatasetSel, 2].Text.Trim().Contains("("))
                            {
                                dset.SourceMACAddress = syncGrdDataset[iDatasetSel, 2].Text.Trim().Split('(')[1].ToLower().Replace(')', ' ').Trim();
                            }
                            else
                            {
                                dset.SourceMACAddress = syncGrdDataset[iDatasetSel, 2].Text.Trim();
                            }
                        }
                        // Configured items are removed before the dataset itself, so no mappings
                        // still point at its DAs.
                        DeleteConfiguredItems(dset);
                        // The GOOSE list key joins control block reference, dataset name and
                        // source MAC. The MAC filled in above is needed for this key to match.
                        if (m_GlobalVars.m_GooseIEDList.Contains(dset.ControlBlockRef + dset.DataSetName + dset.SourceMACAddress))
                        {
                            m_GlobalVars.m_GooseIEDList.Remove(dset.ControlBlockRef + dset.DataSetName + dset.SourceMACAddress);
                        }
                        m_GlobalVars.IEDColl.DeleteDataSet(dset.ControlBlockRef, dset.DataSetRef, dset.ApplicationID, dset.IEDName);
                        this.syncGrdDataset.Rows.RemoveRange(iDatasetSel, iDatasetSel);
                    }
                    // The tree is cleared and redrawn after a confirmed delete, even if the Tag
                    // was not a DataSet.
                    this.tlstvDataItems.Nodes.Clear();
                    this.tlstvDataItems.RefreshControl();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataset_ButtonClick", ex.Message, AppLog.LogTypes.AppError);
            }
        }
    }
}
