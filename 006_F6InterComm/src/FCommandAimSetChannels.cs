/*
 * Builds and parses one instrument command. Its request carries a trigger setup (source, state,
 * input transition, pre-trigger, channel, source name and threshold), recording, decimation and
 * logic masks, a sample size and twelve source names. Callers fill the properties and source-name
 * slots, then BuildCommand copies them into an F6xAimSetChannelsCommand struct that
 * base.CreateCommandPart turns into bytes. ParseResponse reads the reply struct, storing its Error
 * in the inherited m_iError and its ResponseError in the property of that name. SetSourceName and
 * GetSourceName guard the slot index, and SetSourceName also guards the name length, logging
 * through log4net before throwing.
 */
namespace F6InterComm
{
    using log4net;
    using System;
    using System.Reflection;

    public class FCommandAimSetChannels : FCommand
    {
        /// <summary>
        /// Holds one name per source slot, sized by F6xMaximumSources. Every entry starts null
        /// until SetSourceName, or a caller writing through SourceNames, fills it.
        /// </summary>
        private string[] _SourceNames = new string[ObsaroColF6000Constants.F6xMaximumSources];
        /// <summary>
        /// Filled from the reply by ParseResponse; BuildCommand does not send it.
        /// </summary>
        private int _ResponseError;
        private int _RangeMask;
        private ObsaroColF6000Constants.F6xTriggerSource _TriggerSource;
        private int _StateNumber;
        private int _TransitionInput;
        private ObsaroColF6000Constants.F6xInputSense _TransitionType;
        private int _PreTrigger;
        private int _TriggerChannel;
        private string _TriggerSourceName;
        private int _TriggerThreshold;
        private int _AnalogRecordingMask;
        private int _DecimationFactor;
        private int _LogicInMask;
        private int _LogicInDry;
        private int _LogicOutMask;
        private int _SampleSize;

        public FCommandAimSetChannels()
        {
            // Tags the instance with its command number, which BuildCommand writes into the
            // byte-sized Command field of the request.
            base.m_eCommand = F6xCommandNumber.F6xAimSetChannels;
        }

        protected override byte[] BuildCommand()
        {
            // A local struct must have every field assigned before it is passed to
            // CreateCommandPart, so a field added to F6xAimSetChannelsCommand also needs an
            // assignment here or this method will not compile.
            F6xAimSetChannelsCommand command;
            command.Command = (byte)base.m_eCommand;
            // In the default unchecked context these ushort casts keep only the low 16 bits: a
            // RangeMask of 70000 is sent as 4464, and -1 is sent as 65535.
            command.RangeMask = (ushort)this.RangeMask;
            // Enum values go out as their underlying number, narrowed to ushort.
            command.TriggerSource = (ushort)this.TriggerSource;
            command.StateNumber = (ushort)this.StateNumber;
            command.TransitionInput = (ushort)this.TransitionInput;
            command.TransitionType = (ushort)this.TransitionType;
            // PreTrigger and TriggerThreshold go out as uint, so a negative int such as -1 is sent
            // as 4294967295.
            command.PreTrigger = (uint)this.PreTrigger;
            command.TriggerChannel = (ushort)this.TriggerChannel;
            // The trigger source name goes through the same CopySourceName conversion as the
            // twelve source names below.
            command.TriggerSourceName = CopySourceName(this.TriggerSourceName);
            command.TriggerThreshold = (uint)this.TriggerThreshold;
            command.AnalogRecordingMask = (ushort)this.AnalogRecordingMask;
            // Reads slots 0 to 11 in order, so slot n fills SourceName(n+1), and any slot that was
            // never set is passed on as null.
            command.SourceName1 = CopySourceName(this.SourceNames[0]);
            command.SourceName2 = CopySourceName(this.SourceNames[1]);
            command.SourceName3 = CopySourceName(this.SourceNames[2]);
            command.SourceName4 = CopySourceName(this.SourceNames[3]);
            command.SourceName5 = CopySourceName(this.SourceNames[4]);
            command.SourceName6 = CopySourceName(this.SourceNames[5]);
            command.SourceName7 = CopySourceName(this.SourceNames[6]);
            command.SourceName8 = CopySourceName(this.SourceNames[7]);
            command.SourceName9 = CopySourceName(this.SourceNames[8]);
            command.SourceName10 = CopySourceName(this.SourceNames[9]);
            command.SourceName11 = CopySourceName(this.SourceNames[10]);
            command.SourceName12 = CopySourceName(this.SourceNames[11]);
            command.DecimationFactor = (ushort)this.DecimationFactor;
            command.LogicInMask = (ushort)this.LogicInMask;
            command.LogicInDry = (ushort)this.LogicInDry;
            command.LogicOutMask = (ushort)this.LogicOutMask;
            command.SampleSize = (uint)this.SampleSize;
            return base.CreateCommandPart(command);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            // The reply bytes are mapped onto F6xAimSetChannelsResponse. The general Error goes to
            // the inherited m_iError, while the command-specific ResponseError is kept separately
            // as a plain int.
            F6xAimSetChannelsResponse response = (F6xAimSetChannelsResponse) base.CreateCommandResponse(responseData, typeof(F6xAimSetChannelsResponse));
            base.m_iError = response.Error;
            this.ResponseError = response.ResponseError;
        }

        public int ResponseError
        {
            get
            {
                return this._ResponseError;
            }
            set
            {
                this._ResponseError = value;
            }
        }

        public int RangeMask
        {
            get
            {
                return this._RangeMask;
            }
            set
            {
                this._RangeMask = value;
            }
        }

        public ObsaroColF6000Constants.F6xTriggerSource TriggerSource
        {
            get
            {
                return this._TriggerSource;
            }
            set
            {
                this._TriggerSource = value;
            }
        }

        public int StateNumber
        {
            get
            {
                return this._StateNumber;
            }
            set
            {
                this._StateNumber = value;
            }
        }

        public int TransitionInput
        {
            get
            {
                return this._TransitionInput;
            }
            set
            {
                this._TransitionInput = value;
            }
        }

        public ObsaroColF6000Constants.F6xInputSense TransitionType
        {
            get
            {
                return this._TransitionType;
            }
            set
            {
                this._TransitionType = value;
            }
        }

        public int PreTrigger
        {
            get
            {
                return this._PreTrigger;
            }
            set
            {
                this._PreTrigger = value;
            }
        }

        public int TriggerChannel
        {
            get
            {
                return this._TriggerChannel;
            }
            set
            {
                this._TriggerChannel = value;
            }
        }

        public string TriggerSourceName
        {
            get
            {
                return this._TriggerSourceName;
            }
            set
            {
                this._TriggerSourceName = value;
            }
        }

        public int TriggerThreshold
        {
            get
            {
                return this._TriggerThreshold;
            }
            set
            {
                this._TriggerThreshold = value;
            }
        }

        public int AnalogRecordingMask
        {
            get
            {
                return this._AnalogRecordingMask;
            }
            set
            {
                this._AnalogRecordingMask = value;
            }
        }

        /// <summary>
        /// Returns the live array, not a copy. Writes through it skip the index and length checks
        /// in SetSourceName, yet they are still what BuildCommand sends.
        /// </summary>
        public string[] SourceNames
        {
            get
            {
                return this._SourceNames;
            }
        }

        public void SetSourceName(int sourceIndex, string sourceName)
        {
            // Valid slots run from 0 to F6xMaximumSources - 1. Any other index is logged with this
            // class's log4net logger and then thrown as ArgumentOutOfRangeException.
            if ((sourceIndex >= ObsaroColF6000Constants.F6xMaximumSources) || (sourceIndex < 0))
            {
                ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("Error");
                logger.Error(ex.ToString());
                throw ex;
            }
            // A null sourceName fails here with NullReferenceException. A name longer than
            // F6xSourceNameLength is logged and thrown like a bad index, so names stored by this
            // method never exceed that length.
            if (sourceName.Length > ObsaroColF6000Constants.F6xSourceNameLength)
            {
                ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("Error");
                logger.Error(ex.ToString());
                throw ex;
            }
            this._SourceNames[sourceIndex] = sourceName;
        }

        public string GetSourceName(int sourceIndex)
        {
            // Uses the same index rule as SetSourceName; a valid slot that was never set returns
            // null.
            if ((sourceIndex >= ObsaroColF6000Constants.F6xMaximumSources) || (sourceIndex < 0))
            {
                ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("Error");
                logger.Error(ex.ToString());
                throw ex;
            }
            return this._SourceNames[sourceIndex];
        }

        public int DecimationFactor
        {
            get
            {
                return this._DecimationFactor;
            }
            set
            {
                this._DecimationFactor = value;
            }
        }

        public int LogicInMask
        {
            get
            {
                return this._LogicInMask;
            }
            set
            {
                this._LogicInMask = value;
            }
        }

        public int LogicInDry
        {
            get
            {
                return this._LogicInDry;
            }
            set
            {
                this._LogicInDry = value;
            }
        }

        public int LogicOutMask
        {
            get
            {
                return this._LogicOutMask;
            }
            set
            {
                this._LogicOutMask = value;
            }
        }

        public int SampleSize
        {
            get
            {
                return this._SampleSize;
            }
            set
            {
                this._SampleSize = value;
            }
        }
    }
}
