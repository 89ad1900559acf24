/*
 * Starts the application: it checks that trace configuration loads, sets up Windows Forms, the log
 * trace listener and the global exception handlers, then parses the command line into a
 * CommandLine object and runs it. Main returns -1 when configuration or parsing fails and 0 after
 * Run returns; any other exception is logged and rethrown. Either handler leads to
 * HandleException, which dumps the in-memory log, may show an error report dialog with that log
 * attached, and exits the application.
 */
using System;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.ErrorReporting;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;
using Agilent.MassMelvavelmetry.Utilities;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    static class Program
    {
        /// <summary>
        /// Set only by HandleException and read in Main's finally block, so the compressed log is
        /// not dumped a second time after an unhandled exception.
        /// </summary>
        static bool sAbnormalExit = false;



        [STAThread]
        static int Main(string[] args)
        {
            // A false result means the configuration error message has already been shown, so Main
            // only has to return -1.
            if (!CheckConfiguration()) return -1;

            Settings appSettings = Settings.Default;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                ServiceObject.SetupLogTraceListener(appSettings.LogFile);

                // In .NET Remoting a zero lease time gives remoted objects an infinite lifetime,
                // so idle ones are not released.
                System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;

                AppDomain.CurrentDomain.UnhandledException 
                    += new UnhandledExceptionEventHandler(AppDomainUnhandledExceptionHandler);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadExceptionHandler);


                CommandLine commandLine = new CommandLine();
                CommandLineParser parser = new CommandLineParser();
                try
                {
                    // A CommandLineException is shown in a message box titled with the assembly
                    // name and ends the program with -1 before Run is reached.
                    parser.Parse(args, commandLine);
                }
                catch (CommandLineException ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, "[ERROR] Program");
                    UiUtilities.ShowMessage(null, ex.Message,
                                                  typeof(Program).Assembly.GetName().Name,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Exclamation);

                    return -1;
                }
                commandLine.Run();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, "[ERROR] Program");
                throw;
            }
            finally
            {
                if (MemoryTraceListener.IsActive() && !sAbnormalExit)
                    MemoryTraceListener.DumpCompressedLog();

                // The handlers are removed on every exit path, including the -1 return and a
                // rethrown exception.
                AppDomain.CurrentDomain.UnhandledException
                    -= new UnhandledExceptionEventHandler(AppDomainUnhandledExceptionHandler);

                Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(ThreadExceptionHandler);
            }

            return 0;
        }

        public static void AppDomainUnhandledExceptionHandler(Object sender, UnhandledExceptionEventArgs e)
        {
            // A ThreadAbortException that does not end the process is ignored, while every other
            // exception and any terminating one goes to HandleException.
            if (e.IsTerminating || !(e.ExceptionObject is System.Threading.ThreadAbortException))
                HandleException((Exception)e.ExceptionObject);
        }

        public static void ThreadExceptionHandler(Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        public static void HandleException(Exception ex)
        {
            sAbnormalExit = true;

            // Log to file
            if (MemoryTraceListener.IsActive())
                MemoryTraceListener.DumpCompressedLog();

            // Send mail
            if (ErrorReportConfig.ErrorReportingEnabled)
            {
                string appName = "IcpFileMessagingPrc";
                string email = ErrorReportConfig.EmailAddress;

                // The reporter is built from the app name and the configured address, and the last
                // compressed log is attached only when the memory listener is active.
                ErrorReporter reporter = new ErrorReporter($"{appName}:{email}", appName, ex);
                if (MemoryTraceListener.IsActive())
                    reporter.AddAttachment(MemoryTraceListener.LastWrittenCompressedLogFile);

                var rptForm = new ErrorReporterForm(reporter) { TopMost = true };
                // The dialog is modal and topmost, so it stays in front and Application.Exit runs
                // only after it is closed.
                rptForm.ShowDialog();
            }

            Application.Exit(); // Abnormally exit
        }

        static bool CheckConfiguration()
        {
            try
            {
                // A TypeInitializationException can surface on the first read of ts.TraceInfo, and
                // catching it turns it into a configuration error message and a false result.
                if (ts.TraceInfo)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "=============================================");
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "IcpFileMessagingPrc.Main: " + DateTime.Now);
                }
                return true;
            }
            catch (TypeInitializationException ex)
            {
                UiUtilities.ShowMessage(null, Resources.ErrMsg_ConfigurationError,
                                              null,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);

                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            return false;
        }

    }
}
