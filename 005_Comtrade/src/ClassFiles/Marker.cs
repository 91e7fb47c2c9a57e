/*
 * Draws and hit-tests a named vertical marker line on a chart surface, and keeps its pixel
 * position, marked value and colour.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Comtrade.ClassFiles
{
    public class Marker
    {
        public String Name { get; set; }
        public int xCoor { get; set; }
        public int yTopCoor { get; set; }
        public int yBtmCoor { get; set; }
        public double Value { get; set; }
        public Color MarkerColor { get; set; }

        public Marker(String name, int xval, int yval1, int yval2, double val, Color mrkrClr)
        {
            Name = name;
            xCoor = xval;
            yTopCoor = yval1;
            yBtmCoor = yval2;
            Value = val;
            MarkerColor = mrkrClr;
        }

        public void Draw(Graphics g, bool isDigitalOnly)
        {
            try
            {
                Point pnt1 = new Point(xCoor + 2, yTopCoor);
                Point pnt2 = new Point(xCoor + 2, yBtmCoor - 2);

                // On digital-only charts the line moves down by 7 at the top and by 16 at the
                // bottom, and the label moves down by 5.
                if (isDigitalOnly)
                {
                    pnt1.Y += 7;
                    pnt2.Y += 16;
                }
                Font f = new Font("Tahoma", 7.5f, FontStyle.Bold);
                Pen markerFun = new Pen(MarkerColor);
                markerFun.Width = 2.0f;
                g.DrawLine(markerFun, pnt1, pnt2);
                markerFun.Width = 1.0f;
                if (Name != null)
                {
                    SolidBrush sb = new SolidBrush(MarkerColor);
                    float nameWidth = g.MeasureString(Name, f).Width;
                    float nameHeight = g.MeasureString(Name, f).Height;
                    // The label is centred horizontally on the line, and its box is drawn 1 pixel
                    // lower and slightly smaller than the measured text.
                    g.DrawString(Name, f, sb, pnt1.X - nameWidth / 2.0f + 1.0f, isDigitalOnly ? 12 : 7);
                    g.DrawRectangle(markerFun, pnt1.X - nameWidth / 2.0f + 1.0f, isDigitalOnly ? 13 : 8, nameWidth - 2.0f, nameHeight - 3);
                    sb.Dispose();
                }
                markerFun.Dispose();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public bool HitTest(Point point, bool isDigitalOnly)
        {
            // The hit box is 5 pixels wide around xCoor and starts 13 pixels above the top,
            // reaching 13 pixels further down on digital-only charts. Example: x 100, top 20,
            // bottom 120 gives (98, 7, 5, 113), which contains x 98 to 102 and y 7 to 119.
            Rectangle markerRect = new Rectangle(xCoor - 2, yTopCoor - 13, 5, Math.Abs(yBtmCoor - yTopCoor) + (isDigitalOnly ? 26 : 13));
            return markerRect.Contains(point);
        }
    }
}
