/*
 * Exposes the four display modes of a widget container as editable properties, each with a
 * background colour, a foreground colour and a display text, labelled for a property grid through
 * System.ComponentModel attributes. The constructor takes the container, brings the inherited
 * AnnunciatorType in line with the container's WidgetModel, and seeds the private fields from the
 * container's UserText when that exists. Every getter returns only its own field, so what the grid
 * shows is whatever this instance last stored. Every setter stores into its field first and then
 * pushes the value to one part of the container. Colours go to CircuitBreaker1, else
 * CircuitBreaker2, else UserText; texts go to UserText alone.
 */
using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    /// <summary>
    /// This class is for Annunciator widget properties
    /// </summary>
	class CircuitCircuitTextProperties:WidgetCommonProperties
	{
        /// <summary>
        /// The container every setter writes through. It is assigned once in the constructor and
        /// never replaced, so it must not be null when a setter runs.
        /// </summary>
        WidgetContainer _WidgetContainer;

        /// <summary>
        /// Widget must not be null, since its WidgetModel and UserText are read directly after the
        /// base constructor. Field initializers run before this body, so the defaults below are
        /// already in place and stay whenever UserText is null.
        /// </summary>
        public CircuitCircuitTextProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The comparison skips the assignment when AnnunciatorType already matches, so the
            // inherited setter is called only when the value differs.
            if (AnnunciatorType != Widget.WidgetModel)
                AnnunciatorType = Widget.WidgetModel;

            _WidgetContainer = Widget;
            // Without UserText nothing is copied. A container holding only CircuitBreaker1 or
            // CircuitBreaker2 therefore starts with the default colours and texts below, not with
            // the breaker's current ones.
            if (_WidgetContainer.UserText!=null)
            {
                // Colours come from UserText here, and the setters below write them to
                // CircuitBreaker1 or CircuitBreaker2, or to UserText when neither exists, so a value
                // set in the grid is read back from this instance's own fields, not from the widget.
                _Mod1BackColor = _WidgetContainer.UserText.Mode1Settings.BackColor;
                _Mod2BackColor = _WidgetContainer.UserText.Mode2Settings.BackColor;
                _Mod3BackColor = _WidgetContainer.UserText.Mode3Settings.BackColor;
                _Mod4BackColor = _WidgetContainer.UserText.Mode4Settings.BackColor;

                _Mod1ForeColor = _WidgetContainer.UserText.Mode1Settings.ForeColor;
                _Mod2ForeColor = _WidgetContainer.UserText.Mode2Settings.ForeColor;
                _Mod3ForeColor = _WidgetContainer.UserText.Mode3Settings.ForeColor;
                _Mod4ForeColor = _WidgetContainer.UserText.Mode4Settings.ForeColor;

                _Mode1Text = _WidgetContainer.UserText.Mode1DisplayText;
                _Mode2Text = _WidgetContainer.UserText.Mode2DisplayText;
                _Mode3Text = _WidgetContainer.UserText.Mode3DisplayText;
                _Mode4Text = _WidgetContainer.UserText.Mode4DisplayText;
            }
        }

        #region Locals

        /// <summary>
        /// Background defaults for modes 1 to 4, all the same colour, used until the constructor
        /// copies from UserText.
        /// </summary>
        Color _Mod1BackColor = Color.MediumBlue;
        Color _Mod2BackColor = Color.MediumBlue;
        Color _Mod3BackColor = Color.MediumBlue;
        Color _Mod4BackColor = Color.MediumBlue;

        /// <summary>
        /// Foreground defaults for modes 1 to 4, likewise replaced only when UserText exists.
        /// </summary>
        Color _Mod1ForeColor = Color.LightBlue;
        Color _Mod2ForeColor = Color.LightBlue;
        Color _Mod3ForeColor = Color.LightBlue;
        Color _Mod4ForeColor = Color.LightBlue;

        /// <summary>
        /// Default display texts for modes 1 to 4. When UserText is null they remain, and a later
        /// text change only alters these fields, because the text setters write nowhere else.
        /// </summary>
        string _Mode1Text = "INTERMEDIATE";
        string _Mode2Text = "OFF";
        string _Mode3Text = "ON";
        string _Mode4Text = "BAD STATE";


        #endregion

        #region Background Text Property

        /// <summary>
        /// Category puts all twelve properties of this class under one heading in a property grid.
        /// DisplayName sets the label shown there and Description sets its help text.
        /// </summary>
        [Category("Circuit Text Display Settings"),
          Description("Select Background Color for Mode 1"),
          DisplayName("Mode1 BackColor")]
        public Color Mode1BackColor
        {
            // Reads the field, not the container, so it returns the value last set here even if
            // other code has since changed Mode1Settings on the widget.
            get
            {
                return _Mod1BackColor;
            }
            set
            {
                // The field is written before any null check, so the value is kept and shown again
                // even when the container has none of the three parts.
                _Mod1BackColor = value;
                // Only one widget is updated: CircuitBreaker1 if present, otherwise
                // CircuitBreaker2, otherwise UserText. The same rule holds for every colour setter below.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    // Example: with CircuitBreaker1 and UserText both present, setting Red changes
                    // only CircuitBreaker1's Mode1Settings. UserText keeps its old colour, and a
                    // new instance built on the same container would start from that old colour.
                    _WidgetContainer.CircuitBreaker1.Mode1Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1Settings.BackColor = value;
                }
            }
        }


        /// <summary>
        /// Mode 2 background, same store-then-push pattern, acting on Mode2Settings of whichever
        /// part is chosen.
        /// </summary>
        [Category("Circuit Text Display Settings"),
       Description("Select Background Color for Mode 2"),
       DisplayName("Mode2 BackColor")]
        public Color Mode2BackColor
        {
            get
            {
                return _Mod2BackColor;
            }
            set
            {
                _Mod2BackColor = value;
                // Example: a container with CircuitBreaker2 and UserText but no CircuitBreaker1
                // skips this branch, so CircuitBreaker2's Mode2Settings.BackColor is written and
                // UserText stays unchanged.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode2Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode2Settings.BackColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2Settings.BackColor = value;
                }
            }
        }



        /// <summary>
        /// Mode 3 background, written to Mode3Settings of the first non-null part in the same
        /// order.
        /// </summary>
        [Category("Circuit Text Display Settings"),
       Description("Select Background Color for Mode 3"),
       DisplayName("Mode3 BackColor")]
        public Color Mode3BackColor
        {
            get
            {
                return _Mod3BackColor;
            }
            set
            {
                _Mod3BackColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode3Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode3Settings.BackColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3Settings.BackColor = value;
                }
            }
        }


        /// <summary>
        /// Mode 4 background, written to Mode4Settings of the first non-null part.
        /// </summary>
        [Category("Circuit Text Display Settings"),
       Description("Select ackground Color for Mode 4"),
       DisplayName("Mode4 BackColor")]
        public Color Mode4BackColor
        {
            get
            {
                return _Mod4BackColor;
            }
            set
            {
                _Mod4BackColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode4Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode4Settings.BackColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4Settings.BackColor = value;
                }
            }
        }

        #endregion

        #region ForeGround Text Color Property

        /// <summary>
        /// Mode 1 foreground, the colour of the circuit indicator, sent to ForeColor of the chosen
        /// part's Mode1Settings.
        /// </summary>
        [Category("Circuit Text Display Settings"),
         Description("Select foreground color. Circuit indicator color for Mode 1"),
         DisplayName("Mode1 ForeColor")]
        public Color Mode1ForeColor
        {
            get
            {
                return _Mod1ForeColor;
            }
            // Foreground setters follow the same order as the background ones: field first, then
            // CircuitBreaker1, else CircuitBreaker2, else UserText.
            set
            {
                // As with the background setters, a container with no CircuitBreaker1,
                // CircuitBreaker2 or UserText keeps the value only in this field.
                _Mod1ForeColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode1Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.ForeColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1Settings.ForeColor = value;
                }
            }
        }


        /// <summary>
        /// Mode 2 foreground, pushed to Mode2Settings.ForeColor of the first non-null part.
        /// </summary>
        [Category("Circuit Text Display Settings"),
        Description("Select foreground color. Circuit indicator color for Mode 2"),
        DisplayName("Mode2 ForeColor")]
        public Color Mode2ForeColor
        {
            get
            {
                return _Mod2ForeColor;
            }
            set
            {
                _Mod2ForeColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode2Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode2Settings.ForeColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Mode 3 foreground, pushed to Mode3Settings.ForeColor by the same preference order.
        /// </summary>
        [Category("Circuit Text Display Settings"),
        Description("Select foreground color. Circuit indicator color for Mode 3"),
         DisplayName("Mode3 ForeColor")]
        public Color Mode3ForeColor
        {
            get
            {
                return _Mod3ForeColor;
            }
            set
            {
                _Mod3ForeColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode3Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode3Settings.ForeColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Mode 4 foreground, pushed to Mode4Settings.ForeColor by the same preference order.
        /// </summary>
        [Category("Circuit Text Display Settings"),
         Description("Select foreground color. Circuit indicator color for Mode 4"),
         DisplayName("Mode4 ForeColor")]
        public Color Mode4ForeColor
        {
            get
            {
                return _Mod4ForeColor;
            }
            set
            {
                _Mod4ForeColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode4Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode4Settings.ForeColor = value;
                }
                else if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4Settings.ForeColor = value;
                }
            }
        }
        #endregion

        #region UserText

        /// <summary>
        /// Text properties differ from the colour ones. They never touch CircuitBreaker1 or
        /// CircuitBreaker2 and write only to UserText's display text for the matching mode.
        /// </summary>
        [Category("Circuit Text Display Settings"),
      Description("Select Display text for Circuit indicator Mode 1"),
      DisplayName("Mode1 Text")]
        public string Mode1Text
        {
            get
            {
                return _Mode1Text;
            }
            set
            {
                // Stored first so the grid shows the new text even when there is no UserText to
                // receive it.
                _Mode1Text = value;
                // Even with CircuitBreaker1 present, the text lands on UserText alone. Without
                // UserText the change lives only in this instance and is lost with it.
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode1DisplayText = value;
                }
            }
        }


        /// <summary>
        /// Mode 2 text, kept in the field and copied to UserText.Mode2DisplayText when UserText
        /// exists.
        /// </summary>
        [Category("Circuit Text Display Settings"),
       Description("Select Display text for Circuit indicator Mode 2"),
       DisplayName("Mode2 Text")]
        public string Mode2Text
        {
            get
            {
                return _Mode2Text;
            }
            set
            {
                _Mode2Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode2DisplayText = value;
                }
            }
        }


        /// <summary>
        /// Mode 3 text, kept in the field and copied to UserText.Mode3DisplayText when UserText
        /// exists.
        /// </summary>
        [Category("Circuit Text Display Settings"),
        Description("Select Display text for Circuit indicator Mode 3"),
       DisplayName("Mode3 Text")]
        public string Mode3Text
        {
            get
            {
                return _Mode3Text;
            }
            set
            {
                _Mode3Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode3DisplayText = value;
                }
            }
        }


        /// <summary>
        /// Mode 4 text, following the same rule as the other three.
        /// </summary>
        [Category("Circuit Text Display Settings"),
       Description("Select Display text for Circuit indicator Mode 4"),
       DisplayName("Mode4 Text")]
        public string Mode4Text
        {
            get
            {
                return _Mode4Text;
            }
            set
            {
                _Mode4Text = value;
                // Null values are passed through unchanged, since nothing here checks the text
                // itself.
                if (_WidgetContainer.UserText != null)
                {
                    _WidgetContainer.UserText.Mode4DisplayText = value;
                }
            }
        }
        #endregion

    }
}
