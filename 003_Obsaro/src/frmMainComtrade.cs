/*
 * Hosts two child forms on one tab control: a COMTRADE configuration form and a COMTRADE viewer
 * form, each embedded as a borderless, non-top-level form docked to fill its tab page. The
 * constructor builds both, but shows only the configuration form; the viewer is first shown when
 * its tab paints. The pop-out button moves the same viewer instance between the tab and a separate
 * maximized window, choosing the direction by the button's current text. ClearAll resets the
 * configuration form and swaps the viewer for a new instance, and Load disables both tabs for Base
 * and BaseConcurrent licenses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.Data;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Main form containing tab pages for COMTRADE configuration and the COMTRADE viewer.
    /// </summary>
    public class frmMainComtrade : Form
    {
        //Private variable declaration
        GlobalVariables _globalVars;
        ///<summary>frmComTradeConfig, Child form, to be opened inside the configuration tab page.</summary>
        private frmComTradeConfig _frmComtradeConfig;
        /// <summary>
        /// Viewer form shared by the tab, the pop-out window and ClearAll; it can be replaced by a
        /// new instance in clearComtradeViewer and on pop-in after the window was closed.
        /// </summary>
        private Comtrade.frmMain _frmComtradeMain;
        /// <summary>
        /// Becomes true on the viewer tab's first Paint so that handler calls Show only once; it is
        /// never reset.
        /// </summary>
        bool _SelectSeriesFrm = false;
        private System.ComponentModel.IContainer components;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblMainComtrde;
        private TabControlAdv mainTab;
        private TabPageAdv tabPageComtradeConfig;
        private System.Windows.Forms.Panel panel1;
        private CheckBox chckBoxNewWndow;
        private GlassButton btnPopOut;
        private TabPageAdv tabPageComtradeViewr;
        ApplicationContainer appCntr;
        /// <summary>
        /// Release any resources used by components being disposed.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top strip docked to the top, with the title label on the left and the pop-out
        /// button plus a hidden checkbox on the right in a 50/50 table, and the tab control filling
        /// the rest. It also wires the viewer tab's Paint and SizeChanged handlers and the form's
        /// Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainTab = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageComtradeConfig = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblMainComtrde = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPopOut = new Obsaro.GlassButton();
            this.chckBoxNewWndow = new System.Windows.Forms.CheckBox();
            this.tabPageComtradeViewr = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.mainTab)).BeginInit();
            this.mainTab.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTab
            // 
            this.mainTab.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.mainTab.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.mainTab.BackColor = System.Drawing.Color.AliceBlue;
            this.mainTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mainTab.Controls.Add(this.tabPageComtradeConfig);
            this.mainTab.Controls.Add(this.tabPageComtradeViewr);
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.mainTab.FocusOnTabClick = false;
            this.mainTab.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainTab.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.mainTab.ItemSize = new System.Drawing.Size(100, 28);
            this.mainTab.Location = new System.Drawing.Point(0, 36);
            this.mainTab.Margin = new System.Windows.Forms.Padding(0);
            this.mainTab.Name = "mainTab";
            this.mainTab.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.mainTab.Padding = new System.Drawing.Point(6, 6);
            this.mainTab.ReservedSpace = 2;
            this.mainTab.Size = new System.Drawing.Size(1072, 472);
            this.mainTab.TabIndex = 1;
            this.mainTab.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.mainTab.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tabPageComtradeConfig
            // 
            this.tabPageComtradeConfig.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageComtradeConfig.Location = new System.Drawing.Point(0, 33);
            this.tabPageComtradeConfig.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageComtradeConfig.Name = "tabPageComtradeConfig";
            this.tabPageComtradeConfig.Size = new System.Drawing.Size(1072, 439);
            this.tabPageComtradeConfig.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageComtradeConfig.TabIndex = 1;
            this.tabPageComtradeConfig.Text = "    COMTRADE Configuration    ";
            this.tabPageComtradeConfig.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblMainComtrde, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(1072, 36);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // lblMainComtrde
            // 
            this.lblMainComtrde.AutoSize = true;
            this.lblMainComtrde.BackColor = System.Drawing.Color.Transparent;
            this.lblMainComtrde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMainComtrde.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainComtrde.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblMainComtrde.Location = new System.Drawing.Point(0, 0);
            this.lblMainComtrde.Margin = new System.Windows.Forms.Padding(0);
            this.lblMainComtrde.Name = "lblMainComtrde";
            this.lblMainComtrde.Padding = new System.Windows.Forms.Padding(3);
            this.lblMainComtrde.Size = new System.Drawing.Size(536, 36);
            this.lblMainComtrde.TabIndex = 0;
            this.lblMainComtrde.Text = "COMTRADE";
            this.lblMainComtrde.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnPopOut);
            this.panel1.Controls.Add(this.chckBoxNewWndow);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(536, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(536, 36);
            this.panel1.TabIndex = 1;
            // 
            // btnPopOut
            // 
            this.btnPopOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPopOut.BackColor = System.Drawing.Color.Transparent;
            this.btnPopOut.DropDownColor = System.Drawing.Color.Black;
            this.btnPopOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPopOut.HasDropDown = false;
            this.btnPopOut.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnPopOut.HotShineColor = System.Drawing.Color.White;
            this.btnPopOut.InnerBorderColor = System.Drawing.Color.Black;
            this.btnPopOut.Location = new System.Drawing.Point(359, 3);
            this.btnPopOut.Name = "btnPopOut";
            this.btnPopOut.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnPopOut.OuterBorderColor = System.Drawing.Color.White;
            this.btnPopOut.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnPopOut.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnPopOut.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnPopOut.Size = new System.Drawing.Size(174, 30);
            this.btnPopOut.TabIndex = 1;
            this.btnPopOut.Text = "COMTRADE Viewer Pop-out";
            this.btnPopOut.UseVisualStyleBackColor = true;
            this.btnPopOut.Click += new System.EventHandler(this.btnPopOut_Click);
            // 
            // chckBoxNewWndow
            // 
            this.chckBoxNewWndow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chckBoxNewWndow.AutoSize = true;
            this.chckBoxNewWndow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxNewWndow.ForeColor = System.Drawing.Color.RoyalBlue;
            this.chckBoxNewWndow.Location = new System.Drawing.Point(545, 12);
            this.chckBoxNewWndow.Name = "chckBoxNewWndow";
            this.chckBoxNewWndow.Size = new System.Drawing.Size(256, 17);
            this.chckBoxNewWndow.TabIndex = 0;
            this.chckBoxNewWndow.Text = "Open COMTRADE Viewer in new window";
            this.chckBoxNewWndow.UseVisualStyleBackColor = true;
            this.chckBoxNewWndow.Visible = false;
            this.chckBoxNewWndow.CheckedChanged += new System.EventHandler(this.chckBoxNewWndow_CheckedChanged);
            // 
            // tabPageComtradeViewr
            // 
            this.tabPageComtradeViewr.AutoScroll = true;
            this.tabPageComtradeViewr.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageComtradeViewr.Location = new System.Drawing.Point(0, 33);
            this.tabPageComtradeViewr.Name = "tabPageComtradeViewr";
            this.tabPageComtradeViewr.Size = new System.Drawing.Size(1072, 439);
            this.tabPageComtradeViewr.TabIndex = 1;
            this.tabPageComtradeViewr.Text = "    COMTRADE Viewer    ";
            this.tabPageComtradeViewr.ThemesEnabled = false;
            this.tabPageComtradeViewr.Paint += new System.Windows.Forms.PaintEventHandler(tabPageComtradeViewr_Paint);
            this.tabPageComtradeViewr.SizeChanged += new System.EventHandler(tabPageComtradeViewr_SizeChanged);
            // 
            // frmMainComtrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 508);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmMainComtrade";
            this.Text = "frmMainComtrade";
            this.Load += new EventHandler(frmMainComtrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainTab)).EndInit();
            this.mainTab.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// frmMainComtrade Constructor, hosts the COMTRADE configuration and viewer forms
        /// </summary>
        /// <param name="globalVars">GlobalVariables, Common variables passed to all forms.</param>
        public frmMainComtrade(GlobalVariables globalVars)
        {
            // Any failure is only logged, so the form can still open with one or both child forms
            // never created.
            try
            {
                _globalVars = globalVars;
                InitializeComponent();
                // Runs after InitializeComponent because it overwrites the texts the designer code
                // sets.
                setCultureInfo();
                //Setting frmComTradeConfig child form as first tab page.

                _frmComtradeConfig = new frmComTradeConfig(_globalVars);
                // A form must be non-top-level before it can be added to another control's
                // Controls collection; WinForms rejects adding a top-level form.
                _frmComtradeConfig.TopLevel = false;
                _frmComtradeConfig.FormBorderStyle = FormBorderStyle.None;
                _frmComtradeConfig.Dock = DockStyle.Fill;
                // Only the configuration form is shown here; the viewer stays hidden until
                // tabPageComtradeViewr_Paint shows it.
                _frmComtradeConfig.Show();
                this.tabPageComtradeConfig.Controls.Add(_frmComtradeConfig);

                _frmComtradeMain = new Comtrade.frmMain(GStaticVars.AppDataPath, GStaticVars.sSelectedLanguageVal);
                _frmComtradeMain.TopLevel = false;
                _frmComtradeMain.FormBorderStyle = FormBorderStyle.None;
                _frmComtradeMain.Dock = DockStyle.Fill;
                this.tabPageComtradeViewr.Controls.Add(_frmComtradeMain);
                // Opens on the configuration tab.
                this.mainTab.SelectedIndex = 0;

            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }

        /// <summary>
        /// Disposes the current viewer and embeds a fresh one with the same path and language
        /// arguments as the constructor. Disposing a control also detaches it from its parent, so
        /// the old form leaves the tab's Controls.
        /// </summary>
        private void clearComtradeViewer()
        {
            try
            {
                if (this._frmComtradeMain != null)
                {
                    this._frmComtradeMain.Dispose();
                }
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            System.Threading.Thread.Sleep(2);
            // create new viewer form
            _frmComtradeMain = new Comtrade.frmMain(GStaticVars.AppDataPath, GStaticVars.sSelectedLanguageVal);
            _frmComtradeMain.TopLevel = false;
            _frmComtradeMain.FormBorderStyle = FormBorderStyle.None;
            _frmComtradeMain.Dock = DockStyle.Fill;
            this.tabPageComtradeViewr.Controls.Add(_frmComtradeMain);
            // Pop-out hides this tab, so it is made visible again along with the new viewer.
            this.tabPageComtradeViewr.TabVisible = true;
            this._frmComtradeMain.Show();
        }
        public void setCultureInfo()
        {
            try
            {
                // The resource base name comes from the selected language. Each text below falls
                // back to its English literal when the resource string is empty, except the button
                // text, which has no fallback.
                string assemblyFormName = GStaticVars.GetLanguageResourceFile("frmMainComtrade");
                ResourceManager resEnglish = new ResourceManager(assemblyFormName, typeof(frmMainComtrade).Assembly);
                this.btnPopOut.Text = resEnglish.GetString("String1");
                this.chckBoxNewWndow.Text = (resEnglish.GetString("newwindow") != "") ? resEnglish.GetString("newwindow") : "Open COMTRADE Viewer in new window";
                // With an empty "config" string the tab reads four spaces plus "COMTRADE
                // Configuration    ", keeping the padding the designer text uses.
                this.tabPageComtradeConfig.Text = "    " + ((resEnglish.GetString("config") != "") ? resEnglish.GetString("config") : "COMTRADE Configuration    ");
                this.tabPageComtradeViewr.Text = "    " + ((resEnglish.GetString("viewer") != "") ? resEnglish.GetString("viewer") : "COMTRADE Viewer    ");
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }
        void tabPageComtradeViewr_Paint(object sender, PaintEventArgs e)
        {

            // Defers the viewer's first Show until its tab actually paints, and does it only once.
            if (!this._SelectSeriesFrm)
            {
                _SelectSeriesFrm = true;
                _frmComtradeMain.Show();
            }
        }
        public void FillIEDDetails(IED ied)
        {
        }

        /// <summary>
        /// Both steps share one try, so if clearing the configuration form throws, the viewer is
        /// not recreated.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                this._frmComtradeConfig.ClearAll();
                clearComtradeViewer();
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }

        private void setToolTips()
        {
            // Delays are in milliseconds: 1 s before showing, 5 s visible, 0.5 s between tips.
            // Each call creates a new ToolTip.
            ToolTip toolTip1 = new System.Windows.Forms.ToolTip()
            {
                UseFading = true, //Tool tip will Fade while closing
                UseAnimation = true, //Tool tip will slide while closing
                IsBalloon = true,
                ShowAlways = true,
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500
            };
            toolTip1.SetToolTip(btnPopOut, "PopOut: Open COMTRADE viewer in a new window.\nPopIn: Adds COMTRADE viewer back again to tab");
        }
        private void frmMainComtrade_Load(object sender, EventArgs e)
        {
            if (GStaticVars.sSelectedLanguageVal == "EN") //Change Tool tips to English, there are not tool tip support for other languages
                setToolTips();

            #region License Management
            // Base and BaseConcurrent licenses disable both tabs. The pop-out button in the top
            // strip is not touched by this check.
            if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
            {
                mainTab.TabPages[0].TabEnabled = mainTab.TabPages[1].TabEnabled = false;
            }
            #endregion
        }
        private void chckBoxNewWndow_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void tabPageComtradeViewr_SizeChanged(object sender, EventArgs e)
        {
            // The checkbox starts unchecked and is hidden, so this branch runs on every resize
            // unless Checked is set to true.
            if (!this.chckBoxNewWndow.Checked)
            {
                // Guards against calling Show on a form that is being or has been disposed, which
                // would throw ObjectDisposedException.
                if (!this.Disposing)
                {
                    //Show the viewer form only if form is not disposing
                    if (_frmComtradeMain != null && !_frmComtradeMain.IsDisposed)
                        this._frmComtradeMain.Show();
                }
            }
        }

        private void btnPopOut_Click(object sender, EventArgs e)
        {
            try
            {
                // Chooses the direction by comparing the button text with this English literal.
                // Any other text, including a localized one from setCultureInfo, takes the pop-in
                // branch.
                if (this.btnPopOut.Text == "COMTRADE Viewer Pop-out")
                {
                    this.btnPopOut.Text = "COMTRADE Viewer Pop-in";
                    this.tabPageComtradeViewr.TabVisible = false;
                    // The viewer is hidden and removed from the tab page before it becomes
                    // top-level, so it is no longer a child control when it turns into its own
                    // window.
                    this._frmComtradeMain.Hide();
                    this.tabPageComtradeViewr.Controls.Remove(_frmComtradeMain);
                    this._frmComtradeMain.TopLevel = true; // create it as a top level form
                    this._frmComtradeMain.WindowState = FormWindowState.Maximized;
                    this._frmComtradeMain.FormBorderStyle = FormBorderStyle.Sizable; // update the form border style
                    this._frmComtradeMain.Dock = DockStyle.None;// undock it.
                }
                else
                {
                    try
                    {
                        // Closing the popped-out window disposes the form, so pop-in builds a new
                        // viewer instead of re-adding a disposed one.
                        if (this._frmComtradeMain.IsDisposed)
                        {
                            _frmComtradeMain = new Comtrade.frmMain(GStaticVars.AppDataPath, GStaticVars.sSelectedLanguageVal);
                        }
                    }
                    catch (Exception exs)
                    {
                        LogUtils.Instance.WriteToLog(exs.Message + "\t" + exs.StackTrace);
                    }
                    // Reverses the pop-out settings. WindowState goes back to Normal so the
                    // maximized state does not carry into the docked child.
                    this._frmComtradeMain.TopLevel = false;
                    this._frmComtradeMain.FormBorderStyle = FormBorderStyle.None;
                    this._frmComtradeMain.Dock = DockStyle.Fill;
                    this._frmComtradeMain.WindowState = FormWindowState.Normal;
                    // change tab page
                    this.tabPageComtradeViewr.Controls.Add(_frmComtradeMain);
                    this.tabPageComtradeViewr.TabVisible = true;
                    // change button text
                    this.btnPopOut.Text = "COMTRADE Viewer Pop-out";
                }
                // refresh all things now
                this._frmComtradeMain.Show();
                // Both branches end here, so the viewer is shown, RedrawCntrls is called on it and
                // it is repainted whether it is now in the tab or in its own window.
                this._frmComtradeMain.RedrawCntrls();
                this._frmComtradeMain.Invalidate();
            }
            catch (Exception en)
            {
                LogUtils.Instance.WriteToLog(en.Message + "\t" + en.StackTrace);
            }
        }
    }
}
