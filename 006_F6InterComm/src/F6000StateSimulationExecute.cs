/*
 * Runs a configured test on an F6000 instrument by sending a fixed sequence of commands over
 * instrument.Channel and waiting for it to finish. F6000StateSimulation auto-configures the
 * instrument, then sends a detailed configuration of sources, timers and battery, then sets up
 * recording. It then sends one input-report state command per test state between a start and an
 * end command, runs the macro, and polls every 500 ms until the run status is idle, copying the
 * current state number to instrument.SSimulCurrentState. Afterwards it reads timer results into
 * the test and fetches results through F6000RecordExecute.GetResults. F6000RecordOnly follows the
 * same outline with a single fixed state, sent only when timers are enabled, and both use
 * DetermineSenseContact to turn a trigger's input type and event into a sense contact code.
 */
using System;
using System.Reflection;
using log4net;

namespace F6InterComm
{
    /// <summary>
    /// A private constructor keeps this holder of static methods from being instantiated.
    /// </summary>
    public class F6000StateSimulationExecute
    {
        private F6000StateSimulationExecute()
        {
        }

        /// <summary>
        /// Exceptions from any command propagate to the caller; nothing in this method catches
        /// them, so a failure leaves the instrument partway through the sequence.
        /// </summary>
        public static void F6000StateSimulation(FInstrument instrument, StateSimulationTest oTest)
        {
            var log = LogManager.GetLogger(
                MethodBase.GetCurrentMethod().DeclaringType);
            log.Info("Starting");
            //auto configure the instrument
            F6000AutoConfigure.ConfigureInstrument(instrument, oTest, true);
            log.Info("AutoConfig Done");
            var tDetConfig = new FCommandDetailedConfiguration();
            // Frequencies are sent as integers scaled by one million and truncated by the cast: 60
            // becomes 60,000,000 and 50.0000004 becomes 50,000,000. The alternate frequency is set
            // to the base frequency as well.
            tDetConfig.BaseFrequency = (int)(oTest.BaseFrequency * 1000000);
            tDetConfig.AlternateFrequency = (int)(oTest.BaseFrequency * 1000000);
            // This check runs after auto-configuration has already been sent, so the instrument is
            // configured even when it throws.
            if (oTest.States.Count == 0)
            {
                log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                string errMsg = "Error";
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(errMsg);
                log.Error(ex.ToString());
                throw ex;
            }

            for (int nSource = 0; nSource < oTest.Sources.Count; nSource++)
            {
                // Sources are added in index order, and the same index later selects each state's
                // SourceStateValues and channel label, so the order matches across both loops.
                Source source = oTest.Sources[nSource];
                SourceConfiguration tSrcConfig = new SourceConfiguration();
                // bugfix: 2009/10/19 From now on (this version 3.3.2) User should assign channele Label from F6050
                tSrcConfig.SourceLabel = oTest.GetChannelID(nSource);
                // This is deceiving.  SourceRange is what you hit MENU VIEW.  That's ok, 
                // I guess, if the source is set to HIGHEST RANGE.  If it isn't, we should set the
                // source's lowest range that has amplitude above the value we need to set our source to.
                // Otherwise we will end up with the wrong range.
                double dRange;
                if (source.UseHighestRange)
                {
                    dRange = oTest.MaxRange(nSource);
                }
                else
                {
                    dRange = oTest.GetMaximumAmplitudeForSource(nSource);
                }

                // The range is scaled by one million like the frequencies, so 0.25 becomes
                // 250,000. Every source is set to use the base frequency.
                tSrcConfig.SourceRange = (int)(1000000 * dRange);
                tSrcConfig.ACOrDCSource =
                    source.IsDCSource ? ObsaroColF6000Constants.F6xRangeACOrDC.F6xRangeDC : ObsaroColF6000Constants.F6xRangeACOrDC.F6xRangeAC;
                tSrcConfig.UseBaseFrequency = true;

                tDetConfig.Sources.Add(tSrcConfig);
            }

            TimerCollection timerCollection = oTest.Timers;
            // Each timer is armed at its start state's Index and named after its trigger channel;
            // IsTimerMacro is set only when at least one timer exists.
            foreach (StateSimulationTimer timer in timerCollection)
            {
                TimerConfiguration tConfig = new TimerConfiguration();
                tConfig.Name = timer.Trigger.ChannelID;
                tConfig.SenseContact = DetermineSenseContact(timer.Trigger,
                    timer.Event);
                tConfig.EnableAtStateNumber = timer.StartState.Index;
                tDetConfig.Timers.Add(tConfig);
                tDetConfig.IsTimerMacro = true;
            }

            tDetConfig.BatteryAmplitude = ObsaroColF6000Constants.F6xInheritBatteryAmplitude;
            tDetConfig.BatteryState = ObsaroColF6000Constants.F6xBatteryState.F6xBatteryInherit;

            tDetConfig.Execute(instrument.Channel);
            log.Info("DetailedConfig Done");

            F6000RecordExecute.Setup(instrument, oTest);

            // NumberOfStates equals the number of FCommandInputReportState commands the loop below
            // sends, one per state.
            var startInputReportCmd =
                new FCommandStartInputReport { NumberOfStates = oTest.States.Count };
            startInputReportCmd.Execute(instrument.Channel);
            // This is a 1-based position in the list, independent of each state's Index.
            int iState = 1;
            foreach (StateSimulationState state in oTest.States)
            {
                FCommandInputReportState cmd;
                cmd = new FCommandInputReportState(); 

                // The state's base frequency also serves as the divisor for each source's harmonic
                // below.
                int FreqInState = oTest.CalculateBaseFrequencyForState(state);
                cmd.BaseFrequency = FreqInState;
                cmd.BaseFrequencyValueType = ObsaroColF6000Constants.F6xValueType.F6xSet;
                cmd.AlternateFrequency = FreqInState;
                cmd.AlternateFrequencyValueType = ObsaroColF6000Constants.F6xValueType.F6xSet;
                cmd.Duration = state.MaxDurationTime;
                // With three states, states 1 and 2 get F6xStateNumberNext (-8) and state 3 gets
                // F6xStateNumberEnd3 (-4).
                if (iState != oTest.States.Count)
                {
                    cmd.NextState = (short)ObsaroColF6000Constants.F6xStateNumberNext;
                }
                else
                {
                    cmd.NextState = (short)ObsaroColF6000Constants.F6xStateNumberEnd3;
                }

                // Defaults for a state without a transition: sense and transition states unused
                // (-1) and no sense contact.
                cmd.SenseCheckState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
                cmd.TransitionState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
                cmd.SenseContact = ObsaroColF6000Constants.F6xSenseContact.F6xNoSenseContact;
                cmd.SenseSourceName = "";

                // If we have a transition, setup the sense source data.
                if (state.Transitions.Count > 0 && state.Transitions[0].Trigger != null)
                {
                    StateTransition transition = state.Transitions[0];
                    cmd.SenseSourceName = transition.Trigger.ChannelID;
                    cmd.SenseContact =
                        DetermineSenseContact(transition.Trigger, transition.Event);
                    // Set the next state from the transition - may be an event not a state.
                    int iNextState = cmd.NextState;
                    StateSimulationState nextState =
                        (StateSimulationState)state.Transitions[0].NextState;
                    if (nextState != null)
                    {
                        iNextState = nextState.Index;
                    }

                    cmd.TransitionState = (short)iNextState;
                }

                // If we have a ramp setup those values.
                if (state.LRTime != 0)
                {
                    // Ramp factor = exp(-0.1 / (LRTime / 1000)) × 2^15, rounded to nearest: LRTime
                    // 100 gives exp(-1) × 32768 ≈ 12054.67, sent as 12055 with scale 15. A zero
                    // LRTime sends 0 for both.
                    cmd.LRExponentialScale = (int)ObsaroColF6000Constants.F6xLRDefaultExpScale; // LR default value
                    double factor = Math.Exp((-ObsaroColF6000Constants.F6xLRDefaultDeltaTime)
                                          / (Convert.ToDouble(state.LRTime) / 1000.0))
                                 * Math.Pow(2, ObsaroColF6000Constants.F6xLRDefaultExpScale);
                    cmd.LRExponentialFactor = (int)(factor + 0.5);
                }
                else
                {
                    cmd.LRExponentialScale = 0;
                    cmd.LRExponentialFactor = 0;
                }

                // Cleared first so the list holds exactly one entry per source for this state.
                cmd.SourceStates.Clear();
                // Add all the sources states.
                for (int n = 0; n < oTest.Sources.Count; n++)
                {
                    Source stateSource = oTest.Sources[n];
                    // SourceStateValues and LogicOutValues are read by position, so each state
                    // needs at least as many entries as there are sources and wired outputs.
                    SourceStateValues values = state.SourceStateValues[n];
                    Double sourceFrequencyValue;
                    // determine the source frequency
                    if (oTest.UseDefaultFrequencyInAllStates)
                    {
                        // With UseDefaultFrequencyInAllStates, each source keeps its default
                        // frequency whatever the state's own value.
                        sourceFrequencyValue = stateSource.DefaultFrequency;
                    }
                    else
                    {
                        sourceFrequencyValue = values.Frequency;
                    }

                    var sourceState = new F6xSourceState();
                    sourceState.SourceOn = true;
                    // Use our custom property here
                    sourceState.SourceLabel = oTest.GetChannelID(n);
                    // Amplitude and phase are scaled by one million and truncated, like the
                    // frequencies.
                    sourceState.Amplitude = (int)(1000000 * values.Amplitude);
                    sourceState.AmplitudeValueType = ObsaroColF6000Constants.F6xValueType.F6xSet;
                    sourceState.Phase = (int)(1000000 * values.Phase);
                    sourceState.PhaseValueType = ObsaroColF6000Constants.F6xValueType.F6xSet;
                    // Harmonic is the source frequency relative to the state frequency, scaled by
                    // one million: 120 over 60 gives 2,000,000. A result that truncates to 0 is
                    // raised to 1.
                    sourceState.Harmonic = (int)(1000000 * sourceFrequencyValue / FreqInState);
                    if(sourceState.Harmonic == 0)
                        sourceState.Harmonic = 1;
                    sourceState.HarmonicValueType = ObsaroColF6000Constants.F6xValueType.F6xSet;
                    cmd.SourceStates.Add(sourceState);
                }

                cmd.OutputSettings.Clear();
                // Add all the wired outputs (if not disabled).
                for (int j = 0; j < oTest.WiredOutputs.Count; j++)
                {
                    WiredOutput wiredOutput = oTest.WiredOutputs[j];
                    // The value is read even for a disabled output, but disabled outputs are left
                    // out of the command; an enabled output is switched on only for
                    // ELogicOut.Closed.
                    ELogicOut val = (ELogicOut)state.LogicOutValues[j];
                    if (wiredOutput.Enabled)
                    {
                        var outputSetting = new F6xOutputSetting();
                        outputSetting.OutputLabel = wiredOutput.ChannelID;
                        outputSetting.OutputOn = val == ELogicOut.Closed;
                        cmd.OutputSettings.Add(outputSetting);
                    }
                }

                iState++;

                // Execute the command.
                cmd.Execute(instrument.Channel);
            }

            // Moved to here from inside if TImers statement -- copied below as well
            // execute transient macro to all states
            var oEndInputCmd = new FCommandEndInputReport();
            oEndInputCmd.Execute(instrument.Channel);

            // run macro
            var oRunInputCmd = new FCommandRunInputReport();
            oRunInputCmd.Execute(instrument.Channel);

            // The state number is copied to the instrument only when it differs from the last one
            // copied, starting from -1. The loop sleeps before each check and exits only on an
            // F6xIdle run status.
            var lastStateNumber = -1;
            var cConnCheck = new FCommandConnectionCheck();
            do
            {
                System.Threading.Thread.Sleep(500);
                cConnCheck.Execute(instrument.Channel);
                if (lastStateNumber != cConnCheck.CurrentStateNumber)
                {
                    lastStateNumber = cConnCheck.CurrentStateNumber;
                    instrument.SSimulCurrentState = cConnCheck.CurrentStateNumber;
                }
            } while (cConnCheck.RunStatus != ObsaroColF6000Constants.F6xRunStatus.F6xIdle);

            // retrieve timer status if any timer defined
            if (timerCollection != null && timerCollection.Count > 0)
            {
                var cGetTimers = new FCommandGetTimers();
                cGetTimers.Execute(instrument.Channel);
                // This runs before any result is added, and runs even when the instrument returns
                // no timer results.
                oTest.AddNoOperationResultToTimers();
                if (cGetTimers.TimerResults.Count > 0)
                {
                    foreach (F6xTimerResult tResult in cGetTimers.TimerResults)
                    {
                        oTest.AddResultToTimer(tResult);
                    }
                }
            }

            // retrieve monitors results
            F6000RecordExecute.GetResults(instrument, oTest);
        }

        public static void F6000RecordOnly(FInstrument instrument,
            RecordingTest oTest)
        {
            var log = LogManager.GetLogger(
                MethodBase.GetCurrentMethod().DeclaringType);
            log.Info("Starting");
            //auto configure the instrument
            F6000AutoConfigure.ConfigureInstrument(instrument, oTest, true);
            log.Info("AutoConfig Done");
            var tDetConfig = new FCommandDetailedConfiguration();
            // bugfix: 2009/10/19 From now on (this version 3.3.2) User should assign channele Label from F6050
            for (int nSource = 0; nSource < oTest.Sources.Count; nSource++)
            {
                Source source = oTest.Sources[nSource];
                SourceConfiguration tSrcConfig = new SourceConfiguration();
                // Sources are only labelled here; range, AC/DC and frequency keep whatever
                // SourceConfiguration starts with.
                tSrcConfig.SourceLabel = oTest.GetChannelID(nSource);
                tDetConfig.Sources.Add(tSrcConfig);
            }

            TimerCollection timerCollection = oTest.Timers;
            // The detailed configuration, battery settings included, is sent only when timers are
            // enabled, and every timer is armed from state 0.
            if (oTest.EnableTimers)
            {
                foreach (StateSimulationTimer timer in timerCollection)
                {
                    TimerConfiguration tConfig = new TimerConfiguration();
                    tConfig.Name = timer.Trigger.ChannelID;
                    tConfig.SenseContact = DetermineSenseContact(timer.Trigger,
                        timer.Event);
                    tConfig.EnableAtStateNumber = 0;
                    tDetConfig.Timers.Add(tConfig);
                    tDetConfig.IsTimerMacro = true;
                }

                tDetConfig.BatteryAmplitude = ObsaroColF6000Constants.F6xInheritBatteryAmplitude;
                tDetConfig.BatteryState = ObsaroColF6000Constants.F6xBatteryState.F6xBatteryInherit;

                tDetConfig.Execute(instrument.Channel);
                log.Info("DetailedConfig Done");
            }

            F6000RecordExecute.Setup(instrument, oTest);
            if (oTest.EnableTimers)
            {
                // With timers enabled, a one-state input report runs for the recording duration.
                // NextState is sent as 0 rather than one of the negative codes, and no frequencies
                // or source states are set.
                var startInputReportCmd = new FCommandStartInputReport { NumberOfStates = 1 };
                startInputReportCmd.Execute(instrument.Channel);

                var cmd = new FCommandInputReportState();
                cmd.Duration = oTest.RecordingModel.Duration;
                cmd.NextState = 0;
                cmd.SenseCheckState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
                cmd.TransitionState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
                cmd.SenseContact = ObsaroColF6000Constants.F6xSenseContact.F6xNoSenseContact;
                cmd.SenseSourceName = "";

                cmd.Execute(instrument.Channel);

                // execute transient macro to all states
                var oEndInputCmd = new FCommandEndInputReport();
                oEndInputCmd.Execute(instrument.Channel);

                // run macro
                var oRunInputCmd = new FCommandRunInputReport();
                oRunInputCmd.Execute(instrument.Channel);
            }

            // Polling runs whether or not timers are enabled, exactly as in F6000StateSimulation.
            var lastStateNumber = -1;
            var cConnCheck = new FCommandConnectionCheck();
            do
            {
                System.Threading.Thread.Sleep(500);
                cConnCheck.Execute(instrument.Channel);
                if (lastStateNumber != cConnCheck.CurrentStateNumber)
                {
                    lastStateNumber = cConnCheck.CurrentStateNumber;
                    instrument.SSimulCurrentState = cConnCheck.CurrentStateNumber;
                }
            } while (cConnCheck.RunStatus != ObsaroColF6000Constants.F6xRunStatus.F6xIdle);

            // retrieve timer status if any timer defined
            if (timerCollection != null && timerCollection.Count > 0)
            {
                // Timer results are read whenever the collection has timers, even when
                // EnableTimers is false and no timer configuration was sent.
                var cGetTimers = new FCommandGetTimers();
                cGetTimers.Execute(instrument.Channel);
                oTest.AddNoOperationResultToTimers();
                if (cGetTimers.TimerResults.Count > 0)
                {
                    foreach (F6xTimerResult tResult in cGetTimers.TimerResults)
                    {
                        oTest.AddResultToTimer(tResult);
                    }
                }
            }

            // retrieve monitors results
            F6000RecordExecute.GetResults(instrument, oTest);
        }

        public static ObsaroColF6000Constants.F6xSenseContact DetermineSenseContact(WiredInput oTrigger,
            ETriggerEvent eEvent)
        {
            // F6xSenseOpenClose is returned when the input type or event matches none of the
            // cases. Contact inputs map to open/close codes, Potential15 to the 15-volt codes and
            // Potential1dot5 to the plain on/off codes; OffOpen_OnClose gives 1, 10 or 4
            // respectively.
            ObsaroColF6000Constants.F6xSenseContact retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOpenClose;
            switch (oTrigger.InputType)
            {
                case EWiredInput.Contact:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOpenClose;
                            break;
                        case ETriggerEvent.OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseCloseOpen;
                            break;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOpenCloseOpen;
                            break;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseCloseOpenClose;
                            break;
                    }

                    break;
                case EWiredInput.Potential15:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSense15VoltsOffOn;
                            break;
                        case ETriggerEvent.OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSense15VoltsOnOff;
                            break;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSense15VoltsOffOnOff;
                            break;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSense15VoltsOnOffOn;
                            break;
                    }

                    break;
                case EWiredInput.Potential1dot5:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOffOn;
                            break;
                        case ETriggerEvent.OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOnOff;
                            break;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOffOnOff;
                            break;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            retVal = ObsaroColF6000Constants.F6xSenseContact.F6xSenseOnOffOn;
                            break;
                    }

                    break;
            }

            return retVal;
        }
    }
}
