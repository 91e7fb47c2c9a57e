/*
 * Exposes a knob widget's colors, value range and division count as categorized, described
 * properties, mirroring each one into the knob held by the widget container. The constructor
 * copies the knob's current values into local fields when a knob exists, so the getters start out
 * matching it. Each setter stores the value locally first and then pushes it to the knob only if
 * one is present. Negative range and division values are ignored.
 */
namespace Obsaro
{
    using System.Drawing;
    using System.ComponentModel;

    public class KnobProperties : WidgetCommonProperties
    {
        #region Private Data
        private System.Drawing.Color _BackColor1 = Color.FromArgb(64, 64, 64);
        private System.Drawing.Color _BackColor2 = Color.Gainsboro;
        private System.Drawing.Color _LabelColor = Color.Black;
        private int _MinVal;
        private int _MaxVal = 100;
        private int _DivNo;
        private WidgetContainer _WidgetContainer;
        #endregion

        public KnobProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Brings the inherited annunciator type in line with the container's widget model when
            // the two differ.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            // With no knob, the fields keep their defaults: dark gray and Gainsboro backgrounds,
            // black label, range 0 to 100 and zero divisions.
            if (_WidgetContainer.Knob != null)
            {
                _BackColor1 = _WidgetContainer.Knob.Color1;
                _BackColor2 = _WidgetContainer.Knob.Color2;
                // The label color is read from the tick mark color; the LabelColor setter writes
                // the same value to both, so they stay equal.
                _LabelColor = _WidgetContainer.Knob.TickMarkColor;
                _MinVal = _WidgetContainer.Knob.Min;
                _MaxVal = _WidgetContainer.Knob.Max;
                _DivNo = _WidgetContainer.Knob.NoOfDivisions;
            }
        }
        #region Public Members
        [Category("Knob Settings"), Description("Select first Color for Gradient background")]
        public Color BackColor1
        {
            get { return _BackColor1; }
            set 
            {
                _BackColor1 = value;
                // The local value is kept even without a knob, so the getter still returns what
                // was last set.
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.Color1 = value;
                }
            }
        }

        [Category("Knob Settings"), Description("Select Second Color for Gradient background")]
        public Color BackColor2
        {
            get { return _BackColor2; }
            set 
            {
                _BackColor2 = value;
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.Color2 = value;
                }
            }
        }

        [Category("Knob Settings"), Description("Select foreground color for label")]
        public Color LabelColor
        {
            get { return _LabelColor; }
            set
            {
                _LabelColor = value;
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.LabelColor = value;
                    // One setting drives both the label and the tick marks.
                    _WidgetContainer.Knob.TickMarkColor = value;
                }
            }
        }

        [Category("Knob Settings"), Description("Specify the minimum range for guage")]
        public int MinValue
        {
            get { return _MinVal; }
            set
            {
                // Setting -5, for example, returns early and keeps the previous minimum; the knob
                // is not touched.
                if (value < 0) return;
                _MinVal = value;
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.Min = value;
                }
            }
        }

        [Category("Knob Settings"), Description("Specify the maximum range for guage")]
        public int MaxValue
        {
            get { return _MaxVal; }
            set
            {
                // A negative maximum is likewise dropped, leaving the old value in place.
                if (value < 0)   return;
                _MaxVal = value;
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.Max = value;
                }
            }
        }

        [Category("Knob Settings"), Description("Specify the Number of value division")]
        public int NumberOfDivs
        {
            get { return _DivNo; }
            set
            {
                // Zero divisions is accepted; only negative counts are rejected.
                if (value < 0) return;
                _DivNo = value;
                if (_WidgetContainer.Knob != null)
                {
                    _WidgetContainer.Knob.NoOfDivisions = value;
                }
            }
        }
        #endregion
    }
}
