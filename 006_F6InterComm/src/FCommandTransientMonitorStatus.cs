/*
 * Polls the transient run status. The request is just the command byte; the reply is a 26-byte
 * fixed part followed by a variable number of 6-byte source error records. ParseResponse copies
 * the fixed fields into properties, then clears SourceErrors and refills it from the trailing
 * records. The collection therefore holds only the errors from the most recent parse.
 */
namespace F6InterComm
{
    using System;


    public class FCommandTransientMonitorStatus : FCommand
    {
        readonly int F6xTransientMonitorStatusResponseSize = 26; // fixed part of the response before the source errors
        readonly int F6xSourceErrorSize = 6; // 5 character array plus one 2-byte unit variables

        private ObsaroColF6000Constants.F6xRunStatus _RunStatus;
        // guaranteed that there will be no more than 0x4FF4 samples taken.
        //  as a result, we can use an Int32 type here and avoid using unsigned.
        private int _SampleCount;
        private ulong _RunTimer;
        /// <summary>
        /// Both reserved fields are copied from the reply as they are.
        /// </summary>
        private short _Reserved0007;
        private short _Reserved0008;
        
        // variable length fields
        private SourceErrorCollection _SourceErrors;

        public ObsaroColF6000Constants.F6xRunStatus RunStatus
        {
            get { return _RunStatus; }
            set { _RunStatus = value; }
        }
        public int SampleCount
        {
            get { return _SampleCount; }
            set { _SampleCount = value; }
        }
        [CLSCompliant(false)]
        public ulong RunTimer
        {
            get { return _RunTimer; }
            set { _RunTimer = value; }
        }
        public short Reserved0007
        {
            get { return _Reserved0007; }
            set { _Reserved0007 = value; }
        }
        public short Reserved0008
        {
            get { return _Reserved0008; }
            set { _Reserved0008 = value; }
        }
        /// <summary>
        /// Counts the entries kept by the last parse, not a raw field read from the reply.
        /// </summary>
        public int NumberSourceErrors
        {
            get { return _SourceErrors.Count; }
        }


        public SourceErrorCollection SourceErrors
        {
            get { return _SourceErrors; }
        }

        public SourceError GetSourceError(int index)
        {
            return _SourceErrors[index];
        }


        public FCommandTransientMonitorStatus()
        {
            m_eCommand = F6xCommandNumber.F6xTransientMonitorStatus;
            // Created empty here so NumberSourceErrors works before any parse.
            _SourceErrors = new SourceErrorCollection();
        }

        #region FCommand overrides

        protected override byte[] BuildCommand()
        {
            F6xTransientMonitorStatusCommand command;

            command.Command = (byte)m_eCommand;


            // The request holds only the command number.
            return CreateCommandPart(command);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientMonitorStatusResponse response = 
                (F6xTransientMonitorStatusResponse)CreateCommandResponse(responseData, typeof(F6xTransientMonitorStatusResponse));
            m_iError = response.Error;
            
            RunStatus = (ObsaroColF6000Constants.F6xRunStatus)response.RunStatus;
            SampleCount = response.SampleCount;
            RunTimer = response.RunTimer;
            Reserved0007 = response.Reserved0007;
            Reserved0008 = response.Reserved0008;
            // A signed 16-bit count. Zero or a negative value skips the loop and leaves the
            // collection empty.
            Int16 numberSourceErrors = response.NumberSourceErrors;

            // Cleared before filling, so results from an earlier parse never mix with the current
            // ones.
            _SourceErrors.Clear();
            if (numberSourceErrors > 0)
            {
                // One scratch buffer serves every record; each copy overwrites all six bytes
                // before extraction.
                byte[] oneSourceError = new byte[F6xSourceErrorSize];

                for (int sourceCount = 0; sourceCount < numberSourceErrors; sourceCount++)
                {
                    // copy the individual source errors located after the current command response data
                    Array.Copy(responseData, F6xTransientMonitorStatusResponseSize + (F6xSourceErrorSize * sourceCount), oneSourceError, 0, F6xSourceErrorSize);
                    // create a new source error structure and load from data
                    SourceError sourceError = new SourceError();
                    F6xSourceError sourceErrorResponse = new F6xSourceError();
                    // The freshly constructed struct only supplies the type; the record is rebuilt
                    // from the copied bytes.
                    sourceErrorResponse = (F6xSourceError)RawDataManagement.ExtractStructure(oneSourceError, sourceErrorResponse.GetType());
                    // copy response data and store source error
                    sourceError.SourceLabel = RawDataManagement.ByteArrayToString(sourceErrorResponse.SourceLabel);
                    sourceError.SourceErrorsMask = sourceErrorResponse.SourceErrorsMask;
                    _SourceErrors.Add(sourceError);
                }
            }
        }

        #endregion

    }
}
