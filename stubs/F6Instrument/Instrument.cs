// Stand-in for the F6000 test set (the instrument): its state and its answer to each command of
// the instrument protocol. Every answer is built from the request and this state; all multi-byte
// fields are big-endian. An answer is [Error][Command][fields...].
using System;
using System.Collections.Generic;
using System.Text;

namespace F6Instrument
{
    public class Instrument
    {
        // Identity
        public uint ModelId = 0x46180641;          // F6150A
        public uint Capability = 0x00050000;       // F6875 (variable battery) | F6860 (IEC 61850)
        public uint FirmwareVersion = 0x00030500;  // build 3 * 256 + 5 = 773
        public uint CpuId = 12345;
        public uint HardwareMask = 0x000F;
        /// <summary>Status polls each state (or a playback) stays running for.</summary>
        public int PollsPerState = 2;

        // Network settings (IPSet)
        public byte[] IpAddress = { 127, 0, 0, 1 };
        public byte[] SubnetMask = { 255, 0, 0, 0 };

        // Battery simulator
        public bool BatteryOn;
        public int BatteryAmplitude;

        // Configuration
        string[] _TerminalNames = new string[12];
        readonly List<Timer> _Timers = new List<Timer>();
        readonly Dictionary<string, uint> _SourceRanges = new Dictionary<string, uint>();

        // State simulation / playback programme and run
        int _StatesExpected;
        readonly List<State> _States = new List<State>();
        bool _ProgramComplete;
        bool _Transient;
        int _PollsDone = -1;           // -1: no run
        DateTime _RunStart;
        readonly List<string> _TransientSources = new List<string>();

        // Waveform store
        bool _SessionOpen;
        Waveform _Loading;
        readonly Dictionary<string, Waveform> _Waveforms = new Dictionary<string, Waveform>();

        // Recording
        uint _SampleSize;
        int _RecordIndex;
        int _AnalogInputs;
        readonly List<string> _RecordedSources = new List<string>();
        int _MicroSecondsPerSample = 100;

        class Timer { public string Name; public int EnableState; public uint StartSample; }
        class State { public ulong Duration; public uint Samples; public Dictionary<string, int> Amplitudes = new Dictionary<string, int>(); }
        class Waveform { public string Name; public string Test; public int Type; public uint Total; public List<short> Samples = new List<short>(); }

        /// <summary>One line per request, for whoever watches the stand-in.</summary>
        public event Action<string> Log = delegate { };

        /// <summary>Answers one request (command byte first, without the leading error slot).</summary>
        public byte[] Handle(byte[] r)
        {
            if (r.Length == 0)
                return null;
            int cmd = r[0];
            var w = new Writer();
            w.U8(0).U8(cmd);
            string note = "";
            lock (this)
            {
                switch (cmd)
                {
                    case 21: // EchoTest
                        w.Bytes(r, 1, 16);
                        break;
                    case 41: // ReadHardwarePresent
                        w.U32(HardwareMask).U32((uint)U8(r, 1)).U32(ModelId).U32(Capability).U32(FirmwareVersion)
                         .U16(0).U16(0).U32(CpuId);
                        break;
                    case 90: // GetMarketingIdentifier
                        w.Text(MarketingIdentifier, 128);
                        break;
                    case 25: // IPSet
                        IpAddress = Sub(r, 1, 4);
                        SubnetMask = Sub(r, 5, 4);
                        note = new System.Net.IPAddress(IpAddress) + "/" + new System.Net.IPAddress(SubnetMask);
                        break;
                    case 37: // SetBatteryVoltage
                    {
                        int amplitude = U16(r, 1);
                        bool on = U16(r, 3) != 0;
                        bool variable = (Capability & 0x10000) != 0;
                        bool valid = !on || (variable ? amplitude > 0 && amplitude <= 30000 : amplitude <= 2);
                        if (valid)
                        {
                            BatteryOn = on;
                            BatteryAmplitude = on ? amplitude : 0;
                        }
                        w.U16(valid ? 0 : 1);
                        note = (BatteryOn ? "on " + BatteryAmplitude : "off") + (valid ? "" : " rejected");
                        break;
                    }
                    case 77: // ProtestExtendedBasicConfiguration
                    {
                        var names = new string[12];
                        for (int i = 0; i < 12; i++)
                            names[i] = Name(r, 5 + 4 * i);
                        bool changed = false;
                        for (int i = 0; i < 12; i++)
                            changed |= names[i] != _TerminalNames[i];
                        _TerminalNames = names;
                        w.U16(changed ? 1 : 0).U16(U16(r, 1)).U16(1);
                        note = string.Join(",", names);
                        break;
                    }
                    case 27: // ProtestDetailedConfiguration
                    {
                        int i = 37;
                        int nTimers = U16(r, i); i += 2;
                        _Timers.Clear();
                        for (int t = 0; t < nTimers; t++, i += 8)
                            _Timers.Add(new Timer { Name = Name(r, i), EnableState = U16(r, i + 4) });
                        int nSources = U16(r, i); i += 2;
                        string unknown = null;
                        var configured = new List<string>();
                        for (int s = 0; s < nSources; s++, i += 14)
                        {
                            string name = Name(r, i);
                            _SourceRanges[name] = U32(r, i + 4);
                            if (Array.IndexOf(_TerminalNames, name) < 0 && unknown == null)
                                unknown = name;
                            configured.Add(name);
                        }
                        w.U16(unknown == null ? 0 : 1).Text(unknown ?? "", 4)
                         .U32(10000000).U32(1000000000).U32(1000).U16(50).U16(configured.Count);
                        foreach (string name in configured)
                            w.Text(name, 4).U32(_SourceRanges[name]).U32(_SourceRanges[name] / 32768);
                        note = nTimers + " timers, " + nSources + " sources";
                        break;
                    }
                    case 28: // ProtestStartInputReport
                    case 82: // TransientStartInputReport
                        _StatesExpected = U16(r, 1);
                        _States.Clear();
                        _ProgramComplete = false;
                        _Transient = cmd == 82;
                        note = _StatesExpected + " states";
                        break;
                    case 29: // ProtestInputReportState
                    {
                        var state = new State { Duration = U64(r, 1) };
                        int nSources = U16(r, 19);
                        int i = 21;
                        for (int s = 0; s < nSources; s++, i += 24)
                            state.Amplitudes[Name(r, i + 18)] = U16(r, i + 22) != 0 ? (int)U32(r, i + 2) : 0;
                        i += 2 + 12;
                        int nOutputs = i + 2 <= r.Length ? U16(r, i) : 0;
                        bool whole = r.Length == i + 2 + 6 * nOutputs + 14;
                        if (whole)
                            _States.Add(state);
                        w.U16(whole ? 0 : 1);
                        note = "state " + _States.Count + ", " + nSources + " sources, duration " + state.Duration;
                        break;
                    }
                    case 83: // TransientInputReportState
                    {
                        var state = new State { Samples = U32(r, 5) };
                        _States.Add(state);
                        w.U16(0);
                        note = "state " + _States.Count + ", samples " + U32(r, 1) + ".." + (U32(r, 1) + state.Samples - 1);
                        break;
                    }
                    case 30: // ProtestEndInputReport
                    case 84: // TransientEndInputReport
                        _ProgramComplete = _States.Count == _StatesExpected && _StatesExpected > 0;
                        w.U16(_ProgramComplete ? 0 : 1);
                        break;
                    case 31: // ProtestRunInputReport
                    case 54: // TransientRunTransient
                    {
                        string missing = null;
                        if (cmd == 54)
                            foreach (string s in _TransientSources)
                                if (!_Waveforms.ContainsKey(s) && missing == null)
                                    missing = s;
                        bool ok = _ProgramComplete && missing == null;
                        if (ok)
                        {
                            _PollsDone = 0;
                            _RunStart = DateTime.Now;
                            _RecordIndex = 0;
                        }
                        w.U16(ok ? 0 : (missing != null ? 5 : 1));
                        note = ok ? "running" : "not started" + (missing != null ? ", no waveform for " + missing : "");
                        break;
                    }
                    case 32: // ProtestConnectionCheck
                    {
                        int current = Poll();
                        w.U16(RunStatus).U32((uint)RunMilliseconds).U16(current).U16(0);
                        note = "status " + RunStatus + ", state " + current;
                        break;
                    }
                    case 55: // TransientMonitorStatus
                    {
                        Poll();
                        uint total = 0;
                        foreach (State s in _States)
                            total += s.Samples;
                        uint played = RunStatus == 2 ? total : (uint)(total * (long)_PollsDone / Math.Max(1, _States.Count * PollsPerState));
                        w.U16(RunStatus).U32(played).U64((ulong)RunMilliseconds).U16(0).U16(0).U16(0);
                        note = "status " + RunStatus + ", samples " + played;
                        break;
                    }
                    case 33: // ProtestGetTimers
                    case 56: // TransientGetTimers
                    {
                        w.U16(_Timers.Count);
                        foreach (Timer t in _Timers)
                        {
                            // The sensed input operates when the programme ends: the timer has run
                            // from its enabling state (or start sample) to the end.
                            long value = 0;
                            if (cmd == 33)
                                for (int s = Math.Max(0, t.EnableState); s < _States.Count; s++)
                                    value += (long)_States[s].Duration;
                            else
                                foreach (State s in _States)
                                    value += s.Samples;
                            if (cmd == 56)
                                value -= t.StartSample;
                            w.Text(t.Name, 4).U64((ulong)value).U16(RunStatus == 2 && _PollsDone >= 0 ? 2 : 0);
                        }
                        note = _Timers.Count + " timers";
                        break;
                    }
                    case 46: // TransientDownloadSessionStart
                        _SessionOpen = true;
                        _Loading = null;
                        w.U16(0);
                        break;
                    case 47: // TransientDownloadSessionEnd
                        w.U16(_Loading != null ? 1 : 0);
                        _SessionOpen = false;
                        break;
                    case 52: // TransientWaveformVerify
                    {
                        string name = Name(r, 71);
                        Waveform wf;
                        int result = 5; // not present
                        if (_Waveforms.TryGetValue(name, out wf) && wf.Total == U32(r, 1) && wf.Type == U16(r, 5) && wf.Test == Name(r, 7, 64))
                            result = Sum(wf.Samples) == U32(r, 75) ? 0 : 7;
                        w.U16(result);
                        note = name + (result == 0 ? " loaded" : " not loaded");
                        break;
                    }
                    case 48: // TransientWaveformStart
                        _Loading = _SessionOpen
                            ? new Waveform { Total = U32(r, 1), Type = U16(r, 5), Test = Name(r, 7, 64), Name = Name(r, 71) }
                            : null;
                        w.U16(_SessionOpen ? 0 : 4);
                        note = _Loading != null ? _Loading.Name + ", " + _Loading.Total + " values" : "no session";
                        break;
                    case 49: // TransientWaveformFill
                    {
                        uint count = U32(r, 1), start = U32(r, 5);
                        int result = 0;
                        if (_Loading == null)
                            result = 4;
                        else if (start != _Loading.Samples.Count || r.Length != 9 + 2 * count)
                            result = 3;
                        else if (_Loading.Samples.Count + count > _Loading.Total)
                            result = 8;
                        else
                            for (int i = 0; i < count; i++)
                                _Loading.Samples.Add((short)U16(r, 9 + 2 * i));
                        w.U16(result);
                        note = count + " values from " + start + (result == 0 ? "" : ", error " + result);
                        break;
                    }
                    case 50: // TransientWaveformEnd
                    {
                        int result = 0;
                        if (_Loading == null)
                            result = 4;
                        else if (_Loading.Samples.Count != U32(r, 5) || _Loading.Samples.Count != _Loading.Total)
                            result = 8;
                        else if (Sum(_Loading.Samples) != U32(r, 1))
                            result = 7;
                        else
                            _Waveforms[_Loading.Name] = _Loading;
                        note = (_Loading != null ? _Loading.Name : "") + (result == 0 ? " stored" : ", error " + result);
                        _Loading = null;
                        w.U16(result);
                        break;
                    }
                    case 53: // TransientDetailedConfiguration
                    {
                        int i = 89;
                        int nTimers = U16(r, i); i += 2;
                        _Timers.Clear();
                        for (int t = 0; t < nTimers; t++, i += 12)
                            _Timers.Add(new Timer { Name = Name(r, i), StartSample = U32(r, i + 6) });
                        int nSources = U16(r, i); i += 2;
                        _TransientSources.Clear();
                        for (int s = 0; s < nSources; s++, i += 14)
                        {
                            _TransientSources.Add(Name(r, i));
                            _SourceRanges[Name(r, i)] = U32(r, i + 4);
                        }
                        int nOutputs = U16(r, i); i += 2 + 6 * nOutputs;
                        w.U16(i == r.Length ? 0 : 1);
                        note = nTimers + " timers, " + nSources + " sources, " + nOutputs + " outputs";
                        break;
                    }
                    case 86: // AimSetChannels
                    {
                        int analogMask = U16(r, 25);
                        _AnalogInputs = 0;
                        for (int b = 0; b < 16; b++)
                            _AnalogInputs += (analogMask >> b) & 1;
                        _RecordedSources.Clear();
                        for (int s = 0; s < 12; s++)
                            if (Name(r, 27 + 4 * s).Length > 0)
                                _RecordedSources.Add(Name(r, 27 + 4 * s));
                        _MicroSecondsPerSample = Math.Max(1, U16(r, 75)) * 100;
                        _SampleSize = U32(r, 83);
                        _RecordIndex = 0;
                        bool fits = 1 + _AnalogInputs + _RecordedSources.Count <= 21;
                        w.U16(fits ? 0 : 1);
                        note = _SampleSize + " samples, " + _AnalogInputs + " inputs, " + _RecordedSources.Count + " sources";
                        break;
                    }
                    case 88: // AimGetSourceInfo
                        for (int s = 0; s < 12; s++)
                        {
                            string name = _TerminalNames[s] ?? "";
                            uint range;
                            _SourceRanges.TryGetValue(name, out range);
                            w.Text(name, 4).U32(range).U16(0);
                        }
                        break;
                    case 85: // AimGetResults
                    {
                        int frameSize = 1 + _AnalogInputs + _RecordedSources.Count;
                        int frames = (int)Math.Min(20, Math.Max(0, (long)_SampleSize - _RecordIndex));
                        DateTime now = DateTime.Now;
                        w.U16(now.Hour).U16(now.Minute * 100 + now.Second).U32((uint)_RecordIndex)
                         .U16(_SampleSize == 0 ? 1 : 0).U16(_RecordIndex + frames < _SampleSize ? 1 : 0)
                         .U16(frames).U16(frameSize);
                        for (int f = 0; f < frames; f++)
                        {
                            int n = _RecordIndex + f;
                            w.U16(0);
                            for (int a = 0; a < _AnalogInputs; a++)
                                w.U16(0);
                            foreach (string source in _RecordedSources)
                                w.U16((ushort)(short)Math.Round(RecordedAmplitude(source)
                                    * Math.Sin(2 * Math.PI * 50 * n * _MicroSecondsPerSample / 1e6)));
                        }
                        note = frames + " frames from " + _RecordIndex;
                        _RecordIndex += frames;
                        break;
                    }
                    case 89: // AimAbortRecording
                        _SampleSize = 0;
                        _RecordIndex = 0;
                        break;
                    default:
                        w = new Writer().U8(1).U8(cmd);
                        note = "unknown command";
                        break;
                }
            }
            Log(string.Format("cmd {0} {1}", cmd, note).Trim());
            return w.ToArray();
        }

        public string MarketingIdentifier
        {
            get
            {
                string model;
                switch (ModelId)
                {
                    case 0x46180600: model = "F6150"; break;
                    case 0x46180641: model = "F6150A"; break;
                    case 0x46180642: model = "F6150B"; break;
                    case 0x46180643: model = "F6150C"; break;
                    case 0x46180653: model = "F6150S"; break;
                    case 0x46189C00: model = "F6300"; break;
                    case 0x4618CE00: model = "F6350"; break;
                    default: model = ModelId.ToString("X8"); break;
                }
                return model + " stand-in " + CpuId;
            }
        }

        int RunStatus
        {
            get
            {
                if (_PollsDone < 0)
                    return 2;
                return _PollsDone > _States.Count * PollsPerState ? 2 : 1;
            }
        }

        int RunMilliseconds
        {
            get { return _PollsDone < 0 ? 0 : (int)(DateTime.Now - _RunStart).TotalMilliseconds; }
        }

        /// <summary>Counts one status poll of the run; returns the 1-based state now running.</summary>
        int Poll()
        {
            if (_PollsDone < 0)
                return 0;
            if (RunStatus == 1)
                _PollsDone++;
            return Math.Min(_States.Count, 1 + (_PollsDone - 1) / PollsPerState);
        }

        /// <summary>The amplitude a source had in the first state, scaled down from micro-units.</summary>
        double RecordedAmplitude(string source)
        {
            int amplitude;
            if (_States.Count > 0 && _States[0].Amplitudes.TryGetValue(source, out amplitude))
                return amplitude / 1000.0;
            return 0;
        }

        static uint Sum(List<short> samples)
        {
            uint sum = 0;
            foreach (short s in samples)
                sum += (uint)s;
            return sum;
        }

        static int U8(byte[] r, int i) { return i < r.Length ? r[i] : 0; }
        static int U16(byte[] r, int i) { return (U8(r, i) << 8) | U8(r, i + 1); }
        static uint U32(byte[] r, int i) { return ((uint)U16(r, i) << 16) | (uint)U16(r, i + 2); }
        static ulong U64(byte[] r, int i) { return ((ulong)U32(r, i) << 32) | U32(r, i + 4); }
        static byte[] Sub(byte[] r, int i, int n)
        {
            var b = new byte[n];
            Array.Copy(r, i, b, 0, Math.Max(0, Math.Min(n, r.Length - i)));
            return b;
        }
        static string Name(byte[] r, int i, int n = 4)
        {
            return Encoding.ASCII.GetString(Sub(r, i, n)).TrimEnd('\0');
        }
    }

    /// <summary>Builds a big-endian message.</summary>
    public class Writer
    {
        readonly List<byte> _Bytes = new List<byte>();

        public Writer U8(int v) { _Bytes.Add((byte)v); return this; }
        public Writer U16(int v) { return U8(v >> 8).U8(v); }
        public Writer U32(uint v) { return U16((int)(v >> 16)).U16((int)v); }
        public Writer U64(ulong v) { return U32((uint)(v >> 32)).U32((uint)v); }
        public Writer Bytes(byte[] b, int offset, int count)
        {
            for (int i = 0; i < count; i++)
                U8(offset + i < b.Length ? b[offset + i] : 0);
            return this;
        }
        public Writer Text(string s, int width)
        {
            return Bytes(Encoding.ASCII.GetBytes(s), 0, width);
        }
        public byte[] ToArray() { return _Bytes.ToArray(); }
    }
}
