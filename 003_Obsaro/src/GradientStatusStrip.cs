namespace Obsaro 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Status strip that paints its background with a gradient brush.
    /// </summary>
    public class GradientStatusStrip : StatusStrip
    {
        #region Private Data
        // locals
        private Color _firstColor = Color.White;
        private Color _secondColor = Color.Black;
        private float _fAngle = 90;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
        #region Constructor
        public GradientStatusStrip()
        {
            // Docks to the bottom by default, as status bars usually do.
            this.Dock = DockStyle.Bottom;
            // Double buffering keeps the gradient from flickering while items paint over it on
            // resize.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion
        #region Member Functions
        /// <summary>
        /// The gradient replaces the background only; items are still drawn on top by the normal
        /// paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                // A zero width or height would make the LinearGradientBrush constructor throw, for
                // example while the form is minimised.
                if (rect.Width > 0 && rect.Height > 0)
                {
                    // At the default 90 degrees the gradient runs from white at the top to black
                    // at the bottom.
                    LinearGradientBrush GradBrush = new LinearGradientBrush(rect, _firstColor, _secondColor, _fAngle);
                    e.Graphics.FillRectangle(GradBrush, rect);
                    GradBrush.Dispose();
                }

            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed, so a failed fill leaves the background
                // unpainted for that cycle.
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region Public Members
        /// <summary>
        /// Gets or sets Gradient first color 
        /// </summary>
        public Color GradientFirstColor
        {
            get { return _firstColor; }
            // The setters do not call Invalidate, so the caller must trigger a repaint for the
            // change to show.
            set { _firstColor = value; }
        }

        /// <summary>
        /// Gets or sets Gradient second color 
        /// </summary>
        public Color GradientSecondColor
        {
            get { return _secondColor; }
            set { _secondColor = value; }
        }
        
        /// <summary>
        /// Gets or sets Gradient angle 
        /// </summary>
        public float GradientAngle
        {
            get { return _fAngle; }
            set { _fAngle = value; }
        }
        #endregion
    }
}
