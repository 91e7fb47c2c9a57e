/*
 * Loads the form's translated text, then turns the COMTRADE files listed in the parent form's
 * profile into analog and status channels and draws them with ChartDirector as one stacked
 * MultiChart. readCfgFromFile fills the shared lists m_analogChnls, m_statChnls and m_chartDetails
 * and the key maps m_analgChrtArrange and m_ChrtArrange, whose keys are "ChanelID (FileName)". It
 * also gives each analog channel a dense ChartIndex and a ChartName, so it must run before
 * drawChart. drawChart then stacks one XYChart per analog chart group, followed by one thin row
 * per status channel, and gives every chart the same x range.
 */
using Comtrade.ClassFiles;
using ChartDirector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;

namespace Comtrade
{

	public partial class frmGrphicalView
	{
		#region Methods
		/// <summary>
		/// Builds the resource base name from the language suffix and copies each string into a
		/// caption or a message field; for example, code "FR" loads
		/// "Comtrade.ResourceFiles.frmGrphicalView.French".
		/// </summary>
		public void setLanguage()
		{
			string filePath = "";

			filePath = "Comtrade.ResourceFiles.frmGrphicalView." + getLanguageFile();
			System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(filePath, typeof(Comtrade.frmGrphicalView).Assembly);

			this.grpBoxCursor.Text = resourceManager.GetString("Zoom");
			this.grpBoxMarker.Text = resourceManager.GetString("Marker");
			this.grpBoxChart.Text = resourceManager.GetString("clmnChrtHdr");
			this.lblDeltaDisplay.Text = resourceManager.GetString("DeltaValues");
			this.chckBoxMultipleAxis.Text = resourceManager.GetString("showxAxis");
			msg1 = resourceManager.GetString("msg1");
			msg1Hdr = resourceManager.GetString("msg1Hdr");
			msg2 = resourceManager.GetString("msg2");
			msg2Hdr = resourceManager.GetString("msg2Hdr");
			msg3 = resourceManager.GetString("msg3");
			msg4 = resourceManager.GetString("msg4");
			clmnChrtHdr = resourceManager.GetString("clmnChrtHdr");
			clmnSignalHdr = resourceManager.GetString("clmnSignalHdr");
			clmnSignalSelect = resourceManager.GetString("clmnSignalSelect");
			clmnSelectHdr = resourceManager.GetString("clmnSelectHdr");
			clmnStrtTimeHdr = resourceManager.GetString("clmnStrtTimeHdr");
			clmnTrigTimeHdr = resourceManager.GetString("clmnTrigTimeHdr");
			HideSignal = resourceManager.GetString("HideSignal");
			ShowSignal = resourceManager.GetString("ShowSignal");
			chartsetting = resourceManager.GetString("chartsetting");
			resetzoom = resourceManager.GetString("resetzoom");
			cursorHdr = resourceManager.GetString("cursorHdr");
			zoomin = resourceManager.GetString("zoomin");
			zoomout = resourceManager.GetString("zoomout");
			addmarker = resourceManager.GetString("addmarker");
			markersetting = resourceManager.GetString("markersetting");
			chartalign = resourceManager.GetString("chartalign");
		}

		/// <summary>
		/// Maps the two-letter frmMain.m_langCode to a resource suffix; "EN" and any code not
		/// listed give "English".
		/// </summary>
		public string getLanguageFile()
		{
			switch (frmMain.m_langCode)
			{
				case "EN":
					return "English";
				case "SP":
					return "Spanish";
				case "PG":
					return "Portuguese";
				case "FR":
					return "French";
				case "TR":
					return "Turkish";
				default:
					return "English";
			}
		}

		#region drawLines
		private void drawAnalogLine(string name, double[] yVals, double[] xVals, XYChart chrt, System.Drawing.Color lineClr, AnalogChannel chnl)
		{
			// Resets the interpolation helper's identifiedIndex before each line is added.
			intrPolHelper.identifiedIndex = 0;
			SplineLayer splineLayer = chrt.addSplineLayer();
			splineLayer.setXData(xVals);
			splineLayer.setLineWidth(1);
			splineLayer.addDataSet(yVals, Chart.CColor(lineClr), name);
			// A transparent gap colour leaves a break where a point has no value, instead of
			// joining its neighbours.
			splineLayer.setGapColor(Chart.Transparent);
			splineLayer.setMonotonicity(3);
		}

		/// <summary>
		/// Draws a digital signal as a filled band: the step line itself is transparent, a second
		/// data set of zeros of the same length forms a baseline, and the inter-line layer fills
		/// the space between the two in the channel colour.
		/// </summary>
		private void drawDigitalLine(string name, double[] yVals, double[] xVals, XYChart chrt, System.Drawing.Color lineClr)
		{
			var stepLayer = chrt.addStepLineLayer(yVals, Chart.Transparent, name);
			stepLayer.addDataSet(yVals.Select(i => 0 * i).ToArray(), Chart.Transparent);
			stepLayer.setXData(xVals);
			stepLayer.setLineWidth(1);
			stepLayer.setFastLineMode();
			chrt.addInterLineLayer(stepLayer.getLine(0), stepLayer.getLine(1), Chart.CColor(lineClr), Chart.Transparent);
		}

		/// <summary>
		/// Plain visible step line with no fill, unlike drawDigitalLine.
		/// </summary>
		private void drawStepLine(string name, double[] yVals, double[] xVals, XYChart chrt, System.Drawing.Color lineClr)
		{
			var stepLayer = chrt.addStepLineLayer(yVals, Chart.CColor(lineClr), name);
			stepLayer.setXData(xVals);
			stepLayer.setLineWidth(1);
			stepLayer.setFastLineMode();
		}
		#endregion

		//When reading data dynamically
		public void readCfgFromFile(out double xMax, out double xMin)
		{
			// The range starts inverted so that the first real x value replaces it; with no
			// channels, or when a read fails, these extremes are what the caller gets back.
			xMax = -float.MaxValue;
			xMin = float.MaxValue;

			// Each key is a configuration file name; its value holds the folder and parallel lists
			// of selected signal indices, names, colours and chart groups, all read by the same
			// position.
			Dictionary<string, CustomChartProperties> profileDetail = (this.ParentForm as frmMain).SignalChartProperties;

			m_chartDetails = new List<ChartHelper>();
			int chartIndex = 0;
			int index = -1;
			m_chartDetails.Clear();
			m_analogChnls.Clear();
			m_statChnls.Clear();

			chartIndex = 1;
			foreach (string cfgItem in profileDetail.Keys)
			{
				// The reader receives the full path, joined with a backslash, plus the selected
				// indices and names, and whether a reference line frequency is wanted.
				cmtrRdr = new ComtradeReader(profileDetail[cfgItem].FilePath + "\\" + cfgItem, profileDetail[cfgItem].SignalIndices.ToArray(),
					profileDetail[cfgItem].SignalName.ToArray(), showRefLineFreq);

				// On a read failure the form closes and the method returns; channels added from
				// earlier files stay in the lists.
				if (!cmtrRdr.ReadData(profileDetail[cfgItem].FilePath + "\\" + cfgItem))
				{
					MessageBox.Show("One or more files does not comply to COMTRADE standard.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					Close();
					return;
				}

				int chnlItr = 0;
				int chartCount = 0;
				if (showRefLineFreq)
				{
					// The synthetic line-frequency channel is made only once over all files
					// (lineFreqAdded), and only from a file that has analog channels; it goes into
					// this reader's list before the AddRange below.
					if (cmtrRdr.AnalogChannels.Count > 0 && !lineFreqAdded)
					{
						generateLineFreq(cmtrRdr.AnalogChannels.Count);
					}
				}
				m_analogChnls.AddRange(cmtrRdr.AnalogChannels);

				foreach (AnalogChannel chnl in cmtrRdr.AnalogChannels)
				{
					if (chnl.ChanelID != "Line Frequency")
					{
						// Profile indices are zero-based and channel indices one-based: channel
						// Index 3 matches stored index 2. Channels that are not selected are
						// skipped here, but they are already in m_analogChnls without a chart.
						index = profileDetail[cfgItem].SignalIndices.IndexOf(chnl.Index - 1);
						if (index == -1)
							continue;

						chnl.ChanelID = profileDetail[cfgItem].SignalName[index];
					}

					chnl.setCalcYVals();

					// The same name from the same file is arranged only once.
					if (!m_analgChrtArrange.ContainsKey(chnl.ChanelID + " (" + chnl.FileName + ")"))
					{
						// Superimposed mode puts every analog channel in "Chart_1". Otherwise each
						// channel goes to its profile group, and the line frequency goes to
						// "Chart_0" so it sorts first.
						if ((this.ParentForm as frmMain).SuperImposed)
						{
							m_analgChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", "Chart_1");
							m_ChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", "Chart_1");
						}
						else
						{
							if (chnl.ChanelID != "Line Frequency")
							{
								m_analgChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", profileDetail[cfgItem].ChartGroup[index]);
								m_ChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", profileDetail[cfgItem].ChartGroup[index]);
								chartCount++;
							}
							else
							{
								m_analgChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", "Chart_0");
								m_ChrtArrange.Add(chnl.ChanelID + " (" + chnl.FileName + ")", "Chart_0");
							}

							// One ChartHelper per distinct chart name, with a default height of
							// 50.
							if (m_chartDetails.Where(i => i.Chart == m_ChrtArrange[chnl.ChanelID + " (" + chnl.FileName + ")"]).Count() == 0)
							{
								m_chartDetails.Add(new ChartHelper(m_ChrtArrange[chnl.ChanelID + " (" + chnl.FileName + ")"], 50));
							}
						}
					}

					if (chnl.ChanelID != "Line Frequency")
					{
						chnl.LineColor = profileDetail[cfgItem].SignalColor[index];
					}
					else
					{
						chnl.LineColor = Color.Black;
					}
					chnlItr++;
				}

				// In superimposed mode this is the only ChartHelper added, one per file, so
				// several files give repeated "Chart_1" entries; the ordering loop below gives
				// repeats the same index.
				if ((this.ParentForm as frmMain).SuperImposed)
				{
					m_chartDetails.Add(new ChartHelper("Chart_1", 300));
					chartIndex++;
				}

				m_statChnls.AddRange(cmtrRdr.StatusChannels);
				foreach (StatusChannel chnl in cmtrRdr.StatusChannels)
				{
					// Status channels use the same one-based to zero-based index mapping for their
					// colour and name.
					index = profileDetail[cfgItem].SignalIndices.IndexOf(chnl.Index - 1);
					chnl.LineColor = profileDetail[cfgItem].SignalColor[index];
					chnl.chanelID = profileDetail[cfgItem].SignalName[index];
					// Status rows are keyed under "Chart_" plus one more than the number of this
					// file's analog channels placed in profile groups.
					m_ChrtArrange.Add(chnl.chanelID + " (" + chnl.FileName + ")", "Chart_" + Convert.ToString(chartCount + 1));
					chnl.setCalcYVals();
				}
			}
			string currNm = "";
			int currentChartIndex = -1;
			// Sorts by the number after "Chart_", so Chart_2 comes before Chart_10. The index
			// rises only when the name changes: Chart_0, Chart_3 and Chart_5 get 0, 1 and 2.
			foreach (ChartHelper chrtHlpr in m_chartDetails.OrderBy(cd => Convert.ToInt32(cd.Chart.Replace("Chart_", ""))))
			{
				if (!currNm.Equals(chrtHlpr.Chart))
				{
					currentChartIndex++;
					currNm = chrtHlpr.Chart;
				}
				try
				{
					// Gives every analog channel arranged into this chart its dense index and
					// name; any failure ends this chart's loop and the next chart is processed.
					foreach (KeyValuePair<string, string> kyValPr in m_ChrtArrange.Where(kyVal => kyVal.Value.Equals(chrtHlpr.Chart)))
					{
						AnalogChannel chnl = m_analogChnls.Where(cnl => kyValPr.Key.Equals(cnl.ChanelID + " (" + cnl.FileName + ")")).FirstOrDefault();
						chnl.ChartIndex = currentChartIndex;
						chnl.ChartName = chrtHlpr.Chart;
					}
				}
				catch { }
			}

			if (m_analogChnls.Count + m_statChnls.Count > 0)
			{
				try
				{
					// With only status channels, Max over an empty sequence throws; the catch then
					// skips the height change and the status block below sets the range.
					xMax = (xMax > m_analogChnls.Select(i => i.xValues.Max()).Max()) ? xMax : m_analogChnls.Select(i => i.xValues.Max()).Max();
					xMin = (xMin < m_analogChnls.Select(i => i.xValues.Min()).Min()) ? xMin : m_analogChnls.Select(i => i.xValues.Min()).Min();
					// A single chart is 300 tall. With more than two charts and no superimposing,
					// each of the first N entries gets 400/N, so 4 charts get 100 each; exactly
					// two keep 50.
					if (m_chartDetails.Select(c => c.Chart).Distinct().Count() == 1)
					{
						m_chartDetails[0].Height = 300;
					}
					else if (m_chartDetails.Select(c => c.Chart).Distinct().Count() > 2 && !(this.ParentForm as frmMain).SuperImposed)
					{
						for (int i = 0; i < m_chartDetails.Select(c => c.Chart).Distinct().Count(); i++)
						{
							m_chartDetails[i].Height = 400 / m_chartDetails.Select(c => c.Chart).Distinct().Count();
						}
					}
				}
				catch { }
			}

			// Reference-signal choices are offered only when there is more than one analog
			// channel.
			comboBoxRefSignal.Items.Clear();
			if (m_analogChnls.Count > 1)
				comboBoxRefSignal.Items.AddRange(m_analgChrtArrange.Keys.ToArray());

			if (m_statChnls.Count > 0)
			{
				xMax = (xMax > m_statChnls.Select(i => i.xValues.Max()).Max()) ? xMax : m_statChnls.Select(i => i.xValues.Max()).Max();
				xMin = (xMin < m_statChnls.Select(i => i.xValues.Min()).Min()) ? xMin : m_statChnls.Select(i => i.xValues.Min()).Min();
			}
			if (m_analogChnls.Count == 0)
			{
				chckBoxShowPhasors.Checked = false;
				chckBoxShowPhasors.Enabled = false;
			}
			// With no channels at all, the chart panels collapse and the signal details are shown
			// instead.
			if (m_analogChnls.Count + m_statChnls.Count == 0)
			{
				chckBoxSigDetails.Checked = true;
				grpBoxShowMisc.Enabled = true;

				splitContainer1.Panel2Collapsed = true;
				splitCntrTop.Panel2Collapsed = true;
			}
			// Empties the dictionary returned by SignalChartProperties once reading is done.
			profileDetail.Clear();
		}

		//Auto generating the Line Frequency datapoints to just allow viewing and getting a reference view. Only to represent a sine wave of 50/60 Hz with sample rate gotten from ANLG channels or user preference
		private void generateLineFreq(int indexCount)
		{
			// Builds a sine with as many samples as the first analog channel, one cycle every
			// uSampleRate / LineFrequency samples: at 1000 samples/s and 50 Hz a cycle is 20
			// samples, so sample 5 gives sin(π/2) = 1.
			List<double> yVals = new List<double>();
			List<double> shiftedVals = new List<double>();
			string[] hourMinSec = cmtrRdr.ConfigDetails.TimeFirstDataInfile.TimeOfDay.ToString().Split(new string[] { "." }, StringSplitOptions.None);
			int nxtIndex = 0;
			AnalogChannel tempChnl = new AnalogChannel();

			if (cmtrRdr.AnalogChannels.Count > 0)
				tempChnl = cmtrRdr.AnalogChannels[0].Clone() as AnalogChannel;
			// A non-zero configSampleRate overrides; at zero the first channel's rate is used and
			// is also written into the clone.
			int uSampleRate = configSampleRate;

			if (configSampleRate == 0)
				uSampleRate = tempChnl.sampleRate = cmtrRdr.AnalogChannels[0].sampleRate;
			for (int itr = 0; itr < tempChnl.yValues.Count; itr++)
			{
				yVals.Add(Math.Sin(itr * (2 * Math.PI) / (uSampleRate / tempChnl.LineFrequency)));
			}

			// Rotates the wave left by nxtIndex samples: 2 over [a,b,c,d] gives [c,d,a,b]; at zero
			// the list is used as it is.
			if (nxtIndex > 0)
			{
				for (int itr = nxtIndex; itr < tempChnl.yValues.Count; itr++)
				{
					shiftedVals.Add(yVals[itr]);
				}

				for (int itr = 0; itr < nxtIndex; itr++)
				{
					shiftedVals.Add(yVals[itr]);
				}
			}
			else
			{
				shiftedVals = yVals;
			}

			// The clone keeps the first channel's x values and settings, and only its y values and
			// name change. Selected is false, so drawChart skips it until the user selects it.
			tempChnl.yValues = shiftedVals;
			tempChnl.ChartName = tempChnl.ChanelID = "Line Frequency";
			tempChnl.Index = 0;
			tempChnl.Selected = false;
			cmtrRdr.AnalogChannels.Add(tempChnl);
			lineFreqAdded = true;
		}

		/// <summary>
		/// Adds one selected analog channel to the chart of its chart index. The chart is made on
		/// first use, with the height its ChartHelper gives plus room for titles, its trigger mark
		/// and, with multiple x axes, its own time labels. The channel's line shows lost samples as
		/// gaps, or filled by the sine fit while interpolation is shown, and its name is added to
		/// the chart title.
		/// </summary>
		private void fillAnalogChart(AnalogChannel chnl, XYChart[] chrt, XYChart chrtBtm, int chartIndStart, string[] chartTitle)
		{
			// Slots are counted from the smallest ChartIndex among selected channels: selected
			// charts 1 and 3 use slots 0 and 2, and slot 1 stays null, to be skipped later.
			int idx = chnl.ChartIndex - chartIndStart;
			if (!chnl.Selected || idx < 0 || idx >= chrt.Length)
				return;
			if (chrt[idx] == null)
			{
				ChartHelper chrtHlpr = m_chartDetails.FirstOrDefault(cd => cd.Chart == chnl.ChartName);
				// A ChartHelper height of 50 gives a 110 px chart with an 80 px plot area starting
				// 10 px down.
				int chrtHeight = (chrtHlpr != null ? chrtHlpr.Height : 50) + 60;
				chrt[idx] = new XYChart(winChrtViewer.Size.Width - 5, chrtHeight, Chart.Transparent);
				chrt[idx].setPlotArea(m_startWidth, 10, chrt[idx].getWidth() - m_startWidth - 13, chrtHeight - 30, 0xffffff, -1, Chart.Transparent, chrt[idx].dashLineColor(0x888888, 514),
					0xcccccc);
				chrt[idx].yAxis().setLabelStyle("Arial", m_yFont);
				if (chckBoxMultipleAxis.Checked)
					chrt[idx].xAxis().setLabelStyle("Arial", m_xFont);
				else
					chrt[idx].xAxis().setColors(Chart.Transparent, Chart.Transparent);
				// Only the top slot gets the trigger mark's first-chart treatment.
				drawTriggerMArk(chrt[idx], chnl.TriggerTime, idx == 0);
				chartTitle[idx] = "";
			}
			string name = chnl.ChanelID;
			// Names are cut to the label width the same way as the status rows.
			int count = Convert.ToInt32(m_startWidth / ((m_signalFont + 1) - Convert.ToInt32(m_startWidth / 120)));
			// With m_startWidth 120 and m_signalFont 8, count is 120 / (9 − 1) = 15, so a
			// 20-character name becomes its first 14 characters plus "..".
			name = (name.Length > count) ? name.Substring(0, count - 1) + ".." : name;
			// Channels that share a chart stack their names as separate lines in one axis title.
			chartTitle[idx] += (chartTitle[idx].Length == 0 ? "" : "\n") + name;

			double[] yVals = chnl.GetCalcYVal.ToArray();
			if (chkInterpolation.Checked && chnl.lossIndex != null && chnl.lossIndex.Count > 0)
			{
				// The sine is fitted over one cycle of samples.
				int cycle = chnl.LineFrequency > 0 ? Convert.ToInt32(chnl.sampleRate / chnl.LineFrequency) : 0;
				// The cycle is sampleRate / LineFrequency, at least 4: 1000/50 gives 20, and a
				// zero frequency gives 4. A null result keeps the raw values.
				yVals = intrPolHelper.dataInterpolation(yVals, chnl.xValues.ToArray(), Math.Max(cycle, 4)) ?? yVals;
			}
			drawAnalogLine(chnl.ChanelID + " (" + chnl.FileName + ")", yVals, chnl.xValues.ToArray(), chrt[idx], chnl.LineColor, chnl);
		}

		/// <summary>
		/// Returns the pixel height the charts need, or 0 with nothing to draw: no selected analog
		/// channel and no status channel.
		/// </summary>
		private int drawChart(double viewPortStart, double viewPortEnd)
		{
			winChrtViewer.Visible = true;
			if (m_analogChnls.Where(cnl => cnl.Selected).Count() == 0 && m_statChnls.Count == 0)
			{
				winChrtViewer.Visible = false;
				return 0;
			}
			int height = 0;
			this.Focus();
			this.UseWaitCursor = true;
			try
			{
				// There are never more charts than arranged analog keys, so this array size bounds
				// the slots.
				string[] chartTitle = new string[m_analgChrtArrange.Count];
				XYChart[] chrt = new XYChart[m_analgChrtArrange.Count];
				XYChart chrtBtm = null;
				// The viewer height is the sum of helper heights, plus 40 per status channel and
				// 60 per helper: two helpers of 50 and 3 status rows give 100 + 120 + 120 = 340.
				winChrtViewer.Size = new System.Drawing.Size(pnlChrtDirctHolder.Width, m_chartDetails.Select(i => i.Height).Sum() + 40 * m_statChnls.Count + 60 * m_chartDetails.Count);
				m_multiChrt = new MultiChart(winChrtViewer.Size.Width, winChrtViewer.Size.Height + 200);
				m_multiChrt.setBackground(Chart.CColor(System.Drawing.Color.AliceBlue));

				int y = 2;
				int chartIndStart = 0;
				if (m_analogChnls.Count > 0)
				{
					if (m_analogChnls.Where(c => c.Selected).Count() > 0)
						chartIndStart = m_analogChnls.Where(c => c.Selected).Select(c => c.ChartIndex).Min();
				}
				foreach (AnalogChannel chnl in m_analogChnls)
				{
					fillAnalogChart(chnl, chrt, chrtBtm, chartIndStart, chartTitle);
				}

				// Analog charts are placed top-down from y = 2, each one directly below the last.
				for (int i = 0; i < chrt.Length; i++)
				{
					if (chrt[i] != null)
					{
						chrt[i].yAxis().setTitle(chartTitle[i], "Arial Bold", m_signalFont).setFontAngle(0);
						chrt[i].yAxis().setTitlePos(Chart.Right, -m_startWidth);
						chrt[i].yAxis().setAutoScale();
						m_multiChrt.addChart(2, y, chrt[i]);
						y += chrt[i].getHeight();
						height += chrt[i].getHeight();
					}
				}


				if (m_statChnls.Count > 0)
				{
					// Status rows continue below the last analog chart.
					drawStatusChart(y, firstTime, viewPortEnd, viewPortStart);
				}

				// Every chart gets the same x scale, so samples line up vertically.
				syncChartXaxis(m_multiChrt, viewPortStart, viewPortEnd);

				// With no charts, a tiny empty chart replaces the old one.
				if (m_multiChrt.getChartCount() == 0)
				{
					winChrtViewer.Chart = new MultiChart(10, 10);
					return height + 26 * m_statChnls.Count + 100;
				}

				// The last chart added sits at the bottom: the last status row if there is one,
				// otherwise the last analog chart. Only it shows time labels and the "Time (ms)"
				// title, with 30 px added for them.
				chrtBtm = m_multiChrt.getChart(m_multiChrt.getChartCount() - 1) as XYChart;
				chrtBtm.xAxis().setColors(0, Chart.Transparent);
				chrtBtm.xAxis().setLabelStyle("Arial", m_xFont);
				chrtBtm.xAxis().setTitle("Time (ms)", "Arial", 9);

				chrtBtm.setSize(chrtBtm.getWidth(), chrtBtm.getHeight() + 30);
				winChrtViewer.Chart = m_multiChrt;
				// Ties the viewer's scrolling and zooming to the bottom chart's x axis.
				winChrtViewer.syncLinearAxisWithViewPort("x", chrtBtm.xAxis());
				if (m_markers != null)
				{
					foreach (Marker mrkr in m_markers)
					{
						// Markers reach down past the analog charts and 26 px for each status row.
						mrkr.yBtmCoor = height + 26 * m_statChnls.Count;
					}
				}
			}
			catch (Exception ex)
			{
				// On an error, the height gathered so far is still returned after the finally
				// block.
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
			finally
			{
				this.UseWaitCursor = false;
				winChrtViewer.Focus();
			}

			// Stored without the 100 px margin that is added to the return value.
			m_winChrtSize = height + 26 * m_statChnls.Count;
			return height + 26 * m_statChnls.Count + 100;
		}

		/// <summary>
		/// To draw a dark khaki colored shape on any X axis position where there may have been loss of data
		/// </summary>
		/// <param name="g"></param>
		private void drawLossIndex(System.Drawing.Graphics g)
		{
			// Each mark's left edge is m_startWidth plus the lost sample's x value, used directly
			// as a pixel offset. A new pen is made and disposed for every mark.
			foreach (AnalogChannel chnl in m_analogChnls)
			{
				if (chnl.lossIndex != null && chnl.lossIndex.Count > 0)
				{
					foreach (int idx in chnl.lossIndex)
					{
						using (Pen myPen = new System.Drawing.Pen(System.Drawing.Color.DarkKhaki))
						{
							myPen.Width = 3;
							g.DrawRectangle(myPen, Convert.ToInt32(m_startWidth + chnl.xValues[idx]), 5, 3, 2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws each status channel that has data as its own chart row on a fixed 0–1 scale. The
		/// first row starts 13 px lower and is 30 px tall, later rows are 26 px; the local
		/// firstTime turns false after the first row.
		/// </summary>
		private void drawStatusChart(int drawLoc, bool firstTime, double viewPortEnd, double viewPortStart)
		{
			XYChart chrt = null;

			if (firstTime)
			{
				drawLoc += 13;
			}
			foreach (StatusChannel chnl in m_statChnls)
			{
				if (chnl.yValues == null || chnl.yValues.Count == 0)
					continue;

				if (firstTime)
				{
					chrt = new XYChart(winChrtViewer.Size.Width - 5, 30, Chart.Transparent);
					chrt.setPlotArea(m_startWidth, 12, chrt.getWidth() - m_startWidth - 13, (chrt.getHeight() - 4) - 12, 0xffffff, -1, Chart.Transparent, chrt.dashLineColor(0x888888, 514),
				   0xcccccc);
				}
				else
				{
					chrt = new XYChart(winChrtViewer.Size.Width - 5, 26, Chart.Transparent);
					chrt.setPlotArea(m_startWidth, 8, chrt.getWidth() - m_startWidth - 13, (chrt.getHeight() - 3) - 10, 0xffffff, -1, Chart.Transparent, chrt.dashLineColor(0x888888, 514),
				   0xcccccc);
				}

				chrt.xAxis().setColors(Chart.Transparent, Chart.Transparent);
				chrt.yAxis().setColors(0, Chart.Transparent);
				chrt.yAxis().setLinearScale(0, 1);
				chrt.yAxis().setLabelStyle("Arial", m_yFont);
				string name = chnl.chanelID;
				int count = Convert.ToInt32(m_startWidth / ((m_signalFont + 1) - Convert.ToInt32(m_startWidth / 120)));
				name = (name.Length > count) ? name.Substring(0, count - 1) + ".." : name;
				// The 0.1 offset lets a low state still show as a thin band above the zero
				// baseline.
				drawDigitalLine(chnl.chanelID + " (" + chnl.FileName + ")", chnl.yValues.Select(i => i + 0.1).ToArray(), chnl.xValues.ToArray(), chrt, chnl.LineColor);
				chrt.yAxis().setTitle(name, "Arial Bold", m_signalFont, Chart.CColor(chnl.LineColor)).setFontAngle(0);
				chrt.yAxis().setTitlePos(Chart.BottomRight, -m_startWidth);
				drawTriggerMArk(chrt, chnl.TriggerTime, firstTime);

				m_multiChrt.addChart(2, drawLoc, chrt);

				if (firstTime)
				{
					drawLoc += 30;
				}
				else
				{
					drawLoc += 26;
				}
				firstTime = false;
			}
		}
		#endregion

		#region Zoom Charts
		/// <summary>
		/// Sets the same linear x range on every chart in the MultiChart; each chart is cast to
		/// XYChart.
		/// </summary>
		private void syncChartXaxis(MultiChart multiChrt, double min, double max)
		{
			for (int itr = 0; itr < multiChrt.getChartCount(); itr++)
			{
				XYChart chrtBtm = multiChrt.getChart(itr) as XYChart;
				chrtBtm.xAxis().setLinearScale(min, max);
			}
		}
		#endregion
	}
}
