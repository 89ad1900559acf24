using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// The data folder of a sample, read through the quant data access: extracted ion and total
    /// ion chromatograms over the whole run and the spectrum of one time.
    /// </summary>
    internal sealed class SampleDataFile : IDisposable
    {
        private QuantDataAccess dataAccess;

        internal SampleDataFile(string path, INumericFormat numberFormat)
        {
            QuantDataAccess access = new QuantDataAccess(numberFormat);
            if (!access.OpenDataFile(path))
            {
                access.Dispose();
                throw new ApplicationCommandException(ExceptionMessages.SampleDirectoryNotFound + path);
            }
            dataAccess = access;
        }

        internal IChromatogram ReadChromatogram(double mzLow, double mzHigh, IonPolarity polarity)
        {
            PSetExtractChrom extract = NewRequest(ChromType.EIC, polarity);
            RangeCollection masses = new RangeCollection();
            masses.Add(new MinMaxRange(mzLow, mzHigh));
            extract.IncludeMassRanges = masses;
            return dataAccess.ReadChromatogram(extract)[0];
        }

        internal IChromatogram ReadTotalIonChromatogram()
        {
            return dataAccess.ReadChromatogram(NewRequest(ChromType.TIC, IonPolarity.Mixed))[0];
        }

        /// <summary>The spectrum of the scan nearest the time (a time range of zero width).</summary>
        internal ISpectrum ReadSpectrum(double time)
        {
            PSetExtractSpectrum request = new PSetExtractSpectrum();
            RangeCollection scanRange = new RangeCollection();
            scanRange.Add(new MinMaxRange(time, time));
            request.ScanRange = scanRange;
            request.MSScanTypeFilter = MSScanType.All;
            request.IonPolarityFilter = IonPolarity.Mixed;
            return dataAccess.ReadSpectrum(request)[0];
        }

        private static PSetExtractChrom NewRequest(ChromType type, IonPolarity polarity)
        {
            PSetExtractChrom extract = new PSetExtractChrom();
            extract.ChromatogramType = type;
            extract.MSScanTypeFilter = MSScanType.All;
            extract.IonPolarityFilter = polarity;
            extract.ScanRange = new MinMaxRange(0.0, double.MaxValue);
            return extract;
        }

        public void Dispose()
        {
            if (dataAccess != null)
            {
                dataAccess.Dispose();
                dataAccess = null;
            }
        }
    }
}
