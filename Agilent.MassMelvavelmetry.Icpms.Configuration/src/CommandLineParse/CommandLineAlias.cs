/*
 * Ties an alias attribute to the switch it stands for, so that whatever is marked or added under
 * the alias lands on that same switch object.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse {
    public class CommandLineAlias {
        CommandLineSwitchAliasAttribute m_aliasAttr;
        CommandLineSwitch switchObj;

        public CommandLineAlias(CommandLineSwitchAliasAttribute aliasAttr, CommandLineSwitch cmdLineSwitch) {
            m_aliasAttr = aliasAttr;
            switchObj = cmdLineSwitch;
        }

        public CommandLineSwitchAliasAttribute Attribute {
            get { return m_aliasAttr; }
        }

        public CommandLineSwitch SwitchObject {
            get { return switchObj; }
        }

        /// <summary>
        /// Reads and writes the switch's own flag. The alias keeps no state of its own, so aliases
        /// and switch always agree.
        /// </summary>
        public bool Supplied {
            get { return switchObj.Supplied; }
            set { switchObj.Supplied = value; }
        }

        public void AddValue(string value) {
            switchObj.AddValue(value);
        }
    }
}
