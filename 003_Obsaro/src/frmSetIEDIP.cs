/*
 * Lets the user review and edit the IP address of each configured client IED, and choose which
 * IEDs are enabled at runtime. On load, the grid is filled from the shared client IED collection
 * in GlobalVariables, taking each address from the matching access point entry. A hidden column
 * keeps each row's original "Name(IP)" key. On OK, every row is validated before any state
 * changes; then the runtime server list is rebuilt, the caller's ied_ip list is refilled, and
 * changed addresses are written to the IED objects, the access point entries and the Server nodes
 * of Config.xml. The checkbox handlers keep OK enabled only while at least one row is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    /// <summary>
    /// Returns DialogResult.OK only when btnOK_Click has validated and applied every row; any other
    /// close keeps the Cancel result set in the constructor. Grid columns are addressed by index
    /// throughout: 0 is the name, 1 the address, 2 the runtime checkbox and 3 the hidden original
    /// key.
    /// </summary>
    public class frmSetIEDIP : Form
    {
        private IContainer components = null;
        private CustomGrid GrdIEDList;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private GlassButton btnCancel;
        private GlassButton btnOK;
        private GlassButton btnRptConfig;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn clmOrginal;
        private GlobalVariables m_GlobalVars;
        private bool changeFound;
        public List<string> IEDCol = new List<string>();
        /// <summary>
        /// After construction this points at the caller's list, so the Clear and Add calls in
        /// btnOK_Click are seen by the caller. Each entry pairs a row's original Name(IP) key with
        /// its edited one.
        /// </summary>
        private List<ied_ip> ied_ipCol = new List<ied_ip>();
        /// <summary>
        /// Warning texts loaded by SetCultureInfo, which ValidateIP and btnOK_Click join into their
        /// messages; they stay empty if loading the resources fails.
        /// </summary>
        private string sEnteredIPMsg = "";
        private string sInvalidIPMsgPart1 = "";
        private string sInvalidIPMsgPart2 = "";
        private string sInvalidIPMsgPart5 = "";
        private string sInvalidIPMsgPart3 = "";
        private string sInvalidIPMsgPart4 = "";

        /// <summary>
        /// InitializeComponent must run first, because SetCultureInfo writes into the grid columns
        /// and buttons it creates. The result starts as Cancel, so closing by any route other than
        /// a successful OK reports Cancel.
        /// </summary>
        public frmSetIEDIP(GlobalVariables GlobalVars, ref List<Obsaro.ied_ip> _ied_ipCol)
        {
            this.InitializeComponent();
            this.m_GlobalVars = GlobalVars;
            GStaticVars.SetTheme(this);
            this.SetCultureInfo();
            this.DialogResult = DialogResult.Cancel;
            this.IEDCol.Clear();
            // The list object itself is kept rather than copied, and it is not refilled until OK
            // succeeds.
            this.ied_ipCol = _ied_ipCol;
        }

        /// <summary>
        /// Replaces the designer texts with those from the language resource set chosen by
        /// GStaticVars. A failure is logged and leaves the remaining texts as they were, so message
        /// strings not yet reached stay empty.
        /// </summary>
        private void SetCultureInfo()
        {
            try
            {
                string languageResourceFile = GStaticVars.GetLanguageResourceFile(nameof(frmSetIEDIP));
                ResourceManager resourceManager = new ResourceManager(languageResourceFile, typeof(frmSetIEDIP).Assembly);
                this.GrdIEDList.Columns[0].HeaderText = resourceManager.GetString("String");
                this.GrdIEDList.Columns[1].HeaderText = resourceManager.GetString("String1");
                this.GrdIEDList.Columns[2].HeaderText = resourceManager.GetString("String2");
                this.btnRptConfig.Text = resourceManager.GetString("String3");
                this.btnOK.Text = resourceManager.GetString("String4");
                this.btnCancel.Text = resourceManager.GetString("String5");
                // The entered-address warning is two resource strings joined with a period and a
                // line break.
                this.sEnteredIPMsg = resourceManager.GetString("String6") + ". \n" + resourceManager.GetString("String12");
                this.sInvalidIPMsgPart1 = resourceManager.GetString("String7");
                this.sInvalidIPMsgPart2 = resourceManager.GetString("String8");
                this.sInvalidIPMsgPart3 = resourceManager.GetString("String9");
                this.sInvalidIPMsgPart4 = resourceManager.GetString("String10");
                this.sInvalidIPMsgPart5 = resourceManager.GetString("String11");
                this.Text = resourceManager.GetString("String13");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Nothing is listed when the shared IED collection is null. Otherwise the grid is filled
        /// once and the change flag is reset, since filling the grid is not a user change.
        /// </summary>
        private void frmSetIEDIP_Load(object sender, EventArgs e)
        {
            if (this.m_GlobalVars.IEDColl == null)
            {
                return;
            }
            this.FillIEDList();
            this.changeFound = false;
        }

        /// <summary>
        /// Lists only client IEDs that have a configuration. Each row's address comes from the
        /// first access point entry matching both the IED name and the access point name, otherwise
        /// from the IED's own address. The resolved address is written back to the IED, so that
        /// btnOK_Click can later find the IED by comparing Name(IPAddress) with the column 3 key.
        /// </summary>
        private void FillIEDList()
        {
            bool anyRuntimeEnabled = false;
            foreach (IED client61850Ied in this.m_GlobalVars._61850ClientIEDColl)
            {
                string ipAddress = client61850Ied.IPAddress;
                if (client61850Ied.HasConfiguration)
                {
                    foreach (accessPointStrct accessPoint in this.m_GlobalVars.accessPointLst)
                    {
                        if (accessPoint.iedName == client61850Ied.Name && accessPoint.accessPoint == client61850Ied.AccessPointName)
                        {
                            ipAddress = accessPoint.ipAddress;
                            break;
                        }
                    }
                    if (this.validationData(client61850Ied.Name, ipAddress))
                    {
                        this.GrdIEDList.Rows.Add(client61850Ied.Name, ipAddress, client61850Ied.EnableRuntime ? 1 : 0, client61850Ied.Name + "(" + ipAddress + ")");
                        client61850Ied.IPAddress = ipAddress;
                        this.GrdIEDList.Rows[this.GrdIEDList.RowCount - 1].Tag = client61850Ied;
                        if (client61850Ied.EnableRuntime)
                            anyRuntimeEnabled = true;
                    }
                }
            }
            // Also ticks any row whose server index is already in the runtime list. This stores a
            // bool, which btnOK_Click still reads as checked because True lowercases to "true".
            IED tag = null;
            foreach (DataGridViewRow row in this.GrdIEDList.Rows)
            {
                tag = row.Tag as IED;
                if (this.m_GlobalVars.RunTimeSeverIndexList.Contains(tag.ServerIndex))
                    row.Cells[2].Value = true;
            }
            // OK is only ever enabled here, when some listed IED has EnableRuntime set; this
            // method never disables it.
            if (!anyRuntimeEnabled)
                return;
            this.btnOK.Enabled = true;
        }

        /// <summary>
        /// Returns true when no existing row has both the same name and the same address, by
        /// scanning the rows added so far.
        /// </summary>
        private bool validationData(string iedName, string ipAddress)
        {
            bool notListed = true;
            for (int index = 0; index < this.GrdIEDList.RowCount; ++index)
            {
                if (this.GrdIEDList.Rows[index].Cells[0].Value.ToString() == iedName && this.GrdIEDList.Rows[index].Cells[1].Value.ToString() == ipAddress)
                {
                    notListed = false;
                    break;
                }
            }
            return notListed;
        }

        /// <summary>
        /// Refuses while report scanning is running. Otherwise it validates, rebuilds the runtime
        /// server list, refills the caller's ied_ip list, applies changed addresses and closes with
        /// OK. An exception is logged and shown, the dialog stays open, and steps completed before
        /// the exception are kept.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.m_GlobalVars.IsReportScanning)
                {
                    MessageBox.Show("Please stop client scanning before changing the configuration", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    IED tag = null;
                    // Every checked row, and every unchecked row whose address was edited, is
                    // validated before any state changes. A failure returns with the runtime list,
                    // the IED addresses and Config.xml untouched.
                    foreach (DataGridViewRow row in this.GrdIEDList.Rows)
                    {
                        tag = row.Tag as IED;
                        // A checked row may hold 1, "1", "true" or bool True, depending on how it
                        // was set, so both spellings are tested after lowercasing.
                        if (row.Cells[2].Value.ToString().ToLower().Equals("true") || row.Cells[2].Value.ToString().ToLower().Equals("1"))
                        {
                            if (row.Cells[1].Value == null)
                            {
                                MessageBox.Show(this.sEnteredIPMsg + " IED: " + row.Cells[0].Value.ToString(), frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                row.Selected = true;
                                return;
                            }
                            if (row.Cells[1].Value.ToString().Length == 0)
                            {
                                MessageBox.Show(this.sEnteredIPMsg + " IED: " + row.Cells[0].Value.ToString(), frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                row.Selected = true;
                                return;
                            }
                            // Unchecked rows go to the else branch, where they are validated only
                            // when Name(trimmed address) differs from the column 3 key, that is,
                            // when the address was edited. Convert.ToString turns a null address
                            // into an empty string for that comparison.
                            if (!this.ValidateIP(row))
                                return;
                        }
                        else if (row.Cells[3].Value.ToString() != row.Cells[0].Value.ToString() + "(" + Convert.ToString(row.Cells[1].Value).Trim() + ")" && !this.ValidateIP(row))
                            return;
                    }
                    // The runtime list is rebuilt from scratch, so unticking a row drops its
                    // server index. The Contains check stops a server index shared by two rows
                    // from being registered twice with the runtime helper.
                    this.m_GlobalVars.RunTimeSeverIndexList.Clear();
                    foreach (DataGridViewRow row in this.GrdIEDList.Rows)
                    {
                        tag = row.Tag as IED;
                        if (row.Cells[2].Value.ToString().ToLower().Equals("true") || row.Cells[2].Value.ToString().ToLower().Equals("1"))
                        {
                            if (!this.m_GlobalVars.RunTimeSeverIndexList.Contains(tag.ServerIndex))
                            {
                                this.m_GlobalVars.m_RunTimeHelperInstnce.AddIED(tag.ServerIndex, row.Cells[1].Value.ToString().Trim());
                                this.m_GlobalVars.RunTimeSeverIndexList.Add(tag.ServerIndex);
                            }
                        }
                    }
                    this.ied_ipCol.Clear();
                    foreach (DataGridViewRow row in this.GrdIEDList.Rows)
                    {
                        ied_ip iedIp = new ied_ip();
                        iedIp.iedOrginal = row.Cells[3].Value.ToString();
                        iedIp.iedModified = row.Cells[0].Value.ToString().Trim() + "(" + row.Cells[1].Value.ToString().Trim() + ")";
                        this.ied_ipCol.Add(iedIp);
                    }
                    // Applies addresses by matching the hidden key against each IED's current
                    // Name(IPAddress). Only the first matching IED is updated, and then the inner
                    // loop ends.
                    foreach (DataGridViewRow row in this.GrdIEDList.Rows)
                    {
                        foreach (IED client61850Ied in this.m_GlobalVars._61850ClientIEDColl)
                        {
                            // The old address is captured before it is overwritten, because it is
                            // what identifies the matching Server node in Config.xml.
                            string ipAddress = client61850Ied.IPAddress;
                            if (row.Cells[3].Value.ToString() == client61850Ied.Name + "(" + client61850Ied.IPAddress + ")")
                            {
                                client61850Ied.IPAddress = row.Cells[1].Value.ToString().Trim();
                                // IEDs without a configuration get only the in-memory address;
                                // their access point entries and Config.xml are left alone.
                                if (!client61850Ied.HasConfiguration)
                                    break;
                                foreach (accessPointStrct accessPoint in this.m_GlobalVars.accessPointLst)
                                {
                                    if (accessPoint.iedName == client61850Ied.Name && accessPoint.accessPoint == client61850Ied.AccessPointName)
                                    {
                                        accessPoint.ipAddress = row.Cells[1].Value.ToString().Trim();
                                        break;
                                    }
                                }
                                // If Config.xml does not exist, only in-memory state changes. The
                                // file is loaded and saved once for each matched configured IED.
                                string filename = GStaticVars.AppDataPath + "\\IEC61850\\Config.xml";
                                if (!File.Exists(filename))
                                    break;
                                XmlDocument xmlDocument = new XmlDocument();
                                xmlDocument.Load(filename);
                                // local-name() makes the path match ClientConfig, IEDConfig and
                                // Server elements whatever XML namespace they use.
                                string xpath = "/*[local-name()='ClientConfig']\r\n                                                        /*[local-name()='IEDConfig']\r\n                                                        /*[local-name()='Server']";
                                XmlNodeList xmlNodeList = xmlDocument.SelectNodes(xpath);
                                if (xmlNodeList != null && xmlNodeList.Count > 0)
                                {
                                    foreach (XmlNode node in xmlNodeList)
                                    {
                                        // Only the first Server node with the same name and the
                                        // old IP is changed.
                                        if (node.Attributes["name"] != null && node.Attributes["name"].Value == client61850Ied.Name && node.Attributes["IP"].Value == ipAddress)
                                        {
                                            try
                                            {
                                                node.Attributes["IP"].Value = client61850Ied.IPAddress;
                                                break;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                xmlDocument.Save(filename);
                                break;
                            }
                        }
                    }
                    // Reached only after every row has been applied; Close then hands OK to the
                    // caller.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                MessageBox.Show(ex.Message, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private bool ValidateIP(DataGridViewRow row)
        {
            try
            {
                string[] strArray = row.Cells[1].Value.ToString().Split('.');
                if (strArray == null || strArray.Length != 4)
                {
                    MessageBox.Show(this.sInvalidIPMsgPart1 + ": '" + row.Cells[0].Value.ToString() + " ' " + this.sInvalidIPMsgPart5 + ". \n" + this.sInvalidIPMsgPart2 + " (###.###.###.###)", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    row.Selected = true;
                    return false;
                }
                int partIndex = 0;
                foreach (string str in strArray)
                {
                    foreach (char c in str)
                    {
                        // 48 to 57 are the character codes of '0' to '9', so signs, spaces and
                        // letters are rejected here.
                        if (c < 48 || c > 57)
                        {
                            MessageBox.Show(this.sInvalidIPMsgPart1 + ": '" + row.Cells[0].Value.ToString() + " ' " + this.sInvalidIPMsgPart5 + ". \n" + this.sInvalidIPMsgPart2 + " (###.###.###.###)", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            row.Selected = true;
                            return false;
                        }
                    }
                    // An empty part, as in 10..0.1, has no characters to reject above, so
                    // int.Parse throws and the catch returns false without a message. A very long
                    // run of digits overflows int and ends the same way.
                    if (int.Parse(str) > byte.MaxValue)
                    {
                        if (partIndex == 0)
                        {
                            MessageBox.Show(this.sInvalidIPMsgPart1 + ": '" + row.Cells[0].Value.ToString() + " ' " + this.sInvalidIPMsgPart5 + ". \n" + this.sInvalidIPMsgPart3, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show(this.sInvalidIPMsgPart1 + ": '" + row.Cells[0].Value.ToString() + " ' " + this.sInvalidIPMsgPart5 + ". \n" + this.sInvalidIPMsgPart3, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        row.Selected = true;
                        return false;
                    }
                    if (partIndex == 0 && int.Parse(str) == 0)
                    {
                        MessageBox.Show(this.sInvalidIPMsgPart1 + ": '" + row.Cells[0].Value.ToString() + " ' " + this.sInvalidIPMsgPart5 + ". \n" + this.sInvalidIPMsgPart4, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        row.Selected = true;
                        return false;
                    }
                    ++partIndex;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Does nothing when the grid is empty, and the designer hides this button. When exactly
        /// one tagged row is selected, its IED name is passed to the report dialog.
        /// </summary>
        private void btnRptConfig_Click(object sender, EventArgs e)
        {
            if (this.GrdIEDList.Rows.Count == 0)
                return;
            frmConfigReport frmConfigReport = new frmConfigReport(this.m_GlobalVars);
            if (this.GrdIEDList.SelectedRows.Count == 1 && this.GrdIEDList.SelectedRows[0].Tag != null)
                frmConfigReport.m_sIEDName = this.GrdIEDList.SelectedRows[0].Cells[0].Value.ToString();
            frmConfigReport.ShowDialog();
        }

        /// <summary>
        /// Header clicks (row -1) are ignored; clicks in the checkbox column toggle it through
        /// ProcessDataGridViewCheckBox.
        /// </summary>
        private void GrdIEDList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;
                if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    this.ProcessDataGridViewCheckBox(e);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles the clicked checkbox by hand: a value of false or 0 becomes the string "true",
        /// and anything else becomes "false". For example, a freshly loaded unchecked row holds 0,
        /// so one click stores "true". The CheckState written first is replaced at once by the
        /// string. OK is then enabled only if some row's edited value reads true or 1, so unticking
        /// the last checked row disables it.
        /// </summary>
        private void ProcessDataGridViewCheckBox(DataGridViewCellEventArgs e)
        {
            try
            {
                this.changeFound = true;
                DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)this.GrdIEDList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (this.GrdIEDList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToLower().Equals("false") || this.GrdIEDList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals("0"))
                {
                    checkBoxCell.Value = CheckState.Checked;
                    this.GrdIEDList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "true";
                }
                else
                {
                    checkBoxCell.Value = CheckState.Unchecked;
                    this.GrdIEDList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "false";
                }
                this.btnOK.Enabled = false;
                for (int index = 0; index < this.GrdIEDList.RowCount; ++index)
                {
                    if (this.GrdIEDList.Rows[index].Cells[2].EditedFormattedValue.ToString().ToLower().Equals("true") || this.GrdIEDList.Rows[index].Cells[2].EditedFormattedValue.ToString().ToLower().Equals("1"))
                    {
                        this.btnOK.Enabled = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// A double click on the checkbox column toggles it the same way as a single click.
        /// </summary>
        private void GrdIEDList_CellContentDoubleClick(
          object sender,
          DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                this.ProcessDataGridViewCheckBox(e);
        }

        private void GrdIEDList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid fills the upper row and a 41-pixel panel holds the buttons.
        /// The column order here fixes the indices the code uses. The checkbox column maps checked
        /// to "1" and unchecked to "0", and the fourth column is hidden and read-only.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSetIEDIP));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.GrdIEDList = new CustomGrid();
            this.panel1 = new Panel();
            this.btnCancel = new GlassButton();
            this.btnRptConfig = new GlassButton();
            this.btnOK = new GlassButton();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewCheckBoxColumn();
            this.clmOrginal = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.GrdIEDList).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.FromArgb(142, 178, 213);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.GrdIEDList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 41f));
            this.tableLayoutPanel1.Size = new Size(399, 319);
            this.tableLayoutPanel1.TabIndex = 3;
            this.GrdIEDList.AllowUserToAddRows = false;
            this.GrdIEDList.AllowUserToDeleteRows = false;
            this.GrdIEDList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            this.GrdIEDList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdIEDList.BackgroundColor = Color.AliceBlue;
            this.GrdIEDList.ColumnHeaderLineColor = Color.Gray;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.GrdIEDList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdIEDList.ColumnHeadersHeight = 28;
            this.GrdIEDList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdIEDList.ColumnHeaderTextColor = Color.FromArgb(64, 64, 64);
            this.GrdIEDList.Columns.AddRange(new DataGridViewColumn[4]
            {
        this.dataGridViewTextBoxColumn1,
        this.dataGridViewTextBoxColumn2,
        this.dataGridViewTextBoxColumn3,
        this.clmOrginal
            });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.GrdIEDList.DefaultCellStyle = dataGridViewCellStyle3;
            this.GrdIEDList.Dock = DockStyle.Fill;
            this.GrdIEDList.EnableHeadersVisualStyles = false;
            this.GrdIEDList.GridColor = Color.Silver;
            this.GrdIEDList.GridHeaderColorBottom = Color.FromArgb(142, 178, 213);
            this.GrdIEDList.GridHeaderColorTop = Color.AliceBlue;
            this.GrdIEDList.Location = new Point(3, 3);
            this.GrdIEDList.Name = "GrdIEDList";
            this.GrdIEDList.RowHeadersVisible = false;
            this.GrdIEDList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GrdIEDList.Size = new Size(393, 272);
            this.GrdIEDList.TabIndex = 2;
            this.GrdIEDList.CellContentDoubleClick += new DataGridViewCellEventHandler(this.GrdIEDList_CellContentDoubleClick);
            this.GrdIEDList.CellEndEdit += new DataGridViewCellEventHandler(this.GrdIEDList_CellEndEdit);
            this.GrdIEDList.CellContentClick += new DataGridViewCellEventHandler(this.GrdIEDList_CellContentClick);
            this.panel1.BackColor = Color.FromArgb(142, 178, 213);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnRptConfig);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 281);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(393, 35);
            this.panel1.TabIndex = 3;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DropDownColor = Color.Black;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnCancel.HasDropDown = false;
            this.btnCancel.HotGlowColor = Color.FromArgb(254, 222, 137);
            this.btnCancel.HotShineColor = Color.White;
            this.btnCancel.InnerBorderColor = Color.Black;
            this.btnCancel.Location = new Point(303, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBackColor = Color.FromArgb(163, 205, 247);
            this.btnCancel.OuterBorderColor = Color.White;
            this.btnCancel.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            this.btnCancel.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            this.btnCancel.SelectedSecColor = Color.FromArgb(209, 230, 255);
            this.btnCancel.Size = new Size(84, 26);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnRptConfig.BackColor = Color.Transparent;
            this.btnRptConfig.DropDownColor = Color.Black;
            this.btnRptConfig.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnRptConfig.HasDropDown = false;
            this.btnRptConfig.HotGlowColor = Color.FromArgb(254, 222, 137);
            this.btnRptConfig.HotShineColor = Color.White;
            this.btnRptConfig.InnerBorderColor = Color.Black;
            this.btnRptConfig.Location = new Point(8, 4);
            this.btnRptConfig.Name = "btnRptConfig";
            this.btnRptConfig.NormalBackColor = Color.FromArgb(163, 205, 247);
            this.btnRptConfig.OuterBorderColor = Color.White;
            this.btnRptConfig.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            this.btnRptConfig.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            this.btnRptConfig.SelectedSecColor = Color.FromArgb(209, 230, 255);
            this.btnRptConfig.Size = new Size(121, 26);
            this.btnRptConfig.TabIndex = 4;
            this.btnRptConfig.Text = "Configure Report";
            this.btnRptConfig.UseVisualStyleBackColor = false;
            this.btnRptConfig.Visible = false;
            this.btnRptConfig.Click += new EventHandler(this.btnRptConfig_Click);
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DropDownColor = Color.Black;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnOK.HasDropDown = false;
            this.btnOK.HotGlowColor = Color.FromArgb(254, 222, 137);
            this.btnOK.HotShineColor = Color.White;
            this.btnOK.InnerBorderColor = Color.Black;
            this.btnOK.Location = new Point(216, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBackColor = Color.FromArgb(163, 205, 247);
            this.btnOK.OuterBorderColor = Color.White;
            this.btnOK.SelectedBorderColor = Color.FromArgb(125, 162, 206);
            this.btnOK.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            this.btnOK.SelectedSecColor = Color.FromArgb(209, 230, 255);
            this.btnOK.Size = new Size(84, 26);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.dataGridViewTextBoxColumn1.HeaderText = "IED name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 140;
            this.dataGridViewTextBoxColumn2.HeaderText = "IP address";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 120;
            this.dataGridViewTextBoxColumn3.FalseValue = "0";
            this.dataGridViewTextBoxColumn3.HeaderText = "Enable Runtime";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.TrueValue = "1";
            this.dataGridViewTextBoxColumn3.Width = 130;
            this.clmOrginal.HeaderText = "Orginal";
            this.clmOrginal.Name = "clmOrginal";
            this.clmOrginal.ReadOnly = true;
            this.clmOrginal.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(203, 212, 228);
            this.ClientSize = new Size(399, 319);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "frmSetIEDIP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmSetIEDIP";
            this.Load += new EventHandler(this.frmSetIEDIP_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.GrdIEDList).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
