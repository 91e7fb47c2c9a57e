// DatasetItem, moved here from Evtavan/IEDDetails.cs (out of the build).
namespace Obsaro
{
    public class DatasetItem
    {
        public DatasetItem() { }
    }
}
