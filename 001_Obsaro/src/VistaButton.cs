/*
 * A WinForms button that paints itself: a vertical two-color gradient over the whole client area,
 * a reversed gradient over the top half, a one-pixel black border, then centered caption text. A
 * mouse press, or Enter through OnKeyPress, sets a flag and invalidates. The next OnPaint draws a
 * translucent gold band and clears that flag. The caption lives in its own field, which the Text
 * property reads and writes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obsaro
{
	public class VistaButton : System.Windows.Forms.Button
	{
        public VistaButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The caption starts as the control's Name at construction time, and setting Text
            // later replaces it.
            _sText = this.Name;
        }
        
        [Browsable(true)]
        [Category("UserDefined")]
        public Color ButtonFirstColor 
        { 
            get{return _firstColor;}
            // These setters do not call Invalidate, so a new color shows only at the next repaint
            // caused elsewhere.
            set{_firstColor = value;}
        }

        [Browsable(true)]
        [Category("UserDefined")]
        public Color ButtonSecondColor 
        { 
            get{return _secondColor;}
            set{_secondColor = value;}
        }


		
        [Category("UserDefined")]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return this._sText;
            }
            set
            {
                // Unlike the color setters, setting Text repaints at once.
                this._sText = value;
                this.Invalidate();
             }
        }
		#region Field Declarations

		private Color _firstColor = Color.Black;	//Tab 填充的开始颜色

        private Color _secondColor = Color.Gray;	//Tab 填充的结束色

		private Color HighlightColor = Color.Gold;	//高亮

        private string _sText;	//Tab 的标题

        /// <summary>
        /// Set by OnMouseDown and cleared by OnPaint once the highlight is drawn.
        /// </summary>
        private bool m_bIsMouse;

        private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Raises the paint event to draw the tabs
		/// </summary>

		/// <param name="pevent"></param>
		protected override void OnPaint(PaintEventArgs pevent)
		{	
			Graphics g = pevent.Graphics;

			// The base button paints first, so the fills below cover what it drew.
			base.OnPaint (pevent);

			//背景画刷和起泡画刷
			Rectangle backgroundAreaRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y,
				ClientRectangle.Width, ClientRectangle.Height);
			Rectangle gradientLightAreaRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y,
				ClientRectangle.Width, ClientRectangle.Height / 2);

			LinearGradientBrush backgroundAreaBrush = new LinearGradientBrush(backgroundAreaRectangle,
				_firstColor, _secondColor, LinearGradientMode.Vertical);
			// This brush runs from the second color to the first, reversing the background
			// gradient over the top half. For a 40 pixel high button, rows 0 to 39 get black to
			// gray, then rows 0 to 19 are overdrawn gray to black.
			LinearGradientBrush gradientLightAreaBrush = new LinearGradientBrush(gradientLightAreaRectangle,
				_secondColor, _firstColor, LinearGradientMode.Vertical);
	
			// Fill in areas
			g.FillRectangle(backgroundAreaBrush, backgroundAreaRectangle);
			g.FillRectangle(gradientLightAreaBrush, gradientLightAreaRectangle);

			// Draw in button outline
			g.DrawLine(new Pen(Color.Black), 0, 0, 0, Height);
			// The right and bottom lines use Width-1 and Height-1 so they land on the last visible
			// column and row.
			g.DrawLine(new Pen(Color.Black), Width-1, 0, Width-1, Height);
			g.DrawLine(new Pen(Color.Black), 0, 0, Width, 0);
			g.DrawLine(new Pen(Color.Black), 0, Height-1, Width-1, Height-1);

			float x = Width / 2f;//横坐标(横向的中间位置)
			float y = Height / 2f;//纵坐标(纵向的中间位置)

			if (m_bIsMouse)
			{
				int alphaValue = 150;//定义亮度
				// The band starts 6 pixels below the top and reaches the bottom edge.
				Rectangle highlightRectangle = new Rectangle(0, 6, Width, Height - 6);
				using (GraphicsPath highlightPath = new GraphicsPath())
				{
					highlightPath.AddRectangle(highlightRectangle);
					// With alphaValue 150, the fill fades from alpha 50 (150/3) at the top to 150
					// at the bottom.
					using (LinearGradientBrush highlightGradientBrush = new LinearGradientBrush(highlightPath.GetBounds(),
						Color.FromArgb(alphaValue / 3, HighlightColor), Color.FromArgb(alphaValue, HighlightColor),
						LinearGradientMode.Vertical))
					{
						g.FillPath(highlightGradientBrush, highlightPath);
					}
				}

				// Clearing the flag here means a later repaint without a new press draws no
				// highlight.
				m_bIsMouse=false;
			}

			StringFormat TextFormat = new StringFormat();
			TextFormat.FormatFlags=StringFormatFlags.NoFontFallback;

			//在工具项中显示工具名称
			TextRenderer.DrawText(g, _sText, Font, ClientRectangle, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

			//垃圾回收
			if(backgroundAreaBrush != null) backgroundAreaBrush.Dispose();
			if(gradientLightAreaBrush != null) gradientLightAreaBrush.Dispose();
			if(TextFormat != null) TextFormat.Dispose();
		}
		
		#region Private Control Events
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);
			m_bIsMouse = true;
			Invalidate();
		}
		/// <summary>
		/// 添加键盘响应事件  按下Enter键的时候响应 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Only the carriage return character (13) acts here. It fakes a left press at (0,0) so
			// the button highlights as if clicked.
			if((char)e.KeyChar == (char)13)//ASCII回车为13
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on the managed path, while base.Dispose
			// runs in both cases.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
