namespace Obsaro
{
    partial class frmOutputConfig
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
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.spltrOutput = new System.Windows.Forms.SplitContainer();
            this.gradientTableLayoutPanel3 = new GradientTableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lblOutItemAvailable = new Label();
            this.syncGrdCtrlOutputDatasetItemAvailable = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.grdtTblLayPnlOutputelowBtn = new GradientTableLayoutPanel();
            this.btnClearAssigned = new GlassButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnF6Apply = new GlassButton();
            this.cmbF6Device = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOutAssigned = new System.Windows.Forms.Label();
            this.btnOutputAssign = new GlassButton();
            this.syncGrdCtrlOutputDatasetItemAssigned = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.spltrOutput.Panel1.SuspendLayout();
            this.spltrOutput.Panel2.SuspendLayout();
            this.spltrOutput.SuspendLayout();
            this.gradientTableLayoutPanel3.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlOutputDatasetItemAvailable)).BeginInit();
            this.grdtTblLayPnlOutputelowBtn.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlOutputDatasetItemAssigned)).BeginInit();
            this.SuspendLayout();
            // 
            // spltrOutput
            // 
            this.spltrOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.spltrOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltrOutput.Location = new System.Drawing.Point(0, 0);
            this.spltrOutput.Margin = new System.Windows.Forms.Padding(0);
            this.spltrOutput.Name = "spltrOutput";
            this.spltrOutput.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltrOutput.Panel1
            // 
            this.spltrOutput.Panel1.Controls.Add(this.gradientTableLayoutPanel3);
            this.spltrOutput.Panel1.Controls.Add(this.grdtTblLayPnlOutputelowBtn);
            // 
            // spltrOutput.Panel2
            // 
            this.spltrOutput.Panel2.Controls.Add(this.syncGrdCtrlOutputDatasetItemAssigned);
            this.spltrOutput.Size = new System.Drawing.Size(1020, 466);
            this.spltrOutput.SplitterDistance = 223;
            this.spltrOutput.TabIndex = 16;
            // 
            // gradientTableLayoutPanel3
            // 
            this.gradientTableLayoutPanel3.ColumnCount = 1;
            this.gradientTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel3.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.gradientTableLayoutPanel3.Controls.Add(this.syncGrdCtrlOutputDatasetItemAvailable, 0, 1);
            this.gradientTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel3.GradientAngle = 90F;
            this.gradientTableLayoutPanel3.GradientFirstColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel3.GradientSecondColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.gradientTableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel3.Name = "gradientTableLayoutPanel3";
            this.gradientTableLayoutPanel3.RowCount = 2;
            this.gradientTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.gradientTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel3.Size = new System.Drawing.Size(1020, 189);
            this.gradientTableLayoutPanel3.TabIndex = 16;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 209F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTableLayoutPanel1.Controls.Add(this.chkSelectAll, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblOutItemAvailable, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(1020, 32);
            this.gradientTableLayoutPanel1.TabIndex = 13;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkSelectAll.Location = new System.Drawing.Point(814, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(203, 17);
            this.chkSelectAll.TabIndex = 7;
            this.chkSelectAll.Text = "Select all available data item(s)";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // lblOutItemAvailable
            // 
            this.lblOutItemAvailable.AutoSize = true;
            this.lblOutItemAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblOutItemAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutItemAvailable.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutItemAvailable.GradientAngle = 90F;
            this.lblOutItemAvailable.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblOutItemAvailable.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.lblOutItemAvailable.Location = new System.Drawing.Point(0, 0);
            this.lblOutItemAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.lblOutItemAvailable.Name = "lblOutItemAvailable";
            this.lblOutItemAvailable.Size = new System.Drawing.Size(811, 32);
            this.lblOutItemAvailable.TabIndex = 0;
            this.lblOutItemAvailable.Text = "DataItem Available";
            this.lblOutItemAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // syncGrdCtrlOutputDatasetItemAvailable
            // 
            this.syncGrdCtrlOutputDatasetItemAvailable.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.syncGrdCtrlOutputDatasetItemAvailable.BackColor = System.Drawing.Color.White;
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.CellType = "Static";
            gridBaseStyle2.StyleInfo.Font.Bold = true;
            gridBaseStyle2.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle2.StyleInfo.Font.Italic = false;
            gridBaseStyle2.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle2.StyleInfo.Font.Strikeout = false;
            gridBaseStyle2.StyleInfo.Font.Underline = false;
            gridBaseStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(200))))), System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224))))));
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlOutputDatasetItemAvailable.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.syncGrdCtrlOutputDatasetItemAvailable.ColCount = 8;
            this.syncGrdCtrlOutputDatasetItemAvailable.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 160),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 140)});
            this.syncGrdCtrlOutputDatasetItemAvailable.DefaultRowHeight = 20;
            this.syncGrdCtrlOutputDatasetItemAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlOutputDatasetItemAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syncGrdCtrlOutputDatasetItemAvailable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlOutputDatasetItemAvailable.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Silver;
            this.syncGrdCtrlOutputDatasetItemAvailable.HScrollPixel = true;
            this.syncGrdCtrlOutputDatasetItemAvailable.Location = new System.Drawing.Point(0, 32);
            this.syncGrdCtrlOutputDatasetItemAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.syncGrdCtrlOutputDatasetItemAvailable.Name = "syncGrdCtrlOutputDatasetItemAvailable";
            this.syncGrdCtrlOutputDatasetItemAvailable.Office2007ScrollBars = true;
            this.syncGrdCtrlOutputDatasetItemAvailable.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.syncGrdCtrlOutputDatasetItemAvailable.Properties.Buttons3D = false;
            this.syncGrdCtrlOutputDatasetItemAvailable.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle2.StyleInfo.CellType = "CheckBox";
            gridRangeStyle2.StyleInfo.Description = "";
            gridRangeStyle2.StyleInfo.Font.Bold = false;
            gridRangeStyle2.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle2.StyleInfo.ReadOnly = true;
            gridRangeStyle2.StyleInfo.Text = "";
            gridRangeStyle2.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle2.StyleInfo.WrapText = false;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 4);
            gridRangeStyle3.StyleInfo.CellType = "Static";
            gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle3.StyleInfo.ReadOnly = true;
            gridRangeStyle3.StyleInfo.WrapText = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(5, 8);
            gridRangeStyle4.StyleInfo.CellType = "Static";
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle4.StyleInfo.ReadOnly = true;
            gridRangeStyle4.StyleInfo.WrapText = false;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle5.StyleInfo.Description = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle6.StyleInfo.Description = "...";
            this.syncGrdCtrlOutputDatasetItemAvailable.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6});
            this.syncGrdCtrlOutputDatasetItemAvailable.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.syncGrdCtrlOutputDatasetItemAvailable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlOutputDatasetItemAvailable.RowCount = 1;
            this.syncGrdCtrlOutputDatasetItemAvailable.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdCtrlOutputDatasetItemAvailable.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeIntoCode;
            this.syncGrdCtrlOutputDatasetItemAvailable.Size = new System.Drawing.Size(1020, 157);
            this.syncGrdCtrlOutputDatasetItemAvailable.SmartSizeBox = false;
            this.syncGrdCtrlOutputDatasetItemAvailable.TabIndex = 0;
            this.syncGrdCtrlOutputDatasetItemAvailable.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlOutputDatasetItemAvailable.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlOutputDatasetItemAvailable_CellClick);
            this.syncGrdCtrlOutputDatasetItemAvailable.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlOutputDatasetItemAvailable_CellDoubleClick);
            this.syncGrdCtrlOutputDatasetItemAvailable.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlOutputDatasetItemAvailable_CurrentCellKeyDown);
            // 
            // grdtTblLayPnlOutputelowBtn
            // 
            this.grdtTblLayPnlOutputelowBtn.ColumnCount = 4;
            this.grdtTblLayPnlOutputelowBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grdtTblLayPnlOutputelowBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 502F));
            this.grdtTblLayPnlOutputelowBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.grdtTblLayPnlOutputelowBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.grdtTblLayPnlOutputelowBtn.Controls.Add(this.btnClearAssigned, 3, 0);
            this.grdtTblLayPnlOutputelowBtn.Controls.Add(this.panel1, 0, 0);
            this.grdtTblLayPnlOutputelowBtn.Controls.Add(this.lblOutAssigned, 0, 0);
            this.grdtTblLayPnlOutputelowBtn.Controls.Add(this.btnOutputAssign, 2, 0);
            this.grdtTblLayPnlOutputelowBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdtTblLayPnlOutputelowBtn.GradientAngle = 90F;
            this.grdtTblLayPnlOutputelowBtn.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.grdtTblLayPnlOutputelowBtn.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.grdtTblLayPnlOutputelowBtn.Location = new System.Drawing.Point(0, 189);
            this.grdtTblLayPnlOutputelowBtn.Margin = new System.Windows.Forms.Padding(0);
            this.grdtTblLayPnlOutputelowBtn.Name = "grdtTblLayPnlOutputelowBtn";
            this.grdtTblLayPnlOutputelowBtn.RowCount = 1;
            this.grdtTblLayPnlOutputelowBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grdtTblLayPnlOutputelowBtn.Size = new System.Drawing.Size(1020, 34);
            this.grdtTblLayPnlOutputelowBtn.TabIndex = 12;
            // 
            // btnClearAssigned
            // 
            this.btnClearAssigned.BackColor = System.Drawing.Color.Transparent;
            this.btnClearAssigned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClearAssigned.DropDownColor = System.Drawing.Color.Black;
            this.btnClearAssigned.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearAssigned.HasDropDown = false;
            this.btnClearAssigned.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnClearAssigned.HotShineColor = System.Drawing.Color.White;
            this.btnClearAssigned.Image = global::Obsaro.Properties.Resources.ResetPlot;
            this.btnClearAssigned.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearAssigned.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClearAssigned.Location = new System.Drawing.Point(873, 3);
            this.btnClearAssigned.Name = "btnClearAssigned";
            this.btnClearAssigned.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnClearAssigned.OuterBorderColor = System.Drawing.Color.White;
            this.btnClearAssigned.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnClearAssigned.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnClearAssigned.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnClearAssigned.Size = new System.Drawing.Size(144, 28);
            this.btnClearAssigned.TabIndex = 7;
            this.btnClearAssigned.Text = "Clear All";
            this.btnClearAssigned.UseVisualStyleBackColor = false;
            this.btnClearAssigned.Click += new System.EventHandler(this.btnClearAssigned_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnF6Apply);
            this.panel1.Controls.Add(this.cmbF6Device);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(221, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 28);
            this.panel1.TabIndex = 6;
            // 
            // btnF6Apply
            // 
            this.btnF6Apply.BackColor = System.Drawing.Color.Transparent;
            this.btnF6Apply.DropDownColor = System.Drawing.Color.Black;
            this.btnF6Apply.Enabled = false;
            this.btnF6Apply.HasDropDown = false;
            this.btnF6Apply.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnF6Apply.HotShineColor = System.Drawing.Color.White;
            this.btnF6Apply.InnerBorderColor = System.Drawing.Color.Black;
            this.btnF6Apply.Location = new System.Drawing.Point(410, 0);
            this.btnF6Apply.Name = "btnF6Apply";
            this.btnF6Apply.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnF6Apply.OuterBorderColor = System.Drawing.Color.White;
            this.btnF6Apply.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnF6Apply.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnF6Apply.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnF6Apply.Size = new System.Drawing.Size(62, 25);
            this.btnF6Apply.TabIndex = 2;
            this.btnF6Apply.Text = "Apply";
            this.btnF6Apply.UseVisualStyleBackColor = true;
            this.btnF6Apply.Click += new System.EventHandler(this.btnF6Apply_Click);
            // 
            // cmbF6Device
            // 
            this.cmbF6Device.FormattingEnabled = true;
            this.cmbF6Device.Location = new System.Drawing.Point(291, 2);
            this.cmbF6Device.Name = "cmbF6Device";
            this.cmbF6Device.Size = new System.Drawing.Size(116, 21);
            this.cmbF6Device.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.ForeColor = System.Drawing.Color.Maroon;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(285, 26);
            this.label2.TabIndex = 0;
            this.label2.Text = "Change F6 instrument for all below assigned item(s)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutAssigned
            // 
            this.lblOutAssigned.AutoSize = true;
            this.lblOutAssigned.BackColor = System.Drawing.Color.Transparent;
            this.lblOutAssigned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutAssigned.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutAssigned.Location = new System.Drawing.Point(3, 0);
            this.lblOutAssigned.Name = "lblOutAssigned";
            this.lblOutAssigned.Size = new System.Drawing.Size(212, 34);
            this.lblOutAssigned.TabIndex = 2;
            this.lblOutAssigned.Text = "DataItem Assigned";
            this.lblOutAssigned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOutputAssign
            // 
            this.btnOutputAssign.BackColor = System.Drawing.Color.Transparent;
            this.btnOutputAssign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOutputAssign.DropDownColor = System.Drawing.Color.Black;
            this.btnOutputAssign.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOutputAssign.HasDropDown = false;
            this.btnOutputAssign.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnOutputAssign.HotShineColor = System.Drawing.Color.White;
            this.btnOutputAssign.Image = global::Obsaro.Properties.Resources.AddBelow;
            this.btnOutputAssign.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOutputAssign.InnerBorderColor = System.Drawing.Color.Black;
            this.btnOutputAssign.Location = new System.Drawing.Point(723, 3);
            this.btnOutputAssign.Name = "btnOutputAssign";
            this.btnOutputAssign.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnOutputAssign.OuterBorderColor = System.Drawing.Color.White;
            this.btnOutputAssign.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnOutputAssign.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnOutputAssign.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnOutputAssign.Size = new System.Drawing.Size(144, 28);
            this.btnOutputAssign.TabIndex = 0;
            this.btnOutputAssign.Text = "Add Below";
            this.btnOutputAssign.UseVisualStyleBackColor = false;
            this.btnOutputAssign.Click += new System.EventHandler(this.btnOutputAssign_Click);
            // 
            // syncGrdCtrlOutputDatasetItemAssigned
            // 
            this.syncGrdCtrlOutputDatasetItemAssigned.BackColor = System.Drawing.Color.White;
            gridBaseStyle5.Name = "Row Header";
            gridBaseStyle5.StyleInfo.BaseStyle = "Header";
            gridBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.CellType = "Static";
            gridBaseStyle6.StyleInfo.Font.Bold = false;
            gridBaseStyle6.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle6.StyleInfo.Font.Italic = false;
            gridBaseStyle6.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle6.StyleInfo.Font.Strikeout = false;
            gridBaseStyle6.StyleInfo.Font.Underline = false;
            gridBaseStyle6.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(200))))), System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224))))));
            gridBaseStyle7.Name = "Standard";
            gridBaseStyle7.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle8.Name = "Header";
            gridBaseStyle8.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.CellType = "Header";
            gridBaseStyle8.StyleInfo.Font.Bold = false;
            gridBaseStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlOutputDatasetItemAssigned.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle5,
            gridBaseStyle6,
            gridBaseStyle7,
            gridBaseStyle8});
            this.syncGrdCtrlOutputDatasetItemAssigned.ColCount = 12;
            this.syncGrdCtrlOutputDatasetItemAssigned.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 25)});
            this.syncGrdCtrlOutputDatasetItemAssigned.DefaultRowHeight = 20;
            this.syncGrdCtrlOutputDatasetItemAssigned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlOutputDatasetItemAssigned.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syncGrdCtrlOutputDatasetItemAssigned.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlOutputDatasetItemAssigned.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Silver;
            this.syncGrdCtrlOutputDatasetItemAssigned.HScrollPixel = true;
            this.syncGrdCtrlOutputDatasetItemAssigned.Location = new System.Drawing.Point(0, 0);
            this.syncGrdCtrlOutputDatasetItemAssigned.Name = "syncGrdCtrlOutputDatasetItemAssigned";
            this.syncGrdCtrlOutputDatasetItemAssigned.Office2007ScrollBars = true;
            this.syncGrdCtrlOutputDatasetItemAssigned.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.syncGrdCtrlOutputDatasetItemAssigned.Properties.RowHeaders = false;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle7.StyleInfo.Font.Bold = false;
            gridRangeStyle7.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle7.StyleInfo.Font.Italic = false;
            gridRangeStyle7.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle7.StyleInfo.Font.Strikeout = false;
            gridRangeStyle7.StyleInfo.Font.Underline = false;
            gridRangeStyle7.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle8.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle8.StyleInfo.CellType = "Static";
            gridRangeStyle8.StyleInfo.CellValueType = typeof(string);
            gridRangeStyle8.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
            gridRangeStyle8.StyleInfo.Font.Bold = false;
            gridRangeStyle8.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle8.StyleInfo.Font.Italic = false;
            gridRangeStyle8.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle8.StyleInfo.Font.Strikeout = false;
            gridRangeStyle8.StyleInfo.Font.Underline = false;
            gridRangeStyle8.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle8.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle8.StyleInfo.ReadOnly = false;
            gridRangeStyle8.StyleInfo.Text = "";
            gridRangeStyle8.StyleInfo.WrapText = false;
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle9.StyleInfo.CellType = "TextBox";
            gridRangeStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle9.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle9.StyleInfo.ReadOnly = true;
            gridRangeStyle9.StyleInfo.WrapText = false;
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
            gridRangeStyle10.StyleInfo.CellType = "TextBox";
            gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle10.StyleInfo.ReadOnly = false;
            gridRangeStyle10.StyleInfo.WrapText = false;
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle11.StyleInfo.CellType = "Static";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle12.StyleInfo.CellType = "Static";
            gridRangeStyle12.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle12.StyleInfo.ReadOnly = true;
            gridRangeStyle12.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle12.StyleInfo.WrapText = false;
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle13.StyleInfo.CellType = "Static";
            gridRangeStyle13.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle13.StyleInfo.ReadOnly = true;
            gridRangeStyle13.StyleInfo.WrapText = false;
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle14.StyleInfo.CellType = "Static";
            gridRangeStyle14.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle14.StyleInfo.ReadOnly = true;
            gridRangeStyle14.StyleInfo.WrapText = false;
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle15.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle15.StyleInfo.CellType = "Static";
            gridRangeStyle15.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle15.StyleInfo.ImageIndex = -1;
            gridRangeStyle15.StyleInfo.ImageList = null;
            gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle15.StyleInfo.ReadOnly = true;
            gridRangeStyle15.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle15.StyleInfo.VerticalScrollbar = false;
            gridRangeStyle15.StyleInfo.WrapText = false;
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle16.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle16.StyleInfo.CellType = "Static";
            gridRangeStyle16.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
            gridRangeStyle16.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle16.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle16.StyleInfo.ReadOnly = true;
            gridRangeStyle16.StyleInfo.WrapText = false;
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle17.StyleInfo.CellType = "ComboBox";
            gridRangeStyle17.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
            gridRangeStyle17.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle17.StyleInfo.ReadOnly = false;
            gridRangeStyle17.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle17.StyleInfo.WrapText = false;
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
            gridRangeStyle18.StyleInfo.CellType = "ComboBox";
            gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            gridRangeStyle19.StyleInfo.CellTipText = "Delete GP Setting";
            gridRangeStyle19.StyleInfo.CellType = "PushButton";
            gridRangeStyle19.StyleInfo.Description = "r";
            gridRangeStyle19.StyleInfo.Font.Bold = false;
            gridRangeStyle19.StyleInfo.Font.Facename = "Webdings";
            gridRangeStyle19.StyleInfo.Font.Italic = false;
            gridRangeStyle19.StyleInfo.Font.Size = 9F;
            gridRangeStyle19.StyleInfo.Font.Strikeout = false;
            gridRangeStyle19.StyleInfo.Font.Underline = false;
            gridRangeStyle19.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle19.StyleInfo.ImageList = null;
            gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle19.StyleInfo.TextColor = System.Drawing.Color.Red;
            gridRangeStyle19.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle19.StyleInfo.WrapText = false;
            this.syncGrdCtrlOutputDatasetItemAssigned.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19});
            this.syncGrdCtrlOutputDatasetItemAssigned.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.syncGrdCtrlOutputDatasetItemAssigned.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlOutputDatasetItemAssigned.RowCount = 0;
            this.syncGrdCtrlOutputDatasetItemAssigned.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdCtrlOutputDatasetItemAssigned.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeIntoCode;
            this.syncGrdCtrlOutputDatasetItemAssigned.Size = new System.Drawing.Size(1020, 239);
            this.syncGrdCtrlOutputDatasetItemAssigned.SmartSizeBox = false;
            this.syncGrdCtrlOutputDatasetItemAssigned.TabIndex = 0;
            this.syncGrdCtrlOutputDatasetItemAssigned.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlOutputDatasetItemAssigned.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CellClick);
            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CurrentCellCloseDropDown);
            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CurrentCellKeyDown);
            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CurrentCellShowingDropDown);
            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCellEditingComplete += new System.EventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CurrentCellEditingComplete);
            this.syncGrdCtrlOutputDatasetItemAssigned.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.syncGrdCtrlOutputDatasetItemAssigned_CellButtonClicked);
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            // 
            // frmOutputConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 466);
            this.Controls.Add(this.spltrOutput);
            this.DoubleBuffered = true;
            this.Name = "frmOutputConfig";
            this.Text = "frmOutput";
            this.Load += new System.EventHandler(this.frmOutputConfig_Load);
            this.spltrOutput.Panel1.ResumeLayout(false);
            this.spltrOutput.Panel2.ResumeLayout(false);
            this.spltrOutput.ResumeLayout(false);
            this.gradientTableLayoutPanel3.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlOutputDatasetItemAvailable)).EndInit();
            this.grdtTblLayPnlOutputelowBtn.ResumeLayout(false);
            this.grdtTblLayPnlOutputelowBtn.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlOutputDatasetItemAssigned)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spltrOutput;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlOutputDatasetItemAssigned;
        private GradientTableLayoutPanel gradientTableLayoutPanel3;
        private Label lblOutItemAvailable;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlOutputDatasetItemAvailable;
        private GradientTableLayoutPanel grdtTblLayPnlOutputelowBtn;
        private System.Windows.Forms.Label lblOutAssigned;
        private GlassButton btnOutputAssign;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnF6Apply;
        private System.Windows.Forms.ComboBox cmbF6Device;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private GlassButton btnClearAssigned;
        private System.ComponentModel.BackgroundWorker bgWorker;
    }
}
