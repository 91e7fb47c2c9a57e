/*
 * Exposes an LED widget's on and off colours as editable properties. The constructor copies both
 * colours from the container's LED, when it has one, into backing fields. Each setter updates its
 * field and then writes the same value through to that LED, so an edit takes effect at once, while
 * the getters keep answering from the fields.
 */
namespace Obsaro
{
    public class LEDProperties : WidgetCommonProperties
    {
        private WidgetContainer _WidgetContainer;
        private System.Drawing.Color _OnColor = System.Drawing.Color.LimeGreen;
        private System.Drawing.Color _OffColor = System.Drawing.Color.LimeGreen;

        public LEDProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Widget must not be null, because its WidgetModel is read here. The assignment is
            // skipped when the inherited AnnunciatorType already matches.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }

            _WidgetContainer = Widget;
            // With no LED attached, both colours keep their LimeGreen defaults and the setters
            // below only update the fields.
            if (_WidgetContainer.LED!=null)
            {
                _OnColor = _WidgetContainer.LED.OnColor;
                _OffColor = _WidgetContainer.LED.OffColor;
            }

        }

        [System.ComponentModel.Description("Select Color for On State. " +
             "\nChoose the required color from color selection window.")]
        [System.ComponentModel.Category("LED Settings")]
        [System.ComponentModel.DisplayName("On Color")]
        public System.Drawing.Color OnColor
        {
            get
            {
                return _OnColor;
            }

            set
            {
                _OnColor = value;
                if (_WidgetContainer.LED != null)
                    _WidgetContainer.LED.OnColor = value;
            }
        }

        [System.ComponentModel.Category("LED Settings")]
        [System.ComponentModel.Description("Select Color for Off State. " +
             "\nChoose the required color from color selection window.")]
        [System.ComponentModel.DisplayName("Off Color")]
        public System.Drawing.Color OffColor
        {
            get { return _OffColor; }
            set
            {
                _OffColor = value;
                if (_WidgetContainer.LED != null)
                    _WidgetContainer.LED.OffColor = value;
            }
        }
    }
}
