/*
 * Shows a live trend of one tag's readings as a single chart series that scrolls as new points
 * arrive. AddSeries has to create the first series before any value path can draw. Values come in
 * through the TagValue setter, the AddXYValues overloads, or UpdateValue, which calls AddData
 * through the addDataDel delegate and then AddNewPoint. Each path appends to Series[0] and trims
 * the oldest points to its own cap. The shared bStopAddValues flag pauses the AddXYValues
 * overloads and UpdateValue; it is toggled by double-click and held while the series is cleared or
 * restyled. The Delete key removes the control, and S saves the chart as a JPEG.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Obsaro
{
    /// <summary>
    /// A user control with one CustomChart docked to fill it. Every public member works on the
    /// chart's first chart area or its first series.
    /// </summary>
    public class TrendControl:UserControl
    {
        #region Variables

        private string sTagPath = "";
        private string sTagName = "";
        private string sTagUnit = "";
        private float fOperationvalue = 1f;
        private DateTime _LastDeletedTime = DateTime.Now;
        private Obsaro.DA _Series1DA;
        private Obsaro.LEAF _Series1Leaf;
        /// <summary>
        /// Set while the popup dialog opened by double-click is showing, so a second double-click
        /// does not open it again.
        /// </summary>
        public bool IsPopUpOpen = false;
        public bool IsNew;
        public delegate void AddDataDelegate(float val);

        private int iTagCode = 0;//Corresponding to the tag code
        private string sTagValue = "0";
        private int iColumnIndexofTable = -1;

        private int iMaxMinute = 5;//set max distplay duration 5min
        public bool bLock = false;
        /// <summary>
        /// Serializes the two-argument AddXYValues methods. The owning thread can take a Mutex
        /// again without blocking, so a nested call from the same thread does not deadlock.
        /// </summary>
        private System.Threading.Mutex m_mtxAddValueMonitor = new System.Threading.Mutex();
        private System.Windows.Forms.DataVisualization.Charting.LabelStyle frmt = new System.Windows.Forms.DataVisualization.Charting.LabelStyle();
        public Obsaro.TrendControl.AddDataDelegate addDataDel;
        /// <summary>
        /// When true, AddXYValues, AddXYValuessdf and UpdateValue return without adding a point.
        /// Double-click toggles it, and ClearValues and UpdateSeries set it while they work.
        /// </summary>
        bool bStopAddValues = false;
        frmTrendContainer frmTrend;

        private System.Windows.Forms.DataVisualization.Charting.Series series1;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend;
        private System.ComponentModel.IContainer components = null;
        private CustomChart chart1;

        #endregion

        #region Variables - Public

        public Obsaro.DA Series1DA
        {
            get
            {
                return _Series1DA;
            }
            set
            {
                _Series1DA = value;
            }
        }

        public Obsaro.LEAF Series1Leaf
        {
            get
            {
                return _Series1Leaf;
            }
            set
            {
                _Series1Leaf = value;
            }
        }

        /// <summary>
        /// Reads and writes the back color of the first chart area, the one InitializeComponent
        /// creates. TrendControl_Leave resets it to white.
        /// </summary>
        public Color ChartAreaBackColor
        {
            get
            {
                return chart1.ChartAreas[0].BackColor;
            }
            set
            {
                chart1.ChartAreas[0].BackColor = value;
            }
        }

        public bool OpenPopUp = true;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because every later line reaches through
        /// chart1.ChartAreas[0], which only exists once it has been added there.
        /// </summary>
        public TrendControl()
        {
            InitializeComponent();

            chart1.BackColor = Color.White;
            chart1.ChartAreas[0].BackColor = Color.White;
            chart1.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.All;
            chart1.TextAntiAliasingQuality = System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality.High;

            // Set X axis grid lines
            chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = true;

            // Enable X axis
            chart1.ChartAreas[0].AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;

            // Allow user to select the cursor position and selection 
            chart1.ChartAreas[0].CursorX.AutoScroll = true;
            // With selection and the user cursor enabled on X, clicks move the X cursor and raise
            // CursorPositionChanged, which drives the legend readout.
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;

            //set grid lines
            chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = true;

            //Disply y axis
            chart1.ChartAreas[0].AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;

            // Allow user to select the cursor position and selection 
            chart1.ChartAreas[0].CursorY.AutoScroll = true;
            chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
            // Double-click pauses or resumes adding values and can open the popup.
            // CursorPositionChanged writes the value under the cursor into the legend text.
            chart1.DoubleClick += new EventHandler(this.chart1_DoubleClick);
            chart1.CursorPositionChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);

        }

        #endregion

        #region Functions - Public

        /// <summary>
        /// Returns null instead of throwing when Index is at or past the series count. For example,
        /// with one series, GetSeries(1) gives null.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series GetSeries(int Index)
        {
            if (this.chart1.Series.Count > Index)
            {
                return this.chart1.Series[Index];
            }
            else
                return null;
        }

        /// <summary>
        /// Adds a named series and a legend of the same name, unless a series with that name
        /// already exists. It also stores the new series in series1, which UpdateChartSettings
        /// later uses.
        /// </summary>
        public void AddSeries(string SeriesName, Color color, string SeriesType)
        {
            try
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series newSeries in this.chart1.Series)
                {
                    if (newSeries.Name.Equals(SeriesName))
                    {
                        return; // Duplicate series, do not add
                    }
                }

                // Parsing ignores case, so "line" and "Line" both match. A name that is not a
                // chart type throws, and the catch logs it, so no series or legend is added.
                System.Windows.Forms.DataVisualization.Charting.SeriesChartType ceriesChartType =
                    (System.Windows.Forms.DataVisualization.Charting.SeriesChartType)Enum.Parse(
                    typeof(System.Windows.Forms.DataVisualization.Charting.SeriesChartType),
                    SeriesType, true);

                this.series1 = new System.Windows.Forms.DataVisualization.Charting.Series(SeriesName);
                // A requested Bar type is drawn as Column instead. Columns then get a narrower
                // point width of .4.
                if (ceriesChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar)
                {
                    ceriesChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                }
                if (ceriesChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column)
                {
                    this.series1["PointWidth"] = ".4";
                }
                this.series1.ChartType = ceriesChartType;
                this.series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                // X values are typed as strings, which matches the time-of-day labels that the
                // TagValue setter and AddNewPoint pass in.
                this.series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
                this.series1.Color = color;

                this.chart1.Series.Add(this.series1);
                this.legend = new System.Windows.Forms.DataVisualization.Charting.Legend(SeriesName);
                // The legend title takes the current TagName, so TagName should be set before
                // AddSeries to show in the legend.
                this.legend.Title = this.TagName;
                // Assigning TagName to itself still runs its setter, which calls Invalidate and
                // repaints the control.
                this.TagName = this.TagName;
                this.legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
                this.legend.BackColor = Color.Transparent;
                this.chart1.Legends.Add(this.legend);

            }
            catch (Exception exe)
            {
                LogUtils.Instance.WriteToLog(exe.Message + "\t" + exe.StackTrace);
            }
        }

        /// <summary>
        /// Shows the Y value at the X cursor in the first series' legend text, as "Name-Val: y".
        /// </summary>
        void chart1_CursorPositionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            try
            {
                // Runs only for moves on the X axis to a real position, and never for Funnel,
                // PointAndFigure or Pyramid, the same three types the AddXYValues overloads treat
                // apart.
                if (e.Axis.AxisName == System.Windows.Forms.DataVisualization.Charting.AxisName.X && !double.IsNaN(e.NewPosition)
                    && chart1.Series[0].ChartType != System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Funnel && chart1.Series[0].ChartType != System.Windows.Forms.DataVisualization.Charting.SeriesChartType.PointAndFigure && chart1.Series[0].ChartType != System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pyramid)
                {
                    // The cursor position is taken as one-based. A cursor at 3 reads Points[2],
                    // the third point. A position outside the points throws, and the catch logs
                    // it.
                    chart1.Series[0].LegendText = chart1.Series[0].Name + "-Val: " +
                        chart1.Series[0].Points[(int)e.NewPosition - 1].YValues[0];
                }
            }
            catch (Exception er)
            {
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
        }

        /// <summary>
        /// Flips the pause flag on every double-click, even when no dialog is shown, so two
        /// double-clicks resume adding values.
        /// </summary>
        private void chart1_DoubleClick(object sender, EventArgs e)
        {
            bStopAddValues = !bStopAddValues;
            try
            {
                if (OpenPopUp)
                {
                    if (!IsPopUpOpen)
                    {
                        IsPopUpOpen = true;

                        // ShowDialog blocks until the form closes. IsPopUpOpen is cleared only
                        // when the dialog result is Cancel.
                        if (frmTrend.ShowDialog() == DialogResult.Cancel)
                        {
                            IsPopUpOpen = false;
                        }

                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Zero is stored as 1. Setting 0 leaves Operationvalue at 1, while any other value,
        /// negatives included, is kept as given.
        /// </summary>
        public float Operationvalue
        {
            set
            {
                if (value == 0)
                    value = 1;
                fOperationvalue = value;
            }
            get
            {
                return fOperationvalue;
            }

        }

        public int DisplayDuration
        {
            set
            {
                iMaxMinute = value;
            }
            get
            {
                return iMaxMinute;
            }

        }

        public int ColumnIndexofTable
        {
            set
            {
                iColumnIndexofTable = value;
            }
            get
            {
                return iColumnIndexofTable;
            }
        }

        /// <summary>
        /// The setter does nothing when no series exists yet. Only the first series changes.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.SeriesChartType ChartType
        {
            set
            {
                if (this.chart1.Series.Count > 0)
                {
                    this.chart1.Series[0].ChartType = value;
                    this.chart1.Invalidate();
                }
            }
            get
            {
                return chart1.Series[0].ChartType;
            }
        }

        public Color LineColor
        {
            set
            {
                if (this.chart1.Series.Count > 0)
                {
                    this.chart1.Series[0].Color = value;
                    this.chart1.Invalidate();
                }
            }
            get
            {
                return chart1.Series[0].Color;
            }
        }

        /// <summary>
        /// Turns the major grid on or off for both axes at once. The getter reports only the X axis
        /// state.
        /// </summary>
        public bool GridLine
        {
            set
            {
                this.chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = value;
                this.chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = value;
                this.chart1.Invalidate();
            }
            get
            {
                return chart1.ChartAreas[0].AxisX.MajorGrid.Enabled;
            }
        }

        public string TagPath
        {
            set
            {
                this.sTagPath = value;
            }
            get
            {
                return sTagPath;
            }
        }

        public string TagUnit
        {
            set
            {
                sTagUnit = value;
            }
            get
            {
                return sTagUnit;
            }
        }

        public int TagCode
        {
            set
            {
                iTagCode = value;
            }
            get
            {
                return iTagCode;
            }
        }

        /// <summary>
        /// Changing the name repaints the control. The legend title set in AddSeries is not
        /// refreshed here.
        /// </summary>
        public string TagName
        {
            set
            {
                this.sTagName = value;
                this.Invalidate();
            }
            get
            {
                return this.sTagName;
            }
        }

        /// <summary>
        /// Each assignment appends a point to the first series, labeled with the current 24-hour
        /// time "HH:mm:ss". The literal "Val" is skipped.
        /// </summary>
        public string TagValue
        {
            set
            {
                try
                {
                    if (chart1.Series.Count > 0 && value != "Val")
                    {
                        // The string is stored before parsing, so an unparsable value is still
                        // returned by the getter even though no point is added. The parse error is
                        // logged.
                        sTagValue = value;
                        this.chart1.Series[0].Points.AddXY(DateTime.Now.ToString("HH:mm:ss"), float.Parse(value));
                        // One point is added per call, so removing one oldest point whenever the
                        // count passes 500 keeps the series at no more than 500 points.
                        if (this.chart1.Series[0].Points.Count > 500)
                        {
                            this.chart1.Series[0].Points.RemoveAt(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }

            get
            {
                return sTagValue;
            }
        }

        #region my
        /// <summary>
        /// Clears the first series while the pause flag is raised. It leaves the flag false
        /// afterward, whatever it was before the call.
        /// </summary>
        public void ClearValues()
        {
            try
            {
                if (this.chart1.Series.Count > 0)
                {
                    this.bStopAddValues = true;
                    this.chart1.Series[0].Points.Clear();
                    this.bStopAddValues = false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Restyles the existing first series instead of adding a new one. It clears its points
        /// first and does nothing more when no series exists.
        /// </summary>
        public void UpdateSeries(string SeriesName, Color color, string SeriesType)
        {
            this.bStopAddValues = true;
            try
            {

                this.ClearValues();

                if (this.chart1.Series.Count == 0)
                {
                    return;
                }

                System.Windows.Forms.DataVisualization.Charting.SeriesChartType ceriesChartType =
                    (System.Windows.Forms.DataVisualization.Charting.SeriesChartType)Enum.Parse(
                    typeof(System.Windows.Forms.DataVisualization.Charting.SeriesChartType),
                    SeriesType, true);

                this.chart1.Series[0].ChartType = ceriesChartType;
                this.chart1.Series[0].Color = color;
                // Sets the legend entry text to SeriesName. Unlike AddSeries, a Bar type is kept
                // as Bar here, and Column width is set to 0.6.
                this.chart1.Series[0].LegendText = SeriesName;
                this.TagName = this.TagName;
                if (ceriesChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column)
                {
                    this.chart1.Series[0]["PointWidth"] = "0.6";
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Runs after the try and catch, so the pause flag is lowered even when parsing the
            // type fails.
            this.bStopAddValues = false;
            this.Invalidate();
        }

        /// <summary>
        /// Adds a point at the current DateTime. The Y value is parsed from its string form, and
        /// any exception is dropped without logging.
        /// </summary>
        public void AddXYValues(object YValue)
        {
            try
            {

                if (bStopAddValues)
                {
                    return;
                }
                this.chart1.Series[0].Points.AddXY(DateTime.Now, float.Parse(YValue.ToString()));

                // Keeps a fixed five-minute window. At 10:05:00, points stamped before 10:00:00
                // are removed from the front.
                DateTime dtMinimumDateTimeToRead = DateTime.Now.AddMinutes(-5);

                // XValue holds the DateTime as an OLE Automation date, so FromOADate converts it
                // back for the comparison.
                while (DateTime.FromOADate(this.chart1.Series[0].Points[0].XValue) < dtMinimumDateTimeToRead)
                {
                    this.chart1.Series[0].Points.RemoveAt(0);
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Appends one X,Y point under the mutex. The early return for a paused chart happens
        /// before WaitOne, so it owes no release.
        /// </summary>
        public void AddXYValues(object XValue, object YValue)
        {
            try
            {
                if (bStopAddValues)
                {
                    return;
                }

                m_mtxAddValueMonitor.WaitOne();
                int igraphPoints = 1000;
                int igraphPointsMin = 900;
                // For Funnel, PointAndFigure and Pyramid no point is added. Only the oldest point
                // is dropped once there are more than 20.
                if (this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Funnel ||
                    this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.PointAndFigure ||
                    this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pyramid)
                {
                    if (this.chart1.Series[0].Points.Count > 20)
                    {
                        lock (this)
                        {
                            this.chart1.Series[0].Points.RemoveAt(0);
                        }
                    }
                }
                else
                {
                    this.chart1.Series[0].Points.AddXY(XValue, YValue);
                    // Recomputes the automatic axis ranges so the scale follows the newly added
                    // point.
                    this.chart1.ResetAutoValues();
                    // Trims in bulk rather than one point at a time. When an add brings the count
                    // to 1001, the oldest 101 points are removed, which leaves 900.
                    while (this.chart1.Series[0].Points.Count > igraphPoints)
                    {
                        while (this.chart1.Series[0].Points.Count > igraphPointsMin)
                        {
                            this.chart1.Series[0].Points.RemoveAt(0);
                        }
                    }
                    // Past 20 points the Y scale view may zoom to any size, and the Y cursor moves
                    // in 0.001 steps.
                    if (this.chart1.Series[0].Points.Count > 20)
                    {
                        this.chart1.ChartAreas[0].AxisY.ScaleView.MinSize = 0;
                        this.chart1.ChartAreas[0].CursorY.Interval = 0.001;
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Reached after the try and catch both finish, so the mutex is released even when
            // adding fails.
            m_mtxAddValueMonitor.ReleaseMutex();

        }
        /// <summary>
        /// Same locking and pause rules as the two-argument AddXYValues, but it caps the series at
        /// 1000 by removing one oldest point per add.
        /// </summary>
        public void AddXYValuessdf(object XValue, object YValue)
        {
            try
            {
                if (bStopAddValues)
                {
                    return;
                }

                m_mtxAddValueMonitor.WaitOne();
                if (this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Funnel ||
                    this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.PointAndFigure ||
                    this.chart1.Series[0].ChartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pyramid)
                {
                    if (this.chart1.Series[0].Points.Count > 20)
                    {
                        lock (this)
                        {
                            this.chart1.Series[0].Points.RemoveAt(0);
                        }
                    }
                }
                else
                {
                    this.chart1.Series[0].Points.AddXY(XValue, YValue);
                    if (this.chart1.Series[0].Points.Count > 1000)
                    {
                        this.chart1.Series[0].Points.RemoveAt(0);
                    }
                }

                if (this.chart1.Series[0].Points.Count > 20)
                {
                    // Refers to the only chart area, which InitializeComponent names "ChartArea1".
                    this.chart1.ChartAreas[0].AxisX.ScrollBar.Size = 10;
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown in a message box instead of being written to the log.
                MessageBox.Show("Add value: \n" + ex.Message);
            }
            m_mtxAddValueMonitor.ReleaseMutex();
        }
        #endregion

        #endregion

        #region Functions - Protected

        /// <summary>
        /// Handles keys while the control has focus. Delete detaches and disposes the control, and
        /// S asks for a file name and saves the chart as a JPEG.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == Keys.Delete)
                {
                    try
                    {
                        // Removing the control from its parent's Controls before Dispose takes it
                        // off the form. Processing then goes on to the S check and the base call.
                        this.Parent.Controls.Remove(this);
                        this.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }
                if (keyData == Keys.S)
                {
                    // The shared flag blocks a second save dialog while one is already open, and
                    // the key is reported as not handled.
                    if (GStaticVars._isFileDialogOpened)
                        return false;
                    GStaticVars._isFileDialogOpened = true;
                    string sFileName = DialogBoxHelper.SaveFileDialog(".jpg (Jpeg)|*.jpg|(All)|*.*");
                    GStaticVars._isFileDialogOpened = false;
                    // A cancelled dialog gives an empty or null name, so nothing is saved.
                    if ((sFileName == null) || (sFileName.Length == 0))
                    {
                        return false;
                    }
                    this.chart1.SaveImage(
                        sFileName,
                        System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception eX)
            {
                LogUtils.Instance.WriteToLog(eX.Message + "\t" + eX.StackTrace);
                return false;
            }
        }
        #endregion

        public delegate void DelClickedOnChart(object sender, EventArgs e);

        public event DelClickedOnChart ClickedOnChart;

        /// <summary>
        /// Select gives this control focus, so Delete and S reach ProcessCmdKey. Then any
        /// ClickedOnChart subscribers are raised with the chart as sender.
        /// </summary>
        private void chart1_Click_1(object sender, EventArgs e)
        {
            this.Select();
            if (ClickedOnChart != null)
            {
                ClickedOnChart(sender, e);
            }
        }

        private void chart1_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For tag index 0 it adds ten random Y values from 45 to 94 to series1, the series
        /// AddSeries last created. Other indexes change nothing.
        /// </summary>
        public void UpdateChartSettings(int TagIndex)
        {
            // Update chart details to the main chart control
            try
            {
                checkSerialVisibility(true);
                if (TagIndex == 0)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        Random r23 = new Random();
                        this.series1.Points.AddY(r23.Next(45, 95));
                        this.series1.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void checkSerialVisibility(bool value)
        {
        }

        /// <summary>
        /// Wires AddData into addDataDel when the control loads. UpdateValue invokes this delegate,
        /// so it relies on Load having run.
        /// </summary>
        private void TrendControl_Load(object sender, EventArgs e)
        {
            addDataDel += new AddDataDelegate(AddData);
        }

        /// <summary>
        /// Entry point for single float readings. It honors the pause flag, then passes the value
        /// through addDataDel to AddData.
        /// </summary>
        public void UpdateValue(float val)
        {
            if (bStopAddValues)
            {
                return;
            }
            this.addDataDel(val);
        }

        public void AddData(float val)
        {
            // Stamps the point 500 ms ahead of now before it is added.
            DateTime timeStamp = System.DateTime.Now.AddMilliseconds(500);
            AddNewPoint(timeStamp, val);
        }

        /// <summary>
        /// Labels the point with a 12-hour "hh:mm:ss" string. Trimming while the count is 500 or
        /// more leaves at most 499 points, and then the chart is repainted.
        /// </summary>
        public void AddNewPoint(DateTime timeStamp, float val)
        {
            this.chart1.Series[0].Points.AddXY(timeStamp.ToString("hh:mm:ss"), val);
            while (this.chart1.Series[0].Points.Count >= 500)
            {
                this.chart1.Series[0].Points.RemoveAt(0);
            }
            chart1.Invalidate();
        }

        private void TrendControl_Leave(object sender, EventArgs e)
        {
            ChartAreaBackColor = Color.White;
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer components container, if any, before the base control cleanup.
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
        /// Creates the single chart area, named "ChartArea1", that the constructor and properties
        /// reach as ChartAreas[0]. It docks the chart to fill the control and wires the Click,
        /// Resize, Load and Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chart1 = new CustomChart();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(476, 301);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.Resize += new System.EventHandler(this.chart1_Resize);
            this.chart1.Click += new System.EventHandler(this.chart1_Click_1);
            // 
            // TrendControl
            // 
            this.Controls.Add(this.chart1);
            this.Name = "TrendControl";
            this.Size = new System.Drawing.Size(476, 301);
            this.Load += new System.EventHandler(this.TrendControl_Load);
            this.Leave += new System.EventHandler(this.TrendControl_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
