/*
 * Draws a push button entirely by hand: a vertical gradient over the whole face, a reversed
 * gradient over the top half, a one-pixel black border and centred text. Text is kept in a private
 * field instead of the base property. Pressing the mouse, or Enter through OnKeyPress, sets a flag
 * so that the next paint adds a gold overlay; OnPaint then clears the flag, so the highlight lasts
 * for only one paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Obsaro
{
    public class VistaButton : Button
    {
        #region Private members
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        private String _sText;
        private Color _firstColor = System.Drawing.Color.Black;
        private Color _secondColor = System.Drawing.Color.Gray;
        /// <summary>
        /// One-shot flag: OnMouseDown sets it and OnPaint clears it after drawing the overlay, so
        /// the next repaint after that, such as on mouse release, draws the button without it.
        /// </summary>
        private bool m_bIsMouse;
        private Color HighlightColor = Color.Gold;
        #endregion

        #region Constructor

        public VistaButton()
        {
            InitializeComponent();
            // The text starts as the control's Name at construction; later changes to Name do not
            // update it.
            _sText = this.Name;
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

        #endregion

        #region Public Interface

        [Category("UserDefined"),Browsable(true)]
        public Color ButtonFirstColor
        {
            get
            {
                return _firstColor;
            }
            set
            {
                // The setters do not invalidate, so a new colour appears only at the next repaint.
                _firstColor = value;
            }
        }
        [Category("UserDefined"),Browsable(true)]
        public Color ButtonSecondColor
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
        [Category("UserDefined"), Browsable(true)]        
        public override String Text
        {
            get
            {
                return _sText;
            }
            set
            {
                _sText = value;
                // OnPaint draws _sText, so a repaint is requested here to show the new value.
                this.Invalidate();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle OutRect, InRect;
            Brush OutBrush;
            Brush InBrush;
            float nWidth;
            float nHeight;
            // The base paint runs first, and everything after it paints over it.
            base.OnPaint(pevent);
            Rectangle cR = this.ClientRectangle;
            OutRect = new Rectangle(cR.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
            Rectangle InRC =this.ClientRectangle;
            // The top half uses integer division, so a height of 23 gives a 11-pixel band.
            InRect = new Rectangle(InRC.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height / 2);

            OutBrush = new LinearGradientBrush(OutRect, _firstColor, _secondColor, LinearGradientMode.Vertical);
            InBrush = new LinearGradientBrush(InRect, _secondColor, _firstColor, LinearGradientMode.Vertical);
            g.FillRectangle(OutBrush, OutRect);//Fill the Control Color On the Back 
            g.FillRectangle(InBrush, InRect);//Draw The Inner Contol Color with another Color 
            //Draw The Border
            g.DrawLine(new Pen(System.Drawing.Color.Black), 0, 0, 0, this.Height);
            g.DrawLine(new Pen(System.Drawing.Color.Black), this.Width - 1, 0, this.Width - 1, this.Height);
            g.DrawLine(new Pen(System.Drawing.Color.Black), 0, 0, this.Width, 0);
            g.DrawLine(new Pen(System.Drawing.Color.Black), 0, this.Height - 1, this.Width - 1, this.Height - 1);
            nWidth = this.Width / 2f;
            nHeight = this.Height / 2f;

            if (m_bIsMouse)
            {
                int highlight = 150;
                // The overlay runs from y = 6 to the bottom, with alpha going from 150 / 3 = 50 at
                // the top to 150 at the bottom.
                Rectangle rect = new Rectangle(0, 6, this.Width, this.Height - 6);
                using (GraphicsPath pth = new GraphicsPath())
                {
                    pth.AddRectangle(rect);
                    using (LinearGradientBrush lnbrush = new LinearGradientBrush(pth.GetBounds(),
                        Color.FromArgb(highlight / 3, HighlightColor),
                         Color.FromArgb(highlight, HighlightColor), LinearGradientMode.Vertical))
                        {
                            g.FillPath(lnbrush, pth);//Fill the path
                        }
                 }
                m_bIsMouse = false;
            }
            StringFormat strFormatter = new StringFormat();
            strFormatter.FormatFlags = StringFormatFlags.NoFontFallback;

            //To change The Color OFF Text At the Center You can Change the Parameter For the Brush 
            TextRenderer.DrawText(g, _sText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            if(OutBrush != null)
                OutBrush.Dispose();

            if(InBrush != null)
                InBrush.Dispose();

           if(strFormatter != null)
               strFormatter.Dispose();
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            m_bIsMouse = true;
            this.Invalidate();
        }
        //This Method Is For Keyboard Press Event in Case Users Presses Enter Key
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {//Check For Enter Key
                // Enter reuses the mouse-down path to show the highlight and raise MouseDown;
                // base.OnKeyPress is not called, so KeyPress handlers are not raised from here.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));//Raise The Mouse Clicked Event On Key Press
            }
        }
    }
}
