using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Filter for the spectrum: which scan records a spectrum request takes, and which of their
    /// m/z points.
    /// </summary>
    internal class SpectrumFilter : MzFilterBase
    {
        #region fields
        DoubleSet mzOfInterestFilter;
        DoubleSet scanTimeFilter;
        DoubleRange massRange;
        List<int> scanIds;
        IonPolarity ionPolarity;
        int scanTypeValue;
        #endregion fields

        /// <summary>
        /// Empty time ranges, m/z of interest ranges or scan ids, and an unspecified scan type,
        /// do not restrict the scans taken; no mass range takes every point.
        /// </summary>
        internal SpectrumFilter(IPSetExtractSpectrum pset)
        {
            this.mzOfInterestFilter = (pset.MzOfInterestFilter != null) ? new DoubleSet(pset.MzOfInterestFilter) : new DoubleSet();
            this.scanTimeFilter = (pset.ScanRange != null) ? new DoubleSet(pset.ScanRange) : new DoubleSet();
            this.massRange = (pset.MassRange != null && !pset.MassRange.IsEmpty())
                ? new DoubleRange(pset.MassRange)
                : new DoubleRange(double.MinValue, double.MaxValue);
            this.scanIds = pset.ScanIds;
            this.ionPolarity = pset.IonPolarityFilter;
            this.scanTypeValue = (int)pset.MSScanTypeFilter;
        }

        internal DoubleSet MzOfInterestFilter
        {
            get { return this.mzOfInterestFilter; }
        }

        /// <summary>
        /// A scan passes when its time, id, scan type and polarity pass and the record accepts the
        /// filter's m/z of interest.
        /// </summary>
        internal bool Includes(ScanRecord scanRecord)
        {
            bool isIncluded = this.scanTimeFilter.Contains(scanRecord.ScanTime)
                && (this.scanIds == null || this.scanIds.Count == 0 || this.scanIds.Contains(scanRecord.ScanID))
                && (this.scanTypeValue == 0 || (this.scanTypeValue & scanRecord.ScanType) != 0)
                && ((int)this.ionPolarity == scanRecord.IonPolarity || this.ionPolarity == IonPolarity.Either);
            return isIncluded && scanRecord.IsAcceptedBy(this);
        }

        internal override bool Includes(double mzPoint)
        {
            return this.massRange.Contains(mzPoint);
        }
    }
}
