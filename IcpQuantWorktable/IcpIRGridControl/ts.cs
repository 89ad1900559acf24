/*
 * Trace level flags for this grid control, read once from the TraceSwitch named "IcpIRGridControl"
 * when the class is first used. The draw filter checks TraceVerbose before writing errors.
 */
using System;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl {

    internal class ts 
    {

	    // const string def
	    private const string  TraceSwitchName = "IcpIRGridControl";

	    static  	TraceSwitch		traceSwitch = new TraceSwitch(TraceSwitchName, String.Concat(TraceSwitchName, " trace switch"));
	    /// <summary>
	    /// The levels are copied when the type is initialized, so changing the switch level later
	    /// does not change these properties.
	    /// </summary>
	    static bool		traceError = traceSwitch.TraceError;
	    static bool		traceWarning = traceSwitch.TraceWarning;
	    static bool		traceInfo = traceSwitch.TraceInfo;
	    static bool		traceVerbose = traceSwitch.TraceVerbose;

	    // prop access
	    internal static bool TraceError   { get { return traceError;	}}
	    internal static bool TraceWarning { get { return traceWarning;	}}
	    internal static bool TraceInfo    { get { return traceInfo;		}}
	    internal static bool TraceVerbose { get { return traceVerbose;	}}
    }



}
