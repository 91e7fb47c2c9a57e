using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;


namespace Obsaro
{
    /// <summary> 
    /// A simple, super-clean Led implementation.
    /// </summary> 
    public class LED : UserControl
    {
       

        private Color _OnColor = Color.LimeGreen;
        private Color _OffColor = Color.DarkGreen;
        private Color _OutBorder = Color.DimGray;
        private Color _InBorder = Color.Gray;
        private Color _NonAvailColor = Color.Gray;
        private bool _SmallBorder = true;

        private bool _NonAvail;
        private bool _Value;
        private int _timerValue = 1;

        private System.Timers.Timer valueTimer = new System.Timers.Timer();
        #region Constructor
        public LED()
        {
            // Double-buffered user painting avoids flicker on each Invalidate.
            // SupportsTransparentBackColor must be set before the transparent BackColor is
            // assigned, or that assignment throws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.ResizeRedraw = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.Size = new Size(46, 46);

            setTimerSettings();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LED
            // 
            this.Name = "LED";
            this.Size = new System.Drawing.Size(46, 46);
            this.ResumeLayout(false);

        }
        #endregion Constructor


        #region Control Properties
        /// <summary>
        /// Determines the color the LED will use when Value = true
        /// </summary>
        public Color OnColor
        {
            get { return _OnColor; }
            set
            {
                _OnColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Determines the color the LED will use when Value = false
        /// </summary>
        public Color OffColor
        {
            get { return _OffColor; }
            set
            {
                _OffColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of LED's outer border
        /// </summary>
        public Color OuterBorder
        {
            get { return _OutBorder; }
            set
            {
                _OutBorder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of LED's inner border
        /// </summary>
        public Color InnerBorder
        {
            get { return _InBorder; }
            set
            {
                _InBorder = value;
                Invalidate();
            }
        }
        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            set
            {
                _NonAvailColor = value;
                Invalidate();
            }
        }
        public bool TimerEnable
        {
            get { return (valueTimer.Enabled); }
            set
            {
                valueTimer.Enabled = value;
                Invalidate();
            }
        }
        public bool NonAvail
        {
            get { return _NonAvail; }
            set
            {
                _NonAvail = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Determine which stylized border to use for the LED.  True will yield a
        /// very thin border.  False will yield a more substantial border with a bit
        /// of a 3D look to it as well.
        /// </summary>
        public bool SmallBorder
        {
            get { return _SmallBorder; }
            set
            {
                _SmallBorder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The state of the LED control.  True (set) will yield the OnColor, false (unset)
        /// will yield the OffColor.
        /// </summary>
        public bool Value
        {
            get { return _Value; }
            set
            {
                // Setting Value clears the not-available state and restarts the timer, so the
                // grey state returns only one interval after the last value.
                NonAvail = false;
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                _Value = value;
                Invalidate();
            }
        }
        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                _timerValue = value;
                // Interval is in milliseconds and must be greater than zero, so a TimerValue of
                // zero or less makes this assignment throw. The default of 1 is never applied to
                // the timer until this setter runs.
                valueTimer.Interval= _timerValue;
                NonAvail=false;
                // Assigning TimerValue always arms the timeout, even if TimerEnable was false.
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
        }

        #endregion Control Properties

        #region Helpers
        /// <summary>
        /// Limits the control to at most 64 x 64 pixels.
        /// </summary> 
        public void ResizeSize()
        {
            // Clamps only when a side exceeds 64, and then both sides become 64, so the control
            // stays square.
            int size = Math.Max( Width ,  Height);
            if (size > 64){
                Width = 64;
                Height = 64;
                return ;
            }
        }
        #endregion Helpers

        #region Drawing Methods

        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new
            System.Timers.ElapsedEventHandler(OnTimerEvent);

        }

        /// <summary>
        /// Runs on the UI thread once the handle exists, because the LED is the timer's
        /// SynchronizingObject. The timer auto-resets, so this repeats every interval until the
        /// state is refreshed.
        /// </summary>
        private void OnTimerEvent(object source, EventArgs e)
        {
            NonAvail = true;
            reDraw();
        }

        private void reDraw()
        {
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                valueTimer.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Repaint the LED.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Shrinks the control before measuring, so a control larger than 64 pixels draws as if
            // it were 64 by 64. Changing Width or Height here triggers another redraw because
            // ResizeRedraw is set.
            ResizeSize();

            Graphics graph = e.Graphics;
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath gpath = new GraphicsPath(FillMode.Winding);

            int size = Math.Min(this.Height, this.Width);
            // Leaves a 5-pixel margin for the rims drawn outside this ellipse. For example, 46
            // gives a 35 by 35 ellipse at (5,5). Sizes below 11 give a negative size.
            Rectangle iRect = new Rectangle(5, 5, size - 11, size - 11);
            gpath.AddEllipse(iRect);

            PathGradientBrush iBrush = new PathGradientBrush(gpath);

            Color Col = OnColor;
            if (Value == false)
                Col = OffColor;
            // The not-available colour overrides both the on and off colours, but the centre
            // highlight below still follows Value.
            if (_NonAvail)
            {
                Col = NonAvailColor;
            }
            // When on, the centre is white for a glow; otherwise it is a lightened copy of the rim
            // colour.
            iBrush.CenterColor = Value == true ? Color.White : ControlPaint.Light(Col);
            iBrush.SurroundColors = new Color[] { Col };

            graph.FillPath(iBrush, gpath);

            Rectangle bRect = iRect;
            // The inner 3-pixel ring sits 2 pixels inside the fill edge and tints the edge with
            // the state colour.
            bRect.Inflate(-2, -2);
            using (Pen p = new Pen(Color.FromArgb(240, Col), 3))
                graph.DrawEllipse(p, bRect);

            // These inflates are cumulative. This one restores the fill rectangle for the inner
            // border, and each later call steps outward from the previous one.
            bRect.Inflate(2, 2);
            using (Pen p = new Pen(Color.FromArgb(220, _InBorder), 3))
                graph.DrawEllipse(p, bRect);

            // The thin style adds one ring 2 pixels out. The thick style stacks three rings of
            // rising opacity (80, 160, 240) out to 4 pixels, which gives the 3D edge.
            if (SmallBorder)
            {
                bRect.Inflate(2, 2);
                using (Pen p = new Pen(Color.FromArgb(200, _OutBorder), 2))
                    graph.DrawEllipse(p, bRect);

            }
            else
            {
                bRect.Inflate(2, 2);
                using (Pen p = new Pen(Color.FromArgb(80, _OutBorder), 2))
                    graph.DrawEllipse(p, bRect);

                bRect.Inflate(1, 1);
                using (Pen p = new Pen(Color.FromArgb(160, _OutBorder), 3))
                    graph.DrawEllipse(p, bRect);

                bRect.Inflate(1, 1);
                using (Pen p = new Pen(Color.FromArgb(240, _OutBorder), 2))
                    graph.DrawEllipse(p, bRect);
            }
        }
        #endregion Drawing Methods

    }

}
