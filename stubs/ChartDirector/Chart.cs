// Stand-in for ChartDirector.Chart (ChartDirector chart library): the colour and alignment
// constants and the static helpers the code calls. Colours are 0xAARRGGBB ints where an alpha byte
// of 0 is opaque and 0xFF is transparent.
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    public static partial class Chart
    {
        public const double NoValue = 1.7e308;
        public const int Transparent = unchecked((int)0xff000000);
        public const int TextColor = unchecked((int)0xffff0002);
        public const int LineColor = unchecked((int)0xffff0001);
        public const int DashLine = 0x0505;

        public const int TopLeft = 7, Top = 8, TopRight = 9, Left = 4, Center = 5, Right = 6, BottomLeft = 1, Bottom = 2, BottomRight = 3;

        private static readonly List<KeyValuePair<int, int>> s_dashColors = new List<KeyValuePair<int, int>>();

        public static string LicenseCode { get; private set; }

        public static void setLicenseCode(string licCode) { LicenseCode = licCode; }

        /// <summary>A .NET colour as a chart colour.</summary>
        public static int CColor(Color c)
        {
            return ((255 - c.A) << 24) | (c.R << 16) | (c.G << 8) | c.B;
        }

        internal static int DashColor(int color, int pattern)
        {
            lock (s_dashColors)
            {
                s_dashColors.Add(new KeyValuePair<int, int>(color, pattern));
                return unchecked((int)0xfe000000) | (s_dashColors.Count - 1);
            }
        }

        internal static bool IsDash(int color) { return (color & unchecked((int)0xff000000)) == unchecked((int)0xfe000000); }

        /// <summary>The drawing colour of a chart colour.</summary>
        internal static Color ToColor(int color)
        {
            if (color == TextColor || color == LineColor) return Color.Black;
            if (color == -1) return Color.Empty;
            if (IsDash(color))
            {
                lock (s_dashColors) { color = s_dashColors[color & 0xffffff].Key; }
            }
            int alpha = 255 - ((color >> 24) & 0xff);
            return Color.FromArgb(alpha, (color >> 16) & 0xff, (color >> 8) & 0xff, color & 0xff);
        }

        internal static Pen ToPen(int color, float width)
        {
            Pen p = new Pen(ToColor(color), width);
            if (IsDash(color)) p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            return p;
        }

        internal static bool IsVisible(int color) { return color != -1 && ToColor(color).A != 0; }
    }
}
