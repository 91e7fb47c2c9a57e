/*
 * Keeps FtpFile entries in CollectionBase's inner list and finds them by position or by exact,
 * case-sensitive file name.
 */
using System.Collections;

namespace IED_Config_Tool
{
    public class FileCollection : CollectionBase
    {
        public FileCollection()
        {
        }

        public void Add(FtpFile file)
        {
            List.Add(file);
        }

        public FtpFile this[int index]
        {
            get { return (List[index] as FtpFile); }

        }

        /// <summary>
        /// Scans in insertion order and returns the first entry whose FileName matches, so a later
        /// entry with a duplicate name is never reached here. Returns null when nothing matches.
        /// </summary>
        public FtpFile this[string FileName]
        {
            get
            {
                foreach (FtpFile file in List)
                {
                    if (file.FileName == FileName)
                        return file;
                }

                return null;
            }
        }

        public bool Contains(string FileName)
        {
            foreach (object file in List)
            {
                if (((FtpFile)file).FileName == FileName)
                    return true;
            }
            return false;
        }
    }
}
