using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro
{
    /// <summary>
    /// Keeps the column layout of the program's grids. A grid's column widths are kept as
    /// percentages of the grid's width under the grid's name, in GridConfig.xml under
    /// GStaticVars.AppDataPath, so a layout the user sets survives a resize of the window and a
    /// restart. Also adds the push-button columns and sorts a grid by a header click.
    /// </summary>
    public static class GridConfig
    {
        private static readonly Dictionary<System.Windows.Forms.Control, string> m_GridNames = new Dictionary<System.Windows.Forms.Control, string>();
        private static readonly Dictionary<string, double[]> m_Layouts = new Dictionary<string, double[]>();

        private static string ConfigFileName
        {
            get { return GStaticVars.AppDataPath + "\\GridConfig.xml"; }
        }

        /// <summary>
        /// Every cell of column iCol becomes a push button that shows sToolTip; a delete button
        /// reads "X", any other "...".
        /// </summary>
        public static void AddPushButtonStyle(GridControl grid, int iCol, string sToolTip, bool bDelete)
        {
            GridRangeStyle style = new GridRangeStyle();
            style.Range = GridRangeInfo.Col(iCol);
            style.StyleInfo.CellType = "PushButton";
            style.StyleInfo.CellTipText = sToolTip;
            style.StyleInfo.Description = bDelete ? "X" : "...";
            grid.RangeStyles.Add(style);
        }

        /// <summary>
        /// Ties the grid to sName and loads the layout saved under that name, if any.
        /// </summary>
        public static void ReadCurrentConfiguration(GridControl grid, string sName)
        {
            ReadLayout(grid, sName);
        }

        /// <summary>
        /// For a plain grid the saved layout is applied at once to its present width.
        /// </summary>
        public static void ReadCurrentConfiguration(System.Windows.Forms.DataGridView grid, string sName)
        {
            double[] percents;
            if (!ReadLayout(grid, sName) || !m_Layouts.TryGetValue(sName, out percents))
                return;
            for (int iCol = 0; iCol < grid.Columns.Count && iCol < percents.Length; iCol++)
                grid.Columns[iCol].Width = Math.Max(1, (int)(grid.ClientSize.Width * percents[iCol] / 100.0));
        }

        private static bool ReadLayout(System.Windows.Forms.Control grid, string sName)
        {
            m_GridNames[grid] = sName;
            try
            {
                if (!File.Exists(ConfigFileName))
                    return false;
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFileName);
                XmlElement gridElem = doc.SelectSingleNode("GridConfig/Grid[@Name='" + sName + "']") as XmlElement;
                if (gridElem == null)
                    return false;
                List<double> percents = new List<double>();
                foreach (XmlElement col in gridElem.SelectNodes("Col"))
                    percents.Add(double.Parse(col.GetAttribute("Percent"), CultureInfo.InvariantCulture));
                m_Layouts[sName] = percents.ToArray();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Turns the saved percentages into pixel widths for the grid's present width. Column
        /// iFillCol takes what rounding leaves, so the columns fill the grid exactly. A grid with
        /// no saved layout keeps its widths.
        /// </summary>
        public static void AdjustWidth(GridControl grid, int iFillCol)
        {
            string sName;
            double[] percents;
            if (!m_GridNames.TryGetValue(grid, out sName) || !m_Layouts.TryGetValue(sName, out percents))
                return;
            int iCols = Math.Min(percents.Length - 1, grid.ColCount);
            int iWidth = grid.ClientSize.Width;
            int iUsed = 0;
            for (int iCol = 0; iCol <= iCols; iCol++)
            {
                int iColWidth = (int)(iWidth * percents[iCol] / 100.0);
                grid.ColWidths[iCol] = iColWidth;
                iUsed += iColWidth;
            }
            if (iFillCol >= 0 && iFillCol <= iCols && iUsed < iWidth)
                grid.ColWidths[iFillCol] += iWidth - iUsed;
        }

        /// <summary>
        /// Called while the user resizes a column: the grid's widths are saved as percentages
        /// under its name.
        /// </summary>
        public static void GridCoulmnResizeToFit(GridControl grid, GridResizingColumnsEventArgs e)
        {
            string sName;
            int iWidth = grid.ClientSize.Width;
            if (!m_GridNames.TryGetValue(grid, out sName) || iWidth <= 0)
                return;
            double[] percents = new double[grid.ColCount + 1];
            for (int iCol = 0; iCol <= grid.ColCount; iCol++)
                percents[iCol] = grid.ColWidths[iCol] * 100.0 / iWidth;
            m_Layouts[sName] = percents;
            SaveLayout(sName, percents);
        }

        /// <summary>
        /// A click on a header cell sorts the rows by that column, ascending first, then
        /// alternating. The header cell's Tag holds the present direction.
        /// </summary>
        public static void SortCol(int iCol, int iRow, GridControl grid)
        {
            if (iCol < 1 || iCol > grid.ColCount)
                return;
            ListSortDirection direction = ListSortDirection.Ascending;
            if (grid[iRow, iCol].Tag is ListSortDirection && (ListSortDirection)grid[iRow, iCol].Tag == ListSortDirection.Ascending)
                direction = ListSortDirection.Descending;
            grid.Data.SortByColumn(iCol, direction);
            grid[iRow, iCol].Tag = direction;
            grid.Refresh();
        }

        private static void SaveLayout(string sName, double[] percents)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(ConfigFileName))
                    doc.Load(ConfigFileName);
                else
                    doc.AppendChild(doc.CreateElement("GridConfig"));
                XmlElement gridElem = doc.SelectSingleNode("GridConfig/Grid[@Name='" + sName + "']") as XmlElement;
                if (gridElem == null)
                {
                    gridElem = doc.CreateElement("Grid");
                    gridElem.SetAttribute("Name", sName);
                    doc.DocumentElement.AppendChild(gridElem);
                }
                gridElem.RemoveAll();
                gridElem.SetAttribute("Name", sName);
                foreach (double percent in percents)
                {
                    XmlElement col = doc.CreateElement("Col");
                    col.SetAttribute("Percent", percent.ToString(CultureInfo.InvariantCulture));
                    gridElem.AppendChild(col);
                }
                doc.Save(ConfigFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
