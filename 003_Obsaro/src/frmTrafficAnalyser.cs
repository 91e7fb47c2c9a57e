/*
 * Builds a command-line argument string for a capture window from filter checkboxes and masked
 * address fields, then hands it to frmAnalyserWindow. The destination type given to the
 * constructor picks which filter row (MMS, GOOSE or SV) stays visible, by setting its table row
 * height to 55 and the others to 0, and pre-checks that row's "capture all" box. Each "capture
 * all" box enables its "specified address" box, which in turn enables the address field;
 * unchecking a box clears the controls below it. The show button builds the arguments in
 * AddTrafficAnalyser, opens the analyser window and closes this form. A save path chosen with the
 * file button adds a -w argument.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Tools;
using System.Diagnostics;

namespace Obsaro
{
    public partial class frmTrafficAnalyser : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Created on first use inside loadAnalyser and reused by later calls from the same form
        /// instance.
        /// </summary>
        private frmAnalyserWindow m_AnalyserWindow;
        private GlobalVariables mGolbalVariable;
        /// <summary>
        /// Empty means no output file. It is set by btnFilePath_Click and read at the end of
        /// AddTrafficAnalyser.
        /// </summary>
        private string sFileName = "";
        /// <summary>
        /// Only "61850_Client", "Goose_Substation" and "SV_Simulator" are matched. Any other value
        /// leaves the designer layout with all rows visible.
        /// </summary>
        private string lDestType = ""; 
        #endregion

        #region Default Methods
        /// <summary>
        /// lDestType stays empty here, so Load matches no branch and all three filter rows keep
        /// their designer heights.
        /// </summary>
        public frmTrafficAnalyser(GlobalVariables globalVars)
        {
            this.InitializeComponent();
        }
        public frmTrafficAnalyser(String strDestType, GlobalVariables globalVars)
        {            
            this.InitializeComponent();
            mGolbalVariable = globalVars;
            // lDestType is still empty at this point, so btnClear_Click takes its else branch and
            // resets only the SV controls.
            btnClear_Click(null, null);
            try
            {
                lDestType = strDestType;
                if (strDestType == "61850_Client")  //IED as client
                {
                    // Row 0 holds the MMS panel, row 1 GOOSE, row 2 SV and row 3 the file and
                    // button panel. A height of 0 hides a row.
                    trafficTblPnl.RowStyles[0].Height = 55;
                    trafficTblPnl.RowStyles[2].Height = 0;
                    trafficTblPnl.RowStyles[1].Height = 0;
                    trafficTblPnl.RowStyles[3].Height = 20;
                    // Setting Checked raises CheckedChanged, which enables chkMMSIP so the user
                    // can narrow the filter to one address.
                    chkMMSPkts.Checked = true;
                    chkGoosePkt.Checked = false;
                    chkSMVPkts.Checked = false;
                }
                else if (strDestType == "Goose_Substation")
                {
                    trafficTblPnl.RowStyles[0].Height = 0;
                    trafficTblPnl.RowStyles[2].Height = 0;
                    trafficTblPnl.RowStyles[1].Height = 55;
                    trafficTblPnl.RowStyles[3].Height = 20;
                    chkMMSPkts.Checked = false;
                    chkGoosePkt.Checked = true;
                    chkSMVPkts.Checked = false;
                }
                else if (strDestType == "SV_Simulator")
                {
                    trafficTblPnl.RowStyles[0].Height = 0;
                    trafficTblPnl.RowStyles[1].Height = 0;
                    trafficTblPnl.RowStyles[2].Height = 55;
                    trafficTblPnl.RowStyles[3].Height = 20;
                    chkSMVPkts.Checked = true;
                    chkGoosePkt.Checked = false;
                    chkMMSPkts.Checked = false;

                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        } 
        #endregion

        private void frmTrafficAnalyser_Load(object sender, EventArgs e)
        {
            // Repeats the constructor's layout once the form loads, and also seeds the address
            // field of the visible row.
            if (lDestType == "61850_Client")  //IED as client
            {
                trafficTblPnl.RowStyles[0].Height = 55;
                trafficTblPnl.RowStyles[2].Height = 0;
                trafficTblPnl.RowStyles[1].Height = 0;
                trafficTblPnl.RowStyles[3].Height = 20;
                chkMMSPkts.Checked = true;
                chkGoosePkt.Checked = false;
                chkSMVPkts.Checked = false;
                // The seeded text has the full length (15 here, 17 for MAC fields) that
                // AddTrafficAnalyser tests for. It is used only if the matching "specified
                // address" box gets checked, and checking or unchecking that box first clears it.
                txtMMSIP.Text = "000.000.000.000";
            }
            else if (lDestType == "Goose_Substation")
            {
                trafficTblPnl.RowStyles[0].Height = 0;
                trafficTblPnl.RowStyles[2].Height = 0;
                trafficTblPnl.RowStyles[1].Height = 55;
                trafficTblPnl.RowStyles[3].Height = 20;
                txtGooseMAC.Text = "00:00:00:00:00:00";
                chkMMSPkts.Checked = false;
                chkGoosePkt.Checked = true;
                chkSMVPkts.Checked = false;
            }
            else if (lDestType == "SV_Simulator")
            {
                trafficTblPnl.RowStyles[0].Height = 0;
                trafficTblPnl.RowStyles[1].Height = 0;
                trafficTblPnl.RowStyles[2].Height = 55;
                trafficTblPnl.RowStyles[3].Height = 20;
                chkSMVPkts.Checked = true;
                chkGoosePkt.Checked = false;
                chkMMSPkts.Checked = false;
                txtSMVMAC.Text = "00:00:00:00:00:00";
            }
        }
        #region Functional Methods

        /// <summary>
        /// Branch order decides which options take effect. With GOOSE and MMS both checked, the
        /// first branch wins and SV is ignored even if checked. With MMS and SV but not GOOSE, the
        /// SV branch runs and MMS is dropped.
        /// </summary>
        public string AddTrafficAnalyser()
        {
            string argsString = "";
            string networkCard = "";
            string[] delimiter = { ":" };
            // Only the text after the first colon is used, e.g. "a:b" gives "b" and "a:b:c" gives
            // "b". An id with no colon is used whole.
            string[] parts = GStaticVars.sCurrentNetworkCardID.Split(delimiter, StringSplitOptions.None);
            if (parts.Length > 1)
            {
                networkCard = parts[1];
            }
            else
            {
                networkCard = GStaticVars.sCurrentNetworkCardID;
            }
            string sMMS_IP = "";
            // The address is rebuilt only when the masked text is at its full 15 characters. Each
            // dot-separated part is trimmed, so a part padded with spaces, such as "  1", becomes
            // "1".
            if (txtMMSIP.Text.Length == 15)
            {
                string[] sIP = txtMMSIP.Text.Split('.');
                sMMS_IP = sIP[0].Trim() + "." + sIP[1].Trim() + "." + sIP[2].Trim() + "." + sIP[3].Trim();
            }
            if (chkGoosePkt.Checked && chkMMSPkts.Checked)
            {
                // Each address filter is applied only when its box is checked and its field is
                // complete (15 characters for IP, 17 for MAC). Otherwise that protocol is matched
                // without an address.
                if (chkMMSIP.Checked && txtMMSIP.Text.Length == 15 && chkGooseMAC.Checked && txtGooseMAC.Text.Length == 17)
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"(mms && ip.src ==" + sMMS_IP + " ) ||  ( goose && eth.dst == " + txtGooseMAC.Text + " )";
                }
                else if (chkGooseMAC.Checked == false && chkMMSIP.Checked && txtMMSIP.Text.Length == 15)
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"(mms && ip.src == " + sMMS_IP + " ) || goose";
                }
                else if (chkMMSIP.Checked == false && chkGooseMAC.Checked && txtGooseMAC.Text.Length == 17)
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"mms || ( goose && eth.dst == " + txtGooseMAC.Text + " )";
                }
                else
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"mms || goose";
                }
            }
            else if (chkGoosePkt.Checked && chkSMVPkts.Checked)
            {
                // This combination uses a -f filter on two EtherType values and ignores both MAC
                // options.
                argsString = "-k -i \"" + networkCard + "\" -f\"ether proto 0x88b8 || ether proto 0x88ba";
            }
            else if (chkGoosePkt.Checked)
            {
                if (chkGooseMAC.Checked && txtGooseMAC.Text.Length == 17)
                {
                    // The MAC must be complete at 17 characters; a partly typed MAC falls back to
                    // the unfiltered GOOSE capture below.
                    argsString = "-k -i \"" + networkCard + "\" -f\"ether dst " + txtGooseMAC.Text + " and ether proto 0x88b8";
                }
                else
                {
                    argsString = "-k -i \"" + networkCard + "\" -f\"ether proto 0x88b8";
                }
            }
            else if (chkSMVPkts.Checked)
            {
                if (chkSMVMAC.Checked && txtSMVMAC.Text.Length == 17)
                {
                    // The SV address test uses eth.addr rather than eth.dst as in the GOOSE
                    // filter, so it matches the MAC as either source or destination.
                    argsString = "-k -i \"" + networkCard + "\" -d\"sv && eth.addr == " + txtSMVMAC.Text;
                }
                else
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"sv";
                }
            }
            else if (chkMMSPkts.Checked)
            {
                if (chkMMSIP.Checked && txtMMSIP.Text.Length == 15)
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"mms && ip.src ==" + sMMS_IP;
                }
                else
                {
                    argsString = "-k -i \"" + networkCard + "\" -d\"mms";
                }
            }
            else
            {
                // With no protocol checked, only the interface is passed and no filter is added.
                argsString = "-k -i \"" + networkCard;
            }
            if (sFileName != "")
            {
                // The stored name is wrapped in quotes and written back to sFileName before it is
                // appended after -w.
                sFileName = " \"" + sFileName + "\"";
                argsString = argsString + "\" -w " + sFileName;
            }
            return argsString;
        }

        #endregion

        #region Control_Events

        /// <summary>
        /// Unchecking also unchecks chkGooseMAC, whose own handler then disables and clears
        /// txtGooseMAC, so the whole GOOSE row resets.
        /// </summary>
        private void chkGoosePkt_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGoosePkt.Checked)
            {
                chkGooseMAC.Enabled = true;
            }
            else
            {
                chkGooseMAC.Enabled = false;
                chkGooseMAC.Checked = false;
            }
        }

        /// <summary>
        /// The form closes only after loadAnalyser returns. An exception while building the
        /// arguments is logged and leaves this form open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                loadAnalyser(AddTrafficAnalyser());
                Close();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #region loadAnalyer
        /// <summary>
        /// mi is always null at the check, so the delegate is created on every call. Invoke runs it
        /// synchronously on this form's UI thread, which creates the window if needed, passes the
        /// arguments and shows it maximised.
        /// </summary>
        private void loadAnalyser(string lArgs)
        {
            MethodInvoker mi = null;

            try
            {
                if (mi == null)
                {
                    mi = new MethodInvoker(delegate()
                    {
                        if (m_AnalyserWindow == null)
                        {
                            m_AnalyserWindow = new frmAnalyserWindow();
                        }
                        m_AnalyserWindow.Add_Window(lArgs);
                        m_AnalyserWindow.WindowState = FormWindowState.Maximized;
                        m_AnalyserWindow.Text = "Traffic Analyser";
                        m_AnalyserWindow.Show();
                    });
                }
                // loadAnalyser logs any exception from Invoke or the delegate and does not rethrow
                // it, so btnOk_Click still closes the form.
                this.Invoke(mi);

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion
        private void chkGooseMAC_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGooseMAC.Checked)
            {
                txtGooseMAC.Enabled = true;
            }
            else
            {
                txtGooseMAC.Enabled = false;
                // Clearing the field makes its length fail the 17-character test in
                // AddTrafficAnalyser, so no stale MAC reaches the filter.
                txtGooseMAC.Text = "";
            }
        }

        /// <summary>
        /// Same cascade as the GOOSE row: unchecking resets chkSMVMAC, which in turn clears
        /// txtSMVMAC.
        /// </summary>
        private void chkSMVPkts_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSMVPkts.Checked)
            {
                chkSMVMAC.Enabled = true;
            }
            else
            {
                chkSMVMAC.Enabled = false;
                chkSMVMAC.Checked = false;
            }
        }

        private void chkSMVMAC_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSMVMAC.Checked)
            {
                txtSMVMAC.Enabled = true;
            }
            else
            {
                txtSMVMAC.Enabled = false;
                txtSMVMAC.Text = "";
            }
        }

        /// <summary>
        /// Same cascade for the MMS row: unchecking resets chkMMSIP, which in turn clears txtMMSIP.
        /// </summary>
        private void chkMMSPkts_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMMSPkts.Checked)
            {
                chkMMSIP.Enabled = true;
            }
            else
            {
                chkMMSIP.Enabled = false;
                chkMMSIP.Checked = false;
            }
        }

        private void chkMMSIP_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMMSIP.Checked)
            {
                txtMMSIP.Enabled = true;
            }
            else
            {
                txtMMSIP.Enabled = false;
                txtMMSIP.Text = "";
            }
        }

        /// <summary>
        /// sFileName is reset before the dialog, so an empty result leaves no -w argument for
        /// AddTrafficAnalyser.
        /// </summary>
        private void btnFilePath_Click(object sender, EventArgs e)
        {
            // Restricts the save dialog to .pcap files. The dialog opens in the application's
            // startup folder unless reading that path throws.
            string filter = ".pcap |*.pcap";
            sFileName = "";
            string location = "";
            try
            {
                location = System.Windows.Forms.Application.StartupPath;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            sFileName = DialogBoxHelper.SaveFileDialog(location, filter);
            if (sFileName.Length == 0)
            {
                return;
            }
            else
            {
                txtFilePath.Text = sFileName;
            }
        }

     


        private void txtGooseMAC_Click(object sender, EventArgs e)
        {
            // Selecting the whole masked text on click lets typing replace the zero pattern seeded
            // in Load.
            txtGooseMAC.SelectAll();
        }

        private void txtSMVMAC_Click(object sender, EventArgs e)
        {
            txtSMVMAC.SelectAll();
        }

        private void txtMMSIP_Click(object sender, EventArgs e)
        {
            txtMMSIP.SelectAll();
        }

        /// <summary>
        /// Only controls are reset here. If the form is shown as a dialog, the button's
        /// DialogResult of Cancel is what closes it. For "61850_Client" the MMS and GOOSE rows are
        /// cleared; any other value clears only the SV row.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (lDestType == "61850_Client")  //IED as client
            {
                txtMMSIP.Text = "";
                chkMMSPkts.Checked = false;
                chkMMSIP.Checked = false;
                chkMMSIP.Enabled = false;
                chkGoosePkt.Checked = false;
                txtGooseMAC.Text = "";
                chkGooseMAC.Checked = false;
                chkGooseMAC.Enabled = false;
            }
            else
            {
                txtSMVMAC.Text = "";
                chkSMVPkts.Checked = false;
                chkSMVMAC.Enabled = false;
                chkSMVMAC.Checked = false;
            }
        }
        #endregion

    }
}
