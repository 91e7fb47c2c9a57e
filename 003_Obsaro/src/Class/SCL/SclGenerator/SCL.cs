/*
 * Builds the root SCL document for a set of IEDs and exposes it to XmlSerializer under the IEC
 * 61850 SCL namespace. Each data constructor stores the global variables and the IED set, then
 * CreateSclFile fills Header and Communication, then DataTypeTemplates, then the IED elements. The
 * order matters because each IedElem is built from the finished template. The IED filter is
 * shared: with fromSCLGeneration false, only IEDs that IEDColl.CheckPCSimulation accepts get
 * template data and an IED element.
 */
namespace Obsaro.Class.SCL.SclGenerator
{
    using System.Xml.Serialization;
    using Obsaro.Class.SCL.SclGenerator.DataTemplate;
    using Obsaro.Class.SCL.SclGenerator.IEDDetails;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;


    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.iec.ch/61850/2003/SCL")]
    [XmlRootAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL", IsNullable = false)]
    public class SCL
    {
        /// <summary>
        /// These are private, so XmlSerializer skips them; they only feed generation.
        /// </summary>
        IED[] _actIEDs;
        GlobalVariables _globalVars;
        private Obsaro.Class.SCL.SclGenerator.SCL_Header.Header _hdr;
        private Obsaro.Class.SCL.SclGenerator.SCL_Header.CommunicationNode _Communication;
        private Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate _DataTypeTemplate;
        private Obsaro.Class.SCL.SclGenerator.IEDDetails.IedElem[] _IED;

        [XmlElement(Namespace = "http://www.iec.ch/61850/2003/SCL")]
        public Obsaro.Class.SCL.SclGenerator.SCL_Header.Header Header
        {
            get
            {
                return this._hdr;
            }
            set
            {
                this._hdr = value;
            }
        }

        [XmlElementAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
        public Obsaro.Class.SCL.SclGenerator.SCL_Header.CommunicationNode Communication
        {
            get
            {
                return this._Communication;
            }
            set
            {
                this._Communication = value;
            }
        }

        [XmlElementAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
        public Obsaro.Class.SCL.SclGenerator.IEDDetails.IedElem[] IED
        {
            get
            {
                return this._IED;
            }
            set
            {
                this._IED = value;
            }
        }

        [XmlElementAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
        public Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate DataTypeTemplates
        {
            get
            {
                return this._DataTypeTemplate;
            }
            set
            {
                this._DataTypeTemplate = value;
            }
        }

        public SCL(IED ied, GlobalVariables globalVars)
        {
            _globalVars = globalVars;
            _actIEDs = new IED[] { ied };
            CreateSclFile();
        }
        /// <summary>
        /// Takes every IED from the collection in GlobalVariables.
        /// </summary>
        public SCL(GlobalVariables globalVars)
        {
            _globalVars = globalVars;
            _actIEDs = _globalVars.IEDColl.GetAllIEDs();
            CreateSclFile();
        }
        public SCL(GlobalVariables globalVars, IED[] ieds)
        {
            _globalVars = globalVars;
            _actIEDs = ieds;
            CreateSclFile();
        }
        /// <summary>
        /// XmlSerializer needs a parameterless constructor; this one generates nothing, and all
        /// sections stay null.
        /// </summary>
        public SCL()
        {
        }

        public void CreateSclFile()
        {
            // With no IEDs, all four sections stay null and the serialized SCL root has no child
            // elements.
            if (_actIEDs == null || _actIEDs.Length == 0)
                return;
            CreateHeader();
            CreateTemplateSection();
            CreateIedElements();
        }

        /// <summary>
        /// Header values are fixed. The single subnetwork receives the whole IED array, including
        /// IEDs the simulation filter later skips; any filtering there is up to SubNetworkElem.
        /// </summary>
        void CreateHeader()
        {
            _hdr = new Obsaro.Class.SCL.SclGenerator.SCL_Header.Header();
            _hdr.id = "1";
            _hdr.nameStructure = "IEDName";
            _hdr.revision = "1";
            _hdr.version = "1.1";
            _hdr.toolID = "Obsaro 61850 TesT v3";
            _hdr.Text = "Obsaro 61850 TesT v3";

            SCL_Header.SubNetworkElem[] spl = new Obsaro.Class.SCL.SclGenerator.SCL_Header.SubNetworkElem[1];
            spl[0] = new Obsaro.Class.SCL.SclGenerator.SCL_Header.SubNetworkElem(
                "W01", "8-MMS", _actIEDs, _globalVars);
            _Communication = new SCL_Header.CommunicationNode(spl);
        }

        void CreateIedElements()
        {
                // The array has one slot per IED. A slot is filled only when fromSCLGeneration is
                // true, or when it is false and CheckPCSimulation accepts the IED; otherwise it
                // stays null.
                _IED = new Obsaro.Class.SCL.SclGenerator.IEDDetails.IedElem[_actIEDs.Length];
                for (int i = 0; i < _actIEDs.Length; i++)
                {
                    if (_globalVars.fromSCLGeneration == false && _globalVars.IEDColl.CheckPCSimulation(_actIEDs[i]))
                        _IED[i] = new Obsaro.Class.SCL.SclGenerator.IEDDetails.IedElem
                           (_actIEDs[i], _DataTypeTemplate, _globalVars);
                    else if (_globalVars.fromSCLGeneration == true)
                        _IED[i] = new Obsaro.Class.SCL.SclGenerator.IEDDetails.IedElem
                           (_actIEDs[i], _DataTypeTemplate, _globalVars);
                }

        }
        /// <summary>
        /// For each accepted IED, this gathers dataset leaves and leaves read from file, splits
        /// their names into LN part, fc and item, and resolves LN class, instance and prefix. Only
        /// file leaves with more than one '$' are collected across IEDs and handed to
        /// AddLNodeTypesFromLeaves.
        /// </summary>
        void CreateTemplateSection()
        {
            _DataTypeTemplate = new Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate();
            System.DateTime dt1 = System.DateTime.Now;
            _DataTypeTemplate.GlobalVars = _globalVars;
            List<LNodeType> LstLNTypes = new List<LNodeType>();
            List<DOType> LstDOTypes = new List<DOType>();
            List<DAType> LstDATypes = new List<DAType>();
            List<EnumType> LstEnums = new List<EnumType>();
            List<LEAF> lstLeaves = new List<LEAF>();
            List<LEAF> lstLNLeaves = new List<LEAF>();
            int i = 0;
            List<LEAF> lstCopyForRemove = new List<LEAF>();

            foreach (IED ied in _actIEDs)
            {
                if (_globalVars.fromSCLGeneration == true || _globalVars.IEDColl.CheckPCSimulation(ied))
                {
                    i++;
                    // Both lists are reset per IED so leaves never carry over; the cross-IED
                    // result lives in lstCopyForRemove.
                    lstLeaves.Clear();
                    lstLNLeaves.Clear();
                    foreach (LogicalDevice ld in ied)
                    {
                        foreach (DataSet ds in ld.Datasets)
                        {
                            lstLNLeaves.AddRange(ds.Leaves.ToArray());
                        }
                    }

                    foreach (LogicalDevice ld in ied)
                    {
                        lstLeaves.AddRange(_globalVars.readLeavesFromFile
                            (ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress));
                    }

                    //To avoid double reading for ld/ln
                    lstLeaves = lstLeaves.GroupBy(f => f.LDName + "/" + f.LeafName)
                                       .Select(x => x.First()).ToList();

                    // The dictionary is keyed by LeafName alone, so if two devices share a leaf
                    // name, the first leaf's type wins. Grouping first keeps ToDictionary from
                    // throwing on duplicates.
                    Dictionary<string, string> dicLeafType =
                        lstLeaves.GroupBy(f => f.LeafName)
                        .Select(x => x.First()).
                        ToDictionary(f => f.LeafName, f => f.IEC61850_Type);
                    lstLNLeaves.ForEach(f =>
                    {
                        // For example, "XCBR1$ST$Pos$stVal" has four parts and its first '$' is at
                        // index 5, so "$ST" is removed to give "XCBR1$Pos$stVal", fc is "ST" and
                        // the item is "stVal". A two-part "XCBR1$ST" gives "XCBR1", "ST" and an
                        // empty item. A name without '$' keeps its earlier values.
                        if (f.LeafName.Split('$').Length > 2)
                        {
                            f._leafNameWithOutFc = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$") + 3))
                                ? f.LeafName.Replace(f.LeafName.Substring(f.LeafName.IndexOf('$'), 3), "") : f.LeafName;
                            f._fcVal = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$") + 3)) ?
                                         f.LeafName.Substring(f.LeafName.IndexOf("$") + 1, 2) : "";
                            f._itemName = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$")))
                                       ? f.LeafName.Substring(f.LeafName.LastIndexOf('$') + 1) : f.LeafName;
                        }
                        else if (f.LeafName.Split('$').Length == 2)
                        {
                            f._leafNameWithOutFc = f.LeafName.Substring(0, f.LeafName.IndexOf('$'));
                            f._fcVal = f.LeafName.Substring(f.LeafName.IndexOf('$') + 1);
                            f._itemName = "";
                        }
                        // _AcInst is saved before the call below, which overwrites _lnInst and
                        // _lnPrifix through ref, so it keeps the instance the leaf came with.
                        f._AcInst = f._lnInst;

                        f._lnClass = _DataTypeTemplate.GetActaulLN_InstanceID_Prifix
                            (f._leafNameWithOutFc, ref f._lnInst, ref f._lnPrifix);
                        // Only a file leaf with exactly the same LeafName supplies a type;
                        // otherwise the dataset leaf keeps its own IEC61850_Type.
                        if (dicLeafType.ContainsKey(f.LeafName))
                            f.IEC61850_Type = dicLeafType[f.LeafName];
                    });
                    // File leaves are parsed the same way but without the part-count branches. A
                    // two-part name such as "XCBR1$ST" fails the length test (8 is not greater
                    // than 5 + 3), so it keeps the full name, fc "" and item "ST"; such leaves are
                    // dropped below.
                    lstLeaves.ForEach(
                        f =>
                        {
                            f._leafNameWithOutFc = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$") + 3))
                                    ? f.LeafName.Replace(f.LeafName.Substring(f.LeafName.IndexOf('$'), 3), "") : f.LeafName;
                            f._AcInst = f._lnInst;
                            f._fcVal = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$") + 3)) ?
                            f.LeafName.Substring(f.LeafName.IndexOf("$") + 1, 2) : "";
                            f._itemName = (f.LeafName.Contains("$") && f.LeafName.Length > (f.LeafName.IndexOf("$")))
                                       ? f.LeafName.Substring(f.LeafName.LastIndexOf('$') + 1) : f.LeafName;
                            f._lnClass = _DataTypeTemplate.GetActaulLN_InstanceID_Prifix
                                             (f._leafNameWithOutFc, ref f._lnInst, ref f._lnPrifix);
                        });

                    LEAF[] larr = new LEAF[lstLeaves.Count];
                    lstLeaves.CopyTo(larr);
                    // lstCopyForRemove gathers leaves from every accepted IED. RemoveAll then
                    // drops names with exactly one '$', so only deeper leaves reach the template.
                    lstCopyForRemove.AddRange(larr.ToList());
                    lstCopyForRemove.RemoveAll(f => f.LeafName.Split('$').Length == 2);
                    System.DateTime dt2 = System.DateTime.Now;
                }
            }
            // If building the LNodeTypes fails, the method returns early and Private keeps its
            // value; on success Private is set to null.
            if (!_DataTypeTemplate.AddLNodeTypesFromLeaves(lstCopyForRemove))
                return;


            _DataTypeTemplate.Private = null;
        }
    }
}
