using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ProcConnect
{
    /// <summary>
    /// Reply codes from the analysis process. They start at 101 so they do not overlap the DWData
    /// command codes, and they come in pairs, one for each outcome.
    /// </summary>
    public class Result
    {
        // ProcStatus console Result
        public const Int32 ProcRunning = (Int32)101;
        public const Int32 NotProcRunning = (Int32)102;
        // CommantStatus console Result
        public const Int32 CommandRunning = (Int32)103;
        public const Int32 NotCommandRunning = (Int32)104;
        // Edit Method Result
        public const Int32 EditingMethod = (Int32)105;
        public const Int32 NotEditingMethod = (Int32)106;
        // Proc Result
        public const Int32 Accomplished = (Int32)107;
        public const Int32 Canceled = (Int32)108;
		// import samples Result
		public const Int32 ImportSamplesDone = (Int32)109;
		public const Int32 ImportSamplesFail = (Int32)110;

        // Result for get DA data mode
        public const Int32 DADataModeSpectrum = (Int32)111;
        public const Int32 DADataModeTimeResolved = (Int32)112;
        public const Int32 DADataModeNuetral = (Int32)113;

        //Result of saving batch
        public const Int32 SaveBatchDone = (Int32)114;
        public const Int32 SaveBatchFail = (Int32)115;

        //Batch dirty or not
        public const Int32 BatchDirty = (Int32)116;
        public const Int32 NotBatchDirty = (Int32)117;

        /// <summary>
        /// Private constructor: the class is only a holder of constants and is never instantiated.
        /// </summary>
        private Result()
        {
        }
    }
}
