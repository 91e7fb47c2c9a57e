/*
 * Builds the dialog's controls in code and lists the given addresses, all unticked. The caller
 * sets optionVal before showing it, since the Load handler picks the radio button from it. Add
 * puts a parsed address into the list once, in its standard text form, and ticks it. OK writes the
 * mode and the ticked entries to optionVal and ipCol and returns DialogResult.OK, while Cancel
 * leaves both as they were.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Chooses the source IP addresses accepted for an R-GOOSE mapping: any source (optionVal 0)
    /// or the ticked addresses (optionVal 1), to which new addresses can be added. ipCol holds
    /// the ticked addresses.
    /// </summary>
    public class frmSrcIP : Form
    {
        /// <summary>
        /// 0 selects the any-source button when the form loads; any other value selects the list.
        /// OK only ever writes 0 or 1 back.
        /// </summary>
        public int optionVal;
        /// <summary>
        /// Rebuilt only on OK; nothing reads it when the form opens, so it ticks no entry.
        /// </summary>
        public List<string> ipCol = new List<string>();

        public RadioButton rbAny;
        public RadioButton rbSelected;
        public CheckedListBox lstIP;
        public TextBox txtIP;
        private Button btnAdd;
        private Button btnOk;
        private Button btnCancel;

        public frmSrcIP(List<string> ipList)
        {
            this.rbAny = new RadioButton();
            this.rbSelected = new RadioButton();
            this.lstIP = new CheckedListBox();
            this.txtIP = new TextBox();
            this.btnAdd = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.rbAny.SetBounds(12, 12, 250, 20);
            this.rbAny.Text = "Any source IP address";
            this.rbSelected.SetBounds(12, 36, 250, 20);
            this.rbSelected.Text = "Selected source IP addresses";
            this.lstIP.SetBounds(30, 60, 232, 100);
            this.lstIP.CheckOnClick = true;
            this.txtIP.SetBounds(30, 168, 151, 20);
            this.btnAdd.SetBounds(187, 166, 75, 25);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnOk.SetBounds(106, 204, 75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.SetBounds(187, 204, 75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.rbAny, this.rbSelected, this.lstIP, this.txtIP, this.btnAdd, this.btnOk, this.btnCancel });
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 241);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "R-GOOSE Source IP";
            if (ipList != null)
            {
                foreach (string ip in ipList)
                {
                    this.lstIP.Items.Add(ip);
                }
            }
            this.Load += new EventHandler(this.frmSrcIP_Load);
        }

        private void frmSrcIP_Load(object sender, EventArgs e)
        {
            rbAny.Checked = (optionVal == 0);
            rbSelected.Checked = (optionVal != 0);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            IPAddress address;
            if (!IPAddress.TryParse(txtIP.Text.Trim(), out address))
            {
                MessageBox.Show("Please enter a valid IP address.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The check uses the address's standard text, not the typed text, so two spellings of
            // one IPv6 address such as ::0001 and ::1 give one entry.
            if (!lstIP.Items.Contains(address.ToString()))
            {
                lstIP.Items.Add(address.ToString());
            }
            // Also runs for an entry already listed, which then just gets ticked; the list mode is
            // chosen so that the tick counts.
            lstIP.SetItemChecked(lstIP.Items.IndexOf(address.ToString()), true);
            rbSelected.Checked = true;
            txtIP.Text = "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            optionVal = rbAny.Checked ? 0 : 1;
            ipCol = new List<string>();
            // Ticked entries are copied in list order, even when any-source is chosen.
            foreach (object item in lstIP.CheckedItems)
            {
                ipCol.Add(item.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
