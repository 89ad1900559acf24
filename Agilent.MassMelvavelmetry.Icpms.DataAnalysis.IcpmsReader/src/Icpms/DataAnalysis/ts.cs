/*
 * Reads the IcpmsTranslator TraceSwitch once, when the class is first initialised, and caches its
 * four level flags in static fields that the properties return. Enter and Finish write a prefixed
 * Trace line only when the info level is on.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Internal class that contains all trace switchs
	/// used by the ICPMS translator 
	/// </summary>
	internal class ts
	{
		private const string TraceSwitchName = "IcpmsTranslator";

		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpmsTranslator trace switch");
		/// <summary>
		/// These flags are copied when the type initialises, so a later change to the switch level
		/// is not seen by the properties.
		/// </summary>
		private static bool traceError = traceSwitch.TraceError;
		private static bool traceWarning = traceSwitch.TraceWarning;
		private static bool traceInfo = traceSwitch.TraceInfo;
		private static bool traceVerbose = traceSwitch.TraceVerbose;

		internal static bool TraceError
		{
			get { return traceError; }
		}

		internal static bool TraceWarning
		{
			get { return traceWarning; }
		}

		internal static bool TraceInfo
		{
			get { return traceInfo; }
		}

		internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}

		/// <summary>
		/// Matches the info level that Enter and Finish check before writing.
		/// </summary>
		internal static bool TraceEnterFinish
		{
			get { return TraceInfo; }
		}

		internal static void Enter(string additinalInfo, string category)
		{
			if (!ts.TraceInfo)
			{
				return;
			}

			Trace.WriteLine("Enter " + additinalInfo, category);
		}

		internal static void Finish(string additionalInfo, string category)
		{
			if (!ts.TraceInfo)
			{
				return;
			}

			Trace.WriteLine ("Finish " + additionalInfo, category);
		}
	}
}
