using System;

namespace F6InterComm
{
    /// <summary>
    /// The instrument reported a system error in a reply.
    /// </summary>
    public sealed class SystemErrorException : Exception
    {
        public SystemErrorException()
        {
        }

        public SystemErrorException(string message)
            : base(message)
        {
        }
    }
}
