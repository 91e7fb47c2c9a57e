/*
 * Requests an identifier string from the device. The constructor fixes the command number, and
 * BuildCommand packs only that number into the request structure. ParseResponse unpacks the reply,
 * keeps its error code and converts the returned bytes into MarketingIdentifier.
 */
namespace F6InterComm
{
	public class FCommandGetMarketingIdentifier : FCommand
	{
		private string _MarketingIdentifier;

		public string MarketingIdentifier
		{
			get {return _MarketingIdentifier;}
			set {_MarketingIdentifier = value;}
		}

		public FCommandGetMarketingIdentifier()
		{
			m_eCommand = F6xCommandNumber.F6xGetMarketingIdentifier;
		}
		
		protected override byte[] BuildCommand()
		{
			F6xGetMarketingIdentifierCommand oCommand;
			
			oCommand.Command = (byte)m_eCommand;
			
			return CreateCommandPart(oCommand);
		}

		protected override void ParseResponse(byte[] responseData) 
		{	
			F6xGetMarketingIdentifierResponse oReturnedStructure = 
				(F6xGetMarketingIdentifierResponse)(CreateCommandResponse(responseData, 
				typeof(F6xGetMarketingIdentifierResponse)));

			m_iError = oReturnedStructure.Error;
			MarketingIdentifier = RawDataManagement.ByteArrayToString(oReturnedStructure.MarketingIdentifier);
		}
	}
}
