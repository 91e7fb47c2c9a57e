/*
 * Runs a dialog for choosing a reference chart and reference marker, then every other chart with a
 * tick box and its own marker, so those charts can be aligned to the reference. fillChartDetails
 * loads the names into m_chartNames, m_markers and the two reference combo boxes. Each change of
 * either combo rebuilds the grid through fillDataGrid, which leaves out the chosen reference chart
 * and marker. Apply validates the ticks, sets Processed and closes. SelectedCharts and
 * SelectedMarkers then return parallel lists, each starting with the reference pair. The
 * m_updating flag keeps row ticks and the Select All box in step.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Comtrade.ClassFiles;

namespace Comtrade
{
    public partial class frmChartAlign : Form
    {
        // Variables
        public bool Processed;
        /// <summary>
        /// True while a cell click sets chckBoxSelect.Checked, so that chckBoxSelect_CheckedChanged
        /// does not then overwrite every row's tick.
        /// </summary>
        private bool m_updating;
        private string m_warningMsg;
        private string m_wrngMsgTitle;
        /// <summary>
        /// Full name lists kept from fillChartDetails; fillDataGrid filters them again on every
        /// rebuild, so the reference choice can change freely.
        /// </summary>
        private List<string> m_chartNames;
        private List<string> m_markers;

        public frmChartAlign(string langFile)
        {
            InitializeComponent();
            // Apply stays off until fillDataGrid sees both a reference chart and a reference
            // marker selected.
            this.glassBtnApply.Enabled = false;
            setLanguage(langFile);
        }

        public void setLanguage(string langFile)
        {
            try
            {
                string langPath = "";
                // The resource base name is the form's resource namespace plus the language
                // suffix, so each language needs its own embedded resource set with the same keys.
                langPath = "Comtrade.ResourceFiles.frmChartAlign." + langFile;
                ResourceManager resManager = new ResourceManager(langPath,
                    typeof(frmChartAlign).Assembly);
                this.Text = resManager.GetString("Title");
                this.lblBaseChrt.Text = resManager.GetString("ReferenceChart");
                this.lblBaseChrtMarker.Text = resManager.GetString("ReferenceMarker");
                this.lblChrts.Text = resManager.GetString("Charts2Align");

                // Column indexes 0, 1 and 2 follow the designer's column order: chart name, tick
                // box, marker.
                this.dataGridViewChrtSel.Columns[0].HeaderText = resManager.GetString("Chart");
                this.dataGridViewChrtSel.Columns[1].HeaderText = resManager.GetString("Select");
                this.dataGridViewChrtSel.Columns[2].HeaderText = resManager.GetString("Marker");

                glassBtnApply.Text = resManager.GetString("Apply");
                glassBtnCancel.Text = resManager.GetString("Cancel");
                m_warningMsg = resManager.GetString("Msg1");
                m_wrngMsgTitle = resManager.GetString("Warning");
            }
            catch (Exception ex)
            {
                // On a failed lookup, texts set before the failure stay and the rest keep their
                // designer or earlier values.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void fillChartDetails(string[] charts, string[] markers)
        {
            try
            {
                // Clearing both combos leaves no reference selected, so the fillDataGrid call
                // below also turns Apply off.
                this.comboBxBaseChrt.Items.Clear();
                this.comboBxBaseMrkr.Items.Clear();
                m_markers = new List<string>();
                m_chartNames = new List<string>();
                m_chartNames.AddRange(charts);
                m_markers.AddRange(markers);
                this.comboBxBaseChrt.Items.AddRange(charts);
                this.comboBxBaseMrkr.Items.AddRange(markers);
                // Empty names are passed so no chart or marker is filtered out, unless one is
                // itself an empty string.
                this.fillDataGrid("", "");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void fillDataGrid(string chrt, string markr)
        {
            string firstItem;
            this.dataGridViewChrtSel.Rows.Clear();
            ((DataGridViewComboBoxColumn)this.dataGridViewChrtSel.Columns[2]).Items.Clear();
            // Marker choices drop every entry equal to the reference marker. For example, markers
            // {M1, M2, M3} with reference M2 give the choices {M1, M3}.
            foreach (string s in m_markers.Where(i => !i.Equals(markr)))
            {
                ((DataGridViewComboBoxColumn)this.dataGridViewChrtSel.Columns[2]).Items.Add(s);
            }

            // Each row's default marker is taken from the same filtered list, so it is always one
            // of the combo column's items; it is null when nothing is left after filtering.
            firstItem = m_markers.Where(i => !i.Equals(markr)).FirstOrDefault();
            // Rows are rebuilt unticked, so ticks made earlier are lost whenever a reference combo
            // changes. Charts {A, B, C} with reference B give rows A and C.
            foreach (string s1 in m_chartNames.Where(i => !i.Equals(chrt)))
            {                
                this.dataGridViewChrtSel.Rows.Add(new object[] { s1, false, firstItem });
            }

            if (this.comboBxBaseChrt.SelectedIndex > -1 && this.comboBxBaseMrkr.SelectedIndex > -1)
            {
                this.glassBtnApply.Enabled = true;
            }
            else
            {
                this.glassBtnApply.Enabled = false;
            }
        }

        private void comboBxBaseChrt_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no item selected there is nothing to filter by, so the grid is left as it
                // is.
                if (this.comboBxBaseChrt.SelectedIndex == -1)
                {
                    return;
                }
                this.fillDataGrid(this.comboBxBaseChrt.SelectedItem == null ? "" : this.comboBxBaseChrt.SelectedItem.ToString()
                , this.comboBxBaseMrkr.SelectedItem == null ? "" : this.comboBxBaseMrkr.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void comboBxBaseMrkr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.comboBxBaseMrkr.SelectedIndex == -1)
                {
                    return;
                }
                this.fillDataGrid(this.comboBxBaseChrt.SelectedItem == null ? "" : this.comboBxBaseChrt.SelectedItem.ToString()
                    , this.comboBxBaseMrkr.SelectedItem == null ? "" : this.comboBxBaseMrkr.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Index 0 is the reference chart (empty if none); the rest are the ticked rows in grid
        /// order. A tick counts as bool true or CheckState.Checked.
        /// </summary>
        public List<string> SelectedCharts()
        {
            List<string> retVal = new List<string>();
            retVal.Add(this.comboBxBaseChrt.SelectedItem == null ? "" : this.comboBxBaseChrt.SelectedItem.ToString());
            retVal.AddRange(from DataGridViewRow i in this.dataGridViewChrtSel.Rows
                            where ((i.Cells[1].Value.Equals(true)) 
                            || (i.Cells[1].Value.Equals(CheckState.Checked)))
                            select i.Cells[0].Value.ToString());
            return retVal;
        }

        /// <summary>
        /// Uses the same tick filter as SelectedCharts, so entry n here is the marker for chart n
        /// there; index 0 is the reference marker.
        /// </summary>
        public List<string> SelectedMarkers()
        {
            List<string> retVal = new List<string>();
            retVal.Add(this.comboBxBaseMrkr.SelectedItem == null ? "" : this.comboBxBaseMrkr.SelectedItem.ToString());
            retVal.AddRange(from DataGridViewRow i in this.dataGridViewChrtSel.Rows
                            where ((i.Cells[1].Value.Equals(true))
                            || (i.Cells[1].Value.Equals(CheckState.Checked)))
                            select i.Cells[2].Value.ToString());
            return retVal;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts rows that are ticked and have a non-empty marker; if there are none, a
                // warning is shown and the dialog stays open.
                if ((from DataGridViewRow i in this.dataGridViewChrtSel.Rows
                     where ((i.Cells[1].Value.Equals(true))
                     || (i.Cells[1].Value.Equals(CheckState.Checked))) && !i.Cells[2].Value.Equals("")
                     select i).Count() == 0)
                {
                    MessageBox.Show(m_warningMsg, m_wrngMsgTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }
                // Processed is true only after this check passes; closing the window by other
                // means leaves it as it was.
                this.Processed = true;
                this.Close();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void dataGridViewChrtSel_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.RowIndex < this.dataGridViewChrtSel.Rows.Count
                    && e.ColumnIndex == 2)
                {
                    // F2 puts the grid's current cell into edit mode, so a click on a marker cell
                    // opens its combo editor right away.
                    SendKeys.Send("{F2}");
                }

                // The tick cell is flipped here by code on each click of the tick column.
                if (e.ColumnIndex == 1)
                {
                    m_updating = true;
                    // The tick cell may hold bool true (from designer rows, "Select All" or this
                    // handler) or int 1, so both are compared as text.
                    if (dataGridViewChrtSel[e.ColumnIndex, e.RowIndex].Value.ToString().Equals("1")
                        || dataGridViewChrtSel[e.ColumnIndex, e.RowIndex].Value.ToString().ToLower().Equals("true"))
                    {
                        dataGridViewChrtSel[e.ColumnIndex, e.RowIndex].Value = false;
                    }
                    else
                    {
                        dataGridViewChrtSel[e.ColumnIndex, e.RowIndex].Value = true;
                    }

                    // Select All is checked only when every row is ticked. For example, with 3
                    // rows and 2 ticked, ticking the third gives a count of 3, which equals
                    // RowCount.
                    if ((from DataGridViewRow drow in this.dataGridViewChrtSel.Rows
                         where drow.Cells[1].Value.ToString().Equals("1")
                         || drow.Cells[1].Value.ToString().ToLower().Equals("true")
                         select drow).Count() == this.dataGridViewChrtSel.RowCount)
                    {
                        this.chckBoxSelect.Checked = true;
                    }
                    else
                    {
                        this.chckBoxSelect.Checked = false;
                    }
                    // Cleared only after chckBoxSelect.Checked is set, so its CheckedChanged
                    // handler returns without rewriting the rows.
                    m_updating = false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void glassBtnCancel_Click(object sender, EventArgs e)
        {
            this.Processed = false;
            this.Close();
        }

        private void chckBoxSelect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the bulk update while a cell click is syncing the box, and when there are
                // no rows.
                if (m_updating || this.dataGridViewChrtSel.RowCount == 0)
                {
                    return;
                }
                CheckBox chckBx = sender as CheckBox;
                if (chckBx.Checked)
                {
                    foreach (DataGridViewRow drow in this.dataGridViewChrtSel.Rows)
                    {
                        drow.Cells[1].Value = true;
                    }
                }
                else
                {
                    foreach (DataGridViewRow drow in this.dataGridViewChrtSel.Rows)
                    {
                        drow.Cells[1].Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmChartAlign_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush brush = null;
            try
            {
                Graphics graph = e.Graphics;
                Rectangle ImageSize = new Rectangle(0, 0, this.Width, this.Height);
                // At a 90 degree angle the gradient runs from AliceBlue at the top to SteelBlue at
                // the bottom, across the whole form including its border area.
                brush = new LinearGradientBrush(ImageSize,
                            System.Drawing.Color.AliceBlue, System.Drawing.Color.SteelBlue, 90f);
                graph.FillRectangle(brush, ImageSize);
                brush.Dispose();
            }
            catch
            {
                // The brush is disposed on both paths; drawing errors are swallowed here and not
                // logged.
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }
    }
}
