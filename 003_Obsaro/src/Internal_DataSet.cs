/*
 * Carries one received data set: source MAC, arrival time, name, type, control reference and
 * sequence number as strings, plus the data set payload itself stored untyped as object.
 */
using System.Runtime.Serialization;

namespace Obsaro
{
    public class Internal_DataSet
    {
        [OptionalField()]
        private string _SourceMAC;

        public string SourceMAC
        {
            get { return _SourceMAC; }
            set { _SourceMAC = value; }
        }

        public Internal_DataSet()
        {
        }
        public string ArrivalTime
        {
            get;
            set;
        }
        public string DataSetName
        {
            get;
            set;
        }
        public string DataType
        {
            get;
            set;
        }
        public object DataSet
        {
            get;
            set;
        }
        public string ControlRef
        {
            get;
            set;
        }
        public string SeqNumber
        {
            get;
            set;
        }

    }
}
