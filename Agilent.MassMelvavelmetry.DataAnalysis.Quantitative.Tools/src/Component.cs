using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// A component: the ion peaks that elute together, a model peak shape built from them, and
    /// the spectrum derived by fitting each ion peak to that shape.
    /// </summary>
    public class Component
    {
        #region --- Data Members ---
        private List<IonPeak> ionPeaks;
        private double assignedRT;
        private PeakShape modelShape;
        private ComponentSpectrum spectrum;
        #endregion

        #region --- Constructor ---
        /// <summary>
        /// The model shape is the sum of the shapes of the two highest ion peaks, or of all of
        /// them; the retention time is that of the model ion peak.
        /// </summary>
        internal Component(List<IonPeak> ionPeaks, IonPeak model, bool useLargestPeakShape)
        {
            this.ionPeaks = ionPeaks;
            this.assignedRT = model.InterpolatedRT;

            List<IonPeak> shapeIons = new List<IonPeak>(ionPeaks);
            if (useLargestPeakShape && shapeIons.Count > 2)
            {
                shapeIons.Sort(new IonPeak.HeightComparer());
                shapeIons.RemoveRange(0, shapeIons.Count - 2);
            }
            modelShape = shapeIons[0].PeakShape;
            for (int i = 1; i < shapeIons.Count; i++)
            {
                modelShape = modelShape + shapeIons[i].PeakShape;
            }
        }
        #endregion

        #region --- Public properties ---
        public double AssignedRT
        {
            get { return assignedRT; }
        }

        public int IonPeakCount
        {
            get { return ionPeaks.Count; }
        }

        /// <summary>
        /// Null until DeriveSpectrum has run.
        /// </summary>
        public ComponentSpectrum Spectrum
        {
            get { return spectrum; }
        }
        #endregion

        #region --- Public methods ---
        public IonPeak GetIonByIndex(int index)
        {
            return ionPeaks[index];
        }

        /// <summary>
        /// Fits each ion peak, by least squares, as a sum of this component's model shape and
        /// the model shapes of the other components that overlap it; the ion's abundance is the
        /// apex height of this component's part of the fit. Ion peaks with no positive
        /// abundance are left out of the spectrum.
        /// </summary>
        public void DeriveSpectrum(List<Component> components)
        {
            List<PeakShape> models = new List<PeakShape>();
            models.Add(modelShape);
            foreach (Component other in components)
            {
                if (other != this && other.modelShape * modelShape > 0.0)
                {
                    models.Add(other.modelShape);
                }
            }

            int n = models.Count;
            double[,] gram = new double[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    gram[i, j] = models[i] * models[j];
                }
            }

            double modelHeight = 0.0;
            foreach (double y in modelShape.YArray)
            {
                modelHeight = Math.Max(modelHeight, y);
            }

            List<ComponentSpectrumPeak> peaks = new List<ComponentSpectrumPeak>();
            foreach (IonPeak ion in ionPeaks)
            {
                double[] projections = new double[n];
                for (int i = 0; i < n; i++)
                {
                    projections[i] = ion.PeakShape * models[i];
                }
                double abundance = SolveFirst(gram, projections) * modelHeight;
                if (abundance > 0.0)
                {
                    peaks.Add(new ComponentSpectrumPeak(ion, abundance));
                }
            }
            spectrum = new ComponentSpectrum(peaks);
        }
        #endregion

        /// <summary>
        /// Solves gram * c = b by Gaussian elimination with partial pivoting and returns c[0];
        /// a singular system falls back to projecting on the first model alone.
        /// </summary>
        private static double SolveFirst(double[,] gram, double[] b)
        {
            int n = b.Length;
            double[,] a = (double[,])gram.Clone();
            double[] c = (double[])b.Clone();
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                {
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                    {
                        pivot = row;
                    }
                }
                if (Math.Abs(a[pivot, col]) < 1.0e-12 * Math.Abs(gram[0, 0]))
                {
                    return (gram[0, 0] > 0.0) ? b[0] / gram[0, 0] : 0.0;
                }
                for (int k = 0; k < n; k++)
                {
                    double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
                }
                double tb = c[col]; c[col] = c[pivot]; c[pivot] = tb;
                for (int row = col + 1; row < n; row++)
                {
                    double f = a[row, col] / a[col, col];
                    for (int k = col; k < n; k++)
                    {
                        a[row, k] -= f * a[col, k];
                    }
                    c[row] -= f * c[col];
                }
            }
            for (int row = n - 1; row >= 0; row--)
            {
                double sum = c[row];
                for (int k = row + 1; k < n; k++)
                {
                    sum -= a[row, k] * c[k];
                }
                c[row] = sum / a[row, row];
            }
            return c[0];
        }
    }

    /// <summary>
    /// The spectrum of a component: its ion peaks' m/z values in ascending order with their
    /// abundances, also scaled so that the largest is 100.
    /// </summary>
    public class ComponentSpectrum
    {
        private List<ComponentSpectrumPeak> peaks;

        internal ComponentSpectrum(List<ComponentSpectrumPeak> peaks)
        {
            this.peaks = peaks;
            this.peaks.Sort(new ComponentSpectrumPeak.MZComparer());
        }

        public double[] MZValues
        {
            get { return peaks.ConvertAll(delegate(ComponentSpectrumPeak p) { return p.MZ; }).ToArray(); }
        }

        public double[] NormalizedAbundances
        {
            get
            {
                double max = 0.0;
                foreach (ComponentSpectrumPeak p in peaks)
                {
                    max = Math.Max(max, p.Abundance);
                }
                double[] result = new double[peaks.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = 100.0 * peaks[i].Abundance / max;
                }
                return result;
            }
        }
    }
}
