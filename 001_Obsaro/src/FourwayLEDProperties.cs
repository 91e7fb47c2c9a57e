/*
 * Exposes the display settings of a widget's four-way LED to a property grid. The constructor
 * first aligns AnnunciatorType with the widget's model. If the widget already has a FourWayLED, it
 * then copies that control's colors and show-value flag into the backing fields. Each setter
 * stores the new value and, when the FourWayLED exists, writes it straight through so an edit
 * shows on the control at once. Without a FourWayLED, values are only held here.
 */
using System.Windows.Forms;

using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System.ComponentModel;

namespace Obsaro
{
    class FourwayLEDProperties : WidgetCommonProperties
    {
        private WidgetContainer _WidgetContainer;
        private bool _ShowValue;

        /// <summary>
        /// These defaults apply only when the widget has no FourWayLED at construction time;
        /// otherwise the constructor overwrites them.
        /// </summary>
        private Color _BackColor = Color.MediumBlue;
        private Color _ActColor = Color.LimeGreen;
        private Color _InActColor = Color.LimeGreen;
        private Color _ValueDisplayColor = Color.LimeGreen;

        public FourwayLEDProperties(WidgetContainer Widget) : base(Widget)
        {
            // The property is assigned only when it differs from the widget model, which avoids a
            // redundant set on the base class.
            if (this.AnnunciatorType != Widget.WidgetModel)
                this.AnnunciatorType = Widget.WidgetModel;

            _WidgetContainer = Widget;

            if (this._WidgetContainer.FourWayLED != null)
            {
                // The control's InactiveColor2 and ActiveColor2 are read here, matching the
                // properties the Inactive and Active setters write.
                this._ShowValue = this._WidgetContainer.FourWayLED.ShowValue;
                this._ValueDisplayColor = this._WidgetContainer.FourWayLED.ValueColor;
                this._InActColor = this._WidgetContainer.FourWayLED.InactiveColor2;
                this._ActColor = this._WidgetContainer.FourWayLED.ActiveColor2;
                this._BackColor = this._WidgetContainer.FourWayLED.BackColor;
            }
        }
        [CategoryAttribute("Four way Indicator Settings")]
        [DescriptionAttribute("Select Color for Background")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;

                // The null check lets the grid edit a widget whose LED is not created; the value
                // stays in _BackColor only.
                if (this._WidgetContainer.FourWayLED != null)
                    this._WidgetContainer.FourWayLED.BackColor = value;
            }
        }

        [DescriptionAttribute("Select color for Active LED.")]
        [CategoryAttribute("Four way Indicator Settings")]
        public System.Drawing.Color ActiveColor
        {
            get
            {
                return _ActColor;
            }
            set
            {
                _ActColor = value;

                if (this._WidgetContainer.FourWayLED != null)
                {
                    // The user's choice goes to ActiveColor2.
                    this._WidgetContainer.FourWayLED.ActiveColor2 = value;

                    // ActiveColor1 is forced to WhiteSmoke on every set, so only ActiveColor2
                    // follows the grid.
                    this._WidgetContainer.FourWayLED.ActiveColor1 = Color.WhiteSmoke;
                }
            }
        }

        [DescriptionAttribute("Select color for Inactive LEDs.")]
        [CategoryAttribute("Four way Indicator Settings")]
        public System.Drawing.Color InactiveColor
        {
            get
            {
                return _InActColor;
            }
            set
            {
                _InActColor = value;

                if (this._WidgetContainer.FourWayLED != null)
                {
                    this._WidgetContainer.FourWayLED.InactiveColor2 = value;

                    // As with ActiveColor, InactiveColor1 is reset to WhiteSmoke each time the
                    // inactive color changes.
                    this._WidgetContainer.FourWayLED.InactiveColor1 = Color.WhiteSmoke;
                }
            }
        }

        [CategoryAttribute("Four way Indicator Settings")]
        [DescriptionAttribute("Select color for Active LED value.")]
        [DisplayName("Value Display Color")]
        public System.Drawing.Color ValueDisplayColor
        {
            get
            {
                return _ValueDisplayColor;
            }
            set
            {
                _ValueDisplayColor = value;

                if (this._WidgetContainer.FourWayLED != null)
                    this._WidgetContainer.FourWayLED.ValueColor = value;
            }
        }

        /// <summary>
        /// ShowText in the grid maps to the control's ShowValue property and to the _ShowValue
        /// field.
        /// </summary>
        [CategoryAttribute("Four way Indicator Settings")]
        [DescriptionAttribute("Select True to display the Active LED value.")]
        public bool ShowText
        {
            get
            {
                return _ShowValue;
            }
            set
            {
                _ShowValue = value;

                if (this._WidgetContainer.FourWayLED != null)
                    this._WidgetContainer.FourWayLED.ShowValue = value;
            }
        }
    }
}
