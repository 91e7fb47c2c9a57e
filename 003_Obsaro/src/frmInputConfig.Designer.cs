namespace Obsaro
{
    partial class frmInputConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer spltrInput;
        private GradientTableLayoutPanel gradientTableLayoutPanel6;

        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlInputDatasetItemAvailable;
        private Label label1;
        private GradientTableLayoutPanel grdntTblLayPnlInputAddBlw;
        private GlassButton btnAddInputAssign;
        private System.Windows.Forms.Label lblInDataItemAssign;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlInputDatasetItemAssigned;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        #region Variable declarations
        private System.Windows.Forms.CheckBox ckbAllowAnySourceIP;
        private System.Windows.Forms.Label lblNtWrkCard;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnF6Apply;
        private System.Windows.Forms.ComboBox cmbF6Device;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private GlassButton btnClearAssigned;
        private System.ComponentModel.BackgroundWorker bgWorker;
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.spltrInput = new System.Windows.Forms.SplitContainer();
            this.syncGrdCtrlInputDatasetItemAssigned = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.gradientTableLayoutPanel6 = new Obsaro.GradientTableLayoutPanel();
            this.syncGrdCtrlInputDatasetItemAvailable = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.ckbAllowAnySourceIP = new System.Windows.Forms.CheckBox();
            this.label1 = new Obsaro.Label();
            this.lblNtWrkCard = new System.Windows.Forms.Label();
            this.grdntTblLayPnlInputAddBlw = new Obsaro.GradientTableLayoutPanel();
            this.btnClearAssigned = new Obsaro.GlassButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnF6Apply = new Obsaro.GlassButton();
            this.cmbF6Device = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInDataItemAssign = new System.Windows.Forms.Label();
            this.btnAddInputAssign = new Obsaro.GlassButton();
            this.spltrInput.Panel1.SuspendLayout();
            this.spltrInput.Panel2.SuspendLayout();
            this.spltrInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInputDatasetItemAssigned)).BeginInit();
            this.gradientTableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInputDatasetItemAvailable)).BeginInit();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.grdntTblLayPnlInputAddBlw.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spltrInput
            // 
            this.spltrInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.spltrInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltrInput.Location = new System.Drawing.Point(0, 0);
            this.spltrInput.Name = "spltrInput";
            this.spltrInput.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltrInput.Panel1
            // 
            this.spltrInput.Panel1.Controls.Add(this.gradientTableLayoutPanel6);
            this.spltrInput.Panel1.Controls.Add(this.grdntTblLayPnlInputAddBlw);
            // 
            // spltrInput.Panel2
            // 
            this.spltrInput.Panel2.Controls.Add(this.syncGrdCtrlInputDatasetItemAssigned);
            this.spltrInput.Size = new System.Drawing.Size(935, 466);
            this.spltrInput.SplitterDistance = 223;
            this.spltrInput.TabIndex = 15;
            // 
            // syncGrdCtrlInputDatasetItemAssigned
            // 
            this.syncGrdCtrlInputDatasetItemAssigned.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.syncGrdCtrlInputDatasetItemAssigned.BackColor = System.Drawing.SystemColors.MenuBar;
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.CellType = "Static";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.RightToLeft, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.CellType = "Static";
            gridBaseStyle2.StyleInfo.Font.Bold = false;
            gridBaseStyle2.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle2.StyleInfo.Font.Italic = false;
            gridBaseStyle2.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle2.StyleInfo.Font.Strikeout = false;
            gridBaseStyle2.StyleInfo.Font.Underline = false;
            gridBaseStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(200))))), System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224))))));
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = false;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlInputDatasetItemAssigned.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.syncGrdCtrlInputDatasetItemAssigned.ColCount = 12;
            this.syncGrdCtrlInputDatasetItemAssigned.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 25)});
            this.syncGrdCtrlInputDatasetItemAssigned.DefaultRowHeight = 20;
            this.syncGrdCtrlInputDatasetItemAssigned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlInputDatasetItemAssigned.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syncGrdCtrlInputDatasetItemAssigned.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlInputDatasetItemAssigned.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2010Blue;
            this.syncGrdCtrlInputDatasetItemAssigned.HScrollPixel = true;
            this.syncGrdCtrlInputDatasetItemAssigned.Location = new System.Drawing.Point(0, 0);
            this.syncGrdCtrlInputDatasetItemAssigned.Name = "syncGrdCtrlInputDatasetItemAssigned";
            this.syncGrdCtrlInputDatasetItemAssigned.Office2007ScrollBars = true;
            this.syncGrdCtrlInputDatasetItemAssigned.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.syncGrdCtrlInputDatasetItemAssigned.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle2.StyleInfo.CellType = "Static";
            gridRangeStyle2.StyleInfo.CellValueType = null;
            gridRangeStyle2.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoSuggest;
            gridRangeStyle2.StyleInfo.Font.Bold = false;
            gridRangeStyle2.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle2.StyleInfo.ReadOnly = false;
            gridRangeStyle2.StyleInfo.Text = "";
            gridRangeStyle2.StyleInfo.WrapText = false;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 3);
            gridRangeStyle3.StyleInfo.CellType = "TextBox";
            gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle3.StyleInfo.ReadOnly = false;
            gridRangeStyle3.StyleInfo.WrapText = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle4.StyleInfo.CellType = "Static";
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle4.StyleInfo.ReadOnly = true;
            gridRangeStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle4.StyleInfo.WrapText = false;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle5.StyleInfo.CellType = "Static";
            gridRangeStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle5.StyleInfo.ReadOnly = true;
            gridRangeStyle5.StyleInfo.WrapText = false;
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle6.StyleInfo.CellType = "Static";
            gridRangeStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle6.StyleInfo.ReadOnly = true;
            gridRangeStyle6.StyleInfo.WrapText = false;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle7.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Standard;
            gridRangeStyle7.StyleInfo.CellType = "Static";
            gridRangeStyle7.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle7.StyleInfo.ImageIndex = -1;
            gridRangeStyle7.StyleInfo.ImageList = null;
            gridRangeStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle7.StyleInfo.ReadOnly = false;
            gridRangeStyle7.StyleInfo.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            gridRangeStyle7.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle7.StyleInfo.VerticalScrollbar = false;
            gridRangeStyle7.StyleInfo.WrapText = false;
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle8.StyleInfo.BaseStyle = "Standard";
            gridRangeStyle8.StyleInfo.CellType = "Static";
            gridRangeStyle8.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoSuggest;
            gridRangeStyle8.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle8.StyleInfo.ReadOnly = false;
            gridRangeStyle8.StyleInfo.WrapText = false;
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle9.StyleInfo.CellType = "Static";
            gridRangeStyle9.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoSuggest;
            gridRangeStyle9.StyleInfo.Font.Bold = false;
            gridRangeStyle9.StyleInfo.Font.Facename = "Times New Roman";
            gridRangeStyle9.StyleInfo.Font.Italic = false;
            gridRangeStyle9.StyleInfo.Font.Size = 10F;
            gridRangeStyle9.StyleInfo.Font.Strikeout = false;
            gridRangeStyle9.StyleInfo.Font.Underline = false;
            gridRangeStyle9.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle9.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle9.StyleInfo.ReadOnly = false;
            gridRangeStyle9.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle9.StyleInfo.WrapText = false;
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle10.StyleInfo.CellType = "ComboBox";
            gridRangeStyle10.StyleInfo.Font.Size = 10F;
            gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle10.StyleInfo.ReadOnly = false;
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
            gridRangeStyle11.StyleInfo.CellTipText = "";
            gridRangeStyle11.StyleInfo.CellType = "ComboBox";
            gridRangeStyle11.StyleInfo.Description = "";
            gridRangeStyle11.StyleInfo.Font.Bold = false;
            gridRangeStyle11.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle11.StyleInfo.Font.Italic = false;
            gridRangeStyle11.StyleInfo.Font.Size = 10F;
            gridRangeStyle11.StyleInfo.Font.Strikeout = false;
            gridRangeStyle11.StyleInfo.Font.Underline = false;
            gridRangeStyle11.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle11.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle11.StyleInfo.ImageList = null;
            gridRangeStyle11.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle11.StyleInfo.ReadOnly = false;
            gridRangeStyle11.StyleInfo.TextColor = System.Drawing.SystemColors.WindowText;
            gridRangeStyle11.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Top;
            gridRangeStyle11.StyleInfo.WrapText = true;
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            gridRangeStyle12.StyleInfo.CellTipText = "Delete GN Setting";
            gridRangeStyle12.StyleInfo.CellType = "PushButton";
            gridRangeStyle12.StyleInfo.Description = "r";
            gridRangeStyle12.StyleInfo.Font.Facename = "Webdings";
            gridRangeStyle12.StyleInfo.Font.Size = 9F;
            gridRangeStyle12.StyleInfo.TextColor = System.Drawing.Color.Red;
            gridRangeStyle12.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle12.StyleInfo.WrapText = false;
            this.syncGrdCtrlInputDatasetItemAssigned.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle12});
            this.syncGrdCtrlInputDatasetItemAssigned.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AutoFitLargestSeen) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExtendToRight) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ProportionalColResizing)));
            this.syncGrdCtrlInputDatasetItemAssigned.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlInputDatasetItemAssigned.RowCount = 0;
            this.syncGrdCtrlInputDatasetItemAssigned.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdCtrlInputDatasetItemAssigned.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeCellTypeName));
            this.syncGrdCtrlInputDatasetItemAssigned.Size = new System.Drawing.Size(935, 239);
            this.syncGrdCtrlInputDatasetItemAssigned.SmartSizeBox = false;
            this.syncGrdCtrlInputDatasetItemAssigned.TabIndex = 0;
            this.syncGrdCtrlInputDatasetItemAssigned.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlInputDatasetItemAssigned.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CellClick);
            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CurrentCellCloseDropDown);
            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CurrentCellKeyDown);
            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CurrentCellShowingDropDown);
            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCellEditingComplete += new System.EventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CurrentCellEditingComplete);
            this.syncGrdCtrlInputDatasetItemAssigned.ClipboardPaste += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_ClipboardPaste);
            this.syncGrdCtrlInputDatasetItemAssigned.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.syncGrdCtrlInputDatasetItemAssigned_CellButtonClicked);
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            // 
            // gradientTableLayoutPanel6
            // 
            this.gradientTableLayoutPanel6.ColumnCount = 1;
            this.gradientTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel6.Controls.Add(this.syncGrdCtrlInputDatasetItemAvailable, 0, 1);
            this.gradientTableLayoutPanel6.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.gradientTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel6.GradientAngle = 90F;
            this.gradientTableLayoutPanel6.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel6.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.gradientTableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel6.Name = "gradientTableLayoutPanel6";
            this.gradientTableLayoutPanel6.RowCount = 2;
            this.gradientTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.gradientTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel6.Size = new System.Drawing.Size(935, 189);
            this.gradientTableLayoutPanel6.TabIndex = 17;
            // 
            // syncGrdCtrlInputDatasetItemAvailable
            // 
            this.syncGrdCtrlInputDatasetItemAvailable.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.syncGrdCtrlInputDatasetItemAvailable.BackColor = System.Drawing.Color.White;
            gridBaseStyle5.Name = "Row Header";
            gridBaseStyle5.StyleInfo.BaseStyle = "Header";
            gridBaseStyle5.StyleInfo.CellType = "Static";
            gridBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.RightToLeft, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Outset, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.CellType = "Static";
            gridBaseStyle6.StyleInfo.Font.Bold = true;
            gridBaseStyle6.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle6.StyleInfo.Font.Italic = false;
            gridBaseStyle6.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle6.StyleInfo.Font.Strikeout = false;
            gridBaseStyle6.StyleInfo.Font.Underline = false;
            gridBaseStyle6.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(200))))), System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224))))));
            gridBaseStyle7.Name = "Standard";
            gridBaseStyle7.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle8.Name = "Header";
            gridBaseStyle8.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.CellType = "Header";
            gridBaseStyle8.StyleInfo.Font.Bold = true;
            gridBaseStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlInputDatasetItemAvailable.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle5,
            gridBaseStyle6,
            gridBaseStyle7,
            gridBaseStyle8});
            this.syncGrdCtrlInputDatasetItemAvailable.ColCount = 8;
            this.syncGrdCtrlInputDatasetItemAvailable.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 160),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 140)});
            this.syncGrdCtrlInputDatasetItemAvailable.DefaultRowHeight = 20;
            this.syncGrdCtrlInputDatasetItemAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlInputDatasetItemAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syncGrdCtrlInputDatasetItemAvailable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlInputDatasetItemAvailable.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2010Blue;
            this.syncGrdCtrlInputDatasetItemAvailable.HScrollPixel = true;
            this.syncGrdCtrlInputDatasetItemAvailable.Location = new System.Drawing.Point(0, 32);
            this.syncGrdCtrlInputDatasetItemAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.syncGrdCtrlInputDatasetItemAvailable.Name = "syncGrdCtrlInputDatasetItemAvailable";
            this.syncGrdCtrlInputDatasetItemAvailable.Office2007ScrollBars = true;
            this.syncGrdCtrlInputDatasetItemAvailable.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.syncGrdCtrlInputDatasetItemAvailable.Properties.Buttons3D = false;
            this.syncGrdCtrlInputDatasetItemAvailable.Properties.RowHeaders = false;
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle13.StyleInfo.Font.Bold = false;
            gridRangeStyle13.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle13.StyleInfo.Font.Italic = false;
            gridRangeStyle13.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle13.StyleInfo.Font.Strikeout = false;
            gridRangeStyle13.StyleInfo.Font.Underline = false;
            gridRangeStyle13.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle14.StyleInfo.CellType = "CheckBox";
            gridRangeStyle14.StyleInfo.Description = "";
            gridRangeStyle14.StyleInfo.Font.Bold = false;
            gridRangeStyle14.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle14.StyleInfo.Font.Italic = false;
            gridRangeStyle14.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle14.StyleInfo.Font.Strikeout = false;
            gridRangeStyle14.StyleInfo.Font.Underline = false;
            gridRangeStyle14.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle14.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle14.StyleInfo.ReadOnly = true;
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle14.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle14.StyleInfo.WrapText = false;
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 4);
            gridRangeStyle15.StyleInfo.CellType = "Static";
            gridRangeStyle15.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle15.StyleInfo.ReadOnly = false;
            gridRangeStyle15.StyleInfo.WrapText = true;
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(5, 8);
            gridRangeStyle16.StyleInfo.CellType = "Static";
            gridRangeStyle16.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle16.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridRangeStyle16.StyleInfo.ReadOnly = true;
            gridRangeStyle16.StyleInfo.WrapText = false;
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle17.StyleInfo.Description = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle18.StyleInfo.Description = "...";
            this.syncGrdCtrlInputDatasetItemAvailable.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18});
            this.syncGrdCtrlInputDatasetItemAvailable.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AutoFitLargestSeen) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ProportionalColResizing)));
            this.syncGrdCtrlInputDatasetItemAvailable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlInputDatasetItemAvailable.RowCount = 1;
            this.syncGrdCtrlInputDatasetItemAvailable.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdCtrlInputDatasetItemAvailable.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeCellTypeName));
            this.syncGrdCtrlInputDatasetItemAvailable.Size = new System.Drawing.Size(935, 157);
            this.syncGrdCtrlInputDatasetItemAvailable.SmartSizeBox = false;
            this.syncGrdCtrlInputDatasetItemAvailable.TabIndex = 0;
            this.syncGrdCtrlInputDatasetItemAvailable.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlInputDatasetItemAvailable.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlInputDatasetItemAvailable_CellClick);
            this.syncGrdCtrlInputDatasetItemAvailable.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlInputDatasetItemAvailable_CellDoubleClick);
            this.syncGrdCtrlInputDatasetItemAvailable.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInputDatasetItemAvailable_CurrentCellKeyDown);
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 4;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.12838F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.87162F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.gradientTableLayoutPanel1.Controls.Add(this.chkSelectAll, 3, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.ckbAllowAnySourceIP, 2, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblNtWrkCard, 1, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(929, 26);
            this.gradientTableLayoutPanel1.TabIndex = 1;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkSelectAll.Location = new System.Drawing.Point(758, 3);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(168, 20);
            this.chkSelectAll.TabIndex = 6;
            this.chkSelectAll.Text = "Select all available dataitem(s)";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // ckbAllowAnySourceIP
            // 
            this.ckbAllowAnySourceIP.AutoSize = true;
            this.ckbAllowAnySourceIP.BackColor = System.Drawing.Color.Transparent;
            this.ckbAllowAnySourceIP.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckbAllowAnySourceIP.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbAllowAnySourceIP.Location = new System.Drawing.Point(437, 3);
            this.ckbAllowAnySourceIP.Name = "ckbAllowAnySourceIP";
            this.ckbAllowAnySourceIP.Size = new System.Drawing.Size(288, 20);
            this.ckbAllowAnySourceIP.TabIndex = 1;
            this.ckbAllowAnySourceIP.Text = "Allow any Source IP subscription for R-GOOSE";
            this.ckbAllowAnySourceIP.UseCompatibleTextRendering = true;
            this.ckbAllowAnySourceIP.UseVisualStyleBackColor = false;
            this.ckbAllowAnySourceIP.CheckedChanged += new System.EventHandler(this.ckbAllowAnySourceIP_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.GradientAngle = 90F;
            this.label1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "DataItem Available";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNtWrkCard
            // 
            this.lblNtWrkCard.AutoSize = true;
            this.lblNtWrkCard.BackColor = System.Drawing.Color.Transparent;
            this.lblNtWrkCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNtWrkCard.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNtWrkCard.ForeColor = System.Drawing.Color.Maroon;
            this.lblNtWrkCard.Location = new System.Drawing.Point(156, 0);
            this.lblNtWrkCard.Name = "lblNtWrkCard";
            this.lblNtWrkCard.Size = new System.Drawing.Size(265, 26);
            this.lblNtWrkCard.TabIndex = 2;
            this.lblNtWrkCard.Text = "label2";
            this.lblNtWrkCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNtWrkCard.Visible = false;
            // 
            // grdntTblLayPnlInputAddBlw
            // 
            this.grdntTblLayPnlInputAddBlw.BackColor = System.Drawing.Color.Transparent;
            this.grdntTblLayPnlInputAddBlw.ColumnCount = 4;
            this.grdntTblLayPnlInputAddBlw.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grdntTblLayPnlInputAddBlw.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 505F));
            this.grdntTblLayPnlInputAddBlw.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.grdntTblLayPnlInputAddBlw.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.grdntTblLayPnlInputAddBlw.Controls.Add(this.btnClearAssigned, 3, 0);
            this.grdntTblLayPnlInputAddBlw.Controls.Add(this.panel1, 0, 0);
            this.grdntTblLayPnlInputAddBlw.Controls.Add(this.lblInDataItemAssign, 0, 0);
            this.grdntTblLayPnlInputAddBlw.Controls.Add(this.btnAddInputAssign, 2, 0);
            this.grdntTblLayPnlInputAddBlw.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdntTblLayPnlInputAddBlw.GradientAngle = 90F;
            this.grdntTblLayPnlInputAddBlw.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.grdntTblLayPnlInputAddBlw.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.grdntTblLayPnlInputAddBlw.Location = new System.Drawing.Point(0, 189);
            this.grdntTblLayPnlInputAddBlw.Margin = new System.Windows.Forms.Padding(0);
            this.grdntTblLayPnlInputAddBlw.Name = "grdntTblLayPnlInputAddBlw";
            this.grdntTblLayPnlInputAddBlw.RowCount = 1;
            this.grdntTblLayPnlInputAddBlw.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grdntTblLayPnlInputAddBlw.Size = new System.Drawing.Size(935, 34);
            this.grdntTblLayPnlInputAddBlw.TabIndex = 13;
            // 
            // btnClearAssigned
            // 
            this.btnClearAssigned.BackColor = System.Drawing.Color.Transparent;
            this.btnClearAssigned.DropDownColor = System.Drawing.Color.Black;
            this.btnClearAssigned.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearAssigned.HasDropDown = false;
            this.btnClearAssigned.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnClearAssigned.HotShineColor = System.Drawing.Color.White;
            this.btnClearAssigned.Image = global::Obsaro.Properties.Resources.ResetPlot;
            this.btnClearAssigned.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearAssigned.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClearAssigned.Location = new System.Drawing.Point(793, 3);
            this.btnClearAssigned.Name = "btnClearAssigned";
            this.btnClearAssigned.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnClearAssigned.OuterBorderColor = System.Drawing.Color.White;
            this.btnClearAssigned.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnClearAssigned.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnClearAssigned.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnClearAssigned.Size = new System.Drawing.Size(139, 28);
            this.btnClearAssigned.TabIndex = 6;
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
            this.panel1.Location = new System.Drawing.Point(143, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 28);
            this.panel1.TabIndex = 5;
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
            this.btnF6Apply.Location = new System.Drawing.Point(419, 0);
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
            this.cmbF6Device.Location = new System.Drawing.Point(298, 2);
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
            this.label2.Size = new System.Drawing.Size(292, 26);
            this.label2.TabIndex = 0;
            this.label2.Text = "Change F6 instrument for all below assigned item(s)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInDataItemAssign
            // 
            this.lblInDataItemAssign.AutoSize = true;
            this.lblInDataItemAssign.BackColor = System.Drawing.Color.Transparent;
            this.lblInDataItemAssign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInDataItemAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInDataItemAssign.Location = new System.Drawing.Point(3, 0);
            this.lblInDataItemAssign.Name = "lblInDataItemAssign";
            this.lblInDataItemAssign.Size = new System.Drawing.Size(134, 34);
            this.lblInDataItemAssign.TabIndex = 1;
            this.lblInDataItemAssign.Text = "DataItem Assigned";
            this.lblInDataItemAssign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddInputAssign
            // 
            this.btnAddInputAssign.BackColor = System.Drawing.Color.Transparent;
            this.btnAddInputAssign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddInputAssign.DropDownColor = System.Drawing.Color.Black;
            this.btnAddInputAssign.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddInputAssign.HasDropDown = false;
            this.btnAddInputAssign.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnAddInputAssign.HotShineColor = System.Drawing.Color.White;
            this.btnAddInputAssign.Image = global::Obsaro.Properties.Resources.AddBelow;
            this.btnAddInputAssign.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddInputAssign.InnerBorderColor = System.Drawing.Color.Black;
            this.btnAddInputAssign.Location = new System.Drawing.Point(648, 3);
            this.btnAddInputAssign.Name = "btnAddInputAssign";
            this.btnAddInputAssign.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnAddInputAssign.OuterBorderColor = System.Drawing.Color.White;
            this.btnAddInputAssign.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnAddInputAssign.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnAddInputAssign.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnAddInputAssign.Size = new System.Drawing.Size(139, 28);
            this.btnAddInputAssign.TabIndex = 0;
            this.btnAddInputAssign.Text = "Add Below";
            this.btnAddInputAssign.UseVisualStyleBackColor = false;
            this.btnAddInputAssign.Click += new System.EventHandler(this.btnAddInputAssign_Click);
            // 
            // frmInputConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 466);
            this.Controls.Add(this.spltrInput);
            this.Name = "frmInputConfig";
            this.Text = "frmInput";
            this.Load += new System.EventHandler(this.frmInputConfig_Load);
            this.spltrInput.Panel1.ResumeLayout(false);
            this.spltrInput.Panel2.ResumeLayout(false);
            this.spltrInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInputDatasetItemAssigned)).EndInit();
            this.gradientTableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInputDatasetItemAvailable)).EndInit();
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.grdntTblLayPnlInputAddBlw.ResumeLayout(false);
            this.grdntTblLayPnlInputAddBlw.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion




    }
}
