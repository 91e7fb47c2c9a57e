using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace Obsaro
{
	public class GradientToolStrip : ToolStrip
	{

		private System.ComponentModel.IContainer components = null;

        private Color _firstColor = Color.White;
        private Color _secondColor = Color.Black;
        private float _fAngle = 90f;

        public GradientToolStrip()
        {
            this.Dock = DockStyle.Top;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color GradientFirstColor
        {
            get { return _firstColor; }
            set { _firstColor = value; }
        }

        public Color GradientSecondColor
        {
            get { return _secondColor; }
            set { _secondColor = value; }
        }

        public float GradientAngle
        {
            get { return _fAngle;}
            set { _fAngle = value;}
        }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
				if (rect.Width > 0 && rect.Height > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(rect, _firstColor, _secondColor, _fAngle);
					e.Graphics.FillRectangle(brush, rect);
					brush.Dispose();
				}
			}
            catch (Exception err)
            {
                LogUtils.Instance.WriteToLog(err.Message + "\t" + err.StackTrace);
            }
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
    }
}
