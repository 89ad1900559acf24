using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// Finds the peaks of a chromatogram (TIC or EIC of MS, MS/MS or MRM data): each local
    /// maximum becomes a peak bounded by the nearest minima, with a straight baseline between
    /// its ends, its height and area above that baseline, and an apex time interpolated from the
    /// three highest points, within the time range filter of the parameters when they hold one.
    /// The peak filter is left to the caller.
    /// </summary>
    public class FindPeaksMsMsChrom : IFindPeaks
    {
        public void FindPeaks(IFXData data, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            double[] x, y;
            int first;
            PeakDetector.GetXY(data, parameters, out x, out y, out first);
            peakList = ToPeakList(x, y, PeakDetector.Detect(x, y), first);
        }

        /// <summary>
        /// One MS/MS chromatogram peak per peak found, in the order found; first is the index in
        /// the data of the first of the points searched.
        /// </summary>
        internal static IPeakList ToPeakList(double[] x, double[] y, List<DetectedPeak> found, int first)
        {
            ChromPeakList<MsMsChromPeak> list = new ChromPeakList<MsMsChromPeak>();
            foreach (DetectedPeak p in found)
            {
                MsMsChromPeak peak = new MsMsChromPeak();
                IMsMsChromPeak values = peak;
                values.StartIndex = first + p.StartIndex;
                values.EndIndex = first + p.EndIndex;
                values.StartX = x[p.StartIndex];
                values.EndX = x[p.EndIndex];
                values.StartY = y[p.StartIndex];
                values.EndY = y[p.EndIndex];
                values.StartBaselineY = p.StartBaselineY;
                values.EndBaselineY = p.EndBaselineY;
                values.CenterX = p.CenterX;
                values.MaxY = p.MaxY;
                values.Height = p.Height;
                values.Area = p.Area;
                values.Width = values.EndX - values.StartX;
                values.MfApexIndex = first + p.ApexIndex;
                list.Add(peak);
            }
            return list;
        }

        public bool SupportsManualPeakFinding
        {
            get { return false; }
        }

        public IPeak ManualPeak(IFXData data, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Finds the peaks of a spectrum the same way, with the m/z at the interpolated apex. Peaks
    /// below the peak filter's height percentage of the highest are dropped; with TOF parameters
    /// given, only the filter's maximum count of highest peaks is kept.
    /// </summary>
    public class FindPeaksMS : IFindPeaks
    {
        public void FindPeaks(IFXData data, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            double[] x, y;
            int first;
            PeakDetector.GetXY(data, parameters, out x, out y, out first);
            List<DetectedPeak> found = PeakDetector.Detect(x, y);

            IPSetPeakFilter filter = parameters.PeakFilterParameters;
            double maxHeight = 0.0;
            foreach (DetectedPeak p in found)
            {
                maxHeight = Math.Max(maxHeight, p.MaxY);
            }
            if (filter != null && (filter.PeakFilter & PeakFilterType.PeakHeightPctThreshold) != 0)
            {
                found.RemoveAll(delegate(DetectedPeak p) { return p.MaxY < maxHeight * filter.PeakHeightPctThreshold / 100.0; });
            }
            FindPeaksMSParameters msParameters = parameters as FindPeaksMSParameters;
            if (filter != null && msParameters != null && msParameters.TOFParameters != null && found.Count > filter.MaximumPeakCount)
            {
                found.Sort(delegate(DetectedPeak a, DetectedPeak b) { return b.MaxY.CompareTo(a.MaxY); });
                found.RemoveRange((int)filter.MaximumPeakCount, found.Count - (int)filter.MaximumPeakCount);
                found.Sort(delegate(DetectedPeak a, DetectedPeak b) { return a.CenterX.CompareTo(b.CenterX); });
            }

            peakList = FindPeaksMsMsChrom.ToPeakList(x, y, found, first);
        }

        public bool SupportsManualPeakFinding
        {
            get { return false; }
        }

        public IPeak ManualPeak(IFXData data, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            throw new NotSupportedException();
        }
    }
}
