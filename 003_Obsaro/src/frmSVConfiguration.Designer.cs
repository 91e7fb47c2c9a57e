namespace Obsaro
{
    partial class frmSVConfiguration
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.gradientTableLayoutPanel3 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel12 = new GradientTableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkMACRange = new System.Windows.Forms.CheckBox();
            this.ckbRecvNewItem = new System.Windows.Forms.CheckBox();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panelMain = new System.Windows.Forms.Panel();
            this.syncGrdDataset = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.GrdCtrlSVData = new CustomGrid();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new Label();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel2 = new GradientTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel3.SuspendLayout();
            this.gradientTableLayoutPanel12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrdCtrlSVData)).BeginInit();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.gradientTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(791, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(333, 166);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Allow addition of newly discovered SV messages";
            this.checkBox1.UseCompatibleTextRendering = true;
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.checkBox2.AutoSize = true;
            this.checkBox2.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(791, 3);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(333, 166);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "Allow addition of newly discovered SV messages";
            this.checkBox2.UseCompatibleTextRendering = true;
            this.checkBox2.UseVisualStyleBackColor = false;
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 5000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // gradientTableLayoutPanel3
            // 
            this.gradientTableLayoutPanel3.ColumnCount = 1;
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel3.Controls.Add(this.gradientTableLayoutPanel12, 0, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.splitContainerMain, 0, 1);
            this.gradientTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel3.GradientAngle = 90F;
            this.gradientTableLayoutPanel3.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel3.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel3.Name = "gradientTableLayoutPanel3";
            this.gradientTableLayoutPanel3.RowCount = 2;
            this.gradientTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.428571F));
            this.gradientTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93.57143F));
            this.gradientTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel3.Size = new System.Drawing.Size(1127, 420);
            this.gradientTableLayoutPanel3.TabIndex = 11;
            // 
            // gradientTableLayoutPanel12
            // 
            this.gradientTableLayoutPanel12.ColumnCount = 1;
            this.gradientTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 88.11002F));
            this.gradientTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.88997F));
            this.gradientTableLayoutPanel12.Controls.Add(this.panel1, 0, 0);
            this.gradientTableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel12.GradientAngle = 90F;
            this.gradientTableLayoutPanel12.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel12.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.gradientTableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.gradientTableLayoutPanel12.Name = "gradientTableLayoutPanel12";
            this.gradientTableLayoutPanel12.RowCount = 1;
            this.gradientTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel12.Size = new System.Drawing.Size(1127, 26);
            this.gradientTableLayoutPanel12.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.chkMACRange);
            this.panel1.Controls.Add(this.ckbRecvNewItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(349, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(775, 20);
            this.panel1.TabIndex = 36;
            // 
            // chkMACRange
            // 
            this.chkMACRange.AutoSize = true;
            this.chkMACRange.BackColor = System.Drawing.Color.Transparent;
            this.chkMACRange.Checked = true;
            this.chkMACRange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMACRange.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkMACRange.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMACRange.Location = new System.Drawing.Point(110, 0);
            this.chkMACRange.Name = "chkMACRange";
            this.chkMACRange.Size = new System.Drawing.Size(366, 20);
            this.chkMACRange.TabIndex = 34;
            this.chkMACRange.Text = "Subscribe SV outside the recommended MAC Address range";
            this.chkMACRange.UseCompatibleTextRendering = true;
            this.chkMACRange.UseVisualStyleBackColor = false;
            this.chkMACRange.CheckedChanged += new System.EventHandler(this.chkMACRange_CheckedChanged);
            // 
            // ckbRecvNewItem
            // 
            this.ckbRecvNewItem.AutoSize = true;
            this.ckbRecvNewItem.BackColor = System.Drawing.Color.Transparent;
            this.ckbRecvNewItem.Checked = true;
            this.ckbRecvNewItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRecvNewItem.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckbRecvNewItem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbRecvNewItem.Location = new System.Drawing.Point(476, 0);
            this.ckbRecvNewItem.Name = "ckbRecvNewItem";
            this.ckbRecvNewItem.Size = new System.Drawing.Size(299, 20);
            this.ckbRecvNewItem.TabIndex = 0;
            this.ckbRecvNewItem.Text = "Allow addition of newly discovered SV messages";
            this.ckbRecvNewItem.UseCompatibleTextRendering = true;
            this.ckbRecvNewItem.UseVisualStyleBackColor = false;
            this.ckbRecvNewItem.CheckedChanged += new System.EventHandler(this.ckbRecvNewItem_CheckedChanged);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(3, 29);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerMain.Panel1.Controls.Add(this.panelMain);
            this.splitContainerMain.Panel2.Controls.Add(this.GrdCtrlSVData);
            this.splitContainerMain.Panel2.Controls.Add(this.label3);
            this.splitContainerMain.Size = new System.Drawing.Size(1121, 388);
            this.splitContainerMain.SplitterDistance = 179;
            this.splitContainerMain.SplitterWidth = 12;
            this.splitContainerMain.TabIndex = 3;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.syncGrdDataset);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1121, 179);
            this.panelMain.TabIndex = 3;
            // 
            // syncGrdDataset
            // 
            this.syncGrdDataset.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(64, 142, 178, 213);
            this.syncGrdDataset.BackColor = System.Drawing.Color.White;
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.DashDotDot, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.DashDotDot, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.DashDotDot, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.DashDotDot, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.CellType = "Static";
            gridBaseStyle2.StyleInfo.Font.Bold = true;
            gridBaseStyle2.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle2.StyleInfo.Font.Italic = false;
            gridBaseStyle2.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle2.StyleInfo.Font.Strikeout = false;
            gridBaseStyle2.StyleInfo.Font.Underline = false;
            gridBaseStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(217, 209, 178), System.Drawing.Color.FromArgb(247, 243, 224));
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Tahoma";
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdDataset.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.syncGrdDataset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.syncGrdDataset.ColCount = 17;
            this.syncGrdDataset.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 0),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 210),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 210),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 0),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 0),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 0),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 31)});
            this.syncGrdDataset.DefaultRowHeight = 20;
            this.syncGrdDataset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdDataset.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.syncGrdDataset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdDataset.HScrollPixel = true;
            this.syncGrdDataset.Location = new System.Drawing.Point(0, 0);
            this.syncGrdDataset.Margin = new System.Windows.Forms.Padding(0);
            this.syncGrdDataset.Name = "syncGrdDataset";
            this.syncGrdDataset.Office2007ScrollBars = true;
            this.syncGrdDataset.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.syncGrdDataset.Properties.GridLineColor = System.Drawing.Color.Black;
            this.syncGrdDataset.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle2.StyleInfo.BaseStyle = "Header";
            gridRangeStyle2.StyleInfo.CellTipText = "Display Message Details";
            gridRangeStyle2.StyleInfo.CellType = "PushButton";
            gridRangeStyle2.StyleInfo.Description = "...";
            gridRangeStyle2.StyleInfo.Font.Bold = true;
            gridRangeStyle2.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle2.StyleInfo.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Show;
            gridRangeStyle2.StyleInfo.Text = "...";
            gridRangeStyle2.StyleInfo.Themed = true;
            gridRangeStyle2.StyleInfo.WrapText = false;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 3);
            gridRangeStyle3.StyleInfo.AutoSize = true;
            gridRangeStyle3.StyleInfo.CellType = "Static";
            gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle3.StyleInfo.ReadOnly = true;
            gridRangeStyle3.StyleInfo.WrapText = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle4.StyleInfo.AutoSize = true;
            gridRangeStyle4.StyleInfo.CellType = "Static";
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle4.StyleInfo.ReadOnly = true;
            gridRangeStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle4.StyleInfo.WrapText = false;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(5, 6);
            gridRangeStyle5.StyleInfo.AutoSize = true;
            gridRangeStyle5.StyleInfo.CellType = "Static";
            gridRangeStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle5.StyleInfo.ReadOnly = true;
            gridRangeStyle5.StyleInfo.WrapText = false;
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(7, 13);
            gridRangeStyle6.StyleInfo.AutoSize = true;
            gridRangeStyle6.StyleInfo.CellType = "Static";
            gridRangeStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle6.StyleInfo.ReadOnly = true;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(14, 15);
            gridRangeStyle7.StyleInfo.CellType = "ComboBox";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(17);
            gridRangeStyle8.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle8.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Sunken;
            gridRangeStyle8.StyleInfo.CellType = "PushButton";
            gridRangeStyle8.StyleInfo.Description = "r";
            gridRangeStyle8.StyleInfo.Font.Facename = "Webdings";
            gridRangeStyle8.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            gridRangeStyle8.StyleInfo.Text = "r";
            gridRangeStyle8.StyleInfo.TextColor = System.Drawing.Color.Red;
            gridRangeStyle8.StyleInfo.WrapText = false;
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle9.StyleInfo.Text = "142, 178, 213";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle10.StyleInfo.WrapText = false;
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 7, 1, 8);
            gridRangeStyle11.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 9);
            gridRangeStyle12.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle12.StyleInfo.Text = "0";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 10);
            gridRangeStyle13.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            this.syncGrdDataset.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13});
            this.syncGrdDataset.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.syncGrdDataset.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdDataset.RowCount = 1;
            this.syncGrdDataset.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdDataset.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.syncGrdDataset.Size = new System.Drawing.Size(1121, 179);
            this.syncGrdDataset.SmartSizeBox = false;
            this.syncGrdDataset.TabIndex = 2;
            this.syncGrdDataset.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdDataset.VerticalThumbTrack = true;
            this.syncGrdDataset.VScrollPixel = true;
            this.syncGrdDataset.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdDataset_CellClick);
            this.syncGrdDataset.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.syncGrdDataset_CurrentCellCloseDropDown);
            this.syncGrdDataset.CheckBoxClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdDataset_CheckBoxClick);
            this.syncGrdDataset.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.syncGrdDataset_CellButtonClicked);
            // 
            // GrdCtrlSVData
            // 
            this.GrdCtrlSVData.AllowUserToAddRows = false;
            this.GrdCtrlSVData.AllowUserToDeleteRows = false;
            this.GrdCtrlSVData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.GrdCtrlSVData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdCtrlSVData.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.GrdCtrlSVData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GrdCtrlSVData.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdCtrlSVData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdCtrlSVData.ColumnHeadersHeight = 32;
            this.GrdCtrlSVData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdCtrlSVData.ColumnHeaderTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.GrdCtrlSVData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column4,
            this.Column3,
            this.Column6,
            this.Column5});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GrdCtrlSVData.DefaultCellStyle = dataGridViewCellStyle3;
            this.GrdCtrlSVData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrdCtrlSVData.EnableHeadersVisualStyles = false;
            this.GrdCtrlSVData.GridColor = System.Drawing.Color.Gray;
            this.GrdCtrlSVData.GridHeaderColorBottom = System.Drawing.Color.FromArgb(247, 243, 224);
            this.GrdCtrlSVData.GridHeaderColorTop = System.Drawing.Color.FromArgb(217, 209, 178);
            this.GrdCtrlSVData.Location = new System.Drawing.Point(0, 23);
            this.GrdCtrlSVData.Margin = new System.Windows.Forms.Padding(0);
            this.GrdCtrlSVData.Name = "GrdCtrlSVData";
            this.GrdCtrlSVData.RowHeadersVisible = false;
            this.GrdCtrlSVData.Size = new System.Drawing.Size(1121, 174);
            this.GrdCtrlSVData.TabIndex = 8;
            this.GrdCtrlSVData.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.GrdCtrlSVData_CellBeginEdit);
            this.GrdCtrlSVData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdCtrlSVData_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 357.5667F;
            this.Column1.HeaderText = "Channel ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 12.16212F;
            this.Column2.HeaderText = "Custom Label";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column2.Width = 200;
            // 
            // Column4
            // 
            this.Column4.FillWeight = 12.16212F;
            this.Column4.HeaderText = "Default Value";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column4.Visible = false;
            this.Column4.Width = 250;
            // 
            // Column3
            // 
            this.Column3.FillWeight = 12.16212F;
            this.Column3.HeaderText = "Data Type";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column3.Width = 200;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "ScaleFactor";
            this.Column6.Name = "Column6";
            this.Column6.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "OffSet";
            this.Column5.Name = "Column5";
            this.Column5.Width = 150;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.GradientAngle = 90F;
            this.label3.GradientFirstColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.label3.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1121, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Dataset items";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 3;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.21348F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 326F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.78652F));
            this.gradientTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.Black;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 96);
            this.label1.TabIndex = 32;
            this.label1.Text = "SV Messages";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel2
            // 
            this.gradientTableLayoutPanel2.ColumnCount = 3;
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.21348F));
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 326F));
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.78652F));
            this.gradientTableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.gradientTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel2.GradientAngle = 90F;
            this.gradientTableLayoutPanel2.GradientFirstColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel2.GradientSecondColor = System.Drawing.Color.Black;
            this.gradientTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel2.Name = "gradientTableLayoutPanel2";
            this.gradientTableLayoutPanel2.RowCount = 1;
            this.gradientTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.gradientTableLayoutPanel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 2);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1, 96);
            this.label2.TabIndex = 32;
            this.label2.Text = "SV Messages";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmSVConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1127, 420);
            this.Controls.Add(this.gradientTableLayoutPanel3);
            this.Name = "frmSVConfiguration";
            this.Text = "frmSVConfiguration";
            this.Load += new System.EventHandler(this.frmSVConfiguration_Load);
            this.gradientTableLayoutPanel3.ResumeLayout(false);
            this.gradientTableLayoutPanel12.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrdCtrlSVData)).EndInit();
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private GradientTableLayoutPanel gradientTableLayoutPanel12;
        private System.Windows.Forms.CheckBox ckbRecvNewItem;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        private GradientTableLayoutPanel gradientTableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox2;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdDataset;
        private CustomGrid GrdCtrlSVData;
        private Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private GradientTableLayoutPanel gradientTableLayoutPanel3;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.CheckBox chkMACRange;
        private System.Windows.Forms.Panel panel1;
    }
}
