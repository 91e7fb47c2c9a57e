/*
 * Callers fill ChartSizes, call SetFonts and show the form. On Load the grid gets one row per
 * distinct chart name. Apply checks every height, writes each back to all entries with that name,
 * and sets ProcessCommand. Callers then read the font properties. The constructor applies the
 * language texts, so they show on first display.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Comtrade.ClassFiles;

namespace Comtrade
{
    /// <summary>
    /// Chart settings: the height of each chart and the font sizes of the x axis, the y axis and
    /// the signal names. ProcessCommand is true only when Apply accepted the values.
    /// </summary>
    public partial class frmChartSetting : Form
    {
        /// <summary>
        /// Must be filled before the form loads, because Load reads it. Apply changes these same
        /// objects in place rather than returning new ones.
        /// </summary>
        public List<ChartHelper> ChartSizes = new List<ChartHelper>();
        public bool ProcessCommand;
        /// <summary>
        /// These defaults stay in use unless setLanguage replaces them.
        /// </summary>
        private string m_msg2 = "The value entered is invalid.";
        private string m_msg2Title = "Validation Error";

        public frmChartSetting(string langFile)
        {
            InitializeComponent();
            setLanguage(langFile);
        }

        public int XAxisFontSize { get { return Convert.ToInt32(numXAxisFont.Value); } }
        public int YAxisFontSize { get { return Convert.ToInt32(numYAxisFont.Value); } }
        public int SignalFontSize { get { return Convert.ToInt32(numSignalFont.Value); } }

        public void SetFonts(int x, int y, int signal)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values outside 5 to 20. The
            // values are set in order, so an invalid y leaves x already changed.
            numXAxisFont.Value = x;
            numYAxisFont.Value = y;
            numSignalFont.Value = signal;
        }

        private void setLanguage(string langFile)
        {
            try
            {
                // If the resource set is missing, the first GetString throws and is logged. Texts
                // assigned before the failure stay, and the rest keep their designer values.
                ResourceManager resManager = new ResourceManager("Comtrade.ResourceFiles.frmChartSetting." + langFile,
                    typeof(frmChartSetting).Assembly);
                this.Text = resManager.GetString("Title");
                this.lblCharts.Text = resManager.GetString("Charts");
                this.dataGridViewHeights.Columns[0].HeaderText = resManager.GetString("Chart");
                this.dataGridViewHeights.Columns[1].HeaderText = resManager.GetString("Height");
                this.glassBtnApply.Text = resManager.GetString("Apply");
                this.glassBtnCancel.Text = resManager.GetString("Cancel");
                m_msg2 = resManager.GetString("Msg2");
                m_msg2Title = resManager.GetString("Msg2Title");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmChartSetting_Load(object sender, EventArgs e)
        {
            dataGridViewHeights.Rows.Clear();
            // A chart listed more than once (superimposed views of several files) shows once.
            List<string> shown = new List<string>();
            foreach (ChartHelper chrt in ChartSizes)
            {
                if (shown.Contains(chrt.Chart))
                    continue;
                shown.Add(chrt.Chart);
                dataGridViewHeights.Rows.Add(chrt.Chart, chrt.Height);
            }
        }

        private void glassBtnApply_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so text typed into it is in Value before
            // validation; without this the last edit would be missed.
            dataGridViewHeights.EndEdit();
            Dictionary<string, int> heights = new Dictionary<string, int>();
            foreach (DataGridViewRow row in dataGridViewHeights.Rows)
            {
                int height;
                // A null cell, a non-integer such as "12.5", or a value of 0 or less stops Apply
                // with nothing changed. " 150 " passes as 150 because of Trim.
                if (row.Cells[1].Value == null || !int.TryParse(row.Cells[1].Value.ToString().Trim(), out height) || height <= 0)
                {
                    MessageBox.Show(m_msg2, m_msg2Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                heights[row.Cells[0].Value.ToString()] = height;
            }
            // Every entry with a matching name gets the height, including duplicates that Load
            // hid. For example, two "Chart1" entries both become 200.
            foreach (ChartHelper chrt in ChartSizes)
            {
                if (heights.ContainsKey(chrt.Chart))
                    chrt.Height = heights[chrt.Chart];
            }
            // Reached only after every row passed validation, so a rejected Apply leaves
            // ProcessCommand as it was.
            ProcessCommand = true;
            this.Close();
        }

        private void glassBtnCancel_Click(object sender, EventArgs e)
        {
            ProcessCommand = false;
            this.Close();
        }
    }
}
