/*
 * Supplies a grid column whose cells all show one batch-level reference window rather than a field
 * of the bound row. The row path given at construction supplies the band, group and group caption.
 * The grid supplies the presentation state through which the value is read on each GetValue call.
 * The caption is looked up from the table configuration for the band and the reference-window
 * attribute.
 */
using System;
using System.Data;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Unbound column showing the method-wide reference window; the value comes from the batch
    /// attributes, not from a column of the bound row.
    /// </summary>
    internal class ReferenceWindowPropertyDescriptor : AnalyteListTablePropertyDescriptor
    {
        /// <summary>
        /// This fixed name is both passed to the base constructor and returned as ColumnName, so
        /// instances built for different bands share one column name.
        /// </summary>
        internal const String ColName = "_ReferenceWindow_";

        private AnalyteListTableGridControl m_grid;
        private AnalyteRowPath m_rowPath;

        /// <summary>
        /// Neither argument is checked for null: a null grid fails only when GetValue runs, and a
        /// null path fails only when the band or group properties are read.
        /// </summary>
        internal ReferenceWindowPropertyDescriptor(AnalyteRowPath rowPath, AnalyteListTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
            m_rowPath = rowPath;
        }
        #region AnalyteListTablePropertyDescriptor Members
        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return ColName; }
        }

        public override string DisplayName
        {
            get
            {
                // The caption is looked up per band, so the same column may carry a different
                // caption in each band.
                return MethodTableConfiguration.GetColumnCaption(BandName, Schema.Batch.Attribute.ReferenceWindow);
            }
        }

        internal override string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        internal override string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// The component is ignored, so every row shows the same batch-level value.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                // The chain is walked again on every call rather than cached. Only a DataException
                // is caught, so any other exception raised along the chain reaches the caller.
                return m_grid.PresentationState.Context.MethodDataSet.BatchAttributes.ReferenceWindow;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Reports editable to the grid, although SetValue throws, so any edit reaching it raises
        /// an exception.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            // Consumers must handle DBNull.Value as well as Double, because GetValue returns
            // DBNull.Value when reading the batch attributes fails.
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
