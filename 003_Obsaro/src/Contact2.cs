/*
 * Draws a contact indicator: a 3D border, a coloured background, terminal bars with posts, and, in
 * the second state, a tilted bar. Value is looked up in the PossibleValues lists of two
 * ModeSettings, which choose the colours and the state. An optional timer greys the drawing out
 * with NonAvailColor once no new Value has arrived within TimerValue milliseconds. Painting runs
 * through the Paint handler into DrawShape, and any exception is written to LogUtils.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;


namespace Obsaro
{
	public class Contact2 : System.Windows.Forms.UserControl
	{

		Font font;
		Border3DSide style = Border3DSide.Bottom;
		Border3DStyle side = Border3DStyle.Raised;
		private System.ComponentModel.Container components = null;
		private bool _NonAvail = false;
		Color _NonAvailColor = Color.Gray;
		ModeSettings mode1;
		ModeSettings mode2;
		string strvalue = "0";
		private bool isValueVisible = false;
        /// <summary>
        /// Once enabled, the timer fires Elapsed repeatedly, every Interval milliseconds, because
        /// AutoReset keeps its default.
        /// </summary>
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        private int _timerValue = 1;



		public Contact2()
		{
			 
			InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			font = new Font("Arial",8);
			mode1 = new ModeSettings(this);
			mode2 = new ModeSettings(this);
			// Painting draws a Value listed in mode1's PossibleValues as "0" and one listed in
			// mode2's as "1". Any other Value is drawn in the default branch with Mode1 colours.
			mode1.PossibleValues = new string[] {"0","00","0 (00)","0(00)","false"};
			mode1.BackColor = Color.LightGreen;
			mode1.ForeColor = Color.DarkGreen;
			mode2.PossibleValues = new string[] {"1","01","1 (01)","1(01)","true"};
			mode2.BackColor = Color.Red;
			mode2.ForeColor = Color.DarkRed;
			Paint += new PaintEventHandler(ContactIndicator2_Paint);

            ResizeRedraw = true;

            // Hooks the timer but leaves it disabled until TimerValue or TimerEnable turns it on.
            setTimerSettings();
		}



		public Border3DSide BorderSide
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
				Invalidate();
				Invalidate();
			}
		}



		public Font FontSettings
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
				Invalidate();
			}
		}

		public Border3DStyle BorderStyle3D
		{
			get
			{
				return side;
			}
			set
			{
				side = value;
				Invalidate();
			}
		}

		public Color NonAvailColor
		{
			get
			{
				return _NonAvailColor;
			}
			set
			{
				_NonAvailColor = value;
				Invalidate();
			}
		}


        public bool TimerEnable
        {
            get
            {
                return valueTimer.Enabled;
            }
            set
            {
                valueTimer.Enabled = value;
                Invalidate();
            }
        }
		public bool NonAvail
		{
			get
			{
				return _NonAvail;
			}
			set
			{
				_NonAvail = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Content serialization makes the designer write the settings' own properties. Replacing
        /// the object does not repaint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ModeSettings Mode1Settings
		{
			get
			{
				return mode1;
			}
			set
			{
				mode1 = value;
			}
		}


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ModeSettings Mode2Settings
		{
			get
			{
				return mode2;
			}
			set
			{
				mode2 = value;
			}
		}



		public bool ShowValue
		{
			get
			{
				return isValueVisible;

			}
			set
			{
				isValueVisible = value;
				Invalidate();
			}
		}

		public string Value
		{
			get
			{
				return strvalue;

			}
			set
			{
				// A new value counts as fresh data, so the unavailable look is dropped before
				// repainting, and the timer starts a full interval again.
				NonAvail = false;
				if (valueTimer.Enabled)
				{
					valueTimer.Stop();
					valueTimer.Start();
				}
				strvalue = value;
				Invalidate();
			}
		}

        /// <summary>
        /// SynchronizingObject = this runs Elapsed on the control's UI thread, so OnTimerEvent can
        /// set NonAvail and call Invalidate directly. Each call adds another Elapsed subscription.
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
        }
        /// <summary>
        /// Reached only when a full interval passes with no new Value, because the Value setter
        /// restarts the countdown.
        /// </summary>
        private void OnTimerEvent(Object source, System.EventArgs e)
        {
            NonAvail = true;
            reDraw();
        }
        private void reDraw()
        {
            Invalidate();
        }
        /// <summary>
        /// The value is in milliseconds, so 5000 greys the indicator out 5 seconds after the last
        /// Value. A zero or negative value makes the Interval assignment throw, after _timerValue
        /// is stored and before the timer is enabled.
        /// </summary>
        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                _timerValue = value;
                valueTimer.Interval = _timerValue;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
        }
        private void ContactIndicator2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // For the default 150 by 94 control this is (1, 5, 148, 86). After Inflate(-3,
                // -3), the fill covers (4, 8, 142, 80) inside the border.
                Rectangle rect = new Rectangle(1, 5, Width - 2, Height - 8);
                ControlPaint.DrawBorder3D(e.Graphics, rect, BorderStyle3D);

                LinearGradientBrush brush;

                // Mode1's list is checked first, as in the push button.
                string state = Value;
                // For example, "01" is in Mode2's list and becomes "1", "false" becomes "0", and
                // "x" matches neither and falls to default. A null list is skipped.
                if (Mode1Settings.PossibleValues != null && Array.IndexOf(Mode1Settings.PossibleValues, Value) >= 0)
                    state = "0";
                else if (Mode2Settings.PossibleValues != null && Array.IndexOf(Mode2Settings.PossibleValues, Value) >= 0)
                    state = "1";

                switch (state)
                {
                    case "0":
                        brush = new LinearGradientBrush(rect, Mode1Settings.BackColor, Mode1Settings.BackColor, LinearGradientMode.Vertical);
                        rect.Inflate(-3, -3);
                        e.Graphics.FillRectangle(brush, rect);
                        if (!_NonAvail)
                        {
                            DrawShape(e.Graphics, false, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, false, _NonAvailColor, _NonAvailColor);
                        }
                        break;

                    case "1":
                        brush = new LinearGradientBrush(rect, Mode2Settings.BackColor, Mode2Settings.BackColor, LinearGradientMode.Vertical);
                        rect.Inflate(-3, -3);
                        e.Graphics.FillRectangle(brush, rect);
                        if (!_NonAvail)
                        {
                            DrawShape(e.Graphics, true, Mode2Settings.ForeColor, Mode2Settings.BackColor);
                        }
                        else
                        {
                            // While unavailable, every branch passes Open as false, so the tilted
                            // bar is hidden.
                            DrawShape(e.Graphics, false, _NonAvailColor, _NonAvailColor);
                        }
                        break;

                    default:
                        brush = new LinearGradientBrush(rect, Mode1Settings.BackColor, Mode1Settings.BackColor, LinearGradientMode.Vertical);
                        rect.Inflate(-3, -3);
                        e.Graphics.FillRectangle(brush, rect);
                        if (!_NonAvail)
                        {
                            DrawShape(e.Graphics, false, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, false, _NonAvailColor, _NonAvailColor);
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
		double Hypotenuse;
		/// <summary>
		/// Draws, as fractions of the control size, two horizontal terminal bars, a post at each
		/// bar's inner end, the tilted bar when Open is true, and the Value text when ShowValue is
		/// set. For 150 by 94, the bars span x 15 to 60 and 90 to 135.
		/// </summary>
		private void DrawShape(Graphics g, bool Open, Color ForeColor, Color BackColor)
		{
            try
            {
                Brush forecolorbrush = new SolidBrush(ForeColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;


                RectangleF rect = new RectangleF(0.10F * Width, 0.35F * Height, 0.30F * Width, 0.05F * Height);
                g.FillRectangle(forecolorbrush, rect);

                RectangleF rect2 = new RectangleF(Width - 0.30F * Width - 0.10F * Width, 0.35F * Height, 0.30F * Width, 0.05F * Height);
                g.FillRectangle(forecolorbrush, rect2);

                // The y offset centres the post on the bar. The post's top is at 0.115H, and
                // adding half its 0.52H height gives 0.375H, the bar's middle.
                RectangleF rect3 = new RectangleF(0.10F * Width + 0.30F * Width, 0.35F * Height - 0.52F * Height / 2F + 0.05F * Height / 2F, 0.05F * Height, 0.52F * Height);
                g.FillRectangle(forecolorbrush, rect3);

                // Mirrors the left post: W - 0.40W puts it at 0.60W, the right bar's left edge.
                RectangleF rect4 = new RectangleF(Width - rect3.X, 0.35F * Height - 0.52F * Height / 2F + 0.05F * Height / 2F, 0.05F * Height, 0.52F * Height);

                // For 150 by 94, heightRect is 48.88 and widthRect is 30 + 24 = 54. tanh(0.905) ≈
                // 0.718 gives about 41.1 degrees, and Hypotenuse ≈ 72.8.
                double heightRect = 0.52F * Height;
                double widthRect = rect4.X - rect3.X + 0.08F * Width * 2;
                double radio = Math.Tanh(heightRect / widthRect);
                double angle = radio * 180 / Math.PI;
                Hypotenuse = Math.Sqrt(heightRect * heightRect + widthRect * widthRect);

                g.FillRectangle(forecolorbrush, rect4);

                if (Open)
                {
                    // Pivots at (0.32W, 0.62H). The negative angle turns the bar counter-clockwise
                    // so it rises to the right, and ResetTransform leaves the text unrotated.
                    g.TranslateTransform(0.10F * Width + 0.22F * Width, 0.35F * Height + 0.54F * Height / 2F);
                    g.RotateTransform(-(float)angle);
                    RectangleF rectBar = new RectangleF(0, 0, (float)Hypotenuse, 0.05F * Height);
                    g.FillRectangle(forecolorbrush, rectBar);
                    g.ResetTransform();
                }

                if (ShowValue)
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // Centres the text on x = 0.50W + 0.05H, which is 79.7 for 150 by 94, with its
                    // top at 0.60H.
                    g.DrawString(Value, FontSettings, forecolorbrush, rect3.X + rect3.Width + (rect4.X - rect3.X) / 2 - g.MeasureString(Value, FontSettings).Width / 2, 0.60F * Height);
                }
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
		}


		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				valueTimer.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Contact2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Contact2";
			this.Size = new System.Drawing.Size(150, 94);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
