/*
 * Reads a combined COMTRADE .cff file in one pass, filling the configuration object and the
 * reader's channel lists. ParseFile walks the text line by line and switches section on each "file
 * type" header line. It sends each numbered line of that section to the section's parser. The data
 * parsers read the channel counts, sample rates, start and trigger times and time factor that the
 * CFG parser stores, so the CFG section has to be parsed before them. ASCII data is parsed one
 * line per call. A binary data block is re-read from the file's raw bytes, parsed in one call, and
 * reading then stops. Only channels whose zero-based index is in the reader's ChannelIndex are
 * kept and given values.
 */
using System;
using System.Collections.Generic;
using Comtrade;
using System.IO;
using System.Globalization;
using System.Linq;

namespace Comtrade
{
    class COMTRADECffFileParser
    {
        /// <summary>
        /// Set from the sign of the first sample's timestamp when the data carry timestamps: false
        /// if negative, true otherwise. When true, rate-based times have the trigger offset
        /// subtracted, timestamp-based times are used unshifted, and the CFG trigger line no longer
        /// writes TriggerTime to the channels. It starts false and only the data parsers change it.
        /// </summary>
        bool m_isTT = false;
        /// <summary>
        /// Each ASCII data line is a separate call, so whether the first sample has been seen must
        /// live in a field; it is cleared after the first timestamped line.
        /// </summary>
        bool m_firstAsciiSample = true;
        /// <summary>
        /// Supplies ChannelIndex, the zero-based indexes of the channels to keep, and owns the
        /// AnalogChannels and StatusChannels lists this parser fills.
        /// </summary>
        ComtradeReader m_comtradeRdr = null;
        /// <summary>
        /// Collects the CFG values that both data parsers read later.
        /// </summary>
        ComtradeCfgClass m_comtradeCfgClasObj = null; 

        /// <summary>
        /// filNam is the path without extension: ParseFile appends ".cff", and the text after the
        /// last backslash is stored in each channel.
        /// </summary>
        public COMTRADECffFileParser(string filNam,ComtradeReader cmtrdRdr)
        {
            m_comtradeCfgClasObj = new ComtradeCfgClass();
            m_comtradeCfgClasObj.FileName = filNam;
            m_comtradeRdr = cmtrdRdr;
        }
        /// <summary>
        /// The details read from the CFG section.
        /// </summary>
        public ComtradeCfgClass CfgDetails
        {
            get { return m_comtradeCfgClasObj; }
        }

        /// <summary>
        /// Returns false at the first section line its parser rejects, with errLineNo set to that
        /// line's number within its section, where the first line after a header is 1. On success
        /// errLineNo holds the last counted line number. Exceptions from opening the file or from
        /// CFG number parsing are not caught here.
        /// </summary>
        public bool ParseFile(out int errLineNo)
        {
            // The text reader serves the CFG and ASCII sections; a binary section is re-read from
            // the file's bytes further down.
            using (StreamReader Reader = new StreamReader(m_comtradeCfgClasObj.FileName + ".cff"))
            {
                errLineNo = 0;
                if (Reader == null)
                {
                    return false;
                }
                string linData = "";
                int lineNo = 0;

                // 0 for initial state, 1 for CFG, 2 for INF, 3 for HDR, 4 for DAT(ASCII), 5 for DAT(BINARY)
                int parsingState = 0;
                // Byte count of the binary data, taken from the DAT BINARY header.
                int binDatFileBytesLen = 0;
                while ((linData = Reader.ReadLine()) != null)
                {
                    // Blank lines are skipped and do not advance lineNo, so CFG line positions
                    // count only non-blank lines.
                    if (!(linData.Trim().Equals("")))
                    {
                        // Any line containing "file type" starts a new section. The keyword checks
                        // run in order, so the first match decides the state, and a header
                        // matching none keeps the previous state.
                        if (linData.Contains("file type"))
                        {
                            if (linData.Contains("CFG"))
                            {
                                parsingState = 1;
                            }
                            else if (linData.Contains("INF"))
                            {
                                parsingState = 2;
                            }
                            else if (linData.Contains("HDR"))
                            {
                                parsingState = 3;
                            }
                            else if (linData.Contains("DAT") && linData.Contains("ASCII"))
                            {
                                parsingState = 4;
                            }
                            else if (linData.Contains("DAT") && linData.Contains("BINARY"))
                            {
                                parsingState = 5;
                                // The byte count is the first space-separated token of the third
                                // colon-separated field; e.g. a third field of " 2048 bytes" gives
                                // 2048. Convert.ToInt32 throws on a non-numeric token.
                                string[] splitData = linData.Split(':');
                                string subStr = splitData[2].TrimStart();
                                string[] splitstr = subStr.Split(' ');
                                string lenstr = splitstr[0];
                                binDatFileBytesLen = Convert.ToInt32(lenstr);
                                if (binDatFileBytesLen < 0)
                                {
                                    errLineNo = lineNo;
                                    return false;
                                }
                                // The count is capped at the whole file's length, which bounds the
                                // arrays allocated below.
                                if (binDatFileBytesLen > Reader.BaseStream.Length)
                                {
                                    binDatFileBytesLen = (int)Reader.BaseStream.Length;
                                }

                                // A binary header with nothing after it ends parsing with success
                                // and no samples.
                                if (Reader.Peek() == -1)
                                {
                                    break;
                                }

                                // The n bytes after this header are raw binary, which the text reader would
                                // decode; they are read from the file's bytes, one character per byte
                                // (Latin-1), from this header line on.
                                string fileBytesText = System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(m_comtradeCfgClasObj.FileName + ".cff"));
                                // The substring starts at the first occurrence of the header text
                                // in the file, and the following ReadLine drops the header itself.
                                StringReader binReader = new StringReader(fileBytesText.Substring(fileBytesText.IndexOf(linData, StringComparison.Ordinal)));
                                binReader.ReadLine();
                                // Lines are discarded while the next character is a space, tab, CR
                                // or LF, skipping the line break and any blank lines before the
                                // data. Each time a whole line is consumed, not a single
                                // character.
                                while (binReader.Peek() != -1 && ( new char[] { ' ', '\n', '\r', '\t' }).Contains((char)binReader.Peek()))
                                {
                                    binReader.ReadLine();
                                }


                                // Both arrays are sized to the declared count. If fewer characters
                                // remain, Read fills only part of charData and the rest stays
                                // zero, giving zero bytes.
                                char[] charData = new char[binDatFileBytesLen];
                                byte[] byteData = new byte[binDatFileBytesLen];

                                binReader.Read(charData, 0, binDatFileBytesLen);
                                for (int i = 0; i < binDatFileBytesLen; i++)
                                {
                                    // Latin-1 maps each byte to the char with the same code (0 to
                                    // 255), so this conversion gives back the original byte
                                    // values.
                                    byteData[i] = Convert.ToByte(charData[i]);
                                }

                                // The binary section is treated as the end of the file: after it
                                // is parsed the loop is left and ParseFile returns true.
                                parseBinDatFile(byteData);
                                break;

                            }
                            
                           // Resetting to 0 lets the increment below number the first line after a
                           // header as 1, which the section parsers expect.
                           lineNo = 0;
                        }
                        else
                        {
                            // Lines before any header (state 0) match no case and are only
                            // counted.
                            switch (parsingState)
                            {
                                case 1:
                                    if (!parseConfigData(linData, lineNo))
                                    {
                                        errLineNo = lineNo;
                                        return false;
                                    }
                                    break;
                                case 2:
                                    if (!parseInfData(linData, lineNo))
                                    {
                                        errLineNo = lineNo;
                                        return false;
                                    }
                                    
                                    break;
                                case 3:
                                    if (!parseHeaderData(linData, lineNo))
                                    {
                                        errLineNo = lineNo;
                                        return false;
                                    }
                                    break;
                                case 4:
                                           if (!(parseASCIIDatFile(linData)))
                                    {
                                        errLineNo = lineNo;
                                        return false;
                                    }
                                    break;
                            }
                        }
                        lineNo++;
                    }
                }
                Reader.Close();
                errLineNo = lineNo;
            }
            return true;
        }

        private bool parseConfigData(string linData,int lineNo)
        {
            string[] splitVals = null;
            string[] splitBy = { "," };
            bool retFlag = true;

            splitVals = linData.Split(splitBy, StringSplitOptions.None);
            splitVals = splitVals.Select(c => c.Trim()).ToArray();

            if (lineNo == 1)
            {
                m_comtradeCfgClasObj.StandardYear = splitVals[2];
            }
            if (m_comtradeCfgClasObj.StandardYear.Equals("2013"))
            {
                if (!parse2013CfgFile(splitVals,lineNo))
                {
                    retFlag = false;
                }
            }

            return retFlag;
        }

        private bool parse2013CfgFile(string[] splitVals, int lineNo)
        {
            // Number of fixed lines before the first channel line.
            int baseLine = 2;
            if (lineNo == 1)
            {
                if (splitVals.Length < 3)
                {
                    return false;
                }

                m_comtradeCfgClasObj.StationName = splitVals[0];
                m_comtradeCfgClasObj.RecDeviceID = splitVals[1];

            }
            else if (lineNo == 2)
            {
                if (splitVals.Length < 3)
                {
                    return false;
                }

                m_comtradeCfgClasObj.TotalChannelCount = Int32.Parse(splitVals[0]);
                // The last character of the analog and status count fields is dropped before
                // parsing; e.g. "12,4A,8D" gives 12 total, 4 analog, 8 status.
                m_comtradeCfgClasObj.AnologChannelCount = Int32.Parse(splitVals[1].Substring(0, splitVals[1].Length - 1));
                m_comtradeCfgClasObj.StatusChannelCount = Int32.Parse(splitVals[2].Substring(0, splitVals[2].Length - 1));

            }
            else if ((lineNo > 2) && (lineNo <= (m_comtradeCfgClasObj.AnologChannelCount+baseLine)))
            {

                if (splitVals.Length != 13)
                {
                    return false;
                }

                int cnt = 0;
                // Arguments are evaluated left to right, so cnt++ walks the 13 fields in order:
                // the index, four text fields, then the numeric fields. An empty eighth field
                // becomes 0, because the conditional parses the field just consumed (cnt - 1). An
                // empty last field becomes a space; otherwise its first character is used.
                AnalogChannel analogChannel = new AnalogChannel(Int32.Parse(splitVals[cnt++]), splitVals[cnt++], splitVals[cnt++], splitVals[cnt++], splitVals[cnt++], Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), splitVals[cnt++].Length != 0 ? Double.Parse(splitVals[(cnt - 1)], CultureInfo.InvariantCulture) : 0, Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), Double.Parse(splitVals[cnt++], CultureInfo.InvariantCulture), splitVals[cnt].Length == 0 ? ' ' : splitVals[cnt][0], m_comtradeCfgClasObj.FileName.Split('\\').Last());

                // Only channels whose zero-based index, Index - 1, is in ChannelIndex are kept;
                // the others are parsed and dropped.
                if (m_comtradeRdr.ChannelIndex.Contains(analogChannel.Index - 1))
                {
                    m_comtradeRdr.AnalogChannels.Add(analogChannel);
                }

            }
            else if ((lineNo > (m_comtradeCfgClasObj.AnologChannelCount+baseLine)) && (lineNo <= (m_comtradeCfgClasObj.TotalChannelCount+baseLine)))
            {

                if (splitVals.Length != 5)
                {
                    return false;
                }

                int cnt = 0;

                int indexStatus = Int32.Parse(splitVals[cnt++]);

                StatusChannel statusChannl = new StatusChannel(lineNo - baseLine, splitVals[cnt++], splitVals[cnt++], splitVals[cnt++], (byte)splitVals[cnt++][0], m_comtradeCfgClasObj.FileName.Split('\\').Last());
    
                // Selection uses the zero-based position lineNo - 3, so with 4 analog channels the
                // first status channel is index 4 in ChannelIndex.
                if (m_comtradeRdr.ChannelIndex.Contains(lineNo - baseLine - 1))
                {
                    m_comtradeRdr.StatusChannels.Add(statusChannl);
                }

            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + 1))
            {
                // The frequency reaches the channels kept so far as an integer rounded to nearest,
                // e.g. 59.94 becomes 60.
                m_comtradeCfgClasObj.LineFrequency = float.Parse(splitVals[0], CultureInfo.InvariantCulture);
                m_comtradeRdr.AnalogChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(m_comtradeCfgClasObj.LineFrequency));
                m_comtradeRdr.StatusChannels.ForEach(i => i.LineFrequency = Convert.ToInt32(m_comtradeCfgClasObj.LineFrequency));
            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + 2))
            {
                if (splitVals.Length != 1)
                {
                    return false;
                }

                // A rate count of 0 means the samples carry their own timestamps. The count is
                // then raised to 1 so one rate row still exists. Each row is preset to -999,
                // marking it as not yet filled by a rate line.
                m_comtradeCfgClasObj.NoSamplingRates = Int32.Parse(splitVals[0]);

                m_comtradeCfgClasObj.ConsiderTimeStamp = (m_comtradeCfgClasObj.NoSamplingRates == 0);
                if(m_comtradeCfgClasObj.ConsiderTimeStamp)
                {
                    m_comtradeCfgClasObj.NoSamplingRates = 1;
                }

                m_comtradeCfgClasObj.SampleRates = new long[m_comtradeCfgClasObj.NoSamplingRates, 2];
                for (int i = 0; i < m_comtradeCfgClasObj.NoSamplingRates; i++)
                {
                    m_comtradeCfgClasObj.SampleRates[i, 0] = -999;
                    m_comtradeCfgClasObj.SampleRates[i, 1] = -999;

                }

            }
            else if (lineNo <= (m_comtradeCfgClasObj.TotalChannelCount + baseLine + 2 + m_comtradeCfgClasObj.NoSamplingRates))
            {
                if (splitVals.Length != 2)
                {
                    return false;
                }

                // A nonzero rate on a rate line turns timestamp mode back off, even when the count
                // was 0.
                if (m_comtradeCfgClasObj.ConsiderTimeStamp && (Int32.Parse(splitVals[0]) != 0))
                {
                    m_comtradeCfgClasObj.ConsiderTimeStamp = false;
                }
                // Each rate line fills the first row still holding -999, so rows keep file order.
                // The rate is rounded to a whole number; e.g. "4000,1600" gives rate 4000 up to
                // sample 1600.
                for (int i = 0; i < m_comtradeCfgClasObj.NoSamplingRates; i++)
                {
                    if (m_comtradeCfgClasObj.SampleRates[i, 0] == -999)
                    {
                        m_comtradeCfgClasObj.SampleRates[i, 0] = Convert.ToInt64(Double.Parse(splitVals[0], CultureInfo.InvariantCulture));
                        m_comtradeCfgClasObj.SampleRates[i, 1] = Int64.Parse(splitVals[1]);
                        break;
                    }
                }

            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 3))
            {
                if (splitVals.Length != 2)
                {
                    return false;
                }

                DateTime timeFirstDataInfile;
                // The time is cut to 15 characters, exactly HH:mm:ss.ffffff, so digits finer than
                // a microsecond are dropped. Six, four or no fraction digits are accepted, and a
                // failed parse rejects the line.
                if (!DateTime.TryParseExact(splitVals[0] + " " + (splitVals[1].Length > 15 ? splitVals[1].Substring(0, 15) : splitVals[1]), new string[] { "dd/MM/yyyy HH:mm:ss.ffffff", "dd/MM/yyyy HH:mm:ss.ffff", "dd/MM/yyyy HH:mm:ss" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out timeFirstDataInfile))
                {
                    return false;
                }
                m_comtradeCfgClasObj.StartTime = timeFirstDataInfile;
                // Channels receive the start time as text with microseconds.
                m_comtradeRdr.AnalogChannels.ForEach(i => i.StartTime = timeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                m_comtradeRdr.StatusChannels.ForEach(i => i.StartTime = timeFirstDataInfile.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));

            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 4))
            {
                if (splitVals.Length != 2)
                {
                    return false;
                }

                DateTime timeTriggerInfile;
                // Unlike the start line, a failed parse is not rejected here; timeTriggerInfile is
                // then DateTime.MinValue.
                DateTime.TryParseExact(splitVals[0] + " " + (splitVals[1].Length > 15 ? splitVals[1].Substring(0, 15) : splitVals[1]), new string[] { "dd/MM/yyyy HH:mm:ss.ffffff", "dd/MM/yyyy HH:mm:ss.ffff", "dd/MM/yyyy HH:mm:ss" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out timeTriggerInfile);
                m_comtradeCfgClasObj.TriggerTime = timeTriggerInfile;
                // The trigger offset in milliseconds is built from parts: the microsecond
                // difference over 1000, plus the second and minute differences, plus the
                // difference of date plus hour. E.g. start 10:15:30.250000 and trigger
                // 10:15:31.100000: -150000 / 1000 = -150, then +1000 gives 850 ms.
                double triggDiff = Convert.ToInt64(timeTriggerInfile.ToString("ffffff")) - Convert.ToInt64(m_comtradeCfgClasObj.StartTime.ToString("ffffff"));
                triggDiff = triggDiff / 1000;
                triggDiff += (timeTriggerInfile.Second - m_comtradeCfgClasObj.StartTime.Second) * 1000;
                triggDiff += (timeTriggerInfile.Minute - m_comtradeCfgClasObj.StartTime.Minute) * 60000;
                triggDiff += (timeTriggerInfile.Date.AddHours(timeTriggerInfile.Hour) - m_comtradeCfgClasObj.StartTime.Date.AddHours(m_comtradeCfgClasObj.StartTime.Hour)).TotalMilliseconds;
                
                // m_isTT is only changed while reading data, so when this line comes before the
                // data it is still false and every kept channel gets the offset.
                if (!m_isTT)
                {
                    m_comtradeRdr.AnalogChannels.ForEach(i => i.TriggerTime = triggDiff);
                    m_comtradeRdr.StatusChannels.ForEach(i => i.TriggerTime = triggDiff);
                }
                
            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 5))
            {
                if (splitVals.Length != 1)
                {
                    return false;
                }

                m_comtradeCfgClasObj.DataStoredType = splitVals[0];

            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 6))
            {
                if (splitVals.Length != 1)
                {
                    return false;
                }

                m_comtradeCfgClasObj.TimeMultiplicationfactor = float.Parse(splitVals[0], CultureInfo.InvariantCulture);
            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 7))
            {

                if (splitVals.Length != 2)
                {
                    return false;
                }

                m_comtradeCfgClasObj.TimeCode = splitVals[0];
                m_comtradeCfgClasObj.LocalCode = splitVals[1];


            }
            else if (lineNo == (m_comtradeCfgClasObj.TotalChannelCount + baseLine + m_comtradeCfgClasObj.NoSamplingRates + 8))
            {
                if (splitVals.Length != 2)
                {
                    return false;
                }

                // Only the first character of the time quality field is kept; the leap second must
                // parse as an integer.
                m_comtradeCfgClasObj.TimeQuality = splitVals[0][0];
                m_comtradeCfgClasObj.LeapSecond = Convert.ToInt32(splitVals[1]);
            }

            return true;
        }

        /// <summary>
        /// INF section lines are accepted and ignored.
        /// </summary>
        private bool parseInfData(string linData, int lineNo)
        {
           return true;
        }

        /// <summary>
        /// HDR section lines are accepted and ignored.
        /// </summary>
        private bool parseHeaderData(string linData, int lineNo)
        {
            return true;

        }

        /// <summary>
        /// Handles one ASCII data line: field 0 is the sample number, field 1 the timestamp, then
        /// one value per channel in CFG order. It appends one time value to every kept channel and
        /// one value to each selected channel. Any exception returns false, and values appended
        /// before it stay in the lists.
        /// </summary>
        private bool parseASCIIDatFile(string lineData)
        {
            try
            {
                string[] splitData = null;
                string[] splitBy = { "," };
                splitData = lineData.Split(splitBy, StringSplitOptions.None);
                int i = 0;
                long sampleNo;
                double timeVal;
                bool firstTime = m_firstAsciiSample;

                // A zero factor is replaced by 1 in the configuration itself, so it cannot zero
                // the rate-based times.
                if (m_comtradeCfgClasObj.TimeMultiplicationfactor == 0)
                {
                    m_comtradeCfgClasObj.TimeMultiplicationfactor = 1;
                }

                sampleNo = Convert.ToInt64(splitData[0]);

                DateTime dateTimeObj = m_comtradeCfgClasObj.TriggerTime;
                // Trigger minus start in ticks is divided by 10 to whole microseconds, then by
                // 1000 to milliseconds; e.g. 850 ms is 8,500,000 ticks, then 850000, then 850.0.
                double triggDiff = (dateTimeObj - m_comtradeCfgClasObj.StartTime).Ticks / 10;
                triggDiff = triggDiff / 1000;
                if (!m_comtradeCfgClasObj.ConsiderTimeStamp)
                {
                    // Uses the first rate row whose last sample number reaches this sample. The
                    // sample number is made zero-based, then multiplied by the factor and 1000 and
                    // divided by the rate: sample 5 at rate 1000 with factor 1 gives 4 ms. A
                    // sample past every row's last number gets no time value.
                    for (i = 0; i < m_comtradeCfgClasObj.SampleRates.GetLength(0); i++)
                    {
                        if (sampleNo <= m_comtradeCfgClasObj.SampleRates[i, 1])
                        {
                            sampleNo--;
                            timeVal = (sampleNo * m_comtradeCfgClasObj.TimeMultiplicationfactor * 1000) / m_comtradeCfgClasObj.SampleRates[i, 0];
                            if (m_isTT)
                            {
                                timeVal -= triggDiff;
                            }
                            foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                            {
                                analogChannel.xValues.Add(timeVal);
                            }
                            foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                            {
                                statusChannel.xValues.Add(timeVal);
                            }
                            break;
                        }

                    }
                }
                else
                {
                    // Timestamp mode: field 1 is divided by 1000, so 2500 becomes 2.5; the time
                    // factor is not applied here.
                    timeVal = Convert.ToDouble(splitData[1]);
                    timeVal = (timeVal / 1000);
                    // Only the first timestamped line decides m_isTT. A negative first time clears
                    // it, so later times get the trigger offset added; a zero or positive one sets
                    // it, and times are used as read.
                    if (firstTime)
                    {
                        if (timeVal < 0)
                        {
                            m_isTT = false;
                        }
                        else
                        {
                            m_isTT = true;
                        }
                        firstTime = false;
                        m_firstAsciiSample = false;
                    }
                    if (!m_isTT) { timeVal += triggDiff; }
                    foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                    {
                        analogChannel.xValues.Add(timeVal);
                    }
                    foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                    {
                        statusChannel.xValues.Add(timeVal);
                    }
                }
                // Values are looked up by selected index, and field chnIndex + 2 skips the sample
                // number and timestamp. Indexes below AnologChannelCount go to the analog channel
                // whose Index is chnIndex + 1, parsed as float with the current culture. The rest
                // go to the status channel with that Index, parsed as short.
                foreach (int chnIndex in m_comtradeRdr.ChannelIndex)
                {
                    if (chnIndex < (m_comtradeCfgClasObj.AnologChannelCount))
                    {
                        foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                        {
                            if (analogChannel.Index == (chnIndex + 1))
                            {
                                analogChannel.yValues.Add(float.Parse(splitData[chnIndex + 2]));
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                        {
                            if (statusChannel.Index == (chnIndex + 1))
                            {
                                statusChannel.yValues.Add(short.Parse(splitData[chnIndex + 2]));
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes the whole binary block in one call, record by record, until reading a sample
        /// number yields null. Each record holds a 4-byte sample number and a 4-byte timestamp.
        /// These are followed by two bytes per analog channel and one 16-bit word per started group
        /// of 16 status channels. Values of all channels are gathered in local lists in CFG order,
        /// and only at the end are the selected channels given theirs. An empty array or any
        /// exception returns false.
        /// </summary>
        private bool parseBinDatFile(byte[] byteDataArr)
        {
            try
            {
                BinaryDataReader binBytes = new BinaryDataReader(byteDataArr);
                if (binBytes == null)
                {
                    return false;
                }
                if (binBytes.BinaryArray.Length == 0)
                {
                    return false;
                }
                
                byte[] data;
                string hexStringData;
                int statusNoOfBytesToRead = 1;
                int sIndex = 0;
                int i;
                string binVal;
                Int64 sampleNo = 0;
                bool firstTime = true;
                List<AnalogChannel> analogChannels = new List<AnalogChannel>();
                List<StatusChannel> statusChannels = new List<StatusChannel>();
                List<DateTime> DateTimearr = new List<DateTime>();
                for (int j = 0; j < m_comtradeCfgClasObj.AnologChannelCount; j++)
                {
                    analogChannels.Add(new AnalogChannel());
                }
                for (int j = 0; j < m_comtradeCfgClasObj.StatusChannelCount; j++)
                {
                    statusChannels.Add(new StatusChannel());
                }
                // A factor of zero or less is replaced by 1 locally, leaving the configuration
                // unchanged.
                float timeMultiplicationfactor = 1;
                if (m_comtradeCfgClasObj.TimeMultiplicationfactor > 0)
                {
                    timeMultiplicationfactor = m_comtradeCfgClasObj.TimeMultiplicationfactor;
                }

                while (true) //Sample Values
                {
                    //Reading Sample Number
                    data = binBytes.ReadReversedBytesAndAdvance(4);
                    if (data == null)
                        break;
                    // The four bytes are written as hex and read as base 16, first returned byte
                    // most significant; e.g. 00-00-01-2C gives 300.
                    hexStringData = BitConverter.ToString(data);
                    hexStringData = hexStringData.Replace("-", "");
                    sampleNo = Convert.ToInt64(hexStringData, 16);

                    //Reading Time
                    data = binBytes.ReadReversedBytesAndAdvance(4);
                    hexStringData = BitConverter.ToString(data);
                    hexStringData = hexStringData.Replace("-", "");
                    long timestmp = Convert.ToInt64(hexStringData, 16);

                    // While fewer time entries exist than half the last row's end sample, a
                    // timestamp whose top byte is FF is made negative by subtracting 2^32:
                    // FFFFFC18 (4294966296) becomes -1000. DateTimearr only grows in rate mode, so
                    // in timestamp mode this test holds whenever the last end sample is 2 or more.
                    if (DateTimearr.Count < (m_comtradeCfgClasObj.SampleRates[(m_comtradeCfgClasObj.NoSamplingRates - 1), 1] / 2))
                    {
                        if (hexStringData.Substring(0, 2).ToLower().Equals("ff"))
                        {
                            timestmp = (timestmp - 4294967295 - 1);
                        }
                    }

                    //Time difference with start time
                    DateTime dateTimeObj = m_comtradeCfgClasObj.TriggerTime;
                    // Recomputed for each record from the CFG start and trigger times, in
                    // milliseconds as in the ASCII parser.
                    double triggDiff = (dateTimeObj - m_comtradeCfgClasObj.StartTime).Ticks / 10;
                    triggDiff = triggDiff / 1000;

                    if (!m_comtradeCfgClasObj.ConsiderTimeStamp)
                    {
                        for (i = 0; i < m_comtradeCfgClasObj.SampleRates.GetLength(0); i++) //Sampling Rates
                        {
                            if (sampleNo <= m_comtradeCfgClasObj.SampleRates[i, 1])
                            {
                                sampleNo--;
                                // DateTimearr is read only by the count test above.
                                DateTimearr.Add(m_comtradeCfgClasObj.TriggerTime.AddMilliseconds(sampleNo * timeMultiplicationfactor / 1000));
                                // Same rate-based time as the ASCII path: zero-based sample number
                                // times factor times 1000, divided by the rate.
                                double timeVal = (sampleNo * timeMultiplicationfactor * 1000) / m_comtradeCfgClasObj.SampleRates[i, 0];
                                if (m_isTT)
                                {
                                    timeVal -= triggDiff;
                                }
                                foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                                {
                                    analogChannel.xValues.Add(timeVal);
                                }
                                foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                                {
                                    statusChannel.xValues.Add(timeVal);
                                }
                                break;
                            }

                        }
                    }
                    else
                    {
                        // Timestamp mode divides the raw value by 1000. firstTime is local because
                        // the whole block is parsed in this one call, so the sign of the first
                        // record decides m_isTT as in the ASCII path.
                        double timeVal = timestmp / 1000.0;
                        if (firstTime)
                        {
                            if (timeVal < 0)
                            {
                                m_isTT = false;
                            }
                            else
                            {
                                m_isTT = true;
                            }
                            firstTime = false;
                        }
                        if (!m_isTT) { timeVal += triggDiff; }
                        foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                        {
                            analogChannel.xValues.Add(timeVal);
                        }
                        foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                        {
                            statusChannel.xValues.Add(timeVal);
                        }
                    }

                    for (i = 0; i < m_comtradeCfgClasObj.AnologChannelCount; i++)//Analog Channels
                    {
                        data = binBytes.ReadBytesAndAdvance(2);
                        // BitConverter uses the machine's byte order. ~v + 1 equals -v, and
                        // multiplying by -1 restores v, so the stored sample is the 16-bit value
                        // read; e.g. 5 becomes -6, then -5, then 5.
                        short value = BitConverter.ToInt16(data, 0);
                        value = (short)~value; // Two's compliment
                        value++;
                        value *= -1;
                        // Every analog channel's value is kept here, selected or not, in CFG
                        // order.
                        analogChannels[i].yValues.Add(value);

                    }

                    if (m_comtradeCfgClasObj.StatusChannelCount > 0)
                    {
                        // The number of two-byte reads is 1 for up to 16 status channels,
                        // otherwise the ceiling of count / 16; e.g. 20 channels read 2 words.
                        if (m_comtradeCfgClasObj.StatusChannelCount > 16)
                        {
                            statusNoOfBytesToRead = (int)Math.Ceiling(m_comtradeCfgClasObj.StatusChannelCount / (16.0));
                        }
                        sIndex = 0;
                        for (i = 0; i < statusNoOfBytesToRead; i++)//Status Channels
                        {
                            data = binBytes.ReadBytesAndAdvance(2);
                            // Each word is written as 16 binary digits and reversed so the least
                            // significant bit comes first, and '0' or '1' minus 48 gives 0 or 1.
                            // E.g. 0x0005 gives 1, 0, 1 for channels 1 to 3, then zeros.
                            // Assignment stops once every status channel has a bit, so unused high
                            // bits of the last word are ignored.
                            binVal = new string(Convert.ToString(BitConverter.ToInt16(data, 0), 2).PadLeft(16, '0').Reverse().ToArray());
                            foreach (char bit in binVal)
                            {
                                statusChannels[sIndex].yValues.Add((short)(bit - 48));
                                sIndex++;
                                if (sIndex >= statusChannels.Count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Each selected channel takes the collected list at its position: analog by Index
                // - 1, status by Index - AnologChannelCount - 1, because status indexes continue
                // after the analog ones. With 4 analog channels, status Index 5 takes local list
                // 0. The list object itself is assigned, not copied.
                foreach (AnalogChannel analogChannel in m_comtradeRdr.AnalogChannels)
                {
                    analogChannel.yValues = analogChannels[analogChannel.Index - 1].yValues;
                }
                foreach (StatusChannel statusChannel in m_comtradeRdr.StatusChannels)
                {
                    statusChannel.yValues = statusChannels[statusChannel.Index - m_comtradeCfgClasObj.AnologChannelCount - 1].yValues;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


    }

}
