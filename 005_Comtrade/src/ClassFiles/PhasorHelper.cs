/*
 * Carries one signal's values and display details for phasor work. The constructor copies the
 * value list, so later edits to the caller's list do not show here, and leaves Index, Chart,
 * PhaseAngle and PhaseMagnitude at 0 for callers to fill.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Comtrade.ClassFiles
{
    public class PhasorHelper
    {
        public string SignalName { get; set; }
        public int Index { get; set; }
        public int Range { get; set; }
        public List<double> Values { get; set; }
        public Color SignalColor { get; set; }
        public double PhaseAngle { get; set; }
        public double PhaseMagnitude { get; set; }
        public string Phase { get; set; }
        public int Chart { get; set; }
        public int XIndex { get; set; }
        public int SamplingRate { get; set; }

        public PhasorHelper(string name, int range, Color sigClr, List<double> vals, string phase, int xInd, int samplingRate)
        {
            SignalName = name;
            Range = range;
            SignalColor = sigClr;
            Values = new List<double>(vals);
            Phase = phase;
            XIndex = xInd;
            SamplingRate = samplingRate;
        }
    }
}
