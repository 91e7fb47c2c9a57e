/*
 * Borderless, centred wait dialog showing a cleaning message with a waiting progress bar.
 */
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmClearStatus : Form
    {
        public frmClearStatus()
        {
            InitializeComponent();
        }
    }
}
