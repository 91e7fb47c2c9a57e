namespace Obsaro {
    partial class frm61850 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tblPnlGooseSimAppContainer = new Obsaro.GradientTableLayoutPanel();
            this.btnTrafficAnalysis = new Obsaro.GlassButton();
            this.lblFrmMainSVHead = new System.Windows.Forms.Label();
            this.tabSVControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageSubstation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageSVSimulator = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label1 = new Label();
            this.gradientTableLayoutPanel = new Obsaro.GradientTableLayoutPanel();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdv1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label3 = new Label();
            this.gradientTableLayoutPanel2 = new Obsaro.GradientTableLayoutPanel();
            this.glassButton1 = new Obsaro.GlassButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel4 = new Obsaro.GradientTableLayoutPanel();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageClient = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageServer = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.tabSVControl)).BeginInit();
            this.tabSVControl.SuspendLayout();
            this.gradientTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.gradientTableLayoutPanel2.SuspendLayout();
            this.gradientTableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPnlGooseSimAppContainer
            // 
            this.tblPnlGooseSimAppContainer.ColumnCount = 1;
            this.tblPnlGooseSimAppContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 998F));
            this.tblPnlGooseSimAppContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlGooseSimAppContainer.GradientAngle = 90F;
            this.tblPnlGooseSimAppContainer.GradientFirstColor = System.Drawing.Color.White;
            this.tblPnlGooseSimAppContainer.GradientSecondColor = System.Drawing.Color.Black;
            this.tblPnlGooseSimAppContainer.Location = new System.Drawing.Point(0, 36);
            this.tblPnlGooseSimAppContainer.Name = "tblPnlGooseSimAppContainer";
            this.tblPnlGooseSimAppContainer.RowCount = 2;
            this.tblPnlGooseSimAppContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlGooseSimAppContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlGooseSimAppContainer.Size = new System.Drawing.Size(760, 386);
            this.tblPnlGooseSimAppContainer.TabIndex = 5;
            // 
            // btnTrafficAnalysis
            // 
            this.btnTrafficAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.btnTrafficAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTrafficAnalysis.DropDownColor = System.Drawing.Color.Black;
            this.btnTrafficAnalysis.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrafficAnalysis.HasDropDown = false;
            this.btnTrafficAnalysis.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnTrafficAnalysis.HotShineColor = System.Drawing.Color.White;
            this.btnTrafficAnalysis.Image = global::Obsaro.Properties.Resources.threeway;
            this.btnTrafficAnalysis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTrafficAnalysis.InnerBorderColor = System.Drawing.Color.Black;
            this.btnTrafficAnalysis.Location = new System.Drawing.Point(53, 3);
            this.btnTrafficAnalysis.Name = "btnTrafficAnalysis";
            this.btnTrafficAnalysis.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnTrafficAnalysis.OuterBorderColor = System.Drawing.Color.White;
            this.btnTrafficAnalysis.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnTrafficAnalysis.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnTrafficAnalysis.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnTrafficAnalysis.Size = new System.Drawing.Size(144, 14);
            this.btnTrafficAnalysis.TabIndex = 3;
            this.btnTrafficAnalysis.Text = "   Traffic Analyser";
            this.btnTrafficAnalysis.UseVisualStyleBackColor = false;
            // 
            // lblFrmMainSVHead
            // 
            this.lblFrmMainSVHead.AutoSize = true;
            this.lblFrmMainSVHead.BackColor = System.Drawing.Color.Transparent;
            this.lblFrmMainSVHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrmMainSVHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrmMainSVHead.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFrmMainSVHead.Location = new System.Drawing.Point(0, 0);
            this.lblFrmMainSVHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrmMainSVHead.Name = "lblFrmMainSVHead";
            this.lblFrmMainSVHead.Padding = new System.Windows.Forms.Padding(3);
            this.lblFrmMainSVHead.Size = new System.Drawing.Size(610, 36);
            this.lblFrmMainSVHead.TabIndex = 0;
            this.lblFrmMainSVHead.Text = "SV Simulation";
            this.lblFrmMainSVHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabSVControl
            // 
            this.tabSVControl.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabSVControl.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabSVControl.BackColor = System.Drawing.Color.AliceBlue;
            this.tabSVControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabSVControl.Controls.Add(this.tabPageSubstation);
            this.tabSVControl.Controls.Add(this.tabPageSVSimulator);
            this.tabSVControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSVControl.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabSVControl.FocusOnTabClick = false;
            this.tabSVControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSVControl.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabSVControl.ItemSize = new System.Drawing.Size(100, 28);
            this.tabSVControl.Location = new System.Drawing.Point(0, 36);
            this.tabSVControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabSVControl.Name = "tabSVControl";
            this.tabSVControl.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabSVControl.Padding = new System.Drawing.Point(6, 6);
            this.tabSVControl.Size = new System.Drawing.Size(760, 386);
            this.tabSVControl.TabIndex = 7;
            this.tabSVControl.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabSVControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tabPageSubstation
            // 
            this.tabPageSubstation.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageSubstation.Location = new System.Drawing.Point(0, 33);
            this.tabPageSubstation.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageSubstation.Name = "tabPageSubstation";
            this.tabPageSubstation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSubstation.Size = new System.Drawing.Size(760, 353);
            this.tabPageSubstation.TabIndex = 1;
            this.tabPageSubstation.Text = "        Substation        ";
            this.tabPageSubstation.ThemesEnabled = false;
            // 
            // tabPageSVSimulator
            // 
            this.tabPageSVSimulator.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageSVSimulator.Location = new System.Drawing.Point(0, 33);
            this.tabPageSVSimulator.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageSVSimulator.Name = "tabPageSVSimulator";
            this.tabPageSVSimulator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSVSimulator.Size = new System.Drawing.Size(760, 353);
            this.tabPageSVSimulator.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageSVSimulator.TabIndex = 1;
            this.tabPageSVSimulator.Text = "        SV Simulator        ";
            this.tabPageSVSimulator.ThemesEnabled = false;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.GradientAngle = 90F;
            this.label1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label1.Location = new System.Drawing.Point(0, 36);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(998, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "GOOSE Simulator";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel
            // 
            this.gradientTableLayoutPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel.ColumnCount = 2;
            this.gradientTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.gradientTableLayoutPanel.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.gradientTableLayoutPanel.Controls.Add(this.tabControlAdv1, 0, 1);
            this.gradientTableLayoutPanel.Controls.Add(this.label3, 0, 1);
            this.gradientTableLayoutPanel.Controls.Add(this.gradientTableLayoutPanel2, 0, 2);
            this.gradientTableLayoutPanel.Controls.Add(this.btnTrafficAnalysis, 1, 0);
            this.gradientTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel.GradientAngle = 90F;
            this.gradientTableLayoutPanel.GradientFirstColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel.GradientSecondColor = System.Drawing.Color.Black;
            this.gradientTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel.Name = "gradientTableLayoutPanel";
            this.gradientTableLayoutPanel.RowCount = 3;
            this.gradientTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel.Size = new System.Drawing.Size(200, 100);
            this.gradientTableLayoutPanel.TabIndex = 0;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 998F));
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.Black;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 2;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(44, 14);
            this.gradientTableLayoutPanel1.TabIndex = 5;
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv1.Controls.Add(this.tabPageAdv1);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv2);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv1.Location = new System.Drawing.Point(50, 20);
            this.tabControlAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv1.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv1.Size = new System.Drawing.Size(150, 20);
            this.tabControlAdv1.TabIndex = 7;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tabPageAdv1
            // 
            this.tabPageAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageAdv1.Location = new System.Drawing.Point(0, -1);
            this.tabPageAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAdv1.Name = "tabPageAdv1";
            this.tabPageAdv1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdv1.Size = new System.Drawing.Size(150, 21);
            this.tabPageAdv1.TabIndex = 1;
            this.tabPageAdv1.Text = "        Substation        ";
            this.tabPageAdv1.ThemesEnabled = false;
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageAdv2.Location = new System.Drawing.Point(0, -1);
            this.tabPageAdv2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdv2.Size = new System.Drawing.Size(150, 21);
            this.tabPageAdv2.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageAdv2.TabIndex = 1;
            this.tabPageAdv2.Text = "        SV Simulator        ";
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.GradientAngle = 90F;
            this.label3.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label3.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label3.Location = new System.Drawing.Point(0, 20);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "GOOSE Simulator";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel2
            // 
            this.gradientTableLayoutPanel2.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel2.ColumnCount = 2;
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.gradientTableLayoutPanel2.Controls.Add(this.glassButton1, 1, 0);
            this.gradientTableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.gradientTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel2.GradientAngle = 90F;
            this.gradientTableLayoutPanel2.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel2.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel2.Location = new System.Drawing.Point(3, 43);
            this.gradientTableLayoutPanel2.Name = "gradientTableLayoutPanel2";
            this.gradientTableLayoutPanel2.RowCount = 1;
            this.gradientTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel2.Size = new System.Drawing.Size(44, 36);
            this.gradientTableLayoutPanel2.TabIndex = 6;
            // 
            // glassButton1
            // 
            this.glassButton1.BackColor = System.Drawing.Color.Transparent;
            this.glassButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glassButton1.DropDownColor = System.Drawing.Color.Black;
            this.glassButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassButton1.HasDropDown = false;
            this.glassButton1.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassButton1.HotShineColor = System.Drawing.Color.White;
            this.glassButton1.Image = global::Obsaro.Properties.Resources.threeway;
            this.glassButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.glassButton1.InnerBorderColor = System.Drawing.Color.Black;
            this.glassButton1.Location = new System.Drawing.Point(-103, 3);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassButton1.OuterBorderColor = System.Drawing.Color.White;
            this.glassButton1.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassButton1.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassButton1.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassButton1.Size = new System.Drawing.Size(144, 30);
            this.glassButton1.TabIndex = 3;
            this.glassButton1.Text = "   Traffic Analyser";
            this.glassButton1.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(3);
            this.label2.Size = new System.Drawing.Size(1, 36);
            this.label2.TabIndex = 0;
            this.label2.Text = "SV Simulation";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(3);
            this.label4.Size = new System.Drawing.Size(760, 36);
            this.label4.TabIndex = 0;
            this.label4.Text = "61850 - Server and Client";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel4
            // 
            this.gradientTableLayoutPanel4.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel4.ColumnCount = 1;
            this.gradientTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.gradientTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel4.GradientAngle = 90F;
            this.gradientTableLayoutPanel4.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel4.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel4.Name = "gradientTableLayoutPanel4";
            this.gradientTableLayoutPanel4.RowCount = 1;
            this.gradientTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel4.Size = new System.Drawing.Size(760, 36);
            this.gradientTableLayoutPanel4.TabIndex = 6;
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv.Controls.Add(this.tabPageClient);
            this.tabControlAdv.Controls.Add(this.tabPageServer);
            this.tabControlAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv.Location = new System.Drawing.Point(0, 36);
            this.tabControlAdv.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv.Size = new System.Drawing.Size(760, 386);
            this.tabControlAdv.TabIndex = 4;
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tabControlAdv.SelectedIndexChanged += new System.EventHandler(this.tabControlAdv_SelectedIndexChanged);
            // 
            // tabPageClient
            // 
            this.tabPageClient.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageClient.Location = new System.Drawing.Point(0, 33);
            this.tabPageClient.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageClient.Name = "tabPageClient";
            this.tabPageClient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageClient.Size = new System.Drawing.Size(760, 353);
            this.tabPageClient.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageClient.TabIndex = 1;
            this.tabPageClient.Text = "    Client Simulator     ";
            this.tabPageClient.ThemesEnabled = false;
            // 
            // tabPageServer
            // 
            this.tabPageServer.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageServer.Location = new System.Drawing.Point(0, 33);
            this.tabPageServer.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageServer.Name = "tabPageServer";
            this.tabPageServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServer.Size = new System.Drawing.Size(760, 353);
            this.tabPageServer.TabIndex = 1;
            this.tabPageServer.Text = "    Server Simulator     ";
            this.tabPageServer.ThemesEnabled = false;
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            // 
            // frm61850
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 422);
            this.Controls.Add(this.tabControlAdv);
            this.Controls.Add(this.gradientTableLayoutPanel4);
            this.Name = "frm61850";
            this.Text = "frm61850";
            ((System.ComponentModel.ISupportInitialize)(this.tabSVControl)).EndInit();
            this.tabSVControl.ResumeLayout(false);
            this.gradientTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.gradientTableLayoutPanel2.ResumeLayout(false);
            this.gradientTableLayoutPanel2.PerformLayout();
            this.gradientTableLayoutPanel4.ResumeLayout(false);
            this.gradientTableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GradientTableLayoutPanel tblPnlGooseSimAppContainer;
        private GlassButton btnTrafficAnalysis;
        private System.Windows.Forms.Label lblFrmMainSVHead;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabSVControl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSubstation;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSVSimulator;
        private Label label1;
        private GradientTableLayoutPanel gradientTableLayoutPanel;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2;
        private Label label3;
        private GradientTableLayoutPanel gradientTableLayoutPanel2;
        private GlassButton glassButton1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageClient;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageServer;
        private System.ComponentModel.BackgroundWorker bgWorker;
    }
}
