/*
 * Drives the viewer end to end on recordings from Recordings, reaching private fields and handlers
 * by name through Ui. A typical test makes a temp folder and opens frmMain. It selects a file row
 * to list that recording's signals, ticks signals and adds them, then shows the graph, which opens
 * a frmGrphicalView tab. Later steps act on that view and check chart objects, grid cells or
 * rendered pixels. Ui.WithModals runs an action while catching message boxes and dialogs: it
 * returns their texts, and an optional callback fills in a dialog and returns true once it has
 * acted. Parallel runs are switched off because tests change process-wide state such as the
 * current directory, the thread culture and the static language code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChartDirector;
using Comtrade;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComtradeReader.Tests
{
    /// <summary>
    /// The viewer's jobs, driven through its forms under Xvfb on recordings made in a temp folder.
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// The form is shown and given 300 ms through Ui.Pump to load the folder listing before
        /// tests read its grids.
        /// </summary>
        static frmMain OpenMain(string dir, string lang = "EN")
        {
            frmMain main = new frmMain(dir, lang);
            main.Show();
            Ui.Pump(300);
            return main;
        }

        static DataGridView Grid(frmMain main, string name) { return Ui.Get<DataGridView>(main, name); }

        /// <summary>Selects the recording's row in the file list, which lists its signals.</summary>
        static void SelectFile(frmMain main, string name)
        {
            // Column 1 of the file list holds the recording name without extension; First throws
            // if the name is missing.
            DataGridView files = Grid(main, "datGrdViewFiles");
            DataGridViewRow row = files.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == name);
            files.ClearSelection();
            row.Selected = true;
            // The handler is called by name so that the signal list is filled at once for the
            // selected row.
            Ui.Call(main, "datGrdViewFiles_SelectionChanged", null, EventArgs.Empty);
        }

        /// <summary>Ticks the given signal rows (0-based) only, and adds them to the selection.</summary>
        static List<string> AddSignals(frmMain main, params int[] rows)
        {
            // Column 0 is the tick box; rows not given are set to 0, so ticks left from an earlier
            // call are cleared.
            DataGridView list = Grid(main, "dataGridView_List");
            for (int i = 0; i < list.RowCount; i++)
                list[0, i].Value = rows.Contains(i) ? 1 : 0;
            // The returned texts are the message boxes raised while adding, such as duplicate or
            // limit warnings; an empty list means none.
            return Ui.WithModals(() => Ui.Click(main, "glasBtnChnlAdd_Click"));
        }

        /// <summary>Shows the graph of the selection and returns the new view once drawn.</summary>
        static frmGrphicalView ShowGraph(frmMain main, List<string> messages = null)
        {
            TabControlAdv tabs = Ui.Get<TabControlAdv>(main, "tabControlMain");
            // The tab count is taken before the click to tell whether a new graph tab was opened.
            int before = tabs.TabPages.Count;
            List<string> msgs = Ui.WithModals(() => Ui.Click(main, "glasBtnShwGrph_Click"));
            if (messages != null) messages.AddRange(msgs);
            // The count must grow unless four tabs were already open, in which case it need not
            // grow; the dialog texts explain a failure.
            Assert.True(tabs.TabPages.Count > before || before == 4, string.Join("; ", msgs));
            // The selected tab must host exactly one graph view.
            frmGrphicalView view = tabs.SelectedTab.Controls.OfType<frmGrphicalView>().Single();
            // Waits until the view holds controls and its chart viewer has a MultiChart, so the
            // first drawing is done before any checks.
            Ui.PumpUntil(() => view.Controls.Count > 0 && Ui.Get<WinChartViewer>(view, "winChrtViewer").Chart is MultiChart);
            Ui.Pump(300);
            return view;
        }

        static MultiChart Chart(frmGrphicalView view) { return Ui.Get<WinChartViewer>(view, "winChrtViewer").Chart as MultiChart; }

        /// <summary>
        /// Both radio buttons are set explicitly, and the layout is chosen before the signals are
        /// added.
        /// </summary>
        static frmGrphicalView OpenGraph(string dir, string rec, bool superImposed, params int[] rows)
        {
            frmMain main = OpenMain(dir);
            SelectFile(main, rec);
            Ui.Get<RadioButton>(main, "rdBtnSuprImpsd").Checked = superImposed;
            Ui.Get<RadioButton>(main, "rdBtnStckd").Checked = !superImposed;
            AddSignals(main, rows);
            return ShowGraph(main);
        }

        [Fact]
        public void BrowsesFoldersAndListsRecordings()
        {
            // The folder holds two sub-folders, "rec" and "rec2", and only the second gets a
            // recording.
            string dir = Recordings.NewDir(), other = Path.Combine(dir, "rec2");
            // A sibling whose name is a prefix of the typed folder's is not followed.
            Directory.CreateDirectory(Path.Combine(dir, "rec"));
            Directory.CreateDirectory(other);
            Recordings.Ascii(dir, "asc");
            Recordings.Binary(dir, "bin");
            // A .cfg with no .dat beside it must not be listed.
            File.WriteAllText(Path.Combine(dir, "lone.cfg"), "no data file beside it");
            Recordings.Ascii(other, "second");
            frmMain main = OpenMain(dir);
            DataGridView files = Grid(main, "datGrdViewFiles");
            // The names are sorted before comparing, so the test does not depend on the listing
            // order.
            Assert.Equal(new[] { "asc", "bin" }, files.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(s => s));
            // Column 3 shows the file size in kilobytes.
            Assert.EndsWith(" KB", files.Rows[0].Cells[3].Value.ToString());

            // Typing another folder and pressing Return lists that folder.
            System.Windows.Forms.TextBox path = Ui.Get<System.Windows.Forms.TextBox>(main, "txtBoxPath");
            path.Text = other;
            // The KeyDown handler is called with Return, as if the key had been pressed in the
            // path box.
            Ui.Call(main, "txtBoxPath_KeyDown", path, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "second" }, files.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()));
            main.Close();
        }

        [Fact]
        public void ShowsTheSignalsOfARecording()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmMain main = OpenMain(dir);
            SelectFile(main, "asc");
            DataGridView list = Grid(main, "dataGridView_List");
            // Column 3 holds the signal name and column 4 its kind, in config order: analogs
            // first, then digitals.
            Assert.Equal(new[] { "Va", "Vb", "Vc", "Trip", "Close" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()));
            Assert.Equal(new[] { "Analog", "Analog", "Analog", "Digital", "Digital" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value.ToString()));
            // The exact spacing of the label text is part of the check.
            Assert.Equal("Analog: 3      Digital: 2", Ui.Get<Label>(main, "LblTitle").Text);
            // The rate is read from a private field of the form.
            Assert.Equal(1000, Ui.Get<int>(main, "configFileSampleRate"));

            // Without a rate in the .cfg, it comes from the .dat timestamps (1 ms apart).
            Recordings.Ascii(dir, "norate", rate: 0);
            // A refresh is needed so that the new recording appears in the file list.
            Ui.Click(main, "glassBtnRefresh_Click");
            SelectFile(main, "norate");
            Assert.Equal(1000, Ui.Get<int>(main, "configFileSampleRate"));
            main.Close();
        }

        [Fact]
        public void OpensTheRecordingGivenAtStart()
        {
            // As Program.Main starts it with a .cfg path, in a folder holding another recording:
            // the signals added are those of the recording given, whichever row it is on.
            string dir = Recordings.NewDir(), cwd = Directory.GetCurrentDirectory();
            Recordings.Ascii(dir, "feeder1");
            Recordings.Ascii(dir, "feeder2");
            try
            {
                // The form is given a bare .cfg name while the current directory is this folder;
                // the finally block restores it so later tests see the old directory.
                Directory.SetCurrentDirectory(dir);
                foreach (string name in new[] { "feeder1", "feeder2" })
                {
                    frmMain main = new frmMain(dir, name + ".cfg", "EN");
                    main.Show();
                    Ui.Pump(300);
                    // Adding row 0 must take Va from the recording given at start, not from
                    // whichever file row is first.
                    AddSignals(main, 0);
                    // Column 5 of the selected-signals grid holds the source recording's name.
                    Assert.Equal(name, Grid(main, "datGrdViewSelctedChnls").Rows[0].Cells[5].Value);
                    main.Close();
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void SelectsSignalsRefusingDuplicates()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmMain main = OpenMain(dir);
            SelectFile(main, "asc");
            // Rows 0, 1 and 3 are Va, Vb and Trip; no messages are expected.
            Assert.Empty(AddSignals(main, 0, 1, 3));
            DataGridView sel = Grid(main, "datGrdViewSelctedChnls");
            Assert.Equal(new[] { "Va", "Vb", "Trip" }, sel.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()));
            // Each analog signal starts on a chart of its own.
            Assert.Equal(new[] { "Chart_1", "Chart_2", "" }, sel.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()));
            // This label spaces its text differently from the signal-list title checked elsewhere.
            Assert.Equal("Analog: 2     Digital: 1", Ui.Get<Label>(main, "lblTypeCount").Text);

            // Re-adding Vb must leave the selection at three rows and raise a warning.
            List<string> msgs = AddSignals(main, 1);
            Assert.Equal(3, sel.RowCount);
            Assert.Contains(msgs, m => m.Contains("Channel already selected."));

            // At most 24 signals: five files of five signals stop at the 24th.
            Ui.Click(main, "glasBtnDeltAll_Click");
            // Five recordings of five signals each offer 25 signals, one more than the limit.
            for (int f = 1; f <= 5; f++)
                Recordings.Ascii(dir, "rec" + f);
            // A refresh lists the five new recordings before they are selected.
            Ui.Click(main, "glassBtnRefresh_Click");
            msgs.Clear();
            for (int f = 1; f <= 5; f++)
            {
                SelectFile(main, "rec" + f);
                msgs.AddRange(AddSignals(main, 0, 1, 2, 3, 4));
            }
            // Adding stops at exactly 24 rows, and the message below is raised.
            Assert.Equal(24, sel.RowCount);
            Assert.Contains(msgs, m => m.Contains("Maximum of 24 channels can be selected."));
            main.Close();
        }

        static Bitmap Render(frmGrphicalView view)
        {
            WinChartViewer viewer = Ui.Get<WinChartViewer>(view, "winChrtViewer");
            // The bitmap matches the viewer's size, so chart coordinates can be used as pixel
            // positions.
            Bitmap b = new Bitmap(viewer.Width, viewer.Height);
            viewer.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            return b;
        }

        static int CountColor(Bitmap b, int x, int y0, int y1, Func<Color, bool> test)
        {
            int n = 0;
            // The y range is clamped to the bitmap and y1 is exclusive; x is not checked and must
            // lie inside the bitmap.
            for (int y = Math.Max(0, y0); y < Math.Min(b.Height, y1); y++)
                if (test(b.GetPixel(x, y))) n++;
            return n;
        }

        static AnalogChannel Channel(frmGrphicalView view, string id)
        {
            // First throws if no analog channel has this ID.
            return Ui.Get<List<AnalogChannel>>(view, "m_analogChnls").First(c => c.ChanelID == id);
        }

        /// <summary>The y data drawn for a chart's first line (kept by the chart stand-in).</summary>
        static double[] DrawnY(XYChart chart)
        {
            // The chart's private layer list is read by name; layer 0 is the chart's first line.
            System.Collections.IList layers = Ui.Get<System.Collections.IList>(chart, "_layers");
            return Ui.Get<List<double[]>>(layers[0], "Data")[0];
        }

        /// <summary>Row of a signal ("Va (asc)") in a value grid.</summary>
        static int Row(GridControl grid, int col, string signal)
        {
            // The loop runs up to RowCount inclusive, since GridControl numbers its rows from 1
            // with 0 as the header row.
            for (int r = 0; r <= grid.RowCount; r++)
                if (grid[r, col].Text == signal) return r;
            // The message names the missing signal, so a failure shows which row was looked for.
            throw new Exception(signal + " not in grid");
        }

        static double Num(GridControl grid, int row, int col) { return Convert.ToDouble(grid[row, col].Text); }

        [Fact]
        public void ShowsTheGraphStackedAndSuperimposed()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            List<string> msgs = new List<string>();
            frmMain main = OpenMain(dir);
            SelectFile(main, "asc");
            AddSignals(main, 0, 1, 2, 3, 4);
            frmGrphicalView view = ShowGraph(main, msgs);
            // No message mentioning memory may appear while the graph is drawn.
            Assert.DoesNotContain(msgs, m => m.Contains("memory"));
            MultiChart chart = Chart(view);
            Ui.Shot("graph");
            // Three stacked analog charts and two digital rows; the reference line starts hidden.
            Assert.Equal(5, chart.getChartCount());
            XYChart va = chart.getChart(0) as XYChart, trip = chart.getChart(3) as XYChart;
            // The y values handed to the chart must equal the channel's computed y values.
            Assert.Equal(Channel(view, "Va").GetCalcYVal, DrawnY(va));
            using (Bitmap b = Render(view))
            {
                // The trigger mark (red, dashed) at 200 ms; the digital Trip row is filled from its
                // rise at 200 ms on.
                Assert.True(CountColor(b, va.getXCoor(200), va.getPlotArea().getTopY(), va.getPlotArea().getBottomY(), c => c.R > 200 && c.G < 60 && c.B < 60) > 5);
                int tripY = trip.getPlotArea().getTopY(), tripY1 = trip.getPlotArea().getBottomY();
                Func<Color, bool> blue = c => c.B > 200 && c.R < 60;
                // The Trip area is filled from 600 ms onwards, so it shows more than twice as many
                // blue pixels there as at 100 ms, before the rise.
                Assert.True(CountColor(b, trip.getXCoor(600), tripY, tripY1, blue) > 2 * CountColor(b, trip.getXCoor(100), tripY, tripY1, blue));
            }
            main.Close();

            // Superimposed: every analog signal in one chart.
            frmGrphicalView sup = OpenGraph(dir, "asc", true, 0, 1, 2, 3);
            // One shared analog chart plus one digital row makes two charts.
            Assert.Equal(2, Chart(sup).getChartCount());
            // The shared chart has one layer for each of the three analog signals.
            Assert.Equal(3, Ui.Get<System.Collections.IList>(Chart(sup).getChart(0), "_layers").Count);
            sup.ParentForm.Close();
        }

        [Fact]
        public void ZoomsScrollsAndResets()
        {
            string dir = Recordings.NewDir();
            Recordings.Binary(dir, "bin");
            frmGrphicalView view = OpenGraph(dir, "bin", false, 0, 1);
            WinChartViewer viewer = Ui.Get<WinChartViewer>(view, "winChrtViewer");
            // Zoom-in mode must be active before the click.
            Ui.Get<RadioButton>(view, "rdBtnZoonIn").Checked = true;
            XYChart top = Chart(view).getChart(0) as XYChart;
            // The click point is the middle of the top plot, 20 px below its top edge.
            int x = (top.getPlotArea().getLeftX() + top.getPlotArea().getRightX()) / 2, y = top.getPlotArea().getTopY() + 20;
            // A press and release at the same point is a click, which zooms in by two: the
            // viewport width goes from 1 to 0.5.
            Ui.Call(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Ui.Call(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Assert.Equal(0.5, viewer.ViewPortWidth, 3);
            HScrollBar bar = Ui.Get<HScrollBar>(view, "hScrollBarZoom");
            Assert.True(bar.Visible);
            // The chart object is fetched again because the viewer draws a new one after each
            // change.
            top = Chart(view).getChart(0) as XYChart;
            // The redrawn charts span the visible half of the recording.
            Assert.Equal(viewer.getValueAtViewPort("x", viewer.ViewPortLeft), top.getXValue(top.getPlotArea().getLeftX()), 0);
            Assert.Equal(viewer.getValueAtViewPort("x", viewer.ViewPortLeft + 0.5), top.getXValue(top.getPlotArea().getRightX()), 0);

            // With the scroll bar at 100, the viewport left is 0.1; across the 0 to 999 ms
            // recording, the first x drawn is 0.1 * 999 = 99.9 ms.
            bar.Value = 100;
            Ui.Call(view, "hScrollBarZoom_Scroll", bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, 100));
            top = Chart(view).getChart(0) as XYChart;
            Assert.Equal(0.1, viewer.ViewPortLeft, 3);
            Assert.Equal(99.9, top.getXValue(top.getPlotArea().getLeftX()), 0);

            // A drag in scroll mode past the start redraws only while the view moves.
            Ui.Get<RadioButton>(view, "rdBtnScroll").Checked = true;
            Ui.Call(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // Dragging right by 300 px would move the view before the start, so its left edge is
            // clamped at 0.
            Ui.Call(viewer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, x + 300, y, 0));
            Assert.Equal(0, viewer.ViewPortLeft);
            MultiChart drawn = Chart(view);
            // The view is already at its start, so a further move must keep the same chart object:
            // no redraw happens.
            Ui.Call(viewer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, x + 310, y, 0));
            Assert.Same(drawn, Chart(view));
            Ui.Call(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 310, y, 0));

            // Reset brings the full width back, hides the scroll bar and starts the x axis at 0
            // again.
            Ui.Click(view, "glassBtnResetZoom_Click");
            top = Chart(view).getChart(0) as XYChart;
            Assert.Equal(1.0, viewer.ViewPortWidth);
            Assert.False(bar.Visible);
            Assert.Equal(0, top.getXValue(top.getPlotArea().getLeftX()), 0);
            view.ParentForm.Close();
        }

        [Fact]
        public void AddsMarkersAndShowsValuesAtThem()
        {
            string dir = Recordings.NewDir();
            // 700 samples give a 0 to 699 ms recording, so the marker positions cannot depend on a
            // full second.
            Recordings.Ascii(dir, "asc", samples: 700);   // shorter than a second
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 1, 2, 3);
            GridControl grid = Ui.Get<GridControl>(view, "grdCntrlListView");
            // Column 3 names each signal with its recording in brackets.
            int va = Row(grid, 3, "Va (asc)"), vb = Row(grid, 3, "Vb (asc)");
            // M1 sits at 120 ms: time, instantaneous value, RMS over one cycle and peak.
            Assert.Equal(120, Num(grid, va, 6));
            Assert.Equal(0, Num(grid, va, 7), 1);
            Assert.Equal(100 / Math.Sqrt(2), Num(grid, va, 8), 1);
            Assert.Equal(100, Math.Abs(Num(grid, va, 9)), 1);
            Assert.Equal(-86.6, Num(grid, vb, 7), 1);

            // The button adds a marker; M2 lands at 240 ms, where Va is again 0 and Vb again
            // -86.6.
            Ui.Click(view, "glassButton2_Click");
            List<Comtrade.ClassFiles.Marker> markers = Ui.Get<List<Comtrade.ClassFiles.Marker>>(view, "m_markers");
            Assert.Equal(new[] { "M1", "M2" }, markers.Select(m => m.Name));
            Assert.Equal(240, Num(grid, va, 10));
            Assert.Equal(-86.6, Num(grid, vb, 11), 1);
            Ui.Click(view, "glassButton2_Click");
            Ui.Click(view, "glassButton2_Click");
            // The fifth add is refused with a message, so the count stays at four.
            List<string> msgs = Ui.WithModals(() => Ui.Click(view, "glassButton2_Click"));
            Assert.Equal(4, markers.Count);
            Assert.Contains(msgs, m => m.Contains("Maximum permitted markers is 4."));

            // With M2 deleted in the marker settings, M3's column still holds M3's values.
            Ui.WithModals(() => Ui.Click(view, "glasBtnEdit_Click"), f =>
            {
                if (!(f is frmViewerSettings)) return false;
                // The click in column 3 of row 1 removes M2 from the marker settings; the callback
                // acts only on the settings dialog.
                Ui.Call(f, "datGridViewMarkerSettng_CellClick", null, new DataGridViewCellEventArgs(3, 1));
                Ui.Click(f, "btnOk_Click");
                return true;
            });
            Assert.Equal(new[] { "M1", "M3", "M4" }, markers.Select(m => m.Name));
            // The second marker's columns start at 14, and they now hold M3's time, rounded to
            // three decimals.
            Assert.Equal(Math.Round(markers[1].Value, 3), Num(grid, va, 14));

            // Unticking a signal blanks its values.
            Ui.Call(view, "grdCntrlListView_CheckBoxClick", grid, new GridCellClickEventArgs(vb, 2, null));
            Assert.Equal("-", grid[vb, 7].Text);
            Assert.False(Channel(view, "Vb").Selected);
            view.ParentForm.Close();
        }

        [Fact]
        public void ShowsDeltasBetweenMarkers()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 1);
            // With only one marker, the delta dialog is refused with a message.
            Assert.Contains(Ui.WithModals(() => Ui.Click(view, "btnDeltaConfig_Click")), m => m.Contains("only for multiple markers"));
            Ui.Click(view, "glassButton2_Click");
            GridControl delta = Ui.Get<GridControl>(view, "grdCntrlDeltaVal");
            // In the delta grid, signal names sit in column 2; the time delta is in column 3 and
            // the value delta in column 4.
            int vb = Row(delta, 2, "Vb (asc)");
            Assert.Equal("Delta D1 = M2 - M1", delta[0, 3].Text);
            // D1 = M2 - M1: 240 - 120 ms, and Vb -86.6 - (-86.6) = 0.
            Assert.Equal(120, Num(delta, vb, 3));
            Assert.Equal(0, Num(delta, vb, 4), 1);

            // The delta dialog turns D1 round to M1 - M2.
            Ui.WithModals(() => Ui.Click(view, "btnDeltaConfig_Click"), f =>
            {
                if (!(f is frmDeltaConfig)) return false;
                DataGridView g = Ui.All_(f).OfType<DataGridView>().First();
                // The first and last combo cells of the first row pick the two markers of D1.
                DataGridViewComboBoxCell m1 = g.Rows[0].Cells.OfType<DataGridViewComboBoxCell>().First();
                DataGridViewComboBoxCell m2 = g.Rows[0].Cells.OfType<DataGridViewComboBoxCell>().Last();
                m1.Value = "M1";
                // M2 is added to the items if missing, so that the value set next is one of the
                // cell's items.
                if (!m2.Items.Contains("M2")) m2.Items.Add("M2");
                m2.Value = "M2";
                Ui.Click(f, "glassBtnOk_Click");
                return true;
            });
            Assert.Equal("Delta D1 = M1 - M2", delta[0, 3].Text);
            // Reversed, the delta becomes 120 - 240 = -120 ms.
            Assert.Equal(-120, Num(delta, vb, 3));
            view.ParentForm.Close();
        }

        [Fact]
        public void DrawsPhasorsAgainstAReference()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 1, 2);
            ComboBox refSignal = Ui.Get<ComboBox>(view, "comboBoxRefSignal");
            // The first selected signal is the default reference.
            Assert.Equal("Va (asc)", refSignal.Text);
            Ui.Get<CheckBox>(view, "chckBoxShowPhasors").Checked = true;
            Ui.Pump(500);
            // The phasor window is read from a private field of the view; its lists are flattened
            // and searched by signal-name prefix.
            Comtrade.Windows.frmPhasor phasor = Ui.Get<Comtrade.Windows.frmPhasor>(view, "m_phasorChart");
            Func<string, Comtrade.ClassFiles.PhasorHelper> at = n => Ui.Get<List<Comtrade.ClassFiles.PhasorHelper>[]>(phasor, "m_phasorList")
                .Where(l => l != null).SelectMany(l => l).First(p => p.SignalName.StartsWith(n));
            // The magnitude is the RMS of 100 kV peak, 70.7, and Va has angle 0 as the reference.
            // Vb, lagging by 120 degrees, shows 240, and Vc shows 120.
            Assert.Equal(100 / Math.Sqrt(2), at("Va").PhaseMagnitude, 1);
            Assert.Equal(0, at("Va").PhaseAngle, 1);
            Assert.Equal(240, at("Vb").PhaseAngle, 1);
            Assert.Equal(120, at("Vc").PhaseAngle, 1);
            Ui.Shot("phasor");

            // Against Vb, Va leads by 120 degrees.
            refSignal.SelectedItem = "Vb (asc)";
            Ui.Pump(200);
            // Measured from Vb, Va is at 0 - 240, which is 120 modulo 360, and Vb is at 0.
            Assert.Equal(120, at("Va").PhaseAngle, 1);
            Assert.Equal(0, at("Vb").PhaseAngle, 1);
            phasor.Close();
            view.ParentForm.Close();
        }

        [Fact]
        public void AlignsChartsAtMarkers()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 1);
            // With only one marker, alignment is refused with a message.
            Assert.Contains(Ui.WithModals(() => Ui.Click(view, "glassBtnAlignChrt_Click")), m => m.Contains("only with multiple markers"));
            Ui.Click(view, "glassButton2_Click");
            // Vb's first x value is taken before aligning, to measure the shift.
            double before = Channel(view, "Vb").xValues[0];
            List<string> ticked = null;
            // Chart_2 is moved so that its M2 (240 ms) lies on Chart_1's M1 (120 ms).
            Ui.WithModals(() => Ui.Click(view, "glassBtnAlignChrt_Click"), f =>
            {
                if (!(f is frmChartAlign)) return false;
                Ui.Get<ComboBox>(f, "comboBxBaseChrt").SelectedItem = "Chart_1";
                Ui.Get<ComboBox>(f, "comboBxBaseMrkr").SelectedItem = "M1";
                DataGridView g = Ui.Get<DataGridView>(f, "dataGridViewChrtSel");
                DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "Chart_2");
                // A tick made by clicking the cell counts as selected.
                Ui.Call(f, "dataGridViewChrtSel_CellClick", g, new DataGridViewCellEventArgs(1, row.Index));
                ticked = ((frmChartAlign)f).SelectedCharts();
                // The tick and Chart_2's own marker, M2, are then set directly before OK.
                row.Cells[1].Value = true;
                row.Cells[2].Value = "M2";
                Ui.Click(f, "btnOk_Click");
                return true;
            });
            Assert.Contains("Chart_2", ticked);
            // Chart_2 moves by M1 - M2 = 120 - 240 = -120 ms, while the base chart, Va, stays
            // where it was.
            Assert.Equal(before - 120, Channel(view, "Vb").xValues[0], 3);
            Assert.Equal(0, Channel(view, "Va").xValues[0], 3);
            view.ParentForm.Close();
        }

        [Fact]
        public void ChangesChartSettings()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 1);
            int step = 0;
            // The callback is called repeatedly while the dialog is up; step counts those calls.
            List<string> msgs = Ui.WithModals(() => Ui.Click(view, "glassButton1_Click"), f =>
            {
                if (!(f is frmChartSetting)) return false;
                DataGridView g = Ui.Get<DataGridView>(f, "dataGridViewHeights");
                DataGridViewRow chart1 = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "Chart_1");
                // The first Apply (refused, with a message box) runs outside the timer's tick.
                if (step++ == 0)
                {
                    // "x" is an invalid height for Chart_1.
                    chart1.Cells[1].Value = "x";
                    // The queued click raises its message box after the callback returns, so
                    // WithModals can catch it instead of the callback blocking.
                    f.BeginInvoke((MethodInvoker)(() => Ui.Click(f, "glassBtnApply_Click")));
                    return false;
                }
                // The callback waits until the dialog is visible again and at least four calls
                // have passed before applying valid values.
                if (!f.Visible || step < 4) return false;
                // Chart_1 gets a height of 200 and the x axis a font size of 10.
                chart1.Cells[1].Value = "200";
                Ui.Get<NumericUpDown>(f, "numXAxisFont").Value = 10;
                Ui.Click(f, "glassBtnApply_Click");
                return true;
            });
            Assert.Contains(msgs, m => m.Contains("The value entered is invalid."));
            Assert.Equal(10, Ui.Get<int>(view, "m_xFont"));
            // Chart_1 is drawn 200 px high plus its 60 px of titles.
            Assert.Equal(260, Chart(view).getChart(0).getHeight());
            view.ParentForm.Close();
        }

        [Fact]
        public void InterpolatesLostSamplesAndListsThem()
        {
            string dir = Recordings.NewDir();
            // Indices 305 to 307 carry Va samples out of range, numbered 306 to 308 in the .dat.
            Recordings.Ascii(dir, "lost", lost: new[] { 305, 306, 307 });
            frmGrphicalView view = OpenGraph(dir, "lost", false, 0);
            // The middle lost sample is drawn as ChartDirector's NoValue, which leaves a gap.
            Assert.Equal(ChartDirector.Chart.NoValue, DrawnY(Chart(view).getChart(0) as XYChart)[306]);

            int rows = -1;
            Ui.WithModals(() => Ui.Click(view, "btnPcktLoss_Click"), f =>
            {
                if (!(f is frmLossPckt)) return false;
                // The loss dialog's first grid lists one row for each lost sample; row 0 is Va at
                // sample number 306, which is index 305.
                DataGridView g = Ui.All_(f).OfType<DataGridView>().First();
                rows = g.RowCount;
                Assert.Equal("Va", g[1, 0].Value);
                Assert.Equal(306, Convert.ToInt32(g[2, 0].Value));
                f.Close();
                return true;
            });
            Assert.Equal(3, rows);

            // Ticking the box starts interpolation on the view's background worker; the test waits
            // for it to finish and then for the redraw.
            Ui.Get<CheckBox>(view, "chkInterpolation").Checked = true;
            Ui.PumpUntil(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(view, "bgWorker").IsBusy);
            Ui.Pump(300);
            double[] y = DrawnY(Chart(view).getChart(0) as XYChart);
            for (int i = 305; i <= 307; i++)
                Assert.Equal(100 * Math.Sin(2 * Math.PI * 50 * i / 1000.0), y[i], 0);
            view.ParentForm.Close();
        }

        [Fact]
        public void ExportsTheSelectionAsComtrade()
        {
            // Mono's save dialog opens on the desktop folder and stops with a message when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            string dir = Recordings.NewDir(), outDir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            // The line frequency is changed from 50 to 60, so that the export can be shown to copy
            // it.
            File.WriteAllText(Path.Combine(dir, "asc.cfg"), File.ReadAllText(Path.Combine(dir, "asc.cfg")).Replace("\n50\n", "\n60\n"));
            // Rows 0 and 3 are Va and Trip.
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0, 3);
            string target = Path.Combine(outDir, "out.CFG");
            List<string> msgs = Ui.WithModals(() => Ui.Click(view, "btnExport_Click"), f =>
            {
                // The save dialog is recognized by its type name; its editable combo box takes the
                // target path.
                if (f.GetType().Name != "DialogForm") return false;
                Ui.All_(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = target;
                Ui.All_(f).OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                return true;
            });
            Assert.Contains(msgs, m => m.Contains("COMTRADE file saved successfully"));
            Assert.True(File.Exists(Path.Combine(outDir, "out.DAT")));

            // Read back, as written, through the viewer's own reader.
            Assert.Equal("60", File.ReadAllLines(Path.Combine(outDir, "out.CFG"))[4]);   // the line frequency
            Type readerType = typeof(frmMain).Assembly.GetType("Comtrade.ComtradeReader");
            // The reader is built by reflection from the path without extension, the channel
            // indices and names, and false.
            object reader = Activator.CreateInstance(readerType, Path.Combine(outDir, "out"), new[] { 0, 1 }, new[] { "Va", "Trip" }, false);
            bool read = false;
            // ReadData returns whether the read worked; any message boxes it raised explain a
            // failure.
            msgs = Ui.WithModals(() => read = (bool)Ui.Call(reader, "ReadData", Path.Combine(outDir, "out")));
            Assert.True(read, string.Join("; ", msgs));
            List<AnalogChannel> an = Ui.Get<List<AnalogChannel>>(reader, "AnalogChannels");
            AnalogChannel va = Channel(view, "Va");
            Assert.Equal("Va", an[0].ChanelID);
            Assert.Equal(va.yValues.Count, an[0].yValues.Count);
            // Only the first 50 samples are compared value for value; the total counts must match
            // as well.
            Assert.Equal(va.yValues.Take(50), an[0].yValues.Take(50));
            // Trip is 1 at index 600 because it rises at 200 ms.
            Assert.Equal(1, Ui.Get<List<StatusChannel>>(reader, "StatusChannels")[0].yValues[600]);
            view.ParentForm.Close();
        }

        [Fact]
        public void AddsTheReferenceLineFrequency()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            frmGrphicalView view = OpenGraph(dir, "asc", false, 0);
            // The reference channel is added even though only Va was selected.
            AnalogChannel line = Channel(view, "Line Frequency");
            // A unit sine of the 50 Hz line frequency at the recording's 1000 samples/s.
            Assert.Equal(1, line.yValues[5], 6);
            Assert.Equal(0, line.yValues[20], 6);
            // The reference starts unselected, so only Va's chart is drawn.
            Assert.False(line.Selected);
            Assert.Equal(1, Chart(view).getChartCount());
            GridControl grid = Ui.Get<GridControl>(view, "grdCntrlListView");
            // The reference sits on the row named Chart_0; ticking column 2 selects it and adds a
            // second chart.
            Ui.Call(view, "grdCntrlListView_CheckBoxClick", grid, new GridCellClickEventArgs(Row(grid, 1, "Chart_0"), 2, null));
            Assert.True(line.Selected);
            Assert.Equal(2, Chart(view).getChartCount());
            view.ParentForm.Close();

            // Unticked on the selection page, the reference is not added.
            frmMain main = OpenMain(dir);
            SelectFile(main, "asc");
            // Unticking this box before adding signals keeps the reference channel out of the
            // graph.
            Ui.Get<CheckBox>(main, "chkRefLineFrequency").Checked = false;
            AddSignals(main, 0);
            view = ShowGraph(main);
            Assert.DoesNotContain(Ui.Get<List<AnalogChannel>>(view, "m_analogChnls"), c => c.ChanelID == "Line Frequency");
            main.Close();
        }

        [Fact]
        public void SwitchesLanguage()
        {
            string dir = Recordings.NewDir();
            Recordings.Ascii(dir, "asc");
            try
            {
                frmMain main = OpenMain(dir, "FR");
                Assert.Equal("Liste de fichiers", Ui.Get<Label>(main, "label1").Text);
                SelectFile(main, "asc");
                AddSignals(main, 0);
                frmGrphicalView view = ShowGraph(main);
                Assert.Equal("Marqueur", Ui.Get<GroupBox>(view, "grpBoxMarker").Text);
                main.Close();
            }
            finally
            {
                // The language code is a static field, so it is reset in finally to keep later
                // forms in English even if an assertion fails.
                frmMain.m_langCode = "EN";
            }
            frmMain en = OpenMain(dir, "EN");
            Assert.Equal("File List", Ui.Get<Label>(en, "label1").Text);
            Assert.Equal("COMTRADE Viewer", en.Text);
            en.Close();
        }

        [Fact]
        public void ReadsLowerCaseAsciiBinaryRateAndCff()
        {
            string dir = Recordings.NewDir();
            // The data type is written in lower case.
            Recordings.Ascii(dir, "lower", "ascii");
            Recordings.Binary(dir, "bin");
            Recordings.Cff(dir, "cff");
            Type readerType = typeof(frmMain).Assembly.GetType("Comtrade.ComtradeReader");
            // Each read asks for all five channels by index and name.
            Func<string, object> read = name =>
            {
                object r = Activator.CreateInstance(readerType, Path.Combine(dir, name), new[] { 0, 1, 2, 3, 4 }, new[] { "Va", "Vb", "Vc", "Trip", "Close" }, false);
                Assert.True((bool)Ui.Call(r, "ReadData", Path.Combine(dir, name)), name);
                return r;
            };
            Assert.Equal(1000, Ui.Get<List<AnalogChannel>>(read("lower"), "AnalogChannels")[0].yValues.Count);
            // For the binary recording, the sample rate read must be 1000.
            Assert.Equal(1000, Ui.Get<List<AnalogChannel>>(read("bin"), "AnalogChannels")[0].sampleRate);

            // The first two rows carry the same timestamp: the read ends, with every sample.
            Recordings.Ascii(dir, "sametime");
            string sameDat = Path.Combine(dir, "sametime.dat");
            // The second row's timestamp is set from 1000 to 0, so the first two rows share time
            // 0.
            File.WriteAllText(sameDat, File.ReadAllText(sameDat).Replace("\n2,1000,", "\n2,0,"));
            // The read runs on a task with a 30 s limit, so a read that never ends fails the test
            // instead of hanging it.
            System.Threading.Tasks.Task<object> sameRead = System.Threading.Tasks.Task.Run(() => read("sametime"));
            Assert.True(sameRead.Wait(30000), "read of sametime still running");
            Assert.Equal(1000, Ui.Get<List<AnalogChannel>>(sameRead.Result, "AnalogChannels")[0].yValues.Count);

            // A recording split over split.dat, split1.dat and split2.dat reads whole, under its own name.
            Recordings.Ascii(dir, "split");
            string[] rows = File.ReadAllLines(Path.Combine(dir, "split.dat"));
            // The 1000 rows are split 400, 300 and 300 over three numbered .dat files.
            File.WriteAllLines(Path.Combine(dir, "split.dat"), rows.Take(400));
            File.WriteAllLines(Path.Combine(dir, "split1.dat"), rows.Skip(400).Take(300));
            File.WriteAllLines(Path.Combine(dir, "split2.dat"), rows.Skip(700));
            object split = null;
            Ui.WithModals(() => split = read("split"));
            Assert.Equal(1000, Ui.Get<List<AnalogChannel>>(split, "AnalogChannels")[0].yValues.Count);
            // FileName stays the base path, without a number suffix.
            Assert.Equal(Path.Combine(dir, "split"), Ui.Get<string>(split, "FileName"));
            // The same, named .CFG and .DAT.
            foreach (string f in new[] { "split.cfg", "split.dat", "split1.dat", "split2.dat" })
                File.Move(Path.Combine(dir, f), Path.Combine(dir, Path.ChangeExtension(f, Path.GetExtension(f).ToUpperInvariant())));
            Ui.WithModals(() => split = read("split"));
            Assert.Equal(1000, Ui.Get<List<AnalogChannel>>(split, "AnalogChannels")[0].yValues.Count);

            // On a machine writing decimals with a comma the scale factor 0.01 still reads as such.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma, so a culture-bound parse of 0.01 would read
                // it wrongly.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal(0.01, Ui.Get<List<AnalogChannel>>(read("lower"), "AnalogChannels")[0].Multiplier);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // The last row's timestamp is 1 ms short of its time by the rate: the row is left out whole.
            Recordings.Ascii(dir, "short");
            string shortDat = Path.Combine(dir, "short.dat");
            // The last row, sample 1000, gets 998000 µs instead of 999000.
            File.WriteAllText(shortDat, File.ReadAllText(shortDat).Replace("\n1000,999000,", "\n1000,998000,"));
            AnalogChannel shortCh = Ui.Get<List<AnalogChannel>>(read("short"), "AnalogChannels")[0];
            // That row is dropped from both lists, leaving 999 x and 999 y values.
            Assert.Equal(999, shortCh.xValues.Count);
            Assert.Equal(999, shortCh.yValues.Count);

            // A trigger 200 ms after a start just before the hour.
            Recordings.Ascii(dir, "hour");
            string hourCfg = Path.Combine(dir, "hour.cfg");
            // The start is 100 ms before the hour and the trigger 100 ms after it, so the
            // difference spans the hour change and must come out as 200 ms.
            File.WriteAllText(hourCfg, File.ReadAllText(hourCfg).Replace("01/01/2020,00:00:00.000000\n01/01/2020,00:00:00.200000", "01/01/2020,00:59:59.900000\n01/01/2020,01:00:00.100000"));
            Assert.Equal(200, Ui.Get<List<AnalogChannel>>(read("hour"), "AnalogChannels")[0].TriggerTime, 3);
            // The configuration details read from the .cff must give the start date written in its
            // CFG section.
            object cfg = Ui.Get<object>(read("cff"), "ConfigDetails");
            Assert.NotNull(cfg);
            Assert.Equal(new DateTime(2020, 1, 1), Ui.Get<DateTime>(cfg, "TimeFirstDataInfile"));
            // A binary DAT section (negative samples hold bytes above 0x7F) reads as the .dat does.
            Recordings.Cff(dir, "cffbin", true);
            // Channel 1, Vb, begins with negative samples, so the comparison covers bytes above
            // 0x7F in the .cff's binary section.
            Assert.Equal(Ui.Get<List<AnalogChannel>>(read("bin"), "AnalogChannels")[1].yValues, Ui.Get<List<AnalogChannel>>(read("cffbin"), "AnalogChannels")[1].yValues);

            // The .cff recording opens in the viewer, phasors included.
            frmGrphicalView view = OpenGraph(dir, "cff", false, 0, 1);
            Assert.NotNull(Ui.Get<Comtrade.Windows.frmPhasor>(view, "m_phasorChart"));
            Assert.Equal(2, Chart(view).getChartCount());
            view.ParentForm.Close();
        }
    }
}
