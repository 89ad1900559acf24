using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse
{
    /// <summary>
    /// Specifies a method or property that implements a command line switch.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public class CommandLineSwitchAttribute : Attribute
    {
        private string m_key;
        private string m_description;
        private CommandLineParameterType m_parameterType; // indicates if switch has a parameter and is single or multi parameter type.
        /// <summary>
        /// Used when the attribute usage does not set ParameterName.
        /// </summary>
        private string m_parameterName = "Parameter";  // name of the parameter (displays in button as "[key]:[name]" or "[key]-[name]".
        private bool m_hidden;  // true if this switch is not displayed in the help message

        /// <summary>
        /// Constructor for CommandLineSwitchAttribute class
        /// </summary>
        /// <param name="switchKey">command line switch associated with the attribute</param>
        public CommandLineSwitchAttribute(string switchKey)
        {
            // The assertion only runs in debug builds, so a release build stores a null key
            // without complaint.
            Debug.Assert(null != switchKey);
            m_key = switchKey;
        }

        /// <summary>
        /// The key or short form switch associated with attribute
        /// </summary>
        public string Key
        {
            get { return m_key; }
        }

        /// <summary>
        /// Description of the command line switch
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Specify if this switch has a parameter. Single or multi 
        /// parameter is indicated.
        /// </summary>
        public CommandLineParameterType ParameterType
        {
            get { return m_parameterType; }
            set { m_parameterType = value; }
        }

        /// <summary>
        /// Name of a single scan form parameter. 
        /// </summary>
        public string ParameterName
        {
            get { return m_parameterName; }
            set { m_parameterName = value; }
        }

        /// <summary>
        /// Used to determine if this switch has an associated parameter.
        /// </summary>
        public bool AllowsParameter
        {
            // This is a flags test: any bit shared with SingleScanForm counts, so a ParameterType
            // that combines SingleScanForm with other bits still allows a parameter.
            get { return 0 != (m_parameterType & CommandLineParameterType.SingleScanForm); }
        }

        /// <summary>
        /// True if not to display this switch and its description in the help message.
        /// </summary>
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

    }
}
