/*
 * Starts the configuration tool. It reads an optional project directory from the first
 * command-line argument into frmMain.SIMProjectPath, then runs frmMain as the main window. Two
 * static methods with exception-event signatures each force-stop every running process under three
 * fixed names.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace IED_Config_Tool
{
    static class Program
    {
        /// <summary>
        /// On an unhandled UI-thread exception, every process named TelvoZo, KlkSmrt or
        /// SNTPClient is killed. Kill throws if a process has already exited.
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // GetProcessesByName returns an empty array when nothing matches, so the Length test
            // only skips a loop that would not run anyway.
            Process[] processname = Process.GetProcessesByName("TelvoZo");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }
            processname = Process.GetProcessesByName("KlkSmrt");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }
            processname = Process.GetProcessesByName("SNTPClient");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }

        }
        /// <summary>
        /// Same sweep as Application_ThreadException, over the same three names in the same order,
        /// with the signature of the AppDomain unhandled-exception event; e is not read.
        /// </summary>
        public static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Process[] processname = Process.GetProcessesByName("TelvoZo");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }
            processname = Process.GetProcessesByName("KlkSmrt");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }
            processname = Process.GetProcessesByName("SNTPClient");
            if (processname.Length != 0)
            {
                for (int i = 0; i < processname.Length; i++)
                {
                    processname[i].Kill();
                }
            }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any exception from startup or the main window is shown to the user before the process
            // exits.
            try
            {
                // Only args[0] is used, and extra arguments are ignored. The path is cleaned in
                // two steps: each doubled backslash becomes one, then everything from the first
                // double quote onward is cut, unless the quote is the first character. Example:
                // D:\\Sim\\P1" x becomes D:\Sim\P1.
                if (args != null && args.Length > 0)
                {
                    frmMain.SIMProjectPath = args[0];
                    frmMain.SIMProjectPath = frmMain.SIMProjectPath.Replace("\\\\", "\\");
                    if (frmMain.SIMProjectPath.IndexOf('\"') > 0)
                    {
                        frmMain.SIMProjectPath = frmMain.SIMProjectPath.Substring(0, frmMain.SIMProjectPath.IndexOf('\"'));
                    }
                    // A missing directory ends startup before the main form is created, so frmMain
                    // never runs with this path.
                    if (!System.IO.Directory.Exists(frmMain.SIMProjectPath))
                    {
                        MessageBox.Show("Invalid path " + frmMain.SIMProjectPath, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Application.Exit();
                        return;
                    }
                }
                // Both calls must come before the first window is created, and
                // SetCompatibleTextRenderingDefault throws otherwise. SIMProjectPath is already
                // set by the time frmMain is constructed on the Run line.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new IED_Config_Tool.frmMain());
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
