namespace Obsaro
{
    partial class frmAnnunciatorContainer
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnnunciatorContainer));
            this.tbWindgetConf = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabAnnunciatorConfig = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabAnnunciatorPanel = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.tbWindgetConf)).BeginInit();
            this.tbWindgetConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbWindgetConf
            // 
            this.tbWindgetConf.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tbWindgetConf.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWindgetConf.BackColor = System.Drawing.Color.AliceBlue;
            this.tbWindgetConf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWindgetConf.Controls.Add(this.tabAnnunciatorConfig);
            this.tbWindgetConf.Controls.Add(this.tabAnnunciatorPanel);
            this.tbWindgetConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWindgetConf.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tbWindgetConf.FocusOnTabClick = false;
            this.tbWindgetConf.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWindgetConf.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tbWindgetConf.ItemSize = new System.Drawing.Size(58, 28);
            this.tbWindgetConf.Location = new System.Drawing.Point(0, 0);
            this.tbWindgetConf.Margin = new System.Windows.Forms.Padding(0);
            this.tbWindgetConf.Name = "tbWindgetConf";
            this.tbWindgetConf.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tbWindgetConf.Padding = new System.Drawing.Point(6, 6);
            this.tbWindgetConf.Size = new System.Drawing.Size(629, 658);
            this.tbWindgetConf.TabIndex = 3;
            this.tbWindgetConf.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tbWindgetConf.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tbWindgetConf.SelectedIndexChanged += new System.EventHandler(this.tbWindgetConf_SelectedIndexChanged);
            // 
            // tabAnnunciatorConfig
            // 
            this.tabAnnunciatorConfig.Location = new System.Drawing.Point(0, 33);
            this.tabAnnunciatorConfig.Name = "tabAnnunciatorConfig";
            this.tabAnnunciatorConfig.Size = new System.Drawing.Size(629, 625);
            this.tabAnnunciatorConfig.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabAnnunciatorConfig.TabIndex = 2;
            this.tabAnnunciatorConfig.Text = "Annunciator Configuration";
            this.tabAnnunciatorConfig.ThemesEnabled = false;
            // 
            // tabAnnunciatorPanel
            // 
            this.tabAnnunciatorPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.tabAnnunciatorPanel.Location = new System.Drawing.Point(0, 33);
            this.tabAnnunciatorPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tabAnnunciatorPanel.Name = "tabAnnunciatorPanel";
            this.tabAnnunciatorPanel.Size = new System.Drawing.Size(629, 625);
            this.tabAnnunciatorPanel.TabIndex = 1;
            this.tabAnnunciatorPanel.Text = "     Annunciator Panel     ";
            this.tabAnnunciatorPanel.ThemesEnabled = false;
            // 
            // frmAnnunciatorContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 658);
            this.Controls.Add(this.tbWindgetConf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAnnunciatorContainer";
            this.ShowInTaskbar = false;
            this.Text = "Widget Config";
            this.Load += new System.EventHandler(this.frmWidgetConfigContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbWindgetConf)).EndInit();
            this.tbWindgetConf.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tbWindgetConf;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAnnunciatorPanel;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAnnunciatorConfig;
    }
}
