using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    /// <summary>
    /// One DataSet element of a logical node, with an FCDA entry for every leaf of the data set.
    /// The leaves must already carry the FC, LN class, instance and prefix that the template step
    /// derives from their names: "GGIO1$ST$Ind1$stVal" gives ldInst = the leaf's LD, lnClass
    /// "GGIO", lnInst "1", fc "ST", doName "Ind1" and daName "stVal"; deeper names join the rest
    /// with '.' ("MMXU1$MX$A$phsA$cVal$mag$f" gives doName "A", daName "phsA.cVal.mag.f").
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class DataSetElem
    {
        private string _name;
        private FCDAElem[] _fcda;

        public DataSetElem()
        {
        }

        /// <summary>
        /// flg is false when the data set has no name, in which case the element is not usable.
        /// </summary>
        public DataSetElem(DataSet dtst, LnElemBase parentLN, DataTemplate.DataTypeTemplate datatypeTemplate,
            out bool flg, GlobalVariables _GlobalVar)
        {
            _name = dtst.DataSetName;
            CreateFCDAs(dtst);
            flg = !string.IsNullOrEmpty(_name);
        }

        private void CreateFCDAs(DataSet dtst)
        {
            List<FCDAElem> fcdas = new List<FCDAElem>();
            foreach (LEAF leaf in dtst.Leaves)
            {
                if (string.IsNullOrEmpty(leaf._leafNameWithOutFc) || string.IsNullOrEmpty(leaf._lnClass))
                    continue;
                string[] parts = leaf._leafNameWithOutFc.Split('$');
                // A name without a data object below the logical node cannot be an FCDA.
                if (parts.Length < 2)
                    continue;
                string daName = parts.Length > 2 ? string.Join(".", parts, 2, parts.Length - 2) : null;
                fcdas.Add(new FCDAElem(string.IsNullOrEmpty(leaf.LDName) ? dtst.LDName : leaf.LDName,
                    leaf._lnClass, leaf._fcVal,
                    string.IsNullOrEmpty(leaf._lnPrifix) ? null : leaf._lnPrifix,
                    string.IsNullOrEmpty(leaf._lnInst) ? null : leaf._lnInst,
                    parts[1], daName));
            }
            if (fcdas.Count > 0)
                _fcda = fcdas.ToArray();
        }

        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlElement("FCDA")]
        public FCDAElem[] FCDA
        {
            get { return _fcda; }
            set { _fcda = value; }
        }
    }
}
