using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ChartDirector;

namespace Obsaro
{
    /// <summary>
    /// The sampled-value trend that frmSVTrendContainer embeds: one chart per configured DChart,
    /// grouped by stream (DGroup). While plotting it takes the sample blocks SVHelper queues per
    /// stream (GlobalVariables.ValueChangesList, 2 and 3), appends them to the series of the
    /// stream's charts on a time axis in milliseconds, and redraws on its timer.
    /// </summary>
    public partial class frmSVTrend : Form
    {
        public frmSVTrend(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
            Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");
        }

        public string sMsgAlrdyCnofig1 = "";
        public string sMsgAlrdyCnofig2 = "";
        public string sMsgSlctChrtDlte = "";
        public string MsgSelectChartCtrl = "";
        public frmSVTrendContainer m_ParentForm;

        /// <summary>
        /// The visible span in Continuous mode; older samples are dropped.
        /// </summary>
        public int WindowDurationInMilliSeconds = 1000;
        public DateTime StartTime = DateTime.Now;
        public bool Continuous = false;

        /// <summary>
        /// 01/01/1900 until the first sample block of a run arrives; the container reads it to know
        /// whether plotting has begun.
        /// </summary>
        public DateTime trendStartTime = DateTime.Parse("01/01/1900");
        /// <summary>
        /// The time of the newest sample plotted: trendStartTime plus its offset on the time axis.
        /// </summary>
        public DateTime trendPresentTime = DateTime.Now;
        /// <summary>
        /// True while the reader thread takes samples from the stream queues.
        /// </summary>
        public bool startProcess = false;
        /// <summary>
        /// Samples taken so far from stream 1, 2 and 3.
        /// </summary>
        public int chartProcess1 = 0, chartProcess2 = 0, chartProcess3 = 0;

        private GlobalVariables m_GlobalVars;
        private List<DChart> Charts = new List<DChart>();
        private List<DGroup> Groups = new List<DGroup>();
        private readonly object chartLock = new object();
        private Thread thUpdateThread;
        private bool bComtradeLogging = false;
        private static bool lMessageTimeStamp = false;
        private int maxSampleCount = 0;
        private int lineFrequency = 50;
        private bool showPhasor = false;
        /// <summary>
        /// Time-axis value (ms) of the first sample of the run; each stream's axis starts there.
        /// </summary>
        private double firstTime = double.NaN;

        /// <summary>
        /// Whether the trend runs on the source time of the messages (true) or their arrival time.
        /// </summary>
        public static bool getTimeStamp()
        {
            return lMessageTimeStamp;
        }

        /// <summary>
        /// Takes a new chart layout and clears its samples.
        /// </summary>
        public void UpdateCharts(List<DChart> charts, bool _ComtradeLog, bool _MessageTimeStamp)
        {
            bComtradeLogging = _ComtradeLog;
            lMessageTimeStamp = _MessageTimeStamp;
            lock (chartLock)
            {
                Charts = charts;
            }
            clearSeries();
            drawChart(winChartViewer1);
        }

        public void UpdateGroups(List<DGroup> groups)
        {
            lock (chartLock)
            {
                Groups = groups;
            }
        }

        /// <summary>
        /// Empties every series (and its COMTRADE copy) of the current charts.
        /// </summary>
        public void clearSeries()
        {
            lock (chartLock)
            {
                foreach (DChart chart in Charts)
                {
                    foreach (DSeries se in chart.Series)
                    {
                        se.yValues = new List<double>();
                        se._xValues = new List<double>();
                    }
                    foreach (ComtradeSeries cs in chart.ComtradeSeries)
                    {
                        cs.yValues = new List<double>();
                        cs.xAxisData = new List<double>();
                    }
                }
                firstTime = double.NaN;
            }
        }

        public void EnableChartUpdate(bool enable)
        {
            chartUpdateTimer.Enabled = enable;
            if (!enable)
            {
                UpdateTrend();
            }
        }

        /// <summary>
        /// Starts taking samples: at most sampleCount per stream (0: no limit) over durationSec
        /// seconds, with phasors of the line frequency shown when phasor is set.
        /// </summary>
        public void StartUpdateTrend(DateTime _StartTime, int sampleCount, int durationSec, int lineFreq, bool phasor)
        {
            StopUpdateTrend(m_ParentForm);
            trendPresentTime = _StartTime;
            trendStartTime = DateTime.Parse("01/01/1900");
            chartProcess1 = chartProcess2 = chartProcess3 = 0;
            maxSampleCount = sampleCount;
            lineFrequency = lineFreq > 0 ? lineFreq : 50;
            showPhasor = phasor;
            lvPhasor.Visible = phasor;
            lvPhasor.Items.Clear();
            firstTime = double.NaN;

            startProcess = true;
            thUpdateThread = new Thread(new ThreadStart(ProcessValueReceived));
            thUpdateThread.IsBackground = true;
            thUpdateThread.Start();
        }

        /// <summary>
        /// Stops taking samples; what was plotted stays on the charts.
        /// </summary>
        public void StopUpdateTrend(frmSVTrendContainer parentForm)
        {
            startProcess = false;
            if (thUpdateThread != null && thUpdateThread != Thread.CurrentThread)
            {
                thUpdateThread.Join(500);
            }
            thUpdateThread = null;
        }

        public void UpdateTrend()
        {
            winChartViewer1.updateViewPort(true, false);
        }

        /// <summary>
        /// Adds one decoded SV message: each series of the message's stream takes the 32-bit
        /// big-endian value of its channel (ChannelN sits at byte 4·(N−1)), scaled and offset.
        /// </summary>
        public void UpdateValue(SVDataSet _SVDataSet)
        {
            try
            {
                if (!startProcess || _SVDataSet == null || _SVDataSet._svData == null)
                    return;

                DateTime time = lMessageTimeStamp ? _SVDataSet._svData._svSourceTime : _SVDataSet.svArrivalTimeStamp;
                if (trendStartTime == DateTime.Parse("01/01/1900"))
                    trendStartTime = time;
                double x = (time - trendStartTime).TotalMilliseconds;
                byte[] data = _SVDataSet._svData._svData;

                lock (chartLock)
                {
                    if (double.IsNaN(firstTime))
                        firstTime = 0;
                    foreach (DChart chart in Charts)
                    {
                        if (!IsStreamOfChart(chart, _SVDataSet.svID, _SVDataSet.SourceMACAdd))
                            continue;
                        foreach (DSeries se in chart.Series)
                        {
                            int offset = 4 * (se.channelIndex - 1);
                            if (offset < 0 || offset + 4 > data.Length)
                                continue;
                            int raw = (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
                            double scale = se.channelScaleFactor > 0 ? se.channelScaleFactor : 1;
                            AddSample(chart, se, x, raw * scale + se.channelOffSet);
                        }
                    }
                    TrimWindow(x);
                }
                trendPresentTime = time;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Turns on the driver's status messages (progress, trigger, file done).
        /// </summary>
        public void statusCallBacks()
        {
            m_GlobalVars.m_SVScanInstnce.statusFeedbackCallBacks();
        }

        /// <summary>
        /// The SV streams a capture file holds.
        /// </summary>
        public List<SVHelper.PCAPSV_Struct> getSVList(string pCapFile)
        {
            return m_GlobalVars.m_SVScanInstnce.getSVIDList(pCapFile);
        }

        private bool IsStreamOfChart(DChart chart, string svID, string macAddress)
        {
            if (chart.groupIndex >= 0 && chart.groupIndex < Groups.Count)
            {
                DGroup group = Groups[chart.groupIndex];
                return group.MACAddress == macAddress && group.GroupName.Contains(svID);
            }
            return chart.SVID == svID;
        }

        /// <summary>
        /// The reader thread: takes sample blocks from the three stream queues until stopped or
        /// until every stream with a chart has given maxSampleCount samples.
        /// </summary>
        private void ProcessValueReceived()
        {
            Queue<SVRuntimeValue>[] queues = { m_GlobalVars.ValueChangesList, m_GlobalVars.ValueChangesList2, m_GlobalVars.ValueChangesList3 };
            while (startProcess)
            {
                try
                {
                    bool taken = false;
                    for (int stream = 0; stream < queues.Length; stream++)
                    {
                        SVRuntimeValue value = null;
                        lock (queues[stream])
                        {
                            if (queues[stream].Count > 0)
                                value = queues[stream].Dequeue();
                        }
                        if (value != null)
                        {
                            taken = true;
                            UpdateSeries(stream, value);
                        }
                    }
                    if (maxSampleCount > 0 && AllStreamsDone())
                    {
                        startProcess = false;
                        break;
                    }
                    if (!taken)
                        Thread.Sleep(1);
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
        }

        private bool AllStreamsDone()
        {
            int[] done = { chartProcess1, chartProcess2, chartProcess3 };
            bool any = false;
            lock (chartLock)
            {
                foreach (DChart chart in Charts)
                {
                    if (chart.groupIndex < 0 || chart.groupIndex > 2)
                        continue;
                    any = true;
                    if (done[chart.groupIndex] < maxSampleCount)
                        return false;
                }
            }
            return any;
        }

        /// <summary>
        /// Appends one block of stream stream (0-based) to the series of that stream's charts. The
        /// block holds the 24 channel arrays in the sniffer's channel order and the time axis in
        /// milliseconds.
        /// </summary>
        private void UpdateSeries(int stream, SVRuntimeValue value)
        {
            int count = (int)value.SmplDataCount;
            if (value.SmplXFactor != null)
                count = Math.Min(count, value.SmplXFactor.Length);
            int already = stream == 0 ? chartProcess1 : stream == 1 ? chartProcess2 : chartProcess3;
            if (maxSampleCount > 0)
                count = Math.Min(count, maxSampleCount - already);
            if (count <= 0)
                return;

            double lastX = 0;
            lock (chartLock)
            {
                if (double.IsNaN(firstTime))
                {
                    firstTime = value.SmplXFactor != null ? value.SmplXFactor[0] : 0;
                    trendStartTime = DateTime.Now;
                }
                foreach (DChart chart in Charts)
                {
                    if (chart.groupIndex != stream)
                        continue;
                    foreach (DSeries se in chart.Series)
                    {
                        int wave = WaveIndex(se);
                        if (wave < 0 || value.SmplArray == null || wave >= value.SmplArray.Count)
                            continue;
                        float[] samples = value.SmplArray[wave];
                        for (int i = 0; i < count && i < samples.Length; i++)
                        {
                            double x = XOf(value, i, already + i);
                            AddSample(chart, se, x, samples[i]);
                        }
                    }
                }
                lastX = XOf(value, count - 1, already + count - 1);
                TrimWindow(lastX);
            }

            if (stream == 0) chartProcess1 += count;
            else if (stream == 1) chartProcess2 += count;
            else chartProcess3 += count;
            trendPresentTime = trendStartTime.AddMilliseconds(lastX);
        }

        /// <summary>
        /// Time of sample i of a block in ms from the first sample: the block's time axis, or the
        /// stream's sample number over its rate where the block has none.
        /// </summary>
        private double XOf(SVRuntimeValue value, int i, int sampleNumber)
        {
            if (value.SmplXFactor != null && i >= 0 && i < value.SmplXFactor.Length)
                return value.SmplXFactor[i] - firstTime;
            return value.SmplRate > 0 ? sampleNumber * 1000.0 / value.SmplRate : sampleNumber;
        }

        /// <summary>
        /// The sniffer's channel slot of a series: its position in the stream's channel mask,
        /// read from the display name as frmSVTrendContainer builds the mask.
        /// </summary>
        private static int WaveIndex(DSeries se)
        {
            string name = se.DisplayName ?? "";
            if (name.Contains("Channel"))
            {
                int n;
                return int.TryParse(name.Replace("Channel", ""), out n) ? n - 1 : -1;
            }
            string[] named = { "IA.Amp", "IB.Amp", "IC.Amp", "IN.Amp", "VA.Vol", "VB.Vol", "VC.Vol", "VN.Vol" };
            return Array.IndexOf(named, name);
        }

        private void AddSample(DChart chart, DSeries se, double x, double y)
        {
            se._xValues.Add(x);
            se.yValues.Add(y);
            se.LastUpdatedValue = y;
            if (bComtradeLogging)
            {
                foreach (ComtradeSeries cs in chart.ComtradeSeries)
                {
                    if (cs.seriesName == se.SeriesName)
                    {
                        cs.xAxisData.Add(x);
                        cs.yValues.Add(y);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// In Continuous mode drops the samples older than the window before the newest time.
        /// </summary>
        private void TrimWindow(double newestX)
        {
            if (!Continuous)
                return;
            double cut = newestX - WindowDurationInMilliSeconds;
            foreach (DChart chart in Charts)
            {
                foreach (DSeries se in chart.Series)
                {
                    int n = 0;
                    while (n < se._xValues.Count && se._xValues[n] < cut)
                        n++;
                    if (n > 0)
                    {
                        se._xValues.RemoveRange(0, n);
                        se.yValues.RemoveRange(0, n);
                    }
                }
            }
        }

        private void drawChart(WinChartViewer viewer)
        {
            try
            {
                int width = Math.Max(viewer.Width, 300);
                MultiChart mc;
                List<ChartPhasor> phasors = new List<ChartPhasor>();
                lock (chartLock)
                {
                    int height = 0;
                    foreach (DChart chart in Charts)
                        height += ChartHeight(chart);
                    mc = new MultiChart(width, Math.Max(height, viewer.Height));

                    int currentHeight = 0;
                    for (int i = 0; i < Charts.Count; i++)
                    {
                        XYChart c = GetSVChart(Charts[i], width, ChartHeight(Charts[i]), i == Charts.Count - 1);
                        mc.addChart(0, currentHeight, c);
                        currentHeight += ChartHeight(Charts[i]);
                        if (showPhasor)
                            phasors.Add(GetPhasors(Charts[i], i));
                    }
                    if (panel1.Height < currentHeight)
                        panel1.AutoScrollMinSize = new Size(panel1.Width, currentHeight);
                }
                viewer.Chart = mc;
                if (showPhasor)
                    FillPhasors(phasors);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private static int ChartHeight(DChart chart)
        {
            int h;
            return int.TryParse(chart.Height, out h) ? h : 200;
        }

        private XYChart GetSVChart(DChart chart, int width, int height, bool lastChart)
        {
            XYChart c = new XYChart(width, height, 0xF4F4F4);
            c.setPlotArea(50, 5, Math.Max(50, width - 220), Math.Max(20, height - (lastChart ? 50 : 10)), 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
            c.setClipping();
            c.addTitle(Chart.Left, chart.Name, "Times New Roman Bold", 10);
            LegendBox b = c.addLegend2(width - 160, 12, 1, "Arial Bold", 7.5);
            b.setBackground(Chart.Transparent, Chart.Transparent);
            b.setWidth(180);
            if (!lastChart)
                c.xAxis().setColors(Chart.Transparent, Chart.Transparent);
            else
                c.xAxis().setTitle("Time in ms");

            double xMax = 0;
            foreach (DSeries se in chart.Series)
                if (se._xValues.Count > 0)
                    xMax = Math.Max(xMax, se._xValues[se._xValues.Count - 1]);
            double xMin = Continuous ? xMax - WindowDurationInMilliSeconds : 0;
            c.xAxis().setLinearScale(Math.Max(0, xMin), Math.Max(xMax, xMin + 1));

            foreach (DSeries se in chart.Series)
            {
                LineLayer layer = c.addLineLayer2();
                layer.setXData(se._xValues.ToArray());
                layer.addDataSet(se.yValues.ToArray(), Chart.CColor(se.SeriesColor), se.DisplayName + ": " + c.formatValue(se.LastUpdatedValue, "{value|2}"));
            }
            return c;
        }

        /// <summary>
        /// Phasor of each series over its last cycle of the line frequency: the fundamental's RMS
        /// magnitude and angle (degrees) by a one-cycle DFT.
        /// </summary>
        private ChartPhasor GetPhasors(DChart chart, int chartIndex)
        {
            List<DPhasor> list = new List<DPhasor>();
            for (int s = 0; s < chart.Series.Count; s++)
            {
                DSeries se = chart.Series[s];
                int rate = chart.SampleRate > 0 ? chart.SampleRate : (se.Tag is SVChannels ? (se.Tag as SVChannels).selectedSmplRate : 0);
                int n = rate / lineFrequency;
                double re = 0, im = 0, sumSq = 0;
                int count = se.yValues.Count;
                if (n > 0 && count >= n)
                {
                    for (int k = 0; k < n; k++)
                    {
                        double y = se.yValues[count - n + k];
                        re += y * Math.Cos(2 * Math.PI * k / n);
                        im -= y * Math.Sin(2 * Math.PI * k / n);
                        sumSq += y * y;
                    }
                }
                double magnitude = n > 0 ? Math.Sqrt(re * re + im * im) * Math.Sqrt(2) / n : 0;
                double angle = Math.Atan2(im, re) * 180 / Math.PI;
                DPhasor p = new DPhasor(se.DisplayName, s, se.yValues, se.SeriesColor, angle, magnitude, rate, n);
                p.SignalRMSValue = n > 0 ? Math.Sqrt(sumSq / n) : 0;
                list.Add(p);
            }
            return new ChartPhasor(chart.Name, chartIndex, list);
        }

        private void FillPhasors(List<ChartPhasor> phasors)
        {
            lvPhasor.BeginUpdate();
            lvPhasor.Items.Clear();
            foreach (ChartPhasor cp in phasors)
            {
                foreach (DPhasor p in cp.phasorLst)
                {
                    ListViewItem item = new ListViewItem(new string[] { cp.chartName, p.SignalName, p.SignalPhaseMagnitude.ToString("0.###"), p.SignalPhaseAngle.ToString("0.#"), p.SignalRMSValue.ToString("0.###") });
                    item.ForeColor = p.SignalColor;
                    lvPhasor.Items.Add(item);
                }
            }
            lvPhasor.EndUpdate();
        }

        private void chartUpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateTrend();
        }

        private void winChartViewer1_ViewPortChanged(object sender, WinViewPortEventArgs e)
        {
            if (e.NeedUpdateChart)
                drawChart(winChartViewer1);
        }

        private void frmSVTrend_ResizeEnd(object sender, EventArgs e)
        {
            UpdateTrend();
        }
    }
}
