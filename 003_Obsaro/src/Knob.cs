using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;

namespace Obsaro
{
  public class Knob : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;

    private Font labelfont, valuefont;
    private Color color1 = Color.Maroon, color2 = Color.LavenderBlush, colorlabel = Color.DarkRed, colortick = Color.DarkRed, colorValue = Color.DarkRed;
    private bool showValue;
    private int noOfDivisions = 5, noOfSubDivisions = 5, distancefrmBorder = 15, min = 0, max = 100;
    private bool _NonAvail = false;
    private System.Timers.Timer valueTimer = new System.Timers.Timer();
    private int _timerValue = 1;
    private Color _NonAvailColor = Color.Gray;
    // Set the required style and the font of the widget.
    public Knob()
    {
      // Drawing is done only in the paint pass and into an off-screen buffer, so repaints do not
      // flicker.
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      labelfont = new Font("Arial", 8);
      valuefont = new Font("Arial", 8);
      InitializeComponent();
      this.Paint += new PaintEventHandler(Knob_Paint);
      // All geometry comes from the current size, so every resize needs a full repaint.
      this.ResizeRedraw = true;
      // The clip region must exist before the first paint, or the square corners would show.
      ClipBorder();
      setTimerSettings();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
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
      this.SuspendLayout();
      // 
      // Knob
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "Knob";
      this.Size = new System.Drawing.Size(135, 109);
      this.ResumeLayout(false);
    }
    #endregion
    #region protected Events		 

    protected override void OnSizeChanged(System.EventArgs e)
    {
      // Setting Width or Height here raises this method again. The region is then rebuilt for the
      // clamped size.
      if (this.Width < 60)
      {					//The width is set to be greater than 60 as the property of the control.
        this.Width = 60;
      }
      if (this.Height < 60)
      {					// The height is set to be greater than 60 as the property of the control.
        this.Height = 60;
      }
      ClipBorder();
      base.OnSizeChanged(e);
    }


    #endregion
    #region public Properties

    [System.ComponentModel.Category("obmelin Widget")]
    public Font LabelFont
    {
      set
      {
        labelfont = value;
        this.Invalidate();
      }

      get
      {
        return labelfont;
      }
    }
    [System.ComponentModel.Category("obmelin Widget")]
    public Font ValueFont
    {
      set
      {
        valuefont = value;
        this.Invalidate();
      }

      get
      {
        return valuefont;
      }
    }


    [System.ComponentModel.Category("obmelin Widget")]
    public Color Color1
    {
      set
      {
        color1 = value;
        this.Invalidate();
      }
      get
      {
        return color1;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public Color Color2
    {
      set
      {
        color2 = value;
        this.Invalidate();
      }
      get
      {
        return color2;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public Color LabelColor
    {
      set
      {
        colorlabel = value;
        this.Invalidate();
      }
      get
      {
        return colorlabel;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public Color TickMarkColor
    {
      set
      {
        colortick = value;
        this.Invalidate();
      }
      get
      {
        return colortick;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public Color ValueColor
    {
      set
      {
        colorValue = value;
        this.Invalidate();
      }
      get
      {
        return colorValue;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public bool ShowValue
    {
      set
      {
        showValue = value;
        this.Invalidate();
      }
      get
      {
        return showValue;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public int NoOfDivisions
    {
      set
      {
        noOfDivisions = value;
        this.Invalidate();
      }
      get
      {
        return noOfDivisions;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public int NoOfSubDivisions
    {
      set
      {
        noOfSubDivisions = value;
        this.Invalidate();
      }
      get
      {
        return noOfSubDivisions;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public int DistanceFromBorder
    {
      set
      {
        distancefrmBorder = value;
        this.Invalidate();
      }
      get
      {
        return distancefrmBorder;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public int Min
    {
      set
      {
        min = value;
        this.Invalidate();
      }
      get
      {
        return min;
      }
    }

    [System.ComponentModel.Category("obmelin Widget")]
    public int Max
    {
      set
      {
        max = value;
        this.Invalidate();
      }

      get
      {
        return max;
      }
    }

    private float fvalue = 0;
    [System.ComponentModel.Category("obmelin Widget")]
    public float Value
    {
      set
      {
        NonAvail = false;
        if (valueTimer.Enabled)
        {
          valueTimer.Stop();
          valueTimer.Start();
        }
        // Any assignment clears the greyed state and restarts the timer, but a value outside
        // Min..Max is then dropped and the pointer stays where it was.
        if (value < Min)
          return;
        if (value > Max) return;
        fvalue = value;
        this.Invalidate();
      }
      get
      {
        return fvalue;
      }
    }

    public void setTimerSettings()
    {
      // The timer starts disabled, so the control only greys out after TimerValue or TimerEnable
      // turns it on.
      valueTimer.Enabled = false;
      valueTimer.SynchronizingObject = this;
      valueTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
    }
    private void OnTimerEvent(object source, EventArgs e)
    {
      // Greys the dial each time the interval elapses. Only a new Value or TimerValue clears it.
      NonAvail = true;
      reDraw();
    }
    private void reDraw()
    {
      this.Invalidate();
    }
    public int TimerValue
    {
      set
      {
        // The interval is in milliseconds. Setting it also clears the greyed state and starts the
        // timer.
        valueTimer.Interval = _timerValue = value;
        NonAvail = false;
        valueTimer.Enabled = true;
        valueTimer.Start();
        this.Invalidate();
      }
      get
      {
        return _timerValue;
      }
    }

    public Color NonAvailColor
    {
      set
      {
        _NonAvailColor = value;
        this.Invalidate();
      }
      get
      {
        return _NonAvailColor;
      }
    }

    public bool TimerEnable
    {
      set
      {
        valueTimer.Enabled = value;
        this.Invalidate();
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
        this.Invalidate();
      }

      get
      {
        return _NonAvail;
      }
    }
    #endregion
    #region Method To Draw Knob.

    /// <summary>
    /// Method to Draw the widget knob on the screen. 
    /// </summary>
    /// 
    private void Knob_Paint(object sender, PaintEventArgs e)
    {
      DrawKnob(e.Graphics);
      ClipBorder();


    }
    /// <summary>
    /// The most important part of the Component.
    /// This method draws the knob and all its features.
    /// with the given dimensions and values.
    /// </summary>
    /// 


    private void DrawKnob(Graphics g)
    {
      try
      {
        #region Declare the variables and setup the defaults

        // The smaller side sets the size, so the dial stays round in a non-square control.
        // Example: 135 x 109 with the default border of 15 gives a radius of 39.5.
        radius = (Math.Min(this.Width, this.Height) / 2f) - DistanceFromBorder;//raius for the circle
        g.SmoothingMode = SmoothingMode.AntiAlias; //sets the rendering of picture to be smooth
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; //sets the rendering of text to be smooth
        centre = new PointF(this.Width / 2f, this.Height / 2f); //center of the control. 

        // In the greyed state only the face, ticks and labels change colour. The pointer keeps
        // Color1 and Color2, and the value text keeps ValueColor.
        if (!_NonAvail)
        {

          lbrush2 = new LinearGradientBrush(new Point(0, 0), new Point(this.Width, this.Height), Color2, Color1);
          brushText = new SolidBrush(LabelColor);
          penTick = new Pen(TickMarkColor);
        }
        else
        {
          // Equal start and end colours make the gradient a flat fill.
          lbrush2 = new LinearGradientBrush(new Point(0, 0), new Point(this.Width, this.Height), _NonAvailColor, _NonAvailColor);
          brushText = new SolidBrush(_NonAvailColor);
          penTick = new Pen(_NonAvailColor);
        }



        #endregion
        #region Draw an ellipse as the base for knob with the gradient effect

        // The face is drawn 10 px inside the tick circle, so the ticks and labels lie outside the
        // filled disc.
        g.FillEllipse(lbrush2, new RectangleF(centre.X - radius + 10, centre.Y - radius + 10, radius * 2 - 20, radius * 2 - 20));

        #endregion
        #region Calculate and Draw the tick marks and labels

        //calculate and draw tick marks.
        StartAngle = 130F;  //Starting angle is set to 130 degree first.					
        // The dial sweeps 280 degrees, from 130 to 410. Screen Y grows downward, so angles turn
        // clockwise from the right-hand side. 410 is past 360, but cos and sin give the same point
        // as 50 degrees. That leaves an 80 degree gap centred on the bottom (90 degrees).
        EndAngle = 410F;	// Ending angle is set to 410 degree.
        // Example: with 5 divisions the major ticks are 56 degrees apart, and with 5 subdivisions
        // the minor ticks are 11.2 degrees apart. With zero divisions this float division gives
        // Infinity rather than an exception, and the loops below never run.
        DifferenceforDivision = (float)(EndAngle - StartAngle) / NoOfDivisions;   // angle value difference between two main divisions of tick marks
        DifferenceforSubDivision = (float)((EndAngle - StartAngle) / NoOfDivisions) / NoOfSubDivisions;
						
        x = 0;
        y = 0;
        LengthofDivision = 10;   //length of main division tick mark. 
        LengthofSubDivision = 5;    //length of sub division tick mark.
						
        AngleForDivision = StartAngle;  // start drawing the tick marks from 130 degree
        AngleForSubDivision = StartAngle;
						
        // Labels start at Min and step by (Max - Min) / NoOfDivisions, rounded to two places.
        // Example: 0..100 with 5 divisions gives 0, 20, 40, 60, 80, 100.
        ValueForDisplay = Min;       // Start displaying values from the minimum value.
						
        for (int i = 0; i < NoOfDivisions; i++)
        {
          #region Calculate the range till the next value is displayed. and the curent value.
          // These statements are based on the mathematical logic,that number are repration as
          // two co-ordinates   X = r cos ß , and Y = r sin ß. 
          x = centre.X + (float)(radius * Math.Cos((AngleForDivision * Math.PI) / 180.0));
          y = centre.Y + (float)(radius * Math.Sin((AngleForDivision * Math.PI) / 180.0));

          ponit1 = new PointF(x, y);		// Outside point of tick mark.
          // Major ticks run from radius - 8 to radius, so they are 8 px long. Minor ticks are 5
          // px.
          x = centre.X + (float)((radius - LengthofDivision + 2) * Math.Cos((AngleForDivision * Math.PI) / 180.0));
          y = centre.Y + (float)((radius - LengthofDivision + 2) * Math.Sin((AngleForDivision * Math.PI) / 180.0));

          ponit2 = new PointF(x, y);		// Inside point of tick mark.

          textsize = g.MeasureString(ValueForDisplay.ToString(), LabelFont).ToSize();	// Size of current string

          // The label centre is pushed outward by half the text width beyond the tick circle.
          // DistanceFromBorder is what leaves room for it inside the control.
          x = centre.X + (float)((radius + textsize.Width / 2) * Math.Cos((AngleForDivision * Math.PI) / 180.0));
          y = centre.Y + (float)((radius + textsize.Width / 2) * Math.Sin((AngleForDivision * Math.PI) / 180.0));

          ponittext = new PointF(x, y);		// Point where the string is to be displayed
          
          #endregion
          //draw tickmark and the string.
          g.DrawString(ValueForDisplay.ToString(), LabelFont, brushText, (ponittext.X - textsize.Width / 2), (ponittext.Y - textsize.Height / 2));

          // Sub ticks start from the major tick just drawn, so this must happen before
          // AngleForDivision is advanced.
          AngleForSubDivision = AngleForDivision;
          // Decide the location of the next tick mark outside
          AngleForDivision = AngleForDivision + DifferenceforDivision;

          g.DrawLine(penTick, ponit2, ponit1);
          //calculate the value for next division.
          ValueForDisplay = (float)Math.Round(ValueForDisplay + ((float)(Max - Min) / NoOfDivisions), 2);

          //adjusting rounding off errors. 
          if (ValueForDisplay > Max)
          {
            // Rounding each step to two places can push the last label past Max, so it is capped.
            ValueForDisplay = Max;
          }

          // When k is 0 the angle is the major tick's own, so only k from 1 onward draws a minor
          // tick.
          for (int k = 0; k < NoOfSubDivisions; k++)
          {
            #region calculate and draw the sub divisions.
            // starting of sub division from previous tick mark on main division. 
            if (k != 0)	// if its not the main division.
            {
              x = centre.X + (float)(radius * Math.Cos((AngleForSubDivision * Math.PI) / 180.0));
              y = centre.Y + (float)(radius * Math.Sin((AngleForSubDivision * Math.PI) / 180.0));

              ponit1 = new PointF(x, y);		// Outside point of tick mark.

              x = centre.X + (float)((radius - LengthofSubDivision) * Math.Cos((AngleForSubDivision * Math.PI) / 180.0));
              y = centre.Y + (float)((radius - LengthofSubDivision) * Math.Sin((AngleForSubDivision * Math.PI) / 180.0));

              ponit2 = new PointF(x, y);		// Inside point of tick mark.
              g.DrawLine(penTick, ponit2, ponit1);
            }
            AngleForSubDivision = AngleForSubDivision + DifferenceforSubDivision;   // Next location of sub division.
            #endregion
          }
          // To draw the last tick mark. 
          if (i == NoOfDivisions - 1)
          {
            // The loop draws each division's starting tick and label only. The final tick at
            // EndAngle, labelled with the last value (Max after the clamp), is drawn here.
            x = centre.X + (float)(radius * Math.Cos((AngleForDivision * Math.PI) / 180.0));
            y = centre.Y + (float)(radius * Math.Sin((AngleForDivision * Math.PI) / 180.0));

            ponit1 = new PointF(x, y);		// Outside point of tick mark.
            x = centre.X + (float)((radius - LengthofDivision + 2) * Math.Cos((AngleForDivision * Math.PI) / 180.0));
            y = centre.Y + (float)((radius - LengthofDivision + 2) * Math.Sin((AngleForDivision * Math.PI) / 180.0));

            ponit2 = new PointF(x, y);		// Inside point of tick mark.
            g.DrawLine(penTick, ponit2, ponit1);
            // Calculate teh location to draw and draw the string
            textsize = g.MeasureString(ValueForDisplay.ToString(), LabelFont).ToSize();
            x = centre.X + (float)((radius + textsize.Width / 2) * Math.Cos((AngleForDivision * Math.PI) / 180.0));
            y = centre.Y + (float)((radius + textsize.Width / 2) * Math.Sin((AngleForDivision * Math.PI) / 180.0));

            ponittext = new PointF(x, y);
            g.DrawString(ValueForDisplay.ToString(), LabelFont, brushText, ponittext.X - textsize.Width / 2, ponittext.Y - textsize.Height / 2);

          } //if
        }
        #endregion
        #region Calculate and Display the pointer at the current knob value.

        //Calculate the angle by finding the ratio of diffeence of value from maximum. to 
        // required number of angle.

        angleForValue = (StartAngle + (((float)Value - Min) / (Max - Min) * (float)(EndAngle - StartAngle)));

        // Example: Value 50 with Min 0 and Max 100 gives 130 + 0.5 * 280 = 270 degrees, straight
        // up. The pointer sits 20 px inside the tick circle. If Max equals Min, the ratio is not a
        // finite number.
        x = centre.X + (float)((radius - LengthofDivision * 2) * Math.Cos((angleForValue * Math.PI) / 180.0));
        y = centre.Y + (float)((radius - LengthofDivision * 2) * Math.Sin((angleForValue * Math.PI) / 180.0));

        ponitValue = new PointF(x, y);		// Point where the lin is to be displayed
        // Pointer cap: a 10 px disc, then a 6 px disc (10 * 2 / 3 in integers) with the gradient
        // reversed.
        lbrush3 = new LinearGradientBrush(new RectangleF(x - LengthofDivision / 2, y - LengthofDivision / 2, LengthofDivision, LengthofDivision), Color1, Color2, 45);

        g.FillEllipse(lbrush3, x - LengthofDivision / 2, y - LengthofDivision / 2, LengthofDivision, LengthofDivision);

        lbrush3 = new LinearGradientBrush(new RectangleF(x - LengthofDivision / 3, y - LengthofDivision / 3, LengthofDivision * 2 / 3, LengthofDivision * 2 / 3), Color2, Color1, 45);

        g.FillEllipse(lbrush3, x - LengthofDivision / 3, y - LengthofDivision / 3, LengthofDivision * 2 / 3, LengthofDivision * 2 / 3);

        #endregion
        #region Draw the Text of the Currnet value
        if (ShowValue)
        {
          brushText = new SolidBrush(ValueColor);
          // The value text is placed one radius below the centre, in the gap at the bottom of the
          // arc.
          g.DrawString(Value.ToString(), ValueFont, brushText, (float)this.Width / 2 - g.MeasureString(Value.ToString(), ValueFont).Width / 2, (float)this.Height / 2 + radius);
        }
        #endregion
        // Realease the resources.
        lbrush2.Dispose();
        lbrush3.Dispose();
        penTick.Dispose();
        brushText.Dispose();
      }
      catch (Exception ex)
      {
        // A failure while drawing is logged instead of thrown out of the paint handler.
        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
      }
    }
    #endregion

    #region variables used in the Painting method.

    private float radius;
    private PointF centre;

    private LinearGradientBrush lbrush2;
    private Brush brushText;
    private float StartAngle, EndAngle, DifferenceforDivision, DifferenceforSubDivision, x, y;
    private Pen penTick;
    private int LengthofDivision, LengthofSubDivision;
    private float AngleForDivision, AngleForSubDivision, ValueForDisplay;
    private PointF ponit1, ponit2, ponittext;
    private Size textsize;
    private float angleForValue;
    private PointF ponitValue;
    private LinearGradientBrush lbrush3;


    #endregion

    #region ClipBorder
    private void ClipBorder()
    {
      try
      {
        GraphicsPath gfxpath = new GraphicsPath();
        float minDim = Math.Min(this.Width, this.Height);
        // A square on the shorter side, centred in the control. Example: 135 x 109 gives a square
        // at (13, 0) of side 109, which becomes (5, -8, 125, 125) after inflating.
        RectangleF myRect = new RectangleF((this.Width - (minDim)) / (2), ((this.Height - (minDim)) / (2)), minDim, minDim);

        // Enlarge the rectangle by 8 px to prevent antialiased edges from showing.
        myRect.Inflate(8, 8);
        gfxpath.AddEllipse(myRect.X, myRect.Y, myRect.Width, myRect.Height);
        Region myRegion = new Region(gfxpath);
        // Outside this circle the control neither paints nor receives mouse input.
        this.Region = myRegion;
      }
      catch (Exception ex)
      {
        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
      }
    }
    #endregion
  }
}
