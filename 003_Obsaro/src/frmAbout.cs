/*
 * Shows the product name, version and GStaticVars.AppDataPath in three stacked labels over a
 * gradient panel, with the fourth row taking the remaining space.
 */
namespace Obsaro
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The About page of the Help tab (also shown on its own from the menu): program name,
    /// version and the folders the program uses.
    /// </summary>
    public class frmAbout : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblDataPath;

        public frmAbout()
        {
            InitializeComponent();
            // The labels exist only after InitializeComponent, so this order matters; the texts
            // are read once here and not refreshed while the form stays open.
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
            lblDataPath.Text = "Application data: " + GStaticVars.AppDataPath;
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
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDataPath = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblProduct, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblVersion, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblDataPath, 0, 2);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 4;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblProduct
            // 
            this.lblProduct.BackColor = Color.Transparent;
            this.lblProduct.Dock = DockStyle.Fill;
            this.lblProduct.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblProduct.ForeColor = Color.RoyalBlue;
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = Color.Transparent;
            this.lblVersion.Dock = DockStyle.Fill;
            this.lblVersion.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDataPath
            // 
            this.lblDataPath.BackColor = Color.Transparent;
            this.lblDataPath.Dock = DockStyle.Fill;
            this.lblDataPath.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDataPath.Name = "lblDataPath";
            this.lblDataPath.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 200);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
