using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class provides the information of a target compound in a time segment/time window
    /// </summary>
    public interface IAcquisitionCompound
    {
        /// <summary>
        /// Compounds name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Is this compound an ISTD
        /// </summary>
        bool IsISTD { get; }

        /// <summary>
        /// Precursor ion/Q1 value
        /// </summary>
        double PrecursorIonMZ { get; }

        /// <summary>
        /// Product ions/Q3 values
        /// </summary>
        List<double> ProductIonMZs { get; }

        /// <summary>
        /// Get the scanElement for the passed mz. Useful in the Two filter assay where there are 2 product ions
        /// </summary>
        IScanElement GetScanElement(double mz);
    }
}
