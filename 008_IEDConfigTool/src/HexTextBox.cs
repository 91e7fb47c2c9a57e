/*
 * Restricts typed input to hexadecimal digits plus Backspace, and shows letters in upper case.
 * OnKeyPress first lets the base class raise KeyPress to any attached handlers, then overwrites
 * e.Handled, so the filter here decides whether the character is inserted.
 */
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public class HexTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        public HexTextBox()
        {
            this.CharacterCasing = CharacterCasing.Upper;
            InitializeComponent();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Allow Backspace characters
            if (e.KeyChar == 8)
            {
                return;
            }

            // Lower-case a to f are accepted too, and CharacterCasing.Upper then stores them as A
            // to F.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                (e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
                (e.KeyChar >= 'a' && e.KeyChar <= 'f'))
            {
                e.Handled = false;
            }
            else
            {
                // Not a valid hex character, cancel input
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
