using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// One peak found in a trace: its extent and apex indices, the valleys around it, the straight
    /// baseline between its ends, and its height and area above that baseline.
    /// </summary>
    public class DetectedPeak
    {
        public int StartIndex;
        public int ApexIndex;
        public int EndIndex;
        public int ValleyBeforeIndex;
        public int ValleyAfterIndex;
        public double CenterX;
        public double MaxY;
        public double Height;
        public double Area;
        public double StartBaselineY;
        public double EndBaselineY;
    }

    /// <summary>
    /// Finds the peaks of a sampled trace (a chromatogram or a profile spectrum). Used by the
    /// integrator and by the peak finders of the quant tools.
    /// </summary>
    public static class PeakDetector
    {
        /// <summary>
        /// Reads the x and y values of the data. With a time range filter in the parameters
        /// (<see cref="Integrator.AddTimeRangeFilter"/>), only the points inside it are read;
        /// first is the index in the data of the first point read.
        /// </summary>
        public static void GetXY(IFXData data, IFindPeaksParameters parameters, out double[] x, out double[] y, out int first)
        {
            int count = data.Count;
            first = 0;
            int last = count - 1;
            PSetTimeRangeFilter filter = (parameters == null) ? null
                : parameters.ParameterSetByType(typeof(PSetTimeRangeFilter)) as PSetTimeRangeFilter;
            IRange range = (filter == null) ? null : filter.TimeRange;
            if (range != null && !range.IsEmpty())
            {
                while (first < count && data.XYStore.GetX(first) < range.Start)
                {
                    first++;
                }
                while (last >= first && data.XYStore.GetX(last) > range.End)
                {
                    last--;
                }
            }
            int n = Math.Max(0, last - first + 1);
            x = new double[n];
            y = new double[n];
            for (int i = 0; i < n; i++)
            {
                data.XYStore.GetPoint(first + i, out x[i], out y[i]);
            }
        }

        /// <summary>
        /// A peak rises more than the noise threshold above the lowest point before it and falls
        /// more than that below its apex after it; the threshold is five times the median
        /// difference of neighbouring points, so baseline noise makes no peaks. A peak spans from
        /// where it leaves the level of the valley before it to where it comes back to the level
        /// of the valley after it. A trace that ends before a peak has fallen has no peak there.
        /// </summary>
        public static List<DetectedPeak> Detect(double[] x, double[] y)
        {
            return Detect(x, y, DetectionThreshold(y));
        }

        /// <summary>Finds the peaks as above with the given noise threshold.</summary>
        public static List<DetectedPeak> Detect(double[] x, double[] y, double threshold)
        {
            List<DetectedPeak> peaks = new List<DetectedPeak>();
            int n = y.Length;
            if (n < 3)
            {
                return peaks;
            }

            int valley = 0;        // lowest point since the last peak
            int apex = -1;         // highest point of the rise being followed, -1 when none
            int lastApex = -1;     // apex of the peak waiting for its end
            int lastValley = 0;    // valley before that peak
            for (int i = 1; i < n; i++)
            {
                if (apex < 0)
                {
                    if (y[i] < y[valley])
                    {
                        valley = i;
                    }
                    else if (y[i] > y[valley] + threshold)
                    {
                        if (lastApex >= 0)
                        {
                            peaks.Add(Bound(x, y, lastValley, lastApex, valley, threshold));
                            lastApex = -1;
                        }
                        apex = i;
                    }
                }
                else if (y[i] >= y[apex])
                {
                    apex = i;
                }
                else if (y[i] < y[apex] - threshold)
                {
                    lastApex = apex;
                    lastValley = valley;
                    apex = -1;
                    valley = i;
                }
            }
            if (lastApex >= 0)
            {
                peaks.Add(Bound(x, y, lastValley, lastApex, valley, threshold));
            }
            return peaks;
        }

        /// <summary>The rise that makes a peak: five times the median step of the trace.</summary>
        public static double DetectionThreshold(double[] y)
        {
            return 5.0 * MedianStep(y);
        }

        /// <summary>The median absolute difference of neighbouring points (the noise step).</summary>
        public static double MedianStep(double[] y)
        {
            if (y.Length < 2)
            {
                return 0.0;
            }
            double[] steps = new double[y.Length - 1];
            for (int i = 0; i < steps.Length; i++)
            {
                steps[i] = Math.Abs(y[i + 1] - y[i]);
            }
            Array.Sort(steps);
            return steps[steps.Length / 2];
        }

        private static DetectedPeak Bound(double[] x, double[] y, int valleyBefore, int apex, int valleyAfter, double threshold)
        {
            int start = apex;
            while (start > valleyBefore && y[start - 1] > y[valleyBefore] + threshold)
            {
                start--;
            }
            start = (start > valleyBefore) ? start - 1 : valleyBefore;
            int end = apex;
            while (end < valleyAfter && y[end + 1] > y[valleyAfter] + threshold)
            {
                end++;
            }
            end = (end < valleyAfter) ? end + 1 : valleyAfter;
            DetectedPeak peak = Measure(x, y, start, apex, end, y[start], y[end]);
            peak.ValleyBeforeIndex = valleyBefore;
            peak.ValleyAfterIndex = valleyAfter;
            return peak;
        }

        /// <summary>
        /// Measures the peak between start and end above the straight baseline from
        /// (x[start], startBaselineY) to (x[end], endBaselineY): the height at the apex and the
        /// trapezoid area; the apex x is interpolated.
        /// </summary>
        public static DetectedPeak Measure(double[] x, double[] y, int start, int apex, int end, double startBaselineY, double endBaselineY)
        {
            DetectedPeak peak = new DetectedPeak();
            peak.StartIndex = start;
            peak.ApexIndex = apex;
            peak.EndIndex = end;
            peak.StartBaselineY = startBaselineY;
            peak.EndBaselineY = endBaselineY;
            peak.MaxY = y[apex];
            peak.CenterX = InterpolateApex(x, y, apex);

            double slope = (x[end] > x[start]) ? (endBaselineY - startBaselineY) / (x[end] - x[start]) : 0.0;
            peak.Height = y[apex] - (startBaselineY + slope * (x[apex] - x[start]));
            double area = 0.0;
            for (int k = start; k < end; k++)
            {
                double above0 = y[k] - (startBaselineY + slope * (x[k] - x[start]));
                double above1 = y[k + 1] - (startBaselineY + slope * (x[k + 1] - x[start]));
                area += 0.5 * (above0 + above1) * (x[k + 1] - x[k]);
            }
            peak.Area = area;
            return peak;
        }

        /// <summary>
        /// The x of the vertex of the parabola through the apex and its two neighbours, kept
        /// between those neighbours; the apex x itself at either end of the trace.
        /// </summary>
        public static double InterpolateApex(double[] x, double[] y, int apex)
        {
            if (apex <= 0 || apex >= x.Length - 1)
            {
                return x[apex];
            }
            double x0 = x[apex - 1], x1 = x[apex], x2 = x[apex + 1];
            double y0 = y[apex - 1], y1 = y[apex], y2 = y[apex + 1];
            double denominator = (x1 - x0) * (y1 - y2) - (x1 - x2) * (y1 - y0);
            if (denominator == 0.0)
            {
                return x1;
            }
            double vertex = x1 - 0.5 * ((x1 - x0) * (x1 - x0) * (y1 - y2) - (x1 - x2) * (x1 - x2) * (y1 - y0)) / denominator;
            return Math.Max(x0, Math.Min(x2, vertex));
        }
    }
}
