namespace Obsaro
{
    [System.Serializable]
    public partial class frmConfigRuntimeRpt : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox4;
        private GlassButton btnOK;
        private GlassButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private NumTextBox.NumericTextBox txtBuffTime;
        private System.Windows.Forms.Label label5;
        private NumTextBox.NumericTextBox txtIntgrityPrd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDFRef;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCBRef;
        private System.Windows.Forms.CheckBox ckbEnableRpt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbTrgrOptGI;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataUpdate;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptIntegrity;
        private System.Windows.Forms.CheckBox ckbTrgrOptQualChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptReserved;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbOptFldSubSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldDataRef;
        private System.Windows.Forms.CheckBox ckbOptFldReasonForInclude;
        private System.Windows.Forms.CheckBox ckbOptFldSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldConfigRev;
        private System.Windows.Forms.CheckBox ckbOptFldDatasetName;
        private System.Windows.Forms.CheckBox ckbOptFldRptTimeStamp;
        private System.Windows.Forms.CheckBox ckbOptFldReserved1;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd3BffrOverlw;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd2nEntryID;
        private GlassButton btnApply;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer spltrSubstation;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private GradientTableLayoutPanel gradientTableLayoutPanel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox ckbDatasetExpand;
        private GradientTableLayoutPanel gradientTableLayoutPanel12;
        private System.Windows.Forms.CheckBox ckbDisplayAllLDs;
        private System.Windows.Forms.Label label8;
        private GradientTableLayoutPanel gradientTableLayoutPanel13;
        private Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.Grid.GridControl syncGrdDataset;
        private TreelistVew tlstvDataItems;
        private System.Windows.Forms.Label label7;
        private Syncfusion.Windows.Forms.Grid.GridControl iedColControl;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private GlobalVariables m_GlobalVars;
        private RCB_INFO lRCB_INFO;
        private int lGridRow;
        private bool lLiveDataCheck;
        private RCB_INFO rcbInf_Data;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
