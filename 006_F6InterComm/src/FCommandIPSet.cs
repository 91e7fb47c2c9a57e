/*
 * Sends a new IP address and subnet mask to the instrument and records the error code from its
 * reply.
 */
using System.Net;

namespace F6InterComm
{
	public class FCommandIPSet : F6InterComm.FCommand
	{
		// Class variables
		private IPAddress _InstrumentIPAddress;
		private IPAddress _InstrumentSubnetMask;

		public IPAddress IPAddress
		{
			get {return _InstrumentIPAddress;}
			set {_InstrumentIPAddress = value;}
		}
		public IPAddress SubnetMask
		{
			get {return _InstrumentSubnetMask;}
			set {_InstrumentSubnetMask = value;}
		}

		public FCommandIPSet()
		{
			m_eCommand = F6xCommandNumber.F6xIPSet;
		}

		protected override byte[] BuildCommand()
		{
			F6xIPSet command;
			command.Command = (byte)m_eCommand;
			// Both IPAddress and SubnetMask must be set before the command is built, because a
			// null value makes the GetAddressBytes call throw NullReferenceException. An IPv4
			// address yields 4 bytes and an IPv6 address 16.
			command.IpAddress = IPAddress.GetAddressBytes();
			command.SubnetMask = SubnetMask.GetAddressBytes();

			return CreateCommandPart(command);
		}

		// Parse IP Set response
		protected override void ParseResponse(byte[] responseData)
		{
			F6xIPSetResponse response = (F6xIPSetResponse)CreateCommandResponse(responseData, typeof(F6xIPSetResponse));

			m_iError = response.Error;
		}
	}
}
