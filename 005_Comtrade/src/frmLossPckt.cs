using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comtrade
{
    /// <summary>
    /// Lists the lost samples of each analog channel: the channel, the sample number and its time.
    /// </summary>
    public partial class frmLossPckt : Form
    {
        public frmLossPckt(List<AnalogChannel> chnls)
        {
            InitializeComponent();
            // A copied channel (the reference line) shares its source's list, so each loss shows once.
            foreach (LossPckt pckt in chnls.SelectMany(chnl => chnl.lossPcktLst).Distinct())
            {
                dataGridViewLoss.Rows.Add(dataGridViewLoss.Rows.Count + 1, pckt.chnlName, pckt.smplCount, pckt.smplTime);
            }
            lblCount.Text = "Lost samples: " + dataGridViewLoss.Rows.Count;
        }

        private void glassBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
