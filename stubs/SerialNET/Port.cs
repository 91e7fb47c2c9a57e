// Stand-in for SerialNET.Port of the commercial SerialNET component, handing on to
// System.IO.Ports.SerialPort. Port numbers are the "COMn" numbers; on Linux COMn is the
// device /dev/ttyS(n-1). A pseudo terminal (a socat pty pair) has no modem lines, which Mono's
// SerialPort needs to open a port; such a device is read and written directly.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace SerialNET
{
    public class Port : IDisposable
    {
        private SerialPort _Port;
        private int _Fd = -1;

        public int ComPort { get; set; }
        public int BaudRate { get; set; } = 9600;
        /// <summary>Read timeout in milliseconds.</summary>
        public int Timeout { get; set; } = 1000;

        /// <summary>The numbers n of the COMn ports present.</summary>
        public static byte[] List
        {
            get
            {
                var numbers = new System.Collections.Generic.List<byte>();
                foreach (string name in SerialPort.GetPortNames())
                {
                    Match m = Regex.Match(name, @"^(?:COM(\d+)|/dev/ttyS(\d+))$");
                    if (!m.Success)
                        continue;
                    int n = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : int.Parse(m.Groups[2].Value) + 1;
                    if (n >= 0 && n <= 255)
                        numbers.Add((byte)n);
                }
                return numbers.ToArray();
            }
        }

        /// <summary>Setting true opens the port with the settings made before; false closes it.</summary>
        public bool Enabled
        {
            get { return (_Port != null && _Port.IsOpen) || _Fd >= 0; }
            set
            {
                if (value && !Enabled)
                {
                    _Port = new SerialPort(DeviceName(ComPort), BaudRate, Parity.None, 8, StopBits.One);
                    _Port.ReadTimeout = Timeout;
                    try
                    {
                        _Port.Open();
                    }
                    catch (IOException) when (Path.DirectorySeparatorChar == '/')
                    {
                        _Port = null;
                        _Fd = open(DeviceName(ComPort), O_RDWR | O_NOCTTY);
                        if (_Fd < 0)
                            throw new IOException("Cannot open " + DeviceName(ComPort));
                    }
                }
                else if (!value)
                {
                    if (_Port != null)
                        _Port.Close();
                    if (_Fd >= 0)
                        close(_Fd);
                    _Port = null;
                    _Fd = -1;
                }
            }
        }

        public void Write(string data)
        {
            byte[] bytes = StringToByteArray(data);
            if (_Port != null)
                _Port.Write(bytes, 0, bytes.Length);
            else if (write(_Fd, bytes, (IntPtr)bytes.Length).ToInt64() != bytes.Length)
                throw new IOException("Write failed");
        }

        /// <summary>
        /// Reads up to count bytes (0: all that are there) once at least one byte has come;
        /// null when none came within timeout milliseconds.
        /// </summary>
        public string Read(int count, int timeout)
        {
            byte[] buffer = new byte[count > 0 ? count : 4096];
            if (_Port == null)
            {
                var pfd = new PollFd { fd = _Fd, events = POLLIN };
                if (poll(ref pfd, (UIntPtr)1, timeout) <= 0)
                    return null;
                long got = read(_Fd, buffer, (IntPtr)buffer.Length).ToInt64();
                return got > 0 ? ByteArrayToString(buffer, (int)got) : null;
            }
            _Port.ReadTimeout = timeout;
            try
            {
                int read = _Port.Read(buffer, 0, buffer.Length);
                return ByteArrayToString(buffer, read);
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            Enabled = false;
        }

        /// <summary>One character per byte (0..255).</summary>
        public static string ByteArrayToString(byte[] data)
        {
            return ByteArrayToString(data, data.Length);
        }

        private static string ByteArrayToString(byte[] data, int length)
        {
            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
                chars[i] = (char)data[i];
            return new string(chars);
        }

        public static byte[] StringToByteArray(string data)
        {
            byte[] bytes = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                bytes[i] = (byte)data[i];
            return bytes;
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fds, UIntPtr nfds, int timeout);

        private static string DeviceName(int comPort)
        {
            return Path.DirectorySeparatorChar == '\\' ? "COM" + comPort : "/dev/ttyS" + (comPort - 1);
        }
    }
}
