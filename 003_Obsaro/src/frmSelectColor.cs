/*
 * A preferences dialog that lets the user pick the interface language, apply one of ten colour
 * themes and toggle whether .gsx2 and .gcx2 files are associated with the running executable. The
 * constructor restores the stored language through SetCultureInfo and mirrors the current
 * associations into two check boxes, while the bLoadingTime flag keeps the association handlers
 * from writing to the registry during that setup. Language radio buttons and theme picture boxes
 * each persist their choice through the application settings and update static state in
 * GStaticVars as soon as they change, so the Save button only sets DialogResult.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Obsaro
{
    public partial class frmSelectColor : System.Windows.Forms.Form
    {
        #region Data Member
        GlobalVariables m_GlobalVars;
        frmParent m_ParentForm;
        ThemeHelper m_ThemeHelper = new ThemeHelper();
        /// <summary>
        /// One tooltip instance shared by all theme boxes; each MouseEnter rebinds its text for the
        /// box under the mouse.
        /// </summary>
        System.Windows.Forms.ToolTip m_ToolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Two-letter code of the current language (EN, SP, PG or FR), public so code holding the
        /// form can read it.
        /// </summary>
        public string m_sSelectedLanguage = "EN";
        /// <summary>
        /// Stays false until the constructor ends, whether or not it threw; while false the
        /// association check boxes ignore CheckedChanged, so ticking them to mirror the registry
        /// does not register the extensions again.
        /// </summary>
        bool bLoadingTime;
        #endregion

        public frmSelectColor(frmParent ParentForm, GlobalVariables globalVars)
        {
            try
            {
                // Assigned before SetCultureInfo runs, because checking a non-English button there
                // raises that button's CheckedChanged handler, which writes through m_GlobalVars.
                m_GlobalVars = globalVars;
                InitializeComponent();
                m_ParentForm = ParentForm;

                GStaticVars.SetTheme(this);

                // A null or empty stored language falls back to English.
                string tempcultureName = GStaticVars.sSelectedLanguageVal;
                if (tempcultureName == null || tempcultureName.Length == 0)
                    tempcultureName = "EN";
                // Example with SP: checking rdbSpanish unchecks rdbEnglish (whose handler ignores
                // the uncheck) and runs rdbSpanish_CheckedChanged, which persists SP and calls
                // SetCultureInfo again; that inner call finds the button already checked, raises
                // no event and loads the labels, then the outer call loads them once more.
                SetCultureInfo(tempcultureName);

                // Only a return value of 1 ticks a box; any other result leaves it unticked as
                // InitializeComponent set it.
                if (RegistryEdit.IsAssociatedExtension(".gsx2") == 1)
                    ckbAsociateGsx.Checked = true;
                if (RegistryEdit.IsAssociatedExtension(".gcx2") == 1)
                    ckbAsociateGcx.Checked = true;
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and swallowed, so the form still opens with
                // whatever state was reached.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            bLoadingTime = true;
        }

        /// <summary>
        /// Maps a language code to a resource base name and a GStaticVars.Langauge index (EN 0, SP
        /// 1, PG 2, FR 3), checks the matching radio button, then relabels the controls, hidden
        /// ones included, from that resource set.
        /// </summary>
        private void SetCultureInfo(string Value)
        {
            try
            {
                string xCultureString = "";
                m_sSelectedLanguage = Value;
                if (Value == "EN")
                {
                    xCultureString = "Obsaro.LangaugeResource.frmThemeSelection.English";
                    rdbEnglish.Checked = true;
                    GStaticVars.Langauge = 0;
                }
                else if (Value == "SP")
                {
                    xCultureString = "Obsaro.LangaugeResource.frmThemeSelection.Spanish";
                    rdbSpanish.Checked = true;
                    GStaticVars.Langauge = 1;
                }
                else if (Value == "PG")
                {
                    xCultureString = "Obsaro.LangaugeResource.frmThemeSelection.Portuguese";
                    rdbProtuguese.Checked = true;
                    GStaticVars.Langauge = 2;
                }
                else if (Value == "FR")
                {
                    xCultureString = "Obsaro.LangaugeResource.frmThemeSelection.French";
                    rdbFrench.Checked = true;
                    GStaticVars.Langauge = 3;
                }
                else
                {
                    // Any unrecognised code is handled as English.
                    xCultureString = "Obsaro.LangaugeResource.frmThemeSelection.English";
                    rdbEnglish.Checked = true;
                    GStaticVars.Langauge = 0;
                }

                // Resources are looked up in the assembly that holds frmParent; if the named set
                // is missing, the first GetString throws, the catch logs it and every label keeps
                // its previous text.
                ResourceManager r = new ResourceManager(xCultureString, typeof(Obsaro.frmParent).Assembly);
                rdbEnglish.Text = r.GetString("Englishe");
                rdbSpanish.Text = r.GetString("Spanishs");
                rdbProtuguese.Text = r.GetString("Portuguesep");
                rdbFrench.Text = r.GetString("Frenchf");
                label1.Text = r.GetString("String");
                label2.Text = r.GetString("String1");
                ckbAsociateGsx.Text = r.GetString("String2");
                ckbAsociateGcx.Text = r.GetString("String3");
                label5.Text = r.GetString("String4");
                label3.Text = r.GetString("String5");
                btnClose.Text = r.GetString("String8");
                lblNote.Text = r.GetString("String9");
                this.Text = r.GetString("String7");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Each theme handler restyles the parent form, stores the style as the Theme setting,
        /// records it in GStaticVars.themeStyle and then restyles this dialog; the ten handlers
        /// differ only in the ThemeStyles member, and their picture boxes start hidden in
        /// InitializeComponent.
        /// </summary>
        private void pctBxBlack_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Black);
            // The enum is cast to int before ToString, so the stored setting is the style's
            // number, not its name.
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Black).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Black;
            GStaticVars.SetTheme(this);
        }

        private void pctBxSkyBlue_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.SkyBlue);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.SkyBlue).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.SkyBlue;
            GStaticVars.SetTheme(this);
        }

        private void pctBxGreen_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Green);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Green).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Green;
            GStaticVars.SetTheme(this);
        }

        private void pctBxMetal_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Metalic);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Metalic).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Metalic;
            GStaticVars.SetTheme(this);
        }

        private void pctBxBrown_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Brown);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Brown).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Brown;
            GStaticVars.SetTheme(this);
        }

        private void pctBxRose_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Rose);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Rose).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Rose;
            GStaticVars.SetTheme(this);
        }

        private void pctBxGold_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Gold);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Gold).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Gold;
            GStaticVars.SetTheme(this);
        }

        private void pctBxViolet_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Violet);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Violet).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Violet;
            GStaticVars.SetTheme(this);
        }

        private void pctBxBlue_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Blue);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Blue).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Blue;
            GStaticVars.SetTheme(this);
        }

        private void pctBxSilver_Click(object sender, EventArgs e)
        {
            m_ThemeHelper.SetTheme(m_ParentForm, ThemeHelper.ThemeStyles.Silver);
            m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Theme, ((int)ThemeHelper.ThemeStyles.Silver).ToString());
            GStaticVars.themeStyle = ThemeHelper.ThemeStyles.Silver;
            GStaticVars.SetTheme(this);
        }

        /// <summary>
        /// Shared MouseEnter handler for all ten theme boxes; the tooltip text is the box's Tag,
        /// which InitializeComponent sets on every one of them.
        /// </summary>
        private void pctBxBlue_MouseEnter(object sender, EventArgs e)
        {
            m_ToolTip.SetToolTip(sender as Control, (sender as Control).Tag.ToString());
        }

        /// <summary>
        /// Ignored until construction ends; afterwards a tick registers .gsx2 under ObsaroGsx2 with
        /// the icon beside the executable and the executable as opener, an untick removes the
        /// association, and either way an Info entry is logged.
        /// </summary>
        private void ckbAsociateGsx_CheckedChanged(object sender, EventArgs e)
        {
            if (!bLoadingTime)
                return;

            if (ckbAsociateGsx.Checked)
            {
                RegistryEdit.AssociateFileExtension(".gsx2", "ObsaroGsx2", "Obsaro GOOSE 3 Configurator", Application.StartupPath + "\\gsx2File.ico", Application.ExecutablePath, "");

                m_GlobalVars._ApplicationLog.AddNewLog("Preferences", "Associate the gsx2 file with GOOSE3", AppLog.LogTypes.Info);
            }
            else
            {
                RegistryEdit.DeAssociateFileExtension(".gsx2");

                m_GlobalVars._ApplicationLog.AddNewLog("Preferences", "Deassociate the gsx2 file with GOOSE3", AppLog.LogTypes.Info);
            }
        }

        /// <summary>
        /// Same flow as the gsx2 handler, for .gcx2 with its own ProgID and icon file.
        /// </summary>
        private void ckbAsociateGcx_CheckedChanged(object sender, EventArgs e)
        {
            if (!bLoadingTime)
                return;

            if (ckbAsociateGcx.Checked)
            {
                RegistryEdit.AssociateFileExtension(".gcx2", "ObsaroGcx2", "Obsaro GOOSE 3 Configurator", Application.StartupPath + "\\gcx2File.ico", Application.ExecutablePath, "");

                m_GlobalVars._ApplicationLog.AddNewLog("Preferences", "Associate the gcx2 file with GOOSE3", AppLog.LogTypes.Info);
            }
            else
            {
                RegistryEdit.DeAssociateFileExtension(".gcx2");

                m_GlobalVars._ApplicationLog.AddNewLog("Preferences", "Deassociate the gcx2 file with GOOSE3", AppLog.LogTypes.Info);
            }
        }

        /// <summary>
        /// Unchecking a radio button also raises CheckedChanged, so each language handler acts only
        /// for the button that became checked: it stores the index and code in GStaticVars,
        /// persists the code as the Language setting and relabels the form.
        /// </summary>
        private void rdbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbEnglish.Checked)
            {
                GStaticVars.Langauge = 0;
                m_sSelectedLanguage = "EN";
                GStaticVars.sSelectedLanguageVal = "EN";
                m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Language, m_sSelectedLanguage);
                // SetCultureInfo checks rdbEnglish again, but it is already checked, so no further
                // event fires and the recursion stops here.
                SetCultureInfo("EN");
            }
        }

        /// <summary>
        /// Same steps as English, with index 1 and code SP.
        /// </summary>
        private void rdbSpanish_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbSpanish.Checked)
            {
                GStaticVars.Langauge = 1;
                m_sSelectedLanguage = "SP";
                GStaticVars.sSelectedLanguageVal = "SP";
                m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Language, m_sSelectedLanguage);
                SetCultureInfo("SP");
            }
        }

        /// <summary>
        /// Same steps with index 2 and code PG.
        /// </summary>
        private void rdbProtuguese_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbProtuguese.Checked)
            {
                GStaticVars.Langauge = 2;
                GStaticVars.sSelectedLanguageVal = "PG";
                m_sSelectedLanguage = "PG";
                m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Language, m_sSelectedLanguage);
                SetCultureInfo("PG");
            }
        }

        /// <summary>
        /// Same steps with index 3 and code FR.
        /// </summary>
        private void rdbFrench_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbFrench.Checked)
            {
                GStaticVars.Langauge = 3;
                m_sSelectedLanguage = "FR";
                GStaticVars.sSelectedLanguageVal = "FR";
                m_GlobalVars._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Language, m_sSelectedLanguage);
                SetCultureInfo("FR");
            }
        }

        /// <summary>
        /// The button starts hidden in InitializeComponent; every choice is already saved by the
        /// other handlers, and setting DialogResult closes the form when it was shown with
        /// ShowDialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            //Set the dialog result to notify the calling class that the configutation has been finished.
            this.DialogResult = DialogResult.OK;
        }
    }
}
