namespace Agilent.MassMelvavelmetry.DataAnalysis 
{
    /// <summary>
    /// Way to expand a target mass or compound formula into a set of ion species
    /// </summary> 
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum SingleMzExpansionMode
    {
        /// <summary>
        /// The SymmetricMz and AsymmetricMz windows are in millidaltons; SymmetricPpm is in parts
        /// per million, so the same number gives very different windows.
        /// </summary>
        [DisplayTextResourceAttribute("SingleMzExpansionMode_SymmetricMz")] SymmetricMz, // display Mass;        Millidalton accuracy around a mass
        [DisplayTextResourceAttribute("SingleMzExpansionMode_SymmetricPpm")]SymmetricPpm,// display Mass/Ppm;    Ppm accuracy around a mass
        [DisplayTextResourceAttribute("SingleMzExpansionMode_AsymmetricMz")] AsymmetricMz,// display Asymmetric Mass; Millidalton accuracy around a mass
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("SingleMzExpansionMode_MzPlusOrMinusHalf")] MzPlusOrMinusHalf = 3,
    }
}
