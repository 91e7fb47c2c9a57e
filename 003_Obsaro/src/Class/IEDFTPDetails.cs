/*
 * Loads and removes per-device FTP settings kept as comma-separated lines in IEDFTPDetails.cfg
 * under the application data folder, a path the constructor fixes. GetIEDFTPDetails fills DictIED
 * from the file, keyed by device name. SearchIEDDetials rewrites the file without the lines that
 * match a given entry. Columns run name, server, user, password, path, which differs from the
 * field order of IEDFTPDetail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obsaro.Class;

namespace Obsaro.Class
{
    /// <summary>
    /// Holds one device's FTP settings; every field starts as an empty string, so a column missing
    /// from the file leaves its field empty rather than null.
    /// </summary>
    public class IEDFTPDetail
    {
        public string strIEDName = "";
        public string strFTPUser = "";
        public string strFTPPassword = "";
        public string strFTPServer = "";
        public string strFTPPath = "";
        public IEDFTPDetail()
        { }
    }
    public class IEDFTPDetails
    {
        private string strFilePath = "";

        /// <summary>
        /// Filled only by GetIEDFTPDetails, which adds to any entries already present without
        /// clearing them first.
        /// </summary>
        public Dictionary<string, IEDFTPDetail> DictIED = new Dictionary<string, IEDFTPDetail>();
        
        public IEDFTPDetails()
        {
            strFilePath = GStaticVars.AppDataPath + @"\IEDFTPDetails.cfg";
        }

        /// <summary>
        /// Returns false only when the file is absent; otherwise each non-blank line becomes an
        /// entry and the result is true, even when no line was read.
        /// </summary>
        public bool GetIEDFTPDetails()
        {
            if (!File.Exists(strFilePath)) { return false; } //returns false if file not available

            StreamReader objSReader = new StreamReader(strFilePath);
            string strLine = "";
            string[] strWords = null;
            while ((strLine = objSReader.ReadLine()) != null)
            {
                if (strLine.Trim() != "")
                {
                    strWords = strLine.Split(',');
                    IEDFTPDetail oIEDFTPDetail = new IEDFTPDetail();
                    if (strWords.Length > 0)
                    {
                        // Columns past the fifth are ignored: the line "R1, srv, usr, pw, /dir"
                        // gives name R1, server srv, user usr, password pw and path /dir, each
                        // trimmed.
                        for (int i = 0; i < strWords.Length; ++i)
                        {
                            if (i == 0)
                            { oIEDFTPDetail.strIEDName = strWords[i].Trim(); }
                            else if (i == 1)
                            { oIEDFTPDetail.strFTPServer = strWords[i].Trim(); }
                            else if (i == 2)
                            { oIEDFTPDetail.strFTPUser = strWords[i].Trim(); }
                            else if (i == 3)
                            { oIEDFTPDetail.strFTPPassword = strWords[i].Trim(); }
                            else if (i == 4)
                            { oIEDFTPDetail.strFTPPath = strWords[i].Trim(); }
                        }
                        // Keyed by device name, so a later line with the same name replaces the
                        // earlier entry.
                        DictIED[oIEDFTPDetail.strIEDName] = oIEDFTPDetail;
                    }
                }
            }
            objSReader.Close();
            return true;
        }

        /// <summary>
        /// Drops every line whose first four trimmed columns equal the given name, server, user and
        /// password; the path column is not compared. Kept lines are copied unchanged to a
        /// temp-folder file that then replaces the original. Any exception is swallowed, so the
        /// caller gets no sign of failure.
        /// </summary>
        public void SearchIEDDetials(IEDFTPDetail iedFTPDetails)
        {   
            try
            {
                if (!File.Exists(strFilePath)) { return; }

                StreamReader objSReader = new StreamReader(strFilePath);
                StreamWriter objTemp = new StreamWriter(Path.GetTempPath() + "\\\\IEDFTPDetails.cfg");
                string strLine = "";
                string[] strWords = null;
                // The first line is read before the loop and handled like every other line.
                strLine = objSReader.ReadLine();
                for (; strLine != null; strLine = objSReader.ReadLine())
                {
                    strWords = strLine.Split(',');
                    if (strWords.Length > 0)
                    {
                        // A line with fewer than four columns cannot match and is kept as it is.
                        if (strWords.Length < 4 || !(iedFTPDetails.strIEDName == strWords[0].Trim() && iedFTPDetails.strFTPServer == strWords[1].Trim()
                                && iedFTPDetails.strFTPUser == strWords[2].Trim() && iedFTPDetails.strFTPPassword == strWords[3].Trim()))
                        {
                            objTemp.WriteLine(strLine);
                            objTemp.Flush();
                        }
                    }
                }
                // Both streams are closed before the delete and move, since an open handle on
                // either file would make those calls fail.
                objTemp.Close();
                objSReader.Close();
                File.Delete(strFilePath);
                File.Move(Path.GetTempPath() + "\\\\IEDFTPDetails.cfg", strFilePath);
            }
            catch
            { }
        }
    }
}
