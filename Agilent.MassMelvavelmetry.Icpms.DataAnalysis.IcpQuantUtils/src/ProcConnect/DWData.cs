/*
 * Defines integer command codes from 0 through 32 as public Int32 constants on a class that cannot
 * be instantiated, so codes are compared as plain integers rather than enum members. None of these
 * values falls in the 101 to 117 range of the reply codes declared in Result.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ProcConnect
{
    public class DWData
    {
        /// <summary>
        /// Values run consecutively from 0 with no gaps or repeats, and each name is kept as
        /// spelled, including IsCommnadRunning.
        /// </summary>
        public const Int32 IsProcRunning = 0;
        public const Int32 IsCommnadRunning = 1;
        public const Int32 OpenBatch = 2;
        public const Int32 NewBatch = 3;
        public const Int32 ImportSamples = 4;
        public const Int32 Analyze = 5;
        public const Int32 SaveBatch = 6;
        public const Int32 EditMethod = 7;
        public const Int32 ImportMethod = 8;
        public const Int32 ImportMethodandStd = 9;
        public const Int32 ImportStd = 10;
        public const Int32 ImportMethodFromCal = 11;
        public const Int32 VerifyQCParam = 12;
        public const Int32 IsEditingMethod = 13;
        public const Int32 IsFileOpened = 14;
        public const Int32 GetFQMassList = 15;
        public const Int32 InputAcqKeyword = 16;
        public const Int32 CreateBatchFromCSCalib = 17;
        public const Int32 CreateBatchReport = 18;
        public const Int32 OnlineStart = 19;
        public const Int32 FocusOnDA = 20;
        public const Int32 IsImportSamplesDone = 21;
        public const Int32 GetDADataMode = 22;
        public const Int32 IsSaveBatchDone = 23;
        public const Int32 CloseBatch = 24;
        public const Int32 ExitMethod = 25;
        public const Int32 AcquisitionStart = 26;
        public const Int32 AcquisitionEnd = 27;
        public const Int32 AcquisitionAbort = 28;
        public const Int32 ValidateMethod = 29;
        public const Int32 IsBatchDirty = 30;
        public const Int32 ManualAcqDataEnd = 31;
        public const Int32 UserChange = 32;
        /// <summary>
        /// The private constructor blocks instances, so the type serves only as a holder for these
        /// constants.
        /// </summary>
        private DWData()
        {
        }
    }
}
