namespace Obsaro
{
    #region using

    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;


    #endregion

    /// <summary>
    /// Class contains Properties that are part of Display box widget.
    /// </summary>
    public class DisplayValuesProperties : WidgetCommonProperties
    {
        #region private

        /// <summary>
        /// "Property containing WidgetContainer Instance.
        /// </summary>
        private WidgetContainer _WidgetContainer;


        /// <summary>
        /// Property containing BACK color.
        /// </summary>
        private Color _BackColor = Color.Black;

        /// <summary>
        /// Property containing FORE color.
        /// </summary>
        private Color _ForeColor = Color.Red;

        /// <summary>
        /// _DisplayFont
        /// </summary>
        private Font _DisplayFont = new Font("Arial", 8);

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DisplayValuesProperties class.
        /// </summary>
        /// <param name="Widget">
        /// Parameter containing WidgetContainer instance.
        /// </param>
        public DisplayValuesProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Realigned after the base constructor so AnnunciatorType always matches the model of
            // the container passed in.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            // The fields are seeded from the existing display box. Without one the defaults stay:
            // black background, red text, Arial at size 8.
            if (_WidgetContainer.ValueDisplayBox != null)
            {
                // Font is a reference type, so this field and the display box hold the same Font
                // instance, not a copy.
                _DisplayFont = _WidgetContainer.ValueDisplayBox.FontSettings;
                _ForeColor = _WidgetContainer.ValueDisplayBox.DisplayForeColor;
                _BackColor = _WidgetContainer.ValueDisplayBox.DisplayBackColor;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Gets or sets Color for display box
        /// </summary>
        [Category("Display value box Settings")]
        [Description("Select Color background")]
        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                // The field is stored before the box check, so the chosen value survives when no
                // display box exists. Only an existing box receives it.
                _BackColor = value;
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.DisplayBackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets Color for display box
        /// </summary>
        [Category("Display value box Settings")]
        [Description("Select Color for foreground")]
        public Color ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor = value;
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.DisplayForeColor = value;
                }
            }
        }

        /// <summary>
        ///  gets or sets Font settings of Display box
        /// </summary>
        [Category("Display value box Settings")]
        [Description("Select font for Display box")]
        [TypeConverter(typeof(FontConverter))]
        public Font DisplayFont
        {
            get
            {
                return _DisplayFont;
            }
            set
            {
                // The same Font instance is handed to the box, so the grid and the box share it
                // after this assignment.
                _DisplayFont = value;
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.FontSettings = value;
                }
            }
        }

        #endregion
    }
}
