/*
 * Method table pane that combines IPane commands with IGrid column handling, plus row editing,
 * fill commands, element and ISTD edits, interference and numerator rows, and lock flags. Each
 * delete, remove, fill and shift command has a get-only Can flag beside it, while every add
 * command except AddNumeratorRow has none; the interface does not force callers to check a flag
 * first.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMethodTablePane : IPane, IGrid
    {
        bool CanDeleteRows { get; }
        void DeleteRows();
        MethodEditTaskMode TaskMode { get; set; }
        /// <summary>
        /// Get-only; it changes through SetTuneStepFilter, which takes the same filter type and
        /// step that ITuneStepFilter reports.
        /// </summary>
        ITuneStepFilter TuneStepFilter { get; }
        void SetTuneStepFilter( TuneStepFilterType filterType, int tuneStep );
        void AddCalibrationRow();
        void DeleteCalibrationRow();
        bool CanDeleteCalibrationRow { get; }
        void AddTargetCompoundRow();
        void FillDown();
        bool CanFillDown { get; }
        void FillAcross();
        bool CanFillAcross { get; }
        /// <summary>
        /// Takes an analysis-mode enum value and answers with bool; IUiState.GetCheckedAnalysisMode
        /// takes the same parameter type.
        /// </summary>
        bool CheckedAnalysisMode( EnabledAnalysisMethodsXmlItems analysisMode );
        void ShowMultiplyConcDialog();
        bool CanMultiplyConcDialog { get; }
        void IntegrationWithTimechartParam( bool toAll );
        bool CanTimechartApply { get; }
        void LoadListFromAcqMethod();
        void LoadListFromAcqData();
        void EditInterferenceEquation();
        bool ApplyGlobalSamples { get; set; }
        bool ApplyQCCheckToAll { get; set; }
        bool ApplyReportFlagToAll { get; set; }
        void AddStandardElement();
        void AddISTDElement();
        void RemoveSQElement();
        void RemoveSQISTD();
        bool CanRemoveSQElement { get; }
        bool CanRemoveSQISTD { get; }
        bool CanRemoveElement { get; }
        void RemoveElement();
        bool CanUpdateRTandIP { get; }
        bool LockAnalyteColumns { get; set; }

        void AddElementForIR();
        void RemoveElementForIR();
        bool CanRemoveElementForIR { get; }
        void AddNumeratorRow();
        bool CanAddNumeratorRow { get; }
        void AddDenominators();
        bool LockNumeratorColumns { get; set; }
        bool CanShiftGlobalRT { get; }
        void ShiftGlobalRT();
    }
}
