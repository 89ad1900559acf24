/*
 * Lists the two isotope-ratio mass item choices, None and Total, each shown with text from a
 * resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    enum IRMassItem
    {
        [DisplayTextResource("IRMassItem_None")]
        None,

        [DisplayTextResource("IRMassItem_Total")]
        Total    
    }
}
