/*
 * Enables and runs the QC sample configuration commands on the toolbar by switching on each tool's
 * Id string and forwarding to the IQCConfigUIState passed in as an untyped status object. SetState
 * sets each tool's Enabled flag, and for the title text box also its text and read-only state.
 * Execute calls the matching UI-state action. For the title box, SetState attaches two toolbar
 * event handlers on its first pass through that case. Execute then stores the UI state in
 * m_uiState, and the exit-edit handler writes the typed title back and clears it. Dispose detaches
 * those handlers and drops both references.
 */
using System;
using Agilent.MassMelvavelmetry.Icpms;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Handles the Category and Criteria features on the Tools menu for the QCConfigQCSampleTool.
    /// </summary>
    public class QCConfigQCSampleToolHandler : IToolHandler, IDisposable
    {
        private const string CatBase = "QCSampleToolHandler";
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;

        #region IToolHandler Members ---------------------------------------------

        /// <summary>
        /// Every case reads objUiStatus as an IQCConfigUIState, so callers must pass that type. Ids
        /// with no case leave toolState untouched.
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, Object objUiStatus)
        {
            IQCConfigUIState qcConfigUIState = objUiStatus as IQCConfigUIState;

            string id = toolState.Id;
            switch (id)
            {
                case "QCSample":
                    toolState.Enabled = qcConfigUIState.HasQCSample;
                    break;

                case "QCSample.EditCategoryCriteria":
                    // Editing requires a QC sample, a selected group and a selected QC sample
                    // (indices of zero or more, so a negative value means none selected), and edit
                    // permission.
                    toolState.Enabled = qcConfigUIState.HasQCSample && (qcConfigUIState.CurrentGroupId >= 0) && (qcConfigUIState.CurrentQCSampleId >= 0) && qcConfigUIState.CanEditSample;
                    break;

                case "QCSample.Add":
                    toolState.Enabled = qcConfigUIState.HasQCSample && qcConfigUIState.CanAddQCSmaple;
                    break;

                case "QCSmaple.Remove":
                    toolState.Enabled = qcConfigUIState.CanRemoveQCSample;
                    break;

                // Copy
                case "QCConfig.Copy":
                    toolState.Enabled = qcConfigUIState.CanCopy;
                    break;

                // Paste
                case "QCConfig.Paste":
                    toolState.Enabled = qcConfigUIState.CanPaste;
                    break;

                case "QCConfig.Label.Title":
                    toolState.Enabled = qcConfigUIState.HasQCSample;
                    break;

                case "QCConfig.TextBox.Title":
                    // Kept in a field so that Dispose can later detach the handlers added below.
                    textState = toolState as ITextBoxToolState;
                    if (null != textState)
                    {
                        textState.ReadOnly = false;

                        // register event
                        if (isInitialize)
                        {
                            // isInitialize makes this run once. Without the guard, each state
                            // refresh would add another subscription, and one edit would then
                            // commit the title several times.
                            textState.BeforeToolExitEditModeEventHandler += new Infragistics.Win.UltraWinToolbars.BeforeToolExitEditModeEventHandler(OnBeforeToolExitEditMode);
                            textState.ToolKeyEventHandler += new ToolKeyEventHandler(OnToolKeyEventHandler);
                            isInitialize = false;
                        }

                        // set value
                        if (qcConfigUIState.HasQCSample && !textState.IsInEdit)
                        {
                            // The text is refreshed from the UI state only while the box is not
                            // being edited, so a refresh does not overwrite what the user is
                            // typing. The final else keeps a box that is in edit mode enabled and
                            // leaves its text alone.
                            textState.Enabled = true;
                            textState.Text = qcConfigUIState.QCSampleTitle;

                        }
                        else if (!qcConfigUIState.HasQCSample)
                        {
                            textState.Enabled = false;  // 取消TextBox控件的文字输入功能
                            textState.Text = string.Empty;
                        }
                        else
                        {
                            textState.Enabled = true;
                        }
                    }
                    break;

                case "QCConfig.ShowHeaderDialog":
                    toolState.Enabled = qcConfigUIState.HasQCSample;
                    break;

                case "QCConfig.FillDown":
                    toolState.Enabled = qcConfigUIState.CanFillDown;
                    break;

                case "QCSample.ResetSort":
                    toolState.Enabled = qcConfigUIState.HasQCSample;
                    break;

                case "QCSample.ShowISTDRow":
                    // Availability and the checked flag both come from the UI state. Execute
                    // toggles the same ShowISTDRow flag, so the next SetState shows the change.
                    ToolUtils.SetCheckToolState(toolState, qcConfigUIState.HasQCSample, qcConfigUIState.ShowISTDRow);
                    break;
            }
        }

        /// <summary>
        /// Ids without an action case, such as "QCSample" or the title label, fall through and do
        /// nothing.
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, Object objUiStatus)
        {
            IQCConfigUIState qcConfigUIState = objUiStatus as IQCConfigUIState;

            switch (toolState.Id)
            {
                case "QCSample.EditCategoryCriteria":
                    qcConfigUIState.EditSample();
                    break;

                case "QCSample.Add":
                    qcConfigUIState.AddQCSample();
                    break;

                case "QCSmaple.Remove":
                    qcConfigUIState.RemoveQCSample();
                    break;

                // Copy
                case "QCConfig.Copy":
                    qcConfigUIState.Copy();
                    break;

                // Paste
                case "QCConfig.Paste":
                    qcConfigUIState.Paste();
                    break;

                case "QCConfig.TextBox.Title":
                    // This only records the UI state. The title is committed later in
                    // OnBeforeToolExitEditMode, which does nothing while m_uiState is null.
                    m_uiState = qcConfigUIState;
                    break;

                case "QCConfig.ShowHeaderDialog":
                    qcConfigUIState.ShowHeaderDialog(qcConfigUIState);
                    break;

                case "QCConfig.FillDown":
                    qcConfigUIState.FillDown();
                    break;

                case "QCSample.ResetSort":
                    qcConfigUIState.ResetSort();
                    break;

                case "QCSample.ShowISTDRow":
                    // Flips the flag. The check mark follows on the next SetState pass.
                    qcConfigUIState.ShowISTDRow = !qcConfigUIState.ShowISTDRow;
                    break;

                default:
                    break;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IToolHandler Members ------------------------------------------

        /// <summary>
        /// When disposing is false nothing is released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (textState != null)
                {
                    // Removing a newly built delegate works because delegate equality compares the
                    // target and method, so it matches the one added in SetState.
                    textState.BeforeToolExitEditModeEventHandler -= new Infragistics.Win.UltraWinToolbars.BeforeToolExitEditModeEventHandler(OnBeforeToolExitEditMode);
                    textState.ToolKeyEventHandler -= new ToolKeyEventHandler(this.OnToolKeyEventHandler);
                    textState = null;
                }

                if (m_uiState != null)
                {
                    m_uiState = null;
                }
            }
        }

        private void OnBeforeToolExitEditMode(object sender, BeforeToolExitEditModeEventArgs e)
        {
            // Events from senders that are not a TextBoxTool are ignored.
            TextBoxTool textTool = sender as TextBoxTool;
            if (null == textTool)
            {
                return;
            }

            if (null == m_uiState)
            {
                return;
            }

            // Edit TextBoxTool
            this.m_uiState.QCSampleTitle = textTool.Text;

            // Clearing the field limits the write to once per Execute. Later exit-edit or Enter
            // events are ignored until Execute sets it again.
            this.m_uiState = null;
        }

        private void OnToolKeyEventHandler(object sender, ToolKeyEventArgs e)
        {
            TextBoxTool textTool = sender as TextBoxTool;
            if (null == textTool)
            {
                return;
            }

            if (null == m_uiState)
            {
                return;
            }

            // Key event
            if (e.KeyCode == Keys.Enter)
            {
                // Enter is forwarded as a tab step only between Execute and the end of editing,
                // while m_uiState is set.
                m_uiState.ProcessTabKey();
            }
        }

        // Fields
        private ITextBoxToolState textState;
        /// <summary>
        /// Stays true until the first SetState for the title text box attaches the handlers.
        /// </summary>
        private bool isInitialize = true;
        /// <summary>
        /// Set by Execute for the title text box, and cleared after the title is committed or on
        /// Dispose.
        /// </summary>
        private IQCConfigUIState m_uiState = null;
    }
}
