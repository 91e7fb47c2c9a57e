/*
 * A log window, built on frmLogBase, that lists logged reports in five columns. FillLog takes the
 * array from CopyToArray on the shared report collection and adds one row per report. A report
 * with no header shows a blank arrival time and sequence number. The clear button empties both the
 * shared collection and the list.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Shows the reports logged in GlobalVariables._ReportLoggedItems, one row per report.
    /// </summary>
    public class frmReportLog : frmLogBase
    {
        public frmReportLog(GlobalVariables GlobalVars)
            : base(GlobalVars, new string[] { "Arrival Time", "Report ID", "Report Control Block", "Dataset", "Sequence No" })
        {
            this.Name = "frmReportLog";
            this.btnClear.Click += new EventHandler(this.Clear_Click);
        }

        protected override void FillLog()
        {
            foreach (RCB_INFO report in m_GlobalVars._ReportLoggedItems.CopyToArray())
            {
                ReportHeader header = report.Header;
                // The arrival time is shown to the millisecond (HH:mm:ss.fff), so reports within
                // the same second can be told apart. Values must stay in the same order as the
                // header array passed to the base.
                lstLog.Items.Add(new ListViewItem(new string[] {
                    header == null ? "" : header.ArraivalTime.ToString("yyyy/MM/dd HH:mm:ss.fff"), report.RptID, report.RcbRef,
                    report.DataSetRef, header == null ? "" : header.SqNum.ToString() }));
            }
        }

        public void SetCultureInfo()
        {
            try
            {
                // Only columns 0 and 3 get translated text; the other headers keep the English
                // names given to the base constructor.
                System.Resources.ResourceManager rm = SetCommonCulture();
                lstLog.Columns[0].Text = rm.GetString("arrivalTime");
                lstLog.Columns[3].Text = rm.GetString("datasetName");
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so a failed lookup leaves the form usable
                // with the headers it already had.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties the report log and the list.
        /// </summary>
        public void Clear_Click(object sender, EventArgs e)
        {
            // The shared store is emptied as well as the view, so refilling from it will not bring
            // the rows back.
            m_GlobalVars._ReportLoggedItems.ClearAll();
            lstLog.Items.Clear();
        }
    }
}
