/*
 * Holds a DataSet, a LEAF object and a name string together as one object with no behaviour of its
 * own.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using F6InterComm;

namespace Obsaro
{
    public class RptLEAFStruct
    {
        public string dtSetName { get; set; }
        public LEAF rptLEAF { get; set; }
        public DataSet rptDataset { get; set; }

    }

}
