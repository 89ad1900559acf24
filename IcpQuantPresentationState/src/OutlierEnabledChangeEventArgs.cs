/*
 * Carries a per-category outlier on/off map and the current worktable tab for an outlier-change
 * event.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class OutlierEnabledChangeEventArgs : EventArgs
    {
        Dictionary<string, bool> m_outlierDict;
        WorktableTabKey m_tabKey;

        public OutlierEnabledChangeEventArgs(Dictionary<string, bool> outlierDict, WorktableTabKey worktableTabKey)
        {
            // The map is copied, so later changes to the caller's dictionary don't reach this
            // event; a null map throws ArgumentNullException.
            m_outlierDict = new Dictionary<string, bool>(outlierDict);
            m_tabKey = worktableTabKey;
        }

        public bool GetCategoryEnabled(string category)
        {
            // An unmapped category throws KeyNotFoundException instead of returning false.
            return m_outlierDict[category];
        }

        public WorktableTabKey CurrentWorktableTabKey { get { return m_tabKey; } }
    }
}
