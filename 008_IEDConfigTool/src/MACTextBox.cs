/*
 * Edits a six-octet hex address as six two-character text boxes with dash labels between them. The
 * Value property joins the boxes' texts with dashes when read and splits a dash-separated string
 * back across them when written. Each box's KeyPress handler admits only hex digits and types over
 * the existing character, and a typed dash moves focus to the next box. Each KeyDown handler
 * carries the caret across box edges with the arrow keys and swallows Delete. InitializeComponent
 * must run before any of this, because it creates the boxes and attaches every handler.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace IED_Config_Tool
{
	public class MACTextBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owns contextMenuStrip1, which is created with this container, so disposing it in Dispose
		/// also releases the menu.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The five labels only draw the dash separators between the boxes and take no input.
		/// </summary>
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The boxes are public, so outside code can read or write one octet directly and bypass
        /// Value; each starts as "00" with MaxLength 2.
        /// </summary>
        public System.Windows.Forms.TextBox Hex1;
        public System.Windows.Forms.TextBox Hex2;
        public System.Windows.Forms.TextBox Hex3;
        public System.Windows.Forms.TextBox Hex4;
        public System.Windows.Forms.TextBox Hex6;
        public System.Windows.Forms.TextBox Hex5;
        /// <summary>
        /// Assigned to all six boxes with no items added, so right-clicking a box shows this empty
        /// menu instead of the box's default one.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;

		/// <summary>
		/// Every box and label field stays null until InitializeComponent runs, so the handlers and
		/// Value depend on this call.
		/// </summary>
		public MACTextBox()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

        // Get or set the value of the textbox control in the form of a 12-digit hex string
        // The behavior if the set value is not a 12-digit hex string is undefined
        // Upon completion of the set, all content will be capitalized
        public string Value
        {
            // With the initial texts this returns "00-00-00-00-00-00"; each box's text is joined
            // as it stands, with no padding.
            get { return (Hex1.Text + "-" + Hex2.Text + "-" + Hex3.Text + "-" + Hex4.Text + "-" + Hex5.Text + "-" + Hex6.Text); }
            set 
            {
                // The pieces are not checked for length or hex digits.
                string[] temp = value.Split('-'); //Splits the string into an array of strings at each delimiter. In this case '-'
                
                // Each box is written only if its piece exists, so "1A-2B" sets Hex1 and Hex2 and
                // leaves Hex3 to Hex6 unchanged. Pieces past the sixth are ignored, and "1A2B"
                // with no dash lands whole in Hex1.
                if (temp.Length > 0) Hex1.Text = temp[0];
                if (temp.Length > 1) Hex2.Text = temp[1];
                if (temp.Length > 2) Hex3.Text = temp[2];
                if (temp.Length > 3) Hex4.Text = temp[3];
                if (temp.Length > 4) Hex5.Text = temp[4];
                if (temp.Length > 5) Hex6.Text = temp[5];
            }
        }

        #region controls
        #region Hex1
        /// <summary>
        /// Types over the digit at the caret instead of inserting, so a box keeps at most two
        /// characters while the caret is before its end.
        /// </summary>
        private void Hex1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex1.SelectionStart;
                if (s < 2)
                {
                    // Example: text "00" with the caret at 0 and the key 'B' gives Remove to "0",
                    // then Insert to "B0". On a shorter text nothing is removed.
                    if (Hex1.Text.Length > s)
                        Hex1.Text = Hex1.Text.Remove(s, 1);
                    Hex1.Text = Hex1.Text.Insert(s, e.KeyChar.ToString());

                    // Reassigning Text moves the caret, so it is put back just past the typed
                    // digit.
                    Hex1.SelectionStart = s + 1;
                    // Marking the key handled stops the TextBox from inserting the character a
                    // second time.
                    e.Handled = true;
                }
            }
            else
            {
                // Everything that is not a hex digit is dropped, including Backspace and the dash
                // itself.
                e.Handled = true;
            }
            // Checked after the filter, so the dash is already suppressed and only moves focus to
            // Hex2 with the caret at its start.
            if (e.KeyChar.ToString() == "-")
            {
                Hex2.Focus();
                Hex2.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Accepts 0-9, A-F and a-f. Control characters and every other character return false.
        /// </summary>
        private bool IsValidChar(char cIn)
        {
            if ((cIn >= '0' && cIn <= '9') || (cIn >= 'A' && cIn <= 'F') || (cIn >= 'a' && cIn <= 'f'))
                return true;
            return false;
        }

        private void Hex1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData includes modifier flags, so only a bare Right arrow at caret position 2
            // jumps to the next box.
            if (e.KeyData == Keys.Right && Hex1.SelectionStart == 2)
            {
                Hex2.Focus();
                Hex2.SelectionStart = 0;
            }
            // Delete is swallowed so a box cannot lose characters through it.
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Hex2
        /// <summary>
        /// Same overwrite-and-filter logic as Hex1_KeyPress, with a dash moving focus on to Hex3.
        /// </summary>
        private void Hex2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex2.SelectionStart;
                if (s < 2)
                {
                    if (Hex2.Text.Length > s)
                        Hex2.Text = Hex2.Text.Remove(s, 1);
                    Hex2.Text = Hex2.Text.Insert(s, e.KeyChar.ToString());
                    Hex2.SelectionStart = s + 1;
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
            if (e.KeyChar.ToString() == "-")
            {
                Hex3.Focus();
                Hex3.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Left at position 0 goes to the end of Hex1 and Right at position 2 goes to the start of
        /// Hex3. Hex1_KeyDown has no Left branch.
        /// </summary>
        private void Hex2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                if (Hex2.SelectionStart == 0)
                {
                    Hex1.Focus();
                    Hex1.SelectionStart = 2;
                }
            }

            else if (e.KeyData == Keys.Right)
            {
                if (Hex2.SelectionStart == 2)
                {
                    Hex3.Focus();
                    Hex3.SelectionStart = 0;
                }
            }
            else if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion
        #region Hex3
        private void Hex3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Unlike the other boxes, Hex3 marks every key handled first, so a valid digit typed
            // with the caret at position 2 is dropped rather than left to the TextBox.
            e.Handled = true;
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex3.SelectionStart;
                if (s < 2)
                {
                    if (Hex3.Text.Length > s)
                        Hex3.Text = Hex3.Text.Remove(s, 1);
                    Hex3.Text = Hex3.Text.Insert(s, e.KeyChar.ToString());

                    Hex3.SelectionStart = s + 1;
                }
            }
            else
            {
                e.Handled = true;
            }
            if (e.KeyChar.ToString() == "-")
            {
                Hex4.Focus();
                Hex4.SelectionStart = 0;
            }
        }

        private void Hex3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                if (Hex3.SelectionStart == 0)
                {
                    Hex2.Focus();
                    Hex2.SelectionStart = 2;
                }
            }

            else if (e.KeyData == Keys.Right)
            {
                if (Hex3.SelectionStart == 2)
                {
                    Hex4.Focus();
                    Hex4.SelectionStart = 0;
                }
            }
            else if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion
        #region Hex4
        /// <summary>
        /// Same logic as Hex1_KeyPress, with a dash moving focus on to Hex5.
        /// </summary>
        private void Hex4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex4.SelectionStart;
                if (s < 2)
                {
                    if (Hex4.Text.Length > s)
                        Hex4.Text = Hex4.Text.Remove(s, 1);
                    Hex4.Text = Hex4.Text.Insert(s, e.KeyChar.ToString());
                    Hex4.SelectionStart = s + 1;
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
            if (e.KeyChar.ToString() == "-")
            {
                Hex5.Focus();
                Hex5.SelectionStart = 0;
            }
        }
        /// <summary>
        /// Moves between Hex3 and Hex5 at the box edges and swallows Delete.
        /// </summary>
        private void Hex4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                if (Hex4.SelectionStart == 0)
                {
                    Hex3.Focus();
                    Hex3.SelectionStart = 2;
                }
            }

            else if (e.KeyData == Keys.Right)
            {
                if (Hex4.SelectionStart == 2)
                {
                    Hex5.Focus();
                    Hex5.SelectionStart = 0;
                }
            }
            else if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// Same logic as Hex1_KeyPress, with a dash moving focus on to Hex6.
        /// </summary>
        private void Hex5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex5.SelectionStart;
                if (s < 2)
                {
                    if (Hex5.Text.Length > s)
                        Hex5.Text = Hex5.Text.Remove(s, 1);
                    Hex5.Text = Hex5.Text.Insert(s, e.KeyChar.ToString());
                    Hex5.SelectionStart = s + 1;
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
            if (e.KeyChar.ToString() == "-")
            {
                Hex6.Focus();
                Hex6.SelectionStart = 0;
            }
        }
        /// <summary>
        /// Moves between Hex4 and Hex6 at the box edges and swallows Delete.
        /// </summary>
        private void Hex5_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                if (Hex5.SelectionStart == 0)
                {
                    Hex4.Focus();
                    Hex4.SelectionStart = 2;
                }
            }

            else if (e.KeyData == Keys.Right)
            {
                if (Hex5.SelectionStart == 2)
                {
                    Hex6.Focus();
                    Hex6.SelectionStart = 0;
                }
            }
            else if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #region Hex6
        /// <summary>
        /// As the last box, Hex6 has no dash jump, so a dash typed here is simply dropped.
        /// </summary>
        private void Hex6_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (IsValidChar(e.KeyChar))
            {
                int s = Hex6.SelectionStart;
                if (s < 2)
                {
                    if (Hex6.Text.Length > s)
                        Hex6.Text = Hex6.Text.Remove(s, 1);
                    Hex6.Text = Hex6.Text.Insert(s, e.KeyChar.ToString());
                    Hex6.SelectionStart = s + 1;
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only Left at position 0, back to Hex5, and Delete are handled; there is no box to the
        /// right to move to.
        /// </summary>
        private void Hex6_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                if (Hex6.SelectionStart == 0)
                {
                    Hex5.Focus();
                    Hex5.SelectionStart = 2;
                }
            }
            else if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion
        #endregion
        #region Dispose
		/// <summary>
		/// Child controls are disposed by the base class. Only the components container, which
		/// holds the context menu, is released here when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion
        #region Designer code
        #region Component Designer generated code
		/// <summary>
		/// Creates the container, the menu, six boxes and five labels, then styles each box as a
		/// borderless, centred, upper-casing field holding "00" with MaxLength 2. It wires each
		/// box's KeyDown and KeyPress to its own handler and positions everything from x 3 to x
		/// 142. Tab order runs Hex1 to Hex6 as indices 0 to 5. SuspendLayout and ResumeLayout
		/// bracket the setup so layout is computed once at the end.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.Hex1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Hex2 = new System.Windows.Forms.TextBox();
            this.Hex3 = new System.Windows.Forms.TextBox();
            this.Hex4 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Hex6 = new System.Windows.Forms.TextBox();
            this.Hex5 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Hex1
            // 
            this.Hex1.BackColor = System.Drawing.Color.White;
            this.Hex1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex1.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex1.Location = new System.Drawing.Point(3, 3);
            this.Hex1.MaxLength = 2;
            this.Hex1.Name = "Hex1";
            this.Hex1.Size = new System.Drawing.Size(18, 13);
            this.Hex1.TabIndex = 0;
            this.Hex1.Text = "00";
            this.Hex1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex1_KeyDown);
            this.Hex1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex1_KeyPress);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // Hex2
            // 
            this.Hex2.BackColor = System.Drawing.Color.White;
            this.Hex2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex2.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex2.Location = new System.Drawing.Point(30, 3);
            this.Hex2.MaxLength = 2;
            this.Hex2.Name = "Hex2";
            this.Hex2.Size = new System.Drawing.Size(18, 13);
            this.Hex2.TabIndex = 1;
            this.Hex2.Text = "00";
            this.Hex2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex2_KeyDown);
            this.Hex2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex2_KeyPress);
            // 
            // Hex3
            // 
            this.Hex3.BackColor = System.Drawing.Color.White;
            this.Hex3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex3.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex3.Location = new System.Drawing.Point(57, 3);
            this.Hex3.MaxLength = 2;
            this.Hex3.Name = "Hex3";
            this.Hex3.Size = new System.Drawing.Size(18, 13);
            this.Hex3.TabIndex = 2;
            this.Hex3.Text = "00";
            this.Hex3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex3_KeyDown);
            this.Hex3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex3_KeyPress);
            // 
            // Hex4
            // 
            this.Hex4.BackColor = System.Drawing.Color.White;
            this.Hex4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex4.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex4.Location = new System.Drawing.Point(85, 3);
            this.Hex4.MaxLength = 2;
            this.Hex4.Name = "Hex4";
            this.Hex4.Size = new System.Drawing.Size(18, 13);
            this.Hex4.TabIndex = 3;
            this.Hex4.Text = "00";
            this.Hex4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex4_KeyDown);
            this.Hex4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex4_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(48, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(76, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(133, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(105, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "-";
            // 
            // Hex6
            // 
            this.Hex6.BackColor = System.Drawing.Color.White;
            this.Hex6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex6.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex6.Location = new System.Drawing.Point(142, 3);
            this.Hex6.MaxLength = 2;
            this.Hex6.Name = "Hex6";
            this.Hex6.Size = new System.Drawing.Size(18, 13);
            this.Hex6.TabIndex = 5;
            this.Hex6.Text = "00";
            this.Hex6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex6_KeyDown);
            this.Hex6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex6_KeyPress);
            // 
            // Hex5
            // 
            this.Hex5.BackColor = System.Drawing.Color.White;
            this.Hex5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Hex5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Hex5.ContextMenuStrip = this.contextMenuStrip1;
            this.Hex5.Location = new System.Drawing.Point(114, 3);
            this.Hex5.MaxLength = 2;
            this.Hex5.Name = "Hex5";
            this.Hex5.Size = new System.Drawing.Size(18, 13);
            this.Hex5.TabIndex = 4;
            this.Hex5.Text = "00";
            this.Hex5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Hex5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Hex5_KeyDown);
            this.Hex5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Hex5_KeyPress);
            // 
            // MACTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Hex6);
            this.Controls.Add(this.Hex5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Hex4);
            this.Controls.Add(this.Hex3);
            this.Controls.Add(this.Hex2);
            this.Controls.Add(this.Hex1);
            this.Name = "MACTextBox";
            this.Size = new System.Drawing.Size(167, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion

	}
}
