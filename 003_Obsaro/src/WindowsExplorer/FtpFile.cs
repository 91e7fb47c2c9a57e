/*
 * Describes one entry of an FTP listing, defaulting to an empty-named directory stamped with the
 * current time, whose FtpFiles collection holds any child entries.
 */
using System;

namespace WindowsExplorer
{
    public class FtpFile
    {
        public FileType Type { get; set; } = FileType.Directory;
        public string FileName { get; set; } = "";
        public FileCollection FtpFiles { get; set; } = new FileCollection();
        public long FileSize { get; set; } = 0;
        public DateTime FileDateTime { get; set; } = DateTime.Now;


        public enum FileType
        {
            File,
            Directory,
        }
    }
}
