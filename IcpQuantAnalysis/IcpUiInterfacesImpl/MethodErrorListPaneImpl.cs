/*
 * Connects the method error list pane, registered in the pane base under the key
 * "MethodErrorListPane", to the main form by passing validation requests straight to AnalysisForm.
 * Copy, delete, paste and printing are reported unavailable and, if called anyway, silently do
 * nothing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public class MethodErrorListPaneImpl : PaneBase, IMethodErrorListPane {
        
        internal MethodErrorListPaneImpl(UiStateImpl state) : base(state, "MethodErrorListPane") {
        }

        void IMethodErrorListPane.ValidateMethod(bool showPaneAlwasy) {
            UIState.MainForm.ValidateMethod(showPaneAlwasy);
        }

        /// <summary>
        /// Returns the form's answer unchanged, passing askUser and the task mode through without
        /// checks.
        /// </summary>
        bool IMethodErrorListPane.ValidateAnalyteListChecker(bool askUser, MethodEditTaskMode task) {
            return UIState.MainForm.ValidateAnalyteListChecker(askUser, task);
        }

        public override bool CanCopy {
            get { return false; }
        }

        public override bool CanDelete {
            get { return false; }
        }

        public override bool CanPrint {
            get { return false; }
        }

        public override void Copy() {
        }

        public override void Delete() {
        }

        public override void PageSetup() {
        }

        public override void Print(bool displayDialog) {
        }

        public override void PrintPreview() {
        }

        public override bool CanPaste {
            get { return false; }
        }

        public override void Paste() {
        }
    }

}
