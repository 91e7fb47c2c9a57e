/*
 * Handles the main window's menu commands for SV scanning, choosing network cards, the polling
 * log, a combined logging toggle, saving projects, F1 help and handing SV simulator projects to
 * the SV main form. Each toggle reads its menu item's current Text to decide whether to start or
 * stop, and other handlers compare these texts to decide whether shared indicators such as the
 * progress bar and tab image may be reset. The first SV start opens a card dialog unless
 * checkFirstScanning_SV is already set, either by an earlier start or by the SV card settings
 * command. The start-all command works only by calling the individual logging handlers.
 */
using System;
using System.Text;
using System.Windows.Forms;




using System.Security;

namespace Obsaro
{
    public partial class frmParent : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the disposing path, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's cleanup runs whether or not components existed.
            base.Dispose(disposing);
        }

        #region Events
        /// <summary>
        /// Handles the SV scan menu item. The scan, logging, runtime and card-settings items are
        /// disabled first so no other command can start while the card dialog or the toggle runs.
        /// startstopSVScanning turns them back on once it finishes.
        /// </summary>
        private void startSVScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.startGOOSEScanningToolStripMenuItem.Enabled = false;
                this.startLoggingToolStripMenuItem.Enabled = false;
                startSVScanningToolStripMenuItem.Enabled = false;
                this.networkCardSettingsToolStripMenuItem.Enabled = false;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = false;
                // A card dialog is needed only while no SV card has been confirmed in this
                // session.
                if (!checkFirstScanning_SV)
                {
                    frmNetwrkCardConfig frmNetworkCardConfig = new frmNetwrkCardConfig(m_GlobalVars,"SV");
                    frmNetworkCardConfig.TopMost = true;
                    frmNetworkCardConfig.ShowDialog();
                    // If the dialog closes without a usable card, every disabled item is turned
                    // back on before the error is shown, because startstopSVScanning is never
                    // reached to do it.
                    if (!frmNetworkCardConfig.IsReadyToLoad)
                    {
                        this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                        this.startLoggingToolStripMenuItem.Enabled = true;
                        this.networkCardSettingsToolStripMenuItem.Enabled = true;
                        this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
                        startSVScanningToolStripMenuItem.Enabled = true;

                        // This English text is shown only when loading the resource throws;
                        // otherwise the localized string replaces it.
                        string strErrorMsg = "Not found any network card to start scanning";
                        try
                        {
                            string LangFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(LangFile, typeof(frmParent).Assembly);
                            strErrorMsg = rm.GetString("frmParentString4");

                        }
                        catch
                        {

                        }
                        MessageBox.Show(strErrorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Once set, later clicks go straight to the toggle.
                    checkFirstScanning_SV = true;
                }
                // The same call either starts or stops SV scanning, depending on the menu text.
                startstopSVScanning();
            }
            catch (Exception ex)
            {
                // Errors here go to the file log through LogUtils, not to the application log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles SV scanning using the menu item's Text as the state: the stop text means
        /// scanning is running. On both paths, including the error path, the five related menu
        /// items end up enabled.
        /// </summary>
        public void startstopSVScanning()
        {
            try
            {
                if (startSVScanningToolStripMenuItem.Text == strSVDiscoveryStop)
                {
                    startSVScanningToolStripMenuItem.Text = strSVDiscoveryStart;
                    // Scanning is stopped before the sniffer, which is the reverse of the start
                    // path.
                    m_GlobalVars.m_SVScanInstnce.stopScanning(false);
                    m_GlobalVars.m_SVScanInstnce.stopSniffer();
                    // The running state is kept in two places, this form's field and the shared
                    // globals, and both must change together.
                    m_IsSVScanning = false;
                    m_GlobalVars.IsSVScanning = false;
                    // The progress bar and tab image are shared with GOOSE discovery and runtime
                    // values, so they are reset only when both of those are also stopped.
                    if (this.startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && this.startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery)
                    {
                        this.progressBarAdv1.WaitingGradientEnabled = false;
                        this.progressBarAdv1.Visible = false;
                        this.tbgScan.ImageIndex = 0;
                    }
                    // The SV card settings item is enabled again only after a stop, since it is
                    // disabled for as long as scanning runs.
                    this.startSVScanningToolStripMenuItem.Image = Obsaro.Properties.Resources.StartDiscv;
                    this.forSVScanningToolStripMenuItem.Enabled = true;
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop SV Scanning", "SV Scanning Stopped", AppLog.LogTypes.Info);
                    try
                    {
                        // A failure while stopping the graph is ignored so that the scan still
                        // counts as fully stopped.
                        stopSVGraph();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // The discovery instance receives the current shared globals before SV
                    // scanning starts.
                    m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
                    m_GlobalVars.m_SVScanInstnce.startScanning(false);
                    startSVScanningToolStripMenuItem.Text = strSVDiscoveryStop;

                    // The SV card cannot be changed while scanning runs.
                    this.forSVScanningToolStripMenuItem.Enabled = false;
                    m_IsSVScanning = true;
                    m_GlobalVars.IsSVScanning = true;
                    this.startSVScanningToolStripMenuItem.Image = Obsaro.Properties.Resources.StopDiscvNew;
                    this.progressBarAdv1.WaitingGradientEnabled = true;
                    this.progressBarAdv1.Visible = true;
                    // Image index 1 marks the scan tab as busy. It returns to 0 only when every
                    // scan has stopped.
                    this.tbgScan.ImageIndex = 1;
                    m_GlobalVars._ApplicationLog.AddNewLog("Start SV Scanning", "SV Scanning Started", AppLog.LogTypes.Info);
                }

                // Forces the tab control to repaint so the changed tab image shows.
                tbcAdvMain.Invalidate();
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                startSVScanningToolStripMenuItem.Enabled = true;
                this.networkCardSettingsToolStripMenuItem.Enabled = true;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }
            catch (Exception ex)
            {
                // After a failure, the items are still turned back on so the user is not left with
                // a locked menu.
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                startSVScanningToolStripMenuItem.Enabled = true;
                this.networkCardSettingsToolStripMenuItem.Enabled = true;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnDiscovery_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void saveAsGCX2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing reuses CreateGOOSEProjectFile with both flags false. The save handlers below
            // differ only in which flag is true.
            m_frmGOOSEConfig.CreateGOOSEProjectFile(false, false);
        }

        /// <summary>
        /// Opens the report window modally, and control returns only when it closes.
        /// </summary>
        private void generateTestReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmUserReports frmUserReports = new frmUserReports(m_GlobalVars);
            frmUserReports.ShowDialog();

        }

        /// <summary>
        /// Lets the user pick the GOOSE card without starting anything. A failed or cancelled pick
        /// leaves the earlier choice flag unchanged.
        /// </summary>
        private void forGOOSEScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNetwrkCardConfig frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars,"GOOSE");
            frmNetwrkCardConfig.TopMost = true;
            frmNetwrkCardConfig.ShowDialog();
            if (!frmNetwrkCardConfig.IsReadyToLoad)
            {
                string strErrorMsg = "Not found any network card to start scanning";
                try
                {
                    string LangFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(LangFile, typeof(frmParent).Assembly);
                    strErrorMsg = rm.GetString("frmParentString4");

                }
                catch
                {

                }
                MessageBox.Show(strErrorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This only marks the GOOSE card as chosen, in the shared globals, so the first GOOSE
            // start can skip its dialog. Nothing starts here.
            m_GlobalVars.checkFirstScanning = true;
        }

        /// <summary>
        /// SV counterpart of the GOOSE card command. Success sets the same flag that the SV scan
        /// handler checks, so the next start skips its dialog.
        /// </summary>
        private void forSVScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNetwrkCardConfig frmNetwrkCardConfig = new frmNetwrkCardConfig(m_GlobalVars,"SV");
            frmNetwrkCardConfig.TopMost = true;
            frmNetwrkCardConfig.ShowDialog();
            if (!frmNetwrkCardConfig.IsReadyToLoad)
            {
                string strErrorMsg = "Not found any network card to start scanning";
                try
                {
                    string LangFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(LangFile, typeof(frmParent).Assembly);
                    strErrorMsg = rm.GetString("frmParentString4");

                }
                catch
                {

                }
                MessageBox.Show(strErrorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is the flag the SV scan handler reads before showing its own dialog.
            checkFirstScanning_SV = true;
        }

        /// <summary>
        /// Toggles the polling log using the menu text as the state. It is public and is also
        /// called with null arguments by the start-all handler.
        /// </summary>
        public void startPollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.startPollingToolStripMenuItem.Text == sStopPollingLog)
                {
                    this.startPollingToolStripMenuItem.Text = sStrtPollingLog;
                    startPollingToolStripMenuItem.ToolTipText = sStrtPollingLog;
                    this.startPollingToolStripMenuItem.Image = Obsaro.Properties.Resources.NewLogStart;
                    // The main logging icon returns to its start image only when the GOOSE,
                    // runtime and polling logs are all stopped. The tab image is cleared only if,
                    // in addition, no GOOSE, SV or runtime scan is running.
                    if (startGooseToolStripMenuItem.Text == sStrtGooseLog && startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog && startPollingToolStripMenuItem.Text == sStrtPollingLog)
                    {
                        this.startLoggingToolStripMenuItem.Image = Obsaro.Properties.Resources.NewLogStart;
                        if (this.startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime && this.startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && this.startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                        {
                            this.tbgScan.ImageIndex = 0;
                        }
                    }
                    m_GlobalVars.m_RuntimeConfigHelper.EnablePollingLog = false;
                    // Stopping one log means not all logs are running, so the start-all item goes
                    // back to its start text.
                    if (startAllToolStripMenuItem.Text == "Stop All")
                    {
                        startAllToolStripMenuItem.Text = "Start All";
                    }
                    // The config flag is cleared before SetPollingLog is called, mirroring the
                    // start path, which sets it first.
                    SetPollingLog(false);
                }
                else
                {
                    this.startPollingToolStripMenuItem.Text = sStopPollingLog;
                    m_GlobalVars.m_RuntimeConfigHelper.EnablePollingLog = true;
                    startPollingToolStripMenuItem.ToolTipText = sStopPollingLog;
                    this.startPollingToolStripMenuItem.Image = Obsaro.Properties.Resources.LogStopNew;
                    this.startLoggingToolStripMenuItem.Image = Obsaro.Properties.Resources.LogStopNew;
                    // Starting any log marks the tab busy, whatever the other scans are doing.
                    this.tbgScan.ImageIndex = 1;
                    SetPollingLog(true);
                }
                tbcAdvMain.Invalidate();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartPollingLog_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Intercepts F1 to open the compiled help file on a topic chosen by the selected main tab.
        /// All other keys get the default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                // An earlier help window is disposed and closed so that only one is open at a
                // time.
                if (m_appCntrHelp != null)
                {
                    m_appCntrHelp.Dispose();
                    m_helpForm.Close();

                }
                m_helpForm = new frmHelp();
                m_appCntrHelp = new ApplicationContainer();
                m_appCntrHelp.Name = "appCntrUsrManl";
                m_appCntrHelp.Dock = DockStyle.Fill;
                // The topic follows the "::/" separator that hh.exe uses for pages inside a .chm.
                // For example, tab 4 gives the file name followed by "::/live_data.htm", which is
                // then appended to the startup path.
                string strHelpFileNmae = @"\\61850 TesT v3 Help.chm" + "::/";
                // Index 10, and any index above 11, matches no case, so hh.exe is given the path
                // ending in "::/" with no page name.
                switch (this.tbcAdvMain.SelectedIndex)
                {
                    case 0:
                        strHelpFileNmae = strHelpFileNmae + "files_window.htm";
                        break;
                    case 1:
                        strHelpFileNmae = strHelpFileNmae + "goose_messages_menu.htm";
                        break;
                    case 2:
                        strHelpFileNmae = strHelpFileNmae + "page_25.html";
                        break;
                    case 3:
                        strHelpFileNmae = strHelpFileNmae + "page_21.html";
                        break;
                    case 4:
                        strHelpFileNmae = strHelpFileNmae + "live_data.htm";
                        break;
                    case 5:
                        strHelpFileNmae = strHelpFileNmae + "ViewLog.htm";
                        break;
                    case 6:
                        strHelpFileNmae = strHelpFileNmae + "page_17.html";
                        break;
                    case 7:
                        strHelpFileNmae = strHelpFileNmae + "logging.htm";
                        break;
                    case 8:
                        strHelpFileNmae = strHelpFileNmae + "language.htm";
                        break;
                    case 9:
                        strHelpFileNmae = strHelpFileNmae + "f6150_instrument_and_communicati.htm";
                        break;
                    case 11:
                        strHelpFileNmae = strHelpFileNmae + "Diagnosis.htm";
                        break;
                }
                try
                {
                    // hh.exe is run inside the container, and its window handle is written to the
                    // hostedWindowHandle field.
                    m_appCntrHelp.HostApp("hh.exe", Application.StartupPath + strHelpFileNmae, out hostedWindowHandle);
                }
                catch (Exception ex)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ProcessCmdKey", ex.Message, AppLog.LogTypes.AppError);
                }
                // The help form is shown even when hosting failed and the error was logged.
                m_helpForm.Controls.Add(m_appCntrHelp);
                m_helpForm.Show();
                this.Refresh();
                // Returning true marks F1 as handled, so it does not reach child controls.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Same project-file call as clearing, with only the first flag set.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_frmGOOSEConfig.CreateGOOSEProjectFile(true,false);
        }
        /// <summary>
        /// Same call with only the second flag set.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_frmGOOSEConfig.CreateGOOSEProjectFile(false,true);
        }
        /// <summary>
        /// Starts or stops the GOOSE, runtime and polling logs together. StopLogging holds the
        /// localized start text and LoggingString the stop text, and the English defaults are used
        /// if the resource lookup throws.
        /// </summary>
        private void startAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string LoggingString = string.Empty;
                string StopLogging = string.Empty;
                try
                {
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(FileParent, typeof(frmParent).Assembly);
                    StopLogging = rm.GetString("StartAll");
                    LoggingString = rm.GetString("StopAll");
                }
                catch
                {
                    StopLogging = "Start All";
                    LoggingString = "Stop All";
                }
                // Each individual handler is a toggle, so a log is clicked only when it is not
                // already in the target state. Otherwise an already-running log would be turned
                // off by "start all".
                if (this.startAllToolStripMenuItem.Text == StopLogging)
                {
                    this.startAllToolStripMenuItem.Text = LoggingString;
                    if (this.startGooseToolStripMenuItem.Text != sStopGooseLog)
                    {
                        this.startGooseToolStripMenuItem_Click(null, null);
                    }
                    if (this.startRuntimeToolStripMenuItem.Text != sStopRuntimeLog)
                    {
                        this.startRuntimeToolStripMenuItem_Click(null, null);
                    }
                    if (this.startPollingToolStripMenuItem.Text != sStopPollingLog)
                    {
                        this.startPollingToolStripMenuItem_Click(null, null);
                    }
                }
                else
                {
                    // On the stop path, only the logs whose items show their stop text are
                    // toggled.
                    this.startAllToolStripMenuItem.Text = StopLogging;
                    if (this.startGooseToolStripMenuItem.Text == sStopGooseLog)
                    {
                        this.startGooseToolStripMenuItem_Click(null, null);
                    }
                    if (this.startRuntimeToolStripMenuItem.Text == sStopRuntimeLog)
                    {
                        this.startRuntimeToolStripMenuItem_Click(null, null);
                    }
                    if (this.startPollingToolStripMenuItem.Text == sStopPollingLog)
                    {
                        this.startPollingToolStripMenuItem_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in the combined toggle go to the file log, and logs toggled before the
                // error keep their new state.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards a project path to the shared static SV main form when one exists. Nothing
        /// happens if it does not, and errors are ignored.
        /// </summary>
        internal void AddSVSimulatorFromDpjt(string prjtPath)
        {
            try
            {
                if (frmParent.m_frmSVMain != null)
                {
                    frmParent.m_frmSVMain.AddSVSimulatorFromDpjt(prjtPath);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same forwarding pattern as above, but it asks the SV main form to reload its simulator
        /// from the path.
        /// </summary>
        internal void ReloadSVSimulator(string prjtPath)
        {
            try
            {
                if (frmParent.m_frmSVMain != null)
                {
                    frmParent.m_frmSVMain.ReloadSVSimulator(prjtPath);
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
