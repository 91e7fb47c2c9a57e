/*
 * Collects the settings for new data items: the constructor fills the type list and bounds the
 * position by the current item count. The caller may set iIndex and bIndexEnable before showing
 * the form, and Load applies them. OK copies every input back into the public fields; Cancel
 * leaves the fields as they were.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the data items to add to a substation message: their name (empty gives
    /// "Itm" + index), type, how many, and, when bIndexEnable is set, the position among the
    /// message's existing items.
    /// </summary>
    public class frmAddDataItemConfirm : Form
    {
        private IContainer components = null;
        private TableLayoutPanel tblMain;
        private System.Windows.Forms.Label lblName;
        private TextBox txtName;
        private System.Windows.Forms.Label lblType;
        private ComboBox cmbType;
        private System.Windows.Forms.Label lblCount;
        private NumericUpDown numCount;
        private System.Windows.Forms.Label lblIndex;
        private NumericUpDown numIndex;
        private GlassButton btnOK;
        private GlassButton btnCancel;

        public string sItemName = "";
        public int iIndex = 0;
        public bool bIndexEnable = false;
        public int iTotalItems = 1;
        public DA.DataTypes iDataType = DA.DataTypes.Boolean;

        /// <summary>
        /// Only these ten types are offered, in this order; the first one, Boolean, is selected at
        /// construction.
        /// </summary>
        private static readonly DA.DataTypes[] m_DataTypes = new DA.DataTypes[] {
            DA.DataTypes.Boolean, DA.DataTypes.Quality, DA.DataTypes.Bitstring, DA.DataTypes.Integer, DA.DataTypes.UInt,
            DA.DataTypes.CodedEnum, DA.DataTypes.UTCTimeStamp, DA.DataTypes.Float, DA.DataTypes.OctetString, DA.DataTypes.VisibleString };

        public frmAddDataItemConfirm(int existingItemCount)
        {
            InitializeComponent();
            foreach (DA.DataTypes type in m_DataTypes)
            {
                cmbType.Items.Add(type);
            }
            cmbType.SelectedIndex = 0;
            // NumericUpDown's minimum stays at its default of 0, so with 5 existing items the
            // position ranges from 0 to 5; a negative count gives 0 to 0.
            numIndex.Maximum = Math.Max(0, existingItemCount);
        }

        private void frmAddDataItemConfirm_Load(object sender, EventArgs e)
        {
            // The clamp is needed because NumericUpDown rejects a value outside its range: with 5
            // items, an iIndex of 9 becomes 5 and -2 becomes 0. This runs in Load because the
            // caller sets iIndex after construction.
            numIndex.Value = Math.Min(numIndex.Maximum, Math.Max(0, iIndex));
            // A disabled box still returns its clamped value to iIndex on OK.
            numIndex.Enabled = bIndexEnable;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sItemName = txtName.Text.Trim();
            // The cast cannot fail, since the list is a DropDownList that holds only these types
            // and always has one selected.
            iDataType = (DA.DataTypes)cmbType.SelectedItem;
            // numCount allows 1 to 1000, so iTotalItems is never zero.
            iTotalItems = (int)numCount.Value;
            iIndex = (int)numIndex.Value;
            // sItemName may be empty after trimming; the fields are set before the dialog result,
            // so the caller can read them after ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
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
            this.tblMain = new TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new ComboBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.numCount = new NumericUpDown();
            this.lblIndex = new System.Windows.Forms.Label();
            this.numIndex = new NumericUpDown();
            this.btnOK = new GlassButton();
            this.btnCancel = new GlassButton();
            ((ISupportInitialize)(this.numCount)).BeginInit();
            ((ISupportInitialize)(this.numIndex)).BeginInit();
            this.tblMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 3;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblMain.Controls.Add(this.lblName, 0, 0);
            this.tblMain.Controls.Add(this.txtName, 1, 0);
            this.tblMain.Controls.Add(this.lblType, 0, 1);
            this.tblMain.Controls.Add(this.cmbType, 1, 1);
            this.tblMain.Controls.Add(this.lblCount, 0, 2);
            this.tblMain.Controls.Add(this.numCount, 1, 2);
            this.tblMain.Controls.Add(this.lblIndex, 0, 3);
            this.tblMain.Controls.Add(this.numIndex, 1, 3);
            this.tblMain.Controls.Add(this.btnOK, 1, 4);
            this.tblMain.Controls.Add(this.btnCancel, 2, 4);
            this.tblMain.SetColumnSpan(this.txtName, 2);
            this.tblMain.SetColumnSpan(this.cmbType, 2);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 5;
            for (int i = 0; i < 5; i++)
            {
                this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            }
            // 
            // labels
            // 
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblType.Dock = DockStyle.Fill;
            this.lblType.Name = "lblType";
            this.lblType.Text = "Type";
            this.lblType.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCount.Dock = DockStyle.Fill;
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "Number of items";
            this.lblCount.TextAlign = ContentAlignment.MiddleLeft;
            this.lblIndex.Dock = DockStyle.Fill;
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Text = "Add below item";
            this.lblIndex.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // inputs
            // 
            this.txtName.Dock = DockStyle.Fill;
            this.txtName.Name = "txtName";
            this.cmbType.Dock = DockStyle.Fill;
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Name = "cmbType";
            this.numCount.Dock = DockStyle.Fill;
            this.numCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCount.Name = "numCount";
            this.numCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numIndex.Dock = DockStyle.Fill;
            this.numIndex.Name = "numIndex";
            // 
            // buttons
            // 
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmAddDataItemConfirm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 170);
            this.Controls.Add(this.tblMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddDataItemConfirm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Data Item";
            this.Load += new EventHandler(this.frmAddDataItemConfirm_Load);
            ((ISupportInitialize)(this.numCount)).EndInit();
            ((ISupportInitialize)(this.numIndex)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
