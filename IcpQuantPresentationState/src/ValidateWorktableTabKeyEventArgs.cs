/*
 * Answers tab-visibility questions for a worktable from a map of enabled-analysis flags.
 * GetTabVisible turns a tab name into the matching flag and reads it, and AllTabsInvisible checks
 * three of the flags at once. A null map makes every answer "invisible".
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ValidateWorktableTabKeyEventArgs : EventArgs
    {
        System.Collections.Generic.Dictionary<EnabledAnalysisMethodsXmlItems, bool> m_analysisMethodInfo;

        public ValidateWorktableTabKeyEventArgs(Dictionary<EnabledAnalysisMethodsXmlItems, bool> analysisMethodInfo)
        {
            // The map is stored by reference, so changes the caller makes afterwards affect later
            // answers.
            m_analysisMethodInfo = analysisMethodInfo;
        }

        public Boolean GetTabVisible(String tabKey)
        {
            bool isVisible = false;
            if (m_analysisMethodInfo == null)
            {
                return isVisible;
            }

            EnabledAnalysisMethodsXmlItems xmlItem;
            // Only these seven tabs have flags; every other tab name is reported invisible. The
            // worktable's tabs (IcpQuantWorktable) follow the batch's analysis methods.
            if (nameof(WorktableTabKey.FullQuant) == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.FullQuantAnalysis;
            }
            else if (nameof(WorktableTabKey.SemiQuant) == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis;
            }
            else if (nameof(WorktableTabKey.IsotopeRatio) == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis;
            }
            else if (WorktableTabKey.CalibrationCurves.ToString() == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.isEnabledCalibrationCurves;
            }
            else if (WorktableTabKey.Statistics.ToString() == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.isEnabledStatistics;
            }
            else if (WorktableTabKey.Reprocess.ToString() == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.isEnabledReProcess;
            }
            else if (WorktableTabKey.History.ToString() == tabKey)
            {
                xmlItem = EnabledAnalysisMethodsXmlItems.isEnabledHistory;
            }
            else
            {
                return isVisible;
            }

            // A recognised tab whose flag is absent from the map stays invisible instead of
            // throwing.
            if (m_analysisMethodInfo.ContainsKey(xmlItem))
            {
                isVisible = m_analysisMethodInfo[xmlItem];
            }

            return isVisible;
        }

        /// <summary>
        /// True with a null map, or when every Calibration Curves, Statistics and ReProcess flag
        /// present is false; one true flag gives false.
        /// </summary>
        public bool AllTabsInvisible
        {
            get
            {
                if (m_analysisMethodInfo == null)
                {
                    return true;
                }

                // An empty map loops zero times and returns true.
                foreach (EnabledAnalysisMethodsXmlItems item in m_analysisMethodInfo.Keys)
                {
                    switch (item)
                    {
                        case EnabledAnalysisMethodsXmlItems.isEnabledCalibrationCurves:
                        case EnabledAnalysisMethodsXmlItems.isEnabledStatistics:
                        case EnabledAnalysisMethodsXmlItems.isEnabledReProcess:
                            // Analysis flags such as FullQuantAnalysis are ignored here; for
                            // example, {FullQuantAnalysis: true, isEnabledStatistics: false} still
                            // returns true.
                            if (m_analysisMethodInfo[item])
                            {
                                return false;
                            }
                            break;
                        default:
                            break;
                    }
                }

                return true;
            }
        }
    }
}
