/*
 * Hosts two frmWidgetConf forms as borderless children filling the tabs of a tab control, one
 * built with IsGoose false and one with true. Switching tabs writes the chosen kind to the static
 * bIsGoose and to the static frmWidgetConf.m_bIsGoose, so both child forms read the kind of the
 * tab shown. Captions of both children are set after theming.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// The widget configuration dialog: the GOOSE (GOOSE) widget layouts on the first tab and
    /// the report (runtime) ones on the second, each a frmWidgetConf. The tab shown sets bIsGoose
    /// and frmWidgetConf.m_bIsGoose, which the data item selection reads.
    /// </summary>
    public class frmWidgetConfigContainer : Form
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tbWidgetConf;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGoose;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabRuntime;
        public frmWidgetConf m_GooseWidgetConf;
        public frmWidgetConf m_RuntimeWidgetConf;
        /// <summary>
        /// Starts true, matching the first tab; as a static it is changed only by tab switches and
        /// is not reset when another container is built.
        /// </summary>
        public static bool bIsGoose = true;

        private GlobalVariables m_GlobalVars;

        public frmWidgetConfigContainer(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            m_RuntimeWidgetConf = AddWidgetConf(tabRuntime, false);
            m_GooseWidgetConf = AddWidgetConf(tabGoose, true);
            GStaticVars.SetTheme(this);
            SetCultureInfo();
        }

        private frmWidgetConf AddWidgetConf(Syncfusion.Windows.Forms.Tools.TabPageAdv page, bool IsGoose)
        {
            frmWidgetConf widgetConf = new frmWidgetConf(m_GlobalVars, IsGoose);
            // TopLevel must be false before a form can be added to another control's Controls
            // collection.
            widgetConf.TopLevel = false;
            widgetConf.FormBorderStyle = FormBorderStyle.None;
            widgetConf.Dock = DockStyle.Fill;
            page.Controls.Add(widgetConf);
            widgetConf.Show();
            return widgetConf;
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
            this.tbWidgetConf = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabGoose = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabRuntime = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.tbWidgetConf)).BeginInit();
            this.tbWidgetConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbWidgetConf
            // 
            this.tbWidgetConf.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tbWidgetConf.BackColor = System.Drawing.Color.AliceBlue;
            this.tbWidgetConf.Controls.Add(this.tabGoose);
            this.tbWidgetConf.Controls.Add(this.tabRuntime);
            this.tbWidgetConf.Dock = DockStyle.Fill;
            this.tbWidgetConf.InactiveTabColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tbWidgetConf.ItemSize = new System.Drawing.Size(100, 28);
            this.tbWidgetConf.Name = "tbWidgetConf";
            this.tbWidgetConf.Size = new System.Drawing.Size(1000, 640);
            this.tbWidgetConf.TabIndex = 0;
            this.tbWidgetConf.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tbWidgetConf.SelectedIndexChanged += new EventHandler(this.tbWidgetConf_SelectedIndexChanged);
            // 
            // tabGoose
            // 
            this.tabGoose.Name = "tabGoose";
            this.tabGoose.TabIndex = 0;
            this.tabGoose.Text = "  GOOSE  ";
            // 
            // tabRuntime
            // 
            this.tabRuntime.Name = "tabRuntime";
            this.tabRuntime.TabIndex = 1;
            this.tabRuntime.Text = "  Report  ";
            // 
            // frmWidgetConfigContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.tbWidgetConf);
            this.Name = "frmWidgetConfigContainer";
            this.ShowIcon = false;
            this.Text = "Widget Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.tbWidgetConf)).EndInit();
            this.tbWidgetConf.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void tbWidgetConf_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the GOOSE tab, index 1 the Report tab.
            bIsGoose = tbWidgetConf.SelectedIndex == 0;
            frmWidgetConf.m_bIsGoose = bIsGoose;
        }

        public void SetCultureInfo()
        {
            m_GooseWidgetConf.SetCultureInfo();
            m_RuntimeWidgetConf.SetCultureInfo();
        }
    }
}
