/*
 * Hosts three child forms inside tab pages: a textual live-data display, an annunciator container
 * and a trend container. Each child is made borderless, docked and non-top-level. Callers talk
 * only to this window, and each public or internal method forwards to one or more children. Report
 * value and header updates reach the textual display only while its tab is selected, whereas trend
 * and widget updates are forwarded whatever tab is showing. The constructor must build all
 * children before captions are localised, because setCultureInfo also calls into each child.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace Obsaro
{
    [Serializable()]
    public class LiveDataContainer : System.Windows.Forms.Form
    {
        private IContainer components;
        private GradientTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblDisplayLive;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgTextual;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgAnnunc;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgTrend;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAnnunConfig;
        public frmTextualLiveDataDisplay _frmTextualLiveDataDisplay;
        private GlobalVariables _globalVars;
        /// <summary>
        /// Holds the annunciator container shown on tbgAnnunc; widget value changes, ClearAll and
        /// MAC address refills are sent to it.
        /// </summary>
        public frmAnnunciatorContainer _frmWidgetConfigContainer;
        public frmTrendContainer _frmTrendContainer;
        public frmWidgetConfigContainer _frmWidgetConf;
        /// <summary>
        /// Built with the same GlobalVariables and a true flag, but the constructor never adds it
        /// to a tab page; it receives MAC address updates and grid collapse calls.
        /// </summary>
        public frmWidgetConf _frmWidgetConfiguration;

        public LiveDataContainer(GlobalVariables globalVars)
        {
            _globalVars = globalVars;
            // Must run before the children are attached, since the tab pages they are added to are
            // created here.
            InitializeComponent();
            _frmTextualLiveDataDisplay = new frmTextualLiveDataDisplay(_globalVars);
            // A Form must stop being top-level before it can be added to another control's
            // Controls collection, as happens on tbgTextual below.
            _frmTextualLiveDataDisplay.TopLevel = false;
            _frmTextualLiveDataDisplay.FormBorderStyle = FormBorderStyle.None;
            _frmTextualLiveDataDisplay.Dock = DockStyle.Fill;
            _frmTextualLiveDataDisplay.Show();

            this.tbgTextual.Controls.Add(_frmTextualLiveDataDisplay);

            _frmWidgetConfigContainer = new frmAnnunciatorContainer(_globalVars);
            _frmWidgetConfigContainer.TopLevel = false;
            _frmWidgetConfigContainer.FormBorderStyle = FormBorderStyle.None;
            _frmWidgetConfigContainer.Dock = DockStyle.Fill;
            _frmWidgetConfigContainer.Show();

            this.tbgAnnunc.Controls.Add(_frmWidgetConfigContainer);

            _frmTrendContainer = new frmTrendContainer(_globalVars);
            _frmTrendContainer.TopLevel = false;
            _frmTrendContainer.FormBorderStyle = FormBorderStyle.None;
            _frmTrendContainer.Dock = DockStyle.Fill;
            _frmTrendContainer.Show();

            this.tbgTrend.Controls.Add(_frmTrendContainer);
            _frmWidgetConfiguration = new frmWidgetConf(globalVars, true);

            // Runs only after all three children exist, because it calls SetCultureInfo on each of
            // them.
            setCultureInfo();
            // Index 0 is tbgTextual, the first page added to the tab control, so report updates
            // are forwarded from the start.
            tabControlAdv1.SelectedIndex = 0;
        }

        /// <summary>
        /// When new DataSetChange Discovered then add <paramref name="_svData"/>to Chart collection.
        /// </summary>
        /// <param name="_svData"></param>
        /// <param name="_svChannels"></param>
        public void datasetChangeDiscovered(SVDataSet _svData, SVChannels _svChannels)
        {
            // Dataset changes go only to the trend container; the textual and annunciator views
            // are not told here.
            _frmTrendContainer.datasetChangeDiscovered(_svData, _svChannels);
        }

        /// <summary>
        /// Clear and Fill Grid based on New DataSets were created
        /// </summary>
        public void refillLiveDataitems()
        {
            // Makes the same call as the parameterless FillGridLiveDataItems.
            _frmTextualLiveDataDisplay.livedataFill();
        }

        public void getGridRowCount()
        {
            _frmTextualLiveDataDisplay.getGridRowCount();
        }

        public void FillGridLiveDataItems()
        {
            _frmTextualLiveDataDisplay.livedataFill();
        }

        public void FillReportLiveData()
        {
            _frmTextualLiveDataDisplay.rptLivedataFill();
        }

        /// <summary>
        /// This overload does not refill the whole grid; it passes the label and comparison values
        /// on to refillLiveDataLbl.
        /// </summary>
        public void FillGridLiveDataItems(string labelVal, string cmprVal)
        {
            _frmTextualLiveDataDisplay.refillLiveDataLbl(labelVal, cmprVal);
        }

        /// <summary>
        /// Call this method from LiveData container when a new report values updated
        /// </summary>
        /// <param name="ValItemRunTimeWindowIndex"></param>
        /// <param name="ValItemRuntimeWatchDispIndex"></param>
        /// <param name="QualItemRunTimeWindowIndex"></param>
        /// <param name="QualItemRuntimeWatchDispIndex"></param>
        /// <param name="TimeItemRunTimeWindowIndex"></param>
        /// <param name="TimeItemRuntimeWatchDispIndex"></param>
        public void ReportValueUpdated(int ValItemRunTimeWindowIndex, int ValItemRuntimeWatchDispIndex, int QualItemRunTimeWindowIndex, int QualItemRuntimeWatchDispIndex, int TimeItemRunTimeWindowIndex, int TimeItemRuntimeWatchDispIndex)
        {
            // When another tab is showing, the update is dropped rather than queued, so the
            // textual grid can miss values until it is refilled.
            if (tabControlAdv1.SelectedTab == tbgTextual)
            {
                _frmTextualLiveDataDisplay.ReportValueUpdated(ValItemRunTimeWindowIndex, ValItemRuntimeWatchDispIndex, QualItemRunTimeWindowIndex, QualItemRuntimeWatchDispIndex, TimeItemRunTimeWindowIndex, TimeItemRuntimeWatchDispIndex);
            }
        }



        /// <summary>
        /// Call this method from LiveData container when a new report values updated
        /// </summary>
        /// <param name="valueLf"></param>
        /// <param name="qualityLf"></param>
        /// <param name="timestampLf"></param>
        public void ReportValueUpdated(LEAF valueLf, LEAF qualityLf, LEAF timestampLf)
        {
            if (tabControlAdv1.SelectedTab == tbgTextual)
            {
                _frmTextualLiveDataDisplay.ReportValueUpdated(valueLf, qualityLf, timestampLf);
            }
        }

        /// <summary>
        /// Call this method from LiveData container when a new report header updated
        /// </summary>
        /// <param name="rcbInf"></param>
        public void ReportHeaderUpdated(RCB_INFO rcbInf)
        {
            // Same tab check as the value updates: header changes arrive only while the tabular
            // page is visible.
            if (tabControlAdv1.SelectedTab == tbgTextual)
            {
                _frmTextualLiveDataDisplay.ReportHeaderUpdated(rcbInf);
            }
        }

        /// <summary>
        /// Pass an updated value to the trend container
        /// </summary>
        /// <param name="da"></param>
        public void UpdateTrendValue(DA da)
        {
            // Forwarded whatever tab is selected, so the trend keeps collecting values while
            // hidden.
            _frmTrendContainer.UpdateValue(da);
        }

        /// <summary>
        /// Call when DataSetItem Values Changed
        /// </summary>
        /// <param name="da"></param>
        public void WidgetDataSetItemValueChange(DA da)
        {
            _frmWidgetConfigContainer.DataSetItemValueChange(da);
        }

        /// <summary>
        /// Only the annunciator container is cleared; the textual and trend views keep their
        /// contents.
        /// </summary>
        public void ClearAll()
        {
            _frmWidgetConfigContainer.ClearAll();
        }

        public void setCultureInfo()
        {
            try
            {
                // All captions are read from the resource set named for "frmGOOSEConf", looked up in
                // the assembly that holds frmParent.
                string resourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(resourceFile, typeof(frmParent).Assembly);
                lblDisplayLive.Text = res_man.GetString("lblDisplayLive");
                // Each caption is padded with two spaces on both sides; a missing key gives a null
                // string, which concatenates as empty.
                tbgTextual.Text = "  " + res_man.GetString("tbgTextual") + "  ";
                tbgTrend.Text = "  " + res_man.GetString("tbgTrend") + "  ";
                tbgAnnunc.Text = "  " + res_man.GetString("tbgAnnunc") + "  ";
                tabAnnunConfig.Text = res_man.GetString("tabAnnunConfig");
                // This replaces the tbgTextual caption set four lines above, so the visible text
                // comes from the "Tabular" key, padded with ten spaces before and nine after.
                tbgTextual.Text = "          " + res_man.GetString("Tabular") + "         ";
                _frmTextualLiveDataDisplay.SetCultureInfo();
                _frmWidgetConfigContainer.SetCultureInfo();
                _frmTrendContainer.SetCultureInfo();
            }
            catch (System.Exception ex)
            {
                // Any exception skips the remaining captions and child culture updates; only the
                // message and stack trace are logged.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        internal void refillSourceMACAddress(string newSourceMAC, string oldSourceMACAddress)
        {
            // The first three children take the new MAC first, while updateMACAddress takes the
            // old one first. If any call throws, the later children are not updated and nothing is
            // logged.
            try
            {
                _frmTextualLiveDataDisplay.refillSourceMACAddress(newSourceMAC, oldSourceMACAddress);
                _frmTrendContainer.refillSourceMACAddress(newSourceMAC, oldSourceMACAddress);
                _frmWidgetConfigContainer.refillSourceMACAddress(newSourceMAC, oldSourceMACAddress);
                _frmWidgetConfiguration.updateMACAddress(oldSourceMACAddress, newSourceMAC);

            }
            catch
            {
            }
        }

        internal void propertyGridCollapse()
        {
            try
            {
                // Any exception from the collapse is swallowed without logging.
                _frmWidgetConfiguration.gridCollapse();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tbgTextual = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgTrend = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tbgAnnunc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabAnnunConfig = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel2 = new Obsaro.GradientTableLayoutPanel();
            this.lblDisplayLive = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv1.Controls.Add(this.tbgTextual);
            this.tabControlAdv1.Controls.Add(this.tbgTrend);
            this.tabControlAdv1.Controls.Add(this.tbgAnnunc);
            this.tabControlAdv1.Controls.Add(this.tabAnnunConfig);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv1.Location = new System.Drawing.Point(0, 36);
            this.tabControlAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv1.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv1.Size = new System.Drawing.Size(1141, 675);
            this.tabControlAdv1.TabIndex = 3;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tbgTextual
            // 
            this.tbgTextual.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgTextual.Location = new System.Drawing.Point(0, 33);
            this.tbgTextual.Name = "tbgTextual";
            this.tbgTextual.Size = new System.Drawing.Size(1141, 642);
            this.tbgTextual.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbgTextual.TabIndex = 1;
            this.tbgTextual.Text = "          Tabular         ";
            this.tbgTextual.ThemesEnabled = false;
            // 
            // tbgTrend
            // 
            this.tbgTrend.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgTrend.Location = new System.Drawing.Point(0, 33);
            this.tbgTrend.Name = "tbgTrend";
            this.tbgTrend.Size = new System.Drawing.Size(1141, 642);
            this.tbgTrend.TabIndex = 2;
            this.tbgTrend.Text = "           Graph           ";
            this.tbgTrend.ThemesEnabled = false;
            // 
            // tbgAnnunc
            // 
            this.tbgAnnunc.BackColor = System.Drawing.Color.AliceBlue;
            this.tbgAnnunc.Location = new System.Drawing.Point(0, 33);
            this.tbgAnnunc.Name = "tbgAnnunc";
            this.tbgAnnunc.Size = new System.Drawing.Size(1141, 642);
            this.tbgAnnunc.TabIndex = 1;
            this.tbgAnnunc.Text = "      Annunciator       ";
            this.tbgAnnunc.ThemesEnabled = false;
            // 
            // tabAnnunConfig
            // 
            this.tabAnnunConfig.Location = new System.Drawing.Point(0, 33);
            this.tabAnnunConfig.Name = "tabAnnunConfig";
            this.tabAnnunConfig.Size = new System.Drawing.Size(1141, 642);
            this.tabAnnunConfig.TabIndex = 3;
            this.tabAnnunConfig.TabVisible = false;
            this.tabAnnunConfig.Text = "   Annunciator  Configurator   ";
            this.tabAnnunConfig.ThemesEnabled = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblDisplayLive, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.GradientAngle = 90F;
            this.tableLayoutPanel2.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.tableLayoutPanel2.GradientSecondColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1141, 36);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblDisplayLive
            // 
            this.lblDisplayLive.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayLive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayLive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDisplayLive.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblDisplayLive.Location = new System.Drawing.Point(0, 0);
            this.lblDisplayLive.Margin = new System.Windows.Forms.Padding(0);
            this.lblDisplayLive.Name = "lblDisplayLive";
            this.lblDisplayLive.Padding = new System.Windows.Forms.Padding(3);
            this.lblDisplayLive.Size = new System.Drawing.Size(1141, 36);
            this.lblDisplayLive.TabIndex = 5;
            this.lblDisplayLive.Text = "Display Live values of configured Data set/Report items";
            this.lblDisplayLive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LiveDataContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1141, 711);
            this.Controls.Add(this.tabControlAdv1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "LiveDataContainer";
            this.Text = "LiveDataContainer";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
