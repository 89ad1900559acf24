/*
 * Adapts the method table control on the main form to IMethodTablePane and IGrid by forwarding
 * each command, query and setting to the QuantMethodCtrl returned by the form's MethodTablePane.
 * The control is fetched again on every access and never stored, so the pane tracks the form's
 * current state. When the control is absent, queries answer false or MethodEditTaskMode.None,
 * while commands and setters do nothing. The tune-step filter members are the exception and read
 * the control without that check. Copy works on the control's inner grid, while delete, print and
 * the table-editing commands go to the control itself.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// MethodTablePaneImpl 
    /// </summary>
    public class MethodTablePaneImpl : GridPaneBase, IMethodTablePane, IGrid {

        private const string CatBase = "MethodTablePaneImpl";
        private const string CatError = "[ERROR] MethodTablePaneImpl";

        internal MethodTablePaneImpl(UiStateImpl uiState) : base(uiState, "MethodTablePane") {
        }

        /// <summary>
        /// Looked up through UIState on each read, so the result is null whenever the form has no
        /// method table control. Every member below checks for that, except the tune-step filter
        /// pair.
        /// </summary>
        private QuantMethodCtrl MethodCtrl {
            get { return UIState.MainForm.MethodTablePane; }
        }

        /// <summary>
        /// Returns the grid inside the method control, or null when there is no control, so members
        /// built on it must accept a null grid, as CanCopy and Copy do.
        /// </summary>
        protected override GridControlBase GridControl {
            get {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl == null)
                    return null;
                return methodCtrl.GridControl;
            }
        }

        /// <summary>
        /// With no grid, copying is reported unavailable instead of failing; otherwise the grid's
        /// own answer is used.
        /// </summary>
        public override bool CanCopy {
            get {
                GridControlBase grid = this.GridControl;
                if (grid == null) {
                    return false;
                }
                return grid.CanCopy;
            }
        }

        /// <summary>
        /// Does nothing when there is no grid, which matches CanCopy returning false in that case.
        /// </summary>
        public override void Copy() {
            GridControlBase grid = this.GridControl;
            if (grid != null) {
                grid.Copy();
            }
        }

        /// <summary>
        /// Row deletion is a command separate from the generic Delete below, and both report false
        /// when the control is absent.
        /// </summary>
        bool IMethodTablePane.CanDeleteRows {
            get {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl == null)
                    return false;
                return methodCtrl.CanDeleteRows;
            }
        }

        void IMethodTablePane.DeleteRows() {
            QuantMethodCtrl methodCtrl = this.MethodCtrl;
            if (methodCtrl != null)
                methodCtrl.DeleteRows();
        }

        /// <summary>
        /// Reading gives MethodEditTaskMode.None when there is no control, so callers see no active
        /// edit task.
        /// </summary>
        MethodEditTaskMode IMethodTablePane.TaskMode {
            get {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl == null)
                    return MethodEditTaskMode.None;
                return methodCtrl.MethodEditTaskMode;
            }
            set {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl != null)
                    methodCtrl.MethodEditTaskMode = value;
                // NameEditMethodTable runs on every assignment, after the control, if present, has
                // taken the value. With no control, the form still receives the new mode while a
                // later read of this property returns None.
                UIState.MainForm.NameEditMethodTable(value);
            }
        }

        /// <summary>
        /// The generic Delete from the pane base goes to the control's own CanDelete and Delete,
        /// not to the inner grid that Copy uses.
        /// </summary>
        public override bool CanDelete {
            get {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl == null)
                    return false;
                return methodCtrl.CanDelete;
            }
        }

        public override void Delete() {
            QuantMethodCtrl methodCtrl = this.MethodCtrl;
            if (methodCtrl != null) {
                methodCtrl.Delete();
            }
        }

        /// <summary>
        /// This and the forwarding members after it read MethodCtrl twice, once for the test and
        /// once for the call, and each read goes back to the form.
        /// </summary>
        void IMethodTablePane.FillDown() {
            if (MethodCtrl != null) {
                MethodCtrl.FillDown();
            }
        }

        /// <summary>
        /// Starts from false so that a missing control reports fill-down as unavailable. Every
        /// Can... query after this one uses the same default.
        /// </summary>
        bool IMethodTablePane.CanFillDown {
            get {
                bool canFillDown = false;
                if (MethodCtrl != null) {
                    canFillDown = MethodCtrl.CanFillDown;
                }
                return canFillDown;
            }
        }

        /// <summary>
        /// Print support is decided by the control, unlike the error list and tasks panes, where it
        /// is always false.
        /// </summary>
        public override bool CanPrint {
            get {
                QuantMethodCtrl methodCtrl = this.MethodCtrl;
                if (methodCtrl == null)
                    return false;
                return methodCtrl.CanPrint;
            }
        }

        public override void PageSetup() {
            QuantMethodCtrl methodCtrl = this.MethodCtrl;
            if (methodCtrl != null) {
                methodCtrl.PageSetup();
            }
        }

        public override void PrintPreview() {
            QuantMethodCtrl methodCtrl = this.MethodCtrl;
            if (methodCtrl != null) {
                methodCtrl.PrintPreview();
            }
        }

        /// <summary>
        /// displayDialog is passed through unchanged; with no control nothing is printed and no
        /// dialog appears.
        /// </summary>
        public override void Print(bool displayDialog) {
            QuantMethodCtrl methodCtrl = this.MethodCtrl;
            if (methodCtrl != null) {
                methodCtrl.Print(displayDialog);
            }
        }

        /// <summary>
        /// analysisMode is handed to the control; without a control the mode is reported as
        /// unchecked (false).
        /// </summary>
        bool IMethodTablePane.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems analysisMode) {
            bool check = false;
            if (MethodCtrl != null) {
                check = MethodCtrl.CheckedAnalysisMode(analysisMode);
            }
            return check;
        }

        void IMethodTablePane.EditInterferenceEquation() {
            if (MethodCtrl != null) {
                MethodCtrl.EditInterferenceEquation();
            }
        }

        /// <summary>
        /// Adding a calibration row has no matching Can... query here, unlike deletion, so the call
        /// is simply ignored when there is no control.
        /// </summary>
        void IMethodTablePane.AddCalibrationRow() {
            if (MethodCtrl != null) {
                MethodCtrl.AddCalibrationRow();
            }
        }

        void IMethodTablePane.DeleteCalibrationRow() {
            if (MethodCtrl != null) {
                MethodCtrl.DeleteCalibrationRow();
            }
        }

        bool IMethodTablePane.CanDeleteCalibrationRow {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanDeleteCalibrationRow;
                }
                return check;
            }
        }

        void IMethodTablePane.FillAcross() {
            if (MethodCtrl != null) {
                MethodCtrl.FillAcross();
            }
        }

        bool IMethodTablePane.CanFillAcross {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanFillAcross;
                }
                return check;
            }
        }

        void IMethodTablePane.ShowMultiplyConcDialog() {
            if (MethodCtrl != null) {
                MethodCtrl.ShowMultiplyConcDialog();
            }
        }

        bool IMethodTablePane.CanMultiplyConcDialog {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanMultiplyConcDialog;
                }
                return check;
            }
        }


        /// <summary>
        /// A value set while the control is absent is dropped. For example, assigning true and then
        /// reading back gives false until a control exists.
        /// </summary>
        bool IMethodTablePane.LockAnalyteColumns {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.LockAnalyteColumns;
                }
                return check;
            }
            set {
                if (MethodCtrl != null) {
                    MethodCtrl.LockAnalyteColumns = value;
                }
            }
        }


        /// <summary>
        /// The standard and ISTD additions have no Can... query of their own and only forward to
        /// the control.
        /// </summary>
        void IMethodTablePane.AddStandardElement() {
            if (MethodCtrl != null) {
                MethodCtrl.AddStandardElement();
            }
        }

        void IMethodTablePane.AddISTDElement() {
            if (MethodCtrl != null) {
                MethodCtrl.AddISTDElement();
            }
        }

        void IMethodTablePane.RemoveSQElement() {
            if (MethodCtrl != null) {
                MethodCtrl.RemoveSQElement();
            }
        }

        bool IMethodTablePane.CanRemoveSQElement {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanRemoveSQElement;
                }
                return check;
            }
        }

        void IMethodTablePane.RemoveSQISTD() {
            if (MethodCtrl != null) {
                MethodCtrl.RemoveSQISTD();
            }
        }

        bool IMethodTablePane.CanRemoveSQISTD {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanRemoveSQISTD;
                }
                return check;
            }
        }

        void IMethodTablePane.AddElementForIR() {
            if (MethodCtrl != null) {
                MethodCtrl.AddElementForIR();
            }
        }

        void IMethodTablePane.RemoveElementForIR() {
            if (MethodCtrl != null) {
                MethodCtrl.RemoveElementForIR();
            }
        }

        bool IMethodTablePane.CanRemoveElementForIR {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanRemoveElementForIR;
                }
                return check;
            }
        }

        void IMethodTablePane.AddNumeratorRow() {
            if (MethodCtrl != null) {
                MethodCtrl.AddNumeratorRow();
            }
        }

        bool IMethodTablePane.CanAddNumeratorRow {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanAddNumeratorRow;
                }
                return check;
            }
        }

        void IMethodTablePane.AddDenominators() {
            if (MethodCtrl != null) {
                MethodCtrl.AddDenominators();
            }
        }

        /// <summary>
        /// Behaves like LockAnalyteColumns: the value is stored only on the control and reads false
        /// when the control is absent.
        /// </summary>
        bool IMethodTablePane.LockNumeratorColumns {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.LockNumeratorColumns;
                }
                return check;
            }
            set {
                if (MethodCtrl != null) {
                    MethodCtrl.LockNumeratorColumns = value;
                }
            }
        }

        void IMethodTablePane.AddTargetCompoundRow() {
            if (MethodCtrl != null) {
                MethodCtrl.AddTargetCompoundRow();
            }
        }

        void IMethodTablePane.RemoveElement() {
            if (MethodCtrl != null) {
                MethodCtrl.RemoveElement();
            }
        }

        bool IMethodTablePane.CanRemoveElement {
            get {
                bool methodChange = false;
                if (MethodCtrl != null) {
                    methodChange = MethodCtrl.CanRemoveElement;
                }
                return methodChange;
            }
        }

        /// <summary>
        /// toAll is passed through unchanged, and CanTimechartApply is the matching availability
        /// query.
        /// </summary>
        void IMethodTablePane.IntegrationWithTimechartParam(bool toAll) {
            if (MethodCtrl != null) {
                MethodCtrl.IntegrationWithTimechartParam(toAll);
            }
        }

        bool IMethodTablePane.CanTimechartApply {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanTimechartApply;
                }
                return check;
            }
        }

        /// <summary>
        /// Neither list-loading command has a Can... query of its own, and both are ignored when
        /// the control is absent.
        /// </summary>
        void IMethodTablePane.LoadListFromAcqData() {
            if (MethodCtrl != null) {
                MethodCtrl.LoadListFromAcqData();
            }
        }

        void IMethodTablePane.LoadListFromAcqMethod() {
            if (MethodCtrl != null) {
                MethodCtrl.LoadListFromAcqMethod();
            }
        }

        bool IMethodTablePane.CanUpdateRTandIP {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanUpdateRTandIP;
                }
                return check;
            }
        }

        bool IMethodTablePane.CanShiftGlobalRT {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.CanShiftGlobalRT;
                }
                return check;
            }
        }

        void IMethodTablePane.ShiftGlobalRT() {
            if (MethodCtrl != null) {
                MethodCtrl.ShiftGlobalRT();
            }
        }

        /// <summary>
        /// This flag and the two that follow, ApplyQCCheckToAll and ApplyReportFlagToAll, are held
        /// only by the control. Setting one with no control is dropped, and reading it then gives
        /// false.
        /// </summary>
        bool IMethodTablePane.ApplyGlobalSamples {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.ApplyGlobalSamples;
                }
                return check;
            }
            set {
                if (MethodCtrl != null) {
                    MethodCtrl.ApplyGlobalSamples = value;
                }
            }
        }

        bool IMethodTablePane.ApplyQCCheckToAll {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.ApplyQCCheckToAll;
                }
                return check;
            }
            set {
                if (MethodCtrl != null) {
                    MethodCtrl.ApplyQCCheckToAll = value;
                }
            }
        }

        bool IMethodTablePane.ApplyReportFlagToAll {
            get {
                bool check = false;
                if (MethodCtrl != null) {
                    check = MethodCtrl.ApplyReportFlagToAll;
                }
                return check;
            }
            set {
                if (MethodCtrl != null) {
                    MethodCtrl.ApplyReportFlagToAll = value;
                }
            }
        }

        /// <summary>
        /// Builds a new TuneStepFilter around the control's current TuneStepFilterInfo on each
        /// read, so every read returns a fresh wrapper. MethodCtrl is used here without a null
        /// test, so the control must be present.
        /// </summary>
        ITuneStepFilter IMethodTablePane.TuneStepFilter {
            get {
                return new TuneStepFilter(MethodCtrl.TuneStepFilterInfo);
            }
        }

        /// <summary>
        /// Replaces the control's filter info with a new TuneStepFilterInfo built from filterType
        /// and tuneStep, and the next TuneStepFilter read wraps that new value. Like the getter,
        /// this needs the control to be present.
        /// </summary>
        void IMethodTablePane.SetTuneStepFilter(TuneStepFilterType filterType, int tuneStep) {
            MethodCtrl.TuneStepFilterInfo = new TuneStepFilterInfo(filterType, tuneStep);
        }

    }

}
