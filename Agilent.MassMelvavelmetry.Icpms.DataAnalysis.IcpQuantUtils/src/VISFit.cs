using System;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// Drift correction fit type
    /// </summary>
    [Serializable]
    [DisplayTextResourceAssembly( "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources" )]
    public enum VISFit {
        /// <summary>
        /// Point to point
        /// </summary>
        [DisplayTextResource( "VISFit_PointToPoint" )]
        PointToPoint,
        /// <summary>
        /// Linear
        /// </summary>
        [DisplayTextResource( "VISFit_Linear" )]
        Linear,
        /// <summary>
        /// Quadratic
        /// </summary>
        [DisplayTextResource( "VISFit_Quadratic" )]
        Quadratic,
    }
}
