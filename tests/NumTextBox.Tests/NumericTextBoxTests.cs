/*
 * Tests a numeric text box by feeding it keystrokes and property changes through a small subclass
 * that calls the control's protected event methods. Each test sets sign, range and numeric mode,
 * then types characters or assigns Text. It then asserts which keys were accepted and what text is
 * left. Type treats a KeyPress left unhandled as accepted, so every assertion on its result
 * depends on that. The last test shows a real form and reads screen pixels, so it needs an
 * interactive desktop session.
 */
using System.Windows.Forms;
using NumTextBox;
using Xunit;

namespace NumTextBox.Tests
{
    /// <summary>Types keys into the control the way a keyboard does: KeyPress, then the text when not handled.</summary>
    class TypingBox : NumericTextBox
    {
        /// <summary>
        /// OnKeyPress only raises the event and inserts nothing, so when the key is not handled
        /// this method edits Text itself at the caret. It returns whether the key got through.
        /// </summary>
        public bool Type(char key)
        {
            var e = new KeyPressEventArgs(key);
            OnKeyPress(e);
            if (!e.Handled)
            {
                // Backspace removes the character before the caret and steps the caret back. At
                // caret 0 nothing changes, but true is still returned. Example: "255" with the
                // caret at 3 becomes "25" with the caret at 2.
                if (key == '\b') { if (SelectionStart > 0) { int at = SelectionStart - 1; Text = Text.Remove(at, 1); SelectionStart = at; } }
                else { int at = SelectionStart; Text = Text.Insert(at, key.ToString()); SelectionStart = at + 1; }
            }
            return !e.Handled;
        }

        /// <summary>
        /// Raises GotFocus or LostFocus directly, so focus events can be tested without a window or
        /// real keyboard focus.
        /// </summary>
        public void Focus(bool got) { if (got) OnGotFocus(System.EventArgs.Empty); else OnLostFocus(System.EventArgs.Empty); }

        public void Leave() { OnLeave(System.EventArgs.Empty); }

        public void Hover() { OnMouseEnter(System.EventArgs.Empty); }
    }

    public class NumericTextBoxTests
    {
        [Fact]
        public void IntegerModeTakesDigitsWithinItsRangeAndRefusesTheRest()
        {
            // As an IP octet box sets it up.
            var box = new TypingBox { AllowNegative = false, MaxLength = 3, MaxValue = "255", MinValue = "0" };
            Assert.True(box.Type('2'));
            Assert.True(box.Type('5'));
            Assert.False(box.Type('6'));   // 256 is over the maximum
            Assert.False(box.Type('a'));
            Assert.False(box.Type('-'));   // negatives not allowed
            // Refused keys leave the text and caret alone, so this '5' lands after "25" and makes
            // 255, which is still within the maximum.
            Assert.True(box.Type('5'));
            Assert.Equal("255", box.Text);
            Assert.True(box.Type('\b'));
            Assert.Equal("25", box.Text);
            box.Text = "300";              // set past the maximum: cleared
            Assert.Equal("", box.Text);

            // A minimum of two digits: a number is typed digit by digit, and one left below the
            // minimum is cleared on leaving.
            box = new TypingBox { AllowNegative = false, MaxValue = "500", MinValue = "10" };
            Assert.True(box.Type('1'));
            Assert.True(box.Type('5'));
            Assert.Equal("15", box.Text);
            // 15 is at least the minimum of 10, so leaving keeps it.
            box.Leave();
            Assert.Equal("15", box.Text);
            box.Text = "";
            // A lone 5 is below the minimum but is still accepted while typing, since it could
            // begin a larger number. It is only cleared on leaving.
            Assert.True(box.Type('5'));
            box.Leave();
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void IntegerModeWithNegativesKeepsToTheMinimum()
        {
            var box = new TypingBox { AllowNegative = true };
            box.NumericType = NumericTextBox.InputNumericType.Integer;
            box.MinValue = "-10";
            // A bare minus sign is accepted as the start of a negative number.
            Assert.True(box.Type('-'));
            Assert.True(box.Type('5'));
            Assert.Equal("-5", box.Text);
            // -11 is one below the minimum of -10, so the assignment is cleared.
            box.Text = "-11";
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void FloatModeTakesOneDecimalPoint()
        {
            var box = new TypingBox();
            box.NumericType = NumericTextBox.InputNumericType.Float;
            Assert.True(box.Type('1'));
            Assert.True(box.Type('.'));
            // The text already holds a point, so a second one is refused.
            Assert.False(box.Type('.'));
            Assert.True(box.Type('5'));
            Assert.False(box.Type('x'));
            Assert.Equal("1.5", box.Text);
            box.Text = "abc";
            Assert.Equal("", box.Text);

            // With negatives allowed, pasted text is still held to a number as a whole.
            box = new TypingBox { AllowNegative = true };
            box.NumericType = NumericTextBox.InputNumericType.Float;
            box.Text = "-1.5";
            Assert.Equal("-1.5", box.Text);
            box.Text = "abc1";
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void HexModeTakesHexDigitsOnly()
        {
            var box = new TypingBox();
            box.NumericType = NumericTextBox.InputNumericType.HexaDecimal;
            // Both lower- and upper-case hex letters are accepted.
            foreach (char c in "1aF")
                Assert.True(box.Type(c));
            Assert.False(box.Type('g'));
            Assert.Equal("1aF", box.Text);

            box = new TypingBox { AllowNegative = true };
            box.NumericType = NumericTextBox.InputNumericType.HexaDecimal;
            box.Text = "-1aF";
            Assert.Equal("-1aF", box.Text);
            box.Text = "xyz1";
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void TextAndFocusEventsReachSubscribers()
        {
            // The tree-list editor ends an edit on the box's LostFocus.
            var box = new TypingBox();
            // Each handler appends one letter, so the final string shows both which events fired
            // and in what order.
            string seen = "";
            box.TextChanged += (s, e) => seen += "T";
            box.GotFocus += (s, e) => seen += "G";
            box.LostFocus += (s, e) => seen += "L";
            box.MouseEnter += (s, e) => seen += "M";
            box.Type('7');
            box.Focus(true);
            box.Focus(false);
            box.Hover();
            Assert.Equal("TGLM", seen);
        }

        [Fact]
        public void FocusedBoxDrawsItsGlowBorder()
        {
            // A plain NumericTextBox is used here, because the real Focus() needs the box on a
            // visible form.
            var box = new NumericTextBox { GlowColor = System.Drawing.Color.Red, Left = 10, Top = 10, Width = 100 };
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(20, 20) };
            form.Controls.Add(box);
            form.Show();
            box.Focus();
            // Pumps messages for about one second (20 × 50 ms) so focus and painting finish before
            // the screen is read.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.True(box.Focused);
            int red = 0;
            using (var shot = new System.Drawing.Bitmap(box.Width, box.Height))
            {
                using (var g = System.Drawing.Graphics.FromImage(shot))
                    g.CopyFromScreen(box.PointToScreen(System.Drawing.Point.Empty), System.Drawing.Point.Empty, box.Size);
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y).ToArgb() == System.Drawing.Color.Red.ToArgb()) red++;
            }
            form.Close();
            // Requires more pure-red pixels than the box is wide, which here means over 100.
            Assert.True(red > box.Width, "glow pixels: " + red);
        }
    }
}
