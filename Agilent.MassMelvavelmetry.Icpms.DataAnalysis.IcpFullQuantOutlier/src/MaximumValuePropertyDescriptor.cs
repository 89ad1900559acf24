using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read-only grid column showing the upper limit for each outlier check, taken from the first
    /// target compound marked as used for full quantitation.
    /// </summary>
    internal class MaximumValuePropertyDescriptor : OutlierPropertyDescriptorBase
    {
        private DataColumn m_column; 
        private FQOutlierTableGridControl m_grid;

        /// <summary>
        /// Construct MaximumValuePropertyDescriptor
        /// </summary>
        /// <param name="column">Attached data column</param>
        internal MaximumValuePropertyDescriptor(DataColumn column, FQOutlierTableGridControl grid)
            : base(column.ColumnName,null)
        {
            m_column = column;
            m_grid = grid;
        }

        /// <summary>
        /// The name of the band (only for grid property descriptors).
        /// </summary>
        internal override string BandName
        {
            get { return FQSchema.FQOutlier.FQOutlierTableName; }
        }

        /// <summary>
        /// Gets the group name of the property.
        /// </summary>
        internal override string GroupName
        {
            get { return FQSchema.FQOutlier.FQOutlierTableName; }
        }

        /// <summary>
        /// Gets the grouping caption of the property.
        /// </summary>
        internal override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(FQSchema.FQOutlier.FQOutlierTableName); }
        }

        /// <summary>
        /// Gets the name of the column in the grid.
        /// </summary>
        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        /// <summary>
        /// Gets a value indicating whether this property descriptor is read only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }

        /// <summary>
        /// Gets the data type of this descriptor.
        /// </summary>
        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        /// <summary>
        /// Returns the maximum limit of the outlier check shown in the row.
        /// </summary>
        /// <param name="component">Source of value.</param>
        /// <returns>Value of a specific attribute.</returns>
        public override object GetValue(object component)
        {
            try
            {
                // A deleted or detached row yields null here and is shown as an empty cell.
                object row = GetRow(component as DataRowView);
                FQOutlierDataSet.FQOutlierRow outlierrow = row as FQOutlierDataSet.FQOutlierRow;

                if (outlierrow == null || outlierrow.IsOutlierTypeNull())
                {
                    return DBNull.Value ;
                }

                // The row's caption text is turned back into its category to pick which maximum to
                // show.
                OutlierColumns  category = (OutlierColumns) OutlierConverter.GetInstance().GetOutlierColumnsFrom(outlierrow.OutlierType);
                return GetMaximumValue(category);

            }
            catch(DataException)
            {
                return DBNull.Value;
            }           
        }

        /// <summary>
        /// Sets a value of a specific attribute of a component.
        /// </summary>
        /// <param name="component">Where value should be stored.</param>
        /// <param name="value">What value should be stored.</param>
        public override void SetValue(object component, object value)
        {
            // Limits are read from the method's target compound, so writes through this column are
            // refused.
            throw new NotSupportedException();
        }
   
        /// <summary>
        /// Gets the DataRow within a DataRowView if it exists, unless the row does not
        /// exist.
        /// </summary>
        /// <param name="rowView">A DataRowView.</param>
        /// <returns>A DataRow or null if the row does not exist.</returns>
        private object GetRow(DataRowView rowView)
        {
            // Is the DataRow deleted?
            DataRow row = rowView.Row;
            if (DataRowState.Deleted == row.RowState ||
                DataRowState.Detached == row.RowState)
            {
                return null;
            }

            return row;
        }

        /// <summary>
        /// Determines a value indicating whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>Not implemented.</returns>
        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Resets the value for the component (the associated IMemberAttributes) to the default value.
        /// </summary>
        /// <param name="component">The component (the associated IMemberAttributes) with the value to reset to the default value.</param>
        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gets the type of the component this property is affixed to.
        /// </summary>
        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
 
        /// <summary>
        /// Determines a value indicating whether a value change should be persisted.
        /// </summary>
        /// <param name="component">The component (the associated IMemberAttributes) with the value to be persisted if changed.</param>
        /// <returns>A value indicating whether the value should be persisted.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region Method Information

        /// <summary>
        /// Returns DBNull when there are no target compounds, none has FQUsedFlag set, or the
        /// chosen limit is null.
        /// </summary>
        private object GetMaximumValue(OutlierColumns category)
        {
            QuantitationDataSet.TargetCompoundDataTable targetCompoundTable = m_grid.PresentationState.Context.MethodDataSet.TargetCompound;
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows =  (QuantitationDataSet.TargetCompoundRow[])targetCompoundTable.Select();

            if (targetCompoundRows.Length == 0)
            {
                return DBNull.Value;
            }

            QuantitationDataSet.TargetCompoundRow row = null;
            bool found = false;
            foreach( QuantitationDataSet.TargetCompoundRow targetrow in targetCompoundRows)
            {
                // Only the first row with the flag set counts; later flagged rows are ignored.
                if ( !targetrow .IsFQUsedFlagNull()&& targetrow.FQUsedFlag)
                {
                    row = targetrow;
                    found = true;
                    break;
                }                
            }

            if (!found || row ==null)
            {
                return DBNull.Value;
            }

            switch(category)
            {
                case OutlierColumns.CountRSD:
                    if (row.IsMaximumCountRSDNull())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumCountRSD;

                case OutlierColumns .IstdRecoveryPercent:
                    if (row.IsMaximumISTDRecoveryPercentNull())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumISTDRecoveryPercent;

                case OutlierColumns.BlankConcCheck:
                    if(row.IsMaximumBlankConcCheckNull())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumBlankConcCheck;

                case OutlierColumns.QCLevel1:
                    if (row.IsMaximumQCLevel1Null())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumQCLevel1;

                case OutlierColumns.QCLevel2:
                    if (row.IsMaximumQCLevel2Null())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumQCLevel2;

                case OutlierColumns.QCLevel3:
                    if (row.IsMaximumQCLevel3Null())
                    {
                        return DBNull.Value;
                    }
                    return row.MaximumQCLevel3;

                // Categories with no upper limit, such as the calibration fit check, show an empty
                // cell.
                default:
                    return DBNull.Value;
            }   
        }

        #endregion Method Information

        /// <summary>
        /// Editable only while a method is being edited with a valid target compound, and only for
        /// checks that have an upper limit.
        /// </summary>
        internal override bool IsEditableCell(UltraGridCell  cell)
        {
            if (m_grid.PresentationState.EditMethodState == null)
            {
                return false;
            }

            if (!m_grid.PresentationState.EditMethodState.IsTargetCompoundValid)
            {
                return false;
            }

            DataRowView rowview = cell.Row.ListObject as DataRowView;

            FQOutlierDataSet.FQOutlierRow  row = rowview == null ? null : rowview.Row as FQOutlierDataSet.FQOutlierRow;
            if (row == null)
            {
                return false;
            }

            if (row.IsOutlierTypeNull())
            {
                return false;
            }

            OutlierColumns category = OutlierConverter.GetInstance().GetOutlierColumnsFrom(row.OutlierType);
            switch(category)
            {
                case OutlierColumns.QCLevel1:
                case OutlierColumns.QCLevel2:
                case OutlierColumns.QCLevel3:                
                    return true;

                // Each category listed here has a maximum read in GetMaximumValue; the two lists
                // must stay in step.
                case OutlierColumns.CountRSD:
                    return true;

                case OutlierColumns.IstdRecoveryPercent:
                    return true;

                case OutlierColumns.BlankConcCheck:
                    return true;

                default:
                    return false;
                }
            }
        }
    }
