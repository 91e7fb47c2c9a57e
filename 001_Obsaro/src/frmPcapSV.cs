/*
 * Loads a native library named Server at runtime, asks it which sampled-value streams a chosen
 * PCAP file contains, lists them in the grid, and has the library republish the selected streams
 * on a network card. Each native export is looked up by name with GetProcAddress and wrapped in a
 * delegate just before it is called, so every call depends on SVR_DllPntr holding the loaded
 * module. Browsing reloads the library and fills pCapLst and the grid. Start reloads it again,
 * then sets the card, registers the status callback, sends the selected SVID and MAC lists and
 * begins publishing. Stop or the library's finish status return the buttons to idle, and closing
 * the form stops a running publish and frees the library.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace Obsaro
{
    public partial class frmPCAP : Form
    {
        /// <summary>
        /// Native layout of one stream record, which must match the library field for field. With
        /// Pack 4 the five strings take 330 bytes, padding moves NoOfChannels to offset 332, and
        /// the record ends at 556 bytes. getSVIDList uses that size as the stride through the
        /// native array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        public struct PCAPSV_Struct
        {
            /// <summary>
            /// ByValTStr reserves SizeConst bytes including the terminator, so at most 129
            /// characters of the SVID reach managed code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public string svID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
            public string svDataset;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string dMAC;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string sMAC;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string svTime;
            public int NoOfChannels;
            /// <summary>
            /// The grid shows this value plus one, so a field of 79 appears as 80.
            /// </summary>
            public int smplRate;
            public int numASDU;
            /// <summary>
            /// Fixed 96-byte blocks copied as they are; the whole struct goes to frmChnlDtl through
            /// the grid cell's Tag.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] maxPtr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] minPtr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string appID;
            public int vlanID;
            public int priority;
        }

        /// <summary>
        /// The library fills this with a count and a pointer to a contiguous array of PCAPSV_Struct
        /// records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct PCAP_SVID_List
        {
            public uint iNoOfPcap_SVID; //no of Pcap_SVIDs in the list
            public IntPtr PCAP_SVID; //pointer to list of PCApSVID
        }

        //pointer used to load server lib
        IntPtr SVR_DllPntr = new IntPtr();

        //CallBack Definitions for feedback
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delCallBackForStatusFeedback(string statusFeedback);
        /// <summary>
        /// Kept in a field so the delegate stays reachable while the library holds a function
        /// pointer to it; a local would let the garbage collector reclaim it.
        /// </summary>
        private delCallBackForStatusFeedback m_DelStatusFeedback = null;
        IntPtr PntrGetCallBacksForStatusFeedback;

        //CallBack used to call method in SVR_DLL to send Callback Pointer to it
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void delStatusFeedbackCallBack(delCallBackForStatusFeedback ReadSVCallBack);
        private delStatusFeedbackCallBack _StatusFeedbackCallBack = null;

        //Start Publishing
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delStartPublishing(string filePath, IntPtr error_message, uint error_message_size);
        private delStartPublishing _startPublishing = null;
        IntPtr PntrStartPublishing;

        //set the svid List
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delSetSVIDList(IntPtr[] svIDLst, IntPtr[] smacLst, IntPtr[] dmacLst, uint itemCount, IntPtr error_message, uint error_message_size);
        private delSetSVIDList _setSVIDList = null;
        IntPtr PntrSetSVIDList;

        //return list of SVIDsfrom selected file
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delReturnSVIDlistFromPcap(string filePath,
                                                      [MarshalAs(UnmanagedType.Struct)] ref PCAP_SVID_List PCAP_SVID_list,
                                                      IntPtr error_message, uint error_message_size);
        private delReturnSVIDlistFromPcap _returnSVIDList = null;
        IntPtr PntrReturnSVIDList;

        /// <summary>
        /// network_card_name is an ANSI string pointer built with StringToHGlobalAnsi; the error
        /// buffer receives text from the library.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delSetNetworkCard(IntPtr network_card_name, IntPtr error_message, uint error_message_size, bool subscribeOutMACAddress);
        private delSetNetworkCard _setNetworkCard = null;
        IntPtr PntrSetNetworkCard;

        //Stop Publishing
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void delStopPublishing();
        private delStopPublishing _stopPublishing = null;
        IntPtr PntrStopPublishing;

        //Global Vars
        GlobalVariables m_GlobalVars;

        //PCAP SV List
        List<PCAPSV_Struct> pCapLst = new List<PCAPSV_Struct>();

        //selectedActiveSVList
        List<IntPtr> svIDLst = new List<IntPtr>();
        /// <summary>
        /// Parallel with svIDLst: entry i of all three lists belongs to the same checked grid row,
        /// and each entry points to unmanaged ANSI text.
        /// </summary>
        List<IntPtr> sMacLst = new List<IntPtr>();
        List<IntPtr> dMacLst = new List<IntPtr>();

        /// <summary>
        /// The globals are kept for the network card dialog that BtnStartClick may open.
        /// </summary>
        public frmPCAP(GlobalVariables globalVars)
        {
            InitializeComponent();
            m_GlobalVars = globalVars;
        }

        void BtnBrowseClick(object sender, EventArgs e)
        {
            try
            {
                //Open PCAP file
                opnFileDlg.Title = "Browse PCAP File";
                // Only files whose extension is .PCAP are offered.
                opnFileDlg.Filter = "PCAP files (*.PCAP*)|*.PCAP";
                DialogResult dr = opnFileDlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    txtFile.Text = opnFileDlg.FileName;
                    // The library must be loaded before getSVIDList looks up its export; if
                    // loading fails the path stays in txtFile but the grid keeps its old rows.
                    if (!LoadSVRDll())
                        return;
                    rtBox.AppendText(Environment.NewLine + DateTime.Now + " Added PCAP File: " + opnFileDlg.SafeFileName);
                    //auto scroll
                    rtBox.SelectionStart = rtBox.Text.Length;
                    rtBox.ScrollToCaret();

                    // The list and grid are cleared before refilling, and Start stays disabled
                    // unless at least one stream came back.
                    pCapLst.Clear();
                    getSVIDList();
                    dgView.Rows.Clear();
                    btnStart.Enabled = false;
                    if (pCapLst.Count > 0)
                    {
                        btnStart.Enabled = true;
                        foreach (PCAPSV_Struct pCAP in pCapLst)
                        {
                            // Values follow the column order set in the designer: button, select
                            // flag (1, so every stream starts checked), SVID, dataset, source MAC,
                            // destination MAC, sample rate, ASDU count, time.
                            dgView.Rows.Add("...", 1, pCAP.svID, pCAP.svDataset, pCAP.sMAC, pCAP.dMAC, pCAP.smplRate + 1, pCAP.numASDU, pCAP.svTime);
                            // dgView_CellClick reads this Tag back to open the channel details for
                            // the row.
                            dgView[0, dgView.Rows.Count - 1].Tag = pCAP; //storing the PCAP SV item in the first cell of its row
                        }
                    }
                }
            }
            catch { }
        }

        void FrmLoadCapbleFileLoad(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees any loaded copy, waits 500 ms, then loads Server from the application folder.
        /// Returns false when LoadLibrary gives a null handle. All later GetProcAddress calls use
        /// the handle stored here.
        /// </summary>
        bool LoadSVRDll()
        {
            //Load SVR.DLL
            if (SVR_DllPntr != IntPtr.Zero)
            {
                FreeLibrary(SVR_DllPntr);
                System.Threading.Thread.Sleep(500);
            }
            SVR_DllPntr = IntPtr.Zero;
            // LoadLibrary appends .dll when the name has no extension.
            SVR_DllPntr = LoadLibrary(Application.StartupPath + "\\" + "Server");
            if (SVR_DllPntr == IntPtr.Zero)
                return false;
            return true;
        }

        void BtnStartClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing is published until a file has been browsed.
                if (string.IsNullOrEmpty(txtFile.Text.Trim()))
                    return;

                svIDLst.Clear();
                sMacLst.Clear();
                dMacLst.Clear();
                foreach (DataGridViewRow dvr in dgView.Rows)
                {
                    // Column 1 is the select flag; columns 2, 4 and 5 hold SVID, source MAC and
                    // destination MAC.
                    if (Convert.ToBoolean(dvr.Cells[1].Value) == true)
                    {
                        IntPtr ptr = Marshal.StringToHGlobalAnsi(dvr.Cells[2].Value.ToString());
                        svIDLst.Add(ptr);
                        ptr = Marshal.StringToHGlobalAnsi(dvr.Cells[4].Value.ToString());
                        sMacLst.Add(ptr);
                        ptr = Marshal.StringToHGlobalAnsi(dvr.Cells[5].Value.ToString());
                        dMacLst.Add(ptr);
                    }
                }

                // The library is freed and loaded again before each publish, and every export is
                // looked up afresh afterwards.
                if (SVR_DllPntr != IntPtr.Zero)
                {
                    LoadSVRDll();
                }

                // With no card chosen yet, the configuration dialog is shown modally;
                // setNetworkCard then reads GStaticVars.sCurrentNetworkCardID_forSV.
                if (string.IsNullOrEmpty(GStaticVars.sCurrentNetworkCardID_forSV))
                {
                    frmNetwrkCardConfig frmNetCfg = new frmNetwrkCardConfig(m_GlobalVars, "SV");
                    frmNetCfg.TopMost = true;
                    frmNetCfg.ShowDialog();
                }

                // Order matters here: a card failure or a missing callback export returns before
                // any stream list is sent or publishing starts.
                if (!setNetworkCard())
                    return;

                if (!statusFeedbackCallBacks())
                    return;

                // The selection goes to the library before startPublishing, so the publish uses
                // these lists.
                setSVIDList(svIDLst, sMacLst, dMacLst);
                startPublishing(txtFile.Text.Trim());
            }
            catch { }
        }

        /// <summary>
        /// Looks up startPublishingFromPCAP and calls it with the file path. Publishing is then
        /// shown as running: Start and Browse are disabled, Stop is enabled, and a blue line is
        /// logged. If the export is missing, nothing changes.
        /// </summary>
        void startPublishing(string strFilePath)
        {
            try
            {
                PntrStartPublishing = GetProcAddress(SVR_DllPntr, "startPublishingFromPCAP");
                if (PntrStartPublishing == IntPtr.Zero)
                    return;
                _startPublishing = (delStartPublishing)Marshal.GetDelegateForFunctionPointer(PntrStartPublishing, typeof(delStartPublishing));
                byte[] ErrMsg = new byte[257];
                IntPtr pErrMsg = Marshal.AllocHGlobal(ErrMsg.Length);
                Marshal.Copy(pErrMsg, ErrMsg, 0, 257);
                // The size passed is 256 of the 257 bytes allocated.
                _startPublishing(strFilePath, pErrMsg, 256);

                btnStart.Enabled = btnBrowse.Enabled = false;
                btnStop.Enabled = true;
                // BeginInvoke queues the log write on rtBox's thread. The colour is set at the end
                // of the text before appending and reset afterwards, so only this line is
                // coloured.
                rtBox.BeginInvoke(new MethodInvoker(
                    delegate()
                    {
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.SelectionLength = 0;
                        rtBox.SelectionColor = Color.Blue;
                        rtBox.AppendText(Environment.NewLine + DateTime.Now + " Start PCAP Publishing");
                        //auto scroll
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.ScrollToCaret();
                        rtBox.SelectionColor = rtBox.ForeColor; //restring the color
                    }
                    ));
            }
            catch { }
        }

        /// <summary>
        /// Sends the selection to PcapPublishConfiguration as three pointer arrays and the svIDLst
        /// count. BtnStartClick fills all three lists from the same rows, so they always have equal
        /// length.
        /// </summary>
        void setSVIDList(List<IntPtr> _svIDLst, List<IntPtr> _sMacLst, List<IntPtr> _dMacLst)
        {
            try
            {
                PntrSetSVIDList = GetProcAddress(SVR_DllPntr, "PcapPublishConfiguration");
                if (PntrSetSVIDList == IntPtr.Zero)
                    return;
                _setSVIDList = (delSetSVIDList)Marshal.GetDelegateForFunctionPointer(PntrSetSVIDList, typeof(delSetSVIDList));
                byte[] ErrMsg = new byte[257];
                IntPtr pErrMsg = Marshal.AllocHGlobal(ErrMsg.Length);
                Marshal.Copy(pErrMsg, ErrMsg, 0, 257);

                _setSVIDList(_svIDLst.ToArray(), _sMacLst.ToArray(), _dMacLst.ToArray(), (uint)_svIDLst.Count, pErrMsg, 256);
            }
            catch { }
        }

        /// <summary>
        /// Calls returnSVIDlistFromPcap for the current path and copies each returned record into
        /// pCapLst. Exceptions are logged rather than shown, leaving pCapLst with whatever was
        /// added before the failure.
        /// </summary>
        void getSVIDList()
        {
            try
            {
                PCAP_SVID_List pSVIDList = new PCAP_SVID_List();
                byte[] ErrMsg = new byte[257];
                IntPtr pErrMsg = Marshal.AllocHGlobal(ErrMsg.Length);
                Marshal.Copy(pErrMsg, ErrMsg, 0, 257);

                PntrReturnSVIDList = GetProcAddress(SVR_DllPntr, "returnSVIDlistFromPcap");
                if (PntrReturnSVIDList == IntPtr.Zero)
                    return;
                _returnSVIDList = (delReturnSVIDlistFromPcap)Marshal.GetDelegateForFunctionPointer(PntrReturnSVIDList, typeof(delReturnSVIDlistFromPcap));
                // The library writes the count and array pointer into pSVIDList through the ref
                // parameter.
                _returnSVIDList(txtFile.Text.Trim(), ref pSVIDList, pErrMsg, 256);

                IntPtr itemPtr = pSVIDList.PCAP_SVID;
                // A null pointer means no records, so pCapLst stays empty and BtnBrowseClick
                // leaves Start disabled.
                if (itemPtr.ToInt32() <= 0)
                    return;
                PCAPSV_Struct _pcapSV;
                for (int i = 0; i < pSVIDList.iNoOfPcap_SVID; i++)
                {
                    _pcapSV = (PCAPSV_Struct)Marshal.PtrToStructure(itemPtr, typeof(PCAPSV_Struct));
                    // The pointer advances by the marshalled record size, 556 bytes, so record i
                    // is read at base plus i times 556.
                    itemPtr = itemPtr + Marshal.SizeOf(_pcapSV);
                    pCapLst.Add(_pcapSV);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Registers readStatusFeedback with InitializePCAPloading. The registration export is
        /// called StdCall while the callback itself is Cdecl. Returns false if the export is
        /// missing or the call throws, which makes BtnStartClick return before publishing.
        /// </summary>
        bool statusFeedbackCallBacks()
        {
            try
            {
                //initialize the callbackmethod
                m_DelStatusFeedback = new delCallBackForStatusFeedback(readStatusFeedback);

                //get the intptr for the InitializePCAPloading method defined in SVR_DLL 
                PntrGetCallBacksForStatusFeedback = GetProcAddress(SVR_DllPntr, "InitializePCAPloading");
                if (PntrGetCallBacksForStatusFeedback == IntPtr.Zero)
                    return false;
                _StatusFeedbackCallBack = (delStatusFeedbackCallBack)Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForStatusFeedback, typeof(delStatusFeedbackCallBack));

                //sent the Callback to SVR_DLL to get the Status
                _StatusFeedbackCallBack(m_DelStatusFeedback);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Called from the library with status text. Only SV_PUB_FINISH is acted on: it logs a blue
        /// line and restores the idle buttons. Any other status is ignored.
        /// </summary>
        void readStatusFeedback(string status)
        {
            try
            {
                if (status.Equals("SV_PUB_FINISH"))
                {
                    rtBox.BeginInvoke(new MethodInvoker(
                        delegate()
                        {
                            rtBox.SelectionStart = rtBox.Text.Length;
                            rtBox.SelectionLength = 0;
                            rtBox.SelectionColor = Color.Blue;
                            rtBox.AppendText(Environment.NewLine + DateTime.Now + " PCAP Publishing Finished");
                            //auto scroll
                            rtBox.SelectionStart = rtBox.Text.Length;
                            rtBox.ScrollToCaret();
                            rtBox.SelectionColor = rtBox.ForeColor; //restring the color
                        }
                       ));
                    // Same end state as stopPublishing, so Start and Browse can be used again.
                    btnStart.Enabled = btnBrowse.Enabled = true;
                    btnStop.Enabled = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// Passes the selected card to the library's setNetworkCard export. Returns false if the
        /// export is missing, if the library wrote error text, or if anything throws. The text is
        /// shown in a message box, and exceptions are logged.
        /// </summary>
        bool setNetworkCard()
        {
            //set the end netword card to the SVR_DLL for publishing SVs
            try
            {
                PntrSetNetworkCard = GetProcAddress(SVR_DllPntr, "setNetworkCard");
                if (PntrSetNetworkCard == IntPtr.Zero)
                    return false;
                _setNetworkCard = (delSetNetworkCard)Marshal.GetDelegateForFunctionPointer(PntrSetNetworkCard, typeof(delSetNetworkCard));
                string strNetworkID = "";

                //get the card id string
                string[] strVals;
                // Only the piece after the first colon is used, so "a:b" gives "b" and "a:b:c"
                // gives "b". With no colon the whole trimmed value is used.
                strVals = GStaticVars.sCurrentNetworkCardID_forSV.Split(new string[] { ":" }, StringSplitOptions.None);
                if (strVals.Length > 1)
                {
                    strNetworkID = strVals[1].Trim(); //second part of the network card id is our input
                }
                else
                {
                    strNetworkID = GStaticVars.sCurrentNetworkCardID_forSV.Trim();
                }
                rtBox.BeginInvoke(new MethodInvoker(
                    delegate()
                    {
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.SelectionLength = 0;
                        rtBox.SelectionColor = Color.Green;
                        rtBox.AppendText(Environment.NewLine + DateTime.Now + " Network card choosen: " + strNetworkID);
                        //auto scroll
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.ScrollToCaret();
                        rtBox.SelectionColor = rtBox.ForeColor; //restring the color
                    }
                    ));

                // Copying the zeroed array into the unmanaged buffer makes it read as an empty
                // string unless the library writes a message into it.
                byte[] ErrMsg = new byte[257];
                IntPtr pErrMsg = Marshal.AllocHGlobal(ErrMsg.Length);
                Marshal.Copy(ErrMsg, 0, pErrMsg, 257);

                IntPtr pNetworkID = Marshal.StringToHGlobalAnsi(strNetworkID);
                // Passing 256 as the size leaves the last of the 257 bytes as the terminator; the
                // final argument is subscribeOutMACAddress.
                _setNetworkCard(pNetworkID, pErrMsg, 256, true); //set method on SVR_DLL to set the Network Card

                // Any non-blank text left in the buffer is treated as failure.
                if (!String.IsNullOrEmpty(Marshal.PtrToStringAnsi(pErrMsg).Trim()))
                {
                    MessageBox.Show(Marshal.PtrToStringAnsi(pErrMsg), frmParent.confirmMsgTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                stopPublishing();
            }
            catch { }
        }

        /// <summary>
        /// Calls stopPublishingFromPCAP, then restores the idle buttons and logs a red line. If the
        /// export is missing, the buttons stay as they were.
        /// </summary>
        void stopPublishing()
        {
            try
            {
                PntrStopPublishing = GetProcAddress(SVR_DllPntr, "stopPublishingFromPCAP");
                if (PntrStopPublishing == IntPtr.Zero)
                    return;
                _stopPublishing = (delStopPublishing)Marshal.GetDelegateForFunctionPointer(PntrStopPublishing, typeof(delStopPublishing));
                _stopPublishing();

                // FrmPCAP_FormClosing reads btnStop.Enabled to decide whether a publish is still
                // running.
                btnStart.Enabled = btnBrowse.Enabled = true;
                btnStop.Enabled = false;
                rtBox.BeginInvoke(new MethodInvoker(
                    delegate()
                    {
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.SelectionLength = 0;
                        rtBox.SelectionColor = Color.Red;
                        rtBox.AppendText(Environment.NewLine + DateTime.Now + " PCAP Publishing Stopped");
                        //auto scroll
                        rtBox.SelectionStart = rtBox.Text.Length;
                        rtBox.ScrollToCaret();
                        rtBox.SelectionColor = rtBox.ForeColor; //restring the color
                    }
                    ));
            }
            catch { }
        }

        /// <summary>
        /// Having a handler, even an empty one, stops DataGridView from showing its default error
        /// dialog.
        /// </summary>
        void dgView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// A click in column 0 opens the channel details for the stored struct, and a click in
        /// column 1 toggles the select flag. A header click has RowIndex -1, so the cell indexer
        /// throws and the empty catch absorbs it.
        /// </summary>
        void dgView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 0)
                {
                    PCAPSV_Struct _pcapSV_ = (PCAPSV_Struct)dgView[0, e.RowIndex].Tag;
                    frmChnlDtl frm = new frmChnlDtl(_pcapSV_);
                    frm.ShowDialog();
                }
                else if (e.ColumnIndex == 1)
                {
                    // The flag is kept as 1 or 0 rather than a bool. Convert.ToBoolean in
                    // BtnStartClick reads 1 as checked.
                    if (dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "1")
                        dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    else
                        dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
                }
            }
            catch { }
        }

        void dgView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Stops a running publish before freeing the library. The 500 ms wait matches the one in
        /// LoadSVRDll.
        /// </summary>
        void FrmPCAP_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (SVR_DllPntr != IntPtr.Zero)
                {
                    if (btnStop.Enabled)
                        stopPublishing();
                    FreeLibrary(SVR_DllPntr);
                    System.Threading.Thread.Sleep(500);
                }

            }
            catch { }
        }

        #region "DLL Imports"
        //Load Server DLL
        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpLibFileName); //making available the LoadLibrary method
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule); //used to FreeLibrary
        /// <summary>
        /// ExactSpelling with the ANSI charset matches GetProcAddress, which takes export names
        /// only as ANSI strings.
        /// </summary>
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true, PreserveSig = true, SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        #endregion
    }
}
