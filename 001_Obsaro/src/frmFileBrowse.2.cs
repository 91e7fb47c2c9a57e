/*
 * Handles the file tasks of the browse window: pasting copied or cut files into the folder
 * selected in the tree, deleting the files picked in the list, filling tree nodes with subfolders,
 * clearing the recently opened list, reacting to a new tree selection, and merging two gsx2 files.
 * Paste puts the selected node's Tag path in Destination and passes it, with the shared Source
 * array, to CopyOperation. In CopyOperation the bCutStatus and bCopyStatus flags choose between
 * moving and copying. Paste and tree selection then both refill the file list through
 * AddDirectoriesAndFilesToListView and uncheck the subfolder box. FillDataTablesForMerging reads
 * an SCL configuration file into a control block table and a dataset item table. Failures inside
 * each method are caught and either logged or shown in a message box, not thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.XPath;


namespace Obsaro
{
    //-------------------------------------------------------
    // This form contains all the utilities related to the
    // File Operations. The buttons in this window are binded
    // with functions pertaining to the buttons
    //-------------------------------------------------------
    public partial class frmFileBrowse :Form
    {

        /// <summary>
        /// called when File-Browse-Paste is
        /// selected.
        /// </summary>
        void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The paste target comes from the tree, not the file list, so with no selected
                // node there is no folder to paste into and the method stops after telling the
                // user.
                if (trvFolderExp.SelectedNode == null)
                {
                    MessageBox.Show(strSelectPath + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //----------------Selected ITEM  -------------------
                Destination = trvFolderExp.SelectedNode.Tag.ToString();
                // Destination is the selected node's Tag text, a folder path; CopyOperation uses
                // it with the Source array and returns quietly if either one is empty.
                CopyOperation(Source, Destination);

                // The destination folder is listed again whether or not every file made it, so the
                // list shows whatever is on disk after the copy.
                AddDirectoriesAndFilesToListView(Destination, true, false);

                // Unchecked so that the check box matches the plain listing of a single folder
                // that was just drawn.
                chkLookInSubFold.Checked = false;
            }
            catch (Exception ex)
            {
                // A selected node whose Tag is null makes ToString throw, and that error is logged
                // here without a message to the user.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-pasteToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// CopyOperation: Called when the file has
        /// to be copied or cut or pasted from one 
        /// destination to the other.
        /// </summary>
        /// <param name="SourceFile"></param>
        /// <param name="Destination"></param>
        private void CopyOperation(string[] SourceFile, string Destination)
        {
            try
            {
                // A null or empty source array, or an empty destination, ends the method at once
                // with no message to the user.
                if (SourceFile == null)
                {
                    return;
                }
                if (SourceFile.Length == 0)
                {
                    return;

                }
                if (Destination == "")
                {
                    return;
                }
                // Files are handled one at a time; a No answer, a missing source or a same-path
                // clash below returns from the whole method, so files later in the array are left
                // untouched.
                for (int iFilecount = 0; iFilecount < SourceFile.Length; iFilecount++)
                {
                    int Slength;
                    int charIndex;
                    Slength = SourceFile[iFilecount].Length;
                    // The file name is the text after the last backslash: for "C:\a\b.txt" the
                    // index is 4 and the length 10, so Substring(5, 5) gives "b.txt"; with no
                    // backslash the index is -1 and the whole path is kept.
                    charIndex = SourceFile[iFilecount].LastIndexOf('\\');
                    string StrFileName = SourceFile[iFilecount].Substring(charIndex + 1, (Slength - charIndex - 1));

                    // Doubled backslashes in the folder path are collapsed first, so "C:\\Data"
                    // plus "b.txt" becomes "C:\Data\b.txt".
                    string destinationFile = Destination.Replace(@"\\", @"\") + @"\" + StrFileName;
                    bool bAlreadyFileExist = false;
                    FileInfo sourceFileInfo = new FileInfo(SourceFile[iFilecount]);
                    FileInfo destinationFileInfo = new FileInfo(destinationFile);

                    //----------------If Readonly file----------------
                    try
                    {
                        // Reading IsReadOnly on a source that no longer exists throws
                        // FileNotFoundException, handled below; if the user agrees, the read-only
                        // flag is cleared on the source file itself before it is copied or
                        // deleted.
                        if (sourceFileInfo.IsReadOnly)
                        {
                            if (MessageBox.Show(strReadOnlyMessage + StrFileName, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                            {
                                return;
                            }
                            sourceFileInfo.IsReadOnly = false;
                        }
                    }
                    catch (FileNotFoundException fex)
                    {
                        // Shows the exception text and ends the run, so a vanished file stops
                        // every file after it as well.
                        MessageBox.Show(fex.Message.ToString(), frmParent.informationMsgTitle);
                        return;
                    }
                    //----We should not copy same file to again in to save him
                    //------------so I put this condition------------- 

                    if (sourceFileInfo.FullName == destinationFileInfo.FullName)
                    {
                        // FullName gives full paths for both sides, so pasting a file back into
                        // its own folder is caught here and the run stops before File.Copy could
                        // aim at its own source.
                        MessageBox.Show(SourceSame + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The user is asked once for each file that already exists at the target; Yes
                    // sets bAlreadyFileExist, which sends a cut down the delete-first branch
                    // below.
                    if (File.Exists(destinationFile))
                    {
                        if (MessageBox.Show(strReplaceMessage + ".", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            return;
                        }
                        bAlreadyFileExist = true;
                    }
                    // A cut is done as a copy followed by a delete of the source, not as a move,
                    // so a failure between the two steps leaves the source in place.
                    if (bCutStatus)
                    {
                        // If the copy fails the source is not deleted; if only the delete fails, a
                        // message is shown and the file now sits in both folders.
                        if (!bAlreadyFileExist)
                        {
                            try
                            {
                                File.Copy(SourceFile[iFilecount], destinationFile, true);
                                try
                                {
                                    File.Delete(SourceFile[iFilecount]);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message.ToString(), frmParent.informationMsgTitle);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString(), frmParent.informationMsgTitle);
                            }
                        }
                        else
                        {
                            try
                            {
                                try
                                {
                                    // The existing destination loses its read-only flag and is
                                    // deleted before the copy. The inner catch takes only
                                    // FieldAccessException; any other error here goes to the outer
                                    // catch, which skips both the copy and the source delete.
                                    destinationFileInfo.IsReadOnly = false;
                                    File.Delete(destinationFile);
                                }
                                catch (System.FieldAccessException fex)
                                {
                                    MessageBox.Show(fex.Message.ToString(), frmParent.informationMsgTitle);
                                }
                                // Overwrite is passed as true even though the old target was just
                                // deleted, so the copy still runs if that delete was skipped by
                                // the inner catch.
                                File.Copy(SourceFile[iFilecount], destinationFile, true);
                                File.Delete(SourceFile[iFilecount]);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString(), frmParent.informationMsgTitle);
                            }
                        }
                    }
                    // In copy mode the overwrite flag is true, so a target the user agreed to
                    // replace is written over in place; an error on one file is shown and the loop
                    // moves on to the next.
                    if (bCopyStatus)
                    {
                        try
                        {
                            File.Copy(SourceFile[iFilecount], destinationFile, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString(), frmParent.informationMsgTitle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-file handlers, such as a path FileInfo rejects, are
                // logged, and the files after that point are not processed.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-CopyOperation", ex);
            }
        }


        /// <summary>
        /// called when File-Browse-Delete  is
        /// selected.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int i;
            try
            {
                // Deletion works on the list selection, not the tree, so with no selected rows the
                // user is told and nothing happens.
                if (lstFiles.SelectedItems.Count == 0)
                {
                    MessageBox.Show(SelectAFile + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Full paths are read from the row Tags before the confirmation, one per selected
                // row in selection order.
                string[] FileToDelete = new string[lstFiles.SelectedItems.Count];
                for (i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    FileToDelete[i] = lstFiles.SelectedItems[i].Tag.ToString();
                }
                if (MessageBox.Show(strDeleteMessage, frmParent.informationMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Rows are removed only after DeleteFiles returns; if it throws, the catch below
                // runs and every row stays in the list.
                DeleteFiles(FileToDelete);

                // Removing an item also drops it from SelectedItems, so walking from the last
                // index down keeps each remaining index valid; a forward loop would skip every
                // second row.
                for (i = lstFiles.SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem tObj;
                    tObj = lstFiles.SelectedItems[i];
                    lstFiles.Items.Remove(tObj);
                }
            }

            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-deleteToolStripMenuItem_Click", ex);
            }
            finally
            {
                // Runs in finally so the list is redrawn after both a successful delete and a
                // logged failure.
                lstFiles.Refresh();
            }
        }


        /// <summary>
        /// AddDirectories : Fills the given tree node with
        /// the sub folders of the given path.
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="n"></param>
        private void AddDirectories(string strPath, TreeNode n)
        {
            string Path = "";
            try
            {
                Path = strPath;
                // Doubled backslashes are collapsed, so "C:\\Data" is read as "C:\Data".
                Path = Path.Replace(@"\\", @"\");
                // Existing children are cleared first, so calling this again on the same node
                // replaces its subfolders instead of adding duplicates; if the folder cannot be
                // read, the node is left empty and the error is logged.
                n.Nodes.Clear();
                DirectoryInfo directoryInfoObj = new DirectoryInfo(Path);
                foreach (DirectoryInfo folder in directoryInfoObj.GetDirectories())
                {
                    int Slength;
                    int charIndex;

                    Slength = folder.FullName.Length;
                    charIndex = folder.FullName.LastIndexOf('\\');
                    // Only the last path segment becomes the node text, so "C:\Data\Logs" adds a
                    // child named "Logs"; no Tag is set on the new node here.
                    n.Nodes.Add(folder.FullName.Substring(charIndex + 1, Slength - charIndex - 1));
                }
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddDirectories", ex);
            }
        }

        /// <summary>
        /// called when btnClear is pressed.
        /// This is to clear the Recently opened files
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The list is emptied before the file is touched, so the window shows no entries
                // even if deleting the file then fails.
                lstRecentlyOpenedFiles.Items.Clear();
                // The stored list lives in a text file under AppDataPath; when that file does not
                // exist only the on-screen list is cleared.
                FileInfo fileobjSetting = new FileInfo(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt");
                if (fileobjSetting.Exists)
                {
                    fileobjSetting.Delete();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnClear_Click", ex);
            }

        }


        /// <summary>
        /// Called when after the selection of a
        /// node from the tree control changes.
        /// </summary>
        private void trvFolderExp_AfterSelect(object sender, TreeViewEventArgs e)
        {

            try
            {
                // The wait cursor is set back in finally, so it is restored after a logged error
                // as well.
                Cursor = Cursors.WaitCursor;
                //---------------Display the files ------------
                //---------- that resides under the selected folder-------
                if (trvFolderExp.SelectedNode.Tag != null)
                {
                    // strPathNew gets the raw Tag text before doubled backslashes are collapsed,
                    // while the text box below gets the collapsed form.
                    strPathNew = trvFolderExp.SelectedNode.Tag.ToString();
                    AddDirectoriesAndFilesToListView(trvFolderExp.SelectedNode.Tag.ToString(), true, false);
                    // sLoaderFolder and the saved default path both copy txtBrowse.Text, so this
                    // assignment has to come before them.
                    txtBrowse.Text = trvFolderExp.SelectedNode.Tag.ToString().Replace(@"\\", @"\");
                    GStaticVars.sLoaderFolder = txtBrowse.Text;
                    chkLookInSubFold.Checked = false;
                    //-------------Fill the sub folder of the selected node---
                    //-------This is to update the current folder----
                    trvFolderExp.FillSubFolder(e.Node);
                    // Saves the shown folder as the DefaultPath setting; it runs after
                    // FillSubFolder, so an error while filling subfolders skips the save and is
                    // only logged.
                    m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, txtBrowse.Text);
                }
                else
                {
                    // A node with no Tag has no folder behind it, so the file list is simply
                    // emptied.
                    lstFiles.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                // Errors go to the log only; the user sees no message for a failed selection.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-trvFolderExp_AfterSelect", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Merge Function
        /// <summary>
        /// This function serves merging the selected gsx2 files from the 
        /// list control into a single gsx2 file.
        /// </summary>
        private void btnMerge_Click(object sender, System.EventArgs e)
        {

            try
            {
                // The merge takes exactly two files, no more and no fewer; any other count ends
                // with a message.
                if (lstFiles.SelectedItems.Count != 2)
                {
                    MessageBox.Show(Merge2gsx2 + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                {
                    // The third column of each selected row is compared case-insensitively with
                    // "gsx2"; one row that does not match clears the whole selection and stops the
                    // merge.
                    if (lstFiles.SelectedItems[i].SubItems[2].Text.ToLower() != "gsx2")
                    {
                        MessageBox.Show(MergeOnly + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        foreach (ListViewItem item in lstFiles.SelectedItems)
                        {
                            item.Selected = false;
                        }
                        return;
                    }
                }
                frmMergeOption dlgMerge = new frmMergeOption();
                // On OK, bUseLatest is first reset to false and is set to true only when the
                // chosen option is EntireDataSet; Cancel returns before any file is asked for.
                if (dlgMerge.ShowDialog() == DialogResult.OK)
                {
                    bUseLatest = false;
                    if (GSXFileCreator.Options == GSXFileCreator.MergeOption.EntireDataSet)
                    {
                        bUseLatest = true;
                    }
                }
                else
                {
                    return;
                }
                string FileName;
                // The save dialog offers gsx2 files first and all files second; a null or empty
                // name ends the method with no merge.
                FileName = DialogBoxHelper.SaveFileDialog(".gsx2 (Configuration Files)|*.gsx2|(All)|*.*");

                if (FileName == null || FileName.Length == 0)
                {
                    return;
                }
                // The first selected row's path goes in as the first input and the second row's as
                // the second, with the output name and the bUseLatest choice.
                GSXMergeHelper MergeObj = new GSXMergeHelper();
                MergeObj.MergeFiles(lstFiles.SelectedItems[0].Tag.ToString(),
                    lstFiles.SelectedItems[1].Tag.ToString(), FileName, bUseLatest);
            }
            catch (Exception ex)
            {
                // Failures, including any raised inside the merge itself, are logged and not shown
                // to the user.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnMerge_Click", ex);
            }
        }
        #endregion  
         
        
        #region Testing App
        /// <summary>
        /// Reads the control blocks and their dataset items from the given file,
        /// returns the control block table as the first element and the dataset item table as the second element.
        /// Returns null when the file cannot be read.
        /// </summary>

        private System.Data.DataTable[] FillDataTablesForMerging(string strFileName)
        {
            try
            {
                // Both slots start as null; an empty file name returns this array with two nulls,
                // while a failure returns null itself, so callers have to check both cases.
                System.Data.DataTable[] contentTables = new System.Data.DataTable[2];


                if (strFileName == "")
                {
                    return contentTables;
                }


                // Working values for the current control block; most are reset before each block
                // below, but timeStamp is never assigned in this method and stays empty in every
                // row.
                string cbName = "";
                string datSet = "";
                string appName = "";
                string timeStamp = "";
                string stateChangeNo = "";
                string seqNo = "";
                string simulateBit = "";
                string revisionNo = "";
                string needComm = "";
                string dstAddress = "";
                string ID = "";
                string msgType = "";
                string showLiveData = "0";
                string MinTime = "0";
                string MaxTime = "0";
                string Multiplier = "2";
                string VLANID = "";
                string VLANPriority = "";
                string GuidId = "";
                string ObjRef = "";
                string LdInst = "";
                string IEDName = "";
                string SCLdatSet = "";
                string DatasetName = "";

                // Both tables hold text columns and get rows as object arrays matched by position,
                // so the order of these Add calls is what each Rows.Add call below depends on.
                System.Data.DataTable controlblockTable = new System.Data.DataTable();
                System.Data.DataTable datasetItemTable = new System.Data.DataTable();
                controlblockTable.Columns.Add("Cotrolblock Name");
                controlblockTable.Columns.Add("DatasetName");
                controlblockTable.Columns.Add("ApplicationID");
                controlblockTable.Columns.Add("TimeStamp");
                controlblockTable.Columns.Add("State Change No");
                controlblockTable.Columns.Add("SeqNo");
                controlblockTable.Columns.Add("Simulate Bit");
                controlblockTable.Columns.Add("Config Rev");
                controlblockTable.Columns.Add("Need Comm");
                controlblockTable.Columns.Add("Dest MAC addr");
                controlblockTable.Columns.Add("GOOSE AppID");
                controlblockTable.Columns.Add("NoOfDataItems");
                controlblockTable.Columns.Add("MSgType");
                controlblockTable.Columns.Add("IsNew");
                controlblockTable.Columns.Add("ShowLiveData");
                controlblockTable.Columns.Add("VLANID");
                controlblockTable.Columns.Add("VLANProirity");
                controlblockTable.Columns.Add("GUID");
                controlblockTable.Columns.Add("DtSet");
                controlblockTable.Columns.Add("IEDName");
                controlblockTable.Columns.Add("LdeviceName");
                controlblockTable.Columns.Add("PhaseID");
                // These defaults apply only to rows that supply fewer values; both control block
                // Rows.Add calls below give all 25 values, and the Multiplier variable itself
                // starts at "2".
                controlblockTable.Columns.Add("MinTime").DefaultValue = "0";
                controlblockTable.Columns.Add("MaxTime").DefaultValue = "0";
                controlblockTable.Columns.Add("MultiPler").DefaultValue = "0";


                // The dataset item table has 18 text columns followed by eight integer structure
                // columns that default to 0.
                datasetItemTable.Columns.Add("DatasetName");
                datasetItemTable.Columns.Add("DataItemName");
                datasetItemTable.Columns.Add("DataType");
                datasetItemTable.Columns.Add("Value");
                datasetItemTable.Columns.Add("IsNew");
                datasetItemTable.Columns.Add("ShowLiveData");
                datasetItemTable.Columns.Add("DefualtLabel");
                datasetItemTable.Columns.Add("DefualtValue");
                datasetItemTable.Columns.Add("SetInput");
                datasetItemTable.Columns.Add("SetOutput");
                datasetItemTable.Columns.Add("AssignedOutputCnt");
                datasetItemTable.Columns.Add("AssignedInputCnt");
                datasetItemTable.Columns.Add("SlNo");
                datasetItemTable.Columns.Add("MsgItemNo");
                datasetItemTable.Columns.Add("ApplicationID");
                datasetItemTable.Columns.Add("doName");
                datasetItemTable.Columns.Add("SCLDetail");
                datasetItemTable.Columns.Add("CotrolblockName");
                // Values added to these Int32 columns are converted from text, which is why empty
                // strings are replaced with "0" before rows are added; a row that stops before
                // these columns gets 0 in each.
                datasetItemTable.Columns.Add("StructureNextLev0", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev1", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev2", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev3", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev4", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev5", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev6", System.Type.GetType("System.Int32")).DefaultValue = 0;
                datasetItemTable.Columns.Add("StructureNextLev7", System.Type.GetType("System.Int32")).DefaultValue = 0;


                XmlDocument configDoc = new XmlDocument();
                // A missing or malformed file makes Load throw, which ends the method through the
                // outer catch with null.
                configDoc.Load(strFileName);

                // SlNo counts items across the whole file from 1, MsgItemNo counts them from 0,
                // Slno2 counts items within one control block, and ItemTotal grows by 2 for each
                // item.
                int SlNo = 0;
                int MsgItemNo = 0;
                int ItemTotal = 0;
                int Slno2 = 0;
                XmlNodeList list = null;
                XmlNodeList xmlnodeAddress = null;

                // local-name() tests match elements whatever namespace prefix the file uses.
                string xPathAddress = "/*[local-name()='SCL']/*[local-name()='IED']";

                XmlNodeList nodeListloop = configDoc.SelectNodes(xPathAddress);

                // iIED runs from 1 to the IED count because XPath positions start at 1; it goes
                // into the [n] predicates as it is, while Item() needs iIED - 1.
                for (int iIED = 1; iIED != nodeListloop.Count + 1; iIED++)
                {
                    try
                    {
                        // An IED without a name attribute is logged here and keeps the previous
                        // IED's name, or the empty start value for the first one.
                        IEDName = nodeListloop.Item(iIED - 1).Attributes["name"].Value;
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }

                    // Gathers the GOOSE control blocks under LN0 in every LDevice of the current
                    // IED; an IED without any is skipped.
                    XmlNodeList GsseControlNodeList = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIED.ToString() + "]/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl']");
                    if (GsseControlNodeList.Count > 0)
                    {
                        for (int iGsseControl = 0; iGsseControl < GsseControlNodeList.Count; iGsseControl++)
                        {
                            // The GSEControl's parent is LN0 and its grandparent is the LDevice,
                            // whose inst attribute gives LdInst.
                            LdInst = GsseControlNodeList.Item(iGsseControl).ParentNode.ParentNode.Attributes.GetNamedItem("inst").Value;

                            // For IED "IED1", LdInst "LD0" and block name "gcb1" this gives
                            // "IED1LD0/LLN0$GO$gcb1"; with datSet "DS1" the dataset name below is
                            // "IED1LD0/LLN0$DS1".
                            ObjRef = IEDName + LdInst + "/LLN0$GO$" + GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("name").Value;

                            DatasetName = IEDName + LdInst + "/LLN0$" + GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("datSet").Value;

                            cbName = GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("name").Value;
                            datSet = GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("datSet").Value;

                            SCLdatSet = "";

                            // SCLdatSet keeps the text after the last "$": "LLN0$DS1" gives "DS1",
                            // "DS1$" gives an empty string, and "DS1" without any "$" is kept
                            // whole.
                            if (datSet.Contains("$"))
                            {
                                if (datSet.Length - 1 > datSet.LastIndexOf("$"))
                                {
                                    SCLdatSet = datSet.Substring(datSet.LastIndexOf("$") + 1);
                                }
                                else
                                {
                                    SCLdatSet = "";
                                }
                            }
                            else
                            {
                                SCLdatSet = datSet;
                            }


                            // A block whose application ID, reference and dataset name are already
                            // in the table is skipped along with all of its items.
                            appName = GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("appID").Value;
                            DataRow[] rows;
                            rows = controlblockTable.Select("ApplicationID = '" + appName
                                + "' and [Cotrolblock Name] = '" + ObjRef + "' and DatasetName= '" + DatasetName + "' ");
                            if (rows.Length <= 0)
                            {
                                try
                                {
                                    // A missing confRev makes GetNamedItem return null and the
                                    // Value read throw, so the revision falls back to "0".
                                    revisionNo = GsseControlNodeList.Item(iGsseControl).Attributes.GetNamedItem("confRev").Value;
                                }
                                catch
                                {
                                    revisionNo = "0";
                                }

                                // Addresses are matched by cbName within the ConnectedAP whose
                                // iedName is the name of the current IED.
                                xmlnodeAddress = configDoc.SelectNodes("/*[local-name()='SCL']" +
                                        " /*[local-name()='Communication']/*[local-name()='SubNetwork']" +
                                        " /*[local-name()='ConnectedAP'][@iedName = /*[local-name()='SCL']/*[local-name()='IED'][" + iIED.ToString() + "]/@name]" +
                                        "  /*[local-name()='GSE'][@cbName='" + cbName + "']/*[local-name()='Address']/*[local-name()='P']");

                                // When the communication section has no matching GOOSE address, the
                                // address parameters are looked up under the control block's own
                                // Private element instead, matched by datSet.
                                if (xmlnodeAddress.Count == 0)
                                {
                                    xmlnodeAddress = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIED.ToString() + "]/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl'][@datSet = '" + datSet + "']/*[local-name()='Private']" +
                                        " /*[local-name() = 'Address']/*[local-name()='P']");
                                }

                                // Only the four listed P types are read; any other type is
                                // ignored. The address and private values are reset per control
                                // block, so a block with no address or private info gets the
                                // starting values.
                                VLANID = "";
                                VLANPriority = "";
                                dstAddress = "";
                                ID = "";
                                stateChangeNo = "";
                                seqNo = "";
                                simulateBit = "";
                                needComm = "";
                                msgType = "";
                                showLiveData = "0";
                                MinTime = "0";
                                MaxTime = "0";
                                Multiplier = "2";
                                // A later P of the same type overwrites an earlier one; a P
                                // without a type attribute throws here and ends the whole read
                                // through the outer catch.
                                for (int iPs = 0; iPs < xmlnodeAddress.Count; iPs++)
                                {
                                    switch (xmlnodeAddress.Item(iPs).Attributes["type"].Value)
                                    {

                                        case "VLAN-ID":
                                            {
                                                VLANID = xmlnodeAddress.Item(iPs).InnerText;
                                                break;
                                            }
                                        case "VLAN-PRIORITY":
                                            {
                                                VLANPriority = xmlnodeAddress.Item(iPs).InnerText;
                                                break;
                                            }
                                        case "MAC-Address":
                                            {
                                                dstAddress = xmlnodeAddress.Item(iPs).InnerText;
                                                break;
                                            }
                                        case "APPID":
                                            {
                                                ID = xmlnodeAddress.Item(iPs).InnerText;
                                                break;
                                            }

                                    }
                                }

                                // The ID is numbered from the rows already in the table: with four
                                // control block rows the next one gets "Dtset0005".
                                GuidId = "Dtset" + String.Format("{0:0000}", (controlblockTable.Rows.Count + 1));
                                try
                                {
                                    // The private DataSetInfo is always looked up under the first
                                    // IED, whatever iIED is, by the full dataset name.
                                    XmlNode PrivateNode = configDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + DatasetName + "']");

                                    if (PrivateNode != null)
                                    {
                                        // Values are taken from the DataSetInfo attributes by
                                        // position, not by name, so the attribute order in the
                                        // file decides which value goes to which field; any
                                        // exception is logged and the values reset above remain.
                                        if (PrivateNode.Attributes.Count >= 1)
                                        {
                                            stateChangeNo = PrivateNode.Attributes[1].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 2)
                                        {
                                            seqNo = PrivateNode.Attributes[2].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 3)
                                        {
                                            simulateBit = PrivateNode.Attributes[3].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 4)
                                        {
                                            revisionNo = PrivateNode.Attributes[4].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 5)
                                        {
                                            needComm = PrivateNode.Attributes[5].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 6)
                                        {
                                            showLiveData = PrivateNode.Attributes[6].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 8)
                                        {
                                            msgType = PrivateNode.Attributes[8].Value;


                                            // A GSSE or GSE message type replaces the dataset
                                            // label with "(GSSE)", the same marker the GSSE rows
                                            // at the end of this method use.
                                            if (msgType.ToUpper() == "GSSE" || msgType.ToUpper() == "GSE" )
                                            {
                                                SCLdatSet = "(GSSE)";
                                            }

                                        }
                                        if (PrivateNode.Attributes.Count >= 9)
                                        {
                                            MinTime = PrivateNode.Attributes[9].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 10)
                                        {
                                            MaxTime = PrivateNode.Attributes[10].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 11)
                                        {
                                            Multiplier = PrivateNode.Attributes[11].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 12)
                                        {
                                            IEDName = PrivateNode.Attributes[12].Value;
                                        }
                                        if (PrivateNode.Attributes.Count >= 13)
                                        {
                                            LdInst = PrivateNode.Attributes[13].Value;
                                        }



                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                }
                                // Selects the FCDA members of the dataset whose name equals
                                // datSet, in any LDevice of the current IED.
                                list = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIED.ToString() + "] " +
                                            "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'] " +
                                            "/*[local-name()='LN0']/*[local-name()='DataSet'][@ name='" + datSet + "']/*[local-name()='FCDA']");
                                // Slno2 and ItemTotal restart for each control block, while SlNo
                                // and MsgItemNo keep counting across blocks.
                                Slno2 = 0;
                                ItemTotal = 0;
                                foreach (XmlNode node in list)
                                {

                                    // Private item details are matched by doName under the first
                                    // IED, and only the first match is used.
                                    XmlNodeList Pnodes = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'] " +
                                         "/*[local-name()= 'DataSetInfo']/*[local-name()='DataItemInfo'][@Name = '" + node.Attributes["doName"].Value + "']");

                                    // For a first block with three members, SlNo runs 1, 2, 3,
                                    // ItemTotal 2, 4, 6 and MsgItemNo 0, 1, 2, and Slno2 ends at 3
                                    // for the block's NoOfDataItems.
                                    SlNo = SlNo + 1;
                                    Slno2 = Slno2 + 1;
                                    ItemTotal = ItemTotal + 2;
                                    if (Pnodes.Count > 0)
                                    {

                                        // Values go in by position: the running SlNo lands in
                                        // DataItemName, MsgItemNo in SlNo and ItemTotal in
                                        // MsgItemNo, the FCDA's fifth and sixth attributes become
                                        // doName and DataType, and private attributes 12 to 19
                                        // fill the structure columns with empty text turned into
                                        // "0".
                                        datasetItemTable.Rows.Add(new object[]{DatasetName ,
                                                SlNo.ToString(),
                                                node.Attributes[5].Value  ,
                                                Pnodes[0].Attributes[3].Value ,  // Value
                                                "0" ,                   // Is New
                                                Pnodes[0].Attributes[1].Value  ,    // ShowLiveData
                                                Pnodes[0].Attributes[2].Value  ,    // DefaultLabel
                                                Pnodes[0].Attributes[3].Value ,     // DefaultValue
                                                Pnodes[0].Attributes[4].Value ,     // SetInput
                                                Pnodes[0].Attributes[5].Value ,     // SetOutput
                                                "0" ,          // Asigned output count
                                                "0" ,               // Assigned input count
                                                MsgItemNo.ToString() ,
                                                ItemTotal.ToString() ,
                                                appName , 
                                                node.Attributes[4].Value,
                                                "",//SCL details
                                                ObjRef,
                                                Pnodes[0].Attributes[12].Value == "" ? "0": Pnodes[0].Attributes[12].Value,
                                                Pnodes[0].Attributes[13].Value == "" ? "0": Pnodes[0].Attributes[13].Value,
                                                Pnodes[0].Attributes[14].Value == "" ? "0": Pnodes[0].Attributes[14].Value,
                                                Pnodes[0].Attributes[15].Value == "" ? "0": Pnodes[0].Attributes[15].Value,
                                                Pnodes[0].Attributes[16].Value == "" ? "0": Pnodes[0].Attributes[16].Value,
                                                Pnodes[0].Attributes[17].Value == "" ? "0" : Pnodes[0].Attributes[17].Value,
                                                Pnodes[0].Attributes[18].Value == "" ? "0" : Pnodes[0].Attributes[18].Value,
                                                Pnodes[0].Attributes[19].Value == "" ? "0" : Pnodes[0].Attributes[19].Value });

                                    }
                                    else
                                    {
                                        // Without private details the row stops after the control
                                        // block reference, so the eight structure columns take
                                        // their default of 0.
                                        datasetItemTable.Rows.Add(new object[]{DatasetName ,
                                                SlNo.ToString(),
                                                node.Attributes[5].Value ,
                                                "","0" ,"0" ,"" ,"" ,"" ,"" ,"0","0", MsgItemNo.ToString(),ItemTotal.ToString(),appName,node.Attributes[4].Value,
                                                "",ObjRef});
                                    }

                                    MsgItemNo = MsgItemNo + 1;
                                }

                                // The block row is added after its items so that Slno2 already
                                // holds the item count for NoOfDataItems.
                                controlblockTable.Rows.Add(new object[]{ObjRef ,
                                         DatasetName  ,
                                         appName,
                                         timeStamp,
                                         stateChangeNo,
                                         seqNo,
                                         simulateBit,
                                         revisionNo,
                                         needComm,
                                         dstAddress,
                                         ID  ,
                                         Slno2.ToString(),
                                         msgType,
                                         "0" ,
                                         showLiveData ,
                                         VLANID,
                                         VLANPriority,
                                         GuidId,//[(Dtset-No.)]
                                         SCLdatSet,
                                         IEDName,
                                         LdInst ,
                                         "",
                                         MinTime,
                                         MaxTime,
                                         Multiplier
                                          });
                                // Cleared so the next block, or the first GSSE entry below, counts
                                // its items from 1.
                                Slno2 = 0;

                            }
                        }
                    }
                }
                //GOOSE CONFIGURATION AND  SIMULATION INFORMATION 
                nodeListloop = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1] " +
                                          "/*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']");

                // Each GSSE entry under the first IED's Private of type GSSEDATASETINFO adds its
                // items and then one control block row.
                foreach (XmlNode gsseNode in nodeListloop)
                {
                    // Items are matched by ApplicationID across all GSSEDATASETINFO entries, so
                    // two entries that share an ID each collect the items of both.
                    XmlNodeList SCLGsseItems = configDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1] " +
                                          "/*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']/*[local-name()='GSSEDataItemInfo'][@ApplicationID='"
                                          + gsseNode.Attributes.GetNamedItem("ApplicationID").Value.ToString() + "']");
                    foreach (XmlNode gsseItemNode in SCLGsseItems)
                    {

                        // SlNo, MsgItemNo and ItemTotal are not reset before this section, so they
                        // continue from the last SCL control block.
                        SlNo = SlNo + 1;
                        Slno2 = Slno2 + 1;
                        ItemTotal = ItemTotal + 2;
                        // The data type is worked out from the item's number within its GSSE
                        // entry: items 1 to 32 are "DNA" and later ones are "USt".
                        // Any missing named attribute makes GetNamedItem
                        // return null and ends the whole read through the outer catch.
                        datasetItemTable.Rows.Add(new object[]{"" ,
                                                SlNo,
                                                Slno2 <= 32 ? "DNA" : "USt",
                                                gsseItemNode.Attributes.GetNamedItem("DefualtValue").Value.ToString() ,
                                                "0" ,
                                                gsseItemNode.Attributes.GetNamedItem("ShowLiveData").Value.ToString()  ,
                                                gsseItemNode.Attributes.GetNamedItem("DefualtLabel").Value.ToString()  ,
                                                gsseItemNode.Attributes.GetNamedItem("DefualtValue").Value.ToString() ,
                                                gsseItemNode.Attributes.GetNamedItem("SetInput").Value.ToString() ,
                                                gsseItemNode.Attributes.GetNamedItem("SetOutput").Value.ToString() ,
                                                "0" ,
                                                "0" ,
                                                MsgItemNo.ToString(),ItemTotal,
                                                gsseItemNode.Attributes.GetNamedItem("ApplicationID").Value.ToString() ,
                                                gsseItemNode.Attributes.GetNamedItem("Name").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("SCLDetails").Value.ToString(),
                                                "",
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel0").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel0").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel1").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel1").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel2").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel2").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel3").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel3").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel4").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel4").Value.ToString(),
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel5").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel5").Value.ToString() ,
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel6").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel6").Value.ToString() ,
                                                gsseItemNode.Attributes.GetNamedItem("StructLevel7").Value.ToString() == "" ? "0" : gsseItemNode.Attributes.GetNamedItem("StructLevel7").Value.ToString() });// Structlevel

                        // MsgItemNo keeps rising across GSSE entries, so item numbers stay unique
                        // across the whole file.
                        MsgItemNo = MsgItemNo + 1;
                    }

                    // Entry attributes fill the columns by position: TestMode goes to Simulate
                    // Bit, MACAddress to Dest MAC addr, Totalbit to NoOfDataItems, Priority to
                    // VLANProirity and PhaseID to PhaseID, with "(GSSE)" as the dataset label and
                    // an empty GUID.
                    controlblockTable.Rows.Add(new object[]{ "",
                                         "" ,
                                         gsseNode.Attributes.GetNamedItem("ApplicationID").Value.ToString(),
                                         "",
                                         "" ,
                                         "",
                                          gsseNode.Attributes.GetNamedItem("TestMode").Value.ToString(),
                                          "",
                                         "",
                                         gsseNode.Attributes.GetNamedItem("MACAddress").Value.ToString(),
                                         "",
                                         gsseNode.Attributes.GetNamedItem("Totalbit").Value.ToString(),
                                         "GSSE",
                                         "0",
                                         gsseNode.Attributes.GetNamedItem("ShowLiveData").Value.ToString() ,
                                         gsseNode.Attributes.GetNamedItem("VLANID").Value.ToString(),
                                         gsseNode.Attributes.GetNamedItem("Priority").Value.ToString(),
                                         "",//GuidId
                                         "(GSSE)",
                                         "",
                                         "",
                                         gsseNode.Attributes.GetNamedItem("PhaseID").Value.ToString(),
                                         "",
                                         "",""
                                         });
                    // Resets the per-entry count so the next GSSE entry's first 32 items are typed
                    // "DNA" again.
                    Slno2 = 0;
                }

                // Callers find the control block table at index 0 and the dataset item table at
                // index 1.
                contentTables[0] = controlblockTable;
                contentTables[1] = datasetItemTable;


                return contentTables;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                // Any failure, such as a missing named attribute or a file that will not load, is
                // logged and returns null instead of a partly filled pair.
                return null;
            }
        }
        #endregion
    }
}
