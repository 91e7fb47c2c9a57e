/*
 * Downloads the GN and GP configuration items, with the datasets they use, to every instrument
 * they target, and reports one summary of the results. DownloadToF6Device drives the work.
 * GetConfiguredDeviceList turns the items into a device name to address map, and
 * CheckGNGPDevicesList lets the user stop when an item's address matches no device. Each device is
 * then connected, given its heart beat, sent its GN items, its datasets and its GP items, and
 * closed. GetItemAddress maps every item to its target address the same way the device map is
 * built, so items and devices are matched by that address. SetHertBeatAndSubScriptionMode keeps
 * the heart beat, test mode and publishing bits in m_GlobalVars, where the heart beat and dataset
 * steps read them, and SetCultureInfo, if called before a download, replaces the English message
 * texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using Obsaro.SmartObject.Logic.IED61850;
using System.Threading;
using System.Collections;
using F6InterComm;
using System.Resources;
using System.IO;
using Obsaro;
using DataSet = Obsaro.SmartObject.Logic.IED61850.DataSet;

namespace Obsaro
{
    /// <summary>
    /// The device map and item indexes live on the instance and are overwritten by each download.
    /// </summary>
    class F6DownloadHelper
    {
        /// <summary>
        /// Shared application state read and written here: the IED collection with its GN and GP
        /// items, _InstrumentIPList, the heart beat, test mode and publishing bits, and the
        /// application log.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Device name to address map built at the start of each download; CheckGNGPDevicesList and
        /// the per-device loop both read it, so it must be set before that check runs.
        /// </summary>
        private Dictionary<string, string> configuredDevList;
        /// <summary>
        /// User-facing texts; these values are used as they stand unless SetCultureInfo replaces
        /// them from resources.
        /// </summary>
        string sVerifyConnection = "Verify connection";
        string sConfiguredDeviseIsNone = "Could not send data to instrument.\nPlease configure GN/GP and try.";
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
        string sDownloadInfoCap = "Download Info";

        /// <summary>
        /// Running item positions sent with each GN or GP item; reset to -1 at the start of each
        /// download and otherwise carried from item to item and from device to device.
        /// </summary>
        int gnItemIndex = -1;
        int gpItemIndex = -1;

        /// <summary>
        /// Only keeps the shared state; no instrument is contacted until DownloadToF6Device runs.
        /// </summary>
        public F6DownloadHelper(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;

        }

        /// <summary>
        /// Replaces the default message texts with those from the language resource file. If a
        /// lookup throws, the error is logged, the texts assigned before the failure stay replaced
        /// and the rest keep their defaults.
        /// </summary>
        public void SetCultureInfo(string Value)
        {
            try
            {
                string pstrFileName = "";

                pstrFileName = GStaticVars.GetLanguageResourceFile("frmInstrumentConfig");
                ResourceManager RM = new ResourceManager(pstrFileName, typeof(frmParent).Assembly);

                sCommaMsg = RM.GetString("String200");
                sNameAssignedMsg = RM.GetString("String201");
                sConnErrMsg = RM.GetString("String202") + " ";
                sDevAddrMsg = ", " + RM.GetString("String203") + ": ";
                sHrtBtMsg = RM.GetString("String204") + " ";
                sGNDwnldErrMsg = RM.GetString("String205") + " ";
                sGNDwnldSuccMsg = RM.GetString("String206") + " ";
                sDataseterrMsg = RM.GetString("String207") + " ";
                sDatasetSuccMsg = RM.GetString("String208") + " ";
                sGPDwnldErrMsg = RM.GetString("String209") + " ";
                sGPDwnldSuccMsg = RM.GetString("String210") + " ";
                sVerifyConnection = RM.GetString("String4") + " "; //Verify connection
                sConfiguredDeviseIsNone = RM.GetString("String214") + ". \n" + RM.GetString("String215");
                sDwnldComplete = RM.GetString("String216");
                sDwnldFailed = RM.GetString("String217");
                sDownloadInfoCap = RM.GetString("String218");
            }
            catch (Exception Err)
            {
                LogUtils.Instance.WriteToLog(Err.Message + "\t" + Err.StackTrace);
            }
        }

        /// <summary>
        /// Lists each GN and GP item address that leads to no entry of configuredDevList and asks
        /// whether to go on. Returns false only when the user answers No, and true when nothing is
        /// listed or the user answers Yes. Example: items (A, COM3) and (A, COM4), with A not in
        /// _InstrumentIPList, give the map {A: COM3}, so COM4 is listed under GN.
        /// </summary>
        private bool CheckGNGPDevicesList()
        {
            bool isGNfilled = true;
            StringBuilder stbEmptyGN = new StringBuilder();
            StringBuilder stbEmptyGP = new StringBuilder();

            if (m_GlobalVars.IEDColl.GNConfItems != null && m_GlobalVars.IEDColl.GNConfItems.Count > 0)
            {
                for (int iGNCnt = 0; iGNCnt < m_GlobalVars.IEDColl.GNConfItems.Count; iGNCnt++)
                {
                    // A GN item counts as configured only if its address, as GetItemAddress maps
                    // it through _InstrumentIPList, equals a value in the device list.
                    var eDeviceList = (from Device in configuredDevList
                                       where Device.Value.Equals(GetItemAddress(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName, m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress))
                                       select Device.Value);
                    if (eDeviceList.Count() == 0)
                    {
                        // Each address is listed once, judged by a text search in what has been
                        // collected so far; the item's own address is listed, not the mapped one.
                        if (!stbEmptyGN.ToString().Contains(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress))
                        {
                            stbEmptyGN.Append(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress + "\n");
                        }
                    }
                }
            }

            if (m_GlobalVars.IEDColl.GPConfItems != null && m_GlobalVars.IEDColl.GPConfItems.Count > 0)
            {
                for (int iGPCnt = 0; iGPCnt < m_GlobalVars.IEDColl.GPConfItems.Count; iGPCnt++)
                {
                    var eDeviceList = (from Device in configuredDevList
                                       where Device.Value.Equals(GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress))
                                       select Device.Value);
                    if (eDeviceList.Count() == 0)
                    {
                        if (!stbEmptyGP.ToString().Contains(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress))
                        {
                            stbEmptyGP.Append(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress + "\n");
                        }
                    }
                }
            }

            // GN lines come before GP lines in the prompt.
            StringBuilder stbsearchText = new StringBuilder();
            if (stbEmptyGN.Length != 0)
            {
                stbsearchText.Append("Device Address not configured in GN:\n");
                stbsearchText.Append(stbEmptyGN);
            }
            if (stbEmptyGP.Length != 0)
            {
                stbsearchText.Append("Device Address not configured in GP:\n");
                stbsearchText.Append(stbEmptyGP);
            }
            if (stbsearchText.Length != 0)
            {
                // Items listed here match no device in the map, so on Yes they are simply not
                // sent.
                if (MessageBox.Show(stbsearchText.ToString() + "\n Do you still want to proceed ?",
                    frmParent.confirmMsgTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    isGNfilled = false;
                }
            }

            return isGNfilled;
        }

        /// <summary>
        /// Runs a full download. It builds the device map, checks it with the user, and then
        /// handles each device in turn: connect, heart beat, GN items, datasets, GP items, close.
        /// One line per outcome is collected into a summary that is shown, stored and logged. Any
        /// exception escaping the steps aborts the rest and is reported as a failed download.
        /// </summary>
        public void DownloadToF6Device()
        {
            InstrumentHelper IstrumentHelper = null;
            try
            {
                // Each download starts both item indexes from -1.
                gpItemIndex = -1;
                gnItemIndex = -1;
                IstrumentHelper = new InstrumentHelper();

                F6InstrumentPanel InstruConn = new F6InstrumentPanel();
                int DeviceCount = 0;
                // An empty map means no GN or GP item exists, so the user is told and no
                // instrument is contacted.
                configuredDevList = this.GetConfiguredDeviceList();
                if (configuredDevList.Count == 0)
                {
                    MessageBox.Show(this.sConfiguredDeviseIsNone, frmParent.FailedMsgTitle,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Do not allow the user to send file if GN and GP configuration is not yet done for the devices.
                if (!CheckGNGPDevicesList())
                {
                    return;
                }

                StringBuilder stbMessage = new StringBuilder();

                // Devices are separated in the summary by a dashed line.
                foreach (KeyValuePair<string, string> Device in configuredDevList)
                {
                    if (DeviceCount > 0)
                    {
                        stbMessage.Append("\n------------------------------------------------------\n");
                    }
                    DeviceCount += 1;
                    // A failed connection adds one line for the device and skips all of its steps.
                    if (this.ConnectToDevice(IstrumentHelper, InstruConn, Device.Value))
                    {
                        // Pauses 200 ms between the connect and each later step of a device.
                        Thread.Sleep(200);
                        // A heart beat failure is only reported; the GN step still runs.
                        if (!this.SetInstrumentHeartBeats(IstrumentHelper))
                        {
                            stbMessage.Append(this.sHrtBtMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                        }

                        Thread.Sleep(200);
                        bool iGNFound = false;
                        // The dataset and GP steps run only when the GN step reports success,
                        // which also holds for a device with no GN items; when it fails, those
                        // steps and the close below are skipped for this device.
                        if (!this.DownloadGNItems(IstrumentHelper, Device.Value, out iGNFound))
                        {
                            stbMessage.Append(this.sGNDwnldErrMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                        }
                        else
                        {
                            // The success line appears only if at least one GN item targeted this
                            // device.
                            if (iGNFound)
                            {
                                stbMessage.Append(this.sGNDwnldSuccMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");

                            }
                            Thread.Sleep(200);
                            if (!this.DownloadDataset(IstrumentHelper, Device.Value))
                            {
                                stbMessage.Append(this.sDataseterrMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                            }
                            else
                            {
                                // The dataset success line depends on whether any GP item exists
                                // at all, since DownloadDataset also returns true for a device
                                // with no GP items.
                                if (m_GlobalVars.IEDColl.GPConfItems.Count > 0)
                                {
                                    stbMessage.Append(this.sDatasetSuccMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                                }
                            }

                            Thread.Sleep(200);
                            bool iGPFound = false;
                            if (!this.DownloadGPItems(IstrumentHelper, Device.Value, out iGPFound))
                            {
                                stbMessage.Append(this.sGPDwnldErrMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                            }
                            else
                            {
                                if (iGPFound)
                                {
                                    stbMessage.Append(this.sGPDwnldSuccMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                                }
                            }

                            // A failure to close is logged and does not stop the next device.
                            try
                            {
                                IstrumentHelper.CloseInstrument();
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            }
                        }
                    }
                    else
                    {
                        stbMessage.Append(this.sConnErrMsg + " " + Device.Key + " " + this.sDevAddrMsg + " " + Device.Value + "\n");
                    }
                }
                // The summary is shown once, after every device has been handled.
                MessageBox.Show(stbMessage.ToString(), this.sDownloadInfoCap,
                                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The same summary, led by a newline, is kept in F6150Status and written as an
                // info entry to the application log.
                m_GlobalVars.F6150Status = "\n" + stbMessage.ToString();
                m_GlobalVars._ApplicationLog.AddNewLog("Downloaded to instrument", stbMessage.ToString(), AppLog.LogTypes.Info);
            }
            catch (Exception Err)
            {
                // Reached by any exception not caught inside a step; later devices are not
                // contacted and no summary is shown.
                LogUtils.Instance.WriteToLog(Err.Message + "\t" + Err.StackTrace);
                MessageBox.Show(sDwnldFailed + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_GlobalVars._ApplicationLog.AddNewLog("Download failed", "Download config to instrument failed: - " + Err.Message + ". \n Please check the f6Inter log file", AppLog.LogTypes.Error);
            }
            finally
            {
                // Closes once more whatever the outcome; a failure here is only logged.
                try
                {
                    if (IstrumentHelper != null)
                    {
                        IstrumentHelper.CloseInstrument();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Sends each distinct dataset used by the GP items that target DeviceAddress, after
        /// setting its retransmission timing. Returns true when no GP item targets the device, and
        /// false if any send reports failure or anything throws.
        /// </summary>
        private bool DownloadDataset(InstrumentHelper oIstrumentHelper, string DeviceAddress)
        {
            Thread.Sleep(100);
            Obsaro.SmartObject.Logic.IED61850.DataSet o_Dataset;
            ArrayList DatasetIDColl = new ArrayList();
            bool returnValue = true;
            bool bGPItemFound = false;
            try
            {
                // Datasets are gathered first, so one shared by several GP items is sent once, as
                // judged by ArrayList.Contains.
                for (int iGPCnt = 0; iGPCnt < m_GlobalVars.IEDColl.GPConfItems.Count; iGPCnt++)
                {
                    if (GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress).Equals(DeviceAddress))
                    {
                        bGPItemFound = true;
                        o_Dataset = m_GlobalVars.IEDColl.GPConfItems[iGPCnt].Da.Dataset;
                        if (o_Dataset == null)
                        {
                            // A dataset not linked to the DA is looked up by control block
                            // reference, dataset reference and application ID.
                            o_Dataset = m_GlobalVars.IEDColl.FindDataSet(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].ControlBlockRef,
                                    m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DatasetRef, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].ApplicationID);
                        }
                        if (!DatasetIDColl.Contains(o_Dataset))
                        {
                            DatasetIDColl.Add(o_Dataset);
                        }
                    }
                }
                if (DatasetIDColl.Count > 0)
                {
                    // The publishing bit checked here comes from the last settings refresh, made
                    // by SetInstrumentHeartBeats before this call; when it is 1, every gathered
                    // dataset is marked as test mode before any is sent.
                    if (m_GlobalVars.InstrumntPublishingBit == 1)
                    {
                        for (int i = 0; i < DatasetIDColl.Count; i++)
                        {
                            DataSet ds = DatasetIDColl[i] as DataSet;
                            ds.TestMode = true;
                        }
                    }
                    for (int i = 0; i < DatasetIDColl.Count; i++)
                    {
                        o_Dataset = DatasetIDColl[i] as DataSet;

                        // Settings are reread before each dataset, so values loaded here apply to
                        // this send and the later ones.
                        SetHertBeatAndSubScriptionMode();
                        // -2 marks a subscription mode not yet loaded; if the settings could not
                        // supply one, -1 is sent instead.
                        if (m_GlobalVars.InstrumntTestModeBit == -2)
                        {
                            m_GlobalVars.InstrumntTestModeBit = -1;
                        }
                        // The timing fields are text. A null dataset, or a value that doesn't
                        // parse as an integer, throws here, and the catch below turns that into a
                        // false result for every dataset not yet sent.
                        oIstrumentHelper.SetRetransmissionTime(m_GlobalVars.InstrumntTestModeBit, Int32.Parse(o_Dataset.MinTime),
                            Int32.Parse(o_Dataset.Multipler), Int32.Parse(o_Dataset.MaxTime));

                        // A failed send is recorded, but the remaining datasets are still sent.
                        if (!oIstrumentHelper.SendDataSetInfo(o_Dataset))
                        {
                            returnValue = false;
                        }
                    }
                }
                else if (bGPItemFound)
                {
                    returnValue = false;
                }
            }
            catch
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends each GN item whose mapped address equals DeviceAddress with InstrumentSetInput,
        /// and sets dataCheck to tell whether any item matched. Items whose dataset can't be found
        /// are skipped without failing. A send that returns false or throws makes the result false
        /// while the rest continue. With no matching item the result is true.
        /// </summary>
        private bool DownloadGNItems(InstrumentHelper oIstrumentHelper, string DeviceAddress, out bool dataCheck)
        {
            string MACAddress = "";
            int iNetworkType = 0;
            DA DA_Attribute = null;
            DA[] DAColl = null;
            DataSet oDataset = null;
            DO DatasetParentDO = null;
            bool bUploadOK = true;
            dataCheck = false;
            if (m_GlobalVars.IEDColl.GNConfItems != null)
            {
                if (m_GlobalVars.IEDColl.GNConfItems.Count > 0)
                {
                    for (int iGNCnt = 0; iGNCnt < m_GlobalVars.IEDColl.GNConfItems.Count; iGNCnt++)
                    {
                        if (DeviceAddress.Equals(GetItemAddress(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName, m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress)))
                        {
                            // Set as soon as an item targets the device, even if its dataset is
                            // then not found or its send fails.
                            dataCheck = true;

                            DA_Attribute = m_GlobalVars.IEDColl.GNConfItems[iGNCnt].Da;
                            if (DA_Attribute != null)
                            {
                                if (DA_Attribute != null)
                                {
                                    oDataset = (DataSet)DA_Attribute.Dataset;
                                    if (oDataset == null)
                                    {
                                        oDataset = m_GlobalVars.IEDColl.FindDataSet(DA_Attribute.ControlBlockRef, DA_Attribute.DatasetRef, DA_Attribute.ApplicationID);
                                    }

                                    if (oDataset != null)
                                    {
                                        DataSet DSName = oDataset;

                                        // An item with a parent DO is sent with that top DO and no
                                        // DA array; one without a parent DO is sent as a single
                                        // DA.
                                        DAColl = null;
                                        if (DA_Attribute.ParentDO != null)
                                        {
                                            // The item index counts the dataset's DOs and DAs
                                            // whose DADOIndex is below the top parent DO, afresh
                                            // for each GN item from -1, as the first item of a
                                            // download does.
                                            DatasetParentDO = DA_Attribute.FindTopParentDO();
                                            gnItemIndex = -1;
                                            for (int iDOCnt = 0; iDOCnt < DSName.DOs.Count; iDOCnt++)
                                            {
                                                if (DSName.DOs[iDOCnt].DADOIndex < DatasetParentDO.DADOIndex)
                                                { gnItemIndex++; }
                                            }
                                            for (int iDACnt = 0; iDACnt < DSName.DAs.Count; iDACnt++)
                                            {
                                                if (DSName.DAs[iDACnt].DADOIndex < DatasetParentDO.DADOIndex)
                                                {
                                                    gnItemIndex++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without a parent DO the index goes on from its last
                                            // value, so the first such item of a download gets 0
                                            // and the next 1, unless an item with a parent DO has
                                            // set it in between.
                                            DAColl = new DA[] { DA_Attribute };
                                            gnItemIndex++;
                                        }
                                        MACAddress = DSName.DestMACAddress;
                                        // Network type 1 is sent for a dataset that is not GOOSE
                                        // and 2 for one that is.
                                        if (DSName.ISGoose == false)
                                        {
                                            iNetworkType = 1;
                                        }
                                        else
                                        {
                                            iNetworkType = 2;
                                        }
                                        try
                                        {
                                            // A parent DO with no earlier DOs or DAs in the
                                            // dataset leaves the count at -1; it is sent as 0.
                                            if (this.gnItemIndex == -1)
                                                gnItemIndex = 0;


                                            // The instrument gets the dataset, the GN item, the
                                            // dataset's destination MAC address, the network type,
                                            // the DA array, the top parent DO and the index.
                                            if (!oIstrumentHelper.InstrumentSetInput(oDataset, m_GlobalVars.IEDColl.GNConfItems[iGNCnt], MACAddress,
                                                        iNetworkType, DAColl, DatasetParentDO, gnItemIndex))
                                            {
                                                bUploadOK = false;
                                            }
                                        }
                                        catch
                                        {
                                            bUploadOK = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return bUploadOK;
        }

        /// <summary>
        /// Sends each GP item whose mapped address equals DeviceAddress with SendDataSetItemOpInfo
        /// and writes a trace line for each one. dataCheck and the result follow the same rules as
        /// in DownloadGNItems.
        /// </summary>
        private bool DownloadGPItems(InstrumentHelper IstrumentHelper, string DeviceAddress, out bool dataCheck)
        {
            DA DA_Attribute = null;
            DA[] DAColl = null;
            DataSet o_Dataset;
            DO DatasetParentDO = null;
            bool bUploadOK = true;
            dataCheck = false;
            int iOffsetCnt = 0;
            // Opening the trace file this way replaces any earlier content, so after a download it
            // holds only the lines of the last device handled.
            StreamWriter widfe = new StreamWriter(GStaticVars.AppDataPath + "\\GPWrite");
            if (m_GlobalVars.IEDColl.GPConfItems != null)
            {
                if (m_GlobalVars.IEDColl.GPConfItems.Count > 0)
                {
                    for (int iGPCnt = 0; iGPCnt < m_GlobalVars.IEDColl.GPConfItems.Count; iGPCnt++)
                    {
                        // Pauses 10 ms for every GP item, whether or not it targets this device.
                        Thread.Sleep(10);
                        if (DeviceAddress.Equals(GetItemAddress(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress)))
                        {
                            dataCheck = true;
                            DA_Attribute = m_GlobalVars.IEDColl.GPConfItems[iGPCnt].Da;
                            if (DA_Attribute != null)
                            {
                                if (DA_Attribute != null)
                                {
                                    o_Dataset = DA_Attribute.Dataset;
                                    if (o_Dataset == null)
                                    {
                                        o_Dataset = m_GlobalVars.IEDColl.FindDataSet(DA_Attribute.ControlBlockRef, DA_Attribute.DatasetRef, DA_Attribute.ApplicationID);
                                    }
                                    if (o_Dataset != null)
                                    {
                                        DataSet DSName = o_Dataset;

                                        DAColl = null;
                                        if (DA_Attribute.ParentDO != null)
                                        {
                                            DatasetParentDO = DA_Attribute.FindTopParentDO();
                                            // For a dataset with DOs, the index is the position of
                                            // the top parent DO among them, counting only
                                            // non-matching DOs. Example: DOs A, B, C with parent B
                                            // give 1. If no DO matches, the index keeps its last
                                            // value.
                                            if (DSName.DOs.Count > 0)
                                            {
                                                iOffsetCnt = 0;
                                            }
                                            else
                                            {
                                                // For a dataset without DOs, the index comes from a
                                                // counter that lives only for this call, so
                                                // successive such items get 0, 1, 2. A dataset with
                                                // DOs restarts the counter at 0 and advances it by
                                                // its non-matching DOs.
                                                gpItemIndex = iOffsetCnt;
                                                iOffsetCnt++;
                                            }
                                            foreach (DO dsDO in DSName.DOs)
                                            {
                                                if (DatasetParentDO.DOID.Equals(dsDO.DOID))
                                                {
                                                    gpItemIndex = iOffsetCnt;
                                                }
                                                else
                                                {
                                                    iOffsetCnt++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without a parent DO the index goes on from its last
                                            // value, as in the GN step.
                                            DAColl = new DA[] { DA_Attribute };
                                            gpItemIndex++;
                                        }
                                        string MACAddress = DSName.DestMACAddress;

                                        try
                                        {
                                            // An index still at -1 is sent as 0.
                                            if (this.gpItemIndex == -1)
                                                gpItemIndex = 0;

                                            if (!IstrumentHelper.SendDataSetItemOpInfo(DSName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt],
                                                    DAColl, DatasetParentDO, gpItemIndex))
                                            {
                                                bUploadOK = false;
                                            }
                                            // The trace line is written whenever the send doesn't
                                            // throw, even if it returned false.
                                            widfe.WriteLine("Time: " + DateTime.Now.ToShortDateString() + ": " + DateTime.Now.ToShortTimeString() + "Control Block: " + DA_Attribute.ControlBlockRef + " Dataset: " + DA_Attribute.DatasetRef + " Value: " + DA_Attribute.DefaultValue + " GP True:" + m_GlobalVars.IEDColl.GPConfItems[iGPCnt].TrueValue + " GP False: " + m_GlobalVars.IEDColl.GPConfItems[iGPCnt].FalseValue + " VLAN ID: " + DSName.VLANID);
                                        }
                                        catch
                                        {
                                            bUploadOK = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Closing flushes the trace lines to the file.
            widfe.Close();
            return bUploadOK;
        }

        /// <summary>
        /// Builds the device name to address map from the GN items first, then the GP items. An
        /// item is skipped when its name is already a key or its own address is already a value.
        /// Otherwise its address comes from _InstrumentIPList when its name is listed there, else
        /// from the item. Example: GN item (A, COM3) then GP item (B, COM3) give only {A: COM3},
        /// and B's item still matches that entry by address.
        /// </summary>
        private Dictionary<string, string> GetConfiguredDeviceList()
        {
            Dictionary<string, string> devicelist = new Dictionary<string, string>();

            for (int iGNCnt = 0; iGNCnt < m_GlobalVars.IEDColl.GNConfItems.Count; iGNCnt++)
            {
                if (!devicelist.ContainsKey(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName) && !devicelist.ContainsValue(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress))
                {
                    if (m_GlobalVars._InstrumentIPList.ContainsKey(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName))
                    {
                        devicelist.Add(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName, m_GlobalVars._InstrumentIPList[m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName]);
                    }
                    else
                    {
                        devicelist.Add(m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceName, m_GlobalVars.IEDColl.GNConfItems[iGNCnt].DeviceAddress);
                    }
                }
            }
            for (int iGPCnt = 0; iGPCnt < m_GlobalVars.IEDColl.GPConfItems.Count; iGPCnt++)
            {
                if (!devicelist.ContainsKey(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName) && !devicelist.ContainsValue(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress))
                {
                    if (m_GlobalVars._InstrumentIPList.ContainsKey(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName))
                    {
                        devicelist.Add(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars._InstrumentIPList[m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName]);
                    }
                    else
                    {
                        devicelist.Add(m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceName, m_GlobalVars.IEDColl.GPConfItems[iGPCnt].DeviceAddress);
                    }
                }
            }
            return devicelist;
        }

        /// <summary>
        /// The address an item is downloaded to, as GetConfiguredDeviceList maps it: the address of
        /// its device name in _InstrumentIPList, else the item's own address.
        /// </summary>
        private string GetItemAddress(string DeviceName, string DeviceAddress)
        {
            return m_GlobalVars._InstrumentIPList.ContainsKey(DeviceName) ? m_GlobalVars._InstrumentIPList[DeviceName] : DeviceAddress;
        }

        /// <summary>
        /// Verifies the instrument at DeviceAddress, and for serial ports also opens it. Returns
        /// false on a failed check, a failed serial connect, or a device whose reported options
        /// lack F6860. Any address containing COM is treated as serial; everything else is LAN,
        /// where only the verify call runs here.
        /// </summary>
        private bool ConnectToDevice(InstrumentHelper istrumentHelper, F6InstrumentPanel InstruConn, string DeviceAddress)
        {
            string[] deviceCheckResult = null;
            if (DeviceAddress.Contains("COM"))
            {
                int devicePortNo = 0;
                try
                {
                    // The text after the first three characters is the port number, so COM3 gives
                    // 3; if it doesn't parse, the error is logged and port 0 is used.
                    devicePortNo = Int32.Parse(DeviceAddress.Substring(3, DeviceAddress.Length - 3));
                }
                catch (Exception Err)
                {
                    LogUtils.Instance.WriteToLog(Err.Message + "\t" + Err.StackTrace);
                }
                deviceCheckResult = InstruConn.VerifyInstrumentSerail(devicePortNo.ToString(), DeviceAddress);

                if (deviceCheckResult != null)
                {
                    // The check result is read by position: element 1 equal to Not Connected, or
                    // element 0 equal to false in any case, means no instrument.
                    if (deviceCheckResult[1].Equals("Not Connected") || deviceCheckResult[0].ToUpper().Equals("FALSE"))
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
                    // The serial connect takes the port number less one, so COM3 is opened as 2.
                    devicePortNo = devicePortNo - 1;
                }
                catch (Exception Err)
                {
                    LogUtils.Instance.WriteToLog(Err.Message + "\t" + Err.StackTrace);
                }
                if (!istrumentHelper.ConnectInstrumentSerial(devicePortNo))
                {
                    return false;
                }
            }
            else
            {
                deviceCheckResult = InstruConn.VerifyInstrumentLan(DeviceAddress);
                if (deviceCheckResult != null)
                {
                    if (deviceCheckResult[1].Equals("Not Connected") || deviceCheckResult[0].ToUpper().Equals("FALSE"))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // A third element, when present and not empty, lists the instrument's options; if it
            // lacks F6860, an error box is shown for this device and it is treated as not
            // connected.
            if ((deviceCheckResult.Length > 2) && (!deviceCheckResult[2].ToString().Equals("")))
            {
                if (!(deviceCheckResult[2].ToString().Contains("F6860")))
                {
                    string msg = "F6860 (IEC 61850 GOOSE Protocol Support) is not enabled.";
                    try
                    {
                        // The English text above is kept when the message resource can't be
                        // loaded.
                        string pstrFileName = GStaticVars.GetLanguageResourceFile("Message Labels");

                        //load resource
                        ResourceManager RM = new ResourceManager(pstrFileName, typeof(frmParent).Assembly);

                        msg = RM.GetString("F6DownloadHelperString2");
                    }
                    catch
                    {

                    }
                    MessageBox.Show(msg, "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes the instrument settings, then sends the heart beat with mode 2; the result is
        /// the instrument call's own.
        /// </summary>
        private bool SetInstrumentHeartBeats(InstrumentHelper IstrumentHelper)
        {

            SetHertBeatAndSubScriptionMode();
            int iHertBeats = m_GlobalVars.InstrumntHeartBeat;
            return IstrumentHelper.SetMode(2, iHertBeats);
        }

        /// <summary>
        /// Loads instrument settings from the global settings XML into m_GlobalVars. Heart beat and
        /// subscription mode are read only while either is still -2, so once both are loaded, later
        /// calls keep them; the publishing mode is read on every call. Errors, such as a missing
        /// attribute or a value that isn't an integer, are logged and leave the fields not yet
        /// assigned unchanged.
        /// </summary>
        private void SetHertBeatAndSubScriptionMode()
        {
            try
            {
                System.Xml.XmlDocument doc = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();

                // local-name() matches the elements whatever namespace they are in.
                System.Xml.XmlNode aNode = doc.SelectSingleNode(
                "/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");

                // When the section is missing, GlobalSettings.cfg in the application data folder
                // is deleted and the settings are read again; if the section is still absent,
                // nothing is changed.
                if (aNode == null)
                {
                    if (File.Exists(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                    {
                        File.Delete(GStaticVars.AppDataPath + "\\GlobalSettings.cfg");
                    }
                    doc = m_GlobalVars._ApplicationSettings.GetGlobalValueSettings();
                    aNode = doc.SelectSingleNode(
                "/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                }
                if (aNode != null)
                {

                    if (m_GlobalVars.InstrumntHeartBeat == -2 || m_GlobalVars.InstrumntTestModeBit == -2)
                    {
                        // An empty HeartBeat gives 10, and an empty MsgSubscriptionMode gives -1.
                        m_GlobalVars.InstrumntHeartBeat = (aNode.Attributes["HeartBeat"].Value.Length == 0) ?
                            10 : Int32.Parse(aNode.Attributes["HeartBeat"].Value);

                        m_GlobalVars.InstrumntTestModeBit = aNode.Attributes["MsgSubscriptionMode"].Value.Length == 0 ?
                            -1 : Int32.Parse(aNode.Attributes["MsgSubscriptionMode"].Value);
                    }
                    // An empty MsgPublishingMode gives -1; DownloadDataset marks datasets as test
                    // mode only for 1.
                    m_GlobalVars.InstrumntPublishingBit = aNode.Attributes["MsgPublishingMode"].Value.Length == 0 ?
                        -1 : Int32.Parse(aNode.Attributes["MsgPublishingMode"].Value);
                }
                doc = null;
            }
            catch (Exception Err)
            {
                LogUtils.Instance.WriteToLog(Err.Message + "\t" + Err.StackTrace);
            }
        }
    }
}
