/*
 * Carries a worktable tab key and an ordered list of sample IDs for a row-order navigation event.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class NavigateRowOrderEventArgs : EventArgs
    {
        WorktableTabKey m_tabKey;
        List<Int16> m_sampleIds;

        public NavigateRowOrderEventArgs(WorktableTabKey tabKey, List<short> orderedSampleIDs)
        {
            m_tabKey = tabKey;
            // The list is kept by reference, not copied, so later edits by the caller show through
            // OrederdSampleIDs.
            m_sampleIds = orderedSampleIDs;
        }

        public List<Int16> OrederdSampleIDs { get { return m_sampleIds; } }

        public WorktableTabKey WorktableTabKey { get { return m_tabKey; } }
    }
}
