/*
 * Supplies a read-only Double grid column that shows a target compound's concentration RSD, as
 * read by DataNavigator. GetValue unwraps the DataRowView into a TargetCompoundRow and passes it
 * to the static GetConcentrationRSD. FlatTablePropertyDescriptor also calls GetConcentrationRSD
 * for its ConcentrationRSD virtual column, so both columns show the same value. Rows from other
 * tables, and any DataException, give DBNull, and a negative RSD is shown as the not-available
 * caption.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    internal class ConcentrationRsdPropertyDescriptor : WorktablePropertyDescriptor {
        /// <summary>
        /// This is the same name FlatTablePropertyDescriptor matches to route its virtual column
        /// here.
        /// </summary>
        internal const String ColName = "ConcentrationRSD";

        private WorktableGridControl m_grid;

        internal ConcentrationRsdPropertyDescriptor(WorktableGridControl grid) :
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

        /// <summary>
        /// A null component, a row that is not a TargetCompoundRow, and a DataException all give
        /// DBNull, so such cells are formatted as not available.
        /// </summary>
        public override Object GetValue(Object component) {
            try {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow row =
                    rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (row == null) {
                    return System.DBNull.Value;
                }
                return GetConcentrationRSD(row);

            }
            catch (DataException) {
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

        public override void SetValue(Object component, Object value) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean ShouldSerializeValue(Object component) {
            return false;
        }

        /// <summary>
        /// DBNull, null and the not-available caption pass through unchanged. Any other value is
        /// turned into text and parsed, and only a negative number is replaced by the caption. For
        /// example, -1 becomes the caption, while 2.5 is returned as the original object.
        /// </summary>
        internal static Object GetConcentrationRSD(QuantitationDataSet.TargetCompoundRow compoundRow) {
            Object oValue = DataNavigator.GetConcentrationRSD(compoundRow);
            if (oValue is System.DBNull || oValue == null) {
                return oValue;
            }
            if (oValue.ToString() == GridConfiguration.NotAvailableCaption) {

                //If this value is not available, return it as it is.
                return oValue;
            }

            Double rsd;
            // Text that does not parse as a Double skips the sign check and is returned as it
            // came.
            if (Double.TryParse(oValue.ToString(), out rsd)) {
                if (rsd < 0.0) {
                    return GridConfiguration.NotAvailableCaption;
                }
            }
            return oValue;

        }
    }
}
