/*
 * A dialog holding three multiline lists that together make up a packet filter. The constructor
 * fills each box from the matching GlobalVariables list, one entry per line. OK rebuilds all three
 * lists from the boxes, dropping blank lines and trimming whitespace, then closes with OK. Cancel
 * leaves the lists as they were. The SVID and MAC text gets no format check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Edits the SV packet filter: the SVIDs, source MAC addresses and destination MAC addresses
    /// the scanner is to keep, one per line. OK writes them to GlobalVariables; frmSVConfiguration
    /// then hands them to the scanner (setSVFilter).
    /// </summary>
    public class frmPcktFilter : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSVID;
        private System.Windows.Forms.Label lblSrcMAC;
        private System.Windows.Forms.Label lblDestMAC;
        private TextBox txtSVID;
        private TextBox txtSrcMAC;
        private TextBox txtDestMAC;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        private GlobalVariables m_GlobalVars;

        public frmPcktFilter(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
            // The boxes exist only after InitializeComponent, so this must follow it. ToArray
            // hands the box an array, so typing changes nothing in GlobalVariables until OK.
            txtSVID.Lines = m_GlobalVars.SVIDFltrLst.ToArray();
            txtSrcMAC.Lines = m_GlobalVars.SrcMACFltrLst.ToArray();
            txtDestMAC.Lines = m_GlobalVars.DestMACFltrLst.ToArray();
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
            this.lblSVID = new System.Windows.Forms.Label();
            this.lblSrcMAC = new System.Windows.Forms.Label();
            this.lblDestMAC = new System.Windows.Forms.Label();
            this.txtSVID = new TextBox();
            this.txtSrcMAC = new TextBox();
            this.txtDestMAC = new TextBox();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.SuspendLayout();
            // 
            // lblSVID
            // 
            this.lblSVID.Location = new System.Drawing.Point(6, 6);
            this.lblSVID.Name = "lblSVID";
            this.lblSVID.Size = new System.Drawing.Size(160, 18);
            this.lblSVID.TabIndex = 0;
            this.lblSVID.Text = "SVID";
            // 
            // lblSrcMAC
            // 
            this.lblSrcMAC.Location = new System.Drawing.Point(172, 6);
            this.lblSrcMAC.Name = "lblSrcMAC";
            this.lblSrcMAC.Size = new System.Drawing.Size(160, 18);
            this.lblSrcMAC.TabIndex = 1;
            this.lblSrcMAC.Text = "Source MAC Address";
            // 
            // lblDestMAC
            // 
            this.lblDestMAC.Location = new System.Drawing.Point(338, 6);
            this.lblDestMAC.Name = "lblDestMAC";
            this.lblDestMAC.Size = new System.Drawing.Size(160, 18);
            this.lblDestMAC.TabIndex = 2;
            this.lblDestMAC.Text = "Destination MAC Address";
            // 
            // txtSVID
            // 
            this.txtSVID.Location = new System.Drawing.Point(6, 26);
            this.txtSVID.Multiline = true;
            this.txtSVID.Name = "txtSVID";
            this.txtSVID.ScrollBars = ScrollBars.Vertical;
            this.txtSVID.Size = new System.Drawing.Size(160, 160);
            this.txtSVID.TabIndex = 3;
            // 
            // txtSrcMAC
            // 
            this.txtSrcMAC.Location = new System.Drawing.Point(172, 26);
            this.txtSrcMAC.Multiline = true;
            this.txtSrcMAC.Name = "txtSrcMAC";
            this.txtSrcMAC.ScrollBars = ScrollBars.Vertical;
            this.txtSrcMAC.Size = new System.Drawing.Size(160, 160);
            this.txtSrcMAC.TabIndex = 4;
            // 
            // txtDestMAC
            // 
            this.txtDestMAC.Location = new System.Drawing.Point(338, 26);
            this.txtDestMAC.Multiline = true;
            this.txtDestMAC.Name = "txtDestMAC";
            this.txtDestMAC.ScrollBars = ScrollBars.Vertical;
            this.txtDestMAC.Size = new System.Drawing.Size(160, 160);
            this.txtDestMAC.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(342, 194);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(423, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmPcktFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(504, 228);
            this.Controls.Add(this.lblSVID);
            this.Controls.Add(this.lblSrcMAC);
            this.Controls.Add(this.lblDestMAC);
            this.Controls.Add(this.txtSVID);
            this.Controls.Add(this.txtSrcMAC);
            this.Controls.Add(this.txtDestMAC);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmPcktFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SV Packet Filter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The non-blank lines of a box, trimmed.
        /// </summary>
        private static List<string> Entries(TextBox box)
        {
            List<string> list = new List<string>();
            foreach (string line in box.Lines)
            {
                // Example: the lines "  AA ", "" and "   " give the single entry "AA". Order is
                // kept and duplicate lines are not removed.
                if (line.Trim() != "")
                    list.Add(line.Trim());
            }
            return list;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Fresh List objects are assigned, so code still holding a reference to the old list
            // keeps seeing the previous contents.
            m_GlobalVars.SVIDFltrLst = Entries(txtSVID);
            m_GlobalVars.SrcMACFltrLst = Entries(txtSrcMAC);
            m_GlobalVars.DestMACFltrLst = Entries(txtDestMAC);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
