/*
 * Starts the Windows Forms application after a series of startup checks. Start-up is refused when
 * another instance appears to be running, matched by product name, by the "61850 TesT v3" name or
 * by any "61850 TesT v2" process, and a localized message with an English fallback is shown.
 * Otherwise the command-line arguments are joined into GStaticVars.AplicationArgs and four helper
 * executables are terminated. The license is then verified and LicenseKey.LicType is set from the
 * SCL feature before frmParent runs. Any exception thrown during start-up is reported only by its
 * message in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using LicenseMan;
using System.Resources;
using Obsaro.Licensing;

namespace Obsaro
{
    static class Program
    {
        public static Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate _TemplateStadard;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(params String[] Args)
        {
            try
            {
                // The threshold here, and for the v3 name, is greater than 1, so a single matching
                // process is tolerated.
                if (Process.GetProcessesByName(System.Windows.Forms.Application.ProductName).Length > 1)
                {
                    string msg ="61850 Test application is already running.";

                    try
                    {
                        // If loading the resource throws, the hard-coded English text above is
                        // kept.
                        string resourceLibraryName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager msgManager = new ResourceManager(resourceLibraryName, typeof(frmParent).Assembly);
                        msg = msgManager.GetString("ProgramString1");

                    }
                    catch
                    { }



                    MessageBox.Show(msg);
                    // Exit is called before any message loop starts; the return is what actually
                    // ends Main.
                    System.Windows.Forms.Application.Exit();
                    return;
                }

                if (Process.GetProcessesByName("61850 TesT v3").Length > 1)
                {
                    string msg = "61850 Test application is already running.";

                    try
                    {
                        string resourceLibraryName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager msgManager = new ResourceManager(resourceLibraryName, typeof(frmParent).Assembly);
                        msg = msgManager.GetString("ProgramString1");

                    }
                    catch
                    { }


                    MessageBox.Show(msg);
                    System.Windows.Forms.Application.Exit();
                    return;
                }

                // Unlike the two checks above, a single running v2 process is enough to block
                // start-up.
                if (Process.GetProcessesByName("61850 TesT v2").Length > 0)
                {
                    string msg = "61850 Test application is already running.";

                    try
                    {
                        string resourceLibraryName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager msgManager = new ResourceManager(resourceLibraryName, typeof(frmParent).Assembly);
                        msg = msgManager.GetString("ProgramString1");

                    }
                    catch
                    {}


                    MessageBox.Show(msg);
                    System.Windows.Forms.Application.Exit();
                    return;
                }

                if (Args.Length > 0)
                {
                    // Arguments are appended with no separator, so "a" and "b" become "ab". The
                    // 1000 is only the initial capacity.
                    System.Text.StringBuilder stBuilder = new System.Text.StringBuilder(1000);
                    //Array all  args
                    foreach(string Ext in Args)
                    {
                        stBuilder.Append(Ext);
                    }

                    GStaticVars.AplicationArgs = stBuilder.ToString();
                }

                // The helpers are terminated before the UI starts. Each name is matched without
                // its ".exe" extension.
                KillDependentProcess("GooseKlkIedConfig.exe");
                KillDependentProcess("Klksmrt.exe");
                KillDependentProcess("TelvoZo.exe");
                KillDependentProcess("ComtradeReader.exe");


                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                LicenseKey key = new LicenseKey();

                // An unlicensed run exits silently here, before any form is created.
                if (!key.IsApplicationLicensed())
                {
                    Application.Exit();
                    return;
                }

                // LicType is static, so code that runs after this can read the chosen tier:
                // FullConcurrent when SCL is enabled, otherwise BaseConcurrent.
                if (NewLicensing.IsFeatureEnabled(Obsaro.Licensing.LicenseFeature.SCL))
                {
                    LicenseKey.LicType = License.FullConcurrent;
                }
                else
                    LicenseKey.LicType = License.BaseConcurrent;

                // This blocks until the main form closes.
                System.Windows.Forms.Application.Run(new frmParent());
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
                System.Windows.Forms.Application.Exit();
            }
        }

        private static void KillDependentProcess(string prcoName)
        {
            try
            {
                Process[] prcos;
                // GetProcessesByName expects a name without its extension, so "Klksmrt.exe" is
                // looked up as "Klksmrt".
                prcos = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(prcoName));
                if (prcos != null && prcos.Length > 0)
                {
                    foreach (Process prco in prcos)
                    {
                        prco.Kill();
                    }
                }
            }
            catch (Exception ee)
            {
                // An exception from any Kill call skips the rest of the array; it is logged with
                // its stack trace and start-up continues.
                LogUtils.Instance.WriteToLog(ee.Message + "\t" + ee.StackTrace);
            }

        }
    }
}
