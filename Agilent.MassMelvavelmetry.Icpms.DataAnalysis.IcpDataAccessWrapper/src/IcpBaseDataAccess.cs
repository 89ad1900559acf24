using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read access to a single sample data file: chromatograms, spectra, tune steps and scan
    /// rejection flags.
    /// </summary>
    public interface IIcpBaseDataAccess
    {
        string SampleDataPath
        {
            get;
        }

        IBDAFileInformation FileInformation
        {
            get;
        }
 
        /// <summary>
        /// Time of the last access to the sample data.
        /// </summary>
        System.DateTime LastAccessTime { get; }

        /// <summary>
        /// Is the BDA currently open for access?
        /// </summary>
        /// <value>True if BDA is open and can be accessed, false otherwise.</value>
        bool IsOpen { get; }

        MeasurementType MeasurementType
        {
            get;
        }

        /// <summary>
        /// Table of rejection flags for scans, which can be read or replaced.
        /// </summary>
        System.Data.DataTable RejectionFlagTable
        {
            get;
            set;
        }

        /// <summary>
        /// CloseSampleData closes the references to the sample data file.
        /// </summary>
        void CloseSampleData();

        /// <summary>
        /// Gets a TIC chromatogram for the entire run.
        /// </summary>
        /// <param name="rtUnit">The units of the retention time of the x pts.</param>
        /// <returns>TIC chromatogram; null if no TIC chromatogram found.</returns>
        IChromatogram GetTIC(DataUnit rtUnit);

        /// <summary>
        /// Gets a TIC chromatogram for the the specified range.
        /// </summary>
        /// <param name="rtMin">Lowest retention the time which the chromatogram will include.</param>
        /// <param name="rtMax">Highest retention the time which the chromatogram will include.</param>
        /// <param name="rtUnit">The units of the retention time of the x pts.</param>
        /// <returns>TIC chromatogram; null if no TIC chromatogram found.</returns>
        IChromatogram GetTIC(double rtMin, double rtMax, DataUnit rtUnit);

        /// <summary>
        /// Get average spectrum for single tune step.
        /// </summary>
        /// <param name="tuneStep">Number of tune step.</param>
        ISpectrum GetAverageSpectrum(int tuneStep);

        /// <summary>
        /// Get average spectrum for single tune step with a background spectrum subtracted.
        /// </summary>
        /// <param name="tuneStep">Number of tune step.</param>
        /// <param name="bkgSpectrum">Background spectrum</param>
        ISpectrum GetAverageSpectrum(int tuneStep, ISpectrum bkgSpectrum);

        /// <summary>
        /// Get average spectrum for a range of time.
        /// </summary>
        /// <param name="rtStart">Start of time range.</param>
        /// <param name="rtEnd">End of time range.</param>
        /// <param name="rtUnit">Unit of time range.</param>
        ISpectrum GetAverageSpectrum(double rtStart, double rtEnd, DataUnit rtUnit);

        /// <summary>
        /// Get spectrum given parameter set
        /// </summary>
        /// <param name="paramSet">Parameter set for spectrum extraction</param>
        ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet);

        /// <summary>
        /// Gets a spectrum for a particular tune step and replicate.
        /// </summary>
        /// <param name="tuneStep">Tune Step number of spectrum.</param>
        /// <param name="replicate">Replicate number of spectrum.</param>
        ISpectrum GetSpectrum(int tuneStep, int replicate);

        /// <summary>
        /// Gets a spectrum for a particular tune step and replicate with a background spectrum subtracted.
        /// </summary>
        /// <param name="tuneStep">Tune Step number of spectrum.</param>
        /// <param name="replicate">Replicate number of spectrum.</param>
        /// <param name="bkgSpectrum">Background spectrum</param>
        ISpectrum GetSpectrum(int tuneStep, int replicate, ISpectrum bkgSpectrum);

        /// <summary>
        /// Get the time range from the beginning to the end of the quantitation run.
        /// </summary>
        RangeCollection GetTimeSegmentRanges();

        /// <summary>
        /// Number of scans in the time segment of the given tune step.
        /// </summary>
        int GetTimeSegmentScans(int tuneStep);

        /// <summary>
        /// Returns the min and max retention times for the run 
        /// </summary>
        /// <returns>IRange containing min and max RT's</returns>
        IRange GetChromatographicRange();


        /// <summary>
        /// Get extraction of ions with the specified mass.
        /// </summary>
        /// <param name="mass">mass of ions to extract.</param>
        /// <param name="rtUnit">The desired time units of the chromatogram X points.</param>
        /// <returns>Chromatogram with specified ions.</returns>
        IChromatogram GetChromatogram(int mass, DataUnit rtUnit);

        /// <summary>
        /// Get extraction of ions with the specified mass over a specified retention time range.
        /// </summary>
        /// <param name="mass">mass of ions to extract.</param>
        /// <param name="rtStart">Start of retention time range.</param>
        /// <param name="rtEnd">End of retention time range.</param>
        /// <param name="rtUnit">The desired time units of the chromatogram X points.</param>
        /// <returns>Chromatogram with specified ions.</returns>
        IChromatogram GetChromatogram(int mass, double rtStart, double rtEnd, DataUnit rtUnit);

        /// <summary>
        /// inCounts chooses whether the chromatogram Y values are given in counts.
        /// </summary>
        IChromatogram GetChromatogram(int mass, double rtStart, double rtEnd, DataUnit rtUnit, bool inCounts);

        /// <summary>
        /// Get a chromatogram of the specific extraction of ions indicated by the parameter set.
        /// </summary>
        /// <param name="paramSet">Parameter set dictating which ions to extract and other filters to apply to spectra during extraction.</param>
        IChromatogram GetChromatogram(IPSetExtractChrom paramSet);

        /// <summary>
        /// Clears the values in the scan rejection flag table.
        /// </summary>
        void ClearScanRejectionFlagValueTable();

        /// <summary>
        /// Maps masses to element names for the given tune step.
        /// </summary>
        Dictionary<double, string> GetElementNameCollection(int tuneStep);
    }

    /// <summary>
    /// Summary description for IIcpDataAccess.
    /// </summary>
    public interface IIcpDataAccess : IIcpBaseDataAccess
    {
        /// <summary>
        /// Overloads taking ids locate the compound or qualifier row and get the same result as the
        /// overloads taking rows.
        /// </summary>
        IChromatogram GetCompoundChromatogram(short compoundId);

        IChromatogram GetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow);

        IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId);

        IChromatogram GetQualifierChromatogram(QuantitationDataSet.TargetQualifierRow qualifierRow);

        ISpectrum GetCompoundSpectrum(short compoundId);

        ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow);

        /// <summary>
        /// With a selected peak, the spectrum covers that peak's span instead of the compound's
        /// window.
        /// </summary>
        ISpectrum GetCompoundSpectrum(short compoundId, IChromPeak selectedPeak);

        ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak);

        ISpectrum GetQualifierSpectrum(short compoundId, short qualifierId);

        ISpectrum GetQualifierSpectrum(QuantitationDataSet.TargetQualifierRow qualifierRow);
    }
}
