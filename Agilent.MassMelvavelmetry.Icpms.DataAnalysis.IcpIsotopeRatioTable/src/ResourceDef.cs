/*
 * Supplies one constant string naming the Properties.Resources resource base for lookups.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class ResourceDef
    {
        public ResourceDef() { }

        internal const string ResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources";
    }
}
