/*
 * Draws a circuit-breaker symbol (two bars, two end rings and an arch) over a framed background
 * whose colours follow one of four modes, and greys the symbol when no value arrives in time.
 * Assigning Value clears the grey state, restarts the timer if it runs, and picks the first mode
 * whose PossibleValues list holds the exact string. The Paint handler then fills the background
 * with that mode's BackColor and calls DrawShape with its ForeColor. A System.Timers.Timer is
 * wired by setTimerSettings from the constructor and armed by TimerValue or TimerEnable; each
 * elapse sets NonAvail, so the next paint uses NonAvailColor. Most setters call Invalidate, so
 * drawing happens only inside the paint pass.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Data.OleDb;
using System.Media;
using System.Threading;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;

#endregion

namespace Obsaro
{
    public class CircuitBreaker2 : UserControl
    {
        // Fields
        private IContainer components;
        /// <summary>
        /// Font for the value text, created in the constructor as Arial 8 and replaceable through
        /// FontSettings.
        /// </summary>
        private Font font;
        private Border3DSide style = Border3DSide.Bottom;
        /// <summary>
        /// Backing field of BorderStyle3D, the style passed to ControlPaint.DrawBorder3D when
        /// painting.
        /// </summary>
        private Border3DStyle side = Border3DStyle.Raised;
        /// <summary>
        /// Mode chosen by the last matching Value; it starts as Mode1, the enum's zero value, which
        /// also matches the initial "0" text.
        /// </summary>
        private Mode DrawingMode;
        /// <summary>
        /// True once the timer has elapsed without a new Value; it makes the symbol and text use
        /// NonAvailColor instead of the mode's ForeColor.
        /// </summary>
        private bool _NonAvail;
        private Color _NonAvailColor = Color.Gray;
        /// <summary>
        /// Per-mode match lists and colours, filled in the constructor; Value searches them in
        /// order from mode1 to mode4.
        /// </summary>
        private ModeSettings mode1;
        private ModeSettings mode2;
        private ModeSettings mode3;
        private ModeSettings mode4;
        /// <summary>
        /// Raw text last assigned to Value, drawn under the symbol when ShowValue is set; it is
        /// stored even when no mode matches.
        /// </summary>
        private string strvalue = "0";
        private bool isValueVisible;
        /// <summary>
        /// Watchdog timer with its Interval in milliseconds; it stays disabled until TimerValue or
        /// TimerEnable turns it on.
        /// </summary>
        private System.Timers.Timer valueTimer = new System.Timers.Timer();
        /// <summary>
        /// Last interval given to TimerValue; the timer's own Interval changes only when that
        /// setter runs, so this starting 1 is not applied at construction.
        /// </summary>
        private int _timerValue = 1;

        /// <summary>
        /// Enum to help in setting circuitbreaker modes
        /// </summary>
        private enum Mode
        {
            Mode1,Mode2,Mode3,Mode4
        }

        /// <summary>
        /// Initializes base setting for the circuit breaker
        /// </summary>
        public CircuitBreaker2()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer sends every frame
            // through the Paint handler into an off-screen buffer, so the frequent Invalidate
            // calls do not flicker.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            this.font = new Font("Arial", 8);
            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);
            mode3 = new ModeSettings(this);
            mode4 = new ModeSettings(this);
            // Matching in Value uses exact, case-sensitive string equality, so every accepted
            // spelling, such as both "false" and "False", must be listed; a string placed in two
            // lists goes to the earlier mode.
            mode1.PossibleValues = new string[] { "0", "00", "0 (00)", "0(00)", "00(0)", "false", "False" };
            mode1.BackColor = Color.LightGray;
            mode1.ForeColor = Color.Black;
            mode2.PossibleValues = new string[] { "1", "01", "1 (01)", "1(01)", "01(1)", "true", "True"};
            mode2.BackColor = Color.LightGreen;
            mode2.ForeColor = Color.DarkGreen;
            mode3.PossibleValues = new string[] { "2", "02", "2 (10)", "2(10)", "10(2)" };
            mode3.BackColor = Color.Red;
            mode3.ForeColor = Color.DarkRed;
            mode4.PossibleValues = new string[] { "3", "03", "3 (11)", "3(11)", "11(3)" };
            mode4.BackColor = Color.Yellow;
            mode4.ForeColor = Color.Black;
            // The control subscribes to its own Paint event. ResizeRedraw repaints on any size
            // change, which matters because DrawShape scales all of its geometry from Width and
            // Height.
            this.Paint += new PaintEventHandler(CircuitBreaker2_Paint);
            this.ResizeRedraw = true;

            // Subscribes the Elapsed handler; the timer stays off until TimerValue or TimerEnable
            // is set.
            setTimerSettings();
        }

        #region Public Properties

        public Border3DSide BorderSide
        {
            get { return style; }
            set { style = value; this.Invalidate(); this.Invalidate(); }
        }

        public Font FontSettings
        {
            get { return font; }
            set { font = value; this.Invalidate(); }
        }

        public Border3DStyle BorderStyle3D
        {
            get { return side; }
            set { side = value; this.Invalidate(); }
        }

        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            // Takes effect only while NonAvail is true, and then only for the symbol and its text;
            // the background keeps the mode's BackColor.
            set { _NonAvailColor = value; this.Invalidate(); }
        }

        public bool NonAvail
        {
            get { return _NonAvail; }
            // Set by the timer and cleared by Value and TimerValue; assigning it directly forces
            // or lifts the grey state until the next of those runs.
            set { _NonAvail = value; this.Invalidate(); }
        }

        public bool TimerEnable
        {
            get { return valueTimer.Enabled; }
            set
            {
                // Enabling starts the countdown with the timer's current Interval. Disabling stops
                // it without clearing NonAvail, so a greyed symbol stays grey until the next
                // Value.
                valueTimer.Enabled = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets settings for first mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode1Settings
        {
            // DesignerSerializationVisibility.Content makes the designer write out the settings
            // object's own properties. An object assigned through the setter is used at the next
            // paint or Value match, because the setter does not invalidate.
            get { return this.mode1; }
            set { this.mode1 = value; }
        }

        /// <summary>
        /// Sets settings for second mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode2Settings
        {
            get { return this.mode2; }
            set { this.mode2 = value; }
        }

        /// <summary>
        /// Sets values for third mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode3Settings
        {
            get { return this.mode3; }
            set { this.mode3 = value; }
        }

        /// <summary>
        /// Sets values for the fourth mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode4Settings
        {
            get { return this.mode4; }
            set { this.mode4 = value; }
        }

        public bool ShowValue
        {
            get { return isValueVisible; }
            // The text is drawn inside DrawShape, so it also turns grey while NonAvail is set.
            set { isValueVisible = value; Invalidate(); }
        }

        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                // Arms the watchdog: the interval in milliseconds is applied, the grey state is
                // cleared and the timer started. System.Timers.Timer throws ArgumentException for
                // an interval of zero or less, after _timerValue has already been stored.
                _timerValue = value;
                valueTimer.Interval = _timerValue;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                this.Invalidate(); 
            }
        }

        public void setTimerSettings()
        {
            // Each call subscribes OnTimerEvent again, so a second call would run it twice per
            // elapse; the constructor already makes the one call.
            valueTimer.Enabled = false;
            // With the control as SynchronizingObject, Elapsed is marshalled to the UI thread, so
            // OnTimerEvent can set NonAvail and invalidate directly.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
        }

        private void OnTimerEvent(object source, EventArgs e)
        {
            // AutoReset is left at its default, so this repeats every interval while no Value
            // arrives; setting NonAvail when it is already true just repaints.
            NonAvail = true;
            reDraw();
        }

        private void reDraw()
        {
            Invalidate();
        }

        public string Value
        {
            get { return strvalue; } 
            set 
            {
                // Clearing NonAvail also invalidates, so the control repaints even when the new
                // text matches no mode.
                NonAvail = false;
                // Stop followed by Start restarts the countdown, so the symbol greys only a full
                // interval after the most recent value; a stopped timer stays stopped.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                // The text is stored before matching, so an unmatched value is still shown by
                // ShowValue while DrawingMode keeps the previous mode's colours. With the default
                // lists, "1(01)" matches mode 2 and paints green, while "5" matches nothing and
                // keeps the last mode.
                strvalue = value;
                // Null or empty lists are skipped. The first list, in order from mode 1 to mode 4,
                // that holds an equal string decides the mode and ends the search.
                if (Mode1Settings.PossibleValues != null && Mode1Settings.PossibleValues.Length > 0)
                {
                    for (int i = 0; i < Mode1Settings.PossibleValues.Length; i++)
                    {
                        if (Mode1Settings.PossibleValues[i] == value)
                        {
                            this.DrawingMode = Mode.Mode1;
                            Invalidate();
                            return;
                        }
                    }
                }
                if (Mode2Settings.PossibleValues != null && Mode2Settings.PossibleValues.Length > 0)
                {
                    for (int i = 0; i < Mode2Settings.PossibleValues.Length; i++)
                    {
                        if (Mode2Settings.PossibleValues[i] == value)
                        {
                            this.DrawingMode = Mode.Mode2;
                            Invalidate();
                            return;
                        }
                    }
                }
                if (Mode3Settings.PossibleValues != null && Mode3Settings.PossibleValues.Length > 0)
                {
                    for (int i = 0; i < Mode3Settings.PossibleValues.Length; i++)
                    {
                        if (Mode3Settings.PossibleValues[i] == value)
                        {
                            this.DrawingMode = Mode.Mode3;
                            Invalidate();
                            return;
                        }
                    }
                }
                if (Mode4Settings.PossibleValues != null && Mode4Settings.PossibleValues.Length > 0)
                {
                    for (int i = 0; i < Mode4Settings.PossibleValues.Length; i++)
                    {
                        if (Mode4Settings.PossibleValues[i] == value)
                        {
                            this.DrawingMode = Mode.Mode4;
                            Invalidate();
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Designs the bounding rectangle of circuit breaker.
        /// </summary>
        private void CircuitBreaker2_Paint(object sender, PaintEventArgs e)
        {
            // Exceptions raised while painting are caught and logged so they do not escape the
            // paint pass.
            try
            {
                // The frame starts 5 px from the top and ends 3 px above the bottom; at the
                // default 150 by 81 size it is (1, 5, 148, 73).
                Rectangle rect = new Rectangle(1, 5, this.Width - 2, this.Height - 8);
                ControlPaint.DrawBorder3D(e.Graphics, rect,
                    this.BorderStyle3D);

                // Every case builds this brush with the same mode BackColor as both start and end
                // colour, so the fill is solid whichever rectangle the brush is built on.
                LinearGradientBrush drawBrush;

                switch (this.DrawingMode)
                {
                    case Mode.Mode1:
                        drawBrush = new LinearGradientBrush(rect,
                        Mode1Settings.BackColor,
                        Mode1Settings.BackColor,
                        LinearGradientMode.Vertical);
                        // Shrinks the fill by 3 px on each side so it sits inside the 3D border;
                        // at the default size (1, 5, 148, 73) becomes (4, 8, 142, 67).
                        rect.Inflate(-3, -3);
                        e.Graphics.FillRectangle(drawBrush, rect);
                        // When unavailable, NonAvailColor is passed for both colours, so the bars,
                        // rings, arch and value text are all drawn in that one colour.
                        if (!_NonAvail)
                        {
                            this.DrawShape(e.Graphics, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, this._NonAvailColor, this._NonAvailColor);
                        }
                        break;
                    case Mode.Mode2:
                        drawBrush = new LinearGradientBrush(rect,
                        Mode2Settings.BackColor,
                        Mode2Settings.BackColor,
                        LinearGradientMode.Vertical);
                        rect.Inflate(-3, -3);
                        e.Graphics.FillRectangle(drawBrush, rect);
                        if (!_NonAvail)
                        {
                            this.DrawShape(e.Graphics, Mode2Settings.ForeColor, Mode2Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, this._NonAvailColor, this._NonAvailColor);
                        }
                        break;
                    case Mode.Mode3:
                        rect.Inflate(-3, -3);
                        drawBrush = new LinearGradientBrush(rect,
                        Mode3Settings.BackColor,
                        Mode3Settings.BackColor,
                        LinearGradientMode.Vertical);
                        e.Graphics.FillRectangle(drawBrush, rect);
                        if (!_NonAvail)
                        {
                            this.DrawShape(e.Graphics, Mode3Settings.ForeColor, Mode3Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, this._NonAvailColor, this._NonAvailColor);
                        }
                        break;
                    case Mode.Mode4:
                        rect.Inflate(-3, -3);
                        drawBrush = new LinearGradientBrush(rect,
                        Mode4Settings.BackColor,
                        Mode4Settings.BackColor,
                        LinearGradientMode.Vertical);
                        e.Graphics.FillRectangle(drawBrush, rect);
                        if (!_NonAvail)
                        {
                            this.DrawShape(e.Graphics, Mode4Settings.ForeColor, Mode4Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, this._NonAvailColor, this._NonAvailColor);
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                // The message and stack trace go to LogUtils separated by a tab; the control stays
                // partly painted for that pass.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        #endregion

        #region Draw Shape

        /// <summary>
        /// Draws the circuit breaker shape.
        /// </summary>
        /// <param name="g">The graphics object to draw.</param>
        /// <param name="ForeColor">The forecolor.</param>
        /// <param name="BackColor">The backcolor.</param>
        private void DrawShape(Graphics g, Color ForeColor, Color BackColor)
        {
            try
            {
                // Brush for the bars and the value text; the rings and the arch use pens of the
                // same colour.
                Brush stringBrush = new SolidBrush(ForeColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // All geometry scales from the control size, not from the inner frame. The left
                // bar spans x 0.1W to 0.3W at 0.48H and is 0.05H tall: (15, 38.88, 30, 4.05) at
                // 150 by 81.
                RectangleF rect1 = new RectangleF(0.1f*Width, 0.48f * Height,
                    0.2f * Width, 0.05f * Height);
                g.FillRectangle(stringBrush, rect1);
                // The right bar mirrors the left one at x = W - 0.3W, so at width 150 it starts at
                // 105 and ends 15 px from the right edge.
                RectangleF rect2 = new RectangleF(Width - 0.2f * Width - 0.1f * Width, 0.48f* Height, 
                                        0.2f * Width, 0.05f * Height);
                g.FillRectangle(stringBrush, rect2);
                // Ring at the inner end of the left bar, with diameter 0.08H and raised by 0.02H;
                // at 150 by 81 it is (45, 37.26, 6.48, 6.48).
                RectangleF rect3 = new RectangleF(0.1f * Width + 0.2f * Width,
                    0.48f * Height - 0.04f * Height / 2, 0.04f * Height * 2, 0.04f * Height * 2);
                g.DrawEllipse(new Pen(ForeColor, 0.05f*Height), rect3);
                // The right ring ends where the right bar starts, at x = 0.7W - 0.08H, which is
                // 98.52 at 150 by 81.
                RectangleF rect4 = new RectangleF(Width - 0.2f * Width - 0.1f * Width - 0.04f * Height * 2,
                    0.48f*Height - 0.04f * Height / 2, 0.04f*Height*2, 0.04f*Height*2);
                g.DrawEllipse(new Pen(ForeColor, 0.05f*Height), rect4);
                // The arch box spans between the ring centres: x = 0.3W + 0.04H, width W - 0.6W -
                // 0.08H, top 0.15H, height 0.46H. At 150 by 81 that is (48.24, 12.15, 53.52,
                // 37.26).
                RectangleF rect5 = new RectangleF(0.1f * Width + 0.2f * Width + 0.04f * Height,
                    0.15f * Height, Width - (0.1f * Width + 0.2f * Width) * 2 - 0.04f * Height * 2,
                    0.46f * Height);
                // A start of -180 with a sweep of 180 traces the upper half of that ellipse from
                // its left point to its right point; the arch ends sit at 0.38H, just above the
                // rings.
                g.DrawArc(new Pen(ForeColor, 0.05f*Height), rect5, -180, 180);
                // The text is centred on 0.5W by subtracting half its measured width, and placed
                // at 0.6H, below the bars.
                if (ShowValue)
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.DrawString(Value, FontSettings, stringBrush, 0.5f*Width - g.MeasureString(Value, FontSettings).Width / 2,
                        0.6f*Height);
                }
            }
            catch (Exception exp)
            {
                // Drawing failures are logged here, so they never reach the Paint handler's own
                // catch.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposing the timer stops further elapses once the control is disposed.
            if (disposing)
            {
                valueTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CircuitBreaker2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CircuitBreaker2";
            this.Size = new System.Drawing.Size(150, 81);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
