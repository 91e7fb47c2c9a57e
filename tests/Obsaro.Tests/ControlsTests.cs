/*
 * Checks the program's display controls off-screen, each set through its own properties, through
 * the WidgetContainer that hosts it, or through event methods reached by reflection, and then
 * judged by property values or by pixels of a bitmap rendering. Draw and Near carry the pixel
 * checks: Draw renders a control at its current size, and Near compares colours within a
 * tolerance, so gradients and anti-aliasing do not fail a check. The availability tests wait in
 * real time for the controls' timers to lapse, and the last test starts real processes and reads
 * /proc, so it needs /bin/sleep, mono and a /proc file system.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The widget and tree-list rules, through the controls themselves: each is drawn into a
    /// bitmap (or driven by its own event methods) the way a form would show it.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Renders the control without showing it, through DrawToBitmap, into a new bitmap of the
        /// control's own size, so each call sees only the state set so far.
        /// </summary>
        static Bitmap Draw(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        /// <summary>
        /// True when each of R, G and B differs by at most tol, with alpha ignored; with tol 40, a
        /// pixel of (230, 20, 20) counts as Red (255, 0, 0) because no channel is more than 25 off.
        /// </summary>
        static bool Near(Color a, Color b, int tol = 40)
        {
            return Math.Abs(a.R - b.R) <= tol && Math.Abs(a.G - b.G) <= tol && Math.Abs(a.B - b.B) <= tol;
        }

        /// <summary>
        /// The tests then reach the hosted control through the property that matches the type, such
        /// as LEDSwitch, CircuitBreaker1 or UserText.
        /// </summary>
        static WidgetContainer Widget(WidgetContainer.eWidgetType type)
        {
            WidgetContainer w = new WidgetContainer();
            w.Size = new Size(400, 250);
            w.WidgetModel = type;
            return w;
        }

        [Fact]
        public void Led_ShowsOnOffColour_AndGreysOutWhenValuesStop()
        {
            LED led = new LED();
            led.OnColor = Color.Red;
            led.OffColor = Color.Blue;
            led.Value = true;
            // The inner ring, 8 px below the top, carries the state colour.
            Assert.True(Near(Draw(led).GetPixel(23, 8), Color.Red), "on");
            led.Value = false;
            Assert.True(Near(Draw(led).GetPixel(23, 8), Color.Blue), "off");

            // No new value follows within the timer span, so by the end of the sleep the LED has
            // marked itself NonAvail and draws NonAvailColor; the next Value assignment brings
            // back the state colour.
            led.TimerValue = 30;
            Thread.Sleep(200);
            Assert.True(led.NonAvail);
            Assert.True(Near(Draw(led).GetPixel(23, 8), led.NonAvailColor), "not available");
            led.Value = true;
            Assert.True(Near(Draw(led).GetPixel(23, 8), Color.Red), "back on a new value");
        }

        [Fact]
        public void SquareLed_WidgetValue_SwitchesLampColour()
        {
            WidgetContainer w = Widget(WidgetContainer.eWidgetType.SquareLed);
            w.LEDSwitch.OnColor = Color.Red;
            w.LEDSwitch.OffColor = Color.Blue;
            w.WidgetValue = "1";
            Assert.True(Near(Draw(w.LEDSwitch).GetPixel(6, 6), Color.Red));
            w.WidgetValue = "0";
            Assert.True(Near(Draw(w.LEDSwitch).GetPixel(6, 6), Color.Blue));
            // A contact given one of its open values other than "1" is drawn open (Mode2, red).
            Contact2 contact = new Contact2 { Size = new Size(150, 94), Value = "true" };
            // Pixel (6, 12) is the one sampled for every two-state symbol in these tests, on a
            // symbol sized 150 by 94.
            Assert.True(Near(Draw(contact).GetPixel(6, 12), Color.Red), "contact true");
        }

        [Theory]
        [InlineData(WidgetContainer.eWidgetType.CircuitBreaker1)]
        [InlineData(WidgetContainer.eWidgetType.DisconnectSwitch)]
        public void BreakerAndSwitch_PositionFromTwoBitState(WidgetContainer.eWidgetType type)
        {
            WidgetContainer w = Widget(type);
            // The symbol is sized 150 by 94 so that the sampled pixel (6, 12) lies on the area
            // that takes the state colour for both symbol types.
            Control symbol = type == WidgetContainer.eWidgetType.CircuitBreaker1 ? (Control)w.CircuitBreaker1 : w.DisconnectSwitch;
            symbol.Size = new Size(150, 94);
            w.WidgetValue = "2(10)";                  // on: mode 3, red
            Assert.True(Near(Draw(symbol).GetPixel(6, 12), Color.Red), "10");
            w.WidgetValue = "01";                     // off: mode 2, light green
            Assert.True(Near(Draw(symbol).GetPixel(6, 12), Color.LightGreen), "01");
            w.WidgetValue = "11";                     // bad state: mode 4, yellow
            Assert.True(Near(Draw(symbol).GetPixel(6, 12), Color.Yellow), "11");
            w.WidgetValue = "abc";                    // not a state: drawn as 0, intermediate
            Assert.True(Near(Draw(symbol).GetPixel(6, 12), Color.LightGray), "unknown");
            // A colour chosen in the widget's property sheet reaches the symbol.
            object sheet = Activator.CreateInstance(typeof(WidgetContainer).Assembly.GetType(type == WidgetContainer.eWidgetType.CircuitBreaker1 ? "Obsaro.CircuitBreakerProperties" : "Obsaro.DisconnectedSwitchProperties"), w);
            // The sheet is built around the widget by reflection, since its type is looked up by
            // name; "11" is then set again so that the symbol is drawn in mode 4 with the colour
            // the sheet just gave it.
            sheet.GetType().GetProperty("Mode4BackColor").SetValue(sheet, Color.Blue);
            w.WidgetValue = "11";
            Assert.True(Near(Draw(symbol).GetPixel(6, 12), Color.Blue), "property sheet");
        }

        [Fact]
        public void UserText_ShowsTheTextOfTheState()
        {
            WidgetContainer w = Widget(WidgetContainer.eWidgetType.UserText);
            w.UserText.Mode3Settings.BackColor = Color.Red;
            w.UserText.Mode2Settings.BackColor = Color.Blue;
            w.WidgetValue = "2";
            // Value "2" shows the Mode3 settings and "1" the Mode2 settings, so the text widget's
            // mode is one above its value.
            Assert.True(Near(Draw(w.UserText).GetPixel(3, 3), Color.Red));
            w.WidgetValue = "1";
            Assert.True(Near(Draw(w.UserText).GetPixel(3, 3), Color.Blue));

            // A colour chosen in the widget's property sheet reaches the text widget.
            object sheet = Activator.CreateInstance(typeof(WidgetContainer).Assembly.GetType("Obsaro.CircuitCircuitTextProperties"), w);
            // The value is still "1", that is mode 2, so the next drawing already shows the
            // sheet's new Mode2 colour without a new value being set.
            sheet.GetType().GetProperty("Mode2BackColor").SetValue(sheet, Color.Yellow);
            Assert.True(Near(Draw(w.UserText).GetPixel(3, 3), Color.Yellow), "property sheet");
        }

        [Fact]
        public void Gauges_KeepTheNeedleWithinMinMax()
        {
            WidgetContainer w = Widget(WidgetContainer.eWidgetType.CircularGauge);
            w.WidgetValue = "40";
            // 150 and -1 are both refused and leave the previous 40 in place, while 100 is taken,
            // so the default range reaches at least 100 but not 150.
            w.WidgetValue = "150";
            Assert.Equal(40f, w.CircularGauge.Value);
            w.WidgetValue = "-1";
            Assert.Equal(40f, w.CircularGauge.Value);
            w.WidgetValue = "100";
            Assert.Equal(100f, w.CircularGauge.Value);

            AngularGauge ag = new AngularGauge();
            ag.Min = 10;
            ag.Value = 5;
            // A value under Min is not raised to Min: with Min 10, setting 5 leaves 0.
            Assert.Equal(0f, ag.Value);
            ag.Value = 10;
            Assert.Equal(10f, ag.Value);

            // A value that comes within TimerValue keeps the gauge out of the grey state for a
            // whole TimerValue more; only then, with no further value, does it grey out.
            ag.TimerValue = 1000;
            // Traced: the value arrives at 600 ms, so at 1200 ms only 600 ms have passed since
            // then and the gauge is still fresh; at 2100 ms 1500 ms have passed, more than the
            // 1000, and it has greyed.
            Thread.Sleep(600);
            ag.Value = 20;
            Thread.Sleep(600);
            Assert.False(ag.NonAvail, "fresh value");
            Thread.Sleep(900);
            Assert.True(ag.NonAvail, "values stopped");
        }

        [Fact]
        public void Grid_TopLeftCornerIsPaintedAndTakesAClick()
        {
            // The corner cell above the row headers has column index -1.
            CustomGrid grid = new CustomGrid();
            grid.Size = new Size(200, 100);
            grid.Columns.Add("name", "Name");
            grid.Rows.Add("LD0");
            // The handler is invoked by reflection with column and row -1, the corner cell; the
            // test has no assertion and passes as long as neither the click nor the drawing
            // throws.
            typeof(CustomGrid).GetMethod("CustomGrid_CellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { grid, new DataGridViewCellMouseEventArgs(-1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Draw(grid);
        }

        [Fact]
        public void FileListSizeOrder_EqualSizesCompareEqual()
        {
            // The file browser sorts its size column ("12 KB") with this comparer; no test of the
            // main window sorts that column, so it is checked here.
            ListViewItemComparer size = new ListViewItemComparer(ListViewItemComparer.ColValueType.Numeric, SortOrder.Ascending, 1);
            ListViewItem a = new ListViewItem(new[] { "a.scd", "12 KB" }), b = new ListViewItem(new[] { "b.scd", "12 KB" }), c = new ListViewItem(new[] { "c.scd", "3 KB" });
            // Column 1 is compared as numbers: equal "12 KB" values give 0, and 12 against 3 gives
            // 1, where a text comparison would put "12" before "3".
            Assert.Equal(0, size.Compare(a, b));
            Assert.Equal(1, size.Compare(a, c));
            Assert.Equal(-1, size.Compare(c, b));
        }

        /// <summary>
        /// Counts every pixel within 10 of DigitColor in a rendering of the value, which measures
        /// how much segment area is lit.
        /// </summary>
        static int Lit(DigitalDisplay d, string value)
        {
            d.Value = value;
            Bitmap bmp = Draw(d);
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (Near(bmp.GetPixel(x, y), d.DigitColor, 10))
                        n++;
            return n;
        }

        [Fact]
        public void DigitalDisplay_LightsTheSevenSegmentsOfEachCharacter()
        {
            DigitalDisplay d = new DigitalDisplay();
            d.Size = new Size(60, 100);
            d.InnerColor = Color.Black;
            d.DigitColor = Color.Lime;
            int one = Lit(d, "1"), seven = Lit(d, "7"), zero = Lit(d, "0"), eight = Lit(d, "8");
            Assert.True(one > 0);
            // The order follows the segment counts of the characters: 1 lights two, 7 three, 0 six
            // and 8 seven; "?" has no segment pattern and lights none.
            Assert.True(one < seven && seven < zero && zero < eight, one + " " + seven + " " + zero + " " + eight);
            Assert.Equal(0, Lit(d, "?"));
            // A decimal point lights the point of the digit before it and takes no cell.
            d.Size = new Size(120, 100);
            // The width is doubled to leave room for two character cells; "1.5" lights the same
            // two digits as "15" plus a point, so it has more lit pixels.
            Assert.True(Lit(d, "1.5") > Lit(d, "15"));
        }

        class TestTree : TreelistVew
        {
            /// <summary>
            /// Exposes the protected OnMouseClick so a test can click at a client point without a
            /// window or real mouse input.
            /// </summary>
            public void ClickAt(Point p) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
        }

        [Fact]
        public void TreeList_ColumnValuesAndChildren()
        {
            TreelistVew tree = new TreelistVew();
            TreeListNode ld = new TreeListNode(tree, "LD0", 2);
            // A node built with a parent joins that parent's ChildNode list by itself, which is
            // why ld has two children although only ld is added to the tree.
            TreeListNode da = new TreeListNode(tree, ld, "Pos.stVal", 0, new string[] { "Dbpos", "Position", "10" });
            TreeListNode q = new TreeListNode(tree, ld, "Pos.q", 0, "Quality");
            tree.Nodes.AddNode(ld);

            Assert.Same(ld, da.ParentNode);
            Assert.Equal(2, ld.ChildNode.Count);
            Assert.Equal(1, da.NodeLevel);
            Assert.Equal("Pos.stVal", da.GetColumnValue(0));
            Assert.Equal("Dbpos", da.GetColumnValue(1));
            // Column 0 is the node's text and the string array fills columns 1 to 3 in order; q's
            // single string fills only column 1.
            Assert.Equal("10", da.GetColumnValue(3));
            Assert.Equal("", q.GetColumnValue(3));
            q.SetColumnValue(4, true);
            // A boolean column value reads back as "1", and a column never set reads as "".
            Assert.Equal("1", q.GetColumnValue(4));
            Assert.Equal("", q.GetColumnValue(2));
            ld.ChildNode.RemoveNode(da);
            // Removing the first child moves the remaining one down to index 0.
            Assert.Same(q, ld.ChildNode[0]);
            Assert.Equal(1, ld.ChildNode.Count);
        }

        [Fact]
        public void TreeList_GlyphClickCollapsesAndExpands()
        {
            TestTree tree = new TestTree();
            tree.Size = new Size(400, 300);
            tree.Columns.Add(new TreeListColumn("Name", "Name"));
            tree.Columns.Add(new TreeListColumn("Type", "Type"));
            // The first row sits under the header band, so the tested rows start with the second.
            tree.Nodes.AddNode(new TreeListNode(tree, "first"));
            TreeListNode ld = new TreeListNode(tree, "LD0", 2);
            new TreeListNode(tree, ld, "a", 0, "Bool");
            new TreeListNode(tree, ld, "b", 0, "Int");
            tree.Nodes.AddNode(ld);
            TreeListNode after = new TreeListNode(tree, "LD1", 2);
            tree.Nodes.AddNode(after);
            tree.ExpandAll();
            Draw(tree);
            // LD1's top with both children of LD0 showing is the reference for the two moves that
            // follow.
            int yExpanded = after.ClientRect.Y;
            Assert.Equal("Int", ld.ChildNode[1].GetColumnValue(1));

            // Level-0 glyphs are at x = 1, a quarter row below the row's top.
            tree.ClickAt(new Point(5, ld.ClientRect.Y + 8));
            Assert.False(ld.Expand);
            Draw(tree);
            // Collapsing hides rows "a" and "b", so LD1 moves up by exactly two row heights; with
            // 16-pixel rows it would rise by 32 pixels.
            Assert.Equal(yExpanded - 2 * ld.ClientRect.Height, after.ClientRect.Y);

            tree.ClickAt(new Point(5, ld.ClientRect.Y + 8));
            Assert.True(ld.Expand);
            Draw(tree);
            Assert.Equal(yExpanded, after.ClientRect.Y);
        }

        [Fact]
        public void IPAddressBox_RefusesAnOctetOver255()
        {
            IPAddressBox ip = new IPAddressBox();
            ip.IPAddress = new int[] { 300, 168, 1, 256 };
            // Each octet above 255 is held at 255: 300 and 256 both read back as 255.
            Assert.Equal("255.168.1.255", ip.GetIPAddress('.'));

            // Typing a third digit that makes the octet exceed 255 is swallowed.
            ip.IPValue2.Text = "25";
            KeyEventArgs six = new KeyEventArgs(Keys.D6);
            // OnKeyDown is protected, so it is called by reflection on the second octet box; "25"
            // followed by 6 would make 256 and is marked handled, while 5 makes 255 and is let
            // through.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ip.IPValue2, new object[] { six });
            Assert.True(six.Handled);
            KeyEventArgs five = new KeyEventArgs(Keys.D5);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ip.IPValue2, new object[] { five });
            Assert.False(five.Handled);

            IPTextBox box = new IPTextBox();
            box.Text = "127.0.0.1";
            Assert.Equal("127.0.0.1", box.Text);
            box.IPValue3.Text = "";
            // Clearing any one octet makes the whole address text empty.
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void VistaButton_DrawsItsCaptionOnceInTheMiddle()
        {
            VistaButton b = new VistaButton { Size = new Size(79, 23), ButtonFirstColor = Color.Azure, ButtonSecondColor = Color.AliceBlue };
            b.Text = "Register";
            Bitmap bmp = Draw(b);
            // The dark pixels inside the one-pixel black outline are the caption's.
            int left = bmp.Width, right = -1, top = bmp.Height, bottom = -1;
            // Scans inside the one-pixel outline for dark pixels and keeps their bounding box,
            // which is the caption's extent.
            for (int x = 1; x < bmp.Width - 1; x++)
                for (int y = 1; y < bmp.Height - 1; y++)
                    if (Near(bmp.GetPixel(x, y), Color.Black, 100))
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x); top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
            Size text = TextRenderer.MeasureText(b.Text, b.Font);
            string where = left + "-" + right + ", " + top + "-" + bottom;
            // The box must be narrower and lower than one measured caption, which a caption drawn
            // twice side by side or one above the other would break.
            Assert.True(right >= left && right - left < text.Width && bottom - top < text.Height, where);
            // Centring is checked through the sums of the edges: with a width of 79, left 20 and
            // right 58 give 78, one off, well within the 6 allowed, so each midpoint lies within 3
            // pixels of the centre.
            Assert.True(Math.Abs(left + right - bmp.Width) <= 6 && Math.Abs(top + bottom - bmp.Height) <= 6, where);
        }

        [Fact]
        public void ApplicationContainer_StartsTheProgram_AndEndsItWhenDisposedOrAtItsOwnProgramsExit()
        {
            ApplicationContainer container = new ApplicationContainer();
            IntPtr hwnd;
            // HostApp starts the program with its arguments and returns the new process id, which
            // the test then watches.
            int pid = container.HostApp("/bin/sleep", "30", out hwnd);
            System.Diagnostics.Process proc = System.Diagnostics.Process.GetProcessById(pid);
            Assert.False(proc.HasExited);
            container.Dispose();
            Assert.True(proc.WaitForExit(5000));
            // A path that does not exist makes HostApp throw rather than return an id.
            Assert.ThrowsAny<Exception>(() => new ApplicationContainer().HostApp("/nonexistent/Simulator.exe", "", out hwnd));

            // A program that ends with Environment.Exit, as the main window's close does, disposes no
            // container: its exit ends the hosted program too.
            string program = typeof(ApplicationContainer).Assembly.Location, exe = Path.Combine(Path.GetTempPath(), "exits-" + pid + ".exe");
            // Compiles a small executable that references the program's assembly, hosts sleep,
            // prints the child's id and ends through Environment.Exit without disposing the
            // container.
            var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters(new[] { program, "System.dll", "System.Windows.Forms.dll" }, exe) { GenerateExecutable = true },
                "class Exits { static void Main() { System.IntPtr h; System.Console.WriteLine(new Obsaro.ApplicationContainer().HostApp(\"/bin/sleep\", \"30\", out h)); System.Environment.Exit(0); } }");
            Assert.Empty(built.Errors);
            var start = new System.Diagnostics.ProcessStartInfo("mono", exe) { UseShellExecute = false, RedirectStandardOutput = true };
            // MONO_PATH lets mono find the program's assembly beside the test assembly when
            // running the executable from the temp folder.
            start.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(program);
            using (System.Diagnostics.Process exits = System.Diagnostics.Process.Start(start))
            {
                // The first line of output is the hosted sleep's process id, printed before the
                // exit.
                pid = int.Parse(exits.StandardOutput.ReadLine());
                Assert.True(exits.WaitForExit(20000));
            }
            File.Delete(exe);
            // Ended, or left unreaped by its parent's end.
            Assert.True(SpinWait.SpinUntil(() => !File.Exists("/proc/" + pid + "/stat") || File.ReadAllText("/proc/" + pid + "/stat").Split(' ')[2] == "Z", 5000));
        }
    }
}
