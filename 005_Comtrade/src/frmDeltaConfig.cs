/*
 * Shows a dialog where each row defines one delta as "Name = Marker 1 - Marker 2", with both
 * markers picked from combo cells. The caller fills the grid with setDeltaMarkers, shows the form,
 * and then reads ApplyChanges and getModifiesDeltas. While the user edits, choosing a Marker 1
 * rebuilds that row's Marker 2 list without it and preselects a new Marker 2. Apply validates
 * every row before closing with ApplyChanges set. m_lock keeps the combo handler idle while the
 * grid is being filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comtrade.ClassFiles;

namespace Comtrade
{
    public partial class frmDeltaConfig : Form
    {
        private List<DeltaHelper> m_deltaHelpers;
        /// <summary>
        /// Full marker list, kept so a row's Marker 2 items can be rebuilt whenever its Marker 1
        /// changes.
        /// </summary>
        private List<string> m_markers;
        /// <summary>
        /// Becomes true only when Apply passes validation. Cancel, or closing the window any other
        /// way, leaves it false.
        /// </summary>
        public Boolean ApplyChanges;
        /// <summary>
        /// True only while setDeltaMarkers fills the grid, so that combo_SelectedIndexChanged
        /// ignores selection changes made by code.
        /// </summary>
        private bool m_lock;

        public frmDeltaConfig()
        {
            InitializeComponent();
            ApplyChanges = false;
        }

        public void setDeltaMarkers(List<DeltaHelper> deltaHelpers,List<string> markers)
        {
            try
            {
                m_lock = true;
                m_deltaHelpers = new List<DeltaHelper>(deltaHelpers);
                m_markers = new List<string>(markers);
                datGrdViewDeltaConfig.Rows.Clear();
                int index = 0;
                foreach (DeltaHelper dtHlpr in deltaHelpers)
                {
                    datGrdViewDeltaConfig.Rows.Add();
                    // The " =" suffix is only for display. getModifiesDeltas keeps the first two
                    // characters, so "D1" is shown as "D1 =" and read back as "D1".
                    datGrdViewDeltaConfig.Rows[index].Cells[clmnDeltaName.Index].Value = dtHlpr.Name+" =";
                    datGrdViewDeltaConfig.Rows[index].Cells[clmEq.Index].Value = "-";
                    // adding the markers in combobox column
                    (datGrdViewDeltaConfig.Rows[index].Cells[clmnMarker1.Index] as DataGridViewComboBoxCell).Items.AddRange(markers.ToArray());
                    // Each combo cell gets its own item list, so one row's Marker 2 list can
                    // differ from another's without affecting it.
                    datGrdViewDeltaConfig.Rows[index].Cells[clmnMarker1.Index].Value = dtHlpr.Marker1;
                    // adding the markers in combobox column excluding the selected value in clmnMarker1
                    (datGrdViewDeltaConfig.Rows[index].Cells[clmnMarker2.Index] as DataGridViewComboBoxCell).Items.AddRange(markers.Where(m => !(m.Equals(dtHlpr.Marker1))).ToArray());                        
                    // setting up the selected marker in clm2
                    datGrdViewDeltaConfig.Rows[index++].Cells[clmnMarker2.Index].Value = dtHlpr.Marker2;
                }
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            finally
            {
                // Clears the lock even if filling the grid throws; otherwise later Marker 1
                // changes would never rebuild Marker 2.
                m_lock = false;
            }
        }

        private void datGrdViewDeltaConfig_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex > -1 && e.RowIndex < datGrdViewDeltaConfig.Rows.Count)
            {
                // Sending F2 starts editing at once, so a single click opens the combo instead of
                // needing a second click.
                if (e.ColumnIndex == clmnMarker1.Index || e.ColumnIndex == clmnMarker2.Index)
                    SendKeys.Send("{F2}");
            }
        }

        public List<DeltaHelper> getModifiesDeltas()
        {
            try
            {
                m_deltaHelpers = new List<DeltaHelper>();
                foreach (DataGridViewRow dr in datGrdViewDeltaConfig.Rows)
                {
                    // One incomplete row makes the whole result empty; no partial list is
                    // returned.
                    if (dr.Cells[clmnMarker1.Index].Value == null || dr.Cells[clmnMarker2.Index].Value == null)
                    {
                        return new List<DeltaHelper>();
                    }
                    // The delta name is cut back to its first two characters, which removes the "
                    // =" added when the grid was filled.
                    m_deltaHelpers.Add(new DeltaHelper(dr.Cells[clmnDeltaName.Index].Value.ToString().Substring(0, 2),
                        dr.Cells[clmnMarker1.Index].Value.ToString(), dr.Cells[clmnMarker2.Index].Value.ToString()));
                }
                return m_deltaHelpers;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                return new List<DeltaHelper>();
            }
        }

        private void glassBtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // A marker counts as blank when it is null or an empty string; the combo handler
                // sets "" when it clears Marker 2.
                bool blank = false;
                foreach (DataGridViewRow dr in datGrdViewDeltaConfig.Rows)
                {
                    if (dr.Cells[clmnMarker1.Index].Value == null || dr.Cells[clmnMarker2.Index].Value == null)
                    {
                        blank = true;
                        break;
                    }
                    if (dr.Cells[clmnMarker1.Index].Value.ToString().Length == 0 || dr.Cells[clmnMarker2.Index].Value.ToString().Length == 0)
                    {
                        blank = true;
                        break;
                    }
                }

                if (!blank)
                {

                    // Both checks below call ToString on every value, so they rely on the blank
                    // scan above having ruled out nulls.
                    if (datGrdViewDeltaConfig.Rows.Cast<DataGridViewRow>().Where(dr =>
                    dr.Cells[clmnMarker1.Index].Value.ToString().Equals(dr.Cells[clmnMarker2.Index].Value.ToString())).Count() > 0)
                    {
                        MessageBox.Show("Marker1 and Marker2 cannot be the same.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Each row's two markers are joined into one string; any repeat lowers the
                    // distinct count. For example, two rows both "M1"/"M2" give 1 distinct string
                    // against 2 rows.
                    if (datGrdViewDeltaConfig.Rows.Cast<DataGridViewRow>().Select(dr =>
{
    return dr.Cells[clmnMarker1.Index].Value.ToString() + dr.Cells[clmnMarker2.Index].Value.ToString();
}).Distinct().Count() != datGrdViewDeltaConfig.RowCount)
                    {
                        MessageBox.Show("Redundant configurations found.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    ApplyChanges = true;
                    this.Close();
                }
                else
                {
                    // Blank rows get this message and keep the dialog open for correction.
                    MessageBox.Show("One or more Delta definition is incorrect.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void glassBtnCancel_Click(object sender, EventArgs e)
        {
            ApplyChanges = false;
            this.Close();
        }

        private void datGrdViewDeltaConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // Only the two combo columns give a ComboBox editing control; the read-only text
            // columns are skipped.
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
            {
                // Add the event handler. 
                combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
            }
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {


                ComboBox cb = (ComboBox)sender;
                if (cb == null)
                    return;
                // Leaves out invalid current rows and selections raised while setDeltaMarkers
                // holds m_lock.
                if (datGrdViewDeltaConfig.CurrentCell.RowIndex < 0 || datGrdViewDeltaConfig.CurrentCell.RowIndex > datGrdViewDeltaConfig.Rows.Count - 1 || m_lock)
                    return;
                if (cb.Text.Length == 0)
                    return;
                // Only a Marker 1 change does anything; a Marker 2 selection needs no follow-up.
                if (datGrdViewDeltaConfig.CurrentCell.ColumnIndex == clmnMarker1.Index)
                {
                    #region  if marker1 and marker2 are similar clearing marker2
                    // If the new Marker 1 equals the current Marker 2, that value is cleared
                    // first. This happens before the Marker 2 item list is rebuilt without that
                    // marker. For example, with markers [A, B, C] and Marker 1 set to B, Marker 2
                    // gets items [A, C] and the value A. Any earlier Marker 2 choice is replaced.
                    if (cb.Text.Equals(datGrdViewDeltaConfig.CurrentRow.Cells[clmnMarker2.Index].Value))
                    {
                        datGrdViewDeltaConfig.CurrentRow.Cells[clmnMarker2.Index].Value = "";
                    }
                    #endregion

                    #region  clearing all the markers that are in datGridViewComboBox row
                    (datGrdViewDeltaConfig.CurrentRow.Cells[clmnMarker2.Index] as DataGridViewComboBoxCell).Items.Clear();
                    #endregion
                    #region  adding all the markers except the selected marker in clmn1
                    (datGrdViewDeltaConfig.CurrentRow.Cells[clmnMarker2.Index] as DataGridViewComboBoxCell).Items.AddRange(
                    m_markers.Where(m => !(m.Equals(cb.Text))).ToArray());
                    #endregion
                    #region  selecting the default value of marker2
                    (datGrdViewDeltaConfig.CurrentRow.Cells[clmnMarker2.Index] as DataGridViewComboBoxCell).Value =
                        m_markers.Where(m => !(m.Equals(cb.Text))).FirstOrDefault();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed rebuild leaves the row as it was and shows
                // no message.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmDeltaConfig_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brush = null;
            try
            {
                Graphics g = e.Graphics;
                // The rectangle uses the full form size, not ClientSize.
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                // An angle of 90 degrees makes the gradient vertical, running from AliceBlue at
                // the top to SteelBlue at the bottom.
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.AliceBlue, Color.SteelBlue, 90f, false);
                g.FillRectangle(brush, rect);
                brush.Dispose();
            }
            catch
            {
                // The brush is disposed here only when drawing failed before the Dispose call in
                // the try block.
                if (brush != null)
                    brush.Dispose();
            }
        }
    }
}
