/*
 * Models the analogue and status channels of a record, each with its configuration, raw samples
 * (yValues), time axis (xValues) and display state such as colour, selection and grid rows.
 * Callers fill yValues and then call setCalcYVals to build the scaled list GetCalcYVal. For
 * analogue channels this step also records in lossIndex each position whose raw value equals 99999
 * and stores 1.7e308 there, the value the interpolation code later searches for. Clone gives a
 * shallow copy that shares the sample and loss lists, and LossPckt is a plain record of a channel
 * name, sample count and sample time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Comtrade
{
    /// <summary>
    /// Defines ComTrade analogue channel.
    /// </summary>
    public class AnalogChannel : ICloneable
    {
        /// <summary>
        /// Defaults to 1.0, so a channel built with the parameterless constructor scales raw values
        /// unchanged in setCalcYVals.
        /// </summary>
        double _multiplier = 1.0;
        int _index;                             // Analogue channel index
        string _chanelID;                       // Analogue channel name
        string _phaseID;                        // Phase identification
        List<double> _yValues = new List<double>();	// Zero/base time aligned values
        List<double> _xValues = new List<double>();	// Zero/base time aligned values
        List<double> _intPol_yValues = new List<double>();  // Linearly interpolated values
        string _circuit_component_being_monitored;	// Circuit component being monitored
        string _unit;                           // Scaling units of A.
        double _offsetAdder;                     // Offset adder of A.
        double _skewVal;                           // Time skewVal of A.
        double _minRange;                           // Minimum value allowed in A.
        double _maxRange;                           // Maximum value allowed in A.
        double _primary;                           // Primary transformation factor of A.
        double _secondary;                          // Secondary transformation factor of A.
        char _primary_secondary_data_scale_id;         // Type of factor 'P' or 'S' of A.
        string _fileName;
        string _startTime;
        double _triggerTime;		            // Time of trigger when start time is zero
        Color _lineColor;                      // Color of the Line while ploting.
        bool _selected;                         // Is channel selected
        double _lineFreq;

        /// <summary>
        /// Clone shares this list rather than copying it, so entries added through a clone also
        /// appear on the original.
        /// </summary>
        public List<LossPckt> lossPcktLst = new List<LossPckt>();

        /// <summary>
        /// Creates a shallow copy of the channel.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: yValues, xValues and lossPcktLst are the same list objects as the
            // original's, so editing samples on one changes both. LineColor is reset to Blue. The
            // circuit component, the P/S scale id, the interpolated list and every auto-property
            // (sampleRate, GetCalcYVal, lossIndex, chart and grid indices) start at their defaults
            // in the copy.
            var anlogCh = new AnalogChannel
            {
                _index = this._index,
                _chanelID = this._chanelID,
                _phaseID = this._phaseID,
                _yValues = this._yValues,
                _xValues = this._xValues,
                _fileName = this._fileName,
                _startTime = this._startTime,
                _triggerTime = this._triggerTime,
                _lineColor = Color.Blue,
                _lineFreq = this._lineFreq,
                _selected = this._selected,

                _unit = this._unit,
                _multiplier = this._multiplier,
                _offsetAdder = this._offsetAdder,
                _skewVal = this._skewVal,
                _minRange = this._minRange,
                _maxRange = this._maxRange,
                _primary = this._primary,
                _secondary = this._secondary,
                lossPcktLst = this.lossPcktLst,
            };
            return anlogCh;
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public string ChanelID
        {
            get { return _chanelID; }
            set { _chanelID = value; }
        }
        /// <summary>
        /// Read-only; it is set only by the full constructor or copied in by Clone.
        /// </summary>
        public string PhaseID
        {
            get { return _phaseID; }
        }
        /// <summary>
        /// Neither constructor sets it and Clone does not copy it, so it stays 0 until a caller
        /// assigns it.
        /// </summary>
        public int sampleRate
        {
            get;
            set;
        }
        public string Circuit_component_being_monitored
        {
            get { return _circuit_component_being_monitored; }
        }
        public string Unit
        {
            get { return _unit; }
        }
        public double Multiplier
        {
            get { return _multiplier; }
        }
        public double OffsetAdder
        {
            get { return _offsetAdder; }
        }
        public double SkewVal
        {
            get { return _skewVal; }
        }
        public double MinRange
        {
            get { return _minRange; }
        }
        public double MaxRange
        {
            get { return _maxRange; }
        }
        public double Primary
        {
            get { return _primary; }
        }
        public double Secondary
        {
            get { return _secondary; }
        }
        public char Primary_secondary_data_scale_id
        {
            get { return _primary_secondary_data_scale_id; }
        }
        public List<double> yValues
        {
            get { return _yValues; }
            set { _yValues = value; }
        }
        /// <summary>
        /// This list wraps a field that starts empty, while yInterpolValues is a separate
        /// auto-property that starts null.
        /// </summary>
        public List<double> yInterpolatedValues
        {
            get { return _intPol_yValues; }
            set { _intPol_yValues = value; }
        }
        /// <summary>
        /// New inteporation
        /// </summary>
        public List<double> yInterpolValues
        {
            get;
            set;
        }
        /// <summary>
        /// Boolean to check for Interpolation.
        /// </summary>
        public bool interpolatedChnl
        {
            get;
            set;
        }
        /// <summary>
        /// Null until setCalcYVals runs, so read it only after that call.
        /// </summary>
        public List<double> GetCalcYVal
        {
            get;
            set;
        }
        /// <summary>
        /// Built together with GetCalcYVal by setCalcYVals; it holds positions into yValues in
        /// increasing order.
        /// </summary>
        public List<int> lossIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Rebuilds GetCalcYVal and lossIndex from scratch, so call it again whenever yValues or
        /// the scaling changes. Each raw value equal to 99999 has its position added to lossIndex
        /// and 1.7e308 stored in its place; every other value becomes value * multiplier +
        /// offsetAdder. Example: multiplier 0.5, offset 2 and raw [10, 99999, 4] give [7, 1.7e308,
        /// 4] with lossIndex [1].
        /// </summary>
        public void setCalcYVals()
        {
            GetCalcYVal = new List<double>();
            lossIndex = new List<int>();
            var indx = 0;
            foreach (double c in _yValues)
            {
                // The test is exact double equality on the raw value before scaling, so a value
                // that only rounds to 99999 is scaled like any other.
                if (c == 99999)
                {
                    lossIndex.Add(indx);
                    // Interpolation.dataInterpolation searches for exactly 1.7e308 when it picks
                    // the positions to fill.
                    GetCalcYVal.Add(1.7e308);
                }
                else
                {
                    GetCalcYVal.Add(c * _multiplier + _offsetAdder);
                }
                indx++;
            }
        }
        public List<double> xValues
        {
            get { return _xValues; }
            set { _xValues = value; }
        }
        public string FileName
        {
            get { return _fileName; }
        }
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        /// <summary>
        /// Gets trigger (waveform) time, i.e. the date and time with
        /// offset that corresponds to time zero (0.0) in
        /// the data file.
        /// </summary>
        public double TriggerTime
        {
            get { return _triggerTime; }
            set { _triggerTime = value; }
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        public double LineFrequency
        {
            get { return _lineFreq; }
            set { _lineFreq = value; }
        }
        /// <summary>
        /// Index of the chart in which this channel is loaded
        /// </summary>
        public int ChartIndex { get; set; }
        /// <summary>
        /// Name of the chart in which this channel is loaded
        /// </summary>
        public string ChartName { get; set; }
        /// <summary>
        /// Row Index in ChannelDetails Grid
        /// </summary>
        public int ChannelDetailsRowIndx { get; set; }
        /// <summary>
        /// Index in Delta Grid
        /// </summary>
        public int ChannelDeltaRowIndx { get; set; }

        /// <summary>
        /// Stores the configuration as given; the trigger time starts at 0 and the channel starts
        /// selected, whereas the parameterless constructor leaves Selected false.
        /// </summary>
        public AnalogChannel(int index,
                              string chanelID,
                              string phaseID,
                              string circuit_component_being_monitored,
                              string unit,
                              double multiplier,
                              double offsetAdder,
                              double skewVal,
                              double minRange,
                              double maxRange,
                              double primary,
                              double secondary,
                              char primary_secondary_data_scale_id,
                              string file
                              )
        {
            _index = index;
            _chanelID = chanelID;
            _phaseID = phaseID;
            _circuit_component_being_monitored = circuit_component_being_monitored;
            _unit = unit;
            _multiplier = multiplier;
            _offsetAdder = offsetAdder;
            _skewVal = skewVal;
            _minRange = minRange;
            _maxRange = maxRange;
            _primary = primary;
            _secondary = secondary;
            _primary_secondary_data_scale_id = primary_secondary_data_scale_id;
            _fileName = file;
            _triggerTime = 0;
            _selected = true;
        }

        /// <summary>
        /// Leaves the multiplier at 1.0, the sample lists empty and every other field at its
        /// default; Clone relies on this before it copies fields in.
        /// </summary>
        public AnalogChannel() { }
    }

    /// <summary>
    /// Defines ComTrade status channel.
    /// </summary>
    public class StatusChannel
    {
        int _index;								//Status channel index
        string _chanelID;						//Status channel name
        double _offsetAdder;
        string _phaseID;						//Phase identification
        string _circuit_component_being_monitored;			//Circuit component being monitored
        byte _Normal_state;						//Normal state of A
        string _fileName;
        string _startTime;
        double _triggerTime;
        Color _lineColor;                      // Color of the Line while ploting.
        double _lineFreq;

        public int Index
        {
            get { return _index; }
        }

        public string chanelID
        {
            get { return _chanelID; }
            set { _chanelID = value; }
        }

        public double LineFrequency
        {
            get { return _lineFreq; }
            set { _lineFreq = value; }
        }

        public string phaseID
        {
            get { return _phaseID; }
        }

        /// <summary>
        /// Auto-property defaulting to false; neither constructor sets it, unlike AnalogChannel,
        /// which starts selected.
        /// </summary>
        public bool Selected
        {
            get;
            set;
        }

        public string circuit_component_being_monitored
        {
            get { return _circuit_component_being_monitored; }
        }

        public byte Normal_state
        {
            get { return _Normal_state; }
        }
        public List<double> GetCalcYVal
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the analogue version, this has no sentinel check and no lossIndex. Nothing in
        /// this class assigns _multiplier or _offsetAdder after initialization, so they stay at 1.0
        /// and 0, and GetCalcYVal comes out as a new list equal to yValues: [0, 1, 1] stays [0, 1,
        /// 1].
        /// </summary>
        public void setCalcYVals()
        {
            GetCalcYVal = (from c in _yValues select c * _multiplier + _offsetAdder).ToList<double>();
        }
        public List<double> yValues
        {
            get { return _yValues; }
            set { _yValues = value; }
        }
        public int sampleRate
        {
            get;
            set;
        }
        public List<double> xValues
        {
            get { return _xValues; }
            set { _xValues = value; }
        }
        /// <summary>
        /// The lists start empty, so yValues and xValues are non-null until a caller assigns null,
        /// and the 1.0 default keeps setCalcYVals from scaling.
        /// </summary>
        private double _multiplier = 1.0;
        private List<double> _yValues = new List<double>();
        private List<double> _xValues = new List<double>();
        public string FileName
        {
            get { return _fileName; }
        }
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        /// <summary>
        /// Gets trigger (waveform) time, i.e. the date and time with
        /// offset that corresponds to time zero (0.0) in
        /// the data file.
        /// </summary>
        public double TriggerTime
        {
            get { return _triggerTime; }
            set { _triggerTime = value; }
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }
        /// <summary>
        /// Row Index in ChannelDetails Grid
        /// </summary>
        public int ChannelDetailsRowIndx { get; set; }
        /// <summary>
        /// Index in Delta Grid
        /// </summary>
        public int ChannelDeltaRowIndx { get; set; }

        /// <summary>
        /// Stores the configuration as given and sets the trigger time to 0; Selected, colour, line
        /// frequency and sample lists keep their defaults.
        /// </summary>
        public StatusChannel(int index,
                              string chanelID,
                              string phaseID,
                              string circuit_component_being_monitored,
                              byte Normal_state,
                              string file)
        {
            _index = index;
            _chanelID = chanelID;
            _phaseID = phaseID;
            _circuit_component_being_monitored = circuit_component_being_monitored;
            _Normal_state = Normal_state;
            _fileName = file;
            _triggerTime = 0;
        }

        public StatusChannel() { }
    }

    /// <summary>
    /// Plain record kept in AnalogChannel.lossPcktLst; smplTime is held as text, so any arithmetic
    /// on it needs parsing first.
    /// </summary>
    public class LossPckt
    {
        public string chnlName { get; set; }
        public int smplCount { get; set; }

        public string smplTime { get; set; }
    }
}
