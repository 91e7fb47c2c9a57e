using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;

namespace Obsaro
{
    /// <summary>
    /// Square LED: a lamp in OnColor when Value is true and in OffColor when false, on a
    /// BackColor plate, optionally labelled ON or OFF.
    /// </summary>
    public class LedSwitch : UserControl
    {
        private Color _OnColor = Color.Lime;
        private Color _OffColor = Color.DarkGreen;
        private Color _NonAvailColor = Color.Gray;
        private bool _ShowText = false;
        private bool _NonAvail;
        private bool _Value;
        private int _timerValue = 1;

        private System.Timers.Timer valueTimer = new System.Timers.Timer();

        #region Constructor
        public LedSwitch()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.ResizeRedraw = true;
            this.BackColor = Color.DarkGray;
            this.Size = new Size(46, 46);

            setTimerSettings();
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

        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            set
            {
                _NonAvailColor = value;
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
        /// Writes ON or OFF across the lamp.
        /// </summary>
        public bool ShowText
        {
            get { return _ShowText; }
            set
            {
                _ShowText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The state of the LED: true shows OnColor, false shows OffColor.
        /// </summary>
        public bool Value
        {
            get { return _Value; }
            set
            {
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

        /// <summary>
        /// Milliseconds without a new value after which the lamp greys out.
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
        #endregion Control Properties

        #region Helpers
        /// <summary>
        /// Limits the control to at most 64 x 64 pixels.
        /// </summary>
        public void ResizeSize()
        {
            int size = Math.Max(Width, Height);
            if (size > 64)
            {
                Width = 64;
                Height = 64;
            }
        }

        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
        }

        private void OnTimerEvent(object source, EventArgs e)
        {
            NonAvail = true;
            this.Invalidate();
        }
        #endregion Helpers

        #region Drawing Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics graph = e.Graphics;
                graph.SmoothingMode = SmoothingMode.AntiAlias;
                int size = Math.Min(this.Height, this.Width);

                // Plate with a raised edge, then the lamp 4 px inside it.
                Rectangle plate = new Rectangle(0, 0, size, size);
                using (SolidBrush plateBrush = new SolidBrush(BackColor))
                    graph.FillRectangle(plateBrush, plate);
                ControlPaint.DrawBorder3D(graph, plate, Border3DStyle.Raised);

                Color Col = Value ? OnColor : OffColor;
                if (_NonAvail)
                    Col = NonAvailColor;

                Rectangle lamp = new Rectangle(4, 4, size - 8, size - 8);
                if (lamp.Width > 0 && lamp.Height > 0)
                {
                    using (GraphicsPath gpath = new GraphicsPath())
                    {
                        gpath.AddRectangle(lamp);
                        using (PathGradientBrush lampBrush = new PathGradientBrush(gpath))
                        {
                            // A lit lamp glows lighter in its middle.
                            lampBrush.CenterColor = (Value && !_NonAvail) ? ControlPaint.LightLight(Col) : Col;
                            lampBrush.SurroundColors = new Color[] { Col };
                            graph.FillPath(lampBrush, gpath);
                        }
                    }
                    using (Pen p = new Pen(ControlPaint.Dark(Col), 1))
                        graph.DrawRectangle(p, lamp);
                }

                if (ShowText)
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    using (SolidBrush textBrush = new SolidBrush(Value ? Color.Black : Color.White))
                        graph.DrawString(Value ? "ON" : "OFF", this.Font, textBrush, new RectangleF(0, 0, size, size), format);
                    format.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                valueTimer.Dispose();
            base.Dispose(disposing);
        }
        #endregion Drawing Methods
    }
}
