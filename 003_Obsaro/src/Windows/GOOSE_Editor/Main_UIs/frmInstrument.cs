/*
 * Lists saved devices in a grid and stores the instrument name of the last clicked row in
 * instrumentID. Select returns OK, and callers read instrumentID after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro.Windows.GOOSE_Editor.Main_UIs
{
    public partial class frmInstrument : Form
    {
        private GlobalVariables m_GlobalVars;
        public string instrumentID = string.Empty;
        public frmInstrument(GlobalVariables globalVars)
        {
            InitializeComponent();
            // Stays Cancel unless Select is pressed, so closing the window any other way reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
            m_GlobalVars = globalVars;            
            m_GlobalVars._ApplicationSettings.GetAvailableInstrument();
            foreach (KeyValuePair<string, string> kvp in GStaticVars._SavedDevices)
            {
                gridAvailableDevList.Rows.Add();
                // Shows the second comma-separated part of the key, so a key of "a,b,c" shows "b";
                // a key without a comma throws here.
                gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[0].Value = kvp.Key.Split(',')[1];
                gridAvailableDevList.Rows[gridAvailableDevList.RowCount - 1].Cells[1].Value = kvp.Value;
            }
            
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void gridAvailableDevList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click gives RowIndex -1 and an empty cell gives null; both throw and
                // are swallowed, leaving instrumentID unchanged.
                instrumentID = gridAvailableDevList[0, e.RowIndex].Value.ToString();
                if (!string.IsNullOrEmpty(instrumentID))
                {
                    lblInstrmnt.Text = instrumentID;
                }
            }
            catch
            {
            }
        }


    }
}
