using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Implements how to access a property in a DataRow.  
    /// </summary>
    internal abstract class RowPath
    {
        /// <summary>
        /// The view this row path belongs to.
        /// </summary>
        internal IntegTableViewBase m_view;

        /// <summary>
        /// Names the grid band this path's rows are shown in.
        /// </summary>
        internal abstract string BandName
        {
            get;
        }

        /// <summary>
        /// Returns the group Name
        /// </summary>
        internal abstract string GroupName
        {
            get;
        }

        /// <summary>
        /// Returns the label to use in the UltraGridGroup
        /// </summary>
        internal abstract string GroupCaption
        {
            get;
        }

        /// <summary>
        /// Both shown subclasses return an empty string here.
        /// </summary>
        internal abstract string RowPathName
        {
            get;
        }

        /// <summary>
        /// Maps a bound row view to the object behind the grid row; the shown subclasses return
        /// null for rows that must not be displayed.
        /// </summary>
        internal abstract object GetRow(DataRowView rowView);

        internal RowPath(IntegTableViewBase view)
        {
            // Kept so subclasses can reach the owning view.
            m_view = view;
        }

        /// <summary>
        /// Returns the parent row path.
        /// </summary>
        internal virtual RowPath Parent
        {
            // Null means this path is a root with no parent level.
            get { return null; }
        }
    }

    /// <summary>
    /// Layout for integration parameters: rows come straight from the target compound table.
    /// </summary>
    internal class IntegrationParamRowPath : RowPath
    {
        private string m_groupCaption;

        internal IntegrationParamRowPath(IntegTableViewBase view) : base(view)
        {
            // The caption is looked up once, so a configuration change only takes effect in a new
            // instance.
            m_groupCaption = MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.IntegParam.ToString());
        }

        internal override string BandName
        {
            // Band and group share the target compound table name, the same name ClearProperties
            // keeps.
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

        /// <summary>
        /// Integration table's row is same with target compound table's row.
        /// </summary>
        /// <param name="rowView"></param>
        /// <returns></returns>
        internal override object GetRow(DataRowView rowView)
        {
            if (rowView == null)
            {
                return null;
            }
            DataRow row = rowView.Row;
            // Reading fields of a deleted or detached row can throw, so such rows are returned as
            // null.
            if (DataRowState.Deleted == row.RowState
                || DataRowState.Detached == row.RowState)
            {
                //	Deleted or detached rows are not returned.
                return null;
            }
            return row;
        }
    }

    /// <summary>
    /// Layout for the peak list mode, bound to the peak table.
    /// </summary>
    internal class PeakListRowPath : RowPath
    {
        private string m_groupCaption;

        internal PeakListRowPath(IntegTableViewBase view) : base(view)
        {
            // The caption is read once, keyed by the enum name of the peak list mode.
            m_groupCaption = MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.IntegPeakList.ToString());
        }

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

        /// <summary>
        /// Integration table's row is same with peak table's row.
        /// </summary>
        /// <param name="rowView"></param>
        /// <returns></returns>
        internal override object GetRow(DataRowView rowView)
        {
            if (rowView == null)
            {
                return null;
            }
            DataRow row = rowView.Row;
            if (DataRowState.Deleted == row.RowState
                || DataRowState.Detached == row.RowState)
            {
                //	Deleted or detached rows are not returned.
                return null;
            }
            return row;
        }
    }
}
