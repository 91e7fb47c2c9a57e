using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Obsaro
{
	/// <summary>
	/// Tab control with owner-drawn gradient background and tabs.
	/// </summary>
	public class CustomTabControl : TabControl
	{
		#region MyMembers

		private System.ComponentModel.IContainer components;

		private System.Drawing.Color firstColor = Color.WhiteSmoke;
		private System.Drawing.Color secondColor = Color.FromArgb(219, 219, 219);
		private System.Drawing.Color selectedColor = Color.FromArgb(219, 219, 219);
		#endregion

		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTabControl"/> class.
		/// </summary>
		public CustomTabControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Owner drawing with UserPaint routes all painting through OnPaint below, so the
			// default tab visuals are never drawn.
			DrawMode = TabDrawMode.OwnerDrawFixed;   

			this.SetStyle(ControlStyles.UserPaint, true);		
			this.SetStyle(ControlStyles.DoubleBuffer, true);	
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.ResizeRedraw = true;

			this.HotTrack = false;
		}
		#endregion

		#region Attributes
		public Color SelectedColor
		{
			// Setters invalidate so a colour change at run time repaints at once.
			set {selectedColor = value; Invalidate();}
			get {return selectedColor;}
		}

		public Color FirstColor
		{
			set {firstColor = value; Invalidate();}
			get {return firstColor;}
		}

		public Color SecondColor
		{
			set {secondColor = value; Invalidate();}
			get {return secondColor;}
		}
		#endregion

		#region  Method
		/// <summary>
		/// brief Method OnPaint
		/// Override standard OnPaint to ad a gradient background and then draw the tabs
		/// using the PaintTab function
		/// param name="e"
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The drawing assumes the Normal header layout, so it is forced on every paint.
			Appearance = TabAppearance.Normal;    // reset Appearence

			Pen SecondPen = new Pen(secondColor);

			LinearGradientBrush br = null;

			// GetTabRect(0) is only valid when a tab exists; with no tabs nothing is painted and
			// the loop below does nothing.
			if(this.TabCount > 0)
			{
				// Create a rectangle that cover the background and fill it
				// with a gradient
				Rectangle FirstRectangle = e.ClipRectangle;
				// The top band height follows the first tab's height plus 4, so it assumes every
				// tab header shares that height.
				FirstRectangle = new Rectangle(FirstRectangle.X, FirstRectangle.Y, FirstRectangle.Width, (GetTabRect(0).Height + 4));
            
				br = new LinearGradientBrush(FirstRectangle,
					firstColor,
					secondColor,
					LinearGradientMode.Vertical);
            
				e.Graphics.FillRectangle(br, FirstRectangle);
				// Disposed here because br is then replaced; the second brush is disposed after
				// the tabs are drawn.
				br.Dispose();

				// Create a second rectangle that cover the lower region
				// and fill it with a gradient...
				Rectangle SecondRectangle = new Rectangle(FirstRectangle.X, GetTabRect(0).Height + 4,
					FirstRectangle.Width, this.Height);
            
				br = new LinearGradientBrush(SecondRectangle,
					secondColor,
					firstColor,
					LinearGradientMode.Vertical);
            
				e.Graphics.FillRectangle(br, SecondRectangle);

				// Draw a line to delimit the TabControls area
				e.Graphics.DrawLine(SecondPen, FirstRectangle.X, GetTabRect(0).Height + 4,
					FirstRectangle.Width, GetTabRect(0).Height + 4);
			}
			// Calcute the redraw the Tab pages
			int TotWid = 0;
			for(int Counter = 0; Counter < this.TabCount; ++Counter)
			{
				// The running total is added before PaintTab, so PaintTab always receives the sum
				// of widths up to and including this tab, which the caption centring relies on.
				TotWid += GetTabRect(Counter).Width;
				PaintTab(e, Counter, TotWid);
			}

			// Dispose resources
			if(br != null)
				br.Dispose();

			SecondPen.Dispose();
		}

		/// <summary>
		/// Draws the tabs
		/// brief Method PaintTab
		/// param name="e"
		/// param name="Index"
		/// param name="TotWidth"
		/// </summary>
		/// <param name="e"></param>
		/// <param name="Index"></param>
		/// <param name="TotWidth"></param>
		private void PaintTab(PaintEventArgs e, int Index, int TotWidth)
		{
            try
            {
                Brush br;
                // Drawing area
                Pen pen;
                pen = new Pen(Color.FromArgb(186, 188, 190));
                SolidBrush selectedColorBrush = new SolidBrush(SelectedColor);
                SolidBrush foreColor = new SolidBrush(TabPages[Index].ForeColor);
                // Draw the background and the Tab title and the bounds
                Rectangle ItemRect = GetTabRect(Index);

                this.HotTrack = false;

                // Tab 0 is narrowed on the right only, so its box stays flush with the left edge;
                // later tabs lose 3px on both sides, leaving gaps between headers.
                if (Index == 0)
                {
                    ItemRect.X += 1;
                    ItemRect.Width -= 3;
                }
                else
                {
                    ItemRect.Inflate(-3, 0);
                }

                TabPages[Index].BackColor = FirstColor;

                if (this.SelectedIndex == Index)
                {
                    e.Graphics.DrawRectangle(pen, ItemRect);
                    ItemRect.Inflate(-1, -1);
                    // This gradient is created but only the solid SelectedColor fill is painted;
                    // it is still disposed at the end.
                    br = new LinearGradientBrush(ItemRect, FirstColor, secondColor, LinearGradientMode.Vertical);
                    // The highlight is made 7px taller than the header so it covers the delimiter
                    // line drawn at tab height + 4 and the selected tab merges with its page.
                    ItemRect = new Rectangle(ItemRect.X, ItemRect.Y, ItemRect.Width, ItemRect.Height + 7);
                    e.Graphics.FillRectangle(selectedColorBrush, ItemRect);

                    TabPages[Index].BackColor = this.FirstColor;
                }
                else
                {
                    e.Graphics.DrawRectangle(pen, ItemRect);
                    ItemRect.Inflate(-1, -1);
                    br = new LinearGradientBrush(ItemRect, FirstColor, secondColor, LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(br, ItemRect);
                }

                // Draw the control's title
                SizeF gr = e.Graphics.MeasureString(TabPages[Index].Text, TabPages[Index].Font);

                e.Graphics.DrawString(this.TabPages[Index].Text,
                    this.TabPages[Index].Font, foreColor,
                    (TotWidth + GetTabRect(Index).Left - gr.Width) / 2,
                    (GetTabRect(Index).Height - gr.Height) / 2 + 2);

                pen.Dispose();		

                if (br != null)
                    br.Dispose();

                selectedColorBrush.Dispose();
                foreColor.Dispose();
            }//try
            catch (Exception ex)
            {
                // Drawing errors for one tab are logged and skipped so the other tabs still paint;
                // resources created before the failure are not disposed.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }//catch
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
