/*
 * Edits a 13-character quality bit string: characters 0–1 hold validity, 2–9 the eight detail
 * flags in sDetailQual order, 10 substituted, 11 test and 12 operator blocked. On load, the
 * caller's value is decoded with FormattingBits.DecodeBits and spread over the combo box and check
 * boxes. OK rebuilds the string in the same order, encodes it into GStaticVars.strBitFormat and
 * returns DialogResult.OK. Cancel returns without writing that shared value.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Modal editor for a Quality value. It opens on the caller's value, encoded or as 13 bits,
    /// and shows validity, the eight detail bits, source, test and operator blocked. OK stores the
    /// encoded value (FormattingBits.EncodeQualityBits) in GStaticVars.strBitFormat.
    /// </summary>
    public class frmFormat : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label lblValidity;
        private ComboBox cmbValidity;
        private CheckBox[] chkDetail;
        private CheckBox chkSubstituted;
        private CheckBox chkTest;
        private CheckBox chkOperatorBlocked;
        private GlassButton btnOk;
        private GlassButton btnCancel;

        private static readonly string[] sValidity = { "Good", "Invalid", "Reserved", "Questionable" };
        /// <summary>
        /// Matches sValidity by index, so item i in the combo box stands for these two leading
        /// bits; for example "Questionable" at index 3 is "11".
        /// </summary>
        private static readonly string[] sValidityBits = { "00", "01", "10", "11" };
        private static readonly string[] sDetailQual = { "Overflow", "Out of range", "Bad reference", "Oscillatory", "Failure", "Old data", "Inconsistent", "Inaccurate" };

        private string strValue = "";

        public frmFormat(string Value)
        {
            strValue = Value ?? "";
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
            this.lblValidity = new Label();
            this.cmbValidity = new ComboBox();
            this.chkDetail = new CheckBox[sDetailQual.Length];
            this.chkSubstituted = new CheckBox();
            this.chkTest = new CheckBox();
            this.chkOperatorBlocked = new CheckBox();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblValidity
            // 
            this.lblValidity.Location = new System.Drawing.Point(8, 12);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(100, 13);
            this.lblValidity.Text = "Validity";
            // 
            // cmbValidity
            // 
            this.cmbValidity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbValidity.Items.AddRange(sValidity);
            this.cmbValidity.Location = new System.Drawing.Point(112, 8);
            this.cmbValidity.Name = "cmbValidity";
            this.cmbValidity.Size = new System.Drawing.Size(150, 21);
            this.cmbValidity.TabIndex = 0;
            this.panel1.Controls.Add(this.lblValidity);
            this.panel1.Controls.Add(this.cmbValidity);
            // 
            // chkDetail: the eight detail-quality bits, two columns
            // 
            for (int i = 0; i < sDetailQual.Length; i++)
            {
                this.chkDetail[i] = new CheckBox();
                this.chkDetail[i].Location = new System.Drawing.Point(8 + (i % 2) * 135, 38 + (i / 2) * 22);
                this.chkDetail[i].Name = "chkDetail" + i;
                this.chkDetail[i].Size = new System.Drawing.Size(130, 20);
                this.chkDetail[i].TabIndex = 1 + i;
                this.chkDetail[i].Text = sDetailQual[i];
                this.panel1.Controls.Add(this.chkDetail[i]);
            }
            // 
            // chkSubstituted, chkTest, chkOperatorBlocked
            // 
            this.chkSubstituted.Location = new System.Drawing.Point(8, 130);
            this.chkSubstituted.Name = "chkSubstituted";
            this.chkSubstituted.Size = new System.Drawing.Size(130, 20);
            this.chkSubstituted.TabIndex = 9;
            this.chkSubstituted.Text = "Substituted";
            this.chkTest.Location = new System.Drawing.Point(143, 130);
            this.chkTest.Name = "chkTest";
            this.chkTest.Size = new System.Drawing.Size(130, 20);
            this.chkTest.TabIndex = 10;
            this.chkTest.Text = "Test";
            this.chkOperatorBlocked.Location = new System.Drawing.Point(8, 152);
            this.chkOperatorBlocked.Name = "chkOperatorBlocked";
            this.chkOperatorBlocked.Size = new System.Drawing.Size(130, 20);
            this.chkOperatorBlocked.TabIndex = 11;
            this.chkOperatorBlocked.Text = "Operator blocked";
            this.panel1.Controls.Add(this.chkSubstituted);
            this.panel1.Controls.Add(this.chkTest);
            this.panel1.Controls.Add(this.chkOperatorBlocked);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(112, 180);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(193, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(278, 216);
            // 
            // frmFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(284, 223);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmFormat";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quality";
            this.Load += new EventHandler(this.frmFormat_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the starting value. A value that is not 13 bits once decoded starts as good
        /// with no bit set.
        /// </summary>
        private void frmFormat_Load(object sender, EventArgs e)
        {
            // DecodeBits keeps the test and operator-blocked field as shown ("T", "B" or "0").
            string sBits = FormattingBits.DecodeBits(strValue).Replace('T', '1').Replace('B', '1');
            // Trimming '0' and '1' from both ends leaves nothing only when every character is 0 or
            // 1; a 12-character result, or one with any other character, falls back to all zeros,
            // which shows Good with nothing checked.
            if (sBits.Length != 13 || sBits.Trim('0', '1').Length != 0)
                sBits = "0000000000000";
            // After the check above, the first two characters are always one of the four pairs, so
            // IndexOf finds an index from 0 to 3.
            cmbValidity.SelectedIndex = Array.IndexOf(sValidityBits, sBits.Substring(0, 2));
            for (int i = 0; i < chkDetail.Length; i++)
                chkDetail[i].Checked = sBits[2 + i] == '1';
            chkSubstituted.Checked = sBits[10] == '1';
            chkTest.Checked = sBits[11] == '1';
            chkOperatorBlocked.Checked = sBits[12] == '1';
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Load always sets an index from 0 to 3, and DropDownList prevents typed text, so the
            // index is valid here.
            string sBits = sValidityBits[cmbValidity.SelectedIndex];
            foreach (CheckBox chk in chkDetail)
                sBits += chk.Checked ? "1" : "0";
            sBits += chkSubstituted.Checked ? "1" : "0";
            sBits += chkTest.Checked ? "1" : "0";
            sBits += chkOperatorBlocked.Checked ? "1" : "0";
            // The appends above must keep the positions that Load reads (validity, then detail
            // bits 2–9, then 10, 11, 12), or values would reload into the wrong boxes.
            GStaticVars.strBitFormat = FormattingBits.EncodeQualityBits(sBits);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
