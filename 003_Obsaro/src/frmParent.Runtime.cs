/*
 * Runs the runtime-value feature of the main MDI window and the menu and toolbar handlers around
 * it. A start request is routed through one toggle handler, and StartRuntime then does the work on
 * the bckWrkrRuntime background worker. For each enabled IED it maps every leaf of every logical
 * device into the driver, then maps that IED's report blocks. It starts the driver's runtime only
 * if at least one IED was mapped. The shared field sRuntimeOperation carries status text from the
 * worker to the ProgressChanged handler on the UI thread, and ResetRuntimeButtonState marshals
 * failure handling back to that thread. The remaining handlers toggle GOOSE and runtime logging,
 * open trend, textual, COMTRADE and configuration views, apply a language change, clear stored
 * configuration, and pick a network card.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.IO;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.NetworkInformation;
using System.Net;
using Syncfusion.Windows.Forms;
using F6InterComm;

namespace Obsaro
{
    public partial class frmParent : System.Windows.Forms.Form
    {

        #region Runtime

        /// <summary>
        /// Returns true as soon as any Server element in Config.xml has config="YES". For example,
        /// with three Server nodes where the second matches, the loop breaks and the third is never
        /// read. It returns false when no node matches, and also when the file cannot be loaded or
        /// parsed, after logging the error to both logs.
        /// </summary>
        bool CheckRuntimeEnabledIEDs()
        {
            try
            {
                bool bRes = false;
                XmlDocument xmlDoc = new XmlDocument();
                // The path is built by plain concatenation under LocalApplicationData. If the file
                // is missing, Load throws and control goes to the outer catch, which returns
                // false.
                xmlDoc.Load(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5\\IEC61850\\Config.xml");
                XmlNodeList xIED = xmlDoc.GetElementsByTagName("Server");
                foreach (XmlNode xNode in xIED)
                {
                    try
                    {
                        // Attributes["config"] is null on a node without that attribute, so .Value
                        // throws and the inner catch moves to the next node. The match is
                        // case-sensitive, so "yes" does not count.
                        if (xNode.Attributes["config"].Value == "YES")
                        {
                            bRes = true;
                            break;
                        }
                    }
                    catch { continue; }
                }
                return bRes;

            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-", ex.Message, AppLog.LogTypes.AppError);
                
            }
            return false;
        }

        /// <summary>
        /// The menu text serves as the running flag. Any text other than the start label means
        /// runtime is active, so toggling stops it. If the item already shows the start label,
        /// nothing happens.
        /// </summary>
        public void ForceToStopRuntime()
        {
            try
            {
                if (startRuntimeValuesToolStripMenuItem1.Text != strStartRuntime)
                    StartStopRunTimeValueUpdation();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ForceToStopRuntime", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        /// <summary>
        /// Every start or stop request, whether from the toolbar, the menus or ForceToStopRuntime,
        /// goes through the same click handler with null arguments, so they all share one toggle
        /// path. On failure the handler logs the error and puts the cursor back to default.
        /// </summary>
        public void StartStopRunTimeValueUpdation()
        {

            try
            {
                startRuntimeValuesToolStripMenuItem1_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Start or Stop Runtime", "Error in Runtime Start or Stop --" + ex.Message, AppLog.LogTypes.Error);
                this.Cursor = Cursors.Default;
            }
        }

        private void startRuntimeValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartStopRunTimeValueUpdation();
        }

        /// <summary>
        /// Called only from bckWrkrRuntime_DoWork, so it runs off the UI thread. Before each
        /// ReportProgress call it writes the status text into sRuntimeOperation, and the
        /// ProgressChanged handler shows that text. Any exception in the body is caught and logged
        /// here.
        /// </summary>
        private void StartRuntime()
        {
            try
            {
                sRuntimeOperation = sRuntimeStatusmsg1;
                // An existing runtime session is stopped before the driver is initialized again,
                // so a second start does not map onto a live session.
                if (m_GlobalVars.m_RuntimeConfigHelper.IsRunTimeRunning)
                    m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                sRuntimeOperation = sRuntimeStatusmsg2;
                this.bckWrkrRuntime.ReportProgress(1);

                // A nonzero result counts as failure. The library is freed, bInitialized stays
                // unset, and the method returns without a message. RunWorkerCompleted still
                // re-enables the runtime menus.
                int iRes = m_GlobalVars.m_RuntimeConfigHelper.InitializeDriver(true);
                if (iRes != 0)
                {
                    m_GlobalVars.m_RuntimeConfigHelper.FreePDSLibrary();
                    return;
                }
                m_GlobalVars.m_RuntimeConfigHelper.bInitialized = true;

                APP_STRUCT appStruct = new APP_STRUCT();
                IntPtr iPntr = IntPtr.Zero;

                // ievInd counts leaves across all IEDs and devices and is never reset; it drives
                // the throttle. The separate index counter becomes each leaf's varInd within one
                // logical device.
                int ievInd = 0;
                int mappedIEDCount = 0;

                IEnumerable<ReportBlockItem> RBCollection = null;
                // The leaves of the report control blocks' datasets, the ones the data item pickers
                // offer: each is mapped in place of the leaf of the same path read from file, so a
                // report's value arrives on the leaf that a pick flags for trend or COMTRADE.
                List<LEAF> datasetLeaves = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.Datset != null).SelectMany(x => x.RCBInfo.Datset.GetAllDaItems()).Select(x => x.SclLeaf).Where(x => x != null).ToList();
                int index = 0;
                foreach (IED ied in this.m_GlobalVars._61850ClientIEDColl)
                {
                    #region Add leaves for each IED

                    // index is reset for each IED and again for each logical device, so varInd
                    // restarts at 0 per device. A device with three leaves maps them as 0, 1 and
                    // 2.
                    index = 0;
                    // IEDs that lack a configuration or have runtime disabled are skipped entirely
                    // and do not add to mappedIEDCount.
                    if (ied.HasConfiguration && ied.EnableRuntime)
                    {

                        #region Read leaves from file and create dataobjects

                        List<LEAF> attributesInLDFromCFG;
                        foreach (LogicalDevice ld in ied)
                        {
                            attributesInLDFromCFG = new List<LEAF>();
                            // Each leaf read from file is replaced by the first dataset leaf whose
                            // _fullLeafPath matches, or kept as is when none matches. With N file
                            // leaves and M dataset leaves this makes up to N×M path comparisons.
                            attributesInLDFromCFG.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress).Select(x => datasetLeaves.FirstOrDefault(y => y._fullLeafPath == x._fullLeafPath) ?? x));
                            index = 0;
                            foreach (LEAF leaf in attributesInLDFromCFG)
                            {
                                // The counter is incremented before the throttle check, so the
                                // first pause falls on the 1500th leaf overall.
                                ievInd++;                 

                                sRuntimeOperation = sRuntimeStatusmsg3 + ": " + leaf.LeafName;
                                // The progress percentage is not used; the handler only reads
                                // sRuntimeOperation. This call is made once per leaf.
                                bckWrkrRuntime.ReportProgress(0);

                                appStruct = new APP_STRUCT();
                                // Each leaf becomes one map command. Its domain name and index,
                                // server index and varName identify the variable to the driver.
                                appStruct.cmd = (int)Cmds.Map_App_To_Pds_Vars;
                                appStruct.domName = ld.DomainName;
                                appStruct.varName = leaf.LeafName;
                                appStruct.domInd = ld.DomainIndex;
                                appStruct.srvrInd = ld.ServerIndex;
                                // Post-increment means the current leaf gets the old value, so the
                                // first leaf of a device gets 0.
                                appStruct.varInd = index++;

                                //For Setting Data
                                SetOperationMode(leaf);
                                // A Normal GCHandle keeps the leaf from being collected while the
                                // handle exists. The explicit cast yields the handle's value,
                                // which is an opaque token and not the object's address; that
                                // token is what the driver receives as appPtr.
                                iPntr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(leaf, System.Runtime.InteropServices.GCHandleType.Normal);
                                appStruct.appPtr = iPntr;

                                // appStruct is passed by ref so the helper can fill dllPtr. That
                                // value is then stored on the leaf as _DllPntr.
                                m_GlobalVars.m_RuntimeConfigHelper.MappAppVars(ref appStruct);

                                leaf._DllPntr = appStruct.dllPtr;

                                // The worker sleeps 2 ms after every 1500 leaves. For 4000 leaves
                                // it pauses at leaf 1500 and leaf 3000.
                                if (ievInd % 1500 == 0) Thread.Sleep(2);
                            }
                        }

                        #endregion

                        #region Map Report Blocks
                        //Start Report Blocks
                        RBCollection = from x in m_GlobalVars._ReportBlockCollection.Values where x.ServerIndex == ied.ServerIndex select x;
                        // The query above is lazy and only runs in this loop. It picks every
                        // report block whose ServerIndex equals this IED's.
                        foreach (ReportBlockItem ri in RBCollection)
                        {
                            // Any nonzero result aborts the whole start. The failure is reported
                            // through ResetRuntimeButtonState and the method returns before
                            // StartRuntime is called, while IEDs mapped earlier in the loop stay
                            // mapped.
                            if (m_GlobalVars.m_RuntimeConfigHelper.MapReportBlocks(ri.RCBInfo.RcbRefFromDll, ri.RptType, ri.ServerIndex, ri.DomainIndex, ri.Index) != 0)
                            {
                                ResetRuntimeButtonState("Unable to Map Report block  '" + ri.RCBInfo.RcbRef + "' in IED '" + ied.Name + "'. IP address: " + ied.IPAddress + "\n" + sMapErrMsg1);
                                return;
                            }
                        }
                        //End Report blocks
                        #endregion

                        mappedIEDCount++;
                    }
                    #endregion
                }

                #region Start Runtime update

                // If no IED qualified, the driver stays initialized but runtime is never started,
                // and no message is shown.
                if (mappedIEDCount > 0)
                {
                    sRuntimeOperation = sRuntimeStatusmsg4;
                    bckWrkrRuntime.ReportProgress(0);
                    m_GlobalVars.m_RuntimeConfigHelper.StartRuntime();             
                   
                }
                #endregion
            }

            catch (Exception ex)
            {
                // The exception goes both to the file log and to the application log, under the
                // mapping heading.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                this.Cursor = Cursors.Default;
                m_GlobalVars._ApplicationLog.AddNewLog("Start runtime-Mapping", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Can be called from the worker thread. In that case Invoke re-enters this method on the
        /// UI thread and blocks the worker until it returns, which includes the time the user takes
        /// to dismiss the message box.
        /// </summary>
        private void ResetRuntimeButtonState(string message)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(ResetRuntimeButtonState), message);
                    return;
                }
                m_GlobalVars._ApplicationLog.AddNewLog("Start runtime-Mapping", message, AppLog.LogTypes.Error);
                MessageBox.Show(message, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                startRuntimeValuesToolStripMenuItem.Text = strStartRuntime;
                startItemRuntimeTool.Text = strStartRuntime;
                // The discovery button image and the progress bar are reset only when the GOOSE
                // scan, the SV scan and runtime all show their start labels, meaning none of the
                // three is active.
                if (startGOOSEScanningToolStripMenuItem.Text == strStartDiscovery && startSVScanningToolStripMenuItem.Text == strSVDiscoveryStart && startRuntimeValuesToolStripMenuItem.Text == strStartRuntime)
                {
                    tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    progressBarAdv1.WaitingGradientEnabled = false;
                    progressBarAdv1.Visible = false;
                }
                startItemRuntimeTool.Image = global::Obsaro.Properties.Resources.StartDiscv;
                // These four items are disabled and then re-enabled within the same call, so all
                // four end up enabled.
                startItemRuntimeTool.Enabled = false;
                startRuntimeValuesToolStripMenuItem.Enabled = false;
                startRuntimeValuesToolStripMenuItem1.Enabled = false;
                configureRuntimeToolStripMenuItem.Enabled = false;

                startItemRuntimeTool.Enabled = true;
                startRuntimeValuesToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
                configureRuntimeToolStripMenuItem.Enabled = true;
                // This flag is what the COMTRADE menu checks before it opens its dialog.
                m_IsRuntimeRunning = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Matches substrings anywhere in the leaf name. A name containing any listed token gets
        /// Setting, and one containing "$CO$" gets Operate. Any other leaf keeps whatever
        /// _iOperationMode it already had. Setting tokens are checked first, so a name with both
        /// "$CF$" and "$CO$" gets Setting.
        /// </summary>
        private void SetOperationMode(LEAF leaf)
        {
            if (leaf.LeafName.Contains("$BR$") ||
                leaf.LeafName.Contains("$RP$") ||
                leaf.LeafName.Contains("$LG$") ||
                leaf.LeafName.Contains("$SE$") ||
                leaf.LeafName.Contains("$CF$") ||
                leaf.LeafName.Contains("$DC$") ||
                leaf.LeafName.Contains("$GO$") ||
                leaf.LeafName.Contains("$SGCB$") ||
                leaf.LeafName.Contains("$RG$"))
                leaf._iOperationMode = (int)DataOperationMode.Setting;
            else if (leaf.LeafName.Contains("$CO$"))
                leaf._iOperationMode = (int)DataOperationMode.Operate;
        }

        private void startDiscoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tlStrpBtnDiscovery_Click(null, null);
        }

        /// <summary>
        /// StartRuntime catches its own exceptions, so nothing from it reaches the worker, and
        /// RunWorkerCompleted runs after either outcome.
        /// </summary>
        private void bckWrkrRuntime_DoWork(object sender, DoWorkEventArgs e)
        {
            StartRuntime();
        }

        /// <summary>
        /// Write-only property that lets other code set the status bar text.
        /// </summary>
        public string StatusBarText
        {
            set
            {
                StatusBrLblOperation.Text = value;
            }
        }

        /// <summary>
        /// Runs through the worker's synchronization context and shows whatever status text
        /// StartRuntime last stored. The percentage argument is ignored.
        /// </summary>
        private void bckWrkrRuntime_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            StatusBrLblOperation.Text = sRuntimeOperation;
        }

        /// <summary>
        /// Clears the status text and enables the four runtime items whether the start succeeded,
        /// failed or returned early.
        /// </summary>
        private void bckWrkrRuntime_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StatusBrLblOperation.Text = "";
            startItemRuntimeTool.Enabled = true;
            startRuntimeValuesToolStripMenuItem.Enabled = true;
            startRuntimeValuesToolStripMenuItem1.Enabled = true;
            configureRuntimeToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Assigned items are cleared before ClearAll is called. Each step is skipped when the
        /// trend container is null.
        /// </summary>
        public void ClearWidgetTrendDataItems()
        {
            try
            {
                if (m_LiveDataContainer._frmTrendContainer != null)
                {
                    m_LiveDataContainer._frmTrendContainer.ClearAssignedItems();
                }

                if (m_LiveDataContainer._frmTrendContainer != null)
                {
                    m_LiveDataContainer._frmTrendContainer.ClearAll();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ClearWidgetTrendDataItems", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        private void viewTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns only when a trend container is already the active MDI child. A trend
                // form that is open but not active is brought to the front and shown again.
                foreach (Form mdichild in Application.OpenForms)
                {
                    if (mdichild is frmTrendContainer)
                    {
                        if (this.ActiveMdiChild == mdichild) return;
                    }
                }
                m_LiveDataContainer._frmTrendContainer.BringToFront();
                m_LiveDataContainer._frmTrendContainer.Dock = DockStyle.Fill;
                m_LiveDataContainer._frmTrendContainer.Show();
                // The discovery instance receives the current global state each time the trend
                // view is shown.
                m_GlobalVars.m_DiscvInstnce.UpdateGlobal(this.m_GlobalVars);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-viewTrendToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }



        }

        private void startItemRuntimeTool_Click(object sender, EventArgs e)
        {
            StartStopRunTimeValueUpdation();
        }

        private void startItemDiscoveryTool_Click(object sender, EventArgs e)
        {
            tlStrpBtnDiscovery_Click(null, null);
        }

        private void gooseLiveDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The GOOSE and report menus open the same textual display. IsGoose is set before
                // the shared handler runs, so the form opens in the chosen mode.
                m_LiveDataContainer._frmTextualLiveDataDisplay.IsGoose = true;
                textToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-gooseLiveDataToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_LiveDataContainer._frmTextualLiveDataDisplay.IsGoose = false;
                textToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-reportToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void annunciatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnnuciatorPanelToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-annunciatorToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void trendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewTrendToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Clicking the body of a split button opens its drop-down, so the button behaves like its
        /// arrow. Any sender that is not a split button is ignored.
        /// </summary>
        private void ToolStripSplitButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripSplitButton)
                    (sender as ToolStripSplitButton).ShowDropDown();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ToolStripSplitButtonClick", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void configureRuntimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens only when that check passes; otherwise the user gets a warning
                // and nothing else happens.
                if (CheckForEnabledIEDsFromConfigFile())
                {
                    List<ied_ip> ip_list = new List<ied_ip>();
                    // The same list object given to the dialog is the one forwarded to the IED
                    // details form when the dialog returns OK.
                    frmSetIEDIP frmRunIP = new frmSetIEDIP(m_GlobalVars, ref ip_list);

                    frmRunIP.TopMost = true;


                    if (frmRunIP.ShowDialog() == DialogResult.OK)
                    {
                        m_frmIEDDetails.refillIEDIPVal(ref ip_list);
                    }
                }
                else
                    MessageBox.Show(sRuntimeMsg + ".", WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-configureRuntimeToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        /// <summary>
        /// Each time the main window is activated, the GOOSE configuration and file browser views
        /// refresh if they exist.
        /// </summary>
        private void frmParent_Activated(object sender, EventArgs e)
        {
            try
            {
                if (m_frmGOOSEConfig != null)
                {
                    m_frmGOOSEConfig.RefreshControl();
                }

                if (m_frmFileBrws != null)
                {
                    m_frmFileBrws.RefreshControl();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-frmParent_Activated", ex.Message, AppLog.LogTypes.AppError);
            }

        }


        private void configureReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If m_frmGOOSEConfig is null, the exception is caught and logged. The tab index
                // is set before the open-editor check, so tab 3 is selected even when the method
                // returns early.
                m_frmGOOSEConfig.BringToFront();
                m_frmGOOSEConfig.Dock = DockStyle.Fill;
                m_frmGOOSEConfig.SelectedTabIndex = 3;

                // Returns early when a GOOSE editor is open so Show is not called on it again.
                foreach (Form mdichild in Application.OpenForms)
                {
                    if (mdichild is frmGOOSEEditorMain)
                        return;
                }
                m_frmGOOSEConfig.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-configureReportToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }



        }

        private void diagnosticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmDiagnosis objDiag = new frmDiagnosis(m_GlobalVars);
                objDiag.ShowDialog();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-diagnosticToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        #region Log

        /// <summary>
        /// Same split-button behavior as ToolStripSplitButtonClick, used for the view-log button.
        /// </summary>
        private void tlStrpBtnViewLog_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripSplitButton)
                    (sender as ToolStripSplitButton).ShowDropDown();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnViewLog_ButtonClick", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void gooseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewMessageLogToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-gooseToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        private void ViewRuntimeMsgLogMenu_Click(object sender, EventArgs e)
        {

        }

        private void runtimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewRuntimeMsgLogMenu_Click(null, null);
        }

        /// <summary>
        /// The menu text acts as the logging state. The static frmGooseLog.timerstatus is set to 0
        /// when stopping and 1 when starting, alongside the matching discovery-instance call.
        /// </summary>
        private void mnuStrpStartGooseLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (mnuStrpStartGooseLog.Text == sStopGooseLog)
                {
                    mnuStrpStartGooseLog.Text = sStrtGooseLog;
                    mnuStrpStartGooseLog.ToolTipText = sStrtGooseLog;
                    // tlStrpBtnLog is shared by the GOOSE and runtime log toggles, so its image
                    // shows whichever toggle ran last.
                    tlStrpbtnLog.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    gooseToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    tlStrpbtnLog.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    mnuStrpStartGooseLog.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    frmGooseLog.timerstatus = 0;
                    m_GlobalVars.m_DiscvInstnce.StopLogging();
                }
                else
                {
                    mnuStrpStartGooseLog.Text = sStopGooseLog;
                    frmGooseLog.timerstatus = 1;
                    mnuStrpStartGooseLog.ToolTipText = sStopGooseLog;
                    m_GlobalVars.m_DiscvInstnce.StartLogging();
                    tlStrpbtnLog.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    gooseToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    mnuStrpStartGooseLog.Image = global::Obsaro.Properties.Resources.LogStopNew;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartGooseLog_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Toggles runtime logging the same way, using the menu text as state. The only effect
        /// outside the UI is EnableRunTimeLog on the runtime helper.
        /// </summary>
        private void mnuStrpStartRuntimeLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (mnuStrpStartRuntimeLog.Text == sStopRuntimeLog)
                {
                    mnuStrpStartRuntimeLog.Text = sStrtRuntimeLog;
                    mnuStrpStartRuntimeLog.ToolTipText = sStrtRuntimeLog;
                    mnuStrpStartRuntimeLog.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    runtimeToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    tlStrpbtnLog.Image = global::Obsaro.Properties.Resources.NewLogStart;
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = false;
                }
                else
                {
                    mnuStrpStartRuntimeLog.Text = sStopRuntimeLog;
                    m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog = true;
                    mnuStrpStartRuntimeLog.ToolTipText = sStopRuntimeLog;
                    tlStrpbtnLog.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    runtimeToolStripMenuItem1.Image = global::Obsaro.Properties.Resources.LogStopNew;
                    mnuStrpStartRuntimeLog.Image = global::Obsaro.Properties.Resources.LogStopNew;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-mnuStrpStartRuntimeLog_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void tlStrpbtnLog_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripSplitButton)
                    (sender as ToolStripSplitButton).ShowDropDown();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpbtnLog_ButtonClick", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Both the toolbar drop-down item and the menu item reach the same toggle, so their text
        /// and images stay in step.
        /// </summary>
        private void gooseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                mnuStrpStartGooseLog_Click(null, null);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-gooseToolStripMenuItem1_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        private void runtimeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            mnuStrpStartRuntimeLog_Click(null, null);
        }

        #endregion

        /// <summary>
        /// COMTRADE configuration needs runtime to be running, as tracked by m_IsRuntimeRunning. A
        /// new modal dialog is created on every click and kept in _frmComtrade.
        /// </summary>
        private void comtradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!m_IsRuntimeRunning) { MessageBox.Show(sComtradeMsg, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                _frmComtrade = new frmComTradeConfig(m_GlobalVars);
                _frmComtrade.ShowDialog();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-comtradeToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file-transfer dialog modally, passing it the shared global state.
                frmFileTranfer frmF6 = new frmFileTranfer(m_GlobalVars);
                frmF6.ShowDialog();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-toolStripMenuItem1_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void changeColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The color dialog also returns a language. The old code is saved first so culture
                // is reapplied only when the choice actually changed.
                string olLanCode = GStaticVars.sSelectedLanguageVal;
                frmSelectColor frmCol = new frmSelectColor(this, m_GlobalVars);
                frmCol.ShowDialog();
                if (!frmCol.m_sSelectedLanguage.Equals(olLanCode))
                {
                    sLanCode = frmCol.m_sSelectedLanguage;
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    SetCultureInfo(frmCol.m_sSelectedLanguage);
                    // Each child view is updated only if it exists. Views created later are not
                    // covered by this loop.
                    if (m_frmFileBrws != null) m_frmFileBrws.SetCultureInfo();
                    if (m_frmGOOSEConfig != null) m_frmGOOSEConfig.SetCultureInfo();
                    if (m_LiveDataContainer._frmTextualLiveDataDisplay != null) m_LiveDataContainer._frmTextualLiveDataDisplay.SetCultureInfo();
                    if (m_frmGridConfig != null) m_frmGridConfig.SetCultureInfo();
                    if (m_frmInstrumnt != null) m_frmInstrumnt.SetCultureInfo();
                    if (m_frmAllLogs != null) m_frmAllLogs.SetCulture();
                    if (m_LiveDataContainer._frmTrendContainer != null) m_LiveDataContainer._frmTrendContainer.SetCultureInfo();

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-changeColorToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void clearConfigurationDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No leaves everything as it was. Answering Yes deletes the IEC61850
                // folder under AppDataPath, with all its contents, and recreates it empty.
                if (System.Windows.Forms.MessageBox.Show((m_sClearDataMsg1 + ".\n" + m_sClearDataMsg2), confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                    Directory.Delete(GStaticVars.AppDataPath + "\\IEC61850", true);
                Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(m_sClearDataMsg3+ ".", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                // Any failure here is swallowed without logging. Only the cursor is restored, and
                // the success message is not shown.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void startItemNWCSetTool_Click(object sender, EventArgs e)
        {
            frmNetwrkCardConfig frmNwCrdCnfg = new frmNetwrkCardConfig(this.m_GlobalVars, "GOOSE");
            frmNwCrdCnfg.TopMost = true;
            frmNwCrdCnfg.ShowDialog();
            // When the dialog closes without a usable card, an error is shown. The localized text
            // comes from the Message_Labels resource, and the English default remains if the
            // resource lookup throws.
            if (!frmNwCrdCnfg.IsReadyToLoad)
            {
                string sResMsg = "Not found any network card to start scanning";
                try
                {
                    string resFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(resFile, typeof(frmParent).Assembly);
                    sResMsg = rm.GetString("frmParentString4");
                }
                catch { }

                MessageBox.Show(sResMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void startNetWSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startItemNWCSetTool_Click(null, null);
        }

        private void tlStrpBtnDiscovery_DropDownOpened(object sender, EventArgs e)
        {
            // Each time the drop-down opens, the network card items are disabled while
            // m_IsDiscovering is true and enabled otherwise.
            if (m_IsDiscovering)
            {
                startItemNWCSetTool.Enabled = false;
                startNetWSelToolStripMenuItem.Enabled = false;
            }
            else
            {
                startItemNWCSetTool.Enabled = true;
                startNetWSelToolStripMenuItem.Enabled = true;
            }
        }

        private void m_setTabIndex()
        {
            // Each tab page's TabIndex is set to its MDITabs enum value, so the tab index and the
            // enum value match.
            this.tbgFile.TabIndex = (int)MDITabs.FileMngr;
            this.tbgGOOSEMsg.TabIndex = (int)MDITabs.GOOSEMsg;
            this.tbg61850Client.TabIndex = (int)MDITabs._61850Client;
            this.tbgLivDat.TabIndex = (int)MDITabs.LiveData;
            this.tbgLog.TabIndex = (int)MDITabs.Logs;
            this.tbgComtrade.TabIndex = (int)MDITabs.Comtrade;
            this.tbgPrefrnc.TabIndex = (int)MDITabs.Preference;
            this.tbgF6Inst.TabIndex = (int)MDITabs.F6Inst;
            tbgHelp.TabIndex = (int)MDITabs.Help;
            tbgScan.TabIndex = (int)MDITabs.Scan;
            // The scan tab uses the log context menu and the save tab uses the options menu.
            this.tbgScan.ContextMenuStrip = this.contextMenuStrpLog;
            this.tbgSave.ContextMenuStrip = this.contextMenuStripOptions;
        }

        /// <summary>
        /// Public entry point that asks the live data container to rebuild its items.
        /// </summary>
        public void refillLiveData()
        {
            m_LiveDataContainer.refillLiveDataitems();
        }
    }

}
