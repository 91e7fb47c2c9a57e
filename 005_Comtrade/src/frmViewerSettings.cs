/*
 * Dialog for editing markers in a grid. The caller fills it with setPropertyGrid, the user edits
 * time values and colours or deletes rows, and after closing the caller checks Processed and reads
 * EditedMarkers. Each row's Tag carries the marker's x coordinate so it survives the round trip.
 * Captions and the validation message come from a per-language resource set, and exceptions in
 * these steps are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Comtrade.ClassFiles;
using System.Linq;

namespace Comtrade
{
    public partial class frmViewerSettings : Form
    {
        /// <summary>
        /// This flag is used to indicate whether the form must be processed.
        /// </summary>
        public bool Processed;
        /// <summary>
        /// Error text and caption shown by Apply when a time value is blank or not a number.
        /// </summary>
        string msg1;
        string msg1Title;

        public frmViewerSettings(string langFile)
        {
            InitializeComponent();
            setLanguage(langFile);
        }

        private void setLanguage(string langFile)
        {
            try
            {
                string resourceFile = "";
                // For example, langFile "en" gives the resource base name
                // Comtrade.ResourceFiles.frmViewerSettings.en.
                resourceFile = "Comtrade.ResourceFiles.frmViewerSettings." + langFile;
                ResourceManager resManager = new ResourceManager(resourceFile, typeof(frmViewerSettings).Assembly);
                // If the resource set can't be found, this lookup throws, so the remaining
                // captions keep their designer text and msg1 stays null; the exception is only
                // logged.
                this.Text = resManager.GetString("Title");
                this.lblMarker.Text = resManager.GetString("EditMarker");
                this.datGridViewMarkerSettng.Columns[0].HeaderText = resManager.GetString("Marker");
                this.datGridViewMarkerSettng.Columns[1].HeaderText = resManager.GetString("xValue");
                this.datGridViewMarkerSettng.Columns[2].HeaderText = resManager.GetString("Color");
                this.datGridViewMarkerSettng.Columns[3].HeaderText = resManager.GetString("Delete");
                this.glassBtnOk.Text = resManager.GetString("Apply");
                this.glassBtnCancel.Text = resManager.GetString("Cancel");
                this.msg1 = resManager.GetString("Msg1");
                this.msg1Title = resManager.GetString("Msg1Title");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilt from the grid on every read: name from column 0, x coordinate from the row Tag,
        /// time from column 1 rounded to three decimals, and colour from column 2's background. A
        /// non-numeric time makes the conversion throw, which btnOk_Click checks for before setting
        /// Processed.
        /// </summary>
        public List<Marker> EditedMarkers
        {
            get
            {
                return datGridViewMarkerSettng.Rows.Cast<DataGridViewRow>().Select(i => new Marker(i.Cells[0].Value.ToString(), Convert.ToInt32(i.Tag), 0, 0, Math.Round(Convert.ToDouble(i.Cells[1].Value), 3), i.Cells[2].Style.BackColor)).ToList();
            }
        }



        public void setPropertyGrid(List<Marker> markers)
        {
            try
            {
                datGridViewMarkerSettng.Rows.Clear();

                // The first marker's delete cell gets no X and is made read-only, grey and flat so
                // it looks disabled; an empty list throws here and is only logged.
                datGridViewMarkerSettng.Rows.Add(markers[0].Name, Math.Round(markers[0].Value, 3), "..");
                datGridViewMarkerSettng.Rows[0].Cells[2].Style.BackColor = markers[0].MarkerColor;
                datGridViewMarkerSettng.Rows[0].Cells[3].ReadOnly = true;
                datGridViewMarkerSettng.Rows[0].Cells[3].Style.BackColor = Color.DarkGray;
                datGridViewMarkerSettng.Rows[0].Cells[3].Style.SelectionBackColor = Color.DarkGray;
                // The x coordinate has no column, so it rides on the row Tag for EditedMarkers to
                // read back.
                datGridViewMarkerSettng.Rows[0].Tag = markers[0].xCoor;
                (datGridViewMarkerSettng.Rows[0].Cells[3] as DataGridViewButtonCell).FlatStyle = FlatStyle.Flat;

                // Every marker not named M1 is added as a deletable row with X in the delete
                // column.
                foreach (Marker marker in markers.Where(i => !i.Name.Equals("M1")))
                {
                    datGridViewMarkerSettng.Rows.Add(marker.Name, Math.Round(marker.Value, 3), "..", "X");
                    datGridViewMarkerSettng.Rows.Cast<DataGridViewRow>().Last().Cells[2].Style.BackColor = marker.MarkerColor;
                    datGridViewMarkerSettng.Rows.Cast<DataGridViewRow>().Last().Tag = marker.xCoor;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        private void datGridViewMarkerSettng_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 2 is the colour cell; RowIndex -1 is the header row and is ignored.
                if (e.ColumnIndex == 2 && e.RowIndex < datGridViewMarkerSettng.Rows.Count && e.RowIndex > -1)
                {
                    ColorDialog clrDlg = new ColorDialog();
                    clrDlg.AllowFullOpen = true;
                    if (clrDlg.ShowDialog() != DialogResult.Cancel)
                    {
                        datGridViewMarkerSettng[e.ColumnIndex, e.RowIndex].Style.BackColor = clrDlg.Color;
                    }
                    // Moving the current cell off the colour cell lets its new background show,
                    // since a selected cell is drawn in the selection colour instead.
                    this.datGridViewMarkerSettng.CurrentCell = this.datGridViewMarkerSettng.Rows[0].Cells[0];
                }
                else if (e.ColumnIndex == 3 && e.RowIndex < datGridViewMarkerSettng.Rows.Count && e.RowIndex > 0)
                {
                    datGridViewMarkerSettng.Rows.Remove(datGridViewMarkerSettng.Rows[e.RowIndex]);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                double tmp;
                // Blocks Apply if any time value is null, blank or not parseable as a double; for
                // example "1.5" passes, while "" or "abc" shows the message and leaves Processed
                // unchanged.
                if(datGridViewMarkerSettng.Rows.Cast<DataGridViewRow>().Where(i => i.Cells[1].Value == null || i.Cells[1].Value.ToString().Trim().Length == 0 || !double.TryParse(i.Cells[1].Value.ToString().Trim(), out tmp)).Count() > 0)
                {
                    MessageBox.Show(msg1, msg1Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Set only after every time value has parsed, so the caller can read
                // EditedMarkers.
                this.Processed = true;
                this.Close();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void glassBtnCancel_Click(object sender, EventArgs e)
        {
            // Closing through the title bar skips this and leaves Processed as it was.
            this.Processed = false;
            this.Close();
        }

        private void frmViewerSettings_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush gradientBrush = null;
            try
            {
                Graphics g = e.Graphics;
                Rectangle rectangle = new Rectangle(0, 0, Width, Height);
                // 90 degrees makes the gradient run vertically; if drawing throws, the catch
                // disposes the brush and swallows the error.
                gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, Color.AliceBlue, Color.SteelBlue, 90.0f);
                g.FillRectangle(gradientBrush, rectangle);
                gradientBrush.Dispose();
            }
            catch
            {
                if (gradientBrush != null)
                    gradientBrush.Dispose();
            }
        }
    }
}
