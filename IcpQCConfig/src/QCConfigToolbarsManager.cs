/*
 * Connects the QC config editor form to the shared toolbar manager base, which reads the form's
 * UiState when it needs the current UI state.
 */
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class QCConfigToolbarsManager : ToolbarsManagerBase
    {
        QCConfigEditor m_mainForm;

        internal QCConfigToolbarsManager(QCConfigEditor form) : base()
        {
            m_mainForm = form;
        }

        /// <summary>
        /// Drops the form reference only on managed disposal, then lets the base release its own
        /// resources.
        /// </summary>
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
            get
            {
                // Reads the form's current state on each access rather than caching it.
                return m_mainForm.UiState;
            }
        }

        /// <summary>
        /// Adds no QC-specific tool logic; tool state comes entirely from the base handling.
        /// </summary>
        protected override void UpdateToolState(IToolState tool, ToolHandlerBase handler)
        {
            base.UpdateToolState(tool, handler);
        }
    }
}
