using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// TableLayoutPanel whose background is a linear gradient from GradientFirstColor to
    /// GradientSecondColor at GradientAngle degrees (0 = left to right, 90 = top to bottom).
    /// </summary>
    public class GradientTableLayoutPanel : TableLayoutPanel
    {
        private System.ComponentModel.IContainer components = null;
        private Color _firstColor = Color.White;
        private Color _secondColor = Color.Black;
        private float _fAngle = 90F;

        public GradientTableLayoutPanel()
        {
            InitializeComponent();
            // The gradient is recomputed for the whole panel on every resize, without flicker.
            DoubleBuffered = true;
            ResizeRedraw = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public Color GradientFirstColor
        {
            get { return _firstColor; }
            set
            {
                _firstColor = value;
                Invalidate();
            }
        }

        public Color GradientSecondColor
        {
            get { return _secondColor; }
            set
            {
                _secondColor = value;
                Invalidate();
            }
        }

        public float GradientAngle
        {
            get { return _fAngle; }
            set
            {
                _fAngle = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                // A collapsed panel has no area to fill, and the brush cannot be built for it.
                if (rect.Width > 0 && rect.Height > 0)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, _firstColor, _secondColor, _fAngle))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
