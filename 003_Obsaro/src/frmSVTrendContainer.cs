/*
 * Declares the fields and disposal logic of a partial Windows Forms class. The control fields are
 * typed as Syncfusion glass buttons, a grid control and a gradient table layout panel, together
 * with standard buttons, radio buttons, check boxes, numeric and masked inputs, text boxes, a tree
 * view, a property grid, a list view, panels, split containers, and file and color dialogs. The
 * remaining fields hold working state: flags, counters, an offset, a folder path, a thread, a
 * stream writer and callbacks. Of all these fields, Dispose uses only the components container,
 * and only when the form is disposed explicitly.
 */
namespace Obsaro
{
    using COMFEDE;
    using Syncfusion;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public partial class frmSVTrendContainer : Form
    {
        /// <summary>
        /// Holds components owned by the form. Dispose releases it only when it is not null and
        /// only on the explicit disposal path.
        /// </summary>
        private IContainer components;
        private GlassButton btnFilenameOk;
        private NumericUpDown secTxtPeriod;
        private GlassButton btnAddDataItem;
        private NumericUpDown minTxtPeriod;
        private Panel grpBoxBtm;
        private Label lblTime;
        private Label lblElapsedTime;
        private Label lblMaxTime;
        private TextBox txtDataItem;
        private GlassButton btnDelete;
        private System.Windows.Forms.RadioButton rBtnGoose;
        private GlassButton btnColor;
        private GlassButton btnComtrade;
        private GlassButton btnAdd;
        private System.Windows.Forms.RadioButton rBtnReport;
        private System.Windows.Forms.TextBox txtColor;
        private GlassButton btnUpdate;
        private Label label4;
        private GlassButton btnDeleteFile;
        private GridControl syncGrdCtrlItemList;
        private Label lblSettingHead;
        private Label lblSec;
        private System.Windows.Forms.GroupBox panel6;
        private System.Windows.Forms.CheckBox chkComtradeLog;
        private Label lblMin;
        private Label lblStoplog;
        private System.Windows.Forms.CheckBox chkIntegrity;
        private System.Windows.Forms.GroupBox gbGraphName;
        private GlassButton btnFileNameCancel;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.RadioButton rBtnArrivalTime;
        private System.Windows.Forms.RadioButton rBtnTimeStamp;
        private Panel panelPlotArea;
        private GradientTableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private TableLayoutPanel tblSettingPnl;
        private Label _lblFileName;
        private GlassButton btnAddChart;
        private ToolTip toolTip1;
        private GlassButton btnAddSeries;
        private GlassButton btnDeleteChart;
        private TreeView treeView;
        private ImageList imageList1;
        private PropertyGrid propertyGrid;
        private System.Windows.Forms.GroupBox panel3;
        private Label lblPlotOption;
        private Label label1;
        private ComboBox cmbFileName;
        private MaskedTextBox txtChartInterval;
        private Label lblFileName;
        private Label lblWindowDur;
        private GlassButton btnAddNewFile;
        private GlassButton btnFileDelete;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private Label lblMessage;
        private Label lblConfigSmplRate;
        private GlassButton btnSVGrp;
        private Label lblLineFreq;
        private NumericUpDown linFreq;
        private Label label2;
        private Label label3;
        private Label lblStartTime;
        private GlassButton btnSVLog;
        private GlassButton btnEditName;
        private System.Windows.Forms.GroupBox gpBoxSetting;
        private System.Windows.Forms.RadioButton rBtnPCAP;
        private System.Windows.Forms.RadioButton rBtnNwCard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.OpenFileDialog opnFileDlg;
        private System.Windows.Forms.GroupBox gpBoxChart;
        private MaskedTextBox txtWindowDuration;
        private Label lblWindowDurationTitle;
        private System.Windows.Forms.RadioButton rBtnTrigger;
        private System.Windows.Forms.GroupBox grpTrigger;
        private System.Windows.Forms.RadioButton rBtnInstant;
        private System.Windows.Forms.RadioButton chkSValongGOOSE;
        private GlassButton btnGoose;
        private GlassButton btnSettings;
        private System.Windows.Forms.CheckBox chkPhasor;
        private System.Windows.Forms.TextBox txtPostVal;
        private System.Windows.Forms.TextBox txtPreVal;
        private Label lblPreTrgr;
        private Label lblMS;
        private Label label6;
        private Label label7;
        private ListView statsLog;
        private System.Windows.Forms.CheckBox chkAlgnSmplCount;
        private TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private TableLayoutPanel tblPnlconfig;
        private System.Windows.Forms.RadioButton rdbContinuous;
        private System.Windows.Forms.RadioButton rdbFitWindow;
        private Label lblComtradeLog;
        private System.Windows.Forms.CheckBox chkComFEDE;
        private Panel panel2;
        private Panel panel4;
        private TableLayoutPanel tblPnlBtm;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel3;
        private GlassButton btnSaveConfig;
        private GlassButton btnDelay;
        private Panel panel8;
        private Panel panel7;
        private Panel panel9;
        private Panel panel10;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// References to a trend form, a selected data set and a global variables object. Nothing
        /// in this part of the class creates or disposes them.
        /// </summary>
        private frmSVTrend m_frmSVTrend;
        private SVDataSet m_SelectedSVItem;
        private GlobalVariables m_GlobalVars;
        private int sampleRecordTime;
        /// <summary>
        /// Delegate field of the DiscoverConfigChangeEventHandler type. It stays null until
        /// something assigns it, and invoking it while null would throw a NullReferenceException.
        /// </summary>
        private DiscoverConfigChangeEventHandler configChangeDiscovered;
        private CFDGenClass ComFEDEGenClass;
        private bool m_onAddFile;
        private bool ComFEDeHeaderCalled;
        private bool m_bModified;
        private int lSeriesCount;
        /// <summary>
        /// Static, so a single value is shared by every instance of this form and persists after
        /// any one form is closed. It starts as false.
        /// </summary>
        private static bool loadFromFile = false;
        private bool m_bSelectedChangeHandle;
        private int chartCount;
        private int _AnalogCount;
        private int streamRange;
        private double _OffSet;
        private bool ComtradStopped;
        private bool _LiveDataWarningShowed;
        private ListViewItem itmStatus;
        private bool comtradeFilled;
        /// <summary>
        /// Thread reference stored on the form. Dispose below does not refer to it.
        /// </summary>
        private Thread stopComtradeThread;
        private int groupIndex;
        private string binFolderPath;
        /// <summary>
        /// Public, so code outside this class can reach this writer directly.
        /// </summary>
        public StreamWriter SVSampleWriter1;
        /// <summary>
        /// Static callback that takes a string. It is shared by all instances and is null until
        /// assigned.
        /// </summary>
        private static Action<string> tx;

        /// <summary>
        /// Follows the standard dispose pattern. Disposing is true when Dispose is called
        /// explicitly and false when this runs from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit path, because during
            // finalization they may already have been finalized. The null check covers a form
            // whose container was never created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs on both paths, so the Form base class can release its window handle and child
            // controls.
            base.Dispose(disposing);
        }
    }
}
