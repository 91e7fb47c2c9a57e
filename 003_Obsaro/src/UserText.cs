/*
 * Shows a status value as a coloured text block in one of four modes. The Value setter matches the
 * incoming string against each ModeSettings' PossibleValues, stores the matching mode in
 * DrawingMode and invalidates; OnPaint then reads DrawingMode to choose the colours and text. A
 * System.Timers.Timer starts once TimerValue is set and restarts with each new Value. When it
 * fires it flags the value as not available, and OnPaint swaps the fill for NonAvailColor. Paint
 * errors are logged rather than thrown.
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
    /// Text annunciator with four modes. Value selects the mode whose PossibleValues list holds
    /// it; the control is then filled with that mode's BackColor and shows that mode's display
    /// text in its ForeColor.
    /// </summary>
    public class UserText : UserControl
    {
        private Font font;
        private bool _NonAvail = false;
        private Color _NonAvailColor = System.Drawing.Color.Gray;
        private ModeSettings mode1;
        private ModeSettings mode2;
        private ModeSettings mode3;
        private ModeSettings mode4;
        private string mode1Text = "INTERMEDIATE";
        private string mode2Text = "OFF";
        private string mode3Text = "ON";
        private string mode4Text = "BAD STATE";
        private int _timerValue = 1;
        /// <summary>
        /// Stays off until TimerValue is set. With the default AutoReset it keeps firing each
        /// interval, so NonAvail stays true until the next Value arrives.
        /// </summary>
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        string strvalue = "0";
        /// <summary>
        /// Defaults to Mode1, so the control shows mode 1 colours and INTERMEDIATE until a value
        /// matches another mode.
        /// </summary>
        Mode DrawingMode;

        public UserText()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and double buffering lets OnPaint draw the whole
            // face into one buffer, with no separate background erase to flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            font = new Font("Arial", 10.0f, FontStyle.Bold);

            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);
            mode3 = new ModeSettings(this);
            mode4 = new ModeSettings(this);

            // The four states of a double point: 00 intermediate, 01 off, 10 on, 11 bad state.
            mode1.PossibleValues = new string[] { "0", "00", "0 (00)", "0(00)", "00(0)", "false", "False" };
            // "true" and "True" select mode 2, and "false" and "False" select mode 1; other
            // spellings such as "TRUE" match no mode.
            mode2.PossibleValues = new string[] { "1", "01", "1 (01)", "1(01)", "01(1)", "true", "True" };
            mode3.PossibleValues = new string[] { "2", "02", "2 (10)", "2(10)", "10(2)" };
            mode4.PossibleValues = new string[] { "3", "03", "3 (11)", "3(11)", "11(3)" };

            // Repaints on every resize, since the border and the centred text depend on the size.
            ResizeRedraw = true;
            setTimerSettings();
        }

        public Font FontSettings
        {
            get { return font; }
            set { font = value; Invalidate(); }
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
        /// Content serialization makes the designer write the ModeSettings' own properties into the
        /// form's code instead of assigning a new object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode1Settings { get => mode1; set => mode1 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode2Settings { get => mode2; set => mode2 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode3Settings { get => mode3; set => mode3 = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode4Settings { get => mode4; set => mode4 = value; }

        public string Mode1DisplayText { get { return mode1Text; } set { mode1Text = value; Invalidate(); } }
        public string Mode2DisplayText { get { return mode2Text; } set { mode2Text = value; Invalidate(); } }
        public string Mode3DisplayText { get { return mode3Text; } set { mode3Text = value; Invalidate(); } }
        public string Mode4DisplayText { get { return mode4Text; } set { mode4Text = value; Invalidate(); } }

        /// <summary>
        /// Milliseconds without a new value after which the text greys out.
        /// </summary>
        public int TimerValue
        {
            get
            {
                return _timerValue;
            }
            set
            {
                // The Timer rejects an interval of zero or less with an ArgumentException. Setting
                // this clears the greyed state and starts the countdown; it is the only place the
                // timer gets enabled.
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
            // Makes Elapsed run on the control's UI thread, so OnTimerEvent can change NonAvail
            // and invalidate directly.
            valueTimer.SynchronizingObject = this;
            valueTimer.Elapsed += OnTimerEvent;
        }
        void OnTimerEvent(Object source, EventArgs e)
        {
            NonAvail = true;
            Invalidate();
        }

        /// <summary>
        /// Modes are tried in order 1 to 4 with an exact match; a value found in none keeps the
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
                // Stop then Start restarts the countdown from the full interval. While the timer
                // is disabled nothing starts, so values never grey out before TimerValue is set.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                strvalue = value;
                ModeSettings[] Modes = { Mode1Settings, Mode2Settings, Mode3Settings, Mode4Settings };
                for (int iMode = 0; iMode < Modes.Length; iMode++)
                {
                    // Example: "10(2)" is in mode 3's list, so Mode3 and ON are shown. "TRUE" is
                    // in no list, so the earlier mode stays, while Value still returns "TRUE".
                    if (Modes[iMode].PossibleValues != null && Array.IndexOf(Modes[iMode].PossibleValues, value) >= 0)
                    {
                        DrawingMode = (Mode)iMode;
                        break;
                    }
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                ModeSettings Settings;
                string strText;
                switch (DrawingMode)
                {
                    case Mode.Mode2: Settings = Mode2Settings; strText = Mode2DisplayText; break;
                    case Mode.Mode3: Settings = Mode3Settings; strText = Mode3DisplayText; break;
                    case Mode.Mode4: Settings = Mode4Settings; strText = Mode4DisplayText; break;
                    default: Settings = Mode1Settings; strText = Mode1DisplayText; break;
                }
                // Only the fill and border follow NonAvailColor; the text keeps the mode's
                // ForeColor.
                Color BackColour = _NonAvail ? _NonAvailColor : Settings.BackColor;
                // One pixel less than the size, because DrawRectangle draws one pixel past the
                // width and height and would push the right and bottom border out of view.
                Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
                using (SolidBrush BackgroundBrush = new SolidBrush(BackColour))
                    e.Graphics.FillRectangle(BackgroundBrush, rect);
                using (Pen BorderPen = new Pen(ControlPaint.Dark(BackColour)))
                    e.Graphics.DrawRectangle(BorderPen, rect);

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                StringFormat Format = new StringFormat();
                Format.Alignment = StringAlignment.Center;
                Format.LineAlignment = StringAlignment.Center;
                using (SolidBrush TextBrush = new SolidBrush(Settings.ForeColor))
                    e.Graphics.DrawString(strText, FontSettings, TextBrush, new RectangleF(0, 0, Width, Height), Format);
                Format.Dispose();
            }
            catch (Exception ex)
            {
                // A paint failure is only logged, so the control may be left partly drawn.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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
            this.Name = "UserText";
            this.Size = new System.Drawing.Size(150, 60);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Values must stay 0 to 3 in this order, because Value casts the matched index straight to
        /// this type.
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
