/*
 * Hosts a grid configuration form and a colour/language form inside tab pages, sets its captions
 * from a language resource file, and offers a button that empties a data folder. The constructor
 * builds the designer controls first, then localizes them, then embeds each child form as a
 * borderless, docked, non-top-level control in its tab. The annunciator tab depends on
 * _frmWidgetConf being assigned from outside the class.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmPreference : Form
    {
        private GlobalVariables _globalVars;
        private frmGridConfig _frmGrdConfObj;
        private frmSelectColor _frmSelectClr;
        /// <summary>
        /// Index 0 and 1 form the confirmation text, 2 its caption, and 3 the completion message.
        /// </summary>
        private string[] msgBoxMsg = new string[4];

        /// <summary>
        /// Must be set before the annunciator tab is selected, because the tab-change handler
        /// dereferences it.
        /// </summary>
        public frmWidgetConfigContainer _frmWidgetConf;

        public frmPreference(GlobalVariables globalVars, string[] messages)
        {

            InitializeComponent();
            _globalVars = globalVars;
            // CopyTo throws if more than four messages are passed; fewer leaves the remaining
            // slots null.
            messages.CopyTo(msgBoxMsg, 0);
            SetCultureInfo();
            _frmGrdConfObj = new frmGridConfig(globalVars);
            _frmGrdConfObj.TopLevel = false;
            _frmGrdConfObj.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _frmGrdConfObj.Dock = System.Windows.Forms.DockStyle.Fill;
            _frmGrdConfObj.Show();
            tabPageGrdConf.Controls.Add(_frmGrdConfObj);

            object mdiParent = this.Parent;
            frmParent frmParentTV = mdiParent as frmParent;
            _frmSelectClr = new frmSelectColor(frmParentTV, _globalVars);
            _frmSelectClr.TopLevel = false;
            _frmSelectClr.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _frmSelectClr.Dock = System.Windows.Forms.DockStyle.Fill;
            _frmSelectClr.Show();
            tabPageColorPrefrnc.Controls.Add(_frmSelectClr);

            tabControlAdv1.SelectedIndex = 0; // initially the selected tab will be first tab i.e. 'Grid Configuration'
            tabControlAdv1.SelectedTab = tabPageGrdConf;
        }

        public void SetCultureInfo()
        {
            try
            {
                string FileName = GStaticVars.GetLanguageResourceFile("frmPreference");
                System.Resources.ResourceManager rm;
                rm = new System.Resources.ResourceManager(FileName, typeof(frmParent).Assembly);
                // The surrounding spaces widen the tab caption, matching the padded designer text.
                this.tabPageGrdConf.Text = "   " + rm.GetString("TableDisplayConfg") + "    ";
                this.rdButnClrConfigData.Text = rm.GetString("ClearConfigData");
                this.label1.Text = rm.GetString("Preferences");
                this.tabPageColorPrefrnc.Text = "   " + rm.GetString("Language") + "    ";
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Needs this form to be hosted inside a frmParent so the whole application can be
        /// relocalized.
        /// </summary>
        public void setCultureGlobal()
        {
            frmParent fp = this.ParentForm as frmParent;
            fp.setAllCultureInfo();
        }

        private void rdButnClrConfigData_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(msgBoxMsg[0] + ".\n" + msgBoxMsg[1], msgBoxMsg[2], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A recursive delete followed by CreateDirectory leaves the folder present but
                // empty, whether or not it existed before.
                if (System.IO.Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850") == true)
                {
                    System.IO.Directory.Delete(GStaticVars.AppDataPath + "\\IEC61850", true);
                }

                System.IO.Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");

                this.Cursor = System.Windows.Forms.Cursors.Default;

                MessageBox.Show(msgBoxMsg[3] + ".", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // The wait cursor is restored here too, so a failed delete or create does not
                // leave it stuck.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                MessageBox.Show(ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the view to the first tab.
        /// </summary>
        public void ClearAll()
        {
            tabControlAdv1.SelectedTab = tabPageGrdConf;
        }

        private void tabControlAdv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the annunciator tab is shown, both widget grids are resized to fit it.
            if (tabControlAdv1.SelectedTab == tabPageAnunPanelConfig)
            {
                _frmWidgetConf.m_GooseWidgetConf.SetGridSize();
                _frmWidgetConf.m_RuntimeWidgetConf.SetGridSize();
            }
        }

        private void frmPreference_Load(object sender, EventArgs e)
        {
        }
    }
}
