/*
 * Sets up the chart viewer, the marker list and the phasor window for the waveform form, and adds
 * further markers on request. initChartViewer must run before addMarks, since it creates m_markers
 * (with M1) and m_phasorChart, which addMarks then extends. Four System.Timers timers each
 * re-enable one checkbox when they elapse and then switch themselves off. Each added marker gets a
 * DeltaHelper pairing it with M1, and the phasor window's count and title follow the marker list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Comtrade.ClassFiles;
using Comtrade.Windows;
using ChartDirector;
using Syncfusion.Windows.Forms.Grid;
using System.Linq;
using System.Threading;

using Panel = System.Windows.Forms.Panel;
using SplitContainer = System.Windows.Forms.SplitContainer;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;
using Button = System.Windows.Forms.Button;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
namespace Comtrade
{
    public delegate void cbkRefreshChart(bool refreshPhasor);
    public partial class frmGrphicalView : Form
    {
        #region -- Declarations --///

        private System.Windows.Forms.Panel pnlChrtDirctHolder;
        private SplitContainer splitCntrTop;
        private CheckBox chckBoxMultipleAxis;
        private CheckBox chckBoxSigDetails;
        private CheckBox chckBoxShowPhasors;
        private Button btnDeltaConfig;
        private CheckBox chckBoxPopOutPhsr;
        private CheckBox chckBoxAlwaysOnTop;
        private Label lblRefernceSignal;
        private ComboBox comboBoxRefSignal;

        private GridControl grdCntrlListView;
        private GridControl grdCntrlDeltaVal;

        private WinChartViewer winChrtViewer;
        #endregion


        /// <summary>
        /// Each call adds one more Elapsed handler to every timer, so calling it twice would make
        /// each handler run twice per tick.
        /// </summary>
        private void initChartViewer(WinChartViewer viewer, double min, double max)
        {
            m_timrMultiVals.Elapsed += new ElapsedEventHandler(m_timr_Elapsed);
            m_timrShwPhsr.Elapsed += new ElapsedEventHandler(m_timrShwPhsr_Elapsed);
            m_timrShwSigDt.Elapsed += new ElapsedEventHandler(m_timrShwSigDt_Elapsed);
            m_timrPopPhsr.Elapsed += new ElapsedEventHandler(m_timrPopPhsr_Elapsed);

            viewer.Width = pnlChrtDirctHolder.Width;
            viewer.Height = pnlChrtDirctHolder.Height;
            viewer.setFullRange("x", min, max);
            viewer.ViewPortWidth = 1;
            viewer.ViewPortLeft = 0;
            // The limit is a fraction of the full range, so the narrowest zoom spans 10 x units;
            // for min 0 and max 1000 it is 0.01.
            viewer.ZoomInWidthLimit = 10d / (max - min);
            m_markers = new List<Marker>();
            // M1 sits at x value 120 when that lies inside the data range, otherwise at the
            // midpoint; for a range of 200 to 800 it goes to 500.
            m_markers.Add(new Marker("M1",
                                    m_startWidth + 120,
                                    (20),
                                    (200),
                                    (120 <= max && 120 >= min) ? 120 : (min + max) / 2,
                                    Color.Black));
            m_selectedMark = 0;
            // Frozen columns stay in view while the rest of each grid scrolls horizontally.
            grdCntrlListView.Model.Cols.FrozenCount = 3;
            grdCntrlDeltaVal.Model.Cols.FrozenCount = 2;
            splitCntrTop.Panel2Collapsed = true;
            //Phasor chart initialization
            AnalogChannel baseAnalogChannel = null;
            // The first analog channel of the reader is the phasor base; it stays null when the
            // file has none.
            if (cmtrRdr.AnalogChannels.Count > 0)
            {
                baseAnalogChannel = cmtrRdr.AnalogChannels[0];
            }
            m_phasorChart = new frmPhasor(this, cmtrRdr.ConfigDetails.TimeFirstDataInfile, baseAnalogChannel);
            if (m_analogChnls.Count > 0)
            {
                m_phasorChart.SetPhasorCount(1);
                m_phasorChart.Name = "M1";
                m_phasorChart.TopLevel = true;
                m_phasorChart.FormBorderStyle = FormBorderStyle.Sizable;
                m_phasorChart.Dock = DockStyle.Fill;
                m_phasorChart.Dock = DockStyle.None;
                m_phasorChart.SetHeaderText("M1");
                m_phasorChart.Text += " -   " + this.Text;
                // Channels are bucketed by span (MaxRange minus MinRange) into axis groups 1 to 4.
                // The first channel fixes group 1's reference span, and a channel joins a group
                // when its span is within plus or minus 50% of that reference. The first channel
                // that matches no group fixes the next reference, and channels left over go to
                // group 4. Spans 100, 140, 400 and 30 give groups 1, 1, 2 and 3. A reference span
                // of 0 reads as unset, and a repeated ID and file name makes Add throw.
                Dictionary<string, int> dict = new Dictionary<string, int>();
                double[] x = { 0, 0, 0 };
            
                foreach (var item in m_analogChnls)
                {
                    if (dict.Count == 0)
                    {
                        x[0] = (item.MaxRange - item.MinRange);
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 1);
                        continue;
                    }
                    double y = (item.MaxRange - item.MinRange);
                    if (y <= x[0] + x[0] * 0.5 && y >= x[0] - (x[0] * 0.5))
                    {
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 1);
                    }
                    else if (x[1] == 0)
                    {
                        x[1] = y;
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 2);
                    }
                    else if (y <= x[1] + x[1] * 0.5 && y >= x[1] - (x[1] * 0.5))
                    {
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 2);
                    }
                    else if (x[2] == 0)
                    {
                        x[2] = y;
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 3);
                    }
                    else if (y <= x[2] + x[2] * 0.5 && y >= x[2] - (x[2] * 0.5))
                    {
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 3);
                    }
                    else
                    {
                        dict.Add(item.ChanelID + " (" + item.FileName + ")", 4);
                    }
                }
                m_phasorChart.InitializePhasorDir(dict);
            }
            else
            {
                // With no analog channels, the phasor, axis, reference and delta controls cannot
                // be used.
                chckBoxPopOutPhsr.Enabled = false;
                chckBoxPopOutPhsr.Checked = false;
                chckBoxShowPhasors.Enabled = false;
                chckBoxShowPhasors.Checked = false;
                chckBoxMultipleAxis.Enabled = false;
                chckBoxAlwaysOnTop.Enabled = false;
                comboBoxRefSignal.Enabled = false;
                lblRefernceSignal.Enabled = false;
                btnDeltaConfig.Enabled = false;
            }
            if (m_statChnls.Count + m_analogChnls.Count == 0)
            {
                chckBoxSigDetails.Enabled = false;
            }
            else
            {
                chckBoxSigDetails.Enabled = true;
            }
        }
        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the checkbox change is marshalled through
        /// Invoke. The timer is then disabled, so it fires once each time it is enabled.
        /// </summary>
        void m_timrPopPhsr_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
                {
                    chckBoxPopOutPhsr.Enabled = true;
                }));
            m_timrPopPhsr.Enabled = false;
        }

        void m_timrShwSigDt_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                chckBoxSigDetails.Enabled = true;
            }));
            m_timrShwSigDt.Enabled = false;
        }

        void m_timrShwPhsr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Only this handler catches exceptions, such as those Invoke throws once the form's
            // handle no longer exists.
            try
            {
                this.Invoke((MethodInvoker)(() => { chckBoxShowPhasors.Enabled = true; }));
                m_timrShwPhsr.Enabled = false;
            }
            catch
            { }
        }

        void m_timr_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
                {
                    chckBoxMultipleAxis.Enabled = true;
                }));
            m_timrMultiVals.Enabled = false;

        }

        /// <summary>
        /// Returns the colour for marker names M1 to M4 and black for any other name. M1 itself is
        /// created in black by initChartViewer, not through this method.
        /// </summary>
        private Color getDefMarkerColor(string name)
        {
            switch (name)
            {
                case "M1":
                    return Color.Blue;
                case "M2":
                    return Color.Green;
                case "M3":
                    return Color.Red;
                case "M4":
                    return Color.Gray;
                default:
                    break;
            }
            return Color.Black;
        }
        /// <summary>
        /// Default x positions step by 120 from M1 to M4. A position outside m_xMin to m_xMax
        /// becomes the truncated midpoint: with a range of 0 to 300, M3's 360 becomes 150. An
        /// unknown name gets 0, which is kept only when 0 is in range.
        /// </summary>
        private double getDefMarkerLoc(string name)
        {
            int xMarkerPosition = 0;
            switch (name)
            {
                case "M1":
                    xMarkerPosition = 120;
                    break;
                case "M2":
                    xMarkerPosition = 240;
                    break;
                case "M3":
                    xMarkerPosition = 360;
                    break;
                case "M4":
                    xMarkerPosition = 480;
                    break;
                default:
                    xMarkerPosition = 0;
                    break;
            }
            return ((xMarkerPosition < m_xMin || xMarkerPosition > m_xMax) ?
                                     Convert.ToInt32((m_xMax + m_xMin) / 2) : xMarkerPosition);
        }
        /// <summary>
        /// Adds the next of M2 to M4, up to four markers in all. Panel1 is disabled during the
        /// update and re-enabled in finally, including on the early return, and exceptions are only
        /// logged.
        /// </summary>
        private void addMarks()
        {
            try
            {
                string[] MarkerNames = { "M2", "M3", "M4" };
                {
                    double xMarkerPosition = 0;
                    if (m_markers.Count == 4)
                    {
                        MessageBox.Show(msg1, msg1Hdr, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Picks the first of M2, M3 and M4 not already in use, so a gap left by a
                    // removed marker is filled first.
                    string nextMark = MarkerNames.Except(from j in m_markers
                                                         select j.Name).FirstOrDefault<string>();
                    xMarkerPosition = getDefMarkerLoc(nextMark);
                    // A position not strictly inside the visible x range is moved to 10 units left
                    // of the right edge of the view.
                    if (xMarkerPosition <= winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft) ||
                        xMarkerPosition >= winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth))
                    {
                        xMarkerPosition = (winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth)) - 10;
                    }
                    // The pixel coordinate comes from the first chart of the MultiChart, which
                    // holds the x scale.
                    m_markers.Add(new Marker(nextMark,
                                             ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(xMarkerPosition),
                                             (20),
                                             m_winChrtSize
                                            , xMarkerPosition, getDefMarkerColor(nextMark)));

                    // Each new delta compares the new marker against M1 and is named D1, D2 and so
                    // on by count.
                    m_deltaHelper.Add(new DeltaHelper("D" + (m_deltaHelper.Count + 1).ToString(), nextMark, "M1"));
                    splitCntrTop.Panel1.Enabled = false;
                    m_phasorChart.SetPhasorCount(m_markers.Count);
                    nextMark = "";
                    // The name and header become the marker names, each prefixed by a dash, as in
                    // "-M1-M2-M3".
                    m_markers.ForEach(j => nextMark += "-" + j.Name);
                    m_phasorChart.Name = nextMark;
                    m_phasorChart.SetHeaderText(nextMark);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                splitCntrTop.Panel1.Enabled = true;
            }
        }
    }
}
