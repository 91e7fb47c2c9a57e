// AppLog: the application's error and event log (GlobalVariables._ApplicationLog), written from
// its callers: one line per AddNewLog in AppData\ErrorTrace, closed on exit by CloseAppLog.
using System;
using System.IO;

namespace Obsaro
{
    public class AppLog
    {
        public enum LogTypes
        {
            AppError,
            Error,
            Info,
            Warning
        }

        private readonly object syncLock = new object();
        private bool bClosed = false;

        // Fixed when the log is made (GlobalVariables sets AppDataPath first): a later entry, such as
        // a finalizer's after a test put back the empty AppDataPath it found, stays in that folder.
        public string LogFilePath { get; } = GStaticVars.AppDataPath + "\\ErrorTrace\\ApplicationLog.log";

        public void AddNewLog(string Source, string Message)
        {
            AddNewLog(Source, Message, LogTypes.Info);
        }

        public void AddNewLog(string Source, Exception ex)
        {
            AddNewLog(Source, ex.Message + "\t" + ex.StackTrace, LogTypes.AppError);
        }

        public void AddNewLog(string Source, string Message, LogTypes LogType)
        {
            try
            {
                lock (syncLock)
                {
                    if (bClosed)
                        return;
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, String.Format("{0}\t{1}\t{2}\t{3}{4}",
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"), LogType, Source, Message, Environment.NewLine));
                }
            }
            catch { }
        }

        /// <summary>
        /// Ends the log; later entries are dropped.
        /// </summary>
        public void CloseAppLog()
        {
            lock (syncLock)
            {
                bClosed = true;
            }
        }
    }
}
