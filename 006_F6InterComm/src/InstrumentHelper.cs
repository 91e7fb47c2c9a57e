using System;
using System.Net;

namespace F6InterComm
{
    /// <summary>
    /// Holds the one connection to the instrument that the IEC 61850 I/O set-up goes over. The
    /// connection is shared by every instance, so a new helper's CloseInstrument closes it.
    /// </summary>
    public class InstrumentHelper
    {
        private static readonly object s_Lock = new object();
        private static FChannel s_Channel;
        private static bool s_IsSerial;
        private static string s_ComOrIP;

        // Set by SetMode and SetRetransmissionTime for the data-set downloads that go over this
        // connection.
        private static int s_Mode;
        private static int s_Heartbeat;
        private static int s_TestModeBit;
        private static int s_MinTime;
        private static int s_Multiplier;
        private static int s_MaxTime;

        /// <summary>
        /// Opens the LAN connection; the address is an IPv4 address packed high byte first. The
        /// instrument always listens on UDP 3339.
        /// </summary>
        public bool ConnectInstrument(uint remoteAddr, int port = 3339)
        {
            IPAddress address = new IPAddress(new byte[] {
                (byte)(remoteAddr >> 24), (byte)(remoteAddr >> 16), (byte)(remoteAddr >> 8), (byte)remoteAddr });
            return Connect(false, address.ToString());
        }

        /// <summary>
        /// Opens the serial connection on COM(comIndex + 1).
        /// </summary>
        public bool ConnectInstrumentSerial(int comIndex)
        {
            return Connect(true, "COM" + (comIndex + 1));
        }

        /// <summary>
        /// Records the mode and heartbeat (or time to live) and checks with an echo that the
        /// instrument last connected to answers. When the connection has been closed, it is opened
        /// for the check and closed again.
        /// </summary>
        public bool SetMode(int mode, int heartbeat)
        {
            lock (s_Lock)
            {
                if (s_ComOrIP == null)
                    return false;

                s_Mode = mode;
                s_Heartbeat = heartbeat;

                FChannel oChannel = s_Channel;
                try
                {
                    if (oChannel == null)
                    {
                        oChannel = CreateChannel(s_IsSerial, s_ComOrIP);
                        oChannel.Open();
                    }

                    FCommandEchoTest oEcho = new FCommandEchoTest();
                    byte[] abEcho = RawDataManagement.StringToByteArray(
                        string.Format("MODE {0} {1}", mode, heartbeat).PadRight(FCommandEchoTest._EchoDataSize));
                    Array.Copy(abEcho, oEcho.CommandEchoData, FCommandEchoTest._EchoDataSize);
                    oEcho.ResponseEchoData = null;
                    oEcho.Execute(oChannel);

                    if (oEcho.Error != 0 || oEcho.ResponseEchoData == null)
                        return false;
                    for (int i = 0; i < FCommandEchoTest._EchoDataSize; i++)
                    {
                        if (oEcho.ResponseEchoData[i] != oEcho.CommandEchoData[i])
                            return false;
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (oChannel != s_Channel)
                        oChannel.Dispose();
                }
            }
        }

        /// <summary>
        /// Records the retransmission times (and the test-mode bit) used for the data sets sent
        /// next.
        /// </summary>
        public void SetRetransmissionTime(int testModeBit, int minTime, int multiplier, int maxTime)
        {
            s_TestModeBit = testModeBit;
            s_MinTime = minTime;
            s_Multiplier = multiplier;
            s_MaxTime = maxTime;
        }

        public void CloseInstrument()
        {
            lock (s_Lock)
            {
                if (s_Channel != null)
                {
                    s_Channel.Dispose();
                    s_Channel = null;
                }
            }
        }

        private static bool Connect(bool isSerial, string comOrIP)
        {
            lock (s_Lock)
            {
                if (s_Channel != null)
                {
                    s_Channel.Dispose();
                    s_Channel = null;
                }
                s_IsSerial = isSerial;
                s_ComOrIP = comOrIP;

                FChannel oChannel = CreateChannel(isSerial, comOrIP);
                try
                {
                    oChannel.Open();
                }
                catch (Exception)
                {
                    oChannel.Dispose();
                    return false;
                }
                s_Channel = oChannel;
                return true;
            }
        }

        private static FChannel CreateChannel(bool isSerial, string comOrIP)
        {
            if (isSerial)
                return new FChannelSerial6000(comOrIP, 57600, ObsaroColF6000Constants.F6xMaximumMessageSize);
            return new FChannelNetwork(IPAddress.Parse(comOrIP), ObsaroColF6000Constants.F6xMaximumMessageSize);
        }
    }
}
