// Serializer: reads the object stored as text in an SCL file's IEDData Private (SCLParser) and
// is made by GSXFileCreator when it writes that Private; written from those callers. The text is
// the Base64 of a BinaryFormatter stream.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obsaro
{
    public class Serializer
    {
        private GlobalVariables m_GlobalVars;

        public Serializer(GlobalVariables globalVars)
        {
            m_GlobalVars = globalVars;
        }

        /// <summary>
        /// Gives the object held in Data, or null when Data holds none.
        /// </summary>
        public void GetDeSerailizedDataAsObject(string Data, out Object obj)
        {
            obj = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(Data.Trim())))
                {
                    obj = new BinaryFormatter { Binder = new BindChanger() }.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
