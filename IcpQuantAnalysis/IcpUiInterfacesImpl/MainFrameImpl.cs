/*
 * Exposes the main analysis window through IMainFrame and IWin32Window by forwarding each call to
 * the AnalysisForm held by the shared UiStateImpl. The form is read from that state on every call
 * rather than cached, so the frame follows whatever form the state holds at the time. Layout, help
 * and toolbar requests go straight to the form or its toolbars manager, and only the window handle
 * is marshalled to the form's UI thread.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// MainFrameImpl
    /// </summary>
    public class MainFrameImpl : MarshalByRefObject, IMainFrame, IWin32Window {

        private UiStateImpl m_uiState;

        internal MainFrameImpl(UiStateImpl uiState) {
            m_uiState = uiState;
        }

        internal void Dispose() {
        }

        private AnalysisForm MainForm {
            get { return m_uiState.MainForm; }
        }

        bool IMainFrame.IsLastFrame {
            get { return MainForm.PresentationState.IsLastForm(MainForm); }
        }

        void IMainFrame.LoadLayout(System.IO.Stream stream) {
            MainForm.LoadLayout(stream);
        }

        void IMainFrame.SaveLayout(System.IO.Stream stream) {
            MainForm.SaveLayout(stream);
        }

        /// <summary>
        /// Resetting does the same as calling Layout with pattern 1.
        /// </summary>
        void IMainFrame.ResetLayout() {
            MainForm.LayoutPanes(1);
        }

        void IMainFrame.Layout(int pattern) {
            MainForm.LayoutPanes(pattern);
        }

        void IMainFrame.MaximizePane(string paneKey) {
            MainForm.MaximizePane(paneKey);
        }

        void IMainFrame.ShowHelpContents() {
            UiUtilities.ShowHelpContents(MainForm);
        }

        void IMainFrame.ShowHelpSearch() {
            UiUtilities.ShowHelpSearch(MainForm);
        }

        void IMainFrame.ShowHelpIndex() {
            UiUtilities.ShowHelpIndex(MainForm);
        }

        string[] IMainFrame.GetToolbarIds() {
            // Both toolbar lookups use the toolbar set keyed "Main" on the form's toolbars
            // manager.
            ToolbarsManagerBase manager = m_uiState.MainForm.ToolbarsManager;
            return manager.GetToolbarIds("Main");
        }

        IToolbar IMainFrame.GetToolbar(string id) {
            ToolbarsManagerBase manager = m_uiState.MainForm.ToolbarsManager;
            return manager.GetToolbar("Main", id);
        }

        private delegate IntPtr GetHandle();

        IntPtr IWin32Window.Handle {
            get {
                AnalysisForm form = m_uiState.MainForm;
                // Control.Handle must be read on the thread that owns the form. Off that thread,
                // the read goes through Invoke, which blocks until _GetHandle has run there and
                // then returns the boxed IntPtr for unboxing.
                if (form.InvokeRequired) {
                    GetHandle del = new GetHandle(_GetHandle);
                    object ret = form.Invoke(del);
                    return (IntPtr)ret;
                } else {
                    return m_uiState.MainForm.Handle;
                }
            }
        }

        private IntPtr _GetHandle() {
            return m_uiState.MainForm.Handle;
        }

    }

}
