/*
 * Plain capability holders: boolean flags for one source configuration, and the convertible and
 * non-convertible pins still available overall.
 */
using System.Xml.Serialization;

namespace F6InterComm
{
    public class SourceConfigCap
    {
        public bool CanUse;
        public bool CanAddVoltage;
        public bool CanAddCurrent;
        public bool CanGrow;
        public bool CanMerge;
        public bool CanUncombine;
        public bool CanRemove;
    };

    public class OverallConfigCap
    {
        public int[] AvailableConvertiblePins;
        public int[] AvailableNonConvertiblePins;
    };
}
