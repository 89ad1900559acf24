/*
 * Supplies a read-only virtual column on the SQ grid's target compound band that shows each row's
 * SQCPS value. GetValue unwraps the grid's DataRowView to a TargetCompoundRow and picks the first
 * outcome that applies: DBNull for a row that is not a target compound, the over-range caption
 * when DataNavigator flags the row, DBNull when SQCPS is null, and otherwise the stored value. The
 * column takes its name from the schema's SQCPS column rather than a separate wrapper name.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// Read-only computed column that shows SQCPS, replacing it with the over-range caption for
    /// rows that DataNavigator marks as over range.
    /// </summary>
    internal class SQCpsPropertyDescriptor : WorktablePropertyDescriptor
    {
        // The name of this virtual column
        internal static string ColName = TargetCompound.SQCPS;

        // To retrieve the column setting
        private SQGridControl m_grid;

        internal SQCpsPropertyDescriptor( SQGridControl grid )
            : base( ColName, null )
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                // Band and group are both the target compound relation, so this column is offered
                // and grouped with the other target compound columns.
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

        /// <summary>
        /// The property type is double, but this can return the over-range caption string, so
        /// consumers must accept non-numeric values.
        /// </summary>
        public override object GetValue(object component)
        {
            object value = null;
            try
            {
                DataRowView rowView = component as DataRowView;
                // A null component or a row of another table both leave tgtCmpd null and fall to
                // the first DBNull branch.
                QuantitationDataSet.TargetCompoundRow tgtCmpd = rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (tgtCmpd == null)
                {
                    value = DBNull.Value;
                }
                else if (DataNavigator.IsORValue(tgtCmpd))
                {
                    // The over-range test runs before the null test, so an over-range row shows
                    // the caption even when its SQCPS is null.
                    value = GridConfiguration.OverRangeCaption;
                }
                else if (tgtCmpd.IsSQCPSNull())
                {
                    value = DBNull.Value;
                }
                else
                {
                    value = tgtCmpd.SQCPS;
                }            
            }
            catch (DataException)
            {
                // A DataException raised while reading the row shows as DBNull in that one cell
                // instead of reaching the grid.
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
            get { return typeof(double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            // Writing always throws, which matches IsReadOnly returning true.
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
