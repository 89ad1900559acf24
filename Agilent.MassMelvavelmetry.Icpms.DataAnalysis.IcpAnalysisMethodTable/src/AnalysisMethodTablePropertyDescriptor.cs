/*
 * Defines the base for property descriptors in the analysis method grid. It adds the band, column
 * and group identifiers that subclasses supply so the grid can place each property. The name and
 * attributes pass to PropertyDescriptor unchanged.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    internal abstract class AnalysisMethodTablePropertyDescriptor : PropertyDescriptor
    {
        internal AnalysisMethodTablePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }

        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
    }
}
