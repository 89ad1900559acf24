/*
 * Provides a read-only Double column on target compound rows whose value depends on the grid's QC
 * check state. With QC checking on it shows the QC main criteria measured value, and otherwise the
 * ISTD recovery percent. GetValue reads that state from the grid and calls the static
 * GetStabilityValue. FlatTablePropertyDescriptor uses the same helper for its Stability virtual
 * column.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    internal class StabilityPropertyDescriptor : WorktablePropertyDescriptor {
        internal const String ColName = "Stability";

        private WorktableGridControl m_grid;

        internal StabilityPropertyDescriptor(WorktableGridControl grid) :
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
                return GridConfiguration.GetColumnGroupCaption(GroupName);
            }
        }

        public override Type ComponentType {
            get {
                return typeof(DataRowView);
            }
        }

        public override Type PropertyType {
            get {
                return typeof(Double);
            }
        }

        public override Boolean IsReadOnly {
            get {
                return true;
            }
        }

        public override Boolean CanResetValue(Object component) {
            return false;
        }

        public override Boolean ShouldSerializeValue(Object component) {
            return false;
        }

        /// <summary>
        /// Non-compound rows and a DataException give DBNull. The QC state is read on every call,
        /// so the column follows changes to it without a new descriptor.
        /// </summary>
        public override Object GetValue(Object component) {
            try {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow compoundRow =
                    rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (compoundRow == null) {
                    // to format these cells as not available
                    return System.DBNull.Value;
                }
                bool qcCheckedOn = m_grid.DataNavigator.PresentationState.QCCheckOn;
                return GetStabilityValue(compoundRow, qcCheckedOn);

            }
            catch (DataException) {
                return System.DBNull.Value;
            }
        }

        public override void SetValue(Object component, Object value) {
            throw new NotSupportedException();
        }

        public override void ResetValue(Object component) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The two sources are separate columns with separate null checks. For example, with
        /// qcCheckOn false, a row with a null ISTD recovery percent gives DBNull even if its QC
        /// measured value is set.
        /// </summary>
        internal static Object GetStabilityValue(
            QuantitationDataSet.TargetCompoundRow compoundRow, bool qcCheckOn) {
            if (qcCheckOn) {
                if (compoundRow.IsQCMainCriteriaMeasuredValueNull()) {
                    return System.DBNull.Value;
                }
                return compoundRow.QCMainCriteriaMeasuredValue;
            }
            if (compoundRow.IsISTDRecoveryPercentNull()) {
                return System.DBNull.Value;
            }
            return compoundRow.ISTDRecoveryPercent;


        }
    }
}
