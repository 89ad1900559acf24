/*
 * Acts as the data source behind one plot pane, answering the plotting control's index-based
 * queries for XY series, peak series and markers through the interface methods. Series number n
 * maps to entry n of the XY list and, when present, entry n of the peak list. Element, comment and
 * stability markers live in separate lists and are merged into one list that GetCount and
 * GetMarker read. The object also keeps raw spectra or chromatograms for the nearest-point lookup,
 * and reaches the batch data set through the assigned control to resolve peak rows.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    
    using Agilent.MassMelvavelmetry.GUI.Plot;

    using Runtime = Agilent.MassMelvavelmetry.DataAnalysis;
    using System.Drawing.Drawing2D;
    using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;
    using TargetCompoundRow = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow;

    internal class PlotData : IPlotData, IPlotDataAxisAssoc, IPeakData, IDisposable, IMarkerData
    {
        /// <summary>
        /// XY series read by GetPoint, GetPointCount, GetSeriesCount and GetSeriesLineStyle; the
        /// plot's series count is this list's count.
        /// </summary>
        private List<PlotXYData> m_plotXYDataList;
        /// <summary>
        /// Peak series indexed by the same series number as the XY list; it may be shorter, in
        /// which case DisplayLabel, GetPeak and GetPeakCount treat higher series as having no
        /// peaks.
        /// </summary>
        private List<PeaksData> m_peaksDataList;
        private int m_paneID;
        private string m_fullPathName;
        private int m_tuneStep;
        private int m_selectedIon;

        /// <summary>
        /// Raw spectra; GetNearestPoint reads only the first entry, and only when no chromatogram
        /// has been added.
        /// </summary>
        private List<Runtime.ISpectrum> m_iSpectrumList;
        /// <summary>
        /// Raw chromatograms; GetNearestPoint reads only the first entry, and only when no spectrum
        /// has been added.
        /// </summary>
        private List<Runtime.IChromatogram> m_iChromatogramList;

        private List<TextMarker> m_elementMarkerList;
        private List<TextMarker> m_commentMarkerList;
        private List<ICPCircleMarker> m_stabilityMarkerList;

        /// <summary>
        /// Combined marker list read by GetCount and GetMarker; it is only rebuilt by
        /// UpdateAllMarkerList, never added to directly.
        /// </summary>
        private List<Marker> m_allMarkerList;

        /// <summary>
        /// Pane whose axis log-scale flags are read on every GetPoint and Fill call; assigned once
        /// in the constructor.
        /// </summary>
        private Pane m_pane;
        private PaneType m_painType;
        private KindOfXData m_kindOfXData;
        private KindOfYData m_kindOfYData;

        private IcpChromSpecControl m_control;

        private double m_targetMZ;
        private double m_qualifierMZ;
        private string m_compoundName;
        // Methods of IplotData interface.
        #region IPlotData implementation
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }

        public bool DisplaySeries(int series)
        {
            return true;
        }
        /// <summary>
        /// Both coordinates come straight from the series' stored data; only an exact zero on a
        /// log-scaled axis is altered, and negative values pass through unchanged.
        /// </summary>
        public void GetPoint(int series, int pointIndex, out double x, out double y)
        {
            x = m_plotXYDataList[series].X(pointIndex);
            y = m_plotXYDataList[series].Y(pointIndex);

            //Put this code here because log scale mode can't accept y = 0
            if (m_pane.AxisY.IsLogScale)
            {
                // The zero is swapped for a fixed positive constant, so the stored series data
                // itself is left untouched.
                if (y == 0) y = 5.562684646268003E-309;
            }

            if (m_pane.AxisX.IsLogScale)
            {
                if (x == 0) x = 5.562684646268003E-309;
            }
        }
        public int GetPointCount(int series)
        {
            return m_plotXYDataList[series].Count;
        }
        public int GetSeriesCount()
        {
            return m_plotXYDataList.Count;
        }
        public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
        {
            mode = m_plotXYDataList[series].PlotMode;
            color = m_plotXYDataList[series].Color;
            style = m_plotXYDataList[series].DashStyle;
            width = m_plotXYDataList[series].Width;
        }

        public bool IsSecondaryY(int series)
        {
            return false;
        }

        /// <summary>
        /// Returns false for a series with no peak entry, which tells the plot not to draw a label;
        /// otherwise fills in the label text and color for that peak.
        /// </summary>
        public bool DisplayLabel(int series, int peak, ref string label, ref Color color)
        {
            if (series < m_peaksDataList.Count)
            {
                label = m_peaksDataList[series].PeakLabel(peak);
                color = m_peaksDataList[series].LabelColor(peak);
                return true;
            }

            return false;
        }

        public bool DisplayMarker(int series, int peak, ref Marker marker)
        {
            return false;
        }

        /// <summary>
        /// Copies the start and end plot indexes, both baseline end points and the baseline and
        /// fill colors for one peak, then always returns true so the peak is filled.
        /// </summary>
        public bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color baselineColor, ref Color fillColor)
        {
            startPlotIndex = m_peaksDataList[series].StartPlotIndex(peak);
            endPlotIndex = m_peaksDataList[series].EndPlotIndex(peak);
            startBaselineX = m_peaksDataList[series].StartBaselineX(peak);
            startBaselineY = m_peaksDataList[series].StartBaseLineY(peak);
            endBaselineX = m_peaksDataList[series].EndBaselineX(peak);
            endBaselineY = m_peaksDataList[series].EndBaselineY(peak);
            baselineColor = m_peaksDataList[series].BaselineColor(peak);
            fillColor = m_peaksDataList[series].PeakFillColor(peak);

            //Put this code here because log scale mode can't accept y = 0
            if (m_pane.AxisY.IsLogScale)
            {
                // Each baseline end is checked on its own, so a baseline running from 0 to 50 on a
                // log Y axis keeps 50 and only its start is replaced.
                if (startBaselineY == 0) startBaselineY = 5.562684646268003E-309;
                if (endBaselineY == 0) endBaselineY = 5.562684646268003E-309;
            }

            if (m_pane.AxisX.IsLogScale)
            {
                if (startBaselineX == 0) startBaselineX = 5.562684646268003E-309;
                if (endBaselineX == 0) endBaselineX = 5.562684646268003E-309;
            }

            return true;
        }

        /// <summary>
        /// A series with no peak entry yields the point (0, 0) rather than throwing.
        /// </summary>
        public void GetPeak(int series, int peak, out double x, out double y)
        {
            if (series < m_peaksDataList.Count)
            {
                x = m_peaksDataList[series].PeakTopX(peak);
                y = m_peaksDataList[series].PeakTopY(peak);
            }
            else
            {
                x = y = 0;
            }

        }

        public int GetPeakCount(int series)
        {
            if (series < m_peaksDataList.Count)
            {
                return m_peaksDataList[series].PeakCount;
            }
            else
            {
                return 0;
            }
        }


        public bool DisplayMarker(int index)
        {
            return true;
        }
        public int GetCount()
        {
            return m_allMarkerList.Count;
        }
        /// <summary>
        /// The index refers to the merged list, so with two element markers and one comment marker
        /// the comment marker is at index 2.
        /// </summary>
        public void GetMarker(int index, ref double x, ref double y, ref Marker marker)
        {
            x = this.m_allMarkerList[index].X;
            y = this.m_allMarkerList[index].Y;
            marker = this.m_allMarkerList[index];
        }

        /// <summary>
        /// Always returns true; the merged list is rebuilt so the new marker is counted by GetCount
        /// straight away.
        /// </summary>
        public bool AddCommentMarker(double x, double y, string text)
        {
            TextMarker m = new TextMarker(x, y);
            m.Text = text;
            m_commentMarkerList.Add(m);
            UpdateAllMarkerList();

            return true;
        }

        public bool AddElementSymbolMarker(double x, double y, string text)
        {
            TextMarker m = new TextMarker(x, y);
            m.Text = text;
            m_elementMarkerList.Add(m);
            UpdateAllMarkerList();

            return true;
        }

        /// <summary>
        /// Stability markers are circles with a fixed size of 2; the color and state come from the
        /// caller.
        /// </summary>
        public bool AddStabilityMarker(double x, double y, Color color, ICPCircleMarker.ICPCircleMarkerState markerState)
        {
            ICPCircleMarker m = new ICPCircleMarker();
            m.X = x;
            m.Y = y;
            m.Size = 2;
            m.Color = color;
            m.MarkerState = markerState;
            m_stabilityMarkerList.Add(m);
            UpdateAllMarkerList();

            return true;
        }

        public void ClearAllCommentMarkers()
        {
            m_commentMarkerList.Clear();
            UpdateAllMarkerList();
        }

        /// <summary>
        /// Only element markers are removed; comment and stability markers stay in the merged list.
        /// </summary>
        public void ClearAllEelemtnSymbolMarker()
        {
            m_elementMarkerList.Clear();
            UpdateAllMarkerList();
        }

        /// <summary>
        /// Returns the live list, so adding to it directly bypasses UpdateAllMarkerList and the
        /// merged list will not include the new marker until the next rebuild.
        /// </summary>
        public List<TextMarker> ElementSymbolMarkerList
        {
            get
            {
                return m_elementMarkerList;
            }
        }


        /// <summary>
        /// Rebuilds the merged list in a fixed order: element markers, then comment markers, then
        /// stability markers, which fixes the indexes GetMarker sees.
        /// </summary>
        private void UpdateAllMarkerList()
        {
            m_allMarkerList.Clear();

            foreach (TextMarker m in m_elementMarkerList)
            {
                m_allMarkerList.Add(m);
            }

            foreach (TextMarker m in m_commentMarkerList)
            {
                m_allMarkerList.Add(m);
            }

            foreach (ICPCircleMarker m in m_stabilityMarkerList)
            {
                m_allMarkerList.Add(m);
            }
        }
        #endregion
        /// <summary>
        /// Every list starts empty so the add methods and count queries need no null checks; the
        /// m/z values start as NaN and the compound name as an empty string until their setters
        /// run.
        /// </summary>
        public PlotData(Pane pane)
        {

            m_plotXYDataList = new List<PlotXYData>();
            m_peaksDataList = new List<PeaksData>();

            m_iSpectrumList = new List<Runtime.ISpectrum>();
            m_iChromatogramList = new List<Runtime.IChromatogram>();

            m_elementMarkerList = new List<TextMarker>();
            m_commentMarkerList = new List<TextMarker>();
            m_stabilityMarkerList = new List<ICPCircleMarker>();
            m_allMarkerList = new List<Marker>();
            m_pane = pane;
            
            m_targetMZ = double.NaN;
            m_qualifierMZ = double.NaN;
            m_compoundName = string.Empty;

        }

        /// <summary>
        /// A null argument is skipped, so later peak series then sit one index lower than the XY
        /// series they are drawn with.
        /// </summary>
        public void AddPeaksDataList(PeaksData peaksData)
        {
            if (peaksData != null)
            {
                m_peaksDataList.Add(peaksData);
            }
        }

        /// <summary>
        /// Same as the six-argument overload with the element-template flag passed as false.
        /// </summary>
        public void AddPlotXYDataList(List<PointD> xyDataList, PlotModes mode, Color color, DashStyle dashStyle, int width)
        {
            PlotXYData plotXYData = new PlotXYData(xyDataList, mode, color, dashStyle, width, false);
            m_plotXYDataList.Add(plotXYData);
        }

        public void AddPlotXYDataList(List<PointD> xyDataList, PlotModes mode, Color color, DashStyle dashStyle, int width, bool isDataForElementTemplate)
        {
            PlotXYData plotXYData = new PlotXYData(xyDataList, mode, color, dashStyle, width, isDataForElementTemplate);
            m_plotXYDataList.Add(plotXYData);
        }

        public List<PlotXYData> PlotXYDataList
        {
            get
            {
                return m_plotXYDataList;
            }
        }


        public void AddISpectumToISpectrumList(Runtime.ISpectrum iSpectrum)
        {
            m_iSpectrumList.Add(iSpectrum);
        }

        public void AddIChromatogramToIChromatogramList(Runtime.IChromatogram iChromatogram)
        {
            m_iChromatogramList.Add(iChromatogram);
        }


        public int PaneID
        {
            get
            {
                return m_paneID;
            }
            set
            {
                m_paneID = value;
            }
        }

        public List<Runtime.ISpectrum> ISpectrumList
        {
            get
            {
                return m_iSpectrumList;
            }
        }

        public List<Runtime.IChromatogram> IChromatogram
        {
            get
            {
                return m_iChromatogramList;
            }
        }

        public string FullPathName
        {
            get
            {
                return m_fullPathName;
            }
            set
            {
                m_fullPathName = value;
            }
        }

        public int TuneStep
        {
            get
            {
                return m_tuneStep;
            }
            set
            {
                m_tuneStep = value;
            }
        }

        public int SelectedIon
        {
            get
            {
                return m_selectedIon;
            }
            set
            {
                m_selectedIon = value;
            }
        }

        internal PaneType PaneType
        {
            get
            {
                return m_painType;
            }
            set
            {
                m_painType = value;
            }
        }

        /// <summary>
        /// Walks the stored points in order and stops at the first one whose X is at or beyond
        /// cursorX; with X values 10, 20, 30 and cursorX 15 it returns the point at 20, while
        /// cursorX 35 runs the loop to the end and returns the point at 30.
        /// </summary>
        internal bool GetNearestPoint(double cursorX, out double x, out double y)
        {
            x = -1;
            y = -1;
            
            // With neither spectra nor chromatograms there is nothing to search, so the result
            // stays at (-1, -1) and false is returned.
            if (m_iSpectrumList.Count == 0 && m_iChromatogramList.Count == 0) 
                return false;
            
            // Having both kinds loaded also returns false, so the lookup only runs when the pane
            // holds one kind of data.
            if (m_iSpectrumList.Count > 0 && m_iChromatogramList.Count > 0) 
                return false;

            Runtime.IFXStore xyStore = null;
            int npeaks = 0;

            if (m_iSpectrumList.Count > 0)
            {
                xyStore = m_iSpectrumList[0].XYStore;
                npeaks = m_iSpectrumList[0].Count;
            }
            else if (m_iChromatogramList.Count > 0)
            {
                xyStore = m_iChromatogramList[0].XYStore;
                npeaks = m_iChromatogramList[0].Count;
            }
            
            // If the first entry has zero points the loop never runs and the method returns true
            // with x and y still at -1.
            for (int i = 0; i < npeaks; i++)
            {
                x = xyStore.GetX(i);
                y = xyStore.GetY(i);
                if (x >= cursorX)
                    break;
            }

            return true;
        }

        internal KindOfXData KindOfXData
        {
            get { return m_kindOfXData; }
            set { m_kindOfXData = value; }
        }

        internal KindOfYData KindOfYData
        {
            get { return m_kindOfYData; }
            set { m_kindOfYData = value; }
        }

        internal IcpChromSpecControl Control
        {
            get { return m_control; }
            set { m_control = value; }
        }

        /// <summary>
        /// Looks up the peak rows for the navigator's current compound in the current sample and
        /// batch, sorted by retention time, and returns the one at the given position, so index 0
        /// is the earliest-eluting peak.
        /// </summary>
        internal QuantDataSet.PeakRow GetPeakRow(int index)
        {
            PresentationState ps = m_control.DataNavigator.PresentationState;
            QuantDataSet batchDataSet = ps.Context.BatchDataSet;
            TargetCompoundRow currentRow = m_control.DataNavigator.CurrentCompoundRow;

            // With no compound selected there is nothing to filter on, so null is returned before
            // the data set is queried.
            if (currentRow == null)
            {
                return null;
            }

            // The filter is a DataTable expression built from the schema column names, matching
            // batch, sample and compound IDs from the current row.
            string filter = "{0}={1} AND {2}={3} AND {4}={5}";
            string filterStr = string.Format(filter,
                Schema.Batch.BatchID, currentRow.BatchID,
                Schema.Batch.SampleID, currentRow.SampleID,
                Schema.TargetCompound.CompoundID, currentRow.CompoundID);

            string sortStr = string.Format("{0} ASC", Schema.Peak.RetentionTime);

            QuantDataSet.PeakRow sampleCompoundPeakRow;
            try
            {
                QuantDataSet.PeakRow[] peakRowValues = (QuantDataSet.PeakRow[])batchDataSet.Peak.Select(filterStr, sortStr);
                // An index past the end, or negative, throws IndexOutOfRangeException, which is
                // caught below; with two matching peaks, index 2 returns null.
                sampleCompoundPeakRow = peakRowValues[index];
            }
            catch (IndexOutOfRangeException )
            {
                sampleCompoundPeakRow = null;
            }
            return sampleCompoundPeakRow;
        }

        /// <summary>
        /// Number of peak series, which can be less than the XY series count; use it to bound the
        /// indexer.
        /// </summary>
        internal int PeakSeiesCount
        {
            get
            {
                return m_peaksDataList.Count;
            }
        }

        /// <summary>
        /// Reads the peak list directly, with no bounds check of its own.
        /// </summary>
        internal PeaksData this[int  index]
        {
            get
            {
                return m_peaksDataList[index];
            }
        }

        /// <summary>
        /// NaN until assigned.
        /// </summary>
        public double TargetMZ
		{
			get { return m_targetMZ; }
			set { m_targetMZ = value; }
		}

        public double QualifierMZ
		{
			get { return m_qualifierMZ; }
			set { m_qualifierMZ = value; }
		}

        public string CompoundName
		{
			get { return  m_compoundName; }
			set { m_compoundName = value; }
		}
    }
}
