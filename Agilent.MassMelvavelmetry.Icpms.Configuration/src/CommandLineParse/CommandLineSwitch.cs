/*
 * Holds one declared switch while a parse runs: the attribute that defines it, the member it
 * targets, whether it appeared, and the values gathered for it. AddValue enforces the attribute's
 * parameter flags as values arrive. Notify is called once after all arguments are read. It turns
 * the gathered values into an assignment or call on the target object, chosen by the member's kind
 * and type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using Agilent.MassMelvavelmetry.Icpms.CmdLine;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse {
    public class CommandLineSwitch {
        // Command line attribute, which contains key/display string for command line.
        CommandLineSwitchAttribute attribute;

        // The member information, which will be assigned with value of this switch
        MemberInfo member;

        // Accept value of this switch, the actural value application implementers want
        // is notified to this object in Notify method.
        bool supplied;
        /// <summary>
        /// Created on the first value only, so it stays null for a switch given without values.
        /// HasValues, ValueCount and Notify all allow for that.
        /// </summary>
        List<string> values;

        public CommandLineSwitch(CommandLineSwitchAttribute switchAttribute, MemberInfo memberInfo) {
            attribute = switchAttribute;
            member = memberInfo;
        }

        public CommandLineSwitchAttribute Attribute { get { return attribute; } }

        public bool Supplied {
            get { return supplied; }
            set { supplied = value; }
        }

        public void AddValue(string value) {
            // A switch without the HasParameter flag refuses any value; for example, "/v=1" throws
            // for a plain flag.
            if ((attribute.ParameterType & CommandLineParameterType.HasParameter) == 0) {
                throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SwitchNotAcceptParameter, attribute.Key));
            }

            // Without AllowMultiple the second value is refused: "/f=a /f=b" throws on "b". This
            // also happens when the second value comes through an alias, since aliases feed the
            // same switch.
            if ((attribute.ParameterType & CommandLineParameterType.AllowMultiple) == 0
                && values != null && 0 < values.Count) {
                throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SwitchNotAcceptMultiParameters, attribute.Key));
            }

            if (null == values) {
                values = new List<string>();
            }
            values.Add(value);
        }

        public bool HasValues { get { return null != values && 0 < values.Count; } }
        public int ValueCount { get { return null == values ? 0 : values.Count; } }

        public void Notify(Object objCmdLine) {

            // Fields: a bool is set to true whatever values were given, and a string needs exactly
            // one value. A string[] receives all values in the order given, or null when the
            // switch came bare. Any other field type throws.
            FieldInfo field = member as FieldInfo;
            if (null != field) {
                if (typeof(bool) == field.FieldType) {
                    field.SetValue(objCmdLine, true);
                    return;
                }
                if (typeof(string) == field.FieldType) {
                    if (1 != ValueCount) {
                        throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, attribute.Key));
                    }
                    field.SetValue(objCmdLine, values[0]);
                    return;
                }
                if (typeof(string[]) == field.FieldType) {
                    field.SetValue(objCmdLine, null != values ? values.ToArray() : null);
                    return;
                }
                throw new CommandLineException("Unsupported field type");
            }

            // Properties follow the same rules as fields and are set without an index.
            PropertyInfo property = member as PropertyInfo;
            if (null != property) {
                if (typeof(bool) == property.PropertyType) {
                    property.SetValue(objCmdLine, true, null);
                    return;
                }
                if (typeof(string) == property.PropertyType) {
                    if (1 != ValueCount) {
                        throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, attribute.Key));
                    }
                    property.SetValue(objCmdLine, values[0], null);
                    return;
                }
                if (typeof(string[]) == property.PropertyType) {
                    property.SetValue(objCmdLine, null != values ? values.ToArray() : null, null);
                    return;
                }
                throw new CommandLineException("Unsupported property type");
            }

            // Methods: with no parameters, the switch must come without a value. A single string
            // parameter needs exactly one value. A single string[] parameter gets an empty array
            // rather than null when there are no values.
            MethodInfo method = member as MethodInfo;
            if (null != method) {
                ParameterInfo[] parameters = method.GetParameters();
                if (0 == parameters.Length) {
                    if (0 < ValueCount) {
                        throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, attribute.Key));
                    }
                    method.Invoke(objCmdLine, new object[0]);
                    return;
                }
                if (1 == parameters.Length) {
                    if (typeof(string) == parameters[0].ParameterType) {
                        if (1 != ValueCount) {
                            throw new CommandLineException(String.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, attribute.Key));
                        }
                        method.Invoke(objCmdLine, new object[] { values[0] });
                        return;
                    }
                    if (typeof(string[]) == parameters[0].ParameterType) {
                        method.Invoke(objCmdLine,
                            new object[] { null != values ? values.ToArray() : new string[0] });
                        return;
                    }
                    throw new CommandLineException("Unsupported method parameter type");
                }
            }
        }
    }
}
