/*
 * Builds one DA type of a data template from '$'-path leaves and compares it with DA types already
 * collected. The constructor keeps the template id as ActualID and uses it plus '_1' as the
 * serialized id. AddBDAs then takes the leaves one level below the parent path, and AddBDA
 * resolves each against the BDA list of the template DA type with that ActualID. Struct BDAs
 * recurse through the parent LNodeType to build nested DA types, whose ids replace the template
 * type names.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{

    [System.Xml.Serialization.XmlType]
    public class DAType
    {
        private GlobalVariables _globalVars;
        private string[] sBasicTypes = System.Enum.GetNames(typeof(BasicTypeEnum));
        [System.Xml.Serialization.XmlIgnore]
        public GlobalVariables GlobalVars
        {
            get { return _globalVars; }
            set { _globalVars = value; }
        }

        public DAType()
        {
        }

        private LNodeType _parentLNodeType;
        private string _actaulId;
        /// <summary>
        /// parentLNode must be non-null: its GlobalVars is read, and it builds the nested DA types.
        /// Example: daid 'X' gives ActualID 'X' and id 'X_1'.
        /// </summary>
        public DAType(string daid, List<LEAF> bdaitems, LNodeType parentLNode, string parentLeafName, DOType baseParentDo)
        {
            _parentLNodeType = parentLNode;
            _actaulId = daid;          
            _id = daid + "_1";
            _globalVars = parentLNode.GlobalVars;
            AddBDAs(bdaitems, parentLeafName, baseParentDo);
        }
        [System.Xml.Serialization.XmlIgnore]
        public string ActualID
        {
            get { return _actaulId; }
            set { _actaulId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public LNodeType ParentLNode
        {
            get { return _parentLNodeType; }
            set { _parentLNodeType = value; }
        }
        private BDAItem[] _bDAField;
        /// <summary>
        /// Uses the same level rule as DOType: with parentLeafName 'A$B', only three-segment leaves
        /// are used, named by their third segment. BDAs that resolve to null or have a null bType
        /// are dropped, and duplicates found by ContainInList are skipped. Exceptions are logged
        /// and swallowed.
        /// </summary>
        private void AddBDAs(List<LEAF> leaves, string parentLeafName, DOType baseParentDo)
        {
            try
            {
                int iparentLevel = parentLeafName.Split('$').Length;
                var lvLeaves = leaves.Where(x => x._leafNameWithOutFc.Split('$').Length.Equals(iparentLevel + 1));
                var niv = new List<BDAItem>(10);
                string name = "";
                BDAItem bda = null;
                foreach (LEAF lvLeaf in lvLeaves)
                {
                    name = lvLeaf._leafNameWithOutFc.Split('$')[iparentLevel];
                    bda = AddBDA(name, lvLeaf, leaves, parentLeafName, baseParentDo);
                    if (bda != null && bda.bType != null)
                    {
                        if (!bda.ContainInList(niv.ToArray()))
                        {
                            niv.Add(bda);
                        }
                    }
                }
                // A null array takes the list only when the list has items. An existing array has
                // its leading entries overwritten.
                if (_bDAField == null)
                {
                    if (niv != null && niv.Count() > 0)
                    {
                        _bDAField = niv.ToArray();
                    }
                }
                else
                {
                    System.Array.Copy(niv.ToArray(), _bDAField, niv.Count);
                }
            }
            catch(System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                ex.ToString();
            }
        }

        /// <summary>
        /// Returns null in four cases: no template DA type has ActualID; the name is not among its
        /// BDAs (which logs an error unless simulating); the bType is not a BasicTypeEnum name; or
        /// anything throws.
        /// </summary>
        private BDAItem AddBDA(string sDoDaName, LEAF lf, List<LEAF> leaves, string parentLeafName, DOType baseParentDo)
        {
            string leafname = lf._leafNameWithOutFc;
            try
            {
                var DaType = Program._TemplateStadard.DAType.Where(f => f.id.Equals(_actaulId));
                if (DaType.Count() == 0)
                {
                    return null;
                }
                var bda = DaType.ElementAt(0).BDA.Where(f => f.name.Equals(sDoDaName));
                if (bda.Count() == 0)
                {
                    if (!SCLGenerator.m_isSimulation)
                    {
                        _globalVars.AddMessageToSclFileGenMsgItems("DA item: '" + sDoDaName + "' not found in '" + leafname.Substring(0, leafname.LastIndexOf('$')) + "' DO type. Variable: " + lf.LeafName , AppLog.LogTypes.Error);
                    }
                    return null;
                }
                var daitem = bda.ElementAt(0);
                BDAItem bdaitem = null;
                if (sBasicTypes.Contains(daitem.bType))
                {
                    if (daitem.bType.Equals(BasicTypeEnum.Struct.ToString()))
                    {
                        // The nested type of a struct BDA takes the leaves exactly one level below
                        // leafname. baseParentDo is passed on unchanged.
                        int iparentLevel = leafname.Split('$').Length;
                        var lvLeaves = leaves.Where(x => x._leafNameWithOutFc.Contains(leafname) && (x._leafNameWithOutFc.Split('$').Length.Equals(iparentLevel + 1))).ToList();
                        bdaitem = new BDAItem(daitem.name, daitem.type, daitem.bType, _parentLNodeType);
                        var daString = _parentLNodeType.AddDaTypeNodeFromExtern(daitem.type, lvLeaves, leafname, baseParentDo);
                        if (daString != null)
                        {
                            bdaitem.type = daString.id;
                        }
                    }
                    else
                    {
                        // A default value that fails validation only adds a warning, and the BDA
                        // is still returned.
                        if (!DataItemDataValidator.ValidateDaValue(lf.DefaultValue, daitem.bType ,false) && !SCLGenerator.m_isSimulation)
                        {
                            _globalVars.AddMessageToSclFileGenMsgItems("Data validation failed. Value of Variable " + sDoDaName + " is not as per the standard. Variable: " + lf.LeafName, AppLog.LogTypes.Warning);
                        }
                        bdaitem = new BDAItem(daitem.name, daitem.type, daitem.bType, _parentLNodeType);
                    }
                    return bdaitem;
                }
            }
            catch { return null; }
            return null;
        }

        #region xml elements declaration
        [System.Xml.Serialization.XmlElement("BDA")]
        public BDAItem[] BDA
        {
            get { return _bDAField; }
            set { _bDAField = value; }
        }
        #endregion
        #region xml attribute declaration
        private string _id;
        [System.Xml.Serialization.XmlAttribute(DataType = "normalizedString")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion

        /// <summary>
        /// True when any listed DA type has the same ActualID. A null list gives false.
        /// </summary>
        public bool CheckDaIdExistInList(System.Collections.Generic.List<DAType> daTypeNode)
        {
            if (daTypeNode != null)
            {
                if (daTypeNode.Count(f => f.ActualID.Equals(_actaulId)) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the DO check, a single BDA equal in name, type and bType is enough for a match. A
        /// candidate with the same ActualID also counts as a match when either side has no BDAs.
        /// </summary>
        public bool DaExistWithSameSubItemsFromList(System.Collections.Generic.List<DAType> daTypeNode)
        {
            if (daTypeNode != null)
            {
                var refDaList = daTypeNode.Where(f => f.ActualID.Equals(_actaulId));
                foreach (var daList in refDaList)
                {
                    if (daList.BDA == null || BDA == null)
                        return true;
                    var samecount = daList.BDA.SelectMany(x => BDA.Where(f => f.name.Equals(x.name) && f.type == x.type && f.bType== x.bType));
                    if (samecount.Count() > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Counts the DA types with the same ActualID and adds one. A null list gives 1.
        /// </summary>
        public int NextDATypeID(List<DAType> daTypeNode)
        {
            if (daTypeNode != null)
            {
                return daTypeNode.Count(f => f.ActualID.Equals(_actaulId)) + 1;                
            }
            return 1;
        }

    }
}
