/*
 * Writes timestamped lines to one log file under the local application-data folder; the path is
 * fixed on first access to Instance, and the folder is created if it is missing.
 */
using System;
using System.IO;

namespace Comtrade.ClassFiles
{
    public class LogUtils
    {
        private static LogUtils _instance = null;
        private static object syncLock = new Object();
        private static string LogFilePath = "";

        public static LogUtils Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LogUtils();
                    LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + "61850 Test v1" + "\\" + "COMTRADE";
                    if (!Directory.Exists(LogFilePath))
                        Directory.CreateDirectory(LogFilePath);

                    // The file is named after the time of that first access, with ':' and '/'
                    // replaced by '_'.
                    LogFilePath = LogFilePath + "\\" + "COMTRADE" + "_Log_" + DateTime.Now.ToString().Replace(':', '_').Replace('/', '_') + ".txt";
                }
                return _instance;
            }
        }

        public void WriteToLog(string Message)
        {
            try
            {
                lock (syncLock)
                {
                    // Appends under a lock so concurrent writers do not interleave; the empty
                    // catch means a failed write never reaches the caller.
                    using (FileStream file = File.Open(LogFilePath, FileMode.Append, FileAccess.Write))
                    using (StreamWriter stream = new StreamWriter(file))
                        stream.WriteLine(string.Format("{0}\t{1}\n", DateTime.Now.ToString(), Message));
                }
            }
            catch { }
        }
    }
}
