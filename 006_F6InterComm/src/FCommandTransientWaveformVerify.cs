/*
 * Sends a verification request for a transient waveform and reads back the device's verdict. The
 * caller sets the count, waveform type, labels and checksum, then BuildCommand narrows them into
 * the fixed-width fields of the request structure. ParseResponse keeps the common error code and
 * also maps the reply's own response error into TransientResponseError.
 */
using System;

namespace F6InterComm
{
	public class FCommandTransientWaveformVerify : FCommand
	{
		private ObsaroColF6000Constants.F6xTransientResponseError _TransientResponseError;
		private long _TotalNumberOfValues;
		private ObsaroColF6000Constants.F6xTypeOfWaveform _TypeOfWaveform;
		private string _TestName;
		private string _SourceLabel;
		private long _Checksum;

		public ObsaroColF6000Constants.F6xTransientResponseError TransientResponseError
		{
			get {return _TransientResponseError;}
			set {_TransientResponseError = value;}
		}

		public long TotalNumberOfValues
		{
			get {return _TotalNumberOfValues;}
			set {_TotalNumberOfValues = value;}
		}

		public ObsaroColF6000Constants.F6xTypeOfWaveform TypeOfWaveform
		{
			get {return _TypeOfWaveform;}
			set {_TypeOfWaveform = value;}
		}

		public string TestName
		{
			get {return _TestName;}
			set {_TestName = value;}
		}

		public string SourceLabel
		{
			get {return _SourceLabel;}
			set {_SourceLabel = value;}
		}

		public long Checksum 
		{
			get {return _Checksum;}
			set {_Checksum = value;}
		}

		public FCommandTransientWaveformVerify()
		{
			m_eCommand = F6xCommandNumber.F6xTransientWaveformVerify;
		}
		
		protected override byte[] BuildCommand()
		{
			F6xTransientWaveformVerifyCommand oCommand;
			
			oCommand.Command = (byte)m_eCommand;
			// In the default unchecked context this cast wraps out-of-range longs, so -1 becomes
			// 4294967295; Checksum behaves the same way.
			oCommand.TotalNumberOfValues = (UInt32)(this.TotalNumberOfValues);
			oCommand.TypeOfWaveform = (UInt16)this.TypeOfWaveform;
			// Source label and test name are given fixed field widths of 4 and 64 bytes.
			oCommand.SourceLabel = RawDataManagement.StringCopyToByteArray(this.SourceLabel, 4);
			oCommand.TestName = RawDataManagement.StringCopyToByteArray(this.TestName, 64);
			oCommand.Checksum = (UInt32)this.Checksum;

			return CreateCommandPart(oCommand);
		}

		protected override void ParseResponse(byte[] responseData) 
		{	
			F6xTransientWaveformVerifyResponse oReturnedStructure = 
				(F6xTransientWaveformVerifyResponse)(CreateCommandResponse(responseData, 
				typeof(F6xTransientWaveformVerifyResponse)));

			m_iError = oReturnedStructure.Error;
			// Two separate error values are kept: the generic one in m_iError and the
			// transient-specific one here.
			TransientResponseError = ObsaroColF6000Constants.ConvertToTransientReponseError(oReturnedStructure.ResponseError);
		}
	}
}
