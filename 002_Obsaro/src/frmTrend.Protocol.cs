/*
 * Defines two ISerializable wrappers that store a list of log records, one holding DataSet items
 * and one holding LEAF items, under the key "LogDatas". Both use the serialization-constructor
 * pattern: GetObjectData writes the list, and the (SerializationInfo, StreamingContext)
 * constructor reads it back. With the default constructor the list stays null, and that null is
 * what gets serialized.
 */
using System;
using System.Windows.Forms;
using System.Shapes2D;
using System.Collections.Generic;
using Ionic.Zip;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using LogFile;
namespace Obsaro
{
    [Serializable]
    class SerializeGooseLog : ISerializable
    {
        private List<DataSet> m_LogList;

        // Default constructor
        public SerializeGooseLog()
        {
        }

        // Deserialization Constructor.
        public SerializeGooseLog(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one written in GetObjectData; if it is missing, GetValue
            // throws SerializationException.
            m_LogList = (List<DataSet>)info.GetValue("LogDatas", typeof(List<DataSet>));
        }

        // Serialization function.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LogDatas", m_LogList);
        }
    }

    [Serializable]
    class SerializeRuntimeLog : ISerializable
    {
        private List<LEAF> m_LogList;

        // Default constructor
        public SerializeRuntimeLog()
        {
        }

        // Deserialization Constructor.
        public SerializeRuntimeLog(SerializationInfo info, StreamingContext context)
        {
            // Uses the same "LogDatas" key as the goose log wrapper, so the two types differ only
            // in their element type.
            m_LogList = (List<LEAF>)info.GetValue("LogDatas", typeof(List<LEAF>));
        }

        // Serialization function.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LogDatas", m_LogList);
        }
    }
}
