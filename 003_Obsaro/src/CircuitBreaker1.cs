/*
 * Draws a circuit-breaker symbol on a WinForms user control whose look follows a string Value.
 * Setting Value compares it against the PossibleValues lists of four ModeSettings objects in order
 * and stores the first match as DrawingMode. The Paint handler then fills the background in that
 * mode's BackColor and calls DrawShape, which draws the stubs, the pivoting arm and an X mark
 * scaled to Width and Height. The arm length is passed to DrawShape through the Hypotenuse field,
 * so DrawShape relies on the Paint handler setting it first. An optional System.Timers.Timer acts
 * as a watchdog: each Value assignment restarts it, and when it elapses NonAvail is set and the
 * symbol is redrawn in NonAvailColor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using CBType = Obsaro.ModeSettings.MType;

namespace Obsaro
{
    public class CircuitBreaker1 : UserControl
    {
        /// <summary>
        /// Font for the value text drawn when ShowValue is true; in Mode4 it is also used to
        /// measure where the "?" goes.
        /// </summary>
        private Font font;
        private Border3DSide style = Border3DSide.Bottom;
        private Border3DStyle side = Border3DStyle.Raised;
        /// <summary>
        /// Set true by the timer's Elapsed handler and cleared by assigning Value or TimerValue;
        /// while true, painting draws the symbol in _NonAvailColor.
        /// </summary>
        private bool _NonAvail = false;
        private Color _NonAvailColor = System.Drawing.Color.Gray;
        private ModeSettings mode1;
        private ModeSettings mode2;
        private ModeSettings mode3;
        private ModeSettings mode4;
        /// <summary>
        /// Mirrors the interval last set through TimerValue; the initial 1 is not pushed into
        /// valueTimer until TimerValue is assigned.
        /// </summary>
        private int _timerValue = 1;
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        private bool isValueVisible = false;
        /// <summary>
        /// Last assigned Value, kept even when it matches no mode, so ShowValue can display text
        /// that did not change the drawing.
        /// </summary>
        string strvalue = "0";
        /// <summary>
        /// Defaults to Mode1 (enum value 0), so before any Value assignment the control draws with
        /// mode1, which also lists the initial "0".
        /// </summary>
        Mode DrawingMode;
        /// <summary>
        /// Arm length in pixels, recomputed at the start of each paint and read by DrawShape.
        /// </summary>
        double Hypotenuse=0;
        public CircuitBreaker1()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the Paint
            // handler do all drawing into a back buffer, with no separate background erase, which
            // avoids flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            font = new Font("Arial", 8.0f);

            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);
            mode3 = new ModeSettings(this);
            mode4 = new ModeSettings(this);

            // Matching uses exact, case-sensitive string equality, which is why both "false" and
            // "False" are listed.
            mode1.PossibleValues = new string[] { "0", "00", "0 (00)", "0(00)", "00(0)", "false", "False" };
            mode1.BackColor = Color.LightGray;
            mode1.ForeColor = Color.Black;

            mode2.PossibleValues = new string[] { "1", "01", "1 (01)", "1(01)", "01(1)", "true", "True" };
            mode2.BackColor = Color.LightGreen;
            mode2.ForeColor = Color.DarkGreen;

            mode3.PossibleValues = new string[] { "2", "02", "2 (10)", "2(10)", "10(2)" };
            mode3.BackColor = Color.Red;
            mode3.ForeColor = Color.DarkRed;

            mode4.PossibleValues = new string[] { "3", "03", "3 (11)", "3(11)", "11(3)" };
            mode4.BackColor = Color.Yellow;
            mode4.ForeColor = Color.Black;


            Paint += new PaintEventHandler(CircuitBreaker1_Paint);
            // All geometry is a fraction of Width and Height, so a resize must trigger a full
            // repaint.
            ResizeRedraw = true;
            // The timer stays disabled here; it starts only once TimerValue or TimerEnable is
            // assigned.
            setTimerSettings();
        }

        public Border3DSide BorderSide
        {
            get { return style; }
            set
            {
                style = value;
                Invalidate();
                Invalidate();
            }
        }
        public Font FontSettings
        {
            get { return font; }
            set { font = value; Invalidate(); }
        }
        public Border3DStyle BorderStyle3D
        {
            get { return side; }
            set { side = value; Invalidate(); }
        }
        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            set { _NonAvailColor = value; Invalidate(); }
        }
        public bool NonAvail
        {
            get { return _NonAvail; }
            set { _NonAvail = value; Invalidate(); }
        }

        /// <summary>
        /// Content visibility makes the designer serialize the properties of the existing
        /// ModeSettings object instead of assigning a new instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode1Settings { get => mode1; set => mode1 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode2Settings { get => mode2; set => mode2 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode3Settings { get => mode3; set => mode3 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode4Settings { get => mode4; set => mode4 = value; }

        public bool ShowValue
        {
            get
            {
                return isValueVisible;
            }
            set { isValueVisible = value; Invalidate(); }
        }
        public int TimerValue
        {
            get
            {
                return _timerValue;
            }
            set
            {

                // Interval is in milliseconds; System.Timers.Timer throws ArgumentException for a
                // value of zero or less. Assigning here also clears NonAvail and starts the
                // countdown even if TimerEnable was false.
                valueTimer.Interval = _timerValue = value;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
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
                // Enabling without ever setting TimerValue runs with the timer's own default
                // interval, not _timerValue.
                valueTimer.Enabled = value;
                Invalidate();
            }
        }
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            // Marshals Elapsed onto the control's thread, so OnTimerEvent can set NonAvail and
            // call Invalidate without cross-thread access.
            valueTimer.SynchronizingObject = this;
            // Each call adds another subscription, so the handler would run once per call.
            valueTimer.Elapsed += OnTimerEvent;
        }
        /// <summary>
        /// With the timer's default AutoReset it keeps firing at each interval; NonAvail stays true
        /// until the next Value or TimerValue assignment.
        /// </summary>
        void OnTimerEvent(Object source, EventArgs e)
        {
            NonAvail = true;
            reDraw();
        }
        void reDraw()
        {
            Invalidate();
        }

        public string Value
        {
            get
            {
                return strvalue;
            }
            set
            {
                // Clearing NonAvail also invalidates, so the control repaints even when the value
                // matches no mode.
                NonAvail = false;
                if (valueTimer.Enabled)
                {
                    // Stop then Start restarts the countdown, so the symbol only turns
                    // NonAvailColor if no new value arrives within one interval.
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                strvalue = value;
                // Lists are searched in order mode1 to mode4, and the first match wins. For
                // example, "1" appears only in mode2's list, so it selects Mode2. If nothing
                // matches, DrawingMode keeps its previous value.
                if ((Mode1Settings.PossibleValues != null) && (Mode1Settings.PossibleValues.Length > 0))
                {
                    for (int i = 0; i < Mode1Settings.PossibleValues.Length; i++)
                    {
                        if (Mode1Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode1;
                            Invalidate();
                            return;
                        }
                    }
                }
                if ((Mode2Settings.PossibleValues != null) && (Mode2Settings.PossibleValues.Length > 0))
                {
                    for (int i = 0; i < Mode2Settings.PossibleValues.Length; i++)
                    {
                        if (Mode2Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode2;
                            Invalidate();
                            return;
                        }
                    }
                }
                if ((Mode3Settings.PossibleValues != null) && (Mode3Settings.PossibleValues.Length > 0))
                {
                    for (int i = 0; i < Mode3Settings.PossibleValues.Length; i++)
                    {
                        if (Mode3Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode3;
                            Invalidate();
                            return;
                        }
                    }
                }
                if ((Mode4Settings.PossibleValues != null) && (Mode4Settings.PossibleValues.Length > 0))
                {
                    for (int i = 0; i < Mode4Settings.PossibleValues.Length; i++)
                    {
                        if (Mode4Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode4;
                            Invalidate();
                            return;
                        }
                    }
                }

            }
        }

        private void CircuitBreaker1_Paint(object sender, PaintEventArgs e)
        {
            // Any drawing exception is written to the log instead of escaping the Paint event.
            try 
            {
                double h1 = 0,v1=0,ang1=0,ang2=0;
                Hypotenuse = 0;
                // The border box starts 5 px down and is 8 px shorter than the control; each mode
                // shrinks it by 3 px per side before filling.
                Rectangle rect = new Rectangle(1, 5, Width - 2, Height - 8);
                ControlPaint.DrawBorder3D(e.Graphics, rect, BorderStyle3D);

                LinearGradientBrush BackgroundBrush;
                switch (DrawingMode)
                {
                    case Mode.Mode1:
                        {
                            // h1 equals the height the X mark's 0.12W-long bars rise above their
                            // center when turned 45 degrees, so the arm tilts toward the X's upper
                            // tip. At 150x94, h1 = 0.7071 * 9 = 6.36 and v1 = 52.5.
                            h1 = Math.Sin(45 * Math.PI / 180) * 0.12 * Width / 2;
                            v1 = 0.65f * Width - 0.3f * Width;
                            // The degree angle is Tanh of h1/v1 converted from radians. At 150
                            // wide, tanh(0.121) = 0.1206 rad, about 6.9 degrees, and Hypotenuse =
                            // 52.9.
                            ang1 = Math.Tanh(h1 / v1);
                            ang2 = ang1 * 180 / Math.PI;
                            Hypotenuse = Math.Sqrt(h1 * h1 + v1 * v1);
                            rect.Inflate(-3, -3);
                            BackgroundBrush = new LinearGradientBrush(rect,
                            Mode1Settings.BackColor, Mode1Settings.BackColor,
                            LinearGradientMode.Vertical);
                            e.Graphics.FillRectangle(BackgroundBrush, rect);
                            // Only a Type equal to the enum's default value tilts the arm; any
                            // other Type draws it flat.
                            if (Mode1Settings.Type == default(CBType))
                            {
                                DrawShape(e.Graphics, -(float)ang2, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                            }
                            else
                            {
                                DrawShape(e.Graphics, 0, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                            }
                            if (_NonAvail)
                            {
                                // Drawn over the normal shape, so the arm and X turn
                                // NonAvailColor, while the mode1 background stays.
                                DrawShape(e.Graphics, 0, _NonAvailColor, _NonAvailColor);
                            }
                        }

                        break;
                    case Mode.Mode2:
                        {
                            // At 150x94, h1 = 31.33 and v1 = 52.5, so tanh(0.597) = 0.535 rad,
                            // about 30.6 degrees, and Hypotenuse = 61.1.
                            h1 = Height / 3.0f;
                            v1 = 0.65f * Width - 0.3f * Width;
                            ang1 = Math.Tanh(h1 / v1);
                            ang2 = ang1 * 180 / Math.PI;
                            Hypotenuse = Math.Sqrt(h1 * h1 + v1 * v1);
                            // Both gradient colors are equal, so the fill is solid; creating the
                            // brush before or after Inflate gives the same result.
                            BackgroundBrush = new LinearGradientBrush(rect,
                            Mode2Settings.BackColor, Mode2Settings.BackColor,
                            LinearGradientMode.Vertical);
                            rect.Inflate(-3, -3);
                            e.Graphics.FillRectangle(BackgroundBrush, rect);
                            // Here the NonAvail shape replaces the normal one instead of being
                            // drawn over it.
                            if (!_NonAvail)
                            {
                                DrawShape(e.Graphics, -(float)ang2, Mode2Settings.ForeColor, Mode2Settings.BackColor);
                            }
                            else
                            {
                                DrawShape(e.Graphics, 0, _NonAvailColor, _NonAvailColor);
                            }
                        }

                        break;
                    case Mode.Mode3:
                        {
                            h1 = Height / 3.0f;
                            v1 = 0.65f * Width - 0.3f * Width;
                            ang1 = Math.Tanh(h1 / v1);
                            // A zero angle draws the arm level with the stubs.
                            ang2 = 0;
                            Hypotenuse = Math.Sqrt(h1 * h1 + v1 * v1);
                            BackgroundBrush = new LinearGradientBrush(rect,
                            Mode3Settings.BackColor, Mode3Settings.BackColor,
                            LinearGradientMode.Vertical);
                            rect.Inflate(-3, -3);
                            e.Graphics.FillRectangle(BackgroundBrush, rect);
                            if (!_NonAvail)
                            {
                                DrawShape(e.Graphics, -(float)ang2, Mode3Settings.ForeColor, Mode3Settings.BackColor);
                            }
                            else
                            {
                                DrawShape(e.Graphics, 0, _NonAvailColor, _NonAvailColor);
                            }
                        }

                        break;
                    case Mode.Mode4:
                        {
                            h1 = Height / 3.0f;
                            v1 = 0.65f * Width - 0.3f * Width;
                            ang1 = Math.Tanh(h1 / v1);
                            ang2 = ang1 * 180 / Math.PI;
                            Hypotenuse = Math.Sqrt(h1 * h1 + v1 * v1);
                            BackgroundBrush = new LinearGradientBrush(rect,
                            Mode4Settings.BackColor, Mode4Settings.BackColor,
                            LinearGradientMode.Vertical);
                            rect.Inflate(-3, -3);
                            e.Graphics.FillRectangle(BackgroundBrush, rect);
                            DrawShape(e.Graphics, -(float)ang2, Mode4Settings.ForeColor, Mode4Settings.BackColor);
                            // The "?" uses the mode's ForeColor in 16 pt Arial at 60% of the
                            // height. Its x is centered using the width of Value in FontSettings,
                            // not the width of "?".
                            BackgroundBrush = new LinearGradientBrush(rect, Mode4Settings.ForeColor, Mode4Settings.ForeColor,
                                LinearGradientMode.Vertical);
                            Font fontq = new Font("Arial", 16);
                            e.Graphics.DrawString("?", fontq, BackgroundBrush, 0.5f * Width - e.Graphics.MeasureString(Value, FontSettings).Width / 2,
                                0.6f * Height);

                            if (_NonAvail)
                            {
                                DrawShape(e.Graphics, 0, _NonAvailColor, _NonAvailColor);
                            }
                        }

                        break;
                    // Unreachable for the four defined modes; only the border would be drawn.
                    default:


                            break;
                            
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message +"\t" +ex.StackTrace);
            }

        }
        /// <summary>
        /// Draws in ForeColor a left stub from 0.1W to 0.3W, an arm pivoting at its right end, a
        /// right stub from 0.65W to 0.88W, and an X centered at 0.65W. BackColor is not used.
        /// </summary>
        private void DrawShape(Graphics g, float Angle, Color ForeColor, Color BackColor)
        {
            try
            {
                Brush BackgroundBrush = new SolidBrush(ForeColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                RectangleF rect1 = new RectangleF(0.1f * Width, 0.45f * Height ,
                    0.2f * Width, 0.05f * Height);
                g.FillRectangle(BackgroundBrush, rect1);
                // The pivot is the bottom-right corner of the left stub, at (0.3W, 0.5H); for
                // 150x94 that is (45, 47).
                g.TranslateTransform(0.3f * Width, 0.45f * Height + 0.05f * Height );
                g.RotateTransform(Angle);
                // The rectangle's bottom-left corner sits on the pivot, so negative angles lift
                // the arm upward. Its length is Hypotenuse plus 0.04W, e.g. 61.1 + 6 = 67.1 in
                // Mode2 at 150 wide.
                rect1 = new RectangleF(0, -0.05f * Height, (float)Hypotenuse + 0.12f * Width / 3,
                    0.05f * Height);
                g.FillRectangle(BackgroundBrush, rect1);
                // Clears the whole transform so the following rectangles use control coordinates
                // again.
                g.ResetTransform();
                rect1 = new RectangleF(0.65f * Width, 0.45f * Height ,
                    0.23f * Width, 0.05f * Height);
                g.FillRectangle(BackgroundBrush, rect1);
                // The center is at mid-height of the right stub; the two bars, each centered on
                // the origin and turned +45 and -45 degrees, form the X.
                g.TranslateTransform(0.65f*Width, 0.45f * Height + (float)(0.05 * Height) / 2 );
                g.RotateTransform(45);
                rect1 = new RectangleF((float)-0.12 * Width / 2, (float)-0.05 * Height / 2, 0.12f * Width, 0.05f * Height);
                g.FillRectangle(BackgroundBrush, rect1);
                g.ResetTransform();
                g.TranslateTransform(0.65f * Width, 0.45f * Height + (float)(0.05 * Height) / 2);
                g.RotateTransform(-45);
                rect1 = new RectangleF((float)-0.12 * Width / 2, (float)-0.05 * Height / 2, 0.12f * Width, 0.05f * Height);
                g.FillRectangle(BackgroundBrush, rect1);
                g.ResetTransform();
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                if (ShowValue)
                {
                    // The text is centered horizontally at 60% of the height, in the same brush as
                    // the shape.
                    g.DrawString(Value, FontSettings, BackgroundBrush, 0.5f * Width - g.MeasureString(Value, FontSettings).Width / 2,
                    0.6f * Height);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The timer is disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                valueTimer.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the designer default size of 150x94, which the worked numbers above use.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();





            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CircuitBreaker1";
            this.Size = new System.Drawing.Size(150, 94);
            this.ResumeLayout(false);

        }


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The values 0 to 3 line up with mode1 to mode4; Mode1 is the default.
        /// </summary>
        private enum Mode
        {
            Mode1 = 0,
            Mode2 = 1,
            Mode3 = 2,
            Mode4 = 3,
        }
    }
}
