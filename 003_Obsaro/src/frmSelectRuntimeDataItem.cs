/*
 * Lists every dataset leaf of every report control block as a grid row and hands the chosen leaves
 * back to the caller. Load maps the trend display types to Analog or Bool, then walks each block's
 * dataset with AddLeaves. It filters the leaves with IsShown and stores each leaf in its row's
 * Tag. btnSelect_Click, which double-clicks also reach, reads those tags back and closes the
 * dialog only when at least one leaf was accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Picks report (runtime) data items: the leaves of the datasets of the report control blocks
    /// in GlobalVariables._ReportBlockCollection, one row each, limited to the kinds m_DisplayType
    /// names. The caller sets m_GlobalVars before showing it; m_SelectedLeaf preselects a leaf.
    /// OK returns the first selected leaf in m_SelectedLeaf and all of them in m_SelectedLeafs.
    /// Unless opened for live data, a leaf already logged to COMTRADE is refused.
    /// </summary>
    public class frmSelectRuntimeDataItem : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView grdDataItem;
        private Panel pnlButtons;
        private System.Windows.Forms.Label warningLabel;
        private GlassButton btnSelect;
        private GlassButton btnCancel;

        public GlobalVariables m_GlobalVars;
        public bool m_IsForWidgets = false;
        /// <summary>
        /// Load can overwrite this with Analog or Bool, so after showing the form the caller sees
        /// the mapped value, not the trend type.
        /// </summary>
        public frmSelectGooseDataItem.DisplayType m_DisplayType = frmSelectGooseDataItem.DisplayType.All;
        /// <summary>
        /// Load compares this by reference to preselect rows, and OK overwrites it with the first
        /// accepted leaf.
        /// </summary>
        public LEAF m_SelectedLeaf;
        public List<LEAF> m_SelectedLeafs = new List<LEAF>();

        private bool bForLiveData = false;

        private static readonly string[] sBoolTypes = { "RT_BOOL", "RT_BOOLEAN", "RT_BOOLEANARRAY" };
        private static readonly string[] sAnalogTypes = { "RT_FLOATING_POINT", "RT_INTEGER", "RT_UNSIGNED", "RT_LONG" };
        /// <summary>
        /// RT_INTEGER is in three of these lists, so an integer leaf passes for Analog, Int or
        /// CodedEnum kinds; RT_BIT_STRING passes for CodedEnum and Quality.
        /// </summary>
        private static readonly string[] sIntTypes = { "RT_INTEGER", "RT_UNSIGNED", "RT_LONG" };
        private static readonly string[] sCodedEnumTypes = { "RT_BIT_STRING", "RT_INTEGER" };
        private static readonly string[] sQualityTypes = { "RT_BIT_STRING" };

        public frmSelectRuntimeDataItem(bool isMultiSelect, bool isLiveData)
        {
            InitializeComponent();
            grdDataItem.MultiSelect = isMultiSelect;
            bForLiveData = isLiveData;
            GStaticVars.SetTheme(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdDataItem = new DataGridView();
            this.pnlButtons = new Panel();
            this.warningLabel = new System.Windows.Forms.Label();
            this.btnSelect = new GlassButton();
            this.btnCancel = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataItem)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdDataItem
            // 
            this.grdDataItem.AllowUserToAddRows = false;
            this.grdDataItem.AllowUserToDeleteRows = false;
            this.grdDataItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdDataItem.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdDataItem.Columns.Add("clmIED", "IED Name");
            this.grdDataItem.Columns.Add("clmLD", "LD Name");
            this.grdDataItem.Columns.Add("clmRCB", "Report Control Block");
            this.grdDataItem.Columns.Add("clmItem", "Data Item");
            this.grdDataItem.Columns.Add("clmType", "Data Type");
            this.grdDataItem.Dock = DockStyle.Fill;
            this.grdDataItem.Name = "grdDataItem";
            this.grdDataItem.ReadOnly = true;
            this.grdDataItem.RowHeadersVisible = false;
            this.grdDataItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDataItem.TabIndex = 0;
            this.grdDataItem.CellDoubleClick += new DataGridViewCellEventHandler(this.grdDataItem_CellDoubleClick);
            // 
            // warningLabel
            // 
            this.warningLabel.ForeColor = System.Drawing.Color.Maroon;
            this.warningLabel.Location = new System.Drawing.Point(6, 12);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(400, 13);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSelect.Location = new System.Drawing.Point(524, 4);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 28);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(605, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.warningLabel);
            this.pnlButtons.Controls.Add(this.btnSelect);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(684, 36);
            this.pnlButtons.TabIndex = 1;
            // 
            // frmSelectRuntimeDataItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(684, 400);
            this.Controls.Add(this.grdDataItem);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.Name = "frmSelectRuntimeDataItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Data Item";
            this.Load += new EventHandler(this.frmSelectRuntimeDataItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDataItem)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Whether a leaf of this IEC 61850 type is one of the kinds m_DisplayType names: the parts
        /// of the name (Bool, Analog/Ana, Int, CodedEnum, Quality) each admit their types, All
        /// admits every leaf.
        /// </summary>
        private bool IsShown(string sType)
        {
            // Matches by substring of the enum name, so one value can admit several kinds.
            // Example: Analog with "RT_LONG" gives "Analog", which contains "Ana", and RT_LONG is
            // in sAnalogTypes, so the leaf is shown.
            string sKinds = m_DisplayType.ToString();
            if (m_DisplayType == frmSelectGooseDataItem.DisplayType.All)
                return true;
            if (sKinds.Contains("Bool") && Array.IndexOf(sBoolTypes, sType) >= 0)
                return true;
            if (sKinds.Contains("Ana") && Array.IndexOf(sAnalogTypes, sType) >= 0)
                return true;
            if (sKinds.Contains("Int") && Array.IndexOf(sIntTypes, sType) >= 0)
                return true;
            if (sKinds.Contains("CodedEnu") && Array.IndexOf(sCodedEnumTypes, sType) >= 0)
                return true;
            if (sKinds.Contains("Quality") && Array.IndexOf(sQualityTypes, sType) >= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Goes depth first: the DAs of this level, then each DO's DAs and inner DOs. Leaves that
        /// are null, or already in the list, are skipped, so a leaf reached twice gets one row.
        /// </summary>
        private void AddLeaves(List<LEAF> leaves, List<DA> das, List<DO> dos)
        {
            foreach (DA da in das)
                if (da.SclLeaf != null && !leaves.Contains(da.SclLeaf))
                    leaves.Add(da.SclLeaf);
            foreach (DO dataObject in dos)
                AddLeaves(leaves, dataObject.DAs, dataObject.InnerDO);
        }

        private void frmSelectRuntimeDataItem_Load(object sender, EventArgs e)
        {
            // An analog trend takes analog items, a binary trend Boolean ones.
            if (m_DisplayType == frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND)
                m_DisplayType = frmSelectGooseDataItem.DisplayType.Analog;
            else if (m_DisplayType == frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND_BINARY)
                m_DisplayType = frmSelectGooseDataItem.DisplayType.Bool;
            try
            {
                grdDataItem.Rows.Clear();
                // The leaf list is rebuilt for each block, so a leaf in two blocks' datasets
                // appears once per block.
                foreach (ReportBlockItem rcb in m_GlobalVars._ReportBlockCollection.Values)
                {
                    DataSet dataset = rcb.RCBInfo.Datset;
                    // A block without a dataset contributes no rows.
                    if (dataset == null)
                        continue;
                    List<LEAF> leaves = new List<LEAF>();
                    AddLeaves(leaves, dataset.DAs, dataset.DOs);
                    foreach (LEAF leaf in leaves)
                    {
                        if (!IsShown(leaf.IEC61850_Type))
                            continue;
                        // The first non-empty of Label and SCLDetails is shown; otherwise the leaf
                        // name with '$' turned into '.', e.g. "LLN0$ST$Mod" gives "LLN0.ST.Mod".
                        string sItem = !string.IsNullOrEmpty(leaf.Label) ? leaf.Label :
                            (!string.IsNullOrEmpty(leaf.SCLDetails) ? leaf.SCLDetails : leaf.LeafName.Replace('$', '.'));
                        // Column 3 holds this item text, which btnSelect_Click quotes when it
                        // refuses a leaf.
                        int iRow = grdDataItem.Rows.Add(leaf.IEDName, leaf.LDName, rcb.RCBInfo.RcbRef, sItem, leaf.IEC61850_Type);
                        grdDataItem.Rows[iRow].Tag = leaf;
                        // Reference comparison, so a null m_SelectedLeaf preselects no row.
                        grdDataItem.Rows[iRow].Selected = leaf == m_SelectedLeaf;
                    }
                }
                // Uses the mapped kind, so a trend caller reads e.g. "No Analog data items found".
                warningLabel.Text = grdDataItem.Rows.Count == 0 ? "No " + m_DisplayType.ToString() + " data items found" : "";
            }
            catch (Exception ex)
            {
                // Failures are only logged; rows added before the exception stay in the grid.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open.
            if (grdDataItem.SelectedRows.Count == 0)
                return;
            // A new list, so leaves from an earlier press don't carry over.
            m_SelectedLeafs = new List<LEAF>();
            string sRefused = "";
            // SelectedRows lists the last selected row first; the grid order is kept.
            for (int i = grdDataItem.SelectedRows.Count - 1; i >= 0; i--)
            {
                LEAF leaf = grdDataItem.SelectedRows[i].Tag as LEAF;
                if (leaf == null)
                    continue;
                // Outside live-data mode a leaf already set for COMTRADE is listed in the warning
                // instead of returned.
                if (!bForLiveData && leaf._bConfigureComtrade)
                    sRefused += "\n" + grdDataItem.SelectedRows[i].Cells[3].Value;
                else
                    m_SelectedLeafs.Add(leaf);
            }
            if (sRefused != "")
            {
                MessageBox.Show("Following items are already configured." + sRefused, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // If every selected leaf was refused, the dialog stays open; otherwise the warning
                // is shown and the accepted ones are returned.
                if (m_SelectedLeafs.Count == 0)
                    return;
            }
            m_SelectedLeaf = m_SelectedLeafs[0];
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void grdDataItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which is ignored; the double-clicked row is already
            // selected by full-row selection.
            if (e.RowIndex >= 0)
                btnSelect_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
