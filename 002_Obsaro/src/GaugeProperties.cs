/*
 * Connects the property grid to whichever gauge control a widget container holds. It keeps local
 * copies of colours, range and division count. The constructor first syncs AnnunciatorType. It
 * then reads each setting from the first non-null of CircularGauge, AngularGauge or LinearGauge,
 * in that order, and keeps the field defaults when none exists. Each setter stores the value
 * locally, then writes it to the gauge chosen by the same order. The linear gauge uses different
 * member names and takes no outer label colour. MinValue, MaxValue and NumberOfDivs ignore
 * negative input.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;


namespace Obsaro
{
    public class GaugeProperties : WidgetCommonProperties
    {
        /// <summary>
        /// Held so the setters can reach the live gauge; AngularGaugeProperties keeps its own
        /// reference to the same container.
        /// </summary>
        WidgetContainer _WidgetContainer;
        /// <summary>
        /// These defaults stay in place for a container with no gauge, and for settings the chosen
        /// gauge type does not supply.
        /// </summary>
        Color _InnerBackColor = Color.Black;
        Color _OuterBackColor = Color.DarkGray;
        Color _InnerLabelColor = Color.Silver;
        Color _OuterLabelColor = Color.DarkGray;
        Color _NeedleColor = Color.WhiteSmoke;
        /// <summary>
        /// Stored as float to match the gauges' Min and Max, but shown as int. The getters truncate
        /// toward zero, so a gauge Min of 12.7 shows as 12.
        /// </summary>
        float _MinVal = 0;
        float _MaxVal = 100;
        int _DivNo = 5;

        public GaugeProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Makes AnnunciatorType match the container's model before any gauge values are read.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;

            // The if/else order decides which gauge wins: when a container has both a circular and
            // an angular gauge, only the circular one is read and, later, written.
            if (_WidgetContainer.CircularGauge != null)
            {
                _InnerBackColor = _WidgetContainer.CircularGauge.InnerBackColor;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _InnerBackColor = _WidgetContainer.AngularGauge.InnerBackColor;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                _InnerBackColor = _WidgetContainer.LinearGauge.InnerBackColor;
            }

            if (_WidgetContainer.CircularGauge != null)
            {
                _OuterBackColor = _WidgetContainer.CircularGauge.OuterBackColor;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _OuterBackColor = _WidgetContainer.AngularGauge.OuterBackColor;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                _OuterBackColor = _WidgetContainer.LinearGauge.OuterBackColor;
            }


            if (_WidgetContainer.CircularGauge != null)
            {
                _InnerLabelColor = _WidgetContainer.CircularGauge.InnerLabelColor;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _InnerLabelColor = _WidgetContainer.AngularGauge.InnerLabelColor;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                // The linear gauge has a single LabelColor, which is shown as the inner label
                // colour.
                _InnerLabelColor = _WidgetContainer.LinearGauge.LabelColor;
            }


            // There is no linear branch, so a linear-only container keeps the DarkGray default for
            // the outer label colour.
            if (_WidgetContainer.CircularGauge != null)
            {
                _OuterLabelColor = _WidgetContainer.CircularGauge.OuterLabelColor;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _OuterLabelColor = _WidgetContainer.AngularGauge.OuterLabelColor;
            }

            if (_WidgetContainer.CircularGauge != null)
            {
                _NeedleColor = _WidgetContainer.CircularGauge.NeedleColor;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _NeedleColor = _WidgetContainer.AngularGauge.NeedleColor;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                // For a linear gauge, the needle colour comes from GaugeInnerForeColor.
                _NeedleColor = _WidgetContainer.LinearGauge.GaugeInnerForeColor;
            }


            if (_WidgetContainer.CircularGauge != null)
            {
                _MinVal = _WidgetContainer.CircularGauge.Min;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _MinVal = _WidgetContainer.AngularGauge.Min;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                _MinVal = _WidgetContainer.LinearGauge.Min;
            }


            if (_WidgetContainer.CircularGauge != null)
            {
                _MaxVal = _WidgetContainer.CircularGauge.Max;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _MaxVal = _WidgetContainer.AngularGauge.Max;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                _MaxVal = _WidgetContainer.LinearGauge.Max;
            }


            if (_WidgetContainer.CircularGauge != null)
            {
                _DivNo = _WidgetContainer.CircularGauge.OuterNoOfDivisions;
            }
            else if (_WidgetContainer.AngularGauge != null)
            {
                _DivNo = _WidgetContainer.AngularGauge.OuterNoOfDivisions;
            }
            else if (_WidgetContainer.LinearGauge != null)
            {
                // The linear gauge uses NoOfDivisions rather than OuterNoOfDivisions.
                _DivNo = _WidgetContainer.LinearGauge.NoOfDivisions;
            }

        }


        [Category("Gauge Settings")]
        [DisplayName("Inner BackColor")]
        [Description("Select Color for inner area")]
        public Color InnerBackColor
        {
            get
            {
                return this._InnerBackColor;
            }
            set
            {
                // The local copy is updated first, so the getter returns the new value even when
                // no gauge exists to receive it.
                this._InnerBackColor = value;
                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.InnerBackColor = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.InnerBackColor = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    _WidgetContainer.LinearGauge.InnerBackColor = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [DisplayName("Outer BackColor")]
        [Description("Select Color for outer circle. Not for Linear gauge")]
        public Color OuterBackColor
        {
            get
            {
                return this._OuterBackColor;
            }
            set
            {
                this._OuterBackColor = value;
                // The value goes to the circular gauge first, then the angular, then the linear,
                // and stops at the first that exists.
                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.OuterBackColor = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.OuterBackColor = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    // For a linear gauge, the value is still written, to
                    // LinearGauge.OuterBackColor.
                    _WidgetContainer.LinearGauge.OuterBackColor = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [DisplayName("Inner LabelColor")]
        [Description("Select Color for inner value label")]
        public Color InnerLabelColor
        {
            get
            {
                return this._InnerLabelColor;
            }
            set
            {
                this._InnerLabelColor = value;
                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.InnerLabelColor = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.InnerLabelColor = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    // The inner label colour maps to the linear gauge's single LabelColor.
                    _WidgetContainer.LinearGauge.LabelColor = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [DisplayName("Outer LabelColor")]
        [Description("Select Color for outer value label. Not for Linear gauge")]
        public Color OuterLabelColor
        {
            get
            {
                return this._OuterLabelColor;
            }
            set
            {
                // With only a linear gauge, no branch matches, so only the local value changes.
                this._OuterLabelColor = value;
                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.OuterLabelColor = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.OuterLabelColor = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [DisplayName("Needle Color")]
        [Description("Select Color for needle. Needle Foreground color for linear gauge")]
        public Color NeedleColor
        {
            get
            {
                return this._NeedleColor;
            }
            set
            {
                this._NeedleColor = value;
                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.NeedleColor = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.NeedleColor = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    // For a linear gauge, the needle colour is written to GaugeInnerForeColor.
                    _WidgetContainer.LinearGauge.GaugeInnerForeColor = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [Description("Specify the minimum range for gauge")]
        public int MinValue
        {
            get
            {
                return (int)this._MinVal;
            }
            set
            {
                // A negative value is dropped without an exception, and both the local and gauge
                // values stay as they were; 0 is accepted. Min is checked only for sign, not
                // against Max.
                if (value < 0)
                {
                    return;
                }
                // The int is widened to float for storage, so the getter gives the same whole
                // number back.
                _MinVal = value;

                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.Min = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.Min = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    _WidgetContainer.LinearGauge.Min = value;
                }
            }
        }

        [Category("Gauge Settings")]
        [Description("Specify the maximum range for gauge")]
        public int MaxValue
        {
            get
            {
                return (int)this._MaxVal;
            }
            set
            {
                // Same sign-only check as MinValue; for example, 50 is accepted even when Min is
                // 80.
                if (value < 0)
                {
                    return;
                }
                _MaxVal = value;

                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.Max = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.Max = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    _WidgetContainer.LinearGauge.Max = value;
                }
            }
        }
        [Category("Gauge Settings")]
        [DisplayName("Number Of Divs")]
        [Description("Specify the Number of value division")]
        public int NumberOfDivs
        {
            get
            {
                return this._DivNo;
            }
            set
            {
                // Negative counts are ignored; 0 is accepted and passed to the gauge unchanged.
                if (value < 0)
                {
                    return;
                }
                _DivNo = value;

                if (_WidgetContainer.CircularGauge != null)
                {
                    _WidgetContainer.CircularGauge.OuterNoOfDivisions = value;
                }
                else if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.OuterNoOfDivisions = value;
                }
                else if (_WidgetContainer.LinearGauge != null)
                {
                    // The linear gauge's count is NoOfDivisions; the others use
                    // OuterNoOfDivisions.
                    _WidgetContainer.LinearGauge.NoOfDivisions = value;
                }
            }
        }

    }
}
