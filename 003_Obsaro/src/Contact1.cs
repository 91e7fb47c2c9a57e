/*
 * Draws a contact symbol: a fill and 3D border, two horizontal stubs, a blade tilted between them,
 * and a dot, with an optional caption. The paint handler picks the tilt and colours from Value:
 * "1" draws a nearly flat blade in Mode2 colours, and anything else draws a steep blade in Mode1
 * colours. It stores the blade length in Hypotenuse before calling DrawShape, which reads it. A
 * timer started by TimerValue sets NonAvail when Value is not set again within the interval. While
 * NonAvail is set, the symbol is drawn in NonAvailColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;


namespace Obsaro
{
    public partial class Contact1 : UserControl
    {
        private Border3DSide style = Border3DSide.Bottom;
        private Border3DStyle side = Border3DStyle.Raised;

        private Font font;
        private ModeSettings mode1;
        private ModeSettings mode2;
        /// <summary>
        /// Replaces both the fore and the back colour of the symbol while _NonAvail is true.
        /// </summary>
        private Color _NonAvailColor = Color.Gray;
        private bool isValueVisible = false;
        private bool _NonAvail = false;
        /// <summary>
        /// Starts as "0", so a new control paints the steep blade in Mode1 colours.
        /// </summary>
        string strvalue = "0";

        /// <summary>
        /// Disabled until TimerValue or TimerEnable turns it on.
        /// </summary>
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        private int _timerValue = 1;

        /// <summary>
        /// Set by the paint handler just before each DrawShape call and used there as the blade
        /// length, so it must be computed first.
        /// </summary>
        double Hypotenuse;
        public Contact1()
        {
            InitializeComponent();
            // All drawing is done in the Paint handler on a double-buffered surface, which avoids
            // flicker on each Invalidate.
            this.SetStyle(ControlStyles.UserPaint |
                            ControlStyles.AllPaintingInWmPaint |
                            ControlStyles.OptimizedDoubleBuffer, true);

            font = new Font("Arial", 8.0F);
            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);
            mode1.PossibleValues = new String[] { "0", "00", "0 (00)", "0(00)", "00(0)" };
            mode1.BackColor = Color.LightGreen;
            mode1.ForeColor = Color.DarkGreen;

            mode2.PossibleValues = new String[] { "1", "01", "1 (01)", "1(01)", "01(1)" };
            mode2.BackColor = Color.Red;
            mode2.ForeColor = Color.DarkRed;

            this.Paint += new PaintEventHandler(ContactIndicator1_Paint);
            // All geometry is a fraction of Width and Height, so a resize must repaint the whole
            // control.
            this.ResizeRedraw = true;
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
                this.Invalidate();
                this.Invalidate();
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
                this.Invalidate();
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
                this.Invalidate();
            }
        }
        /// <summary>
        /// Content makes the designer write out the nested ModeSettings properties rather than
        /// replace the object.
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

        /// <summary>
        /// Turning the timer on here does not clear NonAvail or restart the countdown.
        /// </summary>
        public bool TimerEnable
        {
            get
            {
                return valueTimer.Enabled;
            }
            set
            {
                valueTimer.Enabled = value;
                this.Invalidate();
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

        public string Value
        {
            get
            {
                return strvalue;
            }
            set
            {
                // Any new value clears the non-available state and restarts the timer, so the
                // state comes back one interval after the last value.
                NonAvail = false;
                // Stop then Start resets the countdown. A disabled timer is left off.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                strvalue = value;
                Invalidate();
            }
        }


        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            // Elapsed is raised through this control, so OnTimerEvent runs on the UI thread and
            // may touch the control.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
        }

        /// <summary>
        /// The timer repeats (AutoReset defaults to true), so NonAvail is set one interval after
        /// Value or TimerValue last cleared it, and again every interval while no value comes.
        /// </summary>
        private void OnTimerEvent(object source, EventArgs e)
        {
            NonAvail = true;
            reDraw();
        }

        private void reDraw()
        {
            Invalidate();
        }

        public int TimerValue
        {
            get
            {
                return _timerValue;
            }
            set
            {
                // Interval is in milliseconds and must be positive, or the timer throws.
                // _timerValue is assigned before Interval.
                valueTimer.Interval = _timerValue = value;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
        }

        private void ContactIndicator1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                double Height1 = (float)Height / 3;
                // Width1 is 0.4 × Width: the gap between the end of the left stub (0.3W) and the
                // start of the right stub (0.7W).
                double Width1 = this.Width - ((float)0.2 * this.Width) - (0.1f * this.Width) - (0.3f * this.Width);

                // The height-to-gap ratio goes through Math.Tanh and is scaled by 180/π into
                // degrees for RotateTransform.
                double Tan1 = Math.Tanh(Height1 / Width1);
                double Angle = ((Tan1 * 180) / Math.PI);

                Hypotenuse = Math.Sqrt((Height1 * Height1) + (Width1 * Width1));

                Rectangle rectangle1 = new Rectangle(1, 5, (this.Width - 2), (this.Height - 8));
                ControlPaint.DrawBorder3D(e.Graphics, rectangle1, BorderStyle3D);

                // Only the exact strings "0" and "1" are matched. "00" or "" falls to the default
                // branch.
                switch (Value)
                {
                    case "0":
                        // With Width 100 and Height 60: Width1 = 40 and Height1 = 20. Tanh(0.5) ≈
                        // 0.462 gives about 26.5°, and Hypotenuse ≈ 44.7.
                        Height1 = (float)this.Height / 3;
                        Width1 = this.Width - ((float)0.2 * this.Width) - (0.1f * this.Width) - (0.3f * this.Width);

                        Tan1 = Math.Tanh(Height1 / Width1);
                        Angle = ((Tan1 * 180) / Math.PI);

                        Hypotenuse = Math.Sqrt((Height1 * Height1) + (Width1 * Width1));

                        // Equal start and end colours give a flat fill.
                        LinearGradientBrush linearGradientBrush1 = new LinearGradientBrush(rectangle1, Mode1Settings.BackColor, Mode1Settings.BackColor, LinearGradientMode.Vertical);
                        // Shrinks the fill by 3 pixels per side so it stays inside the 3D border.
                        rectangle1.Inflate(-3, -3);
                        e.Graphics.FillRectangle(linearGradientBrush1, rectangle1);

                        if (_NonAvail == false)
                        {
                            DrawShape(e.Graphics, (float)-Angle, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, (float)-Angle, _NonAvailColor, _NonAvailColor);
                        }
                        break;
                    case "1":
                        // A far smaller rise keeps the blade almost flat. With a 100×60 control,
                        // Height1 = 3 gives about 4.3° and Hypotenuse ≈ 40.1.
                        Height1 = 0.05f * this.Height;
                        Width1 = this.Width - ((float)0.2 * this.Width) - (0.1f * this.Width) - (0.3f * this.Width);

                        Tan1 = Math.Tanh(Height1 / Width1);
                        Angle = ((Tan1 * 180) / Math.PI);

                        Hypotenuse = Math.Sqrt((Height1 * Height1) + (Width1 * Width1));

                        LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rectangle1, Mode2Settings.BackColor, Mode2Settings.BackColor, LinearGradientMode.Vertical);

                        rectangle1.Inflate(-3, -3);
                        e.Graphics.FillRectangle(linearGradientBrush, rectangle1);

                        if (_NonAvail == false)
                            DrawShape(e.Graphics, (float)-Angle, Mode2Settings.ForeColor, Mode2Settings.BackColor);
                        else
                            DrawShape(e.Graphics, (float)-Angle, _NonAvailColor, _NonAvailColor);
                        break;
                    // Any unmatched value is drawn exactly like "0".
                    default:
                        Height1 = (float)this.Height / 3;
                        Width1 = this.Width - ((float)0.2 * this.Width) - (0.1f * this.Width) - (0.3f * this.Width);

                        Tan1 = Math.Tanh(Height1 / Width1);
                        Angle = ((Tan1 * 180) / Math.PI);

                        Hypotenuse = Math.Sqrt((Height1 * Height1) + (Width1 * Width1));

                        linearGradientBrush1 = new LinearGradientBrush(rectangle1, Mode1Settings.BackColor, Mode1Settings.BackColor, LinearGradientMode.Vertical);
                        rectangle1.Inflate(-3, -3);
                        e.Graphics.FillRectangle(linearGradientBrush1, rectangle1);

                        if (_NonAvail == false)
                        {
                            DrawShape(e.Graphics, (float)-Angle, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else
                        {
                            DrawShape(e.Graphics, (float)-Angle, _NonAvailColor, _NonAvailColor);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed paint leaves the control partly
                // drawn.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void DrawShape(Graphics g, float Angle, Color ForeColor, Color BackColor)
        {
            try
            {
                Brush tempBrush = new SolidBrush(ForeColor);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // The left stub runs from 0.1W to 0.3W, with its bottom edge at 0.5H.
                RectangleF temprect1 = new RectangleF(0.1f * this.Width, 0.45f * this.Height, 0.2f * this.Width, 0.05f * this.Height);
                g.FillRectangle(tempBrush, temprect1);

                // The pivot is the bottom-right corner of the left stub, at (0.3W, 0.5H).
                g.TranslateTransform(0.3f * this.Width, 0.45f * this.Height + 0.05f * this.Height);
                // The negative angle tilts the blade upward, because y grows downward.
                g.RotateTransform(Angle);

                // The rectangle lies above the rotated x-axis, so its lower edge starts at the
                // pivot and runs Hypotenuse long.
                RectangleF temprect = new RectangleF(0.0f, -0.05f * this.Height, (float)Hypotenuse, 0.05f * this.Height);
                g.FillRectangle(tempBrush, temprect);

                // Without this reset, the right stub and dot would be translated and rotated too.
                g.ResetTransform();

                // The right stub runs from 0.7W to 0.9W, level with the left one.
                RectangleF temprect2 = new RectangleF(this.Width - (0.2f * this.Width) - (0.1f * this.Width), 0.45f * this.Height, 0.2f * this.Width, 0.05f * this.Height);
                g.FillRectangle(tempBrush, temprect2);

                // The dot is a 0.1H circle just left of the right stub's start, vertically centred
                // on the stubs.
                RectangleF temprect3 = new RectangleF(this.Width - (0.2f * this.Width) - (0.1f * this.Width) - (0.04f * this.Height) * 2, 0.45f * this.Height - (0.05f * this.Height / 2), 0.05f * this.Height * 2, 0.05f * this.Height * 2);
                g.FillEllipse(tempBrush, temprect3);

                if (ShowValue == true)
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // The caption is centred horizontally by subtracting half its measured width,
                    // and drawn at 0.6H in the blade colour.
                    g.DrawString(Value, FontSettings, tempBrush, 0.5f * this.Width - g.MeasureString(Value, FontSettings).Width / 2, 0.6f * this.Height);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
