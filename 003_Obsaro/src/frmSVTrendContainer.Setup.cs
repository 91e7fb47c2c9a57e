/*
 * Hosts an embedded SV trend form inside this container's plot panel and manages its settings
 * pane, localised texts, run state and named graph configurations. The constructor builds and
 * docks the child form, then wires a 500 ms UI timer, a stop timer, the GOOSE trend's start event
 * and the SV scan instance's status event. Status strings from the scan instance drive the run
 * state: resets and completed COMTRADE generation return the controls to idle through
 * resetSettings, and triggers restart the stop timer. The file name box either creates a new graph
 * name, which clears the chart configuration and seeds empty trigger entries, or renames the
 * selected one in the XML configuration and in the global trigger dictionaries keyed by that name.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    public partial class frmSVTrendContainer : Form
    {
        #region Event
        /// <summary>
        /// Handlers are kept in the configChangeDiscovered delegate field, so whatever raises that
        /// field reaches every handler added here.
        /// </summary>
        public event DiscoverConfigChangeEventHandler OnConfigChangeDiscovered
        {
            add { configChangeDiscovered += value; }
            remove { configChangeDiscovered -= value; }
        }
        /// <summary>
        /// WinForms timer that runs _timer_Tick on the UI thread every 500 ms once enabled;
        /// resetSettings disables it when the page returns to idle.
        /// </summary>
        private Timer _timer = new Timer();
        private DateTime EllapseTime = DateTime.Now;
        #endregion

        #region Variables
        /// <summary>
        /// Channels collected for COMTRADE output; clearChartConfig removes the channels of deleted
        /// series and then empties it.
        /// </summary>
        private List<SVChannels> comtradeSVCollection = new List<SVChannels>();

        string sLFile = "";
        /// <summary>
        /// English defaults. SetCultureInfo replaces most of them from the language resource, and
        /// any assignment it doesn't reach because of an exception leaves the default in place.
        /// </summary>
        private string sAlreadyConfiguredMsg = "The selected Item already configured in trend.\nPlease select another data item\t";
        private string sAlreadyConfiguredSelectAnotherMsg = "The selected data Item already configured in trend.\nPlease select another data item\t";
        private string sSelectAnotherItemMsg = "Please select another data item\t";
        private string sSelectTrendToDeleteMsg = "Please select a trend to delete";
        private string strPlottingStopped = "SV trend plotting stopped";
        private string MsgCharttpe = " \tPlease select a chart type";
        private string MsgDataitem = "\tPlease select a data item\t";
        private string MsgMaxNo = "Total number of allowable channels to capture is eight";
        private string MsgInvalidItemGoose = "\tThe selected item is invalid, please select a Goose data item\t";
        private string MsgInvalidItemRuntime = "\tThe selected item is invalid, please select a runtime data item";
        private string MsgSelectChartCtrl = "\tPlease select a chart control";
        private string sSaveMsg = "\tSaved successfully";
        private string sDeleteCnfmMsg = "";
        private string sMinTrendSaveMsg = "No signals are configured to save";
        private string sValidNameMsg = "Please enter a valid file name";
        private string sNameExistMsg = "File name is already existing";
        private string sCloseMsg = "";
        private string sSelectaFileMsg = "Please select a graph name";
        private string sDeleteFileCnfrmMsg = "Do you want to delete the file ?";
        private string sDeleteFileMsg = "File remove successfully";
        private string startBtnLbl = "";
        private string stopBtnLbl = "";
        /// <summary>
        /// Replaced by the "hardStop" resource text in SetCultureInfo.
        /// </summary>
        private string hardStopBtnLbl = "Hard Stop";
        private string strPlotConfigError = "Please select a configuration to plot";
        private string strValidValue = "Please enter a valid value";
        private string strValue1_600 = "Please enter a value between 100 & 400";
        private string strComtradeDatError = "An issue while generating Comtrade Dat file";
        private string strComtradeConfigError = "An issue while generating Comtrade Config file";
        private string strChartSelect = "Please select a chart to add series";
        private string strComtradeConfigSuccess = "Comtrade file generated";
        private string strComtradeNoData = "No data to generate file";
        private string channelError = "Select a chart to configure channel";

        /// <summary>
        /// Filled from the "SRate" resource key in SetCultureInfo.
        /// </summary>
        private string smplRate = "";
        private Hashtable rangeList = new Hashtable();
        /// <summary>
        /// Palette of 40 series colours; several colours appear more than once in the list.
        /// </summary>
        private Color[] m_seriesClr = { Color.Tomato, Color.Maroon, Color.Green, Color.Blue, Color.Olive, Color.DarkGreen, Color.Brown, Color.DarkSeaGreen, Color.SlateGray,
                                           Color.Chocolate, Color.PaleVioletRed, Color.Crimson, Color.DarkCyan, Color.DarkGoldenrod, Color.Sienna, Color.DarkRed,
                                           Color.DarkSlateBlue, Color.DarkGoldenrod, Color.Chocolate, Color.DimGray, Color.DodgerBlue, Color.ForestGreen, Color.Fuchsia,
                                           Color.SlateBlue, Color.RoyalBlue, Color.HotPink, Color.Indigo, Color.Maroon, Color.OrangeRed, Color.Purple, Color.DarkBlue,
                                           Color.Brown, Color.Maroon, Color.MediumOrchid, Color.DarkViolet, Color.RoyalBlue, Color.SaddleBrown, Color.Goldenrod,
                                           Color.SlateBlue, Color.SlateGray};
        private string _ChartName = "";
        private string _Height = "";
        private string _DisplayName = "";
        private double _ScaleFactor = -1;
        private string pCapFileName = string.Empty;
        private List<string> displayList = new List<string>();
        private DateTime _ComTradeStartTime = DateTime.Now;
        string[] statusLogColumns = new string[2];
        private string saveFileName = "";
        string strComtradeFileName = "";
        /// <summary>
        /// Set once when the form is constructed.
        /// </summary>
        public DateTime m_TrendStartTime = DateTime.Now;
        private bool m_bSettingsDisplayed = true;
        private List<String> groupList = new List<string>();
        /// <summary>
        /// Unlike _timer, this System.Timers.Timer raises Elapsed on a thread-pool thread. Its
        /// interval is only set when a trigger status arrives, from the post value in milliseconds.
        /// </summary>
        private System.Timers.Timer stopTimer = new System.Timers.Timer();
        private List<SVHelper.PCAPSV_Struct> pCapLst = new List<SVHelper.PCAPSV_Struct>();
        #endregion

        #region Constructor

        /// <summary>
        /// parentForm must be a frmTrendContainer: the `as` cast otherwise yields null, and reading
        /// its m_frmGooseTrnd throws before the status handler is attached.
        /// </summary>
        public frmSVTrendContainer(GlobalVariables _GlobalVars, Object parentForm)
        {
            // Must come first, because SetCultureInfo writes to the controls it creates.
            InitializeComponent();
            SetCultureInfo();
            ComFEDEGenClass = new COMFEDE.CFDGenClass();
            btnAdd.Text = startBtnLbl;
            btnAdd.Image = global::Obsaro.Properties.Resources.start;

            m_GlobalVars = _GlobalVars;
            // The child form shares the same GlobalVariables instance. TopLevel has to be false
            // before the form can be added to panelPlotArea.Controls, since WinForms refuses to
            // parent a top-level form.
            m_frmSVTrend = new frmSVTrend(m_GlobalVars);
            m_frmSVTrend.TopLevel = false;
            m_frmSVTrend.FormBorderStyle = FormBorderStyle.None;
            m_frmSVTrend.Text = "";
            // These fields already hold the translated texts, because SetCultureInfo ran above.
            m_frmSVTrend.sMsgAlrdyCnofig1 = sAlreadyConfiguredMsg;
            m_frmSVTrend.sMsgAlrdyCnofig2 = sSelectAnotherItemMsg;
            m_frmSVTrend.sMsgSlctChrtDlte = sSelectTrendToDeleteMsg;
            m_frmSVTrend.MsgSelectChartCtrl = MsgSelectChartCtrl;
            m_frmSVTrend.Dock = DockStyle.Fill;
            // Back reference the child form uses to reach this container.
            m_frmSVTrend.m_ParentForm = this;
            panelPlotArea.Controls.Add(m_frmSVTrend);
            splitContainer1.SplitterDistance = 310;

            // Half-second tick; the timer stays off until it is enabled elsewhere.
            _timer.Interval = 500;
            _timer.Tick += new EventHandler(_timer_Tick);
            // Only the handler is attached here; the interval and start come from the trigger
            // branch of the status handler.
            stopTimer.Elapsed +=new System.Timers.ElapsedEventHandler(stopTimer_Tick);

            // A non-top-level form still needs Show to become visible inside its panel.
            m_frmSVTrend.Show();
            ((parentForm as frmTrendContainer).m_frmGooseTrnd).OnGOOSETrendStart += new frmTrend.StartTrendEventHandler(frmSVTrendContainer_OnGOOSETrendStart);
            // The status handler below re-posts itself to the UI thread, so the scan instance may
            // raise this from any thread.
            m_GlobalVars.m_SVScanInstnce.OnNewStatus += new SVHelper.StatusEventHandler(m_SVScanInstnce_OnNewStatus);
        }

        #endregion

        #region - Methods -
        #region Common methods

        /// <summary>
        /// Reads every text from the "frmTrend" language resource file. On any exception it logs
        /// and stops, so labels set before the failure keep their translated text and the rest keep
        /// their defaults.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                sLFile = GStaticVars.GetLanguageResourceFile("frmTrend");
                ResourceManager resManager = new ResourceManager(sLFile, typeof(frmTrendContainer).Assembly);
                // String1 and String19 are combined again a few lines below for the joint message.
                sAlreadyConfiguredMsg = resManager.GetString("String1");
                sSelectAnotherItemMsg = resManager.GetString("String19");
                // sAlreadyConfiguredSelectAnotherMsg joins the "already configured" text and the "select another item" text with
                // a full stop and a line break.
                sAlreadyConfiguredSelectAnotherMsg = resManager.GetString("String1") + ".\n" + resManager.GetString("String19");
                sSelectTrendToDeleteMsg = resManager.GetString("String3");

                // btnComtrade is set again further down, and only that second value is checked for
                // the empty fallback.
                btnComtrade.Text = resManager.GetString("analyser");
                label4.Text = resManager.GetString("String6");
                
                startBtnLbl = resManager.GetString("String7");
                stopBtnLbl = resManager.GetString("stopBtnLbl");
                hardStopBtnLbl = resManager.GetString("hardStop");
                btnAdd.Text = startBtnLbl;
                
                btnUpdate.Text = resManager.GetString("String8");
                btnDelete.Text = resManager.GetString("String9");

                MsgCharttpe = resManager.GetString("String11");
                MsgDataitem = resManager.GetString("String12");
                MsgMaxNo = resManager.GetString("String13");
                MsgInvalidItemGoose = resManager.GetString("String14");
                MsgInvalidItemRuntime = resManager.GetString("String15");
                MsgSelectChartCtrl = resManager.GetString("String16");
                btnSVLog.Text = resManager.GetString("pktLoss");
                
                sSaveMsg = resManager.GetString("String23");
                btnSaveConfig.Text = resManager.GetString("String24");
                sDeleteCnfmMsg = resManager.GetString("String25");
                // The leading spaces indent the heading text inside its label.
                lblSettingHead.Text = "    " + resManager.GetString("String26");
                gbGraphName.Text = resManager.GetString("String28");

                sMinTrendSaveMsg = resManager.GetString("String29");
                sValidNameMsg = resManager.GetString("String30");
                sNameExistMsg = resManager.GetString("String31");
                sSelectaFileMsg = resManager.GetString("String32");
                btnDeleteFile.Text = resManager.GetString("String33");
                btnFileNameCancel.Text = resManager.GetString("String34");
                sDeleteFileCnfrmMsg = resManager.GetString("String35");
                sDeleteFileMsg = resManager.GetString("String36");

                strPlotConfigError = resManager.GetString("strPlotConfigError");
                strValidValue = resManager.GetString("strValidValue");
                strValue1_600 = resManager.GetString("strValue1_600");

                strComtradeDatError = resManager.GetString("strComtradeDatError");
                strComtradeConfigError = resManager.GetString("strComtradeConfigError");
                strChartSelect = resManager.GetString("strChartSelect");
                // The close prompt is two resource strings joined by ". " and a line break.
                sCloseMsg = resManager.GetString("CloseMsg1") + ". \n" + resManager.GetString("CloseMsg2");
                smplRate = resManager.GetString("SRate");
                // Column headers of row 0 in the item grid are fixed English and are not read from
                // the resource.
                syncGrdCtrlItemList[0, 1].Text = "Data Item";
                syncGrdCtrlItemList[0, 2].Text = "Comtrade Log";
                syncGrdCtrlItemList[0, 3].Text = "Color";
                syncGrdCtrlItemList[0, 4].Text = "Select Color";
                syncGrdCtrlItemList[0, 5].Text = "Delete";
                chkIntegrity.Text = resManager.GetString("reGoose");
                panel3.Text = resManager.GetString("lblTrendConfiguration");
                lblWindowDur.Text = resManager.GetString("lblWindowDur");
                // A missing key returns null, and a control's Text reads back null as an empty
                // string, so these checks also cover keys absent from the resource.
                if (lblWindowDur.Text =="")
                {
                    lblWindowDur.Text = "Window Duration (s)";
                }
                rBtnTimeStamp.Text = resManager.GetString("rBtnTimeStamp");
                if (rBtnTimeStamp.Text == "")
                {
                    rBtnTimeStamp.Text = "Source Time";
                }
                rBtnArrivalTime.Text = resManager.GetString("rBtnArrivalTime");
                if (rBtnArrivalTime.Text == "")
                {
                    rBtnArrivalTime.Text = "Arrival Time";
                }
                gpBoxChart.Text = resManager.GetString("lblChartEditor");
                if (gpBoxChart.Text == "")
                {
                    gpBoxChart.Text = "Chart Editor";
                }
                lblMaxTime.Text = resManager.GetString("lblMaxTimeSV");
                // This second assignment is the value the empty-text fallback just below tests.
                btnComtrade.Text = resManager.GetString("analyser");
                chkSValongGOOSE.Text = resManager.GetString("startSVwithGoose");
                if (btnComtrade.Text == "")
                {
                    btnComtrade.Text = "Analyser";
                }
                // Repaints the form so the new texts show immediately.
                this.Refresh();


            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Starting the GOOSE trend follows the same path as clicking the start button. Sender and
        /// args are null, so btnAdd_Click must not depend on them.
        /// </summary>
        void frmSVTrendContainer_OnGOOSETrendStart()
        {
            btnAdd_Click(null, null);
        }
        void m_SVScanInstnce_OnNewStatus(string strStatus)
        {
            // The library reports from its own threads; the page's controls are updated on the UI thread.
            if (InvokeRequired) { BeginInvoke(new Action<string>(m_SVScanInstnce_OnNewStatus), strStatus); return; }
            try
            {
                // "Reset": return the controls to idle, allow a new start, and show and log a
                // no-signal message.
                if (strStatus == "Reset")
                {
                    resetSettings();
                    btnAdd.Enabled = true;
                    // Invoke from the UI thread runs the delegate synchronously, so the label
                    // already holds the new text when fillStatusLog reads it on the next line.
                    lblMessage.Invoke(new MethodInvoker(() => { lblMessage.Text = "No signals found"; }));
                    fillStatusLog("Resetting: " + lblMessage.Text);
                }
                else if (strStatus == "BUFFER:0")
                {
                    // Pauses the UI thread for 1 ms, then flags bufferOver on the scan instance
                    // and logs that plotting finished.
                    System.Threading.Thread.Sleep(1);
                    m_GlobalVars.m_SVScanInstnce.bufferOver = true;
                    fillStatusLog("Graph plotting completed");
                }
                else if (strStatus.Contains("TRIGGER:"))
                {
                    // Trigger branch: the stop timer is stopped, given the post value as its
                    // interval in milliseconds, and started again, so its countdown always
                    // restarts from the latest trigger.
                    System.Threading.Thread.Sleep(10);
                    stopTimer.Stop();
                    System.Threading.Thread.Sleep(10);
                    stopTimer.Interval = Convert.ToDouble(txtPostVal.Text);
                    // The text after the "TRIGGER:" prefix is parsed as a decimal in the current
                    // culture and rounded up. For example, "TRIGGER: 12.3" gives 12.3, and Ceiling
                    // stores 13 as triggerTime.
                    m_GlobalVars.m_SVScanInstnce.triggerTime = (int)System.Math.Ceiling(Convert.ToDecimal(strStatus.Replace("TRIGGER:", "").Trim()));
                    stopTimer.Start();
                    
                    // The handler already runs on the UI thread (see its first line), so this
                    // Invoke runs in place.
                    lblMessage.Invoke(new MethodInvoker(() => { lblMessage.Text = "Trigger hitted"; }));
                    fillStatusLog(lblMessage.Text);
                
                }
                else
                {
                    // Any other status text is shown as it arrives and copied to the status log.
                    lblMessage.Invoke(new MethodInvoker(() => { lblMessage.Text = strStatus; }));
                    fillStatusLog(lblMessage.Text);
                    // Matches any status that contains this phrase, not only an exact match.
                    if (strStatus.Contains("COMTRADE File Generated"))
                    {
                        // resetSettings disables btnComtrade, so the re-enabling lines must come
                        // after it. The packet-loss log button is enabled only when SVLossObjLst
                        // has entries.
                        resetSettings();
                        btnComtrade.Enabled = true;
                        btnSVLog.Enabled = false;
                        if (m_GlobalVars.SVLossObjLst.Count > 0)
                        {
                            btnSVLog.Enabled = true;
                        }
                        btnAdd.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Applies an edited channel to the tree. It looks for a top-level group whose name and MAC
        /// match the dataset's svID and source MAC, then searches each chart under it for the
        /// series bound to the same channelID. It stops at the first match. There is no catch here,
        /// so any exception reaches the caller.
        /// </summary>
        public void datasetChangeDiscovered(SVDataSet _SVDataSet, SVChannels _SVChannels)
        {
            // With an empty tree there is nothing to update.
            if (treeView.Nodes.Count == 0)
                return;

            bool bChangeFound = false;
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Tag is DGroup && (node.Tag as DGroup).GroupName == _SVDataSet.svID && (node.Tag as DGroup).MACAddress == _SVDataSet.SourceMACAdd)
                {
                    foreach (TreeNode item in node.Nodes)
                    {
                        if (item.Tag is DChart)
                        {
                            foreach (TreeNode childItem in item.Nodes)
                            {
                                // Children of chart nodes are assumed to carry DSeries tags; any
                                // other tag gives null here and the next line throws.
                                DSeries ser = childItem.Tag as DSeries;
                                if (ser.Tag is SVChannels && (ser.Tag as SVChannels).channelID == _SVChannels.channelID)
                                {
                                    ser.OffSet = _SVChannels.selectedSmplOffSet;
                                    ser.ScaleFactor = _SVChannels.selectedSmplScaleFactor;
                                    // Chained assignment: the tree node text and the series
                                    // display name both take the channel's default label.
                                    childItem.Text = ser.DisplayName = _SVChannels.selectedDefaultLabel;
                                    // Keeps the COMTRADE output in step with the renamed series.
                                    updateComtradeSeriesDisplayName(ser.SeriesName, ser.DisplayName, ser.channelScaleFactor, ser.channelOffSet);
                                    //update property grid
                                    ser.Tag = _SVChannels;
                                    propertyGrid.SelectedObject = ser.Tag;
                                    bChangeFound = true;
                                    break;
                                }
                            }
                            // The flag carries the early exit out of the chart loop and then out
                            // of the group loop.
                            if (bChangeFound)
                                break;
                        }
                    }
                }
                if (bChangeFound)
                    break;
            }
        }
        /// <summary>
        /// Returns the page to its idle state. It sets the start label, stops the UI timer and the
        /// chart updates, re-enables the editing controls and disables the COMTRADE button. Any
        /// exception is swallowed, so a failure partway leaves the remaining controls unchanged.
        /// </summary>
        private void resetSettings()
        {
            try
            {
                btnAdd.Text = startBtnLbl;
                _timer.Enabled = false;
                m_frmSVTrend.EnableChartUpdate(false);
                btnSVGrp.Enabled = true;
                btnAddChart.Enabled = true;
                btnAddSeries.Enabled = true;
                btnDeleteChart.Enabled = true;
                cmbFileName.Enabled = true;
                btnAddNewFile.Enabled = true;
                btnFileDelete.Enabled = true;
                txtWindowDuration.Enabled = true;
                btnUp.Enabled = true;
                btnDown.Enabled = true;
                propertyGrid.Enabled = true;
                panel3.Enabled = true;
                chkComtradeLog.Enabled = true;
                this.Cursor = Cursors.Default;
                lblWindowDur.Visible = true;
                txtWindowDuration.Visible = true;
                txtWindowDuration.Enabled = true;
                // Callers that need the COMTRADE button, such as the generated-file status, enable
                // it again after this call.
                btnComtrade.Enabled = false;
                splitContainer2.SplitterDistance = 300;
                splitContainer1.Refresh();
                splitContainer2.Refresh();
                // The max-time label is reloaded from the language resource on every reset.
                sLFile = GStaticVars.GetLanguageResourceFile("frmTrend");
                ResourceManager resManager = new ResourceManager(sLFile, typeof(frmTrendContainer).Assembly);
                lblMaxTime.Text = resManager.GetString("lblMaxTimeSV");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes each incoming dataset straight to the embedded trend form.
        /// </summary>
        public void UpdateValue(SVDataSet _SVDataSet)
        {
            m_frmSVTrend.UpdateValue(_SVDataSet);
        }
        /// <summary>
        /// Confirms the graph name box. Button text "Edit" renames the selected graph; any other
        /// text creates a new one. m_onAddFile is true only while this runs, because finally clears
        /// it on every exit path.
        /// </summary>
        private void btnFilenameOk_Click(object sender, EventArgs e)
        {
            try
            {
                m_onAddFile = true;
                // Names that are empty or only whitespace are rejected.
                if (txtFileName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(sValidNameMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFileName.Focus();
                    return;
                }
                // Rejects a name that contains any character in the class, which includes the dot.
                // "trend.1" is refused, while "trend_1" passes.
                if (System.Text.RegularExpressions.Regex.IsMatch(txtFileName.Text, @"[/\/$%!@#^&*(){}|""':;,>.?~`"")]"))
                {
                    string sSpecialCharsMsg = "Special characters are not allowed";
                    // The localised text replaces the English default only if the resource lookup
                    // succeeds; otherwise the default is shown.
                    try
                    {
                        string sFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager resManager = new ResourceManager(sFile, typeof(frmParent).Assembly);
                        sSpecialCharsMsg = resManager.GetString("frmSelectSVTrendContainerString1");
                    }
                    catch
                    {

                    }
                    MessageBox.Show(sSpecialCharsMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFileName.Focus();
                    return;
                }
                // FindStringExact ignores case, so "Trend1" clashes with an existing "trend1". In
                // rename mode, keeping the current name also counts as a clash.
                if (cmbFileName.FindStringExact(txtFileName.Text.Trim()) > -1)
                {
                    MessageBox.Show(sNameExistMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFileName.SelectAll();
                    txtFileName.Focus();
                    return;
                }
                loadFromFile = false;
                // The button caption is the only thing that selects rename mode; it is set back to
                // "Ok" once a rename finishes.
                if (btnFilenameOk.Text == "Edit")
                {
                    bool bCreatedByPlugin = false;
                    // If no document is returned, the method exits without changing anything, and
                    // finally still clears m_onAddFile.
                    XmlDocument xmlDoc = GetXmlDocToWrite("", ref bCreatedByPlugin);
                    if (xmlDoc == null) { return; }

                    // Selects the FileName element whose Name equals the selected combo text. It
                    // sits under the first SV element's Private TrendConfig and TrendType
                    // SVTrendConfig entries, and local-name() makes the match ignore XML
                    // namespaces. The name goes through XPathLiteral before being placed in the
                    // predicate.
                    string sXmlWithIndices = "/*[local-name()='SCL']/*[local-name()='SV'][1]" +
                                            "   /*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='SVTrendConfig']" +
                                            "  /*[local-name()='FileName'][@Name=" + XPathLiteral(cmbFileName.Text) + "]";
                    XmlNodeList xmlNodeList = xmlDoc.SelectNodes(sXmlWithIndices);
                    // If no matching element is found, nothing is renamed: not the combo list, not
                    // the dictionaries.
                    if (xmlNodeList == null || xmlNodeList.Count == 0)
                    {
                        return;
                    }
                    if (xmlNodeList[0].Attributes["Name"].Value == cmbFileName.Text)
                    {
                        xmlNodeList[0].Attributes["Name"].Value = txtFileName.Text.Trim();
                    }

                    // The renamed document is saved before the combo list and the dictionaries
                    // change.
                    SaveConfigurationInFile("", xmlDoc, bCreatedByPlugin);

                    // The old name is captured before the combo changes, because it is the key for
                    // moving the trigger entries.
                    string sOldFileName = cmbFileName.Text.Trim();
                    // Remove and Add move the renamed entry to the end of the list rather than
                    // keeping its position.
                    cmbFileName.Items.Remove(cmbFileName.Text);
                    cmbFileName.Items.Add(txtFileName.Text);
                    cmbFileName.Text = txtFileName.Text;
                    // Trigger settings are keyed by graph name, so each entry is moved under the
                    // new name to keep it attached to the renamed graph.
                    if (m_GlobalVars.tgrLst.ContainsKey(sOldFileName))
                    { 
                        TriggerStruct _TrgerSruct =  m_GlobalVars.tgrLst[sOldFileName];
                        m_GlobalVars.tgrLst.Remove(sOldFileName);
                        m_GlobalVars.tgrLst.Add(txtFileName.Text.Trim(),_TrgerSruct);
                    }
                    
                    if (m_GlobalVars.gooseTgrLst.ContainsKey(sOldFileName))
                    { 
                        gooseTriggerSet _TrgerSruct =  m_GlobalVars.gooseTgrLst[sOldFileName];
                        m_GlobalVars.gooseTgrLst.Remove(sOldFileName);
                        m_GlobalVars.gooseTgrLst.Add(txtFileName.Text.Trim(),_TrgerSruct);
                    }
                    m_GlobalVars._FileSavingPending = true;
                    gbGraphName.Visible = false;
                    cmbFileName.Visible = true;
                    m_bModified = true;
                    // Restores the caption so the next confirmation creates a new graph again.
                    btnFilenameOk.Text = "Ok";
                }
                else
                {
                    // A new name goes just before the last list item. For example, with items A,
                    // B, X (Count 3) it is inserted at index 2, giving A, B, new, X. With an empty
                    // list it is simply added.
                    if (cmbFileName.Items.Count > 0)
                    {
                        cmbFileName.Items.Insert(cmbFileName.Items.Count - 1, txtFileName.Text);
                        _lblFileName.Text = txtFileName.Text;
                    }
                    else
                    {
                        cmbFileName.Items.Add(txtFileName.Text);
                    }
                    cmbFileName.Text = txtFileName.Text;
                    m_GlobalVars._FileSavingPending = true;
                    gbGraphName.Visible = false;
                    cmbFileName.Visible = true;
                    // Clears the tree and resets the chart settings before the counters below are
                    // zeroed for the new graph.
                    clearChartConfig();
                    chartCount = 0;
                    groupIndex = 0;
                    _AnalogCount = 0;
                    m_bModified = true;
                    ComFEDeHeaderCalled = false;
                    rBtnInstant.Checked = true;
                    // Seeds an empty trigger for the new name: an empty item list with type -1,
                    // plus a default GOOSE trigger set.
                    TriggerStruct _TrgerSruct = new TriggerStruct();
                    gooseTriggerSet _gooseTgr = new gooseTriggerSet();
                    _TrgerSruct.itemLst = new List<TriggerItem>();
                    _TrgerSruct.trgrType = -1;
                    // Existing entries under the same name are kept, not overwritten.
                    if (!m_GlobalVars.tgrLst.ContainsKey(txtFileName.Text.Trim()))
                    {
                        m_GlobalVars.tgrLst.Add(txtFileName.Text.Trim(), _TrgerSruct);
                    }
                    if (!m_GlobalVars.gooseTgrLst.ContainsKey(txtFileName.Text.Trim()))
                    {
                        m_GlobalVars.gooseTgrLst.Add(txtFileName.Text.Trim(),_gooseTgr);
                    }
                    
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);

            }
            finally
            {
                // Runs on every exit, including the early returns after validation messages.
                m_onAddFile = false;
            }
        }
        /// <summary>
        /// Resets the settings pane for a fresh graph. Window duration becomes 350, the period 0
        /// min 15 s, source time and COMTRADE logging are selected, and the chart nodes are
        /// removed. The page then returns to idle through resetSettings.
        /// </summary>
        private void clearChartConfig()
        {
            try
            {
                txtWindowDuration.Text = "350";
                rBtnTimeStamp.Checked = true;
                chkComtradeLog.Checked = true;
                minTxtPeriod.Value = 0;
                secTxtPeriod.Value = 15;
                chartCount = 0;
                foreach (TreeNode node in treeView.Nodes)
                {
                    // Only top-level nodes tagged as charts are unhooked here; their series
                    // channels are removed from the COMTRADE list one by one.
                    if (node.Level == 0 && node.Tag is DChart)
                    {
                        DChart chrt = node.Tag as DChart;
                        foreach (DSeries ser in chrt.Series)
                        {
                            if (ser.Tag is SVChannels && comtradeSVCollection.Contains(ser.Tag as SVChannels))
                            {
                                comtradeSVCollection.Remove(ser.Tag as SVChannels);
                            }

                            // The series count is decremented, but never below zero.
                            if (lSeriesCount > 0)
                            {
                                lSeriesCount--;
                            }
                        }
                        treeView.Nodes.Remove(node);
                    }
                }
                // Whatever the loop leaves behind, these lines zero the series count and empty the
                // COMTRADE list, the property grid and the whole tree.
                lSeriesCount = 0;
                comtradeSVCollection.Clear();
                propertyGrid.SelectedObject = null;
                treeView.Nodes.Clear();
                resetSettings();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Hides the name box and shows the combo again; no configuration or dictionary is changed.
        /// </summary>
        private void btnFileNameCancel_Click(object sender, EventArgs e)
        {
            try
            {
                gbGraphName.Visible = false;
                txtFileName.Text = "";
                cmbFileName.Visible = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Before the name box opens, pending edits are written if a graph is selected, it wasn't
        /// just loaded from file, and it has been modified.
        /// </summary>
        private void btnAddNewFile_Click(object sender, EventArgs e)
        {
            try
            {
                if ((cmbFileName.SelectedIndex != -1) && (!loadFromFile) && m_bModified)
                {
                    // Goes through writeToFile's trend-config branch, which calls WriteToFile with
                    // an empty name and no warning.
                    writeToFile(true, false,true);
                    m_GlobalVars._FileSavingPending = true;
                }
                cmbFileName.Visible = false;
                gbGraphName.Visible = true;
                txtFileName.Text = "";
                txtFileName.Focus();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// When fromTrendConfig is true, the configuration is written with an empty name and the
        /// given warning flag. Otherwise only loadFromFile is set, and nothing is written.
        /// </summary>
        public void writeToFile(bool fromTrendConfig,bool showWarning, bool tempSaving)
        {
            
            if (fromTrendConfig)
            {
                WriteToFile("",showWarning);
            }
            else
            {
                loadFromFile = true;
            }
        }
    
        #endregion

        #endregion
    }
}
