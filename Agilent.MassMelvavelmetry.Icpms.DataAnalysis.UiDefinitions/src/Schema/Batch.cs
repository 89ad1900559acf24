namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema
{
    /// <summary>
    /// Contains constants for the Batch table
    /// </summary>
    public class Batch
    {
        /// <summary>
        /// Used to identify the "batch-level" outlier list that is used to
        /// set flags in the peak table
        /// </summary>
        public const string OutlierSummeryKey = "_Outlier_Summary_";
        /// <summary>
        /// Batch-level key for the semi quant outlier list, kept apart from the full quant summary
        /// key above. Like the other consts here, its text is compiled into callers.
        /// </summary>
        public const string SQOutlierSummaryKey = "_SQOutlier_Summary_";
        public const string ReportedElementsWrapper = "ReportedElementsWrapper";
        public const string DilutionWrapper = "DilutionWrapper";

        private Batch()
        {
        }

        #region Attribute Constants

        /// <summary>
        /// Contains constants for Batch Table attributes
        /// </summary>
        public class Attribute
        {
            /// <summary>
            /// Holds only attribute names; never instantiated.
            /// </summary>
            private Attribute(){}
            /// <summary>
            /// Name of the DataVersion attribute
            /// </summary>
            public static readonly string DataVersion = "DataVersion";
            /// <summary>
            /// Name of the BatchState attribute
            /// </summary>
            public static readonly string BatchState = "BatchState";
            /// <summary>
            /// Name of the SchemaVersion attribute
            /// </summary>
            public static readonly string SchemaVersion = "SchemaVersion";
            /// <summary>
            /// Name of the HashCode attribute
            /// </summary>
            /// <remarks>Used to prevent users from editing the baseline after subtraction has already performed</remarks>
            public static readonly string HashCode = "HashCode";
			/// <summary>
			/// Name of the TimeStamp attribute
			/// </summary>
			public static readonly string TimeStamp = "TimeStamp";

            /// <summary>
            /// Each window value has a companion PercentOrMinutes attribute saying which unit it is
            /// in; read them together.
            /// </summary>
            public static readonly string NonReferenceWindow = "NonReferenceWindow";
            public static readonly string NonReferenceWindowPercentOrMinutes = "NonReferenceWindowPercentOrMinutes";

            public static readonly string CorrelationWindow = "CorrelationWindow";

            public static readonly string ReferenceWindow = "ReferenceWindow";
            public static readonly string ReferenceWindowPercentOrMinutes = "ReferenceWindowPercentOrMinutes";

            public static readonly string ApplyMultiplierSurrogate = "ApplyMultiplierSurrogate";
            public static readonly string ApplyMultiplierISTD = "ApplyMultiplierISTD";
            public static readonly string ApplyMultiplierTarget = "ApplyMultiplierTarget";
            public static readonly string IgnorePeaksNotFound = "IgnorePeaksNotFound";

            /// <summary>
            /// Name of the default band (virtual set of attributes)
            /// </summary>
            public static readonly string BandName = "Globals";
        }
        #endregion


        #region Table and Column Constants

        /// <summary>
        /// Name of the batch table
        /// </summary>
        public static readonly string BatchTableName = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchTableName; 

        /// <summary>
        /// Name of the batch id column in the batch table
        /// </summary>
        public static readonly string BatchID = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchBatchID;
        /// <summary>
        /// Name of the sample ID column's id in the batch Table
        /// </summary>
        public static readonly string SampleID = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchSampleID;
        /// <summary>
        /// Name of the sample name column in the batch table 
        /// </summary>
        public static readonly string SampleName = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchSampleName;
        /// <summary>
        /// Name of the sample position column in the batch table 
        /// </summary>
        public static readonly string SamplePosition = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchSamplePosition;
        /// <summary>
        /// Name of the sample type column in the batch table 
        /// </summary>
        public static readonly string SampleType = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchSampleType;
        /// <summary>
        /// Name of the leveln name columns in the batch table 
        /// </summary>
        public static readonly string LevelName = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchLevelName;
        /// <summary>
        /// Name of the data path name columns in the batch table 
        /// </summary>
        public static readonly string DataPathName = "DataPathName";
        /// <summary>
        /// Name of the data file name column in the batch table 
        /// </summary>
        public static readonly string DataFileName = "DataFileName";
        /// <summary>
        /// Name of the dilution column in the batch table 
        /// </summary>
        public static readonly string Dilution = "Dilution";
        /// <summary>
        /// Name of the equilbration time column in the batch table 
        /// </summary>
        public static readonly string EquilibrationTime = "EquilibrationTime";
        /// <summary>
        /// Name of the injector volume column in the batch table 
        /// </summary>
        public static readonly string InjectorVolume = "InjectorVolume";
        /// <summary>
        /// Name of the sample amount column in the batch table 
        /// </summary>
        public static readonly string SampleAmount = "SampleAmount";
        /// <summary>
        /// Name of the total sample amount column in the batch table 
        /// </summary>
        public static readonly string TotalSampleAmount = "TotalSampleAmount";
        /// <summary>
        /// Name of the Quantitation message column in the batch table 
        /// </summary>
        public static readonly string QuantitationMessage = "QuantitationMessage";
        /// <summary>
        /// Name of the acquisition date time column in the batch table 
        /// </summary>
        public static readonly string AcqDateTime = "AcqDateTime";
        /// <summary>
        /// Name of the acquisition method column in the batch table 
        /// </summary>
        public static readonly string AcqMethod = "AcqMethodFileName";
        /// <summary>
        /// Name of the date and time when the batch was analyzed by the data analysis
        /// </summary>
        public static readonly string DADateTime = "DADateTime";
         /// <summary>
        /// Name of the comment column in the batch table 
        /// </summary>
        public static readonly string Comment = "Comment";
        /// <summary>
        /// Name of the sample information column in the batch table 
        /// </summary>
        public static readonly string SampleInformation = "SampleInformation";
        /// <summary>
        /// Name of the operator name column in the batch table 
        /// </summary>
        public static readonly string OperatorName = "OperatorName";
        /// <summary>
        /// Name of the internal standard concentration column in the batch table 
        /// </summary>
        public static readonly string ISTDConcentration = "ISTDConcentration";
        /// <summary>
        /// Name of the auto dilution factor column in the batch table 
        /// </summary>
        public static readonly string AutoDilutionFactor = "AutoDilutionFactor";
        /// <summary>
        /// Name of the preparation dilution factor column in the batch table 
        /// </summary>
        public static readonly string PreparationDilutionFactor = "PreparationDilutionFactor";
        /// <summary>
        /// Name of the calibration method used column in the batch table 
        /// </summary>
        public static readonly string CalibrationMethod = "CalibrationMethod";
        /// <summary>
        /// Name of the Calibration title column in the batch table
        /// </summary>
        public static readonly string CalibrationTitle = "CalibrationTitle";
        /// <summary>
        /// Name of the mass melvavelmeter detector mode column in the batch table 
        /// </summary>
        public static readonly string DataModeOfSample = "DataModeOfSample";
        /// <summary>
        /// Name of the background file (DAB) name column in the batch table 
        /// </summary>
        public static readonly string BkgndFileName = "BkgndFileName";
        /// <summary>
        /// Name of the Interference correction file name column in the batch table 
        /// </summary>
        public static readonly string InterferenceCorFileName = "InterferenceCorFileName";
        /// <summary>
        /// Name of the Interference correction mode column in the batch table 
        /// </summary>
        public static readonly string InterferenceCorrection = "InterferenceCorrection";
        /// <summary>
        /// Name of the full quantitation blank file (DIL) name column in the batch table 
        /// </summary>
        public static readonly string FQBlkFileName = "FQBlkFileName";
       /// <summary>
        /// Name of the semi quantitation blank file (DIL) name column in the batch table 
        /// </summary>
        public static readonly string SQBlkFileName = "SQBlkFileName";
        /// <summary>
        /// Name of the semi quantitation standard file (DIL) name column in the batch table 
        /// </summary>
        public static readonly string SQStdFileName = "SQStdFileName";        
        /// <summary>
        /// Name of the semi quanitation ISTD file (DIL) name column in the batch table 
        /// </summary>
        public static readonly string SQISTDFileName = "SQISTDFileName";
        /// <summary>
        /// Name of the isotope ratio standard file (DIR) name column in the batch table 
        /// </summary>
        public static readonly string IRStdFileName = "IRStdFileName";
        /// <summary>
        /// Name of the isotope dilution standard file (DIL) name column in the batch table 
        /// </summary>
        public static readonly string IDStdFileName = "IDStdFileName";  
        /// <summary>
        /// Name of the background rejected masses column in the batch table 
        /// </summary>
        public static readonly string BkgndRejectedMasses = "BkgndRejectedMasses";
        /// <summary>
        /// Name of the semi quantitation unit column in the batch table 
        /// </summary>
        public static readonly string SQUnit = "SQUnit";
        /// <summary>
        /// Name of the semi quantitation ISTD mass spec detector mode column in the batch table 
        /// </summary>
        public static readonly string SQISTDMode = "SQISTDMode";

        /// <summary>
        /// Name of the ISTD file name (DIL) used for chrom processing column in the batch table 
        /// </summary>
        public static readonly string ChISTDFileName = "ChISTDFileName";
        /// <summary>
        /// Name of the semi quanitation minimum count per second column in the batch table 
        /// </summary>
        public static readonly string SQMinCPS = "SQMinCPS";
        /// <summary>
        /// Name of the semi quantitation tuning step column in the batch table 
        /// </summary>
        public static readonly string SQTuneStep = "SQTuneStep";
        /// <summary>
        /// Name of the semi quantitation used data column in the batch table 
        /// </summary>
        public static readonly string SQUsedData = "SQUsedData";
        /// <summary>
        /// Name of the full quanitation flag column in the batch table
        /// </summary>
        public static readonly string FullQuantAnalysis = "FullQuantAnalysis";
        /// <summary>
        /// Name of the semi quantitation flag column in the batch table
        /// </summary>
        public static readonly string SemiQuantAnalysis = "SemiQuantAnalysis";
        /// <summary>
        /// Name of the QCCheck analysis flag column in the batch table
        /// </summary>
        public static readonly string QCCheck = "QCCheck";
        /// <summary>
        /// Name of the isotope ratio flag column in the batch table
        /// </summary>
        public static readonly string IsotopeRatioAnalysis = "IsotopeRatioAnalysis";
        /// <summary>
        /// Name of the isotope isotope dilution flag column in the batch table
        /// </summary>
        public static readonly string IsotopeDilutionAnalysis = "IsotopeDilutionAnalysis";
        /// <summary>
        /// Name of the full quantitation report template file
        /// </summary>
        public static readonly string FQReportTemplate = "FQReportTemplate";
        /// <summary>
        /// Name of the semi quantitation report template file
        /// </summary>
        public static readonly string SQReportTemplate = "SQReportTemplate";
        /// <summary>
        /// Name of the isotope ratio report template file
        /// </summary>
        public static readonly string IRReportTemplate = "IRReportTemplate";
        /// <summary>
        /// Name of the isotope dilution report template file
        /// </summary>
        public static readonly string IDReportTemplate = "IDReportTemplate";
        /// <summary>
        /// Name of the Work list action column name in the Batch table
        /// </summary>
        public static readonly string WorkListAction = "WorkListAction";
        
        /// <summary>
        /// Name of the fixed ISTD Concentration
        /// </summary>
        public static readonly string CalibFixISTDConc = "CalibFixISTDConc";
        /// <summary>
        /// Name of the Display Weight
        /// </summary>
        public static readonly string CalibWeightDisplay = "CalibWeightDisplay";
        /// <summary>
        /// Name of the Virtual ISTD Display
        /// </summary>
        public static readonly string VirtualISTDDisplay = "VirtualISTDDisplay";

		/// <summary>
		/// Name of the Display Format.
		/// </summary>
		public static readonly string DisplayFormat = "DisplayFormat";

		/// <summary>
		/// Name of the QC fail criteria number.
		/// </summary>
		public static readonly string QCFailCriteriaNumber = "QCFailCriteriaNumber";

		/// <summary>
		/// Name of the visual fit.
		/// </summary>
		public static readonly string VISFit = "VISFit";

		/// <summary>
		/// Name of the Calibration Display Configuration.
		/// </summary>
		/// <remarks>Config for analysis Methods, Background Substraction Mode, Enabled Isotopes and Report Template Files 
		/// used for worklist reporting </remarks>
		public static readonly string CalibDisplayConfig = "CalibDisplayConfig";

        /// <summary>
        /// Name of the analysis Mode.
        /// </summary>        
        public static readonly string AnalysisMode = "AnalysisMode";

        /// <summary>
        /// Name of the background subtraction mode.
        /// </summary>
        public static readonly string BkgndSubtractionMode = "BkgndSubtractionMode";

        /// <summary>
        /// Name of the Enabled Analysis Methods "; " delimited Enabled Isotopes for FQ/SQ.
        /// </summary>
        public static readonly string EnabledAnalysisMethods = "EnabledAnalysisMethods";
        
        /// <summary>
        /// Name of the report template files list "; " delimited file : pathes. 
        /// </summary>
        public static readonly string ReportTemplateFiles = "ReportTemplateFiles";
        /// <summary>
        /// Name of the report template files list "; " delimited file : pathes. 
        /// </summary>
        public static readonly string BatchReportTemplateFiles = "BatchReportTemplateFiles";

        /// <summary>
        /// Name of the disabled flag.
        /// </summary>
        public static readonly string Disabled = "Disabled";

        /// <summary>
        /// Name of the calibration execution order.
        /// </summary>
        public static readonly string CalibrationExecutionOrder = "CalibrationExecutionOrder";

        /// <summary>
        /// Name of the Auto Dilution Factor.
        /// </summary>
        public static readonly string AutoDilution = "AutoDilution";

        /// <summary>
        /// Name of the Total Dilution Factor.
        /// </summary>
        public static readonly string TotalDilution = "TotalDilution";
        /// <summary>
        /// Name of the SQ Minumum Count Per Second To Report batch setup item.
        /// </summary>
        public static readonly string SQMinimumCPSToReport = "SQMinimumCPSToReport";

        /// <summary>
        /// Name of the IS Concentration Level
        /// </summary>
        public static readonly string ISTDConcLevel = "ISTDConcLevel";

        /// <summary>
        /// Name of the Reserved ISTD refernece file of IS Signal Drift Correction
        /// </summary>
        public static readonly string ISTDRefDataFileName = "ISTDRefDataFileName";

        /// <summary>
        /// Name of the Fixed ISTD reference file setting of IS Signal Drift Correction
        /// </summary>
        public static readonly string FixISTDRefDataFile = "FixISTDRefDataFile";

        /// <summary>
        /// Name of the CalibrationID that used to be associated with batch-stored Dilution[Wrapper] batch attribute.
        /// </summary>
        public static readonly string CalibrationID = "CalibrationID";

        /// <summary>
        /// Name of the process order of Calibration in a batch
        /// </summary>
        public static readonly string ProcessOrder = "ProcessOrder";

        /// <summary>
        /// ';' seperated elements (including ISTD) to be reported.
        /// </summary>
        public static readonly string ReportedElements = "ReportedElements";

        /// <summary>
        /// Workist sample's generate report consent.
        /// </summary>
        public static readonly string WorklistGenerateReport = "WorklistGenerateReport";

        /// <summary>
        /// Sits beside WorklistGenerateReport among the worklist settings.
        /// </summary>
        public static readonly string WorklistCustomAction = "WorklistCustomAction";

        #region outlier configuration

        /// <summary>
        /// Name of the outlier configuration log text.
        /// </summary>
        public static readonly string AcqKeyword = "AcqKeyword";

        /// <summary>
        /// Name of the outlier configuration log text.
        /// </summary>
        public static readonly string SpecificProcKeyword = "SpecificProcKeyword";

        #endregion

        /// <summary>
        /// Name of the Chromatography Recalibration Level
        /// </summary>
        public static readonly string ChromRecalibLevel = "ChromRecalibLevel";

        /// <summary>
        /// Name of the Chromatography Retention Time Labeled Recalibration setting.
        /// </summary>
        public static readonly string ChromRetentionTimeUpdate = "ChromRetentionTimeUpdate";

        /// <summary>
        /// Name of the Chromatography Qualifier Ratio Labeled Recalibration setting.
        /// </summary>
        public static readonly string ChromQualifierRatioUpdate = "ChromQualifierRatioUpdate";

        /// <summary>
        /// Name of the QuickFQBatchReport selection.
        /// </summary>
        public static readonly string QuickFQBatchReport = "QuickFQBatchReport";

		/// <summary>
		/// Name of the Tune File info
		/// </summary>
		public static readonly string TuneFileInfo = "TuneFileInfo";
		#endregion
    }
}
