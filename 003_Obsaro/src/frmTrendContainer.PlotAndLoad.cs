/*
 * Runs the live trend screen: it starts and stops plotting of GOOSE and report values, writes a
 * COMTRADE record when logging stops, and rebuilds the chart tree from the trend configuration
 * XML. btnAdd_Click_1 switches between start and stop by comparing the button text with
 * startBtnLbl and stopBtnLbl. Start checks the setup and hands the tree's charts to
 * m_frmGooseTrnd. Stop calls stopComtrade and then resetSettings. FillFilelist fills the layout
 * combo from FileName nodes and calls LoadTrends, which fills treeView with DChart and DSeries
 * tags and also builds comtradeLeafCollection and comtradeDACollection, which stopComtrade later
 * counts as channels. The loadFromFile flag and m_GlobalVars.XmlDocForGooseTrend are the state
 * these methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Xml.Schema;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System.Resources;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    public partial class frmTrendContainer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Which branch runs depends only on the button text: startBtnLbl starts plotting,
        /// stopBtnLbl stops it, and any other text only applies the resets at the top. Any
        /// exception in either branch is logged and nothing is shown to the user.
        /// </summary>
        private void btnAdd_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every click, whether the click starts or stops plotting.
                receiveFirstData = false;
                lblComtradeLog.Text = "";
                // Integrity mode and starting along with GOOSE both force arrival time. These checks
                // run before the branch, so they also apply when the click stops the plot.
                if (chkIntegrity.Checked)
                {
                    rBtnArrivalTime.Checked = true;
                }

                if (m_GlobalVars.startalongwithGOOSE)
                {
                    rBtnArrivalTime.Checked = true;
                }

                // Start path. The checks run in this order: chart count, loaded series, active
                // scanning, window duration, unique display names. Each failed check shows a
                // message and returns before the trend form is touched.
                if (btnAdd.Text == startBtnLbl)
                {
                    // Start is refused when count equals 6.
                    if (count == 6)
                    {
                        MessageBox.Show(MsgMaxNo, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // lSeriesCount is raised by LoadTrends for each series it adds, so a layout
                    // that loaded no series cannot be started.
                    if (lSeriesCount < 1)
                    {
                        MessageBox.Show(strPlotConfigError, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Plotting needs at least one data source running, either GOOSE discovery or
                    // report scanning.
                    if (!m_GlobalVars.IsGooseDiscovering && !m_GlobalVars.IsReportScanning)
                    {
                        // The English text is only a fallback. It is replaced by the localized
                        // string when the resource lookup succeeds, and any exception from the
                        // lookup leaves the fallback in place.
                        string seriesMessage = "Please start Goose/ Report scanning";
                        try
                        {
                            string LangFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager rm = new ResourceManager(LangFileName, typeof(frmParent).Assembly);
                            seriesMessage = rm.GetString("frmTrendContainerString1");
                        }
                        catch
                        {
                        }

                        MessageBox.Show(seriesMessage, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Exceptions inside this block are logged and the start continues.
                    try
                    {
                        chkComtradeLog.Enabled = false;
                        // Only empty text is rejected here. Text that is not an integer passes,
                        // int.Parse below then throws, and the outer catch logs it, so start ends
                        // after the steps before that parse have already run.
                        if ((rdbContinuous.Checked == true) && (txtWindowDuration.Text == ""))
                        {
                            MessageBox.Show(strValidValue, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtWindowDuration.Focus();
                            return;
                        }
                    }
                    catch (Exception ee)
                    {
                        LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

                    }
                    // Emptied on every start attempt, before the display-name uniqueness check
                    // runs.
                    displayList.Clear();
                    if (displayNameValidation() == false)
                    {
                        string seriesMessage = "Display Name should be unique, please verify series display name.";
                        try
                        {
                            string LangFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager rm = new ResourceManager(LangFileName, typeof(frmParent).Assembly);
                            seriesMessage = rm.GetString("frmTrendContainerString2");
                        }
                        catch
                        {
                        }

                        MessageBox.Show(seriesMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    lblWarning.Text = "Waiting for data values to plot";

                    // When the layout was not just loaded from file and the GOOSE setup has
                    // changed, writeToFile(true, false, true) saves a temporary copy under an
                    // empty file name, and the pending-save flag is raised.
                    if (!loadFromFile)
                    {
                        if (m_bGooseModified == true)
                        {
                            writeToFile(true, false, true);
                            m_GlobalVars._FileSavingPending = true;
                        }
                    }

                    // Set true on every start, so the next start will make another temporary save
                    // unless btnSaveConfig_Click has cleared it in between.
                    m_bGooseModified = true;

                    // The trend start time is kept in UTC.
                    m_frmGooseTrnd.StartTime = DateTime.Now.ToUniversalTime();
                    m_frmGooseTrnd.Continuous = rdbContinuous.Checked;
                    if (rdbContinuous.Checked == true)
                    {
                        // The window duration is taken as whole seconds and is applied only in
                        // continuous mode.
                        m_frmGooseTrnd.WindowDurationInSeconds = int.Parse(txtWindowDuration.Text);
                    }

                    // Sends the charts rebuilt from the tree, the COMTRADE log flag, the timestamp
                    // choice (source time when rBtnTimeStamp is checked, arrival time otherwise)
                    // and a seconds flag that is true only when cmbUnit is at index 0.
                    m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false /* 0 is for Sec */);
                    startUpdateData = false;

                    // Starting a COMTRADE log empties the shared buffer and stamps a common start
                    // time. The label text written here is later handed to ComTradeFileGen in
                    // stopComtrade.
                    if (chkComtradeLog.Checked)
                    {
                        m_GlobalVars.m_ComTradeBuffer.Clear();
                        m_GlobalVars.commonComTradeStartTime = DateTime.Now;
                        // "hh" is the 12-hour field and the format has no AM/PM part, so a start
                        // at 14:05 is shown as 02:05.
                        lblStartTime.Text = m_GlobalVars.commonComTradeStartTime.ToString("dd/MM/yyyy,hh:mm:ss.ffff");

                        // Set true when a log starts. The stop branch calls stopComtrade only
                        // while this is true, and stopComtrade sets it back to false.
                        ComtradStopped = true;
                        btnComtrade.Enabled = false;
                        lblComtradeLog.Visible = true;
                        lblComtradeLog.Text = "Comtrade log running...";
                        // Today's date with the time part at midnight (00:00:00).
                        EllapseTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
                    }
                    // The text change is what sends the next click into the stop branch.
                    btnAdd.Text = stopBtnLbl;
                    m_frmGooseTrnd.EnableChartUpdate(true);
                    // commonComTradeStartTime is refreshed only when COMTRADE logging is checked.
                    // Otherwise it keeps whatever value it held before.
                    m_frmGooseTrnd.StartUpdateTrend(m_GlobalVars.commonComTradeStartTime);
                    // The layout and logging controls are locked while plotting runs.
                    // resetSettings unlocks them on stop.
                    btnAddChart.Enabled = false;
                    btnAddSeries.Enabled = false;
                    btnDeleteChart.Enabled = false;
                    cmbFileName.Enabled = false;
                    btnAddNewFile.Enabled = false;
                    btnFileDelete.Enabled = false;
                    rdbContinuous.Enabled = false;
                    rdbFitWindow.Enabled = false;
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                    panel3.Enabled = false;
                    propertyGrid.Enabled = false;
                    txtWindowDuration.Visible = true;
                    txtWindowDuration.Enabled = false;
                    minTxtPeriod.Enabled = false;
                    secTxtPeriod.Enabled = false;
                    lblWindowDur.Visible = true;


                }

                else if (btnAdd.Text == stopBtnLbl)
                {
                    // Stop path. The data item list is re-enabled, any running log is written out,
                    // and the form goes back to its idle state.
                    lblWarning.Text = "";

                    btnAddDataItem.Enabled = true;
                    syncGrdCtrlItemList.Enabled = true;

                    // A record is written only if the log box is checked and a log was started by
                    // this run.
                    if (chkComtradeLog.Checked && ComtradStopped)
                    {
                        stopComtrade();
                    }
                    // resetSettings disables btnComtrade, so the next line must run after it.
                    // comtradeFilled is set true by stopComtrade once a record has been produced.
                    resetSettings();
                    btnComtrade.Enabled = (comtradeFilled == true ? true : false);
                    chkComtradeLog.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + '\t' + ex.StackTrace);

            }
        }

        /// <summary>
        /// Puts the form back to idle. The button label returns to startBtnLbl, _timer stops, and
        /// chart updating and trend updating stop in m_frmGooseTrnd. Used by the stop branch.
        /// </summary>
        private void resetSettings()
        {
            btnAdd.Text = startBtnLbl;
            _timer.Enabled = false;
            m_frmGooseTrnd.EnableChartUpdate(false);
            m_frmGooseTrnd.StopUpdateTrend();

            btnAddChart.Enabled = true;
            btnAddSeries.Enabled = true;
            btnDeleteChart.Enabled = true;
            cmbFileName.Enabled = true;
            btnAddNewFile.Enabled = true;
            btnFileDelete.Enabled = true;
            rdbContinuous.Enabled = true;
            rdbFitWindow.Enabled = true;
            minTxtPeriod.Enabled = true;
            secTxtPeriod.Enabled = true;
            // The later assignment sets this true again, so the duration box ends up enabled in
            // both modes.
            txtWindowDuration.Enabled = rdbContinuous.Checked;
            btnUp.Enabled = true;
            btnDown.Enabled = true;
            propertyGrid.Enabled = true;
            panel3.Enabled = true;
            chkComtradeLog.Enabled = true;
            lblWindowDur.Visible = true;
            txtWindowDuration.Visible = true;
            txtWindowDuration.Enabled = true;
            btnComtrade.Enabled = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes the logged samples to Documents\Obsaro\ComtradeFile as a COMTRADE .dat/.cfg pair.
        /// If the summary-index option is on, it also adds an entry to the ComFEDE index.
        /// </summary>
        private void stopComtrade()
        {
            // Cleared first, so the stop branch will not call this again until a new log is
            // started.
            ComtradStopped = false;
            lblComtradeLog.Text = "";
            btnComtrade.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // EndTime is captured once and used for both the file name and the end time written
            // into the .cfg file.
            DateTime EndTime = DateTime.Now;
            _timer.Enabled = false;
            try
            {
                m_GlobalVars.datCount = 0;
                // Personal is the user's Documents folder. The Obsaro and ComtradeFile folders are
                // created when missing, parent first.
                if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro"))
                {
                    Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro");
                }

                if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile"))
                {
                    Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile");
                }

                // Builds a 24-hour stamp in the form yyyyMMddTHHmmss, so a stop at 14:05:09 ends
                // in "T140509".
                _Time = EndTime.ToString("yyyy") + EndTime.ToString("MM") + EndTime.ToString("dd") + "T" + EndTime.ToString("HH") + EndTime.ToString("mm") + EndTime.ToString("ss");

                // By default the file is "<layout>_<stamp>.dat" directly in ComtradeFile. With the
                // summary index on it becomes "<stamp>.dat" inside a subfolder named after the
                // layout.
                saveFileName = cmbFileName.Text + "_" + _Time + ".dat";
                if (chkComFEDE.Checked)
                {
                    saveFileName = cmbFileName.Text + "\\" + _Time + ".dat";
                    // The folder is named after the layout text shown in the combo box.
                    FolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile\\" + cmbFileName.Text;
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }

                }
                // If any step above throws, the error is logged and strComtradeFileName keeps the
                // value it had from an earlier call.
                strComtradeFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile\\" + saveFileName;
            }
            catch (Exception ee)
            {
                LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

            }
            // The rows come from the trend form. When there are none, no file is written and the
            // COMTRADE button stays disabled.
            List<ComTradeItem> rowsToAdd = m_frmGooseTrnd.getComtradeDataList();
            if (rowsToAdd.Count > 0)
            {

                ComTradeFileGen objComTradeFileGen = new ComTradeFileGen(m_GlobalVars, strComtradeFileName, rowsToAdd, m_GlobalVars._ComTradeStartTime, this.lblStartTime.Text);

                // analogCount and diganalogCount count the report leaves and GOOSE items whose
                // type contains "BOOL". digitalCount and digitalanalogCount count the rest. For
                // example, 5 leaves with 2 BOOL give analogCount 2 and digitalCount 3.
                int analogCount = comtradeLeafCollection.Where(ff => ff.IEC61850_Type.ToUpper().Contains("BOOL")).Count();
                int diganalogCount = comtradeDACollection.Where(ff => ff.DataType.ToString().ToUpper().Contains("BOOL")).Count();

                int digitalCount = comtradeLeafCollection.Count - (comtradeLeafCollection.Where(ff => ff.IEC61850_Type.ToUpper().Contains("BOOL")).Count());
                int digitalanalogCount = comtradeDACollection.Count - (comtradeDACollection.Where(ff => ff.DataType.ToString().ToUpper().Contains("BOOL")).Count());


                // The ASCII .dat file is written first, and the .cfg file is attempted only if
                // that succeeds. Each failure shows its own error message.
                if (objComTradeFileGen.GenerateAsCiiDatFile(digitalanalogCount, digitalCount, false, strComtradeFileName))
                {
                    DateTime trendStartTime = m_frmGooseTrnd.trendStartTime;
                    // When started along with GOOSE, the record starts at the shared log start time
                    // instead of the trend's own start.
                    if (m_GlobalVars.startalongwithGOOSE) trendStartTime = m_GlobalVars._ComTradeStartTime;
                    // The total channel count is the number of leaves plus the number of GOOSE
                    // items. Both collections are kept free of duplicates by LoadTrends, so each
                    // source is counted once.
                    if (!objComTradeFileGen.CreateCFGFile(comtradeLeafCollection.Count + comtradeDACollection.Count, digitalanalogCount, diganalogCount, digitalCount, analogCount, EndTime, sampleRecordTime, m_GlobalVars.svLineFrequency.ToString(), frmTrend.analogSeriesList, frmTrend.digitalSeriesList, trendStartTime, false, strComtradeFileName, 0))
                    {
                        MessageBox.Show(strComtradeConfigError, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(strComtradeDatError, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // This index step runs whether or not the .dat and .cfg files were written. The
                // header is set once per form instance, and each stop adds one entry keyed by the
                // stamp with the .dat name without its extension. The index is saved as
                // ComFEDE<layout>.xml in the layout subfolder.
                if (this.chkComFEDE.Checked)
                {
                    if (ComFEDeHeaderCalled == false)
                    {
                        ComFEDEGenClass.SetHeaderDetails("Obsaro Engineering", "00", "Comtrade", "120", "L1202", "-300", "IED", "vendorX", "ExtremeModel", "ABC123456789");
                        ComFEDeHeaderCalled = true;
                    }
                    string strFileName = Path.GetFileNameWithoutExtension(strComtradeFileName);
                    ComFEDEGenClass.AddEntry(_Time, System.DateTime.Now, true, "DEF S LOADED", "", System.DateTime.Now, "good", "Protection", "1", "AB", true, strFileName, "L7023", "k", "m", "48.17");
                    ComFEDEGenClass.Save(FolderPath + "\\ComFEDE" + cmbFileName.Text + ".xml");
                }
                // The "generated" label and comtradeFilled are set whenever rows existed,
                // including when writing the files failed.
                lblComtradeLog.Visible = true;
                lblComtradeLog.Text = "Comtrade File Generated";
                btnComtrade.Enabled = true;
                comtradeFilled = true;
            }
            else
            {
                btnComtrade.Enabled = false;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Cancel leaves everything unchanged. Otherwise the chosen color goes into
        /// m_SelectedColor, its Name goes into txtColor (a custom color has a hex ARGB name), and
        /// the button is painted with it.
        /// </summary>
        private void btnColor_Click(object sender, System.EventArgs e)
        {
            colorDialog1.AllowFullOpen = true;
            if (colorDialog1.ShowDialog() != DialogResult.Cancel)
            {
                txtColor.Text = colorDialog1.Color.Name;
                m_SelectedColor = colorDialog1.Color;
                btnColor.NormalBackColor = m_SelectedColor;
            }
        }

        /// <summary>
        /// Each click flips timer1, and each tick of timer1 asks the trend form to add a random
        /// value.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = !(timer1.Enabled);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            m_frmGooseTrnd.AddRandomValue();
        }

        /// <summary>
        /// Passes the call straight to the trend form.
        /// </summary>
        public void ClearAssignedItems()
        {
            m_frmGooseTrnd.ClearAssignedItems();
        }

        /// <summary>
        /// Marks the selected item as trend-configured. Both a chart control and data item text are
        /// required first. In GOOSE mode it uses m_SelectedDAItem and flags the GOOSE setup as
        /// modified. Otherwise it uses m_SelectedLeafItem and flags the runtime setup.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((m_TrendControl == null))
                {
                    MessageBox.Show(MsgSelectChartCtrl, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if ((txtDataItem.Text.Length == 0))
                {
                    MessageBox.Show(MsgDataitem, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (mTrendType_Goose == true)
                {
                    if (m_SelectedDAItem == null)
                    {
                        MessageBox.Show(MsgInvalidItemGoose, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    m_SelectedDAItem.HasTrendConfigured = true;
                    setUIDisplayValue(true, m_SelectedDAItem);
                    m_bGooseModified = true;
                }
                else
                {
                    if (m_SelectedLeafItem == null)
                    {
                        MessageBox.Show(MsgInvalidItemRuntime, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    m_SelectedLeafItem._bConfiguredTrend = true;
                    m_bRuntimeModified = true;
                }
            }
            catch (Exception ee)
            {
                LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

            }

        }

        private void SetActiveFiles(System.Xml.XmlDocument _Doc)
        {
            // local-name() matches the elements with or without a namespace. The whitespace and
            // line break inside the string fall between location steps, where XPath ignores them.
            System.Xml.XmlNodeList activeTrendFileNodes = _Doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]\r\n                                                        /*[local-name()='Private'][@type='ActiveWidgetTrendFileName']");
            if ((activeTrendFileNodes != null) && (activeTrendFileNodes.Count > 0))
            {
                // Only the first match is read. A missing attribute throws here, because this
                // method catches nothing.
                m_GlobalVars._ActivateGooseTrendFile = activeTrendFileNodes[0].Attributes["TrendGooseFileName"].Value;
                m_GlobalVars._ActivateRuntimeTrendFile = activeTrendFileNodes[0].Attributes["TrendRuntimeFileName"].Value;
            }
        }

        /// <summary>
        /// To fill file list info box
        /// </summary>
        public void FillFilelist()
        {
            // loadFromFile is raised so that LoadTrends reloads the document from disk rather than
            // reusing the one in memory.
            cmbFileName.Items.Clear();
            loadFromFile = true;
            // The document comes from the loaded project file when a path is set, otherwise from
            // the shared in-memory GOOSE trend document.
            System.Xml.XmlDocument _Doc = new System.Xml.XmlDocument();
            if (GStaticVars.sLoadedGCSFile.Length > 0)
            {
                _Doc.Load(GStaticVars.sLoadedGCSFile);
            }
            else
            {
                _Doc = m_GlobalVars.XmlDocForGooseTrend;
            }

            // Selects every FileName element under the GooseTrendConfig TrendType of the
            // TrendConfig Private block in the first IED.
            string strExpression = "/*[local-name()='SCL']/*[local-name()='IED'][1]   " +
                                    "/*[local-name()='Private'][@type='TrendConfig']" +
                                    "/*[local-name() = 'TrendType'][@type='GooseTrendConfig']  " +
                                    "/*[local-name()='FileName']";
            System.Xml.XmlNodeList _XMLNodeListFileName = _Doc.SelectNodes(strExpression);


            // "-Select-" is added first whenever any layout exists, so index 0 selects the
            // placeholder and not a real layout.
            if (_XMLNodeListFileName.Count > 0)
            {
                cmbFileName.Items.Add("-Select-");
            }
            foreach (System.Xml.XmlNode _Node in _XMLNodeListFileName)
            {
                // FileName nodes without a Name, or with an empty one, are left out of the list.
                if ((_Node.Attributes["Name"] != null) && !string.IsNullOrEmpty(_Node.Attributes["Name"].Value))
                {
                    cmbFileName.Items.Add(_Node.Attributes["Name"].Value);
                }
            }

            if (cmbFileName.Items.Count > 0)
            {
                cmbFileName.SelectedIndex = 0;
            }


            // Usually called with "-Select-", which matches no layout and so leaves the tree
            // empty. LoadTrends then writes the active layout name into the combo text in its
            // finally block.
            LoadTrends(false, cmbFileName.Text);
            // Restored so later LoadTrends calls use the in-memory document. The unguarded Load
            // above can throw before this line is reached.
            loadFromFile = false;
        }


        /// <summary>
        /// TO load the  trends
        /// </summary>
        /// <param name="LoadGooseAndRuntime"></param>
        /// <param name="File"></param>
        public void LoadTrends(bool LoadGooseAndRuntime, string File)
        {
            // Rebuilds the tree for the named layout. It optionally reloads the layout names
            // first, then empties both COMTRADE collections and the tree before reading the XML
            // again.
            if (LoadGooseAndRuntime) LoadFileNames();

            comtradeLeafCollection.Clear();
            comtradeDACollection.Clear();

            System.Xml.XmlDocument _Doc = new System.Xml.XmlDocument();
            try
            {
                treeView.Nodes.Clear();

                // Called while the tree is empty, so the trend form drops its old charts before
                // the rebuild. The finally block sends the rebuilt set.
                m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false /* 0 is for Sec */);
                // The disk file is reloaded only during FillFilelist, when loadFromFile is set.
                // The loaded document then replaces the shared in-memory one.
                if (GStaticVars.sLoadedGCSFile.Length > 0 && loadFromFile)
                {
                    _Doc.Load(GStaticVars.sLoadedGCSFile);
                    m_GlobalVars.XmlDocForGooseTrend = _Doc;
                }
                else
                {
                    _Doc = m_GlobalVars.XmlDocForGooseTrend;
                }

                // File is placed inside single quotes in the expression. A name containing an
                // apostrophe makes SelectNodes throw, and the outer catch logs that.
                string strExpression = "/*[local-name()='SCL']/*[local-name()='IED'][1]   " +
                                      "/*[local-name()='Private'][@type='TrendConfig']" +
                                      "/*[local-name() = 'TrendType'][@type='GooseTrendConfig']  " +
                                      "/*[local-name()='FileName'][@Name='" + File + "'] " +
                                      "/*[local-name()='Chart']";
                System.Xml.XmlNodeList _XMLNodeList = _Doc.SelectNodes(strExpression);

                strExpression = "/*[local-name()='SCL']/*[local-name()='IED'][1]   " +
                                       "/*[local-name()='Private'][@type='TrendConfig']" +
                                       "/*[local-name() = 'TrendType'][@type='GooseTrendConfig']  " +
                                       "/*[local-name()='FileName'][@Name='" + File + "']";
                System.Xml.XmlNodeList _XMLNodeListFileName = _Doc.SelectNodes(strExpression);
                // The layout's own attributes restore the view options, and each attribute is
                // optional. The parses share one try, so a bad value stops the attributes after it
                // and is logged.
                if ((_XMLNodeListFileName != null) && (_XMLNodeListFileName.Count > 0))
                {
                    try
                    {
                        // A FileName element with fewer than two attributes records a load error
                        // message, but loading still continues.
                        if (_XMLNodeListFileName[0].Attributes.Count < 2)
                            m_GlobalVars.gsx_gcxFileLoadError = "Skip Live Data Trend Configuration:\nFile format is not matching with application.";
                        if (_XMLNodeListFileName[0].Attributes["Continuous"] != null)
                            rdbContinuous.Checked = bool.Parse(_XMLNodeListFileName[0].Attributes["Continuous"].Value);

                        if (_XMLNodeListFileName[0].Attributes["FitWindow"] != null)
                            rdbFitWindow.Checked = bool.Parse(_XMLNodeListFileName[0].Attributes["FitWindow"].Value);

                        if (_XMLNodeListFileName[0].Attributes["WindowDuration"] != null)
                            txtWindowDuration.Text = _XMLNodeListFileName[0].Attributes["WindowDuration"].Value;

                        if (_XMLNodeListFileName[0].Attributes["UseSourceTime"] != null)
                        {
                            // Both radio buttons are set explicitly: true selects source
                            // timestamps, false selects arrival time.
                            rBtnTimeStamp.Checked = bool.Parse(_XMLNodeListFileName[0].Attributes["UseSourceTime"].Value);
                            rBtnArrivalTime.Checked = !bool.Parse(_XMLNodeListFileName[0].Attributes["UseSourceTime"].Value);
                        }

                        if (_XMLNodeListFileName[0].Attributes["LogCOMTRADEFile"] != null)
                            chkComtradeLog.Checked = bool.Parse(_XMLNodeListFileName[0].Attributes["LogCOMTRADEFile"].Value);

                        if (_XMLNodeListFileName[0].Attributes["MinLogPeriod"] != null)
                            minTxtPeriod.Value = decimal.Parse(_XMLNodeListFileName[0].Attributes["MinLogPeriod"].Value);

                        if (_XMLNodeListFileName[0].Attributes["SecLogPeriod"] != null)
                            secTxtPeriod.Value = decimal.Parse(_XMLNodeListFileName[0].Attributes["SecLogPeriod"].Value);

                        // Stored as the combo index. Index 0 is seconds, as the UpdateCharts calls
                        // expect.
                        if (_XMLNodeListFileName[0].Attributes["UnitSec"] != null)
                            cmbUnit.SelectedIndex = int.Parse(_XMLNodeListFileName[0].Attributes["UnitSec"].Value);
                    }
                    catch (System.Exception ee)
                    {
                        LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

                    }
                }

                // An early return still runs the finally block, which re-sends the charts, enables
                // start and resets the combo text.
                if (_XMLNodeList == null) return;
                if (_XMLNodeList.Count == 0) return;


                DA _AvailItem = null;
                LEAF _AvailLeaf = null;

                System.Drawing.Color _Color = System.Drawing.Color.Green;
                string sSeriesName = "";
                string sDataItem = "";
                System.Windows.Forms.TreeNode _TrendNode = null;

                // Assign Items to Plot

                foreach (System.Xml.XmlNode _Node in _XMLNodeList)
                {
                    // Each Chart element becomes a DChart and a root tree node keyed and labelled
                    // by its name, with image 0 and the chart as its Tag.
                    DChart _Chart1 = new DChart();
                    if (_Node.Attributes["Name"] != null)
                        _Chart1.Name = _Node.Attributes["Name"].Value;
                    try
                    {
                        if (_Node.Attributes["Height"] != null)
                            _Chart1.Height = _Node.Attributes["Height"].Value;
                    }
                    catch (System.Exception ee)
                    {
                        LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

                    }
                    _TrendNode = treeView.Nodes.Add(_Chart1.Name, _Chart1.Name, 0, 0);
                    _TrendNode.Tag = _Chart1;
                    if (_Node.Attributes["Type"] != null)
                    {
                        // "Analog" gives an Analog chart and any other value gives Digital. When
                        // the attribute is absent, the DChart keeps its default type.
                        _Chart1.Type = _Node.Attributes["Type"].Value == "Analog" ? ChartType.Analog : ChartType.Digital;
                    }


                    // Every child is read as a series. Color and ChartType are read outside the
                    // per-series try, so a missing one jumps to the outer catch and no further
                    // charts are loaded.
                    foreach (System.Xml.XmlNode _SeriesNode in _Node.ChildNodes)
                    {
                        DSeries _Series = new DSeries();
                        _Series.yValues = new List<double>();
                        _Color = GStaticVars.GetColor(_SeriesNode.Attributes["Color"].Value, System.Drawing.Color.Green);
                        _Series.SeriesColor = _Color;

                        if (_SeriesNode.Attributes["ChartType"].Value.Length != 0)
                        {
                        }

                        try
                        {
                            // A key that resolves to a GOOSE data item makes a GOOSE series.
                            // Otherwise the key is treated as a report reference in the form
                            // "IED|part|part".
                            _AvailItem = m_GlobalVars.GetAssignedDataItem(_SeriesNode.Attributes["DatasetSignel"].Value, m_GlobalVars);
                            if (_AvailItem != null)
                            {
                                // Series name order: the SeriesName attribute, then DefaultLabel,
                                // then SCLDetails, and finally DatasetRef followed by DataType.
                                if (_SeriesNode.Attributes["SeriesName"] != null)
                                {
                                    sSeriesName = _SeriesNode.Attributes["SeriesName"].Value;
                                }
                                else if (_AvailItem.DefaultLabel.Length > 0)
                                {
                                    sSeriesName = _AvailItem.DefaultLabel;
                                }
                                else if (_AvailItem.SCLDetails.Length > 0)
                                {
                                    sSeriesName = _AvailItem.SCLDetails;
                                }
                                else
                                {
                                    sSeriesName = _AvailItem.DatasetRef + _AvailItem.DataType;
                                }
                                _AvailItem.HasTrendConfigured = true;
                                setUIDisplayValue(true, _AvailItem);

                                _Series.SeriesName = sSeriesName;
                                _Series.Tag = _AvailItem;
                                if (_SeriesNode.Attributes["ComtradeLog"] != null)
                                    _Series.ComtradeLog = (_SeriesNode.Attributes["ComtradeLog"].Value.ToLower() == "true" ? true : false);

                                if (_SeriesNode.Attributes["ScaleFactor"] != null)
                                    _Series.channelScaleFactor = Convert.ToDouble(_SeriesNode.Attributes["ScaleFactor"].Value);

                                if (_SeriesNode.Attributes["OffSet"] != null)
                                    _Series.channelOffSet = Convert.ToDouble(_SeriesNode.Attributes["OffSet"].Value);

                                if (_SeriesNode.Attributes["DisplayName"] != null)
                                    _Series.DisplayName = _SeriesNode.Attributes["DisplayName"].Value;
                                else
                                    _Series.DisplayName = _Series.SeriesName;


                                if (_SeriesNode.Attributes["SourceMAC"] != null)
                                {
                                    _Series.SourceMACAddress = _SeriesNode.Attributes["SourceMAC"].Value;
                                }

                                try
                                {
                                    // Adds "-Goo" unless the name already ends in "-Goo" or
                                    // "-Goo[ce]". A short name makes Substring throw and the catch
                                    // appends the suffix: "Volt" fails the first test, the
                                    // 8-character check throws, and the result is "Volt-Goo".
                                    // "A-Goo" passes the first test and short-circuits, so it
                                    // stays as it is.
                                    if ((!_Series.DisplayName.Substring(_Series.DisplayName.Length - 4, 4).Equals("-Goo")) && (!_Series.DisplayName.Substring(_Series.DisplayName.Length - 8, 8).Equals("-Goo[ce]")))
                                    {
                                        _Series.DisplayName = _Series.DisplayName + "-Goo";
                                    }
                                }
                                catch
                                {
                                    _Series.DisplayName = _Series.DisplayName + "-Goo";
                                }

                                // The child node's key is SeriesName and its text is DisplayName,
                                // with image 1. Its Tag is set through the last index because Add
                                // here returns no node.
                                _TrendNode.Nodes.Add(_Series.SeriesName, _Series.DisplayName, 1, 1);
                                // Each item is stored once even if several series use it, which
                                // keeps the channel counts in stopComtrade unique.
                                if (!comtradeDACollection.Contains(_AvailItem))
                                    comtradeDACollection.Add(_AvailItem);
                                _TrendNode.Nodes[_TrendNode.Nodes.Count - 1].Tag = _Series;

                                _Chart1.Series.Add(_Series);
                                // Raised for each series that is added. This method never resets
                                // it, so the value also includes series from earlier loads.
                                lSeriesCount++;
                            }
                            else
                            {
                                // Report path: the first part is the IED key, and the second and
                                // third parts go to findLeafInIedFile. A reference with fewer than
                                // three parts throws, and the series is skipped by the catch
                                // below.
                                sDataItem = _SeriesNode.Attributes["DatasetSignel"].Value;
                                if (sDataItem.Contains("|"))
                                {
                                    var arr = sDataItem.Split('|');

                                    IED _LeafIed = null;

                                    // Any exception from the collection lookup leaves _LeafIed
                                    // null, and the series is then skipped without a message.
                                    try { _LeafIed = m_GlobalVars.IEDColl[arr[0].ToString()]; }
                                    catch { }

                                    if (_LeafIed != null)
                                    {
                                        var _leaf = m_GlobalVars.findLeafInIedFile(_LeafIed.Name, _LeafIed.ServerIndex, arr[1], arr[2], _LeafIed.IPAddress);

                                        // A non-empty third part is taken as the series name.
                                        if (arr.Length > 2)
                                            if (arr[2].Length > 0)
                                                sSeriesName = arr[2];



                                        _AvailLeaf = _leaf;
                                        if (_AvailLeaf != null)
                                        {
                                            try
                                            {
                                                if (sSeriesName.Length == 0)
                                                {
                                                    if (_AvailLeaf.Label.Length > 0)
                                                    {
                                                        sSeriesName = _AvailLeaf.Label;
                                                    }
                                                    else if (_AvailLeaf.SCLDetails.Length > 0)
                                                    {
                                                        sSeriesName = _AvailLeaf.SCLDetails;
                                                    }
                                                    else
                                                    {
                                                        sSeriesName = _AvailLeaf.LeafName;
                                                    }
                                                }

                                                // Marks the leaf as trend-configured, mirroring
                                                // HasTrendConfigured on GOOSE items.
                                                _AvailLeaf._bConfiguredTrend = true;
                                            }
                                            catch
                                            {
                                                sSeriesName = _AvailLeaf.LeafName;
                                            }

                                            sSeriesName = _AvailLeaf.LeafName;

                                            _Series.Tag = _AvailLeaf;
                                            if (_SeriesNode.Attributes["ComtradeLog"] != null)
                                                _Series.ComtradeLog = (_SeriesNode.Attributes["ComtradeLog"].Value.ToLower() == "true" ? true : false);

                                            if (_SeriesNode.Attributes["ScaleFactor"] != null)
                                                _Series.channelScaleFactor = Convert.ToDouble(_SeriesNode.Attributes["ScaleFactor"].Value);

                                            if (_SeriesNode.Attributes["OffSet"] != null)
                                                _Series.channelOffSet = Convert.ToDouble(_SeriesNode.Attributes["OffSet"].Value);

                                            if (_SeriesNode.Attributes["DisplayName"] != null)
                                                _Series.DisplayName = _SeriesNode.Attributes["DisplayName"].Value;
                                            else
                                                _Series.DisplayName = _Series.SeriesName;


                                            // SeriesName order: the SeriesName attribute, then the
                                            // attribute spelled "SCLDeatails" exactly as stored,
                                            // otherwise the current value is kept.
                                            if (_SeriesNode.Attributes["SeriesName"] != null)
                                                _Series.SeriesName = _SeriesNode.Attributes["SeriesName"].Value;
                                            else if (_SeriesNode.Attributes["SCLDeatails"] != null)
                                                _Series.SeriesName = _SeriesNode.Attributes["SCLDeatails"].Value;
                                            else
                                                _Series.SeriesName = _Series.SeriesName;



                                            // Adds the "-Rpt" suffix unless the name already ends
                                            // in "-Rpt" or "-Rpt[ce]".
                                            if (!_Series.DisplayName.EndsWith("-Rpt", StringComparison.Ordinal) && !_Series.DisplayName.EndsWith("-Rpt[ce]", StringComparison.Ordinal))
                                            {
                                                _Series.DisplayName = _Series.DisplayName + "-Rpt";
                                            }
                                            // Added under the chart node the same way as GOOSE
                                            // series: keyed by SeriesName, shown as DisplayName,
                                            // with image 1.
                                            _TrendNode.Nodes.Add(_Series.SeriesName, _Series.DisplayName, 1, 1);
                                            // Leaves are kept unique, just like the GOOSE items,
                                            // for the channel counts in stopComtrade.
                                            if (!comtradeLeafCollection.Contains(_AvailLeaf))
                                                comtradeLeafCollection.Add(_AvailLeaf);
                                            _TrendNode.Nodes[_TrendNode.Nodes.Count - 1].Tag = _Series;
                                            _Chart1.Series.Add(_Series);
                                            lSeriesCount++;
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception ee)
                        {
                            // A failure in one series is logged and the loop goes on with the next
                            // series.
                            LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

                        }
                    }
                }
            }
            catch (System.Exception ee)
            {
                LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

            }
            finally
            {
                // Runs after success, an early return or a logged failure. It pushes the rebuilt
                // charts to the trend form, enables start, and shows the active GOOSE or runtime
                // layout name, depending on the trend type.
                m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false /* 0 is for Sec */);
                btnAdd.Enabled = true;
                if (mTrendType_Goose == true)
                {
                    cmbFileName.Text = m_GlobalVars._ActivateGooseTrendFile;
                }
                else
                {
                    cmbFileName.Text = m_GlobalVars._ActivateRuntimeTrendFile;
                }
            }
        }

        /// <summary>
        /// To Write to File
        /// </summary>
        /// <param name="fromTrendConfig"></param>
        /// <param name="showWarning"></param>
        /// <param name="tempSaving"></param>
        public void writeToFile(bool fromTrendConfig, bool showWarning, bool tempSaving)
        {
            // Only the trend configuration path writes anything. A temporary save passes an empty
            // file name and a normal save passes the loaded project path. Any other caller only
            // sets loadFromFile.
            if (fromTrendConfig)
            {
                if (tempSaving)
                {
                    WriteToFile("", true, showWarning);
                }
                else
                {
                    WriteToFile(GStaticVars.sLoadedGCSFile, true, showWarning);
                }
            }
            else
            {
                loadFromFile = true;
            }
        }

        /// <summary>
        /// Saving needs at least one chart in the tree. _SaveGSXBtn is set before the project file
        /// is created, and clearing m_bGooseModified afterwards stops the next start from making a
        /// temporary save.
        /// </summary>
        private void btnSaveConfig_Click(object sender, System.EventArgs e)
        {
            if (treeView.Nodes.Count == 0)
            {
                MessageBox.Show(sMinTrendSaveMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _SaveGSXBtn = true;
            frmParent.m_frmGOOSEConfig.CreateGOOSEProjectFile(false, false);
            m_bGooseModified = false;
        }

        /// <summary>
        /// Chooses the document to save into: the named file when it exists on disk, otherwise the
        /// shared GOOSE or runtime document in memory, otherwise a new SCL document with an empty
        /// IED. FileExist reports only whether the file on disk was used.
        /// </summary>
        private XmlDocument GetXmlDocToWrite(string FileName, bool IsGoose, ref bool FileExist)
        {
            try
            {
                XmlDocument _Doc = new XmlDocument();
                bool bFileExist = false;
                try
                {
                    // An empty name skips the disk. A load failure is logged, and the in-memory
                    // document is used instead.
                    if ((FileName.Length > 0) && File.Exists(FileName))
                    {
                        _Doc.Load(FileName);
                        bFileExist = true;
                    }
                }
                catch (Exception ee)
                {
                    LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);

                }

                XmlElement _MainElement = null;
                bool bDocInMem = false;
                if (!bFileExist)
                {
                    if (IsGoose)
                    {
                        if (m_GlobalVars.XmlDocForGooseTrend != null)
                        {
                            // The shared instance itself is returned, so edits the caller makes go
                            // straight into m_GlobalVars.
                            _Doc = m_GlobalVars.XmlDocForGooseTrend;
                            bDocInMem = true;
                        }
                    }
                    else
                    {
                        if (m_GlobalVars.XmlDocForRuntimeTrend != null)
                        {
                            _Doc = m_GlobalVars.XmlDocForRuntimeTrend;
                            bDocInMem = true;
                        }
                    }
                }
                if (!bDocInMem && !bFileExist)
                {

                    // The new document has no namespace. That still works with the readers' XPath,
                    // because they match on local-name().
                    _MainElement = _Doc.CreateElement("SCL");
                    _Doc.AppendChild(_MainElement);
                    _MainElement.AppendChild(_Doc.CreateElement("IED"));

                }
                FileExist = bFileExist;
                return _Doc;
            }
            catch (Exception ee)
            {
                LogUtils.Instance.WriteToLog(ee.Message + '\t' + ee.StackTrace);
                // Returns null only when a later step throws. A failed load from disk is handled
                // above and still returns a document.
                return null;
            }
        }
    }
}
