/*
 * Lets the back and fore colours of a contact indicator's two modes be edited through attributed
 * properties. The constructor copies the four colours from the widget's first contact, or from the
 * second when the first is null. Each setter stores the new colour locally and writes it to that
 * same contact. Only one contact is touched per change, so if both exist the second is neither
 * read nor written.
 */
using System.Drawing;
using System.ComponentModel;


namespace Obsaro
{
    class ContactIndicatorProperties : WidgetCommonProperties
    {
        WidgetContainer _WidgetContainer;

        /// <summary>
        /// These defaults survive only when the widget has neither contact; edits are then kept
        /// here but reach no control.
        /// </summary>
        Color _Mode1BackColor = Color.Gray;
        Color _Mode1ForeColor = Color.YellowGreen;
        Color _Mode2BackColor = Color.Gray;
        Color _Mode2ForeColor = Color.Red;


        public ContactIndicatorProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Brings the inherited annunciator type in line with the widget's model before any
            // contact is read.
            if (AnnunciatorType != Widget.WidgetModel)
            { AnnunciatorType = Widget.WidgetModel; }

            _WidgetContainer = Widget;
            // Contact1 takes priority, so when both are present the colours come from Contact1
            // alone.
            if (_WidgetContainer.Contact1 != null)
            {
                _Mode1BackColor = _WidgetContainer.Contact1.Mode1Settings.BackColor;
                _Mode1ForeColor = _WidgetContainer.Contact1.Mode1Settings.ForeColor;
                _Mode2BackColor = _WidgetContainer.Contact1.Mode2Settings.BackColor;
                _Mode2ForeColor = _WidgetContainer.Contact1.Mode2Settings.ForeColor;
            }
            else if (_WidgetContainer.Contact2 != null)
            {
                _Mode1BackColor = _WidgetContainer.Contact2.Mode1Settings.BackColor;
                _Mode1ForeColor = _WidgetContainer.Contact2.Mode1Settings.ForeColor;
                _Mode2BackColor = _WidgetContainer.Contact2.Mode2Settings.BackColor;
                _Mode2ForeColor = _WidgetContainer.Contact2.Mode2Settings.ForeColor;
            }
        }



        /// <summary>
        /// Category, DisplayName and Description drive how a property grid groups, labels and
        /// explains this entry. All four colour properties share one category, so they appear
        /// together.
        /// </summary>
        [Category("Contract Indicator Settings"), DisplayName("Mode1 BackColor"), Description("Select background color for Mode 1")]
        public Color Mode1BackColor
        {
            get { return _Mode1BackColor; }
            set
            {
                _Mode1BackColor = value;
                // This uses the same Contact1-then-Contact2 order as the constructor, so the
                // setter writes to the contact the value was read from.
                if (_WidgetContainer.Contact1 != null)
                { _WidgetContainer.Contact1.Mode1Settings.BackColor = value; }
                else if (_WidgetContainer.Contact2 != null)
                { _WidgetContainer.Contact2.Mode1Settings.BackColor = value; }
            }

        }

        [Category("Contract Indicator Settings"), DisplayName("Mode1 ForeColor"), Description("Select foreground color. contact indicator color for Mode 1")]
        public Color Mode1ForeColor
        {
            get { return _Mode1ForeColor; }
            set
            {
                _Mode1ForeColor = value;
                if (_WidgetContainer.Contact1 != null)
                { _WidgetContainer.Contact1.Mode1Settings.ForeColor = value; }
                else if (_WidgetContainer.Contact2 != null)
                { _WidgetContainer.Contact2.Mode1Settings.ForeColor = value; }

            }

        }

        [Category("Contract Indicator Settings"), DisplayName("Mode2 BackColor"), Description("Select background color for Mode 2")]
        public Color Mode2BackColor
        {
            get { return _Mode2BackColor; }
            set
            {
                // Mode 2 colours live in a separate settings object from Mode 1, so changing one
                // mode never alters the other.
                _Mode2BackColor = value;
                if (_WidgetContainer.Contact1 != null)
                { _WidgetContainer.Contact1.Mode2Settings.BackColor = value; }
                else if (_WidgetContainer.Contact2 != null)
                { _WidgetContainer.Contact2.Mode2Settings.BackColor = value; }
            }

        }

        [Category("Contract Indicator Settings"), DisplayName("Mode2 ForeColor"), Description("Select foreground color. contact indicator color for Mode 2")]
        public Color Mode2ForeColor
        {
            get { return _Mode2ForeColor; }
            set
            {
                _Mode2ForeColor = value;
                if (_WidgetContainer.Contact1 != null)
                { _WidgetContainer.Contact1.Mode2Settings.ForeColor = value; }
                else if (_WidgetContainer.Contact2 != null)
                { _WidgetContainer.Contact2.Mode2Settings.ForeColor = value; }

            }
        }
    }
}
