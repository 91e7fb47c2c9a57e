/*
 * Provides a dialog that creates or edits one GSSE dataset for an IED, collecting its name, phase
 * ID, bit-pair count, MAC address, VLAN settings and time allowed to live. The caller sets bIsNew,
 * _IEds and, when editing, dataset before showing the form. Load copies that dataset into the
 * controls, and Save validates the fields before branching to CreateNewDataSet or UpdateDataset.
 * Both paths build or trim the dataset's DA list with the same rule: the first 32 items are DNA
 * and the rest are Ust.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

#endregion

namespace Obsaro
{
	public class frmGSEMsgConf : System.Windows.Forms.Form
	{
		#region frmGSEMsgConf components declarations
		/// <summary>
		/// Chooses the Save path: true builds and registers a new dataset, false edits the one in
		/// the dataset field.
		/// </summary>
		public bool bIsNew = false;
		/// <summary>
		/// Holds the dataset being edited, supplied by the caller. When bIsNew is true it is filled
		/// by CreateNewDataSet, so the caller can read it after an OK result.
		/// </summary>
		public DataSet dataset;
		private System.Windows.Forms.Panel pnlMaster;
		public Syncfusion.Windows.Forms.Tools.MaskedEditBox txtMAC;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label4;
		public Syncfusion.Windows.Forms.Tools.NumericUpDownExt updTotalBitPairs;
		private System.Windows.Forms.Label label14;
		public Syncfusion.Windows.Forms.Tools.NumericUpDownExt updVLanPriority;
		private System.Windows.Forms.Label label13;
		public Syncfusion.Windows.Forms.Tools.NumericUpDownExt updVLanID;
		public System.Windows.Forms.TextBox txtIEDGSSEIED;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private GlassButton btnCancel;
		private GlassButton btnSave;
		private GroupBox groupBox2;
		private GlassButton btnClearGCEChannel;
		private NumericUpDown numTimeAllowedToLive;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// IED collection searched for duplicates and added to on save; it must be assigned before
		/// Save is pressed.
		/// </summary>
		public IEDs _IEds;
		public string sHeartBeat = "10";
		private string sOldPhaseID = "";
		private string sOldIEDName = "";
		/// <summary>
		/// These English defaults stay in use if SetCultureInfo fails before overwriting them.
		/// </summary>
		private string sSpecialCharMsg = "Special characters are not allowed.";
		private string sMsgExist = "GOOSE/IED name aready exist. Please enter a new name";
		private string strValidMac="";
		private string strValidAppl="";
		private string strALreadyExist = "";
		private string sValidPhaseID = "Please Enter valid Phase ID";
		private string sMSgExist = "";
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rdbVlanDec;
		private System.Windows.Forms.RadioButton rdbVLANHex;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// InitializeComponent must run first, because the theme and culture steps write to
		/// controls it creates.
		/// </summary>
		public frmGSEMsgConf()
		{
			InitializeComponent();

			GStaticVars.SetTheme(this);

            // Culture Info
            SetCultureInfo();
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Event handler for the save button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Checks run top to bottom and stop at the first failure, focusing the offending
				// field so the user can correct it.
				if (txtIEDGSSEIED.Text == "")
				{
					MessageBox.Show(strValidAppl+".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtIEDGSSEIED.Focus();
					return;
				}
                // Any one character from this class anywhere in the name rejects it; the backslash
                // is tested separately on the next check.
                if (System.Text.RegularExpressions.Regex.IsMatch(txtIEDGSSEIED.Text, "[/\\/\'$%!@#^&*(){}|\"':;,>.?~`\"\")]"))
				{
					MessageBox.Show(sSpecialCharMsg, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtIEDGSSEIED.Focus();
					return;
				}
				// KeyPress only blocks a few typed characters, and pasted text skips it, so these
				// checks are the real guard.
				if (txtIEDGSSEIED.Text .Contains("\\"))
				{
					MessageBox.Show(sSpecialCharMsg, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtIEDGSSEIED.Focus();
					return;
				}
				if (txtPhaseID.Text == "")
				{
					MessageBox.Show(sValidPhaseID+".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtPhaseID.Focus();
					return;
				}
                if (System.Text.RegularExpressions.Regex.IsMatch(txtPhaseID.Text, "[/\'\"$%!@#^&*(){}|\"':;,>.?~`\\/]"))
				{
					MessageBox.Show(sSpecialCharMsg, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtPhaseID.Focus();
					return;
				}
				if (txtPhaseID.Text.Contains("\\"))
				{
					MessageBox.Show(sSpecialCharMsg, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtPhaseID.Focus();
					return;
				}
				if (txtMAC.Text == "")
				{
					MessageBox.Show(strValidMac+".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtMAC.Focus();
					return;
				}

				// This value is rejected with the same message as an empty address.
				if (txtMAC.Text == "44:44:44:44:44:44")
				{
					MessageBox.Show(strValidMac+".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); txtMAC.Focus(); return;
				}

				if (txtMAC.Text == "00:00:00:00:00:00")
				{
					MessageBox.Show(strValidMac+".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); txtMAC.Focus(); return;
				}

				// A full address is six two-digit groups plus five colons, so 17 characters; a
				// partly filled mask fails here.
				if (txtMAC.Text.Length != 17)
				{
					MessageBox.Show(strValidMac, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtMAC.Focus();
					return;
				}
				if (System.Text.RegularExpressions.Regex.IsMatch(txtMAC.Text, "[^a-fA-F0-9:]" ))
				{
					MessageBox.Show(strValidMac, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtMAC.Focus(); return;
				}				
				// An exception anywhere below is logged by the catch, and the dialog stays open
				// with no result.
				if (!bIsNew)
				{
					if (!UpdateDataset())
						return;
				}
				else
				{
					if (!CreateNewDataSet())
						return;
				}

				// Setting DialogResult on a modal form closes it, so this is reached only after a
				// successful create or update.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
		}

		private bool CreateNewDataSet()
		{
			// A name already used by a GSSE dataset is refused before any IED is created.
			if (_IEds.FindGSSEDataSet(txtIEDGSSEIED.Text) != null)
			{
				MessageBox.Show(sMsgExist+ ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtIEDGSSEIED.SelectAll();
				txtIEDGSSEIED.Focus();
				return false;
			}

			IED ied = null;
			// An existing IED with this name is reused; otherwise a new one is made with the
			// entered MAC and registered.
			ied = _IEds[txtIEDGSSEIED.Text];
			if (ied == null)
			{
				ied = new IED(txtIEDGSSEIED.Text, txtMAC.Text, "");
				_IEds.AddIED(ied, ied.AccessPointName);
			}

			// Example: logical devices holding 2 and 3 datasets, plus 1 GSSE dataset, give
			// instance number 6 for the new dataset.
			int newDatasetInstance = 0;
			//get the count of existing datasets and goose so far
			if (ied.Count > 0)
			{
				foreach(LogicalDevice temp in ied)
				{
					newDatasetInstance+=temp.Datasets.Count;
				}
			}
			newDatasetInstance+=ied.GSSEDatasets.Count;

			// a new instance is a combination of number of gooses and 
			// number of datasets each gos has
			dataset = new DataSet("(GSSE)", "", txtIEDGSSEIED.Text, 0, 
				newDatasetInstance,
				String.Format("{0:X}", (int)updVLanID.Value), updVLanPriority.Value.ToString(), 
				txtMAC.Text, "", txtIEDGSSEIED.Text, "",
				"0", 
				numTimeAllowedToLive.Value.ToString(), 
				"0", 
				"0", 
				"");
			// The VLAN ID was stored as hex text in the constructor call above, so 100 becomes
			// "64", which Load parses back.
			dataset.PhaseID = txtPhaseID.Text;
			dataset.HasControlBlock = true;
			dataset.TestMode = ckbTestMode.Checked;
			dataset.NoOfDv = (int)updTotalBitPairs.Value;
            dataset.ISGoose = false;
			// Create data items
			CreateDataItems(dataset);
			ied.GSSEDatasets.Add(dataset);

			DialogResult = DialogResult.OK;
			return true;
		}

		private bool UpdateDataset()
		{
			// The duplicate check and IED rename happen only when the name changed, so saving an
			// unchanged name does not match itself.
			if (!txtIEDGSSEIED.Text.Equals(sOldIEDName))
			{
				if (_IEds.FindGSSEDataSet(txtIEDGSSEIED.Text) != null)
				{
					MessageBox.Show(sMsgExist+ ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtIEDGSSEIED.SelectAll();
					txtIEDGSSEIED.Focus();
					return false;
				}
				// The IED is looked up under the name recorded at Load, so sOldIEDName must have
				// been set there.
				IED ied = _IEds[sOldIEDName];
				if (ied != null)
				{
					ied.Name = txtIEDGSSEIED.Text;
				}
			}

			dataset.DestMACAddress = txtMAC.Text;
			dataset.IEDName = txtIEDGSSEIED.Text;
			// The edited name is written to both IEDName and ApplicationID, and Load reads
			// ApplicationID back into the name box.
			dataset.ApplicationID = txtIEDGSSEIED.Text;
			dataset.PhaseID = txtPhaseID.Text;
			dataset.TestMode = ckbTestMode.Checked;
			dataset.VLANID = String.Format("{0:X}", (int)updVLanID.Value);
			dataset.VLANPriority = updVLanPriority.Value.ToString();
			dataset.MaxTime = numTimeAllowedToLive.Value.ToString();
			dataset.NoOfDv = (int)updTotalBitPairs.Value;

			if ( dataset.DAs.Count > dataset.NoOfDv) 
			{
				// The decrement and increment cancel out, so i stays at NoOfDv. Each pass removes
				// the item now at that index until the count falls to NoOfDv.
				for (int i = dataset.NoOfDv; i < dataset.DAs.Count ; i--, i++)
				{
					dataset.DAs.RemoveAt(i);
				}
			}
			else if (dataset.DAs.Count < dataset.NoOfDv)
			{
				// New items continue the numbering used by CreateDataItems.
				for (int i = dataset.DAs.Count; i < dataset.NoOfDv; i++)
				{
					// Example: growing from 64 to 66 adds items named "65" and "66" with indexes
					// 64 and 65, both Ust because they are past 32.
					DA d = new DA((i+1).ToString(), (i < 32) ? DA.DataTypes.DNA : DA.DataTypes.Ust, (i < 32) ? "DNA" : "Ust", "00", dataset);
					d.DADOIndex = i;
					dataset.AddDA(d);
				}
			}

			return true;
		}

		/// <summary>
		/// Names are 1-based and DADOIndex is 0-based. With NoOfDv 64, items "1" to "32" are DNA
		/// and "33" to "64" are Ust. Because the control's minimum is 32, all 32 DNA slots are
		/// always filled.
		/// </summary>
		private void CreateDataItems(DataSet dataset) 
		{
			DA.DataTypes valueDataType;
			string str = "";
			DA d = null;

			for (int i = 0; i < dataset.NoOfDv; i++) 
			{
				if ( i < 32)
				{
					valueDataType = DA.DataTypes.DNA;
					str = "DNA";
				}
				else
				{
					valueDataType = DA.DataTypes.Ust;
					str = "Ust";
				}
				d = new DA((i+1).ToString(), valueDataType, str, "00", dataset);
				d.DADOIndex = i;
				dataset.AddDA(d);
			}
		}
		private void setToolTips()
		{
			ToolTip ToolTip1 = new ToolTip();
			ToolTip1.UseFading = true;
			ToolTip1.UseAnimation = true;
			ToolTip1.IsBalloon = true;
			ToolTip1.ShowAlways = true;
			ToolTip1.AutoPopDelay = 5000;
			ToolTip1.InitialDelay = 1000;
			ToolTip1.ReshowDelay = 500;

			ToolTip1.SetToolTip(this.txtIEDGSSEIED, "IED/ GSSE ID");
			ToolTip1.SetToolTip(this.txtMAC, "Recommended MAC address range for GOOSE is from '01-0C-CD-01-00-00' to '01-0C-CD-01-01-FF'");
			ToolTip1.SetToolTip(this.updVLanPriority, "VLAN Priority range is from 0 to 7");
		}
		private void frmGSEMsgConf_Load(object sender, System.EventArgs e)
		{
			try
			{
			// Runs only in edit mode; a new entry keeps the designer defaults, such as 64 bit
			// pairs and a time allowed to live of 10.
			if(!bIsNew && dataset!=null)
			{
                txtIEDGSSEIED.Text = dataset.ApplicationID;
				txtMAC.Text = dataset.DestMACAddress;
				txtPhaseID.Text = dataset.PhaseID;
				updTotalBitPairs.Value = dataset.DAs.Count;
				// An empty stored priority becomes 0 rather than failing int.Parse.
				updVLanPriority.Value = (dataset.VLANPriority.ToString() == "")?0:int.Parse(dataset.VLANPriority.ToString());
				updVLanID.Hexadecimal = true;

				if(dataset.VLANID.ToString()=="")
				{
					updVLanID.Value = 0;
				}
				else
				{
					// VLAN IDs are stored as hex text, so "64" loads as 100.
					updVLanID.Value = int.Parse(dataset.VLANID.ToString(),System.Globalization.NumberStyles.HexNumber);	
				}
				updVLanID.Hexadecimal = true;
				// Checking the hex button fires its handler, which keeps the spin box in hex mode
				// to match.
				rdbVLANHex.Checked = true;
				sOldPhaseID = dataset.PhaseID;
				// Recorded so that UpdateDataset can tell whether the IED was renamed and find it
				// under its old name.
				sOldIEDName = dataset.IEDName;
				ckbTestMode.Checked = dataset.TestMode;
			}
			}
			catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
		}

        public void SetCultureInfo()
        {
            try
            {
        // Looks up the resource base name for the current language. Any failure is logged, and the
        // labels and messages keep their default text.
        string sResourceFile = GStaticVars
            .GetLanguageResourceFile("frmGSSEMsgEdit");

        ResourceManager rm = new ResourceManager(
          sResourceFile, typeof(frmGSEMsgConf).Assembly);
        #region frmGSEMsgConf Controls and Messages
        label1.Text = rm.GetString("IEDName");
        label4.Text = rm.GetString("TotalBitPairs");
        label3.Text = rm.GetString("MACAddress");
        label13.Text = rm.GetString("VLanID"); 
        label14.Text = rm.GetString("VLanPriority");
        label6.Text = rm.GetString("TimeAllowtoLive") + " ms"; 
        btnClearGCEChannel.Text =rm.GetString("ClearGOOSEChannels"); 
        btnSave.Text =rm.GetString("Save"); 
        btnCancel.Text =rm.GetString("Cancel"); 
		strValidMac=rm.GetString ("ValidMACAddress");
		strValidAppl=rm.GetString ("ValidIEDName");
		strALreadyExist=rm.GetString ("MsgAlreadyExist");
		sValidPhaseID = rm.GetString("ValidPhaseID");
        sMSgExist = rm.GetString("String1");
        #endregion frmGSEMsgConf Controls and Messages
            }
            catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
        }

	
		private void rdbVLANHex_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The two buttons are exclusive, so reading the hex button alone gives the correct
				// mode from either event.
				updVLanID.Hexadecimal = rdbVLANHex.Checked;
			}
			catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
		}

		private void rdbVlanDec_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Deliberately reads the hex button, not this one, giving the same result as the
				// hex handler.
				updVLanID.Hexadecimal = rdbVLANHex.Checked;
			}
			catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Closes without touching the dataset or the IED collection, so edits made in the
			// controls are discarded.
			Close();
		}

        private void txtIEDName_KeyPress(object sender,KeyPressEventArgs e)
        {
            // Blocks these three characters at typing time; the Save checks also cover them, along
            // with text that arrives by paste.
            if (e.KeyChar == '$' || e.KeyChar=='\'' || e.KeyChar=='"')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtPhaseID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '$' || e.KeyChar == '\'' || e.KeyChar == '"')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox txtPhaseID;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Its Checked state maps directly to dataset.TestMode in both the create and update paths.
        /// </summary>
        private CheckBox ckbTestMode;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGSEMsgConf));
			this.pnlMaster = new System.Windows.Forms.Panel();
			this.ckbTestMode = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rdbVlanDec = new System.Windows.Forms.RadioButton();
			this.rdbVLANHex = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnClearGCEChannel = new Obsaro.GlassButton();
			this.numTimeAllowedToLive = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.btnCancel = new Obsaro.GlassButton();
			this.btnSave = new Obsaro.GlassButton();
			this.txtMAC = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.updTotalBitPairs = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.label14 = new System.Windows.Forms.Label();
			this.updVLanPriority = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.label13 = new System.Windows.Forms.Label();
			this.updVLanID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.txtPhaseID = new System.Windows.Forms.TextBox();
			this.txtIEDGSSEIED = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlMaster.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTimeAllowedToLive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMAC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updTotalBitPairs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updVLanPriority)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updVLanID)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMaster
			// 
			this.pnlMaster.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(142)), ((System.Byte)(178)), ((System.Byte)(213)));
			this.pnlMaster.Controls.Add(this.ckbTestMode);
			this.pnlMaster.Controls.Add(this.panel2);
			this.pnlMaster.Controls.Add(this.groupBox2);
			this.pnlMaster.Controls.Add(this.btnCancel);
			this.pnlMaster.Controls.Add(this.btnSave);
			this.pnlMaster.Controls.Add(this.txtMAC);
			this.pnlMaster.Controls.Add(this.label9);
			this.pnlMaster.Controls.Add(this.label12);
			this.pnlMaster.Controls.Add(this.label10);
			this.pnlMaster.Controls.Add(this.label4);
			this.pnlMaster.Controls.Add(this.updTotalBitPairs);
			this.pnlMaster.Controls.Add(this.label14);
			this.pnlMaster.Controls.Add(this.updVLanPriority);
			this.pnlMaster.Controls.Add(this.label13);
			this.pnlMaster.Controls.Add(this.updVLanID);
			this.pnlMaster.Controls.Add(this.txtPhaseID);
			this.pnlMaster.Controls.Add(this.txtIEDGSSEIED);
			this.pnlMaster.Controls.Add(this.label5);
			this.pnlMaster.Controls.Add(this.label3);
			this.pnlMaster.Controls.Add(this.label2);
			this.pnlMaster.Controls.Add(this.label1);
			this.pnlMaster.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMaster.Location = new System.Drawing.Point(0, 0);
			this.pnlMaster.Name = "pnlMaster";
			this.pnlMaster.Size = new System.Drawing.Size(612, 300);
			this.pnlMaster.TabIndex = 0;
			// 
			// ckbTestMode
			// 
			this.ckbTestMode.AutoSize = true;
			this.ckbTestMode.Location = new System.Drawing.Point(191, 118);
			this.ckbTestMode.Name = "ckbTestMode";
			this.ckbTestMode.Size = new System.Drawing.Size(15, 14);
			this.ckbTestMode.TabIndex = 3;
			this.ckbTestMode.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rdbVlanDec);
			this.panel2.Controls.Add(this.rdbVLANHex);
			this.panel2.Location = new System.Drawing.Point(250, 178);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(330, 32);
			this.panel2.TabIndex = 6;
			// 
			// rdbVlanDec
			// 
			this.rdbVlanDec.AutoSize = true;
			this.rdbVlanDec.Checked = true;
			this.rdbVlanDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.rdbVlanDec.Location = new System.Drawing.Point(178, 7);
			this.rdbVlanDec.Name = "rdbVlanDec";
			this.rdbVlanDec.Size = new System.Drawing.Size(121, 19);
			this.rdbVlanDec.TabIndex = 1;
			this.rdbVlanDec.TabStop = true;
			this.rdbVlanDec.Text = "Decimal (0-4095)";
			this.rdbVlanDec.CheckedChanged += new System.EventHandler(this.rdbVlanDec_CheckedChanged);
			// 
			// rdbVLANHex
			// 
			this.rdbVLANHex.AutoSize = true;
			this.rdbVLANHex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.rdbVLANHex.Location = new System.Drawing.Point(15, 7);
			this.rdbVLANHex.Name = "rdbVLANHex";
			this.rdbVLANHex.Size = new System.Drawing.Size(141, 19);
			this.rdbVLANHex.TabIndex = 0;
			this.rdbVLANHex.Text = "Hexadecimal (0-FFF)";
			this.rdbVLANHex.CheckedChanged += new System.EventHandler(this.rdbVLANHex_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnClearGCEChannel);
			this.groupBox2.Controls.Add(this.numTimeAllowedToLive);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox2.Location = new System.Drawing.Point(19, 242);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(255, 53);
			this.groupBox2.TabIndex = 62;
			this.groupBox2.TabStop = false;
			// 
			// btnClearGCEChannel
			// 
			this.btnClearGCEChannel.BackColor = System.Drawing.Color.Transparent;
			this.btnClearGCEChannel.DropDownColor = System.Drawing.Color.Black;
			this.btnClearGCEChannel.HasDropDown = false;
			this.btnClearGCEChannel.HotGlowColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(222)), ((System.Byte)(137)));
			this.btnClearGCEChannel.HotShineColor = System.Drawing.Color.White;
			this.btnClearGCEChannel.InnerBorderColor = System.Drawing.Color.Black;
			this.btnClearGCEChannel.Location = new System.Drawing.Point(113, 53);
			this.btnClearGCEChannel.Name = "btnClearGCEChannel";
			this.btnClearGCEChannel.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(163)), ((System.Byte)(205)), ((System.Byte)(247)));
			this.btnClearGCEChannel.OuterBorderColor = System.Drawing.Color.White;
			this.btnClearGCEChannel.SelectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(162)), ((System.Byte)(206)));
			this.btnClearGCEChannel.SelectedFirstColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(235)), ((System.Byte)(255)));
			this.btnClearGCEChannel.SelectedSecColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(230)), ((System.Byte)(255)));
			this.btnClearGCEChannel.Size = new System.Drawing.Size(136, 26);
			this.btnClearGCEChannel.TabIndex = 34;
			this.btnClearGCEChannel.Text = "Clear GOOSE Channels";
			this.btnClearGCEChannel.UseVisualStyleBackColor = false;
			this.btnClearGCEChannel.Visible = false;
			// 
			// numTimeAllowedToLive
			// 
			this.numTimeAllowedToLive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.numTimeAllowedToLive.Location = new System.Drawing.Point(144, 20);
			this.numTimeAllowedToLive.Maximum = new decimal(new int[] {
            120000,
            0,
            0,
            0});
			this.numTimeAllowedToLive.Name = "numTimeAllowedToLive";
			this.numTimeAllowedToLive.Size = new System.Drawing.Size(98, 22);
			this.numTimeAllowedToLive.TabIndex = 0;
			this.numTimeAllowedToLive.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "Time Allow to Live ms";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.DropDownColor = System.Drawing.Color.Black;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCancel.HasDropDown = false;
			this.btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(222)), ((System.Byte)(137)));
			this.btnCancel.HotShineColor = System.Drawing.Color.White;
			this.btnCancel.Image = global::Obsaro.Properties.Resources.close;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.InnerBorderColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(386, 266);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(163)), ((System.Byte)(205)), ((System.Byte)(247)));
			this.btnCancel.OuterBorderColor = System.Drawing.Color.White;
			this.btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(162)), ((System.Byte)(206)));
			this.btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(235)), ((System.Byte)(255)));
			this.btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(230)), ((System.Byte)(255)));
			this.btnCancel.Size = new System.Drawing.Size(96, 28);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.DropDownColor = System.Drawing.Color.Black;
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnSave.HasDropDown = false;
			this.btnSave.HotGlowColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(222)), ((System.Byte)(137)));
			this.btnSave.HotShineColor = System.Drawing.Color.White;
			this.btnSave.Image = global::Obsaro.Properties.Resources.save;
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSave.InnerBorderColor = System.Drawing.Color.Black;
			this.btnSave.Location = new System.Drawing.Point(280, 266);
			this.btnSave.Name = "btnSave";
			this.btnSave.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(163)), ((System.Byte)(205)), ((System.Byte)(247)));
			this.btnSave.OuterBorderColor = System.Drawing.Color.White;
			this.btnSave.SelectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(162)), ((System.Byte)(206)));
			this.btnSave.SelectedFirstColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(235)), ((System.Byte)(255)));
			this.btnSave.SelectedSecColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(230)), ((System.Byte)(255)));
			this.btnSave.Size = new System.Drawing.Size(100, 28);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtMAC
			// 
			this.txtMAC.AccessibleDescription = "MaskedEdit TextBox";
			this.txtMAC.AccessibleName = "MaskedEditBox";
			this.txtMAC.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.txtMAC.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.txtMAC.Location = new System.Drawing.Point(191, 149);
			this.txtMAC.Mask = ">AA:AA:AA:AA:AA:AA";
			this.txtMAC.MaxLength = 17;
			this.txtMAC.Name = "txtMAC";
			this.txtMAC.OverflowIndicatorToolTipText = null;
			this.txtMAC.Size = new System.Drawing.Size(168, 23);
			this.txtMAC.TabIndex = 4;
			this.txtMAC.UseLocaleDefault = false;
			this.txtMAC.WordWrap = false;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.label9.Location = new System.Drawing.Point(247, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(168, 16);
			this.label9.TabIndex = 13;
			this.label9.Text = "(including 32 DNA Bit Pairs)";
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(16, 111);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(122, 24);
			this.label12.TabIndex = 6;
			this.label12.Text = "Simulate Bit";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(16, 78);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(122, 24);
			this.label10.TabIndex = 6;
			this.label10.Text = "Phase ID";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(16, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(122, 24);
			this.label4.TabIndex = 6;
			this.label4.Text = "Total Bit Pairs";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// updTotalBitPairs
			// 
			this.updTotalBitPairs.BorderColor = System.Drawing.Color.Black;
			this.updTotalBitPairs.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.updTotalBitPairs.Location = new System.Drawing.Point(191, 44);
			this.updTotalBitPairs.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
			this.updTotalBitPairs.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.updTotalBitPairs.Name = "updTotalBitPairs";
			this.updTotalBitPairs.Size = new System.Drawing.Size(53, 23);
			this.updTotalBitPairs.TabIndex = 1;
			this.updTotalBitPairs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updTotalBitPairs.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label14.Location = new System.Drawing.Point(16, 213);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(105, 24);
			this.label14.TabIndex = 17;
			this.label14.Text = "VLan Priority";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// updVLanPriority
			// 
			this.updVLanPriority.BorderColor = System.Drawing.Color.Black;
			this.updVLanPriority.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.updVLanPriority.Location = new System.Drawing.Point(191, 213);
			this.updVLanPriority.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.updVLanPriority.Name = "updVLanPriority";
			this.updVLanPriority.Size = new System.Drawing.Size(53, 23);
			this.updVLanPriority.TabIndex = 6;
			this.updVLanPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(16, 180);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(122, 24);
			this.label13.TabIndex = 15;
			this.label13.Text = "VLan ID";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// updVLanID
			// 
			this.updVLanID.BorderColor = System.Drawing.Color.Black;
			this.updVLanID.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.updVLanID.Location = new System.Drawing.Point(191, 181);
			this.updVLanID.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.updVLanID.Name = "updVLanID";
			this.updVLanID.Size = new System.Drawing.Size(53, 23);
			this.updVLanID.TabIndex = 5;
			this.updVLanID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPhaseID
			// 
			this.txtPhaseID.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.txtPhaseID.Location = new System.Drawing.Point(191, 79);
			this.txtPhaseID.MaxLength = 50;
			this.txtPhaseID.Name = "txtPhaseID";
			this.txtPhaseID.Size = new System.Drawing.Size(168, 23);
			this.txtPhaseID.TabIndex = 2;
			this.txtPhaseID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhaseID_KeyPress);
			// 
			// txtIEDGSSEIED
			// 
			this.txtIEDGSSEIED.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.txtIEDGSSEIED.Location = new System.Drawing.Point(191, 9);
			this.txtIEDGSSEIED.MaxLength = 50;
			this.txtIEDGSSEIED.Name = "txtIEDGSSEIED";
			this.txtIEDGSSEIED.Size = new System.Drawing.Size(168, 23);
			this.txtIEDGSSEIED.TabIndex = 0;
			this.txtIEDGSSEIED.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIEDName_KeyPress);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
			this.label5.Location = new System.Drawing.Point(360, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(237, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "(12-digit hex, e.g. 01:0C:CD:02:00:00)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(16, 151);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "MAC Address:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
			this.label2.Location = new System.Drawing.Point(362, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "(e.g., Relay-1)";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "IED/GSSE ID";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmGSEMsgConf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 299);
			this.Controls.Add(this.pnlMaster);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmGSEMsgConf";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GSSE Device Configuration";
			this.Load += new System.EventHandler(this.frmGSEMsgConf_Load);
			this.pnlMaster.ResumeLayout(false);
			this.pnlMaster.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTimeAllowedToLive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMAC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updTotalBitPairs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updVLanPriority)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updVLanID)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
