using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The peaks an integrator found in one chromatogram, with the baseline it measured there.
    /// The list shows the peaks that are not hidden: a peak filter or a hide call moves peaks out
    /// of it and ShowAll brings them back in their order. Each peak added gets the next ID.
    /// </summary>
    [Serializable]
    public class ChromPeakList<T> : IChromPeakList, IPeakHiding, ILastOperation where T : ChromPeak
    {
        private List<IPeak> m_peaks = new List<IPeak>();
        private List<IPeak> m_hidden = new List<IPeak>();
        private int m_nextId = 1;
        private bool m_isReportable = true;
        private IResult m_noiseResults;
        private INormalizationInfo m_normalizationInfo;
        private double m_displayThreshold;
        private int m_lastError;
        private string m_lastErrorMessage;
        private List<string> m_messages = new List<string>();

        /// <summary>Baseline level of the chromatogram.</summary>
        public double BaselineOffset { get; set; }

        /// <summary>Standard deviation of the baseline (the noise).</summary>
        public double BaselineStdDev { get; set; }

        private void Adopt(IPeak peak)
        {
            T chromPeak = peak as T;
            if (chromPeak == null)
            {
                throw new ArgumentException("The peak is not a " + typeof(T).Name + ".");
            }
            chromPeak.m_owner = this;
            chromPeak.m_id = m_nextId++;
            chromPeak.m_visible = true;
        }

        #region IChromPeakList

        public double AreaSum
        {
            get
            {
                double sum = 0.0;
                foreach (IChromPeak peak in m_peaks) sum += peak.Area;
                return sum;
            }
        }

        public double MaxArea
        {
            get
            {
                double max = 0.0;
                foreach (IChromPeak peak in m_peaks) max = Math.Max(max, peak.Area);
                return max;
            }
        }

        public double MaxHeight
        {
            get
            {
                double max = 0.0;
                foreach (IPeak peak in m_peaks) max = Math.Max(max, peak.Height);
                return max;
            }
        }

        #endregion

        #region IPeakList

        public IResultAttributeDefinitions PeakAttributeDefinitions { get { return ChromPeak.PeakAttributeDefs; } }

        public IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType)
        {
            return ChromPeak.ChromUnits(dataValueType);
        }

        public int IDFromIndex(int index) { return m_peaks[index].ID; }
        public int IndexFromID(int id) { return m_peaks.FindIndex(p => p.ID == id); }
        public IPeak PeakWithID(int id) { return m_peaks.Find(p => p.ID == id); }
        public IPeak NewPeak { get { return (IPeak)Activator.CreateInstance(typeof(T), true); } }
        public bool IsReportable { get { return m_isReportable; } set { m_isReportable = value; } }
        public IResult NoiseResults { get { return m_noiseResults; } set { m_noiseResults = value; } }
        public INormalizationInfo NormalizationInfo { get { return m_normalizationInfo; } set { m_normalizationInfo = value; } }

        /// <summary>Not used by any caller.</summary>
        public IResultAttributeDefinitions PeakListAttributeDefinitions { get { throw new NotSupportedException(); } }
        /// <summary>Not used by any caller.</summary>
        public bool ClearValues(ResultAttribute peakAttribute) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public DataSet DataSet { get { throw new NotSupportedException(); } }
        /// <summary>Not used by any caller.</summary>
        public void AssignLabels(List<ResultAttribute> labelAttributes) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int NearestPeak(ResultAttribute attr, object value, ClosestType flag) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int PeakWithMaxAttribute(ResultAttribute attribute, IRange centerXRegion) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int PeakWithMinAttribute(ResultAttribute attribute, IRange centerXRegion) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> PeaksWithLargestValue(ResultAttribute attribute, int numPeaks) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> MostSignificantPeaks(ResultAttribute attribute, SignificantPeaks significantPeaks, int maxNumPeaks) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> RemoveOverlappingPeaks(IPeak peak) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public bool MinBaselineAtCenterX(IRange centerXRegion, out double minValue) { throw new NotSupportedException(); }

        /// <summary>A copy of the list with copies of its shown peaks.</summary>
        public IPeakList Clone()
        {
            ChromPeakList<T> copy = new ChromPeakList<T>();
            copy.m_isReportable = m_isReportable;
            copy.m_noiseResults = m_noiseResults;
            copy.m_normalizationInfo = m_normalizationInfo;
            copy.BaselineOffset = BaselineOffset;
            copy.BaselineStdDev = BaselineStdDev;
            foreach (IPeak peak in m_peaks)
            {
                copy.Add(peak.Clone());
            }
            return copy;
        }

        object ICloneable.Clone() { return Clone(); }

        public IPeak this[int index]
        {
            get { return m_peaks[index]; }
            set { Adopt(value); m_peaks[index] = value; }
        }

        public int Count { get { return m_peaks.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add(IPeak item) { Adopt(item); m_peaks.Add(item); }
        public void Insert(int index, IPeak item) { Adopt(item); m_peaks.Insert(index, item); }
        public void Clear() { m_peaks.Clear(); m_hidden.Clear(); }
        public bool Contains(IPeak item) { return m_peaks.Contains(item); }
        public void CopyTo(IPeak[] array, int arrayIndex) { m_peaks.CopyTo(array, arrayIndex); }
        public int IndexOf(IPeak item) { return m_peaks.IndexOf(item); }
        public bool Remove(IPeak item) { return m_peaks.Remove(item); }
        public void RemoveAt(int index) { m_peaks.RemoveAt(index); }
        public IEnumerator<IPeak> GetEnumerator() { return m_peaks.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_peaks.GetEnumerator(); }

        #endregion

        #region IPeakHiding

        /// <summary>Brings the hidden peaks back, all peaks in the order of their IDs.</summary>
        public void ShowAll()
        {
            m_peaks.AddRange(m_hidden);
            m_hidden.Clear();
            m_peaks.Sort((a, b) => a.ID.CompareTo(b.ID));
            foreach (IPeak peak in m_peaks)
            {
                ((ChromPeak)peak).m_visible = true;
            }
            m_displayThreshold = 0.0;
        }

        public List<int> VisiblePeaks
        {
            get { return m_peaks.ConvertAll(p => p.ID); }
        }

        public void HideByID(List<int> peakIDs)
        {
            Hide(p => peakIDs.Contains(p.ID));
        }

        /// <summary>Hides the shown peaks from the first index to the last, both included.</summary>
        public void HideByIdx(int firstIdx, int lastIdx)
        {
            List<IPeak> range = m_peaks.GetRange(firstIdx, lastIdx - firstIdx + 1);
            Hide(p => range.Contains(p));
        }

        public void HideAllExcept(List<int> peakIDs)
        {
            Hide(p => !peakIDs.Contains(p.ID));
        }

        /// <summary>
        /// Shows all peaks, then hides those the filter's rules reject: a height (area) under the
        /// absolute threshold or under the percentage of the highest (largest) peak, a signal to
        /// noise under the threshold of a spectrum peak filter, and beyond the maximum count all
        /// but the highest peaks (the largest by area when the filter is not on height). The
        /// display threshold becomes the height under which peaks are hidden.
        /// </summary>
        public void FilterPeaks(IPSetPeakFilter filters)
        {
            ShowAll();
            if (filters == null)
            {
                return;
            }
            PeakFilterType type = filters.PeakFilter;
            double maxHeight = MaxHeight;
            double maxArea = MaxArea;
            double heightThreshold = 0.0;
            if ((type & PeakFilterType.PeakHeightAbsThreshold) != 0)
            {
                heightThreshold = filters.PeakHeightAbsThreshold;
            }
            if ((type & PeakFilterType.PeakHeightPctThreshold) != 0)
            {
                heightThreshold = Math.Max(heightThreshold, maxHeight * filters.PeakHeightPctThreshold / 100.0);
            }
            double areaThreshold = 0.0;
            if (filters.AllowAreaFilters && (type & PeakFilterType.PeakAreaAbsThreshold) != 0)
            {
                areaThreshold = filters.PeakAreaAbsThreshold;
            }
            if (filters.AllowAreaFilters && (type & PeakFilterType.PeakAreaPctThreshold) != 0)
            {
                areaThreshold = Math.Max(areaThreshold, maxArea * filters.PeakAreaPctThreshold / 100.0);
            }
            PSetMSPeakFilter msFilter = filters as PSetMSPeakFilter;
            double snrThreshold = (msFilter != null && (type & PeakFilterType.SignalToNoiseThreshold) != 0) ? msFilter.SnrThreshold : 0.0;

            Hide(p => p.Height < heightThreshold || ((IChromPeak)p).Area < areaThreshold
                || ((IChromPeak)p).SignalToNoise < snrThreshold);

            if ((type & PeakFilterType.MaximumCount) != 0 && m_peaks.Count > filters.MaximumPeakCount)
            {
                bool onHeight = filters.FilterOnHeight;
                List<IPeak> ranked = new List<IPeak>(m_peaks);
                ranked.Sort((a, b) => onHeight ? b.Height.CompareTo(a.Height) : ((IChromPeak)b).Area.CompareTo(((IChromPeak)a).Area));
                List<IPeak> kept = ranked.GetRange(0, (int)filters.MaximumPeakCount);
                Hide(p => !kept.Contains(p));
            }
            m_displayThreshold = heightThreshold;
        }

        /// <summary>The height under which the last peak filter hid peaks; 0 when it hid none by height.</summary>
        public double DisplayThreshold
        {
            get { return m_displayThreshold; }
        }

        private void Hide(Predicate<IPeak> hide)
        {
            foreach (IPeak peak in m_peaks.FindAll(hide))
            {
                m_peaks.Remove(peak);
                m_hidden.Add(peak);
                ((ChromPeak)peak).m_visible = false;
            }
        }

        #endregion

        #region ILastOperation

        public int LastError { get { return m_lastError; } }
        public string LastErrorMessage { get { return m_lastErrorMessage; } }
        public List<string> MessageList { get { return m_messages; } }

        /// <summary>Records the outcome of the operation that made the list (0 and null for success).</summary>
        public void SetLastOperation(int error, string message)
        {
            m_lastError = error;
            m_lastErrorMessage = message;
            if (!string.IsNullOrEmpty(message))
            {
                m_messages.Add(message);
            }
        }

        #endregion
    }

    /// <summary>
    /// A chromatographic peak of an MS/MS transition: the chromatographic peak with the integration
    /// quality an MS/MS integrator reports.
    /// </summary>
    [Serializable]
    public class MsMsChromPeak : ChromPeak, IMsMsChromPeak
    {
        public double AccumulationTime { get; set; }
        public double Base1Start { get; set; }
        public double Base2Start { get; set; }
        public double Base1End { get; set; }
        public double Base2End { get; set; }
        public double MaxMergeHeight { get; set; }
        public int MergedPeakCount { get; set; }
        public int MfApexIndex { get; set; }
        public PeakErrorFlags PeakError { get; set; }
        public PeakStatus PeakStatus { get; set; }
        public double Symmetry { get; set; }
    }
}
