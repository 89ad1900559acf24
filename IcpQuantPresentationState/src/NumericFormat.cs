/*
 * Implements INumericFormat over a PresentationState reference; every format request gets the same
 * fixed string.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal sealed class NumericFormat : INumericFormat
    {
        private PresentationState m_state;
        internal NumericFormat(PresentationState state)
        {
            m_state = state;
        }

        public string GetFormat(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.NumericColumnCategory category)
        {
            // The category is ignored: each call returns the enum member's name followed by ".F4".
            return InstrumentType.CCC.ToString() + ".F4";
        }
    }
}
