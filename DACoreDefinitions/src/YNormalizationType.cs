using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{

    /// <summary>
    /// The different ways normalized values can be calculated (normalized to all highest Y in all views or 
    /// normalized only to the highest Y in the view).
    /// Array doesn't need None, since the minimum is set to zero (bottom of the array window). 
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum YNormalizationType
    {
        /// <summary>
        /// Each is 0, so the default normalisation is per object, not None.
        /// </summary>
        [DisplayTextResourceAttribute("YNormalizationType_EachObject")] Each, // display Each Object
        [DisplayTextResourceAttribute("YNormalizationType_AllObject")] All, // display All Objects
        /// <summary>
        /// None is last rather than 0, so a default value is never None.
        /// </summary>
        [DisplayTextResourceAttribute("YNormalizationType_None")] None // display None    
    }
}
