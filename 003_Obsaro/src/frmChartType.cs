/*
 * A small dialog offering Analog or Digital. OK copies the checked choice into the public Type
 * field and returns DialogResult.OK, while Close or Escape returns Cancel, so callers should read
 * Type only after OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Obsaro
{
    public class frmChartType : Form
    {
        /// <summary>
        /// Keeps its earlier value, at first the enum default, when neither radio button is
        /// checked.
        /// </summary>
        public ChartType Type;

        private IContainer components;
        private RadioButton rdbAnalog;
        private RadioButton rdbDigital;
        private GlassButton btnOk;
        private GlassButton btnCancel;

        public frmChartType()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (rdbAnalog.Checked)
                Type = ChartType.Analog;
            else if (rdbDigital.Checked)
                Type = ChartType.Digital;
            // The OK button has no DialogResult of its own, so this assignment is what closes the
            // dialog.
            DialogResult = DialogResult.OK;
        }

        private void frmChartType_Load(object sender, EventArgs e)
        {
            rdbDigital.Checked = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            rdbAnalog = new RadioButton();
            rdbDigital = new RadioButton();
            btnCancel = new GlassButton();
            btnOk = new GlassButton();
            SuspendLayout();
            // 
            // rdbAnalog
            // 
            rdbAnalog.AutoSize = true;
            rdbAnalog.Location = new Point(21, 9);
            rdbAnalog.Name = "rdbAnalog";
            rdbAnalog.Size = new Size(58, 17);
            rdbAnalog.TabIndex = 0;
            rdbAnalog.Text = "Analog";
            rdbAnalog.UseVisualStyleBackColor = true;
            // 
            // rdbDigital
            // 
            rdbDigital.AutoSize = true;
            rdbDigital.Checked = true;
            rdbDigital.Location = new Point(118, 9);
            rdbDigital.Name = "rdbDigital";
            rdbDigital.Size = new Size(54, 17);
            rdbDigital.TabIndex = 1;
            rdbDigital.TabStop = true;
            rdbDigital.Text = "Digital";
            rdbDigital.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Right;
            btnCancel.BackColor = Color.Transparent;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DropDownColor = Color.Black;
            btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.HasDropDown = false;
            btnCancel.HotGlowColor = Color.FromArgb(254, 222, 137);
            btnCancel.HotShineColor = Color.White;
            btnCancel.InnerBorderColor = Color.Black;
            btnCancel.Location = new Point(115, 33);
            btnCancel.Name = "btnCancel";
            btnCancel.NormalBackColor = Color.FromArgb(163, 205, 247);
            btnCancel.OuterBorderColor = Color.White;
            btnCancel.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            btnCancel.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            btnCancel.SelectedSecColor = Color.FromArgb(209, 230, 255);
            btnCancel.Size = new Size(80, 25);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Right;
            btnOk.BackColor = Color.Transparent;
            btnOk.DropDownColor = Color.Black;
            btnOk.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOk.HasDropDown = false;
            btnOk.HotGlowColor = Color.FromArgb(254, 222, 137);
            btnOk.HotShineColor = Color.White;
            btnOk.InnerBorderColor = Color.Black;
            btnOk.Location = new Point(16, 33);
            btnOk.Name = "btnOk";
            btnOk.NormalBackColor = Color.FromArgb(163, 205, 247);
            btnOk.OuterBorderColor = Color.White;
            btnOk.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            btnOk.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            btnOk.SelectedSecColor = Color.FromArgb(209, 230, 255);
            btnOk.Size = new Size(80, 25);
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // frmChartType
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(218, 235, 255);
            CancelButton = btnCancel;
            ClientSize = new Size(203, 65);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(rdbDigital);
            Controls.Add(rdbAnalog);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "frmChartType";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Chart Type";
            Load += new EventHandler(frmChartType_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
