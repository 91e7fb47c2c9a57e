/*
 * Fills a drop-down with one entry per data object found under a node labelled "CO" in the
 * four-level tree passed in. The chosen entry's Select, Operate or Cancel is sent through the
 * shared runtime helper, with the value, originator category and check flags taken from the
 * controls. Each button looks up a server index from the IED name, makes one helper call and
 * writes the outcome into lblResult; exceptions are only logged. A control number kept per window
 * goes with every call and advances after each Operate attempt.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Issues a control command (select, operate, cancel) to a controllable data object of a
    /// connected IED. The objects are those under a CO functional constraint in the client's
    /// IED tree (IED / logical device / logical node / CO / data object). Closing the window
    /// clears GlobalVariables.breakerCtrler so another command window may open.
    /// </summary>
    public class frmIssueCmd : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblObject;
        private ComboBox cmbObject;
        private System.Windows.Forms.Label lblValue;
        private ComboBox cmbValue;
        private System.Windows.Forms.Label lblOrCat;
        private ComboBox cmbOrCat;
        private CheckBox chkInterlock;
        private CheckBox chkSynchro;
        private CheckBox chkTest;
        private GlassButton btnSelect;
        private GlassButton btnOperate;
        private GlassButton btnCancel;
        private System.Windows.Forms.Label lblResult;

        private GlobalVariables m_GlobalVars;
        private frmIEDDetails m_frmIEDDetails;
        /// <summary>
        /// Sent with every Select, Operate and Cancel. It is incremented only after an Operate call
        /// returns without throwing, whether it succeeded or not, so a Select and the Operate that
        /// follows it share a number.
        /// </summary>
        private int m_CtlNum = 0;

        /// <summary>One controllable object: IED, domain (IED + logical device) and item reference.</summary>
        private class ControlObject
        {
            public string IEDName;
            public string Domain;
            public string ItemName;
            public override string ToString()
            {
                // Example: Domain "IED1LD0" and ItemName "CSWI1$CO$Pos" display as
                // "IED1LD0/CSWI1.CO.Pos", while the '$' form is what gets sent.
                return Domain + "/" + ItemName.Replace('$', '.');
            }
        }

        public frmIssueCmd(TreeView iedTree, GlobalVariables GlobalVars, frmIEDDetails iedDetails)
        {
            InitializeComponent();
            m_GlobalVars = GlobalVars;
            m_frmIEDDetails = iedDetails;
            cmbValue.Items.AddRange(new object[] { "true", "false" });
            cmbValue.SelectedIndex = 0;
            cmbOrCat.Items.AddRange(new object[] { "0 not-supported", "1 bay-control", "2 station-control", "3 remote-control", "4 automatic-bay", "5 automatic-station", "6 automatic-remote", "7 maintenance", "8 process" });
            // Index 2 preselects station-control; the entries are listed in order, so each index
            // equals its leading number.
            cmbOrCat.SelectedIndex = 2;
            foreach (TreeNode iedNode in iedTree.Nodes)
            {
                foreach (TreeNode ldNode in iedNode.Nodes)
                {
                    foreach (TreeNode lnNode in ldNode.Nodes)
                    {
                        foreach (TreeNode fcNode in lnNode.Nodes)
                        {
                            // Only nodes at this level labelled exactly "CO" are used; all other
                            // nodes at this level are skipped.
                            if (fcNode.Text != "CO")
                            {
                                continue;
                            }
                            foreach (TreeNode doNode in fcNode.Nodes)
                            {
                                ControlObject obj = new ControlObject();
                                // The IED node's text also shows its IP: "IEDA(127.0.0.1)".
                                obj.IEDName = ((LEAFTag)iedNode.Tag).nameVal;
                                // The logical device name is appended with no separator, so IED
                                // "IED1" and device "LD0" give domain "IED1LD0".
                                obj.Domain = obj.IEDName + ldNode.Text;
                                // The item reference joins logical node, constraint and data
                                // object with '$', as in "CSWI1$CO$Pos".
                                obj.ItemName = lnNode.Text + "$CO$" + doNode.Text;
                                cmbObject.Items.Add(obj);
                            }
                        }
                    }
                }
            }
            if (cmbObject.Items.Count > 0)
            {
                // With no CO objects the combo stays empty, and every button then returns at once.
                cmbObject.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Looks the IED up by name in the client IED collection; when that yields null, server
        /// index 0 is used.
        /// </summary>
        private int GetServerIndex(string iedName)
        {
            IED ied = m_GlobalVars._61850ClientIEDColl[iedName];
            return ied == null ? 0 : ied.ServerIndex;
        }

        private string OrCat
        {
            // Sends the selected index as text, e.g. "5" for "5 automatic-station".
            get { return cmbOrCat.SelectedIndex.ToString(); }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ControlObject obj = cmbObject.SelectedItem as ControlObject;
            if (obj == null) return;
            try
            {
                string addCause = "";
                // The check flags go as "1" or "0" strings. The text typed or picked in cmbValue
                // is sent as the control value, because that combo is not restricted to a
                // drop-down list.
                bool bResult = m_GlobalVars.m_RunTimeHelperInstnce.SelectWithValue(GetServerIndex(obj.IEDName), obj.Domain, obj.ItemName, cmbValue.Text, OrCat,
                    chkInterlock.Checked ? "1" : "0", chkSynchro.Checked ? "1" : "0", chkTest.Checked ? "1" : "0", 0, ref addCause, Environment.MachineName, m_CtlNum);
                ShowResult("Select", bResult, addCause);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnOperate_Click(object sender, EventArgs e)
        {
            ControlObject obj = cmbObject.SelectedItem as ControlObject;
            if (obj == null) return;
            try
            {
                string addCause = "";
                bool bResult = m_GlobalVars.m_RunTimeHelperInstnce.Operate(GetServerIndex(obj.IEDName), obj.Domain, obj.ItemName, cmbValue.Text, OrCat,
                    chkInterlock.Checked ? "1" : "0", chkSynchro.Checked ? "1" : "0", chkTest.Checked ? "1" : "0", 0, ref addCause, false, Environment.MachineName, m_CtlNum);
                ShowResult("Operate", bResult, addCause);
                m_CtlNum++;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ControlObject obj = cmbObject.SelectedItem as ControlObject;
            if (obj == null) return;
            try
            {
                // Cancel passes no interlock or synchrocheck flag and gets no added cause back, so
                // its result line never shows one.
                bool bResult = m_GlobalVars.m_RunTimeHelperInstnce.Cancel(GetServerIndex(obj.IEDName), obj.Domain, obj.ItemName, cmbValue.Text, OrCat,
                    chkTest.Checked ? "1" : "0", Environment.MachineName, m_CtlNum);
                ShowResult("Cancel", bResult, "");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ShowResult(string command, bool bResult, string addCause)
        {
            // Example: a failed Operate with cause "x" reads "Operate failed (x)"; an empty cause
            // adds nothing.
            lblResult.Text = command + (bResult ? " succeeded" : " failed") + (string.IsNullOrEmpty(addCause) ? "" : " (" + addCause + ")");
        }

        private void frmIssueCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs however the window is closed, including by its close box, because it
            // handles FormClosed rather than a button click.
            m_GlobalVars.breakerCtrler = false;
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
            this.lblObject = new System.Windows.Forms.Label();
            this.cmbObject = new ComboBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.cmbValue = new ComboBox();
            this.lblOrCat = new System.Windows.Forms.Label();
            this.cmbOrCat = new ComboBox();
            this.chkInterlock = new CheckBox();
            this.chkSynchro = new CheckBox();
            this.chkTest = new CheckBox();
            this.btnSelect = new GlassButton();
            this.btnOperate = new GlassButton();
            this.btnCancel = new GlassButton();
            this.lblResult = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 4;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblObject, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.cmbObject, 1, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblValue, 0, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.cmbValue, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblOrCat, 0, 3);
            this.gradientTableLayoutPanel1.Controls.Add(this.cmbOrCat, 1, 3);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkInterlock, 1, 4);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkSynchro, 2, 4);
            this.gradientTableLayoutPanel1.Controls.Add(this.chkTest, 3, 4);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnSelect, 1, 5);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnOperate, 2, 5);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 5);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblResult, 0, 6);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 4);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.cmbObject, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.cmbValue, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.cmbOrCat, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblResult, 4);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 7;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            for (int i = 0; i < 5; i++)
            {
                this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            }
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Issue control command";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblObject, lblValue, lblOrCat
            // 
            this.lblObject.Dock = DockStyle.Fill;
            this.lblObject.Name = "lblObject";
            this.lblObject.Text = "Control object";
            this.lblObject.TextAlign = ContentAlignment.MiddleLeft;
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Control value";
            this.lblValue.TextAlign = ContentAlignment.MiddleLeft;
            this.lblOrCat.Dock = DockStyle.Fill;
            this.lblOrCat.Name = "lblOrCat";
            this.lblOrCat.Text = "Originator category";
            this.lblOrCat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbObject, cmbValue, cmbOrCat
            // 
            this.cmbObject.Dock = DockStyle.Fill;
            this.cmbObject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbObject.Name = "cmbObject";
            this.cmbValue.Dock = DockStyle.Fill;
            this.cmbValue.Name = "cmbValue";
            this.cmbOrCat.Dock = DockStyle.Fill;
            this.cmbOrCat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrCat.Name = "cmbOrCat";
            // 
            // chkInterlock, chkSynchro, chkTest
            // 
            this.chkInterlock.Dock = DockStyle.Fill;
            this.chkInterlock.Name = "chkInterlock";
            this.chkInterlock.Text = "Interlock check";
            this.chkSynchro.Dock = DockStyle.Fill;
            this.chkSynchro.Name = "chkSynchro";
            this.chkSynchro.Text = "Synchrocheck";
            this.chkTest.Dock = DockStyle.Fill;
            this.chkTest.Name = "chkTest";
            this.chkTest.Text = "Test";
            // 
            // btnSelect, btnOperate, btnCancel
            // 
            this.btnSelect.Dock = DockStyle.Fill;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.btnOperate.Dock = DockStyle.Fill;
            this.btnOperate.Name = "btnOperate";
            this.btnOperate.Text = "Operate";
            this.btnOperate.Click += new EventHandler(this.btnOperate_Click);
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblResult
            // 
            this.lblResult.Dock = DockStyle.Fill;
            this.lblResult.Name = "lblResult";
            this.lblResult.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmIssueCmd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 240);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmIssueCmd";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Issue Command";
            this.FormClosed += new FormClosedEventHandler(this.frmIssueCmd_FormClosed);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
