/*
 * Shows a string centered inside a 3D border and a filled rectangle, and grays the string out when
 * it goes stale. Once TimerValue has started the timer, each assignment to Value clears NonAvail
 * and restarts the countdown. If no new value arrives before the interval elapses, the timer
 * handler sets NonAvail, and the next paint draws the text in NonAvailColor. Every property setter
 * invalidates the control, and all drawing happens in the Paint handler.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Timers;
    using System.Windows.Forms;

    public class CustomText : UserControl
    {
        private Color backcolor = Color.Silver;
        private Color foreColor = Color.Red;
        private Color _NonAvailColor = Color.Gray;
        private IContainer components;
        private Font font;
        private bool _NonAvail;
        private Border3DStyle side = Border3DStyle.Raised;
        private string strvalue = "0";
        private int _timerValue = 1;
        private System.Timers.Timer valueTimer = new System.Timers.Timer();

        public CustomText()
        {
            this.InitializeComponent();
            // User painting into an off-screen buffer keeps frequent invalidations from the timer
            // and from value updates from flickering.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.font = new Font("Arial", 8f);
            
            this.Paint += new PaintEventHandler(this.CustomText_Paint);
            // Without this, a resize would repaint only the newly exposed areas, and the centered
            // text would be left out of place.
            this.ResizeRedraw = true;
            setTimerSettings();
        }

        public Color DisplayBackColor
        {
            get
            {
                return this.backcolor;
            }
            set
            {
                this.backcolor = value;
                this.Invalidate();
            }
        }

        public Color DisplayForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
                this.Invalidate();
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
                this._NonAvailColor = value;
                this.Invalidate();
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
                this.side = value;
                this.Invalidate();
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
                this.font = value;
                this.Invalidate();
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
                // A new value counts as fresh, so the stale coloring is dropped. Stopping and then
                // starting the running timer restarts its full interval: with TimerValue 500, the
                // text turns gray 500 ms after the latest assignment. Before TimerValue is set,
                // the timer stays disabled and nothing is restarted.
                this.NonAvail = false;
                if (this.valueTimer.Enabled)
                {
                    this.valueTimer.Stop();
                    this.valueTimer.Start();
                }
                this.strvalue = value;
                this.Invalidate();
            }
        }

        public int TimerValue
        {
            get
            {
                return this._timerValue;
            }

            set
            {
                this._timerValue = value;
                // System.Timers.Timer throws on an interval of zero or less, so the value must be
                // positive. Setting this property is what arms the staleness timer.
                this.valueTimer.Interval = this._timerValue;
                this.NonAvail = false;
                this.valueTimer.Enabled = true;
                this.valueTimer.Start();
                this.Invalidate();
            }
        }

        public bool NonAvail
        {
            get
            {
                return this._NonAvail;
            }
            set
            {
                this._NonAvail = value;
                this.Invalidate();
            }
        }

        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            // Because the control is the SynchronizingObject, Elapsed is marshaled to the UI
            // thread.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
        }

        /// <summary>
        /// Raised on the UI thread once the handle exists, because the control is the timer's
        /// SynchronizingObject.
        /// </summary>
        private void OnTimerEvent(object source, EventArgs e)
        {
            // The timer auto-resets, so this runs again each interval for as long as no value
            // arrives, and NonAvail stays true.
            this.NonAvail = true;
            this.reDraw();
        }

        private void reDraw()
        {
            this.Invalidate();
        }

        private void CustomText_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                // The rectangle is inset by one pixel for the 3D border. With the default 170x28
                // size, r is (1,1,168,26), and Inflate(-3,-3) later makes the fill area
                // (4,4,162,20).
                Rectangle r = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
                ControlPaint.DrawBorder3D(e.Graphics, r, this.BorderStyle3D);
                // Both gradient colors are the same, so the fill is solid DisplayBackColor.
                LinearGradientBrush brush1 = new LinearGradientBrush(r, DisplayBackColor, DisplayBackColor, LinearGradientMode.Vertical);

                r.Inflate(-3, -3);
                e.Graphics.FillRectangle(brush1, r);

                SolidBrush whiteText = new SolidBrush(DisplayForeColor);
                if (this._NonAvail)
                {
                    whiteText.Color = NonAvailColor;
                }
                // The text is centered by subtracting half its measured size from the control's
                // center. Text wider than the control starts at a negative x and is clipped on
                // both sides.
                e.Graphics.DrawString(Value, FontSettings, whiteText,
                        (this.Width / 2f) - e.Graphics.MeasureString(Value, FontSettings).Width / 2f,
                        (this.Height / 2f) - e.Graphics.MeasureString(Value, FontSettings).Height / 2f);
            }
            catch (Exception ex)
            {
                // Paint errors are logged here instead of being propagated out of the Paint event.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The timer is not held in components, so it is stopped and released here separately.
            if (disposing)
            {
                this.valueTimer.Stop();
                this.valueTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomText";
            this.Size = new System.Drawing.Size(170, 28);
            this.ResumeLayout(false);

        }
    }
}
