using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Net;
namespace Obsaro
{
    /// <summary>
    /// This class helps in defining IP range within which iedScan function will iterate to find the servers on LAN
    /// </summary>
    public partial class frmScanFilter : Form
    {
        #region Variables
        /// <summary>
        /// List of IP addresses built from the configured ranges
        /// </summary>
        public List<string> subIPLst = new List<string>();
        #endregion
        #region Constructor
        /// <summary>
        /// Initialize Component of scan filter form and call tooltip function
        /// </summary>
        public frmScanFilter()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the tooltips attach to controls created
            // there.
            setToolTips();
        }
        #endregion
        #region Methods
        /// <summary>
        /// This function will Set the tool tips in various fields of this form.
        /// </summary>
        private void setToolTips()
        {
            // One ToolTip serves every control. Tips appear after 1000 ms and stay 5000 ms, and
            // ShowAlways shows them even while the form is inactive.
            ToolTip t = new ToolTip();
            t.UseFading = true;
            t.UseAnimation = true;
            t.IsBalloon = true;
            t.ShowAlways = true;
            t.AutoPopDelay = 5000;
            t.InitialDelay = 1000;
            t.ReshowDelay = 500;
            t.SetToolTip(this.txtFromIP1, "Enter first octet of From IP Address");
            t.SetToolTip(this.txtFromIP2, "Enter second octet of From IP Address");
            t.SetToolTip(this.txtFromIP3, "Enter third octet of From IP Address");
            t.SetToolTip(this.txtFromIP4, "Enter fourth octet of From IP Address");
            t.SetToolTip(this.txtToIP4, "Enter fourth octet of To IP Address");
            t.SetToolTip(this.btnAdd, "Add the IP values to list");
            t.SetToolTip(this.btnApply, "Include the range IPs to scanning list");
            t.SetToolTip(this.btnClose, "Close the configuration window");
        }

        /// <summary>
        /// This function compares the two IP addresses
        /// </summary>
        /// <param name="IP1">firt IP address</param>
        /// <param name="IP2">second IP address</param>
        /// <returns>1 if IP1 is greater than IP2, -1 if it is smaller, 0 if both are equal</returns>
        /// <remarks>
        /// IPAddress.GetAddressBytes method return a byte array for IPV4 and IPV6
        /// For IPV4 IP address 4 bytes will be returned.
        /// For IPV4 Address [A1.A2.A3.A4]
        /// Bytes [0] = A1 and similarly bytes [1] = A2, bytes [2] = A3 and Bytes [3] = A4
        /// </remarks>
        private int itemCompare(IPAddress IP1, IPAddress IP2)
        {
            //Convert ip address to 32 bit integer
            int val1 = ConvertToInteger(IP1);
            int val2 = ConvertToInteger(IP2);
            //Return 1 if IP1 is greater than IP2
            return (((val1 - val2) >> 31) | (int)((uint)(-(val1 - val2)) >> 31));
        }

        /// <summary>
        /// This function will convert IP byte address into 32 bit integer
        /// </summary>
        /// <param name="IP">IP address</param>
        /// <returns>IP address as 32 bit integer</returns>
        private int ConvertToInteger(IPAddress IP)
        {
            int IntIPAddress = 0;
            // The caller always parses a four-part dotted string, so this array has the four IPv4
            // bytes.
            byte[] Bytes = IP.GetAddressBytes();
            //1 byte contains 8 bits
            //(4 bytes*8 bits) = 32 bits
            IntIPAddress = (Bytes[0] << 24) | (Bytes[1] << 16) | Bytes[2] << 8 | Bytes[3];
            return IntIPAddress;
        }
        #endregion
        #region Events
        /// <summary>
        /// Add the IP Text values to list grid
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Any other failure is swallowed and leaves the grid as it was.
            try
            {

                IPAddress FromIP = null;
                IPAddress ToIP = null;
                try
                {
                    // An empty or non-numeric octet makes Parse throw, and the catch below turns
                    // that into a warning.
                    FromIP = IPAddress.Parse(txtFromIP1.Text.Trim()
                        + "." + txtFromIP2.Text.Trim()
                        + "." + txtFromIP3.Text.Trim()
                        + "." + txtFromIP4.Text.Trim());
                }
                catch
                {
                    //Show error message if From IP range value is invalid
                    MessageBox.Show("Enter a valid From IP Address value",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                try
                {
                    // To octets 1 to 3 are read-only copies filled from the From boxes, so each
                    // row differs only in the last octet. btnApply reads octets 1 to 3 from the
                    // From column alone.
                    ToIP = IPAddress.Parse(txtToIP1.Text.Trim()
                        + "." + txtToIP2.Text.Trim()
                        + "." + txtToIP3.Text.Trim()
                        + "." + txtToIP4.Text.Trim());
                }
                catch
                {
                    //Show error message if To IP range value is invalid
                    MessageBox.Show("Enter a valid To IP Address value",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only a From above To is rejected. Equal addresses are accepted and give a
                // one-address range.
                if (itemCompare(FromIP, ToIP) == 1)
                {
                    //Show error message if From IP range value is greater than To IP value
                    MessageBox.Show("Please enter a valid To IP address",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Rows.Add() creates the first row. Later rows are cloned from row 0 so they carry
                // the grid's three cells before values are set.
                if (dgView.Rows.Count == 0)
                {
                    //Add new row to data view if row count is zero
                    dgView.Rows.Add();
                    //Get the added row
                    DataGridViewRow dgRow = dgView.Rows[0];
                    //Add From IP address range to grid
                    dgRow.Cells[0].Value = FromIP.ToString();
                    //Add To IP address range to grid
                    dgRow.Cells[1].Value = ToIP.ToString();
                    //Add Delete option to grid
                    dgRow.Cells[2].Value = "r";
                }
                else
                {
                    //Clone the first row of grid and add new IP values
                    DataGridViewRow dgRow = (DataGridViewRow)dgView.Rows[0].Clone();
                    //Add From IP address range to grid
                    dgRow.Cells[0].Value = FromIP.ToString();
                    //Add To IP address range to grid
                    dgRow.Cells[1].Value = ToIP.ToString();
                    //Add Delete option to grid
                    dgRow.Cells[2].Value = "r";
                    //add row to grid
                    dgView.Rows.Add(dgRow);
                }

            }
            catch { }
        }

        /// <summary>
        /// This function will check for range of IP value The value should not be empty string
        /// and should not be more than 254 and should not be less than zero
        /// </summary>
        /// <param name="ipValue">IP Value</param>
        /// <returns>True if valid IP else false</returns>
        private bool ipValidation(string ipValue)
        {
            // Accepts 0 to 254. Each rejection shows a message box, and callers run this on every
            // keystroke.
            bool returnVal = false;
            // The text arrives trimmed. An empty or non-numeric value fails here, shows the
            // warning and returns false at once.
            try
            {
                //check if the IP value is integer
                int.Parse(ipValue.ToString());
            }
            catch
            {
                //Show error message if IP value is not integer
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return returnVal;
            }
            //check IP value is empty
            if (string.IsNullOrEmpty(ipValue))
            {
                //Show error message if IP value is null
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Convert.ToInt32(ipValue) > 254)
            {
                //Show error message if ip value is greater than 254
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Convert.ToInt32(ipValue) < 0)
            {
                //Show error message if IP value less than 0
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                returnVal = true;
            return returnVal;
        }

        /// <summary>
        /// Event will validate the value in text box for IP
        /// The value should not be empty string and should not 
        /// be more than 254 and should not be less than zero
        /// If valid value is entered then it is copied to the matching To IP address text box
        /// and after three characters the cursor is sent to the next field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP1_TextChanged(object sender, EventArgs e)
        {
            // The To copy is updated only for a valid value. An invalid entry leaves the To box
            // with its earlier text.
            if (ipValidation(txtFromIP1.Text.Trim()))
                txtToIP1.Text = txtFromIP1.Text.Trim();
            // MaxLength is 3, so the third character moves focus on, valid or not. The read-only
            // To boxes have TabIndex 8, so Tab from From1 goes to From2.
            if (txtFromIP1.Text.Trim().Length >= 3)
                SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Event will validate the value in text box for IP
        /// The value should not be empty string and should not 
        /// be more than 254 and should not be less than zero
        /// If valid value is entered then it is copied to the matching To IP address text box
        /// and after three characters the cursor is sent to the next field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP2_TextChanged(object sender, EventArgs e)
        {
            if (ipValidation(txtFromIP2.Text.Trim()))
                txtToIP2.Text = txtFromIP2.Text.Trim();
            // The next tab stop is From3 (TabIndex 2).
            if (txtFromIP2.Text.Trim().Length >= 3)
                SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Event will validate the value in text box for IP
        /// The value should not be empty string and should not 
        /// be more than 254 and should not be less than zero
        /// If valid value is entered then it is copied to the matching To IP address text box
        /// and after three characters the cursor is sent to the next field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP3_TextChanged(object sender, EventArgs e)
        {
            if (ipValidation(txtFromIP3.Text.Trim()))
                txtToIP3.Text = txtFromIP3.Text.Trim();
            // The next tab stop is From4 (TabIndex 3), skipping the read-only To octets.
            if (txtFromIP3.Text.Trim().Length >= 3)
                SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Event will validate the value in text box for IP
        /// The value should be an integer, should not 
        /// be more than 254 and should not be less than zero
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtToIP4_TextChanged(object sender, EventArgs e)
        {
            // The fourth octets are not copied anywhere. Each side is checked on its own, and
            // btnAdd_Click compares the two addresses.
            try
            {
                //check if the IP value is integer
                int.Parse(txtToIP4.Text.Trim());
            }
            catch
            {
                //Show error message if IP value is not integer
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //check if the IP value is greater than 254
            if (Convert.ToInt32(txtToIP4.Text.Trim()) > 254)
            {
                //Show error message if ip value is greater than 254
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (Convert.ToInt32(txtToIP4.Text.Trim()) < 0)
            {
                //Show error message if IP value less than 0
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With TabIndex 4, the next tab stop is btnAdd (TabIndex 5).
            if (txtToIP4.Text.Trim().Length >= 3)
                SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Event will validate the value in text box for IP
        /// The value should be an integer, should not 
        /// be more than 254 and should not be less than zero
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP4_TextChanged(object sender, EventArgs e)
        {
            // The same 0 to 254 check as txtToIP4_TextChanged.
            try
            {
                //check if the IP value is integer
                int.Parse(txtFromIP4.Text.Trim());
            }
            catch
            {
                //Show error message if IP value is not integer
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //check if the ip value is greater than 254
            if (Convert.ToInt32(txtFromIP4.Text.Trim()) > 254)
            {
                //Show error message if ip value is greater than 254
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Convert.ToInt32(txtFromIP4.Text.Trim()) < 0)
            {
                //Show error message if ip value is less than 0
                MessageBox.Show("Enter a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The next tab stop is txtToIP4 (TabIndex 4).
            if (txtFromIP4.Text.Trim().Length >= 3)
            {
                SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Event will define the range of IP spaces in which iedScan method will iterate
        /// to find the servers in LAN
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {

                // Rebuilt from scratch on every Apply, so the list always mirrors the rows present
                // now.
                subIPLst.Clear();
                for (int r = 0; r < dgView.Rows.Count; r++)
                {
                    //Gets the from IP fourth octet and To IP fourth octet
                    int fromIP = Convert.ToInt32(dgView[0, r].Value.ToString().Split('.')[3]);
                    // Cells hold IPAddress.ToString() or reloaded file text in dotted form, so
                    // index 3 is the last octet.
                    int toIP = Convert.ToInt32(dgView[1, r].Value.ToString().Split('.')[3]);
                    //Gets the from IP first, second and third octets
                    string ipString = dgView[0, r].Value.ToString().Split('.')[0]
                        + '.' + dgView[0, r].Value.ToString().Split('.')[1]
                        + '.' + dgView[0, r].Value.ToString().Split('.')[2];
                    for (int ipItertr = fromIP; ipItertr <= toIP; ipItertr++)
                    {
                        // Overlapping rows add each address once, kept in first-seen order.
                        // Contains scans the whole list on every add.
                        if (!subIPLst.Contains(ipString + "." + ipItertr.ToString()))
                            subIPLst.Add(ipString + "." + ipItertr.ToString());
                    }
                }
            }
            catch { }
            finally
            {
                // Runs even if the expansion throws part way. The grid is then saved, and the form
                // closes with subIPLst holding only the addresses built before the failure. Close
                // does not save, so adds and deletes reach the file only through Apply.
                saveRangeList();
                this.Close();
            }
        }

        /// <summary>
        /// This function will write the set of IP address range to local file
        /// </summary>
        private void saveRangeList()
        {
            try
            {
                //Gets the path to save the IP range configuration
                string configFile = GStaticVars.AppDataPath + "\\IPRangeConfig.txt";
                //Create app data directory if not exists
                if (!Directory.Exists(GStaticVars.AppDataPath))
                    Directory.CreateDirectory(GStaticVars.AppDataPath);
                // The file is overwritten, not appended to. An empty grid writes an empty file,
                // and the next load then shows no rows.
                StreamWriter stream = new StreamWriter(configFile);
                StringBuilder stringbuilder = new StringBuilder();
                // One "from, to" line per row. reloadRangeList splits on the comma and trims, so
                // the two formats must stay in step.
                for (int r = 0; r < dgView.Rows.Count; r++)
                {
                    //Add the ip range to multi-line string builder
                    stringbuilder.AppendLine(dgView[0, r].Value.ToString() + ", " + dgView[1, r].Value.ToString());
                }
                stream.Write(stringbuilder.ToString());
                stream.Flush();
                stream.Close();
            }
            catch { }
        }

        /// <summary>
        /// This function will read the already created IP config file and load the ip values to grid
        /// </summary>
        private void reloadRangeList()
        {
            try
            {
                // Must match the path built in saveRangeList.
                string configFile = GStaticVars.AppDataPath + "\\IPRangeConfig.txt";
                // With no saved file the grid simply starts empty.
                if (!File.Exists(configFile)) return;
                string[] configSplt = File.ReadAllLines(configFile);
                string[] ipSplt;
                foreach (string ip in configSplt)
                {
                    // A line without a comma, including a blank one, makes ipSplt[1] throw. The
                    // outer catch then ends the load, keeping the rows already added. Loaded
                    // values are not re-validated; btnApply parses them.
                    ipSplt = ip.Split(',');
                    // Same row creation as btnAdd_Click: the first row is added directly, the rest
                    // are cloned from row 0.
                    if (dgView.Rows.Count == 0)
                    {
                        //Add new row to data view if row count is zero
                        dgView.Rows.Add();
                        //Get the added row
                        DataGridViewRow dgRow = dgView.Rows[0];
                        //Add From IP address range to grid
                        dgRow.Cells[0].Value = ipSplt[0].Trim();
                        //Add To IP address range to grid
                        dgRow.Cells[1].Value = ipSplt[1].Trim();
                        //Add Delete option to grid
                        dgRow.Cells[2].Value = "r";
                    }
                    else
                    {
                        //Clone the first row of grid and add new IP values
                        DataGridViewRow dgRow = (DataGridViewRow)dgView.Rows[0].Clone();
                        //Add From IP address range to grid
                        dgRow.Cells[0].Value = ipSplt[0].Trim();
                        //Add To IP address range to grid
                        dgRow.Cells[1].Value = ipSplt[1].Trim();
                        //Add Delete option to grid
                        dgRow.Cells[2].Value = "r";
                        //add row to grid
                        dgView.Rows.Add(dgRow);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Closes the scan filter config form
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void btnClose_Click(object sender, EventArgs e)
        { this.Close(); }

        /// <summary>
        /// Load function will reloads the saved IP range to grid
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void frmScanFilter_Load(object sender, EventArgs e)
        {
            //Reload the saved IP configuration details to grid
            reloadRangeList();
            //Set the cursor to first IP field
            txtFromIP1.Focus();
        }

        /// <summary>
        /// Delete row command button click event This function will delete the selected row from grid
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void dgView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the Delete button column. A RowIndex of -1 is a header click and is
            // ignored.
            try
            {
                //Delete command
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    string msg = "Do you want to delete this IP configuration?";
                    if (MessageBox.Show(msg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No) return;
                    //Select row
                    dgView.Rows[e.RowIndex].Selected = true;
                    // MultiSelect is off, so after selecting the clicked row it is the only entry
                    // in SelectedRows. Only the grid changes here; the file follows on the next
                    // Apply.
                    if (dgView.SelectedRows.Count > 0)
                    {
                        //Get the selected row from grid
                        DataGridViewRow selRow = dgView.SelectedRows[0];
                        //Remove selection row from grid
                        dgView.Rows.RemoveAt(selRow.Index);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// This event will disable all cell data error events
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event data</param>
        private void dgView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// When from IP1 TextBox select and right arrow key is pressed send the
        /// cursor to next IP field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //If right arrow key is pressed then send the cursor to next IP field
            if (e.KeyValue == (char)System.Windows.Forms.Keys.Right)
            {
                // Right arrow moves on wherever the caret is in the box. From1 has no Left
                // handling since it is the first field.
                SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// When from IP2 TextBox select and left/right arrow key is pressed
        /// send the cursor to previous or next IP field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //If right arrow key is pressed then send the cursor to next IP field
            if (e.KeyValue == (char)System.Windows.Forms.Keys.Right)
            {
                SendKeys.Send("{Tab}");
            }
            //If left arrow key is pressed the send the cursor to previous ip field
            else if (e.KeyValue == (char)System.Windows.Forms.Keys.Left)
            {
                // Selecting the text lets the next typed digits replace the octet.
                txtFromIP1.Focus();
                txtFromIP1.SelectAll();
            }
        }

        /// <summary>
        /// When from IP3 TextBox select and left/right arrow key is pressed
        /// send the cursor to previous or next IP field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //If right arrow key is pressed then send the cursor to next IP field
            if (e.KeyValue == (char)System.Windows.Forms.Keys.Right)
            {
                SendKeys.Send("{Tab}");
            }
            //If left arrow key is pressed the send the cursor to previous ip field
            else if (e.KeyValue == (char)System.Windows.Forms.Keys.Left)
            {
                txtFromIP2.Focus();
                txtFromIP2.SelectAll();
            }

        }

        /// <summary>
        /// When from IP4 TextBox select and left/right arrow key is pressed
        /// send the cursor to previous or next IP field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtFromIP4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //If right arrow key is pressed then send the cursor to next IP field
            if (e.KeyValue == (char)System.Windows.Forms.Keys.Right)
            {
                SendKeys.Send("{Tab}");
            }
            //If left arrow key is pressed the send the cursor to previous ip field
            else if (e.KeyValue == (char)System.Windows.Forms.Keys.Left)
            {
                txtFromIP3.Focus();
                txtFromIP3.SelectAll();
            }

        }

        /// <summary>
        /// When to IP4 TextBox select and left/right arrow key is pressed
        /// send the cursor to previous or next field
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        private void txtToIP4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //If right arrow key is pressed then send the cursor to next field
            if (e.KeyValue == (char)System.Windows.Forms.Keys.Right)
            {
                SendKeys.Send("{Tab}");
            }
            //If left arrow key is pressed the send the cursor to previous ip field
            else if (e.KeyValue == (char)System.Windows.Forms.Keys.Left)
            {
                // Left from To4 goes back to From4, passing over the read-only To octets.
                txtFromIP4.Focus();
                txtFromIP4.SelectAll();
            }
        }
        #endregion
    }
}
