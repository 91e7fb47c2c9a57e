namespace Obsaro
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;

    public partial class frmFileBrowse
    {
        /// <summary>
        /// The Files tab: the file buttons on top; the Browse page (load options, search, folder
        /// tree and file list), the Recent files page and the FTP page; the status text below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new GradientTableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnFileBrowseOpenFile = new GlassButton();
            this.btnFileBrowseNewFile = new GlassButton();
            this.btnMerge = new GlassButton();
            this.btnUserReports = new GlassButton();
            this.btnOpenLocation = new GlassButton();
            this.tabFileBrws = new TabControlAdv();
            this.tbBrowseFiles = new TabPageAdv();
            this.tbRescentFile = new TabPageAdv();
            this.tabPageFTP = new TabPageAdv();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.panelLoad = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.gb_LoadOptions = new GroupBox();
            this.ckbGooseOnly = new CheckBox();
            this.chckBoxClient = new CheckBox();
            this.chckBoxServer = new CheckBox();
            this.panel5 = new GroupBox();
            this.chbSV = new CheckBox();
            this.chkSVSim = new CheckBox();
            this.gBox_PopOutTab = new GroupBox();
            this.chkPopOut = new CheckBox();
            this.grpSchemaValidation = new GroupBox();
            this.ckbStd1 = new RadioButton();
            this.ckbStd2 = new RadioButton();
            this.panel1 = new GroupBox();
            this.ckbSubMsgs = new CheckBox();
            this.ckbTestConf = new CheckBox();
            this.ckbCID = new CheckBox();
            this.ckbICD = new CheckBox();
            this.ckbscd = new CheckBox();
            this.panel4 = new GroupBox();
            this.ckbsed = new CheckBox();
            this.ckbiid = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.chkdpjt = new CheckBox();
            this.panel3 = new GroupBox();
            this.gradientTableLayoutPanel3 = new GradientTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBrowse = new TextBox();
            this.btnFind = new GlassButton();
            this.chbSrchPtrn = new CheckBox();
            this.txtSearchPattern = new TextBox();
            this.chkLookInSubFold = new CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SpltCtnrFileBrowse = new SplitContainer();
            this.trvFolderExp = new DirectoryTree();
            this.lstFiles = new CustomListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.gradientTableLayoutPanel4 = new GradientTableLayoutPanel();
            this.btnRefresh = new GlassButton();
            this.button1 = new GlassButton();
            this.button2 = new GlassButton();
            this.button3 = new Button();
            this.panel2 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.btnClear = new GlassButton();
            this.lstRecentlyOpenedFiles = new CustomListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader10 = new ColumnHeader();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.gradientPanel1 = new GradientPanel();
            this.lblNarration = new System.Windows.Forms.Label();
            this.cntxMnuFileOprtn = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.cutToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.imageList11 = new ImageList(this.components);
            this.imageList1 = new ImageList(this.components);
            this.bgWorkerFileload = new BackgroundWorker();
            ((ISupportInitialize)(this.tabFileBrws)).BeginInit();
            this.tabFileBrws.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SpltCtnrFileBrowse.Panel1.SuspendLayout();
            this.SpltCtnrFileBrowse.Panel2.SuspendLayout();
            this.SpltCtnrFileBrowse.SuspendLayout();
            this.cntxMnuFileOprtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabFileBrws, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            // 
            // tableLayoutPanel2 (file buttons)
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < 5; i++)
            {
                this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            }
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFileBrowseOpenFile, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFileBrowseNewFile, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnMerge, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnUserReports, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOpenLocation, 5, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.GradientAngle = 90F;
            this.tableLayoutPanel2.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.tableLayoutPanel2.GradientSecondColor = Color.White;
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.label4.BackColor = Color.Transparent;
            this.label4.Dock = DockStyle.Fill;
            this.label4.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.RoyalBlue;
            this.label4.Name = "label4";
            this.label4.Tag = "Open, browse or manage files";
            this.label4.Text = "Open, browse or manage files";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            this.InitializeButton(this.btnFileBrowseOpenFile, "btnFileBrowseOpenFile", "Open");
            this.btnFileBrowseOpenFile.Click += new System.EventHandler(this.btnFileBrowseOpenFile_Click);
            this.InitializeButton(this.btnFileBrowseNewFile, "btnFileBrowseNewFile", "New");
            this.btnFileBrowseNewFile.Click += new System.EventHandler(this.btnFileBrowseNewFile_Click);
            this.InitializeButton(this.btnMerge, "btnMerge", "Merge");
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            this.InitializeButton(this.btnUserReports, "btnUserReports", "Reports");
            this.btnUserReports.Click += new System.EventHandler(this.btnUserReports_Click);
            this.InitializeButton(this.btnOpenLocation, "btnOpenLocation", "Folder");
            this.btnOpenLocation.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tabFileBrws
            // 
            this.tabFileBrws.ActiveTabColor = Color.AliceBlue;
            this.tabFileBrws.ActiveTabFont = new Font("Verdana", 9.75F, FontStyle.Bold);
            this.tabFileBrws.BackColor = Color.AliceBlue;
            this.tabFileBrws.BorderStyle = BorderStyle.None;
            this.tabFileBrws.Controls.Add(this.tbBrowseFiles);
            this.tabFileBrws.Controls.Add(this.tbRescentFile);
            this.tabFileBrws.Controls.Add(this.tabPageFTP);
            this.tabFileBrws.Dock = DockStyle.Fill;
            this.tabFileBrws.FixedSingleBorderColor = Color.Black;
            this.tabFileBrws.FocusOnTabClick = false;
            this.tabFileBrws.InactiveTabColor = Color.FromArgb(142, 178, 213);
            this.tabFileBrws.ItemSize = new Size(100, 28);
            this.tabFileBrws.Margin = new Padding(0);
            this.tabFileBrws.Name = "tabFileBrws";
            this.tabFileBrws.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.tabFileBrws.TabPanelBackColor = Color.FromArgb(142, 178, 213);
            this.tabFileBrws.TabStyle = typeof(OneNoteStyleRenderer);
            this.tabFileBrws.SelectedIndexChanged += new System.EventHandler(this.tabFileBrws_SelectedIndexChanged);
            this.InitializePage(this.tbBrowseFiles, "tbBrowseFiles", "        Browse        ", 0);
            this.tbBrowseFiles.Controls.Add(this.tableLayoutPanel5);
            this.InitializePage(this.tbRescentFile, "tbRescentFile", "        Recent files        ", 1);
            this.tbRescentFile.Controls.Add(this.lstRecentlyOpenedFiles);
            this.tbRescentFile.Controls.Add(this.gradientTableLayoutPanel1);
            this.InitializePage(this.tabPageFTP, "tabPageFTP", "        FTP        ", 2);
            // 
            // tableLayoutPanel5 (browse page)
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.panelLoad, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.gradientTableLayoutPanel3, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.SpltCtnrFileBrowse, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.gradientTableLayoutPanel4, 0, 3);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            // 
            // panelLoad (load options, moved between the Browse and Recent pages)
            // 
            this.panelLoad.Controls.Add(this.tableLayoutPanel4);
            this.panelLoad.Dock = DockStyle.Fill;
            this.panelLoad.Height = 96;
            this.panelLoad.Margin = new Padding(0);
            this.panelLoad.Name = "panelLoad";
            this.tableLayoutPanel4.ColumnCount = 8;
            for (int i = 0; i < 8; i++)
            {
                this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            }
            this.tableLayoutPanel4.Controls.Add(this.gb_LoadOptions, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.gBox_PopOutTab, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.grpSchemaValidation, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel1, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel4, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBox1, 7, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.InitializeGroup(this.gb_LoadOptions, "gb_LoadOptions", "Load", this.ckbGooseOnly);
            this.InitializeOption(this.ckbGooseOnly, "ckbGooseOnly", "GOOSE only", 0);
            this.ckbGooseOnly.CheckedChanged += new System.EventHandler(this.ckbGooseOnly_CheckedChanged);
            this.InitializeGroup(this.panel3, "panel3", "61850", this.chckBoxClient, this.chckBoxServer);
            this.InitializeOption(this.chckBoxClient, "chckBoxClient", "Client", 0);
            this.InitializeOption(this.chckBoxServer, "chckBoxServer", "Server", 1);
            this.InitializeGroup(this.panel5, "panel5", "Sampled values", this.chbSV, this.chkSVSim);
            this.InitializeOption(this.chbSV, "chbSV", "SV", 0);
            this.InitializeOption(this.chkSVSim, "chkSVSim", "SV simulator", 1);
            this.InitializeGroup(this.gBox_PopOutTab, "gBox_PopOutTab", "Simulator window", this.chkPopOut);
            this.InitializeOption(this.chkPopOut, "chkPopOut", "Pop out", 0);
            this.InitializeGroup(this.grpSchemaValidation, "grpSchemaValidation", "Schema validation", this.ckbStd1, this.ckbStd2);
            this.InitializeOption(this.ckbStd1, "ckbStd1", "Edition 1", 0);
            this.ckbStd1.CheckedChanged += new System.EventHandler(this.ckbStd1_CheckedChanged);
            this.InitializeOption(this.ckbStd2, "ckbStd2", "Edition 2", 1);
            this.ckbStd2.CheckedChanged += new System.EventHandler(this.ckbStd2_CheckedChanged);
            this.InitializeGroup(this.panel1, "panel1", "SCL files", this.ckbscd, this.ckbICD, this.ckbCID);
            this.InitializeOption(this.ckbscd, "ckbscd", "SCD", 0);
            this.ckbscd.Checked = true;
            this.ckbscd.CheckedChanged += new System.EventHandler(this.ckbscd_CheckedChanged);
            this.InitializeOption(this.ckbICD, "ckbICD", "ICD", 1);
            this.ckbICD.Checked = true;
            this.ckbICD.CheckedChanged += new System.EventHandler(this.ckbICD_CheckedChanged);
            this.InitializeOption(this.ckbCID, "ckbCID", "CID", 2);
            this.ckbCID.Checked = true;
            this.ckbCID.CheckedChanged += new System.EventHandler(this.ckbCID_CheckedChanged);
            this.InitializeGroup(this.panel4, "panel4", "SCL files", this.ckbsed, this.ckbiid);
            this.InitializeOption(this.ckbsed, "ckbsed", "SED", 0);
            this.ckbsed.Checked = true;
            this.ckbsed.CheckedChanged += new System.EventHandler(this.ckbsed_CheckedChanged);
            this.InitializeOption(this.ckbiid, "ckbiid", "IID", 1);
            this.ckbiid.Checked = true;
            this.ckbiid.CheckedChanged += new System.EventHandler(this.ckbiid_CheckedChanged);
            this.InitializeGroup(this.groupBox1, "groupBox1", "Configurations", this.ckbSubMsgs, this.ckbTestConf, this.chkdpjt);
            this.InitializeOption(this.ckbSubMsgs, "ckbSubMsgs", "Substation (gsx2)", 0);
            this.ckbSubMsgs.Checked = true;
            this.ckbSubMsgs.CheckedChanged += new System.EventHandler(this.ckbSubMsgs_CheckedChanged);
            this.InitializeOption(this.ckbTestConf, "ckbTestConf", "F6 I/O (gcx2)", 1);
            this.ckbTestConf.Checked = true;
            this.ckbTestConf.CheckedChanged += new System.EventHandler(this.ckbTestConf_CheckedChanged);
            this.InitializeOption(this.chkdpjt, "chkdpjt", "Project (dpjt)", 2);
            this.chkdpjt.Checked = true;
            this.chkdpjt.CheckedChanged += new System.EventHandler(this.chkdpjt_CheckedChanged);
            // 
            // gradientTableLayoutPanel3 (folder and search)
            // 
            this.gradientTableLayoutPanel3.ColumnCount = 7;
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.gradientTableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.txtBrowse, 1, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.btnFind, 2, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.chbSrchPtrn, 3, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.txtSearchPattern, 4, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.chkLookInSubFold, 5, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.label1, 6, 0);
            this.gradientTableLayoutPanel3.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel3.GradientAngle = 90F;
            this.gradientTableLayoutPanel3.GradientFirstColor = Color.AliceBlue;
            this.gradientTableLayoutPanel3.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel3.Margin = new Padding(0);
            this.gradientTableLayoutPanel3.Name = "gradientTableLayoutPanel3";
            this.gradientTableLayoutPanel3.RowCount = 1;
            this.gradientTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.label2.BackColor = Color.Transparent;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.Text = "Folder";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            this.txtBrowse.Dock = DockStyle.Fill;
            this.txtBrowse.Name = "txtBrowse";
            this.InitializeButton(this.btnFind, "btnFind", "Find");
            this.btnFind.Click += new System.EventHandler(this.btnRefresh_Click);
            this.chbSrchPtrn.BackColor = Color.Transparent;
            this.chbSrchPtrn.Dock = DockStyle.Fill;
            this.chbSrchPtrn.Name = "chbSrchPtrn";
            this.chbSrchPtrn.Text = "Search pattern";
            this.chbSrchPtrn.CheckedChanged += new System.EventHandler(this.chbSrchPtrn_CheckedChanged);
            this.txtSearchPattern.Dock = DockStyle.Fill;
            this.txtSearchPattern.Name = "txtSearchPattern";
            this.txtSearchPattern.KeyDown += new KeyEventHandler(this.txtSearchPattern_KeyDown);
            this.chkLookInSubFold.BackColor = Color.Transparent;
            this.chkLookInSubFold.Dock = DockStyle.Fill;
            this.chkLookInSubFold.Name = "chkLookInSubFold";
            this.chkLookInSubFold.Text = "Look in subfolders";
            this.chkLookInSubFold.CheckedChanged += new System.EventHandler(this.chkLookInSubFold_CheckedChanged);
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SpltCtnrFileBrowse
            // 
            this.SpltCtnrFileBrowse.Dock = DockStyle.Fill;
            this.SpltCtnrFileBrowse.Margin = new Padding(0);
            this.SpltCtnrFileBrowse.Name = "SpltCtnrFileBrowse";
            this.SpltCtnrFileBrowse.Panel1.Controls.Add(this.trvFolderExp);
            this.SpltCtnrFileBrowse.Panel2.Controls.Add(this.lstFiles);
            this.SpltCtnrFileBrowse.Size = new Size(1000, 400);
            this.SpltCtnrFileBrowse.SplitterDistance = 300;
            // 
            // trvFolderExp
            // 
            this.trvFolderExp.Dock = DockStyle.Fill;
            this.trvFolderExp.ImageList = this.imageList1;
            this.trvFolderExp.Name = "trvFolderExp";
            this.trvFolderExp.AfterSelect += new TreeViewEventHandler(this.trvFolderExp_AfterSelect);
            this.trvFolderExp.BeforeExpand += new TreeViewCancelEventHandler(this.trvFolderExp_BeforeExpand);
            this.trvFolderExp.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.trvFolderExp_NodeMouseClick);
            // 
            // lstFiles
            // 
            this.lstFiles.Columns.AddRange(new ColumnHeader[] { this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader9 });
            this.lstFiles.ContextMenuStrip = this.cntxMnuFileOprtn;
            this.lstFiles.Dock = DockStyle.Fill;
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.SmallImageList = this.imageList11;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = View.Details;
            this.lstFiles.ColumnClick += new ColumnClickEventHandler(this.lstFiles_ColumnClick);
            this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            this.InitializeColumns(this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader9);
            // 
            // gradientTableLayoutPanel4 (refresh and file operations)
            // 
            this.gradientTableLayoutPanel4.ColumnCount = 5;
            this.gradientTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < 4; i++)
            {
                this.gradientTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            }
            this.gradientTableLayoutPanel4.Controls.Add(this.panel2, 0, 0);
            this.gradientTableLayoutPanel4.Controls.Add(this.btnRefresh, 1, 0);
            this.gradientTableLayoutPanel4.Controls.Add(this.button1, 2, 0);
            this.gradientTableLayoutPanel4.Controls.Add(this.button2, 3, 0);
            this.gradientTableLayoutPanel4.Controls.Add(this.button3, 4, 0);
            this.gradientTableLayoutPanel4.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel4.GradientAngle = 90F;
            this.gradientTableLayoutPanel4.GradientFirstColor = Color.AliceBlue;
            this.gradientTableLayoutPanel4.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel4.Margin = new Padding(0);
            this.gradientTableLayoutPanel4.Name = "gradientTableLayoutPanel4";
            this.gradientTableLayoutPanel4.RowCount = 1;
            this.gradientTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.GradientAngle = 90F;
            this.panel2.GradientFirstColor = Color.AliceBlue;
            this.panel2.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.InitializeButton(this.btnRefresh, "btnRefresh", "Refresh");
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.InitializeButton(this.button1, "button1", "Copy");
            this.button1.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.InitializeButton(this.button2, "button2", "Paste");
            this.button2.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            this.button3.Dock = DockStyle.Fill;
            this.button3.Name = "button3";
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // gradientTableLayoutPanel1 (recent files)
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.Controls.Add(this.btnClear, 1, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Bottom;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.AliceBlue;
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel1.Height = 34;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.InitializeButton(this.btnClear, "btnClear", "Clear");
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lstRecentlyOpenedFiles
            // 
            this.lstRecentlyOpenedFiles.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader10 });
            this.lstRecentlyOpenedFiles.Dock = DockStyle.Fill;
            this.lstRecentlyOpenedFiles.FullRowSelect = true;
            this.lstRecentlyOpenedFiles.Name = "lstRecentlyOpenedFiles";
            this.lstRecentlyOpenedFiles.UseCompatibleStateImageBehavior = false;
            this.lstRecentlyOpenedFiles.View = View.Details;
            this.lstRecentlyOpenedFiles.ColumnClick += new ColumnClickEventHandler(this.lstFiles_ColumnClick);
            this.lstRecentlyOpenedFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            this.InitializeColumns(this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader10);
            // 
            // tableLayoutPanel3 (status)
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.gradientPanel1, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientPanel1.Controls.Add(this.lblNarration);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.Margin = new Padding(0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.lblNarration.Dock = DockStyle.Fill;
            this.lblNarration.Name = "lblNarration";
            this.lblNarration.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cntxMnuFileOprtn
            // 
            this.cntxMnuFileOprtn.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.toolStripSeparator2, this.cutToolStripMenuItem, this.copyToolStripMenuItem, this.pasteToolStripMenuItem, this.toolStripSeparator1, this.deleteToolStripMenuItem });
            this.cntxMnuFileOprtn.Name = "cntxMnuFileOprtn";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "New folder";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // imageList11, imageList1
            // 
            this.imageList11.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList11.ImageSize = new Size(16, 16);
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            // 
            // bgWorkerFileload
            // 
            this.bgWorkerFileload.DoWork += new DoWorkEventHandler(this.bgWorkerFileload_DoWork);
            // 
            // frmFileBrowse
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1208, 649);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmFileBrowse";
            this.Text = "File Browse";
            this.Activated += new System.EventHandler(this.frmFileBrowse_Activated);
            this.Load += new System.EventHandler(this.frmFileBrowse_Load);
            ((ISupportInitialize)(this.tabFileBrws)).EndInit();
            this.tabFileBrws.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.SpltCtnrFileBrowse.Panel1.ResumeLayout(false);
            this.SpltCtnrFileBrowse.Panel2.ResumeLayout(false);
            this.SpltCtnrFileBrowse.ResumeLayout(false);
            this.cntxMnuFileOprtn.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitializePage(TabPageAdv page, string name, string text, int tabIndex)
        {
            page.BackColor = Color.AliceBlue;
            page.Margin = new Padding(0);
            page.Name = name;
            page.TabFont = new Font("Verdana", 9.75F, FontStyle.Bold);
            page.TabIndex = tabIndex;
            page.Text = text;
            page.ThemesEnabled = false;
        }

        private void InitializeButton(GlassButton button, string name, string text)
        {
            button.BackColor = Color.Transparent;
            button.Dock = DockStyle.Fill;
            button.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button.HotGlowColor = Color.FromArgb(254, 222, 137);
            button.HotShineColor = Color.White;
            button.InnerBorderColor = Color.Black;
            button.Name = name;
            button.NormalBackColor = Color.FromArgb(163, 205, 247);
            button.OuterBorderColor = Color.White;
            button.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            button.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            button.SelectedSecColor = Color.FromArgb(209, 230, 255);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
        }

        private void InitializeGroup(GroupBox group, string name, string text, params Control[] options)
        {
            group.Controls.AddRange(options);
            group.Dock = DockStyle.Fill;
            group.Name = name;
            group.Text = text;
        }

        private void InitializeOption(ButtonBase option, string name, string text, int row)
        {
            option.Location = new Point(8, 18 + row * 22);
            option.Name = name;
            option.Size = new Size(120, 20);
            option.Text = text;
        }

        private void InitializeColumns(ColumnHeader name, ColumnHeader size, ColumnHeader type, ColumnHeader path, ColumnHeader modified)
        {
            name.Text = "Name";
            name.Width = 250;
            size.Text = "Size";
            size.Width = 80;
            type.Text = "Type";
            type.Width = 80;
            path.Text = "Folder";
            path.Width = 350;
            modified.Text = "Modified";
            modified.Width = 150;
        }
    }
}
