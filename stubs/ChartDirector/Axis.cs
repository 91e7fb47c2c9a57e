// Stand-in for ChartDirector.Axis, Mark and TextBox (ChartDirector chart library): an axis keeps
// its scale (fixed or automatic), colours, label style, title and marks, and turns values into
// pixels of its chart's plot area.
using System;
using System.Collections.Generic;

namespace ChartDirector
{
    public class TextBox
    {
        internal string Text, Font;
        internal double FontSize = 8, Angle;
        internal int Color = Chart.TextColor;

        public void setFontAngle(double angle) { Angle = angle; }
    }

    public class Mark : TextBox
    {
        internal double Value;
        internal int LineColor, LineWidth = 1, Alignment = Chart.Left, PosX, PosY;

        public void setPos(int x, int y) { PosX = x; PosY = y; }
        public void setFontSize(double size) { FontSize = size; }
        public void setFontColor(int color) { Color = color; }
        public void setLineWidth(int width) { LineWidth = width; }
        public void setAlignment(int alignment) { Alignment = alignment; }
    }

    public partial class Axis
    {
        internal bool HasScale;
        internal double Min, Max;
        internal int AxisColor = 0x000000, LabelColor = Chart.TextColor;
        internal TextBox Labels = new TextBox { Font = "Arial", FontSize = 8 };
        internal TextBox Title;
        internal int TitleAlignment, TitleGap;
        internal readonly List<Mark> Marks = new List<Mark>();

        public void setLinearScale(double lowerLimit, double upperLimit)
        {
            HasScale = true;
            Min = lowerLimit;
            Max = upperLimit;
        }

        public void setAutoScale() { HasScale = false; }

        public void setColors(int axisColor, int labelColor)
        {
            AxisColor = axisColor;
            LabelColor = labelColor;
        }

        /// <summary>Sets the label font; the labels take the text colour again.</summary>
        public TextBox setLabelStyle(string font, double fontSize)
        {
            Labels.Font = font;
            Labels.FontSize = fontSize;
            LabelColor = Chart.TextColor;
            return Labels;
        }

        public TextBox setTitle(string text, string font, double fontSize)
        {
            return setTitle(text, font, fontSize, Chart.TextColor);
        }

        public TextBox setTitle(string text, string font, double fontSize, int fontColor)
        {
            Title = new TextBox { Text = text, Font = font, FontSize = fontSize, Color = fontColor };
            return Title;
        }

        public void setTitlePos(int alignment, int titleGap)
        {
            TitleAlignment = alignment;
            TitleGap = titleGap;
        }

        public Mark addMark(double value, int lineColor)
        {
            return addMark(value, lineColor, "");
        }

        public Mark addMark(double value, int lineColor, string text)
        {
            Mark m = new Mark { Value = value, LineColor = lineColor, Text = text, Color = lineColor };
            Marks.Add(m);
            return m;
        }

        /// <summary>Fixes an automatic scale from the data range, with a margin of a tenth.</summary>
        internal void Resolve(double dataMin, double dataMax)
        {
            // ChartDirector's automatic scale rounds its limits to tick values; this stub instead
            // pads the data range by a tenth of its span on each side, so data from 0 to 50 gives
            // a scale from -5 to 55.
            if (HasScale) return;
            if (double.IsInfinity(dataMin) || dataMin > dataMax) { dataMin = 0; dataMax = 1; }
            double span = dataMax - dataMin;
            if (span == 0) span = Math.Abs(dataMax) > 0 ? Math.Abs(dataMax) : 1;
            Min = dataMin - span * 0.1;
            Max = dataMax + span * 0.1;
        }

        /// <summary>Evenly spaced label values at a round step inside the scale.</summary>
        internal List<double> Ticks(int maxCount)
        {
            List<double> ticks = new List<double>();
            double span = Max - Min;
            if (!(span > 0) || maxCount < 1) return ticks;
            double raw = span / maxCount;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = mag;
            foreach (double f in new double[] { 1, 2, 5, 10 })
                if (mag * f >= raw) { step = mag * f; break; }
            for (double v = Math.Ceiling(Min / step) * step; v <= Max + step * 1e-9; v += step)
                ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
            return ticks;
        }
    }
}
