/*
 * Provides a menu strip that paints its own background as a linear gradient and draws its items
 * through the professional renderer with a custom color table. SetThemeStyle hands a theme helper
 * to that table and invalidates the strip so the new colors are painted. The gradient colors and
 * angle are plain properties read on each background paint.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace Obsaro
{
    public class CustomMenuStrip : MenuStrip
    {
        /// <summary>
        /// Created without a theme helper; the same instance is given to the renderer, so a helper
        /// set later through SetThemeStyle reaches it.
        /// </summary>
        private CustomProfessionalColorTable _CustomProfessionalColorTable = new CustomProfessionalColorTable(null);
        private Color oFirstColor   = Color.White;
        private Color oSecondColor  = Color.Black;
        /// <summary>
        /// Defaults give white to black; at 90 degrees the gradient runs top to bottom, since the
        /// angle is measured clockwise from the x-axis.
        /// </summary>
        private float fAngle        = 90;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            // CustomMenuStrip
            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ResumeLayout(false);

        }

        #endregion

        public CustomMenuStrip()
        {
            InitializeComponent();
            this.RenderMode = ToolStripRenderMode.Professional;
            this.Renderer = new ToolStripProfessionalRenderer(_CustomProfessionalColorTable);
            this.Dock = DockStyle.Top;

            // Double buffering keeps the gradient repaint from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void SetThemeStyle(ThemeHelper themeHleper)
        {
            _CustomProfessionalColorTable.SetThemeHelper(themeHleper);
            this.Invalidate();
        }

        #region Gradient Properties

        public Color GradientFirstColor
        {
            get { return oFirstColor; }
            set { oFirstColor = value; }
        }
        public Color GradientSecondColor
        {
            get { return oSecondColor; }
            set { oSecondColor = value; }
        }
        public float GradientAngle
        {
            get { return fAngle; }
            set { fAngle = value; }
        }
        #endregion

        #region "Events override"

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle pRect = new Rectangle(0, 0, this.Width, this.Height);

                // A zero-size rectangle is skipped because LinearGradientBrush throws on an empty
                // rectangle.
                if (pRect.Width > 0 && pRect.Height > 0)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush pBrush = new System.Drawing.Drawing2D.LinearGradientBrush(pRect, oFirstColor, oSecondColor, fAngle);
                    e.Graphics.FillRectangle(pBrush, pRect);
                    pBrush.Dispose();
                }
            }
            catch (Exception er)
            {
                // Paint errors are logged rather than thrown, so a failed paint leaves the
                // background unfilled.
                LogUtils.Instance.WriteToLog(er.Message + "\t" + er.StackTrace);
            }
        }

        #endregion
    }
}
