/*
 * Holds five public string fields as a plain serializable record, with no behavior of its own.
 */
using System;

using System.Xml.Serialization;

namespace Obsaro
{
    [Serializable]
    public class displayTextConfig
    {
        public String ctrlBlkRef;
        public String DatsetRef;
        public String ApplicationID;
        public String dtSetIndex;
        public String defaultLabel;
    }
}
