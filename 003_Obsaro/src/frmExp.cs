/*
 * Lets the user build a comparison from drop-down operators and typed values, then returns it as
 * space-separated tokens. The caller passes data type, label and current expression to the
 * constructor, shows the form, and reads sResult only when DialogResult is OK. frmExp_Load splits
 * the incoming expression on single spaces to preselect operators, join and values. btnOk_Click
 * joins the tokens back with single spaces, so its output has the token layout that frmExp_Load
 * parses.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Modal editor for the logic expression an input item is compared with: one comparison, or
    /// two joined by AND or OR, e.g. "&gt;= 5 AND &lt; 10". Boolean items offer only == and !=.
    /// It opens on the caller's expression; OK returns the new one in sResult.
    /// </summary>
    public class frmExp : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label lblItem;
        private ComboBox cmbOperator1;
        private TextBox txtValue1;
        private ComboBox cmbJoin;
        private ComboBox cmbOperator2;
        private TextBox txtValue2;
        private GlassButton btnOk;
        private GlassButton btnCancel;

        /// <summary>
        /// Stays "" after Cancel or when the form is closed without OK.
        /// </summary>
        public string sResult = "";
        private string strDataType = "";
        private string strLabel = "";
        private string strExpression = "";

        /// <summary>
        /// == and != come first because Boolean items keep only the first two entries.
        /// </summary>
        private static readonly string[] sOperators = { "==", "!=", ">", "<", ">=", "<=" };
        /// <summary>
        /// Index 0, the empty entry, means no second comparison; code tests SelectedIndex &gt; 0
        /// for that.
        /// </summary>
        private static readonly string[] sJoins = { "", "AND", "OR" };

        public frmExp(string DataType, string Label, string Expression)
        {
            strDataType = DataType ?? "";
            strLabel = Label ?? "";
            strExpression = Expression ?? "";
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
            this.lblItem = new Label();
            this.cmbOperator1 = new ComboBox();
            this.txtValue1 = new TextBox();
            this.cmbJoin = new ComboBox();
            this.cmbOperator2 = new ComboBox();
            this.txtValue2 = new TextBox();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblItem
            // 
            this.lblItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItem.Location = new System.Drawing.Point(8, 10);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(290, 13);
            this.lblItem.TabIndex = 8;
            // 
            // cmbOperator1
            // 
            this.cmbOperator1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOperator1.Location = new System.Drawing.Point(8, 32);
            this.cmbOperator1.Name = "cmbOperator1";
            this.cmbOperator1.Size = new System.Drawing.Size(50, 21);
            this.cmbOperator1.TabIndex = 0;
            // 
            // txtValue1
            // 
            this.txtValue1.Location = new System.Drawing.Point(64, 32);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(80, 20);
            this.txtValue1.TabIndex = 1;
            // 
            // cmbJoin
            // 
            this.cmbJoin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbJoin.Items.AddRange(sJoins);
            this.cmbJoin.Location = new System.Drawing.Point(150, 32);
            this.cmbJoin.Name = "cmbJoin";
            this.cmbJoin.Size = new System.Drawing.Size(50, 21);
            this.cmbJoin.TabIndex = 2;
            this.cmbJoin.SelectedIndexChanged += new EventHandler(this.cmbJoin_SelectedIndexChanged);
            // 
            // cmbOperator2
            // 
            this.cmbOperator2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOperator2.Location = new System.Drawing.Point(206, 32);
            this.cmbOperator2.Name = "cmbOperator2";
            this.cmbOperator2.Size = new System.Drawing.Size(50, 21);
            this.cmbOperator2.TabIndex = 3;
            // 
            // txtValue2
            // 
            this.txtValue2.Location = new System.Drawing.Point(262, 32);
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(80, 20);
            this.txtValue2.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(186, 62);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(267, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblItem);
            this.panel1.Controls.Add(this.cmbOperator1);
            this.panel1.Controls.Add(this.txtValue1);
            this.panel1.Controls.Add(this.cmbJoin);
            this.panel1.Controls.Add(this.cmbOperator2);
            this.panel1.Controls.Add(this.txtValue2);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(351, 98);
            this.panel1.TabIndex = 0;
            // 
            // frmExp
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(358, 106);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmExp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Logic Expression";
            this.Load += new EventHandler(this.frmExp_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the operator lists for the data type and splits the starting expression into
        /// its comparisons. A part that does not start with a known operator is left out.
        /// </summary>
        private void frmExp_Load(object sender, EventArgs e)
        {
            // The data type string must match the enum member's name exactly for the Boolean limit
            // to apply.
            int iOperators = strDataType == DA.DataTypes.Boolean.ToString() ? 2 : sOperators.Length;
            for (int i = 0; i < iOperators; i++)
            {
                cmbOperator1.Items.Add(sOperators[i]);
                cmbOperator2.Items.Add(sOperators[i]);
            }
            lblItem.Text = strLabel + " (" + strDataType + ")";
            // Starting at index 0 means SelectedItem is never null when OK builds the result.
            cmbOperator1.SelectedIndex = 0;
            cmbOperator2.SelectedIndex = 0;
            cmbJoin.SelectedIndex = 0;

            // "< 3 OR == 7" splits into "<", "3", "OR", "==", "7"; a value containing a space or a
            // double space shifts the tokens, and that part is then skipped or misread.
            string[] sParts = strExpression.Split(' ');
            if (sParts.Length >= 2)
                SetComparison(cmbOperator1, txtValue1, sParts[0], sParts[1]);
            // IndexOf > 0 rejects both the empty join and any word that is not AND or OR.
            if (sParts.Length >= 5 && Array.IndexOf(sJoins, sParts[2]) > 0)
            {
                cmbJoin.SelectedItem = sParts[2];
                SetComparison(cmbOperator2, txtValue2, sParts[3], sParts[4]);
            }
            // Called directly so the enabled state matches the final join even when no change
            // event fired.
            cmbJoin_SelectedIndexChanged(null, null);
        }

        private void SetComparison(ComboBox cmbOperator, TextBox txtValue, string sOperator, string sValue)
        {
            // An operator not offered, such as ">" on a Boolean item, leaves the default operator
            // and an empty value.
            if (cmbOperator.Items.Contains(sOperator))
            {
                cmbOperator.SelectedItem = sOperator;
                txtValue.Text = sValue;
            }
        }

        /// <summary>
        /// The second comparison is open only while a join is chosen.
        /// </summary>
        private void cmbJoin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disabled fields keep their text, but OK ignores them while no join is chosen.
            cmbOperator2.Enabled = txtValue2.Enabled = cmbJoin.SelectedIndex > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Whitespace-only counts as empty; values are not checked against the data type.
            if (txtValue1.Text.Trim() == "" || (cmbJoin.SelectedIndex > 0 && txtValue2.Text.Trim() == ""))
            {
                MessageBox.Show(GStaticVars.plsentervalue, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // For example, ">=", "5", "AND", "<", "10" gives ">= 5 AND < 10".
            sResult = cmbOperator1.SelectedItem + " " + txtValue1.Text.Trim();
            if (cmbJoin.SelectedIndex > 0)
                sResult += " " + cmbJoin.SelectedItem + " " + cmbOperator2.SelectedItem + " " + txtValue2.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
