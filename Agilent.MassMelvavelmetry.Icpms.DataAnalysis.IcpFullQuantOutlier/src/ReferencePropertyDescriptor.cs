/*
 * Supplies the value for one grid column in the full-quant outlier band. For each outlier row, it
 * maps the row's OutlierType to an OutlierColumns category through OutlierConverter. It then
 * returns a reference caption: fixed resource text for the QC levels and the blank check, or, for
 * Count RSD, text built from the threshold of the first target compound that is flagged as FQ-used
 * in the grid's method dataset. Cells are never written through this descriptor, and only Count
 * RSD cells are offered for editing, and only while the grid has a valid edit method state.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read-only, untyped property descriptor that turns an outlier row into the caption of the
    /// reference it is checked against.
    /// </summary>
    class ReferencePropertyDescriptor : OutlierPropertyDescriptorBase
    {
        /// <summary>
        /// Source column; supplies the descriptor's name and read-only flag.
        /// </summary>
        private DataColumn m_column;
        /// <summary>
        /// Owning grid; its PresentationState gives the method dataset and the edit state.
        /// </summary>
        private FQOutlierTableGridControl m_grid;

        /// <summary>
        /// The base receives the column name and no attributes.
        /// </summary>
        internal ReferencePropertyDescriptor(DataColumn column, FQOutlierTableGridControl grid)
            : base(column.ColumnName, null)
        {
            m_column = column;
            m_grid = grid;
        }

        /// <summary>
        /// Band and group both use the outlier table name, so the column is placed in the outlier
        /// band's own group.
        /// </summary>
        internal override string BandName
        {
            get { return FQOutlier.FQOutlierTableName; }
        }

        internal override string GroupName
        {
            get
            {
                return FQOutlier.FQOutlierTableName;
            }
        }

        /// <summary>
        /// The caption is looked up by table name, not by column.
        /// </summary>
        internal override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(FQOutlier.FQOutlierTableName);
            }
        }

        internal override string ColumnName
        {
            get
            {
                return m_column.ColumnName;
            }
        }

        /// <summary>
        /// Mirrors the DataColumn flag; per-cell editing is decided separately in IsEditableCell.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return m_column.ReadOnly;
            }
        }

        public override Type PropertyType
        {
            // I'm a little shady here.  I lie about the type becuase mixing UL and Ref types causes some problems.
            // ...So, I'll leave this as untyped
            get { return typeof(object); }
        }

        /// <summary>
        /// Resolves the DataRowView to a typed outlier row, classifies its OutlierType and
        /// delegates to GetReferenceValue; any missing piece yields DBNull.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                // GetRow returns null for deleted or detached rows, so the cast below gives null
                // and the cell shows as empty.
                object row = this.GetRow(component as DataRowView);
                FQOutlierDataSet.FQOutlierRow fqOutliverRow = row as FQOutlierDataSet.FQOutlierRow;

                // A row without an outlier type has no category to map, so the cell stays empty.
                if (fqOutliverRow == null || fqOutliverRow.IsOutlierTypeNull())
                {
                    return DBNull.Value;
                }

                // map type to appropriate column
                OutlierColumns category = OutlierConverter.GetInstance().GetOutlierColumnsFrom(fqOutliverRow.OutlierType);
                object value = GetReferenceValue(category);

                switch (category)
                {
                    //Handle Count RSD
                    case OutlierColumns.CountRSD:
                        return value;
                }

                return value;
            }
            catch (DataException)
            {
                // A DataException raised while reading the typed row is shown as an empty cell
                // rather than propagated to the grid.
                return DBNull.Value;
            }

        }

        public override void SetValue(object component, object value)
        {
            // Values are derived from the method dataset, so writing through the descriptor is
            // rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get a row from the row view.
        /// Only should return a row if it is valid and not deleted.
        /// </summary>
        /// <param name="rowView">Row view to get row from</param>
        /// <returns>null if not row, the current row otherwise</returns>
        private object GetRow(DataRowView rowView)
        {
            // rowView must not be null; a component that is not a DataRowView reaches here as null
            // and throws.
            DataRow row = rowView.Row;
            if ((row.RowState == DataRowState.Deleted) || (row.RowState == DataRowState.Detached))
            {
                return null;
            }
            return row;
        }

        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Get the component type for this property descriptor
        /// </summary>
        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns a caption for the category, or DBNull when Count RSD has no FQ-used target
        /// compound or the category is unrecognised.
        /// </summary>
        private object GetReferenceValue(OutlierColumns category)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = null;
            // Only Count RSD depends on target compound data; the other categories skip this
            // lookup.
            if (category == OutlierColumns.CountRSD)
            {
                QuantitationDataSet dataset = (QuantitationDataSet)m_grid.PresentationState.Context.MethodDataSet;
                // We need to check for fqused flag to valid the row is can be used for fq 
                // If there is no row FQ used, return null

                QuantitationDataSet.TargetCompoundDataTable targetCompoundDt = dataset.TargetCompound;
                // Select with no filter returns every row of the table, which is then cast to the
                // typed row array.
                QuantitationDataSet.TargetCompoundRow[] targetComppundRows = (QuantitationDataSet.TargetCompoundRow[])targetCompoundDt.Select();

                if (targetComppundRows.Length == 0)
                {
                    return DBNull.Value;
                }


                bool fqUsed = false;
                // The first flagged row wins: for flags false, true, true, the second row supplies
                // the threshold.
                foreach (QuantitationDataSet.TargetCompoundRow row in targetComppundRows)
                {
                    // It is find the first fqused flag row.
                    if ((!row.IsFQUsedFlagNull() && row.FQUsedFlag))
                    {
                        targetCompoundRow = row;
                        fqUsed = true;
                        break;
                    }
                }

                // Both conditions are set together in the loop; either one being unset means no
                // usable row was found.
                if ((!fqUsed) || (null == targetCompoundRow))
                {
                    return DBNull.Value;
                }
            }


            // QC and blank categories return fixed captions regardless of the dataset contents.
            switch (category)
            {
                // Handle QC Level 1-3 Concentration
                case OutlierColumns.QCLevel1:
                    return Resources.Caption_QCLevel1;
                case OutlierColumns.QCLevel2:
                    return Resources.Caption_QCLevel2;

                case OutlierColumns.QCLevel3:
                    return Resources.Caption_QCLevel3;

                // Handle Blank Reference Concentration
                case OutlierColumns.BlankConcCheck:
                    return (Resources.Caption_BlkRef);

                //Handle Count RSD
                case OutlierColumns.CountRSD:
                    {

                        // A flagged compound with no threshold shows the "none" caption instead of
                        // a number.
                        if (targetCompoundRow.IsCountRSDThresholdValueNull())
                        {
                            return Resources.Caption_NoneRef;
                        }

                        // The threshold is turned into text with default ToString formatting
                        // before being wrapped in the caption.
                        return CountRSDCaptionConverter(targetCompoundRow.CountRSDThresholdValue.ToString());
                    }
                default:
                    return DBNull.Value;
            }
        }




        /// <summary>
        /// Joins the sign resource, a space, the count, a space and the CPS resource; a count of
        /// "50" sits between the two resource texts.
        /// </summary>
        private static string CountRSDCaptionConverter(string count)
        {
            return string.Format(Resources.CaptionCountRSD_Sign + " " + count + " " + Resources.CaptionCountRSD_CPS);
        }

        /// <summary>
        /// A cell is editable only if edit state exists, the target compound is valid, the row is a
        /// typed outlier row with a type, and that type maps to Count RSD.
        /// </summary>
        internal override bool IsEditableCell(UltraGridCell cell)
        {
            if (m_grid.PresentationState.EditMethodState == null)
            {
                return false;
            }
            bool targetValid = m_grid.PresentationState.EditMethodState.IsTargetCompoundValid;
            if (!targetValid)
            {
                return false;
            }

            // Rows not bound to a DataRowView, or bound to another row type, fall through to null
            // and are not editable.
            DataRowView view = cell.Row.ListObject as DataRowView;
            FQOutlierDataSet.FQOutlierRow fqOutliverRow = view == null ? null : view.Row as FQOutlierDataSet.FQOutlierRow;

            if (fqOutliverRow == null)
            {
                return false;
            }

            if (fqOutliverRow.IsOutlierTypeNull())
            {
                return false;
            }

            OutlierColumns category = OutlierConverter.GetInstance().GetOutlierColumnsFrom(fqOutliverRow.OutlierType);

            // Count RSD is the only category whose reference comes from editable method data.
            switch (category)
            {
                case OutlierColumns.CountRSD:
                    return true;
            }


            return false;
        }




    }
}
