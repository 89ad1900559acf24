/*
 * Describes one qualifier ion by m/z, precursor m/z and relative response.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_QUALIFIER_ION
    {
        internal double mz;
        internal double precursorMZ;
        internal ushort rel_response;
    }
}
