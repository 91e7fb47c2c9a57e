using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace F6InterComm.Tests
{
    /// <summary>Each job of the library, run from its public call against the stand-in test set.</summary>
    public class JobTests
    {
        /// <summary>
        /// Upper bound in milliseconds for going online and for whole jobs; log lines that follow a
        /// step already seen get shorter 5000 ms waits.
        /// </summary>
        const int Wait = 30000;

        static FInstrument6000 OpenOnline(out ManualResetEvent online)
        {
            var instrument = (FInstrument6000)new F6InstrumentPanel().GetInstrument(false, "127.0.0.1");
            var onlineEvent = new ManualResetEvent(false);
            instrument.NewLineStatus += (s, e) => { if (e.OnlineStatus) onlineEvent.Set(); };
            online = onlineEvent;
            return instrument;
        }

        [Fact]
        public void VerifyInstrumentLan_ReadsIdentityWithIec61850Option()
        {
            using (new StandIn())
            {
                // The array is checked position by position: [0] 'True', [1] 'OK', [2] and [3]
                // carry the F6860 option, [4] the model and [5] the identity with build and CPUID.
                string[] result = new F6InstrumentPanel().VerifyInstrumentLan("127.0.0.1");
                // Closed before the asserts, so a failing assert cannot skip the close.
                new InstrumentHelper().CloseInstrument();

                Assert.Equal("True", result[0]);
                Assert.Equal("OK", result[1]);
                Assert.Contains("F6860", result[2]);
                Assert.Contains("F6860 - IEC 61850", result[3]);
                Assert.Equal("F6150A", result[4]);
                Assert.Equal("F6150A stand-in 12345, Build 773, CPUID 12345", result[5]);
                // A successful verification puts the address at the front of COMM_MRU, which a
                // fresh MRUList of the same name, size 10 and '|' separator reads back.
                Assert.Equal("127.0.0.1", new MRUList("COMM_MRU", 10, '|').Values[0]);
            }
        }

        [Fact]
        public void VerifyInstrumentLan_NothingAnswering_IsNotConnected()
        {
            string[] result = new F6InstrumentPanel().VerifyInstrumentLan("127.0.0.1");
            new InstrumentHelper().CloseInstrument();

            Assert.Equal("Not Connected", result[1]);
        }

        [Fact]
        public void GetInstrument_GoesOnlineByHeartbeat_AndReadsHardware()
        {
            using (var standIn = new StandIn())
            {
                // Collects every instrument state raised; the list is locked on add and on read
                // because the handler may run on another thread than the test.
                var states = new System.Collections.Generic.List<FInstrument.InstrumentState>();
                FInstrument6000 instrument = OpenOnline(out ManualResetEvent online);
                instrument.NewInstrumentState += (s, e) => { lock (states) states.Add(e.NewInstrumentState); };
                try
                {
                    Assert.True(online.WaitOne(Wait));
                    Assert.True(instrument.Online);
                    // Once StandIn has logged a line starting 'cmd 21', HardwarePresentPending
                    // must already be among the recorded states.
                    Assert.True(standIn.WaitFor(l => l.StartsWith("cmd 21"), 5000));
                    lock (states) Assert.Contains(FInstrument.InstrumentState.HardwarePresentPending, states);

                    // The hardware configuration read after going online gives model F6150A with
                    // the F6860 option flag, and the identifier and text helpers report the same
                    // identity.
                    Assert.Equal(ObsaroColF6000Constants.F6xModelId.F6150A, instrument.HardwareConfiguration.ModelId);
                    Assert.True(instrument.HardwareConfiguration.HardwareOptions.HasFlag(EF6xHardwareOptions.F6860));
                    Assert.Equal("F6150A stand-in 12345", instrument.GetHardwareMarketingIdentifier());
                    Assert.Contains("F6150A", instrument.GetHardwareConfigurationText());
                    Assert.True(instrument.IsVariableBatteryPresent());
                }
                finally
                {
                    instrument.Close();
                }
            }
        }
            [Fact]
        public void VerifyInstrumentSerail_ReadsIdentityOverThePtyLine()
        {
            using (var standIn = new StandIn(serial: true))
            {
                // The number and name of the StandIn serial end go in as separate arguments, the
                // number as a string.
                string[] result = new F6InstrumentPanel().VerifyInstrumentSerail(standIn.ComNumber.ToString(), standIn.ComName);

                Assert.Equal(new[] { "True", "OK" }, result.Take(2));
                Assert.Contains("F6860", result[2]);
                Assert.Equal("F6150A", result[4]);
                // After the identity answer, StandIn must also log exactly 'cmd 90' within 5 s.
                Assert.True(standIn.WaitFor(l => l == "cmd 90", 5000));
            }
        }

        /// <summary>One voltage source, two states, a timer started in the first state.</summary>
        static StateSimulationTest BuildStateSimulation()
        {
            // Each state gets its MaxDurationTime, 100000 or 250000, and is linked through
            // ParentTest before being added to States.
            var test = new StateSimulationTest { BaseFrequency = 50 };
            foreach (long duration in new long[] { 100000, 250000 })
            {
                var state = new StateSimulationState { MaxDurationTime = duration };
                state.ParentTest = test;
                test.States.Add(state);
            }
            // The source is inserted after both states exist, and SourceStateValues[0] is then set
            // on each state, 63.5 in the first and 20 in the second.
            test.InsertNewSourceAt(0);
            test.Sources[0].ChannelID = "VA";
            // Configuration is rebuilt from Sources after the channel is named VA, so it reflects
            // that channel.
            test.Configuration = InstrumentConfiguration.BuildFromSources(test.Sources);
            ((StateSimulationState)test.States[0]).SourceStateValues[0].Amplitude = 63.5;
            ((StateSimulationState)test.States[1]).SourceStateValues[0].Amplitude = 20;

            // The same WiredInput object becomes a logic input of the test and the timer's
            // trigger, which the XML test later checks by reference.
            var input = new WiredInput { ChannelID = "LN1", InputType = EWiredInput.Contact };
            test.AddLogicInput(input);
            // ExpectedTime 350000 is the sum of the two durations, 100000 + 250000, with an
            // absolute tolerance of 10 each way.
            var timer = new StateSimulationTimer
            {
                Trigger = input,
                StartState = (StateSimulationState)test.States[0],
                ExpectedTime = 350000,
                Tolerance = new ToleranceAbsolute { PlusTolerance = 10, MinusTolerance = 10 },
            };
            // Like the states, the timer gets its ParentTest before joining Timers.
            timer.ParentTest = test;
            test.Timers.Add(timer);
            return test;
        }

        [Fact]
        public void PerformStateSimulation_RunsToIdle_WithStateEventsAndTimerResult()
        {
            // With no test set answering, the run fails and TestException says so.
            var silent = (FInstrument6000)new F6InstrumentPanel().GetInstrument(false, "127.0.0.1");
            try
            {
                // OperationComplete is raised on failure as well, so this wait ends and
                // TestException can be read.
                var failed = new ManualResetEvent(false);
                silent.OperationComplete += (s, e) => failed.Set();
                silent.PerformStateSimulation(BuildStateSimulation());
                Assert.True(failed.WaitOne(Wait));
                // With no answer, the failure is kept on the instrument as a
                // SerialTimeOutException rather than thrown from PerformStateSimulation.
                Assert.IsType<SerialTimeOutException>(silent.TestException);
            }
            finally
            {
                silent.Close();
            }

            using (var standIn = new StandIn())
            {
                FInstrument6000 instrument = OpenOnline(out ManualResetEvent online);
                try
                {
                    Assert.True(online.WaitOne(Wait));
                    StateSimulationTest test = BuildStateSimulation();
                    var states = new System.Collections.Generic.List<int>();
                    var done = new ManualResetEvent(false);
                    // NewSSimulState reports state numbers counting from 1, so the two-state plan
                    // must give exactly 1 then 2.
                    instrument.NewSSimulState += (s, e) => { lock (states) states.Add(e.SSimulCurrentState); };
                    instrument.OperationComplete += (s, e) => done.Set();

                    instrument.PerformStateSimulation(test);

                    Assert.True(done.WaitOne(Wait));
                    Assert.Null(instrument.TestException);
                    lock (states) Assert.Equal(new[] { 1, 2 }, states);
                    // One 'cmd 29' per state; the first one's log line carries state 1's single
                    // source and its 100000 duration.
                    Assert.Equal(2, standIn.Commands(29).Length);
                    Assert.Contains("cmd 29 state 1, 1 sources, duration 100000", standIn.Lines);
                    TimerResult result = test.Timers[0].Result;
                    // 350000 lies inside 350000 ± 10, so the timer result is Pass.
                    Assert.Equal(350000, result.ActualValue);
                    Assert.Equal(EResult.Pass, result.ResultType);
                }
                finally
                {
                    instrument.Close();
                }
            }
        }

        [Fact]
        public void PerformPlaybackTest_DownloadsTheWaveformOnce_AndRuns()
        {
            using (var standIn = new StandIn())
            {
                FInstrument6000 instrument = OpenOnline(out ManualResetEvent online);
                try
                {
                    Assert.True(online.WaitOne(Wait));
                    var test = new PlaybackTest();
                    // One sample rate of 1000, ending at sample 1000, covers the 1000 samples
                    // added below.
                    test.Comtrade.ComtradeHeader.ComtradeSampleRates.Add(new ComtradeSampleRate { Rate = 1000, EndSample = 1000 });
                    // A raw range of ±1000 bounds the sine below: amplitude 1000 with a period of
                    // 20 samples, so i = 5 gives 1000 and i = 15 gives -1000.
                    var channel = new AnalogChannel { RawMaximum = 1000, RawMinimum = -1000, Scale = 0.1, TestScaling = 1, ScaleType = EScaleType.Secondary };
                    // Partitions for all 1000 samples are allocated before the first AddSample.
                    channel.AllocateSamplePartitions(1000);
                    for (int i = 0; i < 1000; i++)
                        channel.AddSample((int)Math.Round(1000 * Math.Sin(2 * Math.PI * i / 20)), i);
                    test.Comtrade.AnalogChannels.Add(channel);
                    test.InsertNewSourceAt(0);
                    test.Sources[0].ChannelID = "VA";
                    test.Configuration = InstrumentConfiguration.BuildFromSources(test.Sources);
                    // The source's ComtradeChannel is set after Configuration has been built from
                    // Sources.
                    test.Sources[0].ComtradeChannel = channel;
                    // The one state plays samples 1 to 1000, the whole channel.
                    var state = new PlaybackState { StartSample = 1, EndSample = 1000 };
                    state.ParentTest = test;
                    test.States.Add(state);
                    var samples = new System.Collections.Generic.List<int>();
                    instrument.NewPlaybackState += (s, e) => { lock (samples) samples.Add(e.CurrentSample); };
                    // An AutoResetEvent because the test runs twice: each WaitOne consumes the
                    // signal, so the second wait needs the second OperationComplete. A
                    // ManualResetEvent would stay set and let the second wait pass at once.
                    var done = new AutoResetEvent(false);
                    instrument.OperationComplete += (s, e) => done.Set();

                    instrument.PerformPlaybackTest(test);
                    Assert.True(done.WaitOne(Wait));
                    Assert.Null(instrument.TestException);
                    // Sample progress arrives in steps and ends on 1000, the state's EndSample.
                    lock (samples) Assert.Equal(new[] { 495, 990, 1000 }, samples);
                    Assert.Contains("cmd 50 VA stored", standIn.Lines);
                    Assert.Contains("cmd 54 running", standIn.Lines);

                    // The waveform is now loaded: a second run verifies it and downloads nothing.
                    instrument.PerformPlaybackTest(test);
                    Assert.True(done.WaitOne(Wait));
                    Assert.Null(instrument.TestException);
                    // The second run logs 'cmd 52 VA loaded'. Across both runs 'cmd 48' still
                    // appears once and 'cmd 54' twice, once per run.
                    Assert.Contains("cmd 52 VA loaded", standIn.Lines);
                    Assert.Single(standIn.Commands(48));
                    Assert.Equal(2, standIn.Commands(54).Length);
                }
                finally
                {
                    instrument.Close();
                }
            }
        }

        [Fact]
        public void PerformRecording_CountsTheSamples()
        {
            using (var standIn = new StandIn())
            {
                FInstrument6000 instrument = OpenOnline(out ManualResetEvent online);
                try
                {
                    Assert.True(online.WaitOne(Wait));
                    // Recording is enabled with K10 sampling, Duration 5000 and an immediate
                    // trigger; the run is expected to give 50 samples.
                    var test = new RecordingTest();
                    test.InsertNewSourceAt(0);
                    test.Sources[0].ChannelID = "VA";
                    test.Configuration = InstrumentConfiguration.BuildFromSources(test.Sources);
                    test.RecordingModel.RecordingEnabled = true;
                    test.RecordingModel.Sampling = ESampling.K10;
                    test.RecordingModel.Duration = 5000;
                    test.RecordingModel.Trigger = new RecordingTriggerImmediate();
                    var states = new System.Collections.Generic.List<FInstrument.RecordingState>();
                    instrument.NewRecordingState += (s, e) => { lock (states) states.Add(e.NewRecordingState); };
                    var done = new ManualResetEvent(false);
                    instrument.OperationComplete += (s, e) => done.Set();

                    instrument.PerformRecording(test);

                    Assert.True(done.WaitOne(Wait));
                    Assert.Null(instrument.TestException);
                    // The same count, 50, must show in the instrument's counter, in the source's
                    // Results and in the 'cmd 86' log line.
                    Assert.Equal(50, instrument.CurrentSamplesRecorded);
                    Assert.Equal(50, test.Sources[0].Results.Length);
                    Assert.Contains("cmd 86 50 samples, 0 inputs, 1 sources", standIn.Lines);
                    // The 'cmd 85' lines may still arrive after OperationComplete, so the test
                    // spins for up to 5 s until there are three.
                    Assert.True(SpinWait.SpinUntil(() => standIn.Commands(85).Length == 3, 5000));
                    // The recorded states start with Armed and end with Idle.
                    lock (states) Assert.Equal(FInstrument.RecordingState.Armed, states.First());
                    lock (states) Assert.Equal(FInstrument.RecordingState.Idle, states.Last());
                }
                finally
                {
                    instrument.Close();
                }
            }
        }

        [Fact]
        public void Battery_OnAndOff_ThenSetIP()
        {
            using (var standIn = new StandIn())
            {
                FInstrument6000 instrument = OpenOnline(out ManualResetEvent online);
                try
                {
                    Assert.True(online.WaitOne(Wait));
                    // Exactly these six voltages, as strings in ascending order.
                    Assert.Equal(new[] { "24", "48", "110", "125", "220", "250" }, instrument.GetValidBatteryVoltages());

                    instrument.BatteryOn(110);
                    // 110 shows on the line as 11000, the voltage times 100.
                    Assert.True(standIn.WaitFor(l => l == "cmd 37 on 11000", Wait));
                    // IsBatteryOn and CurrentBatteryVoltage change only after the command goes
                    // out, so the test spins until the flag is set.
                    Assert.True(SpinWait.SpinUntil(() => instrument.IsBatteryOn, Wait));
                    Assert.Equal(110, instrument.CurrentBatteryVoltage);

                    instrument.BatteryOff();
                    Assert.True(standIn.WaitFor(l => l == "cmd 37 off", Wait));
                    Assert.True(SpinWait.SpinUntil(() => !instrument.IsBatteryOn, Wait));

                    // The IP command runs directly on the instrument's Channel. Its Error must
                    // stay 0, and StandIn must log the address and mask joined by '/'.
                    var ipSet = new FCommandIPSet
                    {
                        IPAddress = System.Net.IPAddress.Parse("127.0.0.9"),
                        SubnetMask = System.Net.IPAddress.Parse("255.255.255.0"),
                    };
                    ipSet.Execute(instrument.Channel);
                    Assert.Equal(0, ipSet.Error);
                    Assert.True(standIn.WaitFor(l => l == "cmd 25 127.0.0.9/255.255.255.0", 5000));
                }
                finally
                {
                    instrument.Close();
                }
            }
        }

        [Fact]
        public void TestPlan_SavedAndLoadedAsXml_KeepsTimerLinks_AndRecentList()
        {
            StateSimulationTest test = BuildStateSimulation();
            test.TestMessages.AddWarningMessage("range", test.Sources[0].Id, "Amplitude");
            var serializer = new XmlSerializer(typeof(StateSimulationTest));
            // A GUID in the name keeps runs from sharing the temp file, which the finally block
            // deletes.
            string file = Path.Combine(Path.GetTempPath(), "f6plan-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var stream = File.Create(file))
                    serializer.Serialize(stream, test);
                StateSimulationTest loaded;
                using (var stream = File.OpenRead(file))
                    loaded = (StateSimulationTest)serializer.Deserialize(stream);
                // PostProcessDeserialization runs on the loaded plan before any check. After it,
                // the timer's Trigger and StartState must be the very objects in WiredInputs[0]
                // and States[0].
                loaded.PostProcessDeserialization(loaded, null);

                var timer = (StateSimulationTimer)loaded.Timers[0];
                Assert.Same(loaded.WiredInputs[0], timer.Trigger);
                Assert.Same(loaded.States[0], timer.StartState);
                Assert.Equal(63.5, ((StateSimulationState)loaded.States[0]).SourceStateValues[0].Amplitude);
                // The warning added before saving survives with its text and Warning severity.
                Assert.Equal("range", loaded.TestMessages[0].ExceptionMessageText);
                Assert.Equal(ESeverity.Warning, loaded.TestMessages[0].Severity);
            }
            finally
            {
                File.Delete(file);
            }

            // With capacity 3 the newest comes first. a, b, c gives c b a; using a again moves it
            // to the front, a c b; d then pushes b out, leaving d a c. A fresh MRUList of the same
            // name reads that order, and Clear runs before and after.
            var recent = new MRUList("F6TEST_MRU", 3);
            recent.Clear();
            foreach (string address in new[] { "a", "b", "c", "a", "d" })
                recent.Use(address);
            Assert.Equal(new[] { "d", "a", "c" }, new MRUList("F6TEST_MRU", 3).Values);
            recent.Clear();
        }

        [Fact]
        public void StateSimulationState_Clone_CopiesTransitionsWithNewIds()
        {
            StateSimulationTest test = BuildStateSimulation();
            var state = (StateSimulationState)test.States[0];
            // The transition leads from the first state to the second on the LN1 input, with the
            // first state as its parent.
            state.Transitions.Add(new StateTransition { Trigger = test.WiredInputs[0], NextState = test.States[1], ParentState = state });

            // Each transition is copied as a new object with a new Id, and its ParentState is the
            // clone. Trigger and NextState still point at the original input and state, and the
            // original transition keeps its own parent.
            var clone = (StateSimulationState)state.Clone();

            StateTransition copy = Assert.Single(clone.Transitions.Cast<StateTransition>());
            Assert.NotSame(state.Transitions[0], copy);
            Assert.NotEqual(state.Transitions[0].Id, copy.Id);
            Assert.Same(clone, copy.ParentState);
            Assert.Same(test.WiredInputs[0], copy.Trigger);
            Assert.Same(test.States[1], copy.NextState);
            Assert.Same(state, state.Transitions[0].ParentState);
        }
    }
}
