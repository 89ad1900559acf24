/*
 * Declares the shared base for the property descriptors that describe calibration table columns.
 * Each subclass provides the names of the band, column and group it belongs to, and the caption of
 * that group.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    internal abstract class BaseCalibrationTablePropertyDescriptor : PropertyDescriptor
    {
        internal BaseCalibrationTablePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }

        /// <summary>
        /// These four values are abstract and have no setter, so each subclass must supply them as
        /// read-only values.
        /// </summary>
        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }

        internal abstract string GroupName { get;  }
        internal abstract string GroupCaption { get;  }
    }
}
