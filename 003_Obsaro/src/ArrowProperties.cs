/*
 * Presents an arrow widget's on colour, off colour and arrow type as editable properties under one
 * category, and keeps a cached copy of each value. The constructor copies these values from the
 * container's Arrow when one is attached; otherwise the field defaults stand. Each setter updates
 * its cached field first and then pushes the value onto the container's Arrow when it is not null.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Obsaro{
public   class ArrowProperties : WidgetCommonProperties
    {

        #region "Variable Declaration "
        /// <summary>
        /// The container whose Arrow is read in the constructor and written by each setter; it is
        /// the only link from these properties to the live widget.
        /// </summary>
        WidgetContainer _WidgetContainer;
        /// <summary>
        /// Defaults kept when the container has no Arrow at construction; both colours start as
        /// LimeGreen.
        /// </summary>
        Color _OnColor = Color.LimeGreen;
        Color _OffColor = Color.LimeGreen;
        Arrow.TypeArrow _ArrowType;
        #endregion

        #region "Constructor / Destructor"

        public ArrowProperties(WidgetContainer Widget) : base(Widget)
        {
            // AnnunciatorType is aligned with the container's WidgetModel, and is assigned only
            // when the two differ.
            if (AnnunciatorType != Widget.WidgetModel)
                AnnunciatorType = Widget.WidgetModel;
            _WidgetContainer = Widget;
            // Without an Arrow, the colours keep their declared defaults and _ArrowType keeps the
            // enum's default value.
            if (_WidgetContainer.Arrow != null)
            {
                _OnColor = _WidgetContainer.Arrow.OnColor;
                _OffColor = _WidgetContainer.Arrow.OffColor;
                _ArrowType = _WidgetContainer.Arrow.ArrowType;
            }
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Category, DisplayName and Description tell a property grid how to group, label and
        /// explain this property.
        /// </summary>
        [Category("Arrow Settings"), DisplayName("On Color"), Description("Select Color for On State. \nChoose the required color from color selection window.")]
        public Color OnColor
        {
            get
            {
                return _OnColor;
            }
            set
            {
                _OnColor = value;

                // The cached value is stored even when no Arrow exists, so the getter returns the
                // edited value while the widget itself is left unchanged.
                if (_WidgetContainer.Arrow!= null)
                {
                    _WidgetContainer.Arrow.OnColor = value;
                }
            }
        }

        [Category("Arrow Settings"), DisplayName("Off Color"), Description("Select Color for Off State. \nChoose the required color from color selection window.")]
        public Color OffColor
        {
            get
            {
                return _OffColor;
            }
            set
            {
                _OffColor = value;
                if (_WidgetContainer.Arrow != null)
                {
                    _WidgetContainer.Arrow.OffColor = value;
                }
            }
        }

        [Category("Arrow Settings"), DisplayName("Arrow Type"), Description("Select Arrow type.")]
        public Arrow.TypeArrow ArrowType
        {
            get
            {
                return _ArrowType;
            }
            set
            {
                _ArrowType = value;

                if (_WidgetContainer.Arrow != null)
                {
                    _WidgetContainer.Arrow.ArrowType = value;
                }
            }
        }
        #endregion


       
    }
}
