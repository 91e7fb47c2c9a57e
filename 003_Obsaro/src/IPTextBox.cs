using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// IPAddressBox whose Text is the dotted address: reading it gives "a.b.c.d", or an empty
    /// string while any of the four fields is empty; setting it fills the fields from such a
    /// string.
    /// </summary>
    public class IPTextBox : IPAddressBox
    {
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return ValidateIPaddress(false) ? GetIPAddress('.') : string.Empty;
            }
            set
            {
                ClearFleids();
                if (value != null)
                    SetIPAddress(value, '.');
            }
        }
    }
}
