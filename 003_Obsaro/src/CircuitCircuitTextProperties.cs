using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    #region CircuitCircuitTextProperties
    /// <summary>
    /// Class handles the settings of Circuit Text widget
    /// </summary>
    internal class CircuitCircuitTextProperties : WidgetCommonProperties
    {
        #region Private Variables

        /// <summary>
        /// Kept so every setter can push its value to the live indicator. The constructor
        /// dereferences the container before storing it, so it must not be null.
        /// </summary>
        WidgetContainer _WidgetContainer;
        /// <summary>
        /// Back color for mode 1- By default- System.Drawing.Color.MediumBlue
        /// </summary>
        Color _Mod1BackColor = System.Drawing.Color.MediumBlue;
        /// <summary>
        /// Back color for mode 2- By default- System.Drawing.Color.MediumBlue
        /// </summary>
        Color _Mod2BackColor = System.Drawing.Color.MediumBlue;
        /// <summary>
        /// Back color for mode 3- By default- System.Drawing.Color.MediumBlue
        /// </summary>
        Color _Mod3BackColor = System.Drawing.Color.MediumBlue;
        /// <summary>
        /// Back color for mode 4- By default- System.Drawing.Color.MediumBlue
        /// </summary>
        Color _Mod4BackColor = System.Drawing.Color.MediumBlue;
        /// <summary>
        /// Fore color for mode 1- By default- System.Drawing.Color.LightBlue
        /// </summary>
        Color _Mod1ForeColor = System.Drawing.Color.LightBlue;
        /// <summary>
        /// Fore color for mode 2- By default- System.Drawing.Color.LightBlue
        /// </summary>
        Color _Mod2ForeColor = System.Drawing.Color.LightBlue;
        /// <summary>
        /// Fore color for mode 3- By default- System.Drawing.Color.LightBlue
        /// </summary>
        Color _Mod3ForeColor = System.Drawing.Color.LightBlue;
        /// <summary>
        /// Fore color for mode 4- By default- System.Drawing.Color.LightBlue
        /// </summary>
        Color _Mod4ForeColor = System.Drawing.Color.LightBlue;

        /// <summary>
        /// String to be displayed for mode 1- Default value is "INTERMEDIATE"
        /// </summary>
        string _Mode1Text = "INTERMEDIATE";
        /// <summary>
        /// String to be displayed for mode 2- Default value is "OFF"
        /// </summary>
        string _Mode2Text = "OFF";
        /// <summary>
        /// String to be displayed for mode 3- Default value is "ON"
        /// </summary>
        string _Mode3Text = "ON";
        /// <summary>
        /// String to be displayed for mode 4- Default value is "BAD STATE"
        /// </summary>
        string _Mode4Text = "BAD STATE";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to initialize CircuitCircuitTextProperties with the values from widget container.
        /// </summary>
        /// <param name="Widget"></param>
        public CircuitCircuitTextProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Runs after the base constructor, so AnnunciatorType ends up matching the container's
            // WidgetModel whatever the base set. The comparison skips the write when the two
            // already match.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }

            _WidgetContainer = Widget;
            // With no UserText, all twelve fields keep their defaults: MediumBlue back, LightBlue
            // fore, and "INTERMEDIATE", "OFF", "ON" and "BAD STATE" for modes 1 to 4.
            if (_WidgetContainer.UserText != null)
            {
                // Colours are read here from UserText, which the colour setters below also write
                // to. A reopened property sheet therefore shows the colours last set through this
                // object.
                _Mod1BackColor = _WidgetContainer.UserText.Mode1Settings.BackColor;
                _Mod2BackColor = _WidgetContainer.UserText.Mode2Settings.BackColor;
                _Mod3BackColor = _WidgetContainer.UserText.Mode3Settings.BackColor;
                _Mod4BackColor = _WidgetContainer.UserText.Mode4Settings.BackColor;
                _Mod1ForeColor = _WidgetContainer.UserText.Mode1Settings.ForeColor;
                _Mod2ForeColor = _WidgetContainer.UserText.Mode2Settings.ForeColor;
                _Mod3ForeColor = _WidgetContainer.UserText.Mode3Settings.ForeColor;
                _Mod4ForeColor = _WidgetContainer.UserText.Mode4Settings.ForeColor;
                // A null display text in UserText is copied as is, so Mode1Text can return null
                // here. The same holds for modes 2 to 4.
                _Mode1Text = _WidgetContainer.UserText.Mode1DisplayText;
                _Mode2Text = _WidgetContainer.UserText.Mode2DisplayText;
                _Mode3Text = _WidgetContainer.UserText.Mode3DisplayText;
                _Mode4Text = _WidgetContainer.UserText.Mode4DisplayText;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Selects the background color for Circuit indicator Mode 1- Default is System.Drawing.Color.MediumBlue
        /// </summary>
        [DisplayName("Mode1 BackColor"), Description("Select Background Color for Mode 1"), Category("Circuit Text Display Settings")]
        public Color Mode1BackColor
        {
            set
            {
                // The field is updated before the widget check, so the property grid shows the
                // new value even when no widget exists.
                _Mod1BackColor = value;

                // Colour changes go to UserText when it exists, and to CircuitBreaker2 only
                // when UserText is null, so at most one target gets each value. With both
                // null, only the local field changes and the getter still returns the new value.
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor = value;
                }
            }
            get
            {
                // Returns the cached copy, not the widget's current setting. A change made to the
                // widget by other code is not seen here.
                return _Mod1BackColor;
            }
        }
        /// <summary>
        /// Selects the background color for Circuit indicator Mode 2- Default is System.Drawing.Color.MediumBlue
        /// </summary>
        [DisplayName("Mode2 BackColor"), Category("Circuit Text Display Settings"), Description("Select Background Color for Mode 2")]
        public Color Mode2BackColor
        {
            set
            {
                // Same rule as mode 1: the field is always set, and then UserText is tried
                // first, with CircuitBreaker2 as the fallback.
                _Mod2BackColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode2Settings.BackColor = value;
                }
            }
            get
            {
                return _Mod2BackColor;
            }
        }
        /// <summary>
        /// Selects the background color for Circuit indicator Mode 3- Default is System.Drawing.Color.MediumBlue
        /// </summary>
        [DisplayName("Mode3 BackColor"), Category("Circuit Text Display Settings"), Description("Select Background Color for Mode 3")]
        public Color Mode3BackColor
        {
            set
            {
                // Same rule as mode 1: the field is always set, and then UserText is tried
                // first, with CircuitBreaker2 as the fallback.
                _Mod3BackColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode3Settings.BackColor = value;
                }
            }
            get
            {
                return _Mod3BackColor;
            }
        }
        /// <summary>
        /// Selects the background color for Circuit indicator Mode 4- Default is System.Drawing.Color.MediumBlue
        /// </summary>
        [DisplayName("Mode4 BackColor"), Description("Select ackground Color for Mode 4"), Category("Circuit Text Display Settings")]
        public Color Mode4BackColor
        {
            set
            {
                // Same rule as mode 1: the field is always set, and then UserText is tried
                // first, with CircuitBreaker2 as the fallback.
                _Mod4BackColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode4Settings.BackColor = value;
                }
            }
            get
            {
                return _Mod4BackColor;
            }
        }

        /// <summary>
        /// Selects the foreground color for Circuit indicator Mode 1- Default is System.Drawing.Color.LightBlue
        /// </summary>
        [DisplayName("Mode1 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 1"), Category("Circuit Text Display Settings")]
        public Color Mode1ForeColor
        {
            set
            {
                // Foreground follows the same routing as background: the field is always set, then
                // UserText if present, otherwise CircuitBreaker2.
                _Mod1ForeColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.ForeColor = value;
                }
            }
            get
            {
                return _Mod1ForeColor;
            }
        }
        /// <summary>
        /// Selects the foreground color for Circuit indicator Mode 2- Default is  System.Drawing.Color.LightBlue
        /// </summary>
        [DisplayName("Mode2 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 2"), Category("Circuit Text Display Settings")]
        public Color Mode2ForeColor
        {
            set
            {
                // Same routing as mode 1 foreground, using Mode2Settings.
                _Mod2ForeColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode2Settings.ForeColor = value;
                }
            }
            get
            {
                return _Mod2ForeColor;
            }
        }
        /// <summary>
        /// Selects the foreground color for Circuit indicator Mode 3- Default is System.Drawing.Color.LightBlue
        /// </summary>
        [DisplayName("Mode3 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 3"), Category("Circuit Text Display Settings")]
        public Color Mode3ForeColor
        {
            set
            {
                // Same routing as mode 1 foreground, using Mode3Settings.
                _Mod3ForeColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode3Settings.ForeColor = value;
                }
            }
            get
            {
                return _Mod3ForeColor;
            }
        }
        /// <summary>
        /// Selects the foreground color for Circuit indicator Mode 4- Default is System.Drawing.Color.LightBlue
        /// </summary>
        [DisplayName("Mode4 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 4"), Category("Circuit Text Display Settings")]
        public Color Mode4ForeColor
        {
            set
            {
                // Same routing as mode 1 foreground, using Mode4Settings.
                _Mod4ForeColor = value;

                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode4Settings.ForeColor = value;
                }
            }
            get
            {
                return _Mod4ForeColor;
            }
        }

        /// <summary>
        /// String to be displayed for Circuit indicator Mode 1
        /// </summary>
        [DisplayName("Mode1 Text"), Description("Select Display text for Circuit indicator Mode 1"), Category("Circuit Text Display Settings")]
        public string Mode1Text
        {
            set
            {
                // The field is set before the UserText check, so the grid keeps the typed text
                // even with no UserText. Null and empty strings are stored without any check.
                _Mode1Text = value;
                // Text changes go only to UserText. When UserText is null, the
                // new text is kept just in this object and reaches no indicator.
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1DisplayText = value;
                }
            }
            get
            {
                return _Mode1Text;
            }
        }
        /// <summary>
        /// String to be displayed for Circuit indicator Mode 2
        /// </summary>
        [DisplayName("Mode2 Text"), Description("Select Display text for Circuit indicator Mode 2"), Category("Circuit Text Display Settings")]
        public string Mode2Text
        {
            set
            {
                // Same as mode 1 text: the field is always set, and the value is forwarded to
                // UserText only when it exists.
                _Mode2Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2DisplayText = value;
                }
            }
            get
            {
                return _Mode2Text;
            }
        }
        /// <summary>
        /// String to be displayed for Circuit indicator Mode 3
        /// </summary>
        [DisplayName("Mode3 Text"), Description("Select Display text for Circuit indicator Mode 3"), Category("Circuit Text Display Settings")]
        public string Mode3Text
        {
            set
            {
                // Same as mode 1 text: the field is always set, and the value is forwarded to
                // UserText only when it exists.
                _Mode3Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3DisplayText = value;
                }
            }
            get
            {
                return _Mode3Text;
            }
        }
        /// <summary>
        /// String to be displayed for Circuit indicator Mode 4
        /// </summary>
        [DisplayName("Mode4 Text"), Description("Select Display text for Circuit indicator Mode 4"), Category("Circuit Text Display Settings")]
        public string Mode4Text
        {
            set
            {
                // Same as mode 1 text: the field is always set, and the value is forwarded to
                // UserText only when it exists.
                _Mode4Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4DisplayText = value;
                }
            }
            get
            {
                return _Mode4Text;
            }
        }
        #endregion
    }
    #endregion
}
