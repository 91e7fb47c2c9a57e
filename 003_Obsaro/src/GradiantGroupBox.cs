using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro
{
    public class GradiantGroupBox : GroupBox
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private Color m_FirstColor = Color.White;
        private Color m_SecondColor = Color.Black;
        private float fAngle = 90;

        public GradiantGroupBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // ResizeRedraw repaints the whole control on resize, so the gradient is recomputed for
            // the new size instead of only the exposed strip being painted.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // AllPaintingInWmPaint skips the separate erase step, which together with double
            // buffering avoids flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        public Color GradientFirstColor
        {
            set { m_FirstColor = value; }
            get { return m_FirstColor; }
        }

        public Color GradientSecondColor
        {
            set { m_SecondColor = value; }
            get { return m_SecondColor; }
        }

        // The angle, in degrees, of the gradient. Can range from 0 to 360 degrees.
        // When set to 0, creates a gradient starting at the left border that changes color moving right.
        // When set to 90, creates a gradient starting at the top border that changes color moving
        // to the bottom.
        public float GradientAngle
        {
            // The value is not checked or clamped to the 0 to 360 range, and the new angle is not
            // painted until the next repaint.
            set { fAngle = value; }
            get { return fAngle; }
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            LinearGradientBrush myBrush = null;
            try
            {
                Graphics g = pevent.Graphics;
                // The brush spans the whole control, not the client area, so the gradient covers
                // the caption strip too; a zero Width or Height makes the brush constructor throw,
                // which the catch absorbs and leaves the background unpainted.
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                myBrush = new LinearGradientBrush(rect, m_FirstColor,
                                      m_SecondColor, fAngle);
                g.FillRectangle(myBrush, rect);
                myBrush.Dispose();
            }
            catch
            {
                // Any drawing failure is swallowed here so painting never throws; the brush is
                // still released.
                if (myBrush != null) myBrush.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
