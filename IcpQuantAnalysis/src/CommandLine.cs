/*
 * Turns the parsed command-line switches into an ordered list of event-handler delegates, plus a
 * matching cleanup list, for the caller to invoke with an AppCommandContext as sender. A help
 * request yields only the help dialog. Otherwise the steps are: register a command log listener,
 * build the analysis window and compliance layer, optionally open a batch, optionally queue
 * scripts to start when the message loop is idle, and run that loop. MainFormProcess is the shared
 * state across these steps: its Continue flag makes later steps skip after an error, and its
 * hidden invoker control carries errors and the loop's exit from script worker threads back to the
 * UI thread. Failures set the static exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Each switch-attributed property is filled by the command-line parser; GetProcessList and
    /// GetCleanupList then read the resulting fields to decide which steps run.
    /// </summary>
    public class CommandLine
    {
        /// <summary>
        /// Trace categories; CatError tags the error traces written while compliance is set up.
        /// </summary>
        private const string CatBase = "CommandLine";
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;

        /// <summary>
        /// Exit code set by HandleError and HandleException; an unexpected exception in a silent
        /// run sets one less than this (-2), so the two cases can be told apart.
        /// </summary>
        public const int ErrorCode = -1;
        /// <summary>
        /// Static so the nested MainFormProcess can set it; it stays 0 unless an error path changes
        /// it.
        /// </summary>
        internal static int s_ExitCode = 0;

        bool m_help;
        string m_batchFile;
        string[] m_scriptFiles;
        bool m_silent;
        string m_culture;
        /// <summary>
        /// Default tool definition handed to AnalysisForm.InitTools unless /tooldefinition (alias
        /// /tda) overrides it.
        /// </summary>
        string m_toolDefinition = "QuantIcpTools";
        string m_user;
        string m_password;

        //
        // Task runtime states.
        //
        CommandLogProcess m_cmdLogProcess;
        MainFormProcess m_mainFormProcess;

        /// <summary>
        /// Initializes a new instance of the CommandLine class.
        /// </summary>
        internal CommandLine()
        {
        }

       
        /// <summary>
        /// When set, GetProcessList returns only the help dialog, so no form, log or cleanup steps
        /// exist.
        /// </summary>
        [CommandLineSwitch("help", Description = "CmdSwitchDesc_Help")]
        [CommandLineSwitchAlias("?")]
        public bool Help
        {
            get { return m_help; }
            set { m_help = value; }
        }

        /// <summary>
        /// The empty switch name with a String parameter binds the bare argument, such as '123.b'
        /// in the GetProcessList examples; it may name a batch file or a folder holding one.
        /// </summary>
        [CommandLineSwitch("", ParameterType = CommandLineParameterType.String)]
        public string BatchFile
        {
            get { return m_batchFile; }
            set { m_batchFile = value; }
        }

        /// <summary>
        /// Takes several files; RunScriptProcess runs them one after another in the order given.
        /// </summary>
        [CommandLineSwitch("script", ParameterName = "ScriptFile", Description = "CmdSwitchDesc_Script", ParameterType = CommandLineParameterType.Strings)]
        public string[] ScriptFiles
        {
            get { return m_scriptFiles; }
            set { m_scriptFiles = value; }
        }

        /// <summary>
        /// A non-empty user makes InitCompliance log on directly with this name and Password
        /// instead of showing the logon dialog.
        /// </summary>
        [CommandLineSwitch("user", ParameterName = "User", Description = "User name (ex. user@domain)", ParameterType = CommandLineParameterType.String, Hidden = true)]
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        [CommandLineSwitch("password", ParameterName = "Password", Description = "Password", ParameterType = CommandLineParameterType.String, Hidden = true)]
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// Silent suppresses the splash, the main window and message boxes (errors go to standard
        /// error), and makes the loop end after the last script.
        /// </summary>
        [CommandLineSwitch("silent", Description = "CmdSwitchDesc_Silent")]
        public bool Silent
        {
            get { return m_silent; }
            set { m_silent = value; }
        }

        [CommandLineSwitch("culture", ParameterName = "Culture", Description = "Specify UI Culture", ParameterType = CommandLineParameterType.String, Hidden = true)]
        public string Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>
        /// Read by the caller as the process result; defaults to 0 and becomes negative on failure.
        /// </summary>
        public static int ExitCode
        {
            get { return s_ExitCode; }
            set { s_ExitCode = value; }
        }

        /// <summary>
        /// Hidden switch whose value flows through MainFormProcess.ToolAssembly into InitTools.
        /// </summary>
        [CommandLineSwitchAlias("tda")]
        [CommandLineSwitch("tooldefinition", ParameterType = CommandLineParameterType.String, Hidden = true)]
        public string ToolDefinition
        {
            get { return m_toolDefinition; }
            set { m_toolDefinition = value; }
        }


        //
        // Apply execute context and get process list.
        //
        internal Delegate[] GetProcessList(AppCommandContext context)
        {
            // Get command line options that are specified.
            // Generates list of delegates to be called in command execution.
            // Ex1. '/help'  => *Help
            // Ex2. '<none>' => InitForm, *MainLoop
            // Ex3. '/script:Test.ischx' => InitForm, *RunScript, AsyncProcess
            // Ex4. '123.b /script:Test.ischx' => OpenBatch, *RunScript, AsyncProcess
            List<Delegate> list = new List<Delegate>();

            // /Help
            if (m_help)
            {
                // Returning before anything else is created leaves both process fields null, so
                // GetCleanupList then returns an empty list.
                list.Add(new EventHandler(ShowHelp));
                return list.ToArray();
            }

            // command log
            m_cmdLogProcess = new CommandLogProcess();
            // Registered first, so the listener is in place before any later step in the list
            // runs.
            list.Add(new EventHandler(m_cmdLogProcess.Process));

            m_mainFormProcess = new MainFormProcess();
            // These values must be copied in before InitForm and InitCompliance run, since both
            // read them.
            m_mainFormProcess.ToolAssembly = ToolDefinition;
            m_mainFormProcess.Silent = m_silent;
            m_mainFormProcess.User = m_user;
            m_mainFormProcess.Password = m_password;
            // InitForm comes before InitCompliance because the compliance step shows, hides and
            // parents dialogs on the form it creates.
            list.Add(new EventHandler(m_mainFormProcess.InitForm));
            list.Add(new EventHandler(m_mainFormProcess.InitCompliance));

            // /Batch:....
            if (m_batchFile != null)
            {
                // Shares the MainFormProcess so it can reach the form's UiState and skip when an
                // earlier step failed.
                OpenBatchProcess openBatch = new OpenBatchProcess(m_mainFormProcess, m_batchFile);
                list.Add(new EventHandler(openBatch.OpenBatch));
            }

            // /Script:....
            if (m_scriptFiles != null)
            {
                // m_silent becomes exitOnFinish: a silent run closes the loop after the last
                // script, while a GUI run stays open. RunScript only subscribes to
                // Application.Idle, so the scripts actually start once MainLoop, added last, is
                // pumping messages.
                RunScriptProcess runScript = new RunScriptProcess(m_mainFormProcess, m_scriptFiles, m_silent);
                list.Add(new EventHandler(runScript.RunScript));
            }

            // Do mainloop.
            list.Add(new EventHandler(m_mainFormProcess.MainLoop));
            return list.ToArray();
        }

        //
        // Get cleanup task list.
        //
        internal Delegate[] GetCleanupList(AppCommandContext context)
        {
            // Cleanup runs in reverse of setup, form resources before the log listener; the null
            // checks cover runs where GetProcessList stopped early.
            List<Delegate> list = new List<Delegate>();
            if (m_mainFormProcess != null)
            {
                list.Add(new EventHandler(m_mainFormProcess.Cleanup));
            }

            if (m_cmdLogProcess != null)
            {
                list.Add(new EventHandler(m_cmdLogProcess.Cleanup));
            }

            return list.ToArray();
        }


        //
        // Show help dialog.
        //
        private static void ShowHelp(object sender, EventArgs e)
        {
            // The help text is built in memory and then shown as a single label in a small modal
            // dialog.
            CommandLineParser parser = new CommandLineParser();
            using (StringWriter writer = new StringWriter())
            using (Form form = new Form())
            {
                // The usage line begins with the executable's file name, taken from this
                // assembly's location.
                writer.Write(Path.GetFileName(typeof(CommandLine).Assembly.Location));
                writer.Write(" [Batch] [Switches]");
                writer.WriteLine();

                writer.WriteLine();
                writer.WriteLine("Batch:");
                writer.Write(Resources.CmdSwitchDesc_Batch);
                writer.WriteLine();

                writer.WriteLine();
                writer.WriteLine("Switches:");
                // Switch descriptions are looked up through the resource manager, which is why the
                // attributes carry resource names like CmdSwitchDesc_Help instead of text.
                parser.DisplayOptionDescriptions(
                    typeof(CommandLine),
                    Resources.ResourceManager,
                    writer,
                    80);                

                Label label = new Label();
                Button button = new Button();
                
                label.AutoSize = true;
                label.Text = writer.ToString();
                // A monospaced font keeps the parser's column layout aligned; its size is the menu
                // font height minus 2, so a height of 19 gives 17.
                label.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, SystemInformation.MenuFont.Height - 2);
                
                button.Text = "OK";

                // Layout runs on Load, after the auto-sized label knows its size. Example: a
                // 400x200 label and a 75x23 button give a 400x229 client area, with the button at
                // left 200-37=163 and top 203.
                EventHandler layout = new EventHandler(
                    delegate(object ss, EventArgs ee)
                    {
                        form.ClientSize = new System.Drawing.Size(label.Width, label.Height + button.Height + 6);
                        label.Left = 0;
                        label.Top = 0;
                        button.Left = form.ClientSize.Width / 2 - button.Size.Width / 2;
                        button.Top = label.Bottom + 3;
                    });
                
                // Making the OK button the cancel button lets both Esc and a click close the modal
                // dialog.
                form.CancelButton = button;
                form.Text = Resources.DlgTitle_CmdLineHelp;
                form.Icon = Resources.IcpDeskTop;
                form.ShowIcon = false;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.Load += layout;
                form.Controls.Add(label);
                form.Controls.Add(button);

                // ShowDialog blocks until the dialog closes; the using blocks then dispose the
                // form and the writer.
                form.ShowDialog();
            }
        }

        //
        // Generic loading window.
        public class _SplashScreenWindow : SplashScreenWindowBase
        {
            /// <summary>
            /// Splash window type handed to SplashScreen.Show by InitForm.
            /// </summary>
            public _SplashScreenWindow()
            {
                base.Icon = Resources.IcpDeskTop;
            }
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // Activating on load brings the splash window to the front.
                base.Activate();
            }
        }

        //-------------------------------------
        //  CommandLogProcess
        //

        private class CommandLogProcess
        {
            /// <summary>
            /// Kept so Cleanup can revoke the same listener; it stays null if creating the log file
            /// failed.
            /// </summary>
            TextWriterLogListener m_listener;

            internal CommandLogProcess()
            {
            }

            internal void Process(object sender, EventArgs e)
            {
                AppCommandContext ctx = sender as AppCommandContext;

                // Command log listener registration.
                string path = ScriptConfiguration.CommandLogFilePath;
                // $(time) becomes the local time as an eight-digit year-month-day, an underscore
                // and a six-digit hour-minute-second, so each run gets its own log file.
                if (0 <= path.IndexOf("$(time)"))
                {
                    DateTime d = DateTime.Now;
                    StringBuilder time = new StringBuilder();
                    time.AppendFormat("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
                    path = path.Replace("$(time)", time.ToString());
                }
                if (0 <= path.IndexOf("$(user)"))
                {
                    // $(user) becomes the logged-on user name, separating logs per user.
                    path = path.Replace("$(user)", SystemInformation.UserName);
                }
                // The full path is resolved first so the directory taken from it is absolute.
                path = UiFileUtilities.GetFullPathName(path);

                try
                {
                    // A missing log folder is created; StreamWriter(path) then creates or
                    // overwrites the file.
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    StreamWriter writer = new StreamWriter(path);
                    m_listener = new TextWriterLogListener(writer, new CodeDomLogFormatter(ScriptConfiguration.CommandLogLanguage));
                    ctx.RegisterLogListener(m_listener);
                }
                catch (Exception ex)
                {
                    // Failures are only traced, so a log that can't be opened doesn't stop the
                    // run; m_listener stays null and Cleanup skips revocation.
                    Trace.WriteLineIf(ts.TraceError, ex);
                }
            }

            internal void Cleanup(object sender, EventArgs e)
            {
                // Only a listener that was actually registered is revoked.
                if (m_listener != null)
                {
                    AppCommandContext ctx = sender as AppCommandContext;
                    ctx.RevokeLogListener(m_listener);
                }
            }
        }


        //-------------------------------------
        //  MainFormProcess
        //

        private class MainFormProcess : ApplicationContext
        {
            /// <summary>
            /// Cleared by HandleError and HandleException; OpenBatch and the script steps read it
            /// through Continue and do nothing once it is false.
            /// </summary>
            bool m_continue = true;
            /// <summary>
            /// Cleared only on a controlled exit (exit true); MainLoop then returns without
            /// starting the message loop, so cleanup follows at once.
            /// </summary>
            bool m_runloop = true;

            /// <summary>
            /// Hidden control whose BeginInvoke posts work onto the thread that created it, the UI
            /// thread.
            /// </summary>
            Control m_syncInvoker;
            PresentationState m_state;
            DataNavigator m_dataNavigator;
            AnalysisForm m_form;
            string m_toolAssembly;
            bool m_silent;
            ICompliance m_compliance;

            internal bool Continue
            {
                get { return m_continue; }
            }

            internal string ToolAssembly
            {
                set { m_toolAssembly = value; }
            }

            internal bool Silent
            {
                set { m_silent = value; }
            }

            internal PresentationState PresentationState
            {
                get { return m_state; }
            }

            internal AnalysisForm MainForm
            {
                get { return m_form; }
            }

            internal string User
            {
                set { m_user = value; }
            }

            internal string Password
            {
                set { m_password = value; }
            }

            string m_user;
            string m_password;

            /// <summary>
            /// The splash shows only in non-silent runs and is disposed in finally, also when form
            /// setup throws.
            /// </summary>
            internal void InitForm(object sender, EventArgs e)
            {
                SplashScreen splash = null;
                if (!m_silent)
                {
                    splash = new SplashScreen();
                    splash.Show(typeof(_SplashScreenWindow), (uint)3000, (uint)0);
                }

                try
                {
                    // Setup fundamental classes.
                    AppCommandContext context = sender as AppCommandContext;

                    // Each object is built from the previous one: state from the context,
                    // navigator from state, form from navigator.
                    m_state = new PresentationState(context);
                    m_dataNavigator = new DataNavigator(m_state);
                    m_form = new AnalysisForm(m_dataNavigator);
                    m_form.Icon = Resources.IcpDeskTop;
                    // Closing the window calls ExitThread and so ends Application.Run in MainLoop.
                    m_form.Closed += new EventHandler(OnMainFormClosed);
                    // Errors reported from other threads are posted to this thread through a
                    // control whose handle exists at once, also when the form is never shown.
                    m_syncInvoker = new Control();
                    m_syncInvoker.CreateControl();
                    // The window gets its handle at once too, also in a silent run that never
                    // shows it, so the presentation state runs a script's commands and calls the
                    // window's handlers on this thread (ExecuteScriptCommand, FireEvent).
                    IntPtr formHandle = m_form.Handle;
                    // So do the calibration pane and the controls that hold it, as showing the
                    // window gives them theirs: under Mono a control without a handle of its own
                    // reports InvokeRequired false on any thread, so the pane's handler of a
                    // command's end (CalCurve.OnCommandEnd) would change its plot on a command's
                    // worker thread; and the plot, whose constructor makes its handle before it
                    // has a parent, is painted while the window is hidden unless the controls that
                    // hold it have theirs.
                    for (Control control = m_form.CalCurvePane; control != null; control = control.Parent)
                    {
                        // Reading Handle is what forces each control's handle to exist; the value
                        // itself is discarded, and the walk ends at the top-level window, whose
                        // Parent is null.
                        IntPtr handle = control.Handle;
                    }

                    // This is the instance that Cleanup later casts back from m_form.UiState to
                    // unload the add-ins.
                    UiStateImpl uistate = new UiStateImpl(m_form);
                    m_form.UiState = uistate;
                    m_form.InitTools(m_toolAssembly);
                    uistate.InitAddins();
                }
                finally
                {
                    if (splash != null)
                    {
                        splash.Dispose();
                    }
                }
            }

            /// <summary>
            /// When no compliance component is installed, this step only shows the window (not in
            /// silent runs); otherwise it creates the compliance object and settles who is logged
            /// on.
            /// </summary>
            internal void InitCompliance(object sender, EventArgs e)
            {
                if (!ComplianceFactory.IsInstalled)
                {
                    if (!m_silent)
                    {
                        m_form.Show();
                    }

                    return;
                }

                AppCommandContext context = (AppCommandContext)sender;

                // Create compliance object.
                try
                {
                    // The same object also serves as the context's IComplianceLight, so the
                    // context can use it during commands.
                    m_compliance = ComplianceFactory.CreateInstance(context);
                    context.ComplianceLight = (IComplianceLight)m_compliance;
                }
                catch (System.ComponentModel.LicenseException ex)
                {
                    // A license failure is a controlled exit: Continue and the run loop are both
                    // turned off, so MainLoop returns at once.
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);

                    HandleException(ex, true);
                    return;
                }

                try
                {
                    m_compliance.InitConfiguration();
                }
                catch (SecurityException ex)
                {
                    // A security failure while loading the compliance configuration ends the run
                    // the same way.
                    HandleException(ex, true);
                    return;
                }

                // /User, /Password specified.
                if (!string.IsNullOrEmpty(m_user))
                {
                    // Logon with specified user&password then obtain privileges.
                    try
                    {
                        ((IComplianceLogon)m_compliance).Logon(m_user, m_password);
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        // A failed logon with the given user and password ends the run; with no
                        // /user, the code instead checks whether the compliance setup requires a
                        // logon.
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        HandleException(ex, true);
                        return;
                    }
                }
                //No user/password assigned      
                else if (((IComplianceLogon)m_compliance).LogonRequired) 
                {
                    //silent mode, quit with error message
                    if (m_silent)
                    {
                        if (string.IsNullOrEmpty(m_user))
                        {
                            // A silent run can't show a dialog, so a required logon without /user
                            // is an error that ends the run.
                            HandleError(Resources.ErrMsg_SpecifyUserName, true);
                         }
                    }
                    else
                    {       //GUI mode, show logon dialog
                        
                        // The executable name, built from this assembly's name plus ".exe", is
                        // passed to the native logon dialog.
                        string taskName = Assembly.GetExecutingAssembly().GetName().Name + ".exe";
                        StringBuilder userName = new StringBuilder();
                        StringBuilder groupName = new StringBuilder();
                        // The native dialog, owned by the form's window, fills the two buffers;
                        // the fifth argument is read back as a group name. A result of 0 is taken
                        // as success.
                        int result = CSLogonDialogue.AR_Logon2(taskName, 0, m_form.Handle, userName, groupName);

                        // No security, or security bypassed
                        if (result != 0)
                        {
                            // On a non-zero result the window is hidden and the run ends with a
                            // logon-required error.
                            m_form.Hide();
                            HandleError(Resources.ErrMsg_LogonRequired, true);
                        }
                        else if (!m_silent)
                        {
                            // get the logon name from the dialog
                            m_form.SetConplianceLogon(userName.ToString());
                            m_form.Show();
                        }
                        
                        try
                        {
                            ((IComplianceLogonIcpExtension)m_compliance).WindowsGroup = groupName.ToString();
                            ((IComplianceLogonIcpExtension)m_compliance).CurrentLogonUser = userName.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Any failure while handing the user and group to the compliance
                            // object ends the run with its message.
                            HandleError(ex.Message, true);
                        }
                    }
                }
            }

            // Closing the main window ends the message loop.
            private void OnMainFormClosed(object sender, EventArgs e)
            {
                ExitThread();
            }

            // The last script ends the loop from its completion callback on another thread; the
            // loop is ended on its own thread (Mono quits only the calling thread's loop).
            protected override void ExitThreadCore()
            {
                // Called on the UI thread, or before the invoker exists, the base method runs at
                // once; from another thread it is posted to the UI thread.
                if (m_syncInvoker != null && m_syncInvoker.InvokeRequired)
                {
                    m_syncInvoker.BeginInvoke(new MethodInvoker(base.ExitThreadCore));
                    return;
                }
                base.ExitThreadCore();
            }

            /// <summary>
            /// exit true marks a controlled exit that skips the message loop; either way Continue
            /// turns false and the exit code becomes ErrorCode.
            /// </summary>
            internal void HandleException(Exception ex, bool exit)
            {
                m_continue = false;

                // Controlled exit
                if (exit)
                {
                    m_runloop = false;
                }

                CommandLine.ExitCode = CommandLine.ErrorCode;

                //
                // Generate error message from Exception#Message and all InnerException#Message.
                //

                // To detect infinite loop, counts while loop.
                // if loopCount is greater than 100, interrupt loop.
                int loopCount = 0;
                StringBuilder messageBuilder = new StringBuilder();
                // TargetInvocationException wrappers add no text of their own, so only the other
                // messages in the chain are joined, one per line. Example: a
                // TargetInvocationException wrapping an IOException "disk full" yields just "disk
                // full".
                for (; (ex != null) && (0<=loopCount) && (loopCount<100); ex = ex.InnerException)
                {
                    loopCount++;
                    if (!(ex is TargetInvocationException))
                    {
                        if (0 < messageBuilder.Length)
                        {
                            messageBuilder.AppendLine();
                        }
                        messageBuilder.Append(ex.Message);
                    }
                }
                ShowErrorMessage(messageBuilder.ToString());
            }

            internal void HandleError(string message, bool exit)
            {
                m_continue = false;

                // Controlled exit
                if (exit)
                {
                    m_runloop = false;
                }

                CommandLine.ExitCode = CommandLine.ErrorCode;
                ShowErrorMessage(message);
            }

            private void ShowErrorMessage(string message)
            {
                // Silent runs write the message to standard error through the ErrMsg_Error format;
                // otherwise it is shown in a message box over the form.
                if (m_silent)
                {
                    Console.Error.WriteLine(Resources.ErrMsg_Error, message);
                }
                else
                {
                    UiUtilities.ShowMessage(m_form, message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            //  Report exception found in MainLoop or async CananDoListComplete.
            internal void OnException(Exception e)
            {
                // May be called from worker threads (script callbacks), so handling is posted to
                // the UI thread; the exception travels in the sender slot and EventArgs is null.
                EventHandler h = new EventHandler(_OnException);
                m_syncInvoker.BeginInvoke(h, new object[] { e, null });
            }

            private void _OnException(object sender, EventArgs e)
            {
                Exception ex = sender as Exception;

                // In a silent run nobody can see a dialog, so the exception is traced, the exit
                // code becomes ErrorCode-1 (-2), and the loop ends.
                if (m_silent)
                {
                    Trace.WriteLine(ex, "[Exception]");
                    CommandLine.s_ExitCode = CommandLine.ErrorCode-1;
                    ExitThread();
                }
                else
                {
                    // Expected failures, such as the ApplicationCommandException thrown for a
                    // missing batch or script, are shown as a message and the window stays open.
                    Exception[] knownExceptions = UiUtilities.FindKnownExceptions(
                        ex,
                        new Type[] { typeof(ApplicationCommandException) });
                    if (knownExceptions != null && 0 < knownExceptions.Length)
                    {
                        UiUtilities.ShowMessage(m_form, knownExceptions[0].Message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Unknown exception, pass back to UI thread.
                        throw new TargetInvocationException(ex);
                    }
                }
            }
        
            internal void MainLoop(object sender, EventArgs e)
            {
                try
                {
                    // After a controlled exit the loop is skipped and the step list goes on to
                    // cleanup.
                    if (!m_runloop)
                    {
                        return;
                    }

                    // Blocks until ExitThread ends the loop: when the window closes, when the last
                    // script finishes in a silent run, or after an unexpected exception in a
                    // silent run.
                    Application.Run(this);
                }
                catch (Exception ex)
                {
                    // The exception is traced and rethrown with its stack intact, so the caller
                    // still sees it.
                    Trace.WriteLineIf(ts.TraceError, ex);
                    throw;
                }
            }

            /// <summary>
            /// Add-ins are unloaded before the form is disposed, then navigator, state and
            /// compliance object are disposed, the reverse of their creation; each field is nulled,
            /// so a second call does nothing.
            /// </summary>
            internal void Cleanup(object sender, EventArgs e)
            {
                // dispose UiStateImpl, SupressMenuItem.
                if (m_form != null && !m_form.IsDisposed)
                {
                    UiStateImpl uistate = m_form.UiState as UiStateImpl;
                    if (uistate != null)
                    {
                        uistate.UninitAddins();
                    }

                    m_form.Dispose();
                    m_form = null;
                }

                if (m_dataNavigator != null)
                {
                    m_dataNavigator.Dispose();
                    m_dataNavigator = null;
                }

                if (m_state != null)
                {
                    m_state.Dispose();
                    m_state = null;
                }

                if (m_compliance != null)
                {
                    ((IDisposable)m_compliance).Dispose();
                    m_compliance = null;
                }

                m_form = null;
            }
        }


        //-------------------------------------
        //  OpenBatchProcess
        //

        private class OpenBatchProcess
        {
            MainFormProcess m_mainFormProcess;
            string m_batchFile;

            internal OpenBatchProcess(MainFormProcess mainFormProcess, string batchFile)
            {
                m_mainFormProcess = mainFormProcess;
                m_batchFile = batchFile;
            }

            ~OpenBatchProcess()
            {
            }

            /// <summary>
            /// Skips when an earlier step failed; errors are posted to the UI thread and are
            /// handled once MainLoop pumps messages.
            /// </summary>
            internal void OpenBatch(object sender, EventArgs e)
            {
                try
                {
                    if (!m_mainFormProcess.Continue) { return; }
                    _OpenBatch();
                }
                catch (Exception ex)
                {
                    m_mainFormProcess.OnException(ex);
                }
            }

            /// <summary>
            /// A folder argument must hold exactly one batch file, whose name is then used; a file
            /// argument must exist at the path GetBatchFilePath builds from its folder and name.
            /// </summary>
            internal void _OpenBatch()
            {
                string batchFolderPath = null;
                string batchFileName = null;

                //
                // Decide batch folder and batch file name
                //
                if (Directory.Exists(m_batchFile) &&
                    ((File.GetAttributes(m_batchFile) & FileAttributes.Directory) != 0))
                {
                    // BatchFile parameter is actually folderpath
                    batchFolderPath = m_batchFile;

                    // Example: a folder with two batch files throws the multiple-files error and
                    // nothing is opened.
                    string[] batchfiles = UiFileUtilities.FindBatchFiles(batchFolderPath);
                    if (batchfiles.Length == 0)
                    {
                        throw new ApplicationCommandException(
                            string.Format(Resources.ErrMsg_BatchFolderNotContainsBatchFile, batchFolderPath));
                    }
                    else if (1 < batchfiles.Length)
                    {
                        throw new ApplicationCommandException(
                            string.Format(Resources.ErrMsg_BatchFolderContainsMultipleBatchFiles, batchFolderPath));
                    }
                    batchFileName = Path.GetFileName(batchfiles[0]);
                }
                else
                {
                    // Existence is checked on the path GetBatchFilePath returns, but the folder
                    // and name passed on below are the argument's own split.
                    string path = UiFileUtilities.GetBatchFilePath(
                        Path.GetDirectoryName(m_batchFile),
                        Path.GetFileName(m_batchFile));
                    bool exists = File.Exists(path);

                    if (!exists)
                    {
                        throw new ApplicationCommandException(
                            string.Format(Resources.ErrMsg_BatchFileNotFound,
                                Path.GetDirectoryName(m_batchFile),
                                Path.GetFileName(m_batchFile)));
                    }
                    batchFolderPath = Path.GetDirectoryName(m_batchFile);
                    batchFileName = Path.GetFileName(m_batchFile);
                }

                if (batchFolderPath != null && batchFileName != null)
                {
                    // The batch is opened through the form's UiState, so InitForm must already
                    // have run.
                    OpenBatchHelper.Do(m_mainFormProcess.MainForm.UiState, batchFolderPath, batchFileName);
                }
            }
        }


        //-------------------------------------
        //  RunScriptProcess
        //

        private class RunScriptProcess
        {
            MainFormProcess m_mainFormProcess;
            string[] m_scriptFiles;
            /// <summary>
            /// Index of the next script to start; it only grows.
            /// </summary>
            int m_current;
            bool m_exitOnFinish;

            internal RunScriptProcess(MainFormProcess mainFormProcess, string[] scriptFiles, bool exitOnFinish)
            {
                m_mainFormProcess = mainFormProcess;
                m_scriptFiles = scriptFiles;
                m_current = 0;
                m_exitOnFinish = exitOnFinish;
            }

            /// <summary>
            /// Only subscribes to Idle; nothing runs until the message loop is running and idle.
            /// </summary>
            internal void RunScript(object sender, EventArgs e)
            {
                if (!m_mainFormProcess.Continue) { return; }

                Application.Idle += new EventHandler(OnApplicationIdle);
            }

            private void OnApplicationIdle(object sender, EventArgs e)
            {
                // Waits while the context still has a command running, so the first script doesn't
                // overlap earlier work.
                if (m_mainFormProcess.PresentationState.Context.IsCommandRunning)
                {
                    return;
                }

                // Unsubscribing first means only one idle event starts the chain; later scripts
                // are started from the completion callback, not from Idle.
                Application.Idle -= new EventHandler(OnApplicationIdle);
                RunNext();
            }

            private void RunNext()
            {
                try
                {
                    _RunNext();
                }
                catch (System.Exception ex)
                {
                    m_mainFormProcess.OnException(ex);
                }
            }

            private void _RunNext()
            {
                // Past the last script, a silent run ends the message loop; a GUI run keeps the
                // window open.
                if (m_current >= m_scriptFiles.Length)
                {
                    if (m_exitOnFinish) { m_mainFormProcess.ExitThread(); }
                    return;
                }
                // An earlier error stops the chain before the next script starts.
                if (!m_mainFormProcess.Continue) { return; }


                //
                // Execute ISCHX
                //

                string path = m_scriptFiles[m_current];
                // Advanced before the script starts, so the completion callback's RunNext moves on
                // to the following file.
                m_current++;

                string language = null;
                string applicationVersion = null;
                string processingVersion = null;
                List<string> referenceAssemblies = new List<string>();
                List<string> namespaceImports = new List<string>();

                // Get options from file. (language, reference, import)
                if (!File.Exists(path))
                {
                    throw new ApplicationCommandException(
                        string.Format(Resources.ErrMsg_ScriptFileNotFound, path));
                }
                // The file is read twice: this reader only parses the header options, and a fresh
                // reader below supplies the source from the start.
                using (StreamReader headerReader = new StreamReader(path))
                {
                    ScriptFile.ParseOptions(
                        headerReader,
                        ref language,
                        ref applicationVersion,
                        ref processingVersion,
                        referenceAssemblies,
                        namespaceImports);
                }

                // Read contents.
                using (StreamReader sourceReader = new StreamReader(path))
                {
                    // Run it asynchronously.
                    m_mainFormProcess.PresentationState.BeginRunScript(
                        referenceAssemblies.ToArray(),
                        namespaceImports.ToArray(),
                        ScriptConfiguration.CommandLogLanguage,
                        sourceReader,
                        new ScriptInterface(m_mainFormProcess.MainForm.UiState, m_mainFormProcess.PresentationState.Context), 
                        new AsyncCallback(ScriptAsyncCallback),
                        null);
                }
            }

            /// <summary>
            /// Runs when a script completes, on a thread other than the UI thread; finishing it and
            /// starting the next script form a chain, and any exception stops the chain and is
            /// posted to the UI thread.
            /// </summary>
            private void ScriptAsyncCallback(IAsyncResult result)
            {
                try
                {
                    m_mainFormProcess.PresentationState.EndRunScript(result);
                    RunNext();
                }
                catch (Exception ex)
                {
                    m_mainFormProcess.OnException(ex);
                }
            }
        }
    }

    /// <summary>
    /// P/Invoke wrapper for the native logon dialog used by InitCompliance.
    /// </summary>
    public class CSLogonDialogue
    {
        /// <summary>
        /// The string arguments use the default marshaling; the callee writes its results into the
        /// two StringBuilder buffers.
        /// </summary>
        [DllImport("SECTOOLS.DLL")]
        public static extern int AR_Logon2(string lpTaskName, int iMode, IntPtr hWnd,
             System.Text.StringBuilder lpUserName, System.Text.StringBuilder lpPassWord);
    }

}
