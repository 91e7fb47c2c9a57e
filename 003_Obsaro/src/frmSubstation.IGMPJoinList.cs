/*
 * Rebuilds the shared IGMP subscription list from the dataset grid, turning each R-GOOSE row into
 * a multicast group entry plus its source address. The list is cleared first and then refilled in
 * grid order, so each call replaces earlier contents rather than merging with them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Fills the IGMP subscriptions the discovery joins (GlobalVariables.IGMPSubItem) from the
        /// R-GOOSE messages in the grid: one item per destination (multicast) address, with the
        /// source addresses of its messages.
        /// </summary>
        public void filliGMPJoinList()
        {
            try
            {
                m_GlobalVars.IGMPSubItem.Clear();
                // Grid rows are visited from 1 through RowCount inclusive. Rows whose column 0
                // carries no DataSet tag are skipped along with non-R-GOOSE rows.
                for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
                {
                    DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                    if (dataSet == null || syncGrdDataset[iRow, macroGOOSE_Type].Text != "R-GOOSE")
                    {
                        continue;
                    }
                    string multicastIP = syncGrdDataset[iRow, macroMulticast_Group_Address].Text.Trim();
                    string srcIP = syncGrdDataset[iRow, macroSource_IP_Address].Text.Trim();
                    if (multicastIP.Length == 0)
                    {
                        continue;
                    }
                    int index = m_GlobalVars.IGMPSubItem.FindIndex(x => x.multiIPAddress == multicastIP);
                    if (index < 0)
                    {
                        IGMPItem item = new IGMPItem();
                        item.multiIPAddress = multicastIP;
                        item.srcIPAddress = new List<string>();
                        m_GlobalVars.IGMPSubItem.Add(item);
                        index = m_GlobalVars.IGMPSubItem.Count - 1;
                    }
                    // A group is still created when the row has no source address; it then keeps
                    // an empty source list. Duplicate sources for the same group are stored once.
                    if (srcIP.Length > 0 && !m_GlobalVars.IGMPSubItem[index].srcIPAddress.Contains(srcIP))
                    {
                        m_GlobalVars.IGMPSubItem[index].srcIPAddress.Add(srcIP);
                    }
                }
            }
            catch (Exception Ex)
            {
                // On an exception the list keeps whatever was added before the failure.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Fill IGMP join list", Ex.Message, AppLog.LogTypes.AppError);
            }
        }
    }
}
