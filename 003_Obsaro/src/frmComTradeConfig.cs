/*
 * Records the live values of chosen GOOSE data attributes (DA) and report leaves (LEAF) and turns
 * them into a COMTRADE .dat and .cfg pair, optionally indexed in a ComFEDE XML file. Each item
 * picked in btnAddItem_Click becomes a row in dataGridView_DataItem, an entry in the global DA or
 * leaf list, and one DSeries in the form's chart. While bLogRunning is set, the two UpdateValue
 * overloads queue time-tagged clones on the static ValueChanges queue, and the
 * ProcessValueReceived thread drains it, appending each value to the series whose key matches.
 * Stopping, by button or by the timer once the period passes, aborts that thread, merges the
 * series into time-ordered rows through getComtradeDataList, and hands rows and channel names to
 * ComTradeFileGen. The chart exists only after the Load event, so items must be added, and logging
 * started, on a loaded form.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using COMFEDE;
namespace Obsaro
{
    [Serializable()]
    public class frmComTradeConfig : Form
    {
        #region local var and instances
        /// <summary>
        /// Static, so one running log gates every instance: UpdateValue only enqueues and
        /// ProcessValueReceived only drains while it is true. StartLogging sets it and
        /// generateComtradeFile clears it; btnStartLog_Click reads it to choose between starting
        /// and stopping, and _timer_Tick reads it for the auto-stop.
        /// </summary>
        static bool bLogRunning = false;
        /// <summary>
        /// Shared application state: the selected DA and leaf lists, the row buffer handed to the
        /// file generator, the retransmission flag and the running flag all live here, so changes
        /// made here are visible to anything else holding the same object.
        /// </summary>
        GlobalVariables _GlobalVars;
        /// <summary>
        /// Windows Forms timer set to 500 ms in the constructor; its ticks run on the UI thread, so
        /// _timer_Tick can touch controls and call StopLogging directly. Only StartLogging enables
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        public String sIEDName = "";
        // config variable 5/8/2012
        private List<LEAF> _ConfigItems = new List<LEAF>();
        /// <summary>
        /// Set when logging starts; _timer_Tick measures the auto-stop period against it, and
        /// generateComtradeFile passes it, along with a formatted copy, to ComTradeFileGen.
        /// </summary>
        private DateTime _ComTradeStartTime;
        /// <summary>
        /// Elapsed-time display clock. StartLogging resets it to midnight of the current day and
        /// each tick adds the 500 ms interval, so its time of day reads as the elapsed time; after
        /// six ticks it shows 00:00:03.000.
        /// </summary>
        private DateTime EllapseTime = DateTime.Now;
        /// <summary>
        /// Static choice from frmDataType in btnAddItem_Click: true opens the GOOSE data attribute
        /// picker, false the report leaf picker. The last choice is kept across instances.
        /// </summary>
        public static bool mTrendType_Goose = true;
        /// <summary>
        /// Consumer thread running ProcessValueReceived; a new one is created on every start and
        /// ended with Abort in StopUpdateComtrade, since its loop has no exit of its own.
        /// </summary>
        Thread _thPeriodLogging;
        //Serializable data 
        int sampleRecordTime;
        /// <summary>
        /// Channel names for the .cfg file, filled by getComtradeDataList in series order: analog
        /// and coded-enum channels here, booleans in digitalSeriesList. Both are static, hold no
        /// name twice, and keep their names until StartLogging or ClearAll clears them.
        /// </summary>
        public static List<string> analogSeriesList = new List<string>();
        public static List<string> digitalSeriesList = new List<string>();
        /// <summary>
        /// Last item chosen in the GOOSE picker; the same object becomes the row Tag, the global
        /// list entry and the series Tag, so removal later finds the series by this reference.
        /// </summary>
        private DA m_SelectedDAItem;
        /// <summary>
        /// Report-leaf counterpart of m_SelectedDAItem, used the same way for rows, the global leaf
        /// list and series.
        /// </summary>
        private LEAF m_SelectedLeafItem;
        private Color m_SelectedColor = Color.Blue;

        //logging messages
        string sStopLog = "";
        /// <summary>
        /// These texts start as tab-padded English; SetCultureInfo replaces them with resource
        /// strings or untabbed English defaults, and the logging and file prompts use whichever
        /// value is current.
        /// </summary>
        string sStartLog = "";
        string sEllapsedTime = "";
        string sPlz1 = "\tPlease select an item from the Selected item table\t";
        string sPlzMsg2 = "\tPlease select a file name to create the file\t";
        string sSorryMsg1 = "\tCould not start the Logging.Please select atleast one data item for logging";
        string sLogStrtAt = "\tLog started at\t";
        string sLogStopAt = "\tLog stopped at\t";
        string sSorryMsg2 = "\tCould not generate Comtrade file\t";
        string sSuccMsg1 = "\tSuccessfully generated file\t";
        string sCnfrmMsg1 = "\tComtrade file is not generated. Are you sure, you want to close with out saving?";

#region ComFEDE related var and instances
        /// <summary>
        /// ComFEDE generator shared by every stop in this form: its header is set once, and each
        /// stop in folder mode adds an entry and saves it to ComFEDE.xml in the chosen folder.
        /// </summary>
        COMFEDE.CFDGenClass ComFEDEGenClass;
        /// <summary>
        /// Time chosen by the GOOSE UpdateValue overload for its latest value; the report overload
        /// declares a local of the same name and leaves this field alone.
        /// </summary>
        DateTime lDateTime = DateTime.Now;
        /// <summary>
        /// This is the last time given out with a millisecond offset, shared by both UpdateValue
        /// overloads.
        /// </summary>
        DateTime lOffsetTime = DateTime.MinValue;
        private StreamWriter _Writer = null;
        /// <summary>
        /// Set in StopUpdateComtrade to the number of .dat files already in the folder plus one, so
        /// a folder holding three gives 4.
        /// </summary>
        private int lFileCounter = 0;
        /// <summary>
        /// Limits generateComFedeFileHeader to one call per form instance, however many times
        /// logging stops in folder mode.
        /// </summary>
        private bool ComFEDeHeaderCalled = false;
        /// <summary>
        /// Distinct times of dequeued values, in the order the consumer saw them, not sorted. It is
        /// replaced at each start and cleared by CleanValues under a lock on the list itself;
        /// fillLastValue takes its last entry as the latest time.
        /// </summary>
        private List<DateTime> timeStamps = new List<DateTime>();
#endregion

        /// <summary>
        /// Full .dat path of the last generated file; StopUpdateComtrade reads it after
        /// generateComtradeFile to name the ComFEDE entry.
        /// </summary>
        private string lFileName = "";
        public bool lDataType = true;
        /// <summary>
        /// This is static and shared across instances. UpdateValue enqueues on the caller's thread
        /// and the consumer dequeues on its own, each under a lock on the queue.
        /// </summary>
        private static Queue<DRuntimeValue> ValueChanges = new Queue<DRuntimeValue>();
        #endregion
        //new features
        DChart chart;
        /// <summary>
        /// Counts items added in btnAddItem_Click; removals leave it unchanged.
        /// </summary>
        int lSeriesCount = 0;
        /// <summary>
        /// InitializeComponent must run before SetCultureInfo, which writes texts into the grids,
        /// labels and buttons it creates. The timer is set up here but stays disabled until
        /// StartLogging, and the chart is created later, in the Load handler.
        /// </summary>
        public frmComTradeConfig(GlobalVariables _GlobalVars)
        {
            this._GlobalVars = _GlobalVars;
            InitializeComponent();
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 500;
            _timer.Tick += new EventHandler(_timer_Tick);
            ComFEDEGenClass = new COMFEDE.CFDGenClass();
            GStaticVars.SetTheme(this);
            SetCultureInfo();
        }
        
        #region Culture related
        /// <summary>
        /// Each text comes from the language resource file that GStaticVars names for this form;
        /// the English default is used only when the resource value is the empty string. Any
        /// exception, such as a missing resource set, is logged, and the texts assigned before it
        /// stay while the rest keep their designer values.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {

                string fileName = GStaticVars.GetLanguageResourceFile("frmComtrade");
                // Resources are looked up by name in the assembly that holds frmConfigReport.
                ResourceManager rm = new ResourceManager(fileName, typeof(frmConfigReport).Assembly);

                this.Text = (rm.GetString("String1") != "") ? rm.GetString("String1") : "Comtrade config";
                
                sStopLog = (rm.GetString("String11") != "") ? rm.GetString("String11") : "Stop log";
                sStartLog = (rm.GetString("String10") != "") ? rm.GetString("String10") : "Start log";
                sPlz1 = (rm.GetString("String12") != "") ? rm.GetString("String12") : "Please select an item from the Selected item table";
                sPlzMsg2 = (rm.GetString("String13") != "") ? rm.GetString("String13") : "Please select a file name to create the file";
                sSorryMsg1 = (rm.GetString("String14") != "") ? rm.GetString("String14") : "Could not start Logging. Please select at-least one data item for logging";
                sLogStrtAt = (rm.GetString("String15") != "") ? rm.GetString("String15") : "Log started at";
                sLogStopAt = (rm.GetString("String16") != "") ? rm.GetString("String16") : "Log stopped at";
                sSorryMsg2 = (rm.GetString("String17") != "") ? rm.GetString("String17") : "Could not generate Comtrade file";
                sSuccMsg1 = (rm.GetString("String18") != "") ? rm.GetString("String18") : "Successfully generated file";
                sCnfrmMsg1 = (rm.GetString("String19") != "") ? rm.GetString("String19") : "Comtrade file is not generated. Are you sure, you want to close with out saving?";

                // grdLeaves has three columns, but only the first two get localized headers; the
                // third is hidden in the designer.
                grdLeaves.Columns[0].HeaderText = (rm.GetString("String3") != "") ? rm.GetString("String3") : "Path";
                grdLeaves.Columns[1].HeaderText = (rm.GetString("String4") != "") ? rm.GetString("String4") : "type";

                ckbLogOnValChange.Text = (rm.GetString("String5") != "") ? rm.GetString("String5") : "Log on value change";
                label6.Text = (rm.GetString("String6") != "") ? rm.GetString("String6") : "Log every";
                label3.Text = (rm.GetString("String7") != "") ? rm.GetString("String7") : "Stop log after";
                lblSelectFileName.Text = (rm.GetString("String8") != "") ? rm.GetString("String8") : "File name";
                lblStatus.Text = (rm.GetString("String9") != "") ? rm.GetString("String9") : "logging not started";
                lblLineFreq.Text = (rm.GetString("LineFrequency") != "") ? rm.GetString("LineFrequency") : "Line Frequency";
                // From here on the start button shows the localized start text; StartLogging and
                // generateComtradeFile switch it between sStopLog and sStartLog.
                btnStartLog.Text = sStartLog;
                sEllapsedTime = (rm.GetString("String20") != "") ? rm.GetString("String20") : "Elapsed time";
                //New change 19-08-2016
                dataGridView_DataItem.Columns[0].HeaderText = (rm.GetString("DataItem") != "") ? rm.GetString("DataItem") : "Data Item";
                dataGridView_DataItem.Columns[1].HeaderText = (rm.GetString("DataType") != "") ? rm.GetString("DataType") : "Data Type";
                dataGridView_DataItem.Columns[2].HeaderText = (rm.GetString("DatasetName") != "") ? rm.GetString("DatasetName") : "Dataset Name";
                dataGridView_DataItem.Columns[3].HeaderText = (rm.GetString("Type") != "") ? rm.GetString("Type") : "Type";
                dataGridView_DataItem.Columns[4].HeaderText = (rm.GetString("Delete") != "") ? rm.GetString("Delete") : "CDelete";
                // Here the text is assigned first and then tested, so the default replaces an
                // empty resource value read back from the button.
                btnAddItem.Text = rm.GetString("AddDataItem");
                if (btnAddItem.Text == "") { btnAddItem.Text = "Add Data Item"; }
                btnRemoveAll.Text = rm.GetString("RemoveAll");
                if (btnRemoveAll.Text == "") { btnRemoveAll.Text = "Remove All"; }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        #endregion

        #region Periodic Logging
        /// <summary>
        /// Every 500 ms this advances the elapsed clock and, while logging runs, stops the log once
        /// the minutes since _ComTradeStartTime exceed numTxtPeriod. With a 10 minute period, the
        /// stop happens on the first tick after 10:00 has passed, so up to one interval late.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                EllapseTime = EllapseTime.AddMilliseconds(_timer.Interval);
                if (bLogRunning)
                {
                    // numTxtPeriod.Value is formatted and parsed under the same current culture,
                    // so the round trip keeps the number.
                    if (DateTime.Now.Subtract(_ComTradeStartTime).TotalMinutes > double.Parse(numTxtPeriod.Value.ToString()))
                    {
                        // The timer is disabled before stopping; generateComtradeFile disables it
                        // again, and only StartLogging re-enables it.
                        _timer.Enabled = false;
                        StopLogging();
                    }
                    lblTimeEllapse.Text = sEllapsedTime+": "+EllapseTime.ToString("HH:mm:ss.fff");
                }
            }
            catch (Exception ex) { _GlobalVars._ApplicationLog.AddNewLog("Comtrade-_timer_Tick", ex); }
        }
        /// <summary>
        /// Appends to each non-empty series a point one second after the last entry of timeStamps,
        /// repeating that series' last value and flagged false as not received, unless the series
        /// already has that exact time. If the last time is 10:00:05.250, every series gets
        /// 10:00:06.250 with its previous value. An empty timeStamps leaves everything unchanged.
        /// </summary>
        private void fillLastValue()
        {
            if (timeStamps.Count == 0) { return; }
            DateTime time = timeStamps[timeStamps.Count - 1].AddSeconds(1);
            foreach (DSeries ser in chart.Series)
            {
                // Only series with points get the extra point, which also ensures yValues has a
                // last element to copy.
                if (ser.xValues.Count > 0)
                {
                    int intIndex = -1;
                    if (!isDateTimeContain(ser.xValues, time, ref intIndex))
                    {
                        ser.yValues.Add(ser.yValues[ser.yValues.Count - 1]);
                        ser.xValues.Add(time);
                        ser.orginalStatus.Add(false);
                    }
                }
            }
            // The new time is recorded once, even when every series already had it.
            if (!timeStamps.Contains(time))
            {
                timeStamps.Add(time);
            }
        }
        #endregion

        #region Buttons for Processing
        /// <summary>
        /// One button both starts and stops, chosen by bLogRunning.
        /// </summary>
        private void btnStartLog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With GOOSE retransmissions included, arrival time is forced on before either
                // action, matching chkIntegrity_CheckedChanged.
                if (chkIntegrity.Checked) { rBtnArrivalTime.Checked = true; }
                if (!bLogRunning) 
                { 
                    // The row buffer and the shared queue are emptied so nothing from an earlier
                    // run reaches the new one.
                    _GlobalVars.m_ComTradeLogBuffer.Clear(); 
                    ValueChanges.Clear(); 
                    StartLogging(); 
                }
                else 
                { 
                    StopLogging(); 
                }
            }
            catch (Exception ex) { _GlobalVars._ApplicationLog.AddNewLog("Comtrade-btnStartLog_Click", ex); }
        }
        /// <summary>
        /// Stopping always goes through StopUpdateComtrade, which also writes the files.
        /// </summary>
        private void StopLogging()
        {
            StopUpdateComtrade();
        }
        /// <summary>
        /// Validates first: with no target path, or with no selected DA or leaf, it warns and
        /// returns with nothing changed. Otherwise it locks the settings controls, sets the running
        /// flags, clears the channel name lists and series points, starts a fresh consumer thread
        /// and records the start time.
        /// </summary>
        private void StartLogging()
        {
            try
            {
                if (txtFileName.Text.Length == 0)
                {
                    MessageBox.Show(sPlzMsg2, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (_GlobalVars.m_ComTradeLeaves.Count + _GlobalVars.m_ComTradeDAs.Count == 0)
                {
                    MessageBox.Show(sSorryMsg1, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (numTxtPeriod.Value.ToString().Length == 0) { numTxtPeriod.Value = 10; }

                // Global flag telling the rest of the application that a COMTRADE log is in
                // progress; StopUpdateComtrade clears it.
                _GlobalVars._ComtradeLogRunning = true;
                ckbLogOnValChange.Enabled = false;
                numTxtInterval.Enabled = false;
                _timer.Enabled = false;
                btnBrowse.Enabled = false;

                // Set before the consumer thread starts, so its first pass already drains the
                // queue.
                bLogRunning = true;

                analogSeriesList.Clear();
                digitalSeriesList.Clear();
                // Only x and y are cleared here; orginalStatus was emptied by CleanValues when the
                // previous run stopped.
                foreach (DSeries s in chart.Series) { s.xValues.Clear(); s.yValues.Clear(); }
                // The thread is created before the queue and timeStamps are replaced but started
                // after, so when it runs it reads the new instances.
                _thPeriodLogging = new Thread(new ThreadStart(ProcessValueReceived));
                ValueChanges = new Queue<DRuntimeValue>();
                timeStamps = new List<DateTime>();
                _thPeriodLogging.Start();
                _GlobalVars.m_ComTradeLogBuffer.Clear();

                // This start time drives the auto-stop check. The .cfg file gets the time of the
                // first recorded value, from which the .dat times count.
                _ComTradeStartTime = DateTime.Now;
                btnStartLog.Text = sStopLog;
                lblStatus.Text = sLogStrtAt + ": " + DateTime.Now.ToString("hh:mm:ss tt");
                // The timer is re-enabled only once the start time is set, so the first auto-stop
                // check measures from this run.
                _timer.Enabled = true;
                btnAddItems.Enabled = false;
                btnRemoveItems.Enabled = false;
                // Midnight today, so the clock's time of day counts up from 00:00:00.000 as
                // elapsed time.
                EllapseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            }
            catch (Exception ex) { _GlobalVars._ApplicationLog.AddNewLog("Comtrade-StartLogging", ex); }
        }
        /// <summary>
        /// In folder mode the path is the chosen folder plus the selected ComFEDE configuration
        /// name, and nothing happens when no configuration is selected. Otherwise a save dialog for
        /// .dat files picks the path; cancelling keeps the previous path.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (chkBoxComFEDE.Checked)
                {
                    if (cmbComFEDE.Items.Count > 0 && cmbComFEDE.SelectedIndex != -1)
                    {
                        DialogResult result = folderBrowserDialog.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            // For example, folder D:\Rec and configuration Bay1 give D:\Rec\Bay1,
                            // which StopUpdateComtrade creates if it does not exist.
                            txtFileName.Text = folderBrowserDialog.SelectedPath + "\\" + cmbComFEDE.SelectedItem.ToString();
                        }
                    }
                }
                else
                {
                    String selectedfile = "";
                    selectedfile = DialogBoxHelper.SaveFileDialog(".dat (dat files)|*.dat");
                    if (selectedfile == null || selectedfile.Length == 0) { return; }
                    txtFileName.Text = selectedfile;
                }
            }
            catch (Exception ex) { _GlobalVars._ApplicationLog.AddNewLog("Comtrade-btnBrowse_Click", ex); }
        }
        #endregion

        #region GOOSE Code
        /// <summary>
        /// Entry point for received GOOSE values. It only picks a time, clones the DA and enqueues
        /// it under the queue lock; series are updated later by the consumer thread.
        /// </summary>
        public void UpdateValue(DA _da)
        {
            // With retransmissions included, the arrival time is used, or 1 ms past the last time
            // given out when it is not later. Frames that arrive in the same millisecond then get
            // distinct times, which matters because timestamps are matched by exact ticks. For
            // example, two frames at .000 become .000 and .001, and a frame at .005 keeps .005.
            if (_GlobalVars._includeIntegrityItems) { lDateTime = lOffsetTime = _da.ArrivalTime > lOffsetTime ? _da.ArrivalTime : lOffsetTime.AddMilliseconds(1); }
            else if (rBtnTimeStamp.Checked) { lDateTime = _da.TimeStamp; }
            else { lDateTime = _da.ArrivalTime; }

            // Without retransmissions, the radio buttons pick the sender's time stamp or the
            // arrival time as received, and lOffsetTime is left unchanged. The value is built even
            // while logging is stopped and then dropped.
            DRuntimeValue DRvalue = new DRuntimeValue(_da.Clone(), lDateTime);
            if (bLogRunning) { lock (ValueChanges) { ValueChanges.Enqueue(DRvalue); } }
        }
        #endregion

        #region Report update
        /// <summary>
        /// Report counterpart of the GOOSE overload: it picks a time, drops integrity reports when
        /// retransmissions are excluded, then queues a clone paired with the time.
        /// </summary>
        public void UpdateValue(LEAF _Leaf)
        {
            DateTime lDateTime = DateTime.Now;
            DRuntimeValue DRvalue;

            // In source-time mode the leaf's own time stamp is used and lOffsetTime is left alone;
            // otherwise the same offset rule as for GOOSE applies, so report and GOOSE arrival
            // times interleave without repeats. With lOffsetTime at 12:00:00.010, a leaf arriving
            // at 12:00:00.008 gets 12:00:00.011.
            if (rBtnTimeStamp.Checked) { lDateTime = _Leaf._TimeStamp; }
            else { lDateTime = lOffsetTime = _Leaf._ArrivalTime > lOffsetTime ? _Leaf._ArrivalTime : lOffsetTime.AddMilliseconds(1); }

            // For a leaf not yet ready to plot, its buffer time, converted to local time, replaces
            // the source time stamp.
            if (!_Leaf._readyToPlot && rBtnTimeStamp.Checked) { lDateTime = _Leaf._BufferTime.ToLocalTime(); }
            // Integrity reports without a data change are dropped unless retransmissions are
            // included. This check comes after the time choice, so in arrival mode lOffsetTime has
            // already advanced even for a dropped leaf.
            if (!_GlobalVars._includeIntegrityItems && _Leaf._integrityData && !_Leaf._datachangeCheck) { return; }
            // With retransmissions included, integrity reports in source-time mode also use the
            // local buffer time.
            if (_GlobalVars._includeIntegrityItems && _Leaf._integrityData && rBtnTimeStamp.Checked) 
            {  lDateTime = _Leaf._BufferTime.ToLocalTime(); }
            DRvalue = new DRuntimeValue(_Leaf.Clone(), lDateTime);
            if (bLogRunning) { lock (ValueChanges) { ValueChanges.Enqueue(DRvalue); } }
        }
        /// <summary>
        /// Consumer loop run on _thPeriodLogging. While bLogRunning is set, it empties the queue,
        /// holding the lock only for each dequeue, records each new time and updates the matching
        /// series, then sleeps 10 ms. It has no exit of its own; StopUpdateComtrade ends it with
        /// Abort.
        /// </summary>
        private void ProcessValueReceived()
        {
            while (true)
            {
                if (bLogRunning)
                {
                    while (ValueChanges.Count > 0)
                    {
                        int index = -1;
                        DRuntimeValue ValueObject;
                        lock (ValueChanges) { ValueObject = ValueChanges.Dequeue(); }
                        // Times are matched by exact ticks, so only values with the same time to
                        // the tick share an entry; the scan is linear in the number of times seen.
                        if (!isDateTimeContain(timeStamps, ValueObject.Time, ref index))
                        {
                            timeStamps.Add(ValueObject.Time);
                        }
                        // A value that fails to update, such as text that is not a number, is
                        // logged and skipped, and the consumer goes on with the next one.
                        try
                        {
                            UpdateSereisForComtrade(ValueObject, ValueObject.Time);
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                    }
                    // The pause lets producers refill the queue before the next drain.
                    Thread.Sleep(10);
                }
            }
        }
        #endregion
        
        #region Load Functions
        /// <summary>
        /// The chart is created here, so the methods that use it rely on the form having been
        /// loaded.
        /// </summary>
        private void frmComTradeConfig_Load(object sender, EventArgs e)
        {
            chart = new DChart();
            chart.Name = "ComtradeChart";
            fillComFEDEList();
        }
        /// <summary>
        /// Rebuilds the combo box from the global ComFEDE list, which drops any selection.
        /// </summary>
        private void fillComFEDEList()
        {
            cmbComFEDE.Items.Clear();
            foreach (string lValue in _GlobalVars._ComFEDEList)
            {
                cmbComFEDE.Items.Add(lValue);
            }
        }
        #endregion

        #region Add Items
        /// <summary>
        /// Asks whether to add a GOOSE attribute or a report leaf, shows the matching picker, then
        /// adds a grid row, a global list entry and a chart series for the chosen item. Cancelling
        /// any dialog adds nothing; errors are logged, and the cursor is reset in every case.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                string lType = "";
                frmDataType frmdatatype = new frmDataType();
                frmdatatype.ShowDialog();
                if (frmdatatype.lSelected)
                {
                    mTrendType_Goose = frmdatatype.lDataType;
                    frmdatatype = null;
                    string strItem = "";
                    if (mTrendType_Goose)
                    {
                        frmSelectGooseDataItem frmSelDAItem = new frmSelectGooseDataItem(false, false, 0);
                        frmSelDAItem.m_GlobalVars = _GlobalVars;
                        frmSelDAItem.m_DisplayType = frmSelectGooseDataItem.DisplayType.Bool_Ana_CodedEnu;
                        if (frmSelDAItem.ShowDialog() == DialogResult.OK)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            m_SelectedDAItem = frmSelDAItem.SelectedDA;
                            if (m_SelectedDAItem != null)
                            {
                                if (m_SelectedDAItem.DefaultLabel.Length == 0)
                                {
                                    // With no label, the name is built from the IED name and
                                    // either SCLDetails or the dataset reference, DADOIndex and
                                    // attribute name; IED P1, dataset DS1, index 3 and name stVal
                                    // give P1.DS1-3-stVal.
                                    if (m_SelectedDAItem.SCLDetails != "") { strItem = m_SelectedDAItem.Dataset.IEDName + "." + m_SelectedDAItem.SCLDetails; }
                                    else { strItem = m_SelectedDAItem.Dataset.IEDName + "." + m_SelectedDAItem.Dataset.DataSetRef + "-" + m_SelectedDAItem.DADOIndex + "-" + m_SelectedDAItem.Name; }
                                }
                                else { strItem = m_SelectedDAItem.DefaultLabel; }
                                // Values go into the columns in this order: dataset name under
                                // Data Item, the fixed text Goose in the hidden Data Type column,
                                // the label under Dataset Name, the data type, and X for the
                                // delete button. Removal reads the hidden column to tell GOOSE
                                // rows from report rows.
                                dataGridView_DataItem.Rows.Add(new object[] { m_SelectedDAItem.Dataset.DataSetName, "Goose", strItem,m_SelectedDAItem.DataType.ToString(), "X" });
                                dataGridView_DataItem.Rows[dataGridView_DataItem.Rows.Count - 1].Tag = m_SelectedDAItem;
                                // The global list holds each DA once, but the row and series are
                                // added on every pick, so choosing the same item twice gives two
                                // rows and two series.
                                if (!_GlobalVars.m_ComTradeDAs.Contains(m_SelectedDAItem)) { _GlobalVars.m_ComTradeDAs.Add(m_SelectedDAItem); }
                                AddSeriesToChart(strItem, m_SelectedDAItem, chart, null);
                                lSeriesCount++;
                            }
                        }
                    }
                    else
                    {
                        frmSelectRuntimeDataItem frmSelRTItem = new frmSelectRuntimeDataItem(false, false);
                        frmSelRTItem.m_GlobalVars = _GlobalVars;
                        frmSelRTItem.m_IsForWidgets=false;
                        frmSelRTItem.m_DisplayType = frmSelectGooseDataItem.DisplayType.All;
                        if (frmSelRTItem.ShowDialog() == DialogResult.OK)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            m_SelectedLeafItem = frmSelRTItem.m_SelectedLeaf;
                            if (m_SelectedLeafItem != null)
                            {
                                if (m_SelectedLeafItem.Label == null || m_SelectedLeafItem.Label.Length == 0)
                                {
                                    // A leaf without a label or SCLDetails shows its leaf name
                                    // with each $ turned into a dot, so LD0/MMXU1$MX$TotW becomes
                                    // LD0/MMXU1.MX.TotW.
                                    if (m_SelectedLeafItem.SCLDetails.Length == 0) { strItem = m_SelectedLeafItem.LeafName.Replace('$', '.'); }
                                    else { strItem = m_SelectedLeafItem.SCLDetails; }
                                }
                                else { strItem = m_SelectedLeafItem.Label; }
                                // Only the exact types RT_BOOL and CODEDENUM get their own text;
                                // every other type shows as Analog.
                                if (m_SelectedLeafItem.IEC61850_Type == "RT_BOOL") { lType = "Boolean"; }
                                else if (m_SelectedLeafItem.IEC61850_Type == "CODEDENUM") { lType = "CodedEnum"; }
                                else { lType = "Analog"; }

                                // Same column layout as the GOOSE row, with the leaf name first
                                // and Report as the hidden kind.
                                dataGridView_DataItem.Rows.Add(new object[] { m_SelectedLeafItem.LeafName, "Report", strItem, lType, "X" });
                                dataGridView_DataItem.Rows[dataGridView_DataItem.Rows.Count - 1].Tag = m_SelectedLeafItem;
                                if (!_GlobalVars.m_ComTradeLeaves.Contains(m_SelectedLeafItem))
                                {
                                    _GlobalVars.m_ComTradeLeaves.Add(m_SelectedLeafItem);
                                }
                                AddSeriesToChart(strItem, m_SelectedLeafItem, chart, null);
                                lSeriesCount++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
            finally { this.Cursor = Cursors.Default; }
        }
        /// <summary>
        /// Creates a series named and displayed by the item label and tagged with the DA or leaf
        /// itself. It marks the item as configured for COMTRADE: a DA through HasComtradeConfigured
        /// and the UI display list, a leaf through its flag. On an exception the series is not
        /// added and the error is logged.
        /// </summary>
        private void AddSeriesToChart(string seriesName, object tag, DChart chart, TreeNode NodeChart)
        {
            try
            {
                DSeries ser = new DSeries();
                ser.DisplayName = seriesName;
                // The colour follows the chart type: black for analog charts, green otherwise.
                if (chart.Type == ChartType.Analog) { ser.SeriesColor = Color.Black; }
                else { ser.SeriesColor = Color.Green; }
                ser.SeriesName = seriesName;
                // Only yValues is created here; xValues and orginalStatus are used as they come
                // from DSeries.
                ser.yValues = new List<double>();
                ser.Tag = tag;
                //New Started - 03/01/2017
                if (tag is DA)
                {
                    setUIDisplayValue(true, tag as DA);
                    (tag as DA).HasComtradeConfigured = true;
                }
                else if (tag is LEAF) { (tag as LEAF)._bConfigureComtrade = true; }
                //New Ends -03/01/2017
                chart.Series.Add(ser);
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        //New Code Started - 03/01/2017
        private void setUIDisplayValue(bool _ShowComtradeData, DA _DA)
        {
            // Looks for a display entry with the same control block, dataset, application ID and
            // DADOIndex, and sets the flag on the first match. With no match, the DA is added to
            // the list only when the flag is being set; clearing an unknown DA does nothing.
            bool found = false;
            foreach (DA lvalue in _GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == lvalue.ControlBlockRef && _DA.DatasetRef == lvalue.DatasetRef && _DA.ApplicationID == lvalue.ApplicationID
                 && _DA.DADOIndex == lvalue.DADOIndex)
                {
                    found = true;
                    lvalue.HasComtradeConfigured = _ShowComtradeData;
                    break;
                }
            }
            if (!found)
            {
                if (_ShowComtradeData)
                {
                    DA lNewValue = _DA;
                    lNewValue.HasComtradeConfigured = _ShowComtradeData;
                    _GlobalVars.UIDisplayConfiguration.Add(lNewValue);
                }
            }
        }
        /// <summary>
        /// Reports whether the display list marks this DA as configured. An entry must match the
        /// same four keys as in setUIDisplayValue and also come from the same source MAC address;
        /// entries that match the keys but not the address are skipped and the search goes on. No
        /// match gives false.
        /// </summary>
        private bool findConfigInfo(DA _DA)
        {
            bool configured = false;
            foreach (DA lvalue in _GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == lvalue.ControlBlockRef && _DA.DatasetRef == lvalue.DatasetRef && _DA.ApplicationID == lvalue.ApplicationID
                 && _DA.DADOIndex == lvalue.DADOIndex)
                {
                    if (_DA.Dataset.SourceMACAddress == lvalue.Dataset.SourceMACAddress)
                    {
                        configured = lvalue.HasComtradeConfigured;
                        break;
                    }
                }
            }
            return configured;
        }
        /// <summary>
        /// Walks the rows from the end so RemoveAt never shifts a row still to be visited. For each
        /// row it clears the item's configured flag and removes the item from its global list, then
        /// it clears the chart, the grid and both lists outright.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = dataGridView_DataItem.Rows.Count - 1; i >= 0; i--)
                {
                    // The hidden second column holds Goose or Report; anything other than Goose is
                    // treated as a leaf.
                    if (dataGridView_DataItem[1, i].Value.ToString() == "Goose")
                    {
                        _GlobalVars.m_ComTradeDAs.Remove(dataGridView_DataItem.Rows[i].Tag as DA);
                        //New Started - 03/01/2017
                        (dataGridView_DataItem.Rows[i].Tag as DA).HasComtradeConfigured = false;
                        setUIDisplayValue(false, dataGridView_DataItem.Rows[i].Tag as DA);
                        //New Ends - 03/01/2017
                        dataGridView_DataItem.Rows.RemoveAt(i);
                    }
                    else
                    {
                        _GlobalVars.m_ComTradeLeaves.Remove(dataGridView_DataItem.Rows[i].Tag as LEAF);
                        (dataGridView_DataItem.Rows[i].Tag as LEAF)._bConfigureComtrade = false;
                        dataGridView_DataItem.Rows.RemoveAt(i);
                    }

                }
                chart.Series.Clear();
                dataGridView_DataItem.Rows.Clear();
                _GlobalVars.m_ComTradeDAs.Clear();
                _GlobalVars.m_ComTradeLeaves.Clear();
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        /// <summary>
        /// Only clicks on the delete column, index 4, act. The row's item leaves its global list
        /// and loses its configured flag, and the first series whose Tag is the same object is
        /// removed; with duplicate picks, each click removes one row and one series.
        /// </summary>
        private void dataGridView_DataItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 4)
                {
                    if (dataGridView_DataItem[1, e.RowIndex].Value.ToString() == "Goose")
                    {
                        _GlobalVars.m_ComTradeDAs.Remove(dataGridView_DataItem.Rows[e.RowIndex].Tag as DA);
                        //New Started - 03/01/2017
                        (dataGridView_DataItem.Rows[e.RowIndex].Tag as DA).HasComtradeConfigured = false;
                        setUIDisplayValue(false, dataGridView_DataItem.Rows[e.RowIndex].Tag as DA);
                        DSeries ser = null;
                        // Series are matched by reference to the row's Tag, not by name.
                        foreach (DSeries s in chart.Series) { if (s.Tag == (dataGridView_DataItem.Rows[e.RowIndex].Tag as DA)) { ser = s; break; } }
                        if (ser != null) { chart.Series.Remove(ser); }
                        //New Ends - 03/01/2017
                        dataGridView_DataItem.Rows.RemoveAt(e.RowIndex);
                    }
                    else
                    {
                        DSeries ser = null;
                        foreach (DSeries s in chart.Series) { if (s.Tag == (dataGridView_DataItem.Rows[e.RowIndex].Tag as LEAF)) { ser = s; break; } }
                        if (ser != null) { chart.Series.Remove(ser); }
                        _GlobalVars.m_ComTradeLeaves.Remove(dataGridView_DataItem.Rows[e.RowIndex].Tag as LEAF);
                        (dataGridView_DataItem.Rows[e.RowIndex].Tag as LEAF)._bConfigureComtrade = false;
                        dataGridView_DataItem.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        #endregion

        #region Chk-box actions
        /// <summary>
        /// Copies the checkbox into the global retransmission flag that both UpdateValue overloads
        /// read. Turning it on forces arrival time and tells the user why, in the localized text
        /// when the resource can be read.
        /// </summary>
        private void chkIntegrity_CheckedChanged(object sender, EventArgs e)
        {
            _GlobalVars._includeIntegrityItems = chkIntegrity.Checked;
            if (chkIntegrity.Checked)
            {
                rBtnArrivalTime.Checked = true;
                string strMessage = "Goose retransmission works only with Arrival TimeStamp.";

                try
                {
                    string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(fileName, typeof(frmParent).Assembly);
                    strMessage = rm.GetString("frmComtradeConfigString1");
                }
                catch { }

                MessageBox.Show(strMessage, "Comtrade Generation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The stop-after period may reach 30 minutes, or 15 with retransmissions. Lowering
            // Maximum below the current value pulls the value down with it, so 20 becomes 15.
            numTxtPeriod.Maximum = 30;
            if (chkIntegrity.Checked) { numTxtPeriod.Maximum = 15; } 
        }
        /// <summary>
        /// After the ComFEDE configuration dialog closes, the combo box is refilled so new or
        /// renamed entries appear.
        /// </summary>
        private void btnComFEDEConfig_Click(object sender, EventArgs e)
        {
            frmComfedeConfig f = new frmComfedeConfig(_GlobalVars);
            f.ShowDialog();
            //Fill Combo Box
            fillComFEDEList();
        }
        /// <summary>
        /// Switches the path between a single .dat file and a ComFEDE folder. The path is cleared
        /// because a path of one kind does not fit the other, and the label gets fixed English text
        /// over any localized one.
        /// </summary>
        private void chkBoxComFEDE_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxComFEDE.Checked)
            {
                lblSelectFileName.Text = "Select folder name";
                cmbComFEDE.Enabled = btnComFEDEConfig.Enabled = true;
            }
            else
            {
                lblSelectFileName.Text = "Select file name";
                cmbComFEDE.Enabled = btnComFEDEConfig.Enabled = false;
            }
            txtFileName.Text = "";
        }
        #endregion

        /// <summary>
        /// Counts .dat files directly in the folder, not in subfolders; it expects the folder to
        /// exist, which StopUpdateComtrade ensures first.
        /// </summary>
        private int findFileCount(string folderPath)
        {
            int fileCount = 0;
            fileCount = Directory.GetFiles(folderPath, "*.dat", SearchOption.TopDirectoryOnly).Length;
            return fileCount;
        }

        #region "Stop Logging"
        /// <summary>
        /// Ends a run in a fixed order: abort the consumer so series stop changing, clear the
        /// running flag, merge the series into rows, prepare the ComFEDE folder and header, write
        /// the COMTRADE files, add and save the ComFEDE entry, then clear the buffer, the series
        /// and the queue for the next run.
        /// </summary>
        public void StopUpdateComtrade()
        {
            if (_thPeriodLogging != null)
            {
                _thPeriodLogging.Abort();
            }
            _GlobalVars._ComtradeLogRunning = false;
            // Rows must be built before generateComtradeFile, which hands m_ComTradeLogBuffer and
            // the channel name lists to the generator.
            getComtradeDataList();
            if (chkBoxComFEDE.Checked)
            {
                if (!Directory.Exists(txtFileName.Text))
                {
                    Directory.CreateDirectory(txtFileName.Text);
                }
                lFileCounter = findFileCount(txtFileName.Text) + 1;
                // The header is set on the shared generator only on the first stop in folder mode.
                if (!ComFEDeHeaderCalled) { generateComFedeFileHeader(); }
            }
            generateComtradeFile();

            if (chkBoxComFEDE.Checked)
            {
                DateTime lDateTime = System.DateTime.Now;
                // The entry is named by its date and time. For example, 5 March 2024 at 14:07:09
                // gives "20240305T140709".
                String timestamp = lDateTime.ToString("yyyyMMdd'T'HHmmss");
                // The entry refers to the .dat file by its name without folder or extension, as
                // set by generateComtradeFile just before.
                String filename = Path.GetFileNameWithoutExtension(lFileName);
                // Apart from the entry name, the current times and the file name, every argument
                // is a fixed literal.
                ComFEDEGenClass.AddEntry(timestamp, DateTime.Now, true, "DEF S LOADED", "", DateTime.Now, "good", "Protection", "1", "AB", true, filename, "L7023", "k", "m", "48.17");
                // The ComFEDE index is saved as ComFEDE.xml in the same folder as the .dat files.
                ComFEDEGenClass.Save(txtFileName.Text + "\\ComFEDE.xml");
            }
            // Clearing happens even if file generation failed, so no data from a failed run is
            // kept.
            _GlobalVars.m_ComTradeLogBuffer.Clear();
            CleanValues();
            ValueChanges.Clear();
        }
        #endregion "Stop Logging"

        /// <summary>
        /// Empties timeStamps and every series' x, y and status lists together so their indexes
        /// stay aligned; the lock is taken on the timeStamps list object.
        /// </summary>
        void CleanValues()
        {
            try
            {
                lock (timeStamps)
                {
                    timeStamps.Clear();
                    foreach (DSeries lSeries in chart.Series)
                    {
                        lSeries.yValues.Clear();
                        lSeries.xValues.Clear();
                        lSeries.orginalStatus.Clear();
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        /// <summary>
        /// Sets fixed header details once and records that this was done.
        /// </summary>
        private void generateComFedeFileHeader()
        {
            ComFEDEGenClass.SetHeaderDetails("Obsaro Engineering", "00", "Comtrade", "120", "L1202", "-300", "IED", "vendorX", "ExtremeModel", "ABC123456789");
            ComFEDeHeaderCalled = true;
        }
        /// <summary>
        /// Turns the rows from getComtradeDataList into the .dat and .cfg files. It first stops
        /// logging and restores the start button and status, then names the file, counts channels
        /// of each kind, writes the data file and the configuration file, and reports success or
        /// failure in a message box. Any exception is logged instead, and the finally block
        /// restores the cursor and controls either way.
        /// </summary>
        private void generateComtradeFile()
        {
            try
            {
                // Captured before any work, so the .cfg stop time is the moment stopping began.
                DateTime lStopTime = System.DateTime.Now;
                // Clearing the flag here stops both UpdateValue overloads from queueing further
                // values.
                bLogRunning = false;
                btnStartLog.Text = sStartLog;
                lblStatus.Text = sLogStopAt + ": " + DateTime.Now.ToString("hh:mm:ss tt");
                _timer.Enabled = false;
                if(ckbLogOnValChange.Checked)
                {
                    // Logging on value change records no fixed sample period, given as 0, and
                    // turns off COMTRADE on the runtime helper.
                    sampleRecordTime = 0;
                    _GlobalVars.m_RuntimeConfigHelper.EnableComTrade = false;
                }
                else
                {
                    // Otherwise the sample period is the interval box in milliseconds, 5 to 300
                    // with 50 by default, and the consumer thread gets up to 11 ms to finish.
                    sampleRecordTime = Convert.ToInt32(numTxtInterval.Value);
                    if(_thPeriodLogging!=null)
                    {
                        _thPeriodLogging.Join(11);
                    }
                }
                if (chkBoxComFEDE.Checked)
                {
                    // A date and time stamp, as for the entry in StopUpdateComtrade, names the .dat
                    // file in folder mode.
                    String timestamp = System.DateTime.Now.ToString("yyyyMMdd'T'HHmmss");
                    // In folder mode each run gets its own .dat file in the chosen folder, named
                    // by the stop time.
                    lFileName = txtFileName.Text + "\\" + timestamp + ".dat";
                }
                else { lFileName = txtFileName.Text; }

                this.Cursor = Cursors.WaitCursor;
                #region "Generate ComtradeFile"
                // The start time is passed as day/month/year, a comma, then the time on a 24-hour
                // clock with four fractional digits.
                ComTradeFileGen lComTradeFileGen = new ComTradeFileGen(_GlobalVars, lFileName, _GlobalVars.m_ComTradeLogBuffer, _ComTradeStartTime, _ComTradeStartTime.ToString("dd/MM/yyyy,HH:mm:ss.ffff"));
                //DACount
                int lBAcountTrue = _GlobalVars.m_ComTradeLeaves.Where(ff => ff.IEC61850_Type.ToUpper().Contains("BOOL")).Count();
                // Boolean channels are those whose type name contains BOOL in upper case; counts
                // ending True are report leaves and counts ending False are GOOSE DAs. With two
                // DAs, one of them boolean, and three leaves, two of them boolean, the analog
                // counts are 1 and 1, the boolean counts 1 and 2, and the .cfg gets 5 channels.
                int lBAcountFalse = _GlobalVars.m_ComTradeDAs.Where(ff => ff.DataType.ToString().ToUpper().Contains("BOOL")).Count();
                int lAcountTrue = _GlobalVars.m_ComTradeLeaves.Count - lBAcountTrue;
                int lAcountFalse = _GlobalVars.m_ComTradeDAs.Count - lBAcountFalse;
                
                // The counts come from the global lists, not from the chart, so they agree with
                // the row columns when each selected item has exactly one series.
                if (!lComTradeFileGen.GenerateAsCiiDatFile(lAcountFalse, lAcountTrue, false, lFileName))
                {
                    MessageBox.Show(sSorryMsg2,frmParent.FailedMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The arguments include the total channel count, the four counts by kind, the stop
                // time, the sample period, the line frequency as text, both name lists and the
                // earliest row time. With no recorded rows the buffer is empty and Min throws,
                // which the catch below logs without a message box.
                if (!lComTradeFileGen.CreateCFGFile(lAcountFalse + lBAcountFalse + lAcountTrue + lBAcountTrue, lAcountFalse, lBAcountFalse, lAcountTrue, lBAcountTrue, lStopTime, sampleRecordTime,
                                                    _GlobalVars.svLineFrequency.ToString(), analogSeriesList, digitalSeriesList, _GlobalVars.m_ComTradeLogBuffer.Min(c => c.RecDateTime), false, lFileName, 0))
                {
                    MessageBox.Show(sSorryMsg2,frmParent.FailedMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show(sSuccMsg1,frmParent.informationMsgTitle,
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                #endregion   
            }
            catch (Exception ex) { _GlobalVars._ApplicationLog.AddNewLog("Comtrade-StopLogging", ex); }
            finally
            {
                // m_ComTradeBuffer is a separate global buffer from m_ComTradeLogBuffer and is
                // cleared after every generation attempt.
                _GlobalVars.m_ComTradeBuffer.Clear();
                // DoEvents lets pending paint and input messages run before the controls are
                // re-enabled.
                Application.DoEvents();
                Thread.Sleep(5);
                this.Cursor = Cursors.Default;
                btnAddItems.Enabled = true;
                btnRemoveItems.Enabled = true;
                ckbLogOnValChange.Enabled = true;
                numTxtInterval.Enabled = true;
                btnBrowse.Enabled = true;
            }
        }
        /// <summary>
        /// Stops a running log first, which writes its files, then empties the grid, the static
        /// channel name lists, the row buffer and the chart series. Unlike btnRemoveAll_Click, it
        /// leaves the global DA and leaf lists and the items' configured flags as they are.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                if (bLogRunning)
                {
                    btnStartLog_Click(null, null);
                }
                dataGridView_DataItem.Rows.Clear();
                analogSeriesList.Clear();
                digitalSeriesList.Clear();
                _GlobalVars.m_ComTradeLogBuffer.Clear();
                chart.Series.Clear();
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }
        #region "Seriese update"
        /// <summary>
        /// Each series is keyed by SCLDetails. When that is empty, the key is ControlBlockRef +
        /// DatasetRef + DADOIndex concatenated, or for a report leaf its full leaf path. An
        /// incoming DA with no SCLDetails is compared by that composite key first. Failing that, it
        /// is compared by the SCLDetails of the dataset member with the same DADOIndex, searched in
        /// direct DAs, then DOs, then inner DOs.
        /// </summary>
        private void UpdateSereisForComtrade(DRuntimeValue objectValue, DateTime time)
        {
            // Checks every series against the incoming value, so each matching series, duplicates
            // of the same item included, gets a point at the given time. Exceptions are not caught
            // here: the caller logs them and moves on to the next value, and series after the
            // failing one get nothing for this value.
            string lSCLDetails = "";
            foreach (DSeries ser in chart.Series)
            {
                bool seriesUpdated = false;
                if (ser.Tag is DA) 
                { 
                    lSCLDetails = (ser.Tag as DA).SCLDetails;
                    if (lSCLDetails == "") { lSCLDetails = (ser.Tag as DA).ControlBlockRef + (ser.Tag as DA).DatasetRef + (ser.Tag as DA).DADOIndex; }
                }
                else if (ser.Tag is LEAF)
                {
                    lSCLDetails = (ser.Tag as LEAF).SCLDetails;
                    if (lSCLDetails == "") { lSCLDetails = (ser.Tag as LEAF)._fullLeafPath; }
                }
                string val = "";
                bool tagFound = false;
                // A GOOSE value only ever matches GOOSE series, and a report value only report
                // series.
                if (objectValue.Object is DA && ser.Tag is DA)
                {
                    string lValue = (objectValue.Object as DA).SCLDetails;
                    if (lValue == "") 
                    {
                        lValue = (objectValue.Object as DA).ControlBlockRef + (objectValue.Object as DA).DatasetRef + (objectValue.Object as DA).DADOIndex;
                        if (lSCLDetails == lValue) { tagFound = true; }
                        else
                        {
                            DA _DA = objectValue.Object as DA;
                            // If no dataset is found, the result is null and the next line throws,
                            // which skips this value.
                            DataSet lDSItem = _GlobalVars.IEDColl.FindDataSet(_DA.Dataset.ControlBlockRef, _DA.Dataset.DataSetRef, _DA.Dataset.ApplicationID);
                            IEnumerable<DA> lDASearch = lDSItem.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);
                            // Only the first member with the same DADOIndex counts, and DOs are
                            // searched only when no direct member has that index.
                            if (lDASearch.Count() > 0)
                            {
                                lValue = lDASearch.ElementAt(0).SCLDetails;
                                if (lSCLDetails == lValue) { tagFound = true; }
                            }
                            else if (lDSItem.DOs.Count > 0)
                            {
                                foreach (DO lMasterDO in lDSItem.DOs)
                                {
                                    // When a DO has a direct member with the index but the key
                                    // does not match, the search moves on to the next DO without
                                    // looking at that DO's inner DOs.
                                    IEnumerable<DA> lFCDA = lMasterDO.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);
                                    if (lFCDA.Count() > 0)
                                    {
                                        lValue = lFCDA.ElementAt(0).SCLDetails;
                                        if (lSCLDetails == lValue) { tagFound = true; break; }
                                    }
                                    else if (lMasterDO.InnerDO.Count > 0)
                                    {
                                        foreach (DO lInnerDO in lMasterDO.InnerDO)
                                        {
                                            IEnumerable<DA> lFCDA1 = lInnerDO.DAs.Where(da => da.DADOIndex == _DA.DADOIndex);
                                            if (lFCDA1.Count() > 0)
                                            {
                                                lValue = lFCDA1.ElementAt(0).SCLDetails;
                                                if (lSCLDetails == lValue) { tagFound = true;  break; }
                                            }
                                        }
                                        if (tagFound) { break; }
                                    }
                                }
                            }
                        }
                    }
                    else { if (lSCLDetails == lValue) { tagFound = true; } }
                    if (tagFound)
                    {
                        // Values are lower-cased, so True and TRUE both become 1.
                        val = (objectValue.Object as DA).LiveValue.ToLower();
                        seriesUpdated = true;
                        if (val.Equals("false")) { val = "0"; }
                        else if (val.Equals("true")) { val = "1"; }
                        if ((objectValue.Object as DA).DataType == DA.DataTypes.CodedEnum)
                        {
                            // Coded enum values arrive as two-bit text, alone or after their
                            // number, with or without a space; all forms reduce to 0 to 3, so 1
                            // (01) and 01 both give 1.
                            if (val == "00" || val == "0(00)" || val == "0 (00)") { val = "0"; }
                            else if (val == "01" || val == "1(01)" || val == "1 (01)") { val = "1"; }
                            else if (val == "10" || val == "2(10)" || val == "2 (10)") { val = "2"; }
                            else if (val == "11" || val == "3(11)" || val == "3 (11)") { val = "3"; }
                        }
                    }
                }
                else if (objectValue.Object is LEAF && ser.Tag is LEAF && lSCLDetails == ((objectValue.Object as LEAF).SCLDetails == "" ? (objectValue.Object as LEAF)._fullLeafPath : (objectValue.Object as LEAF).SCLDetails))
                {
                    // Report leaves carry their value in DefaultValue and use the same boolean and
                    // coded enum mapping; here the type test is case-sensitive.
                    val = (objectValue.Object as LEAF).DefaultValue.ToLower();
                    seriesUpdated = true;
                    if (val.ToLower().Equals("false")) { val = "0"; }
                    else if (val.ToLower().Equals("true")) { val = "1"; }
                    if ((objectValue.Object as LEAF).IEC61850_Type.Contains("CODEDENUM"))
                    {
                        if (val == "00" || val == "0(00)" || val == "0 (00)") { val = "0"; }
                        else if (val == "01" || val == "1(01)" || val == "1 (01)") { val = "1"; }
                        else if (val == "10" || val == "2(10)" || val == "2 (10)") { val = "2"; }
                        else if (val == "11" || val == "3(11)" || val == "3 (11)") { val = "3"; }
                    }
                }
                if (seriesUpdated)
                {
                    // Empty text counts as 0, and any other text that double.Parse rejects throws.
                    // The three lists grow together, with true marking a received value rather
                    // than a filled one.
                    ser.yValues.Add(double.Parse(val.Length == 0 ? "0" : val));
                    ser.xValues.Add(time);
                    ser.orginalStatus.Add(true);
                }
            }
        }
        /// <summary>
        /// Ensures the series has a point at the given time by copying the nearest earlier value.
        /// An empty series gets the time with value 0, and a time after all others is appended with
        /// the last value. Otherwise fillTimeStamp inserts the time into xValues in order and the
        /// value before it is copied in; for x at 1 s and 3 s with y 5 and 7, time 2 s gives y 5,
        /// 5, 7.
        /// </summary>
        private void updateSeries(DSeries ser, DateTime time)
        {
            int index = -1;
            if (!isDateTimeContain(ser.xValues, time, ref index))
            {
                if (ser.xValues.Count == 0)
                {
                    ser.xValues.Add(time);
                    ser.yValues.Add(0);
                    ser.orginalStatus.Add(false);
                    return;
                }
                int lIndex = fillTimeStamp(ser.xValues, time);
                if (lIndex == -1)
                {
                    ser.yValues.Add(ser.yValues[ser.yValues.Count - 1]);
                    ser.xValues.Add(time);
                    ser.orginalStatus.Add(false);
                    return;
                }
                // At index 0 there is no earlier point, so the current first value is copied in
                // front of itself.
                ser.yValues.Insert(lIndex, ser.yValues[lIndex == 0 ? lIndex : lIndex - 1]);
                ser.orginalStatus.Insert(lIndex, false);
            }
        }
        /// <summary>
        /// Inserts the time into the ascending list and returns its index. It returns -1 without
        /// inserting when the time belongs after the last entry, equals an entry, or the list is
        /// empty. With 10:00:01 and 10:00:03, time 10:00:02 is inserted at 1 and 1 is returned.
        /// </summary>
        private int fillTimeStamp(List<DateTime> lTimeStamp, DateTime lDateTime)
        {
            int index = -1;
            try
            {
                if (lTimeStamp.Count == 1)
                {
                    if (lTimeStamp[0].Ticks > lDateTime.Ticks)
                    {
                        lTimeStamp.Insert(0, lDateTime);
                        index = 0;
                    }
                    else
                    {
                        index = -1;
                    }
                }
                else
                {
                    for (int i = 0; i < lTimeStamp.Count - 1; i++)
                    {
                        // The first-element test repeats on each pass but can only succeed on the
                        // first, which places an earlier time at the front.
                        if (lTimeStamp[0].Ticks > lDateTime.Ticks)
                        {
                            lTimeStamp.Insert(0, lDateTime);
                            index = 0;
                            break;
                        }
                        else
                            if (lTimeStamp[i].Ticks < lDateTime.Ticks)
                            {
                                if (lTimeStamp[i + 1].Ticks > lDateTime.Ticks)
                                {
                                    lTimeStamp.Insert(i + 1, lDateTime);
                                    index = i + 1;
                                    break;
                                }
                            }
                    }
                }
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
            return index;
        }

        /// <summary>
        /// Linear search for an entry with exactly the same ticks. On a hit it stores the first
        /// matching index in intex and returns true; otherwise intex keeps its value and the result
        /// is false.
        /// </summary>
        private bool isDateTimeContain(List<DateTime> list, DateTime dttime, ref int intex)
        {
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
        #endregion

        /// <summary>
        /// This builds one ComTradeItem per distinct recorded time, in time order. Each channel
        /// gives its latest value at or before that time, or 0 before its first value.
        /// </summary>
        public List<ComTradeItem> getComtradeDataList()
        {
            // The buffer is rebuilt from scratch on each call.
            _GlobalVars.m_ComTradeLogBuffer.Clear();
            DateTime lDataTime = System.DateTime.Now;
            List<float> lDataList = null;
            List<float> lBooleanList = null;
            List<DSeries> serChecked = new List<DSeries>();
            serChecked.Clear();
            // Row columns follow the order of the series in the chart, split into the analog list
            // and the boolean list.
            foreach (DSeries ser in chart.Series)
            {
                // This guards against the same series object being counted twice.
                if (!serChecked.Contains(ser))
                {
                    serChecked.Add(ser);
                }
            }
            // lNext holds, per series, the count of its points at or before the row's time, so
            // lNext - 1 is the index of its latest value.
            List<DateTime> lTimes = serChecked.SelectMany(s => s.xValues).Distinct().OrderBy(t => t).ToList();
            // Every recorded time of any series becomes one row, in ascending order with
            // duplicates merged.
            int[] lNext = new int[serChecked.Count];
            for (int j = 0; j < lTimes.Count; j++)
            {
                lDataList = new List<float>();
                lBooleanList = new List<float>();
                lDataTime = lTimes[j];
                // Each pointer only moves forward, so this relies on each series' xValues being
                // ascending. For a series with points at 1 s and 3 s, rows at 1 s, 2 s and 3 s
                // give counts 1, 1 and 2, hence values y0, y0 and y1; a series with no point yet
                // gives 0.
                for (int k = 0; k < serChecked.Count; k++) { while (lNext[k] < serChecked[k].xValues.Count && serChecked[k].xValues[lNext[k]] <= lDataTime) { lNext[k]++; } }
                foreach (DSeries ser in serChecked)
                {
                    int p = lNext[serChecked.IndexOf(ser)] - 1;
                    if (ser.Tag is DA)
                    {
                        // Every non-boolean GOOSE type, coded enums included, is an analog
                        // channel; coded enums get a [ce] suffix on the name.
                        if (!(ser.Tag as DA).DataType.ToString().ToUpper().Contains("BOOL"))
                        {
                            string lSCLDetails = (ser.Tag as DA).SCLDetails;
                            if (lSCLDetails == "") { lSCLDetails = (ser.Tag as DA).ControlBlockRef + (ser.Tag as DA).DatasetRef + (ser.Tag as DA).DADOIndex; }
                            string tagName = "";
                            if ((ser.Tag as DA).DataType.ToString().ToUpper().Contains("CODEDENUM")) { tagName = lSCLDetails + "-Goo[ce]"; }
                            else { tagName = lSCLDetails + "-Goo"; }
                            if (!analogSeriesList.Contains(tagName))
                            {
                                // A GOOSE name is listed only when findConfigInfo finds the DA
                                // marked in the display list, but its value column is added
                                // regardless.
                                if (findConfigInfo(ser.Tag as DA)) { analogSeriesList.Add(tagName); }
                            }
                            if (p >= 0)
                            {
                                lDataList.Add((float)ser.yValues[p]);
                            }
                            else
                            {
                                lDataList.Add(0);
                            }
                        }
                        else if ((ser.Tag as DA).DataType.ToString().ToUpper().Contains("BOOL"))
                        {
                            string lSCLDetails = (ser.Tag as DA).SCLDetails;
                            if (lSCLDetails == "") { lSCLDetails = (ser.Tag as DA).ControlBlockRef + (ser.Tag as DA).DatasetRef + (ser.Tag as DA).DADOIndex; }
                            string tagName = lSCLDetails + "-Goo";
                            if (!digitalSeriesList.Contains(tagName))
                            {
                                if (findConfigInfo(ser.Tag as DA)) { digitalSeriesList.Add(tagName); }
                            }
                            if (p >= 0) { lBooleanList.Add((float)ser.yValues[p]); }
                            else { lBooleanList.Add(0); }
                        }
                    }
                    else if (ser.Tag is LEAF)
                    {
                        string lSCLDetails = (ser.Tag as LEAF).SCLDetails;
                        if (lSCLDetails == "") { lSCLDetails = (ser.Tag as LEAF)._fullLeafPath; }
                        if (!(ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("BOOL"))
                        {
                            string tagName = "";
                            if ((ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("CODEDENUM")) { tagName = lSCLDetails + "-Rpt[ce]"; }
                            else { tagName = lSCLDetails + "-Rpt"; }
                            // Report channel names are listed without that check, with -Rpt or
                            // -Rpt[ce] after the key.
                            if (!analogSeriesList.Contains(tagName)) { analogSeriesList.Add(tagName); }
                            if (p >= 0)
                            {
                                lDataList.Add((float)ser.yValues[p]);
                            }
                            else
                            {
                                lDataList.Add(0);
                            }
                        }
                        else if ((ser.Tag as LEAF).IEC61850_Type.ToUpper().Contains("BOOL"))
                        {
                            // For a key LD0/MMXU1.MX.Op, the boolean name is LD0/MMXU1.MX.Op-Rpt.
                            if (!digitalSeriesList.Contains(lSCLDetails + "-Rpt")) { digitalSeriesList.Add(lSCLDetails + "-Rpt"); }
                            if (p >= 0) { lBooleanList.Add((float)ser.yValues[p]); }
                            else { lBooleanList.Add(0); }
                        }
                    }
                }
                // Each row holds its analog values and then its boolean values, stamped with the
                // row time.
                ComTradeItem lObj = new ComTradeItem(lDataList, lBooleanList);
                lObj.RecDateTime = lDataTime;
                _GlobalVars.m_ComTradeLogBuffer.Add(lObj);
            }
            // Returns the global buffer itself, which generateComtradeFile then reads.
            return _GlobalVars.m_ComTradeLogBuffer;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The timer is created without the components container, so it is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a three-row table holds the item grid, the add and remove buttons, and
        /// the settings panel. Defaults set here matter to the logic: source time is selected, the
        /// period runs 1 to 30 minutes at 10, and the sample interval 5 to 300 ms at 50. The
        /// ComFEDE checkbox, combo and button, the value-change checkbox, the interval panel and
        /// the line frequency controls start hidden, and nothing in this class shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComTradeConfig));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.trvLeaves = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.grdLeaves = new CustomGrid();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.btnRemoveItems = new GlassButton();
            this.btnAddItems = new GlassButton();
            this.label2 = new Label();
            this.cntxtmnuItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToWatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFull = new System.Windows.Forms.Panel();
            this.pnlLogOpt = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.numTxtInterval = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.ckbLogOnValChange = new System.Windows.Forms.CheckBox();
            this.panelConfiguration = new Panel();
            this.panelSub2 = new System.Windows.Forms.Panel();
            this.chkBoxComFEDE = new System.Windows.Forms.CheckBox();
            this.lblSelectFileName = new System.Windows.Forms.Label();
            this.cmbComFEDE = new System.Windows.Forms.ComboBox();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new GlassButton();
            this.btnComFEDEConfig = new GlassButton();
            this.btnStartLog = new GlassButton();
            this.chkIntegrity = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelSub1 = new System.Windows.Forms.Panel();
            this.gBoxTimeStamp = new System.Windows.Forms.GroupBox();
            this.rBtnArrivalTime = new System.Windows.Forms.RadioButton();
            this.rBtnTimeStamp = new System.Windows.Forms.RadioButton();
            this.numericUpDwnLinFreq = new System.Windows.Forms.NumericUpDown();
            this.lblLineFreq = new System.Windows.Forms.Label();
            this.numTxtPeriod = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gBoxPanel = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTimeEllapse = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Full = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_Panel = new System.Windows.Forms.GroupBox();
            this.btnRemoveAll = new GlassButton();
            this.btnAddItem = new GlassButton();
            this.dataGridView_DataItem = new System.Windows.Forms.DataGridView();
            this.clmDataItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDataSetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEdit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaves)).BeginInit();
            this.panel1.SuspendLayout();
            this.cntxtmnuItems.SuspendLayout();
            this.panelFull.SuspendLayout();
            this.pnlLogOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTxtInterval)).BeginInit();
            this.panelConfiguration.SuspendLayout();
            this.panelSub2.SuspendLayout();
            this.panelSub1.SuspendLayout();
            this.gBoxTimeStamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDwnLinFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxtPeriod)).BeginInit();
            this.gBoxPanel.SuspendLayout();
            this.tableLayoutPanel_Full.SuspendLayout();
            this.groupBox_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DataItem)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Location = new System.Drawing.Point(599, 9);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Panel1.Controls.Add(this.trvLeaves);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Panel2.Controls.Add(this.grdLeaves);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new System.Drawing.Size(280, 524);
            this.splitContainer1.SplitterDistance = 58;
            this.splitContainer1.TabIndex = 0;
            // 
            // trvLeaves
            // 
            this.trvLeaves.BackColor = System.Drawing.Color.White;
            this.trvLeaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvLeaves.FullRowSelect = true;
            this.trvLeaves.HideSelection = false;
            this.trvLeaves.ImageIndex = 10;
            this.trvLeaves.ImageList = this.imageList2;
            this.trvLeaves.ItemHeight = 18;
            this.trvLeaves.Location = new System.Drawing.Point(0, 0);
            this.trvLeaves.Name = "trvLeaves";
            this.trvLeaves.SelectedImageIndex = 10;
            this.trvLeaves.Size = new System.Drawing.Size(58, 524);
            this.trvLeaves.TabIndex = 0;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "LD BASIC 2.png");
            this.imageList2.Images.SetKeyName(1, "IED1.png");
            this.imageList2.Images.SetKeyName(2, "LD BASIC 24.png");
            this.imageList2.Images.SetKeyName(3, "IED2.png");
            this.imageList2.Images.SetKeyName(4, "IED3.png");
            this.imageList2.Images.SetKeyName(5, "DS.png");
            this.imageList2.Images.SetKeyName(6, "DS4.png");
            this.imageList2.Images.SetKeyName(7, "LD BASIC 244.png");
            this.imageList2.Images.SetKeyName(8, "1273741634_node-select-all.png");
            this.imageList2.Images.SetKeyName(9, "1273741601_node-select-previous.png");
            this.imageList2.Images.SetKeyName(10, "1273741707_node-insert.png");
            this.imageList2.Images.SetKeyName(11, "DO_RED.png");
            this.imageList2.Images.SetKeyName(12, "DS_RED.png");
            this.imageList2.Images.SetKeyName(13, "BRCB_blue1.png");
            this.imageList2.Images.SetKeyName(14, "URCB_blue1.png");
            this.imageList2.Images.SetKeyName(15, "DO_blue.png");
            this.imageList2.Images.SetKeyName(16, "DS_blue1.png");
            this.imageList2.Images.SetKeyName(17, "LNblue.png");
            // 
            // grdLeaves
            // 
            this.grdLeaves.AllowUserToAddRows = false;
            this.grdLeaves.AllowUserToDeleteRows = false;
            this.grdLeaves.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.grdLeaves.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdLeaves.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdLeaves.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdLeaves.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdLeaves.ColumnHeadersHeight = 36;
            this.grdLeaves.ColumnHeaderTextColor = System.Drawing.Color.White;
            this.grdLeaves.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.grdLeaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLeaves.EnableHeadersVisualStyles = false;
            this.grdLeaves.GridColor = System.Drawing.Color.WhiteSmoke;
            this.grdLeaves.GridHeaderColorBottom = System.Drawing.Color.AliceBlue;
            this.grdLeaves.GridHeaderColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.grdLeaves.Location = new System.Drawing.Point(37, 41);
            this.grdLeaves.Margin = new System.Windows.Forms.Padding(0);
            this.grdLeaves.Name = "grdLeaves";
            this.grdLeaves.RowHeadersVisible = false;
            this.grdLeaves.RowTemplate.Height = 20;
            this.grdLeaves.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdLeaves.Size = new System.Drawing.Size(181, 483);
            this.grdLeaves.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Path";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column1.Width = 250;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Type";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column2.Width = 140;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Value";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Column3.Visible = false;
            this.Column3.Width = 120;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.BorderWidth = 50;
            this.panel1.Controls.Add(this.btnRemoveItems);
            this.panel1.Controls.Add(this.btnAddItems);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.GradientAngle = 90F;
            this.panel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.panel1.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.panel1.Size = new System.Drawing.Size(37, 483);
            this.panel1.TabIndex = 4;
            this.panel1.Use3DBorder = false;
            // 
            // btnRemoveItems
            // 
            this.btnRemoveItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRemoveItems.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveItems.DropDownColor = System.Drawing.Color.Black;
            this.btnRemoveItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveItems.HasDropDown = false;
            this.btnRemoveItems.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnRemoveItems.HotShineColor = System.Drawing.Color.White;
            this.btnRemoveItems.InnerBorderColor = System.Drawing.Color.Black;
            this.btnRemoveItems.Location = new System.Drawing.Point(2, 244);
            this.btnRemoveItems.Name = "btnRemoveItems";
            this.btnRemoveItems.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnRemoveItems.OuterBorderColor = System.Drawing.Color.White;
            this.btnRemoveItems.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnRemoveItems.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnRemoveItems.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnRemoveItems.Size = new System.Drawing.Size(34, 32);
            this.btnRemoveItems.TabIndex = 2;
            this.btnRemoveItems.Text = "<<";
            this.btnRemoveItems.UseVisualStyleBackColor = false;
            // 
            // btnAddItems
            // 
            this.btnAddItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddItems.BackColor = System.Drawing.Color.Transparent;
            this.btnAddItems.DropDownColor = System.Drawing.Color.Black;
            this.btnAddItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddItems.HasDropDown = false;
            this.btnAddItems.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnAddItems.HotShineColor = System.Drawing.Color.White;
            this.btnAddItems.InnerBorderColor = System.Drawing.Color.Black;
            this.btnAddItems.Location = new System.Drawing.Point(2, 206);
            this.btnAddItems.Name = "btnAddItems";
            this.btnAddItems.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnAddItems.OuterBorderColor = System.Drawing.Color.White;
            this.btnAddItems.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnAddItems.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnAddItems.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnAddItems.Size = new System.Drawing.Size(34, 32);
            this.btnAddItems.TabIndex = 1;
            this.btnAddItems.Text = ">>";
            this.btnAddItems.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.AliceBlue;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.GradientAngle = 90F;
            this.label2.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label2.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(218, 41);
            this.label2.TabIndex = 4;
            this.label2.Text = "Selected items";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cntxtmnuItems
            // 
            this.cntxtmnuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToWatchToolStripMenuItem});
            this.cntxtmnuItems.Name = "cntxtmnuItems";
            this.cntxtmnuItems.Size = new System.Drawing.Size(146, 26);
            // 
            // addToWatchToolStripMenuItem
            // 
            this.addToWatchToolStripMenuItem.Name = "addToWatchToolStripMenuItem";
            this.addToWatchToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.addToWatchToolStripMenuItem.Text = "Add to watch";
            // 
            // panelFull
            // 
            this.panelFull.Controls.Add(this.pnlLogOpt);
            this.panelFull.Controls.Add(this.ckbLogOnValChange);
            this.panelFull.Controls.Add(this.panelConfiguration);
            this.panelFull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFull.Location = new System.Drawing.Point(3, 388);
            this.panelFull.Name = "panelFull";
            this.panelFull.Size = new System.Drawing.Size(873, 129);
            this.panelFull.TabIndex = 3;
            // 
            // pnlLogOpt
            // 
            this.pnlLogOpt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogOpt.Controls.Add(this.label6);
            this.pnlLogOpt.Controls.Add(this.numTxtInterval);
            this.pnlLogOpt.Controls.Add(this.label7);
            this.pnlLogOpt.Location = new System.Drawing.Point(430, 159);
            this.pnlLogOpt.Name = "pnlLogOpt";
            this.pnlLogOpt.Size = new System.Drawing.Size(163, 28);
            this.pnlLogOpt.TabIndex = 7;
            this.pnlLogOpt.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 139);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Log every";
            this.label6.Visible = false;
            // 
            // numTxtInterval
            // 
            this.numTxtInterval.Location = new System.Drawing.Point(69, 5);
            this.numTxtInterval.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numTxtInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTxtInterval.Name = "numTxtInterval";
            this.numTxtInterval.Size = new System.Drawing.Size(58, 20);
            this.numTxtInterval.TabIndex = 3;
            this.numTxtInterval.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(126, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "(ms)";
            // 
            // ckbLogOnValChange
            // 
            this.ckbLogOnValChange.AutoSize = true;
            this.ckbLogOnValChange.BackColor = System.Drawing.Color.Transparent;
            this.ckbLogOnValChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbLogOnValChange.Location = new System.Drawing.Point(270, 165);
            this.ckbLogOnValChange.Name = "ckbLogOnValChange";
            this.ckbLogOnValChange.Size = new System.Drawing.Size(147, 17);
            this.ckbLogOnValChange.TabIndex = 6;
            this.ckbLogOnValChange.Text = "Log on Value change";
            this.ckbLogOnValChange.UseVisualStyleBackColor = false;
            this.ckbLogOnValChange.Visible = false;
            // 
            // panelConfiguration
            // 
            this.panelConfiguration.AutoScroll = true;
            this.panelConfiguration.BackColor = System.Drawing.Color.AliceBlue;
            this.panelConfiguration.BorderWidth = 50;
            this.panelConfiguration.Controls.Add(this.panelSub2);
            this.panelConfiguration.Controls.Add(this.panelSub1);
            this.panelConfiguration.Controls.Add(this.lblTimeEllapse);
            this.panelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelConfiguration.GradientAngle = 90F;
            this.panelConfiguration.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panelConfiguration.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.panelConfiguration.Location = new System.Drawing.Point(0, 0);
            this.panelConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.panelConfiguration.Name = "panelConfiguration";
            this.panelConfiguration.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.panelConfiguration.Size = new System.Drawing.Size(873, 129);
            this.panelConfiguration.TabIndex = 5;
            this.panelConfiguration.Use3DBorder = false;
            // 
            // panelSub2
            // 
            this.panelSub2.AutoSize = true;
            this.panelSub2.BackColor = System.Drawing.Color.Transparent;
            this.panelSub2.Controls.Add(this.chkBoxComFEDE);
            this.panelSub2.Controls.Add(this.lblSelectFileName);
            this.panelSub2.Controls.Add(this.cmbComFEDE);
            this.panelSub2.Controls.Add(this.txtFileName);
            this.panelSub2.Controls.Add(this.btnBrowse);
            this.panelSub2.Controls.Add(this.btnComFEDEConfig);
            this.panelSub2.Controls.Add(this.btnStartLog);
            this.panelSub2.Controls.Add(this.chkIntegrity);
            this.panelSub2.Controls.Add(this.groupBox1);
            this.panelSub2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSub2.Location = new System.Drawing.Point(373, 0);
            this.panelSub2.Name = "panelSub2";
            this.panelSub2.Size = new System.Drawing.Size(500, 129);
            this.panelSub2.TabIndex = 75;
            // 
            // chkBoxComFEDE
            // 
            this.chkBoxComFEDE.AutoSize = true;
            this.chkBoxComFEDE.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxComFEDE.Location = new System.Drawing.Point(2, 18);
            this.chkBoxComFEDE.Name = "chkBoxComFEDE";
            this.chkBoxComFEDE.Size = new System.Drawing.Size(162, 17);
            this.chkBoxComFEDE.TabIndex = 72;
            this.chkBoxComFEDE.Text = "Generate ComFEDE File";
            this.chkBoxComFEDE.UseVisualStyleBackColor = false;
            this.chkBoxComFEDE.Visible = false;
            this.chkBoxComFEDE.CheckedChanged += new System.EventHandler(this.chkBoxComFEDE_CheckedChanged);
            // 
            // lblSelectFileName
            // 
            this.lblSelectFileName.AutoSize = true;
            this.lblSelectFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectFileName.Location = new System.Drawing.Point(4, 69);
            this.lblSelectFileName.Name = "lblSelectFileName";
            this.lblSelectFileName.Size = new System.Drawing.Size(82, 13);
            this.lblSelectFileName.TabIndex = 2;
            this.lblSelectFileName.Text = "Select file name";
            // 
            // cmbComFEDE
            // 
            this.cmbComFEDE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComFEDE.Enabled = false;
            this.cmbComFEDE.FormattingEnabled = true;
            this.cmbComFEDE.Location = new System.Drawing.Point(165, 15);
            this.cmbComFEDE.Name = "cmbComFEDE";
            this.cmbComFEDE.Size = new System.Drawing.Size(162, 21);
            this.cmbComFEDE.TabIndex = 73;
            this.cmbComFEDE.Visible = false;
            // 
            // txtFileName
            // 
            this.txtFileName.BackColor = System.Drawing.Color.White;
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileName.Location = new System.Drawing.Point(92, 66);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(374, 20);
            this.txtFileName.TabIndex = 5;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.DropDownColor = System.Drawing.Color.Black;
            this.btnBrowse.HasDropDown = false;
            this.btnBrowse.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnBrowse.HotShineColor = System.Drawing.Color.White;
            this.btnBrowse.InnerBorderColor = System.Drawing.Color.Black;
            this.btnBrowse.Location = new System.Drawing.Point(468, 62);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnBrowse.OuterBorderColor = System.Drawing.Color.White;
            this.btnBrowse.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnBrowse.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnBrowse.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnBrowse.Size = new System.Drawing.Size(26, 26);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "::";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnComFEDEConfig
            // 
            this.btnComFEDEConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnComFEDEConfig.DropDownColor = System.Drawing.Color.Black;
            this.btnComFEDEConfig.Enabled = false;
            this.btnComFEDEConfig.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComFEDEConfig.HasDropDown = false;
            this.btnComFEDEConfig.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnComFEDEConfig.HotShineColor = System.Drawing.Color.White;
            this.btnComFEDEConfig.InnerBorderColor = System.Drawing.Color.Black;
            this.btnComFEDEConfig.Location = new System.Drawing.Point(329, 12);
            this.btnComFEDEConfig.Name = "btnComFEDEConfig";
            this.btnComFEDEConfig.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnComFEDEConfig.OuterBorderColor = System.Drawing.Color.White;
            this.btnComFEDEConfig.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnComFEDEConfig.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnComFEDEConfig.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnComFEDEConfig.Size = new System.Drawing.Size(168, 28);
            this.btnComFEDEConfig.TabIndex = 71;
            this.btnComFEDEConfig.Text = "ComFEDE Configuration";
            this.btnComFEDEConfig.UseVisualStyleBackColor = false;
            this.btnComFEDEConfig.Visible = false;
            this.btnComFEDEConfig.Click += new System.EventHandler(this.btnComFEDEConfig_Click);
            // 
            // btnStartLog
            // 
            this.btnStartLog.BackColor = System.Drawing.Color.Transparent;
            this.btnStartLog.DropDownColor = System.Drawing.Color.Black;
            this.btnStartLog.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartLog.HasDropDown = false;
            this.btnStartLog.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnStartLog.HotShineColor = System.Drawing.Color.White;
            this.btnStartLog.InnerBorderColor = System.Drawing.Color.Black;
            this.btnStartLog.Location = new System.Drawing.Point(346, 93);
            this.btnStartLog.Name = "btnStartLog";
            this.btnStartLog.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnStartLog.OuterBorderColor = System.Drawing.Color.White;
            this.btnStartLog.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnStartLog.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnStartLog.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnStartLog.Size = new System.Drawing.Size(148, 28);
            this.btnStartLog.TabIndex = 7;
            this.btnStartLog.Text = "Start Log";
            this.btnStartLog.UseVisualStyleBackColor = false;
            this.btnStartLog.Click += new System.EventHandler(this.btnStartLog_Click);
            // 
            // chkIntegrity
            // 
            this.chkIntegrity.AutoSize = true;
            this.chkIntegrity.BackColor = System.Drawing.Color.Transparent;
            this.chkIntegrity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIntegrity.Location = new System.Drawing.Point(4, 45);
            this.chkIntegrity.Name = "chkIntegrity";
            this.chkIntegrity.Size = new System.Drawing.Size(162, 17);
            this.chkIntegrity.TabIndex = 67;
            this.chkIntegrity.Text = "Include GOOSE retransmission";
            this.chkIntegrity.UseVisualStyleBackColor = false;
            this.chkIntegrity.CheckedChanged += new System.EventHandler(this.chkIntegrity_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(0, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(497, 96);
            this.groupBox1.TabIndex = 74;
            this.groupBox1.TabStop = false;
            // 
            // panelSub1
            // 
            this.panelSub1.AutoSize = true;
            this.panelSub1.BackColor = System.Drawing.Color.Transparent;
            this.panelSub1.Controls.Add(this.gBoxTimeStamp);
            this.panelSub1.Controls.Add(this.numericUpDwnLinFreq);
            this.panelSub1.Controls.Add(this.lblLineFreq);
            this.panelSub1.Controls.Add(this.numTxtPeriod);
            this.panelSub1.Controls.Add(this.label4);
            this.panelSub1.Controls.Add(this.lblStatus);
            this.panelSub1.Controls.Add(this.label3);
            this.panelSub1.Controls.Add(this.gBoxPanel);
            this.panelSub1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSub1.Location = new System.Drawing.Point(0, 0);
            this.panelSub1.Name = "panelSub1";
            this.panelSub1.Size = new System.Drawing.Size(370, 129);
            this.panelSub1.TabIndex = 74;
            // 
            // gBoxTimeStamp
            // 
            this.gBoxTimeStamp.Controls.Add(this.rBtnArrivalTime);
            this.gBoxTimeStamp.Controls.Add(this.rBtnTimeStamp);
            this.gBoxTimeStamp.Location = new System.Drawing.Point(6, 39);
            this.gBoxTimeStamp.Name = "gBoxTimeStamp";
            this.gBoxTimeStamp.Size = new System.Drawing.Size(200, 50);
            this.gBoxTimeStamp.TabIndex = 80;
            this.gBoxTimeStamp.TabStop = false;
            this.gBoxTimeStamp.Text = "Time Stamp";
            // 
            // rBtnArrivalTime
            // 
            this.rBtnArrivalTime.AutoSize = true;
            this.rBtnArrivalTime.BackColor = System.Drawing.Color.Transparent;
            this.rBtnArrivalTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rBtnArrivalTime.Location = new System.Drawing.Point(108, 22);
            this.rBtnArrivalTime.Name = "rBtnArrivalTime";
            this.rBtnArrivalTime.Size = new System.Drawing.Size(80, 17);
            this.rBtnArrivalTime.TabIndex = 78;
            this.rBtnArrivalTime.Text = "Arrival Time";
            this.rBtnArrivalTime.UseVisualStyleBackColor = false;
            // 
            // rBtnTimeStamp
            // 
            this.rBtnTimeStamp.AutoSize = true;
            this.rBtnTimeStamp.BackColor = System.Drawing.Color.Transparent;
            this.rBtnTimeStamp.Checked = true;
            this.rBtnTimeStamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rBtnTimeStamp.Location = new System.Drawing.Point(16, 22);
            this.rBtnTimeStamp.Name = "rBtnTimeStamp";
            this.rBtnTimeStamp.Size = new System.Drawing.Size(85, 17);
            this.rBtnTimeStamp.TabIndex = 77;
            this.rBtnTimeStamp.TabStop = true;
            this.rBtnTimeStamp.Text = "Source Time";
            this.rBtnTimeStamp.UseVisualStyleBackColor = false;
            // 
            // numericUpDwnLinFreq
            // 
            this.numericUpDwnLinFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDwnLinFreq.Location = new System.Drawing.Point(286, 12);
            this.numericUpDwnLinFreq.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDwnLinFreq.Name = "numericUpDwnLinFreq";
            this.numericUpDwnLinFreq.Size = new System.Drawing.Size(36, 20);
            this.numericUpDwnLinFreq.TabIndex = 76;
            this.numericUpDwnLinFreq.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDwnLinFreq.Visible = false;
            // 
            // lblLineFreq
            // 
            this.lblLineFreq.AutoSize = true;
            this.lblLineFreq.BackColor = System.Drawing.Color.Transparent;
            this.lblLineFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLineFreq.Location = new System.Drawing.Point(203, 16);
            this.lblLineFreq.Name = "lblLineFreq";
            this.lblLineFreq.Size = new System.Drawing.Size(80, 13);
            this.lblLineFreq.TabIndex = 75;
            this.lblLineFreq.Text = "Line Frequency";
            this.lblLineFreq.Visible = false;
            // 
            // numTxtPeriod
            // 
            this.numTxtPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numTxtPeriod.Location = new System.Drawing.Point(112, 12);
            this.numTxtPeriod.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numTxtPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTxtPeriod.Name = "numTxtPeriod";
            this.numTxtPeriod.Size = new System.Drawing.Size(51, 20);
            this.numTxtPeriod.TabIndex = 74;
            this.numTxtPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTxtPeriod.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(164, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 71;
            this.label4.Text = "( min )";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(6, 103);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(121, 13);
            this.lblStatus.TabIndex = 72;
            this.lblStatus.Text = "Logging not started ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 73;
            this.label3.Text = "Stop logging after";
            // 
            // gBoxPanel
            // 
            this.gBoxPanel.Controls.Add(this.label1);
            this.gBoxPanel.Location = new System.Drawing.Point(4, 0);
            this.gBoxPanel.Name = "gBoxPanel";
            this.gBoxPanel.Size = new System.Drawing.Size(363, 96);
            this.gBoxPanel.TabIndex = 81;
            this.gBoxPanel.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(321, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "( Hz )";
            this.label1.Visible = false;
            // 
            // lblTimeEllapse
            // 
            this.lblTimeEllapse.AutoSize = true;
            this.lblTimeEllapse.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeEllapse.Location = new System.Drawing.Point(172, 97);
            this.lblTimeEllapse.Name = "lblTimeEllapse";
            this.lblTimeEllapse.Size = new System.Drawing.Size(0, 13);
            this.lblTimeEllapse.TabIndex = 2;
            // 
            // tableLayoutPanel_Full
            // 
            this.tableLayoutPanel_Full.ColumnCount = 1;
            this.tableLayoutPanel_Full.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Full.Controls.Add(this.panelFull, 0, 2);
            this.tableLayoutPanel_Full.Controls.Add(this.groupBox_Panel, 0, 1);
            this.tableLayoutPanel_Full.Controls.Add(this.dataGridView_DataItem, 0, 0);
            this.tableLayoutPanel_Full.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Full.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Full.Name = "tableLayoutPanel_Full";
            this.tableLayoutPanel_Full.RowCount = 3;
            this.tableLayoutPanel_Full.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.67742F));
            this.tableLayoutPanel_Full.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.32258F));
            this.tableLayoutPanel_Full.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanel_Full.Size = new System.Drawing.Size(879, 520);
            this.tableLayoutPanel_Full.TabIndex = 4;
            // 
            // groupBox_Panel
            // 
            this.groupBox_Panel.AutoSize = true;
            this.groupBox_Panel.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_Panel.Controls.Add(this.btnRemoveAll);
            this.groupBox_Panel.Controls.Add(this.btnAddItem);
            this.groupBox_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Panel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Panel.Location = new System.Drawing.Point(3, 329);
            this.groupBox_Panel.Name = "groupBox_Panel";
            this.groupBox_Panel.Size = new System.Drawing.Size(873, 53);
            this.groupBox_Panel.TabIndex = 4;
            this.groupBox_Panel.TabStop = false;
            this.groupBox_Panel.Text = "Choose Data Item";
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveAll.DropDownColor = System.Drawing.Color.Black;
            this.btnRemoveAll.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveAll.HasDropDown = false;
            this.btnRemoveAll.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnRemoveAll.HotShineColor = System.Drawing.Color.White;
            this.btnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAll.Image")));
            this.btnRemoveAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveAll.InnerBorderColor = System.Drawing.Color.Black;
            this.btnRemoveAll.Location = new System.Drawing.Point(154, 18);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnRemoveAll.OuterBorderColor = System.Drawing.Color.White;
            this.btnRemoveAll.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnRemoveAll.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnRemoveAll.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnRemoveAll.Size = new System.Drawing.Size(146, 28);
            this.btnRemoveAll.TabIndex = 11;
            this.btnRemoveAll.Text = "Remove All";
            this.btnRemoveAll.UseVisualStyleBackColor = false;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddItem
            // 
            this.btnAddItem.BackColor = System.Drawing.Color.Transparent;
            this.btnAddItem.DropDownColor = System.Drawing.Color.Black;
            this.btnAddItem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddItem.HasDropDown = false;
            this.btnAddItem.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnAddItem.HotShineColor = System.Drawing.Color.White;
            this.btnAddItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddItem.Image")));
            this.btnAddItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddItem.InnerBorderColor = System.Drawing.Color.Black;
            this.btnAddItem.Location = new System.Drawing.Point(4, 17);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnAddItem.OuterBorderColor = System.Drawing.Color.White;
            this.btnAddItem.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnAddItem.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnAddItem.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnAddItem.Size = new System.Drawing.Size(146, 28);
            this.btnAddItem.TabIndex = 10;
            this.btnAddItem.Text = "Add Data Item";
            this.btnAddItem.UseVisualStyleBackColor = false;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // dataGridView_DataItem
            // 
            this.dataGridView_DataItem.AllowUserToAddRows = false;
            this.dataGridView_DataItem.AllowUserToDeleteRows = false;
            this.dataGridView_DataItem.BackgroundColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_DataItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_DataItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_DataItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmDataItem,
            this.clmDataType,
            this.clmDataSetName,
            this.clmType,
            this.clmEdit});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_DataItem.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_DataItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_DataItem.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_DataItem.Name = "dataGridView_DataItem";
            this.dataGridView_DataItem.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_DataItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_DataItem.RowHeadersVisible = false;
            this.dataGridView_DataItem.Size = new System.Drawing.Size(873, 320);
            this.dataGridView_DataItem.TabIndex = 5;
            this.dataGridView_DataItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_DataItem_CellContentClick);
            // 
            // clmDataItem
            // 
            this.clmDataItem.HeaderText = "DataItem";
            this.clmDataItem.Name = "clmDataItem";
            this.clmDataItem.ReadOnly = true;
            this.clmDataItem.Width = 600;
            // 
            // clmDataType
            // 
            this.clmDataType.HeaderText = "DataType";
            this.clmDataType.Name = "clmDataType";
            this.clmDataType.ReadOnly = true;
            this.clmDataType.Visible = false;
            this.clmDataType.Width = 200;
            // 
            // clmDataSetName
            // 
            this.clmDataSetName.HeaderText = "Dataset Name";
            this.clmDataSetName.Name = "clmDataSetName";
            this.clmDataSetName.ReadOnly = true;
            this.clmDataSetName.Width = 400;
            // 
            // clmType
            // 
            this.clmType.HeaderText = "Type";
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            this.clmType.Width = 200;
            // 
            // clmEdit
            // 
            this.clmEdit.HeaderText = "Delete";
            this.clmEdit.Name = "clmEdit";
            this.clmEdit.ReadOnly = true;
            // 
            // frmComTradeConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(879, 520);
            this.Controls.Add(this.tableLayoutPanel_Full);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmComTradeConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comtrade Config";
            this.Load += new System.EventHandler(this.frmComTradeConfig_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaves)).EndInit();
            this.panel1.ResumeLayout(false);
            this.cntxtmnuItems.ResumeLayout(false);
            this.panelFull.ResumeLayout(false);
            this.panelFull.PerformLayout();
            this.pnlLogOpt.ResumeLayout(false);
            this.pnlLogOpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTxtInterval)).EndInit();
            this.panelConfiguration.ResumeLayout(false);
            this.panelConfiguration.PerformLayout();
            this.panelSub2.ResumeLayout(false);
            this.panelSub2.PerformLayout();
            this.panelSub1.ResumeLayout(false);
            this.panelSub1.PerformLayout();
            this.gBoxTimeStamp.ResumeLayout(false);
            this.gBoxTimeStamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDwnLinFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxtPeriod)).EndInit();
            this.gBoxPanel.ResumeLayout(false);
            this.gBoxPanel.PerformLayout();
            this.tableLayoutPanel_Full.ResumeLayout(false);
            this.tableLayoutPanel_Full.PerformLayout();
            this.groupBox_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DataItem)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView trvLeaves;
        /// <summary>
        /// Three-column grid; SetCultureInfo localizes the headers of the first two columns.
        /// </summary>
        private CustomGrid grdLeaves;
        private System.Windows.Forms.ContextMenuStrip cntxtmnuItems;
        private System.Windows.Forms.ToolStripMenuItem addToWatchToolStripMenuItem;
        private Label label2;
        private System.Windows.Forms.ImageList imageList2;
        private Panel panel1;
        private Panel panelConfiguration;
        /// <summary>
        /// Shows the elapsed time while logging, updated on each tick.
        /// </summary>
        private System.Windows.Forms.Label lblTimeEllapse;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        /// <summary>
        /// Read-only path box, set only through btnBrowse_Click and cleared when the ComFEDE mode
        /// changes; StartLogging refuses to start while it is empty.
        /// </summary>
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lblSelectFileName;
        private GlassButton btnStartLog;
        private GlassButton btnBrowse;
        private GlassButton btnRemoveItems;
        private GlassButton btnAddItems;
        private System.Windows.Forms.Panel panelFull;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Full;
        private GlassButton btnAddItem;
        private System.Windows.Forms.GroupBox groupBox_Panel;
        private GlassButton btnRemoveAll;
        /// <summary>
        /// Selected-items grid: each row's Tag holds its DA or LEAF, and the hidden second column
        /// holds Goose or Report for the removal handlers.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_DataItem;
        /// <summary>
        /// Include GOOSE retransmission; its handler sets the global flag, forces arrival time and
        /// lowers the period limit to 15 minutes.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIntegrity;
        private GlassButton btnComFEDEConfig;
        /// <summary>
        /// Switches between single-file and ComFEDE folder output; browsing, stopping and
        /// generation all read it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxComFEDE;
        private System.Windows.Forms.ComboBox cmbComFEDE;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Panel pnlLogOpt;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Sample interval in ms, used as the .cfg sample period unless logging on value change.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numTxtInterval;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// When checked, generation records a sample period of 0.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbLogOnValChange;
        private System.Windows.Forms.Panel panelSub1;
        private System.Windows.Forms.RadioButton rBtnArrivalTime;
        /// <summary>
        /// Source time, selected by default; when unchecked, arrival time is used.
        /// </summary>
        private System.Windows.Forms.RadioButton rBtnTimeStamp;
        private System.Windows.Forms.NumericUpDown numericUpDwnLinFreq;
        private System.Windows.Forms.Label lblLineFreq;
        /// <summary>
        /// Stop-after period in minutes, compared in _timer_Tick.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numTxtPeriod;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Shows the localized start or stop message with the time on a 12-hour clock.
        /// </summary>
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelSub2;
        private System.Windows.Forms.GroupBox gBoxTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDataItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDataType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDataSetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmType;
        private System.Windows.Forms.DataGridViewButtonColumn clmEdit;
        private System.Windows.Forms.GroupBox gBoxPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        #endregion
    }
}
