/*
 * Abstract base for a communication channel: subclasses supply Open, Close, Write, Read and
 * FormatComSettings, and the base adds disposal, a read timeout, a received-message event and
 * logging. Dispose and the finalizer both call the subclass Close. The Disposed flag and
 * SuppressFinalize mean Dispose closes the channel only once. The read timeout is a one-shot flag:
 * StartReadTimeOutTimer clears ReadTimeOut and starts a 10-second timer whose Elapsed handler
 * tears the timer down and sets the flag, so a subclass can poll ReadTimeOut while waiting and
 * call StopReadTimeOutTimer once data arrives. Each log entry starts with the FormatComSettings
 * text, and payloads are written as hex.
 */
using System;
using System.Text;
using System.Timers;
using log4net;
using System.Reflection;

namespace F6InterComm
{
    /// <summary>
    /// Abstract base class for the communication channel types.
    /// </summary>
    public abstract class FChannel
    {
        /// <summary>
        /// Milliseconds, as Timer.Interval expects, so a read times out after 10 seconds.
        /// </summary>
        private readonly int ReadTimeOutTime = 10000;
        /// <summary>
        /// Starts as Closed; the public setter accepts any value without checking the channel.
        /// </summary>
        private ChannelState _CurrentChannelState = ChannelState.Closed;
        public ChannelState CurrentChannelState
        {
            get { return _CurrentChannelState; }
            set { _CurrentChannelState = value; }
        }

        private bool _Disposed = false;
        private System.Timers.Timer _ReadTimeOutTimer;
        private bool _ReadTimeOut = false;
        /// <summary>
        /// Guards the teardown in StopReadTimeOutTimer, which can run both on the caller's thread
        /// and on the timer thread through OnTimeOut.
        /// </summary>
        private readonly object thisCode = new object();


        #region abstract methods
        public abstract void Open();
        public abstract void Close();
        public abstract void Write(byte[] dataToWrite);
        public abstract byte[] Read();
        /// <summary>
        /// The Log methods below put this text at the front of every log entry.
        /// </summary>
        public abstract string FormatComSettings();
        #endregion

        #region events

        /// <summary>
        /// Raised only through FireMessageReceived, with the channel as sender and empty event
        /// args.
        /// </summary>
        public event EventHandler MessageReceived;

        #endregion

        #region constructor
        // Destructor
        ~FChannel()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization.
            Close();
        }

        /// <summary>
        /// Closes the channel once; later calls find Disposed set and do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!Disposed)
            {
                Close();
                this.Disposed = true;
                // Stops the finalizer from calling Close a second time after a dispose.
                System.GC.SuppressFinalize(this);
            }
        }
        #endregion

        #region protected methods

        protected bool Disposed
        {
            get { return _Disposed; }
            set { _Disposed = value; }
        }
        protected bool ReadTimeOut
        {
            get { return _ReadTimeOut; }
            set { _ReadTimeOut = value; }
        }

        /// <summary>
        /// Throws ObjectDisposedException carrying the runtime type name once Dispose has run.
        /// </summary>
        protected void CheckDisposed()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(GetType().ToString());
            }
        }

        protected void StartReadTimeOutTimer()
        {
            // Cleared first so that a timeout left over from an earlier read does not end the new
            // one.
            ReadTimeOut = false;
            // A new timer is created on every call, with OnTimeOut as its Elapsed handler.
            _ReadTimeOutTimer = new System.Timers.Timer();
            _ReadTimeOutTimer.Interval = ReadTimeOutTime;
            _ReadTimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOut);
            _ReadTimeOutTimer.Start();
        }
        protected void StopReadTimeOutTimer()
        {
            lock (thisCode)
            {
                // Does nothing when no timer exists, for example after OnTimeOut has already torn
                // it down.
                if (_ReadTimeOutTimer != null)
                {
                    _ReadTimeOutTimer.Stop();
                    _ReadTimeOutTimer.Close();
                    _ReadTimeOutTimer.Dispose();
                    _ReadTimeOutTimer = null;
                }
            }
        }
        protected void FireMessageReceived()
        {
            EventHelper.Fire(MessageReceived, this, EventArgs.Empty);
        }


        #endregion

        #region LOG methods

        public void LogOpen()
        {
            string logFormat = FormatComSettings();
            // DeclaringType here is FChannel, so entries go to the FChannel logger whatever the
            // subclass is.
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            logger.Info("Opening: " + logFormat);
        }

        public void LogClose()
        {
            string logFormat = FormatComSettings();
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            logger.Info("Closing: " + logFormat);
        }
        /// <summary>
        /// Logs only the first length bytes; length must not exceed dataSent.Length, or the hex
        /// loop indexes past the array.
        /// </summary>
        public void LogSentData(byte[] dataSent, Int32 length)
        {
            string logStr = FormatComSettings();
            string logData = FormatDataLog(dataSent, length);
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            logger.Debug("Sent: " + logStr);
            logger.Debug(logData);
        }

        public void LogReceivedData(byte[] dataReceived)
        {
            // A null buffer produces no log entry.
            if (dataReceived == null)
                return;

            string logStr = FormatComSettings();
            string logData = FormatDataLog(dataReceived, dataReceived.Length);
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            logger.Debug("Received: " + logStr);
            logger.Debug(logData);
        }

        /// <summary>
        /// Renders each byte as two uppercase hex digits, e.g. {0x0A, 0xFF} gives "0AFF"; the
        /// builder's capacity is length*2 and its maximum is length*2 but at least 1.
        /// </summary>
        private string FormatDataLog(byte[] dataToFormat, Int32 length)
        {
            StringBuilder sb = new StringBuilder(length * 2, Math.Max(1, length * 2));
            for (int i = 0; i < length; i++)
            {
                sb.AppendFormat("{0:X2}", dataToFormat[i]);
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Runs on a thread-pool thread; stopping the timer first ends its repeating Elapsed events
        /// before the flag is raised.
        /// </summary>
        private void OnTimeOut(object source, ElapsedEventArgs e)
        {
            StopReadTimeOutTimer();
            ReadTimeOut = true;
        }

        #region Inner types

        public enum ChannelState
        {
            Closed = 0,
            Opened = 1,
        }
        #endregion

    }
}
