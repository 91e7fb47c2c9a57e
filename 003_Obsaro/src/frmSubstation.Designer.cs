namespace Obsaro
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;

    public partial class frmSubstation
    {
        /// <summary>
        /// The substation page of the GOOSE editor: the messages grid on top (with its buttons
        /// and options), the items of the selected message below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.spltrSubstation = new SplitContainer();
            this.gradientTableLayoutPanel4 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel5 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel12 = new GradientTableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAddNewDataSet = new GlassButton();
            this.btnViewDetail = new GlassButton();
            this.btnCapabilityReq = new GlassButton();
            this.btnConfigReport = new GlassButton();
            this.btnCopareIED = new GlassButton();
            this.btnSimulate = new GlassButton();
            this.btnSimulator = new GlassButton();
            this.btnJoin = new GlassButton();
            this.GlassButton1 = new GlassButton();
            this.panel3 = new Panel();
            this.ckbRecvNewItem = new CheckBox();
            this.ckbAddAllLDs = new CheckBox();
            this.SCLChkBox = new CheckBox();
            this.chkEnableMMS = new CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.syncGrdDataset = new GridControl();
            this.gradientTableLayoutPanel13 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddNewSubStnDataItem = new GlassButton();
            this.chkCollapse = new CheckBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tlstvDataItems = new TreelistVew();
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.addIEDToolStripMenuItem = new ToolStripMenuItem();
            this.configureReportToolStripMenuItem = new ToolStripMenuItem();
            this.getCapabilityToolStripMenuItem = new ToolStripMenuItem();
            this.ctnxtmnuAddNew = new ContextMenuStrip(this.components);
            this.newIEDToolStripMenuItem = new ToolStripMenuItem();
            this.newDatasetToolStripMenuItem = new ToolStripMenuItem();
            this.cntxMneuSimulate = new ContextMenuStrip(this.components);
            this.gOOSEToolStripMenuItem = new ToolStripMenuItem();
            this.sMVToolStripMenuItem = new ToolStripMenuItem();
            this.gooseTmr = new Timer(this.components);
            this.bgWkrLiveData = new BackgroundWorker();
            ((ISupportInitialize)(this.syncGrdDataset)).BeginInit();
            this.spltrSubstation.Panel1.SuspendLayout();
            this.spltrSubstation.Panel2.SuspendLayout();
            this.spltrSubstation.SuspendLayout();
            this.gradientTableLayoutPanel4.SuspendLayout();
            this.gradientTableLayoutPanel5.SuspendLayout();
            this.gradientTableLayoutPanel12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gradientTableLayoutPanel13.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.ctnxtmnuAddNew.SuspendLayout();
            this.cntxMneuSimulate.SuspendLayout();
            this.SuspendLayout();
            // 
            // spltrSubstation
            // 
            this.spltrSubstation.BackColor = Color.SteelBlue;
            this.spltrSubstation.Dock = DockStyle.Fill;
            this.spltrSubstation.Location = new Point(0, 0);
            this.spltrSubstation.Margin = new Padding(0);
            this.spltrSubstation.Name = "spltrSubstation";
            this.spltrSubstation.Orientation = Orientation.Horizontal;
            this.spltrSubstation.Panel1.Controls.Add(this.gradientTableLayoutPanel4);
            this.spltrSubstation.Panel2.Controls.Add(this.gradientTableLayoutPanel13);
            this.spltrSubstation.Size = new Size(1208, 649);
            this.spltrSubstation.SplitterDistance = 304;
            this.spltrSubstation.TabIndex = 19;
            // 
            // gradientTableLayoutPanel4
            // 
            this.gradientTableLayoutPanel4.BackColor = Color.Gray;
            this.gradientTableLayoutPanel4.ColumnCount = 1;
            this.gradientTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.Controls.Add(this.gradientTableLayoutPanel5, 0, 0);
            this.gradientTableLayoutPanel4.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel4.GradientAngle = 90F;
            this.gradientTableLayoutPanel4.GradientFirstColor = Color.White;
            this.gradientTableLayoutPanel4.GradientSecondColor = Color.Black;
            this.gradientTableLayoutPanel4.Location = new Point(0, 0);
            this.gradientTableLayoutPanel4.Name = "gradientTableLayoutPanel4";
            this.gradientTableLayoutPanel4.RowCount = 1;
            this.gradientTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.Size = new Size(1208, 304);
            this.gradientTableLayoutPanel4.TabIndex = 20;
            // 
            // gradientTableLayoutPanel5
            // 
            this.gradientTableLayoutPanel5.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel5.ColumnCount = 1;
            this.gradientTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel5.Controls.Add(this.gradientTableLayoutPanel12, 0, 0);
            this.gradientTableLayoutPanel5.Controls.Add(this.panel3, 0, 1);
            this.gradientTableLayoutPanel5.Controls.Add(this.panel1, 0, 2);
            this.gradientTableLayoutPanel5.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel5.GradientAngle = 90F;
            this.gradientTableLayoutPanel5.GradientFirstColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel5.GradientSecondColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel5.Location = new Point(0, 0);
            this.gradientTableLayoutPanel5.Margin = new Padding(0);
            this.gradientTableLayoutPanel5.Name = "gradientTableLayoutPanel5";
            this.gradientTableLayoutPanel5.RowCount = 3;
            this.gradientTableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.gradientTableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.gradientTableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel5.Size = new Size(1208, 304);
            this.gradientTableLayoutPanel5.TabIndex = 0;
            // 
            // gradientTableLayoutPanel12 (caption and buttons)
            // 
            this.gradientTableLayoutPanel12.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel12.ColumnCount = 9;
            this.gradientTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < 8; i++)
            {
                this.gradientTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            }
            this.gradientTableLayoutPanel12.Controls.Add(this.label8, 0, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnAddNewDataSet, 1, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnViewDetail, 2, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnCapabilityReq, 3, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnConfigReport, 4, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnCopareIED, 5, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnSimulate, 6, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnSimulator, 7, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.btnJoin, 8, 0);
            this.gradientTableLayoutPanel12.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel12.GradientAngle = 90F;
            this.gradientTableLayoutPanel12.GradientFirstColor = Color.AliceBlue;
            this.gradientTableLayoutPanel12.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel12.Margin = new Padding(0);
            this.gradientTableLayoutPanel12.Name = "gradientTableLayoutPanel12";
            this.gradientTableLayoutPanel12.RowCount = 1;
            this.gradientTableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel12.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.BackColor = Color.Transparent;
            this.label8.Dock = DockStyle.Fill;
            this.label8.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label8.Name = "label8";
            this.label8.Text = "Substation messages";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttons
            // 
            this.InitializeButton(this.btnAddNewDataSet, "btnAddNewDataSet", "Add new");
            this.btnAddNewDataSet.Click += new System.EventHandler(this.btnAddNewDataSet_Click);
            this.InitializeButton(this.btnViewDetail, "btnViewDetail", "View details");
            this.btnViewDetail.Click += new System.EventHandler(this.btnViewDetail_Click);
            this.InitializeButton(this.btnCapabilityReq, "btnCapabilityReq", "Get capability");
            this.btnCapabilityReq.Click += new System.EventHandler(this.getCapabilityToolStripMenuItem_Click);
            this.InitializeButton(this.btnConfigReport, "btnConfigReport", "Configure report");
            this.btnConfigReport.Click += new System.EventHandler(this.configureReportToolStripMenuItem_Click);
            this.InitializeButton(this.btnCopareIED, "btnCopareIED", "Compare IED");
            this.btnCopareIED.Click += new System.EventHandler(this.btnCopareIED_Click);
            this.InitializeButton(this.btnSimulate, "btnSimulate", "Simulate");
            this.btnSimulate.Click += new System.EventHandler(this.btnSimulator_Click);
            this.InitializeButton(this.btnSimulator, "btnSimulator", "Simulator");
            this.btnSimulator.Visible = false;
            this.InitializeButton(this.btnJoin, "btnJoin", "Join");
            this.btnJoin.Visible = false;
            this.InitializeButton(this.GlassButton1, "GlassButton1", "");
            this.GlassButton1.Visible = false;
            // 
            // panel3 (options)
            // 
            this.panel3.Controls.Add(this.chkEnableMMS);
            this.panel3.Controls.Add(this.SCLChkBox);
            this.panel3.Controls.Add(this.ckbAddAllLDs);
            this.panel3.Controls.Add(this.ckbRecvNewItem);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.GradientAngle = 90F;
            this.panel3.GradientFirstColor = Color.AliceBlue;
            this.panel3.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.InitializeCheckBox(this.ckbRecvNewItem, "ckbRecvNewItem", "Receive new messages", 6, 220);
            this.ckbRecvNewItem.Enabled = false;
            this.ckbRecvNewItem.CheckedChanged += new System.EventHandler(this.ckbRecvNewItem_CheckedChanged);
            this.InitializeCheckBox(this.ckbAddAllLDs, "ckbAddAllLDs", "Display all logical devices", 232, 220);
            this.ckbAddAllLDs.CheckedChanged += new System.EventHandler(this.ckbAddAllLDs_CheckedChanged);
            this.InitializeCheckBox(this.SCLChkBox, "SCLChkBox", "Include GOOSE variables", 458, 200);
            this.InitializeCheckBox(this.chkEnableMMS, "chkEnableMMS", "Enable 61850 server", 664, 200);
            this.chkEnableMMS.CheckedChanged += new System.EventHandler(this.chkEnableMMS_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.syncGrdDataset);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 5;
            // 
            // syncGrdDataset
            // 
            this.syncGrdDataset.ContextMenuStrip = this.contextMenuStrip1;
            this.syncGrdDataset.Dock = DockStyle.Fill;
            this.syncGrdDataset.Name = "syncGrdDataset";
            // Only the two header rows (0 and 1), as ClearAllMessages leaves it; messages start at row 2.
            this.syncGrdDataset.RowCount = 1;
            this.syncGrdDataset.TabIndex = 0;
            // Simulate mode, live data, PC simulation and the GN/GP selections (columns 14 to 18)
            // are check boxes below the two header rows.
            GridRangeStyle checkBoxColumns = new GridRangeStyle();
            checkBoxColumns.Range = GridRangeInfo.Cells(2, macroSimulate_Mode, int.MaxValue, macroSelect_all_GP);
            checkBoxColumns.StyleInfo.CellType = "CheckBox";
            // Unticked (0, as the load path sets the flags) until a load or a click sets one;
            // Simulate reads every row's Enable PC simulation value.
            checkBoxColumns.StyleInfo.CellValue = 0;
            this.syncGrdDataset.RangeStyles.Add(checkBoxColumns);
            this.syncGrdDataset.CellClick += new GridCellClickEventHandler(this.syncGrdCtrlSubstationMsgs_CellClick);
            this.syncGrdDataset.CellDoubleClick += new GridCellClickEventHandler(this.syncGrdCtrlSubstationMsgs_CellDoubleClick);
            this.syncGrdDataset.KeyDown += new KeyEventHandler(this.syncGrdCtrlSubstationMsgs_KeyDown);
            this.syncGrdDataset.ResizingColumns += new GridResizingColumnsEventHandler(this.syncGrdCtrlSubstationMsgs_ResizingColumns);
            this.syncGrdDataset.ColsHiding += new GridRowColHidingEventHandler(this.syncGrdCtrlSubstationMsgs_ColsHiding);
            this.syncGrdDataset.SelectionChanged += new GridSelectionChangedEventHandler(this.syncGrdDataset_SelectionChanged);
            this.syncGrdDataset.CellButtonClicked += new GridCellButtonClickedEventHandler(this.syncGrdDataset_CellButtonClicked);
            this.syncGrdDataset.CheckBoxClick += new GridCellClickEventHandler(this.syncGrdDataset_CheckBoxClick);
            this.syncGrdDataset.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.syncGrdDataset_CurrentCellCloseDropDown);
            this.syncGrdDataset.CurrentCellKeyDown += new KeyEventHandler(this.syncGrdDataset_CurrentCellKeyDown);
            // 
            // gradientTableLayoutPanel13
            // 
            this.gradientTableLayoutPanel13.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel13.ColumnCount = 1;
            this.gradientTableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel13.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.gradientTableLayoutPanel13.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.gradientTableLayoutPanel13.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel13.GradientAngle = 90F;
            this.gradientTableLayoutPanel13.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel13.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel13.Margin = new Padding(0);
            this.gradientTableLayoutPanel13.Name = "gradientTableLayoutPanel13";
            this.gradientTableLayoutPanel13.RowCount = 2;
            this.gradientTableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.gradientTableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel13.TabIndex = 15;
            // 
            // gradientTableLayoutPanel1 (items caption)
            // 
            this.gradientTableLayoutPanel1.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 3;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.gradientTableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkCollapse, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnAddNewSubStnDataItem, 2, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.AliceBlue;
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel1.Margin = new Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Name = "label2";
            this.label2.Text = "Message details";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkCollapse
            // 
            this.chkCollapse.BackColor = Color.Transparent;
            this.chkCollapse.Dock = DockStyle.Fill;
            this.chkCollapse.Name = "chkCollapse";
            this.chkCollapse.Text = "Collapse all";
            // 
            // btnAddNewSubStnDataItem
            // 
            this.InitializeButton(this.btnAddNewSubStnDataItem, "btnAddNewSubStnDataItem", "Add data item");
            this.btnAddNewSubStnDataItem.Click += new System.EventHandler(this.btnAddNewSubStnDataItem_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 19;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tlstvDataItems);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            // 
            // tlstvDataItems
            // 
            this.tlstvDataItems.BackColor = Color.AliceBlue;
            this.tlstvDataItems.Columns.Add(this.NewColumn("NodeColumn", "Structure", TreeListColumn.TreeListColumnType.Static, 200));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column1", "Data type", TreeListColumn.TreeListColumnType.ComboBox, 120));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column2", "Value", TreeListColumn.TreeListColumnType.ComboBox, 150));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column3", "Index", TreeListColumn.TreeListColumnType.Static, 60));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column4", "Detail from SCL file", TreeListColumn.TreeListColumnType.TextBox, 200));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column5", "GN", TreeListColumn.TreeListColumnType.CheckBox, 50));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column6", "", TreeListColumn.TreeListColumnType.Static, 100));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column7", "GP", TreeListColumn.TreeListColumnType.CheckBox, 50));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column8", "", TreeListColumn.TreeListColumnType.Static, 100));
            this.tlstvDataItems.Columns.Add(this.NewColumn("Column9", "Live data", TreeListColumn.TreeListColumnType.CheckBox, 70));
            MergeColumn mergeColumn1 = new MergeColumn();
            mergeColumn1.EndIndex = 8;
            mergeColumn1.StartIndex = 5;
            mergeColumn1.Text = "I/O usage";
            this.tlstvDataItems.MergeColumns.Add(mergeColumn1);
            this.tlstvDataItems.Dock = DockStyle.Fill;
            this.tlstvDataItems.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tlstvDataItems.HeaderFirstColor = Color.FromArgb(217, 209, 178);
            this.tlstvDataItems.HeaderHeight = 32;
            this.tlstvDataItems.HeaderSecondColor = Color.FromArgb(247, 243, 224);
            this.tlstvDataItems.IconList = this.imageList1;
            this.tlstvDataItems.Margin = new Padding(2);
            this.tlstvDataItems.Name = "tlstvDataItems";
            this.tlstvDataItems.SelectedColIndex = 0;
            this.tlstvDataItems.SelectedNode = null;
            this.tlstvDataItems.SelectedNodeFirstColor = Color.FromArgb(217, 209, 178);
            this.tlstvDataItems.SelectedNodeSecondColor = Color.FromArgb(247, 243, 224);
            this.tlstvDataItems.TabIndex = 2;
            this.tlstvDataItems.CheckedChange += new TreelistVew.delCheckedChange(this.tlstvDataItems_CheckedChange);
            this.tlstvDataItems.ButtonClick += new TreelistVew.delButtonClick(this.tlstvDataItems_ButtonClick);
            this.tlstvDataItems.TextBoxEndEdit += new TreelistVew.delTextBoxEndEdit(this.tlstvDataItems_TextBoxEndEdit);
            this.tlstvDataItems.DropDownSelectedIndexChanged += new TreelistVew.delDropDownSelectedIndexChanged(this.tlstvDataItems_DropDownSelectedIndexChanged);
            this.tlstvDataItems.BeforeDropDown += new TreelistVew.delBeforeDropDown(this.tlstvDataItems_BeforeDropDown);
            this.tlstvDataItems.KeyPress += new KeyPressEventHandler(this.tlstvDataItems_KeyPress);
            // 
            // imageList1, imageList2
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList2.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new Size(16, 16);
            this.imageList2.TransparentColor = Color.Transparent;
            // 
            // contextMenuStrip1 (grid)
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.addIEDToolStripMenuItem, this.configureReportToolStripMenuItem, this.getCapabilityToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.addIEDToolStripMenuItem.Name = "addIEDToolStripMenuItem";
            this.addIEDToolStripMenuItem.Text = "Add IED";
            this.addIEDToolStripMenuItem.Click += new System.EventHandler(this.addIEDToolStripMenuItem_Click_1);
            this.configureReportToolStripMenuItem.Name = "configureReportToolStripMenuItem";
            this.configureReportToolStripMenuItem.Text = "Configure report";
            this.configureReportToolStripMenuItem.Click += new System.EventHandler(this.configureReportToolStripMenuItem_Click);
            this.getCapabilityToolStripMenuItem.Name = "getCapabilityToolStripMenuItem";
            this.getCapabilityToolStripMenuItem.Text = "Get capability";
            this.getCapabilityToolStripMenuItem.Click += new System.EventHandler(this.getCapabilityToolStripMenuItem_Click);
            // 
            // ctnxtmnuAddNew
            // 
            this.ctnxtmnuAddNew.Items.AddRange(new ToolStripItem[] { this.newIEDToolStripMenuItem, this.newDatasetToolStripMenuItem });
            this.ctnxtmnuAddNew.Name = "ctnxtmnuAddNew";
            this.newIEDToolStripMenuItem.Name = "newIEDToolStripMenuItem";
            this.newIEDToolStripMenuItem.Text = "New IED";
            this.newIEDToolStripMenuItem.Click += new System.EventHandler(this.newIEDToolStripMenuItem_Click);
            this.newDatasetToolStripMenuItem.Name = "newDatasetToolStripMenuItem";
            this.newDatasetToolStripMenuItem.Text = "New dataset";
            this.newDatasetToolStripMenuItem.Click += new System.EventHandler(this.newDatasetToolStripMenuItem_Click);
            // 
            // cntxMneuSimulate
            // 
            this.cntxMneuSimulate.Items.AddRange(new ToolStripItem[] { this.gOOSEToolStripMenuItem, this.sMVToolStripMenuItem });
            this.cntxMneuSimulate.Name = "cntxMneuSimulate";
            this.gOOSEToolStripMenuItem.Name = "gOOSEToolStripMenuItem";
            this.gOOSEToolStripMenuItem.Text = "GOOSE";
            this.sMVToolStripMenuItem.Name = "sMVToolStripMenuItem";
            this.sMVToolStripMenuItem.Text = "SMV";
            // 
            // gooseTmr
            // 
            this.gooseTmr.Enabled = true;
            this.gooseTmr.Interval = 1000;
            this.gooseTmr.Tick += new System.EventHandler(this.gooseTmr_Tick);
            // 
            // frmSubstation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1208, 649);
            this.Controls.Add(this.spltrSubstation);
            this.Name = "frmSubstation";
            this.Text = "Substation";
            this.FormClosing += new FormClosingEventHandler(this.frmSubstation_FormClosing);
            this.Load += new System.EventHandler(this.frmSubstation_Load);
            ((ISupportInitialize)(this.syncGrdDataset)).EndInit();
            this.spltrSubstation.Panel1.ResumeLayout(false);
            this.spltrSubstation.Panel2.ResumeLayout(false);
            this.spltrSubstation.ResumeLayout(false);
            this.gradientTableLayoutPanel4.ResumeLayout(false);
            this.gradientTableLayoutPanel5.ResumeLayout(false);
            this.gradientTableLayoutPanel12.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gradientTableLayoutPanel13.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ctnxtmnuAddNew.ResumeLayout(false);
            this.cntxMneuSimulate.ResumeLayout(false);
            this.ResumeLayout(false);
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

        private void InitializeCheckBox(CheckBox checkBox, string name, string text, int left, int width)
        {
            checkBox.BackColor = Color.Transparent;
            checkBox.Location = new Point(left, 4);
            checkBox.Name = name;
            checkBox.Size = new Size(width, 20);
            checkBox.Text = text;
        }

        private TreeListColumn NewColumn(string name, string headerText, TreeListColumn.TreeListColumnType columnType, int width)
        {
            TreeListColumn column = new TreeListColumn();
            column.BackColor = Color.White;
            column.ColumnType = columnType;
            column.ColVisible = true;
            column.DefaultText = "";
            column.DropDownValues = null;
            column.EnableSorting = false;
            column.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            column.ForeColor = Color.Black;
            column.HeaderHAlign = HorizontalAlignment.Center;
            column.HeaderText = headerText;
            column.Name = name;
            column.SortingOrder = TreeListColumn.SortOrder.None;
            column.TextHAlign = HorizontalAlignment.Center;
            column.Width = width;
            return column;
        }
    }
}
