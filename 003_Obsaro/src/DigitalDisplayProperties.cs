/*
 * Keeps the background and digit colors of a digital display widget for editing through
 * attribute-driven property browsers, and passes each change on to the container's DigitalDisplay
 * when one exists. The constructor first brings AnnunciatorType into line with the container's
 * WidgetModel. It then copies the colors from the existing display, or keeps the MediumBlue and
 * LightBlue defaults if there is none. Both setters store the new value locally before forwarding
 * it, so the getters return the last value assigned.
 */
using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    public class DigitalDisplayProperties:WidgetCommonProperties
    {
        WidgetContainer _WidgetContainer;
        Color _BackColor = Color.MediumBlue;
        Color _DigitColor = Color.LightBlue;
        public DigitalDisplayProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The value is only assigned when it differs from the container's WidgetModel, after
            // the base constructor has run.
            if (this.AnnunciatorType !=Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            this._WidgetContainer = Widget;
            // With no display attached, the fields keep their MediumBlue and LightBlue defaults.
            if (this._WidgetContainer.DigitalDisplay != null)
            {
                this._BackColor = _WidgetContainer.DigitalDisplay.InnerColor;
                this._DigitColor = _WidgetContainer.DigitalDisplay.DigitColor;
            }
        }
        /// <summary>
        /// Gets or sets the back color.
        /// </summary>
        /// <value>The color of the back.</value>
        [DescriptionAttribute("Select Color for Background")]
        [CategoryAttribute("Digital display Settings")]
        public Color  BackColor
        {
            get { return _BackColor; }
            set 
            { 
                // The value is stored first, so the getter reflects it even when there is no
                // display to push it to.
                _BackColor = value;
                if (_WidgetContainer.DigitalDisplay != null)
                {
                    this._WidgetContainer.DigitalDisplay.InnerColor = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the color of the digit.
        /// </summary>
        /// <value>The color of the digit.</value>
        [DisplayName("Digit Color")]
        [DescriptionAttribute("Select Segment color")]
        [CategoryAttribute("Digital display Settings")]
        public Color  DigitColor
        {
            get { return _DigitColor; }
            set 
            { 
                // This follows the same order as BackColor: the local value is stored, then
                // forwarded to DigitalDisplay.DigitColor when a display exists.
                _DigitColor = value;
                if (_WidgetContainer.DigitalDisplay != null)
                {
                    this._WidgetContainer.DigitalDisplay.DigitColor = value;
                }
            }
        }
    }
}
