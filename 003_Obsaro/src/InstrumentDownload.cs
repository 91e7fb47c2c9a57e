// Stand-in for the download part of the maker's instrument component ("instrument.dll"), which
// sends a data set's GOOSE/SV configuration and its GN and GP items to the IEC 61850 option of the
// F6 test set. Its wire protocol is not in the repo, so nothing is sent: each member answers that
// the download did not succeed, and F6DownloadHelper reports it as it does a refused download.
// The connect, mode and close part of InstrumentHelper is in F6InterComm.
using F6InterComm;

namespace Obsaro
{
    static class InstrumentDownload
    {
        public static bool SendDataSetInfo(this InstrumentHelper helper, DataSet dataSet, bool allowAnySourceIP)
        {
            return false;
        }

        public static bool InstrumentSetInput(this InstrumentHelper helper, DataSet dataSet, GNConfigItem item, string destination, int isGoose, DA[] itemDAs, DO parentDO, int itemIndex, bool allowAnySourceIP)
        {
            return false;
        }

        public static bool SendDataSetItemOpInfo(this InstrumentHelper helper, DataSet dataSet, GPConfigItem item, DA[] itemDAs, DO parentDO, int itemIndex, bool allowAnySourceIP)
        {
            return false;
        }
    }
}
