/*
 * Merges the dataset, data-item, input and output tables of two loaded configuration files into
 * one four-table result, and asks the user how to resolve datasets that clash. It also drives the
 * form's file list: it finds files by folder, pattern and extension checkboxes, loads a
 * double-clicked file and sorts columns. MergeDataTable needs FileLatest and FileOlder set, walks
 * the first dataset list and then the second, and calls the Add helpers, which share the Sno and
 * msgItemNo counters it resets. Listing runs either through ListFiles and the recursive
 * SearchFiles, which share dirInf, srchOption and Pattern, or through a frmStatus dialog whose
 * AddNewRow event feeds fr_AddNewRow. SearchFiles stops early once bStatusWindowClosed is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using Ionic.Zip;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
	public partial class frmFileBrowse : Form
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted literal of a
		/// DataTable.Select filter, e.g. A'B becomes A''B; null becomes an empty string, so the
		/// filter then matches only empty values.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/*Merge the two data set*/
		private DataTable[] MergeDataTable(DataTable[] dtDataSet, DataTable[] dtDataItems)
		{
			try
			{
				// Result layout: [0] merged datasets, [1] merged data items, [2] GNSettings items,
				// [3] GPSettings items; null is returned instead when the user cancels or anything
				// here throws.
				DataTable[] dtDataSetDataItemProtectionAfertMerge = new DataTable[4];
				// AddDataSet fills these 25 columns by position from source columns 0 to 24, so
				// the source dataset tables must hold the same columns in the same order. Since it
				// always passes all 25 values, the defaults below apply only to rows added some
				// other way.
				DataTable DtSetMerged = new DataTable();
				DtSetMerged.Columns.Add("Cotrolblock Name");
				DtSetMerged.Columns.Add("DatasetName");
				DtSetMerged.Columns.Add("ApplicationID");
				DtSetMerged.Columns.Add("TimeStamp");
				DtSetMerged.Columns.Add("State Change No");
				DtSetMerged.Columns.Add("SeqNo");
				DtSetMerged.Columns.Add("Simulate Bit");
				DtSetMerged.Columns.Add("Config Rev");
				DtSetMerged.Columns.Add("Need Comm");
				DtSetMerged.Columns.Add("Dest MAC addr");
				DtSetMerged.Columns.Add("GOOSE AppID");
				DtSetMerged.Columns.Add("NoOfDataItems");
				DtSetMerged.Columns.Add("MSgType");
				DtSetMerged.Columns.Add("IsNew");
				DtSetMerged.Columns.Add("ShowLiveData");
				DtSetMerged.Columns.Add("VLANID");
				DtSetMerged.Columns.Add("VLANProirity");
				DtSetMerged.Columns.Add("GUID");
				DtSetMerged.Columns.Add("DtSet");
				DtSetMerged.Columns.Add("IEDName");
				DtSetMerged.Columns.Add("LDeviceName");
				DtSetMerged.Columns.Add("PhaseID");
				DtSetMerged.Columns.Add("MinTime").DefaultValue = "0";
				DtSetMerged.Columns.Add("MaxTime").DefaultValue = "0";
				DtSetMerged.Columns.Add("MultiPler").DefaultValue = "2";

				// The item Add helpers fill these 26 columns by position: source column 0, the
				// counter Sno+1, source columns 2 to 11, Sno, msgItemNo, then named source
				// columns. CheckMultipleDataItems reads position 15, which is doName here.
				DataTable DtItemMerged = new DataTable();
				DtItemMerged.Columns.Add("DatasetName");
				DtItemMerged.Columns.Add("DataItemName");
				DtItemMerged.Columns.Add("DataType");
				DtItemMerged.Columns.Add("Value");
				DtItemMerged.Columns.Add("IsNew");
				DtItemMerged.Columns.Add("ShowLiveData");
				DtItemMerged.Columns.Add("DefualtLabel");
				DtItemMerged.Columns.Add("DefualtValue");
				DtItemMerged.Columns.Add("SetInput");
				DtItemMerged.Columns.Add("SetOutput");
				DtItemMerged.Columns.Add("AssignedOutputCnt");
				DtItemMerged.Columns.Add("AssignedInputCnt");
				DtItemMerged.Columns.Add("SlNo");
				DtItemMerged.Columns.Add("MsgItemNo");
				DtItemMerged.Columns.Add("ApplicationID");
				DtItemMerged.Columns.Add("doName");
				DtItemMerged.Columns.Add("SCLDetail");
				DtItemMerged.Columns.Add("CotrolblockName");

				// Typed Int32 columns: the string passed in by the Add helpers is converted on
				// insert, so a source value that can't convert makes Rows.Add throw and that
				// helper return null.
				DtItemMerged.Columns.Add("StructureNextLev0", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev1", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev2", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev3", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev4", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev5", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev6", Type.GetType("System.Int32")).DefaultValue = 0;
				DtItemMerged.Columns.Add("StructureNextLev7", Type.GetType("System.Int32")).DefaultValue = 0;

				// AddIpOpItems supplies seven values, so SlNo is left DBNull; the output table
				// below has the same shape.
				DataTable dtIPItemsMerged = new DataTable();
				dtIPItemsMerged.Columns.Add("Position");
				dtIPItemsMerged.Columns.Add("DataSetName");
				dtIPItemsMerged.Columns.Add("doName");
				dtIPItemsMerged.Columns.Add("daName");
				dtIPItemsMerged.Columns.Add("Exp");
				dtIPItemsMerged.Columns.Add("Label");
				dtIPItemsMerged.Columns.Add("DefaultValue");
				dtIPItemsMerged.Columns.Add("SlNo");

				DataTable dtOPItemsMerged = new DataTable();
				dtOPItemsMerged.Columns.Add("Position");
				dtOPItemsMerged.Columns.Add("DataSetName");
				dtOPItemsMerged.Columns.Add("doName");
				dtOPItemsMerged.Columns.Add("daName");
				dtOPItemsMerged.Columns.Add("Exp");
				dtOPItemsMerged.Columns.Add("Label");
				dtOPItemsMerged.Columns.Add("DefaultValue");
				dtOPItemsMerged.Columns.Add("SlNo");

				// A null resolver keeps the loader from fetching external DTDs or entities. Both
				// files are loaded before any merging, so a missing or malformed file ends the
				// merge with null.
				System.Xml.XmlDocument xmlDocLatest = new System.Xml.XmlDocument();
				xmlDocLatest.XmlResolver = null;
				xmlDocLatest.Load(FileLatest);
				System.Xml.XmlDocument xmlDocOlder = new System.Xml.XmlDocument();
				xmlDocOlder.XmlResolver = null;
				xmlDocOlder.Load(FileOlder);

				string strDS = "";

				// Names of datasets the user declined are collected here; only the first n slots
				// are filled and the rest stay null, which never equals a dataset name.
				string[] strArrayDatasetNames=new string[dtDataSet[0].Rows.Count];
				int n=0;

				// Sno runs across the whole merge while msgItemNo is reset per dataset by the Add
				// helpers. Example: a first dataset with three items gets SlNo 0, 1, 2 and
				// MsgItemNo 14, 16, 18; the next dataset starts at SlNo 3 and MsgItemNo 14 again.
				Sno = 0;
				msgItemNo = 14; /*For backward compatabiliy*/

				// First pass over the first list; each row's columns 0, 1 and 2 are the control
				// block name, dataset name and application ID, the key the check helpers match on.
				foreach (DataRow dtRow in dtDataSet[0].Rows)
				{
					strDS = dtRow[1].ToString();
					// In this mode a prompt appears only when CheckDataItems finds that the two
					// files' items for the key differ. Yes takes the first list's items and row,
					// No records the name, and Cancel aborts the whole merge with null.
					if (bUseLatest)
					{
						if (!CheckDataItems(dtDataItems[0], dtDataItems[1], strDS,dtRow[2].ToString(),dtRow[0].ToString()))
						{
							DialogResult result = MessageBox.Show("Dataset " + strDS + strLatestFile, frmParent.confirmMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							if (result == DialogResult.Cancel)
							{
								return null;
							}
							else if (result == DialogResult.No)
							{
								// The second pass looks names up here, so a declined dataset is
								// left out of the result altogether rather than taken from the
								// second list.
								strArrayDatasetNames[n]=strDS;
								n++;
							}
							else if (result == DialogResult.Yes)
							{
								// Items and dataset rows are selected by dataset name alone, not
								// by application ID or control block, while settings come from the
								// latest XML document.
								DtItemMerged = AddDataItems(dtDataItems[0], strDS, DtItemMerged);
								DtSetMerged = AddDataSet(dtDataSet[0], strDS, DtSetMerged);
								dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocLatest, strDS, "GNSettings");
								dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocLatest, strDS, "GPSettings");
							}
						}
						else
						{
							DtItemMerged = AddDataItems(dtDataItems[0], strDS, DtItemMerged);
							DtSetMerged = AddDataSet(dtDataSet[0], strDS, DtSetMerged);
							dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocLatest, strDS, "GNSettings");
							dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocLatest, strDS, "GPSettings");
						}
					}
					else
					{
						// In this mode the prompt appears whenever both files hold items for the
						// key; Yes merges both item lists, first file first, skipping items whose
						// dataset name and column-15 value are already present.
						if (CheckDataSetInBothFiles(dtDataItems[0], dtDataItems[1], strDS,dtRow[2].ToString(),dtRow[0].ToString()))
						{
							DialogResult result = MessageBox.Show("Dataset " + strDS + strBothFiles+".", frmParent.confirmMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							if (result == DialogResult.Cancel)
							{
								return null;
							}
							else if (result == DialogResult.No)
							{
								strArrayDatasetNames[n]=strDS;
								n++;
							}
							else if (result == DialogResult.Yes)
							{
								DtItemMerged = AddDataItemsFromBothFiles(dtDataItems[0],dtDataItems[1], strDS, DtItemMerged);
								DtSetMerged = AddDataSet(dtDataSet[0], strDS, DtSetMerged);
								dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocLatest, strDS, "GNSettings");
								dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocLatest, strDS, "GPSettings");
							}
						}
						else
						{
							DtItemMerged = AddDataItems(dtDataItems[0], strDS, DtItemMerged);
							DtSetMerged = AddDataSet(dtDataSet[0], strDS, DtSetMerged);
							dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocLatest, strDS, "GNSettings");
							dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocLatest, strDS, "GPSettings");
						}
					}
				}
				DataRow[] drfind;
				string stData;
				/*adding extra from list 2*/
				foreach (DataRow dtRow in dtDataSet[1].Rows)
				{
					strDS = dtRow[1].ToString();
					// Second pass: a row from the second list is a candidate only when no merged
					// row already has its dataset name, application ID and control block; the
					// brackets are needed because that column name contains a space.
					drfind = DtSetMerged.Select("DatasetName = '" + EscapeFilterValue(strDS) + "' and ApplicationID='" + EscapeFilterValue(dtRow[2].ToString()) + "' and [Cotrolblock Name]='" + EscapeFilterValue(dtRow[0].ToString()) + "'");
					if (drfind.Length <= 0)
					{
						stData = "false";
						if (bUseLatest)
						{
							// The declined-name check compares names only, so any second-list row
							// sharing a declined name is skipped, whatever its key.
							foreach (string strDSName in strArrayDatasetNames)
							{
								if (strDSName==strDS)
								{
									stData = "true";
								}
							}
							if (stData== "false")//Condition is added for priority issue,one higher then another
							{
								DtSetMerged = AddDataSet(dtDataSet[1], strDS, DtSetMerged);
								DtItemMerged = AddDataItems(dtDataItems[1], strDS, DtItemMerged);
								dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocOlder, strDS, "GNSettings");
								dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocOlder, strDS, "GPSettings");
							}
						}
						else
						{
							/*Datasetnames from list 1 are not added here*/
							foreach (string strDSName in strArrayDatasetNames)
							{
								if (strDSName==strDS)
								{
									stData = "true";
								}
							}
							// Besides declined names, a row is skipped whenever both item lists
							// hold items for its key, so the first file's version keeps priority;
							// rows added here take their settings from the older XML document.
							if (stData== "false" && !CheckDataSetInBothFiles(dtDataItems[0], dtDataItems[1], strDS, dtRow[2].ToString(), dtRow[0].ToString()))	//To maintain prority from first file One is higher then second 
							{
								DtItemMerged = AddDataItems(dtDataItems[1], strDS, DtItemMerged);
								DtSetMerged = AddDataSet(dtDataSet[1], strDS, DtSetMerged);
								dtIPItemsMerged = AddIpOpItems(dtIPItemsMerged, xmlDocOlder, strDS, "GNSettings");
								dtOPItemsMerged = AddIpOpItems(dtOPItemsMerged, xmlDocOlder, strDS, "GPSettings");
							}
						}
					}
				}
				// A helper that fails logs and returns null, and later helper calls on that null
				// table also return null, so a slot here can hold null even though this method
				// returns normally.
				dtDataSetDataItemProtectionAfertMerge[0] = DtSetMerged;
				dtDataSetDataItemProtectionAfertMerge[1] = DtItemMerged;
				dtDataSetDataItemProtectionAfertMerge[2] = dtIPItemsMerged;
				dtDataSetDataItemProtectionAfertMerge[3] = dtOPItemsMerged;
				return dtDataSetDataItemProtectionAfertMerge;
			}
			catch
			{
				// Failures in this method itself, including XML loading, return null without
				// logging.
				return null;
			}
		}		
		/*Adding each data item one by one*/
		private DataTable AddDataItems(DataTable dtDataItem, string DataSet, DataTable DataItemAfetrMerge)
		{
			try
			{
				// Numbering restarts at 14 for each dataset and steps by 2 per item, while Sno
				// keeps counting across calls.
				msgItemNo = 14; /*For backward compatabiliy*/
				// Matches on dataset name only, so items of every control block using this name
				// are copied.
				DataRow[] drSelect = dtDataItem.Select("DatasetName = '" + EscapeFilterValue(DataSet) + "'");
				foreach (DataRow drSelectRow in drSelect)
				{
					// Values go in by position into the 26 merged columns; source columns 0 and 2
					// to 11 must line up with the merged layout, and position 1 gets Sno+1 rather
					// than a source value.
					DataItemAfetrMerge.Rows.Add(drSelectRow[0].ToString(), Convert.ToString(Sno + 1), drSelectRow[2].ToString(), drSelectRow[3].ToString(), drSelectRow[4].ToString(), drSelectRow[5].ToString(), drSelectRow[6].ToString(), drSelectRow[7].ToString(), drSelectRow[8].ToString(), drSelectRow[9].ToString(), drSelectRow[10].ToString(), drSelectRow[11].ToString(), Sno.ToString(), msgItemNo.ToString(),drSelectRow["ApplicationID"].ToString(),drSelectRow["doName"].ToString(),drSelectRow["SCLDetail"].ToString(),drSelectRow["CotrolblockName"].ToString(), drSelectRow["StructureNextLev0"].ToString(), drSelectRow["StructureNextLev1"].ToString(),
                        drSelectRow["StructureNextLev2"].ToString(), drSelectRow["StructureNextLev3"].ToString(), drSelectRow["StructureNextLev4"].ToString(), drSelectRow["StructureNextLev5"].ToString(), drSelectRow["StructureNextLev6"].ToString(), drSelectRow["StructureNextLev7"].ToString());
					Sno++;
					msgItemNo = msgItemNo + 2;
				}
				return DataItemAfetrMerge;
			}
			catch(Exception e)
			{
				// The caller stores the returned null as its merged table.
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return null;
			}
		}
		/*Adding data items from both files except which are having same dataset names in list1*/
		private DataTable AddDataItemsFromBothFiles(DataTable dtDataItemFirst,DataTable dtDataItemSecond, string DataSet, DataTable DataItemAfetrMerge)
		{ 
			try
			{
				// Same per-dataset numbering as AddDataItems: MsgItemNo restarts at 14 and SlNo
				// continues.
				msgItemNo = 14; /*For backward compatabiliy*/
				DataRow[] drSelectFirst = dtDataItemFirst.Select("DatasetName = '" + EscapeFilterValue(DataSet) + "'");
				DataRow[] drSelectSecond = dtDataItemSecond.Select("DatasetName = '" + EscapeFilterValue(DataSet) + "'");
				foreach (DataRow drSelectRow in drSelectFirst)
				{
					// First-file rows go in before second-file rows, so when both files hold an
					// item with the same dataset name and column-15 value, the first file's copy
					// is kept. The check also sees rows added by earlier calls, not just this
					// dataset.
					if (!CheckMultipleDataItems(DataItemAfetrMerge, drSelectRow[0].ToString(),drSelectRow[15].ToString()))
					{
						// StructureNextLev columns are copied by name from the source row,
						// as in AddDataItems.
						DataItemAfetrMerge.Rows.Add(drSelectRow[0].ToString(), Convert.ToString(Sno + 1), drSelectRow[2].ToString(), drSelectRow[3].ToString(), drSelectRow[4].ToString(), drSelectRow[5].ToString(), drSelectRow[6].ToString(), drSelectRow[7].ToString(), drSelectRow[8].ToString(), drSelectRow[9].ToString(), drSelectRow[10].ToString(), drSelectRow[11].ToString(), Sno.ToString(), msgItemNo.ToString(),drSelectRow["ApplicationID"].ToString(),drSelectRow["doName"].ToString(),drSelectRow["SCLDetail"].ToString(),drSelectRow["CotrolblockName"].ToString(), drSelectRow["StructureNextLev0"].ToString(), drSelectRow["StructureNextLev1"].ToString(),
                        drSelectRow["StructureNextLev2"].ToString(), drSelectRow["StructureNextLev3"].ToString(), drSelectRow["StructureNextLev4"].ToString(), drSelectRow["StructureNextLev5"].ToString(), drSelectRow["StructureNextLev6"].ToString(), drSelectRow["StructureNextLev7"].ToString());
						Sno++;
						msgItemNo = msgItemNo + 2;
					}
				}
				// Second-file rows fill in only items not already present.
				foreach (DataRow drSelectRow in drSelectSecond)
				{
					if (!CheckMultipleDataItems(DataItemAfetrMerge, drSelectRow[0].ToString(),drSelectRow[15].ToString()))
					{
                        DataItemAfetrMerge.Rows.Add(drSelectRow[0].ToString(), Convert.ToString(Sno + 1), drSelectRow[2].ToString(), drSelectRow[3].ToString(), drSelectRow[4].ToString(), drSelectRow[5].ToString(), drSelectRow[6].ToString(), drSelectRow[7].ToString(), drSelectRow[8].ToString(), drSelectRow[9].ToString(), drSelectRow[10].ToString(), drSelectRow[11].ToString(), Sno.ToString(), msgItemNo.ToString(), drSelectRow["ApplicationID"].ToString(), drSelectRow["doName"].ToString(), drSelectRow["SCLDetail"].ToString(), drSelectRow["CotrolblockName"].ToString(), drSelectRow["StructureNextLev0"].ToString(), drSelectRow["StructureNextLev1"].ToString(),
                        drSelectRow["StructureNextLev2"].ToString(), drSelectRow["StructureNextLev3"].ToString(), drSelectRow["StructureNextLev4"].ToString(), drSelectRow["StructureNextLev5"].ToString(), drSelectRow["StructureNextLev6"].ToString(), drSelectRow["StructureNextLev7"].ToString());
						Sno++;
						msgItemNo = msgItemNo + 2;
					}
				}
				return DataItemAfetrMerge;
			}
			catch(Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return null;
			}
		}
        /// <summary>
        /// Linear scan comparing merged column 0 with DataSet and column 15 with DataItem, so each
        /// check costs one pass over every merged row. An exception counts as not found, which lets
        /// the row be added.
        /// </summary>
        private bool CheckMultipleDataItems(DataTable dtDataItems, String DataSet, String DataItem)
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
            catch(Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                return false;
            }
        }
		/// <summary>
		/// Copies every source row with this dataset name, column by column from 0 to 24; a source
		/// table with fewer than 25 columns throws, and the method logs and returns null.
		/// </summary>
		private DataTable AddDataSet(DataTable dtDataSet, string DataSet, DataTable DataSetAfetrMerge)
		{
			try
			{
				DataRow[] drSelect = dtDataSet.Select("DatasetName = '" + EscapeFilterValue(DataSet) + "'");
				foreach (DataRow drSelectRow in drSelect)
				{
					DataSetAfetrMerge.Rows.Add(drSelectRow[0].ToString(), drSelectRow[1].ToString(), drSelectRow[2].ToString(), drSelectRow[3].ToString(), drSelectRow[4].ToString(), drSelectRow[5].ToString(), drSelectRow[6].ToString(), drSelectRow[7].ToString(), drSelectRow[8].ToString(), drSelectRow[9].ToString(), drSelectRow[10].ToString(), drSelectRow[11].ToString(), drSelectRow[12].ToString(), drSelectRow[13].ToString(), drSelectRow[14].ToString(), drSelectRow[15].ToString(), drSelectRow[16].ToString(), drSelectRow[17].ToString(), drSelectRow[18].ToString(), drSelectRow[19].ToString(),
					                   drSelectRow[20].ToString(), drSelectRow[21].ToString(), drSelectRow[22].ToString(), drSelectRow[23].ToString(), drSelectRow[24].ToString());
				}
				return DataSetAfetrMerge;
			}
			catch(Exception e)
			{
			    LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return null;
			}
		}
		/*Check For data items are same or differenet*/
		private bool CheckDataItems(DataTable DataItemFirst, DataTable DataItemSecond, string DataSetName, string ApplicationID, string CotrolblockName)
		{
			try
			{
				// Returns true, so no prompt, when either file has no items for the key; false
				// when the counts differ or any column-15 value differs at the same position. The
				// comparison is order-sensitive: items [a, b] against [b, a] give false. An
				// exception also gives false, which makes the caller prompt.
				DataRow[] SelectDataItemFirst = DataItemFirst.Select("DatasetName = '" + EscapeFilterValue(DataSetName)+"' and ApplicationID='"+EscapeFilterValue(ApplicationID)+"' and CotrolblockName='"+EscapeFilterValue(CotrolblockName)+"'" );
				DataRow[] SelectDataItemSecond = DataItemSecond.Select("DatasetName = '" + EscapeFilterValue(DataSetName)+"' and ApplicationID='"+EscapeFilterValue(ApplicationID)+"' and CotrolblockName='"+EscapeFilterValue(CotrolblockName)+"'");
				if (SelectDataItemFirst.Length == 0 || SelectDataItemSecond.Length == 0)
				{
					return true;
				}
				if (SelectDataItemFirst.Length != SelectDataItemSecond.Length)
				{
					return false;
				}
				for (int i = 0; i < SelectDataItemFirst.Length; i++)
				{
					if (SelectDataItemFirst[i][15].ToString() != SelectDataItemSecond[i][15].ToString())
					{
						return false;
					}
				}
				return true;
			}
			catch(Exception e)
			{
			    LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return false;
			}
		}
		/*Check for dataset name occurs in both the files*/
		private bool CheckDataSetInBothFiles(DataTable DataItemFirst, DataTable DataItemSecond, string DataSetName, String ApplicationID, String CotrolblockName)
		{
			try
			{
				// True only when both files hold at least one item for the dataset name,
				// application ID and control block; an exception gives false, so the caller takes
				// the first list's version without asking.
				DataRow[] SelectDataItemFirst = DataItemFirst.Select("DatasetName = '" + EscapeFilterValue(DataSetName) + "'  and ApplicationID='" + EscapeFilterValue(ApplicationID) + "' and CotrolblockName='" + EscapeFilterValue(CotrolblockName) + "'");
				DataRow[] SelectDataItemSecond = DataItemSecond.Select("DatasetName = '" + EscapeFilterValue(DataSetName) + "'  and ApplicationID='" + EscapeFilterValue(ApplicationID) + "' and CotrolblockName='" + EscapeFilterValue(CotrolblockName) + "'");
				if (SelectDataItemFirst.Length > 0 && SelectDataItemSecond.Length > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception e)
			{
			    LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return false;
			}
		}
		/*For resolving IP and OP info*/
		private DataTable AddIpOpItems(DataTable dtResult, System.Xml.XmlDocument xmlDoc, string DataSet, string type)
		{
			System.Xml.XmlNodeList settings;
			try
			{
				// Any type other than GNSettings reads the GPSettings entries. The path is
				// absolute, so only Items under Private elements directly inside IED under the SCL
				// root are found.
				if (type == "GNSettings")
				{
					settings = xmlDoc.SelectNodes("/SCL/IED/Private[@type='GNSettings']/Items");
				}
				else
				{
					settings = xmlDoc.SelectNodes("/SCL/IED/Private[@type='GPSettings']/Items");
				}
				foreach (XmlNode xmlNode in settings)
				{
					XmlAttribute datasetName = xmlNode.Attributes["DATASETNAME"];
					// A node without a DATASETNAME attribute is skipped; a null DataSet is
					// compared as an empty string.
					if (datasetName == null || datasetName.Value != (DataSet ?? ""))
					{
						continue;
					}
					// The first six attributes are copied by document position into Position
					// through Label, so their order in the file matters; DefaultValue gets an
					// empty string, and a node with fewer than six attributes throws, making the
					// method log and return null.
					dtResult.Rows.Add(xmlNode.Attributes[0].Value, xmlNode.Attributes[1].Value, xmlNode.Attributes[2].Value, xmlNode.Attributes[3].Value, xmlNode.Attributes[4].Value, xmlNode.Attributes[5].Value, "");
				}
				return dtResult;
			}
			catch(Exception e)
			{
			    LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				return null;
			}
		}
		
		private void toolStripMenuItem1_Click(System.Object sender,System.EventArgs e)
		{
		    // Reuses the open-file button handler with null sender and arguments, so that handler
		    // must not depend on them.
		    btnFileBrowseOpenFile_Click(null, null);
		}
		
		public void ListFiles()
		{
			try
			{
				// An empty or whitespace path shows a message and stops before any setting is
				// saved.
				if (this.txtBrowse.Text.Trim() == "")
				{
					MessageBox.Show(strSelectPath + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// The path is saved as the default path setting before the folder is opened, so it
				// is stored even if opening it then fails.
				m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, txtBrowse.Text);
				
				// SearchFiles reads dirInf, srchOption and Pattern, so all three are set before it
				// runs.
				this.dirInf = new DirectoryInfo(this.txtBrowse.Text);

				if (this.chkLookInSubFold.Checked == true)
				{
					this.srchOption = System.IO.SearchOption.AllDirectories;
				}
				else
				{
					this.srchOption = System.IO.SearchOption.TopDirectoryOnly;
				}

				// An empty pattern, or an unticked pattern box, falls back to *.* so every file
				// reaches the extension filter.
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

				this.lstFiles.Items.Clear();
				this.SearchFiles();
			}
			catch (Exception ex)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Browse window-ListFiles", ex);
			}
		}
		
		private void SearchFiles()
		{
			try
			{
				// Returns at once if the status window has closed, which is also how a recursive
				// search unwinds.
				if (bStatusWindowClosed) return;
				System.IO.FileInfo[] finf;
				ListViewItem item;


				finf = null;
				try
				{
					// The one-argument GetFiles lists only this folder; subfolders are walked by
					// the recursion below. A folder that can't be read leaves finf null and the
					// method returns, which also skips its subfolders.
					finf = this.dirInf.GetFiles(Pattern);
				}
				catch {}

				int i=0;
				
                if (finf == null) return;
				foreach (FileInfo infileinfo in finf)
				{
					i++;

					// The extension match is case-insensitive and each extension depends on its
					// checkbox; .gcx and .gcx2 share ckbTestConf, and .gsx and .gsx2 share
					// ckbSubMsgs.
					if ((infileinfo.Extension.ToLower() == ".cid" && this.ckbCID.Checked == true) || (infileinfo.Extension.ToLower() == ".gcx" && this.ckbTestConf.Checked == true) || (infileinfo.Extension.ToLower() == ".gsx" && this.ckbSubMsgs.Checked == true) || (infileinfo.Extension.ToLower() == ".icd" && this.ckbICD.Checked == true) || (infileinfo.Extension.ToLower() == ".scd" && this.ckbscd.Checked == true) || (infileinfo.Extension.ToLower() == ".gcx2" && this.ckbTestConf.Checked == true) || (infileinfo.Extension.ToLower() == ".gsx2" && this.ckbSubMsgs.Checked == true) || (infileinfo.Extension.ToLower() == ".iid" && this.ckbiid.Checked == true) || (infileinfo.Extension.ToLower() == ".sed" && this.ckbsed.Checked == true))
					{
						// Size is bytes divided by 1000 in whole numbers, but anything under 1024
						// bytes, including empty files, shows 1. Example: 2999 bytes gives 2 KB,
						// 500 bytes gives 1 KB.
						long lFileSize = 0L;
						if (infileinfo.Length != 0L)
						{
							lFileSize = infileinfo.Length / 1000L;
						}
						if (infileinfo.Length < 1024L)
						{
							lFileSize = 1L;
						}
						item = this.lstFiles.Items.Add(infileinfo.Name);
						item.SubItems.Add(lFileSize.ToString() + " KB");
						// The extension without its dot, uppercased, goes in the type column,
						// which AddorRemoveItems and the double-click handler read.
						item.SubItems.Add(infileinfo.Extension.Substring(1).ToUpper());
						item.SubItems.Add(infileinfo.DirectoryName);
						item.SubItems.Add(infileinfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
						// Tag keeps the full path, since the visible columns hold only the name
						// and the folder.
						item.Tag = infileinfo.FullName;
					}
					// Every 50 files the message queue is pumped so the window stays responsive
					// and pending UI events run before the closed flag is checked again.
					if (i % 50 == 0)
					{
						Application.DoEvents();
					}
					if (bStatusWindowClosed) return;
				}
				
				{
					System.IO.DirectoryInfo[] ofs;
					// Recursion happens only for AllDirectories; each call keeps srchOption, so
					// every level recurses in turn.
					if (this.srchOption == System.IO.SearchOption.AllDirectories)
					{
						ofs = null;
						try
						{
							// If reading subfolders fails, ofs stays null and the loop below
							// throws, which the outer catch logs, ending the search at this level.
							ofs = this.dirInf.GetDirectories();
						}
						catch 
						{
						}

						foreach (DirectoryInfo ifs in ofs)
						{
							if (bStatusWindowClosed) return;
							// dirInf is overwritten with each subfolder, so after the search it
							// points at the last folder visited, not the chosen root.
							this.dirInf = ifs;
							this.SearchFiles();
						}
					}
				}
			}
			catch (Exception excp)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Search files:", excp.Message, AppLog.LogTypes.AppError);
			}
		}
		
		private void chkLookInSubFold_CheckedChanged(System.Object sender,System.EventArgs e)
		{
		    try
		    {
                // Clears the flag so a later SearchFiles isn't stopped at once; it is set true
                // again only when the dialog closes with OK.
                bStatusWindowClosed = false;
		        // The status dialog does the search here instead of SearchFiles; other handlers
		        // call this method with null arguments as a general rescan.
		        frmStatus st = new frmStatus(this);

		        m_GlobalVar._ApplicationSettings.Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.DefaultPath, txtBrowse.Text);

		        st.dirInf = new System.IO.DirectoryInfo(this.txtBrowse.Text);

		        if (this.chkLookInSubFold.Checked == true)
		        {
		            st.oSrchOp = System.IO.SearchOption.AllDirectories;
		        }
		        else
		        {
		            st.oSrchOp = System.IO.SearchOption.TopDirectoryOnly;
		        }

		        if (chbSrchPtrn.Checked)
		        {
		            if (txtSearchPattern.Text.Trim() == "")
		            {
		                st.Pattern = "*.*";
		            }
		            else
		            {
		                st.Pattern = txtSearchPattern.Text;
		            }
		        }
		        else
		        {
		            st.Pattern = "*.*";
		        }

		        // Each file the dialog reports through its AddNewRow event is handed to
		        // fr_AddNewRow.
		        st.AddNewRow += new frmStatus.AddRow(fr_AddNewRow);


		        // Each checkbox covers both versions of its format; the dpjt flag exists only on
		        // this path, since SearchFiles has no dpjt case.
		        st.bGSXFile = this.ckbSubMsgs.Checked;
                st.bGSX2File = this.ckbSubMsgs.Checked;
                st.bGCXFile = this.ckbTestConf.Checked;
                st.bGCX2File = this.ckbTestConf.Checked;
                st.bSCDFile = this.ckbscd.Checked;
                st.bICDFile = this.ckbICD.Checked;
                st.bCIDFile = this.ckbCID.Checked;
		        st.bExt = this.chbSrchPtrn.Checked;
		        st.bSEDFile = this.ckbsed.Checked;
		        st.bIIDFile = this.ckbiid.Checked;
                st.bDPJTFile = this.chkdpjt.Checked;
                // The list is cleared before the modal dialog opens, so after a rescan it holds
                // only rows added through fr_AddNewRow.
                this.lstFiles.Items.Clear();
                // ShowDialog blocks until the dialog closes; the dialog is disposed only on an OK
                // result.
                if (st.ShowDialog() == DialogResult.OK)
		        {
		            bStatusWindowClosed = true;
		            st.Dispose();
		        }
            }
		    catch(Exception ex)
			{
			    m_GlobalVar._ApplicationLog.AddNewLog("Browse window-chkLookInSubFold_CheckedChanged", ex);
			}
		}

	    private void fr_AddNewRow(System.IO.FileInfo filinf)
		{
		    try
		    {
		        // Same size rule as SearchFiles: bytes divided by 1000, with anything under 1024
		        // bytes shown as 1 KB.
		        long lFileSize = 0L;


		        if (filinf.Length != 0L)
		        {
		            lFileSize = filinf.Length / 1000L;
		        }
		        if (filinf.Length < 1024L)
		        {
		            lFileSize = 1L;
		        }

		        // Invoke runs the list update on the form's UI thread and waits for it, so the
		        // event may be raised from another thread.
		        Invoke(new MethodInvoker(delegate()
		                                     {
		                                         ListViewItem item = lstFiles.Items.Add(filinf.Name);
		                                         item.SubItems.Add(lFileSize.ToString() + " KB");
		                                         item.SubItems.Add(filinf.Extension.Substring(1).ToUpper());
		                                         item.SubItems.Add(filinf.DirectoryName);
		                                         item.SubItems.Add(filinf.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
		                                         item.Tag = filinf.FullName;
		                                     }));
            }
            catch (Exception ex)
            {
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-fr_AddNewRow", ex);
            }
		}

	    private void btnRefresh_Click(System.Object sender,System.EventArgs e)
		{
			try
			{
				// Rebuilds the folder view and then rescans the chosen folder.
				this.FillFilesAndFolders();
				this.chkLookInSubFold_CheckedChanged(null, null);
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		
		private void ckbSubMsgs_CheckedChanged(System.Object sender,System.EventArgs e)
		{
			// Adds or removes this type's rows, then rescans; chbSrchPtrn is unticked only after
			// the rescan, so that rescan still uses the typed pattern.
			AddorRemoveItems(this.ckbSubMsgs, "gsx", "gsx2");
		    this.chkLookInSubFold_CheckedChanged(null, null);
			this.chbSrchPtrn.Checked = false;
		}

	    private void AddorRemoveItems(System.Windows.Forms.CheckBox ckBox, params string[] Items)
		{
			try
			{
				if (ckBox.Checked)
				{
                    // Ticked: FillListView gets the path, 1 or 0 for subfolders, the pattern and
                    // one or two extensions; a single extension passes null as the second.
                    FillListView(txtBrowse.Text, chkLookInSubFold.Checked == true ? 1 : 0, txtSearchPattern.Text, Items[0], Items.Length > 1 ? Items[1] : null);
				}
				else
				{
					// Unticked: rows whose type column, lowercased, matches any given extension
					// are removed. After a removal i and nCount both step back, so the row that
					// slid into slot i is checked too; e.g. removing gsx and gsx2 from [cid, gsx,
					// gsx2], gsx2 moves to slot 1 and is still removed.
					int nCount = lstFiles.Items.Count;
					for (int i = 0; i < nCount; i++)
					{
						foreach (string item in Items)
						{
							if (lstFiles.Items[i].SubItems[2].Text.ToLower() == item)
							{
								lstFiles.Items.RemoveAt(i);
								nCount--;
								i--;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddorRemoveItems", ex);
			}
		}
		
		private void ckbTestConf_CheckedChanged(System.Object sender,System.EventArgs e)
		{
			try
			{
				// Unlike the other extension handlers, this one does not rescan through the status
				// dialog.
				this.AddorRemoveItems(this.ckbTestConf, "gcx", "gcx2");
				this.chbSrchPtrn.Checked = false;
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		
		private void ckbCID_CheckedChanged(System.Object sender,System.EventArgs e)
		{
			try
			{
				this.AddorRemoveItems(this.ckbCID, "cid");
				this.chkLookInSubFold_CheckedChanged(null, null);
				this.chbSrchPtrn.Checked = false;
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		
		private void ckbICD_CheckedChanged(System.Object sender,System.EventArgs e)
		{
			try
			{
				this.AddorRemoveItems(this.ckbICD, "icd");
				this.chkLookInSubFold_CheckedChanged(null, null);
				this.chbSrchPtrn.Checked = false;
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		
		private void ckbscd_CheckedChanged(System.Object sender,System.EventArgs e)
		{
			try
			{
				this.AddorRemoveItems(this.ckbscd, "scd");
				this.chkLookInSubFold_CheckedChanged(null, null);
				this.chbSrchPtrn.Checked = false;
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		
		private void trvFolderExp_BeforeExpand(System.Object sender,TreeViewCancelEventArgs e)
		{
			try
			{
				// The refresh runs only when the selected node's text is exactly DeskTop.
				if (trvFolderExp.SelectedNode != null && trvFolderExp.SelectedNode.Text == "DeskTop") { trvFolderExp.RefreshDisplay(); }
			}
			catch (Exception ex)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Browse window-trvFolderExp_BeforeExpand", ex);
			}
		}
		
		private void trvFolderExp_NodeMouseClick(object sender,TreeNodeMouseClickEventArgs e)
		{
			try
			{
                // Wait cursor while subfolders load; the finally block restores it even if loading
                // throws.
                this.Cursor = Cursors.WaitCursor;

				trvFolderExp.FillSubFolder(e.Node);
			}
			catch (Exception ex)
			{
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
			finally
			{
                this.Cursor = Cursors.Default;
			}
		}
		
		private void txtSearchPattern_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the pattern box starts a rescan with the current pattern.
			if (e.KeyCode == Keys.Return)
			{
				this.chkLookInSubFold_CheckedChanged(null , null);
			}
		}
		
		private void lstFiles_DoubleClick(System.Object sender,System.EventArgs e)
		{
			try
			{
				// The version-2 flag is set before any checks, so it stays set even if this
				// double-click then loads nothing.
				if (ckbStd2.Checked) 
				{
					m_GlobalVar._IsVersion2Loaded = true;
				}
				// Only a CustomListView sender with exactly one selected item goes on to load.
				CustomListView lv = sender as CustomListView;
				if (lv == null) { return; }
				if (lv.Items.Count == 0) { return; }
				if (lv.SelectedItems.Count == 0) { return; }
				if (lv.SelectedItems[0].Index < 0) { return; }
				// With several items selected the user is told to pick one and the whole selection
				// is cleared.
				if (lv.SelectedItems.Count > 1)
				{
					MessageBox.Show(strSingleFile + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					foreach (ListViewItem lvItem in lv.SelectedItems)
					{
						lvItem.Selected = false;
					}
					return;
				}
				// For these five types the user must confirm first whenever the flag shows a file
				// has already been loaded.
				if (lv.SelectedItems[0].SubItems[2].Text.ToUpper() == "GCX2" || lv.SelectedItems[0].SubItems[2].Text.ToUpper() == "GSX2" || lv.SelectedItems[0].SubItems[2].Text.ToUpper() == "DPJT" || lv.SelectedItems[0].SubItems[2].Text.ToUpper() == "GCX" || lv.SelectedItems[0].SubItems[2].Text.ToUpper() == "GSX")				
				{
					if (m_GlobalVar._loadedFileNotGCX_GSX)
					{
						String stMessage = "Loading GCX2 file will clear current configurations.\nDo you want to proceed?";
						// The English text stays if the localized resource can't be read.
						try
						{
							string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
							ResourceManager rm = new ResourceManager(fileName, typeof(frmParent).Assembly);
							stMessage = rm.GetString("frmFileBrowseString1") + " \n" + rm.GetString("frmFileBrowseString4");
						}
						catch { }
						if (MessageBox.Show(stMessage, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
						{
							return;
						}
					}
				}
				// The flag is set for any file type, so after any load a later GCX, GSX or DPJT
				// load asks first; a No answer returns before this point and leaves it unchanged.
				m_GlobalVar._loadedFileNotGCX_GSX = true;
				LoadLocalConfiguration(lv.SelectedItems[0]);
			}
			catch (Exception ex)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Browse window-lstFiles_DoubleClick", ex);
			}
            finally
            {
                // Restores the default cursor even when loading throws.
                this.Cursor = Cursors.Default;
            }
		}

		private void lstFiles_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				System.Windows.Forms.ListView lv = sender as System.Windows.Forms.ListView;
				// One sort order is shared by all columns, so each click flips it, even on a
				// different column; the first click sorts ascending unless the stored order
				// already is ascending.
				if (_listOrder != System.Windows.Forms.SortOrder.Ascending)
				{
					_listOrder = System.Windows.Forms.SortOrder.Ascending;
				}
				else
				{
					_listOrder = System.Windows.Forms.SortOrder.Descending;
				}

				// The size column sorts as numbers; name, type, folder and date sort as text,
				// which keeps dates in time order because the yyyy/MM/dd HH:mm:ss format sorts the
				// same way alphabetically.
				if (e.Column == 0 || e.Column == 2 || e.Column == 3)
				{
					_ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.AlphaNumeric, _listOrder, e.Column);
				}
				else if (e.Column == 1)
				{
					_ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.Numeric, _listOrder, e.Column);
				}
				else if (e.Column == 4)
				{
					_ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.AlphaNumeric, _listOrder, e.Column);
				}

				lv.ListViewItemSorter = _ListViewItemComparer;
				lv.Sort();
			}
			catch (Exception ex)
			{
				m_GlobalVar._ApplicationLog.AddNewLog("Browse window-lstFiles_ColumnClick", ex);
			}
		}
	}
}
