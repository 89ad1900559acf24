/*
 * Reports which trace levels are enabled for Compliance, with every flag read from one shared
 * static TraceSwitch.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance {
    /// <summary>Internal structured tracing for Compliance.</summary>
    internal sealed class ComplianceTrace {

	    private ComplianceTrace() { }	// no public constructor

	    internal static bool TraceError {
		    get { return _ts.TraceError; }
	    }
	    internal static bool TraceWarning {
		    get { return _ts.TraceWarning; }
	    }
	    /// <summary>
	    /// Enter/finish tracing maps to the Info level, so it is on at Info or Verbose.
	    /// </summary>
	    internal static bool TraceEnterFinish {
		    get { return _ts.TraceInfo; }
	    }
	    internal static bool TraceVerbose {
		    get { return _ts.TraceVerbose; }
	    }

	    private static System.Diagnostics.TraceSwitch _ts = new System.Diagnostics.TraceSwitch("Compliance", "Compliance");

    }   // class

} // namespace
