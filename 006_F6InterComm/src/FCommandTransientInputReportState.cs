/*
 * Describes one transient test input report state to the device: a start sample and sample count,
 * the next, transition and sense-check state numbers, a loop count, and a transition label,
 * contact and mode. Callers fill the properties, BuildCommand copies them into the command struct,
 * and ParseResponse reads back the error code and a response error flag.
 */
namespace F6InterComm
{
	/// <summary>
	/// Description: Command that contains values associated with Transient Test
	///  Input Report States state.
	/// </summary>
	public class FCommandTransientInputReportState : FCommand
	{
		int			_StartSample;
		uint		_NumberOfSamples;
		short		_NextState;
		short		_TransitionState;
		short		_SenseCheckState;
		uint		_LoopCount;
		/// <summary>
		/// Held as a string here; BuildCommand converts it with CopySourceName before it goes into
		/// the struct.
		/// </summary>
		string		_TransitionLabel;
		ushort		_TransitionContact;
		ushort		_TransitionMode;
		bool		_ResponseError;
		
		public int StartSample
		{
			get
			{
			return _StartSample;
			}
			set
			{
				_StartSample = value;
			}
		}
		
		public uint NumberOfSamples
		{
			get
			{
			return _NumberOfSamples;
			}
			set
			{
				_NumberOfSamples = value;
			}
		}
		
		public short NextState
		{
			get
			{
			return _NextState;
			}
			set
			{
				_NextState = value;
			}
		}
		
		public short TransitionState
		{
			get
			{
			return _TransitionState;
			}
			set
			{
				_TransitionState = value;
			}
		}
		
		public short SenseCheckState
		{
			get
			{
			return _SenseCheckState;
			}
			set
			{
				_SenseCheckState = value;
			}
		}
		
		public uint LoopCount
		{
			get
			{
			return _LoopCount;
			}
			set
			{
				_LoopCount = value;
			}
		}
		
		public string TransitionLabel
		{
			get
			{
			return _TransitionLabel;
			}
			set
			{
				_TransitionLabel = value;
			}
		}
		
		public ushort TransitionContact
		{
			get
			{
			return _TransitionContact;
			}
			set
			{
				_TransitionContact = value;
			}
		}
		public ushort  TransitionMode
		{
			get  
			{
				return _TransitionMode;
			}
			set
			{
				_TransitionMode = value;
			}
		}

		public bool ResponseError
		{
			get
			{
			return _ResponseError;
			}
			set
			{
			_ResponseError = value;
			}
		}


		public FCommandTransientInputReportState():base()
		{
			// BuildCommand writes this number into the command struct.
			m_eCommand = F6xCommandNumber.F6xTransientInputReportState;
		}

		/// <summary>
		/// Each property is copied to the struct field of the same name, so numeric properties that
		/// were never set go out as zero.
		/// </summary>
		protected override byte[] BuildCommand()
		{
			F6xTransientInputReportStateCommand cmd;

			cmd.Command = (byte)m_eCommand;
			cmd.StartSample = StartSample;
			cmd.NumberOfSamples = NumberOfSamples;
			cmd.NextState = NextState;
			cmd.TransitionState = TransitionState;
			cmd.SenseCheckState = SenseCheckState;
			cmd.LoopCount = LoopCount;
			cmd.TransitionLabel = CopySourceName (TransitionLabel);
			cmd.TransitionContact = TransitionContact;
			cmd.TransitionMode = TransitionMode;
			// The reverse transition and not-sense-check states have no matching properties here,
			// so both are always sent as the unused-state number.
			cmd.ReverseTransitionState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
			cmd.NotSenseCheckState = (short) ObsaroColF6000Constants.F6xStateNumberUnusedState;
      
			return CreateCommandPart (cmd);
		}

		protected override void ParseResponse(byte[] responseData)
		{
			F6xTransientInputReportStateResponse response = (F6xTransientInputReportStateResponse)
				CreateCommandResponse (responseData,typeof(F6xTransientInputReportStateResponse));
			m_iError = response.Error;
			// Only a response code of exactly 1 sets ResponseError; a 0, 2 or any other value
			// leaves it false.
			ResponseError = (response.ResponseError == 1);
		}

	}
}
