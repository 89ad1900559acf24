namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string APRCaption_BatchFolder {
            get {
                return ResourceManager.GetString("APRCaption_BatchFolder", resourceCulture);
            }
        }
        
        internal static string APRCaption_Method {
            get {
                return ResourceManager.GetString("APRCaption_Method", resourceCulture);
            }
        }
        
        internal static string APRCaption_Signal {
            get {
                return ResourceManager.GetString("APRCaption_Signal", resourceCulture);
            }
        }
        
        internal static string APRGridHeaderCaption_Area {
            get {
                return ResourceManager.GetString("APRGridHeaderCaption_Area", resourceCulture);
            }
        }
        
        internal static string APRGridHeaderCaption_Height {
            get {
                return ResourceManager.GetString("APRGridHeaderCaption_Height", resourceCulture);
            }
        }
        
        internal static string APRGridHeaderCaption_PeakNumber {
            get {
                return ResourceManager.GetString("APRGridHeaderCaption_PeakNumber", resourceCulture);
            }
        }
        
        internal static string APRGridHeaderCaption_PercentOfTotalArea {
            get {
                return ResourceManager.GetString("APRGridHeaderCaption_PercentOfTotalArea", resourceCulture);
            }
        }
        
        internal static string APRGridHeaderCaption_RT {
            get {
                return ResourceManager.GetString("APRGridHeaderCaption_RT", resourceCulture);
            }
        }
        
        internal static string AddSamples_Label {
            get {
                return ResourceManager.GetString("AddSamples_Label", resourceCulture);
            }
        }
        
        internal static string AddSamples_Title {
            get {
                return ResourceManager.GetString("AddSamples_Title", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_AnalysisFile {
            get {
                return ResourceManager.GetString("BatchReportCaption_AnalysisFile", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_AnayteTable {
            get {
                return ResourceManager.GetString("BatchReportCaption_AnayteTable", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_Batch {
            get {
                return ResourceManager.GetString("BatchReportCaption_Batch", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_Excess {
            get {
                return ResourceManager.GetString("BatchReportCaption_Excess", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_ISTDTable {
            get {
                return ResourceManager.GetString("BatchReportCaption_ISTDTable", resourceCulture);
            }
        }
        
        internal static string BatchReportCaption_RecorveryPercent {
            get {
                return ResourceManager.GetString("BatchReportCaption_RecorveryPercent", resourceCulture);
            }
        }
        
        internal static string BatchReportFormat_TuneStepFile {
            get {
                return ResourceManager.GetString("BatchReportFormat_TuneStepFile", resourceCulture);
            }
        }
        
        internal static string BatchReportMag_Promt {
            get {
                return ResourceManager.GetString("BatchReportMag_Promt", resourceCulture);
            }
        }
        
        internal static string BatchReportRjctCaption {
            get {
                return ResourceManager.GetString("BatchReportRjctCaption", resourceCulture);
            }
        }
        
        internal static string BatchReportTitle_FQ {
            get {
                return ResourceManager.GetString("BatchReportTitle_FQ", resourceCulture);
            }
        }
        
        internal static string Caption_TICSignal {
            get {
                return ResourceManager.GetString("Caption_TICSignal", resourceCulture);
            }
        }
        
        internal static string CloseBatch_Msg {
            get {
                return ResourceManager.GetString("CloseBatch_Msg", resourceCulture);
            }
        }
        
        internal static string CloseBatch_Title {
            get {
                return ResourceManager.GetString("CloseBatch_Title", resourceCulture);
            }
        }
        
        internal static string CompoundKeyCaption_Spectrum {
            get {
                return ResourceManager.GetString("CompoundKeyCaption_Spectrum", resourceCulture);
            }
        }
        
        internal static string CompoundKeyCaption_TRA {
            get {
                return ResourceManager.GetString("CompoundKeyCaption_TRA", resourceCulture);
            }
        }
        
        internal static string ConsoleCopyright {
            get {
                return ResourceManager.GetString("ConsoleCopyright", resourceCulture);
            }
        }
        
        internal static string CreateTemplate_Prompt {
            get {
                return ResourceManager.GetString("CreateTemplate_Prompt", resourceCulture);
            }
        }
        
        internal static string DlgFilter_CSCalib {
            get {
                return ResourceManager.GetString("DlgFilter_CSCalib", resourceCulture);
            }
        }
        
        internal static string DlgFilter_CsvFileName {
            get {
                return ResourceManager.GetString("DlgFilter_CsvFileName", resourceCulture);
            }
        }
        
        internal static string DlgFilter_ExcelFilName {
            get {
                return ResourceManager.GetString("DlgFilter_ExcelFilName", resourceCulture);
            }
        }
        
        internal static string DlgFilter_ImportSamplesFromBach {
            get {
                return ResourceManager.GetString("DlgFilter_ImportSamplesFromBach", resourceCulture);
            }
        }
        
        internal static string DlgFilter_QC {
            get {
                return ResourceManager.GetString("DlgFilter_QC", resourceCulture);
            }
        }
        
        internal static string DlgFilter_StdData {
            get {
                return ResourceManager.GetString("DlgFilter_StdData", resourceCulture);
            }
        }
        
        internal static string DlgFilter_TabFileName {
            get {
                return ResourceManager.GetString("DlgFilter_TabFileName", resourceCulture);
            }
        }
        
        internal static string DlgTitle_CSCalib {
            get {
                return ResourceManager.GetString("DlgTitle_CSCalib", resourceCulture);
            }
        }
        
        internal static string DlgTitle_ExportGraphics {
            get {
                return ResourceManager.GetString("DlgTitle_ExportGraphics", resourceCulture);
            }
        }
        
        internal static string DlgTitle_ExportSummary {
            get {
                return ResourceManager.GetString("DlgTitle_ExportSummary", resourceCulture);
            }
        }
        
        internal static string DlgTitle_ExportTransposition {
            get {
                return ResourceManager.GetString("DlgTitle_ExportTransposition", resourceCulture);
            }
        }
        
        internal static string DlgTitle_ImportSampleFromBatch {
            get {
                return ResourceManager.GetString("DlgTitle_ImportSampleFromBatch", resourceCulture);
            }
        }
        
        internal static string DlgTitle_NewBatch {
            get {
                return ResourceManager.GetString("DlgTitle_NewBatch", resourceCulture);
            }
        }
        
        internal static string DlgTitle_SelectDataFileFolder {
            get {
                return ResourceManager.GetString("DlgTitle_SelectDataFileFolder", resourceCulture);
            }
        }
        
        internal static string DlgTitle_StandardData {
            get {
                return ResourceManager.GetString("DlgTitle_StandardData", resourceCulture);
            }
        }
        
        internal static string ErrMessage_PrinterInvalid {
            get {
                return ResourceManager.GetString("ErrMessage_PrinterInvalid", resourceCulture);
            }
        }
        
        internal static string ErrMsg_AddIn {
            get {
                return ResourceManager.GetString("ErrMsg_AddIn", resourceCulture);
            }
        }
        
        internal static string Export_Msg {
            get {
                return ResourceManager.GetString("Export_Msg", resourceCulture);
            }
        }
        
        internal static string Export_Title {
            get {
                return ResourceManager.GetString("Export_Title", resourceCulture);
            }
        }
        
        internal static string Filter_BatchFile {
            get {
                return ResourceManager.GetString("Filter_BatchFile", resourceCulture);
            }
        }
        
        internal static string Filter_BatchFolder {
            get {
                return ResourceManager.GetString("Filter_BatchFolder", resourceCulture);
            }
        }
        
        internal static string Filter_Bmp {
            get {
                return ResourceManager.GetString("Filter_Bmp", resourceCulture);
            }
        }
        
        internal static string Filter_ColumnsSettingsFile {
            get {
                return ResourceManager.GetString("Filter_ColumnsSettingsFile", resourceCulture);
            }
        }
        
        internal static string Filter_Emf {
            get {
                return ResourceManager.GetString("Filter_Emf", resourceCulture);
            }
        }
        
        internal static string Filter_ExcelFile {
            get {
                return ResourceManager.GetString("Filter_ExcelFile", resourceCulture);
            }
        }
        
        internal static string Filter_GraphicsSettingsFile {
            get {
                return ResourceManager.GetString("Filter_GraphicsSettingsFile", resourceCulture);
            }
        }
        
        internal static string Filter_LayoutFile {
            get {
                return ResourceManager.GetString("Filter_LayoutFile", resourceCulture);
            }
        }
        
        internal static string Filter_MethodFile {
            get {
                return ResourceManager.GetString("Filter_MethodFile", resourceCulture);
            }
        }
        
        internal static string Filter_QCSample {
            get {
                return ResourceManager.GetString("Filter_QCSample", resourceCulture);
            }
        }
        
        internal static string Filter_SQFile {
            get {
                return ResourceManager.GetString("Filter_SQFile", resourceCulture);
            }
        }
        
        internal static string Filter_StandardDataFile {
            get {
                return ResourceManager.GetString("Filter_StandardDataFile", resourceCulture);
            }
        }
        
        internal static string Filter_TemplateFile {
            get {
                return ResourceManager.GetString("Filter_TemplateFile", resourceCulture);
            }
        }
        
        internal static string Format_EICSignal {
            get {
                return ResourceManager.GetString("Format_EICSignal", resourceCulture);
            }
        }
        
        internal static string HeaderTitle_AreaPercentReport {
            get {
                return ResourceManager.GetString("HeaderTitle_AreaPercentReport", resourceCulture);
            }
        }
        
        internal static string ISTD_Suffix {
            get {
                return ResourceManager.GetString("ISTD_Suffix", resourceCulture);
            }
        }
        
        internal static string Msg_CannotImportMethodChrom {
            get {
                return ResourceManager.GetString("Msg_CannotImportMethodChrom", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedThresholdRowNumber {
            get {
                return ResourceManager.GetString("Msg_ExceedThresholdRowNumber", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedsMaxColumnNumber {
            get {
                return ResourceManager.GetString("Msg_ExceedsMaxColumnNumber", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedsMaxRowNumber {
            get {
                return ResourceManager.GetString("Msg_ExceedsMaxRowNumber", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedsMaxTranspositionNumber {
            get {
                return ResourceManager.GetString("Msg_ExceedsMaxTranspositionNumber", resourceCulture);
            }
        }
        
        internal static string Msg_ExcelNotFound {
            get {
                return ResourceManager.GetString("Msg_ExcelNotFound", resourceCulture);
            }
        }
        
        internal static string Msg_ImportAppropriateMode {
            get {
                return ResourceManager.GetString("Msg_ImportAppropriateMode", resourceCulture);
            }
        }
        
        internal static string Msg_ImportInvalidDataMode {
            get {
                return ResourceManager.GetString("Msg_ImportInvalidDataMode", resourceCulture);
            }
        }
        
        internal static string Msg_ImportMethodError {
            get {
                return ResourceManager.GetString("Msg_ImportMethodError", resourceCulture);
            }
        }
        
        internal static string Msg_ImportNoAvailableSample {
            get {
                return ResourceManager.GetString("Msg_ImportNoAvailableSample", resourceCulture);
            }
        }
        
        internal static string Msg_ImportNoSample {
            get {
                return ResourceManager.GetString("Msg_ImportNoSample", resourceCulture);
            }
        }
        
        internal static string Msg_ImportSampleAlreadyExist {
            get {
                return ResourceManager.GetString("Msg_ImportSampleAlreadyExist", resourceCulture);
            }
        }
        
        internal static string Msg_ImportSampleAlreadyExistOverwrite {
            get {
                return ResourceManager.GetString("Msg_ImportSampleAlreadyExistOverwrite", resourceCulture);
            }
        }
        
        internal static string Msg_ImportSampleSameBatchError {
            get {
                return ResourceManager.GetString("Msg_ImportSampleSameBatchError", resourceCulture);
            }
        }
        
        internal static string Msg_ImportYesOrNo {
            get {
                return ResourceManager.GetString("Msg_ImportYesOrNo", resourceCulture);
            }
        }
        
        internal static string Msg_InvalidSampleID {
            get {
                return ResourceManager.GetString("Msg_InvalidSampleID", resourceCulture);
            }
        }
        
        internal static string Msg_MethodValidationErrors {
            get {
                return ResourceManager.GetString("Msg_MethodValidationErrors", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseEnterValidNumber {
            get {
                return ResourceManager.GetString("Msg_PleaseEnterValidNumber", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectAValue {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectAValue", resourceCulture);
            }
        }
        
        internal static string Msg_ProcessBeforeSave {
            get {
                return ResourceManager.GetString("Msg_ProcessBeforeSave", resourceCulture);
            }
        }
        
        internal static string Msg_SaveAsNameError {
            get {
                return ResourceManager.GetString("Msg_SaveAsNameError", resourceCulture);
            }
        }
        
        internal static string Msg_TabulatePathInvalid {
            get {
                return ResourceManager.GetString("Msg_TabulatePathInvalid", resourceCulture);
            }
        }
        
        internal static string NewBatch_Msg {
            get {
                return ResourceManager.GetString("NewBatch_Msg", resourceCulture);
            }
        }
        
        internal static string NewBatch_Title {
            get {
                return ResourceManager.GetString("NewBatch_Title", resourceCulture);
            }
        }
        
        internal static string NotFoundBlankReport_Prompt {
            get {
                return ResourceManager.GetString("NotFoundBlankReport_Prompt", resourceCulture);
            }
        }
        
        internal static string OpenBatch_Msg {
            get {
                return ResourceManager.GetString("OpenBatch_Msg", resourceCulture);
            }
        }
        
        internal static string OpenBatch_Title {
            get {
                return ResourceManager.GetString("OpenBatch_Title", resourceCulture);
            }
        }
        
        internal static string OpenExcelFile_Msg {
            get {
                return ResourceManager.GetString("OpenExcelFile_Msg", resourceCulture);
            }
        }
        
        internal static string OpenExcelFile_Title {
            get {
                return ResourceManager.GetString("OpenExcelFile_Title", resourceCulture);
            }
        }
        
        internal static string OpenMethod_Label {
            get {
                return ResourceManager.GetString("OpenMethod_Label", resourceCulture);
            }
        }
        
        internal static string OpenMethod_Title {
            get {
                return ResourceManager.GetString("OpenMethod_Title", resourceCulture);
            }
        }
        
        internal static string OpenQCParam_Msg {
            get {
                return ResourceManager.GetString("OpenQCParam_Msg", resourceCulture);
            }
        }
        
        internal static string OpenQCParam_Title {
            get {
                return ResourceManager.GetString("OpenQCParam_Title", resourceCulture);
            }
        }
        
        internal static string OpenQCSample_Title {
            get {
                return ResourceManager.GetString("OpenQCSample_Title", resourceCulture);
            }
        }
        
        internal static string OpenStandardData_Msg {
            get {
                return ResourceManager.GetString("OpenStandardData_Msg", resourceCulture);
            }
        }
        
        internal static string OpenStandard_Title {
            get {
                return ResourceManager.GetString("OpenStandard_Title", resourceCulture);
            }
        }
        
        internal static string Prefix_DefaultFileName_APR {
            get {
                return ResourceManager.GetString("Prefix_DefaultFileName_APR", resourceCulture);
            }
        }
        
        internal static string Prompt_ApplyIntegStdData {
            get {
                return ResourceManager.GetString("Prompt_ApplyIntegStdData", resourceCulture);
            }
        }
        
        internal static string Prompt_ExcelProcessing {
            get {
                return ResourceManager.GetString("Prompt_ExcelProcessing", resourceCulture);
            }
        }
        
        internal static string Prompt_MethodValidationErrorsOrWarnings_Continue {
            get {
                return ResourceManager.GetString("Prompt_MethodValidationErrorsOrWarnings_Continue", resourceCulture);
            }
        }
        
        internal static string Prompt_MethodValidationWarnings_Continue {
            get {
                return ResourceManager.GetString("Prompt_MethodValidationWarnings_Continue", resourceCulture);
            }
        }
        
        internal static string Prompt_OverWriteSaveAS {
            get {
                return ResourceManager.GetString("Prompt_OverWriteSaveAS", resourceCulture);
            }
        }
        
        internal static string Prompt_SamplesAlreadyExistsContinue {
            get {
                return ResourceManager.GetString("Prompt_SamplesAlreadyExistsContinue", resourceCulture);
            }
        }
        
        internal static string Prompt_SaveMethod {
            get {
                return ResourceManager.GetString("Prompt_SaveMethod", resourceCulture);
            }
        }
        
        internal static string ReportFormat_Page {
            get {
                return ResourceManager.GetString("ReportFormat_Page", resourceCulture);
            }
        }
        
        internal static string SaveBatch_Msg {
            get {
                return ResourceManager.GetString("SaveBatch_Msg", resourceCulture);
            }
        }
        
        internal static string SaveBatch_Prompt {
            get {
                return ResourceManager.GetString("SaveBatch_Prompt", resourceCulture);
            }
        }
        
        internal static string SaveBatch_Title {
            get {
                return ResourceManager.GetString("SaveBatch_Title", resourceCulture);
            }
        }
        
        internal static string SaveMethodAs_Title {
            get {
                return ResourceManager.GetString("SaveMethodAs_Title", resourceCulture);
            }
        }
        
        internal static string SaveSQFile_Msg {
            get {
                return ResourceManager.GetString("SaveSQFile_Msg", resourceCulture);
            }
        }
        
        internal static string SaveSQFile_Prompt {
            get {
                return ResourceManager.GetString("SaveSQFile_Prompt", resourceCulture);
            }
        }
        
        internal static string SaveSQfile_Title {
            get {
                return ResourceManager.GetString("SaveSQfile_Title", resourceCulture);
            }
        }
        
        internal static string Suffix_PeakNumberInManulaInteg {
            get {
                return ResourceManager.GetString("Suffix_PeakNumberInManulaInteg", resourceCulture);
            }
        }
        
        internal static string Text_NotDifinedAnalysisMode {
            get {
                return ResourceManager.GetString("Text_NotDifinedAnalysisMode", resourceCulture);
            }
        }
        
        internal static string Title_AreaPercentReport {
            get {
                return ResourceManager.GetString("Title_AreaPercentReport", resourceCulture);
            }
        }
        
        internal static string Title_OpenMethod {
            get {
                return ResourceManager.GetString("Title_OpenMethod", resourceCulture);
            }
        }
        
        internal static string Title_OpenMethodAndStandardData {
            get {
                return ResourceManager.GetString("Title_OpenMethodAndStandardData", resourceCulture);
            }
        }
    }
}
