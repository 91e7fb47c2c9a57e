/*
 * Presents a dialog for picking one or several GOOSE data attributes (DA objects) from the IEDs
 * held in m_GlobalVars, keeping only the data types that m_DisplayType allows. Loading the form
 * selects the first IED, and each list's SelectedIndexChanged handler clears and refills the next
 * one: IED to logical devices, logical device to control block entries shaped like CBRef[vendor
 * (MAC)], and a control block entry to the grid through btnFilter_Click, dtSetFilter and
 * FillDataItem, which recurses into nested DOs. Each grid row keeps its DA in Tag, and
 * btnSelect_Click copies the chosen Tags into SelectedDA or SelectedDAs before setting
 * DialogResult.OK. m_GlobalVars and m_DisplayType must be set before the form loads, and dataIndex
 * is a counter shared by the fill methods to build fallback item names. Vendor names come from a
 * manuf.txt file beside the executable, which is read from disk on each getOUIName call that gets
 * past its prefix check.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Obsaro
{
    /// <summary>
    /// Callers set m_GlobalVars and m_DisplayType before showing the form. After DialogResult.OK
    /// they read SelectedDA in single-select mode or SelectedDAs in multi-select mode.
    /// </summary>
    public class frmSelectGooseDataItem : Form
    {
        /// <summary>
        /// Picks the type filter applied by FillDataItem and FindDataItemFromInnerDOs. The default
        /// All reaches their default branches, which add every attribute. The two trend values are
        /// remapped when the form loads.
        /// </summary>
        public DisplayType m_DisplayType = DisplayType.All;
        /// <summary>
        /// When set, btnSelect_Click calls CloseDropDown on it, so the form can also be shown as a
        /// property-grid drop-down.
        /// </summary>
        public IWindowsFormsEditorService m_WndwsfrmEditrService;
        /// <summary>
        /// Holds the IED collection and the MACList lookup that every fill method reads. With null,
        /// the IED list stays empty, so dtSetFilter stops at its "select an IED" check.
        /// </summary>
        public GlobalVariables m_GlobalVars = null;

        /// <summary>
        /// Single-select result. In multi-select mode it ends up holding the last DA that the
        /// selection loop examined.
        /// </summary>
        private DA _SelectedDA = null;
        /// <summary>
        /// Stays null until the first multi-select click, which creates it. Later clicks clear it
        /// before refilling, so it reflects only the latest click.
        /// </summary>
        private List<DA> _SelectedDAs = null;
        /// <summary>
        /// Copied into grdDataItem.MultiSelect by the three-argument constructor. It decides which
        /// branch of btnSelect_Click runs.
        /// </summary>
        private bool enableMultiSelect = false;

        /// <summary>
        /// FillDataItem has a case for each value from Bool to Bool_Analog_CodedEnu_Quality. All
        /// goes to its default branch. The value's name also appears verbatim in the "No ... data
        /// items found" warning.
        /// </summary>
        public enum DisplayType
        {
            Bool = 0,
            Analog = 1,
            BoolAndAnalog = 2,
            Ana_CodedEnum = 3,
            CodedEnum = 4,
            All = 5,
            Bool_Ana_CodedEnu = 6,
            Bool_CodedEnu = 7,
            Bool_Int_CodedEnu = 8,
            Int_CodedEnum = 9,
            Bool_Analog_CodedEnu_Quality = 10,
            DISPLAYTYPE_TREND = 11,
            DISPLAYTYPE_TREND_BINARY = 12,
        }
        /// <summary>
        /// Set by btnSelect_Click from the Tag of the first selected row. It can still hold a DA
        /// from an earlier click if the dialog is then cancelled.
        /// </summary>
        public DA SelectedDA
        {
            get { return this._SelectedDA; }
            set { this._SelectedDA = value; }
        }

        /// <summary>
        /// Filled only in multi-select mode. It leaves out any DA rejected for an existing Comtrade
        /// configuration.
        /// </summary>
        public List<DA> SelectedDAs
        {
            get { return this._SelectedDAs; }
            set { this._SelectedDAs = value; }
        }

        public bool bForWidgets = false;
        /// <summary>
        /// When false, btnSelect_Click rejects any DA whose HasComtradeConfigured is true.
        /// </summary>
        public bool bForLiveData = false;
        private int itemCount = 0;
        /// <summary>
        /// Reset to 0 by dtSetFilter and raised by one for each attribute visited, whether it is
        /// listed or not. A DA with empty SCLDetails is named (dataIndex+1)-Name, so the third
        /// attribute visited, named stVal, shows as 3-stVal.
        /// </summary>
        private int dataIndex = 0;
        /// <summary>
        /// True only while frmSelectDataItem_Load runs its explicit btnFilter_Click call.
        /// dtSetFilter reads it to skip its first block of checks.
        /// </summary>
        private bool m_IsAtInitalTime;
        /// <summary>
        /// These English defaults are replaced from resources by SetCultureInfo. If a lookup there
        /// throws, the strings assigned after that point keep these values.
        /// </summary>
        private string sPlzDataItem = "Please select a data item\t";
        private string sAlreadySel1 = "Could not select these items.\t";
        private string sAlreadySel2 = "The selected Item already configured in trend";
        private string sAlreadySel3 = "The selected Item already configured in comtrade";
        private string sSelIED = "Please select an IED\t";
        private string sSelLD = "Please select a Logical device\t";
        private string sSelDs = "Please select a dataset\t";

        /// <summary>
        /// InitializeComponent must run first so that the controls exist for theming, culture text
        /// and the MultiSelect assignment. The designer's MultiSelect = false is overridden by
        /// isMultiSelect here. dataCount is only stored in itemCount.
        /// </summary>
        public frmSelectGooseDataItem(bool isMultiSelect, bool isLiveData, int dataCount)
        {
            InitializeComponent();
            GStaticVars.SetTheme(this);
            this.SetCultureInfo();

            this.grdDataItem.MultiSelect = this.enableMultiSelect = isMultiSelect;
            this.bForLiveData = isLiveData;
            this.itemCount = dataCount;
        }

        /// <summary>
        /// Leaves multi-select off and bForLiveData false, so Comtrade-configured items are
        /// rejected when selected.
        /// </summary>
        public frmSelectGooseDataItem()
        {
            InitializeComponent();
            GStaticVars.SetTheme(this);
            this.SetCultureInfo();
        }

        /// <summary>
        /// Loads the "frmSelectDataItems" resource set from the assembly that contains
        /// frmTrendContainer. The first two column headers and label3 stay fixed English; all other
        /// captions come from resource keys. Any exception, such as a missing resource set, is
        /// logged, and the captions after the failing line keep their designer or default text.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string sFilename = GStaticVars.GetLanguageResourceFile("frmSelectDataItems");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sFilename, typeof(frmTrendContainer).Assembly);
                
                // Column indexes follow the AddRange order in InitializeComponent: 0 MAC, 1 CBRef,
                // 2 dataset, 3 application ID, 4 data type, 5 label, 6 item name.
                grdDataItem.Columns[0].HeaderText = "Source MAC Address";
                grdDataItem.Columns[1].HeaderText = "CB Ref.";
                grdDataItem.Columns[2].HeaderText = rm.GetString("String");
                grdDataItem.Columns[3].HeaderText = rm.GetString("String1");
                grdDataItem.Columns[4].HeaderText = rm.GetString("String2");
                grdDataItem.Columns[5].HeaderText = rm.GetString("String3");
                grdDataItem.Columns[6].HeaderText = rm.GetString("String4");

                this.label1.Text = rm.GetString("String5");
                this.label2.Text = rm.GetString("String6");
                this.label3.Text = "CB Ref.";
                this.btnFilter.Text = rm.GetString("String8");
                this.btnSelect.Text = rm.GetString("String9");
                this.btnCancel.Text = rm.GetString("String10");
                sPlzDataItem = rm.GetString("String11");
                sAlreadySel1 = rm.GetString("String12");
                sAlreadySel2 = rm.GetString("String17");
                sAlreadySel3 = rm.GetString("sAlreadySel3");
                sSelIED = rm.GetString("String13");
                sSelLD = rm.GetString("String14");
                sSelDs = rm.GetString("String15");
                this.Text = rm.GetString("String16");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Setting SelectedIndex to 0 fires lstIEDs_SelectedIndexChanged. That handler fills the
        /// logical devices, and the handlers after it fill the control block list and the grid.
        /// With no IEDs, nothing is selected and the lists stay empty.
        /// </summary>
        private void FillFilterOptions()
        {
            FillIEDNames();

            if (lstIEDs.Items.Count > 0)
            {
                lstIEDs.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Remaps the trend display types before FillFilterOptions, because the selection cascade
        /// it starts already reaches FillDataItem, which reads m_DisplayType.
        /// </summary>
        private void frmSelectDataItem_Load(object sender, EventArgs e)
        {
            // Keeps the grid font's family and size but forces regular weight.
            grdDataItem.DefaultCellStyle.Font = new Font(grdDataItem.DefaultCellStyle.Font.FontFamily, grdDataItem.DefaultCellStyle.Font.Size, FontStyle.Regular);
            // An analog trend takes analog items, a binary trend Boolean ones.
            if (m_DisplayType == DisplayType.DISPLAYTYPE_TREND)
                m_DisplayType = DisplayType.Analog;
            else if (m_DisplayType == DisplayType.DISPLAYTYPE_TREND_BINARY)
                m_DisplayType = DisplayType.Bool;
            FillFilterOptions();
            this.m_IsAtInitalTime = true;
            // Refilters with the selections the cascade has left in place. FillDataItem clears
            // rows first, so rows from the cascade's earlier fill are not doubled.
            btnFilter_Click(null, null);
            this.m_IsAtInitalTime = false;
        }

        /// <summary>
        /// An IED is skipped when its name equals an already listed name.
        /// </summary>
        private void FillIEDNames()
        {
            lstIEDs.Items.Clear();

            if (m_GlobalVars == null)
            {
                return;
            }

            // string.Equals is an ordinal, case-sensitive match, so IED names that differ only in
            // case are both listed.
            for (int i = 0; i < m_GlobalVars.IEDColl.Count; i++)
            {
                bool isExists = false;
                foreach (string ied in lstIEDs.Items)
                {
                    if (m_GlobalVars.IEDColl[i].Name.Equals(ied))
                    {
                        isExists = true;
                        break;
                    }
                }

                if (!isExists)
                {
                    lstIEDs.Items.Add(m_GlobalVars.IEDColl[i].Name);
                }
            }
        }
        

        /// <summary>
        /// Lists the logical devices of the named IED that have datasets, showing each domain name
        /// with the IED-name prefix removed. If none qualify, it falls back to listing every full
        /// domain name and fills lstDataset itself with control block entries. An exception for one
        /// LD, such as a domain name shorter than the IED name, skips only that LD.
        /// </summary>
        private void FillLDNames(string IEDName)
        {
            lstLDs.Items.Clear();

            if (m_GlobalVars == null)
            {
                return;
            }

            // The IED collection is looked up by name here; the null check covers a name that has
            // no match.
            IED dev = m_GlobalVars.IEDColl[IEDName];
            if (dev == null)
            {
                return;
            }

            for (int i = 0; i < dev.Count; i++)
            {
                try
                {
                    if (dev[i].Datasets.Count > 0 && !lstIEDs.Items.Contains(IEDName + dev[i].DomainName))
                    {
                        // Removes the leading IED-name length, so IED "IED1" with domain "IED1LD0"
                        // is listed as "LD0". FillDatset later joins the two strings again to find
                        // the LD.
                        lstLDs.Items.Add(dev[i].DomainName.Remove(0, dev[i].IEDName.Length));
                    }
                }
                catch { }
            }

            // Fallback path, taken when no LD was added by the loop above.
            if (lstLDs.Items.Count == 0)
            {
                IEnumerable<DataSet> datasets = null;
                foreach (LogicalDevice LD in dev)
                {
                    IEnumerable<DataSet> collDatasets = LD.Datasets.Cast<DataSet>();
                    // datasets is overwritten on each pass, so after the loop it holds only the
                    // filtered datasets of the last LD enumerated. The Where is lazy and is
                    // evaluated later by Count() and ToList().
                    datasets = collDatasets.Where<DataSet>(dtset => dtset.IEDName == dev.Name);

                    if (!lstLDs.Items.Contains(LD.DomainName))
                    {
                        lstLDs.Items.Add(LD.DomainName);
                    }
                }

                // Add controlblockref to listbox
                string sListText = string.Empty;
                // Deduplication key is ControlBlockRef, DataSetName and ApplicationID joined, so a
                // dataset appearing in several places is listed once per source MAC.
                List<string> sdataSetFilter = new List<string>();

                if (datasets != null && datasets.Count() > 0)
                {
                    foreach (DataSet datasetRef in datasets.ToList())
                    {
                        string sDatasetRef = datasetRef.ControlBlockRef + datasetRef.DataSetName + datasetRef.ApplicationID;

                        if (!sdataSetFilter.Contains(sDatasetRef))
                        {
                            sdataSetFilter.Add(sDatasetRef);
                            // MACList is looked up by the same key and gives the MAC strings seen
                            // for it. Each MAC adds its own entry, so one control block from two
                            // sources appears twice.
                            foreach (string strMACAddress in m_GlobalVars.MACList[sDatasetRef])
                            {
                                // Entries look like CBRef[Vendor (MAC)], or CBRef[MAC] when
                                // getOUIName finds no vendor. dtSetFilter parses this text back
                                // into a control block reference and a MAC.
                                sListText = datasetRef.ControlBlockRef + "[" + getOUIName(strMACAddress.ToUpper()) + "]";
                                lstDataset.Items.Add(sListText);
                            }
                        }
                    }
                }

                if (lstDataset.Items.Count > 0)
                {
                    lstDataset.SelectedIndex = 0;
                    // If no LD is selected yet, this direct call only clears the grid and
                    // lstDataset. The caller's later selection of LD 0 fires the handler again and
                    // refills them.
                    lstLDs_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Lists the control blocks of two LD lookups: first the LD named by lstLDs' displayed
        /// text, then the LD named by IEDName + LDName, which restores a prefix stripped in
        /// FillLDNames. One dedup list spans both passes, so an LD found both ways is listed once.
        /// Any exception, including a failed MACList lookup, is swallowed and leaves the list as
        /// far as it got.
        /// </summary>
        private void FillDatset(string IEDName, string LDName)
        {
            try
            {
                string strListText = string.Empty;
                List<string> filteredDataset = new List<string>();
                lstDataset.Items.Clear();

                if (m_GlobalVars == null)
                {
                    return;
                }

                IED device = m_GlobalVars.IEDColl[lstIEDs.Text];

                if (device == null)
                {
                    return;
                }

                // Finds the LD by its displayed name. This matches only when lstLDs shows full
                // domain names, as in FillLDNames' fallback.
                LogicalDevice LD = device[lstLDs.Text];

                if (LD != null && LD.Datasets != null && LD.Datasets.Count > 0)
                {
                    for (int i = 0; i < LD.Datasets.Count; i++)
                    {
                        // Control blocks with a blank reference are skipped; they could not be
                        // matched later by dtSetFilter.
                        if (LD.Datasets[i].ControlBlockRef.Trim().Length > 0)
                        {
                            string sDatasetRef = LD.Datasets[i].ControlBlockRef + LD.Datasets[i].DataSetName + LD.Datasets[i].ApplicationID;
                            if (!filteredDataset.Contains(sDatasetRef))
                            {
                                filteredDataset.Add(sDatasetRef);
                                foreach (string strMACAddress in m_GlobalVars.MACList[sDatasetRef])
                                {
                                    strListText = LD.Datasets[i].ControlBlockRef + "[" + getOUIName(strMACAddress.ToUpper()) + "]";
                                    lstDataset.Items.Add(strListText);
                                }
                            }
                        }
                    }
                }

                // For IED "IED1" and list entry "LD0", this looks up "IED1LD0", the full domain
                // name.
                LD = device[IEDName + LDName];
                if (LD != null && LD.Datasets != null && LD.Datasets.Count > 0)
                {
                    for (int i = 0; i < LD.Datasets.Count; i++)
                    {
                        if (LD.Datasets[i].ControlBlockRef.Trim().Length > 0)
                        {
                            string sDatasetRef = LD.Datasets[i].ControlBlockRef + LD.Datasets[i].DataSetName + LD.Datasets[i].ApplicationID;
                            if (!filteredDataset.Contains(sDatasetRef))
                            {
                                filteredDataset.Add(sDatasetRef);
                                foreach (string strMACAddress in m_GlobalVars.MACList[sDatasetRef])
                                {
                                    strListText = LD.Datasets[i].ControlBlockRef + "[" + getOUIName(strMACAddress.ToUpper()) + "]";
                                    lstDataset.Items.Add(strListText);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the grid's source column text from manuf.txt: "Vendor (MAC)" when a line
        /// matches, and the MAC unchanged when no line matches or the file cannot be read.
        /// </summary>
        private string getOUIName(string strSourceMAC)
        {
            // MACs starting with this prefix are returned unchanged without reading the file. This
            // Substring runs outside the try, so a MAC shorter than eight characters throws to the
            // caller.
            if (strSourceMAC.Substring(0, 8) == "AB-CD-EF")
            {
                return strSourceMAC;
            }
            string strResult = strSourceMAC;
            string[] manufData;
            // manuf.txt uses colon-separated octets, so 00-1A-2B-3C-4D-5E becomes
            // 00:1A:2B:3C:4D:5E for matching.
            string _macAddress = strSourceMAC.Replace('-', ':');

            try
            {
                // A missing or unreadable file is caught below, and the MAC is returned as given.
                manufData = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");

                foreach (string line in manufData)
                {
                    // Lines shorter than 10 characters are skipped, which also makes strArr[2]
                    // safe to read.
                    if (line.Length >= 10)
                    {
                        char[] strArr = line.ToCharArray();
                        // line.Length - line.Length is 0, so the first eight characters (three
                        // octets, such as 00:1A:2B) must appear somewhere in a line that has a
                        // colon at index 2. The first such line ends the search.
                        if (strArr[2] == ':' && line.Contains(_macAddress.ToUpper().Substring(line.Length - line.Length, 8)))
                        {
                            if (line.Contains("IeeeRegi"))
                            {
                                // For lines containing IeeeRegi, the first 15 characters
                                // (00:11:22:33:44:) are searched, then the first 11 (00:11:22:33).
                                // If both miss, the result is empty rather than the MAC. A MAC
                                // shorter than 15 characters throws here, and the outer catch
                                // returns the MAC.
                                strResult = getIeeeVal(_macAddress.ToUpper().Substring(0, 15), strSourceMAC);

                                if (strResult == string.Empty)
                                {
                                    strResult = getIeeeVal(_macAddress.ToUpper().Substring(0, 11), strSourceMAC);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            try
                            {
                                // The vendor is the first space-separated word of the second tab
                                // field, so "00:1A:2B<tab>VendorX Ltd" yields "VendorX
                                // (00-1A-2B-3C-4D-5E)", keeping the caller's hyphenated MAC.
                                string ouiName = line.Split('\t')[1];
                                strResult = ouiName.Split(' ')[0].Trim();
                                strResult = strResult + " (" + strSourceMAC + ")";
                                break;
                            }
                            catch { break; }
                        }
                    }
                }

            }
            catch { strResult = strSourceMAC; }

            return strResult;

        }

        /// <summary>
        /// Rereads manuf.txt and returns "Vendor (MAC)" from the first line that contains
        /// macAddress anywhere. It returns an empty string when no line matches, when the file
        /// cannot be read, or when the matching line has no tab field.
        /// </summary>
        private string getIeeeVal(string macAddress, string strSourceMAC)
        {
            string strResult = string.Empty;
            string[] manufData;

            try
            {
                manufData = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");

                foreach (string line in manufData)
                {
                    if (line.Contains(macAddress))
                    {
                        string ouiName = line.Split('\t')[1];
                        strResult = ouiName.Split(' ')[0].Trim();
                        strResult = strResult + " (" + strSourceMAC + ")";
                        break;
                    }
                }
            }
            catch { }

            return strResult;

        }

        /// <summary>
        /// Clears the grid and adds one row for each top-level DA whose DataType passes the
        /// m_DisplayType filter, then walks the dataset's DOs recursively. Because the rows are
        /// cleared first, datasetItemAvailable only compares against rows added earlier in this
        /// same call.
        /// </summary>
        private void FillDataItem(DataSet dataset, string strMAC)
        {
            grdDataItem.Rows.Clear();

            for (int i = 0; i < dataset.DAs.Count; i++)
            {
                if (!datasetItemAvailable(dataset.DAs[i]))
                {
                    // Stamps the MAC on the DA's dataset before type filtering, so filtered-out
                    // attributes also carry it. datasetItemAvailable compares this field.
                    dataset.DAs[i].Dataset.SourceMACAddress = strMAC;

                    // In every case, dataIndex advances whether or not a row is added, so fallback
                    // item numbers keep the attribute's position in the walk.
                    switch (m_DisplayType)
                    {
                        case DisplayType.Bool:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean)
                            {
                                // The last cell uses SCLDetails when it is not empty; otherwise it
                                // uses the counter form, for example 5-stVal.
                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, dataset.DAs[i].DataType.ToString().ToUpper(), dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                // The row Tag carries the DA itself. btnSelect_Click and
                                // datasetItemAvailable read it back.
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;

                        case DisplayType.Analog:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || dataset.DAs[i].DataType == DA.DataTypes.Float)
                            {
                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, dataset.DAs[i].DataType.ToString().ToUpper(), dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;

                        case DisplayType.CodedEnum:
                            // A Bitstring whose DefaultValue has length 2 is accepted here and
                            // shown as CODEDENUM instead of BITSTRING.
                            if (dataset.DAs[i].DataType == DA.DataTypes.BitPair || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)))
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;

                        case DisplayType.Ana_CodedEnum:
                            if (dataset.DAs[i].DataType == DA.DataTypes.BitPair || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || dataset.DAs[i].DataType == DA.DataTypes.Float || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)))
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;

                        case DisplayType.BoolAndAnalog:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean || dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || dataset.DAs[i].DataType == DA.DataTypes.Float)
                            {
                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, dataset.DAs[i].DataType.ToString().ToUpper(), dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;

                        case DisplayType.Bool_Ana_CodedEnu:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean || dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || dataset.DAs[i].DataType == DA.DataTypes.Float || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.BitPair || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)))
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;
                        case DisplayType.Bool_CodedEnu:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean || dataset.DAs[i].DataType == DA.DataTypes.BitPair || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)))
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;
                        case DisplayType.Bool_Int_CodedEnu:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean || dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)))
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;
                        case DisplayType.Int_CodedEnum:
                            if (dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2)) || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA)
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;
                        case DisplayType.Bool_Analog_CodedEnu_Quality:
                            // This case accepts Quality and any Bitstring whatever its length;
                            // only length-2 bitstrings are relabelled as CODEDENUM.
                            if (dataset.DAs[i].DataType == DA.DataTypes.Boolean || dataset.DAs[i].DataType == DA.DataTypes.Integer || dataset.DAs[i].DataType == DA.DataTypes.UInt
                                || dataset.DAs[i].DataType == DA.DataTypes.Float || dataset.DAs[i].DataType == DA.DataTypes.Quality
                                || dataset.DAs[i].DataType == DA.DataTypes.Bitstring
                                || dataset.DAs[i].DataType == DA.DataTypes.CodedEnum || dataset.DAs[i].DataType == DA.DataTypes.DNA || ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2) ) )
                            {
                                string typeString = dataset.DAs[i].DataType.ToString().ToUpper();
                                if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                                { typeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }

                                grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, typeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                                grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];
                            }

                            dataIndex += 1;

                            break;
                        // All, and any value without a case of its own, lists every attribute with
                        // the same Bitstring relabelling.
                        default:
                            string sTypeString = dataset.DAs[i].DataType.ToString().ToUpper();
                            if ((dataset.DAs[i].DataType == DA.DataTypes.Bitstring) && (dataset.DAs[i].DefaultValue.Length == 2))
                            { sTypeString = DA.DataTypes.CodedEnum.ToString().ToUpper(); }
                            grdDataItem.Rows.Add(getOUIName(strMAC), dataset.DAs[i].ControlBlockRef, dataset.DAs[i].DatasetRef, dataset.DAs[i].ApplicationID, sTypeString, dataset.DAs[i].DefaultLabel, dataset.DAs[i].SCLDetails != "" ? dataset.DAs[i].SCLDetails : (dataIndex + 1) + "-" + dataset.DAs[i].Name);
                            grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = dataset.DAs[i];

                            dataIndex += 1;
                            break;
                    }
                }
            }

            int doCount;
            // Nested DOs are handled by FindDataItemFromInnerDOs, which adds rows without the
            // duplicate check above.
            for (doCount = 0; doCount < dataset.DOs.Count; doCount++)
            {
                FindDataItemFromInnerDOs(dataset.DOs[doCount], strMAC);
            }
        }

        /// <summary>
        /// Two attributes count as the same when source MAC, control block reference, dataset
        /// reference and name text all match. The name text is SCLDetails, or DADOIndex+1 joined to
        /// Name. If a row's Tag is not a usable DA, the exception ends the scan and the result
        /// found so far is returned.
        /// </summary>
        private bool datasetItemAvailable(DA dA)
        {
            bool bExists = false;

            try
            {
                for (int i = 0; i < grdDataItem.Rows.Count; i++)
                {
                    DA grdDA = (DA)grdDataItem.Rows[i].Tag;
                    string selection, existing;
                    selection = dA.SCLDetails != "" ? dA.SCLDetails : (dA.DADOIndex + 1) + "-" + dA.Name;
                    existing = grdDA.SCLDetails != "" ? grdDA.SCLDetails : (grdDA.DADOIndex + 1) + "-" + grdDA.Name;

                    if (grdDA.Dataset.SourceMACAddress == dA.Dataset.SourceMACAddress && grdDA.Dataset.ControlBlockRef == dA.Dataset.ControlBlockRef && grdDA.Dataset.DataSetRef == dA.Dataset.DataSetRef && selection == existing)
                    {
                        bExists = true;
                    }
                }
            }
            catch
            {
            }

            return bExists;

        }

        /// <summary>
        /// Adds the DO's attributes under the same display-type branches as FillDataItem, then
        /// recurses into InnerDO depth first, so numbering follows that order. Type lists differ
        /// from FillDataItem's: there is no Bitstring relabelling, UInt is absent from
        /// Int_CodedEnum and Bool_Int_CodedEnu, and Bool_Analog_CodedEnu_Quality takes BitPair
        /// instead of Quality.
        /// </summary>
        private void FindDataItemFromInnerDOs(DO ParentDo, string strMAC)
        {
            for (int daCount = 0; daCount < ParentDo.DAs.Count; daCount++)
            {
                // Like FillDataItem, this stamps the MAC before filtering, so attributes that are
                // not listed also get it.
                ParentDo.DAs[daCount].Dataset.SourceMACAddress = strMAC;

                if (m_DisplayType == DisplayType.Bool)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.Analog)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.UInt || ParentDo.DAs[daCount].DataType == DA.DataTypes.Float)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }

                else if (m_DisplayType == DisplayType.Ana_CodedEnum)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.BitPair || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA || ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.UInt || ParentDo.DAs[daCount].DataType == DA.DataTypes.Float)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.CodedEnum)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.BitPair || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.BoolAndAnalog)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean || ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.UInt || ParentDo.DAs[daCount].DataType == DA.DataTypes.Float)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }

                else if (m_DisplayType == DisplayType.Bool_Ana_CodedEnu)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean || ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.UInt || ParentDo.DAs[daCount].DataType == DA.DataTypes.Float || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.BitPair || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.Bool_CodedEnu)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean || ParentDo.DAs[daCount].DataType == DA.DataTypes.BitPair || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.Bool_Int_CodedEnu)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean || ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.Bool_Analog_CodedEnu_Quality)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Boolean || ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.UInt
                        || ParentDo.DAs[daCount].DataType == DA.DataTypes.Float || ParentDo.DAs[daCount].DataType == DA.DataTypes.BitPair
                        || ParentDo.DAs[daCount].DataType == DA.DataTypes.Bitstring || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else if (m_DisplayType == DisplayType.Int_CodedEnum)
                {
                    if (ParentDo.DAs[daCount].DataType == DA.DataTypes.Integer || ParentDo.DAs[daCount].DataType == DA.DataTypes.CodedEnum || ParentDo.DAs[daCount].DataType == DA.DataTypes.DNA)
                    {
                        grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                        grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                    }
                }
                else
                {
                    grdDataItem.Rows.Add(getOUIName(strMAC), ParentDo.DAs[daCount].ControlBlockRef, ParentDo.DAs[daCount].DatasetRef, ParentDo.DAs[daCount].ApplicationID, ParentDo.DAs[daCount].DataType.ToString().ToUpper(), ParentDo.DAs[daCount].DefaultLabel, ParentDo.DAs[daCount].SCLDetails != "" ? ParentDo.DAs[daCount].SCLDetails : (dataIndex + 1) + "-" + ParentDo.DAs[daCount].Name);
                    grdDataItem.Rows[grdDataItem.RowCount - 1].Tag = ParentDo.DAs[daCount];
                }
                // Advances for every attribute, listed or not, keeping fallback numbers in step
                // with the walk.
                dataIndex += 1;
            }

            for (int doCount = 0; doCount < ParentDo.InnerDO.Count; doCount++)
            {
                FindDataItemFromInnerDOs(ParentDo.InnerDO[doCount], strMAC);
            }
        }

        /// <summary>
        /// Walks every IED and LD and, for each dataset with a non-empty ControlBlockRef, calls
        /// FillDataItem with the MAC stored on that dataset. Since FillDataItem clears the grid
        /// first, each call replaces the previous dataset's rows.
        /// </summary>
        private void GetItems()
        {
            if (m_GlobalVars == null)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            IEnumerable<DataSet> datasets;
            foreach (IED device in m_GlobalVars.IEDColl)
            {
                foreach (LogicalDevice LD in device)
                {
                    datasets = LD.Datasets.Cast<DataSet>().Where(dtst => dtst.ControlBlockRef.Length > 0);
                    if ((datasets) != null)
                    {
                        // Count() and ElementAt(j) each re-run the lazy Where, so the filter is
                        // evaluated again on every iteration.
                        for (Int32 j = 0; j < datasets.Count(); j++)
                        {
                            FillDataItem(datasets.ElementAt(j), datasets.ElementAt(j).SourceMACAddress);
                        }
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clearing the grid and both dependent lists first keeps rows from a previous IED from
        /// lingering. Clearing lstIEDs also fires this handler with index -1, which returns early.
        /// </summary>
        private void lstIEDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            grdDataItem.Rows.Clear();
            lstLDs.Items.Clear();
            lstDataset.Items.Clear();
            if (lstIEDs.SelectedIndex == -1)
            {
                return;
            }

            // Selecting the first LD below fires lstLDs_SelectedIndexChanged, which continues the
            // cascade.
            FillLDNames(lstIEDs.Text);
            if (lstLDs.Items.Count > 0)
            {
                lstLDs.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the control block list for the selected LD. Selecting entry 0 then fires
        /// btnFilter_Click through lstDataset's SelectedIndexChanged, which refills the grid.
        /// </summary>
        private void lstLDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            grdDataItem.Rows.Clear();
            lstDataset.Items.Clear();
            if (lstLDs.SelectedIndex == -1)
            {
                return;
            }

            lstDataset.Items.Add("All");
            FillDatset(lstIEDs.Text.Trim(), lstLDs.Text.Trim());
            if (lstDataset.Items.Count > 0)
            {
                lstDataset.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In single-select mode, takes the DA of the first selected row. If bForLiveData is false
        /// and the DA already has Comtrade configured, it warns and returns without closing. In
        /// multi-select mode, it keeps the allowed DAs, lists the SCLDetails of rejected ones in
        /// one warning, and still closes with OK, even when SelectedDAs ends up empty.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (grdDataItem.Rows.Count == 0 || grdDataItem.SelectedRows.Count == 0)
            {
                return;
            }

            // The index of a selected row is not expected to be -1; this returns without closing
            // if it is.
            if (grdDataItem.SelectedRows[0].Index == -1)
            {
                return;
            }

            if (!this.enableMultiSelect)
            {
                if (grdDataItem.SelectedRows[0].Tag != null)
                {
                    this._SelectedDA = grdDataItem.SelectedRows[0].Tag as DA;
                    if (_SelectedDA != null)
                        if (!this.bForLiveData && _SelectedDA.HasComtradeConfigured)
                        {
                            // The two localized strings are joined into one message: the generic
                            // failure line, then the Comtrade reason.
                            MessageBox.Show(sAlreadySel1 + ".\n" + sAlreadySel3, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                }
            }
            else
            {
                string selectDataItems = "";
                if (this._SelectedDAs == null)
                    this._SelectedDAs = new List<DA>();
                else
                    this._SelectedDAs.Clear();
                for (int i = 0; i < grdDataItem.SelectedRows.Count; i++)
                {
                    if (grdDataItem.SelectedRows[i].Tag != null)
                    {
                        this._SelectedDA = grdDataItem.SelectedRows[i].Tag as DA;
                        if (_SelectedDA != null)
                            if (!this.bForLiveData && _SelectedDA.HasComtradeConfigured)
                            {
                                selectDataItems = selectDataItems + "\n" + _SelectedDA.SCLDetails;
                            }
                            else
                                this._SelectedDAs.Add(this._SelectedDA);
                    }
                }
                if (selectDataItems != "")
                {
                    // English fallback, kept when the Message_Labels resource lookup throws.
                    string msg = "Following items are already configured.";
                    try
                    {
                        string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sFilename, typeof(frmParent).Assembly);
                        msg = rm.GetString("frmSelectGooseDataItemString1");
                    }
                    catch { }
                    MessageBox.Show(msg + "\n" + selectDataItems, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            // When the form is hosted by a property-grid editor, the drop-down is closed before
            // the result is set.
            if (m_WndwsfrmEditrService != null)
            {
                m_WndwsfrmEditrService.CloseDropDown();
            }

            // Setting DialogResult on a modal form closes it. SelectedDA or SelectedDAs then hold
            // the result.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Also wired to lstDataset.SelectedIndexChanged, so choosing a control block entry
        /// refilters immediately. btnFilter itself is hidden in the designer.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            this.lblMsg.Text = string.Empty;
            dtSetFilter();
        }
        
        /// <summary>
        /// Requires an IED and a control block entry. A missing one writes a message to lblMsg and
        /// focuses that list. It then gathers datasets: from the selected LD when lstLDs' index is
        /// above 0, or from every LD of the device (datasets whose IEDName equals the device name)
        /// when the index is 0. The entry text is parsed back into a control block reference and a
        /// MAC, and the first dataset with that reference is shown. Exceptions are logged, and the
        /// cursor is reset in finally.
        /// </summary>
        private void dtSetFilter()
        {
            try
            {
                // Restarts fallback item numbering for each new fill.
                dataIndex = 0;
                if (!this.m_IsAtInitalTime)
                {
                    if (lstIEDs.Text.Length == 0)
                    {
                        lblMsg.Text = sSelIED;
                        lstIEDs.Focus();
                        return;
                    }

                    if (lstDataset.Text.Length == 0)
                    {
                        lblMsg.Text = sSelDs;
                        lstDataset.Focus();
                        return;
                    }

                }

                if (lstIEDs.Text.Length == 0)
                {
                    lblMsg.Text = sSelIED;
                    lstIEDs.Focus();
                    return;
                }

                if (lstDataset.Text.Length == 0)
                {
                    lblMsg.Text = sSelDs;
                    lstDataset.Focus();
                    return;
                }

                if (lstIEDs.Text.Length == 0)
                {
                    return;
                }

                if (lstDataset.Text.Length == 0)
                {
                    return;
                }


                List<DataSet> datasets = new List<DataSet>();

                this.Cursor = Cursors.WaitCursor;

                IED device = m_GlobalVars.IEDColl[lstIEDs.SelectedItem.ToString()];

                if (device != null)
                {
                    // Index 0 falls through to the whole-device branch below rather than using the
                    // first LD alone.
                    if (lstLDs.SelectedIndex > 0)
                    {
                        var ldParntGoose = device[lstLDs.SelectedItem.ToString()];
                        if (ldParntGoose != null)
                        {
                            datasets = ldParntGoose.Datasets;
                        }
                        else
                        {
                            // Retries with the IED name prepended, matching a domain name stripped
                            // by FillLDNames.
                            ldParntGoose = device[lstIEDs.SelectedItem.ToString() + lstLDs.SelectedItem.ToString()];
                            if (ldParntGoose != null)
                            {
                                datasets = ldParntGoose.Datasets;
                            }
                        }
                    }
                    else
                    {
                        IEnumerable<DataSet> collDatasets = null;
                        List<DataSet> lstDatasets = new List<DataSet>();
                        foreach (LogicalDevice LD in device)
                        {
                            IEnumerable<DataSet> collection = LD.Datasets.Cast<DataSet>();
                            collDatasets = collection.Where<DataSet>(dtset => dtset.IEDName == device.Name);
                            foreach (DataSet dtst in collDatasets.ToList<DataSet>())
                            {
                                // List.Contains keeps a dataset reached through two LDs from being
                                // added twice.
                                if (!lstDatasets.Contains(dtst))
                                {
                                    lstDatasets.Add(dtst);
                                }
                            }
                        }
                        datasets = lstDatasets;
                    }

                    foreach (DataSet dataset in datasets)
                    {
                        // For "CB1[VendorX (00-1A-2B-3C-4D-5E)]", splitting on '(' gives
                        // "CB1[VendorX " and "00-1A-2B-3C-4D-5E)]". The part before '[' is "CB1",
                        // and removing ")]" leaves the MAC.
                        string[] controlBlockRefEntry = lstDataset.Text.Split('(');
                        if (controlBlockRefEntry.Length > 1)
                        {
                            // Datasets with another control block reference are skipped until the
                            // first match, which is filled before the loop breaks.
                            if (!dataset.ControlBlockRef.Equals(controlBlockRefEntry[0].Split('[')[0].Trim()))
                            {
                                continue;
                            }

                            string strMAC = controlBlockRefEntry[1].Replace(")]", "").Trim();
                            if (dataset != null)
                            {
                                FillDataItem(dataset, strMAC);
                                break;
                            }
                        }
                        else
                        {
                            // Entry without a vendor, such as "CB1[00-1A-2B-3C-4D-5E]". Splitting
                            // on '[' gives the reference and the MAC followed by "]".
                            if (lstDataset.Text.Split('[').Length > 1)
                            {
                                controlBlockRefEntry = lstDataset.Text.Split('[');
                                if (dataset.ControlBlockRef.Equals(controlBlockRefEntry[0].Trim()))
                                {
                                    string strMAC = controlBlockRefEntry[1].Replace("]", "").Trim();

                                    if (dataset != null)
                                    {
                                        FillDataItem(dataset, strMAC);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The Select button is enabled only when the filter produced rows.
                if (grdDataItem.Rows.Count == 0)
                {
                    btnSelect.Enabled = false;
                }
                else
                {
                    btnSelect.Enabled = true;
                }

                warningLabel.Text = "";
                if (grdDataItem.Rows.Count == 0)
                {
                    // Uses the enum name, for example "No Analog data items found".
                    warningLabel.Text = "No " + m_DisplayType.ToString() +" data items found";
                }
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

        /// <summary>
        /// Setting DialogResult closes the modal form. SelectedDA is not cleared, so callers should
        /// check DialogResult before reading it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies column 4's edited text into the row's DA.DefaultLabel, so the change travels with
        /// the DA handed back by SelectedDA or SelectedDAs.
        /// </summary>
        private void GrdDataItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 && grdDataItem.Rows[e.RowIndex].Tag is DA)
            {
                (grdDataItem.Rows[e.RowIndex].Tag as DA).DefaultLabel = grdDataItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }

        /// <summary>
        /// RowIndex -1 is the header row; a double-click on a data row acts like pressing Select.
        /// </summary>
        private void GrdDataItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            this.btnSelect_Click(null, null);
        }

        /// <summary>
        /// Set while bgWorker_DoWork runs and cleared in bgWorker_RunWorkerCompleted.
        /// </summary>
        private bool bgWork_Busy = false;

        /// <summary>
        /// Runs dtSetFilter on the worker. dtSetFilter already catches and logs its own exceptions,
        /// and this outer catch swallows anything else.
        /// </summary>
        private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                bgWork_Busy = true;
                dtSetFilter();
            }
            catch { }
        }

        /// <summary>
        /// Disposes the worker after its run and restores the default cursor that dtSetFilter may
        /// have left changed.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bgWork_Busy = false;
            this.bgWorker.Dispose();
            this.Cursor = Cursors.Default;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components when called with disposing true, then defers to the base
        /// Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only with full-row selection. lstIEDs and lstLDs drive
        /// the cascade, lstDataset's SelectedIndexChanged is wired to btnFilter_Click, btnFilter is
        /// invisible, and the grid's double-click and end-edit events are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectGooseDataItem));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdDataItem = new CustomGrid();
            this.clmMACAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstIEDs = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstLDs = new System.Windows.Forms.ListBox();
            this.lstDataset = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFilter = new GlassButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.warningLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSelect = new GlassButton();
            this.btnCancel = new GlassButton();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataItem)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdDataItem);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(957, 501);
            this.splitContainer1.SplitterDistance = 361;
            this.splitContainer1.TabIndex = 2;
            // 
            // grdDataItem
            // 
            this.grdDataItem.AllowUserToAddRows = false;
            this.grdDataItem.AllowUserToDeleteRows = false;
            this.grdDataItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdDataItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdDataItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdDataItem.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdDataItem.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdDataItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdDataItem.ColumnHeadersHeight = 28;
            this.grdDataItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdDataItem.ColumnHeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grdDataItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmMACAddress,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6});
            this.grdDataItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDataItem.EnableHeadersVisualStyles = false;
            this.grdDataItem.GridColor = System.Drawing.Color.AliceBlue;
            this.grdDataItem.GridHeaderColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.grdDataItem.GridHeaderColorTop = System.Drawing.Color.AliceBlue;
            this.grdDataItem.Location = new System.Drawing.Point(0, 0);
            this.grdDataItem.Margin = new System.Windows.Forms.Padding(0);
            this.grdDataItem.MultiSelect = false;
            this.grdDataItem.Name = "grdDataItem";
            this.grdDataItem.ReadOnly = true;
            this.grdDataItem.RowHeadersVisible = false;
            this.grdDataItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDataItem.Size = new System.Drawing.Size(957, 361);
            this.grdDataItem.TabIndex = 1;
            this.grdDataItem.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdDataItem_CellDoubleClick);
            this.grdDataItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdDataItem_CellEndEdit);
            // 
            // clmMACAddress
            // 
            this.clmMACAddress.HeaderText = "Source MAC Address";
            this.clmMACAddress.Name = "clmMACAddress";
            this.clmMACAddress.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "CBRef";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Dataset name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Application ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Data type";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Label";
            this.dataGridViewTextBoxColumn4.MaxInputLength = 100;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Item name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.875F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.62164F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.50336F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.Controls.Add(this.lblMsg, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstIEDs, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstLDs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstDataset, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.warningLabel, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GradientAngle = 90F;
            this.tableLayoutPanel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(957, 136);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblMsg.ForeColor = System.Drawing.Color.Maroon;
            this.lblMsg.Location = new System.Drawing.Point(208, 98);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(234, 38);
            this.lblMsg.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "IED";
            // 
            // lstIEDs
            // 
            this.lstIEDs.BackColor = System.Drawing.Color.AliceBlue;
            this.lstIEDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstIEDs.FormattingEnabled = true;
            this.lstIEDs.Location = new System.Drawing.Point(3, 23);
            this.lstIEDs.Name = "lstIEDs";
            this.lstIEDs.Size = new System.Drawing.Size(199, 69);
            this.lstIEDs.TabIndex = 7;
            this.lstIEDs.SelectedIndexChanged += new System.EventHandler(this.lstIEDs_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(208, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Logical Device";
            // 
            // lstLDs
            // 
            this.lstLDs.BackColor = System.Drawing.Color.AliceBlue;
            this.lstLDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLDs.FormattingEnabled = true;
            this.lstLDs.Location = new System.Drawing.Point(208, 23);
            this.lstLDs.Name = "lstLDs";
            this.lstLDs.Size = new System.Drawing.Size(234, 69);
            this.lstLDs.TabIndex = 8;
            this.lstLDs.SelectedIndexChanged += new System.EventHandler(this.lstLDs_SelectedIndexChanged);
            // 
            // lstDataset
            // 
            this.lstDataset.BackColor = System.Drawing.Color.AliceBlue;
            this.lstDataset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDataset.FormattingEnabled = true;
            this.lstDataset.Location = new System.Drawing.Point(448, 23);
            this.lstDataset.Name = "lstDataset";
            this.lstDataset.Size = new System.Drawing.Size(487, 69);
            this.lstDataset.TabIndex = 9;
            this.lstDataset.SelectedIndexChanged += new System.EventHandler(this.btnFilter_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(941, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 72);
            this.panel1.TabIndex = 10;
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnFilter.DropDownColor = System.Drawing.Color.Black;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.HasDropDown = false;
            this.btnFilter.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnFilter.HotShineColor = System.Drawing.Color.White;
            this.btnFilter.InnerBorderColor = System.Drawing.Color.Black;
            this.btnFilter.Location = new System.Drawing.Point(3, 40);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnFilter.OuterBorderColor = System.Drawing.Color.White;
            this.btnFilter.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnFilter.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnFilter.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnFilter.Size = new System.Drawing.Size(98, 28);
            this.btnFilter.TabIndex = 3;
            this.btnFilter.Text = "Filter";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Visible = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(448, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(487, 14);
            this.panel3.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(229, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "GOOSE Dataset (Source MAC Address)";
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.BackColor = System.Drawing.Color.Transparent;
            this.warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningLabel.ForeColor = System.Drawing.Color.Maroon;
            this.warningLabel.Location = new System.Drawing.Point(941, 0);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(0, 15);
            this.warningLabel.TabIndex = 14;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(448, 101);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(487, 32);
            this.panel2.TabIndex = 11;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnSelect.DropDownColor = System.Drawing.Color.Black;
            this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelect.HasDropDown = false;
            this.btnSelect.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnSelect.HotShineColor = System.Drawing.Color.White;
            this.btnSelect.InnerBorderColor = System.Drawing.Color.Black;
            this.btnSelect.Location = new System.Drawing.Point(280, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnSelect.OuterBorderColor = System.Drawing.Color.White;
            this.btnSelect.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnSelect.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnSelect.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnSelect.Size = new System.Drawing.Size(98, 28);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DropDownColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.HasDropDown = false;
            this.btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnCancel.HotShineColor = System.Drawing.Color.White;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(381, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // frmSelectGooseDataItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(957, 501);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSelectGooseDataItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSelectDataItem";
            this.Load += new System.EventHandler(this.frmSelectDataItem_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDataItem)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each row's Tag holds the DA shown in that row; selection and duplicate checks depend on
        /// it.
        /// </summary>
        private CustomGrid grdDataItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GradientTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstIEDs;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Shows either stripped LD names or full domain names, depending on which FillLDNames path
        /// filled it.
        /// </summary>
        private System.Windows.Forms.ListBox lstLDs;
        /// <summary>
        /// Entries use the CBRef[vendor (MAC)] or CBRef[MAC] text that dtSetFilter parses, so their
        /// format must stay in step with that parser.
        /// </summary>
        private System.Windows.Forms.ListBox lstDataset;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnFilter;
        private System.Windows.Forms.Panel panel2;
        private GlassButton btnSelect;
        private GlassButton btnCancel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Shows "No &lt;display type&gt; data items found" after a filter that yields no rows.
        /// </summary>
        private System.Windows.Forms.Label warningLabel;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMACAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// Added fifth in AddRange, so this data type column is grid column index 4.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        /// <summary>
        /// Shows the localized "select an IED" or "select a dataset" prompts from dtSetFilter, and
        /// is cleared by btnFilter_Click.
        /// </summary>
        private System.Windows.Forms.Label lblMsg;
    }
}
