/*
 * Receives live value updates and passes them to the display windows, and holds the form's
 * load-time setup, cleanup and window-showing handlers. A runtime report update goes through one
 * handler to the textual display, the widget container, the 61850 client view, the trend window
 * and the Comtrade window. A GOOSE discovery update goes through another handler to trends,
 * widgets and Comtrade. The runtime, discovery and scanning toolbar captions also serve as state:
 * handlers compare them with the start and stop strings to decide what to toggle. The file also
 * stops the runtime and resets its working folders, builds an ARP table from a helper program and
 * `arp -a`, and on load enables or disables features by license type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Reflection;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using System.Net.NetworkInformation;
using System.Linq;
using System.Diagnostics.Contracts;
using System.ComponentModel.Design.Serialization;
namespace Obsaro
{
    public partial class frmParent : Form
    {
        #region FORM EVENTS
        /// <summary>
        /// Takes one report item's value, quality and timestamp leaves. QualityItem and
        /// TimeStampItem may be null and are checked before each use; ValueItem is used without a
        /// check. Every step shares one try block, so an exception in an earlier step skips all the
        /// later windows for this update.
        /// </summary>
        private void _RuntimeConfigHelper_ReportUpdated(LEAF ValueItem, LEAF QualityItem, LEAF TimeStampItem)
        {
            try
            {

                // The textual display is only told about the update when its report-value subform
                // exists.
                if (m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay != null)
                {
                    m_LiveDataContainer._frmTextualLiveDataDisplay.ReportValueUpdated(ValueItem, QualityItem, TimeStampItem);
                    // Widget updates are made through Invoke, which runs the delegate on the
                    // form's UI thread and blocks the caller until it finishes.
                    if (m_AnnuaciatorContainer != null)
                    {
                        // The value leaf is always forwarded; the quality and timestamp leaves are
                        // forwarded only when present.
                        MethodInvoker m = new MethodInvoker(delegate
                        {
                            m_LiveDataContainer._frmWidgetConfigContainer.DataSetItemValueChange(ValueItem);
                            if (QualityItem != null)
                                m_LiveDataContainer._frmWidgetConfigContainer.DataSetItemValueChange(QualityItem);

                            if (TimeStampItem != null)
                                m_LiveDataContainer._frmWidgetConfigContainer.DataSetItemValueChange(TimeStampItem);
                        });

                        this.Invoke(m);
                    }

                }
                // The 61850 view is refreshed only while the client tab or the GOOSE tab is
                // selected. A missing quality or timestamp leaf is passed as -1 for both of its
                // display indexes.
                if (tbcAdvMain.SelectedTab == tbg61850Client)
                    m_frm61850.RuntimeValueUpdated(ValueItem._IEDDetailsWindDispIndex, ValueItem._IEDDetailsWindWatchDispIndex, QualityItem != null ? QualityItem._IEDDetailsWindDispIndex : -1, QualityItem != null ? QualityItem._IEDDetailsWindWatchDispIndex : -1, TimeStampItem != null ? TimeStampItem._IEDDetailsWindDispIndex : -1, TimeStampItem != null ? TimeStampItem._IEDDetailsWindWatchDispIndex : -1);
                if (tbcAdvMain.SelectedTab == tbgGOOSEMsg)
                    m_frm61850.RuntimeValueUpdated(ValueItem._IEDDetailsWindDispIndex, ValueItem._IEDDetailsWindWatchDispIndex, QualityItem != null ? QualityItem._IEDDetailsWindDispIndex : -1, QualityItem != null ? QualityItem._IEDDetailsWindWatchDispIndex : -1, TimeStampItem != null ? TimeStampItem._IEDDetailsWindDispIndex : -1, TimeStampItem != null ? TimeStampItem._IEDDetailsWindWatchDispIndex : -1);

                // The trend window only receives items flagged as configured for trending.
                if (m_LiveDataContainer._frmTrendContainer != null)
                {

                    if (ValueItem._bConfiguredTrend)
                    {

                        MethodInvoker m = new MethodInvoker(delegate
                        {
                            m_LiveDataContainer._frmTrendContainer.UpdateValue(ValueItem);

                        });

                        this.Invoke(m);
                    }
                }
                //Comtrade- Whenever a runtime report value is updated,comtrade trend value is updated within the invoke method
                if (_frmComtrade != null)
                {
                    // Comtrade values are forwarded only for items configured for Comtrade and
                    // only while Comtrade logging is running.
                    if (ValueItem._bConfigureComtrade && m_GlobalVars._ComtradeLogRunning)
                    {
                        MethodInvoker m = new MethodInvoker(delegate
                        {
                            _frmComtrade.UpdateValue(ValueItem);
                        });

                        this.Invoke(m);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The whole body runs inside Invoke, so trend, widget and Comtrade updates for a
        /// discovered DA happen on the UI thread, in that order. Any exception is caught and logged
        /// inside the delegate, so it is not raised back to the discovery caller.
        /// </summary>
        private void oDiscvInstnce_TrendnWidgetItemValueUpdated(DA DAItem)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    // The live data container is checked separately for each of its two calls.
                    if (m_LiveDataContainer != null)
                    {
                        m_LiveDataContainer.UpdateTrendValue(DAItem);
                    }
                    if (m_LiveDataContainer != null)
                    {
                        m_LiveDataContainer.WidgetDataSetItemValueChange(DAItem);
                    }

                    // Comtrade forwarding requires both an open Comtrade window and a DA flagged
                    // HasComtradeConfigured.
                    if (_frmComtrade != null)
                    {
                        foreach (DA comtradeDA in m_GlobalVars.m_ComTradeDAs)
                        {
                            // A DA matches a configured Comtrade item by control block, dataset
                            // and application ID together. The value is handed on once, at the
                            // first match, however many configured items share its control block.
                            if (comtradeDA.ControlBlockRef == DAItem.ControlBlockRef && comtradeDA.DatasetRef == DAItem.DatasetRef && comtradeDA.ApplicationID == DAItem.ApplicationID && DAItem.HasComtradeConfigured)
                            {
                                _frmComtrade.UpdateValue(DAItem);
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Substation window-oDiscvInstnce_TrendnWidgetItemValueUpdated", ex.Message, AppLog.LogTypes.AppError);
                }
            }));

        }

        /// <summary>
        /// Puts the runtime controls into the stopped state, stops the runtime, and then resets the
        /// IEC61850 working folder and the GOOSE simulation folder. The UI and runtime-stop part
        /// has its own catch, so the folders are still reset when that part fails.
        /// </summary>
        public void ClearIECLogDir()//For unblocking file if project close happens while runtime is running
        {
            try
            {
                try
                {
                    // Both runtime controls show the start caption again, marking runtime as
                    // stopped.
                    startRuntimeValuesToolStripMenuItem.Text = strStartRuntime;//Stopping Runtime
                    startItemRuntimeTool.Text = strStartRuntime;
                    // The shared discovery toolbar icon is reset only when discovery is not
                    // running.
                    if (startItemDiscoveryTool.Text == strStartDiscovery)
                    {
                        this.tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    }

                    startItemRuntimeTool.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    // The shared progress bar is hidden only when discovery is not running.
                    if (!(startItemDiscoveryTool.Text == strStopDiscovery))
                    {
                        progressBarAdv1.WaitingGradientEnabled = false;
                        progressBarAdv1.Visible = false;
                    }
                    // The runtime controls stay disabled while StopRunTime runs, so a second start
                    // or configure cannot begin mid-stop. They are enabled again afterwards, even
                    // if the stop threw.
                    startItemRuntimeTool.Enabled = false;
                    startRuntimeValuesToolStripMenuItem.Enabled = false;
                    startRuntimeValuesToolStripMenuItem1.Enabled = false;
                    configureRuntimeToolStripMenuItem.Enabled = false;
                    try
                    {
                        if (m_GlobalVars.m_RuntimeConfigHelper != null)
                        {
                            m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                    startItemRuntimeTool.Enabled = true;
                    startRuntimeValuesToolStripMenuItem.Enabled = true;
                    startRuntimeValuesToolStripMenuItem1.Enabled = true;
                    configureRuntimeToolStripMenuItem.Enabled = true;
                    // After the stop, the running flags are cleared and queued report structures
                    // are dropped, so no stale reports are processed later.
                    m_IsRuntimeRunning = false;
                    m_GlobalVars.IsReportScanning = false;
                    m_GlobalVars.ReportStructQueue.Clear();

                }
                catch (Exception ex)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ClearIECLogDir", "failed clearing IEC dir--" + ex.Message, AppLog.LogTypes.Error);
                }

                // Create-if-missing, delete recursively and then create always leaves an empty
                // IEC61850 folder, whatever it held before.
                if (!System.IO.Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                    System.IO.Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");
                if (System.IO.Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                    System.IO.Directory.Delete(GStaticVars.AppDataPath + "\\IEC61850", true);
                System.IO.Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");

                //To clear goose simulation
                string goosePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                // A failure deleting the GOOSE simulation folder is logged and does not affect the
                // IEC61850 reset above.
                try
                {
                    if (System.IO.Directory.Exists(goosePath))
                        System.IO.Directory.Delete(goosePath, true);
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }

            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Clear IEC Log Dir", "failed clearing IEC dir--" + ex.Message, AppLog.LogTypes.Error);
            }
        }

        /// <summary>
        /// Only asks the IED capability helper to reset its server index; failures are written to
        /// the log file.
        /// </summary>
        private void SetServerConfigStatus()
        {
            try
            {
                m_GlobalVars.m_IEDCapabilityHlpr.ResetServerIndex();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills m_GlobalVars.ARPTable with MAC-to-IP pairs. Nothing happens unless FillARP.exe
        /// sits next to the application. For each local subnet it runs that helper, then reads the
        /// output of `arp -a`.
        /// </summary>
        private void GetIPAddress()
        {
            try
            {
                string fillArpPath = Application.StartupPath + "\\FillARP.exe";
                if (File.Exists(fillArpPath))
                {
                    string sLin;
                    string[] tokens;
                    IEnumerable<string> list;

                    string sHostName = Dns.GetHostName();
                    IPHostEntry ipE = Dns.GetHostEntry(sHostName);
                    IPAddress[] IpA = ipE.AddressList;
                    // ipList keeps one slot per host address. A slot stays null when the address's
                    // first byte is 0, and the loop below skips it.
                    string[] ipList = new string[IpA.Length];
                    for (int i = 0; i < IpA.Length; i++)
                    {
                        byte[] ipaddr;
                        ipaddr = IpA[i].GetAddressBytes();
                        if (ipaddr[0] > 0)
                            ipList[i] = ipaddr[0] + "." + ipaddr[1] + "." + ipaddr[2];
                    }

                    // One Process object is reused for both commands: its StartInfo is changed
                    // before each Start.
                    Process proc1 = new Process();
                    proc1.StartInfo.CreateNoWindow = true;
                    proc1.EnableRaisingEvents = false;
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    string sMAC = "";
                    foreach (string sLocalIP in ipList)
                    {
                        if (sLocalIP == null || sLocalIP.Length == 0)
                            continue;

                        proc1.StartInfo.FileName = fillArpPath;
                        proc1.StartInfo.Arguments = sLocalIP;
                        proc1.StartInfo.UseShellExecute = false;
                        // FillARP.exe is given up to 3 seconds, then a further 200 ms pause
                        // follows before the ARP table is read.
                        proc1.Start();
                        proc1.WaitForExit(3000);
                        Thread.Sleep(200);

                        //Query ARP base
                        proc1.StartInfo.UseShellExecute = false;
                        proc1.StartInfo.FileName = "arp";
                        proc1.StartInfo.Arguments = "-a";
                        // Standard output is redirected so the `arp -a` listing can be read
                        // through StandardOutput.
                        proc1.StartInfo.RedirectStandardOutput = true;
                        proc1.Start();
                        proc1.WaitForExit(1000);
                        StreamReader sr = proc1.StandardOutput;

                        proc1.Close();
                        if (sr != null)
                        {
                            // The first output line is read and discarded before the parsing loop.
                            sLin = sr.ReadLine();
                            while ((sLin = sr.ReadLine()) != null)
                            {
                                // Splitting on single spaces leaves empty tokens for runs of
                                // spaces; the query below removes them.
                                tokens = sLin.Split(' ');
                                if (tokens == null)
                                    continue;
                                list = from t in tokens
                                       where t.Length > 0
                                       select t;

                                if (list.Count() == 3
                                    && list.ElementAt(2) != "invalid")
                                {
                                    sMAC = list.ElementAt(1);
                                    // The table is keyed by MAC, so the first IP seen for a MAC is
                                    // kept and later ones are ignored. This applies across all
                                    // subnets scanned, because the table is not cleared here.
                                    if (sMAC != "00-00-00-00-00-00"
                                        && !m_GlobalVars.ARPTable.ContainsKey(sMAC))
                                    {
                                        m_GlobalVars.ARPTable.Add(sMAC, list.ElementAt(0));
                                    }
                                }

                            }// while ((sLin = sr.ReadLine()) != null)
                        }//if (sr != null)
                    }//foreach (string sLocalIP in ipList)
                }//if (File.Exists(fillArpPath))
            }//try
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Get IP address from ARP table ", exp);
            }
        }

        /// <summary>
        /// Makes a form borderless, then shows it once and hides it again. Showing creates its
        /// window and raises its Load event, so the form is ready before it is first displayed. It
        /// is then set to fill its container. A null form is ignored.
        /// </summary>
        private void InitializeForm(Form form)
        {
            try
            {
                if (form == null)
                    return;
                form.FormBorderStyle = FormBorderStyle.None;
                try
                {
                    // A failure in Show is logged on its own so that Hide and Dock still run.
                    form.Show();
                }
                catch (Exception exp)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Initialize window-" + form.Name, exp.Message, AppLog.LogTypes.AppError);
                }
                form.Hide();
                form.Dock = DockStyle.Fill;
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-Initialize " + form.Name, exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// The New menu item reuses the Open toolbar handler.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tlStrpBtnOpen_Click(null, null);
        }

        /// <summary>
        /// Shows the GOOSE configuration window on its first tab. If a frmGOOSEEditorMain is
        /// already open, it is only brought to the front and Show is not called.
        /// </summary>
        private void substationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_frmGOOSEConfig.Dock = DockStyle.Fill;
                m_frmGOOSEConfig.SelectedTabIndex = 0;
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmGOOSEEditorMain)
                    {
                        m_frmGOOSEConfig.BringToFront();
                        return;
                    }
                }
                m_frmGOOSEConfig.BringToFront();
                m_frmGOOSEConfig.Show();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-substationToolStripMenuItem_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Brings the file browser forward on its first tab. It is shown only when no frmFileBrowse
        /// is already among the open forms.
        /// </summary>
        private void tlStrpBtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                m_frmFileBrws.BringToFront();
                m_frmFileBrws.Dock = DockStyle.Fill;
                m_frmFileBrws.SelectedTabIndex = 0;
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmFileBrowse)
                        return;
                }
                m_frmFileBrws.Show();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnNew_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// This toolbar button opens the same widget configuration dialog as the menu item.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            widgetToolStripMenuItem1_Click(null, null);
        }

        /// <summary>
        /// Refreshes the live data grid before showing the container. Show is skipped if a
        /// frmTextualLiveDataDisplay is already open; the grid is still refreshed in that case.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_LiveDataContainer.FillGridLiveDataItems();
                m_LiveDataContainer.BringToFront();
                m_LiveDataContainer.Dock = DockStyle.Fill;
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmTextualLiveDataDisplay)
                        return;
                }
                m_LiveDataContainer.Show();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-textToolStripMenuItem_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Public entry points so other windows can ask the live data container to refill its grid
        /// or update source MAC addresses.
        /// </summary>
        public void liveDataRefresh()
        {
            m_LiveDataContainer.FillGridLiveDataItems();
        }

        /// <summary>
        /// Passes a label value and a comparison value to the live data grid's fill overload.
        /// </summary>
        public void liveDataLabelChange(string labelVal, string cmprVal)
        {
            m_LiveDataContainer.FillGridLiveDataItems(labelVal, cmprVal);
        }

        public void refillSourceMACAddress(string newSourceMAC, string oldSourceMAC)
        {
            m_LiveDataContainer.refillSourceMACAddress(newSourceMAC, oldSourceMAC);
        }

        /// <summary>
        /// Brings the grid configuration window to the front. It is shown only if no frmGridConfig
        /// is already open.
        /// </summary>
        private void gridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_frmGridConfig.BringToFront();
                m_frmGridConfig.Dock = DockStyle.Fill;
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmGridConfig)
                    {
                        return;
                    }
                }
                m_frmGridConfig.Show();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-gridToolStripMenuItem_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Makes the form an MDI child of this window before styling and showing it, so it opens
        /// inside the parent and fills it.
        /// </summary>
        private void ShowChild(Form form)
        {
            try
            {
                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.BringToFront();
                form.Show();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ShowChild", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Refuses to open widget configuration while IEDColl is empty. Otherwise it builds a new
        /// container on each click and shows it modally, centred on this window.
        /// </summary>
        private void widgetToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_GlobalVars.IEDColl.Count == 0)
                {
                    MessageBox.Show(sWindgetConfigErrMsg + ".", informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                widgetConfigContainer = new frmWidgetConfigContainer(m_GlobalVars);
                widgetConfigContainer.StartPosition = FormStartPosition.CenterParent;
                widgetConfigContainer.ShowDialog();
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-widgetToolStripMenuItem1_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles discovery, using the discovery button's caption as the current state: the stop
        /// caption means discovery is running. The wait cursor is restored only at the end of the
        /// try block.
        /// </summary>
        private void tlStrpBtnDiscovery_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (startItemDiscoveryTool.Text == strStopDiscovery)
                {
                    startItemDiscoveryTool.Text = strStartDiscovery;
                    startItemDiscoveryTool.Text = strStartDiscovery;
                    startDiscoveryToolStripMenuItem.Text = strStartDiscovery;
                    m_IsDiscovering = false;
                    //--Goose  to stop Discovery Loop and pcap loop.
                    m_GlobalVars.IsGooseDiscovering = false;
                    // The toolbar icon and progress bar are shared with runtime and SV scanning.
                    // They are reset only when both of those show their start captions, meaning
                    // neither is active.
                    if (startItemRuntimeTool.Text == strStartRuntime && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart)
                    {
                        this.tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StartDiscv;
                        progressBarAdv1.WaitingGradientEnabled = false;
                        progressBarAdv1.Visible = false;
                    }
                    startItemDiscoveryTool.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    m_GlobalVars._ApplicationLog.AddNewLog("Stop Discovery", "Discovery Stopped", AppLog.LogTypes.Info);
                }
                else
                {
                    startItemDiscoveryTool.Text = strStopDiscovery;
                    startItemDiscoveryTool.Text = strStopDiscovery;
                    startDiscoveryToolStripMenuItem.Text = strStopDiscovery;
                    // The discovery instance receives the current global state before
                    // StartDiscoveryEx is called.
                    m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
                    m_GlobalVars.m_DiscvInstnce.StartDiscoveryEx();
                    m_IsDiscovering = true;
                    m_GlobalVars.IsGooseDiscovering = true;

                    this.tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StopDiscvNew;
                    startItemDiscoveryTool.Image = global::Obsaro.Properties.Resources.StopDiscvNew;
                    progressBarAdv1.WaitingGradientEnabled = true;
                    progressBarAdv1.Visible = true;
                    m_GlobalVars._ApplicationLog.AddNewLog("Start Discovery", "Discovery Started", AppLog.LogTypes.Info);
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnDiscovery_Click", exp.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion

        #region FUNTIONS
        /// <summary>
        /// Settings are read by GetlanguageAndTheme before SetCultureInfo is called with
        /// GStaticVars.sSelectedLanguageVal.
        /// </summary>
        private void SetLanguageAndTheme()
        {
            try
            {
                m_GlobalVars._ApplicationSettings.GetlanguageAndTheme();
                SetCultureInfo(GStaticVars.sSelectedLanguageVal);
            }
            catch (Exception exp)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-SetlanguageAndTheme", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Returns the total bytes of all files under a directory: its own files plus, recursively,
        /// those of each subdirectory. Example: 300 bytes of files here plus a subfolder holding
        /// 700 bytes gives 1000. Exceptions from GetFiles or GetDirectories are not caught here and
        /// go to the caller.
        /// </summary>
        private Int64 DirectoryFileSize(DirectoryInfo d)
        {
            Int64 Size = 0;
            // Add file sizes.
            System.IO.FileInfo[] fis = d.GetFiles();
            foreach (System.IO.FileInfo fi in fis)
            {
                Size += fi.Length;
            }
            // Add subdirectory sizes.
            System.IO.DirectoryInfo[] dis = d.GetDirectories();
            foreach (System.IO.DirectoryInfo di in dis)
            {
                Size += DirectoryFileSize(di);
            }
            return (Size);
        }
        #endregion
        /// <summary>
        /// Handles the load event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmParent_Load(object sender, EventArgs e)
        {
            try
            {
                // The window is activated and raised before the startup work below.
                Activate();
                this.BringToFront();

                string goosePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                try
                {
                    //So that whenever application gets crashed and iedmap.cfg file remains locked, it gets unlocked

                    string[] fileNames = Directory.GetFiles(goosePath, "iedmap.cfg", SearchOption.AllDirectories);
                    // Every iedmap.cfg under the GOOSE simulation folder and its subfolders is
                    // deleted. If the folder does not exist, GetFiles throws and the error is only
                    // logged.
                    foreach (string fileName in fileNames)
                        File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }

                // The Comtrade folder's total size, summed by DirectoryFileSize, is compared with
                // 1,000,000,000 bytes before the delete call.
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile") && DirectoryFileSize(new System.IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile")) > 1000000000)
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile");

                FileInfo fInfoFile;
                // AplicationArgs is a single path string; it is used only when it is non-empty and
                // names an existing file.
                if (GStaticVars.AplicationArgs.Length > 0 && File.Exists(GStaticVars.AplicationArgs)) //Will open the file which was opened last
                {
                    fInfoFile = new FileInfo(GStaticVars.AplicationArgs);
                    // The list item holds name, size in KB, extension without its dot, folder and
                    // last-write time. Sizes under 1024 bytes show as "1 KB", e.g. 500 bytes gives
                    // 500/1024 = 0, so "1" is used, while 5000 bytes gives "4 KB".
                    ListViewItem lvi = new ListViewItem(new string[] {fInfoFile.Name,
                        ((fInfoFile.Length/1024)>0?(fInfoFile.Length/1024).ToString():"1") + " KB",
                        fInfoFile.Extension.Substring(1),fInfoFile.DirectoryName,fInfoFile.LastWriteTime.ToString("MM/dd/yyyy hh:mm:ss tt")});
                    // The full path is stored in Tag, and the item is then handed to the file
                    // browser's OpenFile.
                    lvi.Tag = fInfoFile.FullName;
                    m_frmFileBrws.OpenFile(lvi, false);
                    this.Text = GStaticVars.sApplicationTitle + " -- " + lvi.SubItems[0].Text;
                }
                m_setTabIndex();
                this.Text = "61850 TesT v3.1.5";
                // Base and BaseConcurrent licenses disable the Comtrade, client, simulator and SV
                // tabs and the runtime, polling and SV scanning menu items.
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
                {
                    tbgComtrade.TabEnabled = false;
                    tbg61850Client.TabEnabled = false;
                    tb61850Simulator.TabEnabled = false;
                    startRuntimeValuesToolStripMenuItem1.Enabled = false;
                    startRuntimeToolStripMenuItem.Enabled = false;
                    startPollingToolStripMenuItem.Enabled = false;
                    tbgSVMessages.TabEnabled = false;
                    startSVScanningToolStripMenuItem.Enabled = false;
                    forSVScanningToolStripMenuItem.Enabled = false;
                    this.Text = "61850 TesT v3.1.5 - Base Standard Version";
                }
                else if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Temporary)
                {
                    this.Text = "61850 TesT v3.1.5 - Temporary License Version";
                    _timer.Enabled = true;
                }
                else if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Evaluation)
                {
                    this.Text = "61850 TesT v3.1.5 - Trial License Version";
                    _timer.Enabled = true;
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch { }
        }
    }
}
