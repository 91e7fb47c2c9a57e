using System;
using System.IO;

namespace WindowsExplorer
{
    /// <summary>
    /// Drive type of a root path, with the values of the Windows GetDriveType call, read from
    /// the drive information this host gives (System.IO.DriveInfo). The constants serve callers
    /// that switch on the int, the DriveType enum those that cast it.
    /// </summary>
    public static class Win32
    {
        public const int DRIVE_UNKNOWN = 0;
        public const int DRIVE_NO_ROOT_DIR = 1;
        public const int DRIVE_REMOVABLE = 2;
        public const int DRIVE_FIXED = 3;
        public const int DRIVE_REMOTE = 4;
        public const int DRIVE_CDROM = 5;
        public const int DRIVE_RAMDISK = 6;

        public enum DriveType
        {
            DRIVE_UNKNOWN = Win32.DRIVE_UNKNOWN,
            DRIVE_NO_ROOT_DIR = Win32.DRIVE_NO_ROOT_DIR,
            DRIVE_REMOVABLE = Win32.DRIVE_REMOVABLE,
            DRIVE_FIXED = Win32.DRIVE_FIXED,
            DRIVE_REMOTE = Win32.DRIVE_REMOTE,
            DRIVE_CDROM = Win32.DRIVE_CDROM,
            DRIVE_RAMDISK = Win32.DRIVE_RAMDISK
        }

        /// <summary>
        /// DRIVE_UNKNOWN when the path is not a drive this host knows.
        /// </summary>
        public static int GetDriveType(string RootPath)
        {
            try
            {
                switch (new DriveInfo(RootPath).DriveType)
                {
                    case System.IO.DriveType.NoRootDirectory: return DRIVE_NO_ROOT_DIR;
                    case System.IO.DriveType.Removable: return DRIVE_REMOVABLE;
                    case System.IO.DriveType.Fixed: return DRIVE_FIXED;
                    case System.IO.DriveType.Network: return DRIVE_REMOTE;
                    case System.IO.DriveType.CDRom: return DRIVE_CDROM;
                    case System.IO.DriveType.Ram: return DRIVE_RAMDISK;
                    default: return DRIVE_UNKNOWN;
                }
            }
            catch (ArgumentException)
            {
                return DRIVE_UNKNOWN;
            }
        }
    }
}
