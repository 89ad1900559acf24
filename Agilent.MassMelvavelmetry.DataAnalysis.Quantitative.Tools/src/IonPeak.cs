using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools;
using System.Collections;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools {
    /// <summary>
    /// Holds one extracted-ion peak with its m/z, peak extents and a copied PeakShape used for
    /// apex, sharpness and overlap calculations.
    /// </summary>
    public class IonPeak {
        #region --- class constants ---
        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by retenton time in ascending order.
        /// </summary>
        internal class RTComparer : IComparer<IonPeak> {
            /// <summary>
            /// The comparers treat exactly equal keys as ties; they do not handle null arguments.
            /// </summary>
            public int Compare(IonPeak x, IonPeak y) {
                // If the values are the same (or they are the same object reference),
                // the two values are treated as equal.
                if (x == y || x.peakShape.InterpolatedRT == y.peakShape.InterpolatedRT) {
                    return 0;
                }

                // Otherwise, it's OK to use < and > comparisons on scalars.
                if (x.peakShape.InterpolatedRT > y.peakShape.InterpolatedRT) {
                    return 1;
                } else {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by sharpness in ascending order.
        /// </summary>
        internal class SharpnessComparer : IComparer<IonPeak> {
            /// <summary>
            /// Sorts on the raw shape sharpness, not on the Sharpness property, which is scaled by
            /// signal-to-noise.
            /// </summary>
            public int Compare(IonPeak x, IonPeak y) {
                // If the values are the same (or they are the same object reference),
                // the two values are treated as equal.
                if (x == y || x.peakShape.Sharpness == y.peakShape.Sharpness) {
                    return 0;
                }

                // Otherwise, it's OK to use < and > comparisons on scalars.
                if (x.peakShape.Sharpness > y.peakShape.Sharpness) {
                    return 1;
                } else {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by height in ascending order.
        /// </summary>
        internal class HeightComparer : IComparer<IonPeak> {
            public int Compare(IonPeak x, IonPeak y) {
                // If the values are the same (or they are the same object reference),
                // the two values are treated as equal.
                if (x == y || x.Height == y.Height) {
                    return 0;
                }

                // Otherwise, it's OK to use < and > comparisons on scalars.
                if (x.Height > y.Height) {
                    return 1;
                } else {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by mz in ascending order.
        /// </summary>
        internal class MZComparer : IComparer<IonPeak> {
            public int Compare(IonPeak x, IonPeak y) {
                // If the values are the same (or they are the same object reference),
                // the two values are treated as equal.
                if (x == y || x.MZ == y.MZ) {
                    return 0;
                }

                // Otherwise, it's OK to use < and > comparisons on scalars.
                if (x.MZ > y.MZ) {
                    return 1;
                } else {
                    return -1;
                }
            }
        }
        #endregion

        #region --- Data Members ---
        private ChromatogramPeak containingPeak;
        private double mz;
        private double area;
        private double height;
        private double start;
        private double end;
        private double rt;
        private double snr;
        private Agilent.MassMelvavelmetry.DataAnalysis.IonPolarity polarity;
        private double mzOfInterest;
        private Agilent.MassMelvavelmetry.DataAnalysis.MSScanType scanType;
        private PeakShape peakShape;
        private Agilent.MassMelvavelmetry.DataAnalysis.PeakStatus peakStatus;
        private Agilent.MassMelvavelmetry.DataAnalysis.PeakErrorFlags peakErrorFlags;
        #endregion

        #region --- Constructor ---
        /// <summary>
        /// Initializes a new instance of an EICPeak.
        /// </summary>
        /// <param name="mzPeak">Mass Spectral Peak.</param>
        /// <param name="eicPeak">EIC Peak.</param>
        /// <param name="eic"><see cref="IChromatogram"/> instance of the EIC mass chromatogram.</param>
        internal IonPeak(IPeak mzPeak, Agilent.MassMelvavelmetry.DataAnalysis.IChromPeak eicPeak,
            Agilent.MassMelvavelmetry.DataAnalysis.IChromatogram eic,
            MSScanType scanType, Agilent.MassMelvavelmetry.DataAnalysis.IonPolarity polarity,
            double mzOfInterest) {
            
            this.mz = mzPeak.CenterX;

            start = eicPeak.StartX;
            end = eicPeak.EndX;
            
            this.area = eicPeak.Area;
            this.height = eicPeak.Height;
            this.rt = eicPeak.CenterX;
            // An infinite signal-to-noise becomes double.MaxValue so that Sharpness and
            // comparisons see a finite number; a NaN is kept as is.
            this.snr = (double.IsInfinity(eicPeak.SignalToNoise)) ? double.MaxValue : eicPeak.SignalToNoise;

            this.scanType = scanType;
            this.polarity = polarity;
            this.mzOfInterest = mzOfInterest;
            
            // The shape copies the EIC points between StartIndex and EndIndex, so later changes to
            // the chromatogram do not affect this peak.
            this.peakShape = new PeakShape(eicPeak, eic);

            // Only MS/MS chromatogram peaks carry status and error flags; other peaks get Normal
            // and NoProblem.
            IMsMsChromPeak msMsChromPeak = eicPeak as IMsMsChromPeak;
            this.peakStatus = (msMsChromPeak == null) ? PeakStatus.Accepted : msMsChromPeak.PeakStatus;
            this.peakErrorFlags = (msMsChromPeak == null) ? PeakErrorFlags.NoProblem : msMsChromPeak.PeakError;
        }
        #endregion

        #region --- Public properties ---
        public double MZ {
            get { return mz; }
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.IonPolarity Polarity {
            get { return polarity; }
        }

        public double MzOfInterest {
            get { return mzOfInterest; }
        }

        public double Area {
            get { return area; }
        }

        public double Height {
            get { return height; }
        }

        public double InterpolatedHeight {
            get { return peakShape.InterpolatedHeight; }
        }

        public double Start {
            get { return start; }
        }

        public double End {
            get { return end; }
        }

        /// <summary>
        /// Gets the retention time of the peak center.
        /// </summary>
        public double RetentionTime {
            get { return rt; }
        }

        /// <summary>
        /// Gets the interpolated retention time for the apex of the peak.
        /// </summary>
        public double InterpolatedRT {
            get { return peakShape.InterpolatedRT; }
        }

        /// <summary>
        /// Sharpness is weighted by signal-to-noise; with snr at double.MaxValue the product can
        /// overflow to infinity.
        /// </summary>
        public double Sharpness {
            get { return peakShape.Sharpness * SignalToNoise; }
        }

        public double SignalToNoise {
            get { return snr; }
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.PeakStatus Status {
            get { return peakStatus; }
        }

        public Agilent.MassMelvavelmetry.DataAnalysis.PeakErrorFlags ErrorFlags {
            get { return peakErrorFlags; }
        }

        public PeakShape PeakShape {
            get { return peakShape; }
        }
        #endregion
    }
}
