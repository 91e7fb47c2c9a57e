// The DO/DA tree and dataset leaves that frmSubstation reads from the IED tree XML files to fill
// in SCL details, and the multicast groups of frmDestIPAddress; written from those callers.
using System.Collections.Generic;

namespace Obsaro
{
    /// <summary>
    /// A DO of the IED tree file with its inner DOs and its DAs.
    /// </summary>
    public class XMLDO
    {
        public string IEDName;
        public string LDName;
        public string DOName;
        public string DOTag;
        public string LeafName;
        public List<XMLDO> DOLst;
        public List<XMLDA> DALst;
    }

    /// <summary>
    /// A DA of the IED tree file.
    /// </summary>
    public class XMLDA
    {
        public string IEDName;
        public string LDName;
        public string DAName;
        public string DATag;
        public string LeafName;
    }

    /// <summary>
    /// A dataset leaf and the DO or DA of the tree file it names.
    /// </summary>
    public class LEAFStruct
    {
        public string leafName;
        public string leafTag;
        public int leafIndex;
        public XMLDO doStrct;
        public XMLDA daStrct;
    }

    public class DATASETStruct
    {
        public string iedName;
        public string ldName;
        public string dtSetName;
        public List<LEAFStruct> leafLst;
    }

    public class DO_DAStruct
    {
        public List<XMLDO> doLst;
        public List<XMLDA> daLst;
    }

    public class DataStruct
    {
        public List<DATASETStruct> dtSetLst;
    }

    /// <summary>
    /// A multicast group address and the source IPs of the IEDs that publish to it.
    /// </summary>
    public class multicastSet
    {
        public string strIEDName;
        public string strMultiCastIP;
        public List<string> srcIPLst;
    }
}
