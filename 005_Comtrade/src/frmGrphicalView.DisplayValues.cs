/*
 * Fills the two 'Display Value' grids of the graphical view. Plotted series are grouped under one
 * header row per chart. Each series row shows channel details and, for every marker, the marker
 * position, the nearest sample value, the RMS over one line cycle ending at that sample, and the
 * signed peak of that window. A later loop per series turns those marker cells into differences
 * for each marker pair in m_deltaHelper and writes them into the delta grid, so the marker cells
 * must be written first. Both grids are rebuilt from a single row on each call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comtrade.ClassFiles;

namespace Comtrade
{
    public partial class frmGrphicalView : Form
    {
        #region "Variables"

        /// <summary>
        /// Method to fill the display values in 'Display Value' dialogues when triggered by right clicking on cursor.
        /// </summary>
        /// <param name="chrtArrgmnt">A mapping between graph series names and Chart IDs.
        /// For the given dictionary, the key stands for the series name and the value indicates the id of the chart to which it belongs.
        /// From this, we can find out which series are available in each of the charts on the UI.
        /// </param>
        /// <param name="anlgChnls">A list of all the loaded analog channels.</param>
        /// <param name="statChnls">A list of all the loaded status channels.</param>
        private void displayValueHelper(Dictionary<string, string> chrtArrgmnt, List<AnalogChannel> anlgChnls, List<StatusChannel> statChnls, List<DeltaHelper> deltaHlperObj)
        {
            // Window bounds into xValues and GetCalcYVal: endIndx is the sample nearest the
            // marker, and startIndx reaches back one cycle from it.
            int startIndx;
            int endIndx;
            // The starting value of 30 is never read, because each marker recomputes the cycle
            // length from the channel's sample rate and line frequency.
            double chnlCalcStartVal, chnlCalcStartValDelta, totalNoOfSamplesInAnCycle = 30;

            // First grid column of the current marker's group of four cells, advanced as each cell
            // is written.
            int distinctRow = 0;

            
            // Starting empty makes the first series always open a chart header row. After that a
            // header is added only when the chart id changes, and the numeric sort keeps each
            // chart's series together.
            string chrtIdx = "";
            bool isChanelsExstInChrt = false;

            // reset the data grid 
            grdCntrlListView.RowCount = 1;

            // clear the delta value grid
            grdCntrlDeltaVal.RowCount = 1;
            
            // Takes backup of markers that are available when display value dialogue opened
            List<Marker> markers = new List<Marker>(m_markers);

            // Appends channel details calculated with respect to each of the markers ordered by chart id
            foreach (KeyValuePair<string, string> keyValPr in chrtArrgmnt.OrderBy(ch => Convert.ToInt32(ch.Value.Replace("Chart_", ""))))
            {
                // Add the chart serial into the grid.
                if (!chrtIdx.Equals(keyValPr.Value))
                {
                    chrtIdx = keyValPr.Value;
                    // The header checkbox is ticked when at least one selected analog channel is
                    // plotted in this chart; status channels never tick it.
                    if (anlgChnls.Where(cnl => chrtArrgmnt.Where(ch => ch.Value == chrtIdx).Select(ch => ch.Key).Contains(cnl.ChanelID + " (" + cnl.FileName + ")") && cnl.Selected).Count() > 0)
                    {
                        isChanelsExstInChrt = true;
                    }
                    else
                    {
                        isChanelsExstInChrt = false;
                    }
                    // Rows are addressed by RowCount right after incrementing it, so the newly
                    // added last row is the one written.
                    grdCntrlListView.RowCount = grdCntrlListView.RowCount + 1;
                    grdCntrlListView[grdCntrlListView.RowCount, 1].Text = chrtIdx;
                    grdCntrlListView[grdCntrlListView.RowCount, 2].CellType = "CheckBox";
                    grdCntrlListView[grdCntrlListView.RowCount, 2].CellValue = isChanelsExstInChrt == true ? 1 : 0; 

                    // The delta grid gets a matching header, so both grids keep the same chart
                    // grouping.
                    grdCntrlDeltaVal.RowCount = grdCntrlDeltaVal.RowCount + 1;
                    grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 1].Text = chrtIdx;
                }

                // Check whether the selected series is anaolg or status.
                bool isAnlg = false;

                // A key counts as analog when it equals an analog channel's ChanelID, a space, and
                // the file name in parentheses; any other key is handled as a status series.
                foreach (AnalogChannel anlgCnl in anlgChnls)
                {
                    if ((anlgCnl.ChanelID + " (" + anlgCnl.FileName + ")") == keyValPr.Key)
                    {
                        isAnlg = true;
                        break;
                    }
                }

                if (isAnlg)
                {
                    // Get the first element from the analog channels that contains the currently selected series name
                    AnalogChannel chnl = anlgChnls.First(cnl => keyValPr.Key.Equals(cnl.ChanelID + " (" + cnl.FileName + ")"));

                    // The flag loop above and this lookup build the key the same way, so First
                    // finds the channel whenever isAnlg is true.
                    if (chnl != null)
                    {
                        // Append the Channel details in the respective cells of the data grid.
                        grdCntrlListView.RowCount = grdCntrlListView.RowCount + 1;
                        // Column 1 shows a tiny 'L' on the channel's line colour, and column 2
                        // mirrors the channel's Selected flag.
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Text = "L";
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Font = new Syncfusion.Windows.Forms.Grid.GridFontInfo(new System.Drawing.Font("Arial", 5));
                        grdCntrlListView[grdCntrlListView.RowCount, 1].BackColor = chnl.LineColor;
                        grdCntrlListView[grdCntrlListView.RowCount, 2].CellType = "CheckBox";
                        grdCntrlListView[grdCntrlListView.RowCount, 2].CellValue = chnl.Selected == true ? 1 : 0;
                        grdCntrlListView[grdCntrlListView.RowCount, 3].Text = keyValPr.Key;
                        grdCntrlListView[grdCntrlListView.RowCount, 4].Text = chnl.StartTime;
                        // Trigger time shows at most three decimals, so 0.12345 becomes '0.123'.
                        grdCntrlListView[grdCntrlListView.RowCount, 5].Text = chnl.TriggerTime.ToString("0.###");

                        // Delta values feeds
                        grdCntrlDeltaVal.RowCount = grdCntrlDeltaVal.RowCount + 1;
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 1].Text = "L";
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 1].Font = new Syncfusion.Windows.Forms.Grid.GridFontInfo(new System.Drawing.Font("Arial", 5));
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 2].Text = keyValPr.Key;

                        // Marker statistics and deltas are computed only for selected channels;
                        // unselected rows get dashes in the else branch instead.
                        if (chnl.Selected)
                        {
                            foreach (Marker marker in markers)
                            {
                                // Each marker owns four consecutive cells, starting one past the
                                // index returned for its name: position, sample value, RMS and
                                // peak. The delta loop reads them back at the same offsets.
                                distinctRow = checkMarkerAndRetIndx(marker.Name, markers) + 1;

                                double markerVal = marker.Value;
                                
                                // Takes into account the available sampling rate and calculate the closer value around marker.
                                totalNoOfSamplesInAnCycle = Convert.ToInt32(chnl.sampleRate / chnl.LineFrequency);

                                // To avoid index out of bounds exceptions when marker value is beyond the sampling range.
                                totalNoOfSamplesInAnCycle = totalNoOfSamplesInAnCycle == 0 ? 1 : totalNoOfSamplesInAnCycle;

                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(markerVal, 3).ToString();
                                // Only the first and last x values bound this test. A marker
                                // before the first sample or after the last gets dashes in its
                                // three computed cells.
                                if (chnl.xValues[0] > markerVal || chnl.xValues[chnl.xValues.Count - 1] < markerVal)
                                {
                                    grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                    grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                    grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                }
                                else
                                {
                                    // Nearest-sample search: x values strictly inside marker ±
                                    // xRange, sorted by distance. If none fall in that band, all x
                                    // values are sorted by distance instead, so closeVals has
                                    // entries whenever the channel has samples.
                                    double[] closeVals = chnl.xValues.Where(val => val > (markerVal - xRange) && val < (markerVal + xRange)).OrderBy(val => Math.Abs(val - markerVal)).ToArray();
                                    if (closeVals == null || closeVals.Count() == 0)
                                    {
                                        closeVals = chnl.xValues.OrderBy(val => Math.Abs(val - markerVal)).ToArray();
                                    }

                                    // IndexOf returns the first position holding that x value, and
                                    // the same index selects the calculated y value.
                                    endIndx = chnl.xValues.IndexOf(closeVals.First());

                                    // A stored value of exactly 1.7e+308 is shown as a dash rather
                                    // than a number.
                                    chnlCalcStartVal = chnl.GetCalcYVal[endIndx];

                                    // For NaN need to show ' - '.
                                    if (chnlCalcStartVal == 1.7e+308)
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                    }
                                    else
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(chnlCalcStartVal, 3).ToString();
                                    }

                                    // Builds a window of one cycle ending at the nearest sample.
                                    // For example, 1000 samples/s at 50 Hz gives 20 samples, so
                                    // endIndx 35 yields 16..35. Near the start the window clamps:
                                    // endIndx 5 yields 0..5, only six values.
                                    startIndx = endIndx - (int)totalNoOfSamplesInAnCycle + 1;
                                    startIndx = startIndx < 0 ? 0 : startIndx;
                                    // Keeps startIndx from exceeding endIndx, so the copy length
                                    // below is at least one.
                                    startIndx = endIndx > startIndx ? startIndx : endIndx;

                                    double[] anCycleVals = new double[endIndx - startIndx + 1];
                                    chnl.GetCalcYVal.CopyTo(startIndx, anCycleVals, 0, endIndx - startIndx + 1);

                                    // Signed peak: whichever extreme has the larger magnitude,
                                    // keeping its sign. For {-3, 2} it is -3, and a tie in
                                    // magnitude picks the maximum.
                                    chnlCalcStartValDelta = Math.Abs(anCycleVals.Max()) >= Math.Abs(anCycleVals.Min()) ? anCycleVals.Max() : anCycleVals.Min();

                                    // RMS is the square root of the mean of squares; for {3, 4}
                                    // that is sqrt(12.5) ≈ 3.536. A 1.7e+308 value inside the
                                    // window squares to positive infinity, which makes the RMS
                                    // infinite too.
                                    double avgRMSVal = anCycleVals.Select(val => val * val).Sum() / anCycleVals.Count();

                                    avgRMSVal = Math.Sqrt(avgRMSVal);

                                    if (avgRMSVal.ToString() == "Infinity")
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                    }
                                    else
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(avgRMSVal, 3).ToString();
                                    }

                                    // to avoid NaN if first inex has NaN
                                    if (chnlCalcStartValDelta == 1.7e+308)
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                    }
                                    else
                                    {
                                        grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(chnlCalcStartValDelta, 3).ToString();
                                    }
                                }
                            }

                            // Set value to delta values.
                            for (int delta = 0; delta < m_deltaHelper.Count; delta++)
                            {
                                // For each marker pair, both markers' cell groups are found with
                                // the same index lookup used when the cells were written.
                                int mrkr1indx = checkMarkerAndRetIndx(m_deltaHelper[delta].Marker1, markers);
                                int mrkr2indx = checkMarkerAndRetIndx(m_deltaHelper[delta].Marker2, markers);

                                // The four parameters map to the four cells of each marker:
                                // position, sample value, RMS and peak.
                                for (int parameter = 1; parameter <= 4; parameter++)
                                {
                                    // Values are parsed back from the grid text, so they carry the
                                    // three-decimal rounding applied above; a dash becomes NaN.
                                    double mrkr1 = grdCntrlListView[grdCntrlListView.RowCount, mrkr1indx + parameter].Text.Equals("-") ? double.NaN : Convert.ToDouble(grdCntrlListView[grdCntrlListView.RowCount, mrkr1indx + parameter].Text);
                                    double mrkr2 = grdCntrlListView[grdCntrlListView.RowCount, mrkr2indx + parameter].Text.Equals("-") ? double.NaN : Convert.ToDouble(grdCntrlListView[grdCntrlListView.RowCount, mrkr2indx + parameter].Text);

                                    // double.Equals treats NaN as equal to NaN, unlike the ==
                                    // operator, so a dash in either marker's cell is caught here.
                                    if (mrkr1.Equals(double.NaN) || mrkr2.Equals(double.NaN))
                                    {
                                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, (delta * 4) + 2 + parameter].Text = "-";
                                    }
                                    else
                                    {
                                        // Pair d writes columns 4d+3 to 4d+6, so pair 0 uses
                                        // columns 3–6 and pair 1 uses 7–10. The value is marker1
                                        // minus marker2; for example, 5.25 and 2.1 give '3.15'.
                                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, (delta * 4) + 2 + parameter].Text = (mrkr1 - mrkr2).ToString("0.###");
                                    }
                                }
    
                            }
                        }
                        else
                        {
                            // Sixteen dashes in columns 6 to 21 make four groups of four cells.
                            // The delta grid gets twelve dashes in columns 3 to 14, three groups
                            // of four.
                            for (int col = 6; col < 22; col++)
                            {
                                grdCntrlListView[grdCntrlListView.RowCount, col].Text = "-";
                            }

                            for (int col = 3; col < 15; col++)
                            {
                                grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, col].Text = "-";
                            }
                        }

                        // Setting the respective analog channel object to 'Tag" property.
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Tag = chnl;

                        // The channel object stores its row numbers in both grids, alongside the
                        // Tag set on the row's first cell.
                        chnl.ChannelDetailsRowIndx = grdCntrlListView.RowCount;
                        chnl.ChannelDeltaRowIndx = grdCntrlDeltaVal.RowCount;
                    }
                }
                else
                {
                    // Get the status channel object that contains currently selected graph series name
                    StatusChannel statChnl = statChnls.First(cnl => keyValPr.Key.Equals(cnl.chanelID + " (" + cnl.FileName + ")"));

                    // First needs a match, so every key that is not an analog series must name a
                    // loaded status channel; otherwise an exception is raised before this check.
                    if (statChnl != null)
                    {
                        // Append the Channel details in the respective cells of the data grid.
                        grdCntrlListView.RowCount = grdCntrlListView.RowCount + 1;
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Text = "L";
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Font = new Syncfusion.Windows.Forms.Grid.GridFontInfo(new System.Drawing.Font("Arial", 5));
                        grdCntrlListView[grdCntrlListView.RowCount, 1].BackColor = statChnl.LineColor;
                        // Status rows leave the checkbox cell read-only and unset. Unlike analog
                        // rows, they get marker values and deltas whether or not the channel is
                        // selected.
                        grdCntrlListView[grdCntrlListView.RowCount, 2].ReadOnly = true;
                        grdCntrlListView[grdCntrlListView.RowCount, 3].Text = keyValPr.Key;
                        grdCntrlListView[grdCntrlListView.RowCount, 4].Text = statChnl.StartTime;
                        grdCntrlListView[grdCntrlListView.RowCount, 5].Text = statChnl.TriggerTime.ToString("0.###");

                        // Delta values feeds
                        grdCntrlDeltaVal.RowCount = grdCntrlDeltaVal.RowCount + 1;
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 1].Text = "L";
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 1].Font = new Syncfusion.Windows.Forms.Grid.GridFontInfo(new System.Drawing.Font("Arial", 5));
                        grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, 2].Text = keyValPr.Key;

                        foreach (Marker marker in markers)
                        {
                            // Uses the same four-cell layout per marker as the analog branch, with
                            // columns taken from the marker's position in the backed-up list.
                            distinctRow = checkMarkerAndRetIndx(marker.Name, markers) + 1;

                            double markerVal = marker.Value;

                            // Takes into account the available sampling rate and calculate the closer value around marker.
                            totalNoOfSamplesInAnCycle = Convert.ToInt32(statChnl.sampleRate / statChnl.LineFrequency);

                            // To avoid index out of bounds exceptions when marker value is beyond the sampling range.
                            totalNoOfSamplesInAnCycle = totalNoOfSamplesInAnCycle == 0 ? 1 : totalNoOfSamplesInAnCycle;

                            grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(markerVal, 3).ToString();
                            // As for analog channels, a marker outside the first and last x values
                            // gets three dashes after its position.
                            if (statChnl.xValues[0] > markerVal || statChnl.xValues[statChnl.xValues.Count - 1] < markerVal)
                            {
                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = "-";
                            }
                            else
                            {
                                // Uses the same nearest-sample search as the analog branch: the
                                // ±xRange band first, falling back to every x value sorted by
                                // distance.
                                double[] closeVals = statChnl.xValues.Where(val => val > (markerVal - xRange) && val < (markerVal + xRange)).OrderBy(val => Math.Abs(val - markerVal)).ToArray();
                                if (closeVals == null || closeVals.Count() == 0)
                                {
                                    closeVals = statChnl.xValues.OrderBy(val => Math.Abs(val - markerVal)).ToArray();
                                }

                                endIndx = statChnl.xValues.IndexOf(closeVals.First());

                                chnlCalcStartVal = statChnl.GetCalcYVal[endIndx];
                                // Unlike the analog branch, no 1.7e+308 or infinity test is made
                                // here; sample, RMS and peak are written as computed.
                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(chnlCalcStartVal, 3).ToString();

                                // Uses the same one-cycle window as for analog channels, clamped
                                // at zero and never past endIndx.
                                startIndx = (endIndx - (int)totalNoOfSamplesInAnCycle + 1);

                                startIndx = startIndx < 0 ? 0 : startIndx;

                                startIndx = endIndx > startIndx ? startIndx : endIndx;

                                double[] anCycleVals = new double[endIndx - startIndx + 1];

                                statChnl.GetCalcYVal.CopyTo(startIndx, anCycleVals, 0, endIndx - startIndx + 1);

                                // Signed peak and RMS follow the same rules as for analog
                                // channels, over the window copied above.
                                chnlCalcStartValDelta = Math.Abs(anCycleVals.Max()) >= Math.Abs(anCycleVals.Min()) ? anCycleVals.Max() : anCycleVals.Min();

                                double avgRMSVal = anCycleVals.Select(val => val * val).Sum() / anCycleVals.Count();

                                avgRMSVal = Math.Sqrt(avgRMSVal);

                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(avgRMSVal, 3).ToString();
                                grdCntrlListView[grdCntrlListView.RowCount, distinctRow++].Text = Math.Round(chnlCalcStartValDelta, 3).ToString();
                            }
                        }

                        // Set value to delta values.
                        for (int delta = 0; delta < m_deltaHelper.Count; delta++)
                        {
                            // Deltas are derived from the cells just written for this status row,
                            // using the same column layout as analog rows.
                            int mrkr1indx = checkMarkerAndRetIndx(m_deltaHelper[delta].Marker1, markers);
                            int mrkr2indx = checkMarkerAndRetIndx(m_deltaHelper[delta].Marker2, markers);

                            for (int parameter = 1; parameter <= 4; parameter++)
                            {
                                double mrkr1 = grdCntrlListView[grdCntrlListView.RowCount, mrkr1indx + parameter].Text.Equals("-") ? double.NaN : Convert.ToDouble(grdCntrlListView[grdCntrlListView.RowCount, mrkr1indx + parameter].Text);
                                double mrkr2 = grdCntrlListView[grdCntrlListView.RowCount, mrkr2indx + parameter].Text.Equals("-") ? double.NaN : Convert.ToDouble(grdCntrlListView[grdCntrlListView.RowCount, mrkr2indx + parameter].Text);

                                if (mrkr1.Equals(double.NaN) || mrkr2.Equals(double.NaN))
                                {
                                    grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, (delta * 4) + 2 + parameter].Text = "-";
                                }
                                else
                                {
                                    grdCntrlDeltaVal[grdCntrlDeltaVal.RowCount, (delta * 4) + 2 + parameter].Text = (mrkr1 - mrkr2).ToString("0.###");
                                }
                            }

                        }

                        // Setting the respective status channel object to 'Tag" property.
                        grdCntrlListView[grdCntrlListView.RowCount, 1].Tag = statChnl;

                        // The status channel records its row numbers in both grids, just as the
                        // analog case does.
                        statChnl.ChannelDetailsRowIndx = grdCntrlListView.RowCount;
                        statChnl.ChannelDeltaRowIndx = grdCntrlDeltaVal.RowCount;
                    }
                }
            }
        }
        #endregion
    }
}
