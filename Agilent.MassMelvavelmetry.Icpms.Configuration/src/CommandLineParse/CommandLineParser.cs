/*
 * Maps command-line arguments onto an object's members by reflection. Parse first runs ParseSyntax
 * on the target's type to build two lookup tables keyed by lower-cased name: one of switches, and
 * one of aliases that point at those switches. Each argument then goes through ParseParameter,
 * which marks the matching switch as supplied and hands it any value. Only after every argument
 * has been read are the supplied switches told to write into the target. DisplayOptionDescriptions
 * reuses ParseSyntax on a type to print an aligned help list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Globalization;
using Agilent.MassMelvavelmetry.Icpms.CmdLine;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse {
    public class CommandLineParser {

        /// <summary>
        /// Parse command line structure.
        /// The purpose to traverse all fields and properties of the target object
        /// to find all attribute of command line switch and command line alias.
        /// Command line attribute and alias are also cached into global variables.
        /// </summary>
        protected virtual void ParseSyntax(Type type, Dictionary<string, CommandLineSwitch> switches, Dictionary<string, CommandLineAlias> aliases) {
            // GetMembers with no binding flags returns public members only, so switch attributes
            // on non-public members are never seen.
            MemberInfo[] members = type.GetMembers();
            
            // Traverse all switches
            for (int i = 0; i < members.Length; i++) {
                // Reset for each member, so an alias can only attach to a switch declared on the
                // same member. If one member carries several switch attributes, its aliases attach
                // to the last switch created.
                CommandLineSwitch theSwitch = null;
                object[] customAttributes = members[i].GetCustomAttributes(true);
                for (int j = 0; j < customAttributes.Length; j++) {
                    CommandLineSwitchAttribute cmdAttr = customAttributes[j] as CommandLineSwitchAttribute;
                    if (null != cmdAttr) {
                        // Check duplicated switch
                        if (switches.ContainsKey(cmdAttr.Key.ToLower(CultureInfo.InvariantCulture))) {
                            throw new CommandLineException("Duplicated command switch - " + cmdAttr.Key);
                        }
                        if (aliases.ContainsKey(cmdAttr.Key.ToLower(CultureInfo.InvariantCulture))) {
                            throw new CommandLineException("Alias and switch confliction - " + cmdAttr.Key);
                        }
                        theSwitch = new CommandLineSwitch(cmdAttr, members[i]);
                        switches.Add(cmdAttr.Key.ToLower(CultureInfo.InvariantCulture), theSwitch);
                    }
                }
                
                // Traverse all alias
                for (int j = 0; j < customAttributes.Length; j++) {
                    CommandLineSwitchAliasAttribute cmdAliasAttr = customAttributes[j] as CommandLineSwitchAliasAttribute;
                    if (null != cmdAliasAttr) {
                        if (switches.ContainsKey(cmdAliasAttr.Alias.ToLower(CultureInfo.InvariantCulture))) {
                            throw new CommandLineException("Alias and switch confliction - " + cmdAliasAttr.Alias);
                        }
                        if (aliases.ContainsKey(cmdAliasAttr.Alias.ToLower(CultureInfo.InvariantCulture))) {
                            throw new CommandLineException("Duplicated alias - " + cmdAliasAttr.Alias);
                        }
                        // An alias on a member with no switch attribute has nothing to forward to,
                        // so it is rejected.
                        if (null == theSwitch) {
                            throw new CommandLineException("Alias is supplied while no switch supplied - " + cmdAliasAttr.Alias);
                        }
                        aliases.Add(cmdAliasAttr.Alias.ToLower(CultureInfo.InvariantCulture), new CommandLineAlias(cmdAliasAttr, theSwitch));
                    }
                }
            }

        }

        protected virtual void ParseParameter(string parameter,
            Dictionary<string, CommandLineSwitch> switches, Dictionary<string, CommandLineAlias> aliases) {

            // Case 0: Empty string
            if (parameter.Length == 0) {
                return;
            }

            // Case 1: Switch format( -...[=...|:...] or /...[=...|:...] )
            // Parameter attached
            string swtch = null;
            string param = null;
            // Either prefix is accepted. For example, "/d=a=b" splits at the first '=' into switch
            // "d" and value "a=b", and "-V" gives switch "v" with no value. Only the name is
            // lower-cased; the value keeps its case.
            if (parameter[0] == '/' || parameter[0] == '-') {
                string no_prefix = parameter.Substring(1);
                int i = no_prefix.IndexOf('=');
                // The split needs at least one character after '='. Otherwise the whole text after
                // the prefix, '=' included, becomes the switch name.
                if (0 <= i && (i + 1) < no_prefix.Length) {
                    swtch = no_prefix.Substring(0, i).ToLower(CultureInfo.InvariantCulture);
                    param = no_prefix.Substring(i + 1);
                } else {
                    swtch = no_prefix.ToLower(CultureInfo.InvariantCulture);
                }
            } else {
                // Parameter without switch
                swtch = "";
                param = parameter;
            }

            // Switches are checked before aliases. ParseSyntax keeps the two sets of names apart,
            // so at most one table matches.
            if (switches.ContainsKey(swtch)) {

                // A switch is marked even when no value comes with it, so a bare flag still gets
                // its Notify call later.
                switches[swtch].Supplied = true;

                if (param != null) {
                    switches[swtch].AddValue(param);
                }
            } else if (aliases.ContainsKey(swtch)) {

                // Goes through the alias to its switch, so values given under either name
                // accumulate in one list.
                aliases[swtch].Supplied = true;

                if (param != null) {
                    aliases[swtch].AddValue(param);
                }

            } else {
                // The error names the switch when one was given, and otherwise quotes the stray
                // positional text.
                if (swtch != null && 0 < swtch.Length) {
                    throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_UnknownSwitch, swtch));
                } else {
                    throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_UnknownCmdLineParameter, param));
                }
            }
        }

        /// <summary>
        /// The tables are rebuilt on every call from the object's runtime type, so nothing carries
        /// over from an earlier parse. Because ParseParameter never touches objCmdLine, a bad
        /// argument throws before any member has been assigned. Repeated switches also collect all
        /// their values before Notify sees them.
        /// </summary>
        public void Parse(string[] parameters, Object objCmdLine) {
            Dictionary<string, CommandLineSwitch> syntaxSwitches = new Dictionary<string, CommandLineSwitch>();
            Dictionary<string, CommandLineAlias> syntaxAliases = new Dictionary<string, CommandLineAlias>();

            Type type = objCmdLine.GetType();
            ParseSyntax(type, syntaxSwitches, syntaxAliases);

            for (int index = 0; index < parameters.Length; index++) {
                ParseParameter(parameters[index], syntaxSwitches, syntaxAliases);
            }

            // Switches that were never supplied are skipped, so their members keep whatever values
            // the object already held.
            foreach (CommandLineSwitch syntaxSwitch in syntaxSwitches.Values) {
                if (syntaxSwitch.Supplied) {
                    syntaxSwitch.Notify(objCmdLine);
                }
            }
        }

        /// <summary>
        /// Falls back to the key itself when there is no resource manager or the lookup yields
        /// null, so a description may be literal text.
        /// </summary>
        static string GetResource(ResourceManager rm, string key) {
            string result = null;
            if (null != rm && null != key) {
                result = rm.GetString(key);
            }
            if (null == result) {
                result = key;
            }
            return result;
        }

        /// <summary>
        /// Builds every row first and prints afterwards, because the padding depends on the longest
        /// switch text.
        /// </summary>
        public void DisplayOptionDescriptions(Type type, ResourceManager resourceManager, TextWriter writer, int width) {
            Dictionary<string, CommandLineSwitch> switches = new Dictionary<string, CommandLineSwitch>();
            Dictionary<string, CommandLineAlias> aliases = new Dictionary<string, CommandLineAlias>();

            ParseSyntax(type, switches, aliases);

            // need first iteration to find optimal width
            List<SwitchDescription> sds = new List<SwitchDescription>();

            foreach (CommandLineSwitch cmdSwitch in switches.Values) {
                // Switches with an empty key (the positional catch-all) and hidden switches are
                // not listed.
                if (string.IsNullOrEmpty(cmdSwitch.Attribute.Key) || cmdSwitch.Attribute.Hidden)
                    continue;

                SwitchDescription sd = new SwitchDescription();

                /////////////////////////////////////////////////////////////////
                // Build switch display e.g. /p=<ParameterName>
                StringBuilder display = new StringBuilder(cmdSwitch.Attribute.Key);

                // condition check
                if ((CommandLineParameterType.HasParameter & cmdSwitch.Attribute.ParameterType) != 0) {
                    display.Append("=");
                    if ((CommandLineParameterType.Optional & cmdSwitch.Attribute.ParameterType) != 0) {
                        display.Append("[");
                    }
                    display.Append("<");
                    display.Append(cmdSwitch.Attribute.ParameterName);
                    display.Append(">");
                    if ((CommandLineParameterType.Optional & cmdSwitch.Attribute.ParameterType) != 0) {
                        display.Append("]");
                    }
                }
                sd.Switch = display.ToString();

                /////////////////////////////////////////////////////////////////
                // Build description e.g. "Description (/s)"
                display = new StringBuilder(GetResource(resourceManager, cmdSwitch.Attribute.Description));

                // Append alias concept 
                bool hasToAppendShortForm = false;
                // Aliases are matched by their switch's key. The first match opens a parenthesis
                // and adds the short-form label, and later matches add a comma, giving for example
                // "Description (label/s,/t)".
                foreach (CommandLineAlias cmdAlias in aliases.Values) {
                    if (cmdAlias.SwitchObject.Attribute.Key == cmdSwitch.Attribute.Key) {
                        if (!hasToAppendShortForm) {
                            display.Append(" (");
                            display.Append(Resources.CmdLine_ShortForm);
                            hasToAppendShortForm = true;
                        } else {
                            display.Append(',');
                        }
                        display.Append('/');
                        display.Append(cmdAlias.Attribute.Alias);
                    }
                }
                if (hasToAppendShortForm) {
                    display.Append(")");
                }

                sd.Description = display.ToString();
                sds.Add(sd);
            }

            // Find out max width of all switches
            int maxWidth = 0;
            // Example: if the longest switch text is "o=[<File>]" (10 characters), maxWidth
            // becomes 12 and the format becomes "/{0,-12}". Every switch is then padded to 12
            // characters after its slash, leaving at least two spaces before the description.
            foreach (SwitchDescription sd in sds) {
                if (maxWidth < sd.Switch.Length) {
                    maxWidth = sd.Switch.Length;
                }
            }
            maxWidth += 2;      // two default space between switch and description

            // Prepare switch display format
            string format = "/" + "{0,-" + maxWidth + "}";

            // Display switches and descriptions without console width awarenes
            foreach (SwitchDescription sd in sds) {
                // Help always shows the '/' form, although parsing also accepts '-'.
                writer.Write(String.Format(CultureInfo.CurrentUICulture, format, sd.Switch));
                writer.Write(sd.Description);
                writer.WriteLine();
            }
        }

        #region struct SwitchDescription {...}
        /// <summary>
        /// One help row: the switch text without its leading slash, and the resolved description
        /// with any aliases appended.
        /// </summary>
        struct SwitchDescription {
            internal string Switch;
            internal string Description;
        }
        #endregion
    }
}
