// Stand-in for the ChartDirector layers (ChartDirector chart library): spline, step-line and
// inter-line layers keep their x data and data sets and draw them as plain lines (or a filled band
// between two lines), with gaps where a value is Chart.NoValue.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    public class LineObj
    {
        internal Layer Layer;
        internal int DataSet;
    }

    public abstract partial class Layer
    {
        internal double[] XData;
        internal readonly List<double[]> Data = new List<double[]>();
        internal readonly List<int> Colors = new List<int>();
        internal readonly List<string> Names = new List<string>();
        internal int LineWidth = 1, GapColor = -1;

        public void setXData(double[] xData) { XData = xData; }
        public void setLineWidth(int w) { LineWidth = w; }
        /// <summary>
        /// The gap colour is stored but never drawn here, so gaps stay blank, whereas ChartDirector
        /// joins them with a line of that colour.
        /// </summary>
        public void setGapColor(int lineColor) { GapColor = lineColor; }
        /// <summary>
        /// Empty in this stub; in ChartDirector it switches the layer to faster line drawing.
        /// </summary>
        public void setFastLineMode() { }

        public DataSet addDataSet(double[] data, int color) { return addDataSet(data, color, ""); }

        public DataSet addDataSet(double[] data, int color, string name)
        {
            Data.Add(data);
            Colors.Add(color);
            Names.Add(name);
            return new DataSet(this, Data.Count - 1);
        }

        public LineObj getLine(int dataSet) { return new LineObj { Layer = this, DataSet = dataSet }; }

        internal double X(int i) { return XData != null && i < XData.Length ? XData[i] : i; }

        internal static bool IsGap(double v) { return double.IsNaN(v) || v >= Chart.NoValue; }

        internal virtual bool Step { get { return false; } }

        internal void DataRange(ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
            foreach (double[] d in Data)
                for (int i = 0; i < d.Length; i++)
                {
                    if (IsGap(d[i])) continue;
                    yMin = Math.Min(yMin, d[i]); yMax = Math.Max(yMax, d[i]);
                    xMin = Math.Min(xMin, X(i)); xMax = Math.Max(xMax, X(i));
                }
        }

        /// <summary>Pixel points of a data set (none for a set the layer does not hold), dropping the
        /// points outside the x scale.</summary>
        internal List<PointF[]> Segments(XYChart c, int set)
        {
            List<PointF[]> segs = new List<PointF[]>();
            List<PointF> cur = new List<PointF>();
            if (set >= Data.Count) return segs;
            double[] d = Data[set];
            double lo = c.xAxis().Min, hi = c.xAxis().Max;
            for (int i = 0; i < d.Length; i++)
            {
                double x = X(i);
                bool before = i + 1 < d.Length && X(i + 1) < lo, after = i > 0 && X(i - 1) > hi;
                if (before || after) continue;
                if (IsGap(d[i]))
                {
                    if (cur.Count > 0) { segs.Add(cur.ToArray()); cur.Clear(); }
                    continue;
                }
                PointF p = new PointF((float)c.XPixel(x), (float)c.YPixel(d[i]));
                if (Step && cur.Count > 0) cur.Add(new PointF(p.X, cur[cur.Count - 1].Y));
                cur.Add(p);
            }
            if (cur.Count > 0) segs.Add(cur.ToArray());
            return segs;
        }

        internal virtual void Draw(Graphics g, XYChart c)
        {
            for (int s = 0; s < Data.Count; s++)
            {
                if (!Chart.IsVisible(Colors[s])) continue;
                using (Pen pen = Chart.ToPen(Colors[s], LineWidth))
                    foreach (PointF[] seg in Segments(c, s))
                        if (seg.Length > 1) g.DrawLines(pen, seg);
            }
        }
    }

    /// <summary>
    /// Drawn with the straight segments of Layer.Draw, and the monotonicity is kept but not
    /// applied, unlike ChartDirector, which draws smooth spline curves.
    /// </summary>
    public class SplineLayer : Layer
    {
        internal int Monotonicity;
        public void setMonotonicity(int m) { Monotonicity = m; }
    }

    public class LineLayer : Layer
    {
    }

    public class StepLineLayer : Layer
    {
        internal override bool Step { get { return true; } }
    }

    /// <summary>Fills the band between two lines with a colour.</summary>
    public class InterLineLayer : Layer
    {
        internal LineObj Line1, Line2;
        internal int FillColor;

        internal override void Draw(Graphics g, XYChart c)
        {
            if (!Chart.IsVisible(FillColor)) return;
            List<PointF[]> a = Line1.Layer.Segments(c, Line1.DataSet), b = Line2.Layer.Segments(c, Line2.DataSet);
            using (Brush br = new SolidBrush(Chart.ToColor(FillColor)))
                for (int s = 0; s < a.Count && s < b.Count; s++)
                {
                    if (a[s].Length < 2 || a[s].Length != b[s].Length) continue;
                    PointF[] poly = new PointF[a[s].Length * 2];
                    for (int i = 0; i < a[s].Length; i++)
                    {
                        poly[i] = a[s][i];
                        poly[poly.Length - 1 - i] = b[s][i];
                    }
                    g.FillPolygon(br, poly);
                }
        }
    }
}
