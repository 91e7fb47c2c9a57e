using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Xml;

namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        #region Merge Cid Files

        /// <summary>
        /// Returns four tables: [0] merged datasets, [1] merged data items, [2] GNSettings items
        /// and [3] GPSettings items. Index 0 of each input array goes with FileLatest's XML and
        /// index 1 with FileOlder's. The result is null when the user picks Cancel or when anything
        /// throws.
        /// </summary>
        private DataTable[] MergeDataTable(DataTable[] dtDataSet, DataTable[] dtDataItems)
        {
            try
            {
                DataTable[] dtDataSetAndItems = new DataTable[4];
                DataTable DataSetAfterMerge;
                DataTable DataItemsAfterMerge;
                DataTable dtOutputtems;
                DataTable dtInputItems;
                // dtOutputtems and dtInputItems have the same eight columns. AddIpOpItems fills
                // them by position, so this column order must match the XML attribute order it
                // reads.
                dtOutputtems = new DataTable();
                dtOutputtems.Columns.Add("Position");
                dtOutputtems.Columns.Add("DataSetName");
                dtOutputtems.Columns.Add("doName");
                dtOutputtems.Columns.Add("daName");
                dtOutputtems.Columns.Add("Exp");
                dtOutputtems.Columns.Add("Label");
                dtOutputtems.Columns.Add("DefaultValue");
                dtOutputtems.Columns.Add("SlNo");

                dtInputItems = new DataTable();
                dtInputItems.Columns.Add("Position");
                dtInputItems.Columns.Add("DataSetName");
                dtInputItems.Columns.Add("doName");
                dtInputItems.Columns.Add("daName");
                dtInputItems.Columns.Add("Exp");
                dtInputItems.Columns.Add("Label");
                dtInputItems.Columns.Add("DefaultValue");
                dtInputItems.Columns.Add("SlNo");


                // The 25 columns here receive source columns 0–24 by position in AddDataSet, so
                // inserting or reordering a column shifts every copied value. The DefaultValue on
                // MinTime, MaxTime and MultiPler applies only to rows added without a value for
                // those columns, and AddDataSet always passes all 25.
                DataSetAfterMerge = new DataTable();
                DataSetAfterMerge.Columns.Add("Cotrolblock Name");
                DataSetAfterMerge.Columns.Add("DatasetName");
                DataSetAfterMerge.Columns.Add("ApplicationID");
                DataSetAfterMerge.Columns.Add("TimeStamp");
                DataSetAfterMerge.Columns.Add("State Change No");
                DataSetAfterMerge.Columns.Add("SeqNo");
                DataSetAfterMerge.Columns.Add("Simulate Bit");
                DataSetAfterMerge.Columns.Add("Config Rev");
                DataSetAfterMerge.Columns.Add("Need Comm");
                DataSetAfterMerge.Columns.Add("Dest MAC addr");
                DataSetAfterMerge.Columns.Add("GOOSE AppID");
                DataSetAfterMerge.Columns.Add("NoOfDataItems");
                DataSetAfterMerge.Columns.Add("MSgType");
                DataSetAfterMerge.Columns.Add("IsNew");
                DataSetAfterMerge.Columns.Add("ShowLiveData");
                DataSetAfterMerge.Columns.Add("VLANID");
                DataSetAfterMerge.Columns.Add("VLANProirity");
                DataSetAfterMerge.Columns.Add("GUID");
                DataSetAfterMerge.Columns.Add("DtSet");
                DataSetAfterMerge.Columns.Add("IEDName");
                DataSetAfterMerge.Columns.Add("LDeviceName");
                DataSetAfterMerge.Columns.Add("PhaseID");
                DataSetAfterMerge.Columns.Add("MinTime").DefaultValue = "0";
                DataSetAfterMerge.Columns.Add("MaxTime").DefaultValue = "0";
                DataSetAfterMerge.Columns.Add("MultiPler").DefaultValue = "2";

                // Positions matter here too. AddDataItems fills the first fourteen columns by
                // position, and CheckMultipleDataItems reads index 0 (DatasetName) and index 15
                // (doName).
                DataItemsAfterMerge = new DataTable();
                DataItemsAfterMerge.Columns.Add("DatasetName");
                DataItemsAfterMerge.Columns.Add("DataItemName");
                DataItemsAfterMerge.Columns.Add("DataType");
                DataItemsAfterMerge.Columns.Add("Value");
                DataItemsAfterMerge.Columns.Add("IsNew");
                DataItemsAfterMerge.Columns.Add("ShowLiveData");
                DataItemsAfterMerge.Columns.Add("DefualtLabel");
                DataItemsAfterMerge.Columns.Add("DefualtValue");
                DataItemsAfterMerge.Columns.Add("SetInput");
                DataItemsAfterMerge.Columns.Add("SetOutput");
                DataItemsAfterMerge.Columns.Add("AssignedOutputCnt");
                DataItemsAfterMerge.Columns.Add("AssignedInputCnt");
                DataItemsAfterMerge.Columns.Add("SlNo");
                DataItemsAfterMerge.Columns.Add("MsgItemNo");
                DataItemsAfterMerge.Columns.Add("ApplicationID");
                DataItemsAfterMerge.Columns.Add("doName");
                DataItemsAfterMerge.Columns.Add("SCLDetail");
                DataItemsAfterMerge.Columns.Add("CotrolblockName");
                // The eight StructureNextLev columns are typed Int32 with default 0, while all
                // other columns in these tables are untyped strings.
                DataItemsAfterMerge.Columns.Add("StructureNextLev0", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev1", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev2", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev3", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev4", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev5", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev6", typeof(System.Int32)).DefaultValue = 0;
                DataItemsAfterMerge.Columns.Add("StructureNextLev7", typeof(System.Int32)).DefaultValue = 0;

                // Both XML files are loaded before any row is processed. A missing or malformed
                // file throws here, and the outer catch returns null.
                XmlDocument xmlLatest = new XmlDocument();
                xmlLatest.Load(FileLatest);
                XmlDocument xmlOlder = new XmlDocument();
                xmlOlder.Load(FileOlder);
                string datasetNname = "";
                // Collects the names the user answered No for. Each row of the first dataset table
                // adds at most one name, so the array cannot overflow. Unused slots stay null and
                // never equal a dataset name.
                string[] strNotselected = new string[dtDataSet[0].Rows.Count];
                int iSetCnt = 0;
                // Sno is reset only here, so item numbering runs on across every dataset of one
                // merge. msgItemNo is reset again inside each item-adding call.
                Sno = 0;
                msgItemNo = 14;

                foreach (DataRow drDataset in dtDataSet[0].Rows)
                {                   
                    // Column 1 is the dataset name, column 2 the ApplicationID and column 0 the
                    // control block name, the same order as the first three columns of
                    // DataSetAfterMerge.
                    datasetNname = drDataset[1].ToString();
                    // bUseLatest picks between two policies. With it, a dataset is questioned only
                    // when its item lists differ between the files. Without it, any dataset
                    // present in both item tables is questioned, and Yes merges the items of both.
                    if (bUseLatest)
                    {
                        // CheckDataItems returns false when the item lists differ or when it
                        // fails, and either result leads to the prompt.
                        if (!CheckDataItems(dtDataItems[0], dtDataItems[1], datasetNname, drDataset[2].ToString(), drDataset[0].ToString()))
                        {
                            DialogResult drCheckData = MessageBox.Show("Dataset " + datasetNname + strLatestFile, frmParent.confirmMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (drCheckData == DialogResult.Cancel)
                            {
                                // Cancel abandons the whole merge, and the tables built so far are
                                // dropped.
                                return null;
                            }
                            else if (drCheckData == DialogResult.No)
                            {
                                // No drops the dataset from both files. Its name is recorded so
                                // the second loop skips it as well.
                                strNotselected[iSetCnt] = datasetNname;
                                ++iSetCnt;
                            }
                            else if (drCheckData == DialogResult.Yes)
                            {
                                // Yes keeps the first file's version: the dataset row, its items
                                // and its GN/GP entries all come from the first table pair and
                                // xmlLatest.
                                DataItemsAfterMerge = AddDataItems(dtDataItems[0], datasetNname, DataItemsAfterMerge);
                                DataSetAfterMerge = AddDataSet(dtDataSet[0], datasetNname, DataSetAfterMerge);
                                dtOutputtems = AddIpOpItems(dtOutputtems, xmlLatest, datasetNname, "GNSettings");

                                dtInputItems = AddIpOpItems(dtInputItems, xmlLatest, datasetNname, "GPSettings");
                            }
                        }
                        else
                        {
                            // The dataset is added from the first file without asking when its
                            // item lists match or when it is missing from either item table.
                            DataItemsAfterMerge = AddDataItems(dtDataItems[0], datasetNname, DataItemsAfterMerge);
                            DataSetAfterMerge = AddDataSet(dtDataSet[0], datasetNname, DataSetAfterMerge);
                            dtOutputtems = AddIpOpItems(dtOutputtems, xmlLatest, datasetNname, "GNSettings");

                            dtInputItems = AddIpOpItems(dtInputItems, xmlLatest, datasetNname, "GPSettings");
                        }
                    }
                    else
                    {
                        // Here only presence in both item tables matters. The item contents are
                        // not compared before asking.
                        if (CheckDataSetInBothFiles(dtDataItems[0], dtDataItems[1], datasetNname, drDataset[2].ToString(), drDataset[0].ToString()))
                        {
                            DialogResult drCheckData = MessageBox.Show("Dataset " + datasetNname + strBothFiles + ".", frmParent.confirmMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (drCheckData == DialogResult.Cancel)
                            {
                                return null;
                            }
                            else if (drCheckData == DialogResult.No)
                            {
                                strNotselected[iSetCnt] = datasetNname;
                                ++iSetCnt;
                            }
                            else if (drCheckData == DialogResult.Yes)
                            {
                                // Yes merges the items of both files, first file first, and drops
                                // repeated doName values. The dataset row and the GN/GP entries
                                // still come from the first file only.
                                DataItemsAfterMerge = AddDataItemsFromBothFiles(dtDataItems[0], dtDataItems[1], datasetNname, DataItemsAfterMerge);
                                DataSetAfterMerge = AddDataSet(dtDataSet[0], datasetNname, DataSetAfterMerge);
                                dtOutputtems = AddIpOpItems(dtOutputtems, xmlLatest, datasetNname, "GNSettings");

                                dtInputItems = AddIpOpItems(dtInputItems, xmlLatest, datasetNname, "GPSettings");
                            }
                        }
                        else
                        {
                            // The first file's copy is added without asking when the dataset is
                            // not in both item tables, including when the check itself failed.
                            DataItemsAfterMerge = AddDataItems(dtDataItems[0], datasetNname, DataItemsAfterMerge);
                            DataSetAfterMerge = AddDataSet(dtDataSet[0], datasetNname, DataSetAfterMerge);
                            dtOutputtems = AddIpOpItems(dtOutputtems, xmlLatest, datasetNname, "GNSettings");

                            dtInputItems = AddIpOpItems(dtInputItems, xmlLatest, datasetNname, "GPSettings");
                        }

                    }
                }
                // The second pass adds datasets not yet merged from the second table pair, taking
                // their GN/GP entries from xmlOlder.
                foreach (DataRow drDataset in dtDataSet[1].Rows)
                {
                    datasetNname = drDataset[1].ToString();
                    // A dataset counts as present only when its name, ApplicationID and control
                    // block name all match. The column name is bracketed because it contains a
                    // space. A value containing a single quote makes the filter expression
                    // invalid, and the outer catch then returns null.
                    DataRow[] drCheckExist = DataSetAfterMerge.Select("DatasetName = '" + datasetNname + "' and ApplicationID='" + drDataset[2].ToString() + "' and [Cotrolblock Name]='" + drDataset[0].ToString() + "'");
                    if (drCheckExist.Length <= 0)
                    {
                        bool IsNotselected = false;
                        if (bUseLatest)
                        {
                            // Datasets declined in the first pass are left out here as well.
                            foreach (string strName in strNotselected)
                            {
                                if (strName == datasetNname)
                                {
                                    IsNotselected = true;
                                    break;
                                }
                            }
                            if (!IsNotselected)
                            {
                                // With bUseLatest, a dataset not merged and not declined is taken
                                // from the second file. The helpers select by dataset name only.
                                DataSetAfterMerge = AddDataSet(dtDataSet[1], datasetNname, DataSetAfterMerge);
                                DataItemsAfterMerge = AddDataItems(dtDataItems[1], datasetNname, DataItemsAfterMerge);
                                dtOutputtems = AddIpOpItems(dtOutputtems, xmlOlder, datasetNname, "GNSettings");
                                dtInputItems = AddIpOpItems(dtInputItems, xmlOlder, datasetNname, "GPSettings");
                            }
                        }
                        else
                        {
                            foreach (string strName in strNotselected)
                            {
                                if (strName == datasetNname)
                                {
                                    IsNotselected = true;
                                    break;
                                }
                            }
                            // Without bUseLatest, datasets present in both item tables are skipped
                            // here, because the first pass already prompted for them.
                            if (!IsNotselected && !CheckDataSetInBothFiles(dtDataItems[0], dtDataItems[1], datasetNname, drDataset[2].ToString(), drDataset[0].ToString()))
                            {
                                DataItemsAfterMerge = AddDataItems(dtDataItems[1], datasetNname, DataItemsAfterMerge);
                                DataSetAfterMerge = AddDataSet(dtDataSet[1], datasetNname, DataSetAfterMerge);
                                dtOutputtems = AddIpOpItems(dtOutputtems, xmlOlder, datasetNname, "GNSettings");

                                dtInputItems = AddIpOpItems(dtInputItems, xmlOlder, datasetNname, "GPSettings");
                            }
                        }
                    }
                }               
                // The order of this array is what callers index into: datasets, items, outputs
                // (GNSettings), inputs (GPSettings).
                dtDataSetAndItems[0] = DataSetAfterMerge;
                dtDataSetAndItems[1] = DataItemsAfterMerge;
                dtDataSetAndItems[2] = dtOutputtems;
                dtDataSetAndItems[3] = dtInputItems;
                return dtDataSetAndItems;
            }
            catch
            {
                // Unlike the helpers, this catch returns null without logging.
                return null;
            }
        }

        /// <summary>
        /// Appends every item row of one dataset to the merge table and renumbers each row. It
        /// returns the same table it was given, or null if any step throws.
        /// </summary>
        private DataTable AddDataItems(DataTable dtDataItem, string DataSet, DataTable DataItemAfetrMerge)
        {
            try
            {
                DataRow[] dtRowDataItem;
                // msgItemNo restarts at 14 for each dataset while Sno keeps counting. For example,
                // dataset A with three items gets DataItemName 1, 2, 3, SlNo 0, 1, 2 and MsgItemNo
                // 14, 16, 18. A following dataset B then starts at DataItemName 4, SlNo 3,
                // MsgItemNo 14.
                msgItemNo = 14;
                // Filters on dataset name only, so rows of every ApplicationID and control block
                // that share the name are copied.
                dtRowDataItem = dtDataItem.Select("DatasetName = '" + DataSet + "'");
                foreach (DataRow drDataItem in dtRowDataItem)
                {
                    // Source column 1 is replaced by Sno+1, and columns 2–11 are copied in place.
                    // Sno then fills SlNo and msgItemNo fills MsgItemNo. The remaining columns are
                    // read by name, so a source without one of those names throws and the method
                    // returns null.
                    DataItemAfetrMerge.Rows.Add(drDataItem[0].ToString(), Convert.ToString(Sno + 1), drDataItem[2].ToString(), drDataItem[3].ToString(), drDataItem[4].ToString(), drDataItem[5].ToString(), drDataItem[6].ToString(), drDataItem[7].ToString(), drDataItem[8].ToString(), drDataItem[9].ToString(), drDataItem[10].ToString(), drDataItem[11].ToString(), Sno.ToString(), msgItemNo.ToString(), drDataItem["ApplicationID"].ToString(), drDataItem["doName"].ToString(), drDataItem["SCLDetail"].ToString(), drDataItem["CotrolblockName"].ToString(),
                     drDataItem["StructureNextLev0"].ToString(), drDataItem["StructureNextLev1"].ToString(), drDataItem["StructureNextLev2"].ToString(), drDataItem["StructureNextLev3"].ToString(),
                    drDataItem["StructureNextLev4"].ToString(), drDataItem["StructureNextLev5"].ToString(), drDataItem["StructureNextLev6"].ToString(), drDataItem["StructureNextLev7"].ToString()
                    );
                    Sno = Sno + 1;
                    // Each item takes two MsgItemNo steps.
                    msgItemNo = msgItemNo + 2;
                }                
                return DataItemAfetrMerge;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Takes the union of one dataset's item rows from both tables, first table first. A row
        /// whose dataset name and doName already exist in the merge table is skipped. Skipped rows
        /// do not advance Sno or msgItemNo, so numbering stays contiguous.
        /// </summary>
        private DataTable AddDataItemsFromBothFiles(DataTable dtDataItemFirst, DataTable dtDataItemSecond, string DataSet, DataTable DataItemAfetrMerge)
        {
            try
            {
                DataRow[] dtRowDataItemFirst, dtRowDataItemSecond;
                msgItemNo = 14;
                dtRowDataItemFirst = dtDataItemFirst.Select("DatasetName = '" + DataSet + "'");
                dtRowDataItemSecond = dtDataItemSecond.Select("DatasetName = '" + DataSet + "'");
                foreach (DataRow drDataItem in dtRowDataItemFirst)
                {
                    // Source column 15 is matched against merge-table column 15 (doName). Each
                    // added row is visible to the next check, so a repeat inside the first table
                    // is dropped too.
                    if (!CheckMultipleDataItems(DataItemAfetrMerge, drDataItem[0].ToString(), drDataItem[15].ToString()))
                    {
                        // The StructureNextLev columns are copied by name, as in AddDataItems.
                        DataItemAfetrMerge.Rows.Add(drDataItem[0].ToString(), Convert.ToString(Sno + 1), drDataItem[2].ToString(), drDataItem[3].ToString(), drDataItem[4].ToString(), drDataItem[5].ToString(), drDataItem[6].ToString(), drDataItem[7].ToString(), drDataItem[8].ToString(), drDataItem[9].ToString(), drDataItem[10].ToString(), drDataItem[11].ToString(), Sno.ToString(), msgItemNo.ToString(), drDataItem["ApplicationID"].ToString(), drDataItem["doName"].ToString(), drDataItem["SCLDetail"].ToString(), drDataItem["CotrolblockName"].ToString(),
                            drDataItem["StructureNextLev0"].ToString(), drDataItem["StructureNextLev1"].ToString(), drDataItem["StructureNextLev2"].ToString(), drDataItem["StructureNextLev3"].ToString(),
                            drDataItem["StructureNextLev4"].ToString(), drDataItem["StructureNextLev5"].ToString(), drDataItem["StructureNextLev6"].ToString(), drDataItem["StructureNextLev7"].ToString());
                        Sno = Sno + 1;
                        msgItemNo = msgItemNo + 2;
                    }
                }
                // Rows from the second table only add doName values that the first table lacked.
                foreach (DataRow drDataItem in dtRowDataItemSecond)
                {
                     if (!CheckMultipleDataItems(DataItemAfetrMerge, drDataItem[0].ToString(), drDataItem[15].ToString()))
                    {
                        DataItemAfetrMerge.Rows.Add(drDataItem[0].ToString(), Convert.ToString(Sno + 1), drDataItem[2].ToString(), drDataItem[3].ToString(), drDataItem[4].ToString(), drDataItem[5].ToString(), drDataItem[6].ToString(), drDataItem[7].ToString(), drDataItem[8].ToString(), drDataItem[9].ToString(), drDataItem[10].ToString(), drDataItem[11].ToString(), Sno.ToString(), msgItemNo.ToString(), drDataItem["ApplicationID"].ToString(), drDataItem["doName"].ToString(), drDataItem["SCLDetail"].ToString(), drDataItem["CotrolblockName"].ToString(),
                            drDataItem["StructureNextLev0"].ToString(), drDataItem["StructureNextLev1"].ToString(), drDataItem["StructureNextLev2"].ToString(), drDataItem["StructureNextLev3"].ToString(),
                            drDataItem["StructureNextLev4"].ToString(), drDataItem["StructureNextLev5"].ToString(), drDataItem["StructureNextLev6"].ToString(), drDataItem["StructureNextLev7"].ToString());
                        Sno = Sno + 1;
                        msgItemNo = msgItemNo + 2;
                    }
                }
                return DataItemAfetrMerge;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Scans the whole merge table row by row and returns true at the first row whose column 0
        /// equals DataSet and column 15 equals DataItem. The cost grows with the merged size on
        /// every call. An error returns false, so the caller adds the row.
        /// </summary>
        private bool CheckMultipleDataItems(DataTable dtDataItems, string DataSet, string DataItem)
        {
            try
            {
                for (int i = 0; i < dtDataItems.Rows.Count; i++)
                {
                    if (dtDataItems.Rows[i][0].ToString() == DataSet && dtDataItems.Rows[i][15].ToString() == DataItem)
                    {
                        return true;
                    }

                }

                return false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return false;
            }
        }



        /// <summary>
        /// Copies every dataset row with the given name, passing positions 0–24 to match the 25
        /// merge columns. A source row with fewer columns throws, and the method returns null.
        /// </summary>
        private DataTable AddDataSet(DataTable dtDataSet, string DataSet, DataTable DataSetAfetrMerge)
        {
            try
            {
                DataRow[] dtRowDataSet;
                // Filters on name only, so rows with the same name but another ApplicationID or
                // control block are copied as well.
                dtRowDataSet = dtDataSet.Select("DatasetName = '" + DataSet + "'");
                foreach (DataRow drDataSet in dtRowDataSet)
                {
                    DataSetAfetrMerge.Rows.Add(
                        drDataSet[0].ToString(),
                        drDataSet[1].ToString(),
                        drDataSet[2].ToString(),
                        drDataSet[3].ToString(),
                        drDataSet[4].ToString(),
                        drDataSet[5].ToString(),
                        drDataSet[6].ToString(),
                        drDataSet[7].ToString(),
                        drDataSet[8].ToString(),
                        drDataSet[9].ToString(),
                        drDataSet[10].ToString(),
                        drDataSet[11].ToString(),
                        drDataSet[12].ToString(),
                        drDataSet[13].ToString(),
                        drDataSet[14].ToString(),
                        drDataSet[15].ToString(),
                        drDataSet[16].ToString(),
                        drDataSet[17].ToString(),
                        drDataSet[18].ToString(),
                        drDataSet[19].ToString(),
                        drDataSet[20].ToString(),
                        drDataSet[21].ToString(),
                        drDataSet[22].ToString(),
                        drDataSet[23].ToString(),
                        drDataSet[24].ToString());
                }
                return DataSetAfetrMerge;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns true when nothing conflicts between the two files' item rows for one dataset,
        /// ApplicationID and control block. It returns false when they differ.
        /// </summary>
        private bool CheckDataItems(DataTable DataItemFirst, DataTable DataItemSecond, string DataSetName,string ApplicationID,string CotrolblockName)
        {
            try
            {
                DataRow[] dtRowsFirst = DataItemFirst.Select("DatasetName = '" + DataSetName + "' and ApplicationID='" + ApplicationID + "' and CotrolblockName='" + CotrolblockName + "'");
                DataRow[] dtRowsSecond = DataItemSecond.Select("DatasetName = '" + DataSetName + "' and ApplicationID='" + ApplicationID + "' and CotrolblockName='" + CotrolblockName + "'");
                // If either file lacks the rows there is nothing to compare, so the first file's
                // copy is used without a prompt.
                if (dtRowsFirst.Length == 0 || dtRowsSecond.Length == 0)
                    return true;

                // A different item count is a conflict.
                if (dtRowsFirst.Length != dtRowsSecond.Length)
                {
                    return false;
                }
                else
                {
                    // Items are compared pairwise on column 15 in the order Select returns them,
                    // so order counts. For example, first [a, b] against second [b, a] returns
                    // false.
                    for (int iCount = 0; iCount < dtRowsFirst.Length; iCount++)
                    {
                        if (dtRowsFirst[iCount][15].ToString() != dtRowsSecond[iCount][15].ToString())
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                // A failure counts as a conflict, so MergeDataTable asks the user.
                return false;
            }
        }

        /// <summary>
        /// True only when both item tables hold at least one row for the dataset, ApplicationID and
        /// control block; contents are not compared. A failure returns false, so the dataset is
        /// treated as present in one file only.
        /// </summary>
        private bool CheckDataSetInBothFiles(DataTable DataItemFirst, DataTable DataItemSecond, string DataSetName, string ApplicationID, string CotrolblockName)
        {
            try
            {
                DataRow[] dtRowsFirst = DataItemFirst.Select("DatasetName = '" + DataSetName + "'  and ApplicationID='"+ApplicationID+"' and CotrolblockName='"+CotrolblockName+"'");
                DataRow[] dtRowsSecond = DataItemSecond.Select("DatasetName = '" + DataSetName + "'  and ApplicationID='" + ApplicationID + "' and CotrolblockName='" + CotrolblockName + "'");
                if (dtRowsFirst.Length > 0 && dtRowsSecond.Length > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Appends one row per Items element whose DATASETNAME equals the dataset, searching
        /// Private sections of the requested type under every IED. It returns the same table, or
        /// null on error.
        /// </summary>
        private DataTable AddIpOpItems(DataTable dtResult, XmlDocument xmlDoc, string DataSet,string type)
        {
            try
            {
                XmlNodeList xmlGSInfo;
                // Any type other than "GNSettings" selects the GPSettings sections.
                if (type == "GNSettings")
                {
                    xmlGSInfo = xmlDoc.SelectNodes("/SCL/IED/Private[@type='GNSettings']/Items[@DATASETNAME='" + DataSet + "']");
                }
                else
                    xmlGSInfo = xmlDoc.SelectNodes("/SCL/IED/Private[@type='GPSettings']/Items[@DATASETNAME='" + DataSet + "']");

                foreach (XmlNode xNode in xmlGSInfo)
                {
                    // Attributes 0–5 go by position into Position through Label, DefaultValue gets
                    // "" and SlNo is left empty. The attribute order in the XML therefore decides
                    // each column. A node with fewer than six attributes makes the indexer fail,
                    // and the method returns null.
                    dtResult.Rows.Add(xNode.Attributes[0].Value, xNode.Attributes[1].Value, xNode.Attributes[2].Value, xNode.Attributes[3].Value, xNode.Attributes[4].Value, xNode.Attributes[5].Value, "");
                }
                return dtResult;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Passes null sender and args, so the open-file handler cannot rely on either.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            btnFileBrowseOpenFile_Click(null, null);
        }
        /// <summary>
        /// Sets the dirInf, srchOption and Pattern fields that SearchFiles reads, clears the list,
        /// then searches on the calling thread.
        /// </summary>
        public void ListFiles()
        {
            try
            {
                // A blank path only shows a warning; the list is not cleared.
                if (txtBrowse.Text.Trim() == "")
                {
                    MessageBox.Show(strSelectPath + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The path is handed to the settings under DefaultPath before anything checks that
                // it exists. A bad path shows up only as GetFiles failing in SearchFiles.
                m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, txtBrowse.Text);
                dirInf  = new DirectoryInfo(txtBrowse.Text);
                
                if (chkLookInSubFold.Checked)
                {
                    srchOption  = SearchOption.AllDirectories;
                }
                else
                {
                    srchOption = SearchOption.TopDirectoryOnly;
                }

                // Pattern is "*.*" unless the pattern box is checked and its text is not blank.
                // The text is used untrimmed.
                if (chbSrchPtrn.Checked)
                {
                    if (txtSearchPattern.Text.Trim() == "")
                    {
                        Pattern = "*.*";
                    }
                    else
                    {
                        Pattern = txtSearchPattern.Text;
                    }
                }
                else
                {
                    Pattern = "*.*";
                }
                
                lstFiles.Items.Clear();

                SearchFiles();
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-ListFiles", exp);
            }
        }

        /// <summary>
        /// Lists the matching files of dirInf, then, for AllDirectories, calls itself once per
        /// subfolder after pointing dirInf at it. It stops as soon as bStatusWindowClosed is true.
        /// </summary>
        private void SearchFiles()
        {
            try
            {
                if (bStatusWindowClosed)
                {
                    return;
                }
                FileInfo[] fileInfo = null;
                try
                {
                    // GetFiles without a SearchOption reads only this one directory; depth comes
                    // from the recursion. Any failure is swallowed and leaves fileInfo null.
                    fileInfo = dirInf.GetFiles(Pattern);
                }
                catch
                {
                }
                int iCount = 0;

                // An unreadable directory also skips its subdirectories, because the method
                // returns before the recursion.
                if (fileInfo == null)
                {
                    return;
                }

                ListViewItem fileItem = null;
                foreach (FileInfo fleInfo in fileInfo)
                {
                    // Counts every file the pattern returns, matched or not, for the DoEvents
                    // cadence below.
                    iCount = iCount + 1;
                    // The extension is lower-cased, so ".CID" matches too. .gcx and .gcx2 share
                    // ckbTestConf, and .gsx and .gsx2 share ckbSubMsgs. This filter applies on top
                    // of the GetFiles pattern.
                    if (fleInfo.Extension.ToLower() == ".cid" && ckbCID.Checked ||
                        fleInfo.Extension.ToLower() == ".gcx" && ckbTestConf.Checked ||
                        fleInfo.Extension.ToLower() == ".gsx" && ckbSubMsgs.Checked ||
                        fleInfo.Extension.ToLower() == ".icd" && ckbICD.Checked ||
                        fleInfo.Extension.ToLower() == ".scd" && ckbscd.Checked ||
                        fleInfo.Extension.ToLower() == ".gcx2" && ckbTestConf.Checked ||
                        fleInfo.Extension.ToLower() == ".gsx2" && ckbSubMsgs.Checked ||
                        fleInfo.Extension.ToLower() == ".iid" && ckbiid.Checked ||
                        fleInfo.Extension.ToLower() == ".sed" && ckbsed.Checked)
                    {
                        
                            long lFileSize = 0;
                            // Size is Length/1000 in whole units, but any file under 1024 bytes
                            // shows 1 KB. For example, 0 → 1, 900 → 1, 1500 → 1 and 5300 → 5. The
                            // zero test is overridden by the next check for empty files.
                            if (fleInfo.Length != 0)
                            {
                                lFileSize = fleInfo.Length / 1000;
                            }
                                         if (fleInfo.Length < 1024)
                                         {
                                             lFileSize = 1;
                                         }
                                         fileItem = lstFiles.Items.Add(fleInfo.Name);

                                         fileItem.SubItems.Add(lFileSize.ToString() + " KB");
                                         // The type column holds the extension without its dot,
                                         // upper-cased. AddorRemoveItems reads this column to
                                         // remove entries by type.
                                         fileItem.SubItems.Add(fleInfo.Extension.Substring(1).ToUpper());
                                         fileItem.SubItems.Add(fleInfo.DirectoryName);
                                         fileItem.SubItems.Add(fleInfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
                                         // Tag keeps the full path, since the Name column cannot
                                         // tell apart same-named files from different folders.
                                         fileItem.Tag = fleInfo.FullName;
                        
                    }

                    // Every 50 files, pending window messages are processed so the form stays
                    // responsive during a long listing.
                    if ((iCount % 50) == 0)
                    {
                        Application.DoEvents();
                    }
                    if (bStatusWindowClosed)
                    {
                        return;
                    }
                }
                // Each subfolder is searched by a recursive call that applies the same filters.
                if (srchOption == SearchOption.AllDirectories)
                {
                    DirectoryInfo[] dirInfo = null;
                    try
                    {
                        dirInfo = dirInf.GetDirectories();
                    }
                    catch
                    {
                    }
                    // If GetDirectories failed, dirInfo is still null and this loop throws. The
                    // outer catch logs that, and the recursion at this level ends.
                    foreach (DirectoryInfo drdirInfo in dirInfo)
                    {
                        if (bStatusWindowClosed)
                        {
                            return;
                        }

                        // The loop runs over the local array, so overwriting the dirInf field does
                        // not disturb it. Afterwards dirInf is left on the last folder visited,
                        // which is why ListFiles sets it again before each search.
                        dirInf = drdirInfo;
                        SearchFiles();
                    }
                }
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Search files:", exp.Message, Obsaro.AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Writes "1" or "0" to LookInSubFold.txt, replacing the previous content, then reruns the
        /// status-window search. If writing fails, the empty catch also skips the reload.
        /// </summary>
        private void chkLookInSubFold_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                using (StreamWriter wText = new StreamWriter(GStaticVars.AppDataPath + "\\LookInSubFold.txt"))
                {
                    if (chkLookInSubFold.Checked)
                    {
                        wText.Write("1");
                    }
                    else
                    {
                        wText.Write("0");
                    }
                    wText.Flush();
                    wText.Close();
                }
                loadSubFolderFiles();
            }
            catch
            {
            }
        }

       
        /// <summary>
        /// Searches through a modal frmStatus instead of SearchFiles. It passes the current options
        /// and file-type flags to that form and collects the results through the AddNewRow event.
        /// </summary>
        private void loadSubFolderFiles()
        {
            try
            {
                // The shared flag is cleared before each status-window search and set again only
                // when the dialog returns OK.
                bStatusWindowClosed = false;
                 frmStatus statusForm = new frmStatus(this);
                m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, txtBrowse.Text);
                // Uses the same path, depth and pattern rules as ListFiles, but writes them to the
                // status form instead of this form's fields.
                statusForm.dirInf = new DirectoryInfo(txtBrowse.Text);


                if (chkLookInSubFold.Checked)
                {
                    statusForm.oSrchOp = SearchOption.AllDirectories;
                }
                else
                {
                    statusForm.oSrchOp = SearchOption.TopDirectoryOnly;
                }

                if (chbSrchPtrn.Checked)
                {
                    if (txtSearchPattern.Text.Trim() == "")
                    {
                        statusForm.Pattern = "*.*";
                    }
                    else
                    {
                        statusForm.Pattern = txtSearchPattern.Text;
                    }
                }
                else
                {
                    statusForm.Pattern = "*.*";
                }
                // Each call creates a new frmStatus and attaches fr_AddNewRow to it.
                statusForm.AddNewRow += new  frmStatus.AddRow(fr_AddNewRow);
                // gsx and gsx2 both follow ckbSubMsgs, and gcx and gcx2 follow ckbTestConf, the
                // same pairing SearchFiles uses.
                statusForm.bGSXFile = ckbSubMsgs.Checked;
                statusForm.bGSX2File = ckbSubMsgs.Checked;
                statusForm.bGCXFile = ckbTestConf.Checked;
                statusForm.bGCX2File = ckbTestConf.Checked;
                statusForm.bSCDFile = ckbscd.Checked;
                statusForm.bICDFile = ckbICD.Checked;
                statusForm.bCIDFile = ckbCID.Checked;
                statusForm.bExt = chbSrchPtrn.Checked;
                statusForm.bSEDFile = ckbsed.Checked;
                statusForm.bIIDFile = ckbiid.Checked;
                statusForm.bDPJTFile = chkdpjt.Checked;

                // The list is cleared before the dialog, so it ends up holding only the rows added
                // through fr_AddNewRow.
                lstFiles.Items.Clear();
              


                // ShowDialog blocks until the status form closes. Only an OK result sets the flag
                // and disposes the form.
                if (statusForm.ShowDialog() == DialogResult.OK)
                {
                    bStatusWindowClosed = true;
                    statusForm.Dispose();
                }
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-chkLookInSubFold_CheckedChanged", exp);
            }
        }

        /// <summary>
        /// Adds one found file to the list with the same columns and size rule as SearchFiles. For
        /// example, 1500 bytes shows as 1 KB and 5300 bytes as 5 KB.
        /// </summary>
        private void fr_AddNewRow(FileInfo filinf)
        {
            try
            {
                long lFileSize = 0;
                if (filinf.Length != 0)
                {
                    lFileSize = filinf.Length / 1000;
                }
                if (filinf.Length < 1024)
                {
                    lFileSize = 1;
                }
                // Invoke runs the list update on the UI thread and waits for it, so the handler
                // works when AddNewRow is raised from another thread. A file with no extension
                // makes Substring(1) throw; that exception returns through Invoke and is logged
                // below.
                this.Invoke((MethodInvoker)delegate
                {
                    ListViewItem lviFile = lstFiles.Items.Add(filinf.Name);
                    lviFile.SubItems.Add(lFileSize.ToString() + " KB");
                    lviFile.SubItems.Add(filinf.Extension.Substring(1).ToUpper());
                    lviFile.SubItems.Add(filinf.DirectoryName);
                    lviFile.SubItems.Add(filinf.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
                    lviFile.Tag = filinf.FullName;

                }
                );
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-fr_AddNewRow", exp);
            }
        }

        /// <summary>
        /// Refreshes the folder tree first, then reruns the status-window search.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                FillFilesAndFolders();
                loadSubFolderFiles();
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Adds or removes the gsx/gsx2 rows, then reruns the search, which clears and rebuilds the
        /// list. chbSrchPtrn is unchecked only after that reload, so the reload still applies the
        /// pattern if the box was on.
        /// </summary>
        private void ckbSubMsgs_CheckedChanged(object sender, EventArgs e)
        {
            AddorRemoveItems(ckbSubMsgs, "gsx", "gsx2");
            loadSubFolderFiles();
            chbSrchPtrn.Checked = false;
        }

        /// <summary>
        /// When the box is checked, calls FillListView with the first extension and the second one
        /// or null; any further extensions are not passed. When unchecked, removes every row whose
        /// type column matches one of the extensions, ignoring case.
        /// </summary>
        private void AddorRemoveItems(CheckBox ckBox, params string[] Items)
        {
            try
            {
                if (ckBox.Checked)
                {
                    FillListView(txtBrowse.Text, chkLookInSubFold.Checked ? 1 : 0, txtSearchPattern.Text, Items[0], (Items.Length < 2) ? null : Items[1]);
                }
                else
                {
                    // After a removal, i and iCount step back so the row that slid into slot i is
                    // checked next. For example, [GSX, GSX2, CID] with gsx and gsx2: remove at 0 →
                    // [GSX2, CID], i returns to 0, remove again → [CID], and CID stays.
                    int iCount = lstFiles.Items.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        foreach (string sExt in Items)
                        {
                            if (lstFiles.Items[i].SubItems[2].Text.ToLower() == sExt)
                            {
                                lstFiles.Items.RemoveAt(i);
                                iCount = iCount - 1;
                                i = i - 1;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddorRemoveItems", exp);
            }
        }

        /// <summary>
        /// This handler does not rerun loadSubFolderFiles, so only AddorRemoveItems changes the
        /// list.
        /// </summary>
        private void ckbTestConf_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(ckbTestConf, "gcx", "gcx2");
                chbSrchPtrn.Checked = false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Same sequence as ckbSubMsgs for "cid": edit the list, reload through the status window,
        /// then uncheck the pattern box.
        /// </summary>
        private void ckbCID_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(ckbCID, "cid");
                loadSubFolderFiles();
                chbSrchPtrn.Checked = false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Same sequence for "icd".
        /// </summary>
        private void ckbICD_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(ckbICD, "icd");
                loadSubFolderFiles();
                chbSrchPtrn.Checked = false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Same sequence for "scd".
        /// </summary>
        private void ckbscd_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddorRemoveItems(ckbscd, "scd");
                loadSubFolderFiles();
                chbSrchPtrn.Checked = false;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Tests the currently selected node, not e.Node, and compares its text exactly with
        /// "DeskTop".
        /// </summary>
        private void trvFolderExp_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (trvFolderExp.SelectedNode != null)
                {
                    if (trvFolderExp.SelectedNode.Text == "DeskTop")
                    {
                        trvFolderExp.RefreshDisplay();
                    }
                }
            }
            catch (Exception exp)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-trvFolderExp_BeforeExpand", exp);
            }
        }

        /// <summary>
        /// Shows a wait cursor while the clicked node's subfolders load; the finally block restores
        /// it even when loading throws.
        /// </summary>
        private void trvFolderExp_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                trvFolderExp.FillSubFolder(e.Node);
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only Enter starts a reload; the pattern text is read again when the search runs.
        /// </summary>
        private void txtSearchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                loadSubFolderFiles();
            }
        }
    }
}
