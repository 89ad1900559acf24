using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Peak helpers shared by the batch analysis and the method setup session.
    /// </summary>
    internal static class PeakUtil
    {
        /// <summary>
        /// The peaks whose start or end falls inside the closed range [xStart, xEnd]; none for no
        /// list. A peak that spans the whole range on both sides is not in range.
        /// </summary>
        internal static List<IChromPeak> GetPeaksInRange(IChromPeakList peakList, double xStart, double xEnd)
        {
            List<IChromPeak> peaksInRange = new List<IChromPeak>();
            if (peakList != null)
            {
                foreach (IPeak item in peakList)
                {
                    IChromPeak peak = (IChromPeak)item;
                    if (((xStart <= peak.StartX) && (peak.StartX <= xEnd)) || ((xStart <= peak.EndX) && (peak.EndX <= xEnd)))
                    {
                        peaksInRange.Add(peak);
                    }
                }
            }
            return peaksInRange;
        }

        /// <summary>
        /// Integrates the chromatogram's points from xStart to xEnd above the straight baseline
        /// from (xStart, yStart) to (xEnd, yEnd): the area of the trapezoids above it, the height
        /// of the highest point above it, at the interpolated top.
        /// </summary>
        internal static ChromPeak IntegrateManually(IChromatogram chromatogram, double xStart, double yStart, double xEnd, double yEnd)
        {
            if (xEnd < xStart)
            {
                double x = xStart, y = yStart;
                xStart = xEnd;
                yStart = yEnd;
                xEnd = x;
                yEnd = y;
            }
            double[] x0, y0;
            int first;
            PeakDetector.GetXY(chromatogram, null, out x0, out y0, out first);
            int start = 0;
            while (start < x0.Length && x0[start] < xStart)
            {
                start++;
            }
            int end = x0.Length - 1;
            while (end >= start && x0[end] > xEnd)
            {
                end--;
            }
            if (end - start < 1)
            {
                throw new ApplicationException(ExceptionMessages.ManualIntegrationFailed);
            }
            double slope = (xEnd > xStart) ? (yEnd - yStart) / (xEnd - xStart) : 0.0;
            double startBase = yStart + slope * (x0[start] - xStart);
            double endBase = yStart + slope * (x0[end] - xStart);
            int apex = start;
            for (int k = start; k <= end; k++)
            {
                if (y0[k] - (yStart + slope * (x0[k] - xStart)) > y0[apex] - (yStart + slope * (x0[apex] - xStart)))
                {
                    apex = k;
                }
            }
            DetectedPeak measured = PeakDetector.Measure(x0, y0, start, apex, end, startBase, endBase);
            ChromPeak peak = new ChromPeak();
            peak.StartIndex = start;
            peak.EndIndex = end;
            peak.ValidIndices = true;
            peak.StartX = x0[start];
            peak.EndX = x0[end];
            peak.StartY = y0[start];
            peak.EndY = y0[end];
            peak.StartBaselineY = startBase;
            peak.EndBaselineY = endBase;
            peak.MaxY = y0[apex];
            peak.Height = measured.Height;
            peak.Area = measured.Area;
            peak.Width = x0[end] - x0[start];
            peak.CenterX = measured.CenterX;
            peak.PeakType = PeakFlags.Manual;
            peak.BaselineType = "MM";
            return peak;
        }

        /// <summary>
        /// The m/z range of the compound's extraction window left and right of its m/z, in ppm of
        /// it or in m/z units (the method setup defaults where the row has none).
        /// </summary>
        internal static void GetExtractionRange(QuantitationDataSet.TargetCompoundRow row, out double low, out double high)
        {
            GetExtractionRange(row.MZ,
                row.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : row.MZExtractionWindowFilterLeft,
                row.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : row.MZExtractionWindowFilterRight,
                row.IsMZExtractionWindowUnitsNull() ? MethodSetupConfig.MzExtractionWindowUnits : row.MZExtractionWindowUnits,
                out low, out high);
        }

        internal static void GetExtractionRange(QuantitationDataSet.TargetQualifierRow row, out double low, out double high)
        {
            GetExtractionRange(row.MZ,
                row.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : row.MZExtractionWindowFilterLeft,
                row.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : row.MZExtractionWindowFilterRight,
                row.IsMZExtractionWindowUnitsNull() ? MethodSetupConfig.MzExtractionWindowUnits : row.MZExtractionWindowUnits,
                out low, out high);
        }

        private static void GetExtractionRange(double mz, double left, double right, string units, out double low, out double high)
        {
            if (string.Equals(units, "ppm", StringComparison.OrdinalIgnoreCase))
            {
                left = mz * left / 1.0e6;
                right = mz * right / 1.0e6;
            }
            low = mz - left;
            high = mz + right;
        }
    }
}
