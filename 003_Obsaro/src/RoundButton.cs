/*
 * Draws a rounded button control with gradient fills, an optional 16-pixel image, aligned text and
 * an optional drop-down arrow. OnPaint always draws the normal look through DrawNormalState. Mouse
 * enter and mouse down draw a hover or pressed look through DrawHoverState, straight onto a
 * Graphics from CreateGraphics; mouse up and mouse leave invalidate so that the next paint
 * restores the normal look. Both drawing paths call DrawImageAndText after their fills. The
 * colour, alignment, image and alpha properties store a value and invalidate, and DisplayToolTip
 * creates or disposes the ToolTip that the hover and mouse handlers show and hide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    public class RoundButton : System.Windows.Forms.Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
              
        /// <summary>
        /// Horizontal placement used by DrawImageAndText; each value maps to TextFormatFlags, and
        /// all three centre the text vertically.
        /// </summary>
        public enum TextAligns
        {
            Left,
            Center,
            Right
        }


        /// <summary>
        /// Holds the last value given to DisplayToolTip; DrawHoverState shows the tooltip only
        /// while this is true.
        /// </summary>
        private bool _DisplayToolTip;

        /// <summary>
        /// An empty value makes ToolTipText fall back to the button's Text.
        /// </summary>
        private string _ToolTipText = "";

        /// <summary>
        /// Exists only while DisplayToolTip is true; each use of it checks for null first.
        /// </summary>
        private ToolTip tltip;
        private Bitmap _Image;


        /// <summary>
        /// _FirstColor and _SecondColor are the top and bottom of the vertical body gradient;
        /// setting GradientSecondColor overwrites _FirstColor.
        /// </summary>
        private Color _FirstColor = Color.WhiteSmoke;
        private Color _SecondColor = Color.Azure;
        private Color _BorderColor = Color.SlateGray;
        private Color _MouseEnterBorderColor = Color.NavajoWhite;
        /// <summary>
        /// The three MouseEnterInner colours feed the path gradient in DrawHoverState: the start
        /// colour is the centre colour, and the centre and end colours are the surround colours,
        /// with their alpha replaced there.
        /// </summary>
        private Color _MouseEnterInnerStartColor = Color.FromArgb(255, 255, 255, 222);
        private Color _MouseEnterInnerCenterColor = Color.FromArgb(255, 255, 225, 172);
        private Color _MouseEnterInnerEndColor = Color.FromArgb(255, 255, 203, 136);

        /// <summary>
        /// DrawNormalState turns Alpha into two gradient alphas, Alpha*2 and Alpha/3, each capped
        /// at 255; the default of 50 gives 100 and 16.
        /// </summary>
        private int _Alpha = 50;
        private TextAligns _TextAlign = TextAligns.Center;

        public RoundButton()
            : base()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and double buffering makes OnPaint draw the
            // whole control off-screen with no separate background erase.
            // SupportsTransparentBackColor must be set before BackColor can be set to Transparent
            // below; without it that assignment throws.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The control repaints on any size change, so the rounded shape is rebuilt for the new
            // ClientRectangle.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.ResizeRedraw = true;
            this.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private bool _showDropDown = false;

        /// <summary>
        /// Adds or removes the triangle that DrawNormalState draws at the right edge through
        /// DrawDropDownArrow; the hover and pressed looks don't draw it.
        /// </summary>
        public bool ShowDropDown
        {
            get { return _showDropDown; }
            set { _showDropDown = value; this.Invalidate(); }
        }

        /// <summary>
        /// A non-null image is drawn 16 by 16 at the left and pushes the text rectangle to the
        /// right.
        /// </summary>
        public Bitmap Image
        {
            get { return _Image; }

            set
            {
                _Image = value;
                Invalidate();
            }
        }

        public TextAligns TextAlign
        {
            get { return _TextAlign; }
            set
            {
                _TextAlign = value;
                Invalidate();
            }
        }

        public int Alpha
        {
            get { return _Alpha; }
            set
            {
                _Alpha = value;
                Invalidate();
            }
        }

        public Color MouseEnterInnerStartColor
        {
            get { return _MouseEnterInnerStartColor; }
            set
            {
                _MouseEnterInnerStartColor = value;
                Invalidate();
            }
        }
        public Color MouseEnterInnerCenterColor
        {
            get { return _MouseEnterInnerCenterColor; }
            set
            {
                _MouseEnterInnerCenterColor = value;
                Invalidate();
            }
        }
        public Color MouseEnterInnerEndColor
        {
            get { return _MouseEnterInnerEndColor; }
            set
            {
                _MouseEnterInnerEndColor = value;
                Invalidate();
            }
        }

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
        /// Setting the second colour also replaces the first colour with the same colour at alpha
        /// 40, so a custom GradientFirstColor must be set after GradientSecondColor to take effect.
        /// </summary>
        public Color GradientSecondColor
        {
            get { return _SecondColor; }
            set
            {
                _SecondColor = value;
                Invalidate();
                _FirstColor = Color.FromArgb(40, _SecondColor);
            }
        }
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                this.Invalidate();
            }
        }

        public Color MouseEnterBorderColor
        {
            get { return _MouseEnterBorderColor; }
            set
            {
                _MouseEnterBorderColor = value;
                Invalidate();
            }
        }


        #region Events
        /// <summary>
        /// Hides any tooltip, then paints the pressed look at once; that look stays until OnMouseUp
        /// invalidates.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (tltip != null) tltip.Hide(this);
            using (Graphics g = this.CreateGraphics())
            {
                PaintEventArgs ee = new PaintEventArgs(g, ClientRectangle);
                DrawHoverState(ee, true);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The normal look returns through OnPaint.
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover is drawn outside of paint, so a resize or any other repaint during the hover
            // brings back the normal look.
            using (Graphics g = this.CreateGraphics())
            {
                PaintEventArgs ee = new PaintEventArgs(g, ClientRectangle);
                DrawHoverState(ee, false);
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Invalidating brings back the normal look painted by OnPaint, and the tooltip is hidden
        /// as the pointer leaves.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            Invalidate();
            if (tltip != null) tltip.Hide(this);
            base.OnMouseLeave(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawNormalState(e);
        }
        #endregion

        #region overrided properties
        /// <summary>
        /// Overridden so that a new caption repaints at once, because the text is drawn by
        /// DrawImageAndText rather than by the base control.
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
        }
        #endregion

        #region Custom properties
        /// <summary>
        /// Returns the stored text when it is non-empty, otherwise the current Text, so a button
        /// without its own tooltip text shows its caption.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                if (_ToolTipText.Length > 0) { return _ToolTipText; }
                else { return Text; }
            }
            set
            {
                _ToolTipText = value;
            }
        }

        /// <summary>
        /// True creates and configures a new ToolTip; false disposes the existing one and clears
        /// the field, so the null checks elsewhere skip it.
        /// </summary>
        public bool DisplayToolTip
        {
            get { return _DisplayToolTip; }
            set
            {
                if (value == true)
                {
                    tltip = new ToolTip();
                    tltip.ShowAlways = true;
                    tltip.UseAnimation = true;
                    tltip.UseFading = true;

                }
                else
                {
                    if (tltip != null) tltip.Dispose();
                    tltip = null;
                }
                _DisplayToolTip = value;

            }
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Draws the resting look in layers. First comes the rounded body with a vertical
        /// first-to-second gradient and a black outline, then a translucent white highlight across
        /// the top and a narrow band at the bottom. Last come the image and text and, if
        /// ShowDropDown is set, the arrow. For a 100 by 30 control the body rectangle is
        /// (2,2,96,26).
        /// </summary>
        private void DrawNormalState(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath Surface1_top = new GraphicsPath();
            GraphicsPath Surface1_center = new GraphicsPath();
            GraphicsPath Surface1_bottom = new GraphicsPath();
            GraphicsPath Surface1_down = new GraphicsPath();
            Pen borderPen = new Pen(Color.Black, 1);
            LinearGradientBrush lgb1 = null;

            SolidBrush blackBrush2 = new SolidBrush(Color.FromArgb(180, GradientFirstColor));

            #region draw gradient surface1
            Rectangle Surface1_rect_top = ClientRectangle;
            Surface1_rect_top.Inflate(-2, -2);


            Rectangle Surface1_rect_center = ClientRectangle;
            Surface1_rect_center.Inflate(-2, -2);
            // AddArc takes a bounding box, so a value of 12 gives corners of radius 6. The arcs at
            // 180, 270, 0 and 90 degrees run top-left, top-right, bottom-right and bottom-left,
            // and CloseFigure joins them into a rounded rectangle.
            int raduis = 12;


            Surface1_top.AddArc(Surface1_rect_top.X, Surface1_rect_top.Y, raduis, raduis, 180, 90);
            Surface1_top.AddArc(Surface1_rect_top.Width + Surface1_rect_top.X - raduis, Surface1_rect_top.Y, raduis, raduis, 270, 90);
            Surface1_top.AddArc(Surface1_rect_top.Width + Surface1_rect_top.X - raduis, Surface1_rect_top.Height + Surface1_rect_top.Y - raduis, raduis, raduis, 0, 90);
            Surface1_top.AddArc(Surface1_rect_top.X, Surface1_rect_top.Height + Surface1_rect_top.Y - raduis, raduis, raduis, 90, 90);
            lgb1 = new LinearGradientBrush(Surface1_rect_top, GradientFirstColor, GradientSecondColor, LinearGradientMode.Vertical);
            Surface1_top.CloseFigure();
            Surface1_top.FillMode = FillMode.Winding;
            e.Graphics.FillPath(lgb1, Surface1_top);


            // The rectangle is halved only when the half is positive, so an inner height of 1
            // stays 1 rather than becoming 0; a height of 26 becomes 13.
            if (Surface1_rect_center.Height / 2 > 0)
                Surface1_rect_center = new Rectangle(Surface1_rect_center.X, Surface1_rect_center.Y, Surface1_rect_center.Width, Surface1_rect_center.Height / 2);

            Surface1_center.AddArc(Surface1_rect_center.X, Surface1_rect_center.Y, raduis, raduis, 180, 90);
            Surface1_center.AddArc(Surface1_rect_center.Width + Surface1_rect_center.X - raduis, Surface1_rect_center.Y, raduis, raduis, 270, 90);
            Surface1_center.AddArc(Surface1_rect_center.Width + Surface1_rect_center.X - raduis, Surface1_rect_center.Height + Surface1_rect_center.Y - raduis, raduis, raduis, 0, 90);
            Surface1_center.AddArc(Surface1_rect_center.X, Surface1_rect_center.Height + Surface1_rect_center.Y - raduis, raduis, raduis, 90, 90);

            Surface1_center.CloseFigure();
            Surface1_center.FillMode = FillMode.Winding;
            // The Alpha colours are passed to Color.FromArgb, which throws for values over 255.
            // Both values are therefore capped at 255.
            lgb1 = new LinearGradientBrush(Surface1_rect_center, Color.FromArgb(Math.Min(Alpha * 2, 255), GradientFirstColor), Color.FromArgb(Math.Min(Alpha / 3, 255), GradientFirstColor), LinearGradientMode.Vertical);
            e.Graphics.DrawPath(borderPen, Surface1_top);
            Surface1_center.Reset();
            #endregion

            #region draw inside surface
            Rectangle _Rec;
            _Rec = Surface1_rect_top;
            // The highlight rectangle starts 2 pixels in from the body and is 20 pixels tall, e.g.
            // (4,2,94,20) for a 100 by 30 control. Only the two top arcs are added, so closing the
            // figure gives a shape that is rounded at the top and flat at the bottom.
            _Rec = new Rectangle(_Rec.X + 2, Surface1_rect_top.Y, _Rec.Width - 2, 20);
            lgb1 = new LinearGradientBrush(_Rec, Color.FromArgb(120, Color.White), Color.FromArgb(70, GradientSecondColor), LinearGradientMode.Vertical);
            Surface1_bottom.AddArc(_Rec.X, _Rec.Y, raduis, raduis, 180, 90);
            Surface1_bottom.AddArc(_Rec.Width + _Rec.X - raduis, _Rec.Y, raduis, raduis, 270, 90);
            Surface1_bottom.CloseFigure();
            Surface1_bottom.FillMode = FillMode.Winding;
            e.Graphics.FillPath(lgb1, Surface1_bottom);
            #endregion

            #region draw selected appearance
            // The bottom band is 6 pixels tall with its top at the body height minus 4, e.g.
            // (3,22,94,6) for a 100 by 30 control. Only the bottom arcs are added, so its rounded
            // edge follows the body's lower corners.
            _Rec = new Rectangle(_Rec.X - 1, Surface1_rect_top.Height - 4, _Rec.Width, 6);
            lgb1 = new LinearGradientBrush(_Rec, Color.FromArgb(230, GradientSecondColor), Color.White, LinearGradientMode.Vertical);
            Surface1_down.AddArc(_Rec.Width + _Rec.X - raduis, _Rec.Height + _Rec.Y - raduis, raduis, raduis, 0, 90);
            Surface1_down.AddArc(_Rec.X, _Rec.Height + _Rec.Y - raduis, raduis, raduis, 90, 90);
            Surface1_down.CloseFigure();
            Surface1_down.FillMode = FillMode.Winding;
            e.Graphics.FillPath(lgb1, Surface1_down);
            #endregion
            // Image and text are drawn after all fills so they stay on top.
            DrawImageAndText(e);
            if (this._showDropDown)
                DrawDropDownArrow(e.Graphics);

            #region DisposeDraw
            if (Surface1_top != null) Surface1_top.Dispose();
            if (Surface1_center != null) Surface1_center.Dispose();
            if (Surface1_bottom != null) Surface1_bottom.Dispose();
            if (Surface1_down != null) Surface1_down.Dispose();
            if (borderPen != null) borderPen.Dispose();
            if (lgb1 != null) lgb1.Dispose();
            if (blackBrush2 != null) blackBrush2.Dispose();
            #endregion
        }

        /// <summary>
        /// Draws the hover look when Clicked is false and the pressed look when it is true, with an
        /// inset of 3 and an arc size of 16. The rounded body is filled with the first-to-second
        /// gradient, then the same shape is filled again with a path gradient of the
        /// MouseEnterInner colours. The pressed look adds a bottom band; image and text follow, and
        /// the tooltip is shown last if enabled.
        /// </summary>
        private void DrawHoverState(PaintEventArgs e, bool Clicked)
        {
            if (tltip != null) tltip.Hide(this);
            GraphicsPath Surface1_rect_top = new GraphicsPath();
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath Surface1_center = new GraphicsPath();
            GraphicsPath Surface1_down = new GraphicsPath();
            Pen borderPen = new Pen(BorderColor);
            LinearGradientBrush lgb1;
            SolidBrush blackBrush2 = new SolidBrush(Color.FromArgb(180, GradientFirstColor));
            PathGradientBrush pgb;
            Rectangle Surface1_rect_down = ClientRectangle;
            Surface1_rect_down.Inflate(-3, -3);

            Rectangle Surface1_rect_center = ClientRectangle;
            Surface1_rect_center.Inflate(-3, -3);
            int raduis = 16;

            Surface1_center.AddArc(Surface1_rect_center.X, Surface1_rect_center.Y, raduis, raduis, 180, 90);
            Surface1_center.AddArc(Surface1_rect_center.Width + Surface1_rect_center.X - raduis, Surface1_rect_center.Y, raduis, raduis, 270, 90);
            Surface1_center.AddArc(Surface1_rect_center.Width + Surface1_rect_center.X - raduis, Surface1_rect_center.Height + Surface1_rect_center.Y - raduis, raduis, raduis, 0, 90);
            Surface1_center.AddArc(Surface1_rect_center.X, Surface1_rect_center.Height + Surface1_rect_center.Y - raduis, raduis, raduis, 90, 90);
            Surface1_center.CloseFigure();
            Surface1_center.FillMode = FillMode.Alternate;

            lgb1 = new LinearGradientBrush(Surface1_rect_down, GradientFirstColor, GradientSecondColor, LinearGradientMode.Vertical);
            e.Graphics.FillPath(lgb1, Surface1_center);
            Surface1_rect_top.AddArc(Surface1_rect_down.X, Surface1_rect_down.Y, raduis, raduis, 180, 90);
            Surface1_rect_top.AddArc(Surface1_rect_down.Width + Surface1_rect_down.X - raduis, Surface1_rect_down.Y, raduis, raduis, 270, 90);
            Surface1_rect_top.AddArc(Surface1_rect_down.Width + Surface1_rect_down.X - raduis, Surface1_rect_down.Height + Surface1_rect_down.Y - raduis, raduis, raduis, 0, 90);
            Surface1_rect_top.AddArc(Surface1_rect_down.X, Surface1_rect_down.Height + Surface1_rect_down.Y - raduis, raduis, raduis, 90, 90);

            int iColor1, iColor2;
            // The pressed look uses alpha 245 for the centre and the surround colours, so the
            // inner colours are nearly opaque; the hover look uses 120 at the centre and 160 at
            // the edges, so the body shows through.
            if (Clicked) { iColor1 = 245; iColor2 = 245; }
            else { iColor1 = 120; iColor2 = 160; }

            lgb1 = new LinearGradientBrush(Surface1_rect_down, Color.WhiteSmoke, MouseEnterBorderColor, LinearGradientMode.Vertical);
            // The path gradient is built on Surface1_center but fills Surface1_rect_top; both come
            // from equal rectangles with the same arcs, so the gradient covers the filled shape
            // exactly.
            pgb = new PathGradientBrush(Surface1_center);
            pgb.CenterColor = Color.FromArgb(iColor1, _MouseEnterInnerStartColor);
            pgb.SurroundColors = new Color[] { Color.FromArgb(iColor2, _MouseEnterInnerCenterColor), Color.FromArgb(iColor2, _MouseEnterInnerEndColor) };

            //surface 1


            Surface1_rect_top.CloseFigure();
            Surface1_rect_top.FillMode = FillMode.Alternate;
            e.Graphics.FillPath(pgb, Surface1_rect_top);
            //Highlighting
            if (Clicked)
            {
                Rectangle rect1 = Surface1_rect_down;
                // For a 100 by 30 control the body rectangle is (3,3,94,24) and this band is
                // (4,20,93,8), shaded from the mouse-enter border colour to white.
                rect1 = new Rectangle(rect1.X + 1, Surface1_rect_down.Height - 4, rect1.Width - 1, 8);
                lgb1 = new LinearGradientBrush(rect1, Color.FromArgb(230, _MouseEnterBorderColor), Color.FromArgb(230, Color.White), LinearGradientMode.Vertical);
                Surface1_down.AddArc(rect1.Width + rect1.X - raduis, rect1.Height + rect1.Y - raduis, raduis, raduis, 0, 90);
                Surface1_down.AddArc(rect1.X, rect1.Height + rect1.Y - raduis, raduis, raduis, 90, 90);
                Surface1_down.CloseFigure();
                Surface1_down.FillMode = FillMode.Winding;
                e.Graphics.FillPath(lgb1, Surface1_down);
            }
            DrawImageAndText(e);
            #region DisposeDraw
            blackBrush2.Dispose();
            borderPen.Dispose();
            lgb1.Dispose();
            Surface1_center.Dispose();
            Surface1_rect_top.Dispose();
            #endregion
            // The tooltip was hidden at the start and is shown only after all drawing is done,
            // with ToolTipText falling back to the caption.
            if (_DisplayToolTip == true)
            {
                if (tltip != null) tltip.Show(this.ToolTipText, this);
            }
            Surface1_down = new GraphicsPath();

            if (Surface1_rect_top != null) Surface1_rect_top.Dispose();
            if (Surface1_center != null) Surface1_center.Dispose();
            if (borderPen != null) borderPen.Dispose();
            if (lgb1 != null) lgb1.Dispose();
            if (blackBrush2 != null) blackBrush2.Dispose();
            if (pgb != null) pgb.Dispose();
        }

        /// <summary>
        /// The image sits 6 pixels from the left and is centred vertically, with its top at 7 for a
        /// 30-pixel height. The text rectangle then starts at X 20 and is 24 pixels narrower, e.g.
        /// 76 wide for a 100-pixel control. Both branches choose the same alignment flags; a
        /// disabled button draws its text through ControlPaint.DrawStringDisabled.
        /// </summary>
        private void DrawImageAndText(PaintEventArgs e)
        {

            int imageSize = 16;
            Rectangle Surface1_Rec = ClientRectangle;
            Rectangle RecText = ClientRectangle;
            TextFormatFlags flag;
            if (_Image != null)
            {
                Rectangle ImageRec = new Rectangle(6, Surface1_Rec.Height / 2 - imageSize / 2, 16, 16);
                e.Graphics.DrawImage(_Image, ImageRec);
                RecText = new Rectangle(20, RecText.Y, RecText.Width - (24), RecText.Height);
            }

            if (this.Enabled)
            {
                flag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (TextAlign == TextAligns.Center) flag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                else if (TextAlign == TextAligns.Left) flag = TextFormatFlags.VerticalCenter;
                else if (TextAlign == TextAligns.Right) flag = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                TextRenderer.DrawText(e.Graphics, Text, Font, RecText, ForeColor, flag);

            }
            else
            {
                flag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (TextAlign == TextAligns.Center) flag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                else if (TextAlign == TextAligns.Left) flag = TextFormatFlags.VerticalCenter;
                else if (TextAlign == TextAligns.Right) flag = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                ControlPaint.DrawStringDisabled(e.Graphics, Text, Font, ForeColor, RecText, flag);
            }
        }

        /// <summary>
        /// Draws a downward triangle 6 pixels wide and 3 tall whose right corner is 6 pixels from
        /// the right edge; for an 80 by 24 control the points are (68,11), (74,11) and (71,14). It
        /// is filled with black at alpha 180 and outlined in black.
        /// </summary>
        private void DrawDropDownArrow(Graphics canvas)
        {
            try
            {
                Rectangle rectan = this.ClientRectangle;
                System.Drawing.Drawing2D.GraphicsPath filledArrow = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
                int arrowSize = 6; int vOffset = 3; int spacer = 6;
                //width
                int startX = rectan.Width - (arrowSize + spacer);
                int startY = rectan.Height / 2 - arrowSize / 2 + 2;
                filledArrow.AddLine(startX, startY, startX + arrowSize, startY);
                filledArrow.AddLine(startX + arrowSize, startY, startX + arrowSize / 2, startY + vOffset);
                filledArrow.AddLine(startX + arrowSize / 2, startY + vOffset, startX, startY);
                filledArrow.CloseFigure();
                Color arrowColor = Color.Black;
                canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                System.Drawing.SolidBrush blackBrush2 = new System.Drawing.SolidBrush(Color.FromArgb(180, arrowColor));
                canvas.FillPath(blackBrush2, filledArrow);
                Pen p = new Pen(arrowColor);
                canvas.DrawPath(p, filledArrow);
                canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                p.Dispose(); blackBrush2.Dispose();
                filledArrow.Dispose();
            }
            catch (Exception exp)
            {
                // A drawing failure is logged with its message and stack trace and then swallowed,
                // so the paint call doesn't throw; the body, image and text are already drawn by
                // then.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        #endregion
        #region Wizard_Generated_Code
        /// <summary>
        /// Creates the designer container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

        }
        #endregion
    }
}
