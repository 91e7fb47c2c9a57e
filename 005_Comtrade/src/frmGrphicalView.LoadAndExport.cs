/*
 * Handles the graphical view's channel-grid checkbox clicks, form setup, COMTRADE export and the
 * background redraw. Grid rows come in groups: a header row has a null Tag in column 1, and the
 * rows below it carry AnalogChannel or StatusChannel tags up to the next header. A click updates
 * those tags' Selected flags, copies them into the matching entries of m_analogChnls and
 * m_statChnls, and redraws the chart. Export builds a .CFG file and then a .DAT file from the same
 * two lists. It then rereads the .DAT to insert marker rows and raises the sample count in the
 * .CFG to match. Toggling interpolation runs redrawGraph on bgWorker, and the worker's completion
 * stops pgrsTimer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ChartDirector;
using System.Diagnostics;

namespace Comtrade
{
    public partial class frmGrphicalView : Form
    {
        /// <summary>
        /// Toggles the clicked checkbox itself. A header row pushes its new value to every channel
        /// row in its group. A channel row updates its own flag and then sets the header to 1 if
        /// any channel in the group is selected, or 0 if none is. For example, with a header at row
        /// 3 and channels at rows 4 to 6, checking row 5 alone sets row 3 column 2 to 1.
        /// </summary>
        private void grdCntrlListView_CheckBoxClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            try
            {
                this.UseWaitCursor = true;
                // Cancels the grid's default click handling, so the toggle on the next line is the
                // only change made to the cell.
                e.Cancel = true;
                // A value of 1 becomes 0 and anything else becomes 1; an empty (null) cell
                // converts to 0 and so becomes 1.
                grdCntrlListView[e.RowIndex, e.ColIndex].CellValue = (Convert.ToInt32(grdCntrlListView[e.RowIndex, e.ColIndex].CellValue) == 1 ? 0 : 1);                
                if (grdCntrlListView[e.RowIndex, 1].Tag == null)
                {
                    // The bound is inclusive of RowCount, so the last grid row is reached; the
                    // walk ends early at the next header row.
                    for (int i = e.RowIndex + 1; i <= grdCntrlListView.RowCount; i++)
                    {
                        if (grdCntrlListView[i, 1].Tag == null)
                        {
                            break;
                        }

                        // Each child tag takes the header's new state. The matching list entry,
                        // found by both ChanelID and Index, is then updated so that the phasor
                        // check further down sees the change.
                        if (grdCntrlListView[i, 1].Tag is AnalogChannel)
                        {
                            (grdCntrlListView[i, 1].Tag as AnalogChannel).Selected = (grdCntrlListView[e.RowIndex, e.ColIndex].CellValue.ToString() == "1" ? true : false);                            
                            foreach (AnalogChannel an in m_analogChnls)
                            {
                                if (((grdCntrlListView[i, 1].Tag as AnalogChannel).ChanelID == an.ChanelID) && ((grdCntrlListView[i, 1].Tag as AnalogChannel).Index == an.Index))
                                {
                                    an.Selected = (grdCntrlListView[i, 1].Tag as AnalogChannel).Selected;
                                    break;
                                }
                            }
                        }
                        else if (grdCntrlListView[i, 1].Tag is StatusChannel)
                        {
                            (grdCntrlListView[i, 1].Tag as StatusChannel).Selected = (grdCntrlListView[e.RowIndex, e.ColIndex].CellValue.ToString() == "1"? true : false);
                            foreach (StatusChannel an in m_statChnls)
                            {
                                if (((grdCntrlListView[i, 1].Tag as StatusChannel).chanelID == an.chanelID) && ((grdCntrlListView[i, 1].Tag as StatusChannel).Index == an.Index))
                                {
                                    an.Selected = (grdCntrlListView[i, 1].Tag as StatusChannel).Selected;
                                    break;
                                }
                            }
                        }
                        // The child row's checkbox mirrors the header's value.
                        grdCntrlListView[i, e.ColIndex].CellValue = grdCntrlListView[e.RowIndex, e.ColIndex].CellValue;
                    }
                }
                else if(grdCntrlListView[e.RowIndex, 1].Tag is AnalogChannel)
                {
                    // selectedRow ends up true if any channel in the clicked row's group is
                    // selected after this click.
                    bool selectedRow = false;
                    int  selectedGroupIndex = e.RowIndex;

                    (grdCntrlListView[e.RowIndex, 1].Tag as AnalogChannel).Selected = (grdCntrlListView[e.RowIndex, e.ColIndex].CellValue.ToString() == "1" ? true : false);
                    // Scans from the clicked row down to the next header, copying every tag's
                    // Selected flag into all matching m_analogChnls entries (this loop has no
                    // break) and noting any selected row.
                    for (int i = e.RowIndex; i <= grdCntrlListView.RowCount; i++)
                    {
                        if (grdCntrlListView[i, 1].Tag == null)
                        {
                            break;
                        }

                        if ((grdCntrlListView[i, 1].Tag as AnalogChannel).Selected == true)
                        {
                            selectedRow = true;
                        }

                        foreach (AnalogChannel an in m_analogChnls)
                        {
                            if (((grdCntrlListView[i, 1].Tag as AnalogChannel).ChanelID == an.ChanelID) && ((grdCntrlListView[i, 1].Tag as AnalogChannel).Index == an.Index))
                            {
                                an.Selected = (grdCntrlListView[i, 1].Tag as AnalogChannel).Selected;
                            }
                        }
                    }
                    // Walks upward from the row above the click. When it stops at the header (null
                    // tag), selectedGroupIndex points at that header row, which is updated below.
                    for (selectedGroupIndex = e.RowIndex - 1; selectedGroupIndex > 0; selectedGroupIndex--)
                    {
                        if (grdCntrlListView[selectedGroupIndex, 1].Tag == null)
                        {
                            break;
                        }
                        else if ((grdCntrlListView[selectedGroupIndex, 1].Tag as AnalogChannel).Selected == true)
                        {
                            selectedRow = true;
                        }
                    }

                    // The header checkbox shows 1 when at least one channel in the group is
                    // selected and 0 when none is.
                    grdCntrlListView[selectedGroupIndex, 2].CellValue = (selectedRow == true ? 1 : 0);
                }
                else if(grdCntrlListView[e.RowIndex, 1].Tag is StatusChannel)
                {
                    bool selectedRow = false;
                    int selectedGroupIndex = e.RowIndex;
                    (grdCntrlListView[e.RowIndex, 1].Tag as StatusChannel).Selected = !(grdCntrlListView[e.RowIndex, 1].Tag as StatusChannel).Selected;
                    for (int i = e.RowIndex; i <= grdCntrlListView.RowCount; i++)
                    {
                        if (grdCntrlListView[i, 1].Tag == null)
                        {
                            break;
                        }

                        if ((grdCntrlListView[i, 1].Tag as StatusChannel).Selected == true)
                        {
                            selectedRow = true;
                        }

                        foreach (StatusChannel an in m_statChnls)
                        {
                            if (((grdCntrlListView[i, 1].Tag as StatusChannel).chanelID == an.chanelID) && ((grdCntrlListView[i, 1].Tag as StatusChannel).Index == an.Index))
                            {
                                an.Selected = (grdCntrlListView[i, 1].Tag as StatusChannel).Selected;
                            }
                        }
                    }
                    for (selectedGroupIndex = e.RowIndex - 1; selectedGroupIndex > 0; selectedGroupIndex--)
                    {
                        if (grdCntrlListView[selectedGroupIndex, 1].Tag == null)
                        {
                            break;
                        }
                        else if ((grdCntrlListView[selectedGroupIndex, 1].Tag as StatusChannel).Selected == true)
                        {
                            selectedRow = true;
                        }
                    }
                    grdCntrlListView[selectedGroupIndex, 2].CellValue = (selectedRow == true ? 1 : 0);
                }
                // Once no analog channel is selected, the phasor option is unchecked.
                if (m_analogChnls.Where(cl => cl.Selected).Count() == 0)
                {
                    chckBoxShowPhasors.Checked = false;
                }
                // The grid and chart viewer are disabled, so they take no input while the redraw
                // and signal-detail update run.
                grdCntrlListView.Enabled = false;
                winChrtViewer.Enabled = false;
                redrawGraph(true, false);
                modifySignalDetails(false);
                // The phasor option is re-enabled whenever any analog channel exists, whether or
                // not any is selected.
                chckBoxShowPhasors.Enabled = true;
                if (m_analogChnls.Count == 0)
                {
                    chckBoxShowPhasors.Enabled = false;
                }
                grdCntrlListView.Enabled = true;
                winChrtViewer.Enabled = true;
            }
            catch (Exception ex)
            {
                // Failures are written to the log with message and stack trace and are not shown
                // to the user.
                ClassFiles.LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Runs in finally, so the wait cursor is cleared even after an exception.
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Suppresses every key press, so checkbox values change only through the click handler.
        /// </summary>
        private void grdCntrlListView_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        private void grdCntrlDeltaVal_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Applies the language first, then attaches balloon tooltips to the option controls. Any
        /// exception is swallowed, so a failure leaves the remaining tooltips unset but the form
        /// still opens.
        /// </summary>
        private void frmGrphicalView_Load(object sender, EventArgs e)
        {
            try
            {
                setLanguage();

                // One ToolTip instance serves all six controls. It appears after 1000 ms, stays
                // for 5000 ms, and takes 500 ms to reshow when moving between controls.
                ToolTip ToolTip1 = new ToolTip();

                ToolTip1.UseFading = true;

                ToolTip1.UseAnimation = true;

                ToolTip1.IsBalloon = true;

                ToolTip1.ShowAlways = true;

                ToolTip1.AutoPopDelay = 5000;

                ToolTip1.InitialDelay = 1000;

                ToolTip1.ReshowDelay = 500;

                ToolTip1.SetToolTip(this.chckBoxMultipleAxis, "Option for multiple X axis for charts.");

                ToolTip1.SetToolTip(this.chckBoxShowPhasors, "Option for phasor display for the signals.");

                ToolTip1.SetToolTip(this.chckBoxSigDetails, "Option for signal details in grid view.");

                ToolTip1.SetToolTip(this.chckBoxPopOutPhsr, "Option for phasor display to embed or pop out.");

                ToolTip1.SetToolTip(this.comboBoxRefSignal, "Choose reference singal for phasor display.");

                ToolTip1.SetToolTip(this.chckBoxAlwaysOnTop, "Option for always keep phasor display on top of all screens.");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Export asks for a .CFG path, then scans every channel for the earliest start and trigger
        /// times and the merged set of time stamps. It writes the CFG, then a DAT file with one row
        /// per time stamp. It then rescans the DAT for "99999" markers to insert rows and raise the
        /// CFG sample count. Every exception ends in the empty catch, so a failed export shows no
        /// message.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder strBldr = new StringBuilder();
                List<string> chanelNames = new List<string>();

                // Both times start at the current clock and only move earlier, so a channel time
                // later than now never changes them.
                DateTime startTime = DateTime.Now;
                DateTime trigerTime = DateTime.Now;
                List<double> timeList = new List<double>();
                string fileName = string.Empty;
                // Set when a channel named "Line Frequency" exists. That channel is left out of
                // the channel counts, the CFG listing and the DAT columns.
                bool lineFrequency = false;
                SaveFileDialog sdialog = new SaveFileDialog();
                sdialog.Filter = "CFG Files|*.CFG";

                sdialog.Title = "Save As COMTRADE File";

                sdialog.ShowDialog();

                // The dialog result is not checked; cancelling leaves FileName empty, and the
                // method returns before any file is created.
                if (string.IsNullOrEmpty(sdialog.FileName))
                {
                    return;
                }
                fileName = sdialog.FileName;
                // The CFG file is created or overwritten as soon as a name is chosen.
                StreamWriter cwriter = new StreamWriter(fileName);
                foreach (AnalogChannel achl in m_analogChnls)
                {
                    if (achl.ChanelID.Trim() == "Line Frequency")
                    {
                        lineFrequency = true;
                        continue;
                    }
                    chanelNames.Add(achl.ChanelID);
                    try
                    {
                        // If a start time fails to convert, the inner catch skips this channel's
                        // time update, but its name has already been added.
                        if (DateTime.Compare(Convert.ToDateTime(achl.StartTime), startTime) < 0)
                        {
                            startTime = Convert.ToDateTime(achl.StartTime);
                        }
                        // The trigger time is the current earliest startTime plus this channel's
                        // TriggerTime in milliseconds, so the result depends on channel order. For
                        // example, a start of 10:00:00.000 with TriggerTime 250 gives
                        // 10:00:00.250, which is kept if it is earlier than the current
                        // trigerTime.
                        if (DateTime.Compare(Convert.ToDateTime(startTime.AddMilliseconds(achl.TriggerTime)), trigerTime) < 0)
                        {
                            trigerTime = Convert.ToDateTime(startTime.AddMilliseconds(achl.TriggerTime));
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Union drops duplicate time stamps and the list is re-sorted after each
                        // channel. For example, {0, 1, 2} merged with {1, 1.5} gives {0, 1, 1.5,
                        // 2}.
                        timeList = timeList.Union<double>(achl.xValues).OrderBy(i => i).ToList();
                    }
                    catch
                    {
                    }
                }
                // Status channels are scanned the same way, with no line-frequency exclusion.
                foreach (StatusChannel schl in m_statChnls)
                {
                    chanelNames.Add(schl.chanelID);
                    try
                    {
                        if (DateTime.Compare(Convert.ToDateTime(schl.StartTime), startTime) < 0)
                        {
                            startTime = Convert.ToDateTime(schl.StartTime);
                        }

                        if (DateTime.Compare(Convert.ToDateTime(startTime.AddMilliseconds(schl.TriggerTime)), trigerTime) < 0)
                        {
                            trigerTime = Convert.ToDateTime(startTime.AddMilliseconds(schl.TriggerTime));
                        }
                    }
                    catch
                    {
                    }


                    try
                    {
                        timeList = timeList.Union<double>(schl.xValues).OrderBy(i => i).ToList();
                    }
                    catch
                    {
                    }
                }

                //CFG FILE 

                strBldr.Append(fileName +" , 1, 1999");
                // The counts drop one channel for the excluded line-frequency channel. For
                // example, 4 analog channels (one of them line frequency) and 2 status channels
                // give "5,3A,2D".
                if (lineFrequency)
                {
                    strBldr.Append(cwriter.NewLine + (m_analogChnls.Count - 1 + m_statChnls.Count) + "," + (m_analogChnls.Count - 1) + "A," + (m_statChnls.Count) + "D");
                }
                else
                {
                    strBldr.Append(cwriter.NewLine + (m_analogChnls.Count + m_statChnls.Count) + "," + (m_analogChnls.Count) + "A," + (m_statChnls.Count) + "D");
                }
                
                // Channel numbering starts at 1 for analog channels and restarts at 1 for status
                // channels at the second loop.
                int index = 1;
                List<comtradeChnl> comChnls = new List<comtradeChnl>();
                int totChnLength=0;
                foreach (AnalogChannel an in m_analogChnls)
                {
                    if (an.ChanelID.Trim() == "Line Frequency")
                    {
                        continue;
                    }
                    strBldr.Append(cwriter.NewLine + index++ + " ," + an.ChanelID + " ," + an.PhaseID + " ," + an.Circuit_component_being_monitored + " ," + an.Unit + " ," + an.Multiplier
                        + " ," + an.OffsetAdder + " ," + an.SkewVal + " ," + an.MinRange + " ," + an.MaxRange + " ," + an.Primary.ToString() + " ," + an.Secondary.ToString() + " ," + an.Primary_secondary_data_scale_id);
 
                    // comChnls holds one entry per exported channel, each with a read position
                    // starting at 0. Its order (analog channels minus line frequency, then status
                    // channels) is the order the DAT loop walks with cInd.
                    comtradeChnl comchnl = new comtradeChnl(an.ChanelID, 0);
                        
                    comChnls.Add(comchnl);   
                    totChnLength++;
                }
                index = 1;
                foreach (StatusChannel st in m_statChnls)
                {
                    strBldr.Append(cwriter.NewLine + index++ + " ," + st.chanelID + " ," + st.phaseID + " ," + st.circuit_component_being_monitored + " , 0");//0-> for normal

                    comtradeChnl comChnl = new comtradeChnl(st.chanelID, 0);

                    comChnls.Add(comChnl);

                    totChnLength++;      
                }

                // The frequency comes from the first analog channel, which may be the
                // line-frequency one, or else from the first status channel. If both lists are
                // empty this indexing throws, the outer catch swallows it, and nothing is written
                // to the CFG.
                strBldr.Append(cwriter.NewLine + (m_analogChnls.Count > 0 ? m_analogChnls[0].LineFrequency : m_statChnls[0].LineFrequency));
                strBldr.Append(cwriter.NewLine + "0");
                // The sample count written here is the number of distinct time stamps; each
                // inserted marker row later raises it by one.
                strBldr.Append(cwriter.NewLine + "0" + "," + timeList.Count);
                try
                {
                  // If the custom format throws, the default DateTime text is written instead.
                  strBldr.Append(cwriter.NewLine + startTime.ToString("dd/MM/yyyy,HH:mm:ss.ffffff"));
                }
                catch
                {
                    strBldr.Append(cwriter.NewLine + startTime.ToString());
                }
                try
                {
                   strBldr.Append(cwriter.NewLine + trigerTime.ToString("dd/MM/yyyy,HH:mm:ss.ffffff"));
                }
                catch
                {
                    strBldr.Append(cwriter.NewLine + trigerTime.ToString());
                }
                strBldr.Append(cwriter.NewLine + "ASCII");
                strBldr.Append(cwriter.NewLine + "1");

                cwriter.Write(strBldr.ToString());

                cwriter.Flush();

                cwriter.Close();

                // The DAT path is whatever comes before the first ".CFG", matched
                // case-sensitively. For example, rec.CFG becomes rec.DAT, but a name ending in
                // ".cfg" stays whole and becomes rec.cfg.DAT.
                String[] spearator = { ".CFG" };

                string[] contentArrray=fileName.Split(spearator,StringSplitOptions.None);

                fileName = contentArrray[0];
                fileName += ".DAT";

                cwriter = new StreamWriter(fileName);

                // Clears the builder so it can be reused for the DAT contents.
                strBldr.Length = 0;
                
                index = 1;
                List<int> chnlTrigIdx = new List<int>();

                // Writes one row per merged time stamp: a running sample number, the time
                // multiplied by 1000 and rounded by Convert.ToInt32, then one field per exported
                // channel.
                for (int i = 0; i < timeList.Count; i++)
                {

                    if (i > 0)
                    {
                        strBldr.Append(cwriter.NewLine);
                    }

                    strBldr.Append(index++);
                    strBldr.Append(", " + Convert.ToInt32((timeList[i] * 1000)));
                    // cInd indexes comChnls and advances once for each exported channel, keeping
                    // the fields aligned with the CFG order.
                    int cInd = 0;
                   

                    foreach (AnalogChannel an in m_analogChnls)
                    {
                        try
                        {
                            // Skips the line-frequency channel before cInd advances, matching how
                            // comChnls was built.
                            if (an.ChanelID.Trim() == "Line Frequency")
                            {
                                continue;
                            }
                            // Each channel's read position points at its next unwritten sample. If
                            // that sample's time equals the current stamp, its value is written
                            // and the position advances. Otherwise the previous value is repeated,
                            // and "99999" is written once the samples run out. Example: x {0, 2}
                            // against stamps {0, 1, 2, 3} writes y0, y0, y1, then 99999.
                            if (an.xValues.Count > (comChnls[cInd].chnlValIndex) && an.xValues[comChnls[cInd].chnlValIndex] == timeList[i])
                            {
                                strBldr.Append(", " + an.yValues[comChnls[cInd].chnlValIndex]);
                                comChnls[cInd].chnlValIndex = comChnls[cInd].chnlValIndex + 1;                               
                            }                            
                            else if (comChnls[cInd].chnlValIndex < an.yValues.Count)
                            {
                                // If a channel's first sample is not at the first stamp, the
                                // position is still 0 and index -1 throws. The catch below then
                                // writes an empty field.
                                strBldr.Append(", " + an.yValues[comChnls[cInd].chnlValIndex - 1]);
                            }
                            else
                            {
                                strBldr.Append(", 99999");
                                chnlTrigIdx.Add(cInd);
                            }
                            cInd++;
                        }
                        catch
                        {
                            // On any error an empty field is written and cInd still advances, so
                            // later columns stay aligned.
                            strBldr.Append(", ");
                            cInd++;
                        }
                    }
                    // Status channels are merged into each row the same way, using the comChnls
                    // entries that follow the analog ones.
                    foreach (StatusChannel sc in m_statChnls)
                    {
                        try
                        {
                            if (sc.xValues.Count > comChnls[cInd].chnlValIndex && sc.xValues[comChnls[cInd].chnlValIndex] == timeList[i])
                            {
                                strBldr.Append(", " + sc.yValues[comChnls[cInd].chnlValIndex]);
                                comChnls[cInd].chnlValIndex = comChnls[cInd].chnlValIndex + 1;
                            }
                            else if (comChnls[cInd].chnlValIndex < sc.yValues.Count)
                            {
                                strBldr.Append(", " + sc.yValues[comChnls[cInd].chnlValIndex - 1]);
                            }
                            else
                            {
                                strBldr.Append(", 99999");
                                chnlTrigIdx.Add(cInd);
                            }
                            cInd++;
                        }
                        catch
                        {
                            strBldr.Append(", ");
                            cInd++;
                        }
                    }
                }
                cwriter.Write(strBldr.ToString());
                cwriter.Flush();
                cwriter.Close();

                // CFG FILE CHANGE CORRECTION AT LAST

                int markerRow = 0;

                // Starts at 2, past the sample-number and time fields.
                int column = 2;

                int columnCount = 0;

                string lineRecord=string.Empty;

                using(StreamReader sReader = new StreamReader(fileName))
                {
                    lineRecord=sReader.ReadLine();
                    // columnCount is the number of tab-separated fields in the first DAT line; the
                    // column loop below runs only when it exceeds 2. An empty DAT gives a null
                    // line here, and the exception ends the export in the outer catch.
                    columnCount = lineRecord.Split('\t').Length;
                }

                // The share modes let the FileMode.Create writer opened later on the same path
                // succeed while this reader is still open.
                FileStream cfgFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Write);
                StreamReader datReader = new StreamReader(cfgFile);

                // For each value column: find the first row containing "99999", insert a copy of
                // the row before it with this column set to 99999, renumber the later rows, and
                // add one to the CFG sample count.
                for ( ; column < columnCount; column++)
                {
                    lineRecord = string.Empty; 
                    List<string> datFileData = new List<string>();
                    int lineCount = 0;
                    // Reads from the reader's current position; the seek below rewinds it for the
                    // next column.
                    while ((lineRecord = datReader.ReadLine()) != null)
                    {
                        datFileData.Add(lineRecord);
                        lineCount++;
                    }
                    for (int i = 0; i < datFileData.Count; i++)
                    {
                        lineRecord = datFileData[i];
                        string[] splitRecords = lineRecord.Split('\t');
                        // Takes the first row whose field holds the marker, and the row before it
                        // as the template. A marker in the first row makes index -1 throw. If no
                        // row matches, lineRecord keeps the last row examined and markerRow keeps
                        // its earlier value.
                        if (splitRecords[column].Contains("99999"))
                        {
                            markerRow = i;
                            lineRecord = datFileData[i - 1];
                            break;
                        }
                    }
                    datReader.DiscardBufferedData();
                    datReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // lineRecord is null only when no lines were read, because the while loop
                    // leaves it null and the for loop then never runs.
                    if (lineRecord != null)
                    {
                        cfgFile = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        cwriter = new StreamWriter(cfgFile);

                        int sampleNumber = 0;
                        int sampleTime = 0;

                        String[] splitCharacter = { ",", "\t" };

                        string[] modifyLine;

                        // Splits on both commas and tabs and drops empty entries, so rows joined
                        // with ", " still give one field per value.
                        modifyLine = lineRecord.Split(splitCharacter, StringSplitOptions.RemoveEmptyEntries);
                        // The new row's sample number and time are each one more than the template
                        // row's. For example, a template starting "7, 12" gives a new row starting
                        // "8, 13", with this column set to 99999.
                        sampleNumber = Convert.ToInt32(modifyLine[0]);
                        sampleNumber++;
                        sampleTime = Convert.ToInt32(Math.Round(Convert.ToDecimal(modifyLine[1]), 0));
                        sampleTime++;

                        modifyLine[column] = "99999";
                        modifyLine[0] = sampleNumber.ToString();
                        modifyLine[1] = sampleTime.ToString();
                        string appender = string.Empty;
                        int col = 0;
                        // Rejoins the first columnCount fields with ", ".
                        for (; col < columnCount - 1; col++)
                        {
                            appender = appender + modifyLine[col] + ", ";
                        }
                        appender = appender + modifyLine[col];

                        // The new row takes markerRow's place. Rows 0 through markerRow, including
                        // the new row, are written unchanged.
                        datFileData.Insert(markerRow, appender);
                        for (int j = 0; j <= markerRow; j++)
                        {
                            cwriter.WriteLine(datFileData[j]);
                        }

                        int cal = 0;
                        // markerRow moves past the inserted row, and every later row gets its
                        // sample number raised by one. For example, rows numbered 8 and 9 become 9
                        // and 10.
                        for (int j = (markerRow = markerRow + 1); j < datFileData.Count; j++)
                        {
                            modifyLine = datFileData[j].Split(splitCharacter, StringSplitOptions.RemoveEmptyEntries);
                            cal = Convert.ToInt32(modifyLine[0]);
                            cal++;
                            modifyLine[0] = cal.ToString();

                            appender = string.Empty;
                            int k = 0;
                            for (; k < columnCount - 1; k++)
                            {
                                appender = appender + modifyLine[k] + ", ";
                            }
                            appender = appender + modifyLine[k];

                            cwriter.WriteLine(appender);
                        }
                        cwriter.Flush();
                        cwriter.Close();

                        // Rebuilds the CFG path from the DAT path by cutting at the first ".DAT".
                        String[] splitr={".DAT"};
                        string[] getFile=fileName.Split(splitr,StringSplitOptions.None);
                        string cfgPath=getFile[0];
                        cfgPath+=".CFG";
                        int cfgLength = 0;
                        List<string> cfgLines=new List<string>();
                        string cfgLine=string.Empty;
                        using(StreamReader sreader=new StreamReader(cfgPath))
                        {
                            while((cfgLine=sreader.ReadLine())!=null)
                            {
                                cfgLines.Add(cfgLine);
                            }
                        }
                        lineRecord=string.Empty;
                        // As written above, the CFG ends with the "0,N" count line followed by the
                        // start, trigger, "ASCII" and "1" lines. So index Count-5 is the
                        // sample-count line, and the loop below just reaches that index.
                        cfgLength = cfgLines.Count - 5;
                        
                        for (int cfgIndex = cfgLines.Count; cfgIndex > 0; cfgIndex--)
                        {
                            if (cfgIndex == cfgLength)
                            {
                                lineRecord=cfgLines[cfgIndex];
                                break;
                            }
                        }
                        // Splits "0,N" and rebuilds it with N+1; for example, "0,250" becomes
                        // "0,251". Replace changes every occurrence of that exact text in the CFG.
                        string[] getCfgSplit = lineRecord.Split(',');
                        int sampleCount = Convert.ToInt32(getCfgSplit[1]);
                        sampleCount++;
                        getCfgSplit[1] = ","+sampleCount.ToString();
                        string changedCfg=File.ReadAllText(cfgPath);
                        changedCfg=changedCfg.Replace(lineRecord, getCfgSplit[0] + getCfgSplit[1]);
                        File.WriteAllText(cfgPath, changedCfg);
                    }
                }
                // Releases the data file, so the export can be opened again.
                datReader.Close();
                // Shown only when nothing has thrown; on any failure the empty catch ends the
                // export silently.
                MessageBox.Show("COMTRADE file saved successfully");
            }
            catch
            {
            }
        }

        /// <summary>
        /// A new redraw starts only if the worker is idle, so toggling while a redraw runs starts
        /// nothing. firstTime is set before the run.
        /// </summary>
        private void chkInterpolation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bgWorker.IsBusy)
            {
                firstTime = true;
                bgWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread, not the UI thread.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
           redrawGraph(false, false);
        }

        /// <summary>
        /// Starts pgrsTimer; the worker's completion handler is what stops it.
        /// </summary>
        private void timerEnable()
        {
            pgrsTimer.Enabled = true;
        }
        /// <summary>
        /// Waits 5 ms after the redraw finishes, then stops the progress timer.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(5);

            pgrsTimer.Enabled = false;
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
      
        }

        /// <summary>
        /// Opens the packet-loss dialog modally with cmtrRdr's analog channels rather than
        /// m_analogChnls. Errors are swallowed.
        /// </summary>
        private void btnPcktLoss_Click(object sender, EventArgs e)
        {
            try
            {
                frmLossPckt lossPktFrmInstnc = new frmLossPckt(cmtrRdr.AnalogChannels);
                lossPktFrmInstnc.ShowDialog();
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Disposes the designer's components container when called from Dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
