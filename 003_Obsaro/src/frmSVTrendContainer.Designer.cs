namespace Obsaro
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class frmSVTrendContainer
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new GradientTableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelPlotArea = new Panel();
            this.panel1 = new Panel();
            this.lblSettingHead = new Label();
            this.tblSettingPnl = new TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.GroupBox();
            this.lblFileName = new Label();
            this.cmbFileName = new ComboBox();
            this.btnAddNewFile = new GlassButton();
            this.btnEditName = new GlassButton();
            this.btnFileDelete = new GlassButton();
            this._lblFileName = new Label();
            this.gbGraphName = new System.Windows.Forms.GroupBox();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnFilenameOk = new GlassButton();
            this.btnFileNameCancel = new GlassButton();
            this.gpBoxSetting = new System.Windows.Forms.GroupBox();
            this.rBtnNwCard = new System.Windows.Forms.RadioButton();
            this.rBtnPCAP = new System.Windows.Forms.RadioButton();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.grpTrigger = new System.Windows.Forms.GroupBox();
            this.rBtnInstant = new System.Windows.Forms.RadioButton();
            this.rBtnTrigger = new System.Windows.Forms.RadioButton();
            this.chkSValongGOOSE = new System.Windows.Forms.RadioButton();
            this.lblPreTrgr = new Label();
            this.txtPreVal = new System.Windows.Forms.TextBox();
            this.label6 = new Label();
            this.lblMS = new Label();
            this.txtPostVal = new System.Windows.Forms.TextBox();
            this.label7 = new Label();
            this.btnSettings = new GlassButton();
            this.panel6 = new System.Windows.Forms.GroupBox();
            this.lblStoplog = new Label();
            this.minTxtPeriod = new NumericUpDown();
            this.lblMin = new Label();
            this.secTxtPeriod = new NumericUpDown();
            this.lblSec = new Label();
            this.tblPnlconfig = new TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPlotOption = new Label();
            this.panel7 = new Panel();
            this.rBtnTimeStamp = new System.Windows.Forms.RadioButton();
            this.rBtnArrivalTime = new System.Windows.Forms.RadioButton();
            this.panel8 = new Panel();
            this.rdbContinuous = new System.Windows.Forms.RadioButton();
            this.rdbFitWindow = new System.Windows.Forms.RadioButton();
            this.lblWindowDur = new Label();
            this.txtWindowDuration = new MaskedTextBox();
            this.lblWindowDurationTitle = new Label();
            this.chkComtradeLog = new System.Windows.Forms.CheckBox();
            this.chkComFEDE = new System.Windows.Forms.CheckBox();
            this.chkAlgnSmplCount = new System.Windows.Forms.CheckBox();
            this.btnDelay = new GlassButton();
            this.chkPhasor = new System.Windows.Forms.CheckBox();
            this.lblLineFreq = new Label();
            this.linFreq = new NumericUpDown();
            this.label3 = new Label();
            this.lblConfigSmplRate = new Label();
            this.chkIntegrity = new System.Windows.Forms.CheckBox();
            this.label1 = new Label();
            this.txtChartInterval = new MaskedTextBox();
            this.label2 = new Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gpBoxChart = new System.Windows.Forms.GroupBox();
            this.btnSVGrp = new GlassButton();
            this.btnAddChart = new GlassButton();
            this.btnAddSeries = new GlassButton();
            this.btnDeleteChart = new GlassButton();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.treeView = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.propertyGrid = new PropertyGrid();
            this.tblPnlBtm = new TableLayoutPanel();
            this.grpBoxBtm = new Panel();
            this.btnAdd = new GlassButton();
            this.btnComtrade = new GlassButton();
            this.btnSVLog = new GlassButton();
            this.btnSaveConfig = new GlassButton();
            this.btnGoose = new GlassButton();
            this.panel9 = new Panel();
            this.lblMessage = new Label();
            this.lblStartTime = new Label();
            this.lblComtradeLog = new Label();
            this.lblTime = new Label();
            this.lblElapsedTime = new Label();
            this.lblMaxTime = new Label();
            this.statsLog = new ListView();
            this.panel4 = new Panel();
            this.label4 = new Label();
            this.txtDataItem = new System.Windows.Forms.TextBox();
            this.btnAddDataItem = new GlassButton();
            this.rBtnGoose = new System.Windows.Forms.RadioButton();
            this.rBtnReport = new System.Windows.Forms.RadioButton();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.btnColor = new GlassButton();
            this.btnUpdate = new GlassButton();
            this.btnDelete = new GlassButton();
            this.btnDeleteFile = new GlassButton();
            this.syncGrdCtrlItemList = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.toolTip1 = new ToolTip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.opnFileDlg = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minTxtPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secTxtPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlItemList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tblSettingPnl.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tblPnlconfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tblPnlBtm.SuspendLayout();
            this.grpBoxBtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tblPnlBtm, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GradientAngle = 90F;
            this.tableLayoutPanel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(981, 707);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panelPlotArea);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(981, 577);
            this.splitContainer1.SplitterDistance = 135;
            this.splitContainer1.TabIndex = 1;
            // 
            // panelPlotArea
            // 
            this.panelPlotArea.BackColor = System.Drawing.Color.AliceBlue;
            this.panelPlotArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlotArea.Location = new System.Drawing.Point(0, 0);
            this.panelPlotArea.Name = "panelPlotArea";
            this.panelPlotArea.GradientAngle = 90F;
            this.panelPlotArea.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panelPlotArea.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.panelPlotArea.Size = new System.Drawing.Size(981, 135);
            this.panelPlotArea.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.tblSettingPnl);
            this.panel1.Controls.Add(this.lblSettingHead);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.GradientAngle = 90F;
            this.panel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel1.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.panel1.Size = new System.Drawing.Size(981, 438);
            this.panel1.TabIndex = 0;
            // 
            // lblSettingHead
            // 
            this.lblSettingHead.BackColor = System.Drawing.Color.Transparent;
            this.lblSettingHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSettingHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingHead.GradientAngle = 90F;
            this.lblSettingHead.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblSettingHead.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.lblSettingHead.Image = global::Obsaro.Properties.Resources.DownArr1;
            this.lblSettingHead.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSettingHead.Location = new System.Drawing.Point(0, 0);
            this.lblSettingHead.Name = "lblSettingHead";
            this.lblSettingHead.Size = new System.Drawing.Size(981, 22);
            this.lblSettingHead.TabIndex = 1;
            this.lblSettingHead.Text = "    Settings";
            this.lblSettingHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSettingHead.Click += new System.EventHandler(this.lblSettingHead_Click);
            // 
            // tblSettingPnl
            // 
            this.tblSettingPnl.ColumnCount = 3;
            this.tblSettingPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 365F));
            this.tblSettingPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 345F));
            this.tblSettingPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSettingPnl.Controls.Add(this.panel3, 0, 0);
            this.tblSettingPnl.Controls.Add(this.tblPnlconfig, 1, 0);
            this.tblSettingPnl.Controls.Add(this.splitContainer2, 2, 0);
            this.tblSettingPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblSettingPnl.Location = new System.Drawing.Point(0, 22);
            this.tblSettingPnl.Name = "tblSettingPnl";
            this.tblSettingPnl.RowCount = 1;
            this.tblSettingPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSettingPnl.Size = new System.Drawing.Size(981, 325);
            this.tblSettingPnl.TabIndex = 2;
            this.panel3.Controls.Add(this.gbGraphName);
            this.panel3.Controls.Add(this.lblFileName);
            this.panel3.Controls.Add(this.cmbFileName);
            this.panel3.Controls.Add(this.btnAddNewFile);
            this.panel3.Controls.Add(this.btnEditName);
            this.panel3.Controls.Add(this.btnFileDelete);
            this.panel3.Controls.Add(this._lblFileName);
            this.panel3.Controls.Add(this.gpBoxSetting);
            this.panel3.Controls.Add(this.grpTrigger);
            this.panel3.Controls.Add(this.panel6);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(294, 319);
            this.panel3.TabIndex = 0;
            this.panel3.TabStop = false;
            this.panel3.Text = "Trend Configuration";
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(6, 22);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblFileName.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblFileName.Size = new System.Drawing.Size(70, 15);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "Graph name";
            // 
            // cmbFileName
            // 
            this.cmbFileName.Location = new System.Drawing.Point(78, 18);
            this.cmbFileName.Name = "cmbFileName";
            this.cmbFileName.Size = new System.Drawing.Size(136, 21);
            this.cmbFileName.TabIndex = 2;
            this.cmbFileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileName.SelectedIndexChanged += new System.EventHandler(this.cmbFileName_SelectedIndexChanged);
            // 
            // btnAddNewFile
            // 
            this.btnAddNewFile.Location = new System.Drawing.Point(218, 16);
            this.btnAddNewFile.Name = "btnAddNewFile";
            this.btnAddNewFile.Size = new System.Drawing.Size(24, 24);
            this.btnAddNewFile.TabIndex = 3;
            this.btnAddNewFile.Text = "";
            this.btnAddNewFile.BackColor = System.Drawing.Color.Transparent;
            this.btnAddNewFile.UseVisualStyleBackColor = false;
            this.btnAddNewFile.Image = global::Obsaro.Properties.Resources.add_file;
            this.btnAddNewFile.Click += new System.EventHandler(this.btnAddNewFile_Click);
            // 
            // btnEditName
            // 
            this.btnEditName.Location = new System.Drawing.Point(243, 16);
            this.btnEditName.Name = "btnEditName";
            this.btnEditName.Size = new System.Drawing.Size(24, 24);
            this.btnEditName.TabIndex = 4;
            this.btnEditName.Text = "";
            this.btnEditName.BackColor = System.Drawing.Color.Transparent;
            this.btnEditName.UseVisualStyleBackColor = false;
            this.btnEditName.Image = global::Obsaro.Properties.Resources.settings;
            this.btnEditName.Click += new System.EventHandler(this.btnEditName_Click);
            // 
            // btnFileDelete
            // 
            this.btnFileDelete.Location = new System.Drawing.Point(268, 16);
            this.btnFileDelete.Name = "btnFileDelete";
            this.btnFileDelete.Size = new System.Drawing.Size(24, 24);
            this.btnFileDelete.TabIndex = 5;
            this.btnFileDelete.Text = "";
            this.btnFileDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnFileDelete.UseVisualStyleBackColor = false;
            this.btnFileDelete.Image = global::Obsaro.Properties.Resources.delete;
            this.btnFileDelete.Click += new System.EventHandler(this.btnFileDelete_Click);
            // 
            // _lblFileName
            // 
            this._lblFileName.Location = new System.Drawing.Point(6, 44);
            this._lblFileName.Name = "_lblFileName";
            this._lblFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFileName.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this._lblFileName.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this._lblFileName.Size = new System.Drawing.Size(0, 13);
            this._lblFileName.TabIndex = 6;
            this._lblFileName.Text = "";
            this._lblFileName.Visible = false;
            this.gbGraphName.Controls.Add(this.txtFileName);
            this.gbGraphName.Controls.Add(this.btnFilenameOk);
            this.gbGraphName.Controls.Add(this.btnFileNameCancel);
            // 
            // gbGraphName
            // 
            this.gbGraphName.Location = new System.Drawing.Point(4, 8);
            this.gbGraphName.Name = "gbGraphName";
            this.gbGraphName.Size = new System.Drawing.Size(286, 40);
            this.gbGraphName.TabIndex = 7;
            this.gbGraphName.Text = "Graph name";
            this.gbGraphName.Visible = false;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(6, 14);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(160, 20);
            this.txtFileName.TabIndex = 8;
            // 
            // btnFilenameOk
            // 
            this.btnFilenameOk.Location = new System.Drawing.Point(170, 12);
            this.btnFilenameOk.Name = "btnFilenameOk";
            this.btnFilenameOk.Size = new System.Drawing.Size(54, 24);
            this.btnFilenameOk.TabIndex = 9;
            this.btnFilenameOk.Text = "Ok";
            this.btnFilenameOk.BackColor = System.Drawing.Color.Transparent;
            this.btnFilenameOk.UseVisualStyleBackColor = false;
            this.btnFilenameOk.Click += new System.EventHandler(this.btnFilenameOk_Click);
            // 
            // btnFileNameCancel
            // 
            this.btnFileNameCancel.Location = new System.Drawing.Point(228, 12);
            this.btnFileNameCancel.Name = "btnFileNameCancel";
            this.btnFileNameCancel.Size = new System.Drawing.Size(54, 24);
            this.btnFileNameCancel.TabIndex = 10;
            this.btnFileNameCancel.Text = "Cancel";
            this.btnFileNameCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnFileNameCancel.UseVisualStyleBackColor = false;
            this.btnFileNameCancel.Click += new System.EventHandler(this.btnFileNameCancel_Click);
            this.gpBoxSetting.Controls.Add(this.rBtnNwCard);
            this.gpBoxSetting.Controls.Add(this.rBtnPCAP);
            this.gpBoxSetting.Controls.Add(this.txtFile);
            this.gpBoxSetting.Controls.Add(this.btnBrowse);
            // 
            // gpBoxSetting
            // 
            this.gpBoxSetting.Location = new System.Drawing.Point(4, 50);
            this.gpBoxSetting.Name = "gpBoxSetting";
            this.gpBoxSetting.Size = new System.Drawing.Size(286, 68);
            this.gpBoxSetting.TabIndex = 11;
            this.gpBoxSetting.Text = "SV source";
            // 
            // rBtnNwCard
            // 
            this.rBtnNwCard.Location = new System.Drawing.Point(8, 16);
            this.rBtnNwCard.Name = "rBtnNwCard";
            this.rBtnNwCard.Size = new System.Drawing.Size(110, 20);
            this.rBtnNwCard.TabIndex = 12;
            this.rBtnNwCard.Text = "Network card";
            this.rBtnNwCard.Checked = true;
            this.rBtnNwCard.TabStop = true;
            // 
            // rBtnPCAP
            // 
            this.rBtnPCAP.Location = new System.Drawing.Point(130, 16);
            this.rBtnPCAP.Name = "rBtnPCAP";
            this.rBtnPCAP.Size = new System.Drawing.Size(110, 20);
            this.rBtnPCAP.TabIndex = 13;
            this.rBtnPCAP.Text = "PCAP file";
            this.rBtnPCAP.CheckedChanged += new System.EventHandler(this.rBtnPCAP_CheckedChanged);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(8, 40);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(200, 20);
            this.txtFile.TabIndex = 14;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(212, 38);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(66, 24);
            this.btnBrowse.TabIndex = 15;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Enabled = false;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.grpTrigger.Controls.Add(this.rBtnInstant);
            this.grpTrigger.Controls.Add(this.rBtnTrigger);
            this.grpTrigger.Controls.Add(this.chkSValongGOOSE);
            this.grpTrigger.Controls.Add(this.lblPreTrgr);
            this.grpTrigger.Controls.Add(this.txtPreVal);
            this.grpTrigger.Controls.Add(this.label6);
            this.grpTrigger.Controls.Add(this.lblMS);
            this.grpTrigger.Controls.Add(this.txtPostVal);
            this.grpTrigger.Controls.Add(this.label7);
            this.grpTrigger.Controls.Add(this.btnSettings);
            // 
            // grpTrigger
            // 
            this.grpTrigger.Location = new System.Drawing.Point(4, 120);
            this.grpTrigger.Name = "grpTrigger";
            this.grpTrigger.Size = new System.Drawing.Size(286, 96);
            this.grpTrigger.TabIndex = 16;
            this.grpTrigger.Text = "Plot mode";
            // 
            // rBtnInstant
            // 
            this.rBtnInstant.Location = new System.Drawing.Point(8, 16);
            this.rBtnInstant.Name = "rBtnInstant";
            this.rBtnInstant.Size = new System.Drawing.Size(80, 20);
            this.rBtnInstant.TabIndex = 17;
            this.rBtnInstant.Text = "Instant";
            this.rBtnInstant.Checked = true;
            this.rBtnInstant.TabStop = true;
            this.rBtnInstant.CheckedChanged += new System.EventHandler(this.rBtnInstant_CheckedChanged);
            // 
            // rBtnTrigger
            // 
            this.rBtnTrigger.Location = new System.Drawing.Point(90, 16);
            this.rBtnTrigger.Name = "rBtnTrigger";
            this.rBtnTrigger.Size = new System.Drawing.Size(80, 20);
            this.rBtnTrigger.TabIndex = 18;
            this.rBtnTrigger.Text = "Trigger";
            this.rBtnTrigger.CheckedChanged += new System.EventHandler(this.rBtnTrigger_CheckedChanged);
            // 
            // chkSValongGOOSE
            // 
            this.chkSValongGOOSE.Location = new System.Drawing.Point(172, 16);
            this.chkSValongGOOSE.Name = "chkSValongGOOSE";
            this.chkSValongGOOSE.Size = new System.Drawing.Size(110, 20);
            this.chkSValongGOOSE.TabIndex = 19;
            this.chkSValongGOOSE.Text = "Start with GOOSE";
            this.chkSValongGOOSE.CheckedChanged += new System.EventHandler(this.chkSValongGOOSE_CheckedChanged);
            // 
            // lblPreTrgr
            // 
            this.lblPreTrgr.Location = new System.Drawing.Point(8, 44);
            this.lblPreTrgr.Name = "lblPreTrgr";
            this.lblPreTrgr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreTrgr.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblPreTrgr.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblPreTrgr.Size = new System.Drawing.Size(30, 15);
            this.lblPreTrgr.TabIndex = 20;
            this.lblPreTrgr.Text = "Pre";
            // 
            // txtPreVal
            // 
            this.txtPreVal.Location = new System.Drawing.Point(40, 41);
            this.txtPreVal.Name = "txtPreVal";
            this.txtPreVal.Size = new System.Drawing.Size(50, 20);
            this.txtPreVal.TabIndex = 21;
            this.txtPreVal.Enabled = false;
            this.txtPreVal.TextChanged += new System.EventHandler(this.txtPreVal_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(92, 44);
            this.label6.Name = "label6";
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label6.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label6.Size = new System.Drawing.Size(24, 15);
            this.label6.TabIndex = 22;
            this.label6.Text = "ms";
            // 
            // lblMS
            // 
            this.lblMS.Location = new System.Drawing.Point(124, 44);
            this.lblMS.Name = "lblMS";
            this.lblMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMS.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblMS.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblMS.Size = new System.Drawing.Size(32, 15);
            this.lblMS.TabIndex = 23;
            this.lblMS.Text = "Post";
            // 
            // txtPostVal
            // 
            this.txtPostVal.Location = new System.Drawing.Point(158, 41);
            this.txtPostVal.Name = "txtPostVal";
            this.txtPostVal.Size = new System.Drawing.Size(50, 20);
            this.txtPostVal.TabIndex = 24;
            this.txtPostVal.Enabled = false;
            this.txtPostVal.TextChanged += new System.EventHandler(this.txtPostVal_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(210, 44);
            this.label7.Name = "label7";
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label7.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label7.Size = new System.Drawing.Size(24, 15);
            this.label7.TabIndex = 25;
            this.label7.Text = "ms";
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(8, 66);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(120, 24);
            this.btnSettings.TabIndex = 26;
            this.btnSettings.Text = "Trigger settings";
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.UseVisualStyleBackColor = false;
            this.btnSettings.Enabled = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            this.panel6.Controls.Add(this.lblStoplog);
            this.panel6.Controls.Add(this.minTxtPeriod);
            this.panel6.Controls.Add(this.lblMin);
            this.panel6.Controls.Add(this.secTxtPeriod);
            this.panel6.Controls.Add(this.lblSec);
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(4, 218);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(286, 46);
            this.panel6.TabIndex = 27;
            this.panel6.Text = "Stop plotting";
            // 
            // lblStoplog
            // 
            this.lblStoplog.Location = new System.Drawing.Point(8, 21);
            this.lblStoplog.Name = "lblStoplog";
            this.lblStoplog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStoplog.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblStoplog.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblStoplog.Size = new System.Drawing.Size(60, 15);
            this.lblStoplog.TabIndex = 28;
            this.lblStoplog.Text = "After";
            // 
            // minTxtPeriod
            // 
            this.minTxtPeriod.Location = new System.Drawing.Point(70, 18);
            this.minTxtPeriod.Name = "minTxtPeriod";
            this.minTxtPeriod.Size = new System.Drawing.Size(45, 20);
            this.minTxtPeriod.TabIndex = 29;
            this.minTxtPeriod.Maximum = new decimal(new int[] { 29, 0, 0, 0 });
            this.minTxtPeriod.Visible = false;
            this.minTxtPeriod.ValueChanged += new System.EventHandler(this.minTxtPeriod_ValueChanged);
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(117, 21);
            this.lblMin.Name = "lblMin";
            this.lblMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMin.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblMin.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblMin.Size = new System.Drawing.Size(28, 15);
            this.lblMin.TabIndex = 30;
            this.lblMin.Text = "min";
            this.lblMin.Visible = false;
            // 
            // secTxtPeriod
            // 
            this.secTxtPeriod.Location = new System.Drawing.Point(150, 18);
            this.secTxtPeriod.Name = "secTxtPeriod";
            this.secTxtPeriod.Size = new System.Drawing.Size(45, 20);
            this.secTxtPeriod.TabIndex = 31;
            this.secTxtPeriod.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.secTxtPeriod.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.secTxtPeriod.ValueChanged += new System.EventHandler(this.secTxtPeriod_ValueChanged);
            // 
            // lblSec
            // 
            this.lblSec.Location = new System.Drawing.Point(197, 21);
            this.lblSec.Name = "lblSec";
            this.lblSec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblSec.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblSec.Size = new System.Drawing.Size(28, 15);
            this.lblSec.TabIndex = 32;
            this.lblSec.Text = "sec";
            // 
            // tblPnlconfig
            // 
            this.tblPnlconfig.ColumnCount = 1;
            this.tblPnlconfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlconfig.Controls.Add(this.groupBox1, 0, 0);
            this.tblPnlconfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlconfig.Location = new System.Drawing.Point(303, 3);
            this.tblPnlconfig.Name = "tblPnlconfig";
            this.tblPnlconfig.RowCount = 1;
            this.tblPnlconfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlconfig.Size = new System.Drawing.Size(324, 319);
            this.tblPnlconfig.TabIndex = 1;
            this.groupBox1.Controls.Add(this.lblPlotOption);
            this.groupBox1.Controls.Add(this.panel7);
            this.groupBox1.Controls.Add(this.panel8);
            this.groupBox1.Controls.Add(this.lblWindowDur);
            this.groupBox1.Controls.Add(this.txtWindowDuration);
            this.groupBox1.Controls.Add(this.lblWindowDurationTitle);
            this.groupBox1.Controls.Add(this.chkComtradeLog);
            this.groupBox1.Controls.Add(this.chkComFEDE);
            this.groupBox1.Controls.Add(this.chkAlgnSmplCount);
            this.groupBox1.Controls.Add(this.btnDelay);
            this.groupBox1.Controls.Add(this.chkPhasor);
            this.groupBox1.Controls.Add(this.lblLineFreq);
            this.groupBox1.Controls.Add(this.linFreq);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblConfigSmplRate);
            this.groupBox1.Controls.Add(this.chkIntegrity);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtChartInterval);
            this.groupBox1.Controls.Add(this.label2);
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 313);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Plot options";
            // 
            // lblPlotOption
            // 
            this.lblPlotOption.Location = new System.Drawing.Point(8, 18);
            this.lblPlotOption.Name = "lblPlotOption";
            this.lblPlotOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlotOption.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblPlotOption.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblPlotOption.Size = new System.Drawing.Size(80, 15);
            this.lblPlotOption.TabIndex = 33;
            this.lblPlotOption.Text = "Time axis";
            this.panel7.Controls.Add(this.rBtnTimeStamp);
            this.panel7.Controls.Add(this.rBtnArrivalTime);
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(90, 14);
            this.panel7.Name = "panel7";
            this.panel7.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel7.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.panel7.Size = new System.Drawing.Size(220, 24);
            this.panel7.TabIndex = 34;
            // 
            // rBtnTimeStamp
            // 
            this.rBtnTimeStamp.Location = new System.Drawing.Point(0, 2);
            this.rBtnTimeStamp.Name = "rBtnTimeStamp";
            this.rBtnTimeStamp.Size = new System.Drawing.Size(100, 20);
            this.rBtnTimeStamp.TabIndex = 35;
            this.rBtnTimeStamp.Text = "Source Time";
            // 
            // rBtnArrivalTime
            // 
            this.rBtnArrivalTime.Location = new System.Drawing.Point(104, 2);
            this.rBtnArrivalTime.Name = "rBtnArrivalTime";
            this.rBtnArrivalTime.Size = new System.Drawing.Size(100, 20);
            this.rBtnArrivalTime.TabIndex = 36;
            this.rBtnArrivalTime.Text = "Arrival Time";
            this.rBtnArrivalTime.Checked = true;
            this.rBtnArrivalTime.TabStop = true;
            this.panel8.Controls.Add(this.rdbContinuous);
            this.panel8.Controls.Add(this.rdbFitWindow);
            // 
            // panel8
            // 
            this.panel8.Location = new System.Drawing.Point(90, 40);
            this.panel8.Name = "panel8";
            this.panel8.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel8.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.panel8.Size = new System.Drawing.Size(220, 24);
            this.panel8.TabIndex = 37;
            // 
            // rdbContinuous
            // 
            this.rdbContinuous.Location = new System.Drawing.Point(0, 2);
            this.rdbContinuous.Name = "rdbContinuous";
            this.rdbContinuous.Size = new System.Drawing.Size(100, 20);
            this.rdbContinuous.TabIndex = 38;
            this.rdbContinuous.Text = "Continuous";
            this.rdbContinuous.Checked = true;
            this.rdbContinuous.TabStop = true;
            // 
            // rdbFitWindow
            // 
            this.rdbFitWindow.Location = new System.Drawing.Point(104, 2);
            this.rdbFitWindow.Name = "rdbFitWindow";
            this.rdbFitWindow.Size = new System.Drawing.Size(100, 20);
            this.rdbFitWindow.TabIndex = 39;
            this.rdbFitWindow.Text = "Fit to window";
            // 
            // lblWindowDur
            // 
            this.lblWindowDur.Location = new System.Drawing.Point(8, 72);
            this.lblWindowDur.Name = "lblWindowDur";
            this.lblWindowDur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowDur.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblWindowDur.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblWindowDur.Size = new System.Drawing.Size(150, 15);
            this.lblWindowDur.TabIndex = 40;
            this.lblWindowDur.Text = "Window Duration (ms)";
            // 
            // txtWindowDuration
            // 
            this.txtWindowDuration.Location = new System.Drawing.Point(160, 69);
            this.txtWindowDuration.Name = "txtWindowDuration";
            this.txtWindowDuration.Size = new System.Drawing.Size(60, 20);
            this.txtWindowDuration.TabIndex = 41;
            this.txtWindowDuration.Text = "1000";
            this.txtWindowDuration.Masked = Mask.Digit;
            this.txtWindowDuration.MaxLength = 4;
            this.txtWindowDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWindowDuration.TextChanged += new System.EventHandler(this.txtWindowDuration_TextChanged);
            // 
            // lblWindowDurationTitle
            // 
            this.lblWindowDurationTitle.Location = new System.Drawing.Point(224, 72);
            this.lblWindowDurationTitle.Name = "lblWindowDurationTitle";
            this.lblWindowDurationTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowDurationTitle.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblWindowDurationTitle.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblWindowDurationTitle.Size = new System.Drawing.Size(30, 15);
            this.lblWindowDurationTitle.TabIndex = 42;
            this.lblWindowDurationTitle.Text = "ms";
            // 
            // chkComtradeLog
            // 
            this.chkComtradeLog.Location = new System.Drawing.Point(8, 98);
            this.chkComtradeLog.Name = "chkComtradeLog";
            this.chkComtradeLog.Size = new System.Drawing.Size(140, 20);
            this.chkComtradeLog.TabIndex = 43;
            this.chkComtradeLog.Text = "COMTRADE log";
            this.chkComtradeLog.CheckedChanged += new System.EventHandler(this.chkComtradeLog_CheckedChanged);
            // 
            // chkComFEDE
            // 
            this.chkComFEDE.Location = new System.Drawing.Point(160, 98);
            this.chkComFEDE.Name = "chkComFEDE";
            this.chkComFEDE.Size = new System.Drawing.Size(140, 20);
            this.chkComFEDE.TabIndex = 44;
            this.chkComFEDE.Text = "COMFEDE folder";
            this.chkComFEDE.Enabled = false;
            // 
            // chkAlgnSmplCount
            // 
            this.chkAlgnSmplCount.Location = new System.Drawing.Point(8, 124);
            this.chkAlgnSmplCount.Name = "chkAlgnSmplCount";
            this.chkAlgnSmplCount.Size = new System.Drawing.Size(150, 20);
            this.chkAlgnSmplCount.TabIndex = 45;
            this.chkAlgnSmplCount.Text = "Align sample count";
            this.chkAlgnSmplCount.Checked = true;
            this.chkAlgnSmplCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlgnSmplCount.CheckedChanged += new System.EventHandler(this.chkAlgnSmplCount_CheckedChanged);
            // 
            // btnDelay
            // 
            this.btnDelay.Location = new System.Drawing.Point(160, 121);
            this.btnDelay.Name = "btnDelay";
            this.btnDelay.Size = new System.Drawing.Size(100, 24);
            this.btnDelay.TabIndex = 46;
            this.btnDelay.Text = "Delay";
            this.btnDelay.BackColor = System.Drawing.Color.Transparent;
            this.btnDelay.UseVisualStyleBackColor = false;
            this.btnDelay.Enabled = false;
            this.btnDelay.Click += new System.EventHandler(this.btnDelay_Click);
            // 
            // chkPhasor
            // 
            this.chkPhasor.Location = new System.Drawing.Point(8, 152);
            this.chkPhasor.Name = "chkPhasor";
            this.chkPhasor.Size = new System.Drawing.Size(80, 20);
            this.chkPhasor.TabIndex = 47;
            this.chkPhasor.Text = "Phasor";
            // 
            // lblLineFreq
            // 
            this.lblLineFreq.Location = new System.Drawing.Point(92, 155);
            this.lblLineFreq.Name = "lblLineFreq";
            this.lblLineFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLineFreq.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblLineFreq.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblLineFreq.Size = new System.Drawing.Size(100, 15);
            this.lblLineFreq.TabIndex = 48;
            this.lblLineFreq.Text = "Line frequency";
            // 
            // linFreq
            // 
            this.linFreq.Location = new System.Drawing.Point(194, 152);
            this.linFreq.Name = "linFreq";
            this.linFreq.Size = new System.Drawing.Size(46, 20);
            this.linFreq.TabIndex = 49;
            this.linFreq.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.linFreq.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.linFreq.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(242, 155);
            this.label3.Name = "label3";
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label3.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label3.Size = new System.Drawing.Size(24, 15);
            this.label3.TabIndex = 50;
            this.label3.Text = "Hz";
            // 
            // lblConfigSmplRate
            // 
            this.lblConfigSmplRate.Location = new System.Drawing.Point(8, 180);
            this.lblConfigSmplRate.Name = "lblConfigSmplRate";
            this.lblConfigSmplRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigSmplRate.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblConfigSmplRate.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblConfigSmplRate.Size = new System.Drawing.Size(300, 15);
            this.lblConfigSmplRate.TabIndex = 51;
            this.lblConfigSmplRate.Text = "";
            // 
            // chkIntegrity
            // 
            this.chkIntegrity.Location = new System.Drawing.Point(8, 204);
            this.chkIntegrity.Name = "chkIntegrity";
            this.chkIntegrity.Size = new System.Drawing.Size(196, 20);
            this.chkIntegrity.TabIndex = 52;
            this.chkIntegrity.Text = "Include retransmission";
            this.chkIntegrity.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 230);
            this.label1.Name = "label1";
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label1.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.TabIndex = 53;
            this.label1.Text = "Chart interval";
            this.label1.Visible = false;
            // 
            // txtChartInterval
            // 
            this.txtChartInterval.Location = new System.Drawing.Point(110, 227);
            this.txtChartInterval.Name = "txtChartInterval";
            this.txtChartInterval.Size = new System.Drawing.Size(45, 20);
            this.txtChartInterval.TabIndex = 54;
            this.txtChartInterval.Text = "1";
            this.txtChartInterval.Masked = Mask.Digit;
            this.txtChartInterval.MaxLength = 10;
            this.txtChartInterval.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(158, 230);
            this.label2.Name = "label2";
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label2.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 55;
            this.label2.Text = "sec";
            this.label2.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(633, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.treeView);
            this.splitContainer2.Panel1.Controls.Add(this.gpBoxChart);
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer2.Size = new System.Drawing.Size(345, 319);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.TabIndex = 2;
            this.gpBoxChart.Controls.Add(this.btnSVGrp);
            this.gpBoxChart.Controls.Add(this.btnAddChart);
            this.gpBoxChart.Controls.Add(this.btnAddSeries);
            this.gpBoxChart.Controls.Add(this.btnDeleteChart);
            this.gpBoxChart.Controls.Add(this.btnUp);
            this.gpBoxChart.Controls.Add(this.btnDown);
            // 
            // gpBoxChart
            // 
            this.gpBoxChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpBoxChart.Location = new System.Drawing.Point(0, 0);
            this.gpBoxChart.Name = "gpBoxChart";
            this.gpBoxChart.Size = new System.Drawing.Size(200, 50);
            this.gpBoxChart.TabIndex = 0;
            this.gpBoxChart.TabStop = false;
            this.gpBoxChart.Text = "Chart Editor";
            // 
            // btnSVGrp
            // 
            this.btnSVGrp.Location = new System.Drawing.Point(6, 16);
            this.btnSVGrp.Name = "btnSVGrp";
            this.btnSVGrp.Size = new System.Drawing.Size(28, 28);
            this.btnSVGrp.TabIndex = 56;
            this.btnSVGrp.Text = "";
            this.btnSVGrp.BackColor = System.Drawing.Color.Transparent;
            this.btnSVGrp.UseVisualStyleBackColor = false;
            this.btnSVGrp.Image = global::Obsaro.Properties.Resources.add_2_;
            this.btnSVGrp.Click += new System.EventHandler(this.btnSVGrp_Click);
            // 
            // btnAddChart
            // 
            this.btnAddChart.Location = new System.Drawing.Point(36, 16);
            this.btnAddChart.Name = "btnAddChart";
            this.btnAddChart.Size = new System.Drawing.Size(28, 28);
            this.btnAddChart.TabIndex = 57;
            this.btnAddChart.Text = "";
            this.btnAddChart.BackColor = System.Drawing.Color.Transparent;
            this.btnAddChart.UseVisualStyleBackColor = false;
            this.btnAddChart.Image = global::Obsaro.Properties.Resources.chart;
            this.btnAddChart.Click += new System.EventHandler(this.btnAddChart_Click);
            // 
            // btnAddSeries
            // 
            this.btnAddSeries.Location = new System.Drawing.Point(66, 16);
            this.btnAddSeries.Name = "btnAddSeries";
            this.btnAddSeries.Size = new System.Drawing.Size(28, 28);
            this.btnAddSeries.TabIndex = 58;
            this.btnAddSeries.Text = "";
            this.btnAddSeries.BackColor = System.Drawing.Color.Transparent;
            this.btnAddSeries.UseVisualStyleBackColor = false;
            this.btnAddSeries.Image = global::Obsaro.Properties.Resources.Line_Chart;
            this.btnAddSeries.Click += new System.EventHandler(this.btnAddSeries_Click);
            // 
            // btnDeleteChart
            // 
            this.btnDeleteChart.Location = new System.Drawing.Point(96, 16);
            this.btnDeleteChart.Name = "btnDeleteChart";
            this.btnDeleteChart.Size = new System.Drawing.Size(28, 28);
            this.btnDeleteChart.TabIndex = 59;
            this.btnDeleteChart.Text = "";
            this.btnDeleteChart.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteChart.UseVisualStyleBackColor = false;
            this.btnDeleteChart.Image = global::Obsaro.Properties.Resources.deleteChart;
            this.btnDeleteChart.Click += new System.EventHandler(this.btnDeleteChart_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(130, 16);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(28, 28);
            this.btnUp.TabIndex = 60;
            this.btnUp.Text = "";
            this.btnUp.Image = global::Obsaro.Properties.Resources.up1;
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(160, 16);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(28, 28);
            this.btnDown.TabIndex = 61;
            this.btnDown.Text = "";
            this.btnDown.Image = global::Obsaro.Properties.Resources.down1;
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add("chart", global::Obsaro.Properties.Resources.chart);
            this.imageList1.Images.Add("series", global::Obsaro.Properties.Resources.Line_Chart);
            this.imageList1.Images.Add("group", global::Obsaro.Properties.Resources.graph);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList1;
            this.treeView.Location = new System.Drawing.Point(0, 50);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(200, 269);
            this.treeView.TabIndex = 1;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(141, 319);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // tblPnlBtm
            // 
            this.tblPnlBtm.ColumnCount = 1;
            this.tblPnlBtm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBtm.Controls.Add(this.grpBoxBtm, 0, 0);
            this.tblPnlBtm.Controls.Add(this.statsLog, 0, 1);
            this.tblPnlBtm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlBtm.Location = new System.Drawing.Point(0, 577);
            this.tblPnlBtm.Margin = new System.Windows.Forms.Padding(0);
            this.tblPnlBtm.Name = "tblPnlBtm";
            this.tblPnlBtm.RowCount = 2;
            this.tblPnlBtm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblPnlBtm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBtm.Size = new System.Drawing.Size(981, 130);
            this.tblPnlBtm.TabIndex = 2;
            this.grpBoxBtm.Controls.Add(this.btnAdd);
            this.grpBoxBtm.Controls.Add(this.btnComtrade);
            this.grpBoxBtm.Controls.Add(this.btnSVLog);
            this.grpBoxBtm.Controls.Add(this.btnSaveConfig);
            this.grpBoxBtm.Controls.Add(this.btnGoose);
            this.grpBoxBtm.Controls.Add(this.panel9);
            this.grpBoxBtm.Controls.Add(this.panel4);
            // 
            // grpBoxBtm
            // 
            this.grpBoxBtm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxBtm.Location = new System.Drawing.Point(0, 0);
            this.grpBoxBtm.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxBtm.Name = "grpBoxBtm";
            this.grpBoxBtm.GradientAngle = 90F;
            this.grpBoxBtm.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.grpBoxBtm.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.grpBoxBtm.Size = new System.Drawing.Size(981, 44);
            this.grpBoxBtm.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(4, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 32);
            this.btnAdd.TabIndex = 62;
            this.btnAdd.Text = "Start";
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnComtrade
            // 
            this.btnComtrade.Location = new System.Drawing.Point(118, 6);
            this.btnComtrade.Name = "btnComtrade";
            this.btnComtrade.Size = new System.Drawing.Size(110, 32);
            this.btnComtrade.TabIndex = 63;
            this.btnComtrade.Text = "Analyser";
            this.btnComtrade.BackColor = System.Drawing.Color.Transparent;
            this.btnComtrade.UseVisualStyleBackColor = false;
            this.btnComtrade.Enabled = false;
            this.btnComtrade.Click += new System.EventHandler(this.btnComtrade_Click);
            // 
            // btnSVLog
            // 
            this.btnSVLog.Location = new System.Drawing.Point(232, 6);
            this.btnSVLog.Name = "btnSVLog";
            this.btnSVLog.Size = new System.Drawing.Size(110, 32);
            this.btnSVLog.TabIndex = 64;
            this.btnSVLog.Text = "Packet loss";
            this.btnSVLog.BackColor = System.Drawing.Color.Transparent;
            this.btnSVLog.UseVisualStyleBackColor = false;
            this.btnSVLog.Enabled = false;
            this.btnSVLog.Click += new System.EventHandler(this.btnSVLog_Click);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(346, 6);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(110, 32);
            this.btnSaveConfig.TabIndex = 65;
            this.btnSaveConfig.Text = "Save";
            this.btnSaveConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.UseVisualStyleBackColor = false;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnGoose
            // 
            this.btnGoose.Location = new System.Drawing.Point(460, 6);
            this.btnGoose.Name = "btnGoose";
            this.btnGoose.Size = new System.Drawing.Size(80, 32);
            this.btnGoose.TabIndex = 66;
            this.btnGoose.Text = "Reset";
            this.btnGoose.BackColor = System.Drawing.Color.Transparent;
            this.btnGoose.UseVisualStyleBackColor = false;
            this.btnGoose.Visible = false;
            this.btnGoose.Click += new System.EventHandler(this.btnGoose_Click);
            this.panel9.Controls.Add(this.lblMessage);
            this.panel9.Controls.Add(this.lblStartTime);
            this.panel9.Controls.Add(this.lblComtradeLog);
            this.panel9.Controls.Add(this.lblTime);
            this.panel9.Controls.Add(this.lblElapsedTime);
            this.panel9.Controls.Add(this.lblMaxTime);
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel9.Location = new System.Drawing.Point(541, 0);
            this.panel9.Name = "panel9";
            this.panel9.GradientAngle = 90F;
            this.panel9.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel9.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.panel9.Size = new System.Drawing.Size(440, 44);
            this.panel9.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(2, 4);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblMessage.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblMessage.Size = new System.Drawing.Size(250, 15);
            this.lblMessage.TabIndex = 67;
            this.lblMessage.Text = "";
            this.lblMessage.TextChanged += new System.EventHandler(this.lblMessage_TextChanged);
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(2, 24);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTime.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblStartTime.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblStartTime.Size = new System.Drawing.Size(250, 15);
            this.lblStartTime.TabIndex = 68;
            this.lblStartTime.Text = "";
            this.lblStartTime.Visible = false;
            // 
            // lblComtradeLog
            // 
            this.lblComtradeLog.Location = new System.Drawing.Point(256, 24);
            this.lblComtradeLog.Name = "lblComtradeLog";
            this.lblComtradeLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComtradeLog.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblComtradeLog.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblComtradeLog.Size = new System.Drawing.Size(180, 15);
            this.lblComtradeLog.TabIndex = 69;
            this.lblComtradeLog.Text = "";
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(256, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblTime.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblTime.Size = new System.Drawing.Size(60, 15);
            this.lblTime.TabIndex = 70;
            this.lblTime.Text = "Elapsed:";
            this.lblTime.Visible = false;
            // 
            // lblElapsedTime
            // 
            this.lblElapsedTime.Location = new System.Drawing.Point(318, 4);
            this.lblElapsedTime.Name = "lblElapsedTime";
            this.lblElapsedTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElapsedTime.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblElapsedTime.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblElapsedTime.Size = new System.Drawing.Size(118, 15);
            this.lblElapsedTime.TabIndex = 71;
            this.lblElapsedTime.Text = "";
            this.lblElapsedTime.Visible = false;
            // 
            // lblMaxTime
            // 
            this.lblMaxTime.Location = new System.Drawing.Point(256, 4);
            this.lblMaxTime.Name = "lblMaxTime";
            this.lblMaxTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxTime.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblMaxTime.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblMaxTime.Size = new System.Drawing.Size(180, 15);
            this.lblMaxTime.TabIndex = 72;
            this.lblMaxTime.Text = "";
            this.lblMaxTime.Visible = false;
            // 
            // statsLog
            // 
            this.statsLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statsLog.Location = new System.Drawing.Point(0, 44);
            this.statsLog.Name = "statsLog";
            this.statsLog.Size = new System.Drawing.Size(981, 86);
            this.statsLog.TabIndex = 1;
            this.statsLog.UseCompatibleStateImageBehavior = false;
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.txtDataItem);
            this.panel4.Controls.Add(this.btnAddDataItem);
            this.panel4.Controls.Add(this.rBtnGoose);
            this.panel4.Controls.Add(this.rBtnReport);
            this.panel4.Controls.Add(this.txtColor);
            this.panel4.Controls.Add(this.btnColor);
            this.panel4.Controls.Add(this.btnUpdate);
            this.panel4.Controls.Add(this.btnDelete);
            this.panel4.Controls.Add(this.btnDeleteFile);
            this.panel4.Controls.Add(this.syncGrdCtrlItemList);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(544, 0);
            this.panel4.Name = "panel4";
            this.panel4.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel4.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.panel4.Size = new System.Drawing.Size(0, 0);
            this.panel4.TabIndex = 73;
            this.panel4.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label4.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label4.Size = new System.Drawing.Size(60, 15);
            this.label4.TabIndex = 74;
            this.label4.Text = "";
            // 
            // txtDataItem
            // 
            this.txtDataItem.Location = new System.Drawing.Point(0, 0);
            this.txtDataItem.Name = "txtDataItem";
            this.txtDataItem.Size = new System.Drawing.Size(100, 20);
            this.txtDataItem.TabIndex = 75;
            // 
            // btnAddDataItem
            // 
            this.btnAddDataItem.Location = new System.Drawing.Point(0, 0);
            this.btnAddDataItem.Name = "btnAddDataItem";
            this.btnAddDataItem.Size = new System.Drawing.Size(30, 24);
            this.btnAddDataItem.TabIndex = 76;
            this.btnAddDataItem.Text = "";
            this.btnAddDataItem.BackColor = System.Drawing.Color.Transparent;
            this.btnAddDataItem.UseVisualStyleBackColor = false;
            // 
            // rBtnGoose
            // 
            this.rBtnGoose.Location = new System.Drawing.Point(0, 0);
            this.rBtnGoose.Name = "rBtnGoose";
            this.rBtnGoose.Size = new System.Drawing.Size(80, 20);
            this.rBtnGoose.TabIndex = 77;
            this.rBtnGoose.Text = "GOOSE";
            this.rBtnGoose.Checked = true;
            this.rBtnGoose.TabStop = true;
            // 
            // rBtnReport
            // 
            this.rBtnReport.Location = new System.Drawing.Point(0, 0);
            this.rBtnReport.Name = "rBtnReport";
            this.rBtnReport.Size = new System.Drawing.Size(80, 20);
            this.rBtnReport.TabIndex = 78;
            this.rBtnReport.Text = "Report";
            // 
            // txtColor
            // 
            this.txtColor.Location = new System.Drawing.Point(0, 0);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(60, 20);
            this.txtColor.TabIndex = 79;
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(0, 0);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(60, 24);
            this.btnColor.TabIndex = 80;
            this.btnColor.Text = "Color";
            this.btnColor.BackColor = System.Drawing.Color.Transparent;
            this.btnColor.UseVisualStyleBackColor = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(0, 0);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 24);
            this.btnUpdate.TabIndex = 81;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.UseVisualStyleBackColor = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 24);
            this.btnDelete.TabIndex = 82;
            this.btnDelete.Text = "Delete";
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.UseVisualStyleBackColor = false;
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Location = new System.Drawing.Point(0, 0);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(60, 24);
            this.btnDeleteFile.TabIndex = 83;
            this.btnDeleteFile.Text = "Delete";
            this.btnDeleteFile.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteFile.UseVisualStyleBackColor = false;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // syncGrdCtrlItemList
            // 
            this.syncGrdCtrlItemList.Location = new System.Drawing.Point(0, 0);
            this.syncGrdCtrlItemList.Name = "syncGrdCtrlItemList";
            this.syncGrdCtrlItemList.Size = new System.Drawing.Size(100, 60);
            this.syncGrdCtrlItemList.TabIndex = 84;
            this.syncGrdCtrlItemList.ColCount = 5;
            this.syncGrdCtrlItemList.RowCount = 0;
            // 
            // opnFileDlg
            // 
            this.opnFileDlg.Title = "Browse PCAP File";
            // 
            // frmSVTrendContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(981, 707);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmSVTrendContainer";
            this.Text = "SV Trend";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSVTrendContainer_FormClosing);
            this.Load += new System.EventHandler(this.frmSVTrendContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secTxtPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minTxtPeriod)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpBoxBtm.ResumeLayout(false);
            this.tblPnlBtm.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tblPnlconfig.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tblSettingPnl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
