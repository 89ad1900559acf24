/*
 * Returns the names of the command assemblies, taken from the AppLogic group's Command section as
 * one comma-separated string. When no usable value is found, it falls back to a built-in list of
 * three names. The private constructor prevents instances, so the class is used only through its
 * static method.
 */
using System;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class IcpCommandConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "Command";

        private sealed class SettingName
        {
            public const string CommandAssemblies = "CommandAssemblies";
        }

        private const string DEFAULT_COMMAND_ASSEMBLIES = "AppCommandContext,QuantAppCmd,IcpAppCmd";

        private IcpCommandConfig() { }

        public static string[] GetCommandAssemblyNames()
        {
            AppConfiguration appLogicSettings = AppConfiguration.GetLocalConfiguration();

            string assemblies = null;

            if (appLogicSettings != null)
                assemblies = appLogicSettings.GetString(GroupName, SectionName, SettingName.CommandAssemblies);

            // A null configuration, a missing value or an empty string all lead to the default.
            // Entries are split on commas without trimming, so any spaces in the setting stay
            // inside the names.
            if (!string.IsNullOrEmpty(assemblies))
            {
                return assemblies.Split(',');
            }
            else
            {
                return DEFAULT_COMMAND_ASSEMBLIES.Split(',');
            }
        }
    }
}
