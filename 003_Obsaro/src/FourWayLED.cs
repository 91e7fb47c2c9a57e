/*
 * Draws a row of four round LEDs over a framed coloured background and lights the one chosen by
 * Value: "0" to "3" select the first to fourth LED, and any other string lights the first. The
 * Paint handler fills the background with LEDBackColor and passes DrawShape either the active and
 * inactive colours or NonAvailColor in all four slots. Assigning Value clears the grey state and
 * restarts the watchdog timer if it runs. The timer is armed by TimerValue or TimerEnable and
 * raises Elapsed on a thread-pool thread, so OnTimerEvent re-posts itself to the UI thread before
 * setting NonAvail. Most setters call Invalidate, so drawing happens only in the paint pass.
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
    public class FourWayLED : UserControl
    {
        
        // Fields
        private IContainer components;
        /// <summary>
        /// Font for the value text; it starts as the same object as createdFont.
        /// </summary>
        private Font font;
        /// <summary>
        /// Angle in degrees for the unlit LEDs' linear gradient; 90 runs from InactiveColor1 at the
        /// top to InactiveColor2 at the bottom.
        /// </summary>
        private int gradientAngle = 90;
        private Border3DSide style = Border3DSide.Bottom;
        private Border3DStyle side = Border3DStyle.Raised;
        /// <summary>
        /// Colour of the value text under the lit LED; it is used even while NonAvail greys the
        /// LEDs.
        /// </summary>
        private Color valueColor = Color.Red;
        /// <summary>
        /// Start and end colours of the unlit LEDs' linear gradient.
        /// </summary>
        private Color inactiveColor1 = Color.WhiteSmoke;
        /// <summary>
        /// Centre colour of the lit LED's radial fill; activeColor2 is its rim colour and,
        /// darkened, its outline colour.
        /// </summary>
        private Color activeColor1 = Color.WhiteSmoke;
        private Color inactiveColor2 = Color.Yellow;
        private Color activeColor2 = Color.Green;
        private bool _NonAvail;
        private Color _NonAvailColor = Color.Gray;
        /// <summary>
        /// Background inside the frame, set through LEDBackColor.
        /// </summary>
        private Color backColor = Color.Blue;
        /// <summary>
        /// Text of the current value; only the exact strings "0" to "3" choose a position.
        /// </summary>
        private string strvalue = "0";
        private bool isValueVisible;
        /// <summary>
        /// Watchdog timer. It has no SynchronizingObject, so Elapsed runs off the UI thread, and
        /// OnTimerEvent handles that.
        /// </summary>
        private System.Timers.Timer valueTimer = new System.Timers.Timer();
        /// <summary>
        /// Keeps the font the constructor created, so Dispose frees that one even after
        /// FontSettings has been replaced; a font assigned from outside is not disposed here.
        /// </summary>
        private Font createdFont;
        /// <summary>
        /// Last interval given to TimerValue; it is not applied to the timer until that setter
        /// runs.
        /// </summary>
        private int _timerValue = 1;

        public FourWayLED()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // Both fields point to the same new Font.
            this.font = this.createdFont = new Font("Arial", 8);
            this.Paint += new PaintEventHandler(FourWayLED_Paint);
            // ResizeRedraw repaints on every resize, because LED size and spacing are fractions of
            // Width.
            this.ResizeRedraw = true;
            // Subscribes the Elapsed handler; the timer stays disabled until TimerValue or
            // TimerEnable is set.
            setTimerSettings();
        }

        #region Public Properties

        public int GradientAngle
        {
            get { return gradientAngle; }
            // Applies only to unlit LEDs; the lit one uses a radial path gradient.
            set { this.gradientAngle = value; this.Invalidate(); }
        }

        public Border3DSide BorderSide
        {
            get { return style; }
            set { style = value; this.Invalidate(); }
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

        public Color ValueColor
        {
            get { return valueColor; }
            set { valueColor = value; this.Invalidate(); }
        }

        public Color InactiveColor1
        {
            get { return inactiveColor1; }
            set { inactiveColor1 = value; this.Invalidate(); }
        }

        public Color ActiveColor1
        {
            get { return activeColor1; }
            set { activeColor1 = value; this.Invalidate(); }
        }

        public Color InactiveColor2
        {
            get { return inactiveColor2; }
            set { inactiveColor2 = value; this.Invalidate(); }
        }

        public Color ActiveColor2
        {
            get { return activeColor2; }
            set { activeColor2 = value; this.Invalidate(); }
        }

        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            // While NonAvail is set, this colour replaces all four LED colours, so the lit LED
            // differs only by its darker outline.
            set { _NonAvailColor = value; this.Invalidate(); }
        }

        public bool TimerEnable
        {
            get { return valueTimer.Enabled; }
            set
            {
                // Enabling starts the countdown with the timer's current Interval. Disabling
                // leaves NonAvail as it is, so grey LEDs stay grey until the next Value.
                valueTimer.Enabled = value;
                this.Invalidate();
            }
        }

        public bool NonAvail
        {
            get { return _NonAvail; }
            // Set by the timer and cleared by Value and TimerValue; assigning it directly forces
            // or lifts the grey state until the next of those runs.
            set { _NonAvail = value; this.Invalidate(); }
        }

        public bool ShowValue
        {
            get { return isValueVisible; }
            // The value text is drawn only under the lit LED, centred on it.
            set { isValueVisible = value; Invalidate(); }
        }

        public Color LEDBackColor
        {
            get { return backColor; }
            set { backColor = value; this.Invalidate(); }
        }

        public string Value 
        {
            get { return strvalue; }
            set 
            {
                // A new value clears the grey-out and restarts the timer, so the row greys again
                // only a full interval after the last value.
                NonAvail = false;
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                // Any string is accepted. Strings other than "0" to "3" repaint with the first LED
                // lit and the text shown under it.
                strvalue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Each call adds another Elapsed subscription, so a second call would run OnTimerEvent
        /// twice per elapse; the constructor already makes the one call.
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
        }

        private void OnTimerEvent(object source, EventArgs e)
        {
            // Elapsed arrives on a thread-pool thread, so the handler re-posts itself with
            // BeginInvoke and returns. The posted call then runs on the UI thread, sees
            // InvokeRequired as false and sets NonAvail.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnTimerEvent), source, e);
                return;
            }
            // AutoReset is left at its default, so this repeats every interval while no Value
            // arrives.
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

        #endregion

        #region Events

        /// <summary>
        /// Draws the background and border of the LED row.
        /// </summary>
        private void FourWayLED_Paint(object sender, PaintEventArgs e)
        {
            // The frame is inset 1 px on every side; at the default 150 by 49 size it is (1, 1,
            // 148, 47).
            Rectangle rect = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
            ControlPaint.DrawBorder3D(e.Graphics, rect,
                   this.BorderStyle3D);

            // Equal start and end colours make this a solid fill.
            LinearGradientBrush drawBrush = new LinearGradientBrush(rect,
                this.LEDBackColor, this.LEDBackColor, LinearGradientMode.Vertical);
            // Shrinks the fill by 3 px on each side so it stays inside the 3D border: (4, 4, 142,
            // 41) at the default size.
            rect.Inflate(-3, -3);
            e.Graphics.FillRectangle(drawBrush, rect);
            if (!_NonAvail)
            {
                DrawShape(e.Graphics, this.ActiveColor1,
                    this.ActiveColor2, this.InactiveColor1, this.InactiveColor2);
            }
            else
            {
                DrawShape(e.Graphics, this._NonAvailColor,
                    this._NonAvailColor, this._NonAvailColor, this._NonAvailColor);
            }
        }

        #endregion

        #region Draw Shape

        /// <summary>
        /// Draws the LED
        /// </summary>
        /// <param name="g">The graphics object to draw</param>
        /// <param name="ActiveColor1">The center color of the active LED</param>
        /// <param name="ActiveColor2">The surround color of the active LED</param>
        /// <param name="InactiveColor1">The start color of an inactive LED</param>
        /// <param name="InactiveColor2">The end color of an inactive LED</param>
        private void DrawShape(Graphics g, Color ActiveColor1, Color ActiveColor2, Color InactiveColor1, Color InactiveColor2)
        {
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // First LED box: x = 0.12W, diameter W/4 - 0.1W = 0.15W, top = Height/2 in integer
                // division minus 0.06W. At 150 by 49, Height/2 is 24 and the top is 24 - 9 = 15,
                // giving (18, 15, 22.5, 22.5).
                RectangleF rect = new RectangleF(0.12f * this.Width, (float)(this.Height / 2 - 0.12 * this.Width / 2), this.Width / 4f - this.Width * 0.1f, this.Width / 4f - this.Width * 0.1f);
                LinearGradientBrush drawBrush = null;
                SolidBrush stringBrush;
                stringBrush = new SolidBrush(this.ValueColor);
                // The switch compares exact strings, so values such as " 1" or "01" fall to the
                // default branch and light the first LED.
                switch (Value)
                {
                    // Lit LED: a path gradient fades from ActiveColor1 at the centre to
                    // ActiveColor2 at the rim, then a 2 px outline in darkened ActiveColor2 is
                    // drawn.
                    case "0":
						/// Draw the active FourWayLED 
						GraphicsPath path=new GraphicsPath() ;
						path.AddEllipse(rect);
						PathGradientBrush pathDrawBrush=new PathGradientBrush(path);
						pathDrawBrush.CenterColor=  ActiveColor1;
						pathDrawBrush.SurroundColors=new Color[]{ActiveColor2};
						g.FillPath(pathDrawBrush,path);
						RectangleF rect1=rect;
                        g.DrawEllipse(new Pen(ControlPaint.Dark(ActiveColor2), 2), rect1);
                        if (ShowValue)
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            // The text is centred under the lit LED, with its left edge at the LED
                            // centre minus half the measured width and its top 1 px below the LED.
                            // For the first LED at default size the centre is 29.25 and the top
                            // 38.5.
                            g.DrawString(Value, this.FontSettings, stringBrush, rect.X + rect.Width / 2 - g.MeasureString(Value, this.FontSettings).Width / 2, rect.Top + rect.Height + 1);
                        }

						// Each step moves right by W/4 - 0.1W + 0.05W = 0.2W, so the four boxes
						// start at 0.12W, 0.32W, 0.52W and 0.72W (18, 48, 78 and 108 at width
						// 150), leaving a 0.05W gap between LEDs.
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						// Unlit LEDs get a linear gradient at GradientAngle and no outline.
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
                    break;
                    // Cases "1" to "3" draw unlit LEDs up to the chosen slot, the lit one in that
                    // slot, then unlit ones after it, so exactly one LED is lit and the text
                    // follows it.
                    case "1":
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        // Set to draw shape without border
                        g.FillEllipse(drawBrush, rect);

                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						/// Draw the active FourWayLED 
						path=new GraphicsPath() ;
						path.AddEllipse(rect);
						pathDrawBrush=new PathGradientBrush(path);
						pathDrawBrush.CenterColor=  ActiveColor1;
						pathDrawBrush.SurroundColors=new Color[]{ActiveColor2};
						g.FillPath(pathDrawBrush,path);
						rect1=rect;
                        g.DrawEllipse(new Pen(ControlPaint.Dark(ActiveColor2), 2), rect1);

                        if (ShowValue)
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            g.DrawString(Value, this.FontSettings, stringBrush, rect.X + rect.Width / 2 - g.MeasureString(Value, this.FontSettings).Width / 2, rect.Top + rect.Height + 1);
                        }

                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        g.FillEllipse(drawBrush, rect);
                    
                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        g.FillEllipse(drawBrush, rect);
                        
                    break;
                    case "2":
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        // Set to draw shape without border
                        g.FillEllipse(drawBrush, rect);
                        
                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        g.FillEllipse(drawBrush, rect);

						/// Draw the active FourWayLED 
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						path=new GraphicsPath() ;
						path.AddEllipse(rect);
						pathDrawBrush=new PathGradientBrush(path);
						pathDrawBrush.CenterColor=  ActiveColor1;
						pathDrawBrush.SurroundColors=new Color[]{ActiveColor2};
						g.FillPath(pathDrawBrush,path);
						rect1=rect;
                        g.DrawEllipse(new Pen(ControlPaint.Dark(ActiveColor2), 2), rect1);
                        if (ShowValue)
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            g.DrawString(Value, this.FontSettings, stringBrush, rect.X + rect.Width / 2 - g.MeasureString(Value, this.FontSettings).Width / 2, rect.Top + rect.Height + 1);
                        }

                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
					    drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
					    g.FillEllipse(drawBrush, rect);
                        
                    break;
                    case "3":
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        // Set to draw shape without border
                        g.FillEllipse(drawBrush, rect);
                        
                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        g.FillEllipse(drawBrush, rect);
                        
                        rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
                        drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
                        g.FillEllipse(drawBrush, rect);
						/// Draw the active FourWayLED 
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						path=new GraphicsPath() ;
						path.AddEllipse(rect);
						pathDrawBrush=new PathGradientBrush(path);
						pathDrawBrush.CenterColor=  ActiveColor1;
						pathDrawBrush.SurroundColors=new Color[]{ActiveColor2};
						g.FillPath(pathDrawBrush,path);
						rect1=rect;
                        g.DrawEllipse(new Pen(ControlPaint.Dark(ActiveColor2), 2), rect1);
                        if (ShowValue)
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            g.DrawString(Value, this.FontSettings, stringBrush, rect.X + rect.Width / 2 - g.MeasureString(Value, this.FontSettings).Width / 2, rect.Top + rect.Height + 1);
                        }
                    break;
                    // Any other value, including null, draws the same picture as "0".
                    default:
                        /// Draw the active FourWayLED 
						drawBrush = new LinearGradientBrush(rect, ActiveColor1, ActiveColor2, this.GradientAngle);
						path=new GraphicsPath() ;
						path.AddEllipse(rect);
						pathDrawBrush=new PathGradientBrush(path);
						pathDrawBrush.CenterColor=  ActiveColor1;
						pathDrawBrush.SurroundColors=new Color[]{ActiveColor2};
						g.FillPath(pathDrawBrush,path);
						rect1=rect;
                        g.DrawEllipse(new Pen(ControlPaint.Dark(ActiveColor2), 2), rect1);
                        if (ShowValue)
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            g.DrawString(Value, this.FontSettings, stringBrush, rect.X + rect.Width / 2 - g.MeasureString(Value, this.FontSettings).Width / 2, rect.Top + rect.Height + 1);
                        }

						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
						rect.X = rect.X + this.Width/4f - this.Width*0.1f + 0.05f*this.Width;
						drawBrush = new LinearGradientBrush(rect, InactiveColor1, InactiveColor2, this.GradientAngle);
						g.FillEllipse(drawBrush, rect);
                    break;
                }
            }
            catch (Exception exp)
            {
                // A failure part-way through leaves the LEDs drawn so far; the message and stack
                // trace go to LogUtils separated by a tab.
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
            if (disposing)
            {
                // Disposing the timer stops further elapses once the control is disposed.
                valueTimer.Dispose();
                createdFont.Dispose();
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
            // FourWayLED
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FourWayLED";
            this.Size = new System.Drawing.Size(150, 49);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
