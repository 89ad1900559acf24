/*
 * Runs a command-line tool that turns switches into an IcpReportGraphicsGeneratorCommandLine
 * object, checks them, and passes the batch location, output folder and options to a
 * ReportGraphicsGeneratorProxy that produces report graphics. Main parses the arguments into the
 * object, then calls Run. Run sets up tracing, the logo and help, and checks the required paths
 * before calling Generate. Generate configures and disposes the proxy. Exceptions that escape come
 * back up to Main, which turns them into exit codes: 0 for success or help, -1 for usage or
 * unclassified errors, -2 for command or I/O errors, and -3 for cancellation. TraceSettings
 * decides once, from a TraceSwitch, which trace levels are written.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Command-line parameters
    /// </summary>
    public class IcpReportGraphicsGeneratorCommandLine
    {
        /// <summary>
        /// Trace categories used in this class's trace output; the Enter, Finish and Error variants
        /// tag the matching points in Generate.
        /// </summary>
        private const string CatBase = "ReportCommandLine";
        private const string CatError = "[ERROR] ReportCommandLine";
        private const string CatEnter = "[ENTER] ReportCommandLine";
        private const string CatFinish = "[FINISH] ReportCommandLine";
        private const string CatVerbose = "[VERBOSE] ReportCommandLine";

        public IcpReportGraphicsGeneratorCommandLine()
        { }

        #region Public Properties
        /// <summary>
        /// Optional sample filter, passed through unchanged as the last argument of the proxy's
        /// Generate; Run does not require it.
        /// </summary>
        [CommandLineSwitch("SampleID", ParameterType = CommandLineParameterType.String
            , Description = "CmdSwitchDesc_SampleID")]
        [CommandLineSwitchAlias("SD")]
        public string SampleID
        {
            get { return this.m_sampleID; }
            set { m_sampleID = value; }
        }

        [CommandLineSwitchAlias("?")]
        [CommandLineSwitch("Help", Description = "CmdSwitchDesc_Help")]
        public bool Help
        {
            get { return this.m_help; }
            set { this.m_help = value; }
        }

        [CommandLineSwitch("NoLogo", Description = "CmdSwitchDesc_NoLogo")]
        public bool NoLogo
        {
            get { return this.m_nologo; }
            set { this.m_nologo = value; }
        }

        /// <summary>
        /// BatchPath, BatchFileName and OutputPath are the three required switches; if any of them
        /// is null or empty, Run prints usage and returns -1.
        /// </summary>
        [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.String
            , Description = "CmdSwitchDesc_BatchPath")]
        [CommandLineSwitchAlias("BP")]
        public string BatchPath
        {
            get { return this.m_batchPath; }
            set { this.m_batchPath = value; }
        }

        [CommandLineSwitch("BatchFile", ParameterName = "BatchFile", ParameterType = CommandLineParameterType.String
            , Description = "CmdSwitchDesc_BatchFile")]
        [CommandLineSwitchAlias("BF")]
        public string BatchFileName
        {
            get { return this.m_batchFile; }
            set { this.m_batchFile = value; }
        }

        [CommandLineSwitchAlias("OP")]
        [CommandLineSwitch("OutputPath", ParameterName = "OutputPath", ParameterType = CommandLineParameterType.String
            , Description = "CmdSwitchDesc_OutputPath")]
        public string OutputPath
        {
            get { return this.m_outputPath; }
            set { this.m_outputPath = value; }
        }

        /// <summary>
        /// Declared with the ResourceFile parameter type rather than String, so the parser handles
        /// its value differently from the plain path switches; the value is passed to the proxy as
        /// is.
        /// </summary>
        [CommandLineSwitch("SettingsFile", ParameterName = "SettingsFile", ParameterType = CommandLineParameterType.ResourceFile
            , Description = "CmdSwitchDesc_SettingsFile")]
        [CommandLineSwitchAlias("SF")]
        public string SettingsFile
        {
            get { return this.m_settingsFile; }
            set { this.m_settingsFile = value; }
        }

        /// <summary>
        /// Has no switch attribute, so it can only be assigned in code; it is handed to the proxy
        /// unchanged and may be null.
        /// </summary>
        public IReportGraphicsProgress Progress
        {
            set { this.m_progress = value; }
            get { return m_progress; }
        }

        /// <summary>
        /// CancelEventName, ReporterName, NoLogFile and ConsoleTrace are marked Hidden; they tune
        /// the run rather than choose its input.
        /// </summary>
        [CommandLineSwitch("CancelEventName", ParameterName = "EventName", ParameterType = CommandLineParameterType.String, Hidden = true)]
        public string CancelEventName
        {
            get { return m_cancelEventName; }
            set { m_cancelEventName = value; }
        }

        [CommandLineSwitch("ReporterName", ParameterName = "ReporterName", ParameterType = CommandLineParameterType.String, Hidden = true)]
        [CommandLineSwitchAlias("RN")]
        public string ReporterName
        {
            set { m_reporterName = value; }
            get { return m_reporterName; }
        }

        [CommandLineSwitch("NoLogFile", Hidden = true)]
        public bool NoLogFile
        {
            get { return m_noLogFile; }
            set { m_noLogFile = value; }
        }

        [CommandLineSwitch("ConsoleTrace", Hidden = true)]
        public bool ConsoleTrace
        {
            get { return m_consoleTrace; }
            set { m_consoleTrace = value; }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Returns 0 after help or a completed generation and -1 when required switches are
        /// missing. Exceptions from Generate are not caught here and reach Main.
        /// </summary>
        public int Run()
        {
            if (m_consoleTrace)
            {
                // A ConsoleTraceListener is added only if none is registered yet, so repeated
                // calls or an existing config entry do not print every trace line twice.
                bool bFoundTraceConsole = false;
                foreach (System.Diagnostics.TraceListener listener in Trace.Listeners)
                {
                    if (listener is System.Diagnostics.ConsoleTraceListener)
                    {
                        bFoundTraceConsole = true;
                        break;
                    }
                }

                if (!bFoundTraceConsole)
                {
                    Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
                }
            }

            if (!m_nologo)
            {
                Assembly asmThis = typeof(Program).Assembly;
                UiUtilities.DisplayConsoleCopyright(asmThis, Console.Out);
                Console.Out.WriteLine();
            }

            // Help wins over everything else: even with all paths missing, it returns 0 instead of
            // -1.
            if (this.m_help)
            {
                Usage(Console.Out);
                return 0;
            }

            if (String.IsNullOrEmpty(m_outputPath)
                || String.IsNullOrEmpty(m_batchPath)
                || String.IsNullOrEmpty(m_batchFile) )
            {
                Usage(Console.Out);
                return -1;
            }

            Generate();

            return 0;
        }

        /// <summary>
        /// Can be called directly, skipping the checks in Run, so callers must set the output,
        /// batch path and batch file themselves.
        /// </summary>
        public void Generate()
        {
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - Generate", CatEnter);
            try
            {
                // The directory must exist before ReportGraphicsLog is built on it below;
                // CreateDirectory also creates any missing parent folders.
                if( !Directory.Exists(m_outputPath) )
                {
                    Directory.CreateDirectory(m_outputPath);
                }

                ReportGraphicsGeneratorProxy generator = new ReportGraphicsGeneratorProxy();
                // The using block disposes the proxy even if Generate throws, before the outer
                // catch logs the exception.
                using (generator)
                {
                    generator.Progress = m_progress;
                    generator.CancelEventName = m_cancelEventName;
                    generator.SettingsFile = this.m_settingsFile;
                    generator.ReporterName = m_reporterName;
                    // With NoLogFile set, Log is left unassigned and no log object is created in
                    // the output folder.
                    if (!m_noLogFile)
                    {
                        generator.Log = new ReportGraphicsLog(m_outputPath);
                    }

                    generator.Generate(
                        m_batchPath, m_batchFile, m_outputPath, UiFileUtilities.ReportResultFileName, m_sampleID);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - Generate", CatFinish);
            }
        }
        #endregion
        #region Private Functions
        /// <summary>
        /// Shared with Main's parse-error path. The executable name comes from the assembly name
        /// and fills the Use and Examples format strings. The parser gets this type and the
        /// resource manager to list the switches, wrapped at 80 columns.
        /// </summary>
        internal static void Usage(TextWriter writer)
        {
            string exeName = typeof(Program).Assembly.GetName().Name;
            writer.WriteLine(Resources.Use, exeName);
            writer.WriteLine();
            writer.WriteLine(Resources.Switches);
            writer.WriteLine();

            CommandLineParser parser = new CommandLineParser();
            parser.DisplayOptionDescriptions(typeof(IcpReportGraphicsGeneratorCommandLine), Resources.ResourceManager, writer, 80);

            writer.WriteLine();
            writer.WriteLine(Resources.Examples, exeName);
        }
        #endregion
        #region Member Variables
        private bool m_help = false;
        private bool m_nologo = false;
        private string m_batchPath = null;
        private string m_batchFile = null;
        private string m_outputPath = null;
        private string m_settingsFile;
        private string m_reporterName;
        private bool m_noLogFile;
        private bool m_consoleTrace;
        private IReportGraphicsProgress m_progress;
        private string m_cancelEventName;
        private string m_sampleID;
        #endregion
    }

    internal class Program
    {
        private const string CatBase = "IcpReportGraphicsGenerator.Main";
        private const string CatError = "[ERROR]IcpReportGraphicsGenerator.Main";

        /// <summary>
        /// The exit code is taken from Run, or from the exception classification below when
        /// anything throws.
        /// </summary>
        static int Main(string[] args)
        {
            int iRetVal = 0;
            try
            {
                // A zero remoting lease time means leases never expire; it is set first so that it
                // applies before any remoting objects are created.
                System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;
                IcpReportGraphicsGeneratorCommandLine cli = new IcpReportGraphicsGeneratorCommandLine();
                CommandLineParser parser = new CommandLineParser();
                try
                {
                    parser.Parse(args, cli);
                }
                catch (CommandLineException e)
                {
                    Trace.WriteLine(e, CatError);
                    // With verbose tracing, the raw arguments are dumped one per line to help
                    // diagnose why parsing failed.
                    if (TraceSettings.TraceVerbose)
                    {
                        Trace.WriteLine("Arguments:");
                        foreach (string argument in args)
                        {
                            Trace.WriteLine(argument);
                        }
                    }

                    Assembly asmThis = typeof(Program).Assembly;
                    UiUtilities.DisplayConsoleCopyright(asmThis, Console.Out);
                    Console.Out.WriteLine();

                    Console.Error.WriteLine(Resources.Error, e.Message);
                    Console.Out.WriteLine();

                    IcpReportGraphicsGeneratorCommandLine.Usage(Console.Out);
                    return -1;
                }

                iRetVal = cli.Run();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e, "[ERROR]");
                // The cancellation check comes first, so a cancel found anywhere in the exception
                // wins over a command or I/O error and gives -3.
                Exception[] exceptionToReports = UiUtilities.FindKnownExceptions(e
                    , typeof(CancelSignalDetectedException));
                if (null != exceptionToReports && 0 < exceptionToReports.Length)
                {
                    Console.Error.WriteLine(exceptionToReports[0].Message);
                    iRetVal = -3;
                }

                // This runs only if no cancel was found; for example, an IOException with no
                // cancel inside it prints the Error message and sets -2.
                if (0 == iRetVal)
                {
                    exceptionToReports = UiUtilities.FindKnownExceptions(e
                        , typeof(ApplicationCommandException), typeof(IOException) );
                    if (null != exceptionToReports && 0 < exceptionToReports.Length)
                    {
                        Console.Error.WriteLine(Resources.Error, exceptionToReports[0].Message);
                        iRetVal = -2;
                    }
                }

                // Any other exception gets -1, the same code as a usage error.
                if (0 == iRetVal)
                {
                    iRetVal = -1;
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Returns null unless the assembly has exactly one attribute of the given type, ignoring
        /// inherited ones; zero or several both give null.
        /// </summary>
        private static Attribute GetAttribute(Assembly asm, Type type)
        {
            object[] attributes = asm.GetCustomAttributes(type, false);
            if (null == attributes || 1 != attributes.Length)
            {
                return null;
            }
            return attributes[0] as Attribute;
        }
    }

    /// <summary>
    /// Static initializers run in textual order, so traceSwitch is built before the flags read it.
    /// The flags are read once when the type is first used, so later changes to the switch level
    /// are not seen.
    /// </summary>
    class TraceSettings
    {
        private const string TraceSwitchName = "IcpReportGraphicsGenerator";

        private static TraceSwitch traceSwitch
                    = new TraceSwitch(TraceSwitchName, TraceSwitchName + " trace switch");

        private static bool traceError   = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo    = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        internal static bool TraceError     { get { return traceError; } }
        internal static bool TraceWarning   { get { return traceWarning; } }
        internal static bool TraceInfo      { get { return traceInfo; } }
        internal static bool TraceVerbose   { get { return traceVerbose; } }
    }

}
