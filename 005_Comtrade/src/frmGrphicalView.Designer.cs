using Obsaro;

namespace Comtrade
{
    partial class frmGrphicalView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGrphicalView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_ToolBar = new System.Windows.Forms.Panel();
            this.btnPcktLoss = new GlassButton();
            this.grpInterPolate = new System.Windows.Forms.GroupBox();
            this.chkInterpolation = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExport = new GlassButton();
            this.lblRefernceSignal = new System.Windows.Forms.Label();
            this.comboBoxRefSignal = new System.Windows.Forms.ComboBox();
            this.grpBoxPopOut = new System.Windows.Forms.GroupBox();
            this.chckBoxAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.chckBoxPopOutPhsr = new System.Windows.Forms.CheckBox();
            this.grpBoxShowMisc = new System.Windows.Forms.GroupBox();
            this.chckBoxShowPhasors = new System.Windows.Forms.CheckBox();
            this.chckBoxSigDetails = new System.Windows.Forms.CheckBox();
            this.chckBoxMultipleAxis = new System.Windows.Forms.CheckBox();
            this.grpBoxCursor = new System.Windows.Forms.GroupBox();
            this.rdBtnZoomOut = new System.Windows.Forms.RadioButton();
            this.rdBtnZoonIn = new System.Windows.Forms.RadioButton();
            this.glassBtnResetZoom = new System.Windows.Forms.Button();
            this.rdBtnScroll = new System.Windows.Forms.RadioButton();
            this.grpBoxMarker = new System.Windows.Forms.GroupBox();
            this.btnDeltaConfig = new System.Windows.Forms.Button();
            this.glasBtnEdit = new System.Windows.Forms.Button();
            this.glassBtnAdd = new System.Windows.Forms.Button();
            this.grpBoxChart = new System.Windows.Forms.GroupBox();
            this.glassBtnAlignChrt = new System.Windows.Forms.Button();
            this.glassBtnChartEdit = new System.Windows.Forms.Button();
            this.splitCntrTop = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlChrtDirctHolder = new System.Windows.Forms.Panel();
            this.winChrtViewer = new ChartDirector.WinChartViewer();
            this.hScrollBarZoom = new System.Windows.Forms.HScrollBar();
            this.splitChanelDetails = new System.Windows.Forms.SplitContainer();
            this.grdCntrlListView = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.grdCntrlDeltaVal = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDeltaDisplay = new System.Windows.Forms.Label();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.pgrsTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_ToolBar.SuspendLayout();
            this.grpInterPolate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBoxPopOut.SuspendLayout();
            this.grpBoxShowMisc.SuspendLayout();
            this.grpBoxCursor.SuspendLayout();
            this.grpBoxMarker.SuspendLayout();
            this.grpBoxChart.SuspendLayout();
            this.splitCntrTop.Panel1.SuspendLayout();
            this.splitCntrTop.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlChrtDirctHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winChrtViewer)).BeginInit();
            this.splitChanelDetails.Panel1.SuspendLayout();
            this.splitChanelDetails.Panel2.SuspendLayout();
            this.splitChanelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlDeltaVal)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel_ToolBar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitCntrTop, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1172, 469);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // panel_ToolBar
            // 
            this.panel_ToolBar.AutoScroll = true;
            this.panel_ToolBar.BackColor = System.Drawing.Color.White;
            this.panel_ToolBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_ToolBar.Controls.Add(this.btnPcktLoss);
            this.panel_ToolBar.Controls.Add(this.grpInterPolate);
            this.panel_ToolBar.Controls.Add(this.groupBox1);
            this.panel_ToolBar.Controls.Add(this.lblRefernceSignal);
            this.panel_ToolBar.Controls.Add(this.comboBoxRefSignal);
            this.panel_ToolBar.Controls.Add(this.grpBoxPopOut);
            this.panel_ToolBar.Controls.Add(this.grpBoxShowMisc);
            this.panel_ToolBar.Controls.Add(this.grpBoxCursor);
            this.panel_ToolBar.Controls.Add(this.grpBoxMarker);
            this.panel_ToolBar.Controls.Add(this.grpBoxChart);
            this.panel_ToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ToolBar.Location = new System.Drawing.Point(3, 3);
            this.panel_ToolBar.Name = "panel_ToolBar";
            this.panel_ToolBar.Size = new System.Drawing.Size(1166, 70);
            this.panel_ToolBar.TabIndex = 0;
            // 
            // grpInterPolate
            // 
            this.grpInterPolate.BackColor = System.Drawing.Color.Transparent;
            this.grpInterPolate.Controls.Add(this.chkInterpolation);
            this.grpInterPolate.Location = new System.Drawing.Point(1023, 6);
            this.grpInterPolate.Name = "grpInterPolate";
            this.grpInterPolate.Size = new System.Drawing.Size(97, 43);
            this.grpInterPolate.TabIndex = 10;
            this.grpInterPolate.TabStop = false;
            this.grpInterPolate.Text = "Interpolation";
            // 
            // chkInterpolation
            // 
            this.chkInterpolation.AutoSize = true;
            this.chkInterpolation.Location = new System.Drawing.Point(7, 20);
            this.chkInterpolation.Name = "chkInterpolation";
            this.chkInterpolation.Size = new System.Drawing.Size(53, 17);
            this.chkInterpolation.TabIndex = 0;
            this.chkInterpolation.Text = "Show";
            this.chkInterpolation.UseVisualStyleBackColor = true;
            this.chkInterpolation.CheckedChanged += new System.EventHandler(this.chkInterpolation_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Location = new System.Drawing.Point(1126, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(108, 43);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Save As";
            // 
            // lblRefernceSignal
            // 
            this.lblRefernceSignal.AutoSize = true;
            this.lblRefernceSignal.Location = new System.Drawing.Point(746, 8);
            this.lblRefernceSignal.Name = "lblRefernceSignal";
            this.lblRefernceSignal.Size = new System.Drawing.Size(125, 13);
            this.lblRefernceSignal.TabIndex = 8;
            this.lblRefernceSignal.Text = "Phasor Reference Signal";
            // 
            // comboBoxRefSignal
            // 
            this.comboBoxRefSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefSignal.Enabled = false;
            this.comboBoxRefSignal.FormattingEnabled = true;
            this.comboBoxRefSignal.Location = new System.Drawing.Point(749, 23);
            this.comboBoxRefSignal.Name = "comboBoxRefSignal";
            this.comboBoxRefSignal.Size = new System.Drawing.Size(170, 21);
            this.comboBoxRefSignal.TabIndex = 7;
            this.comboBoxRefSignal.SelectedIndexChanged += new System.EventHandler(this.comboBoxRefSignal_SelectedIndexChanged);
            // 
            // grpBoxPopOut
            // 
            this.grpBoxPopOut.Controls.Add(this.chckBoxAlwaysOnTop);
            this.grpBoxPopOut.Controls.Add(this.chckBoxPopOutPhsr);
            this.grpBoxPopOut.Location = new System.Drawing.Point(553, 6);
            this.grpBoxPopOut.Name = "grpBoxPopOut";
            this.grpBoxPopOut.Size = new System.Drawing.Size(188, 43);
            this.grpBoxPopOut.TabIndex = 6;
            this.grpBoxPopOut.TabStop = false;
            this.grpBoxPopOut.Text = "Phasor(s)";
            // 
            // chckBoxAlwaysOnTop
            // 
            this.chckBoxAlwaysOnTop.AutoSize = true;
            this.chckBoxAlwaysOnTop.Location = new System.Drawing.Point(85, 19);
            this.chckBoxAlwaysOnTop.Name = "chckBoxAlwaysOnTop";
            this.chckBoxAlwaysOnTop.Size = new System.Drawing.Size(98, 17);
            this.chckBoxAlwaysOnTop.TabIndex = 7;
            this.chckBoxAlwaysOnTop.Text = "Always On Top";
            this.chckBoxAlwaysOnTop.UseVisualStyleBackColor = true;
            this.chckBoxAlwaysOnTop.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chckBoxPopOutPhsr
            // 
            this.chckBoxPopOutPhsr.AutoCheck = false;
            this.chckBoxPopOutPhsr.AutoSize = true;
            this.chckBoxPopOutPhsr.Checked = true;
            this.chckBoxPopOutPhsr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBoxPopOutPhsr.Location = new System.Drawing.Point(8, 19);
            this.chckBoxPopOutPhsr.Name = "chckBoxPopOutPhsr";
            this.chckBoxPopOutPhsr.Size = new System.Drawing.Size(65, 17);
            this.chckBoxPopOutPhsr.TabIndex = 6;
            this.chckBoxPopOutPhsr.Text = "Pop Out";
            this.chckBoxPopOutPhsr.UseVisualStyleBackColor = true;
            this.chckBoxPopOutPhsr.CheckedChanged += new System.EventHandler(this.chckBoxPopOutPhsr_CheckedChanged);
            this.chckBoxPopOutPhsr.Click += new System.EventHandler(this.chckBoxPopOutPhsr_Click);
            // 
            // grpBoxShowMisc
            // 
            this.grpBoxShowMisc.Controls.Add(this.chckBoxShowPhasors);
            this.grpBoxShowMisc.Controls.Add(this.chckBoxSigDetails);
            this.grpBoxShowMisc.Controls.Add(this.chckBoxMultipleAxis);
            this.grpBoxShowMisc.Location = new System.Drawing.Point(273, 6);
            this.grpBoxShowMisc.Name = "grpBoxShowMisc";
            this.grpBoxShowMisc.Size = new System.Drawing.Size(277, 43);
            this.grpBoxShowMisc.TabIndex = 5;
            this.grpBoxShowMisc.TabStop = false;
            this.grpBoxShowMisc.Text = "Show/Hide";
            // 
            // chckBoxShowPhasors
            // 
            this.chckBoxShowPhasors.AutoCheck = false;
            this.chckBoxShowPhasors.AutoSize = true;
            this.chckBoxShowPhasors.Location = new System.Drawing.Point(106, 19);
            this.chckBoxShowPhasors.Name = "chckBoxShowPhasors";
            this.chckBoxShowPhasors.Size = new System.Drawing.Size(70, 17);
            this.chckBoxShowPhasors.TabIndex = 5;
            this.chckBoxShowPhasors.Text = "Phasor(s)";
            this.chckBoxShowPhasors.UseVisualStyleBackColor = true;
            this.chckBoxShowPhasors.CheckedChanged += new System.EventHandler(this.chckBoxShowPhasors_CheckedChanged);
            this.chckBoxShowPhasors.Click += new System.EventHandler(this.chckBoxShowPhasors_Click);
            // 
            // chckBoxSigDetails
            // 
            this.chckBoxSigDetails.AutoCheck = false;
            this.chckBoxSigDetails.AutoSize = true;
            this.chckBoxSigDetails.Checked = true;
            this.chckBoxSigDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBoxSigDetails.Location = new System.Drawing.Point(183, 19);
            this.chckBoxSigDetails.Name = "chckBoxSigDetails";
            this.chckBoxSigDetails.Size = new System.Drawing.Size(90, 17);
            this.chckBoxSigDetails.TabIndex = 4;
            this.chckBoxSigDetails.Text = "Signal Details";
            this.chckBoxSigDetails.UseVisualStyleBackColor = true;
            this.chckBoxSigDetails.CheckedChanged += new System.EventHandler(this.chckBoxSigDetails_CheckedChanged);
            this.chckBoxSigDetails.Click += new System.EventHandler(this.chckBoxSigDetails_Click);
            // 
            // chckBoxMultipleAxis
            // 
            this.chckBoxMultipleAxis.AutoCheck = false;
            this.chckBoxMultipleAxis.AutoSize = true;
            this.chckBoxMultipleAxis.Location = new System.Drawing.Point(5, 19);
            this.chckBoxMultipleAxis.Name = "chckBoxMultipleAxis";
            this.chckBoxMultipleAxis.Size = new System.Drawing.Size(92, 17);
            this.chckBoxMultipleAxis.TabIndex = 3;
            this.chckBoxMultipleAxis.Text = "Multiple x-Axis";
            this.chckBoxMultipleAxis.UseVisualStyleBackColor = true;
            this.chckBoxMultipleAxis.CheckedChanged += new System.EventHandler(this.chckBoxMultipleAxis_CheckedChanged);
            this.chckBoxMultipleAxis.Click += new System.EventHandler(this.chckBoxMultipleAxis_Click);
            // 
            // grpBoxCursor
            // 
            this.grpBoxCursor.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxCursor.Controls.Add(this.rdBtnZoomOut);
            this.grpBoxCursor.Controls.Add(this.rdBtnZoonIn);
            this.grpBoxCursor.Controls.Add(this.glassBtnResetZoom);
            this.grpBoxCursor.Controls.Add(this.rdBtnScroll);
            this.grpBoxCursor.Location = new System.Drawing.Point(5, 6);
            this.grpBoxCursor.Name = "grpBoxCursor";
            this.grpBoxCursor.Size = new System.Drawing.Size(110, 43);
            this.grpBoxCursor.TabIndex = 0;
            this.grpBoxCursor.TabStop = false;
            this.grpBoxCursor.Text = "Zoom";
            // 
            // rdBtnZoomOut
            // 
            this.rdBtnZoomOut.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdBtnZoomOut.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.rdBtnZoomOut.FlatAppearance.CheckedBackColor = System.Drawing.Color.DarkGray;
            this.rdBtnZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdBtnZoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdBtnZoomOut.Image = global::Comtrade.Properties.Resources.Zoom_Out_icon;
            this.rdBtnZoomOut.Location = new System.Drawing.Point(57, 15);
            this.rdBtnZoomOut.Name = "rdBtnZoomOut";
            this.rdBtnZoomOut.Size = new System.Drawing.Size(22, 22);
            this.rdBtnZoomOut.TabIndex = 2;
            this.rdBtnZoomOut.UseVisualStyleBackColor = true;
            this.rdBtnZoomOut.CheckedChanged += new System.EventHandler(this.rdBtnZoomOut_CheckedChanged);
            this.rdBtnZoomOut.MouseHover += new System.EventHandler(this.rdBtnZoomOut_MouseHover);
            // 
            // rdBtnZoonIn
            // 
            this.rdBtnZoonIn.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdBtnZoonIn.BackColor = System.Drawing.Color.Transparent;
            this.rdBtnZoonIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rdBtnZoonIn.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.rdBtnZoonIn.FlatAppearance.CheckedBackColor = System.Drawing.Color.DarkGray;
            this.rdBtnZoonIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdBtnZoonIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdBtnZoonIn.Image = global::Comtrade.Properties.Resources.Zoom_In_icon;
            this.rdBtnZoonIn.Location = new System.Drawing.Point(33, 15);
            this.rdBtnZoonIn.Name = "rdBtnZoonIn";
            this.rdBtnZoonIn.Size = new System.Drawing.Size(22, 22);
            this.rdBtnZoonIn.TabIndex = 1;
            this.rdBtnZoonIn.UseVisualStyleBackColor = true;
            this.rdBtnZoonIn.CheckedChanged += new System.EventHandler(this.rdBtnZoonIn_CheckedChanged);
            this.rdBtnZoonIn.MouseHover += new System.EventHandler(this.rdBtnZoonIn_MouseHover);
            // 
            // glassBtnResetZoom
            // 
            this.glassBtnResetZoom.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnResetZoom.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.glassBtnResetZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.glassBtnResetZoom.Image = global::Comtrade.Properties.Resources.Zoom_Reset_icon1;
            this.glassBtnResetZoom.Location = new System.Drawing.Point(81, 15);
            this.glassBtnResetZoom.Name = "glassBtnResetZoom";
            this.glassBtnResetZoom.Size = new System.Drawing.Size(22, 22);
            this.glassBtnResetZoom.TabIndex = 3;
            this.glassBtnResetZoom.UseVisualStyleBackColor = true;
            this.glassBtnResetZoom.Click += new System.EventHandler(this.glassBtnResetZoom_Click);
            this.glassBtnResetZoom.MouseHover += new System.EventHandler(this.glassBtnResetZoom_MouseHover);
            // 
            // rdBtnScroll
            // 
            this.rdBtnScroll.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdBtnScroll.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdBtnScroll.Checked = true;
            this.rdBtnScroll.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.rdBtnScroll.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.rdBtnScroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdBtnScroll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdBtnScroll.Image = ((System.Drawing.Image)(resources.GetObject("rdBtnScroll.Image")));
            this.rdBtnScroll.Location = new System.Drawing.Point(9, 15);
            this.rdBtnScroll.Name = "rdBtnScroll";
            this.rdBtnScroll.Size = new System.Drawing.Size(22, 22);
            this.rdBtnScroll.TabIndex = 0;
            this.rdBtnScroll.TabStop = true;
            this.rdBtnScroll.UseVisualStyleBackColor = true;
            this.rdBtnScroll.CheckedChanged += new System.EventHandler(this.rdBtnScroll_CheckedChanged);
            this.rdBtnScroll.MouseHover += new System.EventHandler(this.rdBtnScroll_MouseHover);
            // 
            // grpBoxMarker
            // 
            this.grpBoxMarker.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxMarker.Controls.Add(this.btnDeltaConfig);
            this.grpBoxMarker.Controls.Add(this.glasBtnEdit);
            this.grpBoxMarker.Controls.Add(this.glassBtnAdd);
            this.grpBoxMarker.Location = new System.Drawing.Point(118, 6);
            this.grpBoxMarker.Name = "grpBoxMarker";
            this.grpBoxMarker.Size = new System.Drawing.Size(85, 43);
            this.grpBoxMarker.TabIndex = 1;
            this.grpBoxMarker.TabStop = false;
            this.grpBoxMarker.Text = "Marker";
            // 
            // btnDeltaConfig
            // 
            this.btnDeltaConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnDeltaConfig.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDeltaConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeltaConfig.Image = global::Comtrade.Properties.Resources.triangle_stroked_1_;
            this.btnDeltaConfig.Location = new System.Drawing.Point(57, 15);
            this.btnDeltaConfig.Name = "btnDeltaConfig";
            this.btnDeltaConfig.Size = new System.Drawing.Size(21, 22);
            this.btnDeltaConfig.TabIndex = 4;
            this.btnDeltaConfig.UseVisualStyleBackColor = true;
            this.btnDeltaConfig.Click += new System.EventHandler(this.btnDeltaConfig_Click);
            this.btnDeltaConfig.MouseHover += new System.EventHandler(this.btnDeltaConfig_MouseHover);
            // 
            // glasBtnEdit
            // 
            this.glasBtnEdit.BackColor = System.Drawing.Color.Transparent;
            this.glasBtnEdit.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.glasBtnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.glasBtnEdit.Image = global::Comtrade.Properties.Resources.Basic_Settings_icon;
            this.glasBtnEdit.Location = new System.Drawing.Point(33, 15);
            this.glasBtnEdit.Name = "glasBtnEdit";
            this.glasBtnEdit.Size = new System.Drawing.Size(22, 22);
            this.glasBtnEdit.TabIndex = 1;
            this.glasBtnEdit.UseVisualStyleBackColor = true;
            this.glasBtnEdit.Click += new System.EventHandler(this.glasBtnEdit_Click);
            this.glasBtnEdit.MouseHover += new System.EventHandler(this.glasBtnEdit_MouseHover);
            // 
            // glassBtnAdd
            // 
            this.glassBtnAdd.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnAdd.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.glassBtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.glassBtnAdd.Image = global::Comtrade.Properties.Resources.Basic_Plus_icon;
            this.glassBtnAdd.Location = new System.Drawing.Point(9, 15);
            this.glassBtnAdd.Name = "glassBtnAdd";
            this.glassBtnAdd.Size = new System.Drawing.Size(22, 22);
            this.glassBtnAdd.TabIndex = 0;
            this.glassBtnAdd.UseVisualStyleBackColor = true;
            this.glassBtnAdd.Click += new System.EventHandler(this.glassButton2_Click);
            this.glassBtnAdd.MouseHover += new System.EventHandler(this.glassBtnAdd_MouseHover);
            // 
            // grpBoxChart
            // 
            this.grpBoxChart.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxChart.Controls.Add(this.glassBtnAlignChrt);
            this.grpBoxChart.Controls.Add(this.glassBtnChartEdit);
            this.grpBoxChart.Location = new System.Drawing.Point(207, 6);
            this.grpBoxChart.Name = "grpBoxChart";
            this.grpBoxChart.Size = new System.Drawing.Size(63, 43);
            this.grpBoxChart.TabIndex = 2;
            this.grpBoxChart.TabStop = false;
            this.grpBoxChart.Text = "Chart";
            // 
            // glassBtnAlignChrt
            // 
            this.glassBtnAlignChrt.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnAlignChrt.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.glassBtnAlignChrt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.glassBtnAlignChrt.Image = global::Comtrade.Properties.Resources._1385144870_shape_align_left;
            this.glassBtnAlignChrt.Location = new System.Drawing.Point(33, 15);
            this.glassBtnAlignChrt.Name = "glassBtnAlignChrt";
            this.glassBtnAlignChrt.Size = new System.Drawing.Size(22, 22);
            this.glassBtnAlignChrt.TabIndex = 1;
            this.glassBtnAlignChrt.UseVisualStyleBackColor = true;
            this.glassBtnAlignChrt.Click += new System.EventHandler(this.glassBtnAlignChrt_Click);
            this.glassBtnAlignChrt.MouseHover += new System.EventHandler(this.glassBtnAlignChrt_MouseHover);
            // 
            // glassBtnChartEdit
            // 
            this.glassBtnChartEdit.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnChartEdit.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.glassBtnChartEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.glassBtnChartEdit.Image = global::Comtrade.Properties.Resources.chart_curve_edit_icon;
            this.glassBtnChartEdit.Location = new System.Drawing.Point(9, 15);
            this.glassBtnChartEdit.Name = "glassBtnChartEdit";
            this.glassBtnChartEdit.Size = new System.Drawing.Size(22, 22);
            this.glassBtnChartEdit.TabIndex = 0;
            this.glassBtnChartEdit.UseVisualStyleBackColor = true;
            this.glassBtnChartEdit.Click += new System.EventHandler(this.glassButton1_Click);
            this.glassBtnChartEdit.MouseHover += new System.EventHandler(this.glassBtnChartEdit_MouseHover);
            // 
            // splitCntrTop
            // 
            this.splitCntrTop.BackColor = System.Drawing.Color.White;
            this.splitCntrTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCntrTop.Location = new System.Drawing.Point(0, 76);
            this.splitCntrTop.Margin = new System.Windows.Forms.Padding(0);
            this.splitCntrTop.Name = "splitCntrTop";
            // 
            // splitCntrTop.Panel1
            // 
            this.splitCntrTop.Panel1.Controls.Add(this.splitContainer1);
            this.splitCntrTop.Panel1MinSize = 60;
            // 
            // splitCntrTop.Panel2
            // 
            this.splitCntrTop.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.splitCntrTop.Panel2Collapsed = true;
            this.splitCntrTop.Panel2MinSize = 30;
            this.splitCntrTop.Size = new System.Drawing.Size(1172, 393);
            this.splitCntrTop.SplitterDistance = 631;
            this.splitCntrTop.TabIndex = 6;
            this.splitCntrTop.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitCntrTop_SplitterMoving);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlChrtDirctHolder);
            this.splitContainer1.Panel1.Controls.Add(this.hScrollBarZoom);
            this.splitContainer1.Panel1MinSize = 30;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitChanelDetails);
            this.splitContainer1.Panel2MinSize = 30;
            this.splitContainer1.Size = new System.Drawing.Size(1172, 393);
            this.splitContainer1.SplitterDistance = 751;
            this.splitContainer1.TabIndex = 6;
            // 
            // pnlChrtDirctHolder
            // 
            this.pnlChrtDirctHolder.AutoScroll = true;
            this.pnlChrtDirctHolder.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlChrtDirctHolder.Controls.Add(this.winChrtViewer);
            this.pnlChrtDirctHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChrtDirctHolder.Location = new System.Drawing.Point(0, 17);
            this.pnlChrtDirctHolder.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChrtDirctHolder.Name = "pnlChrtDirctHolder";
            this.pnlChrtDirctHolder.Size = new System.Drawing.Size(747, 372);
            this.pnlChrtDirctHolder.TabIndex = 0;
            this.pnlChrtDirctHolder.SizeChanged += new System.EventHandler(this.pnlChrtDirctHolder_SizeChanged);
            // 
            // winChrtViewer
            // 
            this.winChrtViewer.BackColor = System.Drawing.Color.AliceBlue;
            this.winChrtViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winChrtViewer.Location = new System.Drawing.Point(0, 0);
            this.winChrtViewer.Margin = new System.Windows.Forms.Padding(6, 3, 10, 3);
            this.winChrtViewer.Name = "winChrtViewer";
            this.winChrtViewer.Size = new System.Drawing.Size(747, 372);
            this.winChrtViewer.TabIndex = 2;
            this.winChrtViewer.TabStop = false;
            this.winChrtViewer.ViewPortChanged += new ChartDirector.WinViewPortEventHandler(this.winChrtViewer_ViewPortChanged);
            this.winChrtViewer.Paint += new System.Windows.Forms.PaintEventHandler(this.winChrtViewer_Paint);
            this.winChrtViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.winChrtViewer_MouseUp);
            this.winChrtViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winChrtViewer_MouseMove);
            this.winChrtViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winChrtViewer_MouseDown);
            this.winChrtViewer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.winChrtViewer_PreviewKeyDown);
            // 
            // hScrollBarZoom
            // 
            this.hScrollBarZoom.Dock = System.Windows.Forms.DockStyle.Top;
            this.hScrollBarZoom.Location = new System.Drawing.Point(0, 0);
            this.hScrollBarZoom.Maximum = 1000;
            this.hScrollBarZoom.Name = "hScrollBarZoom";
            this.hScrollBarZoom.Size = new System.Drawing.Size(747, 17);
            this.hScrollBarZoom.TabIndex = 3;
            this.hScrollBarZoom.Visible = false;
            this.hScrollBarZoom.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZoom_Scroll);
            // 
            // splitChanelDetails
            // 
            this.splitChanelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitChanelDetails.Location = new System.Drawing.Point(0, 0);
            this.splitChanelDetails.Name = "splitChanelDetails";
            this.splitChanelDetails.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitChanelDetails.Panel1
            // 
            this.splitChanelDetails.Panel1.Controls.Add(this.grdCntrlListView);
            // 
            // splitChanelDetails.Panel2
            // 
            this.splitChanelDetails.Panel2.Controls.Add(this.grdCntrlDeltaVal);
            this.splitChanelDetails.Panel2.Controls.Add(this.panel5);
            this.splitChanelDetails.Panel2Collapsed = true;
            this.splitChanelDetails.Size = new System.Drawing.Size(413, 389);
            this.splitChanelDetails.SplitterDistance = 203;
            this.splitChanelDetails.TabIndex = 3;
            // 
            // grdCntrlListView
            // 
            this.grdCntrlListView.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.grdCntrlListView.AllowSelection = ((Syncfusion.Windows.Forms.Grid.GridSelectionFlags)((((((((Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Keyboard) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend) 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.MixRangeType)));
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.Silver);
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Tahoma";
            gridBaseStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridBaseStyle3.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.grdCntrlListView.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.grdCntrlListView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdCntrlListView.ColCount = 21;
            this.grdCntrlListView.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {
            new Syncfusion.Windows.Forms.Grid.GridColHidden(10),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(11),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(12),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(13),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(14),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(15),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(16),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(17),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(18),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(19),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(20),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(21)});
            this.grdCntrlListView.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(19, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(20, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(21, 80)});
            this.grdCntrlListView.DefaultRowHeight = 19;
            this.grdCntrlListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCntrlListView.DragSelectedCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.None;
            this.grdCntrlListView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdCntrlListView.Location = new System.Drawing.Point(0, 0);
            this.grdCntrlListView.Name = "grdCntrlListView";
            this.grdCntrlListView.Office2007ScrollBars = true;
            this.grdCntrlListView.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdCntrlListView.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.CellType = "TextBox";
            this.grdCntrlListView.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1});
            this.grdCntrlListView.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader;
            this.grdCntrlListView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdCntrlListView.RowCount = 1;
            this.grdCntrlListView.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grdCntrlListView.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grdCntrlListView.Size = new System.Drawing.Size(413, 389);
            this.grdCntrlListView.SmartSizeBox = false;
            this.grdCntrlListView.TabIndex = 0;
            this.grdCntrlListView.UseRightToLeftCompatibleTextBox = true;
            this.grdCntrlListView.CheckBoxClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.grdCntrlListView_CheckBoxClick);
            this.grdCntrlListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdCntrlListView_KeyDown);
            // 
            // grdCntrlDeltaVal
            // 
            this.grdCntrlDeltaVal.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.grdCntrlDeltaVal.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.None;
            gridBaseStyle5.Name = "Row Header";
            gridBaseStyle5.StyleInfo.BaseStyle = "Header";
            gridBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.Silver);
            gridBaseStyle7.Name = "Standard";
            gridBaseStyle7.StyleInfo.Font.Facename = "Tahoma";
            gridBaseStyle7.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridBaseStyle7.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridBaseStyle8.Name = "Header";
            gridBaseStyle8.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.CellType = "Header";
            gridBaseStyle8.StyleInfo.Font.Bold = true;
            gridBaseStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.grdCntrlDeltaVal.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle5,
            gridBaseStyle6,
            gridBaseStyle7,
            gridBaseStyle8});
            this.grdCntrlDeltaVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdCntrlDeltaVal.ColCount = 14;
            this.grdCntrlDeltaVal.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {
            new Syncfusion.Windows.Forms.Grid.GridColHidden(3),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(4),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(5),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(6),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(7),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(8),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(9),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(10),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(11),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(12),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(13),
            new Syncfusion.Windows.Forms.Grid.GridColHidden(14)});
            this.grdCntrlDeltaVal.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 80)});
            this.grdCntrlDeltaVal.DefaultRowHeight = 19;
            this.grdCntrlDeltaVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCntrlDeltaVal.DragSelectedCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.None;
            this.grdCntrlDeltaVal.Location = new System.Drawing.Point(0, 22);
            this.grdCntrlDeltaVal.Name = "grdCntrlDeltaVal";
            this.grdCntrlDeltaVal.Office2007ScrollBars = true;
            this.grdCntrlDeltaVal.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdCntrlDeltaVal.Properties.RowHeaders = false;
            this.grdCntrlDeltaVal.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader;
            this.grdCntrlDeltaVal.RowCount = 1;
            this.grdCntrlDeltaVal.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grdCntrlDeltaVal.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
            this.grdCntrlDeltaVal.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grdCntrlDeltaVal.Size = new System.Drawing.Size(150, 24);
            this.grdCntrlDeltaVal.SmartSizeBox = false;
            this.grdCntrlDeltaVal.TabIndex = 2;
            this.grdCntrlDeltaVal.UseRightToLeftCompatibleTextBox = true;
            this.grdCntrlDeltaVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdCntrlDeltaVal_KeyDown);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.lblDeltaDisplay);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(150, 22);
            this.panel5.TabIndex = 1;
            // 
            // lblDeltaDisplay
            // 
            this.lblDeltaDisplay.AutoSize = true;
            this.lblDeltaDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeltaDisplay.Location = new System.Drawing.Point(3, 4);
            this.lblDeltaDisplay.Name = "lblDeltaDisplay";
            this.lblDeltaDisplay.Size = new System.Drawing.Size(79, 13);
            this.lblDeltaDisplay.TabIndex = 3;
            this.lblDeltaDisplay.Text = "Delta Values";
            this.lblDeltaDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            // 
            // pgrsTimer
            // 
            this.pgrsTimer.Interval = 10;
            // 
            // btnPcktLoss
            // 
            this.btnPcktLoss.BackColor = System.Drawing.Color.Transparent;
            this.btnPcktLoss.DropDownColor = System.Drawing.Color.Black;
            this.btnPcktLoss.HasDropDown = false;
            this.btnPcktLoss.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnPcktLoss.HotShineColor = System.Drawing.Color.White;
            this.btnPcktLoss.Image = ((System.Drawing.Image)(resources.GetObject("btnPcktLoss.Image")));
            this.btnPcktLoss.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPcktLoss.InnerBorderColor = System.Drawing.Color.Black;
            this.btnPcktLoss.Location = new System.Drawing.Point(925, 20);
            this.btnPcktLoss.Name = "btnPcktLoss";
            this.btnPcktLoss.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnPcktLoss.OuterBorderColor = System.Drawing.Color.White;
            this.btnPcktLoss.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnPcktLoss.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnPcktLoss.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnPcktLoss.Size = new System.Drawing.Size(92, 24);
            this.btnPcktLoss.TabIndex = 9;
            this.btnPcktLoss.Text = "Packet Loss";
            this.btnPcktLoss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPcktLoss.UseVisualStyleBackColor = true;
            this.btnPcktLoss.Click += new System.EventHandler(this.btnPcktLoss_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.DropDownColor = System.Drawing.Color.Black;
            this.btnExport.HasDropDown = false;
            this.btnExport.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnExport.HotShineColor = System.Drawing.Color.White;
            this.btnExport.Image = global::Comtrade.Properties.Resources._1249642943_page_save;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.InnerBorderColor = System.Drawing.Color.Black;
            this.btnExport.Location = new System.Drawing.Point(5, 15);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnExport.OuterBorderColor = System.Drawing.Color.White;
            this.btnExport.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnExport.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnExport.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnExport.Size = new System.Drawing.Size(99, 24);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "COMTRADE";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // frmGrphicalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1172, 469);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmGrphicalView";
            this.Text = "frmGrphicalView";
            this.Load += new System.EventHandler(this.frmGrphicalView_Load);
            this.Shown += new System.EventHandler(this.frmGrphicalView_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_ToolBar.ResumeLayout(false);
            this.panel_ToolBar.PerformLayout();
            this.grpInterPolate.ResumeLayout(false);
            this.grpInterPolate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.grpBoxPopOut.ResumeLayout(false);
            this.grpBoxPopOut.PerformLayout();
            this.grpBoxShowMisc.ResumeLayout(false);
            this.grpBoxShowMisc.PerformLayout();
            this.grpBoxCursor.ResumeLayout(false);
            this.grpBoxMarker.ResumeLayout(false);
            this.grpBoxChart.ResumeLayout(false);
            this.splitCntrTop.Panel1.ResumeLayout(false);
            this.splitCntrTop.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlChrtDirctHolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.winChrtViewer)).EndInit();
            this.splitChanelDetails.Panel1.ResumeLayout(false);
            this.splitChanelDetails.Panel2.ResumeLayout(false);
            this.splitChanelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlDeltaVal)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
