/*
 * Collects the sampled-value channels placed on the charts of the tree view and turns them into
 * per-stream lists of IDs, MAC addresses, sample rates, channel masks, scale factors and offsets.
 * It then hands them to one shared SVHelper in m_GlobalVars, either to capture live packets, save
 * them to a PCAP file and read that file back, or to replay an existing PCAP file. Trigger, GOOSE
 * and delay settings are kept in m_GlobalVars dictionaries keyed by the trimmed record name from
 * cmbFileName, and entries are created there on first use. The smaller helpers map display names
 * to channel positions, map trigger condition strings to TriggerFlags codes, set bits in
 * eight-character channel masks, check chart display names and write timestamped lines to the
 * status list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Obsaro
{
    /// <summary>
    /// Class which includes function to select parameter.
    /// </summary>
    public partial class frmSVTrendContainer : Form
    {
        /// <summary>
        /// Combines all the SVID & MAC Address selected in the graph and places them in lists.
        /// Also combines all the signals within the graph & concatenates them.
        /// Handles pcap file creation for Phasor & Samples.
        /// </summary>
        /// <returns></returns>
        private bool startSniffer()
        {
            // Reset first so that any early return leaves no stale file name behind; a value is
            // only set once at least one channel mask is found.
            pCapFileName = string.Empty;
            bool ret = false;
            List<string> macAdd = new List<string>();
            List<string> SVID = new List<string>();
            List<string> smplRates = new List<string>();
                       
            List<string> dispCh = new List<string>();

            List<string> uniqueID = new List<string>();
            // Cleared so that the list holds only the svID_MAC_label keys of the current chart
            // selection.
            m_GlobalVars.SVItemLst.Clear();
            try
            {
                // 72 slots, all "0" by default, filled 24 per stream (see the offset below), so
                // three streams fit side by side.
                string[] arrScaleFactor = (from i in Enumerable.Repeat("0", 72) select i).ToArray<string>();
                string[] arrChannelOffSetInfo = (from i in Enumerable.Repeat("0", 72) select i).ToArray<string>();
                List<string> arrSV = new List<string>();
                int nSVStreamCount = 0;
                // uniqueID and _SVChannels both start empty and always grow together, so a
                // stream's position in uniqueID is also its index in _SVChannels.
                m_GlobalVars._SVMapping.Clear();
                m_GlobalVars._SVChannels.Clear();
               
                foreach (TreeNode nodes in treeView.Nodes)
                {
                    // Only top-level nodes tagged with a DGroup are read; other roots are skipped.
                    if ((nodes.Level == 0) && (nodes.Tag is DGroup))
                    {
                        // The mask length is the largest SampleLength / 8 of any dataset whose
                        // svID_MAC appears anywhere in the node name (a substring match). For
                        // example, a SampleLength of 64 gives an 8-character mask.
                        int maxsamplenumber = 0;
                        foreach (SVDataSet svDataset in m_GlobalVars._SVDatasetCollection)
                        {
                            if ((nodes.Name.Contains(svDataset.svID + "_" + svDataset.SourceMACAdd)) && (svDataset.SampleLength / 8 > maxsamplenumber))
                                maxsamplenumber = svDataset.SampleLength / 8;
                        }

                        string str = string.Empty;
                        // The mask has one '0'/'1' character per channel. It is kept per stream
                        // and accumulates across every series of that stream.
                        str = str.PadRight(maxsamplenumber, '0');
                        foreach (TreeNode node in nodes.Nodes)
                        {
                            // Each child node is expected to carry a DChart in its Tag.
                            DChart grpdchart = node.Tag as DChart;
                            foreach (DSeries series in grpdchart.Series)
                            {
                                if (series.Tag is SVChannels)
                                {
                                    //Now to handle the channel order we are reading and displaying the smapled value in the correct order.
                                    //For this we are calculating the display position by reading the Display name
                                    int index = 0;
                                    // The same svID_MAC key is used for uniqueID and arrSV, so
                                    // both lists see a stream the same way.
                                    string streamKey = (series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress;
                                    int streamPos = uniqueID.IndexOf(streamKey);
                                    // A stream already seen continues from its stored mask, so
                                    // channels from other charts or series are kept. A new stream
                                    // starts with an all-'0' mask of the computed length.
                                    str = (streamPos >= 0) ? m_GlobalVars._SVChannels[streamPos].SVChannel : string.Empty.PadRight(maxsamplenumber, '0');
                                    char[] modifiedCh1 = str.ToCharArray();
                                    // getDisplayVal is 1-based, so "Channel3" sets index 2 and
                                    // "VA.Vol" sets index 4. A name it cannot place returns 0,
                                    // giving index -1, which throws and ends the method through
                                    // the outer catch with false.
                                    modifiedCh1[getDisplayVal((series.DisplayName)) - 1] = '1';
                                    str = new string(modifiedCh1);
                                    int svPos = arrSV.IndexOf(streamKey);
                                    // A stream not yet in arrSV is given the next position,
                                    // arrSV.Count, because it is appended only further down. For
                                    // example, the second stream's channel 3 goes to slot 24 + 2 =
                                    // 26.
                                    nSVStreamCount = (svPos >= 0 ? svPos : arrSV.Count) * 24;
                                    arrScaleFactor[getDisplayVal((series.DisplayName)) - 1 + nSVStreamCount] = series.channelScaleFactor.ToString();
                                    arrChannelOffSetInfo[getDisplayVal((series.DisplayName)) - 1 + nSVStreamCount] = series.channelOffSet.ToString();

                                    // The svID_MAC key registers each stream only once. This keeps
                                    // SVID, macAdd and smplRates parallel, with one entry per
                                    // stream in first-seen order.
                                    if (!uniqueID.Contains((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress))
                                    {
                                        uniqueID.Add((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress);
                                        SVID.Add((series.Tag as SVChannels).selectedSVID);
                                        macAdd.Add((series.Tag as SVChannels).selectedMACAddress);
                                        smplRates.Add((series.Tag as SVChannels).selectedSmplRate.ToString());
                                        StreamChannel strChn = new StreamChannel();
                                        strChn.SVID = (series.Tag as SVChannels).selectedSVID;
                                        strChn.SVMACAdd = (series.Tag as SVChannels).selectedMACAddress;
                                        strChn.SVChannel = str;
                                        m_GlobalVars._SVChannels.Add(strChn);
                                        // The new entry is the last one, so its index is Count -
                                        // 1.
                                        index = m_GlobalVars._SVChannels.Count - 1;
                                    }
                                    else
                                    {
                                        // A stream already seen reuses its own
                                        // StreamChannel entry.
                                        index = streamPos;
                                    }

                                    // With no default label, the series display name is stored
                                    // into the tag itself, so the label stays on the SVChannels
                                    // object after this call.
                                    if (string.IsNullOrEmpty((series.Tag as SVChannels).selectedDefaultLabel))
                                    {
                                        (series.Tag as SVChannels).selectedDefaultLabel = series.DisplayName;
                                    }

                                    // Written back in both cases. For a known stream this stores
                                    // the new bit added to its mask; for a new stream it is the
                                    // same value set just above.
                                    m_GlobalVars._SVChannels[index].SVChannel = str;

                                    // The item key also includes the label, so each labelled
                                    // channel of a stream is listed once.
                                    if (!m_GlobalVars.SVItemLst.Contains((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress + "_" + (series.Tag as SVChannels).selectedDefaultLabel))
                                    {
                                        m_GlobalVars.SVItemLst.Add((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress + "_" + (series.Tag as SVChannels).selectedDefaultLabel);
                                    }
                                    // Each distinct stream is listed once, in first-seen order;
                                    // its place in arrSV gives its 24-slot offset above.
                                    if (!arrSV.Contains((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress))
                                    {
                                        arrSV.Add((series.Tag as SVChannels).selectedSVID + "_" + (series.Tag as SVChannels).selectedMACAddress);
                                    }

                                }
                            }
                        }
                    }
                }
                
                dispCh.Clear();
                
                foreach (StreamChannel ch in m_GlobalVars._SVChannels)
                {
                    // Only a mask that is exactly eight '0' characters is skipped; masks of any
                    // other length always pass.
                    if (ch.SVChannel != "00000000")
                    {
                        dispCh.Add(ch.SVChannel);
                    }
                }
                // Without any mask, false is returned before any folder, file or SVHelper is
                // created.
                if (dispCh.Count == 0)
                {
                    return ret;
                }
                // The SVHelper is created once and then reused by every later call.
                if (m_GlobalVars.m_SVScanInstnce == null)
                {
                    m_GlobalVars.m_SVScanInstnce = new SVHelper(m_GlobalVars);
                }

                // The name is the record name, "_SV_" and the ComTrade start time written as
                // yyyyMMddTHHmmss.
                pCapFileName = cmbFileName.Text + "_SV_" + m_GlobalVars.commonComTradeStartTime.ToString("yyyy") + m_GlobalVars.commonComTradeStartTime.ToString("MM") + m_GlobalVars.commonComTradeStartTime.ToString("dd") + "T" + m_GlobalVars.commonComTradeStartTime.ToString("HH") + m_GlobalVars.commonComTradeStartTime.ToString("mm") + m_GlobalVars.commonComTradeStartTime.ToString("ss");

                // The folder sits in the user's Documents folder under Obsaro\ComtradeFile, and a
                // subfolder with the same name as the file holds the capture.
                string sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Obsaro\ComtradeFile\" + pCapFileName + "\\";
                //if folder does not exist create folder
                if (!System.IO.Directory.Exists(sPath))
                {
                    System.IO.Directory.CreateDirectory(sPath);
                }

                // A failed delete is ignored, and the run continues with the old file in place.
                try
                {
                    //if file exists then delete
                    if (File.Exists(sPath + pCapFileName + ".PCAP"))
                    {
                        File.Delete(sPath + pCapFileName + ".PCAP");
                    }
                }
                catch
                {
                }

                TriggerStruct strct = null;
                int nGooseStream = 0;
                gooseTriggerSet gs = null;

                //Fetch the record settings sent by the user
                if (m_GlobalVars.tgrLst.Count <= 0 || !m_GlobalVars.tgrLst.ContainsKey(cmbFileName.Text.Trim()))
                {
                    strct = new TriggerStruct();
                    strct.itemLst = new List<TriggerItem>();
                    strct.trgrType = -1;
                    m_GlobalVars.tgrLst.Add(cmbFileName.Text.Trim(), strct);
                }
                // Does the same for GOOSE trigger settings with a fresh gooseTriggerSet.
                if (m_GlobalVars.gooseTgrLst.Count <= 0 || !m_GlobalVars.gooseTgrLst.ContainsKey(cmbFileName.Text.Trim()))
                {
                    gs = new gooseTriggerSet();
                    m_GlobalVars.gooseTgrLst.Add(cmbFileName.Text.Trim(), gs);
                }
                
                TriggerStruct tgrSettings = m_GlobalVars.tgrLst[cmbFileName.Text.Trim()];
                List<svTriggerSet> trgSVProcessed = new List<svTriggerSet>();
                List<gooseTriggerSet> trgGOOSEProcessed = new List<gooseTriggerSet>();
                
                try
                {
                    // gs is replaced by the stored set. If the lookup or the count throws,
                    // nGooseStream stays 0.
                    gs = m_GlobalVars.gooseTgrLst[cmbFileName.Text.Trim()];
                    nGooseStream = gs.gooseRef.Count();
                }
                catch
                {
                }

                // The GOOSE list always holds exactly one set, the one for this record.
                trgGOOSEProcessed.Add(gs);
                List<string> SVComb = new List<string>();
                // One trigger set is built for every known dataset, using the trigger items whose
                // node key matches that dataset.
                foreach (SVDataSet svDataset in m_GlobalVars._SVDatasetCollection)
                {
                    svTriggerSet trg = new svTriggerSet();
                    int serialNumber = 0;
                    foreach (TriggerItem itm in tgrSettings.itemLst)
                    {
                        if (itm.trgrNode == svDataset.svID + "_" + svDataset.SourceMACAdd)
                        {
                            // The channel number is the text after the first seven characters, so
                            // a value such as "Channel5" gives 5 and fills slot 4 of each array.
                            serialNumber = Convert.ToInt32(itm.trgrChnl.Substring(7, itm.trgrChnl.Length - 7));
                            trg.channelsSelected[serialNumber - 1] = "1";
                            trg.f_wave[serialNumber - 1] = itm.trgrVal;
                            trg.triggerCondition[serialNumber - 1] = itm.trgrCndtn;
                        }
                    }
                    trg.macAddress = svDataset.SourceMACAdd;
                    trg.svID = svDataset.svID;
                    // svID and MAC are checked separately, each against the selected lists, not as
                    // a pair; a match adds the set to those passed to the helper.
                    if (SVID.Contains(trg.svID) && macAdd.Contains(trg.macAddress))
                    {
                        trgSVProcessed.Add(trg);
                    }
                    // SVComb lists every known dataset, selected or not.
                    if (!SVComb.Contains(svDataset.svID + "_" + svDataset.SourceMACAdd))
                    {
                        SVComb.Add(svDataset.svID + "_" + svDataset.SourceMACAdd);
                    }

                }
                configTrigger trgSettings = new configTrigger();
                trgSettings.gooseTrigger = trgGOOSEProcessed;
                trgSettings.numGOOSEStream = nGooseStream;
                // One SV stream is counted per distinct svID_MAC pair selected on the charts.
                trgSettings.numSVStream = SVID.Count;
                trgSettings.postTriggerTime = tgrSettings.trgrPost;
                trgSettings.preTriggerTime = tgrSettings.trgrPre;
                trgSettings.svTrigger = trgSVProcessed;

                // With the PCAP option cleared, packets are captured live; otherwise an existing
                // file is replayed.
                if (!rBtnPCAP.Checked)
                {
                    statusDisplay("");

                    int timeNumber = 0;
                    double timeDisplayinterval = 0;
                    if (rBtnTrigger.Checked)
                    {
                        try
                        {
                            // Invalid pre or post values show a message and return false before
                            // anything is started.
                            trgSettings.postTriggerTime = Convert.ToInt32(txtPostVal.Text);
                        }
                        catch
                        {
                            MessageBox.Show("Please enter a valid post trigger value");
                            return false;
                        }
                        try
                        {
                            trgSettings.preTriggerTime = Convert.ToInt32(txtPreVal.Text);
                        }
                        catch
                        {
                            MessageBox.Show("Please enter a valid pre trigger value");
                            return false;
                        }
                        // In trigger mode the capture length is post + pre, and the display
                        // interval is (minutes * 60 + seconds) * 1000 ms. For example, 1 min 30 s
                        // gives 90000.
                        timeNumber = trgSettings.postTriggerTime + trgSettings.preTriggerTime;
                        timeDisplayinterval = Convert.ToDouble((minTxtPeriod.Value * 60 + secTxtPeriod.Value) * 1000);

                        m_GlobalVars.m_SVScanInstnce.preTrigger = Convert.ToInt32(txtPreVal.Text.Trim());
                        m_GlobalVars.m_SVScanInstnce.postTrigger = Convert.ToInt32(txtPostVal.Text.Trim());
                    }
                    else
                    {
                        // Without a trigger, the length is the seconds box only, times 1000 (5 s
                        // gives 5000), and the minutes box is not used.
                        m_GlobalVars.m_SVScanInstnce.preTrigger = m_GlobalVars.m_SVScanInstnce.postTrigger = 0;
                        timeNumber = (int)secTxtPeriod.Value * 1000;
                        timeDisplayinterval = 0;
                    }

                    List<int> delaySetting = new List<int>();
                    try
                    {
                        // Uses the stored delays when an entry exists. Otherwise an entry is
                        // created with one zero delay per group in groupList.
                        if (m_GlobalVars._SVDelay.Count > 0 && m_GlobalVars._SVDelay.ContainsKey(cmbFileName.Text.Trim()))
                        {
                            if (m_GlobalVars._SVDelay[cmbFileName.Text.Trim()] != null)
                            {
                                delaySetting = m_GlobalVars._SVDelay[cmbFileName.Text.Trim()].delaySet;
                            }
                        }
                        else
                        {
                            // The key is added with null and then filled. If creating the settings
                            // throws, the null entry stays and the empty delay list is used.
                            m_GlobalVars._SVDelay.Add(cmbFileName.Text.Trim(), null);
                            delaySetting = new List<int>();
                            for (int itmGrp = 0; itmGrp < groupList.Count; itmGrp++)
                            {
                                delaySetting.Add(0);
                            }
                            DelaySettings delaysetngs = new DelaySettings(cmbFileName.Text.Trim(), delaySetting);
                            m_GlobalVars._SVDelay[cmbFileName.Text.Trim()] = delaysetngs;
                        }
                    }
                    catch
                    {
                    }
                    // Any false from the helper ends the run with false, before the file name is
                    // published.
                    if (!m_GlobalVars.m_SVScanInstnce.startSniffer(macAdd, SVID, dispCh, smplRates, "", arrScaleFactor.ToList(), arrChannelOffSetInfo.ToList(),
                        timeNumber, timeDisplayinterval, trgSettings, rBtnTrigger.Checked, chkAlgnSmplCount.Checked, delaySetting, uniqueID)) return false;

                    m_GlobalVars.SVFileName = pCapFileName;

                    // The capture is saved to the PCAP file first and then read back, so the read
                    // always sees the finished file.
                    if (!m_GlobalVars.m_SVScanInstnce.savingSVpackets(pCapFileName, sPath, cmbFileName.Text, rBtnTrigger.Checked)) return false;
                    //Now the offline file is complete. We are now going to read this new file

                    if (!m_GlobalVars.m_SVScanInstnce.readSVFromFile(rBtnTrigger.Checked)) return false;                    
                }
                else
                {
                    // An empty path starts nothing, yet the method still returns true.
                    if (!string.IsNullOrEmpty(txtFile.Text.Trim()))
                    {
                        // The PCAP driver is set up before the streams are configured and the file
                        // is played.
                        m_GlobalVars.m_SVScanInstnce.InitializeDriverPCAP();
                        List<int> delaySetting = new List<int>();
                        if (m_GlobalVars._SVDelay.Count > 0 && m_GlobalVars._SVDelay.ContainsKey(cmbFileName.Text.Trim()) && m_GlobalVars._SVDelay[cmbFileName.Text.Trim()] != null)
                        {
                            delaySetting = m_GlobalVars._SVDelay[cmbFileName.Text.Trim()].delaySet;
                        }
                        // A replay has no trigger, so timed length from the seconds box is used.
                        // As in a capture, the streams are numbered by the selected IDs, in the
                        // order of the groups whose charts take them.
                        if (!m_GlobalVars.m_SVScanInstnce.startSniffer(macAdd, SVID, dispCh, smplRates, "", arrScaleFactor.ToList(), arrChannelOffSetInfo.ToList(), (int)secTxtPeriod.Value * 1000, 0, null, false, chkAlgnSmplCount.Checked, delaySetting, uniqueID))
                        return false;

                        if (!m_GlobalVars.m_SVScanInstnce.startPCAPSVFromFile(txtFile.Text.Trim())) return false;
                    }
                }
                // Reached only when the chosen path did not return false.
                ret = true;
            }
            catch (Exception ex)
            {
                // Any exception, including a channel slot out of range, is logged with its stack
                // trace and turns the result into false.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// Returns the trigger condition code for the given condition and trigger type.
        /// </summary>
        /// <param name="strCdtn"></param>
        /// <param name="trgType"></param>
        /// <returns></returns>
        private int getConditionVal(string strCdtn, int trgType)
        {
            // Stays -1 for an unknown trigger type or a condition string that is not matched.
            int val = -1;
            if (trgType == (int)TriggerFlags.bitmap)
            {
                switch (strCdtn)
                {
                    // The less-or-equal case is written "=<" here and must be passed in that exact
                    // form.
                    case ">=":
                        val = (int)TriggerFlags.bitPositive;
                        break;
                    case "=<":
                        val = (int)TriggerFlags.bitNegative;
                        break;
                    case "==":
                        val = (int)TriggerFlags.bitEqual;
                        break;
                }
            }
            else if (trgType == (int)TriggerFlags.analog)
            {
                // For analog triggers the condition string is ignored, and every case gives the
                // dead-band code.
                val = (int)TriggerFlags.analogDeadBand;
            }
            else if (trgType == (int)TriggerFlags.peak)
            {
                switch (strCdtn)
                {
                    case ">=":
                        val = (int)TriggerFlags.peakPositive;
                        break;
                    case "=<":
                        val = (int)TriggerFlags.peakNegative;
                        break;
                    case "==":
                        val = (int)TriggerFlags.peakEqual;
                        break;
                }
            }
            return val;

        }

        /// <summary>
        /// Function to obtain and calculate the values to be displayed in the channel order
        /// </summary>
        /// <param name="displayString"></param>
        /// <returns></returns>
        private int getDisplayVal(string displayString)
        {
            // Returns 0 when the name matches none of the cases below.
            int val = 0;
            if (displayString.Contains("Channel"))
            {
                // Every "Channel" substring is removed and the rest is parsed, so "Channel12"
                // gives 12. A non-numeric rest makes int.Parse throw to the caller.
                val = int.Parse(displayString.Replace("Channel", ""));
            }
            else
            {
                switch (displayString)
                {
                    case "IA.Amp":
                        val = 1;
                        break;
                    case "IB.Amp":
                        val = 2;
                        break;
                    case "IC.Amp":
                        val = 3;
                        break;
                    case "IN.Amp":
                        val = 4;
                        break;
                    case "VA.Vol":
                        val = 5;
                        break;
                    case "VB.Vol":
                        val = 6;
                        break;
                    case "VC.Vol":
                        val = 7;
                        break;
                    case "VN.Vol":
                        val = 8;
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// Function used to find out the bit in the 8-bit based on Channel Name
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="chnlSelection"></param>
        /// <returns></returns>
        private string setChannelBit(string chnlID,string chnlSelection)
        {
            //Now we see that there are atleast two sets of channel names
            //1. Original name which could be used when user selects what SV channels are there
            //2. Name which is common for Main as well as Tap channels.
            StringBuilder sb = new StringBuilder(chnlSelection);
            //First we need to eliminate differentiation between the taps
            try
            {
                // Only the part before the first '.' counts, so "IA.Amp" and any other name with
                // an "IA" prefix both set position 0.
                string strChnlID = chnlID.Split('.')[0].Trim();
                // The mask must have at least eight characters. Otherwise setting a bit throws,
                // the catch swallows it, and the mask comes back unchanged, as it does for an
                // unknown prefix.
                switch (strChnlID)
                {
                    case "IA":
                        sb[0] = '1';
                        break;

                    case "IB":
                        sb[1] = '1';
                        break;

                    case "IC":
                        sb[2] = '1';
                        break;

                    case "IN":
                        sb[3] = '1';
                        break;

                    case "VA":
                        sb[4] = '1';
                        break;

                    case "VB":
                        sb[5] = '1';
                        break;

                    case "VC":
                        sb[6] = '1';
                        break;

                    case "VN":
                        sb[7] = '1';
                        break;
                }
            }
            catch
            {
            }
            // The caller must use the returned string, because assigning to the parameter does not
            // change the caller's variable.
            return chnlSelection = sb.ToString();
        }

        /// <summary>
        /// To check that no display name is empty or appears twice in a chart.
        /// </summary>
        /// <returns></returns>
        private bool displayNameValidation()
        {
            // Any false result breaks out of every loop, so the first bad name decides the
            // outcome.
            bool ret = true;
            try
            {
                foreach (TreeNode node in treeView.Nodes)
                {
                    ret = true;
                    foreach (TreeNode child in node.Nodes)
                    {
                        DChart chart = child.Tag as DChart;
                        // The shared displayList is cleared for each chart, so the same name may
                        // appear on different charts.
                        displayList.Clear();
                        foreach (DSeries series in chart.Series)
                        {
                            // Empty-name checks trim the name, but duplicate checks compare it
                            // untrimmed, so "A" and "A " count as different.
                            if (series.DisplayName.Trim() == "")
                            {
                                ret = false;
                                break;
                            }
                            if (!displayList.Contains(series.DisplayName))
                            {
                                displayList.Add(series.DisplayName);
                            }
                            else
                            {
                                ret = false;
                                break;
                            }

                            if (!ret) break;
                        }
                        if (!ret) break;
                    }
                    if (!ret) break;
                }
            }
            catch
            {
                // An exception, such as a child node without a DChart, counts as failed
                // validation.
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Used to display the string in LogList.
        /// </summary>
        /// <param name="strLog"></param>
        private void fillStatusLog(string strLog)
        {
            try
            {
                // Four columns are created but only the first two are filled: a UTC timestamp with
                // milliseconds and the message.
                statusLogColumns = new string[4];
                statusLogColumns[0] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                statusLogColumns[1] = strLog;
                itmStatus = new ListViewItem(statusLogColumns);
                // Inserting at index 0 keeps the newest entry at the top of the list.
                statsLog.Items.Insert(0, itmStatus);
                if (statsLog.Columns.Count > 2)
                {
                    // The third column, when present, is given zero width so it stays hidden.
                    statsLog.Columns[2].Width = 0;
                }
            }
            catch
            { }
        }

      
    }
}
