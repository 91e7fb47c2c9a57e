/*
 * Paints the label's whole background with a linear gradient between two settable colors at a
 * settable angle, before WinForms draws the text. The constructor sets a bold Verdana font and
 * double buffering so the gradient repaints without flicker. Errors during background painting are
 * logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Syncfusion.Windows.Forms.Tools;
using System.Resources;

namespace Obsaro
{
    public class Label : System.Windows.Forms.Label
    {
         private System.ComponentModel.IContainer components;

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
         private System.Drawing.Color _firstColor = Color.Gray;
         private System.Drawing.Color _secondColor = Color.Black;
         private float _fAngle = 90.0F;
         public Label()
         {
             InitializeComponent();

             this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.TabIndex = 0;
             this.DoubleBuffered = true;
             this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         }

        public Color GradientFirstColor
        {
            get {return _firstColor;}
            // Setting a color does not repaint the control; the new value shows on the next paint.
            set {_firstColor = value;}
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

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

                // Skips a collapsed control, since LinearGradientBrush throws for an empty
                // rectangle.
                if (rect.Width > 0 && rect.Height > 0)
                {
                    // The angle is in degrees clockwise from the x-axis, so the default 90 runs
                    // from gray at the top to black at the bottom.
                    LinearGradientBrush brush = new LinearGradientBrush(rect, _firstColor, _secondColor, _fAngle);
                    e.Graphics.FillRectangle(brush, rect);
                    brush.Dispose();
                }
            }
            catch (Exception ex)
            {
                // On failure the background is left unpainted and the message and stack trace are
                // logged, separated by a tab.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
