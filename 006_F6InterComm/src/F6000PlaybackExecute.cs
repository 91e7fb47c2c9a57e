/*
 * Runs one complete transient playback on an F6000 instrument in a single blocking static call. It
 * configures the instrument and opens a download session. For each analog source and each digital
 * wired output it first sends a checksum verify, and downloads the waveform in chunked fill
 * commands only when that verify replies with a transient error. It then closes the session if
 * anything was downloaded, sends the detailed configuration, the record setup and an input report
 * of the active states, starts the run, polls until the instrument is idle and collects timer and
 * record results. Every command's status goes through the CheckError overloads, which throw at the
 * first failure so that later commands are never sent.
 */
using System;
using System.Threading;

namespace F6InterComm
{
    public class F6000PlaybackExecute
    {
        /// <summary>
        /// Private, so the class cannot be instantiated; its only public member is static.
        /// </summary>
        private F6000PlaybackExecute()
        {
        } // New

        public static void F6000Playback(FInstrument instrument, PlaybackTest test)
        {
            // Instrument configuration comes before the download session; every later command goes
            // over instrument.Channel.
            F6000AutoConfigure.ConfigureInstrument(instrument, test, false);

            // set when at least one waveform had to be downloaded
            var anyWaveformDownloaded = false;

            // download the waveforms

            // start by initializing a transient download session
            var cSessionStart = new FCommandTransientDownloadSessionStart();
            cSessionStart.Execute(instrument.Channel);
            // A failing session start throws here, so no waveform command is sent without a
            // started session.
            CheckError(cSessionStart.SystemError, cSessionStart.Error, cSessionStart.TransientResponseError);

            // Numbers the signals 1, 2, 3 and so on across both the source loop and the output
            // loop, and is published through CurrentPlaybackSignal as progress; sources and
            // outputs without a Comtrade channel are skipped before they take a number.
            int iSignalNumber = 0;

            // download the source waveforms
            {
                // Each analog waveform is sized to the header's SampleCount, the EndSample of its
                // last sample-rate entry, so channel values are read at indices 0 to
                // SampleCount-1.
                var endSample = test.Comtrade.ComtradeHeader.SampleCount;

                foreach (Source src in test.Sources)
                {
                    var aChannel = src.ComtradeChannel;
                    if (aChannel is null)
                    {
                        continue;
                    }

                    instrument.CurrentPlaybackSignal = ++iSignalNumber;
                    var signalChecksum = 0;
                    // The checksum is the plain int sum of all test values; the same number goes
                    // to the verify command and, cast to uint, to the waveform end command.
                    // Example: values 100, -50 and 3 give 53.
                    for (var iSample = 0; iSample < endSample; ++iSample)
                    {
                        signalChecksum += aChannel.GetTestValue(iSample);
                    }

                    // wirte the waveform verification command (detects whether or not the step is already loaded).
                    var cTransientWaveformVerify = new FCommandTransientWaveformVerify();
                    cTransientWaveformVerify.TotalNumberOfValues = endSample;
                    cTransientWaveformVerify.TypeOfWaveform = ObsaroColF6000Constants.F6xTypeOfWaveform.F6xWaveformAnalog;
                    cTransientWaveformVerify.TestName = "Obsaro";
                    // A waveform is identified by the test's channel ID for the source index, and
                    // the test name "Obsaro" is sent on every waveform command.
                    cTransientWaveformVerify.SourceLabel = test.GetChannelID(src.Index);
                    cTransientWaveformVerify.Checksum = signalChecksum;
                    cTransientWaveformVerify.Execute(instrument.Channel);

                    // Any reply other than F6xNoError is treated as "not loaded" and triggers a
                    // full download rather than an exception.
                    if (cTransientWaveformVerify.TransientResponseError != ObsaroColF6000Constants.F6xTransientResponseError.F6xNoError)
                    {
                        // Recorded so that the session end command is sent after both loops.
                        anyWaveformDownloaded = true;
                        var cTransientWaveformStart = new FCommandTransientWaveformStart();
                        cTransientWaveformStart.TotalNumberOfSamples = endSample;
                        cTransientWaveformStart.TypeOfWaveform =
                            ObsaroColF6000Constants.F6xTypeOfWaveform.F6xWaveformAnalog;
                        cTransientWaveformStart.SourceName = test.GetChannelID(src.Index);
                        cTransientWaveformStart.TestName = "Obsaro";
                        cTransientWaveformStart.Execute(instrument.Channel);
                        CheckError(cTransientWaveformStart.SystemError, cTransientWaveformStart.Error,
                            cTransientWaveformStart.TransientResponseError);

                        var iSamplesProcessed = 0;
                        while (iSamplesProcessed < endSample)
                        {
                            // Samples go out in chunks of at most F6xMaximumFillSamples, each
                            // tagged with its 0-based start index; if the limit were 1000, 2500
                            // samples would go out as fills starting at 0, 1000 and 2000 carrying
                            // 1000, 1000 and 500 values.
                            var iNumberOfValuesThisTime = Math.Min(
                                ObsaroColF6000Constants.F6xMaximumFillSamples, // maximum number of samples to write per waveform fill command
                                endSample - iSamplesProcessed);
                            // not done yet, write another waveform fill command

                            var cWaveformFill = new FCommandTransientWaveformFill();
                            cWaveformFill.NumberOfValues = iNumberOfValuesThisTime;
                            cWaveformFill.StartSampleNumber = iSamplesProcessed;
                            cWaveformFill.Samples = new short[iNumberOfValuesThisTime];

                            for (var i = 0; i < iNumberOfValuesThisTime; ++i)
                            {
                                // iSamplesProcessed advances inside this copy loop, so after it
                                // the counter already holds the next chunk's start and the while
                                // condition.
                                cWaveformFill.Samples[i] = aChannel.GetTestValue(iSamplesProcessed++);
                            }

                            cWaveformFill.Execute(instrument.Channel);
                            CheckError(cWaveformFill.SystemError, cWaveformFill.Error,
                                cWaveformFill.TransientResponseError);

                            // Progress is the number of samples sent so far for the current
                            // signal.
                            instrument.CurrentPlaybackSample = iSamplesProcessed;
                        }

                        var cWaveformEnd = new FCommandTransientWaveformEnd();
                        cWaveformEnd.CheckSum = (uint)signalChecksum;
                        // The last sample number plus one equals the total count sent, endSample.
                        cWaveformEnd.LastSampleNumberPlusOne = (uint)(endSample);
                        cWaveformEnd.Execute(instrument.Channel);
                        CheckError(cWaveformEnd.SystemError, cWaveformEnd.Error, cWaveformEnd.ResponseError);
                    }
                    else
                    {
                        // With no transient error the stored waveform is reused, but a system or
                        // protocol error in the verify reply still throws.
                        CheckError(cTransientWaveformVerify.SystemError, 
                            cTransientWaveformVerify.Error,
                            cTransientWaveformVerify.TransientResponseError);
                    }
                }
            } // for each waveform

            // download the output waveforms
            {
                var endSample = test.Comtrade.ComtradeHeader.SampleCount;

                foreach (WiredOutput ow in test.WiredOutputs)
                {
                    var outputChannel = ow.ComtradeChannel;
                    if (outputChannel is null)
                    {
                        continue;
                    }

                    instrument.CurrentPlaybackSignal = ++iSignalNumber;
                    var signalChecksum = 0;
                    // Packs the whole output channel into 16-bit words exactly as the fill
                    // commands below do, and sums the words as non-negative ints from 0 to 65535.
                    for (var iSample = 0; iSample < endSample;)
                    {
                        // compress 16 samples of output data into one
                        var oneOutput = 0;
                        // The mask starts one bit above the top and is shifted before use, so the
                        // first sample of a group sets 0x8000 and the sixteenth sets 0x0001; a
                        // short last group leaves its low bits zero. Example: true, false, true
                        // and then the end of data gives 0x8000 | 0x2000 = 0xA000.
                        var bitMask = 0x10000;
                        for (var iBit = 0; iBit < 16 && iSample < endSample; iBit++)
                        {
                            bitMask = bitMask >> 1;
                            if (outputChannel.Data[iSample++] == true)
                            {
                                oneOutput = oneOutput | bitMask;
                            }
                        }

                        signalChecksum += oneOutput;
                    }

                    // number of 16 bit values holding the output samples
                    var digitalValueCount = (int)Math.Ceiling((endSample / 16.0));

                    // write the waveform verification command
                    var cTransientWaveformVerify = new FCommandTransientWaveformVerify();
                    // The digital length is counted in packed words, ceil(endSample / 16); for
                    // example 20 samples need 2 words, the second holding only 4 bits.
                    cTransientWaveformVerify.TotalNumberOfValues = digitalValueCount;

                    cTransientWaveformVerify.TypeOfWaveform = ObsaroColF6000Constants.F6xTypeOfWaveform.F6xWaveformDigital;
                    cTransientWaveformVerify.TestName = "Obsaro";
                    cTransientWaveformVerify.SourceLabel = ow.ChannelID;
                    cTransientWaveformVerify.Checksum = signalChecksum;
                    cTransientWaveformVerify.Execute(instrument.Channel);

                    if (cTransientWaveformVerify.TransientResponseError != ObsaroColF6000Constants.F6xTransientResponseError.F6xNoError)
                    {
                        anyWaveformDownloaded = true;
                        var cTransientWaveformStart = new FCommandTransientWaveformStart();
                        cTransientWaveformStart.TotalNumberOfSamples = digitalValueCount;
                        cTransientWaveformStart.TypeOfWaveform =
                            ObsaroColF6000Constants.F6xTypeOfWaveform.F6xWaveformDigital;
                        cTransientWaveformStart.SourceName = ow.ChannelID;
                        cTransientWaveformStart.TestName = "Obsaro";
                        cTransientWaveformStart.Execute(instrument.Channel);
                        CheckError(cTransientWaveformStart.SystemError, cTransientWaveformStart.Error,
                            cTransientWaveformStart.TransientResponseError);

                        var iSamplesProcessed = 0;

                        while (iSamplesProcessed < endSample)
                        {
                            // Chunks hold 7920 samples, which is 495 whole words, so every chunk
                            // but the last starts on a word boundary and iSamplesProcessed / 16
                            // gives its exact word index.
                            var iNumberOfValuesThisTime =
                                Math.Min(
                                    7920, // Hard coded maximum number of samples to write per waveform fill command
                                    endSample - iSamplesProcessed);
                            // not done yet, write another waveform fill command
                            var iNumberOfDigitalValuesThisTime = (int)Math.Ceiling(iNumberOfValuesThisTime / 16.0);

                            var cWaveformFill = new FCommandTransientWaveformFill();
                            cWaveformFill.NumberOfValues = iNumberOfDigitalValuesThisTime;
                            cWaveformFill.StartSampleNumber = iSamplesProcessed / 16;
                            cWaveformFill.Samples = new short[iNumberOfDigitalValuesThisTime];

                            // The chunk end bounds both packing loops, so the last chunk stops
                            // mid-word instead of reading past endSample.
                            var iFinalSamplesProcessed = iSamplesProcessed + iNumberOfValuesThisTime;

                            var iSample = 0;
                            // for each of the digital samples
                            while (iSamplesProcessed < iFinalSamplesProcessed)
                            {
                                // compress 16 samples of output data into one
                                var oneOutput = 0;
                                var bitMask = 0x10000;
                                for (var iBit = 0;
                                     iBit < 16 && iSamplesProcessed < iFinalSamplesProcessed;
                                     iBit++)
                                {
                                    bitMask = bitMask >> 1;
                                    if (outputChannel.Data[iSamplesProcessed++] == true)
                                    {
                                        oneOutput = oneOutput | bitMask;
                                    }
                                }

                                // The cast to short keeps the 16-bit pattern, so a word with its
                                // top bit set is stored as a negative short while the checksum
                                // counted it as positive.
                                cWaveformFill.Samples[iSample++] = (short)oneOutput;
                            }

                            cWaveformFill.Execute(instrument.Channel);
                            CheckError(cWaveformFill.SystemError, cWaveformFill.Error,
                                cWaveformFill.TransientResponseError);

                            // Progress here counts boolean samples, not packed words.
                            instrument.CurrentPlaybackSample = iSamplesProcessed;
                        }

                        var cWaveformEnd = new FCommandTransientWaveformEnd();
                        cWaveformEnd.CheckSum = (uint)signalChecksum;
                        // The end command takes the word count, the same length given to the
                        // verify and start commands.
                        cWaveformEnd.LastSampleNumberPlusOne = (uint)digitalValueCount;
                        cWaveformEnd.Execute(instrument.Channel);
                        CheckError(cWaveformEnd.SystemError, cWaveformEnd.Error, cWaveformEnd.ResponseError);
                    }
                    else
                    {
                        CheckError(cTransientWaveformVerify.SystemError,
                            cTransientWaveformVerify.Error,
                            cTransientWaveformVerify.TransientResponseError);
                    }
                }
            } // for each wiredoutput waveform

            {
                // the session end command is only needed when a waveform was downloaded
                if (anyWaveformDownloaded)
                {
                    // Sent only when at least one source or output was downloaded in this call.
                    var cSessionEnd = new FCommandTransientDownloadSessionEnd();
                    cSessionEnd.Execute(instrument.Channel);
                    CheckError(cSessionEnd.SystemError, cSessionEnd.Error, cSessionEnd.TransientResponseError);
                }

                // send the three detailed commands

                // step 1,  configure the transient
                var cTransientDetailedConfiguration = new FCommandTransientDetailedConfiguration();
                cTransientDetailedConfiguration.TestName = "Obsaro";
                // The battery amplitude and state are both set to their inherit values.
                cTransientDetailedConfiguration.BatteryAmplitude = ObsaroColF6000Constants.F6xInheritBatteryAmplitude;
                cTransientDetailedConfiguration.BatteryState =
                    ObsaroColF6000Constants.F6xBatteryState.F6xBatteryInherit;

                cTransientDetailedConfiguration.StartSample = 0;
                cTransientDetailedConfiguration.NumberOfSamplesToRun = 0;
                // Any PlaybackRunMode other than Continuous runs the waveform once.
                if (test.PlaybackRunMode == EPlaybackRunMode.Continuous)
                {
                    cTransientDetailedConfiguration.RunMode =
                        ObsaroColF6000Constants.F6xTransientRunMode.F6xRunContinuous;
                }
                else
                {
                    cTransientDetailedConfiguration.RunMode =
                        ObsaroColF6000Constants.F6xTransientRunMode.F6xRunOnce;
                }

                cTransientDetailedConfiguration.SampleRate = 10000000;
                cTransientDetailedConfiguration.FilterFrequency = 10000;
                cTransientDetailedConfiguration.FilterType =
                    ObsaroColF6000Constants.F6xTransientFilterType.F6xFilterBypass;

                // configure the timers

                var timers = test.Timers;
                foreach (PlaybackTimer timer in timers)
                {
                    var timerConfiguration = new TimerConfiguration();
                    timerConfiguration.Name = timer.Trigger.ChannelID;
                    timerConfiguration.SenseContact =
                        F6000StateSimulationExecute.DetermineSenseContact(timer.Trigger, timer.Event);
                    // Timer start samples are 1-based in the test and sent 0-based, so StartSample
                    // 1 becomes 0.
                    timerConfiguration.StartAtSample = timer.StartSample - 1;
                    cTransientDetailedConfiguration.Timers.Add(timerConfiguration);
                }

                // 3:  configure the sources

                foreach (Source src in test.Sources)
                {
                    // Sources are filtered the same way as in the download loop, so the configured
                    // sources are exactly those whose waveforms were verified or downloaded.
                    var aChannel = src.ComtradeChannel;
                    if (aChannel is null)
                    {
                        continue;
                    }

                    var sourceConfiguration = new SourceConfiguration();
                    sourceConfiguration.SourceLabel = test.GetChannelID(src.Index);
                    // The range is TestMaximum scaled by sqrt(2)/2 and by 1,000,000, then rounded;
                    // for example TestMaximum 10 gives 7071067.8, sent as 7071068. The amplitude
                    // is set equal to the range.
                    sourceConfiguration.SourceRange =
                        (int)Math.Round(Math.Sqrt(2) / 2 * aChannel.TestMaximum * 1000000);
                    sourceConfiguration.SourceAmplitude = sourceConfiguration.SourceRange;
                    sourceConfiguration.ACOrDCSource = ObsaroColF6000Constants.F6xRangeACOrDC.F6xRangeAC;

                    cTransientDetailedConfiguration.Sources.Add(sourceConfiguration);
                }

                // 4:  configure the output settings
                cTransientDetailedConfiguration.OutputSettings.Clear();

                for (var i = 0; i < test.WiredOutputs.Count; i++)
                {
                    var wiredOutput = test.WiredOutputs[i];
                    // Only enabled outputs get a setting, whereas the download loop sends every
                    // output that has a Comtrade channel; OutputOn carries the output's IsInvert
                    // flag.
                    if (wiredOutput.Enabled)
                    {
                        var outputSetting = new F6xOutputSetting();
                        outputSetting.OutputLabel = wiredOutput.ChannelID;
                        outputSetting.OutputOn = wiredOutput.IsInvert;

                        cTransientDetailedConfiguration.OutputSettings.Add(outputSetting);
                    }
                }

                // Sent once all timers, sources and output settings have been added, and before
                // the record setup and the input report.
                cTransientDetailedConfiguration.Execute(instrument.Channel);
                CheckError(cTransientDetailedConfiguration.SystemError, cTransientDetailedConfiguration.Error,
                    cTransientDetailedConfiguration.ResponseError);

                // configure the record settings
                F6000RecordExecute.Setup(instrument, test);

                // step 2:  configure the input report

                var cTransientStartInputReport = new FCommandTransientStartInputReport();

                // NumberOfStates is the value IndexToActiveIndex returns for the full state count;
                // the loop below gives the end marker to the state whose running count equals it.
                var iActiveStates = PlaybackState.IndexToActiveIndex(test, test.States.Count);
                cTransientStartInputReport.NumberOfStates = iActiveStates;
                cTransientStartInputReport.Execute(instrument.Channel);
                CheckError(cTransientStartInputReport.SystemError, cTransientStartInputReport.Error);

                var iState = 0;

                foreach (PlaybackState state in test.States)
                {
                    if (!state.IsActive)
                    {
                        continue;
                    }

                    // NextState is the running count of active states sent so far: with three
                    // active states they get 1, 2 and, for the last, F6xStateNumberEnd3 instead of
                    // 3. Inactive states are skipped and take no number.
                    if (++iState == iActiveStates)
                    {
                        iState = ObsaroColF6000Constants.F6xStateNumberEnd3;
                    }

                    var cTransientInputReportState = new FCommandTransientInputReportState();


                    // States hold 1-based inclusive sample ranges; StartSample 1 and EndSample 100
                    // are sent as start 0 with 100 samples.
                    cTransientInputReportState.StartSample = state.StartSample - 1; // To 0 based

                    cTransientInputReportState.NumberOfSamples = (uint)(state.EndSample - state.StartSample + 1);
                    cTransientInputReportState.NextState = (short)iState;

                    cTransientInputReportState.LoopCount = (uint)state.TransitionLoopCount;
                    cTransientInputReportState.TransitionState =
                        (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
                    cTransientInputReportState.SenseCheckState =
                        (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;

                    // Without IncludeStates every state loops once and keeps the unused transition
                    // state; otherwise only a state's first transition is used, and it jumps to
                    // the same number as NextState.
                    if (!test.IncludeStates)
                    {
                        cTransientInputReportState.LoopCount = 1;
                    }
                    else if (state.Transitions.Count > 0 && state.Transitions[0] != null)
                    {
                        var stateTransition = state.Transitions[0];

                        cTransientInputReportState.TransitionLabel = stateTransition.Trigger.ChannelID;
                        cTransientInputReportState.TransitionState = (short)iState;
                        // SenseEndLoop maps to mode 0, and every other transition mode maps to 1.
                        cTransientInputReportState.TransitionMode =
                            (ushort)(state.TransitionMode ==
                                     EPBTransitionMode.SenseEndLoop
                                         ? 0
                                         : 1);
                        cTransientInputReportState.TransitionContact =
                            (ushort)F6000StateSimulationExecute.DetermineSenseContact(stateTransition.Trigger,
                                stateTransition.Event);
                    }

                    cTransientInputReportState.Execute(instrument.Channel);
                    CheckError(cTransientInputReportState.SystemError, cTransientInputReportState.Error,
                        cTransientInputReportState.ResponseError);
                }

                // Closes the input report after every active state has been sent.
                var cTransientEndInputReport = new FCommandTransientEndInputReport();
                cTransientEndInputReport.Execute(instrument.Channel);
                CheckError(cTransientEndInputReport.SystemError, cTransientEndInputReport.Error,
                    cTransientEndInputReport.ResponseError);

                // 3:  run transient

                var cTransientRun = new FCommandTransientRunTransient();

                // Run modes other than GoAt and PresetUntil start immediately, yet RunTime's hour,
                // minute and second are sent in every case.
                var eWhenToRun = ObsaroColF6000Constants.F6xWhenToRun.F6xWtrImmediate;

                switch (test.RunMode)
                {
                    case ERunMode.GoAt:
                        eWhenToRun = ObsaroColF6000Constants.F6xWhenToRun.F6xWtrGoAt;
                        break;
                    case ERunMode.PresetUntil:
                        eWhenToRun = ObsaroColF6000Constants.F6xWhenToRun.F6xWtrPresetUntil;
                        break;
                }

                cTransientRun.Hour = test.RunTime.Hour;
                cTransientRun.Minute = test.RunTime.Minute;
                cTransientRun.Second = test.RunTime.Second;
                cTransientRun.WhenToRun = eWhenToRun;

                cTransientRun.Execute(instrument.Channel);
                CheckError(cTransientRun.SystemError, cTransientRun.Error, cTransientRun.ResponseError);

                // monitor until the simulation is complete
                var cTransientMonitorStatus = new FCommandTransientMonitorStatus();

                do
                {
                    // Polls every 500 ms; the loop exits only when the reported run status is
                    // F6xIdle.
                    Thread.Sleep(500);
                    cTransientMonitorStatus.Execute(instrument.Channel);
                } while (cTransientMonitorStatus.RunStatus != ObsaroColF6000Constants.F6xRunStatus.F6xIdle);

                // get the timer results
                if (timers != null && timers.Count != 0)
                {
                    // Timer results are fetched only when the test has timers, and the
                    // no-operation result is added to the test before any of the instrument's
                    // results.
                    var cTransientGetTimers = new FCommandTransientGetTimers();
                    cTransientGetTimers.Execute(instrument.Channel);

                    // always add a nooperation timer to the state list, since we always has no-operation start
                    // as the very first state in the state list even the timer list is empty
                    test.AddNoOperationResultToTimers();

                    if (cTransientGetTimers.TimerResults.Count != 0)
                    {
                        foreach (F6xTimerResult r in cTransientGetTimers.TimerResults)
                        {
                            test.AddResultToTimer(r);
                        }
                    }
                }

                // get the report from the instrument
                F6000RecordExecute.GetResults(instrument, test);
            }
        }

        /// <summary>
        /// For replies with a boolean response flag: true becomes the message "Failed".
        /// </summary>
        private static void CheckError(bool bSystemError, byte iError, bool bResponseError)
        {
            CheckError(bSystemError, iError, bResponseError ? "Failed" : null);
        }

        /// <summary>
        /// For transient enum errors: the zero value means no error, and any other value is
        /// reported by its enum name.
        /// </summary>
        private static void CheckError(
            bool bSystemError,
            byte iError,
            ObsaroColF6000Constants.F6xTransientResponseError eTransientError)
        {
            CheckError(
                bSystemError,
                iError,
                eTransientError == 0
                    ? null
                    : eTransientError.ToString());
        }

        /// <summary>
        /// For integer response codes: 0 means no error, and any other code N becomes "Error N".
        /// </summary>
        private static void CheckError(
            bool bSystemError, byte iError, int iResponseError)
        {
            CheckError(bSystemError, iError, iResponseError == 0 ? null : "Error " + iResponseError);
        }

        /// <summary>
        /// For replies that carry no response error field, so only the system and protocol checks
        /// apply.
        /// </summary>
        private static void CheckError(bool bSystemError, byte iError)
        {
            CheckError(bSystemError, iError, null);
        }

        /// <summary>
        /// All overloads end here. The checks run in a fixed order, so a system error is reported
        /// before a nonzero protocol error byte, which is reported before a response message; each
        /// throws a plain Exception and stops the playback at the failing command.
        /// </summary>
        private static void CheckError(bool bSystemError, byte iError, string sError)
        {
            if (bSystemError)
            {
                throw new Exception("System Error");
            }

            if (iError != 0)
            {
                throw new Exception("Protocol Error: " + iError);
            }

            if (sError != null)
            {
                throw new Exception("Transient Response Error: " + sError);
            }
        } // CheckError
    } // class F6000PlaybackExecute
} // F6InterComm
