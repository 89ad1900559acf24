/*
 * Supplies a read-only, double-typed virtual grid column that shows a target compound row's
 * SQBkgCPS text as a number. The grid calls GetValue with a DataRowView. Rows that are not target
 * compound rows, and any DataException raised while reading, yield DBNull. GetBkgCPS does the
 * conversion; it is static and internal, so other code can read the value without a descriptor.
 * The column sits in the batch–target-compound band and group, with the caption configured for
 * that relation.
 */
using System;
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    internal class SQBkgCPSPropertyDescriptor : WorktablePropertyDescriptor
    {
        // The name of this virtual column
        internal const string ColName = "SQBkgCPSWrapper";

        // To retrieve the column setting
        private SQGridControl m_grid;

        internal SQBkgCPSPropertyDescriptor( SQGridControl grid )
            : base( ColName, null )
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }

        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            object value = null;
            try
            {
                DataRowView rowView = component as DataRowView;
                // Both as-casts give null rather than throw, so any other component type ends as
                // DBNull.
                QuantitationDataSet.TargetCompoundRow tgtCmpd = rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (tgtCmpd == null)
                {
                    value = DBNull.Value;
                }
                else
                {
                    value = GetBkgCPS(tgtCmpd);
                }
            }
            catch (DataException)
            {
                // Reading a typed column, for example one holding null or a column on a deleted
                // row, throws a DataException subtype; the cell then shows empty instead of
                // failing.
                value = DBNull.Value;
            }
            return value;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            // Declared as double, though GetValue may also return DBNull or the raw text.
            get { return typeof(double); }
        }

        public override void ResetValue(object component)
        {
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


        #region internal methods
        /// <summary>
        /// Get Background Counts
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        internal static object GetBkgCPS(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // The null check comes first because reading SQBkgCPS on a typed row whose value is
            // null throws.
            if (compoundRow.IsSQBkgCPSNull())
            {
                return System.DBNull.Value;
            }
            double concentration;
            // The analysis writes the text in the user's culture; a text with a dot decimal, as
            // written under another locale, is read as such before the user's culture is tried.
            if (Double.TryParse(compoundRow.SQBkgCPS, NumberStyles.Float, CultureInfo.InvariantCulture, out concentration)
                || Double.TryParse(compoundRow.SQBkgCPS, out concentration))
            {
                // Example: "1.5E+03" parses under the invariant culture and returns 1500.0. "1,5"
                // fails there, since NumberStyles.Float allows no group separator, and under a
                // comma-decimal culture the second attempt reads it as 1.5.
                return concentration;
            }
            else
            {
                // Text that neither culture parses is returned unchanged, so the cell shows a
                // string despite the double PropertyType.
                return compoundRow.SQBkgCPS;
            }
        }
        #endregion
    }
}
