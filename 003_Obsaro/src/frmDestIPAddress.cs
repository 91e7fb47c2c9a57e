/*
 * Lets the user keep a list of multicast destination addresses, choose some of them, and scan
 * those for R-GOOSE traffic for a set time. The list is saved to a text file under the app data
 * folder, one address per line; it is loaded in the constructor and rewritten after a scan starts
 * or a row is deleted. Starting a scan fills the shared destination list, joins each chosen group
 * over IGMP and starts two timers. One timer counts the elapsed seconds and the other ends the
 * scan. Source-IP events from the discovery object are grouped by multicast address into a public
 * list, and closing the form leaves every joined group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace Obsaro
{
    /// <summary>
    /// Dialog that works on the shared GlobalVariables instance passed to its constructor; the scan
    /// flag, destination list and discovery object there are changed by this form.
    /// </summary>
    public class frmDestIPAddress : Form
    {
        #region Private Variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblLayPnl;
        private System.Windows.Forms.DataGridView dgView;
        private System.Windows.Forms.GroupBox grpNewIPAddress;
        private GlassButton btnScanRGOOSE;
        private GlassButton btnAdd;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDestIPAddress;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmSelect;
        private System.Windows.Forms.DataGridViewButtonColumn clmDelete;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblStatus;
        private IPAddressBox ipAddIEDIP;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMaxTime;
        private System.Windows.Forms.NumericUpDown numMaxVal;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Panel pnlTimer;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Timer tmrProcess;
        /// <summary>
        /// Placeholder timer. A new timer with the chosen scan length replaces it each time a scan
        /// starts, so Stop calls before the first scan act on this idle instance.
        /// </summary>
        private System.Timers.Timer tmrClose = new System.Timers.Timer(10);
        /// <summary>
        /// Selected addresses that are already present in the IGMP subscription lists; rebuilt at
        /// each scan start and shown in the confirmation prompt.
        /// </summary>
        private List<string> cmprLst = new List<string>();
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Saved destination list, one address per line, separated by "\n"; blank lines are skipped
        /// whenever it is read.
        /// </summary>
        string filePath = GStaticVars.AppDataPath + "\\DestinationIP.txt";
        string logFilePath = GStaticVars.AppDataPath + "\\IGMPDataLog.txt";
        /// <summary>
        /// Milliseconds elapsed in the current scan, raised by 1000 on each tick and reset to 0
        /// when a scan starts.
        /// </summary>
        private int timeIndex = 0;
        #endregion

        #region Public Variables
        /// <summary>
        /// One entry per multicast address that produced a source-IP event, each holding the
        /// distinct source IPs seen and the text before the first '/' of the latest reference.
        /// </summary>
        public List<multicastSet> multiCastItemLst = new List<multicastSet>();
        #endregion

        #region Constructor & Events
        public frmDestIPAddress(GlobalVariables globalVar)
        {
            InitializeComponent();
            m_GlobalVars = globalVar;
            btnScanRGOOSE.Text = "Scan selected addresses for presence of R-GOOSE";
            try
            {
                // There is no existence check here; when the file is missing, the catch below
                // leaves the grid empty. Loaded rows get 0 in the Select column, so they start
                // unchecked.
                using (var reader = new StreamReader(filePath))
                {
                    while (true)
                    {
                        string line = reader.ReadLine();
                        if (line == null) { break; }
                        if (!string.IsNullOrEmpty(line))
                        {
                            dgView.Rows.Add(line, 0, "r");
                        }
                    }
                }
            }
            catch
            {
            }
            // After this subscription, every source-IP scan event raised by the shared discovery
            // object reaches newSrcIPReceived.
            m_GlobalVars.m_DiscvInstnce.OnNewSrcIPScan += new DiscoveryHelper.SrcIPScanEventHandler(newSrcIPReceived);
        }

        private void newSrcIPReceived(string gcRef, string srcIP, string multiCastAddress)
        {
            try
            {
                if (!m_GlobalVars.destIPList.Contains(multiCastAddress))
                {
                    return;
                }
                multicastSet multiCastSetItm = null;
                int index = 0;
                foreach (multicastSet multiCastItm in multiCastItemLst)
                {
                    if (multiCastItm.strMultiCastIP == multiCastAddress)
                    {
                        multiCastSetItm = multiCastItm;
                        break;
                    }
                    index++;
                }

                if (multiCastSetItm == null)
                {
                    multiCastSetItm = new multicastSet();
                    multiCastSetItm.strMultiCastIP = multiCastAddress;
                    List<string> srcIPAddess = new List<string>();
                    srcIPAddess.Add(srcIP);
                    // Only the part before the first '/' is kept, so "IED1/LLN0$GO$gcb" gives
                    // "IED1"; a reference with no '/' is kept whole.
                    multiCastSetItm.strIEDName = gcRef.Split('/')[0];
                    multiCastSetItm.srcIPLst = srcIPAddess;
                    multiCastItemLst.Add(multiCastSetItm);
                }
                else
                {
                    multiCastSetItm.strIEDName = gcRef.Split('/')[0];
                    List<string> srcIPAdrs = multiCastSetItm.srcIPLst;
                    if (!srcIPAdrs.Contains(srcIP))
                    {
                        srcIPAdrs.Add(srcIP);
                        multiCastSetItm.srcIPLst = srcIPAdrs;
                        multiCastItemLst[index] = multiCastSetItm;
                    }
                }
                try
                {
                    // Invoke runs the label update on the thread that owns the label, whichever
                    // thread raised the event. The inner catch keeps a failed update, for example
                    // after the form is gone, from reaching the outer handler.
                    this.lblStatus.Invoke(new MethodInvoker(delegate ()
                    {
                        lblStatus.Text = "Multicast items received: " + multiCastItemLst.Count;
                    }));
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Methods and Functions

        #region Private Methods
        /// <summary>
        /// Handles the Elapsed event of the tmrClose control.
        /// Re-enables some items and stops the timers
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void tmrClose_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Runs on the UI thread because the timer's SynchronizingObject is set to the form
                // at scan start. It restores the idle state but leaves the timer and status rows
                // visible.
                m_GlobalVars.startScanSrcIP = false;
                numMaxVal.Enabled = true;
                btnScanRGOOSE.Text = "Scan selected addresses for presence of R-GOOSE";
                btnClose.Enabled = true;
                tmrProcess.Stop();
                tmrClose.Stop();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ipAddIEDIP.ValidateIPaddress(true))
                {
                    MessageBox.Show("Enter a valid IP Address in Destination IP Address", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                if (Int32.Parse(this.ipAddIEDIP.IPValue1.Text) > 223 && Int32.Parse(this.ipAddIEDIP.IPValue1.Text) < 240)
                {
                    if (ipAddIEDIP.GetIPAddress('.') == "224.0.0.0" ||
                         ipAddIEDIP.GetIPAddress('.') == "224.0.0.22" ||
                         ipAddIEDIP.GetIPAddress('.') == "224.0.0.1" ||
                         ipAddIEDIP.GetIPAddress('.') == "224.0.0.2" ||
                         ipAddIEDIP.GetIPAddress('.') == "224.0.0.5")
                   {
                        MessageBox.Show("Enter a valid Class D IP Address in Destination IP Address", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return;
                   }
                   
                    if (Int32.Parse(this.ipAddIEDIP.IPValue4.Text) == 0 ||
                        Int32.Parse(this.ipAddIEDIP.IPValue4.Text) == 255)
                    {
                        MessageBox.Show("Enter a valid Class D IP Address in Destination IP Address", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Enter a valid Class D IP Address in Destination IP Address", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                // Duplicates are compared against the trimmed text in column 0 and skipped without
                // a message. New rows get 1 in the Select column, so they start checked.
                bool isPresent = false;
                for (int i = 0; i < dgView.Rows.Count; i++)
                {
                    if (dgView.Rows[i].Cells[0].Value.ToString().Trim() == ipAddIEDIP.GetIPAddress('.'))
                    {
                        isPresent = true;
                        break;
                    }
                }
                if (!isPresent)
                {
                    dgView.Rows.Add(ipAddIEDIP.GetIPAddress('.'), 1, "r");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the DataError event of the dgView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void dgView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared and both timers are stopped before Close; FormClosing then
                // leaves the joined groups.
                m_GlobalVars.startScanSrcIP = false;
                DialogResult = DialogResult.Cancel;
                tmrClose.Stop();
                tmrProcess.Stop();
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the btnScanRGOOSE control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnScanRGOOSE_Click(object sender, EventArgs e)
        {
            try
            {
                string existingTxt = string.Empty;
                List<string> ipList = new List<string>();
                if (System.IO.File.Exists(filePath))
                {
                    using (var reader = new StreamReader(filePath))
                    {
                        while (true)
                        {
                            string line = reader.ReadLine();
                            if (line == null) { break; }
                            if (!string.IsNullOrEmpty(line))
                            {
                                ipList.Add(line);
                            }
                        }
                    }
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        existingTxt = sr.ReadToEnd();
                    }
                }
                string destIP = string.Empty;
                for (int i = 0; i < dgView.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dgView.Rows[i].Cells[0].Value.ToString().Trim()) && !ipList.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()))
                    {
                        ipList.Add(dgView.Rows[i].Cells[0].Value.ToString().Trim());
                        if (destIP == string.Empty)
                        {
                            destIP = dgView.Rows[i].Cells[0].Value.ToString().Trim();
                        }
                        else
                        {
                            destIP += "\n" + dgView.Rows[i].Cells[0].Value.ToString().Trim();
                        }
                    }
                }

                StreamWriter srTw = new StreamWriter(filePath);
                if (string.IsNullOrEmpty(existingTxt))
                {
                    srTw.Write(destIP);
                }
                else
                {
                    srTw.Write(existingTxt + "\n" + destIP);
                }

                srTw.Close();
            }
            catch
            {
            }
            // The button text alone records whether a scan is running, and it changes to "Stop
            // scanning" only as the last step of a successful start.
            if (btnScanRGOOSE.Text == "Stop scanning")
            {
                try
                {
                     numMaxVal.Enabled = true;
                     m_GlobalVars.startScanSrcIP = false;

                     tmrClose.Stop();
                     btnClose.Enabled = true;
                     tmrProcess.Stop();
                     btnScanRGOOSE.Text = "Scan selected addresses for presence of R-GOOSE";
                     // Collapses the timer, note and status rows, which are table rows 4, 5 and 6.
                     tblLayPnl.RowStyles[4].Height = tblLayPnl.RowStyles[5].Height = tblLayPnl.RowStyles[6].Height = 0;
                }
                catch
                {
                }
            }
            else
            {
                try
                {

                    m_GlobalVars.destIPList.Clear();
                    numMaxVal.Enabled = false;

                    timeIndex = 0;
                    // The control's range of 30 to 600 seconds gives 30000 to 600000 ms; for
                    // example, the default 300 gives 300000.
                    int milliSec = ((int)numMaxVal.Value) * 1000;
                    tmrClose = new System.Timers.Timer(milliSec);
                    // Raises Elapsed on the form's thread, so tmrClose_Elapsed can touch the
                    // controls directly.
                    tmrClose.SynchronizingObject = this;

                    tmrProcess.Start();
                    tmrClose.Elapsed += new System.Timers.ElapsedEventHandler(tmrClose_Elapsed);
                    tmrClose.Start();

                    cmprLst.Clear();
                    for (int i = 0; i < dgView.Rows.Count; i++)
                    {
                        // A row counts as selected when its Select value is not null, "0" or
                        // "false" in any case. This covers the 0 and 1 stored by the loader and by
                        // Add, as well as the booleans the checkbox stores after a user edit.
                        if (dgView.Rows[i].Cells[1].Value != null && !dgView.Rows[i].Cells[1].Value.ToString().Equals("0") && !dgView.Rows[i].Cells[1].Value.ToString().ToLower().Equals("false"))
                        {
                            m_GlobalVars.destIPList.Add(dgView.Rows[i].Cells[0].Value.ToString().Trim());
                            foreach (IGMPItem ip in m_GlobalVars.IGMPSubItem)
                            {
                                // Marks the address as already subscribed when an IGMP entry's
                                // address contains it; cmprLst keeps each address once.
                                if (ip.multiIPAddress.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()) && !cmprLst.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()))
                                {
                                    cmprLst.Add(dgView.Rows[i].Cells[0].Value.ToString().Trim());
                                }
                            }
                            foreach (F6IGMPGroup ip in m_GlobalVars.F6IGMPGroupLst)
                            {
                                if (ip.multicastIP.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()) && !cmprLst.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()))
                                {
                                    cmprLst.Add(dgView.Rows[i].Cells[0].Value.ToString().Trim());
                                }
                            }
                        }
                    }
                    // Starting with nothing selected ends here, and the timers started above
                    // are stopped again.
                    if (m_GlobalVars.destIPList.Count == 0)
                    {
                        tmrClose.Stop();
                        tmrProcess.Stop();
                        numMaxVal.Enabled = true;
                        MessageBox.Show("Please select a Destination IP Address", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Set before the first-scan network card dialog, so the flag is already on
                    // while that dialog is open.
                    m_GlobalVars.startScanSrcIP = true;
                    // Only the first scan in the session shows the network card dialog and
                    // restarts discovery; later scans skip this because checkFirstScanning stays
                    // true.
                    if (!m_GlobalVars.checkFirstScanning)
                    {
                        frmNetwrkCardConfig networkConfigFrm = new frmNetwrkCardConfig(m_GlobalVars,"GOOSE");
                        networkConfigFrm.ShowDialog();
                        m_GlobalVars.checkFirstScanning = true;
                        m_GlobalVars.m_DiscvInstnce.stopGoose();
                        m_GlobalVars.m_DiscvInstnce.StartDiscoveryEx();
                    }
                    string strMsg=string.Empty;
                    string lstCmprLst = String.Empty;
                    for (int i = 0; i < cmprLst.Count; i++)
                    {
                        lstCmprLst += cmprLst[i].ToString() + "\n";
                    }
                   
                    // Without an overlap no prompt appears. Answering Yes clears the whole
                    // F6IGMPGroupLst, not just the overlapping entries; answering No undoes the
                    // scan start.
                    if (cmprLst.Count > 0)
                    {
                        strMsg = "We are already subscribing to the following destination address(s)\n" + lstCmprLst + "The subscription from these destination address(s) will be stopped on clicking 'Yes'.\nDo you want to proceed ?";
                    }
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        if (MessageBox.Show (strMsg,"Source IP Scan",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
                        {
                            m_GlobalVars.startScanSrcIP = false;
                            tmrClose.Stop();
                            tmrProcess.Stop();
                            numMaxVal.Enabled = true;
                            return;
                        }
                        m_GlobalVars.F6IGMPGroupLst.Clear();
                    }
                    // Close stays disabled until the scan ends by timer or by Stop, so the form is
                    // closed only through those paths or the window frame.
                    btnClose.Enabled = false;
                    List<string> ipL = new List<string>();
                    for (int j = 0; j < m_GlobalVars.destIPList.Count; j++)
                    {
                        if (!m_GlobalVars.IGMPLeaveList.Contains(m_GlobalVars.destIPList[j]))
                        {
                            m_GlobalVars.IGMPLeaveList.Add (m_GlobalVars.destIPList[j]);
                        }
                    }
                    m_GlobalVars.IGMPLeaveList.Clear();
                    // Takes the text after the first ": " in the card ID. For example, "2: eth0"
                    // gives "eth0"; with no ": ", IndexOf returns -1 and only the first character
                    // is dropped.
                    String networkItem = GStaticVars.sCurrentNetworkCardID.Substring(GStaticVars.sCurrentNetworkCardID.IndexOf(": ") + 2);
                    m_GlobalVars.m_DiscvInstnce.startIGMP(networkItem);
                    for (int i = 0; i < m_GlobalVars.destIPList.Count; i++)
                    {
                        // Unlike startIGMP, the join call gets the full card ID, and the same
                        // empty list ipL for every address.
                        m_GlobalVars.m_DiscvInstnce.joinIGMP(GStaticVars.sCurrentNetworkCardID, m_GlobalVars.destIPList[i], ipL, true, true);
                    }

                    // Shows the timer row and status row; the note row stays collapsed and its
                    // label is set to empty text.
                    tblLayPnl.RowStyles[4].Height = 30;
                    tblLayPnl.RowStyles[5].Height = 0;
                    tblLayPnl.RowStyles[6].Height = 15;
                        string strNote = "";
                    this.lblNote.Invoke(new MethodInvoker(delegate ()
                    {
                           lblNote.Text = strNote;
                    }));
                    this.lblStatus.Invoke(new MethodInvoker(delegate ()
                    {
                        lblStatus.Text = "Multicast items received: 0";
                    }));

                    btnScanRGOOSE.Text = "Stop scanning";
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="text">The text.</param>
        private void writeLog(string text)
        {
            // Appends by reading the whole log and rewriting it with "\n" plus the text, so each
            // call rewrites the entire file. A missing file starts from an empty string.
            try
            {
                string existingTxt = string.Empty;
                if (System.IO.File.Exists(logFilePath))
                {
                    StreamReader sr = new StreamReader(logFilePath);
                    existingTxt = sr.ReadToEnd();
                    sr.Close();
                }
                StreamWriter srTw = new StreamWriter(logFilePath);
                srTw.Write(existingTxt + "\n" + text);
                srTw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the CellClick event of the dgView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 2 is the Delete button column. The clicked row is selected first, and the
                // first selected row is the one removed.
                if (e.ColumnIndex == 2)
                {
                    if (MessageBox.Show("Do you want to delete this Source IP Address.?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    dgView.Rows[e.RowIndex].Selected = true;
                    dgView.Rows.RemoveAt(dgView.SelectedRows[0].Index);
                    // Rewrites the file from the remaining distinct, non-empty grid addresses.
                    // When none remain, the file is left empty rather than deleted.
                    string destIP = string.Empty;
                    List<string> ipList = new List<string>();
                    for (int i = 0; i < dgView.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(dgView.Rows[i].Cells[0].Value.ToString().Trim()) && !ipList.Contains(dgView.Rows[i].Cells[0].Value.ToString().Trim()))
                        {
                            ipList.Add(dgView.Rows[i].Cells[0].Value.ToString().Trim());
                            if (destIP == string.Empty)
                            {
                                destIP = dgView.Rows[i].Cells[0].Value.ToString().Trim();
                            }
                            else
                            {
                                destIP += "\n" + dgView.Rows[i].Cells[0].Value.ToString().Trim();
                            }
                        }
                    }
                    StreamWriter srTw = new StreamWriter(filePath);
                    if (!string.IsNullOrEmpty(destIP))
                    {
                        srTw.Write(destIP);
                    }
                    srTw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the frmDestIPAddress control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void frmDestIPAddress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every address in the shared destination list is left, then IGMP is stopped, even
            // when no scan was started from this form.
            try
            {
                for (int i = 0; i < m_GlobalVars.destIPList.Count; i++)
                {
                    m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, m_GlobalVars.destIPList[i], m_GlobalVars.destIPList, true);
                }
                m_GlobalVars.m_DiscvInstnce.stopIGMP();
            }
            catch
            {
            }
            // Outside the try, so the timers stop and the scan flag clears even when the leave or
            // stop calls throw.
            tmrClose.Stop();
            tmrProcess.Stop();
            m_GlobalVars.startScanSrcIP = false;
        }

        /// <summary>
        /// Handles the Tick event of the tmrProcess control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tmrProcess_Tick(object sender, EventArgs e)
        {
            try
            {
                // Fires every 1000 ms while the scan runs. For example, the third tick gives 3000,
                // so the label reads "Elapsed time : 3 s".
                timeIndex += 1000;
                int displayVal = Math.Abs(timeIndex) / 1000;
                lblTime.BeginInvoke(new MethodInvoker(delegate ()
                {
                    lblTime.Text = "Elapsed time : " + displayVal.ToString() + " s";
                }));
            }
            catch
            {
            }
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds tmrProcess; tmrClose is created outside
            // that container and is not disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The table rows are grid, input, scan time, buttons, timer, note and
        /// status, and the last three start at height 0 until a scan begins. Grid column 0 holds
        /// the address, column 1 the Select check and column 2 the Delete button. The scan time
        /// defaults to 300 s within 30 to 600, and tmrProcess ticks every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle deleteCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDestIPAddress));
            this.tblLayPnl = new System.Windows.Forms.TableLayoutPanel();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.clmDestIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.grpNewIPAddress = new System.Windows.Forms.GroupBox();
            this.ipAddIEDIP = new IPAddressBox();
            this.btnAdd = new GlassButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new GlassButton();
            this.btnScanRGOOSE = new GlassButton();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUnit = new System.Windows.Forms.Label();
            this.numMaxVal = new System.Windows.Forms.NumericUpDown();
            this.lblMaxTime = new System.Windows.Forms.Label();
            this.pnlTimer = new System.Windows.Forms.Panel();
            this.lblTime = new System.Windows.Forms.Label();
            this.tmrProcess = new System.Windows.Forms.Timer(this.components);
            this.tblLayPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.grpNewIPAddress.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal)).BeginInit();
            this.pnlTimer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayPnl
            // 
            this.tblLayPnl.ColumnCount = 1;
            this.tblLayPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnl.Controls.Add(this.dgView, 0, 0);
            this.tblLayPnl.Controls.Add(this.grpNewIPAddress, 0, 1);
            this.tblLayPnl.Controls.Add(this.panel1, 0, 3);
            this.tblLayPnl.Controls.Add(this.lblNote, 0, 5);
            this.tblLayPnl.Controls.Add(this.lblStatus, 0, 6);
            this.tblLayPnl.Controls.Add(this.panel2, 0, 2);
            this.tblLayPnl.Controls.Add(this.pnlTimer, 0, 4);
            this.tblLayPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnl.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnl.Name = "tblLayPnl";
            this.tblLayPnl.RowCount = 7;
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayPnl.Size = new System.Drawing.Size(293, 456);
            this.tblLayPnl.TabIndex = 0;
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            alternatingCellStyle.SelectionBackColor = System.Drawing.Color.Gainsboro;
            this.dgView.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgView.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmDestIPAddress,
            this.clmSelect,
            this.clmDelete});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgView.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.dgView.Location = new System.Drawing.Point(3, 3);
            this.dgView.Name = "dgView";
            this.dgView.RowHeadersVisible = false;
            this.dgView.Size = new System.Drawing.Size(287, 318);
            this.dgView.TabIndex = 0;
            this.dgView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellClick);
            this.dgView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgView_DataError);
            // 
            // clmDestIPAddress
            // 
            this.clmDestIPAddress.HeaderText = "Destination IP Address";
            this.clmDestIPAddress.Name = "clmDestIPAddress";
            this.clmDestIPAddress.ReadOnly = true;
            this.clmDestIPAddress.Width = 180;
            // 
            // clmSelect
            // 
            this.clmSelect.HeaderText = "Select";
            this.clmSelect.Name = "clmSelect";
            this.clmSelect.Width = 50;
            // 
            // clmDelete
            // 
            deleteCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            deleteCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            deleteCellStyle.ForeColor = System.Drawing.Color.Red;
            deleteCellStyle.SelectionForeColor = System.Drawing.Color.Red;
            this.clmDelete.DefaultCellStyle = deleteCellStyle;
            this.clmDelete.HeaderText = "Delete";
            this.clmDelete.Name = "clmDelete";
            this.clmDelete.Width = 50;
            // 
            // grpNewIPAddress
            // 
            this.grpNewIPAddress.Controls.Add(this.ipAddIEDIP);
            this.grpNewIPAddress.Controls.Add(this.btnAdd);
            this.grpNewIPAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNewIPAddress.Location = new System.Drawing.Point(3, 327);
            this.grpNewIPAddress.Name = "grpNewIPAddress";
            this.grpNewIPAddress.Size = new System.Drawing.Size(287, 42);
            this.grpNewIPAddress.TabIndex = 1;
            this.grpNewIPAddress.TabStop = false;
            this.grpNewIPAddress.Text = "New IP Address";
            // 
            // ipAddIEDIP
            // 
            this.ipAddIEDIP.BackColor = System.Drawing.Color.Transparent;
            this.ipAddIEDIP.IPAddress = new int[] { 1, 0, 0, 0 };
            this.ipAddIEDIP.Location = new System.Drawing.Point(9, 15);
            this.ipAddIEDIP.Name = "ipAddIEDIP";
            this.ipAddIEDIP.Size = new System.Drawing.Size(186, 21);
            this.ipAddIEDIP.TabIndex = 12;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.DropDownColor = System.Drawing.Color.Black;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.HasDropDown = false;
            this.btnAdd.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnAdd.HotShineColor = System.Drawing.Color.White;
            this.btnAdd.InnerBorderColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(202, 11);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnAdd.OuterBorderColor = System.Drawing.Color.White;
            this.btnAdd.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnAdd.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnAdd.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnAdd.Size = new System.Drawing.Size(82, 28);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnScanRGOOSE);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 406);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(287, 47);
            this.panel1.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.DropDownColor = System.Drawing.Color.Black;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.HasDropDown = false;
            this.btnClose.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnClose.HotShineColor = System.Drawing.Color.White;
            this.btnClose.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(205, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnClose.OuterBorderColor = System.Drawing.Color.White;
            this.btnClose.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnClose.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnClose.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnClose.Size = new System.Drawing.Size(82, 47);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnScanRGOOSE
            // 
            this.btnScanRGOOSE.BackColor = System.Drawing.Color.Transparent;
            this.btnScanRGOOSE.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnScanRGOOSE.DropDownColor = System.Drawing.Color.Black;
            this.btnScanRGOOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScanRGOOSE.HasDropDown = false;
            this.btnScanRGOOSE.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnScanRGOOSE.HotShineColor = System.Drawing.Color.White;
            this.btnScanRGOOSE.InnerBorderColor = System.Drawing.Color.Black;
            this.btnScanRGOOSE.Location = new System.Drawing.Point(0, 0);
            this.btnScanRGOOSE.Name = "btnScanRGOOSE";
            this.btnScanRGOOSE.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnScanRGOOSE.OuterBorderColor = System.Drawing.Color.White;
            this.btnScanRGOOSE.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnScanRGOOSE.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnScanRGOOSE.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnScanRGOOSE.Size = new System.Drawing.Size(198, 47);
            this.btnScanRGOOSE.TabIndex = 11;
            this.btnScanRGOOSE.Text = "Scan selected addresses for presence of R-GOOSE";
            this.btnScanRGOOSE.UseVisualStyleBackColor = false;
            this.btnScanRGOOSE.Click += new System.EventHandler(this.btnScanRGOOSE_Click);
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Location = new System.Drawing.Point(3, 456);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(287, 1);
            this.lblNote.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.ForeColor = System.Drawing.Color.Maroon;
            this.lblStatus.Location = new System.Drawing.Point(3, 456);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(287, 1);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Multicast items received:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblUnit);
            this.panel2.Controls.Add(this.numMaxVal);
            this.panel2.Controls.Add(this.lblMaxTime);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 375);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(287, 25);
            this.panel2.TabIndex = 5;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(161, 7);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(18, 13);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "(s)";
            // 
            // numMaxVal
            // 
            this.numMaxVal.Location = new System.Drawing.Point(106, 3);
            this.numMaxVal.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numMaxVal.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numMaxVal.Name = "numMaxVal";
            this.numMaxVal.Size = new System.Drawing.Size(53, 20);
            this.numMaxVal.TabIndex = 1;
            this.numMaxVal.Value = new decimal(new int[] { 300, 0, 0, 0 });
            // 
            // lblMaxTime
            // 
            this.lblMaxTime.AutoSize = true;
            this.lblMaxTime.Location = new System.Drawing.Point(4, 6);
            this.lblMaxTime.Name = "lblMaxTime";
            this.lblMaxTime.Size = new System.Drawing.Size(99, 13);
            this.lblMaxTime.TabIndex = 0;
            this.lblMaxTime.Text = "Maximum scan time";
            // 
            // pnlTimer
            // 
            this.pnlTimer.Controls.Add(this.lblTime);
            this.pnlTimer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTimer.Location = new System.Drawing.Point(3, 459);
            this.pnlTimer.Name = "pnlTimer";
            this.pnlTimer.Size = new System.Drawing.Size(287, 1);
            this.pnlTimer.TabIndex = 6;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTime.ForeColor = System.Drawing.Color.Maroon;
            this.lblTime.Location = new System.Drawing.Point(0, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 13);
            this.lblTime.TabIndex = 0;
            // 
            // tmrProcess
            // 
            this.tmrProcess.Interval = 1000;
            this.tmrProcess.Tick += new System.EventHandler(this.tmrProcess_Tick);
            // 
            // frmDestIPAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(293, 456);
            this.Controls.Add(this.tblLayPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDestIPAddress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Destination IP Addresses to Scan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDestIPAddress_FormClosing);
            this.tblLayPnl.ResumeLayout(false);
            this.tblLayPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.grpNewIPAddress.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal)).EndInit();
            this.pnlTimer.ResumeLayout(false);
            this.pnlTimer.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
