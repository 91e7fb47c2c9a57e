using Syncfusion.Windows.Forms.Tools;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmPreference
    {
        private IContainer components = null;
        private Obsaro.GradientTableLayoutPanel gradientTableLayoutPanel1;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGrdConf;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageColorPrefrnc;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAnunPanelConfig;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private Obsaro.GlassButton rdButnClrConfigData;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSNTP;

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
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGrdConf = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAnunPanelConfig = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageSNTP = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageColorPrefrnc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdButnClrConfigData = new Obsaro.GlassButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv1.Controls.Add(this.tabPageGrdConf);
            this.tabControlAdv1.Controls.Add(this.tabPageAnunPanelConfig);
            this.tabControlAdv1.Controls.Add(this.tabPageSNTP);
            this.tabControlAdv1.Controls.Add(this.tabPageColorPrefrnc);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv1.Location = new System.Drawing.Point(0, 36);
            this.tabControlAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv1.Size = new System.Drawing.Size(964, 443);
            this.tabControlAdv1.TabIndex = 1;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tabControlAdv1.SelectedIndexChanged += new System.EventHandler(this.tabControlAdv1_SelectedIndexChanged);
            // 
            // tabPageGrdConf
            // 
            this.tabPageGrdConf.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageGrdConf.Location = new System.Drawing.Point(0, 33);
            this.tabPageGrdConf.Margin = new System.Windows.Forms.Padding(1);
            this.tabPageGrdConf.Name = "tabPageGrdConf";
            this.tabPageGrdConf.Size = new System.Drawing.Size(964, 410);
            this.tabPageGrdConf.TabIndex = 1;
            this.tabPageGrdConf.Text = "      Table Display Configuration    ";
            this.tabPageGrdConf.ThemesEnabled = false;
            // 
            // tabPageAnunPanelConfig
            // 
            this.tabPageAnunPanelConfig.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageAnunPanelConfig.Location = new System.Drawing.Point(0, 33);
            this.tabPageAnunPanelConfig.Name = "tabPageAnunPanelConfig";
            this.tabPageAnunPanelConfig.Size = new System.Drawing.Size(964, 410);
            this.tabPageAnunPanelConfig.TabEnabled = false;
            this.tabPageAnunPanelConfig.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageAnunPanelConfig.TabIndex = 2;
            this.tabPageAnunPanelConfig.TabVisible = false;
            this.tabPageAnunPanelConfig.Text = "      Annunciator Panel Configuration    ";
            this.tabPageAnunPanelConfig.ThemesEnabled = false;
            // 
            // tabPageSNTP
            // 
            this.tabPageSNTP.Location = new System.Drawing.Point(0, 33);
            this.tabPageSNTP.Name = "tabPageSNTP";
            this.tabPageSNTP.Size = new System.Drawing.Size(964, 410);
            this.tabPageSNTP.TabEnabled = false;
            this.tabPageSNTP.TabIndex = 3;
            this.tabPageSNTP.TabVisible = false;
            this.tabPageSNTP.Text = "       SNTP Client       ";
            this.tabPageSNTP.ThemesEnabled = false;
            // 
            // tabPageColorPrefrnc
            // 
            this.tabPageColorPrefrnc.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageColorPrefrnc.Location = new System.Drawing.Point(0, 33);
            this.tabPageColorPrefrnc.Margin = new System.Windows.Forms.Padding(1);
            this.tabPageColorPrefrnc.Name = "tabPageColorPrefrnc";
            this.tabPageColorPrefrnc.Size = new System.Drawing.Size(964, 410);
            this.tabPageColorPrefrnc.TabIndex = 1;
            this.tabPageColorPrefrnc.Text = "     Language Preference    ";
            this.tabPageColorPrefrnc.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(964, 36);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.rdButnClrConfigData);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(964, 36);
            this.panel1.TabIndex = 0;
            // 
            // rdButnClrConfigData
            // 
            this.rdButnClrConfigData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdButnClrConfigData.BackColor = System.Drawing.Color.Transparent;
            this.rdButnClrConfigData.DropDownColor = System.Drawing.Color.Black;
            this.rdButnClrConfigData.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdButnClrConfigData.HasDropDown = false;
            this.rdButnClrConfigData.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.rdButnClrConfigData.HotShineColor = System.Drawing.Color.White;
            this.rdButnClrConfigData.InnerBorderColor = System.Drawing.Color.Black;
            this.rdButnClrConfigData.Location = new System.Drawing.Point(777, 3);
            this.rdButnClrConfigData.Name = "rdButnClrConfigData";
            this.rdButnClrConfigData.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.rdButnClrConfigData.OuterBorderColor = System.Drawing.Color.White;
            this.rdButnClrConfigData.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.rdButnClrConfigData.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.rdButnClrConfigData.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.rdButnClrConfigData.Size = new System.Drawing.Size(180, 30);
            this.rdButnClrConfigData.TabIndex = 3;
            this.rdButnClrConfigData.Text = "Clear Configuration Data";
            this.rdButnClrConfigData.UseVisualStyleBackColor = false;
            this.rdButnClrConfigData.Visible = false;
            this.rdButnClrConfigData.Click += new System.EventHandler(this.rdButnClrConfigData_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3);
            this.label1.Size = new System.Drawing.Size(123, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "Preferences";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmPreference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(964, 479);
            this.Controls.Add(this.tabControlAdv1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmPreference";
            this.Text = "frmPreference";
            this.Load += new System.EventHandler(this.frmPreference_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
