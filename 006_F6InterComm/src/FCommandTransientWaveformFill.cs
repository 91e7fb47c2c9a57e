/*
 * Builds a request that carries a block of 16-bit waveform samples after a fixed header holding
 * the sample count and the starting sample number. ParseResponse stores the reply's general error
 * in m_iError and maps its ResponseError through ConvertToTransientReponseError into a
 * transient-specific error code.
 */
namespace F6InterComm
{
    using System;

    public class FCommandTransientWaveformFill : FCommand
    {
        private ObsaroColF6000Constants.F6xTransientResponseError _TransientResponseError;
        private long _NumberOfValues;
        private long _StartSampleNumber;
        /// <summary>
        /// Internal, so code in the same assembly can assign samples directly. It must hold at
        /// least NumberOfValues entries when BuildCommand runs.
        /// </summary>
        internal short[] _Samples;

        public FCommandTransientWaveformFill()
        {
            base.m_eCommand = F6xCommandNumber.F6xTransientWaveformFill;
        }

        protected override byte[] BuildCommand()
        {
            F6xTransientWaveformFillCommand command;
            command.Command = (byte)base.m_eCommand;
            // Both counts are narrowed from long to uint, so in the default unchecked context a
            // value outside the uint range wraps.
            command.NumberOfValues = (uint)this._NumberOfValues;
            command.StartSampleNumber = (uint)this._StartSampleNumber;
            byte[] buffer = base.CreateCommandPart(command);
            // Each sample takes two bytes after the header, so 100 values add 200 bytes; with
            // NumberOfValues of 0 only the header is sent.
            byte[] dst = new byte[buffer.Length + ((int)(2L * this._NumberOfValues))];
            Array.Copy(buffer, 0, dst, 0, buffer.Length);
            for (int i = 0; i < this._NumberOfValues; i++)
            {
                // Samples are written high byte first: 0x1234 becomes 0x12, 0x34, and -2 becomes
                // 0xFF, 0xFE.
                byte lowByte = (byte)(this._Samples[i] & 0xff);
                byte highByte = (byte)((this._Samples[i] >> 8) & 0xff);
                dst[buffer.Length + (2 * i)] = highByte;
                dst[(buffer.Length + (2 * i)) + 1] = lowByte;
            }
            return dst;
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientWaveformFillResponse response = (F6xTransientWaveformFillResponse)base.CreateCommandResponse(responseData, typeof(F6xTransientWaveformFillResponse));
            base.m_iError = response.Error;
            this.TransientResponseError = ObsaroColF6000Constants.ConvertToTransientReponseError(response.ResponseError);
        }

        public ObsaroColF6000Constants.F6xTransientResponseError TransientResponseError
        {
            get
            {
                return this._TransientResponseError;
            }
            set
            {
                this._TransientResponseError = value;
            }
        }

        public long NumberOfValues
        {
            get
            {
                return this._NumberOfValues;
            }
            set
            {
                this._NumberOfValues = value;
            }
        }

        public long StartSampleNumber
        {
            get
            {
                return this._StartSampleNumber;
            }
            set
            {
                this._StartSampleNumber = value;
            }
        }

        public short[] Samples
        {
            get
            {
                return this._Samples;
            }
            set
            {
                this._Samples = value;
            }
        }
    }
}
