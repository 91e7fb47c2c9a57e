/*
 * A TextBox that filters keystrokes into an integer or decimal number and checks the text against
 * optional bounds. Both checks hang off the KeyPress and Leave events, which InitializeComponent
 * wires from the constructor. KeyPress decides which characters are inserted and validates when
 * Enter is pressed, and Leave validates when focus moves away. Each validation reports a problem
 * with a message box and puts focus back with the text selected, without changing the text. The
 * bounds ±100000000 act as "no limit", so a bound set to exactly that value is never checked.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public class NumericText : TextBox
    {

        /// <summary>
        /// Int rejects '.' at key entry and Float accepts a single '.'. Both types are
        /// range-checked by parsing the text as a float.
        /// </summary>
        public enum eDataType
        { Int = 0, Float = 1 }

        /// <summary>
        /// These starting values are also the "no limit" markers tested throughout. 100000000 is
        /// exactly representable as a float, so the equality tests match.
        /// </summary>
        private float maxRange = (float)100000000;
        private float minRange = -(float)100000000;
        private bool bAllowNeg = false;
        private bool bValidateOnLeave = true;
        private bool bValidateOnKeyPress = true;
        private eDataType eType = eDataType.Float;
        private System.ComponentModel.IContainer components;
        public NumericText()
        {
            maxRange = (float)100000000;
            minRange = -(float)100000000;
            bAllowNeg = false;
            bValidateOnLeave = true;
            InitializeComponent();

        }
        public float MaxRange
        {
            get
            {
                return maxRange;
            }
            set
            {
                maxRange = value;
                // The max/min comparison runs only when neither bound is at its default. Example:
                // MinRange 10 then MaxRange 5 gives 5 < 10, so the message shows and both bounds
                // go back to unlimited. MaxRange 5 with MinRange still at its default is kept as
                // is.
                if (maxRange != 100000000 && minRange != -100000000)//if default then no need to check max and mini,
                {
                    if (maxRange < minRange)
                    {
                        MessageBox.Show("MaxRange should not be less than MinRange", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        maxRange = 100000000;
                        minRange = -100000000;
                    }
                }
            }
        }
        public float MinRange
        {
            get
            {
                return minRange;
            }
            set
            {
                minRange = value;

                // Same pairing rule as MaxRange, so the reversed order also resets: MaxRange 5,
                // then MinRange 10, ends with both bounds back at their defaults.
                if (minRange != -100000000 && maxRange != 100000000)//if default then no need to check max and mini,
                {

                    if (maxRange < minRange)
                    {
                        MessageBox.Show("Min range should not exceed MaxRange", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        maxRange = 100000000;
                        minRange = -100000000;
                    }
                }
            }
        }
        /// <summary>
        /// When true, '-' is accepted only while the text is empty, so it can only be the first
        /// character; Leave still rejects a lone or trailing '-'.
        /// </summary>
        public bool AllowNegetive
        {
            get
            {
                return bAllowNeg;
            }
            set
            { bAllowNeg = value; }
        }
        public bool ValidateOnLeave //should the control validate when it is leaving the focus.. 
        {
            get
            {
                return bValidateOnLeave;
            }
            set
            {
                bValidateOnLeave = value;
            }
        }
        public bool ValidateOnKeypress //should the control validate when enter key pressed.. 
        {
            get
            {
                return bValidateOnKeyPress;
            }
            set
            {
                bValidateOnKeyPress = value;
            }
        }
        public eDataType DataType
        {
            get
            {
                return eType;
            }
            set
            {
                eType = value;
            }
        }
        /// <summary>
        /// Setting e.Handled to true drops the typed character, and false lets the TextBox insert
        /// it. Character code 8 is Backspace, 13 is Enter and 46 is '.'.
        /// </summary>
        private void NumericText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            if (eType == eDataType.Float)
            {
                if (Convert.ToInt32(e.KeyChar) != 46 || Convert.ToInt32(e.KeyChar) != 13)
                {

                    // Digits, Backspace and a leading '-' (when allowed) pass. Anything else,
                    // including '.' and Enter, is dropped here, and '.' then gets a second
                    // decision below.
                    if ((eType == eDataType.Int && Convert.ToInt32(e.KeyChar) != 46) || (bAllowNeg && e.KeyChar == '-' && this.Text.Length == 0) || ((e.KeyChar > 47 && e.KeyChar < 58) || e.KeyChar == 8))//(e.KeyChar > 47 && e.KeyChar < 58) to allow numeric value 8 to allow back space
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }

                //Do not allow '.' More than once in txt
                if (eType == eDataType.Float && Convert.ToInt32(e.KeyChar) == 46)
                {

                    // Split returns more than one piece only when the text already holds a '.'.
                    // Example: "3.5" gives {"3","5"}, so a second dot is rejected, while "35"
                    // gives one piece and the dot is inserted.
                    if (this.Text.Split(new char[] { '.' }).Length > 1)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            else if (eType == eDataType.Int)
            {
                if ((Convert.ToInt32(e.KeyChar) != 46 || Convert.ToInt32(e.KeyChar) != 13))
                {
                    // A leading '-' while empty is accepted when negatives are allowed.
                    if (eType == eDataType.Int && Convert.ToInt32(e.KeyChar) == 46)
                    {
                        // '.' is never accepted for integers, and returning here skips the Enter
                        // check below, which cannot apply to this key.
                        e.Handled = true;
                        return;
                    }
                    else if ((bAllowNeg && e.KeyChar == '-' && this.Text.Length == 0) || (e.KeyChar > 47 && e.KeyChar < 58) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }
            }
            // This runs after the filter above, which has already marked Enter as handled in both
            // data types, so the Enter character itself is dropped.
            if (Convert.ToInt32(e.KeyChar) == 13)// If Enter key pressed then validate, enter key desimal value is 13
            {
                if (!bValidateOnKeyPress)//DONOT VALIDATE IF THE PROPERTY SET TO FALSE
                {
                    return;
                }
                // An empty box is reported here, whereas Leave lets blank text pass.
                if (this.Text == "")
                {
                    MessageBox.Show("Plase enter a value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Focus();
                }
                else
                {

                    // Text like "-" or "." can still be typed here, so it is parsed with the
                    // invariant culture before any range check. The default bound value means "no limit".
                    float fValue = 0;
                    if ((minRange != -100000000 || maxRange != 100000000) && !float.TryParse(this.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
                    {
                        MessageBox.Show("Plase enter a numeric value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Focus();
                        this.SelectAll();
                        return;
                    }
                    // Each bound is tested only when set, and the min and max tests are separate
                    // ifs. With MinRange 0 and MaxRange 10, the text "12" parses to 12 and only
                    // the greater-than message shows.
                    if (minRange != -100000000 && fValue < minRange)//minRange default value is -100000000
                    {

                        MessageBox.Show("The value should not be less than: " + minRange.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Focus();
                        this.SelectAll();
                    }

                    if (maxRange != 100000000 && fValue > maxRange)//maxRange default value is 100000000
                    {

                        MessageBox.Show("The value should not be greater than: " + maxRange.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Focus();
                        this.SelectAll();
                    }
                }
            }
        }
        private void NumericText_Leave(object sender, System.EventArgs e)//On Leave event checks max range and min range. Does not validate for blank values
        {
            if (!bValidateOnLeave)//DONOT VALIDATE IF THE PROPERTY SET TO FALSE
            {
                return;
            }
            if (this.Text.Trim() != "")
            {
                // A trailing '.' or '-' is reported first as not numeric. Text like "1-2" cannot
                // be typed through the key filter but may be set in code or pasted.
                float fValue = 0;
                // Only the first failing test in this else-if chain shows a message. So "12." is
                // reported as not numeric even though float.TryParse would accept it as 12.
                if ((this.Text == "." || this.Text.Substring(this.Text.Length - 1) == "."))
                {
                    MessageBox.Show("Plase enter a numeric value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Focus goes back to the control and the text is selected so it can be
                    // retyped; the text itself is kept.
                    this.Focus();
                    this.SelectAll();
                }
                else if ((this.Text == "-" || this.Text.Substring(this.Text.Length - 1) == "-"))
                {
                    MessageBox.Show("Plase enter a numeric value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Focus();
                    this.SelectAll();
                }
                else if ((minRange != -100000000 || maxRange != 100000000) && !float.TryParse(this.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
                {
                    MessageBox.Show("Plase enter a numeric value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Focus();
                    this.SelectAll();
                }
                else if (minRange != -100000000 && fValue < minRange)//minRange default value is -100000000
                {

                    MessageBox.Show("The value should not be less than: " + minRange.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Focus();
                    this.SelectAll();
                }
                else if (maxRange != 100000000 && fValue > maxRange)//maxRange default value is 100000000
                {

                    MessageBox.Show("The value should not be greater Than: " + maxRange.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Focus();
                    this.SelectAll();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The handlers subscribed here are the only route into the validation code, because the
        /// class does not override OnKeyPress or OnLeave.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(NumericText_KeyPress);
            this.Leave += new System.EventHandler(NumericText_Leave);
            this.ResumeLayout(false);

        }



    }


}
