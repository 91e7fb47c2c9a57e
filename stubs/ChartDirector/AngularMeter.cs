// Stand-in for ChartDirector.AngularMeter and MeterPointer (ChartDirector chart library): a round
// meter with rings, a value scale over a sweep of angles, pointers and free text, drawn with plain
// lines and fills.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    public class MeterPointer
    {
        internal double Value, LengthRatio = 1, WidthRatio = 0.1;
        internal int FillColor, EdgeColor;

        /// <summary>
        /// Unlike ChartDirector, where the coordinates give the pointer's outline, this stub
        /// ignores pointerCoor and keeps only the ratios; pointers are drawn as plain lines.
        /// </summary>
        public void setShape2(int[] pointerCoor, double lengthRatio, double widthRatio)
        {
            LengthRatio = lengthRatio;
            WidthRatio = widthRatio;
        }
    }

    public class AngularMeter : BaseChart
    {
        private int _cx, _cy, _radius;
        private double _startAngle, _endAngle, _min, _max = 100, _majorTick = 10;
        private bool _labelsInside = true;
        private TextBox _labels = new TextBox { Font = "Arial", FontSize = 8 };
        private readonly List<int[]> _rings = new List<int[]>();
        private readonly List<MeterPointer> _pointers = new List<MeterPointer>();
        private readonly List<KeyValuePair<Point, TextBox>> _texts = new List<KeyValuePair<Point, TextBox>>();

        public AngularMeter(int width, int height, int bgColor) : base(width, height, bgColor) { }

        public void setMeter(int cx, int cy, int radius, double startAngle, double endAngle)
        {
            _cx = cx; _cy = cy; _radius = radius; _startAngle = startAngle; _endAngle = endAngle;
        }

        public void addRing(int startRadius, int endRadius, int fillColor) { addRing(startRadius, endRadius, fillColor, -1); }
        public void addRing(int startRadius, int endRadius, int fillColor, int edgeColor) { _rings.Add(new int[] { startRadius, endRadius, fillColor, edgeColor }); }

        public void setLabelPos(bool labelInside) { _labelsInside = labelInside; }

        public TextBox setLabelStyle(string font, double fontSize)
        {
            _labels = new TextBox { Font = font, FontSize = fontSize };
            return _labels;
        }

        /// <summary>
        /// The minor and micro tick steps are ignored. ChartDirector draws those ticks, but this
        /// stub draws no tick marks, only labels at the major step.
        /// </summary>
        public void setScale(double lowerLimit, double upperLimit, double majorTickInc, double minorTickInc, double microTickInc)
        {
            _min = lowerLimit; _max = upperLimit; _majorTick = majorTickInc;
        }

        public MeterPointer addPointer(double value, int fillColor) { return addPointer(value, fillColor, -1); }

        public MeterPointer addPointer(double value, int fillColor, int edgeColor)
        {
            MeterPointer p = new MeterPointer { Value = value, FillColor = fillColor, EdgeColor = edgeColor };
            _pointers.Add(p);
            return p;
        }

        /// <summary>
        /// The alignment argument is ignored, and the text is always drawn in bold Arial from its
        /// top-left corner. ChartDirector places the text by the given alignment.
        /// </summary>
        public TextBox addText(int x, int y, string text, string font, double fontSize, int fontColor, int alignment)
        {
            TextBox t = new TextBox { Text = text, Font = font, FontSize = fontSize, Color = fontColor };
            _texts.Add(new KeyValuePair<Point, TextBox>(new Point(x, y), t));
            return t;
        }

        /// <summary>Point at a value and distance from the centre; angles count clockwise from 12 o'clock.</summary>
        private PointF At(double value, double dist)
        {
            double angle = _startAngle + (value - _min) / (_max - _min) * (_endAngle - _startAngle);
            double rad = angle * Math.PI / 180;
            return new PointF((float)(OffsetX + _cx + dist * Math.Sin(rad)), (float)(OffsetY + _cy - dist * Math.Cos(rad)));
        }

        internal override void DrawContent(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (int[] ring in _rings)
            {
                int r = Math.Max(ring[0], ring[1]);
                RectangleF box = new RectangleF(OffsetX + _cx - r, OffsetY + _cy - r, 2 * r, 2 * r);
                if (ring[0] != ring[1] && Chart.IsVisible(ring[2]))
                    using (Brush b = new SolidBrush(Chart.ToColor(ring[2]))) g.FillEllipse(b, box);
                int edge = ring[0] == ring[1] ? (Chart.IsVisible(ring[3]) ? ring[3] : ring[2]) : ring[3];
                if (Chart.IsVisible(edge))
                    using (Pen p = new Pen(Chart.ToColor(edge))) g.DrawEllipse(p, box);
            }
            using (Font f = new Font("Arial", (float)Math.Max(1, _labels.FontSize)))
                for (double v = _min; _majorTick > 0 && v < _max; v += _majorTick)
                {
                    PointF pt = At(v, _labelsInside ? _radius - 10 : _radius + 8);
                    string s = v.ToString("0");
                    SizeF sz = g.MeasureString(s, f);
                    g.DrawString(s, f, Brushes.Black, pt.X - sz.Width / 2, pt.Y - sz.Height / 2);
                }
            PointF c = new PointF(OffsetX + _cx, OffsetY + _cy);
            foreach (MeterPointer p in _pointers)
            {
                PointF tip = At(p.Value, _radius * p.LengthRatio);
                int color = Chart.IsVisible(p.EdgeColor) ? p.EdgeColor : p.FillColor;
                if (!Chart.IsVisible(color)) color = 0x000000;
                using (Pen pen = new Pen(Chart.ToColor(color), (float)Math.Max(1, p.WidthRatio * 6))) g.DrawLine(pen, c, tip);
            }
            foreach (KeyValuePair<Point, TextBox> t in _texts)
            {
                if (string.IsNullOrEmpty(t.Value.Text)) continue;
                using (Font f = new Font("Arial", (float)Math.Max(1, t.Value.FontSize), FontStyle.Bold))
                using (Brush b = new SolidBrush(Chart.ToColor(t.Value.Color)))
                    g.DrawString(t.Value.Text, f, b, OffsetX + t.Key.X, OffsetY + t.Key.Y);
            }
        }
    }
}
