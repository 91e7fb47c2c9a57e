using log4net;
using System;

namespace F6InterComm
{
    /// <summary>
    /// This class implements the specific serial communication requirements.
    /// </summary>
    /// <remarks>
    /// Use to set the timeout, open the port, configure the channel settings
    /// send and receive the data.
    /// </remarks>
    public class FChannelSerial : FChannel
    {

        #region Private Members

        private SerialNET.Port _Port;

        /// <summary>
        /// String representation of the serial port.
        /// </summary>
        private string _SerialPort;

        /// <summary>
        /// The Baud Rate to communicate at.
        /// </summary>
        /// <remarks>
        /// The baud rate is supported by the DLL but it is not supported by
        /// the F6000.
        /// </remarks>
        private int _BaudRate;

        /// <summary>
        /// Suppress the events.
        /// </summary>
        /// <remarks>
        /// You may use events for messages sometimes. Suppress the events when
        /// not using events for messages.
        /// </remarks>
        protected bool _SuppressEvent = false;

        /// <summary>
        /// The time that must elapse before a receive operation timesout.
        /// </summary>
        private readonly int _TimeOut = 2500;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Use to create a FChannelSerial object.
        /// </summary>
        /// <param name="SerialPort"></param>
        /// <param name="BaudRate"></param>
        public FChannelSerial(string SerialPort, int BaudRate)
        {
            this._SerialPort = SerialPort;
            this._BaudRate = BaudRate;
        } // New

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Performs the work required to open a serial port for communication.
        /// </summary>
        /// <remarks></remarks>
        public override void Open()
        {
            CheckDisposed();
            LogOpen();
            SerialNET.License MyLicense = new SerialNET.License();
            MyLicense.LicenseKey = "YOUR_SERIALNET_LICENSE_KEY";

            // Create a new port object
            _Port = new SerialNET.Port();

            // Find All the available ports.
            byte[] AvailablePorts = SerialNET.Port.List;
            // Remains false when the name has three characters or fewer, which sends it to the
            // Closed branch and throws.
            bool bPortAvailable = false;

            int PortNum = 0;

            // Check to see if the proper port is available.
            if (_SerialPort.Length > 3)
            {
                // The text after the first three characters must parse as an integer, so a name
                // such as "COM4" yields 4; a non-numeric suffix throws a format exception before
                // any state changes.
                PortNum = Convert.ToInt32(this._SerialPort.Substring(3, this._SerialPort.Length - 3),
                    System.Globalization.CultureInfo.InvariantCulture);

                // The port list holds bytes, so only port numbers 0 to 255 can ever match.
                foreach (byte item in AvailablePorts)
                {
                    // See if the port exists
                    if (item == PortNum)
                        bPortAvailable = true;
                }
            }

            // If the port is available, open it.
            if (bPortAvailable)
            {
                // The port number, baud rate and timeout are all assigned before Enabled is set,
                // so the port opens with these settings.
                _Port.ComPort = PortNum;

                _Port.BaudRate = this._BaudRate;
                _Port.Timeout = _TimeOut;
                _Port.Enabled = true;

                // The state becomes Opened only after the port is enabled; every other path leaves
                // it Closed.
                CurrentChannelState = ChannelState.Opened;
            }
            else
            {
                CurrentChannelState = ChannelState.Closed;
                const string exMsg = "Error";
                var ex = new ArgumentOutOfRangeException(exMsg);
                LogHelper.Throw(ex, this);
            }
        } // Open

        /// <summary>
        /// Performs the work required to close a serial port for communication.
        /// </summary>
        public override void Close()
        {
            CheckDisposed();
            LogClose();
            // Close may be called before Open or twice in a row; the null check makes the repeat
            // calls harmless.
            if (_Port != null)
            {
                _Port.Enabled = false;
                _Port.Dispose();
                // Clearing the field makes CheckValid reject any later Read or Write until Open
                // runs again.
                _Port = null;
            }

            CurrentChannelState = FChannelSerial.ChannelState.Closed;
        } // Close

        /// <summary>
        /// Writes data out the com port and logs the sent data.
        /// </summary>
        /// <param name="dataToWrite">An array of byte data to write to the com port.</param>
        public override void Write(byte[] dataToWrite)
        {
            CheckDisposed();
            CheckValid();
            // The library writes strings, so the bytes are converted on the way out and converted
            // back in Read.
            _Port.Write(SerialNET.Port.ByteArrayToString(dataToWrite));
            LogSentData(dataToWrite, dataToWrite.Length);
        } // Write

        /// <summary>
        /// Reads information from a serial port and logs the received data.
        /// </summary>
        /// <returns>An array of byte data read from the com port.</returns>
        public override byte[] Read()
        {
            CheckDisposed();
            CheckValid();

            byte[] bBuffer = null;
            // A null result means nothing arrived within the 2500 ms timeout, and it is raised as
            // a timeout exception.
            string sBuffer = _Port.Read(0, this._TimeOut);

            if (sBuffer == null)
            {
                const string exMsg = "Error";
                var ex = new SerialTimeOutException(exMsg, _SerialPort);
                LogHelper.Throw(ex, this);
            }

            bBuffer = SerialNET.Port.StringToByteArray(sBuffer);
            LogReceivedData(bBuffer);

            // The event fires only when events are not suppressed; the framed subclass suppresses
            // it and fires its own event once a whole message is assembled.
            if ((bBuffer != null) && !this._SuppressEvent)
                this.FireMessageReceived();

            return bBuffer;
        } // Read

        /// <summary>
        /// Parse the communications settings into a string to use for error messages.
        /// </summary>
        /// <returns>A string representation of the communication settings.</returns>
        /// <remarks>
        /// Used to bubble up an appropriate communication settings message to the next
        /// highest exception handler.
        /// </remarks>
        public override string FormatComSettings()
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Serial: {0} {1}", _SerialPort, _BaudRate);
        } // FormatComSettings

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Throws when the port was never opened, has been closed, or is no longer enabled.
        /// </summary>
        private void CheckValid()
        {
            string s = null;
            if (_Port == null)
            {
                s = "Error";
            }
            else if (!_Port.Enabled)
            {
                s = "Error";
            }
            if (s != null)
            {
                var ex = new InvalidOperationException(s);
                LogHelper.Throw(ex, this);
            }
        } // CheckValid

        #endregion Private Methods

    } // class FChannelSerial
} // namespace F6InterComm
