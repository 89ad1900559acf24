namespace Agilent.MassMelvavelmetry.Acquisition
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// This contains the common static fields used in the LCScanDataWriting classes.
	/// </summary>
	internal static class GC
	{
        // Tracing Switches
        public static System.Diagnostics.TraceSwitch TS;

    }

}
