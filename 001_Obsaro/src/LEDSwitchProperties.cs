namespace Obsaro
{
    #region using

    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Windows.Forms;


    #endregion

    /// <summary>
    /// Class contains Properties that are part of LED switch widget.
    /// </summary>
    public class LEDSwitchProperties : WidgetCommonProperties
    {
        #region private

        /// <summary>
        /// _WidgetContainer
        /// </summary>
        private WidgetContainer _WidgetContainer;

        /// <summary>
        /// _OnColor
        /// </summary>
        private Color _OnColor = Color.LimeGreen;

        /// <summary>
        /// _OffColor
        /// </summary>
        private Color _OffColor = Color.LimeGreen;

        /// <summary>
        /// _BackColor
        /// </summary>
        private Color _BackColor = Color.SlateGray;

        /// <summary>
        ///_ShowText
        /// </summary>
        private bool _ShowText;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the LEDSwitchProperties class.
        /// </summary>
        /// <param name="Widget">contains the widget instance</param>
        public LEDSwitchProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The base constructor receives the same container, but AnnunciatorType is realigned
            // here so it always matches this widget's model once construction ends.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            // The container is already dereferenced above, and every setter reads it without a
            // null check, so a null Widget is never supported.
            _WidgetContainer = Widget;
            // The fields are seeded from the live switch so the grid opens with its current
            // settings. Without a switch the defaults remain: LimeGreen for on and off, SlateGray
            // background, text hidden.
            if (_WidgetContainer.LEDSwitch != null)
            {
                _OnColor = _WidgetContainer.LEDSwitch.OnColor;
                _OffColor = _WidgetContainer.LEDSwitch.OffColor;
                _BackColor = _WidgetContainer.LEDSwitch.BackColor;
                _ShowText = _WidgetContainer.LEDSwitch.ShowText;
            }
        }
        #endregion

        #region public

        /// <summary>
        /// Gets or sets color for on state
        /// </summary>
        [DisplayName("On Color")]
        [Category("LED Switch Settings")]
        [Description("Select Color for On State. \nChoose the required color from color selection window.")]
        public Color OnColor
        {
            get
            {
                return _OnColor;
            }
            set
            {
                // The field is stored before the switch check, so the getter returns the chosen
                // value even when no switch is attached. Only an existing switch receives it.
                _OnColor = value;
                if (_WidgetContainer.LEDSwitch != null)
                {
                    _WidgetContainer.LEDSwitch.OnColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets color for off state
        /// </summary>
        [DisplayName("Off Color")]
        [Category("LED Switch Settings")]
        [Description("Select Color for Off State. \nChoose the required color from color selection window.")]
        public Color OffColor
        {
            get
            {
                return _OffColor;
            }
            set
            {
                // Same rule as OnColor: the value is kept even when no switch is attached.
                _OffColor = value;
                if (_WidgetContainer.LEDSwitch != null)
                {
                    _WidgetContainer.LEDSwitch.OffColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets color for backcolor
        /// </summary>
        [Category("LED Switch Settings")]
        [Description("Select Color for Swtich background")]
        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
                if (_WidgetContainer.LEDSwitch != null)
                {
                    _WidgetContainer.LEDSwitch.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets wthter show text value or not
        /// </summary>
        [Category("LED Switch Settings")]
        [Description("Select true to display the value")]
        public bool ShowText
        {
            get
            {
                return _ShowText;
            }
            set
            {
                // Same rule as OnColor: the flag is kept even when no switch is attached.
                _ShowText = value;
                if (_WidgetContainer.LEDSwitch != null)
                {
                    _WidgetContainer.LEDSwitch.ShowText = value;
                }
            }
        }
        #endregion
    }
}
