/*
 * Holds user preferences backed by a registry key under the current user. The constructor opens or
 * creates the key, sets defaults, then overwrites them with any stored values.
 * SaveAllRegistrySettings writes each preference back and flushes, optionally closing the key,
 * after which the key can't serve further reads or writes. RegistryWrite and RegistryRead convert
 * the types the registry can't hold directly; subclasses add preferences by overriding the load
 * and save methods and calling these helpers.
 */
namespace F6InterComm
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;

    public class PreferencesBase : ILocalizedStringProvider
    {
        private bool m_bAutoSaveTest = true;
        private string m_sAutoSavePath = string.Empty;
        private string m_sLogFolderPath = string.Empty;

        protected RegistryKey m_oRegistryKey;
        protected EnumLocalizer m_oLocalizer;

        public bool AutoSaveTest
        {
            get
            {
                return this.m_bAutoSaveTest;
            }
            set
            {
                this.m_bAutoSaveTest = value;
            }
        }

        public string AutoSavePath
        {
            get
            {
                return this.m_sAutoSavePath;
            }
            set
            {
                this.m_sAutoSavePath = value;
            }
        }

        public string LogFolderPath
        {
            get
            {
                return this.m_sLogFolderPath;
            }
            set
            {
                this.m_sLogFolderPath = value;
            }
        }

        public EnumLocalizer EnumLocalizer
        {
            get
            {
                return this.m_oLocalizer;
            }
        }

        public PreferencesBase(string sRegistryKey)
        {
            // The localizer gets this object as its string provider.
            this.m_oLocalizer = new EnumLocalizer(this);

            // Opens the subkey, creating it when absent.
            this.m_oRegistryKey =
                Registry.CurrentUser.CreateSubKey(sRegistryKey);

            // Default auto recovery path.
            string sTest = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Default path: the user's documents folder, then the application's company name, then
            // its product name.
            sTest = Path.Combine(sTest, Application.CompanyName);
            sTest = Path.Combine(sTest, Application.ProductName);
            this.m_sAutoSavePath = sTest;

            // Default Log folder.
            sTest = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sTest = Path.Combine(sTest, Application.CompanyName);
            sTest = Path.Combine(sTest, Application.ProductName);
            this.m_sLogFolderPath = sTest;

            // Runs last, so stored values replace the defaults above. The call is virtual, so a
            // subclass override runs before the subclass constructor body.
            LoadAllRegistrySettings();
        }

        protected virtual void LoadAllRegistrySettings()
        {
            RRAutoSaveTest();
            RRAutoSavePath();
            RRLogFolderPath();
        }

        public virtual void SaveAllRegistrySettings( bool bCloseKey )
        {
            RWAutoSaveTest();
            RWAutoSavePath();
            RWLogFolderPath();

            // Flush commits the writes before the optional Close.
            this.m_oRegistryKey.Flush();
            if( bCloseKey )
            {
                this.m_oRegistryKey.Close();
            }
        }

        #region Utility Methods

        private void RWAutoSaveTest()
        {
            RegistryWrite("AutoSaveTest", m_bAutoSaveTest);
        }

        private void RRAutoSaveTest()
        {
            // The current field value serves both as the default when the entry is missing and as
            // the type that selects how RegistryRead converts.
            m_bAutoSaveTest = (bool) RegistryRead("AutoSaveTest", m_bAutoSaveTest);
        }

        private void RWAutoSavePath()
        {
            RegistryWrite("AutoSavePath", m_sAutoSavePath);
        }

        private void RRAutoSavePath()
        {
            m_sAutoSavePath = (string) RegistryRead("AutoSavePath", m_sAutoSavePath);
        }

        private void RWLogFolderPath()
        {
            RegistryWrite("LogFolderPath", m_sLogFolderPath);
        }

        private void RRLogFolderPath()
        {
            m_sLogFolderPath = (string) RegistryRead("LogFolderPath", m_sLogFolderPath);
        }
        #endregion Utility Methods

        #region RegistryAccess Methods

        /// <summary>
        /// Colors are stored as their ARGB integer and decimals as strings. Anything else goes to
        /// SetValue as is, so bools and enums end up as their text, which RegistryRead parses back.
        /// </summary>
        protected void RegistryWrite(string sKey, object oValue)
        {
            if (oValue is Color)
            {
                this.m_oRegistryKey.SetValue(sKey, ((Color)oValue).ToArgb());
            }
            else if (oValue is decimal)
            {
                this.m_oRegistryKey.SetValue(sKey, oValue.ToString());
            }
            else
            {
                this.m_oRegistryKey.SetValue(sKey, oValue);
            }
        }

        protected object RegistryRead(string sKey, object oValue)
        {
            // Enums are stored by name and parsed back with the type of the default passed in.
            if (oValue is Enum)
            {
                string sTemp =
                    (string)this.m_oRegistryKey.GetValue(sKey, oValue.ToString());
                oValue = Enum.Parse(oValue.GetType(), sTemp);
                return oValue;
            }

            if (oValue is Color)
            {
                int iTemp =
                    (int)this.m_oRegistryKey.GetValue(sKey, ((Color)oValue).ToArgb());
                return Color.FromArgb(iTemp);
            }

            if (oValue is int)
            {
                // Ints are stored as DWORD values, so they unbox directly.
                return (int)this.m_oRegistryKey.GetValue(sKey, oValue);
            }

            if (oValue is bool)
            {
                // The bool was stored as its text, such as True, so it is parsed from a string.
                string sTemp =
                    (string)this.m_oRegistryKey.GetValue(sKey, oValue.ToString());
                return Boolean.Parse(sTemp);
            }

            if (oValue is string)
            {
                return (string)this.m_oRegistryKey.GetValue(sKey, oValue.ToString());
            }

            if (oValue is decimal)
            {
                return decimal.Parse((string)this.m_oRegistryKey.GetValue(
                    sKey, oValue.ToString()));
            }

            // Types other than those above are not handled and give null.
            return null;
        }
        #endregion RegistryAccess Methods

        public string GetString( string sKey )
        {
            return "Key";
        }

    }
}
