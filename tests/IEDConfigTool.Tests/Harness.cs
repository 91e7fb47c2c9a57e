/*
 * Test harness that drives the tool's WinForms windows from xUnit tests. Ui runs each test body on
 * one background STA thread and pumps messages while a test waits. Dialogs uses a timer on that
 * thread to give each modal window to a queued action and to close message boxes. Priv reaches
 * non-public members by reflection. ToolFixture moves the user's simulator folder aside and writes
 * a project with two IEDs, and Tool clears the tool's static state before it opens frmMain. Tool
 * and Dialogs calls belong inside Ui.Run, because their forms and timer live on that thread and
 * only act while it pumps messages.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IED_Config_Tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IEDConfigTool.Tests
{
    /// <summary>
    /// Runs every test body on one STA thread, so that all forms live on the same thread.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Work items for the STA thread. Only one thread takes from this queue, so bodies run one
        /// at a time in the order Run adds them.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Starts the single consumer thread the first time Ui is used. It is a background thread
        /// so it does not keep the process alive after the runner ends, and it is STA because
        /// WinForms controls and common dialogs need a single-threaded apartment.
        /// </summary>
        static Ui()
        {
            // Nothing calls CompleteAdding, so this loop never ends. Run's wrapper catches a
            // body's exception, so one failing test does not stop later bodies from running.
            Thread t = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Blocks the runner's thread until the body has finished on the STA thread. A body's
        /// exception is thrown again here, with "UI thread: " before its message and the original
        /// kept as InnerException.
        /// </summary>
        public static void Run(Action body)
        {
            // The closure writes this on the STA thread, and Run reads it after WaitOne. Setting
            // and waiting on the event orders that write before the read.
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            queue.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            // Gives the body one minute. On a timeout the STA thread is still busy with the hung
            // body, so later bodies queue behind it.
            if (!done.WaitOne(60000))
                throw new TimeoutException("test body did not finish");
            if (error != null)
                throw new Exception("UI thread: " + error.Message, error);
        }

        /// <summary>
        /// Checks the condition before each pump, so a condition that is already true returns at
        /// once. Between checks DoEvents lets events, timers such as the Dialogs timer, and
        /// BeginInvoke callbacks run; this only serves the forms when called on the STA thread.
        /// </summary>
        public static void Until(Func<bool> condition, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not reached");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps for a fixed time whatever happens. With ms of 0 or less the loop never runs.
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }
    }

    /// <summary>
    /// Drives the modal windows the tool opens: each expected window (matched by type name) is
    /// handed to its action in order; message boxes are closed and their texts kept.
    /// </summary>
    public class Dialogs : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the thread that created it and only while that thread pumps
        /// messages, through Pump, Until or a modal dialog's own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Only the head of this queue is matched. With On("A").On("B"), a B window that opens
        /// first is not handed to its action; after 8 s it is closed as left open.
        /// </summary>
        private readonly Queue<KeyValuePair<string, Action<Form>>> expected = new Queue<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// Forms already given to an action or noted as message boxes, so a later tick does not
        /// handle them again.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// When each remaining visible form was first seen, for the 8-second close below.
        /// </summary>
        private readonly Dictionary<Form, DateTime> waiting = new Dictionary<Form, DateTime>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Handled = new List<string>();

        public Dialogs()
        {
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        public Dialogs On(string typeName, Action<Form> action)
        {
            expected.Enqueue(new KeyValuePair<string, Action<Form>>(typeName, action));
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            // Iterates over a copy because closing a form changes Application.OpenForms during the
            // loop.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                string name = form.GetType().Name;
                // Hidden forms, frmMain and frmProgress are skipped altogether, so they are never
                // handled or closed on a timeout.
                if (!form.Visible || name == "frmMain" || name == "frmProgress")
                    continue;
                if (!seen.Contains(form))
                {
                    // A message box is noted and closed at first sight without using the queue.
                    // Its text comes from the private msgbox_text field, or from the title when
                    // that field is missing.
                    if (name == "MessageBoxForm")
                    {
                        seen.Add(form);
                        FieldInfo f = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(f != null ? (string)f.GetValue(form) : form.Text);
                        form.Close();
                        continue;
                    }
                    // Only a form of the name at the head of the queue matches; any other form
                    // waits, and the 8-second rule below applies to it.
                    if (expected.Count > 0 && expected.Peek().Key == name)
                    {
                        seen.Add(form);
                        Action<Form> action = expected.Dequeue().Value;
                        // Handled lists window names in the order they were dispatched, so tests
                        // can check it.
                        Handled.Add(name);
                        // Run after this tick, so that a window the action opens is served too.
                        form.BeginInvoke(new MethodInvoker(() => action(form)));
                    }
                }
                // A window still open after a while is closed, so a test cannot hang.
                if (!waiting.ContainsKey(form))
                    waiting[form] = DateTime.Now;
                else if (DateTime.Now - waiting[form] > TimeSpan.FromSeconds(8))
                {
                    // Puts the start time near the far future, so later ticks get a negative span
                    // and the form is not closed or reported again.
                    waiting[form] = DateTime.MaxValue.AddDays(-1);
                    // The timeout is reported in Messages, next to the message box texts, so a
                    // test can detect it.
                    Messages.Add("window left open: " + name);
                    form.Close();
                }
            }
        }

        /// <summary>
        /// True once every expectation has been dispatched. Actions run through BeginInvoke, so
        /// Done can be true before the last action has finished.
        /// </summary>
        public bool Done { get { return expected.Count == 0; } }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        /// <summary>Types a full path into the file dialog's name box and presses Open.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            // Mono's dialog may first report a missing start folder in a message box; it is
            // sent to the file's folder first, then given the file.
            Ui.Pump(300);
            // Types the folder first and then the full path, each followed by Open.
            Type(dialog, Path.GetDirectoryName(path));
            Ui.Pump(300);
            Type(dialog, path);
        }

        /// <summary>
        /// Sets the text of every plain editable ComboBox and then clicks the first button
        /// captioned "Open", searching depth-first. If no such button exists, nothing is clicked
        /// and no error is raised.
        /// </summary>
        private static void Type(Form dialog, string text)
        {
            foreach (Control c in All(dialog))
            {
                ComboBox combo = c as ComboBox;
                // The exact type check leaves out classes derived from ComboBox. DropDownList
                // combos are skipped because they take no free text.
                if (combo != null && combo.GetType() == typeof(ComboBox) && combo.DropDownStyle != ComboBoxStyle.DropDownList)
                    combo.Text = text;
            }
            foreach (Control c in All(dialog))
            {
                if (c is Button && c.Text == "Open")
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
        }

        /// <summary>
        /// Yields a parent before its children, depth-first and lazily, so each loop in Type walks
        /// the current control tree again.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control k in All(c))
                    yield return k;
            }
        }
    }

    public static class Priv
    {
        /// <summary>
        /// Covers static and instance members, public and non-public, on the runtime type. Private
        /// members declared on a base class are not found this way.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// When o is a Type, static members are read with a null target. A field is tried first,
        /// then a property; a name that is neither gives a NullReferenceException.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, Any);
            if (f != null) return (T)f.GetValue(target);
            return (T)t.GetProperty(name, Any).GetValue(target, null);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, Any);
            if (f != null) f.SetValue(target, value);
            else t.GetProperty(name, Any).SetValue(target, value, null);
        }

        /// <summary>
        /// The first method with the name and the same number of arguments is invoked, so overloads
        /// with equal counts are not told apart by type. The method's own exceptions arrive wrapped
        /// in TargetInvocationException.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            foreach (MethodInfo m in t.GetMethods(Any))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(t.Name, name);
        }

        /// <summary>
        /// Resolves a type of the tool's assembly by its full name, so tests can reach types they
        /// cannot name directly. An unknown name throws.
        /// </summary>
        public static Type ToolType(string name)
        {
            return typeof(frmMain).Assembly.GetType("IED_Config_Tool." + name, true);
        }
    }

    /// <summary>
    /// The main program's GOOSESimulation folder (Documents/Obsaro/IED Simulator/Projects), made
    /// for each test with two simulated IEDs and a macmap.cfg. What was there before is kept
    /// aside and put back after the tests.
    /// </summary>
    public class ToolFixture : IDisposable
    {
        public static readonly string Obsaro = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Obsaro");
        public static readonly string Simulator = Path.Combine(Obsaro, "IED Simulator");
        public static readonly string Folder = Path.Combine(Simulator, "Projects", "GOOSESimulation");
        public static readonly string Marker = Path.Combine(Obsaro, "mappingsave.cfg");
        /// <summary>
        /// Null when no Simulator folder existed at the start; Dispose then only deletes what the
        /// tests made.
        /// </summary>
        private readonly string backup;
        /// <summary>
        /// Evaluated when the fixture is created, so Dispose removes Obsaro only if it was absent
        /// then and is empty at the end.
        /// </summary>
        private readonly bool madeObsaro = !Directory.Exists(Obsaro);

        public ToolFixture()
        {
            // A backup left from an earlier run is deleted first, because Directory.Move throws
            // when the destination exists.
            if (Directory.Exists(Simulator))
            {
                backup = Simulator + ".testbackup";
                if (Directory.Exists(backup)) Directory.Delete(backup, true);
                Directory.Move(Simulator, backup);
            }
        }

        /// <summary>
        /// Removes the test data and marker first, so the backup can move back into the Simulator
        /// path.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(Simulator)) Directory.Delete(Simulator, true);
            if (File.Exists(Marker)) File.Delete(Marker);
            if (backup != null) Directory.Move(backup, Simulator);
            if (madeObsaro && Directory.Exists(Obsaro) && Directory.GetFileSystemEntries(Obsaro).Length == 0) Directory.Delete(Obsaro);
        }

        /// <summary>
        /// Rebuilds the whole Simulator tree on each call, so every test starts from the same
        /// files, and removes any marker left by an earlier test.
        /// </summary>
        public static void MakeProject()
        {
            if (Directory.Exists(Simulator)) Directory.Delete(Simulator, true);
            Directory.CreateDirectory(Path.Combine(Folder, "SimFiles"));
            File.WriteAllText(Path.Combine(Folder, "SimFiles", "IED1.cid"), Scl("IED1", "127.0.0.1", "01-0C-CD-01-00-01", "01-0C-CD-04-00-01"));
            File.WriteAllText(Path.Combine(Folder, "SimFiles", "IED2.cid"), Scl("IED2", "127.0.0.2", "01-0C-CD-01-00-02", "01-0C-CD-04-00-02"));
            // As the main program writes it: type|MAC|remote MAC|source IP|multicast IP|IED|LD|CB ref|dataset|app ID
            File.WriteAllText(Path.Combine(Folder, "macmap.cfg"),
                "GOOSE|01-0C-CD-01-00-22|01-0C-CD-01-00-33|127.0.0.2|230.0.0.1|IED2|LD0|IED2LD0/LLN0$GO$GCB1|DS1|0001\r\n");
            if (File.Exists(Marker)) File.Delete(Marker);
        }

        /// <summary>
        /// Writes into a shared temp subfolder and overwrites a file of the same name.
        /// </summary>
        public static string WriteScl(string name, string content)
        {
            string dir = Path.Combine(Path.GetTempPath(), "iedcfgtest");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, content);
            return file;
        }

        /// <summary>
        /// Builds a minimal SCL document for one IED: one GOOSE and one SV block, DS1 with two ST
        /// entries and DS2 with two MX entries. daExtra is inserted into SPS_T, so a test can add
        /// attributes beside stVal, q and t.
        /// </summary>
        public static string Scl(string ied, string ip, string mac, string smvMac, string daExtra = "")
        {
            string vals = "";
            // Seventeen FLOAT32 attributes, v1 to v17, make the Vals entry of DS2 a 17-member
            // object.
            for (int i = 1; i <= 17; i++) vals += "<DA name=\"v" + i + "\" bType=\"FLOAT32\" fc=\"MX\"/>";
            return @"<?xml version=""1.0"" encoding=""utf-8""?>
<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"" version=""2007"" revision=""B"">
  <Header id=""" + ied + @"""/>
  <Communication>
    <SubNetwork name=""W1"">
      <ConnectedAP iedName=""" + ied + @""" apName=""AP1"">
        <Address><P type=""IP"">" + ip + @"</P><P type=""IP-SUBNET"">255.255.255.0</P></Address>
        <GSE ldInst=""LD0"" cbName=""GCB1"">
          <Address><P type=""MAC-Address"">" + mac + @"</P><P type=""APPID"">0001</P><P type=""VLAN-ID"">000</P><P type=""VLAN-PRIORITY"">4</P></Address>
          <MinTime unit=""s"" multiplier=""m"">4</MinTime><MaxTime unit=""s"" multiplier=""m"">1000</MaxTime>
        </GSE>
        <SMV ldInst=""LD0"" cbName=""MSVCB1"">
          <Address><P type=""MAC-Address"">" + smvMac + @"</P><P type=""APPID"">4001</P><P type=""VLAN-ID"">000</P><P type=""VLAN-PRIORITY"">4</P></Address>
        </SMV>
      </ConnectedAP>
    </SubNetwork>
  </Communication>
  <IED name=""" + ied + @""" manufacturer=""Cyrivik"" type=""Relay"" configVersion=""1.0"">
    <AccessPoint name=""AP1"">
      <Server>
        <LDevice inst=""LD0"">
          <LN0 lnClass=""LLN0"" lnType=""LLN0_T"" inst="""">
            <DataSet name=""DS1"">
              <FCDA ldInst=""LD0"" lnClass=""GGIO"" lnInst=""1"" fc=""ST"" doName=""Ind1"" daName=""stVal""/>
              <FCDA ldInst=""LD0"" lnClass=""GGIO"" lnInst=""1"" fc=""ST"" doName=""Ind2""/>
            </DataSet>
            <DataSet name=""DS2"">
              <FCDA ldInst=""LD0"" lnClass=""MMXU"" lnInst=""1"" fc=""MX"" doName=""TotW""/>
              <FCDA ldInst=""LD0"" lnClass=""GGIO"" lnInst=""1"" fc=""MX"" doName=""Vals""/>
            </DataSet>
            <ReportControl name=""RCB1"" rptID=""" + ied + @"RCB1"" datSet=""DS1"" confRev=""1"" buffered=""true""><TrgOps dchg=""true""/><OptFields seqNum=""true""/><RptEnabled max=""2""/></ReportControl>
            <GSEControl name=""GCB1"" datSet=""DS1"" appID=""" + ied + @"GO"" confRev=""1"" desc=""trip""/>
            <SampledValueControl name=""MSVCB1"" datSet=""DS2"" smvID=""" + ied + @"SV"" confRev=""1"" smpRate=""80"" nofASDU=""1""/>
          </LN0>
          <LN lnClass=""GGIO"" lnType=""GGIO_T"" inst=""1""/>
          <LN lnClass=""MMXU"" lnType=""MMXU_T"" inst=""1""/>
        </LDevice>
      </Server>
    </AccessPoint>
  </IED>
  <DataTypeTemplates>
    <LNodeType id=""LLN0_T"" lnClass=""LLN0""><DO name=""Mod"" type=""ENC_T""/></LNodeType>
    <LNodeType id=""GGIO_T"" lnClass=""GGIO""><DO name=""Ind1"" type=""SPS_T""/><DO name=""Ind2"" type=""SPS_T""/><DO name=""Vals"" type=""VALS_T""/></LNodeType>
    <LNodeType id=""MMXU_T"" lnClass=""MMXU""><DO name=""TotW"" type=""MV_T""/></LNodeType>
    <DOType id=""ENC_T"" cdc=""ENC""><DA name=""stVal"" bType=""Enum"" type=""Beh"" fc=""ST""/></DOType>
    <DOType id=""SPS_T"" cdc=""SPS""><DA name=""stVal"" bType=""BOOLEAN"" fc=""ST""/><DA name=""q"" bType=""Quality"" fc=""ST""/><DA name=""t"" bType=""Timestamp"" fc=""ST""/>" + daExtra + @"</DOType>
    <DOType id=""MV_T"" cdc=""MV""><DA name=""mag"" bType=""Struct"" type=""AV_T"" fc=""MX""/><DA name=""q"" bType=""Quality"" fc=""MX""/></DOType>
    <DOType id=""VALS_T"" cdc=""MV"">" + vals + @"</DOType>
    <DAType id=""AV_T""><BDA name=""f"" bType=""FLOAT32""/></DAType>
    <EnumType id=""Beh""><EnumVal ord=""1"">on</EnumVal></EnumType>
  </DataTypeTemplates>
</SCL>
";
        }
    }

    /// <summary>
    /// Every test class in the "tool" collection shares one ToolFixture, created before the first
    /// test and disposed after the last.
    /// </summary>
    [CollectionDefinition("tool")]
    public class ToolCollection : ICollectionFixture<ToolFixture> { }

    /// <summary>
    /// Starts frmMain on the project folder as Program.Main does, after clearing the tool's
    /// static state from the previous test, and waits until the project is loaded.
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// Resets the tool's statics before frmMain is built, so nothing carries over from the last
        /// test. Needs the STA thread, because it shows the form and pumps.
        /// </summary>
        public static frmMain Start(int expectedIEDs = 2)
        {
            ProjectUtil.project = new Project();
            ProjectUtil.SelctedIEDName = string.Empty;
            ProjectUtil.LastSelectedIEDName = string.Empty;
            ExportCIDUtil.ipMapping.Clear();
            // Clearing these static events drops handlers that forms from earlier tests attached.
            foreach (string ev in new[] { "IEDAddedToProject", "ProjectOpened", "evntExportCID" })
                Priv.Set(typeof(EventUtill), ev, null);
            Type util = Priv.ToolType("Util");
            // Passing true allows non-public constructors, giving fresh preferences and edit
            // tracking.
            Priv.Set(util, "preferences", Activator.CreateInstance(Priv.ToolType("UserPreferences"), true));
            Priv.Set(util, "editTracking", Activator.CreateInstance(Priv.ToolType("EditTracking"), true));
            frmMain.SIMProjectPath = ToolFixture.Folder;
            frmMain form = new frmMain();
            form.Show();
            // Waits until the expected number of IEDs has loaded, the project tree has two root
            // nodes and an IED is selected.
            Ui.Until(() => ProjectUtil.project.IEDs.Count == expectedIEDs && Tree(form, "trvProject").Nodes.Count == 2 && ProjectUtil.SelctedIEDName != "");
            Ui.Pump(100);
            return form;
        }

        public static void Close(frmMain form)
        {
            Priv.Set(form, "Saved", true);
            form.Close();
            form.Dispose();
            // The closed window's request watcher keeps polling; with Saved false it stops at its
            // next request instead of taking the marker of a later test.
            Priv.Set(form, "Saved", false);
            // Lets the messages of the close run before the next test starts.
            Ui.Pump(50);
        }

        public static TreeView Tree(frmMain form, string name) { return Priv.Get<TreeView>(form, name); }
        public static ListView List(frmMain form, string name) { return Priv.Get<ListView>(form, name); }

        public static TreeNode Node(TreeView tree, string path)
        {
            TreeNode node = DisplayUtil.GetNode(tree.Nodes, path);
            Assert.True(node != null, "no node " + path);
            return node;
        }

        /// <summary>Selects an IED in the project tree by clicking on its node.</summary>
        public static void Click(frmMain form, string ied)
        {
            // Searches only the second tree level, the children of the roots. If two nodes share
            // the text, the last one wins.
            TreeView tree = Tree(form, "trvProject");
            TreeNode node = null;
            foreach (TreeNode root in tree.Nodes)
                foreach (TreeNode n in root.Nodes)
                    if (n.Text == ied) node = n;
            Assert.NotNull(node);
            Rectangle r = node.Bounds;
            // Calls the click handler directly with a point 5 px into the node and halfway down
            // its height, rather than sending real mouse input.
            Priv.Call(form, "trvProject_MouseClick", tree, new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + r.Height / 2, 0));
        }

        /// <summary>Drops a library node on a node of another tree, as the mouse would.</summary>
        public static void Drop(frmMain form, string handler, TreeView target, TreeNode source, TreeNode destination)
        {
            // Selecting and scrolling the destination into view, then pumping, makes its Bounds
            // current before the point is taken.
            target.SelectedNode = destination;
            destination.EnsureVisible();
            Ui.Pump(50);
            Rectangle r = destination.Bounds;
            // DragEventArgs carries screen coordinates, so the node's client point is converted.
            // The data object wraps the source TreeNode itself.
            Point screen = target.PointToScreen(new Point(r.X + 5, r.Y + r.Height / 2));
            DragEventArgs e = new DragEventArgs(new DataObject(source), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Priv.Call(form, handler, target, e);
        }

        public static void Select(frmMain form, string page)
        {
            TabControl tabs = Priv.Get<TabControl>(form, "tabMain");
            tabs.SelectedTab = Priv.Get<TabPage>(form, page);
            Ui.Pump(50);
        }
    }
}
