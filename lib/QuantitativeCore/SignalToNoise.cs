using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Signal to noise of the peaks of a chromatogram. The noise is measured on the points inside
    /// the noise regions of the parameters, taken together:
    /// <list type="bullet">
    /// <item>PeakToPeak, NonUsp: the range (highest minus lowest point) times the noise multiplier;</item>
    /// <item>PeakToPeakDrift: the range about the points' straight least-squares line (drift removed), times the multiplier;</item>
    /// <item>ASTM: the range about the line in each half-minute segment, averaged, times the multiplier;</item>
    /// <item>RMS, Multiplier: the standard deviation about the line, times the multiplier;</item>
    /// <item>Asp_137, Asp_521: the range, with the signal counted twice (signal to noise 2H/h).</item>
    /// </list>
    /// The signal is the peak's height, or its area when the parameters name the area.
    /// </summary>
    public class SignalToNoise : ISignalToNoise
    {
        /// <summary>Length of an ASTM noise segment, in the x unit of the chromatogram (minutes).</summary>
        private const double AstmSegment = 0.5;

        /// <summary>Not used by any caller: the noise is reported through the peaks' signal to noise.</summary>
        public void CalculateNoise(IFXData data, IPSetSignalToNoise snrParameters)
        {
            throw new NotSupportedException();
        }

        /// <summary>Sets the signal to noise of every peak of the data's peak list.</summary>
        public void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters)
        {
            PSetSignalToNoise parameters = (PSetSignalToNoise)snrParameters;
            double noise = Noise(data, parameters);
            bool pharmacopeial = parameters.NoiseTypeDefinition == NoiseType.Asp_137 || parameters.NoiseTypeDefinition == NoiseType.Asp_521;
            double signalFactor = pharmacopeial ? 2.0 : 1.0;
            foreach (IPeak peak in data.PeakList)
            {
                ChromPeak chromPeak = (ChromPeak)peak;
                double signal = (parameters.SignalType == ResultAttribute.Area) ? chromPeak.Area : chromPeak.Height;
                chromPeak.SignalToNoise = signalFactor * signal / noise;
            }
        }

        /// <summary>Finds the peaks of the data with the peak finder first, then sets their signal to noise.</summary>
        public void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters, IFindPeaks peakFinder, IFindPeaksParameters peakFindParameters)
        {
            IPeakList peakList;
            peakFinder.FindPeaks(data, peakFindParameters, out peakList);
            data.PeakList = peakList;
            CalculateSignalToNoise(data, snrParameters);
        }

        /// <summary>The noise of the data's points inside the noise regions, as the noise type defines it.</summary>
        private static double Noise(IFXData data, PSetSignalToNoise parameters)
        {
            double[] x, y;
            int first;
            PeakDetector.GetXY(data, null, out x, out y, out first);
            List<double> nx = new List<double>(), ny = new List<double>();
            for (int i = 0; i < x.Length; i++)
            {
                foreach (IRange region in parameters.NoiseRegions)
                {
                    if (x[i] >= region.Start && x[i] <= region.End)
                    {
                        nx.Add(x[i]);
                        ny.Add(y[i]);
                        break;
                    }
                }
            }
            if (nx.Count == 0)
            {
                throw new ArgumentException("No data points lie in the noise regions.");
            }
            NoiseType noiseType = parameters.NoiseTypeDefinition;
            double multiplier = (noiseType == NoiseType.NonUsp || noiseType == NoiseType.Asp_137 || noiseType == NoiseType.Asp_521)
                ? 1.0 : parameters.NoiseMultiplier;
            return multiplier * PointsNoise(nx.ToArray(), ny.ToArray(), noiseType);
        }

        private static double PointsNoise(double[] x, double[] y, NoiseType noiseType)
        {
            switch (noiseType)
            {
                case NoiseType.PeakToPeakDrift:
                    return Range(Residuals(x, y, 0, x.Length));
                case NoiseType.ASTM:
                    {
                        double sum = 0.0;
                        int segments = 0;
                        int start = 0;
                        while (start < x.Length)
                        {
                            int end = start;
                            while (end < x.Length && x[end] < x[start] + AstmSegment)
                            {
                                end++;
                            }
                            sum += Range(Residuals(x, y, start, end));
                            segments++;
                            start = end;
                        }
                        return sum / segments;
                    }
                case NoiseType.RMS:
                case NoiseType.Multiplier:
                    {
                        double[] residuals = Residuals(x, y, 0, x.Length);
                        double squares = 0.0;
                        foreach (double r in residuals)
                        {
                            squares += r * r;
                        }
                        return Math.Sqrt(squares / residuals.Length);
                    }
                default:
                    return Range(y);
            }
        }

        /// <summary>The points from start (included) to end (excluded) less their least-squares line.</summary>
        private static double[] Residuals(double[] x, double[] y, int start, int end)
        {
            int n = end - start;
            double mx = 0.0, my = 0.0;
            for (int i = start; i < end; i++)
            {
                mx += x[i];
                my += y[i];
            }
            mx /= n;
            my /= n;
            double sxy = 0.0, sxx = 0.0;
            for (int i = start; i < end; i++)
            {
                sxy += (x[i] - mx) * (y[i] - my);
                sxx += (x[i] - mx) * (x[i] - mx);
            }
            double slope = (sxx == 0.0) ? 0.0 : sxy / sxx;
            double[] residuals = new double[n];
            for (int i = start; i < end; i++)
            {
                residuals[i - start] = y[i] - (my + slope * (x[i] - mx));
            }
            return residuals;
        }

        private static double Range(double[] values)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in values)
            {
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            return max - min;
        }
    }
}
