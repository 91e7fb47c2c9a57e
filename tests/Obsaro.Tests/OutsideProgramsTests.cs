using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsaro;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The outside programs the main program starts, here their stand-ins from the build folder:
    /// the simulators (Klksmrt, Lorrevo) and the colour helper (TelvoZo) from Application.StartupPath,
    /// under the test runner the runner's folder, where a test copies those it needs (and the
    /// default SV file) for its run; the help viewer (hh.exe) by name, found on PATH.
    /// </summary>
    public class OutsideProgramsTests : BehindGate
    {
        static readonly string Bin = Path.GetFullPath(Path.Combine(TestFolder, ".."));
        readonly string path = Environment.GetEnvironmentVariable("PATH");

        readonly List<string> copied = new List<string>();

        /// <summary>Copies files of the build (programs, the default SV file, the schemas) beside the program.</summary>
        void Beside(params string[] names)
        {
            foreach (string name in names)
            {
                string copy = Path.Combine(Application.StartupPath, name);
                if (File.Exists(copy)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(Path.Combine(File.Exists(Path.Combine(TestFolder, name)) ? TestFolder : Bin, name), copy);
                copied.Add(copy);
            }
        }

        /// <summary>The copies go again: other test runs share the runner's folder.</summary>
        public override void Dispose()
        {
            foreach (string copy in copied)
                File.Delete(copy);
            Environment.SetEnvironmentVariable("PATH", path);
            base.Dispose();
        }

        /// <summary>The program an ApplicationContainer started, and the command line it runs with.</summary>
        static Process Hosted(Control container, out string[] commandLine)
        {
            Process p = Field<Process>(container, "m_HostedProcess");
            Thread.Sleep(1500);
            Assert.False(p.HasExited, "the started program ended");
            commandLine = File.ReadAllText("/proc/" + p.Id + "/cmdline").TrimEnd('\0').Split('\0');
            return p;
        }

        /// <summary>Whether the process has ended (the container that ended it disposed its Process).</summary>
        static bool Ended(int pid)
        {
            return WaitFor(() => !File.Exists("/proc/" + pid + "/stat") || File.ReadAllText("/proc/" + pid + "/stat").Split(' ')[2] == "Z", 10000);
        }

        static string[] Ieds(string file)
        {
            return System.Xml.Linq.XDocument.Load(file.Replace('\\', '/')).Root.Elements().Where(e => e.Name.LocalName == "IED").Select(e => (string)e.Attribute("name")).ToArray();
        }

        [Fact]
        public void SclLoadedWithServerAndSvSimulator_StartsBothOnTheFileTrimmedToTheTickedIeds_AndSimulatingGooseStartsTheGooseSimulator()
        {
            using (frmParent main = OpenMainWindow())
            {
                Beside("Klksmrt.exe", "Lorrevo.exe", "XSD_1.4/SCL.xsd", "XSD_2.0/SCL.xsd", "XSD_3.1/SCL.xsd");
                main.m_frmFileBrws.Selected61850Server = true;
                main.m_frmFileBrws.SelectefSVSim = true;
                OpenScl(main, "ServerSim.scd", tick: ied => ied == "SRV2");

                Control server = Field<Control>(main.m_frm61850.m_61850Container, "pnlWindow").Controls["appCntrGooseSim"];
                int serverPid = Hosted(server, out string[] cmd).Id;
                // "sc" (clear the simulator first) for the only file loaded, "s" for a further one.
                Assert.Equal(new[] { Path.Combine(Application.StartupPath, "Klksmrt.exe"), GStaticVars._sLoadedSCLFiles.Length == 1 ? "sc" : "s" }, cmd.Skip(1).Take(2));
                // The loaded file (the program's corrected copy) itself is trimmed.
                Assert.Equal(GStaticVars._sLoadedSCLFiles.Last(), cmd[3]);
                Assert.Equal(new[] { "SRV2" }, Ieds(cmd[3]));

                Control svPage = Field<Control>(frmParent.m_frmSVMain, "tabPageSVSimulator");
                int svPid = Hosted(svPage.Controls["appCntrGooseSim"], out cmd).Id;
                Assert.Equal("smvsimc", cmd[2]);
                Assert.Matches(@"ServerSim_\d+\.scd$", cmd[3]);
                Assert.Equal(new[] { "SRV2" }, Ieds(cmd[3]));
                Assert.Equal(main.m_GlobalVars.svLineFrequency.ToString(), cmd[4]);

                // Simulating GOOSE on the loaded IED's message.
                frmSubstation substation = frmParent.m_frmGOOSEConfig._FrmSubstation;
                var grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(substation, "syncGrdDataset");
                // Tick "simulation mode" and "simulate" on SRV2's message only.
                for (int r = 1; r <= grid.RowCount; r++)
                {
                    if ((grid[r, 0].Tag as Obsaro.DataSet)?.IEDName != "SRV2") continue;
                    grid[r, 14].CellValue = "1";
                    grid[r, 0x10].CellValue = "1";
                }
                substation.GetType().GetMethod("btnSimulator_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(substation, new object[] { null, EventArgs.Empty });

                Control panel = Field<Control>(frmParent.m_frmGOOSEConfig, "pnlGooseSimulators");
                int goosePid = Hosted(panel.Controls[panel.Controls.Count - 1], out cmd).Id;
                // Mono takes Personal from HOME as the process started.
                string project = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                Assert.Equal("sc", cmd[2]);
                Assert.StartsWith(project, cmd[3]);
                Assert.Contains("SRV2", Ieds(cmd[3]));

                main.Dispose();
                Assert.True(Ended(serverPid) && Ended(svPid) && Ended(goosePid), "closing the program leaves a simulator running");
            }
        }

        [Fact]
        public void SvSimulatorPage_StartsTheSvSimulatorOnACopyOfTheDefaultFileAndTheLineFrequency()
        {
            using (frmParent main = OpenMainWindow())
            {
                frmSVMain sv = frmParent.m_frmSVMain;
                Beside("Lorrevo.exe", "9-2LE_Obsaro.icd");
                // The page asks whether to load the default file: answer Yes (the base class would close the box).
                Field<System.Windows.Forms.Timer>(this, "answer").Stop();
                var yes = new System.Windows.Forms.Timer { Interval = 50 };
                yes.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToArray())
                        box.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                };
                yes.Start();
                Field<TabControlAdv>(main, "tbcAdvMain").SelectedIndex = 2;
                Field<TabControlAdv>(sv, "tabSVControl").SelectedIndex = 1;
                yes.Stop();

                Control page = Field<Control>(sv, "tabPageSVSimulator");
                int pid = Hosted(page.Controls["appCntrGooseSim"], out string[] cmd).Id;
                // Started by the path in this system's form, beside the program.
                Assert.Equal(Path.Combine(Application.StartupPath, "Lorrevo.exe"), cmd[1]);
                Assert.Equal("smvsimc", cmd[2]);
                Assert.Matches(@"9-2LE_Obsaro_\d+\.icd$", cmd[3]);
                Assert.Contains("MSVCB01", File.ReadAllText(cmd[3].Replace('\\', '/')));
                Assert.Equal(Field<GlobalVariables>(sv, "_GlobalVars").svLineFrequency.ToString(), cmd[4]);

                // The simulator has ended when the page loads it again: its container goes and one new one comes.
                Process.GetProcessById(pid).Kill();
                Assert.True(Ended(pid));
                sv.ClearSV();
                Assert.Single(page.Controls.Cast<Control>());
                pid = Hosted(page.Controls["appCntrGooseSim"], out cmd).Id;

                main.Dispose();
                Assert.True(Ended(pid), "closing the program leaves the simulator running");
            }
        }

        [Fact]
        public void F1_OnEachTab_OpensTheHelpViewerOnThatTabsTopic_AndWithoutAViewerTheProgramKeepsRunning()
        {
            using (frmParent main = OpenMainWindow())
            {
                MethodInfo processCmdKey = typeof(frmParent).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                string[] cmd = null;
                Func<int> f1 = () =>
                {
                    processCmdKey.Invoke(main, new object[] { new Message(), Keys.F1 });
                    return Hosted(Field<Control>(main, "m_appCntrHelp"), out cmd).Id;
                };
                Environment.SetEnvironmentVariable("PATH", Bin + Path.PathSeparator + path);

                // Each page's help topic; the Communication and Save tabs are menus, never selected.
                var topics = new Dictionary<string, string>
                {
                    ["tbgFile"] = "files_window.htm", ["tbgGOOSEMsg"] = "goose_messages_menu.htm", ["tbgSVMessages"] = "page_25.html",
                    ["tbg61850Client"] = "page_21.html", ["tbgLivDat"] = "live_data.htm", ["tbgLog"] = "ViewLog.htm", ["tbgComtrade"] = "page_17.html",
                    ["tbgPrefrnc"] = "language.htm", ["tbgF6Inst"] = "f6150_instrument_and_communicati.htm", ["tbgHelp"] = "Diagnosis.htm",
                };
                TabControlAdv tabs = Field<TabControlAdv>(main, "tbcAdvMain");
                int viewer = 0;
                foreach (var topic in topics)
                {
                    tabs.SelectedTab = Field<TabPageAdv>(main, topic.Key);
                    Assert.Same(Field<TabPageAdv>(main, topic.Key), tabs.SelectedTab);
                    int earlier = viewer;
                    viewer = f1();
                    // hh.exe takes its whole command line, the help file and the topic after "::".
                    Assert.Equal(Application.StartupPath + "\\61850 TesT v3 Help.chm::/" + topic.Value, string.Join(" ", cmd.Skip(2)));
                    Assert.True(earlier == 0 || Ended(earlier), "the earlier help viewer is still open");
                }
                // Help > Diagnosis finds the libraries beside the program by the files this runtime loads.
                Beside("IEC61850dll.so", "IEC61850Client.so", "RGOOSE.so", "RunTime.so", "pClient.so", "Server.so");
                Form diagnosis = Field<Control>(Field<Form>(main, "m_frmMainHelp"), "tabPageDiagnosis").Controls.OfType<frmDiagnosis>().Single();
                Click(diagnosis, "btnRefresh_Click");
                Assert.Equal(Enumerable.Repeat("Found", 6), Field<ListView>(diagnosis, "lstDiagnosis").Items.Cast<ListViewItem>().Take(6).Select(i => i.SubItems[1].Text));

                // No help viewer to be found: the start fails and the program goes on.
                Environment.SetEnvironmentVariable("PATH", path);
                processCmdKey.Invoke(main, new object[] { new Message(), Keys.F1 });
                Assert.True(Ended(viewer));
                Assert.True(main.Visible);
                Field<Form>(main, "m_helpForm").Dispose();
            }
        }

        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        [Fact]
        public void TrendRecording_TheAnalyserOpensTheComtradeViewerOnTheRecordingJustWritten()
        {
            using (frmParent main = OpenMainWindow())
            {
                // The viewer with what it loads from beside itself.
                Beside("ComtradeReader.exe", "ComtradeReader.exe.config", "netchartdir.dll", "Syncfusion.Shared.Base.dll", "System.Resources.Extensions.dll",
                    "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll");
                OpenScl(main, "Goose.scd");
                GStaticVars.sCurrentNetworkCardID = "lo: lo";
                main.m_GlobalVars.checkFirstScanning = true;
                Field<ToolStripMenuItem>(main, "startGOOSEScanningToolStripMenuItem").PerformClick();

                // Live Data > Graph: a new graph with an analog chart of IED2's float, logged to COMTRADE.
                frmTrendContainer trend = main.m_LiveDataContainer._frmTrendContainer;
                Click(trend, "btnAddNewFile_Click");
                Field<TextBox>(trend, "txtFileName").Text = "rec";
                Click(trend, "btnFilenameOk_Click");
                using (var dialogs = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    dialogs.Tick += delegate
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            if (dialog is frmChartType)
                            {
                                Field<RadioButton>(dialog, "rdbAnalog").Checked = true;
                                Click(dialog, "btnOk_Click");
                            }
                            else if (dialog is frmDataType)
                                Click(dialog, "btnOk_Click");
                            else if (dialog is frmSelectGooseDataItem)
                            {
                                Field<ListBox>(dialog, "lstIEDs").SelectedItem = "IED2";
                                ListBox blocks = Field<ListBox>(dialog, "lstDataset");
                                blocks.SelectedIndex = blocks.Items.Count - 1;
                                DataGridView items = Field<DataGridView>(dialog, "grdDataItem");
                                items.ClearSelection();
                                items.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[4].Value == "FLOAT").Selected = true;
                                Click(dialog, "btnSelect_Click");
                            }
                        }
                    };
                    dialogs.Start();
                    Click(trend, "btnAddChart_Click");
                    Click(trend, "btnAddSeries_Click");
                }
                Assert.True(Field<CheckBox>(trend, "chkComtradeLog").Checked);

                // Start Plot, IED2's messages on the station bus (built and sent as GooseTests does), Stop Plot.
                Click(trend, "btnAdd_Click_1");
                for (uint i = 1; i <= 5; i++)
                {
                    GooseTests.Send(GooseTests.Goose(2, i, 0u, false, 7, 1.5f * i, 0));
                    WaitFor(() => false, 300);
                }
                trend.m_frmGooseTrnd.trendStartTime = new DateTime(2026, 12, 13, 21, 44, 0, DateTimeKind.Utc);
                Click(trend, "btnAdd_Click_1");
                string recording = Field<string>(trend, "strComtradeFileName");
                Assert.True(File.ReadAllLines(recording.Replace('\\', '/')).Length > 0, "nothing recorded");
                // The .cfg gives the start and trigger times on a 24-hour clock.
                Assert.Equal(new[] { "13/12/2026,21:44:00.0000", "13/12/2026,21:44:00.0000" },
                    File.ReadAllLines(Path.ChangeExtension(recording, "cfg").Replace('\\', '/')).Skip(6).Take(2));

                Click(trend, "btnComtrade_Click");
                string[] cmd = null;
                int viewer = 0;
                Assert.True(WaitFor(() => (viewer = Directory.GetDirectories("/proc").Select(d => int.TryParse(Path.GetFileName(d), out int pid) ? pid : 0)
                    .FirstOrDefault(pid => pid > 0 && (cmd = CommandLine(pid)).Contains(recording))) > 0, 10000), "no viewer on " + recording);
                try
                {
                    Thread.Sleep(1500);
                    Assert.Equal(new[] { Path.Combine(Application.StartupPath, "ComtradeReader.exe"), recording }, CommandLine(viewer).Skip(1));
                }
                finally
                {
                    try { Process.GetProcessById(viewer).Kill(); } catch (ArgumentException) { } catch (InvalidOperationException) { } catch (System.ComponentModel.Win32Exception) { }
                    // Written under the HOME the runner started with.
                    File.Delete(recording.Replace('\\', '/'));
                    File.Delete(Path.ChangeExtension(recording, "cfg").Replace('\\', '/'));
                }
            }
        }

        static string[] CommandLine(int pid)
        {
            try { return File.ReadAllText("/proc/" + pid + "/cmdline").TrimEnd('\0').Split('\0'); }
            catch (IOException) { return new string[0]; }
        }

        /// <summary>The colour helper, called with a colour, preselects it. Nothing in the program calls
        /// OpenColrDialog (nor did the first commit): the widget configuration's colours are chosen in
        /// its property grid, with the framework's own colour editor.</summary>
        [Fact]
        public void ColourDialog_OpensOnTheColourItIsGiven()
        {
            Color given = Color.FromArgb(255, 200, 30, 40);
            bool changed = false;
            Color chosen = Color.Empty;
            string cwd = Environment.CurrentDirectory;
            Beside("TelvoZo.exe");
            var helper = new Thread(() => chosen = DialogBoxHelper.OpenColrDialog(given, ref changed));
            helper.Start();
            // OK on the helper's colour dialog, as it opened.
            string window = "";
            for (int i = 0; i < 300 && window.Length == 0; i++)
            {
                Thread.Sleep(200);
                window = Xdotool("search --name \"^Color$\"");
            }
            Assert.True(window.Length > 0, "no colour dialog");
            Xdotool("windowfocus --sync " + window.Split('\n')[0]);
            Thread.Sleep(500);
            Xdotool("key Return");
            Assert.True(helper.Join(60000));
            Environment.CurrentDirectory = cwd;

            Assert.True(changed);
            Assert.Equal(given.ToArgb(), chosen.ToArgb());
        }

        static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { RedirectStandardOutput = true, UseShellExecute = false });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }
    }
}
