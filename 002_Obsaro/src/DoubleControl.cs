/*
 * Holds three unrelated types. PrpertyTest wraps one integer and uses a custom type converter.
 * DomainNames is sized once from a domain count. FourwayLEDProperties is the object a property
 * grid edits for a four-way LED widget: its constructor copies the LED's current settings into
 * cached fields, and each setter updates its field and then writes the value to the container's
 * FourWayLED when one exists. When there is no LED, edits only change the cached values, and
 * nothing here pushes them to an LED created later.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// The attribute makes designers and property grids use testTypeConverter when converting this
    /// type to and from other representations.
    /// </summary>
    [TypeConverter(typeof(testTypeConverter))]
    public class PrpertyTest
    {
        int ii;
        public int IntVal
        {
            get { return ii; }
            set
            {
                ii = value;
            }
        }
    }

    public class DomainNames
    {
        public int no_of_doms;
        public DOMAIN_INFO_Struct[] DomainInfo;

        /// <summary>
        /// The array length equals no_of_domains and every element starts at its default value. A
        /// count of zero gives an empty array; a negative count makes the array creation throw
        /// OverflowException.
        /// </summary>
        public DomainNames(int no_of_domains)
        {
            no_of_doms = no_of_domains;
            DomainInfo = new DOMAIN_INFO_Struct[no_of_doms];
        }
    }

    class FourwayLEDProperties : WidgetCommonProperties
    {
        WidgetContainer _WidgetContainer;
        /// <summary>
        /// These defaults stay in effect only when the container has no FourWayLED at construction
        /// time.
        /// </summary>
        private System.Drawing.Color _BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _ActColor = System.Drawing.Color.LimeGreen;
        private System.Drawing.Color _InActColor = System.Drawing.Color.LimeGreen;
        private System.Drawing.Color _ValueDisplayColor = System.Drawing.Color.LimeGreen;
        private bool _ShowValue;

        public FourwayLEDProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Copies the widget's model into the inherited AnnunciatorType, assigning only when
            // the two differ.
            if (AnnunciatorType != Widget.WidgetModel)
                AnnunciatorType = Widget.WidgetModel;
            _WidgetContainer = Widget;
            // When this is null the color defaults above and ShowValue false remain, and every
            // setter skips the write to the LED.
            if (_WidgetContainer.FourWayLED != null)
            {
                _ShowValue = _WidgetContainer.FourWayLED.ShowValue;
                _ValueDisplayColor = _WidgetContainer.FourWayLED.ValueColor;
                _InActColor = _WidgetContainer.FourWayLED.InactiveColor2;
                _ActColor = _WidgetContainer.FourWayLED.ActiveColor2;
                _BackColor = _WidgetContainer.FourWayLED.BackColor;
            }
        }

        /// <summary>
        /// Category and Description control grouping and the help text in a PropertyGrid; they do
        /// not change behavior.
        /// </summary>
        [System.ComponentModel.Description("Select Color for Background")]
        [System.ComponentModel.Category("Four way Indicator Settings")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
                // Each setter checks for null again because the LED may be absent; the cached
                // field is updated in either case.
                if (_WidgetContainer.FourWayLED != null)
                {
                    _WidgetContainer.FourWayLED.BackColor = value;
                }
            }
        }

        [System.ComponentModel.Description("Select color for Active LED.")]
        [System.ComponentModel.Category("Four way Indicator Settings")]
        public System.Drawing.Color ActiveColor
        {
            get
            {
                return _ActColor;
            }
            set
            {
                _ActColor = value;
                if (_WidgetContainer.FourWayLED != null)
                {
                    _WidgetContainer.FourWayLED.ActiveColor2 = value;
                    // Each time the active color is set, the LED's first active color is forced to
                    // WhiteSmoke, so only ActiveColor2 follows the user's choice.
                    _WidgetContainer.FourWayLED.ActiveColor1 = System.Drawing.Color.WhiteSmoke;
                }
            }
        }

        [System.ComponentModel.Category("Four way Indicator Settings")]
        [System.ComponentModel.Description("Select color for Inactive LEDs.")]
        public System.Drawing.Color InactiveColor
        {
            get
            {
                return _InActColor;
            }
            set
            {
                _InActColor = value;
                if (_WidgetContainer.FourWayLED != null)
                {
                    _WidgetContainer.FourWayLED.InactiveColor2 = value;
                    // Mirrors ActiveColor: the LED's first inactive color is reset to WhiteSmoke
                    // whenever this color changes.
                    _WidgetContainer.FourWayLED.InactiveColor1 = System.Drawing.Color.WhiteSmoke;
                }
            }
        }

        [System.ComponentModel.DisplayName("Value Display Color")]
        [System.ComponentModel.Category("Four way Indicator Settings")]
        [System.ComponentModel.Description("Select color for Active LED value.")]
        public System.Drawing.Color ValueDisplayColor
        {
            get
            {
                return _ValueDisplayColor;
            }
            set
            {
                _ValueDisplayColor = value;
                if (_WidgetContainer.FourWayLED != null)
                {
                    _WidgetContainer.FourWayLED.ValueColor = value;
                }
            }
        }

        /// <summary>
        /// The grid shows this as ShowText, but it reads and writes the LED's ShowValue.
        /// </summary>
        [System.ComponentModel.Description("Select True to display the Active LED value.")]
        [System.ComponentModel.Category("Four way Indicator Settings")]
        public bool ShowText
        {
            get
            {
                return _ShowValue;
            }
            set
            {
                _ShowValue = value;
                if (_WidgetContainer.FourWayLED != null)
                {
                    _WidgetContainer.FourWayLED.ShowValue = value;
                }
            }
        }
    }
}
