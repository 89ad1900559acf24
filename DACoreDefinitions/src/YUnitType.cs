namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The different display modes for displaying the Y units.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum YUnitType
    {
        /// <summary>
        /// Absolute is 0 and is the default. Normalized displays as Percent.
        /// </summary>
        [DisplayTextResourceAttribute("YUnitType_Absolute")] Absolute, // display Absolute
        [DisplayTextResourceAttribute("YUnitType_Normalized")] Normalized // display Percent
    }
}
