using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Obsaro
{
    /// <summary>
    /// Property-grid panel for a disconnect switch widget. Each colour is kept in a backing field
    /// here and also pushed to the container's disconnect switch, so the grid shows the last value
    /// set even when no switch exists.
    /// </summary>
    class DisconnectedSwitchProperties : WidgetCommonProperties
    {
        WidgetContainer _WidgetContainer;
        Color _Mod1BackColor = Color.MediumBlue;
        Color _Mod2BackColor = Color.MediumBlue;
        Color _Mod3BackColor = Color.MediumBlue;
        Color _Mod4BackColor = Color.MediumBlue;
        Color _Mod1ForeColor = Color.LightBlue;
        Color _Mod2ForeColor = Color.LightBlue;
        Color _Mod3ForeColor = Color.LightBlue;
        Color _Mod4ForeColor = Color.LightBlue;

        public DisconnectedSwitchProperties(WidgetContainer Widget) : base(Widget)
        {
            // AnnunciatorType is synced to the widget's model before any colour is read, so it
            // holds the container's model whether or not a disconnect switch is present.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }

            _WidgetContainer = Widget;
            // Without a disconnect switch the eight fields keep their defaults, MediumBlue
            // background and LightBlue indicator, so the grid opens on those rather than on the
            // widget's colours.
            if (_WidgetContainer.DisconnectSwitch != null)
            {
                // Initial values are read from DisconnectSwitch, and every setter writes back to
                // it. A value read back from the grid is the last one set here, not one re-read
                // from the switch.
                _Mod1BackColor = _WidgetContainer.DisconnectSwitch.Mode1Settings.BackColor;
                _Mod1ForeColor = _WidgetContainer.DisconnectSwitch.Mode1Settings.ForeColor;
                _Mod2BackColor = _WidgetContainer.DisconnectSwitch.Mode2Settings.BackColor;
                _Mod2ForeColor = _WidgetContainer.DisconnectSwitch.Mode2Settings.ForeColor;
                _Mod3BackColor = _WidgetContainer.DisconnectSwitch.Mode3Settings.BackColor;
                _Mod3ForeColor = _WidgetContainer.DisconnectSwitch.Mode3Settings.ForeColor;
                _Mod4BackColor = _WidgetContainer.DisconnectSwitch.Mode4Settings.BackColor;
                _Mod4ForeColor = _WidgetContainer.DisconnectSwitch.Mode4Settings.ForeColor;
            }
        }
        #region Disconnect Switch Properties
        [DisplayName("Mode1 BackColor")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        [Description("Select Background Color for Mode 1")]
        public Color Mode1BackColor
        {
            get { return _Mod1BackColor; }
            set
            {
                // The field is stored before the switch check, so the getter returns the new
                // colour even when no switch is present.
                _Mod1BackColor = value;
                // The disconnect switch receives the value; without one, the value lives only in
                // this panel's field.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode1Settings.BackColor = value;
                }
            }
        }
        [Description("Select Background Color for Mode 2")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        [DisplayName("Mode2 BackColor")]
        public Color Mode2BackColor
        {
            get { return _Mod2BackColor; }
            set
            {
                _Mod2BackColor = value;
                // Same rule as Mode1BackColor: the disconnect switch, if any, receives the value.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode2Settings.BackColor = value;
                }

            }
        }
        [DisplayName("Mode3 BackColor")]
        [Description("Select Background Color for Mode 3")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        public Color Mode3BackColor
        {
            get { return _Mod3BackColor; }
            set
            {
                _Mod3BackColor = value;
                // Same rule as Mode1BackColor: the disconnect switch, if any, receives the value.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode3Settings.BackColor = value;
                }
            }
        }
        [Description("Select Background Color for Mode 4")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        [DisplayName("Mode4 BackColor")]
        public Color Mode4BackColor
        {
            get { return _Mod4BackColor; }
            set
            {
                _Mod4BackColor = value;
                // Same rule as Mode1BackColor: the disconnect switch, if any, receives the value.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode4Settings.BackColor = value;
                }
            }
        }
        [DisplayName("Mode1 ForeColor")]
        [Description("Select foreground color. Circuit indicator color for Mode 1")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        public Color Mode1ForeColor
        {
            get { return _Mod1ForeColor; }
            set
            {
                _Mod1ForeColor = value;
                // The foreground colour is the circuit indicator colour. It follows the same rule:
                // the disconnect switch, if any, receives the value.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode1Settings.ForeColor = value;
                }
            }
        }
        [DisplayName("Mode2 ForeColor")]
        [Description("Select foreground color. Circuit indicator color for Mode 2")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        public Color Mode2ForeColor
        {
            get { return _Mod2ForeColor; }
            set
            {
                _Mod2ForeColor = value;
                // Same rule as Mode1ForeColor.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode2Settings.ForeColor = value;
                }
            }
        }
        [DisplayName("Mode3 ForeColor")]
        [Description("Select foreground color. Circuit indicator color for Mode 3")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        public Color Mode3ForeColor
        {
            get { return _Mod3ForeColor; }
            set
            {
                _Mod3ForeColor = value;
                // Same rule as Mode1ForeColor.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode3Settings.ForeColor = value;
                }
            }
        }
        [DisplayName("Mode4 ForeColor")]
        [Description("Select foreground color. Circuit indicator color for Mode 4")]
        [System.ComponentModel.Category("Disconnected switch Settings")]
        public Color Mode4ForeColor
        {
            get { return _Mod4ForeColor; }
            set
            {
                _Mod4ForeColor = value;
                // Same rule as Mode1ForeColor.
                if (_WidgetContainer.DisconnectSwitch != null)
                {
                    _WidgetContainer.DisconnectSwitch.Mode4Settings.ForeColor = value;
                }
            }
        }
        #endregion
    }
}
