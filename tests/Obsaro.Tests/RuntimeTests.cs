using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The 61850 client (Communication > Start Client, the MMS tab, commands, reports) against the
    /// plain IED stand-ins behind the client libraries (stubs/native/pClient.c, RunTime.c), on
    /// SclFiles/RuntimeTwoIED.scd opened for the client: IEDA (LD0, buffered report of DSA) and
    /// IEDB (CTRL, a controllable SPCSO1, unbuffered report of DSB), both at 127.0.0.1.
    /// </summary>
    public class RuntimeTests : BehindGate
    {
        const string Scl = "RuntimeTwoIED.scd";
        readonly string scl;

        public RuntimeTests()
        {
            scl = Path.Combine(tmp, "scl", Scl);
            Directory.CreateDirectory(Path.GetDirectoryName(scl));
            File.Copy(Path.Combine(TestFolder, "SclFiles", Scl), scl, true);
            // The IED stand-ins take their datasets and report control blocks from the SCL.
            Environment.SetEnvironmentVariable("OBSARO_IED_SCL", scl);
        }

        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Opens the SCL from the Files tab for the client, every IED ticked in the selector.</summary>
        frmParent OpenForClient()
        {
            frmParent main = OpenMainWindow();
            frmFileBrowse files = main.m_frmFileBrws;
            Field<TextBox>(files, "txtBrowse").Text = Path.GetDirectoryName(scl);
            files.ListFiles();
            Field<CheckBox>(files, "chckBoxClient").Checked = true;
            Field<ListView>(files, "lstFiles").Items.Cast<ListViewItem>().First(i => i.Text == Scl).Selected = true;
            using (Timer select = new Timer { Interval = 200 })
            {
                select.Tick += delegate
                {
                    Form selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmIEDSelector);
                    if (selector != null) Call(selector, "btnOK_Click", null, EventArgs.Empty);
                };
                select.Start();
                Call(files, "btnFileBrowseOpenFile_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => main.m_GlobalVars._61850ClientIEDColl.Count == 2 && Boxes.Any(b => b.Contains("added")), 120000), string.Join("|", Boxes));
            }
            return main;
        }

        /// <summary>Communication > Start Client; the IP dialog it opens is answered with both IEDs ticked.</summary>
        void StartClient(frmParent main)
        {
            using (Timer ip = new Timer { Interval = 200 })
            {
                ip.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmSetIEDIP);
                    if (dialog == null) return;
                    foreach (DataGridViewRow row in Field<DataGridView>(dialog, "GrdIEDList").Rows) row.Cells[2].Value = true;
                    Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                };
                ip.Start();
                Call(main, "startRuntimeValuesToolStripMenuItem1_Click", null, EventArgs.Empty);
            }
        }

        static string[] ClientLog(frmParent main) =>
            Field<ListView>(Field<object>(main.m_frm61850, "m_frmIEDDetails"), "rchTxtBox").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();

        [Fact]
        public void StartClientConnectsBothIedsAndStopClientDisconnectsThem()
        {
            using (frmParent main = OpenForClient())
            {
                StartClient(main);
                Assert.True(WaitFor(() => ClientLog(main).Length >= 2), string.Join("|", Boxes));
                Assert.Equal(new[] { "IEDA connected", "IEDB connected" }, ClientLog(main).OrderBy(s => s));
                Call(main, "startRuntimeValuesToolStripMenuItem1_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => ClientLog(main).Length >= 4));
                Assert.Equal(new[] { "IEDA disconnected", "IEDB disconnected" }, ClientLog(main).Skip(2).OrderBy(s => s));
            }
        }
    }
}
