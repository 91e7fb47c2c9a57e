/*
 * Restricts a WinForms text box to integer, float or hexadecimal input and draws a colored border
 * around it while it has focus. Checking happens in three passes: OnKeyPress blocks single keys by
 * building the text the key would produce, OnTextChanged clears the whole text when it no longer
 * matches sRegexPattern or breaks the integer limits, and OnLeave runs a final, stricter check.
 * The NumericType setter is the only place that rebuilds sRegexPattern and brings sMinVal and
 * sMaxVal into line with the new type. AllowNegative, MinValue and MaxValue therefore depend on
 * when NumericType is set. Painting hooks WM_PAINT in WndProc because the native edit control
 * draws itself without raising OnPaint.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NumTextBox
{
    public class NumericTextBox : System.Windows.Forms.TextBox
    {

        #region " Constants & Declaration"


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read directly by the key-press validators, but built into sRegexPattern only when
        /// NumericType is set.
        /// </summary>
        bool bAllowNegative = false;

        /// <summary>
        /// Dual Purpose
        /// to Provide the Input Types for the Integer, Float & HexaDecimal
        /// </summary>
        public enum InputNumericType : int
        {
            Integer = 0,
            Float = 1,
            HexaDecimal = 2
        }

        /// <summary>
        /// Starts as Integer, matching the initial sRegexPattern and the int limits; changes go
        /// through the NumericType setter so the pattern and limits follow.
        /// </summary>
        private InputNumericType eInputNumericType = InputNumericType.Integer;

        /// <summary>
        /// To Set the Maximum Default Value for Integer
        /// </summary>

        private string sMaxVal = int.MaxValue.ToString();

        /// <summary>
        /// To Set the Minimum Default Value for Integer
        /// </summary>

        private string sMinVal = int.MinValue.ToString();

        /// <summary>
        /// To Store the Regular Expression Pattern
        /// </summary>

        private string sRegexPattern = "^[0-9]+$";

        #region Declare our graphics & container

        /// <summary>
        /// Shared drawing surface and border rectangle; OnPaint recreates both on each focused
        /// paint and disposes the graphics right after drawing.
        /// </summary>
        Graphics g;
        Rectangle r;                                            // Outermost rectangle

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        [
            Description("BorderGlow"),
            Category("AdditionalProperties")
        ]
        Color oGlowColor = Color.Orange;

        [
            Description("Specify need to use the Max Range"),
            Category("AdditionalProperties")
        ]
        bool bIsUSeMaxRange = true;

        [
          Category("AdditionalProperties"),
          Description("Specify need to use the Min Range")
        ]

        bool bIsUSeMinRange = true;

        #endregion

        /// <summary>
        /// OnPaint reads this color on the next focused repaint; setting it does not request one.
        /// </summary>
        public Color GlowColor
        {
            get
            {
                return oGlowColor;
            }
            set
            {
                oGlowColor = value;
            }
        }

        #region Public Properties

        /// <summary>
        /// Specify whether to use Max Range for Validations
        /// <value> Boolean</value>
        /// </summary>

        public bool UseMaxRange
        {
            get
            {
                return bIsUSeMaxRange;
            }
            set
            {
                // When false, ValidMaxMinRange lets values above sMaxVal through, and because the
                // minimum test sits in an else branch, such a value is not checked against the
                // minimum either.
                bIsUSeMaxRange = value;
            }
        }


        /// <summary>
        /// Specify whether to use Min Range for Validations
        /// <value> Boolean</value>
        /// </summary>

        public bool UseMinRange
        {
            get
            {
                return bIsUSeMinRange;
            }
            set
            {
                // When false, values below sMinVal pass both while typing and on leaving.
                bIsUSeMinRange = value;
            }
        }



        /// <summary>
        /// Specify whether to Support Negative Values
        /// <value> Boolean</value>
        /// </summary>

        [
            Description("Allow Negative Values"),
            Category("AdditionalProperties")
        ]

        public bool AllowNegative
        {
            get
            {
                return this.bAllowNegative;
            }
            set
            {
                // Does not rebuild sRegexPattern; the pattern with a leading minus is chosen only
                // when NumericType is set afterwards, while the key-press checks use the new value
                // at once.
                bAllowNegative = value;
            }
        }

        /// <summary>
        /// Specify the Maximum Value for Integer & Float
        /// <value> int or float Value</value>
        /// </summary>

        [
         Category("AdditionalProperties"),
         Description("Maximum Values")
        ]
        public string MaxValue
        {
            get
            {
                return sMaxVal;
            }
            // The value is parsed with the type current at this moment, so NumericType should be
            // set first; in Integer mode "2.5" fails int.Parse. Parsing also normalizes the text,
            // e.g. "007" is stored as "7". In HexaDecimal mode neither branch runs and the
            // previous limit is kept.
            set
            {
                try
                {
                    if (eInputNumericType == InputNumericType.Integer)
                    {
                        sMaxVal = int.Parse(value).ToString();
                    }
                    else if (eInputNumericType == InputNumericType.Float)
                    {
                        sMaxVal = float.Parse(value).ToString();
                    }
                }
                catch
                {
                    // A bad value shows an error box and falls back to the widest limit of the
                    // current type rather than keeping the old one.
                    MessageBox.Show("Invalid Maximum Value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (eInputNumericType == InputNumericType.Integer)
                    {
                        sMaxVal = int.MaxValue.ToString();
                    }
                    else if (eInputNumericType == InputNumericType.Float)
                    {
                        sMaxVal = float.MaxValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Specify the Minimum Value for Integer & Float
        /// <value> int or float Value</value>
        /// </summary>

        [
         Description("Minimum Values"),
         Category("AdditionalProperties")
        ]

        public string MinValue
        {
            get
            {
                return sMinVal;
            }
            // Follows the same rules as MaxValue: parsed with the current type, normalized, and
            // reset to that type's lowest value when it does not parse.
            set
            {
                try
                {
                    if (eInputNumericType == InputNumericType.Integer)
                    {
                        sMinVal = int.Parse(value).ToString();
                    }
                    else if (eInputNumericType == InputNumericType.Float)
                    {
                        sMinVal = float.Parse(value).ToString();
                    }
                }
                catch
                {
                    MessageBox.Show("Invalid Minimum Value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (eInputNumericType == InputNumericType.Integer)
                    {
                        sMinVal = int.MinValue.ToString();
                    }
                    else if (eInputNumericType == InputNumericType.Float)
                    {
                        sMinVal = float.MinValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// To Set the Input Type
        /// <value> Enum type</value>
        /// </summary>

        [
         Description("Input Type of Value"),
         Category("AdditionalProperties")
        ]
        public InputNumericType NumericType
        {
            get
            {
                return eInputNumericType;
            }
            set
            {
                // Stored first, so the branches below and every later validation see the new type.
                eInputNumericType = value;

                if (eInputNumericType == InputNumericType.Integer)
                {
                    /// <summary>
                    /// if No Negative Values need to be Supported
                    /// </summary>

                    if (!bAllowNegative)
                    {
                        sRegexPattern = "^[0-9]+$";
                    }
                    else
                    {
                        // Allows one optional leading minus: "-42" and "42" match, "4-2" does not.
                        sRegexPattern = "^-[0-9]+$|^[0-9]+$";
                    }

                    /// <summary>
                    ///********** Set the Default if User Entered Value is less than the allowed
                    /// </summary>

                    try
                    {
                        // A minimum that int.Parse cannot read, such as "-2.5" left from Float
                        // mode, lands in the catch and is reset to int.MinValue.
                        if (int.Parse(sMinVal) < int.MinValue)
                        {
                            sMinVal = int.MinValue.ToString();
                        }
                    }
                    catch
                    {
                        sMinVal = int.MinValue.ToString();
                    }


                    try
                    {
                        // long.Parse lets a limit beyond int range be compared; a float limit such
                        // as "2.5" cannot be parsed, so the catch resets it to int.MaxValue.
                        if (long.Parse(sMaxVal) > int.MaxValue)
                        {
                            sMaxVal = int.MaxValue.ToString();
                        }
                    }
                    catch
                    {
                        sMaxVal = int.MaxValue.ToString();
                    }
                }
                else if (eInputNumericType == InputNumericType.Float)
                {
                    /// <summary>
                    /// if No Negative Values need to be Supported
                    /// </summary>

                    if (!bAllowNegative)
                    {
                        // Either side of the dot may be empty, so "5.", ".5" and "." all match;
                        // OnTextChanged and OnLeave deal with a trailing dot separately.
                        sRegexPattern = "^[0-9]*[.]?[0-9]*$";
                    }
                    else
                    {
                        sRegexPattern = "^-?[0-9]*[.]?[0-9]*$";
                    }


                    /// <summary>
                    ///********** Set the Default if User Entered Value is less than the allowed
                    /// </summary>

                    try
                    {
                        // Integer limits such as "100" parse as floats and carry over unchanged;
                        // text that does not parse is reset to the float extreme.
                        if (float.Parse(sMinVal) < int.MinValue)
                        {
                            sMinVal = float.MinValue.ToString();
                        }
                    }
                    catch
                    {
                        sMinVal = float.MinValue.ToString();
                    }


                    try
                    {
                        if (float.Parse(sMaxVal) > float.MaxValue)
                        {
                            sMaxVal = float.MaxValue.ToString();
                        }
                    }
                    catch
                    {
                        sMaxVal = float.MaxValue.ToString();
                    }
                }
                else if (eInputNumericType == InputNumericType.HexaDecimal)
                {
                    /// <summary>
                    /// if No Negative Values need to be Supported
                    /// </summary>

                    if (!bAllowNegative)
                    {
                        // Hex digits in either case with an optional dot; the limits are left as
                        // they are, since ValidMaxMinRange checks no range for this type.
                        sRegexPattern = "^[a-fA-F0-9]*[.]?[a-fA-F0-9]*$";
                    }
                    else
                    {
                        sRegexPattern = "^-?[a-fA-F0-9]*[.]?[a-fA-F0-9]*$";
                    }
                }
            }
        }
        #endregion

        #region " Virtual Functions "

        /// <summary>
        /// To Validate the User Entered String
        /// </summary>
        /// <param name="e"></param>

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // KeyPress subscribers run in the base call before this filter, and their Handled
            // value is overwritten below; Handled set to true suppresses the character.
            base.OnKeyPress(e);

            // Backspace (character 8) is always let through so text can be deleted; the resulting
            // text is checked afterwards by OnTextChanged.
            if ((e.KeyChar == 8))
            {
                e.Handled = false;
                return;
            }

            if (eInputNumericType == InputNumericType.Integer)
            {
                e.Handled = ValidationForInteger(e);
            }
            else if (eInputNumericType == InputNumericType.Float)
            {
                e.Handled = ValidationForFloat(e);
            }
            else if (eInputNumericType == InputNumericType.HexaDecimal)
            {
                e.Handled = ValidationForHexaDecimal(e);
            }
        }

        private bool ValidationForInteger(KeyPressEventArgs e)
        {
            // Accepts the digits '0' to '9' (the characters between '/' and ':'), and a minus only
            // when negatives are allowed and the caret is at the start; every other character is
            // blocked by returning true.
            if ((e.KeyChar > '/' && e.KeyChar < ':' || ((e.KeyChar == '-' & bAllowNegative) && this.SelectionStart == 0)))
            {
                // A lone minus in an empty box cannot be parsed yet, so it is let through without
                // a range check.
                if (((e.KeyChar == '-' & this.Text == "")))
                {
                    return false;
                }

                // The candidate text is the current text with the key inserted at the caret; with
                // max "100", text "10" and key '5' it is "105", which is above the limit and
                // blocks the key when UseMaxRange is on.
                return ValidMaxMinRange(this.Text.Insert(this.SelectionStart, e.KeyChar.ToString()));
            }
            else
            {
                return true;
            }
        }

        private bool ValidationForFloat(KeyPressEventArgs e)
        {
            // A dot is accepted at any caret position only while the text holds no dot yet, and it
            // skips the range check.
            if (e.KeyChar == '.')
            {
                if (this.Text.Contains('.'))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if ((e.KeyChar > '/' && e.KeyChar < ':' || ((e.KeyChar == '-' & bAllowNegative) && this.SelectionStart == 0)))
            {
                if (((e.KeyChar == '-' & this.Text == "")))
                {
                    return false;
                }

                // For Float, ValidMaxMinRange returns false, so any digit or allowed minus
                // reaching here is accepted.
                return ValidMaxMinRange(this.Text.Insert(this.SelectionStart, e.KeyChar.ToString()));
            }
            else
            {
                return true;
            }
        }

        private bool ValidationForHexaDecimal(KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                if (this.Text.Contains('.'))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Accepts '0'-'9', 'a'-'f' (between '`' and 'g') and 'A'-'F' (between '@' and 'G'),
            // plus a leading minus when allowed; no range check is made for hexadecimal text.
            if ((e.KeyChar > '/' && e.KeyChar < ':') || (e.KeyChar > '`' && e.KeyChar < 'g') || (e.KeyChar > '@' && e.KeyChar < 'G') || ((e.KeyChar == '-' & bAllowNegative) && this.SelectionStart == 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when the text should be rejected; Float and HexaDecimal always return false
        /// here, so only Integer has limits applied. While typing, a positive value below the
        /// minimum is let through, as more digits can still raise it; on leaving it is rejected.
        /// </summary>
        private bool ValidMaxMinRange(string Text, bool bLeaving = false)
        {
            if (eInputNumericType == InputNumericType.Integer)
            {
                try
                {
                    // The text is read as a long so a value past int range still compares with the
                    // maximum, e.g. "3000000000" exceeds "2147483647" instead of throwing.
                    if (long.Parse(Text) > int.Parse(sMaxVal))
                    {
                        if (bIsUSeMaxRange)
                        {
                            return true;
                        }
                    }
                    else if (int.Parse(Text) < int.Parse(sMinVal) && (bLeaving || int.Parse(Text) <= 0))
                    {
                        // The minimum applies while typing only to text at or below zero. With min
                        // "50", text "3" is positive, so typing continues, but on leaving the same
                        // "3" is rejected. With min "-10", "-20" is rejected at once.
                        if (bIsUSeMinRange)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch (Exception Ex)
                {
                    // Text that does not parse as a number or lies below int range, or a limit
                    // string that is not an integer, counts as rejected.
                    return true;
                }
            }
            else if (eInputNumericType == InputNumericType.Float)
            {
                return false;
            }
            else if (eInputNumericType == InputNumericType.HexaDecimal)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// To Validate the Text with the RegularExpression
        /// </summary>
        /// <param name="e"></param>

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Partial entries that cannot be complete numbers yet, like "-", ".", "-." or anything
            // ending in a dot, skip the checks so typing can continue; empty text also stops here,
            // so the clearing below does not re-enter the checks.
            if (this.Text != "-" && this.Text != "." && this.Text != "-." && this.Text != "" && this.Text.Substring(this.Text.Length - 1) != ".")
            {
                // Text that arrives by any route, including code setting Text, is matched as a
                // whole; a mismatch clears all of it rather than restoring the previous value.
                if (!Regex.IsMatch(this.Text, sRegexPattern))
                {
                    this.Text = string.Empty;
                    this.Text = "";
                    return;
                }

                // Uses the typing rules (bLeaving false), so a positive integer still below the
                // minimum is kept here.
                if (ValidMaxMinRange(this.Text) == true)
                {
                    this.Text = "";
                }
            }
        }

        /// <summary>
        /// To Cross Verify the Input
        /// </summary>
        /// <param name="e"></param>

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Empty text is left alone on leaving, so an empty box is never flagged.
            if (this.Text != "")
            {
                // Text ending in a dot or minus, such as "12." or "-", skipped the checks in
                // OnTextChanged; here it is kept, an error is shown and focus is put back so it
                // can be completed.
                if (this.Text.Substring(this.Text.Length - 1, 1) == "." || this.Text.Substring(this.Text.Length - 1, 1) == "-")
                {
                    MessageBox.Show("Invalid Text..", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Focus();
                }
                else
                {
                    // A final pattern and range check covers text that passed the looser checks
                    // while it was being typed.
                    if (!Regex.IsMatch(this.Text, sRegexPattern) || ValidMaxMinRange(this.Text, true))
                    {
                        this.Text = string.Empty;
                        this.Text = "";
                    }
                }
            }
        }


        #endregion

        #region Private Void Event Handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception during drawing is swallowed, so a failed paint leaves the box without
            // a border instead of raising.
            try
            {
                base.OnPaint(e);
                // The border is drawn only while the box has focus.
                if (this.Focused)
                {
                    g = this.CreateGraphics();
                    // Recomputed on each paint from the current size, so a resized box needs no
                    // extra handling.
                    r = new System.Drawing.Rectangle(1, 1, this.Width - 1, this.Height - 1);

                    // Draw our control
                    Pen p = new Pen(oGlowColor, 2);
                    g.DrawRectangle(p, r);
                    // The pen and the graphics hold GDI handles and are released right after drawing.
                    p.Dispose();
                    g.Dispose();
                }
            }
            catch (Exception Ex)
            {
            }
        }

        // A text box paints itself without raising OnPaint, so OnPaint is run after each WM_PAINT.
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the native text paint is finished before the border
            // is drawn over it.
            base.WndProc(ref m);
            if (m.Msg == 0x000F)
            {
                using (Graphics pg = this.CreateGraphics())
                    OnPaint(new PaintEventArgs(pg, this.ClientRectangle));
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Invalidating leads to a WM_PAINT, whose OnPaint call draws the border now that the
            // box is focused.
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Requests a repaint on hover; the border still appears only when the box has focus.
            this.Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // The repaint after losing focus runs OnPaint with Focused false, so no border is
            // drawn.
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            g = this.CreateGraphics();
        }

        #endregion
    }
}
