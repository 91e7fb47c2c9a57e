namespace Obsaro
{
    partial class frmTrafficAnalyser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrafficAnalyser));
            this.panel_Traffic = new System.Windows.Forms.Panel();
            this.panel_Config = new Panel();
            this.gFilterBox = new System.Windows.Forms.GroupBox();
            this.trafficTblPnl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMMS = new System.Windows.Forms.Panel();
            this.txtMMSIP = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.chkMMSPkts = new System.Windows.Forms.CheckBox();
            this.chkMMSIP = new System.Windows.Forms.CheckBox();
            this.pnlSV = new System.Windows.Forms.Panel();
            this.chkSMVPkts = new System.Windows.Forms.CheckBox();
            this.txtSMVMAC = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.chkSMVMAC = new System.Windows.Forms.CheckBox();
            this.pnlGoose = new System.Windows.Forms.Panel();
            this.chkGoosePkt = new System.Windows.Forms.CheckBox();
            this.chkGooseMAC = new System.Windows.Forms.CheckBox();
            this.txtGooseMAC = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.panel_base = new System.Windows.Forms.Panel();
            this.btnClear = new GlassButton();
            this.btnOk = new GlassButton();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnFilePath = new GlassButton();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_Traffic.SuspendLayout();
            this.panel_Config.SuspendLayout();
            this.gFilterBox.SuspendLayout();
            this.trafficTblPnl.SuspendLayout();
            this.pnlMMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMMSIP)).BeginInit();
            this.pnlSV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMVMAC)).BeginInit();
            this.pnlGoose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGooseMAC)).BeginInit();
            this.panel_base.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Traffic
            // 
            this.panel_Traffic.Controls.Add(this.panel_Config);
            this.panel_Traffic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Traffic.Location = new System.Drawing.Point(0, 36);
            this.panel_Traffic.Name = "panel_Traffic";
            this.panel_Traffic.Size = new System.Drawing.Size(547, 262);
            this.panel_Traffic.TabIndex = 7;
            // 
            // panel_Config
            // 
            this.panel_Config.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Config.BorderWidth = 50;
            this.panel_Config.Controls.Add(this.gFilterBox);
            this.panel_Config.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Config.GradientAngle = 90F;
            this.panel_Config.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.panel_Config.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.panel_Config.Location = new System.Drawing.Point(0, 0);
            this.panel_Config.Name = "panel_Config";
            this.panel_Config.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.panel_Config.Size = new System.Drawing.Size(547, 262);
            this.panel_Config.TabIndex = 3;
            this.panel_Config.Use3DBorder = false;
            // 
            // gFilterBox
            // 
            this.gFilterBox.BackColor = System.Drawing.Color.Transparent;
            this.gFilterBox.Controls.Add(this.trafficTblPnl);
            this.gFilterBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gFilterBox.Location = new System.Drawing.Point(0, 0);
            this.gFilterBox.Name = "gFilterBox";
            this.gFilterBox.Size = new System.Drawing.Size(545, 260);
            this.gFilterBox.TabIndex = 28;
            this.gFilterBox.TabStop = false;
            this.gFilterBox.Text = "Packet Capture Filter for 61850 Traffic Analyser";
            // 
            // trafficTblPnl
            // 
            this.trafficTblPnl.ColumnCount = 1;
            this.trafficTblPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.trafficTblPnl.Controls.Add(this.pnlMMS, 0, 0);
            this.trafficTblPnl.Controls.Add(this.pnlSV, 0, 2);
            this.trafficTblPnl.Controls.Add(this.pnlGoose, 0, 1);
            this.trafficTblPnl.Controls.Add(this.panel_base, 0, 3);
            this.trafficTblPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trafficTblPnl.Location = new System.Drawing.Point(3, 16);
            this.trafficTblPnl.Name = "trafficTblPnl";
            this.trafficTblPnl.RowCount = 4;
            this.trafficTblPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.trafficTblPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.trafficTblPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.trafficTblPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.trafficTblPnl.Size = new System.Drawing.Size(539, 241);
            this.trafficTblPnl.TabIndex = 31;
            // 
            // pnlMMS
            // 
            this.pnlMMS.Controls.Add(this.txtMMSIP);
            this.pnlMMS.Controls.Add(this.chkMMSPkts);
            this.pnlMMS.Controls.Add(this.chkMMSIP);
            this.pnlMMS.Location = new System.Drawing.Point(3, 3);
            this.pnlMMS.Name = "pnlMMS";
            this.pnlMMS.Size = new System.Drawing.Size(526, 48);
            this.pnlMMS.TabIndex = 30;
            // 
            // txtMMSIP
            // 
            this.txtMMSIP.AccessibleDescription = "MaskedEdit TextBox";
            this.txtMMSIP.AccessibleName = "MaskedEditBox";
            this.txtMMSIP.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtMMSIP.Enabled = false;
            this.txtMMSIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMMSIP.Location = new System.Drawing.Point(242, 23);
            this.txtMMSIP.Mask = ">AAA.AAA.AAA.AAA";
            this.txtMMSIP.MaxLength = 15;
            this.txtMMSIP.Name = "txtMMSIP";
            this.txtMMSIP.OverflowIndicatorToolTipText = null;
            this.txtMMSIP.Size = new System.Drawing.Size(281, 20);
            this.txtMMSIP.TabIndex = 2;
            this.txtMMSIP.UseLocaleDefault = false;
            this.txtMMSIP.WordWrap = false;
            this.txtMMSIP.Click += new System.EventHandler(this.txtMMSIP_Click);
            // 
            // chkMMSPkts
            // 
            this.chkMMSPkts.AutoSize = true;
            this.chkMMSPkts.BackColor = System.Drawing.Color.Transparent;
            this.chkMMSPkts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMMSPkts.Location = new System.Drawing.Point(3, 3);
            this.chkMMSPkts.Name = "chkMMSPkts";
            this.chkMMSPkts.Size = new System.Drawing.Size(231, 17);
            this.chkMMSPkts.TabIndex = 0;
            this.chkMMSPkts.Text = "Capture all MMS packets in network";
            this.chkMMSPkts.UseVisualStyleBackColor = false;
            this.chkMMSPkts.CheckedChanged += new System.EventHandler(this.chkMMSPkts_CheckedChanged);
            // 
            // chkMMSIP
            // 
            this.chkMMSIP.AutoSize = true;
            this.chkMMSIP.BackColor = System.Drawing.Color.Transparent;
            this.chkMMSIP.Enabled = false;
            this.chkMMSIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMMSIP.Location = new System.Drawing.Point(21, 26);
            this.chkMMSIP.Name = "chkMMSIP";
            this.chkMMSIP.Size = new System.Drawing.Size(201, 17);
            this.chkMMSIP.TabIndex = 1;
            this.chkMMSIP.Text = "Only for a specified IP Address";
            this.chkMMSIP.UseVisualStyleBackColor = false;
            this.chkMMSIP.CheckedChanged += new System.EventHandler(this.chkMMSIP_CheckedChanged);
            // 
            // pnlSV
            // 
            this.pnlSV.Controls.Add(this.chkSMVPkts);
            this.pnlSV.Controls.Add(this.txtSMVMAC);
            this.pnlSV.Controls.Add(this.chkSMVMAC);
            this.pnlSV.Location = new System.Drawing.Point(3, 113);
            this.pnlSV.Name = "pnlSV";
            this.pnlSV.Size = new System.Drawing.Size(529, 49);
            this.pnlSV.TabIndex = 30;
            // 
            // chkSMVPkts
            // 
            this.chkSMVPkts.AutoSize = true;
            this.chkSMVPkts.BackColor = System.Drawing.Color.Transparent;
            this.chkSMVPkts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSMVPkts.Location = new System.Drawing.Point(3, 3);
            this.chkSMVPkts.Name = "chkSMVPkts";
            this.chkSMVPkts.Size = new System.Drawing.Size(219, 17);
            this.chkSMVPkts.TabIndex = 6;
            this.chkSMVPkts.Text = "Capture all SV packets in network";
            this.chkSMVPkts.UseVisualStyleBackColor = false;
            this.chkSMVPkts.CheckedChanged += new System.EventHandler(this.chkSMVPkts_CheckedChanged);
            // 
            // txtSMVMAC
            // 
            this.txtSMVMAC.AccessibleDescription = "MaskedEdit TextBox";
            this.txtSMVMAC.AccessibleName = "MaskedEditBox";
            this.txtSMVMAC.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtSMVMAC.Enabled = false;
            this.txtSMVMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSMVMAC.Location = new System.Drawing.Point(242, 23);
            this.txtSMVMAC.Mask = ">AA:AA:AA:AA:AA:AA";
            this.txtSMVMAC.MaxLength = 17;
            this.txtSMVMAC.Name = "txtSMVMAC";
            this.txtSMVMAC.OverflowIndicatorToolTipText = null;
            this.txtSMVMAC.Size = new System.Drawing.Size(284, 20);
            this.txtSMVMAC.TabIndex = 8;
            this.txtSMVMAC.UseLocaleDefault = false;
            this.txtSMVMAC.Visible = false;
            this.txtSMVMAC.WordWrap = false;
            this.txtSMVMAC.Click += new System.EventHandler(this.txtSMVMAC_Click);
            // 
            // chkSMVMAC
            // 
            this.chkSMVMAC.AutoSize = true;
            this.chkSMVMAC.BackColor = System.Drawing.Color.Transparent;
            this.chkSMVMAC.Enabled = false;
            this.chkSMVMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSMVMAC.Location = new System.Drawing.Point(21, 26);
            this.chkSMVMAC.Name = "chkSMVMAC";
            this.chkSMVMAC.Size = new System.Drawing.Size(215, 17);
            this.chkSMVMAC.TabIndex = 7;
            this.chkSMVMAC.Text = "Only for a specified MAC Address";
            this.chkSMVMAC.UseVisualStyleBackColor = false;
            this.chkSMVMAC.Visible = false;
            this.chkSMVMAC.CheckedChanged += new System.EventHandler(this.chkSMVMAC_CheckedChanged);
            // 
            // pnlGoose
            // 
            this.pnlGoose.Controls.Add(this.chkGoosePkt);
            this.pnlGoose.Controls.Add(this.chkGooseMAC);
            this.pnlGoose.Controls.Add(this.txtGooseMAC);
            this.pnlGoose.Location = new System.Drawing.Point(3, 58);
            this.pnlGoose.Name = "pnlGoose";
            this.pnlGoose.Size = new System.Drawing.Size(529, 49);
            this.pnlGoose.TabIndex = 29;
            // 
            // chkGoosePkt
            // 
            this.chkGoosePkt.AutoSize = true;
            this.chkGoosePkt.BackColor = System.Drawing.Color.Transparent;
            this.chkGoosePkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGoosePkt.Location = new System.Drawing.Point(3, 5);
            this.chkGoosePkt.Name = "chkGoosePkt";
            this.chkGoosePkt.Size = new System.Drawing.Size(246, 17);
            this.chkGoosePkt.TabIndex = 3;
            this.chkGoosePkt.Text = "Capture all GOOSE packets in network";
            this.chkGoosePkt.UseVisualStyleBackColor = false;
            this.chkGoosePkt.CheckedChanged += new System.EventHandler(this.chkGoosePkt_CheckedChanged);
            // 
            // chkGooseMAC
            // 
            this.chkGooseMAC.AutoSize = true;
            this.chkGooseMAC.BackColor = System.Drawing.Color.Transparent;
            this.chkGooseMAC.Enabled = false;
            this.chkGooseMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGooseMAC.Location = new System.Drawing.Point(21, 28);
            this.chkGooseMAC.Name = "chkGooseMAC";
            this.chkGooseMAC.Size = new System.Drawing.Size(215, 17);
            this.chkGooseMAC.TabIndex = 4;
            this.chkGooseMAC.Text = "Only for a specified MAC Address";
            this.chkGooseMAC.UseVisualStyleBackColor = false;
            this.chkGooseMAC.CheckedChanged += new System.EventHandler(this.chkGooseMAC_CheckedChanged);
            // 
            // txtGooseMAC
            // 
            this.txtGooseMAC.AccessibleDescription = "MaskedEdit TextBox";
            this.txtGooseMAC.AccessibleName = "MaskedEditBox";
            this.txtGooseMAC.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtGooseMAC.Enabled = false;
            this.txtGooseMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGooseMAC.Location = new System.Drawing.Point(242, 25);
            this.txtGooseMAC.Mask = ">AA:AA:AA:AA:AA:AA";
            this.txtGooseMAC.MaxLength = 17;
            this.txtGooseMAC.Name = "txtGooseMAC";
            this.txtGooseMAC.OverflowIndicatorToolTipText = null;
            this.txtGooseMAC.Size = new System.Drawing.Size(284, 20);
            this.txtGooseMAC.TabIndex = 5;
            this.txtGooseMAC.UseLocaleDefault = false;
            this.txtGooseMAC.WordWrap = false;
            this.txtGooseMAC.Click += new System.EventHandler(this.txtGooseMAC_Click);
            // 
            // panel_base
            // 
            this.panel_base.Controls.Add(this.btnClear);
            this.panel_base.Controls.Add(this.btnOk);
            this.panel_base.Controls.Add(this.txtFilePath);
            this.panel_base.Controls.Add(this.btnFilePath);
            this.panel_base.Controls.Add(this.lblFilePath);
            this.panel_base.Location = new System.Drawing.Point(3, 168);
            this.panel_base.Name = "panel_base";
            this.panel_base.Size = new System.Drawing.Size(529, 68);
            this.panel_base.TabIndex = 31;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClear.DropDownColor = System.Drawing.Color.Black;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.HasDropDown = false;
            this.btnClear.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnClear.HotShineColor = System.Drawing.Color.White;
            this.btnClear.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClear.Location = new System.Drawing.Point(423, 34);
            this.btnClear.Name = "btnClear";
            this.btnClear.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnClear.OuterBorderColor = System.Drawing.Color.White;
            this.btnClear.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnClear.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnClear.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnClear.Size = new System.Drawing.Size(103, 26);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Close";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DropDownColor = System.Drawing.Color.Black;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.HasDropDown = false;
            this.btnOk.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnOk.HotShineColor = System.Drawing.Color.White;
            this.btnOk.InnerBorderColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(302, 34);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnOk.OuterBorderColor = System.Drawing.Color.White;
            this.btnOk.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnOk.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnOk.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnOk.Size = new System.Drawing.Size(103, 26);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "Show Traffic";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(207, 8);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(283, 20);
            this.txtFilePath.TabIndex = 30;
            // 
            // btnFilePath
            // 
            this.btnFilePath.BackColor = System.Drawing.Color.Transparent;
            this.btnFilePath.DropDownColor = System.Drawing.Color.Black;
            this.btnFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilePath.HasDropDown = false;
            this.btnFilePath.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnFilePath.HotShineColor = System.Drawing.Color.White;
            this.btnFilePath.InnerBorderColor = System.Drawing.Color.Black;
            this.btnFilePath.Location = new System.Drawing.Point(496, 6);
            this.btnFilePath.Name = "btnFilePath";
            this.btnFilePath.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnFilePath.OuterBorderColor = System.Drawing.Color.White;
            this.btnFilePath.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnFilePath.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnFilePath.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnFilePath.Size = new System.Drawing.Size(30, 22);
            this.btnFilePath.TabIndex = 9;
            this.btnFilePath.Text = "...";
            this.btnFilePath.UseVisualStyleBackColor = false;
            this.btnFilePath.Click += new System.EventHandler(this.btnFilePath_Click);
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.ForeColor = System.Drawing.Color.Maroon;
            this.lblFilePath.Location = new System.Drawing.Point(3, 11);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(198, 13);
            this.lblFilePath.TabIndex = 28;
            this.lblFilePath.Text = "Do you want to keep the analysis result?";
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(547, 36);
            this.gradientTableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3);
            this.label1.Size = new System.Drawing.Size(547, 36);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmTrafficAnalyser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 298);
            this.Controls.Add(this.panel_Traffic);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTrafficAnalyser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Traffic Analyser";
            this.Load += new System.EventHandler(this.frmTrafficAnalyser_Load);
            this.panel_Traffic.ResumeLayout(false);
            this.panel_Config.ResumeLayout(false);
            this.gFilterBox.ResumeLayout(false);
            this.trafficTblPnl.ResumeLayout(false);
            this.pnlMMS.ResumeLayout(false);
            this.pnlMMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMMSIP)).EndInit();
            this.pnlSV.ResumeLayout(false);
            this.pnlSV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMVMAC)).EndInit();
            this.pnlGoose.ResumeLayout(false);
            this.pnlGoose.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGooseMAC)).EndInit();
            this.panel_base.ResumeLayout(false);
            this.panel_base.PerformLayout();
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Panel panel_Traffic;
        private Panel panel_Config;
        private System.Windows.Forms.CheckBox chkGoosePkt;
        private GlassButton btnClear;
        private GlassButton btnOk;
        private System.Windows.Forms.CheckBox chkSMVMAC;
        private System.Windows.Forms.CheckBox chkSMVPkts;
        private System.Windows.Forms.CheckBox chkGooseMAC;
        private System.Windows.Forms.CheckBox chkMMSIP;
        private System.Windows.Forms.CheckBox chkMMSPkts;
        private System.Windows.Forms.GroupBox gFilterBox;
        private System.Windows.Forms.Label lblFilePath;
        private GlassButton btnFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        public Syncfusion.Windows.Forms.Tools.MaskedEditBox txtGooseMAC;
        public Syncfusion.Windows.Forms.Tools.MaskedEditBox txtSMVMAC;
        public Syncfusion.Windows.Forms.Tools.MaskedEditBox txtMMSIP;
        private System.Windows.Forms.Panel pnlMMS;
        private System.Windows.Forms.Panel pnlSV;
        private System.Windows.Forms.Panel pnlGoose;
        private System.Windows.Forms.TableLayoutPanel trafficTblPnl;
        private System.Windows.Forms.Panel panel_base;
    }
}
