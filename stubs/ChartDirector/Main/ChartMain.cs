// Stand-in for ChartDirector (ChartDirector chart library), the parts the main program's trend
// form uses: the symbol constants, chart time (seconds from 0001-01-01, as the library counts
// dates) and the "{value|...}" format of labels and legend texts.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ChartDirector
{
    public static partial class Chart
    {
        public const int NoSymbol = 0, SquareSymbol = 1, DiamondSymbol = 2, TriangleSymbol = 3, CircleSymbol = 7;

        /// <summary>A date as chart time: seconds from 0001-01-01.</summary>
        public static double CTime(DateTime t) { return t.Ticks / (double)TimeSpan.TicksPerSecond; }

        /// <summary>The date of a chart time.</summary>
        public static DateTime NTime(double t) { return new DateTime((long)(t * TimeSpan.TicksPerSecond)); }

        internal static double[] CTime(DateTime[] t)
        {
            double[] r = new double[t.Length];
            for (int i = 0; i < t.Length; i++) r[i] = CTime(t[i]);
            return r;
        }

        /// <summary>
        /// Fills each "{value}" or "{value|fmt}" of a template: a number after the bar gives the
        /// decimals ("{value|2}" → 12.35); letters give a date of the chart time, where hh, nn, ss
        /// are hours, minutes and seconds, yyyy, mm, dd year, month and day and each f a decimal
        /// of the second.
        /// </summary>
        public static string FormatValue(double v, string template)
        {
            if (template == null) return v.ToString(CultureInfo.InvariantCulture);
            return Regex.Replace(template, @"\{value(?:\|([^}]*))?\}", m =>
            {
                string f = m.Groups[1].Success ? m.Groups[1].Value : "";
                if (f == "") return v.ToString("0.######", CultureInfo.InvariantCulture);
                int decimals;
                if (int.TryParse(f, out decimals)) return v.ToString("F" + decimals, CultureInfo.InvariantCulture);
                if (Math.Abs(v) > 1e11 || v < 0) return v.ToString(CultureInfo.InvariantCulture);
                return DateFormat(NTime(v), f);
            });
        }

        private static string DateFormat(DateTime t, string f)
        {
            string net = Regex.Replace(f, "yyyy|mm|dd|hh|nn|ss|f+", m =>
            {
                switch (m.Value)
                {
                    case "yyyy": return "yyyy";
                    case "mm": return "MM";
                    case "dd": return "dd";
                    case "hh": return "HH";
                    case "nn": return "mm";
                    case "ss": return "ss";
                    default: return new string('f', Math.Min(7, m.Value.Length));
                }
            });
            return t.ToString(net, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Element-wise arithmetic on a copy of an array; result() gives the array.</summary>
    public class ArrayMath
    {
        private readonly double[] _a;

        public ArrayMath(double[] a) { _a = (double[])a.Clone(); }
        public ArrayMath(DateTime[] a) { _a = Chart.CTime(a); }

        public ArrayMath add(double v)
        {
            for (int i = 0; i < _a.Length; i++) if (_a[i] != Chart.NoValue) _a[i] += v;
            return this;
        }

        public ArrayMath mul(double v)
        {
            for (int i = 0; i < _a.Length; i++) if (_a[i] != Chart.NoValue) _a[i] *= v;
            return this;
        }

        public double[] result() { return _a; }
    }
}
