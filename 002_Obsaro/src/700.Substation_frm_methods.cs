/*
 * Deletes the dataset on the current row of the dataset grid once the user confirms. The DataSet
 * object comes from the tag of cell 0 of that row. A blank source MAC address is first filled from
 * the grid text, because the m_GooseIEDList key joins ControlBlockRef, DataSetName and
 * SourceMACAddress. The dataset is then removed from the configured items, m_GooseIEDList, the IED
 * collection and the grid, and the data item tree is cleared. Errors are logged and not rethrown.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Windows.Forms;

using System.Xml.Serialization;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using LogicNP.CryptoLicensing;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        private static readonly object disCoverobj = new object();

        #region Methods

        private void DeleteDataset()
        {
            try
            {
                if (this.syncGrdDataset.Selections == null || this.syncGrdDataset.Selections.Count == 0)
                {
                    string message = "Please select a dataset to delete.";
                    // If the localized text cannot be loaded, the English message set above is
                    // shown.
                    try
                    {
                        string dllName = "Message_Labels";
                        string langsel = GStaticVars.GetLanguageResourceFile(dllName);
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(langsel, typeof(frmParent).Assembly);
                        message = rm.GetString("frmSubstationMethodsString2");//Retrivering mapping from langauage Label dll.
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                    System.Windows.Forms.MessageBox.Show(message, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                int rowIndex = this.syncGrdDataset.CurrentCell.RowIndex;
                int colIndex = this.syncGrdDataset.CurrentCell.ColIndex;
                // A row whose cell 0 has no tag holds no dataset, so the method returns without
                // asking.
                if (this.syncGrdDataset[rowIndex, 0].Tag == null)
                {
                    return;
                }

                if (MessageBox.Show(DatItemDelete, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataSet objDataset = this.syncGrdDataset[rowIndex, 0].Tag as DataSet;

                    if (objDataset != null)
                    {
                        // The grid text is copied only when the object's MAC is blank and the cell
                        // has text, so a stored address is never replaced.
                        if (string.IsNullOrEmpty(objDataset.SourceMACAddress.Trim()) && !string.IsNullOrEmpty(syncGrdDataset[rowIndex, this.macroSource_MAC_Address].Text.Trim()))
                        {
                            if (syncGrdDataset[rowIndex, this.macroSource_MAC_Address].Text.Trim().Contains("("))
                            {
                                // Takes the text after the first "(", lowercases it and drops the
                                // ")"; for example "IED1 (01-0C-CD)" gives "01-0c-cd".
                                objDataset.SourceMACAddress = syncGrdDataset[rowIndex, this.macroSource_MAC_Address].Text.Trim().Split(new char[] { '(' })[1].ToLower().Replace(')', ' ').Trim();
                            }
                            else
                            {
                                objDataset.SourceMACAddress = syncGrdDataset[rowIndex, this.macroSource_MAC_Address].Text.Trim();
                            }
                        }

                        DeleteConfiguredItems(objDataset);

                        // This key must be built after the MAC is filled, or it would not match
                        // the stored entry.
                        if (m_GlobalVars.m_GooseIEDList.Contains(objDataset.ControlBlockRef + objDataset.DataSetName + objDataset.SourceMACAddress))
                        {
                            m_GlobalVars.m_GooseIEDList.Remove(objDataset.ControlBlockRef + objDataset.DataSetName + objDataset.SourceMACAddress);
                        }

                        m_GlobalVars.IEDColl.DeleteDataSet(objDataset.ControlBlockRef, objDataset.DataSetRef, objDataset.ApplicationID, objDataset.IEDName);
                        // RemoveRange is given rowIndex as both ends, so only the current row is
                        // removed.
                        this.syncGrdDataset.Rows.RemoveRange(rowIndex, rowIndex);
                    }

                    // The tree is cleared even when the tag was not a DataSet, so its items no
                    // longer show.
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
    }
}
