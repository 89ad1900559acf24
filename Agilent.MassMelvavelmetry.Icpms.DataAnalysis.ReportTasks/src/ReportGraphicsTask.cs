/*
 * Runs report graphics generation as a queued task by launching a separate generator executable
 * from this assembly's folder and waiting for it to exit. Properties set beforehand become
 * command-line switches. Process builds those switches, starts the child with redirected streams,
 * traces its output and collects its error lines. It then turns exit code -3 into a cancellation
 * exception and any other nonzero code into a failure exception. A ManualResetEvent is reset when
 * a run starts and set in a finally block, and XML serialization goes through shared helpers on
 * ExcelReportTask.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  [Serializable()]
  public sealed class ReportGraphicsTask : IIcpReportGraphicsTask, IQueuedTask, IXmlSerializable, IDisposable
  {
    #region Defines
    #endregion Defines

    #region Trace category
    private const string CatBase = "ReportGraphicsTask";
    /// <summary>
    /// Used for the exception trace in the catch block of Process; progress traces use CatInfo.
    /// </summary>
    private const string CatError = "[ERROR] " + CatBase;
    private const string CatInfo = "[INFO] " + CatBase;
    #endregion

    #region Constructor & Destructor
    public ReportGraphicsTask()
    {
    }

    ~ReportGraphicsTask()
    {
    }

    /// <summary>
    /// Closes and drops the done event; Process calls m_evtDone.Reset, so Process needs the event
    /// still present.
    /// </summary>
    public void Dispose()
    {
      if(null != m_evtDone )
      {
        m_evtDone.Close();
        m_evtDone = null;
      }

      GC.SuppressFinalize(this);
    }
    #endregion Constructor & Destructor

    #region Properties
    public TaskPriority ProcessingPriority
    {
      get { return m_priority; }
      set { m_priority = value; }
    }
    public string BatchFolder
    {
      get { return m_batchFolder; }
      set { m_batchFolder = value; }
    }
    public string BatchFile
    {
      get { return m_batchFile; }
      set { m_batchFile = value; }
    }
    public string OutputPath
    {
      get { return m_outPath; }
      set { m_outPath = value; }
    }
    public string SettingsFile
    {
      get { return m_settingsFile; }
      set { m_settingsFile = value; }
    }
    public string ReporterName
    {
      get { return m_reporterName; }
      set { m_reporterName = value; }
    }
    public int SampleID
    {
      get { return m_sampleID; }
      set { m_sampleID = value; }
    }
    [XmlIgnore()]
    public IReportGraphicsProgress Progress
    {
      get { return m_progress; }
      set { m_progress = value; }
    }

    /// <summary>
    /// Passed to the generator as -CancelEventName; a generator exit code of -3 is then raised as
    /// CancelSignalDetectedException.
    /// </summary>
    [XmlIgnore()]
    public string CancelEventName
    {
      get { return m_cancelEventName; }
      set { m_cancelEventName = value; }
    }
    #endregion Properties

    #region IQueuedTask Members
    public string TaskName
    {
      get { return "ICPMS Report Graphics Task"; }
    }

    public string TaskLockName
    {
      get { return "__ICPMSReport"; }
    }

    public string TaskDescription
    {
      get
      {
        StringBuilder sb = new StringBuilder();

        // The resource format receives the batch folder, batch file and output path as arguments
        // 0, 1 and 2.
        sb.AppendFormat(Properties.Resources.DescFormat_ReportGraphics
          , BatchFolder
          , BatchFile
          , OutputPath);
        return sb.ToString();
      }
    }
    #endregion IQueuedTask Members

    #region Methods

    /// <summary>
    /// Runs on a reader thread for each line of the child's standard output; a null line marks end
    /// of stream and is skipped.
    /// </summary>
    private void OnOutputDataReceived(Object sender, DataReceivedEventArgs e)
    {
      if (!string.IsNullOrEmpty(e.Data))
      {
        System.Diagnostics.Trace.WriteLine(e.Data);
      }
    }
    /// <summary>
    /// Standard error lines are traced and also kept in m_errors, created on the first line, so
    /// Process can add them to a failure message.
    /// </summary>
    private void OnErrorDataReceived(Object sender, DataReceivedEventArgs e)
    {
      if (!string.IsNullOrEmpty(e.Data))
      {
        System.Diagnostics.Trace.WriteLine(e.Data);
        if (null == m_errors)
        {
          m_errors = new StringBuilder();
        }
        m_errors.AppendLine(e.Data);
      }
    }

    /// <summary>
    /// Escapes text placed between double quotes so the Windows argument parser reads it back
    /// unchanged: backslashes are held until the next character, doubled plus one before a quote,
    /// kept as-is before other characters. For example a\"b becomes a\\\"b.
    /// </summary>
    private static string EscapeArgument(string value)
    {
      StringBuilder sb = new StringBuilder();
      int slashes = 0;
      foreach (char ch in value)
      {
        if (ch == '\\')
        {
          slashes++;
          continue;
        }
        if (ch == '"')
        {
          sb.Append('\\', slashes * 2 + 1);
        }
        else
        {
          sb.Append('\\', slashes);
        }
        slashes = 0;
        sb.Append(ch);
      }
      // Trailing backslashes are doubled because Process appends a closing quote after this text;
      // dir\ becomes dir\\ so the quote still ends the argument.
      sb.Append('\\', slashes * 2);
      return sb.ToString();
    }

    public void Process()
    {
      Trace.WriteLineIf(ts.TraceInfo
        , "========================================================================");
      Trace.WriteLineIf(ts.TraceInfo
        , "Generating Report Graphics started", CatInfo);
      Trace.WriteLineIf(ts.TraceInfo
        , "========================================================================");
      try
      {
        // Cleared at the start and set again in finally, so the event reads unsignalled only while
        // a run is in progress.
        m_evtDone.Reset();
        // Determin Process Priority
        if (TaskPriority.Normal == ProcessingPriority)
        {
          // Only Normal priority lowers the calling thread to BelowNormal; any other priority
          // leaves it as it is.
          Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
        }
        // Create Output folder
        if (!Directory.Exists(m_outPath))
        {
          Directory.CreateDirectory(m_outPath);
        }

        StringBuilder args = new StringBuilder();
        args.Append("-ConsoleTrace -NoLogo");
        // Batch Folder argument
        if (!string.IsNullOrEmpty(m_batchFolder))
        {
          // Trailing backslashes are removed because one before the closing quote would escape it;
          // C:\Batch\ is passed as -BP="C:\Batch".
          args.AppendFormat(" -BP=\"{0}\"", m_batchFolder.TrimEnd('\\'));
        }
        // Batch File name argument
        if (!string.IsNullOrEmpty(m_batchFile))
        {
          args.AppendFormat(" -BF=\"{0}\"", m_batchFile.TrimEnd('\\'));
        }
        // Output path argument
        if (!string.IsNullOrEmpty(m_outPath))
        {
          args.AppendFormat(" -OP=\"{0}\"", m_outPath.TrimEnd('\\'));
        }
        // Cancel event name
        if (!string.IsNullOrEmpty(m_cancelEventName))
        {
          // The name is trimmed first and then escaped, so quotes and inner backslashes inside it
          // survive parsing.
          args.AppendFormat(" -CancelEventName=\"{0}\"", EscapeArgument(m_cancelEventName.TrimEnd('\\')));
        }

        // Settings file argument
        if (!string.IsNullOrEmpty(m_settingsFile))
        {
          args.AppendFormat(" -SF=\"{0}\"", m_settingsFile.TrimEnd('\\'));
        }
        // Reporter Name argument
        if (!string.IsNullOrEmpty(m_reporterName))
        {
          // The reporter name is escaped but not trimmed, so any trailing backslashes are doubled
          // by EscapeArgument instead.
          args.AppendFormat(" -RN=\"{0}\"", EscapeArgument(m_reporterName));
        }
        // Sample argument
        args.AppendFormat(" -SD=\"{0}\"", m_sampleID);

        // Get the excutable path
        string procFile = Path.GetDirectoryName(this.GetType().Assembly.Location);
        // The generator is expected next to the assembly that defines this type.
        procFile = Path.Combine(procFile, @"IcpReportGraphicsGenerator.exe");

        // Create the process
        Process proc = new Process();

        // Set Process Start Info
        ProcessStartInfo psi = proc.StartInfo;
        psi.FileName = procFile;
        psi.Arguments = args.ToString();
        psi.RedirectStandardError = true;
        psi.RedirectStandardOutput = true;
        // Redirecting the streams requires UseShellExecute to be false; CreateNoWindow keeps the
        // console child hidden.
        psi.UseShellExecute = false;
        psi.CreateNoWindow = true;

        // Register event handler for error data
        proc.OutputDataReceived += new DataReceivedEventHandler(OnOutputDataReceived);
        proc.ErrorDataReceived += new DataReceivedEventHandler(OnErrorDataReceived);

        Trace.WriteLineIf(ts.TraceInfo
          , "Executing process: " + psi.FileName, CatInfo);
        Trace.WriteLineIf(ts.TraceInfo
          , "Arguments: " + psi.Arguments, CatInfo);

        // start the Process
        proc.Start();
        // Asynchronously read standard error and output
        proc.BeginErrorReadLine();
        // Both streams are read asynchronously so the child cannot block on a full pipe while
        // WaitForExit is waiting.
        proc.BeginOutputReadLine();
        // The child's priority is adjusted from ProcessingPriority only after it has started,
        // since it needs a running process.
        ExcelReportTask.SetProcessPriority(proc, ProcessingPriority);
        // wait for the process to exit
        proc.WaitForExit();

        // detect the cancel flag
        if (-3 == proc.ExitCode)
        {
          // Exit code -3 is the generator's cancellation signal and is reported as a cancellation
          // rather than an error.
          throw new CancelSignalDetectedException();
        }
        else if (0 != proc.ExitCode)
        {
          // Compose the exception message
          StringBuilder sb = new StringBuilder();
          // Any other nonzero code builds a message from the code, followed by the collected
          // standard error lines when there were any.
          sb.AppendFormat(Properties.Resources.ErrMsg_GraphicsGeneratingError
            , proc.ExitCode
            );
          if (null != m_errors)
          {
            sb.AppendLine();
            sb.AppendLine(m_errors.ToString());
          }
          // throw an exception
          throw new ApplicationCommandException(sb.ToString());
        }

        proc.Close();
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        // Rethrown after tracing so callers still see the original exception and stack.
        throw;
      }
      finally
      {
        // Set in finally so waiters are released after success, cancellation or failure alike.
        m_evtDone.Set();
        Trace.WriteLineIf(ts.TraceInfo
          , "Generating Report Graphics Done", CatInfo);
      }
    }
    #endregion Methods

    #region XML Serialization
    System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
    {
      return null;
    }

    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      // Reading and writing both pass this instance to the shared ExcelReportTask helpers.
      ExcelReportTask._ReadXml(this, reader);
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      ExcelReportTask._WriteXml(this, writer);
    }

    #endregion XML Serialization

    #region Members
    private string m_batchFolder;
    private string m_batchFile;
    private string m_outPath;
    private TaskPriority m_priority = TaskPriority.Normal;
    private object m_lock = new object();
    private string m_settingsFile;
    private string m_reporterName;
    private int m_sampleID;
    private IReportGraphicsProgress m_progress;
    private string m_cancelEventName;
    /// <summary>
    /// Starts signalled so a task that has never been processed reads as done.
    /// </summary>
    private ManualResetEvent m_evtDone = new ManualResetEvent(true);
    private StringBuilder m_errors;
    #endregion Members
  }
}
