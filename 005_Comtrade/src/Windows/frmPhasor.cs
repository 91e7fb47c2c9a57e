/*
 * Shows a tool window with up to four phasor groups side by side, each with a results grid and up
 * to four ChartDirector angular meters. A caller first passes a signal-to-chart map to
 * InitializePhasorDir, then calls SetPhasorChart with one list of PhasorHelper per group.
 * calculatePhasor turns each signal's samples into an RMS-scaled magnitude and an angle relative
 * to a reference signal, setSignalDetails fills the grids, and drawPhasorChart builds the meters
 * and packs them into the chart viewers. Changing a grid's chart combo rewrites that group's map
 * and redraws. Splitter and panel-size handlers keep the four columns aligned and the meter tables
 * square.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartDirector;
using Comtrade.ClassFiles;

namespace Comtrade.Windows
{
    /// <summary>
    /// Keeps per-group state in parallel fields: m_phasorList holds the last computed groups (index
    /// 0..3), and m_phasorChrtMap through m_phasorChrtMap3 map each signal name to a chart number
    /// 1..4 for groups 0..3. m_layoutPanelSize caches the last panel size handled by the resize
    /// handler, and resetting it to 0x0 forces the next resize to lay out again. m_splitterDist and
    /// m_splitterLock stop the splitter handler from repeating itself while it syncs the four
    /// containers.
    /// </summary>
    public class frmPhasor : Form
    {
        /// <summary>
        /// For storing phasor magnitude and angle
        /// </summary>
        private List<PhasorHelper>[] m_phasorList = null;

        /// <summary>
        /// For storing whether the form object is still active
        /// </summary>
        private bool m_running = false;

        /// <summary>
        /// For storing the chart tp be assigned to the selected signal chart
        /// </summary>
        private Dictionary<string, int> m_phasorChrtMap = null;

        /// <summary>
        /// For storing the chart tp be assigned to the selected signal chart
        /// </summary>
        private Dictionary<string, int> m_phasorChrtMap1 = null;

        /// <summary>
        /// For storing the chart tp be assigned to the selected signal chart
        /// </summary>
        private Dictionary<string, int> m_phasorChrtMap2 = null;

        /// <summary>
        /// For storing the chart tp be assigned to the selected signal chart
        /// </summary>
        private Dictionary<string, int> m_phasorChrtMap3 = null;

        /// <summary>
        /// For storing the phasor diagram layout panel size
        /// </summary>
        private Size m_layoutPanelSize = new Size(0, 0);

        /// <summary>
        /// For storing the parent form reference
        /// </summary>
        frmGrphicalView m_frmParent = null;

        /// <summary>
        /// For storing the splitter distance
        /// </summary>
        int m_splitterDist = 0;

        /// <summary>
        /// For storing the splitter name which is trggered a move
        /// </summary>
        string m_splitterLock = "";

        /// <summary>
        /// For storing the analog channel that is currently being displayed
        /// </summary>
        private AnalogChannel _AnalogChannel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Whether the form object is still active or not 
        /// </summary>
        public bool isRunning
        {
            // Reports true only between the Load event and FormClosed, as set by frmPhasor_Load
            // and frmPhasor_FormClosed.
            get
            {
                return m_running;
            }
        }

        /// <summary>
        /// For storing the focused date time
        /// </summary>
        private DateTime _DateTime = DateTime.Now;
        /// <summary>
        /// Constructor
        /// </summary>
        public frmPhasor(frmGrphicalView parent, DateTime _time, AnalogChannel baseAnalogChannel)
        {
            // Must run first, because setChartVisibilityF below reads the sixteen chart viewers
            // that InitializeComponent creates.
            InitializeComponent();

            //intialise the datetime
            _DateTime = _time;
            //Set the analog channel
            _AnalogChannel = baseAnalogChannel;

            // Kept so that FormClosed can tell the parent form to clear its phasor check box.
            m_frmParent = parent;
            // Starts with every meter hidden, so nothing shows until drawPhasorChart assigns
            // charts.
            setChartVisibilityF();
        }

        /// <summary>
        /// For setting the header text of each phasor group
        /// </summary>
        public void SetHeaderText(String text)
        {

            // A null text throws on Split, and the exception is caught and logged, so the labels
            // keep their old text.
            try
            {
                int i = 0;
                // Each '|'-separated part goes to one group header in order. For example, "Va|Vb"
                // sets lblHdr and lblHdr1 and leaves the other two unchanged. Parts after the
                // fourth are ignored because no case matches i >= 4.
                foreach (String s in text.Split('|'))
                {
                    switch (i++)
                    {
                        case 0:
                            lblHdr.Text = "Phasor Diagram  --  " + s;
                            break;
                        case 1:
                            lblHdr1.Text = "Phasor Diagram  --  " + s;
                            break;
                        case 2:
                            lblHdr2.Text = "Phasor Diagram  --  " + s;
                            break;
                        case 3:
                            lblHdr3.Text = "Phasor Diagram  --  " + s;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For initializing the phasor drection widget
        /// </summary>
        public void InitializePhasorDir(Dictionary<string, int> phsrChrtMap)
        {
            try
            {
                
                // Four separate copies of the same map let each group move a signal to another
                // chart without changing the other groups, because the combo handlers each write
                // only to their own map.
                m_phasorChrtMap = new Dictionary<string, int>(phsrChrtMap);
                m_phasorChrtMap1 = new Dictionary<string, int>(phsrChrtMap);
                m_phasorChrtMap2 = new Dictionary<string, int>(phsrChrtMap);
                m_phasorChrtMap3 = new Dictionary<string, int>(phsrChrtMap);

                // Fills the chart combo column of every grid before any rows are added, so the
                // "Phasor n" values written by setSignalDetails match an item in the list.
                setPhsrChrtClmns(datGrdViewPhasorVals);
                setPhsrChrtClmns(datGrdViewPhasorVals1);
                setPhsrChrtClmns(datGrdViewPhasorVals2);
                setPhsrChrtClmns(datGrdViewPhasorVals3);

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For displaying the Phasor Movement in the diagram
        /// </summary>
        public void SetPhasorChart(List<PhasorHelper>[] phasorList,String refChartName, double xAxisValue)
        {
            try
            {
                // The finally block always clears the wait cursor, even when one of the steps
                // throws and the exception is logged.
                this.UseWaitCursor = true;
                // The order matters: calculatePhasor stores m_phasorList, which both later steps
                // read. If setSignalDetails throws, for example on a signal missing from a chart
                // map, the catch below skips drawPhasorChart.
                calculatePhasor(phasorList, refChartName, xAxisValue);
                setSignalDetails();
                drawPhasorChart();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// For setting the phasor Diagram details
        /// </summary>
        private void setSignalDetails()
        {
            // Before the first SetPhasorChart call there is nothing to show, so the grids are left
            // alone.
            if (m_phasorList == null)
                return;

            // All four grids are cleared even when fewer groups are supplied, so a group missing
            // from this call shows no stale rows.
            datGrdViewPhasorVals.Rows.Clear();
            datGrdViewPhasorVals1.Rows.Clear();
            datGrdViewPhasorVals2.Rows.Clear();
            datGrdViewPhasorVals3.Rows.Clear();

            // Groups are filled in order and filling stops at the first null list, so groups after
            // a gap stay empty.
            for (int chrtMap = 0; chrtMap < m_phasorList.Length; chrtMap++)
            {
                if (m_phasorList[chrtMap] == null)
                    return;

                switch (chrtMap)
                {
                    case 0:
                        //Check if the value is too small
                        int i = 1;
                        // Each signal name must be a key of m_phasorChrtMap, or the indexer throws
                        // KeyNotFoundException. That exception reaches SetPhasorChart's catch, and
                        // the rows already added stay in the grid.
                        foreach (PhasorHelper phsr in m_phasorList[0])
                        {
                            // Gives each PhasorHelper the same 1-based number that appears in the
                            // grid's first column.
                            phsr.Index = i;
                            // Nonzero magnitudes below 0.0001 use three-decimal scientific
                            // notation, so they do not round away to "0". Other values use up to
                            // three decimals: 12.34567 shows as "12.346", and an exact 0 shows as
                            // "0".
                            if (phsr.PhaseMagnitude < 0.0001 && phsr.PhaseMagnitude != 0)
                                datGrdViewPhasorVals.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("e3"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap[phsr.SignalName]);
                            else
                                datGrdViewPhasorVals.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("0.###"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap[phsr.SignalName]);
                            // Colours the signal-name cell (column 1) of the row just added with
                            // the signal's colour, to match its meter pointer.
                            datGrdViewPhasorVals.Rows.Cast<DataGridViewRow>().LastOrDefault().Cells[1].Style.BackColor = phsr.SignalColor;
                        }
                        break;
                    case 1:
                        // Same steps as group 0, using the second grid and m_phasorChrtMap1.
                        i = 1;
                        foreach (PhasorHelper phsr in m_phasorList[1])
                        {
                            phsr.Index = i;
                            if (phsr.PhaseMagnitude < 0.0001 && phsr.PhaseMagnitude != 0)
                                datGrdViewPhasorVals1.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("e3"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap1[phsr.SignalName]);
                            else
                                datGrdViewPhasorVals1.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("0.###"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap1[phsr.SignalName]);
                            datGrdViewPhasorVals1.Rows.Cast<DataGridViewRow>().LastOrDefault().Cells[1].Style.BackColor = phsr.SignalColor;
                        }
                        break;
                    case 2:
                        // Same steps as group 0, using the third grid and m_phasorChrtMap2.
                        i = 1;
                        foreach (PhasorHelper phsr in m_phasorList[2])
                        {
                            phsr.Index = i;
                            if (phsr.PhaseMagnitude < 0.0001 && phsr.PhaseMagnitude != 0)
                                datGrdViewPhasorVals2.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("e3"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap2[phsr.SignalName]);
                            else
                                datGrdViewPhasorVals2.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("0.###"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap2[phsr.SignalName]);
                            datGrdViewPhasorVals2.Rows.Cast<DataGridViewRow>().LastOrDefault().Cells[1].Style.BackColor = phsr.SignalColor;
                        }
                        break;
                    case 3:
                        // Same steps as group 0, using the fourth grid and m_phasorChrtMap3.
                        i = 1;
                        foreach (PhasorHelper phsr in m_phasorList[3])
                        {
                            phsr.Index = i;
                            if (phsr.PhaseMagnitude < 0.0001 && phsr.PhaseMagnitude != 0)
                                datGrdViewPhasorVals3.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("e3"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap3[phsr.SignalName]);
                            else
                                datGrdViewPhasorVals3.Rows.Add(i++, phsr.SignalName, phsr.PhaseMagnitude.ToString("0.###"), phsr.PhaseAngle.ToString("0.###"), "Phasor " + m_phasorChrtMap3[phsr.SignalName]);
                            datGrdViewPhasorVals3.Rows.Cast<DataGridViewRow>().LastOrDefault().Cells[1].Style.BackColor = phsr.SignalColor;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// For setting the phasor datagrid view columns
        /// </summary>
        private void setPhsrChrtClmns(DataGridView datGrdViewObj)
        {
            (datGrdViewObj.Columns[4] as DataGridViewComboBoxColumn).Items.Clear();
            (datGrdViewObj.Columns[4] as DataGridViewComboBoxColumn).Items.AddRange(new string[] { "Phasor 1", "Phasor 2", "Phasor 3", "Phasor 4" });
        }

        /// <summary>
        /// For calulating the phaser magnitude and angle
        /// </summary>
        private void calculatePhasor(List<PhasorHelper>[] phasorList,String refChartName, double markerPosition)
        {
            
            //Get the phasors
            double twidleFactor = 0, realVal = 0, imgVal = 0, refAngle = 0, sineRealVal = 0, sineImagVal = 0;
            // strt is the sample index k of the single-bin DFT below. It is reset for each signal,
            // so every signal's sum starts at k = 0.
            int strt = 0;
            for (int i = 0; i < phasorList.Length; i++)
            {
                // Groups are processed only up to the first null list. Later groups are neither
                // computed nor referenced.
                if (phasorList[i] == null)
                    break;

                foreach (PhasorHelper p in phasorList[i])
                {

                    //reset the value
                    strt = 0;
                    realVal = sineRealVal = 0;
                    imgVal = sineImagVal = 0;

                    // One period is assumed to be p.Range samples, so sample k is weighted by cos
                    // and sin of 2πk/Range. This is the fundamental-frequency bin of a DFT over
                    // those samples.
                    twidleFactor = (2 * Math.PI) / p.Range;
                    // Both terms in the lambda use the same k: the cosine term reads strt, and the
                    // sine term reads it and then post-increments it for the next sample.
                    p.Values.ForEach(val => { realVal += val * Math.Cos(twidleFactor * strt); imgVal += val * Math.Sin(twidleFactor * strt++); });

                    //Negative Img Part
                    imgVal *= -1;

                    //Apply the correction factor
                    realVal = (realVal*Math.Sqrt(2))/p.Range;
                    // Scaling by √2/Range turns the half-amplitude sum into RMS. For a pure cosine
                    // of peak A = 100 with N samples, the sum is 50N, and 50N·√2/N ≈ 70.71.
                    imgVal = (imgVal*Math.Sqrt(2))/p.Range;

                    p.PhaseMagnitude = Math.Sqrt(realVal*realVal + imgVal*imgVal);
                    // Math.Atan2 returns −180..180 degrees, so the check below maps negative
                    // results into 0..360. For example, −30 becomes 330.
                    p.PhaseAngle = Math.Atan2(imgVal, realVal)*180/Math.PI;
                    if (p.PhaseAngle < 0 || p.PhaseAngle > 360)
                        p.PhaseAngle = p.PhaseAngle + 360;
                   
                }
                // Looks for the reference signal by exact, case-sensitive name inside this group
                // only. If several signals share the name, the first one is used.
                if (phasorList[i].Where(refPh => refPh.SignalName.Equals(refChartName)).Count() > 0)
                {

                    refAngle = phasorList[i].Where(refPh => refPh.SignalName.Equals(refChartName)).FirstOrDefault().PhaseAngle;
                    // Rotates every phasor in the group so the reference ends at 0°, then wraps
                    // negatives. A signal at 120° with the reference at 300° gives −180, which
                    // becomes 180.
                    phasorList[i].ForEach(phsr => { phsr.PhaseAngle = phsr.PhaseAngle - refAngle; if (phsr.PhaseAngle < 0) phsr.PhaseAngle += 360; });
                    
                }
                else
                {

                    // The sine accumulators were reset to zero for each signal and are not
                    // changed, so Math.Atan2(0, 0) gives 0 here and the angles stay as computed.
                    refAngle = Math.Atan2(sineImagVal, sineRealVal)*180/Math.PI;
                    if (refAngle < 0 || refAngle > 360)
                        refAngle = refAngle + 360;
                    phasorList[i].ForEach(phsr => { phsr.PhaseAngle = phsr.PhaseAngle - refAngle; if (phsr.PhaseAngle < 0) phsr.PhaseAngle += 360; });
                }
            }

            // ToArray copies only the array. The lists and PhasorHelper objects are still shared
            // with the caller, so the angle and Index changes are visible to the caller too.
            m_phasorList = phasorList.ToArray();

        }


        /// <summary>
        /// For setting the Angular meter
        /// </summary>
        /// <returns>AngularMeter Object</returns>
        private AngularMeter setAngularchrt()
        {
            // Meter size comes from the first column's table width. For example, a width of 229
            // gives radius 102 and a 207×207 chart.
            int radius = (tableLayout1.Width / 2) - 12;
            int[] pointerShape = new int[] { -5, 0, 5, 0, 5, 1000, -5, 1000};
            // The extra 3 pixels on each side give room for the centre at radius+3 set just below.
            AngularMeter m = new AngularMeter(radius * 2 + 3, radius * 2 + 3, 0xf0f8ff);

            // The scale runs from 90 to −270, one full turn, so the 0 and 360 marks fall at the
            // same place on the dial.
            m.setMeter((radius + 3), (radius + 3), (radius - 15), 90,-270);


            // The outer white disc uses the full radius. The radius is then reduced by 12 for the
            // inner guide circles.
            m.addRing(0, radius, 0xffffff);
            radius -= 12;
            // Draws five zero-width rings at 1/6 to 5/6 of the reduced radius. With a reduced
            // radius of 90, they sit at 15, 30, 45, 60 and 75 pixels.
            for (int i = 1; i < 6; ++i)
                m.addRing(radius * i / 6, radius * i / 6, 0x000000, 0xe9e9e9);

            m.setLabelPos(false);
            m.setLabelStyle("Arial", 9);
            // Scale 0..360 with major ticks every 30, minor every 10 and micro every 5, matching
            // the 0..360 angles from calculatePhasor.
            m.setScale(0, 360, 30, 10, 5);

            //Set the Pointers
            m.addPointer(0, 0).setShape2(pointerShape, 1.0, 0.2);
            m.addPointer(90, 0).setShape2(pointerShape, 1.0, 0.2);
            m.addPointer(180, 0).setShape2(pointerShape, 1.0, 0.2);
            m.addPointer(270, 0).setShape2(pointerShape, 1.0, 0.2);



            return m;
        }

        /// <summary>
        /// For drawing the phasor chart
        /// </summary>
        private void drawPhasorChart()
        {
            // Also stops the resize and combo handlers from drawing before any data has been
            // supplied.
            if (m_phasorList == null)
                return;

             int[] pointerShape = new int[] { -5, 0, 5, 0, 5, 1000, -5, 1000};
            // Hides every viewer first. Only viewers that receive a chart in this pass become
            // visible, and maxNoOfPhsrs relies on that.
            setChartVisibilityF();
            int idx = 1;
            int x = 0;
            int y = 0;
            double max = 0;
           
            // Half the column width minus a margin, used only to place the text at each pointer
            // tip.
            double radius = (tableLayout1.Width / 2) - 6;
            for (int phasorKey = 0; phasorKey < m_phasorList.Length; phasorKey++)
            {
                if (m_phasorList[phasorKey] == null)
                    break;
                //Set Chart Counter
                idx = 1;

                for (int chrtCtr = 1; chrtCtr <= 4; chrtCtr++)
                {
                    //Set the tile
                    AngularMeter tAngularMeter = setAngularchrt();

                    tAngularMeter.addText(23, 4, "Phasor " + chrtCtr, "Arial Bold", 8, Chart.TextColor, Chart.Center);

                    //Get the phasors
                    List<PhasorHelper> tPhasorHelper = null;
                    if (phasorKey == 0)
                        tPhasorHelper = m_phasorList[0].Where(phsr => m_phasorChrtMap.Where(chrtGrp => chrtGrp.Value == chrtCtr).Select(chrtGrp => chrtGrp.Key).Contains(phsr.SignalName)).ToList();
                    else if (phasorKey == 1)
                        tPhasorHelper = m_phasorList[1].Where(phsr => m_phasorChrtMap1.Where(chrtGrp => chrtGrp.Value == chrtCtr).Select(chrtGrp => chrtGrp.Key).Contains(phsr.SignalName)).ToList();
                    else if (phasorKey == 2)
                        tPhasorHelper = m_phasorList[2].Where(phsr => m_phasorChrtMap2.Where(chrtGrp => chrtGrp.Value == chrtCtr).Select(chrtGrp => chrtGrp.Key).Contains(phsr.SignalName)).ToList();
                    else
                        tPhasorHelper = m_phasorList[3].Where(phsr => m_phasorChrtMap3.Where(chrtGrp => chrtGrp.Value == chrtCtr).Select(chrtGrp => chrtGrp.Key).Contains(phsr.SignalName)).ToList();
                   
                    


                    // Empty chart numbers are skipped without advancing idx. For example, if a
                    // group's signals use only charts 1 and 3, "Phasor 1" goes to the group's
                    // first viewer and "Phasor 3" to its second.
                    if (tPhasorHelper == null || tPhasorHelper.Count == 0)
                        continue;

                    // Scaling by 110% of the largest magnitude keeps every pointer inside the
                    // dial. With magnitudes 10 and 5, max is 11 and the pointer length ratios are
                    // about 0.91 and 0.45.
                    max = tPhasorHelper.Select(phs => phs.PhaseMagnitude).Max() * 1.1;
                    // When all magnitudes are zero, max is set to 1.1 to avoid dividing by zero,
                    // and the pointers get length ratio 0.
                    max = max == 0 ? 1.1 : max;
                    foreach (PhasorHelper ph in tPhasorHelper)
                    {

                        // The pointer value is the referenced angle on the 0..360 scale. The
                        // unchecked cast is needed because the colour literal is larger than
                        // int.MaxValue.
                        MeterPointer tPointer = tAngularMeter.addPointer(ph.PhaseAngle, unchecked((int)0x8066FF66), Chart.CColor(ph.SignalColor));
                       
                        tPointer.setShape2(pointerShape, ph.PhaseMagnitude / max, 0.3);

                        // Distance of the pointer tip from the centre, in pixels, on the same 110%
                        // scale as the pointer length.
                        var val = ph.PhaseMagnitude*radius/max;
                        // Puts the text near the tip using the quadrant: 0..90 is right and up,
                        // 90..180 is left and up, 180..270 is left and down, and the rest is right
                        // and down. Each position is pulled 10 pixels toward the centre. At angle
                        // 0 this gives x = radius + val − 10 and y = radius + 10.
                        if (ph.PhaseAngle <= 90)
                        {
                            x = Convert.ToInt32((radius) + (Math.Abs(Math.Cos((ph.PhaseAngle) * Math.PI / 180)) * (val))) - 10;
                            y = Convert.ToInt32((radius) - (Math.Abs(Math.Sin((ph.PhaseAngle) * Math.PI / 180)) * (val))) + 10;
                        }
                        else if (ph.PhaseAngle <= 180)
                        {
                            x = Convert.ToInt32((radius) - (Math.Abs(Math.Cos((180 - ph.PhaseAngle) * Math.PI / 180)) * (val))) + 10;
                            y = Convert.ToInt32((radius) - (Math.Abs(Math.Sin((180 - ph.PhaseAngle) * Math.PI / 180)) * (val))) + 10;
                        }
                        else if (ph.PhaseAngle <= 270)
                        {
                            x = Convert.ToInt32((radius) - (Math.Abs(Math.Cos((ph.PhaseAngle - 180) * Math.PI / 180)) * (val))) + 10;
                            y = Convert.ToInt32((radius) + (Math.Abs(Math.Sin((ph.PhaseAngle - 180) * Math.PI / 180)) * (val))) - 10;
                        }
                        else
                        {
                            x = Convert.ToInt32((radius) + (Math.Abs(Math.Cos((360 - ph.PhaseAngle) * Math.PI / 180)) * (val))) - 10;
                            y = Convert.ToInt32((radius) + (Math.Abs(Math.Sin((360 - ph.PhaseAngle) * Math.PI / 180)) * (val))) - 10;
                        }

                        tAngularMeter.addText(x, y, "", "Arial Bold", 8, Chart.CColor(ph.SignalColor), Chart.Center);


                    }




                    // The viewer slot is group × 4 plus the meter's position in the group. For
                    // example, the third meter placed for group 1 goes to 3 + 4 = 7, chrtViewer7
                    // in tableLayout2.
                    switch (idx++ + (phasorKey * 4))
                    {
                        case 1:
                            chrtViewer1.Chart = tAngularMeter;
                            chrtViewer1.Visible = true;
                            break;
                        case 2:
                            chrtViewer2.Chart = tAngularMeter;
                            chrtViewer2.Visible = true;
                            break;
                        case 3:
                            chrtViewer3.Chart = tAngularMeter;
                            chrtViewer3.Visible = true;
                            break;
                        case 4:
                            chrtViewer4.Chart = tAngularMeter;
                            chrtViewer4.Visible = true;
                            break;
                        case 5:
                            chrtViewer5.Chart = tAngularMeter;
                            chrtViewer5.Visible = true;
                            break;
                        case 6:
                            chrtViewer6.Chart = tAngularMeter;
                            chrtViewer6.Visible = true;
                            break;
                        case 7:
                            chrtViewer7.Chart = tAngularMeter;
                            chrtViewer7.Visible = true;
                            break;
                        case 8:
                            chrtViewer8.Chart = tAngularMeter;
                            chrtViewer8.Visible = true;
                            break;
                        case 9:
                            chrtViewer9.Chart = tAngularMeter;
                            chrtViewer9.Visible = true;
                            break;
                        case 10:
                            chrtViewer10.Chart = tAngularMeter;
                            chrtViewer10.Visible = true;
                            break;
                        case 11:
                            chrtViewer11.Chart = tAngularMeter;
                            chrtViewer11.Visible = true;
                            break;
                        case 12:
                            chrtViewer12.Chart = tAngularMeter;
                            chrtViewer12.Visible = true;
                            break;
                        case 13:
                            chrtViewer13.Chart = tAngularMeter;
                            chrtViewer13.Visible = true;
                            break;
                        case 14:
                            chrtViewer14.Chart = tAngularMeter;
                            chrtViewer14.Visible = true;
                            break;
                        case 15:
                            chrtViewer15.Chart = tAngularMeter;
                            chrtViewer15.Visible = true;
                            break;
                        case 16:
                            chrtViewer16.Chart = tAngularMeter;
                            chrtViewer16.Visible = true;
                            break;
                    }
                }

            }

            // Makes each used row a square as tall as the column is wide. A width of 229 with two
            // rows in use gives a height of 458.
            changePanelLayoutHeight(tableLayout1.Width * maxNoOfPhsrs());
            setRowDisplay();

            // Repaints after the charts, heights and row percentages have all changed, so the new
            // meters show at once.
            tableLayoutPanel1.Refresh();
            this.Invalidate();
        }

        /// <summary>
        /// For changing the phasor panel layout size
        /// </summary>
        private void changePanelLayoutHeight(int height)
        {
            // All four tables get the same height so the columns line up. The width-based value
            // comes from tableLayout1 alone.
            tableLayout1.Height = height;
            tableLayout2.Height = height;
            tableLayout3.Height = height;
            tableLayout4.Height = height;
        }

        /// <summary>
        /// For setting all the chart view's visibility to false
        /// </summary>
        private void setChartVisibilityF()
        {
            // Hides all sixteen viewers, four per group in tableLayout1 to tableLayout4.
            chrtViewer1.Visible = false;
            chrtViewer2.Visible = false;
            chrtViewer3.Visible = false;
            chrtViewer4.Visible = false;
            chrtViewer5.Visible = false;
            chrtViewer6.Visible = false;
            chrtViewer7.Visible = false;
            chrtViewer8.Visible = false;
            chrtViewer9.Visible = false;
            chrtViewer10.Visible = false;
            chrtViewer11.Visible = false;
            chrtViewer12.Visible = false;
            chrtViewer13.Visible = false;
            chrtViewer14.Visible = false;
            chrtViewer15.Visible = false;
            chrtViewer16.Visible = false;
        }

        /// <summary>
        /// For setting the number of phasor to be displayed
        /// </summary>
        /// <param name="count">No. of phasors to be displayed</param>
        public void SetPhasorCount(int count)
        {
            // Sets the four columns to equal percentages for the count given, hides the rest by
            // setting their width to 0, and caps the form width wider as more groups show. A count
            // outside 1..4 changes nothing but the refresh.
            switch (count)
            {
                case 1:
                    tableLayoutPanel1.ColumnStyles[1].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[2].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[3].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[0].Width = 100.0F;
                    this.MinimumSize = new System.Drawing.Size(50, 30);
                    this.MaximumSize = new System.Drawing.Size(790, 710);
                    break;
                case 2:
                    tableLayoutPanel1.ColumnStyles[2].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[3].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[0].Width = 50.0F;
                    tableLayoutPanel1.ColumnStyles[1].Width = 50.0F;
                    this.MinimumSize = new System.Drawing.Size(50, 30);
                    this.MaximumSize = new System.Drawing.Size(1000, 710);
                    break;
                case 3:
                    tableLayoutPanel1.ColumnStyles[3].Width = 0.0F;
                    tableLayoutPanel1.ColumnStyles[0].Width = 33.0F;
                    tableLayoutPanel1.ColumnStyles[1].Width = 33.0F;
                    tableLayoutPanel1.ColumnStyles[2].Width = 34.0F;
                    this.MinimumSize = new System.Drawing.Size(50, 30);
                    this.MaximumSize = new System.Drawing.Size(1300, 710);
                    break;
                case 4:
                    tableLayoutPanel1.ColumnStyles[0].Width = 25.0F;
                    tableLayoutPanel1.ColumnStyles[1].Width = 25.0F;
                    tableLayoutPanel1.ColumnStyles[2].Width = 25.0F;
                    tableLayoutPanel1.ColumnStyles[3].Width = 25.0F;
                    this.MinimumSize = new System.Drawing.Size(50, 30);
                    this.MaximumSize = new System.Drawing.Size(1500, 710);
                    break;
            }
            this.Refresh();
        }

        private void frmPhasor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clears the running flag before notifying the parent, so a parent that checks
                // isRunning sees the window as closed.
                m_running = false;
                m_frmParent.setPhasorCheckBoxClosed();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void datGrdViewPhasorVals_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the cached size makes the next panel resize run the full relayout
                // instead of returning early.
                m_layoutPanelSize = new Size(0, 0);

                if (datGrdViewPhasorVals.SelectedCells.Count == 0)
                {
                    return;
                }

                // When the coloured signal-name cell becomes current, the current cell moves to
                // the number column of the same row.
                if (datGrdViewPhasorVals.CurrentCell.ColumnIndex == 1)
                    datGrdViewPhasorVals.CurrentCell = datGrdViewPhasorVals.CurrentRow.Cells[0];
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        private void frmPhasor_Load(object sender, EventArgs e)
        {
            // Marks the window as open for isRunning until FormClosed clears it again.
            m_running = true;
        }

        /// <summary>
        /// For getting the maximum number of dispalyed phasors 
        /// </summary>
        private int maxNoOfPhsrs()
        {
            int listCount = 0;

            // Returns the deepest row used in any group. Row n of each group holds viewers n, n+4,
            // n+8 and n+12. Because meters are packed from the top, this equals the largest meter
            // count of any group. With nothing visible it still returns 1.
            if (chrtViewer16.Visible || chrtViewer12.Visible || chrtViewer8.Visible || chrtViewer4.Visible)
                listCount = 4;
            else if (chrtViewer15.Visible || chrtViewer11.Visible || chrtViewer7.Visible || chrtViewer3.Visible)
                listCount = 3;
            else if (chrtViewer14.Visible || chrtViewer10.Visible || chrtViewer6.Visible || chrtViewer2.Visible)
                listCount = 2;
            else
                listCount = 1;
            return listCount;
        }

        private void setRowDisplay()
        {
            // Splits each table's height evenly among the rows in use and collapses the rest to
            // 0%. With three rows, the percentages are 33, 33 and 34, which add up to 100.
            switch (maxNoOfPhsrs())
            {
                case 1:
                    tableLayout1.RowStyles[3].Height = 0F;
                    tableLayout1.RowStyles[2].Height = 0F;
                    tableLayout1.RowStyles[1].Height = 0F;
                    tableLayout1.RowStyles[0].Height = 100F;

                    tableLayout2.RowStyles[3].Height = 0F;
                    tableLayout2.RowStyles[2].Height = 0F;
                    tableLayout2.RowStyles[1].Height = 0F;
                    tableLayout2.RowStyles[0].Height = 100F;

                    tableLayout3.RowStyles[3].Height = 0F;
                    tableLayout3.RowStyles[2].Height = 0F;
                    tableLayout3.RowStyles[1].Height = 0F;
                    tableLayout3.RowStyles[0].Height = 100F;

                    tableLayout4.RowStyles[3].Height = 0F;
                    tableLayout4.RowStyles[2].Height = 0F;
                    tableLayout4.RowStyles[1].Height = 0F;
                    tableLayout4.RowStyles[0].Height = 100F;
                    break;
                case 2:
                    tableLayout1.RowStyles[3].Height = 0F;
                    tableLayout1.RowStyles[2].Height = 0F;
                    tableLayout1.RowStyles[1].Height = 50F;
                    tableLayout1.RowStyles[0].Height = 50F;

                    tableLayout2.RowStyles[3].Height = 0F;
                    tableLayout2.RowStyles[2].Height = 0F;
                    tableLayout2.RowStyles[1].Height = 50F;
                    tableLayout2.RowStyles[0].Height = 50F;

                    tableLayout3.RowStyles[3].Height = 0F;
                    tableLayout3.RowStyles[2].Height = 0F;
                    tableLayout3.RowStyles[1].Height = 50F;
                    tableLayout3.RowStyles[0].Height = 50F;

                    tableLayout4.RowStyles[3].Height = 0F;
                    tableLayout4.RowStyles[2].Height = 0F;
                    tableLayout4.RowStyles[1].Height = 50F;
                    tableLayout4.RowStyles[0].Height = 50F;
                    break;
                case 3:
                    tableLayout1.RowStyles[3].Height = 0F;
                    tableLayout1.RowStyles[2].Height = 34F;
                    tableLayout1.RowStyles[1].Height = 33F;
                    tableLayout1.RowStyles[0].Height = 33F;

                    tableLayout2.RowStyles[3].Height = 0F;
                    tableLayout2.RowStyles[2].Height = 34F;
                    tableLayout2.RowStyles[1].Height = 33F;
                    tableLayout2.RowStyles[0].Height = 33F;

                    tableLayout3.RowStyles[3].Height = 0F;
                    tableLayout3.RowStyles[2].Height = 34F;
                    tableLayout3.RowStyles[1].Height = 33F;
                    tableLayout3.RowStyles[0].Height = 33F;

                    tableLayout4.RowStyles[3].Height = 0F;
                    tableLayout4.RowStyles[2].Height = 34F;
                    tableLayout4.RowStyles[1].Height = 33F;
                    tableLayout4.RowStyles[0].Height = 33F;
                    break;
                case 4:
                    tableLayout1.RowStyles[3].Height = 25F;
                    tableLayout1.RowStyles[2].Height = 25F;
                    tableLayout1.RowStyles[1].Height = 25F;
                    tableLayout1.RowStyles[0].Height = 25F;

                    tableLayout2.RowStyles[3].Height = 25F;
                    tableLayout2.RowStyles[2].Height = 25F;
                    tableLayout2.RowStyles[1].Height = 25F;
                    tableLayout2.RowStyles[0].Height = 25F;

                    tableLayout3.RowStyles[3].Height = 25F;
                    tableLayout3.RowStyles[2].Height = 25F;
                    tableLayout3.RowStyles[1].Height = 25F;
                    tableLayout3.RowStyles[0].Height = 25F;

                    tableLayout4.RowStyles[3].Height = 25F;
                    tableLayout4.RowStyles[2].Height = 25F;
                    tableLayout4.RowStyles[1].Height = 25F;
                    tableLayout4.RowStyles[0].Height = 25F;

                    break;
            }
        }

        private void datGrdViewPhasorVals1_SelectionChanged(object sender, EventArgs e)
        {
            // Same steps as the first grid's handler, but it does not reset the cached panel size.
            if (datGrdViewPhasorVals1.SelectedCells.Count == 0)
            {
                return;
            }

            if (datGrdViewPhasorVals1.CurrentCell.ColumnIndex == 1)
                datGrdViewPhasorVals1.CurrentCell = datGrdViewPhasorVals1.CurrentRow.Cells[0];
        }

        private void datGrdViewPhasorVals2_SelectionChanged(object sender, EventArgs e)
        {
            if (datGrdViewPhasorVals2.SelectedCells.Count == 0)
            {
                return;
            }

            if (datGrdViewPhasorVals2.CurrentCell.ColumnIndex == 1)
                datGrdViewPhasorVals2.CurrentCell = datGrdViewPhasorVals2.CurrentRow.Cells[0];
        }

        private void datGrdViewPhasorVals3_SelectionChanged(object sender, EventArgs e)
        {
            if (datGrdViewPhasorVals3.SelectedCells.Count == 0)
            {
                return;
            }

            if (datGrdViewPhasorVals3.CurrentCell.ColumnIndex == 1)
                datGrdViewPhasorVals3.CurrentCell = datGrdViewPhasorVals3.CurrentRow.Cells[0];
        }

        private void datGrdViewPhasorVals_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                // Sends F2 to start editing when the chart column is clicked, so a single click
                // opens the combo instead of only selecting the cell.
                SendKeys.Send("{F2}");
            }
        }

        private void datGrdViewPhasorVals1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                SendKeys.Send("{F2}");
            }
        }

        private void datGrdViewPhasorVals2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                SendKeys.Send("{F2}");
            }
        }

        private void datGrdViewPhasorVals3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                SendKeys.Send("{F2}");
            }
        }

        private void datGrdViewPhasorVals_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox tComboBox = e.Control as ComboBox;
            if (tComboBox != null)
            {
                // Routes the editing ComboBox's selection changes to this group's handler. That
                // handler does nothing when the row already shows the chosen text, so repeated
                // calls with the same choice have no further effect.
                tComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox tComboBox = (ComboBox)sender;
                String val = tComboBox.Text;
                //Save option only
                if (val == "" || datGrdViewPhasorVals.Rows.Count == 0)
                    return;

                // The change applies only when the row's signal is in this group's map and the
                // chosen text differs from the cell's current value.
                if (m_phasorChrtMap.Keys.Contains(datGrdViewPhasorVals.CurrentRow.Cells[1].Value.ToString()) && !datGrdViewPhasorVals.CurrentRow.Cells[4].Value.ToString().Equals(tComboBox.Text))
                {
                    // Strips the prefix to get the chart number, so "Phasor 3" is stored as 3.
                    // Text in any other form makes Convert.ToInt32 throw, and the exception is
                    // caught and logged.
                    m_phasorChrtMap[datGrdViewPhasorVals.CurrentRow.Cells[1].Value.ToString()] = Convert.ToInt32(val.Replace("Phasor ", ""));
                    datGrdViewPhasorVals.CurrentRow.Cells[4].Value = tComboBox.Text;
                    //set Phasor Chart
                    drawPhasorChart();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ComboBox_SelectedIndexChanged1(object sender, EventArgs e)
        {
            try
            {
                ComboBox tComboBox = (ComboBox)sender;
                String val = tComboBox.Text;
                //Save option only
                if (val == "" || datGrdViewPhasorVals1.Rows.Count == 0)
                    return;

                // Same rule as the first grid's handler, applied to the second grid and
                // m_phasorChrtMap1.
                if (m_phasorChrtMap1.Keys.Contains(datGrdViewPhasorVals1.CurrentRow.Cells[1].Value.ToString()) && !datGrdViewPhasorVals1.CurrentRow.Cells[4].Value.ToString().Equals(tComboBox.Text))
                {
                    m_phasorChrtMap1[datGrdViewPhasorVals1.CurrentRow.Cells[1].Value.ToString()] = Convert.ToInt32(val.Replace("Phasor ", ""));
                    datGrdViewPhasorVals1.CurrentRow.Cells[4].Value = tComboBox.Text;
                    //set Phasor Chart

                    drawPhasorChart();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ComboBox_SelectedIndexChanged2(object sender, EventArgs e)
        {
            try
            {
                ComboBox tComboBox = (ComboBox)sender;
                String val = tComboBox.Text;
                //Save option only
                if (val == "" || datGrdViewPhasorVals2.Rows.Count == 0)
                    return;

                // Same rule as the first grid's handler, applied to the third grid and
                // m_phasorChrtMap2.
                if (m_phasorChrtMap2.Keys.Contains(datGrdViewPhasorVals2.CurrentRow.Cells[1].Value.ToString()) && !datGrdViewPhasorVals2.CurrentRow.Cells[4].Value.ToString().Equals(tComboBox.Text))
                {
                    m_phasorChrtMap2[datGrdViewPhasorVals2.CurrentRow.Cells[1].Value.ToString()] = Convert.ToInt32(val.Replace("Phasor ", ""));
                    datGrdViewPhasorVals2.CurrentRow.Cells[4].Value = tComboBox.Text;
                    //set Phasor Chart

                    drawPhasorChart();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void ComboBox_SelectedIndexChanged3(object sender, EventArgs e)
        {
            try
            {
                ComboBox tComboBox = (ComboBox)sender;
                String val = tComboBox.Text;
                //Save option only
                if (val == "" || datGrdViewPhasorVals3.Rows.Count == 0)
                    return;

                // Same rule as the first grid's handler, applied to the fourth grid and
                // m_phasorChrtMap3.
                if (m_phasorChrtMap3.Keys.Contains(datGrdViewPhasorVals3.CurrentRow.Cells[1].Value.ToString()) && !datGrdViewPhasorVals3.CurrentRow.Cells[4].Value.ToString().Equals(tComboBox.Text))
                {
                    m_phasorChrtMap3[datGrdViewPhasorVals3.CurrentRow.Cells[1].Value.ToString()] = Convert.ToInt32(val.Replace("Phasor ", ""));
                    datGrdViewPhasorVals3.CurrentRow.Cells[4].Value = tComboBox.Text;
                    //set Phasor Chart
                    drawPhasorChart();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void datGrdViewPhasorVals1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox tComboBox = e.Control as ComboBox;
            if (tComboBox != null)
            {
                tComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged1);
            }
        }

        private void datGrdViewPhasorVals2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox tComboBox = e.Control as ComboBox;
            if (tComboBox != null)
            {
                tComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged2);
            }
        }

        private void datGrdViewPhasorVals3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox tComboBox = e.Control as ComboBox;
            if (tComboBox != null)
            {
                tComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged3);
            }
        }

        private void frmPhasor_DockChanged(object sender, EventArgs e)
        {
            try
            {
                // When the form is undocked, it moves to the right edge of the primary screen's
                // working area. Its top is set to the working-area height minus the form height.
                if (this.Dock == DockStyle.None)
                {
                    this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width;
                    this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                }
                // Forces the next panel resize to lay out again, since docking changes the panel
                // sizes.
                m_layoutPanelSize = new Size(0, 0);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void ShowChart(bool showPhsr)
        {
            // Hides or shows all four groups at once. The computed data and charts stay as they
            // are.
            tableLayoutPanel1.Visible = showPhsr;
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                // Whichever container was dragged, its distance is copied to all four, so the
                // grid/chart split stays aligned across the groups.
                int i = (sender as SplitContainer).SplitterDistance;
                // The lock holds the name of the container being synced. A repeat event from that
                // container returns here, and m_splitterDist makes an event at the distance
                // already applied return as well.
                if ((sender as SplitContainer).Name.Equals(m_splitterLock))
                    return;

                if (m_splitterDist == i)
                    return;

                m_splitterLock = (sender as SplitContainer).Name;
                splitContainer1.SplitterDistance = i;
                splitContainer2.SplitterDistance = i;
                splitContainer3.SplitterDistance = i;
                splitContainer4.SplitterDistance = i;
                m_splitterDist = i;
                // The lock is released only after all four distances and m_splitterDist are
                // updated. An exception before this line leaves the lock set until the next
                // successful sync.
                m_splitterLock = "";
                tableLayoutPanel1.Invalidate();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void splitContainer_Panel2_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Resize events during disposal are ignored so that disposed controls are not
                // touched.
                if (this.Disposing)
                    return;
                // Returns early when the first group's top panel size equals the cached size,
                // which avoids a relayout on every size event.
                if (splitContainer1.Panel1.Height == m_layoutPanelSize.Height && splitContainer1.Panel1.Width == m_layoutPanelSize.Width)
                    return;
                // All four tables take the first column's panel width minus a margin, and the
                // meter radius in setAngularchrt is based on that width.
                tableLayout1.Width = splitContainer1.Panel1.Width - 10;
                tableLayout2.Width = splitContainer1.Panel1.Width - 10;
                tableLayout3.Width = splitContainer1.Panel1.Width - 10;
                tableLayout4.Width = splitContainer1.Panel1.Width - 10;
                // When the square height is already right, it returns before updating the cache,
                // so the next event checks again.
                if (tableLayout1.Height == tableLayout1.Width * maxNoOfPhsrs())
                    return;
                try
                {
                    // Errors from the relayout and redraw are swallowed so that the cache below is
                    // still updated.
                    changePanelLayoutHeight(tableLayout1.Width * maxNoOfPhsrs());
                    drawPhasorChart();
                }
                catch
                { }
                // Records the size that was just handled. SelectionChanged and DockChanged clear
                // it to force a redo.
                m_layoutPanelSize = new Size(splitContainer1.Panel1.Width, splitContainer1.Panel1.Height);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when it is set. The controls themselves are
            // released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds four identical groups, each a split container with a header label and a grid
        /// above and a four-row chart table below. The code relies on grid column 1 being the
        /// signal name and column 4 being the chart combo, and on viewers 1–4, 5–8, 9–12 and 13–16
        /// filling tableLayout1 to tableLayout4 from top to bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhasor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.datGrdViewPhasorVals = new System.Windows.Forms.DataGridView();
            this.clmnSlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSignalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnPhsMag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnPhsAngl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnChrtSelct = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHdr = new System.Windows.Forms.Label();
            this.tableLayout1 = new System.Windows.Forms.TableLayoutPanel();
            this.chrtViewer4 = new ChartDirector.WinChartViewer();
            this.chrtViewer3 = new ChartDirector.WinChartViewer();
            this.chrtViewer2 = new ChartDirector.WinChartViewer();
            this.chrtViewer1 = new ChartDirector.WinChartViewer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.datGrdViewPhasorVals1 = new System.Windows.Forms.DataGridView();
            this.clmnSlNo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHdr1 = new System.Windows.Forms.Label();
            this.tableLayout2 = new System.Windows.Forms.TableLayoutPanel();
            this.chrtViewer8 = new ChartDirector.WinChartViewer();
            this.chrtViewer7 = new ChartDirector.WinChartViewer();
            this.chrtViewer6 = new ChartDirector.WinChartViewer();
            this.chrtViewer5 = new ChartDirector.WinChartViewer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.datGrdViewPhasorVals2 = new System.Windows.Forms.DataGridView();
            this.clmnSlNo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHdr2 = new System.Windows.Forms.Label();
            this.tableLayout3 = new System.Windows.Forms.TableLayoutPanel();
            this.chrtViewer12 = new ChartDirector.WinChartViewer();
            this.chrtViewer11 = new ChartDirector.WinChartViewer();
            this.chrtViewer10 = new ChartDirector.WinChartViewer();
            this.chrtViewer9 = new ChartDirector.WinChartViewer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.datGrdViewPhasorVals3 = new System.Windows.Forms.DataGridView();
            this.clmnSlNo3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHdr3 = new System.Windows.Forms.Label();
            this.tableLayout4 = new System.Windows.Forms.TableLayoutPanel();
            this.chrtViewer16 = new ChartDirector.WinChartViewer();
            this.chrtViewer15 = new ChartDirector.WinChartViewer();
            this.chrtViewer14 = new ChartDirector.WinChartViewer();
            this.chrtViewer13 = new ChartDirector.WinChartViewer();
            this.pnlHolder = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals)).BeginInit();
            this.tableLayout1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer1)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals1)).BeginInit();
            this.tableLayout2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer5)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals2)).BeginInit();
            this.tableLayout3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer9)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals3)).BeginInit();
            this.tableLayout4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer13)).BeginInit();
            this.pnlHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.54982F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.61899F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.49473F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.33646F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer4, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 472);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.datGrdViewPhasorVals);
            this.splitContainer1.Panel1.Controls.Add(this.lblHdr);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayout1);
            this.splitContainer1.Panel2.SizeChanged += new System.EventHandler(this.splitContainer_Panel2_SizeChanged);
            this.splitContainer1.Size = new System.Drawing.Size(66, 466);
            this.splitContainer1.SplitterDistance = 128;
            this.splitContainer1.TabIndex = 29;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // datGrdViewPhasorVals
            // 
            this.datGrdViewPhasorVals.AllowUserToAddRows = false;
            this.datGrdViewPhasorVals.AllowUserToDeleteRows = false;
            this.datGrdViewPhasorVals.AllowUserToOrderColumns = true;
            this.datGrdViewPhasorVals.AllowUserToResizeRows = false;
            this.datGrdViewPhasorVals.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewPhasorVals.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.datGrdViewPhasorVals.ColumnHeadersHeight = 21;
            this.datGrdViewPhasorVals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewPhasorVals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSlNo,
            this.clmnSignalName,
            this.clmnPhsMag,
            this.clmnPhsAngl,
            this.clmnChrtSelct});
            this.datGrdViewPhasorVals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewPhasorVals.EnableHeadersVisualStyles = false;
            this.datGrdViewPhasorVals.Location = new System.Drawing.Point(0, 15);
            this.datGrdViewPhasorVals.MultiSelect = false;
            this.datGrdViewPhasorVals.Name = "datGrdViewPhasorVals";
            this.datGrdViewPhasorVals.RowHeadersVisible = false;
            this.datGrdViewPhasorVals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.datGrdViewPhasorVals.Size = new System.Drawing.Size(62, 109);
            this.datGrdViewPhasorVals.TabIndex = 26;
            this.datGrdViewPhasorVals.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewPhasorVals_CellClick);
            this.datGrdViewPhasorVals.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewPhasorVals_EditingControlShowing);
            this.datGrdViewPhasorVals.SelectionChanged += new System.EventHandler(this.datGrdViewPhasorVals_SelectionChanged);
            // 
            // clmnSlNo
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnSlNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmnSlNo.Frozen = true;
            this.clmnSlNo.HeaderText = "Sl";
            this.clmnSlNo.Name = "clmnSlNo";
            this.clmnSlNo.ReadOnly = true;
            this.clmnSlNo.Width = 25;
            // 
            // clmnSignalName
            // 
            this.clmnSignalName.Frozen = true;
            this.clmnSignalName.HeaderText = "Signal";
            this.clmnSignalName.Name = "clmnSignalName";
            this.clmnSignalName.ReadOnly = true;
            this.clmnSignalName.Width = 95;
            // 
            // clmnPhsMag
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnPhsMag.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmnPhsMag.HeaderText = "Magnitude";
            this.clmnPhsMag.Name = "clmnPhsMag";
            this.clmnPhsMag.ReadOnly = true;
            this.clmnPhsMag.Width = 70;
            // 
            // clmnPhsAngl
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnPhsAngl.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmnPhsAngl.HeaderText = "Angle";
            this.clmnPhsAngl.Name = "clmnPhsAngl";
            this.clmnPhsAngl.ReadOnly = true;
            this.clmnPhsAngl.Width = 50;
            // 
            // clmnChrtSelct
            // 
            this.clmnChrtSelct.HeaderText = "Chart";
            this.clmnChrtSelct.Name = "clmnChrtSelct";
            this.clmnChrtSelct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmnChrtSelct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmnChrtSelct.Width = 80;
            // 
            // lblHdr
            // 
            this.lblHdr.BackColor = System.Drawing.Color.AliceBlue;
            this.lblHdr.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new System.Drawing.Point(0, 0);
            this.lblHdr.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(62, 15);
            this.lblHdr.TabIndex = 3;
            this.lblHdr.Text = "Phasor";
            // 
            // tableLayout1
            // 
            this.tableLayout1.ColumnCount = 1;
            this.tableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout1.Controls.Add(this.chrtViewer4, 0, 3);
            this.tableLayout1.Controls.Add(this.chrtViewer3, 0, 2);
            this.tableLayout1.Controls.Add(this.chrtViewer2, 0, 1);
            this.tableLayout1.Controls.Add(this.chrtViewer1, 0, 0);
            this.tableLayout1.Location = new System.Drawing.Point(0, 0);
            this.tableLayout1.Name = "tableLayout1";
            this.tableLayout1.RowCount = 4;
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout1.Size = new System.Drawing.Size(229, 328);
            this.tableLayout1.TabIndex = 0;
            // 
            // chrtViewer4
            // 
            this.chrtViewer4.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer4.Location = new System.Drawing.Point(3, 249);
            this.chrtViewer4.Name = "chrtViewer4";
            this.chrtViewer4.Size = new System.Drawing.Size(223, 76);
            this.chrtViewer4.TabIndex = 9;
            this.chrtViewer4.TabStop = false;
            // 
            // chrtViewer3
            // 
            this.chrtViewer3.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer3.Location = new System.Drawing.Point(3, 167);
            this.chrtViewer3.Name = "chrtViewer3";
            this.chrtViewer3.Size = new System.Drawing.Size(223, 76);
            this.chrtViewer3.TabIndex = 8;
            this.chrtViewer3.TabStop = false;
            // 
            // chrtViewer2
            // 
            this.chrtViewer2.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer2.Location = new System.Drawing.Point(3, 85);
            this.chrtViewer2.Name = "chrtViewer2";
            this.chrtViewer2.Size = new System.Drawing.Size(223, 76);
            this.chrtViewer2.TabIndex = 7;
            this.chrtViewer2.TabStop = false;
            // 
            // chrtViewer1
            // 
            this.chrtViewer1.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer1.Location = new System.Drawing.Point(3, 3);
            this.chrtViewer1.Name = "chrtViewer1";
            this.chrtViewer1.Size = new System.Drawing.Size(223, 76);
            this.chrtViewer1.TabIndex = 1;
            this.chrtViewer1.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(75, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.datGrdViewPhasorVals1);
            this.splitContainer2.Panel1.Controls.Add(this.lblHdr1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.AutoScroll = true;
            this.splitContainer2.Panel2.Controls.Add(this.tableLayout2);
            this.splitContainer2.Size = new System.Drawing.Size(58, 466);
            this.splitContainer2.SplitterDistance = 128;
            this.splitContainer2.TabIndex = 30;
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // datGrdViewPhasorVals1
            // 
            this.datGrdViewPhasorVals1.AllowUserToAddRows = false;
            this.datGrdViewPhasorVals1.AllowUserToDeleteRows = false;
            this.datGrdViewPhasorVals1.AllowUserToOrderColumns = true;
            this.datGrdViewPhasorVals1.AllowUserToResizeRows = false;
            this.datGrdViewPhasorVals1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewPhasorVals1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.datGrdViewPhasorVals1.ColumnHeadersHeight = 21;
            this.datGrdViewPhasorVals1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewPhasorVals1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSlNo1,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewComboBoxColumn1});
            this.datGrdViewPhasorVals1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewPhasorVals1.EnableHeadersVisualStyles = false;
            this.datGrdViewPhasorVals1.Location = new System.Drawing.Point(0, 15);
            this.datGrdViewPhasorVals1.MultiSelect = false;
            this.datGrdViewPhasorVals1.Name = "datGrdViewPhasorVals1";
            this.datGrdViewPhasorVals1.RowHeadersVisible = false;
            this.datGrdViewPhasorVals1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.datGrdViewPhasorVals1.Size = new System.Drawing.Size(54, 109);
            this.datGrdViewPhasorVals1.TabIndex = 27;
            this.datGrdViewPhasorVals1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewPhasorVals1_CellClick);
            this.datGrdViewPhasorVals1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewPhasorVals1_EditingControlShowing);
            this.datGrdViewPhasorVals1.SelectionChanged += new System.EventHandler(this.datGrdViewPhasorVals1_SelectionChanged);
            // 
            // clmnSlNo1
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnSlNo1.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmnSlNo1.Frozen = true;
            this.clmnSlNo1.HeaderText = "Sl";
            this.clmnSlNo1.Name = "clmnSlNo1";
            this.clmnSlNo1.ReadOnly = true;
            this.clmnSlNo1.Width = 25;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.Frozen = true;
            this.dataGridViewTextBoxColumn7.HeaderText = "Signal";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 95;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn9.HeaderText = "Magnitude";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 70;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn8.HeaderText = "Angle";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 50;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Chart";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 80;
            // 
            // lblHdr1
            // 
            this.lblHdr1.BackColor = System.Drawing.Color.AliceBlue;
            this.lblHdr1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr1.Location = new System.Drawing.Point(0, 0);
            this.lblHdr1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblHdr1.Name = "lblHdr1";
            this.lblHdr1.Size = new System.Drawing.Size(54, 15);
            this.lblHdr1.TabIndex = 10;
            this.lblHdr1.Text = "Phasor";
            // 
            // tableLayout2
            // 
            this.tableLayout2.ColumnCount = 1;
            this.tableLayout2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout2.Controls.Add(this.chrtViewer8, 0, 3);
            this.tableLayout2.Controls.Add(this.chrtViewer7, 0, 2);
            this.tableLayout2.Controls.Add(this.chrtViewer6, 0, 1);
            this.tableLayout2.Controls.Add(this.chrtViewer5, 0, 0);
            this.tableLayout2.Location = new System.Drawing.Point(0, 0);
            this.tableLayout2.Name = "tableLayout2";
            this.tableLayout2.RowCount = 4;
            this.tableLayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout2.Size = new System.Drawing.Size(204, 328);
            this.tableLayout2.TabIndex = 0;
            // 
            // chrtViewer8
            // 
            this.chrtViewer8.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer8.Location = new System.Drawing.Point(3, 249);
            this.chrtViewer8.Name = "chrtViewer8";
            this.chrtViewer8.Size = new System.Drawing.Size(198, 76);
            this.chrtViewer8.TabIndex = 16;
            this.chrtViewer8.TabStop = false;
            // 
            // chrtViewer7
            // 
            this.chrtViewer7.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer7.Location = new System.Drawing.Point(3, 167);
            this.chrtViewer7.Name = "chrtViewer7";
            this.chrtViewer7.Size = new System.Drawing.Size(198, 76);
            this.chrtViewer7.TabIndex = 15;
            this.chrtViewer7.TabStop = false;
            // 
            // chrtViewer6
            // 
            this.chrtViewer6.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer6.Location = new System.Drawing.Point(3, 85);
            this.chrtViewer6.Name = "chrtViewer6";
            this.chrtViewer6.Size = new System.Drawing.Size(198, 76);
            this.chrtViewer6.TabIndex = 14;
            this.chrtViewer6.TabStop = false;
            // 
            // chrtViewer5
            // 
            this.chrtViewer5.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer5.Location = new System.Drawing.Point(3, 3);
            this.chrtViewer5.Name = "chrtViewer5";
            this.chrtViewer5.Size = new System.Drawing.Size(198, 76);
            this.chrtViewer5.TabIndex = 13;
            this.chrtViewer5.TabStop = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(139, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.datGrdViewPhasorVals2);
            this.splitContainer3.Panel1.Controls.Add(this.lblHdr2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.AutoScroll = true;
            this.splitContainer3.Panel2.Controls.Add(this.tableLayout3);
            this.splitContainer3.Size = new System.Drawing.Size(63, 466);
            this.splitContainer3.SplitterDistance = 128;
            this.splitContainer3.TabIndex = 31;
            this.splitContainer3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // datGrdViewPhasorVals2
            // 
            this.datGrdViewPhasorVals2.AllowUserToAddRows = false;
            this.datGrdViewPhasorVals2.AllowUserToDeleteRows = false;
            this.datGrdViewPhasorVals2.AllowUserToOrderColumns = true;
            this.datGrdViewPhasorVals2.AllowUserToResizeRows = false;
            this.datGrdViewPhasorVals2.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewPhasorVals2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.datGrdViewPhasorVals2.ColumnHeadersHeight = 21;
            this.datGrdViewPhasorVals2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewPhasorVals2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSlNo2,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewComboBoxColumn2});
            this.datGrdViewPhasorVals2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewPhasorVals2.EnableHeadersVisualStyles = false;
            this.datGrdViewPhasorVals2.Location = new System.Drawing.Point(0, 15);
            this.datGrdViewPhasorVals2.MultiSelect = false;
            this.datGrdViewPhasorVals2.Name = "datGrdViewPhasorVals2";
            this.datGrdViewPhasorVals2.RowHeadersVisible = false;
            this.datGrdViewPhasorVals2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.datGrdViewPhasorVals2.Size = new System.Drawing.Size(59, 109);
            this.datGrdViewPhasorVals2.TabIndex = 28;
            this.datGrdViewPhasorVals2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewPhasorVals2_CellClick);
            this.datGrdViewPhasorVals2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewPhasorVals2_EditingControlShowing);
            this.datGrdViewPhasorVals2.SelectionChanged += new System.EventHandler(this.datGrdViewPhasorVals2_SelectionChanged);
            // 
            // clmnSlNo2
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnSlNo2.DefaultCellStyle = dataGridViewCellStyle10;
            this.clmnSlNo2.Frozen = true;
            this.clmnSlNo2.HeaderText = "Sl";
            this.clmnSlNo2.Name = "clmnSlNo2";
            this.clmnSlNo2.ReadOnly = true;
            this.clmnSlNo2.Width = 25;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Signal";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 95;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn3.HeaderText = "Magnitude";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn2.HeaderText = "Angle";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Chart";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn2.Width = 80;
            // 
            // lblHdr2
            // 
            this.lblHdr2.BackColor = System.Drawing.Color.AliceBlue;
            this.lblHdr2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr2.Location = new System.Drawing.Point(0, 0);
            this.lblHdr2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblHdr2.Name = "lblHdr2";
            this.lblHdr2.Size = new System.Drawing.Size(59, 15);
            this.lblHdr2.TabIndex = 9;
            this.lblHdr2.Text = "Phasor";
            // 
            // tableLayout3
            // 
            this.tableLayout3.ColumnCount = 1;
            this.tableLayout3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout3.Controls.Add(this.chrtViewer12, 0, 3);
            this.tableLayout3.Controls.Add(this.chrtViewer11, 0, 2);
            this.tableLayout3.Controls.Add(this.chrtViewer10, 0, 1);
            this.tableLayout3.Controls.Add(this.chrtViewer9, 0, 0);
            this.tableLayout3.Location = new System.Drawing.Point(0, 0);
            this.tableLayout3.Name = "tableLayout3";
            this.tableLayout3.RowCount = 4;
            this.tableLayout3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout3.Size = new System.Drawing.Size(220, 328);
            this.tableLayout3.TabIndex = 0;
            // 
            // chrtViewer12
            // 
            this.chrtViewer12.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer12.Location = new System.Drawing.Point(3, 249);
            this.chrtViewer12.Name = "chrtViewer12";
            this.chrtViewer12.Size = new System.Drawing.Size(214, 76);
            this.chrtViewer12.TabIndex = 20;
            this.chrtViewer12.TabStop = false;
            // 
            // chrtViewer11
            // 
            this.chrtViewer11.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer11.Location = new System.Drawing.Point(3, 167);
            this.chrtViewer11.Name = "chrtViewer11";
            this.chrtViewer11.Size = new System.Drawing.Size(214, 76);
            this.chrtViewer11.TabIndex = 19;
            this.chrtViewer11.TabStop = false;
            // 
            // chrtViewer10
            // 
            this.chrtViewer10.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer10.Location = new System.Drawing.Point(3, 85);
            this.chrtViewer10.Name = "chrtViewer10";
            this.chrtViewer10.Size = new System.Drawing.Size(214, 76);
            this.chrtViewer10.TabIndex = 15;
            this.chrtViewer10.TabStop = false;
            // 
            // chrtViewer9
            // 
            this.chrtViewer9.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer9.Location = new System.Drawing.Point(3, 3);
            this.chrtViewer9.Name = "chrtViewer9";
            this.chrtViewer9.Size = new System.Drawing.Size(214, 76);
            this.chrtViewer9.TabIndex = 14;
            this.chrtViewer9.TabStop = false;
            // 
            // splitContainer4
            // 
            this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(208, 3);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.datGrdViewPhasorVals3);
            this.splitContainer4.Panel1.Controls.Add(this.lblHdr3);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.AutoScroll = true;
            this.splitContainer4.Panel2.Controls.Add(this.tableLayout4);
            this.splitContainer4.Size = new System.Drawing.Size(52, 466);
            this.splitContainer4.SplitterDistance = 128;
            this.splitContainer4.TabIndex = 32;
            this.splitContainer4.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // datGrdViewPhasorVals3
            // 
            this.datGrdViewPhasorVals3.AllowUserToAddRows = false;
            this.datGrdViewPhasorVals3.AllowUserToDeleteRows = false;
            this.datGrdViewPhasorVals3.AllowUserToOrderColumns = true;
            this.datGrdViewPhasorVals3.AllowUserToResizeRows = false;
            this.datGrdViewPhasorVals3.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewPhasorVals3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.datGrdViewPhasorVals3.ColumnHeadersHeight = 21;
            this.datGrdViewPhasorVals3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datGrdViewPhasorVals3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSlNo3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewComboBoxColumn3});
            this.datGrdViewPhasorVals3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewPhasorVals3.EnableHeadersVisualStyles = false;
            this.datGrdViewPhasorVals3.Location = new System.Drawing.Point(0, 15);
            this.datGrdViewPhasorVals3.MultiSelect = false;
            this.datGrdViewPhasorVals3.Name = "datGrdViewPhasorVals3";
            this.datGrdViewPhasorVals3.RowHeadersVisible = false;
            this.datGrdViewPhasorVals3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.datGrdViewPhasorVals3.Size = new System.Drawing.Size(48, 109);
            this.datGrdViewPhasorVals3.TabIndex = 29;
            this.datGrdViewPhasorVals3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewPhasorVals3_CellClick);
            this.datGrdViewPhasorVals3.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewPhasorVals3_EditingControlShowing);
            this.datGrdViewPhasorVals3.SelectionChanged += new System.EventHandler(this.datGrdViewPhasorVals3_SelectionChanged);
            // 
            // clmnSlNo3
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnSlNo3.DefaultCellStyle = dataGridViewCellStyle14;
            this.clmnSlNo3.Frozen = true;
            this.clmnSlNo3.HeaderText = "Sl";
            this.clmnSlNo3.Name = "clmnSlNo3";
            this.clmnSlNo3.ReadOnly = true;
            this.clmnSlNo3.Width = 25;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.Frozen = true;
            this.dataGridViewTextBoxColumn4.HeaderText = "Signal";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 95;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn6.HeaderText = "Magnitude";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 70;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn5.HeaderText = "Angle";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.HeaderText = "Chart";
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn3.Width = 80;
            // 
            // lblHdr3
            // 
            this.lblHdr3.BackColor = System.Drawing.Color.AliceBlue;
            this.lblHdr3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHdr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr3.Location = new System.Drawing.Point(0, 0);
            this.lblHdr3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblHdr3.Name = "lblHdr3";
            this.lblHdr3.Size = new System.Drawing.Size(48, 15);
            this.lblHdr3.TabIndex = 11;
            this.lblHdr3.Text = "Phasor";
            // 
            // tableLayout4
            // 
            this.tableLayout4.ColumnCount = 1;
            this.tableLayout4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout4.Controls.Add(this.chrtViewer16, 0, 3);
            this.tableLayout4.Controls.Add(this.chrtViewer15, 0, 2);
            this.tableLayout4.Controls.Add(this.chrtViewer14, 0, 1);
            this.tableLayout4.Controls.Add(this.chrtViewer13, 0, 0);
            this.tableLayout4.Location = new System.Drawing.Point(0, 0);
            this.tableLayout4.Name = "tableLayout4";
            this.tableLayout4.RowCount = 4;
            this.tableLayout4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout4.Size = new System.Drawing.Size(178, 328);
            this.tableLayout4.TabIndex = 0;
            // 
            // chrtViewer16
            // 
            this.chrtViewer16.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer16.Location = new System.Drawing.Point(3, 249);
            this.chrtViewer16.Name = "chrtViewer16";
            this.chrtViewer16.Size = new System.Drawing.Size(172, 76);
            this.chrtViewer16.TabIndex = 24;
            this.chrtViewer16.TabStop = false;
            // 
            // chrtViewer15
            // 
            this.chrtViewer15.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer15.Location = new System.Drawing.Point(3, 167);
            this.chrtViewer15.Name = "chrtViewer15";
            this.chrtViewer15.Size = new System.Drawing.Size(172, 76);
            this.chrtViewer15.TabIndex = 23;
            this.chrtViewer15.TabStop = false;
            // 
            // chrtViewer14
            // 
            this.chrtViewer14.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer14.Location = new System.Drawing.Point(3, 85);
            this.chrtViewer14.Name = "chrtViewer14";
            this.chrtViewer14.Size = new System.Drawing.Size(172, 76);
            this.chrtViewer14.TabIndex = 22;
            this.chrtViewer14.TabStop = false;
            // 
            // chrtViewer13
            // 
            this.chrtViewer13.BackColor = System.Drawing.Color.Transparent;
            this.chrtViewer13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtViewer13.Location = new System.Drawing.Point(3, 3);
            this.chrtViewer13.Name = "chrtViewer13";
            this.chrtViewer13.Size = new System.Drawing.Size(172, 76);
            this.chrtViewer13.TabIndex = 18;
            this.chrtViewer13.TabStop = false;
            // 
            // pnlHolder
            // 
            this.pnlHolder.AutoScroll = true;
            this.pnlHolder.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlHolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHolder.Controls.Add(this.tableLayoutPanel1);
            this.pnlHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHolder.Location = new System.Drawing.Point(0, 0);
            this.pnlHolder.Name = "pnlHolder";
            this.pnlHolder.Size = new System.Drawing.Size(267, 476);
            this.pnlHolder.TabIndex = 2;
            // 
            // frmPhasor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(267, 476);
            this.Controls.Add(this.pnlHolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPhasor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Phasor Diagram";
            this.Load += new System.EventHandler(this.frmPhasor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPhasor_FormClosed);
            this.DockChanged += new System.EventHandler(this.frmPhasor_DockChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals)).EndInit();
            this.tableLayout1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals1)).EndInit();
            this.tableLayout2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer5)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals2)).EndInit();
            this.tableLayout3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer9)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewPhasorVals3)).EndInit();
            this.tableLayout4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtViewer13)).EndInit();
            this.pnlHolder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Holds the four split containers in its columns 0..3, one per group. SetPhasorCount
        /// resizes those columns.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlHolder;
        private SplitContainer splitContainer1;
        private Label lblHdr;
        private DataGridView datGrdViewPhasorVals;
        private TableLayoutPanel tableLayout1;
        private WinChartViewer chrtViewer4;
        private WinChartViewer chrtViewer3;
        private WinChartViewer chrtViewer2;
        private WinChartViewer chrtViewer1;
        private SplitContainer splitContainer2;
        private DataGridView datGrdViewPhasorVals1;
        private Label lblHdr1;
        private TableLayoutPanel tableLayout2;
        private WinChartViewer chrtViewer8;
        private WinChartViewer chrtViewer7;
        private WinChartViewer chrtViewer6;
        private WinChartViewer chrtViewer5;
        private SplitContainer splitContainer3;
        private DataGridView datGrdViewPhasorVals2;
        private Label lblHdr2;
        private TableLayoutPanel tableLayout3;
        private WinChartViewer chrtViewer12;
        private WinChartViewer chrtViewer11;
        private WinChartViewer chrtViewer10;
        private WinChartViewer chrtViewer9;
        private SplitContainer splitContainer4;
        private DataGridView datGrdViewPhasorVals3;
        private Label lblHdr3;
        private TableLayoutPanel tableLayout4;
        private WinChartViewer chrtViewer16;
        private WinChartViewer chrtViewer15;
        private WinChartViewer chrtViewer14;
        private WinChartViewer chrtViewer13;
        private DataGridViewTextBoxColumn clmnSlNo;
        private DataGridViewTextBoxColumn clmnSignalName;
        private DataGridViewTextBoxColumn clmnPhsMag;
        private DataGridViewTextBoxColumn clmnPhsAngl;
        private DataGridViewComboBoxColumn clmnChrtSelct;
        private DataGridViewTextBoxColumn clmnSlNo1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn clmnSlNo2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewTextBoxColumn clmnSlNo3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
    }
}
