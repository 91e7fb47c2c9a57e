using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Shows the GOOSE (GOOSE) messages logged in GlobalVariables._GooseLoggedItems, one row per
    /// message. The timed refresh fills the list only while logging runs (timerstatus 1, set by
    /// frmParent's start/stop logging commands).
    /// </summary>
    public class frmGooseLog : frmLogBase
    {
        /// <summary>
        /// 1 while GOOSE logging runs, 0 when it is stopped.
        /// </summary>
        public static int timerstatus = 0;

        private static readonly string[] sColumnKeys = { "arrivalTime", "ctrlblockref", "datasetName", "appid", "MacAddress", "statChnageNo", "SeqChngeno", "TestMode", "needcommissioning", "noofdataitem" };

        public frmGooseLog(GlobalVariables GlobalVars)
            : base(GlobalVars, new string[] { "Arrival Time", "Control Block Reference", "Dataset Name", "App ID", "MAC Address", "State Change No", "Sequence No", "Test Mode", "Needs Commissioning", "No. of Data Items" })
        {
            this.Name = "frmGooseLog";
            this.btnClear.Click += new EventHandler(this.Clear_Click);
        }

        protected override void FillLog()
        {
            foreach (DataSet dataset in m_GlobalVars._GooseLoggedItems.CopyToArray())
            {
                lstLog.Items.Add(new ListViewItem(new string[] {
                    dataset.MsgArraivalTime.ToString("yyyy/MM/dd HH:mm:ss.fff"), dataset.ControlBlockRef, dataset.DataSetName,
                    dataset.GooseAPPID, dataset.SourceMACAddress, dataset.StateChangeNo, dataset.SeqNo.ToString(),
                    dataset.TestMode.ToString(), dataset.NeedCommissioning.ToString(), dataset.DataItemCount.ToString() }));
            }
        }

        protected override void refreshTimer_Tick(object sender, EventArgs e)
        {
            if (timerstatus == 1)
                base.refreshTimer_Tick(sender, e);
        }

        public void SetCultureInfo()
        {
            try
            {
                System.Resources.ResourceManager rm = SetCommonCulture();
                for (int i = 0; i < sColumnKeys.Length; i++)
                    lstLog.Columns[i].Text = rm.GetString(sColumnKeys[i]);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties the GOOSE log and the list.
        /// </summary>
        public void Clear_Click(object sender, EventArgs e)
        {
            m_GlobalVars._GooseLoggedItems.ClearAll();
            lstLog.Items.Clear();
        }
    }
}
