using System;

namespace IED_Config_Tool
{
    /// <summary>
    /// One entry of a device file listing; a directory holds its children in FtpFiles.
    /// </summary>
    public class FtpFile
    {
        #region READ_WRITE_PROPERTIES
     /// <summary>
        /// type of file - directory or file
        /// </summary>
        public FileType Type
        {
            get { return filetype; }
            set { filetype = value; }
        }
        /// <summary>
        /// file name
        /// </summary>
        public string FileName
        {
            get { return strFileName; }
            set { strFileName = value; }
        }
        /// <summary>
        /// sub files - in case of directory, here collection of sub files and directories are available
        /// </summary>
        public FileCollection FtpFiles
        {
            get { return files; }
            set { files = value; }
        }
        /// <summary>
        /// size of file
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }
        /// <summary>
        /// file last modified date and time
        /// </summary>
        public DateTime FileDateTime
        {
            get { return fileDateTime; }
            set { fileDateTime = value; }
        }
        #endregion

        #region INTERNAL_VARIABLES
        /// <summary>
        /// New entries default to Directory, so a plain file must set Type explicitly.
        /// </summary>
        private FtpFile.FileType filetype = FileType.Directory;
        public enum FileType
        {
            File = 0,
            Directory = 1
        }

        private string strFileName = "";
        /// <summary>
        /// Never null by default, so a file entry has an empty child collection rather than none.
        /// </summary>
        private FileCollection files = new FileCollection();
        private long fileSize = 0;
        /// <summary>
        /// Defaults to the time the object is created, not a time read from the device.
        /// </summary>
        private DateTime fileDateTime = DateTime.Now;
        #endregion
    }
}
