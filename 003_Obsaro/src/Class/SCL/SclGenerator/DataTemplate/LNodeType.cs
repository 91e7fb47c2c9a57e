/*
 * Builds one SCL logical node type from flat leaf names of the form LN$DO$DA and matches it
 * against the standard template in Program._TemplateStadard. The LEAF constructor resolves
 * lnClass, and sets InID, by trimming the instance name until a standard class matches. SetDoItems
 * then takes the DO-level leaves, copies each DO's type from the standard, and has
 * fillDoTypes_SubItems number that type as cdc_N against the DOTypes already known, creating new
 * DOType entries in doTypes when needed. The FromExtern methods let other code register DOType,
 * DAType and EnumType entries in the same lists, each checked first against the parent
 * DataTypeTemplate. CheckLNodeExist finds an equal node type already collected, and
 * LNodeInstIdInIED records where the type is instantiated.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using static Obsaro.AppLog;
using System.Windows.Forms;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class LNodeType : DataTypeAttributeBase
    {    
        /// <summary>
        /// Assigned by the caller and handed to each SDOItem created here. fillDoTypes_SubItems
        /// writes to its SCLErrorCollection and the enum lookups post messages through it, so it
        /// must be set before SetDoItems or AddEnumTypeNodeFromExtern runs.
        /// </summary>
        private GlobalVariables _globalVars;
        [XmlIgnore()]
        public GlobalVariables GlobalVars
        {
            get { return _globalVars; }
            set { _globalVars = value; }
        }
        // data items

        private List<LNodeInstIdInIED> _ParentLdList = new List<LNodeInstIdInIED>(10);
        /// <summary>
        /// Places where this type is used, with one entry per distinct IED, LD, instance and prefix
        /// combination, filled through AddItemToParentLogicalDeviceList.
        /// </summary>
        [XmlIgnore()]
        public List<LNodeInstIdInIED> ParentLogicalDeviceList
        {
            get { return _ParentLdList; }
            set { _ParentLdList = value; }
        }
        /// <summary>
        /// Parent template whose DOType, DAType and EnumType arrays are merged into every existence
        /// check. It must be set before SetDoItems or any FromExtern method runs; of the
        /// constructors, only the LEAF one sets it.
        /// </summary>
        private DataTypeTemplate _parentDataTypeTemplate;
        /// <summary>
        /// Backing array of the serialized DO elements. It stays null until SetDoItems or
        /// createCustomeLNode fills it; after that, later fills overwrite its leading slots with
        /// Array.Copy.
        /// </summary>
        private SDOItem[] doField;

        private string iedTypeField;

        private string lnClassField;

        // internal data items
        private string InIDField;
        /// <summary>
        /// No constructor creates these three lists, except that the DOTypes overload assigns
        /// doTypes. SetDoItems and the FromExtern methods call ToArray or Add on them, so the owner
        /// must assign them first.
        /// </summary>
        [XmlIgnore()]
        public List<DOType> doTypes
        {
            get { return _doTypes; }
            set { _doTypes = value; }
        }
        private List<DOType> _doTypes;
        [XmlIgnore()]
        public List<DAType> daTypes
        {
            get { return _daTypes; }
            set { _daTypes = value; }
        }
        private List<DAType> _daTypes;
        [XmlIgnore()]
        public List<EnumType> EnumTypes
        {
            get { return _enumTypes; }
            set { _enumTypes = value; }
        }
        private List<EnumType> _enumTypes;


        // derivative data items

        [XmlIgnore()]
        public DataTypeTemplate ParentDataTypeTemplate
        {
            get { return _parentDataTypeTemplate; }
            set { _parentDataTypeTemplate = value; }
        }
        /// <summary>
        /// Parameterless constructor used by XmlSerializer. iedType is set to empty because it is
        /// XmlIgnore and would otherwise stay null after deserializing.
        /// </summary>
        public LNodeType()
        {
            iedTypeField = string.Empty;
        }
        /// <summary>
        /// The leaf name without its functional constraint is the direct candidate, and lnClass
        /// plus lnInst is the string that gets trimmed from the end. GetLnClass also sets InIDField
        /// as a side effect.
        /// </summary>
        public LNodeType(LEAF leaf, DataTypeTemplate parent)
        {
            _parentDataTypeTemplate = parent;
            lnClassField = GetLnClass(leaf._leafNameWithOutFc, (leaf._lnClass + leaf._lnInst), leaf);
        }
        public LNodeType(string id, string lnClass, string iedType, string desc)
        {
            this.lnClass = lnClass;
            this.iedType = iedType;
            this.id = id;
            this.desc = desc;
        }
        public LNodeType(string id, string lnClass, List<DOType> DOTypes)
        {
            this.id = id;            
            this.lnClass = lnClass;
            this.doTypes = DOTypes;
        }
        public LNodeType(string id, string lnClass,  string desc)
        {
            this.id = id;
            this.lnClass = lnClass;
            this.desc = desc;
           
        }
        /// <summary>
        /// Serialized as repeated DO elements. The getter returns doField itself, so element
        /// changes made through it show up in this object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DO")]
        public SDOItem[] DO
        {
            get
            {
                return this.doField;
            }
            set
            {
                this.doField = value;
            }
        }

        /// <summary>
        /// Not serialized. CheckLNodeExist uses it together with lnClass as the key for reusing an
        /// existing node type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string iedType
        {
            get
            {
                return this.iedTypeField;
            }
            set
            {
                this.iedTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lnClass
        {
            get
            {
                return this.lnClassField;
            }
            set
            {
                this.lnClassField = value;
            }
        }

        /// <summary>
        /// Set only by GetLnClass: it holds the last character removed while trimming the instance
        /// name, and keeps its old value when no trimming happens.
        /// </summary>
        public string InID
        {
            get
            {
                return this.InIDField;
            }
            set
            {
                this.InIDField = value;
            }
        }


        /// <summary>
        /// Adds an entry to the parent logical device list only if it is not already present
        /// </summary>
        public void AddItemToParentLogicalDeviceList(string iedname, string ldname, string instID, string prifix)
        {
            // All four fields are compared with ordinal string Equals, so names that differ only
            // in case give separate entries.
            if (_ParentLdList.Count(f => (f.IEDName.Equals(iedname) && f.LDName.Equals(ldname) && f.InstID.Equals(instID) && f.Prifix.Equals(prifix))) > 0)
                return;

            _ParentLdList.Add(new LNodeInstIdInIED(iedname, ldname, instID, prifix));
        }
        /// <summary>
        /// A source name of four characters or fewer, or one that is already an lnClass in the
        /// standard, is returned unchanged. Otherwise strlnClass_lnInst loses one trailing
        /// character per pass until the rest is a standard lnClass or shorter than four characters.
        /// Example: "XCBR12", with XCBR in the standard, tests "XCBR12", then "XCBR1", then matches
        /// "XCBR".
        /// </summary>
        private string GetLnClass(string srcName, string strlnClass_lnInst, LEAF _leaf)
        {
            string existingLnClass = "";            
            if (srcName.Length <=4)           
                return srcName;
            if (Program._TemplateStadard.LNodeType.Count(f => f.lnClass.Equals(srcName)) > 0)
                return srcName;
            #region trim
            //trim(1) from end
            string sTempVal = strlnClass_lnInst;
            while (true)
            {
                // Below four characters no standard class is accepted, so the pass ends with no
                // match instead of trimming down to an empty string.
                if (sTempVal.Length < 4)
                {
                    existingLnClass = "";
                    break;
                }                
                if (Program._TemplateStadard.LNodeType.Count(f => f.lnClass.Equals(sTempVal)) > 0)
                {
                    existingLnClass = sTempVal;
                    break;
                }
                // Overwritten on each pass, so after a match it holds the first character after
                // the matched class; in the trace above it ends as "1".
                InIDField = sTempVal.Substring(sTempVal.Length - 1, 1);
                sTempVal = sTempVal.Substring(0, sTempVal.Length - 1);
                Thread.Sleep(1);
            }

            if (existingLnClass == "")
            {
                sTempVal =  strlnClass_lnInst;
                while (true)
                {
                    if (sTempVal.Length < 4)
                    {
                        existingLnClass = "";
                        break;
                    }                    
                    if (Program._TemplateStadard.LNodeType.Count(f => f.lnClass.Equals(sTempVal)) > 0)
                    {
                        existingLnClass = sTempVal;
                        break;
                    }
                    InIDField = sTempVal.Substring(sTempVal.Length - 1, 1);
                    sTempVal = sTempVal.Substring(0, sTempVal.Length - 1);
                    Thread.Sleep(1);
                }
            }


            // With no standard match at all, the class becomes the full input with its trailing
            // digits removed; for example, "ABCD12" becomes "ABCD".
            if (existingLnClass == "")
            {
                existingLnClass = AddCustomLNClass(strlnClass_lnInst,_leaf);
            }
            return existingLnClass;
            #endregion          
        }
        private string AddCustomLNClass(string strlnClass, LEAF _leaf)
        {
           return trimNumeric(strlnClass);
        }
        /// <summary>
        /// Recursively drops trailing characters for which Char.IsNumber is true, which includes
        /// non-ASCII digits, until the last character is not numeric.
        /// </summary>
        private string trimNumeric(string srcName)
        {
            if (Char.IsNumber(srcName[srcName.Length-1]))
                srcName = trimNumeric(srcName.Substring(0, srcName.Length - 1));
            return srcName;
        }
        /// <summary>
        /// Returns iedname + lnClassName + (number of listed node types with that lnClass, plus 1).
        /// For example, "IED1" and "MMXU" with two MMXU entries give "IED1MMXU3". A null or empty
        /// list gives suffix 1.
        /// </summary>
        public string GetId(string lnClassName, LNodeType[] LNodeList, string iedname, string lnID)
        {
            string originalLnClass = lnClassName;
            //create  Id
            if (LNodeList == null)
                return (iedname + originalLnClass + "1");
            if (LNodeList.Count() == 0)
                return (iedname + originalLnClass + "1");

            int LnIDCount = LNodeList.Count(f => f.lnClass.Equals(lnClassName));

            LnIDCount += 1;
            return (iedname + originalLnClass + LnIDCount);
        }
        /// <summary>
        /// Builds doField for one logical node in one LD. Each DO-level leaf whose name, or its
        /// IndexElimation form, is a DO of the standard node type with this lnClass becomes an
        /// SDOItem typed from that standard DO. fillDoTypes_SubItems then settles the numbered type
        /// and registers its DOType. Any exception is written to the log instead of propagating.
        /// </summary>
        public void SetDoItems(List<LEAF> srcLeaves, string lnLeafName, string LDeviceName, LNodeType lNodeType)
        {
            try
            {
                // get all leaves correspond to ld and ln Name
                List<LEAF> lNodeWithSubItems = srcLeaves.Where(x => x._leafNameWithOutFc.Contains(lnLeafName + "$") &&
                                                                x.LDName.Equals(LDeviceName)).ToList();
                // A name with exactly one '$' is a DO-level leaf; deeper names stay in
                // lNodeWithSubItems as DA and SDO material. The LN filter above uses Contains, so
                // lnLeafName + "$" may occur anywhere in the name.
                IEnumerable<LEAF> dolNodes = lNodeWithSubItems.Where(x => x._leafNameWithOutFc.Split('$').Length == 2);
                List<SDOItem> sdoCollection = new List<SDOItem>(10);
                // Looked up by the lnClass the constructor resolved. When the standard has no such
                // class, createCustomeLNode fills doField instead, and the loop below adds
                // nothing, because every DO lookup needs baseTemplateType.
                LNodeType baseTemplateType = Program._TemplateStadard.LNodeType.Where(f => f.lnClass.Equals(lnClassField)).FirstOrDefault();
                if (baseTemplateType == null)
                {
                    createCustomeLNode(lNodeType, lNodeWithSubItems, Program._TemplateStadard);
                }
                //=====fill do items for each one
                string sdoNme = "";
                SDOItem hardCodedSDO = null;
                string actualSdoName = "";
                SDOItem DoItem = null;
                DOType tempDOType = null;
                List<LEAF> dadoSubItems = null;
                // Pool of the DOTypes known so far: the parent template's plus this node's. It is
                // passed by ref, so types created for one DO are counted when numbering the next.
                List<DOType> tempCollection = new List<DOType>();
                if (_parentDataTypeTemplate.DOType != null)
                    tempCollection.AddRange(_parentDataTypeTemplate.DOType);
                tempCollection.AddRange(_doTypes.ToArray());
                foreach (LEAF leaf in dolNodes)
                {
                    string doSplit = leaf._leafNameWithOutFc.Split('$')[1];
                    actualSdoName = doSplit;
                    sdoNme = doSplit;

                    // A DO name already collected is skipped, so repeated leaves for the same DO
                    // give a single SDOItem.
                    if (sdoCollection.Count(f => f.name.Equals(sdoNme)) > 0)
                        continue;
                    DoItem = null ;
                    hardCodedSDO = null;
                    if (baseTemplateType != null)
                        hardCodedSDO = baseTemplateType.doField.Where(f => f.name.Equals(sdoNme)).FirstOrDefault();
                    if (hardCodedSDO == null)
                    {
                        // A one-character name that is not a standard DO is dropped without the
                        // IndexElimation retry.
                        if (sdoNme.Length == 1)
                            continue;
                        // Retries the lookup with the name as returned by
                        // DataTypeTemplate.IndexElimation, while the SDOItem keeps the name taken
                        // from the leaf.
                        sdoNme = DataTypeTemplate.IndexElimation(sdoNme);
                        if (baseTemplateType!=null)
                            hardCodedSDO = baseTemplateType.doField.Where(f => f.name.Equals(sdoNme)).FirstOrDefault();
                        if (hardCodedSDO == null)
                            continue;
                    }
                    if (!leaf._isUserDefined)
                        DoItem = new SDOItem(actualSdoName, this);
                    else
                        DoItem = new SDOItem(doSplit, this);
                    DoItem.GlobalVars = _globalVars;
                    // Starts at the first numbered variant of the standard type, for example
                    // DPC_1. Originaltype keeps the unnumbered standard type, and
                    // fillDoTypes_SubItems may still change type.
                    DoItem.type = hardCodedSDO.type + "_1";
                    DoItem.Originaltype = hardCodedSDO.type;
                    sdoCollection.Add(DoItem);
                    // tempDOType is carried across DOs: the DOType built for the previous DO is
                    // passed in and serves as the description fallback in AddDoTypeNode.
                    fillDoTypes_SubItems(ref dadoSubItems, ref lNodeWithSubItems, ref hardCodedSDO, ref tempCollection, ref DoItem, ref tempDOType, leaf);
                 
                }
                // When doField already exists, for example after createCustomeLNode, Array.Copy
                // overwrites its first sdoCollection.Count slots and keeps its length. It throws,
                // and the catch logs, if the new items outnumber the slots.
                if (doField != null)
                    Array.Copy(sdoCollection.ToArray(), doField, sdoCollection.Count);
                else
                    doField = sdoCollection.ToArray();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        #region  == do type actions  ==

      
        /// <summary>
        /// Picks the numbered type for DoItem by comparing its sub-leaves with each DOType in the
        /// pool whose cdc equals baseDo.type, then builds a DOType and registers it. ncount counts
        /// same-cdc DOTypes in pool order up to the match. The suffix is therefore the 1-based
        /// position of the matched DOType, or one past the last when a new type is needed.
        /// </summary>
        private void fillDoTypes_SubItems(ref List<LEAF> dadoSubItems, ref List<LEAF> lNodeWithSubItems, ref SDOItem baseDo, ref List<DOType> tempdoTypeCollection, 
                                          ref SDOItem DoItem, ref DOType tempDOType,LEAF leaf )
        {
            // leaf is the DOD from the scd
            // Sub-leaves are the longer names under this DO in the same IED, e.g.
            // "XCBR1$Pos$stVal" under "XCBR1$Pos".
            dadoSubItems = lNodeWithSubItems.Where(f => f._leafNameWithOutFc.Contains(leaf._leafNameWithOutFc + "$")
                                                  && f.IEDName.Equals(leaf.IEDName) && (f._leafNameWithOutFc.Length > leaf._leafNameWithOutFc.Length)
                                                  ).ToList();  // m_das from scd
            try
            {
                // INC types skip the matching and keep the type already set on DoItem.
                if ((baseDo != null) && baseDo.type != "INC")
                {
                    foreach (LEAF l in dadoSubItems)//linel DA or do
                    {
                        // These counters reset per sub-leaf only, so they keep accumulating across
                        // all DOTypes scanned for that sub-leaf.
                        int ncount = 0;
                        int nDAcount = 0;
                        int nDoCount = 0;
                        bool addNew = false;
                        foreach (DOType doType in tempdoTypeCollection)//baseline do from template
                        {
                            if (doType.cdc.Equals(baseDo.type))
                            {
                                ncount++;
                                if (doType.SDO != null)
                                {
                                    foreach (SDOItem sdo in doType.SDO)
                                    {
                                        // Matches by substring: the sub-leaf counts as holding
                                        // this SDO when "$" + name occurs anywhere in its full
                                        // name.
                                        if (l.LeafName.Contains("$" + sdo.name))
                                        {
                                            nDoCount++;
                                        }
                                    }
                                    // Any SDO hit ends the scan as a match. With no hit, the
                                    // DOType is marked as not matching but still goes through the
                                    // DA check below.
                                    if (nDoCount == 0 )
                                    {
                                        addNew = true;
                                    }
                                    else
                                    {
                                        addNew = false;
                                        break;
                                    }


                                }
                                if (doType.DA != null)
                                {
                                    foreach (DAItem da in doType.DA)
                                    {
                                        if (l.LeafName.Contains("$" + da.name))
                                        {
                                            nDAcount++;                                          
                                        }
                                    }
                                    // In C#, && binds before ||, so this reads nDAcount == 0 ||
                                    // (counts differ && XCBR && DPC). Together with the next test,
                                    // a DOType matches only when a DA name occurred and either the
                                    // DA count equals the sub-leaf count or the cdc is SPC, MV, or
                                    // DPC outside XCBR.
                                    if ((nDAcount == 0 )|| ((dadoSubItems.Count != doType.DA.Count())) && leaf._lnClass == "XCBR" && doType.cdc == "DPC")
                                    { 
                                        addNew = true;
                                        continue;
                                    }
                                    else if ((nDAcount == 0) || dadoSubItems.Count != doType.DA.Count() && doType.cdc != "DPC" && doType.cdc != "SPC" && doType.cdc != "MV"  )
                                    {
                                        addNew = true;
                                        continue;
                                    }
                                    else
                                    {
                                        addNew = false;
                                        break;
                                    }
                                }                                           
                            }
                        }
                        // With no DOType of this cdc in the pool, GoCBRef becomes ORG on baseDo
                        // itself. From SetDoItems, baseDo is the SDOItem held by the standard
                        // template, so later lookups of that standard DO see ORG.
                        if (ncount == 0 && baseDo.type == "GoCBRef")
                        {
                            baseDo.type = "ORG";
                            addNew = true;
                        }
                        else if(ncount == 0 && baseDo.type == "HWYE")
                        {
                            baseDo.type = "HWYE";
                            addNew = true;
                        }
                    

                        // Example: two DPC types in the pool and no match gives DPC_3 and stops
                        // scanning further sub-leaves. A match on the second gives DPC_2, and the
                        // next sub-leaf is still checked.
                        if (addNew)
                        {
                            DoItem.type = baseDo.type + "_" + (ncount + 1);
                            break;
                        }
                        else if (ncount > 0)
                        {
                            DoItem.type = baseDo.type + "_" + ncount; //1 to 1 map with existing do type;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            // For a leaf name containing MMXU1$A, a WYE_2 result is mapped back to WYE_1.
            if (leaf._leafNameWithOutFc.Contains("MMXU1$A")            
                && DoItem.type == "WYE_2")
            {
                DoItem.type = "WYE_1";
            }

            // Builds the DOType with id DoItem.type and cdc baseDo.type, after any ORG rename,
            // from the sub-leaves. baseDo is dereferenced here, so it must be non-null.
            tempDOType = AddDoTypeNode(DoItem.type, baseDo.type, dadoSubItems, leaf._leafNameWithOutFc, tempDOType);
            if (tempDOType != null)
            {
                // A DOType with neither DA nor SDO is dropped. CheckDoTypeExist may rename its id
                // before it is added; when that check reports an equal type, nothing is added and
                // the type name goes into SCLErrorCollection.
                if (tempDOType.DA != null || tempDOType.SDO != null)
                {
                    if (!CheckDoTypeExist(tempdoTypeCollection, tempDOType))
                    {
                        tempdoTypeCollection.Add(tempDOType);
                        _doTypes.Add(tempDOType);
                    }
                    else
                        _globalVars.SCLErrorCollection.Add("DOType _ " + DoItem.type);
                }
            }
        }
        #endregion
      
        /// <summary>
        /// Handles an lnClass absent from the standard. Each DO-level leaf takes its type from the
        /// first standard LNodeType that has a DO of that name, or from a new SDOItem built from
        /// the name. The pool starts empty here, so numbering only sees DOTypes created during this
        /// call, not the parent template's.
        /// </summary>
        private void createCustomeLNode(LNodeType lnClassName, List<LEAF> lNodeWithSubItems, DataTypeTemplate baseTemplateType)
        {
            try
            {
                IEnumerable<LEAF> dolNodes = lNodeWithSubItems.Where(x => x._leafNameWithOutFc.Split('$').Length == 2);
                string sdoNme = "";
                SDOItem baseDo = null;
                SDOItem DoItem = null;
                DOType tempDOType = null;
                List<SDOItem> sdoCollection = new List<SDOItem>(10);
                List<LEAF> dadoSubItems = null;
                List<DOType> tempCollection = new List<DOType>();
                foreach (LEAF leaf in dolNodes)
                {
                    sdoNme = leaf._leafNameWithOutFc.Split('$')[1];
                    foreach (LNodeType lnode in baseTemplateType.LNodeType)
                    {
                        if (lnode.doField != null)
                        {
                            baseDo = lnode.doField.Where(f => f.name.Equals(sdoNme)).FirstOrDefault();
                            if (baseDo != null)
                                break;
                        }
                    }
                    if (baseDo == null)
                    {
                        baseDo = new SDOItem(sdoNme, sdoNme, lnClassName);
                        baseDo.GlobalVars = _globalVars;
                    }

                    DoItem = new SDOItem(sdoNme, this);
                    DoItem.GlobalVars = _globalVars;
                    if (baseDo != null)
                    {
                        DoItem.type = baseDo.type + "_1";
                        DoItem.Originaltype = baseDo.type;
                        SDOItem check = null;
                        // Duplicate check by name and numbered type: while doField is null it
                        // checks the items gathered in this call, otherwise it checks doField.
                        if (doField == null)
                            check = sdoCollection.Where(f => f.type.Equals(DoItem.type) && f.name.Equals(sdoNme)).FirstOrDefault();
                        else
                            check = doField.Where(f => f.type.Equals(DoItem.type) && f.name.Equals(sdoNme)).FirstOrDefault();
                        if (check == null)
                        {
                            {
                                sdoCollection.Add(DoItem);
                                dadoSubItems = lNodeWithSubItems.Where(f => f._leafNameWithOutFc.Contains(leaf._leafNameWithOutFc + "$")
                                                                            && f._leafNameWithOutFc.Length > leaf._leafNameWithOutFc.Length).ToList();  // m_das from scd
                                fillDoTypes_SubItems(ref dadoSubItems, ref lNodeWithSubItems, ref baseDo, ref tempCollection, ref DoItem, ref tempDOType, leaf);
                            }
                        }

                    }
                }
                if (doField != null)
                    Array.Copy(sdoCollection.ToArray(), doField, sdoCollection.Count);
                else
                    doField = sdoCollection.ToArray();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }





        }
        #region ==do type create ====

        /// <summary>
        /// Add do id to stadard if do id is not found from scd, because it is not exist in template
        /// </summary>
        private DOType AddDoTypeNode(string doId, string cdc, List<LEAF> srcLeaves, string parentLeafName, DOType baseDO)
        {
            // Always returns a new DOType. The description comes from the first standard DOType
            // with this cdc; if the standard has none, it comes from baseDO, or is null when
            // baseDO is null.
            IEnumerable<DOType> m_doTypeColleciton = Program._TemplateStadard.DOType.Where(x => x.cdc.Equals(cdc)).Select(x => x);
            if (m_doTypeColleciton.Count() == 0)
            {
                return new DOType(doId, cdc, (baseDO != null ? baseDO.desc : null), srcLeaves, this, parentLeafName);
            }
            DOType BaseDoType = m_doTypeColleciton.ElementAt(0);
            return new DOType(doId, cdc, BaseDoType.desc, srcLeaves, this, parentLeafName);
        }
        /// <summary>
        /// Lets other code add a DOType. Results with neither DA nor SDO are discarded, and one
        /// that CheckDoTypeExist reports as present in the parent template or doTypes is not added.
        /// </summary>
        public void AddDoTypeNodeFromExtern(string doId, string cdc, List<LEAF> srcLeaves, string parentLeafName)
        {
            DOType tN = AddDoTypeNode(doId, cdc, srcLeaves, parentLeafName, null);
            if (tN == null)
                return;
            if (tN.DA == null && tN.SDO == null)
                return;

            List<DOType> checkExist = new List<DOType>();
            if (_parentDataTypeTemplate.DOType != null)
                checkExist.AddRange(_parentDataTypeTemplate.DOType);
            checkExist.AddRange(_doTypes.ToArray());
            if (!CheckDoTypeExist(checkExist, tN))
            {
                _doTypes.Add(tN);
            }
        }
        /// <summary>
        /// Returns true only when the cdc is found, the sub-items match an entry, and the cdc is
        /// not ACT, CMV, BCR or ENC. Otherwise it returns false after renaming id to cdc_ plus
        /// NextDOTypeID when the sub-items differ, or for those four cdcs even on a match. An LPL
        /// item keeps its id in both branches.
        /// </summary>
        private bool CheckDoTypeExist(List<DOType> parentList, DOType item)
        {
            DOType[] checkList = parentList.ToArray();
            if (item.CheckDoCdcExistInList(checkList))
            {//same cdc name available
                if (!item.DoExistWithSameSubItemsFromList(checkList))
                {//do not match sub items
                    if (item.cdc == "LPL" && item.id != (item.cdc + "_" + (item.NextDOTypeID(checkList))))
                    {
                        item.id = item.id;
                    }
                    else
                    item.id = item.cdc + "_" + (item.NextDOTypeID(checkList));


                }
                else if(item.cdc == "ACT" || item.cdc == "CMV" || item.cdc == "BCR" || item.cdc == "ENC")
                    item.id = item.cdc + "_" + (item.NextDOTypeID(checkList));
                else
                {//match all sub items
                    return true;

                }
            }
            return false;

        }
        /// <summary>
        /// Add Da id to stadard if da id is not found from scd, because it is not exist in template
        /// </summary>
        private DAType AddDaTypeNode(string daId, List<LEAF> srcLeaves, string parentLeafName, DOType baseParentDo)
        {
            // Returns null unless the standard has a DAType with exactly this id, compared
            // case-sensitively; otherwise it builds a new DAType from the leaves.
            IEnumerable<DAType> m_daTypeCollection = Program._TemplateStadard.DAType.Where(x => x.id.Equals(daId)).Select(x => x);
            if (m_daTypeCollection.Count() == 0)
            {
                return null;
            }
            return new DAType(daId, srcLeaves, this, parentLeafName, baseParentDo);
        }
        /// <summary>
        /// Returns the built DAType whenever the lookup succeeds, but adds it to daTypes only when
        /// it has BDA entries and is not an equal duplicate. A duplicate is returned as a fresh
        /// object rather than the stored one. An id clash with different sub-items renames it to
        /// ActualID_ plus NextDATypeID before it is added.
        /// </summary>
        public DAType AddDaTypeNodeFromExtern(string daId, List<LEAF> srcLeaves, string parentLeafName, DOType baseParentDo)
        {
            DAType m_daType = AddDaTypeNode(daId, srcLeaves, parentLeafName, baseParentDo);
            if (m_daType == null)
                return null;
            if (m_daType.BDA == null)
                return m_daType;
            List<DAType> checkExist = new List<DAType>();
            if (_parentDataTypeTemplate.DAType != null)
                checkExist.AddRange(_parentDataTypeTemplate.DAType);
            checkExist.AddRange(_daTypes.ToArray());
            if (m_daType.CheckDaIdExistInList(checkExist)) // check for da ref in LNodeType.DA, DAType.BDA none of the base template contains ref as masked da type, change masked ID
            {
                if (!m_daType.DaExistWithSameSubItemsFromList(checkExist))
                {
                    m_daType.id = m_daType.ActualID + "_" + (m_daType.NextDATypeID(checkExist));
                }
                else
                    return m_daType;                
            }
            _daTypes.Add(m_daType);
            return m_daType;
        }
        #endregion


        #region == Enum type elements ==
        /// <summary>
        /// Create Enum type to stadard if Enum is not found from scd, because it is not exist in template
        /// </summary>
        private EnumType AddEnumTypeNode(string EnumId)
        {
            // An exact id match returns the standard's own EnumType object. A case-insensitive
            // match in the standard, or failing that in its Private section, returns a new
            // EnumType with the requested id and the match's EnumVal, with a warning outside
            // simulation. Example: "abc" against a standard "Abc" yields id "abc". No match
            // returns null.
            IEnumerable<EnumType> m_EnumTypeCollection = Program._TemplateStadard.EnumType.Where(f => f.id.Equals(EnumId));
            if (m_EnumTypeCollection.Count() > 0)
            {
                return m_EnumTypeCollection.ElementAt(0);

            }
            else
            {//version update case is different 
                m_EnumTypeCollection = Program._TemplateStadard.EnumType.Where(f => f.id.ToLower().Equals(EnumId.ToLower()));
                if (m_EnumTypeCollection.Count() > 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                        _globalVars.AddMessageToSclFileGenMsgItems("Enum type: '" + EnumId + "' not found selected in standard. case mismatch found", LogTypes.Warning);
                    return new EnumType { id = EnumId, EnumVal = m_EnumTypeCollection.ElementAt(0).EnumVal };
                }
                else
                {//2 edition templatename is different
                    m_EnumTypeCollection = Program._TemplateStadard.Private.EnumType.Where(f => f.id.ToLower().Equals(EnumId.ToLower()));
                    if (m_EnumTypeCollection.Count() > 0)
                    {
                        if (!SCLGenerator.m_isSimulation)
                            _globalVars.AddMessageToSclFileGenMsgItems("Enum type: '" + EnumId + "' not found selected in standard. taken from addtion details", LogTypes.Warning);
                        return new EnumType { id = EnumId, EnumVal = m_EnumTypeCollection.ElementAt(0).EnumVal };

                    }
                }

            }
            return null;
        }
        /// <summary>
        /// Adds the enum only when no EnumType with exactly this id, compared case-sensitively,
        /// exists in the parent template or EnumTypes. Because AddEnumTypeNode also accepts case
        /// variants, a variant gets its own entry under the requested id. A failed lookup is
        /// reported as an error outside simulation.
        /// </summary>
        public void AddEnumTypeNodeFromExtern(string enumID)
        {
            List<EnumType> checkExist = new List<EnumType>();
            if (_parentDataTypeTemplate.EnumType != null)
                checkExist.AddRange(_parentDataTypeTemplate.EnumType);
            checkExist.AddRange(_enumTypes.ToArray());
            if (checkExist.Count(f => f.id.Equals(enumID)) == 0)
            {

                EnumType m_EnumType = AddEnumTypeNode(enumID);
                if (m_EnumType != null)
                {
                    _enumTypes.Add(m_EnumType);
                }
                else
                {
                    if (!SCLGenerator.m_isSimulation)
                        _globalVars.AddMessageToSclFileGenMsgItems("Enum type: '" + enumID + "' not found in the selected standard", LogTypes.Error);
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns the first collected node type with the same lnClass and iedType whose DO set
        /// equals this one: both null, or equal length with each of its DOs paired to a DO here of
        /// the same name and type. The count is of pairs; for example, A:X and B:Y against A:X and
        /// B:Y give 2, which equals Length. Otherwise it returns null.
        /// </summary>
        public LNodeType CheckLNodeExist(List<LNodeType> lNodeTypeColl)
        {
            if (lNodeTypeColl == null)
                return null;
            if (lNodeTypeColl.Count == 0)
                return null;
            var baseNodes = lNodeTypeColl.Where(f => (f.lnClass.Equals(lnClass) && f.iedType.Equals( iedType)));
            if (baseNodes.Count() == 0)
                return null;
            IEnumerable<SDOItem> sDOItems = null;
            foreach (LNodeType m_lNode in baseNodes)
            {
                if (m_lNode.DO == null && DO == null)
                    return m_lNode;
                else if (m_lNode.DO != null && DO != null && m_lNode.DO.Length.Equals(DO.Length))
                {                    
                    sDOItems = m_lNode.DO.SelectMany(f => DO.Where(x => x.name.Equals(f.name) && x.type.Equals(f.type)));
                    if (sDOItems.Count() == m_lNode.DO.Length)
                        return m_lNode;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Record of one place a logical node type is used, holding the IED name, LD name, instance id
    /// and prefix, which AddItemToParentLogicalDeviceList compares field by field.
    /// </summary>
    public class LNodeInstIdInIED
    {
        string _iedname;
        public string IEDName
        {
            get { return _iedname; }
            set { _iedname = value; }
        }
        string _ldname;
        public string LDName
        {
            get { return _ldname; }
            set { _ldname = value; }
        }
        string _instID;
        public string InstID
        {
            get { return _instID; }
            set { _instID = value; }
        }

        string _prifix;
        public string Prifix
        {
            get { return _prifix; }
            set { _prifix = value; }
        }

        public LNodeInstIdInIED(string ied, string ld, string instanceID, string prifix)
        {
            _iedname = ied;
            _ldname = ld;
            _instID = instanceID;
            _prifix = prifix;
        }
        /// <summary>
        /// Leaves all four fields null.
        /// </summary>
        public LNodeInstIdInIED()
        {

        }
    }
}
