/*
 * Presents a three-way LED indicator's background colour and three lamp colours as editable,
 * grouped properties. The constructor first aligns the inherited AnnunciatorType with the
 * container's widget model. When an indicator exists, it then copies the indicator's current fill,
 * upper, middle and lower colours into backing fields. Each setter stores the new colour and
 * forwards it to the matching indicator property, so the getters return the last value set or
 * captured rather than re-reading the indicator.
 */
namespace Obsaro
{

    public class ThreeWayLEDProperties : WidgetCommonProperties
    {
        private WidgetContainer _WidgetContainer;
        private System.Drawing.Color _BackColor = System.Drawing.Color.Black;
        private System.Drawing.Color _UpperLEDColor = System.Drawing.Color.Red;
        /// <summary>
        /// This fallback is used only when the container has no ThreeWayLEDIndicator. The arguments
        /// 255, 128 and 0 are the red, green and blue components.
        /// </summary>
        private System.Drawing.Color _MiddleLEDColor = System.Drawing.Color.FromArgb(255, 128, 0);
        private System.Drawing.Color _LowerLEDColor = System.Drawing.Color.LimeGreen;

        public ThreeWayLEDProperties(WidgetContainer Widget) : base(Widget)
        {
            // Reads Widget.WidgetModel, so Widget must be non-null. The write is skipped when the
            // two values already match.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }

            _WidgetContainer = Widget;

            // Without an indicator, the four fields keep their defaults and every setter below
            // only updates its own field.
            if (_WidgetContainer.ThreeWayLEDIndicator != null)
            {
                _BackColor = _WidgetContainer.ThreeWayLEDIndicator.FillColor;
                _UpperLEDColor = _WidgetContainer.ThreeWayLEDIndicator.UpperColorLight;
                _MiddleLEDColor = _WidgetContainer.ThreeWayLEDIndicator.MiddleColorLight;
                _LowerLEDColor = _WidgetContainer.ThreeWayLEDIndicator.LowerColorLight;
            }

        }

        /// <summary>
        /// This property has no DisplayName attribute, so a property browser lists it under the
        /// name BackColor. Its value maps to the indicator's FillColor, not to a property named
        /// BackColor.
        /// </summary>
        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.Description("Select Color background area")]
        public System.Drawing.Color BackColor
        {
            get { return _BackColor; }
            set
            {
                _BackColor = value;

                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.FillColor = value;
                }
            }
        }

        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.Description("Select Color for Upper LED")]
        [System.ComponentModel.DisplayName("Upper LED Color")]
        public System.Drawing.Color UpperLEDColor
        {
            get { return _UpperLEDColor; }
            set
            {
                _UpperLEDColor = value;

                // The indicator may be absent, so each setter checks for it again. The colour is
                // still stored locally, and the getter returns it either way.
                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.UpperColorLight = value;
                }
            }
        }

        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.Description("Select Color for Middle LED")]
        [System.ComponentModel.DisplayName("Middle LED Color")]
        public System.Drawing.Color MiddleLEDColor
        {
            get { return _MiddleLEDColor; }
            set
            {
                _MiddleLEDColor = value;

                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.MiddleColorLight = value;
                }
            }
        }

        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.Description("Select Color for Lower LED")]
        [System.ComponentModel.DisplayName("Lower LED Color")]
        public System.Drawing.Color LowerLEDColor
        {
            get
            {
                return _LowerLEDColor;
            }
            set
            {
                _LowerLEDColor = value;

                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.LowerColorLight = value;
                }
            }
        }
    }
}
