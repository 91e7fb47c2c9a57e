namespace Obsaro
{
    [System.Serializable]
    public partial class frmConfigRuntimeRpt : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox4;
        private GlassButton btnOK;
        private GlassButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private NumTextBox.NumericTextBox txtBuffTime;
        private System.Windows.Forms.Label label5;
        private NumTextBox.NumericTextBox txtIntgrityPrd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDFRef;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCBRef;
        private System.Windows.Forms.CheckBox ckbEnableRpt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbTrgrOptGI;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataUpdate;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptIntegrity;
        private System.Windows.Forms.CheckBox ckbTrgrOptQualChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptReserved;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbOptFldSubSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldDataRef;
        private System.Windows.Forms.CheckBox ckbOptFldReasonForInclude;
        private System.Windows.Forms.CheckBox ckbOptFldSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldConfigRev;
        private System.Windows.Forms.CheckBox ckbOptFldDatasetName;
        private System.Windows.Forms.CheckBox ckbOptFldRptTimeStamp;
        private System.Windows.Forms.CheckBox ckbOptFldReserved1;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd3BffrOverlw;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd2nEntryID;
        private GlassButton btnApply;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer spltrSubstation;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private GradientTableLayoutPanel gradientTableLayoutPanel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox ckbDatasetExpand;
        private GradientTableLayoutPanel gradientTableLayoutPanel12;
        private System.Windows.Forms.CheckBox ckbDisplayAllLDs;
        private System.Windows.Forms.Label label8;
        private GradientTableLayoutPanel gradientTableLayoutPanel13;
        private Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdDataset;
        private TreelistVew tlstvDataItems;
        private System.Windows.Forms.Label label7;
        private Syncfusion.Windows.Forms.Grid.GridControl iedColControl;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private GlobalVariables m_GlobalVars;
        private RCB_INFO lRCB_INFO;
        private int lGridRow;
        private bool lLiveDataCheck;
        private RCB_INFO rcbInf_Data;

        #region Windows Form Designer generated code

        /// <summary>
        /// The report control blocks in a grid at the top; below, the selected block's data items
        /// on the left and its settings (reference, report ID, options, triggers, integrity period,
        /// buffer time) on the right, in a column that opens when a block is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TreeListColumn treeListColumn1 = new TreeListColumn();
            TreeListColumn treeListColumn2 = new TreeListColumn();
            TreeListColumn treeListColumn3 = new TreeListColumn();
            TreeListColumn treeListColumn4 = new TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.spltrSubstation = new System.Windows.Forms.SplitContainer();
            this.gradientTableLayoutPanel4 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel12 = new GradientTableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.ckbDisplayAllLDs = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.syncGrdDataset = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.iedColControl = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.gradientTableLayoutPanel13 = new GradientTableLayoutPanel();
            this.label6 = new Label();
            this.ckbDatasetExpand = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tlstvDataItems = new TreelistVew();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCBRef = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDFRef = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRptID = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.ckbEnableRpt = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIntgrityPrd = new NumTextBox.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBuffTime = new NumTextBox.NumericTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbOptFldReserved1 = new System.Windows.Forms.CheckBox();
            this.ckbOptFldSeqNo = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRptTimeStamp = new System.Windows.Forms.CheckBox();
            this.ckbOptFldReasonForInclude = new System.Windows.Forms.CheckBox();
            this.ckbOptFldDatasetName = new System.Windows.Forms.CheckBox();
            this.ckbOptFldDataRef = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRsrvd3BffrOverlw = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRsrvd2nEntryID = new System.Windows.Forms.CheckBox();
            this.ckbOptFldConfigRev = new System.Windows.Forms.CheckBox();
            this.ckbOptFldSubSeqNo = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptReserved = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptDataChange = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptQualChange = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptDataUpdate = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptIntegrity = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptGI = new System.Windows.Forms.CheckBox();
            this.gradientTableLayoutPanel5 = new GradientTableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOK = new GlassButton();
            this.btnApply = new GlassButton();
            this.btnCancel = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.spltrSubstation)).BeginInit();
            this.spltrSubstation.Panel1.SuspendLayout();
            this.spltrSubstation.Panel2.SuspendLayout();
            this.spltrSubstation.SuspendLayout();
            this.gradientTableLayoutPanel4.SuspendLayout();
            this.gradientTableLayoutPanel12.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iedColControl)).BeginInit();
            this.gradientTableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gradientTableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1, imageList2
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // spltrSubstation
            // 
            this.spltrSubstation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltrSubstation.Name = "spltrSubstation";
            this.spltrSubstation.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spltrSubstation.Panel1.Controls.Add(this.gradientTableLayoutPanel4);
            this.spltrSubstation.Panel2.Controls.Add(this.gradientTableLayoutPanel13);
            this.spltrSubstation.Size = new System.Drawing.Size(1000, 640);
            this.spltrSubstation.SplitterDistance = 280;
            this.spltrSubstation.TabIndex = 0;
            // 
            // gradientTableLayoutPanel4: block list header and grid
            // 
            this.gradientTableLayoutPanel4.ColumnCount = 1;
            this.gradientTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.Controls.Add(this.gradientTableLayoutPanel12, 0, 0);
            this.gradientTableLayoutPanel4.Controls.Add(this.panel3, 0, 1);
            this.gradientTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel4.Name = "gradientTableLayoutPanel4";
            this.gradientTableLayoutPanel4.RowCount = 2;
            this.gradientTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.gradientTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.TabIndex = 0;
            // 
            // gradientTableLayoutPanel12: label8, ckbDisplayAllLDs
            // 
            this.gradientTableLayoutPanel12.ColumnCount = 2;
            this.gradientTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.gradientTableLayoutPanel12.Controls.Add(this.label8, 0, 0);
            this.gradientTableLayoutPanel12.Controls.Add(this.ckbDisplayAllLDs, 1, 0);
            this.gradientTableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel12.GradientAngle = 90F;
            this.gradientTableLayoutPanel12.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel12.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.gradientTableLayoutPanel12.Name = "gradientTableLayoutPanel12";
            this.gradientTableLayoutPanel12.RowCount = 1;
            this.gradientTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel12.TabIndex = 0;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Name = "label8";
            this.label8.Text = "Report Control Block";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ckbDisplayAllLDs.BackColor = System.Drawing.Color.Transparent;
            this.ckbDisplayAllLDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckbDisplayAllLDs.Name = "ckbDisplayAllLDs";
            this.ckbDisplayAllLDs.TabIndex = 0;
            this.ckbDisplayAllLDs.Text = "Display all logical devices";
            this.ckbDisplayAllLDs.UseVisualStyleBackColor = false;
            // 
            // panel3: syncGrdDataset, and iedColControl, which holds only the IEDs read from a
            // report file (fillRptXML) and is not shown
            // 
            this.panel3.Controls.Add(this.syncGrdDataset);
            this.panel3.Controls.Add(this.iedColControl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 1;
            this.syncGrdDataset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdDataset.Name = "syncGrdDataset";
            this.syncGrdDataset.RowCount = 1;
            this.syncGrdDataset.TabIndex = 0;
            // Enable report and show live data (columns 8 and 9) are check boxes below the two
            // header rows.
            Syncfusion.Windows.Forms.Grid.GridRangeStyle checkBoxColumns = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            checkBoxColumns.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, int.MaxValue, 9);
            checkBoxColumns.StyleInfo.CellType = "CheckBox";
            this.syncGrdDataset.RangeStyles.Add(checkBoxColumns);
            this.syncGrdDataset.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdDataset_CellClick);
            this.syncGrdDataset.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdDataset_CellDoubleClick);
            this.syncGrdDataset.CheckBoxClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdDataset_CheckBoxClick);
            this.syncGrdDataset.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.syncGrdDataset_CellButtonClicked);
            this.syncGrdDataset.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdDataset_CurrentCellKeyDown);
            this.syncGrdDataset.SelectionChanged += new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler(this.syncGrdDataset_SelectionChanged);
            this.iedColControl.Name = "iedColControl";
            this.iedColControl.TabIndex = 1;
            this.iedColControl.Visible = false;
            // 
            // gradientTableLayoutPanel13: data item header and the details below
            // 
            this.gradientTableLayoutPanel13.ColumnCount = 1;
            this.gradientTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel13.Controls.Add(this.label6, 0, 0);
            this.gradientTableLayoutPanel13.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.gradientTableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel13.GradientAngle = 90F;
            this.gradientTableLayoutPanel13.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel13.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel13.Name = "gradientTableLayoutPanel13";
            this.gradientTableLayoutPanel13.RowCount = 2;
            this.gradientTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.gradientTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel13.TabIndex = 0;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.Name = "label6";
            this.label6.Text = "Message details";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2: ckbDatasetExpand over splitContainer1
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ckbDatasetExpand, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 1;
            this.ckbDatasetExpand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckbDatasetExpand.Name = "ckbDatasetExpand";
            this.ckbDatasetExpand.TabIndex = 0;
            this.ckbDatasetExpand.Text = "Expand all";
            this.ckbDatasetExpand.CheckedChanged += new System.EventHandler(this.ckbDatasetExpand_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.gradientTableLayoutPanel1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.TabIndex = 1;
            // 
            // gradientTableLayoutPanel1: data items; settings column, 0 wide until a block is shown
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.gradientTableLayoutPanel1.Controls.Add(this.panel4, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // panel4, tlstvDataItems
            // 
            this.panel4.Controls.Add(this.tlstvDataItems);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.TabIndex = 0;
            treeListColumn1.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn1.HeaderText = "Data item";
            treeListColumn1.Name = "NodeColumn";
            treeListColumn1.Width = 250;
            treeListColumn2.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn2.HeaderText = "Data type";
            treeListColumn2.Name = "Column1";
            treeListColumn2.Width = 120;
            treeListColumn3.ColumnType = TreeListColumn.TreeListColumnType.TextBox;
            treeListColumn3.HeaderText = "Display name";
            treeListColumn3.Name = "Column2";
            treeListColumn3.Width = 180;
            treeListColumn4.ColumnType = TreeListColumn.TreeListColumnType.CheckBox;
            treeListColumn4.HeaderText = "Show live data";
            treeListColumn4.Name = "Column3";
            treeListColumn4.Width = 110;
            this.tlstvDataItems.Columns.Add(treeListColumn1);
            this.tlstvDataItems.Columns.Add(treeListColumn2);
            this.tlstvDataItems.Columns.Add(treeListColumn3);
            this.tlstvDataItems.Columns.Add(treeListColumn4);
            this.tlstvDataItems.BackColor = System.Drawing.Color.AliceBlue;
            this.tlstvDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlstvDataItems.IconList = this.imageList1;
            this.tlstvDataItems.Name = "tlstvDataItems";
            this.tlstvDataItems.TabIndex = 0;
            this.tlstvDataItems.TextBoxEndEdit += new TreelistVew.delTextBoxEndEdit(this.tlstvDataItems_TextBoxEndEdit);
            // 
            // panel1: the selected block's settings
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.gradientTableLayoutPanel5);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 1;
            // 
            // groupBox4: references, report ID, IP address, enable
            // 
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.txtCBRef);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.txtDFRef);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtRptID);
            this.groupBox4.Controls.Add(this.lblIPAddress);
            this.groupBox4.Controls.Add(this.txtIPAddress);
            this.groupBox4.Controls.Add(this.ckbEnableRpt);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 130);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Text = "Control block";
            this.txtCBRef.Location = new System.Drawing.Point(110, 17);
            this.txtCBRef.Name = "txtCBRef";
            this.txtCBRef.ReadOnly = true;
            this.txtCBRef.Size = new System.Drawing.Size(180, 20);
            this.txtCBRef.TabIndex = 0;
            this.label2.Location = new System.Drawing.Point(8, 44);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.Text = "Dataset";
            this.txtDFRef.Location = new System.Drawing.Point(110, 41);
            this.txtDFRef.Name = "txtDFRef";
            this.txtDFRef.ReadOnly = true;
            this.txtDFRef.Size = new System.Drawing.Size(180, 20);
            this.txtDFRef.TabIndex = 1;
            this.label3.Location = new System.Drawing.Point(8, 68);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.Text = "Report ID";
            this.txtRptID.Location = new System.Drawing.Point(110, 65);
            this.txtRptID.Name = "txtRptID";
            this.txtRptID.ReadOnly = true;
            this.txtRptID.Size = new System.Drawing.Size(180, 20);
            this.txtRptID.TabIndex = 2;
            this.lblIPAddress.Location = new System.Drawing.Point(8, 92);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Text = "IP address";
            this.txtIPAddress.Location = new System.Drawing.Point(110, 89);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            this.txtIPAddress.Size = new System.Drawing.Size(180, 20);
            this.txtIPAddress.TabIndex = 3;
            this.ckbEnableRpt.Location = new System.Drawing.Point(110, 110);
            this.ckbEnableRpt.Name = "ckbEnableRpt";
            this.ckbEnableRpt.Size = new System.Drawing.Size(180, 18);
            this.ckbEnableRpt.TabIndex = 4;
            this.ckbEnableRpt.Text = "Enable report";
            this.ckbEnableRpt.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            // 
            // groupBox3: integrity period, buffer time
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtIntgrityPrd);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtBuffTime);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 70);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.label4.Location = new System.Drawing.Point(8, 20);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.Text = "Integrity period (ms)";
            this.txtIntgrityPrd.Location = new System.Drawing.Point(140, 17);
            this.txtIntgrityPrd.Name = "txtIntgrityPrd";
            this.txtIntgrityPrd.Size = new System.Drawing.Size(150, 20);
            this.txtIntgrityPrd.TabIndex = 0;
            this.label5.Location = new System.Drawing.Point(8, 44);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.Text = "Buffer time (ms)";
            this.txtBuffTime.Location = new System.Drawing.Point(140, 41);
            this.txtBuffTime.Name = "txtBuffTime";
            this.txtBuffTime.Size = new System.Drawing.Size(150, 20);
            this.txtBuffTime.TabIndex = 1;
            // 
            // groupBox1: optional fields
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 132);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optional fields";
            this.ckbOptFldReserved1.Location = new System.Drawing.Point(8, 18);
            this.ckbOptFldReserved1.Name = "ckbOptFldReserved1";
            this.ckbOptFldReserved1.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldReserved1.TabIndex = 0;
            this.ckbOptFldReserved1.Text = "Reserved";
            this.ckbOptFldReserved1.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldReserved1);
            this.ckbOptFldSeqNo.Location = new System.Drawing.Point(158, 18);
            this.ckbOptFldSeqNo.Name = "ckbOptFldSeqNo";
            this.ckbOptFldSeqNo.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldSeqNo.TabIndex = 1;
            this.ckbOptFldSeqNo.Text = "Sequence number";
            this.ckbOptFldSeqNo.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldSeqNo);
            this.ckbOptFldRptTimeStamp.Location = new System.Drawing.Point(8, 40);
            this.ckbOptFldRptTimeStamp.Name = "ckbOptFldRptTimeStamp";
            this.ckbOptFldRptTimeStamp.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldRptTimeStamp.TabIndex = 2;
            this.ckbOptFldRptTimeStamp.Text = "Report time stamp";
            this.ckbOptFldRptTimeStamp.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldRptTimeStamp);
            this.ckbOptFldReasonForInclude.Location = new System.Drawing.Point(158, 40);
            this.ckbOptFldReasonForInclude.Name = "ckbOptFldReasonForInclude";
            this.ckbOptFldReasonForInclude.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldReasonForInclude.TabIndex = 3;
            this.ckbOptFldReasonForInclude.Text = "Reason for inclusion";
            this.ckbOptFldReasonForInclude.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldReasonForInclude);
            this.ckbOptFldDatasetName.Location = new System.Drawing.Point(8, 62);
            this.ckbOptFldDatasetName.Name = "ckbOptFldDatasetName";
            this.ckbOptFldDatasetName.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldDatasetName.TabIndex = 4;
            this.ckbOptFldDatasetName.Text = "Dataset name";
            this.ckbOptFldDatasetName.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldDatasetName);
            this.ckbOptFldDataRef.Location = new System.Drawing.Point(158, 62);
            this.ckbOptFldDataRef.Name = "ckbOptFldDataRef";
            this.ckbOptFldDataRef.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldDataRef.TabIndex = 5;
            this.ckbOptFldDataRef.Text = "Data reference";
            this.ckbOptFldDataRef.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldDataRef);
            this.ckbOptFldRsrvd3BffrOverlw.Location = new System.Drawing.Point(8, 84);
            this.ckbOptFldRsrvd3BffrOverlw.Name = "ckbOptFldRsrvd3BffrOverlw";
            this.ckbOptFldRsrvd3BffrOverlw.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldRsrvd3BffrOverlw.TabIndex = 6;
            this.ckbOptFldRsrvd3BffrOverlw.Text = "Buffer overflow";
            this.ckbOptFldRsrvd3BffrOverlw.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldRsrvd3BffrOverlw);
            this.ckbOptFldRsrvd2nEntryID.Location = new System.Drawing.Point(158, 84);
            this.ckbOptFldRsrvd2nEntryID.Name = "ckbOptFldRsrvd2nEntryID";
            this.ckbOptFldRsrvd2nEntryID.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldRsrvd2nEntryID.TabIndex = 7;
            this.ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
            this.ckbOptFldRsrvd2nEntryID.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldRsrvd2nEntryID);
            this.ckbOptFldConfigRev.Location = new System.Drawing.Point(8, 106);
            this.ckbOptFldConfigRev.Name = "ckbOptFldConfigRev";
            this.ckbOptFldConfigRev.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldConfigRev.TabIndex = 8;
            this.ckbOptFldConfigRev.Text = "Configuration revision";
            this.ckbOptFldConfigRev.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldConfigRev);
            this.ckbOptFldSubSeqNo.Location = new System.Drawing.Point(158, 106);
            this.ckbOptFldSubSeqNo.Name = "ckbOptFldSubSeqNo";
            this.ckbOptFldSubSeqNo.Size = new System.Drawing.Size(145, 20);
            this.ckbOptFldSubSeqNo.TabIndex = 9;
            this.ckbOptFldSubSeqNo.Text = "Segmentation";
            this.ckbOptFldSubSeqNo.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox1.Controls.Add(this.ckbOptFldSubSeqNo);
            // 
            // groupBox2: trigger options
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 88);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trigger options";
            this.ckbTrgrOptReserved.Location = new System.Drawing.Point(8, 18);
            this.ckbTrgrOptReserved.Name = "ckbTrgrOptReserved";
            this.ckbTrgrOptReserved.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptReserved.TabIndex = 0;
            this.ckbTrgrOptReserved.Text = "Reserved";
            this.ckbTrgrOptReserved.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptReserved);
            this.ckbTrgrOptDataChange.Location = new System.Drawing.Point(158, 18);
            this.ckbTrgrOptDataChange.Name = "ckbTrgrOptDataChange";
            this.ckbTrgrOptDataChange.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptDataChange.TabIndex = 1;
            this.ckbTrgrOptDataChange.Text = "Data change";
            this.ckbTrgrOptDataChange.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptDataChange);
            this.ckbTrgrOptQualChange.Location = new System.Drawing.Point(8, 40);
            this.ckbTrgrOptQualChange.Name = "ckbTrgrOptQualChange";
            this.ckbTrgrOptQualChange.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptQualChange.TabIndex = 2;
            this.ckbTrgrOptQualChange.Text = "Quality change";
            this.ckbTrgrOptQualChange.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptQualChange);
            this.ckbTrgrOptDataUpdate.Location = new System.Drawing.Point(158, 40);
            this.ckbTrgrOptDataUpdate.Name = "ckbTrgrOptDataUpdate";
            this.ckbTrgrOptDataUpdate.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptDataUpdate.TabIndex = 3;
            this.ckbTrgrOptDataUpdate.Text = "Data update";
            this.ckbTrgrOptDataUpdate.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptDataUpdate);
            this.ckbTrgrOptIntegrity.Location = new System.Drawing.Point(8, 62);
            this.ckbTrgrOptIntegrity.Name = "ckbTrgrOptIntegrity";
            this.ckbTrgrOptIntegrity.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptIntegrity.TabIndex = 4;
            this.ckbTrgrOptIntegrity.Text = "Integrity";
            this.ckbTrgrOptIntegrity.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptIntegrity);
            this.ckbTrgrOptGI.Location = new System.Drawing.Point(158, 62);
            this.ckbTrgrOptGI.Name = "ckbTrgrOptGI";
            this.ckbTrgrOptGI.Size = new System.Drawing.Size(145, 20);
            this.ckbTrgrOptGI.TabIndex = 5;
            this.ckbTrgrOptGI.Text = "General interrogation";
            this.ckbTrgrOptGI.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            this.groupBox2.Controls.Add(this.ckbTrgrOptGI);
            // 
            // gradientTableLayoutPanel5: label7, btnOK, btnApply, btnCancel
            // 
            this.gradientTableLayoutPanel5.ColumnCount = 4;
            this.gradientTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.gradientTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.gradientTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.gradientTableLayoutPanel5.Controls.Add(this.label7, 0, 0);
            this.gradientTableLayoutPanel5.Controls.Add(this.btnOK, 1, 0);
            this.gradientTableLayoutPanel5.Controls.Add(this.btnApply, 2, 0);
            this.gradientTableLayoutPanel5.Controls.Add(this.btnCancel, 3, 0);
            this.gradientTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel5.Name = "gradientTableLayoutPanel5";
            this.gradientTableLayoutPanel5.RowCount = 1;
            this.gradientTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel5.Size = new System.Drawing.Size(300, 36);
            this.gradientTableLayoutPanel5.TabIndex = 4;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Name = "label7";
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Enabled = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnApply.Enabled = false;
            this.btnApply.Name = "btnApply";
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmConfigRuntimeRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.spltrSubstation);
            this.Name = "frmConfigRuntimeRpt";
            this.Text = "Configure Report";
            this.Load += new System.EventHandler(this.frmConfigReport_Load);
            this.spltrSubstation.Panel1.ResumeLayout(false);
            this.spltrSubstation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltrSubstation)).EndInit();
            this.spltrSubstation.ResumeLayout(false);
            this.gradientTableLayoutPanel4.ResumeLayout(false);
            this.gradientTableLayoutPanel12.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iedColControl)).EndInit();
            this.gradientTableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gradientTableLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
