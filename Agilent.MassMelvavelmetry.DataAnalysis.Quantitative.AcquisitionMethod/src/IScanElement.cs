using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This is the base class of all scan element types
    /// </summary>
    public interface IScanElement
    {
        /// <summary>
        /// Scan element index
        /// </summary>
        short Index { get; }

        /// <summary>
        /// MRM, etc.
        /// </summary>
        MSScanType ScanType { get; }

        /// <summary>
        /// Fragmentor in volts.
        /// </summary>
        double FragmentorVoltage { get; }

        /// <summary>
        /// CE not used for SIM, not used for optimized MRM values, e.g. .
        /// </summary>
        double CollisionEnergy { get; }

        /// <summary>
        /// Whether CE is available
        /// </summary>
        bool HasCollisionEnergy { get; }

        /// <summary>
        /// Get the current ion polarity setting
        /// </summary>
        IonPolarity IonPolarity { get; }

        /// <summary>
        /// Ion source type e.g. Electrospray.
        /// </summary>
        string IonSource { get; }
    }
}
