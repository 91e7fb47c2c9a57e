// Stand-in for the ChartDirector layers and data sets the main program's trend form uses
// (ChartDirector chart library): x data given as dates, a legend order, line layers, scatter
// layers that draw one symbol per point, and the data set handle whose symbol can be set.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    /// <summary>One data set of a layer, as addDataSet returns it.</summary>
    public class DataSet
    {
        internal readonly Layer Layer;
        internal readonly int Index;
        internal int Symbol, SymbolSize;

        internal DataSet(Layer layer, int index) { Layer = layer; Index = index; }

        public DataSet setDataSymbol(int symbol, int size)
        {
            Symbol = symbol;
            SymbolSize = size;
            return this;
        }
    }

    public abstract partial class Layer
    {
        internal int LegendOrder;

        /// <summary>Dates as x data, in chart time.</summary>
        public void setXData(DateTime[] xData) { XData = Chart.CTime(xData); }

        public void setLegendOrder(int order) { LegendOrder = order; }
    }

    /// <summary>Points drawn as symbols of one size and colour.</summary>
    public class ScatterLayer : Layer
    {
        internal int Symbol, SymbolSize;

        internal override void Draw(Graphics g, XYChart c)
        {
            for (int s = 0; s < Data.Count; s++)
            {
                if (!Chart.IsVisible(Colors[s])) continue;
                using (Brush b = new SolidBrush(Chart.ToColor(Colors[s])))
                    for (int i = 0; i < Data[s].Length; i++)
                    {
                        if (IsGap(Data[s][i])) continue;
                        float x = (float)c.XPixel(X(i)), y = (float)c.YPixel(Data[s][i]), r = SymbolSize / 2f;
                        if (Symbol == Chart.DiamondSymbol)
                            g.FillPolygon(b, new[] { new PointF(x, y - r), new PointF(x + r, y), new PointF(x, y + r), new PointF(x - r, y) });
                        else
                            g.FillRectangle(b, x - r, y - r, 2 * r, 2 * r);
                    }
            }
        }
    }

    /// <summary>A legend box: its place, font, colours and order of entries.</summary>
    public class LegendBox : TextBox
    {
        internal int X, Y, Columns, BgColor = Chart.Transparent, EdgeColor = Chart.Transparent, BoxWidth;
        internal bool Reverse;

        public void setBackground(int color, int edgeColor)
        {
            BgColor = color;
            EdgeColor = edgeColor;
        }

        public void setWidth(int width) { BoxWidth = width; }
        public void setReverse() { Reverse = true; }
    }
}
