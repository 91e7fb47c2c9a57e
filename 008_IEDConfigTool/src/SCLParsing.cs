/*
 * Builds an in-memory IED model from an SCL XML file and checks SCL files against an XSD schema.
 * LoadIED parses the file into the static xmlDoc, then walks down from access points to logical
 * devices, LN0 and LN nodes, data sets, and GOOSE, report and sampled-value control blocks. Every
 * helper queries that same document with XPath, so they only give meaningful results after LoadIED
 * has loaded it, and all of them share one static state across calls. The static InValidDataSet
 * flag is reset by LoadIED and raised by LoadDataSet on an incomplete FCDA; it makes each level
 * return null, so the whole load yields null. Data type templates are expanded recursively into
 * DO, SDO, DA and BDA items that carry '$'-separated reference paths, while ValidateXMLSchema
 * works on its own, streaming a file through a validating reader and collecting errors with line
 * and position in Util.Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace IED_Config_Tool
{
	/// <summary>
	/// Every member is static, so the class holds one parse at a time: loading another file
	/// replaces xmlDoc for all later queries, and each ValidateXMLSchema call overwrites the
	/// validation fields.
	/// </summary>
	public class SCLParsing
	{
		/// <summary>
		/// Signature expected of the native export looked up in IPtoMAC: it receives the IP text
		/// and writes the MAC text into a buffer the caller allocates, using the C calling
		/// convention.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void delForGetMACFromIP(string strIPAddress, IntPtr ptrMACAddress);

		/// <summary>
		/// Replaced by a fresh document on each LoadIED call; every query helper reads it, so a new
		/// load changes what they all see.
		/// </summary>
		private static XmlDocument xmlDoc = new XmlDocument();

		/// <summary>
		/// Set only by LoadDataSet when an FCDA lacks a required attribute. GetDataSetsInLN,
		/// GetLN0InLDevice and GetLogicalDevices test it after each step and return null, and
		/// LoadIED clears it before starting.
		/// </summary>
		private static bool InValidDataSet = false;

		/// <summary>
		/// These kernel32 imports let IPtoMAC load the native library by file path and find its
		/// export by name at run time.
		/// </summary>
		[DllImport("kernel32", CharSet = CharSet.None, ExactSpelling = false, SetLastError = false)]
		public static extern IntPtr LoadLibrary(string lpLibFileName);

		[DllImport("kernel32", CharSet = CharSet.None, ExactSpelling = false, SetLastError = false)]
		public static extern bool FreeLibrary(IntPtr hLibModule);

		[DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = false)]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		/// <summary>
		/// Module handle of the native library; zero until IPtoMAC first loads it, then reused for
		/// later calls.
		/// </summary>
		private static IntPtr m_PDSDll = IntPtr.Zero;

		/// <summary>
		/// Resolved once, against the folder the application started from.
		/// </summary>
		private static string DLLPath = Application.StartupPath + "\\RGOOSE.dll";

		/// <summary>
		/// Export address and its delegate wrapper, both looked up again on every IPtoMAC call.
		/// </summary>
		private static IntPtr PntrGetMACFromIP = IntPtr.Zero;

		private static delForGetMACFromIP _IPtoMAC;

		/// <summary>
		/// Kept static so xValidator_ValidationEventHandler can read the reader's current line and
		/// position when an event fires.
		/// </summary>
		private static XmlValidatingReader xmlValidator = null;

		/// <summary>
		/// Rebuilt by LoadIEDSchemaFiles before each validation and attached to the validating
		/// reader.
		/// </summary>
		private static XmlSchemaCollection xmlSchemas;

		/// <summary>
		/// Schemas used for validation; LoadIEDSchemaFiles reads each entry into xmlSchemas in
		/// turn.
		/// </summary>
		private static string[] SchemaFiles = new string[1]
		{
			ProjectUtil.CommonDataFolder + "/SchemaFiles/SCL.xsd"
		};

		/// <summary>
		/// Location of the node being read at the last validation event, copied into each
		/// VerificationResult.
		/// </summary>
		private static int LineNumber = 0;

		private static int Position = 0;

		/// <summary>
		/// Loads the IED named OrginalIEDName from FilePath and returns it under NewIEDName; the
		/// original name is used in every XPath lookup, while the new name only fills IEDName.
		/// Returns null when the file does not exist, when it is not well-formed XML (after a
		/// message box), when any FCDA is incomplete, or when an exception escapes a helper (logged
		/// through EventUtill).
		/// </summary>
		public static IED LoadIED(string OrginalIEDName, string NewIEDName, string FilePath, string FileName)
		{
			try
			{
				// The flag is static and would otherwise keep the result of the previous load.
				InValidDataSet = false;
				if (!File.Exists(FilePath))
				{
					return null;
				}
				// The raw text is parsed from memory and also kept on the IED as IEDFileContents.
				StreamReader streamReader = new StreamReader(FilePath);
				string fileContents = streamReader.ReadToEnd();
				streamReader.Close();
				streamReader.Dispose();
				try
				{
					xmlDoc = new XmlDocument();
					// With no resolver, parsing fetches no external DTDs or entities.
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(fileContents);
				}
				catch
				{
					MessageBox.Show("Invalid file !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
				// local-name() matches elements whether or not they carry a namespace prefix; only
				// the first matching IED is read. If none matches, the IED is still built with
				// only the file fields and names set, and its access point list stays empty.
				XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + OrginalIEDName + "']");
				IED iED = new IED();
				iED.IEDName = NewIEDName;
				if (xmlNodeList != null && xmlNodeList.Count > 0)
				{
					if (xmlNodeList[0].Attributes["manufacturer"] != null)
					{
						iED.manufacturer = xmlNodeList[0].Attributes["manufacturer"].Value;
					}
					if (xmlNodeList[0].Attributes["type"] != null)
					{
						iED.type = xmlNodeList[0].Attributes["type"].Value;
					}
					if (xmlNodeList[0].Attributes["desc"] != null)
					{
						iED.desc = xmlNodeList[0].Attributes["desc"].Value;
					}
					if (xmlNodeList[0].Attributes["configVersion"] != null)
					{
						iED.configVersion = xmlNodeList[0].Attributes["configVersion"].Value;
					}
				}
				iED.IEDFileName = FileName;
				iED.IEDFileContents = fileContents;
				iED.IEDOrginalName = OrginalIEDName;
				iED.IEDFilePath = FilePath;
				// Takes the first Address found under any SubNetwork for a ConnectedAP of this
				// IED. Its children with type IP, IP-SUBNET and IP-GATEWAY fill the network
				// fields, and a repeated type overwrites the earlier value.
				XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + OrginalIEDName + "']/*[local-name()='Address']");
				if (xmlNodeList2 != null && xmlNodeList2.Count > 0)
				{
					foreach (XmlNode childNode in xmlNodeList2[0].ChildNodes)
					{
						if (childNode.Attributes["type"] != null)
						{
							if (childNode.Attributes["type"].Value == "IP")
							{
								try
								{
									iED.IPAddress = childNode.InnerText;
									continue;
								}
								catch
								{
									continue;
								}
							}
							if (childNode.Attributes["type"].Value == "IP-SUBNET")
							{
								try
								{
									iED.SubNetMask = childNode.InnerText;
									continue;
								}
								catch
								{
									continue;
								}
							}
							if (childNode.Attributes["type"].Value == "IP-GATEWAY")
							{
								try
								{
									iED.GateWay = childNode.InnerText;
								}
								catch
								{
								}
							}
						}
					}
				}
				// First pass: one AccessPoint object per element, in document order, holding just
				// its name and description.
				XmlNodeList xmlNodeList3 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + OrginalIEDName + "']/*[local-name()='AccessPoint']");
				string serverApName = string.Empty;
				bool hasServerAt = false;
				if (xmlNodeList3.Count > 0)
				{
					foreach (XmlNode item in xmlNodeList3)
					{
						AccessPoint accessPoint = new AccessPoint();
						if (item.Attributes["name"] != null)
						{
							// iED.AccessPoint is overwritten each time, so it ends up holding the
							// name of the last named access point.
							iED.AccessPoint = item.Attributes["name"].Value;
							accessPoint.name = iED.AccessPoint;
						}
						if (item.Attributes["desc"] != null)
						{
							accessPoint.desc = item.Attributes["desc"].Value;
						}
						iED.AccessPoints.Add(accessPoint);
					}
				}
				// Second pass fills each access point's logical devices; it needs the names
				// collected above to select each AccessPoint element again.
				for (int i = 0; i < iED.AccessPoints.Count; i++)
				{
					AccessPoint accessPoint = iED.AccessPoints[i];
					// Reset per access point so a ServerAt found on an earlier one does not carry
					// over; serverApName is read only when this flag is true.
					hasServerAt = false;
					XmlNodeList xmlNodeList4 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + OrginalIEDName + "']/*[local-name()='AccessPoint'][@name='" + accessPoint.name + "']");
					if (xmlNodeList4.Count <= 0)
					{
						continue;
					}
					foreach (XmlNode childNode2 in xmlNodeList4[0].ChildNodes)
					{
						// A ServerAt child means this access point uses the server of another
						// access point (apName). LDevices are then read from that one, while the
						// original name is still passed on for the Communication lookups of GOOSE
						// and SMV.
						if (childNode2.Name == "ServerAt" && childNode2.Attributes["apName"].Value != null)
						{
							// Only the first ServerAt child of the access point is used.
							serverApName = childNode2.Attributes["apName"].Value;
							hasServerAt = true;
							break;
						}
					}
					if (!hasServerAt)
					{
						// Without ServerAt, the access point's own name serves both for the Server
						// lookup and for matching ConnectedAP entries.
						iED.AccessPoints[i].LogicalDevices = GetLogicalDevices(OrginalIEDName, accessPoint.name, accessPoint.name);
					}
					else
					{
						iED.AccessPoints[i].LogicalDevices = GetLogicalDevices(OrginalIEDName, serverApName, accessPoint.name);
					}
				}
				// When no data set was flagged, every GetLogicalDevices call returned a list, so
				// the flattening below never meets null. The IED's LogicalDevices then holds all
				// devices in access point order.
				if (!InValidDataSet)
				{
					foreach (AccessPoint ap in iED.AccessPoints)
					{
						iED.LogicalDevices.AddRange(ap.LogicalDevices);
					}
					return iED;
				}
				return null;
			}
			catch (Exception ex)
			{
				// Any exception from the helpers ends here, such as one raised when a required
				// template attribute is missing.
				EventUtill.AddMessage("LoadIED : " + ex.Message, OutPut.Type.Error);
				return null;
			}
		}

		/// <summary>
		/// Returns the LDevices under the Server of AccPointName; originalApName is only handed on
		/// to the GOOSE and SMV lookups in the Communication section. Returns null as soon as the
		/// invalid-data-set flag is set, dropping the devices already built, and an empty list when
		/// there are no LDevice elements.
		/// </summary>
		private static List<LDevice> GetLogicalDevices(string IEDName, string AccPointName, string originalApName)
		{
			List<LDevice> list = new List<LDevice>();
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					LDevice lDevice = new LDevice();
					if (item.Attributes["inst"] != null)
					{
						lDevice.inst = item.Attributes["inst"].Value;
					}
					if (item.Attributes["desc"] != null)
					{
						lDevice.desc = item.Attributes["desc"].Value;
					}
					// LN0 is read first because its data sets are where an incomplete FCDA raises
					// the flag; the check right after stops before any LN of this device is read.
					lDevice.LN0s = GetLN0InLDevice(IEDName, lDevice.inst, AccPointName, originalApName);
					if (InValidDataSet)
					{
						return null;
					}
					lDevice.LNs = GetLogicalNodesInLDevice(IEDName, lDevice.inst, AccPointName);
					if (InValidDataSet)
					{
						return null;
					}
					list.Add(lDevice);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Returns a list with at most one LN0, built from the first LN0 element of the device, or
		/// an empty list when there is none. Data sets are read before the control blocks because
		/// GOOSE, SMV and report blocks link to a data set by comparing names against lN.DataSets.
		/// </summary>
		private static List<LN0> GetLN0InLDevice(string IEDName, string Ldevice, string AccPointName, string originalApName)
		{
			List<LN0> list = new List<LN0>();
			LN0 lN = new LN0();
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + Ldevice + "']/*[local-name()='LN0']");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				if (xmlNodeList[0].Attributes["lnClass"] != null)
				{
					lN.lnClass = xmlNodeList[0].Attributes["lnClass"].Value;
				}
				if (xmlNodeList[0].Attributes["lnType"] != null)
				{
					lN.lnType = xmlNodeList[0].Attributes["lnType"].Value;
				}
				if (xmlNodeList[0].Attributes["inst"] != null)
				{
					lN.inst = xmlNodeList[0].Attributes["inst"].Value;
				}
				if (xmlNodeList[0].Attributes["desc"] != null)
				{
					lN.desc = xmlNodeList[0].Attributes["desc"].Value;
				}
				// LN0 carries no prefix, so an empty one is passed when building its DO reference
				// paths.
				lN.LNType = GetLogicalNodeType(lN.lnType, lN.lnClass, "", lN.inst, Ldevice);
				// The "LN0" argument selects the LN0 branch of the data set query, which ignores
				// class, inst and prefix.
				lN.DataSets = GetDataSetsInLN(IEDName, Ldevice, "LN0", lN.lnClass, lN.inst, "", AccPointName);
				if (InValidDataSet)
				{
					return null;
				}
				// Both access point names are passed so the Communication section is matched by
				// this access point's name while the Server is read from AccPointName.
				lN.GooseControlBlock = GetGSEControlBlockInLN0(lN, IEDName, Ldevice, AccPointName, originalApName);
				lN.Reports = GetReportControlBlockInLN(lN.DataSets, IEDName, Ldevice, "LN0", lN.lnClass, lN.inst, "");
				try
				{
					// Any exception while reading sampled-value blocks is swallowed, so the LN0 is
					// still added with whatever SampledValueControl holds by default.
					lN.SampledValueControl = GetSMVControlBlocksInLN0(lN, IEDName, Ldevice, AccPointName, originalApName);
				}
				catch
				{
				}
				list.Add(lN);
				return list;
			}
			return list;
		}

		/// <summary>
		/// Returns one LN per LN element of the device, in document order, or an empty list when
		/// there are none. Each LN gets its type template and its report control blocks, and the
		/// prefix, when present, becomes part of every path built for it.
		/// </summary>
		private static List<LN> GetLogicalNodesInLDevice(string IEDName, string Ldevice, string AccPointName)
		{
			List<LN> list = new List<LN>();
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + Ldevice + "']/*[local-name()='LN']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					LN lN = new LN();
					if (item.Attributes["lnClass"] != null)
					{
						lN.lnClass = item.Attributes["lnClass"].Value;
					}
					if (item.Attributes["lnType"] != null)
					{
						lN.lnType = item.Attributes["lnType"].Value;
					}
					if (item.Attributes["inst"] != null)
					{
						lN.inst = item.Attributes["inst"].Value;
					}
					if (item.Attributes["desc"] != null)
					{
						lN.desc = item.Attributes["desc"].Value;
					}
					if (item.Attributes["prefix"] != null)
					{
						lN.prefix = item.Attributes["prefix"].Value;
					}
					lN.LNType = GetLogicalNodeType(lN.lnType, lN.lnClass, lN.prefix, lN.inst, Ldevice);
					lN.Reports = GetReportControlBlockInLN(lN.DataSets, IEDName, Ldevice, "LN", lN.lnClass, lN.inst, lN.prefix);
					list.Add(lN);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Builds the type of a logical node from DataTypeTemplates. For each DO of the LNodeType
		/// with id lnType, it expands the DOType's DA and SDO children with FetchAllFC true, so
		/// every functional constraint is kept and inserted into the path; DOs whose type yields no
		/// items are left out. Example: Ldevice "LD0", lnClass "LLN0", empty prefix and inst, and
		/// DO "Mod" give the base path "LD0/LLN0$Mod", and a DA stVal with fc ST becomes
		/// "LD0/LLN0$ST$Mod$stVal". A DO without a type or name attribute throws, which ends the
		/// load in LoadIED.
		/// </summary>
		private static LNodeType GetLogicalNodeType(string lnType, string lnClass, string prefix, string inst, string Ldevice)
		{
			LNodeType lNodeType = new LNodeType();
			lNodeType.id = lnType;
			lNodeType.lnClass = lnClass;
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@id='" + lnType + "']/*[local-name()='DO']");
			if (xmlNodeList != null)
			{
				DOType dOType;
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					dOType = new DOType();
					dOType.id = xmlNodeList[i].Attributes["type"].Value;
					// The pattern selects every child element, but Name is the qualified name, so
					// only unprefixed DA and SDO elements are expanded and anything else is
					// ignored.
					foreach (XmlNode item in xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@id='" + xmlNodeList[i].Attributes["type"].Value + "']/*[local-name()]"))
					{
						if (item.Name == "DA")
						{
							AddDAItems(item, dOType, Ldevice, Ldevice + "/" + prefix + lnClass + inst + "$" + xmlNodeList[i].Attributes["name"].Value, "", FetchAllFC: true);
						}
						else if (item.Name == "SDO")
						{
							AddSDOItems(item, dOType, Ldevice, "", Ldevice + "/" + prefix + lnClass + inst + "$" + xmlNodeList[i].Attributes["name"].Value, FetchAllFC: true);
						}
					}
					if (dOType.DAItems.Count > 0)
					{
						lNodeType.DOItems.Add(new DO(xmlNodeList[i].Attributes["name"].Value, xmlNodeList[i].Attributes["type"].Value, dOType, Ldevice + "/" + prefix + lnClass + inst + "$" + xmlNodeList[i].Attributes["name"].Value));
					}
				}
				return lNodeType;
			}
			return lNodeType;
		}

		/// <summary>
		/// Lists the data sets of one node. The LN0 branch reads the LN0 of the device; for an LN,
		/// an empty prefix leaves the prefix out of the match and a non-empty one adds it. Each
		/// data set has its FCDAs loaded before it is added. If LoadDataSet raised the flag, the
		/// next iteration returns null; for the last data set the list comes back and the caller's
		/// own check discards it.
		/// </summary>
		private static List<DataSet> GetDataSetsInLN(string IEDName, string LDevice, string LN, string lnClass, string lninst, string prefix, string AccPointName)
		{
			List<DataSet> list = new List<DataSet>();
			XmlNodeList xmlNodeList = ((!(LN == "LN0")) ? ((!(prefix != "")) ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN'][@lnClass='" + lnClass + "' and @inst='" + lninst + "']/*[local-name()='DataSet']") : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN'][@lnClass='" + lnClass + "' and @inst='" + lninst + "' and @prefix='" + prefix + "']/*[local-name()='DataSet']")) : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN0']/*[local-name()='DataSet']"));
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					// Stops at the first data set after one was flagged, discarding the list built
					// so far.
					if (InValidDataSet)
					{
						return null;
					}
					DataSet dataSet = new DataSet();
					// The data set's own device name later starts every FCDA path, whatever ldInst
					// the FCDA names.
					dataSet.DataSetLDeviceName = LDevice;
					if (item.Attributes["name"] != null)
					{
						dataSet.DataSetName = item.Attributes["name"].Value.ToString();
						dataSet.OrginalName = item.Attributes["name"].Value.ToString();
					}
					if (item.Attributes["desc"] != null)
					{
						dataSet.Description = item.Attributes["desc"].Value.ToString();
					}
					dataSet.lnClass = lnClass;
					dataSet.lninst = lninst;
					dataSet.prefix = prefix;
					LoadDataSet(dataSet, IEDName, LDevice, LN, lnClass, lninst, prefix, AccPointName);
					list.Add(dataSet);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Fills ds.Items with the FCDAs of one data set. Each FCDA must have ldInst, lnClass, fc
		/// and, unless lnClass is LLN0, lnInst; the first missing one raises InValidDataSet, logs,
		/// shows a message and ends the loop. A complete FCDA is resolved to the LN or LN0 it names
		/// in the same IED and access point, then to its DOs in the templates. Their DA and SDO
		/// children are expanded keeping only the FCDA's fc, and an FCDA is added only when at
		/// least one such child was found.
		/// </summary>
		private static void LoadDataSet(DataSet ds, string IEDName, string LDevice, string LN, string lnClass, string lninst, string prefix, string AccPointName)
		{
			DOType dOType = new DOType();
			// For an LN, the match always includes class, inst and prefix of the node holding the
			// data set; for LN0 it only needs the data set name.
			XmlNodeList xmlNodeList = ((!(LN == "LN0")) ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='" + LN + "'][@lnClass='" + lnClass + "' and @inst='" + lninst + "' and @prefix='" + prefix + "']/*[local-name()='DataSet'][@name='" + ds.DataSetName + "']/*[local-name()='FCDA']") : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='" + LN + "']/*[local-name()='DataSet'][@name='" + ds.DataSetName + "']/*[local-name()='FCDA']"));
			if (xmlNodeList == null)
			{
				return;
			}
			// Tracks, per FCDA, whether any DA or SDO child was found; it is reset at the start of
			// each FCDA.
			bool itemMatched = false;
			foreach (XmlNode item in xmlNodeList)
			{
				itemMatched = false;
				FCDA fCDA = new FCDA();
				// The checks run in this order, so the message names the first missing attribute;
				// break leaves the remaining FCDAs of this data set unread.
				if (item.Attributes["ldInst"] == null)
				{
					InValidDataSet = true;
					EventUtill.AddMessage("ldInst element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", OutPut.Type.Error);
					MessageBox.Show("ldInst element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
				}
				if (item.Attributes["lnClass"] == null)
				{
					EventUtill.AddMessage("lnClass element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", OutPut.Type.Error);
					MessageBox.Show("lnClass element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					InValidDataSet = true;
					break;
				}
				// LLN0 references may omit lnInst; it is then never read, and fCDA.lnInst keeps
				// its default.
				if (item.Attributes["lnClass"].Value != "LLN0" && item.Attributes["lnInst"] == null)
				{
					EventUtill.AddMessage("lnInst element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", OutPut.Type.Error);
					MessageBox.Show("lnInst element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					InValidDataSet = true;
					break;
				}
				if (item.Attributes["fc"] == null)
				{
					EventUtill.AddMessage("fc element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", OutPut.Type.Error);
					MessageBox.Show("fc element missing for fcda element of dataset '" + ds.DataSetName + "'.Loading of file failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					InValidDataSet = true;
					break;
				}
				fCDA.ldInst = item.Attributes["ldInst"].Value;
				if (item.Attributes["lnClass"].Value != "LLN0")
				{
					fCDA.lnInst = item.Attributes["lnInst"].Value;
				}
				fCDA.lnClass = item.Attributes["lnClass"].Value;
				fCDA.fc = item.Attributes["fc"].Value;
				if (item.Attributes["prefix"] != null)
				{
					fCDA.prefix = item.Attributes["prefix"].Value;
				}
				// A fresh DOType per FCDA, so items from the previous FCDA are not reused.
				dOType = new DOType();
				bool daNameGiven = false;
				XmlNodeList xmlNodeList2 = null;
				// There are four query shapes. With no prefix attribute, or an empty one, the
				// query matches an LN by lnClass and inst, or the LN0 by lnClass when the class is
				// LLN0; a non-empty prefix is added to the LN match. Example: ldInst "PROT",
				// lnClass "PTOC", lnInst "1" and no prefix select LN[@lnClass='PTOC' and
				// @inst='1'] in LDevice PROT. The search uses the FCDA's ldInst, not the device
				// that holds the data set.
				xmlNodeList2 = ((item.Attributes["prefix"] == null) ? ((item.Attributes["lnClass"].Value != "LLN0") ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + item.Attributes["ldInst"].Value + "']/*[local-name()='LN'][@lnClass='" + fCDA.lnClass + "' and @inst='" + fCDA.lnInst + "']") : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + item.Attributes["ldInst"].Value + "']/*[local-name()='LN0'][@lnClass='" + fCDA.lnClass + "']")) : ((fCDA.prefix != "") ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + item.Attributes["ldInst"].Value + "']/*[local-name()='LN'][@lnClass='" + fCDA.lnClass + "' and @inst='" + fCDA.lnInst + "' and @prefix='" + fCDA.prefix + "']") : ((item.Attributes["lnClass"].Value != "LLN0") ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + item.Attributes["ldInst"].Value + "']/*[local-name()='LN'][@lnClass='" + fCDA.lnClass + "' and @inst='" + fCDA.lnInst + "']") : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + item.Attributes["ldInst"].Value + "']/*[local-name()='LN0'][@lnClass='" + fCDA.lnClass + "']"))));
				// A reference to a node that is not in the file is skipped without raising the
				// flag.
				if (xmlNodeList2 == null || xmlNodeList2.Count <= 0)
				{
					continue;
				}
				XmlNodeList xmlNodeList3 = null;
				// doName alone selects that DO and keeps all its children of the FCDA's fc; doName
				// with daName selects the DO and only its child named daName; neither selects
				// every DO of the node type. daName without doName leaves the list null, and the
				// FCDA is skipped below.
				if (item.Attributes["doName"] != null && item.Attributes["daName"] == null)
				{
					// The node type comes from the first node found; a node without lnType throws,
					// which ends the load in LoadIED.
					xmlNodeList3 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@id='" + xmlNodeList2[0].Attributes["lnType"].Value + "']/*[local-name()='DO'][@name='" + item.Attributes["doName"].Value + "']");
					fCDA.doname = item.Attributes["doName"].Value;
				}
				else if (item.Attributes["doName"] != null && item.Attributes["daName"] != null)
				{
					xmlNodeList3 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@id='" + xmlNodeList2[0].Attributes["lnType"].Value + "']/*[local-name()='DO'][@name='" + item.Attributes["doName"].Value + "']");
					daNameGiven = true;
					fCDA.doname = item.Attributes["doName"].Value;
					fCDA.daname = item.Attributes["daName"].Value;
				}
				else if (item.Attributes["doName"] == null && item.Attributes["daName"] == null)
				{
					xmlNodeList3 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@id='" + xmlNodeList2[0].Attributes["lnType"].Value + "']/*[local-name()='DO']");
				}
				if (xmlNodeList3 == null)
				{
					continue;
				}
				for (int i = 0; i < xmlNodeList3.Count; i++)
				{
					dOType = new DOType();
					dOType.id = xmlNodeList3[i].Attributes["type"].Value;
					XmlNodeList xmlNodeList4 = null;
					// Without daName all children of the DOType are read; with it only the child
					// of that name, e.g. daName "stVal" under DO "Pos" keeps just stVal.
					if (!daNameGiven)
					{
						xmlNodeList4 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@id='" + xmlNodeList3[i].Attributes["type"].Value + "']/*[local-name()]");
					}
					else
					{
						if (xmlNodeList3[0].Attributes["name"] == null)
						{
							continue;
						}
						xmlNodeList4 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@id='" + xmlNodeList3[i].Attributes["type"].Value + "']/*[local-name()][@name ='" + item.Attributes["daName"].Value + "']");
					}
					foreach (XmlNode doTypeChild in xmlNodeList4)
					{
						if (doTypeChild.Name == "DA")
						{
							// itemMatched records that a DA child exists; whether AddDAItems keeps
							// it for this fc does not change the flag.
							itemMatched = true;
							// Path example: data set device "LD0", empty prefix, lnClass "PTOC",
							// lnInst "1", fc "ST" and DO "Op" give "LD0/PTOC1$ST$Op", and
							// AddDAItems appends the DA name, e.g. "LD0/PTOC1$ST$Op$general". With
							// FetchAllFC false, a DA is kept only when its fc equals the FCDA's
							// fc.
							AddDAItems(doTypeChild, dOType, ds.DataSetLDeviceName, ds.DataSetLDeviceName + "/" + fCDA.prefix + fCDA.lnClass + fCDA.lnInst + "$" + item.Attributes["fc"].Value + "$" + xmlNodeList3[i].Attributes["name"].Value, item.Attributes["fc"].Value, FetchAllFC: false);
						}
						else if (doTypeChild.Name == "SDO")
						{
							itemMatched = true;
							// SDOs carry the FCDA's fc down, so nested DAs are filtered by the
							// same value.
							AddSDOItems(doTypeChild, dOType, ds.DataSetLDeviceName, fCDA.fc, ds.DataSetLDeviceName + "/" + fCDA.prefix + fCDA.lnClass + fCDA.lnInst + "$" + item.Attributes["fc"].Value + "$" + xmlNodeList3[i].Attributes["name"].Value, FetchAllFC: false);
						}
					}
					// A DO enters the FCDA only when its type produced items; its path ends at the
					// DO name.
					if (dOType.DAItems.Count > 0)
					{
						fCDA.DORef.Add(new DO(xmlNodeList3[i].Attributes["name"].Value, xmlNodeList3[i].Attributes["type"].Value, dOType, ds.DataSetLDeviceName + "/" + fCDA.prefix + fCDA.lnClass + fCDA.lnInst + "$" + fCDA.fc + "$" + xmlNodeList3[i].Attributes["name"].Value));
					}
				}
				if (itemMatched)
				{
					ds.Items.Add(fCDA);
				}
			}
		}

		/// <summary>
		/// Adds an SDO to doType.DAItems, which holds both DA and SDO entries, and expands the
		/// SDO's own DOType recursively into its nested doType. Each level appends "$" plus its
		/// name, so base "LD0/MMXU1$MX$PhV" with SDO "phsA" and DA "cVal" ends as
		/// "LD0/MMXU1$MX$PhV$phsA$cVal". A missing name attribute throws, and the duplicate check
		/// depends on how SDO defines equality.
		/// </summary>
		private static void AddSDOItems(XmlNode danode, DOType doType, string DSDevice, string FC, string Path, bool FetchAllFC)
		{
			SDO sDO = new SDO();
			sDO.name = danode.Attributes["name"].Value;
			if (danode.Attributes["type"] != null)
			{
				sDO.type = danode.Attributes["type"].Value;
			}
			sDO.Path = Path + "$" + sDO.name;
			sDO.doType = new DOType();
			if (!doType.DAItems.Contains(sDO))
			{
				doType.DAItems.Add(sDO);
			}
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@id='" + sDO.type + "']/*[local-name()]");
			foreach (XmlNode item in xmlNodeList)
			{
				if (item.Name == "DA")
				{
					// Children are attached to the doType of the last entry in DAItems, which is
					// this SDO when the Add above ran.
					AddDAItems(item, ((SDO)doType.DAItems[doType.DAItems.Count - 1]).doType, DSDevice, sDO.Path, FC, FetchAllFC);
				}
				else if (item.Name == "SDO")
				{
					AddSDOItems(item, ((SDO)doType.DAItems[doType.DAItems.Count - 1]).doType, DSDevice, FC, sDO.Path, FetchAllFC);
				}
			}
		}

		/// <summary>
		/// Creates one DA from a template DA element, expands it when it is a Struct, and adds it
		/// to doType unless an equal item is already there. bType and name are required, and a
		/// missing one throws. With FetchAllFC false the DA is kept only when its fc equals FC, and
		/// a DA without fc then throws on the comparison; with FetchAllFC true every DA is kept.
		/// </summary>
		private static void AddDAItems(XmlNode danode, DOType doType, string DSDevice, string Path, string FC, bool FetchAllFC)
		{
			DA dA = new DA();
			dA.DataSetDeviceName = DSDevice;
			dA.bType = danode.Attributes["bType"].Value;
			if (danode.Attributes["fc"] != null)
			{
				dA.fc = danode.Attributes["fc"].Value;
			}
			dA.name = danode.Attributes["name"].Value;
			if (danode.Attributes["type"] != null)
			{
				dA.type = danode.Attributes["type"].Value;
			}
			// There are two path forms. With a fixed fc, the base already contains it and only the
			// name is appended; otherwise the DA's own fc is inserted at the first '$'. Example:
			// "LD0/LLN0$Mod" with fc "ST" and name "stVal" becomes "LD0/LLN0$ST$Mod$stVal". A base
			// with no '$' makes IndexOf return -1 and Insert throw; every base built in this class
			// contains one.
			if (!FetchAllFC)
			{
				dA.Path = Path + "$" + dA.name;
			}
			else
			{
				dA.Path = Path.Insert(Path.IndexOf('$'), "$" + dA.fc) + "$" + dA.name;
			}
			// A Struct DA gets a DAType with the same path, and its members are expanded from the
			// DAType template named by the type attribute.
			if (danode.Attributes["bType"] != null && danode.Attributes["bType"].Value == "Struct")
			{
				dA.daType = new DAType();
				dA.daType.Path = dA.Path;
				AddBDAitems(danode.Attributes["type"].Value, dA.daType);
			}
			if (!FetchAllFC)
			{
				if (danode.Attributes["fc"].Value == FC && !doType.DAItems.Contains(dA))
				{
					doType.DAItems.Add(dA);
				}
			}
			else if (!doType.DAItems.Contains(dA))
			{
				doType.DAItems.Add(dA);
			}
		}

		/// <summary>
		/// Fills datype with the BDA members of the DAType template ID; each path is the parent
		/// path plus "$" and the member name, e.g. "LD0/MMXU1$MX$TotW$mag" with member "f" gives
		/// "LD0/MMXU1$MX$TotW$mag$f". A Struct member recurses into a nested DAType. Any exception
		/// stops the expansion and leaves the items added so far; datype.id is set only when the
		/// template has at least one BDA.
		/// </summary>
		private static void AddBDAitems(string ID, DAType datype)
		{
			try
			{
				BDA bDA = new BDA();
				XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DAType'][@id='" + ID + "']/*[local-name()='BDA']");
				foreach (XmlNode item in xmlNodeList)
				{
					datype.id = ID;
					bDA = new BDA();
					bDA.bType = item.Attributes["bType"].Value;
					bDA.name = item.Attributes["name"].Value;
					bDA.Path = datype.Path + "$" + item.Attributes["name"].Value;
					if (item.Attributes["type"] != null)
					{
						bDA.type = item.Attributes["type"].Value;
					}
					datype.BDAItems.Add(bDA);
					bDA.bType = item.Attributes["bType"].Value;
					if (item.Attributes["bType"].Value == "Struct")
					{
						datype.BDAItems[datype.BDAItems.Count - 1].daType = new DAType();
						datype.BDAItems[datype.BDAItems.Count - 1].daType.Path = datype.Path + "$" + item.Attributes["name"].Value;
						AddBDAitems(item.Attributes["type"].Value, datype.BDAItems[datype.BDAItems.Count - 1].daType);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads every GSEControl of the device's LN0: its attributes, an R-GOOSE marker, the
		/// communication parameters from the matching GSE entry of the ConnectedAP, and a link to
		/// the LN0 data set with the same name. Last, a matching line in macmap.cfg, when that file
		/// exists, overrides the MAC, remote MAC and destination IP. Returns an empty list when the
		/// LN0 has no GSEControl.
		/// </summary>
		private static List<GSEControl> GetGSEControlBlockInLN0(LN0 ln0, string IEDName, string LDevice, string AccPointName, string originalApName)
		{
			List<GSEControl> list = new List<GSEControl>();
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN0']/*[local-name()='GSEControl']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					GSEControl gseControl = new GSEControl();
					if (item.Attributes["datSet"] != null)
					{
						gseControl.DataSetName = item.Attributes["datSet"].Value.ToString();
					}
					if (item.Attributes["name"] != null)
					{
						gseControl.CBOrginalName = item.Attributes["name"].Value.ToString();
						gseControl.name = item.Attributes["name"].Value.ToString();
					}
					gseControl.CBLDeviceName = LDevice;
					if (item.Attributes["desc"] != null)
					{
						gseControl.desc = item.Attributes["desc"].Value.ToString();
					}
					// Only the first child is examined: it must have mustUnderstand="true" and the
					// text R-GOOSE. A first child without mustUnderstand throws, which is not
					// caught here and ends the load in LoadIED.
					if (!string.IsNullOrEmpty(item.InnerXml) && item.InnerXml.Contains("Protocol"))
					{
						XmlNode xmlNode = item.ChildNodes[0];
						if (xmlNode.Attributes["mustUnderstand"].Value == "true" && xmlNode.InnerText == "R-GOOSE")
						{
							gseControl.isRGOOSE = true;
						}
					}
					if (item.Attributes["appID"] != null)
					{
						gseControl.ID = item.Attributes["appID"].Value.ToString();
					}
					if (item.Attributes["confRev"] != null)
					{
						gseControl.confRev = item.Attributes["confRev"].Value.ToString();
					}
					// The GSE entry is matched by IED name, originalApName, ldInst and the block's
					// name, and only the first match is read. A GSEControl without a name
					// attribute throws here.
					XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + IEDName + "' and @apName='" + originalApName + "']/*[local-name()='GSE'][@ldInst='" + LDevice + "' and @cbName='" + item.Attributes["name"].Value.ToString() + "']");
					if (xmlNodeList2 != null && xmlNodeList2.Count > 0)
					{
						// After an Address child is handled, the loop moves to the next child.
						// MaxTime and MinTime are parsed as integers, and a value that does not
						// parse leaves the field unchanged.
						foreach (XmlNode childNode in xmlNodeList2[0].ChildNodes)
						{
							if (childNode.Name == "Address")
							{
								{
									foreach (XmlNode childNode2 in childNode.ChildNodes)
									{
										if (childNode2.Attributes["type"] != null)
										{
											if (childNode2.Attributes["type"].Value == "MAC-Address")
											{
												gseControl.MACAddress = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "APPID")
											{
												gseControl.APPIDComm = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "VLAN-ID")
											{
												gseControl.VLANID = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "VLAN-PRIORITY")
											{
												gseControl.VLANPRIORITY = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "IP")
											{
												try
												{
													// An IP given for a GOOSE is turned into a MAC by the
													// native function. An empty string is stored if that
													// fails.
													gseControl.RemoteMacAddress = IPtoMAC(childNode2.InnerText);
												}
												catch
												{
												}
											}
										}
									}
									continue;
								}
							}
							if (childNode.Name == "MaxTime")
							{
								try
								{
									gseControl.MaxTime = int.Parse(childNode.InnerText);
									continue;
								}
								catch
								{
									continue;
								}
							}
							if (childNode.Name == "MinTime")
							{
								try
								{
									gseControl.MinTime = int.Parse(childNode.InnerText);
								}
								catch
								{
								}
							}
						}
					}
					// Links the first LN0 data set with the same name; with no match, DataSetRef
					// keeps its default.
					for (int i = 0; i < ln0.DataSets.Count; i++)
					{
						if (ln0.DataSets[i].DataSetName == gseControl.DataSetName)
						{
							gseControl.DataSetRef = ln0.DataSets[i];
							break;
						}
					}
					// The file sits at a fixed location under the user's documents folder and is
					// read once per GSEControl.
					string macMapPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation/macmap.cfg";
					if (File.Exists(macMapPath))
					{
						try
						{
							using (StreamReader streamReader = new StreamReader(macMapPath))
							{
								// Each non-empty line is split on '|', and the code reads indexes
								// 1 to 9: MAC, remote MAC, destination IP, IED, LD, control block
								// and data set names sit at 1, 2, 4, 5, 6, 7 and 8. Lines with
								// five fields or fewer are skipped, and any read error is
								// swallowed by the catch below.
								while (true)
								{
									string line = streamReader.ReadLine();
									if (line == null)
									{
										break;
									}
									if (!string.IsNullOrEmpty(line))
									{
										string[] fields = line.Split('|');
										if (fields.Length <= 5)
										{
											continue;
										}
										string macAddress = fields[1];
										string remoteMacAddress = fields[2];
										_ = fields[3];
										string destIP = fields[4];
										string iedName = fields[5];
										string ldName = fields[6];
										string name = fields[7];
										string dataSetName = fields[8];
										_ = fields[9];
										// A line matches when the data set, IED and LD names are
										// equal and its block field contains the control block's
										// name. This is a substring test, so a field "GCB10" also
										// matches a block named "GCB1". The first matching line
										// wins.
										if (!(gseControl.DataSetName == dataSetName) || !(IEDName == iedName) || !(LDevice == ldName) || !name.Contains(gseControl.CBOrginalName))
										{
											continue;
										}
										gseControl.MACAddress = macAddress;
										gseControl.RemoteMacAddress = remoteMacAddress;
										gseControl.destIP = destIP;
										break;
									}
								}
								streamReader.Close();
							}
						}
						catch
						{
						}
					}
					list.Add(gseControl);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Converts an IP address to a MAC string through the native export multicast_IP_to_MAC.
		/// The library is loaded on first use and kept; the export is looked up and wrapped on each
		/// call. Returns an empty string when the export cannot be found or any step throws.
		/// </summary>
		internal static string IPtoMAC(string strDestinationIP)
		{
			string result = string.Empty;
			try
			{
				// The native function writes into a 25-byte unmanaged buffer.
				byte[] macBytes = new byte[25];
				IntPtr macBuffer = Marshal.AllocHGlobal(macBytes.Length);
				Marshal.Copy(macBuffer, macBytes, 0, 25);
				if (m_PDSDll == IntPtr.Zero)
				{
					m_PDSDll = LoadLibrary(DLLPath);
				}
				PntrGetMACFromIP = GetProcAddress(m_PDSDll, "multicast_IP_to_MAC");
				if (PntrGetMACFromIP == IntPtr.Zero)
				{
					return result;
				}
				_IPtoMAC = (delForGetMACFromIP)Marshal.GetDelegateForFunctionPointer(PntrGetMACFromIP, typeof(delForGetMACFromIP));
				_IPtoMAC(strDestinationIP, macBuffer);
				// The text is read up to the first zero byte, so the result depends on the native
				// function writing a terminated string within the buffer; surrounding whitespace
				// is trimmed.
				result = Marshal.PtrToStringAnsi(macBuffer).Trim();
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Reads every ReportControl of one node: "LN0" selects the LN0, otherwise an LN is matched
		/// by class and inst, plus prefix when non-empty. The query names no access point, so
		/// matching LDevices under every access point of the IED are read. Numeric and boolean
		/// attributes are each parsed in their own try, so one bad value only leaves that field at
		/// its default; e.g. buffered="1" fails bool.Parse and Buffered keeps its default.
		/// </summary>
		private static List<ReportControlBlock> GetReportControlBlockInLN(List<DataSet> dsList, string IEDName, string LDevice, string LN, string lnClass, string inst, string prefix)
		{
			List<ReportControlBlock> list = new List<ReportControlBlock>();
			XmlNodeList xmlNodeList = ((!(LN == "LN0")) ? ((!(prefix != "")) ? xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN'][@lnClass='" + lnClass + "' and @inst='" + inst + "']/*[local-name()='ReportControl']") : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN'][@lnClass='" + lnClass + "' and @inst='" + inst + "' and @prefix='" + prefix + "']/*[local-name()='ReportControl']")) : xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN0']/*[local-name()='ReportControl']"));
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					ReportControlBlock reportControlBlock = new ReportControlBlock();
					reportControlBlock.CBLDeviceName = LDevice;
					if (item.Attributes["name"] != null)
					{
						reportControlBlock.name = item.Attributes["name"].Value.ToString();
						reportControlBlock.CBOrginalName = item.Attributes["name"].Value.ToString();
					}
					if (item.Attributes["rptID"] != null)
					{
						reportControlBlock.ID = item.Attributes["rptID"].Value.ToString();
					}
					if (item.Attributes["datSet"] != null)
					{
						reportControlBlock.DataSetName = item.Attributes["datSet"].Value.ToString();
					}
					try
					{
						if (item.Attributes["intgPd"] != null)
						{
							reportControlBlock.IntegrityPeriod = int.Parse(item.Attributes["intgPd"].Value.ToString());
						}
					}
					catch
					{
					}
					if (item.Attributes["confRev"] != null)
					{
						reportControlBlock.confRev = item.Attributes["confRev"].Value.ToString();
					}
					if (item.Attributes["desc"] != null)
					{
						reportControlBlock.desc = item.Attributes["desc"].Value.ToString();
					}
					try
					{
						if (item.Attributes["bufTime"] != null)
						{
							reportControlBlock.BufferTime = int.Parse(item.Attributes["bufTime"].Value.ToString());
						}
					}
					catch
					{
					}
					try
					{
						if (item.Attributes["buffered"] != null)
						{
							reportControlBlock.Buffered = bool.Parse(item.Attributes["buffered"].Value.ToString().ToLower());
						}
					}
					catch
					{
					}
					// OptFields and TrgOps children set the option and trigger flags, RptEnabled
					// sets NoOfInstances, and other children are ignored.
					foreach (XmlNode childNode in item.ChildNodes)
					{
						if (childNode.Name == "OptFields")
						{
							try
							{
								if (childNode.Attributes["seqNum"] != null)
								{
									reportControlBlock.SeqNo = bool.Parse(childNode.Attributes["seqNum"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["dataSet"] != null)
								{
									reportControlBlock.DSname = bool.Parse(childNode.Attributes["dataSet"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["timeStamp"] != null)
								{
									reportControlBlock.RptTmstp = bool.Parse(childNode.Attributes["timeStamp"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["reasonCode"] != null)
								{
									reportControlBlock.RsnIncl = bool.Parse(childNode.Attributes["reasonCode"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["dataRef"] != null)
								{
									reportControlBlock.Dataref = bool.Parse(childNode.Attributes["dataRef"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["bufOvfl"] != null)
								{
									reportControlBlock.BufferOverflow = bool.Parse(childNode.Attributes["bufOvfl"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["entryID"] != null)
								{
									reportControlBlock.EntryID = bool.Parse(childNode.Attributes["entryID"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["configRef"] != null)
								{
									reportControlBlock.ConfigRef = bool.Parse(childNode.Attributes["configRef"].Value.ToString().ToLower());
								}
								continue;
							}
							catch
							{
								continue;
							}
						}
						if (childNode.Name == "TrgOps")
						{
							try
							{
								if (childNode.Attributes["dchg"] != null)
								{
									reportControlBlock.Datachg = bool.Parse(childNode.Attributes["dchg"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["qchg"] != null)
								{
									reportControlBlock.Qltychg = bool.Parse(childNode.Attributes["qchg"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["dupd"] != null)
								{
									reportControlBlock.Dataupdt = bool.Parse(childNode.Attributes["dupd"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["period"] != null)
								{
									reportControlBlock.Integrity = bool.Parse(childNode.Attributes["period"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
							try
							{
								if (childNode.Attributes["gi"] != null)
								{
									reportControlBlock.GI = bool.Parse(childNode.Attributes["gi"].Value.ToString().ToLower());
								}
								continue;
							}
							catch
							{
								continue;
							}
						}
						if (childNode.Name == "RptEnabled")
						{
							try
							{
								if (childNode.Attributes["max"] != null)
								{
									// max is parsed as an integer; e.g. "5" gives NoOfInstances 5,
									// while a non-number leaves the default.
									reportControlBlock.NoOfInstances = int.Parse(childNode.Attributes["max"].Value.ToString().ToLower());
								}
							}
							catch
							{
							}
						}
					}
					reportControlBlock.lnClass = lnClass;
					reportControlBlock.inst = inst;
					reportControlBlock.prefix = prefix;
					// A null data set list is tolerated; otherwise the first data set with the
					// block's datSet name is linked.
					if (dsList != null)
					{
						for (int i = 0; i < dsList.Count; i++)
						{
							if (dsList[i].DataSetName == reportControlBlock.DataSetName)
							{
								reportControlBlock.DataSetRef = dsList[i];
								break;
							}
						}
					}
					list.Add(reportControlBlock);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Reads every SampledValueControl of the device's LN0 the same way GetGSEControlBlockInLN0
		/// reads GOOSE blocks, but without the R-GOOSE marker, IP conversion or mapping file. It
		/// reads the attributes, then the first matching SMV entry of the ConnectedAP for IED,
		/// originalApName, ldInst and block name, then links the LN0 data set of the same name. A
		/// block without a name throws, and GetLN0InLDevice swallows that.
		/// </summary>
		private static List<SMVControl> GetSMVControlBlocksInLN0(LN0 ln0, string IEDName, string LDevice, string AccPointName, string originalApName)
		{
			List<SMVControl> list = new List<SMVControl>();
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']/*[local-name()='AccessPoint'][@name='" + AccPointName + "']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN0']/*[local-name()='SampledValueControl']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					SMVControl sMVControl = new SMVControl();
					if (item.Attributes["datSet"] != null)
					{
						sMVControl.DataSetName = item.Attributes["datSet"].Value.ToString();
					}
					if (item.Attributes["name"] != null)
					{
						sMVControl.CBOrginalName = item.Attributes["name"].Value.ToString();
						sMVControl.name = item.Attributes["name"].Value.ToString();
					}
					sMVControl.CBLDeviceName = LDevice;
					if (item.Attributes["desc"] != null)
					{
						sMVControl.desc = item.Attributes["desc"].Value.ToString();
					}
					if (item.Attributes["smvID"] != null)
					{
						sMVControl.ID = item.Attributes["smvID"].Value.ToString();
					}
					if (item.Attributes["confRev"] != null)
					{
						sMVControl.confRev = item.Attributes["confRev"].Value.ToString();
					}
					XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + IEDName + "' and @apName='" + originalApName + "']/*[local-name()='SMV'][@ldInst='" + LDevice + "' and @cbName='" + item.Attributes["name"].Value.ToString() + "']");
					if (xmlNodeList2 != null && xmlNodeList2.Count > 0)
					{
						foreach (XmlNode childNode in xmlNodeList2[0].ChildNodes)
						{
							if (childNode.Name == "Address")
							{
								{
									foreach (XmlNode childNode2 in childNode.ChildNodes)
									{
										if (childNode2.Attributes["type"] != null)
										{
											if (childNode2.Attributes["type"].Value == "MAC-Address")
											{
												sMVControl.MACAddress = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "APPID")
											{
												// The APPID address value is stored in SMVIDComm.
												sMVControl.SMVIDComm = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "VLAN-ID")
											{
												sMVControl.VLANID = childNode2.InnerText;
											}
											else if (childNode2.Attributes["type"].Value == "VLAN-PRIORITY")
											{
												sMVControl.VLANPRIORITY = childNode2.InnerText;
											}
										}
									}
									continue;
								}
							}
							if (childNode.Name == "MaxTime")
							{
								try
								{
									sMVControl.MaxTime = int.Parse(childNode.InnerText);
									continue;
								}
								catch
								{
									continue;
								}
							}
							if (childNode.Name == "MinTime")
							{
								try
								{
									sMVControl.MinTime = int.Parse(childNode.InnerText);
								}
								catch
								{
								}
							}
						}
					}
					for (int i = 0; i < ln0.DataSets.Count; i++)
					{
						if (ln0.DataSets[i].DataSetName == sMVControl.DataSetName)
						{
							sMVControl.DataSetRef = ln0.DataSets[i];
							break;
						}
					}
					list.Add(sMVControl);
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Validates the file against the schemas in SchemaFiles and returns true only when no
		/// error-severity event was raised; warnings do not count. The schemas are reloaded on
		/// every call, and DirectoryNotFound reports a missing folder or file. Util.Result is
		/// cleared first, so it ends up holding only this file's errors.
		/// </summary>
		public static bool ValidateXMLSchema(string FileName, ref bool DirectoryNotFound)
		{
			LoadIEDSchemaFiles(ref DirectoryNotFound);
			Util.Result.Clear();
			XmlTextReader xmlTextReader = new XmlTextReader(FileName);
			xmlTextReader.XmlResolver = new SingleFileResolver(FileName);
			xmlValidator = new XmlValidatingReader(xmlTextReader);
			xmlValidator.XmlResolver = new SingleFileResolver(FileName);
			xmlValidator.Schemas.Add(xmlSchemas);
			xmlValidator.ValidationType = ValidationType.Schema;
			xmlValidator.ValidationEventHandler += xValidator_ValidationEventHandler;
			// Reading every node drives validation, and events arrive through
			// xValidator_ValidationEventHandler. Malformed XML throws XmlException out of Read
			// instead of raising an event, so it reaches the caller.
			while (xmlValidator.Read())
			{
			}
			xmlValidator.Close();
			xmlTextReader.Close();
			if (Util.Result.Count > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads only the file being validated and refuses every other resource (external DTDs and
		/// entities), as a null resolver does. Mono's validating reader reads the file and applies
		/// the schema only through a resolver.
		/// </summary>
		private class SingleFileResolver : XmlUrlResolver
		{
			/// <summary>
			/// Built from the full path, so a relative file name becomes the same absolute file URI
			/// the readers request.
			/// </summary>
			private readonly Uri file;

			public SingleFileResolver(string fileName)
			{
				file = new Uri(Path.GetFullPath(fileName));
			}

			public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
			{
				// Any other URI, including another file in the same folder, throws here.
				if (absoluteUri != file)
				{
					throw new XmlException("External resource not read: " + absoluteUri);
				}
				return base.GetEntity(absoluteUri, role, ofObjectToReturn);
			}
		}

		/// <summary>
		/// Rebuilds xmlSchemas from SchemaFiles. A missing folder shows a message and sets
		/// DirectoryNotFound. A missing schema file shows a message and sets the flag, after which
		/// reading that file throws and the outer catch ends the method with the flag still true.
		/// Errors inside a schema go to SchemaReadError, and a schema that cannot be added is
		/// ignored.
		/// </summary>
		private static void LoadIEDSchemaFiles(ref bool DirectoryNotFound)
		{
			try
			{
				xmlSchemas = new XmlSchemaCollection();
				if (Directory.Exists(ProjectUtil.CommonDataFolder + "/SchemaFiles/"))
				{
					foreach (string path in SchemaFiles)
					{
						if (!File.Exists(path))
						{
							MessageBox.Show("Schema file for validating IED file is not found !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							DirectoryNotFound = true;
						}
						XmlTextReader xmlTextReader = new XmlTextReader(path);
						XmlSchema schema = XmlSchema.Read(xmlTextReader, SchemaReadError);
						try
						{
							xmlSchemas.Add(schema);
						}
						catch
						{
						}
						xmlTextReader.Close();
					}
					DirectoryNotFound = false;
				}
				else
				{
					MessageBox.Show("SchemaFiles directory not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					DirectoryNotFound = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only errors are logged; warnings found while reading a schema are dropped.
		/// </summary>
		private static void SchemaReadError(object sender, ValidationEventArgs e)
		{
			if (e.Severity == XmlSeverityType.Error)
			{
				EventUtill.AddMessage(e.Message, OutPut.Type.Error);
			}
		}

		/// <summary>
		/// Records where the reader stands when the event fires, and stores only error-severity
		/// events, with that line and position, in Util.Result. Any exception here is swallowed so
		/// validation keeps reading.
		/// </summary>
		private static void xValidator_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			try
			{
				if (xmlValidator != null)
				{
					LineNumber = xmlValidator.LineNumber;
					Position = xmlValidator.LinePosition;
				}
				if (e.Severity == XmlSeverityType.Error)
				{
					Util.Result.Add(new VerificationResult(e.Message, LineNumber, Position));
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds input values for one LN, found by class and inst in the named LDevice under any
		/// access point of the IED. Each DO named "Alm" plus a number from 1 to 128 yields one VI
		/// per stVal DA with fc ST in its DOType, named "Alm" with the number padded to three
		/// digits. Example: DO "Alm7" gives 7, the VI name "Alm007" and the path prefix + lnClass +
		/// inst + "$ST$Alm7$stVal". That path has no device part; the device goes into
		/// DataSetDeviceName.
		/// </summary>
		private static List<VI> AddSubscriber61850Inputs(string OrginalIEDName, string LDevice, string lnClass, string lninst)
		{
			List<VI> list = new List<VI>();
			int alarmNumber = 0;
			XmlNodeList xmlNodeList = null;
			string alarmPrefix = "Alm";
			int firstAlarmNumber = 1;
			int lastAlarmNumber = 128;
			string lnPrefix = "";
			xmlNodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + OrginalIEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDevice + "']/*[local-name()='LN'][@lnClass='" + lnClass + "' and @inst='" + lninst + "']");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				if (xmlNodeList[0].Attributes["prefix"] != null)
				{
					lnPrefix = xmlNodeList[0].Attributes["prefix"].Value;
				}
				if (xmlNodeList[0].Attributes["lnClass"] != null)
				{
					XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@id='" + xmlNodeList[0].Attributes["lnType"].Value + "']/*[local-name()='DO']");
					if (xmlNodeList2 != null)
					{
						VI item;
						for (int i = 0; i < xmlNodeList2.Count; i++)
						{
							// Names of three characters or fewer, or not starting with "Alm", are
							// skipped; so are names whose remainder does not parse, e.g. "AlmX",
							// or falls outside the range, e.g. "Alm200".
							if (xmlNodeList2[i].Attributes["name"].Value.Length <= 3 || xmlNodeList2[i].Attributes["name"].Value.Substring(0, 3) != "Alm")
							{
								continue;
							}
							try
							{
								alarmNumber = int.Parse(xmlNodeList2[i].Attributes["name"].Value.Substring(3));
							}
							catch
							{
								continue;
							}
							if (alarmNumber < firstAlarmNumber || alarmNumber > lastAlarmNumber)
							{
								continue;
							}
							XmlNodeList xmlNodeList3 = null;
							// The query already keeps only children named stVal with fc ST; the
							// checks below also require the element to be a DA, so an SDO named
							// stVal adds nothing.
							xmlNodeList3 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@id='" + xmlNodeList2[i].Attributes["type"].Value + "']/*[local-name()][@name='stVal' and @fc='ST']");
							foreach (XmlNode doTypeChild in xmlNodeList3)
							{
								for (int j = 0; j < xmlNodeList3.Count; j++)
								{
									if (doTypeChild.Name == "DA" && xmlNodeList3[j].Attributes["fc"].Value == "ST" && xmlNodeList3[j].Attributes["name"].Value == "stVal")
									{
										DA dA = new DA();
										dA.Path = lnPrefix + lnClass + lninst + "$ST$" + xmlNodeList2[i].Attributes["name"].Value + "$stVal";
										dA.bType = xmlNodeList3[j].Attributes["bType"].Value;
										dA.fc = "ST";
										dA.name = xmlNodeList3[j].Attributes["name"].Value;
										item = new VI();
										// PadLeft leaves three-digit numbers unchanged, so 128
										// gives "Alm128".
										item.Name = alarmPrefix + alarmNumber.ToString().PadLeft(3, '0');
										dA.DataSetDeviceName = LDevice;
										item.Value = dA;
										item.bType = xmlNodeList3[j].Attributes["bType"].Value;
										if (xmlNodeList3[j].Attributes["type"] != null)
										{
											item.type = xmlNodeList3[j].Attributes["type"].Value;
										}
										list.Add(item);
									}
								}
							}
						}
						return list;
					}
				}
			}
			return list;
		}
	}
}
