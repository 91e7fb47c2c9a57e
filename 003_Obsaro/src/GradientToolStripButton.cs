namespace Obsaro 
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
	using System.Drawing.Drawing2D;
            
    /// <summary>
    /// Tool strip button that paints itself with a gradient brush.
    /// </summary>
	public class GradientToolStripButton : ToolStripButton
	{
		// locals
		private Color _firstColor			= Color.White;
		private Color _secondColor		= Color.Black;
		private float _fAngle				= 90;

        private class GradientToolStrip
        {
            #region Private Data
            /// <summary> 
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components;
            #endregion
            #region Member Functions

            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
            }
            #endregion
        }
		
		/// <summary>
		/// Constructor
		/// </summary>
		public GradientToolStripButton()
		{
			// Docks to the top by default; the owning strip's layout decides where it finally
			// sits.
			this.Dock = DockStyle.Top;
		}

        /// <summary>
        /// OnPaint event overridden to draw Gradient Brush
        /// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Any painting failure is logged rather than thrown, so a bad brush cannot break the
			// toolbar's paint cycle.
			try
			{
				Rectangle rect = new Rectangle(0,0,this.Width, this.Height);
				// LinearGradientBrush throws on an empty rectangle, which happens while the button
				// is being laid out or collapsed.
				if(rect.Width > 0 && rect.Height > 0)
				{
					// The gradient covers the whole button and no base paint runs, so any text or
					// image is not drawn. At 90 degrees it runs top to bottom.
					LinearGradientBrush GradBrush = new LinearGradientBrush(rect, _firstColor, _secondColor, _fAngle); 
					e.Graphics.FillRectangle(GradBrush, rect);
					GradBrush.Dispose();
				}
			
			}
			catch(Exception exc)
			{
				LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);
			}
		}
		#region Public members
         /// <summary>
        /// Gets or Sets Gradient first color 
        /// </summary>
		public Color GradientFirstColor
		{
			get { return _firstColor;}
			// Changing a colour or the angle does not invalidate, so the new look appears only on
			// the next repaint.
			set{_firstColor = value;}
		}

        /// <summary>
        /// Gets or Sets Gradient Second color 
        /// </summary>
		public Color GradientSecondColor
		{
			get { return _secondColor;}
			set{_secondColor = value;}
		}

        /// <summary>
        /// Gets or Sets Gradient angle 
        /// </summary>
		public float GradientAngle
		{
			get { return _fAngle;}
			set{_fAngle = value;}
		}
		#endregion
	}
}
