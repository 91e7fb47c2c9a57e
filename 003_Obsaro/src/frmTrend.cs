/*
 * Plots live DA and LEAF values as stacked analog and digital step charts in one ChartDirector
 * viewer, and flattens the collected samples into ComTradeItem rows. UpdateCharts installs the
 * chart and series layout. StartUpdateTrend then starts two worker threads: LookForLeaves parses
 * queued reports into leaves, and both UpdateValue overloads queue timestamped clones under
 * valueChangesLock. ProcessValueReceived dequeues each item, merges its time into the shared
 * sorted timeStamps list (guarded by locking that list) and writes or pads every series so all
 * stay index-aligned with it. chartUpdateTimer trims, extends and redraws, and StopUpdateTrend
 * aborts the threads and rebuilds the buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using ChartDirector;


namespace Obsaro
{
    public partial class frmTrend : Form
    {

        /// <summary>
        /// GlobalVars is stored before InitializeComponent. Nearly every method later reads it (MAC
        /// lists, report queues, UI display configuration, application log), so it has to be a live
        /// object.
        /// </summary>
        public frmTrend(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
            // The ChartDirector license code is registered here, before drawChart builds any
            // chart.
            Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");
        }
        public string sMsgAlrdyCnofig1 = "";
        public string sMsgAlrdyCnofig2 = "";
        /// <summary>
        /// Message shown by DeleteTrend when no trend control is selected. It starts empty, so the
        /// caller has to assign the text.
        /// </summary>
        public string sMsgSlctChrtDlte = "";
        public string MsgSelectChartCtrl = "";
        /// <summary>
        /// Width of the time window. In Continuous mode older samples are trimmed against it, and
        /// the charts keep twice this span of data. With 10, the seconds axis shows 10 s, the data
        /// cut is 20 s back and the millisecond cut is 20000 ms back.
        /// </summary>
        public int WindowDurationInSeconds = 10;
        public const int sampleSize = 500;
        /// <summary>
        /// Captured in UTC when the form is built. When Continuous is false it is the trim floor in
        /// UpdateChartSeriesValues and the left end of the seconds axis.
        /// </summary>
        public DateTime StartTime = DateTime.Now.ToUniversalTime();
        /// <summary>
        /// Zero point of the millisecond axis. Every xAxisList and _xValues entry is a sample time
        /// minus this value. StartUpdateTrend sets it to UTC now, then the first queued value
        /// replaces it.
        /// </summary>
        public DateTime trendStartTime = DateTime.Now;

        /// <summary>
        /// Cleared by StartUpdateTrend. The first UpdateValue call of either overload sets it,
        /// fixing trendStartTime from that item's time.
        /// </summary>
        public bool setInitialTime = false;

        /// <summary>
        /// Selects a sliding window of WindowDurationInSeconds ending at the newest sample when
        /// true. When false, the window is anchored at StartTime.
        /// </summary>
        public bool Continuous = false;
        
        /// <summary>
        /// Master list of every sample time across all series, kept sorted ascending. Each series'
        /// xValues/yValues is expected to hold one entry per element here, so index-based trimming
        /// and GetRange slicing line up. Access is serialized by lock(timeStamps).
        /// </summary>
        List<DateTime> timeStamps = new List<DateTime>();
       
        /// <summary>
        /// Chart and series layout installed by UpdateCharts. Producer, consumer and drawing code
        /// all walk it.
        /// </summary>
        List<DChart> Charts = new List<DChart>();

       

        List<ComtradeValue> comtradeValueList = new List<ComtradeValue>();

        /// <summary>
        /// Reset to an empty queue by StartUpdateTrend. getSortedComtradeValues returns a
        /// time-ordered copy of it.
        /// </summary>
        private Queue<DRuntimeValue> ComtradeValues = new Queue<DRuntimeValue>();
        /// <summary>
        /// Static, so every frmTrend instance shares it. getComtradeDataList fills it with
        /// DisplayName of each non-boolean series, each name at most once. StartUpdateTrend clears
        /// it.
        /// </summary>
        public static List<string> analogSeriesList = new List<string>();
        /// <summary>
        /// Same as analogSeriesList, but for series whose type text contains BOOL.
        /// </summary>
        public static List<string> digitalSeriesList = new List<string>();

        #region trendForm
        /// <summary>
        /// Currently selected trend control, set by a chart click. Null means nothing is selected,
        /// and DeleteTrend then only shows sMsgSlctChrtDlte.
        /// </summary>
        private TrendControl m_TrendControl;
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Receives every chart click forwarded from TrendCtrl_ClickedOnChart. It has to be
        /// assigned before such a click arrives.
        /// </summary>
        public frmTrendContainer m_ParentForm;
        private DA m_SelectedDAItem;
        private LEAF m_SelectedLeafItem;
        /// <summary>
        /// Gate for both UpdateValue overloads. It is true only between StartUpdateTrend and
        /// StopUpdateTrend; calls outside that span are dropped.
        /// </summary>
        private bool m_bCanUpdateValue = false;
       
        #endregion

        /// <summary>
        /// Exposes the flow panel that holds the TrendControl children, which the resize and
        /// selection methods iterate.
        /// </summary>
        public FlowLayoutPanel TrendContainerPanel
        {
            get { return flwLPnlTrendContainer; }
        }

        /// <summary>
        /// Number of trend controls as tracked by this form. DeleteTrend decrements it, and
        /// resizeControl2 picks its layout from it rather than from Controls.Count.
        /// </summary>
        private int count = 0;

     
        /// <summary>
        /// When true, sample times come from the message (TimeStamp or _BufferTime). When false
        /// they come from arrival time.
        /// </summary>
        private bool lMessageTimeStamp = false;

        private bool bComtradeLogging = false;

        /// <summary>
        /// Raised once per run, by the first queued value, when startalongwithGOOSE is set. The
        /// call has no null check, so a subscriber must be attached whenever that option is on.
        /// </summary>
        public event StartTrendEventHandler OnGOOSETrendStart;
     

        public delegate void StartTrendEventHandler();

        /// <summary>
        /// Producer/consumer queue between the UpdateValue overloads and ProcessValueReceived.
        /// Every Enqueue and Dequeue is done under valueChangesLock. StartUpdateTrend replaces it
        /// with a new queue.
        /// </summary>
        Queue<DRuntimeValue> ValueChanges = new Queue<DRuntimeValue>();
        private readonly object valueChangesLock = new object();

        /// <summary>
        /// Consumer thread running ProcessValueReceived. It is created fresh on each
        /// StartUpdateTrend and aborted by StopUpdateTrend.
        /// </summary>
        private Thread thUpdateThread;
        /// <summary>
        /// Thread running LookForLeaves, which turns ReportLiveDataQueue entries into LEAF values.
        /// </summary>
        private Thread thLEAFThread;

        /// <summary>
        /// Millisecond offset added to arrival times, then incremented, so successive items get
        /// distinct times. Arrival 10:00:00.000 with i = 5 becomes 10:00:00.005, and the next
        /// becomes .006. Nothing shown here resets it, so it keeps growing across runs.
        /// </summary>
        private int i = 1;

        /// <summary>
        /// True plots against DateTime values from timeStamps. False plots against millisecond
        /// offsets from trendStartTime held in xAxisList.
        /// </summary>
        private bool plotUnitSec = false;
        /// <summary>
        /// Installs a new chart layout and empties all sample data before anything is drawn. The
        /// per-series lists have to be reset before drawChart, which reads them.
        /// getComtradeDataList then sees empty series, so the shared ComTrade buffer is simply
        /// cleared.
        /// </summary>
        public void UpdateCharts(List<DChart> charts, bool _ComtradeLog, bool _MessageTimeStamp, bool plotinSec)
        {

            bComtradeLogging = _ComtradeLog;
            lMessageTimeStamp = _MessageTimeStamp;
            //Reset all series first



            Charts = charts;

            // The master time list and millisecond axis are emptied together with the series,
            // keeping the index alignment that later slicing relies on.
            timeStamps.Clear();
            xAxisList.Clear();

            foreach (DChart chart in Charts)
            {
                foreach (DSeries se in chart.Series)
                {
                    // Only the value, time and original-status lists are replaced here; the symbol
                    // and _xValues lists of each series are left as they were.
                    se.yValues = new List<double>();
                    se.xValues = new List<DateTime>();
                    se.orginalStatus = new List<bool>();

                }
            }

            plotUnitSec = plotinSec;
            drawChart(winChartViewer1);
            // With every yValues empty, maxCount is 0, so this call only clears
            // m_GlobalVars.m_ComTradeBuffer and adds no rows.
            getComtradeDataList();
            comtradeValueList.Clear();
        }

        /// <summary>
        /// Asks the viewer to fire ViewPortChanged, and the handler winChartViewer1_ViewPortChanged
        /// rebuilds the whole chart through drawChart.
        /// </summary>
        public void UpdateTrend()
        {
            winChartViewer1.updateViewPort(true, false);
        }

        /// <summary>
        /// Drops samples older than the window start from the master list and the same number from
        /// the head of every series. This relies on each series being index-aligned with
        /// timeStamps. If a series holds fewer items than were removed, RemoveRange throws, and the
        /// catch logs it, leaving the remaining series untrimmed.
        /// </summary>
        private void UpdateChartSeriesValues()
        {
            try
            {
                lock (timeStamps)
                {
                    // On an empty master list, now is used. The removal loop then finds nothing
                    // and every RemoveRange removes zero items.
                    DateTime lastTimeStamp = DateTime.Now;

                    if (timeStamps.Count > 0)
                    {
                        lastTimeStamp = timeStamps[timeStamps.Count - 1];
                    }
                    DateTime currentTimeStamp = new DateTime();
                    DateTime endTimeStamp = new DateTime();

                        currentTimeStamp = lastTimeStamp;

                        if (Continuous)
                        {
                            // Continuous example: with a newest sample at 12:00:30 and a 10 s
                            // window, the cut-off is 12:00:20.
                            endTimeStamp = currentTimeStamp.AddSeconds(-WindowDurationInSeconds);
                        }
                        else
                        {
                            endTimeStamp = StartTime;
                        }

                        int iRemovedCount = 0;
                        // Because timeStamps is sorted, the loop removes from the front until the
                        // first kept entry and then stops. The i-- after RemoveAt keeps examining
                        // index 0.
                        for (int i = 0; i < timeStamps.Count; i++)
                        {
                            if (timeStamps[i] < endTimeStamp)
                            {
                                timeStamps.RemoveAt(i);
                                i--;
                                iRemovedCount++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        foreach (DChart chart in Charts)
                        {
                            foreach (DSeries se in chart.Series)
                            {
                                // All three per-series lists are shortened by the same count,
                                // keeping values, times and original flags paired by index.
                                se.yValues.RemoveRange(0, iRemovedCount);
                                se.xValues.RemoveRange(0, iRemovedCount);
                                se.orginalStatus.RemoveRange(0, iRemovedCount);
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        //Fucntion to check datetime is present in list or not
        private bool isDateTimeContain(List<DateTime> list, DateTime dttime, ref int intex)
        {
            // Linear scan comparing exact Ticks. On a hit it stores the first matching index in
            // intex and returns true; otherwise intex is left unchanged. Callers run it once per
            // series for every sample, so cost grows with series length.
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (i < list.Count)
                    {
                        if (list[i].Ticks == dttime.Ticks)
                        {
                            intex = i;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Queues a GOOSE data item for plotting while updates are enabled. The first item after
        /// StartUpdateTrend sets trendStartTime, the zero point of the millisecond axis, and can
        /// raise OnGOOSETrendStart.
        /// </summary>
        public void UpdateValue(DA _da)
        {

            try
            {

                if (m_bCanUpdateValue)
                {

                    // This default is always overwritten by the branch below before being used.
                    DateTime dtime = DateTime.Now;
                    // Only the first accepted item of a run reaches this block. Its message or
                    // arrival time becomes trendStartTime, so millisecond offsets start at 0 from
                    // that item.
                    if (!setInitialTime)
                    {
                        setInitialTime = true;

                        if (lMessageTimeStamp)
                        {
                            _tempDATime = _da.TimeStamp;
                        }
                        else
                        {
                            _tempDATime = _da.ArrivalTime;
                        }

                        trendStartTime = _tempDATime;
                        if (m_GlobalVars.startalongwithGOOSE)
                        {
                            // Invoked without a null check, so this throws if no handler is
                            // attached; the catch below then logs it and the item is not queued.
                            OnGOOSETrendStart();
                        }
                    }

                    if (!setInitialTime)
                    {
                        return;
                    }
                    // With integrity items included, the arrival time is nudged by the running i
                    // counter, so two items arriving in the same tick still get separate points.
                    if (m_GlobalVars._includeIntegrityItems)
                    {
                        dtime = _da.ArrivalTime.AddMilliseconds(i++);
                    }

                    else if (lMessageTimeStamp)
                    {
                        dtime = _da.TimeStamp;
                    }
                    else
                    {
                        dtime = _da.ArrivalTime;
                    }
                    // The queued item pairs a clone of the attribute with the time chosen above.
                    // ProcessValueReceived uses that time as the x position.
                    DRuntimeValue objectValue = new DRuntimeValue(_da.Clone(), dtime);
                    // The lock is required because ProcessValueReceived dequeues from the same
                    // queue on its own thread.
                    lock (valueChangesLock)
                    {
                        ValueChanges.Enqueue(objectValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go to the application log, not to LogUtils, and the item is dropped.
                m_GlobalVars._ApplicationLog.AddNewLog("Update val to trend", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        public Queue<DRuntimeValue> getSortedComtradeValues()
        {
            // OrderBy is a stable sort, so items with equal Time keep their queue order.
            // ComtradeValues itself is not reordered.
            Queue<DRuntimeValue> sortedQueue = new Queue<DRuntimeValue>(ComtradeValues.OrderBy(Value => Value.Time));

            return sortedQueue;
        }

        private DateTime _StartPlotTime = DateTime.Now;
        /// <summary>
        /// Must follow UpdateCharts, since the threads it starts write into the series installed
        /// there. It opens the UpdateValue gate, resets the per-run state and name lists, creates
        /// fresh queues and a fresh master list, then starts the consumer and report threads.
        /// </summary>
        public void StartUpdateTrend(DateTime _StartTime)
        {
            _StartPlotTime = _StartTime;
            m_bCanUpdateValue = true;
            comtradeGenerated = false;
            // The two plot-time fields go back to the same fixed date used by their initializers.
            _DAPlotTime = new DateTime(2014, 1, 1, 0, 0, 0);
            _LeafPlotTime = new DateTime(2014, 1, 1, 0, 0, 0);
            analogSeriesList.Clear();
            digitalSeriesList.Clear();
            xAxisList.Clear();
            // Clearing this lets the first value of the new run set trendStartTime again.
            setInitialTime = false;
            // Both threads are created with default settings, so they are foreground threads. They
            // loop forever until StopUpdateTrend aborts them.
            thUpdateThread = new Thread(new ThreadStart(ProcessValueReceived));
            thLEAFThread = new Thread(new ThreadStart(LookForLeaves));
            ValueChanges = new Queue<DRuntimeValue>();
            ComtradeValues = new Queue<DRuntimeValue>();
           
            timeStamps = new List<DateTime>();
            thUpdateThread.Start();
            thLEAFThread.Start();
            // Provisional zero point. It is replaced by the first item's time as soon as
            // UpdateValue accepts one.
            trendStartTime = DateTime.Now.ToUniversalTime();
        }

        /// <summary>
        /// Consumer loop. It drains ValueChanges in small batches and then sleeps 10 ms. Each item
        /// is handled under lock(timeStamps), so the timer's trim, pad and draw steps never see a
        /// half-updated sample. Any exception is logged and ends the thread for the rest of the
        /// run.
        /// </summary>
        private void ProcessValueReceived()
        {
            try
            {
                while (true)
                {
                    while (ValueChanges.Count > 0)
                    {
                        lock (timeStamps)
                        {
                            int Index = -1;
                            DRuntimeValue objectValue1;
                            lock (valueChangesLock)
                            {
                                // The dequeue takes the queue lock only briefly, so producers are
                                // not blocked while the series are updated.
                                objectValue1 = ValueChanges.Dequeue();
                            }
                            if (objectValue1 == null)
                                continue;
                            // A time already present is not added twice, which keeps the master
                            // list one-entry-per-time like each series.
                            if (!isDateTimeContain(timeStamps, objectValue1.Time, ref Index))
                            {
                                timeStamps.Add(objectValue1.Time);
                            }

                            // Re-sorting after every insert keeps the ascending order that
                            // trimming, the break in UpdateChartSeriesValues and the cut search in
                            // GetAnalogChart depend on.
                            timeStamps.Sort();
                            if (!plotUnitSec)
                            {
                                // Millisecond offset from trendStartTime. A value 1.5 s after the
                                // start adds 1500. xAxisList is only appended to, so it keeps
                                // arrival order rather than sorted order.
                                if (!xAxisList.Contains(objectValue1.Time.Subtract(trendStartTime).TotalMilliseconds))
                                {
                                    xAxisList.Add(objectValue1.Time.Subtract(trendStartTime).TotalMilliseconds);
                                }
                            }

                            // Every series receives either the new value or a padding entry at
                            // this time, which keeps all series aligned with timeStamps.
                            UpdateSereisInChart(objectValue1, objectValue1.Time);
                        }
                    }
                    Thread.Sleep(10);
                }

            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Closing the gate first stops both UpdateValue overloads from queuing more items. The
        /// threads are then aborted, and the ComTrade buffer is rebuilt from whatever the series
        /// hold.
        /// </summary>
        public void StopUpdateTrend()
        {
            try
            {
                m_bCanUpdateValue = false;
                if (thUpdateThread != null)
                {
                    thUpdateThread.Abort();
                }
                if (thLEAFThread != null)
                {
                    thLEAFThread.Abort();
                }
                getComtradeDataList();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        /// <summary>
        /// First DA time of the run, copied into trendStartTime.
        /// </summary>
        private DateTime _tempDATime = DateTime.Now;

        private DateTime _DAPlotTime = new DateTime(2014, 1, 1, 0, 0, 0);

        /// <summary>
        /// For one received value, decides per series whether the value belongs to it (isTValue).
        /// Matching series get the converted number written at that time. All other series are
        /// padded by updateSeries with their own previous value. The per-series match key is sMap
        /// plus the MAC in sCheckMac. Any exception stops processing of this value for the
        /// remaining series.
        /// </summary>
        private void UpdateSereisInChart(DRuntimeValue objectValue, DateTime time)
        {
            try
            {
                // sMap and sCheckMac live outside the series loop. A series whose tag is neither a
                // DA nor a LEAF with parent items therefore reuses the values left by the previous
                // series.
                string sMap = "";
                string sCheckMac = string.Empty;
                foreach (DChart chart in Charts)
                {
                    foreach (DSeries se in chart.Series)
                    {
                        bool isTValue = false;
                        if (se.Tag is DA)
                        {
                            sCheckMac = se.SourceMACAddress;
                            // A DA series key is control block ref + dataset ref + DADOIndex
                            // concatenated. The MAC is compared separately through sCheckMac.
                            sMap = (se.Tag as DA).ControlBlockRef + (se.Tag as DA).DatasetRef + (se.Tag as DA).DADOIndex;

                        }
                        else if (se.Tag is LEAF && (se.Tag as LEAF)._parentDAForRptItem.Count > 0)
                        {

                            // A LEAF series takes its key from the SCLDetails of its first parent
                            // item and also writes it back to the leaf.
                            sMap = (se.Tag as LEAF)._parentDAForRptItem[0].SCLDetails;
                            (se.Tag as LEAF).SCLDetails = sMap;
                        }

                        string s = "";

                        var dsTreeNodeMAC = string.Empty;

                        

                       if (objectValue.Object is DA && se.Tag is DA)
                        {
                            // An empty MAC, or one beginning with the fixed prefix, is replaced
                            // from MACList using control block ref + dataset name + application
                            // ID. A non-empty MAC shorter than eight characters makes Substring
                            // throw, which ends this value's processing.
                            if (string.IsNullOrEmpty((objectValue.Object as DA).Dataset.SourceMACAddress) || (objectValue.Object as DA).Dataset.SourceMACAddress.Substring(0, 8) == "AB-CD-EF")
                            {
                                var key = (objectValue.Object as DA).Dataset.ControlBlockRef +
                                 (objectValue.Object as DA).Dataset.DataSetName +
                                 (objectValue.Object as DA).Dataset.ApplicationID;
                                // When the key is absent, the MAC stays as it was. FirstOrDefault
                                // gives null for an empty list.
                                if(m_GlobalVars.MACList.ContainsKey(key))
                                (objectValue.Object as DA).Dataset.SourceMACAddress = m_GlobalVars.MACList[key].FirstOrDefault();
                            }
                            
                            string sMap2 = "";
                                // Built the same way as the series key at the top of the loop, so
                                // the direct comparison below is like for like.
                                sMap2 = (objectValue.Object as DA).ControlBlockRef + (objectValue.Object as DA).DatasetRef + (objectValue.Object as DA).DADOIndex;

                                #region get source MAC
                                // The incoming MAC is taken from the dataset itself or, if empty,
                                // from the dataset of its first DA or of the first DA of its first
                                // DO. It stays empty when none exists.
                                if (string.IsNullOrEmpty((objectValue.Object as DA).Dataset.SourceMACAddress))
                                {
                                    if ((objectValue.Object as DA).Dataset.DAs.Count > 0)
                                    {
                                        dsTreeNodeMAC = (objectValue.Object as DA).Dataset.DAs[0].Dataset.SourceMACAddress;
                                    }
                                    else if ((objectValue.Object as DA).Dataset.DOs.Count > 0 && (objectValue.Object as DA).Dataset.DOs[0].DAs.Count > 0)
                                    {
                                        dsTreeNodeMAC = (objectValue.Object as DA).Dataset.DOs[0].DAs[0].Dataset.SourceMACAddress;
                                    }
                                }
                                else
                                {
                                    dsTreeNodeMAC = (objectValue.Object as DA).Dataset.SourceMACAddress;
                                }
                                #endregion


                                // Fast path: same key and same MAC means the value belongs to this
                                // series.
                                if (sMap == sMap2 && sCheckMac == dsTreeNodeMAC)
                                {
                                    isTValue = true;
                                }
                                else
                                {
                                    // Fallback: look up the configured dataset in IEDColl and
                                    // compare the series key with SCLDetails of the entry having
                                    // the same DADOIndex.
                                    DataSet _DataSet = null;

                                    DA _DA = objectValue.Object as DA;

                                   if (string.IsNullOrEmpty((objectValue.Object as DA).Dataset.SourceMACAddress))
                                    {
                                        _DataSet = m_GlobalVars.IEDColl.FindDataSet(_DA.Dataset.ControlBlockRef, _DA.Dataset.DataSetRef, _DA.Dataset.ApplicationID);
                                    }
                                    else
                                    {
                                        // With a MAC, the MAC-specific dataset is tried first.
                                        _DataSet = m_GlobalVars.IEDColl.FindDataSet(_DA.Dataset.ControlBlockRef, _DA.Dataset.DataSetRef, _DA.Dataset.ApplicationID, _DA.Dataset.SourceMACAddress);
                                        if (_DataSet == null)
                                        {
                                            // If no MAC-specific dataset exists, the MAC-less one
                                            // is cloned and the incoming MAC is stamped on it and
                                            // on all nested DAs, so the MAC comparisons below can
                                            // match. A null from the MAC-less lookup makes Clone
                                            // throw and ends processing of this value.
                                            _DataSet = m_GlobalVars.IEDColl.FindDataSet(_DA.Dataset.ControlBlockRef, _DA.Dataset.DataSetRef, _DA.Dataset.ApplicationID).Clone() as DataSet;
                                            _DataSet.SourceMACAddress = _DA.Dataset.SourceMACAddress;
                                            foreach (DA _tempda in _DataSet.DAs)
                                            {
                                                _tempda.Dataset.SourceMACAddress = _DA.Dataset.SourceMACAddress;
                                            }
                                            foreach (DO _tempdo in _DataSet.DOs)
                                            {
                                                foreach (DA _tempda in _tempdo.DAs)
                                                {
                                                    _tempda.Dataset.SourceMACAddress = _DA.Dataset.SourceMACAddress;
                                                }
                                                foreach (DO _dotemp in _tempdo.InnerDO)
                                                {
                                                    foreach (DA _tempda in _dotemp.DAs)
                                                    {
                                                        _tempda.Dataset.SourceMACAddress = _DA.Dataset.SourceMACAddress;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Search order is top-level DAs first, then each DO's DAs,
                                    // then inner DOs. The first entry with the same DADOIndex
                                    // whose SCLDetails and MAC both match sets isTValue.
                                    var _FilteredDA = _DataSet.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);
                                    // If a top-level DA has the index but a different key, the DO
                                    // branch is not searched at all because of the else.
                                    if (_FilteredDA.Count() > 0)
                                    {
                                        sMap2 = _FilteredDA.ElementAt(0).SCLDetails;
                                        if (sMap == sMap2 && sCheckMac == _FilteredDA.ElementAt(0).Dataset.SourceMACAddress)
                                        {
                                            isTValue = true;
                                        }
                                    }
                                    else if (_DataSet.DOs.Count > 0)
                                    {
                                        foreach (DO _do in _DataSet.DOs)
                                        {
                                            var _tempFilteredDA = _do.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);

                                            if (_tempFilteredDA.Count() > 0)
                                            {
                                                sMap2 = _tempFilteredDA.ElementAt(0).SCLDetails;
                                                if (sMap == sMap2 && sCheckMac == _tempFilteredDA.ElementAt(0).Dataset.SourceMACAddress)
                                                {
                                                    isTValue = true;
                                                    break;
                                                }
                                            }
                                            else if (_do.InnerDO.Count > 0)
                                            {
                                                foreach (DO _innerdo in _do.InnerDO)
                                                {
                                                    var _tempFilteredInnerDO = _innerdo.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);

                                                    if (_tempFilteredInnerDO.Count() > 0)
                                                    {
                                                        sMap2 = _tempFilteredInnerDO.ElementAt(0).SCLDetails;
                                                        if (sMap == sMap2 && sCheckMac == _tempFilteredInnerDO.ElementAt(0).Dataset.SourceMACAddress)
                                                        {
                                                            isTValue = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (isTValue)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                }
                            // Value text is normalised before parsing: lower-cased, false/true
                            // become 0/1. For CodedEnum and Bitstring, two-digit bit strings map
                            // 00, 01, 10, 11 to 0 to 3, so "10" plots as 2. Any other text goes to
                            // double.Parse unchanged, and non-numeric text throws there.
                            if (isTValue)
                            {
                                s = (objectValue.Object as DA).LiveValue.ToLower();
                                isTValue = true;
                                if (s.Equals("false"))
                                {
                                    s = "0";
                                }
                                else if (s.Equals("true"))
                                {
                                    s = "1";
                                }
                                if ((objectValue.Object as DA).DataType == DA.DataTypes.CodedEnum || (objectValue.Object as DA).DataType == DA.DataTypes.Bitstring)
                                {

                                    if (s == "00")
                                    {
                                        s = "0";
                                    }
                                    else if (s == "01")
                                    {
                                        s = "1";
                                    }
                                    else if (s == "10")
                                    {
                                        s = "2";
                                    }
                                    else if (s == "11")
                                    {
                                        s = "3";
                                    }


                                }
                            }

                        }
                        else if (objectValue.Object is LEAF && se.Tag is LEAF)
                        {
                            // A LEAF series matches on its full leaf path.
                            if ((se.Tag as LEAF)._fullLeafPath == (objectValue.Object as LEAF)._fullLeafPath)
                            {
                                // Same normalisation as for DA values, reading the leaf's
                                // DefaultValue.
                                s = (objectValue.Object as LEAF).DefaultValue.ToLower();
                                isTValue = true;
                                if (s.Equals("false"))
                                {
                                    s = "0";
                                }
                                else if (s.Equals("true"))
                                {
                                    s = "1";
                                }
                                // The coded-enum test is a substring check on the type name, so
                                // any type containing CODEDENUM gets the 00 to 11 mapping.
                                if ((objectValue.Object as LEAF).IEC61850_Type.Contains("CODEDENUM"))
                                {
                                    if (s == "00")
                                    {
                                        s = "0";
                                    }
                                    else if (s == "01")
                                    {
                                        s = "1";
                                    }
                                    else if (s == "10")
                                    {
                                        s = "2";
                                    }
                                    else if (s == "11")
                                    {
                                        s = "3";
                                    }
                                }
                            }
                            else
                            {
                                try
                                {

                                    
                                    // When sMap was set from _parentDAForRptItem[0] above, index 0
                                    // always matches a non-empty list. The series then takes that
                                    // parent's DefaultValue, and later matching entries overwrite
                                    // s.
                                    for (int i = 0; i < (se.Tag as LEAF)._parentDAForRptItem.Count; i++)
                                    {

                                        if (sMap == (se.Tag as LEAF)._parentDAForRptItem[i].SCLDetails)
                                        {
                                            s = (se.Tag as LEAF)._parentDAForRptItem[i].DefaultValue.ToLower();
                                            isTValue = true;
                                            if (s.Equals("false"))
                                            {
                                                s = "0";
                                            }
                                            else if (s.Equals("true"))
                                            {
                                                s = "1";
                                            }
                                            if ((se.Tag as LEAF).IEC61850_Type.Contains("CODEDENUM"))
                                            {
                                                if (s == "00")
                                                {
                                                    s = "0";
                                                }
                                                else if (s == "01")
                                                {
                                                    s = "1";
                                                }
                                                else if (s == "10")
                                                {
                                                    s = "2";
                                                }
                                                else if (s == "11")
                                                {
                                                    s = "3";
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors in this search are shown in a message box instead of
                                    // being logged, and the series then counts as matched only if
                                    // isTValue was already set.
                                    MessageBox.Show(ex.Message);

                                }
                            }

                        }

                        double d = 0;
                        if (isTValue)
                        {

                            int iIndex = -1;

                            // A time not yet in the series is either inserted in order by
                            // fillTimeStamp, which returns its index, or appended when
                            // fillTimeStamp returns -1 (time later than all existing points).
                            if (!isDateTimeContain(se.xValues, time, ref iIndex))
                            {
                                int _index = fillTimeStamp(se.xValues, time);
                                if (_index == -1)
                                {



                                    // An empty value plots as 0. The stored y is d *
                                    // channelScaleFactor + channelOffSet; with d = 1, scale 2 and
                                    // offset 0.5 the point is 2.5.
                                    d = double.Parse(s.Length == 0 ? "0" : s);
                                    se.yValues.Add((d * se.channelScaleFactor) + se.channelOffSet);
                                    se.xValues.Add(time);


                                    // Symbol lists grow only here, on appended received samples,
                                    // so scatter markers in the digital chart mark real samples
                                    // and not padding.
                                    se.ySymbolValues.Add((d * se.channelScaleFactor) + se.channelOffSet);
                                    se.xSymbolValues.Add(time);

                                    if (!plotUnitSec)
                                    {
                                        // In millisecond mode the seconds offset goes to _xValues
                                        // and the millisecond offset to xAxisList. A sample 2.25 s
                                        // after trendStartTime adds 2.25 and 2250.
                                        se._xValues.Add(time.Subtract(trendStartTime).TotalSeconds);
                                        if (!xAxisList.Contains(time.Subtract(trendStartTime).TotalMilliseconds))
                                        {
                                            xAxisList.Add(time.Subtract(trendStartTime).TotalMilliseconds);
                                        }
                                        se._xSymbolValues.Add(time.Subtract(trendStartTime).TotalSeconds);
                                    }

                                    // True marks a received sample; padding entries carry false.
                                    // The forward-fill loops below stop at true entries.
                                    se.orginalStatus.Add(true);
                                }
                                else
                                {
                                    // An earlier-than-last time is inserted, and the new value is
                                    // copied forward over padding entries until the next received
                                    // sample. Flags T,F,F,T with an insert at 1 become T,T,F,F,T;
                                    // indexes 2 and 3 are overwritten and the loop stops at 4.
                                    se.yValues.Insert(_index, (double.Parse(s.Length == 0 ? "0" : s) * se.channelScaleFactor) + se.channelOffSet);
                                    se.orginalStatus.Insert(_index, true);

                                    for (int i = _index + 1; i < se.yValues.Count; i++)
                                    {
                                        if (se.orginalStatus.Count > i)
                                        {
                                            if (se.orginalStatus[i] == true)
                                            {
                                                break;
                                            }
                                        }
                                        if (se.yValues.Count > i)
                                        {
                                            se.yValues[i] = (double.Parse(s.Length == 0 ? "0" : s) * se.channelScaleFactor) + se.channelOffSet;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same time already present: the entry is overwritten, marked as
                                // received, and the value is copied forward over following padding
                                // as above.
                                se.yValues[iIndex] = (double.Parse(s.Length == 0 ? "0" : s) * se.channelScaleFactor) + se.channelOffSet;
                                se.orginalStatus[iIndex] = true;
                                for (int i = iIndex + 1; i < se.yValues.Count; i++)
                                {
                                    if (se.orginalStatus.Count > i)
                                    {
                                        if (se.orginalStatus[i] == true)
                                        {
                                            break;
                                        }
                                    }
                                    if (se.yValues.Count > i)
                                    {
                                        se.yValues[i] = (double.Parse(s.Length == 0 ? "0" : s) * se.channelScaleFactor) + se.channelOffSet;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A series that did not match this value gets a padding entry at the
                            // same time, keeping it aligned with the master list.
                            updateSeries(se, time);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Adds a padding point at time, marked false, unless the series already has that time. An
        /// empty series starts at 0. An appended point repeats the last value. An inserted point
        /// copies the value before it, so xValues t1,t3 with y 5,7 and time t2 give y 5,5,7.
        /// </summary>
        private void updateSeries(DSeries ser, DateTime time)
        {
            int iIndex = -1;
            if (!isDateTimeContain(ser.xValues, time, ref iIndex))
            {
                if (ser.xValues.Count == 0)
                {
                    ser.xValues.Add(time);
                    if (!plotUnitSec)
                    {
                        ser._xValues.Add(time.Subtract(trendStartTime).TotalSeconds);
                        if (!xAxisList.Contains(time.Subtract(trendStartTime).TotalMilliseconds))
                        {
                            xAxisList.Add(time.Subtract(trendStartTime).TotalMilliseconds);
                        }
                    }
                    ser.yValues.Add(0);
                    ser.orginalStatus.Add(false);
                    return;
                }
                // fillTimeStamp has already put time into xValues when it returns an index, so
                // only yValues and the flags still need the insert.
                int _index = fillTimeStamp(ser.xValues, time);



                if (_index == -1)
                {
                    ser.yValues.Add(ser.yValues[ser.yValues.Count - 1]);
                    ser.xValues.Add(time);
                    if (!plotUnitSec)
                    {
                        ser._xValues.Add(time.Subtract(trendStartTime).TotalSeconds);
                        if (!xAxisList.Contains(time.Subtract(trendStartTime).TotalMilliseconds))
                        {
                            xAxisList.Add(time.Subtract(trendStartTime).TotalMilliseconds);
                        }
                    }
                    ser.orginalStatus.Add(false);
                }

                else
                {
                    // At index 0 the copied value is the old first value, since yValues has not
                    // shifted yet.
                    ser.yValues.Insert(_index, ser.yValues[_index == 0 ? _index : _index - 1]);
                    ser.orginalStatus.Insert(_index, false);
                }
            }

        }

        /// <summary>
        /// Back-fills master times missing from a series that already has two or more points,
        /// inserting each one at its sorted place in xValues. A y value is inserted only when the
        /// index is above 0, copying the value before it. orginalStatus is not extended here.
        /// </summary>
        private void UpdateMissingTimeStamps(DSeries ser)
        {
            try
            {
                // update missing timestamps for previous values
                if (ser.xValues.Count >= 2)
                {
                    List<DateTime> MissingTimeStampList = new List<DateTime>();
                    // Missing means not present by exact Ticks in the series' xValues.
                    GetListOfMissingTimeStamps(timeStamps, ser.xValues, ref MissingTimeStampList);

                    for (int i = 0; i < MissingTimeStampList.Count; i++)
                    {
                        int _index = 0;
                        _index = fillTimeStamp(ser.xValues, MissingTimeStampList[i]);

                        if (_index != -1)
                        {
                            if (ser.xValues.Count == 1)
                            {
                                ser.yValues.Insert(_index, ser.yValues[_index]);
                            }
                            else if (_index > 0)
                            {
                                ser.yValues.Insert(_index, ser.yValues[_index - 1]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        /// <summary>
        /// Inserts lDateTime into an ascending list at its sorted position and returns that index.
        /// It returns -1 without inserting when the time is after the last element, equal to an
        /// existing one, or the list is empty; callers then append. With [10,20,30], 25 goes to
        /// index 2, while 35 and 20 both give -1.
        /// </summary>
        private int fillTimeStamp(List<DateTime> lTimeStamp, DateTime lDateTime)
        {
            int insertingIndex = -1;
            try
            {
                if (lTimeStamp.Count == 1)
                {

                    // Single-element case: only a strictly earlier time is inserted, at the front.
                    if (lTimeStamp[0].Ticks > lDateTime.Ticks)
                    {
                        lTimeStamp.Insert(0, lDateTime);
                        insertingIndex = 0;
                    }
                    else
                    {
                        insertingIndex = -1;
                    }

                }
                else
                {
                    for (int i = 0; i < lTimeStamp.Count - 1; i++)
                    {
                        

                        // A time before the first element is put at index 0. This test only
                        // matters on the first pass.
                        if (lTimeStamp[0].Ticks > lDateTime.Ticks)
                        {
                            lTimeStamp.Insert(0, lDateTime);
                            insertingIndex = 0;
                            break;
                        }
                        else if (lTimeStamp[i].Ticks < lDateTime.Ticks)
                        {
                            // The time goes between the neighbours that strictly bracket it.
                            if (lTimeStamp[i + 1].Ticks > lDateTime.Ticks)
                            {
                                lTimeStamp.Insert(i + 1, lDateTime);
                                insertingIndex = (i + 1);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }
            return insertingIndex;
        }

        /// <summary>
        /// Appends to MissingTimeStamps every master time that has no exact Ticks match in
        /// seriesXValues. The list is not cleared first, and the check costs one linear scan per
        /// master time.
        /// </summary>
        private void GetListOfMissingTimeStamps(List<DateTime> TimeListMaster, List<DateTime> seriesXValues, ref List<DateTime> MissingTimeStamps)
        {
            try
            {
                for (int i = 0; i < TimeListMaster.Count; i++)
                {
                    int iIndex = -1;
                    if (!isDateTimeContain(seriesXValues, TimeListMaster[i], ref iIndex))
                    {
                        MissingTimeStamps.Add(TimeListMaster[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        /// <summary>
        /// For each LEAF series whose SCLDetails equals the leaf's, writes the normalised value at
        /// time, records it in LastUpdatedValue and then back-fills missing master times. Unlike
        /// UpdateSereisInChart it applies no channelScaleFactor or channelOffSet and does not touch
        /// orginalStatus.
        /// </summary>
        private void UpdateLEAFSeriesInChart(LEAF _Leaf, DateTime time)
        {
            foreach (DChart chart in Charts)
            {
                foreach (DSeries se in chart.Series)
                {
                    if(se.Tag is LEAF && (se.Tag as LEAF).SCLDetails == _Leaf.SCLDetails)
                    {
                        string s = _Leaf.DefaultValue.ToLower();
                        if (s.Equals("false"))
                        {
                            s = "0";
                        }
                        else if (s.Equals("true"))
                        {
                            s = "1";
                        }
                        if (_Leaf.IEC61850_Type.Contains("CODEDENUM"))
                        {
                            if (s == "00")
                            {
                                s = "0";
                            }
                            else if (s == "01")
                            {
                                s = "1";
                            }
                            else if (s == "10")
                            {
                                s = "2";
                            }
                            else if (s == "11")
                            {
                                s = "3";
                            }
                        }

                        int iIndex = -1;
                        if (!isDateTimeContain(se.xValues, time, ref iIndex))
                        {
                            int _index = fillTimeStamp(se.xValues, time);

                            if (_index == -1)
                            {


                                se.yValues.Add(double.Parse(s.Length == 0 ? "0" : s));
                                se.xValues.Add(time);
                                if (!plotUnitSec)
                                {
                                    se._xValues.Add(time.Subtract(trendStartTime).TotalSeconds);
                                    if (!xAxisList.Contains(time.Subtract(trendStartTime).TotalMilliseconds))
                                    {
                                        xAxisList.Add(time.Subtract(trendStartTime).TotalMilliseconds);
                                    }
                                }
                                se.LastUpdatedValue = double.Parse(s.Length == 0 ? "0" : s);
                            }
                            else
                            {
                                se.yValues.Insert(_index, double.Parse(s.Length == 0 ? "0" : s));
                                se.LastUpdatedValue = double.Parse(s.Length == 0 ? "0" : s);
                            }
                        }
                        else
                        {
                            se.yValues[iIndex] = double.Parse(s.Length == 0 ? "0" : s);
                            se.LastUpdatedValue = double.Parse(s.Length == 0 ? "0" : s);
                        }

                        // The back-fill runs after the new point is placed, so the inserted copies
                        // take values from the updated series.
                        this.UpdateMissingTimeStamps(se);
                    }


                }
            }
        }

        /// <summary>
        /// Rebuilds the shared ComTrade buffer with one row per sample index, up to the longest
        /// series. Each row holds analog and status channel values in series order, with 0 for
        /// series shorter than the index. The row time is taken from whichever series is processed
        /// last in that row. Two series of 3 and 5 points give 5 rows, and the shorter series
        /// contributes 0 in rows 3 and 4.
        /// </summary>
        public List<ComTradeItem> getComtradeDataList()
        {
            m_GlobalVars.m_ComTradeBuffer.Clear();

            DateTime _RecDateTime = DateTime.Now;

            List<float> analogChannels = null;
            List<float> statusChannels = null;

            List<DSeries> serList = new List<DSeries>(); ;
            serList.Clear();
            int maxCount = 0;

            foreach (DChart chart in Charts)
            {
                foreach (DSeries ser in chart.Series)
                {
                    // Series are de-duplicated by reference, so the same DSeries placed in two
                    // charts yields one channel.
                    if (!serList.Contains(ser))
                    {
                        serList.Add(ser);
                        if (ser.yValues.Count > maxCount)
                        {
                            maxCount = ser.yValues.Count;
                        }
                    }
                }
            }

            for (int i = 0; i < maxCount; i++)
            {
                analogChannels = new List<float>();
                statusChannels = new List<float>();
                foreach (DSeries ser in serList)
                {

                    if (ser.Tag is DA)
                    {
                        // Channel kind follows the type text: a type containing BOOL goes to the
                        // status channels, anything else to the analog channels.
                        if (!(ser.Tag as DA).DataType.ToString().ToUpper().Contains("BOOL"))
                        {
                            string sMap = "";
                            sMap = (ser.Tag as DA).SCLDetails;
                            if (sMap == "")
                            {
                                sMap = (ser.Tag as DA).ControlBlockRef + (ser.Tag as DA).DatasetRef + (ser.Tag as DA).DADOIndex;
                            }
                            // The channel name recorded is the series DisplayName, which replaces
                            // the key built above. Each name is added once.
                            sMap = sMap = ser.DisplayName;
                            if(!analogSeriesList.Contains(sMap))
                            {
                                analogSeriesList.Add(sMap);
                            }

                            if (ser.yValues.Count > i)
                            {
                                analogChannels.Add((float)ser.yValues[i]);
                            }
                            else
                            {
                                analogChannels.Add(0);
                            }

                            if (ser.xValues.Count > i)
                            {
                                _RecDateTime = ser.xValues[i];
                            }
                            else
                            {
                                // Past the end of a series, the row time falls back to the tag's
                                // own TimeStamp.
                                _RecDateTime = (ser.Tag as DA).TimeStamp;
                            }

                        }
                        else if ((ser.Tag as DA).DataType.ToString().ToUpper().Contains("BOOL"))
                        {
                            string sMap = "";
                            sMap = (ser.Tag as DA).SCLDetails;
                            if (sMap == "")
                            {
                                sMap = (ser.Tag as DA).ControlBlockRef + (ser.Tag as DA).DatasetRef + (ser.Tag as DA).DADOIndex;
                            }
                            sMap = ser.DisplayName;
                            if (!digitalSeriesList.Contains(sMap))
                            {
                                digitalSeriesList.Add(sMap);
                            }
                            if (ser.yValues.Count > i)
                            {
                                statusChannels.Add((float)ser.yValues[i]);
                            }
                            else
                            {
                                statusChannels.Add(0);
                            }

                            if (ser.xValues.Count > i)
                            {
                                _RecDateTime = ser.xValues[i];
                            }
                            else
                            {
                                _RecDateTime = (ser.Tag as DA).TimeStamp;
                            }
                        }
                    }
                    else if (ser.Tag is LEAF)
                    {
                        if (!(ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("BOOL"))
                        {
                            string sMap = "";

                            string trimLen = (ser.Tag as LEAF).SCLDetails;

                            sMap = ser.DisplayName;
                            if (!analogSeriesList.Contains(sMap))
                            {
                                analogSeriesList.Add(sMap);
                            }

                            if (ser.yValues.Count > i)
                            {
                                analogChannels.Add((float)ser.yValues[i]);
                            }
                            else
                            {
                                analogChannels.Add(0);
                            }

                            if (ser.xValues.Count > i)
                            {
                                _RecDateTime = ser.xValues[i];
                                
                            }
                            else
                            {
                                // LEAF series fall back to the leaf's _TimeStamp in the same way.
                                _RecDateTime = (ser.Tag as LEAF)._TimeStamp;
                            }
                        }
                        else if ((ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("BOOL"))
                        {
                            string sMap = "";
                            string trimLen = (ser.Tag as LEAF).SCLDetails;

                            sMap = ser.DisplayName;
                            if (!digitalSeriesList.Contains(sMap))
                            {
                                digitalSeriesList.Add(sMap);
                            }

                            if (ser.yValues.Count > i)
                            {
                                statusChannels.Add((float)ser.yValues[i]);
                            }
                            else
                            {
                                statusChannels.Add(0);
                            }

                            if (ser.xValues.Count > i)
                            {
                                _RecDateTime = ser.xValues[i];
                            }
                            else
                            {
                                _RecDateTime = (ser.Tag as LEAF)._TimeStamp;
                            }
                        }
                    }
                }

                // Each row gets fresh channel lists, so rows do not share list objects.
                ComTradeItem item = new ComTradeItem(analogChannels, statusChannels);
                item.RecDateTime = _RecDateTime;
                // Set once any row exists. chartUpdateTimer_Tick only trims old samples when this
                // is true.
                comtradeGenerated = true;
                m_GlobalVars.m_ComTradeBuffer.Add(item);
            }
            return m_GlobalVars.m_ComTradeBuffer;
        }


        /// <summary>
        /// LEAF counterpart of UpdateValue(DA). The first accepted leaf of a run fixes
        /// trendStartTime. With message time stamps, the buffer time converted to local time is
        /// used; otherwise arrival time plus the running i offset. Integrity-only leaves are
        /// dropped unless integrity items are included or the leaf reports a data change.
        /// </summary>
        public void UpdateValue(LEAF _Leaf)
        {
            try
            {  
                if (m_bCanUpdateValue)
                {
                    DateTime dtime = DateTime.Now;
                    if (!setInitialTime)
                    {
                        setInitialTime = true;
                        if (lMessageTimeStamp)
                        {
                            // The report buffer time is converted to local time, and
                            // trendStartTime then carries that local value.
                            _tempLeafTime = _Leaf._BufferTime.ToLocalTime();
                        }
                        else
                        {
                            _tempLeafTime = _Leaf._ArrivalTime;
                        }

                        trendStartTime = _tempLeafTime;
                        if (m_GlobalVars.startalongwithGOOSE)
                        {
                            OnGOOSETrendStart();
                        }
                    }

                    if (!setInitialTime)
                    {
                        return;
                    }

                    if (lMessageTimeStamp)
                    {
                        dtime = _Leaf._BufferTime.ToLocalTime();
                    }

                    else
                    {
                        // Arrival time is nudged by i, the same counter the DA overload uses, so
                        // leaves and DAs draw from one sequence.
                        dtime = _Leaf._ArrivalTime.AddMilliseconds(i++);
                    }

                    if (!_Leaf._readyToPlot  && lMessageTimeStamp)
                    {
                        dtime = _Leaf._BufferTime.ToLocalTime();
                    }

                    // A leaf that is integrity data without a data change is skipped when
                    // integrity items are excluded.
                    if (!m_GlobalVars._includeIntegrityItems && _Leaf._integrityData && !_Leaf._datachangeCheck)
                    {
                        return;
                    }

                    else if (m_GlobalVars._includeIntegrityItems && _Leaf._integrityData && lMessageTimeStamp)
                    {
                        dtime = _Leaf._BufferTime.ToLocalTime();
                    }
                    DRuntimeValue objectValue = new DRuntimeValue(_Leaf.Clone(), dtime);
                    lock (valueChangesLock)
                    {
                        ValueChanges.Enqueue(objectValue);
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Update value to trend", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private DateTime _tempLeafTime = DateTime.Now;

        private DateTime _LeafPlotTime = new DateTime(2014, 1, 1, 0, 0, 0);

        /// <summary>
        /// Report thread. It drains m_GlobalVars.ReportLiveDataQueue, expands each report into
        /// leaves and feeds each non-null leaf through UpdateValue(LEAF), so the same gate and time
        /// rules apply. It has no sleep between checks. Any exception ends the thread silently.
        /// </summary>
        private void LookForLeaves()
        {
            try
            {
                while (true)
                {
                    while (m_GlobalVars.ReportLiveDataQueue.Count > 0)
                    {
                        ReportStruct objectValue = m_GlobalVars.ReportLiveDataQueue.Dequeue();

                        if (objectValue != null)
                        {
                            List<LEAF> LeafList = fillReportLeaf(objectValue);
                            foreach (LEAF _leaf in LeafList)
                            {
                                if (_leaf != null)
                                {
                                    this.UpdateValue(_leaf);
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }


        /// <summary>
        /// Parses a report's text buffer, one entry per newline. Field 0 is the item index into the
        /// dataset's Leaves. The last value field (field 2 if present, else field 1) is split on
        /// '|' into value items. An entry "2,name,v1|v2" gives index 2 and items v1, v2. Any parse
        /// or index failure ends parsing, and the leaves collected so far are returned.
        /// </summary>
        private List<LEAF> fillReportLeaf(ReportStruct objectValue)
        {
            List<LEAF> rptLeafList = new List<LEAF>();
            LEAF leafObj = null;
            try
            {
                string[] dataBuffer = objectValue.gReportStringDataBuff.Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (string entry in dataBuffer)
                {
                    // int.Parse throws on a non-numeric first field, which ends parsing of the
                    // whole buffer.
                    int itemIndex = int.Parse(entry.Split(new char[] { ',' })[0]);
                    string[] dataItem;

                    if (entry.Split(new char[] { ',' }).Length > 2)
                    {
                        dataItem = entry.Split(new char[] { ',' })[2].Split(new char[] { '|' });
                    }
                    else
                    {
                        dataItem = entry.Split(new char[] { ',' })[1].Split(new char[] { '|' });
                    }

                    foreach (RptLEAFStruct rptLEAFStructObj in m_GlobalVars.ReportLEAFStructLst)
                    {
                        if (rptLEAFStructObj.dtSetName == objectValue.DatSetName)
                        {
                            // Leaves[itemIndex] is read before the bounds check below, so an index
                            // past the end throws and ends parsing.
                            LEAF leaf = rptLEAFStructObj.rptDataset.Leaves[itemIndex];
                            // A leaf is accepted only if field 1 contains its LeafName.
                            if (entry.Split(new char[] { ',' })[1].Contains(leaf.LeafName))
                            {
                                leafObj = leaf;

                                if (rptLEAFStructObj.rptDataset.Leaves.Count > itemIndex && rptLEAFStructObj.rptDataset.DAs.Count + rptLEAFStructObj.rptDataset.DOs.Count > 0)
                                {
                                    bool isDALEAFMatching = false;
                                    foreach (DA _da in rptLEAFStructObj.rptDataset.DAs)
                                    {
                                        // When the dataset has a DA for the report leaf, the leaf
                                        // simply takes the first value item.
                                        if (_da.SclLeaf.LeafName == rptLEAFStructObj.rptLEAF.LeafName)
                                        {
                                            leafObj.DefaultValue = dataItem[0].Trim();
                                            isDALEAFMatching = true;
                                            break;
                                        }
                                    }
                                    if (!isDALEAFMatching)
                                    {
                                        for (int i = 0; i < rptLEAFStructObj.rptDataset.DOs.Count; i++)
                                        {
                                            DO _do = rptLEAFStructObj.rptDataset.DOs[i];
                                            // Otherwise the first DO whose leaf name appears in
                                            // the leaf's name is walked by findNextDaEx, which
                                            // hands out the value items in order.
                                            if (leafObj.LeafName.Contains(_do.SclLeaf.LeafName))
                                            {
                                                int itemIndex1 = 0;
                                                int _LeafValueToUpdateIndex = _do.DADOIndex;
                                                findNextDaEx(ref _do, dataItem, ref itemIndex1, ref leafObj);
                                                isDALEAFMatching = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    // leafObj keeps its value across entries, so an entry with no match adds the
                    // previous entry's leaf again, or null before any match. LookForLeaves skips
                    // the nulls.
                    rptLeafList.Add(leafObj);
                }
            }
            catch
            { }
            return rptLeafList;
        }

        /// <summary>
        /// Walks a DO tree in DADOIndex order, giving successive dataItem entries to each DA. The
        /// DA whose leaf name equals refLEAF's also copies its value into refLEAF. itemIndex is
        /// shared by ref through the recursion, so the position keeps advancing across nested DOs.
        /// Running out of items throws to the caller. The return value is always true.
        /// </summary>
        private bool findNextDaEx(ref DO _do, string[] dataItem, ref int itemIndex, ref LEAF refLEAF)
        {
            if (_do.DAs.Count > 0 && _do.InnerDO.Count > 0)
            {
                // When a DO has both own DAs and inner DOs, whichever group has the lower first
                // DADOIndex is consumed first.
                if (_do.DAs[0].DADOIndex < _do.InnerDO[0].DADOIndex)
                {
                    bool isLEAFVal = false;
                    foreach (DA _da in _do.DAs)
                    {
                        _da.DefaultValue = dataItem[itemIndex];
                        if (_da.SclLeaf.LeafName == refLEAF.LeafName)
                        {
                            refLEAF.DefaultValue = dataItem[itemIndex];
                            isLEAFVal = true;
                        }
                        itemIndex += 1;
                    }

                    // Example: DAs a, b then an inner DO with c, items x, y, z, target c. a gets x
                    // and b gets y; c is not found, so the inner DO is walked from index 2 and c
                    // gets z.
                    if (!isLEAFVal)
                    {
                        for (int i = 0; i < _do.InnerDO.Count; i++)
                        {
                            DO do_inner = _do.InnerDO[i];
                            findNextDaEx(ref do_inner, dataItem, ref itemIndex, ref refLEAF);
                        }
                    }


                }
                else
                {
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        DO do_inner = _do.InnerDO[i];
                        findNextDaEx(ref do_inner, dataItem, ref itemIndex, ref refLEAF);
                    }
                    // Here inner DOs come first, and the own DAs continue from where they stopped.
                    // A match breaks out without advancing itemIndex.
                    foreach (DA _da in _do.DAs)
                    {
                        _da.DefaultValue = dataItem[itemIndex];
                        if (_da.SclLeaf.LeafName == refLEAF.LeafName)
                        {
                            refLEAF.DefaultValue = dataItem[itemIndex];
                            break;
                        }
                        itemIndex += 1;
                    }
                }
            }
            else
            {
                bool isLEAFVal = false;
                // A leaf DO only has DAs. The walk stops at the matching DA, and inner DOs are
                // visited only if no match was found.
                foreach (DA _da in _do.DAs)
                {
                    _da.DefaultValue = dataItem[itemIndex];
                    if (_da.SclLeaf.LeafName == refLEAF.LeafName)
                    {
                        refLEAF.DefaultValue = dataItem[itemIndex];
                        isLEAFVal = true;
                        break;
                    }
                    itemIndex += 1;
                }

                if (!isLEAFVal)
                {
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        DO do_inner = _do.InnerDO[i];
                        findNextDaEx(ref do_inner, dataItem, ref itemIndex, ref refLEAF);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Millisecond offsets from trendStartTime, shared by the consumer, fillLastValue and both
        /// chart builders. The builders use this list itself, not a copy.
        /// </summary>
        List<double> xAxisList = new List<double>();

        /// <summary>
        /// Stacks every chart vertically in one MultiChart, each at its parsed Height. Analog
        /// charts come from GetAnalogChart, all others from GetDigitalStackedChart. Heights "200"
        /// and "300" place charts at y 0 and 200 for a total of 500. A non-numeric Height throws,
        /// and the viewer then keeps its previous chart.
        /// </summary>
        private void drawChart(WinChartViewer viewer)
        {
            try
            {
                MultiChart mc = new MultiChart(viewer.Width, viewer.Height);
                int ChartIndex = 0;
                int currentHeight = 0;
                foreach (DChart chart in Charts)
                {
                    if (chart != null)
                    {
                        // Only the last drawn chart keeps a visible x axis and the larger bottom
                        // margin for its labels.
                        bool isLastChart = (ChartIndex == Charts.Count - 1 || Charts.Count == 1) ? true : false;

                        XYChart c = null;
                        if (chart.Type == ChartType.Analog)
                        {
                            c = GetAnalogChart(chart, viewer.Width, int.Parse(chart.Height), isLastChart);

                        }
                        else
                        {
                            c = GetDigitalStackedChart(chart, viewer.Width, int.Parse(chart.Height), isLastChart);
                        }
                        if (c != null)
                        {
                            if (!isLastChart)
                            {
                                // Hiding the x axis lines of upper charts leaves a single time
                                // axis at the bottom of the stack.
                                c.xAxis().setColors(Chart.Transparent, Chart.Transparent);
                            }
                            mc.addChart(0, currentHeight, c);
                            // ChartIndex and the running height advance only for charts that were
                            // actually built.
                            currentHeight = currentHeight + int.Parse(chart.Height);
                            ChartIndex++;
                        }
                    }
                }
                viewer.Chart = mc;

                // When the stack is taller than panel1, the scroll minimum is raised to the stack
                // height, so a 500 px stack in a 400 px panel scrolls.
                if (panel1.Height < currentHeight)
                {
                    panel1.AutoScrollMinSize = new System.Drawing.Size(panel1.Width, currentHeight);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

           
        }

        /// <summary>
        /// Builds one step-line chart per analog DChart. On the seconds axis it uses timeStamps; on
        /// the millisecond axis it uses xAxisList. Each series' values are sliced from the same
        /// start index as the time axis, which depends on every series being aligned with the
        /// master list. Any failure (a short series, an empty axis list) is logged and the chart is
        /// skipped by returning null.
        /// </summary>
        private XYChart GetAnalogChart(DChart chart, int Width, int Height, bool LastChart)
        {
            try
            {
                if (chart != null)
                {
                    int _Height;
                    if (!LastChart)
                    {
                        // The last chart loses 50 px of plot height for axis labels, the others 6
                        // px. A 300 px last chart gets a 250 px plot area.
                        _Height = Height - 6;
                    }
                    else
                    {
                        _Height = Height - 50;
                    }
                    XYChart c = new XYChart(Width, Height, 0xF4F4F4);

                    // The plot starts 40 px in and stops 200 px short of the right edge, leaving
                    // room for the legend placed at Width - 160.
                    c.setPlotArea(40, 5, Width - 200, _Height, 0xffffff, -1, -1, 0xcccccc,
                        0xcccccc);

                    c.setClipping(); // Clip data outside the plot area.

                    c.addTitle(Chart.Left, chart.Name, "Times New Roman Bold", 10);

                    c.yAxis().setColors(Chart.Transparent);
                    // Add a legend box
                    LegendBox b = c.addLegend2(Width - 160, 12, 1, "Arial Bold", 7.5);
                    b.setBackground(Chart.Transparent, Chart.Transparent);
                    b.setWidth(180);

                    b.setReverse();

                    c.yAxis().setTitle("", "Arial Bold", 9);

                    c.xAxis().setTickDensity(75, 15);
                    c.xAxis().setWidth(1);
                    c.yAxis().setWidth(1);

                    DateTime EndTimeStamp = new DateTime();
                    DateTime TempEndTimeStamp = new DateTime();
                    DateTime StartTimeStamp = new DateTime();

                    if (timeStamps.Count > 0)
                    {
                        TempEndTimeStamp = timeStamps[timeStamps.Count - 1];
                    }

                    if (plotUnitSec)
                    {
                        if (TempEndTimeStamp != DateTime.MinValue)
                        {
                            EndTimeStamp = TempEndTimeStamp;
                            if (Continuous)
                            {
                                // Example: newest sample 12:00:30 with a 10 s window gives a
                                // 12:00:20 to 12:00:30 axis.
                                StartTimeStamp = EndTimeStamp.AddSeconds(-WindowDurationInSeconds);
                            }
                            else
                            {
                                StartTimeStamp = StartTime;
                            }
                            c.xAxis().setDateScale(StartTimeStamp, EndTimeStamp);

                            c.xAxis().setLabelFormat("{value|hh:nn:ss:ff}");

                            StepLineLayer layer = c.addStepLineLayer();
                            layer.setLegendOrder(1);

                            // Data is kept from two windows before the axis start, so lines run in
                            // from the left edge. Points outside the axis are clipped by
                            // setClipping.
                            DateTime cutTime = StartTimeStamp.AddSeconds(-(2 * WindowDurationInSeconds));

                            List<DateTime> xList = new List<DateTime>();
                            List<double> yList = new List<double>();
                            int startxIndex = 0;
                            // startxIndex is the first master time at or after the cut. If none
                            // qualifies, xList stays empty and startxIndex stays 0.
                            for (int i = 0; i < timeStamps.Count; i++)
                            {
                                if (DateTime.Compare(cutTime, timeStamps[i]) <= 0)
                                {
                                    startxIndex = i;
                                    xList = timeStamps.GetRange(startxIndex, timeStamps.Count - startxIndex);
                                    break;
                                }
                            }

                            layer.setXData(xList.ToArray());

                            foreach (DSeries ser in chart.Series)
                            {

                                int serColor = ColorToInt(ser.SeriesColor);

                                // Slicing each series with the master index is what ties its
                                // values to xList; a series shorter than startxIndex throws here.
                                yList = ser.yValues.GetRange(startxIndex, ser.yValues.Count - startxIndex);

                                // The legend shows the series name and its latest value with two
                                // decimals, or 0 for an empty slice.
                                layer.addDataSet(yList.ToArray(), serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((yList.Count > 0 ? yList[yList.Count - 1] : 0), " {value|2} "));

                                if (m_GlobalVars._includeIntegrityItems)
                                {
                                    // With integrity items, a transparent copy of the data adds a
                                    // marker symbol at every sample point.
                                    layer.addDataSet(yList.ToArray(), Chart.Transparent).setDataSymbol(1, 7);
                                }
                            }
                        }
                    }
                    else
                    {
                        // This is the live shared list, and an empty list throws on the
                        // last-element index below.
                        List<double> xList = xAxisList;
                        c.xAxis().setDateScale(xList[xList.Count - 1] - 1, xList[xList.Count - 1]);

                        c.xAxis().setLabelFormat("{value}");

                        StepLineLayer layer = c.addStepLineLayer();
                        layer.setLegendOrder(1);

                        // Keeps two windows of data in milliseconds: newest 25000 with a 10 s
                        // window gives a cut at 5000.
                        double cutTime = (xList[xList.Count - 1] - ((2000 * WindowDurationInSeconds)));

                        List<double> xList1 = new List<double>();
                        List<double> yList = new List<double>();
                        int startxIndex = 0;
                        for (int i = 0; i < xList.Count; i++)
                        {
                            if (xList[i] >= cutTime)
                            {
                                startxIndex = i;
                                xList1 = xList.GetRange(startxIndex, xList.Count - startxIndex);
                                break;
                            }
                        }

                        layer.setXData(xList1.ToArray());

                        foreach (DSeries ser in chart.Series)
                        {

                            int serColor = ColorToInt(ser.SeriesColor);

                            yList = ser.yValues.GetRange(startxIndex, ser.yValues.Count - startxIndex);

                            layer.addDataSet(yList.ToArray(), serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((yList.Count > 0 ? yList[yList.Count - 1] : 0), " {value|2} "));

                            if (m_GlobalVars._includeIntegrityItems)
                            {
                                layer.addDataSet(yList.ToArray(), Chart.Transparent).setDataSymbol(1, 7);
                            }
                        }

                    }
                    return c;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Draws each binary or enum series in its own horizontal lane by adding a growing offset
        /// to its values. Series are taken in reverse so the first series ends up on top. In
        /// millisecond mode a binary series is filled between its step line and a mirrored line, so
        /// high states show as a coloured band. Failures are logged and return null.
        /// </summary>
        private XYChart GetDigitalStackedChart(DChart chart, int width, int oldHeight, bool LastChart)
        {

            try
            {
                if (chart != null)
                {
                    int Height;
                    if (!LastChart)
                    {
                        Height = oldHeight - 6;
                    }
                    else
                    {
                        // Same margins as the analog chart: 50 px off the last chart, 6 px off the
                        // others.
                        Height = oldHeight - 50;
                    }

                    XYChart c = new XYChart(width, oldHeight, 0xF4F4F4);

                    c.setPlotArea(40, 5, width - 200, Height, 0xffffff, -1, -1, 0xcccccc,
                       0xcccccc);

                    c.setClipping(); // Clip data outside the plot area.

                    c.addTitle(Chart.Left, chart.Name, "Times New Roman Bold", 10);

                    c.xAxis().setColors(Chart.Transparent);
                    c.yAxis().setColors(Chart.Transparent, Chart.Transparent);
                    // Add a legend box
                    LegendBox b = c.addLegend2(this.Width - 160, 12, 1, "Arial Bold", 7.5);
                    b.setBackground(Chart.Transparent, Chart.Transparent);
                    b.setWidth(180);

                    b.setReverse();

                    c.yAxis().setTitle("", "Arial Bold", 9);
                    // The y axis is labelled with the series names instead of numeric ticks.
                    c.yAxis().setLabels(chart.GetSeriesNames());
                    double max = c.yAxis2().getMaxValue();

                    c.xAxis().setTickDensity(75, 15);

                    c.xAxis().setWidth(2);
                    c.yAxis().setWidth(2);

                    DateTime EndTimeStamp = new DateTime();
                    DateTime TempEndTimeStamp = new DateTime();
                    DateTime StartTimeStamp = new DateTime();
                    List<double> xList = xAxisList; 
                    if (timeStamps.Count > 0)
                    {
                        TempEndTimeStamp = timeStamps[timeStamps.Count - 1];
                    }

                    if (plotUnitSec)
                    {
                        if (TempEndTimeStamp != DateTime.MinValue)
                        {
                            EndTimeStamp = TempEndTimeStamp;

                            if (Continuous)
                            {
                                StartTimeStamp = EndTimeStamp.AddSeconds(-WindowDurationInSeconds);
                            }
                            else
                            {
                                StartTimeStamp = StartTime;
                            }

                            c.xAxis().setDateScale(StartTimeStamp, EndTimeStamp);

                            c.xAxis().setLabelFormat("{value|hh:nn:ss:ff}");

                            LineLayer layer = c.addLineLayer2();
                            layer.setXData(xList.ToArray());

                            // Lanes start at 0.5. A binary series takes 2 units and an enum takes
                            // 4 to fit values 0 to 3. For A (binary), B (enum), C (binary) in
                            // reverse order, C sits at 0.5, B at 2.5 and A at 6.5.
                            double offset = 0.5;
                            bool isCodedEnum = false;
                            for (int i = chart.Series.Count - 1; i >= 0; i--)
                            {
                                isCodedEnum = false;
                                DSeries ser = chart.Series[i];
                                if (ser.Tag is DA)
                                {
                                    // In seconds mode both CodedEnum and Bitstring count as enums;
                                    // the millisecond branch below checks CodedEnum only.
                                    if ((ser.Tag as DA).DataType == DA.DataTypes.CodedEnum || (ser.Tag as DA).DataType == DA.DataTypes.Bitstring)
                                    {
                                        isCodedEnum = true;
                                    }
                                }
                                else if (ser.Tag is LEAF)
                                {
                                    if ((ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("CODEDENUM"))
                                    {
                                        isCodedEnum = true;
                                    }
                                }

                                int serColor = ColorToInt(ser.SeriesColor);

                                // Lane offset applied to every value: 0/1 become 0.5/1.5 in the
                                // first lane.
                                double[] dataY = new ArrayMath(ser.yValues.ToArray()).add(offset).result();

                                // Markers use the symbol lists, which hold only appended received
                                // samples, so they mark real data rather than padding.
                                double[] dataX = new ArrayMath(ser.ySymbolValues.ToArray()).add(offset).result();

                                double[] XdataY = new ArrayMath(ser.xSymbolValues.ToArray()).result();

                                if (!isCodedEnum)
                                {
                                    double[] sym = new ArrayMath(ser.yValues.ToArray()).mul(-1).add(offset + 1).result();

                                    StepLineLayer slayer = c.addStepLineLayer(dataY, serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((ser.yValues.Count > 0 ? ser.yValues[ser.yValues.Count - 1] : 0), " {value|2} "));
                                    
                                    if (m_GlobalVars._includeIntegrityItems)
                                    {
                                        c.addScatterLayer(XdataY, dataX, "", Chart.DiamondSymbol, 11,0x008000);
                                    }

                                    // The step line is placed on the master DateTime list, relying
                                    // on yValues being aligned with it.
                                    slayer.setXData(timeStamps.ToArray());
                                    c.addInterLineLayer(slayer.getLine(0), slayer.getLine(1), serColor, Chart.Transparent);
                                }
                                else
                                {

                                    double[] sym = new ArrayMath(ser.yValues.ToArray()).mul(-1).add(offset + 1).result();

                                    StepLineLayer slayer = c.addStepLineLayer(dataY, serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((ser.yValues.Count > 0 ? ser.yValues[ser.yValues.Count - 1] : 0), " {value|2} "));
                                    if (m_GlobalVars._includeIntegrityItems)
                                    {
                                        c.addScatterLayer(XdataY, dataX, "", Chart.DiamondSymbol, 11,0x008000);
                                    }
                                    slayer.setXData(timeStamps.ToArray());
                                }
                                if (!isCodedEnum)
                                {
                                    offset += 2;
                                }
                                else
                                {
                                    offset += 4;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Millisecond mode uses the shared xAxisList for both the axis and every
                        // series.
                        c.xAxis().setDateScale(xList[xList.Count - 1] - 1, xList[xList.Count - 1]);

                        c.xAxis().setLabelFormat("{value}");
                        c.xAxis().setTitle("Time in ms");
                        LineLayer layer = c.addLineLayer2();
                        layer.setXData(xList.ToArray());

                        double offset = 0.5;
                        bool isCodedEnum = false;
                        for (int i = chart.Series.Count - 1; i >= 0; i--)
                        {
                            isCodedEnum = false;
                            DSeries ser = chart.Series[i];
                            if (ser.Tag is DA)
                            {
                                if ((ser.Tag as DA).DataType == DA.DataTypes.CodedEnum)
                                {
                                    isCodedEnum = true;
                                }
                            }
                            else if (ser.Tag is LEAF)
                            {
                                if ((ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("CODEDENUM"))
                                {
                                    isCodedEnum = true;
                                }
                            }

                            int serColor = ColorToInt(ser.SeriesColor);

                            double[] dataY = new ArrayMath(ser.yValues.ToArray()).add(offset).result();

                            if (!isCodedEnum)
                            {
                                // Mirror of the step line inside the lane: y becomes offset + 1 -
                                // y. With offset 0.5, y = 1 gives step 1.5 and mirror 0.5, while y
                                // = 0 gives step 0.5 and mirror 1.5.
                                double[] sym = new ArrayMath(ser.yValues.ToArray()).mul(-1).add(offset + 1).result();

                                StepLineLayer slayer = c.addStepLineLayer(dataY, serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((ser.yValues.Count > 0 ? ser.yValues[ser.yValues.Count - 1] : 0), " {value|2} "));
                                slayer.addDataSet(sym, Chart.Transparent).setDataSymbol(1, 7);
                                slayer.setXData(xList.ToArray());

                                slayer.setGapColor(0x5050205);
                                // The first colour applies where the step line is above the
                                // mirror, which happens only for y = 1. High states therefore fill
                                // the lane and low states stay transparent.
                                c.addInterLineLayer(slayer.getLine(0), slayer.getLine(1), serColor, Chart.Transparent);
                            }
                            else
                            {
                                StepLineLayer slayer = c.addStepLineLayer(dataY, serColor, ser.DisplayName + ": <*bgColor=FFCCCC*>" + c.formatValue((ser.yValues.Count > 0 ? ser.yValues[ser.yValues.Count - 1] : 0), " {value|2} "));
                                // Enum series are drawn as a plain step line without the mirrored
                                // fill.
                                slayer.setXData(xList.ToArray());

                                slayer.setGapColor(0x5050205);

                            }
                            // The lane grows by 2 for binary series and by 4 for enums.
                            if (!isCodedEnum)
                            {
                                offset += 2;
                            }
                            else
                            {
                                offset += 4;
                            }
                        }

                    }
                    return c;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Converts a Color to the 24-bit RGB integer ChartDirector takes by keeping the low 24
        /// bits of ToArgb. For an opaque colour the binary text has 32 digits, and characters 8 to
        /// 31 are the RGB bits, so opaque red gives 16711680. When alpha is below 128 the text is
        /// shorter than 32 digits, Substring throws, and the method returns 255.
        /// </summary>
        public int ColorToInt(System.Drawing.Color color)
        {
            try
            {
                System.Math.Abs(color.ToArgb());
                int argb = color.ToArgb();
                String binval = Convert.ToString(argb, 2);
                string outBinary = binval.Substring(8, 24);
                return (Convert.ToInt32(outBinary, 2));
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return 255;
            }
        }


        /// <summary>
        /// Adds a value from 0 to 199, stamped with the current HH:mm:ss, to every TrendControl in
        /// the flow panel. A child that is not a TrendControl makes the cast null, and the call
        /// throws and is logged.
        /// </summary>
        public void AddRandomValue()
        {
            try
            {
                foreach (Control ctrl in flwLPnlTrendContainer.Controls)
                {
                    (ctrl as TrendControl).AddXYValues(DateTime.Now.ToString("HH:mm:ss"), new Random().Next(200));
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Add Random val to trend", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Clears HasTrendConfigured on every DA-tagged series and updates the matching UI display
        /// entry. LEAF series are left untouched.
        /// </summary>
        public void ClearAssignedItems()
        {
            try
            {
                foreach (DChart chart in Charts)
                {

                    foreach (DSeries ser in chart.Series)
                    {
                        if (ser.Tag is DA)
                        {
                            (ser.Tag as DA).HasTrendConfigured = false;
                            setUIDisplayValue(false, ser.Tag as DA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }
         }

        #region trendForm
        /// <summary>
        /// Removes the selected trend control, clears the configured flag on its DA or LEAF,
        /// decrements count and re-lays out the remaining controls. With nothing selected it only
        /// shows sMsgSlctChrtDlte.
        /// </summary>
        public void DeleteTrend()
        {
            try
            {
                if (m_TrendControl != null)
                {
                    // Only one of the two items is reset; the LEAF flag is cleared only when the
                    // control has no DA.
                    if (m_TrendControl.Series1DA != null)
                    {
                        m_TrendControl.Series1DA.HasTrendConfigured = false;
                        setUIDisplayValue(false, m_TrendControl.Series1DA);
                    }
                    else if (m_TrendControl.Series1Leaf != null)
                    {
                        m_TrendControl.Series1Leaf._bConfiguredTrend = false;
                    }
                    flwLPnlTrendContainer.Controls.Remove(m_TrendControl);
                    count--;
                    resizeControl();
                }
                else
                {
                    MessageBox.Show(sMsgSlctChrtDlte, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }
        }

        /// <summary>
        /// A single control fills the panel minus 10 px in each direction. Several controls share
        /// the height equally: a 600 px panel with 3 controls gives 200 px each. With no controls
        /// the loop does nothing, so there is no division by zero.
        /// </summary>
        public void resizeControl()
        {
            try
            {
                int childCtrlCount = flwLPnlTrendContainer.Controls.Count;
                if (childCtrlCount == 1)
                {
                    flwLPnlTrendContainer.Controls[0].Width = flwLPnlTrendContainer.Width - 10; //Because of 5 pixel border on both sides 5+5=10
                    flwLPnlTrendContainer.Controls[0].Height = flwLPnlTrendContainer.Height - 10;
                }
                else
                {

                    foreach (Control ctrl in flwLPnlTrendContainer.Controls)
                    {

                        ctrl.Width = flwLPnlTrendContainer.Width - 10; //Because of 5 pixel border on both sides 5+5=10
                        ctrl.Height = flwLPnlTrendContainer.Height / childCtrlCount;
                    }
                }
            }
            catch (Exception ex)
            { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

        /// <summary>
        /// Fixed layouts keyed on count (1 to 6): for 3 and 5 the first control spans the full
        /// width and the rest take half. Other counts leave sizes unchanged. An 800x600 panel with
        /// count 3 gives 790x290 for the first control and 385x290 for the others.
        /// </summary>
        public void resizeControl2()
        {
            try
            {
                int ctrlNo = 1;
                foreach (Control ctrl in flwLPnlTrendContainer.Controls)
                {
                    if (count == 1)
                    {
                        ctrl.Width = this.flwLPnlTrendContainer.Width;
                        ctrl.Height = this.flwLPnlTrendContainer.Height;
                        ctrl.Width = ctrl.Width - 20;
                        ctrl.Height = ctrl.Height - 20;
                        ctrlNo++;
                    }
                    if (count == 2)
                    {
                        ctrl.Width = this.flwLPnlTrendContainer.Width;
                        ctrl.Height = this.flwLPnlTrendContainer.Height / count;
                        ctrl.Width = ctrl.Width - 15;
                        ctrl.Height = ctrl.Height - 15;
                        ctrlNo++;
                    }
                    if (count == 3)
                    {
                        if (ctrlNo == 1)
                        {
                            ctrl.Width = this.flwLPnlTrendContainer.Width;
                            ctrl.Height = this.flwLPnlTrendContainer.Height / 2;
                            ctrl.Width = ctrl.Width - 10;
                            ctrl.Height = ctrl.Height - 10;
                            ctrlNo++;
                        }
                        else
                        {
                            ctrl.Width = this.flwLPnlTrendContainer.Width / 2;
                            ctrl.Height = this.flwLPnlTrendContainer.Height / 2;
                            ctrl.Width = ctrl.Width - 15;
                            ctrl.Height = ctrl.Height - 10;
                            ctrlNo++;
                        }
                    }
                    if (count == 4)
                    {
                        ctrl.Width = this.flwLPnlTrendContainer.Width / 2;
                        ctrl.Height = this.flwLPnlTrendContainer.Height / 2;
                        ctrl.Width = ctrl.Width - 20;
                        ctrl.Height = ctrl.Height - 20;
                        ctrlNo++;
                    }
                    if (count == 5)
                    {
                        if (ctrlNo == 1)
                        {
                            ctrl.Width = this.flwLPnlTrendContainer.Width;
                            ctrl.Height = this.flwLPnlTrendContainer.Height / 3;
                            ctrl.Width = ctrl.Width - 20;
                            ctrl.Height = ctrl.Height - 20;
                            ctrlNo++;
                        }
                        else
                        {
                            ctrl.Width = this.flwLPnlTrendContainer.Width / 2;
                            ctrl.Height = this.flwLPnlTrendContainer.Height / 3;
                            ctrl.Width = ctrl.Width - 20;
                            ctrl.Height = ctrl.Height - 20;
                            ctrlNo++;
                        }
                    }
                    if (count == 6)
                    {

                        ctrl.Width = this.flwLPnlTrendContainer.Width / 2;
                        ctrl.Height = this.flwLPnlTrendContainer.Height / 4;
                        ctrl.Width = ctrl.Width - 20;
                        ctrl.Height = ctrl.Height - 5;
                        ctrlNo++;

                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }
        }

        /// <summary>
        /// Clears the configured flags of every trend control's DA and LEAF, then removes all
        /// controls. A child that is not a TrendControl throws before Clear, so nothing is removed
        /// in that case.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                TrendControl TrendCtrl = null;
                foreach (Control ctrl in flwLPnlTrendContainer.Controls)
                {
                    TrendCtrl = (ctrl as TrendControl);
                    if (TrendCtrl.Series1DA != null)
                    {
                        TrendCtrl.Series1DA.HasTrendConfigured = false;
                        setUIDisplayValue(false, TrendCtrl.Series1DA);
                    }
                    if (TrendCtrl.Series1Leaf != null)
                    {
                        TrendCtrl.Series1Leaf._bConfiguredTrend = false;
                    }
                }
                flwLPnlTrendContainer.Controls.Clear();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        /// <summary>
        /// Finds the UI display entry with the same control block, dataset, application ID,
        /// DADOIndex and source MAC, and sets its trend flag. When there is no match, the DA itself
        /// is added only if the flag is being turned on; turning it off for an unknown item does
        /// nothing.
        /// </summary>
        private void setUIDisplayValue(bool _ShowGraphData, DA _DA)
        {
            bool bFound = false;
            foreach (DA _tempDA in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == _tempDA.ControlBlockRef &&
                          _DA.DatasetRef == _tempDA.DatasetRef &&
                          _DA.ApplicationID == _tempDA.ApplicationID &&
                          _DA.DADOIndex == _tempDA.DADOIndex &&
                          _DA.Dataset.SourceMACAddress == _tempDA.Dataset.SourceMACAddress)
                {
                    bFound = true;
                    _tempDA.HasTrendConfigured = _ShowGraphData;
                    break;
                }
            }
            if (!bFound)
            {
                if (_ShowGraphData)
                {
                    DA _tempDA = _DA;
                    _tempDA.HasTrendConfigured = _ShowGraphData;
                    m_GlobalVars.UIDisplayConfiguration.Add(_tempDA);
                }
            }
        }

        /// <summary>
        /// The sender must be a Windows Forms DataVisualization Chart whose parent is a
        /// TrendControl; otherwise the cast yields null and the error is logged. The selected DA
        /// and LEAF fields keep earlier values when the clicked control lacks that item. Clearing
        /// the selection before recolouring leaves only this chart highlighted.
        /// </summary>
        private void TrendCtrl_ClickedOnChart(object sender, EventArgs e)
        {
            try
            {
                m_TrendControl = (sender as System.Windows.Forms.DataVisualization.Charting.Chart).Parent as TrendControl;

                m_ParentForm.TrendCtrl_ClickedOnChart(sender, e);
                
                if (m_TrendControl.Series1DA != null)
                {
                    m_SelectedDAItem = m_TrendControl.Series1DA;
                }
                if (m_TrendControl.Series1Leaf != null)
                {
                    m_SelectedLeafItem = m_TrendControl.Series1Leaf;
                }
                ClearSelection();
                m_TrendControl.ChartAreaBackColor = Color.LightBlue;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        /// <summary>
        /// A click on empty panel space deselects everything, so a later DeleteTrend shows its
        /// message instead of deleting.
        /// </summary>
        private void flwLPnlTrendContainer_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ClearSelection();
                m_TrendControl = null;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        public void ClearSelection()
        {
            try
            {
                foreach (Control ctrl in flwLPnlTrendContainer.Controls)
                {
                    (ctrl as TrendControl).ChartAreaBackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }

        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Same deselection as a click on the flow panel.
            this.ClearSelection();
            m_TrendControl = null;
        }

        private void frmTrend_ResizeEnd(object sender, EventArgs e)
        {
            this.resizeControl();
        }

        private void frmTrend_Activated(object sender, EventArgs e)
        {
            this.resizeControl();
        }

        private void frmTrend_Leave(object sender, EventArgs e)
        {
            this.ClearSelection();
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread every chartUpdateTimer interval (1000 ms unless changed). Old
        /// samples are trimmed only after a ComTrade buffer has been generated. Idle series are
        /// then extended, and the chart is redrawn through the viewport event.
        /// </summary>
        private void chartUpdateTimer_Tick(object sender, EventArgs e)
        {
            if (comtradeGenerated)
            {
                    UpdateChartSeriesValues();
            }
            fillLastValue();
            UpdateTrend();
        }
        /// <summary>
        /// Cleared by StartUpdateTrend and set by getComtradeDataList. During a live run it stays
        /// false unless the buffer is rebuilt, so trimming stays off until then.
        /// </summary>
        bool comtradeGenerated = false;
       
        /// <summary>
        /// If the newest master time is more than 2 s old, a point 1 s after it is added to every
        /// non-empty series with its last value, marked as not received. Newest 12:00:00 at
        /// 12:00:03 adds 12:00:01; the next tick adds 12:00:02, so flat lines advance 1 s per tick.
        /// Runs under lock(timeStamps) so it cannot interleave with the consumer.
        /// </summary>
        private void fillLastValue()
        {
            lock (timeStamps)
            {
            if (timeStamps.Count == 0)
            {
                return;
            }
           DateTime newTimeStamp;
            

            TimeSpan diff = DateTime.Now - timeStamps[timeStamps.Count - 1];
            if (diff.TotalSeconds > 2)
            {
                newTimeStamp = (timeStamps[timeStamps.Count - 1]).AddSeconds(1);
                foreach (DChart chart in Charts)
                {
                    foreach (DSeries se in chart.Series)
                    {
                        if (se.xValues.Count > 0)
                        {
                            int iIndex = -1;
                            if (!isDateTimeContain(se.xValues, newTimeStamp, ref iIndex))
                            {
                                // Padding repeats the series' last value, the same rule
                                // updateSeries uses.
                                se.yValues.Add(se.yValues[se.yValues.Count - 1]);
                                se.xValues.Add(newTimeStamp);
                                se.orginalStatus.Add(false);
                            }
                        }
                    }
                }
                if (!timeStamps.Contains(newTimeStamp))
                {
                    timeStamps.Add(newTimeStamp);
                }
                if (!xAxisList.Contains(newTimeStamp.Subtract(trendStartTime).TotalMilliseconds))
                {
                    xAxisList.Add(newTimeStamp.Subtract(trendStartTime).TotalMilliseconds);
                }
            }
            }
        }

        public void EnableChartUpdate(bool enable)
        {
            chartUpdateTimer.Enabled = enable;
        }

        /// <summary>
        /// A WinForms Timer rejects an interval of zero or less with an exception, so milliseconds
        /// must be positive.
        /// </summary>
        public void UpdateChartInterval(int milliseconds)
        {
            chartUpdateTimer.Interval = milliseconds;
        }

        /// <summary>
        /// Reached from UpdateTrend through updateViewPort; the whole chart stack is rebuilt on
        /// every call.
        /// </summary>
        private void winChartViewer1_ViewPortChanged(object sender, WinViewPortEventArgs e)
        {
            drawChart(winChartViewer1);
        }

        private void winChartViewer1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Moves DA series from the old source MAC to the new one, and also assigns the new MAC to
        /// series whose MAC is empty or begins with the fixed prefix. Any exception, such as a MAC
        /// shorter than eight characters, silently ends the update for the remaining series.
        /// </summary>
        internal void UpdateSourceMAC(string newSourceMAC, string oldSourceMACAddress)
        {
            try {
                foreach (DChart chart in Charts)
                {
                    foreach (DSeries se in chart.Series)
                    {
                        if (se.Tag is DA)
                        {
                            if ((se.Tag as DA).Dataset.SourceMACAddress == oldSourceMACAddress)
                            {
                                (se.Tag as DA).Dataset.SourceMACAddress = newSourceMAC;
                            }
                            if (string.IsNullOrEmpty((se.Tag as DA).Dataset.SourceMACAddress) || ((se.Tag as DA).Dataset.SourceMACAddress).Substring(0, 8) == "AB-CD-EF")
                            {
                                (se.Tag as DA).Dataset.SourceMACAddress = newSourceMAC;
                            }
                        }
                    }
                }

            }
            catch { }
        }
    }
}
