#region usings
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
#endregion usings

namespace Obsaro
{
	/// <summary>
	/// Vertical linear gauge control.
	/// </summary>
    public class LinearGauge : UserControl
	{
        #region Variables
        Font labelfont;
        Font valuefont;
		
		Color outerBorder = Color.Maroon;
		Color innerBorder = Color.DimGray;
		Color outerBackColor = Color.White;
		Color innerBackColor = Color.LavenderBlush;
		
		Color gaugeouterBackColor = Color.White;
		Color gaugeinnerForeColor = Color.Red;
		Color gaugeinnerBackColor = Color.Black;
		
		Color colorlabel = Color.DarkRed;
		Color colortick = Color.DarkRed;
		Color colorValue = Color.DarkRed;
        Color gaugeouterBorder = Color.Gray;

		
	
		bool showValue;
		
		int noOfDivisions = 5;
		int noOfSubDivisions = 4;

         float min;
        float max = 100;
        float fvalue;
		bool showRightTickmarks = true;

		RectangleF rectOuterBorder;
		RectangleF rectOuterFill;
		RectangleF rectInnerBorder;
		RectangleF rectInnerFill;

		string strExpr = "";
		
		int iGapBetweenBorders = 4;
        int lenScaleLarge = 3;
        int lenScalesmall = 1;

        bool _NonAvail;
        Color _NonAvailColor=Color.Gray;
		
		float StartLocationForLabel;
		float SizeofGagueIndicator;
		RectangleF rectLowerArcForindicator;
		RectangleF rectUpperArcForindicator;
		GraphicsPath gpath;
		float BottomStartAngle, BottomSweep;
		float xonArcLeft, yonArcLeft, xonArcRight, yonArcRight;
		Brush brushText;
        Pen penTick1;
        Pen penTick2;
		float HeightOfGauge;

        Brush brush;

        int _timerValue=1;

        System.Timers.Timer valueTimer = new System.Timers.Timer();

		private System.ComponentModel.IContainer components;
		#endregion variables
		
		#region Constructor/destructor
		/// <summary>
		/// Create a new instance of <see cref="LinearGauge"/>
		/// </summary>
		public LinearGauge()
		{
			// All drawing happens in the Paint handler, background erase is skipped and frames are
			// double buffered, so frequent Value updates repaint without flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer , true);
			labelfont= new Font("Arial",6,FontStyle.Bold);
			valuefont= new Font("Arial",6,FontStyle.Bold);
			
			InitializeComponent();
            this.Paint += new PaintEventHandler(LinearGauge_Paint);

            // Every size in Draw comes from Width and Height, so a resize must repaint the whole
            // control.
            ResizeRedraw = true;

            // The timer stays off here and starts only when TimerValue is assigned.
            setTimerSettings();
		}

      #endregion
      #region Properties

        /// <summary>
        /// Gets / Sets the Length of the Large Scale. 
        /// </summary>
        [Category("obmelin Widget")]
        public int LengthOfLargeScale
        {
            get { return lenScaleLarge; }
            set
            {
                // The large tick is kept within 0 to 10 and never shorter than the small tick.
                // Other values are ignored without error, so to shrink both, lower the small tick
                // first.
                if (value >= 0 && value <= 10 && value >= LengthOfSmallScale)
                {
                    lenScaleLarge = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets / Sets the Length of the small Scale. 
        /// </summary>
        [Category("obmelin Widget")]
        public int LengthOfSmallScale
        {
            get { return lenScalesmall; }
            set
            {
                // The small tick is kept within 0 to 5 and never longer than the large tick. Other
                // values are ignored, so to grow both, raise the large tick first.
                if (value >= 0 && value <= 5 && value <= LengthOfLargeScale)
                {
                    lenScalesmall = value;
                    Invalidate();
                }
            }
        }

      /// <summary>
      /// Gets / Sets the Gap between Borders.
      /// </summary>
      [Category("obmelin Widget")]
      public int GapBetweenBorders
      {
          get { return iGapBetweenBorders; }
          set
          {
              // Negative gaps are ignored. The gap shrinks the inner border on every side, so the
              // default 4 makes it 8 px narrower and shorter than the outer one.
              if (value >= 0)
              {
                  iGapBetweenBorders = value;
                  Invalidate();
              }
          }
      }

	/// <summary>
	/// Gets / Sets the Font of the Scale. 
	/// </summary>
      [Category("obmelin Widget")]
	public Font LabelFont
	{
    get { return labelfont; }
    set { labelfont = value; Invalidate(); }
	}

    /// <summary>
    /// Gets / Sets the Font of the Value. 
    /// </summary>
    [Category("obmelin Widget")]
    public Font ValueFont
    {
        get { return valuefont; }
        set { valuefont = value; Invalidate(); }
    }
      

    /// <summary>
    /// Gets / Sets the Color of the outer border.
    /// </summary>
    [Category("obmelin Widget")]
    public Color OuterBorder
    {
        get { return outerBorder; }
        set { outerBorder = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the inner border.
    /// </summary>
    [Category("obmelin Widget")]
    public Color InnerBorder
    {
        get { return innerBorder; }
        set { innerBorder = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the outer Background.
    /// </summary>
    [Category("obmelin Widget")]
    public Color OuterBackColor
    {
        get { return outerBackColor; }
        set { outerBackColor = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the inner Background.
    /// </summary>
    [Category("obmelin Widget")]
    public Color InnerBackColor
    {
        get { return innerBackColor; }
        set { innerBackColor = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the outer border of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public Color GaugeOuterBorder
    {
        get { return gaugeouterBorder; }
        set { gaugeouterBorder = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the outer Background of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public Color GaugeOuterBackColor
    {
        get { return gaugeouterBackColor; }
        set { gaugeouterBackColor = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the inner Foreground of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public Color GaugeInnerForeColor
    {
        get { return gaugeinnerForeColor; }
        set { gaugeinnerForeColor = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the inner Background of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public Color GaugeInnerBackColor
    {
        get { return gaugeinnerBackColor; }
        set { gaugeinnerBackColor = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the Label.
    /// </summary>
    [Category("obmelin Widget")]
    public Color LabelColor
    {
        get { return colorlabel; }
        set { colorlabel = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the Tickmarks.
    /// </summary>
    [Category("obmelin Widget")]
    public Color TickMarkColor
    {
        get { return colortick; }
        set { colortick = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Color of the Value.
    /// </summary>
    [Category("obmelin Widget")]
    public Color ValueColor
    {
        get { return colorValue; }
        set { colorValue = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets whether the Value needs to be shown or not.
    /// </summary>
    [Category("obmelin Widget")]
    public bool ShowValue
    {
        get { return showValue; }
        set { showValue = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Number of Divisions.
    /// </summary>
    [Category("obmelin Widget")]
    public int NoOfDivisions
    {
        get { return noOfDivisions; }
        set { noOfDivisions = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Number of SubDivisions.
    /// </summary>
    [Category("obmelin Widget")]
    public int NoOfSubDivisions
    {
        get { return noOfSubDivisions; }
        set { noOfSubDivisions = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Minimum Value of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public float Min
    {
        get { return min; }
        set { min = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Maximum Value of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public float Max
    {
        get { return max; }
        set { max = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Value of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public float Value
    {
        get { return fvalue; }
        set
        {
            // Any write clears the grey state, even one that is then rejected. A value outside
            // Min..Max is dropped and the previous value stays drawn. With Min 0 and Max 100,
            // writing 150 keeps the old level but restores the normal colours. The timer starts
            // a full interval again.
            NonAvail = false;
            if (valueTimer.Enabled)
            {
                valueTimer.Stop();
                valueTimer.Start();
            }
            if (value < Min)
                return;

            if (value > Max)
                return;
            fvalue = value;

            Invalidate();
        }
    }

    /// <summary>
    /// Gets / Sets the Title of the Gauge.
    /// </summary>
    [Category("obmelin Widget")]
    public string Expression
    {
        get { return strExpr; }
        set { strExpr = value; Invalidate(); }
    }

    /// <summary>
    /// Gets / Sets the Tickmarks to be shown on the Right.
    /// </summary>
    [Category("obmelin Widget")]
    public bool ShowRightTickMarks
    {
        get { return showRightTickmarks; }
        set
        {
            showRightTickmarks = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Gets / Sets the Color of the Gauge when NonAvailavle..
    /// </summary>
    public Color NonAvailColor
    {
        get { return _NonAvailColor; }
        set { _NonAvailColor = value; Invalidate(); }
    }

    /// <summary>
    ///  Gets / Sets the timer to be Enable Or Disable.
    /// </summary>
    public bool TimerEnable
    {
        get { return valueTimer.Enabled; }
        set
        {
            valueTimer.Enabled = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Gets / Sets Whether the Gauge is NonAvailavle or Available.
    /// </summary>
    public bool NonAvail
    {
        get { return _NonAvail; }
        set { _NonAvail = value; Invalidate(); }
    }

    public void setTimerSettings()
    {
        valueTimer.Enabled = false;
        valueTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerEvent);
    }

    /// <summary>
    /// System.Timers.Timer repeats by default, so this greys the gauge once per interval without
    /// values. The gauge stays grey until the next Value write clears NonAvail. An exception
    /// from BeginInvoke, as after the handle is gone, is swallowed by the timer.
    /// </summary>
    private void OnTimerEvent(object source, EventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new EventHandler(OnTimerEvent), source, e);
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
    /// This is the interval in milliseconds and must be positive, because System.Timers.Timer
    /// rejects zero or negative intervals. Assigning it also clears the grey state and starts the
    /// timer.
    /// </summary>
    public int TimerValue
    {
        get { return _timerValue; }
        set
        {
            _timerValue = value;
            valueTimer.Interval = _timerValue;
            NonAvail = false;
            valueTimer.Enabled = true;
            valueTimer.Start();
            this.Invalidate();
        }
    }

    #endregion Properties
      #region Methods

        /// <summary>
        /// To Paint the Controls.
        /// </summary>
    private void LinearGauge_Paint(object sender, PaintEventArgs e)
   {
      // Drawing errors are logged and swallowed, so a failed paint leaves the control partly drawn
      // instead of throwing into the message loop.
      try
      {
          Graphics g = e.Graphics;
          Draw(g);
      
      }
      catch (Exception ex)
      {
          LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
      }
   }

    /// <summary>
    /// This routine does the actual drawing.
    /// </summary>
    /// <param name="g"></param>
    void Draw(Graphics g)
    {
      g.SmoothingMode=SmoothingMode.AntiAlias;
      g.TextRenderingHint=TextRenderingHint.AntiAlias;

      //First let us draw the outer and inner borders. 
      rectOuterBorder = new RectangleF(2, 2, this.Width - 4, this.Height - 4);
      // The fill sits one pixel inside the outline on each side. A width of 64 gives a 60 px
      // outline and a 58 px fill.
      rectOuterFill = new RectangleF(3, 3, this.Width - 6, this.Height - 6);

      rectInnerBorder = rectOuterBorder;
      rectInnerBorder.Inflate(-GapBetweenBorders, - GapBetweenBorders);

      rectInnerFill = rectInnerBorder;
      rectInnerFill.Inflate(-1, -1);

      // Layers are painted back to front: borders, scale labels, gauge outline, gauge fills, then
      // the level shape. Each layer covers the one before it.
      if(!_NonAvail)
      {
          DrawBorder(rectOuterBorder, g, OuterBorder, 25, DrawMode.Border);
          DrawBorder(rectOuterFill, g, OuterBackColor, 25, DrawMode.Fill);


          DrawBorder(rectInnerBorder, g, InnerBorder, 20, DrawMode.Border);
          DrawBorder(rectInnerFill, g, InnerBackColor, 20, DrawMode.Fill);
      }
      else
      {
          DrawBorder(rectOuterBorder, g, _NonAvailColor, 25, DrawMode.Border);
          DrawBorder(rectOuterFill, g, _NonAvailColor, 25, DrawMode.Fill);


          DrawBorder(rectInnerBorder, g, _NonAvailColor, 20, DrawMode.Border);
          DrawBorder(rectInnerFill, g, _NonAvailColor, 20, DrawMode.Fill);
      }




      StartLocationForLabel = 0;
      // The bulb is 12% of the control width, so the default width of 64 gives 7.68 px.
      SizeofGagueIndicator = (this.Width) * 0.12f;

      // The bulb sits 13 px plus its own size above the bottom edge. For a height of 153 and a
      // size of 7.68, Y = 153 - 11 - 7.68 - 2 = 132.32.
      rectLowerArcForindicator = new RectangleF(this.Width / 2f - SizeofGagueIndicator / 2f, this.Height - 11 - SizeofGagueIndicator - 2, SizeofGagueIndicator, SizeofGagueIndicator);
      rectUpperArcForindicator = new RectangleF(this.Width / 2f - SizeofGagueIndicator / 2f, 13, SizeofGagueIndicator, SizeofGagueIndicator+2);
      
      // The scale runs from 10 px above the bulb up to y = 35. In the example above the baseline
      // is 122.32 and HeightOfGauge is 87.32.
      StartLocationForLabel = rectLowerArcForindicator.Y - 10;
      HeightOfGauge = (StartLocationForLabel) - 35;
      // Left labels hang off the bulb's left edge and right labels off its right edge, so the
      // scale lines up with the tube.
      DrawLabels(g, HeightOfGauge,rectLowerArcForindicator.X , rectLowerArcForindicator.Y - 10, Min, Max, true);
      
      if(ShowRightTickMarks)
      {
      DrawLabels(g, HeightOfGauge, rectLowerArcForindicator.X + rectLowerArcForindicator.Width, rectLowerArcForindicator.Y - 10, Min, Max,false);
      }
      if(!_NonAvail)
      {
          DrawGauge(g, 310, rectUpperArcForindicator, rectLowerArcForindicator, GaugeOuterBorder, DrawMode.Border);
      }
      else
      {
          DrawGauge(g, 310, rectUpperArcForindicator, rectLowerArcForindicator, _NonAvailColor, DrawMode.Border);
      }


      // Each later gauge layer is drawn from smaller rectangles, so the earlier outline stays
      // visible around it.
      rectLowerArcForindicator.Inflate(-1, -1);
      rectUpperArcForindicator.Inflate(-1, -1);
     
      if(!_NonAvail)
      {
      DrawGauge(g, 310, rectUpperArcForindicator, rectLowerArcForindicator, GaugeOuterBackColor, DrawMode.Fill);
      }
      else
      {
          DrawGauge(g, 310, rectUpperArcForindicator, rectLowerArcForindicator, _NonAvailColor, DrawMode.Fill);
      }

      rectLowerArcForindicator.Inflate(-1.5f, -1.5f);
      rectUpperArcForindicator.Inflate(-1.5f, -1.5f);
      // The inner column's top is moved 10 px down, so a strip of the outer fill shows above it.
      rectUpperArcForindicator.Y = rectUpperArcForindicator.Y + 10;
      if(!_NonAvail)
      {
      DrawGauge(g, 300, rectUpperArcForindicator, rectLowerArcForindicator, GaugeInnerBackColor, DrawMode.Fill);
      }
      else
      {
          DrawGauge(g, 310, rectUpperArcForindicator, rectLowerArcForindicator, _NonAvailColor, DrawMode.Border);
      }


      BottomStartAngle = 300;
      // (360 - 300) * 2 + 180 = 300 degrees. Starting at 300, the arc ends at 240, which are the
      // same two angles used for the column edges below.
      BottomSweep = (360 - BottomStartAngle) * 2f + 180;

      gpath = new GraphicsPath();

      // now calculate the start and stop points for the needle
      gpath.AddArc(rectLowerArcForindicator, BottomStartAngle, BottomSweep);

      // These are points on the bulb circle at 240 and 300 degrees. GDI+ angles run clockwise from
      // the +x axis, so these lie upper left and upper right. Width serves as the diameter for
      // both axes, and this holds because the lower rectangle is square.
      xonArcLeft = ((float)rectLowerArcForindicator.X + (float)rectLowerArcForindicator.Width / 2) + ((float)rectLowerArcForindicator.Width / 2) * (float)Math.Cos((240f * 2 * Math.PI) / 360);
      yonArcLeft = ((float)rectLowerArcForindicator.Y + (float)rectLowerArcForindicator.Width / 2) + ((float)rectLowerArcForindicator.Width / 2) * (float)Math.Sin((240f * 2 * Math.PI) / 360);

      xonArcRight = ((float)rectLowerArcForindicator.X + (float)rectLowerArcForindicator.Width / 2) + ((float)rectLowerArcForindicator.Width / 2) * (float)Math.Cos((300f * 2 * Math.PI) / 360);
      yonArcRight = ((float)rectLowerArcForindicator.Y + (float)rectLowerArcForindicator.Width / 2) + ((float)rectLowerArcForindicator.Width / 2) * (float)Math.Sin((300f * 2 * Math.PI) / 360);
      // The level is drawn as the fraction of the range times the scale height, measured up from
      // the baseline. For Min 0, Max 100 and Value 25: 122.32 - 0.25 * 87.32 = 100.49.
      gpath.AddLine(xonArcLeft, StartLocationForLabel - ((Value - Min) / (Max - Min)) * HeightOfGauge,
                        xonArcRight, StartLocationForLabel - ((Value - Min) / (Max - Min)) * HeightOfGauge);

      // Closing the path joins the level line back to the arc start. The filled shape is therefore
      // the bulb plus the column up to the level.
      gpath.CloseFigure();
      if(!_NonAvail)
      {
      g.FillPath(new SolidBrush (GaugeInnerForeColor), gpath);
      }
      else
      {
           g.FillPath(new SolidBrush (_NonAvailColor), gpath);
      }
      gpath.Dispose();
    }

    /// <summary>
    /// To Draw Divisions.
    /// </summary>
   void DrawLabels(Graphics g, float Height, float x, float y, float min, float max ,bool left)
   {
   try
   {
      float yPos = y;   
      float ySubDivisionPos =0;
      brushText = new SolidBrush(LabelColor);
      penTick1 = new Pen(TickMarkColor, 2);
      penTick2 = new Pen(TickMarkColor, 1);
      float startpoint = 0;
      float endpoint=0;
      //First draw the divisions

      float currentvalue = min;
      // For a height of 87.32 with 5 divisions and 4 subdivisions, the spacing is 17.46 px per
      // division and 4.37 px per subdivision.
      float IntervalForDivisionInPixels = (float)Height / NoOfDivisions;
      float IntervalForSubDivisionInPixels = ((float)Height / NoOfDivisions) / NoOfSubDivisions;
      
         for(int i = 0; i < NoOfDivisions; i++)
         {
          	if(left)
             {
			// Left labels are right-aligned to the tick end by subtracting their measured width.
			startpoint =x - LengthOfLargeScale;
			//Write the value.
			
			g.DrawString(currentvalue.ToString(), LabelFont, brushText,
					startpoint - g.MeasureString(currentvalue.ToString(), LabelFont).Width, 
					yPos - g.MeasureString(currentvalue.ToString(), LabelFont).Height / 2); 

             }
         	else
         	{
			startpoint =x + LengthOfLargeScale;
			//Write the value.
			
			g.DrawString(currentvalue.ToString(), LabelFont, brushText,
					startpoint, 
					yPos - g.MeasureString(currentvalue.ToString(), LabelFont).Height / 2); 
         	}
			//Draw the first divisions.
			g.DrawLine( penTick1, 
					x, yPos,
					startpoint, yPos);

			//Update the value for the next division and the position for division.
			currentvalue =(float) Math.Round((currentvalue + (((float)max - (float)min) / NoOfDivisions)),2);
			
			// The value is rounded to two decimals to keep float steps from drifting, and clamped
			// so the top label never exceeds max. For 0..100 with 5 divisions the labels are 0,
			// 20, 40, 60, 80 and 100.
			if(currentvalue > max)
			{
				currentvalue = max;
			}
			
          // Subdivisions start on the division line itself, so the first small tick lies under the
          // large one.
          ySubDivisionPos = yPos;
          
			//Now draw the subdivisions between this division and the next one.
			for(int j = 0; j < NoOfSubDivisions; j++)
			{
            if(left)
             {
				 endpoint = x - LengthOfSmallScale;
             }
             else
             {
				endpoint=x + LengthOfSmallScale;
             }
				g.DrawLine( penTick2, 
						x, ySubDivisionPos,
						endpoint, ySubDivisionPos);
						
			
				ySubDivisionPos -= IntervalForSubDivisionInPixels;
			}
			
			// Screen y grows downward, so subtracting moves the next division up the scale.
			yPos -= IntervalForDivisionInPixels;
			
			//If this is the last one then draw the last division using the ending value. The final position of yPos
			//will be equal to this.Top
			if(i == NoOfDivisions - 1)
			{
				// The top division has no loop pass of its own. It reuses startpoint from the last
				// pass and gets the clamped max value.
				g.DrawLine( penTick1, 
						x, yPos,
						startpoint, yPos);
				if(left)
             {
			//Write the value.
			g.DrawString(currentvalue.ToString(), LabelFont, brushText,
					startpoint - g.MeasureString(currentvalue.ToString(), LabelFont).Width, 
					yPos -  g.MeasureString(currentvalue.ToString(), LabelFont).Height / 2); 
             }
             else
             {
				 //Write the value.
			g.DrawString(currentvalue.ToString(), LabelFont, brushText,
					startpoint, 
					yPos -  g.MeasureString(currentvalue.ToString(), LabelFont).Height / 2); 
             }
			}
         }
			brushText.Dispose();
			penTick1.Dispose();
			penTick2.Dispose();
   }
   catch(Exception ex)
   {
          LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
   }
   }

    /// <summary>
    /// To draw Gauge.
    /// </summary>
    void DrawGauge(Graphics g, float StartAngle, RectangleF rectangleTop, RectangleF rectBottm, Color color, DrawMode mode)
    {
        try
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float BottomStartAngle, BottomSweep;
            float topStartAngle, topsweep;

            BottomStartAngle = StartAngle;
            // For StartAngle 310, the bottom arc sweeps (50) * 2 + 180 = 280 degrees from 310 to
            // 230. The top arc runs from 230 through 80 degrees to 310, symmetric about 270.
            // Together they form a tube with rounded ends.
            BottomSweep = (360 - StartAngle) * 2 + 180;

            topStartAngle = 180 + (360 - StartAngle);
            topsweep = (270 - topStartAngle) * 2;
            GraphicsPath gpath = new GraphicsPath();
            gpath.AddArc(rectBottm, BottomStartAngle, BottomSweep);
            gpath.AddArc(rectangleTop, topStartAngle, topsweep);
            gpath.CloseFigure();
            if (mode == DrawMode.Border)
            {
                g.DrawPath(new Pen(color, 1.8f), gpath);
            }
            else
            {
                g.FillPath(new SolidBrush(color), gpath);
            }
        }
        catch (Exception ex)
        {
            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
        }
    }

    /// <summary>
    /// To draw the Border.
    /// </summary>
    Region DrawBorder(RectangleF rectangle, Graphics g, Color color, float ArcRadius, DrawMode mode)
    {
        g.SmoothingMode = SmoothingMode.AntiAlias;
        Region Rectangleregion;

        GraphicsPath gpath = new GraphicsPath();

        // ArcRadius is used as the size of the arc rectangle, so it is the corner diameter. The
        // value 25 rounds each corner with a 12.5 px radius.
        RectangleF arc = new RectangleF(rectangle.X, rectangle.Y, ArcRadius, ArcRadius);

        // Corners are added clockwise from top left, so the path connects each arc to the next by
        // a straight edge.
        gpath.AddArc(arc, 180, 90);

        arc = new RectangleF(rectangle.X + rectangle.Width - arc.Width, rectangle.Y, ArcRadius, ArcRadius);
        gpath.AddArc(arc, 270, 90);

        arc = new RectangleF(rectangle.X + rectangle.Width - arc.Width, rectangle.Y + rectangle.Height - ArcRadius, ArcRadius, ArcRadius);
        gpath.AddArc(arc, 360, 90);

        arc = new RectangleF(rectangle.X, rectangle.Y + rectangle.Height - ArcRadius, ArcRadius, ArcRadius);
        gpath.AddArc(arc, 90, 90);
        gpath.CloseAllFigures();
        brush = new SolidBrush(color);

        
        if (mode == DrawMode.Border)
        {
            g.DrawPath(new Pen(color, 1.8f), gpath);
        }
        else
        {
            g.FillPath(brush, gpath);
        }

        Rectangleregion = new Region(gpath);
      
        return Rectangleregion;
    }

    #endregion Methods
      #region internal types
        /// <summary>
        /// This selects whether a path is stroked as an outline or filled.
        /// </summary>
        private enum DrawMode
        {
            Border,
            Fill
        }
      #endregion
      #region IDispose implementation
      protected override void Dispose(bool disposing)
         
   {
		if( disposing)
		{
		    valueTimer.Stop();
		    valueTimer.Dispose();
		}
		if( disposing && components != null)
		{
		    components.Dispose();
		}
		base.Dispose(disposing);
   		}
      #endregion
      #region Designer InitializeComponent()

      private void InitializeComponent()
      {
            this.SuspendLayout();
            // 
            // LinearGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LinearGauge";
            this.Size = new System.Drawing.Size(64, 153);
            this.ResumeLayout(false);
      }
      #endregion
	}
}
