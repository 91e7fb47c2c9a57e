/*
 * Handles the main form's menu and toolbar commands that start and stop the GOOSE, runtime and
 * polling logs, GOOSE and SV network scanning, and runtime reading of IED reports. Each toggle
 * reads the current caption of its own menu item to decide whether to start or stop, then swaps
 * the caption and image and sets the matching flags in m_GlobalVars. The menu captions are
 * therefore the state that all the handlers share and check. Shared indicators such as the logging
 * icon, the progress bar and the tbgScan tab image go back to idle only after the captions of the
 * other toggles are checked. Start All and the public startstop helpers reuse the click handlers
 * by calling them with null arguments. The remaining handlers show help by tab, push the selected
 * culture to every child page, pick network cards and save project files through the GOOSE
 * configuration form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Forms;
using Obsaro;
using Obsaro.Properties;
using TPLib = Obsaro.SV_YtranspLIB;
using SampMsgWrapper = Obsaro.SampledMessageWrapper;
using Obsaro.SV_ABB;
using Obsaro.SV_MicroSense;
using MjbAlgoLib;
using Obsaro.SV_Simulator.TransplantLib;
using BEGroupBoxTest;
using System.Windows.Forms.DataVisualization.Charting;
using COMTRADE;
using static Obsaro.COMTRADEFileAssert;

namespace Obsaro
{	
	/// <summary>
	/// Summary description for frmParent.
	/// </summary>
	public partial class frmParent : System.Windows.Forms.Form
	{
		#region start/stop log on menu and toolbar icon click

		//Start Goose Log
		public void startGooseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Any exception from the toggle is written to the application log as an AppError, so
			// it never leaves the click handler.
			try
			{
                // The caption decides the direction, not a bool field. If the item shows the stop
                // caption, the log is running and this click stops it.
                if (this.startGooseToolStripMenuItem.Text == sStopGooseLog)
                {
                    // The chained assignment sets both Text and ToolTipText to the start caption
                    // in one statement.
                    this.startGooseToolStripMenuItem.Text = this.startGooseToolStripMenuItem.ToolTipText = sStrtGooseLog;
                    this.startGooseToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    // The shared logging icon goes back to "start" only when GOOSE, runtime and
                    // polling logs all show their start captions. The scan tab icon is reset only
                    // if runtime, GOOSE scanning and SV scanning are also idle.
                    if ((this.startGooseToolStripMenuItem.Text == sStrtGooseLog) && (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog) && (startPollingToolStripMenuItem.Text == sStrtPollingLog))
                    {
                        this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                        if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                        {
                            tbgScan.ImageIndex = 0;
                        }
                    }
                    // The timerstatus value on frmGooseLog is 0 after a stop and 1 after a start,
                    // and it changes in step with the caption.
                    frmGooseLog.timerstatus = 0;
                    // Logging is stopped on the discovery instance, and then the global flag is
                    // cleared so other code sees GOOSE logging as off.
                    m_GlobalVars.m_DiscvInstnce.StopLogging();
                    m_GlobalVars.gooseLoggingStarted = false;
                    // Stopping any single log means not every log is running, so a "Stop All"
                    // caption is put back to "Start All". The comparison uses the literal English
                    // text.
                    if(startAllToolStripMenuItem.Text == "Stop All")
                    {
                        startAllToolStripMenuItem.Text = "Start All";
                    }
                }
                else
                {
                    // Start path. The caption, timerstatus, discovery logging and both icons
                    // switch to running. The shared logging icon and tab image are set without
                    // checking the other toggles, because at least one log is now on.
                    this.startGooseToolStripMenuItem.Text = sStopGooseLog;
                    frmGooseLog.timerstatus = 1;
                    this.startGooseToolStripMenuItem.ToolTipText = sStopGooseLog;
                    m_GlobalVars.m_DiscvInstnce.StartLogging();
                    this.startGooseToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    tbgScan.ImageIndex = 1;
                    m_GlobalVars.gooseLoggingStarted = true;
                }
                // Invalidate repaints the tab strip so a changed tbgScan.ImageIndex shows at once.
                this.tbcAdvMain.Invalidate();
            }
			catch(Exception ex)
			{
                // The source text passed to the log names this toggle, so errors from it can be
                // told apart in the application log.
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartGooseLog_Click", ex.Message, AppLog.LogTypes.AppError);
			}
			
		}

        //Start Runtime Log
        public void startRuntimeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Works like the GOOSE log toggle, but starting and stopping only sets
			// EnableRunTimeLog on m_RuntimeConfigHelper. No logger is started or stopped directly
			// here.
			try
			{
                if (this.startRuntimeToolStripMenuItem.Text == sStopRuntimeLog)
                {
                    this.startRuntimeToolStripMenuItem.Text = sStrtRuntimeLog;
                    this.startRuntimeToolStripMenuItem.ToolTipText = sStrtRuntimeLog;
                    this.startRuntimeToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    // The three captions are checked after this item has been set back to its
                    // start caption. This means the condition depends only on the GOOSE and
                    // polling logs.
                    if ((startGooseToolStripMenuItem.Text == sStrtGooseLog) && (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog) && (startPollingToolStripMenuItem.Text == sStrtPollingLog))
                    {
                        startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                        // Here the tab image check looks at runtime reading and GOOSE scanning
                        // only. The SV scanning caption is not part of this condition.
                        if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery)
                        {
                            tbgScan.ImageIndex = 0;
                        }
                    }
                    
                    // Stopping consists only of clearing this flag. Whatever reads
                    // EnableRunTimeLog decides what happens next.
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = false;
                    if (startAllToolStripMenuItem.Text == "Stop All")
                    {
                        startAllToolStripMenuItem.Text = "Start All";
                    }
                }
                else
                {
                    // Start path. The flag is set, and the icons and tab image are switched to
                    // running.
                    this.startRuntimeToolStripMenuItem.Text = sStopRuntimeLog;
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = true;
                    this.startRuntimeToolStripMenuItem.ToolTipText = sStopRuntimeLog;
                    this.startRuntimeToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    tbgScan.ImageIndex = 1;
                }
                this.tbcAdvMain.Invalidate();
			}
            catch(Exception ex)
			{
                // Exceptions are recorded with a source name for this toggle, and the handler
                // returns normally.
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartRuntimeLog_Click", ex.Message, AppLog.LogTypes.AppError);

			}
		}
        /// <summary>
        /// Acts only when the argument is exactly "STOP" and GOOSE scanning is running. Any other
        /// argument, or an idle scan, does nothing. It stops the scan by calling the click handler
        /// with null sender and args, which that handler never reads.
        /// </summary>
        public void startstopGooseScanning(string strStartStop)
        {
            try
            {
                if(this.startGOOSEScanningToolStripMenuItem.Text == strStopDiscovery && strStartStop == "STOP")
                {
                    this.startGOOSEScanningToolStripMenuItem_Click(null, null);
                }
               
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        //Start GOOSE Scanning Fuction
        private void startGOOSEScanningToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Every path through this try re-enables the four menu items it disables: the no-card
            // early return, the normal end and the catch.
            try
            {
                // These four items are disabled first so they cannot be clicked again while the
                // card dialog or the start/stop work runs.
                this.startGOOSEScanningToolStripMenuItem.Enabled = false;
                this.startLoggingToolStripMenuItem.Enabled = false;
                networkCardSettingsToolStripMenuItem.Enabled = false;
                startRuntimeValuesToolStripMenuItem1.Enabled = false;

                // The network card dialog is shown only before the first GOOSE scan. After a card is
                // accepted, later toggles skip it until forGOOSEScanningToolStripMenuItem sets the
                // flag again.
                if (checkFirstScanning == false)
                {
                    // The dialog is opened in "GOOSE" mode and kept on top. After ShowDialog
                    // returns, IsReadyToLoad reports whether a usable card was chosen.
                    frmNetwrkCardConfig _frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars, "GOOSE");
                    _frmNetwrkCardConfig.TopMost = true;
                    _frmNetwrkCardConfig.ShowDialog();
                    // No usable card: the controls are enabled again, an error is shown and
                    // scanning is not toggled.
                    if (_frmNetwrkCardConfig.IsReadyToLoad == false)
                    {
                        this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                        this.startLoggingToolStripMenuItem.Enabled = true;
                        networkCardSettingsToolStripMenuItem.Enabled = true;
                        startRuntimeValuesToolStripMenuItem1.Enabled = true;
                        string strMsg = "Not found any network card to start scanning";
                        try
                        {
                            // The localized message comes from the "Message_Labels" resource file.
                            // If the lookup throws, the empty catch keeps the English default
                            // already in strMsg.
                            string strResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager mngrLanguage = new ResourceManager(strResource, typeof(frmParent).Assembly);
                            strMsg = mngrLanguage.GetString("frmParentString4");
                        }
                        catch { }
                        MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    { checkFirstScanning = true; }
                }
                // The caption again decides the direction. Showing strStopDiscovery means
                // discovery is running and is now stopped.
                if (this.startGOOSEScanningToolStripMenuItem.Text == strStopDiscovery)//stop GOOSE
                {
                    this.startGOOSEScanningToolStripMenuItem.Text = strStartDiscovery;
                    m_GlobalVars.m_DiscvInstnce.StopDiscovery();
                    m_IsDiscovering = false;
                    m_GlobalVars.IsGooseDiscovering = false;
                    // The progress bar is hidden only if runtime reading and SV scanning are idle
                    // as well. The tab image goes back only if the runtime log is also stopped.
                    if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                    {
                        this.progressBarAdv1.WaitingGradientEnabled = false;
                        this.progressBarAdv1.Visible = false;
                        if (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog)
                        {
                            tbgScan.ImageIndex = 0;
                        }
                    }
                    startGOOSEScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop Discovery", "Discovery Stopped", AppLog.LogTypes.Info);
                    // Card selection for GOOSE can be used only while GOOSE scanning is stopped.
                    // It is disabled again on the start path.
                    forGOOSEScanningToolStripMenuItem.Enabled = true;
                }
                else// start GOOSE
                {
                    this.startGOOSEScanningToolStripMenuItem.Text = strStopDiscovery;
                    // The discovery instance receives the current m_GlobalVars before
                    // StartDiscoveryEx runs, so it starts with the present global settings.
                    m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
                    m_GlobalVars.m_DiscvInstnce.StartDiscoveryEx();
                    m_IsDiscovering = true;                 
                    m_GlobalVars.IsGooseDiscovering = true;
                    startGOOSEScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StopDiscvNew;
                    this.progressBarAdv1.WaitingGradientEnabled = true;
                    this.progressBarAdv1.Visible = true;
                    tbgScan.ImageIndex = 1;
                    // Card selection is locked while discovery runs, and is unlocked on the stop
                    // path.
                    forGOOSEScanningToolStripMenuItem.Enabled = false;
                    m_GlobalVars._ApplicationLog.AddNewLog("Start Discovery", "Discovery Started", AppLog.LogTypes.Info);
                    // This call is made last, after discovery has started and the start has been
                    // logged.
                    m_GlobalVars.m_DiscvInstnce.SetAddNewlyDiscoveredMessageThreadState();
                }
               
                // This code runs after either branch and puts back the four items disabled at the
                // top.
                this.tbcAdvMain.Invalidate();
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                networkCardSettingsToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the disabled items are enabled again, so the
                // menu is not left locked.
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnDiscovery_Click", ex.Message, AppLog.LogTypes.AppError);
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                networkCardSettingsToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }

        }

        /// <summary>
        /// Acts only when the argument is "STOP" and the caption is anything other than the start
        /// caption, which means runtime reading is running. It then runs the click handler's stop
        /// path.
        /// </summary>
        public void startstopRunTimeValue(string strStartStop)
        {
            try
            {
                if (this.startRuntimeValuesToolStripMenuItem1.Text != strStartRuntime && strStartStop == "STOP")
                {
                    this.startRuntimeValuesToolStripMenuItem1_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        //Start Runtime Values
		private void startRuntimeValuesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Start path checks, in order: at least one IED must be in the collection, the
			// configuration file must have enabled IEDs, and at least one IED must be set for
			// runtime. The first two failures show sRuntimeMsg and return before any state
			// changes.
			try
			{
                // The caption again picks the branch: showing strStartRuntime means runtime
                // reading is idle and is started now.
                if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime)
                {
                    //first check if there is any IED data.
                    if (m_GlobalVars._61850ClientIEDColl.Count == 0)
                    {
                        MessageBox.Show(sRuntimeMsg, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    //then check if data has been retreived from the ied
                    bool bEnabledFromConfigFile = this.CheckForEnabledIEDsFromConfigFile();
                    if (bEnabledFromConfigFile == false)
                    {
                        MessageBox.Show(sRuntimeMsg, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    //then check if any ied has been configured for runtime. 
                    bool bEnabled = this.CheckRuntimeEnabledIEDs();

                    //if no ied has been configured for runtime yet, then goto configuration ied page for configuration
                    if (bEnabled == false)
                    {
                        // The IED configuration dialog opens only when no IED is enabled for
                        // runtime. Cancelling it returns without starting anything.
                        frmSetIEDIP _frmSetIEDIP = new frmSetIEDIP(m_GlobalVars);
                        if (_frmSetIEDIP.ShowDialog() != DialogResult.OK) { return; }

                        //after configuration run the global checking again. If still no ieds configured then exit.
                        if (this.CheckRuntimeEnabledIEDs() == false)
                        {
                            string strMsg = "No IED has been configured for runtime. Please configure an IED to start 61850 client";
                            try
                            {
                                string strResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager mngrLanguage = new ResourceManager(strResource, typeof(frmParent).Assembly);
                                strMsg = mngrLanguage.GetString("frmParentString6");
                            }
                            catch { }
                            MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        _frmSetIEDIP.Dispose();
                    }

                    // Looks for at least one enabled buffered or unbuffered report control block
                    // across all IEDs and logical devices. Each break leaves only the innermost
                    // RCB loop, but once the flag is true it stays true. For example, one enabled
                    // BRCB in the first device gives true whatever the later devices hold.
                    bool bRptBlockEnabled = false;
                    foreach (IED oIED in m_GlobalVars._61850ClientIEDColl)
                    {
                        foreach (LogicalDevice LogicalDevice in oIED)
                        {
                            foreach (RCB_INFO oRCBInfo in LogicalDevice.BRCBs)
                            {
                                if (oRCBInfo.Enable)
                                {
                                    bRptBlockEnabled = true;
                                    break;
                                }
                            }

                            foreach (RCB_INFO oRCBInfo in LogicalDevice.URCBs)
                            {
                                if (oRCBInfo.Enable)
                                {
                                    bRptBlockEnabled = true;
                                    break;
                                }
                            }
                        }
                    }
                    // With no report block enabled, the user is asked to confirm. Answering No
                    // returns before the caption, the controls or the worker change.
                    if (bRptBlockEnabled == false)
                    {
                        DialogResult dlgRes = MessageBox.Show(sRptDisableMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.No)
                        { return; }
                    }
                    // From here on the start is committed: captions, the progress bar and the tab
                    // image switch to running, and the runtime menu items and configuration are
                    // disabled until the stop path enables them again.
                    this.startRuntimeValuesToolStripMenuItem1.Text = strStopRuntime;
                    this.startRuntimeValuesToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.StopDiscvNew;
                    this.progressBarAdv1.WaitingGradientEnabled = true;
                    this.progressBarAdv1.Visible = true;
                    tbgScan.ImageIndex = 1;
                    this.startItemRuntimeTool.Enabled = false;
                    this.startRuntimeValuesToolStripMenuItem.Enabled = false;
                    startRuntimeValuesToolStripMenuItem1.Enabled = false;
                    this.configureRuntimeToolStripMenuItem.Enabled = false;
                    // The runtime work runs on bckWrkrRuntime. The running flags and the display's
                    // connection status are set right after the worker is queued.
                    bckWrkrRuntime.RunWorkerAsync();
                    m_IsRuntimeRunning = true;
                    m_GlobalVars.IsReportScanning = true;
                    m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.connectionStatus(true);
                    m_GlobalVars._ApplicationLog.AddNewLog("Start Runtime", "Runtime started", AppLog.LogTypes.Info);
                }
                else
                {
                    // Stop path. The wait cursor is shown during the pauses below and reset to
                    // default after the outer try for both branches.
                    this.Cursor = Cursors.WaitCursor;
                    this.startRuntimeValuesToolStripMenuItem1.Text = strStartRuntime;
                    this.startRuntimeValuesToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    // On stop, the start caption is also written to startItemRuntimeTool, so both
                    // items read as stopped.
                    this.startItemRuntimeTool.Text = strStartRuntime;
                    // The shared discovery button and progress bar are reset only when GOOSE and SV
                    // scanning are both stopped as well.
                    if (startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                    {
                        tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StartDiscv;
                        this.progressBarAdv1.WaitingGradientEnabled = false;
                        this.progressBarAdv1.Visible = false;
                        tbgScan.ImageIndex = 0;
                    }
                    this.startItemRuntimeTool.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    try
                    {
                        // DoEvents lets queued UI messages, such as repainting the changed
                        // captions, run before the thread sleeps.
                        Application.DoEvents();
                        //wait briefly to finish off any activities in the thread.
                        Thread.Sleep(300);
                        // After runtime stops, every report block's RCBInfo.Header is set to null,
                        // and then the report display is filled again. A failure while filling is
                        // logged on its own, so the rest of the stop still runs.
                        m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                        m_GlobalVars._ReportBlockCollection.Values.ToList().ForEach(x => x.RCBInfo.Header = null);
                        try
                        { m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.FillReports(); }
                        catch (Exception ex)
                        {
                            Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in the stop sequence is written to both the debug log and the
                        // application log. The controls below are still enabled again.
                        Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        m_GlobalVars._ApplicationLog.AddNewLog("Stop Runtime", "Error in Stop Runtime --" + ex.Message, AppLog.LogTypes.Error);
                    }
                    // This runs even after a failed stop and enables the items that the start path
                    // disabled.
                    this.startItemRuntimeTool.Enabled = true;
                    this.startRuntimeValuesToolStripMenuItem.Enabled = true;
                    startRuntimeValuesToolStripMenuItem1.Enabled = true;
                    this.configureRuntimeToolStripMenuItem.Enabled = true;
                    m_IsRuntimeRunning = false;
                    m_GlobalVars.IsReportScanning = false;
                    m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.connectionStatus(false);
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop Runtime", "Runtime Stopped", AppLog.LogTypes.Info);
                }
                // startstopClient on the 61850 page runs after both start and stop. The UI thread
                // then pauses for 2000 ms. The early returns on the start path skip both steps.
                m_frm61850.startstopClient();
                Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                // Any exception from either branch is recorded as an Error in the application log.
                m_GlobalVars._ApplicationLog.AddNewLog("Start or Stop Runtime", "Error in Runtime Start or Stop --" + ex.Message, AppLog.LogTypes.Error);
            }
            // These lines run outside the try, so the cursor is restored and the tabs repainted
            // even after an exception. Early returns on the start path skip them.
            this.Cursor = Cursors.Default;
            this.tbcAdvMain.Invalidate();
		}

		/// <summary>
		/// The body is empty, so this handler does nothing when clicked.
		/// </summary>
		private void networkCardSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}
        #endregion start/stop log on menu and toolbar icon click

        /// <summary>
        /// Returns the Name of tbcAdvMain's selected tab page.
        /// </summary>
        public string activeTab()
		{
            return tbcAdvMain.SelectedTab.Name;
		}

		#region
		/// <summary>
		/// Every tab change resets the refresh timer on the 61850 page. Napatech status is read
		/// only when the preference tab is selected and the grid configuration form exists.
		/// </summary>
		private void tbcAdvMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                m_frm61850.setRefreshTimer();
                if (tbcAdvMain.SelectedTab == tbgPrefrnc)
                {
                    if (m_frmGridConfig != null)
                    {
                        m_frmGridConfig.getNapatechStatus();
                    }

                }
            }
            catch (Exception ex)
            {
                Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
		}
		#endregion

        private void frmParent_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.ToString() == "F1")
			{
                // Starts the help file from the application's startup folder.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\61850 TesT v3 Help.chm");
			}
		}

		#region culture info related method
        /// <summary>
        /// Applies the selected language to this form first, then to each child page in turn.
        /// widgetConfigContainer, m_61850Container and _frmComtrade are created here if they do not
        /// exist yet, so they can receive the culture. All calls share one try, so an exception
        /// stops the calls that follow it.
        /// </summary>
        public void setAllCultureInfo()
        {
            try
            {
                //for parent
                this.SetCultureInfo(GStaticVars.sSelectedLanguageVal);

                //for other pages
                m_frmFileBrws.SetCultureInfo();
                m_frmGOOSEConfig.SetCultureInfo();
                m_LiveDataContainer.setCultureInfo();
                m_AnnuaciatorContainer.SetCultureInfo();
                if (widgetConfigContainer == null)
                {
                    widgetConfigContainer = new frmWidgetConfigContainer(m_GlobalVars);
                }
                widgetConfigContainer.SetCultureInfo();
                m_frmInstrumnt.SetCultureInfo();
                m_frmAllLogs.SetCulture();
                m_frmMainComtrade.setCultureInfo();
                m_frmPreference.SetCultureInfo();
                m_frmMainHelp.setCultureInfo();
                m_frm61850.SetCultureInfo();
                if (m_61850Container == null)
                {
                    m_61850Container = new frm61850SimContainer(m_GlobalVars);
                }
                m_61850Container.setCultureInfo();
                if (_frmComtrade == null)
                {
                    _frmComtrade = new frmComTradeConfig(m_GlobalVars);

                }
                _frmComtrade.SetCultureInfo();
            }
            catch (Exception ex)
            {
                Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region SV ToolStripClick
        /// <summary>
        /// Opens the traffic analyser modally in "SV_Simulator" mode. Any exception is only written
        /// to the debug log.
        /// </summary>
        private void btnTrafficAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                frmTrafficAnalyser frmtraffic = new frmTrafficAnalyser("SV_Simulator", m_GlobalVars);
                frmtraffic.ShowDialog();
            }
            catch (Exception ex)
            {
                Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
           
        }

        /// <summary>
        /// Same first-run card selection as the GOOSE handler, but tracked by its own flag. The
        /// actual toggle is done in startstopSVScanning.
        /// </summary>
        private void startSVScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SV item is disabled along with the GOOSE, logging, card and runtime items.
            // startstopSVScanning enables all five again.
            try
            {
                this.startGOOSEScanningToolStripMenuItem.Enabled = false;
                this.startLoggingToolStripMenuItem.Enabled = false;
                this.startSVScanningToolStripMenuItem.Enabled = false;
                networkCardSettingsToolStripMenuItem.Enabled = false;
                startRuntimeValuesToolStripMenuItem1.Enabled = false;
                if (checkFirstScanning_SV == false)
                {
                    // The card dialog opens in "SV" mode. On the no-card return the five items are
                    // enabled again here, because startstopSVScanning is not reached.
                    frmNetwrkCardConfig _frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars, "SV");
                    _frmNetwrkCardConfig.TopMost = true;
                    _frmNetwrkCardConfig.ShowDialog();
                    if (_frmNetwrkCardConfig.IsReadyToLoad == false)
                    {
                        this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                        this.startLoggingToolStripMenuItem.Enabled = true;
                        networkCardSettingsToolStripMenuItem.Enabled = true;
                        startRuntimeValuesToolStripMenuItem1.Enabled = true;
                        this.startSVScanningToolStripMenuItem.Enabled = true;
                        string strMsg = "Not found any network card to start scanning";
                        try
                        {
                            string strResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager mngrLanguage = new ResourceManager(strResource, typeof(frmParent).Assembly);
                            strMsg = mngrLanguage.GetString("frmParentString4");
                        }
                        catch { }
                        MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    { checkFirstScanning_SV = true; }
                }

                // Runs only after a card has been accepted now or earlier. Exceptions thrown
                // inside it are handled by its own catch.
                startstopSVScanning();
                
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// A public entry point that toggles SV scanning without the first-run card dialog. The
        /// caption again gives the direction.
        /// </summary>
        public void startstopSVScanning()
        {
            try
            {
                if (this.startSVScanningToolStripMenuItem.Text == strSVDiscoveryStop)//stop SV
                {
                    this.startSVScanningToolStripMenuItem.Text = strSVDiscoveryStart;
                    // Scanning is stopped first and then the sniffer, both on the SV scan
                    // instance.
                    m_GlobalVars.m_SVScanInstnce.stopScanning(false);
                    m_GlobalVars.m_SVScanInstnce.stopSniffer();
                    m_IsSVScanning = false;
                    m_GlobalVars.IsSVScanning = false;
                    // The progress bar and tab icon are reset only when runtime reading and GOOSE
                    // scanning are also stopped.
                    if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery)
                    {
                        this.progressBarAdv1.WaitingGradientEnabled = false;
                        this.progressBarAdv1.Visible = false;
                        tbgScan.ImageIndex = 0;
                    }
                    // Stopping clears the SV dataset collection, so datasets found during the scan
                    // are gone after a stop.
                    m_GlobalVars._SVDatasetCollection.Clear();
                    startSVScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    forSVScanningToolStripMenuItem.Enabled = true;
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop SV Scanning", "SV Scanning Stopped", AppLog.LogTypes.Info);
                }
                else// start SV
                {
                    // The GOOSE discovery instance is given the current globals before SV scanning
                    // starts on the SV scan instance.
                    m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
                    m_GlobalVars.m_SVScanInstnce.startScanning(false);
                    this.startSVScanningToolStripMenuItem.Text = strSVDiscoveryStop;
                    // SV card selection stays locked while SV scanning runs.
                    forSVScanningToolStripMenuItem.Enabled = false;
                    m_IsSVScanning = true;
                    m_GlobalVars.IsSVScanning = true;
                    startSVScanningToolStripMenuItem.Image = global::Obsaro.Properties.Resources.StopDiscvNew;
                    this.progressBarAdv1.WaitingGradientEnabled = true;
                    this.progressBarAdv1.Visible = true;
                    tbgScan.ImageIndex = 1;
                    m_GlobalVars._ApplicationLog.AddNewLog("Start SV Scanning", "SV Scanning Started", AppLog.LogTypes.Info);
                }
                this.tbcAdvMain.Invalidate();
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                this.startSVScanningToolStripMenuItem.Enabled = true;
                networkCardSettingsToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }
            catch (Exception ex)
            {
                // The error is logged with the same source text as the GOOSE scanning handler, and
                // all five items are enabled again.
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnDiscovery_Click", ex.Message, AppLog.LogTypes.AppError);
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                this.startSVScanningToolStripMenuItem.Enabled = true;
                networkCardSettingsToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }
        }
        #endregion
        #region File

        /// <summary>
        /// Empty handler: clicking this item does nothing here.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: clicking this item does nothing here.
        /// </summary>
        private void saveAsGCX2ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// The two false flags select the "clear all" mode of CreateGOOSEProjectFile. Save passes
        /// (true, false), and Save Project passes (false, true).
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_frmGOOSEConfig.CreateGOOSEProjectFile(false, false);
        }
        #endregion

        #region report
        private void generateTestReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the user report dialog modally with the shared globals.
            frmUserReports frm_rpt = new frmUserReports(this.m_GlobalVars);
            frm_rpt.ShowDialog();
        }
        #endregion
        /// <summary>
        /// Lets the user pick a card at any time. A successful pick marks first-time selection as
        /// done, so the next GOOSE start does not ask again.
        /// </summary>
        private void forGOOSEScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNetwrkCardConfig _frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars, "GOOSE");
            _frmNetwrkCardConfig.TopMost = true;
            _frmNetwrkCardConfig.ShowDialog();
            // If no card is chosen, an error is shown and checkFirstScanning keeps its value, so
            // the next GOOSE start still asks for a card when it was never set.
            if (_frmNetwrkCardConfig.IsReadyToLoad == false)
            {
                string strMsg = "Not found any network card to start scanning";
                try
                {
                    string strResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager mngrLanguage = new ResourceManager(strResource, typeof(frmParent).Assembly);
                    strMsg = mngrLanguage.GetString("frmParentString4");
                }
                catch { }
                MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            { checkFirstScanning = true; }
        }

        /// <summary>
        /// The SV counterpart of the GOOSE card selection. It sets only the SV first-scan flag.
        /// </summary>
        private void forSVScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNetwrkCardConfig _frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars, "SV");
            _frmNetwrkCardConfig.TopMost = true;
            _frmNetwrkCardConfig.ShowDialog();
            // With no usable card the SV first-scan flag is left unchanged and only the error is
            // shown.
            if (_frmNetwrkCardConfig.IsReadyToLoad == false)
            {
                string strMsg = "Not found any network card to start scanning";
                try
                {
                    string strResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager mngrLanguage = new ResourceManager(strResource, typeof(frmParent).Assembly);
                    strMsg = mngrLanguage.GetString("frmParentString4");
                }
                catch { }
                MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            { checkFirstScanning_SV = true; }
        }

        //Start Polling Log
        public void startPollingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Works like the GOOSE log toggle but sets EnablePollingLog on m_RuntimeConfigHelper.
            // Its tab image check includes SV scanning.
            try
            {
                if (this.startPollingToolStripMenuItem.Text == sStopPollingLog)
                {
                    this.startPollingToolStripMenuItem.Text = sStrtPollingLog;
                    this.startPollingToolStripMenuItem.ToolTipText = sStrtPollingLog;
                    this.startPollingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    // This item is already set back to its start caption, so the condition depends
                    // on the GOOSE and runtime logs.
                    if ((startGooseToolStripMenuItem.Text == sStrtGooseLog) && (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog) && (startPollingToolStripMenuItem.Text == sStrtPollingLog))
                    {
                        this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.NewLogStart;
                        if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                        {
                            tbgScan.ImageIndex = 0;
                        }
                    }
                    
                    m_GlobalVars.m_RuntimeConfigHelper.EnablePollingLog = false;
                    // Stopping one log means not all are running, so a "Stop All" caption reverts.
                    if (startAllToolStripMenuItem.Text == "Stop All")
                    {
                        startAllToolStripMenuItem.Text = "Start All";
                    }
                }
                else
                {
                    // Start path. The flag is set and the shared logging icon and tab image switch
                    // to running without checking the other toggles.
                    this.startPollingToolStripMenuItem.Text = sStopPollingLog;
                    m_GlobalVars.m_RuntimeConfigHelper.EnablePollingLog = true;
                    this.startPollingToolStripMenuItem.ToolTipText = sStopPollingLog;
                    this.startPollingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    this.startLoggingToolStripMenuItem.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    tbgScan.ImageIndex = 1;
                }
                this.tbcAdvMain.Invalidate();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartPollingLog_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #region Help
       
        /// <summary>
        /// ProcessCmdKey sees F1 before the focused control does. Returning true marks the key as
        /// handled, so base processing is skipped. All other keys go to the base method.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                // Only one help window is kept open. An existing host container is disposed and
                // its form closed before new ones are created.
                if (m_appCntrHelp != null)
                {
                    m_appCntrHelp.Dispose();
                    m_helpForm.Close();
                }
                m_helpForm = new frmHelp();
                m_appCntrHelp = new ApplicationContainer();
                m_appCntrHelp.Name = "appCntrUsrManl";
                m_appCntrHelp.Dock = System.Windows.Forms.DockStyle.Fill;
                // The topic is picked from the selected tab index. For example, index 4 gives
                // StartupPath followed by the help file name, "::/" and "live_data.htm". Index 10,
                // or any index above 11, matches no case and leaves the path ending in "::/" with
                // no page.
                string _selindex = "\\\\61850 TesT v3 Help.chm::/";
                switch (this.tbcAdvMain.SelectedIndex)
                {
                    case 0: _selindex += "files_window.htm";
                        break;
                    case 1: _selindex += "goose_messages_menu.htm";
                        break;
                    case 2: _selindex += "page_25.html";
                        break;
                    case 3: _selindex += "page_21.html";
                        break;
                    case 4: _selindex += "live_data.htm";
                        break;
                    case 5: _selindex += "ViewLog.htm";
                        break;
                    case 6: _selindex += "page_17.html";
                        break;
                    case 7: _selindex += "logging.htm";
                        break;
                    case 8: _selindex += "language.htm";
                        break;
                    case 9: _selindex += "f6150_instrument_and_communicati.htm";
                        break;
                    case 11: _selindex += "Diagnosis.htm";
                        break;

                }
                // The help viewer is started inside the container, and its handle is written to
                // the intPtr field. The container fills the help form, which opens modeless.
                m_appCntrHelp.HostApp("hh.exe", System.Windows.Forms.Application.StartupPath + _selindex, out intPtr);
                m_helpForm.Controls.Add(m_appCntrHelp);
                m_helpForm.Show();
                this.Refresh();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_frmGOOSEConfig.CreateGOOSEProjectFile(true,false);
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_frmGOOSEConfig.CreateGOOSEProjectFile(false, true);
        }

        /// <summary>
        /// Toggles all three logs together. Each log handler flips its own state, so it is called
        /// only when its log is in the opposite state. Starting therefore never turns off a log
        /// that is already running.
        /// </summary>
        private void startAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                String sAllStop = string.Empty;
                String sAllStart = string.Empty;
                try
                {
                    // Captions come from the FileParent resource. If the lookup throws, the
                    // English "Start All" and "Stop All" are used.
                    ResourceManager _mngrAdvancedToolLog = new ResourceManager(FileParent, typeof(frmParent).Assembly);
                    sAllStart = _mngrAdvancedToolLog.GetString("StartAll");
                    sAllStop = _mngrAdvancedToolLog.GetString("StopAll");

                }
                catch
                {
                    sAllStart = "Start All";
                    sAllStop = "Stop All";
                }
                // The menu item's caption decides the direction.
                if (startAllToolStripMenuItem.Text == sAllStart)
                {
                    // The caption is changed before the handlers run. On the stop path each log
                    // handler that stops a log may also set the caption, and it writes the same
                    // literal "Start All".
                    startAllToolStripMenuItem.Text = sAllStop;
                    if (startGooseToolStripMenuItem.Text != sStopGooseLog) { startGooseToolStripMenuItem_Click(null, null); }
                    if (startRuntimeToolStripMenuItem.Text != sStopRuntimeLog) { startRuntimeToolStripMenuItem_Click(null, null); }
                    if (startPollingToolStripMenuItem.Text != sStopPollingLog) { startPollingToolStripMenuItem_Click(null, null); }
                }
                else
                {
                    // Stop path example: with GOOSE and polling running and runtime stopped, only
                    // the GOOSE and polling handlers are called, so each of them stops.
                    startAllToolStripMenuItem.Text = sAllStart;
                    if (startGooseToolStripMenuItem.Text == sStopGooseLog) { startGooseToolStripMenuItem_Click(null, null); }
                    if (startRuntimeToolStripMenuItem.Text == sStopRuntimeLog) { startRuntimeToolStripMenuItem_Click(null, null); }
                    if (startPollingToolStripMenuItem.Text == sStopPollingLog) { startPollingToolStripMenuItem_Click(null, null); }
                }
            }
            catch (Exception ex)
            {
                // An exception from any of the three handlers ends the loop of calls and is
                // written to the debug log.
                Obsaro.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards the project path to the SV main page when it exists. Nothing happens if it is
        /// null, and any exception is swallowed.
        /// </summary>
        internal void AddSVSimulatorFromDpjt(string prjtPath)
        {
            try
            {
                if (m_frmSVMain != null)
                {
                    m_frmSVMain.AddSVSimulatorFromDpjt(prjtPath);
                }
            }
            catch
            {
            }
        }
    }
}
