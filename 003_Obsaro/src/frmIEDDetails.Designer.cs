namespace Obsaro
{
    public partial class frmIEDDetails : System.Windows.Forms.Form
    {
        private const string XmlNodeTag = "node";
        private const string XmlNodeTextAtt = "text";
        private const string XmlNodeTypeVal = "typeVal";
        private const string XmlNodeLeafVal = "leafVal";
        private const string XmlNodeNameVal = "nameVal";
        private const string XmlNodeTagVal = "tagVal";
        private const string XmlNodeImageIndexAtt = "imageindex";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView trvIEDDetails;
        private CustomGrid grdLeaves;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private CustomGrid grdWatchWindow;
        private System.Windows.Forms.ContextMenuStrip cntxtmnuItems;
        private System.Windows.Forms.ToolStripMenuItem addToWatchToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList2;
        private Panel pnlCommand;
        private GlassButton btnIssueCommand;
        private System.Windows.Forms.ToolStripMenuItem readValueToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private GlassButton btnSaveSCL;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tbcRuntimeClient;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tb61850Client;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tbgConfigRpt;
        private System.Windows.Forms.Label label3;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblViewIEDDetails;
        private GlassButton btnConfigRuntime;
        private GlassButton btnGetRmtIED;
        private System.Windows.Forms.ToolStripMenuItem deleteIEDToolStripMenuItem;
        private Panel pnlWatchWndw;
        private System.Windows.Forms.NumericUpDown numtxtReshRate;
        private System.Windows.Forms.Label lblRefresh;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer tmrWatchWindowUpdate;
        private GlassButton btnWriteSlctedValue2Servr;
        private System.Windows.Forms.CheckBox chkOPCServer;
        private System.Windows.Forms.CheckBox chkBoxReadFromServer;
        private GlassButton btnCmdIssue;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.ComponentModel.BackgroundWorker bgConfig;
        private System.ComponentModel.BackgroundWorker bgFillRptBlk;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPnl;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.BackgroundWorker bgWatchWorker;
        private System.ComponentModel.BackgroundWorker bgTreeWorker;
        private System.Windows.Forms.Panel panel3;
        private GlassButton btnAddTab;
        private System.Windows.Forms.Panel panel4;
        private GlassButton btnDeleteTab;
        private System.Windows.Forms.ComboBox cmbWatch;
        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.TabPage tabWatch;
        private System.Windows.Forms.TabPage tabClientLog;
        private System.Windows.Forms.TableLayoutPanel tblLayWatch;
        private System.Windows.Forms.ListView rchTxtBox;
        private System.Windows.Forms.TableLayoutPanel tblLayLog;
        private System.Windows.Forms.Panel pnlLog;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.ToolStripMenuItem enableReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableReportToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewButtonColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewButtonColumn Column6;
        private System.Windows.Forms.ToolStripMenuItem editIPAddressToolStripMenuItem;
        private System.Windows.Forms.Timer tmrIEDLiveStatus;
        private System.Windows.Forms.ToolStripMenuItem startIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopIEDToolStripMenuItem;
        private System.Windows.Forms.TextBox label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private GlobalVariables m_GlobalVars;
        private IED m_Ied;
        public frmConfigRuntimeRpt _frmConfRpt;
        private frmParent parntFrm;
        private System.Windows.Forms.ListViewItem itm;
        private bool isTimerBusy;
        private System.ComponentModel.ListSortDirection m_SrtOrd;
        private frmIssueCmd issueCmd;
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.TreeViewEventArgs treeViewEvent;

        public void FillReportBlocks(IED ied)
        {
            _frmConfRpt.FillReportBlocksInGrid(ied);
        }

        public void ClearAllGridInRptConfig()
        {
            _frmConfRpt.ClearAllGrid();
            _frmConfRpt.ClearAllConfig();
            _frmConfRpt.clearAllFields();
        }

        public void ReLoadReportItems()
        {
            _frmConfRpt.ReLoadReportItems();
        }

        public void RemoveNode(string nodeText, bool isIED)
        {
            _frmConfRpt.RemoveNode(nodeText, isIED);
        }

        public void RemoveNode(LogicalDevice ld)
        {
            _frmConfRpt.WriteToFile(ld);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
