// Stand-in for the F6000 test set: answers the instrument protocol on 127.0.0.1 UDP 3339 and, when
// given --serial PATH (one end of a pty pair), on that serial line with DEL/STX/ETX framing.
// Prints "ready" once listening, then one line per request; exits after --seconds (default 600).
//
//   mono bin/F6Instrument.exe [--serial /tmp/f6dev] [--seconds 600] [--model 0x46180641]
//        [--options 0x50000] [--cpuid 12345] [--polls 2]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace F6Instrument
{
    public static class Program
    {
        const byte Del = 0x10, Stx = 0x02, Etx = 0x03;

        public static int Main(string[] args)
        {
            var instrument = new Instrument();
            string serial = null;
            int seconds = 600;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--serial": serial = v; break;
                    case "--seconds": seconds = int.Parse(v); break;
                    case "--model": instrument.ModelId = Number(v); break;
                    case "--options": instrument.Capability = Number(v); break;
                    case "--cpuid": instrument.CpuId = Number(v); break;
                    case "--polls": instrument.PollsPerState = int.Parse(v); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            instrument.Log += line => { lock (Console.Out) { Console.WriteLine(line); Console.Out.Flush(); } };

            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 3339));
            new Thread(() => ServeUdp(udp, instrument)) { IsBackground = true }.Start();
            if (serial != null)
            {
                var line = new FileStream(serial, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                new Thread(() => ServeSerial(line, instrument)) { IsBackground = true }.Start();
            }
            lock (Console.Out) { Console.WriteLine("ready"); Console.Out.Flush(); }
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            return 0;
        }

        static uint Number(string v)
        {
            return v.StartsWith("0x") ? uint.Parse(v.Substring(2), NumberStyles.HexNumber) : uint.Parse(v);
        }

        /// <summary>A datagram is 0x00, the request, then a 4-byte message counter.</summary>
        static void ServeUdp(UdpClient udp, Instrument instrument)
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] d = udp.Receive(ref from);
                if (d.Length < 6)
                    continue;
                byte[] request = new byte[d.Length - 5];
                Array.Copy(d, 1, request, 0, request.Length);
                byte[] answer = instrument.Handle(request);
                if (answer != null)
                    udp.Send(answer, answer.Length, from);
            }
        }

        /// <summary>
        /// A frame is DEL STX, 0x00, the request, a checksum that makes the request and checksum
        /// sum to zero, DEL ETX; a DEL inside is doubled. Frames with a wrong checksum get no answer.
        /// </summary>
        static void ServeSerial(FileStream line, Instrument instrument)
        {
            var frame = new List<byte>();
            bool del = false, inFrame = false;
            byte[] buffer = new byte[4096];
            while (true)
            {
                int n = line.Read(buffer, 0, buffer.Length);
                if (n <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                for (int i = 0; i < n; i++)
                {
                    byte b = buffer[i];
                    if (del)
                    {
                        del = false;
                        if (b == Stx) { inFrame = true; frame.Clear(); }
                        else if (b == Etx && inFrame) { inFrame = false; Answer(line, instrument, frame.ToArray()); }
                        else if (inFrame) frame.Add(b);
                    }
                    else if (b == Del)
                        del = true;
                    else if (inFrame)
                        frame.Add(b);
                }
            }
        }

        static void Answer(FileStream line, Instrument instrument, byte[] frame)
        {
            byte sum = 0;
            for (int i = 1; i < frame.Length; i++)
                sum += frame[i];
            if (frame.Length < 3 || sum != 0)
            {
                lock (Console.Out) { Console.WriteLine("checksum error"); Console.Out.Flush(); }
                return;
            }
            byte[] request = new byte[frame.Length - 2];
            Array.Copy(frame, 1, request, 0, request.Length);
            byte[] answer = instrument.Handle(request);
            if (answer == null)
                return;
            byte[] framed = Frame(answer);
            line.Write(framed, 0, framed.Length);
            line.Flush();
        }

        /// <summary>Frames an answer the same way: the checksum covers all but the error byte.</summary>
        static byte[] Frame(byte[] answer)
        {
            var f = new List<byte> { Del, Stx };
            byte check = 0;
            for (int i = 0; i < answer.Length; i++)
            {
                if (i > 0)
                    check -= answer[i];
                f.Add(answer[i]);
                if (answer[i] == Del)
                    f.Add(Del);
            }
            f.Add(check);
            if (check == Del)
                f.Add(Del);
            f.Add(Del);
            f.Add(Etx);
            return f.ToArray();
        }
    }
}
