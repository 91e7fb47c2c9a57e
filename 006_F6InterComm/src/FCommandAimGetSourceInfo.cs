/*
 * Requests the source table and turns the reply into SourceConfiguration entries. BuildCommand
 * sends only the command number. ParseResponse reads the error code from the fixed header, then
 * cuts F6xMaximumSources consecutive 10-byte records after the 2-byte header. It unpacks each
 * record with RawDataManagement.ExtractStructure and appends its label, range and AC/DC type to
 * SourceConfigurations.
 */
using System;
using System.Collections.Generic;

namespace F6InterComm
{
	/// <summary>
	/// Retrieves the source information from the instrument.
	/// </summary>
    public class FCommandAimGetSourceInfo : FCommand
	{
        private readonly int F6xGetSourceInfoResponseSize = 2;
        /// <summary>
        /// Record i starts at 2 + 10*i; for example, the fourth source (i = 3) occupies bytes 32 to
        /// 41.
        /// </summary>
        private readonly int F6xSourceInfoSize = 10;
        private SourceConfigurationCollection _SourceConfigurations = new SourceConfigurationCollection();
        public SourceConfigurationCollection SourceConfigurations
        {
            get { return _SourceConfigurations; }
            // Keeps the same collection instance: it is cleared, then filled with the elements of
            // value, and a null value leaves it empty.
            set { _SourceConfigurations.Clear();
            if (value != null) _SourceConfigurations.AddRange(value); }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public FCommandAimGetSourceInfo() : base()
		{
			m_eCommand = F6xCommandNumber.F6xAimGetSourceInfo;
		}


		protected override byte[] BuildCommand()
		{
			F6xAimGetSourceInfoCommand command;
	
			command.Command = (byte)m_eCommand;

			return CreateCommandPart(command);
		}


        protected override void ParseResponse(byte[] responseData)
        {
            F6xAimGetSourceInfoResponse aimGetSourceInfoResponse = (F6xAimGetSourceInfoResponse)
                CreateCommandResponse(responseData, typeof(F6xAimGetSourceInfoResponse));

            // Check if there are no errors
            m_iError = aimGetSourceInfoResponse.Error;

            // try to parse the additional response
            byte[] sourceInfoByteArray = new byte[F6xSourceInfoSize];

            // Every slot up to the maximum is read, so responseData needs at least 2 +
            // 10*F6xMaximumSources bytes or Array.Copy throws.
            for (int i = 0; i < ObsaroColF6000Constants.F6xMaximumSources; i++)
            {
                // fill the SourceInfoByteArray for the current source with the data in responseData
                Array.Copy(responseData,
                    F6xGetSourceInfoResponseSize + F6xSourceInfoSize * i,
                    sourceInfoByteArray, 0, F6xSourceInfoSize);
                // create a SourceConfiguration and fill it from the SourceInfoByteArray    
                SourceConfiguration source = new SourceConfiguration();
                // This instance only supplies the target type for ExtractStructure and is replaced
                // by its result.
                F6xSourceInformation sourceInformationStructure = new F6xSourceInformation();
                sourceInformationStructure = (F6xSourceInformation)
                    (RawDataManagement.ExtractStructure(sourceInfoByteArray, sourceInformationStructure.GetType()));
                source.SourceLabel = RawDataManagement.ByteArrayToString(sourceInformationStructure.Name);
                source.SourceRange = sourceInformationStructure.Range;
                // The raw ACDC field is cast straight to the enum, with no range check.
                source.ACOrDCSource = (ObsaroColF6000Constants.F6xRangeACOrDC)sourceInformationStructure.ACDC;
                SourceConfigurations.Add(source);
            }
        }
    }
}
