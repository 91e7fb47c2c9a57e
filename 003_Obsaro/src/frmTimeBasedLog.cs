/*
 * Merges three logs into one list view sorted by arrival time. FillLog takes a snapshot of the
 * GOOSE, report and polling collections in GlobalVariables. It turns each entry into a time key
 * plus three text cells, sorts the entries by time and appends them to lstLog. The four column
 * headers passed to the base form in the constructor must match the time text and those three
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// The time-aligned view: the GOOSE, report and polling logs in one list, ordered by the
    /// time each item arrived. Clear empties the view only; the logs stay.
    /// </summary>
    public class frmTimeBasedLog : frmLogBase
    {
        public frmTimeBasedLog(GlobalVariables GlobalVars)
            : base(GlobalVars, new string[] { "Time", "Log", "Source", "Details" })
        {
            this.Name = "frmTimeBasedLog";
            this.btnClear.Click += new EventHandler(this.btnClearLog_Click);
        }

        /// <summary>
        /// Appends rows without clearing lstLog first. Reports whose Header is null have no arrival
        /// time and are left out.
        /// </summary>
        protected override void FillLog()
        {
            List<KeyValuePair<DateTime, string[]>> rows = new List<KeyValuePair<DateTime, string[]>>();
            foreach (DataSet dataset in m_GlobalVars._GooseLoggedItems.CopyToArray())
                rows.Add(new KeyValuePair<DateTime, string[]>(dataset.MsgArraivalTime,
                    new string[] { "GOOSE", dataset.ControlBlockRef, "stNum " + dataset.StateChangeNo + ", sqNum " + dataset.SeqNo }));
            foreach (RCB_INFO report in m_GlobalVars._ReportLoggedItems.CopyToArray())
                if (report.Header != null)
                    rows.Add(new KeyValuePair<DateTime, string[]>(report.Header.ArraivalTime,
                        new string[] { "Report", report.RcbRef, report.RptID + ", sqNum " + report.Header.SqNum }));
            foreach (RuntimeLogItem item in m_GlobalVars._RuntimeLoggedItems.CopyToArray())
                rows.Add(new KeyValuePair<DateTime, string[]>(item.RecviedTime,
                    new string[] { "Polling", item.IEDName + "/" + item.LDName, item.LeafName + " = " + item.ItemValue }));
            // List.Sort is not stable, so entries with the same arrival time may appear in any
            // order among themselves.
            rows.Sort((a, b) => a.Key.CompareTo(b.Key));
            foreach (KeyValuePair<DateTime, string[]> row in rows)
                lstLog.Items.Add(new ListViewItem(new string[] { row.Key.ToString("yyyy/MM/dd HH:mm:ss.fff"), row.Value[0], row.Value[1], row.Value[2] }));
        }

        public void setCultureInfo()
        {
            try
            {
                SetCommonCulture();
            }
            catch (Exception ex)
            {
                // Culture errors are only logged and not rethrown.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void btnClearLog_Click(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
        }
    }
}
