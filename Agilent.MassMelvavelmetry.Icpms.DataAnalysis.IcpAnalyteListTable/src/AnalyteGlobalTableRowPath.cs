/*
 * Maps the analyte list's global-parameter columns onto rows of the target qualifier table. The
 * band is that table, and the column group uses a fixed key whose caption is looked up once at
 * construction. GetRow hands back the underlying DataRow unless that row has been deleted or
 * detached.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class AnalyteGlobalTableRowPath : AnalyteRowPath
    {
        /// <summary>
        /// Serves both as GroupName and as the key for the caption lookup, so the group and its
        /// caption stay in step.
        /// </summary>
        public const string AnalyteListGlobalParameters = "AnalyteListGlobalParameters";

        private string m_groupCaption;

        internal AnalyteGlobalTableRowPath(AnalyteListTableViewBase view)
            : base(view)
        {
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(AnalyteListGlobalParameters);
        }

        #region AnalyteRowPath members
        internal override string BandName
        {
            get { return SchemaConsts.TargetQualifierTableName; }
        }

        internal override string GroupName
        {
            get { return AnalyteListGlobalParameters; }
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
            // Deleted and detached rows yield null because a deleted row's current values can no
            // longer be read through ADO.NET, so callers must expect a null row.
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
