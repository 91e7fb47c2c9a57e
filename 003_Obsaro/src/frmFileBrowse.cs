/*
 * Drives a file-browser form: it holds localized prompt texts, hosts a file-transfer form inside
 * one tab, and lists files in a folder tree and a recently-opened list. The constructor embeds the
 * transfer form and empties a per-user working folder in the Documents directory. On load, the
 * form sets tooltips, reads the recent-files text file into its list and applies license limits.
 * FillFilesAndFolders walks the folder tree down to the saved start path and simulates a click on
 * its last folder. It then calls SetCultureInfo, which replaces every default message and column
 * header with a resource string. The FillListView overloads append rows for files of chosen
 * extensions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Diagnostics;
using System.Xml.Schema;

namespace Obsaro
{
	/// <summary>
	/// Summary description for frmFileBrowse.
	/// </summary>
    [System.Serializable]
    public partial class frmFileBrowse : Form
    {
        #region "Public Variables"
        /// <summary>
        /// English defaults only; SetCultureInfo overwrites each of these with a resource string,
        /// and GetString yields null for a missing key, so a missing resource leaves the field
        /// null.
        /// </summary>
        public string strReadOnlyMessage = "Do you want to move the Read-Only file";
        public string strReplaceMessage = "File alredy existing. Do you want to replace?";
        public string strDeleteMessage = "Do you want to delete selected files";
        public string strConfirm = "Confirm";
        public string strList = "List Cleared Successfully";
        public string strSelectPath = "Please select a path";
        public string strWarning = "Warning";
        public string strClear = "Clear";
        public string strSingleFile = "Please select single File";
        public string strReadDelete = "Do you want to delete the Read only file";
        public string strPlzSelectFile = "Please select file";
        public string strLatestFile = "found mismatching in the two selected files.Do you want to include this dataset from latest file";
        public string strBothFiles = "found  in the two selected files.Do you want to include this dataset from both files.";
        public string strMergedSucce = "Merged successfully";
        public string strUnablMerge = "Unable to merge the files";
        public string Merge = "Merge";
        public string Error = "Error";
        public string SourceSame = "Source and Destination are same";
        public string SelectAFile = "Please select a file";
        public string MergeOnly = "You can merge only gsx2 files";
        public string Merge2gsx2 = "Please select 2 gsx2 files";
        #endregion

        /// <summary>
        /// Built in the constructor and shown as a borderless child control filling tabPageFTP.
        /// </summary>
        private frmFileTranfer _frmFileTransfrObj;
        /// <summary>
        /// Shared state passed in by the caller; supplies the application log, the saved current
        /// path and the settings used below.
        /// </summary>
        private GlobalVariables m_GlobalVar;

        private ListViewItemComparer _ListViewItemComparer;
        /// <summary>
        /// Tab index that FillFilesAndFolders selects; public so the caller can set it before that
        /// call.
        /// </summary>
        public int iTabIndex = 0;
        private bool bCutStatus = false;
        private bool bCopyStatus = false;

        #region "Private Variables"
        string[] Source;
        #endregion

        bool bUseLatest = false;

        public int Sno = 0;
        System.IO.DirectoryInfo dirInf;
        System.IO.SearchOption srchOption;
        private bool bStatusWindowClosed = false;
        private SortOrder _listOrder;
        string sFileExist = "File Does not exist";
        string sRepeatMsg = "Following Substation Messages are Repeating";
        /// <summary>
        /// These five hold the column header texts; SetCultureInfo loads them and writes them to
        /// columns 0 to 4 of both list views.
        /// </summary>
        string file = "";
        string size = "";
        string fileextn = "";
        string path = "";
        string datemodified = "";
        string datasefrept = "" ;
        string sNewMsgAdd = " New message(s) have been added";
        string remoteFile = "";
        string Destination = "";
        /// <summary>
        /// Set by FillFilesAndFolders to the start path it resolves.
        /// </summary>
        public string strPathNew = "";
        string FileLatest = "";
        string FileOlder = "";
        public int msgItemNo = 14;
        string Pattern = "";

        #region "Controls"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblNarration;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private GradientTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label4;
        private GlassButton btnFileBrowseOpenFile;
        private GlassButton btnFileBrowseNewFile;
        private GlassButton btnMerge;
        private System.Windows.Forms.ContextMenuStrip cntxMnuFileOprtn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ImageList imageList11;
        private System.Windows.Forms.ImageList imageList1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbBrowseFiles;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbRescentFile;
        private GlassButton btnClear;
        private CustomListView lstRecentlyOpenedFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private GradientTableLayoutPanel gradientTableLayoutPanel3;
        private System.Windows.Forms.CheckBox ckbSubMsgs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox panel1;
        private System.Windows.Forms.CheckBox ckbCID;
        private System.Windows.Forms.CheckBox ckbscd;
        private System.Windows.Forms.CheckBox ckbICD;
        private System.Windows.Forms.CheckBox ckbTestConf;
        public System.Windows.Forms.CheckBox chbSrchPtrn;
        private System.Windows.Forms.TextBox txtSearchPattern;
        public System.Windows.Forms.TextBox txtBrowse;
        public System.Windows.Forms.CheckBox chkLookInSubFold;
        private GlassButton btnFind;
        private System.Windows.Forms.CheckBox ckbGooseOnly;
        private System.Windows.Forms.SplitContainer SpltCtnrFileBrowse;
        private DirectoryTree trvFolderExp;
        private CustomListView lstFiles;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private GlassButton btnRefresh;
        private GlassButton button2;
        private GlassButton button1;
        private GradientTableLayoutPanel panel2;
        private System.Windows.Forms.GroupBox panel3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageFTP;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabFileBrws;
        private GlassButton btnOpenLocation;
        private System.Windows.Forms.CheckBox chckBoxClient;
        private System.Windows.Forms.CheckBox chckBoxServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbSV;
        private System.Windows.Forms.Panel panelLoad;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.GroupBox gb_LoadOptions;
        private System.Windows.Forms.GroupBox grpSchemaValidation;
        private System.Windows.Forms.CheckBox ckbsed;
        private System.Windows.Forms.CheckBox ckbiid;
        private System.Windows.Forms.CheckBox chkPopOut;
        private System.Windows.Forms.GroupBox gBox_PopOutTab;
        private System.Windows.Forms.GroupBox panel5;
        private System.Windows.Forms.CheckBox chkSVSim;
        private System.Windows.Forms.RadioButton ckbStd1;
        private System.Windows.Forms.RadioButton ckbStd2;
        private GlassButton btnUserReports;
        private System.Windows.Forms.GroupBox panel4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkdpjt;
        private System.Windows.Forms.Button button3;
        private System.ComponentModel.BackgroundWorker bgWorkerFileload;
        #endregion

        /// <summary>
        /// Builds the controls, embeds the file-transfer form and clears the per-user working
        /// folder before the form is first shown.
        /// </summary>
        public frmFileBrowse(GlobalVariables globalVar)
        {
            InitializeComponent();
            m_GlobalVar = globalVar;

            // Instantiate the File transfer window , Add it to the File tranfer Tab
            _frmFileTransfrObj = new frmFileTranfer(globalVar);

            // A form must stop being top-level before it can be added to another control's
            // Controls collection; otherwise Add throws.
            _frmFileTransfrObj.TopLevel = false;
            _frmFileTransfrObj.FormBorderStyle = FormBorderStyle.None;
            _frmFileTransfrObj.Dock = DockStyle.Fill;
            _frmFileTransfrObj.Show();
            tabPageFTP.Controls.Add(_frmFileTransfrObj);

            // Open and Merge start disabled.
            btnFileBrowseOpenFile.Enabled = false;

            btnMerge.Enabled = false;

            // The chained assignment gives both list views the same Font instance.
            lstFiles.HeaderFont = lstRecentlyOpenedFiles.HeaderFont = new Font("Verdana", 10, FontStyle.Regular, GraphicsUnit.Point, 0);

			string sPath;
            DirectoryInfo infoDir;
            try
            {
                // Personal is the user's Documents folder.
                sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator";

                // Empties the folder but keeps it: files are deleted first, then each subfolder
                // recursively with its contents.
                if (Directory.Exists(sPath))
                {
                    infoDir = new DirectoryInfo(sPath);
                    FileInfo[] fis = infoDir.GetFiles();
                    foreach (FileInfo file in fis)
                    {
                        file.Delete();
                    }

                    DirectoryInfo[] dis = infoDir.GetDirectories();
                    foreach (DirectoryInfo dir in dis)
                    {
                        dir.Delete(true);
                    }
                }

                // Runs only when the folder is absent at this point; CreateDirectory builds the
                // missing parent folder together with the Projects subfolder.
                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath + "\\Projects");
            }
            catch { }
        }

        #region "Public Accessors"
        /// <summary>
        /// Exposes the server checkbox so callers can read or preset the option without touching
        /// the control.
        /// </summary>
        public bool Selected61850Server
        {
            get
            {
                return chckBoxServer.Checked;
            }
            set
            {
                chckBoxServer.Checked = value;
            }
        }

        public bool Selected61850SV
        {
            get
            {
                return chbSV.Checked;
            }
            set
            {
                chbSV.Checked = value;
            }
        }

        public bool SelectefSVSim
        {
            get
            {
                return chkSVSim.Checked;
            }
            set
            {
                chkSVSim.Checked = value;
            }
        }

        public bool SelectPopOut
        {
            get
            {
                return chkPopOut.Checked;
            }
            set
            {
                chkPopOut.Checked = value;
            }
        }

        public bool EnableGrid
        {
            set
            {
            }
        }

        public void RefreshControl()
        {
            this.tabFileBrws.Invalidate();
        }

        /// <summary>
        /// The setter ignores indexes past the last page: with three pages, a value of 3 leaves the
        /// selection unchanged.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return tabFileBrws.SelectedIndex;
            }
            set
            {
                if (tabFileBrws.TabPages.Count > value)
                {
                    tabFileBrws.SelectedIndex = value;
                }
            }
        }
        #endregion
              

        /// <summary>
        /// Appends rows and does not clear existing items. A SearchInSubFold of 0 searches only the
        /// top folder; any other value recurses. An empty path becomes the relative folder "test
        /// Files", resolved against the current working directory. Any failure is logged, and rows
        /// added before the failure stay in the list.
        /// </summary>
        private void FillListView(string strPath, int SearchInSubFold, params string[] FileExt)
        {
            try
            {
                if (strPath == "")
                    strPath = "test Files";

                DirectoryInfo directoryInfo = new DirectoryInfo(strPath);

                System.IO.SearchOption srchOption;
                if (SearchInSubFold == 0)
                    srchOption = SearchOption.TopDirectoryOnly;
                else
                    srchOption = SearchOption.AllDirectories;

                //Fill the list view with corresponding file types
                ListViewItem lstViewItem = null;
                double iSize = 0;
                foreach (string strExtn in FileExt)
                {
                    foreach (FileInfo fileInfo in directoryInfo.GetFiles("*." + strExtn, srchOption))
                    {
                        // Bytes are divided by 1000 as whole numbers, then nonempty files under
                        // 1024 bytes show 1. So 500 gives 0 and then 1, 1020 gives 1, 2999 gives
                        // 2, and an empty file shows 0 KB.
                        iSize = (fileInfo.Length) / 1000;

                        if (fileInfo.Length < 1024 && fileInfo.Length > 0)
                            iSize = 1;

                        lstViewItem = lstFiles.Items.Add(fileInfo.Name);
                        lstViewItem.SubItems.Add(iSize.ToString() + " KB");
                        // Substring(1) drops the leading dot, so ".scd" is shown as "SCD".
                        lstViewItem.SubItems.Add(fileInfo.Extension.Substring(1).ToUpper());
                        lstViewItem.SubItems.Add(fileInfo.DirectoryName);
                        // A fixed year-first format with a fixed culture keeps the column text the
                        // same on every machine, and its string order matches time order.
                        lstViewItem.SubItems.Add(fileInfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")));
                        // The full path is kept in Tag because the visible columns split it into
                        // name and folder.
                        lstViewItem.Tag = fileInfo.FullName;
                    }
                }
                // This overload shows only the folder's own name, not its full path.
                txtBrowse.Text = directoryInfo.Name;
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-FillListView", ex);
            }
        }

        /// <summary>
        /// Same listing as the overload above, but it shows a wait cursor, skips null extensions
        /// and puts the full folder path into txtBrowse. The finally block restores the cursor even
        /// when listing fails.
        /// </summary>
        private void FillListView(string strPath, int SearchInSubFold, string Pattern, params string[] FileExt)
        {
            try
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (strPath == "")
                        strPath = "test Files";

                    DirectoryInfo directoryInfo = new DirectoryInfo(strPath);

                    System.IO.SearchOption srchOption;
                    if (SearchInSubFold == 0)
                        srchOption = SearchOption.TopDirectoryOnly;
                    else
                        srchOption = SearchOption.AllDirectories;

                    //Fill the list view with corresponding file types
                    ListViewItem lstViewItem = null;
                    double iSize = 0;
                    foreach (string strExtn in FileExt)
                    {
                        // A params array can carry null entries, and "*." + null would search for
                        // every file that has an extension, so nulls are skipped.
                        if (strExtn != null)
                        {
                            foreach (FileInfo fileInfo in directoryInfo.GetFiles("*." + strExtn, srchOption))
                            {
                                // On Windows a pattern with a three-letter extension also matches
                                // longer extensions that start with it. For example, "*.scd"
                                // returns "a.scdx", and this case-insensitive equality check drops
                                // such files.
                                if (fileInfo.Extension.ToUpper() == "." + strExtn.ToUpper())
                                {
                                    iSize = (fileInfo.Length) / 1000;

                                    if (fileInfo.Length < 1024 && fileInfo.Length > 0)
                                        iSize = 1;

                                    lstViewItem = lstFiles.Items.Add(fileInfo.Name);
                                    lstViewItem.SubItems.Add(iSize.ToString() + " KB");
                                    lstViewItem.SubItems.Add(fileInfo.Extension.Substring(1).ToUpper());
                                    lstViewItem.SubItems.Add(fileInfo.DirectoryName);
                                    lstViewItem.SubItems.Add(fileInfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")));
                                    lstViewItem.Tag = fileInfo.FullName;
                                }
                            }
                        }
                    }
                    // Unlike the other overload, this shows the full path.
                    txtBrowse.Text = directoryInfo.FullName;
                }
                catch (Exception ex)
                {
                    m_GlobalVar._ApplicationLog.AddNewLog("Browse window-FillListView-2", ex);
                }
            }
            finally
            { 
                this.Cursor = Cursors.Default; 
            }
        }

        /// <summary>
        /// Fills the Files and folders window
        /// Default - Goes to application data path
        /// </summary>
        public void FillFilesAndFolders()
        {
            // Every step runs inside one try, so a failure anywhere, for example a folder missing
            // from the tree, skips the remaining steps, including SetCultureInfo and the listing.
            try
            {
                trvFolderExp.RefreshDisplay();

                trvFolderExp.ImageList = imageList1;

                tabFileBrws.SelectedIndex = iTabIndex;

                // Falls back to the application data path when no current path is saved.
                string strPath = m_GlobalVar._ApplicationSettings.GetCurrentPath();
                if (strPath == "")
                    strPath = GStaticVars.AppDataPath;

                // The start path is copied to the shared static, the path box and strPathNew, so
                // all three agree before the tree walk.
                GStaticVars.sBrowsePath = strPath;
                txtBrowse.Text = strPath;
                strPathNew = strPath;
                DirectoryInfo dirInfo = new DirectoryInfo(strPath);
                string[] args = null;

                //split the Sub folders and trace till selected folder
                if (strPath.Contains("\\"))
                    args = strPath.Split('\\');

                //To Expand My Computer
                TreeNode trvNode = trvFolderExp.Nodes[0];

                // Lookup is by node key; if the root has no "My Computer" child, this yields null
                // and Expand throws into the catch.
                trvNode = trvNode.Nodes["My Computer"];
                trvNode.Expand();

                //Expand all the sub folders
                TreeNode[] nodes = null;
                // Walks the tree one path segment at a time. For "C:\Data\Proj" the segments are
                // "C:", "Data" and "Proj": "C:\" is searched for across the whole tree, each later
                // segment under the node found before it, and each found node is expanded. A
                // segment with no match leaves nodes empty, so nodes[0] throws and the walk is
                // abandoned.
                string strNode = "";
                if (args != null)
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (i == 0)
                        {
                            strNode = args[0] + "\\";
                            nodes = trvFolderExp.Nodes.Find(strNode, true);
                        }
                        else
                        {
                            strNode = args[i];
                            nodes = nodes[0].Nodes.Find(strNode, true);
                        }
                        
                        string sTemp;
                        // The first child is read only when the node has children, so an empty
                        // last folder still reaches the click handler below.
                        if (nodes[0].Nodes.Count > 0)
                            sTemp = nodes[0].Nodes[0].Name;
                        nodes[0].Expand();
                        if (i == (args.Length - 1))
                        {
                            // Builds a single left-click at (0,0) on the last folder and calls the
                            // handler directly, so the same code runs as for a user's click.
                            TreeNodeMouseClickEventArgs trvNodeArgs = new TreeNodeMouseClickEventArgs(nodes[0], MouseButtons.Left, 1, 0, 0);                           
                            trvFolderExp_NodeMouseClick(trvFolderExp, trvNodeArgs);
                            
                            if (nodes[0].ImageIndex == 2)
                            {
                                nodes[0].SelectedImageIndex = 29;
                            }
                        }
                        // Lets pending window messages run between expansions so the tree repaints
                        // during a long walk.
                        Application.DoEvents();
                    }

                // Localized texts are applied after the walk and before the final listing.
                SetCultureInfo();


                AddDirectoriesAndFilesToListView(strPath, true, false);
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-FillFilesAndFolders", ex);
            }
        }
		
		/// <summary>
		/// Creates a new ToolTip on each call, shown as a balloon after one second and kept for
		/// five seconds.
		/// </summary>
		private void setToolTips()
        {
            ToolTip ToolTipObj = new ToolTip();
            ToolTipObj.UseFading = true;
            ToolTipObj.UseAnimation = true;
            ToolTipObj.IsBalloon = true;
            ToolTipObj.ShowAlways = true;
            ToolTipObj.AutoPopDelay = 5000;
            ToolTipObj.InitialDelay = 1000;
            ToolTipObj.ReshowDelay = 500;   
			
            string strResourceFileName = GStaticVars.GetLanguageResourceFile("frmBrowse");
            // The resource base name depends on the language setting; resources come from the
            // assembly that defines frmParent.
            System.Resources.ResourceManager localResource = new System.Resources.ResourceManager(strResourceFileName, typeof(frmParent).Assembly);

            ToolTipObj.SetToolTip(this.chckBoxClient, localResource.GetString("ClientBaloon"));
            ToolTipObj.SetToolTip(this.chckBoxServer, localResource.GetString("ServerBaloon"));
            ToolTipObj.SetToolTip(this.chkSVSim, localResource.GetString("SVBaloon"));
            ToolTipObj.SetToolTip(this.chkPopOut, localResource.GetString("PopoutBaloon"));
            ToolTipObj.SetToolTip(this.btnRefresh, localResource.GetString("RefreshBaloon"));
            ToolTipObj.SetToolTip(this.btnFileBrowseOpenFile, localResource.GetString("LoadBaloon"));
            ToolTipObj.SetToolTip(this.btnMerge, localResource.GetString("MergeBaloon"));
            ToolTipObj.SetToolTip(this.ckbSubMsgs, localResource.GetString("SubMsgBaloon"));
            ToolTipObj.SetToolTip(this.ckbTestConf, localResource.GetString("AppConfigBaloon"));
            ToolTipObj.SetToolTip(this.ckbCID, localResource.GetString("CIDBaloon"));
            ToolTipObj.SetToolTip(this.ckbICD, localResource.GetString("ICDBaloon"));
            ToolTipObj.SetToolTip(this.ckbscd, localResource.GetString("SCDBaloon"));
            ToolTipObj.SetToolTip(this.ckbiid, localResource.GetString("IIDBaloon"));
            ToolTipObj.SetToolTip(this.ckbsed, localResource.GetString("SEDBaloon"));
            ToolTipObj.SetToolTip(this.txtSearchPattern, localResource.GetString("ExtnEnterBaloon"));
            ToolTipObj.SetToolTip(this.btnFind, localResource.GetString("ClickBaloon"));
            ToolTipObj.SetToolTip(this.ckbStd1, localResource.GetString("StdEd1Baloon"));
            ToolTipObj.SetToolTip(this.ckbStd2, localResource.GetString("StdEd2Baloon"));
            ToolTipObj.SetToolTip(this.btnOpenLocation, localResource.GetString("FolderBaloon"));
            ToolTipObj.SetToolTip(this.chbSrchPtrn, localResource.GetString("ExtnBaloon"));
            ToolTipObj.SetToolTip(this.chkLookInSubFold, localResource.GetString("IncludeBaloon"));
            // SetToolTip keeps only the latest text per control, so this fixed English text
            // replaces the resource text set for btnFind above.
            ToolTipObj.SetToolTip(this.btnFind, "Search for the entered Wild Card pattern");

        }		

        /// <summary>
        /// Load order: tooltips, recent-files list, fonts, hidden New button, option flags, license
        /// limits, then the optional background load. Errors go to the general log rather than the
        /// application log.
        /// </summary>
        private void frmFileBrowse_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                //set the tool tips
                setToolTips();
                //Fill Recnetly opned files

                FillRecentlyOpenfiles();

                tbRescentFile.TabFont = new Font(this.Font.FontFamily, 8, FontStyle.Regular);

                // Both lists share one bold 12-pixel Tahoma font; the size is in pixels, not
                // points.
                lstRecentlyOpenedFiles.Font = lstFiles.Font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel);

                btnFileBrowseNewFile.Visible = false;
                btnFileBrowseNewFile.Enabled = false;

                // The client and server options start from the static flags; the license check
                // below can override the server flag.
                chckBoxClient.Checked = GStaticVars._IsClientCheck;
                chckBoxServer.Checked = GStaticVars._IsServerSimulator;

                // Base and concurrent-base licenses disable and uncheck the server, SV,
                // SV-simulation and pop-out options and disable the FTP tab. Because this runs
                // after the flags are copied, a checked server flag is cleared here.
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
                {
                    this.chckBoxServer.Enabled = false;
                    this.chckBoxServer.Checked = false;
                    this.chbSV.Enabled = false;
                    this.chbSV.Checked = false;
                    chkSVSim.Enabled = false;
                    chkSVSim.Checked = false;
                    chkPopOut.Enabled = false;
                    chkPopOut.Checked = false;
                    tabPageFTP.TabEnabled = false;
                }

                // Only the existence of this marker file is tested; its contents are not read
                // here.
                if (File.Exists(GStaticVars.AppDataPath + "\\LookInSubFold.txt"))
                {
                    // RunWorkerAsync throws if the worker is already running, so it is started
                    // only when idle.
                    if (!this.bgWorkerFileload.IsBusy)
                    {
                        this.bgWorkerFileload.RunWorkerAsync();
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void disableOpenNewWindowCheck()
        {
            // Disables the pop-out option but leaves its checked state as it is.
            chkPopOut.Enabled = false;
        }

        /// <summary>
        /// Add the recnetly opened files
        /// </summary>
        /// <param name="FileName"></param>
        public void AddRecentFileNewItem(string FileName)
        {
            try
            {
                // The FileInfo constructor throws on a null or empty name; the catch logs that,
                // and nothing is added. Files that do not exist are ignored.
                FileInfo fInfo = new FileInfo(FileName);

                if (fInfo != null && fInfo.Exists)
                {
                    // A case-insensitive match on the full path stored in Tag makes a repeated
                    // file a silent no-op.
                    foreach (ListViewItem lstviewitem in this.lstRecentlyOpenedFiles.Items)
                    {
                        if (lstviewitem.Tag.ToString().Equals(fInfo.FullName, StringComparison.CurrentCultureIgnoreCase))
                            return;
                    }

                    long size = 0;
                    ListViewItem fileListView = null;

                    fileListView = this.lstRecentlyOpenedFiles.Items.Add(fInfo.Name);

                    // Sizes use 1024 here, and any file under 1024 bytes, empty ones included,
                    // shows 1. For example, 3000 bytes gives 2 KB and 0 bytes gives 1 KB.
                    if (fInfo.Length != 0)
                        size = fInfo.Length / 1024;

                    if (fInfo.Length < 1024 )
                        size =  1;

                    fileListView.SubItems.Add(size.ToString() + " KB");
                    fileListView.SubItems.Add(fInfo.Extension.Substring(1).ToUpper());
                    fileListView.SubItems.Add(fInfo.DirectoryName);
                    fileListView.SubItems.Add(fInfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")));
                    // Tag holds the full path that the duplicate check above compares against.
                    fileListView.Tag = fInfo.FullName;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddRecentFileNewItem", ex);
            }
        }

        /// <summary>
        /// Fill the Rescently opened files from memory (Txt file)
        /// </summary>
        private void FillRecentlyOpenfiles()
        {
            try
            {
                // Each line of the text file is a path, optionally followed by "|" and extra text.
                System.IO.FileInfo fInfo = new System.IO.FileInfo(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");

                if (!fInfo.Exists)
                    return;

                StreamReader sReader = new StreamReader(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");

                string FileName = sReader.ReadLine();

                ListViewItem fileListView = null;

                while (FileName != null)
                {
                    try
                    {
                        if (FileName.Contains("|"))
                            fInfo = new System.IO.FileInfo(FileName.Substring(0, FileName.IndexOf("|")));
                        else
                            fInfo = new System.IO.FileInfo(FileName);

                        // Paths that no longer exist are skipped by reading the next line before
                        // continuing.
                        if (!fInfo.Exists)
                        {
                            FileName = sReader.ReadLine();
                            continue;
                        }

                        long size = 0;

                        if (fInfo.Length != 0)
                            size = fInfo.Length / 1024;

                        // Same rule as in AddRecentFileNewItem: anything under 1024 bytes shows 1
                        // KB.
                        if (fInfo.Length < 1024)
                            size = 1;

                        fileListView = this.lstRecentlyOpenedFiles.Items.Add(fInfo.Name);
                        fileListView.SubItems.Add(size.ToString() + " KB");
                        fileListView.SubItems.Add(fInfo.Extension.Substring(1).ToUpper());
                        fileListView.SubItems.Add(fInfo.DirectoryName);
                        fileListView.SubItems.Add(fInfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")));
                        fileListView.Tag = fInfo.FullName;
                        // Unlike AddRecentFileNewItem, loading does not check for duplicates, so a
                        // path listed twice shows twice.
                        if (FileName.Contains("|"))
                            fileListView.SubItems.Add(FileName.Substring(FileName.IndexOf("|") + 1, FileName.Length - (FileName.IndexOf("|") + 1)));

                        FileName = sReader.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        // A bad line is logged and skipped, and reading goes on with the next
                        // line.
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        FileName = sReader.ReadLine();
                    }
                }
                // The reader is disposed only after a normal end of file; an exception outside the
                // per-line catch bypasses this call.
                sReader.Dispose();
                fInfo = null;
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("File browse-Fill recently opened files", ex);
            }
        }
        
        #region "Event Handlers"

        /// <summary>
        /// Reloads the language resources on every call and replaces control texts, message fields
        /// and the column headers of both lists, then forces a repaint. FillFilesAndFolders calls
        /// it after its tree walk.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string strResourceFileName = GStaticVars.GetLanguageResourceFile("frmBrowse");
                System.Resources.ResourceManager localResource = new System.Resources.ResourceManager(strResourceFileName, typeof(frmParent).Assembly);

                this.label4.Text = localResource.GetString("LabelText1");
                remoteFile = localResource.GetString("remoteFile");
                // The label's Tag keeps a copy of its localized text.
                this.label4.Tag = this.label4.Text;

                this.btnClear.Text = localResource.GetString("Clear");
                this.btnFileBrowseNewFile.Text = localResource.GetString("New");
                this.btnFileBrowseOpenFile.Text = localResource.GetString("Open");
                this.toolStripMenuItem1.Text = localResource.GetString("Open");
                this.cutToolStripMenuItem.Text = localResource.GetString("cut");
                this.copyToolStripMenuItem.Text = localResource.GetString("copy");
                this.pasteToolStripMenuItem.Text = localResource.GetString("paste");
                this.deleteToolStripMenuItem.Text = localResource.GetString("delete");
                this.btnMerge.Text = localResource.GetString("Merge");
                this.tbBrowseFiles.Text = localResource.GetString("BrowseFiles");
                this.tbRescentFile.Text = localResource.GetString("RecentlyOpenedFiles");
                this.panel3.Text = localResource.GetString("SearchPattern");
                this.chkLookInSubFold.Text = localResource.GetString("Subfolder");
                this.label2.Text = localResource.GetString("LabelText3");
                this.ckbSubMsgs.Text = localResource.GetString("LabelText4");
                this.ckbTestConf.Text = localResource.GetString("LabelText5");
                this.panel1.Text = localResource.GetString("LabelText6");

                strReadOnlyMessage = localResource.GetString("Message1");
                strReplaceMessage = localResource.GetString("Message2");
                strDeleteMessage = localResource.GetString("Message3");
                strConfirm = localResource.GetString("Confirm");
                strList = localResource.GetString("Message4");
                strSelectPath = localResource.GetString("Message5");
                strWarning = localResource.GetString("Warning");
                strClear = localResource.GetString("Clear");
                strSingleFile = localResource.GetString("Message6");
                strReadDelete = localResource.GetString("Message7");
                strPlzSelectFile = localResource.GetString("String1");
                strLatestFile = localResource.GetString("String2");
                strBothFiles = localResource.GetString("String3");
                strMergedSucce = localResource.GetString("String4");
                strUnablMerge = localResource.GetString("String5");
                Merge = localResource.GetString("String6");
                Error = localResource.GetString("String7");
                SourceSame = localResource.GetString("String8");
                SelectAFile = localResource.GetString("String9");
                MergeOnly = localResource.GetString("String10");
                Merge2gsx2 = localResource.GetString("String11");

                sFileExist = localResource.GetString("String12");
                sRepeatMsg = localResource.GetString("MsgRepeat");
                datasefrept = localResource.GetString("failedtoreaddatasetref");
                sNewMsgAdd = localResource.GetString("NewMsgAdd");

                file = localResource.GetString("file");
                size = localResource.GetString("size");
                fileextn = localResource.GetString("fileextn");
                path = localResource.GetString("path");
                datemodified = localResource.GetString("datemodified");
                this.ckbGooseOnly.Text = localResource.GetString("Load_GOOSE");
                this.panel4.Text = localResource.GetString("Substation_Messages");
                this.panel5.Text = localResource.GetString("Test_Configuration");
                this.grpSchemaValidation.Text = localResource.GetString("Validate_SCLSchema");
                this.gb_LoadOptions.Text = localResource.GetString("Load_Options");
                this.gBox_PopOutTab.Text = localResource.GetString("gBox_PopOutTab");
                this.chkPopOut.Text = localResource.GetString("chkpopSimWindow");

                this.ckbStd1.Text = localResource.GetString("ckbStd1");
                this.ckbStd2.Text = localResource.GetString("ckbStd2");
                this.chckBoxClient.Text = localResource.GetString("chckBoxClient");
                this.chckBoxServer.Text = localResource.GetString("chckBoxServer");
                this.chbSV.Text = localResource.GetString("chbSV");
                this.chkSVSim.Text = localResource.GetString("chkSVSim");

                // Both list views need at least five columns; otherwise the indexer throws, the
                // error is logged and the remaining steps are skipped.
                this.lstFiles.Columns[0].Text = file;
                this.lstFiles.Columns[1].Text = size;
                this.lstFiles.Columns[2].Text = fileextn;
                this.lstFiles.Columns[3].Text = path;
                this.lstFiles.Columns[4].Text = datemodified;

                this.lstRecentlyOpenedFiles.Columns[0].Text = file;
                this.lstRecentlyOpenedFiles.Columns[1].Text = size;
                this.lstRecentlyOpenedFiles.Columns[2].Text = fileextn;
                this.lstRecentlyOpenedFiles.Columns[3].Text = path;
                this.lstRecentlyOpenedFiles.Columns[4].Text = datemodified;
                this.tabFileBrws.Invalidate();
                this.Refresh();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }



        /// <summary>
        /// Seeds the folder dialog with the current path box. If the dialog accepts, it lists the
        /// chosen folder and syncs the tree selection to it.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (txtBrowse.Text != "")
                {
                    try
                    {
                        // An invalid path is logged and ignored, and the dialog still opens.
                        folderBrowserDialog1.SelectedPath = txtBrowse.Text;
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtBrowse.Text = folderBrowserDialog1.SelectedPath;
                    loadSubFolderFiles();
                    // ResetDisplay returns null when no node matches, and the tree selection is
                    // then left unchanged.
                    TreeNode selectedNode = trvFolderExp.ResetDisplay(txtBrowse.Text);
                    if (selectedNode != null)
                    {
                        trvFolderExp.SelectedNode = selectedNode;
                        trvFolderExp.Select();
                        if (!trvFolderExp.SelectedNode.IsExpanded)
                            trvFolderExp.SelectedNode.Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnBrowse_Click", ex);
            }
        }

        /// <summary>
        /// Reuses one editor instance held in a static field on frmParent and creates it only when
        /// that field is null. If the parent form is not a frmParent, the cast gives null and the
        /// failure is logged. The editor is shown as a borderless MDI child that fills the parent.
        /// Load hides this button.
        /// </summary>
        private void btnFileBrowseNewFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (frmParent.m_frmGOOSEConfig == null)
                    frmParent.m_frmGOOSEConfig = new frmGOOSEEditorMain((this.ParentForm as frmParent).m_GlobalVars);

                frmParent.m_frmGOOSEConfig.FormBorderStyle = FormBorderStyle.None;
                frmParent.m_frmGOOSEConfig.MdiParent = this.ParentForm;
                frmParent.m_frmGOOSEConfig.Dock = DockStyle.Fill;
                frmParent.m_frmGOOSEConfig.Left = 0;
                frmParent.m_frmGOOSEConfig.Text = "GOOSEConfigurator";
                frmParent.m_frmGOOSEConfig.Top = 0;
                frmParent.m_frmGOOSEConfig.BringToFront();
                frmParent.m_frmGOOSEConfig.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-btnFileBrowseNewFile_Click", ex);
            }
        }
		
		
		#endregion		
    }
}
