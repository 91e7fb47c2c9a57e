/*
 * Lays out the delta-value grid's two header rows, redraws the chart and its phasor window, and
 * paints the trigger mark and the width-setting line. The redraw routines follow one order: the
 * phasor first, then a 100 ms pause, then the signal details, then drawChart. drawChart runs over
 * either the full m_xMin–m_xMax range or the zoomed viewport's x range. Afterwards the scroll
 * panel is grown to the returned plot-area height, and the viewer is refreshed and focused. The
 * phasor-window methods act only when m_phasorChart exists and reports isRunning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comtrade.ClassFiles;
using Comtrade.Windows;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using ChartDirector;
using System.Threading;
using Syncfusion.Windows.Forms.Tools;

namespace Comtrade
{
    public partial class frmGrphicalView : Form
    {
        #region Class methods
        /// <summary>
        /// Builds a two-row header: columns 1 and 2 span both rows, then three groups of four
        /// sub-columns each sit under a row-0 caption that spans the group. Despite its name,
        /// lineNumber is the column index; it starts at 1 and is 15 after the loop.
        /// </summary>
        private void treeDeltaViewInitialize()
        {
            int lineNumber = 1;
            grdCntrlDeltaVal.BeginUpdate();
            try
            {
                #region Tree Grid settings

                // Old spans are cleared first so a repeat call does not stack covered ranges on
                // top of earlier ones.
                grdCntrlDeltaVal.CoveredRanges.Clear();
                grdCntrlDeltaVal.Rows.HeaderCount = 1;
                grdCntrlDeltaVal.Rows.SetFrozenCount(1, true);
                grdCntrlDeltaVal.AllowSelection = GridSelectionFlags.Row | GridSelectionFlags.Table | GridSelectionFlags.Cell
                            | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard
                            | GridSelectionFlags.AlphaBlend;
                // Set header row settings
                if (grdCntrlDeltaVal.CellModels.ContainsKey("ColumnHeaderCell"))
                    grdCntrlDeltaVal.CellModels.Remove("ColumnHeaderCell");

                // The model is removed just above and then added again, so a repeat call does not
                // hit an existing key.
                grdCntrlDeltaVal.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(grdCntrlDeltaVal.Model));
                // Keeps the header setup out of the grid's undo history.
                grdCntrlDeltaVal.CommandStack.Enabled = false;

                grdCntrlDeltaVal[0, lineNumber++].Text = clmnChrtHdr;
                // Columns 1 and 2 span rows 0 and 1, since they have no sub-headers.
                grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));

                grdCntrlDeltaVal[0, lineNumber++].Text = clmnSignalHdr;
                grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));

                // First pass: lineNumber 3 puts Time, Inst. Value, RMS and Inst. Peak in columns
                // 3–6 of row 1, then merges row 0 over columns 3–6 and captions it Delta D1. The
                // next passes fill columns 7–10 (D2) and 11–14 (D3).
                for (int index = 1; index <= 3; index++)
                {
                    grdCntrlDeltaVal[1, lineNumber].CellType = "Header";
                    grdCntrlDeltaVal[1, lineNumber].Text = "Time";
                    // The first sub-header takes its background from the row-0 cell one column to
                    // the left; each later one copies its left neighbour in row 1, so the fill
                    // chains along the group.
                    grdCntrlDeltaVal[1, lineNumber].Interior = grdCntrlDeltaVal[0, lineNumber - 1].Interior;
                    // C# evaluates arguments left to right, so both column arguments see the same
                    // value and the range covers a single cell; the post-increment then moves to
                    // the next column.
                    grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(1, lineNumber, 1, lineNumber++));

                    grdCntrlDeltaVal[1, lineNumber].CellType = "Header";
                    grdCntrlDeltaVal[1, lineNumber].Text = "Inst. Value";
                    grdCntrlDeltaVal[1, lineNumber].Interior = grdCntrlDeltaVal[1, lineNumber - 1].Interior;
                    grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(1, lineNumber, 1, lineNumber++));

                    grdCntrlDeltaVal[1, lineNumber].CellType = "Header";
                    grdCntrlDeltaVal[1, lineNumber].Text = "RMS";
                    grdCntrlDeltaVal[1, lineNumber].Interior = grdCntrlDeltaVal[1, lineNumber - 1].Interior;
                    grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(1, lineNumber, 1, lineNumber++));

                    grdCntrlDeltaVal[1, lineNumber].CellType = "Header";
                    grdCntrlDeltaVal[1, lineNumber].Text = "Inst. Peak";
                    grdCntrlDeltaVal[1, lineNumber].Interior = grdCntrlDeltaVal[1, lineNumber - 1].Interior;
                    // No increment here, because the group caption below still needs this last
                    // column.
                    grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(1, lineNumber, 1, lineNumber));

                    // Spans row 0 from the group's first column (lineNumber − 3) to its last and
                    // then steps past the group; the caption goes in the group's first cell, which
                    // is now lineNumber − 4.
                    grdCntrlDeltaVal.CoveredRanges.Add(GridRangeInfo.Cells(0, lineNumber - 3, 0, lineNumber++));
                    grdCntrlDeltaVal[0, lineNumber - 4].Text = "Delta D" + index;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are only logged; EndUpdate and Invalidate below still run because the
                // exception is swallowed here.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            grdCntrlDeltaVal.EndUpdate();
            grdCntrlDeltaVal.Invalidate();
        }

        /// <summary>
        /// Update the image map of the chart viewer
        /// </summary>
        private void updateImageMap()
        {
            // The map is built only when none is set, so an existing map is kept as it is.
            if (winChrtViewer.ImageMap == null)
                winChrtViewer.ImageMap = winChrtViewer.Chart.getHTMLImageMap("");
        }

        /// <summary>
        /// Draw the trigger marker
        /// </summary>
        private void drawTriggerMArk(XYChart chrt, double trigMrk, bool firstTime)
        {
            Mark trigMk;
            // Only the first mark gets the red "TT" label and font settings; later calls add a
            // plain red dashed line.
            if (firstTime)
            {
                trigMk = chrt.xAxis().addMark(trigMrk, chrt.dashLineColor(0xff0000), "TT");
                // With any analog channel selected, the label offset is based on half the chart
                // height; for a height of 400 with multiple axes this gives -400/2 + 14 = -186.
                // Otherwise the offset is a fixed -16.
                if (m_analogChnls.Where(cl => cl.Selected).Count() > 0)
                    trigMk.setPos(8, (((-1) * chrt.getHeight()) / 2) + (chckBoxMultipleAxis.Checked ? 14 : 5));
                else
                    trigMk.setPos(8, -16);
                trigMk.setFontSize(7);
                trigMk.setFontColor(0xff0000);
            }
            else
                trigMk = chrt.xAxis().addMark(trigMrk, chrt.dashLineColor(0xff0000));

            // Width and left alignment apply to both kinds of mark.
            trigMk.setLineWidth(2);
            trigMk.setAlignment(Chart.Left);
        }

        /// <summary>
        /// To refresh the chart form
        /// </summary>
        public void RefreshForm()
        {
            int plotAreaHeight = 0;

            // The phasor and signal details are always redone here, unlike redrawGraph, where both
            // are optional.
            drawPhasor();
            // Blocks the calling thread for 100 ms before the chart is drawn.
            Thread.Sleep(100);

            modifySignalDetails(false);

            // When zoomed, the viewport's left and right edges are turned into x values so only
            // the visible range is drawn.
            if (!m_zoomed)
                plotAreaHeight = drawChart(m_xMin, m_xMax);
            else
                plotAreaHeight = drawChart(winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft),
                    winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth));

            // The scroll area only grows; a shorter plot leaves the previous minimum height in
            // place.
            if (pnlChrtDirctHolder.Height < plotAreaHeight)
                pnlChrtDirctHolder.AutoScrollMinSize = new Size(pnlChrtDirctHolder.AutoScrollMinSize.Width, plotAreaHeight);

            winChrtViewer.Refresh();
            winChrtViewer.Focus();
        }

        /// <summary>
        /// To re-draw the graph in the chart send parameters to redraw the phasor and new signals
        /// </summary>
        private void redrawGraph(bool phasorRedraw, bool detailsRedraw)
        {
            int plotAreaHeight = 0;
            if (phasorRedraw)
                drawPhasor();

            Thread.Sleep(100);

            if (detailsRedraw)
                modifySignalDetails(false);

            if (!m_zoomed)
                plotAreaHeight = drawChart(m_xMin, m_xMax);
            else
                plotAreaHeight = drawChart(winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft),
                    winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth));

            if (pnlChrtDirctHolder.Height < plotAreaHeight)
                pnlChrtDirctHolder.AutoScrollMinSize = new Size(pnlChrtDirctHolder.AutoScrollMinSize.Width, plotAreaHeight);

            // Markers outside the visible x range get xCoor -10000, far off the plot. The rest are
            // mapped to pixels through chart 0 of the MultiChart, so the viewer must hold a
            // MultiChart whose first chart is an XYChart.
            foreach (Marker mrkr in m_markers)
            {
                if (winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft) > mrkr.Value ||
                       mrkr.Value > winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth))
                    mrkr.xCoor = -10000;
                else
                    mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value);
            }

            winChrtViewer.Refresh();
            winChrtViewer.Focus();
        }

        /// <summary>
        /// To Hide the phasor window on closing
        /// </summary>
        public void setPhasorCheckBoxClosed()
        {
            // Reuses the phasor check box's click handler with a null sender and null arguments,
            // so that handler must not depend on either.
            chckBoxShowPhasors_Click(null, null);
        }

        public void ClosePhasorDiag()
        {
            // Disposed only while it reports isRunning; the field itself is not cleared.
            if (m_phasorChart != null)
                if (m_phasorChart.isRunning)
                    m_phasorChart.Dispose();
        }

        public void ModifyPhasorView(bool showPhsor)
        {
            if (m_phasorChart == null || !m_phasorChart.isRunning) return;

            // Shown only when both the caller and the check box ask for it; every other case hides
            // it.
            if (showPhsor && chckBoxShowPhasors.Checked)
                m_phasorChart.Show();
            else
                m_phasorChart.Hide();
        }

        /// <summary>
        /// Draws a dark grey vertical line at x = m_startWidth with a small box at its top end.
        /// </summary>
        private void drawWidthSettingLine(Graphics g, bool isDigitalOnly)
        {
            using (Pen pen = new Pen(Color.DarkGray))
            {
                Point topPnt = new Point(m_startWidth, 9);
                Point bottmPnt = new Point(m_startWidth, m_winChrtSize - 2);

                if (isDigitalOnly)
                    bottmPnt.Y += 16;

                pen.Width = 3;
                g.DrawLine(pen, topPnt, bottmPnt);

                pen.Width = 4;
                // A width-4 pen around a 3×2 rectangle at (m_startWidth − 3, 6) gives a small
                // solid cap just above the line's top at y 9.
                g.DrawRectangle(pen, m_startWidth - 3, 6, 3, 2);
            }
        }
        #endregion
    }
}
