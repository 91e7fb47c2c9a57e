/*
 * Static helpers shared across the tool. They read IED names and the manufacturer from SCL files
 * and import an IED file into the user's template library. They also look up and rename GOOSE
 * references across the IEDs of the shared project, clone lists, and estimate the size of a data
 * set. The project field is the state that the lookup and rename methods read and change. Every
 * XML load turns off the resolver, and load failures are shown in a message box or turned into
 * false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;


namespace IED_Config_Tool
{
   public class ProjectUtil
    {
        /// <summary>
        /// Default file names and FTP settings; no method in this class reads them.
        /// </summary>
        public static string CIDFileName = "SERnet";
        public static string IEDPropertiesFile = "iec61850startup";
        public static string FtpDirectory = "/jffs/iec61850/";
        /// <summary>
        /// The folder of the running executable. ImportIEDToTemplate checks its "IED Files"
        /// subfolder for name clashes and creates that subfolder if it is missing.
        /// </summary>
        public static string CommonDataFolder = Application.StartupPath;
        /// <summary>
        /// A per-user folder under the Personal special folder; imported files are copied into its
        /// "IED Files" subfolder.
        /// </summary>
        public static string UserDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator";
        public static string FtpUserName = "sernet";
        public static string FtpPassword = "FTP_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// The manufacturer check below compares this value, case included, with the first IED's
        /// manufacturer attribute.
        /// </summary>
        public static string IEDManufacturer = "Cyrivik";
        /// <summary>
        /// The single project that every static lookup and rename below works on; replacing it
        /// changes what they see.
        /// </summary>
        public static Project project = new Project();
        public static string SelctedIEDName = string.Empty;
        public static string LastSelectedIEDName = string.Empty;
        /// <summary>
        /// Returns the name of each IED element directly under the SCL root, in document order, and
        /// skips IEDs without a name. local-name() matches the elements whatever their namespace
        /// prefix. An unreadable file shows an error box and returns an empty list, so a caller
        /// cannot tell it apart from a file with no IEDs.
        /// </summary>
        public static List<string> GetIEDs(string file)
        {
            List<string> arrstrIed = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(file);
            }
            catch
            {
                MessageBox.Show("Invalid file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return arrstrIed;

            }

            XmlNodeList iedlist = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");            
            foreach (System.Xml.XmlNode node in iedlist)
            {
                if (node.Attributes["name"] != null)
                {
                    arrstrIed.Add(node.Attributes["name"].Value);    
                }             
            }

            return arrstrIed;
        }

        /// <summary>
        /// Only the first IED element is checked. A missing file, bad XML, no IED or no
        /// manufacturer attribute all give false.
        /// </summary>
        public static bool IsManufacturerCyrivik(string File)
        {
           
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(File);

                XmlNodeList iedlist = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");
                if (iedlist != null && iedlist.Count > 0 && iedlist[0].Attributes["manufacturer"] != null)
                {

                    if (iedlist[0].Attributes["manufacturer"].Value == ProjectUtil.IEDManufacturer)
                    {
                        return true;
                    }

                }
                return false;

            }
            catch
            {
                return false;
            }
           
        }

        /// <summary>
        /// Copies a user-picked IED file into the user template library after these checks, in
        /// order. The file must parse. A same-named default file is never replaced. A same-named
        /// user file needs a Yes to overwrite. A file already in the common library is refused.
        /// Schema validation asks whether to continue only when it fails without a data type issue.
        /// Any exception ends the import quietly, and the dialog is always disposed.
        /// </summary>
        public static void ImportIEDToTemplate()
        {
            OpenFileDialog openIedFileDlg = new OpenFileDialog();
            try
            {
                openIedFileDlg.Filter = "ICD File (*.icd) |*.icd|CID File (*.cid) |*.cid|SCD File (*.scd) |*.scd|All files (*.*)|*.*";
                openIedFileDlg.RestoreDirectory = true;
                openIedFileDlg.Title = "Open IED file";
                if (openIedFileDlg.ShowDialog() == DialogResult.OK)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(openIedFileDlg.FileName);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid File !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (!Directory.Exists(ProjectUtil.UserDataFolder + "\\IED Files"))
                    {
                        Directory.CreateDirectory(ProjectUtil.UserDataFolder + "\\IED Files");
                    }

                    // The bare file name is the text after the last backslash. With no backslash,
                    // LastIndexOf gives -1 and the whole name is used.
                    if (File.Exists(ProjectUtil.UserDataFolder + "\\IED Files\\" + openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1)))
                    {
                        if (IsDefault(openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1)))
                        {
                            MessageBox.Show("The selected ICD file is a default ICD file with installation.You can not replace it.\nPlease use a different name.",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }
                        DialogResult result1 = MessageBox.Show("IED file with same name exists in the IED Template Library do you want to overwrite it and continue ?",
                            "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.No)
                        {
                            return;
                        }

                    }
                    // The common folder is only checked for name clashes and the file is never
                    // copied here, though the folder is created if it is missing.
                    if (!Directory.Exists(ProjectUtil.CommonDataFolder + "\\IED Files"))
                    {
                        Directory.CreateDirectory(ProjectUtil.CommonDataFolder + "\\IED Files");
                    }

                    if (File.Exists(ProjectUtil.CommonDataFolder + "\\IED Files\\" + openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1)))
                    {
                        if (IsDefault(openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1)))
                        {
                            MessageBox.Show("The selected ICD file is a default ICD file with installation.You can not replace it.\nPlease use a different name.",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }
                        MessageBox.Show("IED file with same name exists in the default IED Template Library.",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }
                    bool isDataTypeIssueAvailable = false;
                    if (!SCLParsing.ValidateXMLSchema(openIedFileDlg.FileName, ref isDataTypeIssueAvailable) && !isDataTypeIssueAvailable)
                    {
                       DialogResult result1= MessageBox.Show("Schema validation of the file failed.Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result1 == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Passing true overwrites a user copy that the user has just agreed to
                    // replace.
                    File.Copy(openIedFileDlg.FileName, ProjectUtil.UserDataFolder + "\\IED Files\\" + openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1), true);
                    EventUtill.AddMessage("IED Template '" + openIedFileDlg.FileName.Substring(openIedFileDlg.FileName.LastIndexOf("\\") + 1) + "' imported to IED Template Library.", OutPut.Type.Information);


                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                if (openIedFileDlg != null)
                {
                    openIedFileDlg.Dispose();
                }
            }


        }
        /// <summary>
        /// Names of the installed default templates. IsDefault compares them with ==, so the case
        /// must match and no path may be attached.
        /// </summary>
        private static string[] strNoneRemovable = { "SERnet_16.icd", "SERnet_32.icd", "SERnet_48.icd" };
        public static bool IsDefault(string FileName)
        {
            if (strNoneRemovable != null)
            {
                for (int i = 0; i < strNoneRemovable.Length; i++)
                {
                    if (strNoneRemovable[i] == FileName)
                    {
                        return true;
                    }

                }
            }
            return false;

        }

        /// <summary>
        /// DataSetNameref must hold exactly three dot-separated parts: "LD0.LLN0.DS1" gives device
        /// LD0, node LLN0 and data set DS1. The node part is matched against prefix+lnClass+lninst.
        /// An empty reference, any other number of parts, a missing IED or no match gives null. The
        /// first matching data set wins, and a data set whose name contains a dot can never be
        /// found.
        /// </summary>
        public static DataSet GetDataSet(string IEDName, string DataSetNameref)
        {
           if(DataSetNameref != "")
           {
               string[] arrele=DataSetNameref.Split(new char[]{'.'});

               if (arrele.Length == 3)
               {
                    string strldevice = arrele[0];
                string strlnName = arrele[1];
                string strDatasetName = arrele[2];
                   if(ProjectUtil.project.IEDs[IEDName]!=null)
                   {
                       List<DataSet> dsets= ProjectUtil.project.IEDs[IEDName].GetAllDataSets();
                       if(dsets!=null)
                       {
                           for (int i = 0; i < dsets.Count; i++)
                           {
                               if (dsets[i].DataSetLDeviceName == strldevice && ((dsets[i].prefix + dsets[i].lnClass + dsets[i].lninst) == strlnName))
                               {
                                   if(dsets[i].DataSetName==strDatasetName)
                                   {
                                       return dsets[i];
                                   }
                               }
                           }
                       }
                   }
               }
           }
            return null;
        }

       /// <summary>
       /// Includes the space character; IsSpecialChar checks a character by scanning this array in
       /// order.
       /// </summary>
       public static char[] charSpecial = { '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '-', '=', '+', ',', '<', '.', '>','/', '?', '\'', '\"', ';', ':', '[', '{', ']', '}', '\\', '|', ' ' };

       public static bool IsSpecialChar(char ch)
       {
           foreach (char c in ProjectUtil.charSpecial)
           {
               if (ch == c)
               {
                   return true;
               }
           }
           return false;
       }


      
        /// <summary>
        /// Finds the first input in another IED that maps to this GOOSE block by IED name, block
        /// LDevice and block name. Other IEDs are picked by IEDFileName, while the mapping is
        /// matched against IEDName. On a hit, map becomes "IEDName.InputName" and the result is
        /// true. Otherwise map keeps the value passed in.
        /// </summary>
        public static bool IsGOOSEUsedForMapping(GSEControl goose, string IEDName, ref string map)
       {
           for (int j = 0; j < project.IEDs.Count; j++)
           {
               if (project.IEDs[j].IEDFileName !=  IEDName)
               {
                   for (int i = 0; i < project.IEDs[j].MappedIEC61850Inputs.Count; i++)
                   {

                       if (project.IEDs[j].MappedIEC61850Inputs[i].MappedIED == IEDName)
                       {
                           if (project.IEDs[j].MappedIEC61850Inputs[i].MappedLDevice == goose.CBLDeviceName)
                           {
                               if (project.IEDs[j].MappedIEC61850Inputs[i].MappedGOOSE == goose.name)
                               {
                                   map = project.IEDs[j].IEDName + "." + project.IEDs[j].MappedIEC61850Inputs[i].Name;
                                   return true;
                               }

                           }
                       }

                   }
               }
           }

           return false;

       }

       /// <summary>
       /// Builds a new list holding each item's Clone(). A null list gives an empty list, never
       /// null. The three overloads below do the same for reports, data sets and VIs.
       /// </summary>
       public static List<GSEControl> getCloneList(List<GSEControl> listGOOSE)
       {
           List<GSEControl> listClone = new List<GSEControl>();
           if (listGOOSE != null)
           {
               for (int i = 0; i < listGOOSE.Count; i++)
               {
                   listClone.Add((GSEControl)listGOOSE[i].Clone());
               }
           }
           return listClone;
       }

       public static List<ReportControlBlock> getCloneList(List<ReportControlBlock> listRpt)
       {
           List<ReportControlBlock> listClone = new List<ReportControlBlock>();
           if (listRpt != null)
           {
               for (int i = 0; i < listRpt.Count; i++)
               {
                   listClone.Add((ReportControlBlock)listRpt[i].Clone());
               }
           }
           return listClone;
       }

       public static List<DataSet> getCloneList(List<DataSet> listDs)
       {
           List<DataSet> listClone = new List<DataSet>();
           if (listDs != null)
           {
               for (int i = 0; i < listDs.Count; i++)
               {
                   listClone.Add((DataSet)listDs[i].Clone());
               }
           }
           return listClone;
       }

       public static List<VI> getCloneList(List<VI> listvi)
       {
           List<VI> listClone = new List<VI>();
           if (listvi != null)
           {
               for (int i = 0; i < listvi.Count; i++)
               {
                   listClone.Add((VI)listvi[i].Clone());
               }
           }
           return listClone;
       }

       /// <summary>
       /// Points every input in other IEDs that maps to this GOOSE block at NewGooseName. Matching
       /// uses cblock.name, so this must run while the block still has its old name. In the mapped
       /// path only the second backslash segment changes, and only when it holds exactly one dot:
       /// with new name GCB2, "IED1\LD0.GCB1\X" becomes "IED1\LD0.GCB2\X".
       /// </summary>
       public static void RenameGooseRefMapped(GSEControl cblock,string IEDName,string NewGooseName)
       {
           for (int j = 0; j < project.IEDs.Count; j++)
           {
               if (project.IEDs[j].IEDName != IEDName)
               {
                   for (int i = 0; i < project.IEDs[j].MappedIEC61850Inputs.Count; i++)
                   {

                       if (project.IEDs[j].MappedIEC61850Inputs[i].MappedIED == IEDName)
                       {
                           if (project.IEDs[j].MappedIEC61850Inputs[i].MappedLDevice == cblock.CBLDeviceName)
                           {
                               if (project.IEDs[j].MappedIEC61850Inputs[i].MappedGOOSE == cblock.name)
                               {
                                   project.IEDs[j].MappedIEC61850Inputs[i].MappedGOOSE = NewGooseName;

                                   // Segment 0 is kept as it is, and every later segment is joined
                                   // back on with a backslash.
                                   string[] arrstrPath = project.IEDs[j].MappedIEC61850Inputs[i].MappedPath.Split(new char[] { '\\' });
                                   if (arrstrPath.Length >= 1)
                                   {
                                       project.IEDs[j].MappedIEC61850Inputs[i].MappedPath = "";
                                       for (int k = 0; k < arrstrPath.Length; k++)
                                       {
                                           if (k == 1)
                                           {
                                               string[] arrstrUbPath = arrstrPath[k].Split(new char[] { '.' });
                                               if (arrstrUbPath.Length == 2)
                                               {
                                                   arrstrPath[k] = arrstrUbPath[0] + "."+NewGooseName;
                                               }
                                           }
                                           if (k == 0)
                                           {
                                               project.IEDs[j].MappedIEC61850Inputs[i].MappedPath += arrstrPath[k];
                                           }
                                           else
                                           {
                                               project.IEDs[j].MappedIEC61850Inputs[i].MappedPath +="\\"+ arrstrPath[k];
                                           }
                                       }
                                   }

                               }

                           }
                       }

                   }
               }
           }

       }

       /// <summary>
       /// Adds GetSizeofFCDA over every item of the data set; a null data set gives 0.
       /// </summary>
       public static int GetSizeOfDataSet(DataSet ds)
       {
           int size = 0;
           if (ds != null)
           {
               for (int i = 0; i < ds.Items.Count; i++)
               {
                   size = size + GetSizeofFCDA(ds.Items[i]);
               }
           }
           return size;
       }
        /// <summary>
        /// Adds the size of every DA and SDO of each referenced DO type and skips references that
        /// have no doType. Items are told apart by their exact runtime type name, so an item whose
        /// class is not named DA or SDO adds nothing.
        /// </summary>
        public static int GetSizeofFCDA(FCDA fcda)
       {
           int size = 0;
           for (int i = 0; i < fcda.DORef.Count; i++)
           {
               if (fcda.DORef[i].doType != null)
               {
                   for (int j = 0; j < fcda.DORef[i].doType.DAItems.Count; j++)
                   {
                       if (fcda.DORef[i].doType.DAItems[j].GetType().Name == "DA")
                       {
                           ProcessForSizeDA((DA)fcda.DORef[i].doType.DAItems[j],ref size);

                       }
                       else if (fcda.DORef[i].doType.DAItems[j].GetType().Name == "SDO")
                       {
                           ProcessForSizeSDO((SDO)fcda.DORef[i].doType.DAItems[j],ref size);
                       }
                   }
               }
           }
           return size;
       }
        /// <summary>
        /// Recurses into nested SDOs until only DAs remain, adding to the same size counter through
        /// ref.
        /// </summary>
        public static void ProcessForSizeSDO(SDO sdo,ref int size)
       {
           for (int i = 0; i < sdo.doType.DAItems.Count; i++)
           {
               if (sdo.doType.DAItems[i].GetType().Name == "DA")
               {
                   ProcessForSizeDA((DA)sdo.doType.DAItems[i], ref size);

               }
               else if (sdo.doType.DAItems[i].GetType().Name == "SDO")
               {
                   ProcessForSizeSDO((SDO)sdo.doType.DAItems[i], ref size);
               }
           }
       }
        /// <summary>
        /// A "Struct" attribute is sized through its BDAs by ProcessSizeBDA, and any other basic
        /// type adds GetSizeOfType. For example, a Struct with FLOAT32 and Quality BDAs adds 4 + 4
        /// = 8.
        /// </summary>
        public static void ProcessForSizeDA(DA da, ref int size)
       {
           if (da.bType == "Struct")
           {
               ProcessSizeBDA(da.daType,ref size);
           }
           else
           {
               size = size + GetSizeOfType(da.bType);
           }
       }

        /// <summary>
        /// Nested Struct BDAs recurse into their own daType, so a structure inside a structure is
        /// counted in full.
        /// </summary>
        public static void ProcessSizeBDA(DAType datype,ref int size)
       {
           for (int i = 0; i < datype.BDAItems.Count; i++)
           {
               if (datype.BDAItems[i].bType == "Struct")
               {
                   ProcessSizeBDA(datype.BDAItems[i].daType, ref size);
               }
               else
               {
                   size = size + GetSizeOfType(datype.BDAItems[i].bType);
               }
           }
       }
        /// <summary>
        /// Gives a fixed size for each basic type name, matched exactly and case-sensitively.
        /// Unicode255 counts 510, twice VisString255. Any type not listed here counts 0.
        /// </summary>
        private static int GetSizeOfType(string DataType)
       {
           if (DataType == "BOOLEAN")
           {
               return 1;
           }
           else if (DataType == "INT8" || DataType == "INT8U")
           {
               return 1;

           }
           else if (DataType == "INT16" || DataType == "INT16U")
           {
               return 2;
           }
           else if (DataType == "INT24" || DataType == "INT24U")
           {
               return 3;

           }
           else if (DataType == "INT32" || DataType == "INT32U")
           {
               return 4;
           }
           else if (DataType == "INT128")
           {
               return 16;
           }
           else if (DataType == "FLOAT32")
           {
               return 4;
           }
           else if (DataType == "FLOAT64")
           {
               return 8;
           }
           else if (DataType == "Enum")
           {
               return 4;
           }
           else if (DataType == "Dbpos")
           {
               return 1;
           }
           else if (DataType == "Quality")
           {
               return 4;
           }
           else if (DataType == "Timestamp")
           {
               return 8;
           }
           else if (DataType == "VisString32")
           {
               return 32;
           }
           else if (DataType == "VisString64")
           {
               return 64;
           }
           else if (DataType == "VisString255")
           {
               return 255;
           }
           else if (DataType == "Octet64")
           {
               return 64;
           }
           else if (DataType == "EntryTime")
           {
               return 8;
           }
           else if (DataType == "Unicode255")
           {
               return 510;
           }
           return 0;

       }
        /// <summary>
        /// Public and writable, so the limit can be changed at run time.
        /// </summary>
        public static int MaxAllowedDataSetSize = 720;

    }
}
