/*
 * Exposes a selector switch widget's settings (background color, indicator color, switch type and
 * three position labels) as properties that carry category, display-name and description
 * attributes for property-browsing tools. The constructor aligns the inherited AnnunciatorType
 * with the container's widget model. If the container already holds a SelectorSwitch, it then
 * copies that switch's current values into the backing fields. Each setter stores the value
 * locally and then forwards it to the container's switch when one exists, so reads always come
 * from the fields.
 */
using System.ComponentModel;

namespace Obsaro
{
    class SelectorSwitchProperties : WidgetCommonProperties
    {
        /// <summary>
        /// The switch is looked up through this container on every set rather than cached, so a
        /// switch attached after construction still receives later changes.
        /// </summary>
        private WidgetContainer _WidgetContainer;
        /// <summary>
        /// These initial values survive only when the container has no SelectorSwitch at
        /// construction time.
        /// </summary>
        private System.Drawing.Color _BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _SwitchForeColor = System.Drawing.Color.DarkRed;
        private SelectorSwitch.Switch _SwitchType = SelectorSwitch.Switch.ThreeWay;
        private string _Position1Text = "Posi. 1";
        private string _Position3Text = "Posi. 3";
        private string _Position2Text = "Posi. 2";
        /// <summary>
        /// Widget must not be null, because WidgetModel is read before anything else.
        /// </summary>
        public SelectorSwitchProperties(WidgetContainer Widget) : base(Widget)
        {
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            // With no switch present, the defaults stand: for example, Position1Text stays "Posi.
            // 1" and SwitchType stays ThreeWay.
            if (_WidgetContainer.SelectorSwitch != null)
            {
                // The switch's LEDBackColor feeds the BackColor property, so the two names differ
                // for the same value.
                _BackColor = _WidgetContainer.SelectorSwitch.LEDBackColor;
                _SwitchForeColor = _WidgetContainer.SelectorSwitch.SwitchForeColor;
                _SwitchType = _WidgetContainer.SelectorSwitch.SwitchType;
                _Position1Text = _WidgetContainer.SelectorSwitch.Position1Text;
                _Position2Text = _WidgetContainer.SelectorSwitch.Position2Text;
                _Position3Text = _WidgetContainer.SelectorSwitch.Position3Text;
            }

        }
        [Category("Selector Switch Settings")]
        [Description("Select Color for Background")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                // The field is written before the null check, so the getter returns the new color
                // even when no switch exists to receive it.
                _BackColor = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.LEDBackColor = value;
                }
            }
        }
        [Description("Select Switch indicator color.")]
        [Category("Selector Switch Settings")]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return _SwitchForeColor;
            }
            set
            {
                // This property maps to the switch's SwitchForeColor, not to any ForeColor on the
                // switch itself.
                _SwitchForeColor = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.SwitchForeColor = value;
                }
            }
        }
        [Description("Select Switch type. ThreeWay type is for indicating three values")]
        [Category("Selector Switch Settings")]
        public SelectorSwitch.Switch SwitchType
        {
            get
            {
                return _SwitchType;
            }
            set
            {
                _SwitchType = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.SwitchType = value;
                }
            }
        }
        [Category("Selector Switch Settings")]
        [DisplayName("Position1 Text")]
        [Description("Enter a lable for the postion 1.")]
        public string Position1Text
        {
            get
            {
                return _Position1Text;
            }
            set
            {
                // No validation is applied, so null or empty labels are stored and forwarded
                // unchanged.
                _Position1Text = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.Position1Text = value;
                }
            }
        }
        [DisplayName("Position3 Text")]
        [Category("Selector Switch Settings")]
        [Description("Enter a lable for the postion 3.")]
        public string Position3Text
        {
            get
            {
                return _Position3Text;
            }
            set
            {
                _Position3Text = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.Position3Text = value;
                }
            }
        }
        [DisplayName("Position2 Text")]
        [Description("Enter a lable for the postion 2.")]
        [Category("Selector Switch Settings")]
        public string Position2Text
        {
            get
            {
                return _Position2Text;
            }
            set
            {
                _Position2Text = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.Position2Text = value;
                }
            }
        }
    }
}
