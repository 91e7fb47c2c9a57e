// Stand-in for ChartDirector.XYChart and PlotArea (ChartDirector chart library): keeps the plot
// area, the two axes and the layers it is given, converts between x values and pixels from the
// x-axis scale, and draws plot area, grid, lines, axis labels, titles and marks.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    public class PlotArea
    {
        internal XYChart Owner;
        internal int X, Y, Width, Height, BgColor = 0xffffff, AltBgColor = -1, EdgeColor = -1, HGridColor = -1, VGridColor = -1;

        public int getLeftX() { return Owner.OffsetX + X; }
        public int getRightX() { return Owner.OffsetX + X + Width; }
        public int getTopY() { return Owner.OffsetY + Y; }
        public int getBottomY() { return Owner.OffsetY + Y + Height; }
        public int getWidth() { return Width; }
        public int getHeight() { return Height; }
    }

    public partial class XYChart : BaseChart
    {
        private readonly Axis _xAxis = new Axis(), _yAxis = new Axis();
        private readonly List<Layer> _layers = new List<Layer>();
        private readonly PlotArea _plotArea;

        public XYChart(int width, int height) : this(width, height, 0xffffff) { }

        public XYChart(int width, int height, int bgColor) : base(width, height, bgColor)
        {
            _plotArea = new PlotArea { Owner = this, X = 30, Y = 10, Width = Math.Max(1, width - 50), Height = Math.Max(1, height - 40) };
        }

        public PlotArea setPlotArea(int x, int y, int width, int height, int bgColor, int altBgColor, int edgeColor, int hGridColor, int vGridColor)
        {
            _plotArea.X = x; _plotArea.Y = y; _plotArea.Width = width; _plotArea.Height = height;
            _plotArea.BgColor = bgColor; _plotArea.AltBgColor = altBgColor; _plotArea.EdgeColor = edgeColor;
            _plotArea.HGridColor = hGridColor; _plotArea.VGridColor = vGridColor;
            return _plotArea;
        }

        public PlotArea getPlotArea() { return _plotArea; }

        public Axis xAxis() { Resolve(); return _xAxis; }
        public Axis yAxis() { return _yAxis; }

        public int dashLineColor(int color) { return Chart.DashColor(color, Chart.DashLine); }
        public int dashLineColor(int color, int patternCode) { return Chart.DashColor(color, patternCode); }

        public SplineLayer addSplineLayer()
        {
            SplineLayer l = new SplineLayer();
            _layers.Add(l);
            return l;
        }

        public StepLineLayer addStepLineLayer(double[] data, int color, string name)
        {
            StepLineLayer l = new StepLineLayer();
            l.addDataSet(data, color, name);
            _layers.Add(l);
            return l;
        }

        public InterLineLayer addInterLineLayer(LineObj line1, LineObj line2, int color12, int color21)
        {
            InterLineLayer l = new InterLineLayer { Line1 = line1, Line2 = line2, FillColor = color12 };
            _layers.Add(l);
            return l;
        }

        /// <summary>Pixel of an x value, in the coordinates of the image holding this chart.</summary>
        public int getXCoor(double v) { return (int)Math.Round(XPixel(v)); }

        /// <summary>The x value at a pixel of the image holding this chart.</summary>
        public double getXValue(int xCoor)
        {
            Resolve();
            return _xAxis.Min + (xCoor - OffsetX - _plotArea.X) * (_xAxis.Max - _xAxis.Min) / _plotArea.Width;
        }

        internal double XPixel(double v)
        {
            Resolve();
            double span = _xAxis.Max - _xAxis.Min;
            return OffsetX + _plotArea.X + (span == 0 ? 0 : (v - _xAxis.Min) / span * _plotArea.Width);
        }

        internal double YPixel(double v)
        {
            double span = _yAxis.Max - _yAxis.Min;
            return OffsetY + _plotArea.Y + _plotArea.Height - (span == 0 ? 0 : (v - _yAxis.Min) / span * _plotArea.Height);
        }

        /// <summary>Fixes automatic axis scales from the layers' data.</summary>
        private void Resolve()
        {
            double xMin = double.PositiveInfinity, xMax = double.NegativeInfinity, yMin = double.PositiveInfinity, yMax = double.NegativeInfinity;
            foreach (Layer l in _layers) l.DataRange(ref xMin, ref xMax, ref yMin, ref yMax);
            _xAxis.Resolve(xMin, xMax);
            if (!_xAxis.HasScale && !double.IsInfinity(xMin)) { _xAxis.Min = xMin; _xAxis.Max = xMax; }
            _yAxis.Resolve(yMin, yMax);
        }

        internal override void DrawContent(Graphics g)
        {
            Resolve();
            Rectangle pa = new Rectangle(OffsetX + _plotArea.X, OffsetY + _plotArea.Y, _plotArea.Width, _plotArea.Height);
            if (Chart.IsVisible(_plotArea.BgColor))
                using (Brush b = new SolidBrush(Chart.ToColor(_plotArea.BgColor))) g.FillRectangle(b, pa);

            if (Chart.IsVisible(_plotArea.HGridColor))
                using (Pen p = Chart.ToPen(_plotArea.HGridColor, 1))
                    foreach (double v in _yAxis.Ticks(Math.Max(1, pa.Height / 25)))
                        g.DrawLine(p, pa.Left, (float)YPixel(v), pa.Right, (float)YPixel(v));
            if (Chart.IsVisible(_plotArea.VGridColor))
                using (Pen p = Chart.ToPen(_plotArea.VGridColor, 1))
                    foreach (double v in _xAxis.Ticks(Math.Max(1, pa.Width / 80)))
                        g.DrawLine(p, (float)XPixel(v), pa.Top, (float)XPixel(v), pa.Bottom);

            Region clip = g.Clip;
            g.SetClip(pa);
            foreach (Layer l in _layers) l.Draw(g, this);
            g.Clip = clip;

            if (Chart.IsVisible(_plotArea.EdgeColor))
                using (Pen p = Chart.ToPen(_plotArea.EdgeColor, 1)) g.DrawRectangle(p, pa);

            DrawAxes(g, pa);
            DrawMarks(g, pa);
        }

        private void DrawAxes(Graphics g, Rectangle pa)
        {
            if (Chart.IsVisible(_xAxis.AxisColor))
                using (Pen p = Chart.ToPen(_xAxis.AxisColor, 1)) g.DrawLine(p, pa.Left, pa.Bottom, pa.Right, pa.Bottom);
            if (Chart.IsVisible(_yAxis.AxisColor))
                using (Pen p = Chart.ToPen(_yAxis.AxisColor, 1)) g.DrawLine(p, pa.Left, pa.Top, pa.Left, pa.Bottom);

            if (Chart.IsVisible(_xAxis.LabelColor))
                using (Font f = MakeFont(_xAxis.Labels))
                using (Brush b = new SolidBrush(Chart.ToColor(_xAxis.LabelColor)))
                    foreach (double v in _xAxis.Ticks(Math.Max(1, pa.Width / 80)))
                    {
                        string s = v.ToString("0.###");
                        SizeF sz = g.MeasureString(s, f);
                        g.DrawString(s, f, b, (float)XPixel(v) - sz.Width / 2, pa.Bottom + 2);
                    }
            if (_xAxis.Title != null && Chart.IsVisible(_xAxis.Title.Color))
                using (Font f = MakeFont(_xAxis.Title))
                using (Brush b = new SolidBrush(Chart.ToColor(_xAxis.Title.Color)))
                {
                    SizeF sz = g.MeasureString(_xAxis.Title.Text, f);
                    g.DrawString(_xAxis.Title.Text, f, b, pa.Left + (pa.Width - sz.Width) / 2, pa.Bottom + 14);
                }

            if (Chart.IsVisible(_yAxis.LabelColor))
                using (Font f = MakeFont(_yAxis.Labels))
                using (Brush b = new SolidBrush(Chart.ToColor(_yAxis.LabelColor)))
                    foreach (double v in _yAxis.Ticks(Math.Max(1, pa.Height / 25)))
                    {
                        string s = v.ToString("0.###");
                        SizeF sz = g.MeasureString(s, f);
                        g.DrawString(s, f, b, pa.Left - sz.Width - 2, (float)YPixel(v) - sz.Height / 2);
                    }
            if (_yAxis.Title != null && !string.IsNullOrEmpty(_yAxis.Title.Text))
                using (Font f = MakeFont(_yAxis.Title))
                using (Brush b = new SolidBrush(Chart.ToColor(_yAxis.Title.Color)))
                {
                    // The title sits in the left margin, its gap counted from the plot area.
                    SizeF sz = g.MeasureString(_yAxis.Title.Text, f);
                    float x = Math.Max(OffsetX, pa.Left + _yAxis.TitleGap + 2);
                    g.DrawString(_yAxis.Title.Text, f, b, x, pa.Top + (pa.Height - sz.Height) / 2);
                }
        }

        private void DrawMarks(Graphics g, Rectangle pa)
        {
            foreach (Mark m in _xAxis.Marks)
            {
                float x = (float)XPixel(m.Value);
                if (x < pa.Left || x > pa.Right) continue;
                using (Pen p = Chart.ToPen(m.LineColor, m.LineWidth)) g.DrawLine(p, x, pa.Top, x, pa.Bottom);
                if (string.IsNullOrEmpty(m.Text)) continue;
                using (Font f = MakeFont(m))
                using (Brush b = new SolidBrush(Chart.ToColor(m.Color)))
                    g.DrawString(m.Text, f, b, x + m.PosX, pa.Bottom + m.PosY);
            }
        }

        private static Font MakeFont(TextBox t)
        {
            string name = t.Font ?? "Arial";
            bool bold = name.EndsWith(" Bold");
            if (bold) name = name.Substring(0, name.Length - 5);
            return new Font(name, (float)Math.Max(1, t.FontSize), bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
        }
    }
}
