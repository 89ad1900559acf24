using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// One peak found in a trace: its extent and apex indices, the straight baseline between
    /// its ends, and its height and area above that baseline.
    /// </summary>
    internal class DetectedPeak
    {
        internal int StartIndex;
        internal int ApexIndex;
        internal int EndIndex;
        internal double CenterX;
        internal double MaxY;
        internal double Height;
        internal double Area;
        internal double StartBaselineY;
        internal double EndBaselineY;
    }

    /// <summary>
    /// Finds the peaks of a sampled trace (a chromatogram or a profile spectrum).
    /// </summary>
    internal static class PeakDetector
    {
        /// <summary>
        /// Reads the x and y arrays of the data's array store as doubles.
        /// </summary>
        internal static void GetXY(IFXData data, out double[] x, out double[] y)
        {
            IFXArrayStore store = data.XYStore as IFXArrayStore;
            x = ToDoubles(store.GetXArray());
            y = ToDoubles(store.GetYArray());
        }

        private static double[] ToDoubles(Array values)
        {
            double[] result = new double[values.Length];
            Array.Copy(values, result, values.Length);
            return result;
        }

        /// <summary>
        /// A peak rises more than the noise threshold above the lowest point before it and falls
        /// more than that below its apex after it; the threshold is five times the median
        /// difference of neighbouring points, so baseline noise makes no peaks. A peak spans from
        /// where it leaves the level of the valley before it to where it comes back to the level
        /// of the valley after it. A trace that ends before a peak has fallen has no peak there.
        /// </summary>
        internal static List<DetectedPeak> Detect(double[] x, double[] y)
        {
            List<DetectedPeak> peaks = new List<DetectedPeak>();
            int n = y.Length;
            if (n < 3)
            {
                return peaks;
            }
            double threshold = 5.0 * MedianStep(y);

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

        private static double MedianStep(double[] y)
        {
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
            return Measure(x, y, start, apex, end);
        }

        private static DetectedPeak Measure(double[] x, double[] y, int start, int apex, int end)
        {
            DetectedPeak peak = new DetectedPeak();
            peak.StartIndex = start;
            peak.ApexIndex = apex;
            peak.EndIndex = end;
            peak.StartBaselineY = y[start];
            peak.EndBaselineY = y[end];
            peak.MaxY = y[apex];
            peak.CenterX = InterpolateApex(x, y, apex);

            double slope = (x[end] > x[start]) ? (y[end] - y[start]) / (x[end] - x[start]) : 0.0;
            peak.Height = y[apex] - (y[start] + slope * (x[apex] - x[start]));
            double area = 0.0;
            for (int k = start; k < end; k++)
            {
                double above0 = y[k] - (y[start] + slope * (x[k] - x[start]));
                double above1 = y[k + 1] - (y[start] + slope * (x[k + 1] - x[start]));
                area += 0.5 * (above0 + above1) * (x[k + 1] - x[k]);
            }
            peak.Area = area;
            return peak;
        }

        /// <summary>
        /// The x of the vertex of the parabola through the apex and its two neighbours, kept
        /// between those neighbours.
        /// </summary>
        private static double InterpolateApex(double[] x, double[] y, int apex)
        {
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
