/*
 * Supplies a read-only Double grid column that shows, for each target compound row, the CPS RSD
 * read through DataNavigator. GetValue accepts only a DataRowView whose row is a
 * TargetCompoundRow. A null component, any other row type, or a DataException while reading gives
 * DBNull. Band and group are both the batch/target-compound relation name, and every write or
 * reset path throws instead of changing data.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// Read-only grid column giving the CPS RSD of a target compound row, shown in the same band
    /// and group as the concentration RSD.
    /// </summary>
    internal class CpsRsdPropertyDescriptor : WorktablePropertyDescriptor {
        /// <summary>
        /// Passed to the base constructor and returned by ColumnName, so the descriptor name and
        /// the grid column key are the same string.
        /// </summary>
        internal const String ColName = "CPSRSD";

        private WorktableGridControl m_grid;

        internal CpsRsdPropertyDescriptor(WorktableGridControl grid) :
          base(ColName) {

            m_grid = grid;
        }

        public override String BandName {
            get {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override String ColumnName {
            get {
                return ColName;
            }
        }

        public override String GroupName {
            get {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override String GroupCaption {
            get {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override Boolean CanResetValue(Object component) {
            return false;
        }

        public override Type ComponentType {
            get {
                return typeof(DataRowView);
            }
        }

        public override Object GetValue(Object component) {
            try {
                DataRowView rowView = component as DataRowView;
                // Both casts use as, so a row from any other table in the band yields null here
                // instead of throwing.
                QuantitationDataSet.TargetCompoundRow compoundRow =
                    rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (compoundRow == null) {
                    // to format these cells as not available
                    return System.DBNull.Value;
                }
                // The navigator's result is returned as is, with no negative-value check like the
                // concentration RSD has.
                return DataNavigator.GetCPSRSD(compoundRow);
            }
            catch (DataException) {
                // Also covers DataException subclasses, such as the one raised when a deleted
                // row's fields are read.
                return System.DBNull.Value;
            }
        }

        public override Boolean IsReadOnly {
            get {
                return true;
            }
        }

        public override Type PropertyType {
            get {
                return typeof(Double);
            }
        }

        public override void ResetValue(Object component) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// IsReadOnly returns true and CanResetValue returns false. SetValue throws
        /// NotSupportedException, while ResetValue throws a plain Exception.
        /// </summary>
        public override void SetValue(Object component, Object value) {
            throw new NotSupportedException();
        }

        public override Boolean ShouldSerializeValue(Object component) {
            return false;
        }
    }
}
