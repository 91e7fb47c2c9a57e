/*
 * Walks a data object tree and moves the DADOIndex of each attribute and nested object at or after
 * a start position up or down by one, so that indexes stay consecutive when an item is inserted or
 * removed.
 */
using System;

using System.Windows.Forms;

using System.Xml.Serialization;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// For example, with StartIndex 3 and Increment true, an item at index 3 becomes 4 and one
        /// at index 2 stays as it is.
        /// </summary>
        private void UpdateItemIndexFromInnerDOs(DO ParentDo, int StartIndex, bool Increment)
        {
            try
            {
                // Attributes also shift IndexInDataset, so their dataset position moves together
                // with their DADOIndex.
                for (int iCtr = 0; iCtr < ParentDo.DAs.Count; iCtr++)
                {
                    if (ParentDo.DAs[iCtr].DADOIndex >= StartIndex)
                    {
                        if (Increment == true)
                        {
                            ParentDo.DAs[iCtr].DADOIndex++;
                            ParentDo.DAs[iCtr].IndexInDataset++;
                        }
                        else
                        {
                            ParentDo.DAs[iCtr].DADOIndex--;
                            ParentDo.DAs[iCtr].IndexInDataset--;
                        }
                    }
                }

                // Nested objects shift only DADOIndex; they carry no IndexInDataset here.
                for (int iCtr = 0; iCtr < ParentDo.InnerDO.Count; iCtr++)
                {
                    if (ParentDo.InnerDO[iCtr].DADOIndex >= StartIndex)
                    {
                        if (Increment == true)
                        {
                            ParentDo.InnerDO[iCtr].DADOIndex++;
                        }
                        else
                        {
                            ParentDo.InnerDO[iCtr].DADOIndex--;
                        }
                    }

                    // The recursion runs for every nested object, even one below StartIndex,
                    // because its children may still lie at or after it.
                    UpdateItemIndexFromInnerDOs(ParentDo.InnerDO[iCtr], StartIndex, Increment);
                }
            }
            catch (Exception Ex)
            {
                // An exception stops the walk and is only logged, so items shifted before it keep
                // their new index.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-UpdateItemIndexFromInnerDOs", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion
    }
}
