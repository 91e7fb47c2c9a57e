/*
 * Two classes let a log list go through .NET ISerializable serialization: GetObjectData stores the
 * list under the key "LogDatas", and the constructor taking SerializationInfo reads it back under
 * that key, so both sides must keep the same name and element type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obsaro
{
    /// <summary>
    /// Contenedor serializable del registro de mensajes GOOSE
    /// </summary>
    [System.Serializable]
    internal class SerializeGooseLog : ISerializable
    {
        private List<DataSet> m_LogList;

        public SerializeGooseLog()
        {
        }

        public SerializeGooseLog(SerializationInfo info, StreamingContext context)
        {
            // A key absent from the stream makes GetValue throw, so renaming it breaks reading of
            // earlier saved logs.
            m_LogList = (List<DataSet>)info.GetValue("LogDatas", typeof(List<DataSet>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LogDatas", m_LogList);
        }
    }

    /// <summary>
    /// Contenedor serializable del registro de señales en ejecución
    /// </summary>
    [System.Serializable]
    internal class SerializeRuntimeLog : ISerializable
    {
        private List<LEAF> m_LogList;

        public SerializeRuntimeLog()
        {
        }

        public SerializeRuntimeLog(SerializationInfo info, StreamingContext context)
        {
            // Uses the same key as the GOOSE log; only the requested list type tells the two
            // formats apart.
            m_LogList = (List<LEAF>)info.GetValue("LogDatas", typeof(List<LEAF>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LogDatas", m_LogList);
        }
    }
}
