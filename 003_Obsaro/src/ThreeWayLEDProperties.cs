/*
 * Exposes the fill color and the three LED colors of a three-way LED indicator as editable
 * settings, and mirrors each change onto the indicator held by the given WidgetContainer. The
 * constructor overwrites all four field defaults with the indicator's current colors, so those
 * defaults last only until construction finishes. Unlike the setters, the constructor reads the
 * indicator without a null check, so the container must already hold one when this object is
 * created. Each setter stores the value first and then pushes it to the indicator when present.
 * Each getter returns only the stored field.
 */
namespace Obsaro
{
    #region "class ThreeWayLEDProperties "

    /// <summary>
    /// Provides the settings for PropertyGrid Control when ThreeWayLEDIndicator
    /// is dragged into form.
    /// </summary>
    public class ThreeWayLEDProperties : WidgetCommonProperties
    {
        /// <summary>
        /// Set once in the constructor and read by every setter to reach the indicator.
        /// </summary>
        WidgetContainer _WidgetContainer;

        System.Drawing.Color _BackColor = System.Drawing.Color.Black;
        System.Drawing.Color _UpperLEDColor = System.Drawing.Color.Red;
        System.Drawing.Color _MiddleLEDColor = System.Drawing.Color.FromArgb(255, 128, 0);
        System.Drawing.Color _LowerLEDColor = System.Drawing.Color.LimeGreen;

        /// <summary>
        /// Contructor to set properties and behaviour
        /// </summary>
        /// <param name="Widget">WidgetContainer</param>
        public ThreeWayLEDProperties(WidgetContainer Widget) : base(Widget)
        {
            // Copies WidgetModel into the inherited AnnunciatorType only when the two differ,
            // leaving it untouched otherwise.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;

            // Each of these four reads replaces one initializer value; for example,
            // _MiddleLEDColor loses its FromArgb(255, 128, 0) default here.
            _BackColor = _WidgetContainer.ThreeWayLEDIndicator.FillColor;
            _UpperLEDColor = _WidgetContainer.ThreeWayLEDIndicator.UpperColorLight;
            _MiddleLEDColor = _WidgetContainer.ThreeWayLEDIndicator.MiddleColorLight;
            _LowerLEDColor = _WidgetContainer.ThreeWayLEDIndicator.LowerColorLight;
        }

        /// <summary>
        /// This option sets the background color of the widget
        /// </summary>
        [System.ComponentModel.Description("Select Color background area")]
        [System.ComponentModel.Category("Three way LED indicator Settings")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return this._BackColor;
            }
            set
            {
                this._BackColor = value;
                // Without an indicator the value is still kept in the field, so the getter returns
                // it, but no indicator is changed.
                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.FillColor = value;
                }
            }
        }

        /// <summary>
        /// upper color for upper LED indicator
        /// </summary>
        [System.ComponentModel.DisplayName("Upper LED Color")]
        [System.ComponentModel.Description("Select Color for Upper LED")]
        [System.ComponentModel.Category("Three way LED indicator Settings")]
        public System.Drawing.Color UpperLEDColor
        {
            // DisplayName makes the grid show "Upper LED Color" instead of the property name; the
            // middle and lower properties follow the same pattern.
            get
            {
                return this._UpperLEDColor;
            }
            set
            {
                this._UpperLEDColor = value;
                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.UpperColorLight = value;
                }
            }
        }

        /// <summary>
        /// Middle color for middle LED indicator
        /// </summary>
        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.Description("Select Color for Middle LED")]
        [System.ComponentModel.DisplayName("Middle LED Color")]
        public System.Drawing.Color MiddleLEDColor
        {
            get
            {
                return this._MiddleLEDColor;
            }
            set
            {
                this._MiddleLEDColor = value;
                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.MiddleColorLight = value;
                }
            }
        }

        /// <summary>
        /// Lower color of lower LED indicator
        /// </summary>
        [System.ComponentModel.Category("Three way LED indicator Settings")]
        [System.ComponentModel.DisplayName("Lower LED Color")]
        [System.ComponentModel.Description("Select Color for Middle LED")]
        public System.Drawing.Color LowerLEDColor
        {
            get
            {
                return this._LowerLEDColor;
            }
            set
            {
                // Follows the same store-then-push order as the other setters; LowerColorLight is
                // written only when the indicator exists.
                this._LowerLEDColor = value;
                if (_WidgetContainer.ThreeWayLEDIndicator != null)
                {
                    _WidgetContainer.ThreeWayLEDIndicator.LowerColorLight = value;
                }
            }
        }
    }

    #endregion
}
