/*
 * Row path for the peak table columns. The band and group name are both the peak table name, and
 * the caption comes from the method table configuration, keyed by the name of the AnalyteList view
 * mode. GetRow yields the underlying live DataRow, otherwise null.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakListRowPath : AnalyteRowPath
    {
        private string m_groupCaption;

        internal PeakListRowPath(AnalyteListTableViewBase view)
            : base(view)
        {
            // The enum's ToString gives its member name, "AnalyteList", which serves as the
            // caption key.
            m_groupCaption = MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.AnalyteList.ToString());
        }

        #region AnalyteRowPath members
        internal override string BandName
        {
            get { return SchemaConsts.PeakTableName; }
        }

        internal override string GroupName
        {
            get { return SchemaConsts.PeakTableName; }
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
            // Unlike the other row paths, this one accepts a null view and returns null for it, as
            // it does for deleted or detached rows.
            if (null == rowView)
            {
                return null;
            }
            DataRow row = rowView.Row;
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
