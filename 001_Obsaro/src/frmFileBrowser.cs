/*
 * Lists the subfolders and a fixed set of file types from a starting path in a detail list, beside
 * a folder tree. Loading the form fills the list from the constructor's path. Picking a tree node
 * lists only that folder's files, fills in its subfolders and saves it as the default path
 * setting. Double-clicking one list item records its full path for getFileName and passes the item
 * to frmFileBrowse.OpenFile.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace Obsaro
{
    public partial class frmFileBrowser : Form
    {
        GlobalVariables mGlobalVars;
        /// <summary>
        /// Starting folder from the constructor, used once when the form loads.
        /// </summary>
        string lFilePath = "";
        string lFileName = "";        
        /// <summary>
        /// Folder most recently listed, set on load and on each tree selection.
        /// </summary>
        string strPathNew = null;
        
        public frmFileBrowser(string mFilePath, GlobalVariables GlobalVars)
        {
            InitializeComponent();
            this.lFilePath = mFilePath;
            mGlobalVars = GlobalVars;
        }

        private void frmFileBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                strPathNew = lFilePath;
                AddDirectoriesAndFilesToListView(lFilePath, true, true);
            }
            catch (Exception Ex1)
            {
                LogUtils.Instance.WriteToLog(Ex1.Message + "\t" + Ex1.StackTrace);
            }
        }

        private void AddDirectoriesAndFilesToListView(string Path, bool ShowFiles, bool ShowDirectories)
        {
            Cursor = Cursors.WaitCursor;

            // A path containing "CurrWorkingDir" collapses the tree column to zero width so only
            // the list shows; any other path restores it to 30 percent.
            if(Path.Contains("CurrWorkingDir"))
            {
                tblLayoutPanel.ColumnStyles[0].Width = 0;
            }
            else
            {
                tblLayoutPanel.ColumnStyles[0].Width = 30;
            }
            
            
            try
            {

                DirectoryInfo DirInfo = new DirectoryInfo(Path);
                FileInfo FInfo = new FileInfo(Path);

                // The outer catch covers a failure while building DirectoryInfo, which happens
                // before this clear, so the previous list stays; failures while enumerating leave
                // the list empty or part filled.
                lstFiles.Items.Clear();

                ListViewItem lvw = null;
                try
                {
                    if (ShowDirectories)
                    {

                        foreach (DirectoryInfo Dir in DirInfo.GetDirectories())
                        {

                            // Example: for "C:\Data\Sub" the length is 11 and the last backslash
                            // is at 7, so Substring(8, 3) gives "Sub"; with no backslash the index
                            // is -1 and the whole name is kept.
                            int lengthValue = Dir.FullName.Length;
                            int indexValue = Dir.FullName.LastIndexOf('\\');

                            lvw = lstFiles.Items.Add(Dir.FullName.Substring(indexValue + 1, lengthValue - indexValue - 1));
                            // An empty size cell keeps the folder row aligned with the five
                            // columns.
                            lvw.SubItems.Add("");
                            lvw.SubItems.Add("File Folder");
                            lvw.SubItems.Add(Dir.FullName.ToString() );
                            lvw.SubItems.Add(Dir.LastWriteTime.ToString());
                            // Tag holds the full path that a double-click reads back.
                            lvw.Tag = Dir.FullName;
                        }
                    }


                    if (ShowFiles)
                    {
                        foreach (FileInfo File in DirInfo.GetFiles())
                        {
                            // Lower-casing makes the extension match case-insensitive; other files
                            // are skipped.
                            if (File.Extension.ToLower() == ".cid" || File.Extension.ToLower() == ".gcx" ||
                                File.Extension.ToLower() == ".gsx" || File.Extension.ToLower() == ".scd" || 
                                File.Extension.ToLower() == ".gcx2" || File.Extension.ToLower() == ".gsx2" ||
                                File.Extension.ToLower() == ".sed" || File.Extension.ToLower() == ".icd")
                            {
                                int Length = File.FullName.Length;
                                int indexValue = File.FullName.LastIndexOf('\\');
                                // Integer division runs before the conversion to double, so 2500
                                // bytes shows as 2 KB; files of 1 to 1023 bytes show as 1 KB and
                                // an empty file as 0 KB.
                                double Size = File.Length / 1000;

                                if (File.Length < 1024 && File.Length > 0)
                                {
                                    Size = 1;
                                }
                                    

                                lvw = lstFiles.Items.Add(File.Name);
                                lvw.SubItems.Add(Size.ToString() + " KB");
                                // The extension matched a dotted value above, so dropping the
                                // first character leaves the bare extension.
                                lvw.SubItems.Add(File.Extension.Substring(1));
                                lvw.SubItems.Add(File.DirectoryName);
                                lvw.SubItems.Add(File.LastWriteTime.ToString());
                                lvw.Tag = File.FullName;
                            }
                        }
                    }
                }
                catch (Exception Ex14)
                {
                    mGlobalVars._ApplicationLog.AddNewLog("Browse window-AddDirectoriesAndFilesToListView", Ex14);
                }
            }
            catch (Exception Ex15)
            {
                mGlobalVars._ApplicationLog.AddNewLog("Browse window-AddDirectoriesAndFilesToListView", Ex15);
            }

            Cursor = Cursors.Default;
        }

        private void trvFolderExp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // A node with no Tag only clears the list.
                if (trvFolderExp.SelectedNode.Tag != null)
                {
                    strPathNew = trvFolderExp.SelectedNode.Tag.ToString();

                    // Folders are left out here because the tree already shows them.
                    AddDirectoriesAndFilesToListView(trvFolderExp.SelectedNode.Tag.ToString(), true, false);

                    // Fills the chosen node's child folders only after the list is refreshed.
                    trvFolderExp.FillSubFolder(e.Node);

                    // Doubled backslashes are collapsed before the folder is stored as the default
                    // path.
                    mGlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, trvFolderExp.SelectedNode.Tag.ToString().Replace("\\\\", "\\"));
                }
                else
                {
                    lstFiles.Items.Clear();
                }

                
            }
            catch (Exception Ex16)
            {

                mGlobalVars._ApplicationLog.AddNewLog("Browse window-trvFolderExp_AfterSelect", Ex16);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lstFiles_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The list is taken from sender, and this local hides the field of the same name.
                CustomListView lstFiles = sender as CustomListView;

                if (lstFiles == null)
                {
                    return;
                }

                if (lstFiles.Items.Count == 0)
                {
                    return;
                }

                if (lstFiles.SelectedItems.Count == 0)
                {
                    return;
                }

                if (lstFiles.SelectedItems[0].Index < 0)
                {
                    return;
                }

                // With several rows selected, all are deselected and nothing opens, so only a
                // single selection goes on to load.
                if (lstFiles.SelectedItems.Count > 1)
                {
                    foreach (ListViewItem lsti in lstFiles.SelectedItems)
                    {
                        lsti.Selected = false;
                    }

                    return;
                }


                // The path is stored before loading, so getFileName returns it even if loading
                // fails.
                lFileName = lstFiles.SelectedItems[0].Tag.ToString();


                LoadLocalConfiguration(lstFiles.SelectedItems[0]);
            }
            catch (Exception Ex2)
            {
                mGlobalVars._ApplicationLog.AddNewLog("Browse window-lstFiles_DoubleClick", Ex2);
            }
        }

        private void LoadLocalConfiguration(ListViewItem lstItem)
        {
            try
            {
                // Static state on frmGOOSEEditorMain and GStaticVars is reset before the new file
                // is opened.
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                frmGOOSEEditorMain.repeatingstations = "";
                frmGOOSEEditorMain.sRepeatedIEDs = "0";
                GStaticVars.sLoadedGCSFile = "";
                frmFileBrowse NewFile = new frmFileBrowse(mGlobalVars);
                NewFile.OpenFile(lstItem, false);
            }
            catch (Exception Ex15)
            {
                mGlobalVars._ApplicationLog.AddNewLog("Browse window-LoadLocalConfiguration", Ex15);
            }
        }

        /// <summary>
        /// Returns the path from the last double-click, or an empty string if there was none.
        /// </summary>
        public string getFileName()
        {

            return lFileName;
        }

    }
}
