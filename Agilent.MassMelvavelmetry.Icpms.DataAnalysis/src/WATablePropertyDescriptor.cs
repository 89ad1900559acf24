namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Base for the worklist actions table's column descriptors: each names the band, group and
    /// column it belongs to, so that WATableConfig can place it.
    /// </summary>
    internal abstract class WATablePropertyDescriptor : PropertyDescriptor
    {
        internal WATablePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }

        internal abstract string BandName { get; }
        internal abstract string GroupName { get; }
        internal abstract string ColumnName { get; }
    }
}
