/*
 * Lets the user pick sample-value channels for a chart, either from a stream stored in the global
 * dataset collection or from one read out of a PCAP file. The first constructor splits the stream
 * key into an ID and a source MAC, fills the MAC and rate list boxes with matching datasets, and
 * loads the first match into the grid, one row per channel. The PCAP constructor fills the grid
 * straight from the captured stream's structure. Pressing Select marks the chosen channels, sets
 * their scale factors, appends their names to itemList and closes the dialog with OK. Callers then
 * read itemList and SelectedDataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Obsaro;

namespace Obsaro
{
    public partial class frmSelectSVDataItem : Form
    {
        private GlobalVariables m_GlobalVars;
        private string ChartName = "";
        private string lSVID = "";
        private string maxConfigItem = "Maximum number of chart is eight";
        /// <summary>
        /// Required sample rate for new streams; zero turns the rate check in both selection
        /// methods off, and any other value must equal _currentSmplRate.
        /// </summary>
        private int streamRange;
        private bool fromPCAPFile;
        /// <summary>
        /// Rate of the stream now in the grid, set while rows are filled: SmpRate for stored
        /// datasets and smplRate + 1 for PCAP streams.
        /// </summary>
        private int _currentSmplRate;
        private string streamError = "Can configure only streams with same Sample Rate.\nSelected stream's sample rate is differ from previously configured one.";
        private SVDataSet m_SelectedSVData;
        private string svID = string.Empty;
        private string svMACAdd = string.Empty;
        /// <summary>
        /// Datasets kept by fillList, only the first one per distinct rate, and the only ones
        /// getSVDtSet searches.
        /// </summary>
        private List<SVDataSet> dtSetList = new List<SVDataSet>();
        /// <summary>
        /// Public result read by the caller: one "svID.part.label" string per selected channel,
        /// without duplicates, growing with each Select press for the life of the form.
        /// </summary>
        public List<string> itemList = new List<string>();
        /// <summary>
        /// Grid row whose Tag becomes SelectedDataSet. It is reset to 0 on each refill and moved by
        /// clicks on a data row.
        /// </summary>
        private int lRowIndex;


        /// <summary>
        /// Constructor
        /// </summary>
        public frmSelectSVDataItem(GlobalVariables _GlobalVar, string _ChartName, string svID, int _streamRange, bool fromPCAP)
        {
            // Any exception, such as a key without an underscore in getSVDetails, is only logged,
            // so the form can still open with empty lists or grid.
            try
            {
                // Keeps only the second dot-separated piece of the chart name: "A.B" gives "B",
                // "A.B.C" also gives "B", and a name with no dot is kept whole.
                String[] Splitstr = _ChartName.Split(".".ToCharArray());
                InitializeComponent();
                m_GlobalVars = _GlobalVar;
                if (Splitstr.Length > 1)
                    ChartName = Splitstr[1];
                else ChartName = _ChartName;
                lSVID = svID;
                this.fromPCAPFile = fromPCAP;
                streamRange = _streamRange;
                _currentSmplRate = 0;
                listBoxMacAdd.Items.Clear();
                listBoxSVRate.Items.Clear();
                // Order matters: getSVDetails sets svID and svMACAdd, fillList builds dtSetList
                // from them, and only then can getSVDtSet find a dataset to show.
                getSVDetails(lSVID);
                fillList(lSVID, svMACAdd, fromPCAP);
                fillDataSet(getSVDtSet(lSVID, svMACAdd));
                // Starts each dialog with an empty result list, so names come only from this
                // session's selections.
                itemList = new List<string>();
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// To Get the SV Details
        /// </summary>
        /// <param name="strSVID"></param>
        private void getSVDetails(String strSVID)
        {
            svID = string.Empty;
            // The MAC is taken after the last underscore, so IDs that contain underscores survive.
            // "AB_CD_MAC" gives svID "AB_CD" and MAC "MAC", while "AB_MAC" takes the else branch.
            // A key with no underscore throws on index 1, and the constructor logs it.
            string[] svIDSplitStr = strSVID.Split(new char[] { '_' });
            if (svIDSplitStr.Length > 2)
            {
                for (int i = 0; i < svIDSplitStr.Length - 1; i++)
                {
                    if (svID == string.Empty)
                        svID = svIDSplitStr[i];
                    else
                        svID = svID + "_" + svIDSplitStr[i];
                }
                svMACAdd = svIDSplitStr[svIDSplitStr.Length - 1];
            }
            else
            {
                svID = svIDSplitStr[0];
                svMACAdd = svIDSplitStr[1];
            }
            // Overwrites the constructor's full key with the bare ID, which fillList then compares
            // against each dataset's svID.
            lSVID = svID;
        }

        /// <summary>
        /// CTOR for pCap file.
        /// </summary>
        public frmSelectSVDataItem(GlobalVariables _GlobalVar, SVHelper.PCAPSV_Struct pCapStruct)
        {
            try
            {
                InitializeComponent();
                m_GlobalVars = _GlobalVar;
                // A stream range of 0 means the rate check never blocks a PCAP selection.
                this._currentSmplRate = streamRange = 0;
                listBoxMacAdd.Items.Clear();
                listBoxSVRate.Items.Clear();
                lSVID.Equals(pCapStruct.svID);
                // The MAC list shows only the captured source MAC, and the rate list stays empty
                // for PCAP streams.
                listBoxMacAdd.Items.Add(pCapStruct.sMAC);
              
                fillDataSet(pCapStruct);
                itemList = new List<string>();
            }
            catch (Exception _Exception)
            {
                LogUtils.Instance.WriteToLog(_Exception.Message + "\t" + _Exception.StackTrace);
            }
        }


        /// <summary>
        /// Subroutine to Fill the List
        /// </summary>
        /// <param name="strSVID"></param>
        private void fillList(String strSVID, string svMACAdd, bool fromPCAP)
        {
            try
            {
                listBoxMacAdd.Items.Clear();
                dtSetList = new List<SVDataSet>();
                foreach (SVDataSet _DataSet in m_GlobalVars._SVDatasetCollection)
                {
                    // A dataset must match both the ID and the MAC. The inner lSVID checks repeat
                    // the ID test, because getSVDetails has already set lSVID to the same value.
                    if (_DataSet.SourceMACAdd.Equals(svMACAdd) && _DataSet.svID.Equals(strSVID))
                    {
                        if (!listBoxMacAdd.Items.Contains(_DataSet.SourceMACAdd) && lSVID.Equals(_DataSet.svID))
                            listBoxMacAdd.Items.Add(_DataSet.SourceMACAdd);
                        if (!fromPCAP)
                        {
                            // Live datasets are listed and de-duplicated at SmpRate + 1; 79 is
                            // stored and shown as 80. The boxed ints are compared by value, so
                            // each rate appears once and only its first dataset goes into
                            // dtSetList.
                            if (!listBoxSVRate.Items.Contains(_DataSet.SmpRate + 1) && lSVID.Equals(_DataSet.svID))
                            {
                                listBoxSVRate.Items.Add(_DataSet.SmpRate + 1);
                                dtSetList.Add(_DataSet);
                            }
                        }
                        else
                        {
                            // PCAP datasets are listed at their raw SmpRate, without the offset
                            // used for live data.
                            if (!listBoxSVRate.Items.Contains(_DataSet.SmpRate) && lSVID.Equals(_DataSet.svID))
                            {
                                listBoxSVRate.Items.Add(_DataSet.SmpRate);
                                dtSetList.Add(_DataSet);
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                LogUtils.Instance.WriteToLog(_Exception.Message + "\t" + _Exception.StackTrace);
            }
        }

        /// <summary>
        /// Builds one grid row per captured channel, numbered from 1 and labelled "Chnl_n", the
        /// same form getDefaultValue uses for non-64 lengths. The rows are added after any existing
        /// ones, and errors are swallowed.
        /// </summary>
        private void fillDataSet(SVHelper.PCAPSV_Struct pCapStruct)
        {
            try
            {
                int InCrement = 0;
                // Four bytes per channel: 16 channels give "64", which sends Select down the 9-2LE
                // path.
                lblDtSetLgth.Text = ((pCapStruct.NoOfChannels)*4).ToString();
                for (int i = 0; i < pCapStruct.NoOfChannels; i++)
                {
                    GrdDataItem.Rows.Add();
                    // The Tag holds the captured structure itself, not an SVDataSet.
                    GrdDataItem[0, InCrement].Tag = pCapStruct;
                    GrdDataItem[0, InCrement].Value = (i+1);
                    GrdDataItem[1,InCrement].Value="Chnl_" + (i+1);
                    GrdDataItem[2,InCrement].Value = pCapStruct.svID;
                    GrdDataItem[3,InCrement].Value = "  -  ";
                    GrdDataItem[4,InCrement].Value = pCapStruct.dMAC;
                    GrdDataItem[5,InCrement].Value = pCapStruct.sMAC;
                    GrdDataItem[6,InCrement].Value = pCapStruct.svDataset;
                    GrdDataItem[7,InCrement].Value = "-";
                    GrdDataItem[8, InCrement].Value = "Integer";
                    _currentSmplRate = pCapStruct.smplRate + 1;
                    InCrement++;
                }
            }
            catch
            {
                /// No implementation
            }
        }

        /// <summary>
        /// Subroutine to Fill the Dataset
        /// </summary>
        /// <param name="svDtSet"></param>
        private void fillDataSet(SVDataSet svDtSet)
        {
            try
            {
                // A null dataset, as getSVDtSet returns when nothing matches, leaves the grid as
                // it was.
                if (svDtSet == null) return;                             
                GrdDataItem.Rows.Clear();
                lRowIndex = 0;
                int InCrement = 0;
                lblDtSetLgth.Text = (svDtSet.SampleLength).ToString();
                // Walks the sample in 4-byte slots and keeps every other one, so SampleLength 64
                // gives 16 slots and 8 rows. The channelList is indexed by slot i, so it needs an
                // entry for each kept slot, or the loop throws and the grid is left partly filled.
                for (int i = 0; i < svDtSet.SampleLength / 4; i++)
                {
                    string[] splitStr = { "/" };
                    // The DatSet is split on "/" into two parts: "IED1/DS1" puts "IED1" in column
                    // 3 and "DS1" in column 6. Without a slash, column 3 gets the "  -  " marker
                    // and column 6 gets the whole text, or " - " if it is empty.
                    string[] strDataSet = svDtSet.DatSet.Split(splitStr, StringSplitOptions.None);

                    // SmpDataOrder 0 keeps the odd slots (1, 3, 5 and so on) and 1 keeps the even
                    // slots. Any other value keeps none, and the grid stays empty.
                    if ((svDtSet.SmpDataOrder == 0 && i % 2 == 1) || (svDtSet.SmpDataOrder == 1 && i % 2 == 0))
                    {
                       
                        GrdDataItem.Rows.Add();
                        GrdDataItem[0, InCrement].Tag = svDtSet;
                        // Row numbering uses InCrement, not the slot, so rows read Channel1,
                        // Channel2 and so on, whichever slots were kept.
                        GrdDataItem[0, InCrement].Value = "Channel" + (InCrement + 1);

                        // An empty label gets a default here and is written back to the shared
                        // channel object, so it stays once the form closes.
                        if (string.IsNullOrEmpty(svDtSet.channelList[i].selectedDefaultLabel))
                            svDtSet.channelList[i].selectedDefaultLabel = getDefaultValue(svDtSet.SampleLength, InCrement + 1);
                        GrdDataItem[1, InCrement].Value = svDtSet.channelList[i].selectedDefaultLabel;

                        GrdDataItem[2, InCrement].Value = svDtSet.svID;
                        if (strDataSet.Length > 1)
                            GrdDataItem[3, InCrement].Value = strDataSet[0].ToString();
                        else
                            GrdDataItem[3, InCrement].Value = "  -  ";
                        GrdDataItem[4, InCrement].Value = svDtSet.LD;
                        GrdDataItem[5, InCrement].Value = svDtSet.SourceMACAdd;
                        if (strDataSet.Length > 1)
                            GrdDataItem[6, InCrement].Value = strDataSet[1].ToString();
                        else
                        {
                            if (svDtSet.DatSet == "")
                                svDtSet.DatSet = " - ";
                            GrdDataItem[6, InCrement].Value = svDtSet.DatSet;
                        }
                        GrdDataItem[7, InCrement].Value = svDtSet.SampleLength;
                       
                        if (svDtSet.SmpDataType == 0)
                            GrdDataItem[8, InCrement].Value = "Integer";
                        else
                            GrdDataItem[8, InCrement].Value = "Float";

                        // Scale by label: ".Amp" gives 0.001, ".Vol" gives 0.01, any other label
                        // gives 1. The offset is reset to 0, again on the shared channel objects.
                        if (svDtSet.channelList[i].selectedDefaultLabel.Contains(".Amp"))
                        {
                            svDtSet.channelList[i].selectedSmplScaleFactor = 0.001;
                        }
                        else if (svDtSet.channelList[i].selectedDefaultLabel.Contains(".Vol"))
                        {
                            svDtSet.channelList[i].selectedSmplScaleFactor = 0.01;
                        }
                        else
                        {
                            svDtSet.channelList[i].selectedSmplScaleFactor = 1;
                        }

                        svDtSet.channelList[i].selectedSmplOffSet = 0;
                        _currentSmplRate = svDtSet.SmpRate;
                        InCrement++;
                    }
                }
                // Pre-selects every row, so pressing Select without touching the grid takes all
                // channels.
                if (GrdDataItem.Rows.Count > 0)
                    GrdDataItem.SelectAll();
            }
            catch (Exception _Exception)
            {
                LogUtils.Instance.WriteToLog(_Exception.Message + "\t" + _Exception.StackTrace);
            }
        }

        /// <summary>
        /// For a 64-byte sample, channels 1 to 4 are the current labels and 5 to 8 the voltage
        /// labels. Any other number returns an empty string. Other lengths give "Chnl_" plus the
        /// number: 12 gives "Chnl_12".
        /// </summary>
        private string getDefaultValue(int sampleLength, int i)
        {
            string strDefaultValue = string.Empty;
            if (sampleLength == 64)
            {
                if (i == 1)
                {
                    strDefaultValue = "IA.Amp";
                }
                else if (i == 2)
                {
                    strDefaultValue = "IB.Amp";
                }
                else if (i == 3)
                {
                    strDefaultValue = "IC.Amp";
                }
                else if (i == 4)
                {
                    strDefaultValue = "IN.Amp";
                }
                else if (i == 5)
                {
                    strDefaultValue = "VA.Vol";
                }
                else if (i == 6)
                {
                    strDefaultValue = "VB.Vol";
                }
                else if (i == 7)
                {
                    strDefaultValue = "VC.Vol";
                }
                else if (i == 8)
                {
                    strDefaultValue = "VN.Vol";
                }
            }
            else
            {
                strDefaultValue = "Chnl_" + (i);
            }
            return strDefaultValue;
        }

        private void listBoxMacAdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid from getSVDtSet, which matches on the svID and svMACAdd fields,
                // so the result comes from those fields and not from the MAC item that was
                // clicked.
                fillDataSet(getSVDtSet(listBoxMacAdd.SelectedItem.ToString(), svMACAdd));              
            }
            catch (Exception _Exception)
            {
                LogUtils.Instance.WriteToLog(_Exception.Message + "\t" + _Exception.StackTrace);
            }
        }

        /// <summary>
        /// Returns the first dataset in dtSetList whose svID equals the svID field and whose source
        /// MAC equals the argument, or null if none does. The strSVID argument is not read.
        /// </summary>
        private SVDataSet getSVDtSet(string strSVID, string svMACAdd)
        {
            SVDataSet _dtSet = null;
            try
            {
                foreach (SVDataSet svDs in dtSetList)
                {
                    if (svID.Equals(svDs.svID) && svMACAdd.Equals(svDs.SourceMACAdd))
                    {
                        _dtSet = svDs;
                        break;
                    }
                }
            }
            catch (Exception _Exception)
            {
                LogUtils.Instance.WriteToLog(_Exception.Message + "\t" + _Exception.StackTrace);
            }
            return _dtSet;
        }

        /// <summary>
        /// To get Or set the Selected Dataset.
        /// </summary>
        public SVDataSet SelectedDataSet
        {
            get { return m_SelectedSVData; }
            set { m_SelectedSVData = value; }
        }


        /// <summary>
        /// When Selection button is clicked
        /// </summary>
        private void btnSelection_Click(object sender, EventArgs e)
        {
            // A length of "64", from a 64-byte dataset or a 16-channel capture, matches channels
            // by default label. Every other length matches them by channel ID.
            if (lblDtSetLgth.Text == "64")
            {
                fillChannelSelection9_2LE();
                return;               
            }
            fillChannelSelection();
        }

        /// <summary>
        /// 9-2LE selection. For each selected row it finds the channel whose default label equals
        /// column 1 and marks it for display and live data. It sets the scale, type and order from
        /// the row's dataset, adds a unique item name, and closes with OK.
        /// </summary>
        private void fillChannelSelection9_2LE()
        {
            try
            {
                if (!(GrdDataItem.Rows.Count > 0)) return;
                // Only streams at the already configured rate may be added; with streamRange 80, a
                // grid at rate 80 passes and one at 79 shows the warning and keeps the dialog
                // open.
                if (this._currentSmplRate != streamRange && streamRange != 0)
                {
                    MessageBox.Show(streamError, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;                    
                }

                if (GrdDataItem.SelectedRows.Count == 0)
                {
                    // English fallback, used when the localized resource file or manager throws
                    // while being loaded.
                    string strSelectDataItemMsg = "Please select a data item";
                    try
                    {
                        string messageFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager MesResxMngr = new System.Resources.ResourceManager(messageFileName, typeof(frmParent).Assembly);

                        strSelectDataItemMsg = MesResxMngr.GetString("frmSelectSVDataItemString1");
                    }
                    catch
                    {
                        /// No implementation
                    }                 
                    MessageBox.Show(strSelectDataItemMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                // Guards against a selection that is not tied to a real grid row.
                if (GrdDataItem.SelectedRows[0].Index == -1) return;
                for (int iCtr = 0; iCtr < GrdDataItem.Rows.Count; iCtr++)
                {
                    if (GrdDataItem.Rows[iCtr].Selected)
                    {                       
                        // The Tag is read as an SVDataSet; the channel list is that dataset's, so
                        // the flags set here change the shared dataset objects.
                        foreach (SVChannels svC in (GrdDataItem[0, iCtr].Tag as SVDataSet).channelList)
                        {
                            if (svC.selectedDefaultLabel == GrdDataItem[1,iCtr].Value.ToString())
                            {
                                svC.selectedItem = true;
                                svC.selectLiveData = true;
                                if (svC.selectedDefaultLabel.Contains(".Amp"))
                                {
                                    svC.selectedSmplScaleFactor = 0.001;
                                }
                                else if (svC.selectedDefaultLabel.Contains(".Vol"))
                                {
                                    svC.selectedSmplScaleFactor = 0.01;
                                }
                                else
                                {
                                    svC.selectedSmplScaleFactor = 1;
                                }
                                // The custom label starts out equal to the default label.
                                svC.selectedCustomLabel = svC.selectedDefaultLabel;
                                svC.selectedSmplOffSet = 0;
                                svC.selectedSmplType = (GrdDataItem[0, iCtr].Tag as SVDataSet).SmpDataType;
                                svC.selectedSmplOrder = (GrdDataItem[0, iCtr].Tag as SVDataSet).SmpDataOrder;
                                string itemName = "";
                                // Name is svID, then the IED part of the dataset, or the source
                                // MAC from column 5 when there is none, then the label. "SV1",
                                // "IED1" and "IA.Amp" give "SV1.IED1.IA.Amp".
                                if (GrdDataItem[3, iCtr].Value.ToString() == "  -  ")
                                    itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[5, iCtr].Value.ToString() + "." + GrdDataItem[1, iCtr].Value.ToString();
                                else
                                    itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[3, iCtr].Value.ToString() + "." + GrdDataItem[1, iCtr].Value.ToString();

                                // Only the first matching channel per row is handled; a name
                                // already in itemList is not added twice.
                                if (itemList.Contains(itemName))
                                    break;
                                itemList.Add(itemName);
                                break;
                            }
                        }
                    }
                }

                // The dataset of the last clicked row, or row 0 if none was clicked since the
                // refill, becomes SelectedDataSet.
                if (GrdDataItem[0, lRowIndex].Tag != null)
                    m_SelectedSVData = (GrdDataItem[0, lRowIndex].Tag as SVDataSet);
                // Setting DialogResult closes a modal dialog and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Selection for lengths other than 64: same checks and flow as the 9-2LE path, but it
        /// matches channels by their channel ID in column 0 and can fill in a missing default
        /// label.
        /// </summary>
        private void fillChannelSelection()
        {
            try
            {
                if (!(GrdDataItem.Rows.Count > 0)) return;
                if (this._currentSmplRate != streamRange && streamRange != 0)
                {
                    MessageBox.Show(streamError, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (GrdDataItem.SelectedRows.Count == 0)
                {
                    string strSelectDataItemMsg = "Please select a data item";
                    try
                    {
                        string messageFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager MesResxMngr = new System.Resources.ResourceManager(messageFileName, typeof(frmParent).Assembly);

                        strSelectDataItemMsg = MesResxMngr.GetString("frmSelectSVDataItemString1");
                    }
                    catch
                    {
                        /// No implementation
                    }                  
                    MessageBox.Show(strSelectDataItemMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
               
                if (GrdDataItem.SelectedRows[0].Index == -1) return;
                for (int iCtr = 0; iCtr < GrdDataItem.Rows.Count; iCtr++)
                {
                    if (GrdDataItem.Rows[iCtr].Selected)
                    {  
                        foreach (SVChannels svC in (GrdDataItem[0, iCtr].Tag as SVDataSet).channelList)
                        {
                            // Matches the channel whose ID text equals column 0, such as
                            // "Channel3".
                            if (svC.channelID == GrdDataItem[0, iCtr].Value.ToString())
                            {
                                svC.selectedItem = true;
                                svC.selectLiveData = true;

                                if (string.IsNullOrEmpty(svC.selectedDefaultLabel))
                                    svC.selectedDefaultLabel = getDefaultValue(GrdDataItem.Rows.Count * 8, int.Parse(svC.channelID.Replace("Channel", "")));

                                if (svC.selectedDefaultLabel.Contains(".Amp"))
                                {
                                    svC.selectedSmplScaleFactor = 0.001;
                                }
                                else if (svC.selectedDefaultLabel.Contains(".Vol"))
                                {
                                    svC.selectedSmplScaleFactor = 0.01;
                                }
                                else
                                {
                                    svC.selectedSmplScaleFactor = 1;
                                    // Channels without a current or voltage label take their grid
                                    // ID, such as "Channel3", as their label.
                                    svC.selectedDefaultLabel = GrdDataItem[0, iCtr].Value.ToString();
                                }
                                svC.selectedCustomLabel = svC.selectedDefaultLabel;
                                svC.selectedSmplOffSet = 0;

                                svC.selectedSmplType = (GrdDataItem[0, iCtr].Tag as SVDataSet).SmpDataType;
                                svC.selectedSmplOrder = (GrdDataItem[0, iCtr].Tag as SVDataSet).SmpDataOrder;
                                string itemName = "";
                                // Current and voltage channels are named by label from column 1;
                                // other channels are named by channel ID from column 0. Either way
                                // the middle part is column 3, or column 6's dataset text when
                                // column 3 holds "  -  ".
                                if ((svC.selectedDefaultLabel.Contains(".Amp")) || (svC.selectedDefaultLabel.Contains(".Vol")))
                                {
                                    if (GrdDataItem[3, iCtr].Value.ToString() == "  -  ")
                                        itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[6, iCtr].Value.ToString() + "." + GrdDataItem[1, iCtr].Value.ToString();
                                    else
                                        itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[3, iCtr].Value.ToString() + "." + GrdDataItem[1, iCtr].Value.ToString();                                            
                                }
                                else
                                {
                                    if (GrdDataItem[3, iCtr].Value.ToString() == "  -  ")
                                        itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[6, iCtr].Value.ToString() + "." + GrdDataItem[0, iCtr].Value.ToString();
                                    else
                                        itemName = GrdDataItem[2, iCtr].Value.ToString() + "." + GrdDataItem[3, iCtr].Value.ToString() + "." + GrdDataItem[0, iCtr].Value.ToString(); 
                                }

                                // Duplicates are not added again, and the break stops at the first
                                // match in the row.
                                if (itemList.Contains(itemName))
                                    break;
                                itemList.Add(itemName);
                                break;
                            }
                        }
                    }
                }

                if (GrdDataItem[0, lRowIndex].Tag != null)
                    m_SelectedSVData = (GrdDataItem[0, lRowIndex].Tag as SVDataSet);
                DialogResult = DialogResult.OK;
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        #region Events
                
        /// <summary>
        /// Wired to both CellClick and CellContentClick; a header click (row -1) keeps the last
        /// remembered data row.
        /// </summary>
        private void GrdDataItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                lRowIndex = e.RowIndex;
        }
        

        /// <summary>
        /// Cancel Button Clicked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns Cancel without touching itemList or SelectedDataSet; channel fields already
            // changed while the grid was filled stay changed.
            DialogResult = DialogResult.Cancel;
        }

        #endregion Events

    }
}
