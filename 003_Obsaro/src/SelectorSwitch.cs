/*
 * Draws a selector-switch symbol on a WinForms control: a lead line into a pivot circle, two or
 * three contact circles with labels, and an arrow from the pivot to whichever contact's set value
 * equals Value. Property setters store state and call Invalidate, and the Paint handler fills the
 * background and passes to DrawShape, which derives all geometry from the current Width and
 * Height. A System.Timers.Timer acts as a staleness check: once started through TimerValue, each
 * Elapsed sets NonAvail so the control paints in NonAvailColor, while each Value assignment clears
 * NonAvail and restarts the countdown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.ComponentModel;

namespace Obsaro
{ 
    public class SelectorSwitch : UserControl
    {
        /// <summary>
        /// TwoWay leaves out the middle contact, its stub line, its label and any arrow to it;
        /// ThreeWay draws all three contacts.
        /// </summary>
        public enum Switch
        {
            TwoWay,
            ThreeWay
        }
        private Border3DSide style = Border3DSide.Bottom;
        private Border3DStyle side = Border3DStyle.Raised;        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The timer is stopped and unhooked before it is disposed, so no further Elapsed work is
        /// queued to this control; the font held at that moment is disposed too, including one
        /// assigned through FontSettings.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                valueTimer.Stop();
                valueTimer.Elapsed -= new ElapsedEventHandler(OnTimerEvent);
                valueTimer.Dispose();
                if (font != null)
                {
                    font.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectorSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectorSwitch";
            this.Size = new System.Drawing.Size(150, 94);
            this.ResumeLayout(false);

        }
                
        private Color switchColor = Color.White;
        private Color backColor = Color.Blue;
        private Color _NonAvailColor = Color.Gray;  
        /// <summary>
        /// Compared by string equality with the three position values in DrawShape to pick the
        /// arrow direction; a value matching none of them draws no arrow.
        /// </summary>
        private string strvalue = "0";
        /// <summary>
        /// Only reaches valueTimer through the TimerValue setter.
        /// </summary>
        private int _timerValue = 1;
        private Font font;
        private System.Timers.Timer valueTimer = new System.Timers.Timer();
        private SelectorSwitch.Switch sType = Switch.ThreeWay;
        private Boolean isValueVisible;
        private Boolean _NonAvail = false;
        //positions
        private string position1Text = "Pos1";
        private string position2Text = "Pos2";
        private string position3Text = "Pos3";
        /// <summary>
        /// These defaults line up with strvalue's default "0", so a new control draws its arrow to
        /// position 1.
        /// </summary>
        private string position1Val = "0";
        private string position2Val = "1";
        private string position3Val = "2";

        public SelectorSwitch()
        {
            this.InitializeComponent();

            // Activates double buffering
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);            
            // Every coordinate in DrawShape scales with Width and Height, so a resize has to
            // repaint the whole control.
            ResizeRedraw = true;
            font = new Font("Arial", 8, FontStyle.Bold);
            this.Paint += new PaintEventHandler(SelectorSwitch_Paint);                        
            // Hooks Elapsed once; the timer stays off until TimerValue or TimerEnable turns it on.
            setTimerSettings();
        }

        public Border3DSide BorderSide
        {
            get
            {
                return this.style;
            }
            set
            {
                style = value;
                Invalidate();
                // Refresh Control
                Invalidate();
            }
        }
        public Font FontSettings
        {
            get
            {
                return this.font;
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
                return this.side;
            }
            set
            {
                side = value;
                Invalidate();
            }
        }

        public Color SwitchForeColor
        {
            get
            {
                return this.switchColor;
            }
            set
            {
                switchColor = value;
                Invalidate();
            }
        }

        public Boolean ShowValue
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

        public Color LEDBackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                backColor = value;
                Invalidate();
            }
        }

        public Color NonAvailColor
        {
            get
            {
                return this._NonAvailColor;
            }
            set
            {
                _NonAvailColor = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Enabling here starts the timer with whatever Interval it holds, which is the library
        /// default until TimerValue has been set.
        /// </summary>
        public Boolean TimerEnable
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

        public Boolean NonAvail
        {
            get{
                return this._NonAvail;
            }
            set
            {
                _NonAvail = value;
                Invalidate();
            }
        }
        /// <summary>
        /// SynchronizingObject = this makes Elapsed run on the control's UI thread, so OnTimerEvent
        /// can change properties and call Invalidate directly; each call adds another Elapsed
        /// subscription.
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);           
        }
        
        /// <summary>
        /// With AutoReset at its default this runs once per interval while enabled, marking the
        /// display stale each time.
        /// </summary>
        private void OnTimerEvent(object source, EventArgs e)
        {
            this.NonAvail = true;
            reDraw();
        }
              
        private void reDraw()
        {
            // Refresh Control
            this.Invalidate();
        }
        public int TimerValue
        {
            get
            {
                return this._timerValue;
            }
            set
            {
               // The chained assignment stores value in _timerValue first, then in Interval
               // (milliseconds); zero or less makes the Interval setter throw with _timerValue
               // already changed.
               valueTimer.Interval =  this._timerValue = value; 
                // Setting an interval also clears NonAvail and starts a fresh countdown, e.g.
                // TimerValue = 2000 greys the control out 2 s later unless Value is set before
                // then.
                this.NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
            
        }
        public string Value
        {
            get
            {
                return this.strvalue;
            }
            set
            {
                this.NonAvail = false;
                // Stop then Start restarts the countdown from zero, so the grey-out needs a full
                // interval with no new Value; a disabled timer stays off.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                strvalue = value;
                Invalidate();
            }
        }

        public SelectorSwitch.Switch SwitchType
        {
            get
            {
                return this.sType;
            }
            set
            {
                sType = value;
                Invalidate();   
            }
        }

        public string Position1Text
        {
            get
            {
                return this.position1Text;
            }
            set
            {
                position1Text = value;
                Invalidate();
            }
        }

        public string Position2Text
        {
            get
            {
                return this.position2Text;
            }
            set
            {
                position2Text = value;
                Invalidate();
            }
        }

        public string Position3Text
        {
            get
            {
                return this.position3Text;
            }
            set
            {
                position3Text = value;
                Invalidate();
            }
        }

        public string Position1SetValue
        {
            get
            {
                return this.position1Val;
            }
            set
            {
                position1Val = value;
                Invalidate();
            }
        }

        public string Position2SetValue
        {
            get
            {
                return this.position2Val;
            }
            set
            {
                position2Val = value;
                Invalidate();
            }
        }

        public string Position3SetValue
        {
            get
            {
                return this.position3Val;
            }
            set
            {
                position3Val = value;
                Invalidate();
            }
        }

        private void SelectorSwitch_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The one-pixel margin keeps the 3D border inside the client area, and the fill
                // below is inset three more pixels so it does not paint over that border.
                Rectangle rect = new Rectangle(1, 1, Width - 2, Height - 2);
                System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, rect, BorderStyle3D);
                LinearGradientBrush brush;
                if (!_NonAvail)
                {
                    // Start and end colours are equal, so this gradient brush gives a solid fill.
                    brush = new LinearGradientBrush(rect, LEDBackColor, LEDBackColor, LinearGradientMode.Vertical);
                    rect.Inflate(-3, -3);
                    e.Graphics.FillRectangle(brush, rect);
                    DrawShape(e.Graphics, SwitchForeColor);
                }
                else
                {

                    // In the unavailable state the fill and the switch drawing both use
                    // NonAvailColor.
                    brush = new LinearGradientBrush(rect, _NonAvailColor, _NonAvailColor, LinearGradientMode.Vertical);
                    rect.Inflate(-3, -3);
                    e.Graphics.FillRectangle(brush, rect);
                    DrawShape(e.Graphics, _NonAvailColor);
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in painting is logged with its stack trace through
                // LogUtils instead of leaving the paint event.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void DrawShape(Graphics g,Color ForeColor)
        {
            try
            {
                Brush fontBrush = new SolidBrush(ForeColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Pen pen = new Pen(ForeColor, 1.8F);
                // charRect is the pivot circle, 9% of Height square, starting at 18% of Width and
                // vertically centred; at the default 150x94 it sits at (27, 42.77) with size 8.46,
                // after a lead line from x 12 to 27.
                RectangleF charRect = new RectangleF(Width * 0.08F + Width * 0.1F, (Height / 2F - Height * 0.09F / 2F), Height * 0.09F, Height * 0.09F);
                g.DrawLine(pen, Width * 0.08f, Height / 2f, Width * 0.08f + Width * 0.1f, Height / 2f);
                g.DrawEllipse(pen, charRect.X, charRect.Y, charRect.Width, charRect.Height);
                // Upper and lower contacts sit at x = Width/2, above and below the pivot by
                // Height/3/2 plus half a circle; Height/3/2 is integer division, so 94 gives 15,
                // placing circles at y 23.54 and 62.0.
                g.DrawEllipse(pen, Width / 2, charRect.Y - Height / 3 / 2 - charRect.Width / 2, charRect.Width, charRect.Height);
                g.DrawEllipse(pen, Width / 2, charRect.Y + Height / 3 / 2 + charRect.Width / 2, charRect.Width, charRect.Height);
                // Each stub line runs through its contact's centre, 10% of Width long, e.g. y
                // 27.77 and 66.23 at the default size.
                g.DrawLine(pen, Width / 2f + charRect.Width, charRect.Y - Height / 3 / 2, Width / 2f + charRect.Width + Width * 0.1f, charRect.Y - Height / 3 / 2);
                g.DrawLine(pen, Width / 2f + charRect.Width, charRect.Y + Height / 3 / 2 + charRect.Width, Width / 2f + charRect.Width + Width * 0.1f, charRect.Y + Height / 3 / 2 + charRect.Width);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                if (SwitchType == SelectorSwitch.Switch.ThreeWay)
                {
                    g.DrawEllipse(pen, Width / 2, charRect.Y, charRect.Width, charRect.Height);
                    g.DrawLine(pen, Width / 2f + charRect.Width, charRect.Y + charRect.Width / 2, Width / 2f + charRect.Width + Width * 0.1f, charRect.Y + charRect.Width / 2);
                    // Every label starts 12% of Width past its contact and is vertically centred
                    // on its stub using the measured height of Position1Text.
                    g.DrawString(Position2Text, font, fontBrush, Width / 2f + charRect.Width + Width * 0.12f, charRect.Y + charRect.Width / 2 - g.MeasureString(Position1Text, font).Height / 2f);
                }
                g.DrawString(Position1Text, font, fontBrush, Width / 2f + charRect.Width + Width * 0.12f, charRect.Y - Height / 3 / 2 - g.MeasureString(Position1Text, font).Height / 2f);
                g.DrawString(Position3Text, font, fontBrush, Width / 2f + charRect.Width + Width * 0.12f, charRect.Y + Height / 3 / 2 + charRect.Width - g.MeasureString(Position1Text, font).Height / 2f);
                // a and o are the rise and run from the pivot's right edge to a side contact, and
                // thetaDegree is their angle; at 150x94, a = 19.27, o = 39.54, about 26 degrees,
                // and m = 43.99.
                double a = Height / 4f - (charRect.Width / 2f), o = Width / 2f - (Width * 0.08f + Width * 0.1f + charRect.Width), m, tanTheta, thetaDegree;
                tanTheta = Math.Atan(a / o);
                thetaDegree = (tanTheta * 180.0 / Math.PI);
                m = Math.Sqrt(a * a + o * o);
                // Moving the origin to the pivot's right edge at mid-height lets each case draw
                // the arrow along the x axis and just rotate it.
                g.TranslateTransform(Width * 0.08F + Width * 0.1F + charRect.Width, Height / 2F);
                // Position 1 is checked first, so if two set values are equal the earlier position
                // wins; a negative angle turns the arrow upward on screen, putting its tip near
                // (75, 27.7) at the default size.
                if (Value == Position1SetValue)
                {
                    g.RotateTransform(-(float)thetaDegree);
                    o = m;
                }
                else if (Value == Position3SetValue)
                {
                    g.RotateTransform((float)thetaDegree);
                    o = m;
                }
                else if (Value == Position2SetValue)
                {
                    // The middle case keeps o unrotated so the tip reaches the middle contact at
                    // Width/2, but in TwoWay there is no middle contact and no arrow is drawn.
                    if (SwitchType == SelectorSwitch.Switch.TwoWay)
                        return;
                }
                else
                    return;
                g.DrawLine(pen, 0, 0, (float)o, 0);
                GraphicsPath p = new GraphicsPath();
                // The arrowhead is a triangle whose base is 12% of Height back from the tip and as
                // tall as the pivot circle, filled in the foreground colour.
                p.AddLine(((float)o - (0.12f * Height)), -charRect.Height / 2, ((float)o - (0.12f * Height)), charRect.Height / 2);
                p.AddLine(((float)o - (0.12f * Height)), charRect.Height / 2, (float)o, 0);
                p.AddLine((float)o, 0, ((float)o - (0.12f * Height)), -charRect.Height / 2);
                g.FillPath(fontBrush, p);
            }

            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }        
        }       
    }
    
}
