/*
 * A log window, built on frmLogBase, that lists polled values from the shared runtime collection
 * in nine columns, one row per item. Received time is shown to the millisecond. SetCultureInfo
 * applies only the base class's common culture settings. The clear button empties both the shared
 * collection and the list.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Shows the polled values logged in GlobalVariables._RuntimeLoggedItems, one row per value.
    /// </summary>
    public class frmRunTimeLog : frmLogBase
    {
        public frmRunTimeLog(GlobalVariables GlobalVars)
            : base(GlobalVars, new string[] { "Received Time", "IED Name", "LD Name", "Data Item", "Data Type", "Value", "Quality", "Time Stamp", "IP Address" })
        {
            this.Name = "frmRunTimeLog";
            this.btnClear.Click += new EventHandler(this.Clear_Click);
        }

        protected override void FillLog()
        {
            foreach (RuntimeLogItem item in m_GlobalVars._RuntimeLoggedItems.CopyToArray())
            {
                // Column order must match the header array given to the base; LeafName fills the
                // "Data Item" column.
                lstLog.Items.Add(new ListViewItem(new string[] {
                    item.RecviedTime.ToString("yyyy/MM/dd HH:mm:ss.fff"), item.IEDName, item.LDName, item.LeafName,
                    item.DataType, item.ItemValue, item.Quality, item.TimeStamp, item.IpAddress }));
            }
        }

        public void SetCultureInfo()
        {
            try
            {
                // The ResourceManager this returns is not used here, so no header of this form is
                // translated beyond what the base does.
                SetCommonCulture();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties the polling log and the list.
        /// </summary>
        public void Clear_Click(object sender, EventArgs e)
        {
            // Clearing the shared collection too keeps a later FillLog from showing the removed
            // items again.
            m_GlobalVars._RuntimeLoggedItems.ClearAll();
            lstLog.Items.Clear();
        }
    }
}
