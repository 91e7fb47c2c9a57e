/*
 * Modal dialog that edits one MAC address through a MACTextBox. The caller sets strMACAddress
 * before showing the dialog, and Load copies it into the box. OK copies the box's Value back and
 * closes with DialogResult.OK. Cancel closes without touching strMACAddress, so callers should
 * read the field only after OK.
 */
using System;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Edits one MAC address (strMACAddress, "01-0C-CD-01-00-01").
    /// </summary>
    public class frmMACAddress : Form
    {
        /// <summary>
        /// This is both the input and the result; it defaults to empty.
        /// </summary>
        public string strMACAddress = "";

        public MACTextBox txtMACAddress;
        private Label lblMAC;
        private Button btnOk;
        private Button btnCancel;

        public frmMACAddress()
        {
            this.lblMAC = new Label();
            this.txtMACAddress = new MACTextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.lblMAC.SetBounds(12, 17, 80, 20);
            this.lblMAC.Text = "MAC Address";
            this.txtMACAddress.Location = new System.Drawing.Point(100, 12);
            this.btnOk.SetBounds(100, 50, 75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.SetBounds(181, 50, 75, 25);
            this.btnCancel.Text = "Cancel";
            // Cancel closes the dialog through its DialogResult alone, with no handler; OK instead
            // sets DialogResult in code after copying the value.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lblMAC);
            this.Controls.Add(this.txtMACAddress);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 87);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MAC Address";
            // The box is filled at Load rather than in the constructor, so a value assigned after
            // construction still reaches it.
            this.Load += new EventHandler(this.frmMACAddress_Load);
        }

        private void frmMACAddress_Load(object sender, EventArgs e)
        {
            txtMACAddress.Value = strMACAddress;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            strMACAddress = txtMACAddress.Value;
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }
    }
}
