namespace Comtrade.ClassFiles
{
    /// <summary>
    /// Collects marker names into one "|"-separated text, for example "M1|M2", used as the phasor
    /// window's header and name.
    /// </summary>
    public class MarkerNameCollector
    {
        public string newMarkers = "";

        public void AddMarkerName(Marker marker)
        {
            newMarkers += newMarkers.Length == 0 ? marker.Name : "|" + marker.Name;
        }
    }
}
