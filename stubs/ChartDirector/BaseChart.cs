// Stand-in for ChartDirector.BaseChart and MultiChart (ChartDirector chart library): a chart of a
// given size with a background; a MultiChart places several charts at given offsets and draws them
// in turn.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace ChartDirector
{
    public abstract class BaseChart
    {
        protected BaseChart(int width, int height, int bgColor)
        {
            Width = width;
            Height = height;
            BgColor = bgColor;
        }

        internal int Width, Height, BgColor;
        /// <summary>Offset of this chart inside the MultiChart holding it.</summary>
        internal int OffsetX, OffsetY;

        public int getWidth() { return Width; }
        public int getHeight() { return Height; }
        public void setSize(int width, int height) { Width = width; Height = height; }
        public void setBackground(int color) { BgColor = color; }

        /// <summary>An HTML image map with one area per chart, in image coordinates.</summary>
        public virtual string getHTMLImageMap(string url)
        {
            return string.Format("<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" href=\"{4}\">", OffsetX, OffsetY, OffsetX + Width, OffsetY + Height, url);
        }

        internal void Draw(Graphics g)
        {
            Rectangle r = new Rectangle(OffsetX, OffsetY, Width, Height);
            if (Chart.IsVisible(BgColor))
                using (Brush b = new SolidBrush(Chart.ToColor(BgColor))) g.FillRectangle(b, r);
            DrawContent(g);
        }

        internal abstract void DrawContent(Graphics g);
    }

    public class MultiChart : BaseChart
    {
        private readonly List<BaseChart> _charts = new List<BaseChart>();

        public MultiChart(int width, int height) : base(width, height, 0xffffff) { }
        public MultiChart(int width, int height, int bgColor) : base(width, height, bgColor) { }

        public void addChart(int x, int y, BaseChart c)
        {
            c.OffsetX = OffsetX + x;
            c.OffsetY = OffsetY + y;
            _charts.Add(c);
        }

        public BaseChart getChart(int i) { return i >= 0 && i < _charts.Count ? _charts[i] : null; }
        public int getChartCount() { return _charts.Count; }

        public override string getHTMLImageMap(string url)
        {
            StringBuilder sb = new StringBuilder();
            foreach (BaseChart c in _charts) sb.Append(c.getHTMLImageMap(url));
            return sb.ToString();
        }

        internal override void DrawContent(Graphics g)
        {
            foreach (BaseChart c in _charts) c.Draw(g);
        }
    }
}
