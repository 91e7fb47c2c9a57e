using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
	public partial class frmWidgetConf : System.Windows.Forms.Form
	{
        #region Components
        private System.ComponentModel.IContainer components;    
        private System.Windows.Forms.ImageList imageList1;
        private GradiantGroupBox gradiantGroupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFileName;
        private System.Windows.Forms.DataGridView grdAnnuanciationView;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Label lblHead;
        private GlassButton btnAddNewFile;
        private GlassButton btnSaveConf;
        private GlassButton btnDeleteFile;
        private GlassButton btnActivateConf;
        private GradientTableLayoutPanel gradientTableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private GlassButton btnGridSetOk;
        private System.Windows.Forms.Label lblCols;
        private System.Windows.Forms.NumericUpDown txtBoxRow;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.NumericUpDown txtBoxColumn;
        private GradiantGroupBox grpBxNewFileName;
        private GlassButton btnFileNameCancel;
        private GlassButton btnCreateNewFileOK;
        private System.Windows.Forms.TextBox txtCreateNewFileName;
        private System.Windows.Forms.RadioButton rBtnReport;
        private System.Windows.Forms.RadioButton rBtnGoose;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.GroupBox gBox_Grid;
        private System.Windows.Forms.Label lblHelp;
        private GlassButton btnDeleteConfig;
        private System.Windows.Forms.GroupBox gBox_List;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox grpBxPreview;
        private GlassButton btnClearConf;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnClearACell;
        private GlassButton btnEditName;
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The configuration list, the new-name box, the grid size and the cell grid on the left;
        /// the property editor, the widget preview and the clear buttons on the right. The item
        /// arrays are sized for the largest grid the size boxes allow (10 x 10).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_WidgetItemsColl = new ArrayList[10, 10];
            this.m_TempWidgetItems = new ArrayList[100];
            this.dictRowCol = new Dictionary<string, string>();
            this.dictWidgetList = new Dictionary<string, string>();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblHead = new Label();
            this.lblHelp = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradiantGroupBox1 = new GradiantGroupBox();
            this.gBox_List = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFileName = new System.Windows.Forms.ComboBox();
            this.btnAddNewFile = new GlassButton();
            this.btnEditName = new GlassButton();
            this.btnDeleteFile = new GlassButton();
            this.btnActivateConf = new GlassButton();
            this.btnSaveConf = new GlassButton();
            this.grpBxNewFileName = new GradiantGroupBox();
            this.lblType = new System.Windows.Forms.Label();
            this.rBtnGoose = new System.Windows.Forms.RadioButton();
            this.rBtnReport = new System.Windows.Forms.RadioButton();
            this.txtCreateNewFileName = new System.Windows.Forms.TextBox();
            this.btnCreateNewFileOK = new GlassButton();
            this.btnFileNameCancel = new GlassButton();
            this.gBox_Grid = new System.Windows.Forms.GroupBox();
            this.lblRows = new System.Windows.Forms.Label();
            this.txtBoxRow = new System.Windows.Forms.NumericUpDown();
            this.lblCols = new System.Windows.Forms.Label();
            this.txtBoxColumn = new System.Windows.Forms.NumericUpDown();
            this.btnGridSetOk = new GlassButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdAnnuanciationView = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.grpBxPreview = new System.Windows.Forms.GroupBox();
            this.gradientTableLayoutPanel2 = new GradientTableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnClearACell = new GlassButton();
            this.btnClearConf = new GlassButton();
            this.btnDeleteConfig = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gradiantGroupBox1.SuspendLayout();
            this.gBox_List.SuspendLayout();
            this.grpBxNewFileName.SuspendLayout();
            this.gBox_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxColumn)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAnnuanciationView)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gradientTableLayoutPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblHead, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblHelp, 1, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(990, 36);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // lblHead
            // 
            this.lblHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHead.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHead.Name = "lblHead";
            this.lblHead.Text = "Annunciator Configuration";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHelp
            // 
            this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelp.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Text = "Help";
            this.lblHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1: configuration list, grid size and the cell grid
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.gBox_Grid);
            this.panel1.Controls.Add(this.gradiantGroupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // gradiantGroupBox1
            // 
            this.gradiantGroupBox1.Controls.Add(this.gBox_List);
            this.gradiantGroupBox1.Controls.Add(this.grpBxNewFileName);
            this.gradiantGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradiantGroupBox1.Name = "gradiantGroupBox1";
            this.gradiantGroupBox1.Size = new System.Drawing.Size(590, 110);
            this.gradiantGroupBox1.TabIndex = 0;
            this.gradiantGroupBox1.TabStop = false;
            // 
            // gBox_List
            // 
            this.gBox_List.Controls.Add(this.label2);
            this.gBox_List.Controls.Add(this.cmbFileName);
            this.gBox_List.Controls.Add(this.btnAddNewFile);
            this.gBox_List.Controls.Add(this.btnEditName);
            this.gBox_List.Controls.Add(this.btnDeleteFile);
            this.gBox_List.Controls.Add(this.btnActivateConf);
            this.gBox_List.Controls.Add(this.btnSaveConf);
            this.gBox_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBox_List.Name = "gBox_List";
            this.gBox_List.TabIndex = 0;
            this.gBox_List.TabStop = false;
            this.gBox_List.Text = "Configuration";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.Text = "Configuration Name";
            // 
            // cmbFileName
            // 
            this.cmbFileName.Location = new System.Drawing.Point(112, 20);
            this.cmbFileName.Name = "cmbFileName";
            this.cmbFileName.Size = new System.Drawing.Size(220, 21);
            this.cmbFileName.TabIndex = 0;
            this.cmbFileName.SelectedIndexChanged += new System.EventHandler(this.cmbFileName_SelectedIndexChanged);
            // 
            // btnAddNewFile, btnEditName, btnDeleteFile, btnActivateConf, btnSaveConf
            // 
            this.btnAddNewFile.Location = new System.Drawing.Point(8, 56);
            this.btnAddNewFile.Name = "btnAddNewFile";
            this.btnAddNewFile.Size = new System.Drawing.Size(75, 28);
            this.btnAddNewFile.TabIndex = 1;
            this.btnAddNewFile.Text = "New";
            this.btnAddNewFile.Click += new System.EventHandler(this.btnAddNewFile_Click);
            this.btnEditName.Location = new System.Drawing.Point(89, 56);
            this.btnEditName.Name = "btnEditName";
            this.btnEditName.Size = new System.Drawing.Size(75, 28);
            this.btnEditName.TabIndex = 2;
            this.btnEditName.Text = "Rename";
            this.btnEditName.Click += new System.EventHandler(this.btnEditName_Click);
            this.btnDeleteFile.Location = new System.Drawing.Point(170, 56);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(75, 28);
            this.btnDeleteFile.TabIndex = 3;
            this.btnDeleteFile.Text = "Delete";
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            this.btnActivateConf.Location = new System.Drawing.Point(251, 56);
            this.btnActivateConf.Name = "btnActivateConf";
            this.btnActivateConf.Size = new System.Drawing.Size(75, 28);
            this.btnActivateConf.TabIndex = 4;
            this.btnActivateConf.Text = "Activate";
            this.btnActivateConf.Click += new System.EventHandler(this.btnActivateConf_Click);
            this.btnSaveConf.Location = new System.Drawing.Point(332, 56);
            this.btnSaveConf.Name = "btnSaveConf";
            this.btnSaveConf.Size = new System.Drawing.Size(75, 28);
            this.btnSaveConf.TabIndex = 5;
            this.btnSaveConf.Text = "Save";
            this.btnSaveConf.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpBxNewFileName
            // 
            this.grpBxNewFileName.Controls.Add(this.lblType);
            this.grpBxNewFileName.Controls.Add(this.rBtnGoose);
            this.grpBxNewFileName.Controls.Add(this.rBtnReport);
            this.grpBxNewFileName.Controls.Add(this.txtCreateNewFileName);
            this.grpBxNewFileName.Controls.Add(this.btnCreateNewFileOK);
            this.grpBxNewFileName.Controls.Add(this.btnFileNameCancel);
            this.grpBxNewFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBxNewFileName.Name = "grpBxNewFileName";
            this.grpBxNewFileName.TabIndex = 1;
            this.grpBxNewFileName.TabStop = false;
            this.grpBxNewFileName.Text = "New Configuration";
            this.grpBxNewFileName.Visible = false;
            // 
            // lblType, rBtnGoose, rBtnReport
            // 
            this.lblType.Location = new System.Drawing.Point(8, 24);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(60, 13);
            this.lblType.Text = "Type";
            this.rBtnGoose.Checked = true;
            this.rBtnGoose.Location = new System.Drawing.Point(72, 20);
            this.rBtnGoose.Name = "rBtnGoose";
            this.rBtnGoose.Size = new System.Drawing.Size(90, 20);
            this.rBtnGoose.TabIndex = 0;
            this.rBtnGoose.TabStop = true;
            this.rBtnGoose.Text = "GOOSE";
            this.rBtnGoose.CheckedChanged += new System.EventHandler(this.rBtnGoose_CheckedChanged);
            this.rBtnReport.Location = new System.Drawing.Point(168, 20);
            this.rBtnReport.Name = "rBtnReport";
            this.rBtnReport.Size = new System.Drawing.Size(90, 20);
            this.rBtnReport.TabIndex = 1;
            this.rBtnReport.Text = "Report";
            // 
            // txtCreateNewFileName, btnCreateNewFileOK, btnFileNameCancel
            // 
            this.txtCreateNewFileName.Location = new System.Drawing.Point(8, 60);
            this.txtCreateNewFileName.Name = "txtCreateNewFileName";
            this.txtCreateNewFileName.Size = new System.Drawing.Size(220, 20);
            this.txtCreateNewFileName.TabIndex = 2;
            this.txtCreateNewFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreateNewFileName_KeyDown);
            this.btnCreateNewFileOK.Location = new System.Drawing.Point(234, 56);
            this.btnCreateNewFileOK.Name = "btnCreateNewFileOK";
            this.btnCreateNewFileOK.Size = new System.Drawing.Size(75, 28);
            this.btnCreateNewFileOK.TabIndex = 3;
            this.btnCreateNewFileOK.Text = "OK";
            this.btnCreateNewFileOK.Click += new System.EventHandler(this.btnCreateNewFileOK_Click);
            this.btnFileNameCancel.Location = new System.Drawing.Point(315, 56);
            this.btnFileNameCancel.Name = "btnFileNameCancel";
            this.btnFileNameCancel.Size = new System.Drawing.Size(75, 28);
            this.btnFileNameCancel.TabIndex = 4;
            this.btnFileNameCancel.Text = "Cancel";
            this.btnFileNameCancel.Click += new System.EventHandler(this.btnFileNameCancel_Click);
            // 
            // gBox_Grid
            // 
            this.gBox_Grid.Controls.Add(this.lblRows);
            this.gBox_Grid.Controls.Add(this.txtBoxRow);
            this.gBox_Grid.Controls.Add(this.lblCols);
            this.gBox_Grid.Controls.Add(this.txtBoxColumn);
            this.gBox_Grid.Controls.Add(this.btnGridSetOk);
            this.gBox_Grid.Dock = System.Windows.Forms.DockStyle.Top;
            this.gBox_Grid.Name = "gBox_Grid";
            this.gBox_Grid.Size = new System.Drawing.Size(590, 56);
            this.gBox_Grid.TabIndex = 1;
            this.gBox_Grid.TabStop = false;
            this.gBox_Grid.Text = "Grid";
            // 
            // lblRows, txtBoxRow, lblCols, txtBoxColumn, btnGridSetOk
            // 
            this.lblRows.Location = new System.Drawing.Point(8, 24);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new System.Drawing.Size(40, 13);
            this.lblRows.Text = "Rows";
            this.txtBoxRow.Location = new System.Drawing.Point(52, 20);
            this.txtBoxRow.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtBoxRow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtBoxRow.Name = "txtBoxRow";
            this.txtBoxRow.Size = new System.Drawing.Size(50, 20);
            this.txtBoxRow.TabIndex = 0;
            this.txtBoxRow.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.lblCols.Location = new System.Drawing.Point(112, 24);
            this.lblCols.Name = "lblCols";
            this.lblCols.Size = new System.Drawing.Size(50, 13);
            this.lblCols.Text = "Columns";
            this.txtBoxColumn.Location = new System.Drawing.Point(166, 20);
            this.txtBoxColumn.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtBoxColumn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtBoxColumn.Name = "txtBoxColumn";
            this.txtBoxColumn.Size = new System.Drawing.Size(50, 20);
            this.txtBoxColumn.TabIndex = 1;
            this.txtBoxColumn.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.btnGridSetOk.Location = new System.Drawing.Point(226, 16);
            this.btnGridSetOk.Name = "btnGridSetOk";
            this.btnGridSetOk.Size = new System.Drawing.Size(75, 28);
            this.btnGridSetOk.TabIndex = 2;
            this.btnGridSetOk.Text = "Set";
            this.btnGridSetOk.Click += new System.EventHandler(this.btnGridSetOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdAnnuanciationView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 2;
            // 
            // grdAnnuanciationView: one cell per widget position, five columns to start
            // 
            this.grdAnnuanciationView.AllowUserToAddRows = false;
            this.grdAnnuanciationView.AllowUserToDeleteRows = false;
            this.grdAnnuanciationView.AllowUserToResizeColumns = false;
            this.grdAnnuanciationView.AllowUserToResizeRows = false;
            this.grdAnnuanciationView.ColumnHeadersVisible = false;
            this.grdAnnuanciationView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            this.grdAnnuanciationView.DefaultCellStyle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.grdAnnuanciationView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAnnuanciationView.MultiSelect = false;
            this.grdAnnuanciationView.Name = "grdAnnuanciationView";
            this.grdAnnuanciationView.ReadOnly = true;
            this.grdAnnuanciationView.RowHeadersVisible = false;
            this.grdAnnuanciationView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdAnnuanciationView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdAnnuanciationView.TabIndex = 0;
            this.grdAnnuanciationView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdAnnuanciationView_CellClick);
            this.grdAnnuanciationView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdAnnuanciationView_MouseDown);
            this.grdAnnuanciationView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdAnnuanciationView_MouseMove);
            this.grdAnnuanciationView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdAnnuanciationView_MouseUp);
            this.grdAnnuanciationView.SizeChanged += new System.EventHandler(this.grdAnnuanciationView_SizeChanged);
            this.Column6.Name = "Column6";
            this.Column7.Name = "Column7";
            this.Column8.Name = "Column8";
            this.Column9.Name = "Column9";
            this.Column10.Name = "Column10";
            // 
            // tableLayoutPanel2: property editor, preview, clear buttons
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grpBxPreview, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.gradientTableLayoutPanel2, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // panel3, propertyGrid1
            // 
            this.panel3.Controls.Add(this.propertyGrid1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 0;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.propertyGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            // 
            // grpBxPreview
            // 
            this.grpBxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBxPreview.Name = "grpBxPreview";
            this.grpBxPreview.TabIndex = 1;
            this.grpBxPreview.TabStop = false;
            this.grpBxPreview.Text = "Preview";
            // 
            // gradientTableLayoutPanel2, panel4: clear cell, clear all, delete configuration
            // 
            this.gradientTableLayoutPanel2.ColumnCount = 1;
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel2.Controls.Add(this.panel4, 0, 0);
            this.gradientTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel2.Name = "gradientTableLayoutPanel2";
            this.gradientTableLayoutPanel2.RowCount = 1;
            this.gradientTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel2.TabIndex = 2;
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.btnClearACell);
            this.panel4.Controls.Add(this.btnClearConf);
            this.panel4.Controls.Add(this.btnDeleteConfig);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.TabIndex = 0;
            this.btnClearACell.Location = new System.Drawing.Point(4, 2);
            this.btnClearACell.Name = "btnClearACell";
            this.btnClearACell.Size = new System.Drawing.Size(90, 28);
            this.btnClearACell.TabIndex = 0;
            this.btnClearACell.Text = "Clear Cell";
            this.btnClearACell.Click += new System.EventHandler(this.btnClearACell_Click);
            this.btnClearConf.Location = new System.Drawing.Point(100, 2);
            this.btnClearConf.Name = "btnClearConf";
            this.btnClearConf.Size = new System.Drawing.Size(90, 28);
            this.btnClearConf.TabIndex = 1;
            this.btnClearConf.Text = "Clear All";
            this.btnClearConf.Click += new System.EventHandler(this.btnClearConf_Click);
            this.btnDeleteConfig.Location = new System.Drawing.Point(196, 2);
            this.btnDeleteConfig.Name = "btnDeleteConfig";
            this.btnDeleteConfig.Size = new System.Drawing.Size(90, 28);
            this.btnDeleteConfig.TabIndex = 2;
            this.btnDeleteConfig.Text = "Delete";
            this.btnDeleteConfig.Click += new System.EventHandler(this.btnDeleteConfig_Click);
            // 
            // frmWidgetConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(990, 560);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmWidgetConf";
            this.Text = "Annunciator Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWidgetConf_FormClosing);
            this.Load += new System.EventHandler(this.frmWidgetConf_Load);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gradiantGroupBox1.ResumeLayout(false);
            this.gBox_List.ResumeLayout(false);
            this.grpBxNewFileName.ResumeLayout(false);
            this.grpBxNewFileName.PerformLayout();
            this.gBox_Grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxColumn)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAnnuanciationView)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.gradientTableLayoutPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Variables

        private GlobalVariables m_GlobalVars;

        private int iLastSelectedWidget;

        private Dictionary<string, string> dictRowCol;
        private Dictionary<string, string> dictWidgetList;

        private string sForeColor;
        private string sBackColor;
        private string sColoOn;
        private string sColorOff;
        private string sPointerColor;
        private string sFontSize;

        private ArrayList[,] m_WidgetItemsColl;
        private ArrayList[] m_TempWidgetItems;
        private ArrayList m_DatasetColl;
        private WidgetContainer m_WidgetCntnr;
        private int m_iWidgetRowPos;
        private int m_iWidgetColPos;

        private XmlDocument oXmlDoc;

        private string sDisplay1DataItem;
        private string sDisplay2DataItem;
        private string sDisplay3DataItem;

        private System.ComponentModel.ComponentResourceManager resources;

        public bool bCanClose;
        #endregion       

        #region Local Variables

		private string enterFilename;

		private string ValidWidgetType;
        
		private string Position;

		private string Information;

		private string DataSignal;

		private string Warning;

		private string ValidName;

		private string AlredyExists;

		private string AreUSure;

		private string Confirm;

		private string FileDeleted;

		private string Activted;

		private string InvalidDatatype;

        private string sSavedSuccess;
        private string sErrorInSavivng;
        private string sPlzSelectDataItemMsg;
        private string ctrlDrag;
        private string clrDest;
        private string sEmptyWidgetMsg;
        private string sInvalidSpanVal;
        private string sEmptyDatasetSignalForWidget;
		private string sSelectFileMsg;
		private string sConfirm;
        private string sSuccess;
        private string sInfoCap;
        private string sFail;
        public string sCloseMsg1;
        public string sCloseMsg2;

        private bool _fileload = false;

        private bool fileLoaded;
        private bool gridSettingCheck = false;

        private string sLoadedFileName;

        private bool bTextChangeReq;
		#endregion

        private bool loadingWidget = false;
        private bool bHitLeft = false;

        private bool bHitCtrl = false;

        private int iCurCellRowNum;
        private int iCurCellColNum;

        private IntPtr intPtr;
    }
}
