/*
 * Writes a COMTRADE recording from a list of ComTradeItem samples: a data file, in ASCII or
 * binary, and then its configuration file. Each data-file generator first rescales every analogue
 * channel in place. It stores the per-channel factor in aVal and the offset in bVal, orders or
 * filters the items by RecDateTime, and writes one row or record per kept item. The generators
 * also set isBinaryData and mGlobalVariables.datCount. CreateCFGFile reads these together with
 * aVal and bVal, so a data file must be generated before the configuration file. A second
 * generator call on the same instance divides the already scaled values again, while CreateCFGFile
 * keeps reading the first factors from index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Obsaro
{
    public class ComTradeFileGen
    {
        /// <summary>
        /// Items supplied by the caller. The generators overwrite their analogValues with scaled
        /// whole numbers, and CreateCFGFile reads those scaled values back for each channel's min
        /// and max.
        /// </summary>
        List<ComTradeItem> ComTradeItemList;
        /// <summary>
        /// Per-channel multiplier for the configuration file. Each generator call appends one entry
        /// per analogue channel, in channel order.
        /// </summary>
        List<Double> aVal;
        /// <summary>
        /// Per-channel offset, always 0 here, kept index-aligned with aVal.
        /// </summary>
        List<Double> bVal;

        /// <summary>
        /// Configuration file path, rebuilt by CreateCFGFile from the data-file name.
        /// </summary>
        string sFileName = "";    
        /// <summary>
        /// Earliest item time while data is written; CreateCFGFile replaces it with its StartTime
        /// argument before formatting the header times.
        /// </summary>
        DateTime dtpLogStartTime = DateTime.Now;
        /// <summary>
        /// Set by the last generator run; CreateCFGFile writes BINARY when it is true and ASCII
        /// otherwise.
        /// </summary>
        bool isBinaryData;
        GlobalVariables mGlobalVariables;
        string strLoggingTime = DateTime.Now.ToString("dd/MM/yyyy,hh:mm:ss.ffff");
        DateTime lPrevDate = DateTime.Now;


        public ComTradeFileGen(GlobalVariables _GlobalVars, String FileName, List<ComTradeItem> ComTradeItems, DateTime LogStartTime, string logTime)
        {
            mGlobalVariables = _GlobalVars;
            // The list is kept by reference, so the in-place scaling in the generators is seen by
            // anyone holding the same items.
            ComTradeItemList = ComTradeItems;
            sFileName = FileName;
            dtpLogStartTime = LogStartTime;
            strLoggingTime = logTime;
            aVal = new List<double>();
            bVal = new List<double>();
        }

        /// <summary>
        /// Writes the ASCII data file for iAnalgCntDA + iAnalgCntLeaf analogue channels. It returns
        /// false after logging if anything throws, including an empty item list, where Min has no
        /// elements. Only the first item at each distinct microsecond offset is written, so iCount
        /// ends at one more than the number of rows.
        /// </summary>
        public bool GenerateAsCiiDatFile(int iAnalgCntDA, int iAnalgCntLeaf, bool noCheck,string strFileName)
        {
            bool lSuccess;
            try
            {
                isBinaryData = false;
                List<byte[]> BytesList = new List<byte[]>();
                List<long> TimeStamp = new List<long>();
                // The writer replaces any existing file at strFileName.
                StreamWriter writer = new StreamWriter(strFileName);
                writer.AutoFlush = true;
                int iCount = 1;
                StringBuilder outputText = new StringBuilder();
                double cVal = 0;

                // Every item needs at least this many analogue values, or the indexing throws and
                // the method returns false.
                for (int i = 0; i < iAnalgCntDA + iAnalgCntLeaf; i++)
                {
                    // cVal becomes the larger of |min| and |max| across every item for this
                    // channel, so every scaled value fits. For example, with min -50 and max
                    // 20000, cVal is 20000.
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Min());
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) > cVal ? Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) : cVal;

                    bVal.Add(0);
                    // The factor keeps scaled values within about ±10000. Above 10000 it is the
                    // rounded-up number of ten-thousands: cVal 25000 gives 3, and 25000/3
                    // truncates to 8333. Smaller ranges use a power of ten, so values gain
                    // resolution: cVal 500 gives 0.1 and 500 becomes 5000, while cVal 5 gives
                    // 0.001 and 5 becomes 5000. cVal exactly 10000 takes factor 1.
                    if (cVal > 10000)
                    {
                        aVal.Add(Math.Ceiling(cVal / 10000.0));            
                    }
                    else if (cVal >= 0)
                    {
                        if (cVal > 1000)
                            aVal.Add(1.0);
                        else if(cVal > 100)
                            aVal.Add(0.1);
                        else if (cVal > 10)
                            aVal.Add(0.01);
                        else 
                            aVal.Add(0.001);
                    }
                    else
                    {
                        double rem = 0.1;
                        while (cVal < rem)
                        {
                            rem = rem * 0.1;
                        }                        
                        aVal.Add(0.001 * rem);
                    }            

                    // Divides every item's value for channel i by the factor just added and
                    // truncates toward zero. Written values are whole numbers, and the original
                    // value is about written × aVal[i] + bVal[i].
                    ComTradeItemList.ForEach(j => j.analogValues[i] = (float)Math.Truncate(j.analogValues[i] / aVal.Last()));
                }

                // With noCheck false, mList is built in time order through fillTimeStamp, which
                // also keeps lTimeStamp sorted. With noCheck true, items stay in input order and
                // lTimeStamp only collects distinct times. Either way every item time is in
                // lTimeStamp, so its minimum is the earliest item.
                List<ComTradeItem> mList = new List<ComTradeItem>();
                List<DateTime> lTimeStamp = new List<DateTime>();
                foreach (ComTradeItem cReport in ComTradeItemList)
                {
                    if (!noCheck)
                    {
                        int index = fillTimeStamp(lTimeStamp, cReport.RecDateTime);

                        if (index == -1)
                        {
                            mList.Add(cReport);
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                        else
                        {
                            mList.Insert(index, cReport);
                        }
                    }
                    else
                    {
                        mList.Add(cReport);
                        if (lTimeStamp.Contains(cReport.RecDateTime) == false)
                        {
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                    }
                }

                // Offsets below are measured from this earliest time, so none is negative.
                dtpLogStartTime = lTimeStamp.Min();

                foreach (ComTradeItem cReport in mList)
                {
                    long timeVal = 0;

                    if(Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks) == 0)
                    {
                        timeVal = 0;
                    }
                    else
                    {
                        // Ticks are 100 ns, so dividing by 10 gives microseconds: an item 2.5 ms
                        // after the start is 25000 ticks and is written as 2500.
                        timeVal = (((Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks))) / 10);
                    }

                    // Rows are keyed by offset, so a later item with an offset already written is
                    // dropped together with its values.
                    if (TimeStamp.Contains(timeVal) == false)
                    {
                        // Both inner branches write the same text. The first row differs only by
                        // having no leading newline, so the file ends without a trailing newline;
                        // it also records lPrevDate.
                        if (iCount == 1)
                        {
                            lPrevDate = cReport.RecDateTime;
                            if(timeVal == 0)
                            {
                                outputText.Append((iCount++).ToString() + ", " + 0);
                                TimeStamp.Add(0);
                            }
                            else
                            {
                                outputText.Append((iCount++).ToString() + ", " + timeVal);
                                TimeStamp.Add(timeVal);
                            }
                            
                        }
                        else
                        {
                            outputText.Append(writer.NewLine + (iCount++).ToString() + ", " + timeVal);
                            TimeStamp.Add(timeVal);
                        }

                        float Test = 0;

                        // Analogue columns follow the time in the item's own order, and then one
                        // column per digital value, written as given.
                        foreach (float Analog in cReport.analogValues)
                        {
                            //write data
                            float val = Analog;
                            Test = val;

                            if (Test > 32768)
                            {
                                Test = -65536;
                            }
                            outputText.Append(", " + Test.ToString());
                        }

                        foreach (float Digital in cReport.digitalValues)
                        {
                            //write data
                            float val = Digital;
                            outputText.Append(", " + (val).ToString());
                        }
                    }
                }

                // The whole text is built in memory and written once at the end.
                writer.Write(outputText.ToString());
                writer.Flush();
                writer.Close();

                // iCount has been incremented once per row written.
                mGlobalVariables.datCount = iCount;
                

                lSuccess = true;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                lSuccess = false;
            }

            return lSuccess;
        }

        /// <summary>
        /// Uses the same scaling, ordering and duplicate-offset filtering as GenerateAsCiiDatFile,
        /// for iAnalgCntSV analogue channels. The time column comes from the item's xAxisData
        /// instead of the RecDateTime offset, and no digital columns are written. It returns false
        /// after logging on any exception.
        /// </summary>
        public bool GenerateAsCiiDatFile_ForSV(int iAnalgCntSV, bool noCheck, string strFileName)
        {
            bool lSuccess;
            try
            {
                isBinaryData = false;
                List<byte[]> BytesList = new List<byte[]>();
                List<long> TimeStamp = new List<long>();
                StreamWriter writer = new StreamWriter(strFileName);
                writer.AutoFlush = true;
                int iCount = 1;
                StringBuilder outputText = new StringBuilder();

                double cVal = 0;

                for (int i = 0; i < iAnalgCntSV; i++)
                {
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Min());
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) > cVal ? Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) : cVal;

                    bVal.Add(0);
                    if (cVal > 10000)
                    {
                        aVal.Add(Math.Ceiling(cVal / 10000.0));
                    }
                    else if (cVal >= 0)
                    {
                        if (cVal > 1000)
                            aVal.Add(1.0);
                        else if (cVal > 100)
                            aVal.Add(0.1);
                        else if (cVal > 10)
                            aVal.Add(0.01);
                        else
                            aVal.Add(0.001);
                    }
                    else
                    {
                        double rem = 0.1;
                        while (cVal < rem)
                        {
                            rem = rem * 0.1;
                        }
                        aVal.Add(0.001 * rem);
                    }

                    ComTradeItemList.ForEach(j => j.analogValues[i] = (float)Math.Truncate(j.analogValues[i] / aVal.Last()));
                }

                List<ComTradeItem> mList = new List<ComTradeItem>();
                List<DateTime> lTimeStamp = new List<DateTime>();
                foreach (ComTradeItem cReport in ComTradeItemList)
                {
                    if (!noCheck)
                    {
                        int index = fillTimeStamp(lTimeStamp, cReport.RecDateTime);

                        if (index == -1)
                        {
                            mList.Add(cReport);
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                        else
                        {
                            mList.Insert(index, cReport);
                        }
                    }
                    else
                    {
                        mList.Add(cReport);
                        if (lTimeStamp.Contains(cReport.RecDateTime) == false)
                        {
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                    }
                }

                dtpLogStartTime = lTimeStamp.Min();

                foreach (ComTradeItem cReport in mList)
                {
                    double SVTimeVal = 0;
                    long timeVal = 0;

                    if(Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks) == 0)
                    {
                        timeVal = 0;
                    }
                    else
                    {
                        timeVal = (((Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks))) / 10);
                    }

                    if (TimeStamp.Contains(timeVal) == false)
                    {
                        // The time written is the first non-zero value in xAxisData, or 0 when
                        // there is none. Duplicate detection still uses the RecDateTime offset
                        // computed above.
                        foreach (double xVal in cReport.xAxisData)
                        {
                            double xTimeVal = xVal;

                            if (xTimeVal != 0)
                            {
                                SVTimeVal = xTimeVal;
                                break;
                            }
                        }

                        if (iCount == 1)
                        {
                            lPrevDate = cReport.RecDateTime;
                            // SVTimeVal is written as the xAxisData value itself, with no
                            // conversion to microseconds.
                            outputText.Append((iCount++).ToString() + ", " + SVTimeVal.ToString());
                            TimeStamp.Add(timeVal);
                        }
                        else
                        {
                            outputText.Append(writer.NewLine + (iCount++).ToString() + ", " + SVTimeVal.ToString());
                            TimeStamp.Add(timeVal);
                        }

                        float Test = 0;

                        foreach (float Analog in cReport.analogValues)
                        {
                            //write data
                            float val = Analog;
                            Test = val;

                            if (Test > 32768)
                            {
                                Test = -65536;
                            }
                            outputText.Append(", " + Test.ToString());
                        }
                    }
                }

                // As in the ASCII writer, iCount ends at one more than the rows written and
                // becomes datCount.
                writer.Write(outputText.ToString());
                writer.Flush();
                writer.Close();

                mGlobalVariables.datCount = iCount;

                lSuccess = true;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                lSuccess = false;
            }

            return lSuccess;
        }

        /// <summary>
        /// Writes the binary data file. Each record is a 4-byte sample number, a 4-byte microsecond
        /// offset, a 2-byte value per analogue channel and 2 bytes per group of up to 16 digital
        /// channels. Every integer field is little-endian. Unlike the ASCII variant, items with
        /// duplicate times are all written. datCount is set to one more than the records written.
        /// </summary>
        public bool GenerateBinaryDatFile(int iAnalgCntDA, int iAnalgCntLeaf, bool noCheck, string strFileName)
        {
            bool lSuccess;
            try
            {
                int iCount = 1;
                // Marks the output as binary for CreateCFGFile.
                isBinaryData = true;
                List<byte[]> BytesList = new List<byte[]>();
                StringBuilder outputText = new StringBuilder();
                double cVal = 0;

                // Same per-channel scaling as the ASCII writer; the values encoded below are these
                // truncated whole numbers.
                for (int i = 0; i < iAnalgCntDA + iAnalgCntLeaf; i++)
                {
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Min());
                    cVal = Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) > cVal ? Math.Abs(ComTradeItemList.Select(j => j.analogValues[i]).Max()) : cVal;
                    bVal.Add(0);

                    if (cVal > 10000)
                    {
                        aVal.Add(Math.Ceiling(cVal / 10000.0));
                    }
                    else if (cVal >= 0)
                    {
                        if (cVal > 1000)
                            aVal.Add(1.0);
                        else if (cVal > 100)
                            aVal.Add(0.1);
                        else if (cVal > 10)
                            aVal.Add(0.01);
                        else
                            aVal.Add(0.001);
                    }
                    else
                    {
                        double rem = 0.1;
                        while (cVal < rem)
                        {
                            rem = rem * 0.1;
                        }

                        aVal.Add(0.001 * rem);
                    }

                    ComTradeItemList.ForEach(j => j.analogValues[i] = (float)Math.Truncate(j.analogValues[i] / aVal.Last()));
                }

                List<ComTradeItem> mList = new List<ComTradeItem>();
                List<DateTime> lTimeStamp = new List<DateTime>();
                foreach (ComTradeItem cReport in ComTradeItemList)
                {
                    if (!noCheck)
                    {
                        int index = fillTimeStamp(lTimeStamp, cReport.RecDateTime);

                        if (index == -1)
                        {
                            mList.Add(cReport);
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                        else
                        {
                            mList.Insert(index, cReport);
                        }
                    }
                    else
                    {
                        mList.Add(cReport);
                        if (lTimeStamp.Contains(cReport.RecDateTime) == false)
                        {
                            lTimeStamp.Add(cReport.RecDateTime);
                        }
                    }
                }

                dtpLogStartTime = lTimeStamp.Min();
                string Temp = string.Empty;
                byte[] TempBytes = null;
                byte[] Output = null;
                foreach (ComTradeItem cReport in mList)
                {
                    Temp = string.Empty;

                    // Both branches build the same 8 bytes; the first also records lPrevDate.
                    if (iCount == 1)
                    {
                        lPrevDate = cReport.RecDateTime;
                        // Formatting iCount as hex and parsing it back as hex gives the same
                        // number, so samp is iCount. BitConverter then yields its 4 bytes in the
                        // machine's byte order.
                        uint samp = uint.Parse((iCount++).ToString("X"), System.Globalization.NumberStyles.AllowHexSpecifier);
                        byte[] SamBT = BitConverter.GetBytes(samp);
                        // Microsecond offset from the earliest item, cast to int: 0.5 s later is
                        // 5,000,000 ticks, written as 500000.
                        int TimeSt = (int)((((Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks))) / 10));
                        samp = uint.Parse(TimeSt.ToString("X"), System.Globalization.NumberStyles.AllowHexSpecifier);
                        byte[] TimeBT = BitConverter.GetBytes(samp);
                        Output = new byte[SamBT.Length + TimeBT.Length];
                        Output = byteCombine(SamBT, TimeBT);
                    }
                    else
                    {
                        uint samp = uint.Parse((iCount++).ToString("X"), System.Globalization.NumberStyles.AllowHexSpecifier);
                        byte[] SamBT = BitConverter.GetBytes(samp);
                        int TimeSt = (int)((((Math.Abs(cReport.RecDateTime.Ticks - dtpLogStartTime.Ticks))) / 10));
                        samp = uint.Parse(TimeSt.ToString("X"), System.Globalization.NumberStyles.AllowHexSpecifier);
                        byte[] TimeBT = BitConverter.GetBytes(samp);
                        Output = new byte[SamBT.Length + TimeBT.Length];
                        Output = byteCombine(SamBT, TimeBT);
                    }

                    float Test = 0;

                    foreach (float Analog in cReport.analogValues)
                    {
                        //write data
                        float val = Analog;
                        Test = val;

                        if (Test > 32768)
                        {
                            Test = -65536;
                        }

                        // Builds the 16-bit two's-complement bit string of the value, then takes
                        // its low eight bits as the first byte and its high eight bits as the
                        // second. For 300 the string is 0000000100101100, giving bytes 44 and 1.
                        // For -2 the Int16 cast gives 1111111111111110, giving 254 and 255.
                        string Bin16 = Convert.ToString((Int16)Math.Abs(Test), 2).PadLeft(16, '0');
                        if (Test < 0)
                        {
                            Bin16 = Convert.ToString((Int16)Test, 2).PadLeft(16, '0');
                        }

                        TempBytes = new byte[2];
                        TempBytes[0] = Convert.ToByte(Bin16.Substring(8, 8), 2);
                        TempBytes[1] = Convert.ToByte(Bin16.Substring(0, 8), 2);

                        // byteCombine returns a new, longer array each time, so Output grows by
                        // two bytes per analogue value.
                        byte[] res = new byte[Output.Length];
                        res = Output;
                        Output = new byte[res.Length + TempBytes.Length];
                        Output = byteCombine(res, TempBytes);
                    }

                    //Invert Dig
                    if (cReport.digitalValues.Count > 0)
                    {
                        // digVal is the number of 16-channel groups, ceil(count / 16): 20 channels
                        // give 2 groups and 4 bytes.
                        int digVal = 1;
                        if (cReport.digitalValues.Count > 16)
                        {
                            digVal = (int)(Math.Ceiling(((double)cReport.digitalValues.Count / 16)));
                        }

                        int iPer = 0;
                        Temp = string.Empty;
                        for (int di = 0; di < digVal; ++di)
                        {
                            byte[] Digital = new byte[2];
                            int digBit = 0;
                            int byteVal = 0;
                            // Channel iPer + k sets bit k % 8 of byte k / 8 of the group when its
                            // value is 1; any other value leaves the bit 0. With channels 0 and 9
                            // set, the group's bytes are 1 and 2.
                            for (int i = iPer; i < 16 + iPer; ++i)
                            {
                                // Stops early in the last, partly filled group; its unused bits
                                // stay 0.
                                if (cReport.digitalValues.Count <= i)
                                {
                                    break;
                                }
                                else
                                {
                                    if (cReport.digitalValues[i] == 1)
                                    {
                                        Digital[byteVal] |= (Byte)(1 << digBit);
                                    }
                                    digBit++;
                                    if (digBit == 8)
                                    {
                                        digBit = 0;
                                        byteVal++;
                                    }
                                }
                            }

                            TempBytes = Digital;
                            byte[] res = new byte[Output.Length];
                            res = Output;
                            Output = new byte[res.Length + TempBytes.Length];
                            Output = byteCombine(res, TempBytes);
                            iPer += 16;
                        }
                    }

                    // Records are collected and written only after every item is encoded, so a
                    // failure part-way through leaves any existing file untouched.
                    BytesList.Add(Output);
                }

                // FileMode.CreateNew throws if the file exists, so any earlier file is deleted
                // first.
                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                }

                using (var stream = new FileStream(strFileName, FileMode.CreateNew))
                {
                    foreach (var bytes in BytesList)
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }

                mGlobalVariables.datCount = iCount;
                lSuccess = true;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                lSuccess = false;
            }

            return lSuccess;
        }

        /// <summary>
        /// Low byte of lValue; 0x1234 gives 0x34.
        /// </summary>
        byte getLSB(int lValue)
        {
            return (byte)(lValue & 0xFF);
        }

        /// <summary>
        /// Second-lowest byte of lValue; 0x1234 gives 0x12, and higher bytes are discarded.
        /// </summary>
        byte getMSB(int lValue)
        {
            return (byte)((lValue >> 8) & 0xFF);
        }

        /// <summary>
        /// Returns a new array holding first followed by second; neither input is changed.
        /// </summary>
        byte[] byteCombine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// Keeps lTimeStamp sorted when called for each new time. It returns -1 when the caller
        /// should append the time, and otherwise inserts the time itself and returns its position.
        /// A time earlier than the first entry is inserted at 0. With two or more entries, a time
        /// equal to an existing entry or later than the last entry returns -1 and is appended. The
        /// insert index is the same for lTimeStamp and the caller's item list only while both lists
        /// have the same length.
        /// </summary>
        int fillTimeStamp(List<DateTime> lTimeStamp, DateTime lDateTime)
        {
            int index = -1;
            try
            {
                // With no entries this condition is false and the loop below does not run, so the
                // first time is always left for the caller to append.
                if (lTimeStamp.Count == 1 || lTimeStamp.Count > 1 && lTimeStamp[0].Ticks > lDateTime.Ticks)
                {
                    if (lTimeStamp[0].Ticks > lDateTime.Ticks)
                    {
                        lTimeStamp.Insert(0, lDateTime);
                        index = 0;
                    }
                    else
                    {
                        index = -1;
                    }
                }
                else
                    for (int i = 0; i < lTimeStamp.Count - 1; ++i)
                    {
                        // Only a time strictly between two neighbours is inserted here. With [10,
                        // 20, 30], 25 is inserted at 2 and 2 is returned, while 35 finds no gap
                        // and returns -1.
                        if (lTimeStamp[i].Ticks < lDateTime.Ticks)
                        {
                            if (lTimeStamp[i + 1].Ticks > lDateTime.Ticks)
                            {
                                lTimeStamp.Insert(i + 1, lDateTime);
                                index = i + 1;
                                break;
                            }
                        }
                    }
                
            }
            catch (Exception e)
            {
                // After logging, the index as it stood is returned, so a failure before any insert
                // makes the caller append.
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            return index;
        }

        /// <summary>
        /// Writes the configuration file next to the data file. Channel counts, names, line
        /// frequency and start time come from the arguments; the per-channel factors, sample count
        /// and format come from the preceding generator call. It returns false after logging on any
        /// exception.
        /// </summary>
        public bool CreateCFGFile(int ChannelCount, int AnalogChannel_DACount, int DigitalChannel_DACount, int AnalogChannel_LEAFCount, int DigitalChannel_LEAFCount, DateTime StopTime, int sampleRecordTime, string linefreq, List<string> analogSeriesList, List<string> digitalSeriesList, DateTime StartTime, bool noCheck, string strFileName, int sampleRange)
        {
            bool lStatus = false;
            try
            {
                string stationName = "Station_1";
                string recordDevID = "Obsaro_61850";
                string revisionYear = "1999";
                string eva = "A";
                string analChannelID = "";
                string analPhase = "";
                string analCrctBys = "";
                // a, b, min and max keep these defaults only when there are no items; otherwise
                // each channel replaces them.
                double a = 1;
                double b = 1;
                float skew = 1;
                float min = -500;
                float max = 500;
                int prim = 1;
                int sec = 1;
                string PS = "P";
                string DS = "D";
                string dChanID = "";
                string respPH = "";
                bool normsta = true;
                string linfre = linefreq;
                // NRs and TimeMulti start at 0 and become 1 and sampleRange only when sampleRange
                // is positive; they fill the sampling-rate lines near the end.
                int NRs = sampleRecordTime = 0;
                float TimeMulti = sampleRecordTime = 0;
                int innsamp = ComTradeItemList.Count;
                string recFormat = "ASCII";
                if (isBinaryData)
                {
                    recFormat = "BINARY";
                }
                float tmul_fact = 1;
                string[] split1 = { ".dat" };
                // The .cfg path is the text before the first ".dat" in strFileName: rec1.dat gives
                // rec1.cfg. A name without .dat just gets .cfg appended.
                string[] outtxt1 = strFileName.Split(split1, StringSplitOptions.None);
                sFileName = outtxt1[0];
                if(sampleRange>0)
                {
                    NRs = 1;
                    TimeMulti = sampleRange;
                }
                sFileName += ".cfg";
                StreamWriter writer = new StreamWriter(sFileName);
                writer.AutoFlush = true;
                StringBuilder outputText = new StringBuilder();
                outputText.Append(string.Format("{0},{1},{2}" + writer.NewLine, stationName, recordDevID, revisionYear));
                // Second line: total channels, then the analogue count with A and the digital
                // count with D, for example 5,3A,2D.
                outputText.Append(string.Format("{0},{1},{2}" + writer.NewLine, ChannelCount, (AnalogChannel_DACount + AnalogChannel_LEAFCount) + "A", (DigitalChannel_DACount + DigitalChannel_LEAFCount) + "D"));
                List<ComTradeItem> lFilteredDTAValues = new List<ComTradeItem>();
                List<DateTime> mTimeStamp = new List<DateTime>();

                // The header times use the caller's StartTime, converted to UTC, rather than the
                // earliest item time the generator found.
                dtpLogStartTime = StartTime;
                // tStart and tStop are both formatted from the same start time, on a 24-hour clock.
                DateTime mStarted = dtpLogStartTime.ToUniversalTime();
                string tStart = mStarted.ToString("dd/MM/yyyy,HH:mm:ss.ffff");
                DateTime mStopd = dtpLogStartTime.ToUniversalTime();
                string tStop = mStopd.ToString("dd/MM/yyyy,HH:mm:ss.ffff");

                for (int i = 1; i <= AnalogChannel_DACount + AnalogChannel_LEAFCount; ++i)
                {
                    // min and max come from this channel's scaled analogue values in every item.
                    if (ComTradeItemList.Count > 0)
                    {
                        min = ComTradeItemList.Min(t => t.analogValues[i - 1]);
                        max = ComTradeItemList.Max(t => t.analogValues[i - 1]);

                        // aVal and bVal must hold an entry for this channel, which only a prior
                        // generator call provides; otherwise the indexing throws and false is
                        // returned.
                        a = aVal[i - 1];
                        b = bVal[i - 1];
                    }

                    outputText.Append(i + ",");

                    if (analogSeriesList.Count > 0)
                    {
                        // Parsing errors, such as a middle part shorter than two characters, are
                        // swallowed so the row is still written.
                        try
                        {
                            // Names containing Amp or Vol are split on dots. For Feeder.LA.Amp the
                            // phase is the middle part's second character, A, and the unit is A;
                            // Vol in the third part gives V.
                            if (analogSeriesList[i - 1].Contains("Amp") || analogSeriesList[i - 1].Contains("Vol"))
                            {
                                string[] analParts = analogSeriesList[i - 1].Split('.');

                                if (analParts.Length > 2)
                                {
                                    analPhase = analParts[1][1].ToString();

                                    if (analParts[2].ToString().Contains("Amp"))
                                    {
                                        analCrctBys = "A";
                                    }
                                    else if (analParts[2].ToString().Contains("Vol"))
                                    {
                                        analCrctBys = "V";
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Analogue row: index, name (the list entry, or A plus the index), phase, an
                    // empty id, unit, a, b, skew, min, max, primary, secondary and P. A non-empty
                    // analogSeriesList needs an entry for every analogue channel, because this
                    // line indexes it outside the inner try.
                    outputText.Append(string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}", analogSeriesList.Count > 0 ? analogSeriesList[i - 1] : (eva + i), analPhase, analChannelID, analCrctBys, a, b, skew, min, max, prim, sec, PS));
                    outputText.Append(writer.NewLine);
                }
                for (int j = 1; j <= DigitalChannel_DACount + DigitalChannel_LEAFCount; ++j)
                {
                    // Digital row: index, name (the list entry, or D plus the index), two empty
                    // fields and the normal state, which is 1.
                    outputText.Append(string.Format("{0},{1},{2},{3},{4}" + writer.NewLine, j, digitalSeriesList.Count > 0 ? digitalSeriesList[j - 1] : (DS + j), dChanID, respPH, Convert.ToInt32(normsta)));
                }
                // Line frequency, then the number of sampling rates on its own line.
                outputText.Append(string.Format("{0}\r\n{1}" + writer.NewLine, linfre, NRs));            
                // The number of samples is written as datCount - 1, which is the count of data
                // lines or records actually produced by the data-file generators.
                outputText.Append(string.Format("{0},{1}\r\n{2}\r\n{3}\r\n{4}" + writer.NewLine, TimeMulti, mGlobalVariables.datCount -1, tStart, tStop, recFormat));
                // Final line: the time multiplication factor, fixed at 1.
                outputText.Append(string.Format("{0}" + writer.NewLine, tmul_fact));
                writer.Write(outputText.ToString());
                writer.Flush();
                writer.Close();

                lStatus = true;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                lStatus = false;
            }

            return lStatus;
        }
    }
}
