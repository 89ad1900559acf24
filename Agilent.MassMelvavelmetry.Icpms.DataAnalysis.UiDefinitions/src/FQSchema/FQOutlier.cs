/*
 * Names the full-quant outlier table and its columns. The fields are static readonly rather than
 * const, so callers read them at run time and pick up a changed value without being recompiled.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema
{
    public class FQOutlier
    {
        private FQOutlier()
        {
        }

        public static readonly string FQOutlierTableName = "FQOutlier";

        public static readonly string OutlierEnabled = "OutlierEnabled";
        public static readonly string OutlierType = "OutlierType";
        public static readonly string MinimumValue = "MinimumValue";
        public static readonly string MaximumValue = "MaximumValue";
        public static readonly string Reference = "Reference";
        public static readonly string OutlierID = "OutlierID";
    }
}
