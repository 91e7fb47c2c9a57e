/*
 * Holds a horizontal segment in pixel coordinates: start x, end x and a single y, all set by the
 * constructor.
 */
using System.Drawing;

namespace Comtrade.ClassFiles
{
    public class LossPcktLine
    {
        public int xStartCoor { get; set; }
        public int xEndCoor { get; set; }
        public int yCoor { get; set; }

        public LossPcktLine(int xval1, int xval2, int yval)
        {
            xStartCoor = xval1;
            xEndCoor = xval2;
            yCoor = yval;
        }

        public void Draw(Graphics g)
        {
        }
    }
}
