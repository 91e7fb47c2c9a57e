/*
 * Runs the main window's tab switching and the start/stop toggles for GOOSE logging, runtime
 * logging, GOOSE discovery and the runtime 61850 client, plus language refresh and a few small
 * handlers. Each toggle reads its own menu item's Text to know whether it is running, flips that
 * text, tooltip and image, and then calls into the shared m_GlobalVars object and the discovery
 * and runtime helpers it holds. The Scan tab's ImageIndex shows whether anything is active: a
 * start sets it to 1, and a stop sets it back to 0 only when checks on the other items' texts find
 * them idle. The Set*Log methods pick a timestamped file on start and, on stop, delete every other
 * file in that log folder.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;
using Obsaro;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Resources;
using Ionic.Zip;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Security.Principal;
using System.ServiceProcess;
using System.Security.AccessControl;

namespace Obsaro
{
    public partial class frmParent : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs before the tab control switches pages. The leave-tab steps are skipped for the
        /// Scan and Save tabs, which only show a menu and cancel the switch. Any exception is
        /// swallowed, which leaves the switch allowed.
        /// </summary>
        private void tabControlAdv1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            try
            {
                // Tabs are compared by page reference at the requested index. So the Scan and Save
                // pages are treated as menu buttons whatever their position or caption.
                bool menuOnly = tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgScan || tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgSave;

                // Log and sampled-value timers are stopped here unless the target only opens a
                // menu. The branches below restart only the one the target tab needs.
                if (!menuOnly)
                {
                    m_frmAllLogs.stopTimer();
                    m_frmSVMain._frmSVConfigObj.setTimer(false);
                    // Live data is turned off for every target except Scan and Save. Those never
                    // really open (see below), so the current live-data state is kept when the
                    // user only opens their menu.
                    m_GlobalVars.LiveDataActive = false;
                }

                // This prompt applies to every target except the F6 instrument tab itself,
                // including the Scan and Save menu tabs. Yes clears valueChanged so the prompt is
                // not repeated. No cancels the switch and returns before any target-specific step
                // runs.
                if (m_GlobalVars.valueChanged && tbcAdvMain.TabPages[args.NewSelectedIndex] != tbgF6Inst)
                {
                    string msg = "F6000 Instrument settings were changed but not accepted, do you want to discard them?";
                    if (MessageBox.Show(msg, "F6 Instrument Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        m_GlobalVars.valueChanged = false;
                    }
                    else
                    {
                        args.Cancel = true;
                        return;
                    }
                }

                // Trend updates keep running only when the user stays on, or moves to, Live Data,
                // or when the target is a menu-only tab.
                if (tbcAdvMain.TabPages[args.NewSelectedIndex] != tbgLivDat && !menuOnly)
                {
                    m_LiveDataContainer._frmWidgetConfigContainer.StopUpdateTrend();
                }

                if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgScan)
                {
                    tbgScan.ContextMenuStrip = contextMenuStrpLog;
                    // The menu is placed using the rectangle of the tab before the target, at that
                    // tab's right edge and one pixel above its bottom. For example, X=100,
                    // Width=80, Y=0 and Height=24 shows the menu at (180, 23) in tbcAdvMain
                    // coordinates.
                    Rectangle r = tbcAdvMain.GetTabRect(args.NewSelectedIndex - 1);
                    tbgScan.ContextMenuStrip.Show(tbcAdvMain, r.Width + r.X, r.Y + r.Height - 1);
                    // Cancelling keeps the previous page selected, so the Scan page never becomes
                    // the shown tab; it only acts as a menu anchor.
                    args.Cancel = true;
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgLivDat)
                {
                    try
                    {
                        // LiveDataActive is set before the grids are filled. If any fill step
                        // throws, the error is logged, the switch still goes ahead, and the flag
                        // stays true.
                        m_GlobalVars.LiveDataActive = true;
                        m_LiveDataContainer.FillGridLiveDataItems();
                        m_LiveDataContainer.propertyGridCollapse();
                        m_LiveDataContainer.FillReportLiveData();
                        m_LiveDataContainer.getGridRowCount();
                    }
                    catch (Exception exee)
                    {
                        m_GlobalVars._ApplicationLog.AddNewLog("MDI window-textToolStripMenuItem_Click", exee.Message, AppLog.LogTypes.AppError);
                    }
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgUML)
                {
                    m_frmUML.loadUMLApp();
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgSVMessages)
                {
                    // This is the only place in this handler that turns the sampled-value timer
                    // back on after it was stopped above.
                    m_frmSVMain._frmSVConfigObj.setTimer(true);
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgSave)
                {
                    tbgSave.ContextMenuStrip = contextMenuStripOptions;
                    Rectangle r1 = tbcAdvMain.GetTabRect(args.NewSelectedIndex - 1);
                    tbgSave.ContextMenuStrip.Show(tbcAdvMain, r1.Width + r1.X, r1.Y + r1.Height - 1);
                    args.Cancel = true;

                }

                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgHelp)
                {
                    m_frmMainHelp.helpFileLoad();
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgLog)
                {

                    // The log form's own tab-change handler is reused with null sender and args to
                    // refresh it on entry.
                    m_frmAllLogs.tabControlAdv1_SelectedIndexChanged(null, null);
                }
                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbg61850Client)
                {
                    m_frm61850.setRefreshTimer();
                }

                else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgF6Inst)
                {
                    m_frmInstrumnt.GetInstrumentSettings();
                }

            }
            catch { }
        }

        /// <summary>
        /// Passes the request straight to m_frm61850 and returns its list unchanged.
        /// </summary>
        public List<string> GetConfigredIEDIP()
        {
            return m_frm61850.GetConfigredIEDIP();
        }

        /// <summary>
        /// Toggles GOOSE logging, using the item's Text as the state: the stop text means logging
        /// is running. Stopping resets the item, clears gooseLoggingStarted and calls
        /// SetGooseLog(false), which writes the collected items and prunes old files. Starting
        /// calls StartLogging, marks the Scan tab active and calls SetGooseLog(true) to create a
        /// fresh file.
        /// </summary>
        public void startGooseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (startGooseToolStripMenuItem.Text == sStopGooseLog)
                {
                    startGooseToolStripMenuItem.Text = startGooseToolStripMenuItem.ToolTipText = sStrtGooseLog;
                    startGooseToolStripMenuItem.Image = Properties.Resources.NewLogStart;
                    // The GOOSE part is already true after the line above, so in effect this tests
                    // the runtime and polling log items. The Scan tab icon is reset only if
                    // runtime values, GOOSE discovery and SV discovery are idle too.
                    if (startGooseToolStripMenuItem.Text == sStrtGooseLog && startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog && startPollingToolStripMenuItem.Text == sStrtPollingLog)
                    {
                        startLoggingToolStripMenuItem.Image = Properties.Resources.NewLogStart;
                        if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime &&
                            startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                            tbgScan.ImageIndex = 0;
                    }
                    // frmGooseLog.timerstatus is a static int flag: 0 on stop here, 1 on start
                    // below.
                    frmGooseLog.timerstatus = 0;
                    m_GlobalVars.m_DiscvInstnce.StopLogging();
                    m_GlobalVars.gooseLoggingStarted = false;

                    // Once any single log stops, the combined toggle goes back to "Start All", so
                    // it no longer claims that everything is running.
                    if (startAllToolStripMenuItem.Text == "Stop All") startAllToolStripMenuItem.Text = "Start All";

                    SetGooseLog(false);
                }
                else
                {
                    startGooseToolStripMenuItem.Text = sStopGooseLog;
                    frmGooseLog.timerstatus = 1;

                    startGooseToolStripMenuItem.ToolTipText = sStopGooseLog;
                    m_GlobalVars.m_DiscvInstnce.StartLogging();

                    startGooseToolStripMenuItem.Image = Properties.Resources.LogStopNew;
                    startLoggingToolStripMenuItem.Image = Properties.Resources.LogStopNew;

                    tbgScan.ImageIndex = 1;
                    m_GlobalVars.gooseLoggingStarted = true;
                    SetGooseLog(true);
                }
                // Repaints the tab strip so a changed ImageIndex on the Scan tab is shown.
                tbcAdvMain.Invalidate();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartGooseLog_Click", ex.Message, AppLog.LogTypes.AppError);

            }
        }

        /// <summary>
        /// On start, sets the static gooseLogPath and creates the folder and an empty file. On
        /// stop, appends the logged DataSets to that file and then deletes every other file in
        /// GooseLogData. Stop depends on a prior start having set gooseLogPath. Any exception in
        /// the stop path is swallowed.
        /// </summary>
        public void SetGooseLog(bool start)
        {
            if (start)
            {
                DateTime tempTime = DateTime.Now;
                // The name is the date and time parts with no padding. 2024-01-02 03:04:05 gives
                // "202412345.glg", and other times can give the same name. The file is created
                // empty (stop appends only to an existing file); an existing file with that name
                // is emptied, not appended to.
                GlobalVariables.gooseLogPath = GStaticVars.AppDataPath + "\\GooseLogData\\" + tempTime.Year + tempTime.Month +
                    tempTime.Day + tempTime.Hour + tempTime.Minute + tempTime.Second + ".glg";
                string directory1 = GStaticVars.AppDataPath + "\\GooseLogData";
                if (!Directory.Exists(directory1))
                    Directory.CreateDirectory(directory1);

                StreamWriter writeFile_sw = new StreamWriter(GlobalVariables.gooseLogPath);
                writeFile_sw.Write(string.Empty);
                writeFile_sw.Close();
            }
            else
            {
                try
                {
                    // logData is the same list object held in m_GlobalVars, so the ClearAll below
                    // empties exactly what was just written.
                    List<DataSet> logData = m_GlobalVars._GooseLoggedItems;
                    // An empty or null list writes nothing, and the file created at start stays
                    // empty but is kept by the deletion below.
                    if (File.Exists(GlobalVariables.gooseLogPath) && logData != null && logData.Count > 0)
                    {
                        // Append mode adds one BinaryFormatter graph of the whole List<DataSet>
                        // after any bytes already in the file. A reader therefore has to
                        // deserialize objects one after another until the stream ends.
                        Stream log_Stream = File.Open(GlobalVariables.gooseLogPath, FileMode.Append);
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        binaryFormatter.Serialize(log_Stream, logData);
                        log_Stream.Flush();
                        log_Stream.Close();
                        m_GlobalVars._GooseLoggedItems.ClearAll();
                    }

                    //start old log deletion
                    string[] filePaths = Directory.GetFiles(GStaticVars.AppDataPath + "\\GooseLogData");
                    // The loop sits inside the outer try, so the first delete that throws stops
                    // the rest silently. After a clean pass only the current log file remains in
                    // the folder.
                    foreach (string filePath in filePaths)
                    {
                        // Full paths, as the listed names use '/' where the kept path has '\'.
                        if (Path.GetFullPath(GlobalVariables.gooseLogPath) != Path.GetFullPath(filePath))
                            if (File.Exists(filePath))
                                File.Delete(filePath);
                    }
                    //end old log deletion
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Report-log counterpart of SetGooseLog, using ReportLogData and the ".rpl" extension,
        /// with the same unpadded timestamp naming. Stop only prunes files here; nothing is
        /// serialized.
        /// </summary>
        public void SetReportLog(bool start)
        {
            if (start)
            {

                DateTime tempTime = DateTime.Now;
                GlobalVariables.reportLogPath = GStaticVars.AppDataPath + "\\ReportLogData\\" + tempTime.Year + tempTime.Month +
                    tempTime.Day + tempTime.Hour + tempTime.Minute + tempTime.Second + ".rpl";
                string directory1 = GStaticVars.AppDataPath + "\\ReportLogData";
                if (!Directory.Exists(directory1))
                    Directory.CreateDirectory(directory1);

                // Start creates no file. It only empties one that already exists at the new path,
                // so the path may refer to a file that does not exist yet.
                if (File.Exists(GlobalVariables.reportLogPath))
                {
                    StreamWriter writeFile_sw = new StreamWriter(GlobalVariables.reportLogPath);
                    writeFile_sw.Write(string.Empty);
                    writeFile_sw.Close();
                }

            }
            else
            {
                try
                {
                    // If reportLogPath is null, or the folder is missing, GetFullPath or GetFiles
                    // throws and the empty catch leaves the folder untouched.
                    string[] filePaths = Directory.GetFiles(GStaticVars.AppDataPath + "\\ReportLogData");
                    foreach (string filePath in filePaths)
                    {
                        if (Path.GetFullPath(GlobalVariables.reportLogPath) != Path.GetFullPath(filePath))
                        {
                            if (File.Exists(filePath))
                                File.Delete(filePath);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Polling-log counterpart using PollingLogData and the ".rlg" extension. Like
        /// SetReportLog, it sets pollingLogPath and empties an existing file on start, and on stop
        /// deletes every other file in the folder.
        /// </summary>
        public void SetPollingLog(bool start)
        {
            if (start)
            {

                DateTime tempTime = DateTime.Now;
                GlobalVariables.pollingLogPath = GStaticVars.AppDataPath + "\\PollingLogData\\" + tempTime.Year + tempTime.Month +
                    tempTime.Day + tempTime.Hour + tempTime.Minute + tempTime.Second + ".rlg";
                string directory1 = GStaticVars.AppDataPath + "\\PollingLogData";
                if (!Directory.Exists(directory1))
                    Directory.CreateDirectory(directory1);

                if (File.Exists(GlobalVariables.pollingLogPath))
                {
                    StreamWriter writeFile_sw = new StreamWriter(GlobalVariables.pollingLogPath);
                    writeFile_sw.Write(string.Empty);
                    writeFile_sw.Close();
                }

            }
            else
            {
                try
                {
                    string[] filePaths = Directory.GetFiles(GStaticVars.AppDataPath + "\\PollingLogData");
                    foreach (string filePath in filePaths)
                    {
                        if (Path.GetFullPath(GlobalVariables.pollingLogPath) != Path.GetFullPath(filePath))
                        {
                            if (File.Exists(filePath))
                                File.Delete(filePath);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Toggles runtime (report) logging by the item's Text. The runtime helper's
        /// EnableRunTimeLog flag follows the toggle, and SetReportLog(true or false) sets the log
        /// path or prunes old report logs.
        /// </summary>
        public void startRuntimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (startRuntimeToolStripMenuItem.Text == sStopRuntimeLog)
                {
                    startRuntimeToolStripMenuItem.Text = sStrtRuntimeLog;
                    startRuntimeToolStripMenuItem.ToolTipText = sStrtRuntimeLog;
                    startRuntimeToolStripMenuItem.Image = Properties.Resources.NewLogStart;
                    // As in the GOOSE handler, this tests whether all three logs are now idle. The
                    // Scan tab reset here also needs runtime values and GOOSE discovery to be
                    // idle, and it does not look at SV discovery.
                    if (startGooseToolStripMenuItem.Text == sStrtGooseLog && startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog && startPollingToolStripMenuItem.Text == sStrtPollingLog)
                    {
                        startLoggingToolStripMenuItem.Image = Properties.Resources.NewLogStart;
                        if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime &&
                            startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery)
                            tbgScan.ImageIndex = 0;
                    }
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = false;

                    if (startAllToolStripMenuItem.Text == "Stop All") startAllToolStripMenuItem.Text = "Start All";
                    SetReportLog(false);
                }
                else
                {
                    startRuntimeToolStripMenuItem.Text = sStopRuntimeLog;
                    // On start, the runtime helper's log flag is turned on before SetReportLog
                    // sets the new reportLogPath.
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = true;
                    startRuntimeToolStripMenuItem.ToolTipText = sStopRuntimeLog;
                    startRuntimeToolStripMenuItem.Image = Properties.Resources.LogStopNew;
                    startLoggingToolStripMenuItem.Image = Properties.Resources.LogStopNew;

                    tbgScan.ImageIndex = 1;
                    SetReportLog(true);
                }
                tbcAdvMain.Invalidate();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartRuntimeLog_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }


        /// <summary>
        /// Acts only when the argument is exactly "STOP" and GOOSE discovery is running, which the
        /// item showing the stop text signals. It then reuses the click handler with null
        /// arguments. Any other argument, "START" included, does nothing.
        /// </summary>
        public void startstopGooseScanning(string strStartStop)
        {
            try
            {
                if (startGOOSEScanningToolStripMenuItem.Text == strStopDiscovery && strStartStop == "STOP")
                {
                    startGOOSEScanningToolStripMenuItem_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Stops GOOSE discovery in the UI and leaves multicast groups, like the stop branch of the
        /// click handler. It does not call stopGoose, re-enable the menu items or repaint the tab
        /// strip. Exceptions are swallowed.
        /// </summary>
        public void calltoStopGOOSEScanning()
        {
            try
            {


                startGOOSEScanningToolStripMenuItem.Text = strStartDiscovery;
                // The leave list is the distinct multicast addresses of the subscribed items,
                // minus any address still used by an F6 IGMP group. For example, subscribed A, A,
                // B with F6 group B gives [A], so one leaveIGMP call is made, for A.
                List<string> leaveIGMPList = new List<string>();
                foreach (IGMPItem item in m_GlobalVars.IGMPSubItem)
                {
                    if (!leaveIGMPList.Contains(item.multiIPAddress))
                        leaveIGMPList.Add(item.multiIPAddress);
                }

                foreach (F6IGMPGroup igmpPort in m_GlobalVars.F6IGMPGroupLst)
                {
                    // Addresses are unique in the list by this point, so Remove drops the only
                    // copy.
                    if (leaveIGMPList.Contains(igmpPort.multicastIP))
                        leaveIGMPList.Remove(igmpPort.multicastIP);
                }

                foreach (string igmp in leaveIGMPList)
                {
                    // Each call passes one address and also the whole remaining list, on the card
                    // chosen in GStaticVars.sCurrentNetworkCardID.
                    m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, igmp, leaveIGMPList, false);
                }

                m_IsDiscovering = false;
                m_GlobalVars.IsGooseDiscovering = false;

                // The progress bar is hidden only when runtime values and SV discovery are idle
                // too. The Scan tab icon is reset only if the runtime log is also stopped.
                if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime &&
                    startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                {
                    progressBarAdv1.WaitingGradientEnabled = false;
                    progressBarAdv1.Visible = false;
                    if (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog)
                    {
                        tbgScan.ImageIndex = 0;
                    }
                }
                startGOOSEScanningToolStripMenuItem.Image = Properties.Resources.StartDiscv;
                m_GlobalVars._ApplicationLog.AddNewLog("Stop Discovery", "Discovery Stopped", AppLog.LogTypes.Info);
                forGOOSEScanningToolStripMenuItem.Enabled = true;
            }
            catch {
            }
        }

        /// <summary>
        /// Toggles GOOSE discovery. Four menu items are disabled during the work and re-enabled at
        /// the end, in the catch, and on the early return when no network card is ready. The first
        /// use (checkFirstScanning false) shows the network card dialog before anything starts.
        /// </summary>
        public void startGOOSEScanningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                this.startGOOSEScanningToolStripMenuItem.Enabled = false;
                this.startLoggingToolStripMenuItem.Enabled = false;
                this.networkCardSettingsToolStripMenuItem.Enabled = false;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = false;


                if (!m_GlobalVars.checkFirstScanning)
                {
                    // The dialog is modal. IsReadyToLoad is read after it closes to decide whether
                    // scanning can begin.
                    frmNetwrkCardConfig frmNetwrkCardConfigVal = new frmNetwrkCardConfig(m_GlobalVars, "GOOSE");
                    frmNetwrkCardConfigVal.TopMost = true;
                    frmNetwrkCardConfigVal.ShowDialog();
                    if (!frmNetwrkCardConfigVal.IsReadyToLoad)
                    {
                        this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                        this.startLoggingToolStripMenuItem.Enabled = true;
                        this.networkCardSettingsToolStripMenuItem.Enabled = true;
                        this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
                        string message = "Not found any network card to start scanning";
                        try
                        {
                            string stringManagerPath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager stringManager = new ResourceManager(stringManagerPath, typeof(frmParent).Assembly);
                            // The message is looked up in the language resource file. If the
                            // lookup throws, the English text set above is shown.
                            message = stringManager.GetString("frmParentString4");
                        }
                        catch
                        {
                        }
                        MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // checkFirstScanning is set only after a card is ready, so a cancelled dialog
                    // will be shown again on the next click.
                    m_GlobalVars.checkFirstScanning = true;
                    m_GlobalVars.m_DiscvInstnce.stopGoose();
                    // On the first run, if the item still shows the start text, control then
                    // reaches the start branch below, which calls StartDiscoveryEx again after
                    // UpdateGlobal.
                    m_GlobalVars.m_DiscvInstnce.StartDiscoveryEx();
                }

                // The stop branch builds and leaves the same multicast list as
                // calltoStopGOOSEScanning, and also calls stopGoose.
                if (startGOOSEScanningToolStripMenuItem.Text == strStopDiscovery)
                {
                    startGOOSEScanningToolStripMenuItem.Text = strStartDiscovery;

                    List<string> leaveIGMPList = new List<string>();
                    foreach (IGMPItem item in m_GlobalVars.IGMPSubItem)
                    {
                        if (!leaveIGMPList.Contains(item.multiIPAddress))
                            leaveIGMPList.Add(item.multiIPAddress);
                    }

                    foreach (F6IGMPGroup igmpPort in m_GlobalVars.F6IGMPGroupLst)
                    {
                        if (leaveIGMPList.Contains(igmpPort.multicastIP))
                            leaveIGMPList.Remove(igmpPort.multicastIP);
                    }

                    foreach (string igmp in leaveIGMPList)
                    {
                        m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, igmp, leaveIGMPList, false);
                    }

                    m_GlobalVars.m_DiscvInstnce.stopGoose();

                    m_IsDiscovering = false;
                    m_GlobalVars.IsGooseDiscovering = false;

                    if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime &&
                        startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                    {
                        progressBarAdv1.WaitingGradientEnabled = false;
                        progressBarAdv1.Visible = false;
                        if (startRuntimeToolStripMenuItem.Text == sStrtRuntimeLog)
                        {
                            tbgScan.ImageIndex = 0;
                        }
                    }
                    startGOOSEScanningToolStripMenuItem.Image = Properties.Resources.StartDiscv;
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop Discovery", "Discovery Stopped", AppLog.LogTypes.Info);
                    forGOOSEScanningToolStripMenuItem.Enabled = true;
                }
                else
                {
                    startGOOSEScanningToolStripMenuItem.Text = strStopDiscovery;
                    // The discovery instance is given the current m_GlobalVars before discovery
                    // starts.
                    m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
                    m_GlobalVars.m_DiscvInstnce.StartDiscoveryEx();

                    m_IsDiscovering = true;
                    m_GlobalVars.IsGooseDiscovering = true;
                    // The substation form rebuilds its join list first, and issueIGMPJoin is
                    // called only after that.
                    m_frmGOOSEConfig._FrmSubstation.filliGMPJoinList();
                    m_GlobalVars.m_DiscvInstnce.issueIGMPJoin();
                    startGOOSEScanningToolStripMenuItem.Image = Properties.Resources.StopDiscvNew;

                    progressBarAdv1.WaitingGradientEnabled = true;
                    progressBarAdv1.Visible = true;

                    tbgScan.ImageIndex = 1;
                    // forGOOSEScanningToolStripMenuItem stays disabled while discovery runs and is
                    // re-enabled by either stop path.
                    forGOOSEScanningToolStripMenuItem.Enabled = false;
                    m_GlobalVars._ApplicationLog.AddNewLog("Start Discovery", "Discovery Started", AppLog.LogTypes.Info);
                    m_GlobalVars.m_DiscvInstnce.SetAddNewlyDiscoveredMessageThreadState();
                }
                tbcAdvMain.Invalidate();
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                this.networkCardSettingsToolStripMenuItem.Enabled = true;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }

            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnDiscovery_Click", ex.Message, AppLog.LogTypes.AppError);
                this.startGOOSEScanningToolStripMenuItem.Enabled = true;
                this.startLoggingToolStripMenuItem.Enabled = true;
                this.networkCardSettingsToolStripMenuItem.Enabled = true;
                this.startRuntimeValuesToolStripMenuItem1.Enabled = true;
            }

        }


        /// <summary>
        /// Acts only when the argument is exactly "STOP" and runtime is running, which the item's
        /// Text differing from strStartRuntime signals. It then reuses the click handler with null
        /// arguments.
        /// </summary>
        public void startstopRunTimeValue(string strStartStop)
        {
            try
            {
                if (startRuntimeValuesToolStripMenuItem1.Text != strStartRuntime && strStartStop == "STOP")
                {
                    startRuntimeValuesToolStripMenuItem1_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts or stops the runtime 61850 client based on the item's Text. Start needs at least
        /// one client IED and a runtime server index, which it can ask for through the IED IP
        /// dialog. Start then connects each index, enables reports and starts the background worker
        /// and report processing. Stop disconnects, stops runtime, clears report headers and stops
        /// processing. Both paths finish with startstopClient and a 2-second pause.
        /// </summary>
        private void startRuntimeValuesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (startRuntimeValuesToolStripMenuItem1.Text == strStartRuntime)
                {
                    // With an empty client IED collection, the warning is shown and nothing
                    // changes.
                    if (m_GlobalVars._61850ClientIEDColl.Count == 0)
                    {
                        MessageBox.Show(sRuntimeMsg, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    bool exists = false;
                    if (m_GlobalVars.RunTimeSeverIndexList.Count <= 0)
                    {

                        List<ied_ip> iedIpConfig = new List<ied_ip>();
                        // iedIpConfig is filled by the dialog and then passed to refillIEDIPVal,
                        // which is expected to populate RunTimeSeverIndexList; the count is
                        // checked again right after.
                        frmSetIEDIP IPconfilg = new frmSetIEDIP(m_GlobalVars, ref iedIpConfig);
                        IPconfilg.TopMost = true;
                        if (DialogResult.OK != IPconfilg.ShowDialog())
                        {
                            return;
                        }
                        m_frmIEDDetails.refillIEDIPVal(ref iedIpConfig);
                        if (m_GlobalVars.RunTimeSeverIndexList.Count == 0)
                        {

                            string message = "No IED has been configured for runtime. Please configure an IED to start 61850 client";
                            try
                            {
                                string stringManagerPath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager stringManager = new ResourceManager(stringManagerPath, typeof(frmParent).Assembly);
                                message = stringManager.GetString("frmParentString6");
                            }
                            catch
                            {
                            }
                            MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The early returns in the start branch leave before startstopClient
                            // and the cursor reset. The start branch never sets the wait cursor,
                            // so the cursor is not left changed.
                            return;
                        }
                        IPconfilg.Dispose();

                    }

                    foreach (int serverIndex in m_GlobalVars.RunTimeSeverIndexList)
                    {
                        // Each configured server index is connected, and each IED whose
                        // ServerIndex matches has its reports enabled through the IED details
                        // form.
                        m_GlobalVars.m_RunTimeHelperInstnce.Connect(serverIndex);
                        exists = true;
                        m_GlobalVars.IsReportScanning = true;

                        foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
                        {
                            if (ied.ServerIndex == serverIndex)
                                if (m_frmIEDDetails != null)
                                    m_frmIEDDetails._frmConfRpt.EnableReports(ied);
                        }
                    }
                    if (!exists)
                    {
                        DialogResult confirmRptDialog = MessageBox.Show(sRptDisableMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (confirmRptDialog == DialogResult.No)
                        {
                            return;
                        }
                    }

                    startRuntimeValuesToolStripMenuItem1.Text = strStopRuntime;
                    startRuntimeValuesToolStripMenuItem1.Image = Properties.Resources.StopDiscvNew;
                    progressBarAdv1.WaitingGradientEnabled = true;
                    progressBarAdv1.Visible = true;
                    tbgScan.ImageIndex = 1;
                    startItemRuntimeTool.Enabled = false;
                    startRuntimeValuesToolStripMenuItem.Enabled = false;
                    startRuntimeValuesToolStripMenuItem1.Enabled = false;
                    configureRuntimeToolStripMenuItem.Enabled = false;
                    // RunWorkerAsync throws InvalidOperationException if the worker is still busy,
                    // so a run still in progress is left alone instead of started twice.
                    if (!bckWrkrRuntime.IsBusy)
                    {
                        bckWrkrRuntime.RunWorkerAsync();
                    }
                    m_IsRuntimeRunning = true;
                    m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.StartStopRptProcessThread(true);
                    m_frmIEDDetails.EnableDisableReports();
                    m_GlobalVars._ApplicationLog.AddNewLog("Start Runtime", "Runtime started", AppLog.LogTypes.Info);
                }
                else
                {
                    // The wait cursor set here is reset at the end of the method, after both the
                    // try and the catch.
                    this.Cursor = Cursors.WaitCursor;
                    startRuntimeValuesToolStripMenuItem1.Text = strStartRuntime;
                    startItemRuntimeTool.Text = strStartRuntime;
                    startRuntimeValuesToolStripMenuItem1.Image = Properties.Resources.StartDiscv;
                    // The progress bar and Scan tab icon are reset only when GOOSE and SV
                    // discovery are both idle.
                    if (startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery &&
                        startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                    {
                        tlStrpBtnDiscovery.Image = Properties.Resources.StartDiscv;
                        progressBarAdv1.WaitingGradientEnabled = false;
                        progressBarAdv1.Visible = false;
                        tbgScan.ImageIndex = 0;
                    }
                    startItemRuntimeTool.Image = Properties.Resources.StartDiscv;

                    foreach (int serverIndex in m_GlobalVars.RunTimeSeverIndexList)
                    {
                        m_GlobalVars.m_RunTimeHelperInstnce.Disconnect(serverIndex);
                        m_GlobalVars.IsReportScanning = false;
                    }

                    try
                    {
                        // Pending UI messages are processed, then the thread waits 300 ms, and
                        // only then is StopRunTime called after the disconnects above.
                        Application.DoEvents();
                        Thread.Sleep(300);
                        m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                        // ToList copies the report blocks, and the header of every block is set to
                        // null. FillReports then redraws the report view; it has its own try, so
                        // its failure is only logged and the stop continues.
                        m_GlobalVars._ReportBlockCollection.Values.ToList().ForEach(x => x.RCBInfo.Header = null);
                        try
                        {
                            m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.FillReports();
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        m_GlobalVars._ApplicationLog.AddNewLog("Stop Runtime", "Error in Stop Runtime --" + ex.Message, AppLog.LogTypes.Error);
                    }
                    startItemRuntimeTool.Enabled = true;
                    startRuntimeValuesToolStripMenuItem.Enabled = true;
                    startRuntimeValuesToolStripMenuItem1.Enabled = true;
                    configureRuntimeToolStripMenuItem.Enabled = true;
                    // These flags and the re-enabled items are reset even if stopping the runtime
                    // above threw.
                    m_IsRuntimeRunning = false;
                    m_GlobalVars.IsReportScanning = false;


                    // Queued report structures are dropped before the report processing thread is
                    // told to stop.
                    m_GlobalVars.ReportStructQueue.Clear();
                    m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay.StartStopRptProcessThread(false);

                    m_GlobalVars._ApplicationLog.AddNewLog("Stop Runtime", "Runtime Stopped", AppLog.LogTypes.Info);
                }
                // Runs after both start and stop, unless an early return happened. The 2-second
                // sleep blocks the UI thread.
                m_frm61850.startstopClient();
                System.Threading.Thread.Sleep(2000);

            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Start or Stop Runtime", "Error in Runtime Start or Stop --" + ex.Message, AppLog.LogTypes.Error);
            }
            this.Cursor = Cursors.Default;
            tbcAdvMain.Invalidate();

        }

        private void networkCardSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the Name property of the selected tab page, not its caption.
        /// </summary>
        public string activeTab()
        {
            return tbcAdvMain.SelectedTab.Name;
        }

        /// <summary>
        /// Runs after a switch is accepted. The 61850 refresh timer is updated on every change. The
        /// Napatech status is queried only on the preferences tab and only once the grid config
        /// form exists.
        /// </summary>
        private void tbcAdvMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                m_frm61850.setRefreshTimer();
                if (tbcAdvMain.SelectedTab == tbgPrefrnc && m_frmGridConfig != null)
                {
                    m_frmGridConfig.getNapatechStatus();
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }



        private void frmParent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "F1")
            {
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\61850 TesT v3 Help.chm");
            }
        }


        /// <summary>
        /// Applies the selected language to this form first and then to each child form in a fixed
        /// order. Three child forms are created here if still null, so they can receive the culture
        /// before first use. An exception stops the remaining calls and is written to the log.
        /// </summary>
        public void setAllCultureInfo()
        {
            try
            {
                SetCultureInfo(GStaticVars.sSelectedLanguageVal);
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
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnTrafficAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the traffic analyser modally with the "SV_Simulator" argument and the
                // shared globals. Errors are only written to the log.
                frmTrafficAnalyser frmTrafficAnalyserObj = new frmTrafficAnalyser("SV_Simulator", m_GlobalVars);
                frmTrafficAnalyserObj.ShowDialog();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

    }
}
