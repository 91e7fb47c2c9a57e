/*
 * Plain data holders for charting sampled channels. ComtradeSeries and DSeries each keep one
 * channel's points as parallel lists (y values beside DateTime and numeric x values), plus a scale
 * factor and offset that are only stored here and never applied. DChart groups both series kinds,
 * checks its height on assignment, and builds a padded, reversed label array from its DSeries.
 * DRuntimeValue carries either one received value with its time or a raw sample buffer with
 * counter, rate and second/fraction timing. ComtradeValue pairs a number with a type string and a
 * time.
 */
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
        /// <summary>
        /// The default scale here is 0.001, while DSeries defaults to 1.0, so the two series kinds
        /// start with different factors.
        /// </summary>
        public double channelScaleFactor = 0.001;
        public double channelOffSet;
        /// <summary>
        /// Nothing here keeps yValues, xAxisData and xValues the same length; code that pairs them
        /// by index must append to each in step.
        /// </summary>
        public System.Collections.Generic.List<double> yValues = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<double> xAxisData = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<System.DateTime> xValues = new System.Collections.Generic.List<System.DateTime>();
    }


    public class DSeries
    {
        public object Tag;
        public double LastUpdatedValue;
        public string DataType;
        public double channelOffSet;
        public int channelIndex;
        public bool IsCodedEnum;
        public int channelType;
        public int channelOrder;
        public System.Collections.Generic.List<double> yValues = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<System.DateTime> xValues = new System.Collections.Generic.List<System.DateTime>();
        /// <summary>
        /// The underscored lists hold numeric x positions beside the DateTime lists of the same
        /// name, for both the plotted points and the symbol points; as with ComtradeSeries, lengths
        /// are not kept equal by this class.
        /// </summary>
        public System.Collections.Generic.List<double> _xValues = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<double> ySymbolValues = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<System.DateTime> xSymbolValues = new System.Collections.Generic.List<System.DateTime>();
        public System.Collections.Generic.List<double> _xSymbolValues = new System.Collections.Generic.List<double>();
        public System.Collections.Generic.List<bool> orginalStatus = new System.Collections.Generic.List<bool>();

        /// <summary>
        /// Exposed through ScaleFactor, and OffSet wraps channelOffSet, so a write through the
        /// field or through the property changes the same value.
        /// </summary>
        public double channelScaleFactor = 1.0;

        #region FIELDS

        System.Drawing.Color _color = System.Drawing.Color.Black;
        string _sourceMAC = "";
        string _seriesName = "";
        /// <summary>
        /// Defaults to true, and ComtradeLog is hidden from a property grid by Browsable(false), so
        /// it can only be changed from code.
        /// </summary>
        bool _isComtrade = true;
        string _displayName = "";

        #endregion

        #region PROPERTIES

        /// <summary>
        /// CategoryAttribute groups these properties under "Series" in a PropertyGrid;
        /// ReadOnly(true) only blocks editing there, not assignment from code.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Series")]
        public System.Drawing.Color SeriesColor
        {
            get { return _color; }
            set { _color = value; }
        }

        [System.ComponentModel.CategoryAttribute("Series")]
        [System.ComponentModel.ReadOnly(true)]
        public string SourceMACAddress
        {
            get { return _sourceMAC; }
            set { _sourceMAC = value; }
        }

        [System.ComponentModel.CategoryAttribute("Series")]
        [System.ComponentModel.ReadOnly(true)]
        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.CategoryAttribute("Series")]
        public bool ComtradeLog
        {
            get { return _isComtrade; }
            set { _isComtrade = value; }
        }

        [System.ComponentModel.CategoryAttribute("Series")]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        [System.ComponentModel.CategoryAttribute("Series")]
        public double OffSet
        {
            get { return channelOffSet; }
            set { channelOffSet = value; }
        }

        [System.ComponentModel.CategoryAttribute("Series")]
        public double ScaleFactor
        {
            get { return channelScaleFactor; }
            set { channelScaleFactor = value; }
        }
        #endregion
    }


    public class DChart
    {
        // Collection of DSeries
        public System.Collections.Generic.List<DSeries> Series = new System.Collections.Generic.List<DSeries>();

        public System.Collections.Generic.List<ComtradeSeries> ComtradeSeries = new System.Collections.Generic.List<ComtradeSeries>();

        public int groupIndex;
        /// <summary>
        /// Set to the local time at which the chart object is constructed.
        /// </summary>
        public System.DateTime LastSVTime = System.DateTime.Now;

        #region FIELDS

        // Name of Chart
        private string _name;

        // Name of Chart Group
        private string groupName;

        // Type
        private ChartType _type;

        // Sample Rate
        private int _sampleRate;

        // Chart Height
        public int MinimumHeight = 100;
        /// <summary>
        /// Height is kept as text, default "200"; only values that pass the setter's checks replace
        /// it.
        /// </summary>
        string _height = "200";

        // SVID Field
        string svID;

        #endregion

        #region PROPERTIES

        // Name
        [System.ComponentModel.CategoryAttribute("Chart")]
        public string Name { get { return _name; } set { _name = value; } }

        // Group Name
        [System.ComponentModel.CategoryAttribute("Chart")]
        [System.ComponentModel.ReadOnly(true)]
        public string GroupName { get { return groupName; } set { groupName = value; } }

        // Type
        [System.ComponentModel.CategoryAttribute("Chart")]
        [System.ComponentModel.ReadOnly(true)]
        public ChartType Type { get { return _type; } set { _type = value; } }

        // Height
        [System.ComponentModel.CategoryAttribute("Chart")]
        public string Height
        {
            get { return _height; }
            // A rejected value shows an error box and leaves _height unchanged. Checks run in
            // order: empty string, above 1000, below MinimumHeight. Both 1000 and MinimumHeight
            // itself are accepted.
            set
            {
                if (value == "")
                {
                    string msg_Invalid_Chart_Height = "Please enter a valid Chart height.";
                    try
                    {
                        // Each message is looked up in a localized resource; any exception during
                        // the lookup is swallowed, so the English text assigned just before stays
                        // in use.
                        string _lang = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(_lang, typeof(frmParent).Assembly);
                        msg_Invalid_Chart_Height = rm.GetString("frmTrendString1");
                    }
                    catch { }
                    System.Windows.Forms.MessageBox.Show(msg_Invalid_Chart_Height, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    // Parses with the current culture. Non-numeric text throws FormatException
                    // from this setter, because no try block covers it. A null value is not equal
                    // to "", so it converts to 0 and is rejected as below the minimum.
                    double val = System.Convert.ToDouble(value);
                    if (val > 1000)
                    {
                        string msg_ChartHeightExceed = "Chart maximum height is 1000.";
                        try
                        {
                            string _lang = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(_lang, typeof(frmParent).Assembly);
                            msg_ChartHeightExceed = rm.GetString("frmTrendString2");
                        }
                        catch { }
                        System.Windows.Forms.MessageBox.Show(msg_ChartHeightExceed, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (val < MinimumHeight)
                        {
                            string msg_ChartHeightMin = "Chart minimum height is 100.";
                            try
                            {
                                string _lang = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(_lang, typeof(frmParent).Assembly);
                                msg_ChartHeightMin = rm.GetString("frmTrendString3");
                            }
                            catch { }
                            System.Windows.Forms.MessageBox.Show(msg_ChartHeightMin, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Math.Round uses round-half-to-even, so "350.6" is stored as "351",
                            // "150.5" as "150" and "151.5" as "152".
                            _height = System.Math.Round(val, 0).ToString();
                        }
                    }
                }
            }
        }

        // Series
        public string[] GetSeriesNames()
        {
            // Walks Series from last to first, so labels come out in reverse order. A plain series
            // adds "", name; a coded-enum series adds "", "", name, ""; one final "" always ends
            // the array. Example: Series [A plain, B coded] gives ["", "", "B", "", "", "A", ""],
            // 7 entries. An empty Series gives [""].
            System.Collections.Generic.List<string> retString = new System.Collections.Generic.List<string>();

            for (int i = Series.Count - 1; i >= 0; i--)
            {
                bool codedEnum = false;

                DSeries series = Series[i];

                // Coded-enum status comes from Tag, not from the IsCodedEnum field: a DA whose
                // DataType is CodedEnum, or a LEAF whose IEC61850_Type contains "CODEDENUM"
                // (case-sensitive). A null Tag or any other type counts as plain.
                if (series.Tag is DA)
                {
                    if ((series.Tag as DA).DataType == DA.DataTypes.CodedEnum)
                        codedEnum = true;
                }
                else
                    if (series.Tag is LEAF)
                    {
                        if ((series.Tag as LEAF).IEC61850_Type.Contains("CODEDENUM"))
                            codedEnum = true;
                    }

                if (!codedEnum)
                {
                    retString.Add("");
                    retString.Add(series.DisplayName);
                }
                else
                {
                    retString.Add("");
                    retString.Add("");
                    retString.Add(series.DisplayName);
                    retString.Add("");
                }
            }

            retString.Add("");
            return retString.ToArray();
        }

        public int SampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }

        public string SVID
        {
            get { return svID; }
            set { svID = value; }
        }

        #endregion
    }
    /// <summary>
    /// Each constructor fills a different subset of fields; the rest keep their defaults (null, 0,
    /// or DateTime.MinValue), so readers must know which form built the value.
    /// </summary>
    public class DRuntimeValue
    {
        public object Object;
        public System.DateTime Time;
        public int SmplSec;
        public int SmplFraction;
        public int SmplCount;
        public int SmplRate;
        public int SmplIndex;
        public byte[] SmplArray;
        /// <summary>
        /// Raw-sample form: Object stays null and Time stays at its default, with timing held in
        /// sec and fraction instead. The array reference is stored, not copied, so later writes to
        /// mArray by the caller show through SmplArray.
        /// </summary>
        public DRuntimeValue(int q_index, int SmpCnt, int SmpRate, byte[] mArray, int sec, int fraction)
        {
            SmplIndex = q_index;
            SmplCount = SmpCnt;
            SmplRate = SmpRate;
            SmplArray = mArray;
            SmplSec = sec;
            SmplFraction = fraction;
        }
        /// <summary>
        /// Value-with-time form: all sample counters and the buffer stay zero or null.
        /// </summary>
        public DRuntimeValue(object obj, System.DateTime time)
        {
            Object = obj;
            Time = time;
        }

        /// <summary>
        /// Adds the sample counter and rate but leaves SmplIndex, the buffer and the
        /// second/fraction fields unset.
        /// </summary>
        public DRuntimeValue(object obj, System.DateTime time, int smplCnt, int smplRate)
        {
            Object = obj;
            Time = time;
            SmplCount = smplCnt;
            SmplRate = smplRate;
        }

        /// <summary>
        /// Object only; Time stays DateTime.MinValue.
        /// </summary>
        public DRuntimeValue(object obj)
        {
            Object = obj;
        }
    }

    /// <summary>
    /// Holds one value with a type string and its time; the constructor copies the three arguments
    /// into the fields unchanged.
    /// </summary>
    public class ComtradeValue
    {
        public double lValue;
        public string lType;
        public System.DateTime lTime;
        public ComtradeValue(double value, string type, System.DateTime time)
        {
            lValue = value;
            lType = type;
            lTime = time;
        }
    }
}
