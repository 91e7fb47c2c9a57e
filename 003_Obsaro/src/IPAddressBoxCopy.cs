/*
 * A Windows Forms user control that edits a dotted address as four numeric text boxes in a one-row
 * table, with a dot label between the first and second boxes. Key handlers on the boxes move focus
 * forward after a third top-row digit, on Right arrow at the end, or on the numpad decimal key.
 * They move focus back on Left arrow, Backspace or Delete at the start of a box. The IPAddress
 * property clamps and stores an int array and shows it in the boxes, while GetIPAddress and
 * SetIPAddress read and write box text directly, so the stored array and the visible text can
 * differ.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
	public class IPAddressBox : System.Windows.Forms.UserControl
	{
        // Internal Properties
        public delegate void DelKeyPress();
        /// <summary>
        /// Holds only the values last assigned through IPAddress; typing in the boxes never updates
        /// it, so the getter returns zeros until a first assignment.
        /// </summary>
        int[] iIPValues = new int[4];
        // To capture the Enter key on the address box.
        public event DelKeyPress OnkeyPressed;

		private System.ComponentModel.Container components = null;

		// Public Properties

		public NumTextBox.NumericTextBox IPValue1;
		public NumTextBox.NumericTextBox IPValue2;
		public NumTextBox.NumericTextBox IPValue4;
		public NumTextBox.NumericTextBox IPValue3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
        
		public IPAddressBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The first box allows 1–255 and the others 0–255, each limited to three characters;
		/// column 1 is a fixed 8-pixel column for the dot label, and the boxes fill the four
		/// percent columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.IPValue1 = new NumTextBox.NumericTextBox();
			this.IPValue4 = new NumTextBox.NumericTextBox();
			this.IPValue3 = new NumTextBox.NumericTextBox();
			this.IPValue2 = new NumTextBox.NumericTextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// IPValue1
			// 
			this.IPValue1.AllowNegative = false;
			this.IPValue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.IPValue1.GlowColor = System.Drawing.Color.Orange;
			this.IPValue1.Location = new System.Drawing.Point(0, 1);
			this.IPValue1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IPValue1.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
			this.IPValue1.MaxLength = 3;
			this.IPValue1.MaxValue = "255";
			this.IPValue1.MinValue = "1";
			this.IPValue1.Name = "IPValue1";
			this.IPValue1.NumericType = default(NumTextBox.NumericTextBox.InputNumericType);
			this.IPValue1.Size = new System.Drawing.Size(40, 20);
			this.IPValue1.TabIndex = 0;
			this.IPValue1.UseMaxRange = true;
			this.IPValue1.UseMinRange = true;
			this.IPValue1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IPValue1_KeyDown);
			// 
			// IPValue4
			// 
			this.IPValue4.AllowNegative = false;
			this.IPValue4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.IPValue4.GlowColor = System.Drawing.Color.Orange;
			this.IPValue4.Location = new System.Drawing.Point(236, 1);
			this.IPValue4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IPValue4.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
			this.IPValue4.MaxLength = 3;
			this.IPValue4.MaxValue = "255";
			this.IPValue4.MinValue = "0";
			this.IPValue4.Name = "IPValue4";
			this.IPValue4.NumericType = default(NumTextBox.NumericTextBox.InputNumericType);
			this.IPValue4.Size = new System.Drawing.Size(42, 20);
			this.IPValue4.TabIndex = 3;
			this.IPValue4.UseMaxRange = true;
			this.IPValue4.UseMinRange = true;
			this.IPValue4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IPValue4_KeyDown);
			// 
			// IPValue3
			// 
			this.IPValue3.AllowNegative = false;
			this.IPValue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.IPValue3.GlowColor = System.Drawing.Color.Orange;
			this.IPValue3.Location = new System.Drawing.Point(160, 1);
			this.IPValue3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IPValue3.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
			this.IPValue3.MaxLength = 3;
			this.IPValue3.MaxValue = "255";
			this.IPValue3.MinValue = "0";
			this.IPValue3.Name = "IPValue3";
			this.IPValue3.NumericType = default(NumTextBox.NumericTextBox.InputNumericType);
			this.IPValue3.Size = new System.Drawing.Size(40, 20);
			this.IPValue3.TabIndex = 2;
			this.IPValue3.UseMaxRange = true;
			this.IPValue3.UseMinRange = true;
			this.IPValue3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IPValue3_KeyDown);
			// 
			// IPValue2
			// 
			this.IPValue2.AllowNegative = false;
			this.IPValue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.IPValue2.GlowColor = System.Drawing.Color.Orange;
			this.IPValue2.Location = new System.Drawing.Point(84, 1);
			this.IPValue2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IPValue2.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
			this.IPValue2.MaxLength = 3;
			this.IPValue2.MaxValue = "255";
			this.IPValue2.MinValue = "0";
			this.IPValue2.Name = "IPValue2";
			this.IPValue2.NumericType = default(NumTextBox.NumericTextBox.InputNumericType);
			this.IPValue2.Size = new System.Drawing.Size(40, 20);
			this.IPValue2.TabIndex = 1;
			this.IPValue2.UseMaxRange = true;
			this.IPValue2.UseMinRange = true;
			this.IPValue2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IPValue2_KeyDown);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.Controls.Add(this.IPValue1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.IPValue4, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.IPValue3, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.IPValue2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(313, 43);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(76, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(8, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = ".";
			// 
			// IPAddressBoxCopy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "IPAddressBox";
			this.Size = new System.Drawing.Size(402, 58);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public int[] IPAddress
		{
			get { return iIPValues; }
			set 
			{ 
				for(int i=0;i<4;i++) 
					{
						if(value.Length < i) 
							value[i] = 0;
						else
						{
							int iLimit = 1;

							if (i > 0)
								iLimit = 0;
							
							// The first element is clamped to 1..255 and the rest to 0..255, e.g.
							// {0, 300, -5, 10} becomes {1, 255, 0, 10}; the clamped numbers are
							// also written back into the caller's array.
							if (value[i] < iLimit )
								value[i] = iLimit;
							else if (value[i] > 255 )
								value[i] = 255;

							iIPValues[i]  = value[i];

						}
					}
				
				IPValue1.Text = value[0].ToString();
				IPValue2.Text = value[1].ToString();
				IPValue3.Text = value[2].ToString();
				IPValue4.Text = value[3].ToString();

				Invalidate(); 
			}
		}

		public void ClearFleids()
		{

			IPValue1.Text = "";
			IPValue2.Text = "";
			IPValue3.Text = "";
			IPValue4.Text = "";

		}

		private void IPValue1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SetFocusNext(IPValue1, IPValue2, e); 
		}

		/// <summary>
		/// Only emptiness is checked, box by box in order, so any non-empty text passes.
		/// </summary>
		public bool ValidateIPaddress(bool FocusToBox)
		{
			//Return true if all the value present in the IP boxes. 
			//Else set the first found control with empty value and return false.	

			if (IPValue1.Text.Length == 0)
			{
				if(FocusToBox)
				{
					IPValue1.Focus();
					IPValue1.SelectAll();
				}

				return false;
			}

			if (IPValue2.Text.Length == 0)
			{
				if(FocusToBox)
				{
					IPValue2.Focus();
					IPValue2.SelectAll();
				}
				return false;
			}

			if (IPValue3.Text.Length == 0)
			{
				if(FocusToBox)
				{
					IPValue3.Focus();
					IPValue3.SelectAll();
				}
				return false;
			}
			if (IPValue4.Text.Length == 0)
			{
				if(FocusToBox)
				{
					IPValue4.Focus();
					IPValue4.SelectAll();
				}
				return false;
			}
			
			
			return true;
		}

		/// <summary>
		/// Backspace and Delete step back only once this box is empty; every other key goes to
		/// SetFocusNext, which ignores keys it does not handle.
		/// </summary>
		private void IPValue2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 37) //Left arrow pressed
				SetFocusPrev(IPValue2, IPValue1, e);
			else if (e.KeyValue == 8) //backspcae pressed
			{
				if(IPValue2.Text.Length == 0)
					SetFocusPrev(IPValue2, IPValue1, e);
			}
			else if (e.KeyValue == 46) //Delete pressed
			{
				if(IPValue2.Text.Length == 0)
					SetFocusPrev(IPValue2, IPValue1, e);
			}
			else
				SetFocusNext(IPValue2, IPValue3, e);
		}

		private void IPValue3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 37) //Left arrow pressed
				SetFocusPrev(IPValue3, IPValue2, e);
			else if (e.KeyValue == 8) //backspcae pressed
			{
				if(IPValue3.Text.Length == 0)
					SetFocusPrev(IPValue3, IPValue2, e);
			}
			else if (e.KeyValue == 46) //Delete pressed
			{
				if(IPValue3.Text.Length == 0)
					SetFocusPrev(IPValue3, IPValue2, e);
			}
			else
				SetFocusNext(IPValue3, IPValue4, e);
		}

		private void SetFocusNext(NumTextBox.NumericTextBox FromTextBox, NumTextBox.NumericTextBox ToTextBox, System.Windows.Forms.KeyEventArgs e)
		{
			// Check for number button keys
			if ((e.KeyValue >47) && (e.KeyValue<58) ) //Number keys
			{
				// KeyDown runs before the typed character reaches the text, so the digit is
				// appended by hand: "25" plus '6' gives 256, which marks the key handled and keeps
				// focus, while "25" plus '5' gives 255 and moves on.
				if(FromTextBox.Text.Length + 1 == 3)
				{
					if (Int32.Parse(FromTextBox.Text +(char)e.KeyValue) > 255)
					{

						e.Handled = true;
						return;
					}
					ToTextBox.Focus();
				}
			}
			else if(e.KeyValue == 39) //Right arrow pressed
			{
				if(FromTextBox.SelectionStart == FromTextBox.Text.Length) //cursor in the last of the textbox
				{
					ToTextBox.Focus();
				}
			}
			else if(e.KeyValue == 110) //. key is pressed: keycode - 110
			{
				if (FromTextBox.Text.Length > 0)
				{
					// Key code 110 is the numpad decimal key; it advances only from a non-empty
					// box with the caret at its end.
					if(FromTextBox.SelectionStart == FromTextBox.Text.Length) //cursor in the last of the textbox)
					{
						ToTextBox.Focus();
					}
				}
			}
		}

		private void SetFocusPrev(NumTextBox.NumericTextBox FromTextBox, NumTextBox.NumericTextBox ToTextBox, System.Windows.Forms.KeyEventArgs e)
		{
			// Leaving from caret position 0 and then placing the caret at the end of the previous
			// box lets further Backspace presses delete that box's last digit.
			if(FromTextBox.SelectionStart == 0)
			{
				ToTextBox.Focus();
				ToTextBox.SelectionStart = ToTextBox.Text.Length;
			}
		}

		public String GetIPAddress(char Delimiter)
		{
			// Empty boxes read as "0" and parsing drops leading zeros, so "007" becomes "7";
			// non-numeric text makes Int32.Parse throw.
			return ((IPValue1.Text.Length == 0)? "0": Int32.Parse(IPValue1.Text).ToString()) + Delimiter + 
					((IPValue2.Text.Length == 0)? "0": Int32.Parse(IPValue2.Text).ToString()) + Delimiter + 
					((IPValue3.Text.Length == 0)? "0": Int32.Parse(IPValue3.Text).ToString()) + Delimiter + 
					((IPValue4.Text.Length == 0) ? "0": Int32.Parse(IPValue4.Text).ToString());
		}
		
		
		public String GetIPAddress()
		{
			// The four parts are joined with no separator, so 192, 168, 1, 5 gives "19216815".
			return ((IPValue1.Text.Length == 0)? "0": Int32.Parse(IPValue1.Text).ToString()) + 
					((IPValue2.Text.Length == 0)? "0": Int32.Parse(IPValue2.Text).ToString()) + 
					((IPValue3.Text.Length == 0)? "0": Int32.Parse(IPValue3.Text).ToString()) + 
					((IPValue4.Text.Length == 0)? "0": Int32.Parse(IPValue4.Text).ToString());
		}

		public void SetIPAddress(string IP, char Delimiter)
		{
			try
			{
				if (IP.Length == 0)
					return;

				if (Delimiter.ToString().Length == 0)
					return;

				// Up to four pieces are copied as raw text without clamping, extra pieces are
				// ignored, and boxes with no matching piece keep their old text.
				string[] arrIpBlok = IP.Split(Delimiter);
				if (arrIpBlok.Length > 0)  IPValue1.Text = arrIpBlok[0];
				if (arrIpBlok.Length > 1)  IPValue2.Text = arrIpBlok[1];
				if (arrIpBlok.Length > 2)  IPValue3.Text = arrIpBlok[2];
				if (arrIpBlok.Length > 3) IPValue4.Text = arrIpBlok[3];
			}
			catch(Exception ex)
			{
				// Any exception, such as a null IP, is logged and not rethrown.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

        private void IPValue4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 37) //Left arrow pressed
                SetFocusPrev(IPValue4, IPValue3, e);
            else if (e.KeyValue == 8) //backspcae pressed
            {
                if (IPValue4.Text.Length == 0)
                    SetFocusPrev(IPValue4, IPValue3, e);
            }
            else if (e.KeyValue == 46) //Delete pressed
            {
                if (IPValue4.Text.Length == 0)
                    SetFocusPrev(IPValue4, IPValue3, e);
            }
            // The last box has no box after it, so it only checks for Enter (key code 13) and
            // raises OnkeyPressed when a handler is attached.
            if (e.KeyValue == 13 && OnkeyPressed != null)
                OnkeyPressed();
        }

	}
}
