namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System.Diagnostics;
	using System.Resources;
	
	
	/// <summary>
	/// This class has a set of trace switches that are use to controls which 
	/// trace statements are outputted for the assembly IcpDataItemNavigator.
	/// </summary>
	/// <remarks>
	/// The following list of trace switches are available:
	/// <see cref="TraceError"/> traps problems that are error messages
	/// <see cref="TraceWarning"/> traps problems that are warnings
	/// <see cref="TraceInfo"/> messages for informational purposes
	/// <see cref="TraceVerbose"/> traps lots of messages - used to trace execution
	/// </remarks>
	///
	internal class NavigatorTrace {
        #region Constants
		/// <summary>
		/// This name must match the switch name in the application configuration file; a missing
		/// entry leaves the level at Off, so every cached flag below stays false.
		/// </summary>
		private const string TraceSwitchName = "IcpDataItemNavigator";
        #endregion


		#region Public properties

		/// <summary>
		/// Gets a value indicating whether to trace error.
		/// </summary>
		/// <value>
		/// <c>true</c> if [trace error]; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		///	This switch traps problems that are error messages.
		/// </remarks>
		///
		internal static bool TraceError
		{
			// Returns the value read when the class was first initialized; changing
			// TraceSwitch.Level afterward does not affect it.
			get { return traceError; }
		}
		
		/// <summary>
		/// Gets a value indicating whether [trace warning].
		/// </summary>
		/// <value>
		/// <c>true</c> if [trace warning]; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		///	This switch traps problems that are warnings.
		/// </remarks>
		/// 
		internal static bool TraceWarning
		{
			get { return traceWarning; }
		}
		
		/// <summary>
		/// Gets a value indicating whether [trace info].
		/// </summary>
		/// <value><c>true</c> if [trace info]; otherwise, <c>false</c>.</value>
		/// <remarks>
		/// This switch is used to trace informational messages.
		/// </remarks>
		/// 
		internal static bool TraceInfo
		{
			get { return traceInfo; }
		}
		
		/// <summary>
		/// Gets a value indicating whether to trace verbose.
		/// </summary>
		/// <value>
		/// <c>true</c> if [trace verbose]; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		///	This switch is used to trace a lot of program execution.
		/// </remarks>
		///
		internal static bool TraceVerbose
		{
			get { return traceVerbose; }
		}
		
		/// <summary>
		/// Gets a value indicating whether to [trace enter finish].
		/// </summary>
		/// <value>
		/// <c>true</c> if [trace enter finish]; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		///	This trace switch is used to trace entry and exit points.
		/// </remarks>
		/// 
		internal static bool TraceEnterFinish 
		{
			// Entry and exit tracing has no switch of its own; it follows the Info level, so it is
			// on whenever the configured level is Info or Verbose.
			get { return traceInfo; }
		}



		#endregion

		#region Public methods

		#region Enter

		/// <summary>
		/// Traces the enter of a procedure.
		/// </summary>
		/// <param name="additionalInfo">The additional info.</param>
		/// <param name="category">The category.</param>
		/// <remarks>
		/// This trace should be used in the first line of a method to note
		/// that execution just entered the method. If the TraceEnterFinish
		/// switch is not on, no message is output.
		/// </remarks>
		/// 
		internal static void Enter(string additionalInfo, string category)
		{
			// The check runs before the string concatenation below, so disabled tracing never
			// builds the message text.
			if (! TraceEnterFinish)
			{
				return;
			}
			Trace.WriteLine("Enter " + additionalInfo, category);
		}
		#endregion

		#region Finish
		/// <summary>
		/// Traces the finish of a procedure.
		/// </summary>
		/// <param name="additionalInfo">The additional info.</param>
		/// <param name="category">The category.</param>
		/// <remarks>
		/// This trace should be used in the last line of a method to note
		/// that execution just left the method. If the TraceEnterFinish
		/// switch is not on, no message is output.
		/// </remarks>
		///
		internal static void Finish(string additionalInfo, string category)
		{
			if (! TraceEnterFinish)
			{
				return;
			}
			// Mirrors Enter with the "Finish " prefix so paired lines can be matched under the
			// same category in the listener output.
			Trace.WriteLine("Finish " + additionalInfo, category);
		}
		#endregion
		#endregion


		#region Switches used by this Class

		// This TraceSwitch must be initialized before it is used by the 
		// code below.
		//
		private static TraceSwitch traceSwitch = new  
			System.Diagnostics.TraceSwitch(TraceSwitchName,
			TraceSwitchName + " trace switch");

		#endregion
        #region Cached Properties
		// Cached to provide better performance. If trace switch
		// properties are dynamically changed at run-time, the 
		// cached copies will not reflect the changes.
		//
		private static bool traceError = traceSwitch.TraceError;
		/// <summary>
		/// Static field initializers run in textual order, so this line and its siblings depend on
		/// traceSwitch being declared above them; moving the switch below would leave it null here
		/// and throw a TypeInitializationException on first use of the class.
		/// </summary>
		private static bool traceWarning = traceSwitch.TraceWarning;
		private static bool traceInfo = traceSwitch.TraceInfo;
		/// <summary>
		/// TraceVerbose is true only at the highest level, so when it is true the other three flags
		/// are also true.
		/// </summary>
		private static bool traceVerbose = traceSwitch.TraceVerbose;
        #endregion
	}
}
