/*
 * Property descriptors that carry the band, column and group names used to place semi-quant
 * columns, plus one concrete descriptor for the advanced-flag column. That descriptor reports the
 * owning grid's ShowAdvancedTask as a Boolean cell value. Its SetValue stores nothing. Turning the
 * flag on or off is handled instead by SemiQuantTable's BeforeCellUpdate handler, which recognizes
 * this column by ColName.
 */
using System;
using System.ComponentModel;
using System.Data;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base for semi-quant column descriptors. Subclasses name the data band and column and the
    /// group under which the column is shown.
    /// </summary>
    internal abstract class SemiQuantTablePropertyDescriptor : PropertyDescriptor
    {
        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }

        internal SemiQuantTablePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }
    }

    internal class AdvancedTaskPropertyDescriptor : SemiQuantTablePropertyDescriptor
    {
        private SemiQuantTableGridControl m_grid;
        /// <summary>
        /// SemiQuantTable compares column descriptor names with this value to detect edits of the
        /// advanced flag.
        /// </summary>
        internal static string ColName = SQMethodGlobal.AdvancedFlag;

        internal AdvancedTaskPropertyDescriptor(SemiQuantTableGridControl grid)
            : base(AdvancedTaskPropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        internal override string BandName
        {
            // The band and the group are both the batch table name.
            get { return Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchTableName; }
        }

        internal override string ColumnName
        {
            get { return ColName; }
        }

        internal override string GroupName
        {
            get { return Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts.BatchTableName; }
        }

        internal override string GroupCaption
        {
            // The caption is looked up by group name, so it follows GridConfiguration's text for
            // the batch table group.
            get { return GridConfiguration.GetColumnGroupCaption(GroupName); }
        }

        public override Type ComponentType
        {
            get { return typeof(object); }
        }

        public override Type PropertyType
        {
            get { return typeof(Boolean); }
        }

        /// <summary>
        /// Not read-only, so the grid lets the user edit the checkbox, even though SetValue keeps
        /// nothing.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// The component argument is ignored; every row shows the grid-wide flag. A DataException
        /// is reported as DBNull instead of a Boolean.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                return m_grid.ShowAdvancedTask;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// The new value is not stored here; ShowAdvancedTask is not changed by this call.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            // empty
        }

        public override void ResetValue(object component)
        {
        }
    }
}
