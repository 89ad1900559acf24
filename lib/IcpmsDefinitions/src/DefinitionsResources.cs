namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Resource base name of the display texts of the enums in this assembly. EnumUtils reads it
    /// from DisplayTextResourceAssemblyAttribute and looks the texts up in the enum's own assembly.
    /// </summary>
    internal static class DefinitionsResources
    {
        internal const string BaseName = "Agilent.MassMelvavelmetry.Icpms.Definitions.Properties.Resources";
    }
}
