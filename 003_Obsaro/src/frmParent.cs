/*
 * Holds the state of the main window: references to child forms for GOOSE, sampled values, 61850
 * simulation, COMTRADE, logging, help and instruments, plus the menu, tool strip, tab and status
 * controls the window shows. Two properties pass enable flags on to other controls: one to the
 * file browse form's grid when that form exists, the other to four scanning menu items at once. A
 * splash routine shows a modal splash form and then keeps its thread in a sleep loop until an
 * exception, such as a thread interrupt, ends it. The class is partial, so the other parts of
 * frmParent share these fields.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.IO.Compression;
    using System.Net.Sockets;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class frmParent : Form
    {
        /// <summary>
        /// Child form references start as null; code that reaches through them must check for null
        /// first, as EnableFileBrowseGrids does for this one.
        /// </summary>
        public frmFileBrowse m_frmFileBrws;
        public LiveDataContainer m_LiveDataContainer;

        public frmComTradeConfig _frmComtrade;
        /// <summary>
        /// Static, so this GOOSE editor reference is shared by every frmParent instance and can be
        /// reached without one.
        /// </summary>
        public static frmGOOSEEditorMain m_frmGOOSEConfig;
        public frmAnnunciatorContainer m_AnnuaciatorContainer;

        public frm61850SimContainer m_61850Container;
        public frm61850SimWindow m_61850SimWindow;


        public frm61850SimWindow m_61850SVWindow;
        /// <summary>
        /// Static, and separate from the instance field _frmSVMain below; assigning one does not
        /// change the other.
        /// </summary>
        public static frmSVMain m_frmSVMain;
        public frmSVTrend m_frmSVTrend;

        private frmGridConfig m_frmGridConfig;
        public frmInstrumentConfig m_frmInstrumnt;
        private frmSplashScrn m_frmSplashScrn;
        private bool checkFirstScanning_SV;
        public frmAllLogs m_frmAllLogs;
        public frmMainComtrade m_frmMainComtrade;
        public frmPreference m_frmPreference;
        private frmMainHelp m_frmMainHelp;
        public frmIEDDetails m_frmIEDDetails;
        public frm61850 m_frm61850;
        /// <summary>
        /// Instance-level sampled-values form reference, distinct from the static m_frmSVMain.
        /// </summary>
        public frmSVMain _frmSVMain;
        public frmUMLTool m_frmUML;
        /// <summary>
        /// Both run flags start false, so a new window begins in the state where neither SV
        /// scanning nor runtime is marked active.
        /// </summary>
        public bool m_IsSVScanning = false;
        public bool m_IsRuntimeRunning = false;
        public GlobalVariables m_GlobalVars;
        /// <summary>
        /// Thread handle; ShowSplashWindow never returns by itself, so any thread running it stays
        /// alive until an exception stops it.
        /// </summary>
        private Thread m_thrSplashWindow;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so tick handlers may touch controls
        /// directly; it is created together with the form.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Stays IntPtr.Zero until assigned, so a zero value means no hosted window handle is held
        /// yet.
        /// </summary>
        private IntPtr hostedWindowHandle;
        private frmWidgetConfigContainer widgetConfigContainer;

        #region SCADA Tool
        /// <summary>
        /// Write-only; a value set while m_frmFileBrws is null is dropped, not stored, so it must
        /// be set again once that form exists.
        /// </summary>
        public bool EnableFileBrowseGrids
        {
            set
            {
                if (m_frmFileBrws != null)
                {
                    m_frmFileBrws.EnableGrid = value;
                }
            }
        }

        /// <summary>
        /// Reads back only startItemNWCSetTool.Enabled, so the getter reflects the four items only
        /// as long as they are changed solely through this setter.
        /// </summary>
        public bool EnableScanningMenu
        {
            get
            {
                return startItemNWCSetTool.Enabled;
            }
            set
            {
                // Sets four menu items, two for network card selection and two for discovery, to
                // one value so they are turned on or off together.
                startItemNWCSetTool.Enabled = value;
                startNetWSelToolStripMenuItem.Enabled = value;
                startDiscoveryToolStripMenuItem.Enabled = value;
                startItemDiscoveryTool.Enabled = value;
            }
        }
        #endregion

        #region Parent specific
        private string loadanygcx;
        #endregion

        #region frmParent Specific
        /// <summary>
        /// ShowDialog blocks until the splash form closes, and only then does the sleep loop begin;
        /// the method therefore ends only through an exception, which the empty catch swallows.
        /// </summary>
        private void ShowSplashWindow()
        {
            try
            {
                m_frmSplashScrn.ShowDialog();
                // The loop has no exit condition; Thread.Sleep lets a Thread.Interrupt call end it
                // by throwing ThreadInterruptedException, which the catch below absorbs.
                while (true)
                {
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch
            {//Interrupted
            }
        }
        #endregion

        #region Parent Specific
        private void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
        }
        #endregion


        #region v3 Implementation

        /// <summary>
        /// Text for menu captions, status labels and message boxes; none of these fields gets a
        /// value here, so each stays null until assigned.
        /// </summary>
        private string strStartDiscovery;
        private string strStopDiscovery;
        private string strSVDiscoveryStart;
        private string strSVDiscoveryStop;
        private string strStartRuntime;
        private string strStopRuntime;
        private string strStartLog;
        private string strStopLog;
        private string strChangesEffect;
        private string sFileCorrupted;
        private string sBtnStartLog;
        private string sBtnStopLog;
        private string sRptDisableMsg;
        private string sRuntimeMsg;
        private string sComtradeMsg;
        private string sSplahMsg1;
        private string sSplash2;
        private string sSplash3;
        private string sSplash4;
        private string sSplash5;
        private string sSplash6;
        private string sSplash7;
        private string sSplash8;
        private string sSplash9;
        private string sSplash10;
        private string sSplash11;
        private string sSplash12;
        private string sSplash13;
        private string sSplash14;
        private string sSplash15;
        private string sRuntimeStatusmsg1;
        private string sRuntimeStatusmsg2;
        private string sRuntimeStatusmsg3;
        private string sRuntimeStatusmsg4;
        private string sMsgLoadFile;
        private string sWindgetConfigErrMsg;
        private string sStrtRuntimeLog;
        private string sStopRuntimeLog;
        private string sStrtGooseLog;
        private string sStopGooseLog;
        /// <summary>
        /// Only the two polling captions have initial values here, which makes them usable before
        /// any other text is loaded.
        /// </summary>
        private string sStrtPollingLog = "Start Polling";
        private string sStopPollingLog = "Stop Polling";
        private string m_sClearDataMsg1;
        private string m_sClearDataMsg2;
        private string m_sClearDataMsg3;
        private string sMapErrMsg;
        private string FileParent;
        private string sRuntimeOperation;

        /// <summary>
        /// Application container for the help viewer.
        /// </summary>
        private ApplicationContainer m_appCntrHelp;

        #endregion

        private frmHelp m_helpForm;
        /// <summary>
        /// Component container for the form's non-visual components.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Main menu strip holding the File, configuration, live data, logging, diagnostic and help
        /// menus declared below.
        /// </summary>
        private CustomMenuStrip menuStrip1;
        private ToolStripMenuItem @file;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem gooseConfiguration;
        private ToolStripMenuItem substationToolStripMenuItem;
        private ToolStripMenuItem inputToolStripMenuItem;
        private ToolStripMenuItem outpToolStripMenuItem;
        private ToolStripMenuItem liveData;
        private ToolStripMenuItem textToolStripMenuItem;
        private ToolStripMenuItem ViewAnnuciatorPanelToolStripMenuItem;
        /// <summary>
        /// Tool strip with shortcut buttons that mirror several of the menu items.
        /// </summary>
        private GradientToolStrip toolStrip1;
        private ToolStripButton tlStrpBtnNew;
        private ToolStripButton tlStrpBtnOpen;
        private ToolStripButton tlStrpBtnGOOSEConf;
        private ToolStripMenuItem Preferences;
        private ToolStripMenuItem widgetToolStripMenuItem1;
        private ToolStripMenuItem gridToolStripMenuItem;
        private ToolStripSplitButton tlStrpBtnViewLog;
        private ToolStripButton tlStrpBtnWidgetConfig;
        private ToolStripMenuItem help;
        private ToolStripMenuItem aboutUsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSplitButton tlStrpbtnLog;
        /// <summary>
        /// Syncfusion progress bar for showing progress of longer operations.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBarAdv1;
        private ToolStripMenuItem instrument;
        private ToolStripMenuItem tlStrpMnulogging;
        private ToolStripMenuItem startMessageLoggingToolStripMenuItem;
        private ToolStripMenuItem viewMessageLogToolStripMenuItem;
        private ToolStripMenuItem gooseConfiguratorHelpToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tlStrpBtnInstrument;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tlStrpBtnGNSetting;
        private ToolStripButton tlStrpBtnGPSetting;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem discoveryToolStripMenuItem;
        private ToolStripMenuItem configureReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Status strip; StatusBrLblOperation is the label on it for the current operation text.
        /// </summary>
        private GradientStatusStrip statusStrip1;
        private ToolStripMenuItem startRuntimeValuesToolStripMenuItem;
        private ToolStripMenuItem startDiscoveryToolStripMenuItem;
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a thread-pool thread, so that handler must
        /// not touch controls directly; ProgressChanged and RunWorkerCompleted are raised on the
        /// creating thread.
        /// </summary>
        private BackgroundWorker bckWrkrRuntime;
        private ToolStripMenuItem viewTrendToolStripMenuItem;
        private ToolStripMenuItem startItemDiscoveryTool;
        private ToolStripMenuItem startItemRuntimeTool;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSplitButton tlStrpBtnLiveData;
        private ToolStripMenuItem gooseLiveDataToolStripMenuItem;
        private ToolStripMenuItem reportToolStripMenuItem;
        private ToolStripSplitButton tlStrpBtnAnnounciator;
        private ToolStripMenuItem annunciatorToolStripMenuItem;
        private ToolStripMenuItem trendToolStripMenuItem;
        /// <summary>
        /// Public, unlike most controls here, so code outside this class can reach the discovery
        /// split button.
        /// </summary>
        public ToolStripSplitButton tlStrpBtnDiscovery;
        private ToolStripStatusLabel StatusBrLblOperation;
        private ToolStripMenuItem configureRuntimeToolStripMenuItem;
        private ToolStripMenuItem diagnosticToolStripMenuItem;
        private ToolStripMenuItem gooseToolStripMenuItem;
        private ToolStripMenuItem runtimeToolStripMenuItem;
        private ToolStripMenuItem ViewRuntimeMsgLogMenu;
        private ToolStripMenuItem mnuStrpStartGooseLog;
        private ToolStripMenuItem mnuStrpStartRuntimeLog;
        private ToolStripMenuItem gooseToolStripMenuItem1;
        private ToolStripMenuItem runtimeToolStripMenuItem1;
        private ToolStripMenuItem comtradeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem changeColorToolStripMenuItem;
        private ToolStripMenuItem clearConfigurationDataToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// First of the four items that EnableScanningMenu sets together; its Enabled value is what
        /// that property reports.
        /// </summary>
        private ToolStripMenuItem startItemNWCSetTool;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem startNetWSelToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Syncfusion tab pages; each hosts one tool area such as GOOSE messages, live data,
        /// preferences, logs, instruments or help.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgGOOSEMsg;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgLivDat;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgPrefrnc;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgLog;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgF6Inst;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgHelp;
        private GradientTableLayoutPanel gradientTableLayoutPanel2;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageF6InstSub;
        private System.Windows.Forms.Label lblF6Instr;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgScan;
        private ContextMenuStrip contextMenuStrpLog;
        private ToolStripMenuItem startGOOSEScanningToolStripMenuItem;
        private ToolStripMenuItem networkCardSettingsToolStripMenuItem;
        private ToolStripMenuItem startLoggingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem startGooseToolStripMenuItem;
        private ToolStripMenuItem startRuntimeToolStripMenuItem;
        private ImageList imageList1;
        /// <summary>
        /// Main tab control on which the top-level tool pages are placed.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tbcAdvMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgFile;
        /// <summary>
        /// Public so other code can reach the 61850 client tab page directly.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TabPageAdv tbg61850Client;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tb61850Simulator;
        private ImageList imageList2;
        /// <summary>
        /// Public so other code can reach the COMTRADE tab page directly.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TabPageAdv tbgComtrade;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgSVMessages;
        private System.Windows.Forms.Label label1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private ToolStripMenuItem startSVScanningToolStripMenuItem;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvSniffer;
        /// <summary>
        /// Sub tab control inside the sampled-values area, holding the sniffer and SMVC pages.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabSubSV;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgSniffer;
        private TableLayoutPanel tblPnlSniffer;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgSMVC;
        private TableLayoutPanel tlpMainSVSim;
        private GlassButton btnTrafficAnalysis;
        private TableLayoutPanel tblPnlSVC;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgUML;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgSave;
        /// <summary>
        /// Context menu for save, project save, clear and test report options.
        /// </summary>
        private ContextMenuStrip contextMenuStripOptions;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private ToolStripMenuItem clearAllToolStripMenuItem;
        private ToolStripMenuItem generateTestReportsToolStripMenuItem;
        /// <summary>
        /// Menu items for the start actions for GOOSE scanning, SV scanning, polling, runtime
        /// values and starting all at once.
        /// </summary>
        private ToolStripMenuItem forGOOSEScanningToolStripMenuItem;
        private ToolStripMenuItem forSVScanningToolStripMenuItem;
        private ToolStripMenuItem startPollingToolStripMenuItem;
        private ToolStripMenuItem startAllToolStripMenuItem;
        private ToolStripMenuItem startRuntimeValuesToolStripMenuItem1;
    }
}
