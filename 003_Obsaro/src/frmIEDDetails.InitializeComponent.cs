/*
 * Builds the IED details form: a two-page tab control whose first page holds a button bar, an IED
 * tree beside a value grid, and a lower tab area with a watch grid and a client log. It also hooks
 * event handlers to controls, a timer and background workers. Three helpers apply shared styling
 * to tab pages, glass buttons and text columns.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro
{
    public partial class frmIEDDetails : Form
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tbcRuntimeClient = new TabControlAdv();
            this.tb61850Client = new TabPageAdv();
            this.tbgConfigRpt = new TabPageAdv();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblViewIEDDetails = new System.Windows.Forms.Label();
            this.btnGetRmtIED = new GlassButton();
            this.btnConfigRuntime = new GlassButton();
            this.btnSaveSCL = new GlassButton();
            this.btnCmdIssue = new GlassButton();
            this.chkOPCServer = new CheckBox();
            this.splitContainer1 = new SplitContainer();
            this.trvIEDDetails = new TreeView();
            this.splitContainer2 = new SplitContainer();
            this.tblLayoutPnl = new TableLayoutPanel();
            this.grdLeaves = new CustomGrid();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewComboBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewButtonColumn();
            this.pnlCommand = new Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnWriteSlctedValue2Servr = new GlassButton();
            this.btnIssueCommand = new GlassButton();
            this.tabCtrl = new TabControl();
            this.tabWatch = new TabPage();
            this.tabClientLog = new TabPage();
            this.tblLayWatch = new TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbWatch = new ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAddTab = new GlassButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnDeleteTab = new GlassButton();
            this.chkBoxReadFromServer = new CheckBox();
            this.lblRefresh = new System.Windows.Forms.Label();
            this.numtxtReshRate = new NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlWatchWndw = new Panel();
            this.grdWatchWindow = new CustomGrid();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewButtonColumn();
            this.tblLayLog = new TableLayoutPanel();
            this.rchTxtBox = new ListView();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.label1 = new TextBox();
            this.btnSave = new Button();
            this.btnClearLog = new Button();
            this.cntxtmnuItems = new ContextMenuStrip(this.components);
            this.addToWatchToolStripMenuItem = new ToolStripMenuItem();
            this.readValueToolStripMenuItem = new ToolStripMenuItem();
            this.deleteIEDToolStripMenuItem = new ToolStripMenuItem();
            this.enableReportToolStripMenuItem = new ToolStripMenuItem();
            this.disableReportToolStripMenuItem = new ToolStripMenuItem();
            this.editIPAddressToolStripMenuItem = new ToolStripMenuItem();
            this.startIEDToolStripMenuItem = new ToolStripMenuItem();
            this.stopIEDToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.imageList2 = new ImageList(this.components);
            this.tmrWatchWindowUpdate = new Timer(this.components);
            this.tmrIEDLiveStatus = new Timer(this.components);
            this.bgWorker = new BackgroundWorker();
            this.bgConfig = new BackgroundWorker();
            this.bgFillRptBlk = new BackgroundWorker();
            this.bgWatchWorker = new BackgroundWorker();
            this.bgTreeWorker = new BackgroundWorker();
            ((ISupportInitialize)(this.tbcRuntimeClient)).BeginInit();
            ((ISupportInitialize)(this.grdLeaves)).BeginInit();
            ((ISupportInitialize)(this.grdWatchWindow)).BeginInit();
            ((ISupportInitialize)(this.numtxtReshRate)).BeginInit();
            this.tbcRuntimeClient.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcRuntimeClient
            // 
            this.tbcRuntimeClient.ActiveTabColor = Color.AliceBlue;
            this.tbcRuntimeClient.ActiveTabFont = new Font("Verdana", 9.75F, FontStyle.Bold);
            this.tbcRuntimeClient.BackColor = Color.AliceBlue;
            this.tbcRuntimeClient.BorderStyle = BorderStyle.None;
            this.tbcRuntimeClient.Controls.Add(this.tb61850Client);
            this.tbcRuntimeClient.Controls.Add(this.tbgConfigRpt);
            this.tbcRuntimeClient.Dock = DockStyle.Fill;
            this.tbcRuntimeClient.FocusOnTabClick = false;
            this.tbcRuntimeClient.InactiveTabColor = Color.FromArgb(142, 178, 213);
            this.tbcRuntimeClient.ItemSize = new Size(100, 28);
            this.tbcRuntimeClient.Name = "tbcRuntimeClient";
            this.tbcRuntimeClient.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.tbcRuntimeClient.TabPanelBackColor = Color.FromArgb(142, 178, 213);
            this.tbcRuntimeClient.TabStyle = typeof(OneNoteStyleRenderer);
            this.InitializePage(this.tb61850Client, "tb61850Client", "   61850 Client   ", 0);
            this.tb61850Client.Controls.Add(this.tableLayoutPanel1);
            this.InitializePage(this.tbgConfigRpt, "tbgConfigRpt", "   Configure Report   ", 1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 6;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < 5; i++)
            {
                this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            }
            this.gradientTableLayoutPanel1.Controls.Add(this.lblViewIEDDetails, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkOPCServer, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnCmdIssue, 2, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnGetRmtIED, 3, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnConfigRuntime, 4, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnSaveSCL, 5, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.White;
            this.gradientTableLayoutPanel1.Margin = new Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.lblViewIEDDetails.BackColor = Color.Transparent;
            this.lblViewIEDDetails.Dock = DockStyle.Fill;
            this.lblViewIEDDetails.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblViewIEDDetails.ForeColor = Color.RoyalBlue;
            this.lblViewIEDDetails.Name = "lblViewIEDDetails";
            this.lblViewIEDDetails.Text = "View IED details";
            this.lblViewIEDDetails.TextAlign = ContentAlignment.MiddleLeft;
            this.chkOPCServer.BackColor = Color.Transparent;
            this.chkOPCServer.Dock = DockStyle.Fill;
            this.chkOPCServer.Name = "chkOPCServer";
            this.chkOPCServer.Text = "OPC server";
            this.chkOPCServer.CheckedChanged += new System.EventHandler(this.chkOPCServer_CheckedChanged);
            this.InitializeButton(this.btnCmdIssue, "btnCmdIssue", "Issue command");
            this.btnCmdIssue.Click += new System.EventHandler(this.btnCmdIssue_Click);
            this.InitializeButton(this.btnGetRmtIED, "btnGetRmtIED", "Get remote IED");
            this.btnGetRmtIED.Visible = false;
            this.InitializeButton(this.btnConfigRuntime, "btnConfigRuntime", "Configure runtime");
            this.btnConfigRuntime.Visible = false;
            this.InitializeButton(this.btnSaveSCL, "btnSaveSCL", "Save SCL");
            this.btnSaveSCL.Visible = false;
            // 
            // splitContainer1 (tree | leaves and watch)
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.trvIEDDetails);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(1200, 600);
            this.splitContainer1.SplitterDistance = 320;
            this.trvIEDDetails.ContextMenuStrip = this.cntxtmnuItems;
            this.trvIEDDetails.Dock = DockStyle.Fill;
            this.trvIEDDetails.HideSelection = false;
            this.trvIEDDetails.ImageList = this.imageList2;
            this.trvIEDDetails.Name = "trvIEDDetails";
            this.trvIEDDetails.AfterSelect += new TreeViewEventHandler(this.trvIEDDetails_AfterSelect);
            // 
            // splitContainer2 (leaves | watch and log)
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tblLayoutPnl);
            this.splitContainer2.Panel2.Controls.Add(this.tabCtrl);
            this.splitContainer2.Size = new Size(876, 600);
            this.splitContainer2.SplitterDistance = 320;
            this.tblLayoutPnl.ColumnCount = 1;
            this.tblLayoutPnl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLayoutPnl.Controls.Add(this.grdLeaves, 0, 0);
            this.tblLayoutPnl.Controls.Add(this.btnWriteSlctedValue2Servr, 0, 1);
            this.tblLayoutPnl.Controls.Add(this.pnlCommand, 0, 2);
            this.tblLayoutPnl.Dock = DockStyle.Fill;
            this.tblLayoutPnl.Margin = new Padding(0);
            this.tblLayoutPnl.Name = "tblLayoutPnl";
            this.tblLayoutPnl.RowCount = 3;
            this.tblLayoutPnl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblLayoutPnl.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tblLayoutPnl.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            // 
            // grdLeaves
            // 
            this.grdLeaves.AllowUserToAddRows = false;
            this.grdLeaves.AllowUserToDeleteRows = false;
            this.grdLeaves.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column7, this.Column8, this.Column3, this.Column2, this.Column5 });
            this.grdLeaves.Dock = DockStyle.Fill;
            this.grdLeaves.Name = "grdLeaves";
            this.grdLeaves.RowHeadersVisible = false;
            this.grdLeaves.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdLeaves_CellBeginEdit);
            this.grdLeaves.CellContentClick += new DataGridViewCellEventHandler(this.grdLeaves_CellContentClick);
            this.grdLeaves.CellValueChanged += new DataGridViewCellEventHandler(this.grdLeaves_CellValueChanged);
            this.grdLeaves.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdLeaves_CurrentCellDirtyStateChanged);
            this.grdLeaves.DataError += new DataGridViewDataErrorEventHandler(this.grdLeaves_DataError);
            this.grdLeaves.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdLeaves_EditingControlShowing);
            this.InitializeColumn(this.Column1, "Column1", "Name", 220, true);
            this.InitializeColumn(this.Column7, "Column7", "Description", 120, true);
            this.Column8.HeaderText = "Value text";
            this.Column8.Name = "Column8";
            this.Column8.Width = 140;
            this.InitializeColumn(this.Column3, "Column3", "Value", 120, false);
            this.InitializeColumn(this.Column2, "Column2", "Type", 100, true);
            this.Column5.HeaderText = "Watch";
            this.Column5.Name = "Column5";
            this.Column5.Width = 60;
            // 
            // pnlCommand
            // 
            this.pnlCommand.Controls.Add(this.label3);
            this.pnlCommand.Controls.Add(this.btnIssueCommand);
            this.pnlCommand.Dock = DockStyle.Fill;
            this.pnlCommand.GradientAngle = 90F;
            this.pnlCommand.GradientFirstColor = Color.AliceBlue;
            this.pnlCommand.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.pnlCommand.Margin = new Padding(0);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Visible = false;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Name = "label3";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            this.InitializeButton(this.btnWriteSlctedValue2Servr, "btnWriteSlctedValue2Servr", "Write value");
            this.btnWriteSlctedValue2Servr.Dock = DockStyle.Left;
            this.btnWriteSlctedValue2Servr.Visible = false;
            this.btnWriteSlctedValue2Servr.Width = 130;
            this.btnWriteSlctedValue2Servr.Click += new System.EventHandler(this.btnWriteSlctedValue2Servr_Click);
            this.InitializeButton(this.btnIssueCommand, "btnIssueCommand", "Issue command");
            this.btnIssueCommand.Dock = DockStyle.Right;
            this.btnIssueCommand.Width = 130;
            this.btnIssueCommand.Click += new System.EventHandler(this.btnCmdIssue_Click);
            // 
            // tabCtrl (watch | client log)
            // 
            this.tabCtrl.Controls.Add(this.tabWatch);
            this.tabCtrl.Controls.Add(this.tabClientLog);
            this.tabCtrl.Dock = DockStyle.Fill;
            this.tabCtrl.Name = "tabCtrl";
            this.tabWatch.Controls.Add(this.tblLayWatch);
            this.tabWatch.Name = "tabWatch";
            this.tabWatch.Text = "Watch";
            this.tabClientLog.Controls.Add(this.tblLayLog);
            this.tabClientLog.Name = "tabClientLog";
            this.tabClientLog.Text = "Client log";
            // 
            // tblLayWatch
            // 
            this.tblLayWatch.ColumnCount = 1;
            this.tblLayWatch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLayWatch.Controls.Add(this.panel2, 0, 0);
            this.tblLayWatch.Controls.Add(this.pnlWatchWndw, 0, 1);
            this.tblLayWatch.Dock = DockStyle.Fill;
            this.tblLayWatch.Margin = new Padding(0);
            this.tblLayWatch.Name = "tblLayWatch";
            this.tblLayWatch.RowCount = 2;
            this.tblLayWatch.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tblLayWatch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.numtxtReshRate);
            this.panel2.Controls.Add(this.lblRefresh);
            this.panel2.Controls.Add(this.chkBoxReadFromServer);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.cmbWatch);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.cmbWatch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWatch.Location = new Point(3, 4);
            this.cmbWatch.Name = "cmbWatch";
            this.cmbWatch.Size = new Size(150, 21);
            this.cmbWatch.SelectedIndexChanged += new System.EventHandler(this.cmbWatch_SelectedIndexChanged);
            this.panel3.Controls.Add(this.btnAddTab);
            this.panel3.Location = new Point(158, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(26, 26);
            this.InitializeButton(this.btnAddTab, "btnAddTab", "+");
            this.btnAddTab.Visible = false;
            this.panel4.Controls.Add(this.btnDeleteTab);
            this.panel4.Location = new Point(186, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(26, 26);
            this.InitializeButton(this.btnDeleteTab, "btnDeleteTab", "-");
            this.btnDeleteTab.Visible = false;
            this.chkBoxReadFromServer.Location = new Point(220, 4);
            this.chkBoxReadFromServer.Name = "chkBoxReadFromServer";
            this.chkBoxReadFromServer.Size = new Size(140, 22);
            this.chkBoxReadFromServer.Text = "Read from server";
            this.chkBoxReadFromServer.CheckedChanged += new System.EventHandler(this.chkBoxReadFromServer_CheckedChanged);
            this.lblRefresh.Location = new Point(366, 6);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new Size(90, 20);
            this.lblRefresh.Text = "Refresh rate";
            this.numtxtReshRate.Enabled = false;
            this.numtxtReshRate.Location = new Point(458, 4);
            this.numtxtReshRate.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numtxtReshRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numtxtReshRate.Name = "numtxtReshRate";
            this.numtxtReshRate.Size = new Size(60, 20);
            this.numtxtReshRate.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numtxtReshRate.ValueChanged += new System.EventHandler(this.numtxtReshRate_ValueChanged);
            this.label6.Location = new Point(522, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(30, 20);
            this.label6.Text = "s";
            // 
            // pnlWatchWndw / grdWatchWindow
            // 
            this.pnlWatchWndw.Controls.Add(this.grdWatchWindow);
            this.pnlWatchWndw.Dock = DockStyle.Fill;
            this.pnlWatchWndw.Margin = new Padding(0);
            this.pnlWatchWndw.Name = "pnlWatchWndw";
            this.grdWatchWindow.AllowUserToAddRows = false;
            this.grdWatchWindow.AllowUserToDeleteRows = false;
            this.grdWatchWindow.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.Column4, this.Column9, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn2, this.Column6 });
            this.grdWatchWindow.ContextMenuStrip = this.contextMenuStrip2;
            this.grdWatchWindow.Dock = DockStyle.Fill;
            this.grdWatchWindow.Name = "grdWatchWindow";
            this.grdWatchWindow.ReadOnly = true;
            this.grdWatchWindow.RowHeadersVisible = false;
            this.grdWatchWindow.CellClick += new DataGridViewCellEventHandler(this.grdWatchWindow_CellClick);
            this.InitializeColumn(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1", "Name", 220, true);
            this.InitializeColumn(this.Column4, "Column4", "Device", 140, true);
            this.InitializeColumn(this.Column9, "Column9", "Value text", 120, true);
            this.InitializeColumn(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3", "Value", 120, true);
            this.InitializeColumn(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2", "Type", 100, true);
            this.Column6.HeaderText = "Remove";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 60;
            // 
            // tblLayLog (client log)
            // 
            this.tblLayLog.ColumnCount = 1;
            this.tblLayLog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLayLog.Controls.Add(this.rchTxtBox, 0, 0);
            this.tblLayLog.Controls.Add(this.pnlLog, 0, 1);
            this.tblLayLog.Dock = DockStyle.Fill;
            this.tblLayLog.Margin = new Padding(0);
            this.tblLayLog.Name = "tblLayLog";
            this.tblLayLog.RowCount = 2;
            this.tblLayLog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblLayLog.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.rchTxtBox.Columns.Add("Time", 150);
            this.rchTxtBox.Columns.Add("Message", 600);
            this.rchTxtBox.Dock = DockStyle.Fill;
            this.rchTxtBox.FullRowSelect = true;
            this.rchTxtBox.Name = "rchTxtBox";
            this.rchTxtBox.UseCompatibleStateImageBehavior = false;
            this.rchTxtBox.View = View.Details;
            this.pnlLog.Controls.Add(this.label1);
            this.pnlLog.Controls.Add(this.btnClearLog);
            this.pnlLog.Controls.Add(this.btnSave);
            this.pnlLog.Dock = DockStyle.Fill;
            this.pnlLog.Margin = new Padding(0);
            this.pnlLog.Name = "pnlLog";
            this.label1.BorderStyle = BorderStyle.None;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.ReadOnly = true;
            this.btnSave.Dock = DockStyle.Right;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnClearLog.Dock = DockStyle.Right;
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Text = "Clear";
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // cntxtmnuItems, contextMenuStrip2
            // 
            this.cntxtmnuItems.Items.AddRange(new ToolStripItem[] { this.addToWatchToolStripMenuItem, this.readValueToolStripMenuItem, this.deleteIEDToolStripMenuItem, this.enableReportToolStripMenuItem, this.disableReportToolStripMenuItem, this.editIPAddressToolStripMenuItem, this.startIEDToolStripMenuItem, this.stopIEDToolStripMenuItem });
            this.cntxtmnuItems.Name = "cntxtmnuItems";
            this.addToWatchToolStripMenuItem.Name = "addToWatchToolStripMenuItem";
            this.addToWatchToolStripMenuItem.Text = "Add to watch";
            this.readValueToolStripMenuItem.Name = "readValueToolStripMenuItem";
            this.readValueToolStripMenuItem.Text = "Read value";
            this.deleteIEDToolStripMenuItem.Name = "deleteIEDToolStripMenuItem";
            this.deleteIEDToolStripMenuItem.Text = "Delete IED";
            this.enableReportToolStripMenuItem.Name = "enableReportToolStripMenuItem";
            this.enableReportToolStripMenuItem.Text = "Enable report";
            this.disableReportToolStripMenuItem.Name = "disableReportToolStripMenuItem";
            this.disableReportToolStripMenuItem.Text = "Disable report";
            this.editIPAddressToolStripMenuItem.Name = "editIPAddressToolStripMenuItem";
            this.editIPAddressToolStripMenuItem.Text = "Edit IP address";
            this.startIEDToolStripMenuItem.Name = "startIEDToolStripMenuItem";
            this.startIEDToolStripMenuItem.Text = "Start IED";
            this.stopIEDToolStripMenuItem.Name = "stopIEDToolStripMenuItem";
            this.stopIEDToolStripMenuItem.Text = "Stop IED";
            this.cntxtmnuItems.Enabled = false;
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem4 });
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Remove";
            this.contextMenuStrip2.Enabled = false;
            // 
            // imageList2, timers and workers
            // 
            this.imageList2.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new Size(16, 16);
            this.tmrWatchWindowUpdate.Interval = 1000;
            this.tmrWatchWindowUpdate.Tick += new System.EventHandler(this.tmrWatchWindowUpdate_Tick);
            this.tmrIEDLiveStatus.Interval = 1000;
            this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgConfig.DoWork += new DoWorkEventHandler(this.bgConfig_DoWork);
            this.bgFillRptBlk.DoWork += new DoWorkEventHandler(this.bgFillRptBlk_DoWork);
            this.bgWatchWorker.DoWork += new DoWorkEventHandler(this.bgWatchWorker_DoWork);
            // 
            // frmIEDDetails
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 660);
            this.Controls.Add(this.tbcRuntimeClient);
            this.Name = "frmIEDDetails";
            this.Text = "IED Details";
            ((ISupportInitialize)(this.tbcRuntimeClient)).EndInit();
            ((ISupportInitialize)(this.grdLeaves)).EndInit();
            ((ISupportInitialize)(this.grdWatchWindow)).EndInit();
            ((ISupportInitialize)(this.numtxtReshRate)).EndInit();
            this.tbcRuntimeClient.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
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

        /// <summary>
        /// Docks every button to Fill, so callers that need Left or Right docking must set Dock
        /// after this call or it is overwritten.
        /// </summary>
        private void InitializeButton(GlassButton button, string name, string text)
        {
            button.BackColor = Color.Transparent;
            button.Dock = DockStyle.Fill;
            button.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button.Name = name;
            button.NormalBackColor = Color.FromArgb(163, 205, 247);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// In grdLeaves only the Value column is passed false here, leaving it editable among the
        /// text columns.
        /// </summary>
        private void InitializeColumn(DataGridViewTextBoxColumn column, string name, string headerText, int width, bool readOnly)
        {
            column.HeaderText = headerText;
            column.Name = name;
            column.ReadOnly = readOnly;
            column.Width = width;
        }
    }
}
