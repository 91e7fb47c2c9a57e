/*
 * Draws a round gauge and greys it out when values stop arriving. Every property setter stores its
 * field and calls Invalidate, so OnPaint runs Draw, which reads all the fields. Draw sets up the
 * geometry from the control size, fills the rings, and calls DrawScale for the outer scale and the
 * inner scale. It then draws the needle in a rotated coordinate system and covers its root with
 * the hub circles. Staleness is tracked by valueTimer: it stays off until TimerValue is set, Value
 * restarts its countdown, and when it fires NonAvail is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Round gauge with a single needle sweeping 270 degrees clockwise from Min (lower left) to
    /// Max (lower right). Like AngularGauge it has an outer scale and an optional inner scale
    /// over the same range, and values outside Min..Max are ignored. The needle hub is drawn as
    /// three circles, and ShowGlassyLook lays a glass highlight over the dial.
    /// </summary>
    public class CircularGauge : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Color outerBorder = Color.Gray;
        private Color innerBorder = Color.Silver;
        private int innernoOfDivisions = 5;
        private int innernoOfSubDivisions = 5;
        private int min = 0;
        private int max = 100;
        private float fvalue = 0;
        private Font valuefont;
        private Font innerfont;
        private Font outerfont;
        private Color outercolorlabel = Color.Silver;
        private Color outercolortick = Color.GhostWhite;
        private Color colorValue = Color.DarkRed;
        private Color innercolorlabel = Color.Silver;
        private Color innercolortick = Color.GhostWhite;
        private int outernoOfDivisions = 10;
        private int outernoOfSubDivisions = 5;
        private bool showValue = false;
        private Color outerBackColor = Color.Black;
        private Color innerBackColor = Color.Black;
        private Color needlecolor = Color.Red;
        private Color needleCircleOuter = Color.Gray;
        private Color needleCircleMiddle = Color.Silver;
        private Color needleCircleInner = Color.DimGray;
        private int outerBorderThickNess = 4;
        private int innerBorderThickNess = 4;
        private int gapBetweenBorders = 10;
        private bool showInnerGaugeLabel = true;
        private bool showGlassyLook = true;

        /// <summary>
        /// Stays disabled until TimerValue is assigned. While it runs, each Value assignment
        /// restarts it, so it fires only after a full interval with no new value.
        /// </summary>
        private System.Timers.Timer valueTimer = new System.Timers.Timer();
        /// <summary>
        /// Copied into the timer's Interval only when TimerValue is set; until then the timer keeps
        /// its own default interval and is off anyway.
        /// </summary>
        private int _timerValue = 1;
        private bool _NonAvail = false;
        private Color _NonAvailColor = Color.Gray;

        /// <summary>
        /// GDI+ measures angles clockwise from the positive x axis because y grows downward, so 135
        /// is lower left and 135 + 270 = 405, that is 45, is lower right.
        /// </summary>
        private const float StartAngle = 135;
        private const float SweepAngle = 270;

        public CircularGauge()
        {
            // All drawing happens in OnPaint, into an off-screen buffer, so the background is not
            // erased separately between frames.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            outerfont = new Font("Arial", 8, System.Drawing.FontStyle.Bold);
            innerfont = new Font("Arial", 7, System.Drawing.FontStyle.Bold);
            valuefont = new Font("Arial", 8);
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The whole layout is derived from the current size, so any resize must repaint
            // everything.
            this.ResizeRedraw = true;
            this.Size = new Size(180, 180);
            // Attaches the Elapsed handler and marshals it to this control; the timer is still
            // disabled here.
            setTimerSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not added to components, so it has to be disposed here on its own.
                valueTimer.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Keeps the control at least 60 by 60 pixels. For example, 40 by 100 becomes 60 by
            // 100. Assigning Width raises this handler again, and that second pass finds the size
            // valid.
            if (this.Width < 60)
                this.Width = 60;
            if (this.Height < 60)
                this.Height = 60;
            base.OnSizeChanged(e);
        }

        #region Public Properties
        [Category("obmelin Widget")]
        public Font OuterLabelFont { get { return outerfont; } set { outerfont = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Font InnerLabelFont { get { return innerfont; } set { innerfont = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Font ValueFont { get { return valuefont; } set { valuefont = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color InnerLabelColor { get { return innercolorlabel; } set { innercolorlabel = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color InnerTickMarkColor { get { return innercolortick; } set { innercolortick = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color OuterLabelColor { get { return outercolorlabel; } set { outercolorlabel = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color OuterTickMarkColor { get { return outercolortick; } set { outercolortick = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color ValueColor { get { return colorValue; } set { colorValue = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public bool ShowValue { get { return showValue; } set { showValue = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int OuterNoOfDivisions { get { return outernoOfDivisions; } set { outernoOfDivisions = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int OuterNoOfSubDivisions { get { return outernoOfSubDivisions; } set { outernoOfSubDivisions = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int InnerNoOfDivisions { get { return innernoOfDivisions; } set { innernoOfDivisions = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int InnerNoOfSubDivisions { get { return innernoOfSubDivisions; } set { innernoOfSubDivisions = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int Min { get { return min; } set { min = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int Max { get { return max; } set { max = value; this.Invalidate(); } }

        /// <summary>
        /// A value below Min or above Max is ignored and the needle stays where it was. Setting a
        /// value clears the not-available state, even when the value is ignored.
        /// </summary>
        [Category("obmelin Widget")]
        public float Value
        {
            get { return fvalue; }
            set
            {
                // Clears the grey-out first. Even a rejected value counts as proof that data is
                // arriving.
                NonAvail = false;
                // Stop followed by Start restarts the countdown from zero. Without it, the timer
                // would fire on its original schedule even while values keep coming.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                // Bounds are checked against the integer Min and Max. With Max 100, a value of
                // 100.5 is dropped and the needle keeps its old position.
                if (value < Min)
                    return;
                if (value > Max)
                    return;
                fvalue = value;
                this.Invalidate();
            }
        }
        [Category("obmelin Widget")]
        public Color OuterBorderColor { get { return outerBorder; } set { outerBorder = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color InnerBorderColor { get { return innerBorder; } set { innerBorder = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color OuterBackColor { get { return outerBackColor; } set { outerBackColor = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color InnerBackColor { get { return innerBackColor; } set { innerBackColor = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color NeedleColor { get { return needlecolor; } set { needlecolor = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color NeedleCircleOuter { get { return needleCircleOuter; } set { needleCircleOuter = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color NeedleCircleMiddle { get { return needleCircleMiddle; } set { needleCircleMiddle = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public Color NeedleCircleInner { get { return needleCircleInner; } set { needleCircleInner = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int OuterBorderThickNess { get { return outerBorderThickNess; } set { outerBorderThickNess = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int InnerBorderThickNess { get { return innerBorderThickNess; } set { innerBorderThickNess = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public int GapBetweenBorders
        {
            get { return gapBetweenBorders; }
            set
            {
                // A negative gap would make Inflate enlarge the inner dial beyond the outer ring,
                // so such values are dropped.
                if (value < 0)
                    return;
                gapBetweenBorders = value;
                this.Invalidate();
            }
        }
        [Category("obmelin Widget")]
        public bool ShowInnerGaugeLabel { get { return showInnerGaugeLabel; } set { showInnerGaugeLabel = value; this.Invalidate(); } }
        [Category("obmelin Widget")]
        public bool ShowGlassyLook { get { return showGlassyLook; } set { showGlassyLook = value; this.Invalidate(); } }
        public Color NonAvailColor { get { return _NonAvailColor; } set { _NonAvailColor = value; this.Invalidate(); } }
        public bool NonAvail { get { return _NonAvail; } set { _NonAvail = value; this.Invalidate(); } }

        /// <summary>
        /// Milliseconds without a new value after which the dial greys out.
        /// </summary>
        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                // Assigning a value arms the timer even if it was never enabled before, and it
                // clears any grey-out. System.Timers.Timer rejects an interval of zero or less
                // with an exception.
                valueTimer.Interval = (_timerValue = value);
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                this.Invalidate();
            }
        }
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            // With the control as SynchronizingObject, Elapsed is raised on the control's UI
            // thread, so OnTimerEvent can touch the control directly.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
        }
        /// <summary>
        /// The timer keeps firing at each interval while no value arrives, because AutoReset stays
        /// at its default, and each firing sets NonAvail again.
        /// </summary>
        private void OnTimerEvent(object source, System.EventArgs e)
        {
            NonAvail = true;
            this.Invalidate();
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        private void Draw(Graphics g)
        {
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // The 2 pixels keep the border inside the client area. Example: a 180 by 120
                // control gives diameter 118 and centre (90, 60), so rectOuter spans x 31 to 149
                // and y 1 to 119.
                float diameter = Math.Min(this.Width, this.Height) - 2;
                PointF centre = new PointF(this.Width / 2f, this.Height / 2f);
                RectangleF rectOuter = new RectangleF(centre.X - diameter / 2, centre.Y - diameter / 2, diameter, diameter);
                RectangleF rectInner = rectOuter;
                // Inflate with a negative amount shrinks every side. With gap 10, the 118 circle
                // becomes 98 wide. If the gap reaches half the diameter, the width drops to zero
                // or below and the inner dial is skipped.
                rectInner.Inflate(-GapBetweenBorders, -GapBetweenBorders);

                // Outer ring, then the dial inside it; the grey-out covers both.
                g.FillEllipse(new SolidBrush(_NonAvail ? _NonAvailColor : OuterBackColor), rectOuter);
                g.DrawEllipse(new Pen(OuterBorderColor, OuterBorderThickNess), rectOuter);
                if (rectInner.Width > 0)
                {
                    g.FillEllipse(new SolidBrush(_NonAvail ? _NonAvailColor : InnerBackColor), rectInner);
                    g.DrawEllipse(new Pen(InnerBorderColor, InnerBorderThickNess), rectInner);
                }

                // This radius is where the tick marks start. From the example: 98 / 2 − 4 = 45.
                // The inner scale uses half of it, 22.5, and both scales cover the same Min..Max
                // range.
                float radius = rectInner.Width / 2 - InnerBorderThickNess;
                // Major ticks are 8 pixels long and 3 pixels wide; minor ticks are 4 long and 1.5
                // wide. The inner scale uses 6 / 2 and 2 / 1.
                DrawScale(g, centre, radius, OuterNoOfDivisions, OuterNoOfSubDivisions, 8, 4, 3, 1.5f,
                          OuterTickMarkColor, OuterLabelColor, OuterLabelFont);
                if (ShowInnerGaugeLabel)
                {
                    DrawScale(g, centre, radius / 2, InnerNoOfDivisions, InnerNoOfSubDivisions, 6, 2, 2, 1,
                              InnerTickMarkColor, InnerLabelColor, InnerLabelFont);
                }

                if (ShowValue)
                {
                    string strValue = Value.ToString();
                    SizeF size = g.MeasureString(strValue, ValueFont);
                    // The value text is centred horizontally and placed half a radius below the
                    // hub.
                    g.DrawString(strValue, ValueFont, new SolidBrush(ValueColor), centre.X - size.Width / 2, centre.Y + radius / 2);
                }

                // Needle: from the hub out to the tick circle, at the value's angle.
                float angleForValue = StartAngle + (Max == Min ? 0 : (Value - Min) / (Max - Min) * SweepAngle);
                // After translating and rotating, the needle is simply a line along the positive x
                // axis. Restore puts the transform back so the hub and glass are drawn in control
                // coordinates.
                GraphicsState state = g.Save();
                g.TranslateTransform(centre.X, centre.Y);
                g.RotateTransform(angleForValue);
                using (Pen needlePen = new Pen(NeedleColor, 2.5f))
                    g.DrawLine(needlePen, 0, 0, radius - 2, 0);
                g.Restore(state);

                // The hub is at least 8 pixels. For radius 45: 45 / 6 = 7.5, so 8 is used, giving
                // circles of 8, 5.33 and 2.67. They are drawn after the needle so they cover its
                // root.
                float hub = Math.Max(8, radius / 6);
                FillCircle(g, NeedleCircleOuter, centre, hub);
                FillCircle(g, NeedleCircleMiddle, centre, hub * 2 / 3);
                FillCircle(g, NeedleCircleInner, centre, hub / 3);

                // The highlight is three quarters of the dial's width, starting an eighth in from
                // the left, and half its height. For a 98 dial it is 73.5 by 49. Alpha fades from
                // 110 at the top to 0.
                if (ShowGlassyLook && rectInner.Width > 0)
                {
                    // A white highlight fading out over the upper half of the dial.
                    RectangleF rectGlass = new RectangleF(rectInner.X + rectInner.Width / 8, rectInner.Y + 2,
                                                          rectInner.Width * 3 / 4, rectInner.Height / 2);
                    using (LinearGradientBrush glassBrush = new LinearGradientBrush(rectGlass,
                           Color.FromArgb(110, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                        g.FillEllipse(glassBrush, rectGlass);
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is written with its stack trace to the log, and the rest of
                // that paint is skipped. The next Invalidate tries again.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void DrawScale(Graphics g, PointF centre, float radius, int divisions, int subDivisions,
                               int lengthDivision, int lengthSubDivision, float widthDivision, float widthSubDivision,
                               Color tickColor, Color labelColor, Font labelFont)
        {
            // Zero or negative divisions draws no scale at all. This also keeps the division below
            // from being by zero.
            if (divisions <= 0)
                return;
            using (Pen penDivision = new Pen(tickColor, widthDivision))
            using (Pen penSubDivision = new Pen(tickColor, widthSubDivision))
            using (SolidBrush brushText = new SolidBrush(labelColor))
            {
                // Example: 270 / 10 = 27 degrees per division. The loop runs to i = divisions, so
                // both end ticks are drawn, 11 major ticks in all.
                float angleDivision = SweepAngle / divisions;
                for (int i = 0; i <= divisions; i++)
                {
                    float angle = StartAngle + i * angleDivision;
                    // Each major tick runs inward from the scale radius by its length.
                    g.DrawLine(penDivision, PointAt(centre, radius, angle), PointAt(centre, radius - lengthDivision, angle));

                    // Labels sit inside the ticks; the value is rounded to two decimals.
                    float labelValue = (float)Math.Round(Min + (float)(Max - Min) * i / divisions, 2);
                    string strLabel = labelValue.ToString();
                    SizeF size = g.MeasureString(strLabel, labelFont);
                    // The label's centre is pulled further in by half its larger side plus 2
                    // pixels, so the text clears the tick at any angle.
                    PointF pLabel = PointAt(centre, radius - lengthDivision - 2 - Math.Max(size.Width, size.Height) / 2, angle);
                    g.DrawString(strLabel, labelFont, brushText, pLabel.X - size.Width / 2, pLabel.Y - size.Height / 2);

                    // Minor ticks go only between majors, none after the last one. j runs from 1
                    // to subDivisions − 1, so 5 subdivisions at 27 degrees place 4 minor ticks at
                    // +5.4, +10.8, +16.2 and +21.6 degrees. A value of 1 gives none.
                    if (i < divisions && subDivisions > 0)
                    {
                        for (int j = 1; j < subDivisions; j++)
                        {
                            float subAngle = angle + j * angleDivision / subDivisions;
                            g.DrawLine(penSubDivision, PointAt(centre, radius, subAngle), PointAt(centre, radius - lengthSubDivision, subAngle));
                        }
                    }
                }
            }
        }

        private static PointF PointAt(PointF centre, float radius, float angle)
        {
            // Converts degrees to radians. Because y points down, angle 90 lands straight below
            // the centre.
            double rad = angle * Math.PI / 180.0;
            return new PointF(centre.X + radius * (float)Math.Cos(rad), centre.Y + radius * (float)Math.Sin(rad));
        }

        private static void FillCircle(Graphics g, Color color, PointF centre, float radius)
        {
            using (SolidBrush brush = new SolidBrush(color))
                g.FillEllipse(brush, centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
        }
        #endregion
    }
}
