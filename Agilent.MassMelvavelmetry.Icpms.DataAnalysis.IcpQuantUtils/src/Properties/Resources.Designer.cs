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
        
        internal static string AcqKeyword_Analysis {
            get {
                return ResourceManager.GetString("AcqKeyword_Analysis", resourceCulture);
            }
        }
        
        internal static string AcqKeyword_Reslope {
            get {
                return ResourceManager.GetString("AcqKeyword_Reslope", resourceCulture);
            }
        }
        
        internal static string AnalysisMode_Chromatogram {
            get {
                return ResourceManager.GetString("AnalysisMode_Chromatogram", resourceCulture);
            }
        }
        
        internal static string AnalysisMode_Spectrum {
            get {
                return ResourceManager.GetString("AnalysisMode_Spectrum", resourceCulture);
            }
        }
        
        internal static string AnalysisMode_Timechart {
            get {
                return ResourceManager.GetString("AnalysisMode_Timechart", resourceCulture);
            }
        }
        
        internal static string BkgndSubtractionMode_CountSubtractionForAll {
            get {
                return ResourceManager.GetString("BkgndSubtractionMode_CountSubtractionForAll", resourceCulture);
            }
        }
        
        internal static string BkgndSubtractionMode_CountSubtractionwithoutISTDs {
            get {
                return ResourceManager.GetString("BkgndSubtractionMode_CountSubtractionwithoutISTDs", resourceCulture);
            }
        }
        
        internal static string BkgndSubtractionMode_Ratio {
            get {
                return ResourceManager.GetString("BkgndSubtractionMode_Ratio", resourceCulture);
            }
        }
        
        internal static string BracketingType_None {
            get {
                return ResourceManager.GetString("BracketingType_None", resourceCulture);
            }
        }
        
        internal static string BracketingType_Overlapped {
            get {
                return ResourceManager.GetString("BracketingType_Overlapped", resourceCulture);
            }
        }
        
        internal static string CalibDisplayConfigXmlItems_CalibEditISTDConc {
            get {
                return ResourceManager.GetString("CalibDisplayConfigXmlItems_CalibEditISTDConc", resourceCulture);
            }
        }
        
        internal static string CalibDisplayConfigXmlItems_CalibWeightDisplay {
            get {
                return ResourceManager.GetString("CalibDisplayConfigXmlItems_CalibWeightDisplay", resourceCulture);
            }
        }
        
        internal static string CalibDisplayConfigXmlItems_VirtualISTDCorrection {
            get {
                return ResourceManager.GetString("CalibDisplayConfigXmlItems_VirtualISTDCorrection", resourceCulture);
            }
        }
        
        internal static string CalibrationMethod_ExternalCalibration {
            get {
                return ResourceManager.GetString("CalibrationMethod_ExternalCalibration", resourceCulture);
            }
        }
        
        internal static string CalibrationMethod_StandardAddition {
            get {
                return ResourceManager.GetString("CalibrationMethod_StandardAddition", resourceCulture);
            }
        }
        
        internal static string CalibrationMode_Average {
            get {
                return ResourceManager.GetString("CalibrationMode_Average", resourceCulture);
            }
        }
        
        internal static string CalibrationMode_CC {
            get {
                return ResourceManager.GetString("CalibrationMode_CC", resourceCulture);
            }
        }
        
        internal static string CalibrationMode_NoUpdate {
            get {
                return ResourceManager.GetString("CalibrationMode_NoUpdate", resourceCulture);
            }
        }
        
        internal static string CalibrationMode_QC {
            get {
                return ResourceManager.GetString("CalibrationMode_QC", resourceCulture);
            }
        }
        
        internal static string CalibrationMode_Replace {
            get {
                return ResourceManager.GetString("CalibrationMode_Replace", resourceCulture);
            }
        }
        
        internal static string CalibrationType_Calibration {
            get {
                return ResourceManager.GetString("CalibrationType_Calibration", resourceCulture);
            }
        }
        
        internal static string CalibrationType_CC {
            get {
                return ResourceManager.GetString("CalibrationType_CC", resourceCulture);
            }
        }
        
        internal static string CalibrationType_Method {
            get {
                return ResourceManager.GetString("CalibrationType_Method", resourceCulture);
            }
        }
        
        internal static string CalibrationType_QC {
            get {
                return ResourceManager.GetString("CalibrationType_QC", resourceCulture);
            }
        }
        
        internal static string ChromQualifierRatioUpdate_NoUpdate {
            get {
                return ResourceManager.GetString("ChromQualifierRatioUpdate_NoUpdate", resourceCulture);
            }
        }
        
        internal static string ChromQualifierRatioUpdate_Replace {
            get {
                return ResourceManager.GetString("ChromQualifierRatioUpdate_Replace", resourceCulture);
            }
        }
        
        internal static string ChromRetentionTimeUpdate_Average {
            get {
                return ResourceManager.GetString("ChromRetentionTimeUpdate_Average", resourceCulture);
            }
        }
        
        internal static string ChromRetentionTimeUpdate_NoUpdate {
            get {
                return ResourceManager.GetString("ChromRetentionTimeUpdate_NoUpdate", resourceCulture);
            }
        }
        
        internal static string ChromRetentionTimeUpdate_Replace {
            get {
                return ResourceManager.GetString("ChromRetentionTimeUpdate_Replace", resourceCulture);
            }
        }
        
        internal static string CompoundType_ISTD {
            get {
                return ResourceManager.GetString("CompoundType_ISTD", resourceCulture);
            }
        }
        
        internal static string CompoundType_Matrix_Spike {
            get {
                return ResourceManager.GetString("CompoundType_Matrix_Spike", resourceCulture);
            }
        }
        
        internal static string CompoundType_Surrogate {
            get {
                return ResourceManager.GetString("CompoundType_Surrogate", resourceCulture);
            }
        }
        
        internal static string CompoundType_Target {
            get {
                return ResourceManager.GetString("CompoundType_Target", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_MgKg {
            get {
                return ResourceManager.GetString("ConcentrationUnits_MgKg", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_MgL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_MgL", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_MmolL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_MmolL", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_NgL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_NgL", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_NgMl {
            get {
                return ResourceManager.GetString("ConcentrationUnits_NgMl", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_NmolL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_NmolL", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_PgMl {
            get {
                return ResourceManager.GetString("ConcentrationUnits_PgMl", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_PPB {
            get {
                return ResourceManager.GetString("ConcentrationUnits_PPB", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_PPM {
            get {
                return ResourceManager.GetString("ConcentrationUnits_PPM", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_PPT {
            get {
                return ResourceManager.GetString("ConcentrationUnits_PPT", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_UgG {
            get {
                return ResourceManager.GetString("ConcentrationUnits_UgG", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_UgKg {
            get {
                return ResourceManager.GetString("ConcentrationUnits_UgKg", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_UgL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_UgL", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_UgMl {
            get {
                return ResourceManager.GetString("ConcentrationUnits_UgMl", resourceCulture);
            }
        }
        
        internal static string ConcentrationUnits_UmolL {
            get {
                return ResourceManager.GetString("ConcentrationUnits_UmolL", resourceCulture);
            }
        }
        
        internal static string CustomConcSettingParamXmlItems_Conc {
            get {
                return ResourceManager.GetString("CustomConcSettingParamXmlItems_Conc", resourceCulture);
            }
        }
        
        internal static string CustomConcSettingParamXmlItems_Disabled {
            get {
                return ResourceManager.GetString("CustomConcSettingParamXmlItems_Disabled", resourceCulture);
            }
        }
        
        internal static string CustomConcSettingParamXmlItems_ElementName {
            get {
                return ResourceManager.GetString("CustomConcSettingParamXmlItems_ElementName", resourceCulture);
            }
        }
        
        internal static string CustomConcSettingParamXmlItems_Mass {
            get {
                return ResourceManager.GetString("CustomConcSettingParamXmlItems_Mass", resourceCulture);
            }
        }
        
        internal static string CustomConcSettingParamXmlItems_TuneStep {
            get {
                return ResourceManager.GetString("CustomConcSettingParamXmlItems_TuneStep", resourceCulture);
            }
        }
        
        internal static string DataModeOfSample_Spectrum {
            get {
                return ResourceManager.GetString("DataModeOfSample_Spectrum", resourceCulture);
            }
        }
        
        internal static string DataModeOfSample_TimeResolved {
            get {
                return ResourceManager.GetString("DataModeOfSample_TimeResolved", resourceCulture);
            }
        }
        
        internal static string DetectorMode_Analog {
            get {
                return ResourceManager.GetString("DetectorMode_Analog", resourceCulture);
            }
        }
        
        internal static string DetectorMode_Mix {
            get {
                return ResourceManager.GetString("DetectorMode_Mix", resourceCulture);
            }
        }
        
        internal static string DetectorMode_Pulse {
            get {
                return ResourceManager.GetString("DetectorMode_Pulse", resourceCulture);
            }
        }
        
        internal static string EnabledAnalysisMethodsXmlItems_FullQuantAnalysis {
            get {
                return ResourceManager.GetString("EnabledAnalysisMethodsXmlItems_FullQuantAnalysis", resourceCulture);
            }
        }
        
        internal static string EnabledAnalysisMethodsXmlItems_IsotopeDilutionAnalysis {
            get {
                return ResourceManager.GetString("EnabledAnalysisMethodsXmlItems_IsotopeDilutionAnalysis", resourceCulture);
            }
        }
        
        internal static string EnabledAnalysisMethodsXmlItems_IsotopeRatioAnalysis {
            get {
                return ResourceManager.GetString("EnabledAnalysisMethodsXmlItems_IsotopeRatioAnalysis", resourceCulture);
            }
        }
        
        internal static string EnabledAnalysisMethodsXmlItems_QcCheckOnFullQuant {
            get {
                return ResourceManager.GetString("EnabledAnalysisMethodsXmlItems_QcCheckOnFullQuant", resourceCulture);
            }
        }
        
        internal static string EnabledAnalysisMethodsXmlItems_SemiQuantAnalysis {
            get {
                return ResourceManager.GetString("EnabledAnalysisMethodsXmlItems_SemiQuantAnalysis", resourceCulture);
            }
        }
        
        internal static string ExceptionMessages_IRDenomitorNotFound {
            get {
                return ResourceManager.GetString("ExceptionMessages_IRDenomitorNotFound", resourceCulture);
            }
        }
        
        internal static string IntegratorType_AutoMagic {
            get {
                return ResourceManager.GetString("IntegratorType_AutoMagic", resourceCulture);
            }
        }
        
        internal static string IntegratorType_Genie {
            get {
                return ResourceManager.GetString("IntegratorType_Genie", resourceCulture);
            }
        }
        
        internal static string IntegratorType_RTE {
            get {
                return ResourceManager.GetString("IntegratorType_RTE", resourceCulture);
            }
        }
        
        internal static string InterferenceCorrection_AcqDefined {
            get {
                return ResourceManager.GetString("InterferenceCorrection_AcqDefined", resourceCulture);
            }
        }
        
        internal static string InterferenceCorrection_None {
            get {
                return ResourceManager.GetString("InterferenceCorrection_None", resourceCulture);
            }
        }
        
        internal static string ISTDConcLevelState_Level {
            get {
                return ResourceManager.GetString("ISTDConcLevelState_Level", resourceCulture);
            }
        }
        
        internal static string ISTDConcLevelState_Specific {
            get {
                return ResourceManager.GetString("ISTDConcLevelState_Specific", resourceCulture);
            }
        }
        
        internal static string LevelConcBkg_BKG {
            get {
                return ResourceManager.GetString("LevelConcBkg_BKG", resourceCulture);
            }
        }
        
        internal static string MeasValue_Conc {
            get {
                return ResourceManager.GetString("MeasValue_Conc", resourceCulture);
            }
        }
        
        internal static string MeasValue_ConcDil {
            get {
                return ResourceManager.GetString("MeasValue_ConcDil", resourceCulture);
            }
        }
        
        internal static string MeasValue_CPS {
            get {
                return ResourceManager.GetString("MeasValue_CPS", resourceCulture);
            }
        }
        
        internal static string MeasValue_CPSRecovery {
            get {
                return ResourceManager.GetString("MeasValue_CPSRecovery", resourceCulture);
            }
        }
        
        internal static string MeasValue_None {
            get {
                return ResourceManager.GetString("MeasValue_None", resourceCulture);
            }
        }
        
        internal static string MeasValue_r {
            get {
                return ResourceManager.GetString("MeasValue_r", resourceCulture);
            }
        }
        
        internal static string MeasValue_Recovery1 {
            get {
                return ResourceManager.GetString("MeasValue_Recovery1", resourceCulture);
            }
        }
        
        internal static string MeasValue_Recovery1Dil {
            get {
                return ResourceManager.GetString("MeasValue_Recovery1Dil", resourceCulture);
            }
        }
        
        internal static string MeasValue_Recovery2 {
            get {
                return ResourceManager.GetString("MeasValue_Recovery2", resourceCulture);
            }
        }
        
        internal static string MeasValue_Recovery2Dil {
            get {
                return ResourceManager.GetString("MeasValue_Recovery2Dil", resourceCulture);
            }
        }
        
        internal static string MeasValue_RefSmplConc {
            get {
                return ResourceManager.GetString("MeasValue_RefSmplConc", resourceCulture);
            }
        }
        
        internal static string MeasValue_RefSmplConcDil {
            get {
                return ResourceManager.GetString("MeasValue_RefSmplConcDil", resourceCulture);
            }
        }
        
        internal static string MeasValue_RPD1 {
            get {
                return ResourceManager.GetString("MeasValue_RPD1", resourceCulture);
            }
        }
        
        internal static string MeasValue_RPD1Dil {
            get {
                return ResourceManager.GetString("MeasValue_RPD1Dil", resourceCulture);
            }
        }
        
        internal static string MeasValue_RPD2 {
            get {
                return ResourceManager.GetString("MeasValue_RPD2", resourceCulture);
            }
        }
        
        internal static string MeasValue_RPD2Dil {
            get {
                return ResourceManager.GetString("MeasValue_RPD2Dil", resourceCulture);
            }
        }
        
        internal static string MeasValue_RSD {
            get {
                return ResourceManager.GetString("MeasValue_RSD", resourceCulture);
            }
        }
        
        internal static string MinConc_BEC {
            get {
                return ResourceManager.GetString("MinConc_BEC", resourceCulture);
            }
        }
        
        internal static string MinConc_DL {
            get {
                return ResourceManager.GetString("MinConc_DL", resourceCulture);
            }
        }
        
        internal static string MinConc_DL3 {
            get {
                return ResourceManager.GetString("MinConc_DL3", resourceCulture);
            }
        }
        
        internal static string MinConc_DL5 {
            get {
                return ResourceManager.GetString("MinConc_DL5", resourceCulture);
            }
        }
        
        internal static string MinConc_NONE {
            get {
                return ResourceManager.GetString("MinConc_NONE", resourceCulture);
            }
        }
        
        internal static string OutlierDetermination_False {
            get {
                return ResourceManager.GetString("OutlierDetermination_False", resourceCulture);
            }
        }
        
        internal static string OutlierDetermination_High {
            get {
                return ResourceManager.GetString("OutlierDetermination_High", resourceCulture);
            }
        }
        
        internal static string OutlierDetermination_Low {
            get {
                return ResourceManager.GetString("OutlierDetermination_Low", resourceCulture);
            }
        }
        
        internal static string OutlierDetermination_True {
            get {
                return ResourceManager.GetString("OutlierDetermination_True", resourceCulture);
            }
        }
        
        internal static string PeakSelectionCriterion_CloseRT {
            get {
                return ResourceManager.GetString("PeakSelectionCriterion_CloseRT", resourceCulture);
            }
        }
        
        internal static string PeakSelectionCriterion_CloseRTQual {
            get {
                return ResourceManager.GetString("PeakSelectionCriterion_CloseRTQual", resourceCulture);
            }
        }
        
        internal static string PeakSelectionCriterion_GreatestQValue {
            get {
                return ResourceManager.GetString("PeakSelectionCriterion_GreatestQValue", resourceCulture);
            }
        }
        
        internal static string PeakSelectionCriterion_GreatestResponse {
            get {
                return ResourceManager.GetString("PeakSelectionCriterion_GreatestResponse", resourceCulture);
            }
        }
        
        internal static string QCAction_Abort {
            get {
                return ResourceManager.GetString("QCAction_Abort", resourceCulture);
            }
        }
        
        internal static string QCAction_Blk_Abort_NextSmpl {
            get {
                return ResourceManager.GetString("QCAction_Blk_Abort_NextSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Blk_Abort_SameSmpl {
            get {
                return ResourceManager.GetString("QCAction_Blk_Abort_SameSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Blk_Count_NextSmpl {
            get {
                return ResourceManager.GetString("QCAction_Blk_Count_NextSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Blk_Count_SameSmpl {
            get {
                return ResourceManager.GetString("QCAction_Blk_Count_SameSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Cal_AllSmpl {
            get {
                return ResourceManager.GetString("QCAction_Cal_AllSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Cal_SameSmpl {
            get {
                return ResourceManager.GetString("QCAction_Cal_SameSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Dilute_SameSmpl {
            get {
                return ResourceManager.GetString("QCAction_Dilute_SameSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_NextLot {
            get {
                return ResourceManager.GetString("QCAction_NextLot", resourceCulture);
            }
        }
        
        internal static string QCAction_NextSmpl {
            get {
                return ResourceManager.GetString("QCAction_NextSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_Reslope_NextSmpl {
            get {
                return ResourceManager.GetString("QCAction_Reslope_NextSmpl", resourceCulture);
            }
        }
        
        internal static string QCAction_RunUserMacro {
            get {
                return ResourceManager.GetString("QCAction_RunUserMacro", resourceCulture);
            }
        }
        
        internal static string QCAction_SameSmpl {
            get {
                return ResourceManager.GetString("QCAction_SameSmpl", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_FirstISTDError {
            get {
                return ResourceManager.GetString("QCActionTitle_FirstISTDError", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_FirstQCError1 {
            get {
                return ResourceManager.GetString("QCActionTitle_FirstQCError1", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_FirstQCError2 {
            get {
                return ResourceManager.GetString("QCActionTitle_FirstQCError2", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_SecondISTDError {
            get {
                return ResourceManager.GetString("QCActionTitle_SecondISTDError", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_SecondQCError1 {
            get {
                return ResourceManager.GetString("QCActionTitle_SecondQCError1", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_SecondQCError2 {
            get {
                return ResourceManager.GetString("QCActionTitle_SecondQCError2", resourceCulture);
            }
        }
        
        internal static string QCActionTitle_ThirdError {
            get {
                return ResourceManager.GetString("QCActionTitle_ThirdError", resourceCulture);
            }
        }
        
        internal static string QCCategory_Background {
            get {
                return ResourceManager.GetString("QCCategory_Background", resourceCulture);
            }
        }
        
        internal static string QCCategory_Blank {
            get {
                return ResourceManager.GetString("QCCategory_Blank", resourceCulture);
            }
        }
        
        internal static string QCCategory_Calib {
            get {
                return ResourceManager.GetString("QCCategory_Calib", resourceCulture);
            }
        }
        
        internal static string QCCategory_CalibCheck {
            get {
                return ResourceManager.GetString("QCCategory_CalibCheck", resourceCulture);
            }
        }
        
        internal static string QCCategory_Calibration {
            get {
                return ResourceManager.GetString("QCCategory_Calibration", resourceCulture);
            }
        }
        
        internal static string QCCategory_DilStd {
            get {
                return ResourceManager.GetString("QCCategory_DilStd", resourceCulture);
            }
        }
        
        internal static string QCCategory_Dilution {
            get {
                return ResourceManager.GetString("QCCategory_Dilution", resourceCulture);
            }
        }
        
        internal static string QCCategory_Duplicate {
            get {
                return ResourceManager.GetString("QCCategory_Duplicate", resourceCulture);
            }
        }
        
        internal static string QCCategory_IsoCalib {
            get {
                return ResourceManager.GetString("QCCategory_IsoCalib", resourceCulture);
            }
        }
        
        internal static string QCCategory_ISTD {
            get {
                return ResourceManager.GetString("QCCategory_ISTD", resourceCulture);
            }
        }
        
        internal static string QCCategory_Sample {
            get {
                return ResourceManager.GetString("QCCategory_Sample", resourceCulture);
            }
        }
        
        internal static string QCCategory_Spike {
            get {
                return ResourceManager.GetString("QCCategory_Spike", resourceCulture);
            }
        }
        
        internal static string QCCategory_SQCalib {
            get {
                return ResourceManager.GetString("QCCategory_SQCalib", resourceCulture);
            }
        }
        
        internal static string QCCriteriaComponents_LowerLimit {
            get {
                return ResourceManager.GetString("QCCriteriaComponents_LowerLimit", resourceCulture);
            }
        }
        
        internal static string QCCriteriaComponents_UpperLimit {
            get {
                return ResourceManager.GetString("QCCriteriaComponents_UpperLimit", resourceCulture);
            }
        }
        
        internal static string QCCriteriaName_ISTD {
            get {
                return ResourceManager.GetString("QCCriteriaName_ISTD", resourceCulture);
            }
        }
        
        internal static string QCCriteriaName_QC1 {
            get {
                return ResourceManager.GetString("QCCriteriaName_QC1", resourceCulture);
            }
        }
        
        internal static string QCCriteriaName_QC2 {
            get {
                return ResourceManager.GetString("QCCriteriaName_QC2", resourceCulture);
            }
        }
        
        internal static string QCResultPassFail_Fail {
            get {
                return ResourceManager.GetString("QCResultPassFail_Fail", resourceCulture);
            }
        }
        
        internal static string QCResultPassFail_Pass {
            get {
                return ResourceManager.GetString("QCResultPassFail_Pass", resourceCulture);
            }
        }
        
        internal static string QuantitationMode_Area {
            get {
                return ResourceManager.GetString("QuantitationMode_Area", resourceCulture);
            }
        }
        
        internal static string QuantitationMode_Height {
            get {
                return ResourceManager.GetString("QuantitationMode_Height", resourceCulture);
            }
        }
        
        internal static string RefValue_CalibrationRange {
            get {
                return ResourceManager.GetString("RefValue_CalibrationRange", resourceCulture);
            }
        }
        
        internal static string RefValue_CRDL {
            get {
                return ResourceManager.GetString("RefValue_CRDL", resourceCulture);
            }
        }
        
        internal static string RefValue_DL {
            get {
                return ResourceManager.GetString("RefValue_DL", resourceCulture);
            }
        }
        
        internal static string RefValue_ExpectedValue {
            get {
                return ResourceManager.GetString("RefValue_ExpectedValue", resourceCulture);
            }
        }
        
        internal static string RefValue_IDL {
            get {
                return ResourceManager.GetString("RefValue_IDL", resourceCulture);
            }
        }
        
        internal static string RefValue_LDR {
            get {
                return ResourceManager.GetString("RefValue_LDR", resourceCulture);
            }
        }
        
        internal static string RefValue_MDL {
            get {
                return ResourceManager.GetString("RefValue_MDL", resourceCulture);
            }
        }
        
        internal static string RefValue_None {
            get {
                return ResourceManager.GetString("RefValue_None", resourceCulture);
            }
        }
        
        internal static string RefValue_PrepBlankConc {
            get {
                return ResourceManager.GetString("RefValue_PrepBlankConc", resourceCulture);
            }
        }
        
        internal static string RefValue_ReferenceSampleConc {
            get {
                return ResourceManager.GetString("RefValue_ReferenceSampleConc", resourceCulture);
            }
        }
        
        internal static string ReportTemplateXmlItems_FQ {
            get {
                return ResourceManager.GetString("ReportTemplateXmlItems_FQ", resourceCulture);
            }
        }
        
        internal static string ReportTemplateXmlItems_ID {
            get {
                return ResourceManager.GetString("ReportTemplateXmlItems_ID", resourceCulture);
            }
        }
        
        internal static string ReportTemplateXmlItems_IR {
            get {
                return ResourceManager.GetString("ReportTemplateXmlItems_IR", resourceCulture);
            }
        }
        
        internal static string ReportTemplateXmlItems_QC {
            get {
                return ResourceManager.GetString("ReportTemplateXmlItems_QC", resourceCulture);
            }
        }
        
        internal static string ReportTemplateXmlItems_SQ {
            get {
                return ResourceManager.GetString("ReportTemplateXmlItems_SQ", resourceCulture);
            }
        }
        
        internal static string RTRecognitionWindowUnits_Minutes {
            get {
                return ResourceManager.GetString("RTRecognitionWindowUnits_Minutes", resourceCulture);
            }
        }
        
        internal static string RTRecognitionWindowUnits_Percent {
            get {
                return ResourceManager.GetString("RTRecognitionWindowUnits_Percent", resourceCulture);
            }
        }
        
        internal static string SampleType_Bkgnd {
            get {
                return ResourceManager.GetString("SampleType_Bkgnd", resourceCulture);
            }
        }
        
        internal static string SampleType_Blank {
            get {
                return ResourceManager.GetString("SampleType_Blank", resourceCulture);
            }
        }
        
        internal static string SampleType_BlkVrfy {
            get {
                return ResourceManager.GetString("SampleType_BlkVrfy", resourceCulture);
            }
        }
        
        internal static string SampleType_CalBlk {
            get {
                return ResourceManager.GetString("SampleType_CalBlk", resourceCulture);
            }
        }
        
        internal static string SampleType_Calibration {
            get {
                return ResourceManager.GetString("SampleType_Calibration", resourceCulture);
            }
        }
        
        internal static string SampleType_CalStd {
            get {
                return ResourceManager.GetString("SampleType_CalStd", resourceCulture);
            }
        }
        
        internal static string SampleType_CalVrfy {
            get {
                return ResourceManager.GetString("SampleType_CalVrfy", resourceCulture);
            }
        }
        
        internal static string SampleType_CC {
            get {
                return ResourceManager.GetString("SampleType_CC", resourceCulture);
            }
        }
        
        internal static string SampleType_DilIS {
            get {
                return ResourceManager.GetString("SampleType_DilIS", resourceCulture);
            }
        }
        
        internal static string SampleType_DilStd {
            get {
                return ResourceManager.GetString("SampleType_DilStd", resourceCulture);
            }
        }
        
        internal static string SampleType_Double_Blank {
            get {
                return ResourceManager.GetString("SampleType_Double_Blank", resourceCulture);
            }
        }
        
        internal static string SampleType_DriftChk {
            get {
                return ResourceManager.GetString("SampleType_DriftChk", resourceCulture);
            }
        }
        
        internal static string SampleType_FQBlk {
            get {
                return ResourceManager.GetString("SampleType_FQBlk", resourceCulture);
            }
        }
        
        internal static string SampleType_IsoStd {
            get {
                return ResourceManager.GetString("SampleType_IsoStd", resourceCulture);
            }
        }
        
        internal static string SampleType_Matrix {
            get {
                return ResourceManager.GetString("SampleType_Matrix", resourceCulture);
            }
        }
        
        internal static string SampleType_Matrix_Blank {
            get {
                return ResourceManager.GetString("SampleType_Matrix_Blank", resourceCulture);
            }
        }
        
        internal static string SampleType_Matrix_Dup {
            get {
                return ResourceManager.GetString("SampleType_Matrix_Dup", resourceCulture);
            }
        }
        
        internal static string SampleType_QC {
            get {
                return ResourceManager.GetString("SampleType_QC", resourceCulture);
            }
        }
        
        internal static string SampleType_QC1 {
            get {
                return ResourceManager.GetString("SampleType_QC1", resourceCulture);
            }
        }
        
        internal static string SampleType_QC2 {
            get {
                return ResourceManager.GetString("SampleType_QC2", resourceCulture);
            }
        }
        
        internal static string SampleType_QC3 {
            get {
                return ResourceManager.GetString("SampleType_QC3", resourceCulture);
            }
        }
        
        internal static string SampleType_Response_Check {
            get {
                return ResourceManager.GetString("SampleType_Response_Check", resourceCulture);
            }
        }
        
        internal static string SampleType_Sample {
            get {
                return ResourceManager.GetString("SampleType_Sample", resourceCulture);
            }
        }
        
        internal static string SampleType_SQBlk {
            get {
                return ResourceManager.GetString("SampleType_SQBlk", resourceCulture);
            }
        }
        
        internal static string SampleType_SQISTD {
            get {
                return ResourceManager.GetString("SampleType_SQISTD", resourceCulture);
            }
        }
        
        internal static string SampleType_SQStd {
            get {
                return ResourceManager.GetString("SampleType_SQStd", resourceCulture);
            }
        }
        
        internal static string SampleType_Tune_Check {
            get {
                return ResourceManager.GetString("SampleType_Tune_Check", resourceCulture);
            }
        }
        
        internal static string ScanType_MRM {
            get {
                return ResourceManager.GetString("ScanType_MRM", resourceCulture);
            }
        }
        
        internal static string ScanType_Ms1Scan {
            get {
                return ResourceManager.GetString("ScanType_Ms1Scan", resourceCulture);
            }
        }
        
        internal static string ScanType_Ms1SIM {
            get {
                return ResourceManager.GetString("ScanType_Ms1SIM", resourceCulture);
            }
        }
        
        internal static string ScanType_Ms2Scan {
            get {
                return ResourceManager.GetString("ScanType_Ms2Scan", resourceCulture);
            }
        }
        
        internal static string ScanType_Ms2SIM {
            get {
                return ResourceManager.GetString("ScanType_Ms2SIM", resourceCulture);
            }
        }
        
        internal static string ScanType_NeutralGain {
            get {
                return ResourceManager.GetString("ScanType_NeutralGain", resourceCulture);
            }
        }
        
        internal static string ScanType_NeutralLoss {
            get {
                return ResourceManager.GetString("ScanType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string ScanType_PrecursorIon {
            get {
                return ResourceManager.GetString("ScanType_PrecursorIon", resourceCulture);
            }
        }
        
        internal static string ScanType_ProductIon {
            get {
                return ResourceManager.GetString("ScanType_ProductIon", resourceCulture);
            }
        }
        
        internal static string SpecialLevelName_y {
            get {
                return ResourceManager.GetString("SpecialLevelName_y", resourceCulture);
            }
        }
        
        internal static string SQConcentrationUnits_AUTO {
            get {
                return ResourceManager.GetString("SQConcentrationUnits_AUTO", resourceCulture);
            }
        }
        
        internal static string SQFactorCorrectionParametersXmlItems_ElemN_AtomicNumber {
            get {
                return ResourceManager.GetString("SQFactorCorrectionParametersXmlItems_ElemN_AtomicNumber", resourceCulture);
            }
        }
        
        internal static string SQFactorCorrectionParametersXmlItems_ElemN_Concentration {
            get {
                return ResourceManager.GetString("SQFactorCorrectionParametersXmlItems_ElemN_Concentration", resourceCulture);
            }
        }
        
        internal static string SQFactorCorrectionParametersXmlItems_ElemN_Unit {
            get {
                return ResourceManager.GetString("SQFactorCorrectionParametersXmlItems_ElemN_Unit", resourceCulture);
            }
        }
        
        internal static string SQISTDCorrectionParametersXmlItems_ElemN_AtomicNumber {
            get {
                return ResourceManager.GetString("SQISTDCorrectionParametersXmlItems_ElemN_AtomicNumber", resourceCulture);
            }
        }
        
        internal static string SQISTDCorrectionParametersXmlItems_ElemN_Concentration {
            get {
                return ResourceManager.GetString("SQISTDCorrectionParametersXmlItems_ElemN_Concentration", resourceCulture);
            }
        }
        
        internal static string SQISTDCorrectionParametersXmlItems_ElemN_Unit {
            get {
                return ResourceManager.GetString("SQISTDCorrectionParametersXmlItems_ElemN_Unit", resourceCulture);
            }
        }
        
        internal static string SQISTDCorrectionParametersXmlItems_ISTDMode {
            get {
                return ResourceManager.GetString("SQISTDCorrectionParametersXmlItems_ISTDMode", resourceCulture);
            }
        }
        
        internal static string SQISTDMode_Auto {
            get {
                return ResourceManager.GetString("SQISTDMode_Auto", resourceCulture);
            }
        }
        
        internal static string SQISTDMode_General {
            get {
                return ResourceManager.GetString("SQISTDMode_General", resourceCulture);
            }
        }
        
        internal static string SQMode_He {
            get {
                return ResourceManager.GetString("SQMode_He", resourceCulture);
            }
        }
        
        internal static string SQMode_NonGas {
            get {
                return ResourceManager.GetString("SQMode_NonGas", resourceCulture);
            }
        }
        
        internal static string StandardMode_Error {
            get {
                return ResourceManager.GetString("StandardMode_Error", resourceCulture);
            }
        }
        
        internal static string StandardMode_EStd {
            get {
                return ResourceManager.GetString("StandardMode_EStd", resourceCulture);
            }
        }
        
        internal static string StandardMode_IStd {
            get {
                return ResourceManager.GetString("StandardMode_IStd", resourceCulture);
            }
        }
        
        internal static string StandardMode_NoPeaks {
            get {
                return ResourceManager.GetString("StandardMode_NoPeaks", resourceCulture);
            }
        }
        
        internal static string TargetQualifierType_Qualifier {
            get {
                return ResourceManager.GetString("TargetQualifierType_Qualifier", resourceCulture);
            }
        }
        
        internal static string TargetQualifierType_Target {
            get {
                return ResourceManager.GetString("TargetQualifierType_Target", resourceCulture);
            }
        }
        
        internal static string TimechartIntegParamXmlItems_CorrectionPointsNum {
            get {
                return ResourceManager.GetString("TimechartIntegParamXmlItems_CorrectionPointsNum", resourceCulture);
            }
        }
        
        internal static string TimechartIntegParamXmlItems_IntegrationEndTime {
            get {
                return ResourceManager.GetString("TimechartIntegParamXmlItems_IntegrationEndTime", resourceCulture);
            }
        }
        
        internal static string TimechartIntegParamXmlItems_IntegrationStartTime {
            get {
                return ResourceManager.GetString("TimechartIntegParamXmlItems_IntegrationStartTime", resourceCulture);
            }
        }
        
        internal static string TuneInfoXmlItems_TuneDate {
            get {
                return ResourceManager.GetString("TuneInfoXmlItems_TuneDate", resourceCulture);
            }
        }
        
        internal static string TuneInfoXmlItems_TuneFilke {
            get {
                return ResourceManager.GetString("TuneInfoXmlItems_TuneFilke", resourceCulture);
            }
        }
        
        internal static string TuneInfoXmlItems_TunePath {
            get {
                return ResourceManager.GetString("TuneInfoXmlItems_TunePath", resourceCulture);
            }
        }
        
        internal static string TuneInfoXmlItems_TuneStep {
            get {
                return ResourceManager.GetString("TuneInfoXmlItems_TuneStep", resourceCulture);
            }
        }
        
        internal static string UnassignedSampleType_Unknown {
            get {
                return ResourceManager.GetString("UnassignedSampleType_Unknown", resourceCulture);
            }
        }
        
        internal static string UncertaintyMode_Absolute {
            get {
                return ResourceManager.GetString("UncertaintyMode_Absolute", resourceCulture);
            }
        }
        
        internal static string UncertaintyMode_Relative {
            get {
                return ResourceManager.GetString("UncertaintyMode_Relative", resourceCulture);
            }
        }
        
        internal static string VirtualISTD_VIS {
            get {
                return ResourceManager.GetString("VirtualISTD_VIS", resourceCulture);
            }
        }
        
        internal static string VISFit_Linear {
            get {
                return ResourceManager.GetString("VISFit_Linear", resourceCulture);
            }
        }
        
        internal static string VISFit_PointToPoint {
            get {
                return ResourceManager.GetString("VISFit_PointToPoint", resourceCulture);
            }
        }
        
        internal static string VISFit_Quadratic {
            get {
                return ResourceManager.GetString("VISFit_Quadratic", resourceCulture);
            }
        }
        
        internal static string YesNo_No {
            get {
                return ResourceManager.GetString("YesNo_No", resourceCulture);
            }
        }
        
        internal static string YesNo_Yes {
            get {
                return ResourceManager.GetString("YesNo_Yes", resourceCulture);
            }
        }
    }
}
