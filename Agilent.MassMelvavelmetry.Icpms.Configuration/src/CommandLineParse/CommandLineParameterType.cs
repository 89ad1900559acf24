using System;

namespace Agilent.MassMelvavelmetry.Icpms.CommandLineParse
{
    /// <summary>
    /// Defines the requirements for a command line parameter (such as having an argument, being
    /// optional, or allowing repeats). The first four flags are those of the quantitative
    /// CommandLineParameterType; the named forms below combine them as the switches use them.
    /// </summary>
    [Flags]
    public enum CommandLineParameterType
    {
        HasParameter = 0x0001,
        ParameterIsOptional = 0x0002,
        AllowMultiple = 0x0004,
        Optional = 0x0010,

        /// <summary>
        /// One value, given in the form /key=value.
        /// </summary>
        SingleScanForm = HasParameter,

        /// <summary>
        /// One string value.
        /// </summary>
        String = HasParameter,

        /// <summary>
        /// Any number of string values, the switch given once per value.
        /// </summary>
        Strings = HasParameter | AllowMultiple,

        /// <summary>
        /// One value naming a file.
        /// </summary>
        ResourceFile = HasParameter,
    }
}
