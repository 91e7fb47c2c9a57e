/*
 * Builds a checklist of the IED names found directly under the SCL root of the given XML document,
 * pre-checking those named in the saved lines, and on OK copies the checked names into the list
 * object the caller passed in. That list is held by reference, so the caller's list is changed in
 * place. The static iedSelect flag is reset at construction and afterwards tells whether anything
 * was chosen.
 */
namespace Obsaro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Lets the user choose which IEDs of an SCL file to load. The IEDs saved for the file
    /// (lines of its info.txt, IED name first) start checked; with none saved all start checked.
    /// OK fills the caller's list with the checked names and sets iedSelect.
    /// </summary>
    public class frmIEDSelector : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private CheckedListBox chkLstIEDs;
        private CheckBox chkSelectAll;
        private GlassButton btnOK;
        private GlassButton btnCancel;

        public static bool iedSelect = false;
        private List<string> m_SelectedIEDs;
        private GlobalVariables m_GlobalVars;

        public frmIEDSelector(List<string> savedIEDs, GlobalVariables GlobalVars, XmlDocument doc, ref List<string> selectedIEDs)
        {
            InitializeComponent();
            m_GlobalVars = GlobalVars;
            m_SelectedIEDs = selectedIEDs;
            iedSelect = false;

            List<string> savedNames = new List<string>();
            foreach (string line in savedIEDs)
            {
                // Only the text before the first '|' counts, trimmed: a line "IED1 | x" gives
                // "IED1", and a line with no '|' is taken whole.
                savedNames.Add(line.Split('|')[0].Trim());
            }
            // local-name() matches the SCL and IED elements whatever namespace the file declares;
            // only IED elements that are direct children of the root are found.
            XmlNodeList iedNodes = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");
            foreach (XmlNode iedNode in iedNodes)
            {
                if (iedNode.Attributes["name"] == null)
                {
                    continue;
                }
                string iedName = iedNode.Attributes["name"].Value;
                // An IED name that appears twice in the file is listed once; IED elements without
                // a name attribute were already skipped above.
                if (!chkLstIEDs.Items.Contains(iedName))
                {
                    chkLstIEDs.Items.Add(iedName, savedNames.Count == 0 || savedNames.Contains(iedName));
                }
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < chkLstIEDs.Items.Count; i++)
            {
                // Unchecking the box unchecks every item, not only the ones it had checked.
                chkLstIEDs.SetItemChecked(i, chkSelectAll.Checked);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_SelectedIEDs.Clear();
            foreach (object item in chkLstIEDs.CheckedItems)
            {
                m_SelectedIEDs.Add(item.ToString());
            }
            // OK with nothing checked still closes with DialogResult.OK, but leaves iedSelect
            // false and the caller's list empty.
            iedSelect = m_SelectedIEDs.Count > 0;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            iedSelect = false;
            this.DialogResult = DialogResult.Cancel;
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
            this.chkLstIEDs = new CheckedListBox();
            this.chkSelectAll = new CheckBox();
            this.btnOK = new GlassButton();
            this.btnCancel = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 3;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkLstIEDs, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkSelectAll, 0, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnOK, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.chkLstIEDs, 3);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 3;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Select the IEDs to load";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkLstIEDs
            // 
            this.chkLstIEDs.CheckOnClick = true;
            this.chkLstIEDs.Dock = DockStyle.Fill;
            this.chkLstIEDs.Name = "chkLstIEDs";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.BackColor = Color.Transparent;
            this.chkSelectAll.Dock = DockStyle.Fill;
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmIEDSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 400);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmIEDSelector";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IED Selection";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
