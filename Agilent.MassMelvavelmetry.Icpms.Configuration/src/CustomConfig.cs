namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Class exposes the configuration data for the
    /// CustomExpressions group of application settings.
    /// </summary>
    public class CustomConfig
    {
        /// <summary>
        /// The setting group name identified used in the MDAC application
        /// definition file.
        /// </summary>
        private const string GroupName = "AppLogic";

        /// <summary>
        /// The settings section name identified used in the MDAC application
        /// definition file.
        /// </summary>
        private const string SectionName = "CustomExpressions";

        /// <summary>
        /// The settings name of Ordered negative list assembly for processing loader.
        /// </summary>
        private class SettingName
        {
            /// <summary>
            /// The default configuration file name for component. 
            /// </summary>
            internal const string ComponentConfigFile = "ComponentConfigFile";

            /// <summary>
            /// The assembly name of LIMS Customer's implementation of MQInterface.IEstimationRule.
            /// </summary>
            internal const string AssemblyName = "AssemblyName";

            /// <summary>
            /// the file name of Customer's LIMS cs implementation of file MQInterface.IEstimationRule.
            /// </summary>
            internal const string ScriptFile = "ScriptFile";

            /// <summary>
            /// the mode to control whether load the NEW custom expression cs file compile 
            /// or load the AssemblyName.
            /// </summary>
            internal const string DebugScript = "DebugScript";

        }

        /// <summary>
        /// This default is a relative name, which ComponentConfig resolves against its own assembly
        /// folder.
        /// </summary>
        private const string DEFAULT_COMPONENT_CONFIG_FILE = "component.config.xml";
        private const string DEFAULT_ASSEMBLY_NAME = "CustomExpressions.dll";
        private const string DEFAULT_SCRIPT_FILE = "";

        // debug mode of custom implementation of used
        private const bool DEFAULT_DEBUG_SCRIPT = false;


        /// <summary>
        /// The value of component configure file to be loaded. 
        /// </summary>
        public static string ComponentConfigFile
        {
            // ComponentManager reads this once in its static constructor. Changing the setting
            // afterwards does not affect components in the running AppDomain.
            get
            {
                // Nothing is cached here. Every property access goes back through
                // AppLogicConfiguration to local configuration.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.ComponentConfigFile,
                    DEFAULT_COMPONENT_CONFIG_FILE);
            }
        }

        /// <summary>
        /// The value of CustomExpressions Assembly Name to be loaded when DebugScript==FALSE. 
        /// </summary>
        public static string AssemblyName
        {
            get
            {
                // Like the other properties, this is looked up in the CustomExpressions section of
                // the AppLogic group.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.AssemblyName,
                    DEFAULT_ASSEMBLY_NAME);
            }
        }

        /// <summary>
        /// The value of Custom Script File Name to be loaded when DebugScript==TRUE. 
        /// </summary>
        public static string ScriptFile
        {
            get
            {
                // A relative default string and an empty one are both returned unchanged; no path
                // resolution happens here.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.ScriptFile,
                    DEFAULT_SCRIPT_FILE);
            }
        }

        /// <summary>
        /// The value of DebugScript to control to "Load AssemblyName Dll" or "Compile ScriptFile Cs file".
        /// TRUE: Debug mode with "Compile ScriptFile which default is empty and ignore AssemblyName".
        /// FALSE: Normal mode to "Load AssemblyName".  
        /// </summary>
        public static bool DebugScript
        {
            get
            {
                // The bool default selects the bool overload of GetLocalValue.
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DebugScript,
                    DEFAULT_DEBUG_SCRIPT);
            }
        }
    }
}
