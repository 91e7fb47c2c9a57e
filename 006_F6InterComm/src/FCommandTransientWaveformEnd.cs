/*
 * Ends a transient waveform transfer. The request carries a checksum and the number one past the
 * last sample sent, both set by the caller before Execute. The reply's error code is converted
 * into the transient response error enumeration.
 */
namespace F6InterComm
{
    using System;


    public class FCommandTransientWaveformEnd : FCommand
    {
        private ObsaroColF6000Constants.F6xTransientResponseError _ResponseError;

        [CLSCompliant(false)]
        private uint _CheckSum;
        
        [CLSCompliant(false)]
        private uint _LastSampleNumberPlusOne;


        public ObsaroColF6000Constants.F6xTransientResponseError ResponseError
        {
            get { return _ResponseError; }
            set { _ResponseError = value; }
        }
        [CLSCompliant(false)]
        public uint CheckSum
        {
            get { return _CheckSum; }
            set { _CheckSum = value; }
        }
        [CLSCompliant(false)]
        public uint LastSampleNumberPlusOne
        {
            get { return _LastSampleNumberPlusOne; }
            set { _LastSampleNumberPlusOne = value; }
        }


        public FCommandTransientWaveformEnd()
        {
            m_eCommand = F6xCommandNumber.F6xTransientWaveformEnd;
        }

        #region FCommand overrides

        protected override byte[] BuildCommand()
        {
            F6xTransientWaveformEndCommand command;

            command.Command = (byte)m_eCommand;
            // Both values are sent as the caller set them; nothing here computes them.
            command.CheckSum = CheckSum;
            command.LastSampleNumberPlusOne = LastSampleNumberPlusOne;

            return CreateCommandPart(command);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientWaveformEndResponse response = 
                (F6xTransientWaveformEndResponse)CreateCommandResponse(responseData, typeof(F6xTransientWaveformEndResponse));
            // Stored so SystemError works the same as for the other commands.
            m_iError = response.Error;
            
            ResponseError = ObsaroColF6000Constants.ConvertToTransientReponseError(response.ResponseError);
        }

        #endregion


    }
}
