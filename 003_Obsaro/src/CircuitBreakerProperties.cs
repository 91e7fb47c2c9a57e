/*
 * Exposes the background and foreground colors for four circuit breaker modes of a widget
 * container as editable properties, grouped, labelled and described by System.ComponentModel
 * attributes for a property editor. The constructor copies the eight colors from whichever breaker
 * the container holds, preferring CircuitBreaker1 over CircuitBreaker2. Each setter stores the new
 * color locally and then writes it through to that same breaker. Getters only return the local
 * copies, so a change made directly on a breaker after construction is not seen here. With no
 * breaker present, the defaults below are reported and edits stay local.
 */
using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    class CircuitBreakerProperties:WidgetCommonProperties
    {
        #region Field Variables

        /// <summary>
        /// Kept so every setter can look up the breaker again when it runs, instead of holding a
        /// breaker reference taken at construction.
        /// </summary>
        private WidgetContainer _WidgetContainer;
        /// <summary>
        /// Background defaults that remain in force only when the container has neither breaker at
        /// construction time.
        /// </summary>
        private Color _Mod1BackColor = Color.MediumBlue;
        private Color _Mod2BackColor = Color.MediumBlue;
        private Color _Mod3BackColor = Color.MediumBlue;
        private Color _Mod4BackColor = Color.MediumBlue;

        /// <summary>
        /// Foreground defaults, with the same rule as the background defaults above.
        /// </summary>
        private Color _Mod1ForeColor = Color.LightBlue;
        private Color _Mod2ForeColor = Color.LightBlue;
        private Color _Mod3ForeColor = Color.LightBlue;
        private Color _Mod4ForeColor = Color.LightBlue;
        #endregion

        #region Constructors
        /// <summary>
        /// The base class is built from the same widget before any breaker colors are read.
        /// </summary>
        public CircuitBreakerProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Brings AnnunciatorType into line with the widget's model; the assignment only
            // happens when the two differ.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = (Widget.WidgetModel);
            }
            _WidgetContainer = Widget;
            // CircuitBreaker1 wins whenever it is non-null, so if both breakers exist the colors
            // of CircuitBreaker2 are never loaded.
            if (_WidgetContainer.CircuitBreaker1 != null)
            {
                _Mod1BackColor = _WidgetContainer.CircuitBreaker1.Mode1Settings.BackColor;
                _Mod2BackColor = _WidgetContainer.CircuitBreaker1.Mode2Settings.BackColor;
                _Mod3BackColor = _WidgetContainer.CircuitBreaker1.Mode3Settings.BackColor;
                _Mod4BackColor = _WidgetContainer.CircuitBreaker1.Mode4Settings.BackColor;

                _Mod1ForeColor = _WidgetContainer.CircuitBreaker1.Mode1Settings.ForeColor;
                _Mod2ForeColor = _WidgetContainer.CircuitBreaker1.Mode2Settings.ForeColor;
                _Mod3ForeColor = _WidgetContainer.CircuitBreaker1.Mode3Settings.ForeColor;
                _Mod4ForeColor = _WidgetContainer.CircuitBreaker1.Mode4Settings.ForeColor;

            }
            else if (_WidgetContainer.CircuitBreaker2 != null)
            {
                // Reached only when CircuitBreaker1 is null and CircuitBreaker2 is not.
                _Mod1BackColor = _WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor;
                _Mod2BackColor = _WidgetContainer.CircuitBreaker2.Mode2Settings.BackColor;
                _Mod3BackColor = _WidgetContainer.CircuitBreaker2.Mode3Settings.BackColor;
                _Mod4BackColor = _WidgetContainer.CircuitBreaker2.Mode4Settings.BackColor;

                _Mod1ForeColor = _WidgetContainer.CircuitBreaker2.Mode1Settings.ForeColor;
                _Mod2ForeColor = _WidgetContainer.CircuitBreaker2.Mode2Settings.ForeColor;
                _Mod3ForeColor = _WidgetContainer.CircuitBreaker2.Mode3Settings.ForeColor;
                _Mod4ForeColor = _WidgetContainer.CircuitBreaker2.Mode4Settings.ForeColor;
            }
        }
        #endregion

        #region General

        /// <summary>
        /// Mode1 background
        /// </summary>
        [DisplayName("Mode1 BackColor"),Description("Select  Background Color for Mode 1"),
        Category("Circuit Breaker Settings")]
        public Color Mode1BackColor
        {
            // Returns the cached field rather than reading the breaker, so the value shown is the
            // last one loaded or set through this object.
            get
            {
                return _Mod1BackColor;
            }
            // Updates the local copy first, so the getter reflects the new color even when no
            // breaker exists to receive it.
            set
            {
                _Mod1BackColor = value;
                // Uses the same priority as the constructor, so reads and writes stay on one
                // breaker unless the container's breakers change in between. For example, with
                // both breakers present, setting Red changes only CircuitBreaker1.Mode1Settings.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode1Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Mode 2 background follows the same cache-then-write-through pattern as Mode 1, targeting
        /// Mode2Settings.
        /// </summary>
        [DisplayName("Mode2 BackColor"), Description("Select  Background Color for Mode 2"),
        Category("Circuit Breaker Settings")]
        public Color Mode2BackColor
        {
            get
            {
                return _Mod2BackColor;
            }
            set
            {
                _Mod2BackColor = value;
                // If both breakers are null the new color is kept only in this object and no
                // breaker is touched.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode2Settings.BackColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode2Settings.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Mode 3 background, written to Mode3Settings of the preferred breaker.
        /// </summary>
        [DisplayName("Mode3 BackColor"), Description("Select  Background Color for Mode 3"),
        Category("Circuit Breaker Settings")]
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
            }
        }

        /// <summary>
        /// Mode 4 background, written to Mode4Settings of the preferred breaker.
        /// </summary>
        [DisplayName("Mode4 BackColor"), Description("Select  Background Color for Mode 4"),
        Category("Circuit Breaker Settings")]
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
            }
        }

        /// <summary>
        /// Foreground colors act as the circuit indicator color; they are cached and written
        /// through exactly like the background colors.
        /// </summary>
        [DisplayName("Mode1 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 1"),
        Category("Circuit Breaker Settings")]
        public Color Mode1ForeColor
        {
            get
            {
                return _Mod1ForeColor;
            }
            set
            {
                // Stored before the breaker check, so an edit is kept locally even if the
                // container has no breaker.
                _Mod1ForeColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode1Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Mode 2 foreground, written to Mode2Settings.ForeColor of the preferred breaker.
        /// </summary>
        [DisplayName("Mode2 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 2"),
        Category("Circuit Breaker Settings")]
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
            }
        }

        /// <summary>
        /// Mode 3 foreground, written to Mode3Settings.ForeColor of the preferred breaker.
        /// </summary>
        [DisplayName("Mode3 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 3"),
        Category("Circuit Breaker Settings")]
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
            }
        }

        /// <summary>
        /// Mode 4 foreground, the last of the eight write-through properties.
        /// </summary>
        [DisplayName("Mode4 ForeColor"), Description("Select foreground color. Circuit indicator color for Mode 4"),
        Category("Circuit Breaker Settings")]
        public Color Mode4ForeColor
        {
            get
            {
                return _Mod4ForeColor;
            }
            set
            {
                _Mod4ForeColor = value;
                // As in every setter, CircuitBreaker2 receives the color only when CircuitBreaker1
                // is null at the moment of the set.
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode4Settings.ForeColor = value;
                }
                else if (_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode4Settings.ForeColor = value;
                }
            }
        }

        #endregion
    }
}
