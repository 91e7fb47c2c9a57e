/*
 * Dialog for one GOOSE or R-GOOSE message, laid out in code as a single column of captioned
 * fields. For an edit, the load handler fills the fields from the dataset and locks its
 * identifying fields; a new message keeps the designer defaults. Save checks the required names,
 * the hex APPID and both MAC addresses. It then either builds a new dataset with Boolean items and
 * a control block under its IED and logical device, or copies the fields into the existing
 * dataset. Finally it copies the result into the public outputs and gooseConfigEdit and closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Editor of a GOOSE or R-GOOSE message. With bIsNew it creates the message: the dataset, its
    /// data items and its control block, under the named IED and logical device (both created
    /// when missing). Otherwise it edits "dataset" in place. OK leaves the result in dataset,
    /// VlanId (hex text), AppId (decimal text), setSimuFlag and gooseConfigEdit.
    /// </summary>
    public class frmGooseMsgEdit : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private TextBox txtIEDName;
        private TextBox txtLDName;
        private TextBox txtGoCBRef;
        private TextBox txtDataSetName;
        private TextBox txtGoID;
        private TextBox txtAppID;
        private TextBox txtDestMAC;
        private ComboBox cmbSrcMAC;
        private NumericUpDown updVLanID;
        private NumericUpDown updVLanPriority;
        private TextBox txtConfRev;
        private NumericUpDown updMinTime;
        private NumericUpDown updMaxTime;
        private NumericUpDown updDataItems;
        private TextBox txtSrcIP;
        private TextBox txtMulticastIP;
        private CheckBox ckbTestMode;
        private CheckBox ckbNeedComm;
        private CheckBox ckbSimulate;
        private GlassButton btnSave;
        private GlassButton btnCancel;

        /// <summary>
        /// Set by the caller before showing the dialog. True makes save create the message, and
        /// makes the load handler skip filling and locking the fields.
        /// </summary>
        public bool bIsNew = false;
        public IEDs _IEds;
        public DataSet dataset;
        /// <summary>
        /// Passed through int.Parse when a dataset is created, so it must hold a decimal integer.
        /// </summary>
        public string sHeartBeat = "10";
        /// <summary>
        /// VlanId and AppId are set only on a successful save. VlanId is the dataset's hex text,
        /// and AppId is the APPID in decimal, so APPID 3E8 gives "1000".
        /// </summary>
        public string VlanId = "";
        public string AppId = "";
        public bool setSimuFlag = false;
        public GOOSEEditConfig gooseConfigEdit;

        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// False for R-GOOSE, which enables the IP fields and sets the control block type.
        /// </summary>
        private bool bIsGoose = true;
        private GOCBINFO m_GOCBInfo;
        /// <summary>
        /// Key into GlobalVariables.MACList for the source MAC choices; only the grid constructor
        /// sets it.
        /// </summary>
        private string sMACListKey = "";
        private string sValidMac = "Please enter a valid MAC address";
        private string sValidAppID = "Please enter a valid APPID (hexadecimal, 0 to FFFF)";
        private string sMsgExist = "The message already exists";

        /// <summary>
        /// bIsGoose false makes an R-GOOSE message, with source and multicast IP addresses.
        /// </summary>
        public frmGooseMsgEdit(GlobalVariables GlobalVars, bool bFromGrid, bool bIsGoose)
        {
            m_GlobalVars = GlobalVars;
            this.bIsGoose = bIsGoose;
            InitializeComponent();
            // The theme is applied after InitializeComponent, so it reaches every control built
            // there.
            GStaticVars.SetTheme(this);
        }

        /// <summary>
        /// Edits a message of the substation grid: gocbInfo is its control block, bSimulate the
        /// grid's simulation mode, sMACListKey the key of its source MACs in
        /// GlobalVariables.MACList, sGooseType "GOOSE" or "R-GOOSE".
        /// </summary>
        public frmGooseMsgEdit(GlobalVariables GlobalVars, bool bFromGrid, GOCBINFO gocbInfo, bool bSimulate, frmParent ParentFrm,
            string sMACListKey, string sOrgDataSetName, string sGooseType, string sSrcIP, string sMulticastIP)
            : this(GlobalVars, bFromGrid, sGooseType != "R-GOOSE")
        {
            // The grid row's control block; the load handler falls back to its AppID when the
            // dataset has none.
            m_GOCBInfo = gocbInfo;
            this.sMACListKey = sMACListKey;
            // These values are set before Load runs, so the load handler fills the IP fields from
            // the dataset only when they are left empty here.
            ckbSimulate.Checked = bSimulate;
            txtSrcIP.Text = sSrcIP;
            txtMulticastIP.Text = sMulticastIP;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Next free panel row, advanced by AddRow; InitializeComponent also uses its final value
        /// to place the buttons and size the panel and form.
        /// </summary>
        private int iRow = 0;

        /// <summary>
        /// Puts a caption and its control on the next row of the panel.
        /// </summary>
        private void AddRow(string sCaption, Control control)
        {
            Label label = new Label();
            // Rows are 26 pixels apart, with the caption 4 pixels below its control's top. Row 2,
            // for example, puts the caption at y 64 and the control at y 60.
            label.Location = new System.Drawing.Point(8, 12 + iRow * 26);
            label.Size = new System.Drawing.Size(150, 13);
            label.Text = sCaption;
            control.Location = new System.Drawing.Point(162, 8 + iRow * 26);
            control.Size = new System.Drawing.Size(200, 20);
            // Tab order follows row order.
            control.TabIndex = iRow;
            this.panel1.Controls.Add(label);
            this.panel1.Controls.Add(control);
            iRow++;
        }

        /// <summary>
        /// The 19 rows leave iRow at 19, so the buttons sit at y 506, the panel is 546 pixels high
        /// and the form's client area 554.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.txtIEDName = new TextBox();
            this.txtLDName = new TextBox();
            this.txtGoCBRef = new TextBox();
            this.txtDataSetName = new TextBox();
            this.txtGoID = new TextBox();
            this.txtAppID = new TextBox();
            this.txtDestMAC = new TextBox();
            this.cmbSrcMAC = new ComboBox();
            this.updVLanID = new NumericUpDown();
            this.updVLanPriority = new NumericUpDown();
            this.txtConfRev = new TextBox();
            this.updMinTime = new NumericUpDown();
            this.updMaxTime = new NumericUpDown();
            this.updDataItems = new NumericUpDown();
            this.txtSrcIP = new TextBox();
            this.txtMulticastIP = new TextBox();
            this.ckbTestMode = new CheckBox();
            this.ckbNeedComm = new CheckBox();
            this.ckbSimulate = new CheckBox();
            this.btnSave = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fields
            // 
            this.txtDestMAC.MaxLength = 17;
            this.txtDestMAC.Text = "01:0C:CD:01:00:00";
            this.txtAppID.MaxLength = 4;
            this.txtAppID.Text = "0";
            this.txtConfRev.Text = "1";
            this.updVLanID.Hexadecimal = true;
            this.updVLanID.Maximum = 4095;
            this.updVLanPriority.Maximum = 7;
            this.updVLanPriority.Value = 4;
            this.updMinTime.Maximum = 60000;
            this.updMinTime.Value = 1;
            this.updMaxTime.Maximum = 60000;
            this.updMaxTime.Value = 1200;
            this.updDataItems.Minimum = 1;
            this.updDataItems.Maximum = 512;
            this.updDataItems.Value = 1;
            AddRow("IED Name", this.txtIEDName);
            AddRow("LD Name", this.txtLDName);
            AddRow("Control Block Reference", this.txtGoCBRef);
            AddRow("Dataset Name", this.txtDataSetName);
            AddRow("GoID", this.txtGoID);
            AddRow("APPID (hex)", this.txtAppID);
            AddRow("Destination MAC Address", this.txtDestMAC);
            AddRow("Source MAC Address", this.cmbSrcMAC);
            AddRow("VLAN ID (hex)", this.updVLanID);
            AddRow("VLAN Priority", this.updVLanPriority);
            AddRow("Configuration Revision", this.txtConfRev);
            AddRow("Min Time (ms)", this.updMinTime);
            AddRow("Max Time (ms)", this.updMaxTime);
            AddRow("No. of Data Items", this.updDataItems);
            AddRow("Source IP Address", this.txtSrcIP);
            AddRow("Multicast IP Address", this.txtMulticastIP);
            AddRow("Test Mode", this.ckbTestMode);
            AddRow("Needs Commissioning", this.ckbNeedComm);
            AddRow("Simulate", this.ckbSimulate);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(206, 12 + iRow * 26);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = iRow;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(287, 12 + iRow * 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = iRow + 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 52 + iRow * 26);
            this.panel1.TabIndex = 0;
            // 
            // frmGooseMsgEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(379, 60 + iRow * 26);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmGooseMsgEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GOOSE Message";
            this.Load += new EventHandler(this.frmGooseMsgEdit_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// An edited message shows its stored values; its name fields and item count cannot be
        /// changed. The source MAC list holds the addresses seen for the message.
        /// </summary>
        private void frmGooseMsgEdit_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = bIsGoose ? "GOOSE Message" : "R-GOOSE Message";
                txtSrcIP.Enabled = txtMulticastIP.Enabled = !bIsGoose;
                // Source MAC choices are the addresses stored under the message's key; without
                // that key the combo box stays empty but still accepts typed text.
                if (m_GlobalVars != null && m_GlobalVars.MACList.ContainsKey(sMACListKey))
                    foreach (string sMAC in m_GlobalVars.MACList[sMACListKey])
                        cmbSrcMAC.Items.Add(sMAC);
                // A new message, or an edit with no dataset, keeps the designer defaults.
                if (bIsNew || dataset == null)
                    return;

                txtIEDName.Text = dataset.IEDName;
                txtLDName.Text = dataset.LDName;
                txtGoCBRef.Text = dataset.ControlBlockRef;
                txtDataSetName.Text = dataset.DataSetName;
                txtGoID.Text = dataset.ApplicationID;
                // APPID falls back to the control block's value, then to "0", when the dataset has
                // none.
                txtAppID.Text = dataset.GooseAPPID != "" ? dataset.GooseAPPID : (m_GOCBInfo != null ? m_GOCBInfo.AppID : "0");
                txtDestMAC.Text = dataset.DestMACAddress;
                cmbSrcMAC.Text = dataset.SourceMACAddress;
                int iVLan;
                // VLAN ID is read as hex and capped at 4095, the control's maximum. "FFF" gives
                // 4095, "1000" (4096) is capped to 4095, and non-hex text gives 0.
                updVLanID.Value = int.TryParse(dataset.VLANID, NumberStyles.HexNumber, null, out iVLan) ? Math.Min(iVLan, 4095) : 0;
                int iPriority;
                // Priority is read as decimal and clamped to 0 to 7; unparsable text gives 0.
                updVLanPriority.Value = int.TryParse(dataset.VLANPriority, out iPriority) ? Math.Min(Math.Max(iPriority, 0), 7) : 0;
                txtConfRev.Text = dataset.ConfigRev;
                int iTime;
                // Times are clamped to 0 to 60000; unparsable text keeps the defaults of 1 and
                // 1200.
                if (int.TryParse(dataset.MinTime, out iTime)) updMinTime.Value = Math.Min(Math.Max(iTime, 0), 60000);
                if (int.TryParse(dataset.MaxTime, out iTime)) updMaxTime.Value = Math.Min(Math.Max(iTime, 0), 60000);
                // The item count is clamped to 1 to 512, so a dataset with no items shows 1.
                updDataItems.Value = Math.Max(1, Math.Min(dataset.DAs.Count, 512));
                if (!bIsGoose)
                {
                    if (txtSrcIP.Text == "") txtSrcIP.Text = dataset.SrcIPAddress;
                    if (txtMulticastIP.Text == "") txtMulticastIP.Text = dataset.MulticastAddress;
                }
                ckbTestMode.Checked = dataset.TestMode;
                ckbNeedComm.Checked = dataset.NeedCommissioning;
                // The identifying fields and the item count are locked for an edit because
                // UpdateDataset does not write them back.
                txtIEDName.ReadOnly = txtLDName.ReadOnly = txtGoCBRef.ReadOnly = txtDataSetName.ReadOnly = true;
                updDataItems.Enabled = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private bool IsValidMAC(string sMAC)
        {
            // Checks only the length of 17 and the character set of hex digits, colons and
            // hyphens, and rejects the all-zero colon form.
            return sMAC.Length == 17 && !System.Text.RegularExpressions.Regex.IsMatch(sMAC, "[^a-fA-F0-9:-]")
                && sMAC != "00:00:00:00:00:00";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // All name fields and a source MAC are required; whitespace-only text counts as
                // empty.
                if (txtIEDName.Text.Trim() == "" || txtLDName.Text.Trim() == "" || txtGoCBRef.Text.Trim() == "" || txtDataSetName.Text.Trim() == "" || cmbSrcMAC.Text.Trim() == "")
                {
                    MessageBox.Show(GStaticVars.plsentervalue, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                int iAppID;
                // APPID is hex text such as "3E8". Values above FFFF, and text that is not hex,
                // are refused, and the focus returns to the field.
                if (!int.TryParse(txtAppID.Text, NumberStyles.HexNumber, null, out iAppID) || iAppID > 0xFFFF)
                {
                    MessageBox.Show(sValidAppID + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtAppID.Focus();
                    return;
                }
                // Both the destination and the source address must pass IsValidMAC.
                if (!IsValidMAC(txtDestMAC.Text) || (cmbSrcMAC.Text != "" && !IsValidMAC(cmbSrcMAC.Text)))
                {
                    MessageBox.Show(sValidMac + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (bIsNew)
                {
                    // A duplicate message leaves the dialog open with nothing changed.
                    if (!CreateNewDataSet())
                        return;
                }
                else
                    UpdateDataset();

                // From here on, dataset is the new or edited message, so the outputs reflect what
                // was stored.
                VlanId = dataset.VLANID;
                // AppId is the decimal form of the parsed hex, while gooseConfigEdit.AppID keeps
                // the upper-case hex text.
                AppId = iAppID.ToString();
                setSimuFlag = ckbSimulate.Checked;
                gooseConfigEdit.isGOOSE = bIsGoose;
                gooseConfigEdit.IEDName = dataset.IEDName;
                gooseConfigEdit.LDName = dataset.LDName;
                gooseConfigEdit.GCRef = dataset.ControlBlockRef;
                gooseConfigEdit.GSEID = dataset.ApplicationID;
                gooseConfigEdit.DSRef = dataset.DataSetRef;
                gooseConfigEdit.SourceIP = dataset.SrcIPAddress;
                gooseConfigEdit.DestIP = dataset.MulticastAddress;
                gooseConfigEdit.AppID = dataset.GooseAPPID;
                gooseConfigEdit.VLANID = dataset.VLANID;
                gooseConfigEdit.VLANPriority = dataset.VLANPriority;
                gooseConfigEdit.MinTime = dataset.MinTime;
                gooseConfigEdit.MaxTime = dataset.MaxTime;
                // Setting DialogResult closes the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void UpdateDataset()
        {
            dataset.ApplicationID = txtGoID.Text;
            // The APPID is stored as upper-case hex text as typed, so "3e8" becomes "3E8".
            dataset.GooseAPPID = txtAppID.Text.ToUpper();
            dataset.DestMACAddress = txtDestMAC.Text;
            dataset.SourceMACAddress = cmbSrcMAC.Text;
            // The VLAN ID is written back as upper-case hex without padding; a value of 100 gives
            // "64".
            dataset.VLANID = String.Format("{0:X}", (int)updVLanID.Value);
            dataset.VLANPriority = updVLanPriority.Value.ToString();
            dataset.ConfigRev = txtConfRev.Text;
            dataset.MinTime = updMinTime.Value.ToString();
            dataset.MaxTime = updMaxTime.Value.ToString();
            dataset.TestMode = ckbTestMode.Checked;
            dataset.NeedCommissioning = ckbNeedComm.Checked;
            // IP addresses are written only for R-GOOSE; a GOOSE edit keeps the stored ones.
            if (!bIsGoose)
            {
                dataset.SrcIPAddress = txtSrcIP.Text;
                dataset.MulticastAddress = txtMulticastIP.Text;
            }
        }

        /// <summary>
        /// Creates the dataset with Boolean data items, and its control block, under the IED and
        /// logical device; a message with the same control block, dataset and GoID is refused.
        /// </summary>
        private bool CreateNewDataSet()
        {
            // A message counts as a duplicate when its control block reference, dataset name and
            // GoID all match an existing one.
            if (_IEds.FindDataSet(txtGoCBRef.Text, txtDataSetName.Text, txtGoID.Text) != null)
            {
                MessageBox.Show(sMsgExist + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // An unknown IED name creates an IED with the chosen source MAC and IP, added under
            // its access point name.
            IED ied = _IEds[txtIEDName.Text];
            if (ied == null)
            {
                ied = new IED(txtIEDName.Text, cmbSrcMAC.Text, txtSrcIP.Text);
                _IEds.AddIED(ied, ied.AccessPointName);
            }
            LogicalDevice ld = ied[txtLDName.Text];
            if (ld == null)
            {
                // A missing logical device is created, given the IED's current device count, and
                // appended.
                ld = new LogicalDevice(txtIEDName.Text, txtLDName.Text, 0, 0, 0, 0, 0, txtIEDName.Text, 0, ied.Count, false);
                ied.Add(ld);
            }
            int iMaxTime = (int)updMaxTime.Value;
            int iMinTime = (int)updMinTime.Value;
            string sVLanID = String.Format("{0:X}", (int)updVLanID.Value);
            // The reference joins the IED and LD names, so IED1, LD0 and DS1 give
            // "IED1LD0/LLN0$DS1"; the control block uses the same reference.
            string sDataSetRef = txtIEDName.Text + txtLDName.Text + "/LLN0$" + txtDataSetName.Text;
            // The logical device's dataset count is passed before this dataset is added to it
            // below.
            dataset = new DataSet(txtDataSetName.Text, txtGoCBRef.Text, txtGoID.Text, (int)updDataItems.Value, ld.Datasets.Count,
                sVLanID, updVLanPriority.Value.ToString(), txtDestMAC.Text, txtAppID.Text.ToUpper(), txtIEDName.Text, txtLDName.Text,
                sDataSetRef, true, txtConfRev.Text, iMaxTime.ToString(), iMinTime.ToString(), "2",
                cmbSrcMAC.Text, int.Parse(sHeartBeat), bIsGoose, txtMulticastIP.Text, txtSrcIP.Text);
            dataset.TestMode = ckbTestMode.Checked;
            dataset.NeedCommissioning = ckbNeedComm.Checked;
            dataset.ISGoose = true;
            // Adds dataset.NoOfDv Boolean items with value "false", named from 1 upward; three
            // items get names 1 to 3 at indices 0 to 2.
            for (int i = 0; i < dataset.NoOfDv; i++)
            {
                DA d = new DA((i + 1).ToString(), DA.DataTypes.Boolean, "", "false", dataset);
                d.DADOIndex = i;
                dataset.AddDA(d);
            }
            ld.Datasets.Add(dataset);
            // The control block repeats the message settings and records "GOOSE" or "R-GOOSE" from
            // bIsGoose.
            ld.GOCBs.Add(new GOCBINFO(txtGoCBRef.Text, txtGoID.Text, sDataSetRef, sVLanID, updVLanPriority.Value.ToString(), txtDestMAC.Text,
                txtAppID.Text.ToUpper(), txtConfRev.Text, iMaxTime, iMinTime, 2, ckbNeedComm.Checked, "ms", "ms",
                bIsGoose ? "GOOSE" : "R-GOOSE", txtMulticastIP.Text, sDataSetRef));
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without changing dataset or the public outputs.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
