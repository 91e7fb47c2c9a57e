/*
 * Holds the settings shared by every widget kind as properties for a property browser, grouped
 * into a general and a style category. The constructor takes a snapshot of the container's current
 * layout, visibility, widget model, data item, three textual display values and four background
 * colours into private fields. Getters return that snapshot, and each setter updates its field and
 * then assigns the same value to the matching container member, which is how edits in the browser
 * reach the widget. Derived property classes such as the selector switch one build on this and run
 * the base constructor first.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    /// <summary>
    /// The category and description strings on each property are what the property browser groups
    /// and shows; a derived class adds its own category beside these.
    /// </summary>
    public class WidgetCommonProperties
    {
        /// <summary>
        /// The constructor accepts a null container and then leaves every field at its default, but
        /// the setters dereference it without a check, so they need a non-null container.
        /// </summary>
        WidgetContainer _WidgetContainer = null;
        /// <summary>
        /// Starts as the enum's default value until the constructor copies the container's
        /// arrangement.
        /// </summary>
        WidgetContainer.eWidgetArrange _ArrangeWidget;
        WidgetContainer.eWidgetType _WidgetModel;
        bool _ShowWidget = true;
        bool _ShowTextualDisplay = true;
        /// <summary>
        /// These fresh instances are used only when no container is given; otherwise the
        /// constructor replaces them with the container's objects.
        /// </summary>
        SelectedItem _WidgetDataItem = new SelectedItem();
        DisplayVal _DisplayVal1 = new DisplayVal();
        DisplayVal _DisplayVal2 = new DisplayVal();
        DisplayVal _DisplayVal3 = new DisplayVal();
        Color _WidgetBackColorTop = Color.Black;
        Color _WidgetBackColorBottom = Color.White;
        Color _HeaderBackColor = Color.Black;
        Color _ValueBackColor = Color.Black;

        public WidgetCommonProperties(WidgetContainer Container)
        {
            _WidgetContainer = Container;
            if (_WidgetContainer != null)
            {
                _ArrangeWidget = _WidgetContainer.WidgetSide;
                _ShowTextualDisplay = _WidgetContainer.ShowTextualVals;
                _ShowWidget = _WidgetContainer.ShowWidget;
                // _WidgetModel still holds the enum default here, so the copy is skipped only when
                // the container's model equals that default, in which case the field already
                // matches.
                if (_WidgetModel != _WidgetContainer.WidgetModel)
                {
                    _WidgetModel = _WidgetContainer.WidgetModel;
                }
                _WidgetDataItem = _WidgetContainer.WidgetDataItem;
                _DisplayVal1 = _WidgetContainer.DisplayVal1;
                _DisplayVal2 = _WidgetContainer.DisplayVal2;
                _DisplayVal3 = _WidgetContainer.DisplayVal3;
                // Gradient colours 1 and 2 become the top and bottom background colours
                // respectively.
                _WidgetBackColorTop = _WidgetContainer.WidgetPanelGradientColor1;
                _WidgetBackColorBottom = _WidgetContainer.WidgetPanelGradientColor2;
                _HeaderBackColor = _WidgetContainer.HeaderBackColor;
                _ValueBackColor = _WidgetContainer.TextValueBackColor;
            }
        }

        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select True to display the widget")]
        [DisplayName("Show Widget")]
        public bool ShowWidget
        {
            get
            {
                return _ShowWidget;
            }
            // Setters write the local field first, then the container, so the getter reflects the
            // edit even though the container property is never read back.
            set
            {
                _ShowWidget = value; 
                _WidgetContainer.ShowWidget = value;
            }
        }

        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select a value to arrange the widget at a position")]
        [DisplayName("Arrange Widget")]
        public WidgetContainer.eWidgetArrange ArrangeWidget
        {
            get
            {
                return _ArrangeWidget;
            }
            set
            {
                _ArrangeWidget = value;
                _WidgetContainer.WidgetSide = value;
            }   
        }

        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select True to display the Textual values")]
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
        /// The Editor attribute makes the property browser use WidgetTypePropertyGridEditor, a
        /// UITypeEditor, to edit this value.
        /// </summary>
        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select the type of widget from the list")]
        [DisplayName("Annunciator Type")]
        [Editor(typeof(WidgetTypePropertyGridEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public WidgetContainer.eWidgetType AnnunciatorType
        {
            get
            {
                return _WidgetModel;
            }
            // Changing the model here only assigns it to the container; this object keeps its
            // current set of properties.
            set
            {
                _WidgetModel = value;
                _WidgetContainer.WidgetModel = value;
            }               
        }

        /// <summary>
        /// Whatever object the browser assigns is stored and handed to the container as is.
        /// </summary>
        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select the Data item for the configured widget. \nChoose the data type - Goose or Report from pop up window and select the required data item to display.")]
        [DisplayName("Data Item for Widget")]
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
        /// DesignerSerializationVisibility.Content tells designer serialization to write the
        /// members of the DisplayVal object rather than the object reference itself.
        /// </summary>
        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Settings for Textual Display value 1")]
        [DisplayName("Display Val1")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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

        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Settings for Textual Display value 2")]
        [DisplayName("Display Val2")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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

        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Settings for Textual Display value 3")]
        [DisplayName("Display Val3")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
        /// Style properties follow the same write-through pattern, each mapped to a container
        /// colour member.
        /// </summary>
        [CategoryAttribute("Style")]
        [DescriptionAttribute("Gradient top color for the widget background. \nChoose the required color from color selection window.")]
        [DisplayName("Widget Top Background Color")]
        public Color WidgetBackColorTop
        {
            get
            {
                return _WidgetBackColorTop;
            }
            set
            {
                _WidgetBackColorTop = value;
                _WidgetContainer.WidgetPanelGradientColor1 = value;
            }
        }

        [CategoryAttribute("Style")]
        [DescriptionAttribute("Gradient bottom color for the widget background. \nChoose the required color from color selection window.")]
        [DisplayName("Widget Bottom Background Color")]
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

        [CategoryAttribute("Style")]
        [DescriptionAttribute("Select the Color for Header background. \nChoose the required color from color selection window.")]
        [DisplayName("Header Background Color")]
        public Color HeaderBackColor 
        {
            get
            {
                return _HeaderBackColor;
            }
            set
            {
                _HeaderBackColor = value;
                _WidgetContainer.HeaderBackColor = value;
            }
        }

        [CategoryAttribute("Style")]
        [DescriptionAttribute("Select the Color for Textual display background. \nChoose the required color from color selection window.")]
        [DisplayName("Value Background Color")]
        public Color ValueBackColor
        {
            get
            {
                return _ValueBackColor;
            }
            // Named after the textual display area, so it is routed to the container's
            // TextValueBackColor.
            set
            {
                _ValueBackColor = value;
                _WidgetContainer.TextValueBackColor = value;
            }
        }
    }
}
