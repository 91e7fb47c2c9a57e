using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LicenseMan;
using Microsoft.Win32;
using Obsaro;

namespace Obsaro.Tests
{
    /// <summary>
    /// Base of the tests that drive the main program as Program.Main runs it once its licence
    /// check has passed: the application data folder, HOME and the (file-backed) registry point
    /// at a temp folder; the registry holds the WinPcap entries the start checks, as on a machine
    /// with WinPcap installed. Message boxes are answered and their texts noted. Needs MONO_IOMAP=all.
    /// </summary>
    public abstract class BehindGate : IDisposable
    {
        static readonly string[] Variables = { "XDG_DATA_HOME", "HOME", "MONO_REGISTRY_PATH" };
        protected readonly string tmp = Path.Combine(Path.GetTempPath(), "obsarotest-" + Guid.NewGuid().ToString("N"));
        readonly string[] saved = Variables.Select(Environment.GetEnvironmentVariable).ToArray();
        readonly string appDataPath = GStaticVars.AppDataPath;
        /// <summary>The texts of the message boxes answered so far.</summary>
        protected readonly List<string> Boxes = new List<string>();
        readonly Timer answer = new Timer { Interval = 300 };

        static BehindGate()
        {
            // The help page reads its icons from Application.StartupPath, which under the test
            // runner is the runner's folder; the build puts them beside the tests.
            foreach (string name in new[] { "tick.png", "cancel.png", "folder.png" })
                File.Copy(Path.Combine(TestFolder, name), Path.Combine(Application.StartupPath, name), true);
            // Opening an SCL file validates it against the schemas read from there too.
            foreach (string xsd in Directory.GetFiles(TestFolder, "*.xsd", SearchOption.AllDirectories).Where(f => Path.GetFileName(Path.GetDirectoryName(f)).StartsWith("XSD_")))
                File.Copy(xsd, Path.Combine(Directory.CreateDirectory(Path.Combine(Application.StartupPath, Path.GetFileName(Path.GetDirectoryName(xsd)))).FullName, Path.GetFileName(xsd)), true);
        }

        /// <summary>The folder of the test assembly, where the build puts the programs and libraries.</summary>
        protected static string TestFolder => Path.GetDirectoryName(typeof(BehindGate).Assembly.Location);

        protected BehindGate()
        {
            Directory.CreateDirectory(tmp);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", tmp);
            Environment.SetEnvironmentVariable("HOME", tmp);
            // Mono writes the registry back when the process ends, so it stays outside tmp.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "obsarotest-registry"));
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WinPcap").Close();
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\WinPcapInst"))
                k.SetValue("DisplayName", "WinPcap 4.1.3");
            LicenseKey.LicType = License.FullConcurrent;
            answer.Tick += delegate { AnswerBoxes(); };
            answer.Start();
        }

        /// <summary>Closes the open message boxes, noting their texts.</summary>
        protected void AnswerBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToArray())
            {
                Boxes.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text);
                box.Close();
            }
        }

        /// <summary>Builds and shows the main window as Program.Main does.</summary>
        protected frmParent OpenMainWindow()
        {
            frmParent main = new frmParent();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        protected static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Opens an SCL file of SclFiles from the Files tab's list as the Open button does,
        /// copied first into the test's scl folder, with the Client box set when given. In the IED
        /// selector the IEDs <paramref name="tick"/> keeps are ticked (as the selector has them, when
        /// none is given); a schema report is closed. When the file loads, waits for the load's closing
        /// message (or the one naming IEDs already loaded). Returns the IEDs the selector listed.</summary>
        protected string[] OpenScl(frmParent main, string file, bool? client = null, bool loads = true, Func<string, bool> tick = null)
        {
            string dir = Path.Combine(tmp, "scl");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(TestFolder, "SclFiles", file), Path.Combine(dir, file), true);
            frmFileBrowse files = main.m_frmFileBrws;
            Field<TextBox>(files, "txtBrowse").Text = dir;
            files.ListFiles();
            if (client.HasValue) Field<CheckBox>(files, "chckBoxClient").Checked = client.Value;
            foreach (ListViewItem item in Field<ListView>(files, "lstFiles").Items) item.Selected = item.Text == file;
            string[] seen = null;
            int boxes = Boxes.Count;
            using (Timer select = new Timer { Interval = 200 })
            {
                select.Tick += delegate
                {
                    foreach (Form report in Application.OpenForms.Cast<Form>().Where(f => f is frmFileValidation).ToArray()) report.Close();
                    Form selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmIEDSelector);
                    if (selector == null) return;
                    select.Stop();
                    CheckedListBox list = Field<CheckedListBox>(selector, "chkLstIEDs");
                    seen = list.Items.Cast<string>().ToArray();
                    for (int i = 0; tick != null && i < seen.Length; i++) list.SetItemChecked(i, tick(seen[i]));
                    selector.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, new object[] { null, EventArgs.Empty });
                };
                select.Start();
                files.GetType().GetMethod("btnFileBrowseOpenFile_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { null, EventArgs.Empty });
                if (!WaitFor(() => seen != null && (!loads || Boxes.Skip(boxes).Any(b => b.Contains("message(s) added") || b.Contains("already loaded"))), 120000))
                    throw new TimeoutException(file + " did not load" + (seen == null ? " (no IED selector)" : "") + ": " + string.Join("|", Boxes));
            }
            return seen;
        }

        protected static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public virtual void Dispose()
        {
            answer.Stop();
            answer.Dispose();
            for (int i = 0; i < Variables.Length; i++) Environment.SetEnvironmentVariable(Variables[i], saved[i]);
            GStaticVars.AppDataPath = appDataPath;
            try { Directory.Delete(tmp, true); } catch { }
        }
    }
}
