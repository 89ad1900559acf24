/*
 * Holds the shared constants for data access: the author and version strings stamped onto
 * algorithm info, the default chromatogram and spectrum units and value types used by unit
 * conversion, the progress message texts, and the trace switch whose verbose level gates the Start
 * and Finish trace lines.
 */
using System.Diagnostics;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Global constants
    /// </summary>
    static class CGC
    {
        #region Author Name, Version and Description  Functions
        /// <summary>
        /// DataObjectsUtility.CreateAlgorithmInfo passes this and ALGORITHM_VERSION into every
        /// AlgorithmInfo it builds.
        /// </summary>
        public const string AUTHOR_NAME = "Agilent Technologies, Inc.";
        public const string ALGORITHM_VERSION = "1.0";

        #endregion

        #region UnitsConverterMgr private constants
        // Do Not Chnage This Values.
        internal const int XPointIndex = 0;
        internal const int YPointIndex = 1;
        /// <summary>
        /// UnitConverterMgr puts this unit on its internal default PSetUnits and skips conversion
        /// for any non-empty range already in it.
        /// </summary>
        internal const DataUnit DEFAULT_CHROM_X_DATAUNIT = DataUnit.Minute;
        /// <summary>
        /// After an IRange is converted to minutes, UnitConverterMgr gives it this value type.
        /// </summary>
        internal const DataValueType DEFAULT_CHROM_X_DATAVALUETYPE = DataValueType.XAxisTimeBasedDataAcqChromatogram;
        internal const DataUnit DEFAULT_CHROM_Y_DATAUNIT = DataUnit.AbsoluteAbundance;
        internal const DataValueType DEFAULT_CHROM_Y_DATAVALUETYPE = DataValueType.YAxisGeneralAbundance;
        internal const DataUnit DEFAULT_SPEC_X_DATAUNIT = DataUnit.Mz;
        internal const DataValueType DEFAULT_SPEC_X_DATAVALUETYPE = DataValueType.XAxisMSSpectrum;
        #endregion
        #region Progress For Chmrom Prepare
        /// <summary>
        /// Progress messages for the steps of preparing chromatograms.
        /// </summary>
        public const string STR_START = "Starting";
        public const string STR_DONE = "Done preparing chromatograms";
        public const string STR_OPENINGFILE = "Opening file and reading data";
        public const string STR_DONE_OPENINGFILE = "Done opening file";
        public const string STR_CHROMDATACREATIONSTART = "Reading chromatogram information";
        public const string STR_FILLDESCRIPTIONSTART = "Adding description information";
        #endregion
        #region chromrom Prepare
        /// <summary>
        /// Trace switch for debug logging.
        /// </summary>
        public static TraceSwitch TS = new TraceSwitch("CoreDataAccess", "Debugging");
        #endregion
    }
}
