/*
 * Sends the configured GN and GP items in m_GlobalVars.IEDColl to every instrument they name, one
 * device at a time, then reports per-device results in a message box, the F6150Status notification
 * text and the application log. DownloadToF6Device drives the run: it builds a name-to-address map
 * with GetConfiguredDeviceList, asks for confirmation through CheckGNGPDevicesList when an item's
 * address is not in that map, then for each device connects, sets the heartbeat, and sends GN
 * items, datasets and GP items in that order. GetItemAddress is the one matching rule every step
 * uses to pick the items of a device, so all steps agree on which items belong where. Instrument
 * settings are copied from the global settings XML into m_GlobalVars by
 * SetHertBeatAndSubScriptionMode, and the fields gnItemIndex and gpItemIndex carry index state
 * from one item to the next within a run. SetCultureInfo swaps the English message texts for
 * localized ones and has effect only on messages built after it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Threading;
using System.IO;
using F6InterComm;
using Obsaro;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro
{
    /// <summary>
    /// Holds no instrument connection of its own; each DownloadToF6Device call creates a fresh
    /// InstrumentHelper and closes it before returning, so an instance can be reused for several
    /// downloads.
    /// </summary>
    class F6DownloadHelper
    {
        #region Vars

        /// <summary>
        /// Shared state read and written by every method: the GN/GP item collections, the
        /// name-to-address overrides in _InstrumentIPList, the heartbeat and mode settings, the
        /// source and IGMP group lists, and the status and log outputs.
        /// </summary>
        GlobalVariables m_GlobalVars;
        /// <summary>
        /// The message texts below are English defaults; SetCultureInfo overwrites them, and the
        /// download code reads them at the moment each result line is built.
        /// </summary>
        private string sVerifyConnection = "Verify connection";

        /// <summary>
        /// Shown, and the download ends, when the configured device map comes out empty.
        /// </summary>
        string sConfiguredDeviseIsNone = "Could not send data to instrument." + "\n" +
                                        "Please configure GN/GP and try again.";
        string sDwnldComplete = "Download completed successfully";
        string sDwnldFailed = "Download failed";

        string sCommaMsg = " Comma is not allowed in Device name";
        string sNameAssignedMsg = "The name is assigned for another instrument, Do you want to overwrite it?";
        string sConnErrMsg = "Could not connect to";
        string sDevAddrMsg = ", device address: ";
        string sHrtBtMsg = "Could not set Heart beat to";
        string sGNDwnldErrMsg = "Error in uploading GN to";
        string sGNDwnldSuccMsg = "Successfully uploaded GN to";
        string sDataseterrMsg = "Error in uploading Dataset to";
        string sDatasetSuccMsg = "Successfully uploaded Dataset to";
        string sGPDwnldErrMsg = "Error in uploading GP to";
        string sGPDwnldSuccMsg = "Successfully uploaded GP to";

        string sDownloadInfoCap = "Upload Information";

        /// <summary>
        /// Device name to address map built at the start of each download; CheckGNGPDevicesList
        /// reads it, so it must be filled by GetConfiguredDeviceList before that check runs.
        /// </summary>
        Dictionary<string, string> configuredDevList;

        /// <summary>
        /// A value of -1 means no index has been handed out yet. Both fields are reset only at the
        /// start of DownloadToF6Device, so they carry over between items and between devices of one
        /// run.
        /// </summary>
        int gnItemIndex = -1;
        int gpItemIndex = -1;
        #endregion Vars

        #region Functions

        /// <summary>
        /// Loads the frmInstrumentConfig resource set through GStaticVars and replaces each message
        /// text with its localized form. If loading throws partway, texts assigned before the
        /// failure keep their new values, the rest keep the English defaults, and the error is only
        /// logged.
        /// </summary>
        public void SetCultureInfo(string Value)
        {
            try
            {
                string sResourceFile;
                sResourceFile = GStaticVars.GetLanguageResourceFile("frmInstrumentConfig");

                ResourceManager resources = new ResourceManager(sResourceFile, typeof(frmParent).Assembly);

                sCommaMsg = resources.GetString("String200");
                sNameAssignedMsg = resources.GetString("String201");
                // A space is appended to every prefix that is later followed by a device name, so
                // the localized prefix and the name do not run together.
                sConnErrMsg = resources.GetString("String202") + " "; //"Could not connect to";
                // The localized label is wrapped in ", " and ": " so that it reads like the
                // default text placed between the device name and its address.
                sDevAddrMsg = ", " + resources.GetString("String203") + ": "; //", device address: ";
                sHrtBtMsg = resources.GetString("String204") + " "; //"Could not set Heart beat to";
                sGNDwnldErrMsg = resources.GetString("String205") + " "; //"Error in uploading GN to";
                sGNDwnldSuccMsg = resources.GetString("String206") + " "; //"Successfully uploaded GN to";
                sDataseterrMsg = resources.GetString("String207") + " "; //"Error in uploading Dataset to";
                sDatasetSuccMsg = resources.GetString("String208") + " "; //"Successfully uploaded Dataset to";
                sGPDwnldErrMsg = resources.GetString("String209") + " "; //"Error in uploading GP to";
                sGPDwnldSuccMsg = resources.GetString("String210") + " "; //"Successfully uploaded GP to";

                sVerifyConnection = resources.GetString("String4") + " ";

                // Two resource strings are joined with ". " and a newline so that the result keeps
                // the two-line form of the default text.
                sConfiguredDeviseIsNone = resources.GetString("String214") + ". " + "\n" +
                                            resources.GetString("String215");
                sDwnldComplete = resources.GetString("String216");
                sDwnldFailed = resources.GetString("String217");
                sDownloadInfoCap = resources.GetString("String218");
            }
            catch (Exception Ex)
            {

                // Failures here do not stop the program; the message texts simply stay as they
                // were.
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);

            }
        }

        /// <summary>
        /// Stores the shared GlobalVariables for all later calls; nothing from it is read until a
        /// download runs.
        /// </summary>
        public F6DownloadHelper(GlobalVariables GlobalVars) 
        {
            m_GlobalVars = GlobalVars;
        }

        /// <summary>
        /// For each GN and GP item, maps its address through GetItemAddress and looks for that
        /// value among the addresses of configuredDevList; items without a match are listed by
        /// their raw DeviceAddress under a GN or GP heading. Returns false only when the user
        /// answers No to the prompt, otherwise true. Example: items (name X, address 1) and (name
        /// X, address 2), with X absent from _InstrumentIPList; the map keeps only X→1, so the
        /// second item's address 2 has no match and appears under the missing list.
        /// </summary>
        bool CheckGNGPDevicesList()
        {
            bool succ = true;
            StringBuilder gnSB = new StringBuilder();
            StringBuilder gpsb = new StringBuilder();

            if (m_GlobalVars.IEDColl.GNConfItems != null && m_GlobalVars.IEDColl.GNConfItems.Count > 0)
            {
                for (int iGNCnt = 0; iGNCnt < m_GlobalVars.IEDColl.GNConfItems.Count; iGNCnt++)
                {
                    // Compares against the addresses in configuredDevList, which may come from
                    // _InstrumentIPList, so the item's address is taken as GetItemAddress maps it.
                    var lstDevices = from Device in
                                         configuredDevList.Cast<KeyValuePair<string, string>>()
                                     where Device.Value.Equals
                                         (GetItemAddress(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName, m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress))
                                     select Device.Value;

                    // No configured device uses this address, so the item would never be sent to
                    // any instrument.
                    if (lstDevices.Count() == 0)
                    {
                        // Skips an address whose text already appears in the collected list, so an
                        // address shared by several items is listed once.
                        if (!gnSB.ToString().Contains(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress))
                        {
                            gnSB.Append(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress + "\n");
                        }
                    }
                }
            }

            // Same check for GP items, collected in a separate list so that the prompt can report
            // GN and GP under separate headings.
            if (m_GlobalVars.IEDColl.GPConfItems != null && m_GlobalVars.IEDColl.GPConfItems.Count > 0)
            {
                for (int iGPCnt = 0; iGPCnt < m_GlobalVars.IEDColl.GPConfItems.Count; iGPCnt++)
                {
                    var lstDevices = from Device in
                                         configuredDevList.Cast<KeyValuePair<string, string>>()
                                     where Device.Value.Equals
                                         (GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress))
                                     select Device.Value;

                    if (lstDevices.Count() == 0)
                    {
                        if (!gpsb.ToString().Contains(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress))
                        {
                            gpsb.Append(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress + "\n");
                        }
                    }
                }
            }

            // GN entries come first, then GP entries; with neither list filled, no prompt is shown
            // and the method returns true.
            StringBuilder sbAllMessages = new StringBuilder();
            if (gnSB.Length > 0)
            {
                sbAllMessages.Append("Device Address not configured in GN:\n");
                sbAllMessages.Append(gnSB);
            }

            if (gpsb.Length > 0)
            {
                sbAllMessages.Append("Device Address not configured in GP:\n");
                sbAllMessages.Append(gpsb);
            }

            if (sbAllMessages.Length > 0)
            {
                // Answering No stops the download before any instrument is contacted.
                if (MessageBox.Show(sbAllMessages.ToString() + "\n Do you still want to proceed ?",
                    frmParent.confirmMsgTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    succ = false;
                }
            }

            return succ;
        }

        /// <summary>
        /// Download to F6 Device
        /// </summary>
        public void DownloadToF6Device()
        {
            // Runs the whole download. Any exception outside the per-device close is caught below,
            // which ends the loop, so later devices are not tried and the partial results in sb
            // are not shown to the user.
            F6InterComm.InstrumentHelper istrumentHelper = null;
            try
            {
                // Clears the index state left by a previous run so that item numbering starts
                // over.
                gpItemIndex = -1;
                gnItemIndex = -1;
                //make sure instrument.dll is re-instantiated when
                //downloading.
                istrumentHelper = new InstrumentHelper();
                // Used only by ConnectToDevice to check that the instrument responds before the
                // helper connects to it.
                F6InterComm.F6InstrumentPanel InstruConn = new F6InterComm.F6InstrumentPanel();


                // Rebuilt every run from the current GN and GP items so that edits made since the
                // last download are included.
                configuredDevList = GetConfiguredDeviceList();

                // The map is empty only when there are no GN and no GP items, because the first
                // item examined is always added.
                if (configuredDevList.Count == 0)
                {
                    MessageBox.Show(sConfiguredDeviseIsNone, frmParent.FailedMsgTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return;
                }

                if (!CheckGNGPDevicesList())
                {
                    //No need to proceed
                    return;
                }

                // Collects one block of result lines per device; the whole text is shown to the
                // user and written to the log at the end.
                StringBuilder sb = new StringBuilder();

                int iDevicesCnt = 0;
                // Devices are processed in map order, which is the order GetConfiguredDeviceList
                // added them: devices from GN items first, then the rest from GP items.
                foreach (KeyValuePair<string, string> IEDDevice in configuredDevList)
                {

                    // A separator line is placed before every device block except the first one.
                    if (iDevicesCnt > 0)
                        sb.Append("\n------------------------------------------------------\n");

                    iDevicesCnt = iDevicesCnt + 1;

                    //- Verify the Connetion to the RCM
                    if (!ConnectToDevice(istrumentHelper, InstruConn, IEDDevice.Value))
                    {
                        // A device that cannot be reached gets only this error line; the continue
                        // also skips the per-device CloseInstrument further down.
                        sb.Append(sConnErrMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                        continue;
                    }

                    // Fixed 200 ms pauses separate the instrument commands. A heartbeat failure
                    // only adds an error line, and the GN, dataset and GP steps still run for the
                    // device.
                    Thread.Sleep(200);

                    // - Set the Heart Beat and subscrition mode for F6150
                    if (!SetInstrumentHeartBeats(istrumentHelper))
                        sb.Append(sHrtBtMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");

                    Thread.Sleep(200);

                    // - Download the GN
                    bool dataCheck_GN = false;
                    // dataCheck_GN is true only when at least one GN item maps to this device, so
                    // a device with no GN items gets neither a success nor an error line here.
                    if (!DownloadGNItems(istrumentHelper, IEDDevice.Value, out dataCheck_GN))
                    {
                        // A GN failure skips the dataset and GP steps for this device, and also
                        // skips its CloseInstrument call.
                        sb.Append(sGNDwnldErrMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                        continue;
                    }
                    else if (dataCheck_GN == true)
                    {
                        sb.Append(sGNDwnldSuccMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                    }

                    // A dataset failure adds an error line, but GP items are still sent. The
                    // success line is added whenever any GP item exists in the whole collection,
                    // not only when this device has GP items.
                    Thread.Sleep(200);
                    // -Download the Dataset
                    if (!DownloadDataset(istrumentHelper, IEDDevice.Value))
                    {
                        sb.Append(sDataseterrMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                    }
                    else if (m_GlobalVars.IEDColl.GPConfItems.Count > 0)
                        sb.Append(sDatasetSuccMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");

                    Thread.Sleep(200);

                    // - Download the GP Items
                    bool dataCehck_GP = false;
                    // Uses the same dataCheck rule as GN: the success line appears only when GP
                    // items were found for this device.
                    if (!DownloadGPItems(istrumentHelper, IEDDevice.Value, out dataCehck_GP))
                    {
                        sb.Append(sGPDwnldErrMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                    }
                    else if (dataCehck_GP == true)
                    {
                        sb.Append(sGPDwnldSuccMsg + " " + IEDDevice.Key + " " + sDevAddrMsg + " " + IEDDevice.Value + "\n");
                    }
                    
                    // Closes the connection before the next device connects; a failure here is
                    // only logged, so the loop moves on to the remaining devices.
                    try
                    {
                        istrumentHelper.CloseInstrument();
                    }
                    catch (Exception Ex)
                    {

                        LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                    }
                }

                // The same result text goes to the message box, to the F6150Status notification
                // text (with a leading newline) and to the application log as an Info entry.
                string strMessage = sb.ToString();

                MessageBox.Show(strMessage, sDownloadInfoCap,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                //Added as requested for use in Notification window
                m_GlobalVars.F6150Status = "\n" + sb.ToString();

                //send download results to log
                m_GlobalVars._ApplicationLog.AddNewLog("Downloaded to instrument", sb.ToString(), AppLog.LogTypes.Info);
            }

            catch (Exception Ex)
            {

                // The full exception is kept in the log file, while the user sees only the short
                // failure text and the application log gets the exception message.
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);

                MessageBox.Show(sDwnldFailed + ".", frmParent.FailedMsgTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                //send download results to log
                m_GlobalVars._ApplicationLog.AddNewLog("Download failed", "Download config to instrument failed: - "
                    + Ex.Message + ". \n Please check the f6Inter log file", AppLog.LogTypes.Error);

            }
            finally
            {
                // Runs on every exit path, including the early returns, so the helper is closed
                // even after a per-device close has already happened; close errors here are logged
                // and not rethrown.
                try
                {
                    if (istrumentHelper != null)
                    {
                        istrumentHelper.CloseInstrument();
                    }
                }
                catch (Exception Ex)
                {

                    LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Gathers the distinct DataSet objects of the GP items mapped to DeviceAddress, taking
        /// each from the item's DA or, when that is null, from IEDColl.FindDataSet using the item's
        /// control block, dataset and application IDs. Each dataset then gets its retransmission
        /// times set and is sent. Returns false when any send reports failure or when anything
        /// throws, which also stops the remaining datasets from being sent.
        /// </summary>
        private bool DownloadDataset(InstrumentHelper oIstrumentHelper, string DeviceAddress)
        {
            // A short 100 ms pause before the first dataset command.
            Thread.Sleep(100);
            DataSet _DataSet;
            ArrayList ListDSToSet = new ArrayList();
            bool result = true;
            try
            {
                for (int i = 0; i < m_GlobalVars.IEDColl.GPConfItems.Count; i++)
                {
                    // Uses the same address mapping as GetConfiguredDeviceList, so the datasets
                    // sent here belong to the same items that the device was listed for.
                    if (GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName, m_GlobalVars.IEDColl.GPConfItems[i].DeviceAddress).Equals(DeviceAddress))
                    {
                        _DataSet = m_GlobalVars.IEDColl.GPConfItems[i].Da.Dataset;
                        if (_DataSet == null)
                        {
                            _DataSet = m_GlobalVars.IEDColl.FindDataSet(m_GlobalVars.IEDColl.GPConfItems[i].ControlBlockRef, m_GlobalVars.IEDColl.GPConfItems[i].DatasetRef, m_GlobalVars.IEDColl.GPConfItems[i].ApplicationID);
                        }
                        // Several GP items can share one dataset; it is sent only once, because
                        // Contains compares the entries in the list.
                        if (!(ListDSToSet.Contains(_DataSet)))
                            ListDSToSet.Add(_DataSet);
                    }
                }
                // With no GP items for this device, nothing is sent and the result stays true.
                if (ListDSToSet.Count > 0)
                {
                    // The publishing bit is whatever value the last settings read left in
                    // m_GlobalVars. A value of 1 marks every collected dataset as TestMode before
                    // any of them is sent.
                    if (m_GlobalVars.InstrumntPublishingBit == 1)
                    {
                        for (int i = 0; i < ListDSToSet.Count; i++)
                        {
                            DataSet oDataSet = (ListDSToSet[i]) as DataSet;
                            oDataSet.TestMode = true;
                        }
                    }
                    for (int i = 0; i < ListDSToSet.Count; i++)
                    {
                        _DataSet = (ListDSToSet[i]) as DataSet;
                        SetHertBeatAndSubScriptionMode();
                        // The settings read just above leaves the test mode bit at -2 when it
                        // could not be loaded; in that case -1 is passed to the instrument
                        // instead.
                        if (m_GlobalVars.InstrumntTestModeBit == -2)
                        {
                            m_GlobalVars.InstrumntTestModeBit = -1;
                        }
                        // The timing values are stored as text; if any of them is not an integer,
                        // Int32.Parse throws, the catch returns false, and the remaining datasets
                        // are skipped.
                        oIstrumentHelper.SetRetransmissionTime
                            (
                            m_GlobalVars.InstrumntTestModeBit,
                            Int32.Parse(_DataSet.MinTime),
                            Int32.Parse(_DataSet.Multipler),
                            Int32.Parse(_DataSet.MaxTime)
                            );

                        // A control block reference containing "$RG$" marks the dataset as not
                        // GOOSE; the GN and GP steps apply the same rule.
                        if (_DataSet.ControlBlockRef.Contains("$RG$"))
                            _DataSet.isGoose = false;
                        else
                            _DataSet.isGoose = true;

                        // A failed send marks the whole result false, but the loop goes on to send
                        // the remaining datasets.
                        if (!oIstrumentHelper.SendDataSetInfo(_DataSet, m_GlobalVars._AllowAnySourceIP))
                        {
                            result = false;
                        }
                    }
                }
                else
                    if (m_GlobalVars.IEDColl.GPConfItems.Cast<GPConfigItem>().Any(gp => DeviceAddress.Equals(GetItemAddress(gp.DeviceName, gp.DeviceAddress))))
                        result = false;
            }
            catch
            {
                // Any exception, including a null dataset or a parse error, becomes a plain false
                // with nothing logged.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends each GN item mapped to DeviceAddress through InstrumentSetInput. Before sending,
        /// it copies the source and multicast addresses onto the item's dataset, records the
        /// multicast group and source in F6IGMPGroupLst, and works out the item's index. dataCheck
        /// reports whether any item matched the device. A failed send sets the result to false, but
        /// the remaining items are still sent.
        /// </summary>
        private bool DownloadGNItems(InstrumentHelper oIstrumentHelper, string DeviceAddress, out bool dataCheck)
        {
            string DestinationAdd = "";
            int ISGoose = 0;
            DA gnItemDA = null;
            DA[] gnItemDAs = null;
            DataSet _DataSet = null;
            DO parentDO = null;
            bool result = true;
            dataCheck = false;
            try
            {
                if (m_GlobalVars.IEDColl.GNConfItems != null && m_GlobalVars.IEDColl.GNConfItems.Count > 0)
                {
                    for (int i = 0; i < m_GlobalVars.IEDColl.GNConfItems.Count; i++)
                    {
                        if (DeviceAddress == GetItemAddress(m_GlobalVars.IEDColl.GNConfItems[i].DeviceName, m_GlobalVars.IEDColl.GNConfItems[i].DeviceAddress))
                        {
                            // Set before any other check, so it stays true even when the item is
                            // skipped further down.
                            dataCheck = true;
                            DestinationAdd = "";
                            ISGoose = 0;
                            gnItemDA = m_GlobalVars.IEDColl.GNConfItems[i].Da;
                            if (gnItemDA != null && gnItemDA != null)
                            {
                                _DataSet = gnItemDA.Dataset;
                                if (_DataSet == null)
                                {
                                    // Fallback lookup used when the DA carries no dataset
                                    // reference; if this also finds nothing, the item is skipped
                                    // silently and the result stays true.
                                    _DataSet = m_GlobalVars.IEDColl.FindDataSet(gnItemDA.ControlBlockRef, gnItemDA.DatasetRef, gnItemDA.ApplicationID);
                                }
                                if (_DataSet != null)
                                {
                                    bool isDefService = false;
                                    foreach (F6SrcInfo oF6SrcInfo in m_GlobalVars.F6SrcInfoLst)
                                    {
                                        // The identifier is the plain concatenation of control
                                        // block ref, dataset ref and application ID, with no
                                        // separator between them.
                                        if (oF6SrcInfo.f6Identifier == _DataSet.ControlBlockRef +
                                                                        _DataSet.DataSetRef +
                                                                        _DataSet.ApplicationID)
                                        {
                                            // A matching entry whose source address contains
                                            // "Source" makes the item be skipped entirely: no IGMP
                                            // entry is made, nothing is sent, and the result is
                                            // left unchanged.
                                            if (oF6SrcInfo.srcAddress.Contains("Source"))
                                            {
                                                isDefService = true;
                                                break;
                                            }
                                            // Only the first matching entry is used; when there is
                                            // no match at all, the dataset keeps whatever
                                            // addresses it already had.
                                            _DataSet.MulticastAddress = oF6SrcInfo.multicastAddress;
                                            _DataSet.SrcIPAddress = oF6SrcInfo.srcAddress;
                                            break;
                                        }
                                    }

                                    if (isDefService)
                                    {
                                        continue;
                                    }

                                    //check and configure IGMPGroup for subscribing
                                    bool isMulticastPresent = false;
                                    // Subscribing needs each multicast group listed once, with
                                    // every source that publishes to it. An existing group
                                    // receives the dataset's source address if that address is not
                                    // yet in its list.
                                    foreach (F6IGMPGroup oF6IGMPGroup in m_GlobalVars.F6IGMPGroupLst)
                                    {
                                        if (_DataSet.MulticastAddress == oF6IGMPGroup.multicastIP)
                                        {
                                            isMulticastPresent = true;
                                            bool isSrcPresent = false;
                                            foreach (string oSrcIP in oF6IGMPGroup.srcIP)
                                            {
                                                if (oSrcIP == _DataSet.SrcIPAddress)
                                                {
                                                    isSrcPresent = true;
                                                    break;
                                                }
                                            }

                                            if (isSrcPresent)
                                                break;

                                            oF6IGMPGroup.srcIP.Add(_DataSet.SrcIPAddress);
                                            break;
                                        }
                                    }
                                    // A new group is created only when no group has this multicast
                                    // address and the address is not empty, so datasets without a
                                    // multicast address add nothing.
                                    if (!isMulticastPresent &&
                                            !string.IsNullOrEmpty(_DataSet.MulticastAddress))
                                    {
                                        F6IGMPGroup oF6IGMPGroup = new F6IGMPGroup();
                                        oF6IGMPGroup.multicastIP = _DataSet.MulticastAddress;
                                        oF6IGMPGroup.srcIP = new List<string>() { _DataSet.SrcIPAddress };
                                        m_GlobalVars.F6IGMPGroupLst.Add(oF6IGMPGroup);
                                    }

                                     // gnItemIndex is a class field. It is reset to -1 at the
                                     // start of DownloadToF6Device and before each parent-DO count,
                                     // so items without a parent DO keep advancing it.
                                     gnItemDAs = null;
                                   // With a parent DO, the index counts the dataset's DOs and DAs
                                   // whose DADOIndex is below the top parent's, starting from -1.
                                   // Example: parent index 5, DOs at 1, 3 and 7, DAs at 2 and 6;
                                   // three entries come before it, so gnItemIndex becomes 2.
                                   if(gnItemDA.ParentDO != null)
                                    {
                                        parentDO = gnItemDA.FindTopParentDO();
                                        gnItemIndex = -1;

                                        for(int iDOcnt = 0; iDOcnt < _DataSet.DOs.Count; iDOcnt++)
                                        {
                                            if (_DataSet.DOs[iDOcnt].DADOIndex < parentDO.DADOIndex)
                                            { gnItemIndex = gnItemIndex + 1; }
                                        }

                                        // include all DAs that comes before
                                        for (int iDACnt = 0; iDACnt < _DataSet.DAs.Count; iDACnt++)
                                        {
                                            if (_DataSet.DAs[iDACnt].DADOIndex < parentDO.DADOIndex)
                                            { gnItemIndex = gnItemIndex + 1; }
                                            
                                        }
                                    }
                                    else
                                    {
                                        // Without a parent DO, the single DA is sent on its own
                                        // and the index steps on from its current value; right
                                        // after a parent-DO item that got 2, this item gets 3.
                                        gnItemDAs = new DA[] { gnItemDA };

                                        gnItemIndex = gnItemIndex + 1;
                                        
                                    }
                                    // The destination MAC address comes from the dataset, not from
                                    // the item.
                                    DestinationAdd = _DataSet.DestMACAddress;
                                    if (_DataSet.ControlBlockRef.Contains("$RG$"))
                                        _DataSet.isGoose = false;
                                    else
                                        _DataSet.isGoose = true;


                                    // ISGoose starts at 1 or 2 according to the dataset's ISGoose
                                    // flag, then is overridden to 4 when the "$RG$" rule marked
                                    // the dataset as not GOOSE. Example: a "$RG$" control block
                                    // always ends up as 4.
                                    if (!_DataSet.ISGoose)
                                        ISGoose = 1;
                                    else
                                        ISGoose = 2;

                                    if (!_DataSet.isGoose)
                                        ISGoose = 4;

                                    try
                                    {
                                        // Still -1 only when no DOs or DAs came before the parent,
                                        // so the index is clamped to 0; note that one preceding
                                        // entry also gives 0.
                                        if (gnItemIndex == -1)
                                            gnItemIndex = 0;

                                        // A false return or an exception from the instrument call
                                        // only marks this item as failed; the loop goes on with
                                        // the next item.
                                        if (!oIstrumentHelper.InstrumentSetInput(_DataSet,
                                                                                m_GlobalVars.IEDColl.GNConfItems[i],
                                                                                 DestinationAdd, ISGoose, gnItemDAs, parentDO,
                                                                                 gnItemIndex, m_GlobalVars._AllowAnySourceIP))
                                        {
                                            result = false;
                                        }
                                    }
                                    catch
                                    {
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // An exception at this level is logged and sets result to false.
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// CodedEnum - Switch on Range Bit String - 
        /// wriet 
        /// 01=0,
        /// 10=1,
        /// 11=2
        /// 
        /// </summary>
        /// <param name="gnItem"></param>
        /// <param name="parentDO"></param>
        private void SwitchCodedEnumGNToBitString(GNConfigItem gnItem, DO parentDO)
        {

            // Turns every CodedEnum DA into a Bitstring: the item's own DA, its Value, each DA of
            // parentDO and each DA of parentDO's direct InnerDOs, with values rewritten by
            // MapCodedEnumValToBitString. The DA objects are changed in place, so every holder of
            // them sees the new type. Example: a DA with DefaultValue "2 (10)" becomes a Bitstring
            // with "10". DAs nested deeper than one InnerDO level are not visited.
            IEnumerable<DA> opDoStVal = null;
            IEnumerable<DO> opDo = null;
            IEnumerable<DA> opDoStValInner = null;

            if (gnItem != null
                && gnItem.Da != null &&
                gnItem.Da.DataType == DA.DataTypes.CodedEnum)
            {

                gnItem.Da.DataType = DA.DataTypes.Bitstring;
                gnItem.Da.DefaultValue = MapCodedEnumValToBitString(gnItem.Da.DefaultValue);
                gnItem.Value = MapCodedEnumValToBitString(gnItem.Value);

            }

            // Each pass rewrites only DAs that are still CodedEnum, so a DA that has already been
            // converted is not mapped a second time.
            for (int iDACnt = 0; iDACnt < parentDO.DAs.Count + parentDO.InnerDO.Count; iDACnt++)
            {

                opDoStVal = from da in
                                parentDO.DAs.Cast<DA>()
                            where da.DataType == DA.DataTypes.CodedEnum
                            select da;

                foreach (DA oDA in opDoStVal)
                {
                    oDA.DataType = DA.DataTypes.Bitstring;
                    oDA.DefaultValue = MapCodedEnumValToBitString(oDA.DefaultValue);
                }


                opDo = from _Indo in
                           parentDO.InnerDO.Cast<DO>()
                       select _Indo;

                foreach (DO dCntInner in opDo)
                {
                    opDoStValInner = from da in
                                         dCntInner.DAs.Cast<DA>()
                                     where da.DataType == DA.DataTypes.CodedEnum
                                     select da;

                    foreach (DA oDA in opDoStValInner)
                    {
                        oDA.DataType = DA.DataTypes.Bitstring;
                        oDA.DefaultValue = MapCodedEnumValToBitString(oDA.DefaultValue);
                    }
                }
            }
        }
        /// <summary>
        /// CodedEnum - Switch on Range Bit String - 
        /// wriet 
        /// 01=0,
        /// 10=1,
        /// 11=2
        /// 
        /// </summary>
        /// <param name="gpItem"></param>
        /// <param name="parentDO"></param>
        private void SwitchCodedEnumGPToBitString(GPConfigItem gpItem, DO parentDO)
        {

            // Same conversion as the GN form, applied to a GP item's DA and Value and to the DAs
            // of parentDO and its direct InnerDOs.
            IEnumerable<DA> opDoStVal = null;
            IEnumerable<DO> opDo = null;
            IEnumerable<DA> opDoStValInner = null;

            if (gpItem != null
                && gpItem.Da != null &&
                gpItem.Da.DataType == DA.DataTypes.CodedEnum)
            {

                gpItem.Da.DataType = DA.DataTypes.Bitstring;
                gpItem.Da.DefaultValue = MapCodedEnumValToBitString(gpItem.Da.DefaultValue);
                gpItem.Value = MapCodedEnumValToBitString(gpItem.Value);

            }

            for (int iDACnt = 0; iDACnt < parentDO.DAs.Count + parentDO.InnerDO.Count; iDACnt++)
            {

                opDoStVal = from da in
                                parentDO.DAs.Cast<DA>()
                            where da.DataType == DA.DataTypes.CodedEnum
                            select da;

                foreach (DA oDA in opDoStVal)
                {
                    oDA.DataType = DA.DataTypes.Bitstring;
                    oDA.DefaultValue = MapCodedEnumValToBitString(oDA.DefaultValue);
                }


                opDo = from _Indo in
                           parentDO.InnerDO.Cast<DO>()
                       select _Indo;

                foreach (DO dCntInner in opDo)
                {
                    opDoStValInner = from da in
                                         dCntInner.DAs.Cast<DA>()
                                     where da.DataType == DA.DataTypes.CodedEnum
                                     select da;

                    foreach (DA oDA in opDoStValInner)
                    {
                        oDA.DataType = DA.DataTypes.Bitstring;
                        oDA.DefaultValue = MapCodedEnumValToBitString(oDA.DefaultValue);
                    }
                }
            }
        }


        /// <summary>
        /// Accepts a value in decimal ("2"), as two bits ("10") or in the display form with or
        /// without a space ("2 (10)", "2(10)") and returns the two-bit text. Anything else,
        /// including null, falls through every case and gives "00". Example: "3(11)" returns "11",
        /// while "5" returns "00".
        /// </summary>
        private string MapCodedEnumValToBitString(string codedVal)
        {
            string res = "00";

            switch (codedVal)
            {

                case "0":
                case "00":
                case "0 (00)":
                case "0(00)":
                    res = "00";
                    break;

                case "1":
                case "01":
                case "1 (01)":
                case "1(01)":
                    res = "01";
                    break;

                case "2":
                case "10":
                case "2 (10)":
                case "2(10)":
                    res = "10";
                    break;

                case "3":
                case "11":
                case "3 (11)":
                case "3(11)":
                    res = "11";
                    break;

            }
            return res;
        }

        /// <summary>
        /// Sends each GP item mapped to DeviceAddress through SendDataSetItemOpInfo and writes one
        /// line per send attempt to the GPWrite file under AppDataPath. StreamWriter replaces that
        /// file on every call, so after a run it holds only the last device's lines. dataCheck
        /// reports whether any item matched, and any failure sets the result to false without
        /// stopping the loop.
        /// </summary>
        private bool DownloadGPItems(InstrumentHelper IstrumentHelper, string DeviceAddress, out bool dataCheck)
        {
            DA gpItemDA = null;
            DA[] gpItemDAs = null;
            DataSet _DataSet;
            DO oParentDO = null;
            string strFile = GStaticVars.AppDataPath + "\\GPWrite";
            StreamWriter s = new StreamWriter(strFile);

            bool result = true;
            dataCheck = false;

            // A local counter used for parent-DO items; unlike gpItemIndex, it restarts with every
            // call.
            int iDOIndCnt = 0;
            if (m_GlobalVars.IEDColl.GPConfItems != null && m_GlobalVars.IEDColl.GPConfItems.Count > 0)
            {

                for (int i = 0; i < m_GlobalVars.IEDColl.GPConfItems.Count; i++)
                {
                    Thread.Sleep(10);
                    if (DeviceAddress.Equals(GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName, m_GlobalVars.IEDColl.GPConfItems[i].DeviceAddress)))
                    {
                        dataCheck = true;
                        gpItemDA = m_GlobalVars.IEDColl.GPConfItems[i].Da;
                        if (gpItemDA != null && gpItemDA != null)
                        {
                            _DataSet = gpItemDA.Dataset;
                            if (_DataSet == null)
                            {
                                _DataSet = m_GlobalVars.IEDColl.FindDataSet(gpItemDA.ControlBlockRef, gpItemDA.DatasetRef,
                                    gpItemDA.ApplicationID);
                            }
                            if (_DataSet != null)
                            {
                                DataSet oDataSet = _DataSet;
                                gpItemDAs = null;

                                // With a parent DO, the counter restarts at 0 when the dataset has
                                // DOs. When it has none, the item takes the counter's current
                                // value and advances it, so consecutive items of that kind at the
                                // start of a call get 0, 1, 2.
                                if (gpItemDA.ParentDO != null)
                                {
                                    oParentDO = gpItemDA.FindTopParentDO();

                                    if (oDataSet.DOs.Count > 0)
                                        iDOIndCnt = 0;
                                    else
                                    {
                                        gpItemIndex = iDOIndCnt;
                                        iDOIndCnt = iDOIndCnt + 1;
                                    }


                                    // we need to exclude GPO before index
                                    foreach (DO dCnt in oDataSet.DOs)
                                    {

                                        if (oParentDO.DOID.Equals(dCnt.DOID))
                                        {
                                            gpItemIndex = iDOIndCnt;
                                        }
                                        else
                                        { iDOIndCnt = iDOIndCnt + 1; }
                                    }
                                }
                                else
                                {
                                    // Without a parent DO, the single DA is sent on its own and
                                    // gpItemIndex steps on from the class field, which is not
                                    // reset between devices.
                                    gpItemDAs = new DA[] { gpItemDA };
                                    gpItemIndex = gpItemIndex+1;
                                }

                                string destMACAddress = oDataSet.DestMACAddress;
                                if (oDataSet.ControlBlockRef.Contains("$RG$"))
                                    oDataSet.isGoose = false;
                                else
                                    oDataSet.isGoose = true;
                                try
                                {
                                    // An item that never received an index is sent with 0.
                                    if (gpItemIndex == -1)
                                        gpItemIndex = 0;

                                    if (!IstrumentHelper.SendDataSetItemOpInfo
                                       (oDataSet, m_GlobalVars.IEDColl.GPConfItems[i],
                                         gpItemDAs, oParentDO, gpItemIndex, m_GlobalVars._AllowAnySourceIP))
                                    {
                                        result = false;
                                    }
                                    // The line is written after the send returns, whatever its
                                    // result; it is skipped only when the send throws.
                                    s.WriteLine("Time: " + DateTime.Now.ToShortDateString() + ": " + DateTime.Now.ToShortTimeString()
                                        + "Control Block: " +  gpItemDA.ControlBlockRef + " Dataset: "+ gpItemDA.DatasetRef
                                        + " Value: " + gpItemDA.DefaultValue + " GP True:" + m_GlobalVars.IEDColl.GPConfItems[i].TrueValue
                                        + " GP False: " +  m_GlobalVars.IEDColl.GPConfItems[i].FalseValue + " VLAN ID: " + oDataSet.VLANID);
                                }
                                catch
                                {
                                    result = false;
                                }
                            }
                        }
                    }
                }
            }
            s.Close();
            return result;
        }
        #endregion Functions


        #region Additional Functions

        /// <summary>
        /// Builds the device name to address map, GN items first and then GP items. An address from
        /// _InstrumentIPList for the device name overrides the item's own address. An item is
        /// skipped when its name is already a key or its raw DeviceAddress is already a value.
        /// Example: items (X, 1) and (Y, 1) give only X→1, so both items' addresses still match and
        /// both are sent to device X's address.
        /// </summary>
        private Dictionary<string, string> GetConfiguredDeviceList()
        {
            Dictionary<string, string> devLst;

            devLst = new Dictionary<string, string>();

            for (int i = 0; i < m_GlobalVars.IEDColl.GNConfItems.Count; i++)
            {
                if (!devLst.ContainsKey(m_GlobalVars.IEDColl.GNConfItems[i].DeviceName)
                    && !devLst.ContainsValue(m_GlobalVars.IEDColl.GNConfItems[i].DeviceAddress))
                {
                    if (m_GlobalVars._InstrumentIPList.ContainsKey(m_GlobalVars.IEDColl.GNConfItems[i].DeviceName))
                    {
                        devLst.Add(m_GlobalVars.IEDColl.GNConfItems[i].DeviceName,
                                    m_GlobalVars._InstrumentIPList[m_GlobalVars.IEDColl.GNConfItems[i].DeviceName]);
                    }
                    else
                    {
                        devLst.Add(m_GlobalVars.IEDColl.GNConfItems[i].DeviceName,
                            m_GlobalVars.IEDColl.GNConfItems[i].DeviceAddress);
                    }
                }
            }


            for (int i = 0; i < m_GlobalVars.IEDColl.GPConfItems.Count; i++)
            {
                if (!devLst.ContainsKey(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName) &&
                    !devLst.ContainsValue(m_GlobalVars.IEDColl.GPConfItems[i].DeviceAddress)
                    )
                {
                    if (m_GlobalVars._InstrumentIPList.ContainsKey(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName))
                    {
                        devLst.Add(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName,
                                    m_GlobalVars._InstrumentIPList[m_GlobalVars.IEDColl.GPConfItems[i].DeviceName]);
                    }
                    else
                    {
                        devLst.Add(m_GlobalVars.IEDColl.GPConfItems[i].DeviceName,
                            m_GlobalVars.IEDColl.GPConfItems[i].DeviceAddress);
                    }
                }
            }

            return devLst;
        }

        /// <summary>
        /// The address an item is downloaded to, as GetConfiguredDeviceList maps it: the address of
        /// its device name in _InstrumentIPList, else the item's own address.
        /// </summary>
        private string GetItemAddress(string DeviceName, string DeviceAddress)
        {
            // The lookup is done on every call, so changes to _InstrumentIPList between the steps
            // of a download change which items each step selects.
            return m_GlobalVars._InstrumentIPList.ContainsKey(DeviceName) ? m_GlobalVars._InstrumentIPList[DeviceName] : DeviceAddress;
        }

        /// <summary>
        /// Treats an address containing "COM" as serial and parses the number that follows the
        /// first three characters; "COM4" is verified as "4" and then connected with
        /// ConnectInstrumentSerial(3). Any other address is verified over LAN without a separate
        /// connect call. Verification fails on a null result, on "Not Connected" in element 1, or
        /// on "false" (any case) in element 0. A non-empty element 2 lacking "F6860" shows an error
        /// and also returns false.
        /// </summary>
        private bool ConnectToDevice(InstrumentHelper istrumentHelper, F6InterComm.F6InstrumentPanel InstruConn,
            string DeviceAddress)
        {
            string[] F6InfoArr = null;
            if (DeviceAddress.Contains("COM"))
            {
                int iComNum = 0;
                try
                {
                    iComNum = Int32.Parse(DeviceAddress.Substring(3, DeviceAddress.Length - 3));
                }
                catch (Exception Ex)
                {

                    // A failed parse is only logged; the serial path then goes on with 0.
                    LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                }

                F6InfoArr = InstruConn.VerifyInstrumentSerail(iComNum.ToString(), DeviceAddress);

                if (F6InfoArr != null)
                {
                    if (F6InfoArr[1].Equals("Not Connected") || F6InfoArr[0].ToUpper().Equals("FALSE"))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                try
                {
                    iComNum--;
                }
                catch (Exception Ex)
                {

                    LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                }
                if (!istrumentHelper.ConnectInstrumentSerial(iComNum))
                {
                    return false;
                }
            }
            else
            {
                F6InfoArr = InstruConn.VerifyInstrumentLan(DeviceAddress);
                if (F6InfoArr != null)
                {
                    if (F6InfoArr[1].Equals("Not Connected") || F6InfoArr[0].ToUpper().Equals("FALSE"))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (F6InfoArr.Length > 2 && F6InfoArr[2].ToString() != "" && !(F6InfoArr[2].ToString().Contains("F6860")))
            {
                string sMsg = "F6860 (IEC 61850 GOOSE Protocol Support) is not enabled.";

                try
                {
                    string sResourceFile;
                    sResourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");

                    ResourceManager resources = new ResourceManager(sResourceFile, typeof(frmParent).Assembly);


                    // If the resource lookup throws, the English text set above is used instead.
                    sMsg = resources.GetString("F6DownloadHelperString2");
                }
                catch
                {
                }



                MessageBox.Show(sMsg, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes the heartbeat and mode values from the settings file first, so that SetMode
        /// always gets the current heartbeat; mode 2 is passed as a fixed value.
        /// </summary>
        private bool SetInstrumentHeartBeats(InstrumentHelper IstrumentHelper)
        {
            SetHertBeatAndSubScriptionMode();
            int iHeartBeat = m_GlobalVars.InstrumntHeartBeat;
            return IstrumentHelper.SetMode(2, iHeartBeat);
        }

        /// <summary>
        /// Reads the InstrumentSettings element under GlobalSetting by local name, so XML
        /// namespaces do not matter. If the element is missing, it deletes GlobalSettings.cfg and
        /// asks for the settings again. Heartbeat and test mode are loaded only while either of
        /// them is still -2, so once loaded they keep their values; the publishing bit is re-read
        /// on every call. Empty attributes give heartbeat 10, subscription -1 and publishing -1, so
        /// HeartBeat="" with MsgSubscriptionMode="1" gives 10 and 1. A missing attribute or a
        /// non-numeric value throws and is only logged, leaving the remaining fields unchanged.
        /// </summary>
        private void SetHertBeatAndSubScriptionMode()
        {
            try
            {
                System.Xml.XmlDocument xmlDocument = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();
                System.Xml.XmlNode _GlobalSetting = xmlDocument.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                if (_GlobalSetting == null)
                {
                    if (System.IO.File.Exists(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                    {
                        System.IO.File.Delete(GStaticVars.AppDataPath + "\\GlobalSettings.cfg");
                    }
                    xmlDocument = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();
                    _GlobalSetting = xmlDocument.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                }

                if (_GlobalSetting != null)
                {
                    if ((m_GlobalVars.InstrumntHeartBeat == -2) || (m_GlobalVars.InstrumntTestModeBit == -2))
                    {
                        m_GlobalVars.InstrumntHeartBeat = (_GlobalSetting.Attributes["HeartBeat"].Value.Length == 0) ? 10 : int.Parse(_GlobalSetting.Attributes["HeartBeat"].Value);
                        m_GlobalVars.InstrumntTestModeBit = (_GlobalSetting.Attributes["MsgSubscriptionMode"].Value.Length == 0) ? -1 : int.Parse(_GlobalSetting.Attributes["MsgSubscriptionMode"].Value);
                    }

                    m_GlobalVars.InstrumntPublishingBit = (_GlobalSetting.Attributes["MsgPublishingMode"].Value.Length == 0) ? -1 : int.Parse(_GlobalSetting.Attributes["MsgPublishingMode"].Value);
                }
                xmlDocument = null;
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);

            }
        }
        #endregion Additional Functions
    }
}
