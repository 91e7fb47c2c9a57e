/*
 * Holds the settings written to the startup configuration file of an IEC 61850 application: SCL
 * file and IED names, access point, report and buffer sizes, and logging. Each numeric limit has a
 * fixed minimum and maximum exposed as hidden read-only properties. Its setter silently ignores
 * values outside that range, so the field keeps its previous value. Util.SaveStartupcfgFile reads
 * these properties and writes them out as tab-separated lines. Clone gives an independent copy
 * because every field is a value type or an immutable string.
 */
using System;
using System.ComponentModel;

namespace IED_Config_Tool
{
    [Serializable]
    public class StartUp :ICloneable
    {
        /// <summary>
        /// SCLFileName and IEDName start as null, and Util.SaveStartupcfgFile then writes nothing
        /// after the tab for them.
        /// </summary>
        string _SCLFileName, _IEDName;
        string _AccessPointName = "AccPoint1";
        /// <summary>
        /// Report scan rate is in milliseconds and report buffer size in bytes, per their display
        /// names. Neither setter checks a range.
        /// </summary>
        int _ReportLogScanRate = 1000;
        int _ReportBufferSize = 10000;
        string _NetworkCardID = "eth0";
        /// <summary>
        /// NetworkCardID and IPAddress have fixed defaults and are hidden from the grid, so they
        /// change only from code.
        /// </summary>
        string _IPAddress = "192.168.100.127";
        /// <summary>
        /// Each default below lies within its property's range. MAX_CALLED_CONNECTIONS and
        /// MAX_LOG_FILE_SIZE start at their minimum, and MAX_LN_VARS starts at its maximum.
        /// </summary>
        int _MAX_CALLED_CONNECTIONS = 4;
        int _MAX_DYNAMIC_TYPES = 8000;
        int _MAX_LN_VARS = 4000;
        int _MAX_NUM_DATASETS = 100;
        int _MAX_PDU_SIZE = 32000;
        /// <summary>
        /// Kept in kilobytes. Util.SaveStartupcfgFile writes it multiplied by 1000, so the default
        /// 60 is written as 60000.
        /// </summary>
        int _MAX_LOG_FILE_SIZE = 60;
        string sntpServer = "";
        /// <summary>
        /// LogLevel defaults to ERROR, the enum's zero value, because the field has no initializer.
        /// </summary>
        Level _LogLevel;
        bool _Console;
        int _MAX_NUM_DS_VARS = 128;
        int _MAX_SUB_GOOSE = 32;

        /// <summary>
        /// Enum values are written to the file by name, so the file carries ERROR or FLOW rather
        /// than 0 or 1.
        /// </summary>
        public enum Level
        {
            ERROR=0,
            FLOW=1
        }

        [Category("StartUp cfg File properties"), ReadOnly(true)]
        [DisplayName("SCLFileName")]
        [Description("Name of SCL(CID) File to be parsed by IEC61850 application")]
        public string SCLFileName
        {
            get { return _SCLFileName; }
            set { _SCLFileName = value; }
        }

        [Category("StartUp cfg File properties"), ReadOnly(true)]
        [Description("Name of IED to be parsed by IEC61850 application from SCL(CID) File")]
        public string IEDName
        {
            get { return _IEDName; }
            set { _IEDName = value; }
        }

        [Category("StartUp cfg File properties"), ReadOnly(true)]
        [Description("Access point information to IEC61850 application")]
        public string AccessPointName
        {
            get { return _AccessPointName; }
            set { _AccessPointName = value; }
        }
        [Category("StartUp cfg File properties"), ReadOnly(true)]
        [DisplayName("ReportLog Scan Rate (milliseconds)")]
        [Description("Internal Data Scan Rate for the generation of Reports based on data changes")]
        public int ReportLogScanRate
        {
            get { return _ReportLogScanRate; }
            set { _ReportLogScanRate = value; }
        }
        [Category("StartUp cfg File properties"), ReadOnly(true)]
        [DisplayName("Report BufferSize (bytes)")]
        [Description("Circular Buffer allocated for storing buffered reports in IEC61850 application")]
        public int ReportBufferSize
        {
            get { return _ReportBufferSize; }
            set { _ReportBufferSize = value; }
        }

        [Category("StartUp cfg File properties"), ReadOnly(true), Browsable(false)]
        public string NetworkCardID
        {
            get { return _NetworkCardID; }
            set { _NetworkCardID = value; }
        }

        [Category("StartUp cfg File properties"), ReadOnly(true), Browsable(false)]
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        /// <summary>
        /// The bounds are getters hidden from the grid, and each matching setter compares against
        /// them.
        /// </summary>
        [Browsable(false)]
        public int MAX_CALLED_CONNECTIONS_MIN
        {
            get { return 4; }
        }

        [Browsable(false)]
        public int MAX_CALLED_CONNECTIONS_MAX
        {
            get { return 16; }
        }

        /// <summary>
        /// Browsable(false) hides this limit from the grid, though code can still set it anywhere
        /// from 4 to 16.
        /// </summary>
        [Category("StartUp cfg File properties"), Browsable(false)]
        public int MAX_CALLED_CONNECTIONS
        {
            get { return _MAX_CALLED_CONNECTIONS; }
            set
            {
                // Out-of-range values return without any error: setting 20 leaves the previous
                // value, 4 by default, in place.
                if (value < MAX_CALLED_CONNECTIONS_MIN || value > MAX_CALLED_CONNECTIONS_MAX)
                {
                    return;
                }
                _MAX_CALLED_CONNECTIONS = value;
            }
        }

        [Browsable(false)]
        public int MAX_DYNAMIC_TYPES_MIN
        {
            get { return 500; }
        }

        [Browsable(false)]
        public int MAX_DYNAMIC_TYPES_MAX
        {
            get { return 16000; }
        }

        [Category("StartUp cfg File properties")]
        [Description("Buffer allocated for storing data types. Configuration file parsing will fail if maximum limit is reached")]
        public int MAX_DYNAMIC_TYPES
        {
            get { return _MAX_DYNAMIC_TYPES; }
            set
            {
                // Accepted range is 500 to 16000 inclusive; 400 or 20000 is ignored and 8000
                // stays.
                if (value < MAX_DYNAMIC_TYPES_MIN || value > MAX_DYNAMIC_TYPES_MAX)
                {
                    return;
                }
                _MAX_DYNAMIC_TYPES = value;
            }
        }

        [Browsable(false)]
        public int MAX_LN_VARS_MIN
        {
            get { return 1000; }
        }

        [Browsable(false)]
        public int MAX_LN_VARS_MAX
        {
            get { return 4000; }
        }

        [Category("StartUp cfg File properties")]
        [Description("Buffer allocated for storing variables inside a logical Node. Configuration file parsing will fail if maximum limit is reached")]
        public int MAX_LN_VARS
        {
            get { return _MAX_LN_VARS; }
            set
            {
                // Accepted range is 1000 to 4000. Since the default is the maximum, this limit can
                // only be lowered.
                if (value < MAX_LN_VARS_MIN || value > MAX_LN_VARS_MAX)
                {
                    return;
                }
                _MAX_LN_VARS = value;
            }
        }

        [Browsable(false)]
        public int MAX_NUM_DATASETS_MIN
        {
            get { return 50; }
        }

        [Browsable(false)]
        public int MAX_NUM_DATASETS_MAX
        {
            get { return 200; }
        }

        [Category("StartUp cfg File properties")]
        [Description("Buffer allocated for storing datasets. Configuration file parsing will fail if maximum limit is reached")]
        public int MAX_NUM_DATASETS
        {
            get { return _MAX_NUM_DATASETS; }
            set
            {
                // Accepted range is 50 to 200; 250 leaves the current value, 100 by default.
                if (value < MAX_NUM_DATASETS_MIN || value > MAX_NUM_DATASETS_MAX)
                {
                    return;
                }
                _MAX_NUM_DATASETS = value;
            }
        }
        [Browsable(false)]
        public int MAX_PDU_SIZE_MIN
        {
            get { return 16000; }
        }

        [Browsable(false)]
        public int MAX_PDU_SIZE_MAX
        {
            get { return 64000; }
        }

        [Category("StartUp cfg File properties")]
        [DisplayName("MAX_PDU_SIZE (bytes)")]
        [Description("Maximum Size of MMS Packets; Data exchange with IEC61850 Client will use this parameter")]
        public int MAX_PDU_SIZE
        {
            get { return _MAX_PDU_SIZE; }
            set
            {
                // Accepted range is 16000 to 64000; for example, 70000 is dropped and 32000
                // remains.
                if (value < MAX_PDU_SIZE_MIN || value > MAX_PDU_SIZE_MAX)
                {
                    return;
                }
                _MAX_PDU_SIZE = value;
            }
        }

        [Browsable(false)]
        public int MAX_LOG_FILE_SIZE_MIN
        {
            get { return 60; }
        }

        [Browsable(false)]
        public int MAX_LOG_FILE_SIZE_MAX
        {
            get { return 120; }
        }
        [Category("StartUp cfg File properties")]
        [DisplayName("MAX LOG FILE SIZE (KBs)")]
        [Description("Maximum Size of the Circular Log file")]
        public int MAX_LOG_FILE_SIZE
        {
            get { return _MAX_LOG_FILE_SIZE; }
            set
            {
                // Accepted range is 60 to 120 kilobytes, written to the file as 60000 to 120000.
                if (value < MAX_LOG_FILE_SIZE_MIN || value > MAX_LOG_FILE_SIZE_MAX)
                {
                    return;
                }
                _MAX_LOG_FILE_SIZE = value;
            }
        }

     
        [Category("StartUp cfg File properties")]
        [Description("Logging mode of IEC61850 application while running")]
        public Level LogLevel
        {
            get { return _LogLevel; }
            set { _LogLevel = value; }
        }

        [Browsable(false)]
        public int MAX_NUM_DS_VARS_MIN
        {
            get { return 1; }
        }

        [Browsable(false)]
        public int MAX_NUM_DS_VARS_MAX
        {
            get { return 256; }
        }

        [Category("StartUp cfg File properties")]
        [DisplayName("MAX_NUM_DS_VARS")]
        [Description("Buffer allocated for storing dataset variables of a subscribed GOOSE. Configuration file parsing will fail if maximum limit is reached")]
        public int MAX_NUM_DS_VARS
        {
            get { return _MAX_NUM_DS_VARS; }
            set
            {
                // Accepted range is 1 to 256. Since 0 is rejected, at least one dataset variable
                // is always allowed.
                if (value < MAX_NUM_DS_VARS_MIN || value > MAX_NUM_DS_VARS_MAX)
                {
                    return;
                }
                _MAX_NUM_DS_VARS = value;
            }
        }

        [Browsable(false)]
        public int MAX_SUB_GOOSE_MIN
        {
            get { return 1; }
        }

        [Browsable(false)]
        public int MAX_SUB_GOOSE_MAX
        {
            get { return 64; }
        }
        
        [Category("StartUp cfg File properties")]
        [DisplayName("MAX_SUB_GOOSE")]
        [Description("Buffer allocated for storing subscribed GOOSE information, Configuration file parsing will fail if maximum limit is reached")]
        public int MAX_SUB_GOOSE
        {
            get { return _MAX_SUB_GOOSE; }
            set
            {
                // Accepted range is 1 to 64 subscribed GOOSE blocks; 0 and 65 are both ignored.
                if (value < MAX_SUB_GOOSE_MIN || value > MAX_SUB_GOOSE_MAX)
                {
                    return;
                }
                _MAX_SUB_GOOSE = value;
            }
        }

       #region ICloneable Members

        public object Clone()
        {
            // A shallow copy is enough: all fields are value types or strings, so changing the
            // clone never touches the original.
            return this.MemberwiseClone() as StartUp;
        }

        #endregion
    }
}
