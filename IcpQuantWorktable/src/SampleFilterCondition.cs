/*
 * Supplies custom row filters for the worktable grid, plus a value key for target compounds. Each
 * filter hands the base a blank column and the Custom operator, then decides row by row in
 * MeetsCriteria. It does so by unwrapping the grid row's DataRowView into a typed dataset row, and
 * any row of another shape is hidden. The sample filter keeps its own sorted list of visible
 * sample types and also consults the grid's flag filter and outlier cache. The compound filter
 * defers to the grid's data navigator, and TargetCompoundKey bundles tune step, compound name and
 * m/z with value equality.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Hides batch rows by sample type and by outlier status; both tests must pass for a row to
    /// show.
    /// </summary>
    internal class SampleFilterCondition : FilterCondition
    {
        WorktableGridControl m_control;
        /// <summary>
        /// Kept sorted at all times, because every lookup uses BinarySearch, which gives wrong
        /// answers on an unsorted list.
        /// </summary>
        List<String> m_displaySampleTypes;
        /// <summary>
        /// Starts true, so every sample type shows until a caller turns this off and fills the
        /// list.
        /// </summary>
        private bool m_displayAllSampleTypes = true;

        internal SampleFilterCondition(WorktableGridControl control)
            :
            base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_control = control;
            this.m_displaySampleTypes = new List<string>();
            this.m_displaySampleTypes.Sort();
        }

        internal bool DisplayAllSampleTypes
        {
            get
            {
                return m_displayAllSampleTypes;
            }
            set
            {
                m_displayAllSampleTypes = value;
            }
        }

        internal string[] GetDisplaySampleTypes()
        {
            return m_displaySampleTypes.ToArray();
        }

        internal bool GetDisplaySampleType(string sampleType)
        {
            // Correct only while the list stays sorted, which SetDisplaySampleType guarantees.
            return m_displaySampleTypes.BinarySearch(sampleType) >= 0;
        }

        internal void SetDisplaySampleType(string sampleType, bool display)
        {
            if (display)
            {
                // The search stops a type from being added twice; re-sorting after Add restores
                // the order that later searches depend on.
                if (m_displaySampleTypes.BinarySearch(sampleType) < 0)
                {
                    m_displaySampleTypes.Add(sampleType);
                    m_displaySampleTypes.Sort();
                }
            }
            else
            {
                // Removing a type that is not in the list does nothing, since BinarySearch returns
                // a negative index.
                int i = m_displaySampleTypes.BinarySearch(sampleType);
                if (i >= 0)
                {
                    m_displaySampleTypes.RemoveAt(i);
                }
            }
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row.ListObject as DataRowView;
            if (rowview == null)
            {
                return false;
            }
            QuantitationDataSet.BatchRow br = rowview.Row as QuantitationDataSet.BatchRow;
            if (br == null) {
                return false;
            }

            // When all types are shown, the list contents are ignored entirely.
            if (!m_displayAllSampleTypes) 
            {
                // A null sample type is searched as null, so such rows show only if null itself
                // was added to the list.
                string sampleType = br.IsSampleTypeNull() ? null : br.SampleType;
                if(m_displaySampleTypes.BinarySearch(sampleType) < 0)
                {
                    return false;
                }
            }

            // A sample with no entry in the outlier cache counts as an inlier. For example, with
            // FilterType InlierSample such a row shows, and with any other filter type it is
            // hidden.
            if (m_control.FlagFilterManager.Filter)
            {
                bool outlier = m_control.OutlierDataManager.CacheData.ContainsKey(br.SampleID) ? 
                    m_control.OutlierDataManager.CacheData[br.SampleID] : false;
                
                if (m_control.FlagFilterManager.FilterType == OutlierFilterType.InlierSample)
                {
                    return !outlier;

                }
                return outlier;
            }
            return true;
        }
    }

    /// <summary>
    /// Shows target compound rows that match either the navigator's current compound key or its
    /// tune step filter.
    /// </summary>
    internal class CompoundFilterCondition : FilterCondition
    {
        WorktableGridControl m_grid;

        internal CompoundFilterCondition(WorktableGridControl grid)
            :
            base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row != null ? row.ListObject as DataRowView : null;
            QuantitationDataSet.TargetCompoundRow compRow = rowview != null ? rowview.Row as QuantitationDataSet.TargetCompoundRow : null;
            if (compRow == null)
            {
                return false;
            }

            // Single-compound view narrows the rows to one key; otherwise every compound passing
            // the tune step filter stays visible.
            if (m_grid.SingleCompoundView)
            {
                return m_grid.DataNavigator.CompoundKey.Matches(compRow);
            }

            return m_grid.DataNavigator.TuneStepFilter.Matches(compRow);
        }
    }

    /// <summary>
    /// Shows only batch rows that have a data file name; rows whose name is null are hidden.
    /// </summary>
    internal class DataFileFilter : FilterCondition
    {
        WorktableGridControl m_grid;

        internal DataFileFilter(WorktableGridControl grid)
            :
            base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row.ListObject as DataRowView;
            if (rowview == null)
            {
                return false;
            }
            QuantitationDataSet.BatchRow br = rowview.Row as QuantitationDataSet.BatchRow;
            if (br == null)
            {
                return false;
            }

            if (br.IsDataFileNameNull())
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Shows only target compound rows whose FQ used flag is set; a null flag counts as unset.
    /// </summary>
    internal class FQUsedFlagFilterCondition : FilterCondition
    {
        WorktableGridControl m_grid;

        internal FQUsedFlagFilterCondition(WorktableGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row != null ? row.ListObject as DataRowView : null;
            QuantitationDataSet.TargetCompoundRow compRow = rowview != null ? rowview.Row as QuantitationDataSet.TargetCompoundRow : null;
            if (compRow == null)
            {
                return false;
            }

            if (!compRow.IsFQUsedFlagNull() && compRow.FQUsedFlag)
            {
                return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Value key for a target compound; the parameterless constructor leaves tune step 0, a null
    /// name and m/z 0.
    /// </summary>
    public class TargetCompoundKey
    {
        private int m_tuneStep;
        private string m_compoundName;
        private double m_MZ;

        public TargetCompoundKey()
        {
        }

        public TargetCompoundKey(int tuneStep, string compoundName, double MZ)
        {
            m_tuneStep = tuneStep;
            m_compoundName = compoundName;
            m_MZ = MZ;
        }

        public int TuneStep
        {
            get
            {
                return m_tuneStep;
            }
        }

        public String CompoundName
        {
            get
            {
                return m_compoundName;
            }
        }

        public double MZ
        {
            get
            {
                return m_MZ;
            }
        }

        public override int GetHashCode()
        {
            // The m/z hash is shifted left 16, ORed with the name hash, then shifted 16 again and
            // ORed with the tune step. This keeps the hash consistent with Equals, since it is
            // built only from the three compared fields.
            int val = this.m_MZ.GetHashCode() << 16;
            val |= m_compoundName == null ? 0 : m_compoundName.GetHashCode();
            val = val << 16 | m_tuneStep.GetHashCode();
            return val;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TargetCompoundKey))
            {
                return false;
            }
            TargetCompoundKey other = (TargetCompoundKey)obj;
            // Compares m/z by exact double equality and the name by ordinal string equality, so
            // values that differ only by rounding are different keys.
            return other.m_tuneStep == this.m_tuneStep && other.m_compoundName == this.m_compoundName && other.m_MZ == this.m_MZ;
        }
    }
}
