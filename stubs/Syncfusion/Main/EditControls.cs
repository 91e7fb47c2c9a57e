// Stand-in for Syncfusion.Windows.Forms.Tools.MaskedEditBox and NumericUpDownExt (Syncfusion
// Essential Studio): a text box that takes only what its mask allows, putting in the mask's
// literals and case as the user types, and a numeric up-down with a border colour.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class MaskedEditBox : TextBox
    {
        private string _pattern = string.Empty;
        private string _case = string.Empty;

        public MaskedEditBox()
        {
            Mask = string.Empty;
        }

        /// <summary>
        /// 9 or 0: digit; #: digit, sign or space; A or a: letter or digit; L or ?: letter; C or &amp;:
        /// any character; &gt; and &lt;: upper or lower case from here on; \ takes the next character
        /// as a literal; anything else is a literal put in as typed.
        /// </summary>
        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value ?? string.Empty;
                System.Text.StringBuilder pattern = new System.Text.StringBuilder(), casing = new System.Text.StringBuilder();
                char mode = ' ';
                for (int i = 0; i < _mask.Length; i++)
                {
                    char c = _mask[i];
                    if (c == '>' || c == '<') { mode = c; continue; }
                    if (c == '\\' && i + 1 < _mask.Length) { pattern.Append('\\'); casing.Append(_mask[++i]); continue; }
                    pattern.Append(c);
                    casing.Append(mode);
                }
                _pattern = pattern.ToString();
                _case = casing.ToString();
            }
        }
        private string _mask;

        public bool UseLocaleDefault { get; set; }
        public string OverflowIndicatorToolTipText { get; set; }

        private static bool IsPlaceholder(char p) { return "90#AaL?C&".IndexOf(p) >= 0; }

        private char LiteralAt(int pos) { return _pattern[pos] == '\\' ? _case[pos] : _pattern[pos]; }

        private static bool Fits(char p, char c)
        {
            switch (p)
            {
                case '9': case '0': return char.IsDigit(c);
                case '#': return char.IsDigit(c) || c == '+' || c == '-' || c == ' ';
                case 'A': case 'a': return char.IsLetterOrDigit(c);
                case 'L': case '?': return char.IsLetter(c);
                default: return true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || _pattern.Length == 0) return;
            e.Handled = true;
            string text = Text;
            int start = System.Math.Min(SelectionStart, text.Length);
            string prefix = text.Substring(0, start);
            string suffix = text.Substring(System.Math.Min(text.Length, start + SelectionLength));
            int pos = prefix.Length;
            if (pos < _pattern.Length && !IsPlaceholder(_pattern[pos]) && LiteralAt(pos) == e.KeyChar)
            {
                Put(prefix + e.KeyChar, suffix);
                return;
            }
            while (pos < _pattern.Length && !IsPlaceholder(_pattern[pos]))
                prefix += LiteralAt(pos++);
            if (pos >= _pattern.Length || !Fits(_pattern[pos], e.KeyChar)) return;
            char c = _case[pos] == '>' ? char.ToUpperInvariant(e.KeyChar) : _case[pos] == '<' ? char.ToLowerInvariant(e.KeyChar) : e.KeyChar;
            Put(prefix + c, suffix);
        }

        private void Put(string head, string tail)
        {
            // A character typed before others replaces the one at its place.
            string text = head + (tail.Length > 0 ? tail.Substring(1) : string.Empty);
            if (text.Length > _pattern.Length) text = text.Substring(0, _pattern.Length);
            Text = text;
            SelectionStart = head.Length;
            SelectionLength = 0;
        }
    }

    public class NumericUpDownExt : NumericUpDown
    {
        public Color BorderColor { get; set; }
    }
}
