/*
 * A Windows Forms view plots COMTRADE analog and status channels as a stacked ChartDirector
 * MultiChart and lets the user drag vertical markers, zoom, pan and resize the plot area. The
 * Shown handler reads the configuration to get the x range, builds the chart, fills the value
 * grids and draws phasors. Mouse handlers share the fields m_alterPos, m_mcurrx, m_mprevx,
 * m_chartx, m_viewPortLeft and m_alterWidth, which pass drag state from MouseDown through
 * MouseMove to MouseUp and ViewPortChanged. While a marker is dragged, two background workers poll
 * that state and push signal-detail and phasor updates back onto the UI thread.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Comtrade.ClassFiles;
using Comtrade.Windows;
using ChartDirector;
using Syncfusion.Windows.Forms.Grid;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
#endregion

namespace Comtrade
{
    /// <summary>
    /// A class that creates the frmWindows form for Graphical View, associated with COMTRADE Reader functions.
    /// </summary>
    public partial class frmGrphicalView : Form
    {
        #region - Fields


        private const double xRange = 4.25;

        /// <summary>
        /// Set only from the constructor argument; kept for later drawing, which decides whether a
        /// reference line-frequency trace is shown.
        /// </summary>
        private bool showRefLineFreq;
            //Variable showRefLineFreq Hold the value of Reference Line frequency(e. 50 Hz  or 60 Hz) to be Displayed
        private bool displayPhasor;
            //Variable displayPhasor set to true when a data source (COMTRADE .DAT file) required to calculate Phasor is found
        private int configSampleRate;
            //Variable configSampleRate hold the Sample Rate Frequency in Config File
        /// <summary>
        /// The mark x value.
        /// </summary>
        public double markerXValue = 0;
        /// <summary>
        /// While a marker is dragged, its start x coordinate is moved to the marker's new pixel
        /// position. It is only touched when not null.
        /// </summary>
        private LossPcktLine lsPckt = null;
        #endregion

        #region - Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGrphicalView"/> class.
        /// On Intialization, Parameters are passed to the Class,Namely
        /// -LineFrequency-> hold the value of Reference Line frequency(e. 50 Hz  or 60 Hz) to be Displayed
        /// -readValueEvery-> true when a data source (COMTRADE .DAT file) required to calculate Phasor is found
        /// -sampleRate-> hold the Sample Rate Frequency in Config File
        /// </summary>
        /// <param name="chkRefLineFrequency">
        /// True, if refernce line frequency (50/60 Hz) requested to be displayed else false
        /// </param>
        /// <param name="sampleRateFound">
        /// True when the data required to calculate phasors is found.
        /// </param>
        /// <param name="configFileSampleRate">
        /// Sample Rate Frequency in Config File
        /// </param>
        public frmGrphicalView(bool chkRefLineFrequency, bool sampleRateFound, int configFileSampleRate)
        {
            // Designer controls must exist before the tree views are set up below.
            InitializeComponent();
            // Any failure here is logged rather than thrown, so the form can still open, possibly
            // without the loaded helpers.
            try
            {
                // The ChartDirector license is registered before any chart is built, so it covers
                // every chart this form draws later.
                ChartDirector.Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                this.treeListViewInitialize();
                this.treeDeltaViewInitialize();
                this.showRefLineFreq = chkRefLineFrequency;
                this.displayPhasor = sampleRateFound;
                this.configSampleRate = configFileSampleRate;
                // Starts false so that a reference line-frequency signal is added only once.
                this.lineFreqAdded = false;
                // Both native helpers are loaded once per form, ahead of the reading and
                // interpolation that Shown triggers.
                this.intrPolHelper.LoadDll();
                this.cReader.LoadDll();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion

        #region -Methods
        #region -Shown Event

        #region - Event Handlers

        /// <summary>
        /// Runs once when the form first appears and does all the heavy setup, so the window is
        /// visible before the wait cursor appears.
        /// </summary>
        private void frmGrphicalView_Shown(object sender, System.EventArgs e)
        {
            try
            {

                this.chckBoxShowPhasors.Enabled = true;
                this.chckBoxAlwaysOnTop.Enabled = true;
                // Without phasor data, phasors and the always-on-top option make no sense, so both
                // boxes are cleared and locked.
                if (displayPhasor == false)
                {
                    this.chckBoxShowPhasors.Checked = false;
                    this.chckBoxShowPhasors.Enabled = false;

                    this.chckBoxAlwaysOnTop.Checked = false;
                    this.chckBoxAlwaysOnTop.Enabled = false;
                }
                this.Cursor = Cursors.WaitCursor;
                // Flags that setup is running until the end of this handler; other handlers can
                // check it to skip work during setup.
                this.m_initializing = true;
                this.UseWaitCursor = true;
                // The workers are created here and not in the constructor; they are started only
                // from MouseDown while a marker is dragged, and cancellation is allowed.
                this.bgDrawPhasor = new BackgroundWorker();
                this.bgDrawPhasor.DoWork += new DoWorkEventHandler(this.bgDrawPhasor_DoWork);
                this.bgDrawPhasor.WorkerSupportsCancellation = true;
                this.bgDispValues = new BackgroundWorker();
                this.bgDispValues.DoWork += new DoWorkEventHandler(this.bgDispValues_DoWork);
                this.bgDispValues.WorkerSupportsCancellation = true;

                // Fills m_xMin and m_xMax with the full time span. Every later clamp and viewport
                // fraction depends on this span.
                this.readCfgFromFile(out m_xMax, out m_xMin);
                this.initChartViewer(this.winChrtViewer, m_xMin, m_xMax);
                this.hScrollBarZoom.Visible = false;
                // Picks the first entry as the default reference signal, but only when the list
                // has items, which avoids an index error on empty input.
                if (this.comboBoxRefSignal.Items.Count > 0)
                {
                    this.comboBoxRefSignal.Text = this.comboBoxRefSignal.Items[0].ToString(); //Set a Default referecne line
                }
                int height;
                // Grid values and phasors are built only when at least one analog or status
                // channel exists; the chart itself is still drawn over the full range.
                if (this.m_analogChnls.Count + this.m_statChnls.Count > 0)
                {
                    this.displayValueHelper(
                        this.m_ChrtArrange, this.m_analogChnls, this.m_statChnls, this.m_deltaHelper);
                    this.drawPhasor();
                }
                height = this.drawChart(this.m_xMin, this.m_xMax);
                if (this.winChrtViewer.Chart != null)
                {
                    // Converts marker 0's data value into a pixel x on the top chart, so the first
                    // hit test matches what is drawn. This needs m_markers to hold at least one
                    // marker.
                    this.m_markers[0].xCoor = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(this.m_markers[0].Value);
                }
                // drawChart returns the total pixel height of the stacked charts, and the marker's
                // lower end is set 100 px above that bottom.
                this.m_markers[0].yBtmCoor = height - 100;
                // The holder panel only ever gets a taller scroll area, never a shorter one, so
                // every chart can be scrolled into view.
                if (this.pnlChrtDirctHolder.Height < height)
                {
                    this.pnlChrtDirctHolder.AutoScrollMinSize = new Size(this.pnlChrtDirctHolder.AutoScrollMinSize.Width, height);
                }

                this.winChrtViewer.MouseUsage = WinChartMouseUsage.ScrollOnDrag;
                this.redrawGraph(false, false);
                this.grdCntrlListView.Refresh();
                this.UseWaitCursor = false;
                this.winChrtViewer.Invalidate();
                this.Focus();
                if (this.m_analogChnls.Count > 0)
                {
                    this.m_phasorChart.BringToFront();
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // This runs after the catch, so the initializing flag and the cursor are reset even
            // when setup failed and was logged.
            this.m_initializing = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs off the UI thread for as long as m_alterPos stays true, which MouseDown sets on a
        /// marker and MouseUp clears.
        /// </summary>
        private void bgDispValues_DoWork(object sender, DoWorkEventArgs e)
        {
			MethodInvoker method = null;
            try
            {
                if ((this.m_analogChnls.Count + this.m_statChnls.Count) != 0)
                {
                    while (this.m_alterPos)
                    {
                        // Work is done only when MouseMove has recorded a new pointer x that
                        // differs from the previous one.
                        if (this.m_mcurrx != this.m_mprevx)
                        {
                            // The short pause limits how often details are refreshed while the
                            // drag continues.
                            Thread.Sleep(20);

							if (method == null)
							{
								method = delegate
								{
									this.modifySignalDetails(false);
								};
							}
							// Grid controls belong to the UI thread, so the refresh is run there
							// with Invoke, which blocks this worker until it finishes.
							this.Invoke(method);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Receives the analog channel list from RunWorkerAsync. It keeps redrawing phasors at the
        /// dragged marker positions until m_alterPos is cleared.
        /// </summary>
        private void bgDrawPhasor_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<AnalogChannel> argument = e.Argument as List<AnalogChannel>;
                List<Marker> chrtMarkers = new List<Marker>();
                if (argument.Count != 0)
                {
                    while (this.m_alterPos)
                    {
                        if (this.m_mcurrx != this.m_mprevx)
                        {
							MethodInvoker method = null;
							Thread.Sleep(5);
							if (method == null)
							{
								method = delegate
								{
									// The marker list is copied on the UI thread, so
									// phasorDrawHelper reads a stable snapshot while MouseMove
									// keeps changing the live list.
									chrtMarkers = new List<Marker>(this.m_markers);
								};
							}
							this.Invoke(method);
                            // The phasor calculation itself runs on this worker thread, using the
                            // snapshot taken just above.
                            this.phasorDrawHelper(argument, true, chrtMarkers);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Acts only in scroll mode. When nothing is being dragged it picks the cursor shape by hit
        /// testing; during a drag it moves the selected marker.
        /// </summary>
        private void winChrtViewer_MouseMove(object sender, MouseEventArgs e)
        {
            double num;
            try
            {
                if (this.rdBtnScroll.Checked)
                {
                    if (!this.m_alterPos)
                    {
                        if (!(this.winChrtViewer.Chart is MultiChart))
                        {
                            return;
                        }
                        // The hit test gets a flag that is true when there are no analog channels,
                        // which changes how a marker's hit area is measured.
                        if (this.m_markers.Where(
                            delegate(Marker i) 
                            {
                                return i.HitTest(new Point(e.X, e.Y), this.m_analogChnls.Count == 0);
                            }).Count() > 0)
                        {
                            // The index of the first marker under the pointer is kept, so
                            // MouseDown and the drag that follows work on that one marker.
                            this.m_selectedMark = this.m_markers.IndexOf(this.m_markers.Where(
                            delegate(Marker i) 
                            {
                                return i.HitTest(new Point(e.X, e.Y), this.m_analogChnls.Count == 0);
                            }).First());
                            this.winChrtViewer.Cursor = Cursors.Hand;
                        }
                        else if ((e.X < ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getLeftX()) && (e.X > (((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getLeftX() - 8)))
                        {
                            // Within 8 px to the left of the plot area's left edge, the cursor
                            // turns into a width splitter and scroll-on-drag is switched off so
                            // that dragging resizes.
                            this.winChrtViewer.Cursor = Cursors.VSplit;
                            this.winChrtViewer.MouseUsage = WinChartMouseUsage.Default;
                        }
                        else
                        {
                            this.winChrtViewer.Cursor = Cursors.Default;
                            if (this.rdBtnScroll.Checked)
                            {
                                this.winChrtViewer.MouseUsage = WinChartMouseUsage.ScrollOnDrag;
                            }
                        }
                    }
                    else
                    {
                        // Positions are accepted only strictly inside the plot area. Outside it,
                        // the previous x is synced to the current x, so the workers see no
                        // movement.
                        if ((e.X < (((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getRightX())) && (e.X > (((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getLeftX())))
                        {
                            num = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(e.X);
                            // Clamps the value to the full range, for example xMin 0 and xMax 0.5
                            // with a pointer value of 0.62 gives 0.5.
                            num = (num > this.m_xMin) ? ((num < this.m_xMax) ? num : this.m_xMax) : this.m_xMin;
                            this.m_markers[this.m_selectedMark].Value = num;
                            this.m_markers[this.m_selectedMark].xCoor = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(num);
                            if (this.lsPckt != null)
                            {
                                this.lsPckt.xStartCoor = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(num);
                            }
                            // The previous x takes the old current x before the new one is stored;
                            // the workers compare these two values to detect motion.
                            this.m_mprevx = this.m_mcurrx;
                            this.m_mcurrx = this.winChrtViewer.ChartMouseX;
                            this.winChrtViewer.Invalidate();
                        }
                        else
                        {
                            this.m_mprevx = this.m_mcurrx;
                            return;
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                LogUtils.Instance.WriteToLog(exception.Message + "\t" + exception.StackTrace);
            }
        }

        /// <summary>
        /// Called by the viewer after a zoom or scroll. The left control panel is disabled while
        /// the chart is redrawn.
        /// </summary>
        private void winChrtViewer_ViewPortChanged(object sender, WinViewPortEventArgs e)
        {
            try
            {
                this.splitContainer1.Panel1.Enabled = false;
                this.UseWaitCursor = true;
                this.Invalidate();
                // In zoom-in mode this adjusts only when the pointer has moved more than 2 px from
                // where the button went down, which treats the gesture as a drag.
                if (this.rdBtnZoonIn.Checked && ((this.winChrtViewer.ChartMouseX >= (this.m_chartx + 2)) || (this.winChrtViewer.ChartMouseX <= (this.m_chartx - 2))))
                {
                    if (this.rdBtnZoonIn.Enabled)
                    {
                        // A drag to the right keeps the left edge captured at MouseDown. A drag to
                        // the left starts the view at the current pointer value, taken as a
                        // fraction of the span: xMin 0, xMax 10, value 2.5 gives 0.25.
                        if (this.winChrtViewer.ChartMouseX >= this.m_chartx)
                        {
                            this.winChrtViewer.ViewPortLeft = this.m_viewPortLeft;
                        }
                        else
                        {
                            this.winChrtViewer.ViewPortLeft = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(this.winChrtViewer.PlotAreaMouseX) / (this.m_xMax - this.m_xMin);
                        }
                        if (this.winChrtViewer.ViewPortLeft < 0.0)
                        {
                            this.winChrtViewer.ViewPortLeft = 0.0;
                        }
                        // The width is widened by about a third after such a drag, for example 0.3
                        // becomes about 0.4.
                        this.winChrtViewer.ViewPortWidth *= 1.3333;
                    }
                }
                if (this.m_alterWidth)
                {
                    // While the plot width is being dragged, the view's left edge stays where it
                    // was at MouseDown, so resizing does not pan.
                    this.winChrtViewer.ViewPortLeft = this.m_viewPortLeft;
                }
                if (e.NeedUpdateChart)
                {
                    // The scrollbar is hidden only when the view shows the whole range, with left
                    // 0 and width 1.
                    if ((this.winChrtViewer.ViewPortLeft == 0.0) && (this.winChrtViewer.ViewPortWidth == 1.0))
                    {
                        this.hScrollBarZoom.Visible = false;
                    }
                    else
                    {
                        this.hScrollBarZoom.Visible = true;
                    }
                    // Redraws only the visible slice, turning the viewport fractions back into x
                    // values.
                    int height = this.drawChart(this.winChrtViewer.getValueAtViewPort("x", this.winChrtViewer.ViewPortLeft), this.winChrtViewer.getValueAtViewPort("x", this.winChrtViewer.ViewPortLeft + this.winChrtViewer.ViewPortWidth));
                    if (this.hScrollBarZoom.Visible)
                    {
                        // The scrollbar works in thousandths of the full range. A width of 0.25
                        // gives LargeChange 250 and SmallChange 50, while a width of 0.0004 rounds
                        // to 0 and is raised to 1.
                        this.hScrollBarZoom.LargeChange = Convert.ToInt32(this.winChrtViewer.ViewPortWidth * 1000.0);
                        this.hScrollBarZoom.SmallChange = this.hScrollBarZoom.LargeChange / 5;
                        if (this.hScrollBarZoom.LargeChange < 1)
                        {
                            this.hScrollBarZoom.LargeChange = 1;
                        }
                        if (this.hScrollBarZoom.SmallChange < 1)
                        {
                            this.hScrollBarZoom.SmallChange = 1;
                        }
                        this.hScrollBarZoom.Value = Convert.ToInt32(this.winChrtViewer.ViewPortLeft * 1000.0);
                    }
                    if (this.pnlChrtDirctHolder.Height < height)
                    {
                        this.pnlChrtDirctHolder.AutoScrollMinSize = new Size(this.pnlChrtDirctHolder.AutoScrollMinSize.Width, height);
                    }
                    // Records that the view has been changed from its initial full-range state.
                    this.m_zoomed = true;
                }
            }
            catch (System.Exception exception)
            {
                LogUtils.Instance.WriteToLog(exception.Message + "\t" + exception.StackTrace);
            }
            finally
            {
                this.winChrtViewer.Focus();

                // Nudging the system cursor by (2,1) px causes a fresh mouse move, so the cursor
                // shape is checked again against the redrawn chart.
                Point position = Cursor.Position;
                position.X += 2;
                position.Y += 1;
                Cursor.Position = position;

                // The panel and the cursor are restored in finally, so they recover even when the
                // redraw throws.
                this.splitContainer1.Panel1.Enabled = true;
                this.UseWaitCursor = false;
                this.Invalidate();
                this.winChrtViewer.Invalidate();
                this.winChrtViewer.Focus();
            }
        }

        private void rdBtnScroll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdBtnScroll.Checked)
            {
                // Scroll mode lets dragging pan the view. The cursor is reset in case it was left
                // as Hand or VSplit.
                this.winChrtViewer.MouseUsage = WinChartMouseUsage.ScrollOnDrag;
                this.winChrtViewer.Cursor = Cursors.Default;
                this.winChrtViewer.Focus();
            }
        }

        private void rdBtnZoonIn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdBtnZoonIn.Checked)
            {
                this.winChrtViewer.MouseUsage = WinChartMouseUsage.ZoomIn;
                this.winChrtViewer.Focus();
            }
        }

        private void rdBtnZoomOut_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdBtnZoomOut.Checked)
            {
                this.winChrtViewer.MouseUsage = WinChartMouseUsage.ZoomOut;
                this.winChrtViewer.Focus();
            }
        }

        /// <summary>
        /// Starts one of three gestures, chosen by mode and cursor: a zoom-in press, a marker drag
        /// (Hand cursor), or a plot-width resize (VSplit cursor).
        /// </summary>
        private void winChrtViewer_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                int loopCntrl = 0;
                if (this.rdBtnZoonIn.Checked)
                {
                    this.m_chartx = this.winChrtViewer.ChartMouseX;
                    // Keeps the press position as a fraction of the full span, which
                    // ViewPortChanged uses as the new left edge for a drag to the right.
                    this.m_viewPortLeft = ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(e.X) / (this.m_xMax - this.m_xMin);
                }
                else if (this.winChrtViewer.Cursor.Equals(Cursors.Hand))
                {
                    this.m_defMouseUsage = this.winChrtViewer.MouseUsage;
                    // Turns off the viewer's own drag handling during a marker drag; the previous
                    // mode is restored in MouseUp.
                    this.winChrtViewer.MouseUsage = WinChartMouseUsage.Default;
                    this.m_alterPos = true;
                    this.m_mcurrx = this.winChrtViewer.ChartMouseX;
                    this.m_mprevx = this.m_mcurrx;
                    if (this.chckBoxSigDetails.Checked)
                    {
                        // Waits for a worker from an earlier drag to finish. The counter is shared
                        // by both waits, so together they allow at most four 30 ms sleeps before
                        // the handler returns without starting the remaining workers.
                        while (this.bgDispValues.IsBusy)
                        {
                            System.Threading.Thread.Sleep(30);
                            if (loopCntrl++ == 3)
                            {
                                return;
                            }
                        }
                        this.bgDispValues.RunWorkerAsync();
                    }
                    if (this.chckBoxShowPhasors.Checked)
                    {
                        while (this.bgDrawPhasor.IsBusy)
                        {
                            System.Threading.Thread.Sleep(30);
                            if (loopCntrl++ == 3)
                            {
                                return;
                            }
                        }
                        this.bgDrawPhasor.RunWorkerAsync(this.m_analogChnls);
                    }
                }
                else if (this.winChrtViewer.Cursor.Equals(Cursors.VSplit))
                {
                    // Starts a width resize and keeps the current left edge, so ViewPortChanged
                    // can keep it fixed.
                    this.m_alterWidth = true;
                    this.m_viewPortLeft = this.winChrtViewer.ViewPortLeft;
                }
                this.winChrtViewer.Focus();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Ends a marker drag and stops both workers' loops by clearing m_alterPos. On release
        /// outside the plot area it returns early, without the redraws below.
        /// </summary>
        private void winChrtViewer_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.winChrtViewer.Cursor.Equals(Cursors.Hand))
                {
                    this.m_alterPos = false;
                    this.winChrtViewer.MouseUsage = this.m_defMouseUsage;
                    if ((e.X >= (((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getRightX())) || (e.X <= (((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getLeftX())))
                    {
                        return;
                    }
                    ((this.winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(e.X);
                }
                if (this.m_alterWidth)
                {
                    // The new start width follows the release x but never drops below 60 px; a
                    // release at 45 gives 60.
                    this.m_startWidth = (e.X < 60) ? 60 : e.X;
                    this.redrawGraph(false, false);
                    this.m_alterWidth = false;
                }
                this.redrawGraph(false, false);
                this.winChrtViewer.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a marker, widens both value grids to show it, and redraws with both flags set so
        /// the new marker's values appear.
        /// </summary>
        private void glassButton2_Click(object sender, EventArgs e)
        {
            try
            {
                this.addMarks();
                this.treeListViewColumnModifier();
                this.treeDletaViewColumnModifier();
                this.redrawGraph(true, true);
                this.grdCntrlListView.Refresh();
                this.grdCntrlDeltaVal.Refresh();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion

        #endregion



        #endregion



        #region - Variables
        

        /// <summary>
        /// Pixel start width for the plot area, set by the VSplit drag in MouseUp.
        /// </summary>
        private int m_startWidth = 80;

        private int m_xFont = 7, m_yFont = 7, m_signalFont = 8;

        /// <summary>
        /// All Analog Channels to be Displayed in Graph, If they have been checked in the TreeListView.
        /// </summary>
        List<ClassFiles.ChartHelper> m_chartDetails;
        /// <summary>
        /// Both native-backed helpers are created with the form; their DLLs are loaded in the
        /// constructor.
        /// </summary>
        Interpolation intrPolHelper = new Interpolation();
        ComtradeReader cReader = new ComtradeReader();
        /// <summary>
        /// Full x range of the recording, filled by readCfgFromFile in Shown and used to clamp
        /// marker values and to compute viewport fractions.
        /// </summary>
        private double m_xMax, m_xMin;
        private int m_winChrtSize;
        bool m_zoomed = false;
        WinChartMouseUsage m_defMouseUsage = WinChartMouseUsage.Default;
        /// <summary>
        /// True only between a MouseDown on a marker and the next MouseUp. Both background workers
        /// loop while it holds.
        /// </summary>
        bool m_alterPos = false;
        /// <summary>
        /// Chart mouse x at a zoom-in press; ViewPortChanged compares it with the current x to find
        /// the drag direction.
        /// </summary>
        int m_chartx;
        double m_viewPortLeft;
        /// <summary>
        /// Current and previous chart mouse x during a marker drag. A difference between them tells
        /// the workers the marker moved.
        /// </summary>
        int m_mcurrx;
        int m_mprevx;
        /// <summary>
        /// True during a plot-width resize gesture, from MouseDown on the splitter to MouseUp.
        /// </summary>
        bool m_alterWidth = false;
        bool m_sizeChangeRunning = false;

        /// <summary>
        /// System.Timers.Timer intervals are in milliseconds, so these are set to 1.1, 0.9, 1.4 and
        /// 1.5 seconds.
        /// </summary>
        System.Timers.Timer m_timrMultiVals = new System.Timers.Timer(1100);
        System.Timers.Timer m_timrShwPhsr = new System.Timers.Timer(900);
        System.Timers.Timer m_timrShwSigDt = new System.Timers.Timer(1400);
        System.Timers.Timer m_timrPopPhsr = new System.Timers.Timer(1500);

        private bool m_initializing;

        /// <summary>
        /// All Markers In the Graph, both extra Added and the DefaultMarker.
        /// </summary>
        List<ClassFiles.Marker> m_markers;
        /// <summary>
        /// Index into m_markers of the marker under the pointer, set by the MouseMove hit test.
        /// </summary>
        private int m_selectedMark;

        MultiChart m_multiChrt;
        /// <summary>
        /// Separate phasor window, brought to the front in Shown when analog channels exist.
        /// </summary>
        public frmPhasor m_phasorChart;
        BackgroundWorker bgDrawPhasor;
        BackgroundWorker bgDispValues;
        ComtradeReader cmtrRdr;

        Dictionary<string, string> m_analgChrtArrange = new Dictionary<string, string>();
        Dictionary<string, string> m_ChrtArrange = new Dictionary<string, string>();

        /// <summary>
        /// Channels chosen for display. Their combined count decides whether grid values and
        /// phasors are built and whether workers do anything.
        /// </summary>
        List<AnalogChannel> m_analogChnls = new List<AnalogChannel>();
        List<StatusChannel> m_statChnls = new List<StatusChannel>();
        List<DeltaHelper> m_deltaHelper = new List<DeltaHelper>();
        private bool lineFreqAdded;
        #endregion
        #region - Messages

        string msg1 = "Maximum permitted markers is 4.";
        string msg1Hdr = "Limit reached";

        string msg2 = "Alignment is possible only with multiple markers.";
        string msg2Hdr = "Warning";

        string msg3 = "Alignment is possible only with multiple charts.";

        string msg4 = "No analog signal charts found.";
        #endregion

        #region - Column Head Strings
        string clmnChrtHdr = "Chart";
        string clmnSignalHdr = "Signal (Filename)";

        string clmnSignalSelect = "Show";
        string clmnSelectHdr = "Channel Name";
        string clmnStrtTimeHdr = "Start Time";
        string clmnTrigTimeHdr = "Trigger Time";
        #endregion

        #region - String Constants
        string HideSignal = "Hide Signal Details >>";
        string ShowSignal = "<< Show Signal Details";

        #region - Added
        string chartsetting = "Chart Settings";
        string resetzoom = "Reset Zoom";
        string cursorHdr = "Cursor";
        string zoomin = "Zoom In: Click on the graph to Zoom In";
        string zoomout = "Zoom Out: Click on the graph to Zoom Out";
        string addmarker = "Add Marker";
        string markersetting = "Marker Settings";
        string chartalign = "Chart Align";

        #endregion
        #endregion

        #region - Redraw state
        /// <summary>
        /// Starts true, marking that no redraw has happened yet.
        /// </summary>
        bool firstTime = true;
        #endregion
    }
}
