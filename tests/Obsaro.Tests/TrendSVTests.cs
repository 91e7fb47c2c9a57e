using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The SV graph: the sample blocks SVHelper queues per stream are plotted by frmSVTrend on the
    /// charts of their stream, and the trigger and delay settings of an SV graph file are stored as
    /// frmSVTrendContainer's start reads them.
    /// </summary>
    public class TrendSVTests
    {
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A block of samples as SVHelper.dataProcess queues it: 24 channel arrays, channel 1 a
        /// 50 Hz sine of amplitude 100 at 4000 samples/s, and the time axis in ms.
        /// </summary>
        static SVRuntimeValue Block(int stream, int first, int count)
        {
            List<float[]> waves = new List<float[]>();
            for (int ch = 0; ch < 24; ch++) waves.Add(new float[count]);
            float[] time = new float[count];
            for (int i = 0; i < count; i++)
            {
                time[i] = (first + i) * 0.25f;
                waves[0][i] = (float)(100 * Math.Sin(2 * Math.PI * 50 * (first + i) / 4000.0));
            }
            return new SVRuntimeValue(stream, 0, 0, ref waves, 0, 0, false, 4000, 0, time, false, (uint)count);
        }

        static frmSVTrend Trend(GlobalVariables gv, out DSeries series, bool continuous)
        {
            frmSVTrend trend = new frmSVTrend(gv);
            DChart chart = new DChart();
            chart.Name = "Analog Chart_1";
            chart.groupIndex = 0;
            series = new DSeries();
            series.DisplayName = "IA.Amp";
            series.SeriesName = "Channel1";
            series.channelIndex = 1;
            chart.Series.Add(series);
            DGroup group = new DGroup();
            group.GroupName = "SV1_01-0C-CD-04-00-01";
            group.MACAddress = "01-0C-CD-04-00-01";
            trend.Continuous = continuous;
            trend.WindowDurationInMilliSeconds = 50;
            trend.UpdateCharts(new List<DChart> { chart }, false, false);
            trend.UpdateGroups(new List<DGroup> { group });
            return trend;
        }

        static void WaitWhileProcessing(frmSVTrend trend, GlobalVariables gv)
        {
            for (int i = 0; i < 250 && trend.startProcess && gv.ValueChangesList.Count > 0; i++)
                Thread.Sleep(20);
            Thread.Sleep(100);
        }

        [Fact]
        public void SVTrend_PlotsQueuedBlocksOfItsStream_UntilTheSampleCount()
        {
            GlobalVariables gv = new GlobalVariables();
            DSeries series;
            frmSVTrend trend = Trend(gv, out series, false);
            gv.ValueChangesList.Enqueue(Block(1, 0, 200));
            gv.ValueChangesList.Enqueue(Block(1, 200, 200));
            gv.ValueChangesList2.Enqueue(Block(2, 0, 200));
            gv.ValueChangesList.Enqueue(Block(1, 400, 200));

            trend.StartUpdateTrend(DateTime.Now, 500, 1, 50, false);
            WaitWhileProcessing(trend, gv);

            // 500 samples of stream 1 end the run; the block of the second stream, which has no
            // chart, adds nothing.
            Assert.False(trend.startProcess);
            Assert.Equal(500, trend.chartProcess1);
            Assert.Equal(500, series.yValues.Count);
            // Sample 20 is a quarter period: the peak, 5 ms after the first sample.
            Assert.Equal(100, series.yValues[20], 3);
            Assert.Equal(5, series._xValues[20], 3);
            // The newest sample (number 499) is 124.75 ms after the first; DateTime keeps whole ms.
            Assert.InRange((trend.trendPresentTime - trend.trendStartTime).TotalMilliseconds, 124, 126);
            trend.Dispose();
        }

        [Fact]
        public void SVTrend_Continuous_KeepsOnlyTheWindow()
        {
            GlobalVariables gv = new GlobalVariables();
            DSeries series;
            frmSVTrend trend = Trend(gv, out series, true);
            gv.ValueChangesList.Enqueue(Block(1, 0, 400));

            trend.StartUpdateTrend(DateTime.Now, 0, 1, 50, false);
            WaitWhileProcessing(trend, gv);
            trend.StopUpdateTrend(null);

            // 400 samples are 100 ms; the 50 ms window keeps the last 201 of them.
            Assert.Equal(400, trend.chartProcess1);
            Assert.Equal(201, series.yValues.Count);
            Assert.Equal(49.75, series._xValues[0], 3);
            trend.Dispose();
        }

        [Fact]
        public void TriggerOptions_StoreTheSnifferConditionCode_ForTheFile()
        {
            GlobalVariables gv = new GlobalVariables();
            frmTriggerOptions f = new frmTriggerOptions(gv, "G1", new List<string> { "SV1_01-0C-CD-04-00-01" });
            DataGridView grid = (DataGridView)Field(f, "dgvTrigger");
            grid.Rows.Add("SV1_01-0C-CD-04-00-01", "Channel3", "peak", "=<", "120");
            ((NumericUpDown)Field(f, "numPre")).Value = 500;
            ((NumericUpDown)Field(f, "numPost")).Value = 1500;
            Click(f, "btnOk_Click");

            TriggerStruct stored = gv.tgrLst["G1"];
            Assert.Equal(500, stored.trgrPre);
            Assert.Equal(1500, stored.trgrPost);
            TriggerItem item = Assert.Single(stored.itemLst);
            Assert.Equal("Channel3", item.trgrChnl);
            Assert.Equal((int)TriggerFlags.peak, item.trgrType);
            Assert.Equal(((int)TriggerFlags.peakNegative).ToString(), item.trgrCndtn);
            Assert.Equal("120", item.trgrVal);

            // Opened again for the file, the dialog shows the stored row.
            frmTriggerOptions again = new frmTriggerOptions(gv, "G1", new List<string> { "SV1_01-0C-CD-04-00-01" });
            Assert.Single(((DataGridView)Field(again, "dgvTrigger")).Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow);
            f.Dispose();
            again.Dispose();
        }

        [Fact]
        public void DelayConfig_StoresOneDelayPerStream()
        {
            GlobalVariables gv = new GlobalVariables();
            frmDelayConfig f = new frmDelayConfig(gv, new List<string> { "SV1_a", "SV2_b" }, false, "G1");
            DataGridView grid = (DataGridView)Field(f, "dgvDelay");
            grid.Rows[1].Cells[1].Value = "40";
            Click(f, "btnOk_Click");
            Assert.Equal(new List<int> { 0, 40 }, gv._SVDelay["G1"].delaySet);
            f.Dispose();
        }
    }
}
