/*
 * Draws a WinForms control as a rounded, gradient-filled button with an optional 16x16 image and
 * aligned text. OnPaint always draws the normal look through DrawNormalState. Mouse enter and
 * mouse down paint the hover or pressed look straight onto the screen with CreateGraphics and
 * DrawHoverState. Mouse leave and mouse up call Invalidate, which queues a normal repaint over it.
 * Both draw paths end in DrawImageAndText, and every property setter calls Invalidate so a change
 * shows on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
    public class CutomButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Picks the TextFormatFlags in DrawImageAndText; Left adds no horizontal flag, so the
        /// renderer's default left placement applies.
        /// </summary>
        public enum TextAligns
        {
            Left,
            Center,
            Right
        }

        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Top color of the normal-state base gradient and the tint of its highlight band; the
        /// GradientSecondColor setter overwrites it.
        /// </summary>
        private Color _FirstColor = Color.WhiteSmoke;

        /// <summary>
        /// Bottom color of both base gradients; it also tints the top sheen and the bottom strip in
        /// the normal state.
        /// </summary>
        private Color _SecondColor = Color.Azure;

        /// <summary>
        /// Color of the one-pixel outline that only the normal state strokes.
        /// </summary>
        private Color _BorderColor = Color.SlateGray;

        /// <summary>
        /// Despite its name, this colors the fill of the hover and pressed states and the pressed
        /// bottom strip, not a stroked outline.
        /// </summary>
        private Color _MouseEnterBorderColor = Color.NavajoWhite;

        /// <summary>
        /// Held by reference and never disposed here, so the caller keeps ownership of the bitmap.
        /// </summary>
        private Bitmap _Image;

        /// <summary>
        /// Only the upper end is capped when used; a negative value reaches Color.FromArgb, which
        /// throws ArgumentException for alpha below 0.
        /// </summary>
        private int _Alpha = 50;

        private TextAligns _TextAlign = TextAligns.Center;


        /// <summary>
        /// InitializeComponent runs first so that components exists before anything else touches
        /// the control.
        /// </summary>
        public CutomButton()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Enables gradient drawing
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // Transparency
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // --- Avoids flicker
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            
            // Every shape is derived from ClientRectangle, so a resize must repaint the whole
            // control rather than only the newly exposed strip.
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

            // Together with UserPaint and double buffering, this keeps background erasing inside
            // the paint cycle to reduce flicker.
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);

            // Sets the same ResizeRedraw style again, this time through the protected property.
            ResizeRedraw = true;

            // Must come after the SupportsTransparentBackColor style; Control.BackColor throws
            // ArgumentException for a transparent color when that style is off.
            BackColor = Color.Transparent;
        } // CutomButton
        
        public Bitmap Image
        {
            get { return _Image; }
            set { _Image = value; Invalidate(); }
        } // Image

        public TextAligns TextAlign
        {
            get { return _TextAlign; }
            set { _TextAlign = value; Invalidate(); }
        } // TextAlign
    
        /// <summary>
        /// The highlight gradient uses Alpha * 2 and Alpha / 3, each capped at 255, as its alpha values. The default of
        /// 50 gives 100 and 16.
        /// </summary>
        public int Alpha
        {
            get { return _Alpha; }
            set { _Alpha = value; Invalidate(); }
        } // Alpha
        
        /// <summary>
        /// Set this after GradientSecondColor, because setting the second color replaces this
        /// value.
        /// </summary>
        public Color GradientFirstColor
        {
            get { return _FirstColor; }
            set { _FirstColor = value; Invalidate(); }
        } // GradientFirstColor

        public Color GradientSecondColor
        {
            get { return _SecondColor; }
            set { _SecondColor = value; 
              Invalidate();
                  // Derives the first color from the second: for Azure it becomes Azure at alpha
                  // 40, so assigning the second color after the first discards the first.
                  _FirstColor = Color.FromArgb(40,_SecondColor); 
            }
        } // GradientSecondColor

        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; 
            Invalidate();
            }
        } // BorderColor

        public Color MouseEnterBorderColor
        {
            get { return _MouseEnterBorderColor; }
            set { _MouseEnterBorderColor = value;
            Invalidate();
            }
        } // MouseEnterBorderColor

        /// <summary>
        /// Paints the pressed look directly instead of through Invalidate, so nothing stores it;
        /// any repaint before mouse up shows the normal look again. PaintEventArgs only wraps the
        /// temporary Graphics so the shared draw methods can take it, and the using block disposes
        /// it before base raises MouseDown.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                PaintEventArgs e2 = new PaintEventArgs(g, this.ClientRectangle);
                DrawHoverState(e2, true);
            }
            base.OnMouseDown(e);
        } // OnMouseDown

        /// <summary>
        /// The queued repaint shows the normal state even while the cursor is still over the
        /// control; the hover look does not return until the next mouse enter.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            Invalidate();
            base.OnMouseUp(e);
        } // OnMouseUp

        protected override void OnMouseEnter(EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                PaintEventArgs e2 = new PaintEventArgs(g, this.ClientRectangle);
                DrawHoverState(e2, false);
            }
            base.OnMouseEnter(e);
        } // OnMouseEnter

        protected override void OnMouseLeave(EventArgs e)
        {
            Invalidate();
            base.OnMouseLeave(e);
        } // OnMouseLeave

        /// <summary>
        /// Always paints the normal look, and base.OnPaint is not called, so handlers attached to
        /// this control's Paint event are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawNormalState(e);
        }

        /// <summary>
        /// Overridden only so that changing the text also repaints the control.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        } // Text

        /// <summary>
        /// Layers, in order: base rounded fill, translucent highlight over the upper half, border
        /// stroke, top sheen, bottom strip, then image and text. For a 100x30 control the inset
        /// rectangle is (2, 2, 96, 26) and the corner arcs are 12 pixels across.
        /// </summary>
        private void DrawNormalState(PaintEventArgs e)
        {

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            System.Drawing.Drawing2D.GraphicsPath basePath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath highLightPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath textBackgroundPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath bottomPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath bottomPath2 = new System.Drawing.Drawing2D.GraphicsPath();
            Pen pen = new Pen(this.BorderColor, 1);
            System.Drawing.Drawing2D.LinearGradientBrush aBrush = null;
            SolidBrush baseBrush = new SolidBrush(Color.FromArgb(180, GradientFirstColor));

            Rectangle borderedRectangle = ClientRectangle;
            Rectangle upperRectangle = ClientRectangle;

            borderedRectangle.Inflate(-2, -2);
            upperRectangle.Inflate(-2, -2);

            int arcRectangleWidth = 12;
            int halfArcRectangleWidth = arcRectangleWidth / 2;

            //Base corners
            basePath.AddArc(borderedRectangle.X, borderedRectangle.Y, arcRectangleWidth, arcRectangleWidth, 180, 90);
            // Each AddArc adds one quarter corner clockwise; CloseFigure later joins the four arcs
            // with straight edges into one rounded rectangle.
            basePath.AddArc(borderedRectangle.Width + borderedRectangle.X - arcRectangleWidth, borderedRectangle.Y, arcRectangleWidth, arcRectangleWidth, 270, 90);
            basePath.AddArc(borderedRectangle.Width + borderedRectangle.X - arcRectangleWidth, borderedRectangle.Height + borderedRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
            basePath.AddArc(borderedRectangle.X, borderedRectangle.Height + borderedRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(borderedRectangle, GradientFirstColor, GradientSecondColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            basePath.CloseFigure();
            basePath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            e.Graphics.FillPath(aBrush, basePath);

            //Highlight corners
            if (upperRectangle.Height / 2 > 0)
            {
                // Halves the height, 26 to 13 in the example, so the highlight covers the top
                // half; below height 2 the full rectangle is kept to avoid a zero-height
                // rectangle.
                upperRectangle = new Rectangle(upperRectangle.X, upperRectangle.Y, upperRectangle.Width, upperRectangle.Height / 2);
            } // if (upperRectangle.Height / 2 > 0)

            highLightPath.AddArc(upperRectangle.X, upperRectangle.Y, arcRectangleWidth, arcRectangleWidth, 180, 90);
            highLightPath.AddArc(upperRectangle.Width + upperRectangle.X - arcRectangleWidth, upperRectangle.Y, arcRectangleWidth, arcRectangleWidth, 270, 90);
            highLightPath.AddArc(upperRectangle.Width + upperRectangle.X - arcRectangleWidth, upperRectangle.Height + upperRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
            highLightPath.AddArc(upperRectangle.X, upperRectangle.Height + upperRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);
            highLightPath.CloseFigure();
            highLightPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            
            // The highlight fades from Alpha*2 to Alpha/3 opacity of the first color, from top to
            // bottom.
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(upperRectangle, Color.FromArgb(Math.Min(this.Alpha * 2, 255), this.GradientFirstColor), Color.FromArgb(Math.Min(this.Alpha / 3, 255), this.GradientFirstColor), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillPath(aBrush, highLightPath);

            // Stroked after the highlight so the outline stays on top of both fills.
            e.Graphics.DrawPath(pen, basePath);

            highLightPath.Reset();

            Rectangle textRectDarker = borderedRectangle;
            // In the example this gives (4, 2, 94, 20); the path built below uses only the two top
            // arcs, so the sheen spans the upper halves of the 12-pixel corner circles.
            textRectDarker = new Rectangle(textRectDarker.X + 2, borderedRectangle.Y, textRectDarker.Width - 2, 20);
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(textRectDarker, Color.FromArgb(Convert.ToInt32(120), Color.White), Color.FromArgb(70, this.GradientSecondColor), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            textBackgroundPath.AddArc(textRectDarker.X, textRectDarker.Y, arcRectangleWidth, arcRectangleWidth, 180, 90);
            textBackgroundPath.AddArc(textRectDarker.Width + textRectDarker.X - arcRectangleWidth, textRectDarker.Y, arcRectangleWidth, arcRectangleWidth, 270, 90);
            textBackgroundPath.CloseFigure();
            textBackgroundPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            e.Graphics.FillPath(aBrush, textBackgroundPath);

            // Y uses Height - 4 and not Y + Height - 4, yet the strip still ends on the base's
            // bottom edge because Y is 2: for height 26 it spans 22 to 28, the same as 2 + 26.
            textRectDarker = new Rectangle(textRectDarker.X - 1, borderedRectangle.Height - 4, textRectDarker.Width, 6);
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(textRectDarker, Color.FromArgb(Convert.ToInt32(230), this.GradientSecondColor), Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            // Only the two bottom arcs are added, so the strip is the lower halves of the corner
            // circles, 6 pixels tall.
            bottomPath.AddArc(textRectDarker.Width + textRectDarker.X - arcRectangleWidth, textRectDarker.Height + textRectDarker.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
            bottomPath.AddArc(textRectDarker.X, textRectDarker.Height + textRectDarker.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);
            bottomPath.CloseFigure();
            bottomPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            e.Graphics.FillPath(aBrush, bottomPath);

            //
            // Text
            //
            DrawImageAndText(e);
        } // DrawNormalState

        /// <summary>
        /// Uses a 3-pixel inset and 16-pixel corners. Clicked chooses denser alpha: the pressed
        /// look uses 240 at the center and 160 at the edge, while hover uses 140 and 80. No border
        /// is stroked in this state.
        /// </summary>
        private void DrawHoverState(PaintEventArgs e, bool Clicked)
        {
            System.Drawing.Drawing2D.GraphicsPath bottomPath = new System.Drawing.Drawing2D.GraphicsPath();
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            System.Drawing.Drawing2D.GraphicsPath basePath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath topPath = new System.Drawing.Drawing2D.GraphicsPath();
            Pen pen = new Pen(this.BorderColor);
            System.Drawing.Drawing2D.LinearGradientBrush aBrush;
            SolidBrush baseBrush = new SolidBrush(Color.FromArgb(180, GradientFirstColor));

            Rectangle borderedRectangle = ClientRectangle;
            Rectangle upperRectangle = ClientRectangle;

            borderedRectangle.Inflate(-3, -3);
            upperRectangle.Inflate(-3, -3);

            int arcRectangleWidth = 16;
            int halfArcRectangleWidth = arcRectangleWidth / 2;


            //Base corners
            topPath.AddArc(upperRectangle.X, upperRectangle.Y, arcRectangleWidth, arcRectangleWidth, 180, 90);
            // topPath and basePath are built from rectangles with the same inset, so both trace
            // the same outline; topPath gets the base gradient and then serves as the shape of the
            // path gradient.
            topPath.AddArc(upperRectangle.Width + upperRectangle.X - arcRectangleWidth, upperRectangle.Y, arcRectangleWidth, arcRectangleWidth, 270, 90);
            topPath.AddArc(upperRectangle.Width + upperRectangle.X - arcRectangleWidth, upperRectangle.Height + upperRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
            topPath.AddArc(upperRectangle.X, upperRectangle.Height + upperRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);
            topPath.CloseFigure();
            topPath.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(borderedRectangle, GradientFirstColor, GradientSecondColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillPath(aBrush, topPath);


            basePath.AddArc(borderedRectangle.X, borderedRectangle.Y, arcRectangleWidth, arcRectangleWidth, 180, 90);
            basePath.AddArc(borderedRectangle.Width + borderedRectangle.X - arcRectangleWidth, borderedRectangle.Y, arcRectangleWidth, arcRectangleWidth, 270, 90);
            basePath.AddArc(borderedRectangle.Width + borderedRectangle.X - arcRectangleWidth, borderedRectangle.Height + borderedRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
            basePath.AddArc(borderedRectangle.X, borderedRectangle.Height + borderedRectangle.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);

            int backColorAlpha;
            int borderColorAlpha;

            if (Clicked)
            {
                backColorAlpha = 240;
                borderColorAlpha = 160;
            }
            else
            {
                backColorAlpha = 140;
                borderColorAlpha = 80;
            }

            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(borderedRectangle, Color.WhiteSmoke, MouseEnterBorderColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            
            // The path gradient blends from CenterColor at the center of topPath out to the
            // surround color at its boundary; the single-element SurroundColors array applies to
            // every boundary point.
            System.Drawing.Drawing2D.PathGradientBrush pthGrBrush = new System.Drawing.Drawing2D.PathGradientBrush(topPath);
            
            pthGrBrush.CenterColor = Color.FromArgb(backColorAlpha, _MouseEnterBorderColor);

            pthGrBrush.SurroundColors = new Color[] { Color.FromArgb(borderColorAlpha, _MouseEnterBorderColor) };

            basePath.CloseFigure();
            basePath.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;

            e.Graphics.FillPath(pthGrBrush, basePath);

            if (Clicked)
            {
                Rectangle textRectDarker = borderedRectangle;
                // For a 100x30 control the inset rectangle is (3, 3, 94, 24), which gives (4, 20,
                // 93, 8); the lower halves of the 16-pixel arcs then span 20 to 28.
                textRectDarker = new Rectangle(textRectDarker.X + 1, borderedRectangle.Height - 4, textRectDarker.Width - 1, 8);
                aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(textRectDarker, Color.FromArgb(230, _MouseEnterBorderColor), Color.FromArgb(230, Color.White), System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                bottomPath.AddArc(textRectDarker.Width + textRectDarker.X - arcRectangleWidth, textRectDarker.Height + textRectDarker.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 0, 90);
                bottomPath.AddArc(textRectDarker.X, textRectDarker.Height + textRectDarker.Y - arcRectangleWidth, arcRectangleWidth, arcRectangleWidth, 90, 90);
                bottomPath.CloseFigure();
                bottomPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                e.Graphics.FillPath(aBrush, bottomPath);
            } // if (Clicked)

            //
            // Text
            //
            DrawImageAndText(e);

            // The Graphics inside e is not disposed here; the using blocks in OnMouseDown and
            // OnMouseEnter own it.
            baseBrush.Dispose();
            pen.Dispose();
            aBrush.Dispose();
            topPath.Dispose();
            basePath.Dispose();
        } // DrawHoverState

        /// <summary>
        /// The image is scaled to 16x16 at x = 6 and centered vertically: at height 30, y is 15 - 8
        /// = 7. Text is laid out over the full client rectangle, with no space reserved for the
        /// image.
        /// </summary>
        private void DrawImageAndText(PaintEventArgs e)
        {
            int imgWidth = 16;
            if (_Image != null)
            {
                Rectangle borderedRectangle = ClientRectangle;

                Rectangle imageRect = new Rectangle(6, borderedRectangle.Height / 2 - (imgWidth / 2), 16, 16);
                e.Graphics.DrawImage(this._Image, imageRect);
            } // if

            if (this.Enabled)
            {

                // This starting value also covers any TextAligns value not matched below, such as
                // one cast from an integer.
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (TextAlign == TextAligns.Center)
                {
                    flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Left)
                {
                    flags = TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Right)
                {
                    flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                }

                TextRenderer.DrawText(e.Graphics, Text, Font, this.ClientRectangle, ForeColor, flags);
            }
            else
            {

                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (TextAlign == TextAligns.Center)
                {
                    flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Left)
                {
                    flags = TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Right)
                {
                    flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                }

                // A disabled control gets the embossed disabled text style, using the same
                // alignment flags as the enabled branch.
                ControlPaint.DrawStringDisabled(e.Graphics, Text, Font, ForeColor, this.ClientRectangle, flags);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases only the designer container; the image bitmap is left to its owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release the managed resources you added in
                // the derived class here.
                if (this.components != null)
                    this.components.Dispose();

            } // if (disposing)

            base.Dispose(disposing);
        } // Dispose

        /// <summary>
        /// Creates the empty container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CutomButton
            // 
            this.components = new System.ComponentModel.Container();
        } // InitializeComponent
        #endregion Component Designer generated code
    } // class CutomButton
} // namespace Obsaro
