/*
 * Deletes the dataset in the current grid row after the user confirms, and shifts item indexes
 * through a tree of data objects. DeleteDataset reads the DataSet from the row's first-cell Tag
 * and, if its source MAC is blank, fills it from the MAC column. It then removes the dataset's
 * configured items, its GOOSE list key and its IED collection entry, drops the row and clears the
 * data item tree. Errors are logged, not rethrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Syncfusion.Windows.Forms.Grid;

#endregion Using Directives

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region Configure GOOSE IED Methods

        /// <summary>
        /// Walks ParentDo and every nested DO. Each DA or inner DO whose DADOIndex is at least
        /// StartIndex moves by one, up if Increment is true and down if not. For example, with
        /// StartIndex 3 and Increment true, indexes 2, 3 and 5 become 2, 4 and 6.
        /// </summary>
        private void UpdateItemIndexFromInnerDOs(DO ParentDo, int StartIndex, bool Increment)
        {
            try
            {
                // Only DAs also move IndexInDataset, so their dataset position stays in step with
                // DADOIndex.
                for (int i = 0; i < ParentDo.DAs.Count; i++)
                {
                    if (ParentDo.DAs[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            ParentDo.DAs[i].DADOIndex = ParentDo.DAs[i].DADOIndex + 1;
                            ParentDo.DAs[i].IndexInDataset = ParentDo.DAs[i].IndexInDataset + 1;
                        }
                        else
                        {
                            ParentDo.DAs[i].DADOIndex = ParentDo.DAs[i].DADOIndex - 1;
                            ParentDo.DAs[i].IndexInDataset = ParentDo.DAs[i].IndexInDataset - 1;
                        }
                    }
                }

                for (int i = 0; i < ParentDo.InnerDO.Count; i++)
                {
                    if (ParentDo.InnerDO[i].DADOIndex >= StartIndex)
                    {
                        if (Increment)
                        {
                            ParentDo.InnerDO[i].DADOIndex = ParentDo.InnerDO[i].DADOIndex + 1;
                        }
                        else
                        {
                            ParentDo.InnerDO[i].DADOIndex = ParentDo.InnerDO[i].DADOIndex - 1;
                        }
                    }
                    // Recursion runs for every inner DO, shifted or not, since its children may
                    // still be at or past StartIndex.
                    UpdateItemIndexFromInnerDOs(ParentDo.InnerDO[i], StartIndex, Increment);
                }
            }
            catch (Exception Ex)
            {
                // An exception stops the walk partway, so some indexes may already have moved.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-UpdateItemIndexFromInnerDOs", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void DeleteDataset()
        {
            try
            {
                // With no grid selection the user is warned and nothing is deleted.
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                {
                    #region Language
                    // The English text stays in use if the language resource cannot be loaded.
                    string strMessage = @"Please select a dataset to delete.";
                    
                    try
                    {
                        string strLanguageFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager rm = new ResourceManager(strLanguageFile, typeof(frmParent).Assembly);

                        strMessage = rm.GetString("frmSubstationMethodsString2");
                    }
                    catch (Exception Ex)
                    {
                        LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                    } //End of Try Catch block

                    MessageBox.Show(strMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    #endregion

                    return;
                }
                // The row to delete comes from the current cell, not from the selection that was
                // just checked.
                int _row = syncGrdDataset.CurrentCell.RowIndex;
                // A row with no Tag holds no dataset, so there is nothing to delete.
                if (syncGrdDataset[_row, 0].Tag == null)
                    return;
                
                if (MessageBox.Show(DatItemDelete, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataSet deleteDataSet = syncGrdDataset[_row, 0].Tag as DataSet;
                    if (deleteDataSet != null)
                    {
                        // A blank SourceMACAddress is filled from the grid first, because the
                        // GOOSE list key built below includes it.
                        if (string.IsNullOrEmpty(deleteDataSet.SourceMACAddress.Trim()) && !string.IsNullOrEmpty(syncGrdDataset[_row, macroSource_MAC_Address].Text.Trim()))
                        {
                            // For "Port (AB:CD)", Split('(')[1] is "AB:CD)", which becomes "ab:cd"
                            // after lowering, replacing ')' and trimming.
                            if (syncGrdDataset[_row, macroSource_MAC_Address].Text.Trim().Contains("("))
                                deleteDataSet.SourceMACAddress = syncGrdDataset[_row, macroSource_MAC_Address].Text.Trim().Split('(')[1].ToLower().Replace(')',' ').Trim();
                            else
                                deleteDataSet.SourceMACAddress = syncGrdDataset[_row, macroSource_MAC_Address].Text.Trim();
                        }

                        // Configured items are removed before the dataset itself leaves the IED
                        // collection.
                        DeleteConfiguredItems(deleteDataSet);

                        // The key joins control block reference, dataset name and source MAC, and
                        // is removed only if present.
                        if (m_GlobalVars.m_GooseIEDList.Contains(deleteDataSet.ControlBlockRef + deleteDataSet.DataSetName + deleteDataSet.SourceMACAddress))
                            m_GlobalVars.m_GooseIEDList.Remove(deleteDataSet.ControlBlockRef + deleteDataSet.DataSetName + deleteDataSet.SourceMACAddress);

                        m_GlobalVars.IEDColl.DeleteDataSet(deleteDataSet.ControlBlockRef, deleteDataSet.DataSetRef, deleteDataSet.ApplicationID, deleteDataSet.IEDName);
                        //delete from Grid
                        syncGrdDataset.Rows.RemoveRange(_row, _row);
                    }
                    // The data item tree is cleared after any confirmed delete, even when the Tag
                    // is not a DataSet.
                    tlstvDataItems.Nodes.Clear();
                    tlstvDataItems.RefreshControl();
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataset_ButtonClick", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        /// <summary>
        /// Managed components are disposed only on an explicit dispose, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
