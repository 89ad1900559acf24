using System;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Creates the compliance object of the main program. Compliance is in force when the access
    /// control option is installed (OptionUtils' option check in IcpQuantUtils).
    /// </summary>
    internal static class ComplianceFactory
    {
        private const string ComplianceTypeName = "Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.ComplianceLight";

        internal static bool IsInstalled
        {
            get { return OptionUtils.IsAccessControlInstalled(); }
        }

        /// <summary>
        /// The compliance part's own implementation (ComplianceLight, internal to its assembly)
        /// for the command context.
        /// </summary>
        internal static ICompliance CreateInstance(AppCommandContext context)
        {
            Type type = typeof(ICompliance).Assembly.GetType(ComplianceTypeName, true);
            return (ICompliance)Activator.CreateInstance(type,
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new object[] { context }, null);
        }
    }
}
