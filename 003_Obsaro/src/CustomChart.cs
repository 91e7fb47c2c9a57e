using System.Windows.Forms.DataVisualization.Charting;

namespace Obsaro
{
    /// <summary>
    /// Chart used by TrendControl for live values.
    /// </summary>
    public class CustomChart : Chart
    {
    }
}
