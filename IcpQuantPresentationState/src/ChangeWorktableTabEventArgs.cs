/*
 * Carries the worktable tab that a change-tab event names; the key is fixed at construction and
 * exposed read-only.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ChangeWorktableTabEventArgs : EventArgs
    {
        private WorktableTabKey m_tab;

        public ChangeWorktableTabEventArgs(WorktableTabKey tab)
        {
            m_tab = tab;
        }

        public WorktableTabKey WorktableTabKey
        {
            get { return m_tab; }
        }
    }
}
