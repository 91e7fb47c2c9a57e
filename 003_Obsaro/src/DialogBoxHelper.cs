using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obsaro
{
    /// <summary>
    /// This helper class uses the TelvoZo application to open/save
    /// files, font dialog, color dialog, it also has special methods to
    /// process backslashes for Paths.
    /// </summary>
    public sealed class DialogBoxHelper
    {

        #region private methods

        /// <summary>
        /// Start process instance for TelvoZo.exe
        /// </summary>
        /// <param name="Arguments">Arguments to pass to TelvoZo.exe</param>
        /// <returns>String</returns>
        private static string CreateProcessInstance(string Arguments)
        {
            // Only one helper process may run at a time. If any process named TelvoZo is
            // already running, the caller gets an empty string, the same result as a cancelled
            // dialog, and no second chooser opens.
            if (CheckDialogBoxOpen())
            {
                return "";
            }
            Process Prc = new Process();
            // The working directory is reset to the startup folder on every call, so the helper
            // starts from the application folder whatever directory an earlier file dialog left
            // behind.
            Environment.CurrentDirectory = Application.StartupPath;
            Prc.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "TelvoZo.exe");
            // Output must be redirected, and UseShellExecute must be false, for StandardOutput to
            // be readable after the helper exits.
            Prc.StartInfo.RedirectStandardOutput = true;
            Prc.StartInfo.UseShellExecute = false;
            Prc.EnableRaisingEvents = false;
            Prc.StartInfo.Arguments = Arguments;
            Prc.StartInfo.CreateNoWindow = true;
            Prc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Prc.Start();
            // This blocks the calling thread, usually the UI thread, until the user closes the
            // chooser. While it waits, the calling form does not repaint or respond.
            Prc.WaitForExit();
            // Only the first output line is read, so the helper must write its whole answer on one
            // line. If the helper writes nothing, the result is null, and callers treat null the
            // same as an empty string.
            return Prc.StandardOutput.ReadLine();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// </summary>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog()
        {
            return CreateProcessInstance("Open-");
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// </summary>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog()
        {
            return CreateProcessInstance("Save-");
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <param name="DefaultExt">Default Extension</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(string DefualtPath, string Filter, string DefaultExt)
        {
            // Each optional field is wrapped in its own paired marker: ~~path~~, <<filter<<,
            // ??ext??, and ~?title~? in the overloads that take one. An empty value leaves its
            // marker out. Every space in the whole argument, markers included, becomes '>'. This
            // keeps the string a single command-line token, so the helper has to map '>' back to a
            // space. For example, path "C:\My Files" gives "Open-~~C:\My>Files~~". A null argument
            // throws before the helper starts.
            return CreateProcessInstance(("Open-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")
                + ((DefaultExt.Length > 0) ? ("??" + DefaultExt + "??") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <param name="DefaultExt">Default Extension</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(string DefualtPath, string Filter, string DefaultExt)
        {
            // Uses the same encoding as the Open overload, with the "Save-" prefix.
            return CreateProcessInstance(("Save-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")
                + ((DefaultExt.Length > 0) ? ("??" + DefaultExt + "??") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <param name="DefaultExt">Default Extension</param>
        /// <param name="Title">Title for the dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(string DefualtPath, string Filter, string DefaultExt, string Title)
        {
            // The title is wrapped in ~? markers and appended last. Its spaces also become '>'.
            return CreateProcessInstance(("Open-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")
                + ((DefaultExt.Length > 0) ? ("??" + DefaultExt + "??") : "")
                + ((Title.Length > 0) ? ("~?" + Title + "~?") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <param name="DefaultExt">Default Extension</param>
        /// <param name="Title">Title for the dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(string DefualtPath, string Filter, string DefaultExt, string Title)
        {
            // Uses the same layout as the Open overload with a title, with the "Save-" prefix.
            return CreateProcessInstance(("Save-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")
                + ((DefaultExt.Length > 0) ? ("??" + DefaultExt + "??") : "")
                + ((Title.Length > 0) ? ("~?" + Title + "~?") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(string DefualtPath, string Filter)
        {
            // This overload has no default extension or title, so only the path and filter markers
            // can appear.
            return CreateProcessInstance(("Open-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(string DefualtPath, string Filter)
        {
            return CreateProcessInstance(("Save-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// </summary>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(string Filter)
        {
            // Only the filter marker can appear here. Spaces in the filter are encoded as '>'.
            return CreateProcessInstance(("Open-"
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// </summary>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(string Filter)
        {
            return CreateProcessInstance(("Save-"
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));
        }

        /// <summary>
        /// Displays a Font Dialog Box to select a font.
        /// </summary>
        /// <returns>The selected font.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static System.Drawing.Font OpenFontDialog()
        {
            // The helper answers with "name,size,style". The style is the integer value of the
            // FontStyle flags.
            string fontstr = CreateProcessInstance("Font-");
            if ((fontstr == null) || (fontstr.Length == 0))
            {
                return null;
            }

            // An answer without a comma, or with a field count other than three, returns null
            // instead of throwing. A font name that itself contains a comma would therefore be
            // rejected.
            if (fontstr.Contains(','))
            {
                string[] fontParts = fontstr.Split(',');
                if (fontParts.Length != 3)
                {
                    return null;
                }

                // Size and style are parsed with the current culture. In a culture that uses ','
                // as the decimal separator, the size would add an extra comma and the three-field
                // check above would fail. A field that is not a number makes this line throw.
                return new Font(fontParts[0], float.Parse(fontParts[1]), (FontStyle)int.Parse(fontParts[2]));
            }

            return null;
        }

        /// <summary>
        /// Displays a Font Dialog Box to select a font, it passes a a font, the dialog uses this font as selection.
        /// </summary>
        /// <param name="SelectedFont">This font will be used as selection in the Font Dialog.</param>
        /// <returns>Selected font.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static Font OpenFontDialog(Font SelectedFont)
        {
            // The current font is sent as "Font-,name,size,style", with spaces in the name turned
            // into '>'. The size goes through default float formatting, so it follows the current
            // culture as well.
            string fontstr = CreateProcessInstance("Font-" + ','
                + SelectedFont.Name.Replace(' ', '>') + ','
                + SelectedFont.Size + ','
                + (int)SelectedFont.Style);
            if ((fontstr == null) || (fontstr.Length == 0))
            {
                return null;
            }

            // The answer is parsed the same way as in the overload without parameters.
            if (fontstr.Contains(','))
            {
                string[] fontParts = fontstr.Split(',');
                if (fontParts.Length != 3)
                {
                    return null;
                }

                return new Font(fontParts[0], float.Parse(fontParts[1]), (FontStyle)int.Parse(fontParts[2]));
            }

            return null;
        }

        /// <summary>
        /// Displays a Color Dialog Box to select a color.
        /// </summary>
        /// <returns>The selected color.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static Color OpenColrDialog(ref bool colorChanged)
        {
            // colorChanged is cleared first, so a cancelled dialog, or a helper that is already
            // open, always leaves it false.
            colorChanged = false;
            string colorStr = CreateProcessInstance("Color-");
            if ((colorStr == null) || colorStr.Length == 0)
            {
                // On cancel the method returns White, not the input colour. Callers must check
                // colorChanged before using the result.
                return Color.White;
            }

            colorChanged = true;

            // The helper's raw text is passed to GStaticVars.GetColor without further checks here.
            return GStaticVars.GetColor(colorStr);
        }

        /// <summary>
        /// Displays a Color Dialog Box to select a color, it passes a a color, the dialog uses this color as selection.
        /// </summary>
        /// <param name="SelectedColor">This will be used as selection in the Color Dialog.</param>
        /// <returns>Selected color.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static Color OpenColrDialog(System.Drawing.Color SelectedColor, ref bool colorChanged)
        {
            colorChanged = false;
            // The current colour is sent as its signed 32-bit ARGB integer after "Color-,".
            // For example, opaque red gives "Color-,-65536".
            string colorStr = CreateProcessInstance("Color-," + SelectedColor.ToArgb());
            if ((colorStr == null) || colorStr.Length == 0)
            {
                return Color.White;
            }

            colorChanged = true;

            return GStaticVars.GetColor(colorStr);
        }

        /// <summary>
        /// The argument goes to the helper as given, with no prefix and no space encoding.
        /// </summary>
        public static string test(string Filter)
        {
            return CreateProcessInstance(Filter);
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// Use this when a control wants to listen for the FormClose event.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(Control Sender, string DefualtPath, string Filter)
        {
            // The sender is disabled while the helper runs, so the control cannot start a second
            // request. If the helper call throws, the control stays disabled.
            if (Sender != null)
                Sender.Enabled = false;

            string retVal = CreateProcessInstance(("Open-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));

            if (Sender != null)
                Sender.Enabled = true;

            return retVal;
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// Use this when a control wants to listen for the FormClose event.
        /// </summary>
        /// <param name="DefualtPath">Device's path to display for file selection.</param>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(Control Sender, string DefualtPath, string Filter)
        {
            // Disables and re-enables the sender in the same way as the Open overload.
            if (Sender != null)
                Sender.Enabled = false;

            string retVal = CreateProcessInstance(("Save-"
                + ((DefualtPath.Length > 0) ? ("~~" + DefualtPath + "~~") : "")
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));

            if (Sender != null)
                Sender.Enabled = true;

            return retVal;
        }

        /// <summary>
        /// Displays a Open File Dialog Box.
        /// Use this when a control wants to listen for the FormClose event.
        /// </summary>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string OpenFileDialog(Control Sender, string Filter)
        {
            // Disables and re-enables the sender in the same way as the Open overload that takes a
            // path.
            if (Sender != null)
                Sender.Enabled = false;

            string retVal = CreateProcessInstance(("Open-"
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));

            if (Sender != null)
                Sender.Enabled = true;

            return retVal;
        }

        /// <summary>
        /// Displays a Save File Dialog Box.
        /// Use this when a control wants to listen for the FormClose event.
        /// </summary>
        /// <param name="Filter">Filter for the Dialog</param>
        /// <returns>The selected file path.</returns>
        /// <seealso cref="Obsaro.DialogBoxHelper"/>
        public static string SaveFileDialog(Control Sender, string Filter)
        {
            // Disables and re-enables the sender in the same way as the Open overload that takes a
            // path.
            if (Sender != null)
                Sender.Enabled = false;

            string retVal = CreateProcessInstance(("Save-"
                + ((Filter.Length > 0) ? ("<<" + Filter + "<<") : "")).Replace(' ', '>'));

            if (Sender != null)
                Sender.Enabled = true;

            return retVal;
        }

        /// <summary>
        /// Close the Dialog Box.
        /// </summary>
        public static void CloseDialogBox()
        {
            // Every process with this name is killed, including ones this application did not
            // start. A blocked caller then reads no output and gets null.
            Process[] Prc = Process.GetProcessesByName("TelvoZo");

            if (Prc.Length > 0)
            {
                for (int ctr = 0; ctr < Prc.Length; ctr++)
                {
                    Prc[ctr].Kill();
                }
            }
        }

        /// <summary>
        /// Checks if dialog box is already open
        /// </summary>
        /// <returns>It returns true if any other instance for the dialog box (telvozo) is open</returns>
        public static bool CheckDialogBoxOpen()
        {
            // The check goes by process name only, so any process named TelvoZo counts as
            // an open dialog.
            Process[] Prc = Process.GetProcessesByName("TelvoZo");

            if (Prc.Length > 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
