/*
 * Holds configuration values as plain settable properties with no logic, so each value is whatever
 * the caller assigns and nothing here checks the values against each other.
 */
using System;

namespace Comtrade
{
    public class ComtradeCfgClass
    {
        #region Properties

        public string FileName { get; set; }
        public string StandardYear { get; set; }
        public string StationName { get; set; }
        public string RecDeviceID { get; set; }

        /// <summary>
        /// The total is stored on its own; nothing here keeps it equal to the analog count plus the
        /// status count.
        /// </summary>
        public int TotalChannelCount { get; set; }
        public int AnologChannelCount { get; set; }
        public int StatusChannelCount { get; set; }

        public float LineFrequency { get; set; }
        public int NoSamplingRates { get; set; }
        public Boolean ConsiderTimeStamp { get; set; }
        /// <summary>
        /// This class does not tie the size of this two-dimensional array to NoSamplingRates, and
        /// it stays null until assigned.
        /// </summary>
        public long[,] SampleRates { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime TriggerTime { get; set; }
        public string DataStoredType { get; set; }
        public float TimeMultiplicationfactor { get; set; }
        public string TimeCode { get; set; }
        public string LocalCode { get; set; }
        public char TimeQuality { get; set; }
        public int LeapSecond { get; set; }
        #endregion
    }
}
