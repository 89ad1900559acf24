/*
 * Row path for the target compound column group. The band and group name are both the target
 * compound table name, and the caption is looked up from that name once in the constructor. GetRow
 * returns the DataRowView's underlying row, or null when that row is deleted or detached, and the
 * row path name is empty.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class AnalyteTargetCompoundRowPath : AnalyteRowPath
    {
        private string m_groupCaption;

        internal AnalyteTargetCompoundRowPath(AnalyteListTableViewBase view)
            : base(view)
        {
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.TargetCompoundTableName);
        }

        #region AnalyteRowPath members
        internal override string BandName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        internal override string GroupName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }

        internal override string RowPathName
        {
            get { return String.Empty; }
        }

        internal override Object GetRow(DataRowView rowView)
        {
            DataRow row = rowView.Row;
            // Requires a non-null rowView; a deleted or detached row gives null, so no values are
            // read from a removed row.
            if (DataRowState.Deleted == row.RowState
                || DataRowState.Detached == row.RowState)
            {
                return null;
            }
            return row;
        }
        #endregion
    }
}
