/*
 * Checks the layers beneath the jobs: FChannelSerial6000 framing over a serial pair,
 * RawDataManagement's big-endian packing and unpacking, and how FChannelNetwork fails when
 * unopened, unanswered or refused. The serial test writes through the channel and reads the raw
 * bytes at the far end. It then writes raw frames at the far end and reads them back through the
 * channel.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Xunit;

namespace F6InterComm.Tests
{
    /// <summary>The rules the jobs rest on: serial framing, big-endian packing, timeouts.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Reads until count bytes have arrived, since one Read may return fewer. The loop runs in
        /// a task so the 5 s wait turns a silent line into a failed assert instead of a hung test.
        /// </summary>
        static byte[] ReadExactly(Stream stream, int count)
        {
            var task = Task.Run(() =>
            {
                var buffer = new byte[count];
                for (int got = 0; got < count;)
                    got += stream.Read(buffer, got, count - got);
                return buffer;
            });
            Assert.True(task.Wait(5000), "no bytes on the line");
            return task.Result;
        }

        [Fact]
        public void SerialFrame_DoublesDel_AddsChecksum_AndSplitsFramesOnRead()
        {
            // With instrument: false only the serial pair is set up, and the test itself plays the
            // far end through InstrumentEnd.
            using (var pair = new StandIn(serial: true, instrument: false))
            {
                var channel = new FChannelSerial6000(pair.ComName, 57600, ObsaroColF6000Constants.F6xMaximumMessageSize);
                channel.Open();
                try
                {
                    // A buffer size of 1 disables FileStream buffering, so written bytes reach the
                    // line without waiting for a full buffer.
                    using (var line = new FileStream(pair.InstrumentEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                    {
                        // DEL in the data is doubled; checksum 0 - (0x15 + 0x10 + 0x20) = 0xBB.
                        channel.Write(new byte[] { 0x15, 0x10, 0x20 });
                        // Frame trace: 0x10 0x02, then 0x00, then data 0x15 0x10 0x10 0x20,
                        // checksum 0xBB, then 0x10 0x03.
                        Assert.Equal(new byte[] { 0x10, 0x02, 0x00, 0x15, 0x10, 0x10, 0x20, 0xBB, 0x10, 0x03 }, ReadExactly(line, 10));

                        // A checksum that equals DEL is doubled too.
                        channel.Write(new byte[] { 0xF0 });
                        // 0 - 0xF0 wraps to 0x10, so the checksum goes out as 0x10 0x10.
                        Assert.Equal(new byte[] { 0x10, 0x02, 0x00, 0xF0, 0x10, 0x10, 0x10, 0x03 }, ReadExactly(line, 8));

                        // Two frames in one read: each Read gives one frame, unescaped.
                        byte[] two = { 0x10, 0x02, 0x00, 0x21, 0x10, 0x10, 0x05, 0xCA, 0x10, 0x03, 0x10, 0x02, 0x00, 0x22, 0xDE, 0x10, 0x03 };
                        line.Write(two, 0, two.Length);
                        line.Flush();
                        // Read returns what lies between the start and end markers, the 0x00 and
                        // the checksum included. Each frame's bytes sum to 0 modulo 256, for
                        // example 0x21 + 0x10 + 0x05 + 0xCA = 0x100.
                        Assert.Equal(new byte[] { 0x00, 0x21, 0x10, 0x05, 0xCA }, channel.Read());
                        Assert.Equal(new byte[] { 0x00, 0x22, 0xDE }, channel.Read());
                    }
                }
                finally
                {
                    channel.Dispose();
                }
            }
        }

        /// <summary>
        /// Pack = 1 lays the fields out without padding: 1 + 2 + 4 + 8 + 2 + 4 = 21 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct Packed
        {
            public byte Command;
            public ushort Count;
            public int Value;
            public ulong Duration;
            public short State;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Name;
        }

        [Fact]
        public void Packing_IsBigEndianWithoutPadding_AndReadsBack()
        {
            var packed = new Packed { Command = 7, Count = 0x1234, Value = -2, Duration = 0x0102030405060708, State = -32767, Name = new byte[] { (byte)'V', (byte)'A', 0, 0 } };

            byte[] bytes = RawDataManagement.RawSerialize(RawDataManagement.EndianFlip(packed));

            // Each multi-byte integer comes out big-endian: 0x1234 as 12 34, -2 as FF FF FF FE and
            // -32767 as 80 01. Command and the Name bytes keep their order.
            Assert.Equal(new byte[] { 7, 0x12, 0x34, 0xFF, 0xFF, 0xFF, 0xFE, 1, 2, 3, 4, 5, 6, 7, 8, 0x80, 0x01, (byte)'V', (byte)'A', 0, 0 }, bytes);
            var back = (Packed)RawDataManagement.ExtractStructure(bytes, typeof(Packed));
            // ExtractStructure gives back the host values of the flipped fields.
            Assert.Equal(new object[] { packed.Count, packed.Value, packed.Duration, packed.State }, new object[] { back.Count, back.Value, back.Duration, back.State });
        }

        [Fact]
        public void NoAnswer_IsATimeout_NotANullReference()
        {
            var channel = new FChannelNetwork(IPAddress.Loopback, ObsaroColF6000Constants.F6xMaximumMessageSize);
            // A channel not yet opened refuses to send instead of dropping the message.
            Assert.Throws<InvalidOperationException>(() => channel.Write(new byte[] { 41, 0 }));
            channel.Open();
            try
            {
                // Opened, but with nothing answering on loopback, a command ends in
                // SerialTimeOutException.
                Assert.Throws<SerialTimeOutException>(() => new FCommandReadHardwarePresent().Execute(channel));
            }
            finally
            {
                channel.Dispose();
            }

            // A send the socket refuses (an IPv6 address on the IPv4 channel) fails at once, as a
            // failed receive does.
            var refused = new FChannelNetwork(IPAddress.IPv6Loopback, ObsaroColF6000Constants.F6xMaximumMessageSize);
            refused.Open();
            try
            {
                Assert.Throws<SerialTimeOutException>(() => refused.Write(new byte[] { 41, 0 }));
            }
            finally
            {
                refused.Dispose();
            }
        }
    }
}
