using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Shared part of the full quant grid's row filters: the target compound row behind a grid row.
    /// </summary>
    internal abstract class FQCompoundRowFilterCondition : FilterCondition
    {
        protected FullQuantTableGridControl m_grid;

        protected FQCompoundRowFilterCondition(FullQuantTableGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        protected static QuantitationDataSet.TargetCompoundRow GetCompoundRow(UltraGridRow row)
        {
            DataRowView dataRowView = row == null ? null : row.ListObject as DataRowView;
            return dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
        }
    }

    /// <summary>
    /// Rows of compounds used in full quant; a null flag counts as unset.
    /// </summary>
    internal class FQUsedFlagFilterCondition : FQCompoundRowFilterCondition
    {
        internal FQUsedFlagFilterCondition(FullQuantTableGridControl grid) : base(grid) { }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = GetCompoundRow(row);
            return compoundRow != null && !compoundRow.IsFQUsedFlagNull() && compoundRow.FQUsedFlag;
        }
    }

    /// <summary>
    /// Target rows only: qualifier rows (QualifierFlag set) are hidden.
    /// </summary>
    internal class QualifierFlagFilterCondition : FQCompoundRowFilterCondition
    {
        internal QualifierFlagFilterCondition(FullQuantTableGridControl grid) : base(grid) { }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = GetCompoundRow(row);
            return compoundRow != null && (compoundRow.IsQualifierFlagNull() || !compoundRow.QualifierFlag);
        }
    }

    /// <summary>
    /// Analyte rows of the target compound grid: compounds that are not internal standards and
    /// that pass the tune step filter of the full quant table holding the grid.
    /// </summary>
    internal class CompoundFilterCondition : FQCompoundRowFilterCondition
    {
        internal CompoundFilterCondition(FullQuantTableGridControl grid) : base(grid) { }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = GetCompoundRow(row);
            if (compoundRow == null || (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag))
            {
                return false;
            }
            for (Control parent = m_grid.Parent; parent != null; parent = parent.Parent)
            {
                FullQuantTable table = parent as FullQuantTable;
                if (table != null)
                {
                    return table.TuneStepFilterInfo.Matches(compoundRow);
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Rows of the internal standards, for the ISTD grid.
    /// </summary>
    internal class IstdCompoundFilterCondition : FQCompoundRowFilterCondition
    {
        internal IstdCompoundFilterCondition(FullQuantTableGridControl grid) : base(grid) { }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = GetCompoundRow(row);
            return compoundRow != null && !compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag;
        }
    }
}
