/*
 * Event handlers of a file browser form that keep its buttons, checkboxes and option groups in
 * step with the file list selection and the license type. Selecting one file whose type column is
 * not gsx2, gcx2 or dpjt enables the load and schema options and runs version validation on that
 * file's path. Selecting exactly two gsx2 files enables merging. Extension checkboxes change the
 * type filter and reload the folder listing, and a background worker restores the
 * look-in-subfolders setting from a saved file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using System.IO;

using System.Diagnostics;
using Obsaro;


namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // If the sender is not a ListView, lvw is null, and the exception from the next
                // line is caught and logged.
                ListView lvw = sender as ListView;

                // With nothing selected, every selection-dependent control is disabled and both
                // schema edition boxes are cleared.
                if (lvw.SelectedItems.Count == 0)
                {
                    btnMerge.Enabled = false;
                    btnFileBrowseOpenFile.Enabled = false;
                    ckbStd1.Checked = ckbStd2.Checked = false;
                    ckbStd1.Enabled = ckbStd2.Enabled = false;
                    grpSchemaValidation.Enabled = false;
                    gBox_PopOutTab.Enabled = false;
                }
                else
                {
                    btnFileBrowseOpenFile.Enabled = true;
                    if (lvw.SelectedItems.Count == 1)
                    {
                        // Sub-item 2 holds the file type and is compared in lower case, so "GSX2"
                        // and "gsx2" both match.
                        if (!(lvw.SelectedItems[0].SubItems[2].Text.ToLower().Equals("gsx2") ||
                            lvw.SelectedItems[0].SubItems[2].Text.ToLower().Equals("gcx2") ||
                            lvw.SelectedItems[0].SubItems[2].Text.ToLower().Equals("dpjt")))
                        {
                            gb_LoadOptions.Enabled = true;
                            ckbStd1.Enabled = ckbStd2.Enabled = true;
                            chckBoxClient.Checked = true;
                            // The path is built from sub-item 3 (folder) and sub-item 0 (name), so
                            // folder C:\data and name a.x give C:\data\a.x.
                            this.versionValidation(lvw.SelectedItems[0].SubItems[3].Text+"\\"+ lvw.SelectedItems[0].SubItems[0].Text);
                            grpSchemaValidation.Enabled = true;
                            gBox_PopOutTab.Enabled = true;
                        }
                        else
                        {
                            // For gsx2, gcx2 and dpjt files, every load, schema and pop-out option
                            // is cleared and locked.
                            ckbStd1.Checked = false;
                             ckbStd2.Checked = false;
                            ckbStd1.Enabled = ckbStd2.Enabled = false;
                            grpSchemaValidation.Enabled = false;
                            gBox_PopOutTab.Enabled = false;
                            chckBoxClient.Checked = chckBoxServer.Checked = chbSV.Checked = chkSVSim.Checked = chkPopOut.Checked = false;
                            gb_LoadOptions.Enabled = gBox_PopOutTab.Enabled = false;
                            if (lvw.SelectedItems.Cast<ListViewItem>().Where(i => i.SubItems[2].Text.ToLower().Equals("gsx2")).Count() == 2 && lvw.SelectedItems.Count == 2)
                            {
                                btnMerge.Enabled = true;
                            }
                            else
                            {
                                btnMerge.Enabled = false;
                            }
                        }
                    }
                    else if (lvw.SelectedItems.Cast<ListViewItem>().Where(i => i.SubItems[2].Text.ToLower().Equals("gsx2")).Count() == 2 && lvw.SelectedItems.Count == 2)
                    {
                        // Exactly two gsx2 items must be selected to enable merge; other
                        // multi-selections leave btnMerge in its previous state.
                        btnMerge.Enabled = true;
                    }
                }
                // This runs after the selection logic, so Base and BaseConcurrent licenses always
                // override the schema-validation and load options enabled above.
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
                {
                    chckBoxClient.Checked = chckBoxServer.Checked = chbSV.Checked = false;
                    grpSchemaValidation.Enabled = false;
                    gb_LoadOptions.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged with message and stack trace, so the user sees no
                // error.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ckbGooseOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The static flag mirrors the checkbox so other code can read the choice without this
            // form.
            GStaticVars.LoadGoose = ckbGooseOnly.Checked;
        }

        private void roundButton1_Click(object sender, EventArgs e)
        {
        }

        private void grpLoadItems_Enter(object sender, EventArgs e)
        {
        }

        #region SchemaValidation set Global Variable

        /// <summary>
        /// The two edition boxes are mutually exclusive: checking one unchecks the other, whose
        /// handler then does nothing because it only acts when checked.
        /// </summary>
        private void ckbStd1_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbStd1.Checked)
            {
                ckbStd2.Checked = false;
                // Unchecking a box never resets the edition value; only checking sets it.
                m_GlobalVar.SetSchemaEdition2Value(false);
            }
        }

        private void ckbStd2_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbStd2.Checked)
            {
                ckbStd1.Checked = false;
                m_GlobalVar.SetSchemaEdition2Value(true);
            }
        }

        #endregion

        private void ckbsed_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The checkbox and its extension go to AddorRemoveItems, and the listing is
                // reloaded so it matches the new filter.
                AddorRemoveItems(ckbsed, new string[] { "sed" });
                loadSubFolderFiles();
                // The search-pattern box is cleared after each filter change.
                chbSrchPtrn.Checked = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ckbiid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(ckbiid, new string[] { "iid" });
                loadSubFolderFiles();
                chbSrchPtrn.Checked = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnUserReports_Click(object sender, EventArgs e)
        {
            // The reports dialog gets the same m_GlobalVar object and blocks this form until it is
            // closed.
            frmUserReports userReports = new frmUserReports(m_GlobalVar);
            userReports.ShowDialog();
        }

        private void chkdpjt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(chkdpjt, new string[] { "dpjt" });
                loadSubFolderFiles();
                chbSrchPtrn.Checked = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void bgWorkerFileload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The first line of LookInSubFold.txt holds the setting: "1" turns subfolder
                // loading on and any other value turns it off.
                using (StreamReader reader = new StreamReader(GStaticVars.AppDataPath + "\\LookInSubFold.txt"))
                {
                    string option = reader.ReadLine();
                    // A missing file or an empty first line (ReadLine returns null) throws, and
                    // the empty catch leaves the checkbox unchanged.
                    if (option.Trim() == "1")
                    {
                        // The reader is closed before the folder files load, so the settings file
                        // is released for that work; the using block would close it again
                        // harmlessly.
                        reader.Close();
                        chkLookInSubFold.Checked = true;
                        loadSubFolderFiles();
                    }
                    else
                    {
                        chkLookInSubFold.Checked = false;
                        reader.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The designer component container is disposed only on explicit disposal, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
