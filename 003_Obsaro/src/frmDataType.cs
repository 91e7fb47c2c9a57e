/*
 * Offers a modal choice between GOOSE and report. OK stores the radio choice in lDataType and sets
 * lSelected; Cancel clears lSelected. Both buttons set DialogResult, which closes the form.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Asks which kind of data item is to be chosen next: a GOOSE (GOOSE) item, lDataType true,
    /// or a report item, lDataType false. lSelected is true once OK was pressed.
    /// </summary>
    public class frmDataType : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private RadioButton rdbGoose;
        private RadioButton rdbReport;
        private GlassButton btnOk;
        private GlassButton btnCancel;

        public bool lDataType = true;
        public bool lSelected = false;

        public frmDataType()
        {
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
            this.rdbGoose = new RadioButton();
            this.rdbReport = new RadioButton();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbGoose
            // 
            this.rdbGoose.Checked = true;
            this.rdbGoose.Location = new System.Drawing.Point(20, 14);
            this.rdbGoose.Name = "rdbGoose";
            this.rdbGoose.Size = new System.Drawing.Size(120, 20);
            this.rdbGoose.TabIndex = 0;
            this.rdbGoose.TabStop = true;
            this.rdbGoose.Text = "GOOSE";
            // 
            // rdbReport
            // 
            this.rdbReport.Location = new System.Drawing.Point(150, 14);
            this.rdbReport.Name = "rdbReport";
            this.rdbReport.Size = new System.Drawing.Size(120, 20);
            this.rdbReport.TabIndex = 1;
            this.rdbReport.Text = "Report";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(114, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(195, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rdbGoose);
            this.panel1.Controls.Add(this.rdbReport);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 80);
            this.panel1.TabIndex = 0;
            // 
            // frmDataType
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(287, 88);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmDataType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Data Type";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // GOOSE is checked by default, so pressing OK without changing the choice gives true.
            lDataType = rdbGoose.Checked;
            lSelected = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the form from the title bar runs neither handler, so lSelected keeps its
            // last value, which is false for a new form.
            lSelected = false;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
