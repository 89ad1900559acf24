/*
 * Names the Batch table and its columns as string constants, so code can refer to them by symbol
 * instead of repeating literals.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    /// <summary>
    /// Each column value equals its member name. BatchID has the same text as
    /// TargetCompound.BatchID.
    /// </summary>
    public sealed class Batch
    {
        public const string TableName = "Batch";

        // Columns
        public const string BatchID = "BatchID";
        /// <summary>
        /// Being const, these values are compiled into every caller, so changing a string needs
        /// those callers rebuilt as well.
        /// </summary>
        public const string DataPathName = "DataPathName";
        public const string DataFileName = "DataFileName";
        public const string Dilution = "Dilution";
        public const string EquilibrationTime = "EquilibrationTime";
        public const string InjectorVolume = "InjectorVolume";
        public const string SampleAmount = "SampleAmount";
        public const string SampleName = "SampleName";
        public const string TotalSampleAmount = "TotalSampleAmount";
        public const string QuantitationMessage = "QuantitationMessage";
        public const string AcqDateTime = "AcqDateTime";
        public const string AcqMethod = "AcqMethod";
        public const string SampleID = "SampleID";
        public const string SamplePosition = "SamplePosition";
        public const string SampleType = "SampleType";

        #region Construction/Finalization

        /// <summary>
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        private Batch()
        {
        }

        #endregion Construction/Finalization
    } // class Batch
}
