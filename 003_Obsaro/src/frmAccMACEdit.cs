/*
 * Modal dialog: the constructor keeps the current address and the MACList key, Load fills the
 * combo box from that list and shows the current address, and OK accepts only a well-formed
 * address.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Picks the source MAC address a widget's data item is taken from: one of the addresses seen
    /// for its message (GlobalVariables.MACList under the message's key), or one typed in. OK
    /// returns it in strMACAddress.
    /// </summary>
    public class frmAccMACEdit : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private ComboBox cmbMAC;
        private GlassButton btnOk;
        private GlassButton btnCancel;

        public string strMACAddress = "";
        private string sMACListKey = "";
        private GlobalVariables m_GlobalVars;
        private string strValidMac = "Please enter a valid MAC address";

        public frmAccMACEdit(string sCurrentMAC, string sMACListKey, GlobalVariables GlobalVars)
        {
            // A null address becomes "" so Load can put it in the combo text and a cancelled
            // dialog still leaves a string.
            strMACAddress = sCurrentMAC ?? "";
            this.sMACListKey = sMACListKey;
            m_GlobalVars = GlobalVars;
            InitializeComponent();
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
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.cmbMAC = new ComboBox();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Source MAC";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMAC
            // 
            this.cmbMAC.Location = new System.Drawing.Point(128, 18);
            this.cmbMAC.MaxLength = 17;
            this.cmbMAC.Name = "cmbMAC";
            this.cmbMAC.Size = new System.Drawing.Size(171, 21);
            this.cmbMAC.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(144, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(225, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbMAC);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(307, 80);
            this.panel1.TabIndex = 0;
            // 
            // frmAccMACEdit
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(314, 87);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmAccMACEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Source MAC Address";
            this.Load += new EventHandler(this.frmAccMACEdit_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void frmAccMACEdit_Load(object sender, EventArgs e)
        {
            // A null GlobalVars or an absent key leaves the list empty, but an address can still
            // be typed; entries are added as stored, duplicates included.
            if (m_GlobalVars != null && m_GlobalVars.MACList.ContainsKey(sMACListKey))
                foreach (string sMAC in m_GlobalVars.MACList[sMACListKey])
                    cmbMAC.Items.Add(sMAC);
            cmbMAC.Text = strMACAddress;
        }

        /// <summary>
        /// Six two-digit hexadecimal pairs, separated by ':' or '-'.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string sMAC = cmbMAC.Text.Trim();
            // Each separator is checked on its own, so "00:1A:2B:3C:4D:5E" and the mixed
            // "00-1A:2B:3C:4D:5E" pass while "001A2B3C4D5E" fails. The 17 characters of a full
            // address match the combo's MaxLength of 17.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sMAC, "^[0-9A-Fa-f]{2}([:-][0-9A-Fa-f]{2}){5}$"))
            {
                // The dialog stays open and strMACAddress keeps its earlier value.
                MessageBox.Show(strValidMac + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmbMAC.Focus();
                return;
            }
            // Stored trimmed, with separators and letter case exactly as typed.
            strMACAddress = sMAC;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
