/*
 * Pairs a chart name with a height; both are set by the constructor and stay writable.
 */
namespace Comtrade.ClassFiles
{
    public class ChartHelper
    {
        public string Chart { get; set; }
        public int Height { get; set; }

        public ChartHelper(string chart, int height)
        {
            Chart = chart;
            Height = height;
        }
    }
}
