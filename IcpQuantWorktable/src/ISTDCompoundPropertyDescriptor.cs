/*
 * Shows, on a target compound row, a value taken from that compound's internal standard (ISTD)
 * row. The wrapped descriptor supplies the column name, type and read-only state, and it handles
 * set, reset and serialize. GetValue follows ISTDCompoundID to the ISTD row in the same batch and
 * sample, then reads the wrapped descriptor's column there. It gives DBNull when there is no ISTD
 * link, no matching row, or a null value.
 */
using System.ComponentModel;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public class ISTDCompoundPropertyDescriptor : PropertyDescriptor {
        internal const string ColName = "ChildISTDMZ";

        private PropertyDescriptor m_descriptor;

        /// <summary>
        /// Registered under the fixed name ChildISTDMZ whatever the wrapped descriptor is called.
        /// desc must not be null, because most members read it.
        /// </summary>
        public ISTDCompoundPropertyDescriptor(PropertyDescriptor desc)
            : base(ColName, null) {

            m_descriptor = desc;
        }

        public override bool CanResetValue(object component) {
            return false;
        }

        public override System.Type ComponentType {
            get { 
                return m_descriptor.ComponentType;
            }
        }

        public override object GetValue(object component) {
            DataRowView rowView = component as DataRowView;
            if (rowView == null) {
                return System.DBNull.Value;
            }

            DataRow row = rowView.Row;

            QuantitationDataSet.TargetCompoundRow compoundRow =
                row as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow == null) {
                return System.DBNull.Value;
            }
            if (compoundRow.IsISTDCompoundIDNull()) {
                return System.DBNull.Value;
            }

            QuantitationDataSet ds = (QuantitationDataSet)compoundRow.Table.DataSet;

            // The lookup is keyed on batch, sample and the ISTD compound ID, so the ISTD row must
            // exist in the same sample; a missing row shows DBNull.
            QuantitationDataSet.TargetCompoundRow ISTDCompoundRow =
                ds.TargetCompound.FindByBatchIDSampleIDCompoundID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);

            // IsNull is looked up by the wrapped descriptor's Name, so that name must be a column
            // of the TargetCompound table.
            if (ISTDCompoundRow == null || ISTDCompoundRow.IsNull(m_descriptor.Name)) {
                return System.DBNull.Value;
            }


            return ISTDCompoundRow[m_descriptor.Name];
        }

        public override bool IsReadOnly {
            get { 
                return m_descriptor.IsReadOnly;
            }
        }

        public override System.Type PropertyType {
            get { 
                return m_descriptor.PropertyType; 
            }
        }

        public override void ResetValue(object component) {
            m_descriptor.ResetValue(component);
        }

        /// <summary>
        /// The wrapped descriptor receives the grid's component, not the ISTD row that GetValue
        /// reads.
        /// </summary>
        public override void SetValue(object component, object value) {
            m_descriptor.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component) {
            return m_descriptor.ShouldSerializeValue(component);
        }
    }
}
