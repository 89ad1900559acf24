using System;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// Virtual internal standard
    /// </summary>
    [Serializable]
    [DisplayTextResourceAssembly( "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources" )]
    public enum VirtualISTD {
        /// <summary>
        /// Virtual internal standard
        /// </summary>
        [DisplayTextResource( "VirtualISTD_VIS" )]
        VIS,
        [DisplayTextResource("VirtualISTD_ISTD")] ISTD,
        [DisplayTextResource("VirtualISTD_Batch")] Batch,
        [DisplayTextResource("VirtualISTD_VIS")] VirtualISTD,
        // A labeled (isotope) internal standard, chosen in the analyte list (IcpAnalyteListTable).
        [DisplayTextResource("VirtualISTD_Labeled")] Labeled,
        // The ISTD chosen automatically, in the full quant table (IcpFullQuantTable).
        [DisplayTextResource("VirtualISTD_Auto")] Auto,
    }
}
