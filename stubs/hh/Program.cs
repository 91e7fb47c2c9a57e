// Stand-in for hh.exe, the Windows HTML Help viewer the main program starts on its help file
// ("<folder>\61850 TesT v3 Help.chm::/<topic>.htm", unquoted, as hh.exe takes its whole command
// line): it shows which help file and topic it was asked for, and runs until it is closed or ended.
// It is found as the program starts it, by name: in the current folder or on PATH.
using System;
using System.Windows.Forms;

namespace StandIn
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string line = string.Join(" ", args);
            int topic = line.IndexOf("::");
            var list = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            list.Items.Add("Help file: " + (topic < 0 ? line : line.Substring(0, topic)));
            list.Items.Add("Topic: " + (topic < 0 ? "" : line.Substring(topic + 2)));
            var form = new Form { Text = "HTML Help (stand-in)", Width = 640, Height = 200 };
            form.Controls.Add(list);
            Application.Run(form);
        }
    }
}
