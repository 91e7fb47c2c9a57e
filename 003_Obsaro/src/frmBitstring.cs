/*
 * Shows the caller's bit string in a text box and filters typed keys so that only the two binary
 * digits and backspace get in. On OK it hands the text back in sResult and sets DialogResult to
 * OK, which closes the modal form. An empty box is refused and the form stays open.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Modal editor for a bit string. It opens on the caller's value; only '0' and '1' can be
    /// typed. OK returns the bits in sResult.
    /// </summary>
    public class frmBitstring : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private TextBox txtValue;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        public string sResult = "";
        private string strValue = "";

        public frmBitstring(string Value)
        {
            // A null value is treated as an empty string, so Load always has a non-null text to
            // show.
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
            this.label1 = new Label();
            this.txtValue = new TextBox();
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
            this.label1.Text = "Bit String";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValue.Location = new System.Drawing.Point(128, 18);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(171, 20);
            this.txtValue.TabIndex = 0;
            this.txtValue.KeyPress += new KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.txtValue);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(307, 80);
            this.panel1.TabIndex = 0;
            // 
            // frmBitstring
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(314, 87);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmBitstring";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Bit String";
            this.Load += new EventHandler(this.frmBitstring_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void frmBitstring_Load(object sender, EventArgs e)
        {
            txtValue.Text = strValue;
        }

        /// <summary>
        /// Lets through '0', '1' and backspace only.
        /// </summary>
        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key, so any other character never reaches the box.
            e.Handled = !(e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == (char)8);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtValue.Text == "")
            {
                MessageBox.Show(GStaticVars.plsentervalue, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtValue.Focus();
                return;
            }
            // sResult stays "" unless OK succeeds, so a cancelled dialog leaves it empty.
            sResult = txtValue.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
