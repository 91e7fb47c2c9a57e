/*
 * Draws a vertical stack of three round LEDs inside a rounded, filled panel and lights exactly one
 * of them according to Value: "0" lights the upper LED, "1" the middle and "2" the lower. The
 * color properties and Value only store their input and call Invalidate, so all drawing happens in
 * OnPaint, which rebuilds the border, the LED rectangles and the gradient brushes on each paint. A
 * System.Timers.Timer acts as a watchdog: once TimerValue starts it, every Value assignment
 * restarts the countdown. If the countdown elapses first, NonAvail is set and the whole control,
 * LEDs included, is painted in NonAvailColor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Obsaro;

namespace Obsaro
{
	public class ThreeWayLEDIndicator : System.Windows.Forms.UserControl
	{
		#region Private Variables
		/// <summary>
		/// When true, OnPaint paints the panel and all three LEDs in _NonAvailColor; any Value
		/// assignment or TimerValue set clears it.
		/// </summary>
		private bool _NonAvail = false;
		private RectangleF rectOuterBorder;
		/// <summary>
		/// Size of one LED cell before it is shrunk, recomputed in each OnPaint.
		/// </summary>
		private float MinRadius;
		private GraphicsPath path1;
		private GraphicsPath path2;
		private GraphicsPath path3;
		/// <summary>
		/// One rectangle serves all three LEDs: OnPaint moves its Y down for the middle and lower
		/// LED.
		/// </summary>
		private RectangleF rectLed1;
		private PathGradientBrush rgBrush1;
		private PathGradientBrush rgBrush2;
		private PathGradientBrush rgBrush3;
		private Color Color1;
		private Color Color2;
		private Color Color3;
		private Brush brush;
		/// <summary>
		/// Each holds the single surround color for the matching gradient brush, while Color1 to
		/// Color3 hold the centre colors.
		/// </summary>
		private Color[] colors1;
		private Color[] colors2;
		private Color[] colors3;
		private Color colorledBorder = Color.DimGray;
		private Color uppercolorLight = Color.Red;
		private Color uppercolorCentre = Color.FromArgb(255, 192, 192);
		private Color middlecolorLight = Color.FromArgb(255, 128, 0);
		private Color middlecolorCentre = Color.FromArgb(255, 224, 192);
		private Color lowercolorLight = Color.Green;
		private Color lowercolorCentre = Color.Chartreuse;
		private Color borderColor = Color.Black;
		private Color fillColor = Color.Black;
		private Color inactivecolorLight = Color.Gray;
		private Color inactivecolorCentre = Color.Azure;
		/// <summary>
		/// Only "0", "1" or "2" are ever stored here; see Value.
		/// </summary>
		private string strvalue = "0";
 
		/// <summary>
		/// Watchdog interval in milliseconds; it is only copied into the timer when TimerValue is
		/// set.
		/// </summary>
		private int _timerValue = 1;
		/// <summary>
		/// Watchdog timer; it stays disabled until TimerValue or TimerEnable turns it on, and is
		/// disposed in Dispose.
		/// </summary>
		private System.Timers.Timer valueTimer = new System.Timers.Timer();
		private System.ComponentModel.IContainer components;
		private Color _NonAvailColor = Color.Gray;

		#endregion Private Variables

		#region Public Variables
		public ThreeWayLEDIndicator()
		{
			// Double buffering with all painting in WM_PAINT avoids flicker, since OnPaint
			// repaints the whole face each time.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
			// Any resize repaints the full control, which is needed because the LED positions are
			// derived from the size.
			this.ResizeRedraw = true;

			// Hooks the watchdog handler here, before any TimerValue set can start the timer.
			this.setTimerSettings();//timer initialize
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Keeps the width at 25 or more; a height under 50 is raised to 60, so heights from 50
			// to 59 are kept and 49 becomes 60.
			if (this.Width < 25)
				this.Width = 25;
			if (this.Height < 50)
				this.Height = 60;
			base.OnSizeChanged(e);
		}
		#endregion Public Variables

		#region Properties

		[Category("Examplecorp Widget")]
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color FillColor
		{
			get { return fillColor; }
			set { fillColor = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color LEDBorderColor
		{
			get { return colorledBorder; }
			set { colorledBorder = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color UpperColorLight
		{
			get { return uppercolorLight; }
			set { uppercolorLight = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color UpperColorCentre
		{
			get { return uppercolorCentre; }
			set { uppercolorCentre = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color MiddleColorLight
		{
			get { return middlecolorLight; }
			set { middlecolorLight = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color MiddleColorCentre
		{
			get { return middlecolorCentre; }
			set { middlecolorCentre = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color LowerColorLight
		{
			get { return lowercolorLight; }
			set { lowercolorLight = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color LowerColorCentre
		{
			get { return lowercolorCentre; }
			set { lowercolorCentre = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color InactiveColorLight
		{
			get { return inactivecolorLight; }
			set { inactivecolorLight = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public Color InactiveColorCentre
		{
			get { return inactivecolorCentre; }
			set { inactivecolorCentre = value; Invalidate(); }
		}
		[Category("Examplecorp Widget")]
		public string Value
		{
			get { return strvalue; }
			set
			{
				// Any assignment, even a rejected one, clears the unavailable state and, if the
				// watchdog is running, restarts its full interval, so a steady stream of values
				// keeps the LEDs live.
				NonAvail = false;
				if (valueTimer.Enabled)
				{
					valueTimer.Stop();
					valueTimer.Start();
				}
				// Any other string leaves strvalue and the display unchanged.
				if (value == "1" || value == "2" || value == "0")//1 - middle, 2 - lower
				{
					strvalue = value;
					this.Invalidate();
				}
				else
					return;
				
			}
		}
		#endregion Properties


		#region Public Functions

		public void setTimerSettings()
		{
			valueTimer.Enabled = false;
			// Makes Elapsed run on the control's UI thread, so the handler can change control
			// state and call Invalidate directly.
			valueTimer.SynchronizingObject = this;
			valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerEvent);

		}

		private void OnTimerEvent(object source, System.EventArgs e)
		{
			// Reached only when no Value arrived within the interval; the timer keeps its default
			// auto-reset, so this repeats on each interval until the timer is stopped.
			NonAvail = true;
			reDraw();
		}

		private void reDraw()
		{
			this.Invalidate();
		}

		public int TimerValue  //Property to perform setting with timer , the property visible in design mode for easy settings
		{
			get { return _timerValue; }
			set
			{
				// Stores the interval and applies it in milliseconds in one step;
				// System.Timers.Timer throws ArgumentException for zero or negative intervals,
				// before the timer is enabled.
				valueTimer.Interval = (_timerValue = value);
				this.NonAvail = false;
				valueTimer.Enabled = true;
				valueTimer.Start();
				this.Invalidate();
			}
		}

		public Color NonAvailColor
		{
			get { return _NonAvailColor; }
			set { _NonAvailColor = value; Invalidate(); }
		}

		public bool TimerEnable
		{
			// Reads and toggles the watchdog directly; disabling it does not clear NonAvail.
			get { return valueTimer.Enabled; }

			set { valueTimer.Enabled = value; Invalidate(); }
		}

		public bool NonAvail
		{
			get { return _NonAvail; }
			set
			{
				_NonAvail = value;
				this.Invalidate();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				g.SmoothingMode = SmoothingMode.AntiAlias;

				// Inset by 2 px on each side so the 1.8 px border pen is not clipped at the
				// control edges.
				rectOuterBorder = new RectangleF(2, 2, this.Width - 4, this.Height - 4);

				if (_NonAvail != true)
				{
					DrawBorder(rectOuterBorder, g, FillColor, 15, DrawMode.Fill);
					DrawBorder(rectOuterBorder, g, BorderColor, 15, DrawMode.Border);
				}
				else
				{
					DrawBorder(rectOuterBorder, g, this._NonAvailColor, 15, DrawMode.Fill);
					DrawBorder(rectOuterBorder, g, this._NonAvailColor, 15, DrawMode.Border);

				}

				// The cell is the smaller of the inner width and a third of the inner height, so
				// three cells fit stacked. At the default 40x102 size, rectOuterBorder is 36x98,
				// giving min(32, 94/3), about 31.33.
				MinRadius = Math.Min((rectOuterBorder.Width - 4), ((rectOuterBorder.Height - 4) / 3));

				colors1 = null;
				colors2 = null;
				colors3 = null;

				path1 = new GraphicsPath();
				path2 = new GraphicsPath();
				path3 = new GraphicsPath();



				// Picks a surround and centre color for each LED: the lit LED gets its own pair
				// and the other two get the inactive pair; when NonAvail is set, all three are
				// flat NonAvailColor.
				switch (Value)
				{
					case "0":
						if (_NonAvail != true)
						{
							colors1 = new Color[] { UpperColorLight };
							Color1 = UpperColorCentre;
							colors2 = new Color[] { InactiveColorLight };
							colors3 = new Color[] { InactiveColorLight };
							Color2 = InactiveColorCentre;
							Color3 = InactiveColorCentre;
						}
						else
						{
							colors1 = new Color[] { this._NonAvailColor };
							Color1 = this._NonAvailColor;
							colors2 = new Color[] { this._NonAvailColor };
							colors3 = new Color[] { this._NonAvailColor };
							Color2 = this._NonAvailColor;
							Color3 = this._NonAvailColor;
						}
						break;
					case "1":
						if (_NonAvail != true)
						{
							colors1 = new Color[] { InactiveColorLight };
							Color1 = InactiveColorCentre;
							colors2 = new Color[] { MiddleColorLight };
							Color2 = MiddleColorCentre;
							colors3 = new Color[] { InactiveColorLight };
							Color3 = InactiveColorCentre;
						}
						else
						{
							colors1 = new Color[] { this._NonAvailColor };
							Color1 = this._NonAvailColor;
							colors2 = new Color[] { this._NonAvailColor };
							colors3 = new Color[] { this._NonAvailColor };
							Color2 = this._NonAvailColor;
							Color3 = this._NonAvailColor;
						}
						break;
					case "2":
						if (_NonAvail != true)
						{
							colors1 = new Color[] { InactiveColorLight };
							Color1 = InactiveColorCentre;
							colors2 = new Color[] { InactiveColorLight };
							Color2 = InactiveColorCentre;
							colors3 = new Color[] { LowerColorLight };
							Color3 = LowerColorCentre;
						}
						else
						{
							colors1 = new Color[] { this._NonAvailColor };
							Color1 = this._NonAvailColor;
							colors2 = new Color[] { this._NonAvailColor };
							colors3 = new Color[] { this._NonAvailColor };
							Color2 = this._NonAvailColor;
							Color3 = this._NonAvailColor;
						}
						break;

					// Value only ever holds "0", "1" or "2", so this branch just repeats case "0"
					// as a fallback.
					default:
						if (_NonAvail != true)
						{
							colors1 = new Color[] { UpperColorLight };
							Color1 = UpperColorCentre;
							colors2 = new Color[] { InactiveColorLight };
							colors3 = new Color[] { InactiveColorLight };
							Color2 = InactiveColorCentre;
							Color3 = InactiveColorCentre;
						}
						else
						{
							colors1 = new Color[] { this._NonAvailColor };
							Color1 = this._NonAvailColor;
							colors2 = new Color[] { this._NonAvailColor };
							colors3 = new Color[] { this._NonAvailColor };
							Color2 = this._NonAvailColor;
							Color3 = this._NonAvailColor;

						}
						break;
				}

				// Uppercolor LED
				rectLed1 = new RectangleF((float)(rectOuterBorder.Right - MinRadius) / 2 + 1,
					(float)((rectOuterBorder.Bottom - MinRadius * 3) / 2) + 8, MinRadius, MinRadius);
				// The stack is centred horizontally, starts 8 px below a vertically centred
				// position, and is shrunk by 6 px on each side. At 40x102: X = (38 - 31.33)/2 + 1,
				// about 4.33, and Y = (100 - 94)/2 + 8 = 11, so after Inflate the LED is about
				// 19.33 px square at (10.33, 17).
				rectLed1.Inflate(-6, -6);
				path1.AddEllipse(rectLed1);
				rgBrush1 = new PathGradientBrush(path1);
				// A focus scale of 0.1 keeps a small solid centre color before the fade to the
				// surround color.
				rgBrush1.FocusScales = new PointF(0.1f, 0.1f);
				rgBrush1.CenterColor = Color1;
				rgBrush1.SurroundColors = colors1;
				g.FillEllipse(rgBrush1, rectLed1);

				// Middlecolor LED
				rectLed1.Y = rectLed1.Y + MinRadius - 8;
				// Y moved down by one cell minus 8 px, so the LEDs sit closer than a full cell
				// apart; at the default size the middle LED top is about 40.33 and the lower one
				// about 63.67.
				path2.AddEllipse(rectLed1);
				rgBrush2 = new PathGradientBrush(path2);
				rgBrush2.FocusScales = new PointF(0.1f, 0.1f);
				rgBrush2.CenterColor = Color2;
				rgBrush2.SurroundColors = colors2;
				g.FillEllipse(rgBrush2, rectLed1);

				// Lower color LED
				rectLed1.Y = rectLed1.Y + MinRadius - 8;
				path3.AddEllipse(rectLed1);
				rgBrush3 = new PathGradientBrush(path3);
				// This brush keeps the default focus scales, so its centre color fades across the
				// whole ellipse.
				rgBrush3.CenterColor = Color3;
				rgBrush3.SurroundColors = colors3;
				g.FillEllipse(rgBrush3, rectLed1);
			}
			catch (Exception ex)
			{
				// Any drawing error is logged and swallowed, leaving whatever was already painted.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);			
			}
		}

		/// <summary>
		/// Builds a rounded rectangle from four 90-degree arcs, clockwise from the top-left, each
		/// in an ArcRadius-square box, so the corner radius is ArcRadius/2; CloseAllFigures adds
		/// the straight edges. Fill mode paints the inside and Border strokes it with a 1.8 px pen;
		/// OnPaint calls it once in each mode.
		/// </summary>
		private void DrawBorder(RectangleF rectangle, Graphics g, Color color, 
			float ArcRadius, DrawMode mode)
		{
			// To Smooth the Drawing quality
			g.SmoothingMode = SmoothingMode.AntiAlias;

			GraphicsPath pathAround = new GraphicsPath();
			RectangleF arc = new RectangleF(rectangle.X, rectangle.Y,
				ArcRadius, ArcRadius);
			pathAround.AddArc(arc, 180, 90);
			arc.X = rectangle.X + rectangle.Width - arc.Width;
			arc.Width = ArcRadius;
			pathAround.AddArc(arc, 270, 90);
			arc.Y = rectangle.Y + rectangle.Height - ArcRadius;
			pathAround.AddArc(arc, 360, 90);
			arc.X = rectangle.X;
			pathAround.AddArc(arc, 90, 90);
			pathAround.CloseAllFigures();
			// Draw path
			brush = new SolidBrush(color);
			if (mode == DrawMode.Border)
				g.DrawPath(new Pen(color, 1.8f), pathAround);
			else
				g.FillPath(brush, pathAround);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The timer is not in components, so it is disposed separately.
			if (disposing)
			{
				valueTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Private Functions
		private enum DrawMode
		{
			Border, Fill
		}
		
		/// <summary>
		/// Sets the initial 40x102 size that the worked numbers in OnPaint use.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ThreeWayLEDIndicator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ThreeWayLEDIndicator";
			this.Size = new System.Drawing.Size(40, 102);
			this.ResumeLayout(false);

		}
		#endregion Private Functions
	}
}
