/*
 * Opens the file chosen in the browse window's file list or recently-opened list, as a single
 * selected row whose columns give the name (0), type (2) and folder (3). The click handler first
 * routes non-project types (anything but GCX2, GSX2, GCX, GSX, DPJT) through a normalised XML copy
 * in the temp folder, which is corrected and passed to remote IED discovery. It asks for
 * confirmation before a GCX-family load replaces an earlier one. LoadLocalConfiguration then
 * resets shared GOOSE editor state and calls OpenFile, which updates the recently-opened list and
 * its text store, checks the file exists and calls LoadFile. For project types OpenFile shows the
 * GOOSE configuration form and a success message, and it sets the main window title.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Syncfusion.Windows.Forms.Grid;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Data;

#endregion

namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        #region Private Control Events

        /// <summary>
        /// This Event Handler Is Raised whenever the user loads a file in Smart Com.
        /// </summary>
        /// <param name="sender">The object that raise this event.</param>
        /// <param name="e">The event data.</param>
        private void btnFileBrowseOpenFile_Click(object sender, EventArgs e)
        {
            // Any exception escaping the steps below is logged and the cursor reset; this outer
            // handler shows no message to the user.
            try
            {
                CustomListView cListView = null;
                // Tab 0 shows the folder's file list and any other tab uses the recently opened
                // list, so the button acts on whichever list is visible.
                if (tabFileBrws.SelectedIndex == 0)
                {
                    cListView = lstFiles;
                }
                else
                {
                    cListView = lstRecentlyOpenedFiles;
                }
                // An empty list, no selection or a negative index all leave silently, before the
                // cursor is changed.
                if (cListView.Items.Count == 0)
                    return;

                if (cListView.SelectedItems.Count == 0)
                    return;

                if (cListView.SelectedItems[0].Index < 0)
                    return;

                // Only one file can be opened at a time; with several rows selected the user is
                // told, and every selection is cleared so the next click starts from nothing.
                if (cListView.SelectedItems.Count > 1)
                {
                    MessageBox.Show(strSingleFile + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    foreach (ListViewItem itm in cListView.SelectedItems)
                    {
                        itm.Selected = false;
                    }
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                // Column 3 holds the folder and column 0 the file name, joined with a backslash to
                // form the full path.
                string file = cListView.SelectedItems[0].SubItems[3].Text.Trim() + "\\" + cListView.SelectedItems[0].SubItems[0].Text;

                // The temp copy keeps only the file name, so two files of the same name from
                // different folders map to the same temp path.
                string tempFileForComparing = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(file);

                // Column 2 holds the file type, compared in upper case; every type except the five
                // project types is treated as an XML configuration and goes through the temp-copy
                // path below.
                if (cListView.SelectedItems[0].SubItems[2].Text.ToUpper() != "GCX2" && cListView.SelectedItems[0].SubItems[2].Text.ToUpper() != "GSX2" && cListView.SelectedItems[0].SubItems[2].Text.ToUpper() != "GCX" && cListView.SelectedItems[0].SubItems[2].Text.ToUpper() != "GSX" && cListView.SelectedItems[0].SubItems[2].Text.ToUpper() != "DPJT")
                {
                    try
                    {
                        //Added for processing the text while parsing SCL files.
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, Load does not fetch external DTDs or entities that the
                        // file references.
                        xmlDoc.XmlResolver = null;
                        // Loading and re-saving writes a normalised copy to the temp folder; a
                        // file that is not well-formed throws here and ends in the SCL Error
                        // handler.
                        xmlDoc.Load(file);
                        xmlDoc.Save(tempFileForComparing);
                        // Size stays 0 when the temp copy cannot be found, which makes the next
                        // test fall through to the final existence check.
                        long lFileSize = 0;
                        if (System.IO.File.Exists(tempFileForComparing))
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(tempFileForComparing);
                            if (fi.Exists)
                                lFileSize = fi.Length;
                        }
                        // Size is compared in whole kilobytes: 5,120,000 bytes gives 5000 KB,
                        // under 25000, so fileCorrection rewrites the temp copy; 30,720,000 bytes
                        // gives 30000 KB, which skips correction and reaches the next branch.
                        if (System.IO.File.Exists(tempFileForComparing) && lFileSize / 1024 < 25000)
                        {
                            fileCorrection(tempFileForComparing);
                        }
                        else if (System.IO.File.Exists(tempFileForComparing) && lFileSize / 1024 > 10000)
                        {

                            // Reached only for copies of 25000 KB or more; the warning appears
                            // only when the server or simulator box is ticked, and answering No
                            // abandons the open before anything is loaded.
                            if (chckBoxServer.Checked == true || chkSVSim.Checked == true)
                            {
                                if (System.Windows.Forms.MessageBox.Show("The file being loaded has a bigger size (>10 MB); hence time of loading in simulator will be higher than normal. \nDo you want to proceed?", "File loading", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        // FileLoading receives the temp copy rather than the original, together
                        // with the type text and the standard-2 check box state.
                        if (System.IO.File.Exists(tempFileForComparing))
                        {
                            m_GlobalVar.m_RemoteIEDDiscovery.FileLoading(tempFileForComparing, cListView.SelectedItems[0].SubItems[2].Text, ckbStd2.Checked);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parse or load failures show the message with its stack trace, restore
                        // the cursor and stop before LoadLocalConfiguration runs.
                        MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "SCL Error");
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                // The GCX family (DPJT excluded) replaces the current configuration, so the user
                // confirms first when an earlier open has set the flag.
                if (cListView.SelectedItems[0].SubItems[2].Text.ToUpper() == "GCX2" || cListView.SelectedItems[0].SubItems[2].Text.ToUpper() == "GSX2" || cListView.SelectedItems[0].SubItems[2].Text.ToUpper() == "GCX" || cListView.SelectedItems[0].SubItems[2].Text.ToUpper() == "GSX")
                {
                    #region GCX2 File Exception
                    if (m_GlobalVar._loadedFileNotGCX_GSX)
                    {
                        string sMessage = "Loading GCX2 file will clear current configurations.\nDo you want to proceed?";
                        try
                        {
                            // The localised text replaces the English default when the resource
                            // lookup succeeds; any failure keeps the default.
                            string _LanguagePath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(_LanguagePath,
                                                                                typeof(frmParent).Assembly);
                            sMessage = rm.GetString("frmFileBrowseString1") + " \n" + rm.GetString("frmFileBrowseString4");
                        }
                        catch { }

                        if (System.Windows.Forms.MessageBox.Show(sMessage, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                    #endregion
                }

                // Set for every open that gets this far, whatever its type, so any later
                // GCX-family open asks for confirmation.
                m_GlobalVar._loadedFileNotGCX_GSX = true;
                LoadLocalConfiguration(cListView.SelectedItems[0]);
                // The version-2 flag is only ever set here, never cleared, when the standard-2 box
                // is ticked.
                if (ckbStd2.Checked)
                {
                    m_GlobalVar._IsVersion2Loaded = true;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnFileBrowseOpenFile_Click", ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the GOOSE editor's shared counters and the loaded GCS file name before calling
        /// OpenFile, because OpenFile later treats a non-empty sLoadedGCSFile as a file LoadFile
        /// produced; the finally restores the cursor even when OpenFile throws.
        /// </summary>
        private void LoadLocalConfiguration(ListViewItem lstItem)
        {
            try
            {
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                frmGOOSEEditorMain.repeatingstations = "";
                frmGOOSEEditorMain.sRepeatedIEDs = "";

                GStaticVars.sLoadedGCSFile = "";

                this.OpenFile(lstItem, false);
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-LoadLocalConfiguration", exp);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the file described by a list row; with IsNew true it skips the recent-list
        /// bookkeeping and the existence check and clears the substation form's file path.
        /// </summary>
        public void OpenFile(ListViewItem LstItem, bool IsNew)
        {
            // Declared outside the try so the finally can close whichever stream an exception left
            // open.
            System.IO.StreamWriter writer = null;
            System.IO.StreamReader reader = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The recent list is maintained only when opening from the file tab; opening from
                // the recent tab leaves its order and store unchanged.
                if (!IsNew && tabFileBrws.SelectedIndex == 0)
                {
                    bool bFileInRecent = false;
                    ListViewItem lItem = null;
                    foreach (ListViewItem itm in lstRecentlyOpenedFiles.Items)
                    {
                        // The tag holds the full path and is matched ignoring case against
                        // existing recent entries.
                        if (LstItem.Tag.ToString().Equals(itm.Tag.ToString(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            bFileInRecent = true;
                            break;
                        }
                    }
                    if (!bFileInRecent)
                    {
                        // A new entry copies columns 0 to 4 and the tag, then appends one line to
                        // RescentlyOpenFiles.txt in the application data folder.
                        lItem = lstRecentlyOpenedFiles.Items.Add(LstItem.SubItems[0].Text);
                        lItem.SubItems.Add(LstItem.SubItems[1].Text);
                        lItem.SubItems.Add(LstItem.SubItems[2].Text);
                        lItem.SubItems.Add(LstItem.SubItems[3].Text);
                        lItem.SubItems.Add(LstItem.SubItems[4].Text);
                        lItem.Tag = LstItem.Tag;

                        try
                        {
                            System.IO.FileInfo tempFile = new System.IO.FileInfo(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt");
                            if (!tempFile.Exists)
                            {
                                // Append mode creates the file when missing, so both branches end
                                // with the same kind of writer.
                                writer = new System.IO.StreamWriter(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt", true);
                            }
                            else
                            {
                                if (writer == null)
                                    writer = new System.IO.StreamWriter(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt", true);
                            }
                            // Each stored line has the form folder\name|yyyy/MM/dd HH:mm:ss, which
                            // the rewrite below splits on the bar.
                            writer.WriteLine(LstItem.SubItems[3].Text + @"\" + LstItem.SubItems[0].Text + "|" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                            writer.Flush();
                            tempFile = null;
                            writer.Close();
                            writer = null;
                        }
                        catch (Exception exp)
                        {
                            // A failed write to the store is logged and the open continues.
                            m_GlobalVar._ApplicationLog.AddNewLog("open file:", exp.Message, AppLog.LogTypes.Error);
                        }

                    }
                    else
                    {
                        // The file is already listed, so the store is rewritten with this entry
                        // moved to the top.
                        string strLine = string.Empty;

                        List<string> ls = new List<string>();

                        reader = new System.IO.StreamReader(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt");
                        while ((strLine = reader.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(strLine))
                            {
                                // Blank lines and lines whose path field exactly equals the tag
                                // are dropped; the rest keep their order.
                                if (!LstItem.Tag.ToString().Equals(strLine.Split('|')[0]))
                                {
                                    ls.Add(strLine);
                                }
                            }
                        }

                        // For stored lines A, B, C, reopening B yields B with the current time,
                        // then A, then C.
                        ls.Insert(0, LstItem.Tag.ToString() + "|" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                        // The reader must be closed first because the writer below overwrites the
                        // same file.
                        reader.Close();
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt"))
                        {
                            ls.ForEach(r => sw.WriteLine(r));
                        }
                        // The list is rebuilt from the rewritten store so its order matches the
                        // file.
                        lstRecentlyOpenedFiles.Items.Clear();
                        FillRecentlyOpenfiles();
                    }
                }
                if (!IsNew)
                {
                    // A missing file shows a message and stops before LoadFile, leaving the
                    // substation path unchanged.
                    System.IO.FileInfo FileToRead = new System.IO.FileInfo(LstItem.SubItems[3].Text + "\\" +
                                                                    LstItem.SubItems[0].Text);
                    if (!FileToRead.Exists)
                    {
                        this.Cursor = Cursors.Default;

                        MessageBox.Show(sFileExist + "!", frmParent.FailedMsgTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                        return;
                    }
                    else
                        frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath = LstItem.SubItems[3].Text + "\\" +
                                                                                LstItem.SubItems[0].Text;
                }
                else
                {
                    frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath = "";
                }

                // The configuration form is placed at the top of its container before loading.
                frmParent.m_frmGOOSEConfig.Top = 0;

                if (LstItem != null)
                {
                    // Live data tabular is flagged for reload only when LoadFile reports success;
                    // a failed load ends here, without the success message.
                    if (LoadFile(LstItem.SubItems[3].Text + "\\" + LstItem.SubItems[0].Text, LstItem.SubItems[2].Text,
                                frmParent.m_frmGOOSEConfig))
                        m_GlobalVar.reloadLiveDataTabular = true;
                    else
                        return;
                }
                else
                    frmParent.m_frmGOOSEConfig.TabIndex = 0;

                if (LstItem != null)
                {
                    // Project types bring up the GOOSE message tab and configuration form, and any
                    // error text LoadFile left in gsx_gcxFileLoadError is shown as a warning.
                    if (LstItem.SubItems[2].Text.ToUpper() == "GCX2" || LstItem.SubItems[2].Text.ToUpper() == "GSX2" || LstItem.SubItems[2].Text.ToUpper() == "DPJT" || LstItem.SubItems[2].Text.ToUpper() == "GCX" || LstItem.SubItems[2].Text.ToUpper() == "GSX")
                    {
                        #region Loading GCX
                        LstItem.Selected = false;
                        (this.ParentForm as frmParent).ShowGOOSEMessageTab();
                        frmParent.m_frmGOOSEConfig.Show();
                        frmParent.m_frmGOOSEConfig.BringToFront();

                        if (m_GlobalVar.gsx_gcxFileLoadError != "")
                        {                            
                            System.Windows.Forms.MessageBox.Show(m_GlobalVar.gsx_gcxFileLoadError, "File Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // A non-empty name here was set during LoadFile, since
                        // LoadLocalConfiguration cleared it; its XML becomes the GOOSE widget
                        // document.
                        if (GStaticVars.sLoadedGCSFile.Length > 0)
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.XmlResolver = null;
                            xDoc.Load(GStaticVars.sLoadedGCSFile);
                            m_GlobalVar.XmlDocForGooseWidget = xDoc;
                            xDoc = null;
                        }

                        string _messageText = "File loaded successfully";
                        try
                        {
                            string _LanguagePath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(_LanguagePath,
                                                                                typeof(frmParent).Assembly);
                            _messageText = rm.GetString("frmFileBrowseString2");
                        }
                        catch { }
                        // Cleared again so the next open starts with no GCS file.
                        GStaticVars.sLoadedGCSFile = "";

                        // DefaultDesktopOnly shows the box on the active desktop rather than owned
                        // by this form.
                        System.Windows.Forms.MessageBox.Show(_messageText, "61850 Test", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                        this.Cursor = Cursors.Default;

                        #endregion
                    }
                    else
                    {
                        // Other types only lose their selection; no form is shown and no message
                        // appears.
                        LstItem.Selected = false;
                    }
                }
                if (LstItem != null)
                {
                    try
                    {
                        string extention = "";
                        // The title follows the substation path's extension, which is empty for
                        // new files, so they are titled Untitled.
                        if (frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath != "")
                        {
                            extention = System.IO.Path.GetExtension(frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath);
                        }

                        if (extention.ToUpper() == ".GCX2" || extention.ToUpper() == ".GSX2" || extention.ToUpper() == ".DPJT" || extention.ToUpper() == ".GCX" || extention.ToUpper() == ".GSX")
                        {
                            this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- " +
                                                   LstItem.SubItems[0].Text;
                        }
                        else
                            this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- " + "Untitled";
                    }
                    catch (Exception ex)
                    {
                        this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- " + "Untitled";
                    }
                }
                else
                {
                    try
                    {
                        this.ParentForm.Text = GStaticVars.sApplicationTitle;
                    }
                    catch (Exception ex)
                    {
                        this.ParentForm.Text = GStaticVars.sApplicationTitle;
                    }
                }
            }
            catch (Exception exp)
            {
                // Failures anywhere in the open are logged and shown to the user with the failure
                // title.
                m_GlobalVar._ApplicationLog.AddNewLog("Search files:", exp.Message, AppLog.LogTypes.AppError);
                MessageBox.Show(exp.Message, frmParent.FailedMsgTitle);
            }
            finally
            {
                try
                {
                    // Only streams still open after an exception remain here; the normal paths
                    // have already closed and cleared them.
                    if (writer != null)
                    {
                        writer.Flush();
                        writer.Close();
                        writer.Dispose();
                    }
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // The cursor is restored on every exit, including the early returns above.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
