/*
 * Draws a push-button annunciator and tracks whether its value is still fresh. Setting Value looks
 * the string up in each mode's PossibleValues, picks the mode to draw and invalidates; OnPaint
 * then fills the plate, draws a 3D border and adds a gradient lamp in that mode's colours. A
 * System.Timers.Timer greys the button with NonAvailColor when no value arrives within TimerValue
 * milliseconds. The timer stays off until TimerValue is set, so until then the button never greys
 * out.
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
    /// Push-button annunciator with two modes: Mode1 draws the button raised (released) and Mode2
    /// draws it pressed. Each mode gives the plate colour (BackColor) and the lamp colour in the
    /// middle of the button (ForeColor). Value selects the mode whose PossibleValues list holds it.
    /// </summary>
    public class PushButton : UserControl
    {
        /// <summary>
        /// When true, OnPaint uses _NonAvailColor for both plate and lamp; a new Value or
        /// TimerValue clears it.
        /// </summary>
        private bool _NonAvail = false;
        private Color _NonAvailColor = System.Drawing.Color.Gray;
        private ModeSettings mode1;
        private ModeSettings mode2;
        private int _timerValue = 1;
        /// <summary>
        /// Starts disabled; only the TimerValue setter enables it, and Value restarts it only when
        /// it is already enabled.
        /// </summary>
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        string strvalue = "0";
        /// <summary>
        /// Defaults to Mode1, matching the initial value "0", so a new button draws released.
        /// </summary>
        Mode DrawingMode;

        public PushButton()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);

            mode1.PossibleValues = new string[] { "0", "00", "0 (00)", "0(00)", "00(0)", "false", "False" };
            mode1.BackColor = Color.Silver;
            mode1.ForeColor = Color.DarkGreen;

            mode2.PossibleValues = new string[] { "1", "01", "1 (01)", "1(01)", "01(1)", "true", "True" };
            mode2.BackColor = Color.Silver;
            mode2.ForeColor = Color.Lime;

            ResizeRedraw = true;
            setTimerSettings();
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode1Settings { get => mode1; set => mode1 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode2Settings { get => mode2; set => mode2 = value; }

        /// <summary>
        /// Milliseconds without a new value after which the button greys out.
        /// </summary>
        public int TimerValue
        {
            get
            {
                return _timerValue;
            }
            set
            {
                // The interval must be positive, since System.Timers.Timer rejects zero or less
                // with ArgumentException; setting it also clears the grey state and starts
                // counting from now.
                valueTimer.Interval = _timerValue = value;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
        }
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            // With the control as SynchronizingObject, Elapsed is raised on the UI thread, so
            // OnTimerEvent can change NonAvail and invalidate directly.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += OnTimerEvent;
        }
        void OnTimerEvent(Object source, EventArgs e)
        {
            NonAvail = true;
            Invalidate();
        }

        /// <summary>
        /// Mode1 is tried before Mode2 with an exact match; a value in neither list keeps the
        /// mode shown before.
        /// </summary>
        public string Value
        {
            get
            {
                return strvalue;
            }
            set
            {
                NonAvail = false;
                // Stop then Start restarts the countdown, so the button greys only after a full
                // TimerValue with no new value.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                strvalue = value;
                // The lookup is exact and case-sensitive: "1(01)" selects Mode2, while "TRUE"
                // matches neither list and keeps the old mode, though the value is still stored
                // and the grey state cleared.
                if (Mode1Settings.PossibleValues != null && Array.IndexOf(Mode1Settings.PossibleValues, value) >= 0)
                    DrawingMode = Mode.Mode1;
                else if (Mode2Settings.PossibleValues != null && Array.IndexOf(Mode2Settings.PossibleValues, value) >= 0)
                    DrawingMode = Mode.Mode2;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                ModeSettings Settings = DrawingMode == Mode.Mode2 ? Mode2Settings : Mode1Settings;
                // The grey state replaces both colours but not the border style, so a greyed
                // button still shows raised or sunken.
                Color PlateColor = _NonAvail ? _NonAvailColor : Settings.BackColor;
                Color LampColor = _NonAvail ? _NonAvailColor : Settings.ForeColor;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                Rectangle rect = new Rectangle(0, 0, Width, Height);
                using (SolidBrush PlateBrush = new SolidBrush(PlateColor))
                    e.Graphics.FillRectangle(PlateBrush, rect);
                // A released button stands out of the panel, a pressed one sits in it.
                ControlPaint.DrawBorder3D(e.Graphics, rect, DrawingMode == Mode.Mode2 ? Border3DStyle.Sunken : Border3DStyle.Raised);

                // The lamp is a centred circle half the shorter side across: an 80 by 80 button
                // gets a 40-pixel lamp at (20, 20).
                int size = Math.Min(Width, Height) / 2;
                Rectangle lamp = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
                // A pressed lamp moves one pixel down and right, to (21, 21) in that example.
                if (DrawingMode == Mode.Mode2)
                    lamp.Offset(1, 1);
                // When the shorter side is under 2 pixels, size is 0 and no lamp is drawn.
                if (size > 0)
                {
                    using (GraphicsPath gpath = new GraphicsPath())
                    {
                        gpath.AddEllipse(lamp);
                        using (PathGradientBrush LampBrush = new PathGradientBrush(gpath))
                        {
                            LampBrush.CenterColor = ControlPaint.Light(LampColor);
                            LampBrush.SurroundColors = new Color[] { LampColor };
                            e.Graphics.FillPath(LampBrush, gpath);
                        }
                    }
                    using (Pen LampPen = new Pen(ControlPaint.Dark(PlateColor), 2))
                        e.Graphics.DrawEllipse(LampPen, lamp);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and not rethrown, so a failed paint can leave the
                // control partly drawn.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed with the control so it stops raising Elapsed.
                valueTimer.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PushButton";
            this.Size = new System.Drawing.Size(80, 80);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        private enum Mode
        {
            Mode1 = 0,
            Mode2 = 1,
        }
    }
}
