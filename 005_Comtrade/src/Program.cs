using System;
using System.IO;
using System.Windows.Forms;

namespace Comtrade
{
    static class Program
    {
        /// <summary>
        /// The main program starts this with a folder (browse mode) or with a recording's .cfg or
        /// .dat path (that recording); with no argument the folder tree opens on Personal. The
        /// main program passes no language, so the viewer opens in English.
        /// </summary>
        [STAThread]
        static void Main(params String[] Args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string arg = Args.Length > 0 ? Args[0] : "";
            if (File.Exists(arg))
            {
                // Single-file mode takes the bare file name, looked up in the current folder.
                string dir = Path.GetDirectoryName(Path.GetFullPath(arg));
                Directory.SetCurrentDirectory(dir);
                Application.Run(new frmMain(dir, Path.GetFileName(arg), "EN"));
            }
            else
            {
                Application.Run(new frmMain(arg, "EN"));
            }
        }
    }
}
