/*
 * Draws the chart's overlays: the red retention-time line, the shaded retention window and the
 * legend rows, and builds the multi-line peak label text. The drawing methods read the current
 * batch, sample and compound IDs and the current data set from m_chromSpec. They query its peak
 * and target compound tables with filter strings, map times to pixels with DataToPoint and
 * PanePointToControlPoint, and paint on the Graphics the caller passes in. The label builders walk
 * the checked items of the peak labels form's check lists in list order and append one line per
 * recognised checked item. Legend methods stack one row per data file from the top of the plot
 * area. An OverflowException from each drawing call is caught, asserted in debug builds and
 * otherwise skipped.
 */
using System;
using System.Diagnostics;

using System.Text;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;
using Agilent.MassMelvavelmetry.DataAnalysis;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// IcpChromSpecControl is the ChromSpec Chart Control.
	/// </summary>
	partial class IcpChromSpecControl : Agilent.MassMelvavelmetry.GUI.Plot.PlotControl 
    {
        #region Private Method

        /// <summary>
        /// Returns a color from a fixed palette for a plot index. The palette is rebuilt on every
        /// call. An index at or past the palette length wraps by modulo, so an index equal to the
        /// length maps back to the first entry (Blue) and the next one to Green.
        /// </summary>
        internal System.Drawing.Color SelectColorForPlot(int index)
        {
            Color[] plotColors = new Color[] { Color.Blue
                                                , Color.Green 
                                                , Color.Violet
                                                , Color.Magenta
                                                , Color.BlueViolet
                                                , Color.Brown
                                                , Color.BurlyWood
                                                , Color.CadetBlue
                                                , Color.Chartreuse
                                                , Color.Chocolate
                                                , Color.Coral
                                                , Color.CornflowerBlue
                                                , Color.Crimson
                                                , Color.Cyan
                                                , Color.DarkBlue
                                                , Color.DarkCyan
                                                , Color.DarkGoldenrod 
                                                , Color.DarkGray
                                                , Color.DarkGreen 
                                                , Color.DarkKhaki
                                                , Color.DarkMagenta
                                                , Color.DarkOliveGreen
                                                , Color.DarkOrange
                                                , Color.DarkOrchid 
                                                , Color.DarkRed 
                                                , Color.DarkSalmon 
                                                , Color.DarkSeaGreen
                                                , Color.DarkSlateBlue
                                                , Color.DarkSlateGray
                                                , Color.DarkTurquoise 
                                                , Color.DarkViolet 
                                                , Color.DeepPink 
                                                , Color.DeepSkyBlue
                                                , Color.DimGray 
                                                , Color.DodgerBlue 
                                                , Color.Firebrick 
                                                , Color.ForestGreen 
                                                , Color.Fuchsia 
                                                , Color.Gold 
                                                , Color.Gray 
                                                , Color.GreenYellow 
                                                , Color.HotPink
                                                , Color.IndianRed 
                                                , Color.Indigo 
                                                , Color.Khaki 
                                                , Color.LawnGreen 
                                                , Color.LightBlue 
                                                , Color.LightCoral
                                                , Color.LightGray 
                                                , Color.LightGreen 
                                                , Color.LightPink 
                                                , Color.LightSalmon
                                                , Color.LightSeaGreen
                                                , Color.LightSkyBlue
                                                , Color.LightSlateGray
                                                , Color.LightSteelBlue
                                                , Color.Lime
                                                , Color.LimeGreen 
                                                , Color.Maroon 
                                                , Color.MediumAquamarine 
                                                , Color.MediumBlue 
                                                , Color.MediumOrchid 
                                                , Color.MediumPurple 
                                                , Color.MediumSeaGreen 
                                                , Color.MediumSlateBlue 
                                                , Color.MediumSpringGreen 
                                                , Color.MediumTurquoise 
                                                , Color.MediumVioletRed 
                                                , Color.MidnightBlue
                                                , Color.NavajoWhite 
                                                , Color.Navy 
                                                , Color.Olive 
                                                , Color.OliveDrab 
                                                , Color.Orange 
                                                , Color.OrangeRed 
                                                , Color.Orchid 
                                                , Color.PaleGoldenrod 
                                                , Color.PaleGreen 
                                                , Color.PaleTurquoise 
                                                , Color.PaleVioletRed
                                                , Color.PapayaWhip
                                                , Color.PeachPuff 
                                                , Color.Peru 
                                                , Color.Pink 
                                                , Color.Plum 
                                                , Color.PowderBlue 
                                                , Color.Purple 
                                                , Color.RosyBrown 
                                                , Color.RoyalBlue 
                                                , Color.SaddleBrown 
                                                , Color.Salmon
                                                , Color.SandyBrown 
                                                , Color.SeaGreen 
                                                , Color.Sienna 
                                                , Color.Silver 
                                                , Color.SkyBlue 
                                                , Color.SlateBlue 
                                                , Color.SlateGray 
                                                , Color.SpringGreen 
                                                , Color.SteelBlue 
                                                , Color.Tan 
                                                , Color.Teal 
                                                , Color.Thistle 
                                                , Color.Tomato 
                                                , Color.Transparent 
                                                , Color.Turquoise
                                                , Color.Wheat
                                                , Color.Yellow 
                                                , Color.YellowGreen };
            int count = plotColors.Length;
            // Only indices at or above the length are reduced; smaller ones already point into the
            // array and would come out of the modulo unchanged anyway.
            if (index >= count)
            {
                index = index % count;
            }
            return plotColors[index];
        }
		/// <summary>
		/// Wraps m_printMode. When it is true, DrawCurrentPeakPosition returns without shading the
		/// retention window.
		/// </summary>
		internal bool PrintMode
		{
			get
			{
				return this.m_printMode;
			}
			set
			{
				this.m_printMode = value;
			}
		}
		/// <summary>
		/// called when draw pane has repaint.
		/// draw eic line
		/// </summary>
		/// <param name="g"></param>
		private void DrawLineOnRTOfCurrentCompound(System.Drawing.Graphics g, Pane pane)
		{
			// Set up the graphics region for this pane
		    Rectangle rcPaneInnerPlotArea = pane.PlotArea.InnerBounds;
            // InnerBounds is in pane coordinates. Only its location is moved into control
            // coordinates, so the clip region lines up with the control-space end points the line
            // is drawn with.
            rcPaneInnerPlotArea.Location = pane.PanePointToControlPoint(rcPaneInnerPlotArea.Location);
            Region regionPane = new Region(rcPaneInnerPlotArea);
            Region oldRegion = g.Clip;
			if (oldRegion != null) 
			{
			    // Intersecting with the caller's clip keeps the line inside both the inner plot
			    // area and any area the caller had already limited drawing to.
			    regionPane.Intersect(oldRegion);
			}

			// Add it to the graphics
			double rt = Double.NaN;
			// The IDs are copied into locals for the peak filter string; the compound row lookup
			// below reads the same m_chromSpec fields directly.
			short batchID = m_chromSpec.m_currentBatchID;
			short sampleID = m_chromSpec.m_currentSampleID;
			short compoundID = m_chromSpec.m_currentCompundID;
			short peakID = -1;
			// In Timechart mode the peak ID starts at 0, so a compound with no primary hit still
			// gets a line for peak 0. In any other mode it stays -1 and the method returns unless a
			// primary hit is set.
			if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
			{
			    peakID = 0;
			}
			// When the compound row has a primary hit peak ID, that ID replaces the default chosen
			// above, whatever the analysis mode.
			QuantitationDataSet.TargetCompoundRow targetCmpRow = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, m_chromSpec.m_currentCompundID);
			if (!targetCmpRow.IsPrimaryHitPeakIDNull())
			{
				peakID = targetCmpRow.PrimaryHitPeakID;
			}
			// A negative peak ID means there is no peak to mark, so nothing is drawn.
			if (peakID < 0) return;
			QuantitationDataSet currentDataSet = m_chromSpec.m_currentDataSet;
			// Builds "column=value" terms joined by AND over batch, sample, compound and peak ID.
			// For example, IDs 1, 2, 3 and peak 0 give "<batch column>=1 AND <sample column>=2 AND
			// <compound column>=3 AND <peak column>=0", with the column names taken from Schema.
			string filterPeakAttri = "{0}=";
		    filterPeakAttri += "{1}" + " AND " + "{2}=";
		    filterPeakAttri += "{3}" + " AND " + "{4}=";
		    filterPeakAttri += "{5}" + " AND " + "{6}=";
		    filterPeakAttri += "{7}";
            string strFilter = string.Format(filterPeakAttri, Schema.Batch.BatchID, batchID, Schema.Batch.SampleID, sampleID, Schema.TargetCompound.CompoundID, compoundID, Schema.Peak.PeakPeakID, peakID);
			// Sorting ascending by retention time makes rows[0] the earliest matching peak, and
			// its time is the one that gets marked.
			string sortExpression = string.Format("{0} ASC", Schema.Peak.RetentionTime);
			QuantitationDataSet.PeakRow[] rows;
			try
			{
				// If Select raises IndexOutOfRangeException, the method ends with nothing drawn.
				rows = (QuantitationDataSet.PeakRow[])currentDataSet.Peak.Select(strFilter, sortExpression);
			}
			catch (IndexOutOfRangeException)
			{
				return;
			}
			// No matching peak, or a null retention time on the earliest match, means no line is
			// drawn.
			if (rows.Length == 0) return;
			{
				if (!rows[0].IsRetentionTimeNull())
				{
					rt = rows[0].RetentionTime;
				}
				else
				{
					return;
				}
			}

			g.Clip = regionPane;
			int Top = rcPaneInnerPlotArea.Top;
            int Bottom = rcPaneInnerPlotArea.Bottom;
			// Only the X of the converted point is used. The Y passed in has no effect, because
			// the line always runs the full inner height from Top to Bottom.
			Point left = pane.PanePointToControlPoint(pane.DataToPoint(rt, 0.0));

            try
            {
                // A new red pen is created for each call. An overflow from extreme coordinates is
                // only asserted, so execution still reaches the clip restore below.
                g.DrawLine(new Pen(Color.Red),
                            new System.Drawing.Point(left.X, Top),
                            new System.Drawing.Point(left.X, Bottom));
            }
            catch (System.OverflowException )
            {
                Debug.Assert(false);
            }
			// The caller's clip is put back before returning. The clip is narrowed only after the
			// early returns above, so they leave the caller's clip as it was.
			g.Clip = oldRegion;
			// regionPane is created by this method and is disposed once it is no longer the clip.
			regionPane.Dispose();
		}

		/// <summary>
		/// Create peak label text
		/// </summary>
		/// <param name="peakRow"></param>
		/// <param name="dataUnit"></param>
		/// <returns></returns>
		private string CreatePeakLabelForFullRangeEIC(QuantitationDataSet.PeakRow peakRow, DataUnit dataUnit)
		{
			string retVal = string.Empty;
			// The stored retention time is multiplied by this factor: 60 for Second and 1 for
			// Minute or any other unit. For example, a stored 2.5 prints as 150 when the unit is
			// Second.
			double unit = 1;
			if (dataUnit == DataUnit.Minute)
			{
				unit = 1;

			}
			else if (dataUnit == DataUnit.Second)
			{
				unit = 60;
			}
			StringBuilder newLable = new StringBuilder();
			// Walks the EIC label list in displayed order. Each checked item of a handled type
			// adds one line, so the label's line order follows the list; unchecked items add
			// nothing.
			for (int i=0;i<m_chromSpec.m_peakLabelsForm.m_clEICLabels.Items.Count;i++)
			{
				if (m_chromSpec.m_peakLabelsForm.m_clEICLabels.GetItemChecked(i))
				{
					PeakLabelItem item = (PeakLabelItem)m_chromSpec.m_peakLabelsForm.m_clEICLabels.Items[i];
					if (item.PeakLabelType == PeakLabelType.AnalyteName)
					{
						// A null compound name gives an empty line, or a line that ends right
						// after "=" when item names are shown.
						string cmpName = peakRow.TargetCompoundRowParent.IsCompoundNameNull() ? string.Empty : peakRow.TargetCompoundRowParent.CompoundName;
						// With the label-name check box on, each line is the item's ToString text,
						// "=" and the value. With it off, only the value is written.
						if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
						{
							newLable.AppendLine(item.ToString() + "=" + cmpName);
						}
						else
						{
							newLable.AppendLine(cmpName);
						}
					}
					else
					{
						if (item.PeakLabelType == PeakLabelType.RetantionTime)
						{
							// The scaled time is formatted with UIConfiguration.SignificantNumber;
							// a null retention time prints as empty.
							string rt = peakRow.IsRetentionTimeNull() ? string.Empty : (peakRow.RetentionTime*unit).ToString(UIConfiguration.SignificantNumber);
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + rt);
							}
							else
							{
								newLable.AppendLine(rt);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Responce)
						{
							// Response and height both use the area/height format from
							// NumberFormats; a null value prints as empty.
							string responce = peakRow.IsTargetResponseNull() ? string.Empty : peakRow.TargetResponse.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + responce);
							}
							else
							{
								newLable.AppendLine(responce);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Height)
						{
							string height = peakRow.IsHeightNull() ? string.Empty : peakRow.Height.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + height);
							}
							else
							{
								newLable.AppendLine(height);
							}
						}
					}
				}
			}
			// With nothing checked the result is an empty string. Otherwise every line, the last
			// included, ends with the newline that AppendLine adds.
			retVal = newLable.ToString();	
			return retVal;
		}
		/// <summary>
		/// Create peak label text
		/// </summary>
		/// <param name="peakRow"></param>
		/// <param name="scanNumber"></param>
		/// <param name="dataUnit"></param>
		/// <returns></returns>
		private string CreatePeakLabelForTargetCompound(QuantitationDataSet.PeakRow peakRow, int scanNumber, DataUnit dataUnit)
		{
			string retVal = string.Empty;
			// Uses the same unit factor as the EIC label: times 60 for Second and times 1
			// otherwise.
			double unit = 1;
			if (dataUnit == DataUnit.Minute)
			{
				unit = 1;

			}
			else if (dataUnit == DataUnit.Second)
			{
				unit = 60;
			}
			StringBuilder newLable = new StringBuilder();
			// Reads the peak label list (m_clPeakLabels) rather than the EIC list. A scan number
			// entry takes the place of the analyte name entry.
			for (int i=0;i<m_chromSpec.m_peakLabelsForm.m_clPeakLabels.Items.Count;i++)
			{
				if (m_chromSpec.m_peakLabelsForm.m_clPeakLabels.GetItemChecked(i))
				{
					PeakLabelItem item = (PeakLabelItem)m_chromSpec.m_peakLabelsForm.m_clPeakLabels.Items[i];
					if (item.PeakLabelType == PeakLabelType.ScanNumber)
					{
						// The scan number comes from the caller, not from peakRow, and is printed
						// with default integer formatting.
						string scan = scanNumber.ToString();
						if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
						{
							double mass = peakRow.TargetCompoundRowParent.MZ;
							newLable.AppendLine(item.ToString() + "=" + scan);
						}
						else
						{
							newLable.AppendLine(scan);
						}
					}
					else
					{
						if (item.PeakLabelType == PeakLabelType.RetantionTime)
						{
							string rt = peakRow.IsRetentionTimeNull() ? string.Empty : (peakRow.RetentionTime * unit).ToString(UIConfiguration.SignificantNumber);
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + rt);
							}
							else
							{
								newLable.AppendLine(rt);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Responce)
						{
							// The response line shows the target peak's TargetResponse.
							string responce = peakRow.IsTargetResponseNull() ? string.Empty : peakRow.TargetResponse.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + responce);
							}
							else
							{
								newLable.AppendLine(responce);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Height)
						{
							string height = peakRow.IsHeightNull() ? string.Empty : peakRow.Height.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + height);
							}
							else
							{
								newLable.AppendLine(height);
							}
						}
					}
				}
			}
			retVal = newLable.ToString();	
			return retVal;
		}
		/// <summary>
		/// Create peak label text
		/// </summary>
		/// <param name="peakRow"></param>
		/// <param name="scanNumber"></param>
		/// <param name="dataUnit"></param>
		/// <returns></returns>
		private string CreatePeakLabelForQualifierCompound(QuantitationDataSet.PeakQualifierRow peakRow, int scanNumber, DataUnit dataUnit)
		{
			// Uses the same label list, unit factor and line layout as
			// CreatePeakLabelForTargetCompound, but reads a qualifier peak row.
			string retVal = string.Empty;
			double unit = 1;
			if (dataUnit == DataUnit.Minute)
			{
				unit = 1;

			}
			else if (dataUnit == DataUnit.Second)
			{
				unit = 60;
			}
			StringBuilder newLable = new StringBuilder();
			for (int i=0;i<m_chromSpec.m_peakLabelsForm.m_clPeakLabels.Items.Count;i++)
			{
				if (m_chromSpec.m_peakLabelsForm.m_clPeakLabels.GetItemChecked(i))
				{
					PeakLabelItem item = (PeakLabelItem)m_chromSpec.m_peakLabelsForm.m_clPeakLabels.Items[i];
					if (item.PeakLabelType == PeakLabelType.ScanNumber)
					{
						string scan = scanNumber.ToString();
						if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
						{
							double mass = peakRow.TargetQualifierRowParent.MZ;
							newLable.AppendLine(item.ToString() + "=" + scan);
						}
						else
						{
							newLable.AppendLine(scan);
						}
					}
					else
					{
						if (item.PeakLabelType == PeakLabelType.RetantionTime)
						{
							string rt = peakRow.IsRetentionTimeNull() ? string.Empty : (peakRow.RetentionTime * unit).ToString(UIConfiguration.SignificantNumber);
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + rt);
							}
							else
							{
								newLable.AppendLine(rt);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Responce)
						{
							// QualifierResponse takes the place of TargetResponse here; a null
							// value prints as empty.
							string responce = peakRow.IsQualifierResponseNull() ? string.Empty : peakRow.QualifierResponse.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + responce);
							}
							else
							{
								newLable.AppendLine(responce);
							}
						}
						else if (item.PeakLabelType == PeakLabelType.Height)
						{
							string height = peakRow.IsHeightNull() ? string.Empty : peakRow.Height.ToString(NumberFormats.GetAreaHeightFormat());
							if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
							{
								newLable.AppendLine(item.ToString() + "=" + height);
							}
							else
							{
								newLable.AppendLine(height);
							}
						}
					}
				}
			}
			retVal = newLable.ToString();	
			return retVal;
		}

        /// <summary>
        /// Builds label text from a bare retention time, area and height, using the EIC label list.
        /// The analyte name line always reads "Unknown", and the response line shows the area.
        /// </summary>
        private string CreateLabelForManuallyIntegratedPeak(double rt, double area, double height)
        {
            string retVal = string.Empty;

            StringBuilder newLable = new StringBuilder();
            for (int i=0; i<m_chromSpec.m_peakLabelsForm.m_clEICLabels.Items.Count; i++)
            {
                if (m_chromSpec.m_peakLabelsForm.m_clEICLabels.GetItemChecked(i))
                {
                    PeakLabelItem item = (PeakLabelItem)m_chromSpec.m_peakLabelsForm.m_clEICLabels.Items[i];
                    if (item.PeakLabelType == PeakLabelType.AnalyteName)
                    {
                        string cmpName = "Unknown";
                        if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
                        {
                            newLable.AppendLine(item.ToString() + "=" + cmpName);
                        }
                        else
                        {
                            newLable.AppendLine(cmpName);
                        }
                    }
                    else
                    {
                        if (item.PeakLabelType == PeakLabelType.RetantionTime)
                        {
                            // rt is formatted exactly as passed. No minute/second factor is
                            // applied here, unlike in the row-based label builders.
                            string rtStr = rt.ToString(UIConfiguration.SignificantNumber);
                            if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
                            {
                                newLable.AppendLine(item.ToString() + "=" + rtStr);
                            }
                            else
                            {
                                newLable.AppendLine(rtStr);
                            }
                        }
                        else if (item.PeakLabelType == PeakLabelType.Responce)
                        {
                            string responceStr = area.ToString(NumberFormats.GetAreaHeightFormat());
                            if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
                            {
                                // Only the named form of the response line gets a trailing "*".
                                // For example, area 1234 with names on prints the item text, "=",
                                // the formatted area and "*", while with names off the area prints
                                // bare.
                                newLable.AppendLine(item.ToString() + "=" + responceStr + "*");
                            }
                            else
                            {
                                newLable.AppendLine(responceStr);
                            }
                        }
                        else if (item.PeakLabelType == PeakLabelType.Height)
                        {
                            string heightStr = height.ToString(NumberFormats.GetAreaHeightFormat());
                            if (m_chromSpec.m_peakLabelsForm.m_cbLabelNameOnOff.Checked)
                            {
                                newLable.AppendLine(item.ToString() + "=" + heightStr);
                            }
                            else
                            {
                                newLable.AppendLine(heightStr);
                            }
                        }
                    }
                }
            }

            retVal = newLable.ToString();

            return retVal;
        }

		/// <summary>
		/// Draw current peak position retangle on chrom spec.
		/// This rectangle indicate the left and right time limit.
		/// </summary>
		/// <param name="e"></param>
		private void DrawCurrentPeakPosition(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
		{
			//not drawn in the method editor's report task
			if (m_chromSpec.m_methodEditorMode && m_chromSpec.m_currentMethodEditTaskMode == MethodEditTaskMode.Report)
			{
				return;
			}
			// Print output never gets the shaded retention window.
			if (PrintMode)
			{
				return;
			}
		
			Pane pane = e.Pane;
			System.Drawing.Graphics g = e.Graphics;
			short batchID = m_chromSpec.m_currentBatchID;
			short sampleID = m_chromSpec.m_currentSampleID;
			short compoundID = m_chromSpec.m_currentCompundID;
			double rt = 0.0;
			string filterCmp = "{0}={1}" + " AND " + "{2}={3}" + " AND " + "{4}={5}";
			// Filters the target compound table on batch, sample and compound ID, using the same
			// "column=value AND" form as the peak filter.
			string strFilterCmp = string.Format(filterCmp, Schema.TargetCompound.BatchID, batchID, Schema.TargetCompound.SampleID, sampleID, Schema.TargetCompound.CompoundID, compoundID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])this.m_chromSpec.m_currentDataSet.TargetCompound.Select(strFilterCmp);
			// The window is drawn only when exactly one row matches; zero rows or several rows
			// draw nothing.
			if (targetCompoundRows.Length == 1)
			{
				string unit;
				// Without a delta unit the window cannot be computed, so nothing is drawn.
				if (!targetCompoundRows[0].IsRetentionTimeDeltaUnitsNull())
				{
					unit = targetCompoundRows[0].RetentionTimeDeltaUnits;
				}
				else
				{
					return;
				}
				double timeLeft = Double.NaN;
				double timeRight = Double.NaN;
                double  dataUnit = Double.NaN;
				// Times are scaled by 1 in Chromatogram mode (minutes) and by 60 in Timechart mode
				// (seconds). Any other mode leaves the factor as NaN, which makes the window NaN and
				// stops the draw.
				if (m_chromSpec.m_analysisMode == AnalysisMode.Chromatogram)
				{
					dataUnit = 1;
				}
				else if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
				{
					dataUnit = 60;
				}
				// In method editor mode the window is centred on the method retention time,
				// otherwise on the measured one. If the chosen value is null, rt stays 0.0: a
				// Percent window then collapses to 0..0, and a Minutes window is centred on 0.
				if (m_chromSpec.m_methodEditorMode)
				{
					if (!targetCompoundRows[0].IsMethodRetentionTimeNull())
					{
						rt = targetCompoundRows[0].MethodRetentionTime;
					}
				}
				else
				{
					if (!targetCompoundRows[0].IsRetentionTimeNull())
					{
						rt = targetCompoundRows[0].RetentionTime;
					}
				}
				// Both deltas must be present. If either is null, or the unit is neither "Percent"
				// nor "Minutes", timeLeft and timeRight stay NaN and the check below returns.
				if (!targetCompoundRows[0].IsLeftRetentionTimeDeltaNull() && !targetCompoundRows[0].IsRightRetentionTimeDeltaNull())
				{

                    // Percent deltas are a share of rt. For example, rt 10, left 5% and right 10%
                    // give a window of 9.5 to 11 (times 1 in Chromatogram mode). Minute deltas are added as
                    // they are: rt 10 with deltas of 0.5 gives 9.5 to 10.5.
                    if (unit == "Percent")
                    {
                        timeLeft = rt * dataUnit - rt * dataUnit * targetCompoundRows[0].LeftRetentionTimeDelta / 100;
                        timeRight = rt * dataUnit + rt * dataUnit * targetCompoundRows[0].RightRetentionTimeDelta / 100;
                    }
                    else if (unit == "Minutes")
                    {
                        // In Timechart mode the deltas are scaled along with rt. For example, rt
                        // 10 with deltas of 0.5 gives a window of 570 to 630.
                        timeLeft = rt * dataUnit - targetCompoundRows[0].LeftRetentionTimeDelta * dataUnit;
                        timeRight = rt * dataUnit + targetCompoundRows[0].RightRetentionTimeDelta * dataUnit;
                    }
				}
                if (Double.IsNaN(timeLeft) || Double.IsNaN(timeRight))
                {
                    return;
                }

				double maxAxisValue = pane.AxisY.MaxValue;
				double minAxisValue = pane.AxisY.MinValue;
				double axisLeft = pane.AxisX.MinValue;
				double axisRight = pane.AxisX.MaxValue;
				// Clamps the window to the visible X range. For example, a window of 9.5 to 11 on
				// an axis from 10 to 20 is shaded from 10 to 11.
				double retangeLeft = (axisLeft > timeLeft) ? axisLeft : timeLeft;
                double retangeRight = (axisRight < timeRight) ? axisRight : timeRight;
				// The top-left corner uses the Y axis maximum and the bottom-right uses the Y
				// minimum, so the shading covers the full visible height between the two clamped
				// times.
				Point locationInPane = pane.DataToPoint(retangeLeft, maxAxisValue);
				Point locationInPaneRight = pane.DataToPoint(retangeRight, minAxisValue);
				Point location = pane.PanePointToControlPoint(locationInPane);
				Point locationRight = pane.PanePointToControlPoint(locationInPaneRight);
				Size s = new Size(locationRight.X - location.X, locationRight.Y - location.Y);
				// Alpha 32 out of 255 keeps the blue fill faint, so the trace stays visible
				// underneath it.
				SolidBrush rectangleBrush = new SolidBrush(Color.FromArgb(32, Color.Blue));
				Rectangle rt1 = new Rectangle(location, s);
                try
                {
                    // The brush is created for each call. An overflow from extreme pixel values is
                    // only asserted, and nothing is shaded.
                    g.FillRectangle(rectangleBrush, rt1);
                }
                catch (System.OverflowException)
                {
                    Debug.Assert(false);
                }
			}
		}
		/// <summary>
		/// DrawLegendsForFullTimeEICPane
		/// </summary>
		/// <param name="e"></param>
		private void DrawLegendsForFullTimeEICPane(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
        {
			Pane pane = e.Pane;
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Font f = pane.Title.Font;
			int height = f.Height;
			// Row height comes from the pane title font, and rows start at the top of the plot
			// area's outer Bounds rather than its inner bounds.
			Rectangle rcPane = pane.PlotArea.Bounds;
			int topPostion = rcPane.Top;
			string moz;
			bool isUsedMass;
            
			// One row per data file, in list order. Row i sits (height + 3) * i pixels below the
			// top, so with a font height of 13 the rows start 0, 16 and 32 pixels down.
			for (int i=0; i<m_chromSpec.m_dataFileList.Count; i++)
			{
				isUsedMass = false;
				//cal display position
                int top = topPostion + (height + 3) * i;
				// A row whose top would fall within one font height of the plot bottom is skipped.
				// Because top grows with i, every later row is skipped as well.
				if (top < rcPane.Bottom-height)
				{
					//create label string
					moz = string.Empty;
					// The chart-type radio buttons on m_changeChartForm choose the text: none for
					// the current chromatogram, the file's mass for multi-mass, and the file name
					// for multi-sample. If none of them is checked the text stays empty.
					if (m_chromSpec.m_changeChartForm.m_rbCurrent.Checked)
					{
						moz = ""; //Single Chromatogram
					}
					else if (m_chromSpec.m_changeChartForm.m_rbMultiMass.Checked)
					{
						int mass = m_chromSpec.m_dataFileList[i].Mass;
						// A mass of 0 shows the NoMass resource text and marks the row to be
						// dimmed.
						if (mass != 0)
						{
							moz = mass.ToString();
						}
						else
						{
							moz = ResICPChromSpec.NoMass;
							isUsedMass = true;
						}
					}
					else if (m_chromSpec.m_changeChartForm.m_rbMultiSample.Checked)
					{
						string fileNameExt = Path.GetFileName(m_chromSpec.m_dataFileList[i].DataFullPathName);
						moz = fileNameExt;
						// In multi-sample mode the file name is shown even for a zero mass, but
						// the row is still dimmed.
						if (m_chromSpec.m_dataFileList[i].Mass == 0)
						{
							isUsedMass = true;
						}
					}
					// A row with empty text gets no colour swatch either, so the
					// single-chromatogram mode draws no legend at all.
					if (!string.IsNullOrEmpty(moz))
					{
						StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical);
						int min = height + 7;
						// The text starts height + 7 pixels right of the plot's left edge. This
						// leaves room for the square swatch, which is drawn at left + 5 with sides
						// one font height long.
						System.Drawing.RectangleF textRectangle = new System.Drawing.RectangleF(rcPane.Left + min, top, (rcPane.Width - min), height);
						Brush backBrush;
						Color currentColor;
						// Dimmed rows get dark grey text and the file's plot colour at alpha 64.
						// All other rows get black text and the full plot colour.
						if (isUsedMass)
						{
							backBrush = Brushes.DarkGray;
							currentColor = Color.FromArgb(64, m_chromSpec.m_dataFileList[i].PlotColor);
						}
						else
						{
							backBrush = Brushes.Black;
							currentColor = m_chromSpec.m_dataFileList[i].PlotColor;
						}
                        try
                        {
                            g.DrawString(moz, f, backBrush, textRectangle);
                        }
                        catch (System.OverflowException )
                        {
                            Debug.Assert(false);
                        }
						SolidBrush rectangleBrush = new SolidBrush(currentColor);
                        Rectangle  rt1 = new Rectangle(rcPane.Left + 5, top, height, height);
                        try
                        {
                            g.FillRectangle(rectangleBrush, rt1);
                        }
                        catch (System.OverflowException )
                        {
                            Debug.Assert(false);
                        }
					}
				}
			}
		}
		/// <summary>
		/// DrawLegendsForTICPane
		/// </summary>
		/// <param name="e"></param>
		private void DrawLegendsForTICPane(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
        {
			Pane pane = e.Pane;
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Font f = pane.Title.Font;
			int height = f.Height;
			Rectangle rcPane = pane.PlotArea.Bounds;
			int topPostion = rcPane.Top;
			string moz;
			// Uses the same row spacing and bottom cut-off as the full-time EIC legend.
			for (int i=0; i<m_chromSpec.m_dataFileList.Count; i++)
			{
				//cal display position
                int top = topPostion + (height + 3) * i;
				if (top < rcPane.Bottom-height)
				{
					//create label string
					moz = string.Empty;
					if (m_chromSpec.m_changeChartForm.m_rbCurrent.Checked)
					{
						moz = ""; //Single Chromatogram
					}
					else if (m_chromSpec.m_changeChartForm.m_rbMultiMass.Checked)
					{
                        // Multi-mass mode leaves the text empty, so that mode draws no legend rows
                        // in this pane.
                        moz = string.Empty;
					}
					else if (m_chromSpec.m_changeChartForm.m_rbMultiSample.Checked)
					{
						// Multi-sample rows show only the file name. There is no dimming for a
						// zero mass here: the text is always black and the swatch always uses the
						// full plot colour.
						string fileNameExt = Path.GetFileName(m_chromSpec.m_dataFileList[i].DataFullPathName);
						moz = fileNameExt;
					}
					if (!string.IsNullOrEmpty(moz))
					{
						StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical);
						int min = height + 7;
						System.Drawing.RectangleF textRectangle = new System.Drawing.RectangleF(rcPane.Left + min, top, (rcPane.Width - min), height);
						Brush backBrush = Brushes.Black;
						Color currentColor = m_chromSpec.m_dataFileList[i].PlotColor;
                        try
                        {
                            g.DrawString(moz, f, backBrush, textRectangle);
                        }
                        catch (System.OverflowException)
                        {
                            Debug.Assert(false);
                        }
						SolidBrush rectangleBrush = new SolidBrush(currentColor);
                        Rectangle  rt1 = new Rectangle(rcPane.Left + 5, top, height, height);
                        try
                        {
                            g.FillRectangle(rectangleBrush, rt1);
                        }
                        catch (System.OverflowException)
                        {
                            Debug.Assert(false);
                        }
					}
				}
			}
		}


        #endregion
    }
}
