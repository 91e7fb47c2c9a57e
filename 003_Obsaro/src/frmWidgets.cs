/*
 * A Windows Forms demo window that animates its gauge, display, bar and knob controls from one
 * shared float. A timer is enabled in InitializeComponent, and each tick pushes the current value
 * to the animated controls, then steps it by 0.5 up or down, turning around at the ends of the
 * range. The button pauses or resumes the timer and swaps its own caption.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


#endregion

namespace Obsaro
{
	public class frmWidgets : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private CircularGauge circularGauge1;
		private System.Windows.Forms.Timer timer1;
		
		private CircularGauge circularGauge2;
		private DigitalDisplay digitalClock1;
		private DigitalDisplay digitalClock2;
		private DigitalDisplay digitalClock3;
		private LinearGauge linearGauge1;
		private AngularGauge angularGauge1;
		private AngularGauge angularGauge2;
		private DigitalDisplay digitalDisplay1;
		private LEDBar ledBar1;
		private GlassButton button1;
		private Knob knob1;
		private ThreeWayLEDIndicator threeWayLEDIndicator1;
		private ThreeWayLEDIndicator threeWayLEDIndicator2;
		private ThreeWayLEDIndicator threeWayLEDIndicator3;
		/// <summary>
		/// Shared sweep value, starting at 1 and moving by 0.5 each tick; Increase holds its
		/// direction.
		/// </summary>
		float i = 1;
		bool Increase = true;

		public frmWidgets()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			
			// The bounds are tested before the write, so values just past the range are still
			// shown: at i = 100 the tick writes 100 and steps to 100.5, then the next tick flips
			// direction and writes 100.5.
			if(i > 100)
			{
				Increase = false;
			}
			else if(i < 0)
			{
				Increase = true;
			}
			if(Increase == true)
			{
				linearGauge1.Value = i;
				circularGauge1.Value = i;
				digitalClock1.Value = i.ToString();
				digitalClock3.Value = i.ToString();
				circularGauge2.Value = i;
				angularGauge1.Value = i;
				angularGauge2.Value = i;
				ledBar1.Value = i;
				knob1.Value = i;
				
				i = i + (float)0.5;
			}
			else
			{
				linearGauge1.Value = i;
				circularGauge1.Value = i;
				digitalClock1.Value = i.ToString();
				digitalClock3.Value = i.ToString();
				circularGauge2.Value = i;
				angularGauge1.Value = i;
				angularGauge2.Value = i;
				knob1.Value = i;
				ledBar1.Value = i;
				i = i - (float)0.5;
			}
			// The time display refreshes on every tick, whichever way the sweep is moving.
			digitalClock2.Value = System.DateTime.Now.ToLongTimeString();

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The caption is chosen from its current text, not from timer1.Enabled, so it stays
			// right only because it starts as "Stop" while the timer starts enabled.
			timer1.Enabled = !timer1.Enabled;
			if(button1.Text == "Stop")
				button1.Text = "Start";
			else
				button1.Text = "Stop";
		}


	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns timer1, so disposing it also stops and releases the timer.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.button1 = new Obsaro.GlassButton();
			this.threeWayLEDIndicator3 = new Obsaro.ThreeWayLEDIndicator();
			this.threeWayLEDIndicator2 = new Obsaro.ThreeWayLEDIndicator();
			this.threeWayLEDIndicator1 = new Obsaro.ThreeWayLEDIndicator();
			this.knob1 = new Obsaro.Knob();
			this.ledBar1 = new Obsaro.LEDBar();
			this.digitalDisplay1 = new Obsaro.DigitalDisplay();
			this.angularGauge2 = new Obsaro.AngularGauge();
			this.angularGauge1 = new Obsaro.AngularGauge();
			this.linearGauge1 = new Obsaro.LinearGauge();
			this.digitalClock3 = new Obsaro.DigitalDisplay();
			this.digitalClock2 = new Obsaro.DigitalDisplay();
			this.digitalClock1 = new Obsaro.DigitalDisplay();
			this.circularGauge2 = new Obsaro.CircularGauge();
			this.circularGauge1 = new Obsaro.CircularGauge();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(351, 465);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 26;
			this.button1.Text = "Stop";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// threeWayLEDIndicator3
			// 
			this.threeWayLEDIndicator3.BorderColor = System.Drawing.Color.Gray;
			this.threeWayLEDIndicator3.FillColor = System.Drawing.Color.Black;
			this.threeWayLEDIndicator3.InactiveColorCentre = System.Drawing.Color.Azure;
			this.threeWayLEDIndicator3.InactiveColorLight = System.Drawing.Color.Gray;
			this.threeWayLEDIndicator3.LEDBorderColor = System.Drawing.Color.DimGray;
			this.threeWayLEDIndicator3.Location = new System.Drawing.Point(600, 273);
			this.threeWayLEDIndicator3.LowerColorCentre = System.Drawing.Color.Chartreuse;
			this.threeWayLEDIndicator3.LowerColorLight = System.Drawing.Color.Green;
			this.threeWayLEDIndicator3.MiddleColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.threeWayLEDIndicator3.MiddleColorLight = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.threeWayLEDIndicator3.Name = "threeWayLEDIndicator3";
			this.threeWayLEDIndicator3.Size = new System.Drawing.Size(44, 129);
			this.threeWayLEDIndicator3.TabIndex = 30;
			this.threeWayLEDIndicator3.UpperColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.threeWayLEDIndicator3.UpperColorLight = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.threeWayLEDIndicator3.Value = "0";
			// 
			// threeWayLEDIndicator2
			// 
			this.threeWayLEDIndicator2.BorderColor = System.Drawing.Color.Black;
			this.threeWayLEDIndicator2.FillColor = System.Drawing.Color.Black;
			this.threeWayLEDIndicator2.InactiveColorCentre = System.Drawing.Color.Azure;
			this.threeWayLEDIndicator2.InactiveColorLight = System.Drawing.Color.Gray;
			this.threeWayLEDIndicator2.LEDBorderColor = System.Drawing.Color.DimGray;
			this.threeWayLEDIndicator2.Location = new System.Drawing.Point(701, 273);
			this.threeWayLEDIndicator2.LowerColorCentre = System.Drawing.Color.Chartreuse;
			this.threeWayLEDIndicator2.LowerColorLight = System.Drawing.Color.Green;
			this.threeWayLEDIndicator2.MiddleColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.threeWayLEDIndicator2.MiddleColorLight = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.threeWayLEDIndicator2.Name = "threeWayLEDIndicator2";
			this.threeWayLEDIndicator2.Size = new System.Drawing.Size(44, 129);
			this.threeWayLEDIndicator2.TabIndex = 29;
			this.threeWayLEDIndicator2.UpperColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.threeWayLEDIndicator2.UpperColorLight = System.Drawing.Color.Brown;
			this.threeWayLEDIndicator2.Value = "2";
			// 
			// threeWayLEDIndicator1
			// 
			this.threeWayLEDIndicator1.BorderColor = System.Drawing.Color.Gray;
			this.threeWayLEDIndicator1.FillColor = System.Drawing.Color.Black;
			this.threeWayLEDIndicator1.InactiveColorCentre = System.Drawing.Color.Azure;
			this.threeWayLEDIndicator1.InactiveColorLight = System.Drawing.Color.Gray;
			this.threeWayLEDIndicator1.LEDBorderColor = System.Drawing.Color.DimGray;
			this.threeWayLEDIndicator1.Location = new System.Drawing.Point(650, 273);
			this.threeWayLEDIndicator1.LowerColorCentre = System.Drawing.Color.Chartreuse;
			this.threeWayLEDIndicator1.LowerColorLight = System.Drawing.Color.Green;
			this.threeWayLEDIndicator1.MiddleColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.threeWayLEDIndicator1.MiddleColorLight = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.threeWayLEDIndicator1.Name = "threeWayLEDIndicator1";
			this.threeWayLEDIndicator1.Size = new System.Drawing.Size(44, 129);
			this.threeWayLEDIndicator1.TabIndex = 28;
			this.threeWayLEDIndicator1.UpperColorCentre = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.threeWayLEDIndicator1.UpperColorLight = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.threeWayLEDIndicator1.Value = "1";
			// 
			// knob1
			// 
			this.knob1.BackColor = System.Drawing.Color.Transparent;
			this.knob1.Color1 = System.Drawing.Color.Maroon;
			this.knob1.Color2 = System.Drawing.Color.White;
			this.knob1.DistanceFromBorder = 15;
			this.knob1.LabelColor = System.Drawing.Color.DarkSlateBlue;
			this.knob1.LabelFont = new System.Drawing.Font("Arial", 8F);
			this.knob1.Location = new System.Drawing.Point(595, 21);
			this.knob1.Max = 100;
			this.knob1.Min = 0;
			this.knob1.Name = "knob1";
			this.knob1.NoOfDivisions = 10;
			this.knob1.NoOfSubDivisions = 5;
			this.knob1.ShowValue = false;
			this.knob1.Size = new System.Drawing.Size(143, 143);
			this.knob1.TabIndex = 27;
			this.knob1.TickMarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.knob1.Value = 0F;
			this.knob1.ValueColor = System.Drawing.Color.DarkRed;
			this.knob1.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// ledBar1
			// 
			this.ledBar1.ColorLower = System.Drawing.Color.Red;
			this.ledBar1.ColorMiddle = System.Drawing.Color.Yellow;
			this.ledBar1.ColorUpper = System.Drawing.Color.LawnGreen;
			this.ledBar1.Location = new System.Drawing.Point(367, 243);
			this.ledBar1.Max = 100F;
			this.ledBar1.Min = 0F;
			this.ledBar1.Name = "ledBar1";
			this.ledBar1.NoOfBricksPerSection = 4;
			this.ledBar1.OuterBackColor = System.Drawing.Color.Black;
			this.ledBar1.OuterBorderColor = System.Drawing.Color.YellowGreen;
			this.ledBar1.ShowValue = true;
			this.ledBar1.Size = new System.Drawing.Size(50, 188);
			this.ledBar1.TabIndex = 25;
			this.ledBar1.Value = 50F;
			this.ledBar1.ValueColor = System.Drawing.Color.LawnGreen;
			this.ledBar1.ValueFont = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// digitalDisplay1
			// 
			this.digitalDisplay1.ArcAngle = 20;
			this.digitalDisplay1.BackColor = System.Drawing.Color.Transparent;
			this.digitalDisplay1.DigitColor = System.Drawing.Color.Blue;
			this.digitalDisplay1.InnerColor = System.Drawing.Color.YellowGreen;
			this.digitalDisplay1.Location = new System.Drawing.Point(532, 432);
			this.digitalDisplay1.Name = "digitalDisplay1";
			this.digitalDisplay1.OuterBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.digitalDisplay1.ShadowColor = System.Drawing.SystemColors.AppWorkspace;
			this.digitalDisplay1.ShadowDepth = 6;
			this.digitalDisplay1.Size = new System.Drawing.Size(126, 42);
			this.digitalDisplay1.TabIndex = 24;
			this.digitalDisplay1.Value = "ABcdef";
			// 
			// angularGauge2
			// 
			this.angularGauge2.GapBetweenBorders = 20;
			this.angularGauge2.InnerBackColor = System.Drawing.Color.Black;
			this.angularGauge2.InnerBorderColor = System.Drawing.Color.Silver;
			this.angularGauge2.InnerBorderThickNess = 2;
			this.angularGauge2.InnerLabelColor = System.Drawing.Color.Gainsboro;
			this.angularGauge2.InnerLabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.angularGauge2.InnerNoOfDivisions = 2;
			this.angularGauge2.InnerNoOfSubDivisions = 10;
			this.angularGauge2.InnerTickMarkColor = System.Drawing.SystemColors.HighlightText;
			this.angularGauge2.Location = new System.Drawing.Point(180, 337);
			this.angularGauge2.Max = 100;
			this.angularGauge2.Min = 0;
			this.angularGauge2.Name = "angularGauge2";
			this.angularGauge2.NeedleColor = System.Drawing.Color.Red;
			this.angularGauge2.OuterBackColor = System.Drawing.Color.Black;
			this.angularGauge2.OuterBorderColor = System.Drawing.Color.Gray;
			this.angularGauge2.OuterBorderThickNess = 2;
			this.angularGauge2.OuterLabelColor = System.Drawing.Color.WhiteSmoke;
			this.angularGauge2.OuterLabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.angularGauge2.OuterNoOfDivisions = 4;
			this.angularGauge2.OuterNoOfSubDivisions = 5;
			this.angularGauge2.OuterTickMarkColor = System.Drawing.Color.Gainsboro;
			this.angularGauge2.ShowInnerGaugeLabel = true;
			this.angularGauge2.ShowValue = false;
			this.angularGauge2.Size = new System.Drawing.Size(118, 122);
			this.angularGauge2.TabIndex = 23;
			this.angularGauge2.TypeofGaguge = Obsaro.AngularGauge.GagugeType.Right;
			this.angularGauge2.Value = 100F;
			this.angularGauge2.ValueColor = System.Drawing.Color.DarkRed;
			this.angularGauge2.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// angularGauge1
			// 
			this.angularGauge1.GapBetweenBorders = 20;
			this.angularGauge1.InnerBackColor = System.Drawing.Color.Black;
			this.angularGauge1.InnerBorderColor = System.Drawing.Color.Silver;
			this.angularGauge1.InnerBorderThickNess = 2;
			this.angularGauge1.InnerLabelColor = System.Drawing.Color.Gainsboro;
			this.angularGauge1.InnerLabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.angularGauge1.InnerNoOfDivisions = 4;
			this.angularGauge1.InnerNoOfSubDivisions = 5;
			this.angularGauge1.InnerTickMarkColor = System.Drawing.SystemColors.HighlightText;
			this.angularGauge1.Location = new System.Drawing.Point(46, 337);
			this.angularGauge1.Max = 100;
			this.angularGauge1.Min = 0;
			this.angularGauge1.Name = "angularGauge1";
			this.angularGauge1.NeedleColor = System.Drawing.Color.Red;
			this.angularGauge1.OuterBackColor = System.Drawing.Color.Black;
			this.angularGauge1.OuterBorderColor = System.Drawing.Color.Gray;
			this.angularGauge1.OuterBorderThickNess = 2;
			this.angularGauge1.OuterLabelColor = System.Drawing.Color.WhiteSmoke;
			this.angularGauge1.OuterLabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.angularGauge1.OuterNoOfDivisions = 5;
			this.angularGauge1.OuterNoOfSubDivisions = 5;
			this.angularGauge1.OuterTickMarkColor = System.Drawing.Color.Gainsboro;
			this.angularGauge1.ShowInnerGaugeLabel = true;
			this.angularGauge1.ShowValue = false;
			this.angularGauge1.Size = new System.Drawing.Size(128, 122);
			this.angularGauge1.TabIndex = 22;
			this.angularGauge1.TypeofGaguge = Obsaro.AngularGauge.GagugeType.Left;
			this.angularGauge1.Value = 60F;
			this.angularGauge1.ValueColor = System.Drawing.Color.DarkRed;
			this.angularGauge1.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// linearGauge1
			// 
			this.linearGauge1.Expression = "";
			this.linearGauge1.GapBetweenBorders = 8;
			this.linearGauge1.GaugeInnerBackColor = System.Drawing.Color.Black;
			this.linearGauge1.GaugeInnerForeColor = System.Drawing.Color.Red;
			this.linearGauge1.GaugeOuterBackColor = System.Drawing.Color.White;
			this.linearGauge1.GaugeOuterBorder = System.Drawing.Color.Gray;
			this.linearGauge1.InnerBackColor = System.Drawing.Color.LavenderBlush;
			this.linearGauge1.InnerBorder = System.Drawing.Color.DimGray;
			this.linearGauge1.LabelColor = System.Drawing.Color.DarkRed;
			this.linearGauge1.LabelFont = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linearGauge1.LengthOfLargeScale = 6;
			this.linearGauge1.LengthOfSmallScale = 4;
			this.linearGauge1.Location = new System.Drawing.Point(457, 11);
			this.linearGauge1.Max = 100F;
			this.linearGauge1.Min = 0F;
			this.linearGauge1.Name = "linearGauge1";
			this.linearGauge1.NoOfDivisions = 5;
			this.linearGauge1.NoOfSubDivisions = 5;
			this.linearGauge1.OuterBackColor = System.Drawing.Color.White;
			this.linearGauge1.OuterBorder = System.Drawing.Color.Maroon;
			this.linearGauge1.ShowRightTickMarks = true;
			this.linearGauge1.ShowValue = false;
			this.linearGauge1.Size = new System.Drawing.Size(95, 255);
			this.linearGauge1.TabIndex = 21;
			this.linearGauge1.TickMarkColor = System.Drawing.Color.DarkRed;
			this.linearGauge1.Value = 50F;
			this.linearGauge1.ValueColor = System.Drawing.Color.DarkRed;
			this.linearGauge1.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// digitalClock3
			// 
			this.digitalClock3.ArcAngle = 20;
			this.digitalClock3.BackColor = System.Drawing.Color.Transparent;
			this.digitalClock3.DigitColor = System.Drawing.Color.Black;
			this.digitalClock3.InnerColor = System.Drawing.Color.Silver;
			this.digitalClock3.Location = new System.Drawing.Point(287, 197);
			this.digitalClock3.Name = "digitalClock3";
			this.digitalClock3.OuterBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.digitalClock3.ShadowColor = System.Drawing.SystemColors.AppWorkspace;
			this.digitalClock3.ShadowDepth = 6;
			this.digitalClock3.Size = new System.Drawing.Size(84, 41);
			this.digitalClock3.TabIndex = 20;
			this.digitalClock3.Value = "206.6";
			// 
			// digitalClock2
			// 
			this.digitalClock2.ArcAngle = 30;
			this.digitalClock2.BackColor = System.Drawing.Color.Transparent;
			this.digitalClock2.DigitColor = System.Drawing.Color.Red;
			this.digitalClock2.InnerColor = System.Drawing.Color.Gray;
			this.digitalClock2.Location = new System.Drawing.Point(46, 243);
			this.digitalClock2.Name = "digitalClock2";
			this.digitalClock2.OuterBorderColor = System.Drawing.Color.LightGray;
			this.digitalClock2.ShadowColor = System.Drawing.SystemColors.GrayText;
			this.digitalClock2.ShadowDepth = 5;
			this.digitalClock2.Size = new System.Drawing.Size(241, 62);
			this.digitalClock2.TabIndex = 19;
			this.digitalClock2.Value = "12:56:35";
			// 
			// digitalClock1
			// 
			this.digitalClock1.ArcAngle = 20;
			this.digitalClock1.BackColor = System.Drawing.Color.Transparent;
			this.digitalClock1.DigitColor = System.Drawing.Color.LawnGreen;
			this.digitalClock1.InnerColor = System.Drawing.Color.Black;
			this.digitalClock1.Location = new System.Drawing.Point(93, 196);
			this.digitalClock1.Name = "digitalClock1";
			this.digitalClock1.OuterBorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.digitalClock1.ShadowColor = System.Drawing.Color.Gray;
			this.digitalClock1.ShadowDepth = 6;
			this.digitalClock1.Size = new System.Drawing.Size(81, 42);
			this.digitalClock1.TabIndex = 18;
			this.digitalClock1.Value = "01";
			// 
			// circularGauge2
			// 
			this.circularGauge2.GapBetweenBorders = 10;
			this.circularGauge2.InnerBackColor = System.Drawing.Color.Black;
			this.circularGauge2.InnerBorderColor = System.Drawing.Color.DarkGray;
			this.circularGauge2.InnerBorderThickNess = 4;
			this.circularGauge2.InnerLabelColor = System.Drawing.Color.Silver;
			this.circularGauge2.InnerLabelFont = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold);
			this.circularGauge2.InnerNoOfDivisions = 5;
			this.circularGauge2.InnerNoOfSubDivisions = 5;
			this.circularGauge2.InnerTickMarkColor = System.Drawing.Color.GhostWhite;
			this.circularGauge2.Location = new System.Drawing.Point(231, 11);
			this.circularGauge2.Max = 100;
			this.circularGauge2.Min = 0;
			this.circularGauge2.Name = "circularGauge2";
			this.circularGauge2.NeedleCircleInner = System.Drawing.Color.CadetBlue;
			this.circularGauge2.NeedleCircleMiddle = System.Drawing.Color.Silver;
			this.circularGauge2.NeedleCircleOuter = System.Drawing.SystemColors.InactiveCaption;
			this.circularGauge2.NeedleColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.circularGauge2.OuterBackColor = System.Drawing.Color.Black;
			this.circularGauge2.OuterBorderColor = System.Drawing.Color.Gray;
			this.circularGauge2.OuterBorderThickNess = 4;
			this.circularGauge2.OuterLabelColor = System.Drawing.Color.Silver;
			this.circularGauge2.OuterLabelFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.circularGauge2.OuterNoOfDivisions = 10;
			this.circularGauge2.OuterNoOfSubDivisions = 5;
			this.circularGauge2.OuterTickMarkColor = System.Drawing.Color.GhostWhite;
			this.circularGauge2.ShowGlassyLook = true;
			this.circularGauge2.ShowInnerGaugeLabel = true;
			this.circularGauge2.ShowValue = false;
			this.circularGauge2.Size = new System.Drawing.Size(195, 179);
			this.circularGauge2.TabIndex = 17;
			this.circularGauge2.Value = 0F;
			this.circularGauge2.ValueColor = System.Drawing.Color.DarkRed;
			this.circularGauge2.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// circularGauge1
			// 
			this.circularGauge1.GapBetweenBorders = 10;
			this.circularGauge1.InnerBackColor = System.Drawing.Color.Black;
			this.circularGauge1.InnerBorderColor = System.Drawing.Color.Gray;
			this.circularGauge1.InnerBorderThickNess = 4;
			this.circularGauge1.InnerLabelColor = System.Drawing.Color.DeepSkyBlue;
			this.circularGauge1.InnerLabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.circularGauge1.InnerNoOfDivisions = 5;
			this.circularGauge1.InnerNoOfSubDivisions = 10;
			this.circularGauge1.InnerTickMarkColor = System.Drawing.Color.DeepSkyBlue;
			this.circularGauge1.Location = new System.Drawing.Point(28, 12);
			this.circularGauge1.Max = 100;
			this.circularGauge1.Min = 0;
			this.circularGauge1.Name = "circularGauge1";
			this.circularGauge1.NeedleCircleInner = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.circularGauge1.NeedleCircleMiddle = System.Drawing.SystemColors.HotTrack;
			this.circularGauge1.NeedleCircleOuter = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.circularGauge1.NeedleColor = System.Drawing.Color.Red;
			this.circularGauge1.OuterBackColor = System.Drawing.Color.Black;
			this.circularGauge1.OuterBorderColor = System.Drawing.Color.Gray;
			this.circularGauge1.OuterBorderThickNess = 4;
			this.circularGauge1.OuterLabelColor = System.Drawing.Color.DarkKhaki;
			this.circularGauge1.OuterLabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.circularGauge1.OuterNoOfDivisions = 10;
			this.circularGauge1.OuterNoOfSubDivisions = 5;
			this.circularGauge1.OuterTickMarkColor = System.Drawing.Color.SpringGreen;
			this.circularGauge1.ShowGlassyLook = true;
			this.circularGauge1.ShowInnerGaugeLabel = true;
			this.circularGauge1.ShowValue = true;
			this.circularGauge1.Size = new System.Drawing.Size(197, 178);
			this.circularGauge1.TabIndex = 16;
			this.circularGauge1.Value = 0F;
			this.circularGauge1.ValueColor = System.Drawing.Color.DarkRed;
			this.circularGauge1.ValueFont = new System.Drawing.Font("Arial", 8F);
			// 
			// frmWidgets
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(803, 515);
			this.Controls.Add(this.threeWayLEDIndicator3);
			this.Controls.Add(this.threeWayLEDIndicator2);
			this.Controls.Add(this.threeWayLEDIndicator1);
			this.Controls.Add(this.knob1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.ledBar1);
			this.Controls.Add(this.digitalDisplay1);
			this.Controls.Add(this.angularGauge2);
			this.Controls.Add(this.angularGauge1);
			this.Controls.Add(this.linearGauge1);
			this.Controls.Add(this.digitalClock3);
			this.Controls.Add(this.digitalClock2);
			this.Controls.Add(this.digitalClock1);
			this.Controls.Add(this.circularGauge2);
			this.Controls.Add(this.circularGauge1);
			this.Name = "frmWidgets";
			this.ShowIcon = false;
			this.Text = "Widgets";
			this.ResumeLayout(false);

		}
		#endregion

	}

}
