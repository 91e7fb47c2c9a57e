/*
 * Reads up to three comma-separated log files from a fixed folder under the user's local
 * application data and gathers their lines into one shared list. GetSVLogDetails empties that
 * list, then calls logParser once per file, tagging each row with its file's index "1", "2" or
 * "3". Rows therefore appear in file order, then line order. A missing file is skipped and adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Obsaro
{
    public class SVLogDetails
    {
        public List<SVLogData> DictSVLog = new List<SVLogData>();

        public void GetSVLogDetails()
        {
            DictSVLog.Clear();
            this.logParser(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\61850 TesT v3\SVLog\SVIndex1.txt", "1");
            this.logParser(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\61850 TesT v3\SVLog\SVIndex2.txt", "2");
            this.logParser(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\61850 TesT v3\SVLog\SVIndex3.txt", "3");
        }
        public bool logParser(string strFilePath, string index)
        {
            if (!File.Exists(strFilePath))
            {
                return false;
            }
            // FileShare.ReadWrite lets the file be read even while another process still has it
            // open for writing.
            using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default))
                {
                    string line = "";
                    string[] items = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Blank or whitespace-only lines produce no row.
                        if(line.Trim() == "")
                        {
                            continue;
                        }

                        items = line.Split(',');

                        SVLogData svDatarow = new SVLogData();

                        if (items.Length > 0)
                        {
                            //Update the Index
                            svDatarow.svIndex = index;
                            // Only the first three fields are kept. For example, "120, 10.5" sets
                            // the count and previous time and leaves the new time unset, and any
                            // fourth or later field is ignored.
                            for (int i = 0; i < items.Length; i++)
                            {
                                if (i == 0)
                                {
                                    svDatarow.svSmplCount = items[i].Trim();
                                }
                                else if (i == 1)
                                {
                                    svDatarow.svPrevTime = items[i].Trim();

                                }
                                else if (i == 2)
                                {
                                    svDatarow.svNewTime = items[i].Trim();
                                }
                            }
                            DictSVLog.Add(svDatarow);
                        }
                    }
                }
            }


            // Returns true once an existing file is read, even if it held no usable lines.
            return true;
        }
    }
}
