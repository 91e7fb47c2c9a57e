/*
 * Paints a tool strip's background as a linear gradient between two colors at a set angle, docked
 * to the top and double-buffered to limit flicker. The property setters only store values, and
 * each background paint reads them again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Obsaro
{
	public class GradientToolStrip : ToolStrip
	{
		private Color _firstColor = Color.White;
		private Color _secondColor = Color.Black;

		/// <summary>
		/// Degrees clockwise from the x-axis, so the default 90 runs from the first color at the
		/// top to the second color at the bottom.
		/// </summary>
		private float _fAngle = 90F;

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public Color GradientFirstColor
		{
			get
			{
				return _firstColor;
			}
			set
			{
				_firstColor = value;
			}
		}

		public Color GradientSecondColor
		{
			get
			{
				return _secondColor;
			}
			set
			{
				_secondColor = value;
			}
		}
		
		public float GradientAngle
		{
			get
			{
				return _fAngle;
			}
			set
			{
				_fAngle = value;
			}

		}

		public GradientToolStrip(): base()
		{						
			this.Dock = DockStyle.Top;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{  
			try
			{
				Rectangle recGradient = new Rectangle(0, 0, this.Width, this.Height);
				// A zero-width or zero-height rectangle would make the LinearGradientBrush
				// constructor throw, so painting is skipped.
				if ((recGradient.Width > 0) && (recGradient.Height > 0))
				{
					using (LinearGradientBrush brGradientReal = new LinearGradientBrush(recGradient, _firstColor, _secondColor, _fAngle))
					{										
						e.Graphics.FillRectangle(brGradientReal, recGradient);
					}
				}
			}
			catch (Exception ex)
			{
				// A failed paint is logged and swallowed rather than passed on to the caller.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);				
			}
		}
	}
}
