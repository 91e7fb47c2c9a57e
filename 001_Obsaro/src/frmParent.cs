/*
 * Partial class of the main MDI form that starts and stops the IEC 61850 runtime, routes menu and
 * toolbar clicks to a small set of shared handlers, toggles GOOSE and runtime logging, spreads a
 * language change to open child forms, and reacts to tab changes on the main tab control. Runtime
 * start work runs in StartRuntime on the bckWrkrRuntime background worker. It passes status text
 * to the UI through the shared field sRuntimeOperation and ReportProgress, and shows failure
 * dialogs through Invoke and ResetRuntimeButtonState. Several toggles keep their on/off state only
 * in a control's Text, so handlers compare captions against strings such as strStartRuntime,
 * sStopGooseLog and sStopRuntimeLog to decide which way to switch. Most handlers catch every
 * exception and write it to m_GlobalVars._ApplicationLog instead of letting it escape to WinForms.
 */
using ComtradeConfig;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmParent : Form
    {
        /// <summary>
        /// Returns true when at least one IED in the client collection has EnableRuntime set. Any
        /// exception while enumerating is written to both the file log and the application log and
        /// reported as false, so callers treat a failing collection the same as one with nothing
        /// enabled.
        /// </summary>
        private bool CheckRuntimeEnabledIEDs()
        {
            try
            {
                return m_GlobalVars._61850ClientIEDColl.GetAllIEDs().Where(x => x.EnableRuntime).Count() > 0;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-", ex.Message, AppLog.LogTypes.AppError);
                return false;
            }
        }
        /// <summary>
        /// Stop runtime before shutdown
        /// </summary>
        public void ForceToStopRuntime()
        {
            try
            {
                // The caption of startRuntimeValuesToolStripMenuItem1 serves as the running flag
                // here. Any caption other than strStartRuntime counts as running, and the shared
                // toggle is called once to stop it. When the caption already reads
                // strStartRuntime, nothing happens, so calling this at shutdown while idle is
                // harmless.
                if (startRuntimeValuesToolStripMenuItem1.Text != strStartRuntime)
                {
                    StartStopRunTimeValueUpdation();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ForceToStopRuntime", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Single entry point used by the toolbar button, the menu item and ForceToStopRuntime. It
        /// forwards to startRuntimeValuesToolStripMenuItem1_Click with null sender and args, so
        /// that handler must not depend on either. On failure the error is logged and the cursor is
        /// reset so a wait cursor is not left on screen.
        /// </summary>
        public void StartStopRunTimeValueUpdation()
        {
            try
            {
                startRuntimeValuesToolStripMenuItem1_Click(null, null);
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Start or Stop Runtime", "Error in Runtime Start or Stop --" + Ex.Message, AppLog.LogTypes.Error);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Routes this menu item to the same toggle as startItemRuntimeTool_Click, so every
        /// start/stop control follows one code path.
        /// </summary>
        private void startRuntimeValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartStopRunTimeValueUpdation();
        }
        /// <summary>
        /// Runs on the bckWrkrRuntime worker thread via bckWrkrRuntime_DoWork. The order is: stop
        /// any running runtime, initialize the driver, map every leaf of each configured and
        /// runtime-enabled IED, map that IED's report blocks, then start the runtime only if at
        /// least one IED was mapped. Status text reaches the UI only through sRuntimeOperation plus
        /// ReportProgress, and error dialogs reach it through Invoke, because the worker thread may
        /// not touch controls directly.
        /// </summary>
        private void StartRuntime()
        {
            try
            {
                sRuntimeOperation = sRuntimeStatusmsg1;

                // A runtime still running from an earlier start is stopped first, so the driver is
                // initialized again from a stopped state.
                if (m_GlobalVars.m_RuntimeConfigHelper.IsRunTimeRunning)
                {
                    m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                }

                sRuntimeOperation = sRuntimeStatusmsg2;
                // The percentage passed to ReportProgress is ignored by
                // bckWrkrRuntime_ProgressChanged, which only copies sRuntimeOperation. Values 1
                // and 0 therefore make no visible difference.
                bckWrkrRuntime.ReportProgress(1);

                // Any non-zero return counts as failure. The library is freed and the UI is reset
                // with sRestMsg1 on the UI thread. The method returns before bInitialized is set
                // and before any leaf is mapped.
                int iRet = m_GlobalVars.m_RuntimeConfigHelper.InitializeDriver(true);

                if (iRet != 0)
                {
                    m_GlobalVars.m_RuntimeConfigHelper.FreePDSLibrary();
                    Invoke((MethodInvoker)(() => ResetRuntimeButtonState(sRestMsg1)));
                    return;
                }

                m_GlobalVars.m_RuntimeConfigHelper.bInitialized = true;

                APP_STRUCT mappStruct = new APP_STRUCT();

                IntPtr pntrLeaf = IntPtr.Zero;
                int numberOfDataItemsMapped = 0;
                int enabledIEDCount = 0;
                int logicalDeviceCount = 0;
                IEnumerable<ReportBlockItem> enumerableRCB;
                // controlBlockIndex supplies varInd and is reset for every logical device. A
                // device with three leaves numbers them 0, 1, 2, and the next device starts again
                // at 0. The reset at the IED level is always overwritten by the per-device reset
                // before it is used.
                int controlBlockIndex = 0;
                foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
                {
                    controlBlockIndex = 0;
                    // IEDs without configuration or without EnableRuntime are skipped entirely,
                    // including their report blocks. They do not count toward enabledIEDCount.
                    if (ied.HasConfiguration && ied.EnableRuntime)
                    {
                        foreach (LogicalDevice logicalDevice in ied)
                        {
                            controlBlockIndex = 0;
                            foreach (LEAF leaf in logicalDevice.Leaves)
                            {
                                // numberOfDataItemsMapped is never reset, so it counts leaves
                                // across all IEDs and drives the pause below.
                                numberOfDataItemsMapped++;
                                sRuntimeOperation = sRuntimeStatusmsg3 + ": " + leaf.LeafName;
                                // Progress is reported once per leaf, so the status bar shows the
                                // name of the leaf currently being mapped.
                                bckWrkrRuntime.ReportProgress(0);

                                // A fresh APP_STRUCT per leaf stops fields set for the previous
                                // leaf from carrying over into this call.
                                mappStruct = new APP_STRUCT();

                                mappStruct.cmd = CommandType.CMD_STARTAPC;
                                mappStruct.domName = logicalDevice.DomainName;
                                mappStruct.varName = leaf.LeafName;
                                mappStruct.domInd = logicalDevice.DomainIndex;
                                mappStruct.srvrInd = logicalDevice.ServerIndex;
                                // Post-increment assigns the current index to varInd, then
                                // advances the counter for the next leaf of the same device.
                                mappStruct.varInd = controlBlockIndex++;
                                // The leaf's operation mode is set from its name before the leaf's
                                // handle is passed to the mapping call.
                                SetOperationMode(leaf);
                                // GCHandle.Alloc with GCHandleType.Normal keeps the LEAF object
                                // reachable so the garbage collector cannot reclaim it.
                                // GCHandle.ToIntPtr turns the handle into an opaque IntPtr that
                                // fits in appPtr and can be turned back into the same leaf with
                                // GCHandle.FromIntPtr. A Normal handle does not pin the object.
                                pntrLeaf = GCHandle.ToIntPtr(GCHandle.Alloc(leaf, GCHandleType.Normal));
                                mappStruct.appPtr = pntrLeaf;

                                // The struct is passed by ref, and dllPtr is read from it after
                                // the call and stored on the leaf as _DllPntr.
                                m_GlobalVars.m_RuntimeConfigHelper.MappAppVars(ref mappStruct);

                                leaf._DllPntr = mappStruct.dllPtr;

                                // Every 1500th mapped leaf triggers a 2 ms sleep. With 4000
                                // leaves, the worker pauses after leaf 1500 and leaf 3000, two
                                // pauses in all.
                                if (numberOfDataItemsMapped % 1500 == 0)
                                    System.Threading.Thread.Sleep(2);
                            }
                            logicalDeviceCount++;
                        }

                        // Report blocks are matched to the IED by ServerIndex. The Where query is
                        // evaluated lazily as the foreach below enumerates it.
                        enumerableRCB = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.ServerIndex == ied.ServerIndex);
                        foreach (ReportBlockItem rcb in enumerableRCB)
                        {
                            // Any non-zero return aborts the whole start. The warning names the
                            // block reference, the IED name and its IP address and is shown on the
                            // UI thread. The method then returns before
                            // m_RuntimeConfigHelper.StartRuntime is reached.
                            if (m_GlobalVars.m_RuntimeConfigHelper.MapReportBlocks(rcb.RCBInfo.RcbRefFromDll, rcb.RptType, rcb.ServerIndex, rcb.DomainIndex, rcb.Index) != 0)
                            {
                                string sMapFailMsg = "Unable to Map Report block  '" + rcb.RCBInfo.RcbRef + "' in IED '" + ied.Name + "'. IP address: " + ied.IPAddress + "\n" + sMapErrMsg1;
                                Invoke((MethodInvoker)(() => ResetRuntimeButtonState(sMapFailMsg)));
                                return;
                            }
                        }
                        // An IED is counted only after all of its leaves and all of its report
                        // blocks have been mapped without error.
                        enabledIEDCount++;
                    }
                    logicalDeviceCount = 0;
                }

                // With no enabled IED the driver stays initialized but the runtime is not started,
                // and no message is shown from this method.
                if (enabledIEDCount > 0)
                {
                    sRuntimeOperation = sRuntimeStatusmsg4;
                    bckWrkrRuntime.ReportProgress(0);
                    m_GlobalVars.m_RuntimeConfigHelper.StartRuntime();
                }

            }
            catch (Exception ex)
            {
                // Unexpected exceptions go to the file log and the application log. Unlike the two
                // failure paths above, no warning dialog is shown and ResetRuntimeButtonState is
                // not called.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                Cursor = Cursors.Default;
                m_GlobalVars._ApplicationLog.AddNewLog("Start runtime-Mapping", ex.Message, AppLog.LogTypes.AppError);

            }
        }


        /// <summary>
        /// Cleans up the UI after a failed start; it must run on the UI thread, which is why
        /// StartRuntime reaches it through Invoke. It logs the message as Error, shows it as a
        /// warning, restores the Start captions, and clears m_IsRuntimeRunning and
        /// IsReportScanning. The runtime controls are switched off and then on again, so all four
        /// end up enabled.
        /// </summary>
        private void ResetRuntimeButtonState(string message)
        {
            try
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Start runtime-Mapping", message, AppLog.LogTypes.Error);
                MessageBox.Show(message, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                startRuntimeValuesToolStripMenuItem.Text = strStartRuntime;
                startItemRuntimeTool.Text = strStartRuntime;
                // The discovery button image and the shared progress bar are reset only when
                // discovery is idle (its caption reads strStartDiscovery), so a running discovery
                // keeps its indicator.
                if (startItemDiscoveryTool.Text == strStartDiscovery)
                {
                    tlStrpBtnDiscovery.Image = global::Obsaro.Properties.Resources.StartDiscv;
                    progressBarAdv1.WaitingGradientEnabled = false;
                    progressBarAdv1.Visible = false;
                }

                startItemRuntimeTool.Image = global::Obsaro.Properties.Resources.StartDiscv;
                startItemRuntimeTool.Enabled = false;
                startRuntimeValuesToolStripMenuItem.Enabled = false;
                startRuntimeValuesToolStripMenuItem1.Enabled = false;
                configureRuntimeToolStripMenuItem.Enabled = false;

                startItemRuntimeTool.Enabled = true;
                startRuntimeValuesToolStripMenuItem.Enabled = true;
                startRuntimeValuesToolStripMenuItem1.Enabled = true;
                configureRuntimeToolStripMenuItem.Enabled = true;
                m_IsRuntimeRunning = false;
                m_GlobalVars.IsReportScanning = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }


        }

        /// <summary>
        /// Chooses the mode by substring match on LeafName. A name containing "$BR$" gets mode 1,
        /// and one containing "$CO$" gets mode 2. The first group is tested first, so a name
        /// holding both "$RP$" and "$CO$" gets 1. A name matching neither keeps whatever
        /// _iOperationMode it already had.
        /// </summary>
        private void SetOperationMode(LEAF leaf)
        {
            if (leaf.LeafName.Contains("$BR$") || leaf.LeafName.Contains("$RP$")
                || leaf.LeafName.Contains("$LG$") || leaf.LeafName.Contains("$SE$")
                || leaf.LeafName.Contains("$CF$") || leaf.LeafName.Contains("$DC$")
                || leaf.LeafName.Contains("$GO$") || leaf.LeafName.Contains("$SGCB$"))
                leaf._iOperationMode = 1;
            else if (leaf.LeafName.Contains("$CO$"))
                leaf._iOperationMode = 2;
        }
        /// <summary>
        /// Routes this menu item to the discovery toolbar handler with null args, so menu and
        /// toolbar share one code path.
        /// </summary>
        private void startDiscoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tlStrpBtnDiscovery_Click(null, null);
        }
        /// <summary>
        /// DoWork runs on a background thread, and all of its work is StartRuntime.
        /// </summary>
        private void bckWrkrRuntime_DoWork(object sender, DoWorkEventArgs e)
        {
            StartRuntime();
        }
        /// <summary>
        /// Write-only property that lets other code set the operation label in the status bar.
        /// </summary>
        public string StatusBarText
        {
            set
            {
                StatusBrLblOperation.Text = value;
            }
        }
        /// <summary>
        /// Shows the latest sRuntimeOperation rather than text carried in the event. ReportProgress
        /// posts to the UI thread asynchronously, so the worker may already have overwritten the
        /// field by the time this runs.
        /// </summary>
        private void bckWrkrRuntime_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            StatusBrLblOperation.Text = sRuntimeOperation;
        }
        /// <summary>
        /// Runs on the UI thread when the worker ends, whether the start succeeded, returned early
        /// or threw. It clears the status text and re-enables the four runtime controls without
        /// inspecting e.Error.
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
        /// Clears both the assigned items and all remaining data of the trend container. Each call
        /// is guarded, so nothing happens when the container has not been created.
        /// </summary>
        public void ClearWidgetTrendDataItems()
        {
            try
            {
                if (m_LiveDataContainer._frmTrendContainer != null)
                    m_LiveDataContainer._frmTrendContainer.ClearAssignedItems();

                if (m_LiveDataContainer._frmTrendContainer != null)
                    m_LiveDataContainer._frmTrendContainer.ClearAll();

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

                // If a trend container is already the active MDI child, the method returns without
                // changes. Otherwise the container is brought to the front, docked to fill, shown,
                // and m_GlobalVars is pushed to the discovery instance through UpdateGlobal.
                foreach (Form chForm in Application.OpenForms)
                {
                    if (chForm is frmTrendContainer && ActiveMdiChild == chForm)
                    {
                        return;
                    }
                }

                m_LiveDataContainer._frmTrendContainer.BringToFront();
                m_LiveDataContainer._frmTrendContainer.Dock = DockStyle.Fill;
                m_LiveDataContainer._frmTrendContainer.Show();
                m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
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
                // One textual live-data display serves both modes. IsGoose must be set before the
                // shared text handler runs so it shows GOOSE data. The report handler below sets
                // it to false.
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
                // Forwards to the annunciator panel handler with null args; any exception is
                // logged under this handler's name.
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
        /// Clicking the body of a split button opens its drop-down as well. The type check lets the
        /// handler be wired to other controls without a cast failure.
        /// </summary>
        private void ToolStripSplitButtonClick(object sender, EventArgs e)
        {

            try
            {
                if (sender is ToolStripSplitButton)
                {
                    ToolStripSplitButton trl = sender as ToolStripSplitButton;
                    trl.ShowDropDown();

                }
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

                // The IED IP dialog opens modally only when CheckForEnabledIEDsFromConfigFile
                // returns true. Otherwise a warning built from sRuntimeMsg is shown.
                if (CheckForEnabledIEDsFromConfigFile())
                {
                    frmSetIEDIP m_frmSetIED = new frmSetIEDIP(m_GlobalVars);
                    m_frmSetIED.ShowDialog();
                }
                else
                {
                    MessageBox.Show(sRuntimeMsg + ".", WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-configureRuntimeToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);

            }
        }

        /// <summary>
        /// Each time the main window is activated, the GOOSE configuration and file browser child
        /// forms refresh their controls, provided they exist.
        /// </summary>
        private void frmParent_Activated(object sender, EventArgs e)
        {
            try
            {
                if (m_frmGOOSEConfig != null)
                    m_frmGOOSEConfig.RefreshControl();

                if (m_frmFileBrws != null)
                    m_frmFileBrws.RefreshControl();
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
                // Front, dock and SelectedTabIndex 3 are applied every time. Show is skipped when
                // any frmGOOSEEditorMain is already among the open forms, so an open editor just
                // switches to that tab.
                m_frmGOOSEConfig.BringToFront();
                m_frmGOOSEConfig.Dock = DockStyle.Fill;
                m_frmGOOSEConfig.SelectedTabIndex = 3;

                foreach (Form chForm in Application.OpenForms)
                {
                    if (chForm is frmGOOSEEditorMain)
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
                // A new diagnosis dialog is built for each click and shown modally with the shared
                // global variables.
                frmDiagnosis m_frmDiagnosis = new frmDiagnosis(m_GlobalVars);
                m_frmDiagnosis.ShowDialog();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-diagnosticToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);

            }
        }

        private void tlStrpBtnViewLog_ButtonClick(object sender, EventArgs e)
        {

            try
            {
                if (sender is ToolStripSplitButton)
                {
                    ToolStripSplitButton trl = sender as ToolStripSplitButton;
                    trl.ShowDropDown();
                }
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
                // Forwards to the message-log view handler with null args; errors are logged under
                // this handler's name.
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

        private void mnuStrpStartGooseLog_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu caption holds the logging state: sStopGooseLog means logging is active.
                // That branch switches captions and images back to "start", sets
                // frmGooseLog.timerstatus to 0 and calls StopLogging. The other branch does the
                // reverse, with timerstatus 1. tlStrpbtnLog's image is shared with the runtime log
                // toggle, so it reflects whichever toggle was used last.
                if (mnuStrpStartGooseLog.Text == sStopGooseLog)
                {
                    mnuStrpStartGooseLog.Text = sStrtGooseLog;
                    mnuStrpStartGooseLog.ToolTipText = sStrtGooseLog;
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

        private void mnuStrpStartRuntimeLog_Click(object sender, EventArgs e)
        {

            try
            {
                // Same caption-as-state pattern as the GOOSE log toggle. Here the state is carried
                // into m_RuntimeConfigHelper.EnableRunTimeLog, and tlStrpbtnLog's image is
                // overwritten on both paths.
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
                {
                    ToolStripSplitButton trl = sender as ToolStripSplitButton;
                    trl.ShowDropDown();
                }
            }
            catch (Exception ex)
            {

                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpbtnLog_ButtonClick", ex.Message, AppLog.LogTypes.AppError);

            }
        }

        private void gooseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The GOOSE log item in the split menu reuses the same toggle, so both entries
                // stay in step through the shared caption.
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

        private void comtradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The Comtrade configuration dialog is available only while m_IsRuntimeRunning is
                // true. Each click builds a new dialog and keeps it in _frmComtrade.
                if (m_IsRuntimeRunning == false)
                {
                    MessageBox.Show(sComtradeMsg, WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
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
                // A new file-transfer dialog is built for each click and shown modally.
                frmFileTranfer m_frmFileTranfer = new frmFileTranfer(m_GlobalVars);
                m_frmFileTranfer.ShowDialog();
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
                // The language in use before the dialog is remembered. After the dialog closes,
                // the new selection is compared with it, and only a different value triggers the
                // culture update below.
                string sChosenLanCode = GStaticVars.sSelectedLanguageVal;
                frmSelectColor frmColor = new frmSelectColor(this, m_GlobalVars);
                frmColor.ShowDialog();
                if (!frmColor.m_sSelectedLanguage.Equals(sChosenLanCode))
                {
                    sLanCode = frmColor.m_sSelectedLanguage;
                    Cursor = Cursors.WaitCursor;
                    // The parent form's culture is applied first, then each child form that exists
                    // gets its own culture update. Children not yet created are skipped and need
                    // to read the culture when they are built.
                    SetCultureInfo(frmColor.m_sSelectedLanguage);

                    if (m_frmFileBrws != null)
                        m_frmFileBrws.SetCultureInfo();

                    if (m_frmGOOSEConfig != null)
                        m_frmGOOSEConfig.SetCultureInfo();

                    if (m_LiveDataContainer._frmTextualLiveDataDisplay != null)
                        m_LiveDataContainer._frmTextualLiveDataDisplay.SetCultureInfo();

                    if (m_frmGridConfig != null)
                        m_frmGridConfig.SetCultureInfo();

                    if (m_frmInstrumnt != null)
                        m_frmInstrumnt.SetCultureInfo();

                    if (m_frmAllLogs != null)
                        m_frmAllLogs.SetCulture();

                    if (m_LiveDataContainer._frmTrendContainer != null)
                        m_LiveDataContainer._frmTrendContainer.SetCultureInfo();

                    Cursor = Cursors.Default;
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

                // Answering No leaves everything untouched. After Yes, the IEC61850 folder under
                // AppDataPath is deleted with all contents and recreated empty.
                if (MessageBox.Show(m_sClearDataMsg1 + ".\n" + m_sClearDataMsg2, confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                Cursor = Cursors.WaitCursor;
                // Directory.Delete throws DirectoryNotFoundException for a missing folder, hence
                // the Exists check. CreateDirectory then always leaves an empty folder in place.
                if (Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                {
                    Directory.Delete(GStaticVars.AppDataPath + "\\IEC61850", true);
                }

                Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");
                Cursor = Cursors.Default;
                MessageBox.Show(m_sClearDataMsg3 + ".", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                // Any failure while clearing only restores the cursor. No message or log entry is
                // written, and the success message is not shown.
                Cursor = Cursors.Default;
            }
        }

        private void startItemNWCSetTool_Click(object sender, EventArgs e)
        {
            // Opens the network card dialog for GOOSE as a modal, top-most window. When
            // IsReadyToLoad is false after it closes, an error is shown.
            frmNetwrkCardConfig frmNetWrkcd = new frmNetwrkCardConfig(m_GlobalVars, "GOOSE");
            frmNetWrkcd.TopMost = true;
            frmNetWrkcd.ShowDialog();

            if (frmNetWrkcd.IsReadyToLoad == false)
            {
                string sParentErr = "Not found any network card to start scanning";
                try
                {
                    string sLanguageResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager resMessageMgr = new ResourceManager(sLanguageResource, typeof(frmParent).Assembly);
                    // The English text set above stays as the message if loading the localized
                    // resource throws, because the empty catch swallows the failure.
                    sParentErr = resMessageMgr.GetString("frmParentString4");
                }
                catch { }

                MessageBox.Show(sParentErr, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void startNetWSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startItemNWCSetTool_Click(null, null);
        }

        private void tlStrpBtnDiscovery_DropDownOpened(object sender, EventArgs e)
        {
            // Network card selection is disabled while discovery is running and re-enabled
            // otherwise, each time the drop-down opens.
            if (m_IsDiscovering == true)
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
            //Tab index set means the sequence of user will go to the required tab
            // when press the left or rigt key on tab page
            tbgFile.TabIndex = 0;
            tbgGOOSEMsg.TabIndex = 1;
            tbg61850Client.TabIndex = 2;
            tbgLivDat.TabIndex = 3;
            tbgLog.TabIndex = 4;
            tbgComtrade.TabIndex = 5;
            tbgPrefrnc.TabIndex = 6;
            tbgF6Inst.TabIndex = 7;
            tbgHelp.TabIndex = 8;
            tbgScan.TabIndex = 9;
            // The context menus attached here are the ones tabControlAdv1_SelectedIndexChanging
            // shows when the Scan or Save tab is clicked, in place of switching to those tabs.
            tbgScan.ContextMenuStrip = contextMenuStrpLog;
            tbgSave.ContextMenuStrip = contextMenuStripOptions;
        }
        public void refillLiveData()
        {
            // Delegates refilling of the live data items to the live data container.
            m_LiveDataContainer.refillLiveDataitems();
        }

        private void tabControlAdv1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            // Timers of the log and SV views stop on any tab change except to the Scan and Save
            // tabs, which only open a menu; only the SV tab restarts its timer below.
            if (tbcAdvMain.TabPages[args.NewSelectedIndex] != tbgScan && tbcAdvMain.TabPages[args.NewSelectedIndex] != tbgSave)
            {
                m_frmAllLogs.stopTimer();
                m_frmSVMain._frmSVConfigObj.setTimer(false);
            }
            // Unaccepted F6 instrument changes block leaving for any tab other than the F6 tab
            // itself. Yes discards them by clearing valueChanged; No cancels the tab switch and
            // stops further handling.
            if (m_GlobalVars.valueChanged && tbcAdvMain.TabPages[args.NewSelectedIndex] != tbgF6Inst)
            {
                string sMsg = "F6000 Instrument settings were changed but not accepted, do you want to discard them?";
                if (MessageBox.Show(sMsg, "F6 Instrument Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    m_GlobalVars.valueChanged = false;
                }
                else
                {
                    args.Cancel = true;
                    return;
                }
            }
            if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgScan)
            {
                // The Scan tab is never actually selected. Its menu opens at the bottom-right
                // corner of the tab just before it, and the switch is cancelled. For a previous
                // tab at X=200, Width=80, Y=0, Height=24, the menu appears at (280, 23).
                Rectangle r = tbcAdvMain.GetTabRect(args.NewSelectedIndex - 1);
                tbgScan.ContextMenuStrip.Show(tbcAdvMain, r.Width + r.X, r.Y + r.Height - 1);
                args.Cancel = true;
            }

            else if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgLivDat)
            {
                try
                {
                    // Live data grids and report data are refilled on every switch to this tab.
                    // Errors are logged under the textToolStripMenuItem_Click label.
                    m_LiveDataContainer.FillGridLiveDataItems();
                    m_LiveDataContainer.propertyGridCollapse();
                    m_LiveDataContainer.FillReportLiveData();
                }
                catch (Exception ex)
                {

                    m_GlobalVars._ApplicationLog.AddNewLog("MDI window-textToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
                }
            }
            else
                if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgUML)
                {
                    // The else-if chain runs at most one branch per switch. Each tab starts its
                    // own load or refresh: UML app load, SV timer restart, help file load, log tab
                    // refresh, 61850 refresh timer, or F6 settings read.
                    m_frmUML.loadUMLApp();
                }
            else
                    if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgSVMessages)
                    {
                        m_frmSVMain._frmSVConfigObj.setTimer(true);
                    }
            else
                        if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgSave)
                        {

                            // Same menu-in-place-of-tab behaviour as the Scan tab: the Save menu
                            // opens beside the preceding tab and the switch is cancelled.
                            Rectangle r = tbcAdvMain.GetTabRect(args.NewSelectedIndex - 1);
                            tbgSave.ContextMenuStrip.Show(tbcAdvMain, r.Width + r.X, r.Y + r.Height - 1);
                            args.Cancel = true;
                        }
            else
                        if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgHelp)
                        {
                            m_frmMainHelp.helpFileLoad();
                        }
            else
                            if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgLog)
                            {
                                m_frmAllLogs.tabControlAdv1_SelectedIndexChanged(null, null);
                            }
            #region 61850 client tab
            else
                                if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbg61850Client)
                                {
                                    m_frm61850.setRefreshTimer();
                                }
            #endregion //61850 client tab
            #region f6 instrument tab
            else
                                    if (tbcAdvMain.TabPages[args.NewSelectedIndex] == tbgF6Inst)
                                    {
                                        // Instrument settings are read again each time the F6 tab
                                        // is entered, which also applies after the discard prompt
                                        // above has cleared valueChanged.
                                        m_frmInstrumnt.GetInstrumentSettings();
                                    }

            #endregion //f6 instrument tab
        }
    }
}
