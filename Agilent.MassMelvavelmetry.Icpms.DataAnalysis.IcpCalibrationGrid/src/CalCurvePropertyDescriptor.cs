/*
 * Declares an abstract PropertyDescriptor base for calibration curve table columns. Subclasses
 * pass a name and attributes to PropertyDescriptor and must supply read-only band, column, group
 * and group caption strings.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base PropertyDescriptor class for calibration curve table
    /// </summary>
    internal abstract class CalCurvePropertyDescriptor : PropertyDescriptor
    {
        internal CalCurvePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }

        internal abstract string BandName
        {
            get;
        }

        internal abstract string ColumnName
        {
            get;
        }

        internal abstract string GroupName
        {
            get;
        }

        internal abstract string GroupCaption
        {
            get;
        }
    }
}
