/*
 * Paints a menu strip's background with a linear gradient between two configurable colors at a
 * configurable angle, instead of the default background. Painting failures are written to the log
 * rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    public class GradientMenuStrip : MenuStrip
    {
        #region Members

        private Color _firstColor = Color.White;
        private Color _secondColor = Color.Black;
        /// <summary>
        /// The angle is in degrees, clockwise from the x-axis, so the default 90 runs the gradient
        /// top to bottom: first color at the top, second at the bottom.
        /// </summary>
        private float _fAngle = 90f;

        #endregion

        #region Constructor

        public GradientMenuStrip()
        {
            Dock = DockStyle.Top;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setters only store the value and do not invalidate, so a change appears on the next
        /// repaint.
        /// </summary>
        public Color GradientFirstColor
        {
            get { return _firstColor; }
            set { _firstColor = value; }
        }

        public Color GradientSecondColor
        {
            get { return _secondColor; }
            set { _secondColor = value; }
        }

        public float GradientAngle
        {
            get { return _fAngle; }
            set { _fAngle = value; }
        }

        #endregion

        #region Overrides

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // paint gradient with your own colors   
                Rectangle theRect = new Rectangle(0, 0, Width, Height);

                // A zero-width or zero-height strip gets no painting, since the gradient brush
                // cannot be built from an empty rectangle.
                if (theRect.Width > 0 && theRect.Height > 0)
                {
                    LinearGradientBrush backBrush = new LinearGradientBrush(theRect, _firstColor,
                    _secondColor, _fAngle);
                    e.Graphics.FillRectangle(backBrush, theRect);
                    backBrush.Dispose();
                }
            }
            catch (Exception exc)
            {
                // The exception is not rethrown, so a failed paint leaves the background
                // unpainted.
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // GradientMenuStrip
            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
