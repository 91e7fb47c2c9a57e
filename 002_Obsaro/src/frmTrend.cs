/*
 * Declares the data holders behind the trend charts. ComtradeSeries and DSeries carry a channel's
 * samples as parallel lists plus an offset and a scale factor. DRuntimeValue and ComtradeValue
 * wrap single readings with their time. DChart groups both kinds of series and exposes
 * property-grid editable settings. DChart's Height setter validates typed text against 1000 and
 * MinimumHeight and shows a localized error box instead of storing a bad value. GetSeriesNames
 * produces the padded label array for the chart's series.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;

using netChartdotNet;
using System.Xml.Serialization;
using obsaro_tsalarms;
using System.Windows.Forms.DataVisualization.Charting;

using F6InterComm;

namespace Obsaro
{
    public class ComtradeSeries
    {
        public string seriesName;
        public string displayName;
        public object Tag;
        public int seriesIndex;

        public int channelType;
        public int channelOrder;
        public double channelOffSet;
        /// <summary>
        /// Defaults to 0.001, unlike DSeries, whose scale factor defaults to 1.0.
        /// </summary>
        public double channelScaleFactor = 1.0 / 1000;
        public List<double> yValues = new List<double>();
        public List<double> xAxisData = new List<double>();
        public List<DateTime> xValues = new List<DateTime>();
    }

    /// <summary>
    /// Mixes public fields with property-grid properties. OffSet and ScaleFactor are views over
    /// channelOffSet and channelScaleFactor, so an edit in the grid changes those fields directly.
    /// </summary>
    public class DSeries
    {
        public object Tag;
        public List<double> yValues = new List<double>();
        public List<DateTime> xValues = new List<DateTime>();
        public List<double> _xValues = new List<double>();
        public double LastUpdatedValue = 0;
        public List<double> ySymbolValues = new List<double>();
        public List<DateTime> xSymbolValues = new List<DateTime>();
        public List<double> _xSymbolValues = new List<double>();
        public List<bool> orginalStatus = new List<bool>();
        public string DataType;
        public double channelOffSet;
        public int channelIndex;
        public double channelScaleFactor = 1.0;
        /// <summary>
        /// GetSeriesNames does not read this flag; it decides coded-enum status from Tag instead.
        /// </summary>
        public bool IsCodedEnum = false;

        public int channelType;
        public int channelOrder;


        [Category("Series"), DisplayName("Series Color")]
        public System.Drawing.Color SeriesColor
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// ReadOnly only stops edits in a PropertyGrid; code can still assign the property.
        /// </summary>
        [ReadOnly(true), Category("Series"), DisplayName("Source MACAddress")]
        public string SourceMACAddress
        {
            get { return _sourceMAC; }
            set { _sourceMAC = value; }
        }

        [Category("Series"), DisplayName("Series Name"), ReadOnly(true)]
        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        /// <summary>
        /// Browsable(false) hides this property from the grid; its backing field defaults to true.
        /// </summary>
        [DisplayName("Comtrade Log"), Category("Series"), Browsable(false)]
        public bool ComtradeLog
        {
            get { return _isComtrade; }
            set { _isComtrade = value; }
        }

        [Category("Series"), DisplayName("Display Name")]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Has no backing field of its own and reads and writes channelOffSet.
        /// </summary>
        [Category("Series")]
        public double OffSet
        {
            get { return this.channelOffSet; }
            set { this.channelOffSet = value; }
        }

        [Category("Series"), DisplayName("Scale Factor")]
        public double ScaleFactor
        {
            get { return this.channelScaleFactor; }
            set { this.channelScaleFactor = value; }
        }

        private System.Drawing.Color _color = System.Drawing.Color.Black;
        private string _sourceMAC = "";
        private string _seriesName = "";
        private bool _isComtrade = true;
        private string _displayName = "";
    }

    /// <summary>
    /// Each constructor fills a different subset of fields. Anything it leaves unset keeps its
    /// default: null for Object and SmplArray, 0 for the counters, and DateTime.MinValue for Time.
    /// </summary>
    public class DRuntimeValue
    {
        public Object Object;
        public DateTime Time;

        /// <summary>
        /// This sample constructor sets no Object and no Time, so both stay at their defaults.
        /// </summary>
        public DRuntimeValue(int q_index, int SmpCnt, int SmpRate, byte[] mArray, int sec, int fraction)
        {
            SmplIndex = q_index;
            SmplCount = SmpCnt;
            SmplRate = SmpRate;
            // Stores the caller's array reference, so later changes the caller makes to mArray are
            // visible through SmplArray.
            SmplArray = mArray;
            SmplSec = sec;
            SmplFraction = fraction;
        }
        public DRuntimeValue(Object obj, DateTime time)
        {
            Object = obj;
            Time = time;
        }
        public DRuntimeValue(Object obj, DateTime time, int smplCnt, int smplRate)
        {
            Object = obj;
            Time = time;
            SmplCount = smplCnt;
            SmplRate = smplRate;
        }
        public DRuntimeValue(Object obj)
        {
            Object = obj;
        }

        public int SmplSec = 0;
        public int SmplFraction = 0;
        public int SmplCount = 0;
        public int SmplRate = 0;
        public int SmplIndex = 0;
        public byte[] SmplArray;
    }

    public class ComtradeValue
    {
        public double lValue;
        public string lType;
        public DateTime lTime;

        public ComtradeValue(double value, string type, DateTime time)
        {
            lValue = value;
            lType = type;
            lTime = time;
        }
    }

    public class DChart
    {
        public int groupIndex = 0;

        private string _name;
        [Category("Chart")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string groupName;
        [ReadOnly(true), Category("Chart"), DisplayName("Group Name")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        private ChartType _type;
        [Category("Chart"), ReadOnly(true)]
        public ChartType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Height is kept as text; the setter stores only whole-number strings that passed
        /// validation.
        /// </summary>
        private string _height = "200";
        [Category("Chart")]
        public string Height
        {
            get { return _height; }
            set
            {
                if (value == "")
                {
                    string capMsg = "Please enter a valid Chart height.";
                    // Tries to replace the English fallback with localized text; any exception
                    // during the lookup is swallowed and the fallback message is kept.
                    try
                    {
  string languagepath = GStaticVars.GetLanguageResourceFile("Message_Labels");
  System.Resources.ResourceManager rm = new System.Resources.ResourceManager(languagepath, typeof(frmParent).Assembly);
                        capMsg =rm.GetString("frmTrendString1");
                    }
                    catch 
                    { }
                    MessageBox.Show(capMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                double h = Convert.ToDouble(value);
                // Exactly 1000 is accepted, because only values strictly greater are rejected.
                if (h > 1000)
                {
                    string capMsg =  "Chart maximum height is 1000.";
                    try
                    {
                        string languagepath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(languagepath, typeof(frmParent).Assembly);
                        capMsg =rm.GetString("frmTrendString2");
                    }
                    catch
                    { }
                    MessageBox.Show(capMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The fallback text says 100, which matches MinimumHeight's default; if that field
                // is changed, the comparison follows the new value while the fallback text does
                // not.
                if (h < MinimumHeight)
                {
                    string capMsg = "Chart minimum height is 100.";
                    try
                    {
                        string languagepath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(languagepath, typeof(frmParent).Assembly);
                        capMsg =rm.GetString("frmTrendString3");
                    }
                    catch
                    { }
                    MessageBox.Show(capMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _height = Math.Round(h, 0).ToString();
            }
        }

        public List<DSeries> Series = new List<DSeries>();
        public List<ComtradeSeries> ComtradeSeries = new List<ComtradeSeries>();

        /// <summary>
        /// Walks Series from last to first. A normal series adds "" and its DisplayName; a
        /// coded-enum series adds "", "", its DisplayName, "". One extra "" closes the array. For
        /// example, Series [A normal, B coded] gives "", "", B, "", "", A, "", which is 7 entries.
        /// An empty Series list returns just [""].
        /// </summary>
        public string[] GetSeriesNames()
        {
            List<string> names = new List<string>();
            for (int j = Series.Count - 1; j >= 0; j--)
            {
                bool isCodedEnum = false;
                DSeries dseries = Series[j];
                // A series is treated as coded-enum only if its Tag is a DA whose DataType is
                // CodedEnum, or a LEAF whose IEC61850_Type contains "CODEDENUM" (a case-sensitive
                // match). Any other Tag, including null, counts as a normal series.
                if (dseries.Tag is DA)
                {
                    if ((dseries.Tag as DA).DataType == DA.DataTypes.CodedEnum)
                        isCodedEnum = true;
                }
                else if (dseries.Tag is LEAF)
                {
                    if ((dseries.Tag as LEAF).IEC61850_Type.Contains("CODEDENUM"))
                        isCodedEnum = true;
                }

                if (!isCodedEnum)
                {
                    names.Add("");
                    names.Add(dseries.DisplayName);
                }
                else
                {
                    names.Add("");
                    names.Add("");
                    names.Add(dseries.DisplayName); ;
                    names.Add("");
                }
            }
            // This trailing blank is added even when Series is empty.
            names.Add("");
            return names.ToArray();
        }

        /// <summary>
        /// Initialized to the time the DChart is created.
        /// </summary>
        public DateTime LastSVTime = System.DateTime.Now;
        int _sampleRate;
        [DisplayName("Sample Rate")]
        public int SampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }

        /// <summary>
        /// A public field, so callers can change the lower bound that the Height setter enforces.
        /// </summary>
        public int MinimumHeight = 100;

        private string svID;
        public string SVID
        {
            get { return svID; }
            set { svID = value; }
        }
    }
}
