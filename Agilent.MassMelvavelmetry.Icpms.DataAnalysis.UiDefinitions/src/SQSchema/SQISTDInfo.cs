/*
 * Column-name strings for a semi-quant internal standard's details; SQISTDID has the same value as
 * in SQISTDGlobal.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema
{
    public class SQISTDInfo 
    {
        /// <summary>
        /// Private so the class only serves its static fields.
        /// </summary>
        private SQISTDInfo()
        {
        }

        public static readonly string SQISTDConcentration = "SQISTDConcentration";
        public static readonly string SQISTDName = "SQISTDName";
        public static readonly string SQISTDID = "SQISTDID";
        public static readonly string SQISTDAtomicNumber = "SQISTDAtomicNumber";
        public static readonly string SQISTDUnit = "SQISTDUnit";
    }
}
