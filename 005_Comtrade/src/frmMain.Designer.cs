namespace Comtrade
{
    partial class frmMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageSelection = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dirTreeFoldrSelect = new Comtrade.DirectoryTree();
            this.pnlDirPath = new System.Windows.Forms.Panel();
            this.pnlDirPathTxtBxHldr = new System.Windows.Forms.Panel();
            this.txtBoxPath = new System.Windows.Forms.TextBox();
            this.pnlBtnHldr = new System.Windows.Forms.Panel();
            this.btnOpenExplorer = new System.Windows.Forms.Button();
            this.btnRefreshDir = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.datGrdViewFiles = new System.Windows.Forms.DataGridView();
            this.clmnSerNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFileList = new System.Windows.Forms.Panel();
            this.glassBtnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView_List = new System.Windows.Forms.DataGridView();
            this.selectCell = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlChnlList = new System.Windows.Forms.Panel();
            this.LblTitle = new System.Windows.Forms.Label();
            this.chckBoxSelctAll = new System.Windows.Forms.CheckBox();
            this.glasBtnChnlAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.datGrdViewSelctedChnls = new System.Windows.Forms.DataGridView();
            this.clmnChnlSrlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnChrtList = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmnChrtName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnChnlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnChnltype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnFilNam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.channelColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnRemovBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmSampleRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlSignalDtls2 = new System.Windows.Forms.Panel();
            this.lnkLabelHelp = new System.Windows.Forms.LinkLabel();
            this.glasBtnDeltAll = new System.Windows.Forms.Button();
            this.lblSelctdChnlDtls = new System.Windows.Forms.Label();
            this.lblTypeCount = new System.Windows.Forms.Label();
            this.groupBox_Option = new System.Windows.Forms.GroupBox();
            this.rdBtnStckd = new System.Windows.Forms.RadioButton();
            this.rdBtnSuprImpsd = new System.Windows.Forms.RadioButton();
            this.pnlMainBdy = new System.Windows.Forms.Panel();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.chkRefLineFrequency = new System.Windows.Forms.CheckBox();
            this.glasBtnShwGrph = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFileName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageSelection.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlDirPath.SuspendLayout();
            this.pnlDirPathTxtBxHldr.SuspendLayout();
            this.pnlBtnHldr.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewFiles)).BeginInit();
            this.pnlFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_List)).BeginInit();
            this.pnlChnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewSelctedChnls)).BeginInit();
            this.pnlSignalDtls2.SuspendLayout();
            this.groupBox_Option.SuspendLayout();
            this.pnlMainBdy.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlMain.ActiveTabFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlMain.Controls.Add(this.tabPageSelection);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlMain.FocusOnTabClick = false;
            this.tabControlMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlMain.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlMain.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlMain.Padding = new System.Drawing.Point(6, 6);
            this.tabControlMain.Size = new System.Drawing.Size(870, 527);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageSelection
            // 
            this.tabPageSelection.Controls.Add(this.splitContainer1);
            this.tabPageSelection.Controls.Add(this.pnlMainBdy);
            this.tabPageSelection.Location = new System.Drawing.Point(0, 33);
            this.tabPageSelection.Name = "tabPageSelection";
            this.tabPageSelection.Size = new System.Drawing.Size(870, 494);
            this.tabPageSelection.TabFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageSelection.TabIndex = 1;
            this.tabPageSelection.ThemesEnabled = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dirTreeFoldrSelect);
            this.splitContainer1.Panel1.Controls.Add(this.pnlDirPath);
            this.splitContainer1.Panel1MinSize = 200;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(870, 459);
            this.splitContainer1.SplitterDistance = 326;
            this.splitContainer1.TabIndex = 2;
            // 
            // dirTreeFoldrSelect
            // 
            this.dirTreeFoldrSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dirTreeFoldrSelect.Location = new System.Drawing.Point(0, 28);
            this.dirTreeFoldrSelect.Margin = new System.Windows.Forms.Padding(0);
            this.dirTreeFoldrSelect.Name = "dirTreeFoldrSelect";
            this.dirTreeFoldrSelect.Size = new System.Drawing.Size(326, 431);
            this.dirTreeFoldrSelect.TabIndex = 1;
            this.dirTreeFoldrSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dirTreeFoldrSelect_AfterSelect);
            // 
            // pnlDirPath
            // 
            this.pnlDirPath.Controls.Add(this.pnlDirPathTxtBxHldr);
            this.pnlDirPath.Controls.Add(this.pnlBtnHldr);
            this.pnlDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDirPath.Location = new System.Drawing.Point(0, 0);
            this.pnlDirPath.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDirPath.Name = "pnlDirPath";
            this.pnlDirPath.Size = new System.Drawing.Size(326, 28);
            this.pnlDirPath.TabIndex = 2;           
            // 
            // pnlDirPathTxtBxHldr
            // 
            this.pnlDirPathTxtBxHldr.Controls.Add(this.txtBoxPath);
            this.pnlDirPathTxtBxHldr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDirPathTxtBxHldr.Location = new System.Drawing.Point(0, 0);
            this.pnlDirPathTxtBxHldr.Name = "pnlDirPathTxtBxHldr";
            this.pnlDirPathTxtBxHldr.Padding = new System.Windows.Forms.Padding(2, 4, 0, 0);
            this.pnlDirPathTxtBxHldr.Size = new System.Drawing.Size(275, 28);
            this.pnlDirPathTxtBxHldr.TabIndex = 5;
            // 
            // txtBoxPath
            // 
            this.txtBoxPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBoxPath.Location = new System.Drawing.Point(2, 4);
            this.txtBoxPath.Name = "txtBoxPath";
            this.txtBoxPath.Size = new System.Drawing.Size(273, 21);
            this.txtBoxPath.TabIndex = 1;
            this.txtBoxPath.Enter += new System.EventHandler(this.txtBoxPath_Enter);
            this.txtBoxPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxPath_KeyDown);
            // 
            // pnlBtnHldr
            // 
            this.pnlBtnHldr.Controls.Add(this.btnOpenExplorer);
            this.pnlBtnHldr.Controls.Add(this.btnRefreshDir);
            this.pnlBtnHldr.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnHldr.Location = new System.Drawing.Point(275, 0);
            this.pnlBtnHldr.Name = "pnlBtnHldr";
            this.pnlBtnHldr.Size = new System.Drawing.Size(51, 28);
            this.pnlBtnHldr.TabIndex = 4;
            // 
            // btnOpenExplorer
            // 
            this.btnOpenExplorer.BackColor = System.Drawing.Color.AliceBlue;
            this.btnOpenExplorer.Image = global::Comtrade.Properties.Resources.Documents_icon;
            this.btnOpenExplorer.Location = new System.Drawing.Point(3, 4);
            this.btnOpenExplorer.Name = "btnOpenExplorer";
            this.btnOpenExplorer.Size = new System.Drawing.Size(22, 21);
            this.btnOpenExplorer.TabIndex = 3;
            this.btnOpenExplorer.UseVisualStyleBackColor = false;
            this.btnOpenExplorer.Click += new System.EventHandler(this.btnOpenExplorer_Click);
            // 
            // btnRefreshDir
            // 
            this.btnRefreshDir.BackColor = System.Drawing.Color.AliceBlue;
            this.btnRefreshDir.Image = global::Comtrade.Properties.Resources.refresh_icon;
            this.btnRefreshDir.Location = new System.Drawing.Point(26, 4);
            this.btnRefreshDir.Name = "btnRefreshDir";
            this.btnRefreshDir.Size = new System.Drawing.Size(22, 21);
            this.btnRefreshDir.TabIndex = 2;
            this.btnRefreshDir.UseVisualStyleBackColor = false;
            this.btnRefreshDir.Click += new System.EventHandler(this.btnRefreshDir_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.datGrdViewSelctedChnls);
            this.splitContainer2.Panel2.Controls.Add(this.pnlSignalDtls2);
            this.splitContainer2.Size = new System.Drawing.Size(540, 459);
            this.splitContainer2.SplitterDistance = 243;
            this.splitContainer2.TabIndex = 1;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.datGrdViewFiles);
            this.splitContainer3.Panel1.Controls.Add(this.pnlFileList);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dataGridView_List);
            this.splitContainer3.Panel2.Controls.Add(this.pnlChnlList);
            this.splitContainer3.Size = new System.Drawing.Size(243, 459);
            this.splitContainer3.SplitterDistance = 193;
            this.splitContainer3.TabIndex = 0;
            // 
            // datGrdViewFiles
            // 
            this.datGrdViewFiles.AllowUserToAddRows = false;
            this.datGrdViewFiles.AllowUserToDeleteRows = false;
            this.datGrdViewFiles.AllowUserToResizeRows = false;
            this.datGrdViewFiles.BackgroundColor = System.Drawing.Color.White;
            this.datGrdViewFiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.datGrdViewFiles.ColumnHeadersHeight = 20;
            this.datGrdViewFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSerNo,
            this.clmnFileName,
            this.clmnDateTime,
            this.clmnSize});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datGrdViewFiles.DefaultCellStyle = dataGridViewCellStyle2;
            this.datGrdViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewFiles.EnableHeadersVisualStyles = false;
            this.datGrdViewFiles.GridColor = System.Drawing.SystemColors.Control;
            this.datGrdViewFiles.Location = new System.Drawing.Point(0, 28);
            this.datGrdViewFiles.Margin = new System.Windows.Forms.Padding(0);
            this.datGrdViewFiles.MultiSelect = false;
            this.datGrdViewFiles.Name = "datGrdViewFiles";
            this.datGrdViewFiles.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewFiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.datGrdViewFiles.RowHeadersVisible = false;
            this.datGrdViewFiles.RowHeadersWidth = 20;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.RoyalBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.datGrdViewFiles.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.datGrdViewFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datGrdViewFiles.Size = new System.Drawing.Size(239, 161);
            this.datGrdViewFiles.TabIndex = 3;
            this.datGrdViewFiles.SelectionChanged += new System.EventHandler(this.datGrdViewFiles_SelectionChanged);
            // 
            // clmnSerNo
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnSerNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmnSerNo.HeaderText = "Sl no.";
            this.clmnSerNo.MinimumWidth = 30;
            this.clmnSerNo.Name = "clmnSerNo";
            this.clmnSerNo.ReadOnly = true;
            this.clmnSerNo.Width = 55;
            // 
            // clmnFileName
            // 
            this.clmnFileName.HeaderText = "File ";
            this.clmnFileName.MinimumWidth = 70;
            this.clmnFileName.Name = "clmnFileName";
            this.clmnFileName.ReadOnly = true;
            this.clmnFileName.Width = 150;
            // 
            // clmnDateTime
            // 
            this.clmnDateTime.HeaderText = "Date/Time";
            this.clmnDateTime.MinimumWidth = 50;
            this.clmnDateTime.Name = "clmnDateTime";
            this.clmnDateTime.ReadOnly = true;
            this.clmnDateTime.Width = 135;
            // 
            // clmnSize
            // 
            this.clmnSize.HeaderText = "Size";
            this.clmnSize.MinimumWidth = 45;
            this.clmnSize.Name = "clmnSize";
            this.clmnSize.ReadOnly = true;
            this.clmnSize.Width = 55;
            // 
            // pnlFileList
            // 
            this.pnlFileList.Controls.Add(this.glassBtnRefresh);
            this.pnlFileList.Controls.Add(this.label1);
            this.pnlFileList.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileList.Location = new System.Drawing.Point(0, 0);
            this.pnlFileList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileList.Name = "pnlFileList";
            this.pnlFileList.Size = new System.Drawing.Size(239, 28);
            this.pnlFileList.TabIndex = 5;
            // 
            // glassBtnRefresh
            // 
            this.glassBtnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.glassBtnRefresh.BackColor = System.Drawing.Color.AliceBlue;
            this.glassBtnRefresh.Image = global::Comtrade.Properties.Resources.refresh_icon;
            this.glassBtnRefresh.Location = new System.Drawing.Point(215, 4);
            this.glassBtnRefresh.Name = "glassBtnRefresh";
            this.glassBtnRefresh.Size = new System.Drawing.Size(22, 21);
            this.glassBtnRefresh.TabIndex = 2;
            this.glassBtnRefresh.UseVisualStyleBackColor = false;
            this.glassBtnRefresh.Click += new System.EventHandler(this.glassBtnRefresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "File List";
            // 
            // dataGridView_List
            // 
            this.dataGridView_List.AllowUserToAddRows = false;
            this.dataGridView_List.AllowUserToDeleteRows = false;
            this.dataGridView_List.AllowUserToResizeRows = false;
            this.dataGridView_List.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_List.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_List.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_List.ColumnHeadersHeight = 20;
            this.dataGridView_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_List.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectCell,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_List.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_List.EnableHeadersVisualStyles = false;
            this.dataGridView_List.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridView_List.Location = new System.Drawing.Point(0, 45);
            this.dataGridView_List.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView_List.MultiSelect = false;
            this.dataGridView_List.Name = "dataGridView_List";
            this.dataGridView_List.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_List.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView_List.RowHeadersVisible = false;
            this.dataGridView_List.RowHeadersWidth = 20;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView_List.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridView_List.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridView_List.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_List.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dataGridView_List.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView_List.RowTemplate.Height = 18;
            this.dataGridView_List.RowTemplate.ReadOnly = true;
            this.dataGridView_List.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_List.Size = new System.Drawing.Size(239, 213);
            this.dataGridView_List.TabIndex = 3;
            this.dataGridView_List.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_List_CellClick);
            // 
            // selectCell
            // 
            this.selectCell.HeaderText = "Select";
            this.selectCell.MinimumWidth = 30;
            this.selectCell.Name = "selectCell";
            this.selectCell.ReadOnly = true;
            this.selectCell.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selectCell.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.selectCell.Width = 50;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn1.HeaderText = "Sl no.";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 55;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Type Sl. No.";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 10;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 10;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 180;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Type";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 45;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 70;
            // 
            // pnlChnlList
            // 
            this.pnlChnlList.Controls.Add(this.LblTitle);
            this.pnlChnlList.Controls.Add(this.chckBoxSelctAll);
            this.pnlChnlList.Controls.Add(this.glasBtnChnlAdd);
            this.pnlChnlList.Controls.Add(this.label2);
            this.pnlChnlList.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlChnlList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChnlList.Name = "pnlChnlList";
            this.pnlChnlList.Size = new System.Drawing.Size(239, 45);
            this.pnlChnlList.TabIndex = 1;
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.Location = new System.Drawing.Point(4, 25);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(0, 13);
            this.LblTitle.TabIndex = 3;
            // 
            // chckBoxSelctAll
            // 
            this.chckBoxSelctAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chckBoxSelctAll.AutoSize = true;
            this.chckBoxSelctAll.Checked = true;
            this.chckBoxSelctAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBoxSelctAll.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxSelctAll.Location = new System.Drawing.Point(137, 24);
            this.chckBoxSelctAll.Name = "chckBoxSelctAll";
            this.chckBoxSelctAll.Size = new System.Drawing.Size(73, 16);
            this.chckBoxSelctAll.TabIndex = 2;
            this.chckBoxSelctAll.Text = "Select All";
            this.chckBoxSelctAll.UseVisualStyleBackColor = true;
            this.chckBoxSelctAll.CheckedChanged += new System.EventHandler(this.chckBoxSelctAll_CheckedChanged);
            // 
            // glasBtnChnlAdd
            // 
            this.glasBtnChnlAdd.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.glasBtnChnlAdd.BackColor = System.Drawing.Color.AliceBlue;
            this.glasBtnChnlAdd.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glasBtnChnlAdd.Image = global::Comtrade.Properties.Resources.Actions_go_next_icon;
            this.glasBtnChnlAdd.Location = new System.Drawing.Point(211, 20);
            this.glasBtnChnlAdd.Name = "glasBtnChnlAdd";
            this.glasBtnChnlAdd.Size = new System.Drawing.Size(25, 21);
            this.glasBtnChnlAdd.TabIndex = 1;
            this.glasBtnChnlAdd.UseVisualStyleBackColor = false;
            this.glasBtnChnlAdd.Click += new System.EventHandler(this.glasBtnChnlAdd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "Signal List";
            // 
            // datGrdViewSelctedChnls
            // 
            this.datGrdViewSelctedChnls.AllowUserToAddRows = false;
            this.datGrdViewSelctedChnls.AllowUserToDeleteRows = false;
            this.datGrdViewSelctedChnls.AllowUserToResizeRows = false;
            this.datGrdViewSelctedChnls.BackgroundColor = System.Drawing.Color.White;
            this.datGrdViewSelctedChnls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewSelctedChnls.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.datGrdViewSelctedChnls.ColumnHeadersHeight = 20;
            this.datGrdViewSelctedChnls.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewSelctedChnls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnChnlSrlNo,
            this.clmnChrtList,
            this.clmnChrtName,
            this.clmnChnlName,
            this.clmnChnltype,
            this.clmnFilNam,
            this.clmnFilePath,
            this.channelColor,
            this.clmnRemovBtn,
            this.clmSampleRate});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datGrdViewSelctedChnls.DefaultCellStyle = dataGridViewCellStyle22;
            this.datGrdViewSelctedChnls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewSelctedChnls.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.datGrdViewSelctedChnls.EnableHeadersVisualStyles = false;
            this.datGrdViewSelctedChnls.GridColor = System.Drawing.SystemColors.Control;
            this.datGrdViewSelctedChnls.Location = new System.Drawing.Point(0, 85);
            this.datGrdViewSelctedChnls.Margin = new System.Windows.Forms.Padding(0);
            this.datGrdViewSelctedChnls.MultiSelect = false;
            this.datGrdViewSelctedChnls.Name = "datGrdViewSelctedChnls";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewSelctedChnls.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.datGrdViewSelctedChnls.RowHeadersVisible = false;
            this.datGrdViewSelctedChnls.RowHeadersWidth = 20;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            this.datGrdViewSelctedChnls.RowsDefaultCellStyle = dataGridViewCellStyle24;
            this.datGrdViewSelctedChnls.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.datGrdViewSelctedChnls.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.datGrdViewSelctedChnls.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.datGrdViewSelctedChnls.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.datGrdViewSelctedChnls.RowTemplate.Height = 18;
            this.datGrdViewSelctedChnls.Size = new System.Drawing.Size(293, 374);
            this.datGrdViewSelctedChnls.TabIndex = 2;
            this.datGrdViewSelctedChnls.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewSelctedChnls_CellClick);
            this.datGrdViewSelctedChnls.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewSelctedChnls_CellMouseEnter);
            this.datGrdViewSelctedChnls.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.datGrdViewSelctedChnls_DataError);
            this.datGrdViewSelctedChnls.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewSelctedChnls_EditingControlShowing);
            // 
            // clmnChnlSrlNo
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnChnlSrlNo.DefaultCellStyle = dataGridViewCellStyle11;
            this.clmnChnlSrlNo.HeaderText = "Sl no.";
            this.clmnChnlSrlNo.MinimumWidth = 10;
            this.clmnChnlSrlNo.Name = "clmnChnlSrlNo";
            this.clmnChnlSrlNo.ReadOnly = true;
            this.clmnChnlSrlNo.Width = 30;
            // 
            // clmnChrtList
            // 
            this.clmnChrtList.HeaderText = "ChartList";
            this.clmnChrtList.Name = "clmnChrtList";
            this.clmnChrtList.Width = 80;
            // 
            // clmnChrtName
            // 
            this.clmnChrtName.HeaderText = "chartName";
            this.clmnChrtName.Name = "clmnChrtName";
            this.clmnChrtName.ReadOnly = true;
            this.clmnChrtName.Visible = false;
            // 
            // clmnChnlName
            // 
            this.clmnChnlName.HeaderText = "Signal Name";
            this.clmnChnlName.MinimumWidth = 10;
            this.clmnChnlName.Name = "clmnChnlName";
            this.clmnChnlName.Width = 150;
            // 
            // clmnChnltype
            // 
            this.clmnChnltype.HeaderText = "Type";
            this.clmnChnltype.MinimumWidth = 10;
            this.clmnChnltype.Name = "clmnChnltype";
            this.clmnChnltype.ReadOnly = true;
            this.clmnChnltype.Width = 40;
            // 
            // clmnFilNam
            // 
            this.clmnFilNam.HeaderText = "File Name";
            this.clmnFilNam.MinimumWidth = 10;
            this.clmnFilNam.Name = "clmnFilNam";
            this.clmnFilNam.ReadOnly = true;
            this.clmnFilNam.Width = 90;
            // 
            // clmnFilePath
            // 
            this.clmnFilePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnFilePath.HeaderText = "File Path";
            this.clmnFilePath.MinimumWidth = 50;
            this.clmnFilePath.Name = "clmnFilePath";
            this.clmnFilePath.ReadOnly = true;
            // 
            // channelColor
            // 
            this.channelColor.HeaderText = "Color";
            this.channelColor.MinimumWidth = 10;
            this.channelColor.Name = "channelColor";
            this.channelColor.Width = 40;
            // 
            // clmnRemovBtn
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.Red;
            this.clmnRemovBtn.DefaultCellStyle = dataGridViewCellStyle25;
            this.clmnRemovBtn.HeaderText = "";
            this.clmnRemovBtn.MinimumWidth = 20;
            this.clmnRemovBtn.Name = "clmnRemovBtn";
            this.clmnRemovBtn.Width = 20;
            // 
            // clmSampleRate
            // 
            this.clmSampleRate.HeaderText = "Sample Rate";
            this.clmSampleRate.Name = "clmSampleRate";
            this.clmSampleRate.ReadOnly = true;
            this.clmSampleRate.Visible = false;
            // 
            // pnlSignalDtls2
            // 
            this.pnlSignalDtls2.AutoScroll = true;
            this.pnlSignalDtls2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSignalDtls2.Controls.Add(this.lnkLabelHelp);
            this.pnlSignalDtls2.Controls.Add(this.glasBtnDeltAll);
            this.pnlSignalDtls2.Controls.Add(this.lblSelctdChnlDtls);
            this.pnlSignalDtls2.Controls.Add(this.lblTypeCount);
            this.pnlSignalDtls2.Controls.Add(this.groupBox_Option);
            this.pnlSignalDtls2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSignalDtls2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSignalDtls2.Location = new System.Drawing.Point(0, 0);
            this.pnlSignalDtls2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSignalDtls2.Name = "pnlSignalDtls2";
            this.pnlSignalDtls2.Size = new System.Drawing.Size(293, 85);
            this.pnlSignalDtls2.TabIndex = 5;
            // 
            // lnkLabelHelp
            // 
            this.lnkLabelHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkLabelHelp.AutoSize = true;
            this.lnkLabelHelp.Location = new System.Drawing.Point(318, 39);
            this.lnkLabelHelp.Name = "lnkLabelHelp";
            this.lnkLabelHelp.Size = new System.Drawing.Size(36, 13);
            this.lnkLabelHelp.TabIndex = 2;
            this.lnkLabelHelp.TabStop = true;
            this.lnkLabelHelp.Text = "Help";
            this.lnkLabelHelp.Visible = false;
            this.lnkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLabelHelp_LinkClicked);
            // 
            // glasBtnDeltAll
            // 
            this.glasBtnDeltAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.glasBtnDeltAll.BackColor = System.Drawing.Color.AliceBlue;
            this.glasBtnDeltAll.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glasBtnDeltAll.ForeColor = System.Drawing.Color.Black;
            this.glasBtnDeltAll.Location = new System.Drawing.Point(191, 58);
            this.glasBtnDeltAll.Name = "glasBtnDeltAll";
            this.glasBtnDeltAll.Size = new System.Drawing.Size(97, 22);
            this.glasBtnDeltAll.TabIndex = 1;
            this.glasBtnDeltAll.Text = "Remove All";
            this.glasBtnDeltAll.UseVisualStyleBackColor = false;
            this.glasBtnDeltAll.Click += new System.EventHandler(this.glasBtnDeltAll_Click);
            // 
            // lblSelctdChnlDtls
            // 
            this.lblSelctdChnlDtls.AutoSize = true;
            this.lblSelctdChnlDtls.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelctdChnlDtls.Location = new System.Drawing.Point(3, 6);
            this.lblSelctdChnlDtls.Name = "lblSelctdChnlDtls";
            this.lblSelctdChnlDtls.Size = new System.Drawing.Size(159, 14);
            this.lblSelctdChnlDtls.TabIndex = 0;
            this.lblSelctdChnlDtls.Text = "Selected Signal Details";
            // 
            // lblTypeCount
            // 
            this.lblTypeCount.AutoSize = true;
            this.lblTypeCount.Location = new System.Drawing.Point(14, 63);
            this.lblTypeCount.Name = "lblTypeCount";
            this.lblTypeCount.Size = new System.Drawing.Size(0, 13);
            this.lblTypeCount.TabIndex = 4;
            // 
            // groupBox_Option
            // 
            this.groupBox_Option.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_Option.Controls.Add(this.rdBtnStckd);
            this.groupBox_Option.Controls.Add(this.rdBtnSuprImpsd);
            this.groupBox_Option.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Option.Location = new System.Drawing.Point(6, 23);
            this.groupBox_Option.Name = "groupBox_Option";
            this.groupBox_Option.Size = new System.Drawing.Size(238, 36);
            this.groupBox_Option.TabIndex = 4;
            this.groupBox_Option.TabStop = false;
            this.groupBox_Option.Text = "Display Type";
            // 
            // rdBtnStckd
            // 
            this.rdBtnStckd.AutoSize = true;
            this.rdBtnStckd.BackColor = System.Drawing.Color.Transparent;
            this.rdBtnStckd.Location = new System.Drawing.Point(146, 16);
            this.rdBtnStckd.Name = "rdBtnStckd";
            this.rdBtnStckd.Size = new System.Drawing.Size(77, 17);
            this.rdBtnStckd.TabIndex = 2;
            this.rdBtnStckd.TabStop = true;
            this.rdBtnStckd.Text = "Stacked";
            this.rdBtnStckd.UseVisualStyleBackColor = false;
            this.rdBtnStckd.CheckedChanged += new System.EventHandler(this.rdBtnStckd_CheckedChanged);
            // 
            // rdBtnSuprImpsd
            // 
            this.rdBtnSuprImpsd.AutoSize = true;
            this.rdBtnSuprImpsd.BackColor = System.Drawing.Color.Transparent;
            this.rdBtnSuprImpsd.Location = new System.Drawing.Point(11, 16);
            this.rdBtnSuprImpsd.Name = "rdBtnSuprImpsd";
            this.rdBtnSuprImpsd.Size = new System.Drawing.Size(118, 17);
            this.rdBtnSuprImpsd.TabIndex = 1;
            this.rdBtnSuprImpsd.TabStop = true;
            this.rdBtnSuprImpsd.Text = "Superimposed";
            this.rdBtnSuprImpsd.UseVisualStyleBackColor = false;
            this.rdBtnSuprImpsd.CheckedChanged += new System.EventHandler(this.rdBtnSuprImpsd_CheckedChanged);
            // 
            // pnlMainBdy
            // 
            this.pnlMainBdy.Controls.Add(this.lblFileName);
            this.pnlMainBdy.Controls.Add(this.linkHelp);
            this.pnlMainBdy.Controls.Add(this.chkRefLineFrequency);
            this.pnlMainBdy.Controls.Add(this.glasBtnShwGrph);
            this.pnlMainBdy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMainBdy.Location = new System.Drawing.Point(0, 459);
            this.pnlMainBdy.Name = "pnlMainBdy";
            this.pnlMainBdy.Size = new System.Drawing.Size(870, 35);
            this.pnlMainBdy.TabIndex = 3;
            // 
            // linkHelp
            // 
            this.linkHelp.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linkHelp.AutoSize = true;
            this.linkHelp.DisabledLinkColor = System.Drawing.Color.Blue;
            this.linkHelp.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkHelp.LinkColor = System.Drawing.Color.Blue;
            this.linkHelp.Location = new System.Drawing.Point(4, 10);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(35, 14);
            this.linkHelp.TabIndex = 6;
            this.linkHelp.TabStop = true;
            this.linkHelp.Text = "Help";
            this.linkHelp.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // chkRefLineFrequency
            // 
            this.chkRefLineFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRefLineFrequency.AutoSize = true;
            this.chkRefLineFrequency.Checked = true;
            this.chkRefLineFrequency.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRefLineFrequency.Location = new System.Drawing.Point(534, 10);
            this.chkRefLineFrequency.Name = "chkRefLineFrequency";
            this.chkRefLineFrequency.Size = new System.Drawing.Size(211, 17);
            this.chkRefLineFrequency.TabIndex = 5;
            this.chkRefLineFrequency.Text = "Include Line Frequency in Graph";
            this.chkRefLineFrequency.UseVisualStyleBackColor = true;
            // 
            // glasBtnShwGrph
            // 
            this.glasBtnShwGrph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.glasBtnShwGrph.BackColor = System.Drawing.Color.AliceBlue;
            this.glasBtnShwGrph.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glasBtnShwGrph.Location = new System.Drawing.Point(752, 3);
            this.glasBtnShwGrph.Name = "glasBtnShwGrph";
            this.glasBtnShwGrph.Size = new System.Drawing.Size(112, 29);
            this.glasBtnShwGrph.TabIndex = 0;
            this.glasBtnShwGrph.Text = "Show Graph";
            this.glasBtnShwGrph.UseVisualStyleBackColor = false;
            this.glasBtnShwGrph.Click += new System.EventHandler(this.glasBtnShwGrph_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "foldeer.ico");
            this.imageList1.Images.SetKeyName(2, "folder closed.ico");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "my-computer-icon.png");
            this.imageList1.Images.SetKeyName(13, "");
            this.imageList1.Images.SetKeyName(14, "");
            this.imageList1.Images.SetKeyName(15, "Network-icon (1).png");
            this.imageList1.Images.SetKeyName(16, "");
            this.imageList1.Images.SetKeyName(17, "");
            this.imageList1.Images.SetKeyName(18, "");
            this.imageList1.Images.SetKeyName(19, "");
            this.imageList1.Images.SetKeyName(20, "");
            this.imageList1.Images.SetKeyName(21, "");
            this.imageList1.Images.SetKeyName(22, "");
            this.imageList1.Images.SetKeyName(23, "");
            this.imageList1.Images.SetKeyName(24, "");
            this.imageList1.Images.SetKeyName(25, "");
            this.imageList1.Images.SetKeyName(26, "");
            this.imageList1.Images.SetKeyName(27, "");
            this.imageList1.Images.SetKeyName(28, "");
            this.imageList1.Images.SetKeyName(29, "");
            this.imageList1.Images.SetKeyName(30, "");
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(298, 10);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 13);
            this.lblFileName.TabIndex = 7;
            this.lblFileName.Visible = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(870, 527);
            this.Controls.Add(this.tabControlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = " ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageSelection.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlDirPath.ResumeLayout(false);
            this.pnlDirPathTxtBxHldr.ResumeLayout(false);
            this.pnlDirPathTxtBxHldr.PerformLayout();
            this.pnlBtnHldr.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewFiles)).EndInit();
            this.pnlFileList.ResumeLayout(false);
            this.pnlFileList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_List)).EndInit();
            this.pnlChnlList.ResumeLayout(false);
            this.pnlChnlList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewSelctedChnls)).EndInit();
            this.pnlSignalDtls2.ResumeLayout(false);
            this.pnlSignalDtls2.PerformLayout();
            this.groupBox_Option.ResumeLayout(false);
            this.groupBox_Option.PerformLayout();
            this.pnlMainBdy.ResumeLayout(false);
            this.pnlMainBdy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSelection;
        private DirectoryTree dirTreeFoldrSelect;
        private System.Windows.Forms.Panel pnlDirPath;
        private System.Windows.Forms.Button glassBtnRefresh;
        private System.Windows.Forms.TextBox txtBoxPath;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView datGrdViewSelctedChnls;
        private System.Windows.Forms.Label lblSelctdChnlDtls;
        private System.Windows.Forms.DataGridView datGrdViewFiles;
        private System.Windows.Forms.Panel pnlFileList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlChnlList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button glasBtnDeltAll;
        private System.Windows.Forms.Button glasBtnChnlAdd;
        private System.Windows.Forms.Button glasBtnShwGrph;
        private System.Windows.Forms.RadioButton rdBtnStckd;
        private System.Windows.Forms.RadioButton rdBtnSuprImpsd;
        private System.Windows.Forms.CheckBox chckBoxSelctAll;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox_Option;
        private System.Windows.Forms.Button btnRefreshDir;
        private System.Windows.Forms.DataGridView dataGridView_List;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label lblTypeCount;
        private System.Windows.Forms.Panel pnlSignalDtls2;        
        private System.Windows.Forms.LinkLabel lnkLabelHelp;       
        private System.Windows.Forms.Button btnOpenExplorer;
        private System.Windows.Forms.Panel pnlBtnHldr;
        private System.Windows.Forms.Panel pnlDirPathTxtBxHldr;        
        private System.Windows.Forms.Panel pnlMainBdy;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSerNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectCell;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.CheckBox chkRefLineFrequency;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChnlSrlNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmnChrtList;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChrtName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChnlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChnltype;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnFilNam;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn channelColor;
        private System.Windows.Forms.DataGridViewButtonColumn clmnRemovBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSampleRate;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Label lblFileName;
    }
}
