/*
 * Maps a details-grid row onto the data object and column group it is shown under. The abstract
 * base keeps the view passed at construction and has no parent unless a subclass overrides it. The
 * batch-wide subclass uses the batch table name as both band and group name. It resolves every row
 * to the session's single batch-wide method row, or null once that row is deleted or detached.
 */
using System.Diagnostics.CodeAnalysis;

using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [ExcludeFromCodeCoverage]
    
    ///<summary>
    // AnalysisMethodRowPath -  Base class for the grid details view analysis method parameter rows.
    //the row path represents the allocation of columns into column groups.
    //</summary>

    internal abstract class AnalysisMethodRowPath 
    {
        internal abstract string BandName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
        internal abstract string RowPathName { get; }
        /// <summary>
        /// Implementations return the object whose fields this path's column group displays for the
        /// given row view, or null when there is none.
        /// </summary>
        internal abstract object GetRow(DataRowView rowView);
        /// <summary>
        /// Returning null marks a top-level path; subclasses may override to return the path they
        /// sit under.
        /// </summary>
        internal virtual AnalysisMethodRowPath Parent
        {
            get { return null; }
        }
        internal AnalysisMethodTableViewBase m_view = null;
        internal AnalysisMethodRowPath(AnalysisMethodTableViewBase view)
        {
            this.m_view = view;
        }
    }

    #region Batch Wide Row Path
    internal class AnalysisMethodBatchRowPath : AnalysisMethodRowPath
    {
        #region Row Path Data members
        #region Column Name Data Members
        string m_groupCaption = null;
        AnalysisMethodGridControl m_grid = null;
        #endregion Column Name Data Members

        #endregion Row Path Data members

        #region Constructor
        internal AnalysisMethodBatchRowPath(AnalysisMethodTableViewBase view, AnalysisMethodGridControl grid) : base(view)
        {
            this.m_grid = grid;
            // The caption is looked up once and stored; GroupCaption returns this cached value
            // rather than asking the configuration again.
            this.m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
        }
        #endregion Constructor

        #region Properties

        internal override string BandName
        {
            get { return SchemaConsts.BatchTableName; }
        }
        internal override string GroupName
        {
            get { return SchemaConsts.BatchTableName; }
        }
        internal override string GroupCaption
        {
            get { return this.m_groupCaption; }
        }
        internal override string RowPathName
        {
            get { return ""; }
        }
        #endregion Properties

        #region Overridden Methods

        internal override object GetRow(DataRowView rowView)
        {
            // The row view is ignored, so every grid row maps to the same batch-wide row, taken
            // from the session for the grid's presentation context.
            QuantitationDataSet.BatchRow batchRow = MethodSetupSession.GetInstance(this.m_grid.PresentationState.Context).BatchWideMethodRow;
            // Null tells callers there is no live batch row, since a deleted row's values cannot
            // be read without an exception.
            if ((DataRowState.Deleted == batchRow.RowState) || (DataRowState.Detached == batchRow.RowState))
            {
                return null;
            }
            return batchRow as object;
        }
        #endregion Overridden Methods
    }
    #endregion Batch Wide Row Path
}
