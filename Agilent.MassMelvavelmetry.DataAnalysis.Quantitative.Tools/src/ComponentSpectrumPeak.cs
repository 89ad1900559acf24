using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools;
using System.Collections;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools {
    /// <summary>
    /// One peak of a component spectrum: a reference to its ion peak together with the abundance
    /// assigned to it in that component.
    /// </summary>
    public class ComponentSpectrumPeak {
        #region --- class constants ---
        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by mz in ascending order.
        /// </summary>
        internal class MZComparer : IComparer<ComponentSpectrumPeak> {
            public int Compare(ComponentSpectrumPeak x, ComponentSpectrumPeak y) {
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

        /// <summary>
        /// Returns a comparer that will sort a collection of EICPeaks
        /// by abundance in ascending order.
        /// </summary>
        internal class AbundanceComparer : IComparer<ComponentSpectrumPeak> {
            public int Compare(ComponentSpectrumPeak x, ComponentSpectrumPeak y) {
                // If the values are the same (or they are the same object reference),
                // the two values are treated as equal.
                if (x == y || x.abundance == y.abundance) {
                    return 0;
                }

                // Otherwise, it's OK to use < and > comparisons on scalars.
                if (x.abundance > y.abundance) {
                    return 1;
                } else {
                    return -1;
                }
            }
        }
        #endregion

        #region --- Data Members ---
        private IonPeak eicPeak;
        private double abundance;
        #endregion

        #region --- Constructors ---
        /// <summary>
        /// The IonPeak is held by reference, not copied, and MZ reads from it; a null peak fails
        /// only when MZ is read.
        /// </summary>
        internal ComponentSpectrumPeak(IonPeak eicPeak, double abundance) {
            this.eicPeak = eicPeak;
            this.abundance = abundance;
        }
        #endregion 

        #region --- Public properties ---
        public double MZ {
            get { return eicPeak.MZ; }
        }

        /// <summary>
        /// Gets the abundance of the peak in the component spectrum.
        /// </summary>
        public double Abundance {
            get { return abundance; }
        }

        public IonPeak IonPeak {
            get { return this.eicPeak; }
        }
        #endregion
    }
}
