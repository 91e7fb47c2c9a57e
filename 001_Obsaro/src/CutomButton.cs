/*
 * Draws a rounded, gradient-filled button entirely in code. OnPaint paints the resting look
 * through DrawNormalState. OnMouseEnter and OnMouseDown instead paint the hover or pressed look
 * straight onto a Graphics from CreateGraphics, and OnMouseUp and OnMouseLeave call Invalidate so
 * that the next OnPaint brings back the resting look. Both state painters finish with
 * DrawImageAndText, which places the optional image at the left and draws the text, grayed when
 * the button is disabled, on top. Each public property setter stores its value and calls
 * Invalidate, so a change shows on the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro
{
    using System.ComponentModel;

    public class CutomButton : Control
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose; no child components are added to
        /// it here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        ///_FirstColor
        /// </summary> 
        private Color _FirstColor = Color.WhiteSmoke;
        /// <summary>
        /// _SecondColor
        /// </summary> 
        private Color _SecondColor = Color.Azure;
        /// <summary>
        /// _BorderColor
        /// </summary> 
        private Color _BorderColor = Color.SlateGray;
        /// <summary>
        /// _MouseEnterBorderColor
        /// </summary> 
        private Color _MouseEnterBorderColor = Color.NavajoWhite;
        /// <summary>
        /// _Alpha
        /// </summary> 
        private int _Alpha = 50;
        /// <summary>
        /// _TextAlign
        /// </summary> 
        private TextAligns _TextAlign = TextAligns.Center;
        /// <summary>
        /// _Image
        /// </summary> 
        private Bitmap _Image;

        /// <summary>
        /// InitializeComponent runs first so components exists before any other setup.
        /// </summary>
        public CutomButton()
        {
            InitializeComponent();
            // UserPaint together with AllPaintingInWmPaint means OnPaint alone draws the control,
            // and the background is not erased separately.
            SetStyle(ControlStyles.UserPaint, true);
            // This style must be on before BackColor is set to Color.Transparent below, because
            // Windows Forms rejects a transparent back color without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Double buffering covers only the OnPaint path; the hover and pressed looks drawn
            // through CreateGraphics go straight to the screen.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Repaints the whole control on every resize, because every shape is measured from
            // ClientRectangle.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            ResizeRedraw = true;
            this.BackColor = Color.Transparent;
        }


        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing is true),
        /// not when the object is finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region BtnMouseEvents

        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //MOUSE CLICK
            using (Graphics g = CreateGraphics())
            {
                // The PaintEventArgs wraps the temporary Graphics so DrawHoverState can share its
                // drawing code with the paint path; it is only valid inside this using block.
                PaintEventArgs ee = new PaintEventArgs(g, ClientRectangle);
                // This draws outside the paint cycle, so the look lasts only until the next
                // Invalidate. OnMouseUp and OnMouseLeave rely on that to restore the normal state.
                DrawHoverState(ee, true);
            }
            // The base call comes after the drawing, so MouseDown subscribers run after the
            // pressed look is already on screen.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            //MOUSE UPPER
            Invalidate();
            // Invalidate only queues a repaint; the resting look comes back when OnPaint next
            // runs.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// OnMouseEnter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            //MOUSE ENTER
            using (Graphics g = CreateGraphics())
            {
                // Same temporary-Graphics approach as OnMouseDown; this look also lasts only until
                // the next Invalidate.
                PaintEventArgs ee = new PaintEventArgs(g, ClientRectangle);
                // With false, the hover glow uses alphas 140 and 80 instead of the pressed 240 and
                // 160, and no bottom shade is drawn.
                DrawHoverState(ee, false);
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// OnMouseLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            //MOUSE LEAVE
            Invalidate();
            base.OnMouseLeave(e);
        }

        #endregion BtnMouseEvents

        #region Button Drawing

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The resting look is the only thing drawn on a normal paint, so Invalidate always
            // restores it.
            DrawNormalState(e);
        }

        /// <summary>
        /// DrawNormalState
        /// </summary>
        /// <param name="e"></param>
        private void DrawNormalState(PaintEventArgs e)
        {
            // Both rectangles are the client area inset by 2 px, and Size is the corner arc
            // diameter (radius 6). For a 100x30 button, EllipseRect is (2,2,96,26), and the four
            // arcs sit at (2,2), (86,2), (86,16) and (2,16).
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath pth = new GraphicsPath();
            GraphicsPath HoverPath = new GraphicsPath();
            GraphicsPath ShadePath = new GraphicsPath();
            GraphicsPath LightPath = new GraphicsPath();
            GraphicsPath BottomLeftRound = new GraphicsPath();
            Pen BorderPen = new Pen(this.BorderColor);
            LinearGradientBrush BackBrush = null;
            SolidBrush EllipseBrush = new SolidBrush(Color.FromArgb(180, GradientFirstColor));
            Rectangle EllipseRect = this.ClientRectangle;
            EllipseRect.Inflate(-2, -2);
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-2, -2);
            int Size = 12;
            int HalfSize = 6;
            // The arcs run clockwise from the top-left corner. AddArc joins each arc to the
            // previous one with a straight edge, and CloseFigure adds the final left edge.
            pth.AddArc(EllipseRect.X, EllipseRect.Y, Size, Size, 180, 90);
            pth.AddArc((EllipseRect.Width + EllipseRect.X) - Size, EllipseRect.Y, Size, Size, 270, 90);
            pth.AddArc((EllipseRect.Width + EllipseRect.X) - Size, (EllipseRect.Height + EllipseRect.Y) - Size, Size, Size, 0, 90);
            pth.AddArc(EllipseRect.X, (EllipseRect.Height + EllipseRect.Y) - Size, Size, Size, 90, 90);
            // The base fill runs vertically across the full inset rectangle, from
            // GradientFirstColor at the top to GradientSecondColor at the bottom.
            BackBrush = new LinearGradientBrush(EllipseRect, GradientFirstColor, GradientSecondColor, LinearGradientMode.Vertical);
            pth.CloseFigure();
            pth.FillMode = FillMode.Winding;
            e.Graphics.FillPath(BackBrush, pth);
            // The gloss area is halved only when the halved height is at least 1 px. For the
            // 100x30 example, rect becomes (2,2,96,13).
            if (rect.Height / 2 > 0)
            {
                rect = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
            }
            // This is the same rounded outline as pth, drawn over the top half only.
            HoverPath.AddArc(rect.X, rect.Y, Size, Size, 180, 90);
            HoverPath.AddArc((rect.Width + rect.X) - Size, rect.Y, Size, Size, 270, 90);
            HoverPath.AddArc((rect.Width + rect.X) - Size, (rect.Height + rect.Y) - Size, Size, Size, 0, 90);
            HoverPath.AddArc(rect.X, (rect.Height + rect.Y) - Size, Size, Size, 90, 90);
            HoverPath.CloseFigure();
            HoverPath.FillMode = FillMode.Winding;
            // FromArgb throws when alpha leaves 0..255, so both values are capped at 255. The
            // default of 50 gives 100 at the top and 16 at the bottom.
            BackBrush = new LinearGradientBrush(rect, Color.FromArgb(Math.Min(Alpha * 2, 255), GradientFirstColor), Color.FromArgb(Math.Min(Alpha / 3, 255), GradientFirstColor), LinearGradientMode.Vertical);
            // The gloss is filled before the border is drawn, so the border line stays on top of
            // both fills.
            e.Graphics.FillPath(BackBrush, HoverPath);
            e.Graphics.DrawPath(BorderPen, pth);
            HoverPath.Reset();

            // The highlight starts 2 px further right but keeps the same right edge, with a fixed
            // height of 20. For the example this is (4,2,94,20).
            Rectangle TopLeftRectangle = EllipseRect;
            TopLeftRectangle = new Rectangle(TopLeftRectangle.X + 2, EllipseRect.Y, TopLeftRectangle.Width - 2, 20);
            BackBrush = new LinearGradientBrush(TopLeftRectangle, Color.FromArgb(120, Color.White), Color.FromArgb(70, GradientSecondColor), LinearGradientMode.Vertical);
            // Only the two top arcs are added, so CloseFigure cuts straight across at arc
            // mid-height. The filled band is therefore just 6 px tall, with rounded top corners.
            LightPath.AddArc(TopLeftRectangle.X, TopLeftRectangle.Y, Size, Size, 180, 90);
            LightPath.AddArc((TopLeftRectangle.Width + TopLeftRectangle.X) - Size, TopLeftRectangle.Y, Size, Size, 270, 90);
            LightPath.CloseFigure();
            LightPath.FillMode = FillMode.Winding;
            e.Graphics.FillPath(BackBrush, LightPath);

            //Shade
            TopLeftRectangle = new Rectangle(TopLeftRectangle.X - 1, EllipseRect.Height - 4, TopLeftRectangle.Width, 6);
            BackBrush = new LinearGradientBrush(TopLeftRectangle, Color.FromArgb(230, GradientSecondColor), Color.White, LinearGradientMode.Vertical);
            // The 12 px arcs are centred on the strip's top edge (box 16..28), so the shape fills
            // exactly the 6 px strip with rounded bottom corners.
            ShadePath.AddArc((TopLeftRectangle.Width + TopLeftRectangle.X) - Size, (TopLeftRectangle.Height + TopLeftRectangle.Y) - Size, Size, Size, 0, 90);
            ShadePath.AddArc(TopLeftRectangle.X, (TopLeftRectangle.Height + TopLeftRectangle.Y) - Size, Size, Size, 90, 90);
            ShadePath.CloseFigure();
            ShadePath.FillMode = FillMode.Winding;
            e.Graphics.FillPath(BackBrush, ShadePath);

            // The image and text are drawn last so they stay above every fill.
            DrawImageAndText(e);
        }

        /// <summary>
        /// DrawHoverState
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Clicked"></param>
        private void DrawHoverState(PaintEventArgs e, bool Clicked)
        {
            GraphicsPath ShadePath = new GraphicsPath();
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath HoverPath = new GraphicsPath();
            GraphicsPath BackPath = new GraphicsPath();
            Pen BorderPen = new Pen(this.BorderColor);
            LinearGradientBrush BackBrush;
            SolidBrush EllipseBrush = new SolidBrush(Color.FromArgb(180, GradientFirstColor));
            PathGradientBrush PGBrush;
            // Both rectangles are the client area inset by 3 px, and the corner diameter is 16.
            // For a 100x30 button both are (3,3,94,24).
            Rectangle PGRectangle = this.ClientRectangle;
            PGRectangle.Inflate(-3, -3);
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-3, -3);
            int Size = 16;
            int HalfSize = 8;
            BackPath.AddArc(rect.X, rect.Y, Size, Size, 180, 90);
            BackPath.AddArc((rect.Width + rect.X) - Size, rect.Y, Size, Size, 270, 90);
            BackPath.AddArc((rect.Width + rect.X) - Size, (rect.Height + rect.Y) - Size, Size, Size, 0, 90);
            BackPath.AddArc(rect.X, (rect.Height + rect.Y) - Size, Size, Size, 90, 90);
            BackPath.CloseFigure();
            BackPath.FillMode = FillMode.Alternate;
            // The base gradient repeats the resting colors, so the hover look replaces the resting
            // fill rather than blending with it.
            BackBrush = new LinearGradientBrush(PGRectangle, GradientFirstColor, GradientSecondColor, LinearGradientMode.Vertical);
            e.Graphics.FillPath(BackBrush, BackPath);
            HoverPath.AddArc(PGRectangle.X, PGRectangle.Y, Size, Size, 180, 90);
            HoverPath.AddArc((PGRectangle.Width + PGRectangle.X) - Size, PGRectangle.Y, Size, Size, 270, 90);
            HoverPath.AddArc((PGRectangle.Width + PGRectangle.X) - Size, (PGRectangle.Height + PGRectangle.Y) - Size, Size, Size, 0, 90);
            HoverPath.AddArc(PGRectangle.X, (PGRectangle.Height + PGRectangle.Y) - Size, Size, Size, 90, 90);
            // A click gives a stronger glow (center 240, edge 160) than a plain hover (140, 80).
            int CenterAlpha;
            int SurroundAlpha;
            if (Clicked)
            {
                CenterAlpha = 240;
                SurroundAlpha = 160;
            }
            else
            {
                CenterAlpha = 140;
                SurroundAlpha = 80;
            }
            BackBrush = new LinearGradientBrush(PGRectangle, Color.WhiteSmoke, MouseEnterBorderColor, LinearGradientMode.Vertical);
            // The path gradient runs from CenterColor at the middle of BackPath to the single
            // surround color at every point on its boundary. HoverPath has the same geometry, so
            // the glow fills the whole button.
            PGBrush = new PathGradientBrush(BackPath);
            PGBrush.CenterColor = Color.FromArgb(CenterAlpha, _MouseEnterBorderColor);
            PGBrush.SurroundColors = new Color[] { (Color.FromArgb(SurroundAlpha, _MouseEnterBorderColor)) };
            HoverPath.CloseFigure();
            HoverPath.FillMode = FillMode.Alternate;
            e.Graphics.FillPath(PGBrush, HoverPath);

            if (Clicked)
            {
                Rectangle ShadeRect = PGRectangle;
                // The pressed shade uses the same trick as the resting shade: height 8 equals the
                // arc radius. For the example, ShadeRect is (4,20,93,8), the arcs span y 12..28,
                // and the filled shape covers y 20..28.
                ShadeRect = new Rectangle(ShadeRect.X + 1, PGRectangle.Height - 4, ShadeRect.Width - 1, 8);
                BackBrush = new LinearGradientBrush(ShadeRect, Color.FromArgb(230, _MouseEnterBorderColor), Color.FromArgb(230, Color.White), LinearGradientMode.Vertical);
                ShadePath.AddArc((ShadeRect.Width + ShadeRect.X) - Size, (ShadeRect.Height + ShadeRect.Y) - Size, Size, Size, 0, 90);
                ShadePath.AddArc(ShadeRect.X, (ShadeRect.Height + ShadeRect.Y) - Size, Size, Size, 90, 90);
                ShadePath.CloseFigure();
                ShadePath.FillMode = FillMode.Winding;
                e.Graphics.FillPath(BackBrush, ShadePath);
            }

            // Text is redrawn over the glow; otherwise the fills would hide the label painted
            // earlier.
            DrawImageAndText(e);

            EllipseBrush.Dispose();
            BorderPen.Dispose();
            BackBrush.Dispose();
            BackPath.Dispose();
            HoverPath.Dispose();
        }

        /// <summary>
        /// DrawImageAndText
        /// </summary>
        /// <param name="e"></param>
        private void DrawImageAndText(PaintEventArgs e)
        {
            int ImageSize = 16;
            if (Image != null)
            {
                Rectangle rect = ClientRectangle;
                // The image is always scaled to 16x16 at x = 6 and centred vertically. For a
                // height of 30, its top is 15 - 8 = 7. The text still lays out across the whole
                // client rectangle.
                Rectangle ImageRect = new Rectangle(6, (rect.Height / 2) - (ImageSize / 2), 16, 16);
                e.Graphics.DrawImage(Image, ImageRect);
            }
            // Enabled text goes through TextRenderer. Disabled text uses
            // ControlPaint.DrawStringDisabled, which draws the standard grayed look.
            if (Enabled)
            {
                TextFormatFlags TextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if(TextAlign== TextAligns.Center)
                {
                    TextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Left)
                {
                    // Left sets no horizontal flag, because TextFormatFlags treats that as left
                    // alignment.
                    TextFormat = TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Right)
                {
                    TextFormat = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormat);
            }
            else
            {
                TextFormatFlags TextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (TextAlign == TextAligns.Center)
                {
                    TextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Left)
                {
                    TextFormat = TextFormatFlags.VerticalCenter;
                }
                else if (TextAlign == TextAligns.Right)
                {
                    TextFormat = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                }
                ControlPaint.DrawStringDisabled(e.Graphics, Text, Font, ForeColor, ClientRectangle, TextFormat);
            }
        }

        #endregion Button Drawing

        #region Public Properties
        /// <summary>
        /// Image
        /// </summary>
        public Bitmap Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                // Each setter invalidates so the next OnPaint draws with the new value.
                Invalidate();
            }
        }

        /// <summary>
        /// TextAlign
        /// </summary>
        public TextAligns TextAlign
        {
            get { return _TextAlign; }
            set
            {
                _TextAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Alpha
        /// </summary>
        public int Alpha
        {
            get { return _Alpha; }
            // This setter does no range check. DrawNormalState caps the top at 255, but any
            // negative value makes Alpha * 2 negative, and Color.FromArgb then throws during
            // paint.
            set
            {
                _Alpha = value;
                Invalidate();
            }
        }

        /// <summary>
        /// GradientFirstColor
        /// </summary>
        public Color GradientFirstColor
        {
            get { return _FirstColor; }
            set
            {
                _FirstColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// GradientSecondColor
        /// </summary>
        public Color GradientSecondColor
        {
            get { return _SecondColor; }
            set
            {
                // This setter also overwrites the first color with the second color at alpha 40.
                // Setting GradientSecondColor after GradientFirstColor therefore discards the
                // first color; setting Azure, for example, makes the first color Azure at alpha
                // 40.
                _SecondColor = value;
                Invalidate();
                // Assigning after Invalidate still works, because the repaint happens later, once
                // both fields hold their new values.
                _FirstColor = Color.FromArgb(40, _SecondColor);
            }
        }

        /// <summary>
        /// BorderColor
        /// </summary>
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// MouseEnterBorderColor
        /// </summary>
        public Color MouseEnterBorderColor
        {
            get { return _MouseEnterBorderColor; }
            set
            {
                _MouseEnterBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only these three values are handled in DrawImageAndText; any other value falls back to
        /// centered text.
        /// </summary>
        public enum TextAligns
        {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// Text
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The text is painted by DrawImageAndText rather than by the base control, so a
                // change needs an explicit repaint.
                base.Text = value;
                Invalidate();
            }
        }

        #endregion Public Properties
        /// <summary>
        /// The container is created here so Dispose has something to release.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

}
