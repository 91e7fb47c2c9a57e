/*
 * Draws a switch symbol as a custom WinForms control whose colours and blade angle follow a string
 * value. Writing Value looks the string up in four ModeSettings lists, picks the first matching
 * mode and repaints. The Paint handler then fills the background in that mode's colour and calls
 * DrawShape to draw the bars, rotating the moving blade by an angle derived from the control's
 * size. A System.Timers.Timer acts as a staleness watchdog: once armed through TimerValue, each
 * Elapsed tick marshals to the UI thread and sets NonAvail, which repaints the symbol in
 * NonAvailColor until the next Value write. All geometry is in fractions of Width and Height, so
 * the drawing scales with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Holds the current value string, the selected mode and the grey-state flag. Most appearance
    /// setters invalidate, but the four ModeSettings setters do not, so a replaced settings object
    /// shows only after the next repaint.
    /// </summary>
    public class DisconnectSwitch : UserControl
    {
        #region Members
        private IContainer components;
        private Border3DSide style = Border3DSide.Bottom;
        private Border3DStyle side = Border3DStyle.Raised;
        private Font font;
        private ModeSettings mode1;
        private ModeSettings mode2;
        private ModeSettings mode3;
        private ModeSettings mode4;
        /// <summary>
        /// Mode1 to Mode4 pair with mode1 to mode4. DrawingMode starts at Mode1, the enum default,
        /// which agrees with the initial value "0" in mode1's list.
        /// </summary>
        private enum Mode { Mode1, Mode2, Mode3, Mode4 };
        Mode DrawingMode;
        bool isValueVisible;
        private Color _NonAvailColor = Color.Gray;
        /// <summary>
        /// When true, the next paint draws the shape in _NonAvailColor instead of the mode's
        /// colours. The timer tick sets it, and writes to Value or TimerValue clear it.
        /// </summary>
        private bool _NonAvail = false;
        private double Hypotenuse;
        /// <summary>
        /// No SynchronizingObject is set, so Elapsed is raised on a thread-pool thread; that is why
        /// OnTimerEvent marshals with BeginInvoke.
        /// </summary>
        System.Timers.Timer valueTimer = new System.Timers.Timer();
        /// <summary>
        /// Returned by the TimerValue getter. The timer's own Interval changes only in the
        /// TimerValue setter, so enabling through TimerEnable alone runs with the library default
        /// of 100 ms.
        /// </summary>
        private int _timerValue = 1;
        /// <summary>
        /// Last string written to Value, kept even when it matches no mode, and drawn as text when
        /// ShowValue is true.
        /// </summary>
        private string strvalue = "0";
      
        #endregion

        public DisconnectSwitch()
        {
            InitializeComponent();
             
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets the Paint handler
            // draw everything into an off-screen buffer, with no separate background erase and no
            // flicker on each redraw.
            SetStyle(ControlStyles.UserPaint
              | ControlStyles.AllPaintingInWmPaint
              | ControlStyles.OptimizedDoubleBuffer, true);

            font = new Font("Arial", 8);
            mode1 = new ModeSettings(this);
            mode2 = new ModeSettings(this);
            mode3 = new ModeSettings(this);
            mode4 = new ModeSettings(this);
            // Each mode's list holds alternative spellings of one state. Matching in Value is
            // exact and case-sensitive, so "1 (01)" selects mode2 but "1 ( 01)" selects nothing.
            mode1.PossibleValues = new String[] { "0", "00", "0 (00)", "0(00)", "00(0)" };
            mode1.BackColor = Color.LightGray; mode1.ForeColor = Color.Black;
            mode2.PossibleValues = new String[] { "1", "01", "1 (01)", "1(01)", "01(1)" };
            mode2.BackColor = Color.LightGreen; mode2.ForeColor = Color.DarkGreen;
            mode3.PossibleValues = new String[] { "2", "02", "2 (10)", "2(10)", "10(2)" };
            mode3.BackColor = Color.Red; mode3.ForeColor = Color.DarkRed;
            mode4.PossibleValues = new String[] { "3", "03", "3 (11)", "3(11)", "11(3)" };
            mode4.BackColor = Color.Yellow; mode4.ForeColor = Color.Black;
            this.Paint += new PaintEventHandler(DisconnectedSwitch_Paint);

            // Repaints the whole control on every resize, which is needed because DrawShape scales
            // every coordinate by Width and Height.
            ResizeRedraw = true;
            // Hooks the Elapsed handler with the timer still disabled, so nothing greys the
            // control until TimerValue or TimerEnable starts it.
            setTimerSettings();
         }

        #region Public Access Members

        public Border3DSide BorderSide
        {
            set
            {
                style = value;
                Invalidate();
                Invalidate();
            }
            get
            {
                return style;
            }
            
        }

        public Font FontSettings
        {
            set
            {
                font = value;
                Invalidate();
            }
            get
            {
                return font;
            }
           
        }

        public Border3DStyle BorderStyle3D
        {
            set
            {
                side = value;
                Invalidate();
            }
            get
            {
                return side;
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the settings object's own properties
        /// rather than a reference to it. The Value setter reads each of the four objects without a
        /// null check, so each must stay non-null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode1Settings
        {
            set
            {
                mode1 = value;
            }
            get
            {
                return mode1;
            }
            
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode2Settings
        {
            set
            {
                mode2 = value;
            }
            get
            {
                return mode2;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode3Settings
        {
            set
            {
                mode3 = value;
            }
            get
            {
                return mode3;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ModeSettings Mode4Settings
        {
            set
            {
                mode4 = value;
            }
            get
            {
                return mode4;
            }
        }

        /// <summary>
        /// Controls whether DrawShape writes the value text under the symbol; isValueVisible
        /// defaults to false, so the text is hidden.
        /// </summary>
        public bool ShowValue
        {
            set
            {
                isValueVisible = value;
                Invalidate();
            }
            get
            {
                return isValueVisible;
            }
        }

        public Color NonAvailColor
        {
            set
            {
                _NonAvailColor = value;
                Invalidate();
            }
            get
            {
                return _NonAvailColor;
            }

        }

        /// <summary>
        /// Starts or stops the watchdog without changing its interval or NonAvail. Turning it off
        /// leaves any grey state in place until the next Value or TimerValue write.
        /// </summary>
        public bool TimerEnable
        {
            set
            {
                valueTimer.Enabled = value;
                Invalidate();
            }
            get
            {
                return valueTimer.Enabled;
            }
        }

        public bool NonAvail
        {
            set
            {
                _NonAvail = value;
                Invalidate();
            }
            get
            {
                return _NonAvail;
            }
        }
        /// <summary>
        /// Disables the timer and subscribes OnTimerEvent to Elapsed; the constructor calls it
        /// once.
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
        }
        /// <summary>
        /// First runs on the pool thread; InvokeRequired routes it back through BeginInvoke so
        /// NonAvail and Invalidate run on the UI thread. AutoReset keeps its default of true, so
        /// the tick repeats every interval and sets NonAvail again until the timer is stopped.
        /// </summary>
        private void OnTimerEvent(Object source, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTimerEvent(source, e); }));
                return;
            }
            NonAvail = true;
            reDraw();
        }
        private void reDraw()
        {
            this.Invalidate();
        }
        /// <summary>
        /// The interval is in milliseconds. Setting it also clears the grey state and arms the
        /// timer, so 5000 greys the control 5 seconds after this write unless Value is written
        /// again. The timer rejects zero or negative intervals with an exception.
        /// </summary>
        public int TimerValue
        {
            set {
                _timerValue = value;
                valueTimer.Interval = _timerValue;
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                Invalidate();
            }
            get {
                return _timerValue;
            }
        }

        public string Value
        {
            set 
            {
                // Any write clears the greyed state, even an unmatched value, and restarts the
                // timer, so the control greys again only a full interval after the last value.
                NonAvail = false;
                // The restart happens only while the watchdog is armed; a value write never starts
                // a stopped timer.
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                // Stored before matching, so an unmatched string is still shown as text while
                // DrawingMode keeps its previous mode. In that case the repaint comes from the
                // NonAvail setter above.
                strvalue = value; 
                // Lists are searched from mode1 to mode4 and the first match returns, so a string
                // present in two lists selects the earlier mode. Null or empty lists are skipped.
                if (Mode1Settings.PossibleValues != null && Mode1Settings.PossibleValues.Length > 0)
                    for (int i = 0; i < Mode1Settings.PossibleValues.Length; i++)
                        if (Mode1Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode1;
                            this.Invalidate();
                            return;
                        }

                if (Mode2Settings.PossibleValues != null && Mode2Settings.PossibleValues.Length > 0)
                    for (int i = 0; i < Mode2Settings.PossibleValues.Length; i++)
                        if (Mode2Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode2;
                            this.Invalidate();
                            return;
                        }

                if (Mode3Settings.PossibleValues != null && Mode3Settings.PossibleValues.Length > 0)
                    for (int i = 0; i < Mode3Settings.PossibleValues.Length; i++)
                        if (Mode3Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode3;
                            this.Invalidate();
                            return;
                        }

                if (Mode4Settings.PossibleValues != null && Mode4Settings.PossibleValues.Length > 0)
                    for (int i = 0; i < Mode4Settings.PossibleValues.Length; i++)
                        if (Mode4Settings.PossibleValues[i] == value)
                        {
                            DrawingMode = Mode.Mode4;
                            this.Invalidate();
                            return;
                        }
            }
            get
            {
                return strvalue;
            }
        }
        #endregion

        #region Private Support Methods
        /// <summary>
        /// Paints the switch in its current mode.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        void DisconnectedSwitch_Paint(object sender, PaintEventArgs e)
        {
            // Any exception while painting is logged with its stack trace and swallowed rather
            // than propagating out of the paint event, which can leave a partly drawn control.
            try
            {
                double h = 0, b = 0, tang = 0, angle = 0;
                // Leaves a one-pixel margin for the 3D border; each fill later shrinks this by 3
                // more pixels on every side.
                Rectangle bounds = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
                ControlPaint.DrawBorder3D(e.Graphics, bounds, BorderStyle3D);

                switch (DrawingMode)
                {
                    #region  Mode1
                    case Mode.Mode1:
                        // At the default 144x69 size, h = 0.28*69/3 ≈ 6.44 and b = 0.35*144 =
                        // 50.4, so tanh(h/b) ≈ 0.127 and angle ≈ 7.3 degrees.
                        h = (0.28f * Height) / 3;
                        b = (0.65f * Width) - (0.3f * Width);
                        tang = Math.Tanh(h / b);
                        angle = tang * 180 / Math.PI;
                        Hypotenuse = Math.Sqrt((h * h) + (b * b));
                        bounds.Inflate(-3, -3);
                        // Start and end colours are the same, so this gradient brush paints one
                        // flat colour.
                        LinearGradientBrush backBrush = new LinearGradientBrush(bounds, Mode1Settings.BackColor, Mode1Settings.BackColor, LinearGradientMode.Vertical);
                        
                        e.Graphics.FillRectangle(backBrush, bounds);
                        if (!NonAvail) //Valid Status
                        {
                            // Mode1 tilts the blade only for the ConnectorFixed shape type; any
                            // other type, and the grey state, draw it flat.
                            if (Mode1Settings.Type == ModeShape.ConnectorFixed) //disconnector
                                DrawShape(e.Graphics, -(float)angle, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                            else DrawShape(e.Graphics, 0, Mode1Settings.ForeColor, Mode1Settings.BackColor);
                        }
                        else //Invalid Status
                            DrawShape(e.Graphics, 0, _NonAvailColor, _NonAvailColor);
                        break;
                    #endregion  Mode2
                    case Mode.Mode2:
                        // Mode2 uses a third of the full height. At 144x69, h = 23 and b = 50.4,
                        // and tanh(0.456) ≈ 0.427 gives about 24.5 degrees. Because y grows
                        // downward, the negative angle turns the blade counter-clockwise and
                        // raises its free end.
                        h = Height / 3f;
                        b = (0.65f * Width) - (0.3f * Width);
                        tang = Math.Tanh(h / b);
                        angle = tang * 180 / Math.PI;
                        Hypotenuse = Math.Sqrt((h * h) + (b * b));
                        LinearGradientBrush fillBrush = new LinearGradientBrush(bounds, Mode2Settings.BackColor, Mode2Settings.BackColor, LinearGradientMode.Vertical);
                        bounds.Inflate(-3, -3);
                        e.Graphics.FillRectangle(fillBrush, bounds);
                        // In the grey state the blade keeps its mode angle; only the colours
                        // change.
                        if (!NonAvail) //Valid Status
                        { DrawShape(e.Graphics, -(float)angle, Mode2Settings.ForeColor, Mode2Settings.BackColor); }
                        else //Invalid Status
                            DrawShape(e.Graphics, -(float)angle, _NonAvailColor, _NonAvailColor);
                        break;
                    #region  Mode3
                    case Mode.Mode3:
                        h = Height / 3f;
                        b = (0.65f * Width) - (0.3f * Width);
                        tang = Math.Tanh(h / b);
                        // Mode3 forces the angle to zero, so the blade lies flat and, spanning 30%
                        // to 68% of the width, overlaps the vertical bar at 65%.
                        angle = 0;
                        Hypotenuse = Math.Sqrt((h * h) + (b * b));
                        LinearGradientBrush onBrush = new LinearGradientBrush(bounds, Mode3Settings.BackColor, Mode3Settings.BackColor, LinearGradientMode.Vertical);
                        bounds.Inflate(-3, -3);
                        e.Graphics.FillRectangle(onBrush, bounds);
                        if (!NonAvail) //Valid Status
                        { DrawShape(e.Graphics, -(float)angle, Mode3Settings.ForeColor, Mode3Settings.BackColor); }
                        else //Invalid Status
                            DrawShape(e.Graphics, -(float)angle, _NonAvailColor, _NonAvailColor);
                        break;
                    #endregion  Mode4
                    case Mode.Mode4:
                        h = Height / 3f;
                        b = (0.65f * Width) - (0.3f * Width);
                        tang = Math.Tanh(h / b);
                        angle = tang * 180 / Math.PI;
                        Hypotenuse = Math.Sqrt((h * h) + (b * b));
                        LinearGradientBrush unknowkBrush = new LinearGradientBrush(bounds, Mode4Settings.BackColor, Mode4Settings.BackColor, LinearGradientMode.Vertical);
                        bounds.Inflate(-3, -3);
                        e.Graphics.FillRectangle(unknowkBrush, bounds);
                        if (!NonAvail) //Valid Status
                        { DrawShape(e.Graphics, -(float)angle, Mode4Settings.ForeColor, Mode4Settings.BackColor); }
                        else //Invalid Status
                            DrawShape(e.Graphics, -(float)angle, _NonAvailColor, _NonAvailColor);
                        // Mode4 overlays a black 16-point question mark at 60% of the height. Its
                        // x offset is half the control width minus half the width of Value
                        // measured in FontSettings.
                        Font font = new System.Drawing.Font("Arial", 16, FontStyle.Regular);
                        LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.Black, Color.Black, LinearGradientMode.Vertical);
                        e.Graphics.DrawString("?", font, brush, (0.5f * Width) - e.Graphics.MeasureString(Value, FontSettings).Width / 2, 0.6f * Height);
                        break;

                }

            }
                
            catch (Exception ex)
            {
                // The log entry is the message and stack trace joined by a tab.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        

        /// <summary>
        /// Draws the four bars of the symbol with one solid brush, then the value text if ShowValue
        /// is set. Angle, in degrees, rotates only the moving blade.
        /// </summary>
        private void DrawShape(Graphics g, float Angle, Color ForeColor, Color BackColor)
        {
            try
            {
                Brush foreBrush = new SolidBrush(ForeColor);
                // Antialiasing keeps the rotated blade's edges smooth.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                //left
                RectangleF left = new RectangleF(0.1f * Width, 0.45f * Height, 0.2f * Width, 0.05f * Height); //fixed //disconnector
                g.FillRectangle(foreBrush, left);
                //right
                g.TranslateTransform(.30f * Width, 0.45f * Height + 0.05f * Height);
                g.RotateTransform(Angle);
                // The blade lies just above the new origin, from y = -5% of height to 0, so its
                // lower edge stays on the pivot as it turns. At 144x69 it is about 54.7 pixels
                // long.
                RectangleF right = new RectangleF(0, -.05f * Height, 0.38f * Width, 0.05f * Height);//Rotate //disconnector
                g.FillRectangle(foreBrush, right);
                // Clears the translate and rotate so the fixed bars below are drawn in plain
                // control coordinates.
                g.ResetTransform();
                //Right static part
                RectangleF leftOff = new RectangleF(0.65f * Width, 0.45f * Height, 0.23f * Width, 0.05f * Height);
                g.FillRectangle(foreBrush, leftOff);
                //vertical static part
                RectangleF staticLine = new RectangleF(0.65f * Width - (0.05f * Height), 0.45f * Height - (float)(0.28 * Height / 2) + (float)(0.05 * Height / 2), 0.05f * Height, 0.28f * Height);
                g.FillRectangle(foreBrush, staticLine);

                if (ShowValue)
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // The text is centred horizontally with MeasureString and placed at 60% of
                    // height. It uses the same brush as the shape, so it turns grey with it.
                    g.DrawString(Value, FontSettings, foreBrush, (0.5f * Width) - g.MeasureString(Value, FontSettings).Width / 2, 0.6f * Height);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region Overriden Members
        /// <summary>
        /// The timer and any components are disposed only on an explicit dispose; on the finaliser
        /// path managed objects are left alone.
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
        /// Sets font-based autoscaling and the default 144x69 size used in the worked numbers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DisconnectedSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DisconnectSwitch";
            this.Size = new System.Drawing.Size(144, 69);
            this.ResumeLayout(false);

        }


        #endregion
    }

    /// <summary>
    /// Plain data holder pairing one name string with a list of strings; it has no behaviour, and
    /// nothing in this file uses it.
    /// </summary>
    public class ConnectedAP
    {
        public String iedName { get; set; }
        public System.Collections.Generic.List<String> apName { get; set; }
    }
}
