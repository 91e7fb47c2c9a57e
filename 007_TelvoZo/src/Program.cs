using System;
using System.Windows.Forms;
namespace TelvoZo
{
    static class Program
    {
        /// <summary>
        /// The dialog request, read and rewritten by DialogWindow.
        /// </summary>
        public static string ArgOption = "";

        /// <summary>
        /// The arguments are joined with no separator, as the main program's start joins its own.
        /// </summary>
        [STAThread]
        static void Main(params String[] Args)
        {
            ArgOption = string.Concat(Args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DialogWindow());
        }
    }
}
