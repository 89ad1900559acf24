namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CalCurveSchema {
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

	internal class SampleInfo {
		internal const string CalculatedConcentration = "CalculatedConcentration";
		internal const string Ratio = "Ratio";
		internal const string ConcentrationRSD = "ConcentrationRSD";
        internal const string CurrentSample = "CurrentSample";
        
        private SampleInfo()
        {
        }

        internal static string SampleInfoTableName = "SampleInfo";

        internal static string SampleInfoID = "SampleInfoID";

        internal static string BatchID = SchemaConsts.BatchBatchID;

        internal static string SampleID = SchemaConsts.BatchSampleID;

        internal static string CompoundID = SchemaConsts.CalibrationCompoundID;

        internal static string LevelID = SchemaConsts.CalibrationLevelID;

        internal static string CalibrationID = Schema.Calibration.CalibrationID;

        internal static string AverageRawCountOrCPS = Schema.TargetCompound.AverageRawCountOrCPS;

        internal static string DetectorMode = Schema.TargetCompound.DetectorMode;
    }
}
