using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.Utilities;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The start of IcpQuantAnalysis.exe: parses the command line and runs the steps CommandLine
    /// lists, with the command context as their sender, then its cleanup steps.
    /// </summary>
    static class Program
    {
        private static bool s_abnormalExit = false;
        private static bool s_silent = false;

        [STAThread]
        static int Main(string[] args)
        {
            // The trace configuration must load before anything else runs.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "IcpQuantAnalysis.Main: " + DateTime.Now);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return CommandLine.ErrorCode;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppConfiguration.Initialize(typeof(Program).Assembly.Location);
            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomainUnhandledExceptionHandler);
            Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionHandler);

            try
            {
                CommandLine commandLine = new CommandLine();
                try
                {
                    new CommandLineParser().Parse(args, commandLine);
                }
                catch (CommandLineException ex)
                {
                    // The switches are not set when parsing fails: a silent run is told by its
                    // argument, and gets the message on standard error only.
                    Console.Error.WriteLine(ex.Message);
                    if (!Array.Exists(args, delegate(string arg) { return string.Equals(arg, "/silent", StringComparison.OrdinalIgnoreCase) || string.Equals(arg, "-silent", StringComparison.OrdinalIgnoreCase); }))
                    {
                        UiUtilities.ShowMessage(null, ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return CommandLine.ErrorCode;
                }
                s_silent = commandLine.Silent;
                if (!string.IsNullOrEmpty(commandLine.Culture))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(commandLine.Culture);
                }

                using (AppCommandContext context = new AppCommandContext())
                {
                    try
                    {
                        foreach (EventHandler step in commandLine.GetProcessList(context))
                        {
                            step(context, EventArgs.Empty);
                        }
                    }
                    finally
                    {
                        foreach (EventHandler step in commandLine.GetCleanupList(context))
                        {
                            step(context, EventArgs.Empty);
                        }
                    }
                }
            }
            finally
            {
                if (MemoryTraceListener.IsActive() && !s_abnormalExit && ErrorReportConfig.DumpLogOnNormalExit)
                {
                    MemoryTraceListener.DumpCompressedLog();
                }
                AppConfiguration.Cleanup(true);
            }
            return CommandLine.ExitCode;
        }

        private static void AppDomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.IsTerminating || !(e.ExceptionObject is ThreadAbortException))
            {
                HandleException((Exception)e.ExceptionObject);
            }
        }

        private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void HandleException(Exception ex)
        {
            s_abnormalExit = true;
            Trace.WriteLineIf(ts.TraceError, ex);
            if (MemoryTraceListener.IsActive())
            {
                MemoryTraceListener.DumpCompressedLog();
            }
            if (s_silent)
            {
                // A silent run shows no window: the error is in the trace only (above), as
                // CommandLine reports a silent run's error, and the run ends here as failed while
                // running (CommandLine's silent failure code), whichever thread the error comes
                // from: under Mono Application.Exit quits only the calling thread's loop, and an
                // error on a worker thread ends the process with a code of its own once handled.
                CommandLine.ExitCode = CommandLine.ErrorCode - 1;
                Environment.Exit(CommandLine.ExitCode);
            }
            else if (ErrorReportConfig.ErrorReportingEnabled)
            {
                string appId = "IcpQuantAnalysis";
                ErrorReporting.ErrorReporter reporter = new ErrorReporting.ErrorReporter(appId + ":" + ErrorReportConfig.EmailAddress, appId, ex);
                if (MemoryTraceListener.IsActive())
                {
                    reporter.AddAttachment(MemoryTraceListener.LastWrittenCompressedLogFile);
                }
                using (ErrorReporting.ErrorReporterForm form = new ErrorReporting.ErrorReporterForm(reporter))
                {
                    form.ShowDialog();
                }
            }
            Application.Exit();
        }
    }
}
