/*
 * Exposes a push button widget's four mode colors as editable properties, grouped under one
 * category by the System.ComponentModel attributes for a property grid. The constructor first
 * aligns AnnunciatorType with the container's WidgetModel. It then seeds its color fields from the
 * button's Mode1Settings and Mode2Settings when a button exists. Each setter stores the color
 * locally and, if the container holds a button, writes it through to the matching settings object,
 * so the getters report the last value set here even with no button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using System.Drawing.Design;

namespace Obsaro
{
    internal class PushButtonProperties : WidgetCommonProperties
    {
        /// <summary>
        /// Setters read this container's PushButton each time, so a button present at a later call
        /// still receives that change.
        /// </summary>
        private WidgetContainer _WidgetContainer;
        /// <summary>
        /// These initial colors are kept only when the container has no push button at
        /// construction.
        /// </summary>
        Color _Mode1BackColor = Color.Black;
        Color _Mode1ForeColor = Color.YellowGreen;
        Color _Mode2BackColor = Color.Black;
        Color _Mode2ForeColor = Color.YellowGreen;

        public PushButtonProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // The base property is written only when it differs from the container's model.
            if (AnnunciatorType != Widget.WidgetModel)
            {
                AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            // With no button, the black and yellow-green defaults stay in place.
            if (_WidgetContainer.PushButton != null)
            {
                _Mode1BackColor = _WidgetContainer.PushButton.Mode1Settings.BackColor;
                _Mode1ForeColor = _WidgetContainer.PushButton.Mode1Settings.ForeColor;
                _Mode2BackColor = _WidgetContainer.PushButton.Mode2Settings.BackColor;
                _Mode2ForeColor = _WidgetContainer.PushButton.Mode2Settings.ForeColor;
            }
        }

        [Category("Push button Settings"),
        DisplayName("Mode1 BackColor"),
        Description("Select background color for Mode 1")]
        public Color Mode1BackColor
        {
            get
            {
                return _Mode1BackColor;
            }
            set
            {
                _Mode1BackColor = value;
                if (_WidgetContainer.PushButton != null)
                {
                    _WidgetContainer.PushButton.Mode1Settings.BackColor = value;
                    // Invalidate marks the control for repainting, so the new Mode 1 color shows.
                    _WidgetContainer.PushButton.Invalidate();
                }

            }
        }

        [Category("Push button Settings"),
        Description("Select foreground color. Circuit indicator color for Mode 1"),
        DisplayName("Mode1 ForeColor")]
        public Color Mode1ForeColor
        {
            get
            {
                return _Mode1ForeColor;
            }
            set
            {
                _Mode1ForeColor = value;
                if (_WidgetContainer.PushButton != null)
                {
                    _WidgetContainer.PushButton.Mode1Settings.ForeColor = value;
                    _WidgetContainer.PushButton.Invalidate();
                }
            }
        }


        [Category("Push button Settings"),
        DisplayName("Mode2 BackColor"),
        Description("Select background color for Mode 2")]
        public Color Mode2BackColor
        {
            get
            {
                return _Mode2BackColor;
            }
            set
            {
                _Mode2BackColor = value;
                // Same write-through as Mode 1, but without an Invalidate call.
                if (_WidgetContainer.PushButton != null)
                {
                    _WidgetContainer.PushButton.Mode2Settings.BackColor = value;
                }

            }
        }

        [Category("Push button Settings"),
        Description("Select foreground color. Circuit indicator color for Mode 2"),
        DisplayName("Mode2 ForeColor")]
        public Color Mode2ForeColor
        {
            get
            {
                return _Mode2ForeColor;
            }
            set
            {
                // The color is cached even with no button, so the getter still returns it.
                _Mode2ForeColor = value;
                if (_WidgetContainer.PushButton != null)
                {
                    _WidgetContainer.PushButton.Mode2Settings.ForeColor = value;
                }
            }
        }
    }
}
