/*
 * Exposes a selector switch's settings as editable properties, adding them to the general widget
 * settings inherited from the base class. The constructor first lets the base snapshot the
 * container's general settings, then copies the switch's colours, type and three position labels
 * into private fields when the container holds a switch. Each setter stores the value locally and
 * then writes it through to the switch, so the property browser and the switch stay in step; when
 * there is no switch, edits live only in this object.
 */
using System.Drawing;
using System.ComponentModel;

namespace Obsaro
{
    /// <summary>
    /// The Category, Description and DisplayName attributes on each property set how a property
    /// browser groups, explains and labels it.
    /// </summary>
    class SelectorSwitchProperties : WidgetCommonProperties
    {
        WidgetContainer _WidgetContainer = null;
        /// <summary>
        /// These defaults stay in effect only when the container has no selector switch at
        /// construction time.
        /// </summary>
        Color _BackColor = Color.MediumBlue;
        Color _SwitchForeColor = Color.DarkRed;
        SelectorSwitch.Switch _SwitchType = SelectorSwitch.Switch.ThreeWay;
        string _Position1Text = "Posi. 1";
        string _Position3Text = "Posi. 3";
        string _Position2Text = "Posi. 2";
         
        /// <summary>
        /// Widget must not be null: its WidgetModel is read directly here, and every setter reaches
        /// through it to the switch.
        /// </summary>
        public SelectorSwitchProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The base constructor normally has already copied the container's model; the check
            // keeps the AnnunciatorType setter, which also writes back to the container, from
            // running when the two match.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }

            _WidgetContainer = Widget;
            // Values are read once here, so later changes made directly on the switch are not
            // reflected by the getters.
            if (_WidgetContainer.SelectorSwitch != null)
            {
                _BackColor = _WidgetContainer.SelectorSwitch.LEDBackColor;
                _SwitchForeColor = _WidgetContainer.SelectorSwitch.SwitchForeColor;
                _SwitchType = _WidgetContainer.SelectorSwitch.SwitchType;
                _Position1Text = _WidgetContainer.SelectorSwitch.Position1Text; 
                _Position2Text = _WidgetContainer.SelectorSwitch.Position2Text;
                _Position3Text = _WidgetContainer.SelectorSwitch.Position3Text;
            }
        }
        
        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Select Color for Background")]
        public Color BackColor 
        {
            get
            {
                return _BackColor;
            }
            // The local field is updated even when there is no switch, so the getter returns the
            // last edit either way.
            set 
            {
                _BackColor = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.LEDBackColor = value;
                }
            }
        }

        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Select Switch indicator color.")]
        public Color ForeColor
        {
            get
            {
                return _SwitchForeColor;
            }
            set
            {
                _SwitchForeColor = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.SwitchForeColor = value;
                }
            }
        }

        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Select Switch type. ThreeWay type is for indicating three values")]
        public SelectorSwitch.Switch SwitchType
        {
            get
            {
                return _SwitchType;
            }
            // Only the type is written; the three position labels are left as they are, whatever
            // type is chosen.
            set
            {
                _SwitchType = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.SwitchType = value;
                }
            }
        }

        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Enter a lable for the postion 1.")]
        [DisplayName("Position1 Text")]
        public string Position1Text
        {
            get
            {
                return _Position1Text;
            }
            set
            {
                _Position1Text = value;
                if (_WidgetContainer.SelectorSwitch != null)
                {
                    _WidgetContainer.SelectorSwitch.Position1Text = value;
                }
            }
        }

        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Enter a lable for the postion 3.")]
        [DisplayName("Position3 Text")]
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

        [CategoryAttribute("Selector Switch Settings")]
        [DescriptionAttribute("Enter a lable for the postion 2.")]
        [DisplayName("Position2 Text")]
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
