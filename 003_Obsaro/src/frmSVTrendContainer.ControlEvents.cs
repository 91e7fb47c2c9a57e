/*
 * Handles the control events of the trend container form. On load it sets up the status log list
 * view and, for English, tooltips. The handlers keep the plotting options consistent with each
 * other: PCAP or live source, trigger or instant mode, Comtrade logging and sample-count
 * alignment. Most handlers mark the graph configuration as changed through m_bModified. Browsing a
 * PCAP file stops any live SV scan and rebuilds the shared SV dataset collection in m_GlobalVars.
 * Stopping goes through btnAdd_Click, which HardStopPlotting marshals onto the UI thread and
 * stopTimer reaches through the scan instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using System.Timers;

namespace Obsaro
{
    /// <summary>
    /// Nested, within Sampled Value form
    /// Depends on Graphing option selection in frmSVTrend
    /// i.e. 6 form for 6 series or 4 forms for 4 series
    /// </summary>
    public partial class frmSVTrendContainer : Form
    {
        /// <summary>
        /// Handlers of this type receive the affected SVDataSet as their only argument.
        /// </summary>
        public delegate void DiscoverConfigChangeEventHandler(SVDataSet svDataSet);

        /// <summary>
        /// resets the group index of the first tree node
        /// </summary>
        private void updateGroupIndex()
        {
            // Does nothing for an empty tree or when the first node's Tag holds something other
            // than a DGroup, so the cast below cannot yield null.
            if (treeView.Nodes.Count > 0 && treeView.Nodes[0].Tag is DGroup)
            {
                DGroup group = treeView.Nodes[0].Tag as DGroup;
                group.GroupIndex = 0;
                treeView.Nodes[0].Tag = group;
            }
        }

        /// <summary>
        /// loads the form, updates tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSVTrendContainer_Load(object sender, EventArgs e)
        {
            // Tooltip texts are English literals, so they are attached only when the selected
            // language value is "EN".
            if (GStaticVars.sSelectedLanguageVal == "EN")
                setToolTips();

            // Any exception during column setup is swallowed so the form still loads.
            try
            {
                statsLog.View = View.Details;
                statsLog.GridLines = true;
                statsLog.FullRowSelect = true;
                statsLog.Columns.Add("Timestamp", 250);
                statsLog.Columns.Add("Status", 575);
                // A third column, if one exists, is hidden by giving it zero width, so only the
                // 250 and 575 pixel columns show.
                if (statsLog.Columns.Count > 2)
                {
                    statsLog.Columns[2].Width = 0;
                }
            }
            catch
            { }
            // Fixes the splitter at 135 pixels after load, whatever the designer set.
            splitContainer1.SplitterDistance = 135;
        }


        private void setToolTips()
        {
            // Each call creates a new ToolTip; delays are in milliseconds, so a tip appears after
            // 1 s and disappears after 5 s.
            ToolTip toolTip = new ToolTip();
            toolTip.UseFading = true;
            toolTip.UseAnimation = true;
            toolTip.IsBalloon = true;
            toolTip.ShowAlways = true;
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.SetToolTip(txtFileName, "Enter new file name");
            toolTip.SetToolTip(btnFilenameOk, "Click OK to add new file");
            toolTip.SetToolTip(cmbFileName, "Select file name from the list");
            toolTip.SetToolTip(txtWindowDuration, "Enter graph plotting window duration in milliseconds, maximum duration is 2000ms");
            toolTip.SetToolTip(rBtnTimeStamp, "Graph plotting with data source time");
            toolTip.SetToolTip(rBtnArrivalTime, "Graph plotting with data arrival time");
            toolTip.SetToolTip(chkIntegrity, "Click to include GOOSE retransmission");
            toolTip.SetToolTip(chkComtradeLog, "Click to log to Comtrade file after graph plotting");
            toolTip.SetToolTip(minTxtPeriod, "Stop graph plotting time: minute value");
            toolTip.SetToolTip(secTxtPeriod, "Stop graph plotting time: second value, maximum plot time is 15 sec");
            toolTip.SetToolTip(btnAdd, "Click to Start/ Stop graph plotting");
            toolTip.SetToolTip(btnComtrade, "Click to load Comtrade viewer with generated Comtrade file");
        }

        #region "Event Handlers"

        /// <summary>
        /// handler function to open SV log viewer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSVLog_Click(object sender, EventArgs e)
        {
            frmSVLog frmSVLogInst = new frmSVLog(m_GlobalVars);
            frmSVLogInst.ShowDialog();
        }

        /// <summary>
        /// enables or disables graph naming section
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditName_Click(object sender, EventArgs e)
        {
            // Renaming needs a selected graph; with no selection (index -1) the click does
            // nothing.
            if (cmbFileName.SelectedIndex != -1)
            {
                cmbFileName.Visible = false;
                gbGraphName.Visible = true;
                // Unsaved changes to a graph not loaded from file are written out before the name
                // is edited, and a pending save is flagged globally.
                if (!loadFromFile && m_bModified)
                {
                    ///Saving Scans
                    writeToFile(true, false, true);
                    m_GlobalVars._FileSavingPending = true;
                }
                // Labels the OK button "Edit" and prefills the text box with the current name.
                btnFilenameOk.Text = "Edit";
                txtFileName.Text = cmbFileName.Text;
                txtFileName.Focus();
            }
        }

        /// <summary>
        /// starts SV along with GOOSE only when series are present
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSValongGOOSE_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is cleared first and set only when the box is checked and at least one
            // series exists. Otherwise the box is unchecked, which raises this handler once more
            // with Checked false and only clears the flag again.
            m_GlobalVars.startalongwithGOOSE = false;
            if (chkSValongGOOSE.Checked && lSeriesCount > 0)
                m_GlobalVars.startalongwithGOOSE = true;
            else
                chkSValongGOOSE.Checked = false;
            m_bModified = true;
        }

        private void chkComtradeLog_CheckedChanged(object sender, EventArgs e)
        {
            // The FEDE option is usable only with Comtrade logging; unchecking logging also clears
            // it.
            chkComFEDE.Enabled = true;
            if (!chkComtradeLog.Checked)
            {
                chkComFEDE.Enabled = false;
                chkComFEDE.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Can be called from a non-UI thread: every control change goes through Invoke. It first
        /// runs btnAdd_Click with the button showing the stop label. For a PCAP source that single
        /// stop is all. For live capture it waits 10 ms, runs the click again with the hard-stop
        /// label, then reports Comtrade generation in the label and status log. Exceptions are
        /// swallowed.
        /// </summary>
        public void HardStopPlotting()
        {
            try
            {
                this.Invoke(new Action(() => { btnAdd.Enabled = false; btnAdd.Text = stopBtnLbl; }));
                this.Invoke(new Action(() => { btnAdd_Click(null, null); }));

                if (rBtnPCAP.Checked)
                    return;

                System.Threading.Thread.Sleep(10);
                this.Invoke(new Action(() => { btnAdd.Text = hardStopBtnLbl; btnAdd_Click(null, null); }));
                try
                {
                    // The label is updated asynchronously and then synchronously with the same
                    // text before that text is passed to fillStatusLog.
                    lblMessage.BeginInvoke(new MethodInvoker(() => { lblMessage.Text = "COMTRADE generation started"; lblMessage.Visible = true; }));
                    lblMessage.Invoke(new MethodInvoker(() => { lblMessage.Text = "COMTRADE generation started"; }));
                    fillStatusLog(lblMessage.Text);
                }
                catch { }

            }
            catch { }
        }

        /// <summary>
        /// Called when scanning has stopped; restores the form's default settings.
        /// </summary>
        internal void ScanningStopped_HardStopPlotting()
        {
            resetSettings();
        }

        /// <summary>
        /// Lets the user pick a PCAP file and loads its SV streams. A live SV scan is stopped
        /// through the form three ParentForm levels up before m_frmSVTrend reads the stream list.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                opnFileDlg.Title = "Browse PCAP File";
                opnFileDlg.Filter = "PCAP files|*.PCAP";

                DialogResult result = opnFileDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    txtFile.Text = opnFileDlg.FileName;
                    if (String.IsNullOrEmpty(txtFile.Text.Trim()) == false)
                    {
                        if (m_GlobalVars.IsSVScanning)
                            ((frmParent)this.ParentForm.ParentForm.ParentForm).startstopSVScanning();
                        m_frmSVTrend.statusCallBacks();
                        pCapLst = m_frmSVTrend.getSVList(txtFile.Text.Trim());
                    }
                }

                // Also runs when the dialog is cancelled, using whatever pCapLst already holds. A
                // non-empty list clears the current graph state.
                if (pCapLst.Count > 0)
                    ClearAll();

                // The shared collection is emptied and refilled with one SVDataSet per stream in
                // the list.
                m_GlobalVars._SVDatasetCollection.Clear();
                foreach (SVHelper.PCAPSV_Struct item in pCapLst)
                {
                    SVDataSet ds;
                    // For example, a stream with smplRate 4000 and 8 channels is passed as 4001
                    // and 64.
                    ds = new SVDataSet(item.svID, 2, item.svDataset, 0, (ushort)(item.smplRate + 1), item.NoOfChannels * 8, item.dMAC, item.sMAC, 0, 0, '0', 1, "", 0, 0);
                    m_GlobalVars._SVDatasetCollection.Add(ds);
                }
            }
            catch { }
        }

        /// <summary>
        /// loads PCAP file and enables COMTRADE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rBtnPCAP_CheckedChanged(object sender, EventArgs e)
        {
            // Browse is disabled and trigger and SV-along-GOOSE are re-enabled first. The PCAP
            // branch then overrides these.
            btnBrowse.Enabled = false;
            rBtnTrigger.Enabled = chkSValongGOOSE.Enabled = true;
            if (rBtnPCAP.Checked)
            {
                // Chained assignment: Enabled and then Checked become true, forcing instant mode
                // for PCAP.
                rBtnInstant.Checked = rBtnInstant.Enabled = true;    //For PCAP only Instant can be used
                chkSValongGOOSE.Checked = chkSValongGOOSE.Enabled = false;
                rBtnTrigger.Checked = rBtnTrigger.Enabled = false;
                btnBrowse.Enabled = true;
                minTxtPeriod.Visible = true;
                lblMin.Visible = true;
            }
            else if (!rBtnTrigger.Checked)
            {
                minTxtPeriod.Value = 0;
                minTxtPeriod.Visible = false;
                lblMin.Visible = false;
            }
        }

        /// <summary>
        /// Restores the default settings and re-enables the Comtrade and start/stop buttons.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            resetSettings();
            btnComtrade.Enabled = true;
            btnAdd.Enabled = true;
        }

        private void lblMessage_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// handler that checks for a valid number value for window duration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtWindowDuration_TextChanged(object sender, EventArgs e)
        {
            // Text that is not an integer, empty text included, throws and is caught below. A
            // value above 2000, such as 2500, shows a range error and returns.
            try
            {
                int windowDuration = int.Parse(txtWindowDuration.Text.Trim());
                if (windowDuration > 2000)
                {
                    strValue1_600 = "Please enter window duration value between 1 and 2000";
                    MessageBox.Show(strValue1_600, "Graph Window Duration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtWindowDuration.SelectAll();
                    txtWindowDuration.Focus();
                    // Returning here leaves m_bModified unchanged. A parse failure instead falls
                    // through and still marks the form modified.
                    return;
                }
            }
            catch
            {
                strValue1_600 = "Please enter a valid value for window duration";
                MessageBox.Show(strValue1_600, "Graph Window Duration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtWindowDuration.SelectAll();
                txtWindowDuration.Focus();
            }
            m_bModified = true;
        }

        /// <summary>
        /// enables disables time element of the graph
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rBtnTrigger_CheckedChanged(object sender, EventArgs e)
        {
            // Without a graph name the handler stops before changing any setting.
            if (String.IsNullOrEmpty(cmbFileName.Text))
            {
                MessageBox.Show("Please enter a valid graph name", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Instant-mode defaults: seconds capped at 15 and set to 15, minutes hidden and zero,
            // pre/post fields cleared and disabled.
            btnSettings.Enabled = false;
            txtPreVal.Text = "";
            txtPostVal.Text = "";
            secTxtPeriod.Maximum = 15;
            secTxtPeriod.Value = 15;
            minTxtPeriod.Value = 0;
            minTxtPeriod.Visible = false;
            lblMin.Visible = false;
            txtPreVal.Enabled = false;
            txtPostVal.Enabled = false;

            // Trigger mode allows up to 60 seconds and 5 minutes, with pre and post values of 500
            // and 1500 and the settings button enabled.
            if (rBtnTrigger.Checked)
            {
                secTxtPeriod.Maximum = 60;
                minTxtPeriod.Value = 5; // 5 minutes for Trigger
                minTxtPeriod.Visible = true;
                lblMin.Visible = true;
                txtPreVal.Enabled = true;
                txtPostVal.Enabled = true;
                txtPreVal.Text = "500";
                txtPostVal.Text = "1500";

                btnSettings.Enabled = true;
            }

            m_bModified = true;
        }
        /// <summary>
        /// resets to default graph settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGoose_Click(object sender, EventArgs e)
        {
            button1_Click(null, null);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // The trigger options dialog opens only in trigger mode, but the form is marked
            // modified either way.
            if (rBtnTrigger.Checked)
            {
                frmTriggerOptions triggerbuilder = new frmTriggerOptions(m_GlobalVars, cmbFileName.Text.Trim(), groupList);
                triggerbuilder.ShowDialog();
            }
            m_bModified = true;
        }

        private void btnDelay_Click(object sender, EventArgs e)
        {
            try
            {
                // The delay dialog receives the groups, whether the source is PCAP, and the
                // trimmed graph name.
                frmDelayConfig delayFrom = new frmDelayConfig(m_GlobalVars, groupList, rBtnPCAP.Checked, cmbFileName.Text.Trim());
                delayFrom.ShowDialog();
            }
            catch { }
        }

        private void chkAlgnSmplCount_CheckedChanged(object sender, EventArgs e)
        {
            // Delays can be configured only when samples are not aligned by count.
            btnDelay.Enabled = false;
            if (!chkAlgnSmplCount.Checked)
            {
                btnDelay.Enabled = true;
                //delays initialization
                if (!m_GlobalVars._SVDelay.ContainsKey(cmbFileName.Text.Trim()))
                    m_GlobalVars._SVDelay.Add(cmbFileName.Text.Trim(), null);

                List<int> delayValues = new List<int>();
                for (int idx = 0; idx < groupList.Count; idx++)
                    delayValues.Add(0);

                DelaySettings dSetting = new DelaySettings(cmbFileName.Text.Trim(), delayValues);

                m_GlobalVars._SVDelay[cmbFileName.Text.Trim()] = dSetting;
            }

            m_bModified = true;
        }

        /// <summary>
        /// This handler and the four after it only mark the configuration as modified.
        /// </summary>
        private void minTxtPeriod_ValueChanged(object sender, EventArgs e)
        {
            m_bModified = true;
        }

        private void secTxtPeriod_ValueChanged(object sender, EventArgs e)
        {
            m_bModified = true;
        }

        private void rBtnInstant_CheckedChanged(object sender, EventArgs e)
        {
            m_bModified = true;
        }

        private void txtPreVal_TextChanged(object sender, EventArgs e)
        {
            m_bModified = true;
        }

        private void txtPostVal_TextChanged(object sender, EventArgs e)
        {
            m_bModified = true;
        }

        /// <summary>
        /// For live capture the scan instance is told to stop, passing whether trigger mode is on.
        /// For PCAP nothing is stopped here.
        /// </summary>
        private void stopTimer_Tick(object sender, EventArgs e)
        {
            if (!rBtnPCAP.Checked)
                m_GlobalVars.m_SVScanInstnce.stopScanning(rBtnTrigger.Checked);

            // Disabling the timer makes this handler act once per start.
            stopTimer.Enabled = false;
        }
    }
}
