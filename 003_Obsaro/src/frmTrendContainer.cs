/*
 * Hosts the Goose/report trend view and the SV trend view in one window, loads its captions and
 * messages from a language resource file, and passes selections and live values on to the embedded
 * trend form. The constructor loads the texts first, then builds both child forms borderless and
 * docks them. Clicking or selecting a chart sets the current TrendControl and, depending on
 * mTrendType_Goose, the selected DA or LEAF, and fills the data-item box and colour from the
 * chart's first series. The first incoming value, of either kind, starts the timing state; later
 * values are only forwarded. Trend file names are read from SCL XML, and series display names are
 * checked for blanks and duplicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Syncfusion.Windows.Forms.Tools;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace Obsaro
{
    public partial class frmTrendContainer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Built in the constructor and docked inside the second tab page; datasetChangeDiscovered
        /// and saveSVConfigtoXML only delegate to it.
        /// </summary>
        public frmSVTrendContainer _frmSVTrendContainer;
        public string selectedControl = "";
        public static int count;

        /// <summary>
        /// Set from the chart's Parent each time a chart is clicked or selected. AddValue writes
        /// into it, so a value added before any chart is chosen fails inside AddValue's try block
        /// and is only logged.
        /// </summary>
        public TrendControl m_TrendControl;
        /// <summary>
        /// Starts as Blue and ClearAll resets it to Blue; txtColor and btnColor are kept in step
        /// with it wherever it is assigned here.
        /// </summary>
        Color m_SelectedColor = Color.Blue;
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Embedded in panelPlotArea as a child control; it receives the localised messages, delete
        /// requests and every value passed to UpdateValue.
        /// </summary>
        public frmTrend m_frmGooseTrnd;
        /// <summary>
        /// Set by btnDelete_Click after a Goose trend is deleted; m_bRuntimeModified plays the same
        /// role for report trends.
        /// </summary>
        private bool m_bGooseModified;
        private bool m_bRuntimeModified;
        private bool m_bSelectedChangeHandle;
        /// <summary>
        /// When false, choosing a chart calls lblSettingHead_Click so the settings panel is shown
        /// again.
        /// </summary>
        private bool m_bSettingsDisplayed = true;
        /// <summary>
        /// Set from the chart's first DA series or from the Goose selection dialog; it may be left
        /// null when the chart has no DA series.
        /// </summary>
        private DA m_SelectedDAItem;
        private List<DA> m_SelectedDAItems = new List<DA>();
        LEAF m_SelectedLeafItem;
        List<LEAF> m_SelectedLeafItems = new List<LEAF>();
        DateTime EllapseTime = DateTime.Now;
        int sampleRecordTime = 0;
        COMFEDE.CFDGenClass ComFEDEGenClass;
        /// <summary>
        /// startUpdateData and receiveFirstData are one-shot flags used by both UpdateValue
        /// overloads, so whichever kind of value arrives first starts the timing.
        /// </summary>
        private bool startUpdateData;
        private bool receiveFirstData;
        /// <summary>
        /// Given a 500 ms interval and its Tick handler in the constructor, but only enabled by the
        /// first UpdateValue call.
        /// </summary>
        private Timer _timer = new Timer();
        private bool ComtradStopped;
        private bool comtradeFilled;
        string strComtradeFileName = "";
        private bool ComFEDeHeaderCalled;
        List<LEAF> comtradeLeafCollection = new List<LEAF>();
        List<DA> comtradeDACollection = new List<DA>();
        private bool _SaveGSXBtn;
        private bool m_onAddFile;
        private int lSeriesCount;

        string startBtnLbl = "";
        string stopBtnLbl = "";

        string sLFile = "";
        /// <summary>
        /// Holds the English default; SetCultureInfo replaces it and most strings below with
        /// resource text.
        /// </summary>
        string sAlreadyConfiguredMsg = "The selected Item already configured in trend.\nPlease select another data item\t";
        string sAlreadyConfiguredSelectAnotherMsg = "The selected data Item already configured in trend.\nPlease select another data item\t";
        string sSelectAnotherItemMsg = "Please select another data item\t";
        string sSelectTrendToDeleteMsg = "Please select a trend to delete";
        string MsgCharttpe = " \tPlease select a chart type";
        string MsgDataitem = "\tPlease select a data item\t";
        string MsgMaxNo = "\tMaximum number of chart is six";
        string MsgInvalidItemGoose = "\tThe selected item is invalid, please select a Goose data item\t";
        string MsgInvalidItemRuntime = "\tThe selected item is invalid, please select a runtime data item";
        string MsgSelectChartCtrl = "\tPlease select a chart control";
        string sSaveMsg = "\tSaved successfully";
        /// <summary>
        /// These start empty and only get text from SetCultureInfo; if loading throws before
        /// reaching them, they stay empty.
        /// </summary>
        string sDeleteCnfmMsg = "";
        string sMinTrendSaveMsg = "";
        string sValidNameMsg = "";
        string sNameExistMsg = "";
        string sCloseMsg = "";
        string sSelectaFileMsg = "";
        string sDeleteFileCnfrmMsg = "";
        string sDeleteFileMsg = "";

        string strPlotConfigError = "Please select a configuration to plot";
        string strValidValue = "Please enter a valid value";
        string strValue1_600 = "Please enter a value between 1 & 99";
        string strComtradeDatError = "An issue while generating Comtrade Dat file";
        string strComtradeConfigError = "An issue while generating Comtrade Config file";
        string strAddInformation = "Save to GSX Configuration will save only Goose informations in Goose/ Report Graph.";
        string strChartSelect = "Please select a chart to add series";

        #region Controls

        private System.ComponentModel.IContainer components;
        private GlassButton btnColor;
        private Panel panel1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private GlassButton btnAdd;
        private System.Windows.Forms.Timer timer1;
        private GradientTableLayoutPanel tableLayoutPanel1;
        private GlassButton btnDelete;
        private GlassButton btnUpdate;
        private GlassButton btnSaveConfig;
        private Label lblSettingHead;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbFileName;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.GroupBox gbGraphName;
        private System.Windows.Forms.TextBox txtFileName;
        private GlassButton btnFileNameCancel;
        private GlassButton btnFilenameOk;
        private GlassButton btnDeleteFile;
        private GlassButton btnAddNewFile;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tbTrend;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgTrend;
        private System.Windows.Forms.RadioButton rBtnReport;
        private System.Windows.Forms.RadioButton rBtnGoose;
        private GlassButton btnFileDelete;
        private GlassButton btnComtrade;
        private System.Windows.Forms.GroupBox groupBox2;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdCtrlItemList;
        private System.Windows.Forms.TextBox txtDataItem;
        private GlassButton btnAddDataItem;
        private GlassButton btnAddChart;
        private System.Windows.Forms.TreeView treeView;
        private GlassButton btnAddSeries;
        private GlassButton btnDeleteChart;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private GlassButton btnSet;
        private MaskedTextBox txtChartInterval;
        private System.Windows.Forms.ToolTip toolTip1;
        private GlassButton btnDown;
        private GlassButton btnUp;
        private MaskedTextBox txtWindowDuration;
        private System.Windows.Forms.RadioButton rdbFitWindow;
        private System.Windows.Forms.RadioButton rdbContinuous;
        private System.Windows.Forms.Label lblWindowDur;
        private System.Windows.Forms.Label lblChartEditor;
        private System.Windows.Forms.CheckBox chkComtradeLog;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblComtradeLog;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.NumericUpDown minTxtPeriod;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblStoplog;
        private System.Windows.Forms.RadioButton rBtnArrivalTime;
        private System.Windows.Forms.RadioButton rBtnTimeStamp;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown secTxtPeriod;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Label lblMaxTime;
        private System.Windows.Forms.Label lblTrendConfiguration;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblElapsedTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.CheckBox chkIntegrity;
        private System.Windows.Forms.Label _lblFileName;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgSVTrend;
        private System.Windows.Forms.Panel panelPlotArea;
        private System.Windows.Forms.CheckBox chkComFEDE;
        private System.Windows.Forms.GroupBox plottingTimeGpBox;
        private System.Windows.Forms.NumericUpDown linFreq;
        private System.Windows.Forms.Label lblLineFreq;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblWarning;
        private GlassButton btnNameSettings;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label6;

        #endregion

        #region Constructor

        public frmTrendContainer(GlobalVariables GlobalVars)
        {

            // SetCultureInfo runs before m_frmGooseTrnd exists, so its null-guarded block is
            // skipped here and the messages are copied across just below instead.
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            SetCultureInfo();

            // The child form must have TopLevel set to false before it is added to a panel's
            // Controls; WinForms refuses to add a top-level form as a child control.
            m_frmGooseTrnd = new frmTrend(m_GlobalVars);
            m_frmGooseTrnd.TopLevel = false;
            m_frmGooseTrnd.FormBorderStyle = FormBorderStyle.None;
            m_frmGooseTrnd.Text = "";
            // These four message strings already hold the resource text, because SetCultureInfo
            // ran above.
            m_frmGooseTrnd.sMsgAlrdyCnofig1 = sAlreadyConfiguredMsg;
            m_frmGooseTrnd.sMsgAlrdyCnofig2 = sSelectAnotherItemMsg;
            m_frmGooseTrnd.sMsgSlctChrtDlte = sSelectTrendToDeleteMsg;
            m_frmGooseTrnd.MsgSelectChartCtrl = MsgSelectChartCtrl;
            m_frmGooseTrnd.Dock = DockStyle.Fill;
            // Back-reference so the embedded trend form can call into this container.
            m_frmGooseTrnd.m_ParentForm = this;

            panelPlotArea.Controls.Add(m_frmGooseTrnd);
            m_frmGooseTrnd.Show();
            ComFEDEGenClass = new COMFEDE.CFDGenClass();

            _frmSVTrendContainer = new frmSVTrendContainer(m_GlobalVars, this);
            _frmSVTrendContainer.TopLevel = false;
            _frmSVTrendContainer.FormBorderStyle = FormBorderStyle.None;
            _frmSVTrendContainer.Dock = DockStyle.Fill;
            _frmSVTrendContainer.Show();
            // The SV container is placed on the second tab page, index 1, beside the Goose/report
            // page.
            tbTrend.TabPages[1].Controls.Add(_frmSVTrendContainer);


            // Initialize Timer
            _timer.Interval = 500;
            // The timer is wired here but stays off until data arrives in UpdateValue.
            _timer.Tick += new EventHandler(_timer_Tick);

            // Index -1 leaves the file combo with no selection until LoadFileNames fills it.
            cmbFileName.SelectedIndex = -1;

        }//End of public frmTrendContainer(GlobalVariables GlobalVars) 

        /// <summary>
        /// Only forwards the SV dataset and channel change to the SV container; nothing on this
        /// form changes.
        /// </summary>
        public void datasetChangeDiscovered(SVDataSet _svData, SVChannels _svChannels)
        {

            _frmSVTrendContainer.datasetChangeDiscovered(_svData, _svChannels);

        }

        /// <summary>
        /// Builds a ResourceManager for the language-specific "frmTrend" resource file and assigns
        /// captions and message strings. Any exception is logged, and every assignment after the
        /// failing one is skipped, so those fields keep their previous text.
        /// </summary>
        public void SetCultureInfo()
        {
            //Load strings from resource file
            try
            {
                sLFile = GStaticVars.GetLanguageResourceFile("frmTrend");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLFile, typeof(frmTrendContainer).Assembly);

                sAlreadyConfiguredMsg = rm.GetString("String1");
                sSelectAnotherItemMsg = rm.GetString("String19");
                // Built from the same two resource strings as sAlreadyConfiguredMsg and sSelectAnotherItemMsg, joined by a full
                // stop and a newline.
                sAlreadyConfiguredSelectAnotherMsg = rm.GetString("String1") + ".\n" + rm.GetString("String19");                

                sSelectTrendToDeleteMsg = rm.GetString("String3");

                // Overwritten by the "btnComtrade" resource, which has an "Analyser" fallback
                // further down.
                btnComtrade.Text = rm.GetString("analyser");
                label4.Text = rm.GetString("String6");
                startBtnLbl = rm.GetString("String7");
                stopBtnLbl = rm.GetString("stopBtnLbl");
                btnAdd.Text = startBtnLbl;
                btnUpdate.Text = rm.GetString("String8");
                btnDelete.Text = rm.GetString("String9");

                MsgCharttpe = rm.GetString("String11");
                MsgDataitem = rm.GetString("String12");
                MsgMaxNo = rm.GetString("String13");
                MsgInvalidItemGoose = rm.GetString("String14");
                MsgInvalidItemRuntime = rm.GetString("String15");
                MsgSelectChartCtrl = rm.GetString("String16");

                // The spaces pad the tab caption so the tab header is wider than the text.
                tbgSVTrend.Text = "      " + rm.GetString("SVGraph") + "     ";

                sSaveMsg = rm.GetString("String23");
                btnSaveConfig.Text = rm.GetString("String24");

                sDeleteCnfmMsg = rm.GetString("String25");
                lblSettingHead.Text = "    " + rm.GetString("String26");

                lblFileName.Text = rm.GetString("String27");
                gbGraphName.Text = rm.GetString("String28");

                sMinTrendSaveMsg = rm.GetString("String29");

                sValidNameMsg = rm.GetString("String30");
               
                sNameExistMsg = rm.GetString("String31");

                sSelectaFileMsg = rm.GetString("String32");
                btnDeleteFile.Text = rm.GetString("String33");
                btnFileNameCancel.Text = rm.GetString("String34");

                sDeleteFileCnfrmMsg = rm.GetString("String35");
                sDeleteFileMsg = rm.GetString("String36");                


                strPlotConfigError = rm.GetString("strPlotConfigError");
                strValidValue = rm.GetString("strValidValue");
                strValue1_600 = rm.GetString("strValue1_600");
                strComtradeDatError = rm.GetString("strComtradeDatError");
                strComtradeConfigError = rm.GetString("strComtradeConfigError");
                strAddInformation = rm.GetString("strAddInformation");
                strChartSelect = rm.GetString("strChartSelect");

                // Joins two resource strings with ". " and a newline, e.g. "A" and "B" give "A.
                // \nB".
                sCloseMsg = rm.GetString("CloseMsg1")+". \n"+ rm.GetString("CloseMsg2");

                // Guarded because the constructor calls this method before the trend form is
                // created; on later calls it refreshes the child form's messages too.
                if (m_frmGooseTrnd != null)
                {
                    m_frmGooseTrnd.sMsgAlrdyCnofig1 = rm.GetString("String1");
                    m_frmGooseTrnd.sMsgAlrdyCnofig2 = rm.GetString("String19");
                    m_frmGooseTrnd.sMsgSlctChrtDlte = sSelectTrendToDeleteMsg;
                }

                // Grid column headers in row 0 are fixed English text and are not read from the
                // resource file.
                syncGrdCtrlItemList[0, 1].Text = "Data Item";
                syncGrdCtrlItemList[0, 2].Text = "Comtrade Log";
                syncGrdCtrlItemList[0, 3].Text = "Color";
                syncGrdCtrlItemList[0, 4].Text = "Select Color";
                syncGrdCtrlItemList[0, 5].Text = "Delete";

                chkIntegrity.Text = rm.GetString("reGoose");
                
                lblTrendConfiguration.Text = rm.GetString("lblTrendConfiguration");

                lblWindowDur.Text = rm.GetString("lblWindowDur");
                // Each of these checks supplies an English caption when the resource key gives no
                // text.
                if (lblWindowDur.Text == "")
                {
                    lblWindowDur.Text = "Window Duration (s)";
                }

                plottingTimeGpBox.Text = rm.GetString("lblPlotOption");
                if (plottingTimeGpBox.Text == "")
                {
                    plottingTimeGpBox.Text = "Plotting Timestamp";
                }

                rBtnTimeStamp.Text = rm.GetString("rBtnTimeStamp");
                if (rBtnTimeStamp.Text == "")
                {
                    rBtnTimeStamp.Text = "Source Time";
                }
                rBtnArrivalTime.Text = rm.GetString("rBtnArrivalTime");
                if (rBtnArrivalTime.Text == "")
                {
                    rBtnArrivalTime.Text = "Arrival Time";
                }

                chkComtradeLog.Text = rm.GetString("chkComtradeLog");
                if (chkComtradeLog.Text == "")
                {
                    chkComtradeLog.Text = "Log to Comtrade File";
                }
               
                lblStoplog.Text = rm.GetString("lblStoplog");
                if (lblStoplog.Text == "")
                {
                    lblStoplog.Text = "Stop logging after";
                }

                lblChartEditor.Text = rm.GetString("lblChartEditor");
                if (lblChartEditor.Text == "")
                {
                    lblChartEditor.Text = "Chart Editor";
                }

                // Unlike its neighbours, this label has no English fallback.
                lblMaxTime.Text = rm.GetString("lblMaxTime");

                // This second assignment replaces the "analyser" text set earlier, so the
                // "btnComtrade" key decides the final caption.
                btnComtrade.Text = rm.GetString("btnComtrade");
                if (btnComtrade.Text == "")
                {
                    btnComtrade.Text = "Analyser";
                }

                tbgTrend.Text = rm.GetString("tbgTrend");
                // The tab caption is checked for both empty and null before the English default is
                // used.
                if (tbgTrend.Text == "" || tbgTrend.Text == null)
                {
                    tbgTrend.Text = "Goose and Report Graph";
                }

                // Repaints the tab strip and the form so the new captions show at once.
                this.tbTrend.Invalidate();

                this.Refresh();
            }
            catch (Exception Ex)
            { 
                //Write Log
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        #endregion
        /// <summary>
        /// Delegates saving to the SV container with three fixed flags; exceptions are logged, not
        /// shown to the user.
        /// </summary>
        public void saveSVConfigtoXML()
        {
            try
            {
                _frmSVTrendContainer.writeToFile(true, true, false);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        /// <summary>
        /// The sender must be a Chart whose Parent is a TrendControl; otherwise the member accesses
        /// below throw, and this handler has no try block to catch it.
        /// </summary>
        public void TrendCtrl_ClickedOnChart(object sender, EventArgs e)
        {
            //Change the text based on type of trend
            m_TrendControl = (sender as System.Windows.Forms.DataVisualization.Charting.Chart).Parent as TrendControl;

            if (mTrendType_Goose)
            {
                if (m_TrendControl.Series1DA != null)
                {
                    if (m_TrendControl.Series1DA.HasTrendConfigured)
                    {
                        // Label priority: DefaultLabel, then SCLDetails, then
                        // "DataSetName-DataType". For example, empty DefaultLabel and SCLDetails
                        // with dataset "DS1" give "DS1-" followed by the DataType name.
                        txtDataItem.Text = m_TrendControl.Series1DA.DefaultLabel.Length > 0
                            ? m_TrendControl.Series1DA.DefaultLabel
                            : (m_TrendControl.Series1DA.SCLDetails.Length == 0
                            ? m_TrendControl.Series1DA.Dataset.DataSetName + "-" + m_TrendControl.Series1DA.DataType.ToString() : m_TrendControl.Series1DA.SCLDetails);
                    }
                    else
                    {
                        txtDataItem.Text = "";
                    }
                }
                else
                {
                    txtDataItem.Text = "";
                }
                // Stored even when null, which clears any earlier DA selection.
                m_SelectedDAItem = m_TrendControl.Series1DA;
            }
            else
            {
                if (m_TrendControl.Series1Leaf != null)
                {
                    if (m_TrendControl.Series1Leaf._bConfiguredTrend)
                    {
                        // Priority: Label, then SCLDetails, then LeafName with '$' turned into
                        // '.', e.g. "LD0/MMXU1$MX$A" becomes "LD0/MMXU1.MX.A".
                        txtDataItem.Text = m_TrendControl.Series1Leaf.Label.Length > 0 ? m_TrendControl.Series1Leaf.Label :
                            (m_TrendControl.Series1Leaf.SCLDetails.Length == 0 ? m_TrendControl.Series1Leaf.LeafName.Replace('$', '.') : m_TrendControl.Series1Leaf.SCLDetails);
                    }
                    else
                    {
                        txtDataItem.Text = "";
                    }
                }
                else
                {
                    txtDataItem.Text = "";
                }
                m_SelectedLeafItem = m_TrendControl.Series1Leaf;
            }
            // The colour shown is taken from series 0, the chart's first series.
            txtColor.Text = m_TrendControl.GetSeries(0).Color.Name;
            m_SelectedColor = m_TrendControl.GetSeries(0).Color;
            btnColor.NormalBackColor = m_SelectedColor;

            // Reopens the settings panel through its header click handler if it was collapsed.
            if (m_bSettingsDisplayed == false)
            {
                lblSettingHead_Click(null, null);
            }
        }//End of TrendCtrl_ClickedOnChart(object sender, EventArgs e) 

        /// <summary>
        /// Fills cmbFileName with the trend file names stored in the SCL XML, then selects the
        /// active file for the current mode. All errors, such as a FileName node without a Name
        /// attribute, are logged and leave the list partly filled.
        /// </summary>
        private void LoadFileNames()
        {
            try
            {
                cmbFileName.Items.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                // A loaded GCS file on disk takes priority; otherwise the in-memory document for
                // the current trend mode is used.
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    xmlDoc.Load(GStaticVars.sLoadedGCSFile);
                }
                else
                    if (mTrendType_Goose)
                    {
                        xmlDoc = m_GlobalVars.XmlDocForGooseTrend;
                    }
                    else
                    {
                        xmlDoc = m_GlobalVars.XmlDocForRuntimeTrend;
                    }

                // The in-memory documents can be null, in which case the combo is left empty.
                if (xmlDoc == null)
                {
                    return;
                }

                // The TrendType filter follows the Report radio button, while the document choice
                // above follows mTrendType_Goose.
                string sTrendType = "GooseTrendConfig";
                if (rBtnReport.Checked)
                {
                    sTrendType = "RuntimeTrendConfig";
                }

                // local-name() matches elements in any XML namespace; only the first IED under SCL
                // is searched.
                XmlNodeList xFileNamenodes = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                  "  /*[local-name()='Private'][@type='TrendConfig']" +
                  "  /*[local-name() = 'TrendType'][@type='" + sTrendType + "']" +
                  "/*[local-name()='FileName']");

                if (xFileNamenodes == null)
                {
                    return;
                }

                if (xFileNamenodes.Count == 0)
                {
                    return;
                }

                foreach (XmlNode _node in xFileNamenodes)
                {
                    // Inserting at index 0 reverses document order: names A, B, C end up listed as
                    // C, B, A.
                    cmbFileName.Items.Insert(0, _node.Attributes["Name"].Value);
                }

                if (mTrendType_Goose)
                {

                    // Setting Text selects the matching item; when no item matches, SelectedIndex
                    // stays -1.
                    cmbFileName.Text = m_GlobalVars._ActivateGooseTrendFile;

                }
                else
                {
                    cmbFileName.Text = m_GlobalVars._ActivateRuntimeTrendFile;
                }
                // When the active file is not in the list, fall back to Items[0], the last
                // FileName in document order.
                if (cmbFileName.SelectedIndex < 0)
                {
                    cmbFileName.Text = cmbFileName.Items[0].ToString();
                }

                xFileNamenodes = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                 "  /*[local-name()='Private'][@type='TrendConfig']" +
                 "  /*[local-name() = 'TrendType'][@type='" + sTrendType + "']" +
                 "/*[local-name()='FileName']" +
                 " /*[local-name() = 'TrendPosition']");

            }//End of try
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }//End of LoadFileNames()   

        /// <summary>
        /// Same steps as TrendCtrl_ClickedOnChart, but it takes the Chart directly, and here the
        /// leaf-name fallback keeps '$' characters unchanged.
        /// </summary>
        public void ChartSelected(System.Windows.Forms.DataVisualization.Charting.Chart SelectedChart)
        {
            //Change the text based on type of trend

            m_TrendControl = SelectedChart.Parent as TrendControl;
            
            // As in the click handler, the mode decides whether the DA or the LEAF series is read;
            // the other selection field is left as it was.
            if (mTrendType_Goose)
            {
                if (m_TrendControl.Series1DA != null)
                {
                    if (m_TrendControl.Series1DA.HasTrendConfigured)
                    {
                        txtDataItem.Text = m_TrendControl.Series1DA.DefaultLabel.Length > 0
                            ? m_TrendControl.Series1DA.DefaultLabel
                            : (m_TrendControl.Series1DA.SCLDetails.Length == 0
                            ? m_TrendControl.Series1DA.Dataset.DataSetName + "-" + m_TrendControl.Series1DA.DataType.ToString() : m_TrendControl.Series1DA.SCLDetails);
                    }
                    else
                    {
                        txtDataItem.Text = "";
                    }
                }
                else
                {
                    txtDataItem.Text = "";
                }
                m_SelectedDAItem = m_TrendControl.Series1DA;
            }
            else
            {
                if (m_TrendControl.Series1Leaf != null)
                {
                    if (m_TrendControl.Series1Leaf._bConfiguredTrend)
                    {
                        txtDataItem.Text = m_TrendControl.Series1Leaf.Label.Length > 0 ? m_TrendControl.Series1Leaf.Label :
                            (m_TrendControl.Series1Leaf.SCLDetails.Length == 0 ? m_TrendControl.Series1Leaf.LeafName : m_TrendControl.Series1Leaf.SCLDetails);
                    }
                    else
                    {
                        txtDataItem.Text = "";
                    }
                }
                else
                {
                    txtDataItem.Text = "";
                }
                m_SelectedLeafItem = m_TrendControl.Series1Leaf;
            }
            txtColor.Text = m_TrendControl.GetSeries(0).Color.Name;
            m_SelectedColor = m_TrendControl.GetSeries(0).Color;
            btnColor.NormalBackColor = m_SelectedColor;

            if (m_bSettingsDisplayed == false)
            {
                lblSettingHead_Click(null, null);
            }
        }

        /// <summary>
        /// Asks for confirmation first; in Goose mode the selected trend is deleted, otherwise
        /// deletion only happens while the Report radio button is checked.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(sDeleteCnfmMsg, frmParent.confirmMsgTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            if (mTrendType_Goose)
            {
                m_frmGooseTrnd.DeleteTrend();
                m_bGooseModified = true;
            }
            else
            {
                if (rBtnReport.Checked)
                {
                    m_bRuntimeModified = true;
                    m_frmGooseTrnd.DeleteTrend();
                }
            }
        }//End of btnDelete_Click(object sender, EventArgs e)        

        /// <summary>
        /// Asks the user for the data type, then opens the matching item picker and shows the
        /// chosen item's label in txtDataItem.
        /// </summary>
        private void btnAddTag_Click(object sender, EventArgs e)
        {
            // The static flag is set before frmDataType opens.
            frmWidgetConfigContainer.bIsGoose = true;
            frmDataType frmDt = new frmDataType();
            frmDt.ShowDialog();
            // The trend mode is replaced with the dialog's choice without checking how the dialog
            // was closed.
            mTrendType_Goose = frmDt.lDataType;
            frmDt = null;

            if (mTrendType_Goose)
            {
                frmSelectGooseDataItem objGooseDataItems_frm = new frmSelectGooseDataItem();
                objGooseDataItems_frm.m_GlobalVars = m_GlobalVars;
                // BoolAndAnalog restricts the Goose picker to boolean and analog items.
                objGooseDataItems_frm.m_DisplayType = Obsaro.frmSelectGooseDataItem.DisplayType.BoolAndAnalog;
                if (objGooseDataItems_frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_SelectedDAItem = objGooseDataItems_frm.SelectedDA;

                    if (m_SelectedDAItem != null)
                    {
                        // Same label priority as in the chart handlers: DefaultLabel, then
                        // SCLDetails, then "DataSetName-DataType".
                        if (m_SelectedDAItem.DefaultLabel.Length == 0)
                        {
                            txtDataItem.Text = m_SelectedDAItem.SCLDetails.Length == 0 ?
                            (m_SelectedDAItem.Dataset.DataSetName + "-" + m_SelectedDAItem.DataType.ToString()) : m_SelectedDAItem.SCLDetails;
                        }
                        else
                        {
                            txtDataItem.Text = m_SelectedDAItem.DefaultLabel;
                        }
                    }
                }
            }
            else
            {
                frmSelectRuntimeDataItem objRuntimeDataItems_frm = new frmSelectRuntimeDataItem(true, true);
                objRuntimeDataItems_frm.m_GlobalVars = m_GlobalVars;
                objRuntimeDataItems_frm.m_IsForWidgets = false;
                if (objRuntimeDataItems_frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_SelectedLeafItem = objRuntimeDataItems_frm.m_SelectedLeaf;
                    if (m_SelectedLeafItem != null)
                    {
                        // Unlike the chart handlers, a null Label is also treated as empty here
                        // before falling back to SCLDetails or the '$'-to-'.' leaf name.
                        if ((m_SelectedLeafItem.Label == null) || (m_SelectedLeafItem.Label.Length == 0))
                        {
                            txtDataItem.Text = m_SelectedLeafItem.SCLDetails.Length == 0 ? m_SelectedLeafItem.LeafName.Replace('$', '.') : m_SelectedLeafItem.SCLDetails;
                        }
                        else
                        {
                            txtDataItem.Text = m_SelectedLeafItem.Label;
                        }
                    }
                }
            }
        }//End of btnAddTag_Click(object sender, EventArgs e) 

        #region "ComFEDE updates"
        /// <summary>
        /// The first value sets the trend form's StartTime in UTC; the first value while updates
        /// are off also enables the timer and records the Comtrade start time. Every value clears
        /// the warning label and is forwarded.
        /// </summary>
        public void UpdateValue(DA _da)
        {
            if (!receiveFirstData)
            {
                receiveFirstData = true;
                m_frmGooseTrnd.StartTime = DateTime.Now.ToUniversalTime();
            }

            if (!startUpdateData)
            {
                _timer.Enabled = true;
                m_GlobalVars._ComTradeStartTime = DateTime.Now.ToUniversalTime();
                startUpdateData = true;
            }

            this.lblWarning.Text = "";
            m_frmGooseTrnd.UpdateValue(_da);           

        }//End of public void UpdateValue(DA _da) 

        /// <summary>
        /// Report/runtime counterpart of the DA overload, sharing the same two flags.
        /// </summary>
        public void UpdateValue(LEAF _Leaf)
        {
            if (!receiveFirstData)
            {
                receiveFirstData = true;
                m_frmGooseTrnd.StartTime = DateTime.Now.ToUniversalTime();
            }

            if (!startUpdateData)
            {
                _timer.Enabled = true;
                m_GlobalVars._ComTradeStartTime = DateTime.Now.ToUniversalTime();
                startUpdateData = true;
            }

            this.lblWarning.Text = "";
            m_frmGooseTrnd.UpdateValue(_Leaf);

        }//End of public void UpdateValue(LEAF _Leaf)     
       
        #endregion

        /// <summary>
        /// Resets the chart configuration, the active trend file names, Comtrade logging and every
        /// selection, then pushes an empty chart list to the trend form before clearing it. An
        /// exception stops the remaining steps and is only logged.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                //Clear all chart and associated values
                clearChartConfig();
                m_GlobalVars._ActivateRuntimeTrendFile = string.Empty;
                m_GlobalVars._ActivateGooseTrendFile = string.Empty;
                stopComtrade();
                m_SelectedDAItem = null;
                m_SelectedLeafItem = null;
                txtDataItem.Text = string.Empty;
                m_SelectedColor = Color.Blue;
                cmbFileName.Items.Clear();
                txtColor.Text = m_SelectedColor.Name;
                btnColor.NormalBackColor = m_SelectedColor;
                treeView.Nodes.Clear();
                txtFileName.Text = "";
                propertyGrid.SelectedObject = null;
                // The last argument is true only when the first unit entry is selected; the other
                // options pass the current checkbox and radio states.
                m_frmGooseTrnd.UpdateCharts(new List<DChart>(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, (cmbUnit.SelectedIndex == 0 ? true : false));
                m_frmGooseTrnd.ClearAll();
                // The series counter restarts at 0 together with the cleared charts.
                lSeriesCount = 0;
            }//End of try
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }//End of ClearAll()   

        /// <summary>
        /// The SV tab starts disabled and is only enabled for licence types other than Base and
        /// BaseConcurrent. cmbUnit must hold at least one item, because Items[0] is read here.
        /// </summary>
        private void TrendPopup_Load(object sender, EventArgs e)
        {
            btnColor.NormalBackColor = m_SelectedColor;
            txtColor.Text = m_SelectedColor.Name;
            this.tbgSVTrend.TabEnabled = false;
            cmbUnit.Text = cmbUnit.Items[0].ToString();
            if (LicenseMan.LicenseKey.LicType != LicenseMan.License.Base && LicenseMan.LicenseKey.LicType != LicenseMan.License.BaseConcurrent)
            {
                this.tbgSVTrend.TabEnabled = true;
            }
            // Tooltips are added only for English, since their texts are fixed English strings.
            if (GStaticVars.sSelectedLanguageVal == "EN")
                this.setToolTips();
            
        }//End of TrendPopup_Load(object sender, EventArgs e)
        
        private void setToolTips()
        {
            // This local ToolTip hides the toolTip1 field, so those designer tooltips are not
            // changed here.
            ToolTip toolTip1 = new ToolTip();
            //separate the different parts of the tool tip - in this case title, icon and text.
            toolTip1.UseFading = true;
            toolTip1.UseAnimation = true;
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            // Timings are in milliseconds: a tip appears after 1 s, stays for 5 s, and reappears
            // 0.5 s after moving between controls.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;        

            //Apply the tool tip to the appropriate controls on the form.
            toolTip1.SetToolTip(this.txtFileName, "Enter new file name");
            toolTip1.SetToolTip(this.btnFilenameOk, "Click OK to add new file");
            toolTip1.SetToolTip(this.cmbFileName, "Select file name from the list");
            toolTip1.SetToolTip(this.txtWindowDuration, "Enter graph plotting window duration in seconds/ milliseconds");
            toolTip1.SetToolTip(this.rBtnTimeStamp, "Graph plotting with data source time");
            toolTip1.SetToolTip(this.rBtnArrivalTime, "Graph plotting with data arrival time");
            toolTip1.SetToolTip(this.chkIntegrity, "Click to include GOOSE retransmission");
            toolTip1.SetToolTip(this.chkComtradeLog, "Click to log to Comtrade file after graph plotting");
            toolTip1.SetToolTip(this.minTxtPeriod, "Stop graph plotting time: minute value");
            toolTip1.SetToolTip(this.secTxtPeriod, "Stop graph plotting time: second value");
            toolTip1.SetToolTip(this.btnAdd, "Click to Start/ Stop graph plotting");
            toolTip1.SetToolTip(this.btnComtrade, "Click to load Comtrade viewer with generated Comtrade file");
        }

        /// <summary>
        /// Converts the value through its string form and float.Parse, which uses the current
        /// culture; "12.5" gives 12.5f where '.' is the decimal separator. Parse errors and a
        /// missing chart are logged.
        /// </summary>
        public void AddValue(object YValue)
        {
            try
            {
                m_TrendControl.UpdateValue(float.Parse(YValue.ToString()));
            }
            catch (Exception Ex)
            {
                //Write Log
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        } //End of AddValue
               
        /// <summary>
        /// 40 entries, with several colours repeated (Maroon three times, for example), so entries
        /// are not unique.
        /// </summary>
        Color[] m_seriesClr = new Color[]{ Color.Tomato, Color.Maroon, Color.Green, Color.Blue, Color.Olive, Color.DarkGreen, 
                    Color.Brown, Color.DarkSeaGreen, Color.SlateGray, Color.Chocolate, Color.PaleVioletRed, Color.Crimson, Color.DarkCyan, 
                    Color.DarkGoldenrod, Color.Sienna, Color.DarkRed, Color.DarkSlateBlue, Color.DarkGoldenrod, Color.Chocolate, Color.DimGray, 
                    Color.DodgerBlue, Color.ForestGreen, Color.Fuchsia, Color.SlateBlue, Color.RoyalBlue, Color.HotPink, Color.Indigo, Color.Maroon,
                                    Color.OrangeRed, Color.Purple, Color.DarkBlue, Color.Brown, Color.Maroon, Color.MediumOrchid,Color.DarkViolet,
                                    Color.RoyalBlue, Color.SaddleBrown, Color.Goldenrod, Color.SlateBlue, Color.SlateGray};     
        string saveFileName = "";
        string _Time = "";

        string FolderPath = "";

        /// <summary>
        /// displayNameValidation only adds to this list, so names added by one call are still
        /// present in the next one.
        /// </summary>
        List<string> displayList = new List<string>();

        string _ChartName = "";
        string _Height = "";

        /// <summary>
        /// Returns false at the first series whose display name is blank after trimming or already
        /// in displayList. For example, series named "Va", "Vb", "Va" fail on the third. Each
        /// top-level tree node's Tag must be a DChart.
        /// </summary>
        private bool displayNameValidation()
        {
            bool displayResultType = true;

            foreach (TreeNode item in this.treeView.Nodes)
            {
                displayResultType = true;
                DChart _chart = item.Tag as DChart;

                foreach (DSeries _series in _chart.Series)
                {
                    if (_series.DisplayName.Trim() == "")
                    {
                        displayResultType = false;
                        break;
                    }
                    else
                    {
                        // Duplicates are compared on the untrimmed name, so "Va" and "Va " count
                        // as different.
                        if (!displayList.Contains(_series.DisplayName))
                        {
                            displayList.Add(_series.DisplayName);
                        }
                        else
                        {
                            displayResultType = false;
                            break;
                        }
                    }
                }

                // Ends the outer loop as soon as one chart fails, so the false result is returned.
                if (!displayResultType)
                {
                    break;
                }
            }
            return displayResultType;
        }

    }//End of public partial class frmTrendContainer : System.Windows.Forms.Form
}//End of namespace Obsaro
