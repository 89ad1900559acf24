namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region 
    using System;
	using System.Diagnostics;
	using System.Windows.Forms;
    using System.Reflection;
    using System.IO;
    using System.Text;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Utilities;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
	#endregion

    static class Program
    {
        #region Field

        /// <summary>
        /// Abnormal exit flag
        /// </summary>
        private static bool sAbnormalExit = false;

        static int s_ExitCode = 0;
        
		#endregion

        [STAThread]
        static int Main(string[] args)
        {
            // do trace for main entry point			
            try
            {
                bool tia = ts.TraceInfo;
                Trace.WriteLineIf(tia, "=============================================");
                Trace.WriteLineIf(tia, "IcpQCConfig.Main: " + System.DateTime.Now);
            }
            catch (Exception)
            {
                UiUtilities.ShowMessage(null, Resources.ErrMsg_ConfigurationError, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Initialize global parameters
            AppConfiguration.Initialize(typeof(Program).Assembly.Location);

            // Infinite sponsor lifetime
            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;

            // Hook up the event handler for error processing
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomainUnhandledExceptionHandler);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadExceptionHandler);

            try
            {
                RunApplication(args);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex);

                Type typeCle = typeof(CommandLineParse.CommandLineException);
                Type typeAce = typeof(ApplicationCommandException);
                Type typeUE = typeof(UIException);

                Exception[] ExceptionList = UiUtilities.FindKnownExceptions(ex, typeCle, typeAce, typeUE);
                if (ExceptionList.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Exception e in ExceptionList)
                    {
                        if (0 < sb.Length)
                        {
                            sb.AppendLine();
                        }
                        sb.Append(e.Message);
                    }
                    UiUtilities.ShowMessage(null, sb.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    s_ExitCode = -1;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // dump log on normal exit
                if (MemoryTraceListener.IsActive() && !sAbnormalExit && ErrorReportConfig.DumpLogOnNormalExit)
                {
                    MemoryTraceListener.DumpCompressedLog();
                }

                try
                {
                    AppConfiguration.Cleanup(true);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex);
                    throw;
                }
            }

            return s_ExitCode;
        }

        private static void RunApplication(string[] args)
        {
            try
            {
                if (1 < args.Length)
                {
                    throw new CommandLineParse.CommandLineException(Resources.ErrMsg_CommandLine);
                }

                string fullPath = string.Empty;
                if (1 == args.Length)
                {
                    fullPath = args[0];
                }


                if (String.IsNullOrEmpty(fullPath) || !new FileInfo(fullPath).Exists)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(Resources.ErrMsg_FileNotFound, fullPath);
                    throw new UIException(sb.ToString());
                }

                Application.Run(new QCConfigEditor(fullPath));
            }
            catch
            {
                s_ExitCode = -1;
                throw;
            }
        }
        public static void AppDomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.IsTerminating || !(e.ExceptionObject is System.Threading.ThreadAbortException))
            {
                // process exception
                HandleException((Exception)e.ExceptionObject);
            }
        }

        public static void ThreadExceptionHandler(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        public static void HandleException(Exception ex)
        {
            sAbnormalExit = true;

			// dump log on abnormal exit
            if (MemoryTraceListener.IsActive())
            {
                MemoryTraceListener.DumpCompressedLog();
            }

            if (ErrorReportConfig.ErrorReportingEnabled)
            {
                //Select App ID & email address
                string AppID = "ICP-MS ChemStation";
                string email = ErrorReportConfig.EmailAddress;
                string configParams = AppID + ":" + email;

                ErrorReporting.ErrorReporter er = new ErrorReporting.ErrorReporter(configParams, AppID, ex);
                if (MemoryTraceListener.IsActive())
                {
                    er.AddAttachment(MemoryTraceListener.LastWrittenCompressedLogFile);
                }
                ErrorReporting.ErrorReporterForm frm = new ErrorReporting.ErrorReporterForm(er);
                frm.ShowDialog();
            }
            Application.Exit();
        }

	}
}
