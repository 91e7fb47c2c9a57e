/*
 * Appends timestamped lines to one text file per process, whose path is built under the user's
 * local application data folder on first access to Instance. WriteToLog depends on that path
 * having been set this way.
 */
using System;
using System.IO;

namespace F6InterComm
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

                    LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v2\\F6Log";
                    if (!Directory.Exists(LogFilePath))
                    {
                        Directory.CreateDirectory(LogFilePath);
                    }
                    // The ':' and '/' characters in the current time text are replaced by '_'
                    // because they are not allowed in file names.
                    LogFilePath = LogFilePath + "\\F6_Log_" + DateTime.Now.ToString().Replace(':', '_').Replace('/', '_') + ".txt";
                }
                return _instance;
            }
        }

        public void WriteToLog(string Message)
        {
            try
            {
                // The lock serializes writers, and Append mode creates the file if it is missing.
                // Any exception is swallowed, so logging never throws to the caller.
                lock (syncLock)
                {
                    using (FileStream fs = File.Open(LogFilePath, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(String.Format("{0}\t{1}\n", DateTime.Now.ToString(), Message));
                        }
                    }
                }
            }
            catch { }
        }
    }
}
