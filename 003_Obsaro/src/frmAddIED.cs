/*
 * Lets the user pick or type an IP address, reads the IED's capability from that address through
 * the shared capability helper, and on success adds the IED to the global IED collection and lists
 * it in the substation window. The constructor fills the address list. The caller then sets the
 * public fields (the substation window, bIsAddNewIED, sIEDNames, bLoadGoose) before showing the
 * form, because Load and the button handler read them. After the dialog closes, the caller reads
 * bIsSuccess to learn whether an IED was added.
 */
namespace Obsaro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the capability of an IED on the network (MMS) and adds it, with its datasets, to
    /// the substation window. The address list offers the IPs configured for the client; a new
    /// IED is named by the user, an IED of a selected dataset keeps its name (sIEDNames).
    /// </summary>
    public class frmAddIED : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblIPAddress;
        private ComboBox cmbIPAddress;
        private System.Windows.Forms.Label lblIEDName;
        private TextBox txtIEDName;
        private System.Windows.Forms.Label lblStatus;
        private GlassButton btnGetCapability;
        private GlassButton btnCancel;

        /// <summary>
        /// Must be set by the caller before Get capability is pressed, because the success path
        /// reads its ckbAddAllLDs check box and calls AddDatasetInListView on it.
        /// </summary>
        public frmSubstation _frmSubstation;
        public GlobalVariables m_GlobalVars;
        public bool bIsAddNewIED = true;
        public bool bLoadGoose = false;
        public string[] sIEDNames;
        /// <summary>
        /// Becomes true only after the IED was added and listed. It stays false on cancel, on a
        /// failed read or on an exception.
        /// </summary>
        public bool bIsSuccess = false;

        private string sNoIPMsg = "Please enter the IP address of the IED.";
        private string sFailedMsg = "Could not read the capability of the IED at ";

        public frmAddIED(GlobalVariables GlobalVars, List<string> lstConfigIPAddress)
        {
            InitializeComponent();
            m_GlobalVars = GlobalVars;
            // Empty entries and repeated addresses are skipped, so three entries where one is
            // empty and one repeats another give a single item.
            if (lstConfigIPAddress != null)
            {
                foreach (string ip in lstConfigIPAddress)
                {
                    if (!string.IsNullOrEmpty(ip) && !cmbIPAddress.Items.Contains(ip))
                    {
                        cmbIPAddress.Items.Add(ip);
                    }
                }
            }
            // The first address is preselected. With no configured addresses the box stays empty
            // for typing.
            if (cmbIPAddress.Items.Count > 0)
            {
                cmbIPAddress.SelectedIndex = 0;
            }
        }

        private void frmAddIED_Load(object sender, EventArgs e)
        {
            // Runs after the caller has set the public fields. Only the first name is used. The
            // name box is locked, and the IED's stored address, if it has one, replaces the
            // preselected item.
            if (!bIsAddNewIED && sIEDNames != null && sIEDNames.Length > 0)
            {
                txtIEDName.Text = sIEDNames[0];
                txtIEDName.ReadOnly = true;
                IED ied = m_GlobalVars.IEDColl[sIEDNames[0]];
                if (ied != null && !string.IsNullOrEmpty(ied.IPAddress))
                {
                    cmbIPAddress.Text = ied.IPAddress;
                }
            }
        }

        private void btnGetCapability_Click(object sender, EventArgs e)
        {
            string ipAddress = cmbIPAddress.Text.Trim();
            if (ipAddress.Length == 0)
            {
                MessageBox.Show(sNoIPMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lblStatus.Text = "Fetching IED information from " + ipAddress;
                // The capability read runs on the UI thread, so the label is repainted now;
                // otherwise the text would not appear until the read returns.
                lblStatus.Refresh();
                string iedName = txtIEDName.Text.Trim();
                // The entered name is passed in two positions, together with whether any name was
                // entered; bLoadGoose is forwarded as given.
                IED ied = m_GlobalVars.m_IEDCapabilityHlpr.GetIEDCapability("", iedName, iedName, "", ipAddress, iedName.Length > 0, false, bLoadGoose, false, null, 0, "");
                if (ied == null)
                {
                    lblStatus.Text = "";
                    MessageBox.Show(sFailedMsg + ipAddress + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The typed address is written onto the returned IED, so the stored IED carries
                // the address it was read from.
                ied.IPAddress = ipAddress;
                m_GlobalVars.IEDColl.AddIED(ied, ied.AccessPointName);
                _frmSubstation.AddDatasetInListView(null, _frmSubstation.ckbAddAllLDs.Checked, "IED", ied.AccessPointName, ied.Name, ipAddress, "");
                bIsSuccess = true;
                // The window closes only on success. After a null result the message is shown and
                // the window stays open for another address; an exception is only logged and the
                // window also stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Add IED window-Get capability", ex.Message, AppLog.LogTypes.AppError);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cmbIPAddress = new ComboBox();
            this.lblIEDName = new System.Windows.Forms.Label();
            this.txtIEDName = new TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnGetCapability = new GlassButton();
            this.btnCancel = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 3;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblIPAddress, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.cmbIPAddress, 1, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnGetCapability, 2, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblIEDName, 0, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtIEDName, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblStatus, 0, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblStatus, 3);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 4;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Get IED capability";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = Color.Transparent;
            this.lblIPAddress.Dock = DockStyle.Fill;
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Text = "IP address";
            this.lblIPAddress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbIPAddress
            // 
            this.cmbIPAddress.Dock = DockStyle.Fill;
            this.cmbIPAddress.Name = "cmbIPAddress";
            // 
            // lblIEDName
            // 
            this.lblIEDName.BackColor = Color.Transparent;
            this.lblIEDName.Dock = DockStyle.Fill;
            this.lblIEDName.Name = "lblIEDName";
            this.lblIEDName.Text = "IED name";
            this.lblIEDName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtIEDName
            // 
            this.txtIEDName.Dock = DockStyle.Fill;
            this.txtIEDName.Name = "txtIEDName";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = Color.Transparent;
            this.lblStatus.Dock = DockStyle.Fill;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnGetCapability
            // 
            this.btnGetCapability.Dock = DockStyle.Fill;
            this.btnGetCapability.Name = "btnGetCapability";
            this.btnGetCapability.Text = "Get capability";
            this.btnGetCapability.Click += new EventHandler(this.btnGetCapability_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmAddIED
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(440, 150);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddIED";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add IED";
            this.Load += new EventHandler(this.frmAddIED_Load);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
