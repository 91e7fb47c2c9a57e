/*
 * Manages a connection to an instrument over an FChannel and runs a background heartbeat loop that
 * tracks whether the instrument is online. The constructor opens the channel, moves to Idle,
 * starts the worker and counts incoming messages. The worker sends a heartbeat about every ten
 * seconds and treats any message since then as a reply. When the instrument comes back online it
 * reads the hardware configuration, and it carries out battery requests that derived classes only
 * queue as flags. State properties raise change events on every set, except that
 * Idle/HeartbeatPending cycling stays silent. Tests run asynchronously through delegate
 * BeginInvoke, store failures in TestException and raise OperationComplete when done.
 */
using System;
using System.Globalization;
using SerialNET;
using System.Threading;
using log4net;
using System.Reflection;

namespace F6InterComm
{
    /// <summary>
    /// Abstract class defining the interface to the 6000 and 6100 instruments.
    /// </summary>
    public abstract class FInstrument
    {
        #region Enumerations

        /// <summary>
        /// The default value is Closed, so an instance whose channel did not open stays Closed. The
        /// worker moves from Idle to HeartbeatPending and back each cycle, passing through
        /// HardwarePresentPending when the instrument answers while offline.
        /// </summary>
        public enum InstrumentState
        {
            Closed,
            Idle,
            HeartbeatPending,
            HardwarePresentPending,
            TestProcessing,
            TestRunning,
            ResultsGathering
        }

        public enum RecordingState
        {
            Idle,
            Armed,
            Triggered,
            Saving
        }
 
        #endregion

        #region Delegates

        public delegate void StartTestDelegate(TestBase test);
        
        #endregion // Delegates

        #region Private member variables

        /// <summary>
        /// Cleared at the start of each PerformTest call and set by the derived Execute methods
        /// when a run fails; read through TestException after OperationComplete.
        /// </summary>
        protected System.Exception m_oTestException;

        private FChannel    m_Channel;
        private bool        m_Disposed = false;

        private InstrumentState _CurrentInstrumentState;
        private RecordingState _CurrentRecordingState;
        private int _CurrentSamplesRecorded;
        private bool _Online;
        private int _MessagesReceived;
        private int _MessagesSent;
        /// <summary>
        /// Number of idle worker cycles between heartbeats; also reused as the retry count in
        /// Cleanup and StartHeartbeatThread.
        /// </summary>
        private readonly int _HeartbeatIntervals = 20;      // 10s
        /// <summary>
        /// Sleep in milliseconds per worker cycle. With 20 intervals the real gap is 21 cycles,
        /// about 10.5 s, because the countdown check also passes once at zero.
        /// </summary>
        private readonly int _HeartbeatInterval  = 500;     // 0.5s
        /// <summary>
        /// The instrument is declared offline when a pending heartbeat is checked with this many
        /// heartbeats counted and no message since the last one, which is the second consecutive
        /// silent heartbeat.
        /// </summary>
        private readonly int _MaxMissedHeartbeats = 2;
        private bool _MessageReceivedSinceLastHeartbeat;
        private int _MissedHeartbeats;
        private Thread _HeartbeatWorkerThread;
        private bool _IsBatteryOn;
        private int _CurrentBatteryVoltage;
        private FCommandReadHardwarePresent _HardwareConfiguration;
        private int _SSimulCurrentState;
        private int _CurrentPlaybackSignal;
        private int _CurrentPlaybackSample;
        private string m_sSlaveIP;
        private string m_sSlaveMask;
        /// <summary>
        /// Countdown decremented once per Idle cycle; a heartbeat is sent when it reads zero before
        /// the decrement.
        /// </summary>
        private int _IntervalsToHeartbeat;

        /// <summary>
        /// Guards Dispose only; the state properties lock on the instance itself and
        /// RequestAbortTest locks on stopLock.
        /// </summary>
        private readonly Object thisCode = new Object();

        #endregion // Private member variables

        #region Events

        public event InstrumentStateChangedEventHandler NewInstrumentState;
        public event RecordingStateChangedEventHandler NewRecordingState;
        public event PlaybackStateChangedEventHandler NewPlaybackState;
        public event SSimulStateChangedEventHandler NewSSimulState;
        public event OnlineChangedEventHandler NewLineStatus;
        public event OperationCompleteEventHandler OperationComplete;
        public event BatteryChangedEventHandler BatteryChanged;

        #endregion // Events

        #region Constructor / Dispose

        /// <summary>
        /// If Open throws ArgumentOutOfRangeException, it is logged and construction still succeeds
        /// with no worker and no message counting; the same holds silently if the channel is not
        /// Opened afterwards. Idle is set before the worker starts because the worker only acts in
        /// Idle or HeartbeatPending.
        /// </summary>
        public FInstrument(FChannel Channel)
        {
            m_Channel = Channel;

            try
            {
                m_Channel.Open();
                if (m_Channel.CurrentChannelState == FChannel.ChannelState.Opened)
                {
                    CurrentInstrumentState = InstrumentState.Idle;
                    StartHeartbeatThread();
                    // Every MessageReceived raised by the channel increments MessagesReceived,
                    // which is what marks a heartbeat as answered.
                    Channel.MessageReceived += new EventHandler(this.OnMessageReceived);
                }
            }
            catch (System.ArgumentOutOfRangeException e1)
            {
                ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                log.Info(e1.ToString());
            }


        }

        /// <summary>
        /// Destructor. The heartbeat worker keeps the instance alive, so call Close() or Dispose().
        /// </summary>
        ~FInstrument()
        {
            Cleanup();
        }

        /// <summary>
        /// Protected cleanup method.
        /// </summary>
        protected virtual void Cleanup()
        {
            if (this.IsBatteryOn)
            {
                // BatteryOff only queues a request that the heartbeat worker performs on its next
                // Idle cycle while online. The loop below therefore polls up to 20 times at 100 ms
                // (about 2 s) for IsBatteryOn to clear. This has to happen before
                // StopHeartbeatThread, since the request is only processed by the running worker.
                BatteryOff();
                int retry = _HeartbeatIntervals;
                while (this.IsBatteryOn && retry-- > 0)
                {
                    Thread.Sleep(100);
                }
                // Reached once all 20 polls have been spent.
                if (retry <= 0)
                {

                    string msg = string.Format(CultureInfo.InvariantCulture, "Failed to turn off battery on instument close.");
                    ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                    log.Error(msg);
                }
            }

            StopHeartbeatThread();

            if (Channel != null)
            {
                Channel.Dispose();
                Channel = null;
            }	
        }

        public void Close()
        {
            Cleanup();
        }

        /// <summary>
        /// The thisCode lock and m_Disposed flag make repeated or concurrent Dispose calls run
        /// Cleanup once, and SuppressFinalize keeps the finalizer from running it again. Close does
        /// not set the flag, so Close followed by Dispose runs Cleanup twice, which Cleanup
        /// tolerates.
        /// </summary>
        public void Dispose()
        {
            lock(this.thisCode)
            {
                if(!m_Disposed)
                {
                    Cleanup();

                    m_Disposed = true;
                    GC.SuppressFinalize(this);
                }
            }
        }

        #endregion // Constructor / Dispose

        #region Public properties

        public System.Exception TestException
        {
            get
            {
                return m_oTestException;
            }
        }

        public FChannel Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                m_Channel = value;
            }
        }

        /// <summary>
        /// Reads and writes the same field as Channel.
        /// </summary>
        public FChannel Channel1
        {
            get
            {
                return m_Channel;
            }
            set
            {
                m_Channel = value;
            }
        }

        /// <summary>
        /// Reads and writes happen under lock(this); the NewInstrumentState event is raised after
        /// the lock is released.
        /// </summary>
        public InstrumentState CurrentInstrumentState
        {
            get
            {
                InstrumentState retval;
                lock(this)
                {
                    retval = _CurrentInstrumentState;
                }
                return retval;
            }
            set
            {
                bool fireEvents = true;
                lock(this)
                {
                    // Only the two heartbeat-cycle transitions are silent: Idle to
                    // HeartbeatPending raises nothing, while Closed to Idle, Idle to
                    // HardwarePresentPending and HardwarePresentPending to Idle all fire.
                    if(  (_CurrentInstrumentState == InstrumentState.Idle  && value == InstrumentState.HeartbeatPending)
                      || (_CurrentInstrumentState == InstrumentState.HeartbeatPending && value == InstrumentState.Idle))
                    {
                        fireEvents = false;
                    }
                    _CurrentInstrumentState = value;
                }
                if(fireEvents)
                {
                    InstrumentStateChangedEventArgs e = new InstrumentStateChangedEventArgs();
                    e.NewInstrumentState = _CurrentInstrumentState;
                    EventHelper.Fire(NewInstrumentState, this, e );
                }
            }
        }

        /// <summary>
        /// Each set raises NewRecordingState carrying the current CurrentSamplesRecorded. To report
        /// a count with the new state, set the sample count first; setting the count alone raises
        /// nothing.
        /// </summary>
        public RecordingState CurrentRecordingState
        {
            get
            {
                RecordingState retval;
                lock(this)
                {
                    retval = _CurrentRecordingState;
                }
                return retval;
            }
            set
            {
                lock(this)
                {
                    _CurrentRecordingState = value;
                }

                RecordingStateChangedEventArgs e = new RecordingStateChangedEventArgs();
                e.NewRecordingState = _CurrentRecordingState;
                e.SamplesRecorded = _CurrentSamplesRecorded;
                EventHelper.Fire(NewRecordingState, this, e);
            }
        }

        public int CurrentSamplesRecorded
        {
            get
            {
               return _CurrentSamplesRecorded;
            }
            set
            {
               _CurrentSamplesRecorded = value;
            }
        }

        public int CurrentPlaybackSample
        {
            get
            {
                int retval;
                lock(this)
                {
                    retval = _CurrentPlaybackSample;
                }
                return retval;
            }
            // The event also carries CurrentPlaybackSignal, and setting that property raises
            // nothing, so assign the signal before the sample.
            set
            {
                lock(this)
                {
                    _CurrentPlaybackSample = value;
                }
                PlaybackStateChangedEventArgs e = new PlaybackStateChangedEventArgs();
                e.CurrentSignal = _CurrentPlaybackSignal;
                e.CurrentSample = _CurrentPlaybackSample;
                EventHelper.Fire(NewPlaybackState, this, e);
            }
        }

        public int CurrentPlaybackSignal
        {
            get
            {
                return _CurrentPlaybackSignal;
            }
            set
            {
                _CurrentPlaybackSignal = value;
            }
        }

        /// <summary>
        /// Raises NewSSimulState on every set, even when the value is unchanged.
        /// </summary>
        public int SSimulCurrentState
        {
            get
            {
                int retval;
                lock(this)
                {
                    retval = _SSimulCurrentState;
                }
                return retval;
            }
            set
            {
                lock(this)
                {
                    _SSimulCurrentState = value;
                }

                SSimulStateChangedEventArgs e = new SSimulStateChangedEventArgs();
                e.SSimulCurrentState = _SSimulCurrentState;
                EventHelper.Fire(NewSSimulState, this, e);
            }
        }

        /// <summary>
        /// Raises NewLineStatus on every set, including repeats: the worker sets false again on
        /// each further unanswered heartbeat while offline.
        /// </summary>
        public bool Online
        {
            get
            {
                bool retval;
                lock(this)
                {
                    retval = _Online;
                }
                return retval;
            }
            set
            {
                lock(this)
                {
                    _Online = value;
                }
                OnlineChangedEventArgs e = new OnlineChangedEventArgs();
                e.OnlineStatus = _Online;
                EventHelper.Fire(NewLineStatus, this, e);
            }
        }

        /// <summary>
        /// Any nonzero count marks the current heartbeat as answered, and zero clears the mark.
        /// OnMessageReceived only increments, so after the first message the flag is set again on
        /// each new message until the worker clears it or the count is reset to zero.
        /// </summary>
        public int MessagesReceived
        {
            get
            {
                return _MessagesReceived;
            }
            set
            {
                _MessagesReceived = value;
                if(value != 0)
                {
                    MessageReceivedSinceLastHeartbeat = true;
                }
                else
                {
                    MessageReceivedSinceLastHeartbeat = false;
                }
            }
        }

        public int MessagesSent
        {
            get
            {
                return _MessagesSent;
            }
            set
            {
                _MessagesSent = value;
            }
        }

        /// <summary>
        /// Raises BatteryChanged on every set. The worker sets it after performing a request or on
        /// going offline, and Cleanup polls it.
        /// </summary>
        public bool IsBatteryOn
        {
            get
            {
                return _IsBatteryOn;
            }
            set
            {
                _IsBatteryOn = value;
                EventHelper.Fire(BatteryChanged, this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Holds the value returned by SetBatteryOn, which may differ from the requested voltage.
        /// </summary>
        public int CurrentBatteryVoltage
        {
            get
            {
                return _CurrentBatteryVoltage;
            }
        }

        /// <summary>
        /// Set by the worker when the instrument comes back online and cleared when it goes
        /// offline; null means no accepted configuration.
        /// </summary>
        public FCommandReadHardwarePresent HardwareConfiguration
        {
            get
            {
                return _HardwareConfiguration;
            }
        }

        public string SlaveIP
        {
            get
            {
                return m_sSlaveIP;
            }
            set
            {
                m_sSlaveIP = value;
            }
        }

        public string SlaveMask
        {
            get
            {
                return m_sSlaveMask; 
            }
            set
            {
                m_sSlaveMask = value;
            }
        }

        #endregion // Public properties

        #region HeartBeat Thread
        
        #region Thread Properties

        /// <summary>
        /// Written by the MessagesReceived setter and cleared by the worker after each heartbeat
        /// check.
        /// </summary>
        protected bool MessageReceivedSinceLastHeartbeat
        {
            get
            {
                return _MessageReceivedSinceLastHeartbeat;
            }
            set
            {
                _MessageReceivedSinceLastHeartbeat = value;
            }
        }

        /// <summary>
        /// Incremented when a heartbeat is sent and reset when a message arrives before the next
        /// check; compared against _MaxMissedHeartbeats.
        /// </summary>
        protected int MissedHeartbeats
        {
            get
            {
                return _MissedHeartbeats;
            }
            set
            {
                _MissedHeartbeats = value;
            }
        }

        protected Thread HeartbeatWorkerThread
        {
            get
            {
                return _HeartbeatWorkerThread;
            }
            set
            {
                _HeartbeatWorkerThread = value;
            }
        }
        #endregion // Thread Properties

        #region Public Methods

        /// <summary>
        /// Does nothing if a worker already exists. The worker is a background thread, so it does
        /// not keep the process running. AbortThread is cleared before start so that a previous
        /// stop does not end the new loop at once.
        /// </summary>
        public void StartHeartbeatThread()
        {
            if (HeartbeatWorkerThread == null)
            {
                ThreadStart start = new ThreadStart(HeartbeatWorker);

                HeartbeatWorkerThread = new Thread(start);
                HeartbeatWorkerThread.Name = "HeartBeat Worker";
                HeartbeatWorkerThread.IsBackground = true;
                AbortThread = false;

                HeartbeatWorkerThread.Start();

                // Give the thread a chance to start running
                // Yield to the thread 20x to make sure it has started
                int retry = _HeartbeatIntervals;
                // Polls every 10 ms while the thread is still Unstarted. The check runs for retry
                // 20 down to 0, so it gives up after 21 polls, about 210 ms, logging and throwing
                // ThreadStateException.
                while (HeartbeatWorkerThread.ThreadState == ThreadState.Unstarted)
                {
                    Thread.Sleep(10);
                    if (retry-- == 0)
                    {
                        ThreadStateException tse = new ThreadStateException(HeartbeatWorkerThread.Name);
                        ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                        log.Error(tse.ToString());
                        throw tse;
                    }
                }
            }
        }

        /// <summary>
        /// The worker reads AbortThread only at the top of each cycle, so Join can wait up to one
        /// 500 ms sleep plus any command in progress. Clearing the field lets StartHeartbeatThread
        /// create a new worker.
        /// </summary>
        public void StopHeartbeatThread()
        {
            if (HeartbeatWorkerThread != null)
            {
                AbortThread = true;
                HeartbeatWorkerThread.Join();
                HeartbeatWorkerThread = null;
            }
        }
        #endregion // Public Methods

        #region Message functions

        /// <summary>
        /// Subscribed to the channel's MessageReceived event in the constructor, once per message.
        /// </summary>
        void OnMessageReceived(object sender, EventArgs e)
        {
            // Count messages received
            MessagesReceived++;
        }

        #endregion // Message functions

        #region Instrument functions

        /// <summary>
        /// Derived classes implement these as requests: they set the flags below, and the worker
        /// calls SetBatteryOff or SetBatteryOn on its next Idle cycle.
        /// </summary>
        abstract public void BatteryOff();
        abstract public void BatteryOn(int voltage);

        /// <summary>
        /// Called only by the worker. The default does nothing, and the default SetBatteryOn
        /// returns 0, which the worker stores as CurrentBatteryVoltage.
        /// </summary>
        public virtual void SetBatteryOff()
        {

        }

        public virtual int SetBatteryOn(int voltage)
        {
            return 0;
        }

        protected bool RequestBatteryOff
        {
            get
            {
                return _RequestBatteryOff;
            }
            set
            {
                _RequestBatteryOff = value;
            }
        }

        protected bool RequestBatteryOn
        {
            get
            {
                return _RequestBatteryOn;
            }
            set
            {
                _RequestBatteryOn = value;
            }
        }

        /// <summary>
        /// Voltage passed to SetBatteryOn when the worker handles a battery-on request.
        /// </summary>
        protected int BatteryVoltage
        {
            get
            {
                return _BatteryVoltage;
            }
            set
            {
                _BatteryVoltage = value;
            }
        }

        /// <summary>
        /// Called by the worker when the countdown expires. The heartbeat counts as answered only
        /// if some channel message arrives before the worker's next check.
        /// </summary>
        abstract public void Heartbeat();

        private bool _RequestBatteryOff;
        private bool _RequestBatteryOn;
        private int _BatteryVoltage;

        #endregion // Instrument functions

        #region Worker Thread Infustructure

        /// <summary>
        /// Guards RequestAbortTest, which is set by AbortTest and read by running test code.
        /// </summary>
        private readonly Object stopLock = new Object();

        public bool RequestAbortTest
        {
            get
            {
                bool retval;
                lock (this.stopLock)
                {
                    retval = _RequestAbortTest;
                }
                return retval;
            }
            set
            {
                lock (this.stopLock)
                {
                    _RequestAbortTest = value;
                }
            }
        }

        /// <summary>
        /// Read by the worker at the top of each cycle; set by StopHeartbeatThread and cleared by
        /// StartHeartbeatThread.
        /// </summary>
        protected bool AbortThread
        {
            get
            {
                return _AbortThread;
            }
            set
            {
                _AbortThread = value;
            }
        }

        // Set to true when we want to abort the test 
        private bool _RequestAbortTest = false;
        private bool _AbortThread      = false;

        /// <summary>
        /// Each cycle first settles a pending heartbeat. Then, while Idle, it performs at most one
        /// battery request and counts down to the next heartbeat, and finally it sleeps 500 ms.
        /// Starting the countdown at 1 sends the first heartbeat on the second cycle, about 0.5 s
        /// after start, and every 21 Idle cycles after that. The request and abort flags are
        /// cleared first so nothing left from an earlier run is acted on.
        /// </summary>
        protected void HeartbeatWorker()
        {
            RequestBatteryOff        = false;
            RequestBatteryOn         = false;
            RequestAbortTest         = false;

            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

            _IntervalsToHeartbeat = 1;
            try
            {
                while (!AbortThread)
                {
                    // We have just heartbeated check if we have heard back from the instrument
                    if (CurrentInstrumentState == InstrumentState.HeartbeatPending)
                    {
                        // A reply resets the miss count. Coming back online enters
                        // HardwarePresentPending while the configuration is read; a null result
                        // keeps Online false, so the read is retried after the next answered
                        // heartbeat.
                        if (MessageReceivedSinceLastHeartbeat)
                        {
                            MissedHeartbeats = 0;

                            // Update instrument configuration, as it may have changed since we are offline
                            if (!Online)
                            {
                                CurrentInstrumentState = FInstrument.InstrumentState.HardwarePresentPending;
                                _HardwareConfiguration = (FCommandReadHardwarePresent)GetHardwareConfiguration();

                                if (_HardwareConfiguration != null)
                                {
                                    Online = true;
                                }
                            }
                        }
                        else if (MissedHeartbeats >= _MaxMissedHeartbeats)
                        {
                            // With no reply and two heartbeats counted, the instrument is taken
                            // offline. A pending battery-off is dropped, the battery is reported
                            // off, and the configuration is cleared so the next reply reads it
                            // again. A first miss only leaves the count at 1 and changes nothing.
                            Online = false;
                            RequestBatteryOff = false;
                            IsBatteryOn = false;
                            _HardwareConfiguration = null;
                        }

                        // Returns to Idle (silent from HeartbeatPending) and clears the reply flag
                        // so the next heartbeat is judged only on new messages.
                        CurrentInstrumentState = InstrumentState.Idle;
                        MessageReceivedSinceLastHeartbeat = false;
                    }

                    // Now check if there is a operation to perform
                    if (CurrentInstrumentState == InstrumentState.Idle)
                    {
                        // Battery requests wait until the instrument is online. Off is checked
                        // first, so if both flags are set the on request runs a cycle later.
                        if(RequestBatteryOff && Online)
                        {
                            SetBatteryOff();
                            RequestBatteryOff = false;
                            IsBatteryOn = false;
                        }
                        else if(RequestBatteryOn && Online)
                        {
                            _CurrentBatteryVoltage = SetBatteryOn(_BatteryVoltage);
                            RequestBatteryOn = false;
                            IsBatteryOn = true;
                        }
                        
                        // Heartbeat
                        if (_IntervalsToHeartbeat-- == 0)
                        {
                            CurrentInstrumentState = InstrumentState.HeartbeatPending;
                            Heartbeat();
                            MissedHeartbeats++;
                            _IntervalsToHeartbeat = _HeartbeatIntervals;
                        }
                        
                    }

                    Thread.Sleep(_HeartbeatInterval);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
        }

        #endregion // Worker Thread Infustructure

        #endregion

        #region Test Execution methods

        abstract public void AbortTest();    
        abstract public FCommand GetHardwareConfiguration();
        abstract public string GetHardwareConfigurationText();
        abstract public string GetHardwareMarketingIdentifier();
        abstract public bool IsVariableBatteryPresent();
        abstract public string[] GetValidBatteryVoltages();
        /// <summary>
        /// These three choose which derived Execute method runs and return at once; completion is
        /// signalled by OperationComplete.
        /// </summary>
        public void PerformStateSimulation(TestBase test)
        {
            PerformTest(new StartTestDelegate(ExecuteStateSimulation), test);
        }

        public void PerformPlaybackTest(TestBase test)
        {
            PerformTest(new StartTestDelegate(ExecutePlayback), test);
        }

        public void PerformRecording(TestBase test)
        {
            PerformTest(new StartTestDelegate(ExecuteRecording), test);
        }

        abstract public void ExecuteStateSimulation(TestBase oTest);
        abstract public void ExecutePlayback(TestBase oTest);
        abstract public void ExecuteRecording(TestBase oTest);

        /// <summary>
        /// Clears the previous failure so TestException reflects only this run, then starts the
        /// delegate asynchronously with TestComplete as its callback.
        /// </summary>
        private void PerformTest(StartTestDelegate oDelegate, TestBase oTest)
        {
            m_oTestException = null;

            IAsyncResult oResult = oDelegate.BeginInvoke(oTest, new AsyncCallback(TestComplete), null);
        }

        /// <summary>
        /// Raises OperationComplete whether the run succeeded or failed; callers check
        /// TestException to tell which.
        /// </summary>
        protected void TestComplete(IAsyncResult oResult)
        {
            EventHelper.Fire(OperationComplete, this, System.EventArgs.Empty);
        }

        #endregion // Test Execution methods
    }
}
