/*
 * Two grid column descriptors expose batch-level settings, the correlation window and the
 * reference window, alongside the analyte rows. Each one takes its band, group and group caption
 * from the AnalyteRowPath it is built with. Each reads its value from the batch attributes of the
 * grid's method data set and ignores the component passed in, so every row shows the same value. A
 * DataException raised while reading gives DBNull.Value instead of an error. The correlation
 * window is reported as a double, and the reference window is converted to text.
 */
using System;
using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region CorrelationWindowPropertyDescriptor

    internal class CorrelationWindowPropertyDescriptor : AnalyteListTablePropertyDescriptor
    {
        /// <summary>
        /// The same constant is passed to the base constructor as the descriptor name and returned
        /// as ColumnName, so lookups by this string find this column.
        /// </summary>
        internal const string ColName = "_CorrelationWindow_";
        AnalyteRowPath m_rowPath;
        AnalyteListTableGridControl m_grid;

        internal CorrelationWindowPropertyDescriptor(AnalyteRowPath rowPath, AnalyteListTableGridControl grid)
            : base(ColName, null)
        {
            m_rowPath = rowPath;
            m_grid = grid;
        }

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
                // The caption depends on the band, so the same attribute can carry a different
                // heading in each band.
                return MethodTableConfiguration.GetColumnCaption(BandName, Schema.Batch.Attribute.CorrelationWindow);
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
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The component argument is not used: every row resolves to the one batch-level value held
        /// by the grid's presentation state.
        /// </summary>
        public override object GetValue(object component)
        {
            try 
            {
                return m_grid.PresentationState.Context.MethodDataSet.BatchAttributes.CorrelationWindow;

            } catch (DataException)
            { return DBNull.Value; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            // This matches the value GetValue returns when the read succeeds; on a DataException
            // the value is DBNull.Value instead.
            get { return typeof(double); }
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
    }
    #endregion

    #region ReferenceWindowPerMinPropertyDescriptor

    internal class ReferenceWindowPerMinPropertyDescriptor : AnalyteListTablePropertyDescriptor
    {
        /// <summary>
        /// The same string serves as the descriptor name and the ColumnName.
        /// </summary>
        internal const string ColName = "_ReferenceWindowPercentOrMinutes_";
        AnalyteListTableGridControl m_grid;
        AnalyteRowPath m_rowPath;
        internal ReferenceWindowPerMinPropertyDescriptor(AnalyteRowPath rowPath, AnalyteListTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
            m_rowPath = rowPath;
        }

        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return ColName; } 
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
            get { throw new NotImplementedException(); }
        }

        public override object GetValue(object component)
        {
            try
            {
                // The value is converted to text so that it matches the string PropertyType below,
                // whatever type the attribute holds.
                return Convert.ToString(m_grid.PresentationState.Context.MethodDataSet.BatchAttributes.ReferenceWindowPercentOrMinutes);
            } 
            catch (DataException)
            {
                // A DataException while reading the attribute becomes DBNull.Value, so the grid
                // gets an empty value rather than an exception.
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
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
    }

    #endregion
}
