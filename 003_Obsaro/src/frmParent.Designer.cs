namespace Obsaro
{

    public partial  class frmParent
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Obsaro.frmParent));
            this.menuStrip1 = new Obsaro.CustomMenuStrip();
            this.file = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gooseConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.substationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveData = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewAnnuciatorPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Preferences = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.widgetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearConfigurationDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlStrpMnulogging = new System.Windows.Forms.ToolStripMenuItem();
            this.startDiscoveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRuntimeValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startNetWSelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.startMessageLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gooseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.runtimeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.viewMessageLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewRuntimeMsgLogMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.comtradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instrument = new System.Windows.Forms.ToolStripMenuItem();
            this.help = new System.Windows.Forms.ToolStripMenuItem();
            this.gooseConfiguratorHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.discoveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new Obsaro.GradientToolStrip();
            this.tlStrpBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tlStrpBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlStrpBtnGOOSEConf = new System.Windows.Forms.ToolStripButton();
            this.tlStrpBtnGNSetting = new System.Windows.Forms.ToolStripButton();
            this.tlStrpBtnGPSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tlStrpBtnLiveData = new System.Windows.Forms.ToolStripSplitButton();
            this.gooseLiveDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlStrpBtnAnnounciator = new System.Windows.Forms.ToolStripSplitButton();
            this.annunciatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlStrpBtnWidgetConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tlStrpBtnViewLog = new System.Windows.Forms.ToolStripSplitButton();
            this.gooseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runtimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlStrpbtnLog = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuStrpStartGooseLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStrpStartRuntimeLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tlStrpBtnDiscovery = new System.Windows.Forms.ToolStripSplitButton();
            this.startItemDiscoveryTool = new System.Windows.Forms.ToolStripMenuItem();
            this.configureRuntimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startItemRuntimeTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.startItemNWCSetTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tlStrpBtnInstrument = new System.Windows.Forms.ToolStripButton();
            this.progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.statusStrip1 = new Obsaro.GradientStatusStrip();
            this.StatusBrLblOperation = new System.Windows.Forms.ToolStripStatusLabel();
            this.bckWrkrRuntime = new System.ComponentModel.BackgroundWorker();
            this.tbcAdvMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tbgFile = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgGOOSEMsg = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgSVMessages = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbg61850Client = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgLivDat = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgLog = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgComtrade = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgScan = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgPrefrnc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgF6Inst = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabControlAdv3 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageF6InstSub = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientTableLayoutPanel2 = new Obsaro.GradientTableLayoutPanel();
            this.lblF6Instr = new System.Windows.Forms.Label();
            this.tbgSave = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgHelp = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.tbgUML = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tb61850Simulator = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAdvSniffer = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabSubSV = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tbgSniffer = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tblPnlSniffer = new System.Windows.Forms.TableLayoutPanel();
            this.tbgSMVC = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpMainSVSim = new System.Windows.Forms.TableLayoutPanel();
            this.btnTrafficAnalysis = new Obsaro.GlassButton();
            this.tblPnlSVC = new System.Windows.Forms.TableLayoutPanel();
            this.contextMenuStrpLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startGOOSEScanningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startSVScanningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRuntimeValuesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.startLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startGooseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRuntimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startPollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.networkCardSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forGOOSEScanningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forSVScanningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.contextMenuStripOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateTestReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbcAdvMain)).BeginInit();
            this.tbcAdvMain.SuspendLayout();
            this.tbgF6Inst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv3)).BeginInit();
            this.tabControlAdv3.SuspendLayout();
            this.gradientTableLayoutPanel2.SuspendLayout();
            this.tabPageAdvSniffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabSubSV)).BeginInit();
            this.tabSubSV.SuspendLayout();
            this.tbgSniffer.SuspendLayout();
            this.tbgSMVC.SuspendLayout();
            this.tlpMainSVSim.SuspendLayout();
            this.contextMenuStrpLog.SuspendLayout();
            this.contextMenuStripOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Gray;
            this.menuStrip1.GradientAngle = 90F;
            this.menuStrip1.GradientFirstColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.GradientSecondColor = System.Drawing.Color.FromArgb(157, 185, 235);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.file,
            this.gooseConfiguration,
            this.liveData,
            this.Preferences,
            this.tlStrpMnulogging,
            this.instrument,
            this.help,
            this.discoveryToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip1.Size = new System.Drawing.Size(1249, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // file
            // 
            this.file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.newToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.file.ForeColor = System.Drawing.Color.Black;
            this.file.Name = "file";
            this.file.Size = new System.Drawing.Size(42, 24);
            this.file.Text = "Files";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.openToolStripMenuItem.Text = "Browse";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.newToolStripMenuItem.Text = "Recently used files";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem1.Text = "FTP file tranfer";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // gooseConfiguration
            // 
            this.gooseConfiguration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.substationToolStripMenuItem,
            this.inputToolStripMenuItem,
            this.outpToolStripMenuItem,
            this.configureReportToolStripMenuItem});
            this.gooseConfiguration.ForeColor = System.Drawing.Color.Black;
            this.gooseConfiguration.Name = "gooseConfiguration";
            this.gooseConfiguration.Size = new System.Drawing.Size(93, 24);
            this.gooseConfiguration.Text = "GOOSE Messages";
            // 
            // substationToolStripMenuItem
            // 
            this.substationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("substationToolStripMenuItem.Image")));
            this.substationToolStripMenuItem.Name = "substationToolStripMenuItem";
            this.substationToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.substationToolStripMenuItem.Text = "Substation messages";
            this.substationToolStripMenuItem.Click += new System.EventHandler(this.substationToolStripMenuItem_Click);
            // 
            // inputToolStripMenuItem
            // 
            this.inputToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("inputToolStripMenuItem.Image")));
            this.inputToolStripMenuItem.Name = "inputToolStripMenuItem";
            this.inputToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.inputToolStripMenuItem.Text = "F6 Inputs";
            this.inputToolStripMenuItem.Click += new System.EventHandler(this.inputToolStripMenuItem_Click);
            // 
            // outpToolStripMenuItem
            // 
            this.outpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("outpToolStripMenuItem.Image")));
            this.outpToolStripMenuItem.Name = "outpToolStripMenuItem";
            this.outpToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.outpToolStripMenuItem.Text = "F6 Outputs";
            this.outpToolStripMenuItem.Click += new System.EventHandler(this.outpToolStripMenuItem_Click);
            // 
            // configureReportToolStripMenuItem
            // 
            this.configureReportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configureReportToolStripMenuItem.Image")));
            this.configureReportToolStripMenuItem.Name = "configureReportToolStripMenuItem";
            this.configureReportToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.configureReportToolStripMenuItem.Text = "Configure Report";
            this.configureReportToolStripMenuItem.Click += new System.EventHandler(this.configureReportToolStripMenuItem_Click);
            // 
            // liveData
            // 
            this.liveData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textToolStripMenuItem,
            this.ViewAnnuciatorPanelToolStripMenuItem,
            this.viewTrendToolStripMenuItem});
            this.liveData.ForeColor = System.Drawing.Color.Black;
            this.liveData.Name = "liveData";
            this.liveData.Size = new System.Drawing.Size(67, 24);
            this.liveData.Text = "Live Data";
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("textToolStripMenuItem.Image")));
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.textToolStripMenuItem.Text = "View Tabular Data";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // ViewAnnuciatorPanelToolStripMenuItem
            // 
            this.ViewAnnuciatorPanelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ViewAnnuciatorPanelToolStripMenuItem.Image")));
            this.ViewAnnuciatorPanelToolStripMenuItem.Name = "ViewAnnuciatorPanelToolStripMenuItem";
            this.ViewAnnuciatorPanelToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.ViewAnnuciatorPanelToolStripMenuItem.Text = "View annunciator panel";
            this.ViewAnnuciatorPanelToolStripMenuItem.Click += new System.EventHandler(this.ViewAnnuciatorPanelToolStripMenuItem_Click);
            // 
            // viewTrendToolStripMenuItem
            // 
            this.viewTrendToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewTrendToolStripMenuItem.Image")));
            this.viewTrendToolStripMenuItem.Name = "viewTrendToolStripMenuItem";
            this.viewTrendToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.viewTrendToolStripMenuItem.Text = "View trend";
            this.viewTrendToolStripMenuItem.Click += new System.EventHandler(this.viewTrendToolStripMenuItem_Click);
            // 
            // Preferences
            // 
            this.Preferences.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolStripMenuItem,
            this.widgetToolStripMenuItem1,
            this.changeColorToolStripMenuItem,
            this.clearConfigurationDataToolStripMenuItem});
            this.Preferences.ForeColor = System.Drawing.Color.Black;
            this.Preferences.Name = "Preferences";
            this.Preferences.Size = new System.Drawing.Size(80, 24);
            this.Preferences.Text = "Preferences";
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.gridToolStripMenuItem.Text = "Table Display Configuration …";
            this.gridToolStripMenuItem.Click += new System.EventHandler(this.gridToolStripMenuItem_Click);
            // 
            // widgetToolStripMenuItem1
            // 
            this.widgetToolStripMenuItem1.Name = "widgetToolStripMenuItem1";
            this.widgetToolStripMenuItem1.Size = new System.Drawing.Size(249, 22);
            this.widgetToolStripMenuItem1.Text = "Annunciator Panel Configuration";
            this.widgetToolStripMenuItem1.Click += new System.EventHandler(this.widgetToolStripMenuItem1_Click);
            // 
            // changeColorToolStripMenuItem
            // 
            this.changeColorToolStripMenuItem.Name = "changeColorToolStripMenuItem";
            this.changeColorToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.changeColorToolStripMenuItem.Text = "Options";
            this.changeColorToolStripMenuItem.Click += new System.EventHandler(this.changeColorToolStripMenuItem_Click);
            // 
            // clearConfigurationDataToolStripMenuItem
            // 
            this.clearConfigurationDataToolStripMenuItem.Name = "clearConfigurationDataToolStripMenuItem";
            this.clearConfigurationDataToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.clearConfigurationDataToolStripMenuItem.Text = "Clear configuration data";
            this.clearConfigurationDataToolStripMenuItem.Click += new System.EventHandler(this.clearConfigurationDataToolStripMenuItem_Click);
            // 
            // tlStrpMnulogging
            // 
            this.tlStrpMnulogging.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startDiscoveryToolStripMenuItem,
            this.startRuntimeValuesToolStripMenuItem,
            this.startNetWSelToolStripMenuItem,
            this.toolStripSeparator8,
            this.startMessageLoggingToolStripMenuItem,
            this.toolStripSeparator6,
            this.viewMessageLogToolStripMenuItem,
            this.ViewRuntimeMsgLogMenu,
            this.toolStripSeparator5,
            this.comtradeToolStripMenuItem});
            this.tlStrpMnulogging.ForeColor = System.Drawing.Color.Black;
            this.tlStrpMnulogging.Name = "tlStrpMnulogging";
            this.tlStrpMnulogging.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.tlStrpMnulogging.Size = new System.Drawing.Size(63, 24);
            this.tlStrpMnulogging.Text = "Logging";
            // 
            // startDiscoveryToolStripMenuItem
            // 
            this.startDiscoveryToolStripMenuItem.Name = "startDiscoveryToolStripMenuItem";
            this.startDiscoveryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.startDiscoveryToolStripMenuItem.Text = "Start Discovery";
            this.startDiscoveryToolStripMenuItem.Click += new System.EventHandler(this.startDiscoveryToolStripMenuItem_Click);
            // 
            // startRuntimeValuesToolStripMenuItem
            // 
            this.startRuntimeValuesToolStripMenuItem.Name = "startRuntimeValuesToolStripMenuItem";
            this.startRuntimeValuesToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.startRuntimeValuesToolStripMenuItem.Text = "Start Runtime Values";
            this.startRuntimeValuesToolStripMenuItem.Click += new System.EventHandler(this.startRuntimeValuesToolStripMenuItem_Click);
            // 
            // startNetWSelToolStripMenuItem
            // 
            this.startNetWSelToolStripMenuItem.Name = "startNetWSelToolStripMenuItem";
            this.startNetWSelToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.startNetWSelToolStripMenuItem.Text = "Network card settings";
            this.startNetWSelToolStripMenuItem.Click += new System.EventHandler(this.startNetWSelToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(216, 6);
            // 
            // startMessageLoggingToolStripMenuItem
            // 
            this.startMessageLoggingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gooseToolStripMenuItem1,
            this.runtimeToolStripMenuItem1});
            this.startMessageLoggingToolStripMenuItem.Name = "startMessageLoggingToolStripMenuItem";
            this.startMessageLoggingToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.startMessageLoggingToolStripMenuItem.Text = "Start Message Logging";
            // 
            // gooseToolStripMenuItem1
            // 
            this.gooseToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("gooseToolStripMenuItem1.Image")));
            this.gooseToolStripMenuItem1.Name = "gooseToolStripMenuItem1";
            this.gooseToolStripMenuItem1.Size = new System.Drawing.Size(109, 22);
            this.gooseToolStripMenuItem1.Text = "GOOSE";
            this.gooseToolStripMenuItem1.Click += new System.EventHandler(this.gooseToolStripMenuItem1_Click);
            // 
            // runtimeToolStripMenuItem1
            // 
            this.runtimeToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("runtimeToolStripMenuItem1.Image")));
            this.runtimeToolStripMenuItem1.Name = "runtimeToolStripMenuItem1";
            this.runtimeToolStripMenuItem1.Size = new System.Drawing.Size(109, 22);
            this.runtimeToolStripMenuItem1.Text = "Report";
            this.runtimeToolStripMenuItem1.Click += new System.EventHandler(this.runtimeToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(216, 6);
            // 
            // viewMessageLogToolStripMenuItem
            // 
            this.viewMessageLogToolStripMenuItem.Name = "viewMessageLogToolStripMenuItem";
            this.viewMessageLogToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.viewMessageLogToolStripMenuItem.Text = "View Goose Message Log";
            this.viewMessageLogToolStripMenuItem.Click += new System.EventHandler(this.viewMessageLogToolStripMenuItem_Click);
            // 
            // ViewRuntimeMsgLogMenu
            // 
            this.ViewRuntimeMsgLogMenu.Name = "ViewRuntimeMsgLogMenu";
            this.ViewRuntimeMsgLogMenu.Size = new System.Drawing.Size(219, 22);
            this.ViewRuntimeMsgLogMenu.Text = "View Runtime Message Log";
            this.ViewRuntimeMsgLogMenu.Click += new System.EventHandler(this.ViewRuntimeMsgLogMenu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(216, 6);
            // 
            // comtradeToolStripMenuItem
            // 
            this.comtradeToolStripMenuItem.Name = "comtradeToolStripMenuItem";
            this.comtradeToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.comtradeToolStripMenuItem.Text = "Comtrade";
            this.comtradeToolStripMenuItem.Click += new System.EventHandler(this.comtradeToolStripMenuItem_Click);
            // 
            // instrument
            // 
            this.instrument.ForeColor = System.Drawing.Color.Black;
            this.instrument.Name = "instrument";
            this.instrument.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.instrument.Size = new System.Drawing.Size(92, 24);
            this.instrument.Text = "F6 Instrument";
            this.instrument.Click += new System.EventHandler(this.instrument_Click);
            // 
            // help
            // 
            this.help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gooseConfiguratorHelpToolStripMenuItem,
            this.aboutUsToolStripMenuItem,
            this.diagnosticToolStripMenuItem});
            this.help.ForeColor = System.Drawing.Color.Black;
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(44, 24);
            this.help.Text = "Help";
            // 
            // gooseConfiguratorHelpToolStripMenuItem
            // 
            this.gooseConfiguratorHelpToolStripMenuItem.Name = "gooseConfiguratorHelpToolStripMenuItem";
            this.gooseConfiguratorHelpToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.gooseConfiguratorHelpToolStripMenuItem.Text = "GOOSE Configurator Help";
            this.gooseConfiguratorHelpToolStripMenuItem.Click += new System.EventHandler(this.gooseConfiguratorHelpToolStripMenuItem_Click);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.aboutUsToolStripMenuItem.Text = "About";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // diagnosticToolStripMenuItem
            // 
            this.diagnosticToolStripMenuItem.Name = "diagnosticToolStripMenuItem";
            this.diagnosticToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.diagnosticToolStripMenuItem.Text = "Diagnosis";
            this.diagnosticToolStripMenuItem.Click += new System.EventHandler(this.diagnosticToolStripMenuItem_Click);
            // 
            // discoveryToolStripMenuItem
            // 
            this.discoveryToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.discoveryToolStripMenuItem.Name = "discoveryToolStripMenuItem";
            this.discoveryToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.discoveryToolStripMenuItem.Size = new System.Drawing.Size(70, 24);
            this.discoveryToolStripMenuItem.Text = "Discovery";
            this.discoveryToolStripMenuItem.Visible = false;
            this.discoveryToolStripMenuItem.Click += new System.EventHandler(this.discoveryToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Black;
            this.toolStrip1.GradientAngle = 90F;
            this.toolStrip1.GradientFirstColor = System.Drawing.Color.FromArgb(157, 185, 235);
            this.toolStrip1.GradientSecondColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlStrpBtnNew,
            this.tlStrpBtnOpen,
            this.toolStripSeparator1,
            this.tlStrpBtnGOOSEConf,
            this.tlStrpBtnGNSetting,
            this.tlStrpBtnGPSetting,
            this.toolStripSeparator11,
            this.tlStrpBtnLiveData,
            this.tlStrpBtnAnnounciator,
            this.tlStrpBtnWidgetConfig,
            this.toolStripSeparator7,
            this.tlStrpBtnViewLog,
            this.tlStrpbtnLog,
            this.toolStripSeparator9,
            this.tlStrpBtnDiscovery,
            this.toolStripSeparator2,
            this.tlStrpBtnInstrument});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1249, 45);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // tlStrpBtnNew
            // 
            this.tlStrpBtnNew.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnNew.Image")));
            this.tlStrpBtnNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnNew.Name = "tlStrpBtnNew";
            this.tlStrpBtnNew.Size = new System.Drawing.Size(49, 42);
            this.tlStrpBtnNew.Text = "Browse";
            this.tlStrpBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnNew.ToolTipText = "Create New File";
            this.tlStrpBtnNew.Click += new System.EventHandler(this.tlStrpBtnNew_Click);
            // 
            // tlStrpBtnOpen
            // 
            this.tlStrpBtnOpen.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnOpen.Image")));
            this.tlStrpBtnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnOpen.Name = "tlStrpBtnOpen";
            this.tlStrpBtnOpen.Size = new System.Drawing.Size(47, 42);
            this.tlStrpBtnOpen.Text = "Recent";
            this.tlStrpBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnOpen.ToolTipText = "Recently opened files";
            this.tlStrpBtnOpen.Click += new System.EventHandler(this.tlStrpBtnOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 45);
            // 
            // tlStrpBtnGOOSEConf
            // 
            this.tlStrpBtnGOOSEConf.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnGOOSEConf.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnGOOSEConf.Image")));
            this.tlStrpBtnGOOSEConf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnGOOSEConf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnGOOSEConf.Name = "tlStrpBtnGOOSEConf";
            this.tlStrpBtnGOOSEConf.Size = new System.Drawing.Size(85, 42);
            this.tlStrpBtnGOOSEConf.Text = "GOOSE Messages";
            this.tlStrpBtnGOOSEConf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnGOOSEConf.ToolTipText = "View, Discover or Create Messages and Datset Items";
            this.tlStrpBtnGOOSEConf.Click += new System.EventHandler(this.tlStrpBtnGOOSEConf_Click);
            // 
            // tlStrpBtnGNSetting
            // 
            this.tlStrpBtnGNSetting.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnGNSetting.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnGNSetting.Image")));
            this.tlStrpBtnGNSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnGNSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnGNSetting.Name = "tlStrpBtnGNSetting";
            this.tlStrpBtnGNSetting.Size = new System.Drawing.Size(54, 42);
            this.tlStrpBtnGNSetting.Text = "F6 Input";
            this.tlStrpBtnGNSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnGNSetting.ToolTipText = "Configure F6000 Input GN Setting";
            this.tlStrpBtnGNSetting.Click += new System.EventHandler(this.tlStrpBtnGNSetting_Click);
            // 
            // tlStrpBtnGPSetting
            // 
            this.tlStrpBtnGPSetting.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnGPSetting.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnGPSetting.Image")));
            this.tlStrpBtnGPSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnGPSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnGPSetting.Name = "tlStrpBtnGPSetting";
            this.tlStrpBtnGPSetting.Size = new System.Drawing.Size(64, 42);
            this.tlStrpBtnGPSetting.Text = "F6 Output";
            this.tlStrpBtnGPSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnGPSetting.ToolTipText = "Configure F6000 Output GP Setting";
            this.tlStrpBtnGPSetting.Click += new System.EventHandler(this.tlStrpBtnGPSetting_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.BackColor = System.Drawing.Color.DimGray;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 45);
            // 
            // tlStrpBtnLiveData
            // 
            this.tlStrpBtnLiveData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gooseLiveDataToolStripMenuItem,
            this.reportToolStripMenuItem});
            this.tlStrpBtnLiveData.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnLiveData.Image")));
            this.tlStrpBtnLiveData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnLiveData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnLiveData.Name = "tlStrpBtnLiveData";
            this.tlStrpBtnLiveData.Size = new System.Drawing.Size(71, 42);
            this.tlStrpBtnLiveData.Text = "Live Data";
            this.tlStrpBtnLiveData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnLiveData.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonClick);
            // 
            // gooseLiveDataToolStripMenuItem
            // 
            this.gooseLiveDataToolStripMenuItem.Name = "gooseLiveDataToolStripMenuItem";
            this.gooseLiveDataToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.gooseLiveDataToolStripMenuItem.Text = "GOOSE";
            this.gooseLiveDataToolStripMenuItem.Click += new System.EventHandler(this.gooseLiveDataToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.reportToolStripMenuItem.Text = "Report ";
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            // 
            // tlStrpBtnAnnounciator
            // 
            this.tlStrpBtnAnnounciator.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.annunciatorToolStripMenuItem,
            this.trendToolStripMenuItem});
            this.tlStrpBtnAnnounciator.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnAnnounciator.Image")));
            this.tlStrpBtnAnnounciator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnAnnounciator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnAnnounciator.Name = "tlStrpBtnAnnounciator";
            this.tlStrpBtnAnnounciator.Size = new System.Drawing.Size(89, 42);
            this.tlStrpBtnAnnounciator.Text = "Annunciator";
            this.tlStrpBtnAnnounciator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnAnnounciator.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonClick);
            // 
            // annunciatorToolStripMenuItem
            // 
            this.annunciatorToolStripMenuItem.Name = "annunciatorToolStripMenuItem";
            this.annunciatorToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.annunciatorToolStripMenuItem.Text = "Annunciator";
            this.annunciatorToolStripMenuItem.Click += new System.EventHandler(this.annunciatorToolStripMenuItem_Click);
            // 
            // trendToolStripMenuItem
            // 
            this.trendToolStripMenuItem.Name = "trendToolStripMenuItem";
            this.trendToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.trendToolStripMenuItem.Text = "Trend";
            this.trendToolStripMenuItem.Click += new System.EventHandler(this.trendToolStripMenuItem_Click);
            // 
            // tlStrpBtnWidgetConfig
            // 
            this.tlStrpBtnWidgetConfig.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnWidgetConfig.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnWidgetConfig.Image")));
            this.tlStrpBtnWidgetConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnWidgetConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnWidgetConfig.Name = "tlStrpBtnWidgetConfig";
            this.tlStrpBtnWidgetConfig.Size = new System.Drawing.Size(68, 42);
            this.tlStrpBtnWidgetConfig.Text = "Ann. Conf.";
            this.tlStrpBtnWidgetConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnWidgetConfig.ToolTipText = "Widget Configuration";
            this.tlStrpBtnWidgetConfig.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 45);
            // 
            // tlStrpBtnViewLog
            // 
            this.tlStrpBtnViewLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gooseToolStripMenuItem,
            this.runtimeToolStripMenuItem});
            this.tlStrpBtnViewLog.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnViewLog.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnViewLog.Image")));
            this.tlStrpBtnViewLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnViewLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnViewLog.Name = "tlStrpBtnViewLog";
            this.tlStrpBtnViewLog.Size = new System.Drawing.Size(71, 42);
            this.tlStrpBtnViewLog.Text = "View Log";
            this.tlStrpBtnViewLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnViewLog.ButtonClick += new System.EventHandler(this.tlStrpBtnViewLog_ButtonClick);
            // 
            // gooseToolStripMenuItem
            // 
            this.gooseToolStripMenuItem.Name = "gooseToolStripMenuItem";
            this.gooseToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.gooseToolStripMenuItem.Text = "GOOSE";
            this.gooseToolStripMenuItem.Click += new System.EventHandler(this.gooseToolStripMenuItem_Click);
            // 
            // runtimeToolStripMenuItem
            // 
            this.runtimeToolStripMenuItem.Name = "runtimeToolStripMenuItem";
            this.runtimeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.runtimeToolStripMenuItem.Text = "Runtime";
            this.runtimeToolStripMenuItem.Click += new System.EventHandler(this.runtimeToolStripMenuItem_Click);
            // 
            // tlStrpbtnLog
            // 
            this.tlStrpbtnLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStrpStartGooseLog,
            this.toolStripSeparator3,
            this.mnuStrpStartRuntimeLog});
            this.tlStrpbtnLog.ForeColor = System.Drawing.Color.Black;
            this.tlStrpbtnLog.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpbtnLog.Image")));
            this.tlStrpbtnLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpbtnLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpbtnLog.Name = "tlStrpbtnLog";
            this.tlStrpbtnLog.Size = new System.Drawing.Size(70, 42);
            this.tlStrpbtnLog.Text = "Start Log";
            this.tlStrpbtnLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpbtnLog.ButtonClick += new System.EventHandler(this.tlStrpbtnLog_ButtonClick);
            // 
            // mnuStrpStartGooseLog
            // 
            this.mnuStrpStartGooseLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuStrpStartGooseLog.Image")));
            this.mnuStrpStartGooseLog.Name = "mnuStrpStartGooseLog";
            this.mnuStrpStartGooseLog.Size = new System.Drawing.Size(146, 22);
            this.mnuStrpStartGooseLog.Text = "Start Goose";
            this.mnuStrpStartGooseLog.Click += new System.EventHandler(this.mnuStrpStartGooseLog_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(143, 6);
            // 
            // mnuStrpStartRuntimeLog
            // 
            this.mnuStrpStartRuntimeLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuStrpStartRuntimeLog.Image")));
            this.mnuStrpStartRuntimeLog.Name = "mnuStrpStartRuntimeLog";
            this.mnuStrpStartRuntimeLog.Size = new System.Drawing.Size(146, 22);
            this.mnuStrpStartRuntimeLog.Text = "Start Runtime";
            this.mnuStrpStartRuntimeLog.Click += new System.EventHandler(this.mnuStrpStartRuntimeLog_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 45);
            // 
            // tlStrpBtnDiscovery
            // 
            this.tlStrpBtnDiscovery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startItemDiscoveryTool,
            this.configureRuntimeToolStripMenuItem,
            this.startItemRuntimeTool,
            this.toolStripSeparator4,
            this.startItemNWCSetTool});
            this.tlStrpBtnDiscovery.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnDiscovery.Image")));
            this.tlStrpBtnDiscovery.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnDiscovery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnDiscovery.Name = "tlStrpBtnDiscovery";
            this.tlStrpBtnDiscovery.Size = new System.Drawing.Size(110, 42);
            this.tlStrpBtnDiscovery.Text = "Communication";
            this.tlStrpBtnDiscovery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnDiscovery.DropDownOpened += new System.EventHandler(this.tlStrpBtnDiscovery_DropDownOpened);
            this.tlStrpBtnDiscovery.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonClick);
            // 
            // startItemDiscoveryTool
            // 
            this.startItemDiscoveryTool.Image = ((System.Drawing.Image)(resources.GetObject("startItemDiscoveryTool.Image")));
            this.startItemDiscoveryTool.Name = "startItemDiscoveryTool";
            this.startItemDiscoveryTool.Size = new System.Drawing.Size(189, 22);
            this.startItemDiscoveryTool.Text = "Start GOOSE scanning";
            this.startItemDiscoveryTool.Click += new System.EventHandler(this.startItemDiscoveryTool_Click);
            // 
            // configureRuntimeToolStripMenuItem
            // 
            this.configureRuntimeToolStripMenuItem.Name = "configureRuntimeToolStripMenuItem";
            this.configureRuntimeToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.configureRuntimeToolStripMenuItem.Text = "Configure Runtime";
            this.configureRuntimeToolStripMenuItem.Click += new System.EventHandler(this.configureRuntimeToolStripMenuItem_Click);
            // 
            // startItemRuntimeTool
            // 
            this.startItemRuntimeTool.Image = ((System.Drawing.Image)(resources.GetObject("startItemRuntimeTool.Image")));
            this.startItemRuntimeTool.Name = "startItemRuntimeTool";
            this.startItemRuntimeTool.Size = new System.Drawing.Size(189, 22);
            this.startItemRuntimeTool.Text = "Start Runtime";
            this.startItemRuntimeTool.Click += new System.EventHandler(this.startItemRuntimeTool_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(186, 6);
            // 
            // startItemNWCSetTool
            // 
            this.startItemNWCSetTool.Name = "startItemNWCSetTool";
            this.startItemNWCSetTool.Size = new System.Drawing.Size(189, 22);
            this.startItemNWCSetTool.Text = "Network card settings";
            this.startItemNWCSetTool.Click += new System.EventHandler(this.startItemNWCSetTool_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 45);
            // 
            // tlStrpBtnInstrument
            // 
            this.tlStrpBtnInstrument.ForeColor = System.Drawing.Color.Black;
            this.tlStrpBtnInstrument.Image = ((System.Drawing.Image)(resources.GetObject("tlStrpBtnInstrument.Image")));
            this.tlStrpBtnInstrument.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlStrpBtnInstrument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlStrpBtnInstrument.Name = "tlStrpBtnInstrument";
            this.tlStrpBtnInstrument.Size = new System.Drawing.Size(84, 42);
            this.tlStrpBtnInstrument.Text = "F6 Instrument";
            this.tlStrpBtnInstrument.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tlStrpBtnInstrument.Click += new System.EventHandler(this.tlStrpBtnInstrument_Click);
            // 
            // progressBarAdv1
            // 
            this.progressBarAdv1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.progressBarAdv1.BackGradientEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.VerticalTube;
            this.progressBarAdv1.BackMultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.BackSegments = false;
            this.progressBarAdv1.BackTubeEndColor = System.Drawing.Color.AliceBlue;
            this.progressBarAdv1.BackTubeStartColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.progressBarAdv1.BorderColor = System.Drawing.Color.Black;
            this.progressBarAdv1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBarAdv1.CustomWaitingRender = false;
            this.progressBarAdv1.FontColor = System.Drawing.Color.White;
            this.progressBarAdv1.ForegroundImage = null;
            this.progressBarAdv1.GradientEndColor = System.Drawing.Color.Transparent;
            this.progressBarAdv1.GradientStartColor = System.Drawing.Color.Lime;
            this.progressBarAdv1.Location = new System.Drawing.Point(975, 709);
            this.progressBarAdv1.MultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.Name = "progressBarAdv1";
            this.progressBarAdv1.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
            this.progressBarAdv1.SegmentWidth = 20;
            this.progressBarAdv1.Size = new System.Drawing.Size(264, 20);
            this.progressBarAdv1.TabIndex = 37;
            this.progressBarAdv1.Text = "Discoring...";
            this.progressBarAdv1.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.progressBarAdv1.ThemesEnabled = false;
            this.progressBarAdv1.TubeEndColor = System.Drawing.Color.Chartreuse;
            this.progressBarAdv1.TubeStartColor = System.Drawing.Color.MediumSeaGreen;
            this.progressBarAdv1.Value = 0;
            this.progressBarAdv1.Visible = false;
            this.progressBarAdv1.WaitingGradientInterval = 100;
            this.progressBarAdv1.WaitingGradientWidth = 24;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.BackColor = System.Drawing.Color.Silver;
            this.statusStrip1.GradientAngle = 90F;
            this.statusStrip1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.statusStrip1.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBrLblOperation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 706);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1249, 24);
            this.statusStrip1.TabIndex = 39;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusBrLblOperation
            // 
            this.StatusBrLblOperation.BackColor = System.Drawing.Color.Transparent;
            this.StatusBrLblOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusBrLblOperation.ForeColor = System.Drawing.Color.Black;
            this.StatusBrLblOperation.Name = "StatusBrLblOperation";
            this.StatusBrLblOperation.Size = new System.Drawing.Size(0, 19);
            // 
            // bckWrkrRuntime
            // 
            this.bckWrkrRuntime.WorkerReportsProgress = true;
            this.bckWrkrRuntime.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bckWrkrRuntime_DoWork);
            this.bckWrkrRuntime.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bckWrkrRuntime_RunWorkerCompleted);
            this.bckWrkrRuntime.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bckWrkrRuntime_ProgressChanged);
            // 
            // tbcAdvMain
            // 
            this.tbcAdvMain.ActiveTabColor = System.Drawing.Color.FromArgb(248, 220, 130);
            this.tbcAdvMain.ActiveTabFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbcAdvMain.BackColor = System.Drawing.Color.AliceBlue;
            this.tbcAdvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbcAdvMain.Controls.Add(this.tbgFile);
            this.tbcAdvMain.Controls.Add(this.tbgGOOSEMsg);
            this.tbcAdvMain.Controls.Add(this.tbgSVMessages);
            this.tbcAdvMain.Controls.Add(this.tbg61850Client);
            this.tbcAdvMain.Controls.Add(this.tbgLivDat);
            this.tbcAdvMain.Controls.Add(this.tbgLog);
            this.tbcAdvMain.Controls.Add(this.tbgComtrade);
            this.tbcAdvMain.Controls.Add(this.tbgScan);
            this.tbcAdvMain.Controls.Add(this.tbgPrefrnc);
            this.tbcAdvMain.Controls.Add(this.tbgF6Inst);
            this.tbcAdvMain.Controls.Add(this.tbgSave);
            this.tbcAdvMain.Controls.Add(this.tbgHelp);
            this.tbcAdvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcAdvMain.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tbcAdvMain.FocusOnTabClick = false;
            this.tbcAdvMain.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbcAdvMain.ImageList = this.imageList2;
            this.tbcAdvMain.InactiveTabColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tbcAdvMain.ItemSize = new System.Drawing.Size(100, 34);
            this.tbcAdvMain.Location = new System.Drawing.Point(0, 0);
            this.tbcAdvMain.Name = "tbcAdvMain";
            this.tbcAdvMain.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tbcAdvMain.Padding = new System.Drawing.Point(6, 6);
            this.tbcAdvMain.ReservedSpace = 10;
            this.tbcAdvMain.Size = new System.Drawing.Size(1249, 706);
            this.tbcAdvMain.TabIndex = 0;
            this.tbcAdvMain.TabPanelBackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tbcAdvMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tbcAdvMain.SelectedIndexChanged += new System.EventHandler(this.tbcAdvMain_SelectedIndexChanged);
            this.tbcAdvMain.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.tabControlAdv1_SelectedIndexChanging);
            // 
            // tbgFile
            // 
            this.tbgFile.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgFile.Location = new System.Drawing.Point(0, 39);
            this.tbgFile.Name = "tbgFile";
            this.tbgFile.Size = new System.Drawing.Size(1249, 667);
            this.tbgFile.TabFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbgFile.TabIndex = 1;
            this.tbgFile.Text = "    Files  ";
            this.tbgFile.ThemesEnabled = false;
            // 
            // tbgGOOSEMsg
            // 
            this.tbgGOOSEMsg.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgGOOSEMsg.Location = new System.Drawing.Point(0, 39);
            this.tbgGOOSEMsg.Name = "tbgGOOSEMsg";
            this.tbgGOOSEMsg.Size = new System.Drawing.Size(1249, 667);
            this.tbgGOOSEMsg.TabIndex = 1;
            this.tbgGOOSEMsg.Text = " GOOSE Messages ";
            this.tbgGOOSEMsg.ThemesEnabled = false;
            // 
            // tbgSVMessages
            // 
            this.tbgSVMessages.Location = new System.Drawing.Point(0, 39);
            this.tbgSVMessages.Name = "tbgSVMessages";
            this.tbgSVMessages.Size = new System.Drawing.Size(1249, 667);
            this.tbgSVMessages.TabIndex = 11;
            this.tbgSVMessages.Text = "SV Messages";
            this.tbgSVMessages.ThemesEnabled = false;
            // 
            // tbg61850Client
            // 
            this.tbg61850Client.BackColor = System.Drawing.Color.AliceBlue;
            this.tbg61850Client.Location = new System.Drawing.Point(0, 39);
            this.tbg61850Client.Name = "tbg61850Client";
            this.tbg61850Client.Size = new System.Drawing.Size(1249, 667);
            this.tbg61850Client.TabIndex = 7;
            this.tbg61850Client.Text = "   MMS    ";
            this.tbg61850Client.ThemesEnabled = false;
            // 
            // tbgLivDat
            // 
            this.tbgLivDat.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgLivDat.Location = new System.Drawing.Point(0, 39);
            this.tbgLivDat.Name = "tbgLivDat";
            this.tbgLivDat.Size = new System.Drawing.Size(1249, 667);
            this.tbgLivDat.TabIndex = 2;
            this.tbgLivDat.Text = "  Live Data ";
            this.tbgLivDat.ThemesEnabled = false;
            // 
            // tbgLog
            // 
            this.tbgLog.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgLog.Location = new System.Drawing.Point(0, 39);
            this.tbgLog.Name = "tbgLog";
            this.tbgLog.Size = new System.Drawing.Size(1249, 667);
            this.tbgLog.TabIndex = 4;
            this.tbgLog.Text = "  Logging  ";
            this.tbgLog.ThemesEnabled = false;
            // 
            // tbgComtrade
            // 
            this.tbgComtrade.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgComtrade.Location = new System.Drawing.Point(0, 39);
            this.tbgComtrade.Name = "tbgComtrade";
            this.tbgComtrade.Size = new System.Drawing.Size(1249, 667);
            this.tbgComtrade.TabIndex = 8;
            this.tbgComtrade.Text = "  COMTRADE  ";
            this.tbgComtrade.ThemesEnabled = false;
            // 
            // tbgScan
            // 
            this.tbgScan.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgScan.ImageIndex = 0;
            this.tbgScan.Location = new System.Drawing.Point(0, 39);
            this.tbgScan.Name = "tbgScan";
            this.tbgScan.Size = new System.Drawing.Size(1249, 667);
            this.tbgScan.TabIndex = 9;
            this.tbgScan.Text = "  Communication ";
            this.tbgScan.ThemesEnabled = false;
            // 
            // tbgPrefrnc
            // 
            this.tbgPrefrnc.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgPrefrnc.Location = new System.Drawing.Point(0, 39);
            this.tbgPrefrnc.Name = "tbgPrefrnc";
            this.tbgPrefrnc.Size = new System.Drawing.Size(1249, 667);
            this.tbgPrefrnc.TabIndex = 3;
            this.tbgPrefrnc.Text = " Preferences ";
            this.tbgPrefrnc.ThemesEnabled = false;
            // 
            // tbgF6Inst
            // 
            this.tbgF6Inst.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgF6Inst.Controls.Add(this.tabControlAdv3);
            this.tbgF6Inst.Controls.Add(this.gradientTableLayoutPanel2);
            this.tbgF6Inst.Location = new System.Drawing.Point(0, 39);
            this.tbgF6Inst.Name = "tbgF6Inst";
            this.tbgF6Inst.Size = new System.Drawing.Size(1249, 667);
            this.tbgF6Inst.TabIndex = 5;
            this.tbgF6Inst.Text = "F6 Instrument";
            this.tbgF6Inst.ThemesEnabled = false;
            // 
            // tabControlAdv3
            // 
            this.tabControlAdv3.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv3.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv3.BackColor = System.Drawing.SystemColors.Control;
            this.tabControlAdv3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv3.Controls.Add(this.tabPageF6InstSub);
            this.tabControlAdv3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv3.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv3.FocusOnTabClick = false;
            this.tabControlAdv3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv3.InactiveTabColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tabControlAdv3.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv3.Location = new System.Drawing.Point(0, 44);
            this.tabControlAdv3.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv3.Name = "tabControlAdv3";
            this.tabControlAdv3.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv3.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv3.ReservedSpace = 2;
            this.tabControlAdv3.Size = new System.Drawing.Size(1249, 623);
            this.tabControlAdv3.TabIndex = 1;
            this.tabControlAdv3.TabPanelBackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tabControlAdv3.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tabPageF6InstSub
            // 
            this.tabPageF6InstSub.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageF6InstSub.Location = new System.Drawing.Point(0, 33);
            this.tabPageF6InstSub.Name = "tabPageF6InstSub";
            this.tabPageF6InstSub.Size = new System.Drawing.Size(1249, 590);
            this.tabPageF6InstSub.TabIndex = 1;
            this.tabPageF6InstSub.Text = "   Configure Instrument   ";
            this.tabPageF6InstSub.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel2
            // 
            this.gradientTableLayoutPanel2.ColumnCount = 1;
            this.gradientTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel2.Controls.Add(this.lblF6Instr, 0, 0);
            this.gradientTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel2.GradientAngle = 90F;
            this.gradientTableLayoutPanel2.GradientFirstColor = System.Drawing.Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel2.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel2.Name = "gradientTableLayoutPanel2";
            this.gradientTableLayoutPanel2.RowCount = 1;
            this.gradientTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel2.Size = new System.Drawing.Size(1249, 44);
            this.gradientTableLayoutPanel2.TabIndex = 0;
            // 
            // lblF6Instr
            // 
            this.lblF6Instr.AutoSize = true;
            this.lblF6Instr.BackColor = System.Drawing.Color.Transparent;
            this.lblF6Instr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblF6Instr.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6Instr.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblF6Instr.Location = new System.Drawing.Point(3, 0);
            this.lblF6Instr.Name = "lblF6Instr";
            this.lblF6Instr.Padding = new System.Windows.Forms.Padding(3);
            this.lblF6Instr.Size = new System.Drawing.Size(1243, 44);
            this.lblF6Instr.TabIndex = 0;
            this.lblF6Instr.Text = "F6 Instrument";
            this.lblF6Instr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbgSave
            // 
            this.tbgSave.Location = new System.Drawing.Point(0, 39);
            this.tbgSave.Name = "tbgSave";
            this.tbgSave.Size = new System.Drawing.Size(1249, 667);
            this.tbgSave.TabIndex = 13;
            this.tbgSave.Text = "   Save    ";
            this.tbgSave.ThemesEnabled = false;
            // 
            // tbgHelp
            // 
            this.tbgHelp.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgHelp.Location = new System.Drawing.Point(0, 39);
            this.tbgHelp.Name = "tbgHelp";
            this.tbgHelp.Size = new System.Drawing.Size(1249, 667);
            this.tbgHelp.TabIndex = 6;
            this.tbgHelp.Text = "  Help ";
            this.tbgHelp.ThemesEnabled = false;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ScanStart-Tab.png");
            this.imageList2.Images.SetKeyName(1, "ScanStop-Tab.png");
            // 
            // tbgUML
            // 
            this.tbgUML.Location = new System.Drawing.Point(0, 39);
            this.tbgUML.Name = "tbgUML";
            this.tbgUML.Size = new System.Drawing.Size(1249, 667);
            this.tbgUML.TabIndex = 12;
            this.tbgUML.TabVisible = false;
            this.tbgUML.Text = "  UML Tool   ";
            this.tbgUML.ThemesEnabled = false;
            // 
            // tb61850Simulator
            // 
            this.tb61850Simulator.Location = new System.Drawing.Point(0, 39);
            this.tb61850Simulator.Name = "tb61850Simulator";
            this.tb61850Simulator.Size = new System.Drawing.Size(1249, 667);
            this.tb61850Simulator.TabIndex = 10;
            this.tb61850Simulator.Text = "61850 Server";
            this.tb61850Simulator.ThemesEnabled = false;
            // 
            // tabPageAdvSniffer
            // 
            this.tabPageAdvSniffer.Controls.Add(this.tabSubSV);
            this.tabPageAdvSniffer.Location = new System.Drawing.Point(0, 39);
            this.tabPageAdvSniffer.Name = "tabPageAdvSniffer";
            this.tabPageAdvSniffer.Size = new System.Drawing.Size(1249, 667);
            this.tabPageAdvSniffer.TabFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageAdvSniffer.TabIndex = 12;
            this.tabPageAdvSniffer.Text = "Sniffer";
            this.tabPageAdvSniffer.ThemesEnabled = false;
            // 
            // tabSubSV
            // 
            this.tabSubSV.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabSubSV.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabSubSV.BackColor = System.Drawing.Color.AliceBlue;
            this.tabSubSV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabSubSV.Controls.Add(this.tbgSniffer);
            this.tabSubSV.Controls.Add(this.tbgSMVC);
            this.tabSubSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSubSV.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabSubSV.FocusOnTabClick = false;
            this.tabSubSV.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSubSV.InactiveTabColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tabSubSV.ItemSize = new System.Drawing.Size(100, 28);
            this.tabSubSV.Location = new System.Drawing.Point(0, 0);
            this.tabSubSV.Margin = new System.Windows.Forms.Padding(0);
            this.tabSubSV.Name = "tabSubSV";
            this.tabSubSV.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabSubSV.Padding = new System.Drawing.Point(6, 6);
            this.tabSubSV.Size = new System.Drawing.Size(1249, 667);
            this.tabSubSV.TabIndex = 4;
            this.tabSubSV.TabPanelBackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tabSubSV.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tbgSniffer
            // 
            this.tbgSniffer.Controls.Add(this.tblPnlSniffer);
            this.tbgSniffer.Location = new System.Drawing.Point(0, -1);
            this.tbgSniffer.Name = "tbgSniffer";
            this.tbgSniffer.Size = new System.Drawing.Size(1249, 668);
            this.tbgSniffer.TabIndex = 3;
            this.tbgSniffer.Text = "SV Sniffer";
            this.tbgSniffer.ThemesEnabled = false;
            // 
            // tblPnlSniffer
            // 
            this.tblPnlSniffer.ColumnCount = 1;
            this.tblPnlSniffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlSniffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlSniffer.Location = new System.Drawing.Point(0, 0);
            this.tblPnlSniffer.Name = "tblPnlSniffer";
            this.tblPnlSniffer.RowCount = 1;
            this.tblPnlSniffer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlSniffer.Size = new System.Drawing.Size(1249, 668);
            this.tblPnlSniffer.TabIndex = 1;
            // 
            // tbgSMVC
            // 
            this.tbgSMVC.Controls.Add(this.tlpMainSVSim);
            this.tbgSMVC.Location = new System.Drawing.Point(0, -1);
            this.tbgSMVC.Name = "tbgSMVC";
            this.tbgSMVC.Size = new System.Drawing.Size(1249, 668);
            this.tbgSMVC.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbgSMVC.TabIndex = 2;
            this.tbgSMVC.Text = "SV Simulator";
            this.tbgSMVC.ThemesEnabled = false;
            // 
            // tlpMainSVSim
            // 
            this.tlpMainSVSim.ColumnCount = 1;
            this.tlpMainSVSim.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainSVSim.Controls.Add(this.btnTrafficAnalysis, 0, 1);
            this.tlpMainSVSim.Controls.Add(this.tblPnlSVC, 0, 0);
            this.tlpMainSVSim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMainSVSim.Location = new System.Drawing.Point(0, 0);
            this.tlpMainSVSim.Name = "tlpMainSVSim";
            this.tlpMainSVSim.RowCount = 2;
            this.tlpMainSVSim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainSVSim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlpMainSVSim.Size = new System.Drawing.Size(1249, 668);
            this.tlpMainSVSim.TabIndex = 1;
            // 
            // btnTrafficAnalysis
            // 
            this.btnTrafficAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.btnTrafficAnalysis.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTrafficAnalysis.DropDownColor = System.Drawing.Color.Black;
            this.btnTrafficAnalysis.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrafficAnalysis.HasDropDown = false;
            this.btnTrafficAnalysis.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnTrafficAnalysis.HotShineColor = System.Drawing.Color.White;
            this.btnTrafficAnalysis.Image = Obsaro.Properties.Resources.threeway;
            this.btnTrafficAnalysis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTrafficAnalysis.InnerBorderColor = System.Drawing.Color.Black;
            this.btnTrafficAnalysis.Location = new System.Drawing.Point(1094, 625);
            this.btnTrafficAnalysis.Name = "btnTrafficAnalysis";
            this.btnTrafficAnalysis.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnTrafficAnalysis.OuterBorderColor = System.Drawing.Color.White;
            this.btnTrafficAnalysis.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnTrafficAnalysis.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnTrafficAnalysis.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnTrafficAnalysis.Size = new System.Drawing.Size(152, 40);
            this.btnTrafficAnalysis.TabIndex = 3;
            this.btnTrafficAnalysis.Text = "   Traffic Analyser";
            this.btnTrafficAnalysis.UseVisualStyleBackColor = false;
            // 
            // tblPnlSVC
            // 
            this.tblPnlSVC.ColumnCount = 1;
            this.tblPnlSVC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlSVC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlSVC.Location = new System.Drawing.Point(3, 3);
            this.tblPnlSVC.Name = "tblPnlSVC";
            this.tblPnlSVC.RowCount = 1;
            this.tblPnlSVC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlSVC.Size = new System.Drawing.Size(1243, 616);
            this.tblPnlSVC.TabIndex = 0;
            // 
            // contextMenuStrpLog
            // 
            this.contextMenuStrpLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startGOOSEScanningToolStripMenuItem,
            this.startSVScanningToolStripMenuItem,
            this.startRuntimeValuesToolStripMenuItem1,
            this.toolStripSeparator10,
            this.startLoggingToolStripMenuItem,
            this.toolStripSeparator12,
            this.networkCardSettingsToolStripMenuItem});
            this.contextMenuStrpLog.Name = "contextMenuStrip1";
            this.contextMenuStrpLog.Size = new System.Drawing.Size(193, 122);
            // 
            // startGOOSEScanningToolStripMenuItem
            // 
            this.startGOOSEScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StartDiscv;
            this.startGOOSEScanningToolStripMenuItem.Name = "startGOOSEScanningToolStripMenuItem";
            this.startGOOSEScanningToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.startGOOSEScanningToolStripMenuItem.Text = "Start GOOSE Scanning";
            this.startGOOSEScanningToolStripMenuItem.Click += new System.EventHandler(this.startGOOSEScanningToolStripMenuItem_Click);
            // 
            // startSVScanningToolStripMenuItem
            // 
            this.startSVScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StartDiscv;
            this.startSVScanningToolStripMenuItem.Name = "startSVScanningToolStripMenuItem";
            this.startSVScanningToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.startSVScanningToolStripMenuItem.Text = "Start SV Scanning";
            this.startSVScanningToolStripMenuItem.Click += new System.EventHandler(this.startSVScanningToolStripMenuItem_Click);
            // 
            // startRuntimeValuesToolStripMenuItem1
            // 
            this.startRuntimeValuesToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.StartDiscv;
            this.startRuntimeValuesToolStripMenuItem1.Name = "startRuntimeValuesToolStripMenuItem1";
            this.startRuntimeValuesToolStripMenuItem1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.startRuntimeValuesToolStripMenuItem1.Size = new System.Drawing.Size(192, 21);
            this.startRuntimeValuesToolStripMenuItem1.Text = "Start Client";
            this.startRuntimeValuesToolStripMenuItem1.Click += new System.EventHandler(this.startRuntimeValuesToolStripMenuItem1_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(189, 6);
            // 
            // startLoggingToolStripMenuItem
            // 
            this.startLoggingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startAllToolStripMenuItem,
            this.startGooseToolStripMenuItem,
            this.startRuntimeToolStripMenuItem,
            this.startPollingToolStripMenuItem});
            this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
            this.startLoggingToolStripMenuItem.Name = "startLoggingToolStripMenuItem";
            this.startLoggingToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.startLoggingToolStripMenuItem.Size = new System.Drawing.Size(192, 20);
            this.startLoggingToolStripMenuItem.Text = "Logs";
            // 
            // startAllToolStripMenuItem
            // 
            this.startAllToolStripMenuItem.Image = global::Obsaro.Properties.Resources.notes__11_;
            this.startAllToolStripMenuItem.Name = "startAllToolStripMenuItem";
            this.startAllToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.startAllToolStripMenuItem.Text = "Start All";
            this.startAllToolStripMenuItem.Click += new System.EventHandler(this.startAllToolStripMenuItem_Click);
            // 
            // startGooseToolStripMenuItem
            // 
            this.startGooseToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
            this.startGooseToolStripMenuItem.Name = "startGooseToolStripMenuItem";
            this.startGooseToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.startGooseToolStripMenuItem.Text = "Start Goose";
            this.startGooseToolStripMenuItem.Click += new System.EventHandler(this.startGooseToolStripMenuItem_Click);
            // 
            // startRuntimeToolStripMenuItem
            // 
            this.startRuntimeToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
            this.startRuntimeToolStripMenuItem.Name = "startRuntimeToolStripMenuItem";
            this.startRuntimeToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.startRuntimeToolStripMenuItem.Text = "Start Report";
            this.startRuntimeToolStripMenuItem.Click += new System.EventHandler(this.startRuntimeToolStripMenuItem_Click);
            // 
            // startPollingToolStripMenuItem
            // 
            this.startPollingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
            this.startPollingToolStripMenuItem.Name = "startPollingToolStripMenuItem";
            this.startPollingToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.startPollingToolStripMenuItem.Text = "Start Polling";
            this.startPollingToolStripMenuItem.Click += new System.EventHandler(this.startPollingToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(189, 6);
            // 
            // networkCardSettingsToolStripMenuItem
            // 
            this.networkCardSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forGOOSEScanningToolStripMenuItem,
            this.forSVScanningToolStripMenuItem});
            this.networkCardSettingsToolStripMenuItem.Image = global::Obsaro.Properties.Resources.settings;
            this.networkCardSettingsToolStripMenuItem.Name = "networkCardSettingsToolStripMenuItem";
            this.networkCardSettingsToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.networkCardSettingsToolStripMenuItem.Size = new System.Drawing.Size(192, 21);
            this.networkCardSettingsToolStripMenuItem.Text = "Network Card Settings";
            this.networkCardSettingsToolStripMenuItem.Click += new System.EventHandler(this.networkCardSettingsToolStripMenuItem_Click);
            // 
            // forGOOSEScanningToolStripMenuItem
            // 
            this.forGOOSEScanningToolStripMenuItem.Name = "forGOOSEScanningToolStripMenuItem";
            this.forGOOSEScanningToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.forGOOSEScanningToolStripMenuItem.Text = "For Station Bus";
            this.forGOOSEScanningToolStripMenuItem.Click += new System.EventHandler(this.forGOOSEScanningToolStripMenuItem_Click);
            // 
            // forSVScanningToolStripMenuItem
            // 
            this.forSVScanningToolStripMenuItem.Name = "forSVScanningToolStripMenuItem";
            this.forSVScanningToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.forSVScanningToolStripMenuItem.Text = "For SV Scanning";
            this.forSVScanningToolStripMenuItem.Click += new System.EventHandler(this.forSVScanningToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
            this.label1.Size = new System.Drawing.Size(999, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server Simulation";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(3);
            this.label3.Size = new System.Drawing.Size(1249, 36);
            this.label3.TabIndex = 0;
            this.label3.Text = "Server Simulation";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contextMenuStripOptions
            // 
            this.contextMenuStripOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.generateTestReportsToolStripMenuItem});
            this.contextMenuStripOptions.Name = "contextMenuStripOptions";
            this.contextMenuStripOptions.Size = new System.Drawing.Size(268, 92);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::Obsaro.Properties.Resources._1249642887_database_save;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.saveToolStripMenuItem.Text = "Save As F6 I/O Configuration(*.gcx2)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Image = global::Obsaro.Properties.Resources._1249642887_database_save;
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.clearAllToolStripMenuItem.Text = "Save As Substation Message(*.gsx2)";
            this.clearAllToolStripMenuItem.Visible = false;
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Image = global::Obsaro.Properties.Resources._1249642887_database_save;
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.saveProjectToolStripMenuItem.Text = "Save As Project File(*.dpjt)";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // generateTestReportsToolStripMenuItem
            // 
            this.generateTestReportsToolStripMenuItem.Image = global::Obsaro.Properties.Resources._1284620807_folder_open_document_text;
            this.generateTestReportsToolStripMenuItem.Name = "generateTestReportsToolStripMenuItem";
            this.generateTestReportsToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.generateTestReportsToolStripMenuItem.Text = "Generate Test Reports";
            this.generateTestReportsToolStripMenuItem.Visible = false;
            this.generateTestReportsToolStripMenuItem.Click += new System.EventHandler(this.generateTestReportsToolStripMenuItem_Click);
            // 
            // frmParent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1249, 730);
            this.Controls.Add(this.progressBarAdv1);
            this.Controls.Add(this.tbcAdvMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1024, 706);
            this.Name = "frmParent";
            this.Text = "61850 TesT v3.1.5";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmParent_Load);
            this.Activated += new System.EventHandler(this.frmParent_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmParent_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmParent_FormClosing);
            this.Resize += new System.EventHandler(this.frmParent_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbcAdvMain)).EndInit();
            this.tbcAdvMain.ResumeLayout(false);
            this.tbgF6Inst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv3)).EndInit();
            this.tabControlAdv3.ResumeLayout(false);
            this.gradientTableLayoutPanel2.ResumeLayout(false);
            this.gradientTableLayoutPanel2.PerformLayout();
            this.tabPageAdvSniffer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabSubSV)).EndInit();
            this.tabSubSV.ResumeLayout(false);
            this.tbgSniffer.ResumeLayout(false);
            this.tbgSMVC.ResumeLayout(false);
            this.tlpMainSVSim.ResumeLayout(false);
            this.contextMenuStrpLog.ResumeLayout(false);
            this.contextMenuStripOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
