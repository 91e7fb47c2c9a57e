/*
 * Registers a file extension with Windows under HKEY_CLASSES_ROOT and checks that registration.
 * AssociateFileExtension maps the extension to a ProgID and writes the ProgID's description, icon,
 * and Open and Edit commands. It turns file paths into short 8.3 names through the Kernel32
 * GetShortPathName call. Every method catches all exceptions, so a failure such as missing
 * registry rights shows up only as a false result or as keys left unwritten.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;
namespace IED_Config_Tool
{
    class ProjExtension
    {
        [DllImport("Kernel32.dll")]
        private static extern uint
        GetShortPathName(string lpszLongPath, [Out] System.Text.StringBuilder lpszShortPath, uint cchBuffer);

        #region Association



        /// <summary>
        /// Writing under HKEY_CLASSES_ROOT needs permission to change that hive. Without it the
        /// exception is swallowed and the method returns with some or none of the keys written.
        /// </summary>
        public static void AssociateFileExtension(string extension, string progID, string description, string icon, string application, string Edit)
        {
            try
            {

                RegistryKey rkRoot;

                rkRoot = Registry.ClassesRoot;
                RegistryKey r = rkRoot.CreateSubKey(extension);
                // The extension's default value names the ProgID. An empty progID writes that
                // value and then skips the ProgID section below.
                r.SetValue("", progID);

                if (progID != null && progID.Length > 0)
                    using (RegistryKey key = rkRoot.CreateSubKey(progID))
                    {
                        if (description != null)
                            key.SetValue("", description);
                        if (icon != null)
                            key.CreateSubKey("DefaultIcon").SetValue("", ToShortPathName(icon));
                        if (application != null)
                            key.CreateSubKey(@"Shell\Open\Command").SetValue("", ToShortPathName(application) + " \"%1\"");
                        key.CreateSubKey(@"Shell\Open").SetValue("", @"Open");
                        if (Edit != null)
                        {
                            key.CreateSubKey(@"Shell\Edit").SetValue("", Edit);
                            // The Edit verb runs the same application command as Open; only its
                            // display text comes from Edit.
                            key.CreateSubKey(@"Shell\Edit\Command").SetValue("", ToShortPathName(application) + " \"%1\"");
                        }
                    }
            }
            catch
            {
            }
        }

        /// <summary>
        /// True when any key for the extension exists under HKEY_CLASSES_ROOT, whatever created it.
        /// </summary>
        public static bool IsAssociated(string extension)
        {
            // returns true or false

            try
            {

                RegistryKey CUkey = Registry.ClassesRoot;
                RegistryKey r = CUkey.OpenSubKey(extension);

                if (r == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }


        }

        public static bool IsAssociatedDefaultIcon(string extension)
        {

            try
            {

                RegistryKey CUkey = Registry.ClassesRoot;
                // Looks up a fixed key name. If that key is absent, r is null and the next call
                // throws NullReferenceException, which the catch turns into false.
                RegistryKey r = CUkey.OpenSubKey("CyrivikIEDConfigurationTool.exe");

                RegistryKey rA = r.OpenSubKey("DefaultIcon");

                if (rA == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }


        }

        #endregion

        #region Internal Functions


        /// <summary>
        /// Returns whatever GetShortPathName wrote into a 1000-character buffer. When the call
        /// writes nothing the result is an empty string, and any exception also yields an empty
        /// string.
        /// </summary>
        static string ToShortPathName(string longName)
        {
            try
            {

                System.Text.StringBuilder s = new System.Text.StringBuilder(1000);
                uint iSize = (uint)s.Capacity;
                uint iRet = GetShortPathName(longName, s, iSize);
                return s.ToString();

            }
            catch
            {
                return "";
            }

        }

        #endregion

    }
}
