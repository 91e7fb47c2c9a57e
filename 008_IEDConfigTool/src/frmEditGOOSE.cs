/*
 * Edits a GOOSE or SMV control block, or creates a new GOOSE control block. The caller sets cblock
 * or smvControl, edit, ied and LDevice before showing the form. On load the fields are filled
 * either from the block or from defaults. On OK the hex fields are padded and the input is
 * validated. UpdateGOOSEData then writes the fields back, and for a new block the dataset and the
 * name are checked before the block is added to the first LN0 of the logical device. Leave
 * handlers only set error-provider hints, and KeyPress handlers filter the characters typed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public partial class frmEditGOOSE : Form
    {
        /// <summary>
        /// The GOOSE block being edited, or the new block that btnOk_Click creates. When it is
        /// non-null it wins over smvControl in both loading and saving.
        /// </summary>
        public GSEControl cblock;
        /// <summary>
        /// Used only while cblock is null. It relabels the ID field as "SMV ID" and makes
        /// ValidateControls skip the max time checks.
        /// </summary>
        public SMVControl smvControl;

        /// <summary>
        /// True loads the fields from an existing block and writes them back to it. False creates a
        /// new GSEControl in the logical device named by LDevice.
        /// </summary>
        public bool edit;
        /// <summary>
        /// FillDataSets calls ied.GetLDevice, so this must be set before the form loads.
        /// </summary>
        public IED ied;
        /// <summary>
        /// Logical device name used only when creating a block: to list datasets, find the device
        /// and check for duplicate names. Editing uses the block's own CBLDeviceName instead.
        /// </summary>
        public string LDevice = "";

        public frmEditGOOSE()
        {
            InitializeComponent();
        }
            private void frmEditDataSet_Load(object sender, EventArgs e)
        {
            if (cblock == null && smvControl != null)
            {
                lblAppID.Text = "SMV ID";
            }

            // Hex1 to Hex4 are disabled so the user cannot change the leading four MAC octets. The
            // colour resets that follow keep these disabled boxes looking like normal text.
            txtMuliMacAddress.Hex1.Enabled = false;
            txtMuliMacAddress.Hex2.Enabled = false;
            txtMuliMacAddress.Hex3.Enabled = false;
            txtMuliMacAddress.Hex4.Enabled = false;
            txtMuliMacAddress.Hex1.BackColor = Color.White;
            txtMuliMacAddress.Hex2.BackColor = Color.White;
            txtMuliMacAddress.Hex3.BackColor = Color.White;
            txtMuliMacAddress.Hex4.BackColor = Color.White;
            txtMuliMacAddress.Hex1.ForeColor = Color.Black;
            txtMuliMacAddress.Hex2.ForeColor = Color.Black;
            txtMuliMacAddress.Hex3.ForeColor = Color.Black;
            txtMuliMacAddress.Hex4.ForeColor = Color.Black;

            // Runs last, so the relabelled "SMV ID" caption is already in place.
            FillCBDetails();
        }

        /// <summary>
        /// Copies the block's values into the controls, choosing cblock first and then smvControl.
        /// </summary>
        private void FillCBDetails()
        {
            if (edit)
            {
                if (cblock != null)
                {
                    this.Text = "Edit GOOSE control block";
                    txtGOOSEID.Text = cblock.ID;
                    txtGOOSECBName.Text = cblock.name;
                    txtDescription.Text = cblock.desc;
                    txtConfigRevision.Text = cblock.confRev;
                    // The dataset list must be filled before cmbDataSet.Text is set. With a
                    // DropDownList combo, setting Text only selects an item that is already
                    // listed.
                    FillDataSets(cblock.CBLDeviceName);

                    if (cblock.DataSetRef != null)
                    {


                        cmbDataSet.Text = cblock.DataSetRef.DataSetName;

                    }

                    txtMuliMacAddress.Value = cblock.MACAddress;
                    txtAppIDComm.Text = cblock.APPIDComm;
                    txtVLAN.Text = cblock.VLANID;
                    txtMaxTime.Text = cblock.MaxTime.ToString();


                    // An empty priority leaves nothing selected, so ValidateControls will ask the
                    // user to pick one. Otherwise Text selects the matching item "0" to "7".
                    if (cblock.VLANPRIORITY == "")
                    {
                        cmbVLANPriority.SelectedIndex = -1;
                    }
                    else
                    {
                        cmbVLANPriority.Text = cblock.VLANPRIORITY;
                    }
                }
                else if (smvControl != null)
                {
                    this.Text = "Edit SMV control block";
                    txtGOOSEID.Text = smvControl.ID;
                    txtGOOSECBName.Text = smvControl.name;
                    txtDescription.Text = smvControl.desc;
                    txtConfigRevision.Text = smvControl.confRev;
                    FillDataSets(smvControl.CBLDeviceName);

                    if (smvControl.DataSetRef != null)
                    {


                        cmbDataSet.Text = smvControl.DataSetRef.DataSetName;

                    }

                    txtMuliMacAddress.Value = smvControl.MACAddress;
                    txtAppIDComm.Text = smvControl.SMVIDComm;
                    txtVLAN.Text = smvControl.VLANID;
                    txtMaxTime.Text = smvControl.MaxTime.ToString();


                    if (smvControl.VLANPRIORITY == "")
                    {
                        cmbVLANPriority.SelectedIndex = -1;
                    }
                    else
                    {
                        cmbVLANPriority.Text = smvControl.VLANPRIORITY;
                    }
                }
            }
            else
            {
                // The default MAC here is the same as the designer default, and its fifth octet
                // "00" passes the octet check.
                this.Text = "New GOOSE";
                FillDataSets(this.LDevice);
                txtMuliMacAddress.Value = "01-0C-CD-01-00-00";
            }
        }

        /// <summary>
        /// Clears the list first so repeated calls do not add names twice. Only the datasets of the
        /// first LN0 are listed. The list stays empty if the device is not found or has no LN0.
        /// </summary>
        private void FillDataSets(string LDevice)
        {
            cmbDataSet.Items.Clear();

            var cblockLDevice = ied.GetLDevice(LDevice);
            if (cblockLDevice != null)
            {
                if (cblockLDevice.LN0s.Count > 0)
                {
                    for (int i = 0; i < cblockLDevice.LN0s[0].DataSets.Count; i++)
                    {
                        cmbDataSet.Items.Add(cblockLDevice.LN0s[0].DataSets[i].DataSetName);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message and focuses the
        /// failing control. Returns true only when every check passes.
        /// </summary>
        private bool ValidateControls()
        {
            if (txtGOOSECBName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a valid Control block name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtGOOSECBName.Focus();
                return false;
            }
            if (cmbDataSet.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a valid Dataset.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbDataSet.Focus();
                return false;
            }
            if (txtGOOSEID.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a valid " + lblAppID.Text + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtGOOSEID.Focus();
                return false;
            }
            // SMV blocks skip both max time checks.
            if (smvControl == null && txtMaxTime.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a valid Max time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtMaxTime.Focus();
                return false;
            }

            // The limits come from the designer: 4 to 60000. The empty check above must stay first
            // so int.Parse never sees empty text. An SMV control block has no such time.
            if (smvControl == null && (int.Parse(txtMaxTime.Text.Trim()) > txtMaxTime.MaxRange || int.Parse(txtMaxTime.Text.Trim()) < txtMaxTime.MinRange))
            {
                MessageBox.Show("Please enter a valid Max time.Maxtime must be between " + txtMaxTime.MinRange.ToString() + " and " + txtMaxTime.MaxRange.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtMaxTime.Focus();
                return false;
            }
            // Only "00" or "01" is accepted in the fifth octet. For example 01-0C-CD-01-00-00
            // passes because its fifth octet is 00.
            if (txtMuliMacAddress.Hex5.Text != "00" && txtMuliMacAddress.Hex5.Text != "01")
            {
                MessageBox.Show("Invalid value in fifth octect.Allowed values are 00,01 .", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtMuliMacAddress.Hex5.Focus();
                txtMuliMacAddress.Hex5.SelectAll();
                return false;
            }
            // An empty revision is written back as "1" during validation. UpdateGOOSEData reads this
            // changed text, so an empty revision is saved as "1".
            if  (txtConfigRevision.Text.Trim() == "")
            {
                txtConfigRevision.Text = "1";
            }
            if (txtAppIDComm.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a valid App ID between 0000 and FFFF", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtAppIDComm.Focus();
                return false;
            }
            // btnOk_Click pads the text to four characters before this runs, so "1F" arrives as
            // "001F". As a result this rejects only text longer than four characters, such as a
            // longer value loaded from the block.
            if (txtAppIDComm.Text.Length != 4)
            {
                MessageBox.Show("Please enter a valid App ID between 0000 and FFFF", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtAppIDComm.Focus();
                return false;
            }
            if (txtVLAN.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a valid VLAN ID between 000 and FFF", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtVLAN.Focus();
                return false;
            }
            // Same reasoning as the App ID: "5" arrives as "005", so only text longer than three
            // characters fails.
            if (txtVLAN.Text.Length != 3)
            {
                MessageBox.Show("Please enter a valid VLAN ID between 000 and FFF", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtVLAN.Focus();
                return false;
            }
            if (cmbVLANPriority.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a valid VLAN Priority.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbVLANPriority.Focus();
                return false;
            }
            return true;

        }
        /// <summary>
        /// Padding happens before validation. For a new block the dataset must exist in LLN0 and
        /// have items, and the name must not already be used in the logical device. Only then is
        /// the block created, saved and added.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // For example App ID "1F" becomes "001F" and VLAN "5" becomes "005". This is the same
            // padding the Leave handlers apply, in case the user clicks OK without leaving the
            // field.
            txtAppIDComm.Text = txtAppIDComm.Text.PadLeft(txtAppIDComm.MaxLength, '0');
            txtVLAN.Text = txtVLAN.Text.PadLeft(txtVLAN.MaxLength, '0');

            if (!ValidateControls()) return;
            if (edit)
            {
                UpdateGOOSEData();
            }
            else
            {
                LDevice cblockLDevice = ied.GetLDevice(this.LDevice);
                if (cblockLDevice != null)
                {
                    // The dataset is looked up by its name within "LLN0" of this logical device.
                    DataSet dSet = cblockLDevice.GetDataSet(cmbDataSet.Text, "LLN0");
                    if (dSet == null)
                    {
                        MessageBox.Show("Invalid Dataset.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cmbDataSet.Focus();
                        return;
                    }
                    else if (dSet.Items.Count == 0)
                    {
                        MessageBox.Show("Selected dataset '" + dSet.DataSetName + "' has no fcda elements configured.Please configure the dataset.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cmbDataSet.Focus();
                        return;
                    }
                    // The duplicate name check runs only when creating a block; editing a block
                    // never checks its name.
                    if (cblockLDevice.IsDuplicateGoose(this.txtGOOSECBName.Text) == true)
                    {
                        MessageBox.Show("GOOSE Control block '" + this.txtGOOSECBName.Text + "' already exists in the logical device '" + this.LDevice + "'.\nPlease enter another name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The new block must be assigned before UpdateGOOSEData, because that method
                    // writes only into whichever of cblock or smvControl is non-null, trying
                    // cblock first.
                    cblock = new GSEControl();
                    cblock.CBLDeviceName = this.LDevice;
                    UpdateGOOSEData();
                    if (ied != null)
                    {
                        // The new block is added only when the device has at least one LN0, and
                        // then it goes into the first one.
                        if (cblockLDevice.LN0s.Count > 0)
                        {
                            cblockLDevice.LN0s[0].GooseControlBlock.Add(cblock);
                        }
                    }
                }
            }
            // Setting DialogResult closes the form when it is shown modally, and tells the caller
            // to use the changes.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the control values into whichever block is non-null. For an SMV block the App ID
        /// field is stored in SMVIDComm. MaxTime is parsed from the text, and for GOOSE blocks
        /// ValidateControls has already checked it is within 4 to 60000.
        /// </summary>
        private void UpdateGOOSEData()
        {
            if (cblock != null)
            {
                cblock.name = txtGOOSECBName.Text;
                cblock.desc = txtDescription.Text;
                cblock.MACAddress = txtMuliMacAddress.Value;
                cblock.VLANID = txtVLAN.Text;
                cblock.VLANPRIORITY = cmbVLANPriority.Text;
                cblock.APPIDComm = txtAppIDComm.Text;
                cblock.ID = txtGOOSEID.Text;
                cblock.confRev = txtConfigRevision.Text;
                cblock.MaxTime = int.Parse(txtMaxTime.Text);
            }
            else if (smvControl != null)
            {
                smvControl.name = txtGOOSECBName.Text;
                smvControl.desc = txtDescription.Text;
                smvControl.MACAddress = txtMuliMacAddress.Value;
                smvControl.VLANID = txtVLAN.Text;
                smvControl.VLANPRIORITY = cmbVLANPriority.Text;
                smvControl.SMVIDComm = txtAppIDComm.Text;
                smvControl.ID = txtGOOSEID.Text;
                smvControl.confRev = txtConfigRevision.Text;
                smvControl.MaxTime = int.Parse(txtMaxTime.Text);
            }
        }

        /// <summary>
        /// Backspace (code 8) is always allowed. At caret position 0 only a letter is accepted, and
        /// elsewhere letters, digits and underscore are. For example "_ab" cannot be started, but
        /// "a_1" can be typed. The check uses the caret position, not the resulting text.
        /// </summary>
        private void txtGOOSECBName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 08) return;

            if (txtGOOSECBName.SelectionStart == 0)
            {
                if (char.IsLetter(e.KeyChar) == false)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (char.IsLetter(e.KeyChar) || e.KeyChar == '_' || char.IsDigit(e.KeyChar))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Blocks carriage return (13), code 16 and any character that ProjectUtil.IsSpecialChar
        /// flags.
        /// </summary>
        private void txtDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13 || e.KeyChar == 16)
            {
                e.Handled = true;
            }

            if (ProjectUtil.IsSpecialChar(e.KeyChar) == true)
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// For example "A" becomes "000A" when focus leaves the box.
        /// </summary>
        private void txtAppIDComm_Leave(object sender, EventArgs e)
        {
            txtAppIDComm.Text = txtAppIDComm.Text.PadLeft(txtAppIDComm.MaxLength, '0');
        }

        /// <summary>
        /// For example "5" becomes "005" when focus leaves the box.
        /// </summary>
        private void txtVLAN_Leave(object sender, EventArgs e)
        {
            txtVLAN.Text = txtVLAN.Text.PadLeft(txtVLAN.MaxLength, '0');
        }

        /// <summary>
        /// Only shows or clears an error icon and does not stop focus from moving. ValidateControls
        /// repeats this check on OK.
        /// </summary>
        private void txtMuliMacAddress_Leave(object sender, EventArgs e)
        {
            if (txtMuliMacAddress.Hex5.Text != "00" && txtMuliMacAddress.Hex5.Text != "01")
            {
                errorProvider1.SetError(txtMuliMacAddress, "Invalid value in fifth octect.Allowed values are 00,01");
                return;
            }

            errorProvider1.SetError(txtMuliMacAddress, "");
        }

        /// <summary>
        /// Only sets error-provider text. If the text is not a number, int.Parse throws and the
        /// empty catch leaves the previous error state unchanged.
        /// </summary>
        private void txtMaxTime_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtMaxTime.Text == "")
                {
                    errorProvider1.SetError(txtMaxTime, "Maxtime can not be empty");
                    return;
                }
                if (int.Parse(txtMaxTime.Text) < txtMaxTime.MinRange || int.Parse(txtMaxTime.Text) > txtMaxTime.MaxRange)
                {
                    errorProvider1.SetError(txtMaxTime, "Maxtime must be between " + txtMaxTime.MinRange.ToString() + " and " + txtMaxTime.MaxRange.ToString());
                }
                else
                {
                    errorProvider1.SetError(txtMaxTime, "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same filter as the description: code 13, code 16 and characters flagged by
        /// ProjectUtil.IsSpecialChar are all rejected.
        /// </summary>
        private void txtGOOSEID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13 || e.KeyChar == 16)
            {
                e.Handled = true;
            }

            if (ProjectUtil.IsSpecialChar(e.KeyChar) == true)
            {
                e.Handled = true;
            }
        }
    }
}
