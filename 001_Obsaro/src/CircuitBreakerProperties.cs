/*
 * Presents a widget's settings as properties for a PropertyGrid. WidgetCommonProperties copies the
 * general and style values from a WidgetContainer when it is built, and each setter writes the
 * edit straight back to that container. CircuitBreakerProperties adds back and fore colors for
 * four modes, which live on the container's first non-null circuit breaker. Each property keeps a
 * private copy that its getter returns, so the grid shows what was read at construction or last
 * set through this object, not later changes made directly on the container. The attributes set
 * the name, grouping, help text, editor and designer serialization that the grid uses for each
 * property.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Obsaro
{
    /// <summary>
    /// Wraps one WidgetContainer and mirrors its general and style settings; reads come from the
    /// cached fields below and writes go to both the field and the container.
    /// </summary>
    public class WidgetCommonProperties
    {
        /// <summary>
        /// Target of every setter; also read once in the constructor to seed the cached fields.
        /// </summary>
        WidgetContainer _WidgetContainer = null;
        /// <summary>
        /// These cached values back the getters; their initializers matter only when the
        /// constructor receives a null container.
        /// </summary>
        WidgetContainer.eWidgetArrange _ArrangeWidget;
        WidgetContainer.eWidgetType _WidgetModel;
        bool _ShowWidget = true;
        bool _ShowTextualDisplay = true;
        /// <summary>
        /// When a container is given, the constructor replaces these new SelectedItem and
        /// DisplayVal instances with the container's own objects.
        /// </summary>
        SelectedItem _WidgetDataItem = new SelectedItem();
        DisplayVal _DisplayVal1 = new DisplayVal();
        DisplayVal _DisplayVal2 = new DisplayVal();
        DisplayVal _DisplayVal3 = new DisplayVal();

        /// <summary>
        /// Copies the container's current values into the cached fields. With null, the initializer
        /// defaults stay, and no setter may be used, because each one writes to the container
        /// without a null check.
        /// </summary>
        public WidgetCommonProperties(WidgetContainer Container)
        {
            _WidgetContainer = Container;

            if (_WidgetContainer!=null)
            {
                _ArrangeWidget = _WidgetContainer.WidgetSide;
                _ShowTextualDisplay = _WidgetContainer.ShowTextualVals;
                _ShowWidget = _WidgetContainer.ShowWidget;
                // _WidgetModel still holds its default enum value at this point, so the assignment
                // runs only when the container's model differs from that default; in both cases
                // the field ends up equal to the container's model.
                if (_WidgetModel != _WidgetContainer.WidgetModel)
                {
                    _WidgetModel = _WidgetContainer.WidgetModel;
                }
                _WidgetDataItem = _WidgetContainer.WidgetDataItem;
                _DisplayVal1 = _WidgetContainer.DisplayVal1;
                _DisplayVal2 = _WidgetContainer.DisplayVal2;
                _DisplayVal3 = _WidgetContainer.DisplayVal3;

                // These colour fields are declared next to their properties further down; field
                // initializers run before this body, so these assignments replace the Black and
                // White defaults.
                _WidgetBackColorTop = _WidgetContainer.WidgetPanelGradientColor1;
                _WidgetBackColorBottom = _WidgetContainer.WidgetPanelGradientColor2;
                _HeaderBackColor = _WidgetContainer.HeaderBackColor;
                _ValueBackColor = _WidgetContainer.TextValueBackColor;
            }
        }

        /// <summary>
        /// The leading space in " General Settings" sorts this category ahead of "Style" and
        /// "Circuit Breaker Settings" when the grid orders categories by name.
        /// </summary>
        [DisplayName("Show Widget")]
        [Category(" General Settings")]
        [Description("Select True to display the widget")]
        public bool ShowWidget
        {
            get
            { 
                return _ShowWidget; 
            }
            // The cached field is set first, so if the container's setter throws, the getter
            // already reports the new value; the other setters follow the same order.
            set
            {
                _ShowWidget = value;
                _WidgetContainer.ShowWidget = value;
            }
        }

        [Description("Select a value to arrange the widget at a position")]
        [Category(" General Settings")]
        [DisplayName("Arrange Widget")]
        public WidgetContainer.eWidgetArrange ArrangeWidget
        {
            get { return _ArrangeWidget; }
            // Stored on the container under a different name, WidgetSide.
            set
            {
                _ArrangeWidget = value;
                _WidgetContainer.WidgetSide = value;
            }
        }

        [Category(" General Settings")]
        [Description("Select True to display the Textual values")]
        [DisplayName("Show Textual Display")]
        public bool ShowTextualDisplay
        {
            get 
            { 
                return _ShowTextualDisplay; 
            }
            set
            {
                _ShowTextualDisplay = value;
                _WidgetContainer.ShowTextualVals = value;
            }
        }

      
        /// <summary>
        /// The grid opens WidgetTypePropertyGridEditor as the UITypeEditor for this value instead
        /// of its default enum drop-down.
        /// </summary>
        [Editor(typeof(Obsaro.WidgetTypePropertyGridEditor), typeof(UITypeEditor))]
        [Category(" General Settings")]
        [Description("Select the type of widget from the list")]
        [DisplayName("Annunciator Type")]
        public WidgetContainer.eWidgetType AnnunciatorType
        {
            get { return _WidgetModel; }
            // Shown as "Annunciator Type" but stored on the container as WidgetModel;
            // CircuitBreakerProperties also calls this setter from its constructor.
            set 
            { 
                _WidgetModel = value;
                _WidgetContainer.WidgetModel = value;
            }
        }


        /// <summary>
        /// With no DisplayName attribute, the grid labels this property with its own name,
        /// DataItemForWidget.
        /// </summary>
        [Description("Select the Data item for the configured widget. \nChoose the data type - Goose or Report from pop up window and select the required data item to display.")]
        [Category(" General Settings")]
        public SelectedItem DataItemForWidget
        {
            get
            {
                return _WidgetDataItem;
            }
            set
            {
                _WidgetDataItem = value;
                _WidgetContainer.WidgetDataItem = value;
            }
        }

        /// <summary>
        /// Content visibility makes designer serialization write out the DisplayVal's own
        /// properties rather than assigning a new object to this property.
        /// </summary>
        [Category(" General Settings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Settings for Textual Display value 1")]
        public DisplayVal DisplayVal1
        {
            get
            {
                return _DisplayVal1;
            }
            set
            {
                _DisplayVal1 = value;
                _WidgetContainer.DisplayVal1 = value;
            }
        }


        /// <summary>
        /// Follows the same pattern as DisplayVal1, but writes to the container's DisplayVal2.
        /// </summary>
        [Description("Settings for Textual Display value 2")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category(" General Settings")]
        public DisplayVal DisplayVal2
        {
            get
            {
                return _DisplayVal2;
            }
            set
            {
                _DisplayVal2 = value;
                _WidgetContainer.DisplayVal2 = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as DisplayVal1, but writes to the container's DisplayVal3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Settings for Textual Display value 3")]
        [Category(" General Settings")]
        public DisplayVal DisplayVal3
        {
            get
            {
                return _DisplayVal3;
            }
            set
            {
                _DisplayVal3 = value;
                _WidgetContainer.DisplayVal3 = value;
            }
        }


        /// <summary>
        /// This default applies only when the constructor receives no container; otherwise it holds
        /// the container's first gradient colour.
        /// </summary>
        Color _WidgetBackColorTop = Color.Black;
        [DisplayName("Widget Top Background Color")]
        [Category("Style")]
        [Description("Gradient top color for the widget background. \nChoose the required color from color selection window.")]
        public Color WidgetBackColorTop
        {
            get
            {
                return _WidgetBackColorTop;
            }
            // Maps to WidgetPanelGradientColor1; WidgetBackColorBottom feeds
            // WidgetPanelGradientColor2.
            set
            {
                _WidgetBackColorTop = value;
                _WidgetContainer.WidgetPanelGradientColor1 = value;
            }
        }

        Color _WidgetBackColorBottom = Color.White;
        [Category("Style")]
        [DisplayName("Widget Bottom Background Color")]
        [Description("Gradient bottom color for the widget background. \nChoose the required color from color selection window.")]
        public Color WidgetBackColorBottom
        {
            get
            {
                return _WidgetBackColorBottom;
            }
            set
            {
                _WidgetBackColorBottom = value;
                _WidgetContainer.WidgetPanelGradientColor2 = value;
            }
        }


        Color _HeaderBackColor = Color.Black;
        [DisplayName("Header Background Color")]
        [Category("Style")]
        [Description("Select the Color for Header background. \nChoose the required color from color selection window.")]
        public Color HeaderBackColor
        {
            get
            {
                return _HeaderBackColor;
            }
            set
            {
                // Setting this updates the container's HeaderBackColor at once; no other property
                // reads this field.
                _HeaderBackColor = value;
                _WidgetContainer.HeaderBackColor = value;
            }
        }

        /// <summary>
        /// This property maps to the container's TextValueBackColor, not to a property called
        /// ValueBackColor.
        /// </summary>
        Color _ValueBackColor = Color.Black;
        [Description("Select the Color for Textual display background. \nChoose the required color from color selection window.")]
        [DisplayName("Value Background Color")]
        [Category("Style")]
        public Color ValueBackColor
        {
            get
            {
                return _ValueBackColor;
            }
            set
            {
                _ValueBackColor = value;
                _WidgetContainer.TextValueBackColor = value;
            }
        }
    }




    /// <summary>
    /// Adds the circuit breaker mode colours to the common settings; with no access modifier it is
    /// internal to the assembly.
    /// </summary>
    class CircuitBreakerProperties : WidgetCommonProperties
    {
        /// <summary>
        /// This field is separate from the base class's private field of the same name, which this
        /// class cannot reach; both end up holding the same container.
        /// </summary>
        WidgetContainer _WidgetContainer = null;
        /// <summary>
        /// The base constructor runs first and handles a null container, but this body dereferences
        /// Widget without a check, so a container is required here.
        /// </summary>
        public CircuitBreakerProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The base constructor has already copied WidgetModel, so this branch normally finds
            // the two values equal; when it does run, the setter also writes the model back to the
            // container.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }

            // This field must be set before any mode property is used, because each mode setter
            // reads it.
            _WidgetContainer = Widget;
            // CircuitBreaker1 takes precedence when both breakers exist; when neither does, the
            // MediumBlue back and LightBlue fore defaults stay.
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

        /// <summary>
        /// This default is used when the container has no circuit breaker at construction.
        /// </summary>
        Color _Mod1BackColor = Color.MediumBlue;
        [Description("Select  Background Color for Mode 1")]
        [DisplayName("Mode1 BackColor")]
        [Category("Circuit Breaker Settings")]


        public Color Mode1BackColor
        {
            get
            {
                return _Mod1BackColor;
            }
            // Chooses the breaker again on every set: CircuitBreaker1 if it is present, else
            // CircuitBreaker2. With neither, only the cached field changes and nothing reaches the
            // container.
            set
            {
                _Mod1BackColor = value;
                if (_WidgetContainer.CircuitBreaker1 != null)
                {
                    _WidgetContainer.CircuitBreaker1.Mode1Settings.BackColor = value;
                }
                else if(_WidgetContainer.CircuitBreaker2 != null)
                {
                    _WidgetContainer.CircuitBreaker2.Mode1Settings.BackColor = value;
                }
            }
        }


        Color _Mod2BackColor = Color.MediumBlue;
        [Description("Select  Background Color for Mode 2")]
        [Category("Circuit Breaker Settings")]
        [DisplayName("Mode2 BackColor")]
        public Color Mode2BackColor
        {
            get
            {
                return _Mod2BackColor;
            }
            // Uses the same breaker choice as Mode1BackColor, but writes Mode2Settings.
            set
            {
                _Mod2BackColor = value;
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

        Color _Mod3BackColor = Color.MediumBlue;
        [DisplayName("Mode3 BackColor")]
        [Category("Circuit Breaker Settings")]
        [Description("Select  Background Color for Mode 3")]
        public Color Mode3BackColor
        {
            get
            {
                return _Mod3BackColor;
            }
            // Uses the same breaker choice as Mode1BackColor, but writes Mode3Settings.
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


        Color _Mod4BackColor = Color.MediumBlue;
        [Category("Circuit Breaker Settings")]
        [Description("Select  Background Color for Mode 4")]
        [DisplayName("Mode4 BackColor")]
        public Color Mode4BackColor
        {
            get
            {
                return _Mod4BackColor;
            }
            // Uses the same breaker choice as Mode1BackColor, but writes Mode4Settings.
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
        /// Fore colours default to LightBlue, against the MediumBlue back colours, until the
        /// constructor reads a breaker's values.
        /// </summary>
        Color _Mod1ForeColor = Color.LightBlue;
        [DisplayName("Mode1 ForeColor")]
        [Category("Circuit Breaker Settings")]
        [Description("Select foreground color. Circuit indicator color for Mode 1")]
        public Color Mode1ForeColor
        {
            get
            {
                return _Mod1ForeColor;
            }
            // Writes to the ForeColor of the chosen breaker's Mode1Settings, using the same
            // first-non-null breaker rule as the back colours.
            set
            {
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


        Color _Mod2ForeColor = Color.LightBlue;
        [Category("Circuit Breaker Settings")]
        [Description("Select foreground color. Circuit indicator color for Mode 2")]
        [DisplayName("Mode2 ForeColor")]
        public Color Mode2ForeColor
        {
            get
            { 
                return _Mod2ForeColor; 
            }
            // Uses the same breaker choice as Mode1ForeColor, but writes Mode2Settings.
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


        Color _Mod3ForeColor = Color.LightBlue;
        [Description("Select foreground color. Circuit indicator color for Mode 3")]
        [Category("Circuit Breaker Settings")]
        [DisplayName("Mode3 ForeColor")]
        
        public Color Mode3ForeColor
        {
            get
            {
                return _Mod3ForeColor;
                
            }
            // Uses the same breaker choice as Mode1ForeColor, but writes Mode3Settings.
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


        Color _Mod4ForeColor = Color.LightBlue;
        [Category("Circuit Breaker Settings")]
        [Description("Select foreground color. Circuit indicator color for Mode 4")]
        [DisplayName("Mode4 ForeColor")]
        public Color Mode4ForeColor
        {
            get
            {
                return _Mod4ForeColor;
            }
            // Uses the same breaker choice as Mode1ForeColor, but writes Mode4Settings.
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

            }
        }
    }
}
