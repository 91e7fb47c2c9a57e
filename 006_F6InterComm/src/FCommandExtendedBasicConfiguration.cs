/*
 * Sends the extended basic configuration: source names, slave network settings, the slave source
 * bitmap and a protocol revision. BuildCommand packs all of these into one
 * F6xProtestExtendedBasicConfigurationCommand. Source names are set through SetSourceName, which
 * checks the index and the name length. ParseResponse maps the instrument's revision code to an
 * enum value and turns the terminals-changed and configuration-valid fields into booleans. SlaveIP
 * and SlaveSubnetMask must be set before BuildCommand.
 */
using System;
using System.Net;
using log4net;

namespace F6InterComm
{
    /// <summary>
    /// Send Extended Basic Configuration.
    /// </summary>
    public class FCommandExtendedBasicConfiguration : FCommand
    {
        private ObsaroColF6000Constants.F6xProtocolRevision _ProtocolRevision;
        public ObsaroColF6000Constants.F6xProtocolRevision ProtocolRevision
        {
            get { return _ProtocolRevision; }
            set { _ProtocolRevision = value; }
        }
        private Int16 _InputLevelMask;
        public Int16 InputLevelMask
        {
            get { return _InputLevelMask; }
            set { _InputLevelMask = value; }
        }
        /// <summary>
        /// One slot per source; a slot stays null until SetSourceName fills it.
        /// </summary>
        private string[] _SourceNames = new string[ObsaroColF6000Constants.F6xMaximumSources];
        public string[] SourceNames
        {
            get { return _SourceNames; }
        }
        /// <summary>
        /// Accepts indexes 0 to F6xMaximumSources - 1 and names of up to F6xSourceNameLength
        /// characters; either violation is logged and thrown as ArgumentOutOfRangeException. A null
        /// name fails at the Length check with NullReferenceException.
        /// </summary>
        public void SetSourceName(int sourceIndex, string sourceName)
        {
            if (sourceIndex >= ObsaroColF6000Constants.F6xMaximumSources || sourceIndex < 0)
            {
                ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                string message = "Error";
                // This single-string constructor treats its argument as the parameter name.
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(message);
                logger.Error(ex.ToString());
                throw ex;
            }
            if (sourceName.Length > ObsaroColF6000Constants.F6xSourceNameLength)
            {
                ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                string message = "Error";
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(message);
                logger.Error(ex.ToString());
                throw ex;
            }
            _SourceNames[sourceIndex] = sourceName;
        }
        /// <summary>
        /// Uses the same index check as SetSourceName and returns null for a slot that was never
        /// set.
        /// </summary>
        public string GetSourceName(int sourceIndex)
        {
            if (sourceIndex >= ObsaroColF6000Constants.F6xMaximumSources || sourceIndex < 0)
            {
                ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                string message = "Error";
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(message);
                logger.Error(ex.ToString());
                throw ex;
            }

            return _SourceNames[sourceIndex];
        }

        private IPAddress _SlaveIP;
        public IPAddress SlaveIP
        {
            get { return _SlaveIP; }
            set { _SlaveIP = value; }
        }

        private IPAddress _SlaveSubnetMask;
        public IPAddress SlaveSubnetMask
        {
            get { return _SlaveSubnetMask; }
            set { _SlaveSubnetMask = value; }
        }

        /// <summary>
        /// UInt32 is not CLS-compliant, which is why both the field and the property carry the
        /// attribute.
        /// </summary>
        [CLSCompliant(false)]
        private UInt32 _SlaveSourceMask;	// Bitmap for slave sources
        [CLSCompliant(false)]
        public UInt32 SlaveSourceMask
        {
            get { return _SlaveSourceMask; }
            set { _SlaveSourceMask = value; }
        }

        private bool _TerminalsChanged;
        public bool TerminalsChanged
        {
            get { return _TerminalsChanged; }
            set { _TerminalsChanged = value; }
        }

        private ObsaroColF6000Constants.F6xProtocolRevision _InstrumentProtocolRevision;
        public ObsaroColF6000Constants.F6xProtocolRevision InstrumentProtocolRevision
        {
            get { return _InstrumentProtocolRevision; }
            set { _InstrumentProtocolRevision = value; }
        }

        private bool _ConfigurationValid;
        public bool ConfigurationValid
        {
            get { return _ConfigurationValid; }
            set { _ConfigurationValid = value; }
        }

        public FCommandExtendedBasicConfiguration()
            : base()
        {
            // Defaults to the current revision, which BuildCommand sends as a 16-bit value.
            ProtocolRevision = ObsaroColF6000Constants.F6xCurrentProtocolRevision;
            m_eCommand = F6xCommandNumber.F6xProtestExtendedBasicConfiguration;
        }
        protected override byte[] BuildCommand()
        {
            F6xProtestExtendedBasicConfigurationCommand command;

            command.Command = (byte)m_eCommand;
            command.InputLevelMask = InputLevelMask;
            // Reads indexes 0 to 11, so F6xMaximumSources must be at least 12 or this throws
            // IndexOutOfRangeException.
            command.SourceName1 = CopySourceName(SourceNames[0]);
            command.SourceName2 = CopySourceName(SourceNames[1]);
            command.SourceName3 = CopySourceName(SourceNames[2]);
            command.SourceName4 = CopySourceName(SourceNames[3]);
            command.SourceName5 = CopySourceName(SourceNames[4]);
            command.SourceName6 = CopySourceName(SourceNames[5]);
            command.SourceName7 = CopySourceName(SourceNames[6]);
            command.SourceName8 = CopySourceName(SourceNames[7]);
            command.SourceName9 = CopySourceName(SourceNames[8]);
            command.SourceName10 = CopySourceName(SourceNames[9]);
            command.SourceName11 = CopySourceName(SourceNames[10]);
            command.SourceName12 = CopySourceName(SourceNames[11]);
            // Every command carries one input, number 1, labelled MA.
            command.NumberOfInputs = 1;
            command.InputLabel = CopySourceName("MA");
            command.InputLevelMask = 0;
            command.InputNumber = 1;
            // GetAddressBytes returns 4 bytes for an IPv4 address; a null SlaveIP or
            // SlaveSubnetMask throws NullReferenceException here.
            command.SlaveIP = SlaveIP.GetAddressBytes();
            command.SlaveSubnetMask = SlaveSubnetMask.GetAddressBytes();
            command.SlaveSourceMask = SlaveSourceMask;
            command.ProtocolRevision = (Int16)ProtocolRevision;
            return CreateCommandPart(command);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xProtestExtendedBasicConfigurationResponse response = 
                (F6xProtestExtendedBasicConfigurationResponse)CreateCommandResponse(responseData,
                    typeof(F6xProtestExtendedBasicConfigurationResponse));

            // Check if there are no errors
            m_iError = response.Error;

            // Codes 0, 1 and 2 map to Revision1, Revision2 and Revision3; a reply of 1, for
            // example, gives F6xRevision2, and any other code gives F6xInvalid.
            switch (response.ProtocolRevision)
            {
                case 0:
                    InstrumentProtocolRevision = ObsaroColF6000Constants.F6xProtocolRevision.F6xRevision1;
                    break;
                case 1:
                    InstrumentProtocolRevision = ObsaroColF6000Constants.F6xProtocolRevision.F6xRevision2;
                    break;
                case 2:
                    InstrumentProtocolRevision = ObsaroColF6000Constants.F6xProtocolRevision.F6xRevision3;
                    break;
                default:
                    InstrumentProtocolRevision = ObsaroColF6000Constants.F6xProtocolRevision.F6xInvalid;
                    break;
            }

            // Any nonzero value counts as true, for both this flag and ConfigurationValid.
            TerminalsChanged = response.TerminalsChanged != 0;
			ConfigurationValid = response.ConfigurationValid != 0;
        }
    }
}
