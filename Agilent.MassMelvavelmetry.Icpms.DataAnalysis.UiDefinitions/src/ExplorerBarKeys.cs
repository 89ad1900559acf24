/*
 * Holds the keys for explorer-bar task items of the method workflow, each a dotted string under
 * "Method.". Only the open-method entry nests one level deeper, under "Method.Open.".
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ExplorerBarKeys
    {
        public const string MethodOpenMethodAndStandardData = "Method.Open.MethodAndStandardData";
        public const string MethodBasicMethodSetupTasks = "Method.BasicMethodSetupTasks";
        public const string MethodAnalysisMethod = "Method.AnalysisMethod";
        public const string MethodWorklistActions = "Method.WorklistActions";
		public const string MethodAnalyteSetupTasks = "Method.AnalyteSetupTasks";
		public const string MethodOpenStandardDataFile = "Method.OpenStandardDataFile";
		public const string MethodAnalyteList = "Method.AnalyteList";
		public const string MethodFullQuant = "Method.FullQuant";
		public const string MethodSemiQuant = "Method.SemiQuant";
        public const string MethodIsotopeRatio = "Method.IsotopeRatio";
		public const string MethodIsotopeDilution = "Method.IsotopeDilution";
		public const string MethodFullQuantOutlier = "Method.FullQuantOutlier";
		public const string MethodQCParameters = "Method.QCParameters";
        public const string MethodEditReportTemplates = "Method.EditReportTemplates";
        public const string MethodIntegrationParametersSetup = "Method.IntegrationParametersSetup";

        /// <summary>
        /// The private constructor stops instances from being created, so the class only holds its
        /// const keys, which are copied into calling assemblies at compile time.
        /// </summary>
        private ExplorerBarKeys() { }
    }
}
