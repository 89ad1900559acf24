using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// Row filter for the semi-quant sample rows: a row passes only if its sample type is shown
    /// (unless all types are) and, while the outlier filter is on, the sample has a flagged
    /// compound (the grid's outlier cache). Written from the grid's calls; the full-quant and
    /// isotope-ratio grids (src/, IcpIRGridControl/) have the same conditions for their own grids.
    /// </summary>
    internal class SampleFilterCondition : FilterCondition
    {
        private SQGridControl m_control;
        private List<string> m_displaySampleTypes = new List<string>();
        private bool m_displayAllSampleTypes = true;

        internal SampleFilterCondition(SQGridControl control)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_control = control;
        }

        internal bool DisplayAllSampleTypes
        {
            get { return m_displayAllSampleTypes; }
            set { m_displayAllSampleTypes = value; }
        }

        internal string[] GetDisplaySampleTypes()
        {
            return m_displaySampleTypes.ToArray();
        }

        internal bool GetDisplaySampleType(string sampleType)
        {
            return m_displaySampleTypes.BinarySearch(sampleType) >= 0;
        }

        internal void SetDisplaySampleType(string sampleType, bool display)
        {
            int i = m_displaySampleTypes.BinarySearch(sampleType);
            if (display && i < 0)
            {
                m_displaySampleTypes.Add(sampleType);
                m_displaySampleTypes.Sort();
            }
            else if (!display && i >= 0)
            {
                m_displaySampleTypes.RemoveAt(i);
            }
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row.ListObject as DataRowView;
            QuantitationDataSet.BatchRow br = rowview != null ? rowview.Row as QuantitationDataSet.BatchRow : null;
            if (br == null)
            {
                return false;
            }
            if (!m_displayAllSampleTypes)
            {
                string sampleType = br.IsSampleTypeNull() ? null : br.SampleType;
                if (m_displaySampleTypes.BinarySearch(sampleType) < 0)
                {
                    return false;
                }
            }
            if (m_control.FlagFilterManager.Filter)
            {
                Dictionary<short, bool> cache = m_control.OutlierDataManager.CacheData;
                return cache.ContainsKey(br.SampleID) && cache[br.SampleID];
            }
            return true;
        }
    }

    /// <summary>
    /// Row filter for the semi-quant compound rows: the current compound in single-compound view,
    /// otherwise the compounds of the tune step shown.
    /// </summary>
    internal class CompoundFilterCondition : FilterCondition
    {
        private SQGridControl m_grid;

        internal CompoundFilterCondition(SQGridControl grid)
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
            if (m_grid.SingleCompoundView)
            {
                return m_grid.DataNavigator.CompoundKey.Matches(compRow);
            }
            return m_grid.DataNavigator.TuneStepFilter.Matches(compRow);
        }
    }

    /// <summary>
    /// Shows only the sample rows that have a data file.
    /// </summary>
    internal class DataFileFilter : FilterCondition
    {
        private SQGridControl m_grid;

        internal DataFileFilter(SQGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row.ListObject as DataRowView;
            QuantitationDataSet.BatchRow br = rowview != null ? rowview.Row as QuantitationDataSet.BatchRow : null;
            return br != null && !br.IsDataFileNameNull();
        }
    }

    /// <summary>
    /// Shows only the compounds the semi-quant analysis uses (SQUsedFlag).
    /// </summary>
    internal class SQUsedFlagFilterCondition : FilterCondition
    {
        private SQGridControl m_grid;

        internal SQUsedFlagFilterCondition(SQGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView rowview = row != null ? row.ListObject as DataRowView : null;
            QuantitationDataSet.TargetCompoundRow compRow = rowview != null ? rowview.Row as QuantitationDataSet.TargetCompoundRow : null;
            return compRow != null && !compRow.IsSQUsedFlagNull() && compRow.SQUsedFlag;
        }
    }
}
