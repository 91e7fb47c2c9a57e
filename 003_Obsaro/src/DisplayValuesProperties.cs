/*
 * Holds the editable color and font settings for a value display box and mirrors each change onto
 * the box inside the given WidgetContainer. The constructor seeds the three backing fields from
 * the box when one exists. Otherwise the field defaults (black back, red fore, Arial 8) stay. Each
 * setter stores the new value and, if the box is present, writes it straight through. Getters
 * return only the stored fields, so they read back the last set or seeded value, not the box's
 * live state.
 */
namespace Obsaro
{
    #region " class DisplayValuesProperties "

    /// <summary>
    /// Provides the settings for PropertyGrid Control when ValueDisplayBox
    /// is dragged into form.
    /// </summary>
    public class DisplayValuesProperties : WidgetCommonProperties
    {
        /// <summary>
        /// Kept so the setters can still reach the box after construction.
        /// </summary>
        WidgetContainer _WidgetContainer;
        System.Drawing.Color _BackColor = System.Drawing.Color.Black;
        System.Drawing.Color _ForeColor = System.Drawing.Color.Red;
        System.Drawing.Font _DisplayFont = new System.Drawing.Font("Arial", 8);

        /// <summary>
        /// Constructor to set  properties and behaviour
        /// </summary>
        /// <param name="Widget">WidgetContainer</param>
        public DisplayValuesProperties(WidgetContainer Widget): base(Widget)
        {
            // Copies WidgetModel into the inherited AnnunciatorType only when the two differ.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;

            // With no box, the default values above are kept and shown.
            if (_WidgetContainer.ValueDisplayBox != null)
            {
                _DisplayFont = _WidgetContainer.ValueDisplayBox.FontSettings;
                _ForeColor = _WidgetContainer.ValueDisplayBox.DisplayForeColor;
                _BackColor = _WidgetContainer.ValueDisplayBox.DisplayBackColor;
            }

        }

        /// <summary>
        /// Specifies the background color of the widget
        /// </summary>
        [System.ComponentModel.Description("Select Color background")]
        [System.ComponentModel.Category("Display value box Settings")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return this._BackColor;
            }
            set
            {
                this._BackColor = value;
                // The field is updated even when there is no box, so the getter still returns the
                // chosen color.
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.DisplayBackColor = value;
                }
            }
        }

        /// <summary>
        /// Specifies the color of the value to be dsiplayed
        /// </summary>
        [System.ComponentModel.Description("Select Color for foreground")]
        [System.ComponentModel.Category("Display value box Settings")]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return this._ForeColor;
            }
            set
            {
                this._ForeColor = value;
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.DisplayForeColor = value;
                }
            }
        }

        /// <summary>
        /// Specifies the font style of the value to be displayed
        /// </summary>
        [System.ComponentModel.Category("Display value box Settings")]
        [System.ComponentModel.Description("Select font for Display box")]
        [System.ComponentModel.TypeConverter(typeof(System.Drawing.FontConverter))]
        public System.Drawing.Font DisplayFont
        {
            // Returns the same Font instance taken from the box in the constructor, not a copy;
            // FontConverter lets the grid show and edit it as text.
            get
            {
                return this._DisplayFont;
            }
            set
            {
                this._DisplayFont = value;
                if (_WidgetContainer.ValueDisplayBox != null)
                {
                    _WidgetContainer.ValueDisplayBox.FontSettings = value;
                }
            }
        }
    }

    #endregion
}
