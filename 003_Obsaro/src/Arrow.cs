/*
 * Draws a filled arrow pointing left, right, up or down, in OnColor when Value is true and
 * OffColor otherwise. Each property setter calls Invalidate, so any change leads to OnPaint.
 * OnPaint first clamps an oversized control, then builds one left-pointing outline centred on the
 * origin and rotates the drawing to the chosen direction. Paint failures are caught, and their
 * message and stack trace are written to LogUtils.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Obsaro
{
	public class Arrow : System.Windows.Forms.UserControl
	{
		Color _OffColor = Color.DarkGreen;
		Color _OnColor = Color.LimeGreen;
		Color colorArrowBorder = Color.Black;
		private TypeArrow type;
		private bool _Value;
		System.ComponentModel.Container components = null;

		#region arrow constructor usercontrol


		public Arrow()
		{
            // User painting with AllPaintingInWmPaint and double buffering lets OnPaint draw the
            // whole control in one buffered pass, so repaints on each Invalidate do not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
	    	ResizeRedraw = true;
			InitializeComponent();
			// Set after InitializeComponent so that it replaces the designer's 61 by 62 size.
			this.Size = new Size(61, 64);
		}
		#endregion

		#region publicarrow

		[System.ComponentModel.Category("obmelin Widget")]
		public Color ArrowBorderColor
		{
			get
			{
				return colorArrowBorder;
			}
			set
			{
				colorArrowBorder = value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("obmelin Widget")]
		public Color OffColor
		{
			get
			{
				return _OffColor;
			}
			set
			{
				_OffColor = value;
				Invalidate();
			}
		}



		[System.ComponentModel.Category("obmelin Widget")]
		public Color OnColor
		{
			get
			{
				return _OnColor;
			}
			set
			{
				_OnColor = value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("obmelin Widget")]
		public TypeArrow ArrowType
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("obmelin Widget")]
		public bool Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
				Invalidate();
			}
		}
		#endregion

		protected override void OnResize(EventArgs e)
		{
			Invalidate();

		}
		/// <summary>
		/// Acts only when either side exceeds 64. For example, 100 by 50 gives a maximum of 100, so
		/// the control becomes 60 by 64, while 64 by 64 is left alone.
		/// </summary>
		public void ResizeSize()
		{
			int sqr;
			sqr = Math.Max(Width, Height);
			if (sqr > 64)
			{
				Width = 60;
				Height = 64;
			}
		}
		#region paint control using geopath.
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				ResizeSize();

				Color col;
                if (Value) col = _OnColor;
                else col = _OffColor;

                Brush colbrush = new SolidBrush(col);
                Pen border = new Pen(ControlPaint.Dark(col));
                Graphics g = e.Graphics;
                // Both values come from integer division of the shorter side before any float
                // conversion. For 61 by 64, h_2 = 30 and d = 15, so d / 3 = 5.
                float h_2 = Math.Min(Width, Height) / 2;
                int d = Math.Min(Width, Height) / 4;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Every point is the left-pointing shape minus h_2. With h_2 = 30 and d = 15, the
                // tip is at (-30, 0), the head's back edge runs along x = 0 from y = -30 to 30,
                // and the shaft spans x = -10 to 29 between y = -5 and 5.
                GraphicsPath path = new GraphicsPath();

                path.AddLine(h_2 - h_2, 0 - h_2, 0 - h_2, h_2 - h_2);
                // The transform applies only when the path is filled and drawn, so its place among
                // the AddLine calls does not change the shape. It moves the origin to the control
                // centre.
                g.TranslateTransform(h_2, h_2);
                path.AddLine(0 - h_2, h_2 - h_2, h_2 - h_2, h_2 * 2 - h_2);
                path.AddLine(h_2 - h_2, h_2 * 2 - h_2,  h_2 - h_2, h_2 * 2 - d - h_2);

                path.AddLine(h_2 - h_2, h_2 * 2 - d - h_2, d + (d / 3) - h_2, h_2 + (d / 3) - h_2);
                path.AddLine(d + (d / 3) - h_2, h_2 + (d / 3) - h_2, h_2 * 2 - 1 - h_2, h_2 + (d / 3) - h_2);
                path.AddLine(h_2 * 2 - 1 - h_2, h_2 + (d / 3) - h_2, h_2 * 2 - 1 - h_2, h_2 - (d / 3) - h_2);
                path.AddLine(h_2 * 2 - 1 - h_2, h_2 - (d / 3) - h_2, d + (d / 3) - h_2, h_2 - (d / 3) - h_2);
                path.AddLine(d + (d / 3) - h_2, h_2 - (d / 3) - h_2, h_2 - h_2, d - h_2);
                path.AddLine(h_2 - h_2, d - h_2, h_2 - h_2, 0 - h_2);

                // Left needs no rotation. Angles are in degrees and turn clockwise on screen, so
                // 180 points the tip right, 90 up and 270 down.
                if (ArrowType != TypeArrow.Left)
                {
                    if (ArrowType == TypeArrow.Right)
                    {
                        g.RotateTransform(180);
                    }
                    else if (ArrowType == TypeArrow.Top)
                    {
                        g.RotateTransform(90);
                    }
                    else if (ArrowType == TypeArrow.Bottom)
                    {
                        g.RotateTransform(270);
                    }
                }

                g.FillPath(colbrush, path);
                g.DrawPath(border, path);
                colbrush.Dispose();
                border.Dispose();
                path.Dispose();
            }
            catch (Exception exc)
            {
                LogUtils.Instance.WriteToLog(exc.Message+"\t"+exc.StackTrace);
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Arrow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Arrow";
			this.Size = new System.Drawing.Size(61, 62);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Directions for ArrowType; a new control starts at Left, the enum's default.
		/// </summary>
		public enum TypeArrow
		{
            Left,
            Right,
            Top,
            Bottom
        }
    }
}
#endregion
