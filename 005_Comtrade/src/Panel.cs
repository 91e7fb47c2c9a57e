/*
 * Panel that paints its background as a linear gradient between two colours at a set angle, with
 * an optional 3D border drawn over it. Each property setter stores its value and calls Invalidate,
 * so OnPaintBackground redraws with the new settings. The constructor turns on double buffering
 * and resize redraw, so the gradient is repainted across the whole area whenever the size changes.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Comtrade
{
    public class Panel : System.Windows.Forms.Panel
    {
        private bool bUse3DBorder;

        public Panel()
            : base()
        {

            this.DoubleBuffered = true;
            // ResizeRedraw is not public, so it is set through reflection; without it a resize
            // would repaint only the newly exposed strip and leave the gradient mismatched.
            System.Reflection.PropertyInfo aProp = typeof(Control).GetProperty("ResizeRedraw", System.Reflection.BindingFlags.NonPublic |
                 System.Reflection.BindingFlags.Instance);

            aProp.SetValue(this, true, null);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer,
                true);
            // 90 degrees runs the gradient from top to bottom, from GradientFirstColor to
            // GradientSecondColor.
            _fAngle = 90.0f;
        }

        public bool Use3DBorder
        {
            get { return bUse3DBorder; }
            set { bUse3DBorder = value; Invalidate(); }
        }
        private Color _firstColor = Color.White;

        public Color GradientFirstColor
        {
            get
            {
                return _firstColor;
            }
            set
            {
                _firstColor = value;
                this.Invalidate();
            }
        }
        private Color _secondColor = Color.Black;

        public Color GradientSecondColor
        {
            get
            {
                return _secondColor;
            }
            set
            {
                _secondColor = value;
                this.Invalidate();
            }
        }
        private float _fAngle;
        public float GradientAngle
        {
            get { return _fAngle; }
            set { _fAngle = value; Invalidate(); }
        }
        /// <summary>
        /// The stored value defaults to 50, and setting it invalidates the control.
        /// </summary>
        private int iSide = 50;

        public int BorderWidth
        {
            get { return iSide; }
            set { iSide = value; Invalidate(); }
        }
        private Border3DStyle _border3DStype = Border3DStyle.Flat;

        public Border3DStyle Panel3DStyle
        {
            get
            {
                return _border3DStype;
            }
            set
            {
                _border3DStype = value;
                this.Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The gradient spans the full Width and Height, so the colour stops follow the
                // current size.
                Rectangle rect =
                         new Rectangle(0, 0, Width, Height);

                // At zero width or height the brush constructor throws, and the catch leaves the
                // background unpainted.
                LinearGradientBrush brush =
                       new LinearGradientBrush(rect, _firstColor,
                                  _secondColor, _fAngle);

                e.Graphics.FillRectangle(brush, rect);
                brush.Dispose();
                // The border is drawn after the fill, so it sits on top of the gradient.
                if (Use3DBorder)
                    ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Panel3DStyle);
            }
            catch
            {
            }
        }
        /// <summary>
        /// components is only created by InitializeComponent, so the null check guards the case
        /// where it was never set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
