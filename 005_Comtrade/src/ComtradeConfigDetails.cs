using System;
using System.Linq;
using System.IO;
using System.Globalization;

namespace Comtrade
{
    /// <summary>
    /// Holds one recording's configuration values and, while parsing, adds channel objects to the
    /// ComtradeReader it was given.
    /// </summary>
    class ComtradeConfigDetails
    {
        #region Private Data Members

        /// <summary>
        /// Set while reading the first non-blank line, and decides which parser handles every later
        /// line.
        /// </summary>
        private bool _is91Version = false;
        private string _strStation = "Station_1";
        private string _strRecDeviceID = "";
        private string _standardYear = "1991";

        private int _iAnologChannelCnt = 0;
        private int _iStatusChannelCnt = 0;
        private int _iTotalChannelCnt = 0;


        private float _fLineFrequency = 60.0f;
        private int _iNoSamplingRates = 1;
        /// <summary>
        /// One row per sampling rate: column 0 is the rate and column 1 is the second number on the
        /// same line. A row holding -999 has not been filled yet.
        /// </summary>
        private long[,] _fSampleRates = null;   //no of samples per second


        /// <summary>
        /// Both stay at DateTime.MinValue until their config lines are parsed.
        /// </summary>
        private DateTime _TimeFirstDataInfile = new DateTime();
        private DateTime _TimeTriggerPoint = new DateTime();

        private string _sDataStoredType = "ASCII";
        private float _fTimeMultiplicationfactor = 1.0f;

        /// <summary>
        /// Base path without an extension; ".cfg" is appended when the file is opened.
        /// </summary>
        private string _sFilePath = "";
        private string _sFileName = "";
        /// <summary>
        /// True only when the declared rate count is 0 and each rate line read so far starts with
        /// 0.
        /// </summary>
        private bool _considerTimeStamp;

        #endregion

        #region Public Properties

        public String Station
        {
            get
            {
                return _strStation;
            }
        }

        public String RecDeviceID
        {
            get
            {
                return _strRecDeviceID;
            }
        }
        public String StandardYear
        {
            get
            {
                return _standardYear;
            }
        }

        public int AnologChannelCnt
        {
            get
            {
                return _iAnologChannelCnt;
            }
        }
        public int StatusChannelCnt
        {
            get
            {
                return _iStatusChannelCnt;
            }
        }
        public int TotalChannelCnt
        {
            get
            {
                return _iTotalChannelCnt;
            }
        }

        public float LineFrequency
        {
            get
            {
                return _fLineFrequency;
            }
        }

        public int NoSamplingRates
        {
            get
            {
                return _iNoSamplingRates;
            }
        }

        /// <summary>
        /// Returns the field's own array, so callers see and share the same rows. It is null until
        /// the rate-count line is parsed, or until the second constructor copies it.
        /// </summary>
        public long[,] SampleRates
        {
            get
            {
                return _fSampleRates;
            }
        }

        public DateTime TimeFirstDataInfile
        {
            get
            {
                return _TimeFirstDataInfile;
            }
        }

        public DateTime TimeTriggerPoint
        {
            get
            {
                return _TimeTriggerPoint;
            }
        }

        public string DataStoredType
        {
            get
            {
                return _sDataStoredType;
            }
        }

        public float TimeMultiplicationfactor
        {
            get
            {
                return _fTimeMultiplicationfactor;
            }
        }

        public bool ConsiderTimeStamp
        {
            get
            {
                return _considerTimeStamp;
            }
        }
        #endregion
        /*
            1999 File Structure
12345.87,1999    --- station name,rec device id, std year
7,6A,1D           ---totalchannels, analog, digital

1,WYE_Va,,,kV,5.00000,-5.00000,0,-4612,4612,1,1,S
2,WYE_Vb,,,kV,5.00000,-5.00000,0,-4612,4612,1,1,S
3,WYE_Vc,,,kV,5.00000,-5.00000,0,-4612,4612,1,1,S
4,DELTA_Vab,,,kV,5.00000,-5.00000,0,-8000,8000,1,1,S
5,DELTA_Vbc,,,kV,5.00000,-5.00000,0,-8000,8000,1,1,S
6,DELTA_Vca,,,kV,5.00000,-5.00000,0,-8000,8000,1,1,S
7,Va_Vb_Vc_50DT,,,,5.00000,-5.00000,0,0,1,1,0,S

8,5.00000,6.00000,7.00000,8.00000,9.00000,10.00000,11.00000,12.00000,13.00000,14.00000
60.00000
1,1280
14.00000,768
12.00000,1280
12.00000,1280    ---sample rate of particular frequency, number of samples
23/12/2013,10:08:16.095000    ---date and time of first data point
23/12/2013,10:08:16.147600   ---date and time of trigger point
ASCII                                    ---datatype
1.000000                                ---timestamp multiplication factor



             * 
91 format.
12345.87,1999    --- station name,rec device id, std year
7,6A,1D           ---totalchannels, analog, digital

   1,SynAlmB        19.05V        0.7570      7262              0 pu  -155.200 B
   2,SynAlmB        19.05V        0.7570     -5386        -130.578 pu  -155.200 A
   3,SynAlmB        19.05V        0.7570      6790         168.427 pu  -155.200 C
   4,KW             19.05V        0.7465       333              0 pu  0.00 A
   5,KVA            18.95V        0.7470      2515              0 pu    0.000 A
   6,GenCtl      -19.00V        0.7462       149              0 pu  0.000 N
   7,BrkCmd         19.05V       -1.9406        65    
8
50.00
1, 170
14.00000,768
12.00000,1280
12.00000,1280    ---sample rate of particular frequency, number of samples
03/25/03, 17:01:28.177100        ---date and first data point
03/25/03, 17:01:28.202100        ---date and trigger point
ascii




        */
        public ComtradeConfigDetails(String path,ComtradeReader reader)
        {
            // Parsed channels are added to this reader's lists, and its ChannelIndex selects which
            // channels are kept.
            _comtradeReader = reader;
            _sFilePath = path;
            // The name is the last backslash-separated segment, e.g. "dir\evt01" gives "evt01". It
            // is stored on every channel created.
            _sFileName = path.Split('\\').Last();
        }

        /// <summary>
        /// Details taken from the CFG section of a .cff recording.
        /// </summary>
        public ComtradeConfigDetails(ComtradeCfgClass cfg, ComtradeReader reader)
            : this(cfg.FileName, reader)
        {
            // Copies the values straight from the already-parsed section; channel lists on the
            // reader are left as they are.
            _strStation = cfg.StationName;
            _strRecDeviceID = cfg.RecDeviceID;
            _standardYear = cfg.StandardYear;
            _iAnologChannelCnt = cfg.AnologChannelCount;
            _iStatusChannelCnt = cfg.StatusChannelCount;
            _iTotalChannelCnt = cfg.TotalChannelCount;
            _fLineFrequency = cfg.LineFrequency;
            _iNoSamplingRates = cfg.NoSamplingRates;
            _fSampleRates = cfg.SampleRates;
            _TimeFirstDataInfile = cfg.StartTime;
            _TimeTriggerPoint = cfg.TriggerTime;
            _sDataStoredType = cfg.DataStoredType;
            _fTimeMultiplicationfactor = cfg.TimeMultiplicationfactor;
            _considerTimeStamp = cfg.ConsiderTimeStamp;
        }

        /// <summary>
        /// Returns true when every non-blank line passes its parser. Returns false with errLineNo
        /// set to the failing line's count among non-blank lines, or 0 otherwise. Parse exceptions
        /// from the line parsers are rethrown to the caller.
        /// </summary>
        public Boolean ParseConfigFile(out int errLineNo, bool showLineFreq)
        {
            try
            {
                // The configuration file is the given path with ".cfg" (or ".CFG") appended.
                using (StreamReader reader = new StreamReader(ComtradeReader.OnDisk(_sFilePath + ".cfg")))
                {
                    // errLineNo must be assigned before any return because it is an out parameter.
                    errLineNo = 0;
                    if (reader == null)
                    {
                        return false;
                    }
                    string sLine = "";
                    string[] subStrings = null;
                    string[] delimiters = new string[] { "," };
                    int lineNo = 0;
                    Boolean bParsedSuccessfully = true;
                    while((sLine= reader.ReadLine()) != null)
                    {
                        // Blank or whitespace-only lines are skipped and do not advance lineNo, so
                        // positions count non-blank lines only.
                        if (!sLine.Trim().Equals(""))
                        {
                            // Fields are split on commas and trimmed, so " 6A " becomes "6A".
                            // Empty fields are kept, which preserves positions.
                            subStrings =  sLine.Split(delimiters, StringSplitOptions.None);
                            subStrings=  subStrings.Select((c)=>c.Trim()).ToArray();
                            // Version detection runs once, on the first non-blank line, and the
                            // choice holds for the whole file.
                            if (lineNo == 0) //to check to which standard comtrade version is adhered
                            {
                                // A two-field first line, station and device ID only, is taken as
                                // the 1991 layout.
                                if (subStrings.Length == 2)
                                {
                                    _standardYear = "1991";
                                    _is91Version = true;
                                }
                                else
                                {
                                    // A first line with another field count counts as 1991 only if
                                    // the text contains "1991". Anything else goes to the 1999
                                    // parser, which needs exactly three fields.
                                    if (sLine.Contains("1991"))
                                    {
                                        _standardYear = "1991";
                                        _is91Version = true;
                                    }
                                    else
                                    {
                                        _is91Version = false;
                                    }
                                }
                            }
                            // Incremented before parsing, so the parsers receive 1 for the first
                            // line.
                            lineNo += 1;
                            if (!_is91Version)
                            {
                                if (!Parse99ConfigLine(subStrings,lineNo,showLineFreq))
                                {
                                    errLineNo = lineNo;
                                    bParsedSuccessfully = false;
                                    break;
                                }
                            }
                            else
                            {
                                if (!Parse91ConfigLine(subStrings, lineNo))
                                {
                                    errLineNo = lineNo;
                                    bParsedSuccessfully = false;
                                    break;
                                }
                            }
                        }
                    }
                    reader.Close();
                    // Lines past the last position a parser recognises are accepted and ignored,
                    // so trailing lines do not cause failure.
                    return bParsedSuccessfully;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        private Boolean Parse99ConfigLine(String[] lineVals,int lineNo, bool showLineFreq)
        {
            try
            {
                // Offset for the two header lines before the first channel line.
                int iDtStartIndex = 2;
                if (lineNo == 1)  //station name line
                {
                    if (lineVals.Length != 3)
                    {
                        return false;
                    }
                    _strStation = lineVals[0];
                    _strRecDeviceID = lineVals[1];
                    // The last field of the three is the standard year, replacing the "1991"
                    // default.
                    _standardYear = lineVals[lineVals.Length - 1];
                   
                }
                else if (lineNo == 2) //no of channels line
                {
                    if (lineVals.Length != 3)
                    {
                        return false;
                    }
                    _iTotalChannelCnt = int.Parse(lineVals[0]);
                    // The count fields carry a one-letter suffix that is cut off, so "6A" gives 6
                    // and "1D" gives 1. A field with no suffix would lose its last digit.
                    _iAnologChannelCnt = int.Parse(lineVals[1].Substring(0,lineVals[1].Length-1));
                    _iStatusChannelCnt = int.Parse(lineVals[2].Substring(0,lineVals[2].Length-1));
                }
                else if (lineNo <= _iAnologChannelCnt + iDtStartIndex)
                {
                    // An analog line must have exactly 13 fields, empty ones included.
                    if (lineVals.Length != 13)
                    {
                        return false;
                    }
                    int index=0;
                    // Fields map in order: an integer, four strings, two doubles, an optional
                    // eighth value, four doubles, and the first character of the last field. The
                    // eighth value is read through index-1 because index++ has already moved past
                    // it. An empty eighth field gives 0, and an empty last field gives a space.
                    AnalogChannel objAC = new AnalogChannel(int.Parse(lineVals[index++]), lineVals[index++], 
                        lineVals[index++],   lineVals[index++],   lineVals[index++], 
                        Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), 
                        lineVals[index++].Length!=0?Double.Parse(lineVals[index-1], CultureInfo.InvariantCulture):0,
                        Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), 
                         lineVals[index].Length==0?' ':lineVals[index][0],_sFileName);

                    // The channel's 1-based index minus one is looked up in ChannelIndex, so
                    // channel 1 is kept only if ChannelIndex contains 0.
                    if (_comtradeReader.ChannelIndex.Contains(objAC.Index - 1))
                        _comtradeReader.AnalogChannels.Add(objAC);
                }
                else if( lineNo <= (_iTotalChannelCnt + iDtStartIndex))
                {
                    // A 1999 status line must have exactly five fields.
                    if (lineVals.Length != 5)
                    {
                        return false;
                    }
                    int index = 0;
                    // The first field is parsed only so that a non-integer makes int.Parse throw.
                    // Its value is discarded in favour of the line position.
                    int.Parse(lineVals[index++]);
                    // The index passed is lineNo-2. With six analog channels, the first status
                    // line is lineNo 9 and gets overall channel number 7.
                    StatusChannel objSC = new StatusChannel(lineNo-2,
                        lineVals[index++], lineVals[index++],
                        lineVals[index++], (byte)lineVals[index++][0],
                        _sFileName);

                    // lineNo-3 equals that channel number minus one, matching the zero-based check
                    // used for analog channels.
                    if (_comtradeReader.ChannelIndex.Contains(lineNo - 3))
                        _comtradeReader.StatusChannels.Add(objSC);
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + 1))
                {
                    // All channel lines come before this one, so every kept channel receives the
                    // frequency. Convert.ToInt32 rounds it, e.g. 60.0 gives 60.
                    _fLineFrequency = float.Parse(lineVals[0], CultureInfo.InvariantCulture);
                    _comtradeReader.AnalogChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(_fLineFrequency));
                    _comtradeReader.StatusChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(_fLineFrequency));

                }    //Sample Rate Details
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + 2))
                {
                    if (lineVals.Length != 1)
                    {
                        return false;
                    }
                    // A declared count of 0 marks the time-stamp case, and one rate row is still
                    // allocated for it.
                    _iNoSamplingRates = int.Parse(lineVals[0]);
                    _considerTimeStamp = _iNoSamplingRates == 0;
                    if (_considerTimeStamp)
                    {
                        _iNoSamplingRates=1;
                    }
                    // Every row starts at -999 so each rate line can find the next free slot.
                    _fSampleRates = new long[_iNoSamplingRates, 2];
                    for (int i = 0; i < _iNoSamplingRates; i++)
                    {
                        _fSampleRates[i, 0] = -999;
                        _fSampleRates[i, 1] = -999;
                    }

                }
                else if (lineNo <= (_iTotalChannelCnt + iDtStartIndex + 2 + _iNoSamplingRates))
                {
                    if (lineVals.Length != 2)
                    {
                        return false;
                    }
                    // Any rate line whose first value is non-zero clears the time-stamp case.
                    if (_considerTimeStamp)
                    {
                        if(int.Parse(lineVals[0])!=0)
                        _considerTimeStamp = false;
                    }
                    // Each rate line fills the first row still holding -999. With n=2, the first
                    // line fills row 0 and the second fills row 1.
                    for (int i = 0; i < _iNoSamplingRates; i++)
                    {
                        if (_fSampleRates[i, 0] == -999)
                        {
                            // The rate is parsed as a double and rounded to a whole number, e.g.
                            // "14.00000" gives 14. The second value must already be an integer
                            // such as "768".
                            _fSampleRates[i, 0] = Convert.ToInt64(Double.Parse(lineVals[0], CultureInfo.InvariantCulture));
                            _fSampleRates[i, 1] = Int64.Parse(lineVals[1]);
                            break;
                        }
                    }

                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 3))
                {
                    if (lineVals.Length != 2)
                    {
                        return false;
                    }
                    // The time field is cut to 15 characters, e.g. "10:08:16.095000", before
                    // trying six, four or no fractional digits with a day/month/year date. A
                    // failed parse leaves DateTime.MinValue.
                    DateTime.TryParseExact(lineVals[0] + " " + (lineVals[1].Length > 15 ? lineVals[1].Substring(0, 15) : lineVals[1]),
                       new String[]{"dd/MM/yyyy HH:mm:ss.ffffff","dd/MM/yyyy HH:mm:ss.ffff","dd/MM/yyyy HH:mm:ss"},
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.AssumeLocal, out _TimeFirstDataInfile);
                    // Start time is written to the channels as text, e.g. "2013-12-23
                    // 10:08:16.095000".
                    _comtradeReader.AnalogChannels.ForEach(i => i.StartTime = _TimeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                    _comtradeReader.StatusChannels.ForEach(i => i.StartTime = _TimeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 4))
                {
                    if (lineVals.Length != 2)
                    {
                        return false;
                    }
                    DateTime.TryParseExact(lineVals[0] + " " + (lineVals[1].Length > 15 ? lineVals[1].Substring(0, 15) : lineVals[1]),
                        new String[] { "dd/MM/yyyy HH:mm:ss.ffffff", "dd/MM/yyyy HH:mm:ss.ffff", "dd/MM/yyyy HH:mm:ss" },
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.AssumeLocal, out _TimeTriggerPoint);
                    // Trigger offset in milliseconds from the first sample, built from the six
                    // fractional digits, seconds, minutes, hours and dates. Example: 10:08:16.095000 to
                    // 10:08:16.147600 gives (147600 - 95000) / 1000 = 52.6 ms. Hours and dates are
                    // added as a whole-hour difference.
                    double triggDiff = ((Convert.ToInt64(_TimeTriggerPoint.ToString("ffffff")) -
                                        Convert.ToInt64(_TimeFirstDataInfile.ToString("ffffff")))) / 1000d;
                    // The parts may be negative and still add up. Example: 10:08:59.900000 to
                    // 10:09:00.100000 gives -800, then -59000 for seconds, then +60000 for
                    // minutes, so 200 ms in total.
                    triggDiff = triggDiff + ((_TimeTriggerPoint.Second-_TimeFirstDataInfile.Second) * 1000);
                    triggDiff = triggDiff + ((_TimeTriggerPoint.Minute - _TimeFirstDataInfile.Minute) * 60000);
                    triggDiff = triggDiff + (_TimeTriggerPoint.Date.AddHours(_TimeTriggerPoint.Hour) - _TimeFirstDataInfile.Date.AddHours(_TimeFirstDataInfile.Hour)).TotalMilliseconds;
                    // The offset is copied onto the channels only while m_isTT is false. Otherwise
                    // the channels keep whatever trigger time they already hold.
                    if (!m_isTT)
                    {
                        _comtradeReader.AnalogChannels.ForEach(i => i.TriggerTime = triggDiff);
                        _comtradeReader.StatusChannels.ForEach(i => i.TriggerTime = triggDiff);
                    }
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 5))
                {
                    if (lineVals.Length != 1)
                    {
                        return false;
                    }
                    // Stored exactly as written, e.g. "ASCII", with no change of case.
                    _sDataStoredType = lineVals[0];
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 6))
                {
                    if (lineVals.Length != 1)
                    {
                        return false;
                    }
                    // This is the last line the 1999 layout reads. Any later lines fall through to
                    // return true.
                    _fTimeMultiplicationfactor = float.Parse(lineVals[0], CultureInfo.InvariantCulture);
                }
                // Lines matching no branch are accepted without effect.
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Uses the same position layout as Parse99ConfigLine, but with 1991 field counts. It reads
        /// no time-factor line and keeps the default of 1.0.
        /// </summary>
        private Boolean Parse91ConfigLine(String[] lineVals, int lineNo)
        {
            try
            {
                int iDtStartIndex = 2;
                if (lineNo == 1)  //station name line
                {
                    // The first two fields are read without a length check, and the standard year
                    // keeps its "1991" value set during version detection.
                    _strStation = lineVals[0];
                    _strRecDeviceID = lineVals[1];

                }
                else if (lineNo == 2) //no of channels line
                {
                    if (lineVals.Length != 3)
                    {
                        return false;
                    }
                    _iTotalChannelCnt = int.Parse(lineVals[0]);
                    _iAnologChannelCnt = int.Parse(lineVals[1].Substring(0, lineVals[1].Length - 1));
                    _iStatusChannelCnt = int.Parse(lineVals[2].Substring(0, lineVals[2].Length - 1));
                }
                else if (lineNo <= _iAnologChannelCnt + iDtStartIndex)
                {
                    // A 1991 analog line needs exactly 10 fields. The constructor's last three
                    // arguments are then fixed at 0, 0 and 'N'.
                    if (lineVals.Length != 10)
                    {
                        return false;
                    }
                    int index = 0;
                    // The same index-1 reread as the 1999 branch gives 0 for an empty eighth
                    // field.
                    AnalogChannel objAC = new AnalogChannel(int.Parse(lineVals[index++]), lineVals[index++],
                        lineVals[index++], lineVals[index++], lineVals[index++],
                        Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture),
                        lineVals[index++].Length!=0?Double.Parse(lineVals[index-1], CultureInfo.InvariantCulture):0, Double.Parse(lineVals[index++], CultureInfo.InvariantCulture), Double.Parse(lineVals[index++], CultureInfo.InvariantCulture),
                        0, 0, 'N', _sFileName);

                    if (_comtradeReader.ChannelIndex.Contains(objAC.Index - 1))
                        _comtradeReader.AnalogChannels.Add(objAC);
                }
                else if (lineNo <= (_iTotalChannelCnt + iDtStartIndex))
                {
                    if (lineVals.Length != 3)
                    {
                        return false;
                    }
                    int index = 0;
                    // 1991 status lines number their channels from 1 within the status block, so
                    // the analog count is added. With six analog channels, status channel 1
                    // becomes channel 7.
                    StatusChannel objSC = new StatusChannel(int.Parse(lineVals[index++])+_iAnologChannelCnt,
                        lineVals[index++], "",
                        "", (byte)lineVals[index++][0], _sFileName);

                    // ChannelIndex is checked with the zero-based overall number, 6 in that
                    // example.
                    if (_comtradeReader.ChannelIndex.Contains(objSC.Index - 1))
                        _comtradeReader.StatusChannels.Add(objSC);
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + 1))
                {
                    _fLineFrequency = float.Parse(lineVals[0], CultureInfo.InvariantCulture);
                    _comtradeReader.AnalogChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(_fLineFrequency));
                    _comtradeReader.StatusChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(_fLineFrequency));

                }    //Sample Rate Details
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + 2))
                {
                    // Unlike the 1999 parser, this line has no field-count check. Zero again means
                    // the time-stamp case, with one row allocated.
                    _iNoSamplingRates = int.Parse(lineVals[0]);
                    _considerTimeStamp = _iNoSamplingRates == 0;
                    if (_considerTimeStamp)
                    {
                        _iNoSamplingRates = 1;

                    }
                    _fSampleRates = new long[_iNoSamplingRates, 2];
                    for (int i = 0; i < _iNoSamplingRates; i++)
                    {
                        _fSampleRates[i, 0] = -999;
                        _fSampleRates[i, 1] = -999;
                    }

                }
                else if (lineNo <= (_iTotalChannelCnt + iDtStartIndex + 2 + _iNoSamplingRates))
                {
                    if (lineVals.Length != 2)
                    {
                        return false;
                    }
                    if (_considerTimeStamp)
                    {
                        if (int.Parse(lineVals[0]) != 0)
                            _considerTimeStamp = false;
                    }
                    // Each rate line fills the first unfilled row, as in the 1999 branch.
                    for (int i = 0; i < _iNoSamplingRates; i++)
                    {
                        if (_fSampleRates[i, 0] == -999)
                        {
                            try
                            {
                                // An integer is tried first. A value such as "14.00000" fails
                                // Int64.Parse and falls through to the catch.
                                _fSampleRates[i, 0] = Int64.Parse(lineVals[0]);
                            }
                            catch
                            {
                                // The fallback converts through a double and rounds into a 16-bit
                                // integer, so it accepts fractional values within Int16 range.
                                _fSampleRates[i, 0] = Convert.ToInt16(Convert.ToDouble(lineVals[0]));
                            }
                            try
                            {
                                _fSampleRates[i, 1] = Int64.Parse(lineVals[1]);
                                // The break sits in both the try and the catch so that exactly one
                                // row is filled per line.
                                break;
                            }
                            catch
                            {
                                _fSampleRates[i, 1] = Convert.ToInt16(Convert.ToDouble(lineVals[1]));
                                break;
                            }
                        }
                    }

                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 3))
                {
                    // The 1991 layout uses month/day and a two-digit year with exactly six
                    // fractional digits, parsed in the invariant culture. A failed parse leaves
                    // DateTime.MinValue.
                    DateTime.TryParseExact(lineVals[0] + " " + lineVals[1], "MM/dd/yy HH:mm:ss.ffffff", CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.AssumeLocal, out _TimeFirstDataInfile);
                    _comtradeReader.AnalogChannels.ForEach(i => i.StartTime = _TimeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                    _comtradeReader.StatusChannels.ForEach(i => i.StartTime = _TimeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 4))
                {
                    // Same date pattern as the start time, e.g. "03/25/03" with "17:01:28.202100".
                    DateTime.TryParseExact(lineVals[0] + " " + lineVals[1], "MM/dd/yy HH:mm:ss.ffffff", CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AssumeLocal, out _TimeTriggerPoint);
                    // Same millisecond offset as the 1999 branch. Example: 17:01:28.177100 to
                    // 17:01:28.202100 gives (202100 - 177100) / 1000 = 25 ms. Hour and date
                    // differences are included.
                    double triggDiff = ((Convert.ToInt64(_TimeTriggerPoint.ToString("ffffff")) -
                                        Convert.ToInt64(_TimeFirstDataInfile.ToString("ffffff")))) / 1000d;
                    triggDiff = triggDiff + ((_TimeTriggerPoint.Second - _TimeFirstDataInfile.Second) * 1000);
                    triggDiff = triggDiff + ((_TimeTriggerPoint.Minute - _TimeFirstDataInfile.Minute) * 60000);
                    triggDiff = triggDiff + (_TimeTriggerPoint.Date.AddHours(_TimeTriggerPoint.Hour) - _TimeFirstDataInfile.Date.AddHours(_TimeFirstDataInfile.Hour)).TotalMilliseconds;
                    // Applied under the same m_isTT condition as in the 1999 branch.
                    if (!m_isTT)
                    {
                        _comtradeReader.AnalogChannels.ForEach(i => i.TriggerTime = triggDiff);
                        _comtradeReader.StatusChannels.ForEach(i => i.TriggerTime = triggDiff);
                    }
                }
                else if (lineNo == (_iTotalChannelCnt + iDtStartIndex + _iNoSamplingRates + 5))
                {
                    // This is the last line the 1991 layout reads, e.g. "ascii" as written.
                    _sDataStoredType = lineVals[0];
                }
                // Unrecognised later positions are accepted, as in the 1999 parser.
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
      
        /// <summary>
        /// Both parsers read this flag before copying the trigger offset onto channels. While it is
        /// false, the default, the offset is written onto every channel.
        /// </summary>
        private bool m_isTT;
        /// <summary>
        /// Shared with the caller, whose channel lists and ChannelIndex the parsers read and
        /// change.
        /// </summary>
        private ComtradeReader _comtradeReader;
    }
}
