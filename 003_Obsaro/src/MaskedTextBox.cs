using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// TextBox that takes only the characters its Masked kind allows: Digit digits only, Decimal
    /// digits and one decimal point, IpAddress digits and dots, DateOnly digits and '/', SSN
    /// digits and '-', PhoneWithArea digits, brackets, '-' and spaces. None takes anything.
    /// Editing keys such as Backspace always pass.
    /// </summary>
    public class MaskedTextBox : TextBox
    {
        private Mask m_Mask = Mask.None;

        [Category("Behavior")]
        [DefaultValue(Mask.None)]
        public Mask Masked
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !IsAllowed(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        private bool IsAllowed(char ch)
        {
            if (char.IsDigit(ch))
                return true;
            switch (m_Mask)
            {
                case Mask.None:
                    return true;
                case Mask.Decimal:
                    // One decimal point; a selected point may be typed over.
                    return ch == '.' && (Text.IndexOf('.') < 0 || SelectedText.IndexOf('.') >= 0);
                case Mask.IpAddress:
                    return ch == '.';
                case Mask.DateOnly:
                    return ch == '/';
                case Mask.SSN:
                    return ch == '-';
                case Mask.PhoneWithArea:
                    return ch == '(' || ch == ')' || ch == '-' || ch == ' ';
                default:
                    return false;
            }
        }
    }
}
