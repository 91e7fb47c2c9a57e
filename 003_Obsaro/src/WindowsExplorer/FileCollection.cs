using System.Collections.Generic;

namespace WindowsExplorer
{
    /// <summary>
    /// A list of FtpFile entries. Lookup by name is a linear exact-match search, with no path
    /// normalisation.
    /// </summary>
    public class FileCollection : System.Collections.CollectionBase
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
            get
            {
                // Returns null if the entry at that position is not an FtpFile.
                return List[index] as FtpFile;
            }
        }

        /// <summary>
        /// file name may contain only name or complete file+path
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public FtpFile this[string FileName]
        {
            get
            {
                // With duplicate names, the first match in list order wins; no match returns null.
                foreach (FtpFile theFile in List)
                {
                    if (theFile.FileName == FileName)
                    {
                        return theFile;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// file name may contain only name or complete file+path
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool Contains(string FileName)
        {
            // Uses the same exact, case-sensitive comparison as the string indexer.
            foreach (FtpFile theFile in List)
            {
                if (theFile.FileName == FileName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
