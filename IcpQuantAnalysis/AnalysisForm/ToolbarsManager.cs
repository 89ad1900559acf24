namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Toolbar manager of the main window: tool handlers get the window's UI state.
    /// </summary>
    public class ToolbarsManager : ToolbarsManagerBase
    {
        AnalysisForm m_mainForm;

        internal ToolbarsManager(AnalysisForm form) : base()
        {
            m_mainForm = form;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_mainForm = null;
            }
            base.Dispose(disposing);
        }

        protected override object UiState
        {
            get { return m_mainForm == null ? null : m_mainForm.UiState; }
        }
    }
}
