/*
 * Reports a serial timeout that can carry a port name, which Message adds on its own line after
 * the base message.
 */
using System;

namespace F6InterComm
{
    public sealed class SerialTimeOutException : Exception
    {
        /// <summary>
        /// Only the constructors taking a port set this; otherwise it stays null.
        /// </summary>
        private string _Port;

        public SerialTimeOutException()
        {
        }

        public SerialTimeOutException(string message)
            : base(message)
        {
        }

        public SerialTimeOutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public string Port { get { return _Port; } }
        public override string Message
        {
            get
            {
                string result = base.Message;
                // With port "COM3", Message ends with a new line and "Port: COM3"; with no port,
                // the base message is unchanged.
                if (_Port != null)
                {
                    result += Environment.NewLine + "Port: " + _Port;
                }
                return result;
            }
        }

        public SerialTimeOutException(string message, string port)
            : this(message)
        {
            _Port = port;
        }

        public SerialTimeOutException(string message, string port, Exception innerException)
            : this(message, innerException)
        {
            _Port = port;
        }
    }
}
