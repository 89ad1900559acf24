using System;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse {
    /// <summary>
    /// Can be applied several times to one member, giving a switch more than one alias.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Method|
        AttributeTargets.Property |
        AttributeTargets.Field,
        AllowMultiple = true)]
    public class CommandLineSwitchAliasAttribute : Attribute {
        string alias;

        /// <summary>
        /// The attirbute is valid only if it is applied to Method, Properties or 
        /// Field which has corresponding CommandLineSwitchAttribute
        /// </summary>
        public CommandLineSwitchAliasAttribute(string switchAlias) {
            // The alias is used without its "/" or "-" prefix. It must not clash with any switch
            // key or other alias, compared without regard to case.
            alias = switchAlias;
        }

        public string Alias { get { return alias; } }
    }
}
