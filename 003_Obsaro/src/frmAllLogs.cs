/*
 * Hosts four log views (GOOSE, report, polling and time-aligned) as child forms inside the tabs of
 * a Syncfusion tab control, under a header label. The constructor builds the designer layout,
 * applies localized texts, then creates each child form with the same GlobalVariables instance and
 * embeds it in its tab page. Load disables the non-GOOSE tabs for the base licence types.
 * Switching tabs stops every child's refresh timer, and the public SetCulture, stopTimer and
 * clearAllLogs methods pass one call on to each child, so they rely on the constructor having
 * created all four.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace Obsaro
{
/// <summary>
/// Summary description for frmAllLogs.
/// </summary>
[Serializable]
public class frmAllLogs : Form
{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer container only on an explicit dispose; base.Dispose then disposes
		/// the control tree, which includes the embedded child log forms because they sit in the
		/// tab pages' Controls collections.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so it stays null and this check
				// keeps Dispose from throwing.
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}
    private Obsaro.GradientTableLayoutPanel gradientTableLayoutPanel1;
    private System.Windows.Forms.Label label1;
    private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
    private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2;
    private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv1;
    private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv3;
    private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv4;

    /// <summary>
    /// The same instance is handed to every child log form, so the children share whatever state it
    /// holds.
    /// </summary>
    private GlobalVariables _globalVars;
    /// <summary>
    /// The four child references below are null until the constructor body runs; stopTimer,
    /// SetCulture and clearAllLogs dereference all of them.
    /// </summary>
    private frmGooseLog _frmGooseLogObj;
    private frmRunTimeLog _frmRunTimLogObj;
    private frmReportLog _frmReportLogObj;
    private frmTimeBasedLog _frmTimeBasedLogObj;

    private void InitializeComponent ()
    {
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAdv3 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAdv4 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageAdv1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            // Layout is suspended while properties are set and resumed at the end, so the many
            // size and dock changes cause one layout pass instead of many.
            this.tabControlAdv1.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The add order sets the tab strip order: GOOSE, Report, Time Aligned, Polling. The
            // TabIndex values and control names do not follow this order.
            this.tabControlAdv1.Controls.Add(this.tabPageAdv2);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv3);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv4);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv1);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new System.Drawing.Font("Verdana", 8.25F);
            // This is the same colour as TabPanelBackColor below, so inactive tabs blend into the
            // strip background and only the active tab stands out in AliceBlue.
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(100, 28);
            // The y offset of 36 equals the header panel's height, and the height of 498 plus that
            // 36 gives the client height of 534; Dock Fill recomputes this at run time anyway.
            this.tabControlAdv1.Location = new System.Drawing.Point(0, 36);
            this.tabControlAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv1.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv1.Size = new System.Drawing.Size(999, 498);
            this.tabControlAdv1.TabIndex = 1;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // Wired so that any tab change, whichever tab is chosen, stops the refresh timers of
            // all four child forms.
            this.tabControlAdv1.SelectedIndexChanged += new System.EventHandler(this.tabControlAdv1_SelectedIndexChanged);
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.BackColor = System.Drawing.Color.AliceBlue;
            // Page y of 33 plus height 465 equals 498, the tab control's height, so each page
            // fills the area under the tab strip.
            this.tabPageAdv2.Location = new System.Drawing.Point(0, 33);
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.Size = new System.Drawing.Size(999, 465);
            this.tabPageAdv2.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageAdv2.TabIndex = 1;
            // The leading and trailing spaces widen the tab; SetCultureInfo overwrites this text
            // with the same padding around the localized name.
            this.tabPageAdv2.Text = "      GOOSE Log    ";
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // tabPageAdv3
            // 
            this.tabPageAdv3.Location = new System.Drawing.Point(0, 33);
            this.tabPageAdv3.Name = "tabPageAdv3";
            this.tabPageAdv3.Size = new System.Drawing.Size(999, 465);
            this.tabPageAdv3.TabIndex = 3;
            this.tabPageAdv3.Text = "    Report Log    ";
            this.tabPageAdv3.ThemesEnabled = false;
            // 
            // tabPageAdv4
            // 
            this.tabPageAdv4.Location = new System.Drawing.Point(0, 33);
            this.tabPageAdv4.Name = "tabPageAdv4";
            this.tabPageAdv4.Size = new System.Drawing.Size(999, 465);
            this.tabPageAdv4.TabIndex = 4;
            // Unlike the other pages this title has no space padding, and SetCultureInfo also
            // assigns it without padding.
            this.tabPageAdv4.Text = "Time Aligned View";
            this.tabPageAdv4.ThemesEnabled = false;
            // 
            // tabPageAdv1
            // 
            this.tabPageAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageAdv1.Location = new System.Drawing.Point(0, 33);
            this.tabPageAdv1.Name = "tabPageAdv1";
            this.tabPageAdv1.Size = new System.Drawing.Size(999, 465);
            this.tabPageAdv1.TabIndex = 2;
            this.tabPageAdv1.Text = "     Polling Log    ";
            this.tabPageAdv1.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // The table has one row and one column, so the label fills the only cell and, with
            // Dock Fill, the whole 999 by 36 header.
            this.gradientTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            // Docked to the top so the header keeps its 36-pixel height while the tab control
            // fills the rest.
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(999, 36);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3);
            this.label1.Size = new System.Drawing.Size(999, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "Logging";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmAllLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(999, 534);
            // WinForms docks the last-added control first, so the header panel claims the top edge
            // before the Fill-docked tab control takes the remaining space.
            this.Controls.Add(this.tabControlAdv1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmAllLogs";
            this.Text = "frmAllLogs";
            // Wired here so the licence check in frmAllLogs_Load runs when the form is first
            // shown.
            this.Load += new System.EventHandler(this.frmAllLogs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

    }
			/// <summary>
			/// The steps must run in this order: the designer controls must exist before
			/// SetCultureInfo writes their texts, and _globalVars must be set before the child
			/// forms are built from it.
			/// </summary>
			public frmAllLogs(GlobalVariables globalVars)
			{
				_globalVars = globalVars;
				InitializeComponent();
				SetCultureInfo();
                // The page holding each log form is deliberate: GOOSE goes on tabPageAdv2, polling
                // (run-time) on tabPageAdv1, report on tabPageAdv3, and time-aligned on
                // tabPageAdv4.
                _frmGooseLogObj = new frmGooseLog(_globalVars);
                // A Form must have TopLevel false before it can be added to another control's
                // Controls collection; WinForms throws otherwise.
                _frmGooseLogObj.TopLevel = false;
                _frmGooseLogObj.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _frmGooseLogObj.Dock = System.Windows.Forms.DockStyle.Fill;
                // A non-top-level form starts hidden, so Show is needed for it to appear inside
                // the tab page.
                _frmGooseLogObj.Show();
				this.tabPageAdv2.Controls.Add(_frmGooseLogObj);

                _frmRunTimLogObj = new frmRunTimeLog(_globalVars);
                _frmRunTimLogObj.TopLevel = false;
                _frmRunTimLogObj.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _frmRunTimLogObj.Dock = System.Windows.Forms.DockStyle.Fill;
                _frmRunTimLogObj.Show();
				this.tabPageAdv1.Controls.Add(_frmRunTimLogObj);

                _frmReportLogObj = new frmReportLog(_globalVars);
                _frmReportLogObj.TopLevel = false;
                _frmReportLogObj.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _frmReportLogObj.Dock = System.Windows.Forms.DockStyle.Fill;
                _frmReportLogObj.Show();
				this.tabPageAdv3.Controls.Add(_frmReportLogObj);

                _frmTimeBasedLogObj = new frmTimeBasedLog(_globalVars);
                _frmTimeBasedLogObj.TopLevel = false;
                _frmTimeBasedLogObj.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _frmTimeBasedLogObj.Dock = System.Windows.Forms.DockStyle.Fill;
                _frmTimeBasedLogObj.Show();
                this.tabPageAdv4.Controls.Add(_frmTimeBasedLogObj);    
			}

    //to set culture for this form
    public void SetCultureInfo()
    {
        try
        {
            // Looks up the resource base name for the "frmviewLog" key and reads it from the
            // assembly that holds frmParent, so the resources must be embedded there.
            String languageFile = GStaticVars.GetLanguageResourceFile("frmviewLog");
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(languageFile, typeof(frmParent).Assembly);

            // If a key is missing GetString returns null, so the label goes blank; in the
            // concatenations below null becomes an empty string, leaving a tab of only spaces.
            label1.Text = rm.GetString("Logging");
            // The padding matches the designer texts so the tab widths stay the same after
            // localization.
            tabPageAdv2.Text = "      " + rm.GetString("GOOSELog") + "    ";
            tabPageAdv3.Text = "    " + rm.GetString("RptLog") + "    ";
            tabPageAdv4.Text = rm.GetString("String12");
            tabPageAdv1.Text = "     " + rm.GetString("String13")+ "    ";
        }
        catch { }
    }

   
		 /// <summary>
		 /// Refreshes only the embedded forms' texts; this form's own header and tab titles change
		 /// only through SetCultureInfo. The time-aligned form exposes its method as setCultureInfo
		 /// in lower camel case.
		 /// </summary>
		 public void SetCulture()
        {
			try
			{
                // The calls run in sequence, so an exception from one child skips the rest; it is
                // logged with its message and stack trace separated by a tab.
                _frmGooseLogObj.SetCultureInfo();
                _frmReportLogObj.SetCultureInfo();
                _frmRunTimLogObj.SetCultureInfo();
                _frmTimeBasedLogObj.setCultureInfo();
            }
			catch(Exception e)
			{
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
			}
        }

    private void frmAllLogs_Load(object sender, EventArgs e)
    {
        // Only the GOOSE tab (tabPageAdv2) stays usable on base and base-concurrent licences. This
        // runs at Load, so the licence type is read when the form first shows, not when it is
        // constructed.
        if((LicenseMan.LicenseKey.LicType == LicenseMan.License.Base) || (LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent))
        {
            // TabEnabled false keeps the tab in the strip but stops it from being selected, so the
            // polling, report and time-aligned views stay unreachable.
            this.tabPageAdv4.TabEnabled = false;
            this.tabPageAdv3.TabEnabled = false;
            this.tabPageAdv1.TabEnabled = false;
        }
    }
    //this method will stop any existing timer in any of the child log forms
    public void stopTimer()
    {
        // All four timers are stopped regardless of which tab is showing; an exception stops the
        // sequence at that child and is discarded, so later timers keep running.
        try
        {
            _frmGooseLogObj.refreshTimer.Stop();
            _frmReportLogObj.refreshTimer.Stop();
                _frmRunTimLogObj.refreshTimer.Stop();
                _frmTimeBasedLogObj.refreshTimer.Stop();
        }
        catch { }
    }
    //this method stops any existing timers in any of the child log forms
    public void tabControlAdv1_SelectedIndexChanged(Object sender, EventArgs e)
    {
        // Nothing in this form restarts the timers after a tab change.
        stopTimer();
    }

    //this method clears all view logs
    public void clearAllLogs()
    {
        // Calls each child's clear handler directly with null sender and arguments, so those
        // handlers must not use either; the time-aligned form's handler is named
        // btnClearLog_Click. With no try block, an exception here skips the remaining children and
        // reaches the caller.
        _frmGooseLogObj.Clear_Click(null,null);
        _frmReportLogObj.Clear_Click(null,null);
        _frmRunTimLogObj.Clear_Click(null,null);
        _frmTimeBasedLogObj.btnClearLog_Click(null, null);
    }
}
}
