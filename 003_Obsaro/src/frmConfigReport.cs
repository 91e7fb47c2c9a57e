/*
 * Drives a dialog for viewing and editing the report control blocks of the logical devices held in
 * the shared GlobalVariables. On load the tree gets IED, logical device and BRCB/URCB group nodes,
 * and each non-empty group gets a "*" placeholder child that trvReport_BeforeExpand replaces with
 * one node per RCB_INFO, tagged with that object. Selecting a node copies its values into the text
 * boxes and check boxes, and any checkbox change marks the form as needing Apply. Apply writes the
 * check states into the selected RCB_INFO objects, or into every RCB under a group, device or IED,
 * and records the touched devices in m_ConfiguredLDs. OK applies pending edits first, then
 * rewrites each recorded device's "-Ref.xml" file under the application data folder.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Obsaro
{
	/*****************************************************************
	 * Class for RCB configuration.
	 * Shows all configured LDs in treeview with all RCB. 
	 * Shows RCBs attributes such as buffer time, integrity period etc.,
	 * Reports can be enabled and option fields and
	 * trigger options can be changed.
	 ******************************************************************/
	public partial class frmConfigReport : Form
	{
		/// <summary>
		/// Builds the dialog for the given shared state, which the Load handler reads through
		/// m_GlobalVars.IEDColl.
		/// </summary>
		public frmConfigReport(GlobalVariables GlobalVars)
		{
			m_GlobalVars = GlobalVars;
			// SetCultureInfo writes to labels, check boxes and buttons, so it must run after
			// InitializeComponent has created them.
			InitializeComponent();
            GStaticVars.SetTheme(this);
			SetCultureInfo();
		}
		/// <summary>
		/// Set culture info
		/// </summary>
		private void SetCultureInfo()
		{
			try
			{
				String sResFile = GStaticVars.GetLanguageResourceFile("frmConfigRpt");
				System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(sResFile, typeof(frmConfigReport).Assembly);

				label1.Text = resManager.GetString("String25");
				label2.Text = resManager.GetString("String26");
				label3.Text = resManager.GetString("String1");
				label4.Text = resManager.GetString("String2");
				label5.Text = resManager.GetString("String3");

				ckbEnableRpt.Text = resManager.GetString("String4");
				groupBox1.Text = resManager.GetString("String5");
				ckbOptFldReserved1.Text = resManager.GetString("String6");
				ckbOptFldSeqNo.Text = resManager.GetString("String7");
				ckbOptFldRptTimeStamp.Text = resManager.GetString("String8");
				ckbOptFldReasonForInclude.Text = resManager.GetString("String9");
				ckbOptFldDatasetName.Text = resManager.GetString("String10");
				ckbOptFldDataRef.Text = resManager.GetString("String11");
				ckbOptFldRsrvd2nEntryID.Text = resManager.GetString("String6");
				ckbOptFldRsrvd3BffrOverlw.Text = resManager.GetString("String6");
				ckbOptFldConfigRev.Text = resManager.GetString("String11");
				ckbOptFldSubSeqNo.Text = resManager.GetString("String12");

				groupBox2.Text = resManager.GetString("String13");
				ckbTrgrOptReserved.Text = resManager.GetString("String6");
				ckbTrgrOptDataChange.Text = resManager.GetString("String14");
				ckbTrgrOptDataUpdate.Text = resManager.GetString("String16");
				ckbTrgrOptQualChange.Text = resManager.GetString("String17");
				ckbTrgrOptIntegrity.Text = resManager.GetString("String18");
				btnOK.Text = resManager.GetString("String19");
				btnApply.Text = resManager.GetString("String20");
				btnCancel.Text = resManager.GetString("String21");

				sRuntimeRunMsg = resManager.GetString("String22");
				sRptUpdateSucc = resManager.GetString("String23");
				sPlzSelRptMsg = resManager.GetString("String24");

				// sEnableRpt and sEnableAllRpt are swapped onto the enable checkbox by
				// trvReport_AfterSelect, depending on whether a single RCB or a group is selected.
				sEnableRpt = resManager.GetString("String27");
				sEnableAllRpt = resManager.GetString("String28");
				// sReserver and sBuffOvrflw relabel the two option-field boxes whose meaning
				// differs between URCBs and BRCBs.
				sReserver = resManager.GetString("String6");
				sBuffOvrflw = resManager.GetString("String29");
				
			}
			catch (Exception ex)
			{
				// Only the message and stack trace are logged; the dialog still opens.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Turns the enable checkbox and every control in the option-field and trigger-option group
		/// boxes on or off together. The read-only text boxes and the buttons are left as they are.
		/// </summary>
		private void EanbleDiableControls(bool Value)
		{
			ckbEnableRpt.Enabled = Value;
			foreach (Control ctrl in groupBox1.Controls)
			{
				ctrl.Enabled = Value;
			}

			foreach (Control ctrl in groupBox2.Controls)
			{
				ctrl.Enabled = Value;
			}
		}
		/// <summary>
		/// The tree is built on Load rather than in the constructor, so values a caller assigns to
		/// the public m_sIEDName and m_sLDName after construction are taken into account.
		/// </summary>
		private void frmConfigReport_Load(object sender, EventArgs e)
		{
			FillTreeView();
		}
		/// <summary>
		/// Builds one root node per IED and, under it, one node per logical device with fixed BRCB
		/// and URCB group children. An empty m_sIEDName or m_sLDName means no filter. A non-empty
		/// one keeps only the matching name and stops after the first match. Example: with
		/// m_sIEDName "A" and IEDs "B", "A", "A", B is skipped, the first A is added and the loop
		/// breaks.
		/// </summary>
		private void FillTreeView()
		{
			TreeNode urcbs = null, brcbs=null, dws=null, ws=null;
			IED myIED;
			foreach (IED tmpIED in m_GlobalVars.IEDColl)
			{
				if (m_sIEDName.Length > 0 && !tmpIED.Name.Equals(m_sIEDName))
				{
					continue;
				}
				myIED = tmpIED;
				dws = new TreeNode(tmpIED.Name);
				// The string Tag "IED" is what AfterSelect, Apply and Options_CheckedChanged
				// compare against. The device node's Tag is the LogicalDevice object itself.
				dws.Tag = "IED";
				foreach(LogicalDevice tmpLD in myIED)
				{
					if (m_sLDName.Length > 0 && !tmpLD.LDName.Equals(m_sLDName))
					{
						continue;
					}

						// The two 2s are the image and selected-image indexes into the tree's
						// image list.
						ws=new TreeNode(tmpLD.LDName,2,2);
						ws.Tag = tmpLD;
						
						brcbs = new TreeNode("BRCB",6,6);
						// "BRCBNode" and "URCBNode" are matched with Contains elsewhere, so the
						// exact spelling of these tags matters.
						brcbs.Tag = "BRCBNode";
						// A single "*" child makes the group expandable without loading its RCBs;
						// BeforeExpand recognises the placeholder by that text. A group with no
						// RCBs gets no child at all, which AfterSelect treats as nothing to edit.
						if (tmpLD.BRCBs.Count > 0)
						{
						    brcbs.Nodes.Add("*");
						}
						urcbs = new TreeNode("URCB",6,6);
						urcbs.Tag = "URCBNode";
						if (tmpLD.URCBs.Count > 0)
						{
						    urcbs.Nodes.Add("*");
						}
						ws.Nodes.Add(brcbs);
						ws.Nodes.Add(urcbs);
						dws.Nodes.Add(ws);
						// Expanding the device node only reveals its group nodes. The groups stay
						// collapsed, so their RCB nodes are created on first expand.
						ws.Expand();
						if (m_sLDName.Length > 0)
						{
						    break;
						}
				}
				trvReport.Nodes.Add(dws);
				dws.Expand();
				if (m_sIEDName.Length > 0)
				{
					break;
				}
			}
		}
		/// <summary>
		/// Resets the buttons and the enable box, then decides by the node's Tag. IED and device
		/// nodes disable editing, group nodes show the all-enabled flag of their device, and RCB
		/// nodes load their values. The Checked assignments in this method also raise
		/// CheckedChanged, so for group and RCB nodes Options_CheckedChanged can mark the form
		/// dirty and re-enable the buttons whenever a loaded value differs from the previous check
		/// state.
		/// </summary>
		private void trvReport_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (trvReport.SelectedNode == null)
			{
				return;
			}
			btnApply.Enabled = false;
			btnOK.Enabled = false;
			ckbEnableRpt.Checked = false;
			LogicalDevice ld = null;
			if (e.Node.Tag != null)
			{
				if (e.Node.Tag.ToString() == "IED")
				{
					ckbEnableRpt.Checked = false;
					EanbleDiableControls(false);
					return;
				}
				else if (e.Node.Tag is LogicalDevice)
				{
					ckbEnableRpt.Checked = false;
					EanbleDiableControls(false);
					return;
				}

				// Only group nodes and RCB nodes get this far, so the editing controls are
				// switched on before the cases below.
				EanbleDiableControls(true);

				if (e.Node.Tag.ToString().Contains("URCBNode"))
				{
					// No children means the device has no URCBs, because FillTreeView added no
					// placeholder.
					if (e.Node.Nodes.Count == 0)
					{
						ckbEnableRpt.Checked = false;
						EanbleDiableControls(false);
						return;
					}
					// For URCBs, option-field positions 6 and 7 carry the reserved text. For BRCBs
					// they read "Entry ID" and buffer overflow.
					ckbOptFldRsrvd2nEntryID.Text = sReserver;
					ckbOptFldRsrvd3BffrOverlw.Text = sReserver;
					ld = e.Node.Parent.Tag as LogicalDevice;
					if (ld != null)
					{
						ckbEnableRpt.Checked = ld.IsAllURCBEnabled;
					}
				}
				else if (e.Node.Tag.ToString().Contains("BRCBNode"))
				{
					if (e.Node.Nodes.Count == 0)
					{
						ckbEnableRpt.Checked = false;
						EanbleDiableControls(false);
						return;
					}
					ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
					ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
					ld = e.Node.Parent.Tag as LogicalDevice;
					if (ld != null)
					{
						ckbEnableRpt.Checked = ld.IsAllBRCBEnabled;
					}
				}
				else
				{
					// An RCB node takes its labels from the Tag of its parent group node.
					if (e.Node.Parent != null)
					{
						if (e.Node.Parent.Tag.ToString().Contains("URCBNode"))
						{
							ckbOptFldRsrvd2nEntryID.Text = sReserver;
							ckbOptFldRsrvd3BffrOverlw.Text = sReserver;
						}
						else if (e.Node.Parent.Tag.ToString().Contains("BRCBNode"))
						{
							ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
							ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
						}
					}
					else
					{
						// A node with no parent that is neither IED nor device falls back to the
						// BRCB labels.
						ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
						ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;

					}
				}
				// A node with children is a group, so the box reads as "enable all". A leaf RCB
				// gets the single-report text.
				if (e.Node.Nodes.Count > 0)
				{
					ckbEnableRpt.Text = sEnableAllRpt;
				}
				else
				{
					ckbEnableRpt.Text = sEnableRpt;
				}
				// Group nodes stop here because their Tag is a string. The text boxes and option
				// boxes then keep whatever the last RCB showed.
				RCB_INFO rcbInf = e.Node.Tag as RCB_INFO;
				if (rcbInf == null)
				{
					return;
				}
				txtBuffTime.Text = rcbInf.BuffTm.ToString();
				txtDFRef.Text = rcbInf.DataSetRef;
				txtRptID.Text = rcbInf.RptID;
				txtIntgrityPrd.Text = rcbInf.IngPd.ToString();
				txtCBRef.Text = rcbInf.RcbRef;
				// Enable overrides the group's flag set earlier, since only RCB nodes reach this
				// line.
				ckbEnableRpt.Checked = rcbInf.Enable;

				// OptFlds is read as ten characters in the same order GetOptFldValues writes them.
				// Any character other than '0' checks its box, and a string of another length
				// leaves every option box unchanged. Example: "0110000000" checks only sequence
				// number and report timestamp.
				if (rcbInf.OptFlds.Length == 10)
				{
					for (int iCount = 0; iCount < rcbInf.OptFlds.Length; iCount++)
					{
						if (iCount == 0)
						{
							ckbOptFldReserved1.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 1)
						{
							ckbOptFldSeqNo.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 2)
						{
							ckbOptFldRptTimeStamp.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 3)
						{
							ckbOptFldReasonForInclude.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 4)
						{
							ckbOptFldDatasetName.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 5)
						{
							ckbOptFldDataRef.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 6)
						{
							ckbOptFldRsrvd2nEntryID.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 7)
						{
							ckbOptFldRsrvd3BffrOverlw.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 8)
						{
							ckbOptFldConfigRev.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
						else if (iCount == 9)
						{
							ckbOptFldSubSeqNo.Checked = (rcbInf.OptFlds[iCount] == '0') ? false : true;
						}
					}
				}

				// TrigOpts is read as six characters in the order used by GetTrigOptFldValues,
				// with the same '0' rule. Example: "011001" checks data change, quality change and
				// GI.
				if (rcbInf.TrigOpts.Length == 6)
				{
					for (int iCount = 0; iCount < rcbInf.TrigOpts.Length; iCount++)
					{
						if (iCount == 0)
						{
							ckbTrgrOptReserved.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
						else if (iCount == 1)
						{
							ckbTrgrOptDataChange.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
						else if (iCount == 2)
						{
							ckbTrgrOptQualChange.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
						else if (iCount == 3)
						{
							ckbTrgrOptDataUpdate.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
						else if (iCount == 4)
						{
							ckbTrgrOptIntegrity.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
						else if (iCount == 5)
						{
							ckbTrgrOptGI.Checked = (rcbInf.TrigOpts[iCount] == '0') ? false : true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills a group node the first time it is expanded. The "*" placeholder is removed, and
		/// one child per RCB_INFO of the parent device is added, with the RCB reference as its text
		/// and the RCB_INFO as its Tag. After the placeholder is gone the first test fails, so
		/// later expands add nothing twice.
		/// </summary>
		private void trvReport_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if ((e.Node.Nodes.Count > 0) && (e.Node.Nodes[0].Text.Equals("*")))
			{
				// The placeholder is cleared before the parent checks, so a group whose parent is
				// missing or untagged simply expands empty.
				e.Node.Nodes.Clear();
				if (e.Node.Parent == null)
				{
					return;
				}
				if (e.Node.Parent.Tag == null)
				{
					return;
				}
				
				LogicalDevice ld = null;
				TreeNode tnbrcb = null, tnurcb = null;
				if (e.Node.Tag != null)
				{
					if (e.Node.Tag.ToString().Contains("BRCBNode"))
					{
						// A group's parent is the device node, whose Tag is the LogicalDevice set
						// in FillTreeView.
						ld = e.Node.Parent.Tag as LogicalDevice;
						foreach (RCB_INFO rcb in ld.BRCBs)
						{
							// 0 and 7 are the unselected and selected image indexes for RCB nodes.
							tnbrcb = new TreeNode(rcb.RcbRef, 0, 7);
							tnbrcb.Tag = rcb;
							e.Node.Nodes.Add(tnbrcb);
						}
					}
					else if (e.Node.Tag.ToString().Contains("URCBNode"))
					{
						ld = e.Node.Parent.Tag as LogicalDevice;
						foreach (RCB_INFO rcb in ld.URCBs)
						{
							tnurcb = new TreeNode(rcb.RcbRef, 0, 7);
							tnurcb.Tag = rcb;
							e.Node.Nodes.Add(tnurcb);
						}
					}

				}
			}
		}
		/// <summary>
		/// Copies the edit controls into the model for the selected node and records each affected
		/// LogicalDevice once in m_ConfiguredLDs, the list btnOK_Click later writes out. An RCB
		/// node gets its enable state, option fields and trigger options. IED, device and group
		/// nodes only push the enable state to every RCB beneath them (SetAll false).
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			// The dirty flag is cleared first, even on the early returns, so an OK after this call
			// does not apply again.
			bNeedtoApply = false;
			if (trvReport.SelectedNode == null)
			{
				MessageBox.Show(sPlzSelRptMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (trvReport.SelectedNode.Tag == null)
			{
				return;
			}
			object TagVal = trvReport.SelectedNode.Tag;
			// Apply stays disabled until another checkbox change re-enables it.
			btnApply.Enabled = false;
			if (TagVal is RCB_INFO)
			{
				RCB_INFO rcbInfo = TagVal as RCB_INFO;
				if (rcbInfo != null)
				{
					SetRtpOptions(rcbInfo, true);
					// Parent.Parent of an RCB node is its device node. The Contains check keeps
					// the same device from being listed twice.
					if ((trvReport.SelectedNode.Parent.Parent.Tag != null) && (!m_ConfiguredLDs.Contains(trvReport.SelectedNode.Parent.Parent.Tag)))
						{
							m_ConfiguredLDs.Add(trvReport.SelectedNode.Parent.Parent.Tag);
						}

						// Disabling one RCB clears its device's all-enabled flag for that kind,
						// and the group's Tag is reset to its plain string. Enabling a single RCB
						// leaves the flag untouched.
						if ((!ckbEnableRpt.Checked))
						{
							LogicalDevice ld = trvReport.SelectedNode.Parent.Parent.Tag as LogicalDevice;
							if (trvReport.SelectedNode.Parent.Tag.ToString().Contains("URCBNode"))
							{
								trvReport.SelectedNode.Parent.Tag = "URCBNode";
								if (ld != null)
								{
									ld.IsAllURCBEnabled = ckbEnableRpt.Checked;
								}
							}
							else if (trvReport.SelectedNode.Parent.Tag.ToString().Contains("BRCBNode"))
							{
								trvReport.SelectedNode.Parent.Tag = "BRCBNode";
								if (ld != null)
								{
									ld.IsAllBRCBEnabled = ckbEnableRpt.Checked;
								}

							}
						}
				}
			}
			else if (TagVal is string)
			{
				string tagstr = trvReport.SelectedNode.Tag as string;
				if (tagstr == null)
				{
					return;
				}
				if (tagstr.Equals("IED"))
				{
					// The IED is looked up by the node's text in IEDColl. If nothing is found,
					// nothing is applied. The IED and device cases update RCBs but not the
					// all-enabled flags.
					IED ied = m_GlobalVars.IEDColl[trvReport.SelectedNode.Text];
					if (ied == null)
						return;
					foreach (LogicalDevice ld in ied)
					{
						foreach (RCB_INFO rcbInfo in ld.BRCBs)
						{
							SetRtpOptions(rcbInfo,false);
						}
						foreach (RCB_INFO rcbInfo in ld.URCBs)
						{
							SetRtpOptions(rcbInfo,false);
						}
						if (!m_ConfiguredLDs.Contains(ld))
						{
							m_ConfiguredLDs.Add(ld);
						}
					}
				}
				else if (tagstr.Contains("BRCBNode"))
				{
					LogicalDevice ld = trvReport.SelectedNode.Parent.Tag as LogicalDevice;
					if (ld != null)
					{
						foreach (RCB_INFO rcbInfo in ld.BRCBs)
						{
							SetRtpOptions(rcbInfo,false);
						}
						if (!m_ConfiguredLDs.Contains(ld))
						{
							m_ConfiguredLDs.Add(ld);
						}
						// The group checkbox state becomes the device's BRCB all-enabled flag,
						// which AfterSelect shows on the next selection of this group.
						ld.IsAllBRCBEnabled = ckbEnableRpt.Checked;
					}
				}
				else if (tagstr.Contains("URCBNode"))
				{
					LogicalDevice ld = trvReport.SelectedNode.Parent.Tag as LogicalDevice;
					if (ld != null)
					{
						foreach (RCB_INFO rcbInfo in ld.URCBs)
						{
							SetRtpOptions(rcbInfo,false);
						}
						if (!m_ConfiguredLDs.Contains(ld))
						{
							m_ConfiguredLDs.Add(ld);
						}
					}
					ld.IsAllURCBEnabled = ckbEnableRpt.Checked;
				}
			}
			else if (TagVal is LogicalDevice)
			{
				LogicalDevice ld = trvReport.SelectedNode.Tag as LogicalDevice;
				if (ld != null)
				{
					foreach (RCB_INFO rcbInfo in ld.BRCBs)
					{
						SetRtpOptions(rcbInfo, false);
					}
					foreach (RCB_INFO rcbInfo in ld.URCBs)
					{
						SetRtpOptions(rcbInfo, false);
					}
					if (!m_ConfiguredLDs.Contains(ld))
					{
						m_ConfiguredLDs.Add(ld);
					}
				}
			}
		}
		/// <summary>
		/// Writes one RCB's settings from the controls. An indeterminate enable box leaves Enable
		/// untouched, and no assignment in this form sets that state. Only with SetAll are the
		/// Modified strings replaced. They become the live OptFlds and TrigOpts when OK writes the
		/// file.
		/// </summary>
		private void SetRtpOptions(RCB_INFO rcbInf,bool SetAll)
		{
			if (ckbEnableRpt.CheckState != CheckState.Indeterminate)
			{
				rcbInf.Enable = ckbEnableRpt.Checked;
			}
			if (SetAll)
			{
				rcbInf.ModifiedOptFlds = GetOptFldValues();
				rcbInf.ModifiedTrigOpts = GetTrigOptFldValues();
			}
		}
		/// <summary>
		/// Builds the ten-character option string by appending 1 or 0 per box. Appending an int to
		/// a string adds its digit. Example: only sequence number and dataset name checked gives
		/// "0100100000".
		/// </summary>
		private string GetOptFldValues()
		{
			string strOptFlds = "";
			strOptFlds = strOptFlds + ((ckbOptFldReserved1.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldSeqNo.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldRptTimeStamp.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldReasonForInclude.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldDatasetName.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldDataRef.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldRsrvd2nEntryID.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldRsrvd3BffrOverlw.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldConfigRev.Checked) ? 1 : 0);
			strOptFlds = strOptFlds + ((ckbOptFldSubSeqNo.Checked) ? 1 : 0);

			return strOptFlds;
		}

		/// <summary>
		/// Same scheme for the six trigger options. Example: data change and integrity checked
		/// gives "010010".
		/// </summary>
		private string GetTrigOptFldValues()
		{
			string strTrigOpts = "";
			strTrigOpts = strTrigOpts + ((ckbTrgrOptReserved.Checked) ? 1 : 0);
			strTrigOpts = strTrigOpts + ((ckbTrgrOptDataChange.Checked) ? 1 : 0);
			strTrigOpts = strTrigOpts + ((ckbTrgrOptQualChange.Checked) ? 1 : 0);
			strTrigOpts = strTrigOpts + ((ckbTrgrOptDataUpdate.Checked) ? 1 : 0);
			strTrigOpts = strTrigOpts + ((ckbTrgrOptIntegrity.Checked) ? 1 : 0);
			strTrigOpts = strTrigOpts + ((ckbTrgrOptGI.Checked) ? 1 : 0);

			return strTrigOpts;
		}
		/// <summary>
		/// Applies pending edits, optionally stops runtime updates after confirmation, then for
		/// each recorded device finds its "&lt;ServerName&gt;-&lt;DomainName&gt;-Ref.xml" file,
		/// rebuilds the Domain element as text with fresh ControlBlocks, and rewrites the file. The
		/// log entry, success message and DialogResult follow the loop even when no device was
		/// recorded.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// bNeedtoApply is set by checkbox changes, so unapplied edits on the selected node
			// reach the model before anything is saved.
			if (bNeedtoApply)
			{
				btnApply_Click(null, null);
			}
			XmlDocument xmldoc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities referenced by the
			// files.
			xmldoc.XmlResolver = null;

			string sCurPath = GStaticVars.AppDataPath + "\\IEC61850";
			DirectoryInfo dirInfo=new DirectoryInfo(sCurPath);
			if (!dirInfo.Exists)
			{
			    // A missing folder returns without a message or DialogResult, so the dialog stays
			    // open.
			    return;
			}
			FileInfo[] files = dirInfo.GetFiles("*.xml");
			LogicalDevice ld = null;
			XmlNode xmlNode = null;
			XmlNode ControlBlocks = null;
			XmlElement ControlBlock = null;
			XmlElement BRCB=null;
			XmlElement URCB=null;
			XmlNode Datasets = null;
			XmlNode LeafNames = null;
			XmlElement GOCB = null;

			StringBuilder sb = new StringBuilder();
			StreamWriter sWriter=null;
			// While runtime updates run, the user must confirm. Yes toggles them through
			// StartStopRunTimeValueUpdation and waits 500 ms before touching files. No aborts with
			// nothing written, though the applied edits stay in the model.
			if (m_GlobalVars.m_ParentForm.m_IsRuntimeRunning)
			{
				if (MessageBox.Show(sRuntimeRunMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					m_GlobalVars.m_ParentForm.StartStopRunTimeValueUpdation();
					System.Threading.Thread.Sleep(500);
				}
				else
					return;
			}
			foreach (object obj in m_ConfiguredLDs)
			{
				ld = obj as LogicalDevice;
				if (ld != null)
				{
					foreach (FileInfo fileInf in files)
					{
						// Only an exact file name matches. A device without such a file is skipped
						// without notice.
						if (fileInf.Name.Equals(ld.ServerName + "-" + ld.DomainName + "-Ref.xml"))
						{
							// One XmlDocument is reused, and Load replaces its previous content,
							// so the per-file references are reset below.
							xmldoc.Load(fileInf.FullName);
							xmlNode = null;
							ControlBlocks = null;
							ControlBlock = null;
							BRCB = null;
							URCB = null;
							LeafNames = null;
							Datasets = null;
							GOCB = null;
							
							sb = new StringBuilder();
							// local-name() matches the Domain root whatever namespace prefix the
							// file uses.
							xmlNode = xmldoc.SelectSingleNode("/*[local-name()='Domain']");
							if (xmlNode != null)
							{
								Datasets = xmldoc.SelectSingleNode("/*[local-name()='Domain']" + "/*[local-name()='Datasets']");
								LeafNames = xmldoc.SelectSingleNode("/*[local-name()='Domain']" + "/*[local-name()='LeafNames']");
								// The path is absolute, so it is evaluated from the document root
								// regardless of xmlNode.
								ControlBlocks = xmlNode.SelectSingleNode("/*[local-name()='Domain']" + "  " + "/*[local-name()='ControlBlocks']");
								if (ControlBlocks == null)
								{
									// A missing ControlBlocks element ends the whole handler.
									// Later devices are not saved and no success message appears.
									return;
								}
								
								// Name and Index must be present on Domain. They are read before
								// RemoveAll strips all attributes and children.
								string sDName = xmlNode.Attributes["Name"].Value;
								string sIndex = xmlNode.Attributes["Index"].Value;
							    xmlNode.RemoveAll();

								ControlBlock = xmldoc.CreateElement("Domain");
								ControlBlock.SetAttribute("Name", sDName);
								ControlBlock.SetAttribute("Index", sIndex);
								// The opening tag is written by hand into sb. The file is
								// assembled as text, not saved through XmlDocument.
								sb.Append("<Domain Name=\"" + sDName + "\" Index=\"" + sIndex + "\">\n");

								ControlBlock = xmldoc.CreateElement("ControlBlocks");
								ControlBlock.SetAttribute("BRCBCount", ld.BRCBs.Count.ToString());
							    ControlBlock.SetAttribute("URCBCount", ld.URCBs.Count.ToString());
								ControlBlock.SetAttribute("GOCBCount", ld.GOCBs.Count.ToString());
								// SVCBCount is always written as "0".
								ControlBlock.SetAttribute("SVCBCount", "0");

								for (int iCount = 0; iCount < ld.BRCBs.Count; iCount++)
								{
								    // Every RCB of the device is written, not only the edited
								    // ones. Each one's Modified strings become its current OptFlds
								    // and TrigOpts here.
								    ld.BRCBs[iCount].OptFlds = ld.BRCBs[iCount].ModifiedOptFlds;
								    ld.BRCBs[iCount].TrigOpts = ld.BRCBs[iCount].ModifiedTrigOpts;
									BRCB = xmldoc.CreateElement("BRCB");
									BRCB.SetAttribute("RCBRef", ld.BRCBs[iCount].RcbRef);
									BRCB.SetAttribute("DatSet", ld.BRCBs[iCount].DataSetRef);
									BRCB.SetAttribute("RptID", ld.BRCBs[iCount].RptID);
									BRCB.SetAttribute("OptFlds", ld.BRCBs[iCount].OptFlds);
									BRCB.SetAttribute("TrgOp", ld.BRCBs[iCount].TrigOpts);
									BRCB.SetAttribute("BufTm", ld.BRCBs[iCount].BuffTm.ToString());
									BRCB.SetAttribute("IntgPd", ld.BRCBs[iCount].IngPd.ToString());
									// bool.ToString().ToUpper() gives "TRUE" or "FALSE".
									BRCB.SetAttribute("RptEna", (ld.BRCBs[iCount].Enable).ToString().ToUpper());
									ControlBlock.AppendChild(BRCB);
								}
								for (int iCount = 0; iCount < ld.URCBs.Count; iCount++)
								{
								    ld.URCBs[iCount].OptFlds = ld.URCBs[iCount].ModifiedOptFlds;
								    ld.URCBs[iCount].TrigOpts = ld.URCBs[iCount].ModifiedTrigOpts;

									URCB = xmldoc.CreateElement("URCB");
									URCB.SetAttribute("RCBRef", ld.URCBs[iCount].RcbRef);
									URCB.SetAttribute("DatSet", ld.URCBs[iCount].DataSetRef);
									URCB.SetAttribute("RptID", ld.URCBs[iCount].RptID);
									URCB.SetAttribute("OptFlds", ld.URCBs[iCount].OptFlds);
									URCB.SetAttribute("TrgOp", ld.URCBs[iCount].TrigOpts);
									URCB.SetAttribute("BufTm", ld.URCBs[iCount].BuffTm.ToString());
									URCB.SetAttribute("IntgPd", ld.URCBs[iCount].IngPd.ToString());
									URCB.SetAttribute("RptEna", (ld.URCBs[iCount].Enable).ToString().ToUpper());
									ControlBlock.AppendChild(URCB);
								}
								// GOCBs are copied unchanged from the model, since this form does
								// not edit them.
								for (int iCount = 0; iCount < ld.GOCBs.Count; iCount++)
								{
									GOCB = xmldoc.CreateElement("GOCB");
									GOCB.SetAttribute("GOCBRef", ld.GOCBs[iCount].GOCBRef);
									GOCB.SetAttribute("DatSet", ld.GOCBs[iCount].DataSet);
									GOCB.SetAttribute("ConfRef", ld.GOCBs[iCount].ConfigRev);
									GOCB.SetAttribute("GoID", ld.GOCBs[iCount].GOID);
									GOCB.SetAttribute("MAC", ld.GOCBs[iCount].MACAddress);
									GOCB.SetAttribute("PRIORITY", ld.GOCBs[iCount].VLANPriority);
									GOCB.SetAttribute("VLAN_ID", ld.GOCBs[iCount].VLANID);
									GOCB.SetAttribute("APPID", ld.GOCBs[iCount].AppID);
									ControlBlock.AppendChild(GOCB);
								}
								
								// LeafNames and Datasets were only detached by RemoveAll, so they
								// are re-attached ahead of the new ControlBlocks, giving that
								// child order.
								xmlNode.AppendChild(LeafNames);
								xmlNode.AppendChild(Datasets);
								xmlNode.AppendChild(ControlBlock);
								// The rebuilt inner XML is tidied: spaces before ">" and "/>" are
								// removed, and a newline goes between adjacent tags. Example: <A
								// x="1" ><B /></A> becomes <A x="1">\n<B/>\n</A>.
								string innerText = xmlNode.InnerXml;
								innerText = innerText.Replace(" >", ">");
								innerText = innerText.Replace(" />", "/>");
								innerText = innerText.Replace("><", ">\n<");
								sb.Append(innerText);
								sb.Append("\n</Domain>\n");

								// The file is deleted only now that its new content is built, so a
								// domain file that fails above is kept. StreamWriter(path) recreates it
								// and writes UTF-8 without a byte order mark.
								fileInf.Delete();
								sWriter = new StreamWriter(fileInf.FullName);
								sWriter.Write(sb);
								sWriter.Flush();
								sWriter.Close();

								// Only the first matching file is rewritten; the loop then moves
								// to the next device.
								break;
							}
						}
					}

				}
				
			}
			m_GlobalVars._ApplicationLog.AddNewLog("Configure report", "Report configured", AppLog.LogTypes.Info);

            MessageBox.Show(sRptUpdateSucc, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Setting DialogResult closes a dialog shown with ShowDialog.
            DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Writes the same control block data as btnOK_Click, but saves through XmlDocument.Save in
		/// place. It skips the pending Apply, the runtime check, and the hand-built Domain tag and
		/// formatting.
		/// </summary>
		private void btnOK_Click_Working(object sender, EventArgs e)
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			string sCurPath = GStaticVars.AppDataPath + "\\IEC61850";
			DirectoryInfo dirInfo = new DirectoryInfo(sCurPath);
			if (!dirInfo.Exists)
			{
				return;
			}
			FileInfo[] files = dirInfo.GetFiles("*.xml");
			LogicalDevice ld=null;
			XmlNode xmlNode = null;
			XmlNode ControlBlocks = null;
			XmlElement ControlBlock = null;
			XmlElement BRCB = null;
			XmlElement URCB=null;
			XmlNode Datasets = null;
			XmlNode LeafNames = null;
			XmlElement GOCB = null;

			foreach (object obj in m_ConfiguredLDs)
			{
				ld = obj as LogicalDevice;
				if (ld == null)
				{
					continue;
				}
				foreach (FileInfo fileInf in files)
				{
					if (fileInf.Name.Equals(ld.ServerName + "-" + ld.DomainName + "-Ref.xml"))
					{
						xmldoc.Load(fileInf.FullName);
						xmlNode = xmldoc.SelectSingleNode("/*[local-name()='Domain']");
						if (xmlNode != null)
						{
							Datasets = xmldoc.SelectSingleNode("/*[local-name()='Domain']" + "/*[local-name()='Datasets']");
							LeafNames = xmldoc.SelectSingleNode("/*[local-name()='Domain']" + "/*[local-name()='LeafNames']");
							ControlBlocks = xmlNode.SelectSingleNode("/*[local-name()='Domain']" + "  " + "/*[local-name()='ControlBlocks']");
							if (ControlBlocks == null)
							{
								return;
							}
							xmlNode.RemoveAll();

							ControlBlock = xmldoc.CreateElement("ControlBlocks");
							ControlBlock.SetAttribute("BRCBCount", ld.BRCBs.Count.ToString());
							ControlBlock.SetAttribute("URCBCount", ld.URCBs.Count.ToString());
							ControlBlock.SetAttribute("GOCBCount", ld.GOCBs.Count.ToString());
							ControlBlock.SetAttribute("SVCBCount", "0");


							for (int iCount = 0; iCount < ld.BRCBs.Count; iCount++)
							{
							    ld.BRCBs[iCount].OptFlds = ld.BRCBs[iCount].ModifiedOptFlds;
							    ld.BRCBs[iCount].TrigOpts = ld.BRCBs[iCount].ModifiedTrigOpts;
								BRCB = xmldoc.CreateElement("BRCB");
								BRCB.SetAttribute("RCBRef", ld.BRCBs[iCount].RcbRef);
								BRCB.SetAttribute("DatSet", ld.BRCBs[iCount].DataSetRef);
								BRCB.SetAttribute("RptID", ld.BRCBs[iCount].RptID);
								// The Modified strings are written directly as well as copied into
								// OptFlds and TrigOpts.
								BRCB.SetAttribute("OptFlds", ld.BRCBs[iCount].ModifiedOptFlds);
								BRCB.SetAttribute("TrgOp", ld.BRCBs[iCount].ModifiedTrigOpts);
								BRCB.SetAttribute("BufTm", ld.BRCBs[iCount].BuffTm.ToString());
								BRCB.SetAttribute("IntgPd", ld.BRCBs[iCount].IngPd.ToString());
								BRCB.SetAttribute("RptEna", (ld.BRCBs[iCount].Enable).ToString().ToUpper());
								ControlBlock.AppendChild(BRCB);
							}
							for (int iCount = 0; iCount < ld.URCBs.Count; iCount++)
							{
							    ld.URCBs[iCount].OptFlds = ld.URCBs[iCount].ModifiedOptFlds;
							    ld.URCBs[iCount].TrigOpts = ld.URCBs[iCount].ModifiedTrigOpts;
								URCB = xmldoc.CreateElement("URCB");
								URCB.SetAttribute("RCBRef", ld.URCBs[iCount].RcbRef);
								URCB.SetAttribute("DatSet", ld.URCBs[iCount].DataSetRef);
								URCB.SetAttribute("RptID", ld.URCBs[iCount].RptID);
								URCB.SetAttribute("OptFlds", ld.URCBs[iCount].ModifiedOptFlds);
								URCB.SetAttribute("TrgOp", ld.URCBs[iCount].ModifiedTrigOpts);
								URCB.SetAttribute("BufTm", ld.URCBs[iCount].BuffTm.ToString());
								URCB.SetAttribute("IntgPd", ld.URCBs[iCount].IngPd.ToString());
								URCB.SetAttribute("RptEna", (ld.URCBs[iCount].Enable).ToString().ToUpper());
								ControlBlock.AppendChild(URCB);
							}
							for (int iCount = 0; iCount < ld.GOCBs.Count; iCount++)
							{
								GOCB = xmldoc.CreateElement("GOCB");
								GOCB.SetAttribute("GOCBRef", ld.GOCBs[iCount].GOCBRef);
								GOCB.SetAttribute("DatSet", ld.GOCBs[iCount].DataSet);
								GOCB.SetAttribute("ConfRef", ld.GOCBs[iCount].ConfigRev);
								GOCB.SetAttribute("GoID", ld.GOCBs[iCount].GOID);
								GOCB.SetAttribute("MAC", ld.GOCBs[iCount].MACAddress);
								GOCB.SetAttribute("PRIORITY", ld.GOCBs[iCount].VLANPriority);
								GOCB.SetAttribute("VLAN_ID", ld.GOCBs[iCount].VLANID);
								GOCB.SetAttribute("APPID", ld.GOCBs[iCount].AppID);
								ControlBlock.AppendChild(GOCB);
							}
							xmlNode.AppendChild(LeafNames);
							xmlNode.AppendChild(Datasets);
							xmlNode.AppendChild(ControlBlock);
							fileInf.Delete();
							xmldoc.Save(fileInf.FullName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Packs a device's BRCB, URCB and GOCB data into interop structures and passes a
		/// DOM_Set_Struct to m_IEDCapabilityHlpr.SetDomainConfiguration. It returns after the first
		/// LogicalDevice in m_ConfiguredLDs.
		/// </summary>
		private void btnOK_Click_API(object sender, EventArgs e)
		{
			LogicalDevice ld = null;
            DOM_Set_Struct DomainSetStruct;

			RCBINFO_Struct[] brcbinfo, urcbinfo;
			RCBINFO_Struct rcbinfo = new RCBINFO_Struct();
			GOCBINFO_Struct[] GocbInfoArr;
			GOCBINFO_Struct gocbInfo = new GOCBINFO_Struct();
			
			IntPtr ipRCBInfoHdlrCnt = IntPtr.Zero;
			IntPtr ipGOCBInfoHdlrCnt = IntPtr.Zero;

			IntPtr[] arrIntGocbStrptr;
			IntPtr ipGocbInfoArrPtr = IntPtr.Zero;

			foreach (object obj in m_ConfiguredLDs)
			{
				ld = obj as LogicalDevice;
				if (ld == null)
				{
					continue;
				}
				
				arrIntGocbStrptr = new IntPtr[ld.BRCBs.Count];
				Marshal.AllocHGlobal(Marshal.SizeOf(rcbinfo) * ld.BRCBs.Count);
				brcbinfo = new RCBINFO_Struct[ld.BRCBs.Count];
				for (int iCount = 0; iCount < ld.BRCBs.Count; iCount++)
				{
					brcbinfo[iCount] = new RCBINFO_Struct();
					brcbinfo[iCount].Enable = (ld.BRCBs[iCount].Enable).ToString().ToUpper();
					brcbinfo[iCount].BuffTm = ld.BRCBs[iCount].BuffTm;
					brcbinfo[iCount].IngPd = ld.BRCBs[iCount].IngPd;
					brcbinfo[iCount].Buffered = ld.BRCBs[iCount].Buffered;
					brcbinfo[iCount].OptFlds = ld.BRCBs[iCount].ModifiedOptFlds;
					brcbinfo[iCount].TrigOpts = ld.BRCBs[iCount].ModifiedTrigOpts;
					brcbinfo[iCount].RCBRef = ld.BRCBs[iCount].RcbRef;
					brcbinfo[iCount].RptID = ld.BRCBs[iCount].RptID;
					brcbinfo[iCount].DataSet = ld.BRCBs[iCount].DataSetRef;
				}

				arrIntGocbStrptr = new IntPtr[ld.URCBs.Count];
				Marshal.AllocHGlobal(Marshal.SizeOf(rcbinfo) * ld.URCBs.Count);
				urcbinfo = new RCBINFO_Struct[ld.URCBs.Count];
				for (int iCount = 0; iCount < ld.URCBs.Count; iCount++)
				{
					urcbinfo[iCount] = new RCBINFO_Struct();
					urcbinfo[iCount].Enable = (ld.URCBs[iCount].Enable).ToString().ToUpper();
					urcbinfo[iCount].BuffTm = ld.URCBs[iCount].BuffTm;
					urcbinfo[iCount].IngPd = ld.URCBs[iCount].IngPd;
					urcbinfo[iCount].Buffered = ld.URCBs[iCount].Buffered;
					urcbinfo[iCount].OptFlds = ld.URCBs[iCount].ModifiedOptFlds;
					urcbinfo[iCount].TrigOpts = ld.URCBs[iCount].ModifiedTrigOpts;
					urcbinfo[iCount].RCBRef = ld.URCBs[iCount].RcbRef;
					urcbinfo[iCount].RptID = ld.URCBs[iCount].RptID;
					urcbinfo[iCount].DataSet = ld.URCBs[iCount].DataSetRef;
				}

				arrIntGocbStrptr = new IntPtr[ld.GOCBs.Count];
				ipGocbInfoArrPtr = Marshal.AllocHGlobal(Marshal.SizeOf(gocbInfo) * ld.GOCBs.Count);
				GocbInfoArr = new GOCBINFO_Struct[ld.NoOfGOCBs];

				for (int iCount = 0; iCount < ld.GOCBs.Count; iCount++)
				{
					GocbInfoArr[iCount] = new GOCBINFO_Struct();
					// AppID and VLANID are parsed as hexadecimal, with an empty string meaning 0;
					// for example, "1A" gives 26. ConfigRev and VLANPriority are parsed as decimal
					// and throw FormatException when empty or non-numeric.
					GocbInfoArr[iCount].app_id = ((ld.GOCBs[iCount].AppID == "") ? 0 : int.Parse(ld.GOCBs[iCount].AppID,System.Globalization.NumberStyles.HexNumber));
					GocbInfoArr[iCount].Config_Rev = int.Parse(ld.GOCBs[iCount].ConfigRev);
					GocbInfoArr[iCount].DataSet = ld.GOCBs[iCount].DataSet;
					GocbInfoArr[iCount].GOCBRef = ld.GOCBs[iCount].GOCBRef;
					GocbInfoArr[iCount].GOID = ld.GOCBs[iCount].GOID;
					GocbInfoArr[iCount].mac_id = ld.GOCBs[iCount].MACAddress;
					GocbInfoArr[iCount].vlan_id = ((ld.GOCBs[iCount].VLANID == "") ? 0 : int.Parse(ld.GOCBs[iCount].VLANID, System.Globalization.NumberStyles.HexNumber));
					GocbInfoArr[iCount].vlan_prior = int.Parse(ld.GOCBs[iCount].VLANPriority);
					// Each GOCB struct is copied into its own unmanaged block. That block's
					// pointer is written into ipGocbInfoArrPtr at a stride of the struct size, and
					// DomainSetStruct.GOCBs carries this buffer.
					ref IntPtr ipPtr = ref arrIntGocbStrptr[iCount];
				    ipPtr = Marshal.AllocHGlobal(Marshal.SizeOf(gocbInfo));
					Marshal.StructureToPtr(GocbInfoArr[iCount], arrIntGocbStrptr[iCount], false);
					Marshal.WriteIntPtr(ipGocbInfoArrPtr, iCount * Marshal.SizeOf(gocbInfo), arrIntGocbStrptr[iCount]);
				}
				
                DomainSetStruct = new DOM_Set_Struct();
				DomainSetStruct.SrvrName = ld.ServerName;
				DomainSetStruct.domName = ld.DomainName;
				DomainSetStruct.NoOfBRCBs = ld.NoOfBRCBs;
				DomainSetStruct.NoOfGOCBs = ld.NoOfGOCBs;
				DomainSetStruct.NoOfURCBs = ld.NoOfURCBs;
				DomainSetStruct.BRCBs = brcbinfo;
				DomainSetStruct.URCBs = urcbinfo;
				DomainSetStruct.GOCBs = ipGocbInfoArrPtr;
				m_GlobalVars.m_IEDCapabilityHlpr.SetDomainConfiguration(DomainSetStruct);
				return;
			}
		}

		/// <summary>
		/// Shared handler for every option, trigger and enable checkbox. On group and RCB nodes it
		/// marks the form dirty and enables Apply and OK, so OK applies before saving. On IED and
		/// device nodes it does nothing.
		/// </summary>
		private void Options_CheckedChanged(object sender, EventArgs e)
		{
			if (trvReport.SelectedNode != null)
			{
				if (trvReport.SelectedNode.Tag.ToString() == "IED")
				{
					return;
				}
				if (trvReport.SelectedNode.Tag is LogicalDevice)
				{
					return;
				}

				bNeedtoApply = true;
				btnApply.Enabled = true;
				btnOK.Enabled = true;
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Closes without writing files. Edits already applied stay in the in-memory RCB_INFO
			// objects but are not saved.
			DialogResult = DialogResult.Cancel;
		}
	}
}
