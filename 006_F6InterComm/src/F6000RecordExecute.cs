/*
 * Drives a recording run on an F6000 instrument from a TestBase model. Setup translates the
 * model's trigger, digital inputs, analog ranges and recorded sources into one
 * FCommandAimSetChannels, sends it and marks the instrument Armed. GetResults, called afterwards,
 * reads each source's range and then pulls result frames until the configured sample count is
 * reached or an abort is requested. It writes the samples into per-input and per-source result
 * arrays and updates the instrument's progress and state. The order in which GetResults reads
 * analog rows must match the order in which AimSetup enables channels.
 */
using System;

namespace F6InterComm
{
    public class F6000RecordExecute
    {
        private F6000RecordExecute() { }

        #region Public methods

        /// <summary>
        /// Does nothing, not even arming, when recording is disabled in the model.
        /// </summary>
        public static void Setup(FInstrument instrument, TestBase oModel)
        {
            if (!oModel.RecordingModel.RecordingEnabled)
                return;

            FCommandAimSetChannels setChannelsCmd = AimSetup(oModel);

            setChannelsCmd.Execute(instrument.Channel);

            instrument.CurrentRecordingState = FInstrument.RecordingState.Armed;
        }

        /// <summary>
        /// With recording disabled, the model's results are cleared and no command is sent.
        /// </summary>
        public static void GetResults(FInstrument oInstrument, TestBase oModel)
        {
            RecordingModel oRecordingModel = oModel.RecordingModel;

            if (!oRecordingModel.RecordingEnabled)
            {
                oModel.ClearResults();
                return;
            }

            FCommandAimGetSourceInfo oGetSourceInfoCmd = new FCommandAimGetSourceInfo();
            oGetSourceInfoCmd.Execute(oInstrument.Channel);

            // Source configurations are indexed by each source's terminal position, not by its
            // place in the Sources list.
            foreach (Source oSource in oModel.Sources)
                oSource.RecordedRange = oGetSourceInfoCmd.SourceConfigurations[oSource.Config.TerminalPosition].SourceRange;     

            // Result arrays are allocated before the loop, which writes into them by absolute
            // sample index.
            oModel.AllocateResults();

            int iSampleCount = oRecordingModel.SampleCount;
            int iDataIndex = 0;
            
            // An abort request ends the loop early and keeps the samples collected so far; the
            // state is still set to Idle below.
            while (iDataIndex < iSampleCount && !oInstrument.RequestAbortTest)
            {
                FCommandAimGetResults oGetResults = new FCommandAimGetResults();
                oGetResults.Execute(oInstrument.Channel);

                // The frame length is taken from the first digital row and applied to every
                // digital and analog row of this response.
                int iResultsPerFrame = oGetResults.DigitalInput[0].Length;

                // Frames must arrive in order: each response's sample number must equal the number
                // of samples stored so far. For example, after two 50-sample frames the next frame
                // must start at 100.
                if (oGetResults.SampleNumber != iDataIndex)
                    throw new Exception("Unexpected sample number");

                if (oGetResults.Error != 0 || oGetResults.ResponseError != 0 || oGetResults.SystemError)
                    throw new Exception("Error getting results");

                // An empty frame leaves iDataIndex unchanged, so the loop asks again for the same
                // sample number.
                if (iResultsPerFrame == 0)
                    continue;

                // Digital rows are addressed by each input's hardware channel index.
                foreach (WiredInput oActiveWiredInput in oModel.WiredInputs)
                {
                    if (!oActiveWiredInput.DigitalRecordingEnabled)
                        continue;

                    for (int iResultIndex = 0; iResultIndex < iResultsPerFrame; ++iResultIndex)
                        oActiveWiredInput.DigitalResults[iDataIndex + iResultIndex] = oGetResults.DigitalInput[oActiveWiredInput.HardwareChannelIndex][iResultIndex];
                }

                // Analog rows are addressed by position instead: one row per analog-enabled wired
                // input in list order, then one row per recording-enabled source. With two analog
                // inputs and one source, the source's samples come from row 2.
                int iHardwareChannelIndex = 0;

                foreach (WiredInput oActiveWiredInput in oModel.WiredInputs)
                {
                    if(!oActiveWiredInput.AnalogRecordingEnabled)
                        continue;

                    for (int iResultIndex = 0; iResultIndex < iResultsPerFrame; ++iResultIndex)
                        oActiveWiredInput.AnalogResults[iDataIndex + iResultIndex] = ConvertAnalogResult(oGetResults.AnalogInput[iHardwareChannelIndex][iResultIndex]);

                    ++iHardwareChannelIndex;
                }

                foreach (Source oActiveSource in oModel.Sources)
                {
                    if(!oActiveSource.RecordingEnabled)
                        continue;

                    int[] iAnalogInput = oActiveSource.Results;

                    for (int iResultIndex = 0; iResultIndex < iResultsPerFrame; ++iResultIndex)
                        iAnalogInput[iDataIndex + iResultIndex] = ConvertAnalogResult(oGetResults.AnalogInput[iHardwareChannelIndex][iResultIndex]);

                    ++iHardwareChannelIndex;
                }

                // Example: three frames of 50 samples fill indices 0 to 149 and leave iDataIndex
                // at 150.
                iDataIndex += iResultsPerFrame;

                oInstrument.CurrentSamplesRecorded = iDataIndex;
                // Saving is set after every stored frame; Idle is set only once the loop ends.
                oInstrument.CurrentRecordingState = FInstrument.RecordingState.Saving;
            }

            oInstrument.CurrentRecordingState = FInstrument.RecordingState.Idle;

            return;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Convert a 16-bit two's complement result into a signed integer
        /// </summary>
        /// <param name="iResult">The result to change</param>
        /// <returns>The number as a C# int</returns>
        private static int ConvertAnalogResult(int iResult)
        {
            //if the thing we got is above 32,768, it is negative so we need to make an actual integer out of it
            if (iResult >= 32768)
                iResult -= 65536;

            /* number is two's complement representation of actual integer */
            return iResult;
        }

        /// <summary>
        /// Builds the set-channels command for the model's recording settings but does not send it.
        /// </summary>
        private static FCommandAimSetChannels AimSetup(TestBase oModel)
        {
            RecordingModel oRecordingModel = oModel.RecordingModel;
            #region Basics
            FCommandAimSetChannels setChannelsCmd = new FCommandAimSetChannels();
            // Open-close is the default transition type; only a digital trigger can change it.
            setChannelsCmd.TransitionType = ObsaroColF6000Constants.F6xInputSense.F6xOpenClose;

            ERecordingTrigger eTrigger = oRecordingModel.Trigger.RecordingTriggerType;
            switch (eTrigger)
            {
                case ERecordingTrigger.Immediate:
                    {
                        setChannelsCmd.TriggerSource = ObsaroColF6000Constants.F6xTriggerSource.F6xOnStateEntry;
                        // Immediate recording is expressed as a state-entry trigger on state 0.
                        setChannelsCmd.StateNumber = 0;
                    } break;
                case ERecordingTrigger.State:
                    {
                        RecordingTriggerState oStateTrigger = oRecordingModel.Trigger as RecordingTriggerState;

                        setChannelsCmd.TriggerSource = ObsaroColF6000Constants.F6xTriggerSource.F6xOnStateEntry;
                        setChannelsCmd.StateNumber = oStateTrigger.State.RecordingTriggerIndex;
                    } break;
                case ERecordingTrigger.Digital:
                    {
                        RecordingTriggerDigital oDigitalTrigger = oRecordingModel.Trigger as RecordingTriggerDigital;
                        setChannelsCmd.TriggerSource = ObsaroColF6000Constants.F6xTriggerSource.F6xOnTransition;
                        setChannelsCmd.TransitionInput = oDigitalTrigger.WiredInput.Index;
                        // Only the OnClose_OffOpen_OnClose event selects close-open sensing. Every
                        // other transition event, including Undefined, gives open-close.
                        setChannelsCmd.TransitionType = oDigitalTrigger.TriggerTransition == ETriggerEvent.OnClose_OffOpen_OnClose ? ObsaroColF6000Constants.F6xInputSense.F6xCloseOpen : ObsaroColF6000Constants.F6xInputSense.F6xOpenClose;
                    } break;
                case ERecordingTrigger.Analog:
                    {
                        RecordingTriggerAnalog oAnalogTrigger = oRecordingModel.Trigger as RecordingTriggerAnalog;
                        setChannelsCmd.TriggerSource = ObsaroColF6000Constants.F6xTriggerSource.F6xOnAnalogLevel;
                        setChannelsCmd.TriggerChannel = oAnalogTrigger.WiredInput.Index;
                        setChannelsCmd.TriggerThreshold = oAnalogTrigger.TriggerThreshold;
                    } break;
                case ERecordingTrigger.Source:
                    {
                        RecordingTriggerSource oSourceTrigger = oRecordingModel.Trigger as RecordingTriggerSource;
                        setChannelsCmd.TriggerSource = ObsaroColF6000Constants.F6xTriggerSource.F6xOnSourceLevel;
                        // The trigger source is named by the channel ID the model returns for the
                        // source's index, the same naming used for recorded sources below.
                        setChannelsCmd.TriggerSourceName = oModel.GetChannelID(oSourceTrigger.Source.Index);
                        setChannelsCmd.TriggerThreshold = oSourceTrigger.TriggerThreshold;
                    } break;
            }

            int iUsPerSample = oRecordingModel.MicroSecondsPerSample;

            // Converts the pretrigger into a sample count by dividing by the microseconds per
            // sample; for example, 5000 at 100 per sample gives 50.
            setChannelsCmd.PreTrigger = (int)(oRecordingModel.Pretrigger / iUsPerSample); 
            #endregion 
                         
            #region Digital Setup

            // Each mask holds one bit per hardware channel index.
            int digitalMask = 0;
            int digitalClosedMask = 0;

            foreach (WiredInput oActiveWiredInput in oModel.WiredInputs)
            {
                //if we do have a bit set for the "closed" mask, we also need the bit to be holding the "recording" value from
                //the test settings
                if (oActiveWiredInput.InputType == EWiredInput.Contact)
                    digitalClosedMask |= (1 << oActiveWiredInput.HardwareChannelIndex);

                // Contact inputs set bits in both masks, Potential1dot5 inputs only in the logic
                // mask, and Potential15 or Undefined inputs in neither. For example, a contact on
                // channel 2 and a Potential1dot5 input on channel 0 give LogicInMask 5 and
                // LogicInDry 4.
                if(oActiveWiredInput.InputType == EWiredInput.Contact || oActiveWiredInput.InputType == EWiredInput.Potential1dot5)
                    digitalMask |= (1 << oActiveWiredInput.HardwareChannelIndex);
            }
                
            #endregion
            #region LogicInputSetup

            setChannelsCmd.LogicInMask = digitalMask;
            setChannelsCmd.LogicInDry = digitalClosedMask;
            #endregion
            #region AnalogInputSetup

            int analogMask = 0;
            int rangeMask = 0;

            foreach (WiredInput oActiveWiredInput in oModel.WiredInputs)
            {
                if (oActiveWiredInput.AnalogRecordingEnabled)
                    analogMask |= (1 << oActiveWiredInput.HardwareChannelIndex);

                int rangeValue = 0;
                switch (oActiveWiredInput.AnalogRecordingRange)
                {
                    case EAnalogRange.MV250:
                        rangeValue = 0;
                        break;
                    case EAnalogRange.V2dot5:
                        rangeValue = 1;
                        break;
                    case EAnalogRange.V25:
                        rangeValue = 2;
                        break;
                    case EAnalogRange.V250:
                        rangeValue = 3;
                        break;
                }

                // Each channel takes two bits of the range mask, and every wired input sets its
                // range whether or not analog recording is enabled. Undefined maps to 0, like
                // MV250. Example: V25 on channel 3 adds 2 << 6 = 128.
                rangeMask |= (rangeValue << (2 * oActiveWiredInput.HardwareChannelIndex));
            }

            setChannelsCmd.AnalogRecordingMask = analogMask;
            setChannelsCmd.RangeMask = rangeMask;
            #endregion
            #region AnalogSourceSetup

            // Recorded sources take consecutive slots from 0 in list order, skipping sources whose
            // recording is disabled. GetResults reads them back in this same order, after the
            // analog inputs.
            int sourceIndex = 0;

            foreach (Source oActiveSource in oModel.Sources)
            {
                if (oActiveSource.RecordingEnabled)
                    setChannelsCmd.SetSourceName(sourceIndex++, oModel.GetChannelID(oActiveSource.Index));
            }
            #endregion
            #region OtherSetup

            setChannelsCmd.LogicOutMask = 0;
            // This is integer division: 200 microseconds per sample gives 2, 150 gives 1, and
            // anything below 100 gives 0.
            setChannelsCmd.DecimationFactor = iUsPerSample / 100;
            setChannelsCmd.SampleSize = oRecordingModel.SampleCount;
            #endregion

            return setChannelsCmd;
        }

        #endregion
    }
}
