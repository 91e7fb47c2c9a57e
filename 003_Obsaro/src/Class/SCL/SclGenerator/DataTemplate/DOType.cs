/*
 * Builds one DO type of a data template from a flat list of leaves, where each leaf path is made
 * of '$'-separated segments, and answers matching and numbering queries against other DO types.
 * The constructor passes the leaves to AddSDOsAndDAs. That method keeps only the leaves one
 * segment below the parent path and resolves each one through AddSDO (when the leaf type is
 * RT_STR_START) or AddDA. Both search the template DO types in Program._TemplateStadard that share
 * this cdc. Nested SDOs and struct DAs are created through the parent LNodeType, so it must be set
 * before resolution runs. The results end up in the SDO and DA arrays, which the XML serializer
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    [System.Xml.Serialization.XmlType]
    public class DOType
    {
        private GlobalVariables _globalVars;
        private LNodeType _parentLNodeType;
        /// <summary>
        /// Names of the BasicTypeEnum members. AddDA returns a DA from a matching template DO type
        /// only when that DA's bType is one of these names.
        /// </summary>
        private string[] sBasicTypes = System.Enum.GetNames(typeof(BasicTypeEnum));
        [System.Xml.Serialization.XmlIgnore]
        public GlobalVariables GlobalVars
        {
            get { return _globalVars; }
            set { _globalVars = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public LNodeType ParentLNodeType
        {
            get { return _parentLNodeType; }
            set { _parentLNodeType = value; }
        }

        /// <summary>
        /// Working lists filled by AddSDOsAndDAs. At the end of that method they are copied into
        /// the serialized SDO and DA arrays.
        /// </summary>
        private System.Collections.Generic.List<DAItem> _daCollection = new List<DAItem>(10);
        private System.Collections.Generic.List<SDOItem> _sdoCollection = new List<SDOItem>(10);
        public DOType()
        {
        }

        /// <summary>
        /// parentLNodetype must be non-null: its GlobalVars is read here, and it later creates the
        /// nested DO and DA types. parentLeafName is the '$' path of this DO. The leaves may also
        /// hold deeper paths, which are passed on to build nested types.
        /// </summary>
        public DOType(string idVal, string cdcVal, string desc, List<LEAF> leaves, LNodeType parentLNodetype, string parentLeafName)
        {
            id = idVal;
            cdc = cdcVal;
            _descField = desc;
            // Left null, so XmlSerializer writes no iedType attribute for types built here.
            _iedTypeField = null;
            _parentLNodeType = parentLNodetype;
            _globalVars = parentLNodetype.GlobalVars;
            _leavesInDo = leaves.ToArray();
            AddSDOsAndDAs(leaves, parentLeafName);
        }

        /// <summary>
        /// Each child comes from a leaf exactly one level below parentLeafName. Example:
        /// parentLeafName 'A$B' gives iparentLevel 2, so 'A$B$stVal' (three segments) is kept with
        /// name 'stVal', while 'A$B$q$x' is only used when a nested type is built. Any exception is
        /// logged and swallowed, so the arrays may stay unset.
        /// </summary>
        private void AddSDOsAndDAs(List<LEAF> leaves, string parentLeafName)
        {
            try
            {
                int iparentLevel = parentLeafName.Split('$').Length;
                var dolvLeaves = leaves.Where(x => x._leafNameWithOutFc.Split('$').Length.Equals(iparentLevel + 1));
                string name = "";
                DAItem baseDaTpe = null;
                SDOItem sD = null;
                bool isSdo = false;
                // Cleared so that a second call does not carry over items from an earlier one.
                _sdoCollection.Clear();
                _daCollection.Clear();
                foreach(LEAF leaf in dolvLeaves)
                {
                    isSdo = false;
                    name = leaf._leafNameWithOutFc.Split('$')[iparentLevel];
                    // A structure-start leaf is tried as an SDO first. If AddSDO returns null, the
                    // same leaf falls through to the DA path below.
                    if (leaf.IEC61850_Type.Equals("RT_STR_START"))
                    {
                        sD = AddSDO(name, leaf._leafNameWithOutFc, leaves, parentLeafName);
                        if (sD == null)
                        {
                            isSdo = false;
                        }
                        else
                        {
                            isSdo = true;
                            if (!sD.ContainInList(_sdoCollection.ToArray()))
                            {
                                _sdoCollection.Add(sD);
                            }
                        }
                    }
                    if (!isSdo)
                    {
                        // A null result here can also follow AddDA having already built a nested
                        // DO type for an unmatched name, and the error below is still logged.
                        baseDaTpe = AddDA(name, leaf._leafNameWithOutFc, leaves, parentLeafName);
                        if (baseDaTpe == null)
                        {
                            if (!SCLGenerator.m_isSimulation)
                            {
                                _globalVars.AddMessageToSclFileGenMsgItems("DA item: '" + name + "' not found in '" + parentLeafName.Substring(0, parentLeafName.LastIndexOf('$')) + "' DO type. Variable: " + leaf.LeafName, AppLog.LogTypes.Error);
                            }
                        }
                        else
                        {
                            // Duplicates are skipped. A non-struct DA counts as a duplicate when
                            // its name is already present; a struct DA only when both name and
                            // type match. So struct DAs with the same name but different created
                            // DAType ids are both kept.
                            if (!baseDaTpe.bType.Equals(BasicTypeEnum.Struct.ToString()))
                            {
                                if (_daCollection.Where(f => f.name.Equals(baseDaTpe.name)).Count() > 0)
                                    continue;
                            }
                            else
                            {
                                if (_daCollection.Where(f => f.name.Equals(baseDaTpe.name) && f.type.Equals(baseDaTpe.type)).Count() > 0)
                                    continue;
                            }
                            if (!SCLGenerator.m_isSimulation)
                            {
                                // The leaf's default value is checked against the basic type. A
                                // failure only adds a warning, and the DA is still added.
                                if (!DataItemDataValidator.ValidateDaValue(leaf.DefaultValue, baseDaTpe.bType, false))
                                {
                                    _globalVars.AddMessageToSclFileGenMsgItems("Data validation failed. Value of Variable " + name + " is not as per the standard. Variable: " + leaf.LeafName, AppLog.LogTypes.Warning);
                                }
                            }
                            _daCollection.Add(baseDaTpe);
                        }
                    }
                }
                // A null array is replaced by the list, but only when the list has items. An
                // existing array is overwritten from its start with the list's items, and any
                // entries past the list's count stay in place.
                if (_sDOField == null)
                {
                    if (_sdoCollection != null && _sdoCollection.Count() > 0)
                    {
                        _sDOField = _sdoCollection.ToArray();
                    }
                }
                else
                {
                    System.Array.Copy(_sdoCollection.ToArray(), _sDOField, _sdoCollection.Count);
                }
                if (_dAField == null)
                {
                    if (_daCollection != null && _daCollection.Count() > 0)
                    {
                        _dAField = _daCollection.ToArray();
                    }
                }
                else
                {
                    System.Array.Copy(_daCollection.ToArray(), _dAField, _daCollection.Count);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                ex.ToString();
            }
        }

        /// <summary>
        /// Resolves the name against the SDO list of the first template DO type with this cdc. On a
        /// match, the parent LNodeType builds a nested DO type named after the template type plus
        /// '_1', using the leaves under leafname. The returned SDOItem points to that name; for
        /// example, template type 'X' yields 'X_1'. Returns null when there is no template DO type,
        /// no SDO list, or no matching SDO. Only the last case logs an error.
        /// </summary>
        private SDOItem AddSDO(String sDoDaName, string leafname, List<LEAF> leaves, string parentLeafName)
        {
            var doTypes = Program._TemplateStadard.DOType.Where(x => x.cdc.Equals(cdc));
            if (doTypes.Count() == 0)
            {
                return null;
            }
            if (doTypes.ElementAt(0).SDO == null)
            {
                return null;
            }                
            var matchingSdos = doTypes.ElementAt(0).SDO.Where(x => x.name.Equals(sDoDaName));
            if (matchingSdos.Count() == 0)
            {
                if (!SCLGenerator.m_isSimulation)
                {
                    _globalVars.AddMessageToSclFileGenMsgItems("SDO item: '" + sDoDaName + "' not found in '" + leafname.Substring(0, leafname.LastIndexOf('$')) + "' DO type. Variable: " + leafname, AppLog.LogTypes.Error);
                }
                return null;
            }

            var sdoItem = matchingSdos.ElementAt(0);
            int iparentLevel = leafname.Split('$').Length;            
            // Keeps the leaves whose path contains leafname and has at least one more segment,
            // which is everything below the SDO.
            var newLeaves = leaves.Where(x => (x._leafNameWithOutFc.Contains(leafname) && (!(x._leafNameWithOutFc.Split('$').Length < iparentLevel + 1)))).ToList();
            _parentLNodeType.AddDoTypeNodeFromExtern(sdoItem.type + "_1", sdoItem.type, newLeaves, leafname);
            return new SDOItem(sdoItem.name, (sdoItem.type + "_1"), _parentLNodeType);
        }

        /// <summary>
        /// Returns a fresh DAItem built from a template DA, copying pre, fc, dchg, dupd and qchg,
        /// so template objects are not handed out. Which templates are searched depends on whether
        /// any template DO type has this cdc. A null result makes AddSDOsAndDAs log a 'not found'
        /// error.
        /// </summary>
        private DAItem AddDA(String sDoDaName, string leafname, List<LEAF> leaves, string parentLeafName)
        {
            var doTypes = Program._TemplateStadard.DOType.Where(x => x.cdc.Equals(cdc));
            if (doTypes.Count() == 0)
            {

                // No template DO type has this cdc. The first DA named sDoDaName is taken from any
                // template DO type, in template order.
                DAItem da = null;
                foreach (DOType doTypeNode in Program._TemplateStadard.DOType)
                {
                    bool found = false;
                    foreach (DAItem dai in doTypeNode.DA)
                    {
                        if (dai.name.Equals(sDoDaName))
                        {
                            da = dai;
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
                if (da != null)
                {
                    DAItem daIem = new DAItem(da.name, da.type, da.bType, _parentLNodeType);
                    daIem.pre = da.pre;
                    daIem.fc = da.fc;
                    daIem.dchg = da.dchg;
                    daIem.dupd = da.dupd;
                    daIem.qchg = da.qchg;
                    DAType datypeExtern = null;

                    // For ENC/ENS, an INT32 DA becomes an Enum whose type is the second path
                    // segment. Only the new item is changed; the template item stays as it is.
                    if (cdc.Equals("ENC") || cdc.Equals("ENS"))
                    {
                        if (da.bType.Equals("INT32"))
                        {
                            daIem.bType = "Enum";
                            daIem.type = leafname.Split('$')[1].ToString();
                        }
                    }

                    // A struct DA gets its own DA type, built from the leaves under leafname that
                    // lie more than one level below parentLeafName. If building returns null or
                    // throws, the template type name is kept.
                    if (da.bType.Equals(BasicTypeEnum.Struct.ToString()))
                    {
                        int iparentLevel = parentLeafName.Split('$').Length;
                        var refinedlvLeaves = leaves.Where(x => x._leafNameWithOutFc.Contains(leafname) && (x._leafNameWithOutFc.Split('$').Length > iparentLevel + 1)).Select(a => a).ToList();
                        try
                        {
                            if (doTypes.Count() == 0)
                                datypeExtern = _parentLNodeType.AddDaTypeNodeFromExtern(da.type, refinedlvLeaves.ToList(), leafname, null);
                            else
                                datypeExtern = _parentLNodeType.AddDaTypeNodeFromExtern(da.type, refinedlvLeaves.ToList(), leafname, doTypes.ElementAt(0));

                        }
                        catch
                        {
                            datypeExtern = null;
                        }
                    }
                    if (datypeExtern != null)
                    {
                        daIem.type = datypeExtern.id;
                    }
                    return daIem;
                }
            }
            else if (doTypes.Count() > 0)
            {
                if (doTypes.ElementAt(0).DA != null)
                {
                    // Matches by DA name first, then falls back to a DA whose fc equals the name.
                    var dafrom_daContainer = doTypes.ElementAt(0).DA.Where(f => f.name.Equals(sDoDaName));
                    if (dafrom_daContainer.Count() == 0)
                    {
                        dafrom_daContainer = doTypes.ElementAt(0).DA.Where(f => f.fc.Equals(sDoDaName));
                    }
                    if (dafrom_daContainer.Count() == 0)
                    {
                        // No DA matched. The leaves below parentLeafName are handed to the parent
                        // LNodeType as a nested DO type named cdc plus '_1' (for example 'SPS_1').
                        // Null is returned, so the caller also logs a missing DA.
                        var sDotypes = Program._TemplateStadard.DOType.Where(x => x.cdc.Equals(cdc));
                        if (sDotypes.Count() > 0)
                        {
                            int iparentLevel = parentLeafName.Split('$').Length;
                            var refinedlvLeaves = leaves.Where(x => x._leafNameWithOutFc.Contains(parentLeafName) && (x._leafNameWithOutFc.Split('$').Length > iparentLevel + 1)).ToList();
                            _parentLNodeType.AddDoTypeNodeFromExtern(cdc + "_1", cdc, refinedlvLeaves, parentLeafName);
                            return null;
                        }
                        else
                        {
                            return null; //No need to treat this list is not applicable
                        }
                    }

                    if (dafrom_daContainer.Count() == 0)
                    {
                       
                            if(!SCLGenerator.m_isSimulation)
                            {
                                _globalVars.AddMessageToSclFileGenMsgItems("DA item: " + sDoDaName + " not found in '" + leafname.Substring(0, leafname.LastIndexOf('$')) + "' DO type. Variable: " + leafname, AppLog.LogTypes.Error);
                            }
                        return null;
                    }

                    DAItem da = dafrom_daContainer.ElementAt(0);
                    // Only DAs whose bType is a BasicTypeEnum name are returned; any other bType
                    // falls through to null.
                    if (sBasicTypes.Contains(da.bType))
                    {
                        DAType datypeExtern = null;
                        string daBType = da.bType;
                        string daType = da.type;
                        // The same ENC/ENS rule as above, applied to locals before the item is
                        // built. Example: leafname 'A$Mod$stVal' gives an Enum of type 'Mod'.
                        if (cdc.Equals("ENC") || cdc.Equals("ENS"))
                        {
                            if (daBType.Equals("INT32"))
                            {
                                daBType = "Enum";
                                daType = leafname.Split('$')[1].ToString();
                            }
                        }
                        // Unlike the first branch, there is no local exception handling here. A
                        // throw reaches the catch in AddSDOsAndDAs and ends that whole pass.
                        if (da.bType.Equals(BasicTypeEnum.Struct.ToString()))
                        {
                            int iparentLevel = parentLeafName.Split('$').Length;
                            var refinedlvLeaves = leaves.Where(x => x._leafNameWithOutFc.Contains(leafname) && (x._leafNameWithOutFc.Split('$').Length > iparentLevel + 1)).Select(a => a).ToList();
                            datypeExtern = _parentLNodeType.AddDaTypeNodeFromExtern(da.type, refinedlvLeaves.ToList(), leafname, doTypes.ElementAt(0));
                        }
                        DAItem daIem = new DAItem(da.name, daType, daBType, _parentLNodeType);
                        daIem.pre = da.pre;
                        daIem.fc = da.fc;
                        daIem.dchg = da.dchg;
                        daIem.dupd = da.dupd;
                        daIem.qchg = da.qchg;
                        if (datypeExtern != null)
                        {
                            daIem.type = datypeExtern.id;
                        }
                        return daIem;
                    }
                }
            }
            return null;

        }


        #region xml elements declaration
        /// <summary>
        /// Serialized as repeated SDO and DA elements. They remain null unless AddSDOsAndDAs found
        /// items or they are set from outside.
        /// </summary>
        private SDOItem[] _sDOField;
        [System.Xml.Serialization.XmlElement("SDO")]
        public SDOItem[] SDO
        {
            get { return _sDOField; }
            set { _sDOField = value; }
        }
        private DAItem[] _dAField;

        [System.Xml.Serialization.XmlElement("DA")]
        public DAItem[] DA
        {
            get { return _dAField; }
            set { _dAField = value; }
        }
        #endregion

        #region xml attribute declaration
        string _iedTypeField;

        [System.Xml.Serialization.XmlAttribute(DataType = "normalizedString")]
        public string iedType
        {
            get { return _iedTypeField; }
            set { _iedTypeField = value; }
        }
        private string _id;

        [System.Xml.Serialization.XmlAttribute(DataType = "normalizedString")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _cdcField;

        [System.Xml.Serialization.XmlAttribute]
        public string cdc
        {
            get { return _cdcField; }
            set { _cdcField = value; }
        }
        #endregion
        #region custom objects declaration
        /// <summary>
        /// To get extra information
        /// </summary>
        private string _descField;
        [System.Xml.Serialization.XmlIgnore]
        public string desc
        {
            get { return _descField; }
            set { _descField = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string name;
        #endregion

        /// <summary>
        /// Array copy of the leaves given to the constructor.
        /// </summary>
        private LEAF[] _leavesInDo;

        /// <summary>
        /// True when any DO type in the array has the same cdc. A null array gives false.
        /// </summary>
        public bool CheckDoCdcExistInList(DOType[] doTypeNode)
        {
            if (doTypeNode != null)
            {
                if (doTypeNode.Count(f => f.cdc.Equals(cdc)) > 0)
                {
                    return true;
                }
            } return false;
        }

        /// <summary>
        /// Looks for a DO type with the same cdc and the same children. DAs match when both arrays
        /// are non-null, have equal length, and every DA here finds a candidate DA with equal name,
        /// type and bType. SDOs must then either be null on both sides, or have equal length and
        /// full matches on name and type. If both DA arrays are null, there is never a match.
        /// </summary>
        public bool DoExistWithSameSubItemsFromList(DOType[] doTypeNode)
        {
            if (doTypeNode != null)
            {
                var refDoList = doTypeNode.Where(f => f.cdc.Equals(cdc));
                bool sameFound = false;
                int countSameItems = 0;
                foreach (var doList in refDoList)
                {

                    sameFound = false;
                    if (doList.DA != null && this.DA != null)
                    {
                        countSameItems = this.DA.Count();
                        if (!doList.DA.Count().Equals(countSameItems))
                            continue;
                        // Distinct removes repeats of the same DA object from this.DA, so the
                        // count equals the DA count only when each DA has a partner. Example:
                        // stVal, q and t on both sides give three distinct hits.
                        var samecount = doList.DA.SelectMany(x => this.DA.Where(f =>f.name.Equals(x.name) && f.type == x.type && f.bType == x.bType)).Distinct();
                        if (samecount.Count() == countSameItems)
                        {
                            sameFound = true;
                        }
                    }
                    // When neither side has SDOs, the result is decided by this first such
                    // candidate, and later candidates are not examined.
                    if (doList.SDO == null && this._sDOField == null)
                    {
                        if (sameFound)
                            return true;
                        else return false;
                    }
                    // When only one side has SDOs, this candidate does not match.
                    if (doList.SDO == null || this._sDOField == null)
                        continue;
                    countSameItems = this.SDO.Count();
                    if (doList.SDO.Count().Equals(countSameItems))
                    {
                        // There is no Distinct here: the raw number of name-and-type hits must
                        // equal the SDO count.
                        var samecount = doList.SDO.SelectMany(x => this.SDO.Where(f => f.name.Equals(x.name) && f.type == x.type  ));
                        if (samecount.Count() == countSameItems)
                        {
                            if (sameFound)
                                return true;
                        }
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Counts the DO types with this cdc and adds one. For example, two existing 'SPS' types
        /// give 3, and a null array gives 1.
        /// </summary>
        public int NextDOTypeID(DOType[] doTypeNode)
        {
            if (doTypeNode != null)
            {
                return doTypeNode.Count(f => f.cdc.Equals(_cdcField)) + 1;
            }
            return 1;
        }
    }
}
