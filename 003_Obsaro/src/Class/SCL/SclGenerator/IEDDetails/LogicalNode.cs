/*
 * Builds the XML-serializable form of one logical node. The building constructor stores the node's
 * identifying attributes, then fills its arrays of datasets and control blocks from a logical
 * device and a data type template. Datasets and GOOSE blocks are always built first, by matching
 * the device's lists against reference substrings made from lnClass and inst. When the run is not
 * from SCL generation and GOOSE variables are included, it stops there. Otherwise sampled value,
 * report, log and setting blocks follow; the sampled value, log and setting builders scan template
 * leaves with FC MS, LG or SP for the same IED, LD and lnClass, skip blocks whose required values
 * are missing and report them unless simulating. Each array stays null when nothing qualifies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    [XmlType]
    public class LnElemBase
    {
        /// <summary>
        /// Backing fields for the serialized attributes; _lnClass and _inst also make up the
        /// reference filters used by every builder below.
        /// </summary>
        private string _lnClass;
        private string _lnType;
        private string _inst;
        private string _desc;
        private string _prefix;

        /// <summary>
        /// Each array stays null until its builder accepts at least one item.
        /// </summary>
        private DataSetElem[] _dataset;
        private ControlElements.ReportControl.ReportControlElem[] _reportControl;
        private ControlElements.GSEControlElem[] _gseControl;
        private ControlElements.LogControl.LogControlElem[] _logControlElem;
        private ControlElements.SMVControl.SampledValueControlElem[] _sampledValueControlElem;
        private ControlElements.SettingControlElem[] _settingControlElem;

        public LnElemBase() { }

        /// <summary>
        /// This constructor creates the LN control blocks for the given logical device.
        /// It adds the datasets after checking the enable sim variable.
        /// When only GOOSE variables are included, only datasets and GOOSE control blocks are created.
        /// </summary>
        public LnElemBase(string lnClass, string lnType, string inst, string prefix,string desc,
            DataTemplate.DataTypeTemplate datatypeTemplate, LogicalDevice ld, IED ied, GlobalVariables _GlobalVar)
        {
            // The identifying fields are set first because the builders filter on _lnClass and
            // _inst, and CreateDatasets hands this instance to DataSetElem.
            _lnClass = lnClass;
            _lnType = lnType;
            _inst = inst;
            _prefix = prefix;
            _desc = desc;

            // Datasets and GOOSE control blocks are built in every case; the early return below
            // only limits what comes after.
            CreateDatasets(ld, datatypeTemplate, _GlobalVar);
            CreateGSEControlBlocks(ld);

            // Example: fromSCLGeneration false and includeGooseVariables true returns here, so
            // only DataSet and GSEControl can be filled; every other combination goes on to build
            // all six kinds.
            if (!_GlobalVar.fromSCLGeneration && _GlobalVar.includeGooseVariables)
                return;

            // Each of these builders writes only its own array field, so they share no state apart
            // from the message list they log to.
            CreateSMVControl(ld,datatypeTemplate);
            CreateReportControlBlocks(ld, _GlobalVar);
            CreateLogControl(ld, datatypeTemplate);
            CreateSettingControl(ld, datatypeTemplate);
        }

        #region Properties
        /// <summary>
        /// lnClass and inst feed the builders' filters only during construction; setting them later
        /// rebuilds nothing.
        /// </summary>
        [XmlAttribute]
        public string lnClass
        {
            get { return _lnClass; }
            set { _lnClass = value; }
        }
        [XmlAttribute]
        public string lnType
        {
            get { return _lnType; }
            set { _lnType = value; }
        }
        [XmlAttribute]
        public string inst
        {
            get { return _inst; }
            set { _inst = value; }
        }
        [XmlAttribute]
        public string prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
        [XmlAttribute]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }

        }
        /// <summary>
        /// The arrays are XmlElement, so each item is written as a repeated child element; a null
        /// array, left when a builder found nothing, produces no elements.
        /// </summary>
        [XmlElement]
        public DataSetElem[] DataSet
        {
            get { return _dataset; }
            set { _dataset = value; }
        }
        [XmlElement]
        public ControlElements.ReportControl.ReportControlElem[] ReportControl
        {
            get { return _reportControl; }
            set { _reportControl = value; }
        }
        [XmlElement]
        public ControlElements.LogControl.LogControlElem[] LogControl
        {
            get { return _logControlElem; }
            set { _logControlElem = value; }
        }
        [XmlElement]
        public ControlElements.GSEControlElem[] GSEControl
        {
            get { return _gseControl; }
            set { _gseControl = value; }
        }
        [XmlElement]
        public ControlElements.SettingControlElem[] SettingControl
        {
            get { return _settingControlElem; }
            set { _settingControlElem = value; }
        }

        [XmlElement]
        public ControlElements.SMVControl.SampledValueControlElem[] SampledValueControl
        {
            get { return _sampledValueControlElem; }
            set { _sampledValueControlElem = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is used for checking the enable sim value in datasets of Ldevices. 
        /// This method check dataset, if any dataset with False Enable sim, Removes the dataset from the list. 
        /// </summary>
        private void CreateDatasets(LogicalDevice ld, DataTemplate.DataTypeTemplate datatypeTemplate
            , GlobalVariables _GlobalVar)
        {
            // Example: DomainName "IED1LD0", lnClass "PTOC" and inst "1" give the key
            // "IED1LD0/PTOC1$", which may appear anywhere in DataSetRef.
            var dtstFitered = ld.Datasets.Where(f => f.DataSetRef.Contains(ld.DomainName + "/" + _lnClass + _inst + "$"));
            List<DataSetElem> allDtsts = new List<DataSetElem>(10);

            if (dtstFitered.Count() > 0)
                foreach (DataSet dtst in dtstFitered)
                {
                    // All matching datasets pass unless the run is outside SCL generation with
                    // GOOSE variables included; then only those with EnableGooseSim set become
                    // elements, in line with the constructor's early return.
                    if(_GlobalVar.fromSCLGeneration || !_GlobalVar.includeGooseVariables || dtst.EnableGooseSim)  
                    {             
                        bool flg = false;
                        // The element is kept only when its constructor sets flg to true.
                        DataSetElem de = new DataSetElem(dtst, this, datatypeTemplate, out flg, _GlobalVar);
                        if (flg)
                        {
                            // Names stay unique: a later dataset whose name is already taken is
                            // dropped, so the first one in ld.Datasets order wins.
                            DataSetElem[] atsts = allDtsts.Where(x => x.name == de.name).ToArray();
                            if (atsts.Count() == 0)
                                allDtsts.Add(de);
                        }
                    }
                }
            // _dataset stays null when no dataset qualified.
            if (allDtsts.Count > 0)
                _dataset = allDtsts.ToArray();
        }

        /// <summary>
        /// Builds setting control blocks from SP leaves, one per data object that has both a
        /// NumOfSG and an ActSG child with values.
        /// </summary>
        private void CreateSettingControl(LogicalDevice ld, DataTemplate.DataTypeTemplate datatypeTemplate)
        {
            List<ControlElements.SettingControlElem> setControl = new List<ControlElements.SettingControlElem>(10);

            ControlElements.SettingControlElem sce = new ControlElements.SettingControlElem();
            // Select SP datapoints
            var filteredDataItems = datatypeTemplate.AvailableLeaves.Where(x =>
                        x._fcVal.ToLower().Equals("sp")
                    &&  x.IEDName.Equals(ld.IEDName)
                    &&   x.LDName.Equals(ld.LDName)
                    &&  x._lnClass.Equals(lnClass));

            // Get the DataObject List which ends with "$xxx", who does not have child elements
            var filteredDataObjList = filteredDataItems.Where(x => x._leafNameWithOutFc.Split('$').Length == 2);

            var filteredSPSubLnLst = new List<LEAF>();
            // Only these two children are read; for example, data object "LLN0$SGCB" picks up
            // "LLN0$SGCB$NumOfSG" through the Contains test with the trailing '$'.
            var strAttribs = new List<string>() { "NumOfSG", "ActSG" };
            foreach (LEAF dataObj in filteredDataObjList)
            {
                // A fresh element for each data object, so values never carry over from the
                // previous one.
                sce = new ControlElements.SettingControlElem();
                // this will get the child elements of the dataobject list
                filteredSPSubLnLst = filteredDataItems.Where(x => x._leafNameWithOutFc.Contains(dataObj._leafNameWithOutFc + "$")
                    && strAttribs.Contains(x._itemName)).ToList();

                foreach (LEAF leaf in filteredSPSubLnLst)
                {
                    // If several matching leaves share an item name, the last one read wins.
                    switch (leaf._itemName)
                    {
                        case "NumOfSG":
                            sce.numOfSGs = leaf.DefaultValue;
                            break;
                        case "ActSG":
                            sce.actSG = leaf.DefaultValue;
                            break;
                        default:
                            break;
                    }
                }

                // numOfSGs is checked first, so a block missing both reports only numOfSGs; either
                // one missing skips the block, and the warning is suppressed during simulation.
                if (sce.numOfSGs == null || sce.numOfSGs.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Setting Control blocks-Required Attribute 'numOfSGs' is not found in " + dataObj.LeafName,
                            AppLog.LogTypes.Warning);
                    continue;
                }
                else if (sce.actSG == null || sce.actSG.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Setting Control  blocks-Required Attribute 'actSG' is not found in " + dataObj.LeafName,
                            AppLog.LogTypes.Warning);
                    continue;
                }
                else
                {
                    // The array is rebuilt after each accepted block, so after the loop it holds
                    // all accepted blocks in data object order, and it stays null if none was
                    // accepted.
                    setControl.Add(sce);
                    if (setControl.Count > 0)
                        _settingControlElem = setControl.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds log control blocks from LG leaves, one per data object that ends up with a name,
        /// a dataset and a log name.
        /// </summary>
        private void CreateLogControl(LogicalDevice ld, DataTemplate.DataTypeTemplate datatypeTemplate)
        {
            List<ControlElements.LogControl.LogControlElem> setControl = new List<ControlElements.LogControl.LogControlElem>(10);

            ControlElements.LogControl.LogControlElem lce = new ControlElements.LogControl.LogControlElem();
            ControlElements.TrgOpsElmBase tro = new ControlElements.TrgOpsElmBase();

            // Select LG datapoints
            var filteredDataItems = datatypeTemplate.AvailableLeaves.Where(x =>
                        x._fcVal.ToLower().Equals("lg")
                    && x.IEDName.Equals(ld.IEDName)
                    && x.LDName.Equals(ld.LDName)
                    && x._lnClass.Equals(lnClass));

            // With no LG leaves for this node there is nothing to build, and LogControl stays
            // null.
            if (filteredDataItems.Count() == 0)
                return;

            // Get the DataObject List which ends with "$xxx", who does not have child elements
            var filteredDataObjList = filteredDataItems.Where(x => x._leafNameWithOutFc.Split('$').Length == 2);

            var filteredSPSubLnLst = new List<LEAF>();
            var strAttribs = new List<string>() { "DatSet", "IntgPd", "LogName", "LogEna", "LogRef", "TrgOps" };

            // trg is overwritten before it is read; its three characters map in order to dchg,
            // qchg and period.
            string trg = "101";
            if (filteredDataItems.Count() == 0)
                return;

            foreach (LEAF dataObj in filteredDataObjList)
            {
                // The block's name is the data object's item name, so every candidate starts out
                // named and datSet and logName decide acceptance.
                lce = new ControlElements.LogControl.LogControlElem();
                lce.name = dataObj._itemName;
                tro = new ControlElements.TrgOpsElmBase();

                // this will get the child elements of the dataobject list
                filteredSPSubLnLst = filteredDataItems.Where(x
                     => x._leafNameWithOutFc.Contains(dataObj._leafNameWithOutFc + "$")
                    && strAttribs.Contains(x._itemName)).ToList();

                // A data object with none of the listed children is skipped with a warning.
                if (filteredSPSubLnLst.Count() == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks-No Attribute items found in " + dataObj.LeafName,
                     AppLog.LogTypes.Warning);
                    continue;
                }

                foreach (LEAF leaf in filteredSPSubLnLst)
                {
                    switch (leaf._itemName)
                    {
                        case "DatSet":
                            lce.datSet = leaf.DefaultValue;
                            break;
                        case "IntgPd":
                            lce.intgPd = leaf.DefaultValue;
                            break;
                        case "LogRef":
                            // Only the text after the last '/' becomes logName, so
                            // "IED1LD0/EventLog" gives "EventLog"; a value without '/' leaves
                            // logName unset, and the block is rejected below.
                            if (leaf.DefaultValue != null && leaf.DefaultValue.Contains("/"))
                                lce.logName = leaf.DefaultValue.Substring(leaf.DefaultValue.LastIndexOf("/") + 1);
                            break;
                        case "LogEna":
                            lce.logEna = leaf.DefaultValue;
                            break;
                        case "TrgOps":
                            // A null TrgOps is logged as an error but does not reject the block;
                            // tro then keeps its default flags.
                            if (leaf.DefaultValue == null)
                            {
                                if (!SCLGenerator.m_isSimulation)
                                    datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks-Required Attribute 'TrgOps' is not found in " + dataObj.LeafName,
                                        AppLog.LogTypes.Error);
                                break;
                            }

                            // A value shorter than three characters is logged, and continue moves
                            // on to the next leaf, again leaving tro at its defaults.
                            if (leaf.DefaultValue.Length < 3)
                            {
                                if (!SCLGenerator.m_isSimulation)
                                    datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks-Value of Attribute 'TrgOps' is invalid in " +
                                   dataObj.LeafName + ". Value received is '" + leaf.DefaultValue + "' Log Control Element. " + dataObj.LeafName
                                   , AppLog.LogTypes.Error);

                                continue;
                            }

                            // Any character other than '0' counts as set, so "101" gives dchg
                            // true, qchg false and period true; characters after the third are
                            // ignored.
                            trg = leaf.DefaultValue;
                            tro.dchg = (trg[0].Equals('0') ? 0 : 1) != 0;
                            tro.qchg = (trg[1].Equals('0') ? 0 : 1) != 0;
                            tro.period = (trg[2].Equals('0') ? 0 : 1) != 0;
                            break;
                        default:
                            break;
                    }
                }

                // Required values are checked in the order name, datSet, logName; the first
                // missing one is reported and the block skipped.
                if (lce.name == null || lce.name.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks - Required Attribute 'name' or its value is not found in " + dataObj.LeafName,
                    AppLog.LogTypes.Error);
                    continue;
                }
                else if (lce.datSet == null || lce.datSet.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks-Required Attribute 'datSet'  or its  is not found in " + dataObj.LeafName,
                     AppLog.LogTypes.Error);
                    continue;
                }
                else if (lce.logName == null || lce.logName.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Log Control blocks-Required Attribute 'logName' or its  is not found in " + dataObj.LeafName,
                    AppLog.LogTypes.Error);
                    continue;
                }
                else
                {
                    // TrgOps is attached only to accepted blocks.
                    lce.TrgOps = tro;
                    setControl.Add(lce);
                }
            }  //foreache dataObj

            if (setControl.Count > 0)
                _logControlElem = setControl.ToArray();
        }

        /// <summary>
        /// Create the Report Control Block(RCB) s from the system IED. The IED element is searched based on the LN Class(lnClass) and its Instance(INST).
        /// By default a IED may have 16 RCBs with 2 digit suffix. If one RCB is present, check if another with same name with different suffix by
        /// removing last 2 digits.
        /// 
        /// As per IEC61850 standard BRCB and URCB should exists in parallel. Hence merging is done from both the available lists.
        /// </summary>
        private void CreateReportControlBlocks(LogicalDevice ld, GlobalVariables _globalVariables)
        {
            // Builds report control blocks from the device's buffered and unbuffered lists,
            // folding numbered instances of one base name into a single element whose RptEnabled
            // max is the highest suffix.
            List<ControlElements.ReportControl.ReportControlElem> allrptCtrls = new List<ControlElements.ReportControl.ReportControlElem>(10);
            int rptID = 0;
            string dsetname = "";
            string rptName = "";
            int iter = 0;
            // Highest numeric suffix seen so far for each base name, across both lists.
            Dictionary<string, int> rptMaxByName = new Dictionary<string, int>();

            List<RCB_INFO> rcbs = new List<RCB_INFO>();
            // Buffered blocks are added before unbuffered ones, so when both share a base name the
            // buffered one creates the element and the unbuffered one only raises its max.
            rcbs.AddRange(ld.BRCBs.Where(f => f.RcbRef.Contains(_lnClass + _inst + "$")).ToArray());
            rcbs.AddRange(ld.URCBs.Where(f => f.RcbRef.Contains(_lnClass + _inst + "$")).ToArray());

            ControlElements.ReportControl.ReportControlElem rptElem = null;
            foreach (var rcvRpts in rcbs)
            {
                rptID = 0;
                // Only the part after the last '$' of the dataset reference is kept, so
                // "LD0/LLN0$DS1" gives "DS1"; a reference without '$' is used whole.
                dsetname = rcvRpts.DataSetRef;
                if (rcvRpts.DataSetRef.Contains("$"))
                    dsetname = rcvRpts.DataSetRef.Substring(rcvRpts.DataSetRef.LastIndexOf("$") + 1);

                rptName = rcvRpts.RcbRef;
                if (rcvRpts.RcbRef.Contains("$"))
                    rptName = rcvRpts.RcbRef.Substring(rcvRpts.RcbRef.LastIndexOf("$") + 1);

                //Remove the last two digits if they are integers
                if (rptName.Length >2)
                {
                    if (int.TryParse(rptName.Substring(rptName.Length - 2), out iter))
                    {
                        // rptID is the suffix of this block. It is combined below with the
                        // highest suffix seen so far for the same base name.
                        rptID = iter;
                        rptName = rptName.Substring(0, rptName.Length - 2);
                    }
                }

                int prevMax;
                // Example: "brcbA01" and "brcbA03", in either order, leave 3 stored for "brcbA".
                if (rptMaxByName.TryGetValue(rptName, out prevMax))
                    rptID = System.Math.Max(rptID, prevMax);
                rptMaxByName[rptName] = rptID;

                // A repeated base name only updates the max of the element already created
                // with that name.
                if (allrptCtrls.Where(f => f.name.Equals(rptName)).Count() > 0)
                {
                    allrptCtrls.First(f => f.name.Equals(rptName)).RptEnabled.max = rptID.ToString();
                    continue;
                }

                // A non-empty dataset name selects the overload that takes it, and an empty one
                // the overload without it. Buffered and Indexed become "false" when 0 and "true"
                // otherwise.
                if (!string.IsNullOrEmpty(dsetname))
                    rptElem = new ControlElements.ReportControl.ReportControlElem(rptName,
                    rcvRpts.RptID, dsetname, rcvRpts.IngPd, rcvRpts.ConfigRev, rcvRpts.Buffered.Equals(0) ? "false" : "true", rcvRpts.BuffTm.ToString(),
                    rcvRpts.Indexed.Equals(0) ? "false" : "true", rcvRpts.Description, rcvRpts, _globalVariables);
                else
                    rptElem = new ControlElements.ReportControl.ReportControlElem(rptName,
                        rcvRpts.RptID, rcvRpts.IngPd, rcvRpts.ConfigRev, rcvRpts.Buffered.Equals(0) ? "false" : "true", rcvRpts.BuffTm.ToString(),
                        rcvRpts.Indexed.Equals(0) ? "false" : "true", rcvRpts.Description, rcvRpts, _globalVariables);

                // For the first block of a base name this is the max seen so far; later blocks
                // raise it through the branch above.
                rptElem.RptEnabled.max = rptID.ToString();

                allrptCtrls.Add(rptElem);
            }

            if (allrptCtrls.Count > 0)
                this._reportControl = allrptCtrls.ToArray();
        }

        /// <summary>
        /// Builds sampled value control blocks from MS leaves, one per data object that ends up
        /// with a name and a dataset.
        /// </summary>
        private void CreateSMVControl(LogicalDevice ld, DataTemplate.DataTypeTemplate datatypeTemplate)
        {
            List<ControlElements.SMVControl.SampledValueControlElem> allsvControls = new List<ControlElements.SMVControl.SampledValueControlElem>(10);

            ControlElements.SMVControl.SampledValueControlElem lce = new ControlElements.SMVControl.SampledValueControlElem();
            ControlElements.SMVControl.SmvOptsElem sm = new ControlElements.SMVControl.SmvOptsElem();

            // Select MS datapoints
            var filteredDataItems = datatypeTemplate.AvailableLeaves.Where(x =>
                        x._fcVal.ToLower().Equals("ms")
                    && x.IEDName.Equals(ld.IEDName)
                    && x.LDName.Equals(ld.LDName)
                    && x._lnClass.Equals(lnClass));

            // With no MS leaves for this node there is nothing to build, and SampledValueControl
            // stays null.
            if (filteredDataItems.Count() == 0)
                return;

            // Get the DataObject List which ends with "$xxx", who does not have child elements
            var filteredDataObjList = filteredDataItems.Where(x => x._leafNameWithOutFc.Split('$').Length == 2);

            IEnumerable<LEAF> filteredSPSubLnLst = null;
            var strAttribs = new List<string>() { "DatSet", "LogName", "MsvID", "SmpRate","nofASDU", "LogRef", "multicast", "OptFlds", "SmvID", "Multicast", "SmvOpts" };

            string trg = "101";
            if (filteredDataItems.Count() == 0)
                return;

            foreach (LEAF dataObj in filteredDataObjList)
            {
                lce = new ControlElements.SMVControl.SampledValueControlElem();
                // As with log blocks, the name comes from the data object's item name.
                lce.name = dataObj._itemName;
                sm = new ControlElements.SMVControl.SmvOptsElem();

                // this will get the child elements of the dataobject list
                filteredSPSubLnLst = filteredDataItems.Where(x
                     => x._leafNameWithOutFc.Contains(dataObj._leafNameWithOutFc + "$")
                    && strAttribs.Contains(x._itemName));

                // filteredSPSubLnLst is a deferred query, so this count and the loop below each
                // run the filter.
                if(filteredSPSubLnLst.Count() == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create Sampled value Control blocks-No Attribute items found in " + dataObj.LeafName,
                    AppLog.LogTypes.Warning);
                    continue;
                }

                foreach (LEAF leaf in filteredSPSubLnLst)
                {
                    // Attributes in the list without a case here are ignored, and fields not
                    // found stay at their defaults.
                    switch (leaf._itemName)
                    {
                        case "DatSet":
                            lce.datSet = leaf.DefaultValue;
                            break;
                        case "SmvID":
                            lce.smvID = leaf.DefaultValue;
                            break;
                        case "SmpRate":
                            lce.smpRate = leaf.DefaultValue;
                            break;
                        case "nofASDU":
                            lce.nofASDU = leaf.DefaultValue;
                            break;
                        case "Multicast":
                            lce.multicast = leaf.DefaultValue;
                            break;
                        case "SmvOpts":
                            // A null SmvOpts is only warned about; the block can still be
                            // accepted, with sm at its default flags.
                            if (leaf.DefaultValue == null)
                            {
                                if (!SCLGenerator.m_isSimulation)
                                    datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create SampledValue Control blocks-Required Attribute 'SmvOpts' is not found in " + dataObj.LeafName,
                                        AppLog.LogTypes.Warning);
                                break;
                            }

                            if (leaf.DefaultValue.Length < 3)
                            {
                                if (!SCLGenerator.m_isSimulation)
                                    datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create SampledValue Control blocks-Value of Attribute 'SmvOpts' is invalid in " +
                                   dataObj.LeafName + ". Value received is '" + leaf.DefaultValue + "' SampledValue Control Element. " + dataObj.LeafName
                                   , AppLog.LogTypes.Warning);

                                // continue moves on to the next leaf, so a short SmvOpts leaves sm
                                // unchanged.
                                continue;
                            }

                            trg = leaf.DefaultValue;
                            // Any character other than '0' counts as set, so "110" gives
                            // sampleRate true, refreshTime true and sampleSynchronized false.
                            sm.sampleRate = (trg[0].Equals('0') ? 0 : 1) != 0;
                            sm.refreshTime = (trg[1].Equals('0') ? 0 : 1) != 0;
                            sm.sampleSynchronized = (trg[2].Equals('0') ? 0 : 1) != 0;
                            break;
                        default:
                            break;
                    }
                }

                // Only name and datSet are required; smvID, smpRate, nofASDU and multicast may
                // stay null.
                if (lce.name == null || lce.name.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create SampledValue Control blocks-Required Attribute 'name' is not found in " + dataObj.LeafName,
                    AppLog.LogTypes.Error);
                    continue;
                }
                else if (lce.datSet == null || lce.datSet.Length == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        datatypeTemplate.GlobalVars.AddMessageToSclFileGenMsgItems("Create SampledValue Control blocks-Required Attribute 'datSet' is not found in " + dataObj.LeafName,
                     AppLog.LogTypes.Error);
                    continue;
                }
                else
                {
                    // SmvOpts is attached only to accepted blocks.
                    lce.SmvOpts = sm;
                    allsvControls.Add(lce);
                }
            }  //foreache dataObj

            if (allsvControls.Count > 0)
                _sampledValueControlElem = allsvControls.ToArray();
        }

        /// <summary>
        /// Create the Goose Control Block(GCB) s from the system IED. The IED element is searched based on the LN Class(lnClass) and its Instance(INST).
        /// </summary>
        private void CreateGSEControlBlocks(LogicalDevice ld)
        {
            // Builds one GOOSE control element for each matching GOCB whose dataset reference
            // yields a name, and looks up a multicast address for it.
            List<ControlElements.GSEControlElem> gseControls =  new List<ControlElements.GSEControlElem>();
            string datasetname = ""; 
            // Matched by lnClass+inst+"$" anywhere in GOCBRef, without the domain prefix used for
            // datasets.
            var gocbs =ld.GOCBs.Where(f=>f.GOCBRef.Contains(_lnClass + _inst + "$"));

            foreach (var gocb in gocbs)
            {
                // Reset for each block; a DataSet reference without '$' leaves the name empty, and
                // the block is skipped.
                datasetname = "";
                if (gocb.DataSet.Contains("$"))
                    datasetname = gocb.DataSet.Substring(gocb.DataSet.LastIndexOf("$") + 1);
                if (!string.IsNullOrEmpty(datasetname))
                {
                    string mac = "";
                    // The first lookup expects ControlBlockRef to equal
                    // IEDName+LDName+"/"+GOCBRef, e.g. "IED1"+"LD0"+"/"+"LLN0$GO$gcb1" gives
                    // "IED1LD0/LLN0$GO$gcb1"; the retry below uses the bare GOCBRef. Both also
                    // require ApplicationID to equal GOID and DataSetName to equal the derived
                    // name.
                    DataSet ds = ld.Datasets.Where(d => d.ApplicationID == gocb.GOID && d.DataSetName == datasetname && d.ControlBlockRef == (ld.IEDName + ld.LDName + "/" + gocb.GOCBRef))
                        .FirstOrDefault();
                    if (ds == null)
                    {
                        ds = ld.Datasets.Where(d => d.ApplicationID == gocb.GOID && d.DataSetName == datasetname && d.ControlBlockRef == gocb.GOCBRef)
                       .FirstOrDefault();
                    }
                    if (ds != null && ds.MulticastAddress != null)
                    {
                        mac = ds.MulticastAddress;
                    }

                    // Fallback address: the Dataset of the dataset's first DA, else that of the
                    // first DA of its first DO; if none is found mac stays empty.
                    if (string.IsNullOrEmpty(mac) && ds != null)
                    {
                        if (ds.DAs.Count > 0) mac = ds.DAs[0].Dataset.MulticastAddress;
                        else if (ds.DOs.Count > 0 && ds.DOs[0].DAs.Count > 0) mac = ds.DOs[0].DAs[0].Dataset.MulticastAddress;
                    }
                    // GOCBName is trimmed, and the block is added even when no matching dataset
                    // was found.
                    gseControls.Add(new ControlElements.GSEControlElem(gocb.GOCBName.Trim(),
                        datasetname, gocb.GOID, gocb.ConfigRev, gocb.GOOSEType, gocb.fixedOffs, gocb.Description, mac));
                }
            }

            if (gseControls.Count > 0)
                this._gseControl = gseControls.ToArray();
        }

        #endregion Methods

    }

    /// <summary>
    /// Creats LnDO elements
    /// </summary>
    public class Ln0Elem : LnElemBase
    {
        /// <summary>
        /// Adds nothing to the base and offers only the parameterless constructor, so its arrays
        /// are filled only through the property setters, such as by XmlSerializer.
        /// </summary>
        public Ln0Elem() : base()
        { }
    }
}
