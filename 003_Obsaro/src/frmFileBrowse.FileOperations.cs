/*
 * Implements the file browser form's file actions: pasting copied or cut files into the folder
 * chosen in the tree, deleting the selected list entries, clearing the recently opened list,
 * reacting to a folder selection, and merging two gsx2 files, plus reading an SCL-rooted XML file
 * into a pair of DataTables. Paste reads the form's Source array and the bCutStatus and
 * bCopyStatus flags, which must be set before it runs, and takes Destination from the selected
 * tree node's Tag. After a paste, delete or folder selection the file list is rebuilt or pruned.
 * Handlers log failures through m_GlobalVar._ApplicationLog instead of raising them, while the XML
 * reader logs through LogUtils and returns null.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Microsoft.Win32;

#endregion

namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        #region EVENT HANDLERS

        #region PASTE
        /// <summary>
        /// Pastes the form's Source files into the folder of the selected tree node. It then
        /// relists that folder so the new files appear, and unchecks the subfolder box. Without a
        /// selected node it shows a message and stops before touching any file.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.trvFolderExp.SelectedNode == null)
                {
                    MessageBox.Show(strSelectPath + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The destination is the node's Tag, not its text. A node whose Tag is null makes
                // this line throw, and the catch below logs the error instead of pasting.
                Destination = this.trvFolderExp.SelectedNode.Tag.ToString();

                CopyOperation(Source, Destination);
                AddDirectoriesAndFilesToListView(Destination, true, false);
                chkLookInSubFold.Checked = false;
            }
            catch (Exception Ex)
            {
                // Any exception that escapes the paste, including one from relisting the folder,
                // is logged and is not shown to the user.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-pasteToolStripMenuItem_Click", Ex);
            }
        }
        #endregion

        #region COPY OPERATION
        /// <summary>
        /// Copies or moves each source path into Destination, one file at a time and in array
        /// order. A read-only source or an existing target needs a Yes from the user first. A No,
        /// or a source that has vanished, returns from the whole method, so files later in the
        /// array are skipped while earlier ones have already been copied or moved. A failure inside
        /// File.Copy or File.Delete only shows a message, and the loop goes on to the next file.
        /// </summary>
        private void CopyOperation(string[] SourceFile, string Destination)
        {
            try
            {
                // A null or empty source list and an empty destination all return silently, with
                // no message and no log entry.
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
                for (int I = 0; I < SourceFile.Length; I++)
                {
                    // Len is kept so that the Substring below can take every character after the
                    // separator.
                    int Len = SourceFile[I].Length;
                    // The file name is the text after the last directory separator. For example
                    // "C:\a\b.txt" gives "b.txt", and a path without one gives the whole string
                    // because the search returns -1.
                    int PosForFileName = SourceFile[I].LastIndexOf(Path.DirectorySeparatorChar);
                    string FileName = SourceFile[I].Substring(PosForFileName + 1, Len - PosForFileName - 1);

                    // Doubled backslashes in the destination collapse to one before the separator
                    // and file name are appended. For example "C:\\data" with "b.txt" gives
                    // "C:\data\b.txt".
                    string strDestFile = Destination.Replace("\\\\", "\\") + "\\" + FileName;
                    // This flag is set only after the user has agreed to overwrite. In cut mode it
                    // picks the branch that clears the target's read-only flag and deletes the
                    // target before copying.
                    bool IsfileExist = false;

                    FileInfo SourceFileInfo = new FileInfo(SourceFile[I]);
                    FileInfo DestFileInfo = new FileInfo(strDestFile);

                    try
                    {
                        // Reading IsReadOnly on a source that no longer exists throws
                        // FileNotFoundException. The catch below turns that into a message and
                        // ends the whole operation.
                        if (SourceFileInfo.IsReadOnly)
                        {
                            if (MessageBox.Show(strReadOnlyMessage + FileName, frmParent.confirmMsgTitle,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                // Declining here stops the entire paste, not just this file.
                                return;
                            }
                            else
                            {
                                // The read-only flag is cleared on the source itself, in copy mode
                                // as well as in cut mode, so that the later delete of the source
                                // in a cut can succeed.
                                SourceFileInfo.IsReadOnly = false;
                            }
                        }
                    }
                    catch (FileNotFoundException FNFEx)
                    {
                        MessageBox.Show(FNFEx.Message, frmParent.informationMsgTitle);
                        return;
                    }
                    // FullName gives both paths fully qualified. Pasting into the folder a file
                    // came from is caught here before the overwrite prompt would offer to replace
                    // the file with itself. The method then returns, and no further files are
                    // processed.
                    if (SourceFileInfo.FullName == DestFileInfo.FullName)
                    {
                        MessageBox.Show(SourceSame + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Declining the overwrite also ends the whole loop, like declining at the
                    // read-only prompt.
                    if (System.IO.File.Exists(strDestFile))
                    {
                        if (MessageBox.Show(strReplaceMessage + ".", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                        IsfileExist = true;
                    }
                    // Cut mode moves the file as a copy followed by a delete of the source. The
                    // two flags are tested separately, so which branch runs depends on the state
                    // of both.
                    if (bCutStatus)
                    {
                        if (!IsfileExist)
                        {
                            try
                            {
                                // The copy passes overwrite as true even though no target exists
                                // on this path. The source is deleted only if the copy did not
                                // throw.
                                System.IO.File.Copy(SourceFile[I], strDestFile, true);
                                try
                                {
                                    // If only the delete fails, its message is shown and the file
                                    // is left in both folders.
                                    System.IO.File.Delete(SourceFile[I]);
                                }
                                catch (Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.Message, frmParent.informationMsgTitle); 
                                }
                            }
                            catch (Exception Ex)
                            {

                                System.Windows.Forms.MessageBox.Show(Ex.Message, frmParent.informationMsgTitle);
                            }
                        }
                        else
                        {
                            try
                            {
                                try
                                {
                                    // The target's read-only flag is cleared first so that the
                                    // delete does not fail on it. Any exception other than the one
                                    // caught below falls to the outer catch, which skips both the
                                    // copy and the source delete.
                                    DestFileInfo.IsReadOnly = false;
                                    System.IO.File.Delete(strDestFile);
                                }
                                catch (System.FieldAccessException FAEx)
                                {
                                    System.Windows.Forms.MessageBox.Show(FAEx.Message, frmParent.informationMsgTitle);
                                }

                                // The target was just deleted, so this copy writes a fresh file.
                                // Overwrite stays true in case the delete did not take place.
                                System.IO.File.Copy(SourceFile[I], strDestFile, true);

                                // This line is reached only when the copy succeeded, so a failed
                                // copy never removes the source.
                                System.IO.File.Delete(SourceFile[I]);
                            }
                            catch (Exception Ex)
                            {
                                System.Windows.Forms.MessageBox.Show(Ex.Message, frmParent.informationMsgTitle);
                            }
                        }
                    }
                    // Copy mode overwrites the target without another prompt, because any existing
                    // file was already confirmed above. An error shows a message and the loop
                    // continues with the next file.
                    if (bCopyStatus)
                    {
                        try
                        {
                            System.IO.File.Copy(SourceFile[I], strDestFile, true);
                        }
                        catch (Exception Ex)
                        {
                            System.Windows.Forms.MessageBox.Show(Ex.Message, frmParent.informationMsgTitle);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // This catches errors outside the per-file handlers, such as an invalid path in
                // the FileInfo constructor. It logs the error, and any files not yet reached are
                // skipped.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-CopyOperation", Ex);
            }
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Collects the Tag paths of the selected list items, asks for confirmation, and passes the
        /// paths to DeleteFiles. It then removes those items from the list. If DeleteFiles throws,
        /// the catch logs the error and the items stay in the list.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstFiles.SelectedItems.Count == 0)
                {
                    MessageBox.Show(SelectAFile + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The paths are copied into an array before the prompt, so they do not depend on
                // the list selection, which is changed afterwards.
                string[] FilesToDelete = new string[this.lstFiles.SelectedItems.Count];
                for (int I = 0; I < this.lstFiles.SelectedItems.Count; I++)
                {
                    FilesToDelete[I] = this.lstFiles.SelectedItems[I].Tag.ToString();
                }
                if (MessageBox.Show(strDeleteMessage, frmParent.informationMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                DeleteFiles(FilesToDelete);
                ListViewItem itemp;

                int itemcount = this.lstFiles.SelectedItems.Count;

                // Removing an item from Items also drops it from SelectedItems, so the loop walks
                // backwards to keep the remaining indices valid. With three selected items it
                // removes index 2, then 1, then 0; a forward walk would skip items.
                for (int I = (itemcount - 1); I >= 0; I--)
                {
                    itemp = this.lstFiles.SelectedItems[I];
                    this.lstFiles.Items.Remove(itemp);
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-deleteToolStripMenuItem_Click", Ex);
            }
            finally
            {
                // The list is repainted whether the delete succeeded, was cancelled by the early
                // returns, or failed.
                this.lstFiles.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Replaces the children of the given node with one child per subdirectory of strPath. Each
        /// child is named after the folder and carries no Tag. The children are cleared first so
        /// that repeated calls do not duplicate them. If the directory cannot be read, the node is
        /// left empty and the error is logged.
        /// </summary>
        private void AddDirectories(string strPath, TreeNode n)
        {
            string strNewPath = "";
            try
            {

                strNewPath = strPath;
                strNewPath = strNewPath.Replace("\\\\", "\\");
                n.Nodes.Clear();
                
                DirectoryInfo di = new DirectoryInfo(strNewPath);
                foreach (DirectoryInfo x in di.GetDirectories())
                {
                    int Len, Pos;
                    Len = x.FullName.Length;
                    Pos = x.FullName.LastIndexOf('\\');
                    // The child text is the part after the last backslash, so "C:\a\sub" (Len 8,
                    // Pos 4) gives Substring(5, 3), which is "sub".
                    n.Nodes.Add(x.FullName.Substring(Pos + 1, Len - Pos - 1));
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddDirectories", Ex);
            }
        }

        #region CLEAR
        /// <summary>
        /// Empties the recently opened list on screen and deletes the file that stores it under the
        /// application data folder, so both are cleared together. The existence check keeps a
        /// missing file from being treated as an error.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                lstRecentlyOpenedFiles.Items.Clear();
                FileInfo RecFilePath = new FileInfo(GStaticVars.AppDataPath + @"\RescentlyOpenFiles.txt");
                if (RecFilePath.Exists)
                {
                    RecFilePath.Delete();
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnClear_Click", Ex);
            }
        }

        #endregion

        #region TREE VIEW
        /*Event to InvoKe when ever there is change in folder Expansion tree node*/
        private void trvFolderExp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A wait cursor is shown while the folder is listed, and the finally block restores it
            // even if listing throws.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The handler reads the selected node rather than e.Node. A node without a Tag
                // clears the file list instead of listing anything.
                if (this.trvFolderExp.SelectedNode.Tag != null)
                {
                    // strPathNew and the listing use the raw Tag text, while the text box and
                    // sLoaderFolder below get the version with doubled backslashes collapsed.
                    strPathNew = this.trvFolderExp.SelectedNode.Tag.ToString();
                    AddDirectoriesAndFilesToListView(this.trvFolderExp.SelectedNode.Tag.ToString(),true,false);
                    this.txtBrowse.Text = this.trvFolderExp.SelectedNode.Tag.ToString().Replace("\\\\", "\\");
                    GStaticVars.sLoaderFolder = this.txtBrowse.Text;
                    // The subfolder search box is reset on every folder change, as it is after a
                    // paste.
                    this.chkLookInSubFold.Checked = false;
                    this.trvFolderExp.FillSubFolder(e.Node);
                    // The path shown in the text box is saved as the DefaultPath setting each time
                    // a folder is selected.
                    m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, this.txtBrowse.Text);
                }
                else
                {
                    this.lstFiles.Items.Clear();
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-trvFolderExp_AfterSelect", Ex);
            }
            finally 
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        /// <summary>
        /// Merges exactly two selected files whose third column reads gsx2, in any letter case. It
        /// asks for a merge option and a save path, then hands both Tag paths to GSXMergeHelper. A
        /// wrong count, a non-gsx2 item, a cancelled option dialog or an empty save path each end
        /// the handler before any merge takes place.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstFiles.SelectedItems.Count != 2)
                {
                    MessageBox.Show(Merge2gsx2 + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                for (int I = 0; I < this.lstFiles.SelectedItems.Count; I++)
                {
                    // One non-gsx2 item is enough to show the message and clear the selection of
                    // every item, not just the wrong one.
                    if (this.lstFiles.SelectedItems[I].SubItems[2].Text.ToLower() != "gsx2")
                    {
                        MessageBox.Show(MergeOnly + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        foreach (ListViewItem item in this.lstFiles.SelectedItems)
                        {
                            item.Selected = false;
                        }
                        return;
                    }
                }
                frmMergeOption MergeOption = new frmMergeOption();
                if (MergeOption.ShowDialog() == DialogResult.OK)
                {
                    // The flag is reset on each merge so that an earlier UseLatest choice does not
                    // carry over. It becomes true only when GSXFileCreator.Options is UseLatest
                    // after the dialog closes with OK.
                    this.bUseLatest = false;
                    if (GSXFileCreator.Options == GSXFileCreator.MergeOptions.UseLatest)
                    {
                        this.bUseLatest = true;
                    }
                }
                else
                {
                    return;
                }
                // The filter offers gsx2 files first and all files second. A null or empty result
                // means no path was chosen.
                string strSaveFilePath = DialogBoxHelper.SaveFileDialog(".gsx2 (Configuration Files)|*.gsx2|(All)|*.*");
                if (strSaveFilePath == null || strSaveFilePath.Length == 0)
                {
                    return;
                }
                GSXMergeHelper objMergeHelper = new GSXMergeHelper();
                // The first and second selected items are passed in SelectedItems order, with the
                // save path and the UseLatest flag.
                objMergeHelper.MergeFiles(this.lstFiles.SelectedItems[0].Tag.ToString(), this.lstFiles.SelectedItems[1].Tag.ToString(), strSaveFilePath, bUseLatest);
            }
            catch (Exception Ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnMerge_Click", Ex);
            }
        }

        #region UTS FILL DATA TABLE
        /// <summary>
        /// Reads an SCL-rooted XML file into two tables. Slot 0 holds the set table, with one row
        /// per distinct GSEControl and one per GSSEDATASETINFO entry; slot 1 holds the item table,
        /// with one row per FCDA or GSSEDataItemInfo. An empty file name returns the array with
        /// both slots null. Any exception, such as a load failure or a missing attribute, is logged
        /// and returns null, so callers need to check for both cases.
        /// </summary>
        private DataTable[] FillDataTablesForMerging(string strFileName)
        {
            try
            {
                // The array is created before the empty-name check, so that case returns two null
                // slots rather than null. Null is kept to signal an error.
                DataTable[] DTArray = new DataTable[2];

                if (strFileName == "")
                {
                    return DTArray;
                }

                // These locals hold one control block's values and are reused across blocks and
                // IEDs, which is why many are reset inside the loop.
                string strCB_name = "";
                string strDTName = "";
                string strApplicationID = "";
                string strRowTimeStamp = "";
                string strTimeStamp = "";
                string strConfRev = "";
                string strConfDigSig = "";
                string strModificationDate = "";
                string strRevisionDetail = "";
                // These defaults are set again for each control block, so a block whose
                // DataSetInfo lacks these attributes gets the defaults, not the previous block's
                // values.
                string strLast_Staus = "0";
                string strTest = "";
                string strPriority = "0";
                string strMaxTime = "0";
                string strMinTime = "2";
                string strVlanID = "";
                string strVlanProirity = "";
                string strAddress = "";
                string strAppid = "";
                string strGUID = "";
                string strDtSet = "";
                string strIEDName = "";
                string strLdeviceName = "";

                //Create the dataset columns
                DataTable dtDataSet = new DataTable();
                // Rows.Add fills columns by position only. The 25 set columns here must stay in
                // the order of the values passed at the two dtDataSet.Rows.Add calls, and the item
                // columns must stay in the order of their Rows.Add calls; inserting a column
                // shifts every later value.
                DataTable dtDataItem = new DataTable();
                dtDataSet.Columns.Add("Cotrolblock Name");
                dtDataSet.Columns.Add("DatasetName");
                dtDataSet.Columns.Add("ApplicationID");
                dtDataSet.Columns.Add("TimeStamp");
                dtDataSet.Columns.Add("State Change No");
                dtDataSet.Columns.Add("SeqNo");
                dtDataSet.Columns.Add("Simulate Bit");
                dtDataSet.Columns.Add("Config Rev");
                dtDataSet.Columns.Add("Need Comm");
                dtDataSet.Columns.Add("Dest MAC addr");
                dtDataSet.Columns.Add("GOOSE AppID");
                dtDataSet.Columns.Add("NoOfDataItems");
                dtDataSet.Columns.Add("MSgType");
                dtDataSet.Columns.Add("IsNew");
                dtDataSet.Columns.Add("ShowLiveData");
                dtDataSet.Columns.Add("VLANID");
                dtDataSet.Columns.Add("VLANProirity");
                dtDataSet.Columns.Add("GUID");
                dtDataSet.Columns.Add("DtSet");
                dtDataSet.Columns.Add("IEDName");
                dtDataSet.Columns.Add("LdeviceName");
                dtDataSet.Columns.Add("PhaseID");
                dtDataSet.Columns.Add("MinTime").DefaultValue = "0";
                dtDataSet.Columns.Add("MaxTime").DefaultValue = "0";
                dtDataSet.Columns.Add("MultiPler").DefaultValue = "0";
                //Create the Dataitem columns
                dtDataItem.Columns.Add("DatasetName"); //0
                dtDataItem.Columns.Add("DataItemName"); //1
                dtDataItem.Columns.Add("DataType"); //2
                dtDataItem.Columns.Add("Value");//3
                dtDataItem.Columns.Add("IsNew");//4
                dtDataItem.Columns.Add("ShowLiveData");//5
                dtDataItem.Columns.Add("DefualtLabel");//6
                dtDataItem.Columns.Add("DefualtValue"); //7
                dtDataItem.Columns.Add("SetInput");//8
                dtDataItem.Columns.Add("SetOutput"); //9
                dtDataItem.Columns.Add("AssignedOutputCnt");//10
                dtDataItem.Columns.Add("AssignedInputCnt");//11
                dtDataItem.Columns.Add("SlNo");//12
                dtDataItem.Columns.Add("MsgItemNo");//13
                dtDataItem.Columns.Add("ApplicationID");//14
                dtDataItem.Columns.Add("doName");//15
                dtDataItem.Columns.Add("SCLDetail"); //16
                dtDataItem.Columns.Add("CotrolblockName"); //17
                // The eight structure columns are Int32, so DataTable converts the string values
                // passed to them. That is why the Rows.Add calls replace an empty attribute with
                // "0", which converts cleanly, while "" does not. Rows with fewer values take the
                // default 0.
                dtDataItem.Columns.Add("StructureNextLev0", typeof(System.Int32)).DefaultValue = 0;//18
                dtDataItem.Columns.Add("StructureNextLev1", typeof(System.Int32)).DefaultValue = 0;//19
                dtDataItem.Columns.Add("StructureNextLev2", typeof(System.Int32)).DefaultValue = 0;//20
                dtDataItem.Columns.Add("StructureNextLev3", typeof(System.Int32)).DefaultValue = 0;//21
                dtDataItem.Columns.Add("StructureNextLev4", typeof(System.Int32)).DefaultValue = 0;//22
                dtDataItem.Columns.Add("StructureNextLev5", typeof(System.Int32)).DefaultValue = 0;//23
                dtDataItem.Columns.Add("StructureNextLev6", typeof(System.Int32)).DefaultValue = 0;//24
                dtDataItem.Columns.Add("StructureNextLev7", typeof(System.Int32)).DefaultValue = 0;//25
                //Get the file and parse.
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch any external DTD or entity that the file
                // refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFileName);
                // SlNo and AssignedInputCnt run across the whole file, GOOSE and GSSE parts alike.
                // MsgItemNo and AssignedOutputCnt are reset per control block, but
                // AssignedOutputCnt is not reset between GSSE datasets.
                int SlNo = 0;
                int MsgItemNo = 0;
                int AssignedOutputCnt = 0;
                int AssignedInputCnt = 0;
                XmlNodeList DataNodes = null, IEDHardWare = null;
                XmlNodeList CBNodes;

                // local-name() matches elements whatever namespace prefix the file uses.
                string strquerysequence = @"/*[local-name()='SCL']/*[local-name()='IED']";

                XmlNodeList nodes = xmlDoc.SelectNodes(strquerysequence);


                // inode runs from 1 to Count because XPath positions start at 1, while Item()
                // starts at 0. With three IEDs, inode 1, 2 and 3 read Item 0, 1 and 2 and build
                // IED[1], IED[2] and IED[3].
                for (int inode = 1; inode != nodes.Count + 1; inode++)
                {
                    try
                    {
                        // An IED without a name attribute throws here. The error is logged, and
                        // strIEDName keeps the previous IED's name, or "" for the first IED.
                        strIEDName = nodes.Item(inode - 1).Attributes["name"].Value;
                    }
                    catch (Exception Ex)
                    {
                        LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                    }
                    //Get all control blocks 

                    string CBpath = @"/*[local-name()='SCL']/*[local-name()='IED'][" + inode.ToString() + "]" + "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl']";
                    // The position predicate limits the search to GSEControl elements under LN0 of
                    // this IED only.
                    CBNodes = xmlDoc.SelectNodes(CBpath);
                    if (CBNodes.Count > 0)
                    {
                        for (int i = 0; i < CBNodes.Count; i++)
                        {
                            // Two ParentNode steps go from GSEControl past LN0 up to LDevice,
                            // whose inst attribute is read.
                            strLdeviceName = CBNodes.Item(i).ParentNode.ParentNode.Attributes.GetNamedItem("inst").Value;
                            // For IED "IED1", inst "LD0", block "gcb1" and datSet "DS1", these
                            // give "IED1LD0/LLN0$GO$gcb1" and "IED1LD0/LLN0$DS1".
                            strCB_name = strIEDName + strLdeviceName + @"/LLN0$GO$" + CBNodes.Item(i).Attributes.GetNamedItem("name").Value;
                            strDTName = strIEDName + strLdeviceName + @"/LLN0$" + CBNodes.Item(i).Attributes.GetNamedItem("datSet").Value;

                            string ControlBlockName = CBNodes.Item(i).Attributes.GetNamedItem("name").Value;
                            string Dataset = CBNodes.Item(i).Attributes.GetNamedItem("datSet").Value;

                            strDtSet = "";
                            // strDtSet keeps the text after the last "$". For example "LLN0$DS1"
                            // gives "DS1", "LLN0$" gives "", and "DS1" with no "$" is kept whole.
                            if (Dataset.Contains("$"))
                            {
                                if ((Dataset.Length - 1) > Dataset.LastIndexOf("$"))
                                {
                                    strDtSet = Dataset.Substring(Dataset.LastIndexOf("$") + 1);
                                }
                                else
                                {
                                    strDtSet = "";
                                }
                            }
                            else
                            {
                                strDtSet = Dataset;
                            }
                            strApplicationID = CBNodes.Item(i).Attributes.GetNamedItem("appID").Value;
                            // A block whose appID, block name and dataset name are already in the
                            // table is skipped entirely, with no set row and no item rows. Single
                            // quotes are doubled because Select parses the filter as an expression
                            // with quoted literals, and the bracketed name is needed for the
                            // column that contains a space.
                            DataRow[] drMatting = dtDataSet.Select("ApplicationID = '" + strApplicationID.Replace("'", "''") + "' and [Cotrolblock Name] = '" + strCB_name.Replace("'", "''") + "' and DatasetName= '" + strDTName.Replace("'", "''") + "' ");
                            if (drMatting.Length <= 0)
                            {
                                try
                                {
                                    // A missing confRev makes GetNamedItem return null, so Value
                                    // throws and the bare catch sets "0".
                                    strConfRev = CBNodes.Item(i).Attributes.GetNamedItem("confRev").Value;
                                }
                                catch
                                {
                                    strConfRev = "0";
                                }

                                // These are reset for every new block so that a block whose XML
                                // lacks a value gets the default, not the previous block's value.
                                strVlanID = "";
                                strVlanProirity = "";
                                strAddress = "";
                                strAppid = "";
                                strTimeStamp = "";
                                strConfDigSig = "";
                                strModificationDate = "";
                                strRevisionDetail = "";
                                strLast_Staus = "0";
                                strTest = "";
                                strPriority = "0";
                                strMaxTime = "0";
                                strMinTime = "2";
                                // The address parameters are looked up first under
                                // Communication/SubNetwork by cbName, within the ConnectedAP whose
                                // iedName is the name of the current IED.
                                IEDHardWare = xmlDoc.SelectNodes("/*[local-name()='SCL']" +
                                                                 " /*[local-name()='Communication']/*[local-name()='SubNetwork']" +
                                                                 " /*[local-name()='ConnectedAP'][@iedName = /*[local-name()='SCL']/*[local-name()='IED'][" + inode.ToString() + "]/@name]" +
                                                                 "  /*[local-name()='GSE'][@cbName='" + ControlBlockName + "']" +
                                                                 "/*[local-name()='Address']/*[local-name()='P']");

                                // If the Communication section has no matching address, the
                                // fallback reads Address/P under a Private element of the
                                // GSEControl with the same datSet in this IED.
                                if (IEDHardWare.Count == 0)
                                {
                                    IEDHardWare = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']" + @"[" + inode.ToString() + @"]" +
                                  "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']" +
                                  "/*[local-name()='LN0']/*[local-name()='GSEControl'][@datSet = '" + Dataset + "']/*[local-name()='Private']" +
                                  " /*[local-name() = 'Address']/*[local-name()='P']");

                                }

                                // The VLAN, MAC and APPID values were reset above, so a block
                                // whose address lacks one of them keeps it empty.
                                for (int e = 0; e < IEDHardWare.Count; e++)
                                {
                                    string strType;
                                    strType = IEDHardWare.Item(e).Attributes["type"].Value;
                                    if (strType != null)
                                    {
                                        // P elements of other types are ignored. If several share
                                        // a type, the last one read wins.
                                        switch (strType)
                                        {
                                            case "VLAN-ID":
                                                strVlanID = IEDHardWare.Item(e).InnerText;
                                                break;
                                            case "VLAN-PRIORITY":
                                                strVlanProirity = IEDHardWare.Item(e).InnerText;
                                                break;
                                            case "MAC-Address":
                                                strAddress = IEDHardWare.Item(e).InnerText;
                                                break;
                                            case "APPID":
                                                strAppid = IEDHardWare.Item(e).InnerText;
                                                break;
                                        }
                                    }
                                }
                                // The GUID numbers the set rows present at this point. With four
                                // rows already added it is "Dtset0005".
                                strGUID = "Dtset" + (dtDataSet.Rows.Count + 1).ToString("0000");
                                try
                                {
                                    // DataSetInfo is looked up only under the first IED's Private
                                    // element, by a Name equal to strDTName, whichever IED the
                                    // block belongs to. Its values are taken by attribute
                                    // position, not by name, so they depend on the attribute order
                                    // in the file; positions 0 and 7 are never read. An exception
                                    // here is logged and keeps the values assigned so far.
                                    XmlNode nodeforDataSetInfo = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + strDTName + "']");
                                    if (nodeforDataSetInfo != null)
                                    {
                                        if (nodeforDataSetInfo.Attributes.Count >= 1)
                                        {
                                            strTimeStamp = nodeforDataSetInfo.Attributes[1].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 2)
                                        {
                                            strConfDigSig = nodeforDataSetInfo.Attributes[2].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 3)
                                        {
                                            strModificationDate = nodeforDataSetInfo.Attributes[3].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 4)
                                        {
                                            strConfRev = nodeforDataSetInfo.Attributes[4].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 5)
                                        {
                                            strRevisionDetail = nodeforDataSetInfo.Attributes[5].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 6)
                                        {
                                            strLast_Staus = nodeforDataSetInfo.Attributes[6].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 8)
                                        {
                                            strTest = nodeforDataSetInfo.Attributes[8].Value;

                                            // A Test value of GSSE or GSE, in any case, replaces
                                            // the dataset label with "(GSSE)", the same marker
                                            // written for the GSSE rows at the end.
                                            if (strTest.ToUpper() == "GSSE" || strTest.ToUpper() == "GSE")
                                            {
                                                strDtSet = "(GSSE)";
                                            }
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 9)
                                        {
                                            strPriority = nodeforDataSetInfo.Attributes[9].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 10)
                                        {
                                            strMaxTime = nodeforDataSetInfo.Attributes[10].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 11)
                                        {
                                            strMinTime = nodeforDataSetInfo.Attributes[11].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 12)
                                        {
                                            // This overrides the IED name for the current row. It
                                            // also stays in effect for later blocks of the same
                                            // IED, because strIEDName is reassigned only at the
                                            // top of the IED loop.
                                            strIEDName = nodeforDataSetInfo.Attributes[12].Value;
                                        }
                                        if (nodeforDataSetInfo.Attributes.Count >= 13)
                                        {
                                            strLdeviceName = nodeforDataSetInfo.Attributes[13].Value;
                                        }
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                                }

                                // These are the FCDA entries of the DataSet, in this IED's LN0,
                                // whose name equals the block's datSet, in document order.
                                DataNodes = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']" + @"[" + inode.ToString() + @"]" +
                                        " /*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']" +
                                        " /*[local-name()='LN0']/*[local-name()='DataSet'][@ name='" + Dataset + "']/*[local-name()='FCDA']");

                                MsgItemNo = 0;
                                AssignedOutputCnt = 0;
                                foreach (XmlNode node in DataNodes)
                                {
                                    XmlNodeList DataItemInfonodes;
                                    // Extra item details come from a DataItemInfo, in the first
                                    // IED's Private data, whose Name equals the FCDA's doName.
                                    // Only the first match is used.
                                    DataItemInfonodes = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'] /*[local-name()= 'DataSetInfo']/*[local-name()='DataItemInfo'][@Name = '" + node.Attributes["doName"].Value + "']");
                                    SlNo = SlNo + 1;
                                    MsgItemNo = MsgItemNo + 1; 
                                    // For a block with three FCDAs, MsgItemNo ends at 3 and
                                    // AssignedOutputCnt takes 2, 4 and 6 on the three rows.
                                    AssignedOutputCnt = AssignedOutputCnt + 2;
                                    if (DataItemInfonodes.Count > 0)
                                    {
                                        // FCDA attributes 4 and 5 and DataItemInfo attributes 1 to
                                        // 5 and 12 to 19 are read by position. A node with too few
                                        // attributes throws, and the outer catch then returns null
                                        // for the whole file.
                                        dtDataItem.Rows.Add(
                                                            strDTName
                                                            , SlNo
                                                            , node.Attributes[5].Value
                                                            , DataItemInfonodes[0].Attributes[3].Value
                                                            , "0"
                                                            , DataItemInfonodes[0].Attributes[1].Value
                                                            , DataItemInfonodes[0].Attributes[2].Value
                                                            , DataItemInfonodes[0].Attributes[3].Value
                                                            , DataItemInfonodes[0].Attributes[4].Value
                                                            , DataItemInfonodes[0].Attributes[5].Value
                                                            , "0"
                                                            , "0"
                                                            , AssignedInputCnt  //12
                                                            , AssignedOutputCnt
                                                            , strApplicationID
                                                            , node.Attributes[4].Value  //15
                                                            , ""
                                                            , strCB_name   //17                                                       
                                                            , DataItemInfonodes[0].Attributes[12].Value == "" ? "0" : DataItemInfonodes[0].Attributes[12].Value
                                                            , DataItemInfonodes[0].Attributes[13].Value == "" ? "0" : DataItemInfonodes[0].Attributes[13].Value
                                                            , DataItemInfonodes[0].Attributes[14].Value == "" ? "0" : DataItemInfonodes[0].Attributes[14].Value
                                                            , DataItemInfonodes[0].Attributes[15].Value == "" ? "0" : DataItemInfonodes[0].Attributes[15].Value
                                                            , DataItemInfonodes[0].Attributes[16].Value == "" ? "0" : DataItemInfonodes[0].Attributes[16].Value
                                                            , DataItemInfonodes[0].Attributes[17].Value == "" ? "0" : DataItemInfonodes[0].Attributes[17].Value
                                                            , DataItemInfonodes[0].Attributes[18].Value == "" ? "0" : DataItemInfonodes[0].Attributes[18].Value  //24
                                                            , DataItemInfonodes[0].Attributes[19].Value == "" ? "0" : DataItemInfonodes[0].Attributes[19].Value  //25

                                                            );
                                    }
                                    else
                                    {
                                        // Without a DataItemInfo only 18 values are given, so
                                        // columns 18 to 25 take their Int32 default of 0.
                                        dtDataItem.Rows.Add(
                                                            strDTName
                                                            , SlNo
                                                            , node.Attributes[5].Value
                                                            , ""
                                                            , "0"
                                                            , ("0")
                                                            , ""
                                                            , ""
                                                            , ""
                                                            , ""
                                                            , "0"
                                                            , "0"
                                                            , AssignedInputCnt
                                                            , AssignedOutputCnt
                                                            , strApplicationID  //14
                                                            , node.Attributes[4].Value
                                                            , ""
                                                            , strCB_name);
                                    }
                                    // The input count rises once per item and is written before
                                    // the increment, so the file's first item gets 0.
                                    AssignedInputCnt = AssignedInputCnt + 1;
                                }
                                // The set row is added after its items, and NoOfDataItems is the
                                // block's final MsgItemNo.
                                dtDataSet.Rows.Add(
                                                    strCB_name
                                                    , strDTName
                                                    , strApplicationID
                                                    , strRowTimeStamp
                                                    , strTimeStamp
                                                    , strConfDigSig
                                                    , strModificationDate
                                                    , strConfRev
                                                    , strRevisionDetail
                                                    , strAddress
                                                    , strAppid
                                                    , MsgItemNo.ToString()
                                                    , strTest
                                                    , "0"
                                                    , strLast_Staus
                                                    , strVlanID
                                                    , strVlanProirity
                                                    , strGUID
                                                    , strDtSet
                                                    , strIEDName
                                                    , strLdeviceName
                                                    , ""
                                                    , strPriority
                                                    , strMaxTime
                                                    , strMinTime
                                                    );
                                MsgItemNo = 0;
                            }
                        }
                    }
                }
                // GSSE datasets are read only from the first IED's Private element of type
                // GSSEDATASETINFO.
                string gsseDatasetQuery = @"/*[local-name()='SCL']/*[local-name()='IED'][1]"
                                                    + @" /*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']";

                DataNodes = xmlDoc.SelectNodes(gsseDatasetQuery);

                foreach (XmlNode n in DataNodes)
                {
                    string gsseItemQuery = @"/*[local-name()='SCL']/*[local-name()='IED'][1]"
                                     + @" /*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']/*[local-name()='GSSEDataItemInfo']"
                                      + @"[@ApplicationID='" + n.Attributes.GetNamedItem("ApplicationID").Value + "']";

                    // Items are matched to a dataset by its ApplicationID attribute, so two
                    // datasets with the same ApplicationID each receive the items of both.
                    IEDHardWare = xmlDoc.SelectNodes(gsseItemQuery);
                    foreach (XmlNode dt in IEDHardWare)
                    {
                        SlNo = SlNo + 1;
                        MsgItemNo = MsgItemNo + 1;
                        // SlNo, AssignedInputCnt and AssignedOutputCnt continue from the
                        // GSEControl part, while MsgItemNo starts at 0 for each GSSE dataset.
                        AssignedOutputCnt = AssignedOutputCnt + 2;

                        // GetNamedItem returns null for a missing attribute, so any absent name
                        // below throws and the method returns null.
                        dtDataItem.Rows.Add(
                        ""//This file doesnt have data set name.
                        , SlNo
                        , (MsgItemNo <= 32 ? "DNA" : "USt")
                        , dt.Attributes.GetNamedItem("DefualtValue").Value
                        , "0"
                        , dt.Attributes.GetNamedItem("ShowLiveData").Value
                        , dt.Attributes.GetNamedItem("DefualtLabel").Value
                        , dt.Attributes.GetNamedItem("DefualtValue").Value
                        , dt.Attributes.GetNamedItem("SetInput").Value
                        , dt.Attributes.GetNamedItem("SetOutput").Value
                        , "0"
                        , "0"
                        , AssignedInputCnt  //12
                        , AssignedOutputCnt
                        , dt.Attributes.GetNamedItem("ApplicationID").Value  //14
                        , dt.Attributes.GetNamedItem("Name").Value  //15
                        , dt.Attributes.GetNamedItem("SCLDetails").Value  //16
                        , ""//This file doesnt have control block name.
                        , dt.Attributes.GetNamedItem("StructLevel0").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel0").Value //18
                        , dt.Attributes.GetNamedItem("StructLevel1").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel1").Value
                        , dt.Attributes.GetNamedItem("StructLevel2").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel2").Value
                        , dt.Attributes.GetNamedItem("StructLevel3").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel3").Value
                        , dt.Attributes.GetNamedItem("StructLevel4").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel4").Value
                        , dt.Attributes.GetNamedItem("StructLevel5").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel5").Value
                        , dt.Attributes.GetNamedItem("StructLevel6").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel6").Value
                        , dt.Attributes.GetNamedItem("StructLevel7").Value == "" ? "0" : dt.Attributes.GetNamedItem("StructLevel7").Value
                        );
                        AssignedInputCnt = AssignedInputCnt + 1;
                    }
                    // The values land by position. The Totalbit value goes into NoOfDataItems,
                    // "GSSE" into MSgType, and "(GSSE)" into DtSet.
                    dtDataSet.Rows.Add(
                                         ""//This file doesnt have control block name.
                                        , ""//This file doesnt have data name.
                                        , n.Attributes.GetNamedItem("ApplicationID").Value
                                        , ""
                                        , ""
                                        , ""
                                        , n.Attributes.GetNamedItem("TestMode").Value
                                        , ""
                                        , ""
                                        , n.Attributes.GetNamedItem("MACAddress").Value
                                        , ""
                                        , n.Attributes.GetNamedItem("Totalbit").Value//total bits
                                        , "GSSE"
                                        , "0"
                                        , n.Attributes.GetNamedItem("ShowLiveData").Value
                                        , n.Attributes.GetNamedItem("VLANID").Value
                                        , n.Attributes.GetNamedItem("Priority").Value
                                        , ""
                                        , "(GSSE)"
                                        , ""
                                        , ""
                                        , n.Attributes.GetNamedItem("PhaseID").Value
                                        , ""
                                        , ""
                                        , ""
                                        );
                    MsgItemNo = 0;
                }

                // Slot 0 holds the set table and slot 1 the item table, in the order the merge
                // code reads them by index.
                DTArray[0] = dtDataSet;
                DTArray[1] = dtDataItem;
                return DTArray;
            }
            catch (Exception Ex)
            {
                // The stack trace is logged with the message, and no partial tables are returned.
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                return null;
            }
        }
        #endregion
        #endregion //end region event handlers   
    }
}
