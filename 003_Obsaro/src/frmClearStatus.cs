using System.Windows.Forms;
using ComException;
using COMTRADE;
using COMTRADEDataSetsRerunLib;
using COMTRADELIB;
using ObsaroChart;
using Obsaro.Common.Structures;
using Obsaro.Common.Utilities;
using Obsaro.Common.Communication;
using Obsaro.Common.Fileio;
using ObsaroTestSet;
using Obsaro.Common.NotesFileInterface;
using MyAssembly;
using netchartdmp;
using Obsaro.Common.Controls;

namespace Obsaro
{
    public partial class frmClearStatus : Form
    {
        /// <summary>
        /// Only builds the layout; nothing here closes the form, so whoever shows it must close it.
        /// </summary>
        public frmClearStatus()
        {
            InitializeComponent();
        }
    }
}
