/*
 * Supplies a read-only text column on batch rows that tells whether a sample's reported-element
 * list is absent or differs in size from the target compounds of the current tab. GetValue casts
 * the component to a BatchRow, reads the comma-separated ReportedElements field, and compares its
 * entry count with the count the grid's DataNavigator returns for the current tab. The result is
 * one of two resource captions or DBNull. Non-batch rows and any DataException also give DBNull.
 * The count is fetched on each call, so the caption follows the tab being shown.
 */
using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Icpms = Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// Batch-level hint about which elements are reported for a sample.
    /// </summary>
    internal class ReportedElementsPropertyDescriptor : WorktablePropertyDescriptor {
        internal const String ColName = "ReportedElementsWrapper";

        /// <summary>
        /// Used only to reach DataNavigator for the current tab's compound list.
        /// </summary>
        private WorktableGridControl m_grid;

        internal ReportedElementsPropertyDescriptor(WorktableGridControl grid) :
            base(ColName) {
            m_grid = grid;
        }

        /// <summary>
        /// Band and group are both the batch table, so the column sits on sample rows, not on
        /// compound rows.
        /// </summary>
        public override String BandName {
            get {
                return SchemaConsts.BatchTableName;
            }
        }

        public override String ColumnName {
            get {
                return ColName;
            }
        }

        public override String GroupName {
            get {
                return SchemaConsts.BatchTableName;
            }
        }

        public override String GroupCaption {
            get {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
            }
        }

        /// <summary>
        /// Deleted or detached rows give null because their fields can no longer be read.
        /// </summary>
        internal DataRow GetRow(DataRowView rowView) {
            // A null rowView throws NullReferenceException here, since nothing checks it first.
            DataRow dataRow = rowView.Row;
            if (DataRowState.Deleted == dataRow.RowState ||
                DataRowState.Detached == dataRow.RowState) {
                return null;
            }
            return dataRow;
        }

        public override System.Type ComponentType {
            get {
                return typeof(DataRowView);
            }
        }

        /// <summary>
        /// String because the value is a resource caption; DBNull is returned when no caption
        /// applies.
        /// </summary>
        public override System.Type PropertyType {
            get {
                return typeof(String);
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

        public override Object GetValue(Object component) {
            try {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.BatchRow batchRow =
                    rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;
                if (batchRow == null) {
                    // to format these cells as not available
                    return System.DBNull.Value;
                }
                // No reported-element list shows the "select" caption.
                if (!batchRow.IsReportedElementsNull() && !string.IsNullOrEmpty(batchRow.ReportedElements)) {

                  
                    // A list whose comma-separated count differs from the number of target
                    // compounds in the current tab shows the "filtered" caption, e.g. 3 listed
                    // against 5 compounds; equal counts show DBNull.
                    int intCnt = m_grid.DataNavigator.GetAllTargetCompoundsInCrntTab().Count;
                    // Split keeps empty entries and does not trim, so "Fe,Cu," counts as 3 entries
                    // and would not match 2 compounds.
                    string[] tarEle = batchRow.ReportedElements.Split(new char[] { ',' });
                    if (intCnt != tarEle.Length) {
                        return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.RepotedElements_CellCaption_Fil;
                    }                  
                    return System.DBNull.Value;
                }               
                return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.RepotedElements_CellCaption_Sel;              
            }
            catch (DataException) {
                // Any DataException, whether from the row or from the navigator's count, becomes
                // DBNull rather than an error in the grid.
                return System.DBNull.Value;
            }
        }

        /// <summary>
        /// Both write paths throw NotSupportedException, in line with IsReadOnly returning true and
        /// CanResetValue returning false.
        /// </summary>
        public override void SetValue(Object component, Object value) {
            throw new NotSupportedException();
        }

        public override void ResetValue(Object component) {
            throw new NotSupportedException();
        }
    }
}
