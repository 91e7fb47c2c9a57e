/*
 * Collects per-file chart settings: the file's path and name, plus lists of signal colours,
 * indices, chart groups, names and analog flags. The constructor starts every list empty, so
 * callers can add to them without null checks.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Comtrade.ClassFiles
{
    public class CustomChartProperties
    {
        public string FilePath;
        public string FileName;
        public List<Color> SignalColor;
        public List<int> SignalIndices;
        public List<string> ChartGroup;
        public List<string> SignalName;
        public List<bool> IsAnalog;

        public CustomChartProperties(string path, string fname)
        {
            FilePath = path;
            FileName = fname;
            SignalName = new List<string>();
            SignalColor = new List<Color>();
            SignalIndices = new List<int>();
            ChartGroup = new List<string>();
            IsAnalog = new List<bool>();
        }
    }
}
