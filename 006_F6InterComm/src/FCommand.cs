/*
 * Base of the instrument commands: a subclass builds the request bytes and parses the reply, and
 * Execute runs the exchange on a channel. Request parts are logged, endian-flipped and serialized
 * to raw bytes; replies go the other way, deserialized and then flipped. The channel is locked for
 * write, read and parse, so two commands sharing a channel cannot interleave request and reply.
 */
namespace F6InterComm
{
    using System;
    using System.Reflection;

    using log4net;


    public abstract class FCommand
    {
        protected F6xCommandNumber m_eCommand;
        /// <summary>
        /// Error byte from the last parsed reply; SystemError tests one flag bit of it.
        /// </summary>
        protected byte m_iError;
        private FChannel m_Channel = null;

        protected abstract byte[] BuildCommand();
        protected abstract void ParseResponse(byte[] response);

        public byte Error
        {
            get
            {
                return m_iError;
            }
        }

        public FChannel Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                m_Channel = value;
            }
        }

        public bool SystemError
        {
            get
            {
                return (m_iError & ObsaroColF6000Constants.SystemError) != 0;            
            }
        }


        /// <summary>
        /// Returns a zero-filled buffer of the fixed source-name length. A name is copied up to
        /// that length and cut off beyond it; a null or empty name leaves the buffer untouched.
        /// </summary>
        protected byte[] CopySourceName(string sourceName)
        {
            byte[] rcArray = new byte[ObsaroColF6000Constants.F6xSourceNameLength];
            if (sourceName != null && sourceName.Length > 0)
            {
                byte[] stringBytes = RawDataManagement.StringToByteArray(sourceName);
                int copySize = rcArray.Length;
                if ( sourceName.Length < copySize)
                {
                    copySize = sourceName.Length;
                }
                Array.Copy(stringBytes, rcArray, copySize);
            }
            return rcArray;
        }

        /// <summary>
        /// Fields are logged before the flip, so the log shows host-order values. The flipped
        /// result is what gets serialized.
        /// </summary>
        protected byte[] CreateCommandPart(Object command)
        {
            // 
            // First print out the data to be serialized
            // 
            RawDataManagement.LogFields(command);
            // 
            // create the actually command
            // 
            command = RawDataManagement.EndianFlip(command);
            return RawDataManagement.RawSerialize(command);
        }

        /// <summary>
        /// Any failure, including the two checks thrown below, is caught and becomes a null return
        /// instead of an exception.
        /// </summary>
        protected object CreateCommandResponse(byte[] responseMessage, Type oResponseType)
        {
            try
            {
                ILog log = LogManager.GetLogger(
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

                if (responseMessage == null)
                {
                    string sError = "Error" ;
                    NullReferenceException err = new NullReferenceException(sError);
                    log.Error(err.ToString());
                    throw err;
                } // Invalid response message

                // Replies shorter than two bytes are rejected before deserializing.
                if (responseMessage.Length < 2)
                {
                    string sError = "Error" ;
                    ArgumentException err = new ArgumentException(sError);
                    log.Error(err.ToString());
                    throw err;
                } // Invalid length

                // reconstruct the response
                object response = RawDataManagement.RawDeserialize(responseMessage, oResponseType);
                // do preliminary endianess reorg.
                response = RawDataManagement.EndianFlip(response);
                // write out the decoded response
                log.Info("Error");
                RawDataManagement.LogFields(response);
                return response;
            }
            catch (Exception)
            {
                return null;
            }

        }

        public void Execute(FChannel channel)
        {
            ILog log = LogManager.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

            log.Info("Error");

            // Built before the lock is taken, so building never holds the channel.
            byte[] cmdBytes = BuildCommand();
            byte[] responseBytes;
            // Holding the lock across write, read and parse keeps each reply paired with its own
            // request on a shared channel.
            lock (channel)
            {
                // do the actual command and response
                channel.Write(cmdBytes);
                responseBytes = channel.Read();
                ParseResponse(responseBytes);
            }
        }

    }
}
