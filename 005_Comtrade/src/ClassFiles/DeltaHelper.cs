/*
 * Holds a name and two marker strings, set by the constructor and writable afterwards through
 * public properties.
 */
namespace Comtrade.ClassFiles
{
    public class DeltaHelper
    {
        public string Name { get; set; }
        public string Marker1 { get; set; }
        public string Marker2 { get; set; }

        public DeltaHelper(string name, string mark1, string mark2)
        {
            Name = name;
            Marker1 = mark1;
            Marker2 = mark2;
        }
    }
}
