using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal partial class SpectrumInfo
    {
        /// <summary>
        /// Builds the spectrum objects of the data read: each gets its points, MS or UV details, its
        /// description and history, and is converted to the units asked for. (Reference-region
        /// subtraction is not stored in this data layout, so suppressRRSubtraction changes nothing.)
        /// </summary>
        private ISpectrum[] GetFinalSpectrumObjects(IBDASpecData[] bdaSpecDataArr, IPSetExtractSpectrum psetSpectrum, bool suppressRRSubtraction)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                ISpectrum[] spectra = new ISpectrum[bdaSpecDataArr.Length];
                for (int index = 0; index < bdaSpecDataArr.Length; index++)
                {
                    BDASpecData specData = (BDASpecData)bdaSpecDataArr[index];
                    int totalDataPoints;
                    ISpectrum spectrum = CreateSpectrumObject(specData.IsICPData, specData, out totalDataPoints);
                    FillSpectrumDescription(specData.IsICPData, specData, psetSpectrum, totalDataPoints, ref spectrum);
                    m_UnitConverterMgrRef.ConvertExtractedObject(spectrum);
                    spectra[index] = spectrum;
                }
                return spectra;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Narrows the peak's time range to the part of the source chromatogram where the signal is
        /// at least PeakHeightThreshold percent of the peak's height; the range stays as it is when no
        /// point reaches it.
        /// </summary>
        private IMinMaxRange ApplyThresholdFiltering(IMinMaxRange range, IPSetPeakSpectrumExtraction apseParameters,
                                                     IChromPeak peak, IChromatogram sourceChromatogram)
        {
            double threshold = peak.MaxY * apseParameters.PeakHeightThreshold / 100.0;
            IXYStore store = sourceChromatogram.XYStore;
            double first = double.NaN, last = double.NaN;
            for (int i = 0; i < sourceChromatogram.Count; i++)
            {
                double x = store.GetX(i);
                if (x >= range.Min && x <= range.Max && store.GetY(i) >= threshold)
                {
                    if (double.IsNaN(first)) first = x;
                    last = x;
                }
            }
            if (double.IsNaN(first))
            {
                return range;
            }
            return new MinMaxRange(first, last);
        }
    }
}
