using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Each outlier column may have corresponding limit data. The type of limits is defined by this enum type.
    /// Min refers to the minimum value that a column can have.
    /// Max refers to the maximum value that a column can have.    
    /// Range refers the the column having a minimum and a maximum value.
    /// Enum type of outlier does not have limit. The default is Enum type, unless explicitly overridden.
    /// SQ Compare Type refer to semi quantitation dataset in which limits are defined im SQOutlierLimit table.
    /// </summary>
    public enum OutlierLimitType
    {
        /// <summary>
        /// The SQ checks use Min, where below the lower bound is flagged, except the isotope check,
        /// which reports Max.
        /// </summary>
        Min,
        Max,
        Range,
        Enum,
        SQ
    }
}
