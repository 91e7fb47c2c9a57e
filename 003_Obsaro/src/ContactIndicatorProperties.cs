/*
 * Exposes a contact indicator's background and foreground colours for two modes as editable
 * properties. The constructor copies the four colours from Contact1 when it exists, otherwise from
 * Contact2, and otherwise keeps the declared defaults. Each setter stores the value locally and
 * then writes it to the first non-null of Contact1 and Contact2 at the time of the call. At most
 * one contact is updated per edit, and the getters always return the cached fields rather than
 * reading the contacts again.
 */
using System.ComponentModel;
using System.Drawing;

namespace Obsaro{
internal class ContactIndicatorProperties : WidgetCommonProperties
{

    #region "Variable Declaration "
    /// <summary>
    /// The container supplying Contact1 and Contact2; it is read in the constructor and written by
    /// each setter.
    /// </summary>
    WidgetContainer _WidgetContainer;
    /// <summary>
    /// Defaults are YellowGreen on Gray for Mode 1 and Red on Gray for Mode 2; they stand only when
    /// neither contact exists at construction.
    /// </summary>
    Color _Mode1BackColor = Color.Gray;
    Color _Mode1ForeColor = Color.YellowGreen;
    Color _Mode2BackColor = Color.Gray;
    Color _Mode2ForeColor = Color.Red;
    #endregion

    #region "Constructor / Destructor"
    public ContactIndicatorProperties(WidgetContainer Widget)
        : base(Widget)
    {
        // AnnunciatorType is set to the container's WidgetModel, and only when the two differ.
        if (AnnunciatorType != Widget.WidgetModel)
            AnnunciatorType = Widget.WidgetModel;
        _WidgetContainer = Widget;
        // Contact1 takes precedence: if both contacts exist, only Contact1's settings are copied,
        // so a red Contact1 and a blue Contact2 yield red here.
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
    #endregion

    #region "Properties "

    /// <summary>
    /// Category, DisplayName and Description control how a property grid groups, labels and
    /// describes this property.
    /// </summary>
    [Category("Contract Indicator Settings")]
    [DisplayName("Mode1 BackColor"), Description("Select background color for Mode 1")]
    public Color Mode1BackColor
    {
        get
        {
            return _Mode1BackColor;
        }
        set
        {
            _Mode1BackColor = value;
            // The write goes to Contact1 alone when it exists; Contact2 changes only when Contact1
            // is null, and with neither the value is kept only in this object.
            if (_WidgetContainer.Contact1 != null)
                _WidgetContainer.Contact1.Mode1Settings.BackColor = value;
            else if (_WidgetContainer.Contact2 != null)
                _WidgetContainer.Contact2.Mode1Settings.BackColor = value;
        }
    }
    [Category("Contract Indicator Settings")]
    [DisplayName("Mode1 ForeColor"), Description("Select foreground color. contact indicator color for Mode 1")]
    public Color Mode1ForeColor
    {
        get
        {
            return _Mode1ForeColor;
        }
        set
        {
            _Mode1ForeColor = value;
            // Mode 1 foreground edits follow the same Contact1-then-Contact2 rule as the
            // background.
            if (_WidgetContainer.Contact1 != null)
                _WidgetContainer.Contact1.Mode1Settings.ForeColor = value;
            else if (_WidgetContainer.Contact2 != null)
                _WidgetContainer.Contact2.Mode1Settings.ForeColor = value;
        }
    }
    [Category("Contract Indicator Settings")]
    [DisplayName("Mode2 BackColor"), Description("Select background color for Mode 2")]
    public Color Mode2BackColor
    {
        get
        {
            return _Mode2BackColor;
        }
        set
        {
            _Mode2BackColor = value;
            // Mode 2 colours are mirrored the same way, but into Mode2Settings instead of
            // Mode1Settings.
            if (_WidgetContainer.Contact1 != null)
                _WidgetContainer.Contact1.Mode2Settings.BackColor = value;
            else if (_WidgetContainer.Contact2 != null)
                _WidgetContainer.Contact2.Mode2Settings.BackColor = value;
        }
    }
    [Category("Contract Indicator Settings")]
    [DisplayName("Mode2 ForeColor"), Description("Select foreground color. contact indicator color for Mode 2")]
    public Color Mode2ForeColor
    {
        get
        {
            return _Mode2ForeColor;
        }
        set
        {
            _Mode2ForeColor = value;
            // Only the chosen contact's Mode2Settings.ForeColor changes; the other contact keeps
            // its own colour, so the two contacts can drift apart.
            if (_WidgetContainer.Contact1 != null)
                _WidgetContainer.Contact1.Mode2Settings.ForeColor = value;
            else if (_WidgetContainer.Contact2 != null)
                _WidgetContainer.Contact2.Mode2Settings.ForeColor = value;
        }
    }
    #endregion

}
}
