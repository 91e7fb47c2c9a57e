/*
 * Windows Forms screen that manages instrument connections and instrument-wide settings. It
 * verifies a connection over a serial port or LAN, lists saved instruments and recently verified
 * ones, and stores the heartbeat and simulate-bit modes. The constructor builds the controls,
 * loads localized strings, then fills the grids from GlobalVariables, GStaticVars and the settings
 * store, in that order. Saved instruments are kept in step by hand in three places:
 * GStaticVars._SavedDevices keyed "SavedDevice,<name>", m_GlobalVars._InstrumentIPList keyed by
 * name, and the persisted settings. Two flags, loadingFinish and m_IsGridSelectionChange, keep
 * programmatic control changes from counting as user edits.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// Besides its own grids, the form calls into the GOOSE input and output forms reached through
    /// frmParent.m_frmGOOSEConfig. It uses them to check whether an instrument is in use and to
    /// refresh their instrument lists after a save or rename.
    /// </summary>
    [Serializable()]
    public class frmInstrumentConfig : Form
    {
        #region variables
        #region [Constants]

        const int ROW_NUMBER = 1;
        const int CONNECTION = 2;
        const int SLAVE = 3;
        const int STATUS = 5;
        const int OPTIONS = 7;
        const int FROZEN_ROWS = 5;
        const int ACTIVE_ROW = 4;
        const int MAX_VISIBLE_ROWS = 4;
        const int MAX_MRU = 10;

        #endregion

        #region [Private Members]
        /// <summary>
        /// Recent-instrument records as pipe-separated strings, taken from
        /// GStaticVars._RescentlyOpenInstruments each time FillRescentOpenInstrument runs. Row N of
        /// the recent grid corresponds to index N-1 of this list.
        /// </summary>
        private ArrayList m_RescentlyOpenInstruments;
        /// <summary>
        /// Shared application state passed to the constructor. It holds the settings store, the
        /// name-to-address dictionary, the default instrument name, the heartbeat and test-mode
        /// values, and the GN/GP item collections this form rewrites.
        /// </summary>
        private GlobalVariables m_GlobalVars = null;
        /// <summary>
        /// True while the saved-instrument list is in edit mode. btnEditClick_Click toggles it, and
        /// while it is set btnsaveName_Click takes its update path instead of its add path.
        /// </summary>
        private bool m_bEditable;
        /// <summary>
        /// Result array from the last verification, or null when no call was made. The code reads
        /// [0] as a flag compared with GStaticVars.FALSE, [1] as status text where 'Not Connected'
        /// means failure, [2] as the option list, [3] as option details, [4] as the model and [5]
        /// as the firmware build.
        /// </summary>
        string[] sConVals = null;
        /// <summary>
        /// Set only while btnClearChannel_Click runs. It makes btnVerifyConnection_Click skip its
        /// grid update, recent-list save and result messages, and it is reset in that method's
        /// finally block.
        /// </summary>
        private bool bIsClearClearChannel = false;

        /// <summary>
        /// Outcome of the last verification that got past the overwrite prompt. It is true only
        /// when sConVals is non-null, its status is not 'Not Connected' and its flag is not FALSE.
        /// btnClearChannel_Click reads it to choose its message.
        /// </summary>
        bool bConnVerifyStatus = false;
        /// <summary>
        /// False while GetInstrumentSettings sets the mode radio buttons, so their CheckedChanged
        /// handlers do not enable Save. It becomes true only after a settings node has been read.
        /// </summary>
        private bool loadingFinish;
        /// <summary>
        /// Resource manager for this form's language file, created in SetCultureInfo.
        /// btnVerifyConnection_Click also takes its success and failure texts from it, so it stays
        /// null if SetCultureInfo fails before creating it.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Container for designer-created components such as the context menu; it is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblPnlMain;
        private GradientTableLayoutPanel tblPnlTop;
        private System.Windows.Forms.Panel pnlInstrmntConn;
        private GlassButton btnVerifyConnection;
        private System.Windows.Forms.ComboBox cmbComPort;
        private System.Windows.Forms.RadioButton rdbLan;
        private System.Windows.Forms.RadioButton rdbSerial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlInstrumentCurActive;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlInstrumentRecentActive;
        private Label lblRescently;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Label lblActiveInstrument;
        private Label label6;
        private System.Windows.Forms.Panel pnlInstrConfig;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblMaxTime;
        private System.Windows.Forms.NumericUpDown nUpDwnTimeToLive;
        private GlassButton btnSave;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rdbAcceptOnlyTestModeFalse;
        private System.Windows.Forms.RadioButton rdbAcceptOnlyTestModeTrue;
        private System.Windows.Forms.RadioButton rdbAcceptMsgRegardlessTestMode;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rdbUseCurrentTestMode;
        private System.Windows.Forms.RadioButton rdbSetTestModeToTrue;
        private GlassButton btnClearChannel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnDelete;
        private CustomGrid gridAvailableDevList;
        private IPAddressBox ipAddInstruemntIP;
        private System.Windows.Forms.CheckBox ckbSetDefaultInstrmnt;
        private GlassButton btnsaveName;
        private GlassButton btnUodate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private GlassButton btnEditClick;
        private System.Windows.Forms.Panel panel2;
        private GlassButton btnNew;
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Label lblAccptChange;
        private System.Windows.Forms.SplitContainer splitCntrMain;
        private System.Windows.Forms.Panel panel3;
        private IPTextBox ipTxtBox;

        #endregion
        #endregion
        #region [ComponentManager Generated Code]

        /// <summary>
        /// Disposes the designer container's components when disposing is true, then lets the base
        /// Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a horizontal split with connection details and instrument settings on
        /// top, and the currently-active and recently-active grids below. It fixes the grid
        /// columns: seven on the active grid and eight on the recent grid, with push buttons in
        /// column 7 and a delete button in column 8. It also sets the 5 to 1000 range of the
        /// time-to-live spinner and wires the events. btnDelete and the context-menu Delete item
        /// share one handler, and both grids share the column-hiding and key-down handlers.
        /// </summary>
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
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstrumentConfig));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tblPnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.syncGrdCtrlInstrumentCurActive = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.syncGrdCtrlInstrumentRecentActive = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.splitCntrMain = new System.Windows.Forms.SplitContainer();
            this.tblPnlTop = new GradientTableLayoutPanel();
            this.pnlInstrConfig = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMaxTime = new System.Windows.Forms.Label();
            this.nUpDwnTimeToLive = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnClearChannel = new GlassButton();
            this.btnSave = new GlassButton();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdbAcceptOnlyTestModeFalse = new System.Windows.Forms.RadioButton();
            this.rdbAcceptOnlyTestModeTrue = new System.Windows.Forms.RadioButton();
            this.rdbAcceptMsgRegardlessTestMode = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rdbUseCurrentTestMode = new System.Windows.Forms.RadioButton();
            this.rdbSetTestModeToTrue = new System.Windows.Forms.RadioButton();
            this.lblAccptChange = new System.Windows.Forms.Label();
            this.pnlInstrmntConn = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ipAddInstruemntIP = new IPAddressBox();
            this.panelTool = new System.Windows.Forms.Panel();
            this.ipTxtBox = new IPTextBox();
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUodate = new GlassButton();
            this.txtName = new System.Windows.Forms.TextBox();
            this.rdbLan = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbSerial = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnsaveName = new GlassButton();
            this.btnVerifyConnection = new GlassButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gridAvailableDevList = new CustomGrid();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNew = new GlassButton();
            this.btnEditClick = new GlassButton();
            this.ckbSetDefaultInstrmnt = new System.Windows.Forms.CheckBox();
            this.btnDelete = new GlassButton();
            this.label8 = new System.Windows.Forms.Label();
            this.lblActiveInstrument = new Label();
            this.lblRescently = new Label();
            this.label6 = new Label();
            this.contextMenuStrip1.SuspendLayout();
            this.tblPnlMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInstrumentCurActive)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInstrumentRecentActive)).BeginInit();
            this.splitCntrMain.Panel1.SuspendLayout();
            this.splitCntrMain.Panel2.SuspendLayout();
            this.splitCntrMain.SuspendLayout();
            this.tblPnlTop.SuspendLayout();
            this.pnlInstrConfig.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDwnTimeToLive)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.pnlInstrmntConn.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelTool.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailableDevList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // tblPnlMain
            // 
            this.tblPnlMain.ColumnCount = 1;
            this.tblPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlMain.Controls.Add(this.lblActiveInstrument, 0, 1);
            this.tblPnlMain.Controls.Add(this.splitContainer1, 0, 2);
            this.tblPnlMain.Controls.Add(this.label6, 0, 0);
            this.tblPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblPnlMain.Name = "tblPnlMain";
            this.tblPnlMain.RowCount = 3;
            this.tblPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlMain.Size = new System.Drawing.Size(1084, 241);
            this.tblPnlMain.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 40);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.syncGrdCtrlInstrumentCurActive);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(1084, 201);
            this.splitContainer1.SplitterDistance = 67;
            this.splitContainer1.TabIndex = 8;
            // 
            // syncGrdCtrlInstrumentCurActive
            // 
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.AutoSize = false;
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle2.StyleInfo.CellType = "Static";
            gridBaseStyle2.StyleInfo.Font.Bold = true;
            gridBaseStyle2.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle2.StyleInfo.Font.Italic = false;
            gridBaseStyle2.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle2.StyleInfo.Font.Strikeout = false;
            gridBaseStyle2.StyleInfo.Font.Underline = false;
            gridBaseStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(142, 178, 213), System.Drawing.Color.AliceBlue);
            gridBaseStyle2.StyleInfo.WrapText = true;
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Tahoma";
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlInstrumentCurActive.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.syncGrdCtrlInstrumentCurActive.ColCount = 7;
            this.syncGrdCtrlInstrumentCurActive.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 50)});
            this.syncGrdCtrlInstrumentCurActive.DefaultRowHeight = 20;
            this.syncGrdCtrlInstrumentCurActive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlInstrumentCurActive.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.syncGrdCtrlInstrumentCurActive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlInstrumentCurActive.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Silver;
            this.syncGrdCtrlInstrumentCurActive.HScrollPixel = true;
            this.syncGrdCtrlInstrumentCurActive.Location = new System.Drawing.Point(0, 0);
            this.syncGrdCtrlInstrumentCurActive.Margin = new System.Windows.Forms.Padding(0);
            this.syncGrdCtrlInstrumentCurActive.Name = "syncGrdCtrlInstrumentCurActive";
            this.syncGrdCtrlInstrumentCurActive.Office2007ScrollBars = true;
            this.syncGrdCtrlInstrumentCurActive.Properties.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.syncGrdCtrlInstrumentCurActive.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle2.StyleInfo.CellType = "Static";
            gridRangeStyle2.StyleInfo.Font.Bold = true;
            gridRangeStyle2.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle2.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 6);
            gridRangeStyle3.StyleInfo.CellType = "Static";
            gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle3.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle4.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle4.StyleInfo.CellTipText = "View Device Options";
            gridRangeStyle4.StyleInfo.CellType = "PushButton";
            gridRangeStyle4.StyleInfo.Description = "...";
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle4.StyleInfo.ImageIndex = -1;
            gridRangeStyle4.StyleInfo.ImageList = null;
            gridRangeStyle4.StyleInfo.Text = "...";
            gridRangeStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle4.StyleInfo.VerticalScrollbar = false;
            this.syncGrdCtrlInstrumentCurActive.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4});
            this.syncGrdCtrlInstrumentCurActive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlInstrumentCurActive.RowCount = 0;
            this.syncGrdCtrlInstrumentCurActive.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 28),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 28)});
            this.syncGrdCtrlInstrumentCurActive.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.syncGrdCtrlInstrumentCurActive.Size = new System.Drawing.Size(1084, 67);
            this.syncGrdCtrlInstrumentCurActive.SmartSizeBox = false;
            this.syncGrdCtrlInstrumentCurActive.TabIndex = 0;
            this.syncGrdCtrlInstrumentCurActive.TabStop = false;
            this.syncGrdCtrlInstrumentCurActive.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlInstrumentCurActive.ColsHiding += new Syncfusion.Windows.Forms.Grid.GridRowColHidingEventHandler(this.syncGrdCtrlInstrumentCurActive_ColsHiding);
            this.syncGrdCtrlInstrumentCurActive.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.syncGrdCtrlInstrumentCurActive_ResizingColumns);
            this.syncGrdCtrlInstrumentCurActive.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInstrumentCurActive_CurrentCellKeyDown);
            this.syncGrdCtrlInstrumentCurActive.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.syncGrdCtrlInstrumentCurActive_CellButtonClicked);
            this.syncGrdCtrlInstrumentCurActive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInstrumentCurActive_KeyDown);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblRescently, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.syncGrdCtrlInstrumentRecentActive, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1084, 130);
            this.tableLayoutPanel2.TabIndex = 14;
            // 
            // syncGrdCtrlInstrumentRecentActive
            // 
            gridBaseStyle5.Name = "Row Header";
            gridBaseStyle5.StyleInfo.BaseStyle = "Header";
            gridBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.AutoSize = false;
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Black);
            gridBaseStyle6.StyleInfo.CellType = "Static";
            gridBaseStyle6.StyleInfo.Font.Bold = true;
            gridBaseStyle6.StyleInfo.Font.Facename = "Verdana";
            gridBaseStyle6.StyleInfo.Font.Italic = false;
            gridBaseStyle6.StyleInfo.Font.Size = 8.25F;
            gridBaseStyle6.StyleInfo.Font.Strikeout = false;
            gridBaseStyle6.StyleInfo.Font.Underline = false;
            gridBaseStyle6.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(142, 178, 213), System.Drawing.Color.AliceBlue);
            gridBaseStyle6.StyleInfo.WrapText = true;
            gridBaseStyle7.Name = "Standard";
            gridBaseStyle7.StyleInfo.Font.Facename = "Tahoma";
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridBaseStyle8.Name = "Header";
            gridBaseStyle8.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridBaseStyle8.StyleInfo.CellType = "Header";
            gridBaseStyle8.StyleInfo.Font.Bold = true;
            gridBaseStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(203, 199, 184), System.Drawing.Color.FromArgb(238, 234, 216));
            gridBaseStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlInstrumentRecentActive.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle5,
            gridBaseStyle6,
            gridBaseStyle7,
            gridBaseStyle8});
            this.syncGrdCtrlInstrumentRecentActive.ColCount = 8;
            this.syncGrdCtrlInstrumentRecentActive.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 302),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 30)});
            this.syncGrdCtrlInstrumentRecentActive.DefaultRowHeight = 20;
            this.syncGrdCtrlInstrumentRecentActive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGrdCtrlInstrumentRecentActive.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.syncGrdCtrlInstrumentRecentActive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.syncGrdCtrlInstrumentRecentActive.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Silver;
            this.syncGrdCtrlInstrumentRecentActive.HScrollPixel = true;
            this.syncGrdCtrlInstrumentRecentActive.Location = new System.Drawing.Point(0, 25);
            this.syncGrdCtrlInstrumentRecentActive.Margin = new System.Windows.Forms.Padding(0);
            this.syncGrdCtrlInstrumentRecentActive.Name = "syncGrdCtrlInstrumentRecentActive";
            this.syncGrdCtrlInstrumentRecentActive.Office2007ScrollBars = true;
            this.syncGrdCtrlInstrumentRecentActive.Properties.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.syncGrdCtrlInstrumentRecentActive.Properties.RowHeaders = false;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle5.StyleInfo.Font.Bold = false;
            gridRangeStyle5.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle5.StyleInfo.Font.Italic = false;
            gridRangeStyle5.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle5.StyleInfo.Font.Strikeout = false;
            gridRangeStyle5.StyleInfo.Font.Underline = false;
            gridRangeStyle5.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle6.StyleInfo.CellType = "Static";
            gridRangeStyle6.StyleInfo.Font.Bold = true;
            gridRangeStyle6.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle6.StyleInfo.Font.Italic = false;
            gridRangeStyle6.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle6.StyleInfo.Font.Strikeout = false;
            gridRangeStyle6.StyleInfo.Font.Underline = false;
            gridRangeStyle6.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle6.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(2, 6);
            gridRangeStyle7.StyleInfo.CellType = "Static";
            gridRangeStyle7.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle7.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle8.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle8.StyleInfo.CellTipText = "View Device Options";
            gridRangeStyle8.StyleInfo.CellType = "PushButton";
            gridRangeStyle8.StyleInfo.Description = "...";
            gridRangeStyle8.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle8.StyleInfo.ImageIndex = -1;
            gridRangeStyle8.StyleInfo.ImageList = null;
            gridRangeStyle8.StyleInfo.Text = "...";
            gridRangeStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle8.StyleInfo.VerticalScrollbar = false;
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle9.StyleInfo.CellTipText = "Delete from list";
            gridRangeStyle9.StyleInfo.CellType = "PushButton";
            gridRangeStyle9.StyleInfo.Description = "r";
            gridRangeStyle9.StyleInfo.Font.Bold = false;
            gridRangeStyle9.StyleInfo.Font.Facename = "Webdings";
            gridRangeStyle9.StyleInfo.Font.Italic = false;
            gridRangeStyle9.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle9.StyleInfo.Font.Strikeout = false;
            gridRangeStyle9.StyleInfo.Font.Underline = false;
            gridRangeStyle9.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle9.StyleInfo.Text = "Q";
            gridRangeStyle9.StyleInfo.TextColor = System.Drawing.Color.Red;
            gridRangeStyle9.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.syncGrdCtrlInstrumentRecentActive.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
            this.syncGrdCtrlInstrumentRecentActive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.syncGrdCtrlInstrumentRecentActive.RowCount = 0;
            this.syncGrdCtrlInstrumentRecentActive.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.syncGrdCtrlInstrumentRecentActive.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.syncGrdCtrlInstrumentRecentActive.Size = new System.Drawing.Size(1084, 105);
            this.syncGrdCtrlInstrumentRecentActive.SmartSizeBox = false;
            this.syncGrdCtrlInstrumentRecentActive.TabIndex = 0;
            this.syncGrdCtrlInstrumentRecentActive.UseRightToLeftCompatibleTextBox = true;
            this.syncGrdCtrlInstrumentRecentActive.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.syncGrdCtrlInstrumentRecentActive_CellClick);
            this.syncGrdCtrlInstrumentRecentActive.ColsHiding += new Syncfusion.Windows.Forms.Grid.GridRowColHidingEventHandler(this.syncGrdCtrlInstrumentCurActive_ColsHiding);
            this.syncGrdCtrlInstrumentRecentActive.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.syncGrdCtrlInstrumentRecentActive_ResizingColumns);
            this.syncGrdCtrlInstrumentRecentActive.PushButtonClick += new Syncfusion.Windows.Forms.Grid.GridCellPushButtonClickEventHandler(this.syncGrdCtrlInstrumentRecentActive_PushButtonClick);
            this.syncGrdCtrlInstrumentRecentActive.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInstrumentRecentActive_CurrentCellKeyDown);
            this.syncGrdCtrlInstrumentRecentActive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.syncGrdCtrlInstrumentCurActive_KeyDown);
            // 
            // splitCntrMain
            // 
            this.splitCntrMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCntrMain.Location = new System.Drawing.Point(0, 0);
            this.splitCntrMain.Name = "splitCntrMain";
            this.splitCntrMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitCntrMain.Panel1.Controls.Add(this.tblPnlTop);
            this.splitCntrMain.Panel2.Controls.Add(this.tblPnlMain);
            this.splitCntrMain.Size = new System.Drawing.Size(1084, 574);
            this.splitCntrMain.SplitterDistance = 329;
            this.splitCntrMain.TabIndex = 6;
            // 
            // tblPnlTop
            // 
            this.tblPnlTop.AutoScroll = true;
            this.tblPnlTop.BackColor = System.Drawing.Color.Transparent;
            this.tblPnlTop.ColumnCount = 2;
            this.tblPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPnlTop.Controls.Add(this.pnlInstrConfig, 1, 0);
            this.tblPnlTop.Controls.Add(this.pnlInstrmntConn, 0, 0);
            this.tblPnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlTop.GradientAngle = 90F;
            this.tblPnlTop.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.tblPnlTop.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tblPnlTop.Location = new System.Drawing.Point(0, 0);
            this.tblPnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tblPnlTop.Name = "tblPnlTop";
            this.tblPnlTop.RowCount = 1;
            this.tblPnlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlTop.Size = new System.Drawing.Size(1084, 329);
            this.tblPnlTop.TabIndex = 5;
            // 
            // pnlInstrConfig
            // 
            this.pnlInstrConfig.AutoScroll = true;
            this.pnlInstrConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInstrConfig.Controls.Add(this.groupBox4);
            this.pnlInstrConfig.Controls.Add(this.btnSave);
            this.pnlInstrConfig.Controls.Add(this.label7);
            this.pnlInstrConfig.Controls.Add(this.groupBox5);
            this.pnlInstrConfig.Controls.Add(this.groupBox6);
            this.pnlInstrConfig.Controls.Add(this.lblAccptChange);
            this.pnlInstrConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInstrConfig.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlInstrConfig.ForeColor = System.Drawing.Color.Black;
            this.pnlInstrConfig.Location = new System.Drawing.Point(545, 3);
            this.pnlInstrConfig.Name = "pnlInstrConfig";
            this.pnlInstrConfig.Padding = new System.Windows.Forms.Padding(6);
            this.pnlInstrConfig.Size = new System.Drawing.Size(536, 323);
            this.pnlInstrConfig.TabIndex = 6;
            this.pnlInstrConfig.Text = "F6000 instrument settings";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel2);
            this.groupBox4.Controls.Add(this.btnClearChannel);
            this.groupBox4.Location = new System.Drawing.Point(8, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(493, 46);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.lblMaxTime);
            this.panel2.Controls.Add(this.nUpDwnTimeToLive);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Location = new System.Drawing.Point(197, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(290, 25);
            this.panel2.TabIndex = 3;
            // 
            // lblMaxTime
            // 
            this.lblMaxTime.AutoSize = true;
            this.lblMaxTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxTime.Location = new System.Drawing.Point(3, 6);
            this.lblMaxTime.Name = "lblMaxTime";
            this.lblMaxTime.Size = new System.Drawing.Size(152, 13);
            this.lblMaxTime.TabIndex = 2;
            this.lblMaxTime.Text = "Maximum Time Allowed to Live";
            this.lblMaxTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nUpDwnTimeToLive
            // 
            this.nUpDwnTimeToLive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nUpDwnTimeToLive.Location = new System.Drawing.Point(209, 1);
            this.nUpDwnTimeToLive.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nUpDwnTimeToLive.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUpDwnTimeToLive.Name = "nUpDwnTimeToLive";
            this.nUpDwnTimeToLive.Size = new System.Drawing.Size(63, 21);
            this.nUpDwnTimeToLive.TabIndex = 0;
            this.nUpDwnTimeToLive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nUpDwnTimeToLive.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(274, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "s";
            // 
            // btnClearChannel
            // 
            this.btnClearChannel.BackColor = System.Drawing.Color.Transparent;
            this.btnClearChannel.DropDownColor = System.Drawing.Color.Black;
            this.btnClearChannel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearChannel.HasDropDown = false;
            this.btnClearChannel.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnClearChannel.HotShineColor = System.Drawing.Color.White;
            this.btnClearChannel.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClearChannel.Location = new System.Drawing.Point(4, 14);
            this.btnClearChannel.Name = "btnClearChannel";
            this.btnClearChannel.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnClearChannel.OuterBorderColor = System.Drawing.Color.White;
            this.btnClearChannel.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnClearChannel.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnClearChannel.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnClearChannel.Size = new System.Drawing.Size(178, 28);
            this.btnClearChannel.TabIndex = 1;
            this.btnClearChannel.Text = "Clear GOOSE Channels";
            this.btnClearChannel.UseVisualStyleBackColor = false;
            this.btnClearChannel.Click += new System.EventHandler(this.btnClearChannel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.DropDownColor = System.Drawing.Color.Black;
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.HasDropDown = false;
            this.btnSave.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnSave.HotShineColor = System.Drawing.Color.White;
            this.btnSave.InnerBorderColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(315, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnSave.OuterBorderColor = System.Drawing.Color.White;
            this.btnSave.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnSave.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnSave.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnSave.Size = new System.Drawing.Size(186, 28);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Accept Changes";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(176, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "F6 Instrument Settings";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rdbAcceptOnlyTestModeFalse);
            this.groupBox5.Controls.Add(this.rdbAcceptOnlyTestModeTrue);
            this.groupBox5.Controls.Add(this.rdbAcceptMsgRegardlessTestMode);
            this.groupBox5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.ForeColor = System.Drawing.Color.Black;
            this.groupBox5.Location = new System.Drawing.Point(7, 150);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(494, 137);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Message subscription mode";
            // 
            // rdbAcceptOnlyTestModeFalse
            // 
            this.rdbAcceptOnlyTestModeFalse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAcceptOnlyTestModeFalse.Location = new System.Drawing.Point(13, 89);
            this.rdbAcceptOnlyTestModeFalse.Name = "rdbAcceptOnlyTestModeFalse";
            this.rdbAcceptOnlyTestModeFalse.Size = new System.Drawing.Size(471, 42);
            this.rdbAcceptOnlyTestModeFalse.TabIndex = 2;
            this.rdbAcceptOnlyTestModeFalse.Text = "Accept only messages that have simulate bits set to false";
            this.rdbAcceptOnlyTestModeFalse.UseVisualStyleBackColor = true;
            // 
            // rdbAcceptOnlyTestModeTrue
            // 
            this.rdbAcceptOnlyTestModeTrue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAcceptOnlyTestModeTrue.Location = new System.Drawing.Point(13, 54);
            this.rdbAcceptOnlyTestModeTrue.Name = "rdbAcceptOnlyTestModeTrue";
            this.rdbAcceptOnlyTestModeTrue.Size = new System.Drawing.Size(481, 33);
            this.rdbAcceptOnlyTestModeTrue.TabIndex = 1;
            this.rdbAcceptOnlyTestModeTrue.Text = "Accept only messages that have simulate bits set to true";
            this.rdbAcceptOnlyTestModeTrue.UseVisualStyleBackColor = true;
            this.rdbAcceptOnlyTestModeTrue.CheckedChanged += new System.EventHandler(this.rdbAcceptMsgRegardlessTestMode_CheckedChanged);
            // 
            // rdbAcceptMsgRegardlessTestMode
            // 
            this.rdbAcceptMsgRegardlessTestMode.Checked = true;
            this.rdbAcceptMsgRegardlessTestMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAcceptMsgRegardlessTestMode.Location = new System.Drawing.Point(13, 18);
            this.rdbAcceptMsgRegardlessTestMode.Name = "rdbAcceptMsgRegardlessTestMode";
            this.rdbAcceptMsgRegardlessTestMode.Size = new System.Drawing.Size(481, 33);
            this.rdbAcceptMsgRegardlessTestMode.TabIndex = 0;
            this.rdbAcceptMsgRegardlessTestMode.TabStop = true;
            this.rdbAcceptMsgRegardlessTestMode.Text = "Accept messages regardless of the simulate bit value";
            this.rdbAcceptMsgRegardlessTestMode.UseVisualStyleBackColor = true;
            this.rdbAcceptMsgRegardlessTestMode.CheckedChanged += new System.EventHandler(this.rdbAcceptMsgRegardlessTestMode_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rdbUseCurrentTestMode);
            this.groupBox6.Controls.Add(this.rdbSetTestModeToTrue);
            this.groupBox6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.ForeColor = System.Drawing.Color.Black;
            this.groupBox6.Location = new System.Drawing.Point(8, 68);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(493, 82);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Message publishing mode";
            // 
            // rdbUseCurrentTestMode
            // 
            this.rdbUseCurrentTestMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbUseCurrentTestMode.Location = new System.Drawing.Point(13, 40);
            this.rdbUseCurrentTestMode.Name = "rdbUseCurrentTestMode";
            this.rdbUseCurrentTestMode.Size = new System.Drawing.Size(470, 36);
            this.rdbUseCurrentTestMode.TabIndex = 0;
            this.rdbUseCurrentTestMode.Text = "Use Current Settings of simulate bits of simulated messages";
            this.rdbUseCurrentTestMode.UseVisualStyleBackColor = true;
            // 
            // rdbSetTestModeToTrue
            // 
            this.rdbSetTestModeToTrue.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbSetTestModeToTrue.Checked = true;
            this.rdbSetTestModeToTrue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSetTestModeToTrue.Location = new System.Drawing.Point(13, 17);
            this.rdbSetTestModeToTrue.Name = "rdbSetTestModeToTrue";
            this.rdbSetTestModeToTrue.Size = new System.Drawing.Size(455, 30);
            this.rdbSetTestModeToTrue.TabIndex = 0;
            this.rdbSetTestModeToTrue.TabStop = true;
            this.rdbSetTestModeToTrue.Text = "Set simulate bits of all messages sent by  F6000 Instrument to true";
            this.rdbSetTestModeToTrue.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdbSetTestModeToTrue.UseVisualStyleBackColor = true;
            this.rdbSetTestModeToTrue.CheckedChanged += new System.EventHandler(this.rdbSetTestModeToTrue_CheckedChanged);
            // 
            // lblAccptChange
            // 
            this.lblAccptChange.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccptChange.ForeColor = System.Drawing.Color.Maroon;
            this.lblAccptChange.Location = new System.Drawing.Point(4, 290);
            this.lblAccptChange.Name = "lblAccptChange";
            this.lblAccptChange.Size = new System.Drawing.Size(305, 27);
            this.lblAccptChange.TabIndex = 0;
            this.lblAccptChange.Text = "Note: Apply changed setting by clicking 'Accept Changes' button.";
            // 
            // pnlInstrmntConn
            // 
            this.pnlInstrmntConn.AutoScroll = true;
            this.pnlInstrmntConn.BackColor = System.Drawing.Color.Transparent;
            this.pnlInstrmntConn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInstrmntConn.Controls.Add(this.panel3);
            this.pnlInstrmntConn.Controls.Add(this.tableLayoutPanel3);
            this.pnlInstrmntConn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInstrmntConn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlInstrmntConn.ForeColor = System.Drawing.Color.Black;
            this.pnlInstrmntConn.Location = new System.Drawing.Point(3, 3);
            this.pnlInstrmntConn.Name = "pnlInstrmntConn";
            this.pnlInstrmntConn.Padding = new System.Windows.Forms.Padding(6);
            this.pnlInstrmntConn.Size = new System.Drawing.Size(536, 323);
            this.pnlInstrmntConn.TabIndex = 1;
            this.pnlInstrmntConn.Text = "Instrument Details";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.ipAddInstruemntIP);
            this.panel3.Controls.Add(this.panelTool);
            this.panel3.Controls.Add(this.btnsaveName);
            this.panel3.Controls.Add(this.btnVerifyConnection);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(281, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(247, 309);
            this.panel3.TabIndex = 12;
            // 
            // ipAddInstruemntIP
            // 
            this.ipAddInstruemntIP.BackColor = System.Drawing.Color.Transparent;
            this.ipAddInstruemntIP.IPAddress = new int[] {
            1,
            0,
            0,
            0};
            this.ipAddInstruemntIP.Location = new System.Drawing.Point(15, 281);
            this.ipAddInstruemntIP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ipAddInstruemntIP.Name = "ipAddInstruemntIP";
            this.ipAddInstruemntIP.Size = new System.Drawing.Size(133, 25);
            this.ipAddInstruemntIP.TabIndex = 47;
            this.ipAddInstruemntIP.Visible = false;
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.ipTxtBox);
            this.panelTool.Controls.Add(this.cmbComPort);
            this.panelTool.Controls.Add(this.groupBox2);
            this.panelTool.Controls.Add(this.txtName);
            this.panelTool.Controls.Add(this.rdbLan);
            this.panelTool.Controls.Add(this.label2);
            this.panelTool.Controls.Add(this.rdbSerial);
            this.panelTool.Controls.Add(this.label3);
            this.panelTool.Controls.Add(this.label4);
            this.panelTool.Location = new System.Drawing.Point(15, 8);
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(216, 162);
            this.panelTool.TabIndex = 12;
            // 
            // ipTxtBox
            // 
            this.ipTxtBox.BackColor = System.Drawing.Color.Transparent;
            this.ipTxtBox.Location = new System.Drawing.Point(16, 94);
            this.ipTxtBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ipTxtBox.Name = "ipTxtBox";
            this.ipTxtBox.Size = new System.Drawing.Size(195, 23);
            this.ipTxtBox.TabIndex = 11;
            // 
            // cmbComPort
            // 
            this.cmbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPort.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Location = new System.Drawing.Point(22, 50);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(170, 21);
            this.cmbComPort.TabIndex = 1;
            this.cmbComPort.DropDown += new System.EventHandler(this.cmbComPort_DropDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnUodate);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(-5, 205);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 100);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Connect using";
            // 
            // btnUodate
            // 
            this.btnUodate.BackColor = System.Drawing.Color.Transparent;
            this.btnUodate.DropDownColor = System.Drawing.Color.Black;
            this.btnUodate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUodate.HasDropDown = false;
            this.btnUodate.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnUodate.HotShineColor = System.Drawing.Color.White;
            this.btnUodate.Image = global::Obsaro.Properties.Resources._1249642943_page_save;
            this.btnUodate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUodate.InnerBorderColor = System.Drawing.Color.Black;
            this.btnUodate.Location = new System.Drawing.Point(182, 205);
            this.btnUodate.Name = "btnUodate";
            this.btnUodate.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnUodate.OuterBorderColor = System.Drawing.Color.White;
            this.btnUodate.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnUodate.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnUodate.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnUodate.Size = new System.Drawing.Size(34, 26);
            this.btnUodate.TabIndex = 7;
            this.btnUodate.Text = "   Update";
            this.btnUodate.UseVisualStyleBackColor = false;
            this.btnUodate.Visible = false;
            this.btnUodate.Click += new System.EventHandler(this.btnUodate_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(23, 138);
            this.txtName.MaxLength = 10;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(169, 21);
            this.txtName.TabIndex = 8;
            // 
            // rdbLan
            // 
            this.rdbLan.AutoSize = true;
            this.rdbLan.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbLan.Location = new System.Drawing.Point(103, 3);
            this.rdbLan.Name = "rdbLan";
            this.rdbLan.Size = new System.Drawing.Size(110, 17);
            this.rdbLan.TabIndex = 2;
            this.rdbLan.Text = "Lan connection";
            this.rdbLan.UseVisualStyleBackColor = true;
            this.rdbLan.CheckedChanged += new System.EventHandler(this.rdbLan_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(19, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Name";
            // 
            // rdbSerial
            // 
            this.rdbSerial.AutoSize = true;
            this.rdbSerial.Checked = true;
            this.rdbSerial.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSerial.Location = new System.Drawing.Point(4, 3);
            this.rdbSerial.Name = "rdbSerial";
            this.rdbSerial.Size = new System.Drawing.Size(85, 17);
            this.rdbSerial.TabIndex = 0;
            this.rdbSerial.TabStop = true;
            this.rdbSerial.Text = "Serial port";
            this.rdbSerial.UseVisualStyleBackColor = true;
            this.rdbSerial.CheckedChanged += new System.EventHandler(this.rdbSerial_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(19, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IP Address";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(19, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Port No. ";
            // 
            // btnsaveName
            // 
            this.btnsaveName.BackColor = System.Drawing.Color.Transparent;
            this.btnsaveName.DropDownColor = System.Drawing.Color.Black;
            this.btnsaveName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsaveName.HasDropDown = false;
            this.btnsaveName.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnsaveName.HotShineColor = System.Drawing.Color.White;
            this.btnsaveName.Image = global::Obsaro.Properties.Resources.save;
            this.btnsaveName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsaveName.InnerBorderColor = System.Drawing.Color.Black;
            this.btnsaveName.Location = new System.Drawing.Point(34, 214);
            this.btnsaveName.Name = "btnsaveName";
            this.btnsaveName.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnsaveName.OuterBorderColor = System.Drawing.Color.White;
            this.btnsaveName.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnsaveName.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnsaveName.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnsaveName.Size = new System.Drawing.Size(176, 28);
            this.btnsaveName.TabIndex = 7;
            this.btnsaveName.Text = "   Save";
            this.btnsaveName.UseVisualStyleBackColor = false;
            this.btnsaveName.Click += new System.EventHandler(this.btnsaveName_Click);
            // 
            // btnVerifyConnection
            // 
            this.btnVerifyConnection.BackColor = System.Drawing.Color.Transparent;
            this.btnVerifyConnection.DropDownColor = System.Drawing.Color.Black;
            this.btnVerifyConnection.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerifyConnection.HasDropDown = false;
            this.btnVerifyConnection.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnVerifyConnection.HotShineColor = System.Drawing.Color.White;
            this.btnVerifyConnection.Image = global::Obsaro.Properties.Resources.verification;
            this.btnVerifyConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerifyConnection.InnerBorderColor = System.Drawing.Color.Black;
            this.btnVerifyConnection.Location = new System.Drawing.Point(34, 176);
            this.btnVerifyConnection.Name = "btnVerifyConnection";
            this.btnVerifyConnection.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnVerifyConnection.OuterBorderColor = System.Drawing.Color.White;
            this.btnVerifyConnection.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnVerifyConnection.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnVerifyConnection.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnVerifyConnection.Size = new System.Drawing.Size(176, 28);
            this.btnVerifyConnection.TabIndex = 7;
            this.btnVerifyConnection.Text = "   Verify Connection";
            this.btnVerifyConnection.UseVisualStyleBackColor = false;
            this.btnVerifyConnection.Click += new System.EventHandler(this.btnVerifyConnection_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.gridAvailableDevList, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(275, 309);
            this.tableLayoutPanel3.TabIndex = 11;
            // 
            // gridAvailableDevList
            // 
            this.gridAvailableDevList.AllowUserToAddRows = false;
            this.gridAvailableDevList.AllowUserToDeleteRows = false;
            this.gridAvailableDevList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.gridAvailableDevList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAvailableDevList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAvailableDevList.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridAvailableDevList.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAvailableDevList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridAvailableDevList.ColumnHeadersHeight = 28;
            this.gridAvailableDevList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridAvailableDevList.ColumnHeaderTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.gridAvailableDevList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column1});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAvailableDevList.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridAvailableDevList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAvailableDevList.EnableHeadersVisualStyles = false;
            this.gridAvailableDevList.GridColor = System.Drawing.Color.Silver;
            this.gridAvailableDevList.GridHeaderColorBottom = System.Drawing.Color.FromArgb(142, 178, 213);
            this.gridAvailableDevList.GridHeaderColorTop = System.Drawing.Color.AliceBlue;
            this.gridAvailableDevList.Location = new System.Drawing.Point(0, 20);
            this.gridAvailableDevList.Margin = new System.Windows.Forms.Padding(0);
            this.gridAvailableDevList.MultiSelect = false;
            this.gridAvailableDevList.Name = "gridAvailableDevList";
            this.gridAvailableDevList.RowHeadersVisible = false;
            this.gridAvailableDevList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAvailableDevList.Size = new System.Drawing.Size(275, 223);
            this.gridAvailableDevList.TabIndex = 11;
            this.gridAvailableDevList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAvailableDevList_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Instrument";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Address";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 2F;
            this.Column1.HeaderText = "ISDefault";
            this.Column1.MinimumWidth = 2;
            this.Column1.Name = "Column1";
            this.Column1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnEditClick);
            this.panel1.Controls.Add(this.ckbSetDefaultInstrmnt);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 245);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(275, 62);
            this.panel1.TabIndex = 10;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.DropDownColor = System.Drawing.Color.Black;
            this.btnNew.HasDropDown = false;
            this.btnNew.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnNew.HotShineColor = System.Drawing.Color.White;
            this.btnNew.Image = global::Obsaro.Properties.Resources._1249642547_16_square_blue_add;
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.InnerBorderColor = System.Drawing.Color.Black;
            this.btnNew.Location = new System.Drawing.Point(3, 29);
            this.btnNew.Name = "btnNew";
            this.btnNew.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnNew.OuterBorderColor = System.Drawing.Color.White;
            this.btnNew.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnNew.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnNew.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnNew.Size = new System.Drawing.Size(72, 28);
            this.btnNew.TabIndex = 13;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEditClick
            // 
            this.btnEditClick.BackColor = System.Drawing.Color.Transparent;
            this.btnEditClick.DropDownColor = System.Drawing.Color.Black;
            this.btnEditClick.HasDropDown = false;
            this.btnEditClick.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnEditClick.HotShineColor = System.Drawing.Color.White;
            this.btnEditClick.Image = global::Obsaro.Properties.Resources._71;
            this.btnEditClick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditClick.InnerBorderColor = System.Drawing.Color.Black;
            this.btnEditClick.Location = new System.Drawing.Point(79, 29);
            this.btnEditClick.Name = "btnEditClick";
            this.btnEditClick.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnEditClick.OuterBorderColor = System.Drawing.Color.White;
            this.btnEditClick.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnEditClick.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnEditClick.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnEditClick.Size = new System.Drawing.Size(84, 28);
            this.btnEditClick.TabIndex = 12;
            this.btnEditClick.Text = "Edit";
            this.btnEditClick.UseVisualStyleBackColor = false;
            this.btnEditClick.Click += new System.EventHandler(this.btnEditClick_Click);
            // 
            // ckbSetDefaultInstrmnt
            // 
            this.ckbSetDefaultInstrmnt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbSetDefaultInstrmnt.Location = new System.Drawing.Point(3, 4);
            this.ckbSetDefaultInstrmnt.Name = "ckbSetDefaultInstrmnt";
            this.ckbSetDefaultInstrmnt.Size = new System.Drawing.Size(118, 31);
            this.ckbSetDefaultInstrmnt.TabIndex = 1;
            this.ckbSetDefaultInstrmnt.Text = "Set as Default";
            this.ckbSetDefaultInstrmnt.UseVisualStyleBackColor = true;
            this.ckbSetDefaultInstrmnt.CheckedChanged += new System.EventHandler(this.ckbSetDefaultInstrmnt_CheckedChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.DropDownColor = System.Drawing.Color.Black;
            this.btnDelete.HasDropDown = false;
            this.btnDelete.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnDelete.HotShineColor = System.Drawing.Color.White;
            this.btnDelete.Image = global::Obsaro.Properties.Resources.delete;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.InnerBorderColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(168, 29);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnDelete.OuterBorderColor = System.Drawing.Color.White;
            this.btnDelete.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnDelete.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnDelete.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnDelete.Size = new System.Drawing.Size(102, 28);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(269, 20);
            this.label8.TabIndex = 2;
            this.label8.Text = "Maximum Time Allowed to Live";
            // 
            // lblActiveInstrument
            // 
            this.lblActiveInstrument.AutoSize = true;
            this.lblActiveInstrument.BackColor = System.Drawing.Color.Transparent;
            this.lblActiveInstrument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActiveInstrument.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveInstrument.GradientAngle = 90F;
            this.lblActiveInstrument.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblActiveInstrument.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblActiveInstrument.Location = new System.Drawing.Point(0, 20);
            this.lblActiveInstrument.Margin = new System.Windows.Forms.Padding(0);
            this.lblActiveInstrument.Name = "lblActiveInstrument";
            this.lblActiveInstrument.Size = new System.Drawing.Size(1084, 20);
            this.lblActiveInstrument.TabIndex = 9;
            this.lblActiveInstrument.Text = "Instrument activity";
            this.lblActiveInstrument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRescently
            // 
            this.lblRescently.AutoSize = true;
            this.lblRescently.BackColor = System.Drawing.Color.Transparent;
            this.lblRescently.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRescently.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRescently.GradientAngle = 90F;
            this.lblRescently.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.lblRescently.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.lblRescently.Location = new System.Drawing.Point(0, 0);
            this.lblRescently.Margin = new System.Windows.Forms.Padding(0);
            this.lblRescently.Name = "lblRescently";
            this.lblRescently.Size = new System.Drawing.Size(1084, 25);
            this.lblRescently.TabIndex = 0;
            this.lblRescently.Text = "Recently Active";
            this.lblRescently.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.GradientAngle = 90F;
            this.label6.GradientFirstColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.label6.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1081, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "Instrument Activity";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmInstrumentConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1084, 574);
            this.Controls.Add(this.splitCntrMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInstrumentConfig";
            this.Text = "Instrument Configuration";
            this.Load += new System.EventHandler(this.frmGridCOnfig_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tblPnlMain.ResumeLayout(false);
            this.tblPnlMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInstrumentCurActive)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncGrdCtrlInstrumentRecentActive)).EndInit();
            this.splitCntrMain.Panel1.ResumeLayout(false);
            this.splitCntrMain.Panel2.ResumeLayout(false);
            this.splitCntrMain.ResumeLayout(false);
            this.tblPnlTop.ResumeLayout(false);
            this.pnlInstrConfig.ResumeLayout(false);
            this.pnlInstrConfig.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDwnTimeToLive)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.pnlInstrmntConn.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelTool.ResumeLayout(false);
            this.panelTool.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailableDevList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #region [User Code]
        public static bool bConnStatus = true;
        /// <summary>
        /// Reads the radio button at call time, so callers see the current choice rather than a
        /// saved one.
        /// </summary>
        public bool IsSerialConnected { get { return rdbSerial.Checked; } }
        /// <summary>
        /// Returns the combo text, which is empty when no port is listed or selected.
        /// </summary>
        public string ComPort { get { return cmbComPort.Text; } }

        /// <summary>
        /// English fallbacks. SetCultureInfo overwrites these and the empty strings below from the
        /// language resource, so a lookup that fails part way leaves the later ones at their
        /// initial values.
        /// </summary>
        private string sMsgValidIPAddress = "Please enter a valid IP Address";
        string sMsgValidCOMAddress = "Please select a valid Port No";

        /// <summary>
        /// The serial and LAN captions are filled by SetCultureInfo and applied to the radio
        /// buttons both there and in ActionOnLoad.
        /// </summary>
        string confugsuc = "", serial = "", Lan = "";
        string sAcceptChaangesMsg = "";
        /// <summary>
        /// Name of the row being edited. btnEditClick_Click sets it and clears it on cancel, and it
        /// is empty outside edit mode; btnsaveName_Click uses it for clash checks, the key swap and
        /// the GN/GP rename.
        /// </summary>
        private string m_sBeforeEdit = "";
        private string sInstrSelmsg = "";
        private string sSavedMsg = "";
        private string sAddressExsitMsg = "";
        private string sNameExistMsg = "";
        private string sFilenameMsg = "";
        private string sCommaMsg = " Comma is not allowed in Device name";
        private string sNameAssignedMsg = "The name is assigned for another instrument, Do you want to overwrite it?";
        private string sConnErrMsg = "Could not connect to";
        private string sDevAddrMsg = "device address";
        private string sHrtBtMsg = "Could not set Heart beat to";
        private string sGNDwnldErrMsg = "Error in uploading GN to";
        private string sGNDwnldSuccMsg = "Successfully uploaded GN to";
        private string sDataseterrMsg = "\tError in uploading Dataset to";
        private string sDatasetSuccMsg = "Successfully uploaded Dataset to";
        private string sGPDwnldErrMsg = "Error in uploading GP to";
        private string sGPDwnldSuccMsg = "Successfully uploaded GP to";
        /// <summary>
        /// Tooltip texts for the option and delete push-button columns, read from the resource file
        /// before the button styles are applied.
        /// </summary>
        private string sOptionToolTip = "";
        private string sDeleteInstrumentToolTip = "";
        /// <summary>
        /// Text shown by the active grid's column 7 button. It is set by the last verification that
        /// updated the grid and is empty before any.
        /// </summary>
        private string sOption = "";
        private string chnlcleared = "";
        private string chanlresetfailed = "";

        /// <summary>
        /// Order matters here. Controls must exist before SetCultureInfo sets their text, and
        /// SetCultureInfo must run before ActionOnLoad, which reads the localized captions and
        /// tooltip strings. All grid loading happens here, so the Load handler only deals with
        /// layout and tooltips.
        /// </summary>
        public frmInstrumentConfig(GlobalVariables globalVars)
        {
            m_GlobalVars = globalVars;
            InitializeComponent();
            SetCultureInfo();
            ActionOnLoad();
        }

        private void ActionOnLoad()
        {
            try
            {
                // Empties the hidden four-part address box before any saved address is copied into
                // it.
                ipAddInstruemntIP.ClearFleids();
                // Uses the same 5 to 1000 range as the designer. The 120 is only a starting value;
                // GetInstrumentSettings replaces it with the stored heartbeat.
                nUpDwnTimeToLive.Maximum = 1000;
                nUpDwnTimeToLive.Minimum = 5;
                nUpDwnTimeToLive.Value = 120;
                // Lists the serial ports before any recent or saved instrument tries to select one
                // in the combo.
                GetAllComPort();
                rdbSerial.Text = serial;
                rdbLan.Text = Lan;
                // load grid 2
                GridConfig.ReadCurrentConfiguration(syncGrdCtrlInstrumentCurActive, "InstrumentCurrentlyActive");
                GridConfig.AdjustWidth(syncGrdCtrlInstrumentCurActive, 5);
                lblActiveInstrument.Text = GStaticVars.CurrentlyActive;
                // Row 0 is the header row of both Syncfusion grids, and data starts at row 1. This
                // caption replaces the blank column 1 header that SetCultureInfo wrote, because
                // this method runs after it.
                syncGrdCtrlInstrumentCurActive[0, 1].Text = "Sl.No";
                syncGrdCtrlInstrumentCurActive[0, 2].Text = GStaticVars.Connection;
                syncGrdCtrlInstrumentCurActive[0, 3].Text = GStaticVars.BasicModel;
                syncGrdCtrlInstrumentCurActive[0, 4].Text = GStaticVars.Status;
                syncGrdCtrlInstrumentCurActive[0, 5].Text = GStaticVars.FirmwareBuild;
                syncGrdCtrlInstrumentCurActive[0, 6].Text = GStaticVars.Option;
                syncGrdCtrlInstrumentCurActive[0, 7].Text = "Display Details";

                // load grid 1
                lblRescently.Text = GStaticVars.RecentlyActive;
                syncGrdCtrlInstrumentRecentActive[0, 1].Text = "Sl.No";
                syncGrdCtrlInstrumentRecentActive[0, 2].Text = GStaticVars.Connection;
                syncGrdCtrlInstrumentRecentActive[0, 3].Text = GStaticVars.BasicModel;
                syncGrdCtrlInstrumentRecentActive[0, 4].Text = GStaticVars.Status;
                syncGrdCtrlInstrumentRecentActive[0, 5].Text = GStaticVars.FirmwareBuild;
                syncGrdCtrlInstrumentRecentActive[0, 6].Text = GStaticVars.Option;
                syncGrdCtrlInstrumentRecentActive[0, 7].Text = "Display Details";
                syncGrdCtrlInstrumentRecentActive[0, 8].Text = "Delete";

                // Re-applies the push-button styles that SetCultureInfo already set: column 7 for
                // option details on both grids, and column 8 for deletion on the recent grid.
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentCurActive, 7, sOptionToolTip, false);
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentRecentActive, 7, sOptionToolTip, false);
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentRecentActive, 8, sDeleteInstrumentToolTip, true);

                GridConfig.ReadCurrentConfiguration(syncGrdCtrlInstrumentRecentActive, "InstrumentRecentlyActive");
                GridConfig.AdjustWidth(syncGrdCtrlInstrumentRecentActive, 6);
                // Called before FillRescentOpenInstrument, which reads
                // GStaticVars._RescentlyOpenInstruments to build the recent grid.
                m_GlobalVars._ApplicationSettings.GeRecentlyActiveInstruments();
                FillRescentOpenInstrument();

                // load grid 2
                FillSavedDevices();

                // When recent history exists, its first row preselects the connection controls.
                // Column 1's tag holds the record's first field, and '_COM' in it marks a serial
                // entry. Otherwise the column 2 text is split on dots and copied only when it has
                // exactly four parts.
                if (syncGrdCtrlInstrumentRecentActive.RowCount > 0)
                {
                    syncGrdCtrlInstrumentRecentActive.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1));
                    // A null tag throws here, and the outer catch then skips the rest of the
                    // setup, including GetInstrumentSettings.
                    if (syncGrdCtrlInstrumentRecentActive[1, 1].Tag.ToString().Contains("_COM"))
                    {
                        rdbSerial.Checked = true;
                        cmbComPort.Text = syncGrdCtrlInstrumentRecentActive[1, 2].Text;
                        ipAddInstruemntIP.Enabled = false;
                    }
                    else
                    {
                        rdbLan.Checked = true;
                        if (syncGrdCtrlInstrumentRecentActive[1, 2].Text.Contains("."))
                        {
                            string[] strIPs = syncGrdCtrlInstrumentRecentActive[1, 2].Text.Split('.');
                            if (strIPs.Length == 4)
                            {
                                ipAddInstruemntIP.IPValue1.Text = strIPs[0];
                                ipAddInstruemntIP.IPValue2.Text = strIPs[1];
                                ipAddInstruemntIP.IPValue3.Text = strIPs[2];
                                ipAddInstruemntIP.IPValue4.Text = strIPs[3];
                            }
                        }
                        cmbComPort.Enabled = false;
                    }
                }
                // Loads the heartbeat and message modes from the settings file into the right-hand
                // panel.
                GetInstrumentSettings();
                // Called directly because rdbSerial starts checked, and setting Checked to true
                // again raises no CheckedChanged. This call makes sure exactly one of the port
                // combo and the address box is enabled.
                rdbSerial_CheckedChanged(null, null);
                // Connection fields stay locked until New or Edit is pressed.
                panelTool.Enabled = false;
                btnsaveName.Enabled = false;
            }
            catch (Exception excp)
            {
                // Any failure is only logged. Steps after the failing one are skipped and the form
                // still opens.
                LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
            }
        }


        /// <summary>
        /// Rebuilds the port list from the ports the system reports and selects the first one.
        /// Every call, including each drop-down opening, therefore resets the selection to index 0.
        /// With no ports the index stays at -1, which ValidateFields and the verify handler treat
        /// as no port.
        /// </summary>
        private void GetAllComPort()
        {

            try
            {
                cmbComPort.Items.Clear();
                string[] sAllComPorts = System.IO.Ports.SerialPort.GetPortNames();
                if (sAllComPorts != null)
                {
                    foreach (string port in sAllComPorts)
                    {
                        cmbComPort.Items.Add(port);
                    }
                    if (cmbComPort.Items.Count > 0)
                    {
                        cmbComPort.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
                // If the port query throws, the list falls back to COM1 through COM32 and the
                // first entry is selected.
                cmbComPort.Items.Clear();
                for (int iSportCount = 1; iSportCount <= 32; iSportCount++)
                {
                    cmbComPort.Items.Add("COM" + iSportCount.ToString());
                }
                cmbComPort.SelectedIndex = 0;
            }
        }

        // start of collecting Values in grid

        // Fill AvailableGrid Function
        public void collectGridValue_Onload()
        {
            // Seeds the name-to-address dictionary with a fixed built-in instrument. It then adds
            // every grid row whose name (column 0) is missing, with its address (column 1). Names
            // already present keep their old address, unlike FillSavedDevices, which overwrites
            // them.
            if (!m_GlobalVars._InstrumentIPList.ContainsKey("F6150"))
            {
                m_GlobalVars._InstrumentIPList.Add("F6150", "10.1.3.1");
            }

            for (int i = 0; gridAvailableDevList.Rows.Count > i; i++)
            {
                if (!m_GlobalVars._InstrumentIPList.ContainsKey(gridAvailableDevList[0, i].Value.ToString()))
                {
                    m_GlobalVars._InstrumentIPList.Add(gridAvailableDevList[0, i].Value.ToString(), gridAvailableDevList[1, i].Value.ToString());
                }
            }
        }

        // addition of tooltips
        private void setToolTips()
        {
            // Creates a fresh balloon tooltip on each call. It appears after 1000 ms, stays 5000
            // ms and reappears after 500 ms when moving between controls. The texts are English
            // literals.
            ToolTip toolTipPush = new ToolTip();
            toolTipPush.UseFading = true;
            toolTipPush.UseAnimation = true;
            toolTipPush.IsBalloon = true;
            toolTipPush.ShowAlways = true;
            toolTipPush.AutoPopDelay = 5000;
            toolTipPush.InitialDelay = 1000;
            toolTipPush.ReshowDelay = 500;
            toolTipPush.SetToolTip(btnNew, "Add new configuration details");
            toolTipPush.SetToolTip(btnEditClick, "Edit/ Cancel selected configuration details");
            toolTipPush.SetToolTip(btnDelete, "Delete selected configuration");
            toolTipPush.SetToolTip(btnClearChannel, "Will clear all the GOOSE channels configured for F6 input/ output");
            toolTipPush.SetToolTip(btnSave, "Apply changes to the F6150 Instrument settings");
            toolTipPush.SetToolTip(ckbSetDefaultInstrmnt, "Set the selected configuration as default instrument");
            toolTipPush.SetToolTip(txtName, "Enter a name for the configuring instrument");
            toolTipPush.SetToolTip(btnVerifyConnection, "Verify the communication of current instrument configuration with application");
            toolTipPush.SetToolTip(btnsaveName, "Save current instrument configuration and add to instrument list");
            toolTipPush.SetToolTip(rdbSerial, "Communciation using Serial RS232 communication protocol");
            toolTipPush.SetToolTip(rdbLan, "Communciation using Ethernet");
            toolTipPush.SetToolTip(cmbComPort, "Select COM port for communication");
            toolTipPush.SetToolTip(ipAddInstruemntIP, "Enter IP address");
        }
        /// <summary>
        /// Setting Dock to None and back to Fill makes the device grid recompute its bounds once
        /// the form loads.
        /// </summary>
        private void frmGridCOnfig_Load(object sender, EventArgs e)
        {
            gridAvailableDevList.Dock = DockStyle.None; 
            gridAvailableDevList.Dock = DockStyle.Fill;
            // Tooltips are English only, so other languages get none.
            if (GStaticVars.sSelectedLanguageVal == "EN")
            {
                setToolTips();
            }
        }

        // end of fill AvailableDevice

        // Start of GetInstrumentSettings
        public void GetInstrumentSettings()
        {
            try
            {
                // Cleared first so the radio changes below do not count as user edits. It is set
                // again only when a settings node is found.
                this.loadingFinish = false;
                XmlDocument xdoc = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();
                // local-name() matches the GlobalSetting/InstrumentSettings elements whatever XML
                // namespace the file uses.
                XmlNode tmpNode = xdoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                // Save starts disabled and valueChanged cleared, since the controls are about to
                // show stored values.
                this.m_GlobalVars.valueChanged = this.btnSave.Enabled = false;
                // A missing node causes the settings file to be deleted and read again. If the
                // node is still missing, nothing is loaded, loadingFinish stays false, and later
                // radio changes cannot enable Save.
                if (tmpNode == null)
                {
                    if (File.Exists(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                    {
                        File.Delete(GStaticVars.AppDataPath + "\\GlobalSettings.cfg");
                    }
                    xdoc = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();
                    tmpNode = xdoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                }
                if (tmpNode != null)
                {
                    // Empty attributes fall back to heartbeat 120, publishing mode 1 and
                    // subscription mode 0. A missing attribute throws a NullReferenceException,
                    // which the catch logs, leaving the controls unchanged.
                    string tmpHeartBeat = tmpNode.Attributes["HeartBeat"].Value.Length == 0 ? "120" : tmpNode.Attributes["HeartBeat"].Value;
                    string tmpPubMode = tmpNode.Attributes["MsgPublishingMode"].Value.Length == 0 ? "1" : tmpNode.Attributes["MsgPublishingMode"].Value;
                    string tmpSubMode = tmpNode.Attributes["MsgSubscriptionMode"].Value.Length == 0 ? "0" : tmpNode.Attributes["MsgSubscriptionMode"].Value;
                    // The subscription code is parsed to an int for InstrumntTestModeBit. Text
                    // that is not an integer makes Int32.Parse throw before any control is set.
                    m_GlobalVars.InstrumntTestModeBit = tmpSubMode.Length == 0 ? -1 : Int32.Parse(tmpSubMode);
                    // The chain assigns right to left, so InstrumntHeartBeat takes the parsed
                    // value before the spinner does. The spinner throws for values outside 5 to
                    // 1000: a stored 2000 is kept in the global value, but the spinner keeps its
                    // old value and the modes below are not loaded.
                    nUpDwnTimeToLive.Value = m_GlobalVars.InstrumntHeartBeat = Int32.Parse(tmpHeartBeat.Length == 0 ? "10" : tmpHeartBeat);
                    // Publishing mode '1' checks set-to-true and '2' checks use-current. Any other
                    // value leaves both radios as they are.
                    if (tmpPubMode == "1")
                        rdbSetTestModeToTrue.Checked = true;
                    else if (tmpPubMode == "2")
                        rdbUseCurrentTestMode.Checked = true;


                    // Subscription codes: '-1' accepts all, '1' accepts only simulate true, and
                    // '0' accepts only simulate false. Other numeric codes fall back to accept
                    // all.
                    if (tmpSubMode == "-1")
                        rdbAcceptMsgRegardlessTestMode.Checked = true;
                    else if (tmpSubMode == "1")
                        rdbAcceptOnlyTestModeTrue.Checked = true;
                    else if (tmpSubMode == "0")
                        rdbAcceptOnlyTestModeFalse.Checked = true;
                    else
                        rdbAcceptMsgRegardlessTestMode.Checked = true;
                    this.loadingFinish = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        //End of GetInstrumentSettings

        // Start of FillSavedDevices
        public void FillSavedDevices()
        {
            try
            {
                // Reloads the saved instruments before the grid is rebuilt from
                // GStaticVars._SavedDevices.
                m_GlobalVars._ApplicationSettings.GetAvailableInstrument();
                gridAvailableDevList.Rows.Clear();
                // Keys have the form 'SavedDevice,<name>', and the second comma-separated part is
                // shown as the name, e.g. 'SavedDevice,Bay1' gives 'Bay1'. A name containing its
                // own comma would be cut at it, which is why ValidateFields and the verify handler
                // refuse commas.
                foreach (KeyValuePair<string, string> oDevice in GStaticVars._SavedDevices)
                {
                    gridAvailableDevList.Rows.Add();
                    gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value = oDevice.Key.Split(',')[1];
                    gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[1].Value = oDevice.Value;

                    // Keeps m_GlobalVars._InstrumentIPList in step: an existing name gets the
                    // saved address if it differs, and a new name is added.
                    if (m_GlobalVars._InstrumentIPList.ContainsKey(gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value.ToString()))
                    {
                        if (m_GlobalVars._InstrumentIPList[gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value.ToString()] != oDevice.Value)
                        {
                            m_GlobalVars._InstrumentIPList[gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value.ToString()] = oDevice.Value;
                        }
                    }
                    else
                    {
                        m_GlobalVars._InstrumentIPList.Add(gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value.ToString(), oDevice.Value);
                    }
                    // Hidden column 2 marks the default instrument with '1' and all others with
                    // '0'. gridAvailableDevListSelected and the default checkbox handler read this
                    // marker.
                    if (gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value.ToString().Equals(m_GlobalVars.DefaultInstrumentName))
                    {
                        gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[2].Value = "1";
                    }
                    else
                    {
                        gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[2].Value = "0";
                        // Styling errors are ignored so they do not stop the list from filling.
                        try
                        {
                            gridAvailableDevList[0, 2].Style.BackColor = Color.Gainsboro;
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        // End of FillSavedDevices

        //Rescently Open Instrument
        private void FillRescentOpenInstrument()
        {



            try
            {
                // Shows a wait cursor during the rebuild. The cursor is restored after the try
                // block, so a logged failure still resets it.
                this.Cursor = Cursors.WaitCursor;
                m_RescentlyOpenInstruments = GStaticVars._RescentlyOpenInstruments;
                // Clears the grid and rebuilds it from the start. Serial numbers run from 1
                // because row 0 is the header.
                syncGrdCtrlInstrumentRecentActive.RowCount = 0;
                string[] sInstrumentsList;
                string sActualName = "";
                for (int i = 0; i < m_RescentlyOpenInstruments.Count; i++)
                {
                    try
                    {
                        // Each record is split on '|' and needs at least eight fields. Field 0 is
                        // a key, field 2 the port or address, fields 3 to 6 fill the model,
                        // status, firmware and option columns, and field 7 holds the option
                        // details shown by column 7's button.
                        sInstrumentsList = m_RescentlyOpenInstruments[i].ToString().Split('|');
                        // Display name: the part after the comma in field 0 when that exists and
                        // is non-empty, otherwise the address. For example, field 0 'Dev,Bay1'
                        // shows 'Bay1', while 'Dev,' or a field without a comma shows field 2.
                        sActualName = sInstrumentsList[0].Contains(",") ? (sInstrumentsList[0].Split(',')[1] == "" ? sInstrumentsList[2] : sInstrumentsList[0].Split(',')[1]) : sInstrumentsList[2];
                        // The row is added before the fields are read, so a record with too few
                        // fields throws and leaves a partly filled row. The inner catch logs it
                        // and the loop moves on to the next record.
                        syncGrdCtrlInstrumentRecentActive.RowCount = syncGrdCtrlInstrumentRecentActive.RowCount + 1;
                        // Field 0 goes in column 1's tag, where '_COM' later marks a serial entry.
                        // The address goes in column 2's tag and the option details in column 6's
                        // tag; the click and delete handlers read these tags back.
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 1].Tag = sInstrumentsList[0];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 1].CellValue = syncGrdCtrlInstrumentRecentActive.RowCount;
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 2].Text = sActualName;
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 2].Tag = sInstrumentsList[2];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 3].Text = sInstrumentsList[3];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 4].Text = sInstrumentsList[4];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 5].Text = sInstrumentsList[5];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 6].Text = sInstrumentsList[6];
                        syncGrdCtrlInstrumentRecentActive[syncGrdCtrlInstrumentRecentActive.RowCount, 6].Tag = sInstrumentsList[7];
                    }
                    catch (Exception expInstrumntList)
                    {
                        LogUtils.Instance.WriteToLog(expInstrumntList.Message + "\t" + expInstrumntList.StackTrace);
                    }
                }
                // More than 20 rows makes the settings store trim its saved history to 20. The
                // grid built here is not shortened.
                if (syncGrdCtrlInstrumentRecentActive.RowCount > 20)
                {
                    m_GlobalVars._ApplicationSettings.DeleteRecentActInstruments(20);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            this.Cursor = Cursors.Default;
        }

        public void SetCultureInfo()
        {
            try
            {

                // The resource base name comes from GStaticVars for this form and is resolved from
                // frmParent's assembly. If the resource cannot be found, a GetString call throws,
                // the catch logs it, and every later string keeps its initial value.
                string sLangXmlPath = GStaticVars.GetLanguageResourceFile("frmInstrumentConfig");
                rm = new System.Resources.ResourceManager(sLangXmlPath, typeof(frmParent).Assembly);

                label8.Text = rm.GetString("String2");
                groupBox2.Text = rm.GetString("String3");
                btnVerifyConnection.Text = rm.GetString("String4");
                btnClearChannel.Text = rm.GetString("String6");
                label6.Text = rm.GetString("String7");
                sMsgValidIPAddress = rm.GetString("MsgValidIPAddress");
                btnSave.Text = rm.GetString("AcceptChanges");
                rdbSetTestModeToTrue.Text = rm.GetString("MsgPublshMode1");
                rdbUseCurrentTestMode.Text = rm.GetString("MsgPublshMode2");
                rdbAcceptMsgRegardlessTestMode.Text = rm.GetString("MsgSubMode1");
                rdbAcceptOnlyTestModeTrue.Text = rm.GetString("MsgSubMode2");
                rdbAcceptOnlyTestModeFalse.Text = rm.GetString("MsgSubMode3");
                groupBox6.Text = rm.GetString("Messagepublishingmode");
                groupBox5.Text = rm.GetString("MessageSubmode");


                label7.Text = rm.GetString("f6InstSetting");
                // confugsuc and sAcceptChaangesMsg both take the same 'successfulconfig' resource
                // string.
                confugsuc = rm.GetString("successfulconfig");
                serial = rm.GetString("serial");
                Lan = rm.GetString("Lan");
                chnlcleared = rm.GetString("chnlcleared");
                chanlresetfailed = rm.GetString("chanlresetfailed");
                sAcceptChaangesMsg = rm.GetString("successfulconfig");
                btnSave.Text = rm.GetString("AcceptChanges");

                sOptionToolTip = rm.GetString("OptionsToolTip");
                sDeleteInstrumentToolTip = rm.GetString("DeleteInstrTlTip");
                lblMaxTime.Text = rm.GetString("MaxTime");

                sCommaMsg = rm.GetString("String200");
                sNameAssignedMsg = rm.GetString("String201");
                sConnErrMsg = rm.GetString("String202");
                sDevAddrMsg = rm.GetString("String203");
                sHrtBtMsg = rm.GetString("String204");
                sGNDwnldErrMsg = rm.GetString("String205");
                sGNDwnldSuccMsg = rm.GetString("String206");
                sDataseterrMsg = rm.GetString("String207");
                sDatasetSuccMsg = rm.GetString("String208");
                sGPDwnldErrMsg = rm.GetString("String209");
                sGPDwnldSuccMsg = rm.GetString("String210");


                btnDelete.Text = rm.GetString("String212");

                gridAvailableDevList.Columns[0].HeaderText = rm.GetString("String213");
                ckbSetDefaultInstrmnt.Text = rm.GetString("String211");

                // Captions are applied here and again in ActionOnLoad from the same stored values.
                rdbSerial.Text = serial;
                rdbLan.Text = Lan;
                sFilenameMsg = rm.GetString("String17");
                btnsaveName.Text = rm.GetString("String18");
                sNameExistMsg = rm.GetString("String19");
                sSavedMsg = rm.GetString("String20");
                sInstrSelmsg = rm.GetString("String21");
                sMsgValidCOMAddress = rm.GetString("String22");
                sAddressExsitMsg = rm.GetString("String23");
                lblActiveInstrument.Text = GStaticVars.CurrentlyActive;
                // Column 1's header is blanked here, but ActionOnLoad, which runs next, writes
                // 'Sl.No' back into it.
                syncGrdCtrlInstrumentCurActive[0, 1].Text = "";
                syncGrdCtrlInstrumentCurActive[0, 2].Text = GStaticVars.Connection;
                syncGrdCtrlInstrumentCurActive[0, 3].Text = GStaticVars.BasicModel;
                syncGrdCtrlInstrumentCurActive[0, 4].Text = GStaticVars.Status;
                syncGrdCtrlInstrumentCurActive[0, 5].Text = GStaticVars.FirmwareBuild;
                syncGrdCtrlInstrumentCurActive[0, 6].Text = GStaticVars.Option;

                // load grid 1
                lblRescently.Text = GStaticVars.RecentlyActive;
                syncGrdCtrlInstrumentRecentActive[0, 1].Text = "";
                syncGrdCtrlInstrumentRecentActive[0, 2].Text = GStaticVars.Connection;
                syncGrdCtrlInstrumentRecentActive[0, 3].Text = GStaticVars.BasicModel;
                syncGrdCtrlInstrumentRecentActive[0, 4].Text = GStaticVars.Status;
                syncGrdCtrlInstrumentRecentActive[0, 5].Text = GStaticVars.FirmwareBuild;
                syncGrdCtrlInstrumentRecentActive[0, 6].Text = GStaticVars.Option;

                // The push-button styles use the tooltip strings loaded above, so these calls must
                // come after those GetString calls.
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentCurActive, 7, sOptionToolTip, false);
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentRecentActive, 7, sOptionToolTip, false);
                GridConfig.AddPushButtonStyle(syncGrdCtrlInstrumentRecentActive, 8, sDeleteInstrumentToolTip, true);

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }//End of sextCultureInfo;

        // Start of Button clicks 

        private void btnVerifyConnection_Click(object sender, EventArgs e)
        {
            // Set only when the user refuses to overwrite a name. The finally block then skips
            // closing the instrument and all result messages.
            bool bIsChangeRequired = false;
            sConVals = null;
            string sIPAddress = string.Empty;
            F6InterComm.F6InstrumentPanel objDevice = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                // The address comes from the visible IP text box, not the hidden four-part box.
                sIPAddress = ipTxtBox.Text;

                // The connection target is the selected port for serial or the address for LAN. It
                // also serves as the name to check when the name box is empty.
                string sConnectType = rdbSerial.Checked ? cmbComPort.Text : sIPAddress;
                string sSaveDevName = sConnectType;

                if (txtName.Text.Length != 0)
                {
                    // Commas are refused because saved keys are split on ',' to recover the name.
                    if (txtName.Text.Contains(','))
                    {
                        MessageBox.Show(sCommaMsg + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor = Cursors.Default;
                        txtName.Focus();
                        txtName.SelectAll();
                        return;
                    }
                    sSaveDevName = txtName.Text;
                }
                // A saved row with the same name but a different target triggers a Yes/No prompt.
                // No aborts; Yes removes that instrument's saved entry, dictionary entry and grid
                // row through DeleteAvailableInstrument.
                for (int iRowCount = 1; iRowCount < gridAvailableDevList.RowCount; iRowCount++)
                {
                    if (gridAvailableDevList.Rows[iRowCount].Cells[0].Value.ToString() == sSaveDevName)
                    {
                        if (gridAvailableDevList.Rows[iRowCount].Cells[1].Value.ToString() != sConnectType)
                        {
                            if (MessageBox.Show(sNameAssignedMsg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                Cursor = Cursors.Default;
                                txtName.Focus();
                                txtName.SelectAll();
                                bIsChangeRequired = true;
                                return;
                            }
                            else
                            {
                                DeleteAvailableInstrument(iRowCount);
                            }
                        }
                    }
                }
                objDevice = new F6InterComm.F6InstrumentPanel();
                // Waits 500 ms on the UI thread before contacting the instrument.
                System.Threading.Thread.Sleep(500);
                if (rdbLan.Checked == true)
                {
                    sConVals = objDevice.VerifyInstrumentLan(sIPAddress);//Verifies Instrument connection in Lan base 
                }
                else
                {
                    // Serial verification passes the port text without its first three characters
                    // plus the full port name, e.g. 'COM3' gives '3' and 'COM3'. With no port
                    // selected, sConVals stays null, and the return still runs the finally block,
                    // which reports failure.
                    if (cmbComPort.SelectedIndex != -1)
                        sConVals = objDevice.VerifyInstrumentSerail(cmbComPort.Text.Substring(3), cmbComPort.Text); // Verifies Instrument connection in Serial Port base
                    else
                    {
                        sConVals = null;
                        return;
                    }
                }

                // Check if the F6860 option is enabled
                if (sConVals.Length > 2 && sConVals[2].ToString() != "" && !sConVals[2].ToString().Contains("F6860"))
                {
                    // Reached when the option list is non-empty and lacks the required option
                    // code. A null result from the LAN call has already thrown on the length test
                    // and gone to the catch. The message is replaced from the Message_Labels
                    // language file when it can be read; otherwise the English text stays.
                    string strF6860_Message = "F6860 (IEC 61850 GOOSE Protocol Support) is not enabled.";

                    #region Extracting multi-lingual
                    try
                    {
                        string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rmsg = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                        strF6860_Message = rmsg.GetString("F6DownloadHelperString2");
                    }
                    catch { }
                    #endregion
                    MessageBox.Show(strF6860_Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    // Returning here still runs the finally block, which closes the instrument and
                    // then shows its connection result message.
                    return;
                }

                // Skipped during clear-channel, which only needs the connection result.
                if (bIsClearClearChannel == false)
                {
                    // Text for column 7's button: the firmware build, a blank line, then the
                    // option details.
                    sOption = sConVals[5] + "\n\n" + sConVals[3];
                    // The active grid always holds a single row describing the latest attempt.
                    syncGrdCtrlInstrumentCurActive.RowCount = 1;
                    syncGrdCtrlInstrumentCurActive[1, 1].Text = "1";
                    syncGrdCtrlInstrumentCurActive[1, 4].Text = sConVals[1];
                    syncGrdCtrlInstrumentCurActive[1, 2].Text = rdbLan.Checked ? sIPAddress : cmbComPort.Text;



                    // The attempt counts as connected when the status is not 'Not Connected' and
                    // the upper-cased flag differs from GStaticVars.FALSE. Otherwise model,
                    // firmware and options are blanked, but the status text is still shown.
                    if (sConVals[1] != "Not Connected" && sConVals[0].ToUpper() != GStaticVars.FALSE)
                    {
                        syncGrdCtrlInstrumentCurActive[1, 3].Text = sConVals[4];
                        syncGrdCtrlInstrumentCurActive[1, 4].Text = sConVals[1];
                        syncGrdCtrlInstrumentCurActive[1, 5].Text = sConVals[5];
                        syncGrdCtrlInstrumentCurActive[1, 6].Text = sConVals[2];
                    }
                    else
                    {
                        syncGrdCtrlInstrumentCurActive[1, 3].Text = "";
                        syncGrdCtrlInstrumentCurActive[1, 5].Text = "";
                        syncGrdCtrlInstrumentCurActive[1, 6].Text = "";
                    }

                    // save in grid
                    string sSaveInst = syncGrdCtrlInstrumentCurActive[1, 1].Text + "|" + syncGrdCtrlInstrumentCurActive[1, 2].Text + "|" + syncGrdCtrlInstrumentCurActive[1, 3].Text + "|" + syncGrdCtrlInstrumentCurActive[1, 4].Text + "|" + syncGrdCtrlInstrumentCurActive[1, 5].Text + "|" + syncGrdCtrlInstrumentCurActive[1, 6].Text + "|" + sConVals[3];

                    // The record joins the six row cells and the option details with '|'.
                    // SaveRecentActInstrument receives the typed name, the connection target, '1'
                    // for LAN or '0' for serial, and that record; the recent grid is then rebuilt.
                    m_GlobalVars._ApplicationSettings.SaveRecentActInstrument(txtName.Text, sConnectType, rdbLan.Checked ? "1" : "0", sSaveInst);

                    FillRescentOpenInstrument();
                }

            }
            catch
            {
                // Any exception, including a null result from the LAN call, marks the single
                // active row as 'Not Connected'. The row is created first if the grid is empty.
                try
                {
                    if (syncGrdCtrlInstrumentCurActive.RowCount == 0)
                        syncGrdCtrlInstrumentCurActive.RowCount = 1;

                    syncGrdCtrlInstrumentCurActive[1, 1].Text = "1";
                    syncGrdCtrlInstrumentCurActive[1, 4].Text = "Not Connected";
                    syncGrdCtrlInstrumentCurActive[1, 3].Text = "";
                    syncGrdCtrlInstrumentCurActive[1, 5].Text = "";
                    syncGrdCtrlInstrumentCurActive[1, 6].Text = "";
                }
                catch (Exception exp)
                {
                    LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                }

            }//End of try
            finally
            {
                // Unless the overwrite was refused, this closes the connection through a new
                // InstrumentHelper and records bConnVerifyStatus. The user's result message is
                // shown only outside clear-channel.
                if (!bIsChangeRequired)
                {
                    try
                    {
                        F6InterComm.InstrumentHelper oDevice = new F6InterComm.InstrumentHelper();
                        oDevice.CloseInstrument();
                    }
                    catch (Exception excp)
                    {
                        LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
                    }
                    if (sConVals != null)
                    {
                        if (sConVals[1] != "Not Connected" && sConVals[0].ToUpper() != GStaticVars.FALSE)
                            bConnVerifyStatus = true;
                        else
                            bConnVerifyStatus = false;
                    }
                    else
                    {
                        bConnVerifyStatus = false;
                    }
                    if (!bIsClearClearChannel)
                    {
                        if (sConVals != null)
                        {
                            // Success and failure texts come from this form's resource manager,
                            // with a period appended.
                            if (sConVals[1] != "Not Connected" && sConVals[0].ToUpper() != GStaticVars.FALSE)
                                MessageBox.Show(rm.GetString("String15") + ".", frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(rm.GetString("String16") + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        else
                        {
                            MessageBox.Show(rm.GetString("String16") + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The cursor is reset on every path, including the early returns.
                this.Cursor = Cursors.Default;
            }

        }


        private void syncGrdCtrlInstrumentCurActive_CellButtonClicked(object sender, Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs e)
        {
            try
            {
                // Only column 7 reacts. It shows the sOption text kept from the last grid update;
                // before any verification that text is empty and nothing is shown.
                if (e.ColIndex == 7 && sOption.Trim() != "")
                {
                    System.Windows.Forms.MessageBox.Show(" " + sOption, "Instrument Options");
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void syncGrdCtrlInstrumentRecentActive_PushButtonClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellPushButtonClickEventArgs e)
        {

            try
            {
                // Column 8 deletes a recent entry. The record is rebuilt from the row as
                // '1|address|model|status|firmware|options|details' and passed, with the displayed
                // name, to the settings store.
                if (e.ColIndex == 8)
                {
                    string sDelete = "1" + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag.ToString() + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 3].Text + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 4].Text + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 5].Text + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 6].Text + "|" +
                        syncGrdCtrlInstrumentRecentActive[e.RowIndex, 6].Tag.ToString();

                    m_GlobalVars._ApplicationSettings.DeleteRecentActInstrument(syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Text, sDelete);
                    // RemoveRange with the same start and end removes just this row. The list
                    // index is one less because grid rows start at 1, e.g. deleting row 3 removes
                    // list item 2.
                    syncGrdCtrlInstrumentRecentActive.Rows.RemoveRange(e.RowIndex, e.RowIndex);
                    GStaticVars._RescentlyOpenInstruments.RemoveAt(e.RowIndex - 1);
                    // Renumbers the serial column so it runs 1 to n again after the removal.
                    for (int i = 1; i <= syncGrdCtrlInstrumentRecentActive.RowCount; i++)
                    {
                        syncGrdCtrlInstrumentRecentActive[i, 1].Text = i.ToString();
                    }
                }
                else if (e.ColIndex == 7 && syncGrdCtrlInstrumentRecentActive[e.RowIndex, 6].Tag != null && syncGrdCtrlInstrumentRecentActive[e.RowIndex, 6].Tag.ToString() != "")
                {
                    // Column 7 shows the firmware column text and the option details from column
                    // 6's tag, and only when those details are non-empty.
                    System.Windows.Forms.MessageBox.Show(" " + syncGrdCtrlInstrumentRecentActive[e.RowIndex, 5].Text + "\n\n" + syncGrdCtrlInstrumentRecentActive[e.RowIndex, 6].Tag.ToString(), "Instrument Options");
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void syncGrdCtrlInstrumentRecentActive_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            try
            {
                // Clicks on data cells left of the button columns load the row into the connection
                // controls. Clicks on the header row or on columns 7 and 8 go to
                // GridConfig.SortCol instead.
                if (e.RowIndex > 0 && e.ColIndex < 7)
                {
                    syncGrdCtrlInstrumentRecentActive.Selections.Clear();
                    syncGrdCtrlInstrumentRecentActive.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(e.RowIndex));
                    // '_COM' in column 1's tag marks serial: the port comes from column 2's tag
                    // and the name from its displayed text. For LAN, the address and name are
                    // copied only when the tag contains a dot.
                    if (syncGrdCtrlInstrumentRecentActive[e.RowIndex, 1].Tag.ToString().Contains("_COM"))
                    {
                        rdbSerial.Checked = true;
                        if (syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag != null)
                            cmbComPort.Text = syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag.ToString();
                        txtName.Text = syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Text;
                    }
                    else
                    {
                        rdbLan.Checked = true;
                        if (syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag != null && syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag.ToString().Contains("."))
                        {
                            ipTxtBox.Text = syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Tag.ToString();
                            txtName.Text = syncGrdCtrlInstrumentRecentActive[e.RowIndex, 2].Text;
                        }
                    }
                }
                else
                {
                    GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdCtrlInstrumentRecentActive);
                }
            }

            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion
        #region [User Defined Methods]
        private void rdbSerial_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // rdbSerial and rdbLan share panelTool, so checking either one unchecks the other.
                // This handler therefore runs on both changes and enables exactly one of the port
                // combo and the IP box.
                if (rdbSerial.Checked)
                {
                    cmbComPort.Enabled = true;
                    ipTxtBox.Enabled = false;
                }
                else
                {
                    cmbComPort.Enabled = false;
                    ipTxtBox.Enabled = true;

                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each grid hands column resizing to GridConfig.GridCoulmnResizeToFit with its own
        /// control.
        /// </summary>
        void syncGrdCtrlInstrumentCurActive_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
        {
            GridConfig.GridCoulmnResizeToFit(syncGrdCtrlInstrumentCurActive, e);
        }

        void syncGrdCtrlInstrumentRecentActive_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
        {
            GridConfig.GridCoulmnResizeToFit(syncGrdCtrlInstrumentRecentActive, e);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The use-current publishing mode needs an explicit Yes. No reloads the stored
                // settings, which reverts the radios without re-enabling Save because
                // GetInstrumentSettings clears loadingFinish first.
                if (rdbUseCurrentTestMode.Checked == true)
                {
                    string sMessage = "Be aware that the Messages publishing mode selected option ";
                    sMessage += "'Use current settings of simulate bits of simulated messages' has the possibility ";
                    sMessage += "of setting the GOOSE simulate bit to 0 (false) and the potential of inadvertently tripping ";
                    sMessage += "breakers in a live substation. This setting will be persistent and will apply each time ";
                    sMessage += "the software is restarted. ";
                    sMessage += "\n\nDo you want to proceed with the changes?";
                    if (MessageBox.Show(sMessage, "F6 Instrument Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        m_GlobalVars.InstrumentSimulateBit = rdbSetTestModeToTrue.Checked;
                        // Stored codes: publishing '1' for set-to-true, else '2'; subscription '1'
                        // for simulate-true only, '-1' for regardless, else '0'. For example,
                        // use-current with simulate-false-only stores '2' and '0', and sets
                        // InstrumentSimulateBit to false and InstrumntTestModeBit to 0.
                        m_GlobalVars._ApplicationSettings.SetInstrumentSettings(nUpDwnTimeToLive.Value.ToString(), (rdbSetTestModeToTrue.Checked == true ? "1" : "2"), (rdbAcceptOnlyTestModeTrue.Checked == true ? "1" : (rdbAcceptMsgRegardlessTestMode.Checked == true ? "-1" : "0")));
                        m_GlobalVars.InstrumntHeartBeat = (int)nUpDwnTimeToLive.Value;
                        m_GlobalVars.InstrumntTestModeBit = (rdbAcceptOnlyTestModeTrue.Checked == true ? 1 : (rdbAcceptMsgRegardlessTestMode.Checked == true ? -1 : 0));
                        m_GlobalVars._ApplicationLog.AddNewLog("F6 Instrument Settings changed", "F6 Instrument Settings", AppLog.LogTypes.Info);
                    }
                    else
                    {
                        GetInstrumentSettings();
                    }
                }
                else
                {
                    // Same writes as the confirmed branch. The heartbeat is the spinner value,
                    // stored as text and kept as an int.
                    m_GlobalVars.InstrumentSimulateBit = rdbSetTestModeToTrue.Checked;
                    m_GlobalVars._ApplicationSettings.SetInstrumentSettings(nUpDwnTimeToLive.Value.ToString(), (rdbSetTestModeToTrue.Checked == true ? "1" : "2"), (rdbAcceptOnlyTestModeTrue.Checked == true ? "1" : (rdbAcceptMsgRegardlessTestMode.Checked == true ? "-1" : "0")));
                    m_GlobalVars.InstrumntHeartBeat = (int)nUpDwnTimeToLive.Value;
                    m_GlobalVars.InstrumntTestModeBit = (rdbAcceptOnlyTestModeTrue.Checked == true ? 1 : (rdbAcceptMsgRegardlessTestMode.Checked == true ? -1 : 0));
                    m_GlobalVars._ApplicationLog.AddNewLog("F6 Instrument Settings changed", "F6 Instrument Settings", AppLog.LogTypes.Info);
                }
                // Save is disabled and valueChanged cleared on both paths, including after No.
                this.m_GlobalVars.valueChanged = this.btnSave.Enabled = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnClearChannel_Click(object sender, EventArgs e)
        {
            F6InterComm.InstrumentHelper oDevice = null;
            try
            {
                oDevice = new F6InterComm.InstrumentHelper();
                // The flag makes the verify call below silent: no grid update, no recent-list save
                // and no result box. It is always cleared in the finally block.
                bIsClearClearChannel = true;
                // Runs the full verification first. That method closes its own connection in its
                // finally block and sets bConnVerifyStatus before SetMode is called here with mode
                // 0 and the spinner's heartbeat.
                btnVerifyConnection_Click(null, null);
                oDevice.SetMode(0, int.Parse(nUpDwnTimeToLive.Value.ToString()));
                // The message reflects the verification result in bConnVerifyStatus. A SetMode
                // exception goes to the catch and shows the failure text instead.
                if (bConnVerifyStatus == true)
                {
                    MessageBox.Show(chnlcleared, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(chanlresetfailed, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {

                MessageBox.Show(chanlresetfailed, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bIsClearClearChannel = false;
                oDevice.CloseInstrument();
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Cancels every column-hide request. Both grids share this handler.
        /// </summary>
        private void syncGrdCtrlInstrumentCurActive_ColsHiding(object sender, Syncfusion.Windows.Forms.Grid.GridRowColHidingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Refreshes the ports each time the list opens, so newly attached ports appear; this also
        /// reselects the first port.
        /// </summary>
        private void cmbComPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                GetAllComPort();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Acts only when LAN becomes checked: it disables the port combo and moves focus to the
        /// address box. The IP box itself is enabled by rdbSerial_CheckedChanged, which fires for
        /// the same change.
        /// </summary>
        private void rdbLan_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbLan.Checked)
            {
                cmbComPort.Enabled = false;
                ipTxtBox.Focus();
            }
        }



        //Start of Disable Ctrl+V
        private void syncGrdCtrlInstrumentCurActive_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the KeyDown events of both Syncfusion grids.
            if (e.KeyCode == Keys.Control | e.KeyCode == Keys.V)
            {
                e.Handled = true;
            }
        }
        //End of Disable Ctrl=V

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Serves both the context-menu Delete item and btnDelete. Nothing happens when there
            // are no rows or no selected row.
            if (gridAvailableDevList.RowCount == 0 || gridAvailableDevList.SelectedRows.Count == 0)
            {
                return;
            }

            if (gridAvailableDevList.SelectedRows[0].Index == -1)
            {
                return;
            }

            // The built-in instrument name cannot be deleted. The error text comes from
            // Message_Labels when readable, otherwise the English literal is used.
            if (gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString() == "F6150")
            {
                string sErrorMessage = "Cannot delete F6150 instrument.";
                //For Multilingual support, retrieve strings from Message_Labels file if exists, else use Englsih strings.
                try
                {
                    string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                    sErrorMessage = rm.GetString("frmInstrumentConfigString1");
                }
                catch
                {
                }
                MessageBox.Show(sErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //For Multilingual Support, retrieve strings from Message_Labels language file

            string sConfirmationMessage = "Are you sure you want to delete this instrument?";
            try
            {
                string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                sConfirmationMessage = rm.GetString("frmInstrumentConfigString2");
            }
            catch
            {
            }
            // Cancel leaves the list unchanged.
            if (MessageBox.Show(sConfirmationMessage, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }

            // Deletion is refused when the GOOSE input or output configuration form reports the
            // instrument as in use.
            if (frmParent.m_frmGOOSEConfig._FrmInputConfig.InstrumentinUse(gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString()) ||
                     frmParent.m_frmGOOSEConfig._FrmOutputConfig.InstrumentinUse(gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString()))
            {
                string sUsageMessage = "Cannot delete the instrument as the selected instrument is in use.";

                //For Multilingual support, retrieve strings from Message_Labels file if exists, else use Englsih strings.
                try
                {
                    string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                    sUsageMessage = rm.GetString("frmInstrumentConfigString3");
                }
                catch
                {
                }
                MessageBox.Show(sUsageMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Deletes the row holding the current cell. It then selects the first remaining row
            // and loads it into the fields through the click handler with row and column 0.
            DeleteAvailableInstrument(gridAvailableDevList.CurrentCell.RowIndex);
            if (gridAvailableDevList.Rows.Count > 0)
            {
                this.gridAvailableDevList.Rows[0].Selected = true;
                this.gridAvailableDevList_CellClick(null, new DataGridViewCellEventArgs(0, 0));
            }
        }

        private void DeleteAvailableInstrument(int GridRowIndex)
        {
            // Removes one instrument everywhere: the 'SavedDevice,<name>' entry and its persisted
            // copy (only when the trimmed key exists), the dictionary entry under the untrimmed
            // name, and the grid row. An index outside the grid throws to the caller.
            if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + gridAvailableDevList.Rows[GridRowIndex].Cells[0].Value.ToString().Trim()))
            {
                GStaticVars._SavedDevices.Remove("SavedDevice," + gridAvailableDevList.Rows[GridRowIndex].Cells[0].Value.ToString().Trim());
                m_GlobalVars._ApplicationSettings.DeleteAvailableInstrument(gridAvailableDevList.Rows[GridRowIndex].Cells[0].Value.ToString());
            }
            if (m_GlobalVars._InstrumentIPList.ContainsKey(gridAvailableDevList.Rows[GridRowIndex].Cells[0].Value.ToString()))
            {
                m_GlobalVars._InstrumentIPList.Remove(gridAvailableDevList.Rows[GridRowIndex].Cells[0].Value.ToString());
            }
            gridAvailableDevList.Rows.RemoveAt(GridRowIndex);
            gridAvailableDevList.Refresh();
        }

        private void UpdateInstrumentList(string InstrumentName, string Address, int RowIndex)
        {
            // Replaces the saved entry for the new name with the new address, adding it if absent.
            string InstrumentKey = "SavedDevice," + InstrumentName.Trim();
            if (GStaticVars._SavedDevices.ContainsKey(InstrumentKey))
            {
                GStaticVars._SavedDevices.Remove(InstrumentKey);
            }
            GStaticVars._SavedDevices.Add(InstrumentKey, Address);

            // GN and GP items are matched, ignoring case, against the old name still in the grid
            // row. They are renamed and readdressed before that row's cells are overwritten below.
            if (m_GlobalVars.IEDColl.GNConfItems != null)
            {
                foreach (GNConfigItem oItem in m_GlobalVars.IEDColl.GNConfItems)
                {
                    if (oItem.DeviceName.Equals(gridAvailableDevList.Rows[RowIndex].Cells[0].Value.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        oItem.DeviceName = InstrumentName;
                        oItem.DeviceAddress = Address;
                    }
                }
            }
            if (m_GlobalVars.IEDColl.GPConfItems != null)
            {
                foreach (GPConfigItem oGPItem in m_GlobalVars.IEDColl.GPConfItems)
                {
                    if (oGPItem.DeviceName.Equals(gridAvailableDevList.Rows[RowIndex].Cells[0].Value.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        oGPItem.DeviceName = InstrumentName;
                        oGPItem.DeviceAddress = Address;
                    }
                }
            }

            // Persists the entry with '1' for LAN or '0' for serial, taken from the current radio,
            // then updates the row.
            m_GlobalVars._ApplicationSettings.SaveAvailableInstrument(InstrumentName, Address, rdbLan.Checked ? "1" : "0");
            gridAvailableDevList.Rows[RowIndex].Cells[0].Value = InstrumentName;
            gridAvailableDevList.Rows[RowIndex].Cells[1].Value = Address;
            gridAvailableDevList.Refresh();
        }

        private void gridAvailableDevList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            gridAvailableDevListSelected(e.RowIndex);
        }

        /// <summary>
        /// True while gridAvailableDevListSelected writes the default checkbox.
        /// ckbSetDefaultInstrmnt_CheckedChanged then ignores that change instead of saving a new
        /// default.
        /// </summary>
        bool m_IsGridSelectionChange = false;

        private void gridAvailableDevListSelected(int RowIndex)
        {
            try
            {
                // A row index of -1, as from a header click, is ignored.
                if (RowIndex > -1)
                {
                    this.m_IsGridSelectionChange = true;
                    txtName.Text = gridAvailableDevList.Rows[RowIndex].Cells[0].Value.ToString();

                    // An address containing 'COM' is treated as serial and copied to the combo.
                    // Otherwise LAN is selected, and the IP box is filled only when the address
                    // has a dot.
                    if (gridAvailableDevList.Rows[RowIndex].Cells[1].Value.ToString().Contains("COM"))
                    {
                        this.rdbSerial.Checked = true;
                        this.cmbComPort.Text = gridAvailableDevList.Rows[RowIndex].Cells[1].Value.ToString();
                    }
                    else
                    {
                        this.rdbLan.Checked = true;
                        if (gridAvailableDevList.Rows[RowIndex].Cells[1].Value.ToString().Contains("."))
                        {
                            ipTxtBox.Text = gridAvailableDevList.Rows[RowIndex].Cells[1].Value.ToString();
                        }
                    }

                    // A hidden column 2 value of '1' checks the default box. A null cell throws
                    // and is logged, leaving the later controls unchanged.
                    if (gridAvailableDevList.Rows[RowIndex].Cells[2].Value.ToString().Equals("1"))
                    {
                        this.ckbSetDefaultInstrmnt.Checked = true;
                    }
                    else
                    {
                        this.ckbSetDefaultInstrmnt.Checked = false;
                    }
                    // Selecting a row always locks the connection panel again.
                    panelTool.Enabled = false;
                    btnsaveName.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Reset outside the try block so a failure cannot leave the checkbox handler disabled.
            this.m_IsGridSelectionChange = false;
        }

        private void ckbSetDefaultInstrmnt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                // Ignores changes made while a row is being loaded, and does nothing for an empty
                // list or no selection.
                if (m_IsGridSelectionChange == true)
                {
                    return;
                }

                if (gridAvailableDevList.Rows.Count == 0)
                {
                    return;
                }

                if (gridAvailableDevList.SelectedRows.Count == 0)
                {
                    return;
                }

                // Only checking the box acts; unchecking it leaves the stored default as it is.
                if (ckbSetDefaultInstrmnt.Checked)
                {
                    // Clears the first row marked '1', so at most one row carries the marker
                    // afterwards.
                    IEnumerable<DataGridViewRow> res = gridAvailableDevList.Rows.Cast<DataGridViewRow>().Where(rw => rw.Cells[2].Value.ToString().Equals("1"));
                    if (res != null && res.Count() > 0)
                    {
                        res.ElementAt(0).Cells[2].Value = "0";
                    }
                    this.m_GlobalVars.DefaultInstrumentName = gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString();
                    // Stores the new default with an empty second argument and the row's address.
                    // The row is then marked and its 'SavedDevice,<name>' entry rewritten with the
                    // same address. Exceptions are swallowed without logging.
                    m_GlobalVars._ApplicationSettings.SetDefaultInstrument(gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString(), "", gridAvailableDevList.SelectedRows[0].Cells[1].Value.ToString());
                    gridAvailableDevList.SelectedRows[0].Cells[2].Value = "1";
                    GStaticVars._SavedDevices.Remove("SavedDevice," + gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString());
                    GStaticVars._SavedDevices.Add("SavedDevice," + gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString(), gridAvailableDevList.SelectedRows[0].Cells[1].Value.ToString());
                }
            }
            catch
            {
            }
        }

        private void gridAvailableDevList_SelectionChanged(object sender, EventArgs e)
        {

            try
            {
                // Loads the first selected row into the fields, the same path a cell click takes.
                if (gridAvailableDevList.SelectedRows.Count > 0)
                {
                    this.gridAvailableDevListSelected(gridAvailableDevList.SelectedRows[0].Index);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        private void syncGrdCtrlInstrumentRecentActive_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            // Consumes the Delete key in the recent grid's current cell.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void syncGrdCtrlInstrumentCurActive_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            // Consumes the Delete key in the active grid's current cell.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private Boolean ValidateFields()
        {
            // Requires a non-blank name without commas, since saved keys are split on ',' to
            // recover the name.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show(sFilenameMsg + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Cursor = Cursors.Default;
                txtName.Focus();
                txtName.SelectAll();

                return false;
            }
            if (txtName.Text.Trim().Contains(','))
            {
                MessageBox.Show(sCommaMsg + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Cursor = Cursors.Default;
                txtName.Focus();
                txtName.SelectAll();
                return false;
            }
            // For serial, a listed port must be selected; a LAN address is not checked here.
            if (rdbLan.Checked == false)
            {
                if (cmbComPort.SelectedIndex == -1)
                {
                    MessageBox.Show(sMsgValidCOMAddress + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }

        private void btnsaveName_Click(object sender, EventArgs e)
        {
            try
            {
                string sIEDIPAdd = "";
                if (ValidateFields() == false)
                {
                    return;
                }

                // The stored address is the port for serial or the IP box text for LAN.
                sIEDIPAdd = rdbSerial.Checked == true ? cmbComPort.Text : ipTxtBox.Text;

                // ValidateFields has already refused a blank name, so in practice the key is
                // 'SavedDevice,' plus the trimmed name.
                string strKey = "SavedDevice," + (txtName.Text.Trim().Length == 0 ? sIEDIPAdd : txtName.Text.Trim());

                // When adding, any exact case-sensitive match with an existing name is refused.
                // The GOOSE input and output forms still refresh their instrument lists before the
                // message is shown.
                if (!m_bEditable)
                {
                    if (gridAvailableDevList.Rows.Cast<DataGridViewRow>().Where(custRow => custRow.Cells[0].Value.ToString().Equals(txtName.Text.Trim())).Count() > 0)
                    {
                        txtName.Focus();
                        txtName.SelectAll();
                        frmParent.m_frmGOOSEConfig._FrmInputConfig.refillF6Device();
                        frmParent.m_frmGOOSEConfig._FrmOutputConfig.refillF6Device();
                        MessageBox.Show(sAddressExsitMsg, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        return;
                    }
                }

                if (m_bEditable)
                {
                    // In edit mode, a clash counts only when the name was changed and now matches
                    // another row. Keeping the old name is allowed: editing 'Bay1' and saving it
                    // as 'Bay1' with a new port passes.
                    if (gridAvailableDevList.Rows.Cast<DataGridViewRow>().Where(custRow => custRow.Cells[0].Value.ToString().Equals(txtName.Text.Trim()) && !this.m_sBeforeEdit.Equals(txtName.Text.Trim())).Count() > 0)
                    {
                        txtName.Focus();
                        txtName.SelectAll();
                        MessageBox.Show(sAddressExsitMsg, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        return;
                    }
                    // Updates the selected row and renames the GN/GP items still under the old
                    // name. It then moves the 'SavedDevice,' entry from the old name to the new
                    // one and sets the new name's address in the dictionary.
                    gridAvailableDevList.SelectedRows[0].Cells[0].Value = txtName.Text.Trim().Length == 0 ? sIEDIPAdd : txtName.Text.Trim();
                    gridAvailableDevList.SelectedRows[0].Cells[1].Value = sIEDIPAdd;
                    UpdateGNGP(this.m_sBeforeEdit, sIEDIPAdd);
                    GStaticVars._SavedDevices.Remove("SavedDevice," + this.m_sBeforeEdit);
                    GStaticVars._SavedDevices.Add(strKey, sIEDIPAdd);
                    if (!m_GlobalVars._InstrumentIPList.ContainsKey(txtName.Text.Trim()))
                        m_GlobalVars._InstrumentIPList.Add(txtName.Text.Trim(), sIEDIPAdd);
                    else
                        m_GlobalVars._InstrumentIPList[txtName.Text.Trim()] = sIEDIPAdd;
                    // The persisted entry under the old name is deleted before the new one is
                    // saved, so a rename leaves a single stored entry.
                    m_GlobalVars._ApplicationSettings.DeleteAvailableInstrument(this.m_sBeforeEdit);
                    m_GlobalVars._ApplicationSettings.SaveAvailableInstrument(txtName.Text.Trim().Length == 0 ? sIEDIPAdd : txtName.Text.Trim(), sIEDIPAdd, rdbLan.Checked == true ? "1" : "0");

                    // Tells the GOOSE input and output forms about the rename.
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.syncChangesinF6Inst(this.m_sBeforeEdit, txtName.Text.Trim());
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.syncChangesinF6Inst(this.m_sBeforeEdit, txtName.Text.Trim());

                    // With m_bEditable true, this call takes its cancel branch. That leaves edit
                    // mode and unlocks the grid, the default box and Delete.
                    btnEditClick_Click(null, null);
                    string sMsg = "Saved Successfully";
                    //For Multilingual Support, retrieve strings from Message_Labels language file

                    try
                    {
                        string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                        sMsg = rm.GetString("frmInstrumentConfigString4");
                    }
                    catch
                    {
                    }
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.refillF6Device();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.refillF6Device();
                    MessageBox.Show(sMsg, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    panelTool.Enabled = false;
                    btnsaveName.Enabled = false;
                    return;
                }

                if (gridAvailableDevList.Rows.Cast<DataGridViewRow>().Where(custRow => custRow.Cells[0].Value.ToString().Equals(txtName.Text.Trim())).Count() > 0)
                {
                    txtName.Focus();
                    txtName.SelectAll();
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.refillF6Device();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.refillF6Device();
                    MessageBox.Show(sAddressExsitMsg, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }

                // A new key adds a grid row with default marker '0'. An existing key only has its
                // address replaced in the matching row.
                if (!GStaticVars._SavedDevices.ContainsKey(strKey))
                {
                    GStaticVars._SavedDevices.Add(strKey, sIEDIPAdd);
                    this.gridAvailableDevList.Rows.Add(new object[] { txtName.Text.Trim().Length == 0 ? sIEDIPAdd : txtName.Text.Trim(), sIEDIPAdd, "0" });
                }
                else
                {
                    GStaticVars._SavedDevices[strKey] = sIEDIPAdd;
                    for (int iRowCount = 0; iRowCount < gridAvailableDevList.RowCount; iRowCount++)
                    {
                        if (gridAvailableDevList.Rows[iRowCount].Cells[0].Value.ToString() == txtName.Text.Trim())
                        {
                            gridAvailableDevList.Rows[iRowCount].Cells[1].Value = sIEDIPAdd;
                            break;
                        }
                    }
                }
                // The Tag on the last grid row records 1 for LAN or 0 for serial.
                gridAvailableDevList.Rows[gridAvailableDevList.Rows.Count - 1].Tag = (rdbLan.Checked) ? 1 : 0;
                // Persists the entry and mirrors it into the address dictionary. The GOOSE forms
                // then refresh and a success message is shown, localized when possible.
                m_GlobalVars._ApplicationSettings.SaveAvailableInstrument(txtName.Text.Trim().Length == 0 ? sIEDIPAdd : txtName.Text.Trim(), sIEDIPAdd, rdbLan.Checked == true ? "1" : "0");


                if (!m_GlobalVars._InstrumentIPList.ContainsKey(txtName.Text.Trim()))
                    m_GlobalVars._InstrumentIPList.Add(txtName.Text.Trim(), sIEDIPAdd);
                else
                    m_GlobalVars._InstrumentIPList[txtName.Text.Trim()] = sIEDIPAdd;
                string sMessage = "Saved Successfully";
                //For Multilingual Support, retrieve strings from Message_Labels language file

                try
                {
                    string sLanguageNode = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageNode, typeof(frmParent).Assembly);
                    sMessage = rm.GetString("frmInstrumentConfigString4");
                }
                catch
                {
                }
                frmParent.m_frmGOOSEConfig._FrmInputConfig.refillF6Device();
                frmParent.m_frmGOOSEConfig._FrmOutputConfig.refillF6Device();
                MessageBox.Show(sMessage, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                panelTool.Enabled = false;
                btnsaveName.Enabled = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void UpdateGNGP(String devName, string sPortOrIP)
        {
            try
            {
                // Matches items whose trimmed device name equals devName, ignoring case, and gives
                // them the name box text and the new port or address. A null GN collection throws
                // in Cast; the catch logs it and the GP items are left unchanged.
                IEnumerable<GNConfigItem> res = this.m_GlobalVars.IEDColl.GNConfItems.Cast<GNConfigItem>().Where(gnitm => gnitm.DeviceName.Trim().Equals(devName, StringComparison.CurrentCultureIgnoreCase));
                if (res.Count() > 0)
                {
                    foreach (GNConfigItem oitm in res)
                    {
                        oitm.DeviceName = this.txtName.Text;
                        oitm.DeviceAddress = sPortOrIP;
                    }
                }

                IEnumerable<GPConfigItem> resGP = this.m_GlobalVars.IEDColl.GPConfItems.Cast<GPConfigItem>().Where(gpitm => gpitm.DeviceName.Trim().Equals(devName, StringComparison.CurrentCultureIgnoreCase));
                if (resGP.Count() > 0)
                {
                    foreach (GPConfigItem oitmGP in resGP)
                    {
                        oitmGP.DeviceName = this.txtName.Text;
                        oitmGP.DeviceAddress = sPortOrIP;
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnUodate_Click(object sender, EventArgs e)
        {

            try
            {
                string IEDName = "";
                string sIEDIPAdd = "";
                if (ValidateFields() == false)
                {
                    return;
                }

                // Requires a selected row to update. The button that triggers this method starts
                // hidden in the designer.
                if (gridAvailableDevList.SelectedRows.Count == 0)
                {
                    MessageBox.Show(sInstrSelmsg + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                IEDName = txtName.Text;

                sIEDIPAdd = rdbSerial.Checked == true ? cmbComPort.Text : ipTxtBox.Text;

                // Another row with the same name, ignoring case, blocks the update with a warning.
                for (int iRowCount = 1; iRowCount < gridAvailableDevList.RowCount; iRowCount++)
                {
                    if (gridAvailableDevList.Rows[iRowCount].Cells[0].Value.ToString().Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (gridAvailableDevList.SelectedRows[0].Index != iRowCount)
                        {
                            MessageBox.Show(sNameExistMsg, frmParent.confirmMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Cursor = Cursors.Default;
                            txtName.Focus();
                            txtName.SelectAll();
                            return;
                        }
                    }
                }

                // Another row with the same address asks Yes/No. Yes continues, and both rows then
                // hold that address.
                for (int iRowCount = 0; iRowCount < gridAvailableDevList.RowCount; iRowCount++)
                {
                    if (gridAvailableDevList.Rows[iRowCount].Cells[1].Value.ToString().Equals(sIEDIPAdd, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (gridAvailableDevList.SelectedRows[0].Index != iRowCount)
                        {
                            if (MessageBox.Show(sAddressExsitMsg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                txtName.Focus();
                                txtName.SelectAll();
                                return;
                            }
                        }
                    }
                }

                // Writes the selected row through UpdateInstrumentList, which also renames the
                // matching GN/GP items.
                UpdateInstrumentList(txtName.Text, sIEDIPAdd, gridAvailableDevList.SelectedRows[0].Index);
                MessageBox.Show(sSavedMsg, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnEditClick_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected row.
            if (gridAvailableDevList.SelectedRows.Count == 0)
            {
                return;
            }

            // Entering edit mode loads the row and remembers its name in m_sBeforeEdit for clash
            // checks and the GN/GP rename. It also locks the grid, default box and Delete so the
            // selection cannot change mid-edit.
            if (!m_bEditable)
            {
                this.gridAvailableDevListSelected(gridAvailableDevList.SelectedRows[0].Index);
                this.m_sBeforeEdit = gridAvailableDevList.SelectedRows[0].Cells[0].Value.ToString();
                gridAvailableDevList.Enabled = false;
                ckbSetDefaultInstrmnt.Enabled = false;
                btnDelete.Enabled = false;
                m_bEditable = true;
                this.panelTool.Enabled = true;
                btnsaveName.Enabled = true;
                btnEditClick.Text = "Cancel";
            }
            else
            {
                // Cancel forgets the old name and locks the panel. The fields keep whatever was
                // typed until another row is selected.
                this.m_sBeforeEdit = "";
                m_bEditable = false;
                panelTool.Enabled = false;
                btnsaveName.Enabled = false;
                btnEditClick.Text = "Edit";
                gridAvailableDevList.Enabled = true;
                ckbSetDefaultInstrmnt.Enabled = true;
                btnDelete.Enabled = true;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clears the hidden four-part address box and the name; the visible IP box and the
            // port keep their values. m_bEditable is not changed, so Save adds a row only when
            // edit mode is off.
            ipAddInstruemntIP.IPValue1.Text = "";
            ipAddInstruemntIP.IPValue2.Text = "";
            ipAddInstruemntIP.IPValue3.Text = "";
            ipAddInstruemntIP.IPValue4.Text = "";
            txtName.Text = "";

            panelTool.Enabled = true;
            btnsaveName.Enabled = true;
        }

        private void rdbSetTestModeToTrue_CheckedChanged(object sender, EventArgs e)
        {
            // The two publishing radios share groupBox6, so switching either way changes this
            // button's Checked and fires this handler. Once loading has finished, any switch
            // enables Save and sets valueChanged.
            if (this.loadingFinish)
            {
                this.m_GlobalVars.valueChanged = this.btnSave.Enabled = true;
            }
        }

        private void rdbAcceptMsgRegardlessTestMode_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the accept-all and simulate-true-only radios. The simulate-false-only radio
            // has no handler, but any move to or from it checks or unchecks one of these two.
            // Every subscription change therefore enables Save once loading is done.
            if (this.loadingFinish)
            {
                this.m_GlobalVars.valueChanged = this.btnSave.Enabled = true;
            }
        }

        #endregion

    }
}
