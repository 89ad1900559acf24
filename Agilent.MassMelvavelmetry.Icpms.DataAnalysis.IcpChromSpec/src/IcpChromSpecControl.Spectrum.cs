/*
 * Builds the spectrum panes of this plot control. DrawSpectrum chooses between a spectrum averaged
 * at one retention time and a tune-step spectrum, then hands off to DrawSpectrumBase.
 * DrawSpectrumBase opens each sample, averages its spectrum (optionally with a subtraction
 * spectrum), converts it to counts or CPS, and splits the points by ion detector mode into
 * coloured series on a new PlotData. It then sets axis ranges through SetPaneProperties, which
 * keeps per-pane zoom state in m_paneDictionary keyed by pane ID, sets the title, and fills
 * m_spectrumLegendList, which DisplayLegendsForSpectrumPane draws later. Element template bars are
 * overlaid last, because DrawElementTemplate reads both the pane's new PlotData and its dictionary
 * entry.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal partial class IcpChromSpecControl : PlotControl
    {
        /// <summary>
        /// Overlays element template bars on a pane whose PlotData already holds spectra. Each
        /// template isotope inside the pane's default X range becomes a rectangle 0.9 u wide
        /// centred on its integer mass, and the base isotope gets a symbol marker at its top. In
        /// addition mode, bars on the same mass are stacked on each other; otherwise every bar
        /// starts at zero.
        /// </summary>
        public void DrawElementTemplate(Pane pane)
        {
            bool addition = m_chromSpec.IsElementTemplateAdditionMode;

            PlotData pd = (PlotData)pane.PlotData;
            if (pd.ISpectrumList.Count == 0)
            {
                return;
            }

            PlotData markerData = (PlotData)pane.MarkerData;
            if (markerData == null)
            {
                markerData = new PlotData(pane);
            }
            // Existing element symbol markers are removed first so repeated redraws do not pile
            // them up.
            markerData.ClearAllEelemtnSymbolMarker();

            PaneProperties dpn;
            Dictionary<String, ElementTemplateData> templateDictionary = m_elementTemplate.ElementDataDictionary;
            ElementTemplateData etd;

            // Running top of the bars already drawn on each integer mass, indexed by the mass
            // itself. It stays zero everywhere unless addition mode stacks bars.
            double[] MaxheightArray = new double[300];
            for (int i = 0; i < 300; i++)
            {
                MaxheightArray[i] = 0;
            }
            if (templateDictionary.Count == 0)
            {
                return;
            }
            bool result = m_paneDictionary.TryGetValue(pd.PaneID, out dpn);
            if (result == false)
            {
                MessageBox.Show(ResICPChromSpec.ElementTempalaceCanNotBeDisplayed);
            }
            // Only integer masses from the stored default minimum up to one past the default
            // maximum are scanned. With defaults 2 and 265.0 that is masses 2 through 266.
            int minX = (int)dpn.m_MinXdefault;
            int maxX = (int)dpn.m_MaxXdefault + 1;


            // Loops over mass, then each element, then each isotope. A bar is drawn only for an
            // isotope whose mass equals i and whose height is positive, so bars on one mass are
            // stacked in dictionary enumeration order.
            for (int i = minX; i <= maxX; i++)
            {
                foreach (KeyValuePair<String, ElementTemplateData> kvp in templateDictionary)
                {
                    etd = kvp.Value;

                    int baseMass = etd.BaseMass;
                    Color color = etd.Color;
                    int[] Mass = etd.Mass;
                    double[] Height = etd.Height;

                    for (int j = 0; j < Mass.Length; j++)
                    {
                        if (i == Mass[j] && Height[j] > 0)
                        {
                            // The four corners run bottom-left, top-left, top-right, bottom-right.
                            // For mass 56, height 0.4 and stack base 0.3, the bar spans X
                            // 55.55–56.45 and Y 0.3–0.7.
                            List<PointD> ptDList = new List<PointD>();
                            PointD ptD = new PointD();

                            ptD.X = Mass[j] - 0.45;
                            ptD.Y = MaxheightArray[i];
                            ptDList.Add(ptD);

                            ptD.X = Mass[j] - 0.45;
                            ptD.Y = Height[j] + MaxheightArray[i];
                            ptDList.Add(ptD);

                            ptD.X = Mass[j] + 0.45;
                            ptD.Y = Height[j] + MaxheightArray[i];
                            ptDList.Add(ptD);

                            ptD.X = Mass[j] + 0.45;
                            ptD.Y = MaxheightArray[i];
                            ptDList.Add(ptD);

                            // The symbol marker is placed only on the element's base mass, at the
                            // top of its bar including any stacking offset.
                            if (Mass[j] == baseMass)
                            {
                                markerData.AddElementSymbolMarker(baseMass, Height[j] + MaxheightArray[i], etd.Symbol);
                            }

                            // Example: in addition mode, two elements on mass 56 with heights 0.3
                            // and then 0.5 give bars 0–0.3 and 0.3–0.8. Without addition mode both
                            // bars start at 0.
                            if (addition)
                            {
                                MaxheightArray[i] = MaxheightArray[i] + Height[j];
                            }

                            // Each bar is added as its own spectrum-mode series in the element's
                            // colour.
                            pd.AddPlotXYDataList(ptDList, PlotModes.Spectrum, color, DashStyle.Solid, 1, true);
                        }
                    }
                }
            }

            // The marker set is attached back to the pane and Invalidate schedules the repaint.
            pane.MarkerData = markerData;
            pane.DrawMarkers = true;
            this.Invalidate();
        }

        /// <summary>
        /// Chooses the spectrum source from ShowSpectrumAtRT. RT mode passes m_rtForSpectrum as
        /// both start and end, so the average is taken at a single time.
        /// </summary>
        public void DrawSpectrum(Pane pane, int paneID,
            List<DataNecessaryToPlot> dataNesessaryToPlotList, int tuneStep,
            double StartMZ, double EndMZ, bool displayTitle, List<string> subtractiveDataList,
            bool spectrumEnvelope, bool showSpectrumInCount)
        {
            if (m_chromSpec.ShowSpectrumAtRT)
            {
                DrawSpectrumBase(pane, paneID, dataNesessaryToPlotList, tuneStep,
                    StartMZ, EndMZ, displayTitle, subtractiveDataList,
                    spectrumEnvelope, showSpectrumInCount, m_rtForSpectrum, m_rtForSpectrum, PaneType.SpectrumAtSpecifiedRT);
            }
            else
            {
                // Start and end RT are not read on this path, because only the
                // SpectrumAtSpecifiedRT pane type uses them.
                DrawSpectrumBase(pane, paneID, dataNesessaryToPlotList, tuneStep,
                StartMZ, EndMZ, displayTitle, subtractiveDataList,
                spectrumEnvelope, showSpectrumInCount, 0, 0, PaneType.SpectrumModePain);

            }


        }

        /// <summary>
        /// Rebuilds the pane's PlotData from a list of samples or tune steps. It loads a spectrum
        /// per entry, routes in-window points into per-detector buckets, and adds them either as
        /// Line series or, in envelope mode, as Spectrum segments with peak data. It then sets the
        /// title, axes and legends and overlays element templates.
        /// </summary>
        public void DrawSpectrumBase(Pane pane, int paneID,
            List<DataNecessaryToPlot> dataNesessaryToPlotList, int tuneStep,
            double StartMZ, double EndMZ, bool displayTitle, List<string> subtractiveDataList,
            bool spectrumEnvelope, bool showSpectrumInCount, double startRT, double endRT, PaneType painType)
        {
            // Stays NaN unless an RT-mode spectrum supplies its acquisition start time; the value
            // is only passed on to the title.
            double time = Double.NaN;

            // Axis setup is done before the early returns, so even a pane with nothing to plot
            // gets the m/z title and Y tick format.
            pane.AxisX.Title.Alignment = StringAlignment.Center;
            pane.AxisX.Title.Text = ResICPChromSpec.MOverZ;

            pane.AxisY.Title.Alignment = StringAlignment.Center;
            pane.AxisY.TickLabelFormat = "SeparateExponentFormat";
            // The Y axis extent is five title-font heights plus 8 pixels; for example, a 13-pixel
            // font gives 73.
            pane.AxisY.Extent = pane.AxisY.Title.Font.Height * 5 + 8;

            // These early returns leave the pane's existing PlotData in place.
            if (!m_dataNavigator.PresentationState.HasBatch)
            {
                return;
            }

            if (dataNesessaryToPlotList.Count < 1)
            {
                return;
            }

            // This only shows a message; drawing continues with the list as given.
            if (tuneStep == 0 && dataNesessaryToPlotList.Count != 1)
            {
                System.Windows.Forms.MessageBox.Show("(IcpChromSpec):This case is not expected.");
            }

            // The new PlotData takes the first entry's path and the requested tune step. TuneStep
            // may be overwritten per entry below.
            PlotData pd = new PlotData(pane);
            pd.FullPathName = dataNesessaryToPlotList[0].DataFullPathName;
            pd.TuneStep = tuneStep;
            pd.SelectedIon = 0;


            // Largest Y across all entries; it sets the Y axis maximum later.
            double maxY = 0;

            SelectedColorToPlot colorPair = new SelectedColorToPlot();

            // Cleared on every draw so the legends reflect only this call's entries.
            m_spectrumLegendList.Clear();

            // Only the entry at index 0 can take the target, ISTD or RT-specific spectrum; later
            // entries use the tune-step average.
            int sample_loop_count = 0;
            foreach (DataNecessaryToPlot dataNecessaryToPlot in dataNesessaryToPlotList)
            {

                ISpectrum outSpectrum = null;
                ISpectrum subtractive = null;

                IPSetUnits newUnits = new PSetUnits();

                if (showSpectrumInCount)
                {
                    newUnits.IonAbundanceUnitType = Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.Counts;
                }
                else
                {
                    newUnits.IonAbundanceUnitType = Agilent.MassMelvavelmetry.DataAnalysis.DataUnit.CountsPerSecond;
                }

                int plotTuneStep = dataNecessaryToPlot.TuneStep;
                Color plotColor = dataNecessaryToPlot.PlotColor;
                // Each path overwrites subtractive. After the loop it holds the average from the
                // last path in the list, or null if that path threw ApplicationException. An empty
                // list leaves it null.
                foreach (String subtractiveDataFullPppath in subtractiveDataList)
                {
                    try
                    {
                        IIcpBaseDataAccess localIIcpBaseDataAccess = IcpDataAccess.OpenSampleData(subtractiveDataFullPppath);
                        subtractive = localIIcpBaseDataAccess.GetAverageSpectrum(plotTuneStep);
                        localIIcpBaseDataAccess.CloseSampleData();
                    }
                    catch (ApplicationException)
                    {
                        subtractive = null;
                    }
                }

                try
                {
                    IIcpBaseDataAccess iiicpaccess = IcpDataAccess.OpenSampleData(dataNecessaryToPlot.DataFullPathName);

                    // Without subtraction, the source depends on the pane type, but only for the
                    // first entry.
                    if (subtractive == null)
                    {
                        if (sample_loop_count == 0 && painType == PaneType.TargetSpectrum)
                        {
                            outSpectrum = m_dataNavigator.GetTargetCompoundSpectrum();
                        }
                        else if (sample_loop_count == 0 && painType == PaneType.ISTDSpectrum)
                        {
                            outSpectrum = m_dataNavigator.GetIstdCompoundSpectrum();

                        }
                        else if (sample_loop_count == 0 && painType == PaneType.SpectrumAtSpecifiedRT)
                        {
                            // The RT is read as minutes in chromatogram mode and as seconds in
                            // time-chart mode. In any other mode outSpectrum stays null and this
                            // entry is not plotted.
                            if (m_chromSpec.m_analysisMode == AnalysisMode.Chromatogram)
                            {
                                outSpectrum = iiicpaccess.GetAverageSpectrum(startRT, endRT, DataUnit.Minutes);

                            }
                            else if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
                            {
                                outSpectrum = iiicpaccess.GetAverageSpectrum(startRT, endRT, DataUnit.Seconds);
                            }


                            if (outSpectrum != null)
                            {
                                // The title time is the start of the spectrum's first acquisition
                                // time range.
                                IRange rt_range = outSpectrum.Description.AcqTimeRanges[0];
                                time = rt_range.Start;
                            }


                        }
                        else
                        {
                            outSpectrum = iiicpaccess.GetAverageSpectrum(plotTuneStep);
                            // pd.TuneStep keeps a specific step only when one entry is plotted;
                            // overlaid entries set it to 0.
                            if (dataNesessaryToPlotList.Count == 1)
                            {
                                pd.TuneStep = plotTuneStep;
                            }
                            else
                            {
                                pd.TuneStep = 0;
                            }
                        }

                        if (outSpectrum != null)
                        {
                            // The spectrum serves as its own units converter, converting to the
                            // Counts or CPS units chosen above.
                            IUnitsConverter unitsConverter = outSpectrum;
                            outSpectrum.ConvertUnits(newUnits, unitsConverter);
                        }
                    }
                    else
                    {
                        // A subtracted spectrum is always the tune-step average, whatever the pane
                        // type.
                        if (subtractive != null)
                        {
                            outSpectrum = iiicpaccess.GetAverageSpectrum(plotTuneStep, subtractive);
                            if (outSpectrum != null)
                            {
                                IUnitsConverter unitsConverter = outSpectrum;
                                outSpectrum.ConvertUnits(newUnits, unitsConverter);
                            }
                            if (dataNesessaryToPlotList.Count == 1)
                            {
                                pd.TuneStep = plotTuneStep;
                            }
                            else
                            {
                                pd.TuneStep = 0;
                            }

                        }
                    }

                    iiicpaccess.CloseSampleData();
                }
                catch (ApplicationException)
                {
                    outSpectrum = null;
                }
                if (outSpectrum != null)
                {
                    pd.AddISpectumToISpectrumList(outSpectrum);

                    // Legends are built only when several entries are overlaid or for the tune
                    // step 0 view. A single entry with a specific tune step gets no legend.
                    if (dataNesessaryToPlotList.Count > 1)
                    {
                        String legend = string.Empty;
                        // The text depends on which radio button is checked on the change-spectrum
                        // form. If neither is checked, an empty description is still added with
                        // its colour box.
                        if (m_chromSpec.m_changeSpectrumForm.m_rbMultiTune.Checked)
                        {
                            legend = "#" + dataNecessaryToPlot.TuneStep.ToString();
                            if (subtractive != null && subtractiveDataList.Count > 0)
                            {
                                // Example: tune step 2, sample S1 and subtraction file B1 give
                                // "#2(S1 - B1)". The name shown is always the first subtraction
                                // path's.
                                legend = legend + "(" + Path.GetFileName(dataNecessaryToPlot.DataFullPathName) + " - " + Path.GetFileName(subtractiveDataList[0]) + ")";
                            }
                        }
                        else if (m_chromSpec.m_changeSpectrumForm.m_rbMultiSample.Checked)
                        {
                            legend = Path.GetFileName(dataNecessaryToPlot.DataFullPathName);
                            if (subtractive != null && subtractiveDataList.Count > 0)
                            {
                                legend = legend + " - " + Path.GetFileName(subtractiveDataList[0]);
                            }
                        }

                        SpectrumLegend specLegend = new SpectrumLegend(legend, dataNecessaryToPlot.PlotColor);
                        m_spectrumLegendList.Add(specLegend);
                    }
                    else if (tuneStep == 0)
                    {
                        String description = ResICPChromSpec.TuneStep + " " + plotTuneStep.ToString();
                        SpectrumLegend spectrumLegend = new SpectrumLegend(description, plotColor);
                        m_spectrumLegendList.Add(spectrumLegend);
                    }

                    // Four point buckets, one per ion detector mode: ptDlist17 for CEM, ptDlist20
                    // for Faraday, ptDlist16 for DualDetector and ptDlist18 for any other mode.
                    List<PointD> ptDlist16 = new List<PointD>();
                    List<PointD> ptDlist17 = new List<PointD>();
                    List<PointD> ptDlist20 = new List<PointD>();
                    List<PointD> ptDlist18 = new List<PointD>();
                    PointD ptD = new PointD();
                    int pointCount = outSpectrum.Count;

                    IPeakList peaklist = outSpectrum.PeakList;

                    // Line mode: every point in the window of any peak is collected, and each
                    // bucket is then added as one Line series.
                    if (spectrumEnvelope == false)
                    {
                        // For each peak the whole point array is scanned, so the cost is peaks ×
                        // points. A point inside the windows of two peaks is added once per peak.
                        for (int i = 0; i < peaklist.Count; i++)
                        {
                            IIcpMsPeak peak = (IIcpMsPeak)peaklist[i];
                            IonDetectorMode blockPoints = peak.IonDetectorMode;
                            double temp_centerMZ = peak.CenterX;

                            for (int j = 0; j < pointCount; j++)
                            {
                                ptD.X = outSpectrum.XYStore.GetX(j);
                                // X must be positive and no more than MaximumMZ. The window is
                                // asymmetric: for a peak centred at 56, only points with 55.54 < X
                                // < 56.51 are kept.
                                if (ptD.X > 0 && ptD.X <= MaximumMZ)
                                {
                                    if (ptD.X > temp_centerMZ - 0.46 && ptD.X < temp_centerMZ + 0.51)
                                    {
                                        ptD.Y = outSpectrum.XYStore.GetY(j);
                                        if (ptD.Y > maxY)
                                        {
                                            maxY = ptD.Y;
                                        }
                                        if (blockPoints == IonDetectorMode.CEM)
                                        {
                                            ptDlist17.Add(ptD);
                                        }
                                        else if (blockPoints == IonDetectorMode.Faraday)
                                        {
                                            ptDlist20.Add(ptD);
                                        }
                                        else if (blockPoints == IonDetectorMode.DualDetector)
                                        {
                                            ptDlist16.Add(ptD);
                                        }
                                        else
                                        {
                                            ptDlist18.Add(ptD);
                                        }
                                    }
                                }
                            }
                        }
                        // With tune step 0 or several entries the entry's colour is used;
                        // plotColor is that same PlotColor, so these two branches draw alike. A
                        // single entry with a specific tune step uses fixed colours per detector:
                        // blue DualDetector, green CEM, magenta Faraday and black for others.
                        if (tuneStep == 0)
                        {
                            pd.AddPlotXYDataList(ptDlist16, PlotModes.Line, plotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist17, PlotModes.Line, plotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist20, PlotModes.Line, plotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist18, PlotModes.Line, plotColor, DashStyle.Solid, 0);

                        }
                        else if (dataNesessaryToPlotList.Count > 1)
                        {
                            pd.AddPlotXYDataList(ptDlist16, PlotModes.Line, dataNecessaryToPlot.PlotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist17, PlotModes.Line, dataNecessaryToPlot.PlotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist20, PlotModes.Line, dataNecessaryToPlot.PlotColor, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist18, PlotModes.Line, dataNecessaryToPlot.PlotColor, DashStyle.Solid, 0);
                        }
                        else
                        {

                            pd.AddPlotXYDataList(ptDlist16, PlotModes.Line, Color.Blue, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist17, PlotModes.Line, Color.Green, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist20, PlotModes.Line, Color.Magenta, DashStyle.Solid, 0);
                            pd.AddPlotXYDataList(ptDlist18, PlotModes.Line, Color.Black, DashStyle.Solid, 0);
                        }
                    }
                    else
                    {
                        // Envelope mode: points are gathered peak by peak and flushed into
                        // segments that are drawn as spectrum series with peak data. Reading
                        // peaklist[0] and dividing by peaklist.Count require a non-empty peak
                        // list.
                        IIcpMsPeak lastpeak = (IIcpMsPeak)peaklist[0];
                        IonDetectorMode lastBlockPoints = lastpeak.IonDetectorMode;

                        // Integer division: 120 points over 20 peaks gives 6, and 125 over 20 also
                        // gives 6.
                        int dataPointsPerMass = pointCount / peaklist.Count;  // Be used to calculate number of data points per mass from IC data
                        bool dataDetectMode = true;
                        // dataDetectMode stays true for any other count, which forces a flush
                        // after every peak so each peak is its own segment. With 6 or 20 points
                        // per mass, neighbouring peaks can be merged into one segment.
                        if (dataPointsPerMass == 6 || dataPointsPerMass == 20)
                        {
                            dataDetectMode = false;
                        }

                        for (int i = 0; i < peaklist.Count; i++)
                        {

                            IIcpMsPeak peak = (IIcpMsPeak)peaklist[i];
                            IonDetectorMode blockPoints = peak.IonDetectorMode;
                            double centerMZ = peak.CenterX;

                            for (int j = 0; j < pointCount; j++)
                            {
                                ptD.X = outSpectrum.XYStore.GetX(j);
                                // Here X may be 0 and the upper bound is +0.56. For a peak at 56
                                // the window is 55.54 < X < 56.56, so peaks one mass apart share
                                // 56.54–56.56, and points there are added for both peaks.
                                if (ptD.X >= 0 && ptD.X <= MaximumMZ)
                                {
                                    if (ptD.X > centerMZ - 0.46 && ptD.X < centerMZ + 0.56)
                                    {
                                        ptD.Y = outSpectrum.XYStore.GetY(j);
                                        if (ptD.Y > maxY)
                                        {
                                            maxY = ptD.Y;
                                        }

                                        {
                                            // AddPointDataForLineDisplay widens a lone point into
                                            // a pair when there is one point per mass.
                                            if (blockPoints == IonDetectorMode.CEM)
                                            {
                                                AddPointDataForLineDisplay(ptDlist17, ptD, dataPointsPerMass);
                                            }
                                            else if (blockPoints == IonDetectorMode.Faraday)
                                            {
                                                AddPointDataForLineDisplay(ptDlist20, ptD, dataPointsPerMass);
                                            }
                                            else if (blockPoints == IonDetectorMode.DualDetector)
                                            {
                                                AddPointDataForLineDisplay(ptDlist16, ptD, dataPointsPerMass);
                                            }
                                            else
                                            {
                                                AddPointDataForLineDisplay(ptDlist18, ptD, dataPointsPerMass);
                                            }
                                        }
                                    }
                                }
                            }

                            // Holds the next peak's centre, or MaxValue on the last peak, so the
                            // gap test always flushes at the end.
                            double nextMz;
                            if (i + 1 < peaklist.Count)
                            {
                                nextMz = peaklist[i + 1].CenterX;
                            }
                            else
                            {
                                nextMz = Double.MaxValue;
                            }

                            // Flushes when the detector mode differs from the previous peak's,
                            // when the gap to the next peak exceeds 1 u, or when dataDetectMode is
                            // set. Example with 6 points per mass and CEM peaks at 56, 57, 58 and
                            // 60: there is no flush after 56 or 57, the flush after 58 makes one
                            // segment spanning 55.54–58.56, and 60 is flushed alone at the end.
                            if (lastBlockPoints != blockPoints || (lastBlockPoints == blockPoints && nextMz - centerMZ > 1) || dataDetectMode == true)
                            {
                                // Every non-empty bucket is flushed, not only the current mode's.
                                // Each flush passes the bucket's point count and then clears it so
                                // the next segment starts empty. Colours follow the same rules as
                                // line mode.
                                if (ptDlist17.Count != 0)
                                {
                                    if (dataNesessaryToPlotList.Count > 1)
                                    {
                                        SetXYDataAndPeakDataToPlotData(pd, dataNecessaryToPlot.PlotColor, ptDlist17, ptDlist17.Count);
                                    }
                                    else
                                    {
                                        if (tuneStep == 0)
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, plotColor, ptDlist17, ptDlist17.Count);
                                        }
                                        else
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, Color.Green, ptDlist17, ptDlist17.Count);
                                        }
                                    }

                                    ptDlist17.Clear();
                                }
                                if (ptDlist20.Count != 0)
                                {
                                    if (dataNesessaryToPlotList.Count > 1)
                                    {
                                        SetXYDataAndPeakDataToPlotData(pd, dataNecessaryToPlot.PlotColor, ptDlist20, ptDlist20.Count);
                                    }
                                    else
                                    {
                                        if (tuneStep == 0)
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, plotColor, ptDlist20, ptDlist20.Count);
                                        }
                                        else
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, Color.Magenta, ptDlist20, ptDlist20.Count);
                                        }
                                    }
                                    ptDlist20.Clear();
                                }
                                if (ptDlist16.Count != 0)
                                {

                                    if (dataNesessaryToPlotList.Count > 1)
                                    {
                                        SetXYDataAndPeakDataToPlotData(pd, dataNecessaryToPlot.PlotColor, ptDlist16, ptDlist16.Count);
                                    }
                                    else
                                    {

                                        if (tuneStep == 0)
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, plotColor, ptDlist16, ptDlist16.Count);
                                        }
                                        else
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, Color.Blue, ptDlist16, ptDlist16.Count);
                                        }
                                    }

                                    ptDlist16.Clear();
                                }
                                if (ptDlist18.Count != 0)
                                {

                                    if (dataNesessaryToPlotList.Count > 1)
                                    {
                                        SetXYDataAndPeakDataToPlotData(pd, dataNecessaryToPlot.PlotColor, ptDlist18, ptDlist18.Count);
                                    }
                                    else
                                    {
                                        if (tuneStep == 0)
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, plotColor, ptDlist18, ptDlist18.Count);
                                        }
                                        else
                                        {
                                            SetXYDataAndPeakDataToPlotData(pd, Color.Black, ptDlist18, ptDlist18.Count);
                                        }
                                    }

                                    ptDlist18.Clear();
                                }

                            }
                            // Remembers this peak's mode for the change test on the next peak.
                            lastBlockPoints = blockPoints;
                        }
                    }
                }
                // This counter is incremented even when the spectrum failed, so only the list's
                // first entry ever uses the special sources.
                sample_loop_count++;
            }
            // PaneID must be set here because DrawElementTemplate looks up the pane properties by
            // pd.PaneID.
            pd.PaneID = paneID;
            pd.KindOfXData = KindOfXData.Mass;
            if (showSpectrumInCount)
            {
                pd.KindOfYData = KindOfYData.Count;
            }
            else
            {
                pd.KindOfYData = KindOfYData.CPS;
            }

            pd.PaneType = painType;
            pd.Control = this;
            pane.PlotData = pd;

            pane.FillPeaks = true;
            pane.PeakLabels.Visible = false;
            pane.PeakData = pd;

            if (displayTitle)
            {
                DisplaySpectrumPaneTitle(pane, dataNesessaryToPlotList, tuneStep, subtractiveDataList, painType, time);
            }

            if (showSpectrumInCount)
            {
                pane.AxisY.Title.Text = ResICPChromSpec.Count;
            }
            else
            {
                pane.AxisY.Title.Text = ResICPChromSpec.CPS;
            }

            // Must run before DrawElementTemplate, because it creates the m_paneDictionary entry
            // and the default X range that the template reads.
            SetPaneProperties(pane, paneID, StartMZ, EndMZ, maxY);

            if (m_chromSpec.Spectrum3RowMode)
            {
                // In three-row mode, odd-numbered columns (1, 3, …) get a light yellow background;
                // even columns keep their colour.
                if (pane.Column % 2 == 1)
                {
                    pane.BackColor = Color.LightYellow;
                    pane.PlotArea.BackColor = Color.LightYellow;
                }
            }

            pane.AxisX.MajorTickInterval = CalcurateAxisXMajorTickInterval(pane);
            pane.AxisY.MajorTickInterval = CalcurateAxisYMajorTickInterval(pane);

            // The template overlay is skipped in overlaid mode or when no template elements are
            // loaded.
            if (m_elementTemplate.ElementDataDictionary.Count != 0)
            {
                if (m_overlaidMode == false)
                {
                    CaluculateDataForElementTemplate(pane);
                    DrawElementTemplate(pane);
                }
            }
            DrawComment(pane);
        }

        /// <summary>
        /// Adds a point to a bucket. With exactly one point per mass it adds two points 0.05 apart
        /// at the same height, so a single reading draws with some width: X 56.0 becomes 55.975 and
        /// 56.025. Any other count adds the point unchanged.
        /// </summary>
        private void AddPointDataForLineDisplay(List<PointD> ptDList, PointD newPtD, int dataPointsPerMass)
        {
            if (dataPointsPerMass == 1)
            {
                PointD ptD = new PointD(newPtD.X - 0.025, newPtD.Y);
                PointD ptD1 = new PointD(newPtD.X + 0.025, newPtD.Y);
                ptDList.Add(ptD);
                ptDList.Add(ptD1);
            }
            else
            {
                ptDList.Add(newPtD);
            }
        }

        /// <summary>
        /// Sets the pane's axis ranges and keeps per-pane range state in m_paneDictionary. The Y
        /// maximum is maxY × 1.1 (2000 gives 2200), or 10 when maxY is 0 so an empty pane still has
        /// a range. X runs from StartMZ to EndMZ + 5, so 2 and 260 give 2–265.
        /// </summary>
        private void SetPaneProperties(Pane pane, int paneID, double StartMZ, double EndMZ, double maxY)
        {
            PaneProperties dpn;
            // On the first draw for this pane ID, the axes, the stored defaults and the current
            // range are all set from the arguments, with auto scale on and a linear Y axis.
            if (m_paneDictionary.ContainsKey(paneID) == false)
            {
                dpn = new PaneProperties();

                pane.AxisX.MinValue = StartMZ;
                pane.AxisX.MaxValue = EndMZ + 5;
                pane.AxisY.MinValue = 0;
                if (maxY == 0)
                {
                    pane.AxisY.MaxValue = 10;
                }
                else
                {
                    pane.AxisY.MaxValue = maxY * 1.1;
                }
                pane.AxisY.IsLogScale = false;

                dpn.m_MinXdefault = StartMZ;
                dpn.m_MaxXdefault = EndMZ + 5;
                dpn.m_MinYdefault = 0;
                if (maxY == 0)
                {
                    dpn.m_MaxYdefault = 10;
                }
                else
                {
                    dpn.m_MaxYdefault = maxY * 1.1;
                }
                dpn.m_MinX = StartMZ;
                dpn.m_MinY = 0;
                dpn.m_MaxX = EndMZ + 5;
                dpn.m_MinYdefault = 0;
                if (maxY == 0)
                {
                    dpn.m_MaxY = 10;
                }
                else
                {
                    dpn.m_MaxY = maxY * 1.1;
                }
                dpn.m_AutoScale = true;
                dpn.m_isLogY = false;

                m_paneDictionary.Add(paneID, dpn);
            }
            else
            {
                dpn = m_paneDictionary[paneID];
                // Under auto scale, X comes from the stored defaults rather than the arguments,
                // while Y is rescaled to the new maxY. The early return leaves the stored defaults
                // and the combo box unchanged.
                if (dpn.m_AutoScale == true)
                {
                    pane.AxisX.MinValue = dpn.m_MinXdefault;
                    pane.AxisX.MaxValue = dpn.m_MaxXdefault;
                    pane.AxisY.MinValue = dpn.m_MinYdefault;
                    if (maxY == 0)
                    {
                        pane.AxisY.MaxValue = 10;
                    }
                    else
                    {
                        pane.AxisY.MaxValue = maxY * 1.1;
                    }
                    return;
                }
                else
                {
                    // Manual scale restores the last stored ranges so a zoom survives the redraw,
                    // then refreshes the stored defaults from the new arguments.
                    pane.AxisX.MinValue = dpn.m_MinX;
                    pane.AxisY.MinValue = dpn.m_MinY;
                    pane.AxisX.MaxValue = dpn.m_MaxX;
                    pane.AxisY.MaxValue = dpn.m_MaxY;
                }

                dpn.m_MinXdefault = StartMZ;
                dpn.m_MaxXdefault = EndMZ + 5;
                dpn.m_MinYdefault = 0;
                if (maxY == 0)
                {
                    dpn.m_MaxYdefault = 10;
                }
                else
                {
                    dpn.m_MaxYdefault = maxY * 1.1;
                }

                // The combo box at the pane's row and column is set back to its stored selection.
                ComboBox comboBox = ComboBoxes.GetComboBox(pane.Row, pane.Column);
                comboBox.SelectedIndex = dpn.m_comboboxIndex;
            }
        }

        /// <summary>
        /// Draws a legend row for each entry of m_spectrumLegendList, only in the pane at row 0,
        /// column 0, going down from the top of the plot area. Each row is a colour square one font
        /// height wide, 5 pixels from the left edge, followed by the description starting at font
        /// height + 7.
        /// </summary>
        private void DisplayLegendsForSpectrumPane(DrawPaneEventArgs e)
        {
            if (this.Panes[0, 0] == null)
            {
                return;
            }
            Pane pane = this.Panes[0, 0];
            Graphics g = e.Graphics;
            Font font = pane.Title.Font;
            int fontHeight = font.Height;


            Rectangle plotArea = pane.PlotArea.Bounds;
            int top = plotArea.Top;
            for (int i = 0; i < m_spectrumLegendList.Count; i++)
            {
                // Rows are spaced font height + 3 apart; with a 12-pixel font they sit at top,
                // top+15 and top+30. A row is skipped unless its top is more than one font height
                // above the plot bottom.
                int boxTop = top + (fontHeight + 3) * i;

                if (boxTop < plotArea.Bottom - fontHeight)
                {
                    SpectrumLegend spectrumLegend = m_spectrumLegendList[i];
                    string p = spectrumLegend.Description;


                    int left = fontHeight + 7;
                    RectangleF stringRectangle =
                        new RectangleF(plotArea.Left + left, boxTop, plotArea.Width - left, fontHeight);

                    Brush brush = Brushes.Black;
                    Color plotColor = m_spectrumLegendList[i].Color;
                    // An OverflowException from drawing is ignored, so one failing row does not
                    // stop the rest.
                    try
                    {
                        g.DrawString(p, font, brush, stringRectangle);
                    }
                    catch (OverflowException)
                    {
                    }


                    SolidBrush sb = new SolidBrush(plotColor);
                    Rectangle rect = new Rectangle(plotArea.Left + 5, boxTop, fontHeight, fontHeight);
                    try
                    {
                        g.FillRectangle(sb, rect);
                    }
                    catch (OverflowException)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Picks the title by pane type first, then by tune step and entry count. The file name
        /// always comes from the first entry.
        /// </summary>
        private void DisplaySpectrumPaneTitle(Pane pane, List<DataNecessaryToPlot> dataNesessaryToPlotList,
            int tuneStep, List<string> subtractiveDataList, PaneType painType, double time)
        {
            String temp = Path.GetFileName(dataNesessaryToPlotList[0].DataFullPathName);

            if (painType == PaneType.SpectrumAtSpecifiedRT)
            {
                String measureRT = String.Empty;
                // The time is formatted with UIConfiguration.SignificantNumber plus a short unit.
                // In any other analysis mode the parentheses stay empty, and the time is NaN if no
                // RT spectrum was read.
                if (m_chromSpec.m_analysisMode == AnalysisMode.Chromatogram)
                {
                    measureRT = time.ToString(UIConfiguration.SignificantNumber) + ResICPChromSpec.MinutesShort;
                }
                else if (m_chromSpec.m_analysisMode == AnalysisMode.Timechart)
                {
                    measureRT = time.ToString(UIConfiguration.SignificantNumber) + ResICPChromSpec.SecondsShort;
                }
                pane.Title.Text = temp + "(" + measureRT + ")";

            }
            else if (painType == PaneType.TargetSpectrum)
            {
                pane.Title.Text = ResICPChromSpec.SpectumPaneTitle;
            }
            else if (painType == PaneType.ISTDSpectrum)
            {
                pane.Title.Text = ResICPChromSpec.IstdSpectumPaneTitle;
            }
            else if (tuneStep == 0)
            {
                pane.Title.Text = temp + "(" + ResICPChromSpec.SpectrumPaneTitle2 + ")";
            }
            else if (dataNesessaryToPlotList.Count == 1)
            {
                String description = ResICPChromSpec.SpectrumPaneTitle1 + " " +
                    dataNesessaryToPlotList[0].TuneStep.ToString() + " : " + temp;
                // The subtraction file is appended only when exactly one subtraction path was
                // given.
                if (subtractiveDataList.Count == 1)
                {
                    description = description + "-" + Path.GetFileName(subtractiveDataList[0]);
                }
                pane.Title.Color = Color.Black;
                pane.Title.Text = description;
            }
            else
            {
                pane.Title.Text = ResICPChromSpec.SpectrumPaneTitle3;
            }
        }

        /// <summary>
        /// Adds the points as a spectrum series, plus peak data built from the same points in the
        /// same colour. Callers pass the list's point count as dataPointsPerMass.
        /// </summary>
        private void SetXYDataAndPeakDataToPlotData(PlotData pd, Color color, List<PointD> ptDList, int dataPointsPerMass)
        {
            pd.AddPlotXYDataList(ptDList, PlotModes.Spectrum, color, DashStyle.Solid, 0);

            PeaksData peaks = CreatePeaksDataForLineDisplay(ptDList, dataPointsPerMass, color);
            pd.AddPeaksDataList(peaks);

        }
    }
}
