using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A tuple comparable and hashable easy to use for combining parent and
    /// product ion SIM traces
    /// </summary>
    public class MassSpectralSignal : IComparable<MassSpectralSignal>
    {
        /// <summary>
        /// Compared before the product m/z, so it is the primary sort key of the pair.
        /// </summary>
        private double m_dPrecursorMZ = 0.0;//default precursor MZ
        private double m_dProductMZ = 0.0;//first ion in signal for GC
        /// <summary>
        /// Both values are kept as given. There is no check for NaN or negative m/z.
        /// </summary>
        public MassSpectralSignal(double dPrecursorMZ, double dProductMZ)
        {
            m_dPrecursorMZ = dPrecursorMZ;
            m_dProductMZ = dProductMZ;
        }

        public double GetPrecursorMZ()
        {
            return m_dPrecursorMZ;
        }
        public double GetProductMZ()
        {
            return m_dProductMZ;
        }
        /// <summary>
        /// Needed for proper sorting of the tuple
        /// </summary>
        #region IComparable<MassSpectralSignal> Members

        public int CompareTo(MassSpectralSignal other)
        {
            // Throws if other is null. Exact double comparison means 100.0 and 100.00001 sort as
            // distinct signals.
            if (m_dPrecursorMZ > other.m_dPrecursorMZ)
            {
                return 1;
            }
            if (m_dPrecursorMZ < other.m_dPrecursorMZ)
            {
                return -1;
            }
            // Reached only when the precursors are equal, so the product m/z breaks ties. For
            // example, (200, 50) sorts before (200, 60).
            if (m_dProductMZ > other.m_dProductMZ)
            {
                return 1;
            }
            if (m_dProductMZ < other.m_dProductMZ)
            {
                return -1;
            }
            // A NaN in either field fails every test and ends up here, so it compares equal to
            // anything.
            return 0;
        }

        #endregion
    }

}
