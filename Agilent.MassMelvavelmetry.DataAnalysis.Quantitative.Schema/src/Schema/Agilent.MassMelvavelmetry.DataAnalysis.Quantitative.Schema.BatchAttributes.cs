/*
 * Names a band and its column names as string constants. Unlike the table classes, the name
 * constant here is BandName rather than TableName, and its value "Globals" differs from the class
 * name.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Schema
{
    using System;


    
    public sealed class BatchAttributes
    {
        /// <summary>
        /// Code that looks up this band by name must use "Globals", not "BatchAttributes".
        /// </summary>
        public const string BandName = "Globals";

        // Columns
        public const string DataVersion = "DataVersion";
        public const string BatchState = "BatchState";
        public const string BracketingType = "BracketingType";
        public const string SchemaVersion = "SchemaVersion";
        public const string HashCode = "HashCode";
        public const string TimeStamp = "TimeStamp";
        public const string LibraryPathFileName = "LibraryPathFileName";
        public const string NonReferenceWindow = "NonReferenceWindow";
        /// <summary>
        /// NonReferenceWindow and ReferenceWindow each have a companion column named with the
        /// suffix PercentOrMinutes; CorrelationWindow has none.
        /// </summary>
        public const string NonReferenceWindowPercentOrMinutes = "NonReferenceWindowPercentOrMinutes";
        public const string CorrelationWindow = "CorrelationWindow";
        public const string ReferenceWindow = "ReferenceWindow";
        public const string ReferenceWindowPercentOrMinutes = "ReferenceWindowPercentOrMinutes";
        /// <summary>
        /// The three ApplyMultiplier names differ only in their last word: Surrogate, ISTD or
        /// Target.
        /// </summary>
        public const string ApplyMultiplierSurrogate = "ApplyMultiplierSurrogate";
        public const string ApplyMultiplierISTD = "ApplyMultiplierISTD";
        public const string ApplyMultiplierTarget = "ApplyMultiplierTarget";
        public const string IgnorePeaksNotFound = "IgnorePeaksNotFound";
        

        #region Construction/Finalization

        /// <summary>
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        private BatchAttributes()
        {
        }

        #endregion Construction/Finalization
    } // class BatchAttributes
}
