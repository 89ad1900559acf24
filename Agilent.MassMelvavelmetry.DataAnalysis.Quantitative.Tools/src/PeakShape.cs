using System;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools {
    /// <summary>
    /// A representation of a chromatographic peak as a
    /// sequence of time points and a sequnece of signal intensities.
    /// </summary>
    /// <remarks>
    /// This class facilitates mathematical operations on a peak,
    /// particularly addition and multiplication.
    /// </remarks>
    public class PeakShape {
        #region --- Data Members ---
        /// <summary>
        /// chromOffset is the chromatogram index of x[0] and y[0]; shapes from the same
        /// chromatogram are aligned on it when summed or multiplied.
        /// </summary>
        private int chromOffset;
        private int apexIndex;

        private double[] x;
        private double[] y;

        private double interpolatedRT;
        private double interpolatedHeight;
        private double sharpness;

        #endregion

        #region --- Constructors ---
        /// <summary>
        /// Initializes a new instance of a PeakShape object.
        /// </summary>
        /// <param name="peak"><see cref="IChromPeak"/> instance.</param>
        /// <param name="chrom"><see cref="IChromatogram"/> instance of the chromatogram on which <paramref name="peak"/> resides.</param>
        /// <remarks>
        /// Extracts a peak from a mass chromatogram based on the peak extents
        /// (StartIndex and EndIndex) stored in <paramref name="peak"/>
        /// and the chromatogram <paramref name="chrom"/>.
        /// </remarks>
        public PeakShape(IChromPeak peak, IChromatogram chrom) {
            IFXArrayStore xyStore = chrom.XYStore as IFXArrayStore;
            this.chromOffset = peak.StartIndex;
            // StartIndex and EndIndex are inclusive, so a peak from index 10 to 14 holds 5 points.
            int peakLength = peak.EndIndex - peak.StartIndex + 1;
            this.x = new double[peakLength];
            this.y = new double[peakLength];
            Array.Copy(xyStore.GetXArray(), chromOffset, x, 0, peakLength);
            Array.Copy(xyStore.GetYArray(), chromOffset, y, 0, peakLength);

            // Save the RT and Height of the peak apex as determined from the interpolated peak apex.
            this.InterpolateApex(peak);
        }

        /// <summary>
        /// Initializes a new instance of a PeakShape object as a copy of another.
        /// </summary>
        /// <param name="other">Peak shape to copy.</param>
        public PeakShape(PeakShape other) {
            // Arrays are cloned so the copy can be extended or added to without changing the
            // source shape.
            this.x = (double[])other.x.Clone();
            this.y = (double[])other.y.Clone();
            this.chromOffset = other.chromOffset;
            this.apexIndex = other.apexIndex;
            this.interpolatedRT = other.interpolatedRT;
            this.interpolatedHeight = other.interpolatedHeight;
            this.sharpness = other.sharpness;
        }
        #endregion

        #region --- public interface ---
        public double InterpolatedRT {
            get { return interpolatedRT; }
        }

        public double InterpolatedHeight {
            get { return interpolatedHeight; }
        }

        public double Sharpness {
            get { return sharpness; }
        }

        public double[] XArray {
            // Returns copies so callers cannot change the stored points.
            get { return x.Clone() as double[]; }
        }

        public double[] YArray {
            get { return y.Clone() as double[]; }
        }

        public int ApexIndex {
            get { return apexIndex; }
        }
        #endregion

        #region --- operator overloads ---
        /// <summary>
        /// Adds two peak shapes of possibly unequal lengths and different start points,
        /// extending them as needed.
        /// </summary>
        /// <param name="a">First of two peaks to add.</param>
        /// <param name="b">Second of two peaks to add.</param>
        public static PeakShape operator +(PeakShape a, PeakShape b) {
            PeakShape sum;
            // The longer shape is passed first because AlignAndSum and Multiply expect their first
            // argument to be at least as long.
            if (a.x.Length >= b.x.Length) {
                sum = AlignAndSum(a, b);
            } else {
                sum = AlignAndSum(b, a);
            }
            return sum;
        }

        /// <summary>
        /// Multiples two peak shapes.
        /// </summary>
        /// <param name="a">First of two peaks to multiply.</param>
        /// <param name="b">Second of two peaks to multiply.</param>
        public static double operator *(PeakShape a, PeakShape b) {
            if (a.x.Length >= b.x.Length) {
                return Multiply(a, b);
            } else {
                return Multiply(b, a);
            }
        }

        /// <summary>
        /// Multiplies the peak shape encapsulated by an EICPeak by another peak shape.
        /// </summary>
        /// <param name="a">First of two peaks to multiply.</param>
        /// <param name="b">Second of two peaks to multiply.</param>
        public static double operator *(PeakShape a, IonPeak b) {
            return a * b.PeakShape;
        }

        /// <summary>
        /// Multiplies two peaks, one which encapsulates a peak shape.
        /// </summary>
        /// <param name="a">First of two peaks to multiply.</param>
        /// <param name="b">Second of two peaks to multiply.</param>
        public static double operator *(IonPeak a, PeakShape b) {
            return a.PeakShape * b;
        }
        #endregion

        #region --- helper method ---
        // Assumes the peak 'a' is longer than the peak 'b'.
        private static PeakShape AlignAndSum(PeakShape a, PeakShape b) {
            // Starts from a copy of a, so neither input is changed; when b lies inside a only the
            // copied y array is added to.
            PeakShape sum = new PeakShape(a);

            double[] xA = a.x;
            double[] xB = b.x;
            double[] yA = a.y;
            double[] yB = b.y;
            double[] xSum = sum.x;
            double[] ySum = sum.y;

            int lenA = xA.Length;
            int lenB = xB.Length;
            // idx is where b starts relative to a; for example, a at offset 100 and b at offset
            // 103 give idx 3.
            int idx = b.chromOffset - a.chromOffset;
            int end = idx + lenB;
            if (idx >= 0) {
                // Chromatogram b starts at the same point or after the start
                // of chromatogram a.
                if (end <= lenA) {
                    // Simply add the peaks.
                    for (int i = 0; i < lenB; i++) {
                        ySum[i + idx] += yB[i];
                    }
                } else {
                    // The peak b extends beyond the end of peak a.
                    double[] newX = new double[end];
                    double[] newY = new double[end];

                    // First, copy a into the new sum.
                    Array.Copy(xA, 0, newX, 0, lenA);
                    Array.Copy(yA, 0, newY, 0, lenA);

                    // Now add in b.
                    for (int i = 0; i < lenB; i++) {
                        newY[i + idx] += yB[i];
                    }

                    // Now move over the remainder of b to the new sum.
                    if (lenA >= idx) {
                        for (int i = lenA - idx; i < lenB; i++) {
                            newX[i + idx] = xB[i];
                        }
                    } else {
                        for (int i = 0; i < lenB; i++) {
                            newX[i + idx] = xB[i];
                        }
                        
                        // Extend the X values of the sum to have the same RTs spacing
                        // as between (a) the end of peak a and the start of b and (b) the 
                        // end of peak b and the start of peak a.
                        if (idx - lenA > 0) {
                            double rt = xA[lenA - 1];
                            double rtDelta = (xB[0] - rt) / ((double)(idx - lenA + 1));
                            for (int i = lenA; i < idx; i++) {
                                newX[i] = rt += rtDelta;
                            }
                        }
                    }
                    sum.x = newX;
                    sum.y = newY;
                }
            } else {
                // Chromoatogram b starts before the start of the chromatogram a.
                int newLen = lenA - idx;
                double[] newX = new double[newLen];
                double[] newY = new double[newLen];

                // Copy peak b in the right place.
                Array.Copy(xB, 0, newX, 0, lenB);
                Array.Copy(yB, 0, newY, 0, lenB);

                // Now sum a in the right place.
                for (int i = 0; i < lenA; i++) {
                    newY[i - idx] += yA[i];
                }

                // Now move over the remainder of a to the new sum.
                if (end >= 0) {
                    for (int i = lenB + idx; i < lenA; i++) {
                        newX[i - idx] = xA[i];
                    }
                } else {
                    for (int i = 0; i < lenA; i++) {
                        newX[i - idx] = xA[i];
                    }
                        
                    // Extend the X values of the sum to have the same RTs spacing
                    // as between (a) the end of peak b and the start of peak and (b) the 
                    // end of peak a and the start of peak b.
                    if (-idx - lenB > 0) {
                        double rt = xB[lenB - 1];
                        double rtDelta = (xA[0] - rt) / ((double)(-idx - lenB + 1));
                        for (int i = lenB; i < -idx; i++) {
                            newX[i] = rt += rtDelta;
                        }
                    }
                }
                sum.x = newX;
                sum.y = newY;
                sum.chromOffset = b.chromOffset;
            }
            return sum;
        }

        // Multiples the 'b' chromatogram onto the 'a' chromatogram.
        private static double Multiply(PeakShape a, PeakShape b) {
            double product = 0.0;

            double[] yA = a.y;
            double[] yB = b.y;
            int lenA = yA.Length;
            int lenB = yB.Length;
            int idx = b.chromOffset - a.chromOffset;
            // end is one past b's last point in a's index space, which bounds the overlap loops
            // below.
            int end = idx + lenB;

            if (idx >= 0) {
                // Chromatogram b starts at the same point or after the start
                // of chromatogram a.
                if (end <= lenA) {
                    for (int i = 0; i < lenB; i++) {
                        product += yA[i + idx] * yB[i];
                    }
                } else {
                    // Only the part of b lying inside a contributes; for example, lenA 10 and idx
                    // 7 use 3 points of b.
                    int numInA = lenA - idx;
                    for (int i = 0; i < numInA; i++) {
                        product += yA[i + idx] * yB[i];
                    }
                }
            } else {
                // Here b starts earlier, and indices 0 to end-1 of a overlap it.
                if (end >= 0) {
                    for (int i = 0; i < end; i++) {
                        product += yA[i] * yB[i - idx];
                    }
                } else {
                    // Shouldn't get here.
                    product = 0.0d;
                }
            }
            return product;
        }
        #endregion

        #region --- interpolate peak apex ---
        /// <summary>
        /// Does a numerical interpolation of the peak apex, setting the RT
        /// of the apex and corresponding interpolated height based on a parabolic
        /// fit around the peak center.
        /// </summary>
        /// <param name="peak">Peak whose apex is interpolated.</param>
        private void InterpolateApex(IChromPeak peak) {
            double rtPeak = peak.CenterX;
            // A center at or within 1e-6 of either end cannot have a three-point fit around it, so
            // the end point itself is used as the apex.
            if ((rtPeak <= x[0]) || (rtPeak - x[0] < 1.0e-06)) {
                apexIndex = 0;
                interpolatedRT = x[0];
                interpolatedHeight = y[0];
            } else if ((rtPeak >= x[x.Length - 1]) || (x[x.Length - 1] - rtPeak < 1.0e-06)) {
                apexIndex = x.Length - 1;
                interpolatedRT = x[apexIndex];
                interpolatedHeight = y[apexIndex];
            } else {
                // The returned index is at least 1 and at most Length-2, so the fit always has a
                // point on each side.
                apexIndex = FindClosestInterpolationIndex(rtPeak);

                double y0, a1, a2;
                DoParabolicFit(apexIndex, out y0, out a1, out a2);

                // Set the interpolated values.
                if ((a1 != 0.0) && (a2 != 0.0)) {
                    // The fit is y = a0 + a1 x + a2 x^2, whose vertex is at x = -a1 / (2 a2).
                    interpolatedRT = -0.5 * a1 / a2;    // Just solving dy/dx = 0.
                    // At the vertex, a2 x^2 equals -a1 x / 2, so the height reduces to a0 + a1 x /
                    // 2.
                    interpolatedHeight = y0 + 0.5 * a1 * interpolatedRT;

                    // If the interpolated retention time lands outside the peak's time span,
                    // revert to the apex data point.
                    if (interpolatedRT < peak.StartX || interpolatedRT > peak.EndX) {
                        interpolatedRT = x[apexIndex];
                        interpolatedHeight = y[apexIndex];
                    }
                } else {
                    interpolatedRT = x[apexIndex];
                    interpolatedHeight = y[apexIndex];
                }
            }
            ComputeSharpness();
        }
        #endregion

        #region --- Interpolation ---
        private double Interpolate(double xpt) {
            double y0, a1, a2;
            int idx = FindClosestInterpolationIndex(xpt);
            DoParabolicFit(idx, out y0, out a1, out a2);
            // Values beyond the three fitted points are extrapolated from the same parabola.
            double ypt = y0 + a1 * xpt + a2 * xpt * xpt;
            return ypt;
        }

        /// <summary>
        /// Returns the sample nearest xpt, clamped to 1 to N-2 so a neighbor exists on each side;
        /// this needs at least three points.
        /// </summary>
        private int FindClosestInterpolationIndex(double xpt) {
            int n = -1;
            int N = x.Length;
            if (xpt <= x[0]) {
                n = 1;
            } else if (xpt >= x[N-1]) {
                n = N - 2;
            } else {
                // Find first point at or above xpt.
                n = 1;
                for (int i = 1; i < N - 1; i++) {
                    if (xpt >= x[i] && xpt < x[i + 1]) {
                        // Takes whichever of the two bracketing samples is nearer; for x 1.0 and
                        // 1.2 and xpt 1.15, it returns i + 1.
                        n = (xpt < 0.5 * (x[i] + x[i+1])) ? i : i + 1;
                        break;
                    }
                }
                n = Math.Min(n, N - 2);
            }
            return n;
        }

        /// <summary>
        /// Solves for the parabola through three consecutive points by Lagrange-style determinants;
        /// equal x values make the denominator zero.
        /// </summary>
        private void DoParabolicFit(int index, out double a0, out double a1, out double a2) {
            double xm = x[index - 1];
            double x0 = x[index];
            double x1 = x[index + 1];
            double ym = y[index - 1];
            double y0 = y[index];
            double y1 = y[index + 1];
            double weightLeft = x0 * x1 * (x1 - x0);
            double weightCenter = x1 * xm * (xm - x1);
            double weightRight = xm * x0 * (x0 - xm);
            double f = 1.0 / (weightLeft + weightCenter + weightRight);
            a0 = f * (weightLeft * ym + weightCenter * y0 + weightRight * y1);
            a1 = f * ((x0 - x1) * (x0 + x1) * ym + (x1 - xm) * (x1 + xm) * y0 + (xm - x0) * (xm + x0) * y1);
            a2 = f * ((x1 - x0) * ym + (xm - x1) * y0 + (x0 - xm) * y1);
        }
        #endregion

        #region --- sharpness ---
        private void ComputeSharpness() {
            // Compute sharpness of peak.
            double height = interpolatedHeight;
            // Each neighbor is read at its x shifted by the apex offset, so its distance is
            // measured from the interpolated apex, not the sampled one.
            double shift = x[apexIndex] - interpolatedRT;
            double sharpLeft = 0;
            for (int i = apexIndex - 1; i >= 0; i--) {
                double xpt = x[i] - shift;
                double ypt = Interpolate(xpt);
                // Slope is the fractional drop from the apex height per sample step; the steepest
                // drop on each side is kept. A zero height gives an infinite or NaN result.
                double slope = (1.0 - (ypt / height)) / (apexIndex - i);
                if (slope > sharpLeft) {
                    sharpLeft = slope;
                }
            }

            double sharpRight = 0;
            for (int i = apexIndex + 1; i < x.Length; i++) {
                double xpt = x[i] - shift;
                double ypt = Interpolate(xpt);
                double slope = (1.0 - (ypt / height)) / (i - apexIndex);
                if (slope > sharpRight) {
                    sharpRight = slope;
                }
            }

            // Sharpness is the mean of the steepest left and right drops; a side with no points or
            // only rising points contributes 0.
            sharpness = (sharpLeft + sharpRight) * 0.5;
        }
        #endregion
    }
}
