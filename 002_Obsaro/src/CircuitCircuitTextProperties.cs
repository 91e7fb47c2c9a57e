/*
 * Exposes the colours and display text of a circuit text widget's four modes as editable
 * properties, grouped under one category through the System.ComponentModel attributes that a
 * PropertyGrid reads. The constructor fills the local fields from the container's UserText when it
 * exists and otherwise keeps the built-in defaults. Each colour setter stores the value locally,
 * copies it into UserText when present, then into the first non-null of CircuitBreaker1 and
 * CircuitBreaker2. Text setters reach only the local field and UserText. Getters never read the
 * container again, so they return the last value loaded or set through this object.
 */
using System.ComponentModel;
using System.Drawing;
using Obsaro.Annunciator;
namespace Obsaro
{
    /// <summary>
    /// Builds on WidgetCommonProperties and passes it the same container. AnnunciatorType, used in
    /// the constructor, comes from that base because this class does not declare it.
    /// </summary>
    internal class CircuitCircuitTextProperties : WidgetCommonProperties
    {
        // Variables
        private System.Drawing.Color _Mod1BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _Mod2BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _Mod3BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _Mod4BackColor = System.Drawing.Color.MediumBlue;
        private System.Drawing.Color _Mod1ForeColor = Color.LightBlue;
        private System.Drawing.Color _Mod2ForeColor = Color.LightBlue;
        private System.Drawing. Color _Mod3ForeColor = Color.LightBlue;
        private System.Drawing. Color _Mod4ForeColor = Color.LightBlue;
        /// <summary>
        /// Default labels for modes 1 to 4. When UserText exists they are replaced with its display
        /// text as it is, so a null there becomes a null property value here.
        /// </summary>
        private string _Mode1Text = "INTERMEDIATE";
        private string _Mode2Text = "OFF";
        private string _Mode3Text = "ON";
        private string _Mode4Text = "BAD STATE";
        /// <summary>
        /// Set once in the constructor and read by every setter. The setters check UserText and
        /// both breakers for null on each call, so targets linked after construction still receive
        /// later edits, even though the fields were filled from defaults.
        /// </summary>
        private WidgetContainer _WidgetContainer;

        /// <summary>
        /// Widget must not be null, because its WidgetModel is read right after the base call.
        /// </summary>
        public CircuitCircuitTextProperties(WidgetContainer Widget) : base(Widget)
        {
            // Brings the inherited AnnunciatorType into line with the container's model. The
            // comparison only avoids assigning a value that is already equal.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            if (_WidgetContainer.UserText != null)
            {
                // The colours are read from UserText's mode settings, and the colour setters
                // below write them back to UserText as well as to CircuitBreaker1 or
                // CircuitBreaker2. Reopening the panel shows whatever UserText holds at that time.
                this._Mod1BackColor = _WidgetContainer.UserText.Mode1Settings.BackColor;
                this._Mod2BackColor = _WidgetContainer.UserText.Mode2Settings.BackColor;
                this._Mod3BackColor = _WidgetContainer.UserText.Mode3Settings.BackColor;
                this._Mod4BackColor = _WidgetContainer.UserText.Mode4Settings.BackColor;
                this._Mod1ForeColor = _WidgetContainer.UserText.Mode1Settings.ForeColor;
                this._Mod2ForeColor = _WidgetContainer.UserText.Mode2Settings.ForeColor;
                this._Mod3ForeColor = _WidgetContainer.UserText.Mode3Settings.ForeColor;
                this._Mod4ForeColor = _WidgetContainer.UserText.Mode4Settings.ForeColor;
                this._Mode1Text = _WidgetContainer.UserText.Mode1DisplayText;
                this._Mode2Text = _WidgetContainer.UserText.Mode2DisplayText;
                this._Mode3Text = _WidgetContainer.UserText.Mode3DisplayText;
                this._Mode4Text = _WidgetContainer.UserText.Mode4DisplayText;
            }

        }

        /// <summary>
        /// Example: with UserText present, CircuitBreaker1 null and CircuitBreaker2 present,
        /// setting Red stores Red in the field, in UserText.Mode1Settings.BackColor and in
        /// CircuitBreaker2.Mode1Settings.BackColor.
        /// </summary>
        [DisplayName("Mode1 BackColor"), Category("Circuit Text Display Settings"), Description("Select Background Color for Mode 1")] public Color Mode1BackColor
        {
            get { return this._Mod1BackColor; }
            set
            {
                // The field is written first and without conditions, so the getter reflects the
                // edit even when the container has no UserText and no breaker.
                this._Mod1BackColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode1Settings.BackColor = value;
                }
                // Only one linked breaker gets the new colour. If CircuitBreaker1 is set,
                // CircuitBreaker2 is left alone even when it is also set. If neither is set, only
                // the local field and UserText change, and the getter still returns the new value.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode1Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Follows the same write path as Mode1BackColor, but targets Mode2Settings.BackColor on
        /// UserText and on the chosen breaker.
        /// </summary>
        [DisplayName("Mode2 BackColor"), Category("Circuit Text Display Settings"), Description("Select Background Color for Mode 2")]
        public Color Mode2BackColor
        {
            get { return this._Mod2BackColor; }
            set
            {
                this._Mod2BackColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode2Settings.BackColor = value;
                }
                // As with mode 1, a non-null CircuitBreaker1 always takes the value, and
                // CircuitBreaker2 is reached only when CircuitBreaker1 is null.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode2Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode2Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Same write path, targeting Mode3Settings.BackColor on UserText and on the first non-null
        /// breaker.
        /// </summary>
        [DisplayName("Mode3 BackColor"), Category("Circuit Text Display Settings"), Description("Select Background Color for Mode 3")]
        public Color Mode3BackColor
        {
            get { return this._Mod3BackColor; }
            set
            {
                this._Mod3BackColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode3Settings.BackColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode3Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode3Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Same write path, targeting Mode4Settings.BackColor on UserText and on the first non-null
        /// breaker.
        /// </summary>
        [DisplayName("Mode4 BackColor"), Category("Circuit Text Display Settings"), Description("Select ackground Color for Mode 4")] public Color Mode4BackColor
        {
            get { return this._Mod4BackColor; }
            set
            {
                this._Mod4BackColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode4Settings.BackColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode4Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode4Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// The fore colours follow the back-colour pattern but write ForeColor on the matching mode
        /// settings. The description calls this the circuit indicator colour for the mode.
        /// </summary>
        [DisplayName("Mode1 ForeColor"), Category("Circuit Text Display Settings"), Description("Select foreground color. Circuit indicator color for Mode 1")]
        public Color Mode1ForeColor
        {
            get { return this._Mod1ForeColor; }
            // Order as in the back colours: local field, then UserText if present, then
            // CircuitBreaker1, or CircuitBreaker2 only when CircuitBreaker1 is null.
            set
            {
                this._Mod1ForeColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode1Settings.ForeColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode1Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode1Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Same write path as Mode1ForeColor, targeting Mode2Settings.ForeColor.
        /// </summary>
        [DisplayName("Mode2 ForeColor"), Category("Circuit Text Display Settings"), Description("Select foreground color. Circuit indicator color for Mode 2")]
        public Color Mode2ForeColor
        {
            get { return this._Mod2ForeColor; }
            set
            {
                this._Mod2ForeColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode2Settings.ForeColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode2Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode2Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Same write path as Mode1ForeColor, targeting Mode3Settings.ForeColor.
        /// </summary>
        [DisplayName("Mode3 ForeColor"), Category("Circuit Text Display Settings"), Description("Select foreground color. Circuit indicator color for Mode 3")]
        public Color Mode3ForeColor
        {
            get { return this._Mod3ForeColor; }
            set
            {
                this._Mod3ForeColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode3Settings.ForeColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode3Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode3Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Same write path as Mode1ForeColor, targeting Mode4Settings.ForeColor.
        /// </summary>
        [DisplayName("Mode4 ForeColor"), Category("Circuit Text Display Settings"), Description("Select foreground color. Circuit indicator color for Mode 4")]
        public Color Mode4ForeColor
        {
            get { return this._Mod4ForeColor; }
            set
            {
                this._Mod4ForeColor = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode4Settings.ForeColor = value;
                }
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    this._WidgetContainer.CircuitBreaker1.Mode4Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    this._WidgetContainer.CircuitBreaker2.Mode4Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Unlike the colour properties, the text goes only to UserText.Mode1DisplayText. This
        /// setter leaves both breakers unchanged.
        /// </summary>
        [DisplayName("Mode1 Text"), Category("Circuit Text Display Settings"), Description("Select Display text for Circuit indicator Mode 1")] public string Mode1Text
        {
            get { return this._Mode1Text; }
            set
            {
                this._Mode1Text = value;
                // Without UserText, the new text is held only in this object's field and is not
                // copied anywhere else by this class.
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode1DisplayText = value;
                }
            }
        }


        /// <summary>
        /// Same path as Mode1Text, writing UserText.Mode2DisplayText only.
        /// </summary>
        [DisplayName("Mode2 Text"), Category("Circuit Text Display Settings"), Description("Select Display text for Circuit indicator Mode 2")]
        public string Mode2Text
        {
            get { return this._Mode2Text; }
            set
            {
                this._Mode2Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode2DisplayText = value;
                }
            }
        }


        /// <summary>
        /// Same path as Mode1Text, writing UserText.Mode3DisplayText only.
        /// </summary>
        [DisplayName("Mode3 Text"), Category("Circuit Text Display Settings"), Description("Select Display text for Circuit indicator Mode 3")]
        public string Mode3Text
        {
            get { return this._Mode3Text; }
            set
            {
                this._Mode3Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode3DisplayText = value;
                }
            }
        }

        /// <summary>
        /// Same path as Mode1Text, writing UserText.Mode4DisplayText only. The value is not
        /// checked, so an empty or null string is stored as given.
        /// </summary>
        [DisplayName("Mode4 Text"), Category("Circuit Text Display Settings"), Description("Select Display text for Circuit indicator Mode 4")]
        public string Mode4Text
        {
            get { return this._Mode4Text; }
            set
            {
                this._Mode4Text = value;
                if (_WidgetContainer.UserText != null)
                {
                    this._WidgetContainer.UserText.Mode4DisplayText = value;
                }
            }
        }
    }
}
