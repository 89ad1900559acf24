/*
 * Connects the method tasks pane, registered under the key "MethodTasksPane", to the
 * MethodTasksControl on the main form and exposes only group lookup by id. Copy, delete, paste and
 * printing report false through their Can... properties and throw NotSupportedException if invoked
 * anyway, so callers must check those properties first.
 */
using System;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public class MethodTasksPaneImpl : PaneBase, IMethodTasksPane {

        internal MethodTasksPaneImpl(UiStateImpl uiState) : base(uiState, "MethodTasksPane") {
        }

        private MethodTasksControl Pane {
            get { return UIState.MainForm.MethodTasksPane; }
        }

        /// <summary>
        /// Reads the control from the form on each call and forwards the id without a null check,
        /// so the form must already hold its tasks control.
        /// </summary>
        IExplorerBarGroup IMethodTasksPane.GetGroup(string id) {
            return Pane.GetGroup(id);
        }

        public override bool CanCopy {
            get { return false; }
        }

        public override void Copy() {
            throw new NotSupportedException();
        }

        public override bool CanDelete {
            get { return false; }
        }

        public override void Delete() {
            throw new NotSupportedException();
        }

        public override bool CanPrint {
            get { return false; }
        }

        public override void PageSetup() {
            throw new NotSupportedException();
        }

        public override void Print(bool displayDialog) {
            throw new NotSupportedException();
        }

        public override void PrintPreview() {
            throw new NotSupportedException();
        }

        public override bool CanPaste {
            get { return false; }
        }

        public override void Paste() {
            throw new NotSupportedException();
        }
    }

}
