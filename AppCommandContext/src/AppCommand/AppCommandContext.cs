using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// The state the application commands work on: the batch and method data sets, the undo and
  /// redo history, the command log listeners, the compliance hook and the events that tell the
  /// user interface what the commands and analyses are doing.
  /// </summary>
  public class AppCommandContext : IDisposable
  {
    private readonly object lockObject = new object();
    private readonly Stack<AppCommandBase> undoStack = new Stack<AppCommandBase>();
    private readonly Stack<AppCommandBase> redoStack = new Stack<AppCommandBase>();
    private readonly List<ILogListener> logListeners = new List<ILogListener>();
    private INumericFormat numberFormat = new DefaultNumericFormat();
    private BatchDataSet batchDataSet;
    private MethodDataSet methodDataSet;
    private IComplianceLight complianceLight;
    private int runningCommands;
    private bool editingMethod;
    private bool runningScript;

    public AppCommandContext()
    {
      // The method data set reads the batch data set and the number format while it
      // initializes, so both exist first.
      batchDataSet = new BatchDataSet(this);
      methodDataSet = new MethodDataSet(this);
    }

    #region Events

    public event CommandEventHandler CommandStart;
    public event CommandEventHandler CommandEnd;

    public event AnalysisEventHandler AnalysisStart;
    public event AnalysisEventHandler AnalysisStep;
    public event AnalysisEventHandler AnalysisEnd;

    public event ApplyMethodEventHandler ApplyMethodStarted;
    public event ApplyMethodEventHandler MethodAppliedToSample;
    public event ApplyMethodEventHandler ApplyMethodEnded;

    public event EventHandler LargeDataSetChangeStart;
    public event EventHandler LargeDataSetChangeEnd;

    /// <summary>
    /// The batch-file events carry a BatchEventArgs.
    /// </summary>
    public event EventHandler BatchFileCreated;
    public event EventHandler BatchFileOpening;
    public event EventHandler BatchFileOpened;
    public event EventHandler BatchFileSaved;
    public event EventHandler BatchFileClosing;
    public event EventHandler BatchFileClosed;

    #endregion

    #region Properties

    /// <summary>
    /// The lock the data sets and the batch files share.
    /// </summary>
    public object LockObject
    {
      get { return lockObject; }
    }

    public BatchDataSet BatchDataSet
    {
      get { return batchDataSet; }
    }

    public MethodDataSet MethodDataSet
    {
      get { return methodDataSet; }
    }

    /// <summary>
    /// The batch data of every open batch.
    /// </summary>
    public QuantitationDataSet QuantitationDataSet
    {
      get { return batchDataSet; }
    }

    public BatchFiles BatchFiles
    {
      get { return batchDataSet.BatchFiles; }
    }

    public INumericFormat NumberFormat
    {
      get { return numberFormat; }
      set { numberFormat = value; }
    }

    /// <summary>
    /// When set, every command executed through the context is checked against it and written to
    /// its audit trail.
    /// </summary>
    public IComplianceLight ComplianceLight
    {
      get { return complianceLight; }
      set { complianceLight = value; }
    }

    /// <summary>
    /// True while a method setup session edits the method.
    /// </summary>
    public bool EditingMethod
    {
      get { return editingMethod; }
      set { editingMethod = value; }
    }

    /// <summary>
    /// True while a script drives the commands.
    /// </summary>
    public bool RunningScript
    {
      get { return runningScript; }
      set { runningScript = value; }
    }

    public bool IsCommandRunning
    {
      get { return runningCommands > 0; }
    }

    public bool CanUndo
    {
      get { lock (undoStack) { return undoStack.Count > 0; } }
    }

    public bool CanRedo
    {
      get { lock (undoStack) { return redoStack.Count > 0; } }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Runs a command: the compliance check (when a compliance object is set), Do, the audit trail
    /// entry, the undo history (for a reversible command; a new command ends what could be
    /// redone) and the log listeners. CommandStart and CommandEnd are raised around it. A command
    /// that fails is neither kept for undo nor logged.
    /// </summary>
    public object Execute(AppCommandBase command)
    {
      IComplianceLight compliance = complianceLight;
      if (compliance != null)
      {
        compliance.DemandPermission(command);
      }

      CommandEventArgs args = new CommandEventArgs(command);
      BeginCommand(args);
      try
      {
        object result;
        try
        {
          result = command.Do();
        }
        catch (Exception e)
        {
          if (compliance != null)
          {
            compliance.AuditTrail(command, e);
          }
          throw;
        }
        if (compliance != null)
        {
          compliance.AuditTrail(command, null);
        }

        if (command.Reversible)
        {
          lock (undoStack)
          {
            undoStack.Push(command);
            ClearStack(redoStack);
          }
        }

        ILogListener[] listeners;
        lock (logListeners)
        {
          listeners = logListeners.ToArray();
        }
        foreach (ILogListener listener in listeners)
        {
          listener.Log(command);
        }
        return result;
      }
      finally
      {
        EndCommand(args);
      }
    }

    /// <summary>
    /// Undoes the command executed last and keeps it for Redo; null when there is nothing to undo.
    /// A command whose Undo fails is dropped from the history.
    /// </summary>
    public object Undo()
    {
      AppCommandBase command;
      lock (undoStack)
      {
        if (undoStack.Count == 0)
        {
          return null;
        }
        command = undoStack.Pop();
      }

      CommandEventArgs args = new CommandEventArgs(command);
      BeginCommand(args);
      try
      {
        object result = command.Undo();
        lock (undoStack)
        {
          redoStack.Push(command);
        }
        return result;
      }
      finally
      {
        EndCommand(args);
      }
    }

    /// <summary>
    /// Redoes the command undone last; null when there is nothing to redo.
    /// </summary>
    public object Redo()
    {
      AppCommandBase command;
      lock (undoStack)
      {
        if (redoStack.Count == 0)
        {
          return null;
        }
        command = redoStack.Pop();
      }

      CommandEventArgs args = new CommandEventArgs(command);
      BeginCommand(args);
      try
      {
        object result = command.Redo();
        lock (undoStack)
        {
          undoStack.Push(command);
        }
        return result;
      }
      finally
      {
        EndCommand(args);
      }
    }

    public void RegisterLogListener(ILogListener listener)
    {
      lock (logListeners)
      {
        logListeners.Add(listener);
      }
    }

    public void RevokeLogListener(ILogListener listener)
    {
      lock (logListeners)
      {
        logListeners.Remove(listener);
      }
    }

    private void BeginCommand(CommandEventArgs args)
    {
      Interlocked.Increment(ref runningCommands);
      CommandEventHandler handler = CommandStart;
      if (handler != null)
      {
        handler(this, args);
      }
    }

    private void EndCommand(CommandEventArgs args)
    {
      Interlocked.Decrement(ref runningCommands);
      CommandEventHandler handler = CommandEnd;
      if (handler != null)
      {
        handler(this, args);
      }
    }

    private static void ClearStack(Stack<AppCommandBase> stack)
    {
      while (stack.Count > 0)
      {
        stack.Pop().Dispose();
      }
    }

    #endregion

    #region Batch state

    public void SetBatchDirty(short batchId, bool dirty)
    {
      GetBatchFile(batchId).SetDirty(dirty);
    }

    /// <summary>
    /// The results of the batch were cleared.
    /// </summary>
    public void SetBatchCleared(short batchId)
    {
      GetBatchFile(batchId).SetBatchState(BatchState.ResultsNotProcessed);
    }

    /// <summary>
    /// A quantitation of the batch starts: the batch is changed and its results are not final
    /// until EndOfBatchQuantitation.
    /// </summary>
    public void PrepareForQuantitation(short batchId)
    {
      BatchFile batchFile = GetBatchFile(batchId);
      batchFile.SetDirty(true);
      batchFile.SetBatchState(BatchState.ActiveAnalysis);
    }

    public void EndOfBatchQuantitation(short batchId)
    {
      BatchFile batchFile = GetBatchFile(batchId);
      batchFile.BatchAttributes.AnalysisTimeStamp = DateTime.Now;
      batchFile.SetBatchState(BatchState.DataAnalyzed);
      batchFile.SetDirty(true);
    }

    private BatchFile GetBatchFile(short batchId)
    {
      if (!batchDataSet.BatchFiles.Contains(batchId))
      {
        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
      }
      return batchDataSet.BatchFiles[batchId];
    }

    #endregion

    #region Event raisers

    public void OnAnalysisStart(AnalysisEventArgs e)
    {
      Raise(AnalysisStart, e);
    }

    public void OnAnalysisStep(AnalysisEventArgs e)
    {
      Raise(AnalysisStep, e);
    }

    public void OnAnalysisEnd(AnalysisEventArgs e)
    {
      Raise(AnalysisEnd, e);
    }

    public void OnApplyMethodStarted(ApplyMethodEventArgs e)
    {
      Raise(ApplyMethodStarted, e);
    }

    public void OnMethodAppliedToSample(ApplyMethodEventArgs e)
    {
      Raise(MethodAppliedToSample, e);
    }

    public void OnApplyMethodEnded(ApplyMethodEventArgs e)
    {
      Raise(ApplyMethodEnded, e);
    }

    public void OnLargeDataSetChangeStart(EventArgs e)
    {
      Raise(LargeDataSetChangeStart, e);
    }

    public void OnLargeDataSetChangeEnd(EventArgs e)
    {
      Raise(LargeDataSetChangeEnd, e);
    }

    internal void OnBatchFileCreated(BatchEventArgs e)
    {
      Raise(BatchFileCreated, e);
    }

    internal void OnBatchFileOpening(BatchEventArgs e)
    {
      Raise(BatchFileOpening, e);
    }

    internal void OnBatchFileOpened(BatchEventArgs e)
    {
      Raise(BatchFileOpened, e);
    }

    internal void OnBatchFileSaved(BatchEventArgs e)
    {
      Raise(BatchFileSaved, e);
    }

    internal void OnBatchFileClosing(BatchEventArgs e)
    {
      Raise(BatchFileClosing, e);
    }

    internal void OnBatchFileClosed(BatchEventArgs e)
    {
      Raise(BatchFileClosed, e);
    }

    private void Raise(AnalysisEventHandler handler, AnalysisEventArgs e)
    {
      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void Raise(ApplyMethodEventHandler handler, ApplyMethodEventArgs e)
    {
      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void Raise(EventHandler handler, EventArgs e)
    {
      if (handler != null)
      {
        handler(this, e);
      }
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        lock (undoStack)
        {
          ClearStack(undoStack);
          ClearStack(redoStack);
        }
        lock (logListeners)
        {
          logListeners.Clear();
        }
        if (methodDataSet != null)
        {
          methodDataSet.Dispose();
          methodDataSet = null;
        }
        if (batchDataSet != null)
        {
          batchDataSet.Dispose();
          batchDataSet = null;
        }
      }
    }

    #endregion

    /// <summary>
    /// The number formats used until the application sets its own: four decimals for m/z, three
    /// for retention times, none for responses.
    /// </summary>
    private sealed class DefaultNumericFormat : INumericFormat
    {
      public string GetFormat(NumericColumnCategory category)
      {
        switch (category)
        {
          case NumericColumnCategory.MZ:
            return "F4";
          case NumericColumnCategory.RetentionTime:
            return "F3";
          case NumericColumnCategory.Response:
            return "F0";
          case NumericColumnCategory.OneDigitAfterDecimalPoint:
            return "F1";
          default:
            return "G";
        }
      }
    }
  }
}
