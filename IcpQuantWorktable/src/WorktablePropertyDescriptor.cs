/*
 * Supplies read-only computed columns and a custom row filter for grids bound to a quantitation
 * DataSet. Each descriptor takes the DataRowView the grid hands it and casts its Row to the typed
 * row it expects, either a peak row or a target compound row. From that row it derives a value:
 * peak counts per second, the qualifier response ratio of the primary hit peak, or a count of
 * non-rejected peaks. A missing row, a null column or a DataException each become DBNull.Value, so
 * the cell shows empty instead of throwing. The filter keeps only target compound rows of the
 * grid's current batch sample that are flagged both FQ-used and ISTD.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ICPSchema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region PeakCPSPropertyDescriptor

    /// <summary>
    /// Exposes a peak's CPS as a read-only Double column, placed in the band and column group named
    /// by the target-compound-to-peak relation.
    /// </summary>
    internal class PeakCPSPropertyDescriptor : WorktablePropertyDescriptor
    {
        internal static string ColName = ICPSchema.Peak.CPS;
        private WorktableGridControl m_grid;

        internal PeakCPSPropertyDescriptor(WorktableGridControl grid) : base(PeakCPSPropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get { return SchemaConsts.RelationFkTargetCompoundPeak; }
        }

        public override string ColumnName
        {
            get { return ColName; }
        }

        public override string GroupName
        {
            get { return SchemaConsts.RelationFkTargetCompoundPeak; }
        }

        public override string GroupCaption
        {
            // The caption is looked up by the relation name, so this column shares its group
            // header with the other peak columns.
            get { return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkTargetCompoundPeak); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// Returns DBNull.Value when the component is not a DataRowView wrapping a PeakRow, for
        /// example when a row from another band is passed.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView drv = component as DataRowView;
                QuantitationDataSet.PeakRow peakRow = drv == null ? null : drv.Row as QuantitationDataSet.PeakRow;

                // The over-range test runs before the null test, so an over-range peak shows the
                // caption string even when its CPS is null. For such peaks the returned object is
                // a string, not the Double that PropertyType declares.
                if (peakRow == null)
                {
                    return DBNull.Value;
                }
                else if (DataNavigator.IsORValue(peakRow))
                {
                    return GridConfiguration.OverRangeCaption;
                }
                else if (peakRow.IsCPSNull())
                {
                    return DBNull.Value;
                }
                else
                {
                    return peakRow.CPS;
                }
            }
            catch (DataException)
            {
                // DataException is the base of the typed-DataSet errors, such as reading a deleted
                // row, so a row being removed mid-paint shows as empty.
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {
            // CanResetValue returns false, so callers that check it first do not reach this throw.
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }

    #endregion

    #region QualifierRatioPropertyDescriptor

    /// <summary>
    /// PropertyDescriptor for the bulk (i.e. the target compound says FQ or QQ) QualifierRatio mod schema shape.
    /// </summary>
    internal class QualifierRatioPropertyDescriptor : WorktablePropertyDescriptor
    {
        internal const string ColName = "QualifierRatio";
        private WorktableGridControl m_grid;

        internal QualifierRatioPropertyDescriptor(WorktableGridControl grid) : base(QualifierRatioPropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get { return SchemaConsts.RelationFkBatchTargetCompound; }
        }

        public override string ColumnName
        {
            get { return ColName; }
        }

        public override string GroupName
        {
            get { return SchemaConsts.RelationFkBatchTargetCompound; }
        }

        public override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// Resolves the target compound row the same way the CPS descriptor resolves its peak row,
        /// then hands the row to GetQualifierRatio.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView drv = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow compoundRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;

                if (compoundRow == null)
                {
                    return DBNull.Value;
                }

                return GetQualifierRatio(compoundRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            // Declared Double while GetQualifierRatio returns the stored ratio or DBNull.Value.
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
            return false;
        }

        /// <summary>
        /// Scans the compound's child peaks for the one whose PeakID equals PrimaryHitPeakID and
        /// reads the ratio from that peak's first qualifier row only. Example: PrimaryHitPeakID 2,
        /// peaks with IDs 1, 2 and 3, peak 2 having qualifiers with ratios 0.85 and 0.40, gives
        /// 0.85.
        /// </summary>
        internal static object GetQualifierRatio(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (compoundRow.IsPrimaryHitPeakIDNull())
            {
                return DBNull.Value;
            }
            else
            {
                short primaryHitPeakID = compoundRow.PrimaryHitPeakID;
                // Set once the primary peak is reached, so the outer loop stops even when that
                // peak has no qualifier rows and peakQualifierRow stays null.
                bool found = false;
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = null;

                foreach (QuantitationDataSet.PeakRow peakRow in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
                {
                    if (peakRow.PeakID == primaryHitPeakID)
                    {
                        foreach (QuantitationDataSet.PeakQualifierRow row in peakRow.GetPeakQualifierRows())
                        {
                            peakQualifierRow = row;
                            // Only the first qualifier row in the order the relation returns is
                            // used; any further qualifiers on the peak are ignored.
                            break;
                        }
                        found = true;
                    }
                    if (found)
                    {
                        break;
                    }
                }

                // No matching peak, a peak without qualifiers, and a null ratio all end here as
                // DBNull.Value.
                if (peakQualifierRow == null || peakQualifierRow.IsQualifierResponseRatioNull())
                {
                    return DBNull.Value;
                }
                else
                {
                    return peakQualifierRow.QualifierResponseRatio;
                }
            }
        }
    }

    #endregion

    #region ReplicatePropertyDescriptor

    /// <summary>
    /// PropertyDescriptor for the bulk (i.e. the target compound says FQ or QQ) Replicate mod schema shape.
    /// </summary>
    internal class ReplicatePropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// Column key for the per-compound count of peaks that were not rejected.
        /// </summary>
        internal const string ColName = "Replicate";
        private WorktableGridControl m_grid;

        internal ReplicatePropertyDescriptor(WorktableGridControl grid)
            :
            base(ReplicatePropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get { return SchemaConsts.RelationFkBatchTargetCompound; }
        }

        public override string ColumnName
        {
            get { return ColName; }
        }

        public override string GroupName
        {
            get { return SchemaConsts.RelationFkBatchTargetCompound; }
        }

        public override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView drv = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow compoundRow = drv == null ? null : drv.Row as QuantitationDataSet.TargetCompoundRow;

                if (compoundRow == null)
                {
                    return DBNull.Value;
                }

                // Never DBNull for a valid compound row: a compound with no peaks yields 0, not an
                // empty cell.
                return GetReplicate(compoundRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            // Matches GetReplicate, which returns a plain int that is boxed for the grid.
            get { return typeof(int); }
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
            return false;
        }

        /// <summary>
        /// Counts the compound's child peaks whose Reject column is non-null and false. A null
        /// Reject is not counted. Example: peaks with Reject false, true and null give 1.
        /// </summary>
        internal static int GetReplicate(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            int result = 0;
            foreach (QuantitationDataSet.PeakRow peakRow in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
            {
                if (!peakRow.IsRejectNull() && !peakRow.Reject)
                {
                    result++;
                }
            }
            return result;
        }
    }

    #endregion

    #region  SetIstdConcBasicFilterCondition

    /// <summary>
    /// A grid filter whose outcome is decided entirely by MeetsCriteria. It is built on a
    /// placeholder column with an empty key and the Custom operator with no compare value.
    /// </summary>
    internal class SetIstdConcBasicFilterCondition : FilterCondition
    {
        private IstdConcGridControl m_grid;

        internal SetIstdConcBasicFilterCondition(IstdConcGridControl grid)
            :
            base(new UltraGridColumn(string.Empty), FilterComparisionOperator.Custom, null)
        {
            // The grid is kept so each evaluation reads the sample currently held in its BatchRow,
            // rather than a value fixed at construction.
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            // Rows that are null, not bound to a DataRowView, or not target compound rows are
            // filtered out.
            DataRowView drv = row != null ? row.ListObject as DataRowView : null;
            QuantitationDataSet.TargetCompoundRow compoundRow = drv != null ? drv.Row as QuantitationDataSet.TargetCompoundRow : null;

            if (compoundRow == null)
            {
                return false;
            }

            // A row passes only if all three checks hold: same SampleID as the grid's batch row,
            // FQUsedFlag true and ISTDFlag true. A null flag counts the same as false. Example: a
            // compound of the current sample with FQUsedFlag true and ISTDFlag null is rejected.
            if (m_grid.BatchRow.SampleID != compoundRow.SampleID)
            {
                return false;
            }
            else if (compoundRow.IsFQUsedFlagNull() || !compoundRow.FQUsedFlag)
            {
                return false;
            }
            else if (compoundRow.IsISTDFlagNull() || !compoundRow.ISTDFlag)
            {
                return false;
            }

            return true;
        }
    }
    
    #endregion
}
