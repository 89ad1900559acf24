/*
 * Chromatogram and spectrum plot pane. On top of IPlotControlPane's export and scaling, it carries
 * many settable display toggles, get-only capability flags, and commands for manual integration,
 * element templates, tune-step selection and area-percent export. The get-only Can flags sit
 * beside the commands and settable flags they name, but the interface does not enforce any check
 * before a call.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IChromSpecPane : IPlotControlPane
    {
        bool CanManualIntegrate { get; }
        bool ManualIntegrateMode { get; }
        bool ShowChromatogram { get; set; }
        bool ShowIstd { get; set; }
        bool ShowSpectrum { get; set; }
        bool ShowQualifiers { get; set; }
        bool ShowBaselines { get; set; }
        bool FillPeaks { get; set; }
        bool ShowBaselineCalculationPoints { get; set; }
        bool ShowQualifierAnnotations { get; set; }
        bool NormalizeQualifiers { get; set; }
        bool ShowUncertaintyBand { get; set; }

        /// <summary>
        /// Entering and leaving manual integration are separate commands, and ManualIntegrateMode
        /// is get-only, so through this interface the mode changes only by these calls, not by
        /// assignment.
        /// </summary>
        void EnterManualIntegrationMode();
        void ExitManualIntegrationMode();

        bool CanClearManualIntegration { get; }
        void ClearManualIntegration();
        void ShowPeakLabelsDialog();
        bool CanFitToPeak { get; }
        bool FitToPeak { get; set; }
        bool ShowTIC { get; set; }
        bool MultiDataMode { get; set; }
        bool OverLaidMode { get; set; }
        bool SpectrumThreeRowsMode { get; set; }
        bool SpectrumEnvwlope { get; set; }
        bool SubtractData { get; set; }
        bool IsCount { set; get; }
        void AddElementTemplate();
        bool IsElementTemplateAddtionMode { set; get; }
        void DeleteTemplate();
        bool FullRangeMode { set; get; }
        bool ShowSpectrumAtRT { get; set; }
        bool IsLogScaleY { get; set; }
        bool AnnotationMode { get; set; }
        bool ElementTemplateMode { get; set; }
        bool IsMultipleCharts { get; }
        bool IsMultipleTunes { get; }
        int ChromTuneStep { get; set; }
        int[] ExistingTuneSteps { get; }
        bool CountDisplayMode { get; set; }
        bool ChromSpecMode { set; get; }
        bool ISTDStabMode { set; get; }
        bool QCStabMode { get; set; }
        bool IsSpectrumDisplay { get; }
        bool IsTRADisplay { get; }
        bool IsStabilityDisplay { get; }
        void ChangeStabGraph();
        void ChangeSpectrum();
        void ChangeChart();
        bool FollowPeakShape { get; set; }
        bool CanFollowPeakShape { get; }
        void ConfigOverlayOffset();
        string[] SubtractedDataFiles { get; }
        double SpectrumRetentionTime { get; }
        bool CanExportAreaPercentReport { get; }
        /// <summary>
        /// C# requires every implementation to assign both eic and extractedIon before returning
        /// normally, so callers may read them even when the returned array is empty.
        /// </summary>
        IAPRInfo[] GetAPRInfoArray(out bool eic, out double extractedIon);
    }
}
