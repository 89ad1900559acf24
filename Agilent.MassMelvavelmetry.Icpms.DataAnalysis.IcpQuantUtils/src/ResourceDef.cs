/*
 * Holds one fully qualified resource name as an internal shared constant.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class ResourceDef
    {
        internal const string ResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources";
    }
}
