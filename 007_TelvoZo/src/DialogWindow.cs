/*
 * Shows one standard Windows dialog from a hidden, borderless, topmost form, then writes the
 * user's choice to standard output and exits with code 0. The shared Program.ArgOption string both
 * chooses the dialog and supplies its preset values. The text before the first '-' picks Open,
 * Save, Font or Color; with no '-' it defaults to Open, and any other word shows nothing. The
 * ShowDialog result is ignored, so a cancelled dialog still prints its current value.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
namespace TelvoZo
{
    public partial class DialogWindow : Form
    {
        public DialogWindow()
        {
            InitializeComponent();

            // A zero-by-zero size keeps the host form itself from showing any area.
            this.Size = new Size();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // Every '>' becomes a space before any later parsing of ArgOption.
            Program.ArgOption = Program.ArgOption.Replace('>', ' ');

            string Option = "Open";
            if (Program.ArgOption.Contains("-"))
            {
                // Takes the text before the first '-': "Font-,Arial,12,1" yields "Font", while a
                // leading '-' yields an empty word that matches no branch.
                Option = Program.ArgOption.Substring(0, Program.ArgOption.IndexOf('-'));
            }
            if (Option.Equals("Open") == true)
            {
                this.OpenSaveFileDialog("Open");
            }
            else if (Option.Equals("Save") == true)
            {
                this.OpenSaveFileDialog("Save");
            }
            else if (Option.Equals("Font") == true)
            {
                this.OpenFontDialog();
            }
            else if (Option.Equals("Color") == true)
            {
                this.OpenColorDialog();
            }

            // Exits from inside Load once the dialog closes, so the form never stays open.
            System.Environment.Exit(0);
        }
        private void OpenColorDialog()
        {
            var dlg = new ColorDialog();

            // Presets the color only when there are exactly two comma fields, the second being a
            // signed ARGB integer: ",-16776961" gives opaque blue, and an empty field gives
            // transparent black.
            if ((Program.ArgOption.Length > 0) && Program.ArgOption.Contains(","))
            {
                string[] strArray = Program.ArgOption.Split(new char[] { ',' });
                if (strArray.Length == 2)
                {
                    Color colorSelection = Color.FromArgb(strArray[1].Length == 0 ? 0 : int.Parse(strArray[1]));
                    dlg.Color = colorSelection;
                }
            }
            dlg.ShowDialog();
            // Color.Name gives a known color's name and otherwise the ARGB value in hex, such as
            // "ff0000ff".
            Console.Out.WriteLine(dlg.Color.Name);
        }
        private void OpenFontDialog()
        {
            var dlg = new FontDialog();

            Program.ArgOption = Program.ArgOption.Replace('>', ' ');


            if ((Program.ArgOption.Length > 0) && Program.ArgOption.Contains(","))
            {
                string[] strArray = Program.ArgOption.Split(new char[] { ',' });
                // Needs exactly four fields, and the first is ignored: "Font-,Arial,12,1" gives
                // Arial 12 pt Bold, and empty fields fall back to Arial, 8 and Regular.
                if (strArray.Length == 4)
                {
                    Font fontSelection = new Font(
                                    strArray[1].Length == 0 ? "Arial" : strArray[1],
                                    float.Parse(strArray[2].Length == 0 ? "8" : strArray[2]),
                                    (FontStyle)int.Parse(strArray[3].Length == 0 ? "0" : strArray[3])
                                );
                    dlg.Font = fontSelection;
                }
            }
            dlg.ShowDialog();
            // Output keeps the order of input fields 1 to 3, with the style written as an integer.
            Console.Out.WriteLine(dlg.Font.Name + "," + dlg.Font.Size + "," + (int)dlg.Font.Style);
        }
        private void OpenSaveFileDialog(string Option)
        {
            string dialog_str = Program.ArgOption;

            string InitialDirectory = "";
            string Filter = "";
            string DefaultExt = "";
            string FileName = "";

            // Each value is the text between the first and last occurrence of its marker, so
            // "~~C:\Docs~~" gives "C:\Docs". An absent marker leaves the value empty and the
            // dialog's default untouched.
            if (Program.ArgOption.Contains("~~")) 
            {
                InitialDirectory = dialog_str.Substring(
                                        dialog_str.IndexOf("~~") + 2,
                                        dialog_str.LastIndexOf("~~") - (dialog_str.IndexOf("~~") + 2)
                                        ); 
            }
            if (Program.ArgOption.Contains("<<"))
            {
                Filter = dialog_str.Substring(
                                        dialog_str.IndexOf("<<") + 2,
                                        dialog_str.LastIndexOf("<<") - (dialog_str.IndexOf("<<") + 2)
                                        );
            }
            if (Program.ArgOption.Contains("??"))
            {
                DefaultExt = dialog_str.Substring(
                                        dialog_str.IndexOf("??") + 2,
                                        dialog_str.LastIndexOf("??") - (dialog_str.IndexOf("??") + 2)
                                        );
            }
            if (Program.ArgOption.Contains("~?"))
            {
                FileName = dialog_str.Substring(
                                        dialog_str.IndexOf("~?") + 2,
                                        dialog_str.LastIndexOf("~?") - (dialog_str.IndexOf("~?") + 2)
                                        );
            }

            // Only "Open" picks the open dialog; any other option, here "Save", gets the save
            // dialog.
            if (Option.Equals("Open") == true)
            {
                var dlgOpenFile = new OpenFileDialog();

                if (InitialDirectory.Length > 0)
                {
                    dlgOpenFile.InitialDirectory = InitialDirectory;
                }
                if (Filter.Length > 0)
                {
                    dlgOpenFile.Filter = Filter;
                }
                if (DefaultExt.Length > 0)
                {
                    dlgOpenFile.DefaultExt = DefaultExt;
                }
                if (FileName.Length > 0)
                {
                    // The "~?" value is applied as the window title.
                    dlgOpenFile.Title = FileName;
                }
                dlgOpenFile.ShowDialog();
                // FileName stays empty when the user cancels, so an empty line is printed.
                Console.Out.WriteLine(dlgOpenFile.FileName);
            }
            else
            {
                var dlgSaveFile = new SaveFileDialog();

                if (InitialDirectory.Length > 0)
                {
                    dlgSaveFile.InitialDirectory = InitialDirectory;
                }
                if (Filter.Length > 0)
                {
                    dlgSaveFile.Filter = Filter;
                }
                if (DefaultExt.Length > 0)
                {
                    dlgSaveFile.DefaultExt = DefaultExt;
                }
                if (FileName.Length > 0)
                {
                    dlgSaveFile.Title = FileName;
                }
                dlgSaveFile.ShowDialog();
                Console.Out.WriteLine(dlgSaveFile.FileName);
            }
        }
    }
}
