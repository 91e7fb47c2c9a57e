// Stand-in for the XYChart and Axis members the main program's trend form uses (ChartDirector
// chart library): title, legend, clipping, a second y axis, line, step-line and scatter layers
// made from the chart, date scales, label formats, text labels, tick density and axis widths.
using System;
using System.Collections.Generic;

namespace ChartDirector
{
    public partial class XYChart
    {
        private readonly Axis _yAxis2 = new Axis();
        internal TextBox TitleBox;
        internal int TitleAlignment;
        internal LegendBox Legend;
        internal bool Clipping;

        public void setClipping() { Clipping = true; }

        public TextBox addTitle(int alignment, string text, string font, double fontSize)
        {
            TitleAlignment = alignment;
            TitleBox = new TextBox { Text = text, Font = font, FontSize = fontSize };
            return TitleBox;
        }

        public LegendBox addLegend2(int x, int y, int noOfCols, string font, double fontSize)
        {
            Legend = new LegendBox { X = x, Y = y, Columns = noOfCols, Font = font, FontSize = fontSize };
            return Legend;
        }

        public Axis yAxis2() { return _yAxis2; }

        /// <summary>A value written with a "{value|...}" template.</summary>
        public string formatValue(double v, string format) { return Chart.FormatValue(v, format); }

        public StepLineLayer addStepLineLayer()
        {
            StepLineLayer l = new StepLineLayer();
            _layers.Add(l);
            return l;
        }

        public LineLayer addLineLayer2()
        {
            LineLayer l = new LineLayer();
            _layers.Add(l);
            return l;
        }

        public ScatterLayer addScatterLayer(double[] xData, double[] yData, string name, int symbol, int symbolSize, int fillColor)
        {
            ScatterLayer l = new ScatterLayer { Symbol = symbol, SymbolSize = symbolSize };
            l.setXData(xData);
            l.addDataSet(yData, fillColor, name);
            _layers.Add(l);
            return l;
        }
    }

    public partial class Axis
    {
        internal string LabelFormat;
        internal string[] TextLabels;
        internal int MajorTickSpacing, MinorTickSpacing, AxisWidth = 1;
        internal bool DateScale;

        public void setColors(int axisColor) { AxisColor = axisColor; }

        public void setTickDensity(int majorTickSpacing, int minorTickSpacing)
        {
            MajorTickSpacing = majorTickSpacing;
            MinorTickSpacing = minorTickSpacing;
        }

        public void setWidth(int width) { AxisWidth = width; }

        public TextBox setTitle(string text) { return setTitle(text, "Arial", 8); }

        /// <summary>A fixed scale between two dates, in chart time.</summary>
        public void setDateScale(DateTime lowerLimit, DateTime upperLimit)
        {
            setDateScale(Chart.CTime(lowerLimit), Chart.CTime(upperLimit));
        }

        public void setDateScale(double lowerLimit, double upperLimit)
        {
            setLinearScale(lowerLimit, upperLimit);
            DateScale = true;
        }

        public void setLabelFormat(string formatString) { LabelFormat = formatString; }

        /// <summary>Text labels at the positions 0, 1, 2 …, which become the scale.</summary>
        public TextBox setLabels(string[] labels)
        {
            TextLabels = labels;
            setLinearScale(0, Math.Max(0, labels.Length - 1));
            return Labels;
        }

        public double getMaxValue() { return Max; }
    }
}
