/*
 * Holds the column-name strings for semi-quant ISTD global settings; the private constructor
 * prevents instances.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema
{
    public class SQISTDGlobal
    {
        private SQISTDGlobal()
        {
        }

        public static readonly string SQISTDMode = "SQISTDMode";
        public static readonly string SQISTDID = "SQISTDID";
    }
}
