using System;

namespace F6InterComm
{
    /// <summary>
    /// A reply from the instrument could not be understood.
    /// </summary>
    public sealed class InvalidResponseException : Exception
    {
        public InvalidResponseException()
        {
        }

        public InvalidResponseException(string message)
            : base(message)
        {
        }
    }
}
