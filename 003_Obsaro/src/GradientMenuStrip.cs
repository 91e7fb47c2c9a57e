/*
 * A MenuStrip docked to the top of its parent that paints its background as a linear gradient from
 * GradientFirstColor to GradientSecondColor along GradientAngle, in degrees. The defaults run from
 * white to black at 90 degrees, top to bottom.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    public class GradientMenuStrip:MenuStrip
    {
        private Color _firstColor = Color.White;
        private Color _secondColor = Color.Black;

        private float _fAngle = 90.0f;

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

        public GradientMenuStrip()
        {
            this.Dock = DockStyle.Top;
            // Double buffering avoids flicker when the gradient is repainted.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle recPaint = new Rectangle(0, 0, this.Width, this.Height);

                // A zero-width or zero-height rectangle would make the LinearGradientBrush
                // constructor throw, which can happen while the strip is collapsed or not yet
                // sized.
                if (recPaint.Width > 0 && recPaint.Height > 0)
                {
                    LinearGradientBrush lgbPaint = new LinearGradientBrush(recPaint, _firstColor, _secondColor, _fAngle);
                    e.Graphics.FillRectangle(lgbPaint, recPaint);
                    // The brush holds a GDI+ resource, so it is released right after the fill.
                    lgbPaint.Dispose();
                }
            }
            catch (Exception ex)
            {
             // Painting errors are only logged, so the strip stays usable without a background.
             LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            base.ResumeLayout(false);
        }
    }
}
