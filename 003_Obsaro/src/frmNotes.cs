/*
 * A notes page whose multiline box copies its whole text into the shared GlobalVariables object on
 * every change. SetNotes loads text into the box. Setting Text to a different value raises
 * TextChanged, so loading also writes that text back to sNoteContent.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The notes page of the GOOSE editor: free text saved with the configuration
    /// (GlobalVariables.sNoteContent, written by GSXFileCreator and read back by SCLParser).
    /// </summary>
    public class frmNotes : Form
    {
        private IContainer components;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblNotes;
        private TextBox txtNotes;
        private GlobalVariables m_GlobalVars;

        public frmNotes(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
        }

        public void SetNotes(string notes)
        {
            txtNotes.Text = notes;
        }

        /// <summary>
        /// Runs after both typing and SetNotes. It overwrites sNoteContent with the full text each
        /// time rather than appending.
        /// </summary>
        private void txtNotes_TextChanged(object sender, EventArgs e)
        {
            m_GlobalVars.sNoteContent = txtNotes.Text;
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
            this.components = new Container();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new TextBox();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblNotes, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtNotes, 0, 1);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 2;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblNotes
            // 
            this.lblNotes.BackColor = Color.Transparent;
            this.lblNotes.Dock = DockStyle.Fill;
            this.lblNotes.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Text = "Notes";
            this.lblNotes.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = DockStyle.Fill;
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = ScrollBars.Both;
            this.txtNotes.TextChanged += new EventHandler(this.txtNotes_TextChanged);
            // 
            // frmNotes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(717, 316);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmNotes";
            this.Text = "Notes";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
