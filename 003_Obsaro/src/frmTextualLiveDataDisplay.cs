/*
 * Shows live values in a read-only grid and embeds a report value form in a panel beneath it. Each
 * grid row is tagged with its LiveDataItem. The discovery event handler finds rows through that
 * tag and copies the item's current values back into the cells on the UI thread. The constructor
 * subscribes to discovery's LiveDataUpdated and Dispose unsubscribes, so handlers stop reaching a
 * disposed form. The report-related public methods only forward to the embedded form.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// The tabular live-data view. For GOOSE (GOOSE) messages it lists the data items chosen
    /// for live data (GlobalVariables.m_LiveDataItems), one row each, and updates a row whenever
    /// discovery reports a new value for its item. For reports it shows the report value window
    /// (m_frmRptValDisplay) below the list, so that the Live Data tab shows both; IsGoose false
    /// shows the report window alone.
    /// </summary>
    public class frmTextualLiveDataDisplay : Form
    {
        private System.ComponentModel.IContainer components;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Label lblItemCount;
        private DataGridView grdLiveData;
        private Panel pnlReport;
        public frmReportValDisplay m_frmRptValDisplay;

        private GlobalVariables m_GlobalVars;
        private bool bIsGoose = true;

        /// <summary>
        /// These indices must match the order of Columns.Add in InitializeComponent and the
        /// argument order of Rows.Add in livedataFill.
        /// </summary>
        private const int colCtrlBlock = 0, colDataset = 1, colLabel = 2, colValue = 3, colQuality = 4, colTimeStamp = 5,
            colLastChange = 6, colStateNo = 7, colSeqNo = 8, colReceived = 9, colSrcMAC = 10;

        public frmTextualLiveDataDisplay(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            // The report form must be made non-top-level before it can be added to the panel as a
            // child control filling it.
            m_frmRptValDisplay = new frmReportValDisplay(m_GlobalVars);
            m_frmRptValDisplay.TopLevel = false;
            m_frmRptValDisplay.FormBorderStyle = FormBorderStyle.None;
            m_frmRptValDisplay.Dock = DockStyle.Fill;
            pnlReport.Controls.Add(m_frmRptValDisplay);
            m_frmRptValDisplay.Show();
            // The subscription happens only if a discovery instance already exists when the form
            // is constructed.
            if (m_GlobalVars.m_DiscvInstnce != null)
                m_GlobalVars.m_DiscvInstnce.LiveDataUpdated += new DiscoveryHelper.LiveDataUpdateEventHandler(m_DiscvInstnce_LiveDataUpdated);
            GStaticVars.SetTheme(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                if (m_GlobalVars.m_DiscvInstnce != null)
                    m_GlobalVars.m_DiscvInstnce.LiveDataUpdated -= new DiscoveryHelper.LiveDataUpdateEventHandler(m_DiscvInstnce_LiveDataUpdated);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblHead = new System.Windows.Forms.Label();
            this.lblItemCount = new System.Windows.Forms.Label();
            this.grdLiveData = new DataGridView();
            this.pnlReport = new Panel();
            this.gradientTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLiveData)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblHead, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblItemCount, 1, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(990, 30);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // lblHead, lblItemCount
            // 
            this.lblHead.Dock = DockStyle.Fill;
            this.lblHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHead.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHead.Name = "lblHead";
            this.lblHead.Text = "GOOSE Live Data";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblItemCount.Dock = DockStyle.Fill;
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grdLiveData
            // 
            this.grdLiveData.AllowUserToAddRows = false;
            this.grdLiveData.AllowUserToDeleteRows = false;
            this.grdLiveData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdLiveData.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdLiveData.Columns.Add("clmCtrlBlock", "Control Block Reference");
            this.grdLiveData.Columns.Add("clmDataset", "Dataset");
            this.grdLiveData.Columns.Add("clmLabel", "Label");
            this.grdLiveData.Columns.Add("clmValue", "Value");
            this.grdLiveData.Columns.Add("clmQuality", "Quality");
            this.grdLiveData.Columns.Add("clmTimeStamp", "Time Stamp");
            this.grdLiveData.Columns.Add("clmLastChange", "Time of Last Change");
            this.grdLiveData.Columns.Add("clmStateNo", "State No");
            this.grdLiveData.Columns.Add("clmSeqNo", "Sequence No");
            this.grdLiveData.Columns.Add("clmReceived", "Last Received");
            this.grdLiveData.Columns.Add("clmSrcMAC", "Source MAC");
            this.grdLiveData.Dock = DockStyle.Fill;
            this.grdLiveData.Name = "grdLiveData";
            this.grdLiveData.ReadOnly = true;
            this.grdLiveData.RowHeadersVisible = false;
            this.grdLiveData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdLiveData.TabIndex = 1;
            // 
            // pnlReport
            // 
            this.pnlReport.Dock = DockStyle.Bottom;
            this.pnlReport.Height = 250;
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.TabIndex = 2;
            // 
            // frmTextualLiveDataDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(990, 500);
            this.Controls.Add(this.grdLiveData);
            this.Controls.Add(this.pnlReport);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmTextualLiveDataDisplay";
            this.Text = "Live Data";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLiveData)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// True shows the GOOSE item list above the report window, false the report window alone.
        /// </summary>
        public bool IsGoose
        {
            get { return bIsGoose; }
            set
            {
                bIsGoose = value;
                grdLiveData.Visible = value;
                lblItemCount.Visible = value;
                // When the grid is hidden, the report panel switches from a fixed 250-pixel bottom
                // strip to filling the form.
                pnlReport.Dock = value ? DockStyle.Bottom : DockStyle.Fill;
                lblHead.Text = value ? "GOOSE Live Data" : "Report Live Data";
            }
        }

        /// <summary>
        /// Rebuilds the item list from the live-data items.
        /// </summary>
        public void livedataFill()
        {
            try
            {
                // The grid is rebuilt from scratch, so earlier rows and any label edits made
                // through refillLiveDataLbl are lost.
                grdLiveData.Rows.Clear();
                for (int i = 0; i < m_GlobalVars.m_LiveDataItems.Count; i++)
                {
                    LiveDataItem item = m_GlobalVars.m_LiveDataItems[i];
                    // Items without a data attribute or dataset are left out, because their row
                    // needs the dataset name and source MAC.
                    if (item == null || item.Da == null || item.Da.Dataset == null)
                        continue;
                    // Value columns start blank and are filled just below. Rows.Add returns the
                    // new row's index.
                    int iRow = grdLiveData.Rows.Add(item.Da.ControlBlockRef, item.Da.Dataset.DataSetName, item.Da.DefaultLabel,
                        "", "", "", "", "", "", "", item.Da.Dataset.SourceMACAddress);
                    // The tag is the only link from a row back to its item. Both the update
                    // handler and refillLiveDataLbl depend on it.
                    grdLiveData.Rows[iRow].Tag = item;
                    SetRowValues(grdLiveData.Rows[iRow], item);
                }
                getGridRowCount();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only the seven changing columns are written. The control block, dataset, label and MAC
        /// cells keep their values.
        /// </summary>
        private void SetRowValues(DataGridViewRow row, LiveDataItem item)
        {
            row.Cells[colValue].Value = item.LiveDataValue;
            row.Cells[colQuality].Value = item.Quality;
            row.Cells[colTimeStamp].Value = item.TimeStamp;
            row.Cells[colLastChange].Value = item.TimeofLastChange;
            row.Cells[colStateNo].Value = item.StateNo;
            row.Cells[colSeqNo].Value = item.SequenceNo;
            row.Cells[colReceived].Value = item.TimeLastRecieved;
        }

        /// <summary>
        /// The number of items listed, also shown in the header.
        /// </summary>
        public int getGridRowCount()
        {
            // Because AllowUserToAddRows is false, Rows.Count has no placeholder row and equals
            // the number of items.
            lblItemCount.Text = grdLiveData.Rows.Count + " item(s)";
            return grdLiveData.Rows.Count;
        }

        /// <summary>
        /// Discovery has a new value for an item: its row is updated on the UI thread.
        /// </summary>
        private void m_DiscvInstnce_LiveDataUpdated(int ItemIndex, string srcMACAddress, string ctrlBlockRef, string dataSetName, string applicationID)
        {
            // BeginInvoke needs a window handle, so updates arriving before the form's handle
            // exists are dropped.
            if (!IsHandleCreated)
                return;
            // The update is queued without waiting, so the raising thread is not blocked by grid
            // work.
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (DataGridViewRow row in grdLiveData.Rows)
                {
                    LiveDataItem item = row.Tag as LiveDataItem;
                    // The incoming keys are compared untrimmed against trimmed dataset fields.
                    // Every matching row is refreshed, not only the first.
                    if (item != null && item.ItemIndex == ItemIndex && item.Da.Dataset.ControlBlockRef.Trim() == ctrlBlockRef
                        && item.Da.Dataset.DataSetName.Trim() == dataSetName && item.Da.Dataset.ApplicationID.Trim() == applicationID)
                    {
                        SetRowValues(row, item);
                        row.Cells[colSrcMAC].Value = srcMACAddress;
                    }
                }
            }));
        }

        /// <summary>
        /// The label of the item whose key (control block, dataset name, application ID and
        /// position in the dataset from 1) is cmprVal becomes labelVal.
        /// </summary>
        public void refillLiveDataLbl(string labelVal, string cmprVal)
        {
            foreach (DataGridViewRow row in grdLiveData.Rows)
            {
                LiveDataItem item = row.Tag as LiveDataItem;
                // For example, control block "CB1", dataset "DS1", application ID "0001" and
                // IndexInDataset 2 concatenate to "CB1DS100013".
                if (item != null && string.Concat(new object[] { item.Da.ControlBlockRef, item.Da.Dataset.DataSetName, item.Da.Dataset.ApplicationID, item.Da.IndexInDataset + 1 }) == cmprVal)
                    row.Cells[colLabel].Value = labelVal;
            }
        }

        public void refillSourceMACAddress(string newSourceMAC, string oldSourceMACAddress)
        {
            foreach (DataGridViewRow row in grdLiveData.Rows)
            {
                // Convert.ToString turns an empty cell into an empty string rather than null.
                if (Convert.ToString(row.Cells[colSrcMAC].Value) == oldSourceMACAddress)
                    row.Cells[colSrcMAC].Value = newSourceMAC;
            }
        }

        public void rptLivedataFill()
        {
            m_frmRptValDisplay.FillReports();
        }

        /// <summary>
        /// These three methods only forward to the embedded report form.
        /// </summary>
        public void ReportValueUpdated(int ValItemRunTimeWindowIndex, int ValItemRuntimeWatchDispIndex, int QualItemRunTimeWindowIndex, int QualItemRuntimeWatchDispIndex, int TimeItemRunTimeWindowIndex, int TimeItemRuntimeWatchDispIndex)
        {
            m_frmRptValDisplay.ReportValueUpdated(ValItemRunTimeWindowIndex, ValItemRuntimeWatchDispIndex, QualItemRunTimeWindowIndex, QualItemRuntimeWatchDispIndex, TimeItemRunTimeWindowIndex, TimeItemRuntimeWatchDispIndex);
        }

        public void ReportValueUpdated(LEAF valueLf, LEAF qualityLf, LEAF timestampLf)
        {
            m_frmRptValDisplay.ReportValueUpdated(valueLf, qualityLf, timestampLf);
        }

        public void ReportHeaderUpdated(RCB_INFO rcbInf)
        {
            m_frmRptValDisplay.ReportHeaderUpdated(rcbInf);
        }

        public void SetCultureInfo()
        {
            try
            {
                string resourceFile = GStaticVars.GetLanguageResourceFile("frmLiveData");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resourceFile, typeof(frmParent).Assembly);
                // Only the GOOSE heading is localized here; the report heading set by IsGoose
                // stays as is.
                if (bIsGoose)
                    lblHead.Text = rm.GetString("GOOSE");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // This call is outside the try, so the report form is localized even if loading the
            // resource fails.
            m_frmRptValDisplay.SetCultureInfo();
        }
    }
}
