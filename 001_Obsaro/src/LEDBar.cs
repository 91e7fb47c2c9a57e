/*
 * Draws a vertical LED-style bar gauge as a WinForms control. The bar is made of stacked bricks in
 * three colour bands (lower, middle, upper), each band holding NoOfBricksPerSection bricks, and it
 * is filled in proportion to Value between Min and Max, with the percentage printed below. Every
 * property setter calls Invalidate, so OnPaint recomputes all geometry from the current size and
 * state on each repaint, using DrawBorder for the rounded frame. Setting TimerValue starts a
 * System.Timers.Timer whose Elapsed handler sets NonAvail, which paints every brick in
 * NonAvailColor until the next Value assignment clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Timers;

namespace Obsaro
{
    public class LEDBar : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Bricks per colour band, so the full gauge has three times this many; the setter keeps it
        /// out of 0 and above 10.
        /// </summary>
        private int noOfBricks = 4;

        private Font valuefont;

        private Color colorLower = Color.Red;
        private Color colorMiddle = Color.Yellow;
        private Color colorUpper = Color.LimeGreen;

        private float min;
        private float max = 100;

        private float fvalue;
        private bool _NonAvail = false;
        private Color colorValue = Color.LawnGreen;

        private Color outerBorder = Color.Gray;
        private Color outerBackColor = Color.Black;

        private bool showValue = true;

        private Color _NonAvailColor = Color.Gray;

        /// <summary>
        /// Value rescaled to a 0–100 percentage of the Min..Max range, recomputed on every paint.
        /// </summary>
        float ValueForDrawing;

        Brush brushFill;
        Brush brushText;

        RectangleF rectOuterBorder;
        RectangleF rectOuterFill;

        RectangleF rectGague;
        RectangleF rectBrick;

        float WidthofBrick;
        float HeightOfBrick;

        float ValueHeight;

        /// <summary>
        /// Number of whole bricks that fit in ValueHeight, distinct from noOfBricks; the paint loop
        /// runs one more time than this to draw the partial top brick.
        /// </summary>
        int NoOfBricks;
        /// <summary>
        /// Running total of brick heights painted so far, excluding gaps; reset at the start of
        /// each paint.
        /// </summary>
        float DrawnHeight = 0;
        Brush brush;
        RectangleF rectForArc;
        GraphicsPath gpath;

        int _timerValue = 1;

        System.Timers.Timer valueTimer = new System.Timers.Timer();

        enum DrawMode
        {
            Border,

            Fill
        }

        public LEDBar()
        {
            // Double-buffered user painting so the many fill calls per repaint do not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            valuefont = new Font("Arial", 8);
            // All geometry is derived from Width and Height, so a resize must repaint the whole
            // control.
            ResizeRedraw = true;
            setTimerSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The timer is created by this control, so it is disposed here along with the
                // designer components.
                valueTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LEDBar";
            this.Size = new Size(42, 137);
            this.ResumeLayout(false);
        }

        [Category("obmelin Widget")]
        public Font ValueFont
        {
            get { return valuefont; }
            set { valuefont = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public Color ColorLower
        {
            get { return colorLower; }
            set { colorLower = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public Color ColorMiddle
        {
            get { return colorMiddle; }
            set { colorMiddle = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public Color ColorUpper
        {
            get { return colorUpper; }
            set { colorUpper = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public Color ValueColor
        {
            get { return colorValue; }
            set { colorValue = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public bool ShowValue
        {
            get { return showValue; }
            set { showValue = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public float Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
                Invalidate();
            }
        }

        [Category("obmelin Widget")]
        public float Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
                Invalidate();
            }
        }

        [Category("obmelin Widget")]
        public float Value
        {
            get
            {
                return fvalue;
            }
            set
            {
                // NonAvail is cleared before the range checks, so even a rejected out-of-range
                // value ends the greyed-out state.
                NonAvail = false;
                // Values outside Min..Max are ignored and the previous value is kept; changing Min
                // or Max later does not re-clamp the stored value.
                if (value < Min)
                {
                    return;
                }

                if (value > Max)
                {
                    return;
                }

                fvalue = value;
                Invalidate();
            }
        }

        [Category("obmelin Widget")]
        public Color OuterBorderColor
        {
            get { return outerBorder; }
            set { outerBorder = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public Color OuterBackColor
        {
            get { return outerBackColor; }
            set { outerBackColor = value; Invalidate(); }
        }

        [Category("obmelin Widget")]
        public int NoOfBricksPerSection
        {
            get { return noOfBricks; }
            set { if (value == 0 || value > 10) { return; } noOfBricks = value; Invalidate(); }
        }

        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            set { _NonAvailColor = value; Invalidate(); }
        }

        public bool TimerEnable
        {
            get { return valueTimer.Enabled; }
            set { valueTimer.Enabled = value; Invalidate(); }
        }

        public bool NonAvail
        {
            get { return _NonAvail; }
            set { _NonAvail = value; Invalidate(); }
        }

        /// <summary>
        /// Called once from the constructor; each further call would attach another Elapsed
        /// handler.
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent); 
        }

        /// <summary>
        /// Raised by the timer after each interval; with the timer's default auto-reset it keeps
        /// firing, so the bar greys out again one interval after any Value update unless the timer
        /// is disabled.
        /// </summary>
        private void OnTimerEvent(object source, EventArgs e)
        {
            // Timer tick has occured.. revert the control now.
            NonAvail = true;

            reDraw();
        }

        private void reDraw()
        {
            Invalidate();
        }

        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                // The value is in milliseconds and is passed straight to Timer.Interval, which
                // throws for values of zero or less.
                valueTimer.Interval = _timerValue = value;

                NonAvail = false;
                valueTimer.Enabled = true;

                valueTimer.Start(); 
                
                Invalidate(); 
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                DrawnHeight = 0;

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                Graphics g = e.Graphics;

                // Worked example: Min 0, Max 100, value 30 gives 30; Min 20, Max 60, value 30
                // gives 25.
                ValueForDrawing = ((float)(fvalue - Min) / (float)(Max - Min)) * 100;

                // The border outline sits 2 px inside the control edge and the background fill 3
                // px inside.
                rectOuterBorder = new RectangleF(2, 2, Width - 4, Height - 4);
                rectOuterFill = new RectangleF(3, 3, Width - 6, Height - 6);

                DrawBorder(rectOuterBorder, g, OuterBorderColor, 15f, DrawMode.Border);
                DrawBorder(rectOuterFill, g, OuterBackColor, 15f, DrawMode.Fill);

                // Shrinks the fill rectangle by Width/4.5 on each side and 15 px top and bottom,
                // then moves it up 5 px so there is room below for the percentage text.
                rectOuterFill.Inflate(-(int)(rectOuterFill.Width / 4.5), -15);
                rectOuterFill.Y -= 5;
                rectGague = rectOuterFill;

                WidthofBrick = rectGague.Width;
                // Subtracts a gap allowance of (3n·2 − 1) px and divides the rest among the 3n
                // bricks; for n = 4 and a gauge 100 px tall, (100 − 23) / 12 ≈ 6.42 px per brick.
                HeightOfBrick = (rectGague.Height - ((noOfBricks * 3) * 2 - 1)) / (noOfBricks * 3); ;

                rectBrick = new RectangleF();
                rectBrick.X = rectGague.X;
                rectBrick.Width = WidthofBrick;

                // Filled height counts brick area only, not gaps; continuing the example, 30% of
                // 77 gives 23.1 px.
                ValueHeight = ((float)(ValueForDrawing / 100) * (rectGague.Height - ((noOfBricks * 3) * 2 - 1)));

                // 23.1 / 6.42 truncates to 3, so the loop draws three full bricks and then a 3.85
                // px partial brick.
                NoOfBricks = (int)(ValueHeight / HeightOfBrick);

                // The bottom brick is full height, or only ValueHeight tall when the value fills
                // less than one brick.
                if (ValueHeight > HeightOfBrick)
                {
                    rectBrick.Y = rectGague.Bottom - HeightOfBrick;
                    rectBrick.Height = HeightOfBrick;
                }
                else
                {
                    rectBrick.Y = rectGague.Bottom - ValueHeight;
                    rectBrick.Height = ValueHeight;
                }

                for (int i = 0; i <= NoOfBricks; i++)
                {
                    if (!_NonAvail)
                    {
                        // Brick index picks the band: indices below n use the lower colour, below
                        // 2n the middle colour, below 3n the upper colour.
                        if (i < noOfBricks)
                        {
                            brushFill = new SolidBrush(ColorLower);
                        }
                        else if (i < noOfBricks * 2)
                        {
                            brushFill = new SolidBrush(ColorMiddle);
                        }
                        else if (i < noOfBricks * 3)
                        {
                            brushFill = new SolidBrush(ColorUpper);
                        }
                    }
                    else
                    {
                        if (i < noOfBricks)
                        {
                            brushFill = new SolidBrush(_NonAvailColor);
                        }
                        else if (i < noOfBricks * 2)
                        {
                            brushFill = new SolidBrush(_NonAvailColor);
                        }
                        else if (i < noOfBricks * 3)
                        {
                            brushFill = new SolidBrush(_NonAvailColor);
                        }
                    }

                    g.FillRectangle(brushFill, rectBrick.X, rectBrick.Y, rectBrick.Width, rectBrick.Height);
                    // Brushes for bricks before the last of the gauge are disposed here; the final
                    // one is released by the Dispose after the loop.
                    if (i + 1 < noOfBricks * 3)
                    {
                        brushFill.Dispose();
                    }
                    DrawnHeight += rectBrick.Height;

                    // The next brick sits 2 px above the current one and is either a full brick or
                    // just the remaining height, which gives the partial top brick.
                    if (ValueHeight > DrawnHeight)
                    {
                        if ((ValueHeight - DrawnHeight) > HeightOfBrick)
                        {
                            rectBrick.Y -= HeightOfBrick + 2;
                            rectBrick.Height = HeightOfBrick;
                        }
                        else
                        {
                            rectBrick.Y -= ((ValueHeight - DrawnHeight) + 2);
                            rectBrick.Height = ValueHeight - DrawnHeight;
                        }
                    }
                }

                brushText = new SolidBrush(ValueColor);

                if (ShowValue)
                    g.DrawString(ValueForDrawing.ToString() + "%", ValueFont, brushText, Width / 2 - g.MeasureString(ValueForDrawing.ToString() + "%", ValueFont).Width / 2 + 1, rectGague.Bottom + (rectOuterBorder.Bottom - rectGague.Bottom) / 2 - (g.MeasureString(ValueForDrawing.ToString() + "%", ValueFont).Height / 2));

                brushText.Dispose();
                brushFill.Dispose();
            }
            catch (Exception ex)
            {
                // Any paint failure is passed to LogUtils with its stack trace and not rethrown,
                // so the control simply stays partly drawn.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a rounded rectangle from four 90° arcs, each in an ArcRadius-sized square at a
        /// corner, clockwise from the top-left; CloseAllFigures joins them with straight edges.
        /// Border mode strokes it with a 1.8 px pen and Fill mode fills it.
        /// </summary>
        private void DrawBorder(RectangleF rectangle, Graphics g, Color color, float ArcRadius, DrawMode mode)
        {
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                gpath = new GraphicsPath();

                // The arc square's side is ArcRadius, so the visible corner radius is half of it.
                rectForArc = new RectangleF(rectangle.X, rectangle.Y, ArcRadius, ArcRadius);
                gpath.AddArc(rectForArc, 180, 90);
                rectForArc = new RectangleF((rectangle.X + rectangle.Width) - rectForArc.Width, rectangle.Y, ArcRadius, ArcRadius);
                gpath.AddArc(rectForArc, 270, 90);
                rectForArc = new RectangleF((rectangle.X + rectangle.Width) - rectForArc.Width, (rectangle.Y + rectangle.Height) - ArcRadius, ArcRadius, ArcRadius);
                gpath.AddArc(rectForArc, 360, 90);
                rectForArc = new RectangleF(rectangle.X, (rectangle.Y + rectangle.Height) - ArcRadius, ArcRadius, ArcRadius);
                gpath.AddArc(rectForArc, 90, 90);
                gpath.CloseAllFigures();

                brush = new SolidBrush(color);
                if (mode == DrawMode.Border)
                {
                    g.DrawPath(new Pen(color, 1.8f), gpath);
                }
                else
                {
                    g.FillPath(brush, gpath);
                }

                Region ellipRegion = new Region(gpath);

                brush.Dispose();
                gpath.Dispose();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
