/*
 * Lets the user choose IEDs from an SCL file and name their instances before they are added. The
 * caller sets IEDFile and projDetails and shows the dialog. Loading fills one ticked row per IED.
 * OK checks every ticked row and, only when all pass, replaces selCollection and closes with OK. A
 * refused row leaves the dialog open and selCollection unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// One IED chosen from an SCL file, with the instance name it gets in the project.
    /// </summary>
    public class IEDList
    {
        public string IEDName { get; set; }
        public string IEDInstanceName { get; set; }
    }

    /// <summary>
    /// Lists the IEDs of IEDFile; the user ticks the ones to add and may rename their instances.
    /// An empty, repeated or already used instance name (in projDetails) is refused.
    /// </summary>
    public class frmSelectIED : Form
    {
        public Project projDetails;
        public string IEDFile = "";
        /// <summary>
        /// This holds a result only after a successful OK and stays empty on Cancel.
        /// </summary>
        public List<IEDList> selCollection = new List<IEDList>();

        public DataGridView grdIEDs;
        private Button btnOk;
        private Button btnCancel;

        public frmSelectIED()
        {
            this.grdIEDs = new DataGridView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.grdIEDs.SetBounds(12, 12, 410, 200);
            this.grdIEDs.AllowUserToAddRows = false;
            this.grdIEDs.AllowUserToDeleteRows = false;
            this.grdIEDs.RowHeadersVisible = false;
            this.grdIEDs.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colSelect", HeaderText = "Add", Width = 40 });
            this.grdIEDs.Columns.Add(new DataGridViewTextBoxColumn { Name = "colIED", HeaderText = "IED Name", ReadOnly = true, Width = 170 });
            this.grdIEDs.Columns.Add(new DataGridViewTextBoxColumn { Name = "colInstance", HeaderText = "IED Instance Name", Width = 170 });
            this.btnOk.SetBounds(266, 222, 75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.SetBounds(347, 222, 75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.grdIEDs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 259);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select IED";
            this.Load += new EventHandler(this.frmSelectIED_Load);
        }

        private void frmSelectIED_Load(object sender, EventArgs e)
        {
            grdIEDs.Rows.Clear();
            foreach (string ied in ProjectUtil.GetIEDs(IEDFile))
            {
                // Each row starts ticked, with the instance name defaulting to the IED name.
                grdIEDs.Rows.Add(true, ied, ied);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so a tick or name changed just before clicking OK
            // is read.
            grdIEDs.EndEdit();
            List<IEDList> selected = new List<IEDList>();
            foreach (DataGridViewRow row in grdIEDs.Rows)
            {
                // Unticked rows are skipped without any check on their instance name. A null cell
                // converts to false.
                if (!Convert.ToBoolean(row.Cells[0].Value))
                    continue;
                // A null cell converts to an empty string and is refused below.
                string instance = Convert.ToString(row.Cells[2].Value).Trim();
                // Names containing any of the characters in ProjectUtil.charSpecial are refused.
                if (instance == "" || instance.IndexOfAny(ProjectUtil.charSpecial) >= 0)
                {
                    MessageBox.Show("Please enter a valid instance name for IED '" + row.Cells[1].Value + "'.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning leaves the dialog open, since btnOk has no DialogResult of its
                    // own.
                    return;
                }
                // A name is refused when it clashes with an IED of the project or with an earlier
                // ticked row. For example, with two rows both named IED1, the check stops at the
                // second.
                bool repeated = (projDetails != null && projDetails.IEDs.Contains(instance));
                foreach (IEDList item in selected)
                {
                    if (item.IEDInstanceName == instance)
                        repeated = true;
                }
                if (repeated)
                {
                    MessageBox.Show("IED instance name '" + instance + "' already exists in the project.\nPlease enter another name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                selected.Add(new IEDList { IEDName = Convert.ToString(row.Cells[1].Value), IEDInstanceName = instance });
            }
            if (selected.Count == 0)
            {
                MessageBox.Show("Please select an IED.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            selCollection = selected;
            // Setting the result closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
