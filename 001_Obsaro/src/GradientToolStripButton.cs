/*
 * Paints a tool strip button's background as a linear gradient from one color to another at a set
 * angle. The three properties only store values that OnPaint reads on each repaint. OnPaint fills
 * the button's full client area and does not call the base painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Obsaro
{
	public class GradientToolStripButton : ToolStripButton
	{
		#region Fields

		private Color _firstColor = Color.White;
		private Color _secondColor = Color.Black;
		/// <summary>
		/// Angle in degrees, measured clockwise from the x-axis; the default of 90 runs the first
		/// color at the top to the second at the bottom.
		/// </summary>
		private float _fAngle = 90.0f;

		#endregion

		#region Properties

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

		#endregion 

		/// <summary>
		/// Constructor
		/// </summary>
		public GradientToolStripButton()
		{
			Dock = DockStyle.Top;
		}

		/// <summary>
		/// Paint
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
				// A zero-sized rectangle would make LinearGradientBrush throw, so a collapsed
				// button is left unpainted.
				if (r.Width > 0 && r.Height > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(r, _firstColor, _secondColor, _fAngle);
					e.Graphics.FillRectangle(brush, r);
					brush.Dispose();
				}
			}
			catch (Exception ex)
			{
				// Paint errors are logged and swallowed so that one failed repaint doesn't bring
				// down the form.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		class GradientToolStrip
		{
			#region Component Designer generated code 

			/// <summary> 
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components;

			/// <summary> 
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
			}

			#endregion
		}
	}
}
