using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>Finds and integrates the peaks of a chromatogram.</summary>
    public interface IIntegrator
    {
        /// <summary>The filter applied to the peaks found; the hidden peaks are left out of the list.</summary>
        IPSetPeakFilter PeakFilters { get; }

        IChromPeakList FindPeaks(IChromatogram chromatogram);
    }

    /// <summary>
    /// An integrator with its peak-finding parameters and peak filter, and the settings the quant
    /// method keeps for integrators.
    /// </summary>
    public abstract class Integrator : IIntegrator
    {
        private const string CatWarning = "[WARNING] Integrator";

        private IPSetPeakFind parameters;
        private IPSetPeakFilter peakFilters;

        protected Integrator(IPSetPeakFind parameters, IPSetPeakFilter peakFilters)
        {
            this.parameters = parameters;
            this.peakFilters = peakFilters;
        }

        /// <summary>The peak-finding parameters (what the method stores as IntegrationParameters).</summary>
        public IPSetPeakFind Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public IPSetPeakFilter PeakFilters
        {
            get { return peakFilters; }
            set { peakFilters = value; }
        }

        public abstract IChromPeakList FindPeaks(IChromatogram chromatogram);

        /// <summary>The integrator new method compounds get.</summary>
        public static IntegratorType GetDefaultIntegratorType()
        {
            return IntegratorType.General;
        }

        /// <summary>The peak filter the compound's method row sets.</summary>
        public static IPSetPeakFilter GetPeakFilterParameters(QuantitationDataSet.TargetCompoundRow row)
        {
            return PeakFilter(row.IsPeakFilterThresholdNull() ? null : row.PeakFilterThreshold,
                row.IsPeakFilterThresholdValueNull() ? 0.0 : row.PeakFilterThresholdValue,
                row.IsThresholdNumberOfPeaksNull() ? QuantitationConfig.PeakFilterMaxPeakCount : row.ThresholdNumberOfPeaks);
        }

        /// <summary>
        /// A chromatogram peak filter of the named filter types (PeakFilterType names, comma
        /// separated). The one threshold value goes to the first of the types set, in the order
        /// area absolute, area percent, height absolute, height percent; the count is the maximum
        /// peak count. A name that does not parse gives no filter.
        /// </summary>
        internal static IPSetPeakFilter PeakFilter(string filterTypes, double thresholdValue, int maximumCount)
        {
            PSetChromPeakFilter filter = new PSetChromPeakFilter();
            PeakFilterType type = PeakFilterType.Unspecified;
            if (!string.IsNullOrEmpty(filterTypes))
            {
                try
                {
                    type = (PeakFilterType)Enum.Parse(typeof(PeakFilterType), filterTypes);
                }
                catch (ArgumentException)
                {
                    Trace.WriteLine("Unknown PeakFilterType = " + filterTypes + ", no peak filter", CatWarning);
                }
            }
            filter.PeakFilter = type;
            if ((type & PeakFilterType.PeakAreaAbsThreshold) != 0)
            {
                filter.PeakAreaAbsThreshold = thresholdValue;
            }
            else if ((type & PeakFilterType.PeakAreaPctThreshold) != 0)
            {
                filter.PeakAreaPctThreshold = thresholdValue;
            }
            else if ((type & PeakFilterType.PeakHeightAbsThreshold) != 0)
            {
                filter.PeakHeightAbsThreshold = thresholdValue;
            }
            else if ((type & PeakFilterType.PeakHeightPctThreshold) != 0)
            {
                filter.PeakHeightPctThreshold = thresholdValue;
            }
            filter.MaximumPeakCount = maximumCount;
            return filter;
        }

        /// <summary>
        /// Makes the peak finder look for peaks only from start to end, kept within the
        /// chromatogram's x range (an end of double.MaxValue means to the last point). A time range
        /// the parameters already hold is replaced.
        /// </summary>
        public static void AddTimeRangeFilter(IChromatogram chromatogram, double start, double end, IFindPeaksParameters parameters)
        {
            if (parameters.ParameterSets == null)
            {
                parameters.ParameterSets = new List<IParameterSet>();
            }
            parameters.ParameterSets.RemoveAll(delegate(IParameterSet set) { return set is PSetTimeRangeFilter; });
            PSetTimeRangeFilter filter = new PSetTimeRangeFilter();
            filter.TimeRange = new MinMaxRange(Math.Max(start, chromatogram.Limits.XMin), Math.Min(end, chromatogram.Limits.XMax));
            parameters.ParameterSets.Add(filter);
        }
    }

    /// <summary>
    /// The integrator driven by the RTE integrator parameters, on the chromatogram's points in x
    /// order (x in minutes):
    /// <list type="bullet">
    /// <item>Every DataPointSampling-th point is used; with Smoothing, the trace is smoothed by a
    /// moving average as wide as the detection filter (5, 7 or 9 points).</item>
    /// <item>A peak rises and falls by five times the median step of the trace (PeakDetector).
    /// Below its top, it starts where the slope over the detection filter width falls to
    /// StartThreshold median steps per point and ends where the fall slows to StopThreshold
    /// median steps per point, not beyond the valleys around it.</item>
    /// <item>Peaks whose ends meet (within half the filter width) share their valley point and one
    /// straight baseline from the first one's start to the last one's end, with a drop at each
    /// valley. A valley that comes down to within BaselineReset percent of the highest of these
    /// peaks above that baseline resets the baseline there; a valley that stays above
    /// BaselineValley times the lower neighbour's height joins the two into one peak. With the
    /// Tangent preference, the lower peaks of such a group are skimmed by the line from their
    /// valley that touches the trace from below, and the highest peak spans the group above the
    /// shared baseline, less the skimmed areas.</item>
    /// <item>Height is the highest point above the baseline, area the trapezoid sum above it; the
    /// peak lies at the interpolated top, or at the centroid of the area for PeakLocation Centroid.</item>
    /// <item>The peak filter then hides the peaks it rejects.</item>
    /// </list>
    /// </summary>
    public class GeneralIntegrator : Integrator
    {
        /// <summary>The default RTE parameters and the method's default peak filter.</summary>
        public GeneralIntegrator()
            : base(new PSetRTEIntegrator(), PeakFilter(QuantitationConfig.PeakFilterThreshold,
                QuantitationConfig.PeakFilterThresholdValue, QuantitationConfig.PeakFilterMaxPeakCount))
        {
        }

        public GeneralIntegrator(IPSetRTEIntegrator parameters, IPSetPeakFilter peakFilters)
            : base(parameters, peakFilters)
        {
        }

        /// <summary>Reads integrator parameters as the method stores them (the parameter set's XML).</summary>
        public IPSetRTEIntegrator ParseIntegratorParameters(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                reader.MoveToContent();
                return (IPSetRTEIntegrator)ParameterSet.CreateParameterSet(reader);
            }
        }

        public override IChromPeakList FindPeaks(IChromatogram chromatogram)
        {
            IPSetRTEIntegrator p = (IPSetRTEIntegrator)Parameters;
            ChromPeakList<ChromPeak> list = new ChromPeakList<ChromPeak>();
            double[] x, y;
            int first;
            PeakDetector.GetXY(chromatogram, null, out x, out y, out first);
            int step = (int)Math.Max(1, p.DataPointSampling);
            x = Sample(x, step);
            y = Sample(y, step);
            if (y.Length < 3)
            {
                list.SetLastOperation(1, "The chromatogram has too few points to find peaks.");
                return list;
            }
            int half = 2 + (int)p.DetectionFiltering;
            double[] trace = p.Smoothing ? Smooth(y, half) : y;
            double threshold = PeakDetector.DetectionThreshold(y);
            double noiseStep = PeakDetector.MedianStep(y);

            List<DetectedPeak> peaks = PeakDetector.Detect(x, trace, threshold);
            foreach (DetectedPeak peak in peaks)
            {
                int apex = peak.ApexIndex;
                int s = apex;
                while (s > peak.ValleyBeforeIndex && trace[s] > trace[apex] - threshold) s--;
                while (s > peak.ValleyBeforeIndex && Slope(trace, s, half) > p.StartThreshold * noiseStep) s--;
                int e = apex;
                while (e < peak.ValleyAfterIndex && trace[e] > trace[apex] - threshold) e++;
                while (e < peak.ValleyAfterIndex && Slope(trace, e, half) < -p.StopThreshold * noiseStep) e++;
                peak.StartIndex = s;
                peak.EndIndex = e;
            }

            List<ChromPeak> found = new List<ChromPeak>();
            int i = 0;
            while (i < peaks.Count)
            {
                int j = i;
                while (j + 1 < peaks.Count && peaks[j + 1].StartIndex <= peaks[j].EndIndex + half)
                {
                    int from = Math.Min(peaks[j].EndIndex, peaks[j + 1].StartIndex);
                    int to = Math.Max(peaks[j].EndIndex, peaks[j + 1].StartIndex);
                    int valley = from;
                    for (int k = from; k <= to; k++) if (trace[k] < trace[valley]) valley = k;
                    peaks[j].EndIndex = valley;
                    peaks[j + 1].StartIndex = valley;
                    j++;
                }
                List<DetectedPeak> group = peaks.GetRange(i, j - i + 1);
                Group(group, x, y, trace, p, found);
                i = j + 1;
            }

            foreach (ChromPeak peak in found)
            {
                peak.StartIndex = first + peak.StartIndex * step;
                peak.EndIndex = first + peak.EndIndex * step;
                peak.ValidIndices = true;
                list.Add(peak);
            }
            list.FilterPeaks(PeakFilters);
            return list;
        }

        /// <summary>Gives the peaks of a group of touching peaks their baselines and measures them.</summary>
        private static void Group(List<DetectedPeak> group, double[] x, double[] y, double[] trace, IPSetRTEIntegrator p, List<ChromPeak> found)
        {
            int s = group[0].StartIndex, e = group[group.Count - 1].EndIndex;
            Func<double, double> baseline = delegate(double at)
            {
                return (x[e] > x[s]) ? trace[s] + (trace[e] - trace[s]) * (at - x[s]) / (x[e] - x[s]) : trace[s];
            };
            double[] heights = new double[group.Count];
            double highest = 0.0;
            for (int k = 0; k < group.Count; k++)
            {
                heights[k] = trace[group[k].ApexIndex] - baseline(x[group[k].ApexIndex]);
                highest = Math.Max(highest, heights[k]);
            }
            for (int k = 0; k + 1 < group.Count; k++)
            {
                int valley = group[k].EndIndex;
                double valleyHeight = trace[valley] - baseline(x[valley]);
                if (valleyHeight <= p.BaselineReset / 100.0 * highest)
                {
                    Group(group.GetRange(0, k + 1), x, y, trace, p, found);
                    Group(group.GetRange(k + 1, group.Count - k - 1), x, y, trace, p, found);
                    return;
                }
                if (valleyHeight > p.BaselineValley * Math.Min(heights[k], heights[k + 1]))
                {
                    List<DetectedPeak> joined = new List<DetectedPeak>(group);
                    joined[k] = new DetectedPeak();
                    joined[k].StartIndex = group[k].StartIndex;
                    joined[k].EndIndex = group[k + 1].EndIndex;
                    joined[k].ApexIndex = (heights[k] >= heights[k + 1]) ? group[k].ApexIndex : group[k + 1].ApexIndex;
                    joined.RemoveAt(k + 1);
                    Group(joined, x, y, trace, p, found);
                    return;
                }
            }

            if (p.BaselinePreference == BaselinePreferenceType.Tangent && group.Count > 1)
            {
                Skim(group, Array.IndexOf(heights, highest), x, y, trace, baseline, p.PeakLocation, found);
                return;
            }
            for (int k = 0; k < group.Count; k++)
            {
                int ps = group[k].StartIndex, pe = group[k].EndIndex;
                ChromPeak peak = Measure(x, y, ps, pe, baseline(x[ps]), baseline(x[pe]), p.PeakLocation);
                peak.BaselineType = (k == 0 ? "B" : "V") + (k == group.Count - 1 ? "B" : "V");
                found.Add(peak);
            }
        }

        /// <summary>
        /// Tangent skim of a group: each peak but the highest is cut off by the line from its valley
        /// that touches the trace from below on its far side; the highest spans the group above the
        /// shared baseline, less what the skimmed peaks take.
        /// </summary>
        private static void Skim(List<DetectedPeak> group, int parent, double[] x, double[] y, double[] trace,
            Func<double, double> baseline, PeakLocationType location, List<ChromPeak> found)
        {
            int s = group[0].StartIndex, e = group[group.Count - 1].EndIndex;
            ChromPeak parentPeak = Measure(x, y, s, e, baseline(x[s]), baseline(x[e]), location);
            parentPeak.BaselineType = "BB";
            for (int k = 0; k < group.Count; k++)
            {
                if (k == parent)
                {
                    continue;
                }
                int ps = group[k].StartIndex, pe = group[k].EndIndex;
                if (k > parent)
                {
                    int touch = pe;
                    for (int j = ps + 1; j <= pe; j++)
                    {
                        if ((trace[j] - trace[ps]) / (x[j] - x[ps]) < (trace[touch] - trace[ps]) / (x[touch] - x[ps])) touch = j;
                    }
                    pe = touch;
                }
                else
                {
                    int touch = ps;
                    for (int j = ps; j < pe; j++)
                    {
                        if ((trace[pe] - trace[j]) / (x[pe] - x[j]) > (trace[pe] - trace[touch]) / (x[pe] - x[touch])) touch = j;
                    }
                    ps = touch;
                }
                ChromPeak rider = Measure(x, y, ps, pe, trace[ps], trace[pe], location);
                rider.PeakType = PeakFlags.TangentSkim;
                rider.BaselineType = "TT";
                parentPeak.Area -= rider.Area;
                found.Add(rider);
            }
            found.Add(parentPeak);
            found.Sort((a, b) => a.CenterX.CompareTo(b.CenterX));
        }

        /// <summary>Measures the raw points from start to end above the straight baseline between the given ends.</summary>
        private static ChromPeak Measure(double[] x, double[] y, int start, int end, double startBase, double endBase, PeakLocationType location)
        {
            int apex = start;
            for (int k = start; k <= end; k++) if (y[k] > y[apex]) apex = k;
            DetectedPeak measured = PeakDetector.Measure(x, y, start, apex, end, startBase, endBase);
            ChromPeak peak = new ChromPeak();
            peak.StartIndex = start;
            peak.EndIndex = end;
            peak.StartX = x[start];
            peak.EndX = x[end];
            peak.StartY = y[start];
            peak.EndY = y[end];
            peak.StartBaselineY = startBase;
            peak.EndBaselineY = endBase;
            peak.MaxY = y[apex];
            peak.Height = measured.Height;
            peak.Area = measured.Area;
            peak.Width = x[end] - x[start];
            peak.PeakType = PeakFlags.Normal;
            peak.CenterX = measured.CenterX;
            if (location == PeakLocationType.Centroid)
            {
                double moment = 0.0, weight = 0.0;
                for (int k = start; k <= end; k++)
                {
                    double above = y[k] - (startBase + (endBase - startBase) * (x[k] - x[start]) / Math.Max(x[end] - x[start], double.Epsilon));
                    if (above > 0)
                    {
                        moment += above * x[k];
                        weight += above;
                    }
                }
                if (weight > 0) peak.CenterX = moment / weight;
            }
            return peak;
        }

        /// <summary>The mean rise per point over the detection filter width centred on the point.</summary>
        private static double Slope(double[] trace, int at, int half)
        {
            int from = Math.Max(0, at - half), to = Math.Min(trace.Length - 1, at + half);
            return (to > from) ? (trace[to] - trace[from]) / (to - from) : 0.0;
        }

        private static double[] Smooth(double[] y, int half)
        {
            double[] smoothed = new double[y.Length];
            for (int i = 0; i < y.Length; i++)
            {
                int from = Math.Max(0, i - half), to = Math.Min(y.Length - 1, i + half);
                double sum = 0.0;
                for (int k = from; k <= to; k++) sum += y[k];
                smoothed[i] = sum / (to - from + 1);
            }
            return smoothed;
        }

        private static double[] Sample(double[] values, int step)
        {
            if (step == 1) return values;
            double[] sampled = new double[(values.Length + step - 1) / step];
            for (int i = 0; i < sampled.Length; i++) sampled[i] = values[i * step];
            return sampled;
        }
    }

    /// <summary>
    /// Gives the integrator a method asks for. The general integrator is the one integrator there
    /// is: it serves every integrator type.
    /// </summary>
    public static class IntegratorFactory
    {
        /// <summary>An integrator of the type with the default parameters and the method's default peak filter.</summary>
        public static IIntegrator GetIntegrator(IntegratorType integratorType)
        {
            return new GeneralIntegrator();
        }

        /// <summary>The integrator with the compound's integration parameters and peak filter.</summary>
        public static IIntegrator GetIntegrator(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return Create(compoundRow.IsIntegrationParametersNull() ? null : compoundRow.IntegrationParameters,
                Integrator.GetPeakFilterParameters(compoundRow));
        }

        /// <summary>
        /// The integrator with the qualifier's integration parameters (its compound's when it has
        /// none) and the qualifier's peak filter.
        /// </summary>
        public static IIntegrator GetIntegrator(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
            string parameters = !qualifierRow.IsIntegrationParametersNull() ? qualifierRow.IntegrationParameters
                : (compoundRow != null && !compoundRow.IsIntegrationParametersNull()) ? compoundRow.IntegrationParameters : null;
            IPSetPeakFilter filter = Integrator.PeakFilter(qualifierRow.IsPeakFilterThresholdNull() ? null : qualifierRow.PeakFilterThreshold,
                qualifierRow.IsPeakFilterThresholdValueNull() ? 0.0 : qualifierRow.PeakFilterThresholdValue,
                qualifierRow.IsThresholdNumberOfPeaksNull() ? QuantitationConfig.PeakFilterMaxPeakCount : qualifierRow.ThresholdNumberOfPeaks);
            return Create(parameters, filter);
        }

        /// <summary>Empty parameters (as a CommsRoutine compound stores them) give the defaults.</summary>
        private static IIntegrator Create(string parameters, IPSetPeakFilter filter)
        {
            GeneralIntegrator integrator = new GeneralIntegrator();
            if (!string.IsNullOrEmpty(parameters))
            {
                integrator.Parameters = integrator.ParseIntegratorParameters(parameters);
            }
            integrator.PeakFilters = filter;
            return integrator;
        }
    }

    /// <summary>The time range a peak finder looks for peaks in (see Integrator.AddTimeRangeFilter).</summary>
    [Serializable]
    public class PSetTimeRangeFilter : ParameterSet
    {
        public const string KeyTimeRange = "TimeRange";

        public PSetTimeRangeFilter()
        {
            SetParameter(KeyTimeRange, new RangeParameter("Time range", new MinMaxRange()));
        }

        public PSetTimeRangeFilter(PSetTimeRangeFilter source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public IRange TimeRange
        {
            get { return ((RangeParameter)GetParameter(KeyTimeRange)).Value; }
            set { ((RangeParameter)GetParameter(KeyTimeRange)).Value = value; }
        }

        protected override IParameter MakeClone()
        {
            return new PSetTimeRangeFilter(this);
        }
    }
}
