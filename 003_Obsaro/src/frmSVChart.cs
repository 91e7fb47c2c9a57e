/*
 * Shows a dialog that lists each svID from the global SV dataset collection once, sorted. It
 * returns the one the user picks through SelectedSVChart and DialogResult OK. Double-clicking the
 * list acts like Select, and Cancel returns DialogResult Cancel.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmSVChart : Form
    {
        public frmSVChart(GlobalVariables GlobalVars)
        {
            InitializeComponent();
            m_GlobalVars = GlobalVars;
            foreach (SVDataSet sv in m_GlobalVars._SVDatasetCollection)
            {
                // Several datasets can share an svID, and this check keeps the list to one entry
                // per svID.
                if (!listMACAddress.Items.Contains(sv.svID))
                {
                    listMACAddress.Items.Add(sv.svID);
                }
            }
        }

        public string SVName;

        private GlobalVariables m_GlobalVars;
        private string m_SelectedSVChart;
        public string SelectedSVChart
        {
            get { return m_SelectedSVChart; }
            set { m_SelectedSVChart = value; }
        }
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click does nothing and the dialog stays open.
            if (listMACAddress.SelectedItem != null)
            {
                m_SelectedSVChart = listMACAddress.SelectedItem.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void listMACAddress_DoubleClick(object sender, EventArgs e)
        {
            btnSelect_Click(null, null);
        }

    }
}
