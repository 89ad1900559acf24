namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    // The strings AnalysisForm/ reads; the resources live in src/Properties/Resources.resx (one assembly with src/ and IcpUiInterfacesImpl/).
    internal partial class Resources {
        internal static string Caption_Acquisition {
            get { return ResourceManager.GetString("Caption_Acquisition", resourceCulture); }
        }
        internal static string Caption_Offline {
            get { return ResourceManager.GetString("Caption_Offline", resourceCulture); }
        }
        internal static string Caption_Online {
            get { return ResourceManager.GetString("Caption_Online", resourceCulture); }
        }
        internal static string Caption_UserName {
            get { return ResourceManager.GetString("Caption_UserName", resourceCulture); }
        }
        internal static string ErrMsg_ConfigurationError {
            get { return ResourceManager.GetString("ErrMsg_ConfigurationError", resourceCulture); }
        }
        internal static string ErrMsg_IstdScope {
            get { return ResourceManager.GetString("ErrMsg_IstdScope", resourceCulture); }
        }
        internal static string ErrMsg_LayoutFileIsBatchMode {
            get { return ResourceManager.GetString("ErrMsg_LayoutFileIsBatchMode", resourceCulture); }
        }
        internal static string ErrMsg_LayoutFileIsMethodMode {
            get { return ResourceManager.GetString("ErrMsg_LayoutFileIsMethodMode", resourceCulture); }
        }
        internal static string FormTitle_Method {
            get { return ResourceManager.GetString("FormTitle_Method", resourceCulture); }
        }
        internal static string ISTD_None {
            get { return ResourceManager.GetString("ISTD_None", resourceCulture); }
        }
        internal static string Msg_AnalyteListValidationMessage {
            get { return ResourceManager.GetString("Msg_AnalyteListValidationMessage", resourceCulture); }
        }
        internal static string Msg_MissmatchedCFandCO {
            get { return ResourceManager.GetString("Msg_MissmatchedCFandCO", resourceCulture); }
        }
        internal static string Msg_MissmatchedCFandCOApplyAll {
            get { return ResourceManager.GetString("Msg_MissmatchedCFandCOApplyAll", resourceCulture); }
        }
        internal static string Msg_NoMethodValidationMessage {
            get { return ResourceManager.GetString("Msg_NoMethodValidationMessage", resourceCulture); }
        }
        internal static string PaneCaption_BatchTable {
            get { return ResourceManager.GetString("PaneCaption_BatchTable", resourceCulture); }
        }
        internal static string PaneCaption_CalCurveElementSuffix {
            get { return ResourceManager.GetString("PaneCaption_CalCurveElementSuffix", resourceCulture); }
        }
        internal static string PaneCaption_CalCurvePageSuffix {
            get { return ResourceManager.GetString("PaneCaption_CalCurvePageSuffix", resourceCulture); }
        }
        internal static string PaneCaption_CalibrationCurve {
            get { return ResourceManager.GetString("PaneCaption_CalibrationCurve", resourceCulture); }
        }
        internal static string PaneCaption_MethodErrorList {
            get { return ResourceManager.GetString("PaneCaption_MethodErrorList", resourceCulture); }
        }
        internal static string PaneCaption_MethodTablePane {
            get { return ResourceManager.GetString("PaneCaption_MethodTablePane", resourceCulture); }
        }
        internal static string PaneCaption_MethodTasks {
            get { return ResourceManager.GetString("PaneCaption_MethodTasks", resourceCulture); }
        }
        internal static string PaneCaption_SQFactor {
            get { return ResourceManager.GetString("PaneCaption_SQFactor", resourceCulture); }
        }
        internal static string Prompt_ApplyAllSamples {
            get { return ResourceManager.GetString("Prompt_ApplyAllSamples", resourceCulture); }
        }
        internal static string SampleTypeItem_All {
            get { return ResourceManager.GetString("SampleTypeItem_All", resourceCulture); }
        }
        internal static string SampleTypeItem_Unassigned {
            get { return ResourceManager.GetString("SampleTypeItem_Unassigned", resourceCulture); }
        }
        internal static string SampleType_Filtered {
            get { return ResourceManager.GetString("SampleType_Filtered", resourceCulture); }
        }
        internal static string Title_InitTextPrefix {
            get { return ResourceManager.GetString("Title_InitTextPrefix", resourceCulture); }
        }
        internal static string TooltipMsg_CanNotISTDChangeCrntCalib {
            get { return ResourceManager.GetString("TooltipMsg_CanNotISTDChangeCrntCalib", resourceCulture); }
        }
        internal static string TooltipMsg_CanNotISTDChangeCrntSmpl {
            get { return ResourceManager.GetString("TooltipMsg_CanNotISTDChangeCrntSmpl", resourceCulture); }
        }
    }
}
