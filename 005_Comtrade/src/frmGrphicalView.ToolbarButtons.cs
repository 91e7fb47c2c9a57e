/*
 * Handles the graphical view's toolbar: editing markers, aligning charts on chosen markers,
 * changing chart sizes and fonts, resetting zoom, keeping the chart viewer as wide as its panel,
 * and showing button tooltips. The handlers share the form's marker list, the full x range in
 * m_xMin and m_xMax, the viewer's viewport, the delta list and the analog and status channel
 * lists. Each settings dialog is shown modally, and its result is applied only when its processed
 * flag is set. After x data or the viewport changes, the chart is drawn first and each marker's
 * pixel x is then recomputed from the first chart, because getXCoor reads the chart that is
 * currently drawn.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using ChartDirector;
using System.Globalization;
using Comtrade.ClassFiles;
using Comtrade.Windows;
using Syncfusion.Windows.Forms.Grid;

namespace Comtrade
{
    public partial class frmGrphicalView : Form
    {
        /// <summary>
        /// Replaces the markers with the ones edited in the settings dialog, fits each one into the
        /// data range and the visible window, rebuilds the phasor header, and re-points delta
        /// entries that named a removed marker.
        /// </summary>
        private void glasBtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string headerName = "";
                frmViewerSettings objfrm = new frmViewerSettings(getLanguageFile());
                objfrm.setPropertyGrid(m_markers);
                objfrm.ShowDialog();
                double tmp = 0;
                // A cancelled dialog leaves the markers, the viewport and the delta list
                // unchanged.
                if (!objfrm.Processed)
                {
                    return;
                }
                // Zoom-in is turned back on only after the marker loop and the phasor updates have
                // finished.
                rdBtnZoonIn.Enabled = false;
                m_markers.Clear();
                m_markers.AddRange(objfrm.EditedMarkers);
                foreach (Marker mark in m_markers)
                {
                    // An out-of-range value snaps to the nearer bound: with the range -20 to 100,
                    // a value of 150 becomes 100 and a value of -35 becomes -20.
                    if (mark.Value < m_xMin || mark.Value > m_xMax)
                    {
                        mark.Value = mark.Value < m_xMin ? m_xMin : m_xMax;
                    }
                    // Each marker line is drawn from 20 px down to the chart's stored height.
                    mark.yTopCoor = 20;
                    mark.yBtmCoor = m_winChrtSize;
                    // The scroll bar is visible only while zoomed, so only then can a marker fall
                    // outside the visible window. The test is whether the marker lies left of the
                    // x value at pixel m_startWidth or right of the plot area's right edge.
                    if (hScrollBarZoom.Visible)
                    {
                        if (mark.Value <= ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(m_startWidth) || mark.Value >= winChrtViewer.getValueAtViewPort("x",
                            ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getRightX()))
                        {
                            tmp = mark.Value;
                            // The viewport moves by the gap between the marker value and the value
                            // under its old pixel, scaled to the full range. With a range of 120,
                            // a marker at 90 and an old pixel that maps to 60, ViewPortLeft grows
                            // by 30/120 = 0.25.
                            winChrtViewer.ViewPortLeft += (mark.Value - ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(mark.xCoor)) / (m_xMax - m_xMin);
                            // These two clamps keep the window inside the full range, so
                            // ViewPortLeft stays between 0 and 1 - ViewPortWidth.
                            if (winChrtViewer.ViewPortLeft > 1 - winChrtViewer.ViewPortWidth)
                            {
                                winChrtViewer.ViewPortLeft = 1 - winChrtViewer.ViewPortWidth;
                            }
                            if (winChrtViewer.ViewPortLeft < 0)
                            {
                                winChrtViewer.ViewPortLeft = 0;
                            }
                            // The marker value is saved before the viewport update and written
                            // back after it, so the marker keeps its edited value.
                            winChrtViewer.updateViewPort(true, true);
                            mark.Value = tmp;
                        }
                    }
                    // The pixel position is taken after any scroll, so it matches the window that
                    // is now shown.
                    mark.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mark.Value);
                    // Marker names are joined with '|': M1, M2 and M3 give "M1|M2|M3". This string
                    // is both the phasor header and the chart's name.
                    headerName += headerName.Length == 0 ? mark.Name : "|" + mark.Name;
                }
                rdBtnZoonIn.Enabled = true;
                m_phasorChart.SetPhasorCount(m_markers.Count);
                m_phasorChart.SetHeaderText(headerName);
                m_phasorChart.Name = headerName;
                // This keeps at most markers - 1 deltas, taking them off the end. With 5 deltas
                // and 3 markers, i starts at 3 and the last 3 are removed, leaving 2. With 0 or 1
                // marker, every delta is removed. When there are already few enough deltas, i is 0
                // or less and the loop does not run.
                for (int i = m_deltaHelper.Count - Math.Max(m_markers.Count - 1, 0); i > 0; i--)
                {
                    m_deltaHelper.RemoveAt(m_deltaHelper.Count - 1);
                }
                //replaceing older marker with new marker in delta value.
                if (m_deltaHelper.Count > 0)
                {
                    // Because of the trim above, deltas can remain only when there are at least
                    // two markers, so m_markers[1] exists. A missing end is replaced by the first
                    // marker, or by the second marker when the other end is already the first. For
                    // example, if Marker1 was deleted and Marker2 is M1, Marker1 becomes M2 and
                    // the pair never compares M1 with itself.
                    foreach (DeltaHelper delta in m_deltaHelper.Where(dt => { return !m_markers.Select(m => m.Name).Contains(dt.Marker1) || !m_markers.Select(m => m.Name).Contains(dt.Marker2); }))
                    {
                        if (!m_markers.Select(m => m.Name).Contains(delta.Marker1))
                        {
                            if (delta.Marker2.Equals(m_markers[0].Name))
                                delta.Marker1 = m_markers[1].Name;
                            else
                                delta.Marker1 = m_markers[0].Name;
                        }
                        // This check sees any Marker1 just reassigned above, so the two ends of a
                        // pair stay different.
                        if (!m_markers.Select(m => m.Name).Contains(delta.Marker2))
                        {
                            if (delta.Marker1.Equals(m_markers[0].Name))
                                delta.Marker2 = m_markers[1].Name;
                            else
                                delta.Marker2 = m_markers[0].Name;
                        }
                    }
                }
                // The marker and delta grid columns, the signal details, the phasor and the chart
                // are all rebuilt from the new marker list.
                treeListViewColumnModifier();
                treeDletaViewColumnModifier();
                modifySignalDetails(false);
                drawPhasor();
                winChrtViewer.Invalidate();
                grdCntrlListView.Refresh();
                grdCntrlDeltaVal.Refresh();
            }
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown to the user.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Focus returns to the chart viewer whether the edit succeeded, failed or was
                // cancelled.
                winChrtViewer.Focus();
            }
        }

        /// <summary>
        /// Shifts the x values of the chosen charts so that each chart's chosen marker lines up
        /// with the base chart's marker. The full range is then recalculated and the view is
        /// redrawn unzoomed.
        /// </summary>
        private void glassBtnAlignChrt_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_markers.Count < 2)
                {
                    MessageBox.Show(msg2, msg2Hdr, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if ((winChrtViewer.Chart as MultiChart).getChartCount() < 2)
                {
                    MessageBox.Show(msg3, msg2Hdr, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                List<string> mrkrArr = new List<string>();
                List<string> chrtArr = new List<string>();
                frmChartAlign objfrm = new frmChartAlign(getLanguageFile());
                // The dialog lists analog charts by their names in m_chartDetails, followed by
                // "Chart_DigitalN" for each remaining chart. For example, 5 charts and 3 analog
                // entries add Chart_Digital1 and Chart_Digital2.
                foreach (string chrt in m_chartDetails.Select(chrt => { return chrt.Chart; }))
                {
                    chrtArr.Add(chrt);
                }
                for (int i = 1; i <= (winChrtViewer.Chart as MultiChart).getChartCount() - m_chartDetails.Count(); i++)
                {
                    chrtArr.Add("Chart_Digital" + i);
                }
                objfrm.fillChartDetails(chrtArr.ToArray(), m_markers.Select(i => { return i.Name; }).ToArray());
                objfrm.ShowDialog();
                if (!objfrm.Processed)
                {
                    return;
                }
                UseWaitCursor = true;

                chrtArr.Clear();
                // Index 0 of both selections is the base chart and its marker. The base chart is
                // removed below and is never shifted.
                mrkrArr.AddRange(objfrm.SelectedMarkers());
                chrtArr.AddRange(objfrm.SelectedCharts());
                // An empty first selection means there is no base to align to. The wait cursor is
                // cleared in the finally block.
                if (mrkrArr[0].Equals("") || chrtArr[0].Equals(""))
                    return;
                chrtArr.RemoveAt(0);
                String baseMark = mrkrArr[0];
                mrkrArr.RemoveAt(0);
                int adder = 0;
                float newXval = 0;
                List<double> tmpXVal = new List<double>();
                // First throws if no marker has the base name; the catch block logs that case.
                Marker mrk = m_markers.Where(m => { return m.Name == baseMark; }).First();
                // Alignment for analog channels
                foreach (string chrt in chrtArr.Where(c => { return !c.Contains("Chart_Digital"); }))
                {
                    // A blank marker choice leaves that chart's x values unchanged.
                    if (mrkrArr[adder] == null || mrkrArr[adder].Equals(""))
                    {
                        adder++;
                        continue;
                    }

                    // m_analgChrtArrange maps a channel key to its chart name. The key has the
                    // form "ChanelID (FileName)", and the lookup below matches channels on that
                    // same form.
                    foreach (string chnl in m_analgChrtArrange.Where(i => (i.Value==chrt)).Select(i => (i.Key)))
                    {
                        // The offset is base value minus the chart's marker value, rounded to
                        // three decimals: a base at 12.5 and a chart marker at 10.2 give 2.3,
                        // which is added to every x value and to the trigger time.
                        newXval = float.Parse((mrk.Value - m_markers.Where(m => { return m.Name == mrkrArr[adder]; }).First().Value).ToString("0.###"));
                        tmpXVal.Clear();
                        AnalogChannel tmpChannel = m_analogChnls.Where(ac => (ac.ChanelID + " (" + ac.FileName + ")" == chnl)).FirstOrDefault();
                        tmpXVal.AddRange(tmpChannel.xValues);
                        tmpChannel.xValues.Clear();
                        tmpChannel.xValues.AddRange(tmpXVal.Select(dX => { return (dX + newXval); }));
                        tmpChannel.TriggerTime += newXval;
                        // StartTime is parsed in a fixed format with the invariant culture, moved
                        // by the same offset taken as milliseconds, and written back in that
                        // format.
                        tmpChannel.StartTime = DateTime.ParseExact(tmpChannel.StartTime, "yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture).AddMilliseconds(newXval).ToString("yyyy-MM-dd HH:mm:ss.ffffff");
                    }
                    adder++;
                }

                //Alignment for status channels
                foreach (string chrt in chrtArr.Where(c => { return c.Contains("Chart_Digital"); }))
                {
                    if (mrkrArr[adder] == null || mrkrArr[adder].Equals(""))
                    {
                        adder++;
                        continue;
                    }
                    // Digital chart names map to the status list by their suffix: "Chart_Digital3"
                    // selects m_statChnls[2].
                    int tmpIndex = int.Parse(chrt.Replace("Chart_Digital", "")) - 1;
                    newXval = float.Parse((mrk.Value - m_markers.Where(m => { return m.Name == mrkrArr[adder]; }).First().Value).ToString("0.###"));
                    adder++;
                    tmpXVal.Clear();
                    tmpXVal.AddRange(m_statChnls[tmpIndex].xValues);
                    m_statChnls[tmpIndex].xValues.Clear();
                    m_statChnls[tmpIndex].xValues.AddRange(tmpXVal.Select(dX => { return (dX + newXval); }));
                    m_statChnls[tmpIndex].TriggerTime += newXval;
                }
                // The range is rebuilt from the extreme starting values, so it becomes the minimum
                // and maximum x value over all analog and status channels after the shift.
                m_xMax = float.MinValue;
                m_xMin = float.MaxValue;
                if (m_analogChnls.Count > 0)
                {
                    m_xMax = m_xMax > m_analogChnls.Select(i => { return i.xValues.Max(); }).Max() ?
                        m_xMax : m_analogChnls.Select(i => { return i.xValues.Max(); }).Max();
                    m_xMin = m_xMin < m_analogChnls.Select(i => { return i.xValues.Min(); }).Min() ?
                        m_xMin : m_analogChnls.Select(i => { return i.xValues.Min(); }).Min();
                }
                if (m_statChnls.Count > 0)
                {
                    m_xMax = m_xMax > m_statChnls.Select(i => { return i.xValues.Max(); }).Max() ?
                        m_xMax : m_statChnls.Select(i => { return i.xValues.Max(); }).Max();
                    m_xMin = m_xMin < m_statChnls.Select(i => { return i.xValues.Min(); }).Min() ?
                        m_xMin : m_statChnls.Select(i => { return i.xValues.Min(); }).Min();
                }
                winChrtViewer.setFullRange("x", m_xMin, m_xMax);
                winChrtViewer.ViewPortWidth = 1;
                winChrtViewer.ViewPortLeft = 0;
                // The narrowest zoom covers 10 x units: a range of 200 gives a width limit of
                // 0.05.
                winChrtViewer.ZoomInWidthLimit = 10 / (m_xMax - m_xMin);
                m_zoomed = false;
                UseWaitCursor = false;
                drawChart(m_xMin, m_xMax);
                // Marker pixels are recomputed only after drawChart, because getXCoor reads the
                // newly drawn chart.
                m_markers.ForEach(mrkr => { mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value); });
                drawPhasor();
                modifySignalDetails(true);
                redrawGraph(false, false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // The wait cursor is also cleared here, which covers the early return on an empty
                // selection and any thrown error.
                UseWaitCursor = false;
                winChrtViewer.Focus();
            }
        }

        /// <summary>
        /// Keeps the chart viewer as wide as its holder panel and moves marker pixels to match the
        /// redrawn chart.
        /// </summary>
        private void pnlChrtDirctHolder_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (winChrtViewer.Chart == null || Disposing || m_initializing)
                {
                    return;
                }

                // m_sizeChangeRunning blocks nested handling in case resizing the viewer or
                // redrawing raises this event again while a resize is in progress. The width test
                // compares against splitContainer1.Panel1, but the new width is taken from
                // pnlChrtDirctHolder.
                if (winChrtViewer.Width == splitContainer1.Panel1.Width ||
                    m_xMax == 0 || m_sizeChangeRunning)
                {
                    return;
                }
                m_sizeChangeRunning = true;
                winChrtViewer.Width = pnlChrtDirctHolder.Width;
                redrawGraph(false, false);
                m_markers.ForEach(mrkr => { mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value); });
                winChrtViewer.Invalidate();
                m_sizeChangeRunning = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the chart settings dialog, which needs at least one analog channel. When the
        /// dialog is confirmed, the chart sizes and the three font sizes are taken back and the
        /// graph is redrawn.
        /// </summary>
        private void glassButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_analogChnls.Count == 0)
                {
                    MessageBox.Show(msg4, msg2Hdr, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                frmChartSetting objfrm = new frmChartSetting(getLanguageFile());
                objfrm.ChartSizes.Clear();
                objfrm.SetFonts(m_xFont, m_yFont, m_signalFont);
                objfrm.ChartSizes = m_chartDetails;
                objfrm.ShowDialog();
                if (!objfrm.ProcessCommand)
                {
                    return;
                }
                m_chartDetails = objfrm.ChartSizes;
                m_xFont = objfrm.XAxisFontSize;
                m_yFont = objfrm.YAxisFontSize;
                m_signalFont = objfrm.SignalFontSize;
                // The dialog is disposed only on the confirmed path.
                objfrm.Dispose();
                redrawGraph(false, false);
                redrawGraph(false, false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                winChrtViewer.Focus();
            }
        }

        /// <summary>
        /// Returns the viewer to the full x range with the default zoom ratios, hides the zoom
        /// scroll bar and switches back to scroll mode.
        /// </summary>
        private void glassBtnResetZoom_Click(object sender, EventArgs e)
        {
            try
            {
                winChrtViewer.Width = pnlChrtDirctHolder.Width;
                winChrtViewer.setFullRange("x", m_xMin, m_xMax);
                winChrtViewer.ViewPortWidth = 1;
                winChrtViewer.ViewPortLeft = 0;
                winChrtViewer.ZoomInWidthLimit = 10 / (m_xMax - m_xMin);
                winChrtViewer.ZoomInRatio = 1.3;
                winChrtViewer.ZoomOutRatio = 0.7;
                hScrollBarZoom.Visible = false;
                m_zoomed = false;
                // drawChart returns the drawn height. If that is taller than the panel, for
                // example 650 px in a 400 px panel, the panel's minimum scroll height becomes 650
                // and its width is kept.
                int height = drawChart(m_xMin, m_xMax);
                if (pnlChrtDirctHolder.Height < height)
                    pnlChrtDirctHolder.AutoScrollMinSize = new Size(pnlChrtDirctHolder.AutoScrollMinSize.Width, height);
                rdBtnScroll.Checked = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each hover handler creates a new ToolTip and sets one stored text on its own button.
        /// ToolTip objects from earlier hovers are not reused.
        /// </summary>
        private void glassBtnResetZoom_MouseHover(object sender, EventArgs e)
        { 
            ToolTip tt= new ToolTip();
            tt.SetToolTip(this.glassBtnResetZoom, resetzoom);
        }

        private void rdBtnScroll_MouseHover(object sender, EventArgs e)
        { 
            ToolTip tt= new ToolTip();
            tt.SetToolTip(this.rdBtnScroll, cursorHdr);
        }

        private void rdBtnZoonIn_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.rdBtnZoonIn, zoomin);
        }

        private void rdBtnZoomOut_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.rdBtnZoomOut, zoomout);   
        }

        private void glassBtnAdd_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.glassBtnAdd, addmarker);
        }
        /// <summary>
        /// Same pattern for the marker settings button, using the markersetting text.
        /// </summary>
        private void glasBtnEdit_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.glasBtnEdit, markersetting);
        }

        private void glassBtnChartEdit_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.glassBtnChartEdit, chartsetting);
        }

        /// <summary>
        /// Same pattern for the chart align button, using the chartalign text.
        /// </summary>
        private void glassBtnAlignChrt_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.glassBtnAlignChrt, chartalign);
        }
        
    }
}
