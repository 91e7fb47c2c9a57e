/*
 * Turns a node picked in a data-model tree into an FCDA. The level-1 ancestor supplies the
 * functional constraint. The level-0 ancestor's LN0 or LN tag supplies class, instance and prefix.
 * The picked node's tag decides how much of the data object tree is copied. Each copy is a cloned
 * DO whose DA list is replaced by only the items matching that constraint.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public class DataSetEditUtil
    {
        /// <summary>
        /// The LDevice argument is stored as ldInst unchanged. For an LN-level pick, doname and
        /// daname stay null, which is how a whole-LN FCDA can be told apart from a DO or DA
        /// reference.
        /// </summary>
        public static FCDA CreateFCDAElement(TreeNode node, string LDevice)
        {
            TreeNode valueNode = node;
            FCDA fcda = new FCDA();
            string fc = "";
            TreeNode fcNode = node;
            TreeNode LNnode = node;
            while (fcNode.Level != 1)
            {
                fcNode = fcNode.Parent;
            }
            fc = fcNode.Text;
            fcda.fc = fc;
            while (LNnode.Level != 0)
            {
                LNnode = LNnode.Parent;
            }
            LNodeType lnType = null;
            if (LNnode.Tag != null)
            {
                if (LNnode.Tag.GetType().Name == "LN0")
                {
                    LN0 LNLN0 = (LN0)LNnode.Tag;
                    fcda.lnClass = LNLN0.lnClass;
                    fcda.lnInst = LNLN0.inst;
                    fcda.ldInst = LDevice;
                    // LN0 carries no prefix, so an empty string is stored instead of leaving the
                    // field null.
                    fcda.prefix = "";
                    lnType = LNLN0.LNType;
                }
                else if (LNnode.Tag.GetType().Name == "LN")
                {
                    LN LNTemp = (LN)LNnode.Tag;
                    fcda.lnClass = LNTemp.lnClass;
                    fcda.lnInst = LNTemp.inst;
                    fcda.ldInst = LDevice;
                    fcda.prefix = LNTemp.prefix;
                    lnType = LNTemp.LNType;
                }
            }
            fcda.DORef = new List<DO>();
            if (valueNode.Tag.GetType().Name == "LNodeType")
            {
                // A data object with no attributes under this constraint is left out, so an
                // LN-level FCDA holds only DOs that contribute values.
                for (int i = 0; i < lnType.DOItems.Count; i++)
                {
                    List<object> DAitemList = lnType.DOItems[i].doType.GetDAItems(fc);
                    DO tempDO = (DO)lnType.DOItems[i].Clone();
                    tempDO.doType.DAItems.Clear();
                    if (DAitemList.Count > 0)
                    {
                        tempDO.doType.DAItems = DAitemList;
                        fcda.DORef.Add(tempDO);
                    }
                }
            }
            else if (valueNode.Tag.GetType().Name == "DO")
            {
                DO tempInfo = (DO)valueNode.Tag;
                DO tempDO2 = (DO)tempInfo.Clone();
                tempDO2.doType.DAItems.Clear();
                tempDO2.doType.DAItems = tempInfo.doType.GetDAItems(fc);
                fcda.doname = tempDO2.name;
                fcda.DORef.Add(tempDO2);
            }
            else if (valueNode.Tag.GetType().Name == "DA")
            {
                // A DA node's parent must carry the owning DO; its clone is trimmed to this one
                // attribute.
                DO doTemp = (DO)valueNode.Parent.Tag;
                DO tempDO3 = (DO)doTemp.Clone();
                tempDO3.doType.DAItems.Clear();
                DA daTemp = (DA)((DA)valueNode.Tag).Clone();
                tempDO3.doType.DAItems.Add(daTemp);
                fcda.doname = tempDO3.name;
                fcda.daname = daTemp.name;
                fcda.DORef.Add(tempDO3);
            }
            return fcda;
        }
    }
}
