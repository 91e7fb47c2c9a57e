/*
 * Stores the tool's settings as string values in one OBSARO key. Plain keyed settings use exact
 * names. Saved devices and recent instruments are found by substrings in the value names. The
 * class also writes shell association keys for an extension and its progID, and removes or checks
 * them. The OBSARO readers and writer impersonate the current identity around their registry work
 * and call Undo at the end. Executable and icon paths are turned into short path names before they
 * go into association values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Reads and writes the tool's values under HKLM\SOFTWARE\OBSARO and edits shell file
    /// associations under HKEY_CLASSES_ROOT. Most methods catch every exception and return an empty
    /// or default result instead of throwing.
    /// </summary>
    class RegistryEdit
    {
        /// <summary>
        /// GetShortPathName fills the caller's buffer with the short form of a path.
        /// ToShortPathName is its only caller here.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// Creates the OBSARO key when it is absent, then sets Key to KeyValue as a string value.
        /// Any failure is shown to the user in an error message box.
        /// </summary>
        public static void WriteToRegistry(string Key, string KeyValue)
        {
            try
            {
                IntPtr reg32Key = new IntPtr(0);
                IntPtr reg64Key = IntPtr.Zero;
                
                System.Security.Principal.WindowsIdentity tempUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsImpersonationContext impersonatedUser = tempUser.Impersonate();

                // SOFTWARE is opened read-only, and OBSARO under it is opened writable. If OBSARO
                // does not exist yet, OpenSubKey returns null and the branch below creates it.
                Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey("OBSARO", true);
                // OpenSubKey returns null when OBSARO is missing. Only then does the create branch
                // run.
                if (subKey == null)
                {
                    // CreateSubKey needs a writable parent, so SOFTWARE is reopened with write
                    // access only for the create. Afterwards it is opened again read-only to get
                    // OBSARO the same way as the normal path.
                    parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", true);
                    parentKey.CreateSubKey("OBSARO");
                    parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                    subKey = parentKey.OpenSubKey("OBSARO", true);

                }
                    // Sets the value as a string value. An existing value with the same name is
                    // overwritten.
                    subKey.SetValue(Key, KeyValue);
                impersonatedUser.Undo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks for an OBSARO value named exactly Key and returns its data as text. If the name is
        /// not there, an empty value with that name is written first, so later reads find it, and
        /// an empty string is returned. Errors are shown in a message box and also give an empty
        /// string.
        /// </summary>
        public static string ReadFromRegistry(string Key)
        {
            try
            {
                IntPtr reg32Key = new IntPtr(0);
                IntPtr reg64Key = IntPtr.Zero;

                System.Security.Principal.WindowsIdentity tempUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsImpersonationContext impersonatedUser = tempUser.Impersonate();

                Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey("OBSARO", true);
                
                if (subKey != null)
                {
                    string[] a = subKey.GetValueNames();
                    foreach (string v in a)
                    {
                        // The == test compares strings ordinally and is case-sensitive, and the
                        // first match is returned.
                        if(v==Key)
                        {
                            return subKey.GetValue(v).ToString();
                        }
                    }
                    // The value is created here, so a second call for the same missing Key returns
                    // through the loop above.
                    subKey.SetValue(Key, "");
                }
                impersonatedUser.Undo();
                // When OBSARO itself is absent, nothing is created and the result is also an empty
                // string.
                return "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return "";
            }
        }

        /// <summary>
        /// Builds a map from each OBSARO value name that contains "SavedDevice," anywhere in it to
        /// that value's data as text. Failures are written to the log instead of shown, and the map
        /// collected so far is returned.
        /// </summary>
        public static Dictionary<string, string> ReadSavedDeviesFromRegistry()
        {
            Dictionary<string, string> AllSavedDevices = new Dictionary<string, string>();
            try
            {
                IntPtr reg32Key = new IntPtr(0);
                IntPtr reg64Key = IntPtr.Zero;

                System.Security.Principal.WindowsIdentity tempUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsImpersonationContext impersonatedUser = tempUser.Impersonate();

                Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey("OBSARO", true);

                if (subKey != null)
                {
                   
                    string[] a = subKey.GetValueNames();
                    foreach (string v in a)
                    {
                        // The ContainsKey guard keeps Add from throwing if the same name turns up
                        // twice.
                        if (v.Contains("SavedDevice,") && !AllSavedDevices.ContainsKey(v))
                        {
                            AllSavedDevices.Add(v,subKey.GetValue(v).ToString());
                        }
                    }
                }
                impersonatedUser.Undo();
                return AllSavedDevices;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
                
                return AllSavedDevices;
            }
        }

        /// <summary>
        /// Gathers every OBSARO value whose name contains "RescntInstrmt" as a "name|data" string.
        /// If the key is missing, or on error, the list is empty or partly filled.
        /// </summary>
        public static ArrayList ReadRescentlyActiveInstrumentFromRegistry()
        {
            ArrayList AllSavedDevices = new ArrayList();
            try
            {
                IntPtr reg32Key = new IntPtr(0);
                IntPtr reg64Key = IntPtr.Zero;

                System.Security.Principal.WindowsIdentity tempUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsImpersonationContext impersonatedUser = tempUser.Impersonate();

                Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey("OBSARO", true);

                if (subKey != null)
                {

                    string[] a = subKey.GetValueNames();
                    foreach (string v in a)
                    {
                        if (v.Contains("RescntInstrmt"))
                        {
                            // Each match is put at the front, so the list is in reverse of the
                            // enumeration order. Names RescntInstrmt1 then RescntInstrmt2 give
                            // ["RescntInstrmt2|…", "RescntInstrmt1|…"].
                            AllSavedDevices.Insert(0,(v + "|" + subKey.GetValue(v).ToString()));
                        }
                    }
                }
                impersonatedUser.Undo();
                return AllSavedDevices;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return AllSavedDevices;
            }
        }

        /// <summary>
        /// Deletes one value from OBSARO. If the value does not exist, DeleteValue throws, and the
        /// error is only logged.
        /// </summary>
        public static void RemoveKeyFromRegistry(string Key)
        {
            try
            {
                // Unlike the readers and the writer, this method opens OBSARO without the
                // impersonation step.
                RegistryEdit reg = new RegistryEdit();
                Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE", false);
                Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey("OBSARO", true);
                if (subKey != null)
                {
                    subKey.DeleteValue(Key);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Points the extension key's default value at progID. Under progID it writes the
        /// description, a DefaultIcon, an Open verb and an optional Edit verb. Both verbs run
        /// application with the opened file. Any exception, such as a null progID passed to
        /// SetValue, is logged, and whatever was written before it stays in place.
        /// </summary>
        public static void AssociateFileExtension(string extension, string progID, string description, string icon, string application, string Edit)
        {
            try
            {
                // create the association
                RegistryKey rk = Registry.ClassesRoot;
                rk = rk.CreateSubKey(extension);
                rk.SetValue("", progID);

                if (progID != null && progID.Length > 0)
                    using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progID))
                    {
                        if (description != null)
                            key.SetValue("", description);
                        if (icon != null)
                            key.CreateSubKey("DefaultIcon").SetValue("", ToShortPathName(icon));
                        if (application != null)
                            key.CreateSubKey(@"Shell\Open\Command").SetValue("", ToShortPathName(application) + " \"%1\"");

                        // The Open verb's label is written even when application is null, so Shell
                        // exists and IsAssociatedExtension can report 1.
                        key.CreateSubKey(@"Shell\Open").SetValue("", "Open");
                        // create context menu item
                        if (Edit != null)
                        {
                            // The Edit command is built from application as well, so both verbs
                            // start the same program.
                            key.CreateSubKey(@"Shell\Edit").SetValue("", Edit);
                            key.CreateSubKey(@"Shell\Edit\Command").SetValue("", ToShortPathName(application) + " \"%1\"");
                        }
                    }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Does the same extension-to-progID and progID steps as AssociateFileExtension, minus the
        /// Shell verbs. It sets only the description and the icon, and leaves any existing Shell
        /// subkeys unchanged.
        /// </summary>
        public static void SetFileIcon(string extension, string progID, string description, string icon, string application, string Edit)
        {
            try
            {
                // create the association
                RegistryKey rk = Registry.ClassesRoot;
                rk = rk.CreateSubKey(extension);
                rk.SetValue("", progID);

                if (progID != null && progID.Length > 0)
                    using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progID))
                    {
                        if (description != null)
                            key.SetValue("", description);
                        if (icon != null)
                            key.CreateSubKey("DefaultIcon").SetValue("", ToShortPathName(icon));
                    }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Deletes only the progID's Shell subtree. The extension key, the progID key, its
        /// description and its DefaultIcon remain. After this, IsAssociatedExtension returns -3 for
        /// the extension.
        /// </summary>
        public static void DeAssociateFileExtension(string extension)
        {
            try
            {
                using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(extension, true))
                {
                    if(rk!=null)
                    {
                        // If the extension key has no default value, GetValue gives null and
                        // ToString throws. The exception is logged and nothing is deleted.
                        string progID = rk.GetValue("").ToString(); 
                        RegistryKey progIDKey = Registry.ClassesRoot.OpenSubKey(progID, true);
                        if(progIDKey!=null)
                        {
                            if (progIDKey.OpenSubKey("Shell") != null)
                            {
                                progIDKey.DeleteSubKeyTree("Shell");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        //1->Association is there,
        //0-> Association is not there.
        //-1 -> sub key not present
        public static int IsAssociatedExtension(string extension)
        {
            // Beyond the codes listed above, -2 means the progID named by the extension has no
            // key, and -3 means that key has no Shell subkey. An exception also returns 0.
            try
            {
                RegistryKey setting = Registry.ClassesRoot.OpenSubKey(extension, false);
                if (setting == null)
                {
                    return -1;
                }

                // The three checks below all give 0: the key has no values, has no default value,
                // or has an empty default value.
                if(setting.ValueCount==0)
                {
                    return 0;
                }
                if (setting.GetValue("") == null)
                {
                    return 0;
                }
                if (setting.GetValue("").ToString().Length == 0)
                {
                    return 0;
                }
                string progId = setting.GetValue("").ToString();
                // The progID key is opened writable even though it is only read here.
                RegistryKey progID = Registry.ClassesRoot.OpenSubKey(progId, true);
                if (progID == null)
                {
                    return -2;
                }
                if (progID.OpenSubKey("Shell") == null)
                {
                    return -3;
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// The result depends only on whether the fixed key IEDConfigurationTool.exe under
        /// HKEY_CLASSES_ROOT has a DefaultIcon subkey, whatever extension is passed. If that key is
        /// missing, progID is null, the next line throws, and false is returned.
        /// </summary>
        public static bool IsAssociatedDefaultIcon(string extension)
        {
            try
            {
                RegistryKey progID = Registry.ClassesRoot.OpenSubKey("IEDConfigurationTool.exe", false);
                RegistryKey setting = progID.OpenSubKey("DefaultIcon", false);
                if (setting == null)
                {                   
                    return false;
                }               
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        
        private static string ToShortPathName(string longName)
        {
            try
            {
                // The builder's capacity of 1000 is passed as cchBuffer, so the API writes no more
                // than that many characters. The returned length in iRet is not read, and the
                // result is the buffer's text.
                StringBuilder s = new StringBuilder(1000);
                uint iSize = (uint)s.Capacity;
                uint iRet = GetShortPathName(longName, s, iSize);
                return s.ToString();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return "";
            }
        }
    }
}
