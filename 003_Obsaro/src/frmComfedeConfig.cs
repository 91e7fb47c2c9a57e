/*
 * The list box mirrors the shared name list held in the global variables. The constructor copies
 * the names in, and Add and Remove change the shared list and the list box together. Edits
 * therefore take effect at once, and the form has no cancel. Pressing Enter runs Add, because Add
 * is the accept button.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Edits the COMFEDE folder names offered when a COMTRADE recording is written in the COMFEDE
    /// layout (GlobalVariables._ComFEDEList): a name is added from the text box or the selected one
    /// removed. A name may hold no path characters, as it becomes a folder.
    /// </summary>
    public class frmComfedeConfig : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private TextBox txtName;
        private GlassButton btnAdd;
        private GlassButton btnRemove;
        private ListBox lstNames;
        private GlassButton btnClose;
        private GlobalVariables _GlobalVars;

        public frmComfedeConfig(GlobalVariables GlobalVars)
        {
            _GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
            foreach (string name in _GlobalVars._ComFEDEList)
            {
                lstNames.Items.Add(name);
            }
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new TextBox();
            this.btnAdd = new GlassButton();
            this.btnRemove = new GlassButton();
            this.lstNames = new ListBox();
            this.btnClose = new GlassButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(6, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(80, 18);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Folder name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 20);
            this.txtName.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(266, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lstNames
            // 
            this.lstNames.Location = new System.Drawing.Point(6, 34);
            this.lstNames.Name = "lstNames";
            this.lstNames.Size = new System.Drawing.Size(254, 160);
            this.lstNames.TabIndex = 3;
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.Location = new System.Drawing.Point(266, 34);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 26);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(266, 168);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmComfedeConfig
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(347, 200);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstNames);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmComfedeConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "COMFEDE Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // The text is trimmed first, so a name made only of spaces counts as empty. A name
            // holding any character that the file system forbids in a file name, such as '/', is
            // refused.
            if (name.Length == 0 || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Please enter a valid folder name", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }
            // Duplicates are refused so that each name appears only once, which lets Remove find a
            // name by its text.
            if (_GlobalVars._ComFEDEList.Contains(name))
            {
                MessageBox.Show("The folder name is already added", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _GlobalVars._ComFEDEList.Add(name);
            lstNames.Items.Add(name);
            txtName.Text = "";
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstNames.SelectedIndex == -1)
                return;
            // The shared list is searched by the item's text and the list box by its index. The
            // two stay in step as long as the names are unique.
            _GlobalVars._ComFEDEList.Remove(lstNames.SelectedItem.ToString());
            lstNames.Items.RemoveAt(lstNames.SelectedIndex);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
