#region namespaces

using System;
using System.Drawing;

using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Timers;

#endregion

namespace Obsaro
{   


    #region AngularGague class definition

    /// <summary>
    ///  Simple and intuitive Angular Gauge control with single needle.<br></br>
    ///  It has two scales inside one control able to show a full scale range of the type ( 0 - 100 )
    ///  and a inner Gague of the same range.
    ///but you can change the Max and Min properies to something else.<br></br>
    ///  The needle can be made to the Right of the Left by specifying the type.
    /// 
    ///  <para>The control has following features.</para>
    /// <list type="bullet">
    ///<item>You can specify the range of the Gague by setting Max and Min properties.</item> 
    ///<item>According to the type of the gauge, the needle will be displayed accordingly.</item>
    ///<item>The number of divisions on the Gauge  can changed.</item>
    ///<item>The number of sub-divisions for each division , of the Gague can  
    ///   can changed.</item>    
    ///<item>The color of the inner ticks can changed.<br></br>
    ///   The display of the innner Gague values are optional.ShowInnerGagueLabel can be used for this.</item>
    ///<item>Value of the Gauge can be changed to be a floating value, and eventhough you need to specify <br></br>
    ///   the Max and Min values to be int</item>
    ///</list>
    /// </summary>
    public class AngularGauge : System.Windows.Forms.UserControl
    {

        #region Class definition and class variable definition

        #region User Control Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Color outerBorder = Color.Gray;
        private Color innerBorder = Color.Silver;
        private int innernoOfDivisions = 4;
        private int innernoOfSubDivisions = 4;
        private int min = 0;
        private int max = 100;
        private float fvalue = 0;
        private Font valuefont;
        private Font innerfont;
        private Font outerfont;
        private Color outercolorlabel = Color.Silver;
        private Color outercolortick = Color.GhostWhite;
        private Color colorValue = Color.DarkRed;
        private Color innercolorlabel = Color.Silver;
        private Color innercolortick = Color.GhostWhite;
        private int outernoOfDivisions = 5;
        private int outernoOfSubDivisions = 5;
        private bool showValue = false;
        private Color outerBackColor = Color.Black;
        private Color innerBackColor = Color.Black;
        private Color needlecolor = Color.Red;
        private int outerBorderThickNess = 2;
        private int innerBorderThickNess = 2;
        private int gapBetweenBorders = 20;
        private bool showInnerGaugeLabel = true;
        /// <summary>
        /// Defaults to Left, the first enum member.
        /// </summary>
        private GagugeType type;

        private System.Timers.Timer valueTimer = new System.Timers.Timer();// O bject to be used to redraw while having a delay
        /// <summary>
        /// This value reaches the timer only through the TimerValue setter. Until that setter runs,
        /// the timer stays disabled and the gauge never greys itself out.
        /// </summary>
        private int _timerValue = 1;// Time delay for drawing, in millisec
        private bool _NonAvail = false;// Allows object to be set into a non avail condition
        private Color _NonAvailColor = Color.Gray;// The color to show when in non avail condition
        
        #endregion

        #region private variables
        /// <summary>
        /// Private
        /// </summary>
        private RectangleF rectOuterBorder, rectTopArc, rectBottomArc, rectOuterCorner, rectInnerTopArc, rectInnerBottomArc, rectInnerCorner;
        private GraphicsPath gPathOuter, gPathInner;
        private float radius;
        private Brush brushText;
        private float DifferenceforDivision;
        private float DifferenceforSubDivision;
        private float x, y;
        private Pen penTickDivision, penTickSubDivision;
        /// <summary>
        /// These initial values match a Left gauge. Draw overwrites both on every paint according
        /// to TypeofGaguge.
        /// </summary>
        private float StartAngle = 180;
        private float EndAngle = 270;
        private int LengthofDivision, LengthofSubDivision;
        private float AngleForDivision, AngleForSubDivision;

        private float ValueForDisplay;
        private float OuterTextWidth;

        private PointF ponit1, ponit2, ponittext, centre = new PointF();
        private Size textsize;

        private float angleForValue;
        private RectangleF RectCentre;
        private GraphicsPath gpath;

        private GraphicsPath gpC = new GraphicsPath();
        private PointF centreC = new PointF();
        private RectangleF rectTopArcC, rectBottomArcC, rectOuterCornerC;
        private Region rgn;
        private float radiusC;
        #endregion

        /// <summary>
        /// Constructor which allows to change the control's flicker.
        /// </summary>
        public AngularGauge()
        {
            //Added to change the flicker
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            outerfont = new Font("Arial", 7, System.Drawing.FontStyle.Bold);
            innerfont = new Font("Arial", 6, System.Drawing.FontStyle.Bold);
            valuefont = new Font("Arial", 7);

            InitializeComponent();
            // Repaints the whole control on resize, because every shape is computed from the
            // current size.
            this.ResizeRedraw = true;
            // Builds an initial region from the size the control has at construction. Later size
            // changes and paints rebuild it.
            ClipBorder();
            setTimerSettings();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                valueTimer.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
                       components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            // Enforces a 60 × 60 minimum. Setting Width or Height here re-enters this method once,
            // and that second call passes both checks.
            if (this.Width < 60)
            {
                this.Width = 60;
            }
            if (this.Height < 60)
            {
                this.Height = 60;
            }
            // The region depends on the size, so it is rebuilt on every size change.
            ClipBorder();
            base.OnSizeChanged(e);
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Property which allows to change or get the Font of the outer gauge label.
        /// </summary>
        [Category("obmelin Widget")]
        public Font OuterLabelFont
        {
            get
            {
                return outerfont;
            }
            set
            {
                outerfont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Font of the inner gauge label.
        /// </summary>
        [Category("obmelin Widget")]
        public Font InnerLabelFont
        {
            get
            {
                return innerfont;
            }
            set
            {
                innerfont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Font of the value label.
        /// </summary>
        [Category("obmelin Widget")]
        public Font ValueFont
        {
            get
            {
                return valuefont;
            }
            set
            {
                valuefont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the color of the inner gauge label.
        /// </summary>
        [Category("obmelin Widget")]
        public Color InnerLabelColor
        {
            get
            {
                return innercolorlabel;
            }
            set
            {
                innercolorlabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the color of the inner gauge tick marks.
        /// </summary>
        [Category("obmelin Widget")]
        public Color InnerTickMarkColor
        {
            get
            {
                return innercolortick;
            }
            set
            {
                innercolortick = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the color of the outer gauge label.
        /// </summary>
        [Category("obmelin Widget")]
        public Color OuterLabelColor
        {
            get
            {
                return outercolorlabel;
            }
            set
            {
                outercolorlabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the color of the outer gauge tick marks.
        /// </summary>
        [Category("obmelin Widget")]
        public Color OuterTickMarkColor
        {
            get
            {
                return outercolortick;
            }
            set
            {
                outercolortick = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the color of the value label.
        /// </summary>
        [Category("obmelin Widget")]
        public Color ValueColor
        {
            get
            {
                return colorValue;
            }
            set
            {
                colorValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Flag to show or not to show the value.
        /// </summary>
        [Category("obmelin Widget")]
        public bool ShowValue
        {
            get
            {
                return showValue;
            }
            set
            {
                showValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Number of divisions in the out gauge. 
        /// </summary>
        [Category("obmelin Widget")]
        public int OuterNoOfDivisions
        {
            get
            {
                return outernoOfDivisions;
            }
            set
            {
                outernoOfDivisions = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Number of sub-divisions in every division in the out gauge.
        /// </summary>
        [Category("obmelin Widget")]
        public int OuterNoOfSubDivisions
        {
            get
            {
                return outernoOfSubDivisions;
            }
            set
            {
                outernoOfSubDivisions = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Number of divisions in the inner gauge.
        /// </summary>
        [Category("obmelin Widget")]
        public int InnerNoOfDivisions
        {
            get
            {
                return innernoOfDivisions;
            }
            set
            {
                innernoOfDivisions = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Number of sub-divisions in every division in the inner gauge.
        /// </summary>
        [Category("obmelin Widget")]
        public int InnerNoOfSubDivisions
        {
            get
            {
                return innernoOfSubDivisions;
            }
            set
            {
                innernoOfSubDivisions = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Minimum int value of  the Gague
        /// </summary>
        [Category("obmelin Widget")]
        public int Min
        {
            get
            {
                return min;
            }
            set
            {
                // Changing Min does not re-check the stored value, so it can lie outside the range
                // until the next Value set. The order of Min and Max is not enforced.
                min = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Maximum int value of  the Gague
        /// </summary>
        [Category("obmelin Widget")]
        public int Max
        {
            get
            {
                return max;
            }
            set
            {
                // Changing Max does not re-check the stored value, so it can lie outside the range
                // until the next Value set.
                max = value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// Property which allows to change or get the current value. Please note the value 
        /// is of type float.
        /// </summary>
        [Category("obmelin Widget")]
        public float Value
        {
            get
            {
                return fvalue;
            }
            set
            {
                // NonAvail is cleared before the range check, so even a rejected value brings the
                // gauge back from the grey state. Values outside Min..Max are silently ignored and
                // the previous value stays.
                NonAvail = false;
                if (valueTimer.Enabled)
                {
                    valueTimer.Stop();
                    valueTimer.Start();
                }
                if (value < Min)
                {
                    return;
                }
                if (value > Max)
                {
                    return;
                }
                fvalue = value;
                this.Invalidate();
            }
        }


        /// <summary>
        /// Property which allows to change or get the Color of the outer border
        /// </summary>
        [Category("obmelin Widget")]
        public Color OuterBorderColor
        {
            get
            {
                return outerBorder;
            }
            set
            {
                outerBorder = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Color of the inner border
        /// </summary>
        [Category("obmelin Widget")]
        public Color InnerBorderColor
        {
            get
            {
                return innerBorder;
            }
            set
            {
                innerBorder = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Color of the back color of the outer border
        /// </summary>
        [Category("obmelin Widget")]
        public Color OuterBackColor
        {
            get
            {
                return outerBackColor;
            }
            set
            {
                outerBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Color of the back color of the inner border
        /// </summary>
        [Category("obmelin Widget")]
        public Color InnerBackColor
        {
            get
            {
                return innerBackColor;
            }
            set
            {
                innerBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the Color of the needle.
        /// </summary>
        [Category("obmelin Widget")]
        public Color NeedleColor
        {
            get
            {
                return needlecolor;
            }
            set
            {
                needlecolor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the thickness of the outer border.
        /// </summary>
        [Category("obmelin Widget")]
        public int OuterBorderThickNess
        {
            get
            {
                return outerBorderThickNess;
            }
            set
            {
                outerBorderThickNess = value;
                this.Invalidate();
            }
        }

        /// <summary>
        ///  Property which allows to change or get the thickness of the inner border.
        /// </summary>
        [Category("obmelin Widget")]
        public int InnerBorderThickNess
        {
            get
            {
                return innerBorderThickNess;
            }
            set
            {
                innerBorderThickNess = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the gap between the outer and inner borders.
        /// The Minimum value is 0.
        /// </summary>
        [Category("obmelin Widget")]
        public int GapBetweenBorders
        {
            get
            {
                return gapBetweenBorders;
            }
            set
            {
                // Negative gaps are ignored and the old value stays. Zero is accepted.
                if ((value < 0))
                {
                    return;
                }
                gapBetweenBorders = value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// Property which allows to change or get the Flag which decides whether the inner gauge labels are to be shown or not
        /// </summary>
        [Category("obmelin Widget")]
        public bool ShowInnerGaugeLabel
        {
            get
            {
                return showInnerGaugeLabel;
            }
            set
            {
                showInnerGaugeLabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to change or get the type of guague needed.
        /// It takes two values GagugeType.Left and GagugeType.Right
        /// The Left Gauge will have the arc reducing in the anticlockwise direction and
        /// the needle moving from the left to right.
        /// With the right gauge it is exactly the other way round.
        /// </summary>
        [Category("obmelin Widget")]
        public GagugeType TypeofGaguge
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Property which allows to show the  object in color which shows it is no longer available
        /// </summary>
        public Color NonAvailColor
        {
            get { return _NonAvailColor; }
            set { _NonAvailColor = value; this.Invalidate(); }
        }

        public bool NonAvail
        {
            get { return _NonAvail; }
            set { _NonAvail = value; this.Invalidate(); }
        }

        /// <summary>
        /// Property which allows to set how many ms to wait before a value is set to Not Avail
        /// </summary>
        public int TimerValue
        {
            get { return _timerValue; }
            set
            {
                // System.Timers.Timer rejects an interval of zero or less with an exception.
                // AutoReset is left at its default, so Elapsed keeps firing every interval after
                // this. Setting Value restarts the timer, so the next grey-out comes TimerValue
                // after the latest update.
                valueTimer.Interval = (_timerValue = value);
                NonAvail = false;
                valueTimer.Enabled = true;
                valueTimer.Start();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Object which allows to set the timer so as to change the control to  a non avail condition
        /// </summary>
        public void setTimerSettings()
        {
            valueTimer.Enabled = false;
            valueTimer.SynchronizingObject = this;
            // Each call adds another Elapsed handler. The constructor already calls this once.
            valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
        }

        /// <summary>
        /// Instance when timer runs out
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnTimerEvent(object source, System.EventArgs e)
        {
            // Elapsed runs on the UI thread once the handle exists, because the gauge is the
            // timer's SynchronizingObject. This handler only sets the flag and requests a repaint.
            NonAvail = true;
            reDraw();
        }


        /// <summary>
        /// Function which redraws the object
        /// </summary>
        private void reDraw()
        {
            this.Invalidate();
        }



        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
            // Property setters such as GapBetweenBorders and TypeofGaguge only invalidate, so the
            // window region is rebuilt on every paint to follow them. Draw runs first and rebuilds
            // rectOuterBorder before using it, so the value ClipBorder leaves in that shared field
            // does not affect the drawing.
            ClipBorder();
        }

        /// <summary>
        /// Draw the Gauge with the needle.
        /// </summary>
        /// <param name="g">The Graphics object for drawing</param>
        private void Draw(Graphics g)
        {
            // Draws in this order: outer and inner backgrounds, optional grey-out, outer scale,
            // inner scale, then the needle. Later steps paint over earlier ones.
            try
            {
                gPathOuter = new GraphicsPath();
                gPathInner = new GraphicsPath();

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // The quarter-disc is sized from the shorter side so it fits in both directions.
                // For example, with a 200 × 150 control and a gap of 20, the radius is 150 − 20 =
                // 130.
                radius = (float)Math.Min(this.Width, this.Height) - this.GapBetweenBorders;

                // GDI+ angles are in degrees, clockwise from the positive x axis because y points
                // down. 180 is left and 270 is up, so a Left gauge sweeps from left to top around
                // a centre near the bottom-right corner.
                if (TypeofGaguge == GagugeType.Left)
                {
                    StartAngle = 180;
                    EndAngle = 270;

                    #region outer region
                    // The centre sits GapBetweenBorders + 1 px in from the bottom-right corner so
                    // the rounded corner of radius GapBetweenBorders fits. For example, a 200 ×
                    // 150 control with gap 20 gives a centre of (179, 129).
                    centre = new PointF(this.Width - this.GapBetweenBorders - 1, this.Height - this.GapBetweenBorders - 1);

                    rectOuterBorder = new RectangleF(centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
                    // With the limiting side, the arc rectangle starts at −1 (for example 129 −
                    // 130). Shrinking by 1 puts the arc exactly on the control's edge.
                    rectOuterBorder.Inflate(-1, -1);

                    rectTopArc = new RectangleF(centre.X - GapBetweenBorders + 1, centre.Y - radius + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectBottomArc = new RectangleF(centre.X - radius + 1, centre.Y - GapBetweenBorders + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectOuterCorner = new RectangleF(rectBottomArc.X + radius - rectBottomArc.Width / 2, rectBottomArc.Y, rectBottomArc.Width, rectBottomArc.Height);

                    // Outline: the large quarter arc, then arcs of radius GapBetweenBorders
                    // rounding the three corners of the quarter-disc. GraphicsPath joins
                    // consecutive segments of a figure with straight lines, so only some of the
                    // joining lines are added explicitly.
                    gPathOuter.AddArc(rectOuterBorder, 180, 90);

                    gPathOuter.AddArc(rectTopArc, 270, 90);

                    gPathOuter.AddLine(rectTopArc.Right, rectTopArc.Top + rectTopArc.Height / 2, rectTopArc.Right, centre.Y);

                    gPathOuter.AddArc(rectOuterCorner, 0, 90);

                    gPathOuter.AddLine(rectBottomArc.Left + rectBottomArc.Width / 2, rectBottomArc.Bottom, centre.X, rectBottomArc.Bottom);

                    gPathOuter.AddArc(rectBottomArc, 90, 90);

                    gPathOuter.CloseAllFigures();

                    g.FillPath(new SolidBrush(this.OuterBackColor), gPathOuter);
                    g.DrawPath(new Pen(this.OuterBorderColor, this.OuterBorderThickNess), gPathOuter);
                    #endregion

                    #region inner region
                    // Shrinking by GapBetweenBorders − 1 on top of the earlier −1 gives the inner
                    // arc a radius exactly GapBetweenBorders smaller than the outer one.
                    rectOuterBorder.Inflate(-GapBetweenBorders + 1, -GapBetweenBorders + 1);

                    // GapBetweenBorders / 2 is integer division, so an odd gap loses half a pixel.
                    // For example, 21 / 2 = 10.
                    rectInnerTopArc = new RectangleF(centre.X - GapBetweenBorders / 2, centre.Y - radius + GapBetweenBorders, GapBetweenBorders, GapBetweenBorders);

                    rectInnerBottomArc = new RectangleF(centre.X - radius + GapBetweenBorders, centre.Y - GapBetweenBorders / 2, GapBetweenBorders, GapBetweenBorders);

                    rectInnerCorner = new RectangleF(rectBottomArc.X - 1 + radius - rectInnerBottomArc.Width / 2, rectInnerBottomArc.Y, rectInnerBottomArc.Width, rectInnerBottomArc.Height);

                    gPathInner.AddArc(rectOuterBorder, 180, 90);

                    gPathInner.AddArc(rectInnerTopArc, 270, 90);

                    gPathInner.AddLine(rectInnerTopArc.Right, rectInnerTopArc.Top + rectInnerTopArc.Height / 2, rectInnerTopArc.Right, centre.Y);

                    gPathInner.AddArc(rectInnerCorner, 0, 90);

                    gPathInner.AddLine( rectInnerBottomArc.Left + rectInnerTopArc.Width / 2, rectInnerBottomArc.Bottom, centre.X, rectInnerBottomArc.Bottom);

                    gPathInner.AddArc(rectInnerBottomArc, 90, 90);

                    gPathInner.CloseAllFigures();

                    g.FillPath(new SolidBrush(this.InnerBackColor), gPathInner);
                    g.DrawPath(new Pen(this.InnerBorderColor, this.InnerBorderThickNess), gPathInner);
                    #endregion
                }
                else
                {
                    // A Right gauge sweeps from top (270) to right (360) around a centre near the
                    // bottom-left corner. The needle still moves clockwise from Min to Max.
                    StartAngle = 270;
                    EndAngle = 360;

                    #region outer region
                    // Mirrors the Left centre. The centre sits GapBetweenBorders + 1 px in from
                    // the bottom-left corner.
                    centre = new PointF(GapBetweenBorders + 1, this.Height - this.GapBetweenBorders - 1);

                    rectOuterBorder = new RectangleF(centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
                    rectOuterBorder.Inflate(-1, -1);

                    rectTopArc = new RectangleF(centre.X - GapBetweenBorders - 1, centre.Y - radius + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectBottomArc = new RectangleF(centre.X + radius - GapBetweenBorders * 2, centre.Y - GapBetweenBorders + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectOuterCorner = new RectangleF(rectBottomArc.X - radius + rectBottomArc.Width / 2, rectBottomArc.Y - 1, rectBottomArc.Width, rectBottomArc.Height);

                    gPathOuter.AddArc(rectTopArc, 180, 90);

                    gPathOuter.AddArc(rectOuterBorder, 270, 90);

                    gPathOuter.AddArc(rectBottomArc, 0, 90);

                    gPathOuter.AddLine(rectBottomArc.Right - rectBottomArc.Width / 2, rectBottomArc.Bottom, centre.X, rectBottomArc.Bottom);

                    gPathOuter.AddArc(rectOuterCorner, 90, 90);

                    gPathOuter.AddLine(rectOuterCorner.Left, rectOuterCorner.Top - GapBetweenBorders / 2, rectOuterCorner.Left, rectTopArc.Top + rectTopArc.Height / 2);

                    gPathOuter.CloseAllFigures();

                    g.FillPath(new SolidBrush(this.OuterBackColor), gPathOuter);
                    g.DrawPath(new Pen(this.OuterBorderColor, this.OuterBorderThickNess), gPathOuter);
                    #endregion

                    #region inner region
                    rectOuterBorder.Inflate(-GapBetweenBorders + 1, -GapBetweenBorders + 1);

                    rectInnerTopArc = new RectangleF(centre.X - GapBetweenBorders / 2 - 1, centre.Y - radius + GapBetweenBorders, GapBetweenBorders, GapBetweenBorders);

                    rectInnerBottomArc = new RectangleF(centre.X + radius - GapBetweenBorders * 2, centre.Y - GapBetweenBorders / 2, GapBetweenBorders, GapBetweenBorders);

                    rectInnerCorner = new RectangleF(rectInnerTopArc.X, rectInnerBottomArc.Y, rectInnerBottomArc.Width, rectInnerBottomArc.Height);

                    gPathInner.AddArc(rectInnerTopArc, 180, 90);

                    gPathInner.AddArc(rectOuterBorder, 270, 90);

                    gPathInner.AddArc(rectInnerBottomArc, 0, 90);

                    gPathInner.AddLine(rectInnerBottomArc.Right - rectInnerBottomArc.Width / 2, rectInnerBottomArc.Bottom, rectInnerTopArc.Left + rectInnerTopArc.Width / 2, rectInnerBottomArc.Bottom);

                    gPathInner.AddArc(rectInnerCorner,90, 90);

                    gPathInner.AddLine(rectInnerCorner.Left, rectInnerBottomArc.Bottom - rectInnerBottomArc.Height / 2, rectInnerCorner.Left, rectInnerTopArc.Bottom - rectInnerTopArc.Height / 2);

                    gPathInner.CloseAllFigures();

                    g.FillPath(new SolidBrush(this.InnerBackColor), gPathInner);
                    g.DrawPath(new Pen(this.InnerBorderColor, this.InnerBorderThickNess), gPathInner);
                    #endregion
                }

                // The grey-out fills the whole outer outline after both background fills but
                // before the ticks, labels and needle. It therefore hides both backgrounds while
                // the scale and needle stay visible on top. The outer outline encloses the inner
                // one, so one fill covers both.
                if (_NonAvail)
                {
                    g.FillPath(new SolidBrush(_NonAvailColor), gPathOuter);
                    g.DrawPath(new Pen(_NonAvailColor, this.OuterBorderThickNess), gPathOuter);
                }

                // From here on, radius is the inner border's radius. Outer ticks are drawn inward
                // from it, and outer labels go outward into the band between the borders.
                radius -= this.GapBetweenBorders;

                brushText = new SolidBrush(this.OuterLabelColor);

                // Angle per division and per sub-division. With the defaults of 5 and 5 this is 90
                // / 5 = 18° and 18 / 5 = 3.6°. A count of zero gives a zero divisor here.
                DifferenceforDivision = (EndAngle - StartAngle) / this.OuterNoOfDivisions;
                DifferenceforSubDivision = ((EndAngle - StartAngle) / this.OuterNoOfDivisions) / this.OuterNoOfSubDivisions;
                x = 0; y = 0;
                penTickDivision = new Pen(OuterTickMarkColor, 3);
                penTickSubDivision = new Pen(OuterTickMarkColor, 1.5f);

                // The major tick is drawn from radius to radius − LengthofDivision + 2, so the 8
                // and 4 here give visible lengths of 6 px and 4 px.
                LengthofDivision = 8;
                LengthofSubDivision = 4;

                AngleForDivision = StartAngle;
                AngleForSubDivision = StartAngle;

                ValueForDisplay = this.Min;
                OuterTextWidth = 0;

                #region Outer Tick Marks And Labels
                AngleForDivision = StartAngle;
                AngleForSubDivision = StartAngle;

                // Each pass draws the major tick and label at the start of its division. The tick
                // at EndAngle is added only in the last pass, so N divisions give N + 1 major
                // ticks.
                for (int i = 0; i < OuterNoOfDivisions; i++)
                {
                    x = centre.X + radius * (float)Math.Cos( AngleForDivision * (float)Math.PI / 180.0f);
                    y = centre.Y + radius * (float)Math.Sin( AngleForDivision * (float)Math.PI / 180.0f);
                    ponit1 = new PointF(x, y);

                    x = centre.X + (radius - LengthofDivision + 2) * (float)Math.Cos( AngleForDivision * (float)Math.PI / 180.0f);
                    y = centre.Y + (radius - LengthofDivision + 2) * (float)Math.Sin( AngleForDivision * (float)Math.PI / 180.0f);
                    ponit2 = new PointF(x, y);

                    textsize = g.MeasureString(ValueForDisplay.ToString(), this.OuterLabelFont).ToSize();

                    // The label centre is half the text width beyond the tick radius, so the text
                    // sits outside the tick in the outer band.
                    x = centre.X + (radius + textsize.Width / 2) * (float)Math.Cos( AngleForDivision * (float)Math.PI / 180.0f);
                    y = centre.Y + (radius + textsize.Width / 2) * (float)Math.Sin( AngleForDivision * (float)Math.PI / 180.0f);
                    ponittext = new PointF(x, y);

                    g.DrawString(ValueForDisplay.ToString(), this.OuterLabelFont, brushText, ponittext.X - textsize.Width / 2, ponittext.Y - textsize.Height / 2, new StringFormat(  System.Drawing.StringFormatFlags.MeasureTrailingSpaces));

                    if (textsize.Width > OuterTextWidth)
                    {
                        OuterTextWidth = textsize.Width;
                    }

                    AngleForSubDivision = AngleForDivision;
                    AngleForDivision += DifferenceforDivision;

                    g.DrawLine( penTickDivision, ponit2, ponit1);

                    // Label step is (Max − Min) / divisions, rounded to 2 decimals. With 0..100
                    // and 5 divisions the labels are 0, 20, 40, 60, 80, 100. The clamp keeps
                    // accumulated rounding from printing a label above Max.
                    ValueForDisplay = (float)Math.Round(ValueForDisplay + (float)(Max - Min) / OuterNoOfDivisions, 2);

                    if (ValueForDisplay > Max)
                    {
                        ValueForDisplay = Max;
                    }

                    for (int j = 0; j < OuterNoOfSubDivisions; j++)
                    {
                        // j = 0 falls on the major tick already drawn, so only the sub-ticks
                        // between majors are drawn. Five sub-divisions give 4 minor ticks per
                        // division.
                        if (j != 0)
                        {
                            x = centre.X + radius * (float)Math.Cos( AngleForSubDivision *(float)Math.PI / 180.0f);
                            y = centre.Y + radius * (float)Math.Sin( AngleForSubDivision *(float)Math.PI / 180.0f);
                            ponit1 = new PointF(x, y);

                            x = centre.X + (radius - LengthofSubDivision) * (float)Math.Cos( AngleForSubDivision *(float)Math.PI / 180.0f);
                            y = centre.Y + (radius - LengthofSubDivision) * (float)Math.Sin( AngleForSubDivision *(float)Math.PI / 180.0f);
                            ponit2 = new PointF(x, y);

                            g.DrawLine(penTickSubDivision, ponit2, ponit1);
                        }

                        AngleForSubDivision += DifferenceforSubDivision;
                    }

                    // Closing tick and label at EndAngle. ValueForDisplay has already been stepped
                    // to the last label value.
                    if (i == OuterNoOfDivisions - 1)
                    {
                        x = centre.X + radius * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + radius * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponit1 = new PointF(x, y);

                        x = centre.X + (radius - LengthofDivision + 2) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + (radius - LengthofDivision + 2) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponit2 = new PointF(x, y);

                        g.DrawLine(penTickDivision, ponit2, ponit1);

                        textsize = g.MeasureString(ValueForDisplay.ToString(), this.OuterLabelFont).ToSize();

                        x = centre.X + (radius + textsize.Width / 2) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + (radius + textsize.Width / 2 - 3) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponittext = new PointF(x, y);

                        g.DrawString(ValueForDisplay.ToString(), this.OuterLabelFont, brushText, ponittext.X - textsize.Width / 2, ponittext.Y - textsize.Height / 2);

                        if (textsize.Width > OuterTextWidth)
                        {
                            OuterTextWidth = textsize.Width;
                        }


                    }
                }
                #endregion

                #region Inner Tick Mars and Labels
                // This flag hides the whole inner scale, both its ticks and its labels, not only
                // the labels.
                if (this.ShowInnerGaugeLabel)
                {
                    DifferenceforDivision = (EndAngle - StartAngle) / InnerNoOfDivisions;
                    DifferenceforSubDivision = (((EndAngle - StartAngle) / InnerNoOfDivisions) / InnerNoOfSubDivisions);

                    brushText = new SolidBrush(InnerLabelColor);
                    penTickDivision = new Pen(InnerTickMarkColor, 2);
                    penTickSubDivision = new Pen(InnerTickMarkColor, 1);
                    LengthofDivision = 6;
                    LengthofSubDivision = 2;

                    AngleForDivision = StartAngle;
                    AngleForSubDivision = StartAngle;

                    ValueForDisplay = this.Min;

                    for (int i = 0; i < InnerNoOfDivisions; i++)
                    {
                        // The inner scale sits at two thirds of the reduced radius. For example,
                        // 110 × 2 / 3 ≈ 73.3 px from the centre.
                        x = centre.X + radius / 3 * 2 * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + radius / 3 * 2 * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponit1 = new PointF(x, y);

                        x = centre.X + (radius / 3 * 2 - LengthofDivision + 2) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + (radius / 3 * 2 - LengthofDivision + 2) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponit2 = new PointF(x, y);

                        textsize = g.MeasureString(this.ValueForDisplay.ToString(), this.InnerLabelFont).ToSize();

                        // Inner labels go inward of the tick, half their width past its inner end,
                        // the opposite side from the outer labels.
                        x = centre.X + (radius / 3 * 2 - LengthofDivision + 2 - textsize.Width / 2) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                        y = centre.Y + (radius / 3 * 2 - LengthofDivision + 2 - textsize.Width / 2) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                        ponittext = new PointF(x, y);

                        g.DrawString(this.ValueForDisplay.ToString(), this.InnerLabelFont, brushText, ponittext.X - textsize.Width / 2, ponittext.Y - textsize.Height / 2);

                        AngleForSubDivision = AngleForDivision;
                        AngleForDivision += DifferenceforDivision;
                        g.DrawLine(penTickDivision, ponit2, ponit1);

                        // Same stepping and clamp as the outer labels, using the inner division
                        // count.
                        ValueForDisplay = (float)Math.Round(ValueForDisplay + (float)(Max - Min) / InnerNoOfDivisions, 2);

                        if (ValueForDisplay > Max)
                        {
                            ValueForDisplay = Max;
                        }

                        for (int j = 0; j < InnerNoOfSubDivisions; j++)
                        {
                            if (j != 0)
                            {
                                x = centre.X + radius / 3 * 2 * (float)Math.Cos(AngleForSubDivision * (float)Math.PI / 180.0f);
                                y = centre.Y + radius / 3 * 2 * (float)Math.Sin(AngleForSubDivision * (float)Math.PI / 180.0f);
                                ponit1 = new PointF(x, y);

                                x = centre.X + (radius / 3 * 2 - LengthofSubDivision) * (float)Math.Cos(AngleForSubDivision * (float)Math.PI / 180.0f);
                                y = centre.Y + (radius / 3 * 2 - LengthofSubDivision) * (float)Math.Sin(AngleForSubDivision * (float)Math.PI / 180.0f);
                                ponit2 = new PointF(x, y);

                                g.DrawLine(penTickSubDivision, ponit2, ponit1);
                            }

                            AngleForSubDivision += DifferenceforSubDivision;
                        }

                        if (i == InnerNoOfDivisions - 1)
                        {
                            x = centre.X + radius / 3 * 2 * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                            y = centre.Y + radius / 3 * 2 * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                            ponit1 = new PointF(x, y);

                            x = centre.X + (radius / 3 * 2 - LengthofDivision + 2) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                            y = centre.Y + (radius / 3 * 2 - LengthofDivision + 2) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                            ponit2 = new PointF(x, y);

                            g.DrawLine(penTickDivision, ponit2, ponit1);

                            textsize = g.MeasureString(this.ValueForDisplay.ToString(), this.InnerLabelFont).ToSize();

                            x = centre.X + (radius / 3 * 2 - textsize.Width / 2 - 3) * (float)Math.Cos(AngleForDivision * (float)Math.PI / 180.0f);
                            y = centre.Y + (radius / 3 * 2 - textsize.Width / 2) * (float)Math.Sin(AngleForDivision * (float)Math.PI / 180.0f);
                            ponittext = new PointF(x, y);

                            g.DrawString(this.ValueForDisplay.ToString(), this.InnerLabelFont, brushText, ponittext.X - textsize.Width / 2, ponittext.Y - textsize.Height / 2);
                        }
                    }
                }
                #endregion

                #region  Draw the Needle
                RectCentre = new RectangleF(centre.X - 4, centre.Y - 4, 8, 8);
                g.FillEllipse(new SolidBrush(this.NeedleColor), RectCentre);

                // Maps Value linearly onto the 90° sweep. For example, with Min 0, Max 100, Value
                // 25 and a Left gauge, the angle is 180 + 0.25 × 90 = 202.5°. Value is a float, so
                // the division is done in floating point even though Min and Max are ints.
                angleForValue = StartAngle + (Value - Min) / (Max - Min) * (EndAngle - StartAngle);

                // The transform is left in place after the needle. Anything drawn after this point
                // in the same paint would be moved and rotated with the needle.
                g.TranslateTransform(centre.X, centre.Y);
                g.RotateTransform(angleForValue);

                gpath = new GraphicsPath();

                // The needle runs from the edge of the 8 px centre dot to half the width of
                // rectOuterBorder. By now that rectangle has been shrunk by 1 and then by
                // GapBetweenBorders − 1, so half its width equals the reduced radius, the radius
                // the outer ticks start from. For example, with radius 130 and a gap of 20, the
                // needle ends 110 px from the centre.
                gpath.AddLine(RectCentre.Width / 2, 0, rectOuterBorder.Width / 2, 0);

                gpath.CloseAllFigures();

                g.DrawPath(new Pen(this.NeedleColor, 1.6f), gpath);
                
                #endregion

                gpath.Dispose();
                gPathInner.Dispose();
                gPathOuter.Dispose();
                penTickDivision.Dispose();
                penTickSubDivision.Dispose();
                brushText.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception ends this paint early and is only logged. The control then shows
                // whatever was drawn before the failure, and the disposals below are skipped.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Builds the same outline as Draw's outer path, grown by 2 px. It sets it as the control's
        /// Region so the corners outside the quarter shape are not part of the control. The drawn
        /// arc is shrunk by 1 and the clip grown by 2. A centred border stroke therefore has about
        /// 3 px of room before it is cut, which covers a thickness up to about 6.
        /// </summary>
        private void ClipBorder()
        {
            try
            {
                gpC = new GraphicsPath();

                // Same size, centre and radius rules as Draw, kept in separate fields so building
                // the clip does not disturb the centre used for drawing.
                radiusC = (float)Math.Min(this.Width, this.Height) - this.GapBetweenBorders;
                if (TypeofGaguge == GagugeType.Left)
                {
                    #region outer region
                    centreC = new PointF(this.Width - this.GapBetweenBorders - 1, this.Height - this.GapBetweenBorders - 1);

                    // This writes the rectOuterBorder field shared with Draw. Draw reassigns it at
                    // the start of each paint, so this +2 inflation never reaches the needle
                    // length.
                    rectOuterBorder = new RectangleF(centreC.X - radiusC, centreC.Y - radiusC, radiusC * 2, radiusC * 2);
                    rectOuterBorder.Inflate(+2, +2);

                    rectTopArcC = new RectangleF(centreC.X - GapBetweenBorders + 1, centreC.Y - radiusC + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectBottomArcC = new RectangleF(centreC.X - radiusC + 1, centreC.Y - GapBetweenBorders + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectOuterCornerC = new RectangleF(rectBottomArcC.X + radiusC - rectBottomArcC.Width / 2, rectBottomArcC.Y, rectBottomArcC.Width, rectBottomArcC.Height);

                    rectOuterCornerC.Inflate(+2, +2);
                    rectBottomArcC.Inflate(+2, +2);
                    rectTopArcC.Inflate(+2, +2);

                    gpC.AddArc(rectOuterBorder, 180, 90);

                    gpC.AddArc(rectTopArcC, 270, 90);

                    gpC.AddLine(rectTopArcC.Right, rectTopArcC.Top + rectTopArcC.Height / 2, rectTopArcC.Right, centreC.Y);

                    gpC.AddArc(rectOuterCornerC, 0, 90);

                    gpC.AddLine(rectBottomArcC.Left + rectBottomArcC.Width / 2, rectBottomArcC.Bottom, centreC.X, rectBottomArcC.Bottom);

                    gpC.AddArc(rectBottomArcC, 90, 90);

                    gpC.CloseAllFigures();

                    // A new Region replaces the control's region on every call, including every
                    // paint and resize.
                    rgn = new Region(gpC);
                    this.Region = rgn;

                    #endregion
                }
                else
                {
                    #region outer region
                    centreC = new PointF(GapBetweenBorders + 1, this.Height - this.GapBetweenBorders - 1);

                    rectOuterBorder = new RectangleF(centreC.X - radiusC, centreC.Y - radiusC, radiusC * 2, radiusC * 2);
                    rectOuterBorder.Inflate(+2, +2);

                    rectTopArcC = new RectangleF(centreC.X - GapBetweenBorders - 1, centreC.Y - radiusC + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectBottomArcC = new RectangleF(centreC.X + radiusC - GapBetweenBorders * 2, centreC.Y - GapBetweenBorders + 1, GapBetweenBorders * 2 - 1, GapBetweenBorders * 2 - 1);

                    rectOuterCornerC = new RectangleF(rectBottomArcC.X - radiusC + rectBottomArcC.Width / 2, rectBottomArcC.Y - 1, rectBottomArcC.Width, rectBottomArcC.Height);

                    rectOuterCornerC.Inflate(+2, +2);
                    rectBottomArcC.Inflate(+2, +2);
                    rectTopArcC.Inflate(+2, +2);

                    gpC.AddArc(rectTopArcC, 180, 90);

                    gpC.AddArc(rectOuterBorder, 270, 90);

                    gpC.AddArc(rectBottomArcC, 0, 90);

                    gpC.AddLine(rectBottomArcC.Right - rectBottomArcC.Width / 2, rectBottomArcC.Bottom, centreC.X, rectBottomArcC.Bottom);

                    gpC.AddArc(rectOuterCornerC, 90, 90);

                    gpC.AddLine(rectOuterCornerC.Left, rectOuterCornerC.Top - GapBetweenBorders / 2, rectOuterCornerC.Left, rectTopArcC.Top + rectTopArcC.Height / 2);

                    gpC.CloseAllFigures();

                    rgn = new Region(gpC);
                    this.Region = rgn;
                    #endregion
                }

                gpC.Dispose();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        #endregion

        /// <summary>
        /// enum which is used to specify the type of arc. 
        /// </summary>
        public enum GagugeType
        {
            /// <summary>
            /// Left type Gague
            /// </summary>
            Left,
            
            /// <summary>
            /// Right type Gague
            /// </summary>
            Right

        }
    }
    #endregion
}
