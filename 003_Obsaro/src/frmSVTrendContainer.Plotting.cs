/*
 * Drives the start, stop and hard-stop cycle of a Sampled Value trend plot and the stream groups
 * that feed it. One button moves through three states by comparing its caption with startBtnLbl,
 * stopBtnLbl and hardStopBtnLbl. Start validates the settings, empties the shared buffers in
 * m_GlobalVars, pushes the charts and groups from treeView into m_frmSVTrend and starts the
 * sniffer. Stop ends live scanning, or writes COMTRADE output for a PCAP source, and hard stop
 * forces reading to end. _timer polls the shared value-change lists and calls stopPlotting once
 * the configured period has passed, and getChartName and getChartFromPCAP add stream groups to
 * treeView for the next start.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq; 
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace Obsaro
{
    public partial class frmSVTrendContainer : Form
    {
        #region " Button Event's "

        /// <summary>
        /// Works as a three-state toggle keyed on the button caption, so the caption must only
        /// change through these branches. Any exception that escapes a branch is swallowed by the
        /// outer catch, and the UI stays in whatever state it had reached.
        /// </summary>
        public void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                statsLog.Items.Clear();
                if (btnAdd.Text == startBtnLbl)
                {
                    // plotFromPCAP starts true and is cleared just below for live capture. The
                    // live path then also needs the parent form's scanning flag to be set.
                    m_GlobalVars.plotFromPCAP = true;

                    if (!rBtnPCAP.Checked)
                    {
                        m_GlobalVars.plotFromPCAP = false;

                        // Walks three ParentForm levels up to frmParent. If the form is nested
                        // differently the cast throws, and the outer catch quietly ends the start.
                        if (!((frmParent)this.ParentForm.ParentForm.ParentForm).m_IsSVScanning)
                        {
                            string strMessage = "Please start Sample Value Scanning before a start plot.";
                            try
                            {
                                // The English fallback text stays in place unless the resource
                                // file and the key both resolve without throwing. The same pattern
                                // is used for every localized message in this file.
                                string path = GStaticVars.GetLanguageResourceFile("Message_Labels"); ;
                                var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                                strMessage = rm.GetString("frmSelectSVTrendContainerString7");
                            }
                            catch
                            { }


                            fillStatusLog(strMessage);
                            MessageBox.Show(strMessage, "SV Graph", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                   
                    // At least one configured series is needed before plotting can start.
                    if (lSeriesCount < 1)
                    {
                        MessageBox.Show(strPlotConfigError, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    displayList.Clear();
                    // Display names must pass displayNameValidation. On failure the message is
                    // logged and shown, and the start is abandoned.
                    if (!displayNameValidation())
                    {
                        string strMessage = "Series display name should be valid and unique, please verify display name";

                        try
                        {
                            string path = GStaticVars.GetLanguageResourceFile("Message_Labels"); ;
                            var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                            strMessage = rm.GetString("frmSelectSVTrendContainerString8");
                        }
                        catch
                        { }


                        fillStatusLog(strMessage);
                        MessageBox.Show(strMessage, "Series Name", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    try
                    {
                        // A previous COMTRADE thread is dealt with before a restart. Without
                        // logging it gets 50 ms to finish, is then aborted, and comtradeFilled is
                        // set. With logging on and output still unfinished, the user chooses
                        // between aborting it and cancelling the start.
                        if (stopComtradeThread != null)
                        {
                            if (!chkComtradeLog.Checked)
                            {
                                stopComtradeThread.Join(50);
                                stopComtradeThread.Abort();
                                comtradeFilled = true;
                            }
                            else if (!comtradeFilled)
                            {
                                string strMessage = "Comtrade file generation is still running, do you want abort file generation?";

                                try
                                {
                                    string path = GStaticVars.GetLanguageResourceFile("Message_Labels"); ;
                                    var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                                    strMessage = rm.GetString("frmSelectSVTrendContainerString9");
                                }
                                catch
                                { }

                                if (MessageBox.Show(strMessage, "Starting Graph Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    stopComtradeThread.Join(50);
                                    stopComtradeThread.Abort();
                                }
                                else
                                    return;
                            }
                        }


                    }
                    catch (ThreadAbortException ex)
                    {
                        // Only ThreadAbortException is caught here. Other exceptions from Join or
                        // Abort fall through to the outer catch and end the click.
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }

                    try
                    {
                        // The COMTRADE checkbox is locked from this point, even when a duration
                        // check below returns early.
                        chkComtradeLog.Enabled = false;
                        if (rdbContinuous.Checked)
                        {
                            // An empty duration is refused before parsing so the user gets the
                            // general valid-value message.
                            if (txtWindowDuration.Text == "")
                            {
                                MessageBox.Show(strValidValue, "Graph Window Duration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                txtWindowDuration.Focus();
                                fillStatusLog(strValidValue);
                                return;
                            }
                            // Text that is not a number is refused in the same way as a value
                            // out of range.
                            int windowDuration;
                            if (!int.TryParse(txtWindowDuration.Text, out windowDuration) || windowDuration < 1 || windowDuration > 2000)
                            {
                                // Example: "2500" parses but is above 2000 and is refused, while
                                // "1" and "2000" pass. The field strValue1_600 is overwritten with
                                // this text.
                                strValue1_600 = "Please enter window duration value between 1 and 2000";
                                MessageBox.Show(strValue1_600, "Graph Window Duration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                txtWindowDuration.SelectAll();
                                txtWindowDuration.Focus();
                                fillStatusLog(strValue1_600);
                                return;
                            }
                        }
                    }
                    catch(System.Exception ex)
                    {
                        // Failures in the duration checks are only logged, and the start continues
                        // past them.
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }

                    try
                    {
                        //Clear PCAP folder
                        if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\PCap"))
                        {
                            // Every file in Documents\Obsaro\PCap is deleted before a new run.
                            // Array.ForEach stops at the first file that cannot be deleted, and
                            // the catch leaves the remaining files in place.
                            Array.ForEach(Directory.GetFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\PCap"), delegate (string path) { File.Delete(path); });
                        } 
                    }
                    catch
                    { }

                    lblComtradeLog.Text = "";
                    
                    // Marks the configuration as changed, and the start time is recorded on the
                    // trend form.
                    m_bModified = true;
                    m_frmSVTrend.StartTime = DateTime.Now;

                    m_GlobalVars._SVPlottingStarted = true;
                    m_frmSVTrend.Continuous = rdbContinuous.Checked;
                    if (rdbContinuous.Checked)
                    {
                        m_frmSVTrend.WindowDurationInMilliSeconds = int.Parse(txtWindowDuration.Text);
                    }

                    m_frmSVTrend.clearSeries();
                    // The shared origin, value-change and loss buffers from the previous run are
                    // emptied before the charts are rebuilt, so the new plot starts with no
                    // leftover samples.
                    m_GlobalVars.SVOrginObjectList.Clear();
                    m_GlobalVars.ValueChangesList.Clear();
                    m_GlobalVars.ValueChangesList2.Clear();
                    m_GlobalVars.ValueChangesList3.Clear();
                    m_GlobalVars.ValueChangesList3.Clear();

                    // Charts and groups are read back from treeView, so the tree must hold the
                    // full configuration at this point. The COMTRADE and timestamp options are
                    // passed along with them.
                    m_frmSVTrend.UpdateCharts(this.GetChartsFromTreeView(), this.chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                    m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());

                    // Turns on live data display, which the trend form reads while plotting.
                    m_GlobalVars._DisplayLiveData = true;

                    // Example in trigger mode with 1 min, 10 s and lSeriesCount 8: 60000 +
                    // ((8/4)·10 + 2.5)·1000 = 82500 ms. Without trigger mode, 10 s gives (10 +
                    // 2.5)·1000 = 12500 ms. In both cases a 25 % margin of the seconds value is
                    // added.
                    if (rBtnTrigger.Checked)
                        stopTimer.Interval = Convert.ToDouble((minTxtPeriod.Value * 60 * 1000) + ((Convert.ToDecimal(lSeriesCount / 4) * secTxtPeriod.Value) + (25 * secTxtPeriod.Value / 100)) * 1000);
                    else
                        stopTimer.Interval = Convert.ToDouble((secTxtPeriod.Value + (25 * secTxtPeriod.Value / 100)) * 1000);

                    // EllapseTime is the reference the stop branch uses to compute how much data
                    // was buffered.
                    EllapseTime = System.DateTime.Now;

                    try
                    {
                        lblMessage.BeginInvoke((MethodInvoker)delegate ()
                        {
                            lblMessage.Text = "SV graph plot starting";
                        });
                        lblMessage.Visible = true;
                        fillStatusLog(lblMessage.Text);
                    }
                    catch
                    {
                    }

                    // With COMTRADE logging on, any running COMTRADE thread is aborted and joined,
                    // and the shared buffer is cleared, before a new start time is fixed.
                    if (chkComtradeLog.Checked)
                    {
                        if (stopComtradeThread != null)
                        {
                            try
                            {
                                stopComtradeThread.Abort();
                                System.Threading.Thread.Sleep(1);
                                stopComtradeThread.Join();
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            }
                        }
                        m_GlobalVars.m_ComTradeBuffer.Clear();

                        // When SV is recorded along with GOOSE, the shared start time is reused so
                        // both recordings share one origin. Otherwise this run sets that shared
                        // value itself.
                        if (!chkSValongGOOSE.Checked)
                        {
                            m_GlobalVars.commonComTradeStartTime = _ComTradeStartTime = System.DateTime.Now;
                        }
                        else
                        {
                            _ComTradeStartTime = m_GlobalVars.commonComTradeStartTime;
                        }

                        lblStartTime.Text = _ComTradeStartTime.ToString("dd/MM/yyyy,hh:mm:ss.ffff");

                        // ComtradStopped tells stopPlotting that COMTRADE output from this run
                        // still needs its folder and file name prepared.
                        ComtradStopped = true;

                        lblComtradeLog.Visible = true;
                        btnComtrade.Enabled = false;
                        btnSVLog.Enabled = false;
                        lblComtradeLog.Text = "Comtrade log running...";
                    }
                    // _timer starts polling the value-change lists from here until _timer_Tick or
                    // a stop branch disables it.
                    _timer.Enabled = true;
                    btnAdd.Text = stopBtnLbl;
                    btnGoose.Visible = false;
                    btnAdd.Image = global::Obsaro.Properties.Resources.stopPlot;
                    m_frmSVTrend.EnableChartUpdate(true);
                    // Example: 1 min 10 s with streamRange 4000 passes 10·4000 = 40000 as the
                    // sample count and 70 as the total seconds. Only the seconds field enters the
                    // sample count.
                    m_frmSVTrend.StartUpdateTrend(m_GlobalVars.commonComTradeStartTime, Convert.ToInt32(secTxtPeriod.Value) * streamRange, Convert.ToInt32((minTxtPeriod.Value * 60) + secTxtPeriod.Value), (int)linFreq.Value, chkPhasor.Checked);
                    m_GlobalVars.SVSmplRate = streamRange;
                    // If startSniffer returns false, only the caption and image go back to start.
                    // The method then returns before the settings panel is collapsed and the
                    // controls are locked.
                    if (!startSniffer())
                    {
                        btnAdd.Text = startBtnLbl;
                        btnAdd.Image = global::Obsaro.Properties.Resources.start;
                        return;
                    }
                    // Setting the flag to true and then calling the header handler makes
                    // settingsHide hide the panel. settingsHide then flips the flag to false, so
                    // the next header click shows the panel again.
                    m_bSettingsDisplayed = true;
                    lblSettingHead_Click(null, null); 
                    m_GlobalVars.SVLossObjLst.Clear();
                    // Configuration controls stay disabled while plotting, so the charts pushed to
                    // the trend form cannot change mid-run.
                    btnSVGrp.Enabled = false;
                    btnAddChart.Enabled = false;
                    btnAddSeries.Enabled = false;
                    btnDeleteChart.Enabled = false;
                    cmbFileName.Enabled = false;
                    btnAddNewFile.Enabled = false;
                    btnFileDelete.Enabled = false;
                    rdbContinuous.Enabled = false;
                    rdbFitWindow.Enabled = false;
                    txtWindowDuration.Enabled = false;
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                    panel3.Enabled = false;
                    propertyGrid.Enabled = false;
                    txtWindowDuration.Visible = true;
                    txtWindowDuration.Enabled = false;
                    lblWindowDur.Visible = true;
                    lblStartTime.Visible = true;
                    lblStartTime.Text = "Start Time: " + m_frmSVTrend.trendPresentTime.ToString();
                }
                else if (btnAdd.Text == stopBtnLbl)
                {
                    fillStatusLog("SV plot stopping");

                    // The SV log button is offered only when the loss list holds entries.
                    if (m_GlobalVars.SVLossObjLst.Count > 0)
                    {
                        btnSVLog.Enabled = true;
                    }

                    if (!rBtnPCAP.Checked)
                    {
                        // For live capture, a successful stopScanning moves the button into the
                        // hard-stop state. Plotting carries on until the buffered data is drained.
                        if (m_GlobalVars.m_SVScanInstnce.stopScanning(rBtnTrigger.Checked))
                        {
                            _timer.Enabled = stopTimer.Enabled = false;
                            btnAdd.Text = hardStopBtnLbl;
                            btnAdd.Image = global::Obsaro.Properties.Resources.hardStop;
                            lblMessage.BeginInvoke((MethodInvoker)delegate ()
                            {
                                lblMessage.Text = "Graph plotting continue till SV data buffer gets empty";
                            });
                            fillStatusLog(lblMessage.Text);  
                            lblMessage.Visible = true;

                            // The buffered duration is capped at the seconds setting. Example:
                            // with 10 s and 14.2 s elapsed, "10 s" is shown. With 6.4 s elapsed,
                            // 6400 ms is rounded to "6 s".
                            lblMaxTime.BeginInvoke((MethodInvoker)delegate ()
                            {
                                string time = "";
                                DateTime dataRecTime = DateTime.Now;
                                TimeSpan ts = dataRecTime.Subtract(EllapseTime);

                                if (ts.TotalMilliseconds > Convert.ToDouble(secTxtPeriod.Value * 1000))
                                {
                                    time = (secTxtPeriod.Value * 1000).ToString();
                                }
                                else
                                    time = System.DateTime.Now.Subtract(EllapseTime).TotalMilliseconds.ToString();

                                lblMaxTime.Text = "Total graph plotting buffer size : " + Math.Round((Convert.ToDecimal(time) / 1000), 0).ToString() + " s";
                            });
                        }
                    }
                    else
                    {
                        _timer.Enabled = stopTimer.Enabled = false;
                        // For a PCAP source, reading stops and COMTRADE output is produced from
                        // the file named in txtFile.
                        m_GlobalVars.m_SVScanInstnce.stopPCAPSVFromFile(); 
                        
                        pCapFileName = cmbFileName.Text + "_SV_" + m_GlobalVars.commonComTradeStartTime.ToString("yyyy") + m_GlobalVars.commonComTradeStartTime.ToString("MM") +
                                     m_GlobalVars.commonComTradeStartTime.ToString("dd") + "T" + m_GlobalVars.commonComTradeStartTime.ToString("HH") + m_GlobalVars.commonComTradeStartTime.ToString("mm") + m_GlobalVars.commonComTradeStartTime.ToString("ss");

                        binFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile\\" + pCapFileName + "\\";
                        if (!Directory.Exists(binFolderPath))
                        {
                            Directory.CreateDirectory(binFolderPath);
                        }
                        // Waits one second after creating the folder before startSVComtrade is
                        // called. btnAdd is left disabled afterwards.
                        System.Threading.Thread.Sleep(1000);
                        m_GlobalVars.m_SVScanInstnce.startSVComtrade(txtFile.Text.Trim(), pCapFileName, binFolderPath);
                        btnAdd.Text = startBtnLbl;
                        btnAdd.Image = global::Obsaro.Properties.Resources.start;
                        btnAdd.Enabled = false;

                        // A false flag makes settingsHide show the settings panel again, and the
                        // flag then ends as true.
                        m_bSettingsDisplayed = false;
                        lblSettingHead_Click(null, null);
                    } 
                }
                else if (btnAdd.Text == hardStopBtnLbl)
                {
                    try
                    {
                        fillStatusLog("Hard stop happened");

                        _timer.Enabled = stopTimer.Enabled = false;

                        if (m_GlobalVars.SVLossObjLst.Count > 0)
                        {
                            btnSVLog.Enabled = true;
                        }

                        btnGoose.Visible = true;

                        // startProcess false is also one of the conditions _timer_Tick treats as
                        // the end of plotting.
                        m_frmSVTrend.startProcess = false;
                        m_GlobalVars.ValueChangesList.Clear();
                        m_GlobalVars.ValueChangesList2.Clear();
                        m_GlobalVars.ValueChangesList3.Clear();

                        // When HardStopSVReading returns true, COMTRADE output is built either
                        // from a .PCAP file inside the new folder (live source) or from the file
                        // in txtFile (PCAP source). Otherwise all settings are reset.
                        if (m_GlobalVars.m_SVScanInstnce.HardStopSVReading(rBtnTrigger.Checked))
                        {
                            pCapFileName = cmbFileName.Text + "_SV_" + m_GlobalVars.commonComTradeStartTime.ToString("yyyy") + m_GlobalVars.commonComTradeStartTime.ToString("MM") +
                                                   m_GlobalVars.commonComTradeStartTime.ToString("dd") + "T" + m_GlobalVars.commonComTradeStartTime.ToString("HH") +
                                                     m_GlobalVars.commonComTradeStartTime.ToString("mm") + m_GlobalVars.commonComTradeStartTime.ToString("ss");

                            binFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile\\" + pCapFileName + "\\";
                            if (!Directory.Exists(binFolderPath))
                            {
                                Directory.CreateDirectory(binFolderPath);
                            }
                            System.Threading.Thread.Sleep(1000);
                            if (!rBtnPCAP.Checked)
                                m_GlobalVars.m_SVScanInstnce.startSVComtrade(binFolderPath + pCapFileName + ".PCAP", pCapFileName, binFolderPath);
                            else
                                m_GlobalVars.m_SVScanInstnce.startSVComtrade(txtFile.Text.Trim(), pCapFileName, binFolderPath);
                            btnAdd.Text = startBtnLbl;
                            btnAdd.Image = global::Obsaro.Properties.Resources.start;
                            btnAdd.Enabled = false;
                        }
                        else
                        {
                            fillStatusLog("Reset Sampled Value plotting");
                            System.Threading.Thread.Sleep(10);
                            resetSettings();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Runs even after an exception: the settings panel is shown again and the
                        // GOOSE button is hidden.
                        m_bSettingsDisplayed = false;
                        lblSettingHead_Click(null, null);
                        btnGoose.Visible = false;
                    }
                }
            }
            catch
            {
            }   
        }
      
        /// <summary>
        /// Ends a plot. _timer_Tick calls it once the trend finishes or the period runs out. It
        /// unlocks the data-item controls, prepares COMTRADE naming when this run logged COMTRADE
        /// data, and then calls resetSettings.
        /// </summary>
        public void stopPlotting()
        {
            try
            {
                 btnAddDataItem.Enabled = true;
                syncGrdCtrlItemList.Enabled = true;
                m_GlobalVars._SVPlottingStarted = false;
                _timer.Enabled = false;

                
                if (m_GlobalVars.SVLossObjLst.Count > 0)
                {
                    btnSVLog.Enabled = true;
                }

                // Clearing ComtradStopped makes this branch run once per start. comtradeFilled is
                // set false inside it, so the final block after resetSettings only acts when this
                // branch was skipped.
                if (chkComtradeLog.Checked && ComtradStopped)
                {
                    ComtradStopped = false;
                    btnComtrade.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    DateTime temp = System.DateTime.Now;
                    comtradeFilled = false;
                    string binFolderPath = "";

                    try
                    {
                        if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro"))
                        {
                            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro");
                        }
                        if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile"))
                        {
                            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile");
                        }
                        // Example: file "Test" stopped at 14:05:09 gives
                        // "Test_SV_yyyyMMddT140509.dat" with the date digits filled in, stored in
                        // Documents\Obsaro\ComtradeFile.
                        saveFileName = cmbFileName.Text + "_SV_" + temp.ToString("yyyy") + temp.ToString("MM") +
                                                    temp.ToString("dd") + "T" + temp.ToString("HH") + temp.ToString("mm") + temp.ToString("ss") + ".dat";
                        binFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile";

                        if (chkComFEDE.Checked)
                        {
                            saveFileName = temp.ToString("yyyy") + temp.ToString("MM") +
                                                    temp.ToString("dd") + "T" + temp.ToString("HH") + temp.ToString("mm") + temp.ToString("ss") + ".dat";

                            binFolderPath = binFolderPath + "\\" + cmbFileName.Text;
                            if (!Directory.Exists(binFolderPath))
                            {
                                Directory.CreateDirectory(binFolderPath);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }

                    this.lblMessage.BringToFront();
                    btnComtrade.Enabled = true;
                    if (m_GlobalVars.SVLossObjLst.Count > 0)
                    {
                        btnSVLog.Enabled = true;
                    }
                    this.Cursor = Cursors.Default;
                }

                resetSettings();

                // The COMTRADE viewer button is re-enabled after the reset only when
                // comtradeFilled is still true here.
                if (comtradeFilled)
                {
                    btnComtrade.Enabled = true;
                    if (m_GlobalVars.SVLossObjLst.Count > 0)
                    {
                        btnSVLog.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the status label through Invoke, so it can be called from worker threads. It blocks
        /// the caller until the UI thread has applied the text. Failures such as a missing window
        /// handle are only logged.
        /// </summary>
        public void statusDisplay(string statusString)
        {
            try
            {
                lblMessage.Invoke((MethodInvoker)delegate ()
                {
                    lblMessage.Text = statusString;
                });

            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the writing message on the UI thread and stores the output path in
        /// strComtradeFileName by joining folder and file name with a backslash. Each step logs its
        /// own failure, so the second step still runs if the first fails.
        /// </summary>
        private void stopComtrade(string strFileName, string strFolderPath, string cmbName, DateTime dtStopTime, string lineFreq)
        {
            try
            {

                try
                {
                    lblMessage.Invoke((MethodInvoker)delegate ()
                    {
                        lblMessage.Text = "Writing Comtrade file..";
                    });
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }

                try
                {
                    strComtradeFileName = strFolderPath + "\\" + strFileName;
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch
            {
            }
        }
        #endregion " Button Event's "

        /// <summary>
        /// Returns the container to an empty configuration. It stops any COMTRADE thread after a
        /// 100 ms grace period and clears the tree, group and range lists and counters. It also
        /// passes an empty chart list so the trend form drops its charts. Resetting groupIndex to 0
        /// frees the three-stream limit in getChartName again.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                clearChartConfig();
                m_GlobalVars._ActivateSVTrendFile = string.Empty;

                if (stopComtradeThread != null)
                {
                    try
                    {
                        stopComtradeThread.Join(100);
                        stopComtradeThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }

                m_SelectedSVItem = null;
                txtDataItem.Text = string.Empty;
                cmbFileName.Items.Clear();
                treeView.Nodes.Clear();
                txtFileName.Text = "";
                groupIndex = 0;
                streamRange = 0;
                groupList.Clear();
                rangeList.Clear();
                propertyGrid.SelectedObject = null;
                m_frmSVTrend.UpdateCharts(new List<DChart>(), chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                lSeriesCount = 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables stopTimer, whose Interval was last set by the start branch of btnAdd_Click.
        /// </summary>
        public void startTimer()
        {
            stopTimer.Enabled = true;
        }

        #region Timer events

        /// <summary>
        /// Polls the three shared value-change lists. While they are empty it shows a waiting
        /// message once the check against packtRecevMS passes. While data flows, it stops the plot
        /// once the trend span exceeds the configured period or the trend form reports startProcess
        /// as false.
        /// </summary>
        private void _timer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if ((m_GlobalVars.ValueChangesList.Count + m_GlobalVars.ValueChangesList2.Count + m_GlobalVars.ValueChangesList3.Count) == 0)
                {
                    if (System.DateTime.Now.Millisecond - m_GlobalVars.packtRecevMS > 500)
                    {
                        lblMessage.Text = "Waiting for Sample Values..";
                    }
                }
                else
                {
                    // The waiting text is cleared as soon as values arrive, but other status text
                    // is left alone.
                    if (lblMessage.Text == "Waiting for Sample Values..")
                        lblMessage.Text = "";

                    double maxLimit;

                    // Example: 2 min 30 s gives 150 s, and 0 min 30 s gives 30 s.
                    if (minTxtPeriod.Value != 0)
                        maxLimit = Convert.ToDouble(minTxtPeriod.Value * 60) + Convert.ToDouble(secTxtPeriod.Value);
                    else
                        maxLimit = Convert.ToDouble(secTxtPeriod.Value);

                    lblElapsedTime.Visible = true;
                    lblTime.Visible = true;
                    lblStartTime.Visible = true;
                    // Returns while trendStartTime still holds the 01/01/1900 value, because no
                    // elapsed span can be measured yet.
                    if (m_frmSVTrend.trendStartTime == DateTime.Parse("01/01/1900"))
                        return;

                    lblElapsedTime.Text = "";

                    if (!m_frmSVTrend.startProcess || (m_frmSVTrend.trendPresentTime - m_frmSVTrend.trendStartTime).TotalSeconds > maxLimit)
                    {
                        _timer.Enabled = false;

                        // The three chart progress counters are zeroed before stopPlotting so the
                        // next run starts from zero.
                        m_frmSVTrend.chartProcess1 = m_frmSVTrend.chartProcess2 = m_frmSVTrend.chartProcess3 = 0;

                        
                        lblElapsedTime.Visible = false;
                        lblTime.Visible = false;
                        lblStartTime.Visible = false;

                        stopPlotting();
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors go to the application log under a COMTRADE tick label, not to LogUtils.
                m_GlobalVars._ApplicationLog.AddNewLog("Comtrade- _timer_Tick", ex);
            }
        }
        #endregion

        /// <summary>
        /// Opens the external ComtradeReader on a COMTRADE folder. Already-running readers are
        /// offered for closing first. When the status label reports a generated file, the folder is
        /// derived from pCapFileName. Otherwise the root ComtradeFile folder is passed.
        /// </summary>
        private void btnComtrade_Click(object sender, EventArgs e)
        {
            try
            {
                string strComArg = "";

                killProcess("ComtradeReader");

                strComArg = string.Empty;
                if (lblMessage.Text.Contains("COMTRADE File Generated"))
                {

                    strComArg = lblMessage.Text;
                    // Example: "Run_SV_x_Data.CFG" becomes "Run_SV_x", and "Run.CFG" becomes
                    // "Run". The "_Data.CFG" suffix is checked first so it is removed whole, not
                    // just its ".CFG" part.
                    if (pCapFileName.Contains("_Data.CFG"))
                    {
                        strComArg = pCapFileName.Replace("COMTRADE File Generated :", "").Trim().Replace("_Data.CFG", "").Trim();
                    }
                    else
                    {
                        strComArg = pCapFileName.Replace("COMTRADE File Generated :", "").Trim().Replace(".CFG", "").Trim();
                    }
                }               

                string folPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile\\" + strComArg;
                // The folder path is wrapped in quotes so a path containing spaces reaches the
                // reader as a single argument.
                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "ComtradeReader.exe"), "\"" + folPath + "\"");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds processes by name and asks once before killing all of them. Answering No leaves
        /// them running, and the caller still starts a new reader. If killing one process throws,
        /// the loop ends and the error is logged.
        /// </summary>
        private void killProcess(string prcoName)
        {
            try
            {
                Process[] prcList;

                prcList = Process.GetProcessesByName(prcoName);

                if (prcList.Length > 0)
                {
                    DialogResult result;
                    string strMessage = "ComtradeViewer is already running, do you want to close previous ComtradeViewers?";
                    try
                    {
                        string path = GStaticVars.GetLanguageResourceFile("Message_Labels"); ;
                        var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                        strMessage = rm.GetString("frmSelectSVTrendContainerString10");
                    }
                    catch
                    { }

                    result = MessageBox.Show(strMessage, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (Process prc in prcList)
                        {
                            prc.Kill();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void lblSettingHead_Click(object sender, EventArgs e)
        {
            settingsHide(m_bSettingsDisplayed);
        }

        /// <summary>
        /// true hides the settings panel and enlarges the chart area. false shows the panel at
        /// fixed sizes and turns scrolling on. In both cases m_bSettingsDisplayed is inverted and
        /// the trend redrawn, so callers set the flag to the state that should be toggled away from
        /// before calling.
        /// </summary>
        private void settingsHide(bool lValue)
        {
            if (lValue == true)
            {
                tblSettingPnl.Visible = false;
                tblSettingPnl.Refresh();
                splitContainer1.SplitterDistance = 460;
                lblSettingHead.Image = global::Obsaro.Properties.Resources.UpArr1;
                panel1.AutoScroll = false;
                lblMaxTime.Visible = false;
            }
            else
            {
                tblSettingPnl.Visible = true;
                tblSettingPnl.Height = 325;
                tblSettingPnl.Refresh();
                splitContainer1.SplitterDistance = 135;
                splitContainer2.SplitterDistance = 347;
                splitContainer2.Height = 442;
                splitContainer1.Height = 585;
                lblSettingHead.Image = global::Obsaro.Properties.Resources.DownArr1;
                panel1.AutoScroll = true;
                lblMaxTime.Visible = true;
            }
            m_bSettingsDisplayed = !m_bSettingsDisplayed;
            m_frmSVTrend.UpdateTrend();
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving needs at least one group node in the tree. Otherwise a warning is shown
                // and nothing is written.
                if (treeView.Nodes.Count == 0)
                {
                    MessageBox.Show(sMinTrendSaveMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The trend configuration is saved through the GOOSE configuration form's project
                // file writer, and the modified flag is cleared afterwards.
                frmParent.m_frmGOOSEConfig.CreateGOOSEProjectFile(false, true);
                m_bModified = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmSVTrendContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops trend updates when the container closes so the trend form no longer updates
            // through it.
            m_frmSVTrend.StopUpdateTrend(this);
        }

        private void btnSVGrp_Click(object sender, EventArgs e)
        {
            getChartName();
        }

        /// <summary>
        /// Adds a stream group chosen from PCAP data in pCapLst. Unlike getChartName, it has no
        /// three-stream limit, and the group name carries no MAC suffix. Any exception is
        /// swallowed, and if adding the svID to groupList throws, the method returns without adding
        /// a node.
        /// </summary>
        private void getChartFromPCAP()
        {
            try
            {
                if (cmbFileName.SelectedIndex == -1)
                {
                    MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbFileName.Focus();
                    return;
                }

                if (groupIndex > 0)
                {
                    // Existing group indices are refreshed before a new group is numbered.
                    updateGroupIndex();
                }

                string str = "";
                SVHelper.PCAPSV_Struct SVObj = new SVHelper.PCAPSV_Struct();
                frmSVGroup frmSVGrp = new frmSVGroup(m_GlobalVars, groupList, pCapLst);

                if (frmSVGrp.ShowDialog() == DialogResult.OK)
                {
                    SVObj = frmSVGrp.m_SVPCAPStruct;
                    try
                    {
                        groupList.Add(SVObj.svID);
                    }
                    catch
                    {
                        return;
                    }
                }
                else
                    return;

                // Example: svDataset "LD1/LLN0$DS" with svID "S1" gives "LD1.S1". A dataset
                // without '/' uses the svID alone.
                string[] words = SVObj.svDataset.Split('/');
                if (words.Length > 1)
                {
                    str = words[0] + "." + SVObj.svID;
                }
                else
                {
                    str = SVObj.svID; 
                }

                if (str == null)
                    return;

                // A group whose name is already charted is refused with a warning, and no node is
                // added.
                if (isChartAdded(str))
                {
                    string strMessage = "Group name is already added.";
                    try
                    {
                        string path = GStaticVars.GetLanguageResourceFile("Message_Labels");  
                        var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                        strMessage = rm.GetString("frmSelectSVTrendContainerString11");
                    }
                    catch
                    { }

                    MessageBox.Show(strMessage, "SV Graph", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                TreeNode UITreeNode = new TreeNode();
                DGroup cgroup;

                UITreeNode.Text = UITreeNode.Name = str;

                cgroup = new DGroup();

                cgroup.GroupName = cgroup.DisplayName = str;
                // groupIndex is incremented first, so group indices start at 1.
                groupIndex++;
                cgroup.GroupIndex = groupIndex;
                cgroup.MACAddress = SVObj.sMAC;
                // The DGroup object travels in the node's Tag, which is where
                // GetGroupsFromTreeView-style readers find it. Image index 2 marks the node as a
                // group.
                UITreeNode.Tag = cgroup;
                UITreeNode.ImageIndex = 2;
                UITreeNode.SelectedImageIndex = 2;
                treeView.Nodes.Add(UITreeNode);
                // The new node is selected so that it becomes the current item in the tree.
                treeView.SelectedNode = treeView.Nodes[treeView.Nodes.Count - 1];
            }
            catch
            {}
        }

        /// <summary>
        /// Adds a live stream group, allowing at most three at a time. The dialog's chosen dataset
        /// gives a name in the form "&lt;logical device&gt;.&lt;svID&gt;_&lt;source MAC&gt;", which
        /// is stored on a new tree node together with a numbered DGroup.
        /// </summary>
        private void getChartName()
        {
            if (cmbFileName.SelectedIndex == -1)
            {
                MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbFileName.Focus();
                return;
            }

            // groupIndex counts the groups added since the last ClearAll, so a fourth add is
            // refused until it is reset.
            if (groupIndex >= 3)
            {
                MessageBox.Show("User can configure upto three streams at a time", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (groupIndex > 0)
            {
                updateGroupIndex();
            }

            string str = "";
            SVDataSet SVObj = null;            
            frmSVGroup frmSVGrp = new frmSVGroup(m_GlobalVars, groupList, rBtnPCAP.Checked);

            if (frmSVGrp.ShowDialog() == DialogResult.OK)
            {
                SVObj = frmSVGrp.SelectedSVDataSet;
                // groupList records the svID joined to the source MAC, so the same svID from two
                // sources counts as two streams.
                groupList.Add(SVObj.svID + "_" + SVObj.SourceMACAdd);
            }
            else
                return;

            string[] words = SVObj.DatSet.Split('/');
            if (words.Length > 1)
            {
                str = words[0] + "." + SVObj.svID;
            }
            else
            {
                str = SVObj.svID;
            }

            if (str == null)
                return;

            // Example: DatSet "LD1/LLN0$DS" with svID "S1" gives "LD1.S1", and the source MAC is
            // then appended after an underscore.
            str = str + "_" + SVObj.SourceMACAdd;

            if (isChartAdded(str))
            {
                string strMessage = "Group name is already added.";
                try
                {
                    string path = GStaticVars.GetLanguageResourceFile("Message_Labels");  
                    var rm = new System.Resources.ResourceManager(path, typeof(frmParent).Assembly);

                    strMessage = rm.GetString("frmSelectSVTrendContainerString11");
                }
                catch
                { }

                MessageBox.Show(strMessage, "SV Graph", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TreeNode UITreeNode = new TreeNode();
            DGroup cgroup;

            UITreeNode.Text = UITreeNode.Name = str;

            cgroup = new DGroup();

            cgroup.GroupName = cgroup.DisplayName = str;
            groupIndex++;
            cgroup.GroupIndex = groupIndex;
            // The group keeps the source MAC so its samples can be matched to this stream.
            cgroup.MACAddress = SVObj.SourceMACAdd;
            UITreeNode.Tag = cgroup;
            UITreeNode.ImageIndex = 2;
            UITreeNode.SelectedImageIndex = 2;
            treeView.Nodes.Add(UITreeNode);
            treeView.SelectedNode = treeView.Nodes[treeView.Nodes.Count - 1];
        }
    }
}
