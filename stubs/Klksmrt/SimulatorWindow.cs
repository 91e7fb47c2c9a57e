// Window of the stand-ins for the maker's simulator programs Klksmrt.exe and Lorrevo.exe, which the
// main program starts and hosts: it publishes nothing; it shows the command it was started with and
// the IEDs, GOOSE and SV control blocks of each SCL file it was given (or of the files in a folder
// it was given), and runs until it is closed or ended.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace StandIn
{
    public static class SimulatorWindow
    {
        public static void Run(string title, string[] args)
        {
            var lines = new List<string> { "Command: " + string.Join(" ", args.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a)) };
            foreach (string arg in args)
            {
                string path = arg.Trim().Replace('\\', Path.DirectorySeparatorChar);
                if (Directory.Exists(path))
                    foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        Describe(file, lines);
                else if (File.Exists(path))
                    Describe(path, lines);
            }
            Application.EnableVisualStyles();
            var form = new Form { Text = title, Width = 640, Height = 360 };
            var list = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            list.Items.AddRange(lines.ToArray());
            form.Controls.Add(list);
            Application.Run(form);
        }

        static void Describe(string file, List<string> lines)
        {
            lines.Add("File: " + file);
            var doc = new XmlDocument { XmlResolver = null };
            try { doc.Load(file); }
            catch (Exception) { return; }
            foreach (XmlElement ied in doc.SelectNodes("//*[local-name()='IED']"))
            {
                lines.Add("  IED " + ied.GetAttribute("name"));
                foreach (XmlElement cb in ied.SelectNodes(".//*[local-name()='GSEControl' or local-name()='SampledValueControl']"))
                    lines.Add("    " + (cb.LocalName == "GSEControl" ? "GOOSE " + cb.GetAttribute("appID") : "SV " + cb.GetAttribute("smvID")) + " (" + cb.GetAttribute("name") + ", dataset " + cb.GetAttribute("datSet") + ")");
            }
        }
    }
}
