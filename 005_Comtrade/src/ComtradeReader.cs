/*
 * Reads a COMTRADE disturbance record into channel objects: a constructor picks either a combined
 * .cff parser or config details for the base file name and stores the zero-based indexes of the
 * selected channels, then ReadData parses the configuration and reads the data file as BINARY or
 * ASCII. Both parsers fill x values in milliseconds and y values for the channels held in
 * _analogChannels and _statusChannels. Times are either computed from sample numbers and the
 * sample-rate table, or taken from stored timestamps and shifted by the gap between trigger and
 * first data, depending on ConsiderTimeStamp. For ASCII data ReadData also passes each channel
 * through GetInterpolatedArray from the native Interpolation library and checks the sample total
 * against the configuration. None of the lists are cleared, so a second ReadData appends to the
 * first; errors are logged and turned into false or message boxes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using COMMON = Comtrade.ClassFiles;
namespace Comtrade
{
    #region COMTRADE DLL ANALOG CHANNEL
    class ComtradeReader
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);//Load Dll

        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);//Un Load Dll

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);//Load Methods

        /// <summary>
        /// Set from the sign of the first timestamp in timestamp mode and read in sample-number
        /// mode, so it is shared by both parsers and keeps its value between ReadData calls; on a
        /// reader that has not yet read timestamps it is false.
        /// </summary>
        private bool m_isTT = false;
        /// <summary>
        /// Native signature used for GetInterpolatedArray: x values go in as an array, y values
        /// through an unmanaged buffer of ptrCount values that the function may rewrite, and the
        /// bool result decides whether that buffer is copied back.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]

        public delegate bool delForInterpolate(double[] xPtrLst, IntPtr yPtrLst, int ptrCount);

        public ComtradeConfigDetails ConfigDetails
        {
            get { return _cfgDtls; }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// To read Data (.DAT) for selected Chanels (that index to be passed) 
        /// </summary>
        /// <param name="filename">.CFG File Name (General File Name, it will be added with extention .CFG, .DAT,...)</param>
        /// <param name="chnls">Index of the Chanels</param>
        public ComtradeReader(string filename, int[] chnls)
        {
            try
            {
                _fileName = filename;

                // A .cff file beside the base name takes precedence; only one of _cffFileParseObj
                // and _cfgDtls is set here, and ReadData branches on which one exists.
                if (File.Exists(filename + ".cff"))
                {
                    _cffFileParseObj = new COMTRADECffFileParser(filename, this);
                }
                else
                {
                    _cfgDtls = new ComtradeConfigDetails(_fileName, this);
                }

                // A null chnls throws here and is caught below, leaving _chnlIndex empty so no
                // ASCII values are read for any channel.
                foreach (int i in chnls)
                {
                    _chnlIndex.Add(i);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so the object can be left without config details;
                // ReadData then throws on _cfgDtls, catches it and returns false.
                COMMON.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only this constructor loads the native library up front; the others leave it to
        /// ReadData, which loads it on first ASCII read.
        /// </summary>
        public ComtradeReader()
        {
            LoadDll();
        }

        /// <summary>
        /// The path as given, or with its extension in upper case when only that file exists: the
        /// main program and the export write .CFG/.DAT, and Linux, unlike Windows, tells the cases apart.
        /// </summary>
        internal static string OnDisk(string path)
        {
            string upper = Path.ChangeExtension(path, Path.GetExtension(path).ToUpperInvariant());
            // Lower case wins when it exists, e.g. "rec.dat" is kept if present, and "rec.DAT" is
            // returned only when "rec.dat" is missing but "rec.DAT" is there.
            return !File.Exists(path) && File.Exists(upper) ? upper : path;
        }

        public bool LoadDll()
        {
            try
            {
                // A handle from an earlier load is released and the code pauses 500 ms before
                // loading again, so repeated calls do not stack handles.
                if(DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(DllPntr);
                    System.Threading.Thread.Sleep(500);
                }

                // The path is joined with a backslash and has no extension, so LoadLibrary adds
                // ".dll" to find Interpolation beside the executable.
                DllPntr = LoadLibrary(Application.StartupPath + "\\Interpolation");

                if (DllPntr == IntPtr.Zero)
                {
                    return false;
                }

                

                return true;
            }
            catch (Exception err)
            {
                COMMON.LogUtils.Instance.WriteToLog(err.Message + "\t" + err.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// To read Data (.DAT) for selected Chanels (that index to be passed) 
        /// </summary>
        /// <param name="filename">.CFG File Name (General File Name, it will be added with extention .CFG, .DAT,...)</param>
        /// <param name="chnls">Index of the Chanels</param>
        public ComtradeReader(string filename, int[] chnls, string[] chnlNames, bool showLineFreqChannel)
        {
            try
            {
                _fileName = filename;

                // Passed to ParseConfigFile so the configuration parse knows whether to keep the
                // line frequency channel.
                _showLineFreq = showLineFreqChannel;

                if (File.Exists(filename + ".cff"))
                {
                    _cffFileParseObj = new COMTRADECffFileParser(filename, this);
                }
                else
                {
                    _cfgDtls = new ComtradeConfigDetails(_fileName, this);
                }

                foreach (int i in chnls)
                {
                    _chnlIndex.Add(i);
                }
            }
            catch (Exception ex)
            {
                COMMON.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public List<AnalogChannel> AnalogChannels
        {
            get { return _analogChannels; }
        }

        public List<StatusChannel> StatusChannels
        {
            get { return _statusChannels; }
        }

        public List<int> ChannelIndex
        {
            get { return _chnlIndex; }
        }

        public bool checkLineFreq { get; set; }

        /// <summary>
        /// To Read Comtrade the data file with respect to channel names that to be passed by constructors
        /// </summary>
        /// <param name="filePath">Full Path Name of the Data File</param>
        /// <returns>Success or Failure</returns>
        public bool ReadData(string filePath)
        {
            try
            {
                int lineNo = 0;

                // The .cff path returns here after parsing, without the binary or ASCII branches,
                // the sample-rate step or the sample-count check below.
                if (_cffFileParseObj != null)
                {
                    if (!_cffFileParseObj.ParseFile(out lineNo))
                    {
                        MessageBox.Show("Invalid file format.\nError Line No: " + lineNo);
                        return false;
                    }

                    // The CFG section's details stand in for the .cfg file's.
                    _cfgDtls = new ComtradeConfigDetails(_cffFileParseObj.CfgDetails, this);
                    return true;
                }

                // A parse failure reports the line number and stops before any data is read.
                if (!_cfgDtls.ParseConfigFile(out lineNo, _showLineFreq))
                {
                    MessageBox.Show("Invalid configuration file format\nError Line No: " + lineNo);
                    return false;
                }

                if (_cfgDtls.DataStoredType.Equals("BINARY", StringComparison.OrdinalIgnoreCase))
                {
                    if (!ParseBinaryData(_cfgDtls, filePath))
                    {
                        return false;
                    }

                    foreach (AnalogChannel ch in _analogChannels)
                    {
                        // Needs more than three x values; with fewer, sampleRate keeps whatever it
                        // had and the check below only lifts a non-positive rate to 1.
                        if (ch.xValues.Count > 3)
                        {
                            // Times are in milliseconds, so 1000 / step gives samples per second,
                            // e.g. a step of 0.5 ms gives 2000. The step is taken between the second
                            // and third points.
                            ch.sampleRate = Convert.ToInt32(1000 / (ch.xValues[2] - ch.xValues[1]));
                        }

                        // A zero or negative rate, e.g. from times that do not increase, becomes 1
                        // so later divisions by the rate stay finite.
                        if (ch.sampleRate <= 0)
                        {
                            ch.sampleRate = 1;
                        }
                    }
                }
                else if (_cfgDtls.DataStoredType.Equals("ASCII", StringComparison.OrdinalIgnoreCase))
                {
                    if (!ParseASCIIData(_cfgDtls, filePath))
                    {
                        return false;
                    }

                    

                    foreach (AnalogChannel ch in _analogChannels)
                    {
                        // The step used here is the first x value above zero rather than a
                        // difference, e.g. x values 0, 0.25, 0.5, 0.75 give 1000 / 0.25 = 4000
                        // samples per second.
                        if (ch.xValues.Count > 3)
                        {
                            double fstDiff = 0;
                            foreach (double diff in ch.xValues)
                            {
                                if (diff > 0)
                                {
                                    fstDiff = diff; break;
                                }
                            }
                            ch.sampleRate = Convert.ToInt32(1000 / fstDiff);
                        }
                        if (ch.sampleRate <= 0)
                        {
                            ch.sampleRate = 1;
                        }
                    }

                    // Loads the library lazily when the parameterless constructor was not used;
                    // failing that, ReadData returns false even though the ASCII values are
                    // already stored.
                    if (DllPntr == IntPtr.Zero)
                    {
                        DllPntr = LoadLibrary(Application.StartupPath + "\\Interpolation");
                        if (DllPntr == IntPtr.Zero)
                        {
                            return false;
                        }

                    }

                    // The export is looked up on every call; if it is absent, interpolation is
                    // skipped for all channels and control falls through to the sample-count
                    // check.
                    PntrGetDataInterpolation = GetProcAddress(DllPntr, "GetInterpolatedArray");
                    if (PntrGetDataInterpolation != IntPtr.Zero)
                    {
                        foreach (AnalogChannel ch in _analogChannels)
                        {
                            List<double> lstY = new List<double>();
                            for (int k = 0; k < ch.yValues.Count; k++)
                            {
                                lstY.Add(ch.yValues[k]);
                            }

                            DelInterpolate = (delForInterpolate)Marshal.GetDelegateForFunctionPointer(

                            PntrGetDataInterpolation, typeof(delForInterpolate));

                            // The buffer holds one element per y value, sized from the first
                            // element, so a channel with no y values throws here and ReadData
                            // returns false through the outer catch.
                            int size = Marshal.SizeOf(ch.yValues[0]) * ch.yValues.Count;

                            IntPtr pPntr = Marshal.AllocHGlobal(size);

                            Marshal.Copy(ch.yValues.ToArray(), 0, pPntr, ch.yValues.Count);

                            double[] yArray = new double[ch.yValues.Count];

                            bool success = false; ;
                            // An exception from the native call is swallowed, leaving success
                            // false so the channel keeps its previous yInterpolValues.
                            try
                            {
                                success = DelInterpolate(ch.xValues.ToArray(), pPntr, ch.yValues.Count);
                            }
                            catch
                            {

                            }

                            if (success)
                            {
                                // Only after a true result are the rewritten values read back from
                                // the unmanaged buffer into a fresh list for yInterpolValues.
                                Marshal.Copy(pPntr, yArray, 0, yArray.Length);

                                List<double> lstYInterpolVal = new List<double>();

                                for (int k = 0; k < ch.yValues.Count; k++)
                                {
                                    lstYInterpolVal.Add(yArray[k]);
                                }

                                ch.yInterpolValues = lstYInterpolVal;
                            }

                            // Freed per channel after the copy back, whether or not interpolation
                            // succeeded.
                            Marshal.FreeHGlobal(pPntr);
                        }
                    }
                }
                else
                {
                    return false;
                }
                {
                    {
                        // _xValuesInSampleRate is filled only in timestamp mode and
                        // _xValuesInTimeStamp only in sample-number mode, so the count comes from
                        // whichever list the chosen mode filled.
                        int noSamples = _xValuesInSampleRate.Count;
                        if (!_cfgDtls.ConsiderTimeStamp)
                            noSamples = _xValuesInTimeStamp.Count;

                        // The last row of SampleRates holds the final sample number, e.g. a table
                        // ending in 3000 requires exactly 3000 recorded rows.
                        if (!_cfgDtls.SampleRates[_cfgDtls.NoSamplingRates - 1, 1].Equals(noSamples))
                        {
                            MessageBox.Show("Total number of samples in data file is not matching with the configuration file details");
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                COMMON.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        #region BINARY FILE PARSING
        private bool ParseBinaryData(ComtradeConfigDetails cfgDetails, string filePath)
        {
            try
            {
                // Record bytes come from BinaryDataReader on the base name; an empty array ends
                // the parse with false before any channel lists are built.
                BinaryDataReader reader = new BinaryDataReader(_fileName);

                if (reader == null)
                {
                    return false;
                }

                if (reader.BinaryArray.Length == 0)
                {
                    return false;
                }

                byte[] bytes;
                string hexStr;
                Int64 i32time;
                // Number of 16-bit status words per record; it stays 1 for up to 16 status
                // channels.
                Int64 index = 1;
                Int64 i = 0;
                Int32 i16nAnalog;
                Int32 m = 0;
                string str;
                long sampleNo = 0;
                // True only until the first record, whose timestamp sign sets m_isTT for the rest
                // of the file.
                bool isTT = true;


                // These local lists hold every channel in configured order, while x values go
                // straight to the selected channels; the two are joined by Index after the loop.
                List<AnalogChannel> analogChannels = new List<AnalogChannel>();//To Store Chanel values
                List<StatusChannel> statusChannels = new List<StatusChannel>();

                for (int count = 0; count < cfgDetails.AnologChannelCnt; count++)
                {
                    analogChannels.Add(new AnalogChannel());
                }

                for (int count = 0; count < cfgDetails.StatusChannelCnt; count++)
                {
                    statusChannels.Add(new StatusChannel());
                }
                // A zero or negative multiplication factor from the configuration is replaced by
                // 1.
                float fctr = 1;
                if (cfgDetails.TimeMultiplicationfactor > 0)
                {
                    fctr = cfgDetails.TimeMultiplicationfactor;
                }

                // Each pass reads one record: a 4-byte sample number, a 4-byte timestamp, 2 bytes
                // per analog channel, then the status words; the loop ends when fewer bytes remain
                // for a sample number.
                while (true)
                {
                    bytes = reader.ReadReversedBytesAndAdvance(4);
                    if (bytes == null)
                        break;

                    hexStr = BitConverter.ToString(bytes);
                    hexStr = hexStr.Replace("-", "");
                    // The reversed bytes printed as hex give an unsigned value, e.g. stored bytes
                    // 01 00 00 00 become "00000001", that is sample 1.
                    sampleNo = Convert.ToInt64(hexStr, 16);

                    bytes = reader.ReadReversedBytesAndAdvance(4);

                    hexStr = BitConverter.ToString(bytes);
                    hexStr = hexStr.Replace("-", "");
                    i32time = Convert.ToInt64(hexStr, 16);

                    // Only in the first half of the expected samples is a timestamp whose top byte
                    // is FF treated as negative, since times before the trigger can occur only
                    // near the start.
                    if (_xValuesInTimeStamp.Count < cfgDetails.SampleRates[_cfgDtls.NoSamplingRates - 1, 1] / 2
                        && hexStr.Substring(0, 2).ToLower().Equals("ff"))
                    {
                        // Subtracts 2^32 to get the signed value, e.g. FFFFFFFF = 4294967295
                        // becomes 4294967295 - 4294967295 - 1 = -1.
                        i32time = i32time - 4294967295 - 1;
                    }

                    {
                        // The whole trigger-to-start difference in microseconds, turned into
                        // milliseconds, e.g. 10:00:01.500000 - 10:00:00.100000 = 1400000 / 1000 =
                        // 1400 ms.
                        double timeDiff = (cfgDetails.TimeTriggerPoint - cfgDetails.TimeFirstDataInfile).Ticks / 10;
                        timeDiff = timeDiff / 1000;

                        if (!cfgDetails.ConsiderTimeStamp)
                        {
                            // Finds the first rate segment whose end sample number (column 1) is
                            // at or beyond this sample; a sample past every segment gets no x
                            // value but its channel values are still read.
                            for (m = 0; m < cfgDetails.SampleRates.GetLength(0); m++)
                            {
                                if (sampleNo <= cfgDetails.SampleRates[m, 1])
                                {
                                    sampleNo = sampleNo - 1;
                                    _xValuesInTimeStamp.Add(cfgDetails.TimeTriggerPoint.AddMilliseconds(sampleNo * fctr / 1000));

                                    // Uses the rate of the matching segment only, e.g. sample 11
                                    // at 1000 Hz with factor 1 becomes 10 and gives 10 * 1 * 1000
                                    // / 1000 = 10 ms.
                                    double time = sampleNo * fctr * 1000 / cfgDetails.SampleRates[m, 0];

                                    if (m_isTT)
                                    {
                                        time -= timeDiff;
                                    }

                                    foreach (AnalogChannel ch in _analogChannels)
                                    {
                                        ch.xValues.Add(time);
                                    }

                                    foreach (StatusChannel ch in _statusChannels)
                                    {
                                        ch.xValues.Add(time);
                                    }

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The timestamp in microseconds becomes milliseconds.
                            double time = i32time / 1000.0;

                            // A negative first timestamp means times are counted from the trigger,
                            // so m_isTT becomes false and timeDiff is added to each time below to
                            // shift it.
                            if (isTT)
                            {
                                if (time < 0)
                                {
                                    m_isTT = false;
                                }
                                else
                                {
                                    m_isTT = true;
                                }
                                isTT = false;
                            }

                            if (!m_isTT)
                            {
                                // E.g. a time of -200 ms with a timeDiff of 1400 ms becomes 1200
                                // ms.
                                time += timeDiff;
                            }

                            foreach (AnalogChannel ch in _analogChannels)
                            {
                                ch.xValues.Add(time);
                            }

                            foreach (StatusChannel ch in _statusChannels)
                            {
                                ch.xValues.Add(time);
                            }

                            _xValuesInSampleRate.Add(time);
                        }

                        // One signed 16-bit value in machine byte order is read per configured
                        // analog channel, whether or not it is selected.
                        for (m = 0; m < cfgDetails.AnologChannelCnt; m++)
                        {
                            bytes = reader.ReadBytesAndAdvance(2);
                            i16nAnalog = BitConverter.ToInt16(bytes, 0);
                            {
                                i16nAnalog = ~i16nAnalog;
                                i16nAnalog += 1;
                                i16nAnalog *= -1;

                                analogChannels[m].yValues.Add(i16nAnalog);
                            }
                        }

                        if (cfgDetails.StatusChannelCnt > 0)
                        {
                            if (cfgDetails.StatusChannelCnt > 16)
                            {
                                // Rounds up so a partial word is still read, e.g. 20 status
                                // channels need ceil(20 / 16) = 2 words per record.
                                index = (Int32)Math.Ceiling((double)cfgDetails.StatusChannelCnt / 16); //Round it to the next int value... .
                            }

                            i = 0;
                            for (m = 0; m < index; m++)
                            {
                                bytes = reader.ReadBytesAndAdvance(2);
                                // Negative shorts print as their 16-bit two's-complement pattern,
                                // so every word yields exactly 16 binary digits.
                                str = Convert.ToString(BitConverter.ToInt16(bytes, 0), 2).PadLeft(16, '0');
                                // Reversing puts bit 0 first, e.g. value 5 gives
                                // "0000000000000101", reversed "1010000000000000", which sets
                                // status channels 1 and 3.
                                str = ReversetheString(str);

                                foreach (char c in str)
                                {
                                    statusChannels[(Int32)i].yValues.Add(c - '0');
                                    i += 1;
                                    // Stops at the last status channel so padding bits in the
                                    // final word are ignored.
                                    if (i >= statusChannels.Count)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }




                foreach (AnalogChannel ch in _analogChannels)
                {
                    // Analog Index is one-based into the configured list, e.g. Index 3 takes
                    // analogChannels[2].
                    ch.yValues = analogChannels[ch.Index - 1].yValues;
                }

                foreach (StatusChannel ch in _statusChannels)
                {
                    // Status Index counts on after the analog channels, e.g. with 8 analog
                    // channels a status Index of 10 takes statusChannels[1].
                    ch.yValues = statusChannels[ch.Index - cfgDetails.AnologChannelCnt - 1].yValues;
                }

                return true;
            }
            catch (Exception ex)
            {
                COMMON.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region ASCII
        /// <summary>
        /// Scales by powers of ten until the gap between the first two timestamps exceeds 200, e.g.
        /// a gap of 1 gives 1000. A line that does not parse, or two equal timestamps, leave the
        /// factor at 1.
        /// </summary>
        private double getTimeCalcFctr(string line1, string line2)
        {
            double fctr = 1;
            try
            {
                // The second comma-separated field of each line is its timestamp.
                double l1 = Convert.ToDouble(line1.Split(',')[1].Trim());
                double l2 = Convert.ToDouble(line2.Split(',')[1].Trim());

                while (l2 != l1)
                {
                    // A gap already above 200 leaves the factor at 1 on the first pass, e.g. 250
                    // gives 1.
                    double diff = Math.Abs(l2 - l1) * fctr;
                    if (diff > 200)
                    {
                        break;
                    }
                    fctr = fctr * 10;
                }
            }
            catch
            {
            }

            return fctr;
        }

        private bool ParseASCIIData(ComtradeConfigDetails cfgDetails, string filePath)
        {
            string []fileContent = null;
            try
            {
                Int64 sampNo;
                int i = 0;
                double tconst = 1;
                bool isTT = true;
                string lastSample = string.Empty;
                string datFileName = _fileName;
                
                float fctr = 1;
                if (cfgDetails.TimeMultiplicationfactor > 0)
                {
                    fctr = cfgDetails.TimeMultiplicationfactor;
                }

                int count = 0;

                // Reads the base .dat first and then numbered files such as base1.dat up to
                // base9.dat, stopping at the first missing numbered file; a missing base .dat only
                // skips to base1.dat.
                do
                {
                    if (count == 0)
                    {
                        if (!File.Exists(OnDisk(_fileName + ".dat")))
                        {
                            count++;
                            continue;
                        }
                    }
                    else
                    {
                        if (!File.Exists(OnDisk(_fileName + count + ".dat")))
                        {
                            break;
                        }

                        // Numbered files append to the same channel lists, so their rows follow
                        // those of the earlier files.
                        datFileName = _fileName + count;
                    }
                    try
                    {
                        // The whole file is read once here only to get the scale factor and last
                        // timestamp, then read again line by line below.
                        string[] alllines = File.ReadAllLines(OnDisk(datFileName + ".dat"));
                        string lastLine = alllines[alllines.Length - 1];
                        tconst = getTimeCalcFctr(alllines[0], alllines[1]);
                        // The last line's timestamp is scaled by the factor from the first two
                        // lines, e.g. 1.5 with factor 1000 gives "1500".
                        lastSample = (Convert.ToDouble(lastLine.Split(',')[1].Trim()) * tconst).ToString();
                    }
                    catch
                    {
                    }

                    // When the read above fails, lastSample keeps the previous file's value, and
                    // only an empty one falls back to the fixed value here.
                    if (string.IsNullOrEmpty(lastSample))
                    {
                        lastSample = "14999920";
                    }
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(OnDisk(datFileName + ".dat")))
                    {
                        if (reader == null)
                        {
                            return false;
                        }

                        fileContent = null;
                        string readLine = "";
                        string[] separators = { "," };
                        int k = 0;

                        // Blank lines are skipped; a non-numeric sample number throws and ends the
                        // whole parse through the outer catch.
                        while ((readLine = reader.ReadLine()) != null)
                        {
                            if (!readLine.Trim().Equals(""))
                            {
                                k = 0;
                                fileContent = readLine.Split(separators, StringSplitOptions.None);

                                sampNo = Convert.ToInt64(fileContent[k++]);

                                double timeDiff = (cfgDetails.TimeTriggerPoint - cfgDetails.TimeFirstDataInfile).Ticks / 10;
                                timeDiff = timeDiff / 1000;

                                if (!cfgDetails.ConsiderTimeStamp)
                                {
                                    bool pastLast = false;
                                    for (i = 0; i < cfgDetails.SampleRates.GetLength(0); i++)
                                    {
                                        if (sampNo <= cfgDetails.SampleRates[i, 1])
                                        {
                                            sampNo = sampNo - 1;
                                            // The timestamp entry is added before the past-last
                                            // check, so a row skipped below still counts in
                                            // ReadData's sample total.
                                            _xValuesInTimeStamp.Add(cfgDetails.TimeTriggerPoint.AddMilliseconds(sampNo * fctr / 1000));

                                            double time = sampNo * fctr * 1000 / cfgDetails.SampleRates[i, 0];

                                            if (m_isTT)
                                            {
                                                time -= timeDiff;
                                            }

                                            // Rows whose computed time in ms lies past the last
                                            // sample's time get no x value, nor any y value below.
                                            if (time > (Convert.ToDouble(lastSample) / 1000))
                                            {
                                                pastLast = true;
                                                break;
                                            }

                                            foreach (AnalogChannel ch in _analogChannels)
                                            {
                                                ch.xValues.Add(time);
                                            }

                                            foreach (StatusChannel ch in _statusChannels)
                                            {
                                                ch.xValues.Add(time);
                                            }

                                            break;
                                        }
                                    }
                                    // Skips the channel values too, so x and y lists stay the same
                                    // length for that row.
                                    if (pastLast)
                                        continue;
                                }
                                else
                                {
                                    // The second field is read as microseconds and converted to
                                    // milliseconds; the first line's sign then sets m_isTT as in
                                    // the binary parser.
                                    double time = Convert.ToDouble(fileContent[k++]) / 1000;

                                    if (isTT)
                                    {
                                        if (time < 0)
                                        {
                                            m_isTT = false;
                                        }
                                        else
                                        {
                                            m_isTT = true;
                                        }
                                        isTT = false;
                                    }

                                    if (!m_isTT)
                                    {
                                        time += timeDiff;
                                    }

                                    foreach (AnalogChannel ch in _analogChannels)
                                    {
                                        ch.xValues.Add(time);
                                    }

                                    foreach (StatusChannel ch in _statusChannels)
                                    {
                                        ch.xValues.Add(time);
                                    }

                                    _xValuesInSampleRate.Add(time);
                                }

                                // Each selected index is zero-based and maps to field index + 2
                                // after the sample number and timestamp, e.g. index 0 reads
                                // fileContent[2], in both time modes.
                                foreach (int index in _chnlIndex)
                                {
                                    if (index < cfgDetails.AnologChannelCnt)
                                    {
                                        foreach (AnalogChannel chnl in _analogChannels)
                                        {
                                            if (chnl.Index == (index + 1))
                                            {
                                                // A blank field becomes 99999, which is then treated
                                                // as a lost sample for this channel.
                                                if (string.IsNullOrEmpty(fileContent[index + 2].Trim()))
                                                {
                                                    fileContent[index + 2] = "99999";
                                                }
                                                try
                                                {
                                                    if ((float.Parse(fileContent[index + 2])) == 99999)
                                                    {
                                                        LossPckt pckt = new LossPckt();
                                                        pckt.chnlName = chnl.ChanelID;
                                                        // The lost sample is recorded with its one-based
                                                        // position, and its time is the x value just added
                                                        // for this row, which sits at the current y count.
                                                        pckt.smplCount = chnl.yValues.Count + 1;
                                                        pckt.smplTime = chnl.xValues[chnl.yValues.Count].ToString();
                                                        chnl.lossPcktLst.Add(pckt);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                // A field that does not parse as float throws here
                                                // and ends the whole parse through the outer catch.
                                                chnl.yValues.Add(float.Parse(fileContent[index + 2]));
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (StatusChannel chnl in _statusChannels)
                                        {
                                            if (chnl.Index == (index + 1))
                                            {
                                                try
                                                {
                                                    // A status field that fails to parse is skipped,
                                                    // leaving that channel one value short for this row.
                                                    chnl.yValues.Add(short.Parse(fileContent[index + 2]));
                                                }
                                                catch
                                                {
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        reader.Close();
                    }
                    count++;
                } while (count < 10);
            }
            catch (Exception ex)
            {
                // An exception anywhere is shown and logged, yet the method returns true, so
                // ReadData goes on with whatever rows were read.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
                COMMON.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return true;
            }
            return true;
        }
        #endregion


        #region Utils
        public Byte ConvertTo2Complement(Byte b)
        {
            try
            {
                // Values below 128 are returned unchanged.
                if (b < 128)
                {
                    return Convert.ToByte(b);
                }
                else
                {
                    Int32 ix = Convert.ToInt32(b);
                    return Convert.ToByte(ix - 256);
                }
            }
            catch (Exception err)
            {
                COMMON.LogUtils.Instance.WriteToLog(err.Message + "\t" + err.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Used by the binary parser to put bit 0 of a status word first; null input returns null.
        /// </summary>
        private string ReversetheString(string text)
        {
            if (text == null)
            {
                return null;
            }

            char[] array = text.ToCharArray();
            Array.Reverse(array);
            return new string(array);
        }
        #endregion

        private string _fileName = "";
        /// <summary>
        /// Zero-based channel indexes from the constructor; the ASCII parser reads only these
        /// channels, while the binary parser reads all channels.
        /// </summary>
        private List<int> _chnlIndex = new List<int>();

        // Secondary Variables
        private List<DateTime> _xValuesInTimeStamp = new List<DateTime>();
        /// <summary>
        /// Filled only with timestamp-mode times in milliseconds, while the list above gets only
        /// sample-number-mode timestamps; ReadData counts whichever one the mode filled.
        /// </summary>
        private List<double> _xValuesInSampleRate = new List<double>();
        /// <summary>
        /// Selected channels whose x and y values the parsers fill; they are filled and reached
        /// through Index by code outside this class's parsers.
        /// </summary>
        private List<AnalogChannel> _analogChannels = new List<AnalogChannel>();
        private List<StatusChannel> _statusChannels = new List<StatusChannel>();
        private ComtradeConfigDetails _cfgDtls;
        private COMTRADECffFileParser _cffFileParseObj;
        public bool initialYaxisAnalysisDone = false;
        /// <summary>
        /// Handle of the Interpolation library, zero until it is loaded by LoadDll or by ReadData.
        /// </summary>
        private IntPtr DllPntr = IntPtr.Zero;

        delForInterpolate DelInterpolate;
        IntPtr PntrGetDataInterpolation;

        private bool _showLineFreq;
    }
    #endregion
}
