using System;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// YesNo option
    /// </summary>
    [Serializable]
    [DisplayTextResourceAssembly( "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources" )]
    public enum YesNo {
        /// <summary>
        /// Yes option
        /// </summary>
        [DisplayTextResource( "YesNo_Yes" )]
        Yes,
        /// <summary>
        /// No option
        /// </summary>
        [DisplayTextResource( "YesNo_No" )]
        No,
    }
}
