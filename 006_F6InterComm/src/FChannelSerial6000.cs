using log4net;
using System;
using System.Diagnostics;
using System.Reflection;

namespace F6InterComm
{

    /// <summary>
    /// This class implements the requirements for using a serial connection.
    /// </summary>
    /// <remarks>
    /// Tasks such as configuring, opening, receiving and writing the data are performed
    /// by this class.
    /// </remarks>
    public class FChannelSerial6000 : FChannelSerial
    {
        #region Private Members

        // the constants defining the Obsaro Protocol
        private const byte Stx = 0x02;
        /// <summary>
        /// A DEL byte makes the byte after it a control code: DEL STX starts a frame, DEL ETX ends
        /// it, and DEL DEL stands for one literal DEL byte.
        /// </summary>
        private const byte Del = 0x10;
        private const byte Etx = 0x03;


        // Identifies if the last byte contained a DEL character.
        private bool _DelDetected;
        // Identifies that the start of message has been detected.
        private bool _StartOfMessageDetected;
        // Identifies that the end of the message has been detected.
        private bool _EndOfMessageDetected;

        // The input buffer for the received serial data.
        private byte[] _InBuffer;
        // The pointer to the current location in the input buffer.
        private int _InBufferIndex;
        // The output buffer that is resent when the write request is made.
        private byte[] _OutBuffer;

        // The byte array that holds saved received data.
        private byte[] _SavedReceivedData;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Creates a FChannelSerial6000 object with parameters for the communication.
        /// </summary>
        /// <param name="SerialPort">The com port number used for communications.</param>
        /// <param name="BaudRate">The baud rate to be used for communications.</param>
        /// <param name="MaximumMessageSize">The maximum message size to be received.</param>
        public FChannelSerial6000(string SerialPort, int BaudRate, int MaximumMessageSize) :
            base(SerialPort, BaudRate)
        {
            // allow some extra space because of the control characters in the protocol
            _InBuffer = new byte[MaximumMessageSize * 2];
            // Doubling the size leaves room for the worst case, where every payload byte is DEL
            // and is written twice; seven more bytes hold DEL STX, the zero byte, a doubled
            // checksum and DEL ETX.
            _OutBuffer = new byte[MaximumMessageSize * 2 + 7];
            // This class fires the received event once per complete frame in ReadSerialMessage, so
            // the base class's per-read event is switched off.
            _SuppressEvent = true;
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Write the specified data to the serial port.
        /// </summary>
        /// <param name="dataToWrite">The data to send to the field, in byte format.</param>
        public override void Write(byte[] dataToWrite)
        {
            int i = 0;
            byte iBuffer = 0;

            _OutBuffer[i++] = Del;
            _OutBuffer[i++] = Stx;
            // This zero byte follows STX and goes out with every frame. It is not added into the
            // checksum.
            _OutBuffer[i++] = 0;

            foreach (byte item in dataToWrite)
            {
                _OutBuffer[i++] = item;
                // The checksum is the byte negated sum of the payload; for payload 0x05, 0x01 it
                // is 0x00 - 0x06 = 0xFA. The payload plus the checksum then sums to zero mod 256.
                iBuffer = (byte)(iBuffer - item);

                // Any DEL in the data is doubled so the receiver does not read it as the start of
                // a control pair.
                if (item == Del)
                {
                    _OutBuffer[i++] = item;
                }
            }

            _OutBuffer[i++] = iBuffer;

            // The checksum byte is escaped the same way, since it can also equal DEL.
            if (iBuffer == Del)
            {
                _OutBuffer[i++] = iBuffer;
            }

            _OutBuffer[i++] = Del;
            _OutBuffer[i++] = Etx;

            byte[] bTempWrite = new byte[i];
            Array.Copy(_OutBuffer, 0, bTempWrite, 0, i);
            base.Write(bTempWrite);
        } // Write

        public override byte[] Read()
        {
            byte[] Result = null;

            // The timer is stopped in the finally block, so it cannot keep running after an
            // exception or a timeout.
            StartReadTimeOutTimer();

            try
            {
                Result = ReadSerialMessage();
            }
            finally
            {
                StopReadTimeOutTimer();
            }

            return Result;
        }

        #endregion Internal Methods

        #region Serial Message Reading Methods

        /// <summary>
        /// Extracts the serial data into valid F6xxx formatted serial data.
        /// </summary>
        /// <param name="receivedData">Raw or stored serial data.</param>
        private void ExtractSerialData(byte[] receivedData)
        {
            // The input is copied first because it may be the _SavedReceivedData array itself, and
            // that field is replaced further down.
            byte[] bLocalDataCopy = new byte[receivedData.Length];
            receivedData.CopyTo(bLocalDataCopy, 0);
            _EndOfMessageDetected = false;

            byte bBuffer;
            // for each byte of data, parse the Obsaro comm protocol
            int i = 0;
            // The loop stops right after DEL ETX, so any bytes of the next frame that arrived in
            // the same read are left over for the saved buffer.
            for (; i < bLocalDataCopy.Length && !_EndOfMessageDetected; i++)
            {
                bBuffer = bLocalDataCopy[i];

                // The DEL state survives between calls, so a DEL at the end of one read still
                // escapes the first byte of the next read.
                if (_DelDetected) // DEL character in the stream.
                {
                    switch (bBuffer)
                    {
                        case Stx: // Start of Text
                            _StartOfMessageDetected = true;
                            // Each DEL STX resets the index, so a partial frame that came before
                            // it is thrown away.
                            _InBufferIndex = 0;
                            break;

                        case Etx: // End of Text
                            _EndOfMessageDetected = true;
                            break;

                        case Del: // DEL character in the stream
                        default:
                            // Bytes are stored even if no STX has been seen yet, so an escaped
                            // byte before a start marker still goes into the buffer.
                            _InBuffer[_InBufferIndex++] = bBuffer;
                            break;
                    }

                    _DelDetected = false;
                }
                else if (bBuffer == Del)
                {
                    _DelDetected = true;
                }
                else if (_StartOfMessageDetected)
                {
                    // gets put into the received data array.
                    _InBuffer[_InBufferIndex++] = bBuffer;
                }
            } // for each byte of data

            // save any extra received bytes in the saved received data array
            if (i < bLocalDataCopy.Length)
            {
                // These leftover bytes are handled on the next pass of ReadSerialMessage before
                // the port is read again.
                _SavedReceivedData = new byte[bLocalDataCopy.Length - i];
                for (int j = i; j < bLocalDataCopy.Length; j++)
                {
                    _SavedReceivedData[j - i] = bLocalDataCopy[j];
                }
            }
            else
            {
                _SavedReceivedData = null;
            }

            if (_EndOfMessageDetected)
            {
                // Clearing these flags means the next frame must begin with a fresh DEL STX.
                _DelDetected = false;
                _StartOfMessageDetected = false;
            }
        } // ExtractSerialData

        /// <summary>
        /// Continuously reads data from the field until the end of message is detected.
        /// </summary>
        /// <returns>The received serial data from the field, in F6xxx format.</returns>
        private byte[] ReadSerialMessage()
        {
            ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

            byte[] bResult = null;

            // for each message from the field
            while (!_EndOfMessageDetected && !ReadTimeOut)
            {
                // Bytes left over from the previous read are used up before the port is read
                // again, so back-to-back frames are not lost.
                if (_SavedReceivedData != null) // handle more than one message per read
                {
                    ExtractSerialData(_SavedReceivedData);
                }
                else
                {
                    byte[] tmpByteData = base.Read();

                    if (tmpByteData != null && tmpByteData.Length != 0)
                        ExtractSerialData(tmpByteData);
                } // if handling more than one message from a single read operation, handle it first
            }

            if (ReadTimeOut)
            {
                Log.Info("ReadTimeOutDetected");
            }

            if (_EndOfMessageDetected)
            {
                Log.Debug("EndOfMessageDetected");
                // A frame with no payload returns null, but the received event still fires for it.
                if (_InBufferIndex != 0)
                {
                    bResult = new byte[_InBufferIndex];
                    Array.Copy(_InBuffer, bResult, _InBufferIndex);
                    _InBufferIndex = 0;
                }

                FireMessageReceived();
                // Resetting the flag lets the next Read call enter its loop; after a timeout with
                // no frame, the method returns null.
                _EndOfMessageDetected = false;
            }

            return bResult;
        } // ReadSerialMessage

        #endregion Serial Message Reading Methods

    } // FChannelSerial6000
} // F6InterComm
