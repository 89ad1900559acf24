using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The peaks an integrator found in one chromatogram, with the baseline it measured there.
    /// </summary>
    public class ChromPeakList<T> : List<T>
    {
        /// <summary>Baseline level of the chromatogram.</summary>
        public double BaselineOffset { get; set; }

        /// <summary>Standard deviation of the baseline (the noise).</summary>
        public double BaselineStdDev { get; set; }
    }

    /// <summary>
    /// A chromatographic peak of an MS/MS transition.
    /// </summary>
    public class MsMsChromPeak
    {
    }
}
