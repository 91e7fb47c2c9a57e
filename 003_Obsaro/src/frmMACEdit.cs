/*
 * Shows the MAC addresses stored in _glblVars.MACList under one GOOSE key and lets the user edit
 * them or pick a default, writing the result back on Save. Column 0 keeps each row's original
 * address in its Tag and the current address in its Value, column 1 shows a vendor name looked up
 * in manuf.txt, hidden column 2 is 1 once a row is edited, and column 3 holds the default check
 * mark. A cell click stores the selected row in the hidden lblRow label, and Apply and Set Default
 * read it from there. Save rebuilds the address list from the grid and renames the matching
 * entries in m_GooseIEDList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.IO;
using Obsaro.Properties;

namespace Obsaro
 {
    public partial class frmMACEdit : Form
    {
   
        GlobalVariables _glblVars;
        string strGOOSECmpr = string.Empty;
        string strGOOSEIdent = string.Empty;
        /// <summary>
        /// Set by Apply or Set Default; Save changes nothing unless this is true and the user
        /// confirms.
        /// </summary>
        bool editMAC = false;
        /// <summary>
        /// Set only by Set Default; tells Save to copy the chosen row's original address into row
        /// 0.
        /// </summary>
        bool defaultMAC = false;
        int defaultRow = 0;
        



        /// <summary>
        /// Maps an original address (a column-0 Tag) to its replacement. Set Default clears it and
        /// stores the single pair row 0 → chosen row, so earlier Apply entries are dropped.
        /// </summary>
        public Dictionary<string, string> macUpdateLst = new Dictionary<string, string>();



        /// <summary>
        /// Scans MACList for the key equal to _strGOOSECmpr; if there is none, the grid stays
        /// empty. Any exception is swallowed, which leaves whatever rows were already added.
        /// </summary>
        public frmMACEdit(string _strGOOSECmpr, GlobalVariables _glblVar,string _strGooseIdent)
        {
            InitializeComponent();
            _glblVars = _glblVar;
            strGOOSECmpr = _strGOOSECmpr;
            strGOOSEIdent = _strGooseIdent;
            List<string> lstMAC = new List<string>();
            
            try
            {
                foreach (var item in _glblVars.MACList)
                {
                    if (item.Key.Equals(strGOOSECmpr))
                    {
                        lstMAC = item.Value;
                        break;
                    }
                }

                foreach (string item in lstMAC)
                {

                    // The trailing 0 fills the hidden edit flag column, marking the row as
                    // unedited.
                    dgView.Rows.Add(item, getOUIName(item.Trim()), 0);
                    dgView[0, dgView.Rows.Count - 1].Tag = item;

                    // This runs only for the first row added, so row 0 starts as the default.
                    if (dgView.Rows.Count == 1) dgView[3, 0].Value = Resources.check; 

                }

                // With a single address there is no default to choose, so the default controls
                // stay hidden. Otherwise the name column shrinks from 300 to 280 to make room for
                // the 20-wide default column.
                if (dgView.Rows.Count > 1)
                {
                    btnDefault.Visible = true;
                    dgView.Columns["clmDefault"].Visible = true;
                    dgView.Columns["clmShortName"].Width = 280;
                }
            }//try end
            catch { }
        }

        /// <summary>
        /// Called only from Load when the language value is "EN".
        /// </summary>
        private void setToolTips()
        {
            ToolTip tp = new ToolTip
            {
                UseFading = true,
                UseAnimation = true,
                IsBalloon = true,
                ShowAlways = true,
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500

            };

            tp.SetToolTip(btnDefault,"Click to set the selected MAC address as the default MAC address."+
                            "\nAfter click Save button and finally click Save button in GOOSE edit window.");
        }

        /// <summary>
        /// Addresses with the fixed prefix are returned unchanged. Otherwise, for
        /// "00-1A-2B-3C-4D-5E" the colon form "00:1A:2B:3C:4D:5E" gives the prefix "00:1A:2B". The
        /// first line of manuf.txt that has ':' at index 2 and contains this prefix supplies the
        /// vendor, giving e.g. "Vendor (00-1A-2B-3C-4D-5E)". With no match the input comes back
        /// unchanged, and a failed file read gives an empty string.
        /// </summary>
        private string getOUIName(string strSourceMAC)
        {
            if (strSourceMAC.Substring(0, 8) == "AB-CD-EF") return strSourceMAC;
            string strOUI = strSourceMAC;
            string strMAC = strSourceMAC.Replace('-', ':');
            try
            {
                string[] strEntries = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");
                char[] ch;
                foreach (string str in strEntries)
                {
                    if (str.Length >= 10)
                    {
                        ch = str.ToCharArray();
                        if (ch[2] == ':')
                        {
                            if (str.Contains(strMAC.ToUpper().Substring(0, 8)))
                            {
                                // For such lines the vendor is looked up by a longer prefix, first
                                // five octets ("00:1A:2B:3C:4D") and then four ("00:1A:2B:3C"). If
                                // both fail, the result is empty and the scan stops.
                                if (str.Contains("IeeeRegi"))
                                {
                                    strOUI = getIeeeVal(strMAC.ToUpper().Substring(0, 15), strSourceMAC);
                                    if (strOUI == string.Empty)
                                        strOUI = getIeeeVal(strMAC.ToUpper().Substring(0, 11), strSourceMAC);

                                    break;
                                }

                                try
                                {
                                    // The vendor is the first word of the second tab-separated
                                    // field; a line without that field ends the scan with the
                                    // input unchanged.
                                    string[] tmpArr = str.Split('\t');
                                    string[] oui = tmpArr[1].Split(' ');
                                    strOUI = oui[0].Trim();
                                    strOUI =strOUI+" ("+ strSourceMAC+")";
                                    break;
                                }
                                catch { break; }
                            }
                        }
                    }
                }
            }
            catch
            {
                strOUI = string.Empty;
            }
            return strOUI;
        }

        /// <summary>
        /// Returns the vendor from the first line containing macAddress anywhere, or empty on no
        /// match or error. The empty result lets getOUIName fall back to a shorter prefix.
        /// </summary>
        private string getIeeeVal(string macAddress, string actualMACAddress)
        {
            string strVal = string.Empty;
            try
            {
                string[] strEntries = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");
                foreach (string str in strEntries)
                {
                    if (str.Contains(macAddress))
                    {
                        string[] tmpArr = str.Split('\t');
                        string[] oui = tmpArr[1].Split(' ');
                        strVal = oui[0].Trim();
                        strVal = strVal + " (" + actualMACAddress + ")";
                        break;
                    }
                }
            }
            catch { }
            return strVal;
        }

        /// <summary>
        /// Any click enables Set Default, but only a click in column 0 records a row. A click in
        /// another column clears the row, so Apply's guard fails and Set Default's parse throws,
        /// and neither changes anything.
        /// </summary>
        private void dgView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                btnDefault.Enabled = true;

                if (e.ColumnIndex == 0)
                {
                    txtSourceMAC.Text = dgView[e.ColumnIndex, e.RowIndex].Value.ToString();
                    lblClm.Text = e.ColumnIndex.ToString();
                    lblRow.Text = e.RowIndex.ToString();
                }//if end 
                else
                    lblClm.Text = lblRow.Text = txtSourceMAC.Text = string.Empty;
            }
            catch { }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Save later reads the chosen row's original address from this index.
                defaultRow = int.Parse(lblRow.Text.Trim());
                macUpdateLst.Clear();
                macUpdateLst.Add(dgView[0, 0].Tag.ToString(), dgView[0, (int.Parse(lblRow.Text.Trim()))].Tag.ToString());

                // Only one row may show the check mark, so all rows are cleared before the chosen
                // one is marked.
                for (int j = 0; j < dgView.RowCount; j++)
                {
                    dgView[3, j].Value = null;
                }
                dgView[3, int.Parse(lblRow.Text.Trim())].Value = Resources.check;
                defaultMAC = true; editMAC = true;
                btnSave.Enabled = true; 
            }
            catch { }
        }

        /// <summary>
        /// Needs a recorded row and a full 17-character address in the AA-AA-AA-AA-AA-AA mask form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            try
            {
                if (!string.IsNullOrEmpty(txtSourceMAC.Text.Trim()) && !string.IsNullOrEmpty(lblRow.Text.Trim()))
                {
                    if (txtSourceMAC.Text.Trim().Length != 17)
                    {
                        MessageBox.Show("Please enter a valid MAC Address", frmParent.informationMsgTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtSourceMAC.Focus();
                        return;
                    }

                    // Compares against the original address in Tag, not the current Value, so the
                    // dictionary key is always the address first loaded.
                    if (dgView[0, int.Parse(lblRow.Text.Trim())].Tag.ToString() != txtSourceMAC.Text)
                    {
                        if (macUpdateLst.ContainsKey(dgView[0, int.Parse(lblRow.Text.Trim())].Tag.ToString()))
                        {
                            macUpdateLst[dgView[0, int.Parse(lblRow.Text.Trim())].Tag.ToString()] = txtSourceMAC.Text;
                        }
                        else
                        {
                            macUpdateLst.Add(dgView[0, int.Parse(lblRow.Text.Trim())].Tag.ToString(), txtSourceMAC.Text);
                        }

                        dgView[0, int.Parse(lblRow.Text.Trim())].Value = txtSourceMAC.Text;
                        dgView[1, int.Parse(lblRow.Text.Trim())].Value = getOUIName(txtSourceMAC.Text);
                        dgView[0, int.Parse(lblRow.Text.Trim())].Style.ForeColor = Color.OrangeRed;
                        dgView[1, int.Parse(lblRow.Text.Trim())].Style.ForeColor = Color.OrangeRed;
                        // The flag tells Save to rename this row's entry in m_GooseIEDList.
                        dgView[2, int.Parse(lblRow.Text.Trim())].Value = 1;
                        // Clearing the row means a second Apply needs a fresh selection.
                        txtSourceMAC.Text = lblRow.Text = string.Empty;
                        editMAC = true;
                        btnSave.Enabled = true;
                    }
                }
            }
            catch { }

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (editMAC)
                {
                    string strMsg = "Changing MAC Address will reflect for all messages with similar MAC Address.\n" +
                                    " Changing may affect below functionality:\n1.Live Data Display\n2.Trend\n3.Annunciator" +
                                    "\n\nDo you want to proceed?";
                    // Answering No clears both flags, so the code below falls through to Cancel.
                    if (MessageBox.Show(strMsg, "MAC Address editing", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                        == DialogResult.No)
                    {
                        editMAC = false;
                        defaultMAC = false;

                    }

                }

                if (editMAC)
                {
                    if (defaultMAC)
                    {
                        // Row 0 takes the default row's original address, and the default row
                        // keeps its own value. If both now hold the same address, the duplicate
                        // check below keeps only the copy in row 0.
                        dgView[0, 0].Value = dgView[0, defaultRow].Tag.ToString();
                        dgView[1, 0].Value = getOUIName(dgView[0, defaultRow].Tag.ToString());
                    }
                    List<string> strLst = new List<string>();
                    for (int i = 0; i < dgView.Rows.Count; i++)
                    {
                        // The first occurrence wins, so row order sets the order of the saved
                        // list.
                        if (!strLst.Contains(dgView[0, i].Value.ToString()))//strLst.Contains() for duplicate MAc address check
                        {
                            strLst.Add(dgView[0, i].Value.ToString());
                        }

                        // Entries in m_GooseIEDList are strGOOSEIdent joined to the upper-case
                        // address. For each edited row, the entry built from the old address is
                        // swapped for one built from the new address.
                        if (dgView[2, i].Value.ToString() == "1" && _glblVars.m_GooseIEDList.Contains(strGOOSEIdent + dgView[0, i].Tag.ToString().ToUpper()))
                        {
                            _glblVars.m_GooseIEDList.Remove(strGOOSEIdent + dgView[0, i].Tag.ToString().ToUpper());
                            _glblVars.m_GooseIEDList.Add(strGOOSEIdent + dgView[0, i].Value.ToString().ToUpper());
                        }
                    }
                    // Only an existing key is replaced; no key is ever added. The finally block
                    // closes the form even if an exception is swallowed here.
                    if (_glblVars.MACList.ContainsKey(strGOOSECmpr))
                        _glblVars.MACList[strGOOSECmpr] = strLst;

                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch { }
            finally { Close(); }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Tooltips are set only when the selected language value is "EN".
        /// </summary>
        private void frmMACEdit_Load(object sender, EventArgs e)
        {
            if (GStaticVars.sSelectedLanguageVal == "EN") setToolTips();
        }

    }
}
