using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Panel that starts an outside program (a simulator, the capture viewer, the help viewer)
    /// and shows that program's main window inside itself, sized to fill it. Where the window
    /// system cannot re-parent another process's window, the program runs in its own window.
    /// Disposing the container ends the program, and so does the main program's exit.
    /// </summary>
    public class ApplicationContainer : System.Windows.Forms.Panel
    {
        private const int GWL_STYLE = -16;
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        private Process m_HostedProcess;
        private IntPtr m_HostedWindow = IntPtr.Zero;

        /// <summary>
        /// Starts ExePath with Arguments and hosts its main window. Returns the process id and
        /// gives the main window's handle in WindowHandle (IntPtr.Zero when the program has no
        /// window that can be hosted). A program that cannot be started throws.
        /// </summary>
        public int HostApp(string ExePath, string Arguments, out IntPtr WindowHandle)
        {
            WindowHandle = IntPtr.Zero;
            // A program started by a backslash path finds nothing beside it under Mono.
            ExePath = ExePath.Replace('\\', Path.DirectorySeparatorChar);
            ProcessStartInfo StartInfo = new ProcessStartInfo(ExePath, Arguments);
            StartInfo.UseShellExecute = false;
            string strWorkingDir = Path.GetDirectoryName(ExePath);
            if (!string.IsNullOrEmpty(strWorkingDir) && Directory.Exists(strWorkingDir))
                StartInfo.WorkingDirectory = strWorkingDir;

            m_HostedProcess = Process.Start(StartInfo);
            // The main program ends with Environment.Exit, which disposes no container.
            Process hosted = m_HostedProcess;
            AppDomain.CurrentDomain.ProcessExit += delegate { try { if (!hosted.HasExited) hosted.Kill(); } catch (Exception) { } };

            // Only the Windows window system lets a window of another process be re-parented.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    m_HostedProcess.WaitForInputIdle(10000);
                }
                catch (InvalidOperationException)
                {
                    // A program without a message loop has no window to host.
                }
                m_HostedProcess.Refresh();
                m_HostedWindow = m_HostedProcess.MainWindowHandle;
                if (m_HostedWindow != IntPtr.Zero)
                {
                    SetParent(m_HostedWindow, this.Handle);
                    SetWindowLong(m_HostedWindow, GWL_STYLE, WS_CHILD | WS_VISIBLE);
                    MoveWindow(m_HostedWindow, 0, 0, this.Width, this.Height, true);
                }
            }
            WindowHandle = m_HostedWindow;
            return m_HostedProcess.Id;
        }

        protected override void OnResize(EventArgs eventargs)
        {
            if (m_HostedWindow != IntPtr.Zero)
                MoveWindow(m_HostedWindow, 0, 0, this.Width, this.Height, true);
            base.OnResize(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_HostedProcess != null)
            {
                try
                {
                    if (!m_HostedProcess.HasExited)
                    {
                        // Ask the program to close; end it when it does not.
                        if (!m_HostedProcess.CloseMainWindow() || !m_HostedProcess.WaitForExit(2000))
                            m_HostedProcess.Kill();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                m_HostedProcess.Dispose();
                m_HostedProcess = null;
                m_HostedWindow = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
    }
}
