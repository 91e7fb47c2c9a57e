/*
 * Exposes an LED switch's colors and text flag as editable properties, labeled and grouped for a
 * property grid by ComponentModel attributes. The constructor copies the current values from the
 * container's LEDSwitch when one exists; otherwise the field defaults stay. Each setter stores the
 * value locally first and then pushes it to the live switch, so the getters still answer when no
 * switch is attached.
 */
namespace Obsaro
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms.Design;
    using System.Windows.Forms;

    public class LEDSwitchProperties : WidgetCommonProperties
	{
        private WidgetContainer _WidgetContainer;
        private System.Drawing.Color _OnColor = System.Drawing.Color.LimeGreen;
        private System.Drawing.Color _OffColor = System.Drawing.Color.LimeGreen;
        private System.Drawing.Color _BackColor = System.Drawing.Color.SlateGray;
        private bool _ShowText;

        public LEDSwitchProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Aligns the inherited AnnunciatorType with the container's WidgetModel, and assigns
            // it only when the two differ.
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            // The container is kept so that the setters can reach its LEDSwitch later, and every
            // setter dereferences it.
            this._WidgetContainer = Widget;

            // With no switch, the fields keep their initializer defaults, and later edits are held
            // only in this object.
            if (this._WidgetContainer.LEDSwitch != null)
            {
                this._OnColor = this._WidgetContainer.LEDSwitch.OnColor;
                this._OffColor = this._WidgetContainer.LEDSwitch.OffColor;
                this._BackColor = this._WidgetContainer.LEDSwitch.BackColor; 
                this._ShowText = this._WidgetContainer.LEDSwitch.ShowText; 

            }
        }

        [DisplayName("On Color"), Category("LED Switch Settings"), Description("Select Color for On State. \nChoose the required color from color selection window.")]
        public Color OnColor
        {
            get { return this._OnColor; }
            set
            {
                this._OnColor = value;
                 
                // This check lets the property be edited before a switch exists, but that switch
                // then gets this value only if it is set again.
                if (this._WidgetContainer.LEDSwitch != null)
                {
                    this._WidgetContainer.LEDSwitch.OnColor = value;
                }
            }
        }

        [DisplayName("Off Color"), Category("LED Switch Settings"), Description("Select Color for Off State. \nChoose the required color from color selection window.")]
        public Color OffColor
        {
            get { return this._OffColor; }
            set
            {
                this._OffColor = value; 
                if (this._WidgetContainer.LEDSwitch != null)
                {
                    this._WidgetContainer.LEDSwitch.OffColor = value;
                }
            }
        }

        [Category("LED Switch Settings"), Description("Select Color for Swtich background")]
        public Color BackColor
        {
            get { return this._BackColor; }
            set
            {
                this._BackColor = value;
                if (this._WidgetContainer.LEDSwitch != null)
                {
                    this._WidgetContainer.LEDSwitch.BackColor = value;
                }
            }
        }

        [Category("LED Switch Settings"), Description("Select true to display the value")]
        public bool ShowText
        {
            get { return this._ShowText; }
            set
            {
                this._ShowText = value;
                if (this._WidgetContainer.LEDSwitch != null)
                {
                    this._WidgetContainer.LEDSwitch.ShowText = value;
                }
            }
        }

    }
}
