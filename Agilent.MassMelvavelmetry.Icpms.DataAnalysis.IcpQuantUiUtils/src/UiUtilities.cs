/*
 * Gathers Windows Forms helpers for error messages, help files, cursors and waiting. For an
 * exception, the code walks the InnerException chain and uses the known
 * ApplicationCommandException types to pick the icon and help topic. It then shows each distinct
 * message once in a message box, marshaled onto the parent control's thread when needed. The help
 * file is searched by culture name from most to least specific, falling back to "en", and the help
 * commands open it. CursorUtil and UseWaitCursor change the cursor for the lifetime of a using
 * block. WaitHandleDialog blocks in an invisible modal form until a WaitHandle is signaled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using ApplicationCommandCancelledException = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandCancelledException;
using ApplicationCommandException = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ApplicationCommandException;
using Excel = Microsoft.Office.Interop.Excel;
using Regex = System.Text.RegularExpressions.Regex;
using Resources = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources;
using System.Threading;
using Microsoft.Win32;

using CatInfo = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.UiUtilities;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class UiUtilities
    {
        #region HitList methods

        /// <summary>
        /// Walks from e through each InnerException and collects every exception that is an
        /// instance of any of knownTypes, outermost first. An exception matching two listed types
        /// is added twice. A null knownTypes array gives an empty result.
        /// </summary>
        public static Exception[] FindKnownExceptions(Exception e, params Type[] knownTypes)
        {
            List<Exception> knownExceptions = new List<Exception>();
            Dictionary<ExceptionItem, int> walkHelper = new Dictionary<ExceptionItem, int>();
            if (knownTypes != null)
            {
                for (; e != null; e = e.InnerException)
                {
                    ExceptionItem item = new ExceptionItem(e);
                    if (walkHelper.ContainsKey(item))
                    {
                        Debug.Assert(false);
                        break;
                    }
                    foreach (Type t in knownTypes)
                    {
                        if (t.IsInstanceOfType(e))
                        {
                            knownExceptions.Add(e);
                        }
                    }
                }
            }
            return knownExceptions.ToArray();
        }

        /// <summary>
        /// Wraps an exception so dictionaries compare by object identity: Equals uses
        /// ReferenceEquals, and the hash is the exception's own hash code.
        /// </summary>
        private class ExceptionItem
        {
            private Exception m_exception;

            internal ExceptionItem(Exception e)
            {
                m_exception = e;
            }

            public override int GetHashCode()
            {
                return m_exception.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (!(obj is ExceptionItem))
                {
                    return false;
                }
                return ReferenceEquals(m_exception, ((ExceptionItem)obj).m_exception);
            }
        }

        public static void ShowExceptionMessage(Control parent, Exception ex)
        {
            // See in the exception is one of the known type.
            Exception[] exceptions = FindKnownExceptions(
                ex,
                typeof(ApplicationCommandException));

            int customHelpId = 0;
            MessageBoxIcon icon = MessageBoxIcon.Error;
            if (0 < exceptions.Length)
            {
                // Runs from innermost to outermost, so the last assignment wins and the outermost
                // nonzero HelpId is used. For example, outer HelpId 5 over inner 9 sets 9, then 5.
                for (int j = exceptions.Length - 1; 0 <= j; j--)
                {
                    ApplicationCommandException ace = exceptions[j] as ApplicationCommandException;
                    if (ace != null && ace.HelpId != 0)
                    {
                        customHelpId = ace.HelpId;
                    }
                }
                // The icon follows the innermost known exception: Information for a cancellation,
                // otherwise Warning. Error stays only when no ApplicationCommandException is in
                // the chain.
                icon = ((exceptions[exceptions.Length - 1] is ApplicationCommandCancelledException)
                    ? MessageBoxIcon.Information
                    : MessageBoxIcon.Warning);
            }

            StringBuilder sb = new StringBuilder();
            Dictionary<ExceptionItem, bool> walkHelper = new Dictionary<ExceptionItem, bool>();
            Dictionary<string, bool> messageFilter = new Dictionary<string, bool>();
            // Builds the text one message per line, skipping TargetInvocationException wrappers
            // and any message already added. walkHelper stops the walk if the same exception
            // object is reached again.
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                ExceptionItem item = new ExceptionItem(e);
                if (walkHelper.ContainsKey(item))
                {
                    break;
                }
                walkHelper.Add(item, true);

                // Filter out the message of TargetInvocationException
                if (!(e is System.Reflection.TargetInvocationException)
                    && e.Message != null
                    && !messageFilter.ContainsKey(e.Message))
                {
                    messageFilter.Add(e.Message, true);
                    if (0 < sb.Length) sb.AppendLine();
                    sb.Append(e.Message);
                }
            }

            // A null title makes ShowMessageImpl use the product name.
            ShowMessage(
                parent,
                sb.ToString(),
                null,
                MessageBoxButtons.OK,
                icon,
                customHelpId);
        }

        public static DialogResult ShowMessage(
            Control parent,
            string message,
            string title,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessage(parent, message, title, buttons, icon, 0);
        }

        /// <summary>
        /// Matches ShowMessageImpl's signature so Control.Invoke can call it on the control's
        /// thread.
        /// </summary>
        private delegate DialogResult ShowMessageMethod(
            Control parent,
            string message,
            string title,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            int helpId);

        public static DialogResult ShowMessage(
            Control parent,
            string message,
            string title,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            int helpId)
        {
            // Off the UI thread, Invoke runs the box on the control's thread, blocks until it
            // closes, and returns the DialogResult as an object.
            if (parent != null && parent.InvokeRequired)
            {
                ShowMessageMethod method = new ShowMessageMethod(ShowMessageImpl);
                return (DialogResult)parent.Invoke(
                    method,
                    parent, message, title, buttons, icon, helpId);
            }
            return ShowMessageImpl(parent, message, title, buttons, icon, helpId);
        }

        private static DialogResult ShowMessageImpl(
            Control parent,
            string message,
            string title,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            int helpId)
        {
            // Both null and empty titles fall back to the product name.
            if (title == null || title.Length == 0)
            {
                title = DataAnalysis.UiDefinitions.MetisProductName;
            }
            // A nonzero helpId adds a help link to that topic in HelpFile; the 0 passed as options
            // means no MessageBoxOptions.
            if (helpId != 0)
            {
                return MessageBox.Show(
                    parent,
                    message, title,
                    buttons, icon,
                    MessageBoxDefaultButton.Button1,
                    0,
                    HelpFile,
                    HelpNavigator.TopicId, helpId.ToString());
            }
            else
            {
                return MessageBox.Show(
                    parent,
                    message, title,
                    buttons, icon);
            }
        }

        /// <summary>
        /// Looks only at attributes declared on the assembly (inherit is false) and returns null
        /// unless exactly one is found.
        /// </summary>
        private static Attribute GetAttribute(Assembly asm, Type type)
        {
            object[] attrs = asm.GetCustomAttributes(type, false);
            if (null == attrs || 1 != attrs.Length)
            {
                return null;
            }
            System.Attribute attr = attrs[0] as System.Attribute;
            return attr;
        }

        public static void DisplayConsoleCopyright(Assembly asm, TextWriter writer)
        {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)GetAttribute(asm, typeof(AssemblyTitleAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)GetAttribute(asm, typeof(AssemblyCopyrightAttribute));
            
            Debug.Assert(null != title);
            Debug.Assert(null != copyright);

            string copyrightText = copyright.Copyright;
            // The © sign is replaced with "(C)", since a console code page may not be able to show
            // it.
            copyrightText = copyrightText.Replace("©", "(C)");

            writer.WriteLine(
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.ConsoleCopyright,
                title.Title, 
                asm.GetName().Version.ToString(), 
                copyrightText);

        }
        #endregion


        #region methods about Help

        /// <summary>
        /// Copied from CommonUtilities once, when this type is initialized.
        /// </summary>
        public static string ChemStationRegistoryKey = CommonUtilities.ChemStationRegistoryKey;

        /// <summary>
        /// Recomputed on every read, so each call checks the disk again.
        /// </summary>
        public static string HelpFile
        {
            get
            {
                return _GetHelpFilePath(HelpFileName);
            }
        }

        private static readonly String HelpFileName = "IcpZenveDex.chm";

        // Trace instrumentation tag strings
        private const string CatBase = "UiUtilities";
        private const string CatError = "[ERROR] UiUtilities";
        private const string CatWarning = "[WARNING] UiUtilities";
        private const string CatVerbose = "[VERBOSE] UiUtilities";
        private const string CatEnter = "[ENTER] UiUtilities";
        private const string CatFinish = "[FINISH] UiUtilities";
        private const string DefaultCulture = "en";

        /// <summary>
        /// A help file at a fixed root-drive path overrides all others. Otherwise the culture's
        /// name, two-letter, three-letter and Windows three-letter codes are tried in turn; for
        /// "de-DE" that is "de-DE", "de", "deu", then "DEU". The final "en" path is returned
        /// without an existence check, so it may name a missing file.
        /// </summary>
        private static string _GetHelpFilePath(String filename)
        {
            if (File.Exists(@"C:\IcpZenveDex.chm"))
                return @"C:\IcpZenveDex.chm";
            CultureInfo ci = CultureInfo.CurrentUICulture;
            String culture;
            culture = GetHelpFilePath(ci.Name, true);
            if (culture == null)
            {
                culture = GetHelpFilePath(ci.TwoLetterISOLanguageName, true);
            }
            if (culture == null)
            {
                culture = GetHelpFilePath(ci.ThreeLetterISOLanguageName, true);
            }
            if (culture == null)
            {
                culture = GetHelpFilePath(ci.ThreeLetterWindowsLanguageName, true);
            }
            if (culture == null)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Cannot find help file that mathces the culture... using default help file path", CatWarning);
                culture = GetHelpFilePath(DefaultCulture, false);
            }
            return culture;
        }

        /// <summary>
        /// Launches Help topic.
        /// </summary>
        /// <param name="control">Owner of the error message shown when help cannot be opened.</param>
        /// <param name="nHelpTopicId">Provides context sensitive help.</param>
        public static void ShowHelpTopic(Control control, Int32 nHelpTopicId)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ShowHelpTopic: " + nHelpTopicId, CatEnter);
            try
            {
                // A null parent passes no owner control to the help window.
                Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, nHelpTopicId.ToString());
            }
            catch (System.Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // The failure is always traced, but a message is shown only when a control was
                // given.
                if (control != null)
                {
                    UiUtilities.ShowMessage(control, ex.Message,null,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                }
                    
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ShowHelpTopic" + nHelpTopicId, CatFinish);
        }

        /// <summary>
        /// Launches Help Content file.
        /// </summary>
        /// <param name="control">Reserved for later use.</param>
        public static void ShowHelpContents(Control control)
        {
            // The control parameter is not used, and any exception reaches the caller.
            Help.ShowHelp(null, HelpFile, HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Launches Help Index file.
        /// </summary>
        /// <param name="control">Reserved for later use.</param>
        public static void ShowHelpIndex(Control control)
        {
            Help.ShowHelpIndex(null, HelpFile);
        }

        /// <summary>
        /// Launches Help Search file.
        /// </summary>
        /// <param name="control">Reserved for later use.</param>
        public static void ShowHelpSearch(Control control)
        {
            // The empty string gives HelpNavigator.Find no search term.
            Help.ShowHelp(null, HelpFile, HelpNavigator.Find, "");
        }
        #endregion

        private static string GetHelpFilePath(string culture, bool checkExistence)
        {
            StringBuilder fileName = new StringBuilder();
            // The path is built from the assembly file's location. The first "/../" drops the file
            // name. Example: "C:\App\bin\X.dll/../../help/de/IcpZenveDex.chm" becomes
            // "C:\App\help\de\IcpZenveDex.chm".
            fileName.Append(Assembly.GetExecutingAssembly().Location);
            fileName.Append(@"/../../help/");
            fileName.Append(culture);
            fileName.Append(@"/");
            fileName.Append(HelpFileName);

            // The trace line is written only when checkExistence is true, so the final "en"
            // fallback is never traced here.
            if (checkExistence && ts.TraceVerbose)
            {
                Trace.WriteLine(
                    String.Format(
                        "Check help file: {0}....{1}", 
                        (Path.GetFullPath(fileName.ToString())),(File.Exists(fileName.ToString())) ? "ok" : "not found"),
                    CatVerbose);
            }

            // The path is normalized only when it is returned; null means a checked file is
            // missing.
            return (!checkExistence || File.Exists(fileName.ToString()))
                    ? Path.GetFullPath(fileName.ToString())
                    : null;
        }

        /// <summary>
        /// Sets Cursor.Current when constructed and restores the saved cursor on Dispose, so it is
        /// meant for a using block. The finalizer calls Dispose(false), which leaves the cursor
        /// alone.
        /// </summary>
        public class CursorUtil : IDisposable
        {
            private System.Windows.Forms.Cursor m_original;

            public CursorUtil(System.Windows.Forms.Cursor cursor)
            {
                ObjectTrack.Created(this);
                // The previous cursor is saved first, so nested scopes restore in reverse order.
                m_original = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = cursor;
            }

            ~CursorUtil()
            {
                ObjectTrack.Finalized(this);
                Dispose(false);
            }

            public void Dispose()
            {
                ObjectTrack.Disposed(this);
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    System.Windows.Forms.Cursor.Current = m_original;
                }
            }
        }

        /// <summary>
        /// Besides the wait cursor, sets UseWaitCursor on the optional control and on the whole
        /// application. Dispose sets both flags to false rather than back to their earlier values.
        /// </summary>
        public class UseWaitCursor : CursorUtil, IDisposable
        {
            private System.Windows.Forms.Control m_control;

            public UseWaitCursor() : this(null)
            {
            }

            public UseWaitCursor(System.Windows.Forms.Control ctrl)
                : base(System.Windows.Forms.Cursors.WaitCursor)
            {
                m_control = ctrl;
                if (m_control != null)
                {
                    m_control.UseWaitCursor = true;
                }
                System.Windows.Forms.Application.UseWaitCursor = true;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (m_control != null)
                    {
                        m_control.UseWaitCursor = false;
                    }
                    System.Windows.Forms.Application.UseWaitCursor = false;
                }
                // The flags are cleared first, then the base restores the saved cursor.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// An invisible modal form whose constructor calls ShowDialog itself, so constructing it
        /// blocks until the handle is signaled. With a null handle or a null parent it returns at
        /// once without showing.
        /// </summary>
        public class WaitHandleDialog : System.Windows.Forms.Form
        {
            private System.Threading.WaitHandle m_handle;
            public WaitHandleDialog(System.Threading.WaitHandle handle, System.Windows.Forms.Control parent)
            {
                m_handle = handle;

                if (m_handle == null)
                    return;

                // make an invisible dialog to get controle focus
                if (parent != null)
                {
                    parent = parent.TopLevelControl;
                    // No border, zero size and minimized keep the modal form out of view while it
                    // still holds input focus.
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    this.MinimumSize = new System.Drawing.Size(0, 0);
                    this.Size = new System.Drawing.Size(0, 0);
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    ShowDialog();
                }
            }

            protected override void OnLoad(System.EventArgs e)
            {
                base.OnLoad(e);
                // Hidden again on load in case the window state left it visible.
                this.Visible = false;
                // The handle is polled whenever the message loop goes idle, instead of blocking
                // the UI thread on it.
                System.Windows.Forms.Application.Idle += new System.EventHandler(this.OnApplicationIdle);
            }

            private void OnApplicationIdle(object sender, System.EventArgs e)
            {
                try
                {
                    // A zero timeout makes WaitOne a non-blocking test of whether the handle is
                    // signaled.
                    if (m_handle.WaitOne(0, false))
                    {
                        CloseDialog();
                    }
                }
                catch (System.ObjectDisposedException)
                {
                    // A disposed handle is treated as finished, so the dialog closes instead of
                    // waiting forever.
                    CloseDialog();
                }
            }

            private void CloseDialog()
            {
                // The handler is removed before Close, so the static Application.Idle event stops
                // calling this form.
                System.Windows.Forms.Application.Idle -= new System.EventHandler(this.OnApplicationIdle);
                this.Close();
            }
        }
    }
}
