/*
 * Fills two Syncfusion grids in the graph window with per-channel measurements at each chart
 * marker and with marker-to-marker differences, and builds phasor data from one cycle of samples
 * before each marker. treeListViewInitialize lays out the detail grid: five fixed columns, then
 * four-column blocks (Time, Inst. Value, RMS, Inst. Peak) for M1–M4 at columns 6, 10, 14 and 18.
 * The two column modifiers hide or show those blocks, and the delta grid's pair blocks at columns
 * 3, 7 and 11, to match m_markers and m_deltaHelper. modifySignalDetails writes each channel's row
 * and then reads the marker cells it just wrote back to compute the deltas, so the grid layout and
 * checkMarkerAndRetIndx must agree. drawPhasor and phasorDrawHelper gather one phasor list per
 * marker and pass them to m_phasorChart, marshalling onto the form's thread when called from a
 * background thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Syncfusion.Windows.Forms.Grid;
using Comtrade.ClassFiles;
using Comtrade.Windows;

namespace Comtrade
{
    public partial class frmGrphicalView : Form
    {
        #region private members

        #endregion

        #region private methods

        /// <summary>
        /// function to get and modify signal details
        /// whenever mouse is moved inside the chart
        /// </summary>
        /// <param name="clrAndFill">
        /// to clear and fill signal detail values</param>
        private void modifySignalDetails(bool clrAndFill)
        {
            try
            {
                // BeginUpdate comes before the early return, but a return inside the try still
                // runs the finally block, whose EndUpdate therefore always matches this call.
                grdCntrlDeltaVal.BeginUpdate();

                // Nothing is written when the signal-details box is unchecked or when no analog or
                // status channels are loaded.
                if (!(chckBoxSigDetails.Checked) || (m_analogChnls.Count + m_statChnls.Count) == 0)
                    return;

                // The grid indexer is [row, column], so fillRow holds a column index despite its
                // name. These locals are shared by every channel and marker iteration, so endX
                // keeps its last value until it is set again.
                int startX = 0
                    , endX = 0
                    , fillRow = 0
                    , indxStart = 0
                    , indxFill = 0
                    , pickZeroFromX = 30;

                // The loops enumerate this separate list, so a change to m_markers while the grid
                // is being filled does not break the enumeration.
                List<Marker> hlprLstMrkrs = new List<Marker>(m_markers);
                foreach (AnalogChannel chnl in m_analogChnls)
                {
                    // indxStart is the channel's row in the detail grid and indxFill is its row in
                    // the delta grid.
                    indxStart = chnl.ChannelDetailsRowIndx;
                    indxFill = chnl.ChannelDeltaRowIndx;
                    if (clrAndFill)
                    {
                        // Fixed columns 2 to 5 hold the selection flag (1 or 0), the channel id
                        // with its file name, the start time and the trigger time to at most three
                        // decimals. They are rewritten only when clrAndFill is true.
                        fillRow = 2;
                        grdCntrlListView[indxStart, fillRow++].CellValue = (chnl.Selected) ? 1 : 0;
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.ChanelID + " (" + chnl.FileName + ")";
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.StartTime;
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.TriggerTime.ToString("0.###");
                    }

                    if (chnl.Selected)
                    {
                        foreach (var mrk in hlprLstMrkrs)
                        {
                            // Starts one column after the marker's base, so M1 writes Time, Inst.
                            // Value, RMS and Inst. Peak into columns 6-9 and M2 writes into 10-13.
                            fillRow = checkMarkerAndRetIndx(mrk.Name, hlprLstMrkrs) + 1;

                            double markerVal = mrk.Value;
                            // One cycle's worth of samples: the sample rate divided by the line
                            // frequency. For example, 1000 samples/s at 50 Hz gives a 20-sample
                            // window.
                            pickZeroFromX = Convert.ToInt32(chnl.sampleRate / chnl.LineFrequency);
                            // The clamp keeps at least one sample in the window, for example at a
                            // low sample rate. A zero line frequency makes the conversion above
                            // throw, and the catch below then leaves the remaining cells
                            // unwritten.
                            pickZeroFromX = pickZeroFromX == 0 ? 1 : pickZeroFromX;
                            grdCntrlListView[indxStart, fillRow++].Text = Math.Round(markerVal, 3).ToString();

                            // If the marker lies before the first sample or after the last one,
                            // the Time cell is still written but the three measurements show "-".
                            if (chnl.xValues[0] > markerVal
                                || chnl.xValues[chnl.xValues.Count - 1] < markerVal)
                            {
                                grdCntrlListView[indxStart, fillRow++].Text = "-";
                                grdCntrlListView[indxStart, fillRow++].Text = "-";
                                grdCntrlListView[indxStart, fillRow++].Text = "-";
                            }
                            else
                            {
                                // Takes the samples strictly inside ±xRange of the marker, nearest
                                // first. For example, with samples 10.0, 10.5 and 11.0, marker
                                // 10.6 and xRange 1, the first entry is 10.5.
                                var measureArry = chnl.xValues.Where(val => val > (markerVal - xRange) && val < (markerVal + xRange))
                                    .OrderBy(val => Math.Abs(val - markerVal))
                                    .ToArray();
                                // When the window holds no sample, the nearest sample of the whole
                                // channel is used instead.
                                if (measureArry == null || measureArry.Count() == 0)
                                {
                                    measureArry = chnl.xValues.OrderBy(val => Math.Abs(val - markerVal)).ToArray();                                    
                                }
                                
                                // IndexOf returns the first equal x value, so if x values are
                                // duplicated the earliest index is used.
                                endX = chnl.xValues.IndexOf(measureArry.First());
                                double instantVal = chnl.GetCalcYVal[endX];

                                // A stored value of exactly 1.7e+308 is displayed as "-" rather
                                // than as a number.
                                if (instantVal == 1.7e+308)
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = "-";
                                }
                                else
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = Math.Round(instantVal, 3).ToString();
                                }

                                // The window covers one cycle and ends at the marker sample.
                                // Example: with pickZeroFromX 20 and endX 50, startX is 31 and
                                // samples 31..50 are used. With endX 5, startX would be -14 and is
                                // clamped to 0.
                                startX = endX - pickZeroFromX + 1;
                                startX = startX < 0 ? 0 : startX;
                                startX = endX > startX ? startX : endX;
                                // After the clamp startX is never negative, so the buffer is
                                // always pickZeroFromX long. Near the start of the record fewer
                                // samples are copied, and the unfilled slots stay 0 and take part
                                // in the peak and the RMS.
                                measureArry = new double[startX < 0 ? endX + 1 : pickZeroFromX];

                                // Copies endX - startX + 1 samples, which is startX through endX
                                // inclusive.
                                chnl.GetCalcYVal.CopyTo(startX, measureArry, 0, endX - startX + 1);

                                // The peak is the signed value with the larger magnitude, and Max
                                // wins a tie. Example: max 3 and min -5 give -5.
                                double Peak = (Math.Abs(measureArry.Max())
                                    >= Math.Abs(measureArry.Min())) ? measureArry.Max() : measureArry.Min();

                                // RMS is the square root of the mean of the squares over the whole
                                // buffer. Example: values 3 and 4 give sqrt((9 + 16) / 2) ≈ 3.536.
                                double RMS = measureArry.Select(val => val * val).Sum() / measureArry.Count();
                                RMS = Math.Sqrt(RMS);

                                // Squaring values near 1.7e+308 overflows to infinity, so a window
                                // that contains such a value shows its RMS as "-".
                                if (RMS.ToString().Equals("Infinity"))
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = "-";
                                }
                                else
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = Math.Round(RMS, 3).ToString();
                                }

                                if (Peak == 1.7e+308)
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = "-";
                                }
                                else
                                {
                                    grdCntrlListView[indxStart, fillRow++].Text = Math.Round(Peak, 3).ToString();
                                }
                            }
                        }

                        // The deltas read back the marker cells written above, so this loop must
                        // run after the marker loop. Pair j writes delta columns j*4+3 to j*4+6
                        // (pair 0 to 3-6, pair 1 to 7-10, pair 2 to 11-14), which are the blocks
                        // that treeDletaViewColumnModifier labels.
                        for (int j = 0; j < m_deltaHelper.Count; j++)
                        {
                            int mrk1 = checkMarkerAndRetIndx(m_deltaHelper[j].Marker1, hlprLstMrkrs);
                            int mrk2 = checkMarkerAndRetIndx(m_deltaHelper[j].Marker2, hlprLstMrkrs);

                            for (int i = 1; i <= 4; i++)
                            {
                                // i = 1..4 reaches the marker's Time, Inst. Value, RMS and Inst.
                                // Peak cells. A "-" cell becomes NaN, and any other text is parsed
                                // back from the string written earlier.
                                double val1 = grdCntrlListView[indxStart, mrk1 + i].Text.Equals("-") ?
                                             Double.NaN : Convert.ToDouble(grdCntrlListView[indxStart, mrk1 + i].Text);
                                double val2 = grdCntrlListView[indxStart, mrk2 + i].Text.Equals("-") ?
                                             Double.NaN : Convert.ToDouble(grdCntrlListView[indxStart, mrk2 + i].Text);

                                // Double.Equals treats NaN as equal to NaN, unlike ==, so this
                                // catches dash cells. Otherwise the delta is Marker1 minus
                                // Marker2, for example RMS 10.5 - 7.25 = 3.25.
                                if (val1.Equals(Double.NaN) || val2.Equals(Double.NaN))
                                {
                                    grdCntrlDeltaVal[indxFill, (j * 4) + 2 + i].Text = "-";
                                }
                                else
                                {
                                    grdCntrlDeltaVal[indxFill, (j * 4) + 2 + i].Text
                                            = (val1 - val2).ToString("0.###");
                                }
                            }
                        }
                    }
                    else
                    {
                        // An unselected analog channel gets "-" in all four marker blocks (columns
                        // 6-21) and in all three delta blocks (columns 3-14).
                        for (int i = 6; i < 22; i++)
                        {
                            grdCntrlListView[indxStart, i].Text = "-";
                        }

                        for (int j = 3; j < 15; j++)
                        {
                            grdCntrlDeltaVal[indxFill, j].Text = "-";
                        }
                    }
                }

                // Status channels are measured whether or not they are selected, and no 1.7e+308
                // or infinity check turns their values into dashes.
                foreach (var chnl in m_statChnls)
                {
                    indxStart = chnl.ChannelDetailsRowIndx;
                    indxFill = chnl.ChannelDeltaRowIndx;

                    if (clrAndFill)
                    {
                        fillRow = 2;
                        // For status channels column 2 is made read-only instead of receiving a
                        // selection value.
                        grdCntrlListView[indxStart, fillRow++].ReadOnly = true;
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.chanelID + " (" + chnl.FileName + ")";
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.StartTime;
                        grdCntrlListView[indxStart, fillRow++].Text = chnl.TriggerTime.ToString("0.###");
                    }

                    foreach (var mrk in hlprLstMrkrs)
                    {
                        fillRow = checkMarkerAndRetIndx(mrk.Name, hlprLstMrkrs) + 1;

                        double markerVal = mrk.Value;

                        pickZeroFromX = Convert.ToInt32(chnl.sampleRate / chnl.LineFrequency);
                        pickZeroFromX = pickZeroFromX == 0 ? 1 : pickZeroFromX;
                        grdCntrlListView[indxStart, fillRow++].Text = Math.Round(markerVal, 3).ToString();

                        if (chnl.xValues[0] > markerVal
                            || chnl.xValues[chnl.xValues.Count - 1] < markerVal)
                        {
                            grdCntrlListView[indxStart, fillRow++].Text = "-";
                            grdCntrlListView[indxStart, fillRow++].Text = "-";
                            grdCntrlListView[indxStart, fillRow++].Text = "-";
                        }
                        else
                        {
                            // Same ±xRange window as for analog channels, but endX is then moved
                            // to the nearest sample at or before the marker.
                            var measureArry = chnl.xValues.Where(val => val > (markerVal - xRange) && val < (markerVal + xRange))
                              .OrderBy(val => Math.Abs(val - markerVal))
                              .ToArray();
                            if (measureArry == null || measureArry.Count() == 0)
                            {                                
                                measureArry = chnl.xValues.OrderBy(val => Math.Abs(val - markerVal)).ToArray();
                                int trnstIndx = 0;
                                // Example: with samples 1.0 and 2.0 and marker 1.6, the order is
                                // 2.0 then 1.0. 2.0 is skipped and endX becomes the index of 1.0.
                                // The range check above ensures xValues[0] is not after the
                                // marker, so this search always finds a sample.
                                while (trnstIndx < measureArry.Count())
                                {
                                    if (measureArry[trnstIndx] <= markerVal)
                                    {
                                        endX = chnl.xValues.IndexOf(measureArry[trnstIndx]);
                                        break;
                                    }
                                    else
                                    {
                                        trnstIndx++;
                                    }
                                }
                            }
                            else
                            {
                                // endX starts at the nearest sample, so if every sample in the
                                // window lies after the marker, the nearest one is kept.
                                endX = chnl.xValues.IndexOf(measureArry.First());
                                int trnstIndx = 0;
                                while (trnstIndx < measureArry.Count())
                                {
                                    if (measureArry[trnstIndx] <= markerVal)
                                    {
                                        endX = chnl.xValues.IndexOf(measureArry[trnstIndx]);
                                        break;
                                    }
                                    else
                                    {
                                        trnstIndx++;
                                    }
                                }
                            }
                            double instantVal = chnl.GetCalcYVal[endX];

                            startX = endX - pickZeroFromX + 1;
                            startX = startX < 0 ? 0 : startX;

                            startX = endX > startX ? startX : endX;
                            measureArry = new double[startX < 0 ? endX + 1 : pickZeroFromX];

                            // The copy runs only while startX lies inside the value list;
                            // otherwise the buffer stays all zeros.
                            if (chnl.GetCalcYVal.Count > startX)
                            {
                                chnl.GetCalcYVal.CopyTo(startX, measureArry, 0, endX - startX + 1);
                            }

                            double Peak = (Math.Abs(measureArry.Max())
                                >= Math.Abs(measureArry.Min())) ? measureArry.Max() : measureArry.Min();

                            double RMS = measureArry.Select(val => val * val).Sum() / measureArry.Count();
                            RMS = Math.Sqrt(RMS);

                            if (chnl.yValues.Count > markerVal)
                            {
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(instantVal, 3).ToString();
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(RMS, 3).ToString();
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(Peak, 3).ToString();
                            }
                            else
                            {
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(instantVal, 3).ToString();
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(RMS, 3).ToString();
                                grdCntrlListView[indxStart, fillRow++].Text = Math.Round(Peak, 3).ToString();
                            }
                        }
                    }

                    // Deltas for status channels are computed the same way as for analog ones,
                    // from the cells just written.
                    for (int j = 0; j < m_deltaHelper.Count; j++)
                    {
                        int mrk1 = checkMarkerAndRetIndx(m_deltaHelper[j].Marker1, hlprLstMrkrs);
                        int mrk2 = checkMarkerAndRetIndx(m_deltaHelper[j].Marker2, hlprLstMrkrs);

                        for (int i = 1; i <= 4; i++)
                        {
                            double val1 = grdCntrlListView[indxStart, mrk1 + i].Text.Equals("-") ?
                                         Double.NaN : Convert.ToDouble(grdCntrlListView[indxStart, mrk1 + i].Text);
                            double val2 = grdCntrlListView[indxStart, mrk2 + i].Text.Equals("-") ?
                                         Double.NaN : Convert.ToDouble(grdCntrlListView[indxStart, mrk2 + i].Text);
                            
                            if (val1.Equals(Double.NaN) || val2.Equals(Double.NaN))
                            {
                                grdCntrlDeltaVal[indxFill, (j * 4) + 2 + i].Text = "-";
                            }
                            else
                            {
                                grdCntrlDeltaVal[indxFill, (j * 4) + 2 + i].Text
                                        = (val1 - val2).ToString("0.###");
                            }
                        }
                    }
                }

                grdCntrlListView.Refresh();
                grdCntrlDeltaVal.Refresh(); ;
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged; any cells not yet reached keep their
                // previous contents.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                grdCntrlListView.Refresh();
                grdCntrlDeltaVal.Refresh();
                // Closes the BeginUpdate made at the top of the method.
                grdCntrlDeltaVal.EndUpdate();
                grdCntrlDeltaVal.Invalidate();
            }
        }

        /// <summary>
        /// Builds, for each marker, a list of PhasorHelper entries from the selected analog
        /// channels, each holding one cycle of samples that ends at the marker, then shows
        /// m_phasorChart or hides it when nothing was built. isBg is true when the caller is not on
        /// the form's thread.
        /// </summary>
        void phasorDrawHelper(List<AnalogChannel> anlogChnls, bool isBg, List<Marker> chrtMarkers)
        {
            string phsrKey;
            // noPhasor becomes true once any channel passes the filters below. minCyclNtAvailable
            // limits the "one cycle" warning to one box per call.
            bool noPhasor = false
                , minCyclNtAvailable = false;
            double xAxisVal;

            // There are four slots, one per marker position, so chrtMarkers must hold at most four
            // markers. Slots beyond chrtMarkers.Count stay null.
            List<PhasorHelper>[] anlogPhasors = new List<PhasorHelper>[4];

            for (int i = 0; i < chrtMarkers.Count; i++)
            {
                anlogPhasors[i] = new List<PhasorHelper>();
            }

            for (int i = 0; i < chrtMarkers.Count; i++)
            {
                xAxisVal = chrtMarkers[i].Value;

                foreach (AnalogChannel chnl in anlogChnls)
                {
                    // Skips unselected channels and channels whose last sample comes before the
                    // marker.
                    if (!chnl.Selected || chnl.xValues.Last() < xAxisVal)
                        continue;

                    phsrKey = chnl.ChanelID + " (" + chnl.FileName + ")";

                    if (noPhasor == false)
                    {
                        noPhasor = true;
                    }

                    int sampleRate = 0;
                    // A nonzero configSampleRate overrides each channel's own rate.
                    if (configSampleRate == 0)
                    {
                        sampleRate = Convert.ToInt32(chnl.sampleRate);
                    }
                    else
                    {
                        sampleRate = configSampleRate;
                    }
                    // Example: 4000 samples/s at 60 Hz gives 66.67, which rounds to 67 samples per
                    // cycle.
                    int noOfSmplForOneCycl = Convert.ToInt32(sampleRate / chnl.LineFrequency);

                    if (noOfSmplForOneCycl <= 0)
                    {
                        noOfSmplForOneCycl = 1;
                    }

                    double smplNoAtMarker = 0, tempMrkSmpl = 0;
                    int startSmplNo = 0;

                    // The time between samples is the cycle duration, 1000 / frequency, split over
                    // the samples in one cycle. At 50 Hz with 20 samples this gives 1.
                    smplNoAtMarker = 1000 / (chnl.LineFrequency * noOfSmplForOneCycl);
                    // Example: with marker 100, step 1 and 20 samples per cycle, tempMrkSmpl is 80
                    // and startSmplNo is 80, so samples 80..99 are used.
                    tempMrkSmpl = xAxisVal - smplNoAtMarker * noOfSmplForOneCycl;
                    startSmplNo = Convert.ToInt32(tempMrkSmpl / smplNoAtMarker);

                    // A marker less than one cycle from zero gives a negative start. The channel
                    // is skipped for this marker, and the warning appears only once per call.
                    if (startSmplNo < 0)
                    {
                        if (!minCyclNtAvailable)
                        {
                            MessageBox.Show("Phasor display not possible.\n Minimum one cycle sample required to plot phasor"
                                , "Comtrade Reader");
                        }
                        minCyclNtAvailable = true;

                        continue;
                    }
                    // When the computed start is past the end of the list, the scan instead starts
                    // at the last sample not after the marker. Example: with xValues 0, 5, 10 and
                    // marker 7, j stops at 2 and the start becomes 1; if the first sample is
                    // already after the marker, the start is 0.
                    if (startSmplNo > chnl.xValues.Count)
                    {
                        smplNoAtMarker = 0;
                        for (int j = 0; j < chnl.xValues.Count; j++)
                        {
                            double val = chnl.xValues[j];
                            if (val > xAxisVal)
                            {
                                if (j > 0)
                                {
                                    tempMrkSmpl = j - 1;
                                    break;
                                }

                                tempMrkSmpl = 0;
                                break;
                            }
                        }

                        startSmplNo = Convert.ToInt32(tempMrkSmpl);
                    }

                    double[] calculY = new double[noOfSmplForOneCycl];
                    int arryIndx = 0;
                    // Channels without calculated values use their raw yValues.
                    if (chnl.GetCalcYVal == null)
                    {
                        chnl.GetCalcYVal = chnl.yValues;
                    }
                    // Reading past the end of the values throws, and the empty catch stops the
                    // copy there. The rest of calculY stays 0 and the entry is still added.
                    try
                    {
                        for (int j = startSmplNo; j < startSmplNo + noOfSmplForOneCycl; j++)
                        {
                            calculY[arryIndx] = chnl.GetCalcYVal[j];
                            ++arryIndx;
                        }
                    }
                    catch
                    { }

                    // The entry goes into the list for marker i.
                    anlogPhasors[i].Add(new PhasorHelper(phsrKey
                        , noOfSmplForOneCycl, chnl.LineColor, calculY.ToList()
                        , chnl.PhaseID, startSmplNo, noOfSmplForOneCycl));
                }
            }

            if (noPhasor)
            {
                if (isBg)
                {
                    // Invoke runs the chart update on the thread that owns the form and waits for
                    // it, because the chart and the combo box are UI controls.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        m_phasorChart.SetPhasorChart(anlogPhasors, comboBoxRefSignal.SelectedItem.ToString(), markerXValue);
                        m_phasorChart.ShowChart(true);
                    }));
                    return;
                }

                m_phasorChart.SetPhasorChart(anlogPhasors, comboBoxRefSignal.SelectedItem.ToString(), markerXValue);
                m_phasorChart.ShowChart(true);
                return;
            }

            // When no channel produced an entry, the chart is hidden.
            if(isBg)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    m_phasorChart.ShowChart(false);
                }));
                return;
            }

            m_phasorChart.ShowChart(false);
        }

        /// <summary>
        /// function to draw phasors
        /// </summary>
        private void drawPhasor()
        {
            // Nothing is drawn when the phasor box is unchecked, when no analog channels are
            // loaded, or while m_alterPos is set. Otherwise the helper runs on the calling thread,
            // so isBg is false.
            if (!(chckBoxShowPhasors.Checked)
                || m_analogChnls.Count == 0
                || m_alterPos)
                return;

            phasorDrawHelper(m_analogChnls, false, m_markers);
        }

        /// <summary>
        /// function to get index of column row for the marker provided
        /// </summary>
        /// <param name="marker">M1-M1, M2-M2 etc</param>
        /// <returns>column which represents value of the given marker in gridview</returns>
        private int checkMarkerAndRetIndx(string marker, List<Marker> mrkrList)
        {
            // Markers map by name to column k*4+5 (M1 is k = 0), so M1's Time column is
            // 6, M2's is 10, M3's 14 and M4's 18. An unknown name gives
            // -1 and therefore column 1.
            if (!mrkrList.Any(m => m.Name.Equals(marker)))
                return 1;
            // Callers add 1 to 4 to this value to reach the marker's Time, Inst. Value, RMS and
            // Inst. Peak columns.
            return Array.IndexOf(new string[] { "M1", "M2", "M3", "M4" }, marker) * 4 + 5;
        }

        /// <summary>
        /// function to modify column header visibility
        /// </summary>
        private void treeListViewColumnModifier()
        {
            // Each absent marker hides its four columns, so Count markers should leave (4 - Count)
            // * 4 columns hidden; for example, 2 markers leave 8. A matching count means the
            // layout is already correct.
            if (grdCntrlListView.ColHiddenEntries.Count
                    == ((4 - m_markers.Count) * 4))
                return;

            grdCntrlListView.BeginUpdate();

            int clmIndx = 0;
            // More hidden columns than expected means markers were added, so the blocks of markers
            // after the first are shown again. The M1 block is never hidden here.
            if (grdCntrlListView.ColHiddenEntries.Count > ((4 - m_markers.Count) * 4))
            {
                for (int i = 1; i < m_markers.Count; i++)
                {
                    // Maps the name to the first column of its block. Any other name keeps the
                    // previous clmIndx.
                    if (m_markers[i].Name.Equals("M2"))
                    {
                        clmIndx = 10;
                    }
                    else if (m_markers[i].Name.Equals("M3"))
                    {
                        clmIndx = 14;
                    }
                    else if (m_markers[i].Name.Equals("M4"))
                    {
                        clmIndx = 18;
                    }

                    // Unhides the whole four-column block only if its first column is hidden.
                    if (grdCntrlListView.ColHiddenEntries.Contains(new GridColHidden(clmIndx)))
                    {
                        grdCntrlListView.ColHiddenEntries.Remove(new GridColHidden(clmIndx));
                        grdCntrlListView.ColHiddenEntries.Remove(new GridColHidden((clmIndx + 1)));
                        grdCntrlListView.ColHiddenEntries.Remove(new GridColHidden((clmIndx + 2)));
                        grdCntrlListView.ColHiddenEntries.Remove(new GridColHidden((clmIndx + 3)));
                    }
                }
            }
            else
            {
                // Fewer hidden columns than expected means markers were removed, so each of M2–M4
                // missing from m_markers has its block hidden, unless that block is already
                // hidden.
                string[] mrkrNames = { "M2", "M3", "M4" };
                foreach (var mrkr in mrkrNames)
                {
                    if (!m_markers.Select(mr => mr.Name).Contains(mrkr))
                    {
                        if (mrkr.Equals("M2"))
                        {
                            clmIndx = 10;
                        }
                        else if (mrkr.Equals("M3"))
                        {
                            clmIndx = 14;
                        }
                        else if (mrkr.Equals("M4"))
                        {
                            clmIndx = 18;
                        }
                        if (!grdCntrlListView.ColHiddenEntries.Contains(new GridColHidden(clmIndx)))
                        {
                            grdCntrlListView.ColHiddenEntries.AddRange(new GridColHidden[] 
                            { new GridColHidden(clmIndx) 
                                , new GridColHidden((clmIndx + 1))
                                , new GridColHidden((clmIndx + 2))
                                , new GridColHidden((clmIndx + 3))});
                        }
                    }
                }
            }

            grdCntrlListView.EndUpdate();
            // Invalidate after EndUpdate repaints the grid with the new column visibility.
            grdCntrlListView.Invalidate();
        }

        /// <summary>
        /// function to modify column header and cell visibility
        /// for delta values
        /// </summary>
        private void treeDletaViewColumnModifier()
        {
            int clmIndx = 3;

            grdCntrlDeltaVal.BeginUpdate();

            try
            {
                for (int i = 0; i < m_deltaHelper.Count; i++)
                {
                    // Writes headers such as "Delta D1 = M1 - M2" at row 0 in columns 3, 7 and 11.
                    // They are rewritten on every call, before the visibility check can return
                    // early.
                    grdCntrlDeltaVal[0, clmIndx].Text = "Delta D" + (i + 1).ToString()
                    + " = " + m_deltaHelper[i].Marker1 + " - " + m_deltaHelper[i].Marker2;

                    clmIndx += 4;
                }

                // Uses the same expected hidden count as the detail grid. Returning here still
                // runs the finally block.
                if (grdCntrlDeltaVal.ColHiddenEntries.Count
                    == ((4 - m_markers.Count) * 4))
                    return;

                clmIndx = 3;

                if (grdCntrlDeltaVal.ColHiddenEntries.Count > ((4 - m_markers.Count) * 4))
                {
                    // Shows the block of each used pair. clmIndx advances by four in both
                    // branches, so it stays at 3 + 4*i for pair i.
                    for (int i = 0; i < m_deltaHelper.Count; i++)
                    {
                        if (grdCntrlDeltaVal.ColHiddenEntries.Contains(new GridColHidden(clmIndx)))
                        {
                            grdCntrlDeltaVal.ColHiddenEntries.Remove(new GridColHidden(clmIndx++));
                            grdCntrlDeltaVal.ColHiddenEntries.Remove(new GridColHidden(clmIndx++));
                            grdCntrlDeltaVal.ColHiddenEntries.Remove(new GridColHidden(clmIndx++));
                            grdCntrlDeltaVal.ColHiddenEntries.Remove(new GridColHidden(clmIndx++));
                        }
                        else
                        {
                            clmIndx += 4;
                        }
                    }
                }
                else
                {
                    // Hiding walks from the last pair block (columns 11-14) backwards, one
                    // four-column block per loop step. The step count is 3 -
                    // m_deltaHelper.Count, one per unused pair block.
                    clmIndx = 11;
                    for (int i = 3; i > m_deltaHelper.Count; i--)
                    {

                        if (!grdCntrlDeltaVal.ColHiddenEntries.Contains(new GridColHidden(clmIndx)))
                        {
                            grdCntrlDeltaVal.ColHiddenEntries.Add(new GridColHidden(clmIndx));
                            grdCntrlDeltaVal.ColHiddenEntries.Add(new GridColHidden(clmIndx + 1));
                            grdCntrlDeltaVal.ColHiddenEntries.Add(new GridColHidden(clmIndx + 2));
                            grdCntrlDeltaVal.ColHiddenEntries.Add(new GridColHidden(clmIndx + 3));
                        }

                        clmIndx -= 4;
                    }
                }
            }
            catch
            {

            }
            finally
            {
                grdCntrlDeltaVal.EndUpdate();
                grdCntrlDeltaVal.Invalidate();

                // The delta panel is shown only when there are at least two markers to compare.
                if (m_markers.Count > 1)
                {
                    splitChanelDetails.Panel2Collapsed = false;
                }
                else
                {
                    splitChanelDetails.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// function to initialize listview which shows a tree 
        /// with values of each marker
        /// </summary>
        private void treeListViewInitialize()
        {
            try
            {
                int clmIndx = 1;
                // The resource base name is built from the result of getLanguageFile, and every
                // fixed header text is read from that resource.
                string rsrcPath = "Comtrade.ResourceFiles.frmGrphicalView." + getLanguageFile();

                ResourceManager rsrcman = new ResourceManager(rsrcPath,
                     typeof(frmGrphicalView).Assembly);

                grdCntrlListView.BeginUpdate();

                // Rows 0 and 1 carry the headers: row 0 holds the fixed titles and the marker
                // names, and row 1 holds the measurement names for each marker.
                grdCntrlListView.Rows.HeaderCount = 1;
                grdCntrlListView.Rows.SetFrozenCount(1, true);

                grdCntrlListView.AllowSelection
                    = GridSelectionFlags.Row
                    | GridSelectionFlags.Table
                    | GridSelectionFlags.Cell
                    | GridSelectionFlags.Multiple
                    | GridSelectionFlags.Shift
                    | GridSelectionFlags.Keyboard
                    | GridSelectionFlags.AlphaBlend;

                // Header cells use Syncfusion's sortable column-header cell model.
                grdCntrlListView.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(grdCntrlListView.Model));
                grdCntrlListView.CommandStack.Enabled = false;
                // Fixed columns 1 to 5 each get one title cell that spans header rows 0 and 1.
                grdCntrlListView[0, clmIndx++].Text = rsrcman.GetString("clmnChrtHdr");
                grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));
                grdCntrlListView[0, clmIndx++].Text = rsrcman.GetString("clmnSignalSelect");
                grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
                grdCntrlListView[0, clmIndx++].Text = rsrcman.GetString("clmnSelectHdr");
                grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
                grdCntrlListView[0, clmIndx++].Text = rsrcman.GetString("clmnStrtTimeHdr");
                grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
                grdCntrlListView[0, clmIndx++].Text = rsrcman.GetString("clmnTrigTimeHdr");
                grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));


                // Each iteration builds the block for marker i: row 1 gets Time, Inst. Value, RMS
                // and Inst. Peak, and row 0 gets one cell over all four columns labelled "M" + i.
                // clmIndx starts at 6, so the blocks are 6-9, 10-13, 14-17 and 18-21.
                for (int i = 1; i <= 4; i++)
                {
                    grdCntrlListView[1, clmIndx].CellType = "Header";
                    grdCntrlListView[1, clmIndx].Text = "Time";
                    // The Time cell copies the background of the column to its left in row 0, and
                    // each later cell copies its left neighbour in row 1, so the whole block
                    // shares one background.
                    grdCntrlListView[1, clmIndx].Interior = grdCntrlListView[0, (clmIndx - 1)].Interior;
                    grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(1, clmIndx, 1, clmIndx++));

                    grdCntrlListView[1, clmIndx].CellType = "Header";
                    grdCntrlListView[1, clmIndx].Text = "Inst. Value";
                    grdCntrlListView[1, clmIndx].Interior = grdCntrlListView[1, (clmIndx - 1)].Interior;
                    grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(1, clmIndx, 1, clmIndx++));

                    grdCntrlListView[1, clmIndx].CellType = "Header";
                    grdCntrlListView[1, clmIndx].Text = "RMS";
                    grdCntrlListView[1, clmIndx].Interior = grdCntrlListView[1, (clmIndx - 1)].Interior;
                    grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(1, clmIndx, 1, clmIndx++));

                    grdCntrlListView[1, clmIndx].CellType = "Header";
                    grdCntrlListView[1, clmIndx].Text = "Inst. Peak";
                    grdCntrlListView[1, clmIndx].Interior = grdCntrlListView[1, (clmIndx - 1)].Interior;
                    grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(1, clmIndx, 1, clmIndx));

                    // clmIndx is the block's last column here, and the post-increment moves it to
                    // the next block. The marker name then goes into the block's first column,
                    // clmIndx - 4.
                    grdCntrlListView.CoveredRanges.Add(GridRangeInfo.Cells(0, (clmIndx - 3), 0, clmIndx++));
                    
                    grdCntrlListView[0, (clmIndx - 4)].Text = "M" + i;
                }

                grdCntrlListView.EndUpdate();
                grdCntrlListView.Invalidate();
            }
            catch
            { }
        }
        #endregion
    }
}
