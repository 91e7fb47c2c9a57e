/*
 * Handles the chart's keyboard input and the option checkboxes of the graphical view. Ctrl with an
 * arrow key moves the selected marker along the sample times of an analog channel. Right and Left
 * step one sample. Up and Down jump by twice 1000/LineFrequency. After a move the view scrolls to
 * keep the marker visible, and the marker's pixel position, phasor and signal details are
 * refreshed. Each option checkbox has a Click handler that toggles Checked, gated by its own
 * timer. Its CheckedChanged handler then rejects changes while the box is disabled and disables
 * the box while it applies the change. The phasor options create, float or dock the phasor form
 * and keep every marker's xCoor in step with the chart after layout changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartDirector;
using Comtrade.ClassFiles;
using Comtrade.Properties;
using Comtrade.Windows;
using System.Diagnostics;
using System.ComponentModel.Design;

namespace Comtrade
{
	public partial class frmGrphicalView : Form
	{
        /// <summary>
        /// Runs only for Ctrl+arrow combinations. For Right, the first channel in m_analogChnls
        /// that reaches the marker is used, and the sample nearest the marker is found. If that
        /// sample lies ahead of the marker it becomes the new value; otherwise the next sample
        /// does. With xValues {0,1,2,3}, a marker at 0.6 moves to 1, and a marker at 1 or 1.4 moves
        /// to 2. Left mirrors this toward smaller values, and Up and Down apply the same rule
        /// around a target one jump away.
        /// </summary>
        private void winChrtViewer_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                double markerValue = 0;
                // Later steps read getChart(0) of the MultiChart, so nothing is done until at
                // least one chart exists.
                if ((winChrtViewer.Chart == null) || ((winChrtViewer.Chart as MultiChart).getChartCount() == 0))
                {
                    return;
                }
                if (e.KeyCode == Keys.Right && e.Control)
                {
                    // Channel order decides which channel's sample grid is used: the first one
                    // with any sample at or beyond the marker wins.
                    var chnl = m_analogChnls.Where(cl => cl.xValues.Max() >= m_markers[m_selectedMark].Value).FirstOrDefault();
                    if (chnl != null)
                    {
                        int index;
                        // When the channel's last sample is not past the marker, the marker is
                        // already at or past the end, so the index is pinned to the last sample.
                        if (chnl.xValues.Last() > m_markers[m_selectedMark].Value)
                        {
                            // Candidates are limited to the open window from marker minus xRange
                            // to marker plus xRange and sorted by distance, so the first element
                            // is the nearest sample.
                            var closest = chnl.xValues.Where(val => (val > m_markers[m_selectedMark].Value - xRange) && val < (m_markers[m_selectedMark].Value + xRange)).OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value)).ToArray();
                            if (closest == null || closest.Count() == 0)
                            {
                                // If no sample falls inside the window, the whole channel is
                                // sorted by distance so a nearest sample still exists.
                                closest = chnl.xValues.OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value)).ToArray();
                            }
                            // IndexOf returns the first position of that value, so with repeated
                            // time values the earliest duplicate is used.
                            index = chnl.xValues.IndexOf(closest.First());
                        }
                        else
                        {
                            index = chnl.xValues.Count - 1;
                        }
                        // Taking the sample itself when it is ahead of the marker, or when it is
                        // the last one, keeps index + 1 below from running past the end.
                        if (m_markers[m_selectedMark].Value < chnl.xValues[index] || index == chnl.xValues.Count - 1)
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index];
                        }
                        else
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index + 1];
                        }
                    }
                    else
                    {
                        // No channel has a sample at or beyond the marker, so the marker moves to
                        // the right edge of the data.
                        m_markers[m_selectedMark].Value = m_xMax;
                    }
                }
                else if (e.KeyCode == Keys.Left && e.Control)
                {
                    // Unlike the Right case, a channel qualifies only if it has a sample at least
                    // 1 below the marker.
                    var chnl = m_analogChnls.Where(cl => cl.xValues.Min() <= (m_markers[m_selectedMark].Value - 1)).FirstOrDefault();
                    if (chnl != null)
                    {
                        int index;
                        // If the first sample is not below the marker, the marker is at or before
                        // the start, so index 0 is used.
                        if (chnl.xValues[0] < m_markers[m_selectedMark].Value)
                        {
                            var closest = chnl.xValues.Where(val => (val > m_markers[m_selectedMark].Value - xRange) && val < (m_markers[m_selectedMark].Value + xRange)).OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value)).ToArray();
                            if (closest == null || closest.Count() == 0)
                            {
                                closest = chnl.xValues.OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value)).ToArray();
                            }
                            index = chnl.xValues.IndexOf(closest.First());
                        }
                        else
                        {
                            index = 0;
                        }
                        // Mirror of the Right rule. With xValues {0,1,2,3}, a marker at 1.4 moves
                        // to 1, and a marker at 1 moves to index 0, value 0. The index == 0 test
                        // keeps index - 1 from going negative.
                        if (m_markers[m_selectedMark].Value > chnl.xValues[index] || index == 0)
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index];
                        }
                        else
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index - 1];
                        }
                    }
                    else
                    {
                        // No channel reaches below the marker, so it moves to the left edge of the
                        // data.
                        m_markers[m_selectedMark].Value = m_xMin;
                    }
                }
                else if (e.KeyCode == Keys.Up && e.Control)
                {
                    // The jump is twice 1000 / LineFrequency; a LineFrequency of 50 gives 40. A
                    // channel qualifies only if it has a sample at least one jump beyond the
                    // marker, measured with that channel's own LineFrequency.
                    var chnl = m_analogChnls.Where(cl => cl.xValues.Max() >= (m_markers[m_selectedMark].Value + ((1000 / cl.LineFrequency) * 2)))
                                            .FirstOrDefault();
                    if (chnl != null)
                    {
                        int index;
                        if (chnl.xValues.Last() > m_markers[m_selectedMark].Value + ((1000 / chnl.LineFrequency) * 2))
                        {

                            // The window is still centred on the current marker, but ordering is
                            // by distance to marker plus jump. With marker 100, xRange 10 and jump
                            // 40, samples in (90,110) are ranked by closeness to 140, so the one
                            // nearest 110 is picked.
                            var closest = chnl.xValues.Where(val => (val > m_markers[m_selectedMark].Value - xRange) && val < (m_markers[m_selectedMark].Value + xRange))
                                                         .OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value - ((1000 / chnl.LineFrequency) * 2)))
                                                         .ToArray();
                            if (closest == null || closest.Count() == 0)
                            {
                                // With an empty window, every sample is ranked by distance to
                                // marker plus jump, which yields the sample closest to the full
                                // jump target.
                                closest = chnl.xValues.OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value - ((1000 / chnl.LineFrequency) * 2))).ToArray();
                            }
                            index = chnl.xValues.IndexOf(closest.First());
                        }
                        else
                        {
                            index = chnl.xValues.Count - 1;
                        }
                        // Same step rule as Ctrl+Right, applied to the sample chosen near the jump
                        // target.
                        if (m_markers[m_selectedMark].Value < chnl.xValues[index] || index == chnl.xValues.Count - 1)
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index];
                        }
                        else
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index + 1];
                        }
                    }
                    else
                    {
                        m_markers[m_selectedMark].Value = m_xMax;
                    }

                }
                else if (e.KeyCode == Keys.Down && e.Control)
                {
                    // Down mirrors Up: a channel needs a sample at least one jump below the
                    // marker, and candidates are ranked by distance to marker minus jump.
                    var chnl = m_analogChnls.Where(cl => cl.xValues.Min() <= (m_markers[m_selectedMark].Value - ((1000 / cl.LineFrequency) * 2))).FirstOrDefault();
                    if (chnl != null)
                    {
                        int index;
                        if (chnl.xValues[0] < m_markers[m_selectedMark].Value - ((1000 / chnl.LineFrequency) * 2))
                        {

                            var closest = chnl.xValues.Where(val => (val > m_markers[m_selectedMark].Value - xRange) && val < (m_markers[m_selectedMark].Value + xRange))
                                                         .OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value + ((1000 / chnl.LineFrequency) * 2)))
                                                         .ToArray();
                            if (closest == null || closest.Count() == 0)
                            {
                                closest = chnl.xValues.OrderBy(val => Math.Abs(val - m_markers[m_selectedMark].Value + ((1000 / chnl.LineFrequency) * 2))).ToArray();
                            }
                            index = chnl.xValues.IndexOf(closest.First());
                        }
                        else
                        {
                            index = 0;
                        }
                        if (m_markers[m_selectedMark].Value > chnl.xValues[index] || index == 0)
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index];
                        }
                        else
                        {
                            m_markers[m_selectedMark].Value = chnl.xValues[index - 1];
                        }
                    }
                    else
                    {
                        m_markers[m_selectedMark].Value = m_xMin;
                    }

                }
                // Plain arrow keys without Ctrl reach this block but change nothing; only
                // Ctrl+arrow refreshes the view.
                if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) )
                {
                    if (e.Control)
                    {
                        //Ensure that the marker is still in view.
                        if (hScrollBarZoom.Visible)
                        {
                            // The scrollbar is visible only while zoomed. The marker is then
                            // tested against the x values at the viewport's left and right edges.
                            if ((m_markers[m_selectedMark].Value <= winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft)) ||
                                (m_markers[m_selectedMark].Value >= winChrtViewer.getValueAtViewPort("x", winChrtViewer.ViewPortLeft + winChrtViewer.ViewPortWidth))
                                )
                            {
                                // The target value is kept in markerValue before the viewport moves
                                // and is written back to the marker after updateViewPort. Whatever
                                // the redraw does to the marker value in between is undone, so the
                                // marker ends on the sample the key chose.
                                markerValue = m_markers[m_selectedMark].Value;
                                // ViewPortLeft is a fraction of the full x range, so the shift is
                                // the distance between the new value and the value under the
                                // marker's old pixel, divided by m_xMax - m_xMin. With a range
                                // 0..1000, an old pixel value of 400 and a new value of 450,
                                // ViewPortLeft grows by 0.05.
                                winChrtViewer.ViewPortLeft += (m_markers[m_selectedMark].Value - ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXValue(m_markers[m_selectedMark].xCoor))
                                    / (m_xMax - m_xMin);
                                // Keeps the viewport's right edge from passing the end of the
                                // data.
                                if (winChrtViewer.ViewPortLeft > (1 - winChrtViewer.ViewPortWidth))
                                {
                                    winChrtViewer.ViewPortLeft = 1 - winChrtViewer.ViewPortWidth;
                                }
                                rdBtnZoonIn.Enabled = false;
                                winChrtViewer.updateViewPort(true, true);
                                m_markers[m_selectedMark].Value = markerValue;
                                rdBtnZoonIn.Enabled = true;
                            }
                        }
                        // The pixel coordinate is recomputed from the value after any viewport
                        // change, so it matches the current x scale of the first chart.
                        m_markers[m_selectedMark].xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(m_markers[m_selectedMark].Value);
                        drawPhasor();
                        modifySignalDetails(false);
                        // Invalidate triggers winChrtViewer_Paint, which draws the markers at
                        // their new xCoor.
                        winChrtViewer.Invalidate();
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, as in every handler here, so a failed key
                // press leaves the marker where the failure happened.
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
            // Focus returns to the chart so the next key press again reaches this PreviewKeyDown
            // handler.
            winChrtViewer.Focus();
        }
        private void chckBoxMultipleAxis_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A Checked change made while the box is disabled is ignored. Disabling it below
                // makes further changes pass through this guard until it is enabled again.
                if (!chckBoxMultipleAxis.Enabled)
                {
                    return;
                }
                chckBoxMultipleAxis.Enabled = false;
                redrawGraph(false, false);
                redrawGraph(false, false);
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        /// <summary>
        /// Shows or hides splitContainer1's second panel to match the checkbox. Then every marker's
        /// xCoor is recomputed from its value against the current chart scale.
        /// </summary>
        private void chckBoxSigDetails_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!chckBoxSigDetails.Enabled)
                {
                    return;
                }
                chckBoxSigDetails.Enabled = false;
                if (chckBoxSigDetails.Checked)
                {
                    splitContainer1.Panel2Collapsed = false;
                }
                else
                {
                    splitContainer1.Panel2Collapsed = true;
                }
                m_markers.ForEach(mrkr =>
                {
                    mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value);
                });
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        /// <summary>
        /// When checked, the floating options are enabled and always-on-top is turned on. A phasor
        /// form is created if none is running and analog channels exist. When unchecked, the
        /// options are disabled and a running phasor form is hidden. In both cases marker pixel
        /// positions are recomputed afterward.
        /// </summary>
        private void chckBoxShowPhasors_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!chckBoxShowPhasors.Enabled)
                {
                    return;
                }
                // The reference-signal combo stays disabled unless the box is being checked.
                comboBoxRefSignal.Enabled = false;
                chckBoxShowPhasors.Enabled = false;
                if (chckBoxShowPhasors.Checked)
                {

                    chckBoxPopOutPhsr.Enabled = true;
                    chckBoxAlwaysOnTop.Enabled = true;
                    chckBoxAlwaysOnTop.Checked = true;
                    comboBoxRefSignal.Enabled = true;
                    if (m_phasorChart == null || m_phasorChart.isRunning == false)
                    {
                        if (m_analogChnls.Count > 0)
                        {
                            var frmPhasorHelper = new MarkerNameCollector();
                            // newMarkers starts empty. After AddMarkerName has been called for
                            // each marker, it supplies both the header text and the form name.
                            frmPhasorHelper.newMarkers = "";
                            var Channels = new Dictionary<string, int>();
                            // Reference spans for groups 1 to 3; a zero entry means that group has
                            // not received a channel yet.
                            var maxDfrence = new double[] {0, 0.0, 0.0 };
                            AnalogChannel chnl = null;
                            // The phasor form gets the reader's first analog channel, or null when
                            // there is none.
                            if (cmtrRdr.AnalogChannels.Count > 0)
                            {
                                chnl = cmtrRdr.AnalogChannels[0];
                            }
                            m_phasorChart = new frmPhasor(this, cmtrRdr.ConfigDetails.TimeFirstDataInfile, chnl);
                            m_markers.ForEach(frmPhasorHelper.AddMarkerName);
                            m_phasorChart.SetPhasorCount(m_markers.Count);
                            m_phasorChart.SetHeaderText(frmPhasorHelper.newMarkers);
                            m_phasorChart.Name = frmPhasorHelper.newMarkers;
						
                            // Channels are grouped by span (MaxRange - MinRange), each group
                            // accepting spans within ±50% of the span that opened it. Spans 200,
                            // 250, 20, 1000, 15 and 5 go to groups 1, 1, 2, 3, 2 and 4. Group 4
                            // takes everything else. Dictionary.Add throws on a repeated ID and
                            // file-name key, and the catch then ends the handler.
                            foreach (AnalogChannel channel in m_analogChnls)
                            {
                                if (Channels.Count == 0)
                                {
                                    maxDfrence[0] = channel.MaxRange - channel.MinRange;
                                    Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 1);
                                }
                                else
                                {
                                    var span = channel.MaxRange - channel.MinRange;
                                    // The first group's reference is the first channel's span. A
                                    // span qualifies when it is between 0.5 and 1.5 times that
                                    // reference.
                                    if ( span<= maxDfrence[0] + maxDfrence[0] * 0.5 && span >= maxDfrence[0] - maxDfrence[0] * 0.5)
                                    {
                                        Channels.Add(channel.ChanelID + ' '+ "(" + channel.FileName + ")", 1);
                                    }
                                    else if (maxDfrence[1] == 0)
                                    {
                                        maxDfrence[1] = span;
                                        Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 2);
                                    }
                                    else if (span<= maxDfrence[1] + maxDfrence[1]*0.5 && span >= maxDfrence[1] - maxDfrence[1] * 0.5)
                                    {
                                        Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 2);
                                    }
                                    else if (maxDfrence[2] == 0)
                                    {
                                        maxDfrence[2] = span;
                                        Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 3);
                                    }
                                    else if ( span <= maxDfrence[2] + maxDfrence[2] * 0.5 && span >= maxDfrence[2] - maxDfrence[2] * 0.5)
                                    {
                                        Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 3);
                                    }
                                    else
                                    {
                                        Channels.Add(channel.ChanelID + ' ' + "(" + channel.FileName + ")", 4);
                                    }
                                }
                            }
                            // The phasor form receives the channel-to-group mapping before it is
                            // shown and drawn.
                            m_phasorChart.InitializePhasorDir(Channels);
                            splitCntrTop.Panel2Collapsed = true;
                            m_phasorChart.Hide();
                            // The new form starts as a floating, sizable top-level window with the
                            // embedded panel collapsed, matching the pop-out box being checked
                            // just below.
                            m_phasorChart.TopLevel = true;
                            m_phasorChart.Dock = DockStyle.Fill;
                            m_phasorChart.FormBorderStyle = FormBorderStyle.Sizable;
                            m_phasorChart.Dock = DockStyle.None;
                            if (chckBoxAlwaysOnTop.Checked)
                            {
                                m_phasorChart.TopMost = true;
                            }
                            else
                            {
                                m_phasorChart.TopMost = false;
                            }
                            m_phasorChart.Show();
                            drawPhasor();
                        }
                    }
                    // The pop-out box was enabled above, so if this changes Checked,
                    // chckBoxPopOutPhsr_CheckedChanged runs and floats the form, disabling the
                    // box. The next line enables it again.
                    chckBoxPopOutPhsr.Checked = true;
                    chckBoxPopOutPhsr.Enabled = true;
                    m_phasorChart.Show();
                }
                else
                {
                    chckBoxAlwaysOnTop.Enabled = false;
                    chckBoxAlwaysOnTop.Checked = false;
                    // The box is disabled before it is unchecked so that its CheckedChanged
                    // handler returns at its guard and does not dock the phasor form back into the
                    // panel.
                    chckBoxPopOutPhsr.Enabled = false;
                    chckBoxPopOutPhsr.Checked = false;
                    splitCntrTop.Panel2Collapsed = true;
                    // Hides the phasor form only while isRunning is true.
                    if (m_phasorChart.isRunning)
                    {
                        m_phasorChart.Hide();
                    }
                }
                if (m_analogChnls.Count > 0)
                {
                    m_markers.ForEach(mrkr =>
                    {
                        mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value);
                    });
                }

            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        /// <summary>
        /// Lets the user reassign which two markers each delta compares. It opens a modal dialog
        /// and returns early for a single marker or when the dialog is not applied.
        /// </summary>
        private void btnDeltaConfig_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_markers.Count == 1)
                {
                    MessageBox.Show("Delta Configuration is possible only for multiple markers.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                var frmConfigs = new frmDeltaConfig();
                frmConfigs.setDeltaMarkers(m_deltaHelper, m_markers.Select(m=>m.Name).ToList());
                frmConfigs.ShowDialog();
                if (frmConfigs.ApplyChanges == false)
                {
                    return;
                }
                var modifiedDeltas = frmConfigs.getModifiesDeltas();
                // Results are copied by position, so the dialog's list must match m_deltaHelper in
                // order and be at least as long.
                for (int i = 0; i < m_deltaHelper.Count; i++)
                {
                    m_deltaHelper[i].Marker1 = modifiedDeltas[i].Marker1;
                    m_deltaHelper[i].Marker2 = modifiedDeltas[i].Marker2;
                }
                // The delta tree columns are rebuilt before the details are refreshed, so the new
                // marker pairs are shown.
                treeDletaViewColumnModifier();
                modifySignalDetails(false);
            }

            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
            finally
            {
                // Runs on every exit, including the early returns, so keyboard input goes back to
                // the chart.
                winChrtViewer.Focus();
            }
        }

        /// <summary>
        /// Moves the phasor form between a floating window (checked) and a borderless form filling
        /// splitCntrTop's second panel (unchecked). It redraws the phasors, recomputes every
        /// marker's xCoor for the resized chart and repaints.
        /// </summary>
        private void chckBoxPopOutPhsr_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!chckBoxPopOutPhsr.Enabled)
                {
                    return;
                }
                chckBoxPopOutPhsr.Enabled = false;
                var chkBox = sender as CheckBox;
                // The form is restored to a normal window before being re-parented or floated.
                m_phasorChart.WindowState = FormWindowState.Normal;
                if (chkBox.Checked)
                {
                    splitCntrTop.Panel2Collapsed = true;
                    // The form is taken out of the panel's controls before it becomes top-level
                    // again.
                    splitCntrTop.Panel2.Controls.Remove(m_phasorChart);
                    m_phasorChart.Hide();
                    m_phasorChart.TopLevel = true;
                    m_phasorChart.FormBorderStyle = FormBorderStyle.Sizable;
                    m_phasorChart.Dock = DockStyle.None;
                    if (chckBoxAlwaysOnTop.Checked)
                    {
                        m_phasorChart.TopMost = true;
                    }
                    else
                    {
                        m_phasorChart.TopMost = false;
                    }
                    m_phasorChart.Show();
                    drawPhasor();
                }
                else
                {
                    m_phasorChart.Hide();
                    // TopLevel has to be false before the form is added to the panel's Controls;
                    // WinForms refuses to add a top-level control.
                    m_phasorChart.TopLevel = false;
                    m_phasorChart.FormBorderStyle = FormBorderStyle.None;
                    m_phasorChart.Dock = DockStyle.Fill;
                    splitCntrTop.Panel2.Controls.Add(m_phasorChart);
                    splitCntrTop.Panel2Collapsed = false;
                    m_phasorChart.Show();
                    drawPhasor();
                }
                m_markers.ForEach(mrkr =>
                {
                    mrkr.xCoor = ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getXCoor(mrkr.Value);
                });
                winChrtViewer.Invalidate();
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        /// <summary>
        /// While the splitter moves, the panel's minimum size follows the minimum width of the
        /// first control in that panel. With an empty panel the indexer throws and the exception is
        /// only logged.
        /// </summary>
        private void splitCntrTop_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            try
            {
                if (splitCntrTop.Panel2.Controls[0] == null)
                {
                    return;
                }
                splitCntrTop.Panel2MinSize = splitCntrTop.Panel2.Controls[0].MinimumSize.Width;
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        private void btnDeltaConfig_MouseHover(object sender, EventArgs e)
        {
            // Each hover sets the button's tooltip text through a new ToolTip instance.
            var toolTip = new ToolTip();
            toolTip.SetToolTip(this.btnDeltaConfig, "Configure Delta");
        }

        /// <summary>
        /// Draws only markers whose xCoor lies within the first chart's plot area, left and right
        /// edges included, then the width-setting line. The flag passed to both is true when no
        /// analog channel is selected or the channel list is null.
        /// </summary>
        private void winChrtViewer_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (m_markers == null)
                {
                    return;
                }
                // Markers are positioned against getChart(0), so painting is skipped until the
                // chart is a MultiChart.
                if (!(winChrtViewer.Chart is MultiChart))
                {
                    return;
                }
                foreach (Comtrade.ClassFiles.Marker marker in m_markers.Where(m => m.xCoor >= ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getLeftX()
                   && !(m.xCoor > ((winChrtViewer.Chart as MultiChart).getChart(0) as XYChart).getPlotArea().getRightX())))
                {
                    marker.Draw(e.Graphics, (m_analogChnls != null ? m_analogChnls.Where(cl => cl.Selected).Count() == 0 : true));
                }
                drawWidthSettingLine(e.Graphics, (m_analogChnls != null ? m_analogChnls.Where(cl => cl.Selected).Count() == 0 : true));
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the always-on-top box into the phasor form's TopMost. There is no exception
        /// handling here, unlike the other handlers.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (chckBoxAlwaysOnTop.Checked)
            {
                m_phasorChart.TopMost = true;
            }
            else
            {
                m_phasorChart.TopMost = false;
            }
        }

        private void comboBoxRefSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The phasors are redrawn for the newly chosen reference signal.
                drawPhasor();
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }
        private void hScrollBarZoom_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                   this.UseWaitCursor = true;
					this.Invalidate();
                    // The scrollbar value is read as thousandths of the full x range; a value of
                    // 250 puts the viewport's left edge at 0.25.
                    winChrtViewer.ViewPortLeft = Convert.ToDouble(hScrollBarZoom.Value) / 1000;
					redrawGraph(false, false);
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
			// The wait cursor is cleared after the try and catch, so it is reset even when the
			// redraw fails.
			this.UseWaitCursor = false;
			this.Invalidate();
        }
		
		/// <summary>
		/// Checked is toggled in code here. Clicks arriving while m_timrMultiVals is enabled are
		/// dropped, so at most one toggle happens per timer run.
		/// </summary>
		private void chckBoxMultipleAxis_Click(object sender, EventArgs e)
		{
            try
            {
                if (m_timrMultiVals.Enabled)
                {
                    return;
                }
                m_timrMultiVals.Start();
                chckBoxMultipleAxis.Checked = !chckBoxMultipleAxis.Checked;
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
		}
		void chckBoxShowPhasors_Click(object sender, EventArgs e)
		{
            try
            {
                if (m_timrShwPhsr.Enabled)
                {
                    return;
                }
                m_timrShwPhsr.Start();
                // A call with a null sender always unchecks the box instead of toggling it, which
                // is how code can switch the phasors off.
                if (sender == null)
                {
                    chckBoxShowPhasors.Checked = false;
                }
                else
                {
                    chckBoxShowPhasors.Checked = !chckBoxShowPhasors.Checked;
                }
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
		}
		void chckBoxSigDetails_Click(object sender, EventArgs e)
		{
            try
            {
                if (m_timrShwSigDt.Enabled)
                {
                    return;
                }
                m_timrShwSigDt.Start();
                chckBoxSigDetails.Checked = !chckBoxSigDetails.Checked;
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
		}
		void chckBoxPopOutPhsr_Click(object sender, EventArgs e)
		{
            try
            {
                // Clicks are also ignored while the pop-out box is disabled, the same condition
                // its CheckedChanged handler rejects.
                if (m_timrPopPhsr.Enabled || !chckBoxPopOutPhsr.Enabled)
                {
                    return;
                }
                m_timrPopPhsr.Start();
                chckBoxPopOutPhsr.Checked = !chckBoxPopOutPhsr.Checked;
            }
            catch (Exception ex)
            {
                Comtrade.ClassFiles.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
		}
    }
}
