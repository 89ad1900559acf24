/*
 * Maps a retention time to a scan index and builds a mass spectrum for a scan index; both methods
 * ignore their inputs, returning index 0 or a new MassSpectrum with every output set to zero.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;
using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class SpectralDataFile
    {
        public SpectralDataFile()
        {
        }

        public uint ScanRetentionTimeToIndex(double dRetentionTimeMin)
        {
            return 0;
        }

        public MassSpectrum CreateScanObjectFromDataFile(uint ulScanIndex1Based, ref double dRetTimeMin, out uint pulScanStatusCode, out double pdBasePeakMZ, out double pdBasePeakAbund)
        {
            pulScanStatusCode = 0;
            pdBasePeakMZ = 0;
            pdBasePeakAbund = 0;
            // The ref retention time is overwritten with 0, so any value the caller passed in is
            // lost after this call.
            dRetTimeMin = 0;
            return new MassSpectrum();
        }
    }
}
